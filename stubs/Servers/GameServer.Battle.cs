// Stands in for the game's game server: battle start and end (campaign, hero, daily dungeons, test tower).
using System;
using System.Collections.Generic;
using BrivaFen;

namespace Servers
{
	public static partial class GameServer
	{
		private const int CARD_EXP_PER_LEVEL = 10;

		private static void RegisterBattle()
		{
			On<Req_Game_Start>("Game_Start", GameStart);
			On<Req_Game_Success>("Game_Success", GameSuccess);
			On<Req_Game_Failure>("Game_Failure", GameFailure);
		}

		/// <summary>
		/// Tries a day of a heroic stage (the client shows 3 before the first clear).
		/// </summary>
		private const int HERO_TRIES = 3;

		/// <summary>
		/// The clear records of a mode: the heroic campaign keeps its own (under the normal stages'
		/// PIDs), every other mode the player's Stages.
		/// </summary>
		private static Dictionary<int, SStageState> StagesOf(Player p, int mode)
		{
			return mode == (int)Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC ? p.HeroStages : p.Stages;
		}

		/// <summary>
		/// When the next stamina point comes: the client takes it for a Unix time (TimeWork's END_TIME)
		/// and refills a point each time it has passed.
		/// </summary>
		private static long StaminaNextTime()
		{
			return Now + Info_User.MAX_STAMIAN_REFILL;
		}

		/// <summary>
		/// Entries a day of a daily dungeon mode: 2 for the rifts, 5 for the hero tests (the most the
		/// client's ten-sweep uses of each).
		/// </summary>
		private static int DailyTries(int mode)
		{
			return mode <= (int)Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2 ? 2 : 5;
		}

