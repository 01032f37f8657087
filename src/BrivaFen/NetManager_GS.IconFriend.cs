/*
 * Builds and sends game-server requests for app quit, arena record, icon and frame changes,
 * friends, friend arena and test tower floor reset, and handles their replies. Every send method
 * follows one pattern. It fills a _CommonHeader, runs FuncSendCommon, sends the header and body
 * through the NetGS proxy with a secure RMI context, and then writes the same packet ID, header
 * and body into a Message that goes to NetGS.Process_Enqueue. Every reply handler first calls
 * FuncRecvCommon with the reply header, treats byRet 1 as success, and passes successful replies
 * on to Info_Manager. Failures go to ErrorMessage_* methods, which turn byRet into a message key
 * shown in a simple popup box.
 */
using System;
using Nettention.Proud;
using UnityEngine;

namespace BrivaFen
{
	public partial class NetManager_GS : Singleton<NetManager_GS>
	{
		/// <summary>
		/// Builds the request from fresh, empty fields only, so byRet is not copied into the
		/// packet. The same steps run in every Send_Req_* method below: header, FuncSendCommon,
		/// secure proxy call, then the mirrored Message.
		/// </summary>
		public void Send_Req_App_Quit(byte byRet)
		{
			SendLogMessage("Send_Req_App_Quit   전송");

			Req_App_Quit reqSend = new Req_App_Quit();
			// The header carries session context (login version, channel, last login time) plus
			// this packet's send time, RMI number and sequence number. Because it is rebuilt on
			// every send, nothing carries over between requests.
			_CommonHeader cCommonHd = new _CommonHeader();
			cCommonHd.byPhone = 0; // 0 : AOS
			cCommonHd.iLoginVersion = AppCommon.iLoginVersion;
			cCommonHd.iChannelNo_CS = m_iChannel;
			cCommonHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			// Takes the current local time and converts it to a Unix timestamp with TimeManager.
			cCommonHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			// Must match the RmiID cast used for the enqueued copy further down, since both places
			// identify the same packet.
			cCommonHd.iRmiNo = 5053;
			// A sequence number is fetched from NetGS for each request, so each call to this
			// method stamps its own value.
			cCommonHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
			// Runs after the header is filled and before the proxy call, so any shared pre-send
			// work happens before the packet leaves.
			FuncSendCommon();

			// Every request in this file uses EncryptMode.EM_Secure.
			RmiContext sendType = GetRmiContextEncrypt(EncryptMode.EM_Secure);
			// Sends to HostID_Server with the header and body as separate arguments.
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_App_Quit(HostID.HostID_Server, sendType, cCommonHd, reqSend);

			// GM 용
			Message sMessage = new Message();
			RmiID iPacketID = (RmiID)5053;
			// The Message holds the packet ID first, then the header, then the body.
			// Process_Enqueue receives the same ID as an int next to the Message.
			sMessage.Write(iPacketID);
			MyMarshaler.Write(sMessage, cCommonHd);
			MyMarshaler.Write(sMessage, reqSend);
			MonoSingleton<NetGS>.instance.Process_Enqueue(sMessage, (int)iPacketID);
		}

