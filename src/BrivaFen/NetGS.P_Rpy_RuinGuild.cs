/*
 * Handles server replies for farm exploration, ruin mode and guild features as part of the NetGS
 * singleton. Each handler gets a reply object from the Proud RMI layer and writes its fields to
 * the log through SendLogMessage. It then passes the reply, its header and a fixed integer to the
 * matching Recv method on NetManager_GS.instance. Logging runs before forwarding, so an exception
 * while building a log line skips the forward. Any exception is caught and logged with
 * SendLogErrorMessage, and the handler still returns true; none of the handlers read the remote or
 * rmiContext parameters.
 */
using UnityEngine;

//proud
using Nettention.Proud;

//gamedefine
using System;

using UnityEngine.SceneManagement;


namespace BrivaFen
{
	public partial class NetGS : MonoSingleton<NetGS> {
	
		/// <summary>
		/// Logs every farm user in the reply, each followed by that user's matched characters, then
		/// forwards the reply with the value 6074. The log lines are written in list order, so a
		/// user's characters always come right after that user's summary line.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Lookup( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Farm_Lookup rpy)
		{
			try
			{
				string log = "P_Rpy_Explore_Farm_Lookup도착,로그확인";
				SendLogMessage(log);
				
				//필드 보유 캐릭터 갯수+리스트
				int lstFarmUser_cnt = rpy.lstFarmUser.Count;
				// The count is read once before the loop. Each user produces one self-contained
				// line prefixed with its position, so with two users the first line starts
				// "[0/2]bySlotNum:".
				for(int i = 0; i < lstFarmUser_cnt; i++)
				{
					log = "["+i+"/"+lstFarmUser_cnt+"]"+"bySlotNum:"+rpy.lstFarmUser[i].bySlotNum+",User_UID:"+rpy.lstFarmUser[i].lUser_UID+",strName:"+rpy.lstFarmUser[i].strName+",iExp:"+rpy.lstFarmUser[i].iExp+",Battle_Power:"+rpy.lstFarmUser[i].iBattle_Power+",FarmType:"+rpy.lstFarmUser[i].byExplore_FarmType+",FarmTime:"+rpy.lstFarmUser[i].byExplore_FarmTime+",iWin_Value:"+rpy.lstFarmUser[i].iWin_Value+",iLose_Value:"+rpy.lstFarmUser[i].iLose_Value+",iRemainTime:"+rpy.lstFarmUser[i].iFarmEndTime+",iValue:"+rpy.lstFarmUser[i].iValue+",iValuePerHour:"+rpy.lstFarmUser[i].iValuePerHour;
					SendLogMessage(log);
					// Inner loop over the current user's matched characters. Each character gets
					// its own SendLogMessage call rather than being joined into one string.
					int lstFarmMatchChar_cnt = rpy.lstFarmUser[i].lstFarmMatchChar.Count;
					for(int j = 0; j < lstFarmMatchChar_cnt; j++)
					{
						// The entry is held in temp so its nested sMatchChar_State can supply iHP
						// and iEnergy alongside the character's own PID, exp, evolution and
						// enhance values.
						SFarmChar temp = rpy.lstFarmUser[i].lstFarmMatchChar[j];
						log = "["+j+"/"+lstFarmUser_cnt+"]"+"iChar_PID:"+temp.iChar_PID+",iExp:"+temp.iExp+",byEvolution:"+temp.byEvolution+",byEnhance:"+temp.byEnhance+",iHP:"+temp.sMatchChar_State.iHP+",iEnergy:"+temp.sMatchChar_State.iEnergy;
						SendLogMessage(log);
					}
				}

				//넘겨주기
				NetManager_GS.instance.Recv_Rpy_Explore_Farm_Lookup(rpy, Hd, 6074);
				
				
			}
			catch (Exception e)
			{
				// ToString on the exception includes its type, message and stack trace, so the
				// error log shows where building a line or forwarding failed.
				string stringError = "### P_Rpy_Explore_Farm_Lookup catch! e : " + e.ToString();
				SendLogErrorMessage(stringError);
			}

			// Returns true even after a caught exception, so the caller gets the same result
			// whether or not the reply was forwarded.
			return true;
		}
		
