// Stands in for the game's game server: friends, ranks, guild list, arena, raid and explore state, daily dungeons, attendance, events.
using System;
using System.Collections.Generic;
using BrivaFen;

namespace Servers
{
	public static partial class GameServer
	{
		// Req_Friend_Management.byManagementType (BrivaFen.EFRIEND_MANAGEMENT_TYPE).
		private const byte FRIEND_PROPOSE = 0;
		private const byte FRIEND_PROPOSE_CANCEL = 1;
		private const byte FRIEND_ACCEPT = 2;
		private const byte FRIEND_REFUSE = 3;
		private const byte FRIEND_REMOVE = 4;
		// Req_Friend_Popup_List.byReqType (EFRIEND_REQ_TYPE).
		private const byte FRIEND_LIST_RECEIVED = 0;
		private const byte FRIEND_LIST_SENT = 1;
		public const int FriendMax = 30;
		// Guilds on a page of the guild list (Guild_List).
		public const int GuildsPerPage = 10;

		private static void RegisterSocial()
		{
			On<Req_Friend_Popup_List>("Friend_Popup_List", FriendPopupList);
			On<Req_Friend_Find>("Friend_Find", FriendFind);
			On<Req_Friend_Management>("Friend_Management", FriendManagement);
			On<Req_Rank_List>("Rank_List", RankList);
			On<Req_Guild_List>("Guild_List", GuildList);
			On<Req_WeekDay_Dungeon_Info>("WeekDay_Dungeon_Info", WeekDayDungeonInfo);
			On<Req_Attendance_RewardList>("Attendance_RewardList", AttendanceRewardList);
			On<Req_Arena_My_Info>("Arena_My_Info", ArenaMyInfo);
			On<Req_Raid_MyInfo>("Raid_MyInfo", RaidMyInfo);
			On<Req_Explore_My_Farm_State>("Explore_My_Farm_State", ExploreMyFarmState);
			On<Req_Event_Read>("Event_Read", EventRead);
			On<Req_Icon_List>("Icon_List", IconList);
		}

		#region Friends
		private static object FriendPopupList(Session s, _CommonHeader hd, Req_Friend_Popup_List req)
		{
			Player p = s.Player;
			Rpy_Friend_Popup_List rpy = Blank<Rpy_Friend_Popup_List>();
			rpy.byRet = RET_OK;
			rpy.byReqType = req.byReqType;
			rpy.iPageCurCnt = 0;
			rpy.iPageMaxCnt = 1;
			if (req.byReqType == FRIEND_LIST_RECEIVED || req.byReqType == FRIEND_LIST_SENT)
			{
				foreach (string id in req.byReqType == FRIEND_LIST_RECEIVED ? p.FriendRequests : p.SentRequests)
				{
					Player other = FindPlayer(id);
					if (other != null)
						rpy.lstFriend.Add(other.AsFriend());
				}
			}
			else
			{
				// Recommended: other players who are not friends and not asked yet.
				foreach (Player other in AllPlayers())
				{
					if (other != p && !p.Friends.Contains(other.UserID) && !p.SentRequests.Contains(other.UserID) && rpy.lstFriend.Count < 10)
						rpy.lstFriend.Add(other.AsFriend());
				}
			}
			return rpy;
		}

		private static object FriendFind(Session s, _CommonHeader hd, Req_Friend_Find req)
		{
			Rpy_Friend_Find rpy = Blank<Rpy_Friend_Find>();
			Player other = FindPlayerByNick(req.strUserName ?? string.Empty);
			if (other == null || other == s.Player)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			rpy.byRet = RET_OK;
			rpy.lstFriend.Add(other.AsFriend());
			return rpy;
		}

