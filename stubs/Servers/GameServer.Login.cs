// Stands in for the game's game server: member check, user creation and the login data chain (login, cards, inventory, stages, spells, quest, friends, events, missions).
using System;
using System.Collections.Generic;
using BrivaFen;

namespace Servers
{
	public static partial class GameServer
	{
		// Login result codes (NetManager_GS.ErrorMessage_Login / ErrorMessage_User_Create).
		private const byte RET_NEW_ACCOUNT = 22;
		private const byte RET_DUPLICATE_ID = 5;
		private const byte RET_NO_GAME_DATA = 12;
		private const byte RET_DUPLICATE_NICK = 19;
		private const byte RET_BAD_NICK = 20;

		/// <summary>
		/// When set, an unknown account is made at member check (past the tutorial) instead of being
		/// sent to user creation: for runs that start from the lobby.
		/// </summary>
		public static bool CreateOnMemberCheck;

		private static void RegisterLogin()
		{
			On<Req_Member_Check>("Member_Check", MemberCheck);
			On<Req_User_Create>("User_Create", UserCreate);
			On<Req_Login>("Login", Login);
			On<Req_Card_List>("Card_List", CardList);
			On<Req_Inventory>("Inventory", Inventory);
			On<Req_Stage>("Stage", Stage);
			On<Req_Spell_List>("Spell_List", SpellList);
			On<Req_Quest_Info>("Quest_Info", QuestInfo);
			On<Req_Friend_My_List>("Friend_My_List", FriendMyList);
			On<Req_Event_List>("Event_List", EventList);
			On<Req_MissionList>("MissionList", MissionList);
			On<Req_App_Quit>("App_Quit", AppQuit);
			On<Req_C2S_Sync>("C2S_Sync", Sync);
			On<Ntf_TimeStamp>("P_Ntf_TimeStamp", TimeStamp);
			On<Req_Check_XignCode>("Check_XignCode", CheckXignCode);
		}

		/// <summary>
		/// A known account answers 1 (then the client logs in); an unknown one 22, which sends the
		/// client to the prologue and user creation.
		/// </summary>
		private static object MemberCheck(Session s, _CommonHeader hd, Req_Member_Check req)
		{
			Rpy_Member_Check rpy = Blank<Rpy_Member_Check>();
			string userID = req.strLoginToken ?? string.Empty;
			rpy.strUserID = userID;
			if (userID.Length == 0)
			{
				rpy.byRet = RET_DUPLICATE_ID;
				return rpy;
			}
			s.UserID = userID;
			Player player = FindPlayer(userID);
			if (player == null && CreateOnMemberCheck)
			{
				player = AddPlayer(userID, "P" + (userID.GetHashCode() & 0xFFFFFF).ToString("X6"));
				player.MakeReady();
				AddTableEvents(player);
				Launcher.Log("game: ready player " + userID + " is " + player.NickName);
			}
			if (player == null)
			{
				rpy.byRet = RET_NEW_ACCOUNT;
				return rpy;
			}
			s.Player = player;
			rpy.byRet = RET_OK;
			rpy.strNickName = player.NickName;
			rpy.strCountryCode = player.CountryCode;
			rpy.bySkipTuto = (byte)(player.TutorialDone ? 1 : 0);
			rpy.bySkipNevi = (byte)(player.NavigationDone ? 1 : 0);
			return rpy;
		}

		private static object UserCreate(Session s, _CommonHeader hd, Req_User_Create req)
		{
			Rpy_User_Create rpy = Blank<Rpy_User_Create>();
			string userID = string.IsNullOrEmpty(req.strUserID) ? s.UserID : req.strUserID;
			rpy.strUserID = userID ?? string.Empty;
			rpy.strNickName = req.strNickName ?? string.Empty;
			rpy.iCardPID = req.iCardPID;
			if (string.IsNullOrEmpty(userID))
				rpy.byRet = RET_DUPLICATE_ID;
			else if (FindPlayer(userID) != null)
				rpy.byRet = RET_DUPLICATE_ID;
			else if (string.IsNullOrEmpty(req.strNickName) || req.strNickName.Trim().Length == 0 || req.strNickName.Length > 16)
				rpy.byRet = RET_BAD_NICK;
			else if (FindPlayerByNick(req.strNickName) != null)
				rpy.byRet = RET_DUPLICATE_NICK;
			else
			{
				Player player = new Player(userID, req.strNickName, req.iCardPID == 0 ? Player.DefaultSummoner : req.iCardPID);
				AddTableEvents(player);
				lock (s_lock)
					s_players[userID] = player;
				s.UserID = userID;
				s.Player = player;
				rpy.byRet = RET_OK;
			}
			return rpy;
		}

