using System.Reflection;
using Facebook.Unity.Example;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The outside integrations, each joined to its SDK stand-in as the game's own code calls it.
[Collection("Engine")]
public class IntegrationJobTests : EngineTests
{
	// IGAW's manager, woken from its scene, joins the SDK's parts; quitting the app ends the IGAW session on the way out.
	[Fact]
	public void IgawSessionEndsWhenTheAppQuits()
	{
		UnityEngine.Engine.Reset();
		using (CaughtLogs logs = new CaughtLogs())
		{
			IGAW_Manager igaw = UnityEngine.Engine.NewPlaceholder("IGAW_Manager").AddComponent<IGAW_Manager>();
			Assert.Same(igaw.gameObject, igaw.adbrixBase.gameObject);
			Assert.Same(igaw.gameObject, igaw.liveOpsBase.gameObject);
			GameManager.ApplicationQuit(false);
			Assert.Empty(logs.errors);
			Assert.True(Application.isQuitting);
		}
	}

	// The stamina push goes to the device's activity as one '#'-joined line: time, on, title, message.
	[Fact]
	public void LocalPushSendsItsLineToTheActivity()
	{
		UnityEngine.Engine.Reset();
		GameObject manager = new GameObject("Manager");
		new GameObject("InGameManager").transform.SetParent(manager.transform, false);
		GameManager game = manager.AddComponent<GameManager>();
		using (CaughtLogs logs = new CaughtLogs())
		{
			game.Local_Push(3600);
			Assert.Contains("sendData: 3600#true#SummonRush!#다함께 서먼!", logs.lines);
			Assert.Empty(logs.errors);
		}
	}

	// Signed in to Google Play, a level reached unlocks each level achievement at or below it, once; a new arena best goes
	// to the leaderboard after Arena_Finish; the home's Play Games menu shows the achievements and the leaderboards.
	[Fact]
	public void GooglePlayGetsLevelAchievementsOnceAndTheArenaBest()
	{
		UnityEngine.Engine.Reset();
		MonoSingleton<Info_Manager>.instance.Init();
		MonoSingleton<Info_Manager>.instance.User.sUser.eUserType = Def.DEF_USER_TYPE.DEF_USER_TYPE_GOOGLEPLUS;
		PlayGamesPlatform.Instance.localUser.authenticated = true;
		try
		{
			using (CaughtLogs logs = new CaughtLogs())
			{
				UnityEngine.Engine.NewPlaceholder("GPGAndGameCenterManager").AddComponent<GPGAndGameCenterManager>();
				MonoSingleton<GPGAndGameCenterManager>.instance.SPBase.AchievementLevelUpdate(55);
				MonoSingleton<GPGAndGameCenterManager>.instance.SPBase.AchievementLevelUpdate(55);
				BrivaFen.Rpy_Arena_Finish rpy = new BrivaFen.Rpy_Arena_Finish();
				rpy.lArenaPoint = 1200;
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Arena_Finish(rpy);

				Assert.Empty(logs.errors);
				Assert.Equal(3, logs.lines.FindAll(l => l.StartsWith("AchievementUpdate ID : ")).Count);
				Assert.Contains("AchievementUpdate ID : CgkIkbXV3LsbEAIQBA  progress : 100", logs.lines);
				Assert.Single(logs.lines, l => l.StartsWith("[GPG] ReportScore 1200 "));

				// The Play Games side menu of the lobby's home (its top view): its button opens it, its buttons show Play
				// Games' achievements and leaderboards.
				Object.Instantiate(Resources.Load<GameObject>("00_Resource_GameData/Prefab/UI/Lobby/Panel/TopInfo").transform.Find("HomeInfo/GPGInfo").gameObject);
				Play("tap Button_OpenClose", "tap Button_Achievement", "tap Button_LeaderBoard");
				Assert.Contains("[GPG] ShowAchievementsUI", logs.lines);
				Assert.Contains("[GPG] ShowLeaderboardUI", logs.lines);
			}
		}
		finally
		{
			PlayGamesPlatform.Instance.localUser.authenticated = false;
		}
	}

	// A lobby panel shown logs its screen to Google Analytics through the manager (the stand-in's line shows the call).
	[Fact]
	public void ShownPanelLogsItsScreen()
	{
		UnityEngine.Engine.Reset();
		using (CaughtLogs logs = new CaughtLogs())
		{
			GameObject go = UnityEngine.Engine.NewPlaceholder("Panel_Mail");
			go.SetActive(false);
			PanelBase panel = go.AddComponent<PanelBase>();
			typeof(PanelBase).GetField("ePanel_Name", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, PanelManager.EPANEL.MAIL);
			panel.SetActive(true);
			Assert.Empty(logs.errors);
			Assert.Contains("[GA] LogScreen MAIL", logs.lines);
		}
	}

	// The SDK's example menus: each button's request comes back to the menu's result handler.
	[Fact]
	public void FacebookExampleMenusShowTheirResults()
	{
		UnityEngine.Engine.Reset();
		GameObject go = UnityEngine.Engine.NewPlaceholder("Menus");
		Assembly game = typeof(GameManager).Assembly;
		MenuBase token = (MenuBase)go.AddComponent(game.GetType("Facebook.Unity.Example.AccessTokenMenu"));
		MenuBase links = (MenuBase)go.AddComponent(game.GetType("Facebook.Unity.Example.AppLinks"));

		token.Press("Refresh Access Token");
		Assert.Equal("Error - Not logged in", token.Status);
		links.Press("Fetch Deferred App Link");
		Assert.Equal("Cancelled", links.Status);
	}
}
