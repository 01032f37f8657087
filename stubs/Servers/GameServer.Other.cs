// Stands in for the game's game server: missions and their pushes, the daily reset, notices and the remaining lobby lists.
using System;
using System.Collections.Generic;
using BrivaFen;

namespace Servers
{
	public static partial class GameServer
	{
		// Mission_Table require types: 201 clear normal stage X, 202 clear heroic stage X, 401 a
		// daily count (by PID: 1 campaign stages, 2 heroic stages, 3 daily dungeons, 17 login days);
		// a chapter mission's is the chapter's mode (ChapterProgress).
		private const int REQUIRE_NORMAL_STAGE = 201;
		private const int REQUIRE_HERO_STAGE = 202;
		private const int REQUIRE_COUNT = 401;
		private const int MissionStageClear = 0;

		private static DateTime s_day = DateTime.UtcNow.Date;

		private static void RegisterOther()
		{
			On<Req_MissionComplete>("MissionComplete", MissionComplete);
		}

		private static Dictionary<Info_Mission.EMISSION_TYPE, Dictionary<int, Info_Mission.Master_Mission>> MissionTable()
		{
			return Table<Dictionary<Info_Mission.EMISSION_TYPE, Dictionary<int, Info_Mission.Master_Mission>>>("Mission_Table");
		}

		private static Info_Mission.Master_Mission MissionRow(int pid)
		{
			var table = MissionTable();
			if (table == null)
				return null;
			foreach (Dictionary<int, Info_Mission.Master_Mission> rows in table.Values)
			{
				Info_Mission.Master_Mission row;
				if (rows.TryGetValue(pid, out row))
					return row;
			}
			return null;
		}

		/// <summary>
		/// Gives a new player the daily missions and the first mission of each achievement chain
		/// (a row no other row names as its next), and the first quest.
		/// </summary>
		private static void EnsureMissions(Player p)
		{
			if (p.MissionsMade)
				return;
			p.MissionsMade = true;
			var table = MissionTable();
			if (table != null)
			{
				HashSet<int> next = new HashSet<int>();
				foreach (Dictionary<int, Info_Mission.Master_Mission> rows in table.Values)
				{
					foreach (Info_Mission.Master_Mission row in rows.Values)
					{
						next.Add(row.Next_Mission1_PID);
						next.Add(row.Next_Mission2_PID);
					}
				}
				foreach (KeyValuePair<Info_Mission.EMISSION_TYPE, Dictionary<int, Info_Mission.Master_Mission>> type in table)
				{
					if (type.Key != Info_Mission.EMISSION_TYPE.DAY_MISSION && type.Key != Info_Mission.EMISSION_TYPE.ACHIEVE_MISSION && type.Key != Info_Mission.EMISSION_TYPE.CLEAR_CHAPTER)
						continue;
					foreach (Info_Mission.Master_Mission row in type.Value.Values)
					{
						if (type.Key != Info_Mission.EMISSION_TYPE.ACHIEVE_MISSION || !next.Contains(row.iPID))
							AddMission(p, row);
					}
				}
			}
			Dictionary<int, Info_Quest.CQuestData> quests = Table<Dictionary<int, Info_Quest.CQuestData>>("Quest_Table");
			if (quests != null && p.QuestPID == 0)
			{
				HashSet<int> nextQuest = new HashSet<int>();
				foreach (Info_Quest.CQuestData q in quests.Values)
					nextQuest.Add(q.iNextQuestPID);
				foreach (Info_Quest.CQuestData q in quests.Values)
				{
					if (!nextQuest.Contains(q.iQuestPID) && (p.QuestPID == 0 || q.iQuestPID < p.QuestPID))
						p.QuestPID = q.iQuestPID;
				}
			}
			Progress(p, Info_Mission.iMONTH_MISSION_PID, 0, 0);
			ChapterProgress(p);
		}

		/// <summary>
		/// A chapter mission (its require type the chapter's mode, X the chapter index, N its stages)
		/// counts the chapter's stages cleared with three stars, as the client's chapter reward does
		/// (UI_ChapterReward.CheckChapterRewardOn).
		/// </summary>
		private static void ChapterProgress(Player p)
		{
			var stages = Table<Dictionary<Info_Map.EGAME_MODE_TYPE, Dictionary<int, Info_Map.Master_Stage>>>("Map/Stage_Table");
			foreach (int pid in new List<int>(p.Missions.Keys))
			{
				Info_Mission.SMission_User mission = p.Missions[pid];
				Info_Mission.Master_Mission row = MissionRow(pid);
				if (row == null || stages == null || row.byMissionType != (byte)Info_Mission.EMISSION_TYPE.CLEAR_CHAPTER || mission.iCurCount >= mission.iRequire)
					continue;
				Info_Map.EGAME_MODE_TYPE mode = row.iRequireType == (int)Info_Mission.EMISSION_CHAPTER_MODE.NORMAL ? Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL : Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC;
				Dictionary<int, SStageState> clears = StagesOf(p, (int)mode);
				int stars = 0;
				foreach (Info_Map.Master_Stage stage in stages[mode].Values)
				{
					SStageState state;
					if (stage.iChapterIndex == row.iRequire_X && stage.iPID != Info_NavigationData.TUTORIAL_STAGE_PID && clears.TryGetValue(stage.iPID, out state) && state.byStar_Count >= 3)
						stars++;
				}
				mission.iCurCount = stars;
				if (mission.iCurCount >= mission.iRequire)
				{
					mission.byState = 1;
					p.PendingComplete.Add(pid);
				}
				p.Missions[pid] = mission;
			}
		}

