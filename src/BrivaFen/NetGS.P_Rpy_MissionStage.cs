/*
 * Handles reply RPCs from the game server over Nettention ProudNet for exploration attacks,
 * missions, weekday dungeons, stages, VIP, clear tickets, navigation, app quit, arena records,
 * icons, reset events and friend lists. Each handler first writes the arrival text, byRet and
 * other reply fields through SendLogMessage, then passes the reply, the common header and its
 * EnumRPCPID_GS id to the matching Recv_ method on the NetManager_GS singleton. The handlers share
 * no state beyond those two log methods and that singleton. Logging always runs before forwarding,
 * inside one try block, so an exception during logging means the reply never reaches
 * NetManager_GS. Every handler returns true, whether it succeeded or caught an exception, and none
 * of them reads remote or rmiContext.
 */
using UnityEngine;
using System;


using DG.Tweening;

namespace BrivaFen
{
	public partial class NetGS : MonoSingleton<NetGS>
    {
		/// <summary>
		/// Handles the reply that starts an exploration attack. It logs byRet, then one summary
		/// line for each matched card, followed by one line for each of that card's artifact PIDs,
		/// artifact enhance points and skill levels, and then forwards the reply. For example, 2
		/// cards that each have 3 artifacts, 3 enhance points and 4 skill levels produce 1 + 2 × (1
		/// + 3 + 3 + 4) = 23 log lines, so log volume grows with cards times their list lengths.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Start(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Atk_Start rpy )
		{
			try
			{
				string strLog = "Rpy_Explore_Atk_Start도착,로그확인";
				
				#region 로그
				// This overwrites the arrival text before it is sent, so only the byRet line goes
				// out first.
				strLog = "byRet:" + rpy.byRet;
				SendLogMessage(strLog);
				// The count is read once and shown in each line as "[i/count]", so a 3-card list
				// logs [0/3], [1/3] and [2/3].
				int iAllCount = rpy.lstMatchUser_CardList.Count;
				for (int i = 0; i < iAllCount; ++i)
				{
					SCard sCard = rpy.lstMatchUser_CardList[i];
					strLog = "["+i + "/" + iAllCount + "]카드,UID:" + sCard.lCard_UID + ",PID:" + sCard.iChar_PID +",byCharType:"+ sCard.byCharType+ ",iDeckInfo:" + sCard.iDeckInfo + ",iDeckLocationInfo:" + sCard.iDeckLocationInfo + ",byEvolution:" + sCard.byEvolution + ",byEnhance:" + sCard.byEnhance+ ",iExp:" + sCard.iExp +",아티팩트cnt:" + sCard.list_Artifact_PID.Count +",아티팩트강화포인트cnt:"+ sCard.list_Artifact_EnhancePoint .Count + ",스킬레벨cnt:" + sCard.list_Skill_Level.Count+ ",iSummonTrainExp:" + sCard.iSummonTrainExp + ",byTrainDeckPos:" + sCard.byTrainDeckPos;
					SendLogMessage(strLog);

					// The three per-card lists are logged separately and may differ in length.
					// icnt1 is reassigned before each loop, so each loop uses its own list's
					// count.
					int icnt1 = sCard.list_Artifact_PID .Count;
					for (int j = 0; j < icnt1; ++j)
					{
						int iAtrifact = sCard.list_Artifact_PID[j];
						strLog = "["+j + "/" + icnt1 + "]아티팩트,PID:" + iAtrifact;
						SendLogMessage(strLog);
					}

					icnt1 = sCard.list_Artifact_EnhancePoint.Count;
					for (int j = 0; j < icnt1; ++j)
					{
						int iEnhancePoint = sCard.list_Artifact_EnhancePoint[j];
						strLog = "["+j + "/" + icnt1 + "]아티팩트강화포인트:" + iEnhancePoint;
						SendLogMessage(strLog);
					}

					icnt1 = sCard.list_Skill_Level.Count;
					for (int j = 0; j < icnt1; ++j)
					{
						byte bySkillLv = sCard.list_Skill_Level[j];
						strLog = "["+j + "/" + icnt1 + "]스킬레벨:" + bySkillLv;
						SendLogMessage(strLog);
					}
				}
				#endregion

				// This is reached only if all the logging above completed without throwing;
				// otherwise control jumps to the catch and NetManager_GS never sees this reply.
				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_Atk_Start(rpy, Hd, (int)EnumRPCPID_GS.eP_Rpy_Explore_Atk_Start);
				
				return true;
			}
			catch(Exception e)
			{
				// The exception is logged, not rethrown, and control falls through to the final
				// return true, so the caller cannot tell a failed handler from a successful one by
				// its return value.
				string strErrorLog = "### P_Rpy_Explore_Atk_Start catch! e : "+e.ToString();
				SendLogErrorMessage( strErrorLog );
			}
			
			
			
			return true;
		}
		
