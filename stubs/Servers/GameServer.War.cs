// Stands in for the game's game server: the war ladder, guilds and explore dispatch.
using System;
using System.Collections.Generic;
using BrivaFen;

namespace Servers
{
	public class Guild
	{
		public long GuildNo;
		public string Name;
		public string Master;
		public readonly List<string> Members = new List<string>();
		public string Notice = string.Empty;
		public long Donate;
		public long DonateToday;	// the members' donations since the daily reset
		public readonly byte[] Levels = { 1, 1, 1 };	// lobby, shop, buff room
		public readonly Dictionary<int, int> Settings = new Dictionary<int, int>();
		public readonly List<string> Waiting = new List<string>();	// asked to join (join type 1, by permission)
		public readonly Dictionary<int, int> Buffs = new Dictionary<int, int>();	// buff PID, level
		public int BuffPoints;
		public int BuffPointsUsed;
		public readonly List<SGuildLog> Log = new List<SGuildLog>();
	}

	public static partial class GameServer
	{
		private const byte WAR_WIN = 0;
		private const int WAR_GOLD_PER_STEP = 1000;
		private const int WAR_COIN_PER_STEP = 10;
		private const int PRICE_GUILD = 200;	// dia and gold as UI_Guild_Create shows them
		private const int PRICE_GUILD_GOLD = 100000;
		private const int GUILD_MAX_MEMBERS = 30;
		private const int EXPLORE_SLOTS = 3;
		// What a dig of each kind (byExplore_FarmType, EFARM_TYPE: gold, exp, stamina) pays: the user value and its amount an hour.
		private static readonly int[,] EXPLORE_YIELDS = { { Player.ItemGold, 500 }, { Player.ItemUserExp, 100 }, { Player.ItemStamina, 10 } };

		private static readonly List<Guild> s_guilds = new List<Guild>();
		private static long s_nextGuildNo = 1;

		private static void RegisterWar()
		{
			On<Req_War_MyCharList>("War_MyCharList", WarMyCharList);
			On<Req_War_MatchUser>("War_MatchUser", WarMatchUser);
			On<Req_War_Start>("War_Start", WarStart);
			On<Req_War_Finish>("War_Finish", WarFinish);
			On<Req_War_Reward>("War_Reward", WarReward);
			On<Req_War_Reset>("War_Reset", WarReset);
			On<Req_Guild_Create>("Guild_Create", GuildCreate);
			On<Req_Guild_Search>("Guild_Search", GuildSearch);
			On<Req_Guild_Join>("Guild_Join", GuildJoin);
			On<Req_Guild_Quit>("Guild_Quit", GuildQuit);
			On<Req_Guild_My_Guild_Info>("Guild_My_Guild_Info", GuildMyInfo);
			On<Req_Explore_Farm_Start>("Explore_Farm_Start", ExploreFarmStart);
			On<Req_Explore_Farm_Reward>("Explore_Farm_Reward", ExploreFarmReward);
		}

		#region War ladder
		private const int WAR_RESETS = 1;	// a day, free (Info_Manager.Recv_Rpy_War_Reset changes no money)

		/// <summary>
		/// Step (the board's tile, 0-30), resets left, war coins and the HP/energy the cards kept from
		/// earlier fights.
		/// </summary>
		private static object WarMyCharList(Session s, _CommonHeader hd, Req_War_MyCharList req)
		{
			Player p = s.Player;
			Rpy_War_MyCharList rpy = Blank<Rpy_War_MyCharList>();
			rpy.byMyWarMatch_Step = (byte)p.WarStep;
			rpy.byWarResetCnt = (byte)(WAR_RESETS - p.WarResetCount);
			rpy.iWarCoin = p.WarCoin;
			rpy.lstChar_State = new List<SChar_State>(p.WarStates.Values);
			return rpy;
		}

