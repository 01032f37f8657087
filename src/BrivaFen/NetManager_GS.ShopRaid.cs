/*
 * Handles the shop purchase, experience-only item use, automatic equip, coupon and raid exchanges
 * with the game server, plus the shared work done around each send and reply. Each Send_ method
 * fills a request and a _CommonHeader with phone flag 0, login version, channel, last login time,
 * send time, RMI number and a sequence number from NetGS. It then calls FuncSendCommon and sends
 * through the client-to-server proxy. It also serializes the header and request into a Message
 * that goes to NetGS.Process_Enqueue. Each Recv_ handler calls FuncRecvCommon first, and most then
 * branch on byRet: RESULT_OK goes to Info_Manager and other codes go to an ErrorMessage_ method.
 * Each ErrorMessage_ method in this file sends the common error range to ErrorMessage_Common and
 * maps the remaining codes to a string key shown in a BOX message box.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Nettention.Proud;

namespace BrivaFen
{
    public partial class NetManager_GS : Singleton<NetManager_GS>
    {
		//서버메인
		//시작####################################################################################

		public void Send_MainShop_Buy(int iProductPID, int iPay_Value)
		{
			SendLogMessage("Send_MainShopList_Info  전송");

	        // The purchase request carries the product PID and pay value exactly as the caller
	        // passes them; nothing is validated here.
	        Req_MainShop_Buy stLsReq = new Req_MainShop_Buy();

	        stLsReq.iProduct_PID = iProductPID;
	        stLsReq.iPay_Value = iPay_Value;

	        // The header is built the same way in each Send_ method of this file; only iRmiNo
	        // differs, and the queued Message below takes its id from it, so the two stay
	        // consistent.
	        _CommonHeader stHd = new _CommonHeader();
	        stHd.byPhone=0;
		    stHd.iLoginVersion = AppCommon.iLoginVersion;
		    stHd.iChannelNo_CS = m_iChannel;
		    stHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
		    // The send time is a Unix timestamp taken from the current local time.
		    stHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
	        stHd.iRmiNo = (int)RmiGS_IDs.C2S_Req_MainShop_Buy;
	        stHd.iSeqNo = NetGS.instance.GetSeqNo();
	        // FuncSendCommon has to run before the send, because it stamps the start time that
	        // FuncRecvCommon later writes into the timing record.
	        FuncSendCommon();
	        
	        // Sent reliably to HostID_Server through the generated proxy.
	        NetGS.instance.m_c2sProxy.P_Req_MainShop_Buy(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stHd, stLsReq);
	        // Besides the proxy send, the same header and request are serialized into a Message
	        // laid out as RMI id, then header, then request, and enqueued in NetGS under that id.
	        Message stProd = new Message();
	        RmiID messageId = (RmiID)stHd.iRmiNo;
	        stProd.Write(messageId);

	        MyMarshaler.Write(stProd, stHd);
	        MyMarshaler.Write(stProd, stLsReq);
	        
	        NetGS.instance.Process_Enqueue(stProd, __msgid: (int)messageId);
		}

		/// <summary>
		/// Purchase reply. On success Info_Manager applies the result; on failure the code decides
		/// whether the shop list is requested again and which flag the chest shop panel receives.
		/// </summary>
		public void Recv_Rpy_MainShop_Buy(Rpy_MainShop_Buy rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_MainShop_Buy  처리시작");

            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (int)eResultCode.RESULT_OK)
            {
            	Info_Manager.instance.Recv_Rpy_MainShop_Buy(rpy);
            }
            else
            {
            	// bDelayedUpdate stays true for the three sale-limit, pay and count codes, which
            	// also re-request the shop list, and becomes false for any other failure code.
            	bool bDelayedUpdate = true;

            	if (rpy.byRet == (byte)eResultCode.ITEM_SHOP_PERMITSELLNUM_EXCESS)
            	{
            		// When the sale limit is exceeded, only the shop list is refreshed; no popup
            		// is opened here.
            		Send_MainShopList_Info();
            	}
            	else if (rpy.byRet == (byte)eResultCode.ITEM_SHOP_UNENOUGH_PAY 
            			 || rpy.byRet == (byte)eResultCode.ITEM_SHOP_UNENOUGH_COUNT)
            	{
            		// For insufficient pay or count, the list is refreshed and a simple BOX
            		// message is also shown.
            		Send_MainShopList_Info();

            		string msgKey = "NetworkMsg386";
            		UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, msgKey);
            	}
            	else
            	{
            		bDelayedUpdate = false;

	                ErrorMessage_Market(rpy.byRet);
	            }

	            // 실패 패킷 받는 처리
	            if (PanelManager.instance.GetNowPanel() == PanelManager.EPANEL.CHEST)
	            {
	            	// The chest shop learns of the failure only when CHEST is the current panel
	            	// and PanelManager still holds it; otherwise the flag is dropped.
	            	UI_ChestMainShop shop = PanelManager.instance.Chest;
	            	if (shop != null)
	            	{
	            		shop.Recv_Rpy_MainShop_Buy_Fail(bDelayedUpdate);
	            	}
	            }
            }
		}
		//종료####################################################################################
		//아이템 사용 경험치만 획득 보상 아이템
		//시작####################################################################################
		public void Send_Req_Item_Use_Only_Exp(long lTarget_Card_UID, List<SValue_UID> lst_TargetItem)
		{
			SendLogMessage("Send_Req_Item_Use_Only_Exp  전송");

	        Req_Item_Use_Only_Exp stReq = new Req_Item_Use_Only_Exp();

	        stReq.lTarget_Card_UID = lTarget_Card_UID;
	        stReq.lstTarget_Item = lst_TargetItem;

	        _CommonHeader stHd = new _CommonHeader();
	        stHd.byPhone=0;
		    stHd.iLoginVersion = AppCommon.iLoginVersion;
		    stHd.iChannelNo_CS = m_iChannel;
		    stHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
		    stHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
	        stHd.iRmiNo = (int)RmiGS_IDs.C2S_Req_Item_Use_Only_Exp;
	        stHd.iSeqNo = NetGS.instance.GetSeqNo();
	        FuncSendCommon();
	        
	        NetGS.instance.m_c2sProxy.P_Req_Item_Use_Only_Exp(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stHd, stReq);
	        Message stProd = new Message();
	        RmiID messageId = (RmiID)stHd.iRmiNo;
	        stProd.Write(messageId);

	        MyMarshaler.Write(stProd, stHd);
	        MyMarshaler.Write(stProd, stReq);
	        
	        NetGS.instance.Process_Enqueue(stProd, __msgid: (int)messageId);
		}

		/// <summary>
		/// Success is applied by Info_Manager; any other code is shown through
		/// ErrorMessage_Item_Use.
		/// </summary>
		public void Recv_Rpy_Item_Use_Only_Exp(Rpy_Item_Use_Only_Exp rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_Item_Use_Only_Exp  처리시작");

            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (int)eResultCode.RESULT_OK)
            {
            	Info_Manager.instance.Recv_Rpy_Item_Use_Only_Exp(rpy);
            }
            else
            {
                ErrorMessage_Item_Use(rpy.byRet);
            }
		}
		//종료####################################################################################
		//아이템 자동 장착
		//시작####################################################################################
		public void Send_Req_Item_PutOn_Auto(long lCardUID, List<Int32> lst_CombineReceipt)
		{
			SendLogMessage("Send_Req_Item_PutOn_Auto  전송");

	        // The auto-equip request names one card and forwards the caller's Int32 list unchanged
	        // as lstCombineReceipt.
	        Req_Item_PutOn_Auto stReq = new Req_Item_PutOn_Auto();

	        stReq.lCardUID = lCardUID;
	        stReq.lstCombineReceipt = lst_CombineReceipt;

	        _CommonHeader stHd = new _CommonHeader();
	        stHd.byPhone=0;
		    stHd.iLoginVersion = AppCommon.iLoginVersion;
		    stHd.iChannelNo_CS = m_iChannel;
		    stHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
		    stHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
	        stHd.iRmiNo = (int)RmiGS_IDs.C2S_Req_Item_PutOn_Auto;
	        stHd.iSeqNo = NetGS.instance.GetSeqNo();
	        FuncSendCommon();
	        
	        NetGS.instance.m_c2sProxy.P_Req_Item_PutOn_Auto(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stHd, stReq);
	        Message stProd = new Message();
	        RmiID messageId = (RmiID)stHd.iRmiNo;
	        stProd.Write(messageId);

	        MyMarshaler.Write(stProd, stHd);
	        MyMarshaler.Write(stProd, stReq);
	        
	        NetGS.instance.Process_Enqueue(stProd, __msgid: (int)messageId);
		}

		public void Recv_Rpy_Item_PutOn_Auto(Rpy_Item_PutOn_Auto rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Rpy_Item_PutOn_Auto  처리시작");

            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (int)eResultCode.RESULT_OK)
            {
            	Info_Manager.instance.Recv_Rpy_Item_PutOn_Auto(rpy);
            }
            else
            {
                ErrorMessage_Item_PutOn_Auto(rpy.byRet);
            }
		}

		/// <summary>
		/// Logs the chosen key, then shows it in a BOX message box.
		/// </summary>
		public void ErrorMessage_Item_PutOn_Auto(byte byRet)
		{
			// Codes from COMMON_ERR_BEGIN to COMMON_ERR_END inclusive are handed to
			// ErrorMessage_Common, and the rest of this method is skipped.
			if (byRet >= (byte)eResultCode.COMMON_ERR_BEGIN && byRet <= (byte)eResultCode.COMMON_ERR_END)
			{
				this.ErrorMessage_Common(byRet);
				return;
			}

			string sError = "NetworkMsg30"; // 잘못된 응답입니다.
			// Every branch of the switch assigns sError, so UNKNOWN_ERROR and any unlisted code
			// both end on Popup12.
			switch((eResultCode)byRet)
			{
				case eResultCode.UNKNOWN_ERROR 		 		: sError = "Popup12"; break;//잘못된 정보 입니다.
				case eResultCode.ITEM_PUTON_EMPTY_SLOT		: sError = "Toast52"; break;//빈슬롯이 없습니다.
				case eResultCode.ITEM_PUTON_NO_REQUIRE		: sError = "NetworkMsg174"; break;//장착 조건이 되지않습니다.
				case eResultCode.ITEM_PUTON_NO_STORAGEITEM	: sError = "NetworkMsg69"; break; // "장착 가능한 아이템이 인벤토리에 없습니다";
				case eResultCode.ITEM_PUTON_EMPTY_SLOT_ONLY	: sError = "Toast55"; break;
				case eResultCode.ITEM_PUTON_EXIST_ITEM		: sError = "NetworkMsg49"; break;
				default 							        : sError = "Popup12"; break;
			}

			this.SendLogMessage(sError);
			UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, sError);
		}
		//종료####################################################################################
		//미션 완료
		//시작####################################################################################
		public void Recv_Ntf_Mission_Complete_Popup(Ntf_Mission_Complete_Popup rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Ntf_Mission_Complete_Popup  처리시작");

            // This is a server notification rather than a reply, so there is no byRet to check;
            // FuncRecvCommon still runs so the header's alarm bits and server time are applied.
            FuncRecvCommon(Hd, iPacketID);
            Info_Manager.instance.Mission.Recv_Ntf_Mission_Complete_Popup(rpy.lst_CompletePID);
		}
		//종료####################################################################################




		///////////////////클라->게임서버
		//쿠폰
		//시작####################################################################################
		public void Send_Req_Coupon(string strCouponNum)
		{
			SendLogMessage("Send_Req_Coupon  전송");

	        Req_Coupon stReq = new Req_Coupon();

	        // The coupon string is sent as given; an empty or null value is not checked here.
	        stReq.strCouponNum = strCouponNum;

	        _CommonHeader stHd = new _CommonHeader();
	        stHd.byPhone=0;
		    stHd.iLoginVersion = AppCommon.iLoginVersion;
		    stHd.iChannelNo_CS = m_iChannel;
		    stHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
		    stHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
	        stHd.iRmiNo = (int)RmiGS_IDs.C2S_Req_Coupon;
	        stHd.iSeqNo = NetGS.instance.GetSeqNo();
	        FuncSendCommon();
	        
	        NetGS.instance.m_c2sProxy.P_Req_Coupon(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stHd, stReq);
	        Message stProd = new Message();
	        RmiID messageId = (RmiID)stHd.iRmiNo;
	        stProd.Write(messageId);

	        MyMarshaler.Write(stProd, stHd);
	        MyMarshaler.Write(stProd, stReq);
	        
	        NetGS.instance.Process_Enqueue(stProd, __msgid: (int)messageId);
		}

		/// <summary>
		/// On success the popup uses the fixed key Popup91 and takes no data from the reply;
		/// failures go to ErrorMessage_Coupon.
		/// </summary>
		public void Recv_Rpy_Coupon(Rpy_Coupon rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_Coupon  처리시작");

            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (int)eResultCode.RESULT_OK)
            {
            	string strMsg = "Popup91";

                UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strMsg);
            }
            else
            {
                ErrorMessage_Coupon(rpy.byRet);
            }
		}

		public void ErrorMessage_Coupon(byte byRet)
		{
			if (byRet >= (byte)eResultCode.COMMON_ERR_BEGIN && byRet <= (byte)eResultCode.COMMON_ERR_END)
			{
				ErrorMessage_Common(byRet);
				return;
			}

			string sError = "NetworkMsg30"; // 잘못된 응답입니다.
			// Several distinct coupon codes share the key Popup88, so the user sees the same text
			// for all of them.
			switch((eResultCode)byRet)
			{
				case eResultCode.COUPON_UNABLE_APPLY	: sError = "Popup88"; break;	//쿠폰 적용 불가능 정보가 잘못되었을 경우
				case eResultCode.COUPON_NOT_EXIST		: sError = "Popup88"; break;	//쿠폰 번호 없음
				case eResultCode.COUPON_DUPLICATION		: sError = "Popup87"; break;
				case eResultCode.COUPON_USE_PERIOD		: sError = "Popup90"; break;	//쿠폰 사용 기간이 만료되었거나 시작되지 않음
				case eResultCode.COUPON_USE_2			: sError = "Popup88"; break;
				case eResultCode.COUPON_USE_MISMATCH	: sError = "Popup88"; break;	// 디비 오류
				default 							    : sError = "Popup12"; break; 	//잘못된 정보 입니다.
			}

			this.SendLogMessage(sError);
			UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, sError);
		}
		//종료####################################################################################


		//레이드
		//시작####################################################################################
		public void Send_Req_Raid_MyInfo()
		{
			SendLogMessage("Send_Req_Raid_MyInfo  전송");

	        // The raid info request has no fields of its own; all context travels in the header.
	        Req_Raid_MyInfo stReq = new Req_Raid_MyInfo();

	        _CommonHeader stHd = new _CommonHeader();
	        stHd.byPhone=0;
		    stHd.iLoginVersion = AppCommon.iLoginVersion;
		    stHd.iChannelNo_CS = m_iChannel;
		    stHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
		    stHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
	        stHd.iRmiNo = (int)RmiGS_IDs.C2S_Req_Raid_MyInfo;
	        stHd.iSeqNo = NetGS.instance.GetSeqNo();
	        FuncSendCommon();
	        
	        NetGS.instance.m_c2sProxy.P_Req_Raid_MyInfo(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stHd, stReq);
	        Message stProd = new Message();
	        RmiID messageId = (RmiID)stHd.iRmiNo;
	        stProd.Write(messageId);

	        MyMarshaler.Write(stProd, stHd);
	        MyMarshaler.Write(stProd, stReq);
	        
	        NetGS.instance.Process_Enqueue(stProd, __msgid: (int)messageId);
		}

		/// <summary>
		/// RAID_INITIALIZE is handled here before ErrorMessage_Raid is reached, so the text for
		/// that code in ErrorMessage_Raid only appears for the start and finish replies.
		/// </summary>
		public void Recv_Rpy_Raid_MyInfo(Rpy_Raid_MyInfo rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_Raid_MyInfo  처리시작");

            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (int)eResultCode.RESULT_OK)
            {
            	Info_Manager.instance.Raid.Recv_Rpy_Raid_MyInfo(rpy);
            }
            else if (rpy.byRet == (int)eResultCode.RAID_INITIALIZE)
            {
            	//레이드 미션 초기화 -> 정보 다시 요청
            	Send_Req_Raid_MyInfo();
            }
            else
            {
                ErrorMessage_Raid(rpy.byRet);
            }
		}

		public void Send_Req_Raid_Start(int iRaidPID, byte byDeckType, List<DeckSlot> lstDeckSlot)
		{
			SendLogMessage("Send_Req_Raid_Start  전송");

	        Req_Raid_Start stReq = new Req_Raid_Start();

	        // The raid start request carries the raid PID, deck type and deck slot list the caller
	        // chose.
	        stReq.iRaidPID = iRaidPID;
	        stReq.byDeckType = byDeckType;
	        stReq.lstDeckSlot = lstDeckSlot;

	        _CommonHeader stHd = new _CommonHeader();
	        stHd.byPhone=0;
		    stHd.iLoginVersion = AppCommon.iLoginVersion;
		    stHd.iChannelNo_CS = m_iChannel;
		    stHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
		    stHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
	        stHd.iRmiNo = (int)RmiGS_IDs.C2S_Req_Raid_Start;
	        stHd.iSeqNo = NetGS.instance.GetSeqNo();
	        FuncSendCommon();
	        
	        NetGS.instance.m_c2sProxy.P_Req_Raid_Start(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stHd, stReq);
	        Message stProd = new Message();
	        RmiID messageId = (RmiID)stHd.iRmiNo;
	        stProd.Write(messageId);

	        MyMarshaler.Write(stProd, stHd);
	        MyMarshaler.Write(stProd, stReq);
	        
	        NetGS.instance.Process_Enqueue(stProd, __msgid: (int)messageId);
		}

		public void Recv_Rpy_Raid_Start(Rpy_Raid_Start rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_Raid_Start  처리시작");

            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (int)eResultCode.RESULT_OK)
            {
            	Info_Manager.instance.Recv_Rpy_Raid_Start(rpy);
            }
            else
            {
                ErrorMessage_Raid(rpy.byRet);
            }
		}

		public void Send_Req_Raid_Finish(int iRaidPID, int iDamage)
		{
			SendLogMessage("Send_Req_Raid_Finish  전송");

	        Req_Raid_Finish stReq = new Req_Raid_Finish();

	        // The raid finish request reports the raid PID and the damage value passed in.
	        stReq.iRaidPID = iRaidPID;
	        stReq.iDamage = iDamage;

	        _CommonHeader stHd = new _CommonHeader();
	        stHd.byPhone=0;
		    stHd.iLoginVersion = AppCommon.iLoginVersion;
		    stHd.iChannelNo_CS = m_iChannel;
		    stHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
		    stHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
	        stHd.iRmiNo = (int)RmiGS_IDs.C2S_Req_Raid_Finish;
	        stHd.iSeqNo = NetGS.instance.GetSeqNo();
	        FuncSendCommon();
	        
	        NetGS.instance.m_c2sProxy.P_Req_Raid_Finish(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stHd, stReq);
	        Message stProd = new Message();
	        RmiID messageId = (RmiID)stHd.iRmiNo;
	        stProd.Write(messageId);

	        MyMarshaler.Write(stProd, stHd);
	        MyMarshaler.Write(stProd, stReq);
	        
	        NetGS.instance.Process_Enqueue(stProd, __msgid: (int)messageId);
		}

		public void Recv_Rpy_Raid_Finish(Rpy_Raid_Finish rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_Raid_Finish  처리시작");

            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (int)eResultCode.RESULT_OK)
            {
            	Info_Manager.instance.Recv_Rpy_Raid_Finish(rpy);
            }
            else
            {
                ErrorMessage_Raid(rpy.byRet);
            }
		}

		/// <summary>
		/// Shared error display for the raid info, start and finish replies.
		/// </summary>
		public void ErrorMessage_Raid(byte byRet)
		{
			if (byRet >= (byte)eResultCode.COMMON_ERR_BEGIN && byRet <= (byte)eResultCode.COMMON_ERR_END)
			{
				ErrorMessage_Common(byRet);
				return;
			}

			// This check runs after the common range: any remaining code at or above
			// WEAPON_SET_BEGIN is treated as a deck setting error, so a raid code must sit below
			// that value to reach the switch.
			if (byRet >= (byte)eResultCode.WEAPON_SET_BEGIN)
			{
				ErrorMessage_Deck_Set(byRet);
				return;
			}

			string sError = "NetworkMsg30"; // 잘못된 응답입니다.
			switch((eResultCode)byRet)
			{
				case eResultCode.UNKNOWN_ERROR 	 			: sError = "Popup12"; break;// 잘못된 정보 입니다.
				case eResultCode.TEAM_FORMATION_RAID	 	: sError = "Toast46"; break;	//팀편성 불가
				case eResultCode.RAID_NOT_TURN			 	: sError = "Toast64"; break;	//공행권이 부족함
				case eResultCode.RAID_INITIALIZE			: sError = "레이드가 초기화되었습니다"; break;	//날짜가 변경되면 레이드 초기화
				case eResultCode.RAID_NOT_TERM				: sError = "Toast26"; break;	//자유협력의 경우 이미 부대가 조직된 경우
				case eResultCode.RAID_INITIALIZE_CLOSE		: sError = "NetworkMsg398"; break;	// 다른 유저와 플레이중이면 재시도
				default 							    	: sError = "Popup12"; break;
			}

			this.SendLogMessage(sError);
			UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, sError);
		}
		//종료####################################################################################

		public void FuncSendCommon()
		{
            // The start time and isPacketSend pair with SetPacketEndTime and the reset to false in
            // FuncRecvCommon.
            SetPacketStartTime();
            isPacketSend = true;

			GameManager.instance.NetLoadingIndicator(true);


			// Logs the cumulative UDP send bytes for the peer at NetGS.iHostID, or 0 when no peer
			// info is returned.
			NetPeerInfo peerInfo = NetGS.instance.m_client.GetPeerInfo((HostID)NetGS.instance.iHostID);
			Int64 sizeSum = peerInfo != null ? peerInfo.m_udpSendDataTotalBytes : 0;
			Debug.Log( "통신량 : " + sizeSum.ToString());	
            
		}

        /// <summary>
        /// Shared first step of each reply handler here, in this order: pop the RMI from NetGS,
        /// stop the timer, close the NETWORK box, record timing, hide the loading indicator, then
        /// apply alarms and server time from the header.
        /// </summary>
        public void FuncRecvCommon(_CommonHeader Hd, int iPacketID)
        {
        	NetGS.instance.NetMsg_Pop(Hd.iRmiNo);

             SendLogMessage("FuncRecvCommon : step - SetPacketEndTime" );
            SetPacketEndTime();
            isPacketSend = false;

            SendLogMessage("FuncRecvCommon : step - CloseMsgBox" );
            UI_PopupManager.instance.MSGBOX.CloseMsgBox(UI_MsgBoxManager.EBOX_TYPE.NETWORK);


            SendLogMessage("FuncRecvCommon : step - lst_PacketTime.Count > 100" );
            // Caps the timing log: once it holds more than 100 entries it is emptied before the
            // new entry is added, so a list at 101 entries drops to exactly 1 on the next reply.
            if (lst_PacketTime.Count > 100)
            {
            	lst_PacketTime.Clear();
            }

            SendLogMessage("FuncRecvCommon : step - GetPeerInfo" );
    		// Send queue size in bytes for the server peer; it stays 0 when no peer info is
    		// available.
    		NetPeerInfo peer = NetGS.instance.m_client.GetPeerInfo(HostID.HostID_Server);
    		int iSendQueueSize = 0;
			if (peer != null)
			{
				iSendQueueSize = peer.sendQueuedAmountInBytes;
			}

            SendLogMessage("FuncRecvCommon : step - GetRmiName" );
            // The packet name comes from iPacketID, not from Hd.iRmiNo, and the send and receive
            // times are stored as long time strings.
            SPacketTime p = new SPacketTime();
            p.szPacketID = NetGS.instance.GetRmiName(iPacketID);
            p.iTimeSpan = GetPacketTimeSpan();
            p.lsendqsize = iSendQueueSize;
            p.lSendTime = iPacketStartTime.ToLongTimeString();
            p.lRecvTime = iPacketEndTime.ToLongTimeString();

            lst_PacketTime.Add(p);

            SendLogMessage("FuncRecvCommon : step - NetLoadingIndicator = false" );
			GameManager.instance.NetLoadingIndicator(false);

			if (CheckMissionAlarm(iPacketID) && Info_Manager.instance != null)
			{
			}


			// The header alarm bits are applied on each reply, so a bit the server leaves clear
			// switches that alarm off.
			CheckAlarm(Hd.iAlarm);

			// Server time is applied only while a TimeManager instance is active.
			if (TimeManager.CheckActiveTimeManager() == true)
			{
				TimeManager.instance.SetServerTime(Hd.lServerTime);
			}
        }

        /// <summary>
        /// Bit i of the header's alarm field sets alarm i, for i below NET_ALARM_MAX. For example, 0b101
        /// turns on alarms 0 and 2 and turns off all the others.
        /// </summary>
        public void CheckAlarm(Int32 iBitInfo)
        {
			for (int i = 0; i < (int)UI_Alarm.EALARM_TPYE.NET_ALARM_MAX; ++i)
			{
				SBitOperatorCalc m_BitCalc;
				bool bValue = m_BitCalc.IsInValue_Int(iBitInfo, i);
				
				UI_Alarm.SetAlarm(i, bValue);
			}
			// Lobby button alarms and all alarm displays are refreshed once, after the loop, not
			// once per bit.
			UI_Alarm.CheckLobbyButtonAlarm();
			UI_Alarm.RefreshAllAlarm();
        }



 
		/// <summary>
		/// 미션 패킷이 온 경우 세팅을 한번 초기화
		/// </summary>
		public bool CheckMissionAlarm(int iPacketID)
		{
			bool CheckAlarmMission = false;

			// 미션 알림 체크 보상이 들어오는 부분과 미션 종류 변경
			if (iPacketID == (int)RmiGS_IDs.C2S_Req_Active_Mission_complete ||
				iPacketID == (int)RmiGS_IDs.C2S_Req_Mission_Complete_All ||
				iPacketID == (int)RmiGS_IDs.C2S_Req_Mission_Complete_Reset ||
				iPacketID == (int)RmiGS_IDs.C2S_Req_Mission_Select ||
				iPacketID == (int)RmiGS_IDs.C2S_Req_Mission_Sort_Change ||
				iPacketID == (int)RmiGS_IDs.C2S_Req_Mission_Subject_All_Hide ||
				iPacketID == (int)RmiGS_IDs.C2S_Req_Active_Mission_complete_card_upgrade ||
				iPacketID == (int)RmiGS_IDs.C2S_Req_Active_Mission_complete_crystall_craft ||
				iPacketID == (int)RmiGS_IDs.C2S_Req_Active_Mission_complete_from_shopopen ||
				iPacketID == (int)RmiGS_IDs.C2S_Req_Active_Mission_complete_from_worship ||
				iPacketID == (int)RmiGS_IDs.C2S_Req_Active_Mission_complete_stage_raid ||
				iPacketID == (int)RmiGS_IDs.C2S_Req_Hall_Rank_Finish ||
				iPacketID == (int)RmiGS_IDs.C2S_Req_Active_Mission_complete_hall_rank
				)
			{
				// This is reached only for the thirteen listed mission and hall-rank request ids;
				// any other packet id returns false.
				CheckAlarmMission = true;
			}

			return CheckAlarmMission;
		}

    }
}
