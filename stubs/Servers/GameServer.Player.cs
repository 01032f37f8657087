// Stands in for the game's game server: the in-memory player of one account and its starting state.
using System;
using System.Collections.Generic;
using BrivaFen;

namespace Servers
{
	/// <summary>
	/// One account's state. The PIDs are the rows tools/TableMaker writes (its Ids.cs): summoners
	/// 1 and 2, units 1001-1006, spells 301-304, items (1-9 are the user values of
	/// Def.ENONE_ITEM_PID), normal stages 1001-1004 and 1101-1104.
	/// </summary>
	public class Player
	{
		public const int DefaultSummoner = 1;
		public static readonly int[] StartUnits = { 1001, 1002, 1003, 1004 };
		public static readonly int[] StartSpells = { 301, 302 };
		public const int ItemDia = 1;
		public const int ItemGold = 2;
		public const int ItemArenaCoin = 3;
		public const int ItemWarCoin = 4;
		public const int ItemGuildCoin = 5;
		public const int ItemUserExp = 6;
		public const int ItemStamina = 7;
		public const int ItemClearTicket = 8;
		public const int ItemExploreStamina = 9;
		public static readonly int[,] StartItems = { { 7001, 5 }, { 7002, 3 }, { 7005, 10 }, { 7006, 3 }, { 8001, 20 }, { 5001, 10 } };
		public const int StaminaMax = 60;
		public const int DeckCount = (int)Info_Card.EDECK_TYPE.RAID;	// the client's deck types (Info_Card.EDECK_TYPE), up to RAID
		public const int SkillSlots = 6;

		private static long s_nextUserNo = 10000;

		public string UserID;
		public string NickName;
		public string CountryCode = "KR";
		public long UserNo;
		public int SummonerPID;
		public bool TutorialDone;
		public bool NavigationDone;
		public long LastLoginTime;
		public long CreateTime;

		public int Exp;
		public int Gold = 10000;
		public int Dia = 500;
		public int Stamina = StaminaMax;
		public int SkillPoint = 10;
		public int ArenaCoin;
		public int WarCoin;
		public int GuildCoin;
		public long RaidCoin;
		public int ClearTicket = 5;
		public int ExploreStamina = 10;
		public int ClearStage;
		public byte DeckNo = 1;
		public int CharIcon;
		public int FrameIcon = 9001;
		public readonly List<int> Frames = new List<int> { 9001 };	// the frames owned (Info_User.HaveCharFrameIcon)
		public TVIP_USER Vip;
		public int AccureTime;
		public byte TestTowerTryCnt;	// tries used today
		public byte TestTower1Clear;
		public byte TestTower2Clear;