		/// <summary>
		/// Handles the reply at the end of an exploration attack. It logs byRet together with
		/// byGamemodeResult, one line per reward item, and a status message chosen from byRet, then
		/// forwards the whole reply.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Finish(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Atk_Finish rpy )
		{
			try
			{
				string strLog = "Rpy_Explore_Atk_Finish도착,로그확인";
				
				#region 로그
				// No separator comes between the byRet value and the next label, so byRet 1 with
				// result 0 logs as "byRet:1byIsWin:0".
				strLog = "byRet:" + rpy.byRet+"byIsWin:"+rpy.byGamemodeResult;
				SendLogMessage(strLog);
				
				int iAllCount = rpy.lstReward_Item.Count;
				for (int i = 0; i < iAllCount; ++i)
				{
					// The reward is an SItem; only its UID, PID and quantity are logged.
					SItem sCard = rpy.lstReward_Item[i];
					strLog = "["+i + "/" + iAllCount + "]보상아이템,UID:" + sCard.lUID + ",PID:" + sCard.iPID +",iQty:"+sCard.iQty;
					SendLogMessage(strLog);
				}

				// Codes 0 through 9 replace strLog with a fixed message for that code. Any other
				// code takes the default branch, which appends a suffix to whatever strLog already
				// holds: the last reward line, or the byRet line when lstReward_Item is empty. For
				// example, byRet 12 with no rewards logs the "byRet:12byIsWin:…" text with the
				// suffix on its end.
				switch(rpy.byRet)
				{
				case 0:   strLog = ",실패."; break;
				case 1:   strLog = ",성공";  break;
				case 2:   strLog = ",실패, 유저정보를 찾을수 없다.공"; break;
				case 3:   strLog = ",실패 , 더이상 보유할수 없다."; break;
				case 4:   strLog = "탐사용 스테미너가 부족하다."; break;
				case 5:   strLog = "채광정보를 찾을 수 없습니다.."; break;
				case 6:   strLog = "약탈정보를 찾을 수 없습니다.."; break;
				case 7:   strLog = "채광이 완료되지 않았다."; break;
				case 8:   strLog = "채광할수 없습니다.."; break;
				case 9:   strLog = "채광중인 유저(약탈대상자)를 찾을 수 없습니다."; break;
				default: strLog += ",실패"; break;
				}

				SendLogMessage(strLog);
				#endregion

				// The reply is forwarded whatever byRet is, so NetManager_GS receives success and
				// failure codes alike and must tell them apart itself.
				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_Atk_Finish(rpy, Hd, (int)EnumRPCPID_GS.eP_Rpy_Explore_Atk_Finish);
				
				return true;
			}
			catch(Exception e)
			{
				string strErrorLog = "### P_Rpy_Explore_Atk_Finish catch! e : "+e.ToString();
				SendLogErrorMessage( strErrorLog );
			}
			
			
			
			return true;
		}

