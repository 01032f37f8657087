/*
 * Handles server replies for friend lists and search, friend soldier registration and management,
 * stamina exchange, friend arena start, test tower reset, spell book list and upgrades, and
 * explore invites, all following one pattern. Each handler first writes an arrival line and a line
 * of the reply's scalar fields through SendLogMessage. Where the reply carries lists, it then
 * writes one line per entry. Only after that does it pass the reply, its header and the matching
 * _CommonHeader.Protocol value to the Recv_ method of the same name on the NetManager_GS
 * singleton. Any exception from logging or forwarding is caught, written through
 * SendLogErrorMessage and swallowed, so every handler returns true on every path.
 */
using UnityEngine;

namespace BrivaFen
{
	public partial class NetGS : MonoSingleton<NetGS>
	{
		/// <summary>
		/// Logs byRet, byReqType and the two page counters, then one line per friend, then
		/// forwards. With three friends that is two header lines plus three entry lines, so five
		/// SendLogMessage calls run before Recv_Rpy_Friend_Popup_List.
		/// </summary>
		public bool P_Rpy_Friend_Popup_List(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Popup_List rpy)
		{
			// Logging sits inside the try along with forwarding. A throw while building a log
			// line, such as from a null lstFriend or a null sSoldierIcon, skips the forwarding
			// call, and the reply never reaches NetManager_GS.
			try
			{
				// The fixed arrival line is sent before any reply field is read, so it still
				// appears in the log when a later field access throws.
				string strLog = "Rpy_Friend_Popup_List도착,로그확인";
				SendLogMessage( strLog );
				
				strLog = "[Rpy_Friend_Popup_List] byRet:"+rpy.byRet+" byReqType:"+rpy.byReqType+" iPageCurCnt:"+rpy.iPageCurCnt+" iPageMaxCnt:"+rpy.iPageMaxCnt;
				SendLogMessage( strLog );
				
				// The count is read once before the loop. Each entry yields one line that joins
				// the friend's own fields with its nested sSoldierIcon fields, so every entry's
				// sSoldierIcon must be non-null for the loop to finish.
				int iCount = rpy.lstFriend.Count;
				for( int i = 0; i < iCount; ++i )
				{
					strLog = "[lstFriend]["+i+"]lUserNo:"+rpy.lstFriend[i].lUserNo+" strUserName:"+rpy.lstFriend[i].strUserName
					+" iUserLevel:"+rpy.lstFriend[i].iUserLevel
					+" iPID_CharIcon:"+rpy.lstFriend[i].iPID_CharIcon
					+" iPID_FrameIcon:"+rpy.lstFriend[i].iPID_FrameIcon
					+" lLastLoginTime:"+rpy.lstFriend[i].lLastLoginTime
					+" lSoldierCard_UID:"+rpy.lstFriend[i].sSoldierIcon.lSoldierCard_UID
					+" iChar_PID:"+rpy.lstFriend[i].sSoldierIcon.iChar_PID
					+" iExp:"+rpy.lstFriend[i].sSoldierIcon.iExp
					+" byEvolution:"+rpy.lstFriend[i].sSoldierIcon.byEvolution
					+" byEnhance:"+rpy.lstFriend[i].sSoldierIcon.byEnhance;
					SendLogMessage( strLog );
										
				}
				
				// Passes the reply object together with Hd and the protocol member that has the
				// same name as the reply type. NetManager_GS gets that protocol value as a
				// separate argument, so it has to match rpy.
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_Popup_List( rpy, Hd, _CommonHeader.Protocol.Rpy_Friend_Popup_List );

				// The success path and the catch path both return true, so the return value cannot
				// show whether forwarding happened. The error log is the only trace of a failure.
				return true;
			}
			catch ( System.Exception e )
			{
				// The exception is concatenated whole, so the logged text is its ToString output,
				// which holds the type, the message and the stack trace.
				string strErrorLog = "### P_Rpy_Friend_Popup_List catch! e : " + e;
				SendLogErrorMessage( strErrorLog );
			}

			return true;
		}
		
		
		/// <summary>
		/// Same flow as the popup list, except the top line logs only byRet. The per-friend line
		/// uses the same fields in the same order, so logs from the two replies read alike.
		/// </summary>
		public bool P_Rpy_Friend_Find(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Find rpy)
		{
			try
			{
				string strLog = "P_Rpy_Friend_Find도착,로그확인";
				SendLogMessage( strLog );
				
				strLog = "[P_Rpy_Friend_Find] byRet:"+rpy.byRet;
				SendLogMessage( strLog );
				
				int iCount = rpy.lstFriend.Count;
				for( int i = 0; i < iCount; ++i )
				{
					strLog = "[lstFriend]["+i+"]lUserNo:"+rpy.lstFriend[i].lUserNo+" strUserName:"+rpy.lstFriend[i].strUserName
					+" iUserLevel:"+rpy.lstFriend[i].iUserLevel
					+" iPID_CharIcon:"+rpy.lstFriend[i].iPID_CharIcon
					+" iPID_FrameIcon:"+rpy.lstFriend[i].iPID_FrameIcon
					+" lLastLoginTime:"+rpy.lstFriend[i].lLastLoginTime
					+" lSoldierCard_UID:"+rpy.lstFriend[i].sSoldierIcon.lSoldierCard_UID
					+" iChar_PID:"+rpy.lstFriend[i].sSoldierIcon.iChar_PID
					+" iExp:"+rpy.lstFriend[i].sSoldierIcon.iExp
					+" byEvolution:"+rpy.lstFriend[i].sSoldierIcon.byEvolution
					+" byEnhance:"+rpy.lstFriend[i].sSoldierIcon.byEnhance;
					SendLogMessage( strLog );
										
				}
				// Runs only after every friend line was built without throwing.
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_Find( rpy, Hd, _CommonHeader.Protocol.Rpy_Friend_Find );
				
				return true;
			}
			catch ( System.Exception e )
			{
				string strErrorLog = "### P_Rpy_Friend_Find catch! e : " + e;
				SendLogErrorMessage( strErrorLog );
			}
			
			return true;
		}
		