		public readonly List<SCard> Cards = new List<SCard>();
		public readonly List<SItem> Items = new List<SItem>();
		public readonly List<SSpell> Spells = new List<SSpell>();
		public readonly Dictionary<int, SStageState> Stages = new Dictionary<int, SStageState>();
		public readonly Dictionary<int, SStageState> HeroStages = new Dictionary<int, SStageState>();	// heroic campaign: the normal PIDs, byClear_Count the tries left
		public readonly List<SMail> Mails = new List<SMail>();
		public readonly List<string> Friends = new List<string>();
		public readonly List<string> FriendRequests = new List<string>();	// received
		public readonly List<string> SentRequests = new List<string>();
		public readonly Dictionary<int, int> DailyClears = new Dictionary<int, int>();	// game mode -> clears today
		public const int ArenaDefenceDeck = (int)Info_Card.EDECK_TYPE.ARENA_DEFENSE;	// the deck the client saves with Deck_Set
		public readonly List<int> NavigationComp = new List<int>();
		public readonly Dictionary<int, Info_Mission.SMission_User> Missions = new Dictionary<int, Info_Mission.SMission_User>();
		public readonly Dictionary<int, SEvent> Events = new Dictionary<int, SEvent>();
		public readonly List<SMarket_Product> Market = new List<SMarket_Product>();
		public readonly HashSet<int> Bought = new HashSet<int>();	// market type * 1000 + slot
		public readonly Dictionary<int, int> VipUse = new Dictionary<int, int>();
		public int MarketRefreshCount;
		public readonly Dictionary<int, int> ShopBuys = new Dictionary<int, int>();	// chest shop product -> buys today
		public readonly List<long> StaminaSent = new List<long>();	// friends' user numbers, today
		public readonly List<long> StaminaGifts = new List<long>();	// from friends, not collected
		public int GuildDonateTries;
		public long GuildDonate;
		public int WarStep;	// the board's tile: 0 the start, odd ones battles (UI_SummonersBattle)
		public int WarResetCount;	// resets used today
		public long WarOpponent;
		public bool WarCleared;
		public readonly Dictionary<long, SChar_State> WarStates = new Dictionary<long, SChar_State>();
		public readonly List<SMatchChar_State> WarFoeStates = new List<SMatchChar_State>();	// the opponent's cards, in its list's order
		public readonly List<long[]> Explores = new List<long[]>();	// UID, end time, hours, slot, farm type
		public long ArenaOpponent;
		public int RaidBestDamage;
		public readonly List<long> RaidDeckSpells = new List<long>();	// the raid deck's spells (Raid_Start's slots: cards keep their decks in iDeckInfo)
		public readonly List<TARENA_RECORD> ArenaRecords = new List<TARENA_RECORD>();
		public long SoldierUID;
		public DateTime LastAttendance;
		public int AttendCount;	// attendance rewards taken this month
		public readonly HashSet<string> Coupons = new HashSet<string>();
		public bool MissionsMade;
		public DateTime LastMonthDay;
		public readonly List<int> PendingComplete = new List<int>();
		public long ArenaWaitEnd;
		public long GuildNo;
		public int ArenaScore = 1000;
		public int ArenaTry = 5;
		public int RaidTry = 3;
		public int QuestPID;
		public int QuestCount;
		public bool InGame;
		public int GameStagePID;
		public byte GameMode;
		public readonly List<SReward_Item> GameDrops = new List<SReward_Item>();	// the started battle's drops, given at its win
		public int LoginDays;	// days logged in on (the seven-day event's days)
		public DateTime LastLoginDay;
		public string AntiCheatAnswer;	// the client's last answer to the anti-cheat seed (null: none yet)

		// The --ready-players account: a few of each item, and of each currency enough for two of the dearest purchase
		// (the ten-card chest 900 dia, a guild 100,000 gold and a donation of 100,000).
		public const int ReadyItems = 10;
		public const int ReadyGold = 500000;
		public const int ReadyDia = 5000;
		public const int ReadyCoins = 1000;
		public const int ReadyCardExp = 19000;	// card level 20 (Exp_Char_Table)
		public const byte ReadyEvolution = 3;

		private static long s_nextUID;

		public Player(string userID, string nickName, int summonerPID)
		{
			UserID = userID;
			NickName = nickName ?? userID;
			UserNo = ++s_nextUserNo;
			SummonerPID = summonerPID;
			CharIcon = summonerPID;
			CreateTime = GameServer.Now;
			LastLoginTime = 0;
			Vip = new TVIP_USER();

			SCard summoner = NewCard(summonerPID, 1);
			summoner.AddDeck(1);
			Cards.Add(summoner);
			for (int i = 0; i < StartUnits.Length; i++)
			{
				SCard card = NewCard(StartUnits[i], 0);
				if (i < 3)
					card.AddDeck(1);
				Cards.Add(card);
			}
			foreach (int spell in StartSpells)
			{
				SSpell s = new SSpell();
				s.lSpell_UID = NextUID();
				s.iSpell_PID = spell;
				s.byEvolution = 1;
				Spells.Add(s);
			}
			for (int i = 0; i < StartItems.GetLength(0); i++)
				AddItem(StartItems[i, 0], StartItems[i, 1]);
			Mails.Add(NewMail("Welcome", "Welcome, summoner! Here is a gift.", ItemDia, 100));
			Mails.Add(NewMail("Supplies", "Gold for the road.", ItemGold, 5000));
		}

