using System;
using System.Collections.Generic;
using System.Linq;
using BrivaFen;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The deck panel, and the campaign, sweep, daily dungeon and test tower modes
// from the lobby by the player's taps: the home's buttons, the modes' panels and popups, the deck panel's auto and start,
// the start request, the loading scene and the battle, and back to the lobby by the result panel's buttons.
[Collection("Engine")]
public class ModeJobTests : LobbyTests
{
	static PanelManager Panels
	{
		get { return MonoSingleton<PanelManager>.instance; }
	}

	static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(target);
	}

	static Info_Deck.CDeck Deck()
	{
		return Field<Info_Deck.CDeck>(Panels.DeckSetting, "curDeck");
	}

	// The card list's cells, each with the card it shows.
	static UI_Setting_Card[] CardCells()
	{
		return Panels.DeckSetting._CardList.GetComponentsInChildren<UI_Setting_Card>().Where(c => c.gameObject.activeInHierarchy && Field<Info_Deck.CDeckCard>(c, "card") != null).ToArray();
	}

	static Info_Deck.CDeckCard CardOf(UI_Setting_Card cell)
	{
		return Field<Info_Deck.CDeckCard>(cell, "card");
	}

	// A stage button of the adventure map, tapped (the chapters' stage buttons share their names).
	static void TapStage(int stagePID)
	{
		Play(TapOn(Object.FindObjectsOfType<UI_StageObject>().First(s => s.GetStagePID() == stagePID).gameObject));
	}

	// The deck panel's auto and start buttons: the start request goes out and its reply takes the game through the
	// loading scene into the battle.
	static void StartBattle()
	{
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));
		Play("tap DeckSetting/Button_Auto", "tap DeckSetting/Button_Start");
		Boot.Run(900, () => Boot.Loaded.LastOrDefault() == "SR_Game" && MonoSingleton<StageManager>.instance.bBattle, true);
		Assert.Equal("SR_Game", Boot.Loaded.LastOrDefault());
	}

	// A button (Button_OK, Button_Yes, Button_No) of the message box shown, tapped.
	static void ClickBox(string button)
	{
		UIButton uiBtn = Object.FindObjectsOfType<UI_MsgBox>().Where(b => b.gameObject.activeInHierarchy).Select(b => Field<UIButton>(Field<object>(b, button), "uiBtn")).Single(b => b.gameObject.activeSelf);
		Play(TapOn(uiBtn.gameObject));
	}

	// Cards strong enough (evolution 5, card exp) for the summoner to stand through a survival stage.
	static void Strengthen(Servers.Player p)
	{
		for (int i = 0; i < p.Cards.Count; i++)
		{
			SCard card = p.Cards[i];
			card.byEvolution = 5;
			card.iExp = 19000;
			p.Cards[i] = card;
		}
	}

	// A survival stage held to its end (the frames stepped a quarter second apart): the win's result goes to the game
	// server, its reply shows the win panel (read by atWin, when given), and its button of the name given goes back to the
	// lobby screen given.
	static void WinSurvival(string button, Info_Map.EINGAME_TO_LOBBY_TYPE toLobby, Action<Panel_DefaultResult_Win> atWin = null)
	{
		StageManager stage = MonoSingleton<StageManager>.instance;
		Singleton<NetManager_GS>.instance.isPacketSend = false;
		UnityEngine.Engine.defaultDeltaTime = 0.25f;
		try
		{
			Boot.Run(400, () => stage.isGameEnd);
			Boot.Run(40, () => Singleton<NetManager_GS>.instance.isPacketSend);
		}
		finally
		{
			UnityEngine.Engine.defaultDeltaTime = 1f / 30f;
		}
		Assert.True(stage.bBattleWin);
		Boot.Run(300, () => Object.FindObjectOfType<Panel_DefaultResult_Win>() != null, true);
		atWin?.Invoke(Object.FindObjectOfType<Panel_DefaultResult_Win>());
		Play("tap Panel_DefaultResult(Clone)/" + button);
		Assert.Equal(toLobby, Info_Manager.instance.Map.GetInGameToLobbyType());
		Boot.Run(900, () => Boot.Loaded.Last() == "SR_Lobby" && SR_SceneManager.instance.IsOnComplete(), true);
		Assert.Equal("SR_Lobby", Boot.Loaded.Last());
		Boot.Run(5);
	}

	// The campaign's deck of a new install, opened from the adventure map's first stage, is empty with the
	// player's four units and two spells listed; the filter to spells and the sort by cost change the card list; cards
	// tapped in the list join the deck, one tapped in a slot leaves it; the summoner's change to the second summoner
	// takes the first's spell out of the deck, and its slot shows no name and cost 0; the auto setting fills the deck with
	// the recommended units; an empty deck's start asks first and sends nothing; one Back closes the deck.
	[Fact]
	public void DeckPanelFiltersSortsFillsSlotsAndKeepsTheStageCost()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			// The second summoner (Diana), below the first (Luna, grown) in the deck's summoner order.
			EnterLobby(p =>
			{
				SCard luna = p.Cards[0];
				luna.iExp = 1000;
				p.Cards[0] = luna;
				p.Cards.Add(p.NewCard(2, 1));
			});
			Play("tap Buttons/Adventure");
			Play(TapOn(Object.FindObjectsOfType<UI_StageObject>().First(s => s.GetStagePID() == 1001).gameObject));
			Play("tap Button_Start");
			UI_DeckSetting deck = Panels.DeckSetting;
			Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));
			Assert.Equal(0, Deck()._DeckCount);
			Assert.Equal(6, CardCells().Length);

			Play("tap Button_Filter", "tap Toggle_Spell", "tap Button_FilterOk");
			Assert.True(CardCells().All(c => CardOf(c)._type == Def.EDECKSLOT_TYPE.SPELL));
			Assert.Equal(2, CardCells().Length);
			Play("tap Button_Filter", "tap Toggle_All", "tap Toggle_Cost", "tap Button_FilterOk");
			Assert.Equal(6, CardCells().Length);
			int[] costs = Field<List<Info_Deck.CDeckCard>>(deck._CardList, "lstShowCard").Select(c => c._type == Def.EDECKSLOT_TYPE.CHAR ? Info_Manager.instance.Char.GetCharCost(c._iPID) : Info_Manager.instance.Spell.GetSpellCost(c._iPID)).ToArray();
			Assert.Equal(costs.OrderByDescending(c => c), costs);
			Assert.True(costs.Distinct().Count() > 1);

			UI_Setting_Card spell = CardCells().First(c => CardOf(c)._type == Def.EDECKSLOT_TYPE.SPELL);
			UI_Setting_Card unit = CardCells().First(c => CardOf(c)._type == Def.EDECKSLOT_TYPE.CHAR);
			Play(TapOn(spell.gameObject));
			Play(TapOn(unit.gameObject));
			Assert.Equal(2, Deck()._DeckCount);
			Assert.True(deck.ContainCard(Def.EDECKSLOT_TYPE.SPELL, CardOf(spell)._lUID));
			Assert.Equal("2/" + Info_Manager.instance.Deck.GetMaxDeckCount(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL), Label(deck._DeckList, "label_Deckcount"));
			UI_Setting_Deck slot = deck.GetComponentsInChildren<UI_Setting_Deck>().First(c => Field<Info_Deck.CDeckCard>(c, "m_data") != null && Field<Info_Deck.CDeckCard>(c, "m_data")._type == Def.EDECKSLOT_TYPE.SPELL);
			Play(TapOn(slot.gameObject));
			Assert.Equal(1, Deck()._DeckCount);
			Assert.False(deck.ContainCard(Def.EDECKSLOT_TYPE.SPELL, CardOf(spell)._lUID));
			// The summoner's change: the second summoner (Diana) takes the first's place, and the first's spell leaves the deck;
			// the slot it empties shows no name, and cost 0 (UI_Card.SetCardObjectData: an empty card still reaches SetCardCommon).
			long spellUID = CardOf(spell)._lUID;
			Play(TapOn(spell.gameObject));
			Assert.Equal(2, Deck()._DeckCount);
			UI_Setting_Deck[] filled = deck.GetComponentsInChildren<UI_Setting_Deck>().Where(c => Field<Info_Deck.CDeckCard>(c, "m_data") != null).ToArray();
			Play("tap Contents/Summoner/Button_Change");
			Assert.Equal(2, deck._Summoner.iSummonerPID);
			Assert.Equal(1, Deck()._DeckCount);
			Assert.False(deck.ContainCard(Def.EDECKSLOT_TYPE.SPELL, spellUID));
			UI_Card emptied = filled.Single(c => Field<Info_Deck.CDeckCard>(c, "m_data") == null).GetComponentInChildren<UI_Card>(true);
			Assert.False(Field<UILabel>(emptied, "Label_Name").gameObject.activeInHierarchy);
			Assert.Equal("0", Field<UILabel>(emptied, "Label_Cost").text);

			Play("tap Button_Clear");
			Assert.Equal(0, Deck()._DeckCount);
			Play("tap Button_Auto");
			Assert.Equal(4, Deck()._DeckCount);
			Play("tap Button_Clear", "tap Button_Start");
			Assert.Contains(Info_Manager.instance.String.GetString("Deck32"), Toasts());
			Assert.False(Singleton<NetManager_GS>.instance.isPacketSend);
			Play(TapOn(Object.FindObjectsOfType<UI_MsgBox>().Where(b => b.gameObject.activeInHierarchy).Select(b => Field<UIButton>(Field<object>(b, "Button_No"), "uiBtn").gameObject).Single(go => go.activeInHierarchy)));
			Assert.False(Singleton<NetManager_GS>.instance.isPacketSend);
			Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));
			Play("tap DeckSetting/Button_Back");
			Assert.False(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}

	// The adventure map shows the campaign's first chapter; stage 1002 (the next after the cleared 1001) opens
	// its info; the start goes to the deck and through Game_Start into the battle, which is won when its 30 s run out;
	// Game_Success records its stars and the lobby comes back on the adventure map. The heroic mode's first stage is
	// given up. With no stamina left the stage's start asks to buy stamina and the deck stays shut.
	[Fact]
	public void CampaignStageIsPlayedFromTheAdventureMapAndRecorded()
	{
		Servers.Player player = EnterLobby(p =>
		{
			p.Stages[1001] = new SStageState { iStage_PID = 1001, byStar_Count = 3, byClear_Count = 1 };
			p.ClearStage = 1001;
			p.Stamina = 10;
			Strengthen(p);
		});
		Play("tap Buttons/Adventure");
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.ADVENTURE_ENTER));
		Assert.Equal(4, Object.FindObjectsOfType<UI_StageObject>().Count(s => s.GetStagePID() > 0));

		TapStage(1002);
		UI_StageInfoPopup info = MonoSingleton<UI_PopupManager>.instance.Popup_StageInfo;
		Assert.True(info.gameObject.activeSelf);
		Assert.Equal("6", Label(info, "Label_Stamina"));
		Play("tap UIStageInfo_Popup/Button_Start");
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));
		StartBattle();
		Assert.Equal(4, player.Stamina);
		// The stage's drops (its row's gold and artifact boxes) show on the win panel and reach the bag.
		WinSurvival("Adventure", Info_Map.EINGAME_TO_LOBBY_TYPE.ADVENTURE, win =>
			Assert.Equal(new[] { "100", "1", "1", "2" }, win.GetComponentsInChildren<UI_InGameUI_ResultItem>().Select(c => Label(c, "Label_Qty"))));
		Assert.Equal(2, Info_Manager.instance.Item.FindHaveItem(6201).Qty);
		Assert.Equal(new[] { 1, 1, 2 }, new[] { 6001, 6002, 6201 }.Select(pid => player.Items.Single(i => i.iPID == pid).iQty));
		Assert.True(player.Stages[1002].byStar_Count > 0);
		Assert.True(Info_Manager.instance.Map.IsClearStage(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, 1002));
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.ADVENTURE_ENTER));
		UI_StageIcon icon = Object.FindObjectsOfType<UI_StageObject>().Single(o => o.GetStagePID() == 1002).GetComponentInChildren<UI_StageIcon>();
		Assert.Equal(player.Stages[1002].byStar_Count, Field<GameObject[]>(icon, "ClearLevelStars").Count(g => g.activeSelf));

		// The next stage opens now, but 4 stamina is short of its 6: its start offers to buy stamina.
		TapStage(1003);
		info = MonoSingleton<UI_PopupManager>.instance.Popup_StageInfo;
		Assert.True(info.gameObject.activeSelf);
		Play("tap UIStageInfo_Popup/Button_Start");
		Assert.Contains(Info_Manager.instance.String.GetString("Toast58+\n+Toast40"), Toasts());
		Assert.False(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));
	}

	// A stage cleared with three stars is swept ten times with clear tickets (a VIP 1 player): the tickets and the
	// stamina go, the result popup lists the ten sweeps and the game server adds their gold; a ticket buy asks for its dia
	// and adds the tickets. A stage cleared with fewer stars is refused.
	[Fact]
	public void ClearTicketsSweepAThreeStarStageTenTimes()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			Servers.Player player = EnterLobby(p =>
			{
				p.Stages[1001] = new SStageState { iStage_PID = 1001, byStar_Count = 3, byClear_Count = 1 };
				p.Stages[1002] = new SStageState { iStage_PID = 1002, byStar_Count = 2, byClear_Count = 1 };
				p.ClearStage = 1002;
				p.ClearTicket = 12;
				p.Stamina = 60;
				p.Vip.byVIP_Grade = 1;
				p.Vip.iOverlapped_Dia = 100;
			});
			Play("tap Buttons/Adventure");
			TapStage(1001);
			UI_StageInfoPopup info = MonoSingleton<UI_PopupManager>.instance.Popup_StageInfo;
			UI_StageInfoClearTicket tickets = Field<UI_StageInfoClearTicket>(info, "_clearTicket");
			Assert.Equal("12/10", Label(tickets, "Label_TicketCount"));
			int gold = player.Gold;
			Play("tap ClearTicket/Button_Sweep10");
			Boot.Run(300, () => MonoSingleton<UI_PopupManager>.instance.Popup_ClearTicketResult.gameObject.activeSelf, true);
			Assert.Equal(2, player.ClearTicket);
			Assert.Equal(0, player.Stamina);
			Assert.Equal(gold + 1000, player.Gold);
			Assert.Equal(2, Info_Manager.instance.User.sClearTicket.m_iClearTicket);
			// A row a sweep with its gold and exp (stage 1001: 10 exp), then the summary row.
			UI_ClearTicket[] rows = MonoSingleton<UI_PopupManager>.instance.Popup_ClearTicketResult.GetComponentsInChildren<UI_ClearTicket>();
			Assert.Equal(11, rows.Length);
			Assert.Equal(new[] { "100", "10" }, new[] { Label(rows[9], "Label_Gold"), Label(rows[9], "Label_Exp") });
			Assert.Equal("2/10", Label(tickets, "Label_TicketCount"));
			Play("tap UIClearTicketPopup/Button_Close");
			// The ticket buy asks for its dia (the day's first: 10), and the game server adds five tickets.
			int dia = player.Dia;
			Play("tap ClearTicket/Button_BuyTicket");
			Assert.Contains(string.Format(Info_Manager.instance.String.GetString("Toast88"), 10), Toasts());
			ClickBox("Button_Yes");
			Boot.Run(300, () => Info_Manager.instance.User.sClearTicket.m_iClearTicket == 7, true);
			Assert.Equal(7, player.ClearTicket);
			Assert.Equal(dia - 10, player.Dia);
			Assert.Equal(dia - 10, Info_Manager.instance.User.sUser.Dia);
			Boot.Run(40);
			Assert.Equal("7/10", Label(tickets, "Label_TicketCount"));
			Play("tap UIStageInfo_Popup/Button_Close");

			TapStage(1002);
			Play("tap ClearTicket/Button_Sweep1");
			Assert.Contains(Info_Manager.instance.String.GetString("Toast86"), Toasts());
			Assert.Equal(7, player.ClearTicket);
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}

	// The daily dungeons show the entries left of each (one of the rift's two, the hero test's five); the rift's
	// first level is played from its level popup and won, and its reply leaves no entry, so the lobby comes back on the
	// daily dungeons and the level is refused until the day's reset.
	[Fact]
	public void DailyDungeonLevelIsPlayedUntilItsEntriesRunOut()
	{
		Servers.Player player = EnterLobby(p =>
		{
			p.Exp = 22000;
			p.DailyClears[(int)Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1] = 1;
			Strengthen(p);
		});
		Play("tap Buttons/Daily");
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.DAILY_DUNGEON), true);
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.DAILY_DUNGEON));
		Info_Map map = Info_Manager.instance.Map;
		Assert.Equal(1, map.GetStageWeekdayClearCount(Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1));
		Assert.Equal(5, map.GetStageWeekdayClearCount(Info_Map.EGAME_MODE_TYPE.HERO_TEST1));

		UI_DungeonLevel levels = Panels.DailyDungeon.GetDungeonScript();
		Play("tap Dungeon_Button/Dungeon0");
		Assert.True(levels.IsActive());
		Assert.Equal("1", levels.transform.Find("Label_RemainEnter").GetComponent<UILabel>().text);
		Play("tap Level/Level1");
		UI_StageInfoPopup info = MonoSingleton<UI_PopupManager>.instance.Popup_StageInfo;
		Assert.True(info.gameObject.activeSelf);
		Play("tap UIStageInfo_Popup/Button_Start");
		StartBattle();
		WinSurvival("Home", Info_Map.EINGAME_TO_LOBBY_TYPE.HOME);
		// The panel shows once the game server's dungeon info comes back.
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.DAILY_DUNGEON), true);
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.DAILY_DUNGEON));
		Assert.Equal(0, map.GetStageWeekdayClearCount(Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1));
		Assert.Equal(2, player.DailyClears[(int)Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1]);

		Play("tap Dungeon_Button/Dungeon0", "tap Level/Level1");
		Assert.Contains(Info_Manager.instance.String.GetString("Toast26"), Toasts());
		Assert.False(info.gameObject.activeSelf);

		// The day's reset on the game server gives the entries back; the daily dungeons opened again show them.
		Servers.GameServer.DailyReset();
		Boot.Run(30, null, true);
		Play("tap DailyDungeon/Button_Cose", "tap DailyDungeon/Button_Cose");
		Assert.Equal(PanelManager.EPANEL.HOME, Panels.GetNowPanel());
		Play("tap Buttons/Daily");
		Boot.Run(300, () => map.GetStageWeekdayClearCount(Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1) == 2, true);
		Assert.Equal(2, map.GetStageWeekdayClearCount(Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1));
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.DAILY_DUNGEON));
	}

	// The test tower opens on its first floor with the day's try; the floor is played and won, the lobby comes
	// back on the tower at the second floor, and the try is used up, so the next start is refused; the floor reset (its
	// price in diamonds, confirmed in its box) brings the tower back to its first floor.
	[Fact]
	public void TestTowerFloorIsClimbedThenReset()
	{
		Servers.Player player = EnterLobby(p =>
		{
			p.Exp = 22000;
			Strengthen(p);
		});
		Play("tap Buttons/TestTower");
		UI_TestTower_Manager tower = Panels.TestTower;
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.TESTTOWER));
		Assert.Equal("1F", Label(tower, "Label_Floor"));
		Assert.Equal("(1/1)", Label(tower, "Label_Count"));

		Play("tap TestTower/Button_Start");
		StartBattle();
		WinSurvival("Home", Info_Map.EINGAME_TO_LOBBY_TYPE.HOME);
		tower = Panels.TestTower;
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.TESTTOWER));
		Assert.Equal(1, player.TestTower1Clear);
		Assert.Equal("2F", Label(tower, "Label_Floor"));
		Assert.Equal("(0/1)", Label(tower, "Label_Count"));
		Play("tap TestTower/Button_Start");
		Assert.Contains(Info_Manager.instance.String.GetString("Toast26"), Toasts());
		Assert.False(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));

		int dia = player.Dia;
		Play("tap ResetInfo/Button_Reset");
		ClickBox("Button_Yes");
		Boot.Run(300, () => Label(tower, "Label_Floor") == "1F", true);
		Assert.Equal("1F", Label(tower, "Label_Floor"));
		Assert.Equal(0, player.TestTower1Clear);
		Assert.Equal(dia - 12, player.Dia);
	}

	// The heroic mode of the adventure map: its first stage, played out of tries, gets its three tries
	// back for diamonds (VIP RESET_HERO_TRY); its second stage (open once the normal one and the heroic first are
	// cleared) is started through the deck, given up from the pause panel, and the map comes back.
	[Fact]
	public void HeroicStageTriesAreResetAndItsBattleGivenUp()
	{
		Servers.Player player = EnterLobby(p =>
		{
			p.Stages[1001] = new SStageState { iStage_PID = 1001, byStar_Count = 3, byClear_Count = 1 };
			p.Stages[1002] = new SStageState { iStage_PID = 1002, byStar_Count = 3, byClear_Count = 1 };
			p.ClearStage = 1002;
			p.HeroStages[1001] = new SStageState { iStage_PID = 1001, byStar_Count = 3, byClear_Count = 0 };
		});
		Play("tap Buttons/Adventure", "tap Stage_Info/Button_Hero");
		TapStage(1001);
		UI_StageInfoPopup info = MonoSingleton<UI_PopupManager>.instance.Popup_StageInfo;
		Assert.Equal("0", Label(info, "Label_JoinLimit"));
		int dia = player.Dia;
		Play("tap UIStageInfo_Popup/Button_ReCharge");
		ClickBox("Button_Yes");
		Boot.Run(300, () => Label(info, "Label_JoinLimit") == "3", true);
		Assert.Equal("3", Label(info, "Label_JoinLimit"));
		Assert.Equal(3, player.HeroStages[1001].byClear_Count);
		Assert.True(player.Dia < dia);
		Play("tap UIStageInfo_Popup/Button_Close");

		TapStage(1002);
		Assert.True(info.gameObject.activeSelf);
		Assert.Equal("3", Label(info, "Label_JoinLimit"));
		Play("tap UIStageInfo_Popup/Button_Start");
		StartBattle();
		Assert.Equal(50 - 12, player.Stamina);
		Assert.Equal(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC, Info_Manager.instance.Map.GetLastGameMode());
		Play("wait 1", "tap Button_Pause", "tap Button_GiveUpToMap");
		Boot.Run(900, () => Boot.Loaded.Last() == "SR_Lobby" && SR_SceneManager.instance.IsOnComplete(), true);
		Boot.Run(5);
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.ADVENTURE_ENTER));
		Assert.False(player.HeroStages.ContainsKey(1002));
		Assert.False(player.InGame);
	}

	// The chapter reward. With every stage of the first chapter cleared with three stars the game server's chapter
	// mission is done; the map (on the second chapter, where the next stage is, with no reward to take) moves back to the
	// first, whose reward box shows 12 of 12 stars; its take button sends MissionComplete, the diamonds come and the reward
	// popup shows them.
	[Fact]
	public void ChapterRewardIsTakenOnceEveryStageHasThreeStars()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			Servers.Player player = EnterLobby(p =>
			{
				foreach (int pid in new[] { 1001, 1002, 1003, 1004 })
				{
					p.Stages[pid] = new SStageState { iStage_PID = pid, byStar_Count = 3, byClear_Count = 1 };
				}
				p.ClearStage = 1004;
			});
			Assert.Equal(4, player.Missions[201].iCurCount);
			Play("tap Buttons/Adventure");
			UI_Adventure_Manager map = Panels.Adventure;
			UI_ChapterReward reward = Field<UI_ChapterReward>(map, "mChapterReward");
			Assert.Equal("0/12", Label(reward, "Label_Value"));
			Assert.Null(Program.Find("Button_TakeReward"));
			Play("tap Stage_Info/Button_Left");
			Assert.Equal("12/12", Label(reward, "Label_Value"));
			Assert.True(Field<GameObject>(reward, "gGetAble").activeSelf);

			int dia = player.Dia;
			Play("tap Button_TakeReward");
			Boot.Run(300, () => map.ChapterRewardPopup.gameObject.activeSelf, true);
			Assert.True(map.ChapterRewardPopup.gameObject.activeSelf);
			Assert.Equal(dia + 30, player.Dia);
			Assert.Equal(dia + 30, Info_Manager.instance.User.sUser.Dia);
			Assert.False(player.Missions.ContainsKey(201));
			Assert.False(Field<GameObject>(reward, "gGetAble").activeSelf);
			Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
		}
	}
}