		private static object FriendManagement(Session s, _CommonHeader hd, Req_Friend_Management req)
		{
			Player p = s.Player;
			Rpy_Friend_Management rpy = Blank<Rpy_Friend_Management>();
			rpy.byManagementType = req.byManagementType;
			rpy.strUserName = req.strUserName ?? string.Empty;
			Player other = FindPlayerByNick(req.strUserName ?? string.Empty);
			rpy.byRet = RET_FAIL;
			if (other == null || other == p)
				return rpy;
			switch (req.byManagementType)
			{
				case FRIEND_PROPOSE:
					if (p.Friends.Contains(other.UserID) || p.SentRequests.Contains(other.UserID) || p.Friends.Count >= FriendMax)
						return rpy;
					p.SentRequests.Add(other.UserID);
					other.FriendRequests.Add(p.UserID);
					break;
				case FRIEND_PROPOSE_CANCEL:
					if (!p.SentRequests.Remove(other.UserID))
						return rpy;
					other.FriendRequests.Remove(p.UserID);
					break;
				case FRIEND_ACCEPT:
					if (!p.FriendRequests.Contains(other.UserID) || p.Friends.Count >= FriendMax)
						return rpy;
					p.FriendRequests.Remove(other.UserID);
					other.SentRequests.Remove(p.UserID);
					p.Friends.Add(other.UserID);
					other.Friends.Add(p.UserID);
					break;
				case FRIEND_REFUSE:
					if (!p.FriendRequests.Remove(other.UserID))
						return rpy;
					other.SentRequests.Remove(p.UserID);
					break;
				case FRIEND_REMOVE:
					if (!p.Friends.Remove(other.UserID))
						return rpy;
					other.Friends.Remove(p.UserID);
					break;
				default:
					return rpy;
			}
			rpy.sMyFriend = MyFriend(p, other);
			rpy.byRet = RET_OK;
			return rpy;
		}

		/// <summary>
		/// A friend's row: non-zero times say that stamina may be sent to the friend today / the friend's gift waits
		/// (UI_Friend.SetButton).
		/// </summary>
		private static SMyFriend MyFriend(Player p, Player f)
		{
			SMyFriend my = new SMyFriend();
			my.sFriend = f.AsFriend();
			my.byLastSendTime = (byte)(p.StaminaSent.Contains(f.UserNo) ? 0 : 1);
			my.byLastRecvTime = (byte)(p.StaminaGifts.Contains(f.UserNo) ? 1 : 0);
			return my;
		}
		#endregion

		/// <summary>
		/// The ranking of the tab asked: guilds by lobby level then donations, or by their members' raid damage;
		/// players by raid damage, by their best unit's evolution (its stars, the unit as the row's portrait) or by
		/// arena points (then user exp).
		/// </summary>
		private static object RankList(Session s, _CommonHeader hd, Req_Rank_List req)
		{
			Rpy_Rank_List rpy = Blank<Rpy_Rank_List>();
			rpy.byRet = RET_OK;
			rpy.byRankType = req.byRankType;
			if (req.byRankType == (byte)ERANK_TYPE.GUILD || req.byRankType == (byte)ERANK_TYPE.RAID_GUILD_DAMAGE)
			{
				bool damage = req.byRankType == (byte)ERANK_TYPE.RAID_GUILD_DAMAGE;
				List<Guild> guilds;
				lock (s_guilds)
					guilds = new List<Guild>(s_guilds);
				Func<Guild, long> value = g => damage ? GuildRaidDamage(g) : g.Donate;
				guilds.Sort((a, b) => !damage && a.Levels[0] != b.Levels[0] ? b.Levels[0].CompareTo(a.Levels[0]) : value(b).CompareTo(value(a)));
				for (int i = 0; i < guilds.Count && i < 100; i++)
				{
					SRank rank = new SRank();
					rank.iRank = i + 1;
					rank.iCommonValue = (int)value(guilds[i]);
					rank.strName = guilds[i].Name;
					rank.iLevel = guilds[i].Levels[0];
					Player master = FindPlayer(guilds[i].Master);
					if (damage && master != null)
					{
						rank.iCharIcon_PID = master.CharIcon;
						rank.iFrameIcon_PID = master.FrameIcon;
					}
					rpy.RankList.Add(rank);
				}
				return rpy;
			}
			bool raid = req.byRankType == (byte)ERANK_TYPE.RAID;
			bool evolution = req.byRankType == (byte)ERANK_TYPE.CARD_EVOLUTION;
			Func<Player, int> score = o => raid ? o.RaidBestDamage : evolution ? BestUnit(o).byEvolution : o.ArenaScore;
			List<Player> players = AllPlayers();
			players.Sort((a, b) => score(a) != score(b) ? score(b).CompareTo(score(a)) : raid ? 0 : b.Exp.CompareTo(a.Exp));
			for (int i = 0; i < players.Count && i < 100; i++)
			{
				SRank rank = new SRank();
				rank.iRank = i + 1;
				rank.iCommonValue = score(players[i]);
				rank.strName = players[i].NickName;
				rank.iLevel = players[i].Level;
				rank.iCharIcon_PID = evolution ? BestUnit(players[i]).iChar_PID : players[i].CharIcon;
				rank.iFrameIcon_PID = players[i].FrameIcon;
				rank.nUID = evolution ? BestUnit(players[i]).lCard_UID : 0;
				rpy.RankList.Add(rank);
			}
			return rpy;
		}