		/// <summary>
		/// This reply has no list, so exactly two log calls run before forwarding: the arrival line
		/// and one line with byRet and the returned sSoldierIcon fields.
		/// </summary>
		public bool P_Rpy_Friend_Soldier_Reg(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Soldier_Reg rpy)
		{
			try
			{
				string strLog = "Rpy_Friend_Soldier_Reg도착,로그확인";
				SendLogMessage( strLog );
				
				// sSoldierIcon is dereferenced five times here. If it is null, this line throws
				// and the reply is not forwarded.
				strLog = "[Rpy_Friend_Soldier_Reg] byRet:"+rpy.byRet+" SoldierCard_UID"+rpy.sSoldierIcon.lSoldierCard_UID+" iChar_PID"+rpy.sSoldierIcon.iChar_PID
				+" iExp"+rpy.sSoldierIcon.iExp+" byEvolution"+rpy.sSoldierIcon.byEvolution+" byEnhance"+rpy.sSoldierIcon.byEnhance;
				SendLogMessage( strLog );
				
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_Soldier_Reg( rpy, Hd, _CommonHeader.Protocol.Rpy_Friend_Soldier_Reg );
				
				return true;
			}
			catch ( System.Exception e )
			{
				string strErrorLog = "### P_Rpy_Friend_Soldier_Reg catch! e : " + e;
				SendLogErrorMessage( strErrorLog );
			}
			
			return true;
		}
		