		private static object Login(Session s, _CommonHeader hd, Req_Login req)
		{
			Rpy_Login rpy = Blank<Rpy_Login>();
			Player p = FindPlayer(string.IsNullOrEmpty(req.strID) ? s.UserID : req.strID);
			if (p == null)
			{
				rpy.byRet = RET_NO_GAME_DATA;
				return rpy;
			}
			s.UserID = p.UserID;
			s.Player = p;
			EnsureMissions(p);
			long now = Now;
			rpy.byRet = RET_OK;
			rpy.byMemberCls = 0;
			rpy.iHostID = (int)s.Host;
			rpy.lUserNo = p.UserNo;
			rpy.strNickname = p.NickName;
			rpy.shWorldCode = 1;
			rpy.shServerCode = 1;
			rpy.lLastLoginTime = p.LastLoginTime == 0 ? now : p.LastLoginTime;
			rpy.iExp = p.Exp;
			rpy.iStamina = p.Stamina;
			rpy.IStaminaNextTime = StaminaNextTime();
			rpy.iGold = p.Gold;
			rpy.iDia = p.Dia;
			rpy.iSkillPoint = p.SkillPoint;
			rpy.ISkillPoint_NextTime = 0;
			rpy.lServerTime = now;
			rpy.tVip = p.Vip;
			rpy.iClearStage = p.ClearStage;
			rpy.byDeckNo = p.DeckNo;
			rpy.iArenaCoin = p.ArenaCoin;
			rpy.iWarCoin = p.WarCoin;
			rpy.lMonth_Cash_EndTime = 0;
			rpy.iAccureTime = p.AccureTime;
			rpy.iCharIcon_PID = p.CharIcon;
			rpy.iFrameIcon_PID = p.FrameIcon;
			rpy.list_Unique_Icon = new List<SIcon>();
			rpy.list_Frame_Icon = new List<SIcon>();
			foreach (int pid in p.Frames)
			{
				SIcon frame = new SIcon();
				frame.byIndex = (byte)rpy.list_Frame_Icon.Count;
				frame.iPID = pid;
				rpy.list_Frame_Icon.Add(frame);
			}
			rpy.byTestTowerTryCnt = p.TestTowerTryCnt;
			rpy.byTestTower1_FinalClear = p.TestTower1Clear;
			rpy.byTestTower2_FinalClear = p.TestTower2Clear;
			rpy.lGuildNo = p.GuildNo;
			rpy.lMyDonate = p.GuildCoin;
			rpy.iClearTicket = p.ClearTicket;
			rpy.lRaidCoin = p.RaidCoin;
			rpy.lst_NavigationComp = new List<int>(p.NavigationComp);
			Dictionary<int, Info_NavigationData.NavigationMasterData> guides = Table<Dictionary<int, Info_NavigationData.NavigationMasterData>>("Navigation_Master_Table");
			if (p.NavigationDone && guides != null)
			{
				// A player past the guides has done each (but the tutorial's, which the client marks done itself).
				foreach (int pid in guides.Keys)
				{
					if (pid != Info_NavigationData.TUTORIAL_NAVI_PID && !rpy.lst_NavigationComp.Contains(pid))
						rpy.lst_NavigationComp.Add(pid);
				}
			}
			rpy.lst_GuildBuff = PlayerGuildBuffs(p);
			p.LastLoginTime = now;
			if (p.LastLoginDay != DateTime.UtcNow.Date)
			{
				p.LastLoginDay = DateTime.UtcNow.Date;
				p.LoginDays++;
			}
			// The client logs in only past the tutorial battle (or on a reconnect).
			p.TutorialDone = true;
			return rpy;
		}

