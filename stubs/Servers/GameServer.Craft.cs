// Stands in for the game's game server: item crafting, artifact enhancement, automatic equipping, event rewards and guild management.
using System;
using System.Collections.Generic;
using System.Reflection;
using BrivaFen;

namespace Servers
{
	public static partial class GameServer
	{
		private const int ARTIFACT_ENHANCE_GOLD = 500;
		private const int ARTIFACT_ENHANCE_DIA = 10;

		private static void RegisterCraft()
		{
			On<Req_Item_Combine>("Item_Combine", ItemCombine);
			On<Req_Artifact_Enhance>("Artifact_Enhance", ArtifactEnhance);
			On<Req_Item_PutOn_Auto>("Item_PutOn_Auto", ItemPutOnAuto);
			On<Req_Event_Reward>("Event_Reward", EventReward);
			On<Req_Guild_Manage>("Guild_Manage", GuildManage);
			On<Req_Guild_Levelup>("Guild_Levelup", GuildLevelup);
		}

		/// <summary>
		/// The recipe of an item (Item_Table's RecipePID into ItemRecipe_Table), or null.
		/// </summary>
		private static Info_Item.Master_ItemRecipe RecipeOf(int itemPID)
		{
			Dictionary<int, Info_Item.Master_Item> items = Table<Dictionary<int, Info_Item.Master_Item>>("Item_Table");
			Dictionary<int, Info_Item.Master_ItemRecipe> recipes = Table<Dictionary<int, Info_Item.Master_ItemRecipe>>("ItemRecipe_Table");
			Info_Item.Master_Item item;
			if (items == null || recipes == null || !items.TryGetValue(itemPID, out item))
				return null;
			FieldInfo field = typeof(Info_Item.Master_Item).GetField("RecipePID", BindingFlags.NonPublic | BindingFlags.Instance);
			int recipePID = field != null ? (int)field.GetValue(item) : 0;
			Info_Item.Master_ItemRecipe recipe;
			return recipes.TryGetValue(recipePID, out recipe) ? recipe : null;
		}