		/// <summary>
		/// Logs the player's ruin state, then forwards it with 6075. The state is the summary
		/// fields, the guardian stage list and three card decks.
		/// </summary>
		public bool P_Rpy_Ruin_My_Info( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Ruin_My_Info rpy)
		{
			try
			{
				string log = "Rpy_Ruin_My_Info도착,로그확인";
				SendLogMessage(log);
				// A single summary line joins byRet with the user number, game mode, reward flag
				// and end time from sRuinInfo.
				log = "[Rpy_Ruin_My_Info] byRet:" + rpy.byRet + " sRuinInfo.lUserNo: " + rpy.sRuinInfo.lUserNo + " sRuinInfo.byGameMode: " + rpy.sRuinInfo.byGameMode + " sRuinInfo.byReward: " + rpy.sRuinInfo.byReward
					  + " sRuinInfo.lEndTime: " + rpy.sRuinInfo.lEndTime;
				SendLogMessage(log);
				
				//sRuinInfo.lstRuinGuardian
				log = "[Rpy_Ruin_My_Info][sRuinInfo.lstRuinGuardian]";
				// All guardian entries are appended to one string and sent with one log call. An
				// empty list therefore still logs the bracketed header alone.
				for(int i = 0; i < rpy.sRuinInfo.lstRuinGuardian.Count; i++)
				{
					log = log + "[" + i + "][PID]" + rpy.sRuinInfo.lstRuinGuardian[i].iStagePID + "[Complete]" + rpy.sRuinInfo.lstRuinGuardian[i].byComplete;
				}
				SendLogMessage(log);
				
				//Rpy_Ruin_My_Info.Card_Deck_1 (Array of int64)
				log = "[Rpy_Ruin_My_Info.Card_Deck_1] iCard_PID: ";
				// Each card PID is appended with its index and a trailing comma. Cards 11 and 12
				// give "[0]11,[1]12,". Deck 1 has no colon after the index, while decks 2 and 3
				// use "[0]:".
				for( int i = 0; i < rpy.sRuinInfo.lstCard_Deck_1.Count; i++)
				{
					log += "[" + i + "]" + rpy.sRuinInfo.lstCard_Deck_1[i] + ",";
				}
				SendLogMessage(log);
				
				//Rpy_Ruin_My_Info.Card_Deck_2 (Array of int64)
				log = string.Empty;
				log = "[Rpy_Ruin_My_Info.Card_Deck_2] iCard_PID: ";
				// Deck 2 is built the same way as deck 1, but with a colon between the index and
				// the PID.
				for( int i = 0; i < rpy.sRuinInfo.lstCard_Deck_2.Count; i++)
				{
					log += "[" + i + "]:" + rpy.sRuinInfo.lstCard_Deck_2[i] + ",";
				}
				SendLogMessage(log);
				
				//Rpy_Ruin_My_Info.Card_Deck_3 (Array of int64)
				log = string.Empty;
				log = "[Rpy_Ruin_My_Info.Card_Deck_3] iCard_PID: ";
				// Deck 3 follows the same pattern as deck 2 and ends the deck logging before the
				// forward.
				for( int i = 0; i < rpy.sRuinInfo.lstCard_Deck_3.Count; i++)
				{
					log += "[" + i + "]:" + rpy.sRuinInfo.lstCard_Deck_3[i] + ",";
				}
				SendLogMessage(log);

				
				//넘겨주기
				NetManager_GS.instance.Recv_Rpy_Ruin_My_Info(rpy, Hd, 6075);
				
				
			}
			catch (Exception e)
			{
				string stringError = "### P_Rpy_Ruin_My_Info catch! e : " + e.ToString();
				SendLogErrorMessage(stringError);
			}

			return true;
		}
		