		/// <summary>
		/// Logs byRet, byManagementType and strUserName, then one line for sMyFriend. That line
		/// reads the nested sFriend, its sSoldierIcon, and the three byLast fields that belong to
		/// sMyFriend itself. A null at any of those three levels throws here and stops forwarding.
		/// </summary>
		public bool P_Rpy_Friend_Management(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Management rpy)
		{
			try
			{
				string strLog = "Rpy_Friend_Management도착,로그확인";
				SendLogMessage( strLog );
				
				strLog = "[Rpy_Friend_Management] byRet:"+rpy.byRet+" byManagementType"+rpy.byManagementType+" strUserName"+rpy.strUserName;
				SendLogMessage( strLog );
				
				strLog = "SMyFriend, lUserNo:"+rpy.sMyFriend.sFriend.lUserNo+" strUserName:"+rpy.sMyFriend.sFriend.strUserName
				+" iUserLevel:"+rpy.sMyFriend.sFriend.iUserLevel
				+" iPID_CharIcon:"+rpy.sMyFriend.sFriend.iPID_CharIcon
				+" iPID_FrameIcon:"+rpy.sMyFriend.sFriend.iPID_FrameIcon
				+" lLastLoginTime:"+rpy.sMyFriend.sFriend.lLastLoginTime
				+" lSoldierCard_UID:"+rpy.sMyFriend.sFriend.sSoldierIcon.lSoldierCard_UID
				+" iChar_PID:"+rpy.sMyFriend.sFriend.sSoldierIcon.iChar_PID
				+" iExp:"+rpy.sMyFriend.sFriend.sSoldierIcon.iExp
				+" byEvolution:"+rpy.sMyFriend.sFriend.sSoldierIcon.byEvolution
				+" byEnhance:"+rpy.sMyFriend.sFriend.sSoldierIcon.byEnhance
				+" lLastGameTime:"+rpy.sMyFriend.byLastGameTime
				+" lLastRecvTime:"+rpy.sMyFriend.byLastRecvTime
				+" lLastSendTime:"+rpy.sMyFriend.byLastSendTime;
				SendLogMessage( strLog );
				
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_Management( rpy, Hd, _CommonHeader.Protocol.Rpy_Friend_Management );
				
				return true;
			}
			catch ( System.Exception e )
			{
				string strErrorLog = "### P_Rpy_Friend_Management catch! e : " + e;
				SendLogErrorMessage( strErrorLog );
			}
			
			return true;
		}
				
		/// <summary>
		/// Logs byRet, then one line per lstFriendStamina entry with its lUserNo, byTimeType and
		/// lLastTime, and then forwards.
		/// </summary>
		public bool P_Rpy_Friend_Stamina_Send(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Stamina_Send rpy)
		{
			try
			{
				string strLog = "P_Rpy_Friend_Stamina_Send도착,로그확인";
				SendLogMessage( strLog );
				
				strLog = "[P_Rpy_Friend_Stamina_Send] byRet:"+rpy.byRet;
				SendLogMessage( strLog );
				
				// An empty lstFriendStamina gives zero loop passes, so only the two header lines
				// are written before forwarding.
				int iCount = rpy.lstFriendStamina.Count;
				for( int i = 0; i < iCount; ++i )
				{
					strLog = "[SFriendStamina]["+i+"]lUserNo:"+rpy.lstFriendStamina[i].lUserNo+" byTimeType:"+rpy.lstFriendStamina[i].byTimeType+" lLastTime:"+rpy.lstFriendStamina[i].lLastTime
					;
					SendLogMessage( strLog );
										
				}
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_Stamina_Send( rpy, Hd, _CommonHeader.Protocol.Rpy_Friend_Stamina_Send );
				
				return true;
			}
			catch ( System.Exception e )
			{
				string strErrorLog = "### P_Rpy_Friend_Stamina_Send catch! e : " + e;
				SendLogErrorMessage( strErrorLog );
			}
			
			return true;
		}
		
		/// <summary>
		/// Same shape as the send handler, but the header line also carries the player's iStamina
		/// and IStaminaNextTime taken from the reply.
		/// </summary>
		public bool P_Rpy_Friend_Stamina_Recv(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Stamina_Recv rpy)
		{
			try
			{
				string strLog = "P_Rpy_Friend_Stamina_Recv도착,로그확인";
				SendLogMessage( strLog );
				
				strLog = "[P_Rpy_Friend_Stamina_Recv] byRet:"+rpy.byRet+" iStamina"+rpy.iStamina+" IStaminaNextTime"+rpy.IStaminaNextTime;
				SendLogMessage( strLog );
				
				int iCount = rpy.lstFriendStamina.Count;
				for( int i = 0; i < iCount; ++i )
				{
					strLog = "[SFriendStamina]["+i+"]lUserNo:"+rpy.lstFriendStamina[i].lUserNo+" byTimeType:"+rpy.lstFriendStamina[i].byTimeType+" lLastTime:"+rpy.lstFriendStamina[i].lLastTime
					;
					SendLogMessage( strLog );
										
				}
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_Stamina_Recv( rpy, Hd, _CommonHeader.Protocol.Rpy_Friend_Stamina_Recv );
				
				return true;
			}
			catch ( System.Exception e )
			{
				string strErrorLog = "### P_Rpy_Friend_Stamina_Recv catch! e : " + e;
				SendLogErrorMessage( strErrorLog );
			}
			
			return true;
		}
		
