using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BrivaFen;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// Job 10 (issue 17): the lobby's home and top bar, its panels read from Resources/Panels.txt and their plain views.
[Collection("Engine")]
public class LobbyJobTests
{
	// Start to the login scene (its own flow held still: the login is another job), the tables as the login scene loads
	// them, the game server's login reply for a level 12 player, then the lobby as the login chain's end enters it.
	static void EnterLobby()
	{
		Engine.Reset();
		GameManager.CREATECOUNT = 0;
		Boot.Start();
		SceneManager.sceneLoaded += HoldLogin;
		try
		{
			Boot.Run(300, () => Boot.Loaded.Contains("SR_Login"));
			bool loaded = false;
			MonoSingleton<GameManager>.instance.StartCoroutine(Then(MonoSingleton<GameManager>.instance.DataSetting(Object.FindObjectOfType<Scene_Login>()), () => loaded = true));
			Boot.Run(300, () => loaded);
		}
		finally
		{
			SceneManager.sceneLoaded -= HoldLogin;
		}
		Rpy_Login login = new Rpy_Login { byRet = 1, strNickname = "Tester", iExp = 3310, iStamina = 50, iGold = 12345, iDia = 678 };
		login.list_Unique_Icon = new List<SIcon>();
		login.list_Frame_Icon = new List<SIcon>();
		login.lst_NavigationComp = new List<int>();
		login.lst_GuildBuff = new List<SGuild_Buff>();
		Info_Manager.instance.Recv_Rpy_Login(login);
		// Every quest done: the first quest of the tables has fewer than the three tasks and rewards the quest popup shows.
		Singleton<NetManager_GS>.instance.Recv_Rpy_Quest_Info(new Rpy_Quest_Info { byQuestAllComplete = 1 }, new _CommonHeader(), 0);
		SR_SceneManager.instance.ChangeSceneToLobby();
		Boot.Run(600, () => Boot.Loaded.LastOrDefault() == "SR_Lobby" && SR_SceneManager.instance.IsOnComplete());
	}

	static void HoldLogin(Scene scene, LoadSceneMode mode)
	{
		if (scene.name == "SR_Login")
		{
			Object.FindObjectOfType<Scene_Login>().enabled = false;
		}
	}

	static IEnumerator Then(IEnumerator routine, Action done)
	{
		yield return routine;
		done();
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

	// A level 12 player: the lobby opens on the home with the top bar; the friend list (level 15) shows its toast and
	// stays shut; the chat opens over the home and the back key returns; the profile shows the player.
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
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}
}