		/// <summary>
		/// Logs the ruin state returned when an attack starts, then forwards it with 6076. The
		/// layout matches the my-info handler, plus the slot number. The summary line is tagged
		/// "[P_Rpy_Ruin_My_Info]", so searching logs by that tag matches both handlers.
		/// </summary>
		public bool P_Rpy_Ruin_Attack_Start( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Ruin_Attack_Start rpy)
		{
			try
			{
				string log = "P_Rpy_Ruin_Attack_Start도착,로그확인";
				SendLogMessage(log);
				log = "[P_Rpy_Ruin_My_Info] byRet:" + rpy.byRet + " bySlotNum: " + rpy.bySlotNum + " sRuinInfo.lUserNo: " + rpy.sRuinInfo.lUserNo + " sRuinInfo.byGameMode: " + rpy.sRuinInfo.byGameMode + " sRuinInfo.byReward: " + rpy.sRuinInfo.byReward
					  + " sRuinInfo.lEndTime: " + rpy.sRuinInfo.lEndTime;
				SendLogMessage(log);
				
				//sRuinInfo.lstRuinGuardian
				log =  "[Rpy_Ruin_Attack_Start][sRuinInfo.lstRuinGuardian]";
				// Guardian stage PIDs and completion flags are joined into one log line, in the
				// same format as the other ruin handlers.
				for(int i = 0; i < rpy.sRuinInfo.lstRuinGuardian.Count; i++)
				{
					log = log + "[" + i + "][PID]" + rpy.sRuinInfo.lstRuinGuardian[i].iStagePID + "[Complete]" + rpy.sRuinInfo.lstRuinGuardian[i].byComplete;
				}
				SendLogMessage(log);
				
				//Rpy_Ruin_Attack_Start.Card_Deck_1 (Array of int64)
				log = "[Rpy_Ruin_Attack_Start.Card_Deck_1] iCard_PID: ";
				// The three deck loops produce comma-terminated index and PID pairs, one log line
				// per deck.
				for( int i = 0; i < rpy.sRuinInfo.lstCard_Deck_1.Count; i++)
				{
					log += "[" + i + "]" + rpy.sRuinInfo.lstCard_Deck_1[i] + ",";
				}
				SendLogMessage(log);
				
				//Rpy_Ruin_Attack_Start.Card_Deck_2 (Array of int64)
				log = string.Empty;
				log = "[Rpy_Ruin_Attack_Start.Card_Deck_2] iCard_PID: ";
				for( int i = 0; i < rpy.sRuinInfo.lstCard_Deck_2.Count; i++)
				{
					log += "[" + i + "]:" + rpy.sRuinInfo.lstCard_Deck_2[i] + ",";
				}
				SendLogMessage(log);
				
				//Rpy_Ruin_Attack_Start.Card_Deck_3 (Array of int64)
				log = string.Empty;
				log = "[Rpy_Ruin_Attack_Start.Card_Deck_3] iCard_PID: ";
				for( int i = 0; i < rpy.sRuinInfo.lstCard_Deck_3.Count; i++)
				{
					log += "[" + i + "]:" + rpy.sRuinInfo.lstCard_Deck_3[i] + ",";
				}
				SendLogMessage(log);
				
				//넘겨주기
				NetManager_GS.instance.Recv_Rpy_Ruin_Attack_Start(rpy, Hd, 6076);

			}
			catch (Exception e)
			{
				string stringError = "### P_Rpy_Ruin_Attack_Start catch! e : " + e.ToString();
				SendLogErrorMessage(stringError);
			}

			return true;
		}
		