		/// <summary>
		/// Handles the mission list reply. It logs byRet and, for each entry, the mission's iPID,
		/// byState and iCurCount, then forwards the reply.
		/// </summary>
		public bool P_Rpy_MissionList(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_MissionList rpy )
		{
			try
			{
				string strLog = "Rpy_MissionList도착,로그확인";
				
				#region 로그
				SendLogMessage(strLog);
				strLog = "[Rpy_MissionList] byRet:" + rpy.byRet;
				SendLogMessage(strLog);

				int iAllCount = rpy.lstMissionList.Count;
				for (int i = 0; i < iAllCount; ++i)
				{
					Info_Mission.SMission_User sMission = rpy.lstMissionList[i];
					strLog = "["+i + "/" + iAllCount + "]Info_Mission.SUser_Mission, iPID:" + sMission.iPID + ",byState:" + sMission.byState + ",iCurCount:" + sMission.iCurCount;
					SendLogMessage(strLog);
				}
				#endregion

				Singleton<NetManager_GS>.instance.Recv_Rpy_MissionList(rpy, Hd, (int)EnumRPCPID_GS.eP_Rpy_MissionList);
				
				return true;
			}
			catch(Exception e)
			{
				string strErrorLog = "### P_Rpy_MissionList catch! e : "+e.ToString();
				SendLogErrorMessage( strErrorLog );
			}
			
			
			
			return true;
		}



		/// <summary>
		/// Handles the mission completion reply. It logs byRet, the mission PID, the user's
		/// experience and stamina, every reward item, and every entry in lstNextMission with its
		/// progress and requirement, then forwards the reply.
		/// </summary>
		public bool P_Rpy_MissionComplete( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_MissionComplete rpy )
		{
			try
			{
				string strLog = "Rpy_MissionComplete도착,로그확인";
				
				#region 로그
				SendLogMessage(strLog);
				// Labels and values are joined without separators, so for example iPid 1001
				// appears as " iPID1001".
				strLog = "[Rpy_MissionComplete] byRet:" + rpy.byRet
					+ " iPID" + rpy.iPid
					+ " iUserExp" + rpy.iUserExp
					+ " iUserStamina" + rpy.iUserStamina
					;
				SendLogMessage(strLog);
				
				int iAllCount = rpy.lst_Reward.Count;
				for (int i = 0; i < iAllCount; ++i)
				{
					SItem sMission = rpy.lst_Reward[i];
					strLog = "["+i + "/" + iAllCount + "]SItem, iPID:" + sMission.iPID
						+ "iQty:" + sMission.iQty
						+ "lUID:" + sMission.lUID;
					SendLogMessage(strLog);
				}
				
				// iAllCount is reused, taking the count of the second list before its loop.
				iAllCount = rpy.lstNextMission.Count;
				for (int i = 0; i < iAllCount; ++i)
				{
					Info_Mission.SMission_User sMission = rpy.lstNextMission[i];
					strLog = "["+i + "/" + iAllCount + "]SMission_User, iPID:" + sMission.iPID
						+ "iCurCount:" + sMission.iCurCount
						+ "iRequire:" + sMission.iRequire
						+ "byState:" + sMission.byState;
					SendLogMessage(strLog);
				}
				#endregion
				
				Singleton<NetManager_GS>.instance.Recv_Rpy_MissionComplete(rpy, Hd, (int)EnumRPCPID_GS.eP_Rpy_MissionComplete);
				
				return true;
			}
			catch(Exception e)
			{
				string strErrorLog = "### P_Rpy_MissionComplete catch! e : "+e.ToString();
				SendLogErrorMessage( strErrorLog );
			}
			
			
			
			return true;
		}

