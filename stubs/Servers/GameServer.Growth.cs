// Stands in for the game's game server: growth requests (skills, spells, items, equipment), sweeps, the test tower, coupons, shops and billing.
using System;
using System.Collections.Generic;
using BrivaFen;

namespace Servers
{
	public static partial class GameServer
	{
		private const byte RET_NO_SKILLPOINT = 109;	// "Unit8" (skill points) + not enough
		private const int PRICE_SPELL_INPRINT_GOLD = 1000;
		private const int PRICE_SPELL_INPRINT_DIA = 50;
		private const int PRICE_SPELL_ENHANCE_GOLD = 1000;	// times the new level
		private const int PRICE_SPELL_ENHANCE_DIA = 20;
		private const int PRICE_SPELL_EVOLUTION_GOLD = 2000;	// times the new grade
		private const int SPIRIT_STONE = 8002;
		private const int CRYSTAL = 8001;
		private const int SPIRIT_STONES_PER_EVOLUTION = 5;
		private const int TRAIN_GOLD = 500;
		private const int TRAIN_EXP = 50;
		private const int PRICE_TOWER_RESET = 20;
		private const int EXP_POTION = 7001;
		private const int STAMINA_POTION = 7002;
		private const int CHEST_BOX = 7003;
		private const int GOLD_NUGGET = 7004;
		private const string WelcomeCoupon = "WELCOME000000001";	// 16 characters, the least UI_CouponInputPopup sends

		private static void RegisterGrowth()
		{
			On<Req_Char_SkillUp>("Char_SkillUp", CharSkillUp);
			On<Req_Spell_Inprint>("Spell_Inprint", SpellInprint);
			On<Req_Spell_Evolution>("Spell_Evolution", SpellEvolution);
			On<Req_Spell_Enhance>("Spell_Enhance", SpellEnhance);
			On<Req_Spell_Train>("Spell_Train", SpellTrain);
			On<Req_Item_Use>("Item_Use", ItemUse);
			On<Req_Item_PutOn>("Item_PutOn", ItemPutOn);
			On<Req_ClearTicket>("ClearTicket", ClearTicketSweep);
			On<Req_TestTower_Floor_Reset>("TestTower_Floor_Reset", TestTowerReset);
			On<Req_Friend_Soldier_Reg>("Friend_Soldier_Reg", FriendSoldierReg);
			On<Req_Coupon>("Coupon", Coupon);
			On<Req_Billing_Check>("Billing_Check", BillingCheck);
			On<Req_Verify_Receipt>("Verify_Receipt", VerifyReceipt);
			On<Req_Attendance_Reward_Item>("Attendance_Reward_Item", AttendanceRewardItem);
		}