		/// <summary>
		/// Logs the ruin state returned when an attack finishes, then forwards it with 6077. The
		/// summary line labels byGamemodeResult as "byIsWin", so that field appears under that name
		/// in the logs.
		/// </summary>
		public bool P_Rpy_Ruin_Attack_Finish( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Ruin_Attack_Finish rpy)
		{
			try
			{
				string log = "P_Rpy_Ruin_Attack_Finish도착,로그확인";
				SendLogMessage(log);
				log = "[P_Rpy_Ruin_Attack_Finish] byRet:" + rpy.byRet + " bySlotNum: " + rpy.bySlotNum + " byIsWin: " + rpy.byGamemodeResult + " sRuinInfo.lUserNo: " + rpy.sRuinInfo.lUserNo + " sRuinInfo.byGameMode: " + rpy.sRuinInfo.byGameMode + " sRuinInfo.byReward: " + rpy.sRuinInfo.byReward
					  + " sRuinInfo.lEndTime: " + rpy.sRuinInfo.lEndTime;
				SendLogMessage(log);
				
				//sRuinInfo.lstRuinGuardian
				log = "[Rpy_Ruin_Attack_Finish][sRuinInfo.lstRuinGuardian]";
				// Same guardian list format as the start and my-info handlers, so the state before
				// and after an attack can be compared line by line.
				for(int i = 0; i < rpy.sRuinInfo.lstRuinGuardian.Count; i++)
				{
					log = log + "[" + i + "][PID]" + rpy.sRuinInfo.lstRuinGuardian[i].iStagePID + "[Complete]" + rpy.sRuinInfo.lstRuinGuardian[i].byComplete;
				}
				SendLogMessage(log);
				
				//Rpy_Ruin_Attack_Finish.Card_Deck_1 (Array of int64)
				log = "[Rpy_Ruin_Attack_Finish.Card_Deck_1] iCard_PID: ";
				// Deck logging matches the other ruin handlers: deck 1 has no colon after the
				// index, and decks 2 and 3 have one.
				for( int i = 0; i < rpy.sRuinInfo.lstCard_Deck_1.Count; i++)
				{
					log += "[" + i + "]" + rpy.sRuinInfo.lstCard_Deck_1[i] + ",";
				}
				SendLogMessage(log);
				
				//Rpy_Ruin_Attack_Finish.Card_Deck_2 (Array of int64)
				log = string.Empty;
				log = "[Rpy_Ruin_Attack_Finish.Card_Deck_2] iCard_PID: ";
				for( int i = 0; i < rpy.sRuinInfo.lstCard_Deck_2.Count; i++)
				{
					log += "[" + i + "]:" + rpy.sRuinInfo.lstCard_Deck_2[i] + ",";
				}
				SendLogMessage(log);
				
				//Rpy_Ruin_Attack_Finish.Card_Deck_3 (Array of int64)
				log = string.Empty;
				log = "[Rpy_Ruin_Attack_Finish.Card_Deck_3] iCard_PID: ";
				for( int i = 0; i < rpy.sRuinInfo.lstCard_Deck_3.Count; i++)
				{
					log += "[" + i + "]:" + rpy.sRuinInfo.lstCard_Deck_3[i] + ",";
				}
				SendLogMessage(log);
				
				//넘겨주기
				NetManager_GS.instance.Recv_Rpy_Ruin_Attack_Finish(rpy, Hd, 6077);

			}
			catch (Exception e)
			{
				string stringError = "### P_Rpy_Ruin_Attack_Finish catch! e : " + e.ToString();
				SendLogErrorMessage(stringError);
			}

			return true;
		}
				