		private static object CardList(Session s, _CommonHeader hd, Req_Card_List req)
		{
			Rpy_Card_List rpy = Blank<Rpy_Card_List>();
			rpy.byRet = RET_OK;
			rpy.iPageCurCnt = 0;
			rpy.iPageMaxCnt = 1;
			rpy.CardList = new List<SCard>(s.Player.Cards);
			return rpy;
		}

		private static object Inventory(Session s, _CommonHeader hd, Req_Inventory req)
		{
			Rpy_Inventory rpy = Blank<Rpy_Inventory>();
			rpy.byRet = RET_OK;
			rpy.iPageCurCnt = 0;
			rpy.iPageMaxCnt = 1;
			rpy.ItemList = new List<SItem>(s.Player.Items);
			return rpy;
		}

		/// <summary>
		/// Stage PIDs by range (tools/TableMaker's MapRows): 1000-1999 normal, 2000-2999 hero,
		/// 3000-3999 rift, 4000-4999 hero test; the heroic campaign's own records (HeroStages).
		/// </summary>
		private static object Stage(Session s, _CommonHeader hd, Req_Stage req)
		{
			Rpy_Stage rpy = Blank<Rpy_Stage>();
			rpy.byRet = RET_OK;
			rpy.iPageCurCount = 0;
			rpy.iPageMaxCount = 1;
			foreach (SStageState stage in s.Player.Stages.Values)
			{
				int range = stage.iStage_PID / 1000;
				if (range == 2)
				{
					SStageState_Hero hero = new SStageState_Hero();
					hero.tStateState = stage;
					rpy.listHeroStage.Add(hero);
				}
				else if (range == 3)
					rpy.listRiftStage.Add(stage);
				else if (range == 4)
					rpy.listHeroTestStage.Add(stage);
				else
					rpy.listNormalStage.Add(stage);
			}
			foreach (SStageState stage in s.Player.HeroStages.Values)
			{
				SStageState_Hero hero = new SStageState_Hero();
				hero.tStateState = stage;
				rpy.listHeroStage.Add(hero);
			}
			return rpy;
		}

		private static object SpellList(Session s, _CommonHeader hd, Req_Spell_List req)
		{
			Rpy_Spell_List rpy = Blank<Rpy_Spell_List>();
			rpy.byRet = RET_OK;
			rpy.iPageCurCnt = 0;
			rpy.iPageMaxCnt = 1;
			rpy.lstSpell = new List<SSpell>(s.Player.Spells);
			return rpy;
		}

		private static object QuestInfo(Session s, _CommonHeader hd, Req_Quest_Info req)
		{
			Rpy_Quest_Info rpy = Blank<Rpy_Quest_Info>();
			rpy.iQuestPID = s.Player.QuestPID;
			rpy.iRequireCnt1 = s.Player.QuestCount;
			rpy.byQuestAllComplete = (byte)(s.Player.QuestPID == 0 ? 1 : 0);
			return rpy;
		}

		private static object FriendMyList(Session s, _CommonHeader hd, Req_Friend_My_List req)
		{
			Rpy_Friend_My_List rpy = Blank<Rpy_Friend_My_List>();
			rpy.byRet = RET_OK;
			rpy.byRefresh = req.byRefresh;
			rpy.iPageCurCnt = 0;
			rpy.iPageMaxCnt = 1;
			rpy.sSoldierInfo = s.Player.Soldier();
			foreach (string id in s.Player.Friends)
			{
				Player f = FindPlayer(id);
				if (f == null)
					continue;
				rpy.lstMyFriend.Add(MyFriend(s.Player, f));
			}
			return rpy;
		}