		/// <summary>
		/// Makes this player the --ready-players account: past the tutorial and the guides, at the top level of
		/// Exp_User_Table (so every lobby gate is open), with the markets open, both summoners, every unit grown, the spells of rank 1, a few of
		/// each item of Item_Table (not the user values or frames), and gold, dia and coins to spend.
		/// </summary>
		public void MakeReady()
		{
			TutorialDone = true;
			NavigationDone = true;
			Dictionary<int, UserLevelData> levels = GameServer.Table<Dictionary<int, UserLevelData>>("Exp_User_Table");
			if (levels != null)
			{
				foreach (UserLevelData row in levels.Values)
					Exp = Math.Max(Exp, row.StartExp);
			}
			Gold = ReadyGold;
			Dia = ReadyDia;
			ArenaCoin = WarCoin = GuildCoin = ReadyCoins;
			ClearTicket = 30;
			// The mystery and black markets stand open for a week (their buttons show only while open or for VIP 4).
			Vip.lHiddenEndTime = Vip.lBlackEndTime = GameServer.Now + 7 * 24 * 3600;
			Dictionary<int, Info_Char.Master_Char> chars = GameServer.Table<Dictionary<int, Info_Char.Master_Char>>("Char_Table");
			if (chars != null)
			{
				foreach (Info_Char.Master_Char row in chars.Values)
				{
					bool summoner = row.PID < 100;
					if ((summoner || row.bUserChar) && !Cards.Exists(c => c.iChar_PID == row.PID))
						Cards.Add(NewCard(row.PID, (byte)(summoner ? 1 : 0)));
				}
			}
			for (int i = 0; i < Cards.Count; i++)
			{
				SCard card = Cards[i];
				card.byEvolution = ReadyEvolution;
				card.iExp = ReadyCardExp;
				Cards[i] = card;
			}
			Dictionary<int, Info_Spell.Master_Spell> spells = GameServer.Table<Dictionary<int, Info_Spell.Master_Spell>>("Spell_Table");
			if (spells != null)
			{
				// Only the spells an untrained summoner (rank 1) may seal: the others are left to seal after training.
				foreach (int pid in spells.Keys)
				{
					if (!Spells.Exists(x => x.iSpell_PID == pid) && spells[pid].iNeedLevel <= 1)
					{
						SSpell spell = new SSpell();
						spell.lSpell_UID = NextUID();
						spell.iSpell_PID = pid;
						spell.byEvolution = 1;
						Spells.Add(spell);
					}
				}
			}
			Dictionary<int, Info_Item.Master_Item> items = GameServer.Table<Dictionary<int, Info_Item.Master_Item>>("Item_Table");
			if (items != null)
			{
				foreach (Info_Item.Master_Item row in items.Values)
				{
					if (row.PID > ItemExploreStamina && row.ItemType != Info_Item.EITEM_TYPE.USR_FRAME && ItemQty(row.PID) < ReadyItems)
						AddItem(row.PID, ReadyItems - ItemQty(row.PID));
				}
			}
		}

		/// <summary>
		/// The user level of the experience (Exp_User_Table; 1 + Exp / 100 when the table is missing).
		/// </summary>
		public int Level
		{
			get
			{
				Dictionary<int, UserLevelData> levels = GameServer.Table<Dictionary<int, UserLevelData>>("Exp_User_Table");
				if (levels == null)
					return 1 + Exp / 100;
				int level = 1;
				foreach (UserLevelData row in levels.Values)
				{
					if (Exp >= row.StartExp && row.Level > level)
						level = row.Level;
				}
				return level;
			}
		}

		/// <summary>
		/// UIDs are unique over all players and stay below 10,000,000: the client takes a larger
		/// card UID for a card not its own (UI_Setting_Card).
		/// </summary>
		public long NextUID()
		{
			return System.Threading.Interlocked.Increment(ref s_nextUID);
		}

		public SCard NewCard(int pid, byte charType)
		{
			SCard card = new SCard();
			card.lCard_UID = NextUID();
			card.iChar_PID = pid;
			card.byCharType = charType;
			card.list_Artifact_PID = new List<int>();
			card.list_Artifact_EnhancePoint = new List<int>();
			card.list_Skill_Level = new List<byte>();
			for (int i = 0; i < SkillSlots; i++)
				card.list_Skill_Level.Add(1);
			return card;
		}

		public int FindCard(long uid)
		{
			return Cards.FindIndex(c => c.lCard_UID == uid);
		}

		public SMail NewMail(string title, string text, int pid, int qty)
		{
			SMail mail = new SMail();
			mail.lMail_UID = NextUID();
			mail.byMailType = (byte)(pid != 0 ? Info_Mail.EMAILTYPE.REWARD : Info_Mail.EMAILTYPE.NOTICE);
			mail.bySenderType = 0;
			mail.strSenderName = "GM";
			mail.lSec = GameServer.Now;
			mail.lRemainTime = 7 * 24 * 3600;
			mail.byState = 0;
			mail.strTitle = title;
			mail.strText = text;
			mail.lstAppendItem = new List<SAppendItem>();
			if (pid != 0)
			{
				SAppendItem item = new SAppendItem();
				item.iAdd_PID = pid;
				item.iAdd_Qty = qty;
				mail.lstAppendItem.Add(item);
			}
			return mail;
		}