		/// <summary>
		/// Handles the weekday dungeon info reply. It logs byRet and, for each dungeon entry, its
		/// game mode byte and clear count, then forwards the reply.
		/// </summary>
		public bool P_Rpy_WeekDay_Dungeon_Info( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_WeekDay_Dungeon_Info rpy )
		{
			try
			{
				string strLog = "P_Rpy_WeekDay_Dungeon_Info도착,로그확인";
				
				#region 로그
				SendLogMessage(strLog);
				strLog = "[P_Rpy_WeekDay_Dungeon_Info] byRet:" + rpy.byRet;
				SendLogMessage(strLog);
				
				int iAllCount = rpy.listSWday_Dungeon.Count;
				for (int i = 0; i < iAllCount; ++i)
				{
					SWeekday_Dungeon sMission = rpy.listSWday_Dungeon[i];
					strLog = "["+i + "/" + iAllCount + "]SWeekday_Dungeon, byGameMode:" + sMission.byGameMode
						+ "byClear_Count:" + sMission.byClear_Count;
					SendLogMessage(strLog);
				}
				#endregion
				
				Singleton<NetManager_GS>.instance.Recv_Rpy_WeekDay_Dungeon_Info(rpy, Hd, (int)EnumRPCPID_GS.eP_Rpy_WeekDay_Dungeon_Info);
				
				return true;
			}
			catch(Exception e)
			{
				string strErrorLog = "### P_Rpy_WeekDay_Dungeon_Info catch! e : "+e.ToString();
				SendLogErrorMessage( strErrorLog );
			}
			
			
			
			return true;
		}

		/// <summary>
		/// Handles the stage reply. It logs the paging counters, then normal stages and hero
		/// stages, then forwards the reply. Hero stage entries keep their stage fields inside
		/// tStateState and add byResetTryCnt.
		/// </summary>
		public bool P_Rpy_Stage( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Stage rpy )
		{
			try
			{
				string strLog = "P_Rpy_Stage도착,로그확인";
				
				#region 로그
				SendLogMessage(strLog);
				strLog = "[P_Rpy_Stage] byRet:" + rpy.byRet
					+ ", iPageCurCount:" + rpy.iPageCurCount
					+ ", iPageMaxCount:" + rpy.iPageMaxCount;
				SendLogMessage(strLog);

				// Count is re-read on each pass here rather than cached. The label text "[i]" is a
				// literal, so every line shows "listNormalStage[i]" and not the index number.
				for (int i = 0; i < rpy.listNormalStage.Count; ++i)
				{
					strLog = "listNormalStage[i] pid:" + rpy.listNormalStage[i].iStage_PID
						+ "clear_count:" + rpy.listNormalStage[i].byClear_Count
						+ "star_count:" + rpy.listNormalStage[i].byStar_Count;
					
					SendLogMessage(strLog);
				}

				// For hero stages, PID, clear count and star count come from the nested
				// tStateState and only byResetTryCnt is read from the entry itself.
				for (int i = 0; i < rpy.listHeroStage.Count; ++i)
				{
					strLog = "listHeroStage[i] pid:" + rpy.listHeroStage[i].tStateState.iStage_PID
						+ "clear_count:" + rpy.listHeroStage[i].tStateState.byClear_Count
						+ "star_count:" + rpy.listHeroStage[i].tStateState.byStar_Count
						+ "byResetTryCnt:" + rpy.listHeroStage[i].byResetTryCnt;
					
					SendLogMessage(strLog);
				}
				#endregion
				
				Singleton<NetManager_GS>.instance.Recv_Rpy_Stage(rpy, Hd, (int)EnumRPCPID_GS.eP_Rpy_Stage);
				
				return true;
			}
			catch(Exception e)
			{
				string strErrorLog = "### P_Rpy_Stage catch! e : "+e.ToString();
				SendLogErrorMessage( strErrorLog );
			}
			
			
			
			return true;
		}
		
		/// <summary>
		/// Handles the VIP reply. It logs byRet, the VIP type, use count, two value fields and
		/// iGoldBuyCritical on one line, then forwards the reply; this reply has no lists.
		/// </summary>
		public bool P_Rpy_VIP( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_VIP rpy )
		{
			try
			{
				string strLog = "P_Rpy_VIP도착,로그확인";

				SendLogMessage(strLog);
				strLog = "[P_Rpy_VIP] byRet:" + rpy.byRet+"byVIPType"+ rpy.byVIPType+"iUse_Count"+ rpy.iUse_Count+"iValue1"+ rpy.iValue1+"iValue2"+ rpy.iValue2+"iGoldBuyCritical"+ rpy.iGoldBuyCritical;
				SendLogMessage(strLog);
				
				Singleton<NetManager_GS>.instance.Recv_Rpy_VIP(rpy, Hd, (int)EnumRPCPID_GS.eP_Rpy_VIP);
				
				return true;
			}
			catch(Exception e)
			{
				string strErrorLog = "### P_Rpy_VIP catch! e : "+e.ToString();
				SendLogErrorMessage( strErrorLog );
			}
			
			
			
			return true;
		}
		