		/// <summary>
		/// The opponent of the next battle (a battle every second tile): another player when there is
		/// one, else the player's shadow (their own deck, UID = the battle's number).
		/// </summary>
		private static SWarMatchUser WarOpponent(Player p)
		{
			List<Player> others = AllPlayers().FindAll(o => o != p);
			int battle = p.WarStep / 2;
			Player o = others.Count > 0 ? others[battle % others.Count] : p;
			SWarMatchUser user = new SWarMatchUser();
			user.byWarMatch_Step = (byte)p.WarStep;
			user.lUser_UID = o == p ? battle + 1 : o.UserNo;
			user.strName = o == p ? p.NickName + " (Shadow)" : o.NickName;
			user.iExp = o.Exp;
			user.iCharIconPID = o.CharIcon;
			user.iFrameIconPID = o.FrameIcon;
			user.lstWarMatchChar = new List<SWarMatchChar>();
			foreach (SCard card in FightCards(o))
			{
				SWarMatchChar c = new SWarMatchChar();
				c.byDeckType = (byte)Def.EDECKSLOT_TYPE.CARD;
				c.iChar_PID = card.iChar_PID;
				c.iExp = card.iExp;
				c.byEvolution = card.byEvolution;
				c.byEnhance = card.byEnhance;
				// HP -1: none kept yet (0 is a card already beaten, CharManager.IsMatchUserDeadState).
				c.sMatchChar_State = user.lstWarMatchChar.Count < p.WarFoeStates.Count ? p.WarFoeStates[user.lstWarMatchChar.Count] : new SMatchChar_State { iHP = -1, iEnergy = -1 };
				user.lstWarMatchChar.Add(c);
			}
			return user;
		}