		private static object EventList(Session s, _CommonHeader hd, Req_Event_List req)
		{
			Rpy_Event_List rpy = Blank<Rpy_Event_List>();
			rpy.byRet = RET_OK;
			rpy.iAccureTime = s.Player.AccureTime;
			rpy.iCurMonth_Char_AttendanceReward = 0;
			UpdateEvents(s.Player);
			rpy.lstEvent = new List<SEvent>(s.Player.Events.Values);
			if (Launcher.Verbose)
				Launcher.Log("game: events listed: " + string.Join(", ", rpy.lstEvent.ConvertAll(e => e.iPID + " (type " + e.byEventType + ", " + (e.lstEventReward != null ? e.lstEventReward.Count : 0) + " gifts)")));
			return rpy;
		}

		private const int EVENT_DAYS = 30;
		private static readonly int[] s_playMinutes = { 10, 30, 60 };

		/// <summary>
		/// The events of Event_Table, running for EVENT_DAYS from the player's creation. Its PIDs are the event kinds
		/// (tools/TableMaker ShopRows; BrivaFen.EEVENT_TYPE): 1 a notice, 2 seven days of gifts (day n: n x 1000 gold,
		/// the seventh 100 dia, 5,000 gold, two items and five summon stones), 3 diamonds bought (100 and 500: never reached while the store is unpaid), 4 play time
		/// (10, 30 and 60 minutes: 10, 20 and 50 dia).
		/// </summary>
		private static void AddTableEvents(Player p)
		{
			Dictionary<int, Info_Event.Master_EventText> table = Table<Dictionary<int, Info_Event.Master_EventText>>("Event_Table");
			if (table == null)
				return;
			foreach (int pid in table.Keys)
			{
				if (pid < (int)EEVENT_TYPE.NOTICE || pid > (int)EEVENT_TYPE.SUM_CONNECT_TIME || p.Events.ContainsKey(pid))
					continue;
				SEvent ev = new SEvent();
				ev.iPID = pid;
				ev.byEventType = (byte)pid;
				ev.lStartTime = p.CreateTime - 3600;
				ev.lEndTime = p.CreateTime + EVENT_DAYS * 24 * 3600;
				ev.byState = 1;
				ev.lstEventReward = new List<SEvent_Reward>();
				switch ((EEVENT_TYPE)pid)
				{
					case EEVENT_TYPE.SEVENDAY_ATTENDANCE:
						for (int day = 1; day < 7; day++)
							ev.lstEventReward.Add(EventGift(day - 1, day, Player.ItemGold, 1000 * day));
						// The last day's card is its fifth gift (UI_7Day_Reward): here a unit's summon stones.
						ev.lstEventReward.Add(EventGift(6, 7, Player.ItemDia, 100, Player.ItemGold, 5000, 7001, 1, 7002, 1, 5001, 5));
						break;
					case EEVENT_TYPE.SUM_CHARGE:
						ev.lstEventReward.Add(EventGift(0, 100, Player.ItemGold, 10000));
						ev.lstEventReward.Add(EventGift(1, 500, Player.ItemDia, 50));
						break;
					case EEVENT_TYPE.SUM_CONNECT_TIME:
						for (int i = 0; i < s_playMinutes.Length; i++)
							ev.lstEventReward.Add(EventGift(i, s_playMinutes[i], Player.ItemDia, new[] { 10, 20, 50 }[i]));
						break;
				}
				p.Events[pid] = ev;
			}
		}

		private static SEvent_Reward EventGift(int index, int subType, params int[] pidQty)
		{
			SEvent_Reward gift = new SEvent_Reward();
			gift.bySubType_Index = (byte)index;
			gift.iSubType = subType;
			gift.byIsReward = (byte)EEVENT_REWARD_STATE.NOT_ACHIEVED;
			gift.lstReward_Value = new List<SEvent_Reward_Value>();
			for (int i = 0; i + 1 < pidQty.Length; i += 2)
				gift.lstReward_Value.Add(new SEvent_Reward_Value { byObj_Type = (byte)Def.EOBJECT_TYPE.ITEM, iPID = pidQty[i], iQty = pidQty[i + 1] });
			return gift;
		}