		/// <summary>
		/// Handles the clear ticket reply. It logs one summary line with the stage, game mode,
		/// remaining clears, ticket counts, gold, experience, stamina, shop end times, ticket timer
		/// and guild coin, then every dropped item, then forwards the reply.
		/// </summary>
		public bool P_Rpy_ClearTicket( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_ClearTicket rpy )
		{
			try
			{
				string strLog = "P_Rpy_ClearTiecket도착,로그확인";

				SendLogMessage(strLog);
				strLog = "[P_Rpy_ClearTiecket] byRet:" + rpy.byRet
					+ "iStage_PID" + rpy.iStage_PID
					+ "byRemain_ClearCnt" + rpy.byRemain_ClearCnt
					+ "byGameMode" + rpy.byGameMode
					+ "byClearTicketCnt" + rpy.byClearTicketCnt
					+ "iGold" + rpy.iGold
					+ "iUserExp" + rpy.iUserExp
					+ "iStamina" + rpy.iStamina
					+ "lHiddenEndTime" + rpy.lHiddenEndTime
					+ "lBlackEndTime" + rpy.lBlackEndTime
					+ "iClearTicket" + rpy.iClearTicket
					+ "lClearTicketNextTime" + rpy.lClearTicketNextTime
					+ "lMyGuildCoin" + rpy.lMyGuildCoin
					;
				SendLogMessage(strLog);

				// Uses a two-level loop: each listDrop_Item entry carries its own listReward_Item,
				// and one line is logged per item. For example, 2 drops with 3 items each give 6
				// lines, and a drop with an empty item list logs nothing.
				int icnt = rpy.listDrop_Item.Count;
				for (int i = 0; i < icnt; ++i)
				{
					SReward_ClearTicket reward = rpy.listDrop_Item[i];
					int icnt2 = reward.listReward_Item.Count;
					for(int j = 0; j < icnt2; ++j)
                    {
						// Items are indexed again through rpy.listDrop_Item[i] instead of the
						// local reward, which refers to the same entry.
						strLog = "[listDrop_Item]lUID:" + rpy.listDrop_Item[i].listReward_Item[j].lUID 
							+ "iPID:" + rpy.listDrop_Item[i].listReward_Item[j].iPID 
							+ "iQty:" + rpy.listDrop_Item[i].listReward_Item[j].iQty;
						SendLogMessage(strLog);
					}
				}

				Singleton<NetManager_GS>.instance.Recv_Rpy_ClearTicket(rpy, Hd, (int)EnumRPCPID_GS.eP_Rpy_ClearTicket);
				
				return true;
			}
			catch(Exception e)
			{
				string strErrorLog = "### P_Rpy_VIP catch! e : "+e.ToString();
				SendLogErrorMessage( strErrorLog );
			}
			
			
			
			return true;
		}

		/// <summary>
		/// Handles the navigation completion reply. It logs byRet and iNevi_PID on one line, then
		/// forwards the reply.
		/// </summary>
		public bool P_Rpy_Navigation_Comp( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Navigation_Comp rpy )
		{
			try
			{
				string strLog = "P_Rpy_Navigation_Comp도착,로그확인";
				SendLogMessage(strLog);
				strLog = "[P_Rpy_ClearTiecket] byRet:" + rpy.byRet
					+ "iNevi_PID" + rpy.iNevi_PID
					;
				SendLogMessage(strLog);
				
				Singleton<NetManager_GS>.instance.Recv_Rpy_Navigation_Comp(rpy, Hd, (int)EnumRPCPID_GS.eP_Rpy_Navigation_Comp);
				
				return true;
			}
			catch(Exception e)
			{
				string strErrorLog = "### P_Rpy_Navigation_Comp catch! e : "+e.ToString();
				SendLogErrorMessage( strErrorLog );
			}
			
			
			
			return true;
		}