		/// <summary>
		/// A player's unit (not a summoner) of the highest evolution, the first of them in the card list.
		/// </summary>
		private static SCard BestUnit(Player p)
		{
			SCard best = new SCard();
			foreach (SCard c in p.Cards)
			{
				if (c.byCharType == 0 && (best.iChar_PID == 0 || c.byEvolution > best.byEvolution))
					best = c;
			}
			return best;
		}

		/// <summary>
		/// The sum of the guild's members' best raid damage.
		/// </summary>
		private static long GuildRaidDamage(Guild g)
		{
			long sum = 0;
			foreach (string member in g.Members.ToArray())
			{
				Player m = FindPlayer(member);
				if (m != null)
					sum += m.RaidBestDamage;
			}
			return sum;
		}

		private static object GuildList(Session s, _CommonHeader hd, Req_Guild_List req)
		{
			Rpy_Guild_List rpy = Blank<Rpy_Guild_List>();
			rpy.byRet = RET_OK;
			rpy.iPage = req.iPage;
			lock (s_guilds)
			{
				// The page's guilds, GuildsPerPage a page; a page past the last is empty.
				for (int i = Math.Max(0, req.iPage) * GuildsPerPage; i < s_guilds.Count && rpy.lstGuild.Count < GuildsPerPage; i++)
					rpy.lstGuild.Add(GuildInfo(s_guilds[i]));
			}
			return rpy;
		}

		/// <summary>
		/// Today's entries left of each daily dungeon mode (rift 1-2, hero test 1-3).
		/// </summary>
		private static object WeekDayDungeonInfo(Session s, _CommonHeader hd, Req_WeekDay_Dungeon_Info req)
		{
			Rpy_WeekDay_Dungeon_Info rpy = Blank<Rpy_WeekDay_Dungeon_Info>();
			rpy.byRet = RET_OK;
			for (int mode = (int)Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1; mode <= (int)Info_Map.EGAME_MODE_TYPE.HERO_TEST3; mode++)
			{
				SWeekday_Dungeon d = new SWeekday_Dungeon();
				d.byGameMode = (byte)mode;
				int count;
				s.Player.DailyClears.TryGetValue(mode, out count);
				// The entries left today, as the client reads them (Info_Map.GetStageWeekdayClearCount).
				d.byClear_Count = (byte)Math.Max(0, DailyTries(mode) - count);
				rpy.listSWday_Dungeon.Add(d);
			}
			return rpy;
		}

		/// <summary>
		/// The month's attendance rewards (Attendance(day)), the days taken, and whether today's is
		/// due (SUCCESS) or already taken (YET_NOT_THE_TIME).
		/// </summary>
		private static object AttendanceRewardList(Session s, _CommonHeader hd, Req_Attendance_RewardList req)
		{
			Player p = s.Player;
			Rpy_Attendance_RewardList rpy = Blank<Rpy_Attendance_RewardList>();
			rpy.byRet = (byte)(p.LastAttendance == DateTime.UtcNow.Date ? EATTENDANCE_REWARD.YET_NOT_THE_TIME : EATTENDANCE_REWARD.SUCCESS);
			rpy.byRecv_AttendReward_Count = (byte)p.AttendCount;
			rpy.lstRewardList = new List<SAttendance_RewardList>();
			for (int day = 0; day < ATTENDANCE_DAYS; day++)
				rpy.lstRewardList.Add(Attendance(day));
			return rpy;
		}

		private const int ATTENDANCE_DAYS = 28;

		/// <summary>
		/// A day's attendance reward: dia every seventh day, else potions (bag items).
		/// </summary>
		private static SAttendance_RewardList Attendance(int day)
		{
			SAttendance_RewardList reward = new SAttendance_RewardList();
			reward.byObject_type = (byte)Def.EOBJECT_TYPE.ITEM;
			reward.iPid = day % 7 == 6 ? Player.ItemDia : (day % 2 == 0 ? 7001 : 7002);
			reward.iQty = day % 7 == 6 ? 50 : 2;
			return reward;
		}

