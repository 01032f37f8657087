/*
 * Client-side request and reply handlers for the game server, covering stage results, a test cheat
 * command, inventory loading, item equipping, and card, skill and artifact upgrades. Every
 * Send_Req_ method fills a request struct and a _CommonHeader carrying a fixed RMI number and a
 * sequence number from NetGS, calls FuncSendCommon, and sends through NetGS's c2s proxy with a
 * secure-encrypted RmiContext. It then writes the same RMI id, header and request, plus a
 * _CheckSum on stage results, into a Proud Message passed to NetGS.Process_Enqueue. Every
 * Recv_Rpy_ handler first runs FuncRecvCommon on the reply header; most then hand a successful
 * reply to Info_Manager or route byRet to a matching ErrorMessage_ method. Those error methods
 * send codes 100 to 118 to ErrorMessage_Common, and otherwise map the code to a string key shown
 * in a simple message box.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Nettention.Proud;

namespace BrivaFen
{
	/// <summary>
	/// net manager game server.
	/// </summary>
	public partial class NetManager_GS : Singleton<NetManager_GS>
	{

#region Stage
		/// <summary>
		/// Reports a cleared stage to the server with its stars, gold and item rewards, quest
		/// actions and in-game check values. This method and Send_Req_Game_Failure are the only
		/// sends here that also attach a _CheckSum after the header and request.
		/// </summary>
		public void Send_Req_Game_Success(
			byte							byDeckNo, 
			int								iStage_PID, 
			byte							byGametype, 
			byte							byStarcount, 
			int								iReward_Gold, 
			List< SReward_Item >			listReward_Item,
			List < TQuestClientAct > lstQuestClientAct,
			List< TInGame_CheckValue > lstCheckValue)
		{
			SendLogMessage("Send_Req_Game_Success전송");

			Req_Game_Success req = new Req_Game_Success();
			req.byDeckNo = byDeckNo;
			req.iStage_PID = iStage_PID;
			req.iReward_Gold = iReward_Gold;
			// The game type argument is stored in the request's byGameMode field, and the star
			// count in byStar_Count.
			req.byGameMode = byGametype;
			req.byStar_Count = byStarcount;
			req.listReward_Item = new List<SReward_Item>();
			req.listReward_Item = listReward_Item;
			// Quest actions are copied into a fresh list, so the request holds its own list.
			// Passing null makes the List constructor throw before anything is sent.
			req.lstQuestClientAct = new List<TQuestClientAct>(lstQuestClientAct);
			req.lstCheckValue = lstCheckValue;
			// The reward checksum is computed from the same reward list placed in the request, so
			// the checksum and the list the server receives describe the same items.
			req.iReward_CheckSum = CalcGameDropListCheckSum(listReward_Item);

			// The header ties the packet to the session: login version, channel, the user's last
			// login time, a send time taken from the device clock, this call's RMI number, and the
			// next sequence number from NetGS.
			_CommonHeader Hd = new _CommonHeader();
			Hd.byPhone = 0;
			Hd.iLoginVersion = AppCommon.iLoginVersion;
			Hd.iChannelNo_CS = m_iChannel;
			Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			// 5005 must match the RmiID written into the queued message below, because both
			// identify this same call.
			Hd.iRmiNo = 5005;
			Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
			
			// CheckSum전송 전에 공통헤더 정지 시킴
			FuncSendCommon();
			
			// GetCheckSum fills the struct through ref. It runs after FuncSendCommon, in the order
			// the comment above requires.
			_CheckSum sCheckSum = new _CheckSum();
			GetCheckSum(ref sCheckSum);
			
			// EM_Secure selects Proud's secure encryption mode for this RMI.
			RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
			// HostID_Server addresses the game server. Header, request and checksum go out as
			// three separate RMI arguments.
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Game_Success(HostID.HostID_Server, rmiContext, Hd, req, sCheckSum);

			// A second copy of the packet is serialized by hand in the same order as the proxy
			// call: RMI id first, then header, request and checksum. It is handed to
			// NetGS.Process_Enqueue with that id as its key.
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			RmiID rmidMsg = (RmiID)5005;
			msg.Write(rmidMsg);
			MyMarshaler.Write(msg, Hd);
			MyMarshaler.Write(msg, req);
			MyMarshaler.Write(msg, sCheckSum);
			MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rmidMsg);
		}
		
		/// <summary>
		/// Handles the server's reply to a stage clear. The header is processed before the result
		/// code is checked, so session bookkeeping happens even when the clear is rejected.
		/// </summary>
		public void Recv_Rpy_Game_Success(Rpy_Game_Success rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_Game_Success처리시작");

			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == (byte)_Define.ERROR_GAME_SUCCESS.SUCCESS)
			{
				// Info_Manager applies the reply first, so the stamina log line below reads the
				// already updated refill time.
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Game_Success(rpy);
				// Log line comparing the client's copy of server time with the next stamina refill
				// time from the reply, the MM:SS countdown, and the remaining seconds. For
				// example, a refill at 12:05:00 against a server time of 12:03:30 logs 90 seconds.
				string strd = "Rpy_Game_Success,스테미너,클라이언트 서버 시간:" + MonoSingleton<TimeManager>.instance.dtServerTime.ToLongTimeString() + ", 다음충전시간:" + TimeManager.UNIXtoDateTime(rpy.IStamina_NextTime).ToLongTimeString() + ",남은시간:" + MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.STAMINA, TimeWork.ETIME_FORMAT.MM_SS) + ",  :" + (TimeManager.UNIXtoDateTime(MonoSingleton<Info_Manager>.instance.User.GetStaminaRefillTimeValue()) - MonoSingleton<TimeManager>.instance.dtServerTime).TotalSeconds + "초";
				SendLogMessage(strd);
			}
			else
			{
				// Any non-success code is shown through ErrorMessage_Game, and Info_Manager is
				// left unchanged.
				ErrorMessage_Game(rpy.byRet);
				return;
			}

		}

		/// <summary>
		/// Reports an unsuccessful stage result, with the outcome code in byGamemodeResult. Unlike
		/// the success path, no reward list or reward checksum is sent, but the _CheckSum is still
		/// attached.
		/// </summary>
		public void Send_Req_Game_Failure(
			byte byDeckNo,
			byte byGamemodeResult,
			byte byGameMode,
			int iStage_PID,
			List< TQuestClientAct > lstQuestClientAct,
			List< TInGame_CheckValue > lstCheckValue)
		{
			SendLogMessage("Send_Req_Game_Failure전송");

			Req_Game_Failure req = new Req_Game_Failure();
			req.byDeckNo = byDeckNo;
			req.byGameMode = byGameMode;
			req.byGamemodeResult = byGamemodeResult;
			req.iStage_PID = iStage_PID;
			// Copied like on the success path; a null quest list throws here.
			req.lstQuestClientAct = new List<TQuestClientAct>(lstQuestClientAct);
			req.lstCheckValue = lstCheckValue;


			_CommonHeader Hd = new _CommonHeader();
			Hd.byPhone = 0;
			Hd.iLoginVersion = AppCommon.iLoginVersion;
			Hd.iChannelNo_CS = m_iChannel;
			Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			// RMI number 5006 is used both in the header and in the queued message below, and the
			// two must stay equal.
			Hd.iRmiNo = 5006;
			Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			// CheckSum전송 전에 공통헤더 정지 시킴
			FuncSendCommon();

			_CheckSum sCheckSum = new _CheckSum();
			GetCheckSum(ref sCheckSum);

			RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Game_Failure(HostID.HostID_Server, rmiContext, Hd, req, sCheckSum);

			// Same hand-serialized copy as the success path, written in proxy argument order: id,
			// header, request, checksum.
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			RmiID rmidMsg = (RmiID)5006;
			msg.Write(rmidMsg);
			MyMarshaler.Write(msg, Hd);
			MyMarshaler.Write(msg, req);
			MyMarshaler.Write(msg, sCheckSum);
			MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rmidMsg);
		}

		/// <summary>
		/// The failure reply has no result-code check here. After the header is processed,
		/// Info_Manager always receives the reply.
		/// </summary>
		public void Recv_Rpy_Game_Failure(Rpy_Game_Failure rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_Game_Failure처리시작");

			FuncRecvCommon(Hd, iPacketID);

			MonoSingleton<Info_Manager>.instance.Recv_Rpy_Game_Failure(rpy);
			// Same stamina diagnostics as the success path, but the next refill time is read from
			// the reply's IStaminaNextTime field.
			string strd = "Rpy_Game_Failure,스테미너,클라이언트 서버 시간:" + MonoSingleton<TimeManager>.instance.dtServerTime.ToLongTimeString() + ", 다음충전시간:" + TimeManager.UNIXtoDateTime(rpy.IStaminaNextTime).ToLongTimeString() + ",남은시간:" + MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.STAMINA, TimeWork.ETIME_FORMAT.MM_SS) + ",  :" + (TimeManager.UNIXtoDateTime(MonoSingleton<Info_Manager>.instance.User.GetStaminaRefillTimeValue()) - MonoSingleton<TimeManager>.instance.dtServerTime).TotalSeconds + "초";
			SendLogMessage(strd);

		}
#endregion

#region Cheat (테스트 과정에서만 사용)
		/// <summary>
		/// Debug command that, per its region, is for testing. byType picks the command, and lValue
		/// and lValue2 are its arguments. It is sent with RMI number 5009 and, unlike the stage
		/// results, without a _CheckSum.
		/// </summary>
		public void Send_Req_Cheat(
			byte byType,
			long lValue,
			long lValue2,
			byte byDeckNo)
		{
			SendLogMessage("Send_Req_Cheat전송");

			Req_Cheat req = new Req_Cheat();
			req.byType = byType;
			req.lValue = lValue;
			req.lValue2 = lValue2;
			req.byDeckNo = byDeckNo;

			_CommonHeader Hd = new _CommonHeader();
			Hd.byPhone = 0;
			Hd.iLoginVersion = AppCommon.iLoginVersion;
			Hd.iChannelNo_CS = m_iChannel;
			Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			Hd.iRmiNo = 5009;
			Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			// CheckSum전송 전에 공통헤더 정지 시킴
			FuncSendCommon();

			RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
			// The proxy call here takes only header and request, matching the queued message
			// below, which also omits a checksum.
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Cheat(HostID.HostID_Server, rmiContext, Hd, req);

			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			RmiID rmidMsg = (RmiID)5009;
			msg.Write(rmidMsg);
			MyMarshaler.Write(msg, Hd);
			MyMarshaler.Write(msg, req);
			MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rmidMsg);
		}

		/// <summary>
		/// Codes 100 to 118 are shared header errors handled by ErrorMessage_Common. For example,
		/// 105 goes there, while 119 falls through to the switch below.
		/// </summary>
		public void ErrorMessage_Cheat(byte byRet)
		{
			if (byRet >= 100 && byRet < 119)
			{
				ErrorMessage_Common(byRet);
				return;
			}

			// Fallback key for any code no case matches, since this switch has no default branch.
			string strError = "NetworkMsg30";


			switch (byRet)
			{
				case (byte)_Define.ERROR_CHEAT.NONE: strError = "NetworkMsg30"; break;
				// MAXNUM maps to Popup70; NONE keeps NetworkMsg30, the same as an unmatched code.
				case (byte)_Define.ERROR_CHEAT.MAXNUM: strError = "Popup70";break;  
			}

			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strError, null);
		}

		public void Recv_Rpy_Cheat(Rpy_Cheat rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Rpy_Cheat처리시작");

			// 받은 응답의 공통헤더(시간체크, 재접속에 사용) 처리
			FuncRecvCommon(Hd, iPacketID);

			// A successful cheat reply triggers no client update in this handler; only failures
			// produce output.
			if (rpy.byRet == (byte)_Define.ERROR_CHEAT.SUCCESS)
			{
			}
			else
			{
				ErrorMessage_Cheat(rpy.byRet);
				return;
			}
		}
#endregion

#region Inventory

		/// <summary> 보유 유닛,아이템 요청 </summary>
		public void Send_Req_Inventory()
		{
			SendLogMessage("Req_Inventory전송");

			// Before inventory is requested, the login progress text on NetManager_CHS is set to
			// the looked-up NetworkMsg330 string with two dots appended, and is logged.
			string strLoginResult = MonoSingleton<Info_Manager>.instance.String.GetString("NetworkMsg330");
			Singleton<NetManager_CHS>.instance.LoginResult = strLoginResult + "..";
			SendLogMessage(Singleton<NetManager_CHS>.instance.LoginResult);

			// The inventory request carries no fields of its own; the header with RMI number 5010
			// is all that identifies the call.
			Req_Inventory req = new Req_Inventory();

			_CommonHeader Hd = new _CommonHeader();
			Hd.byPhone = 0;
			Hd.iLoginVersion = AppCommon.iLoginVersion;
			Hd.iChannelNo_CS = m_iChannel;
			Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			Hd.iRmiNo = 5010;
			Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			// CheckSum전송 전에 공통헤더 정지 시킴
			FuncSendCommon();

			RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Inventory(HostID.HostID_Server, rmiContext, Hd, req);

			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			RmiID rmidMsg = (RmiID)5010;
			msg.Write(rmidMsg);
			MyMarshaler.Write(msg, Hd);
			MyMarshaler.Write(msg, req);
			MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rmidMsg);
		}
		/// <summary>
		/// Inventory arrives in pages. Each successful page is passed to Info_Manager, and only the
		/// last one chains into the stage request.
		/// </summary>
		public void Recv_Rpy_Inventory(Rpy_Inventory rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Rpy_Inventory처리시작");

			FuncRecvCommon(Hd, iPacketID);

			// Success falls through to the code after this if. A failure shows its error and
			// returns before Info_Manager sees the page.
			if (rpy.byRet == (byte)_Define.ERROR_INVENTORY.SUCCESS)
			{
			}
			else
			{
				ErrorMessage_Inventory(rpy.byRet);
				return;
			}
			
			MonoSingleton<Info_Manager>.instance.Recv_Rpy_Inventory(rpy);

            // The last page is the one where iPageCurCnt equals iPageMaxCnt - 1. For example, with
            // iPageMaxCnt 3 the stage list is requested when iPageCurCnt is 2; earlier pages only
            // update Info_Manager.
            if (rpy.iPageCurCnt == (rpy.iPageMaxCnt - 1))
            {
				// Passing 0 to Send_Req_Stage requests all stages.
				const int STAGE_ALL = 0;
				Send_Req_Stage(STAGE_ALL);	
            }
		}

		public void ErrorMessage_Inventory(byte byRet)
		{
			// Same shared header-code range as the other error methods: 100 through 118 go to
			// ErrorMessage_Common.
			if (byRet >= 100 && byRet < 119)
			{
				ErrorMessage_Common(byRet);
				return;
			}
			
			// Only NONE has its own key, Popup12; every other non-common code shows NetworkMsg30.
			string strError = "NetworkMsg30";

			switch (byRet)
			{
				case (byte)_Define.ERROR_INVENTORY.NONE: strError = "Popup12"; break;
			}
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strError, null);
		}

		/// <summary>
		/// 아이템 장착하기 or 장착해제
		/// </summary>
		public void ErrorMessage_Item_PutOn(byte byRet)
		{
			if (byRet >= 100 && byRet < 119)
			{
				ErrorMessage_Common(byRet);
				return;
			}

			// Because the switch below has a default branch, a non-common code never ends up with
			// NetworkMsg30: unknown codes show Popup12.
			string strError = "NetworkMsg30";

			switch (byRet)
			{
				case (byte)_Define.ERROR_ITEM_PUTON.NONE: strError = "Popup12"; break;
				case (byte)_Define.ERROR_ITEM_PUTON.DEL_NONE: strError = "Popup11"; break;
				case (byte)_Define.ERROR_ITEM_PUTON.MISSINGDATA: strError = "NetworkMsg49"; break;
				case (byte)_Define.ERROR_ITEM_PUTON.WRONG_INPUT: strError = "NetworkMsg50"; break;
				case (byte)_Define.ERROR_ITEM_PUTON.NONE_SLOT: strError = "NetworkMsg51"; break;
				case (byte)_Define.ERROR_ITEM_PUTON.WRONG_ITEM: strError = "NetworkMsg52"; break;
				case (byte)_Define.ERROR_ITEM_PUTON.NOT_CARD: strError = "NetworkMsg53"; break;
				case (byte)_Define.ERROR_ITEM_PUTON.NEED_LOWER_LV: strError = "NetworkMsg54"; break;
				case (byte)_Define.ERROR_ITEM_PUTON.ALREADY_EQUIP1: strError = "NetworkMsg55"; break;
				// ALREADY_EQUIP2 and ALREADY_EQUIP3 share the key NetworkMsg56.
				case (byte)_Define.ERROR_ITEM_PUTON.ALREADY_EQUIP2: strError = "NetworkMsg56"; break;
				case (byte)_Define.ERROR_ITEM_PUTON.ALREADY_EQUIP3: strError = "NetworkMsg56"; break;
				case (byte)_Define.ERROR_ITEM_PUTON.NOT_EQUIP: strError = "NetworkMsg58"; break;
				default:
					strError = "Popup12"; break;
			}
			// The chosen key is logged before the box opens.
			SendLogMessage(strError);
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strError, null);
		}

		/// <summary>
		/// 요청
		/// </summary>
		public void Send_Req_Item_PutOn(long lEquip_UID, int iEquip_PID, byte byIsEquipSlot, int iSlotNum, SItem sItem)
		{
			SendLogMessage("Req_Item_PutOn전송");

			// byIsEquipSlot selects the kind of slot and iSlotNum the position, and sItem is sent
			// along with them. The reply echoes byIsEquipSlot, which decides how the result is
			// applied.
			Req_Item_PutOn req = new Req_Item_PutOn();
			req.lEquip_UID = lEquip_UID;
			req.iEquip_PID = iEquip_PID;
			req.byIsEquipSlot = byIsEquipSlot;
			req.iSlotNum = iSlotNum;
			req.sItem = sItem;

			_CommonHeader Hd = new _CommonHeader();
			Hd.byPhone = 0;
			Hd.iLoginVersion = AppCommon.iLoginVersion;
			Hd.iChannelNo_CS = m_iChannel;
			Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			// RMI number 5011 identifies this call in both the header and the queued message.
			Hd.iRmiNo = 5011;
			Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			// CheckSum전송 전에 공통헤더 정지 시킴
			FuncSendCommon();

			RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Item_PutOn(HostID.HostID_Server, rmiContext, Hd, req);

			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			RmiID rmidMsg = (RmiID)5011;
			msg.Write(rmidMsg);
			MyMarshaler.Write(msg, Hd);
			MyMarshaler.Write(msg, req);
			MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rmidMsg);
		}

		/// <summary>
		/// 응답
		/// </summary>
		public void Recv_Rpy_Item_PutOn(Rpy_Item_PutOn rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_Item_PutOn처리시작");

			// The header is processed before the result code, as in every reply handler here.
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == (byte)_Define.ERROR_ITEM_PUTON.SUCCESS)
			{
				// Only replies for slots other than NORMAL_ARTIFACT_SLOT are applied through
				// Info_Manager, which also receives this manager. For the artifact slot, the
				// branch below takes no action in this handler.
				if (rpy.byIsEquipSlot != (byte)_Define.SIM_EQUIP_SLOT.NORMAL_ARTIFACT_SLOT)
				{
					MonoSingleton<Info_Manager>.instance.Recv_Rpy_Item_PutOn(rpy, this);
				}

                else if(rpy.byIsEquipSlot == (byte)_Define.SIM_EQUIP_SLOT.NORMAL_ARTIFACT_SLOT)
                {
                }

				
				// Alarm state is recomputed after every successful equip change, artifact slot
				// included. CheckClientAlarm runs before RefreshAllAlarm.
				UI_Alarm.CheckClientAlarm();
				UI_Alarm.RefreshAllAlarm();
			}
			else
			{
				// A failed equip returns without touching Info_Manager or the alarms.
				ErrorMessage_Item_PutOn(rpy.byRet);
				return;
			}

		}
#endregion

#region Card

	// 유닛 강화
		public void Send_Req_Card_Enhance(long lCard_UID, int iCard_PID, byte byEnhance)
		{
			// Requests an enhance of one card, identified by UID and PID. byEnhance is passed
			// through as given, and the call uses RMI number 5012.
			SendLogMessage("Req_Card_Enhance전송");

			Req_Card_Enhance req = new Req_Card_Enhance();
			req.lCard_UID = lCard_UID;
			req.iCard_PID = iCard_PID;
			req.byEnhance = byEnhance;

			_CommonHeader Hd = new _CommonHeader();
			Hd.byPhone = 0;
			Hd.iLoginVersion = AppCommon.iLoginVersion;
			Hd.iChannelNo_CS = m_iChannel;
			Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			Hd.iRmiNo = 5012;
			Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			// CheckSum전송 전에 공통헤더 정지 시킴
			FuncSendCommon();

			RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Card_Enhance(HostID.HostID_Server, rmiContext, Hd, req);

			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			RmiID rmidMsg = (RmiID)5012;
			msg.Write(rmidMsg);
			MyMarshaler.Write(msg, Hd);
			MyMarshaler.Write(msg, req);
			MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rmidMsg);
		}

		public void ErrorMessage_Card_Enhance(byte byRet)
		{
			// Codes 100 to 118 go to ErrorMessage_Common, as in the other error methods.
			if (byRet >= 100 && byRet < 119)
			{
				ErrorMessage_Common(byRet);
				return;
			}

			string strError = "NetworkMsg30";

			switch (byRet)
			{
				case (byte)_Define.ERROR_CARD_ENHANCE.NONE: strError = "NetworkMsg59"; break;
				case (byte)_Define.ERROR_CARD_ENHANCE.ALREADY_MAX: strError = "Popup20"; break;
				case (byte)_Define.ERROR_CARD_ENHANCE.NEED_GOLD: strError = "NetworkMsg61"; break;
				case (byte)_Define.ERROR_CARD_ENHANCE.NEED_FRIEND_POINT: strError = "NetworkMsg62"; break;
				case (byte)_Define.ERROR_CARD_ENHANCE.NEED_GIFT: strError = "NetworkMsg63"; break;
				case (byte)_Define.ERROR_CARD_ENHANCE.REWARD_ERR: strError = "NetworkMsg64"; break;
				case (byte)_Define.ERROR_CARD_ENHANCE.WRONG_INPUT: strError = "NetworkMsg65"; break;
				case (byte)_Define.ERROR_CARD_ENHANCE.NONE_DATA: strError = "NetworkMsg66"; break;
				// Unknown codes append to the default rather than replacing it, so the string
				// passed to the box and the log is NetworkMsg30+Popup12.
				default:
					strError += "+Popup12";break;
			}
			SendLogMessage(strError);
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strError, null);
		}

		/// <summary>
		/// 카드 성장 응답
		/// </summary>
		public void Recv_Rpy_Card_Enhance(Rpy_Card_Enhance rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Rpy_Card_Enhance처리시작");

			// 받은 응답의 공통헤더(시간체크, 재접속에 사용) 처리
			FuncRecvCommon(Hd, iPacketID);

			// Only a successful enhance reaches Info_Manager; other codes go to
			// ErrorMessage_Card_Enhance.
			if (rpy.byRet == (byte)_Define.ERROR_CARD_ENHANCE.SUCCESS)
			{
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Card_Enhance(rpy);
			}
			else
			{
				ErrorMessage_Card_Enhance(rpy.byRet);
				return;
			}
		}

		////유닛 진화
		public void Send_Req_Card_Evolution(long lCard_UID, int iCard_PID, int iNeedGold, long lNeed_SummonStone_UID, int iNeed_SummonStone_PID, int iNeed_SummonStone_Qty)
		{
			// Requests a card evolution with RMI number 5013.
			SendLogMessage("Req_Card_Evolution전송");

			// Only the card UID and PID and the summon stone PID are placed in the request.
			Req_Card_Evolution req = new Req_Card_Evolution();
			req.lCard_UID = lCard_UID;
			req.iCard_PID = iCard_PID;
			req.iNeed_SummonStone_PID = iNeed_SummonStone_PID;

			_CommonHeader Hd = new _CommonHeader();
			Hd.byPhone = 0;
			Hd.iLoginVersion = AppCommon.iLoginVersion;
			Hd.iChannelNo_CS = m_iChannel;
			Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			Hd.iRmiNo = 5013;
			Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			// CheckSum전송 전에 공통헤더 정지 시킴
			FuncSendCommon();

			RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Card_Evolution(HostID.HostID_Server, rmiContext, Hd, req);

			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			RmiID rmidMsg = (RmiID)5013;
			msg.Write(rmidMsg);
			MyMarshaler.Write(msg, Hd);
			MyMarshaler.Write(msg, req);
			MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rmidMsg);
		}

		/// <summary>
		/// 카드 성장 응답
		/// </summary>
		public void Recv_Rpy_Card_Evolution(Rpy_Card_Evolution rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Rpy_Card_Evolution처리시작");

			FuncRecvCommon(Hd, iPacketID);

			// A successful evolution reply goes to Info_Manager; any other code is shown through
			// ErrorMessage_Evolution.
			if (rpy.byRet == (byte)_Define.ERROR_EVOLUTION.SUCCESS)
			{
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Card_Evolution(rpy);
			}
			else
			{
				ErrorMessage_Evolution(rpy.byRet);
				return;
			}

		}

		public void ErrorMessage_Evolution(byte byRet)
		{
			if (byRet >= 100 && byRet < 119)
			{
				ErrorMessage_Common(byRet);
				return;
			}

			// With no default branch below, codes without a case keep NetworkMsg30.
			string strError = "NetworkMsg30";

			switch (byRet)
			{
				case (byte)_Define.ERROR_EVOLUTION.NONE: strError = "Popup12"; break;
				case (byte)_Define.ERROR_EVOLUTION.HIGHESTRANK: strError = "Toast52"; break;
				case (byte)_Define.ERROR_EVOLUTION.NEED_GOLD: strError = "NetworkMsg68"; break;
				case (byte)_Define.ERROR_EVOLUTION.NEED_SUMMONSTONE: strError = "NetworkMsg69"; break;
				// WRONG_INPUT maps to NetworkMsg49, the key the other handlers here use for
				// missing-data codes.
				case (byte)_Define.ERROR_EVOLUTION.WRONG_INPUT: strError = "NetworkMsg49"; break;
                case (byte)_Define.ERROR_EVOLUTION.REWARD_ERR: strError = "NetworkMsg71"; break;
				case (byte)_Define.ERROR_EVOLUTION.NONE_CARD:
					strError = "Toast50"; break;
				case (byte)_Define.ERROR_EVOLUTION.ENOUGH_GOLD:
					strError = "Toast55"; break;
				case (byte)_Define.ERROR_EVOLUTION.COMBINE_REWARD_ERR:
					strError = "NetworkMsg381";
					break;
			}

			// Unlike the item and card-enhance handlers, the key is not logged before the box
			// opens.
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strError, null);
		}


		/// <summary>
		/// 아이템 제작
		/// </summary>
		public void Send_Req_Item_Combine(int iItem_PID, int iNeedGold)
		{
			// Requests crafting of one item with RMI number 5014.
			SendLogMessage("Req_Item_Combine전송");

			// Only the item PID is placed in the request.
			Req_Item_Combine req = new Req_Item_Combine();
			req.iItem_PID = iItem_PID;

			_CommonHeader Hd = new _CommonHeader();
			Hd.byPhone = 0;
			Hd.iLoginVersion = AppCommon.iLoginVersion;
			Hd.iChannelNo_CS = m_iChannel;
			Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			Hd.iRmiNo = 5014;
			Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			// CheckSum전송 전에 공통헤더 정지 시킴
			FuncSendCommon();

			RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Item_Combine(HostID.HostID_Server, rmiContext, Hd, req);

			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			RmiID rmidMsg = (RmiID)5014;
			msg.Write(rmidMsg);
			MyMarshaler.Write(msg, Hd);
			MyMarshaler.Write(msg, req);
			MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rmidMsg);
		}

		public void ErrorMessage_Item_Combine(byte byRet)
		{
			if (byRet >= 100 && byRet < 119)
			{
				ErrorMessage_Common(byRet);
				return;
			}

			// Unmatched codes keep NetworkMsg30, because the switch has no default branch.
			string strError = "NetworkMsg30";

			switch (byRet)
			{
				case (byte)_Define.ERROR_ITEM_COMBINE.NONE: strError = "Popup12"; break;
				case (byte)_Define.ERROR_ITEM_COMBINE.ALREADY: strError = "NetworkMsg31"; break;
				case (byte)_Define.ERROR_ITEM_COMBINE.NOT_ARTIFACT: strError = "NetworkMsg32"; break;
				case (byte)_Define.ERROR_ITEM_COMBINE.NOT_ENOUGH_MATERIAL: strError = "NetworkMsg61"; break;
				case (byte)_Define.ERROR_ITEM_COMBINE.ENOUGH_GOLD: strError = "NetworkMsg69"; break;
				case (byte)_Define.ERROR_ITEM_COMBINE.MISSING_INPUT: strError = "NetworkMsg49"; break;
				case (byte)_Define.ERROR_ITEM_COMBINE.REWARD_ERR:
					strError = "Toast55"; break;
				case (byte)_Define.ERROR_ITEM_COMBINE.WRONG_INPUT: strError = "NetworkMsg50"; break;
			}
			// The key is logged before the box opens, as in the put-on handler.
			SendLogMessage(strError);
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strError, null);
		}

		/// <summary>
		/// 아이템 제작 응답
		/// </summary>
		public void Recv_Rpy_Item_Combine(Rpy_Item_Combine rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Rpy_Item_Combine처리시작");

			// 받은 응답의 공통헤더(시간체크, 재접속에 사용) 처리
			FuncRecvCommon(Hd, iPacketID);

			// A successful craft reply goes to Info_Manager; other codes go to
			// ErrorMessage_Item_Combine.
			if (rpy.byRet == (byte)_Define.ERROR_ITEM_COMBINE.SUCCESS)
			{
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Item_Combine(rpy);
			}
			else
			{
				ErrorMessage_Item_Combine(rpy.byRet);
				return;
			}

		}

		/// <summary>
		/// 유닛 스킬업요청
		/// </summary>
		public void Send_Req_Char_SkillUp(long lCard_UID, int iCard_PID, byte bySkillSlot, int iSkill_PID, int iUser_SkillPoint, int iNeedGold)
		{
			// Requests a skill level-up for one skill slot of a card, with RMI number 5015.
			SendLogMessage("Req_Char_SkillUp전송");

			Req_Char_SkillUp req = new Req_Char_SkillUp();
			req.lCard_UID = lCard_UID;
			req.iCard_PID = iCard_PID;
			req.bySkillSlot = bySkillSlot;					// 스킬 위치
			req.iSkill_PID = iSkill_PID;					// 스킬 고유번호
			req.iUser_SkillPoint = iUser_SkillPoint;		// 경험치> 유저 소지량 확인
			req.iNeedGold = iNeedGold;						// 골드 > 유저 소지량 확인

			_CommonHeader Hd = new _CommonHeader();
			Hd.byPhone = 0;
			Hd.iLoginVersion = AppCommon.iLoginVersion;
			Hd.iChannelNo_CS = m_iChannel;
			Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			// 5015 must match the RmiID used for the queued copy below.
			Hd.iRmiNo = 5015;
			Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			// CheckSum전송 전에 공통헤더 정지 시킴
			FuncSendCommon();

			RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Char_SkillUp(HostID.HostID_Server, rmiContext, Hd, req);

			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			RmiID rmidMsg = (RmiID)5015;
			msg.Write(rmidMsg);
			MyMarshaler.Write(msg, Hd);
			MyMarshaler.Write(msg, req);
			MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rmidMsg);
		}

		/// <summary>
		/// 유닛 스킬업응답
		/// </summary>
		public void Recv_Rpy_Char_SkillUp(Rpy_Char_SkillUp rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Rpy_Char_SkillUp처리시작");

			// 받은 응답의 공통헤더(시간체크, 재접속에 사용) 처리
			FuncRecvCommon(Hd, iPacketID);

			// A successful skill-up reply goes to Info_Manager; other codes go to
			// ErrorMessage_CharSkillUp.
			if (rpy.byRet == (byte)_Define.ERROR_CHAR_SKILLUP.SUCCESS)
			{
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Char_SkillUp(rpy);
			}
			else
			{
				ErrorMessage_CharSkillUp(rpy.byRet);
				return;
			}
		}

		public void ErrorMessage_CharSkillUp(byte byRet)
		{
			// 공통헤더 공통부분
			if (byRet >= 100 && byRet < 119)
			{
				// 공통부분 에러메시지는 매니저.cs에서 처리
				ErrorMessage_Common(byRet);
				return;
			}

			// Unmatched codes keep NetworkMsg30, because the switch has no default branch.
			string strError = "NetworkMsg30";

			switch (byRet)
			{
				case (byte)_Define.ERROR_CHAR_SKILLUP.NONE: strError = "Popup12"; break;
				case (byte)_Define.ERROR_CHAR_SKILLUP.MISSINGDATA: strError = "NetworkMsg49"; break;
				case (byte)_Define.ERROR_CHAR_SKILLUP.INPUT_WRONG: strError = "NetworkMsg50"; break;
				case (byte)_Define.ERROR_CHAR_SKILLUP.LACK_MATRIARCH: strError = "NetworkMsg76"; break;
				case (byte)_Define.ERROR_CHAR_SKILLUP.LACK_GOLD: strError = "NetworkMsg77"; break;
				case (byte)_Define.ERROR_CHAR_SKILLUP.NOT_MATCH_MATRIARCH: strError = "NetworkMsg78"; break;
				case (byte)_Define.ERROR_CHAR_SKILLUP.TARGETSKILL_NOT_MAXLEVEL: strError = "NetworkMsg79"; break;
				// The gold overflow code shares NetworkMsg296 with the artifact enhance overflow
				// code.
				case (byte)_Define.ERROR_CHAR_SKILLUP.GOLD_OVERFLOW: strError = "NetworkMsg296"; break;
				case (byte)_Define.ERROR_CHAR_SKILLUP.INVALID_SKILL_POSITION: strError = "NetworkMsg80"; break;

			}

			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strError, null);
		}

		/// <summary>
		/// Requests an enhance of the item in iTarget_SlotNum on one card. ItemList and byUseDia
		/// are sent as given, and the call uses RMI number 5016.
		/// </summary>
		public void Send_Req_Artifact_Enhance(long lCard_UID, int iCard_PID, int iTarget_SlotNum, int iItem_Target_PID, List<SItem> ItemList, byte byUseDia)
		{
			SendLogMessage("Req_Artifact_Enhance전송");

			Req_Artifact_Enhance req = new Req_Artifact_Enhance();
			req.lCard_UID = lCard_UID;
			req.iCard_PID = iCard_PID;
			req.iTarget_SlotNum = iTarget_SlotNum;					
			req.iItem_Target_PID = iItem_Target_PID;				
			req.byUseDia = byUseDia;						
			// The caller's list object is stored in the request, not a copy; it is serialized by
			// both the proxy call and the queued message below.
			req.ItemList = ItemList;

			_CommonHeader Hd = new _CommonHeader();
			Hd.byPhone = 0;
			Hd.iLoginVersion = AppCommon.iLoginVersion;
			Hd.iChannelNo_CS = m_iChannel;
			Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			Hd.iRmiNo = 5016;
			Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			// CheckSum전송 전에 공통헤더 정지 시킴
			FuncSendCommon();

			RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Artifact_Enhance(HostID.HostID_Server, rmiContext, Hd, req);

			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			RmiID rmidMsg = (RmiID)5016;
			msg.Write(rmidMsg);
			MyMarshaler.Write(msg, Hd);
			MyMarshaler.Write(msg, req);
			MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rmidMsg);
		}

		public void ErrorMessage_Artifact_Enhance(byte byRet)
		{
			// 공통헤더 공통부분
			if (byRet >= 100 && byRet < 119)
			{
				/// 공통부분 에러메시지는 매니저.cs에서 처리
				ErrorMessage_Common(byRet);
				return;
			}

			// Unmatched codes keep NetworkMsg30, because the switch has no default branch.
			string strError = "NetworkMsg30";

			switch (byRet)
			{
				case (byte)_Define.ERROR_ARTIFACT_ENHANCE.NONE: strError = "Popup12"; break;
				case (byte)_Define.ERROR_ARTIFACT_ENHANCE.MISSING_DATA: strError = "NetworkMsg49"; break;
				case (byte)_Define.ERROR_ARTIFACT_ENHANCE.WRONG_DATA: strError = "NetworkMsg50"; break;
				case (byte)_Define.ERROR_ARTIFACT_ENHANCE.LOCK_SLOT: strError = "NetworkMsg87"; break;
				case (byte)_Define.ERROR_ARTIFACT_ENHANCE.ALREADY_MAX: strError = "NetworkMsg88"; break;
				case (byte)_Define.ERROR_ARTIFACT_ENHANCE.NO_ANDVANT_ITEM: strError = "NetworkMsg89"; break;
				// Same overflow key, NetworkMsg296, as the skill-up error mapping.
				case (byte)_Define.ERROR_ARTIFACT_ENHANCE.GOLD_OVERFLOW: strError = "NetworkMsg296"; break;
				case (byte)_Define.ERROR_ARTIFACT_ENHANCE.SAME_UID_MATERIAL: strError = "NetworkMsg304"; break;
				case (byte)_Define.ERROR_ARTIFACT_ENHANCE.LEVELUP_DIA: strError = "Toast64"; break;
				case (byte)_Define.ERROR_ARTIFACT_ENHANCE.ENOUGH_GOLD: strError = "Toast56"; break;
			}

			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strError, null);
		}

		/// <summary>
		/// 아티팩트 강화 응답
		/// </summary>
		public void Recv_Rpy_Artifact_Enhance(Rpy_Artifact_Enhance rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Rpy_Artifact_Enhance처리시작");
			/// 받은 응답의 공통헤더(시간체크, 재접속에 사용) 처리
			FuncRecvCommon(Hd, iPacketID);

			// A successful artifact enhance reply goes to Info_Manager; other codes go to
			// ErrorMessage_Artifact_Enhance.
			if (rpy.byRet == (byte)_Define.ERROR_ARTIFACT_ENHANCE.SUCCESS)
			{
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Artifact_Enhance(rpy);
			}
			else
			{
				ErrorMessage_Artifact_Enhance(rpy.byRet);
				return;
			}

		}
#endregion
	}
}
