using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BrivaFen;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Jobs 30 and 39: a campaign stage entered from its Game_Start reply, played on the frame loop, ended by the stage's rules,
// its result answered as the game server would, and left for the lobby.
[Collection("Engine")]
public class BattleJobTests
{
	// Start to the login scene (its own flow held still: the login path is another job), the tables loaded as the login
	// scene loads them, the cards the login chain brings, then the stage the deck panel picks and the Game_Start reply.
	static void EnterCampaignStage(int stagePID)
	{
		UnityEngine.Engine.Reset();
		GameManager.CREATECOUNT = 0;
		Boot.Start();
		SceneManager.sceneLoaded += HoldLogin;
		Boot.Run(300, () => Boot.Loaded.Contains("SR_Login"));
		bool loaded = false;
		using (CaughtLogs logs = new CaughtLogs())
		{
			MonoSingleton<GameManager>.instance.StartCoroutine(Then(MonoSingleton<GameManager>.instance.DataSetting(UnityEngine.Object.FindObjectOfType<Scene_Login>()), () => loaded = true));
			Boot.Run(300, () => loaded);
			Assert.True(loaded, string.Join("\n", logs.errors));
		}

		Info_Manager im = MonoSingleton<Info_Manager>.instance;
		Rpy_Card_List cards = new Rpy_Card_List { CardList = new List<SCard>() };
		foreach (int pid in new[] { 1, 1001, 1002 })
		{
			cards.CardList.Add(new SCard { lCard_UID = 10 + pid, iChar_PID = pid, list_Artifact_PID = new List<int>(), list_Artifact_EnhancePoint = new List<int>(), list_Skill_Level = new List<byte> { 1, 1, 1, 1, 1, 1 } });
		}
		im.Recv_Rpy_Card_List(cards);
		const Info_Map.EGAME_MODE_TYPE mode = Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL;
		im.Map.SetGameMode(mode);
		MonoSingleton<StageManager>.instance.SetCurrentStageID(mode, stagePID);
		im.Deck.SetDeckType(im.Deck.GetDeckType(mode));

		Rpy_Game_Start start = new Rpy_Game_Start { byRet = 1, byGame_Mode = (byte)mode, iStage_PID = stagePID, byDeckType = im.Deck.GetNowDeckType(), iStamina = 44 };
		start.lstDeckSlot = cards.CardList.Select(c => new DeckSlot(c.lCard_UID, (byte)Def.EDECKSLOT_TYPE.CARD)).ToList();
		start.listDrop_Item = new List<SDrop_Item>();
		start.CardList_Soldier = new List<SCard>();
		start.lst_MyGuildBattleBuff = new List<SGuild_Buff>();
		Singleton<NetManager_GS>.instance.Recv_Rpy_Game_Start(start, new _CommonHeader(), 0);
		Boot.Run(300, () => MonoSingleton<StageManager>.instance.bBattle);
	}

	static void HoldLogin(Scene scene, LoadSceneMode mode)
	{
		if (scene.name == "SR_Login")
		{
			UnityEngine.Object.FindObjectOfType<Scene_Login>().enabled = false;
		}
	}

	static IEnumerator Then(IEnumerator routine, Action done)
	{
		yield return routine;
		done();
	}

	static void Leave()
	{
		SceneManager.sceneLoaded -= HoldLogin;
		UnityEngine.Engine.defaultDeltaTime = 1f / 30f;
	}