		#region Items and user values
		public int ItemQty(int pid)
		{
			int qty = 0;
			foreach (SItem item in Items)
			{
				if (item.iPID == pid)
					qty += item.iQty;
			}
			return qty;
		}

		public int FindItem(long uid)
		{
			return Items.FindIndex(i => i.lUID == uid);
		}

		/// <summary>
		/// Adds (or with a negative count takes) a bag item and returns its new state with
		/// iDeltaQty set; user values (PIDs 1-9) change the value instead and return an item of
		/// that PID with the new value as quantity.
		/// </summary>
		public SItem AddItem(int pid, int delta)
		{
			SItem result = new SItem();
			result.iPID = pid;
			result.iDeltaQty = delta;
			if (pid >= 1 && pid <= 9)
			{
				result.iQty = AddValue(pid, delta);
				return result;
			}
			int index = Items.FindIndex(i => i.iPID == pid);
			if (index < 0)
			{
				SItem item = new SItem();
				item.lUID = NextUID();
				item.iPID = pid;
				item.iQty = 0;
				Items.Add(item);
				index = Items.Count - 1;
			}
			SItem it = Items[index];
			it.iQty = Math.Max(0, it.iQty + delta);
			it.iDeltaQty = delta;
			Items[index] = it;
			result = it;
			if (it.iQty == 0)
				Items.RemoveAt(index);
			return result;
		}

		public int AddValue(int pid, int delta)
		{
			switch (pid)
			{
				case ItemDia: Dia = Math.Max(0, Dia + delta); return Dia;
				case ItemGold: Gold = Math.Max(0, Gold + delta); return Gold;
				case ItemArenaCoin: ArenaCoin = Math.Max(0, ArenaCoin + delta); return ArenaCoin;
				case ItemWarCoin: WarCoin = Math.Max(0, WarCoin + delta); return WarCoin;
				case ItemGuildCoin: GuildCoin = Math.Max(0, GuildCoin + delta); return GuildCoin;
				case ItemUserExp: Exp = Math.Max(0, Exp + delta); return Exp;
				case ItemStamina: Stamina = Math.Max(0, Stamina + delta); return Stamina;
				case ItemClearTicket: ClearTicket = Math.Max(0, ClearTicket + delta); return ClearTicket;
				case ItemExploreStamina: ExploreStamina = Math.Max(0, ExploreStamina + delta); return ExploreStamina;
			}
			return 0;
		}

		public int Value(int pid)
		{
			return AddValue(pid, 0);
		}
		#endregion

		/// <summary>
		/// The header's alarm bits, bit i for UI_Alarm.EALARM_TPYE i: 1 mission done, 3 new mail,
		/// 7 friend request.
		/// </summary>
		public int Alarms()
		{
			int bits = 0;
			foreach (Info_Mission.SMission_User mission in Missions.Values)
			{
				if (mission.iCurCount >= mission.iRequire && mission.iRequire > 0 && mission.byState == 1)
					bits |= 1 << 1;
			}
			foreach (SMail mail in Mails)
			{
				if (mail.byState == 0)
					bits |= 1 << 3;
			}
			if (FriendRequests.Count > 0)
				bits |= 1 << 7;
			return bits;
		}

		public SSoldierIcon Soldier()
		{
			SSoldierIcon icon = new SSoldierIcon();
			foreach (SCard card in Cards)
			{
				if (SoldierUID != 0 ? card.lCard_UID == SoldierUID : card.byCharType == 0)
				{
					icon.lSoldierCard_UID = card.lCard_UID;
					icon.iChar_PID = card.iChar_PID;
					icon.iExp = card.iExp;
					icon.byEvolution = card.byEvolution;
					icon.byEnhance = card.byEnhance;
					break;
				}
			}
			return icon;
		}

		public SFriend AsFriend()
		{
			SFriend f = new SFriend();
			f.strUserName = NickName;
			f.lUserNo = UserNo;
			f.iUserLevel = Level;
			f.iPID_CharIcon = CharIcon;
			f.iPID_FrameIcon = FrameIcon;
			f.sSoldierIcon = Soldier();
			f.lLastLoginTime = LastLoginTime;
			return f;
		}
	}
}
