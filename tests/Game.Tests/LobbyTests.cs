using System;
using System.IO;
using System.Linq;
using BrivaFen;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// What the lobby's tests share: a new install, the servers, and the way into the lobby from the start.
public abstract class LobbyTests : EngineTests, IClassFixture<ServersFixture>
{
	// A new install and a new run of the program, as in BootJobTests.
	protected LobbyTests()
	{
		Engine.Reset();
		GameManager.CREATECOUNT = 0;
		ResetBundleManagers();
	}

	// The bundle and asset managers, destroyed with the scene, would refuse to come back (their onQuit stays set) for
	// the next test class of the collection; Dispose also clears their list state before that.
	protected static void ResetBundleManagers()
	{
		foreach (Type t in new[] { typeof(ObvaTro.MonoSingleton<ObvaTro.BundleManager>), typeof(ObvaTro.MonoSingleton<ObvaTro.AssetManager>) })
		{
			t.GetField("onQuit", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, false);
		}
	}

	public override void Dispose()
	{
		if (Object.FindObjectOfType<NetGS>() != null)
		{
			NetManager_GS.instance.GameLogout(false);
		}
		ObvaTro.BundleManager.ClearManager();
		ObvaTro.AssetManager.ClearManager();
		Engine.Reset();
		ResetBundleManagers();
		base.Dispose();
	}

	// From the start, a returning level 12 player (a guest the game server already knows, changed by setup if given) picks
	// the first server and goes through the patch and the login chain to the lobby.
	protected static Servers.Player EnterLobby(Action<Servers.Player> setup = null)
	{
		string memberID = "guest_" + Guid.NewGuid().ToString("N");
		PlayerPrefs.SetString("ML.Auth.guest.MemberID", memberID);
		AccountManager.instance.SaveLastLoginAccount(Def.DEF_USER_TYPE.GUEST);
		Servers.Player player = Servers.GameServer.AddPlayer(Servers.AccountServer.UserID((byte)Def.DEF_USER_TYPE.GUEST, memberID), "Tester");
		player.TutorialDone = true;
		player.NavigationDone = true;
		player.Exp = 3310;
		player.Gold = 12345;
		player.Dia = 678;
		player.Stamina = 50;
		setup?.Invoke(player);
		Boot.Start();
		// A new install: Yes (the message box's first button) on the prompt to download the new data.
		Play("tap Button_Yes");
		Boot.Run(1800, () => Object.FindObjectOfType<UI_Server>() != null, true);
		UI_Server server = Object.FindObjectOfType<UI_Server>();
		server.OpenServerSelectPanel();
		Boot.Run(2);
		Object.FindObjectsOfType<UI_Server_ServerList_Item>().First().OnClickServer();
		server.GameStart();
		Boot.Run(1800, () => Boot.Loaded.LastOrDefault() == "SR_Lobby" && SR_SceneManager.instance.IsOnComplete(), true);
		Assert.Equal("SR_Lobby", Boot.Loaded.LastOrDefault());
		Assert.Equal(player.UserID, Info_Manager.instance.User.sUser.strUserID);
		return player;
	}

	// The patch step's download for a test that holds the login scene: the bundle list and every bundle (the player's Yes
	// to the prompt taken as given), as Scene_Login's co_StartPatch fetches them; the manager is made first, so that
	// ClearManager drops what an earlier run left.
	public static void FetchBundles()
	{
		ResetBundleManagers();
		_ = ObvaTro.BundleManager.Instance;
		ObvaTro.BundleManager.ClearManager();
		ObvaTro.BundleManager.InitManager();
		Boot.Run(300, () => ObvaTro.BundleManager.isReadyPredownload, true);
		ObvaTro.BundleManager.Instance.StartPredownload();
		Boot.Run(300, () => ObvaTro.BundleManager.isInitialized, true);
	}

	protected static UI_HomeButton Button(UI_HomeButton.eHOMEBUTTON type)
	{
		return MonoSingleton<PanelManager>.instance.Home.GetContentsButton(type);
	}

	// The texts the message boxes show (a toast is one).
	protected static string[] Toasts()
	{
		return Object.FindObjectsOfType<UI_MsgBox>().SelectMany(b => b.GetComponentsInChildren<UILabel>(true)).Select(l => l.text).ToArray();
	}

	// A label a panel script holds in a serialized field (of a serialized struct, if path has two names).
	protected static string Label(object script, params string[] path)
	{
		foreach (string name in path)
		{
			script = script.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(script);
		}
		return ((UILabel)script).text;
	}
}