		/// <summary>
		/// Failure handling here differs from the other handlers: byRet is never routed to
		/// ErrorMessage_Common. A byRet of 105 therefore shows "NetworkMsg30". A successful reply
		/// does nothing beyond FuncRecvCommon.
		/// </summary>
		public void Recv_Rpy_App_Quit(Rpy_App_Quit rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_App_Quit  처리시작");
			// Called before byRet is checked, so the header is processed for failed replies too.
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet != 1)
			{
				string sMsg = "NetworkMsg30";
				// Only byRet 0 gets its own key and an error log; any other failure code keeps the
				// default "NetworkMsg30".
				switch (rpy.byRet)
				{
					case 0: sMsg = "Popup12"; Debug.LogError(sMsg); break;
				}
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, sMsg);
			}	
		}

		/// <summary>
		/// The request body is sent empty; all context rides in the common header.
		/// </summary>
		public void Send_Req_Arena_Record()
		{
			SendLogMessage("Send_Req_Arena_Record   전송");

			Req_Arena_Record reqSend = new Req_Arena_Record();
			_CommonHeader cCommonHd = new _CommonHeader();
			cCommonHd.byPhone = 0; // 0 : AOS
			cCommonHd.iLoginVersion = AppCommon.iLoginVersion;
			cCommonHd.iChannelNo_CS = m_iChannel;
			cCommonHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			cCommonHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			cCommonHd.iRmiNo = 5054;
			cCommonHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
			FuncSendCommon();

			RmiContext sendType = GetRmiContextEncrypt(EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Arena_Record(HostID.HostID_Server, sendType, cCommonHd, reqSend);

			// GM 용
			Message sMessage = new Message();
			RmiID iPacketID = (RmiID)5054;
			sMessage.Write(iPacketID);
			MyMarshaler.Write(sMessage, cCommonHd);
			MyMarshaler.Write(sMessage, reqSend);
			MonoSingleton<NetGS>.instance.Process_Enqueue(sMessage, (int)iPacketID);
		}

		public void Recv_Rpy_Arena_Record(Rpy_Arena_Record rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_Arena_Record  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			// On success the whole reply goes to Info_Manager; any other byRet is turned into a
			// popup.
			if (rpy.byRet == 1)
			{
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Arena_Record(rpy);
			}
			else
			{
				ErrorMessage_Arena_Record(rpy.byRet);
			}
		}

		public void ErrorMessage_Arena_Record(byte byRet)
		{
			// Codes 100 to 118 are handed to ErrorMessage_Common and no local popup opens. For
			// example, 118 goes there, while 119 falls through to the switch and shows the default
			// "NetworkMsg30".
			if (byRet >= 100 && byRet < 119)
			{
				ErrorMessage_Common(byRet);
				return;
			}

			string sMsg = "NetworkMsg30";
			switch (byRet)
			{
				case 0: sMsg = "Popup12"; Debug.LogError(sMsg); break;
			}
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, sMsg);
		}

		/// <summary>
		/// Same pattern as the other senders, with an empty body.
		/// </summary>
		public void Send_Req_Icon_List()
		{
			SendLogMessage("Send_Req_Icon_List   전송");

			Req_Icon_List reqSend = new Req_Icon_List();
			_CommonHeader cCommonHd = new _CommonHeader();
			cCommonHd.byPhone = 0; // 0 : AOS
			cCommonHd.iLoginVersion = AppCommon.iLoginVersion;
			cCommonHd.iChannelNo_CS = m_iChannel;
			cCommonHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			cCommonHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			cCommonHd.iRmiNo = 5055;
			cCommonHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
			FuncSendCommon();

			RmiContext sendType = GetRmiContextEncrypt(EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Icon_List(HostID.HostID_Server, sendType, cCommonHd, reqSend);

			// GM 용
			Message sMessage = new Message();
			RmiID iPacketID = (RmiID)5055;
			sMessage.Write(iPacketID);
			MyMarshaler.Write(sMessage, cCommonHd);
			MyMarshaler.Write(sMessage, reqSend);
			MonoSingleton<NetGS>.instance.Process_Enqueue(sMessage, (int)iPacketID);
		}

		public void Recv_Rpy_Icon_List(Rpy_Icon_List rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_Icon_List  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			// A successful reply leaves all state unchanged apart from FuncRecvCommon; only
			// failures have an effect.
			if (rpy.byRet == 1)
			{
			}
			else
			{
				ErrorMessage_Icon(rpy.byRet);
			}
		}

		/// <summary>
		/// Shared fallback for icon-related failures. Recv_Rpy_Icon_Change also uses it when the
		/// reply's icon type is neither 0 nor 1.
		/// </summary>
		public void ErrorMessage_Icon(byte byRet)
		{
			if (byRet >= 100 && byRet < 119)
			{
				ErrorMessage_Common(byRet);
				return;
			}

			string sMsg = "NetworkMsg30";
			switch (byRet)
			{
				case 0: sMsg ="Popup12"; Debug.LogError(sMsg); break;
			}
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, sMsg);
		}

		// 아이콘  변경
		public void Send_Req_Icon_Change(byte byIconType, byte byIconSubType, int iPID)
		{
			// The three arguments are copied straight into the request body, and no range checks
			// run on the client side.
			SendLogMessage("Send_Req_Icon_Change   전송");

			Req_Icon_Change reqSend = new Req_Icon_Change();
			reqSend.byIconType = byIconType;
			reqSend.byIconSubType = byIconSubType;
			reqSend.iPID = iPID;
			_CommonHeader cCommonHd = new _CommonHeader();
			cCommonHd.byPhone = 0; // 0 : AOS
			cCommonHd.iLoginVersion = AppCommon.iLoginVersion;
			cCommonHd.iChannelNo_CS = m_iChannel;
			cCommonHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			cCommonHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			cCommonHd.iRmiNo = 5056;
			cCommonHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
			FuncSendCommon();

			RmiContext sendType = GetRmiContextEncrypt(EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Icon_Change(HostID.HostID_Server, sendType, cCommonHd, reqSend);

			// GM 용
			Message sMessage = new Message();
			RmiID iPacketID = (RmiID)5056;
			sMessage.Write(iPacketID);
			MyMarshaler.Write(sMessage, cCommonHd);
			MyMarshaler.Write(sMessage, reqSend);
			MonoSingleton<NetGS>.instance.Process_Enqueue(sMessage, (int)iPacketID);
		}

		/// <summary>
		/// On failure, the icon type echoed back in the reply picks the error table. Type 0 uses
		/// icon-change messages, type 1 uses frame-change messages, and any other type uses
		/// ErrorMessage_Icon.
		/// </summary>
		public void Recv_Rpy_Icon_Change(Rpy_Icon_Change rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_Icon_Change  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == 1)
			{
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Icon_Change(rpy);
			}
			else
			{
				// For example, byIconType 1 with byRet 2 reaches ErrorMessage_Frame_Change and
				// shows "NetworkMsg185".
				if (rpy.byIconType == 0)
				{
					ErrorMessage_Icon_Change(rpy.byRet);
				}
				else if (rpy.byIconType == 1)
				{
					ErrorMessage_Frame_Change(rpy.byRet);
				}
				else
				{
					ErrorMessage_Icon(rpy.byRet);
				}
			}
		}

		/// <summary>
		/// Checks the ranges in order: 100 to 118 goes to the common handler, and 240 to 255 goes
		/// to ErrorMessage_Deck_Set. Only the remaining codes reach the local switch.
		/// </summary>
		public void ErrorMessage_Icon_Change(byte byRet)
		{
			if (byRet >= 100 && byRet < 119)
			{
				ErrorMessage_Common(byRet);
				return;
			}
			else if (byRet >= 240)
			{
				// Because byRet is a byte, this branch covers 240 through 255.
				ErrorMessage_Deck_Set(byRet);
				return;
			}

			string sMsg = "NetworkMsg30";
			// Code 0 maps to "NetworkMsg182" and code 2 to "NetworkMsg183"; anything else, such as
			// 3, keeps "NetworkMsg30".
			switch (byRet)
			{
				case 0: sMsg = "NetworkMsg182"; break;
				case 2: sMsg = "NetworkMsg183"; break;
			}
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, sMsg);
		}

		/// <summary>
		/// Mirrors ErrorMessage_Icon_Change with the same range handling, but with frame-specific
		/// keys for codes 0 and 2.
		/// </summary>
		public void ErrorMessage_Frame_Change(byte byRet)
		{
			if (byRet >= 100 && byRet < 119)
			{
				ErrorMessage_Common(byRet);
				return;
			}
			else if (byRet >= 240)
			{
				// Again covers byte values 240 to 255.
				ErrorMessage_Deck_Set(byRet);
				return;
			}

			string sMsg = "NetworkMsg30";
			switch (byRet)
			{
				case 0: sMsg = "NetworkMsg184"; break;
				case 2: sMsg = "NetworkMsg185"; break;
			}
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, sMsg);
		}

		// 재설정 이벤트 리셋
		public void Recv_Rpy_ResetEvent(Rpy_ResetEvent rpy, _CommonHeader Hd, int iPacketID)
		{
			// This file has no matching sender; only the reply is handled here.
			SendLogMessage("Recv_Rpy_ResetEvent  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == 1)
			{
				// The reset data is applied first. A stage request with argument 1 follows only if
				// m_bLogin is set.
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_ResetEvent(rpy);
				// The flag is read through the singleton instance rather than through this.
				if (Singleton<NetManager_GS>.instance.m_bLogin)
				{
					Send_Req_Stage(1);
				}
			}
			else
			{
				// 네트워크 패킷 수신 실패!
				string sMsg = "NetworkMsg186";
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, sMsg);
			}
		}

		/// <summary>
		/// Always asks from page count 0, so each call starts the list from the beginning;
		/// byRefresh is passed through unchanged.
		/// </summary>
		public void Send_Req_Friend_My_List(byte byRefresh)
		{
			SendLogMessage("Send_Req_Friend_My_List   전송");

			Req_Friend_My_List reqSend = new Req_Friend_My_List();
			reqSend.iPageCurCnt = 0;
			reqSend.byRefresh = byRefresh;
			_CommonHeader cCommonHd = new _CommonHeader();
			cCommonHd.byPhone = 0; // 0 : AOS
			cCommonHd.iLoginVersion = AppCommon.iLoginVersion;
			cCommonHd.iChannelNo_CS = m_iChannel;
			cCommonHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			cCommonHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			cCommonHd.iRmiNo = 5058;
			cCommonHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
			FuncSendCommon();

			RmiContext sendType = GetRmiContextEncrypt(EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Friend_My_List(HostID.HostID_Server, sendType, cCommonHd, reqSend);

			// GM 용
			Message sMessage = new Message();
			RmiID iPacketID = (RmiID)5058;
			sMessage.Write(iPacketID);
			MyMarshaler.Write(sMessage, cCommonHd);
			MyMarshaler.Write(sMessage, reqSend);
			MonoSingleton<NetGS>.instance.Process_Enqueue(sMessage, (int)iPacketID);
		}

		public void Recv_Rpy_Friend_My_List(Rpy_Friend_My_List rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_Friend_My_List  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == 1)
			{
				// The reply's own byRefresh is passed on, rather than a value kept on the client.
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Friend_My_List(rpy, rpy.byRefresh);

				// Chains an event-list request only while m_bSceneChange is set, so the friend
				// list arrives before that request goes out.
				if (m_bSceneChange)
					MonoSingleton<Info_Manager>.instance.Send_Req_Event_List(Info_Manager.EEVENT_SENDTYPE.NONE);
			}
			else
			{
				ErrorMessage_Friend(rpy.byRet);
			}
		}

		/// <summary>
		/// Shared by every friend handler in this file. Codes 100 to 118 go to ErrorMessage_Common
		/// first.
		/// </summary>
		public void ErrorMessage_Friend(byte byRet)
		{
			if (byRet >= 100 && byRet < 119)
			{
				ErrorMessage_Common(byRet);
				return;
			}

			string sMsg = "NetworkMsg30";
			// Mapped codes are 0, 3 to 23 and 126. Code 2, and 119 to 125, fall back to
			// "NetworkMsg30".
			switch (byRet)
			{
				case 0: sMsg = "NetworkMsg187"; break;
				case 3: sMsg = "NetworkMsg188"; break;
				case 4: sMsg = "NetworkMsg189"; break;
				case 5: sMsg = "NetworkMsg190"; break;
				case 6: sMsg = "NetworkMsg191"; break;
				case 7: sMsg = "NetworkMsg192"; break;
				case 8: sMsg = "NetworkMsg193"; break;
				case 9: sMsg = "NetworkMsg194"; break;
				case 10: sMsg = "NetworkMsg195"; break;
				case 11: sMsg = "NetworkMsg196"; break;
				case 12: sMsg = "NetworkMsg197"; break;
				case 13: sMsg = "NetworkMsg198"; break;
				case 14: sMsg = "NetworkMsg199"; break;
				case 15: sMsg = "NetworkMsg200"; break;
				case 16: sMsg = "NetworkMsg201"; break;
				case 17: sMsg = "NetworkMsg202"; break;
				case 18: sMsg = "NetworkMsg203"; break;
				case 19: sMsg = "NetworkMsg204"; break;
				case 20: sMsg = "NetworkMsg205"; break;
				case 21: sMsg = "NetworkMsg206"; break;
				case 22: sMsg = "NetworkMsg368"; break;
				case 23: sMsg = "NetworkMsg369"; break;

				// 클라 전용
				case 126: sMsg = "Popup70"; break;
			}
			// One popup opens for every code that is not diverted to the common handler.
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, sMsg);
		}

		/// <summary>
		/// byType is stored in the request field byReqType.
		/// </summary>
		public void Send_Req_Friend_Popup_List(byte byType, byte byRefresh)
		{
			SendLogMessage("Send_Req_Friend_Popup_List   전송");

			Req_Friend_Popup_List reqSend = new Req_Friend_Popup_List();
			reqSend.byReqType = byType;
			reqSend.byRefresh = byRefresh;
			_CommonHeader cCommonHd = new _CommonHeader();
			cCommonHd.byPhone = 0; // 0 : AOS
			cCommonHd.iLoginVersion = AppCommon.iLoginVersion;
			cCommonHd.iChannelNo_CS = m_iChannel;
			cCommonHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			cCommonHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			cCommonHd.iRmiNo = 5059;
			cCommonHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
			FuncSendCommon();

			RmiContext sendType = GetRmiContextEncrypt(EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Friend_Popup_List(HostID.HostID_Server, sendType, cCommonHd, reqSend);

			// GM 용
			Message sMessage = new Message();
			RmiID iPacketID = (RmiID)5059;
			sMessage.Write(iPacketID);
			MyMarshaler.Write(sMessage, cCommonHd);
			MyMarshaler.Write(sMessage, reqSend);
			MonoSingleton<NetGS>.instance.Process_Enqueue(sMessage, (int)iPacketID);
		}

		public void Recv_Rpy_Friend_Popup_List(Rpy_Friend_Popup_List rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_Friend_Popup_List  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == 1)
			{
				// Failures share ErrorMessage_Friend with the other friend replies, so a given
				// code shows the same key here.
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Friend_Popup_List(rpy);
			}
			else
			{
				ErrorMessage_Friend(rpy.byRet);
			}
		}

		// 친구 검색
		public void Send_Req_Friend_Find(string szFindName)
		{
			SendLogMessage("Send_Req_Friend_Find   전송");

			Req_Friend_Find reqSend = new Req_Friend_Find();
			// The search name is sent as given, with no trimming or empty check.
			reqSend.strUserName = szFindName;
			_CommonHeader cCommonHd = new _CommonHeader();
			cCommonHd.byPhone = 0; // 0 : AOS
			cCommonHd.iLoginVersion = AppCommon.iLoginVersion;
			cCommonHd.iChannelNo_CS = m_iChannel;
			cCommonHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			cCommonHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			cCommonHd.iRmiNo = 5060;
			cCommonHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
			FuncSendCommon();

			RmiContext sendType = GetRmiContextEncrypt(EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Friend_Find(HostID.HostID_Server, sendType, cCommonHd, reqSend);

			// GM 용
			Message sMessage = new Message();
			RmiID iPacketID = (RmiID)5060;
			sMessage.Write(iPacketID);
			MyMarshaler.Write(sMessage, cCommonHd);
			MyMarshaler.Write(sMessage, reqSend);
			MonoSingleton<NetGS>.instance.Process_Enqueue(sMessage, (int)iPacketID);
		}

		public void Recv_Rpy_Friend_Find(Rpy_Friend_Find rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_Friend_Find  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == 1)
			{
				// On success, the reply is passed to Info_Manager without further processing here.
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Friend_Find(rpy);
			}
			else
			{
				ErrorMessage_Friend(rpy.byRet);
			}
		}

		public void Send_Req_Friend_Soldier_Reg(SSoldierIcon sSoldierIcon)
		{
			SendLogMessage("Send_Req_Friend_Soldier_Reg  전송");

			Req_Friend_Soldier_Reg reqSend = new Req_Friend_Soldier_Reg();
			// The SSoldierIcon value is placed directly into the request.
			reqSend.sSoldierIcon = sSoldierIcon;
			_CommonHeader cCommonHd = new _CommonHeader();
			cCommonHd.byPhone = 0; // 0 : AOS
			cCommonHd.iLoginVersion = AppCommon.iLoginVersion;
			cCommonHd.iChannelNo_CS = m_iChannel;
			cCommonHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			cCommonHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			cCommonHd.iRmiNo = 5061;
			cCommonHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
			FuncSendCommon();

			RmiContext sendType = GetRmiContextEncrypt(EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Friend_Soldier_Reg(HostID.HostID_Server, sendType, cCommonHd, reqSend);

			// GM 용
			Message sMessage = new Message();
			RmiID iPacketID = (RmiID)5061;
			sMessage.Write(iPacketID);
			MyMarshaler.Write(sMessage, cCommonHd);
			MyMarshaler.Write(sMessage, reqSend);
			MonoSingleton<NetGS>.instance.Process_Enqueue(sMessage, (int)iPacketID);
		}

		/// <summary>
		/// Success hands off to Info_Manager; failure uses the shared friend error table.
		/// </summary>
		public void Recv_Rpy_Friend_Soldier_Reg(Rpy_Friend_Soldier_Reg rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Rpy_Friend_Soldier_Reg  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == 1)
			{
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Friend_Soldier_Reg(rpy);
			}
			else
			{
				ErrorMessage_Friend(rpy.byRet);
			}
		}

		public void Send_Req_Friend_Management(byte byManagementType, string szFriendID)
		{
			SendLogMessage("Send_Req_Friend_Management  전송");

			Req_Friend_Management reqSend = new Req_Friend_Management();
			// byManagementType selects the action the reply handler dispatches on: 0 to 4 match
			// propose, cancel, accept, refuse and remove.
			reqSend.byManagementType = byManagementType;
			reqSend.strUserName = szFriendID;
			_CommonHeader cCommonHd = new _CommonHeader();
			cCommonHd.byPhone = 0; // 0 : AOS
			cCommonHd.iLoginVersion = AppCommon.iLoginVersion;
			cCommonHd.iChannelNo_CS = m_iChannel;
			cCommonHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			cCommonHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			cCommonHd.iRmiNo = 5062;
			cCommonHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
			FuncSendCommon();

			RmiContext sendType = GetRmiContextEncrypt(EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Friend_Management(HostID.HostID_Server, sendType, cCommonHd, reqSend);

			// GM 용
			Message sMessage = new Message();
			RmiID iPacketID = (RmiID)5062;
			sMessage.Write(iPacketID);
			MyMarshaler.Write(sMessage, cCommonHd);
			MyMarshaler.Write(sMessage, reqSend);
			MonoSingleton<NetGS>.instance.Process_Enqueue(sMessage, (int)iPacketID);
		}

		public void Recv_Rpy_Friend_Management(Rpy_Friend_Management rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Rpy_Friend_Soldier_Reg  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == 1)
			{
				// A successful reply with a management type outside 0 to 4 matches no branch, so
				// no Info_Manager method runs.
				if (rpy.byManagementType == 0)
				{
					// Each branch calls its own Info_Manager method and then logs.
					MonoSingleton<Info_Manager>.instance.Recv_Rpy_Friend_Management_Propose(rpy);
					SendLogMessage("친구신청 성공");
				}
				else if (rpy.byManagementType == 1)
				{
					MonoSingleton<Info_Manager>.instance.Recv_Rpy_Friend_Management_ProposeCancel(rpy);
					SendLogMessage("친구신청 취소 성공");
				}
				else if (rpy.byManagementType == 2)
				{
					MonoSingleton<Info_Manager>.instance.Recv_Rpy_Friend_Management_Accept(rpy);
					SendLogMessage("친구수락 성공");
				}
				else if (rpy.byManagementType == 3)
				{
					MonoSingleton<Info_Manager>.instance.Recv_Rpy_Friend_Management_Refuse(rpy);
					SendLogMessage("친구거절 성공");
				}
				else if (rpy.byManagementType == 4)
				{
					MonoSingleton<Info_Manager>.instance.Recv_Rpy_Friend_Management_Remove(rpy);
					SendLogMessage("친구삭제 성공");
				}
			}
			else
			{
				ErrorMessage_Friend(rpy.byRet);
			}
		}

		public void Send_Req_Friend_Stamina_Send(long lFriendUserNo)
		{
			SendLogMessage("Send_Req_Friend_Management  전송");

			Req_Friend_Stamina_Send reqSend = new Req_Friend_Stamina_Send();
			// The target is identified by user number rather than by name.
			reqSend.lUserNo = lFriendUserNo;
			_CommonHeader cCommonHd = new _CommonHeader();
			cCommonHd.byPhone = 0; // 0 : AOS
			cCommonHd.iLoginVersion = AppCommon.iLoginVersion;
			cCommonHd.iChannelNo_CS = m_iChannel;
			cCommonHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			cCommonHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			cCommonHd.iRmiNo = 5063;
			cCommonHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
			FuncSendCommon();

			RmiContext sendType = GetRmiContextEncrypt(EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Friend_Stamina_Send(HostID.HostID_Server, sendType, cCommonHd, reqSend);

			// GM 용
			Message sMessage = new Message();
			RmiID iPacketID = (RmiID)5063;
			sMessage.Write(iPacketID);
			MyMarshaler.Write(sMessage, cCommonHd);
			MyMarshaler.Write(sMessage, reqSend);
			MonoSingleton<NetGS>.instance.Process_Enqueue(sMessage, (int)iPacketID);
		}

		/// <summary>
		/// Success hands off to Info_Manager; failure uses the shared friend error table.
		/// </summary>
		public void Recv_Rpy_Friend_Stamina_Send(Rpy_Friend_Stamina_Send rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Rpy_Friend_Stamina_Send  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == 1)
			{
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Friend_Stamina_Send(rpy);
			}
			else
			{
				ErrorMessage_Friend(rpy.byRet);
			}
		}

		public void Send_Req_Friend_Stamina_Recv(long lFriendUserNo)
		{
			SendLogMessage("Send_Req_Friend_Stamina_Recv  전송");

			Req_Friend_Stamina_Recv reqSend = new Req_Friend_Stamina_Recv();
			// Takes the friend's user number, like the stamina send request.
			reqSend.lUserNo = lFriendUserNo;
			_CommonHeader cCommonHd = new _CommonHeader();
			cCommonHd.byPhone = 0; // 0 : AOS
			cCommonHd.iLoginVersion = AppCommon.iLoginVersion;
			cCommonHd.iChannelNo_CS = m_iChannel;
			cCommonHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			cCommonHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			cCommonHd.iRmiNo = 5064;
			cCommonHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
			FuncSendCommon();

			RmiContext sendType = GetRmiContextEncrypt(EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Friend_Stamina_Recv(HostID.HostID_Server, sendType, cCommonHd, reqSend);

			// GM 용
			Message sMessage = new Message();
			RmiID iPacketID = (RmiID)5064;
			sMessage.Write(iPacketID);
			MyMarshaler.Write(sMessage, cCommonHd);
			MyMarshaler.Write(sMessage, reqSend);
			MonoSingleton<NetGS>.instance.Process_Enqueue(sMessage, (int)iPacketID);
		}

		/// <summary>
		/// On success the reply goes to Info_Manager; failures share the friend error table.
		/// </summary>
		public void Recv_Rpy_Friend_Stamina_Recv(Rpy_Friend_Stamina_Recv rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_Friend_Stamina_Recv  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == 1)
			{
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Friend_Stamina_Recv(rpy);
			}
			else
			{
				ErrorMessage_Friend(rpy.byRet);
			}
		}

		// 친추 대전 입장권 사용
		public void Send_Req_Friend_Arena_Start(long lFriendUserNo)
		{
			SendLogMessage("Send_Req_Friend_Arena_Start  전송");

			Req_Friend_Arena_Start reqSend = new Req_Friend_Arena_Start();
			// The friend's user number goes into lFriendUserNo.
			reqSend.lFriendUserNo = lFriendUserNo;
			_CommonHeader cCommonHd = new _CommonHeader();
			cCommonHd.byPhone = 0; // 0 : AOS
			cCommonHd.iLoginVersion = AppCommon.iLoginVersion;
			cCommonHd.iChannelNo_CS = m_iChannel;
			cCommonHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			cCommonHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			cCommonHd.iRmiNo = 5065;
			cCommonHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
			FuncSendCommon();

			RmiContext sendType = GetRmiContextEncrypt(EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Friend_Arena_Start(HostID.HostID_Server, sendType, cCommonHd, reqSend);

			// GM 용
			Message sMessage = new Message();
			RmiID iPacketID = (RmiID)5065;
			sMessage.Write(iPacketID);
			MyMarshaler.Write(sMessage, cCommonHd);
			MyMarshaler.Write(sMessage, reqSend);
			MonoSingleton<NetGS>.instance.Process_Enqueue(sMessage, (int)iPacketID);
		}

		public void Recv_Rpy_Friend_Arena_Start(Rpy_Friend_Arena_Start rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_Friend_Arena_Start  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			// On success three steps run in order. Camera touch is turned off, Info_Manager
			// processes the reply, and then StageManager's auto-summon match-list flag is set.
			if (rpy.byRet == 1)
			{
				Util.SetCameraTouch(false);
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Friend_Arena_Start(rpy);
				MonoSingleton<StageManager>.instance.Set_AutoSummon_MatchList_Recv_Packet_Flag(true);
			}
			else
			{
				// A failed start uses the friend error table; camera touch and the StageManager
				// flag stay as they were.
				ErrorMessage_Friend(rpy.byRet);
			}
		}

		// 시험의 탑
		public void Send_Req_TestTower_Floor_Reset(byte byGameMode)
		{
			SendLogMessage("Send_Req_TestTower_Floor_Reset  전송");

			Req_TestTower_Floor_Reset reqSend = new Req_TestTower_Floor_Reset();
			// The only payload is the game mode, passed through unchanged.
			reqSend.byGameMode = byGameMode;
			_CommonHeader cCommonHd = new _CommonHeader();
			cCommonHd.byPhone = 0; // 0 : AOS
			cCommonHd.iLoginVersion = AppCommon.iLoginVersion;
			cCommonHd.iChannelNo_CS = m_iChannel;
			cCommonHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			cCommonHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
			cCommonHd.iRmiNo = 5066;
			cCommonHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
			FuncSendCommon();

			RmiContext sendType = GetRmiContextEncrypt(EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_TestTower_Floor_Reset(HostID.HostID_Server, sendType, cCommonHd, reqSend);

			// GM 용
			Message sMessage = new Message();
			RmiID iPacketID = (RmiID)5066;
			sMessage.Write(iPacketID);
			MyMarshaler.Write(sMessage, cCommonHd);
			MyMarshaler.Write(sMessage, reqSend);
			MonoSingleton<NetGS>.instance.Process_Enqueue(sMessage, (int)iPacketID);
		}

		/// <summary>
		/// On success the reply goes to Info_Manager; failures go to ErrorMessage_TestTower rather
		/// than the friend or common tables.
		/// </summary>
		public void Recv_Rpy_TestTower_Floor_Reset(Rpy_TestTower_Floor_Reset rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Recv_Rpy_TestTower_Floor_Reset  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == 1)
			{
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_TestTower_Floor_Reset(rpy);
			}
			else
			{
				ErrorMessage_TestTower(rpy.byRet);
			}
		}
	}
}