		private static object ArenaMyInfo(Session s, _CommonHeader hd, Req_Arena_My_Info req)
		{
			Player p = s.Player;
			Rpy_Arena_My_Info rpy = Blank<Rpy_Arena_My_Info>();
			rpy.byRet = RET_OK;
			rpy.iArenaCoin = p.ArenaCoin;
			List<Player> players = AllPlayers();
			int better = 0;
			foreach (Player o in players)
			{
				if (o.ArenaScore > p.ArenaScore)
					better++;
			}
			rpy.lRank = better + 1;
			rpy.fRankPer = players.Count > 0 ? 100f * (better + 1) / players.Count : 100f;
			rpy.byArenaCnt = (byte)p.ArenaTry;
			rpy.lRemainStartTime = Math.Max(0, p.ArenaWaitEnd - Now);
			rpy.iArenaPoint = p.ArenaScore;
			rpy.iBestPoint = p.ArenaScore;
			rpy.byArenaTear = ArenaTear(p.ArenaScore);
			foreach (SCard card in p.Cards)
			{
				if (card.IsInDeck(Player.ArenaDefenceDeck))
					rpy.lstArenaDefenceDeck.Add(new DeckSlot(card.lCard_UID, (byte)Def.EDECKSLOT_TYPE.CARD));
			}
			return rpy;
		}

		private static object RaidMyInfo(Session s, _CommonHeader hd, Req_Raid_MyInfo req)
		{
			Player p = s.Player;
			Rpy_Raid_MyInfo rpy = Blank<Rpy_Raid_MyInfo>();
			rpy.byRet = RET_OK;
			rpy.iRaidPID = 1;
			rpy.lRank = RaidRank(p);
			rpy.iDamage = p.RaidBestDamage;
			rpy.byRaidChallengeCnt = (byte)p.RaidTry;
			rpy.lReset_RemainTime = (long)(DateTime.UtcNow.Date.AddDays(1) - DateTime.UtcNow).TotalSeconds;
			rpy.iRaidCoin = (int)p.RaidCoin;
			// The recommended deck: the raid deck of the player with the best raid damage, by PID (UI_RecommendDeck_Icon; the
			// long overload: DeckSlot(int, ...) looks a PID up among the client's own cards); none while nobody has a record.
			Player best = null;
			foreach (Player o in AllPlayers())
			{
				if (o.RaidBestDamage > 0 && (best == null || o.RaidBestDamage > best.RaidBestDamage))
					best = o;
			}
			if (best != null)
			{
				foreach (SCard card in best.Cards)
				{
					if (card.IsInDeck((int)Info_Card.EDECK_TYPE.RAID))
						rpy.lst_RecommendDeck.Add(new DeckSlot((long)card.iChar_PID, (byte)Def.EDECKSLOT_TYPE.CARD));
				}
				foreach (SSpell spell in best.Spells)
				{
					if (best.RaidDeckSpells.Contains(spell.lSpell_UID))
						rpy.lst_RecommendDeck.Add(new DeckSlot((long)spell.iSpell_PID, (byte)Def.EDECKSLOT_TYPE.SPELL));
				}
			}
			return rpy;
		}

		private static object ExploreMyFarmState(Session s, _CommonHeader hd, Req_Explore_My_Farm_State req)
		{
			Player p = s.Player;
			Rpy_Explore_My_Farm_State rpy = Blank<Rpy_Explore_My_Farm_State>();
			rpy.byRet = RET_OK;
			rpy.iExploreStamina = p.ExploreStamina;
			rpy.lstFarmUser = FarmUsers(p);
			return rpy;
		}

		private static object EventRead(Session s, _CommonHeader hd, Req_Event_Read req)
		{
			Rpy_Event_Read rpy = Blank<Rpy_Event_Read>();
			rpy.iPID = req.iPID;
			SEvent ev;
			if (!s.Player.Events.TryGetValue(req.iPID, out ev))
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			ev.lLast_Update_Time = Now;
			ev.byState = 0;	// read (the client's Info_Manager.Recv_Rpy_Event_Read does the same)
			s.Player.Events[req.iPID] = ev;
			rpy.byRet = RET_OK;
			return rpy;
		}

		private static object IconList(Session s, _CommonHeader hd, Req_Icon_List req)
		{
			Player p = s.Player;
			Rpy_Icon_List rpy = Blank<Rpy_Icon_List>();
			rpy.byRet = RET_OK;
			byte index = 0;
			foreach (SCard card in p.Cards)
			{
				SIcon icon = new SIcon();
				icon.byIndex = index++;
				icon.iPID = card.iChar_PID;
				rpy.lstCharIcon.Add(icon);
			}
			SIcon frame = new SIcon();
			frame.iPID = p.FrameIcon;
			rpy.lstFrameIcon.Add(frame);
			return rpy;
		}
	}
}
