/*
 * Sends client requests to the game server and handles its replies for the explore farm, explore
 * attack, mission, weekday dungeon, stage, VIP, clear ticket and navigation features. Every Send_
 * method fills a request body and a _CommonHeader, calls FuncSendCommon and sends through NetGS's
 * c2s proxy with an EM_Secure context. It then writes the same RmiID, header and body into a
 * Message and queues it with NetGS.Process_Enqueue; the three requests that carry a checksum write
 * it last. Every Recv_ method logs and calls FuncRecvCommon first, then most pass a success reply
 * to Info_Manager and a failure code to an ErrorMessage_ method. Each ErrorMessage_ method defined
 * here sends codes 100 through 118 to ErrorMessage_Common and turns other codes into a string key
 * shown in a message box.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Nettention.Proud;
using BrivaFen;

namespace BrivaFen
{
	public partial class NetManager_GS
	{
		#region 원정대 
        /// <summary>
        /// Handles the farm state reply. A byRet of exactly 1 hands the whole reply to
        /// Info_Manager, and any other value goes to ErrorMessage_Explore.
        /// </summary>
        public void Recv_Rpy_Explore_My_Farm_State(Rpy_Explore_My_Farm_State rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Explore_My_Farm_State  처리시작");
            // Header processing comes before the result test, so FuncRecvCommon sees failed
            // replies as well as successful ones.
            this.FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Explore_My_Farm_State(rpy);
            }
            else
            {
                ErrorMessage_Explore(rpy.byRet);
            }
        }
        /// <summary>
        /// Asks for the reward of one explore slot. byExplore_SlotNum is copied into the request
        /// with no range check on the client side.
        /// </summary>
        public void Send_Req_Explore_Farm_Reward(byte byExplore_SlotNum)
        {
            SendLogMessage("Req_Explore_Farm_Reward전송");

            Req_Explore_Farm_Reward rmi = new Req_Explore_Farm_Reward();
            rmi.byExplore_SlotNum = byExplore_SlotNum;

            // Every Send_ method here fills the header the same way. Only iRmiNo differs per
            // request, and iSeqNo is drawn fresh from NetGS.GetSeqNo on each send.
            _CommonHeader commonHeader = new _CommonHeader();
            commonHeader.byPhone = 0;
            commonHeader.iLoginVersion = AppCommon.iLoginVersion;
            commonHeader.iChannelNo_CS = m_iChannel;
            commonHeader.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            // The send time is the current local time converted by
            // TimeManager.DateTimeToUnixTimestamp.
            commonHeader.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            // This number must equal the RmiID written into the queued Message below. The requests
            // in this file use 5042 here through 5052 for Navigation_Comp, one number each.
            commonHeader.iRmiNo = 5042;
            commonHeader.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            // The live send goes through the proxy with the context returned for EM_Secure.
            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Explore_Farm_Reward(HostID.HostID_Server, rmiContext, commonHeader, rmi);
            // The packet is rebuilt as a Message with the RmiID first, then the header, then the
            // body, in the order given to the proxy. It is queued under the same ID, so both
            // copies describe one request.
            Message message_msp_qe = new Message();
            RmiID packetID = (RmiID)5042;
            message_msp_qe.Write((RmiID)packetID);
            MyMarshaler.Write(message_msp_qe, commonHeader);
            MyMarshaler.Write(message_msp_qe, rmi);
            NetGS.instance.Process_Enqueue(message_msp_qe, (int)packetID);
        }
        /// <summary>
        /// Farm reward reply. byRet 1 forwards the reply to
        /// Info_Manager.Recv_Rpy_Explore_Farm_Reward, and other codes go to ErrorMessage_Explore.
        /// </summary>
        public void Recv_Rpy_Explore_Farm_Reward(Rpy_Explore_Farm_Reward rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Explore_Farm_Reward  처리시작");
            this.FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Explore_Farm_Reward(rpy);
                
			}
			else
			{
				ErrorMessage_Explore(rpy.byRet);
			}
		}
		#endregion
		#region 탐색 약탈
		/// <summary>
		/// Asks the server for attack match candidates. The request body has no fields set, so the
		/// header alone varies between calls.
		/// </summary>
		public void Send_Req_Explore_Atk_Find()
		{
			SendLogMessage("Req_Explore_Atk_Find전송");
			
			Req_Explore_Atk_Find rmi = new Req_Explore_Atk_Find();

			_CommonHeader commonHeader = new _CommonHeader();
			commonHeader.byPhone = 0;
			commonHeader.iLoginVersion = AppCommon.iLoginVersion;
			commonHeader.iChannelNo_CS = m_iChannel;   
			commonHeader.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
			commonHeader.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

			// 5043 pairs with the RmiID used for the queued Message a few lines below.
			commonHeader.iRmiNo = 5043;
			commonHeader.iSeqNo = NetGS.instance.GetSeqNo();
			FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
			NetGS.instance.m_c2sProxy.P_Req_Explore_Atk_Find(HostID.HostID_Server, rmiContext, commonHeader, rmi);
			Message message_msp_qe = new Message();
			RmiID packetID = (RmiID)5043;
			message_msp_qe.Write((RmiID)packetID);
			MyMarshaler.Write(message_msp_qe, commonHeader);
			MyMarshaler.Write(message_msp_qe, rmi);
			NetGS.instance.Process_Enqueue(message_msp_qe, (int)packetID);
		}
		public void Recv_Rpy_Explore_Atk_Find(Rpy_Explore_Atk_Find rpy, _CommonHeader Hd, int iPacketID)
		{
			SendLogMessage("Rpy_Explore_Atk_Find  처리시작");
			this.FuncRecvCommon(Hd, iPacketID);
            // The gold value from the reply is stored and the top bar refreshed before byRet is
            // examined, so both happen on failed replies too. The first argument 2 is passed
            // unchanged to SetNoneItemData.
            Info_Manager.instance.User.SetNoneItemData(2, rpy.iGold);
            UI_TopInfo.instance.UpdateAllTop();
            // Success needs byRet 1 and at least one matched user. A reply with byRet 1 but an
            // empty lstMatchUser falls to the else branch, so ErrorMessage_Explore receives 1. The
            // success branch itself does nothing here.
            if (rpy.byRet == 1 && rpy.lstMatchUser.Count > 0)
			{
				 
			}
			else
			{
                ErrorMessage_Explore(rpy.byRet);
			}
        }
        /// <summary>
        /// Starts an attack on lMatchUser_UID with the chosen deck type and slots. It is one of
        /// three requests in this file that also send a _CheckSum.
        /// </summary>
        public void Send_Req_Explore_Atk_Start(long lMatchUser_UID, byte byDeckType, List<DeckSlot> lstDeckSlot)
        {
            SendLogMessage("Req_Explore_Atk_Start전송");

            Req_Explore_Atk_Start rmi = new Req_Explore_Atk_Start();
            rmi.lMatchUser_UID = lMatchUser_UID;
            rmi.byDeckType = byDeckType;
            rmi.lstDeckSlot = new List<DeckSlot>();
            // The field ends up referring to the caller's own list, replacing the empty list
            // created just above, so the caller's lstDeckSlot is what both sends marshal.
            rmi.lstDeckSlot = lstDeckSlot;
            

            _CommonHeader commonHeader = new _CommonHeader();
            commonHeader.byPhone = 0;
            commonHeader.iLoginVersion = AppCommon.iLoginVersion;
            commonHeader.iChannelNo_CS = m_iChannel;
            commonHeader.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            commonHeader.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            commonHeader.iRmiNo = 5044;
            commonHeader.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            _CheckSum sCheckSum = new _CheckSum();
            // GetCheckSum fills sCheckSum through the ref parameter. The checksum follows the body
            // in the proxy call and is written last into the queued Message, so both copies keep
            // the order header, body, checksum.
            GetCheckSum(ref sCheckSum);

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Explore_Atk_Start(HostID.HostID_Server, rmiContext, commonHeader, rmi, sCheckSum);
            Message message_msp_qe = new Message();
            RmiID packetID = (RmiID)5044;
            message_msp_qe.Write((RmiID)packetID);
            MyMarshaler.Write(message_msp_qe, commonHeader);
            MyMarshaler.Write(message_msp_qe, rmi);
            MyMarshaler.Write(message_msp_qe, sCheckSum);
            NetGS.instance.Process_Enqueue(message_msp_qe, (int)packetID);
        }
        /// <summary>
        /// Start reply. byRet 1 leads to no further action, and every other code goes to
        /// ErrorMessage_Explore.
        /// </summary>
        public void Recv_Rpy_Explore_Atk_Start(Rpy_Explore_Atk_Start rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Explore_Atk_Start  처리시작");
            this.FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == 1)
            {
                
            }
            else
            {
                ErrorMessage_Explore(rpy.byRet);
            }
        }
        /// <summary>
        /// Reports the outcome of an attack together with both sides' character states and in-game
        /// check values, plus a checksum.
        /// </summary>
        public void Send_Req_Explore_Atk_Finish(long lMatchUserNo, Def.EGAME_MODE_RESULT byGamemodeResult, List<SChar_State> lstMyChar_State, List<SMatchChar_State> lstMatchChar_State, List<TInGame_CheckValue> lstCheckValue)
        {
            SendLogMessage("Req_Explore_Atk_Finish전송");

            Req_Explore_Atk_Finish rmi = new Req_Explore_Atk_Finish();
            // The result enum is narrowed to a byte, so only values from 0 to 255 travel
            // unchanged.
            rmi.byGamemodeResult = (byte)byGamemodeResult;
            rmi.lMatchUserNo = lMatchUserNo;
            rmi.lstMyChar_State = new List<SChar_State>();
            rmi.lstMyChar_State = lstMyChar_State;
            rmi.lstMatchChar_State = new List<SMatchChar_State>();
            rmi.lstMatchChar_State = lstMatchChar_State;

            rmi.lstCheckValue = lstCheckValue;
            // In this method FuncSendCommon and GetCheckSum run before the header is built and
            // before GetSeqNo is called. Attack start and clear ticket call them after iSeqNo is
            // taken. Keep this order in mind when moving these lines.
            FuncSendCommon();

            _CheckSum sCheckSum = new _CheckSum();
            GetCheckSum(ref sCheckSum);

            _CommonHeader commonHeader = new _CommonHeader();
            commonHeader.byPhone = 0;
            commonHeader.iLoginVersion = AppCommon.iLoginVersion;
            commonHeader.iChannelNo_CS = m_iChannel;
            commonHeader.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            commonHeader.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            commonHeader.iRmiNo = 5045;
            commonHeader.iSeqNo = NetGS.instance.GetSeqNo();
            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Explore_Atk_Finish(HostID.HostID_Server, rmiContext, commonHeader, rmi, sCheckSum);

            Message message_msp_qe = new Message();
            RmiID packetID = (RmiID)5045;
            message_msp_qe.Write((RmiID)packetID);
            MyMarshaler.Write(message_msp_qe, commonHeader);
            MyMarshaler.Write(message_msp_qe, rmi);
            MyMarshaler.Write(message_msp_qe, sCheckSum);
            NetGS.instance.Process_Enqueue(message_msp_qe, (int)packetID);
        }
        /// <summary>
        /// The finish reply only passes through FuncRecvCommon. byRet is not inspected, no error
        /// box is shown and nothing reaches Info_Manager.
        /// </summary>
        public void Recv_Rpy_Explore_Atk_Finish(Rpy_Explore_Atk_Finish rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Explore_Atk_Finish  처리시작");
            this.FuncRecvCommon(Hd, iPacketID);
        }
		#endregion
		#region mission
        /// <summary>
        /// Requests the mission list for one mission type. Before sending, it sets
        /// NetManager_CHS.LoginResult to the localized "NetworkMsg330" text with three dots and
        /// logs that text.
        /// </summary>
        public void Send_Req_MissionList(Info_Mission.EMISSION_TYPE eMissionType)
        {
            SendLogMessage("Send_Req_MissionList   전송");
            string Text = Info_Manager.instance.String.GetString("NetworkMsg330");//접속중이다
            NetManager_CHS.instance.LoginResult = Text + "...";
            SendLogMessage(NetManager_CHS.instance.LoginResult);
            Req_MissionList rmi;
            rmi = new Req_MissionList();
            // The mission type enum is cast to a byte for the request.
            rmi.byMissionType = (byte)eMissionType;
            _CommonHeader commonHeader = new _CommonHeader();
            commonHeader.byPhone = 0;
            commonHeader.iLoginVersion = AppCommon.iLoginVersion;
            commonHeader.iChannelNo_CS = m_iChannel;
            commonHeader.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            commonHeader.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            commonHeader.iRmiNo = 5046;
            commonHeader.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();
            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_MissionList(HostID.HostID_Server, rmiContext, commonHeader, rmi);
            Message message_msp_qe = new Message();
            RmiID packetID = (RmiID)5046;
            message_msp_qe.Write((RmiID)packetID);
            MyMarshaler.Write(message_msp_qe, commonHeader);
            MyMarshaler.Write(message_msp_qe, rmi);
            NetGS.instance.Process_Enqueue(message_msp_qe, (int)packetID);
        }
        /// <summary>
        /// Mission list reply. On success LoginResult gets the same text with four dots before
        /// Info_Manager receives the list, so the visible text changes when the list arrives.
        /// </summary>
        public void Recv_Rpy_MissionList(Rpy_MissionList rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_MissionList  처리시작");
            this.FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == 1)
            {
                string Text = Info_Manager.instance.String.GetString("NetworkMsg330");//접속중이다.
                NetManager_CHS.instance.LoginResult = Text + "....";
                Info_Manager.instance.Recv_Rpy_MissionList(rpy);
            }
            else
            {
                ErrorMessage_Mission(rpy.byRet);
            }

            //미션리스트 받았을때 씬채인지
            if (m_bSceneChange)
            {
                // The pending scene change sits outside the byRet test, so the move to the lobby
                // happens whether the list request succeeded or failed. The flag is cleared first
                // so a later mission list reply does not start the change again.
                m_bSceneChange = false;

                
                // GameManager.StartProfile runs before the lobby scene change is requested.
                GameManager.StartProfile();
                SR_SceneManager.instance.ChangeSceneToLobby();

            }
        }

        /// <summary>
        /// Maps a mission failure code to a string key. For example, 105 lies in 100..118 and is
        /// passed to ErrorMessage_Common with nothing else done here. NOT_COMPLETE_MISSION gives
        /// "NetworkMsg172", and a code matching no case keeps "NetworkMsg30".
        /// </summary>
        public void ErrorMessage_Mission(byte byRet)
        {
            // The range is half-open: 100 counts as common, while 119 falls through to the switch
            // below.
            if (100 <= byRet && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string msg = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)Def.RET.FAIL: msg = "NetworkMsg30"; break; //알수없는 이유
                case (byte)Def.RET.NONE_USER: msg = "NetworkMsg169"; break; //유저가 없다.
                case (byte)Def.RET.NOT_EXIST_MISSIONTYPE: msg = "NetworkMsg170"; break; //잘못된 미션 타입이다.
                case (byte)Def.RET.NOT_EXIST_MISSION: msg = "NetworkMsg171"; break; //잘못된 미션이다.
                case (byte)Def.RET.NOT_COMPLETE_MISSION: msg = "NetworkMsg172"; break; //완료되지 않은 미션이다
                case (byte)Def.RET.ALREADY_COMPLETE_MISSION: msg = "NetworkMsg173"; break; //이미 완료한 미션이다
                case (byte)Def.RET.INVALID_UNIX_TIME: msg = "Popup70"; break;//유닉스 시간값이 올바르지 않다.
            }
            // OpenSimpleBoxMsg receives the key itself, not resolved text.
            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, msg);
        }

        /// <summary>
        /// Asks the server to complete the mission whose ID is iPID; the value is stored in iPid
        /// unchanged.
        /// </summary>
        public void Send_Req_MissionComplete(System.Int32 iPID)
        {
            SendLogMessage("Req_MissionComplete   전송");
            
            Req_MissionComplete rmi;
            rmi = new Req_MissionComplete();
            rmi.iPid = iPID;
            
            _CommonHeader commonHeader = new _CommonHeader();
            commonHeader.byPhone = 0;
            commonHeader.iLoginVersion = AppCommon.iLoginVersion;
            commonHeader.iChannelNo_CS = m_iChannel;
            commonHeader.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            commonHeader.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            commonHeader.iRmiNo = 5047;
            commonHeader.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_MissionComplete(HostID.HostID_Server, rmiContext, commonHeader, rmi);
            Message message_msp_qe = new Message();
            RmiID packetID = (RmiID)5047;
            message_msp_qe.Write((RmiID)packetID);
            MyMarshaler.Write(message_msp_qe, commonHeader);
            MyMarshaler.Write(message_msp_qe, rmi);
            NetGS.instance.Process_Enqueue(message_msp_qe, (int)packetID);
        }

        public void Recv_Rpy_MissionComplete(Rpy_MissionComplete rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_MissionComplete  처리시작");
            this.FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_MissionComplete(rpy);
            }
            else
            {
                ErrorMessage_Mission(rpy.byRet);
                // After the error box, an active mission panel is told which iPid failed through
                // Recv_Rpy_MissionComplete_Fail. If the panel is not active, nothing else is
                // notified.
                if (PanelManager.instance.CheckPanelActive(PanelManager.EPANEL.MISSION))
                {
                    UI_Mission_Panel challengePanel = PanelManager.instance.Mission;
                    challengePanel.Recv_Rpy_MissionComplete_Fail(rpy.iPid);
                }
            }
        }
        #endregion
        #region 주간 던전
        /// <summary>
        /// Requests weekday dungeon info with an empty body; the reply is routed to Info_Manager on
        /// byRet 1.
        /// </summary>
        public void Send_Req_WeekDay_Dungeon_Info()
        {
            SendLogMessage("Req_WeekDay_Dungeon_Info   전송");

            Req_WeekDay_Dungeon_Info rmi = new Req_WeekDay_Dungeon_Info();

            _CommonHeader commonHeader = new _CommonHeader();
            commonHeader.byPhone = 0;
            commonHeader.iLoginVersion = AppCommon.iLoginVersion;
            commonHeader.iChannelNo_CS = m_iChannel;
            commonHeader.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            commonHeader.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            commonHeader.iRmiNo = 5048;
            commonHeader.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_WeekDay_Dungeon_Info(HostID.HostID_Server, rmiContext, commonHeader, rmi);
            Message message_msp_qe = new Message();
            RmiID packetID = (RmiID)5048;
            message_msp_qe.Write((RmiID)packetID);
            MyMarshaler.Write(message_msp_qe, commonHeader);
            MyMarshaler.Write(message_msp_qe, rmi);
            NetGS.instance.Process_Enqueue(message_msp_qe, (int)packetID);
        }
        public void Recv_Rpy_WeekDay_Dungeon_Info(Rpy_WeekDay_Dungeon_Info rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_WeekDay_Dungeon_Info  처리시작");
            this.FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_WeekDay_Dungeon_Info(rpy);
            }
            else
            {
                ErrorMessage_WeekDay_DungeonInfo(rpy.byRet);
            }
        }
        /// <summary>
        /// Outside the common range, only FAIL and INVALID_UNIX_TIME get their own keys here. Those
        /// two also log the key, not the localized text, with Debug.LogError, while any other code
        /// shows "NetworkMsg30" without a log.
        /// </summary>
        public void ErrorMessage_WeekDay_DungeonInfo(byte byRet)
        {
            if (100 <= byRet && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string msg = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)Def.RET.FAIL:
                    msg = "Popup12";//알수 없는 이유로 실패 하였습니다.
                    Debug.LogError(msg);
                    break;
                case (byte)Def.RET.INVALID_UNIX_TIME:
                    msg = "NetworkMsg122";// 유닉스타임 값이 올바르지 않다.
                    Debug.LogError(msg);
                    break;
            }
            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, msg);
        }
        #endregion
        #region Stage
        /// <summary>
        /// Requests stage data; byRefresh is copied into the request as given.
        /// </summary>
        public void Send_Req_Stage(System.Byte byRefresh)
        {
            SendLogMessage("Send_Req_Stage   전송");

            Req_Stage rmi = new Req_Stage();
            rmi.byRefresh = byRefresh;

            _CommonHeader commonHeader = new _CommonHeader();
            commonHeader.byPhone = 0;
            commonHeader.iLoginVersion = AppCommon.iLoginVersion;
            commonHeader.iChannelNo_CS = m_iChannel;
            commonHeader.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            commonHeader.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            commonHeader.iRmiNo = 5049;
            commonHeader.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Stage(HostID.HostID_Server, rmiContext, commonHeader, rmi);
            Message message_msp_qe = new Message();
            RmiID packetID = (RmiID)5049;
            message_msp_qe.Write((RmiID)packetID);
            MyMarshaler.Write(message_msp_qe, commonHeader);
            MyMarshaler.Write(message_msp_qe, rmi);
            NetGS.instance.Process_Enqueue(message_msp_qe, (int)packetID);
        }
        public void Recv_Rpy_Stage(Rpy_Stage rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Stage  처리시작");
            FuncRecvCommon(Hd, iPacketID);
            // Each reply carries one page of stage data. The result test decides whether that page
            // reaches Info_Manager or the error box.
            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Stage(rpy);
            }
            else
            {
                ErrorMessage_Stage(rpy.byRet);
            }
            //페이지가 마지막인지 체크 
            if (rpy.iPageCurCount == rpy.iPageMaxCount - 1)
            {
                // The last-page test runs after either branch, so the spell list request goes out
                // on the final page even when that page failed. Pages are compared against
                // iPageMaxCount - 1: with iPageMaxCount 3, Send_Req_Spell_List follows the reply
                // whose iPageCurCount is 2. With iPageMaxCount 0 it would need iPageCurCount -1.
                Send_Req_Spell_List();
            }
        }
        /// <summary>
        /// Apart from the common range, only FAIL has its own key here ("Popup12", also logged by
        /// key). Every other stage code shows "NetworkMsg30".
        /// </summary>
        public void ErrorMessage_Stage(byte byRet)
        {
            if (100 <= byRet && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string msg = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)Def.RET.FAIL:
                    msg = "Popup12";//알수 없는 이유로 실패 하였습니다.
                    Debug.LogError(msg);
                    break;
                
            }
            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, msg);
        }
        #endregion
        #region VIP	
        /// <summary>
        /// Sends one VIP action. byVIPType selects the action and iVal travels in iValue, both
        /// unchanged.
        /// </summary>
        public void Send_Req_VIP(System.Byte byVIPType, System.Int32 iVal)
        {
            SendLogMessage("Send_Req_VIP   전송");

            Req_VIP rmi;
            rmi = new Req_VIP();
            rmi.byVIPType = byVIPType;
            rmi.iValue = iVal;

            _CommonHeader commonHeader = new _CommonHeader();
            commonHeader.byPhone = 0;
            commonHeader.iLoginVersion = AppCommon.iLoginVersion;
            commonHeader.iChannelNo_CS = m_iChannel;
            commonHeader.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            commonHeader.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            commonHeader.iRmiNo = 5050;
            commonHeader.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_VIP(HostID.HostID_Server, rmiContext, commonHeader, rmi);
            Message message_msp_qe = new Message();
            RmiID packetID = (RmiID)5050;
            message_msp_qe.Write((RmiID)packetID);
            MyMarshaler.Write(message_msp_qe, commonHeader);
            MyMarshaler.Write(message_msp_qe, rmi);
            NetGS.instance.Process_Enqueue(message_msp_qe, (int)packetID);
        }
        public void Recv_Rpy_VIP(Rpy_VIP rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_VIP  처리시작");
            this.FuncRecvCommon(Hd, iPacketID);
            // On success, the byVIPType echoed in the reply picks one of nine Info_Manager
            // handlers. A type that matches none of them is accepted with no handler call and no
            // message.
            if (rpy.byRet == 1)
            {
                if (rpy.byVIPType == (byte)Def.VIP_REQ_TYPE.BUY_STAMINA)
                {
                    Info_Manager.instance.Recv_Rpy_VIP_BuyStamina(rpy);
                }
                else if (rpy.byVIPType == (byte)Def.VIP_REQ_TYPE.HEROMODE_RESET_TRY)
                {
                    Info_Manager.instance.Recv_Rpy_VIP_ResetHeroTry(rpy);
                }
                else if (rpy.byVIPType == (byte)Def.VIP_REQ_TYPE.BUY_SKILLPOINT)
                {
                    Info_Manager.instance.Recv_Rpy_VIP_BuySkillPoint(rpy);
                }
                else if (rpy.byVIPType == (byte)Def.VIP_REQ_TYPE.ARENA_RESET_TRY)
                {
                    Info_Manager.instance.Recv_Rpy_VIP_ResetArenaTry(rpy);
                }
                else if (rpy.byVIPType == (byte)Def.VIP_REQ_TYPE.ARENA_RESET_WAITTIME)
                {
                    Info_Manager.instance.Recv_Rpy_VIP_ResetArenaWait(rpy);
                }
                else if (rpy.byVIPType == (byte)Def.VIP_REQ_TYPE.OPEN_MARKET_HIDDEN)
                {
                    Info_Manager.instance.Recv_Rpy_VIP_OpenMarketHidden(rpy);
                }
                else if (rpy.byVIPType == (byte)Def.VIP_REQ_TYPE.OPEN_MARKET_BLACK)
                {
                    Info_Manager.instance.Recv_Rpy_VIP_OpenMarketBlack(rpy);
                }
                else if (rpy.byVIPType == (byte)Def.VIP_REQ_TYPE.BUY_CLEARTICKET)
                {
                    Info_Manager.instance.Recv_Rpy_VIP_BuyClearTicket(rpy);
                }
                else if (rpy.byVIPType == (byte)Def.VIP_REQ_TYPE.RAID_RESET_TRY)
                {
                    Info_Manager.instance.Recv_Rpy_VIP_ResetRaidTry(rpy);
                }


            }
            else
            {
                ErrorMessage_VIP(rpy.byRet);
            }
        }
        /// <summary>
        /// Maps VIP failure codes to keys. FAIL shows "Popup12" here, while ErrorMessage_Mission
        /// shows "NetworkMsg30" for the same code. For example, MAX_BUY_STAMINA_COUNT opens
        /// "NetworkMsg177".
        /// </summary>
        public void ErrorMessage_VIP(byte byRet)
        {
            // Codes 100 through 118 go to ErrorMessage_Common and nothing more happens in this
            // method.
            if (100 <= byRet && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string msg = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)Def.RET.FAIL                 : msg = "Popup12";		// 알수없는 이유로 실패했다.
                    break;
                case (byte)Def.RET.ALREADY			    : msg = "NetworkMsg174"; break;		// 이미 구매했다.
                case (byte)Def.RET.NONE_TYPE			: msg = "NetworkMsg175"; break; 		// 없는 VIP 타입이다.
                case (byte)Def.RET.NOT_USE_HIDDEN_ENTER : msg = "NetworkMsg305"; break;		// 암시장 히든 입장권 사용 조건이 되지 않는다.
                case (byte)Def.RET.NOT_ENOUGH_CRYSTAL   : msg = "NetworkMsg176"; break;		// VIP 상품을 구매할 크리스탈이 부족하다.
                case (byte)Def.RET.MAX_BUY_STAMINA_COUNT: msg = "NetworkMsg177"; break;		// 스테미나 구매 횟수를 초과했다.
                case (byte)Def.RET.NONE_ENOUGH_VALURE  :msg = "NetworkMsg178"; break; //구입개수가 이용가능값을 초과했다.
                //암시장 입장권 구매 횟수 조건이 되지 않는다.
                case (byte)Def.RET.NOT_USE_BLACK_ENTER: msg = "Toast56"; break;
                //오픈 가능한 이벤트 던전이 없다.
                case (byte)Def.RET.NOT_OPEN_EVT_DUNGEON: msg = "Toast46"; break;
                //이벤트 던전 구매가능 횟수 초과
                case (byte)Def.RET.MAX_BUY_RAID_TICKET_COUNT: msg = "NetworkMsg181"; break;
                case (byte)Def.RET.INVALID_UNIX_TIME    : msg = "Popup70"; break; //유닉스 시간값이 올바르지 않다.
                case (byte)Def.RET.ACCOUNT_FIRST_DAYS: msg = "NetworkMsg394"; break; 
                case (byte)Def.RET.NOT_BUY_SKILLPOINT: msg = "NetworkMsg375"; break; //스킬포인트 구매가능한 상태가 아니다.

            }
            // The box is opened with the key chosen above, or "NetworkMsg30" when no case matched.
            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, msg);
            string strMsg = Info_Manager.instance.String.GetString(msg);
        }
        #endregion
        #region clearticket
        /// <summary>
        /// Spends clear tickets on stage iStagePID in game mode byGameMode, with byClearCnt as the
        /// ticket count. Like attack start and finish, it also sends a checksum.
        /// </summary>
        public void Send_Req_ClearTicket(System.Int32 iStagePID, System.Byte byGameMode, System.Byte byClearCnt)
        {
            SendLogMessage("Send_Req_ClearTicket   전송");
            
            Req_ClearTicket rmi;
            rmi = new Req_ClearTicket();
            rmi.iStage_PID = iStagePID;
            rmi.byGameMode = byGameMode;
            rmi.byClearTicketCnt = byClearCnt;
            
            _CommonHeader commonHeader = new _CommonHeader();
            commonHeader.byPhone = 0;
            commonHeader.iLoginVersion = AppCommon.iLoginVersion;
            commonHeader.iChannelNo_CS = m_iChannel;
            commonHeader.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            commonHeader.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            commonHeader.iRmiNo = 5051;
            commonHeader.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            _CheckSum sCheckSum = new _CheckSum();
            // The checksum is filled after FuncSendCommon and is passed to the proxy and written
            // into the queued Message after the body.
            GetCheckSum(ref sCheckSum);

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_ClearTicket(HostID.HostID_Server, rmiContext, commonHeader, rmi, sCheckSum);
            Message message_msp_qe = new Message();
            RmiID packetID = (RmiID)5051;
            message_msp_qe.Write((RmiID)packetID);
            MyMarshaler.Write(message_msp_qe, commonHeader);
            MyMarshaler.Write(message_msp_qe, rmi);
            MyMarshaler.Write(message_msp_qe, sCheckSum);
            NetGS.instance.Process_Enqueue(message_msp_qe, (int)packetID);
        }

        public void Recv_Rpy_ClearTicket(Rpy_ClearTicket rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_ClearTicket  처리시작");
            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_ClearTicket(rpy);
                // After Info_Manager applies the reply, a log line is built from the client's
                // server time and the next stamina refill converted from rpy.IStaminaNextTime. It
                // also adds the remaining stamina time as MM_SS and the seconds between the user's
                // stamina refill value and server time. The line is only logged.
                string str = "Recv_Rpy_ClearTicket,스테미너"
                + ",클라이언트 서버 시간:" + TimeManager.instance.dtServerTime.ToLongTimeString()
                + ", 다음충전시간:" + TimeManager.UNIXtoDateTime(rpy.IStaminaNextTime).ToLongTimeString()
                + ",남은시간:" + TimeManager.instance.GetTimeString(TimeWork.ETIME_KEY.STAMINA, TimeWork.ETIME_FORMAT.MM_SS)
                + ",  :" + (TimeManager.UNIXtoDateTime(Info_Manager.instance.User.GetStaminaRefillTimeValue()) - TimeManager.instance.dtServerTime).TotalSeconds + "초";
                SendLogMessage(str);
            }
            else
            {

                // Any byRet other than 1 reaches the clear ticket error mapping, including codes
                // in the common range.
                ErrorMessage_ClearTicket(rpy.byRet);
            }
        }
        /// <summary>
        /// Maps clear ticket failures to keys; for example, NONE_CLEAR_TICKET opens "Toast86".
        /// After the box is shown, the localized text for the same key is also written with
        /// Debug.LogWarning.
        /// </summary>
        public void ErrorMessage_ClearTicket(byte byRet)
        {
            if (100 <= byRet && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string msg = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)Def.RET.FAIL: msg = "Popup12"; break;
                case (byte)Def.RET.ALREADY: msg = "NetworkMsg174"; break;//이미 축복받았다.
                case (byte)Def.RET.NONE_FOARRVAL: msg = "NetworkMsg295"; break;//러비넌스 타입이 아니거나 최대 축복 횟수를 초과했다.
                case (byte)Def.RET.NOT_ENOUGH_STAMINA_IN_CLEARTICKET: msg = "Toast26"; break; //스테미너 소모량이 충분하지 않다.
                case (byte)Def.RET.DONT_HAVE_STAMINA: msg = "Toast56"; break;
                case (byte)Def.RET.NOT_EXIST_VALUE: msg = "Toast89"; break;//클리어 횟수가 잘못됐다.
                case (byte)Def.RET.NONE_CLEAR_TICKET:
                    msg = "Toast86"; break; //클리어 티켓 개수가 부족
            }
            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, msg);
            Debug.LogWarning(Info_Manager.instance.String.GetString(msg));
        }



        #endregion
        #region Navigation 
        /// <summary>
        /// Reports navigation step iNaviPID as completed; the value goes into the request
        /// unchanged.
        /// </summary>
        public void Send_Req_Navigation_Comp(System.Int32 iNaviPID)
        {
            SendLogMessage("Send_Req_Navigation_Comp   전송");

            Req_Navigation_Comp rmi;
            rmi = new Req_Navigation_Comp();
            rmi.iNevi_PID = iNaviPID;

            _CommonHeader commonHeader = new _CommonHeader();
            commonHeader.byPhone = 0;
            commonHeader.iLoginVersion = AppCommon.iLoginVersion;
            commonHeader.iChannelNo_CS = m_iChannel;
            commonHeader.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            commonHeader.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            commonHeader.iRmiNo = 5052;
            commonHeader.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Navigation_Comp(HostID.HostID_Server, rmiContext, commonHeader, rmi);
            Message message_msp_qe = new Message();
            RmiID packetID = (RmiID)5052;
            message_msp_qe.Write((RmiID)packetID);
            MyMarshaler.Write(message_msp_qe, commonHeader);
            MyMarshaler.Write(message_msp_qe, rmi);
            NetGS.instance.Process_Enqueue(message_msp_qe, (int)packetID);
        }
        public void Recv_Rpy_Navigation_Comp(Rpy_Navigation_Comp rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Navigation_Comp  처리시작");
            this.FuncRecvCommon(Hd, iPacketID);
            // Success here is any byRet up to Def.RET.SUCCESS_MAX, not only 1 as in the other
            // handlers, so every code in that range reaches Info_Manager. Info_Manager receives
            // the reply through Recv_Rpy_Tutorial_Comp.
            if (rpy.byRet <= (byte)Def.RET.SUCCESS_MAX)
            {
                Info_Manager.instance.Recv_Rpy_Tutorial_Comp(rpy);
            }
            else
            {
                ErrorMessage_Navigation(rpy.byRet);
            }
        }
        /// <summary>
        /// Navigation failure mapping, reached only by codes above SUCCESS_MAX.
        /// </summary>
        public void ErrorMessage_Navigation(byte byRet)
        {
            if (100 <= byRet && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string msg = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)Def.RET.FAIL:
                    msg = "Popup12";//알수 없는 이유로 실패 하였습니다.
                    Debug.LogError(msg);
                    break;
                // INVALID_UNIX_TIME opens "NetworkMsg367" here, while the mission and VIP mappings
                // use "Popup70" and the weekday dungeon mapping uses "NetworkMsg122" for the same
                // code.
                case (byte)Def.RET.INVALID_UNIX_TIME:
                    msg = "NetworkMsg367";//기준 시간 - 현재시간의 차이가 심함
                    Debug.LogError(msg);
                    break;
            }
            // Codes without a case, outside the common range, fall back to "NetworkMsg30" without
            // a log line.
            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, msg);
        }
        #endregion
    }
}