		/// <summary>
		/// Stamina a stage costs: its row's iUse_Stemina, else 6 for normal and 12 for hero
		/// campaign stages, 0 otherwise.
		/// </summary>
		private static int StaminaOf(int mode, int pid)
		{
			Info_Map.Master_Stage row = StageRow(mode, pid);
			if (row != null)
				return row.iUse_Stemina;
			if (mode == (int)Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL)
				return 6;
			if (mode == (int)Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
				return 12;
			return 0;
		}

		/// <summary>
		/// Starts a battle of a PvE mode: the deck sent becomes the deck, the stage's stamina is
		/// taken (106, not enough stamina, when short).
		/// </summary>
		private static object GameStart(Session s, _CommonHeader hd, Req_Game_Start req)
		{
			Player p = s.Player;
			Rpy_Game_Start rpy = Blank<Rpy_Game_Start>();
			rpy.byGame_Mode = req.byGame_Mode;
			rpy.iStage_PID = req.iStage_PID;
			rpy.byDeckType = req.byDeckType;
			rpy.lstDeckSlot = req.lstDeckSlot ?? new List<DeckSlot>();
			rpy.iStamina = p.Stamina;
			rpy.iUser_Exp = p.Exp;
			rpy.byTestTowerTryCnt = p.TestTowerTryCnt;
			if (req.iStage_PID <= 0 || (req.lstDeckSlot != null && req.lstDeckSlot.Count > 0 && !SetDeck(p, req.byDeckType, req.lstDeckSlot)))
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			int stamina = StaminaOf(req.byGame_Mode, req.iStage_PID);
			if (p.Stamina < stamina)
			{
				rpy.byRet = NotEnough(Player.ItemStamina);
				return rpy;
			}
			p.Stamina -= stamina;
			// The client counts the tower tries used (UI_TestTower_Manager: the VIP's most less this).
			if (req.byGame_Mode == (byte)Info_Map.EGAME_MODE_TYPE.TEST_TOWER1 || req.byGame_Mode == (byte)Info_Map.EGAME_MODE_TYPE.TEST_TOWER2)
				p.TestTowerTryCnt++;
			if (req.byDeckType >= 1 && req.byDeckType <= Player.DeckCount)
				p.DeckNo = req.byDeckType;
			p.InGame = true;
			p.GameStagePID = req.iStage_PID;
			p.GameMode = req.byGame_Mode;
			if (req.lFriendUserNo != 0)
			{
				foreach (Player f in AllPlayers())
				{
					if (f.UserNo == req.lFriendUserNo)
					{
						int index = f.FindCard(req.lSoldierUID);
						if (index >= 0)
							rpy.CardList_Soldier.Add(f.Cards[index]);
					}
				}
			}
			RollDrops(p, rpy);
			rpy.iStamina = p.Stamina;
			rpy.IStamina_NextTime = StaminaNextTime();
			rpy.byTestTowerTryCnt = p.TestTowerTryCnt;
			rpy.lst_MyGuildBattleBuff = PlayerGuildBuffs(p);
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// The stage's drops: every item of its row's reward boxes (Reward_Box_Table), one drop a box
		/// (iStep_PID the box, bySlot its place); the player keeps them until the win gives them.
		/// </summary>
		private static void RollDrops(Player p, Rpy_Game_Start rpy)
		{
			p.GameDrops.Clear();
			Info_Map.Master_Stage row = StageRow(rpy.byGame_Mode, rpy.iStage_PID);
			Dictionary<int, Info_Reward.SRewardBox> boxes = Table<Dictionary<int, Info_Reward.SRewardBox>>("Reward_Box_Table");
			if (row == null || boxes == null)
				return;
			for (int i = 0; i < row.Reward.iRewardBoxPIDs.Length; i++)
			{
				Info_Reward.SRewardBox box;
				if (!boxes.TryGetValue(row.Reward.iRewardBoxPIDs[i], out box))
					continue;
				SDrop_Item drop = new SDrop_Item();
				drop.iStep_PID = box.iBoxPID;
				drop.bySlot = (byte)i;
				drop.listReward_Item = new List<SReward_Item>();
				foreach (Info_Reward.SItemBox entry in box.sListItemBox)
				{
					if (ItemRow(entry.iPID) == null)
						continue;
					SReward_Item item = new SReward_Item();
					item.iItem_PID = entry.iPID;
					item.iItem_Qty = entry.iCount;
					drop.listReward_Item.Add(item);
					p.GameDrops.Add(item);
				}
				rpy.listDrop_Item.Add(drop);
			}
		}

		/// <summary>
		/// Ends the started battle as a win: records the stage's stars and clears, gives the gold
		/// the client reports and the drops rolled at Game_Start, the stage's user exp and card
		/// exp to the deck's cards.
		/// </summary>
		private static object GameSuccess(Session s, _CommonHeader hd, Req_Game_Success req)
		{
			Player p = s.Player;
			Rpy_Game_Success rpy = Blank<Rpy_Game_Success>();
			rpy.byDeckNo = req.byDeckNo;
			rpy.iStage_PID = req.iStage_PID;
			rpy.byGameMode = req.byGameMode;
			rpy.byStar_Count = req.byStar_Count;
			rpy.lHiddenEndTime = -1;
			rpy.lBlackEndTime = -1;
			// The tutorial battle starts without Game_Start.
			bool tutorial = req.iStage_PID == Info_NavigationData.TUTORIAL_STAGE_PID && !p.Stages.ContainsKey(req.iStage_PID);
			if (!tutorial && (!p.InGame || p.GameStagePID != req.iStage_PID))
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			p.InGame = false;
			Dictionary<int, SStageState> stages = StagesOf(p, req.byGameMode);
			SStageState state;
			if (!stages.TryGetValue(req.iStage_PID, out state))
			{
				state.iStage_PID = req.iStage_PID;
				if (req.byGameMode == (byte)Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
					state.byClear_Count = HERO_TRIES;
			}
			state.byStar_Count = Math.Max(state.byStar_Count, req.byStar_Count);
			if (Launcher.Verbose)
				Launcher.Log("game: stage " + req.iStage_PID + " (mode " + req.byGameMode + ") cleared with " + req.byStar_Count + " stars");
			// A heroic stage counts its tries left down (the client reads them so); the others count their clears.
			if (req.byGameMode == (byte)Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
				state.byClear_Count = (byte)Math.Max(0, state.byClear_Count - 1);
			else if (state.byClear_Count < 255)
				state.byClear_Count++;
			stages[req.iStage_PID] = state;
			if (req.byGameMode == (byte)Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL && req.iStage_PID > p.ClearStage)
				p.ClearStage = req.iStage_PID;
			if (req.byGameMode == (byte)Info_Map.EGAME_MODE_TYPE.TEST_TOWER1 || req.byGameMode == (byte)Info_Map.EGAME_MODE_TYPE.TEST_TOWER2)
			{
				// The client reads the final clear as the highest floor cleared (Info_Map.IsClearStage).
				Info_Map.Master_Stage row = StageRow(req.byGameMode, req.iStage_PID);
				byte floor = (byte)(row != null ? row.iStageIndex + 1 : 0);
				if (req.byGameMode == (byte)Info_Map.EGAME_MODE_TYPE.TEST_TOWER1)
					p.TestTower1Clear = Math.Max(p.TestTower1Clear, floor);
				else
					p.TestTower2Clear = Math.Max(p.TestTower2Clear, floor);
			}
			rpy.byTestTower1_FinalClear = p.TestTower1Clear;
			rpy.byTestTower2_FinalClear = p.TestTower2Clear;
			rpy.byClear_Count = state.byClear_Count;
			if (req.byGameMode >= (byte)Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1 && req.byGameMode <= (byte)Info_Map.EGAME_MODE_TYPE.HERO_TEST3)
			{
				int daily;
				p.DailyClears.TryGetValue(req.byGameMode, out daily);
				p.DailyClears[req.byGameMode] = ++daily;
				// The client keeps the entries left (Info_Map.GetStageWeekdayClearCount).
				rpy.byWday_Dungeon_Count = (byte)Math.Max(0, DailyTries(req.byGameMode) - daily);
			}

			p.Gold += Math.Max(0, req.iReward_Gold);
			// Bag items go back in listItem; user values (gold, with no UID) in their own fields.
			foreach (SReward_Item drop in p.GameDrops)
			{
				SItem item = p.AddItem(drop.iItem_PID, drop.iItem_Qty);
				if (item.lUID != 0)
					rpy.listItem.Add(item);
			}
			p.GameDrops.Clear();
			Info_Map.Master_Stage stage = StageRow(req.byGameMode, req.iStage_PID);
			int userExp = stage != null ? stage.Reward.iUser_Exp : 10;
			int cardExp = CARD_EXP_PER_LEVEL * (stage != null ? Math.Max(1, stage.Monster.iLevel) : 1);
			p.Exp += userExp;
			for (int i = 0; i < p.Cards.Count; i++)
			{
				SCard card = p.Cards[i];
				if (card.IsInDeck(req.byDeckNo))
				{
					card.iExp += cardExp;
					p.Cards[i] = card;
				}
			}
			rpy.iGold = p.Gold;
			rpy.iUserExp = p.Exp;
			rpy.iStamina = p.Stamina;
			rpy.IStamina_NextTime = StaminaNextTime();
			rpy.iAddCardExp = cardExp;
			rpy.lMyGuildDonate = p.GuildCoin;
			Progress(p, MissionStageClear, req.byGameMode, req.iStage_PID);
			ChapterProgress(p);
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object GameFailure(Session s, _CommonHeader hd, Req_Game_Failure req)
		{
			Player p = s.Player;
			Rpy_Game_Failure rpy = Blank<Rpy_Game_Failure>();
			rpy.byGameMode = req.byGameMode;
			rpy.iStage_PID = req.iStage_PID;
			p.InGame = false;
			p.GameDrops.Clear();	// a lost battle's drops are not given
			rpy.iUserExp = p.Exp;
			rpy.iStamina = p.Stamina;
			rpy.IStaminaNextTime = StaminaNextTime();
			// The client reads this reply's byRet as the kind of loss (failure, time-over, give-up).
			rpy.byRet = req.byGamemodeResult;
			return rpy;
		}
	}
}
