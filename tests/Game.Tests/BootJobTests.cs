using System;
using System.IO;
using System.Linq;
using BrivaFen;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The game's servers (account, channel, load balance, game, chat, CDN), started once for the class.
public sealed class ServersFixture : IDisposable
{
	public ServersFixture()
	{
		Servers.Launcher.StartAll();
	}

	public void Dispose()
	{
		Servers.Launcher.StopAll();
	}
}

// Boot, sign-in and the way into the lobby, each run from the host's start as a player does it, against
// the servers. The title, the splash and the login scene are StartJobTests.TitleHandsOnToLogin.
[Collection("Engine")]
public class BootJobTests : EngineTests, IClassFixture<ServersFixture>
{
	readonly string oldResources = Resources.rootPath;

	// Each test is a new install on the device (its own saved data) and a new run of the program: the asset managers'
	// quit flag, set when a run's objects are destroyed, and the asset manager's state and list of assets, made after the
	// patch step (views loaded before it come from Resources/ itself), are statics the program starts without.
	public BootJobTests()
	{
		Engine.Reset();
		GameManager.CREATECOUNT = 0;
		foreach (Type t in new[] { typeof(ObvaTro.MonoSingleton<ObvaTro.BundleManager>), typeof(ObvaTro.MonoSingleton<ObvaTro.AssetManager>) })
		{
			t.GetField("onQuit", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, false);
		}
		System.Reflection.FieldInfo status = typeof(ObvaTro.AssetManager).GetField("m_currentStatus", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
		status.SetValue(null, Enum.Parse(status.FieldType, "NONE"));
		ObvaTro.AssetManager.ManagedAsset.ClearManagedAssets();
	}

	// The game's own logout (as AppRestart does it) clears the login state kept outside the scenes.
	public override void Dispose()
	{
		if (Object.FindObjectOfType<NetGS>() != null)
		{
			NetManager_GS.instance.GameLogout(false);
		}
		Engine.Reset();
		Engine.defaultDeltaTime = 1f / 30f;
		Servers.GameServer.CreateOnMemberCheck = false;
		Resources.rootPath = oldResources;
		base.Dispose();
	}

	static bool Run(int maxFrames, Func<bool> until)
	{
		Boot.Run(maxFrames, until, true);
		return until();
	}

	static bool InScene(string scene)
	{
		return Boot.Loaded.LastOrDefault() == scene;
	}

	// The player types a nickname into the summoner select's input.
	static UIInput TypeNickName(UI_SummonerSelect select, string nickName)
	{
		UIInput input = select.transform.Find("Input_NickName").GetComponent<UIInput>();
		input.value = nickName;
		return input;
	}

	// From the start to the login panel's server picker.
	static void StartToServerList()
	{
		Boot.Start();
		// Yes on the new install's prompt to download the new data (the message box's first button).
		Play("tap Button_Yes");
		Assert.True(Run(1800, () => Object.FindObjectOfType<UI_Server>() != null));
	}

	// What a server list item shows: "number. name".
	static string Label(UI_Server_ServerList_Item item)
	{
		return item.transform.Find("Label_ServerName").GetComponent<UILabel>().text;
	}

	// The player's tap on Game Start, on the server current from the start (the first).
	static void PickFirstServer()
	{
		StartToServerList();
		Play("tap Button_GameStart");
	}

	// A client older than the CDN's Version.txt stops after the account server's version check with the update
	// prompt, before any table is loaded.
	[Fact]
	public void OlderClientIsAskedToUpdate()
	{
		// The program's resources, with an older Version.txt than the CDN's.
		string root = Path.Combine(dataDir, "Resources");
		Directory.CreateDirectory(root);
		foreach (string dir in Directory.GetDirectories(Resources.rootPath))
		{
			Directory.CreateSymbolicLink(Path.Combine(root, Path.GetFileName(dir)), dir);
		}
		foreach (string file in Directory.GetFiles(Resources.rootPath))
		{
			File.Copy(file, Path.Combine(root, Path.GetFileName(file)));
		}
		File.WriteAllText(Path.Combine(root, "Version.txt"), "{\"ClientVersion\": 0, \"RevisionNumber\": 1}");
		Resources.rootPath = root;
		using (CaughtLogs logs = new CaughtLogs())
		{
			Boot.Start();
			Run(900, () => logs.lines.Any(l => l.StartsWith("[PatchMessage]")));

			Assert.Equal(Servers.Cdn.Url, ObvaTro.BundleManager.customDownloadURL);
			Assert.Equal(Servers.Launcher.Host, DefAddr.instance.NET_ACCOUNT_SERVER_ADDR);
			Assert.Contains("[PatchMessage]: " + Info_Manager.instance.String.GetString("Patch2"), logs.lines);
			Assert.False(Scene_Login.bLogining);
		}
	}

	// The patch done, GameManager.DataSetting loads every table and sets the managers up before the sign-in. On a
	// Korean device the first start asks first for the terms (OK is off until both are on), and the tables are Korean.
	// A device that has not granted the app's permissions shows their notice after the intro, before the terms and
	// the version check; its Next asks the device for them and goes on.
	[Fact]
	public void TablesLoadBeforeTheSignIn()
	{
		using CaughtLogs logs = new CaughtLogs();
		Application.systemLanguage = SystemLanguage.Korean;
		AndroidJavaObject.grantedPermissions = 0;
		Boot.Start();
		Assert.True(Run(600, () => Program.Find("CallAuthority_Notice") != null));
		Assert.Null(Program.Find("UI_Term_Popup"));
		Assert.DoesNotContain(logs.lines, l => l.StartsWith("[Scene_Login] VersionCheck"));
		// The back key at the notice opens the quit popup (its view from before the patch step); Cancel closes it.
		Play("key back", "tap Button_Cancel");
		Assert.Null(Program.Find("UI_GameQuit_Popup"));
		Play("tap CallAuthority_Notice/Button_Next");
		Assert.Null(Program.Find("CallAuthority_Notice"));
		Play("tap UI_Term_Popup/Toggle_Left", "tap UI_Term_Popup/Button_OK");
		GameObject terms = Program.Find("UI_Term_Popup");
		Assert.False(terms.transform.Find("Button_OK").GetComponent<UIButton>().isEnabled);
		Play("tap UI_Term_Popup/Toggle_Right", "tap UI_Term_Popup/Button_OK", "tap Button_Yes");
		Assert.False(terms.activeSelf);
		Assert.True(UI_Term_Popup.IsTermOk());
		Assert.True(Run(1200, () => Object.FindObjectOfType<Scene_Login>() != null && Scene_Login.bLogining));

		Assert.Equal(2, Info_Manager.instance.Char.GetSummonerPIDs().Count);
		Assert.True(Info_Manager.instance.String.IsContainedForbiddenWord_Char("admin"));
		Assert.NotEqual("Patch2", Info_Manager.instance.String.GetString("Patch2"));
		Assert.Equal("확인", Info_Manager.instance.String.GetString("Popup3"));
	}

	// On a new device the player cancels the Google sign-in (the sign-in's setting GAME_SIGNIN_CANCEL=1), so the
	// code falls back to a guest, kept as the last sign-in; the account server's login reply gives the user ID the channel
	// server is then asked with, and Game Start takes the guest on as a new player.
	[Fact]
	public void CancelledGoogleSignInFallsBackToAGuest()
	{
		Environment.SetEnvironmentVariable("GAME_SIGNIN_CANCEL", "1");
		try
		{
			PickFirstServer();
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_SIGNIN_CANCEL", null);
		}

		Info_User.SUser user = Info_Manager.instance.User.sUser;
		Assert.Equal(Def.DEF_USER_TYPE.DEF_USER_TYPE_GUEST, user.eUserType);
		Assert.StartsWith("guest_", user.strMemberID);
		Assert.Equal((int)Def.DEF_USER_TYPE.GUEST, ObvaTro.EncryptPrefs.GetInt("LastLoginAccount", -1));
		Assert.Equal(Servers.AccountServer.UserID((byte)Def.DEF_USER_TYPE.GUEST, user.strMemberID), user.strUserID);
		Assert.True(Run(900, () => InScene("SR_Prologue")));
	}

	// The channel server's groups fill the picker's list; the server tapped (the second group's, not the one
	// current from the start) becomes the current one, is saved in ConnectServer.txt, and the load balancer then hands
	// out the game and chat servers.
	[Fact]
	public void PickedServerIsSavedAndLeadsToTheGameServer()
	{
		StartToServerList();
		Play("tap Button_ServerSelect", "tap Group_2");
		Info_Channel channel = Info_Manager.instance.Channel;
		Assert.Equal(channel.lst_ChannelInfo.Select(c => c.iGroupNo + ". " + c.szGroupName).Order(), Object.FindObjectsOfType<UI_Server_ServerList_Item>().Select(Label).Order());
		Play("tap UIServer_ServerList_Item(Clone)[2]", "tap Button_GameStart");
		// The load balancer's reply replaces the fixed addresses (their ports are the servers' already).
		string host = new System.Net.IPAddress(Servers.Launcher.HostAddress).ToString();
		Assert.True(Run(900, () => DefAddr.instance.NET_GAME_SERVER_ADDR == host));

		Assert.Same(channel.lst_ChannelInfo[1], channel.GetCurrChannel());
		string saved = File.ReadAllText(Util.MakeSaveDataPath("SaveGameData/ConnectServer/", "ConnectServer", ".txt"));
		Assert.Contains(channel.lst_ChannelInfo[1].iGroupNo + "," + channel.lst_ChannelInfo[1].szGroupName, saved);
		Assert.Equal(host, DefAddr.instance.NET_CHAT_SERVER_ADDR);
	}

	// A closed server (byUse 0): its tap does nothing (no box), the list stays open on the server current before, and
	// nothing goes on to the load balancer or the game server.
	[Fact]
	public void ClosedServerIsNotPicked()
	{
		StartToServerList();
		Play("tap Button_ServerSelect", "tap UIServer_ServerList_Item(Clone)[3]");
		Boot.Run(30, null, true);

		Info_Channel channel = Info_Manager.instance.Channel;
		Assert.Same(channel.lst_ChannelInfo[0], channel.GetCurrChannel());
		Assert.NotNull(Program.Find("Server/ServerSelect"));
		Assert.DoesNotContain(Object.FindObjectsOfType<UI_MsgBox>(), b => b.gameObject.activeInHierarchy);
		Assert.NotEqual(new System.Net.IPAddress(Servers.Launcher.HostAddress).ToString(), DefAddr.instance.NET_GAME_SERVER_ADDR);
	}

	// A returning player goes from the server pick through the game server's login chain straight to the lobby,
	// with the profile loaded (nickname, cards) and every request answered, and logs in to the chat server.
	[Fact]
	public void ReturningPlayerGoesStraightToTheLobby()
	{
		Servers.GameServer.CreateOnMemberCheck = true;
		PickFirstServer();
		Assert.True(Run(1800, () => InScene("SR_Lobby")));
		Assert.True(Run(300, () => NetCS.instance.IsConnected()));

		Assert.DoesNotContain("SR_Prologue", Boot.Loaded);
		Assert.True(NetManager_GS.instance.m_bLogin);
		Servers.Player player = Servers.GameServer.FindPlayer(Info_Manager.instance.User.sUser.strUserID);
		Assert.Equal(player.NickName, Info_Manager.instance.User.sUser.strNickName);
		Assert.Equal(player.Cards.Count, Info_Manager.instance.Card.GetCardCount());
		Assert.Empty(NetGS.instance.m_NetMsgList);
	}

	// A new player: the member check answers new (22), so the prologue, skipped by its button, then the summoner
	// select, where a nickname makes the user; the tutorial battle won with the player's unit cards, its result button,
	// then the login chain to the lobby.
	[Fact]
	public void NewPlayerIsMadeAndReachesTheLobby()
	{
		PickFirstServer();
		Play("tap Button_Skip");
		Assert.True(Run(30, () => InScene("SR_SummonerSelect")));
		UI_SummonerSelect select = Object.FindObjectOfType<UI_SummonerSelect>();
		// The player picks the second of the two summoners offered.
		select.OnClickSummonerCard(select.transform.Find("Summoner_List/Summoner_1").gameObject);
		TypeNickName(select, "Newbie");
		select.OnClickCreate();
		Assert.True(Run(1800, () => InScene("SR_Game") && MonoSingleton<StageManager>.instance.bBattle));
		// The tutorial battle (stepped at 0.1 s a frame): the knight's and the archer's cards as the mana comes in, until the
		// goblin falls; then the tutorial result's button.
		StageManager stage = MonoSingleton<StageManager>.instance;
		Char summoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
		Engine.defaultDeltaTime = 0.1f;
		foreach (int pid in new[] { 1001, 1002 })
		{
			Boot.Run(300, () => summoner.Get_SummonCost() >= 3 && summoner.Summoner_IsEnableSummon());
			UICamera.Notify(Object.FindObjectsOfType<UI_InGameUI_Card>().Single(c => c.Get_CardPID() == pid).gameObject, "OnClick", null);
			Boot.Run(100, () => MonoSingleton<CharManager>.instance.listLivePlayer.Any(c => c.Info.PID == pid));
		}
		Boot.Run(300, () => stage.bBattleWin);
		Assert.True(stage.bBattleWin);
		Func<Panel_TutorialResult> result = () => Object.FindObjectOfType<Panel_TutorialResult>();
		Assert.True(Run(60, () => result() != null && result().gameObject.activeInHierarchy));
		Engine.defaultDeltaTime = 1f / 30f;
		UICamera.Notify(result().transform.Find("Button_TutorialEnd").gameObject, "OnClick", null);
		Assert.True(Run(1800, () => InScene("SR_Lobby")));

		Assert.Equal(new[] { "SR_Login", "SR_Prologue", "SR_SummonerSelect", "SR_Loading", "SR_Game", "SR_Loading", "SR_Lobby" }, Boot.Loaded.Skip(2));
		Servers.Player player = Servers.GameServer.FindPlayer(Info_Manager.instance.User.sUser.strUserID);
		Assert.Equal("Newbie", player.NickName);
		Assert.Equal(Info_Manager.instance.Char.GetSummonerPIDs()[1], player.SummonerPID);
		Assert.Equal("Newbie", Info_Manager.instance.User.sUser.strNickName);
	}

	// A nickname with a forbidden word is refused on the device: no user is made, the input is cleared for another try.
	[Fact]
	public void NickNameWithAForbiddenWordIsRefused()
	{
		PickFirstServer();
		Assert.True(Run(1800, () => InScene("SR_SummonerSelect")));
		UI_SummonerSelect select = Object.FindObjectOfType<UI_SummonerSelect>();
		UIInput input = TypeNickName(select, "admin");
		select.OnClickCreate();
		Boot.Run(60, null, true);

		Assert.Null(Servers.GameServer.FindPlayer(Info_Manager.instance.User.sUser.strUserID));
		Assert.Equal(string.Empty, input.value);
		Assert.Equal("SR_SummonerSelect", Boot.Loaded.Last());
	}

	// A guest links Google from the account button: the account server links it (1) and, the box confirmed, the
	// saved sign-in becomes Google; a Google account that already has a game of its own is refused (12) and the player is
	// asked what to do: Yes restarts the game into that account's lobby.
	[Fact]
	public void GuestLinksGoogleAndAGoogleAccountInUseIsAsked()
	{
		AccountManager.instance.SaveLastLoginAccount(Def.DEF_USER_TYPE.GUEST);
		StartToServerList();
		UI_AccountButton button = new GameObject("Button_Google").AddComponent<UI_AccountButton>();
		button.OnButtonClickGoogle();
		Assert.True(Run(300, () => Info_Manager.instance.User.sUser.eUserType == Def.DEF_USER_TYPE.GOOGLE));
		// The player reads the box, then confirms it.
		Boot.Run(15, null, true);
		Object.FindObjectsOfType<UI_MsgBox>().Single(b => b.gameObject.activeInHierarchy).CallCloseEvent();
		Assert.Equal((int)Def.DEF_USER_TYPE.GOOGLE, ObvaTro.EncryptPrefs.GetInt("LastLoginAccount", -1));

		// Another Google account on the device, one that has a game of its own.
		PlayerPrefs.SetString("ML.Auth.google.MemberID", "google_" + Guid.NewGuid().ToString("N"));
		string googleUser = Servers.AccountServer.UserID((byte)Def.DEF_USER_TYPE.GOOGLE, PlayerPrefs.GetString("ML.Auth.google.MemberID"));
		Servers.Player google = Servers.GameServer.AddPlayer(googleUser, "Googler");
		google.TutorialDone = true;
		google.NavigationDone = true;
		button.OnButtonClickGoogle();
		Assert.True(Run(300, () => UI_PopupManager.instance.MSGBOX.CheckSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.NETWORK)));
		Assert.Equal(PlayerPrefs.GetString("ML.Auth.google.MemberID"), Info_Manager.instance.User._ChangeAuthInfo._AuthInfo.MemberID);

		// Yes takes that account: the game restarts to its login, whose Game Start goes into the Google account's lobby.
		int scenes = Boot.Loaded.Count;
		Play("tap Button_Yes");
		Assert.True(Run(1800, () => Boot.Loaded.Count > scenes + 1 && InScene("SR_Login")));
		Play("tap Button_GameStart");
		Assert.True(Run(1800, () => InScene("SR_Lobby")));
		Assert.Equal(googleUser, Info_Manager.instance.User.sUser.strUserID);
	}