		/// <summary>
		/// Logs, in this order, the matched user's cards, the matched user's spells, the matched
		/// user's guild battle buffs and the player's own guild battle buffs, then forwards.
		/// </summary>
		public bool P_Rpy_Friend_Arena_Start(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Arena_Start rpy)
		{
			try
			{
				string strLog = "P_Rpy_Friend_Arena_Start도착,로그확인";
				SendLogMessage( strLog );
				strLog = "[P_Rpy_Friend_Arena_Start] byRet:"+rpy.byRet;
				SendLogMessage( strLog );

				// Each card gives one summary line with the sizes of its three lists. It then
				// gives one line per artifact PID, one per artifact enhance point and one per
				// skill level. A card with 2 artifacts, 2 enhance points and 3 skill levels logs 1
				// + 2 + 2 + 3 = 8 lines.
				int iListCard_Count = rpy.lstMatchUser_CardList.Count;
				for( int i = 0; i < iListCard_Count; ++i )
				{
					// SCard is read once into a local, and the summary line and all three inner
					// loops read from it.
					SCard sCard = rpy.lstMatchUser_CardList[i];
					strLog = "["+i+"/"+iListCard_Count+"]카드,UID:"+sCard.lCard_UID+",PID:"+sCard.iChar_PID
					+",byCharType:"+sCard.byCharType+",iDeckInfo:"+sCard.iDeckInfo
					+",iDeckLocationInfo:"+sCard.iDeckLocationInfo+",byEvolution:"+sCard.byEvolution
					+",byEnhance:"+sCard.byEnhance+",iExp:"+sCard.iExp
					+",아티팩트cnt:"+sCard.list_Artifact_PID.Count
					+",아티팩트강화포인트cnt:"+sCard.list_Artifact_EnhancePoint.Count
					+",스킬레벨cnt:"+sCard.list_Skill_Level.Count
					+",iSummonTrainExp:"+sCard.iSummonTrainExp//소환수 수련확인 로그 추가
					+",byTrainDeckPos:"+sCard.byTrainDeckPos//누적 수련치 배정 위치 정보
					;
					SendLogMessage( strLog );

					// iList_Count is reassigned before each inner loop. Each loop bound therefore
					// comes from its own list, even though the variable is shared.
					int iList_Count = sCard.list_Artifact_PID.Count;					
					for( int j = 0; j < iList_Count; ++j )
					{
						int iPID = sCard.list_Artifact_PID[j];
						strLog = "["+j+"/"+iList_Count+"]아티팩트,PID:"+iPID;
						SendLogMessage( strLog );
					}
					
					iList_Count = sCard.list_Artifact_EnhancePoint.Count;
					for( int j = 0; j < iList_Count; ++j )
					{
						int iEnhance = sCard.list_Artifact_EnhancePoint[j];
						strLog = "["+j+"/"+iList_Count+"]아티팩트강화포인트:"+iEnhance;
						SendLogMessage( strLog );
					}
					
					iList_Count = sCard.list_Skill_Level.Count;
					for( int j = 0; j < iList_Count; ++j )
					{
						byte byLevel = sCard.list_Skill_Level[j];
						strLog = "["+j+"/"+iList_Count+"]스킬레벨:"+byLevel;
						SendLogMessage( strLog );
					}
				}				
				
				// iListSell_Count is reused for the spell list and both buff lists. It is reloaded
				// from each list's Count right before that list's loop.
				int iListSell_Count = rpy.lstMatchUser_Spell.Count;
				for( int i = 0; i < iListSell_Count; ++i )
				{
					strLog = "[lstSpell]["+i+"],lSpell_UID:"+rpy.lstMatchUser_Spell[i].lSpell_UID
					+",iSpell_PID:"+rpy.lstMatchUser_Spell[i].iSpell_PID
					+",byEvolution:"+rpy.lstMatchUser_Spell[i].byEvolution
					+",byEnhance:"+rpy.lstMatchUser_Spell[i].byEnhance;
					SendLogMessage( strLog );
				}
				
				iListSell_Count = rpy.lstMatchUser_GuildBattleBuff.Count;
				for( int i = 0; i < iListSell_Count; ++i )
				{
					// Buff lines carry no index, so entries in the log are told apart only by
					// their order.
					strLog = "[lstMatchUser_GuildBattleBuff]iBuffPID:"+rpy.lstMatchUser_GuildBattleBuff[i].iBuffPID
					+"iLevel:"+rpy.lstMatchUser_GuildBattleBuff[i].iLevel;
					SendLogMessage( strLog );
				}
				iListSell_Count = rpy.lst_MyGuildBattleBuff.Count;
				for( int i = 0; i < iListSell_Count; ++i )
				{
					strLog = "[lst_GuildBattleBuff]iBuffPID:"+rpy.lst_MyGuildBattleBuff[i].iBuffPID
					+"iLevel:"+rpy.lst_MyGuildBattleBuff[i].iLevel;
					SendLogMessage( strLog );
				}
				
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_Arena_Start( rpy, Hd, _CommonHeader.Protocol.Rpy_Friend_Arena_Start );
				
				return true;
			}
			catch ( System.Exception e )
			{
				string strErrorLog = "### P_Rpy_Friend_Arena_Start catch! e : " + e;
				SendLogErrorMessage( strErrorLog );
			}
			
			return true;
		}