		/// <summary>
		/// Logs the three reward item lists from a ruin reward reply, one line per list, then
		/// forwards the reply with 6078.
		/// </summary>
		public bool P_Rpy_Ruin_Reward( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Ruin_Reward rpy)
		{
			try
			{
				string log = "P_Rpy_Ruin_Reward도착,로그확인";
				SendLogMessage(log);
				log = "[P_Rpy_Ruin_Reward] byRet:" + rpy.byRet;
				SendLogMessage(log);
				
				//Rpy_Ruin_Reward.lstRewardItem1 (Array of SItem)
				log = "[Rpy_Ruin_Reward][lstRewardItem1]";
				// Each item adds its index, UID, PID and quantity to the list's single line. An
				// empty list logs only its header.
				int lstRewardItem1_cnt = rpy.lstRewardItem1.Count;
				for( int i = 0; i < lstRewardItem1_cnt; i++)
				{
					log = log + "[" + i + "][UID]" + rpy.lstRewardItem1[i].lUID + "[PID]" + rpy.lstRewardItem1[i].iPID + "[iQty]" + rpy.lstRewardItem1[i].iQty;
				}
				SendLogMessage(log);
				
				//Rpy_Ruin_Reward.lstRewardItem2 (Array of SItem)
				log = "[Rpy_Ruin_Reward][lstRewardItem2]";
				// The second reward list uses the same one-line format as the first.
				int lstRewardItem2_cnt = rpy.lstRewardItem2.Count;
				for( int i = 0; i < lstRewardItem2_cnt; i++)
				{
					log = log + "[" + i + "][UID]" + rpy.lstRewardItem2[i].lUID + "[PID]" + rpy.lstRewardItem2[i].iPID + "[iQty]" + rpy.lstRewardItem2[i].iQty;
				}
				SendLogMessage(log);
				
				//Rpy_Ruin_Reward.lstRewardItem3 (Array of SItem)
				log = "[Rpy_Ruin_Reward][lstRewardItem3]";
				// The third reward list ends the reward logging; the forward follows only if all
				// three lists were read without an exception.
				int lstRewardItem3_cnt = rpy.lstRewardItem3.Count;
				for( int i = 0; i < lstRewardItem3_cnt; i++)
				{
					log = log + "[" + i + "][UID]" + rpy.lstRewardItem3[i].lUID + "[PID]" + rpy.lstRewardItem3[i].iPID + "[iQty]" + rpy.lstRewardItem3[i].iQty;
				}
				SendLogMessage(log);
				
				//넘겨주기
				NetManager_GS.instance.Recv_Rpy_Ruin_Reward(rpy, Hd, 6078);
					
					
			}
			catch (Exception e)
			{
				string stringError = "### P_Rpy_Ruin_Reward catch! e : " + e.ToString();
				SendLogErrorMessage(stringError);
			}

			return true;
		}
		
		/// <summary>
		/// Logs the result of creating a guild and then forwards it with 6079. The first line holds
		/// byRet and currency fields; the second holds the guild summary and this member's guild
		/// data.
		/// </summary>
		public bool P_Rpy_Guild_Create( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Create rpy)
		{
			try
			{
				string log = "P_Rpy_Guild_Create도착,로그확인";
				SendLogMessage(log);
				log = "[P_Rpy_Guild_Create] byRet:" + rpy.byRet + " iDia: " + rpy.iDia + " iGold: " + rpy.iGold + " lMyDonate: " + rpy.lMyDonate;
					SendLogMessage(log);
					// The guild summary is read through rpy.sMyGuild.sGuild. If either of these is
					// null, the exception lands in the catch and the forward is skipped.
					log = "[sMyGuild] lGuildNo:" + rpy.sMyGuild.sGuild.lGuildNo + " strGuildName: " + rpy.sMyGuild.sGuild.strGuildName + " byJoinType: " + rpy.sMyGuild.sGuild.byJoinType +
						" byJoinLimit_Level: " + rpy.sMyGuild.sGuild.byJoinLimit_Level + " byCurMemberCnt: " + rpy.sMyGuild.sGuild.byCurMemberCnt + " byLobby_Level: " + rpy.sMyGuild.sGuild.byLobby_Level +
						" iMaster_PID_CharIcon: " + rpy.sMyGuild.sGuild.iMaster_PID_CharIcon + " iMaster_PID_FrameIcon: " + rpy.sMyGuild.sGuild.iMaster_PID_FrameIcon + " strGuildNotice: " + rpy.sMyGuild.sGuild.strGuildNotice +
						" lGuildDonate: " + rpy.sMyGuild.lGuildDonate +" lGuildDonate_Today: " + rpy.sMyGuild.lGuildDonate_Today + " byDonate_TryCnt: " + rpy.sMyGuild.byDonate_TryCnt +
						" byMemberType: " + rpy.sMyGuild.byMemberType + " byShop_Level: " + rpy.sMyGuild.byShop_Level + " bySkillRoom_Level: " + rpy.sMyGuild.bySkillRoom_Level +
						" lJoin_Time: " + rpy.sMyGuild.lJoin_Time + " lQuit_Time: " + rpy.sMyGuild.lQuit_Time + " lSum_MyDonate: " + rpy.sMyGuild.lSum_MyDonate;
					SendLogMessage(log);
					
					NetManager_GS.instance.Recv_Rpy_Guild_Create(rpy, Hd, 6079);
					
			}
			catch (Exception e)
			{
				string stringError = "### P_Rpy_Guild_Create catch! e : " + e.ToString();
				SendLogErrorMessage(stringError);
			}

			return true;
		}
		
