/*
 * Receives server replies about guilds, account checks, billing, receipts, events, sync, arena
 * ranking and quests, writes their contents to the log, and passes each reply on to NetManager_GS.
 * Every handler follows the same path: log an arrival line, log the result code and fields (one
 * line per entry where the reply carries a list), then call the matching
 * NetManager_GS.instance.Recv_ method with the reply, the common header and a fixed integer that
 * differs per handler. The remote and rmiContext arguments are taken but never read. Exceptions
 * from logging or dispatch are caught and logged as errors, and every handler returns true either
 * way.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using Nettention.Proud;

namespace BrivaFen
{
	public partial class NetGS : MonoSingleton<NetGS>
	{
		/// <summary>
		/// Handles the guild search reply. The guild list is only read for logging here; the reply
		/// object goes to Recv_Rpy_Guild_Search whole, so any display or filtering of results
		/// happens there.
		/// </summary>
		public bool P_Rpy_Guild_Search(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Search rpy)
		{
			try
			{
				String sLog = "P_Rpy_Guild_Search도착,로그확인";
				SendLogMessage(sLog);
				
				sLog = "[P_Rpy_Guild_Search] byRet:"+rpy.byRet.ToString();
				SendLogMessage(sLog);
				
				// Logs one line per guild in lstGuild. An empty list logs nothing and the reply is
				// still forwarded. A null strGuildName or strGuildNotice would throw on ToString,
				// jump to the catch and skip the dispatch below.
				for(int i=0;i<rpy.lstGuild.Count;i++)
				{
					sLog = "[SGuild] lGuildNo:"+rpy.lstGuild[i].lGuildNo.ToString()
				       +" strGuildName: "+rpy.lstGuild[i].strGuildName.ToString()
				       +" byJoinType: "+rpy.lstGuild[i].byJoinType.ToString()
				       +" byJoinLimit_Level: "+rpy.lstGuild[i].byJoinLimit_Level.ToString()
				       +" byCurMemberCnt: "+rpy.lstGuild[i].byCurMemberCnt.ToString()
				       +" byLobby_Level: "+rpy.lstGuild[i].byLobby_Level.ToString()
				       +" iMaster_PID_CharIcon: "+rpy.lstGuild[i].iMaster_PID_CharIcon.ToString()
				       +" iMaster_PID_FrameIcon: "+rpy.lstGuild[i].iMaster_PID_FrameIcon.ToString()
				       +" strGuildNotice: "+rpy.lstGuild[i].strGuildNotice.ToString();
					
					SendLogMessage(sLog);
				}
				
				// Dispatch comes last, so it runs only if every log line above was built without
				// throwing. The integer 6081 is handed on as is and not interpreted in this
				// method.
				NetManager_GS.instance.Recv_Rpy_Guild_Search(rpy,Hd,6081);
				
				return true;
			}
			catch (Exception e)
			{
				String sLog = "### P_Rpy_Guild_Search catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
			}
			
			// Reached only after an exception. Returning true here as well means the caller cannot
			// tell from the return value whether NetManager_GS received the reply.
			return true;
		}
		
		/// <summary>
		/// Handles the guild join reply. It logs byRet, then the nested guild state, and forwards
		/// the reply.
		/// </summary>
		public bool P_Rpy_Guild_Join(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Join rpy)
		{
			try
			{
				String sLog = "P_Rpy_Guild_Join도착,로그확인";
				SendLogMessage(sLog);
				
				sLog = "[P_Rpy_Guild_Join] byRet:"+rpy.byRet.ToString();
				SendLogMessage(sLog);
				
				// Reads rpy.sMyGuild and its nested sGuild, so both must be non-null for this line
				// to succeed. The fields are logged whatever value byRet holds. The first nine
				// values come from sGuild, the rest from sMyGuild itself.
				sLog = "[sMyGuild] lGuildNo:"+rpy.sMyGuild.sGuild.lGuildNo.ToString()
					+" strGuildName: "+rpy.sMyGuild.sGuild.strGuildName.ToString()
					+" byJoinType: "+rpy.sMyGuild.sGuild.byJoinType.ToString()
					+" byJoinLimit_Level: "+rpy.sMyGuild.sGuild.byJoinLimit_Level.ToString()
				    +" byCurMemberCnt: "+rpy.sMyGuild.sGuild.byCurMemberCnt.ToString()
				    +" byLobby_Level: "+rpy.sMyGuild.sGuild.byLobby_Level.ToString()
				    +" iMaster_PID_CharIcon: "+rpy.sMyGuild.sGuild.iMaster_PID_CharIcon.ToString()
				    +" iMaster_PID_FrameIcon: "+rpy.sMyGuild.sGuild.iMaster_PID_FrameIcon.ToString()
				    +" strGuildNotice: "+rpy.sMyGuild.sGuild.strGuildNotice.ToString()
					+" lGuildDonate: "+rpy.sMyGuild.lGuildDonate.ToString()
				    +" lGuildDonate_Today: "+rpy.sMyGuild.lGuildDonate_Today.ToString()
				    +" byDonate_TryCnt: "+rpy.sMyGuild.byDonate_TryCnt.ToString()
				    +" byMemberType: "+rpy.sMyGuild.byMemberType.ToString()
				    +" byShop_Level: "+rpy.sMyGuild.byShop_Level.ToString()
				    +" bySkillRoom_Level: "+rpy.sMyGuild.bySkillRoom_Level.ToString()
				    +" lJoin_Time: "+rpy.sMyGuild.lJoin_Time.ToString()
				    +" lQuit_Time: "+rpy.sMyGuild.lQuit_Time.ToString()
				    +" lSum_MyDonate: "+rpy.sMyGuild.lSum_MyDonate.ToString();
				SendLogMessage(sLog);
				
				// Recv_Rpy_Guild_Join receives the reply only after both log lines above were
				// built without an exception.
				NetManager_GS.instance.Recv_Rpy_Guild_Join(rpy,Hd,6085);
				
				return true;
			}
			catch (Exception e)
			{
				String sLog = "### P_Rpy_Guild_Search catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
				
			}
			
			// As with the other handlers, a caught exception still ends in true.
			return true;

		}
		/// <summary>
		/// The quit reply logs only byRet. All other reading of the reply is left to
		/// Recv_Rpy_Guild_Quit.
		/// </summary>
		public bool P_Rpy_Guild_Quit(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Quit rpy)
		{
			try
			{
				String sLog = "P_Rpy_Guild_Quit도착,로그확인";
				SendLogMessage(sLog);
				
				sLog = "[P_Rpy_Guild_Quit] byRet:"+rpy.byRet.ToString();
				SendLogMessage(sLog);
				
				// Constant 6082 is forwarded with the reply and header, unchanged.
				NetManager_GS.instance.Recv_Rpy_Guild_Quit(rpy,Hd,6082);
				
				return true;
			}
			catch (Exception e)
			{
				String sLog = "### P_Rpy_Guild_Quit catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
				
			}
			
			return true;

		}
		 
		/// <summary>
		/// Handles the guild management reply and writes two log lines: the action fields with the
		/// sGuild snapshot and guild point totals, then the member record in tMember.
		/// </summary>
		public bool P_Rpy_Guild_Manage(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Manage rpy)
		{
			try
			{
				String sLog = "P_Rpy_Guild_Manage도착,로그확인";
				SendLogMessage(sLog);
				
				// lUserNo is written under the label lMemberUserNo. The label is only log text and
				// does not change what is forwarded. Dereferences rpy.sGuild, so it must not be
				// null.
				sLog = "[P_Rpy_Guild_Manage] byRet:"+rpy.byRet.ToString()
					+"byManageType :"+rpy.byManageType.ToString()
					+"lMemberUserNo :"+rpy.lUserNo.ToString()
					+"lQuitTime :"+rpy.lQuitTime.ToString()
					+"lGuildNo :"+rpy.sGuild.lGuildNo.ToString()
					+"strGuildName :"+rpy.sGuild.strGuildName.ToString()
					+"strGuildNotice :"+rpy.sGuild.strGuildNotice.ToString()
					+"iMaster_PID_CharIcon :"+rpy.sGuild.iMaster_PID_CharIcon.ToString()
					+"iMaster_PID_FrameIcon :"+rpy.sGuild.iMaster_PID_FrameIcon.ToString()
					+"byJoinType :"+rpy.sGuild.byJoinType.ToString()
					+"byLobby_Level :"+rpy.sGuild.byLobby_Level.ToString()
					+"byJoinLimit_Level :"+rpy.sGuild.byJoinLimit_Level.ToString()
					+"byCurMemberCnt :"+rpy.sGuild.byCurMemberCnt.ToString()
				    +"iGuild_BuffPoint :"+rpy.iGuild_BuffPoint.ToString()
				    +"iGuild_Used_BuffPoint :"+rpy.iGuild_Used_BuffPoint.ToString()
					+"lGuildDonate :"+rpy.lGuildDonate.ToString();
				SendLogMessage(sLog);
				
				// tMember is read field by field, so it must be present. A null strUserName throws
				// here and the reply never reaches Recv_Rpy_Guild_Manage.
				sLog = "[tMember] lUserNo:"+rpy.tMember.lUserNo.ToString()
				    +" strUserName: "+rpy.tMember.strUserName.ToString()
				    +" byMemberType: "+rpy.tMember.byMemberType.ToString()
				    +" byUserLevel: "+rpy.tMember.byUserLevel.ToString()
				    +" iPID_CharIcon: "+rpy.tMember.iPID_CharIcon.ToString()
				    +" iPID_FrameIcon: "+rpy.tMember.iPID_FrameIcon.ToString()
				    +" lLogin_Time: "+rpy.tMember.lLogin_Time.ToString();
				SendLogMessage(sLog);
				
				// Forwarded only after both the guild line and the member line have been logged.
				NetManager_GS.instance.Recv_Rpy_Guild_Manage(rpy,Hd,6084);
				
				return true;
			}
			catch (Exception e)
			{
				String sLog = "### P_Rpy_Guild_Manage catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
				
			}
			
			return true;

		}
		 
		/// <summary>
		/// Handles the donation reply. Its counters and totals go out as a single log line, then
		/// the reply is forwarded.
		/// </summary>
		public bool P_Rpy_Guild_Donate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Donate rpy)
		{
			try
			{
				String sLog = "P_Rpy_Guild_Donate도착,로그확인";
				SendLogMessage(sLog);
				
				// All values are numeric fields converted with ToString, so this line cannot hit a
				// null string field. It throws only if rpy itself is null.
				sLog = "[P_Rpy_Guild_Donate] byRet:"+rpy.byRet.ToString()
					+"lGuildNo :"+rpy.lGuildNo.ToString()
				    +"lGuildDonate :"+rpy.lGuildDonate.ToString()
				    +"lGuildTodayDonate :"+rpy.lGuildTodayDonate.ToString()
				    +"lMyDonate :"+rpy.lMyDonate.ToString()
				    +"iGold :"+rpy.iGold.ToString()
				    +"byDonateTryCnt :"+rpy.byDonateTryCnt.ToString()
					+"iTotal_DonateTryCnt :"+rpy.iTotal_DonateTryCnt.ToString()
				    +"lMemberSumDonate :"+rpy.lMemberSumDonate.ToString();
				SendLogMessage(sLog);

				
				// Constant 6086 is passed on with the reply and header.
				NetManager_GS.instance.Recv_Rpy_Guild_Donate(rpy,Hd,6086);
				
				return true;
			}
			catch (Exception e)
			{
				String sLog = "### P_Rpy_Guild_Donate catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
				
			}
			
			return true;

		}
		 
		/// <summary>
		/// Handles the guild level-up reply. It logs byRet and lMyDonate first, then the same
		/// sMyGuild layout that the join handler logs.
		/// </summary>
		public bool P_Rpy_Guild_Levelup(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Levelup rpy)
		{
			try
			{
				String sLog = "P_Rpy_Guild_Levelup도착,로그확인";
				SendLogMessage(sLog);

				sLog = "[P_Rpy_Guild_Levelup] byRet:"+rpy.byRet.ToString()
					+"lMyDonate :"+rpy.lMyDonate.ToString();
				SendLogMessage(sLog);
				
				// Same nested reads as the join reply. sMyGuild, sGuild and the two string fields
				// must all be non-null, or the catch runs and Recv_Rpy_Guild_Levelup is not
				// called.
				sLog = "[sMyGuild] lGuildNo:"+rpy.sMyGuild.sGuild.lGuildNo.ToString()
					+" strGuildName: "+rpy.sMyGuild.sGuild.strGuildName.ToString()
					+" byJoinType: "+rpy.sMyGuild.sGuild.byJoinType.ToString()
					+" byJoinLimit_Level: "+rpy.sMyGuild.sGuild.byJoinLimit_Level.ToString()
				    +" byCurMemberCnt: "+rpy.sMyGuild.sGuild.byCurMemberCnt.ToString()
				    +" byLobby_Level: "+rpy.sMyGuild.sGuild.byLobby_Level.ToString()
				    +" iMaster_PID_CharIcon: "+rpy.sMyGuild.sGuild.iMaster_PID_CharIcon.ToString()
				    +" iMaster_PID_FrameIcon: "+rpy.sMyGuild.sGuild.iMaster_PID_FrameIcon.ToString()
				    +" strGuildNotice: "+rpy.sMyGuild.sGuild.strGuildNotice.ToString()
					+" lGuildDonate: "+rpy.sMyGuild.lGuildDonate.ToString()
				    +" lGuildDonate_Today: "+rpy.sMyGuild.lGuildDonate_Today.ToString()
				    +" byDonate_TryCnt: "+rpy.sMyGuild.byDonate_TryCnt.ToString()
				    +" byMemberType: "+rpy.sMyGuild.byMemberType.ToString()
				    +" byShop_Level: "+rpy.sMyGuild.byShop_Level.ToString()
				    +" bySkillRoom_Level: "+rpy.sMyGuild.bySkillRoom_Level.ToString()
				    +" lJoin_Time: "+rpy.sMyGuild.lJoin_Time.ToString()
				    +" lQuit_Time: "+rpy.sMyGuild.lQuit_Time.ToString()
				    +" lSum_MyDonate: "+rpy.sMyGuild.lSum_MyDonate.ToString();
				SendLogMessage(sLog);
				
				NetManager_GS.instance.Recv_Rpy_Guild_Levelup(rpy,Hd,6087);
				
				return true;
			}
			catch (Exception e)
			{
				String sLog = "### P_Rpy_Guild_Levelup catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
				
			}
			
			return true;
		}
		
		/// <summary>
		/// Handles the paged guild log reply. The page counters iPageCurCnt and iPageMaxCnt are
		/// logged with byRet before the entries.
		/// </summary>
		public bool P_Rpy_Guild_Log(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Log rpy)
		{
			try
			{
				String sLog = "P_Rpy_Guild_Log도착,로그확인";
				SendLogMessage(sLog);
				
				sLog = "[P_Rpy_Guild_Log] byRet:"+rpy.byRet.ToString()
					+"iPageCurCnt :"+rpy.iPageCurCnt.ToString()
					+"iPageMaxCnt :"+rpy.iPageMaxCnt.ToString();
				SendLogMessage(sLog);
				
				// One log line per entry in lstGuildLog. An empty page logs only the header line
				// and is still forwarded.
				for(int i=0;i<rpy.lstGuildLog.Count;i++)
				{
					// The values read, in order, are byManageType, byMemberType, strUserName,
					// iReserve, strReserve and lLogDate. strUserName and strReserve must be
					// non-null for ToString to succeed.
					sLog = "[lstGuildLog] lGuildNo:"+rpy.lstGuildLog[i].byManageType.ToString()
				       +" strGuildName: "+rpy.lstGuildLog[i].byMemberType.ToString()
				       +" byJoinType: "+rpy.lstGuildLog[i].strUserName.ToString()
				       +" byJoinLimit_Level: "+rpy.lstGuildLog[i].iReserve.ToString()
				       +" byCurMemberCnt: "+rpy.lstGuildLog[i].strReserve.ToString()
				       +" byLobby_Level: "+rpy.lstGuildLog[i].lLogDate.ToString();
					
					SendLogMessage(sLog);
				}
				
				// Forwarded with constant 6088 after all entries have been logged.
				NetManager_GS.instance.Recv_Rpy_Guild_Log(rpy,Hd,6088);
				
				return true;
			}
			catch (Exception e)
			{
				String sLog = "### P_Rpy_Guild_Log catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
			}
			
			return true;
		}
		
		/// <summary>
		/// Handles the guild activity list reply. It logs byRet, then one line per entry.
		/// </summary>
		public bool P_Rpy_Guild_Activity_List(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Activity_List rpy)
		{
			try
			{
				String sLog = "P_Rpy_Guild_Activity_List도착,로그확인";
				SendLogMessage(sLog);

				sLog = "[P_Rpy_Guild_Activity_List] byRet:"+rpy.byRet.ToString();
				SendLogMessage(sLog);
				
				// Only lUserNo and lDonate are read from each lstGuildLog entry, both numeric, so
				// an entry's string fields cannot make this loop throw.
				for(int i=0;i<rpy.lstGuildLog.Count;i++)
				{
					sLog = "[lstGuildLog] lUserNo:"+rpy.lstGuildLog[i].lUserNo.ToString()
				       +" lDonate: "+rpy.lstGuildLog[i].lDonate.ToString();
				       
					SendLogMessage(sLog);
				}
				
				NetManager_GS.instance.Recv_Rpy_Guild_Activity_List(rpy,Hd,6089);
				
				return true;
			}
			catch (Exception e)
			{
				String sLog = "### P_Rpy_Guild_Activity_List catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
			}
			
			return true;
		}
		
		/// <summary>
		/// Everything is logged in the arrival line itself. strUserID, strNickName and
		/// strCountryCode are joined without ToString, so a null among them shows as empty text
		/// instead of throwing. bySkipTuto and bySkipNevi are converted explicitly.
		/// </summary>
		public bool P_Rpy_Member_Check(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Member_Check rpy)
		{
			try
			{
				String sLog = "P_Rpy_Member_Check도착,로그확인, strUserID:"+rpy.strUserID+", strNickName:"+rpy.strNickName+", strCountryCode:"+rpy.strCountryCode+", bySkipTuto:"+rpy.bySkipTuto.ToString()+", bySkipeNevi:"+rpy.bySkipNevi.ToString(); 
				SendLogMessage(sLog);
				 
				// Constant 6090 is forwarded with the reply and header.
				NetManager_GS.instance.Recv_Rpy_Member_Check(rpy,Hd,6090);
				
				return true;				
			}
			catch (Exception e)
			{
				String sLog = "### P_Rpy_Member_Check catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
				
			}
			
			return true;
		}
		
		/// <summary>
		/// Handles the user creation reply. It logs byRet, the two identity strings and iCardPID,
		/// then forwards.
		/// </summary>
		public bool P_Rpy_User_Create(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_User_Create rpy)
		{
			try
			{
				String sLog = "P_Rpy_User_Create도착,로그확인";
				SendLogMessage(sLog);
				
				// strUserID and strNickName are joined directly, so null values there do not abort
				// the handler. Only byRet and iCardPID go through ToString.
				sLog = "[P_Rpy_User_Create] byRet:"+rpy.byRet.ToString()+", strUserID:"+rpy.strUserID+", strNickName:"+rpy.strNickName+", iCardPID:"+rpy.iCardPID.ToString();
				SendLogMessage(sLog);
				
				NetManager_GS.instance.Recv_Rpy_User_Create(rpy,Hd,6091);
				
				return true;				
			}
			catch (Exception e)
			{
				String sLog = "### P_Rpy_User_Create catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
				
			}
			
			return true;
		}
		
		/// <summary>
		/// Handles the billing check reply. Only byRet is logged before the reply is passed to
		/// Recv_Rpy_Billing_Check.
		/// </summary>
		public bool P_Rpy_Billing_Check(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Billing_Check rpy)
		{
			try
			{
				String sLog = "Rpy_Billing_Check도착,로그확인";
				SendLogMessage(sLog);
				
				sLog = "[P_Rpy_Billing_Check] byRet:"+rpy.byRet.ToString();
				SendLogMessage(sLog);
				
				NetManager_GS.instance.Recv_Rpy_Billing_Check(rpy,Hd,6092);
				
				return true;
			}
				
			catch (Exception e)
			{
				String sLog = "### P_Rpy_Billing_Check catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
			}
			
			return true;
		}
	
		/// <summary>
		/// Handles the receipt verification reply. Its result is the int iRet, not byRet. It is
		/// logged together with iDia, iOverlapped_Dia, byOpenContents, byWarResetCount and
		/// lMonth_Cash_EndTime.
		/// </summary>
		public bool P_Rpy_Verify_Receipt(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Verify_Receipt rpy)
		{
			try
			{
				String sLog = "P_Rpy_Verify_Receipt도착,로그확인";
				SendLogMessage(sLog);
				
				sLog = "[P_Rpy_Verify_Receipt] iRet:"+rpy.iRet.ToString()
                       + "DIA = "+rpy.iDia.ToString()
					   + "iOverlapped_Dia = "+rpy.iOverlapped_Dia.ToString()
					   + "byOpenContents = "+rpy.byOpenContents.ToString()
					   + "byWarResetCount = "+rpy.byWarResetCount.ToString()
					   + "lMonth_Cash_EndTime = "+rpy.lMonth_Cash_EndTime.ToString();
				SendLogMessage(sLog);
				
				// Constant 6093 is forwarded with the reply and header.
				NetManager_GS.instance.Recv_Rpy_Verify_Receipt(rpy,Hd,6093);
				
				return true;
			}
				
			catch (Exception e)
			{
				String sLog = "### P_Rpy_Verify_Receipt catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
			}
			
			return true;
		}
		
		/// <summary>
		/// Handles the event list reply. It logs byRet and iAccureTime, then each event on its own
		/// line.
		/// </summary>
		public bool P_Rpy_Event_List(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Event_List rpy)
		{
			try
			{
				String sLog = "P_Rpy_Event_List도착,로그확인";
				SendLogMessage(sLog);
				
				sLog = "[P_Rpy_Event_List] iRet:"+rpy.byRet.ToString()
				        + ", iAccureTime:"+rpy.iAccureTime.ToString();
                
				SendLogMessage(sLog);
				
				// Count is read once before the loop; the loop body does not change lstEvent.
				int count = rpy.lstEvent.Count;
				for(int i=0; i<count; i++)
				{
					// Each line includes its index i, so a logged event can be matched to its
					// position in lstEvent. Example: the third entry appears as rpy.lstEvent[2].
					sLog = "[P_Rpy_Event_List: "
						+ "rpy.lstEvent["+i.ToString()+"],  PID: "+rpy.lstEvent[i].iPID.ToString()
						+ ", EventType: "+rpy.lstEvent[i].byEventType.ToString()
						+ ", EventValue: "+rpy.lstEvent[i].iEventValue.ToString()
						+ ", State: "+rpy.lstEvent[i].byState.ToString()
						+ ", StartTime: "+rpy.lstEvent[i].lStartTime.ToString()
						+ ", EndTime: "+rpy.lstEvent[i].lEndTime.ToString()
						+ ", lLast_Update_Time: "+rpy.lstEvent[i].lLast_Update_Time.ToString();
					
					SendLogMessage(sLog);
				}
				
				// Forwarded with constant 6095 after every event has been logged.
				NetManager_GS.instance.Recv_Rpy_Event_List(rpy,Hd,6095);
				
				return true;
			}
				
			catch (Exception e)
			{
				String sLog = "### P_Rpy_Event_List catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
			}
			
			return true;
		}
		
		/// <summary>
		/// Handles the event read reply. It logs byRet and iPID, both converted with ToString, then
		/// forwards with constant 6096.
		/// </summary>
		public bool P_Rpy_Event_Read(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Event_Read rpy)
		{
			try
			{
				String sLog = "P_Rpy_Event_Read도착,로그확인";
				SendLogMessage(sLog);
				
				sLog = "[Rpy_Event_Read] byRet:" + rpy.byRet.ToString()
                       + "iPID = " + rpy.iPID.ToString();
				SendLogMessage(sLog);
				
				NetManager_GS.instance.Recv_Rpy_Event_Read(rpy,Hd,6096);
				
				return true;
			}
			
			catch (Exception e)
			{
				String sLog = "### P_Rpy_Event_Read catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
			}
			
			return true;
		}
		
		/// <summary>
		/// Handles the event reward reply. It builds a header line, logs one line per rewarded
		/// item, then forwards the reply.
		/// </summary>
		public bool P_Rpy_Event_Reward(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Event_Reward rpy)
		{
			try
			{
				String sLog = "P_Rpy_Event_Reward도착,로그확인";
				SendLogMessage(sLog);
				
				sLog = "[P_Rpy_Event_Reward] iRet:" + rpy.byRet.ToString()
                       + "iPID = " + rpy.iPID.ToString()
					   + "bySubType_Index = " + rpy.bySubType_Index.ToString();

				// Each item line carries the entry's iPID and iQty. With an empty lstItem the loop
				// body never runs.
				for(int i=0;i<rpy.lstItem.Count;i++)
                {
                    sLog = "[P_Rpy_Event_Reward] ItemPID:" + rpy.lstItem[i].iPID.ToString()
                            + " iQty: " + rpy.lstItem[i].iQty.ToString();
                    SendLogMessage(sLog);
                }
                
				SendLogMessage(sLog);
				
				// Recv_Rpy_Event_Reward gets the full reply, including lstItem, after logging
				// finishes.
				NetManager_GS.instance.Recv_Rpy_Event_Reward(rpy,Hd,6097);
				
				return true;
			}
			
			catch (Exception e)
			{
				String sLog = "### P_Rpy_Event_Reward catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
			}
			
			return true;
		}
		
		/// <summary>
		/// Handles the sync reply. iAccureTime is the only field logged, and it is written under
		/// the iRet label.
		/// </summary>
		public bool P_Rpy_C2S_Sync(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_C2S_Sync rpy)
		{
			try
			{
				String sLog = "Rpy_C2S_Sync도착,로그확인";
				SendLogMessage(sLog);
				
				sLog = "[Rpy_C2S_Sync] iRet:" + rpy.iAccureTime.ToString();
				SendLogMessage(sLog);
				
				// Constant 6098 is forwarded with the reply and header.
				NetManager_GS.instance.Recv_Rpy_C2S_Sync(rpy,Hd,6098);
				
				return true;
			}
			
			catch (Exception e)
			{
				String sLog = "### P_Rpy_C2S_Sync catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
			}
			
			return true;
		}
		
		/// <summary>
		/// Handles the caller's own arena ranking reply. It reads the nested tArena_Redis_Rank
		/// along with fRankPer and byArenaTear, so tArena_Redis_Rank must be non-null for the
		/// dispatch to run.
		/// </summary>
		public bool P_Rpy_Arena_My_Info_Redis(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_My_Info_Redis rpy)
		{
			try
			{
				String sLog = "Rpy_Arena_My_Info_Redis도착,로그확인";
				SendLogMessage(sLog);
			
				sLog = "[Rpy_Arena_My_Info_Redis] lUserNo:" + rpy.tArena_Redis_Rank.lUserNo.ToString()
                       + "rank:" + rpy.tArena_Redis_Rank.lRank.ToString()
					   + " fRankPer:" + rpy.fRankPer.ToString()
					   + " byArenaTear:" + rpy.byArenaTear.ToString();
				SendLogMessage(sLog);
				
				// Forwarded with constant 6099 once the ranking line has been logged.
				NetManager_GS.instance.Recv_Rpy_Arena_My_Info_Redis(rpy,Hd,6099);
				
				return true;
			}
			
			catch (Exception e)
			{
				String sLog = "### P_Rpy_Arena_My_Info_Redis catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
			}
			
			return true;
		}
		
		/// <summary>
		/// Logs no result code. Only the entries of lstMatchRank are written, one line each with
		/// lUserNo and lRank, and an empty list logs just the arrival line.
		/// </summary>
		public bool P_Rpy_Arena_MatchUserList_Redis(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_MatchUserList_Redis rpy)
		{
			try
			{
				String sLog = "Rpy_Arena_MatchUserList_Redis도착,로그확인";
				SendLogMessage(sLog);
				
				for(int i=0;i<rpy.lstMatchRank.Count;i++)
				{
					sLog = "[P_Rpy_Arena_MatchUserList_Redis] lUserNo:"+rpy.lstMatchRank[i].lUserNo.ToString()
				       +" lRank: "+rpy.lstMatchRank[i].lRank.ToString();
				       
					SendLogMessage(sLog);
				}
				
				// Constant 6100 is forwarded with the reply and header.
				NetManager_GS.instance.Recv_Rpy_Arena_MatchUserList_Redis(rpy,Hd,6100);
				
				return true;
			}
			
			catch (Exception e)
			{
				String sLog = "### P_Rpy_Arena_MatchUserList_Redis catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
			}
			
			return true;
		}
		/// <summary>
		/// Handles the quest info reply. One line holds iQuestPID, the three required counts and
		/// byQuestAllComplete, all numeric, before forwarding with constant 6101.
		/// </summary>
		public bool P_Rpy_Quest_Info(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Quest_Info rpy)
		{
			try
			{
				String sLog = "P_Rpy_Quest_Info도착,로그확인";
				SendLogMessage(sLog);

				sLog = "[P_Rpy_Quest_Info] iQuestPID:" + rpy.iQuestPID.ToString() + 
		                			" , iRequireCnt1: " + rpy.iRequireCnt1.ToString()  + 
		                			" , iRequireCnt2: " + rpy.iRequireCnt2.ToString() + 
		                			" , iRequireCnt3: " + rpy.iRequireCnt3.ToString() + 
		                			" , byQuestAllComplete: " + rpy.byQuestAllComplete.ToString();
				SendLogMessage(sLog);
				
				NetManager_GS.instance.Recv_Rpy_Quest_Info(rpy,Hd,6101);
				
				return true;
			}
			
			catch (Exception e)
			{
				String sLog = "### Recv_Rpy_Quest_Info catch! e : "+e.ToString();
				SendLogErrorMessage(sLog);
			}
			
			return true;
		}

		/// <summary>
		/// Handles the seed reply. strSeed is logged through ToString, so a null strSeed throws
		/// here and the reply is not forwarded.
		/// </summary>
		public bool P_Rpy_Check_XignCode(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Check_XignCode rpy)
		{
		    try
		    {
			    String sLog = "Rpy_Check_XignCode도착,로그확인";
			    SendLogMessage(sLog);
				
			    sLog = "[Rpy_Check_XignCode] strSeed:" + rpy.strSeed.ToString();
			    SendLogMessage(sLog);
				
			    // Constant 6102 is forwarded with the reply and header.
			    NetManager_GS.instance.Recv_Rpy_Check_XignCode(rpy,Hd,6102);
				
			    return true;
		    }
			
		    catch (Exception e)
		    {
			    String sLog = "### Recv_Rpy_Check_XignCode catch! e : "+e.ToString();
			    SendLogErrorMessage(sLog);
		    }
			
		    // Returns true after an exception as well, matching every other handler here.
		    return true;
		}
	}
}