		private static object CharSkillUp(Session s, _CommonHeader hd, Req_Char_SkillUp req)
		{
			Player p = s.Player;
			Rpy_Char_SkillUp rpy = Blank<Rpy_Char_SkillUp>();
			rpy.lCard_UID = req.lCard_UID;
			rpy.iCard_PID = req.iCard_PID;
			rpy.bySkillSlot = req.bySkillSlot;
			rpy.iSkill_PID = req.iSkill_PID;
			int index = p.FindCard(req.lCard_UID);
			if (index < 0 || req.bySkillSlot >= Player.SkillSlots || req.iNeedGold < 0)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			if (p.SkillPoint < 1)
			{
				rpy.byRet = RET_NO_SKILLPOINT;
				return rpy;
			}
			if (p.Gold < req.iNeedGold)
			{
				rpy.byRet = NotEnough(Player.ItemGold);
				return rpy;
			}
			SCard card = p.Cards[index];
			card.list_Skill_Level[req.bySkillSlot]++;
			p.Cards[index] = card;
			p.SkillPoint--;
			p.Gold -= req.iNeedGold;
			rpy.iSkill_Level = card.list_Skill_Level[req.bySkillSlot];
			rpy.iUser_SkillPoint = p.SkillPoint;
			rpy.iGold = p.Gold;
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// Learns a spell for gold (type 0) or dia (other types); a spell known already fails.
		/// </summary>
		private static object SpellInprint(Session s, _CommonHeader hd, Req_Spell_Inprint req)
		{
			Player p = s.Player;
			Rpy_Spell_Inprint rpy = Blank<Rpy_Spell_Inprint>();
			rpy.iSpell_PID = req.iSpell_PID;
			if (req.iSpell_PID <= 0 || p.Spells.Exists(x => x.iSpell_PID == req.iSpell_PID))
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			Info_Spell.Master_Spell row = SpellRow(req.iSpell_PID);
			int costPID = req.byInprintType == 0 ? Player.ItemGold : Player.ItemDia;
			int cost = req.byInprintType == 0 ? (row != null ? row.iInprintCost_Gold : PRICE_SPELL_INPRINT_GOLD) : (row != null ? row.iInprintCost_Dia : PRICE_SPELL_INPRINT_DIA);
			if (p.Value(costPID) < cost)
			{
				rpy.byRet = NotEnough(costPID);
				return rpy;
			}
			p.AddValue(costPID, -cost);
			SSpell spell = new SSpell();
			spell.lSpell_UID = p.NextUID();
			spell.iSpell_PID = req.iSpell_PID;
			spell.byEvolution = 1;
			p.Spells.Add(spell);
			rpy.lSpell_UID = spell.lSpell_UID;
			rpy.byEvolution = spell.byEvolution;
			rpy.iGold = p.Gold;
			rpy.iDia = p.Dia;
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object SpellEvolution(Session s, _CommonHeader hd, Req_Spell_Evolution req)
		{
			Player p = s.Player;
			Rpy_Spell_Evolution rpy = Blank<Rpy_Spell_Evolution>();
			rpy.lSpell_UID = req.lSpell_UID;
			int index = p.Spells.FindIndex(x => x.lSpell_UID == req.lSpell_UID);
			Info_Spell.SpellEvolutionCost evolCost = null;
			Info_Spell.Master_Spell row = index < 0 ? null : SpellRow(p.Spells[index].iSpell_PID);
			if (index < 0 || p.Spells[index].byEvolution >= 5 || (row != null && (row.GetEvolutionCost(p.Spells[index].byEvolution, out evolCost) || evolCost == null)))
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			SSpell spell = p.Spells[index];
			int stones = evolCost != null ? evolCost.iSpritStoneQty : SPIRIT_STONES_PER_EVOLUTION * (spell.byEvolution + 1);
			int gold = evolCost != null ? evolCost.iGold : PRICE_SPELL_EVOLUTION_GOLD * (spell.byEvolution + 1);
			if (p.ItemQty(SPIRIT_STONE) < stones)
			{
				rpy.byRet = 100;
				return rpy;
			}
			if (p.Gold < gold)
			{
				rpy.byRet = NotEnough(Player.ItemGold);
				return rpy;
			}
			p.Gold -= gold;
			rpy.tSpritStoneInfo = p.AddItem(SPIRIT_STONE, -stones);
			spell.byEvolution++;
			p.Spells[index] = spell;
			rpy.byEvolution = spell.byEvolution;
			rpy.iGold = p.Gold;
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object SpellEnhance(Session s, _CommonHeader hd, Req_Spell_Enhance req)
		{
			Player p = s.Player;
			Rpy_Spell_Enhance rpy = Blank<Rpy_Spell_Enhance>();
			rpy.lSpell_UID = req.lSpell_UID;
			rpy.byEnhanceType = req.byEnhanceType;
			int index = p.Spells.FindIndex(x => x.lSpell_UID == req.lSpell_UID);
			if (index < 0)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			SSpell spell = p.Spells[index];
			Dictionary<byte, Info_Spell.Master_SpellEnhance> rows = Table<Dictionary<byte, Info_Spell.Master_SpellEnhance>>("SpellEnhanceCost_Table");
			Info_Spell.Master_SpellEnhance row = null;
			if (rows != null && !rows.TryGetValue((byte)(spell.byEnhance + 1), out row))
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			int costPID = req.byEnhanceType == 0 ? Player.ItemGold : Player.ItemDia;
			int cost = req.byEnhanceType == 0 ? (row != null ? row.iGoldCost : PRICE_SPELL_ENHANCE_GOLD * (spell.byEnhance + 1)) : (row != null ? row.iDiaCost : PRICE_SPELL_ENHANCE_DIA);
			if (p.Value(costPID) < cost)
			{
				rpy.byRet = NotEnough(costPID);
				return rpy;
			}
			// Gold pays with the row's items too (the client checks them only for gold).
			if (req.byEnhanceType == 0 && row != null)
			{
				foreach (Info_Spell.SpellEnhanceNeedItem need in row.lstNeedItem)
				{
					if (p.ItemQty(need.itemPID) < need.itemValue)
					{
						rpy.byRet = 100;
						return rpy;
					}
				}
				foreach (Info_Spell.SpellEnhanceNeedItem need in row.lstNeedItem)
					rpy.lstSrcItem.Add(p.AddItem(need.itemPID, -need.itemValue));
			}
			p.AddValue(costPID, -cost);
			spell.byEnhance++;
			p.Spells[index] = spell;
			rpy.byEnhance = spell.byEnhance;
			rpy.iMyDia = p.Dia;
			rpy.iMyGold = p.Gold;
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// Trains the summoner: type 0 pays gold, other types a crystal.
		/// </summary>
		private static object SpellTrain(Session s, _CommonHeader hd, Req_Spell_Train req)
		{
			Player p = s.Player;
			Rpy_Spell_Train rpy = Blank<Rpy_Spell_Train>();
			rpy.byTryType = req.byTryType;
			rpy.lCard_UID = req.lCard_UID;
			int index = p.FindCard(req.lCard_UID);
			if (index < 0 || p.Cards[index].byCharType != 1)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			Info_Spell.Master_SummonExp rank = SummonRank(p.Cards[index].iSummonTrainExp);
			int gold = rank != null ? rank.iGoldCost : TRAIN_GOLD;
			int crystals = rank != null ? rank.iCrystalCost : 1;
			if (req.byTryType == 0)
			{
				if (p.Gold < gold)
				{
					rpy.byRet = NotEnough(Player.ItemGold);
					return rpy;
				}
				p.Gold -= gold;
			}
			else
			{
				if (p.ItemQty(CRYSTAL) < crystals)
				{
					rpy.byRet = 100;
					return rpy;
				}
				rpy.sItem_Crystal = p.AddItem(CRYSTAL, -crystals);
			}
			SCard card = p.Cards[index];
			card.iSummonTrainExp += TRAIN_EXP;
			p.Cards[index] = card;
			rpy.iTrain_Exp = card.iSummonTrainExp;
			rpy.byTrain_Pos = card.byTrainDeckPos;
			rpy.iGold = p.Gold;
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// A spell's row of Spell_Table, or null.
		/// </summary>
		private static Info_Spell.Master_Spell SpellRow(int pid)
		{
			Dictionary<int, Info_Spell.Master_Spell> spells = Table<Dictionary<int, Info_Spell.Master_Spell>>("Spell_Table");
			Info_Spell.Master_Spell row;
			return spells != null && spells.TryGetValue(pid, out row) ? row : null;
		}

		/// <summary>
		/// The summoner's training rank (SpellSummonerExp_Table) that holds the exp, or null.
		/// </summary>
		private static Info_Spell.Master_SummonExp SummonRank(int exp)
		{
			Dictionary<int, Info_Spell.Master_SummonExp> ranks = Table<Dictionary<int, Info_Spell.Master_SummonExp>>("SpellSummonerExp_Table");
			if (ranks == null)
				return null;
			foreach (Info_Spell.Master_SummonExp rank in ranks.Values)
			{
				if (exp >= rank.iStartExp && exp <= rank.iEndExp)
					return rank;
			}
			return null;
		}

		/// <summary>
		/// Uses an item: exp potions give their targets the potion's exp, an evolution stone evolves its
		/// target, a stamina potion gives 30 stamina, a chest box or gold nugget gold; other items cannot be used.
		/// </summary>
		private static object ItemUse(Session s, _CommonHeader hd, Req_Item_Use req)
		{
			Player p = s.Player;
			Rpy_Item_Use rpy = Blank<Rpy_Item_Use>();
			int index = p.FindItem(req.lUse_Item_UID);
			if (index < 0)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			int pid = p.Items[index].iPID;
			int used = 1;
			List<SValue_UID> targets = req.lstTarget_Card ?? new List<SValue_UID>();
			switch (pid)
			{
				case EXP_POTION:
					if (targets.Count == 0)
					{
						rpy.byRet = RET_FAIL;
						return rpy;
					}
					// Each target takes iValue potions of the item's exp (Value1), as the client's use popup sends them.
					used = 0;
					foreach (SValue_UID t in targets)
						used += t.iValue;
					if (used < 1 || p.Items[index].iQty < used)
					{
						rpy.byRet = RET_FAIL;
						return rpy;
					}
					foreach (SValue_UID t in targets)
					{
						int card = p.FindCard(t.lTarget_UID);
						if (card < 0)
						{
							rpy.byRet = RET_FAIL;
							return rpy;
						}
						SCard c = p.Cards[card];
						c.iExp += ItemRow(pid).Value1 * t.iValue;
						p.Cards[card] = c;
						SValue_UID after = new SValue_UID();
						after.lTarget_UID = c.lCard_UID;
						after.iValue = c.iExp;
						rpy.lstTarget_Card.Add(after);
					}
					break;
				case EVOLUTION_STONE:
				{
					// Evolves one unit of the stone's grade (Value1) a grade up; the target carries the new grade.
					int card = targets.Count == 1 ? p.FindCard(targets[0].lTarget_UID) : -1;
					if (card < 0 || p.Cards[card].byEvolution != ItemRow(pid).Value1)
					{
						rpy.byRet = RET_FAIL;
						return rpy;
					}
					SCard c = p.Cards[card];
					c.byEvolution++;
					p.Cards[card] = c;
					SValue_UID after = new SValue_UID();
					after.lTarget_UID = c.lCard_UID;
					after.iValue = c.byEvolution;
					rpy.lstTarget_Card.Add(after);
					break;
				}
				case STAMINA_POTION:
					rpy.lst_RewardItem.Add(p.AddItem(Player.ItemStamina, 30));
					break;
				case CHEST_BOX:
				case HERO_CHEST:
					OpenBox(p, rpy, ItemRow(pid).Value1);
					break;
				case GOLD_NUGGET:
					rpy.lst_RewardItem.Add(p.AddItem(Player.ItemGold, 1000));
					break;
				default:
					rpy.byRet = RET_FAIL;
					return rpy;
			}
			rpy.sItem = p.AddItem(pid, -used);
			rpy.byRet = RET_OK;
			return rpy;
		}

		private const int HERO_CHEST = 7008;
		private const int EVOLUTION_STONE = 7006;

		/// <summary>
		/// A chest's box (Reward_Box_Table) gives every entry: a unit's PID (not an item of Item_Table) is a unit (GiveUnit),
		/// any other PID that many items.
		/// </summary>
		private static void OpenBox(Player p, Rpy_Item_Use rpy, int boxPID)
		{
			Dictionary<int, Info_Reward.SRewardBox> boxes = Table<Dictionary<int, Info_Reward.SRewardBox>>("Reward_Box_Table");
			Info_Reward.SRewardBox box;
			if (boxes == null || !boxes.TryGetValue(boxPID, out box))
				return;
			foreach (Info_Reward.SItemBox entry in box.sListItemBox)
			{
				if (ItemRow(entry.iPID) != null)
				{
					rpy.lst_RewardItem.Add(p.AddItem(entry.iPID, entry.iCount));
					continue;
				}
				for (int i = 0; i < entry.iCount; i++)
					GiveUnit(p, entry.iPID, rpy.lst_RewardItem, rpy.lst_RewardCard);
			}
		}

		/// <summary>
		/// A unit a chest gives: a new card, or for a unit the player owns its summon stones marked as a card got
		/// (SItem.byGetCard, shown by UI_GetCard_Popup and the chest result).
		/// </summary>
		private static void GiveUnit(Player p, int pid, List<SItem> items, List<SCard> cards)
		{
			if (p.Cards.Exists(c => c.iChar_PID == pid))
			{
				SItem stones = p.AddItem(5000 + pid % 1000, STONES_PER_EVOLUTION);
				stones.byGetCard = 1;
				items.Add(stones);
				return;
			}
			SCard card = p.NewCard(pid, 0);
			p.Cards.Add(card);
			cards.Add(card);
		}

		/// <summary>
		/// Equips an artifact item into a card's slot (the item leaves the bag); an occupied slot
		/// or an item not owned fails with the client's put-on codes.
		/// </summary>
		private static object ItemPutOn(Session s, _CommonHeader hd, Req_Item_PutOn req)
		{
			Player p = s.Player;
			Rpy_Item_PutOn rpy = Blank<Rpy_Item_PutOn>();
			rpy.lEquip_UID = req.lEquip_UID;
			rpy.iEquip_PID = req.iEquip_PID;
			rpy.byIsEquipSlot = req.byIsEquipSlot;
			rpy.iSlotNum = req.iSlotNum;
			int card = p.FindCard(req.lEquip_UID);
			int item = p.FindItem(req.sItem.lUID);
			if (card < 0 || req.iSlotNum < 0 || req.iSlotNum > 5)
			{
				rpy.byRet = (byte)eResultCode.ITEM_PUTON_EMPTY_SLOT;
				return rpy;
			}
			if (item < 0 || p.Items[item].iQty < 1)
			{
				rpy.byRet = (byte)eResultCode.ITEM_PUTON_NO_STORAGEITEM;
				return rpy;
			}
			SCard c = p.Cards[card];
			while (c.list_Artifact_PID.Count <= req.iSlotNum)
			{
				c.list_Artifact_PID.Add(0);
				c.list_Artifact_EnhancePoint.Add(0);
			}
			if (c.list_Artifact_PID[req.iSlotNum] != 0)
			{
				rpy.byRet = (byte)eResultCode.ITEM_PUTON_EXIST_ITEM;
				return rpy;
			}
			c.list_Artifact_PID[req.iSlotNum] = p.Items[item].iPID;
			p.Cards[card] = c;
			rpy.sItem = p.AddItem(p.Items[item].iPID, -1);
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// Sweeps a stage cleared before with clear tickets: each ticket costs the stage's stamina
		/// and gives its user exp and 100 gold, one drop entry a battle and the summary entry last.
		/// </summary>
		private static object ClearTicketSweep(Session s, _CommonHeader hd, Req_ClearTicket req)
		{
			Player p = s.Player;
			Rpy_ClearTicket rpy = Blank<Rpy_ClearTicket>();
			rpy.byGameMode = req.byGameMode;
			rpy.iStage_PID = req.iStage_PID;
			rpy.byClearTicketCnt = req.byClearTicketCnt;
			rpy.lHiddenEndTime = -1;
			rpy.lBlackEndTime = -1;
			int count = Math.Max(1, (int)req.byClearTicketCnt);
			SStageState state;
			if (!StagesOf(p, req.byGameMode).TryGetValue(req.iStage_PID, out state))
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			if (p.ClearTicket < count)
			{
				rpy.byRet = NotEnough(Player.ItemClearTicket);
				return rpy;
			}
			int stamina = StaminaOf(req.byGameMode, req.iStage_PID) * count;
			if (p.Stamina < stamina)
			{
				rpy.byRet = NotEnough(Player.ItemStamina);
				return rpy;
			}
			Info_Map.Master_Stage row = StageRow(req.byGameMode, req.iStage_PID);
			p.ClearTicket -= count;
			p.Stamina -= stamina;
			for (int i = 0; i < count; i++)
			{
				p.Exp += row != null ? row.Reward.iUser_Exp : 10;
				p.Gold += 100;
				SReward_ClearTicket drop = new SReward_ClearTicket();
				drop.iCount = i + 1;
				drop.listReward_Item = new List<SItem>();
				SItem gold = new SItem();
				gold.iPID = Player.ItemGold;
				gold.iQty = 100;
				gold.iDeltaQty = 100;
				drop.listReward_Item.Add(gold);
				rpy.listDrop_Item.Add(drop);
			}
			// The client reads the last entry as the summary row (UI_ClearTicketList): no bonus here.
			SReward_ClearTicket summary = new SReward_ClearTicket();
			summary.iCount = count + 1;
			summary.listReward_Item = new List<SItem>();
			rpy.listDrop_Item.Add(summary);
			// The entries left as the client keeps them: a heroic stage's tries, a daily dungeon's entries.
			rpy.byRemain_ClearCnt = 255;
			if (req.byGameMode == (byte)Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
			{
				state.byClear_Count = (byte)Math.Max(0, state.byClear_Count - count);
				p.HeroStages[req.iStage_PID] = state;
				rpy.byRemain_ClearCnt = state.byClear_Count;
			}
			else if (req.byGameMode >= (byte)Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1 && req.byGameMode <= (byte)Info_Map.EGAME_MODE_TYPE.HERO_TEST3)
			{
				int daily;
				p.DailyClears.TryGetValue(req.byGameMode, out daily);
				p.DailyClears[req.byGameMode] = daily + count;
				rpy.byRemain_ClearCnt = (byte)Math.Max(0, DailyTries(req.byGameMode) - daily - count);
			}
			rpy.iGold = p.Gold;
			rpy.iUserExp = p.Exp;
			rpy.iStamina = p.Stamina;
			rpy.iClearTicket = p.ClearTicket;
			rpy.lMyGuildCoin = p.GuildCoin;
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object TestTowerReset(Session s, _CommonHeader hd, Req_TestTower_Floor_Reset req)
		{
			Player p = s.Player;
			Rpy_TestTower_Floor_Reset rpy = Blank<Rpy_TestTower_Floor_Reset>();
			rpy.byGameMode = req.byGameMode;
			int first = req.byGameMode == (byte)Info_Map.EGAME_MODE_TYPE.TEST_TOWER2 ? 15000 : 14000;
			// The price the client shows: the reset cost of the floor to play (the last one once all are cleared).
			int cleared = req.byGameMode == (byte)Info_Map.EGAME_MODE_TYPE.TEST_TOWER2 ? p.TestTower2Clear : p.TestTower1Clear;
			Info_Map.Master_Stage floor = StageRow(req.byGameMode, first + cleared + 1) ?? StageRow(req.byGameMode, first + cleared);
			int price = floor != null ? floor.iTestTowerInitCost : PRICE_TOWER_RESET;
			if (p.Dia < price)
			{
				rpy.byRet = NotEnough(Player.ItemDia);
				return rpy;
			}
			p.Dia -= price;
			foreach (int pid in new List<int>(p.Stages.Keys))
			{
				if (pid / 1000 == first / 1000)
					p.Stages.Remove(pid);
			}
			if (req.byGameMode == (byte)Info_Map.EGAME_MODE_TYPE.TEST_TOWER2)
				p.TestTower2Clear = 0;
			else
				p.TestTower1Clear = 0;
			rpy.iTestTowerFinalClear = 0;
			rpy.iDia = p.Dia;
			rpy.byTestTower_TryCnt = p.TestTowerTryCnt;
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object FriendSoldierReg(Session s, _CommonHeader hd, Req_Friend_Soldier_Reg req)
		{
			Player p = s.Player;
			Rpy_Friend_Soldier_Reg rpy = Blank<Rpy_Friend_Soldier_Reg>();
			rpy.sSoldierIcon = req.sSoldierIcon;
			if (p.FindCard(req.sSoldierIcon.lSoldierCard_UID) < 0)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			p.SoldierUID = req.sSoldierIcon.lSoldierCard_UID;
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// The one coupon of the stand-in, WELCOME000000001, mails 100 dia once per player.
		/// </summary>
		private static object Coupon(Session s, _CommonHeader hd, Req_Coupon req)
		{
			Player p = s.Player;
			Rpy_Coupon rpy = Blank<Rpy_Coupon>();
			string code = (req.strCouponNum ?? string.Empty).Trim().ToUpperInvariant();
			if (code != WelcomeCoupon)
				rpy.byRet = (byte)eResultCode.COUPON_NOT_EXIST;
			else if (p.Coupons.Contains(code))
				rpy.byRet = (byte)eResultCode.COUPON_DUPLICATION;
			else
			{
				p.Coupons.Add(code);
				SendMail(p, "Coupon", "Coupon " + code, Player.ItemDia, 100);
				rpy.byRet = RET_OK;
			}
			return rpy;
		}

		/// <summary>
		/// Allows a cash purchase to start (the payload names the player); the store's receipt
		/// comes only when a test sets the billing stand-in to paid.
		/// </summary>
		private static object BillingCheck(Session s, _CommonHeader hd, Req_Billing_Check req)
		{
			Rpy_Billing_Check rpy = Blank<Rpy_Billing_Check>();
			rpy.byRet = RET_OK;
			rpy.szDevelopPayload = s.Player.UserNo + "_" + s.Player.Dia + "_" + req.iProductPID;
			return rpy;
		}

		private static List<Info_Market.SCASH_Product> CashTable()
		{
			return Table<List<Info_Market.SCASH_Product>>("Market_Cash_Table") ?? new List<Info_Market.SCASH_Product>();
		}

		/// <summary>
		/// A store receipt of a purchase started by Billing_Check (its payload, state 0 purchased):
		/// gives the product's items (a first purchase adds its bonus dia) and counts the dia bought.
		/// </summary>
		private static object VerifyReceipt(Session s, _CommonHeader hd, Req_Verify_Receipt req)
		{
			Player p = s.Player;
			Rpy_Verify_Receipt rpy = Blank<Rpy_Verify_Receipt>();
			rpy.iProductPID = req.iProductPID;
			List<Info_Market.SCASH_Product> cash = CashTable();
			int slot = cash.FindIndex(c => c.iPID == req.iProductPID);
			string payload = req.szDevelopPayload ?? string.Empty;
			if (slot < 0 || req.iPurchaseState != 0 || !payload.StartsWith(p.UserNo + "_") || !payload.EndsWith("_" + req.iProductPID))
			{
				rpy.iRet = RET_FAIL;
				return rpy;
			}
			Info_Market.SCASH_Product product = cash[slot];
			foreach (SReward_Item item in product.lstItem)
				Give(p, item.iItem_PID, item.iItem_Qty, null, null, null);
			if (p.Bought.Add((int)Info_Market.EMARKET_TYPE.CASH * 1000 + slot) && product.iProductPID == Player.ItemDia)
				p.Dia += product.iFstBuyBns;
			if (product.iProductPID == Player.ItemDia)
				p.Vip.iOverlapped_Dia += product.iProductQty;
			rpy.iDia = p.Dia;
			rpy.iOverlapped_Dia = p.Vip.iOverlapped_Dia;
			rpy.byOpenContents = p.Vip.byOpenContents;
			rpy.iRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// Today's attendance reward (the next day of the month's list), once a day; a second claim
		/// the same day is not yet the time (YET_NOT_THE_TIME). Dia goes as the amount given (the
		/// client adds it), a bag item as its new total.
		/// </summary>
		private static object AttendanceRewardItem(Session s, _CommonHeader hd, Req_Attendance_Reward_Item req)
		{
			Player p = s.Player;
			Rpy_Attendance_Reward_Item rpy = Blank<Rpy_Attendance_Reward_Item>();
			if (p.LastAttendance == DateTime.UtcNow.Date || p.AttendCount >= ATTENDANCE_DAYS)
			{
				rpy.byRet = (byte)EATTENDANCE_REWARD.YET_NOT_THE_TIME;
				return rpy;
			}
			SAttendance_RewardList reward = Attendance(p.AttendCount);
			p.LastAttendance = DateTime.UtcNow.Date;
			p.AttendCount++;
			rpy.byObjectType = reward.byObject_type;
			rpy.sItem = p.AddItem(reward.iPid, reward.iQty);
			if (reward.iPid == Player.ItemDia)
				rpy.sItem.iQty = reward.iQty;
			rpy.byRet = (byte)EATTENDANCE_REWARD.SUCCESS;
			return rpy;
		}
	}
}