		private static Info_Mission.SMission_User AddMission(Player p, Info_Mission.Master_Mission row)
		{
			Info_Mission.SMission_User mission = new Info_Mission.SMission_User();
			mission.iPID = row.iPID;
			mission.iCurCount = 0;
			mission.iRequire = Math.Max(1, row.iRequire_N);
			mission.byState = 1;	// on the list, its reward not taken (the client lists only these: Info_Mission.SetUserMissionList)
			p.Missions[row.iPID] = mission;
			return mission;
		}

		/// <summary>
		/// Counts a cleared stage (or, with pid 17, a login day) towards the missions; the ones that
		/// reach their requirement are pushed to the client after the reply (Ntf_Mission_Complete_Popup).
		/// </summary>
		private static void Progress(Player p, int kind, int mode, int stagePID)
		{
			foreach (int pid in new List<int>(p.Missions.Keys))
			{
				Info_Mission.SMission_User mission = p.Missions[pid];
				Info_Mission.Master_Mission row = MissionRow(pid);
				if (row == null || mission.iCurCount >= mission.iRequire)
					continue;
				bool counts = false;
				if (kind == Info_Mission.iMONTH_MISSION_PID)
				{
					counts = pid == Info_Mission.iMONTH_MISSION_PID && p.LastMonthDay != DateTime.UtcNow.Date;
				}
				else if (row.iRequireType == REQUIRE_NORMAL_STAGE)
				{
					counts = mode == (int)Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL && row.iRequire_X == stagePID;
				}
				else if (row.iRequireType == REQUIRE_HERO_STAGE)
				{
					counts = mode == (int)Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC && row.iRequire_X == stagePID;
				}
				else if (row.iRequireType == REQUIRE_COUNT)
				{
					counts = (pid == 1 && mode == (int)Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL)
						|| (pid == 2 && mode == (int)Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
						|| (pid == 3 && mode >= (int)Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1 && mode <= (int)Info_Map.EGAME_MODE_TYPE.HERO_TEST3);
				}
				if (!counts)
					continue;
				mission.iCurCount = row.iRequireType == REQUIRE_COUNT ? mission.iCurCount + 1 : mission.iRequire;
				// A done mission is in state 1: the client keeps only those (Info_Mission.SetUserMissionList).
				if (mission.iCurCount >= mission.iRequire)
				{
					mission.byState = 1;
					p.PendingComplete.Add(pid);
				}
				p.Missions[pid] = mission;
			}
			if (kind == Info_Mission.iMONTH_MISSION_PID)
				p.LastMonthDay = DateTime.UtcNow.Date;
		}

		/// <summary>
		/// Sends what a request's flow left to push: the missions it completed.
		/// </summary>
		private static void FlushPushes(Session s)
		{
			if (s.SeedDue && s.Player != null)
				SendSeed(s);
			if (s.Player == null || s.Player.PendingComplete.Count == 0)
				return;
			Ntf_Mission_Complete_Popup ntf = new Ntf_Mission_Complete_Popup();
			ntf.lst_CompletePID = new List<int>(s.Player.PendingComplete);
			s.Player.PendingComplete.Clear();
			Push(s, "P_Ntf_Mission_Complete_Popup", ntf);
		}

		/// <summary>
		/// Takes a finished mission's reward (Master_Mission.lstReward_Item); the mission leaves the
		/// list and its next mission, if any, joins it.
		/// </summary>
		private static object MissionComplete(Session s, _CommonHeader hd, Req_MissionComplete req)
		{
			Player p = s.Player;
			Rpy_MissionComplete rpy = Blank<Rpy_MissionComplete>();
			rpy.iPid = req.iPid;
			Info_Mission.SMission_User mission;
			if (!p.Missions.TryGetValue(req.iPid, out mission) || mission.iCurCount < mission.iRequire || mission.byState != 1)
			{
				rpy.byRet = RET_FAIL;
				return rpy;
			}
			Info_Mission.Master_Mission row = MissionRow(req.iPid);
			p.Missions.Remove(req.iPid);
			if (row != null)
			{
				if (row.lstReward_Item != null)
				{
					foreach (Info.SReward_Item reward in row.lstReward_Item)
					{
						SItem got = p.AddItem(reward.iItem_PID, reward.iQty);
						// The client adds a balance's quantity (Info_User.AddNoneItemData) and sets an item's.
						if (reward.iItem_PID >= 1 && reward.iItem_PID <= 9)
							got.iQty = reward.iQty;
						rpy.lst_Reward.Add(got);
					}
				}
				foreach (int nextPID in new[] { row.Next_Mission1_PID, row.Next_Mission2_PID })
				{
					Info_Mission.Master_Mission next = nextPID != 0 ? MissionRow(nextPID) : null;
					if (next != null)
						rpy.lstNextMission.Add(AddMission(p, next));
				}
			}
			rpy.iUserExp = p.Exp;
			rpy.iUserStamina = p.Stamina;
			rpy.byRet = RET_OK;
			return rpy;
		}

		#region Daily reset and notices
		/// <summary>
		/// Runs on the servers' thread: the daily reset at UTC midnight.
		/// </summary>
		public static void Tick()
		{
			if (DateTime.UtcNow.Date != s_day)
			{
				s_day = DateTime.UtcNow.Date;
				DailyReset();
			}
		}

		/// <summary>
		/// Resets every player's daily counters and daily missions and the guilds' donations of the day, and tells the
		/// players online (Rpy_ResetEvent, on which the client asks for its stages again).
		/// </summary>
		public static void DailyReset()
		{
			List<Session> online;
			lock (s_lock)
				online = new List<Session>(s_sessions.Values);
			foreach (Player p in AllPlayers())
			{
				p.VipUse.Clear();
				p.Vip.iBuyStaminaCnt = 0;
				p.Vip.iBuySkillPointCnt = 0;
				p.Vip.iReset_ArenaTryCnt = 0;
				p.Vip.iBuyClearTicketCnt = 0;
				p.Vip.iReset_Raid_Cnt = 0;
				p.ArenaTry = 5;
				p.RaidTry = 3;
				p.TestTowerTryCnt = 0;	// tries used
				p.MarketRefreshCount = 0;
				p.DailyClears.Clear();
				p.ShopBuys.Clear();
				p.StaminaSent.Clear();
				p.GuildDonateTries = 0;
				foreach (int pid in new List<int>(p.Missions.Keys))
				{
					Info_Mission.Master_Mission row = MissionRow(pid);
					if (row != null && row.byMissionType == (byte)Info_Mission.EMISSION_TYPE.DAY_MISSION && pid != Info_Mission.iMONTH_MISSION_PID)
						p.Missions.Remove(pid);
				}
				var table = MissionTable();
				Dictionary<int, Info_Mission.Master_Mission> day;
				if (table != null && table.TryGetValue(Info_Mission.EMISSION_TYPE.DAY_MISSION, out day))
				{
					foreach (Info_Mission.Master_Mission row in day.Values)
					{
						if (!p.Missions.ContainsKey(row.iPID) && row.iPID != Info_Mission.iMONTH_MISSION_PID)
							AddMission(p, row);
					}
				}
			}
			lock (s_guilds)
			{
				foreach (Guild g in s_guilds)
					g.DonateToday = 0;
			}
			foreach (Session s in online)
			{
				if (s.Player == null)
					continue;
				Rpy_ResetEvent ntf = Blank<Rpy_ResetEvent>();
				ntf.byRet = RET_OK;
				ntf.iAccureTime = s.Player.AccureTime;
				Push(s, "P_Rpy_ResetEvent", ntf);
			}
		}

		/// <summary>
		/// An operator notice (type 2) to every player online; a kick (byIsClose 1) makes the client drop its session.
		/// </summary>
		public static void Notice(string text, bool kick = false)
		{
			List<Session> online;
			lock (s_lock)
				online = new List<Session>(s_sessions.Values);
			foreach (Session s in online)
			{
				if (s.Player == null)
					continue;
				Ntf_Notice ntf = new Ntf_Notice();
				ntf.byNoticeType = 2;
				ntf.byIsClose = (byte)(kick ? 1 : 0);
				ntf.strNotice = text ?? string.Empty;
				Push(s, "P_Ntf_Notice", ntf);
			}
		}

		/// <summary>
		/// The operator's kick of one account (its user ID or nickname): an operator notice (type 1) that closes the
		/// client's session (NetManager_GS.Recv_Ntf_Notice). Returns the sessions kicked.
		/// </summary>
		public static int Kick(string account)
		{
			List<Session> online;
			lock (s_lock)
				online = new List<Session>(s_sessions.Values);
			int kicked = 0;
			foreach (Session s in online)
			{
				if (s.Player == null || (s.Player.UserID != account && s.Player.NickName != account))
					continue;
				Ntf_Notice ntf = new Ntf_Notice();
				ntf.byNoticeType = 1;
				ntf.byIsClose = 1;
				ntf.strNotice = string.Empty;
				Push(s, "P_Ntf_Notice", ntf);
				kicked++;
			}
			return kicked;
		}
		#endregion
	}
}