		/// <summary>
		/// Writes one summary line with byRet, byGameMode, byTestTower_TryCnt, iDia and
		/// iTestTowerFinalClear, then forwards. No lists are logged.
		/// </summary>
		public bool P_Rpy_TestTower_Floor_Reset(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_TestTower_Floor_Reset rpy)
		{
			try
			{
				string strLog = "P_Rpy_TestTower_Floor_Reset도착,로그확인";
				SendLogMessage( strLog );
				
				strLog = "[P_Rpy_TestTower_Floor_Reset] byRet:"+rpy.byRet+" byGameMode"+rpy.byGameMode+" byTestTower_TryCnt"+rpy.byTestTower_TryCnt	+" iDia"+rpy.iDia
				+" iTestTowerFinalClear"+rpy.iTestTowerFinalClear;
				SendLogMessage( strLog );
								
				Singleton<NetManager_GS>.instance.Recv_Rpy_TestTower_Floor_Reset( rpy, Hd, _CommonHeader.Protocol.Rpy_TestTower_Floor_Reset );
				
				return true;
			}
			catch ( System.Exception e )
			{
				string strErrorLog = "### P_Rpy_TestTower_Floor_Reset catch! e : " + e;
				SendLogErrorMessage( strErrorLog );
			}
			
			return true;
		}
		
		//주술서 리스트 보유 주술서 정보 요청
		public bool P_Rpy_Spell_List(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Spell_List rpy)
		{
			// Logs byRet and the page counters, then one line per owned spell entry, then forwards
			// the reply.
			try
			{
				string strLog = "P_Rpy_Spell_List도착,로그확인";
				SendLogMessage( strLog );
				
				strLog = "[P_Rpy_Spell_List] byRet:"+rpy.byRet+" iPageCurCnt"+rpy.iPageCurCnt+" iPageMaxCnt"+rpy.iPageMaxCnt;
				SendLogMessage( strLog );
				
				// Unlike the other loops, this bound is re-read from lstSpell.Count on every pass.
				// Nothing in the loop changes the list, so the number of lines written is the
				// same.
				for( int i = 0; i < rpy.lstSpell.Count; ++i )
				{
					strLog = "[lstSpell]["+i+"],lSpell_UID:"+rpy.lstSpell[i].lSpell_UID+",iSpell_PID:"+rpy.lstSpell[i].iSpell_PID+",byEvolution:"+rpy.lstSpell[i].byEvolution+",byEnhance:"+rpy.lstSpell[i].byEnhance;
					SendLogMessage( strLog );
				}

				Singleton<NetManager_GS>.instance.Recv_Rpy_Spell_List( rpy, Hd, _CommonHeader.Protocol.Rpy_Spell_List );
				
				return true;
			}
			catch ( System.Exception e )
			{
				string strErrorLog = "### P_Rpy_Spell_List catch! e : " + e;
				SendLogErrorMessage( strErrorLog );
			}
			
			return true;
		}
	