		/// <summary>
		/// Handles the app quit reply. It logs only byRet before forwarding; any quit behaviour
		/// belongs to Recv_Rpy_App_Quit.
		/// </summary>
		public bool P_Rpy_App_Quit( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_App_Quit rpy )
		{
			try
			{
				string strLog = "P_Rpy_App_Quit도착,로그확인";
				SendLogMessage(strLog);
				strLog = "[P_Rpy_App_Quit] byRet:" + rpy.byRet;
				SendLogMessage(strLog);
				
				Singleton<NetManager_GS>.instance.Recv_Rpy_App_Quit(rpy, Hd, (int)EnumRPCPID_GS.eP_Rpy_App_Quit);
				
				return true;
			}
			catch(Exception e)
			{
				string strErrorLog = "### P_Rpy_App_Quit catch! e : "+e.ToString();
				SendLogErrorMessage( strErrorLog );
			}
			
			
			
			return true;
		}

		/// <summary>
		/// Handles the arena record reply. It logs byRet, then one line per record with its win
		/// flag, card and frame icons, added and total arena points, registration time, enemy name
		/// and byTear, then forwards the reply.
		/// </summary>
		public bool P_Rpy_Arena_Record( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_Record rpy )
		{
			try
			{
				string strLog = "P_Rpy_Arena_Record도착,로그확인";
				SendLogMessage(strLog);
				strLog = "[P_Rpy_Arena_Record] byRet:" + rpy.byRet;
				SendLogMessage(strLog);

				int icnt = rpy.lst_ArenaRecord.Count;
				for(int i = 0; i < icnt; ++i)
                {

					strLog = "lst_ArenaRecord [ " + i + " ]  byWin:" + rpy.lst_ArenaRecord[i].byWin 
						+ "  iCardIcon:"+ rpy.lst_ArenaRecord[i].iCardIcon 
						+ "  iFrameIcon:"+ rpy.lst_ArenaRecord[i].iFrameIcon 
						+ "  iAddPoint:"+ rpy.lst_ArenaRecord[i].iAddPoint 
						+ "  lArenaPoint:" + rpy.lst_ArenaRecord[i].lArenaPoint 
						+ "  lRegTime:"+ rpy.lst_ArenaRecord[i].lRegTime 
						+ "  szEnemyName:" + rpy.lst_ArenaRecord[i].szEnemyName 
						+" byTear:" + rpy.lst_ArenaRecord[i].byTear
						;
					SendLogMessage(strLog);

				}
				

				Singleton<NetManager_GS>.instance.Recv_Rpy_Arena_Record(rpy, Hd, (int)EnumRPCPID_GS.eP_Rpy_Arena_Record);
				
				return true;
			}
			catch(Exception e)
			{
				string strErrorLog = "### P_Rpy_Arena_Record catch! e : "+e.ToString();
				SendLogErrorMessage( strErrorLog );
			}
			
			
			return true;
		}

