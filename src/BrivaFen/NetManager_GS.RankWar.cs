/*
 * Builds the client's requests to the game server for arena info, PvP rankings, deck formation,
 * attendance rewards, the time-adventure "War" mode and dispatch exploration, and handles the
 * replies that come back. Each Send_ method fills a request body and a _CommonHeader, calls
 * FuncSendCommon, and sends both through NetGS's c2s proxy with a secure-mode RMI context. It then
 * writes the same RMI id, header and body into a Message that goes to NetGS.Process_Enqueue. Each
 * Recv_ method runs FuncRecvCommon on the header first. It then passes a successful reply to
 * Info_Manager, or sends the return byte to an ErrorMessage_ mapper that opens a message box.
 */
using System.Collections.Generic;
using UnityEngine;

using Nettention.Proud;


namespace BrivaFen
{
    public partial class NetManager_GS : Singleton<NetManager_GS>
    {
        #region Rpy_Arena_My_Info (아레나_내 정보)
        /// <summary>
        /// Asks for the player's own arena info. The request body carries no fields, so everything
        /// the server gets beyond the RMI id is in the common header. The RMI number 5029 appears
        /// twice, in Hd.iRmiNo and in the RmiID of the queued message, and both must change
        /// together.
        /// </summary>
        public void Send_Req_Arena_My_Info()
        {
            SendLogMessage("Req_Arena_My_Info 전송");
            // Left empty on purpose by this method; no arena parameters are set before sending.
            Req_Arena_My_Info sData = new Req_Arena_My_Info();


            _CommonHeader Hd = new _CommonHeader();
            // Every request in this file sends byPhone as 0.
            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            // DateTime.Now is already local time, so ToLocalTime returns the same instant. The
            // stamp records when this header was built, just before sending.
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5029;
            // A sequence number is taken from NetGS for each request while the header is built,
            // before FuncSendCommon runs.
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            // Runs after every header field is set and before the proxy send, so any shared
            // pre-send work sees the finished header.
            FuncSendCommon();

            // Every request in this file uses EM_Secure, so the body is sent with secure
            // encryption rather than a lighter mode.
            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
            // The header and body go to HostID_Server as separate arguments, in the same order
            // they are marshalled into the local message below.
            NetGS.instance.m_c2sProxy.P_Req_Arena_My_Info(HostID.HostID_Server, rmiContext, Hd, sData);

            // A second, local copy of the packet is built. Its layout is the RMI id first, then
            // the header, then the body, matching the argument order of the proxy call.
            Message message = new Message();
            RmiID rmiID = (RmiID)5029;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, sData);
            // The message is queued under the same numeric id that was written into it and into
            // Hd.iRmiNo. For this request that id is 5029 in all three places.
            NetGS.instance.Process_Enqueue(message, (int)rmiID);
        }

        /// <summary>
        /// FuncRecvCommon runs before the result check, so header bookkeeping happens for failed
        /// replies as well as successful ones.
        /// </summary>
        public void Recv_Rpy_Arena_My_Info(Rpy_Arena_My_Info rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Arena_My_Info 처리시작");

            FuncRecvCommon(Hd, iPacketID);

            // 에러 메세지
            if (rpy.byRet == (byte)Arenna_Return.SUCCESS)
            {
                // Unlike the other handlers here, this one also passes the NetManager_GS instance
                // to Info_Manager along with the reply. The method returns straight away, so no
                // error box follows a success.
                Info_Manager.instance.Recv_Rpy_Arena_My_Info(rpy, this);
                return;
            }

            // Any return byte other than Arenna_Return.SUCCESS is handed to ErrorMessage_Arena to
            // pick and show a message.
            ErrorMessage_Arena(rpy.byRet);
        }
        #endregion

