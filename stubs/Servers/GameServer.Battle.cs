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
			rpy.iStamina = p.Stamina;
			rpy.IStamina_NextTime = p.Stamina >= Player.StaminaMax ? 0 : 300000;
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// Ends the started battle as a win: records the stage's stars and clears, gives the gold
		/// and items the battle dropped (as the client reports them), the stage's user exp and card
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
			SStageState state;
			if (!p.Stages.TryGetValue(req.iStage_PID, out state))
				state.iStage_PID = req.iStage_PID;
			state.byStar_Count = Math.Max(state.byStar_Count, req.byStar_Count);
			if (state.byClear_Count < 255)
				state.byClear_Count++;
			p.Stages[req.iStage_PID] = state;
			if (req.byGameMode == (byte)Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL && req.iStage_PID > p.ClearStage)
				p.ClearStage = req.iStage_PID;
			if (req.byGameMode == (byte)Info_Map.EGAME_MODE_TYPE.TEST_TOWER1 || req.byGameMode == (byte)Info_Map.EGAME_MODE_TYPE.TEST_TOWER2)
			{
				Info_Map.Master_Stage last = null;
				Info_Map.Master_Stage row = StageRow(req.byGameMode, req.iStage_PID);
				if (row != null && StageRow(req.byGameMode, req.iStage_PID + 1) == null)
					last = row;
				if (last != null && req.byGameMode == (byte)Info_Map.EGAME_MODE_TYPE.TEST_TOWER1)
					p.TestTower1Clear = 1;
				else if (last != null)
					p.TestTower2Clear = 1;
			}
			rpy.byTestTower1_FinalClear = p.TestTower1Clear;
			rpy.byTestTower2_FinalClear = p.TestTower2Clear;
			rpy.byClear_Count = state.byClear_Count;
			if (req.byGameMode >= (byte)Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1 && req.byGameMode <= (byte)Info_Map.EGAME_MODE_TYPE.HERO_TEST3)
			{
				int daily;
				p.DailyClears.TryGetValue(req.byGameMode, out daily);
				p.DailyClears[req.byGameMode] = ++daily;
				rpy.byWday_Dungeon_Count = (byte)daily;
			}

			p.Gold += Math.Max(0, req.iReward_Gold);
			if (req.listReward_Item != null)
			{
				foreach (SReward_Item reward in req.listReward_Item)
				{
					if (reward.iItem_PID > 0 && reward.iItem_Qty > 0)
						rpy.listItem.Add(p.AddItem(reward.iItem_PID, reward.iItem_Qty));
				}
			}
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
			rpy.IStamina_NextTime = p.Stamina >= Player.StaminaMax ? 0 : 300000;
			rpy.iAddCardExp = cardExp;
			rpy.lMyGuildDonate = p.GuildCoin;
			Progress(p, MissionStageClear, req.byGameMode, req.iStage_PID);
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
			rpy.iUserExp = p.Exp;
			rpy.iStamina = p.Stamina;
			rpy.IStaminaNextTime = p.Stamina >= Player.StaminaMax ? 0 : 300000;
			// The client reads this reply's byRet as the kind of loss (failure, time-over, give-up).
			rpy.byRet = req.byGamemodeResult;
			return rpy;
		}
	}
}