		/// <summary>
		/// Makes an item from its recipe's sources and gold (100: sources missing, 102: gold).
		/// </summary>
		private static object ItemCombine(Session s, _CommonHeader hd, Req_Item_Combine req)
		{
			Player p = s.Player;
			Rpy_Item_Combine rpy = Blank<Rpy_Item_Combine>();
			rpy.iItem_PID = req.iItem_PID;
			Info_Item.Master_ItemRecipe recipe = RecipeOf(req.iItem_PID);
			if (recipe == null)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			foreach (Info_Item.Item_Source source in recipe.SourceList)
			{
				if (p.ItemQty(source.PID) < source.Qty)
				{
					rpy.byRet = 100;
					return rpy;
				}
			}
			if (p.Gold < recipe.iMake_Gold)
			{
				rpy.byRet = NotEnough(Player.ItemGold);
				return rpy;
			}
			p.Gold -= recipe.iMake_Gold;
			foreach (Info_Item.Item_Source source in recipe.SourceList)
			{
				SItem left = p.AddItem(source.PID, -source.Qty);
				SItem_Simple simple = new SItem_Simple();
				simple.iItem_PID = source.PID;
				simple.iItem_Qty = left.iQty;
				simple.iDeltaQty = -source.Qty;
				rpy.lst_ItemSimple.Add(simple);
			}
			SItem made = p.AddItem(req.iItem_PID, 1);
			rpy.lItem_UID = made.lUID;
			rpy.iItem_Qty = made.iQty;
			rpy.iNeedGold = recipe.iMake_Gold;
			rpy.iGold = p.Gold;
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// Feeds items to an equipped artifact: each item adds its enhance points to the slot's;
		/// paid in gold, or dia when byUseDia is set.
		/// </summary>
		private static object ArtifactEnhance(Session s, _CommonHeader hd, Req_Artifact_Enhance req)
		{
			Player p = s.Player;
			Rpy_Artifact_Enhance rpy = Blank<Rpy_Artifact_Enhance>();
			rpy.lCard_UID = req.lCard_UID;
			rpy.iCard_PID = req.iCard_PID;
			rpy.iTarget_SlotNum = req.iTarget_SlotNum;
			rpy.byUseDia = req.byUseDia;
			int card = p.FindCard(req.lCard_UID);
			List<SItem> feed = req.ItemList ?? new List<SItem>();
			if (card < 0 || req.iTarget_SlotNum < 0 || req.iTarget_SlotNum >= p.Cards[card].list_Artifact_PID.Count
				|| p.Cards[card].list_Artifact_PID[req.iTarget_SlotNum] != req.iItem_Target_PID || req.iItem_Target_PID == 0)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			foreach (SItem item in feed)
			{
				int index = p.FindItem(item.lUID);
				if (index < 0 || item.iQty <= 0 || p.Items[index].iQty < item.iQty)
				{
					rpy.byRet = 100;
					return rpy;
				}
			}
			// Each item gives its EnhancePoint per piece; gold is the target rarity's rate per point added
			// (Enhance_Artifact_Exp_Table), as the client's popup shows it.
			int points = 0;
			foreach (SItem item in feed)
			{
				Info_Item.Master_Item row = ItemRow(p.Items[p.FindItem(item.lUID)].iPID);
				points += (row != null && row.EnhancePoint > 0 ? row.EnhancePoint : 1) * item.iQty;
			}
			Dictionary<Info_Item.ERARITY_TYPE, Info_Item_Reference.Master_EnhanceArtifact> grades =
				Table<Dictionary<Info_Item.ERARITY_TYPE, Info_Item_Reference.Master_EnhanceArtifact>>("Enhance_Artifact_Exp_Table");
			Info_Item.Master_Item targetRow = ItemRow(req.iItem_Target_PID);
			Info_Item_Reference.Master_EnhanceArtifact grade = null;
			if (grades != null && targetRow != null)
				grades.TryGetValue(targetRow.ItemRarityType, out grade);
			int costPID = req.byUseDia != 0 ? Player.ItemDia : Player.ItemGold;
			int cost = req.byUseDia != 0 ? ARTIFACT_ENHANCE_DIA : (grade != null ? grade.CalEnhanceNeedGold(points) : ARTIFACT_ENHANCE_GOLD);
			if (p.Value(costPID) < cost)
			{
				rpy.byRet = NotEnough(costPID);
				return rpy;
			}
			p.AddValue(costPID, -cost);
			SCard c = p.Cards[card];
			foreach (SItem item in feed)
			{
				int index = p.FindItem(item.lUID);
				rpy.ItemList.Add(p.AddItem(p.Items[index].iPID, -item.iQty));
			}
			c.list_Artifact_EnhancePoint[req.iTarget_SlotNum] += points;
			p.Cards[card] = c;
			rpy.sItem_Target.iPID = req.iItem_Target_PID;
			rpy.sItem_Target.iQty = 1;
			rpy.iTarget_EnhancePoint = c.list_Artifact_EnhancePoint[req.iTarget_SlotNum];
			rpy.iGold = p.Gold;
			rpy.iDia = p.Dia;
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// Fills a card's empty artifact slots from the bag in order, crafting the listed recipes
		/// first when their sources and gold are there.
		/// </summary>
		private static object ItemPutOnAuto(Session s, _CommonHeader hd, Req_Item_PutOn_Auto req)
		{
			Player p = s.Player;
			Rpy_Item_PutOn_Auto rpy = Blank<Rpy_Item_PutOn_Auto>();
			int card = p.FindCard(req.lCardUID);
			if (card < 0)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			SCard c = p.Cards[card];
			int gold = 0;
			foreach (int pid in req.lstCombineReceipt ?? new List<int>())
			{
				Info_Item.Master_ItemRecipe recipe = RecipeOf(pid);
				if (recipe == null || p.Gold < gold + recipe.iMake_Gold || recipe.SourceList.Exists(x => p.ItemQty(x.PID) < x.Qty))
					continue;
				gold += recipe.iMake_Gold;
				foreach (Info_Item.Item_Source source in recipe.SourceList)
					rpy.lst_UseItem.Add(p.AddItem(source.PID, -source.Qty));
				p.AddItem(pid, 1);
			}
			p.Gold -= gold;
			int[] artifacts = EnhanceRecipe(c.byEnhance) ?? new int[0];
			while (c.list_Artifact_PID.Count < artifacts.Length)
			{
				c.list_Artifact_PID.Add(0);
				c.list_Artifact_EnhancePoint.Add(0);
			}
			for (int slot = 0; slot < c.list_Artifact_PID.Count && slot < artifacts.Length; slot++)
			{
				if (c.list_Artifact_PID[slot] != 0 || p.ItemQty(artifacts[slot]) < 1)
					continue;
				c.list_Artifact_PID[slot] = artifacts[slot];
				rpy.lst_UseItem.Add(p.AddItem(artifacts[slot], -1));
			}
			p.Cards[card] = c;
			rpy.iNeedGold = gold;
			rpy.iGold = p.Gold;
			rpy.iChar_PID = c.iChar_PID;
			rpy.list_Artifact_PID = new List<int>(c.list_Artifact_PID);
			rpy.list_Artifact_EnhancePoint = new List<int>(c.list_Artifact_EnhancePoint);
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// Takes a reward of a running event once (the player's events carry their rewards).
		/// </summary>
		private static object EventReward(Session s, _CommonHeader hd, Req_Event_Reward req)
		{
			Player p = s.Player;
			Rpy_Event_Reward rpy = Blank<Rpy_Event_Reward>();
			rpy.iPID = req.iPID;
			rpy.bySubType_Index = req.bySubType_Index;
			UpdateEvents(p);
			SEvent ev;
			if (!p.Events.TryGetValue(req.iPID, out ev) || ev.lstEventReward == null)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			int index = ev.lstEventReward.FindIndex(r => r.bySubType_Index == req.bySubType_Index);
			// Only a reward waiting to be received (EEVENT_REWARD_STATE.WAIT_TO_RECEIVE) is given; one not yet
			// reached or already received is refused.
			if (index < 0 || ev.lstEventReward[index].byIsReward != (byte)EEVENT_REWARD_STATE.WAIT_TO_RECEIVE)
			{
				rpy.byRet = index < 0 ? (byte)e_NET_ERROR_Event.Reward_Num_Wrong
					: ev.lstEventReward[index].byIsReward == (byte)EEVENT_REWARD_STATE.ACHIEVED ? (byte)e_NET_ERROR_Event.DupReceiveEvent : (byte)e_NET_ERROR_Event.Period_ConditionNot;
				return rpy;
			}
			SEvent_Reward reward = ev.lstEventReward[index];
			foreach (SEvent_Reward_Value v in reward.lstReward_Value ?? new List<SEvent_Reward_Value>())
			{
				if (v.byObj_Type == (byte)Def.EOBJECT_TYPE.CARD)
				{
					p.Cards.Add(p.NewCard(v.iPID, 0));
					continue;
				}
				SItem item = p.AddItem(v.iPID, v.iQty);
				if (v.iPID >= 1 && v.iPID <= 9)
					item.iQty = v.iQty;	// a user value goes as the amount given (Info_Manager.Recv_Rpy_Event_Reward adds it)
				rpy.lstItem.Add(item);
			}
			reward.byIsReward = (byte)EEVENT_REWARD_STATE.ACHIEVED;
			ev.lstEventReward[index] = reward;
			p.Events[req.iPID] = ev;
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// The guild master's settings (notice, join type, level limit, hand-over, kick,
		/// disband); other types fail.
		/// </summary>
		private static object GuildManage(Session s, _CommonHeader hd, Req_Guild_Manage req)
		{
			Player p = s.Player;
			Rpy_Guild_Manage rpy = Blank<Rpy_Guild_Manage>();
			rpy.byManageType = req.byManageType;
			rpy.lUserNo = req.lUserNo;
			Guild g = FindGuild(p.GuildNo);
			if (g == null || g.GuildNo != req.lGuildNo)
			{
				rpy.byRet = (byte)e_NET_ERROR_Guild.Guild_Get_NoGuild;
				return rpy;
			}
			if (g.Master != p.UserID)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			Player target = AllPlayers().Find(x => x.UserNo == req.lUserNo);
			lock (s_guilds)
			{
				switch (req.byManageType)
				{
					case 0:	// hand the guild over
						if (target == null || !g.Members.Contains(target.UserID))
						{
							rpy.byRet = RET_FAIL;
							return rpy;
						}
						g.Master = target.UserID;
						AddGuildLog(g, target, DEFGuildManageType.PERMIT, 1);
						break;
					case 1:	// kick a member
						if (target == null || target == p || !g.Members.Remove(target.UserID))
						{
							rpy.byRet = RET_FAIL;
							return rpy;
						}
						target.GuildNo = 0;
						rpy.lQuitTime = Now;
						AddGuildLog(g, target, DEFGuildManageType.EXILED);
						break;
					case 2:	// disband
						foreach (string id in g.Members)
						{
							Player m = FindPlayer(id);
							if (m != null)
								m.GuildNo = 0;
						}
						g.Members.Clear();
						s_guilds.Remove(g);
						break;
					case 3:
						g.Notice = req.strGuildNotice ?? string.Empty;
						break;
					case 4:
					case 5:
						g.Settings[req.byManageType] = req.iManageVal;
						break;
					case 6:	// answer a join request: iManageVal 1 takes the player in, 0 turns them away
						if (target == null || !g.Waiting.Remove(target.UserID))
						{
							rpy.byRet = RET_FAIL;
							return rpy;
						}
						if (req.iManageVal == 1 && target.GuildNo == 0)
						{
							g.Members.Add(target.UserID);
							target.GuildNo = g.GuildNo;
							AddGuildLog(g, target, DEFGuildManageType.ACCEPT, 0, p.NickName);
						}
						break;
					case 7:	// buy a buff point with the guild's donations (the cost of the next point by the points used)
						int cost;
						Dictionary<int, int> costs = Table<Dictionary<int, int>>("Guild/GuildBuff_Point_Table");
						if (costs == null || !costs.TryGetValue(g.BuffPointsUsed + 1, out cost) || g.Donate < cost)
						{
							rpy.byRet = RET_FAIL;
							return rpy;
						}
						g.Donate -= cost;
						g.BuffPoints++;
						break;
					case 8:	// raise a buff (iManageVal its PID) with a point
					case 9:	// reset a buff: half its level's points come back (Info_Guild's CalcReturnBuffPointIfLevelReset)
						Dictionary<int, Info_Guild.Master_GuildBuff> buffs = Table<Dictionary<int, Info_Guild.Master_GuildBuff>>("Guild/Guild_Buff_Table");
						Info_Guild.Master_GuildBuff buff;
						int level;
						g.Buffs.TryGetValue(req.iManageVal, out level);
						if (buffs == null || !buffs.TryGetValue(req.iManageVal, out buff) || (req.byManageType == 8 ? g.BuffPoints == 0 || level >= buff.iMaxLevel : level == 0))
						{
							rpy.byRet = RET_FAIL;
							return rpy;
						}
						int change = req.byManageType == 8 ? 1 : -level;
						g.Buffs[req.iManageVal] = level + change;
						g.BuffPoints -= req.byManageType == 8 ? change : change / 2;
						g.BuffPointsUsed += change;
						if (req.byManageType == 8)
							AddGuildLog(g, p, DEFGuildManageType.UPGRADE_SKILL, req.iManageVal);
						break;
					default:
						rpy.byRet = RET_FAIL;
						return rpy;
				}
			}
			rpy.sGuild = GuildInfo(g);
			rpy.lGuildDonate = g.Donate;
			rpy.iGuild_BuffPoint = g.BuffPoints;
			rpy.iGuild_Used_BuffPoint = g.BuffPointsUsed;
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// Raises a guild level (lobby, shop or buff room) for the master, paid with guild coins.
		/// </summary>
		private static object GuildLevelup(Session s, _CommonHeader hd, Req_Guild_Levelup req)
		{
			Player p = s.Player;
			Rpy_Guild_Levelup rpy = Blank<Rpy_Guild_Levelup>();
			Guild g = FindGuild(p.GuildNo);
			if (g == null || g.Master != p.UserID || req.byLevelType > 2)
			{
				rpy.byRet = g == null ? (byte)e_NET_ERROR_Guild.Guild_Get_NoGuild : RET_FAIL;
				return rpy;
			}
			// Paid with the guild's donation points, as the next level's row asks (UI_Guild_LevelUp checks the same).
			Dictionary<int, Info_Guild.Master_GuildLevel> levels = Table<Dictionary<int, Info_Guild.Master_GuildLevel>>("Guild/Guild_Level_Table");
			Info_Guild.Master_GuildLevel next;
			if (levels == null || !levels.TryGetValue(g.Levels[req.byLevelType] + 1, out next) || next.iNeedPoint == 0)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			int need = req.byLevelType == 0 ? next.iNeedPoint : req.byLevelType == 1 ? next.iNeedShopBuildPoint : next.iNeedSkillBuildPoint;
			if (g.Donate < need)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			g.Donate -= need;
			g.Levels[req.byLevelType]++;
			AddGuildLog(g, p, DEFGuildManageType.LEVELUP, g.Levels[req.byLevelType]);
			rpy.sMyGuild = MyGuild(p, g);
			rpy.lMyDonate = p.GuildCoin;
			rpy.byRet = RET_OK;
			return rpy;
		}
	}
}