		private static object WarMatchUser(Session s, _CommonHeader hd, Req_War_MatchUser req)
		{
			Player p = s.Player;
			Rpy_War_MatchUser rpy = Blank<Rpy_War_MatchUser>();
			if (p.WarStep > Info_SummonersWar.MAX_WAR_STEP)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			rpy.sWarMatchUser = WarOpponent(p);
			p.WarOpponent = rpy.sWarMatchUser.lUser_UID;
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object WarStart(Session s, _CommonHeader hd, Req_War_Start req)
		{
			Player p = s.Player;
			Rpy_War_Start rpy = Blank<Rpy_War_Start>();
			rpy.byDeckType = req.byDeckType;
			rpy.lstDeckSlot = req.lstDeckSlot ?? new List<DeckSlot>();
			if (p.WarOpponent == 0 || req.lMatchUser_UID != p.WarOpponent || p.WarCleared
				|| (req.lstDeckSlot != null && req.lstDeckSlot.Count > 0 && !SetDeck(p, req.byDeckType, req.lstDeckSlot)))
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			Player o = AllPlayers().Find(x => x.UserNo == req.lMatchUser_UID) ?? p;
			rpy.lstMatchUser_CardList = FightCards(o);
			rpy.lstMatchUser_SpellList = new List<SSpell>(o.Spells);
			rpy.lst_MyGuildBattleBuff = PlayerGuildBuffs(p);
			rpy.lstMatchUser_GuildBattleBuff = PlayerGuildBuffs(o);
			p.InGame = true;
			p.GameMode = (byte)Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR;
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object WarFinish(Session s, _CommonHeader hd, Req_War_Finish req)
		{
			Player p = s.Player;
			Rpy_War_Finish rpy = Blank<Rpy_War_Finish>();
			rpy.byGamemodeResult = req.byGamemodeResult;
			if (!p.InGame || p.GameMode != (byte)Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR || req.lMatchUser_UID != p.WarOpponent)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			p.InGame = false;
			if (req.lstMyChar_State != null)
			{
				foreach (SChar_State state in req.lstMyChar_State)
					p.WarStates[state.lCard_UID] = state;
			}
			p.WarFoeStates.Clear();
			if (req.lstMatchChar_State != null && req.byGamemodeResult != WAR_WIN)
				p.WarFoeStates.AddRange(req.lstMatchChar_State);
			if (req.byGamemodeResult == WAR_WIN)
			{
				// The won battle's tile: its reward is taken there (UI_SummonersBattle.CheckBoard).
				p.WarCleared = true;
				p.WarStep++;
			}
			rpy.byWarMatch_Step = (byte)p.WarStep;
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// The reward of a won battle, taken on its tile (gold and war coins by step); the ladder moves
		/// on to the next tile.
		/// </summary>
		private static object WarReward(Session s, _CommonHeader hd, Req_War_Reward req)
		{
			Player p = s.Player;
			Rpy_War_Reward rpy = Blank<Rpy_War_Reward>();
			if (!p.WarCleared)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			p.Gold += WAR_GOLD_PER_STEP * p.WarStep;
			p.WarCoin += WAR_COIN_PER_STEP * p.WarStep;
			rpy.byObjectType = (byte)Def.EOBJECT_TYPE.ITEM;
			rpy.sItem = p.AddItem(7005, 1);
			p.WarCleared = false;
			p.WarOpponent = 0;
			p.WarFoeStates.Clear();
			p.WarStep++;
			rpy.byWarMatch_Step = (byte)p.WarStep;
			rpy.iGold = p.Gold;
			rpy.iWarCoin = p.WarCoin;
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object WarReset(Session s, _CommonHeader hd, Req_War_Reset req)
		{
			Player p = s.Player;
			Rpy_War_Reset rpy = Blank<Rpy_War_Reset>();
			if (p.WarResetCount >= WAR_RESETS)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			p.WarStep = 0;
			p.WarOpponent = 0;
			p.WarCleared = false;
			p.WarStates.Clear();
			p.WarFoeStates.Clear();
			p.WarResetCount++;
			rpy.byWarResetCnt = (byte)(WAR_RESETS - p.WarResetCount);
			rpy.byRet = RET_OK;
			return rpy;
		}
		#endregion

		#region Guilds
		private static Guild FindGuild(long no)
		{
			lock (s_guilds)
				return s_guilds.Find(g => g.GuildNo == no);
		}

		/// <summary>
		/// A guild the master has made (the guilds of other players, for tests).
		/// </summary>
		public static Guild AddGuild(Player master, string name)
		{
			Guild g = new Guild();
			lock (s_guilds)
			{
				g.GuildNo = s_nextGuildNo++;
				g.Name = name;
				g.Master = master.UserID;
				g.Members.Add(master.UserID);
				s_guilds.Add(g);
			}
			master.GuildNo = g.GuildNo;
			return g;
		}

		private static void AddGuildLog(Guild g, Player p, DEFGuildManageType type, int value = 0, string text = "")
		{
			SGuildLog log = new SGuildLog();
			log.byManageType = (byte)type;
			log.strUserName = p.NickName;
			log.lLogDate = Now;
			log.iReserve = value;
			log.strReserve = text;
			lock (s_guilds)
				g.Log.Add(log);
		}

		// Every buff of the buff table at the guild's level (the client takes an empty list for no guild).
		private static List<SGuild_Buff> GuildBuffs(Guild g)
		{
			List<SGuild_Buff> buffs = new List<SGuild_Buff>();
			Dictionary<int, Info_Guild.Master_GuildBuff> table = Table<Dictionary<int, Info_Guild.Master_GuildBuff>>("Guild/Guild_Buff_Table");
			if (table == null)
				return buffs;
			foreach (int pid in table.Keys)
			{
				SGuild_Buff buff = new SGuild_Buff();
				buff.iBuffPID = pid;
				g.Buffs.TryGetValue(pid, out buff.iLevel);
				buffs.Add(buff);
			}
			return buffs;
		}

		// A player's guild's buffs (none without a guild), as the login and the battle starts send them.
		private static List<SGuild_Buff> PlayerGuildBuffs(Player p)
		{
			Guild g = FindGuild(p.GuildNo);
			return g != null ? GuildBuffs(g) : new List<SGuild_Buff>();
		}

		private static SGuildMember GuildMember(Player m, byte memberType)
		{
			SGuildMember member = new SGuildMember();
			member.lUserNo = m.UserNo;
			member.strUserName = m.NickName;
			member.byUserLevel = (byte)m.Level;
			member.iPID_CharIcon = m.CharIcon;
			member.iPID_FrameIcon = m.FrameIcon;
			member.byMemberType = memberType;
			member.lLogin_Time = m.LastLoginTime;
			member.lSum_MyDonate = m.GuildDonate;
			member.iTotal_Donate_TryCnt = m.GuildDonateTries;
			return member;
		}

		private static SGuild GuildInfo(Guild g)
		{
			SGuild info = new SGuild();
			info.lGuildNo = g.GuildNo;
			info.strGuildName = g.Name;
			info.strGuildNotice = g.Notice;
			Player master = FindPlayer(g.Master);
			if (master != null)
			{
				info.iMaster_PID_CharIcon = master.CharIcon;
				info.iMaster_PID_FrameIcon = master.FrameIcon;
			}
			info.byLobby_Level = g.Levels[0];
			int value;
			if (g.Settings.TryGetValue(4, out value))
				info.byJoinType = (byte)value;
			if (g.Settings.TryGetValue(5, out value))
				info.byJoinLimit_Level = (byte)value;
			info.byCurMemberCnt = (byte)g.Members.Count;
			info.lst_GuildBuff = GuildBuffs(g);
			return info;
		}

		private static SMyGuild MyGuild(Player p, Guild g)
		{
			SMyGuild my = new SMyGuild();
			my.sGuild = GuildInfo(g);
			my.byMemberType = (byte)(g.Master == p.UserID ? 1 : 0);
			my.lJoin_Time = Now;
			my.bySkillRoom_Level = g.Levels[2];
			my.byShop_Level = g.Levels[1];
			my.lGuildDonate = g.Donate;
			my.lGuildDonate_Today = g.DonateToday;
			my.lSum_MyDonate = p.GuildDonate;
			my.byDonate_TryCnt = (byte)p.GuildDonateTries;
			my.iBuffSkillPoint = g.BuffPoints;
			my.iBuffSkillPoint_Used = g.BuffPointsUsed;
			return my;
		}

		private static object GuildCreate(Session s, _CommonHeader hd, Req_Guild_Create req)
		{
			Player p = s.Player;
			Rpy_Guild_Create rpy = Blank<Rpy_Guild_Create>();
			string name = (req.strGuildName ?? string.Empty).Trim();
			lock (s_guilds)
			{
				if (p.GuildNo != 0)
					rpy.byRet = (byte)e_NET_ERROR_Guild.Common_GuildRegister_Account;
				else if (name.Length == 0 || s_guilds.Exists(g => g.Name == name))
					rpy.byRet = (byte)e_NET_ERROR_Guild.Common_Name_AlreadyUse;
				else if (p.Dia < PRICE_GUILD)
					rpy.byRet = NotEnough(Player.ItemDia);
				else if (p.Gold < PRICE_GUILD_GOLD)
					rpy.byRet = NotEnough(Player.ItemGold);
				else
				{
					Guild g = new Guild();
					g.GuildNo = s_nextGuildNo++;
					g.Name = name;
					g.Master = p.UserID;
					g.Members.Add(p.UserID);
					s_guilds.Add(g);
					p.Dia -= PRICE_GUILD;
					p.Gold -= PRICE_GUILD_GOLD;
					p.GuildNo = g.GuildNo;
					rpy.sMyGuild = MyGuild(p, g);
					rpy.byRet = RET_OK;
				}
			}
			rpy.iDia = p.Dia;
			rpy.iGold = p.Gold;
			return rpy;
		}

		private static object GuildSearch(Session s, _CommonHeader hd, Req_Guild_Search req)
		{
			Rpy_Guild_Search rpy = Blank<Rpy_Guild_Search>();
			lock (s_guilds)
			{
				foreach (Guild g in s_guilds)
				{
					if (string.IsNullOrEmpty(req.strGuildName) || g.Name.Contains(req.strGuildName))
						rpy.lstGuild.Add(GuildInfo(g));
				}
			}
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object GuildJoin(Session s, _CommonHeader hd, Req_Guild_Join req)
		{
			Player p = s.Player;
			Rpy_Guild_Join rpy = Blank<Rpy_Guild_Join>();
			Guild g = FindGuild(req.lGuildNo);
			lock (s_guilds)
			{
				if (p.GuildNo != 0)
					rpy.byRet = (byte)e_NET_ERROR_Guild.Common_GuildRegister_Account;
				else if (g == null)
					rpy.byRet = (byte)e_NET_ERROR_Guild.Guild_Get_NoGuild;
				else if (g.Members.Count >= GUILD_MAX_MEMBERS)
					rpy.byRet = (byte)e_NET_ERROR_Guild.GuildRegister_Apply_MemberMax;
				else
				{
					// The join type (Settings[4]): 0 joins, 1 waits for the master's answer, 2 takes no one; the client
					// reads which from the reply's guild.
					int joinType;
					g.Settings.TryGetValue(4, out joinType);
					if (joinType == 0)
					{
						g.Members.Add(p.UserID);
						p.GuildNo = g.GuildNo;
						rpy.sMyGuild = MyGuild(p, g);
						AddGuildLog(g, p, DEFGuildManageType.JOIN, 0, g.Name);
					}
					else
					{
						if (joinType == 1 && !g.Waiting.Contains(p.UserID))
							g.Waiting.Add(p.UserID);
						rpy.sMyGuild.sGuild = GuildInfo(g);
					}
					rpy.byRet = RET_OK;
				}
			}
			return rpy;
		}

		private static object GuildQuit(Session s, _CommonHeader hd, Req_Guild_Quit req)
		{
			Player p = s.Player;
			Rpy_Guild_Quit rpy = Blank<Rpy_Guild_Quit>();
			Guild g = FindGuild(p.GuildNo);
			// UI_Guild_Main.OnClickGuildOut sends the player's user number in lGuildNo.
			if (g == null || (req.lGuildNo != p.GuildNo && req.lGuildNo != p.UserNo))
			{
				rpy.byRet = (byte)e_NET_ERROR_Guild.Guild_Get_NoGuild;
				return rpy;
			}
			lock (s_guilds)
			{
				g.Members.Remove(p.UserID);
				if (g.Members.Count == 0)
					s_guilds.Remove(g);
				else if (g.Master == p.UserID)
					g.Master = g.Members[0];
			}
			p.GuildNo = 0;
			AddGuildLog(g, p, DEFGuildManageType.GUILD_QUIT);
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object GuildMyInfo(Session s, _CommonHeader hd, Req_Guild_My_Guild_Info req)
		{
			Player p = s.Player;
			Rpy_Guild_My_Guild_Info rpy = Blank<Rpy_Guild_My_Guild_Info>();
			Guild g = FindGuild(p.GuildNo);
			if (g == null)
			{
				rpy.byRet = (byte)e_NET_ERROR_Guild.Guild_Get_NoGuild;
				return rpy;
			}
			rpy.sMyGuild = MyGuild(p, g);
			rpy.lMyDonate = p.GuildCoin;
			lock (s_guilds)
			{
				foreach (string id in g.Members)
				{
					Player m = FindPlayer(id);
					if (m != null)
						rpy.lstGuildMember.Add(GuildMember(m, (byte)(g.Master == id ? 1 : 0)));
				}
				foreach (string id in g.Waiting)
				{
					Player m = FindPlayer(id);
					if (m != null)
						rpy.lstGuildMember.Add(GuildMember(m, 2));
				}
			}
			rpy.byRet = RET_OK;
			return rpy;
		}
		#endregion

		#region Explore dispatch
		/// <summary>
		/// Sends a deck on an expedition of byExplore_FarmTime hours into its discover slot (the deck
		/// type is EXPLORE_FARM_1 + the slot, as UI_DeckSetting.GameStart sends it).
		/// </summary>
		private static object ExploreFarmStart(Session s, _CommonHeader hd, Req_Explore_Farm_Start req)
		{
			Player p = s.Player;
			Rpy_Explore_Farm_Start rpy = Blank<Rpy_Explore_Farm_Start>();
			rpy.byExplore_FarmType = req.byExplore_FarmType;
			rpy.byExplore_FarmTime = req.byExplore_FarmTime;
			rpy.byDeckType = req.byDeckType;
			rpy.lstDeckSlot = req.lstDeckSlot ?? new List<DeckSlot>();
			int slot = req.byDeckType - (int)Info_Card.EDECK_TYPE.EXPLORE_FARM_1;
			if (slot < 0 || slot >= EXPLORE_SLOTS || p.Explores.Exists(e => e[3] == slot) || req.byExplore_FarmTime == 0 || req.byExplore_FarmType >= EXPLORE_YIELDS.GetLength(0)
				|| (req.lstDeckSlot != null && req.lstDeckSlot.Count > 0 && !SetDeck(p, req.byDeckType, req.lstDeckSlot)))
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			long uid = p.NextUID();
			p.Explores.Add(new long[] { uid, Now + req.byExplore_FarmTime * 3600L, req.byExplore_FarmTime, slot, req.byExplore_FarmType });
			rpy.lRegExploreUID = uid;
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// The player's expeditions as Info_Explore.SetDiscoverList reads them: one farm user (the
		/// player) per expedition, with its slot, end time (UNIX seconds), yield (an hour and in all) and cards.
		/// </summary>
		private static List<SFarmUser> FarmUsers(Player p)
		{
			List<SFarmUser> users = new List<SFarmUser>();
			foreach (long[] explore in p.Explores)
			{
				SFarmUser user = new SFarmUser();
				user.lExploreUID = explore[0];
				user.bySlotNum = (byte)explore[3];
				user.lUser_UID = p.UserNo;
				user.strName = p.NickName;
				user.iExp = p.Exp;
				user.byExplore_FarmType = (byte)explore[4];
				user.byExplore_FarmTime = (byte)explore[2];
				user.iCharIconPID = p.CharIcon;
				user.iFrameIconPID = p.FrameIcon;
				user.iFarmEndTime = (int)explore[1];
				user.iValuePerHour = EXPLORE_YIELDS[explore[4], 1];
				user.iValue = (int)(EXPLORE_YIELDS[explore[4], 1] * explore[2]);
				user.lstFarmMatchChar = new List<SFarmChar>();
				foreach (SCard card in p.Cards)
				{
					if (!card.IsInDeck((int)Info_Card.EDECK_TYPE.EXPLORE_FARM_1 + (int)explore[3]))
						continue;
					SFarmChar c = new SFarmChar();
					c.iChar_PID = card.iChar_PID;
					c.iExp = card.iExp;
					c.byEvolution = card.byEvolution;
					c.byEnhance = card.byEnhance;
					user.lstFarmMatchChar.Add(c);
				}
				users.Add(user);
			}
			return users;
		}

		/// <summary>
		/// Collects the finished expedition of a slot: its kind's user value by its hours (the item carries the gain, as
		/// Info_Explore.Recv_Rpy_Explore_Farm_Reward adds it).
		/// </summary>
		private static object ExploreFarmReward(Session s, _CommonHeader hd, Req_Explore_Farm_Reward req)
		{
			Player p = s.Player;
			Rpy_Explore_Farm_Reward rpy = Blank<Rpy_Explore_Farm_Reward>();
			rpy.byExplore_SlotNum = req.byExplore_SlotNum;
			long[] explore = p.Explores.Find(e => e[3] == req.byExplore_SlotNum);
			if (explore == null || explore[1] > Now)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			p.Explores.Remove(explore);
			SItem value = p.AddItem(EXPLORE_YIELDS[explore[4], 0], (int)(EXPLORE_YIELDS[explore[4], 1] * explore[2]));
			value.iQty = value.iDeltaQty;
			rpy.lstReward_Item.Add(value);
			rpy.byRet = RET_OK;
			return rpy;
		}
		#endregion
	}
}