		/// <summary>
		/// Logs one page of the guild list, then forwards it with 6080. The summary line holds
		/// byRet, the end time and the page number.
		/// </summary>
		public bool P_Rpy_Guild_List( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_List rpy)
		{
			try
			{
				string log = "Rpy_Guild_List도착,로그확인";
				SendLogMessage(log);
				log = "[P_Rpy_Guild_List] byRet:" + rpy.byRet + " lEnd_Time: " + rpy.lEnd_Time + " iPage: " + rpy.iPage;
				SendLogMessage(log);
				// Each guild on the page gets its own log line with its number, name, join
				// settings, member count, lobby level, master icons and notice.
				for(int i = 0; i < rpy.lstGuild.Count; i++)
				{
					log = "[SGuild] lGuildNo:" + rpy.lstGuild[i].lGuildNo + " strGuildName: " + rpy.lstGuild[i].strGuildName + " byJoinType: " + rpy.lstGuild[i].byJoinType +
						" byJoinLimit_Level: " + rpy.lstGuild[i].byJoinLimit_Level + " byCurMemberCnt: " + rpy.lstGuild[i].byCurMemberCnt + " byLobby_Level: " + rpy.lstGuild[i].byLobby_Level +
						" iMaster_PID_CharIcon: " + rpy.lstGuild[i].iMaster_PID_CharIcon + " iMaster_PID_FrameIcon: " + rpy.lstGuild[i].iMaster_PID_FrameIcon + " strGuildNotice: " + rpy.lstGuild[i].strGuildNotice;
					SendLogMessage(log);
				}


				NetManager_GS.instance.Recv_Rpy_Guild_List(rpy, Hd, 6080);
				
			}
			catch (Exception e)
			{
				string stringError = "### P_Rpy_Guild_List catch! e : " + e.ToString();
				SendLogErrorMessage(stringError);
			}

			return true;
		}
		
