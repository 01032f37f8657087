using System;
using System.IO;
using System.Linq;
using BrivaFen;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Job 10 (issue 17): the lobby's home and top bar, its panels read from Resources/Panels.txt and their views, found where
// the game looks for its data after the patch (SR_Global.BASE_PATH, Resources/00_Resource_GameData/).
[Collection("Engine")]
public class LobbyJobTests : IClassFixture<ServersFixture>, IDisposable
{
	readonly string dataDir = Path.Combine(Path.GetTempPath(), "LobbyJobTests-" + Guid.NewGuid().ToString("N"));
	readonly string oldDataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");

	// A new install and a new run of the program, as in BootJobTests.
	public LobbyJobTests()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
		Engine.Reset();
		GameManager.CREATECOUNT = 0;
		foreach (Type t in new[] { typeof(ObvaTro.MonoSingleton<ObvaTro.BundleManager>), typeof(ObvaTro.MonoSingleton<ObvaTro.AssetManager>) })
		{
			t.GetField("onQuit", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, false);
		}
	}

	public void Dispose()
	{
		if (Object.FindObjectOfType<NetGS>() != null)
		{
			NetManager_GS.instance.GameLogout(false);
		}
		Engine.Reset();
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", oldDataDir);
		try
		{
			Directory.Delete(dataDir, true);
		}
		catch (IOException)
		{
		}
	}

	// From the start, a returning level 12 player (a guest the game server already knows) picks the first server and goes
	// through the patch and the login chain to the lobby.
	static void EnterLobby()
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
		Boot.Start();
		Boot.Run(1800, () => Object.FindObjectOfType<UI_Server>() != null, true);
		UI_Server server = Object.FindObjectOfType<UI_Server>();
		server.OpenServerSelectPanel();
		Boot.Run(2);
		Object.FindObjectsOfType<UI_Server_ServerList_Item>().First().OnClickServer();
		server.GameStart();
		Boot.Run(1800, () => Boot.Loaded.LastOrDefault() == "SR_Lobby" && SR_SceneManager.instance.IsOnComplete(), true);
		Assert.Equal("SR_Lobby", Boot.Loaded.LastOrDefault());
		Assert.Equal(player.UserID, Info_Manager.instance.User.sUser.strUserID);
	}

	static UI_HomeButton Button(UI_HomeButton.eHOMEBUTTON type)
	{
		return MonoSingleton<PanelManager>.instance.Home.GetContentsButton(type);
	}

	// The texts the message boxes show (a toast is one).
	static string[] Toasts()
	{
		return Object.FindObjectsOfType<UI_MsgBox>().SelectMany(b => b.GetComponentsInChildren<UILabel>(true)).Select(l => l.text).ToArray();
	}

	// A label a panel script holds in a serialized field (of a serialized struct, if path has two names).
	static string Label(object script, params string[] path)
	{
		foreach (string name in path)
		{
			script = script.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(script);
		}
		return ((UILabel)script).text;
	}

	// A level 12 player: the lobby opens on the home with the top bar showing what the game server sent; the friend list
	// (level 15) shows its toast and stays shut; the chat opens over the home and the back key returns; the profile shows
	// the player; the mailbox and the normal market (level 5) show what the game server lists.
	[Fact]
	public void HomeOpensPanelsBehindTheirLevelGatesAndTheTopBarShowsTheUser()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			EnterLobby();
			PanelManager panels = MonoSingleton<PanelManager>.instance;
			Assert.Equal(PanelManager.EPANEL.HOME, panels.GetNowPanel());
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.HOME));
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.MAIN_TOP));
			UI_TopInfo top = panels.Top.script_TopInfo;
			Assert.Equal("12,345", top.GetTopScript(UI_TopInfo.ETOPINFO_TYPE.EGOLD).GetValueLabel().text);
			Assert.Equal("678", top.GetTopScript(UI_TopInfo.ETOPINFO_TYPE.EDIA).GetValueLabel().text);
			Assert.Equal("50[BA8F5D]/72", top.GetTopScript(UI_TopInfo.ETOPINFO_TYPE.ESTAMINA).GetValueLabel().text);
			Assert.Equal(Info_String.FormatLevelString(12), Label(top, "_uiSummoner", "Label_Level"));
			Assert.Equal("Tester", Label(top, "_uiSummoner", "Label_Name"));

			Button(UI_HomeButton.eHOMEBUTTON.FRIEND).OnClick_Home();
			Boot.Run(5);
			Assert.Contains(string.Format(Info_Manager.instance.String.GetString("Popup45"), 15), Toasts());
			Assert.Null(panels.GetPanel(PanelManager.EPANEL.FRIEND));
			Assert.Equal(PanelManager.EPANEL.HOME, panels.GetNowPanel());

			Button(UI_HomeButton.eHOMEBUTTON.CHAT).OnClick_Home();
			Boot.Run(5);
			Assert.Equal(PanelManager.EPANEL.CHAT, panels.GetNowPanel());
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.CHAT));
			Assert.False(panels.CheckPanelActive(PanelManager.EPANEL.HOME));
			Assert.True(panels.EscCloseEvent());
			Boot.Run(5);
			Assert.Equal(PanelManager.EPANEL.HOME, panels.GetNowPanel());
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.HOME));
			Assert.False(panels.CheckPanelActive(PanelManager.EPANEL.CHAT));

			Button(UI_HomeButton.eHOMEBUTTON.SUMMONER).OnClick_Home();
			Boot.Run(5);
			Assert.True(panels.CheckPanelActive(PanelManager.EPANEL.SUMMONER));
			Assert.Equal("Tester", Label(panels.UserInfo, "Label_ID"));
			Assert.Equal("12", Label(panels.UserInfo, "Label_Level"));

			// The mailbox opens once the game server's mail list is in, with its mails to show and the empty marker hidden.
			Button(UI_HomeButton.eHOMEBUTTON.MAIL).OnClick_Home();
			Boot.Run(300, () => panels.CheckPanelActive(PanelManager.EPANEL.MAIL), true);
			UI_Mail_List mails = panels.Mail.GetComponentInChildren<UI_Mail_List>(true);
			int shown = ((System.Collections.ICollection)typeof(UI_Mail_List).GetField("_lstShowMailData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(mails)).Count;
			Assert.True(shown > 1);
			Assert.Equal(Servers.GameServer.FindPlayer(Info_Manager.instance.User.sUser.strUserID).Mails.Count, shown);
			Assert.False(mails.transform.Find("Empty").gameObject.activeSelf);
			Assert.True(panels.EscCloseEvent());
			Boot.Run(5);
			Assert.False(panels.CheckPanelActive(PanelManager.EPANEL.MAIL));

			// The normal market asks the game server for its list and shows each product from the product template.
			Button(UI_HomeButton.eHOMEBUTTON.MARKET_NORMAL).OnClick_Home();
			Boot.Run(300, () => Info_Manager.instance.Market.ContainMarketType(Info_Market.EMARKET_TYPE.NORMAL), true);
			Boot.Run(5);
			Assert.Equal(PanelManager.EPANEL.MARKET, panels.GetNowPanel());
			UI_Market[] products = panels.Market.transform.Find("Scroll/Grid").GetComponentsInChildren<UI_Market>();
			Assert.True(products.Length > 1);
			Assert.Equal(Info_Manager.instance.Market.GetMarketProductList(Info_Market.EMARKET_TYPE.NORMAL).Count, products.Length);
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}
}