		/// <summary>
		/// Handles the icon list reply. It sends the arrival and byRet lines, reads the character
		/// icon and frame icon lists, then forwards the reply.
		/// </summary>
		public bool P_Rpy_Icon_List(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Icon_List rpy)
		{
			try
			{
				string strLog = "P_Rpy_Icon_List도착,로그확인";
				SendLogMessage(strLog);
				strLog = "[P_Rpy_Icon_List] byRet:" + rpy.byRet;
				SendLogMessage(strLog);

				int icnt = rpy.lstCharIcon.Count;
				for (int i = 0; i < icnt; ++i)
				{

					strLog = "lstCharIcon [ " + i + " ]  byIndex:" + rpy.lstCharIcon[i].byIndex
						+ "  iPID:" + rpy.lstCharIcon[i].iPID
						;
				}
				icnt = 0;
				icnt = rpy.lstFrameIcon.Count;
				for (int i = 0; i < icnt; ++i)
				{

					strLog = "lstCharIcon [ " + i + " ]  byIndex:" + rpy.lstFrameIcon[i].byIndex
						+ "  iPID:" + rpy.lstFrameIcon[i].iPID
						;
				}


				Singleton<NetManager_GS>.instance.Recv_Rpy_Icon_List(rpy, Hd, (int)EnumRPCPID_GS.eP_Rpy_Icon_List);

				return true;
			}
			catch (Exception e)
			{
				string strErrorLog = "### P_Rpy_Icon_List catch! e : " + e.ToString();
				SendLogErrorMessage(strErrorLog);
			}


			return true;
		}
		
		/// <summary>
		/// Handles the reply to an icon change. It logs byRet, the icon type and the new PID, then
		/// forwards the reply.
		/// </summary>
		public bool P_Rpy_Icon_Change(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Icon_Change rpy)
		{
			try
			{
				string strLog = "P_Rpy_Icon_Change도착,로그확인";

				SendLogMessage(strLog);
				strLog = "[P_Rpy_Icon_Change] byRet:" + rpy.byRet
					+ " byIconType:" + rpy.byIconType
					+ "  iPID:" + rpy.iPID
					;
				SendLogMessage(strLog);


				Singleton<NetManager_GS>.instance.Recv_Rpy_Icon_Change(rpy, Hd, (int)EnumRPCPID_GS.eP_Rpy_Icon_Change);

				return true;
			}
			catch (Exception e)
			{
				string strErrorLog = "### P_Rpy_Icon_Change catch! e : " + e.ToString();
				SendLogErrorMessage(strErrorLog);
			}




			return true;
		}
		
		/// <summary>
		/// Handles the reset event reply. It logs byRet, iAccureTime and every per-feature counter
		/// on one line, covering skill point, stamina, explore stamina and clear ticket purchases,
		/// arena resets, each market's refresh count and guild donations, then forwards the reply.
		/// </summary>
		public bool P_Rpy_ResetEvent(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_ResetEvent rpy)
		{
			try
			{
				string strLog = "P_Rpy_ResetEvent도착,로그확인";

				SendLogMessage(strLog);
				strLog = "[P_Rpy_ResetEvent] " 
					+ " byRet:" + rpy.byRet
					+ " iAccureTime:" + rpy.iAccureTime
					+ " iBuySkillPointCnt:" + rpy.iBuySkillPointCnt
					+ " iBuyStaminaCnt:" + rpy.iBuyStaminaCnt
					+ " iReset_ArenaTryCnt:" + rpy.iReset_ArenaTryCnt
					+ " iBuyExploreStaminaCnt:" + rpy.iBuyExploreStaminaCnt
					+ " iBuyClearTicketCnt:" + rpy.iBuyClearTicketCnt
					+ " iMarket_Arena_Refresh_Cnt:" + rpy.iMarket_Arena_Refresh_Cnt
					+ " iMarket_Black_Refresh_Cnt:" + rpy.iMarket_Black_Refresh_Cnt
					+ " iMarket_Hidden_Refresh_Cnt:" + rpy.iMarket_Hidden_Refresh_Cnt
					+ " iMarket_Normal_Refresh_Cnt:" + rpy.iMarket_Normal_Refresh_Cnt
					+ " iMarket_War_Refresh_Cnt:" + rpy.iMarket_War_Refresh_Cnt
					+ " iMarket_Guild_Refresh_Cnt:" + rpy.iMarket_Guild_Refresh_Cnt
					+ " byGuildDonateTryCnt:" + rpy.byGuildDonateTryCnt
					;
				SendLogMessage(strLog);


				Singleton<NetManager_GS>.instance.Recv_Rpy_ResetEvent(rpy, Hd, (int)EnumRPCPID_GS.eP_Rpy_ResetEvent);

				return true;
			}
			catch (Exception e)
			{
				string strErrorLog = "### P_Rpy_ResetEvent catch! e : " + e.ToString();
				SendLogErrorMessage(strErrorLog);
			}




			return true;
		}