		/// <summary>
		/// Logs this player's guild, its member list and its buff list, then forwards the reply
		/// with 6083.
		/// </summary>
		public bool P_Rpy_Guild_My_Guild_Info( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_My_Guild_Info rpy)
		{
			try
			{
				string log = "P_Rpy_Guild_My_Guild_Info도착,로그확인";
				SendLogMessage(log);
				log = "[P_Rpy_Guild_My_Guild_Info] byRet:" + rpy.byRet + " lMyDonate: " + rpy.lMyDonate + " byGuildDonateTryCnt: " + rpy.byGuildDonateTryCnt;
				SendLogMessage(log);
				// This summary carries the same fields as the guild-create log, plus the buff
				// skill points and the used buff skill points.
				log = "[sMyGuild] lGuildNo:" + rpy.sMyGuild.sGuild.lGuildNo + " strGuildName: " + rpy.sMyGuild.sGuild.strGuildName + " byJoinType: " + rpy.sMyGuild.sGuild.byJoinType +
					" byJoinLimit_Level: " + rpy.sMyGuild.sGuild.byJoinLimit_Level + " byCurMemberCnt: " + rpy.sMyGuild.sGuild.byCurMemberCnt + " byLobby_Level: " + rpy.sMyGuild.sGuild.byLobby_Level +
					" iMaster_PID_CharIcon: " + rpy.sMyGuild.sGuild.iMaster_PID_CharIcon + " iMaster_PID_FrameIcon: " + rpy.sMyGuild.sGuild.iMaster_PID_FrameIcon + " strGuildNotice: " + rpy.sMyGuild.sGuild.strGuildNotice +
					" lGuildDonate: " + rpy.sMyGuild.lGuildDonate +" lGuildDonate_Today: " + rpy.sMyGuild.lGuildDonate_Today + " byDonate_TryCnt: " + rpy.sMyGuild.byDonate_TryCnt +
					" byMemberType: " + rpy.sMyGuild.byMemberType + " byShop_Level: " + rpy.sMyGuild.byShop_Level + " bySkillRoom_Level: " + rpy.sMyGuild.bySkillRoom_Level +
					" lJoin_Time: " + rpy.sMyGuild.lJoin_Time + " lQuit_Time: " + rpy.sMyGuild.lQuit_Time + " lSum_MyDonate: " + rpy.sMyGuild.lSum_MyDonate +
					" iBuffSkillPoint: " + rpy.sMyGuild.iBuffSkillPoint + " iBuffSkillPoint_Used: " + rpy.sMyGuild.iBuffSkillPoint_Used;
				SendLogMessage(log);

				// One log line per member, giving the user number, name, member type, level,
				// icons, last login time and donation totals.
				for(int i = 0; i < rpy.lstGuildMember.Count; i++)
				{
					log = "[lstGuildMember] lUserNo:" + rpy.lstGuildMember[i].lUserNo + " strUserName: " + rpy.lstGuildMember[i].strUserName + " byMemberType: " + rpy.lstGuildMember[i].byMemberType + " byUserLevel: " + rpy.lstGuildMember[i].byUserLevel +
						" iPID_CharIcon: " + rpy.lstGuildMember[i].iPID_CharIcon + " iPID_FrameIcon: " + rpy.lstGuildMember[i].iPID_FrameIcon + " lLogin_Time: " + rpy.lstGuildMember[i].lLogin_Time + 
						" iTotal_Donate_TryCnt: " + rpy.lstGuildMember[i].iTotal_Donate_TryCnt + " lSum_MyDonate: " + rpy.lstGuildMember[i].lSum_MyDonate;
				SendLogMessage(log);
				}

				for(int i = 0; i < rpy.sMyGuild.sGuild.lst_GuildBuff.Count; i++)
				{
					log = "[Buff] PID : " + rpy.sMyGuild.sGuild.lst_GuildBuff[i].iBuffPID + " Level : " + rpy.sMyGuild.sGuild.lst_GuildBuff[i].iLevel;
				}
				
				//넘겨주기
				NetManager_GS.instance.Recv_Rpy_Guild_My_Guild_Info(rpy, Hd, 6083);
				
				
			}
			catch (Exception e)
			{
				// Any exception from the logging, including reads of the member or buff lists,
				// ends up here, and the reply is then not forwarded.
				string stringError = "### P_Rpy_Guild_My_Guild_Info catch! e : " + e.ToString();
				SendLogErrorMessage(stringError);
			}

			// The handler returns true whether or not the forward ran.
			return true;
		}

	}

}