	// In the lobby the game server's line drops; a request made meanwhile waits in the pending list; the client's own
	// tries to rejoin used up (as in a long outage), it asks Retry (the left button, No's place) or Quit; the player's
	// Retry rejoins (member check RE_LOGIN, then login) and resends the request, and its reply clears the list. An operator
	// notice then comes up in a box, the session kept.
	[Fact]
	public void DroppedGameServerIsRejoinedOnRetryAndThePendingRequestResent()
	{
		Servers.GameServer.CreateOnMemberCheck = true;
		PickFirstServer();
		Assert.True(Run(1800, () => InScene("SR_Lobby")));
		Assert.True(Run(300, () => NetGS.instance.m_NetMsgList.Count == 0));

		NetManager_GS.instance.NetDisconnect_For_ReConnect();
		NetManager_GS.instance.Send_Req_Quest_Info();
		Assert.Single(NetGS.instance.m_NetMsgList);
		NetGS.instance.iConnectTryCnt = NetGS.instance.iMaxConnectTryCnt;
		Assert.True(Run(300, () => UI_PopupManager.instance.MSGBOX.CheckSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.NETWORK)));
		Assert.Equal(Info_Manager.instance.String.GetString("Popup7"), Program.Find("Button_No/Label").GetComponent<UILabel>().text);
		Play("tap Button_No");
		Assert.True(Run(900, () => NetGS.instance.IsServerConnect() && NetGS.instance.m_NetMsgList.Count == 0));