		//개조고 각인 요청(주술서 업그레이드)
		public bool P_Rpy_Spell_Inprint(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Spell_Inprint rpy)
		{
			// Logs the upgraded spell's UID, PID and byEvolution along with the iGold and iDia
			// values carried in the reply, then forwards.
			try
			{
				string strLog = "P_Rpy_Spell_Inprint도착,로그확인";
				SendLogMessage( strLog );
				
				strLog = "[P_Rpy_Spell_Inprint] byRet:"+rpy.byRet+" lSpell_UID"+rpy.lSpell_UID+" iSpell_PID"+rpy.iSpell_PID
				+" byEvolution"+rpy.byEvolution+" iGold"+rpy.iGold+" iDia"+rpy.iDia;
				SendLogMessage( strLog );
								
				Singleton<NetManager_GS>.instance.Recv_Rpy_Spell_Inprint( rpy, Hd, _CommonHeader.Protocol.Rpy_Spell_Inprint );
				
				return true;
			}
			catch ( System.Exception e )
			{
				string strErrorLog = "### P_Rpy_Spell_Inprint catch! e : " + e;
				SendLogErrorMessage( strErrorLog );
			}
			
			return true;
		}

		/// <summary>
		/// The single log line joins the training slot and try type, iGold, iTrain_Exp, the card
		/// UID, and the UID, PID and quantity of sItem_Crystal. A null sItem_Crystal throws before
		/// forwarding.
		/// </summary>
		public bool P_Rpy_Spell_Train(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Spell_Train rpy)
		{
			try
			{
				string strLog = "P_Rpy_Spell_Train도착,로그확인";
				SendLogMessage( strLog );
				
				strLog = "[P_Rpy_Spell_Train] byRet:"+rpy.byRet+" byTrain_Pos"+rpy.byTrain_Pos+" byTryType"+rpy.byTryType+" iGold"	+rpy.iGold
				+" iTrain_Exp"+rpy.iTrain_Exp+" lCard_UID"+rpy.lCard_UID+" sItem_Crystal.lUID"+rpy.sItem_Crystal.lUID+" sItem_Crystal.iPID"+rpy.sItem_Crystal.iPID+" sItem_Crystal.iQty"+rpy.sItem_Crystal.iQty;
				SendLogMessage( strLog );
								
				Singleton<NetManager_GS>.instance.Recv_Rpy_Spell_Train( rpy, Hd, _CommonHeader.Protocol.Rpy_Spell_Train );
				
				return true;
			}
			catch ( System.Exception e )
			{
				string strErrorLog = "### P_Rpy_Spell_Train catch! e : " + e;
				SendLogErrorMessage( strErrorLog );
			}
			
			return true;
		}

		//성향 변경(주술서 업그레이드)
		public bool P_Rpy_Spell_Evolution(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Spell_Evolution rpy)
		{
			// Logs the spell UID, iGold and byEvolution together with the three tSpritStoneInfo
			// fields, then forwards.
			try
			{
				string strLog = "P_Rpy_Spell_Evolution도착,로그확인";
				SendLogMessage( strLog );
				
				// tSpritStoneInfo is dereferenced three times for lUID, iPID and iQty. It must be
				// non-null for the reply to reach NetManager_GS.
				strLog = "[P_Rpy_Spell_Evolution] byRet:"+rpy.byRet+" lSpell_UID"+rpy.lSpell_UID+" iGold"+rpy.iGold
				+" byEvolution"+rpy.byEvolution+" tSpritStoneInfo,lUID"+rpy.tSpritStoneInfo.lUID+" tSpritStoneInfo,iPID"+rpy.tSpritStoneInfo.iPID+" tSpritStoneInfo,iQty"+rpy.tSpritStoneInfo.iQty;
				SendLogMessage( strLog );
								
				Singleton<NetManager_GS>.instance.Recv_Rpy_Spell_Evolution( rpy, Hd, _CommonHeader.Protocol.Rpy_Spell_Evolution );
				
				return true;
			}
			catch ( System.Exception e )
			{
				string strErrorLog = "### P_Rpy_Spell_Evolution catch! e : " + e;
				SendLogErrorMessage( strErrorLog );
			}
			
			return true;
		}