	// The result panel's Home button, as the panel prefab wires it.
	static void ClickHome()
	{
		Panel_DefaultResult panel = UnityEngine.Object.FindObjectOfType<Panel_DefaultResult>();
		UIButton home = (UIButton)typeof(Panel_DefaultResult).GetField("_Button_Home", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(panel);
		home.gameObject.AddComponent<UI_InGameUI_Button_ResultOK>();
		UICamera.Notify(home.gameObject, "OnClick", null);
	}

	// Stage 1001 with nobody summoned: the three monsters of its row stand, the 240 s run out, the Game_Failure reply
	// shows the lose panel, and Home goes back to the lobby.
	[Fact]
	public void StageLostByTimeOverGoesBackToTheLobby()
	{
		try
		{
			EnterCampaignStage(1001);
			StageManager stage = MonoSingleton<StageManager>.instance;
			Assert.Equal(3, MonoSingleton<CharManager>.instance.Get_LiveMonsterCount());

			UnityEngine.Engine.defaultDeltaTime = 0.25f;
			Boot.Run(1200, () => stage.isGameEnd);
			Boot.Run(40);
			Assert.True(stage.bGameOver);
			Assert.True(stage.isTimeOver);
			Assert.True(Singleton<NetManager_GS>.instance.isPacketSend);

			Rpy_Game_Failure rpy = new Rpy_Game_Failure { byRet = (byte)Def.EGAME_MODE_RESULT.TIMEOVER, byGameMode = (byte)Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, iStage_PID = 1001, iStamina = 44 };
			Singleton<NetManager_GS>.instance.Recv_Rpy_Game_Failure(rpy, new _CommonHeader(), 0);
			Boot.Run(20);
			Assert.True(UnityEngine.Object.FindObjectOfType<Panel_DefaultResult_Lose>() != null);

			ClickHome();
			Boot.Run(300, () => Boot.Loaded.Contains("SR_Lobby"));
			Assert.Equal("SR_Lobby", Boot.Loaded.Last());
		}
		finally
		{
			Leave();
		}
	}

	// Stage 1002 is held for 30 s: when its time runs out with the summoner standing, the monsters left fall, the stage is
	// cleared with its stars, Game_Success goes out, and its reply shows the win panel with the rewards.
	[Fact]
	public void SurvivalStageIsWonWhenItsTimeRunsOut()
	{
		try
		{
			EnterCampaignStage(1002);
			StageManager stage = MonoSingleton<StageManager>.instance;
			UnityEngine.Engine.defaultDeltaTime = 0.25f;
			Boot.Run(400, () => stage.isGameEnd);
			Assert.True(stage.bBattleWin);
			Assert.Equal(0, MonoSingleton<CharManager>.instance.Get_LiveMonsterCount());
			Assert.Equal(1, MonoSingleton<CharManager>.instance.Get_LivePlayerCount());
			Singleton<NetManager_GS>.instance.isPacketSend = false;
			Boot.Run(40, () => Singleton<NetManager_GS>.instance.isPacketSend);
			Assert.True(Singleton<NetManager_GS>.instance.isPacketSend);
			byte stars = MonoSingleton<ResultManager>.instance.GetStarCount();
			Assert.InRange(stars, (byte)1, (byte)3);

			Rpy_Game_Success rpy = new Rpy_Game_Success { byRet = 1, byGameMode = (byte)Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, iStage_PID = 1002, byStar_Count = stars, byClear_Count = 1, iGold = 500, iUserExp = 20, iAddCardExp = 20, lHiddenEndTime = -1, lBlackEndTime = -1 };
			rpy.listItem = new List<SItem>();
			Singleton<NetManager_GS>.instance.Recv_Rpy_Game_Success(rpy, new _CommonHeader(), 0);
			Boot.Run(20);
			Assert.True(MonoSingleton<Info_Manager>.instance.Map.IsClearStage(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, 1002));
			Assert.True(UnityEngine.Object.FindObjectOfType<Panel_DefaultResult_Win>() != null);
			ClickHome();
			Boot.Run(300, () => Boot.Loaded.Last() == "SR_Lobby");
			Assert.Equal("SR_Lobby", Boot.Loaded.Last());
		}
		finally
		{
			Leave();
		}
	}

	// A unit card tapped before the summoner has its cost is refused; once the mana has come in, the tap sends the card to
	// the field, takes its cost and a second unit of the player's side stands.
	[Fact]
	public void CardTapNeedsManaThenSummonsASecondUnit()
	{
		try
		{
			EnterCampaignStage(1001);
			CharManager chars = MonoSingleton<CharManager>.instance;
			Char summoner = chars.Get_Summoner_Char();
			UI_InGameUI_Card knight = UnityEngine.Object.FindObjectsOfType<UI_InGameUI_Card>().Single(c => c.Get_CardPID() == 1001);
			Assert.True(summoner.Get_SummonCost() < 3);
			UICamera.Notify(knight.gameObject, "OnClick", null);
			Boot.Run(30);
			Assert.Equal(1, chars.Get_LivePlayerCount());

			Boot.Run(600, () => summoner.Get_SummonCost() >= 3);
			int cost = summoner.Get_SummonCost();
			UICamera.Notify(knight.gameObject, "OnClick", null);
			Boot.Run(60);
			Assert.Equal(2, chars.Get_LivePlayerCount());
			Assert.Equal(cost - 3, summoner.Get_SummonCost());
			Assert.Contains(chars.listLivePlayer, c => c.Info.PID == 1001);
		}
		finally
		{
			Leave();
		}
	}

	// The pause button stops the battle clock; giving up from the pause panel sends the give-up and goes home at once.
	[Fact]
	public void GiveUpFromThePauseMenuGoesHome()
	{
		try
		{
			EnterCampaignStage(1001);
			StageManager stage = MonoSingleton<StageManager>.instance;
			Boot.Run(300, () => stage.playingTime >= 2);
			UnityEngine.Object.FindObjectOfType<UI_InGameUI_SysMenu>().OnClickPause();
			Panel_Pause pause = UnityEngine.Object.FindObjectOfType<Panel_Pause>();
			Assert.NotNull(pause);
			int played = stage.playingTime;
			Boot.Run(90);
			Assert.InRange(played, 2, 3);
			Assert.Equal(played, stage.playingTime);

			pause.OnClickToTown();
			Assert.True(Singleton<NetManager_GS>.instance.isPacketSend);
			Boot.Run(300, () => Boot.Loaded.Last() == "SR_Lobby");
			Assert.Equal("SR_Lobby", Boot.Loaded.Last());
			Assert.Equal(Info_Map.EINGAME_TO_LOBBY_TYPE.HOME, MonoSingleton<Info_Manager>.instance.Map.GetInGameToLobbyType());
		}
		finally
		{
			Leave();
		}
	}
}
