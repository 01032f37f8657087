// Stands in for the game's game server: arena, friend match and raid.
using System;
using System.Collections.Generic;
using BrivaFen;

namespace Servers
{
	public static partial class GameServer
	{
		private const int ARENA_WIN_POINTS = 20;
		private const int ARENA_LOSE_POINTS = 10;
		private const int ARENA_WIN_COINS = 50;
		private const int ARENA_WAIT_SECONDS = 0;
		private const byte ARENA_WIN = 0;

		private static void RegisterArena()
		{
			On<Req_Arena_MatchUserList>("Arena_MatchUserList", ArenaMatchUserList);
			On<Req_Arena_Start>("Arena_Start", ArenaStart);
			On<Req_Arena_Finish>("Arena_Finish", ArenaFinish);
			On<Req_Arena_Record>("Arena_Record", ArenaRecord);
			On<Req_Friend_Arena_Start>("Friend_Arena_Start", FriendArenaStart);
			On<Req_Raid_Start>("Raid_Start", RaidStart);
			On<Req_Raid_Finish>("Raid_Finish", RaidFinish);
		}

		/// <summary>
		/// The cards a player fights with: the arena defence deck, else the deck in use.
		/// </summary>
		private static List<SCard> FightCards(Player p)
		{
			List<SCard> cards = new List<SCard>();
			foreach (SCard card in p.Cards)
			{
				if (card.IsInDeck(Player.ArenaDefenceDeck))
					cards.Add(card);
			}
			if (cards.Count == 0)
			{
				foreach (SCard card in p.Cards)
				{
					if (card.IsInDeck(p.DeckNo))
						cards.Add(card);
				}
			}
			return cards;
		}

		/// <summary>
		/// Up to three other players as opponents; a player alone meets their own shadow (their
		/// own deck under UID 0) so that the arena can be played.
		/// </summary>
		private static object ArenaMatchUserList(Session s, _CommonHeader hd, Req_Arena_MatchUserList req)
		{
			Player p = s.Player;
			Rpy_Arena_MatchUserList rpy = Blank<Rpy_Arena_MatchUserList>();
			List<Player> others = AllPlayers().FindAll(o => o != p);
			others.Sort((a, b) => Math.Abs(a.ArenaScore - p.ArenaScore).CompareTo(Math.Abs(b.ArenaScore - p.ArenaScore)));
			if (others.Count == 0)
				others.Add(p);
			for (int i = 0; i < others.Count && i < 3; i++)
			{
				Player o = others[i];
				SArenaMatchUser user = new SArenaMatchUser();
				user.bySlotNum = (byte)i;
				user.lUser_UID = o == p ? 0 : o.UserNo;
				user.strName = o == p ? p.NickName + " (Shadow)" : o.NickName;
				user.iExp = o.Exp;
				user.iCharIconPID = o.CharIcon;
				user.iFrameIconPID = o.FrameIcon;
				user.lArenaPoint = o.ArenaScore;
				user.byArenaTear = ArenaTear(o.ArenaScore);
				user.iAddPossible_ArenaPoint = ARENA_WIN_POINTS;
				user.lstMatchChar = new List<SArenaMatchChar>();
				foreach (SCard card in FightCards(o))
				{
					SArenaMatchChar c = new SArenaMatchChar();
					c.byDeckType = (byte)Def.EDECKSLOT_TYPE.CARD;	// Info_Arena.Recv_Rpy_Arena_Start: 0 a card, else a spell
					c.iChar_PID = card.iChar_PID;
					c.iExp = card.iExp;
					c.byEvolution = card.byEvolution;
					c.byEnhance = card.byEnhance;
					user.lstMatchChar.Add(c);
				}
				rpy.lstMatchUser.Add(user);
			}
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// The tier (1-based, as the client's UI_ArenaRank reads it) of arena points: the row of
		/// ArenaReward_Table whose grade range holds them.
		/// </summary>
		private static byte ArenaTear(int points)
		{
			List<Info_Reward.SArenaReward> rows = Table<List<Info_Reward.SArenaReward>>("ArenaReward_Table");
			if (rows != null)
			{
				foreach (Info_Reward.SArenaReward row in rows)
				{
					if (points >= row.GradeMin && points <= row.GradeMax)
						return row.TearNumber;
				}
			}
			return 1;
		}