		//주술서 강화 요청
		public bool P_Rpy_Spell_Enhance(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Spell_Enhance rpy)
		{
			// Logs the spell's UID, byEnhance, byEnhanceType and the iMyDia and iMyGold values,
			// then one line per source item, then forwards.
			try
			{
				string strLog = "P_Rpy_Spell_Enhance도착,로그확인";
				SendLogMessage( strLog );
				
				strLog = "[P_Rpy_Spell_Enhance] byRet:"+rpy.byRet+" lSpell_UID"+rpy.lSpell_UID+" byEnhance"+rpy.byEnhance
				+" byEnhanceType"+rpy.byEnhanceType+" iMyDia"+rpy.iMyDia+" iMyGold"+rpy.iMyGold;
				SendLogMessage( strLog );
				
				// Each lstSrcItem entry is logged with its position out of the total. With 4 items
				// the prefixes run from 0/4 to 3/4.
				int iItemCnt =rpy.lstSrcItem.Count; 
				for(int i=0; i<iItemCnt; ++i)
				{
					SItem sItem = rpy.lstSrcItem[i];
					strLog = "["+i+"/"+iItemCnt+"]장착장비,UID:"+sItem.lUID+",PID:"+sItem.iPID+",iQty:"+sItem.iQty;
					SendLogMessage( strLog );
				}				

				Singleton<NetManager_GS>.instance.Recv_Rpy_Spell_Enhance( rpy, Hd, _CommonHeader.Protocol.Rpy_Spell_Enhance );
				
				return true;
			}
			catch ( System.Exception e )
			{
				string strErrorLog = "### P_Rpy_Spell_Evolution catch! e : " + e;
				SendLogErrorMessage( strErrorLog );
			}
			
			return true;
		}
		
		//파견 초대 확인 요청
		public bool P_Rpy_Explore_Invite_List(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Invite_List rpy)
		{
			// Logs byRet and the page counters, then one line per lstInvite entry with its farm
			// time and type, invite time and sender, then forwards.
			try
			{
				string strLog = "P_Rpy_Explore_Invite_List도착,로그확인";
				SendLogMessage( strLog );
				strLog = "[P_Rpy_Explore_Invite_List] byRet:"+rpy.byRet+" iPage"+rpy.iPage+" iMaxPage"+rpy.iMaxPage;
				SendLogMessage( strLog );
				
				// The bound is re-read from lstInvite.Count on each pass. An empty list writes no
				// entry lines and still forwards.
				for( int i = 0; i < rpy.lstInvite.Count; ++i )
				{
					strLog = "[lstInvite] ["+i+"] lExplore_UID:"+rpy.lstInvite[i].lExplore_UID+" lExplore_UID:"+rpy.lstInvite[i].bySlot
					+" byExplore_FarmTime"+rpy.lstInvite[i].byExplore_FarmTime+" byExplore_FarmType"+rpy.lstInvite[i].byExplore_FarmType
					+" lInviteTime:"+rpy.lstInvite[i].lInviteTime+" szSender:"+rpy.lstInvite[i].szSender;
					SendLogMessage( strLog );
				}
								
				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_Invite_List( rpy, Hd, _CommonHeader.Protocol.Rpy_Explore_Invite_List );
				
				return true;
			}
			catch ( System.Exception e )
			{
				string strErrorLog = "### P_Rpy_Explore_Invite_List catch! e : " + e;
				SendLogErrorMessage( strErrorLog );
			}
			
			return true;
		}
		
		//파견 초대 요청
		public bool P_Rpy_Explore_Farm_Invite(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Farm_Invite rpy)
		{
			// This reply carries only byRet to log, so two lines are written before forwarding.
			try
			{
				string strLog = "P_Rpy_Explore_Farm_Invite도착,로그확인";
				SendLogMessage( strLog );
				
				strLog = "[P_Rpy_Explore_Farm_Invite] byRet:"+rpy.byRet;
				SendLogMessage( strLog );
								
				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_Farm_Invite( rpy, Hd, _CommonHeader.Protocol.Rpy_Explore_Farm_Invite );
				
				return true;
			}
			catch ( System.Exception e )
			{
				string strErrorLog = "### P_Rpy_Explore_Farm_Invite catch! e : " + e;
				SendLogErrorMessage( strErrorLog );
			}
			
			return true;
		}
	}//public class NetGS : MonoSingleton<NetGS>
}//namespace BrivaFen