		/// <summary>
		/// Handles the player's friend list reply. It logs paging and refresh info with the
		/// player's own soldier from sSoldierInfo, then one line per friend, then forwards the
		/// reply.
		/// </summary>
		public bool P_Rpy_Friend_My_List(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_My_List rpy)
        {
			try
			{
				string strLog = "P_Rpy_Friend_My_List도착,로그확인";
				SendLogMessage(strLog);
				// The soldier fields logged here come from the reply's own sSoldierInfo and not
				// from a friend entry.
				strLog = "[P_Rpy_Friend_My_List] byRet:" + rpy.byRet 
					+ " byRefresh:"+ rpy.byRefresh 
					+ " iPageCurCnt:"+ rpy.iPageCurCnt
					+ " iPageMaxCnt:" + rpy.iPageMaxCnt
					+ " lSoldierCard_UID:" + rpy.sSoldierInfo.lSoldierCard_UID
					+ " iChar_PID:" + rpy.sSoldierInfo.iChar_PID
					+ " iExp:" + rpy.sSoldierInfo.iExp
					+ " byEvolution:" + rpy.sSoldierInfo.byEvolution
					+ " byEnhance:" + rpy.sSoldierInfo.byEnhance
					;
				SendLogMessage(strLog);

				int icnt = rpy.lstMyFriend.Count;
				for (int i = 0; i < icnt; ++i)
                {
					// Profile fields come from the friend entry's sFriend, the soldier icon from
					// sFriend.sSoldierIcon, and the three timing fields from the entry itself.
					// Those timing fields are byte-named but logged under l-prefixed labels.
					strLog = "[lstMyFriend][" + i + "]lUserNo:" + rpy.lstMyFriend[i].sFriend.lUserNo
						+ " strUserName:" + rpy.lstMyFriend[i].sFriend.strUserName 
						+ " iUserLevel:" + rpy.lstMyFriend[i].sFriend.iUserLevel 
						+ " iPID_CharIcon:" + rpy.lstMyFriend[i].sFriend.iPID_CharIcon 
						+ " iPID_FrameIcon:" + rpy.lstMyFriend[i].sFriend.iPID_FrameIcon 
						+ " lLastLoginTime:" + rpy.lstMyFriend[i].sFriend.lLastLoginTime 
						+ " lSoldierCard_UID:" + rpy.lstMyFriend[i].sFriend.sSoldierIcon.lSoldierCard_UID 
						+ " iChar_PID:" + rpy.lstMyFriend[i].sFriend.sSoldierIcon.iChar_PID 
						+ " iExp:" + rpy.lstMyFriend[i].sFriend.sSoldierIcon.iExp 
						+ " byEvolution:" + rpy.lstMyFriend[i].sFriend.sSoldierIcon.byEvolution 
						+ " byEnhance:" + rpy.lstMyFriend[i].sFriend.sSoldierIcon.byEnhance

						+ " lLastGameTime:" + rpy.lstMyFriend[i].byLastGameTime 
						+ " lLastRecvTime:" + rpy.lstMyFriend[i].byLastRecvTime 
						+ " lLastSendTime:" + rpy.lstMyFriend[i].byLastSendTime 
						;
					SendLogMessage(strLog);
				}

				// The reply is forwarded only after every friend line has been logged without an
				// exception.
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_My_List(rpy, Hd, (int)EnumRPCPID_GS.eP_Rpy_Friend_My_List);

				return true;
			}
			catch (Exception e)
			{
				string strErrorLog = "### P_Rpy_Friend_My_List catch! e : " + e.ToString();
				SendLogErrorMessage(strErrorLog);
			}

			return true;
		}
	}
}