		private static Player Opponent(Player p, long userNo)
		{
			if (userNo == 0)
				return p;
			return AllPlayers().Find(o => o.UserNo == userNo);
		}

		private static object ArenaStart(Session s, _CommonHeader hd, Req_Arena_Start req)
		{
			Player p = s.Player;
			Rpy_Arena_Start rpy = Blank<Rpy_Arena_Start>();
			rpy.byDeckType = req.byDeckType;
			rpy.lstDeckSlot = req.lstDeckSlot ?? new List<DeckSlot>();
			Player o = Opponent(p, req.lMatchUser_UID);
			if (o == null || (req.lstDeckSlot != null && req.lstDeckSlot.Count > 0 && !SetDeck(p, req.byDeckType, req.lstDeckSlot)))
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			if (p.ArenaTry <= 0 || p.ArenaWaitEnd > Now)
			{
				rpy.byRet = 42;	// E_RET_ARENA_MATCH_USER_NO
				return rpy;
			}
			p.ArenaTry--;
			p.ArenaWaitEnd = Now + ARENA_WAIT_SECONDS;
			p.InGame = true;
			p.GameMode = (byte)Info_Map.EGAME_MODE_TYPE.ARENA;
			p.ArenaOpponent = req.lMatchUser_UID;
			rpy.lstMatchUser_CardList = FightCards(o);
			rpy.lstMatchUser_lstSpell = new List<SSpell>(o.Spells);
			rpy.lst_MyGuildBattleBuff = PlayerGuildBuffs(p);
			rpy.lstMatchUser_GuildBattleBuff = PlayerGuildBuffs(o);
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object ArenaFinish(Session s, _CommonHeader hd, Req_Arena_Finish req)
		{
			Player p = s.Player;
			Rpy_Arena_Finish rpy = Blank<Rpy_Arena_Finish>();
			rpy.byGamemodeResult = req.byGamemodeResult;
			if (!p.InGame || p.GameMode != (byte)Info_Map.EGAME_MODE_TYPE.ARENA || p.ArenaOpponent != req.lMatchUser_UID)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			p.InGame = false;
			bool win = req.byGamemodeResult == ARENA_WIN;
			TARENA_RECORD record = new TARENA_RECORD();
			Player o = Opponent(p, req.lMatchUser_UID);
			record.byWin = (byte)(win ? 1 : 0);
			record.szEnemyName = o != null ? o.NickName : string.Empty;
			record.iCardIcon = o != null ? o.CharIcon : 0;
			record.iFrameIcon = o != null ? o.FrameIcon : 0;
			record.lRegTime = Now;
			if (win)
			{
				p.ArenaScore += ARENA_WIN_POINTS;
				p.ArenaCoin += ARENA_WIN_COINS;
				SItem coins = new SItem();
				coins.iPID = Player.ItemArenaCoin;
				coins.iQty = p.ArenaCoin;
				coins.iDeltaQty = ARENA_WIN_COINS;
				rpy.lstWinReward.Add(coins);
				record.iAddPoint = ARENA_WIN_POINTS;
			}
			else
			{
				p.ArenaScore = Math.Max(0, p.ArenaScore - ARENA_LOSE_POINTS);
				record.iAddPoint = -ARENA_LOSE_POINTS;
			}
			record.lArenaPoint = p.ArenaScore;
			record.byTear = ArenaTear(p.ArenaScore);
			p.ArenaRecords.Insert(0, record);
			if (p.ArenaRecords.Count > 20)
				p.ArenaRecords.RemoveAt(p.ArenaRecords.Count - 1);
			rpy.byArenaCnt = (byte)p.ArenaTry;
			rpy.lRemainStartTime = Math.Max(0, p.ArenaWaitEnd - Now);
			rpy.lArenaPoint = p.ArenaScore;
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object ArenaRecord(Session s, _CommonHeader hd, Req_Arena_Record req)
		{
			Rpy_Arena_Record rpy = Blank<Rpy_Arena_Record>();
			rpy.lst_ArenaRecord = new List<TARENA_RECORD>(s.Player.ArenaRecords);
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// A friendly match against a friend's deck (no points, no tries, no finish).
		/// </summary>
		private static object FriendArenaStart(Session s, _CommonHeader hd, Req_Friend_Arena_Start req)
		{
			Player p = s.Player;
			Rpy_Friend_Arena_Start rpy = Blank<Rpy_Friend_Arena_Start>();
			Player o = AllPlayers().Find(x => x.UserNo == req.lFriendUserNo);
			if (o == null || !p.Friends.Contains(o.UserID))
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			rpy.lstMatchUser_CardList = FightCards(o);
			rpy.lstMatchUser_Spell = new List<SSpell>(o.Spells);
			rpy.lst_MyGuildBattleBuff = PlayerGuildBuffs(p);
			rpy.lstMatchUser_GuildBattleBuff = PlayerGuildBuffs(o);
			// The friend's deck, a slot per card (Info_Card.Recv_Rpy_Friend_Arena_Start matches them in order); no finish
			// request comes (ResultManager), so the player is not held in a game.
			foreach (SCard card in rpy.lstMatchUser_CardList)
				rpy.lstDeckSlot.Add(new DeckSlot(card.lCard_UID, (byte)Def.EDECKSLOT_TYPE.CARD));
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object RaidStart(Session s, _CommonHeader hd, Req_Raid_Start req)
		{
			Player p = s.Player;
			Rpy_Raid_Start rpy = Blank<Rpy_Raid_Start>();
			if (req.iRaidPID <= 0 || (req.lstDeckSlot != null && req.lstDeckSlot.Count > 0 && !SetDeck(p, req.byDeckType, req.lstDeckSlot)))
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			if (p.RaidTry <= 0)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			p.RaidTry--;
			if (req.lstDeckSlot != null && req.lstDeckSlot.Count > 0)
			{
				p.RaidDeckSpells.Clear();
				foreach (DeckSlot slot in req.lstDeckSlot)
				{
					if (slot.byDeckSlotType == (byte)Def.EDECKSLOT_TYPE.SPELL)
						p.RaidDeckSpells.Add(slot.lUID);
				}
			}
			p.InGame = true;
			p.GameMode = (byte)Info_Map.EGAME_MODE_TYPE.RAID;
			p.GameStagePID = req.iRaidPID;
			rpy.byRaidChallengeCnt = (byte)p.RaidTry;
			rpy.lst_MyGuildBattleBuff = PlayerGuildBuffs(p);
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// Records the damage done; the best damage ranks the players.
		/// </summary>
		private static object RaidFinish(Session s, _CommonHeader hd, Req_Raid_Finish req)
		{
			Player p = s.Player;
			Rpy_Raid_Finish rpy = Blank<Rpy_Raid_Finish>();
			if (!p.InGame || p.GameMode != (byte)Info_Map.EGAME_MODE_TYPE.RAID || req.iDamage < 0)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			p.InGame = false;
			rpy.iBefore_BestDamage = p.RaidBestDamage;
			rpy.lBefore_Rank = p.RaidBestDamage > 0 ? RaidRank(p) : 0;	// 0: no earlier record (Panel_RaidResult)
			p.RaidBestDamage = Math.Max(p.RaidBestDamage, req.iDamage);
			p.RaidCoin += req.iDamage / 100;
			rpy.iCur_Damage = req.iDamage;
			rpy.lCur_Rank = RaidRank(p);
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static long RaidRank(Player p)
		{
			int better = 0;
			foreach (Player o in AllPlayers())
			{
				if (o.RaidBestDamage > p.RaidBestDamage)
					better++;
			}
			return better + 1;
		}
	}
}