		Assert.Equal((byte)EN_MEMBERCHECK_TYPE.RE_LOGIN, NetManager_GS.instance.m_byLoginType_Last_Req_Member_Check);
		Assert.Equal("SR_Lobby", Boot.Loaded.Last());

		Assert.False(UI_PopupManager.instance.MSGBOX.CheckSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.BOX));
		Servers.GameServer.Notice("Maintenance at six");
		Assert.True(Run(300, () => UI_PopupManager.instance.MSGBOX.CheckSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.BOX)));
		Assert.True(NetGS.instance.IsServerConnect());
	}

	// In the lobby the client sends the game server its time stamp every 20 s, and the server counts the time between
	// two stamps as time played. (Each wait of 20 s is made by moving the client's time of its last stamp back.)
	[Fact]
	public void TimeStampsCountTheTimePlayed()
	{
		Servers.GameServer.CreateOnMemberCheck = true;
		PickFirstServer();
		Assert.True(Run(1800, () => InScene("SR_Lobby")));
		Servers.Player player = Servers.GameServer.FindPlayer(Info_Manager.instance.User.sUser.strUserID);
		int played = player.AccureTime;

		for (int i = 0; i < 2; i++)
		{
			NetGS.instance.time_stamp -= TimeSpan.FromSeconds(20).Ticks;
			Boot.Run(45, null, true);
		}
		Assert.True(Run(60, () => player.AccureTime > played));
	}

	// The back key in the lobby asks whether to quit; Quit tells the game server (App_Quit) and quits the program. A
	// message box closed by its button before it leaves nothing for the back key to close first.
	[Fact]
	public void BackKeyQuitsAndTellsTheServer()
	{
		Servers.GameServer.CreateOnMemberCheck = true;
		PickFirstServer();
		Assert.True(Run(1800, () => InScene("SR_Lobby")));
		Assert.True(Run(300, () => NetGS.instance.m_NetMsgList.Count == 0));
		Servers.GameServer.Notice("Hello");
		Assert.True(Run(300, () => UI_PopupManager.instance.MSGBOX.CheckSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.BOX)));

		Play("tap Button_OK", "key back", "tap Button_Quit");
		Assert.True(Application.isQuitting);
		// The App_Quit request went out and waits for its reply.
		Assert.Single(NetGS.instance.m_NetMsgList);
	}

	// An operator notice that kicks (byIsClose 1) ends the session: the client drops the game server, marked kicked so it
	// does not rejoin, and shows the notice; confirming it quits the program.
	[Fact]
	public void KickNoticeEndsTheSession()
	{
		Servers.GameServer.CreateOnMemberCheck = true;
		PickFirstServer();
		Assert.True(Run(1800, () => InScene("SR_Lobby")));

		Servers.GameServer.Notice("Kicked", true);
		Assert.True(Run(300, () => UI_PopupManager.instance.MSGBOX.CheckSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.BOX)));
		Assert.False(NetGS.instance.IsServerConnect());
		Assert.True(NetGS.instance.bServerKick);
		Play("tap Button_OK");
		Assert.True(Application.isQuitting);
	}
}