		/// <summary>
		/// Makes the gifts reached waiting to be received: the seven-day event's days logged in, the play-time
		/// event's minutes played.
		/// </summary>
		private static void UpdateEvents(Player p)
		{
			foreach (int pid in new List<int>(p.Events.Keys))
			{
				SEvent ev = p.Events[pid];
				if (ev.lstEventReward == null)
					continue;
				for (int i = 0; i < ev.lstEventReward.Count; i++)
				{
					SEvent_Reward gift = ev.lstEventReward[i];
					bool reached = ev.byEventType == (byte)EEVENT_TYPE.SEVENDAY_ATTENDANCE ? gift.iSubType <= p.LoginDays
						: ev.byEventType == (byte)EEVENT_TYPE.SUM_CONNECT_TIME && gift.iSubType * 60 <= p.AccureTime;
					if (reached && gift.byIsReward == (byte)EEVENT_REWARD_STATE.NOT_ACHIEVED)
					{
						gift.byIsReward = (byte)EEVENT_REWARD_STATE.WAIT_TO_RECEIVE;
						ev.lstEventReward[i] = gift;
					}
				}
			}
		}

		private static object MissionList(Session s, _CommonHeader hd, Req_MissionList req)
		{
			EnsureMissions(s.Player);
			// The login chain ends here: the anti-cheat seed follows the reply once a session.
			s.SeedDue = s.Seed == null;
			Rpy_MissionList rpy = Blank<Rpy_MissionList>();
			rpy.byRet = RET_OK;
			rpy.byMissionType = req.byMissionType;
			rpy.lstMissionList = new List<Info_Mission.SMission_User>(s.Player.Missions.Values);
			return rpy;
		}

		/// <summary>
		/// Sends the session's anti-cheat seed (a random one), which the client answers with its cookie.
		/// </summary>
		private static void SendSeed(Session s)
		{
			s.SeedDue = false;
			lock (s_random)
				s.Seed = s_random.Next().ToString("X8");
			Rpy_Check_XignCode seed = new Rpy_Check_XignCode();
			seed.strSeed = s.Seed;
			Push(s, "P_Rpy_Check_XignCode", seed);
		}

		/// <summary>
		/// Takes the client's answer to the seed (no reply: a reply would be a new seed). The cookie comes from the
		/// device's anti-cheat module, which the stand-in device does not have, so any answer is kept as it is.
		/// </summary>
		private static object CheckXignCode(Session s, _CommonHeader hd, Req_Check_XignCode req)
		{
			s.Player.AntiCheatAnswer = req.strCookie ?? string.Empty;
			if (Launcher.Verbose)
				Launcher.Log("game: anti-cheat answer to seed " + s.Seed + ": '" + s.Player.AntiCheatAnswer + "'");
			return null;
		}

		private static object AppQuit(Session s, _CommonHeader hd, Req_App_Quit req)
		{
			Rpy_App_Quit rpy = Blank<Rpy_App_Quit>();
			SetRet(ref rpy, RET_OK);
			return rpy;
		}

		/// <summary>
		/// The 20 s keep-alive: counts the time played (the client does not wait for a reply).
		/// </summary>
		private static object TimeStamp(Session s, _CommonHeader hd, Ntf_TimeStamp ntf)
		{
			long now = Now;
			if (s.LastStamp != 0)
				s.Player.AccureTime += (int)Math.Min(60, now - s.LastStamp);
			s.LastStamp = now;
			return null;
		}

		private static object Sync(Session s, _CommonHeader hd, Req_C2S_Sync req)
		{
			Rpy_C2S_Sync rpy = Blank<Rpy_C2S_Sync>();
			rpy.iAccureTime = s.Player.AccureTime;
			return rpy;
		}

		/// <summary>
		/// Sets byRet of a reply whose type may or may not have one.
		/// </summary>
		private static void SetRet<T>(ref T rpy, byte ret)
		{
			object boxed = rpy;
			System.Reflection.FieldInfo field = typeof(T).GetField("byRet");
			if (field != null)
			{
				field.SetValue(boxed, ret);
				rpy = (T)boxed;
			}
		}
	}
}