        #region Rpy_Rank_List (전체_PvP_랭킹)
        /// <summary>
        /// Requests the ranking list for one rank category. byRankType is the only body field. The
        /// header and queued message use RMI 5030.
        /// </summary>
        public void Send_Req_Rank_List(byte byRankType)
        {
            SendLogMessage("Req_Rank_List 전송");
            Req_Rank_List sData = new Req_Rank_List();
            sData.byRankType = byRankType;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5030;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Rank_List(HostID.HostID_Server, rmiContext, Hd, sData);

            Message message = new Message();
            RmiID rmiID = (RmiID)5030;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, sData);
            NetGS.instance.Process_Enqueue(message, (int)rmiID);
        }

        public void Recv_Rpy_Rank_List(Rpy_Rank_List rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Rank_List 처리시작");

            FuncRecvCommon(Hd, iPacketID);

            // 에러 메세지
            if (rpy.byRet == (byte)RankReturn.SUCCESS)
            {
                // Only RankReturn.SUCCESS reaches Info_Manager. Every other code falls through to
                // the rank error mapper below.
                Info_Manager.instance.Recv_Rpy_Rank_List(rpy);
                return;
            }

            ErrorErrorMessage_Rank(rpy.byRet);
        }

        /// <summary>
        /// Turns a failed rank reply code into a message key and shows it in a simple box. Common
        /// errors are handled first, then two rank-specific codes.
        /// </summary>
        public void ErrorErrorMessage_Rank(byte byRet)
        {
            // The common-error band includes NOT_REGISTEREMAILADDRESS and excludes MAX_COUNT. Any
            // byte in it is shown by ErrorMessage_Common, and the rank switch never sees it, even
            // if a RankReturn value has the same number.
            if (byRet >= (byte)COMMON_ERROR.NOT_REGISTEREMAILADDRESS && byRet < (byte)COMMON_ERROR.MAX_COUNT)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string strMsg = string.Empty;
            // Only NOT_RANK_USER and DATASETTING_ERR are mapped, to Popup12 and NetworkMsg130.
            switch (byRet)
            {                
                case (byte)RankReturn.NOT_RANK_USER:
                    strMsg = "Popup12";         // 정보가 없습니다.
                    break;

                case (byte)RankReturn.DATASETTING_ERR:
                    strMsg = "NetworkMsg130";   // 내부 오류로 인해 진행하지 못했습니다.
                    break;
            }

            // The chosen key is passed to the shared popup manager as a plain BOX-type simple
            // message.
            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strMsg);
        }
        #endregion

        #region Rpy_Deck_Set (덱_편성_저장)
        // 에러 메세지
        public void ErrorMessage_Deck_Set(byte byRet)
        {
            // Same common-band routing as the rank mapper. This check must stay ahead of the
            // switch, because ErrorMessage_War and ErrorMessage_Explore also forward codes here.
            if (byRet >= (byte)COMMON_ERROR.NOT_REGISTEREMAILADDRESS && byRet < (byte)COMMON_ERROR.MAX_COUNT)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            // The key starts as NetworkMsg30, so a case that sets it to NetworkMsg30 again, such
            // as DECK_TYPE_ERR, leaves it unchanged.
            string strMsg = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)Deck_Return.DECK_TYPE_ERR:
                    strMsg = "NetworkMsg30"; // 확인을 위해 Admin에게 문의해 주세요.
                    break;

                case (byte)Deck_Return.PARAMETER_PARSING_ERR:
                    strMsg = "Popup11"; // 잘못된 접근입니다.
                    break;

                case (byte)Deck_Return.NO_CHAR_ERR:
                    strMsg = "NetworkMsg132"; // 캐릭터 정보가 없습니다.
                    break;

                case (byte)Deck_Return.NO_EQUIP_ERR:
                    strMsg = "NetworkMsg111"; // 장비 정보가 없습니다.
                    break;

                case (byte)Deck_Return.PROHIBIT_DECKSLOT_ERR:
                    strMsg = "NetworkMsg134"; // 사용할 수 없는 슬롯입니다.
                    break;

                case (byte)Deck_Return.MERCENARY_USE_ERR:
                    strMsg = "NetworkMsg135"; // Solo 모드에서 용병을 사용할 수 없습니다.
                    break;

                case (byte)Deck_Return.DUPLICATE_CHAR_ERR:
                    strMsg = "NetworkMsg136"; // 같은 캐릭터를 중복해서 편성할 수 없습니다.
                    break;

                case (byte)Deck_Return.DUPLICATE_FORMATIONPOSITION_ERR:
                    strMsg = "NetworkMsg137"; // 한 포지션에 여러 캐릭터를 배치할 수 없습니다.
                    break;

                // INVALID_DATA_ERR, ALLOUT_OF_SLOT_ERR and ALLOUT_OF_SLOT_PROGRESS_ERR all map to
                // the same NetworkMsg97 key.
                case (byte)Deck_Return.INVALID_DATA_ERR:
                    strMsg = "NetworkMsg97"; // 변경사항을 초기화합니다.
                    break;

                case (byte)Deck_Return.ALLOUT_OF_SLOT_ERR:
                    strMsg = "NetworkMsg97"; // 변경사항을 초기화합니다.
                    break;

                case (byte)Deck_Return.ALLOUT_OF_SLOT_PROGRESS_ERR:
                    strMsg = "NetworkMsg97"; // 변경사항을 초기화합니다.
                    break;

                case (byte)Deck_Return.ONLY_WHEN_ARENATOP:
                    strMsg = "NetworkMsg141"; // 해당 덱 타입은 Top에서만 편성할 수 있습니다.
                    break;

                case (byte)Deck_Return.MISSING_DUPLICATION:
                    strMsg = "NetworkMsg142"; // 용병을 미중복으로 설정해 주세요.
                    break;

                case (byte)Deck_Return.CUSTOM_ENEMY_NOTFOUND:
                    strMsg = "NetworkMsg56"; // 유효하지 않은 값 입니다.
                    break;

                // EASYMODE_WARNING uses a Deck-screen key rather than a NetworkMsg key.
                case (byte)Deck_Return.EASYMODE_WARNING:
                    strMsg = "Deck29";
                    break;

                // UNDER_REQUIRED_CP maps to the Popup49 key.
                case (byte)Deck_Return.UNDER_REQUIRED_CP:
                    strMsg = "Popup49";
                    break;

                default:
                    strMsg += "+NetworkMsg30";
                    break;
            }
           
            // Whatever key the switch chose is shown in a BOX-type simple message.
            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strMsg);
        }

        // byDeckType는 Deck_Type Enum
        // Deck의 slot 정보 (슬롯 번호, 캐릭터 번호, 장비 번호, 포지션 번호)
        public void Send_Req_Deck_Set(byte byDeckType, List<DeckSlot> lstDeckSlot)
        {
            SendLogMessage("Req_Deck_Set 전송");
            Req_Deck_Set sData = new Req_Deck_Set();
            sData.byDeckType = byDeckType;
            sData.lstDeckSlot = new List<DeckSlot>();
            // The request stores the caller's list object itself, not a copy. Any change the
            // caller makes to that list before it is marshalled is part of what gets sent.
            sData.lstDeckSlot = lstDeckSlot;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            // Sets RMI 5031 in the header. It must match the RmiID cast used for the queued
            // message below.
            Hd.iRmiNo = 5031;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Deck_Set(HostID.HostID_Server, rmiContext, Hd, sData);

            Message message = new Message();
            RmiID rmiID = (RmiID)5031;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, sData);
            NetGS.instance.Process_Enqueue(message, (int)rmiID);
        }

        public void Recv_Rpy_Deck_Set(Rpy_Deck_Set rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Deck_Set 처리시작");

            FuncRecvCommon(Hd, iPacketID);


            // 에러 메세지
            if (rpy.byRet == (byte)WssRes.RETURN_SUCCESS)
            {
                // Success here means WssRes.RETURN_SUCCESS, not a Deck_Return value. Any other
                // byte goes to ErrorMessage_Deck_Set.
                Info_Manager.instance.Recv_Rpy_Deck_Set(rpy);
                return;
            }

            ErrorMessage_Deck_Set(rpy.byRet);
        }
        #endregion

        #region Rpy_Attendance_RewardList (출석보상_목록)
        /// <summary>
        /// Requests the attendance reward list with an empty body under RMI 5038.
        /// </summary>
        public void Send_Req_Attendance_RewardList()
        {
            SendLogMessage("Req_Attendance_RewardList  전송");
            Req_Attendance_RewardList sData = new Req_Attendance_RewardList();

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5038;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Attendance_RewardList(HostID.HostID_Server, rmiContext, Hd, sData);

            Message message = new Message();
            RmiID rmiID = (RmiID)5038;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, sData);
            NetGS.instance.Process_Enqueue(message, (int)rmiID);
        }

        public void Recv_Rpy_Attendance_RewardList(Rpy_Attendance_RewardList rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Attendance_RewardList 처리시작");

            FuncRecvCommon(Hd, iPacketID);

            // 에러 메세지
            if (rpy.byRet == (byte)RES.SUCCESS ||
                rpy.byRet == (byte)RES.SUCCESS_ALREADY_COMPLETE ||
                rpy.byRet == (byte)RES.SUCCESS_NOT_YET_AVAIABLE)
            {
                // Three codes count as success here: SUCCESS, SUCCESS_ALREADY_COMPLETE and
                // SUCCESS_NOT_YET_AVAIABLE. Info_Manager receives all three and has to tell them
                // apart itself.
                Info_Manager.instance.Recv_Rpy_Attendance_RewardList(rpy);
                return;
            }

            // Any code outside those three is shown by the attendance error mapper.
            ErrorMessage_AttendReward(rpy.byRet);
        }
        #endregion

        #region Rpy_Attendance_Reward_Item(출석보상 아이템받기)
        /// <summary>
        /// Claims the attendance reward item with an empty body under RMI 5039.
        /// </summary>
        public void Send_Req_Attendance_Reward_Item()
        {
            SendLogMessage("Req_Attendance_Reward_Item   전송");
            Req_Attendance_Reward_Item sData = new Req_Attendance_Reward_Item();

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5039;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Attendance_Reward_Item(HostID.HostID_Server, rmiContext, Hd, sData);

            Message message = new Message();
            RmiID rmiID = (RmiID)5039;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, sData);
            NetGS.instance.Process_Enqueue(message, (int)rmiID);
        }

        public void Recv_Rpy_Attendance_Reward_Item(Rpy_Attendance_Reward_Item rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Attendance_Reward_Item  처리시작");

            FuncRecvCommon(Hd, iPacketID);


            // 에러 메세지
            if (rpy.byRet == (byte)RES.SUCCESS ||
                rpy.byRet == (byte)RES.SUCCESS_ALREADY_COMPLETE ||
                rpy.byRet == (byte)RES.SUCCESS_NOT_RECEIVING_DAY)
            {
                // The accepted set differs from the reward-list handler. It includes
                // SUCCESS_NOT_RECEIVING_DAY instead of SUCCESS_NOT_YET_AVAIABLE, so a
                // not-yet-available code here goes to the error mapper.
                Info_Manager.instance.Recv_Rpy_Attendance_Reward_Item(rpy);
                return;
            }

            ErrorMessage_AttendReward(rpy.byRet);
        }
        #endregion

        #region ErrorMessage_AttendReward (에러메세지 - 출석보상)
        /// <summary>
        /// Used by both attendance handlers. Outside the common-error band, every code is shown as
        /// a generic key joined to its numeric value.
        /// </summary>
        public void ErrorMessage_AttendReward(byte byRet)
        {
            if (byRet >= (byte)COMMON_ERROR.NOT_REGISTEREMAILADDRESS && byRet < (byte)COMMON_ERROR.MAX_COUNT)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            // Both switch branches overwrite this starting value, so NetworkMsg30 is never shown
            // from this method.
            string strMsg = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)RES.FAIL:
                    // The raw byte is appended in decimal after a plus sign. For example, a return
                    // byte of 7 produces "NetworkMsg143+7".
                    strMsg = string.Format("NetworkMsg143+{0}", byRet); // fail + 리턴 값 출력
                    break;

                default:
                    strMsg = string.Format("NetworkMsg143+{0}", byRet);
                    break;
            }

            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strMsg);
        }
        #endregion

        #region ErrorMessage_War (에러메세지 - 타임어드벤쳐)
        /// <summary>
        /// Maps a failed War reply code to a key. It checks in order: the common band, then the
        /// deck-code range, then the War-specific switch.
        /// </summary>
        public void ErrorMessage_War(byte byRet)
        {
            if (byRet >= (byte)COMMON_ERROR.NOT_REGISTEREMAILADDRESS && byRet < (byte)COMMON_ERROR.MAX_COUNT)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            // Once common errors are ruled out, any byte at or above Deck_Return.NO_CHAR_ERR is
            // shown with deck-formation messages. This lets War replies report deck validation
            // failures. War cases in the switch are reached only for codes below that threshold.
            if (byRet >= (byte)Deck_Return.NO_CHAR_ERR)
            {
                ErrorMessage_Deck_Set(byRet);
                return;
            }
           
            // A leftover starting value; every path through the switch, including default, assigns
            // a new key.
            string strMsg = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)WAR_RES.FAIL:
                    strMsg = string.Format("NetworkMsg143+{0}", byRet);
                    break;

                case (byte)WAR_RES.SUCCESS:
                    strMsg = "Popup11";
                    break;

                case (byte)WAR_RES.BIG_RESET:
                    strMsg = "NetworkMsg144";
                    break;

                case (byte)WAR_RES.TEAM_COST_OVER:
                    strMsg = "NetworkMsg93";
                    break;

                case (byte)WAR_RES.STAGE_ID_ERR:
                    strMsg = "NetworkMsg145";
                    break;

                case (byte)WAR_RES.STAGE_BOSSINFO_ERR:
                    strMsg = "NetworkMsg146";
                    break;

                case (byte)WAR_RES.NOT_ENOUGH_ITEM:
                    strMsg = "NetworkMsg147";
                    break;

                case (byte)WAR_RES.NOT_TEAM:
                    strMsg = "Toast76";
                    break;

                case (byte)WAR_RES.REVAIL_COUNTOVER:
                    strMsg = "NetworkMsg149";
                    break;

                case (byte)WAR_RES.REVAIL_NOT_TIME:
                    strMsg = "NetworkMsg150";
                    break;

                case (byte)WAR_RES.REVAIL_COUNT_LIMITOVER:
                    strMsg = "NetworkMsg394";
                    break;

                case (byte)WAR_RES.REVAIL_COUNT_NEGATIVEERROR:
                    strMsg = "NetworkMsg395";
                    break;

                // Unmapped codes show the generic key with the number appended. For example, 12
                // becomes "NetworkMsg143+12".
                default:
                    strMsg = string.Format("NetworkMsg143+{0}", byRet);
                    break;

            }

            // Shows the chosen key in a simple message box, the same way as the other mappers.
            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strMsg);
        }
        #endregion

        #region Rpy_War_MyCharList (타임어드벤쳐_이용가능한_내_캐릭터)
        /// <summary>
        /// Requests the characters usable in the time-adventure mode, with an empty body under RMI
        /// 5032.
        /// </summary>
        public void Send_Req_War_MyCharList()
        {
            SendLogMessage("Req_War_MyCharList 전송");
            Req_War_MyCharList sData = new Req_War_MyCharList();

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5032;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_War_MyCharList(HostID.HostID_Server, rmiContext, Hd, sData);

            Message message = new Message();
            RmiID rmiID = (RmiID)5032;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, sData);
            NetGS.instance.Process_Enqueue(message, (int)rmiID);
        }

        public void Recv_Rpy_War_MyCharList(Rpy_War_MyCharList rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_War_MyCharList  처리시작");

            FuncRecvCommon(Hd, iPacketID);


            // 에러 메세지
            byte byRet = (byte)RES.SUCCESS;
            if (byRet == (byte)RES.SUCCESS)
            {
                // The reply is handed to Info_Manager without reading any field from it in this
                // method.
                Info_Manager.instance.Recv_Rpy_War_MyCharList(rpy);
                return;
            }

            ErrorMessage_War(byRet);
        }
        #endregion

        #region Rpy_War_MatchUser(타임어드벤쳐_도전할_상대정보_요청)
        /// <summary>
        /// Requests the opponent to challenge in time-adventure, with an empty body under RMI 5033.
        /// Recv_Rpy_War_Reset also calls it after a successful reset.
        /// </summary>
        public void Send_Req_War_MatchUser()
        {
            SendLogMessage("Req_War_MatchUser 전송");
            Req_War_MatchUser sData = new Req_War_MatchUser();

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5033;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_War_MatchUser(HostID.HostID_Server, rmiContext, Hd, sData);

            Message message = new Message();
            RmiID rmiID = (RmiID)5033;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, sData);
            NetGS.instance.Process_Enqueue(message, (int)rmiID);
        }

        public void Recv_Rpy_War_MatchUser(Rpy_War_MatchUser rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_War_MatchUser  처리시작");

            FuncRecvCommon(Hd, iPacketID);

            // 에러 메세지
            if (rpy.byRet == (byte)RES.SUCCESS)
            {
                // Only RES.SUCCESS reaches Info_Manager. Every other code goes to
                // ErrorMessage_War, which may in turn send it to the common or deck messages.
                Info_Manager.instance.Recv_Rpy_War_MatchUser(rpy);
                return;
            }

            ErrorMessage_War(rpy.byRet);
        }
        #endregion

        #region Rpy_War_Start(타임어드벤쳐_게임시작 - 보낼때, 출발할때의 CP를 유저에게 알려주세요)
        /// <summary>
        /// Starts a War battle against the matched user with the chosen deck. It is one of two
        /// requests in this file that also carry a checksum block, RMI 5034 and 5035.
        /// </summary>
        public void Send_Req_War_Start(long lMatchUser_UID, byte byDeckType, List<DeckSlot> lstDeckSlot)
        {
            SendLogMessage("Req_War_Start 전송");
            Req_War_Start sData = new Req_War_Start();
            sData.lMatchUser_UID = lMatchUser_UID;
            sData.byDeckType = byDeckType;
            sData.lstDeckSlot = new List<DeckSlot>();
            // As with deck saving, the request holds the caller's slot list by reference.
            sData.lstDeckSlot = lstDeckSlot;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5034;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();


            // The checksum is a fresh struct that GetCheckSum fills through ref. It is sent as a
            // fourth proxy argument.
            _CheckSum CheckSum = new _CheckSum();
            GetCheckSum(ref CheckSum);

            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_War_Start(HostID.HostID_Server, rmiContext, Hd, sData, CheckSum);

            Message message = new Message();
            RmiID rmiID = (RmiID)5034;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, sData);
            // In the local message the checksum is marshalled after the body, matching its
            // position in the proxy call.
            MyMarshaler.Write(message, CheckSum);
            NetGS.instance.Process_Enqueue(message, (int)rmiID);
        }

        public void Recv_Rpy_War_Start(Rpy_War_Start rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_War_Start  처리시작");

            FuncRecvCommon(Hd, iPacketID);

            // 에러 메세지
            if (rpy.byRet == (byte)RES.SUCCESS)
            {
                // Camera touch is turned off before Info_Manager processes the start reply. This
                // handler does not turn it back on.
                Util.SetCameraTouch(false);

                Info_Manager.instance.Recv_Rpy_War_Start(rpy);

                // The auto-summon flag on StageManager is set only after Info_Manager has taken
                // the reply.
                StageManager.instance.Set_AutoSummon_MatchList_Recv_Packet_Flag(true);
                return;
            }

            ErrorMessage_War(rpy.byRet);
        }
        #endregion

        #region Rpy_War_Finish (타임어드벤쳐_게임결과)
        /// <summary>
        /// Reports the outcome of a War battle. It sends the result, the opponent UID, end states
        /// for both sides' characters and a list of in-game check values, plus a checksum, under
        /// RMI 5035.
        /// </summary>
        public void Send_Req_War_Finish(Def.EGAME_MODE_RESULT byGamemodeResult, long lMatchUser_UID, List<SChar_State> lstMyChar_State, List<SMatchChar_State> lstMatchChar_State, List<TInGame_CheckValue> lstCheckValue)
        {
            SendLogMessage("Req_War_Finish전송");
            Req_War_Finish sData = new Req_War_Finish();
            // The result enum is narrowed to a byte for the wire. Its values must fit in 0..255.
            sData.byGamemodeResult = (byte)byGamemodeResult;
            sData.lMatchUser_UID = lMatchUser_UID;
            sData.lstMyChar_State = new List<SChar_State>();
            sData.lstMyChar_State = lstMyChar_State;
            sData.lstMatchChar_State = new List<SMatchChar_State>();
            sData.lstMatchChar_State = lstMatchChar_State;
            // The check-value list is stored directly, like the two state lists above.
            sData.lstCheckValue = lstCheckValue;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5035;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();


            // A new checksum is generated for each finish request, in the same way as for the
            // start request.
            _CheckSum CheckSum = new _CheckSum();
            GetCheckSum(ref CheckSum);

            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_War_Finish(HostID.HostID_Server, rmiContext, Hd, sData, CheckSum);

            Message message = new Message();
            RmiID rmiID = (RmiID)5035;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, sData);
            MyMarshaler.Write(message, CheckSum);
            NetGS.instance.Process_Enqueue(message, (int)rmiID);
        }

        public void Recv_Rpy_War_Finish(Rpy_War_Finish rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_War_Finish  처리시작");

            FuncRecvCommon(Hd, iPacketID);

            // 에러 메세지
            if (rpy.byRet == (byte)RES.SUCCESS)
            {
                // On success Info_Manager takes the result reply. Any failure code is shown
                // through ErrorMessage_War.
                Info_Manager.instance.Recv_Rpy_War_Finish(rpy);
                return;
            }

            ErrorMessage_War(rpy.byRet);

           
        }
        #endregion

        #region Rpy_War_Reward (타임어드벤쳐_보상)
        /// <summary>
        /// Claims the time-adventure reward with an empty body under RMI 5036.
        /// </summary>
        public void Send_Req_War_Reward()
        {
            SendLogMessage("Send_Req_War_Reward 전송");
            Req_War_Reward sData = new Req_War_Reward();

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5036;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_War_Reward(HostID.HostID_Server, rmiContext, Hd, sData);

            Message message = new Message();
            RmiID rmiID = (RmiID)5036;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, sData);
            NetGS.instance.Process_Enqueue(message, (int)rmiID);
        }

        public void Recv_Rpy_War_Reward(Rpy_War_Reward rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_War_Reward  처리시작");

            FuncRecvCommon(Hd, iPacketID);

            // 에러 메세지
            if (rpy.byRet == (byte)RES.SUCCESS)
            {                
                // Only RES.SUCCESS is treated as success. Failures use the War mapper.
                Info_Manager.instance.Recv_Rpy_War_Reward(rpy);
                return;
            }

            ErrorMessage_War(rpy.byRet);           
        }
        #endregion

        #region Rpy_War_Reset (타임어드벤쳐_초기화)
        /// <summary>
        /// Resets time-adventure progress with an empty body under RMI 5037.
        /// </summary>
        public void Send_Req_War_Reset()
        {
            SendLogMessage("Req_War_Reset 전송");
            Req_War_Reset sData = new Req_War_Reset();

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5037;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_War_Reset(HostID.HostID_Server, rmiContext, Hd, sData);

            Message message = new Message();
            RmiID rmiID = (RmiID)5037;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, sData);
            NetGS.instance.Process_Enqueue(message, (int)rmiID);
        }

        public void Recv_Rpy_War_Reset(Rpy_War_Reset rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_War_Reset  처리시작");

            FuncRecvCommon(Hd, iPacketID);

            // 에러 메세지
            if (rpy.byRet == (byte)RES.SUCCESS)
            {
                // After Info_Manager handles the reset, a new opponent request is sent at once. A
                // successful reset is therefore followed by a second round trip through
                // Recv_Rpy_War_MatchUser.
                Info_Manager.instance.Recv_Rpy_War_Reset(rpy);

                // 리셋 요청 후 새로운 도전대상 리스트 갱신을 요청한다
                Send_Req_War_MatchUser();

                return;
            }

            // A failed reset does not use ErrorMessage_War. Every failure code shows the same
            // Toast76 key.
            string strMsg = "Toast76";
            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strMsg);
        }
        #endregion

        #region ErrorMessage_Explore (에러메세지 - 파견탐험)
        /// <summary>
        /// Maps a failed exploration reply code to a key. It uses the same order as the War mapper:
        /// the common band, then deck codes at or above NO_CHAR_ERR, then the exploration switch.
        /// </summary>
        public void ErrorMessage_Explore(byte byRet)
        {
            if (byRet >= (byte)COMMON_ERROR.NOT_REGISTEREMAILADDRESS && byRet < (byte)COMMON_ERROR.MAX_COUNT)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            // Deck validation failures from an exploration dispatch are shown with deck-set
            // messages. Exploration cases are reached only for codes below NO_CHAR_ERR.
            if (byRet >= (byte)Deck_Return.NO_CHAR_ERR)
            {
                ErrorMessage_Deck_Set(byRet);
                return;
            }

            // The starting key is kept only by cases that do not assign a new one. Every listed
            // case does assign one.
            string strMsg = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)Explore_Return.FAIL:
                    strMsg = "Popup12"; // 정보가 없습니다.
                    break;

                case (byte)Explore_Return.TAB_UNIQUE_ERROR:
                    strMsg = "Popup11"; // 잘못된 접근입니다.
                    break;

                case (byte)Explore_Return.NORMAL_TEAMSET_OVER:
                    strMsg = "NetworkMsg31"; // 덱 세팅이 초과되었습니다. 초기화 기능으로 작업 후 파견을 보내 주세요.
                    break;

                case (byte)Explore_Return.TEAM_COST_OVER:
                    strMsg = "NetworkMsg93"; // 코스트가 최대 코스트보다 높습니다. (최대 코스트 값 추가 필요)
                    break;

                case (byte)Explore_Return.STAGE_ID_ERROR:
                    strMsg = "NetworkMsg152"; // 존재하지 않는 스테이지 아이디입니다. RankID
                    break;

                case (byte)Explore_Return.STAGE_ID_ENCREASE_ERROR:
                    strMsg = "NetworkMsg153"; // Stage 입장가능한 최대 인원 (현재인원:최대인원) stageID
                    break;

                case (byte)Explore_Return.STAGE_ID_ENOUGH_ITEM:
                    strMsg = "NetworkMsg154"; // 소지한 아이템이 부족합니다. 확인을 위해 고객센터에 문의해 주세요.
                    break;

                case (byte)Explore_Return.EXPLORE_TIME_ERROR:
                    strMsg = "NetworkMsg155"; // 파견 가능한 시간이 아닙니다. (rankID)
                    break;

                case (byte)Explore_Return.EXPLORE_TYPE_ERROR:
                    strMsg = "NetworkMsg156"; // 확인을 위해 Admin에게 문의해 주세요. (explore Type)
                    break;

                case (byte)Explore_Return.EXPLORE_STATE_ERROR:
                    strMsg = "NetworkMsg157"; // 파견중인 탐험이 아닙니다.
                    break;

                case (byte)Explore_Return.EXPLORE_REGISTERED_ERROR:
                    strMsg = "NetworkMsg158"; // 유효하지 않는 등록 대상 입니다.
                    break;

                case (byte)Explore_Return.EXPLORE_CHANGE_TYPE_ERROR:
                    strMsg = "NetworkMsg159"; // 유효하지 않는 등록 대상 입니다.
                    break;

                case (byte)Explore_Return.EXPLORE_WAIT_KEEUP:
                    strMsg = "NetworkMsg129"; // 대기중인 용병이 없습니다.
                    break;

                case (byte)Explore_Return.EXPLORE_KEEP_NOT_AVAIABLE:
                    strMsg = "NetworkMsg161"; // 중복으로 등록할 수 없습니다.
                    break;

                case (byte)Explore_Return.EXPLORE_KEEP_FULL_LIMIT:
                    strMsg = "NetworkMsg162"; // 용병 자동 보충이 100%일때에만 작동합니다.
                    break;

                case (byte)Explore_Return.EXPLORE_KEEP_StandBy:
                    strMsg = "NetworkMsg163"; // 대기중인 용병이 사용을 대기하고 있기때문에 보충이 불가능합니다. secType
                    break;

                case (byte)Explore_Return.EXPLORE_KEEP_NO_CHAR:
                    strMsg = "NetworkMsg164"; // 보유하고 있지 않은 캐릭터입니다.
                    break;

                // The exploration CUSTOM_ENEMY_NOTFOUND maps to NetworkMsg48. The deck mapper's
                // code of the same name maps to NetworkMsg56.
                case (byte)Explore_Return.CUSTOM_ENEMY_NOTFOUND:
                    strMsg = "NetworkMsg48"; // 신고접수 희망
                    break;

                case (byte)Explore_Return.EXPLORE_STAGEID_NO_KEEP:
                    strMsg = "NetworkMsg166"; // 등록된 stageID에서는 대기 상태의 용병을 사용할 수 없습니다. stageID
                    break;

                case (byte)Explore_Return.EXPLORE_KEEP_CHARTYPE_LIMIT:
                    strMsg = "NetworkMsg167"; // 대기 상태의 용병이 사용할 수 없는 캐릭터 타입입니다. charType
                    break;

                // A receipt validation failure is also reported through this exploration mapper,
                // using Popup70.
                case (byte)Explore_Return.APP_RECEIPT_VALIDATION_ERR:
                    strMsg = "Popup70"; // 영수증 검사 실패
                    break;

                default:
                    strMsg += "+Popup12";
                    break;

            }

            // Shows the chosen key in a simple message box, as in the other mappers.
            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strMsg);
        }
        #endregion

        #region Rpy_Explore_Farm_Start (파견탐험_등록)
        // byRegType의 Type은 ExploreFarm_RegType Enum
        // byExplore_FarmType의 Type은 Explore_FarmType Enum
        // byExplore_FarmTime의 Type은 Explore_FarmTime Enum
        public void Send_Req_Explore_Farm_Start(long lExploreUID, byte byRegType, byte byExplore_FarmType, byte byExplore_FarmTime, byte byDeckType, List<DeckSlot> lstDeckSlot)
        {
            // Registers an exploration dispatch. It sends the exploration UID, registration type,
            // farm type and duration along with a deck under RMI 5040.
            SendLogMessage("Req_Explore_Farm_Start 전송");
            Req_Explore_Farm_Start sData = new Req_Explore_Farm_Start();
            // The parameter lExploreUID fills the body field lExplore_UID.
            sData.lExplore_UID = lExploreUID;
            sData.byRegType = byRegType;
            sData.byExplore_FarmType = byExplore_FarmType;
            sData.byExplore_FarmTime = byExplore_FarmTime;
            sData.byDeckType = byDeckType;
            sData.lstDeckSlot = new List<DeckSlot>();
            // The deck slot list is again the caller's own object, not a copy.
            sData.lstDeckSlot = lstDeckSlot;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5040;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Explore_Farm_Start(HostID.HostID_Server, rmiContext, Hd, sData);

            Message message = new Message();
            RmiID rmiID = (RmiID)5040;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, sData);
            NetGS.instance.Process_Enqueue(message, (int)rmiID);
        }

        public void Recv_Rpy_Explore_Farm_Start(Rpy_Explore_Farm_Start rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Explore_Farm_Start  처리시작");

            FuncRecvCommon(Hd, iPacketID);


            // 에러 메세지
            if (rpy.byRet == (byte)Explore_Return.SUCCESS)
            {
                // Camera touch is switched off while Info_Manager applies the dispatch and
                // switched back on right after. Any touch input during that update is blocked.
                Util.SetCameraTouch(false);
                Info_Manager.instance.Recv_Rpy_Explore_Farm_Start(rpy);
                Util.SetCameraTouch(true);
                return;
            }

            // Failure codes go to ErrorMessage_Explore, which may forward them to the common or
            // deck mappers.
            ErrorMessage_Explore(rpy.byRet);
        }
        #endregion

        #region Rpy_Explore_My_Farm_State (나의_파견탐험_현황)
        /// <summary>
        /// Requests the player's current exploration dispatch status, with an empty body under RMI
        /// 5041.
        /// </summary>
        public void Send_Req_Explore_My_Farm_State()
        {
            SendLogMessage("Req_Explore_My_Farm_State전송");
            Req_Explore_My_Farm_State sData = new Req_Explore_My_Farm_State();


            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = 0;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5041;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Explore_My_Farm_State(HostID.HostID_Server, rmiContext, Hd, sData);

            Message message = new Message();
            RmiID rmiID = (RmiID)5041;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            // As in every sender here, the body follows the header in the queued message, matching
            // the order of the proxy arguments.
            MyMarshaler.Write(message, sData);
            NetGS.instance.Process_Enqueue(message, (int)rmiID);
        }
        #endregion
    }
}
