/*
 * Client-side request and reply handlers for guild management, in-app billing, events, time sync,
 * arena rank, quests, a cookie check and the shop list, all inside the NetManager_GS singleton.
 * Each Send_ method fills a request struct and a _CommonHeader, sends them to the server through
 * NetGS's proxy, and usually also marshals the same header and struct into a message that
 * NetGS.Process_Enqueue receives under the same RMI id. Each Recv_ handler first runs
 * FuncRecvCommon on the reply header. On a success code it passes the reply to Info_Manager;
 * otherwise it calls one of the ErrorMessage_ mappers, which turn result codes into string-table
 * keys shown in a simple message box. Some replies start further requests, such as the guild list,
 * mission list, friend list or a cookie answer.
 */
using UnityEngine;
using System;
using BrivaFen;
using ML.InAppBilling;
using System.Security;
using DG.Tweening;

namespace BrivaFen
{
	public partial class NetManager_GS : Singleton<NetManager_GS>
	{
		#region Guild
		
        /// <summary>
        /// Handles the reply to leaving a guild. On success it updates local guild state through
        /// Info_Manager and then asks for the first guild-list page (page 0), so the list shown no
        /// longer reflects the old membership.
        /// </summary>
        public void Recv_Rpy_Guild_Quit(Rpy_Guild_Quit rpy, _CommonHeader Hd, int iPacketID)
        {

            SendLogMessage("Recv_Rpy_Guild_Join  처리시작");
            // Common reply handling runs before the result is checked, so it happens for failed
            // replies as well as successful ones.
            FuncRecvCommon(Hd, iPacketID);


            //디비 에러시
            if (rpy.byRet == (int)e_NET_ERROR_CODE.SUCCESS)
            {
                // Local state changes only after the server reports SUCCESS, and the list request
                // waits until after that update.
                Info_Manager.instance.Recv_Rpy_Guild_Quit(rpy);

                //길드 리스트 갱신
                Send_Req_Guild_List(0);
            }
            else
            {
                // Any code other than SUCCESS goes to the guild error mapper, which picks a
                // message key and may itself send a follow-up request.
                ErrorMessage_Guild(rpy.byRet);
            }

        }
        /// <summary>
        /// Sends one guild management action. byManageType picks the action, and iManageVal and
        /// szNotice carry its arguments. The target member goes into the request's lUserNo field.
        /// The reply arrives in Recv_Rpy_Guild_Manage.
        /// </summary>
        public void Send_Req_Guild_Manage(long lGuildNo, byte byManageType, long lMemberUserNo, int iManageVal, string szNotice)
        {
            SendLogMessage("Send_Req_Guild_Manage  전송");

            Req_Guild_Manage sData = new Req_Guild_Manage();


            sData.lGuildNo = lGuildNo;
            sData.byManageType = byManageType;
            // The parameter named lMemberUserNo is written to the field named lUserNo, so it
            // identifies the member being managed.
            sData.lUserNo = lMemberUserNo;
            sData.iManageVal = iManageVal;
            sData.strGuildNotice = szNotice;

            //공통 해더.
            _CommonHeader Hd = new _CommonHeader();
            // The device type is always sent as AOS, whatever platform the client is running on.
            Hd.byPhone = (byte)e_DEVICE_TYPE.AOS;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            // The last login time is read from the user data in Info_Manager, so the user must be
            // loaded before any send in this file runs.
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            // The send time is the local clock as a Unix timestamp, made by
            // TimeManager.DateTimeToUnixTimestamp from DateTime.Now.
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());

            // iRmiNo repeats the request's RMI id inside the header, and the direct-processing
            // copy below is tagged with the same id.
            Hd.iRmiNo = (int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Guild_Manage;
            // Each send takes a fresh sequence number from NetGS, so each request carries its own
            // iSeqNo.
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            // Shared pre-send bookkeeping runs after the header is complete and before anything is
            // sent.
            FuncSendCommon();

            // Guild and billing requests use the encrypted context from GetRmiContextEncrypt in
            // Secured mode. The event, quest, shop and sync requests further down use
            // ReliableSend.
            Nettention.Proud.RmiContext encryptedSecuredFast = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.Secured);
            // The request goes to the server host through the generated client-to-server proxy,
            // with both the header and the payload.
            NetGS.instance.m_c2sProxy.P_Req_Guild_Manage(Nettention.Proud.HostID.HostID_Server, encryptedSecuredFast, Hd, sData);

            //직접처리
            Nettention.Proud.Message msgDirect = new Nettention.Proud.Message();
            // The same request is serialized a second time: first the RMI id, then the header,
            // then the payload, each written by MyMarshaler. Process_Enqueue receives this message
            // with the same id as an int.
            Nettention.Proud.RmiID SendRmiID = (Nettention.Proud.RmiID)((int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Guild_Manage);
            // The order of these writes sets the message layout, so whatever reads the message
            // back from the queue has to read id, header and payload in this same order.
            msgDirect.Write(SendRmiID);
            MyMarshaler.Write(msgDirect, Hd);
            MyMarshaler.Write(msgDirect, sData);
            NetGS.instance.Process_Enqueue(msgDirect, (int)SendRmiID);

        }     
        /// <summary>
        /// Handles the guild management reply. On success it hands the reply and this manager to
        /// Info_Manager, so the info layer can call back into the network layer, for example to
        /// send more requests.
        /// </summary>
        public void Recv_Rpy_Guild_Manage(Rpy_Guild_Manage rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Guild_Manage  처리시작");
            FuncRecvCommon(Hd, iPacketID);


            //디비 에러시
            if (rpy.byRet == (int)e_NET_ERROR_CODE.SUCCESS)
            {
                Info_Manager.instance.Recv_Rpy_Guild_Manage(rpy, this);
            }
            else
            {
                ErrorMessage_Guild(rpy.byRet);
            }
        }
        /// <summary>
        /// Requests a donation to the given guild, where byDonateType selects the kind of donation.
        /// The log line is the same text that Send_Req_Guild_Manage writes.
        /// </summary>
        public void Send_Req_Guild_Donate(long lGuildNo, byte byDonateType)
        {
            SendLogMessage("Send_Req_Guild_Manage  전송");

            Req_Guild_Donate sData = new Req_Guild_Donate();


            sData.lGuildNo = lGuildNo;
            sData.byDonateType = byDonateType;

            //공통 해더.
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)e_DEVICE_TYPE.AOS;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());

            Hd.iRmiNo = (int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Guild_Donate;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            Nettention.Proud.RmiContext encryptedSecuredFast = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.Secured);
            // Same send pattern as the manage request: encrypted proxy call first, then the
            // direct-processing copy.
            NetGS.instance.m_c2sProxy.P_Req_Guild_Donate(Nettention.Proud.HostID.HostID_Server, encryptedSecuredFast, Hd, sData);

            //직접처리
            Nettention.Proud.Message msgDirect = new Nettention.Proud.Message();
            Nettention.Proud.RmiID SendRmiID = (Nettention.Proud.RmiID)((int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Guild_Donate);
            msgDirect.Write(SendRmiID);
            MyMarshaler.Write(msgDirect, Hd);
            MyMarshaler.Write(msgDirect, sData);
            NetGS.instance.Process_Enqueue(msgDirect, (int)SendRmiID);

        }
        /// <summary>
        /// Handles the donation reply. Local guild data changes only on SUCCESS. A shortage of
        /// coins maps to the Toast62 key in ErrorMessage_Guild.
        /// </summary>
        public void Recv_Rpy_Guild_Donate(Rpy_Guild_Donate rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Guild_Donate  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            //디비 에러시
            if (rpy.byRet == (int)e_NET_ERROR_CODE.SUCCESS)
            {
                Info_Manager.instance.Recv_Rpy_Guild_Donate(rpy);
            }
            else
            {
                ErrorMessage_Guild(rpy.byRet);
            }

        }
        /// <summary>
        /// Asks the server to level up the player's guild. Only the level type is sent; no guild
        /// number is included, unlike the manage and donate requests.
        /// </summary>
        public void Send_Req_Guild_Levelup(byte byLeveType)
        {
            SendLogMessage("Send_Req_Guild_Levelup  전송");

            Req_Guild_Levelup sData = new Req_Guild_Levelup();


            // The parameter byLeveType is copied into the request's byLevelType field.
            sData.byLevelType = byLeveType;


            //공통 해더.
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)e_DEVICE_TYPE.AOS;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());

            Hd.iRmiNo = (int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Guild_Levelup;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            Nettention.Proud.RmiContext encryptedSecuredFast = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.Secured);
            NetGS.instance.m_c2sProxy.P_Req_Guild_Levelup(Nettention.Proud.HostID.HostID_Server, encryptedSecuredFast, Hd, sData);

            //직접처리
            Nettention.Proud.Message msgDirect = new Nettention.Proud.Message();
            Nettention.Proud.RmiID SendRmiID = (Nettention.Proud.RmiID)((int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Guild_Levelup);
            msgDirect.Write(SendRmiID);
            MyMarshaler.Write(msgDirect, Hd);
            MyMarshaler.Write(msgDirect, sData);
            NetGS.instance.Process_Enqueue(msgDirect, (int)SendRmiID);

        }
        /// <summary>
        /// Handles the level-up reply and passes it to Info_Manager only when the result is
        /// SUCCESS.
        /// </summary>
        public void Recv_Rpy_Guild_Levelup(Rpy_Guild_Levelup rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Guild_Levelup  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            //디비 에러시
            if (rpy.byRet == (int)e_NET_ERROR_CODE.SUCCESS)
            {
                Info_Manager.instance.Recv_Rpy_Guild_Levelup(rpy);
            }
            else
            {
                ErrorMessage_Guild(rpy.byRet);
            }

        }
        /// <summary>
        /// Asks for one page of the guild log, with iPage sent as iPageCurCnt. The log line uses
        /// the level-up text.
        /// </summary>
        public void Send_Req_Guild_Log(int iPage)
        {
            SendLogMessage("Send_Req_Guild_Levelup  전송");

            Req_Guild_Log sData = new Req_Guild_Log();


            // The page value is passed through as given; this method does not clamp it or check
            // its range.
            sData.iPageCurCnt = iPage;


            //공통 해더.
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)e_DEVICE_TYPE.AOS;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());

            Hd.iRmiNo = (int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Guild_Log;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            Nettention.Proud.RmiContext encryptedSecuredFast = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.Secured);
            NetGS.instance.m_c2sProxy.P_Req_Guild_Log(Nettention.Proud.HostID.HostID_Server, encryptedSecuredFast, Hd, sData);

            //직접처리
            Nettention.Proud.Message msgDirect = new Nettention.Proud.Message();
            Nettention.Proud.RmiID SendRmiID = (Nettention.Proud.RmiID)((int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Guild_Log);
            msgDirect.Write(SendRmiID);
            MyMarshaler.Write(msgDirect, Hd);
            MyMarshaler.Write(msgDirect, sData);
            NetGS.instance.Process_Enqueue(msgDirect, (int)SendRmiID);

        }
        /// <summary>
        /// Handles a guild log page. Like the manage reply, it passes this manager along so the
        /// info layer can ask for more pages.
        /// </summary>
        public void Recv_Rpy_Guild_Log(Rpy_Guild_Log rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Guild_Levelup  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            //디비 에러시
            if (rpy.byRet == (int)e_NET_ERROR_CODE.SUCCESS)
            {
                Info_Manager.instance.Recv_Rpy_Guild_Log(rpy, this);
            }
            else
            {
                ErrorMessage_Guild(rpy.byRet);
            }

        }
        /// <summary>
        /// Asks for the guild activity list with an empty payload; the header alone identifies the
        /// request.
        /// </summary>
        public void Send_Req_Guild_Activity_List()
        {
            SendLogMessage("Send_Req_Guild_Activity_List  전송");

            Req_Guild_Activity_List sData = new Req_Guild_Activity_List();


            //공통 해더.
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)e_DEVICE_TYPE.AOS;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());

            Hd.iRmiNo = (int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Guild_Activity_List;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            Nettention.Proud.RmiContext encryptedSecuredFast = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.Secured);
            NetGS.instance.m_c2sProxy.P_Req_Guild_Activity_List(Nettention.Proud.HostID.HostID_Server, encryptedSecuredFast, Hd, sData);

            //직접처리
            Nettention.Proud.Message msgDirect = new Nettention.Proud.Message();
            Nettention.Proud.RmiID SendRmiID = (Nettention.Proud.RmiID)((int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Guild_Activity_List);
            msgDirect.Write(SendRmiID);
            MyMarshaler.Write(msgDirect, Hd);
            MyMarshaler.Write(msgDirect, sData);
            NetGS.instance.Process_Enqueue(msgDirect, (int)SendRmiID);

        }
        /// <summary>
        /// Handles the guild activity list reply, and sends failures through the guild error
        /// mapper.
        /// </summary>
        public void Recv_Rpy_Guild_Activity_List(Rpy_Guild_Activity_List rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Guild_Activity_List  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            //디비 에러시
            if (rpy.byRet == (int)e_NET_ERROR_CODE.SUCCESS)
            {
                Info_Manager.instance.Recv_Rpy_Guild_Activity_List(rpy);
            }
            else
            {
                ErrorMessage_Guild(rpy.byRet);
            }

        }
        /// <summary>
        /// Turns a guild result code into a string-table key and shows it in a simple box. Codes
        /// from 100 up to but not including 119 go to the common mapper and return early: for
        /// example 105 goes to ErrorMessage_Common, while 119 falls into the guild switch.
        /// </summary>
        public void ErrorMessage_Guild(byte byRet)
        {
            //From NetworkMessage
            if (byRet >= 100 && byRet < 119)
            {
                // The return stops a second popup from the guild switch below.
                ErrorMessage_Common(byRet);
                return;
            }
            //From SRTableNet.xlsx -> Guild
            string MsgStr = "NetworkMsg30"; //Popup12
            // The byte is cast to e_NET_ERROR_Guild. Any value with no case here, including codes
            // below 100, ends in the default and shows Popup12.
            switch ((e_NET_ERROR_Guild)byRet)
            {
                // Each case only picks a message key. The trailing text notes what the key says.
                case e_NET_ERROR_Guild.Request_Fail: { MsgStr = "Popup12"; }break;//IDS_Popup12	네트워크에 접속할 수 없습니다. 다시 시도해 주세요.
                case e_NET_ERROR_Guild.Common_GuildRegister_Account: { MsgStr = "NetworkMsg305"; }break;//IDS_NetworkMsg305	길드원 전체 계정 수준이 길드 가입 조건여서 가입 불가
                case e_NET_ERROR_Guild.Common_GuildRegister_Pledge: { MsgStr = "NetworkMsg296"; }break;//IDS_NetworkMsg296	라이엇 인증을 받지 않은 서전트가 포함돼 있어서 길드 가입 불가
                case e_NET_ERROR_Guild.GuildRegister_Apply_MemberMax: { MsgStr = "NetworkMsg261"; }break;//IDS_NetworkMsg261	길드에 등록할 수 있는 서전트 수를 초과해서 길드 가입 불가
                case e_NET_ERROR_Guild.GuildRegisterCancel_Apply_NoRegister: { MsgStr = "Toast46"; }break;//IDS_Toast46	길드원 가입 신청 취소
                case e_NET_ERROR_Guild.Guild_Get_NoGuild: { MsgStr = "NetworkMsg262"; }break;//IDS_NetworkMsg262	해당 길드가 존재하지 않음
                case e_NET_ERROR_Guild.Common_Name_AlreadyUse: { MsgStr = "NetworkMsg263"; }break;//IDS_NetworkMsg263	이미 사용중인 길드 이름
                case e_NET_ERROR_Guild.GuildCreation_MaxOver: { MsgStr = "NetworkMsg264"; }break;//IDS_NetworkMsg264	이미 관리하는 길드가 있을 경우 길드 생성 불가
                case e_NET_ERROR_Guild.GuildCreation_GuildMark_NotEnough: { MsgStr = "NetworkMsg265"; }break;//IDS_NetworkMsg265	길드 생성에 필요한 길드 마크 보유량 부족
                // No-data also sends a request to refresh the player's own guild info, so local
                // guild state can catch up with the server while the message is shown.
                case e_NET_ERROR_Guild.Common_NoData: { MsgStr = "NetworkMsg266"; Send_Req_Guild_My_Guild_Info(); }break;//IDS_NetworkMsg266	해당 데이터가 없을 경우
                case e_NET_ERROR_Guild.GuildRegisterCancel_Member_NoRegister: { MsgStr = "NetworkMsg267"; }break;//IDS_NetworkMsg267	해당 길드의 길드원이 아닌 경우 길드원 강퇴 및 탈퇴 불가
                case e_NET_ERROR_Guild.GuildManage_MemberNotExist: { MsgStr = "NetworkMsg268"; }break;//IDS_NetworkMsg268	대상 길드원이 해당 길드에 존재하지 않을 경우
                // A missing-permission result also refreshes the player's own guild info, because
                // the player's rank in the guild may have changed on the server.
                case e_NET_ERROR_Guild.GuildManage_NoAuthority: { MsgStr = "NetworkMsg269"; Send_Req_Guild_My_Guild_Info(); }break;//IDS_NetworkMsg269	권한이 없으므로 해당 길드원 관리 불가
                case e_NET_ERROR_Guild.GuildQuit_CannotLeaveGuildMaster: { MsgStr = "NetworkMsg270"; }break;//IDS_NetworkMsg270	길드 마스터는 탈퇴 불가
                case e_NET_ERROR_Guild.GuildDonate_Gold_NotEnough: { MsgStr = "Toast62"; }break;//IDS_Toast62	기부 가능한 코인이 부족
                case e_NET_ERROR_Guild.Common_ContentsLock: { MsgStr = "NetworkMsg272"; }break;//IDS_NetworkMsg272	해당 일자에는 인기투표 참여 불가
                case e_NET_ERROR_Guild.DBError_GuildUpdate_GuildDonate: { MsgStr = "NetworkMsg273"; }break;//IDS_NetworkMsg273	길드 기부 갱신 실패
                case e_NET_ERROR_Guild.DBError_GuildUpdate_GuildMemberPoint: { MsgStr = "NetworkMsg274"; }break;//IDS_NetworkMsg274	길드원 포인트 갱신 실패
                // The name-change diamond shortage uses a Guild key rather than a NetworkMsg key.
                case e_NET_ERROR_Guild.GuildName_Change_DiamondNone: { MsgStr = "Guild14"; }break;
                case e_NET_ERROR_Guild.Contents_OpenLevel_Insufficient: { MsgStr = "NetworkMsg373"; }break;//IDS_OpenLevel_Insufficient 길드 활동은 Lv.10 이후 활성화됩니다.
                // This guild-name error reuses a key from another screen's table.
                case e_NET_ERROR_Guild.GuildCreate_NameHighWord: { MsgStr = "SummonerSelect5"; }break;//IDS_GuildCreate_NameHighWord 계정명에 부적절한 단어가 있습니다. 다시 입력해 주세요.
                case e_NET_ERROR_Guild.Invitation_MaxOver: { MsgStr = "NetworkMsg399"; }break; //IDS_NetworkMsg399 초대가능 인원을 초과하여 초대할 수 없습니다.
                case e_NET_ERROR_Guild.Invitation_AlreadyInvited: { MsgStr = "NetworkMsg400"; }break; //IDS_NetworkMsg400 이미 초대된 길드원입니다.
                case e_NET_ERROR_Guild.Invitation_GuildMember: { MsgStr = "NetworkMsg401"; }break; //IDS_NetworkMsg401 이미 해당 길드에 길드원으로 등록되어 있습니다.

                // Result codes not listed above all show the network-failure popup.
                default: { MsgStr = "Popup12"; }break; //IDS_Popup12	네트워크에 접속할 수 없습니다. 다시 시도해 주세요.            
            }

            // Only one box opens per call, using the key the switch picked.
            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, MsgStr);
        }
		
        /// <summary>
        /// Starts a purchase by asking the server to check the product PID first. The store
        /// purchase itself begins only in Recv_Rpy_Billing_Check after the server approves.
        /// </summary>
        public void Send_Req_Billing_Check(int iProductPID)
        {
            SendLogMessage("Send_Req_Billing_Check  전송");

            Req_Billing_Check sData = new Req_Billing_Check();

            sData.iProductPID = iProductPID;

            //공통 해더.
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)e_DEVICE_TYPE.AOS;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());

            Hd.iRmiNo = (int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Billing_Check;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            Nettention.Proud.RmiContext encryptedSecuredFast = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.Secured);
            NetGS.instance.m_c2sProxy.P_Req_Billing_Check(Nettention.Proud.HostID.HostID_Server, encryptedSecuredFast, Hd, sData);

            //직접처리
            Nettention.Proud.Message msgDirect = new Nettention.Proud.Message();
            Nettention.Proud.RmiID SendRmiID = (Nettention.Proud.RmiID)((int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Billing_Check);
            msgDirect.Write(SendRmiID);
            MyMarshaler.Write(msgDirect, Hd);
            MyMarshaler.Write(msgDirect, sData);
            NetGS.instance.Process_Enqueue(msgDirect, (int)SendRmiID);

        }

        /// <summary>
        /// On approval it reads the pending purchase from static Info_User fields. Those must be
        /// set before Send_Req_Billing_Check is called, because this handler does not get them from
        /// the reply.
        /// </summary>
        public void Recv_Rpy_Billing_Check(Rpy_Billing_Check rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Billing_Check  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            //디비 에러시
            if (rpy.byRet == (int)e_NET_ERROR_CODE.SUCCESS)
            {
                {
                    // CashPID is read here only for the debug log below.
                    int CashPID = Info_User.BuyCashPID;
                    byte SlotIndex = Info_User.SlotIndex;

                    Debug.Log("Recv_Rpy_Billing_Check() -> CashPID: " + CashPID);

                    // The purchase is started with the slot index and the developer payload the
                    // server returned, so the payload comes from this reply.
                    IABManager.instance.PurchaseProduct(SlotIndex, rpy.szDevelopPayload);
                }
            }
            else
            {
                // A refused check opens the billing error box, and no purchase is started.
                ErrorMessage_Billing(rpy.byRet);
            }
        }

        /// <summary>
        /// Sends the store receipt fields for server-side checking. The store type is cast to a
        /// byte, and the order id, package name, product id, purchase time, state, token and
        /// payload are passed through unchanged.
        /// </summary>
        public void Send_Req_Verify_Receipt(Def.ESTORE_TYPE eStoreType, int iProductPID,
            string szOrderID, string szPackageName, string szProductID, long lPurchaseTime,
            int iPurchaseState, string szPurchaseToken, string szDevelopPayload)
        {
            SendLogMessage("Send_Req_Verify_Receipt  전송");

            Req_Verify_Receipt sData = new Req_Verify_Receipt();

            // ESTORE_TYPE is narrowed to a byte, so its values must fit in 0 to 255.
            sData.byStoreType = (byte)eStoreType;
            sData.iProductPID = iProductPID;
            sData.szOrderID = szOrderID;
            sData.szProductID = szProductID;
            sData.iPurchaseState = iPurchaseState;
            sData.lPurchaseTime = lPurchaseTime;
            sData.szPackageName = szPackageName;
            sData.szPurchaseToken = szPurchaseToken;
            sData.szDevelopPayload = szDevelopPayload;

            //공통 해더.
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)e_DEVICE_TYPE.AOS;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());

            Hd.iRmiNo = (int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Verify_Receipt;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            Nettention.Proud.RmiContext encryptedSecuredFast = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.Secured);
            NetGS.instance.m_c2sProxy.P_Req_Verify_Receipt(Nettention.Proud.HostID.HostID_Server, encryptedSecuredFast, Hd, sData);

            //직접처리
            Nettention.Proud.Message msgDirect = new Nettention.Proud.Message();
            Nettention.Proud.RmiID SendRmiID = (Nettention.Proud.RmiID)((int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Verify_Receipt);
            msgDirect.Write(SendRmiID);
            MyMarshaler.Write(msgDirect, Hd);
            MyMarshaler.Write(msgDirect, sData);
            NetGS.instance.Process_Enqueue(msgDirect, (int)SendRmiID);
        }

        /// <summary>
        /// Handles the receipt check. Unlike the other replies, the result is the int field iRet.
        /// Success updates user data through Info_Manager; failure opens the billing error box.
        /// </summary>
        public void Recv_Rpy_Verify_Receipt(Rpy_Verify_Receipt rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Verify_Receipt  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            //디비 에러시
            if (rpy.iRet == (int)e_NET_ERROR_CODE.SUCCESS)
            {
                Info_Manager.instance.Recv_Rpy_Verify_Receipt(rpy);
            }
            else
            {
                ErrorMessage_Billing(rpy.iRet);
            }

            //결제완료
            IABManager.instance.ConsumeProductFormPID(rpy.iProductPID);
        }

        /// <summary>
        /// Maps a purchase result to a message key. It takes an int because receipt replies carry
        /// int codes. Values from 100 to 118 are cast to byte for the common mapper, which is
        /// lossless in that range.
        /// </summary>
        public void ErrorMessage_Billing(int iRet)
        {
            //From NetworkMessage
            if (iRet >= 100 && iRet < 119)
            {
                ErrorMessage_Common((byte)iRet);
                return;
            }

            string MsgStr = "NetworkMsg30"; //Popup12
            // The int is cast to e_NET_ERROR_PURCHASE. Codes with no case fall to the default,
            // NetworkMsg30.
            switch ((e_NET_ERROR_PURCHASE)iRet)
            {
                // This is e_NET_ERROR_PURCHASE.Success, which is a different enum from the
                // e_NET_ERROR_CODE.SUCCESS the callers test, so it is reached only when iRet is
                // not the general success value but matches this purchase value.
                case e_NET_ERROR_PURCHASE.Success: { MsgStr = "NetworkMsg347"; }break;//IDS_NetworkMsg347	서버의 '결제확인', 이미 과거에 받았던 결제영수증 끈질기게 보내오는 경우   
                case e_NET_ERROR_PURCHASE.NotAllow: { MsgStr = "NetworkMsg349"; }break;//IDS_NetworkMsg349

			    case e_NET_ERROR_PURCHASE.OverPrice :	//PACKET_RESULT_CODE_RECEIPT_TOO_OVER_PRICE : 200여만원이 넘는 결제는 거부합니다.
				{
				    MsgStr = "NetworkMsg350";//IDS_NetworkMsg350	200여만원이 넘는 결제를 할 수 없습니다//
				    break;
                }

                // PurchaseTokenCheckFail uses NetworkMsg365, the same key that ErrorMessage_Event
                // uses for Period_ConditionNot.
                case e_NET_ERROR_PURCHASE.PurchaseTokenCheckFail: { MsgStr = "NetworkMsg365"; }break;//결제 권한 확인 실패

                case e_NET_ERROR_PURCHASE.BattlePassNotEnough: { MsgStr = "NetworkMsg385"; }break; //IDS_NetworkMsg385	전리품보급획득 전리품을 수령할 수 없습니다.

                case e_NET_ERROR_PURCHASE.MonthlyPackage_NotQualified: { MsgStr = "NetworkMsg393"; }break; //IDS_NetworkMsg393	프로 패키지 구매 자격이 충족되지 않음(등급 조건)

                default: { MsgStr = "NetworkMsg30"; }break;//IDS_NetworkMsg30	결제내역 확인에 실패하였습니다.
            }

            // One box opens per call, just as in the guild mapper.
            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, MsgStr);
        }
		
        /// <summary>
        /// Asks for the event list with an empty payload over the reliable, unencrypted context.
        /// The reply goes to Recv_Rpy_Event_List.
        /// </summary>
        public void Send_Req_Event_List()
        {
            SendLogMessage("Send_Req_Event_List  전송");

            Req_Event_List sData = new Req_Event_List();
            //공통 해더.
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)e_DEVICE_TYPE.AOS;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());

            Hd.iRmiNo = (int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Event_List;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            NetGS.instance.m_c2sProxy.P_Req_Event_List(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, Hd, sData);

            //직접처리
            Nettention.Proud.Message msgDirect = new Nettention.Proud.Message();
            Nettention.Proud.RmiID SendRmiID = (Nettention.Proud.RmiID)((int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Event_List);
            msgDirect.Write(SendRmiID);
            MyMarshaler.Write(msgDirect, Hd);
            MyMarshaler.Write(msgDirect, sData);
            NetGS.instance.Process_Enqueue(msgDirect, (int)SendRmiID);
        }

        /// <summary>
        /// Handles the event list. On success it stores the events. During a scene change it then
        /// chains a request for all missions, so the mission list always loads after the events.
        /// </summary>
        public void Recv_Rpy_Event_List(Rpy_Event_List rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Event_List  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            //디비 에러시
            if (rpy.byRet == (int)e_NET_ERROR_CODE.SUCCESS)
            {
                Info_Manager.instance.Recv_Rpy_Event_List(rpy);


                // m_bSceneChange is shared with Recv_Rpy_Quest_Info, which uses it to chain the
                // friend-list request in the same way.
                if (m_bSceneChange == true)
                {
                    Send_Req_MissionList(Info_Mission.EMISSION_TYPE.MISSION_TYPE_ALL);
                }
            }
            else
            {
                ErrorMessage_Event(rpy.byRet);
            }
        }
                
        /// <summary>
        /// Reports that the player has read the given event PID.
        /// </summary>
        public void Send_Req_Event_Read(int iEvent_PID)
        {
            SendLogMessage("Send_Req_Event_Read  전송");

            Req_Event_Read sData = new Req_Event_Read();
            sData.iPID = iEvent_PID;
            //공통 해더.
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)e_DEVICE_TYPE.AOS;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());

            Hd.iRmiNo = (int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Event_Read;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            NetGS.instance.m_c2sProxy.P_Req_Event_Read(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, Hd, sData);

            //직접처리
            Nettention.Proud.Message msgDirect = new Nettention.Proud.Message();
            Nettention.Proud.RmiID SendRmiID = (Nettention.Proud.RmiID)((int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Event_Read);
            msgDirect.Write(SendRmiID);
            MyMarshaler.Write(msgDirect, Hd);
            MyMarshaler.Write(msgDirect, sData);
            NetGS.instance.Process_Enqueue(msgDirect, (int)SendRmiID);
        }

        /// <summary>
        /// Handles the read reply. Failures go through the event error mapper.
        /// </summary>
        public void Recv_Rpy_Event_Read(Rpy_Event_Read rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Event_Read  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            //디비 에러시
            if (rpy.byRet == (int)e_NET_ERROR_CODE.SUCCESS)
            {
                Info_Manager.instance.Recv_Rpy_Event_Read(rpy);
            }
            else
            {
                ErrorMessage_Event(rpy.byRet);
            }
        }

        /// <summary>
        /// Claims one reward from an event. bySubType_Index picks the reward entry, and the server
        /// rejects a bad type or number with Reward_Type_Wrong or Reward_Num_Wrong. The log line
        /// uses the read-request text.
        /// </summary>
        public void Send_Req_Event_Reward(int iEvent_PID, byte bySubType_Index)
        {
            SendLogMessage("Send_Req_Event_Read  전송");

            Req_Event_Reward sData = new Req_Event_Reward();
            sData.iPID = iEvent_PID;
            sData.bySubType_Index = bySubType_Index;
            //공통 해더.
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)e_DEVICE_TYPE.AOS;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());

            Hd.iRmiNo = (int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Event_Reward;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            NetGS.instance.m_c2sProxy.P_Req_Event_Reward(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, Hd, sData);

            //직접처리
            Nettention.Proud.Message msgDirect = new Nettention.Proud.Message();
            Nettention.Proud.RmiID SendRmiID = (Nettention.Proud.RmiID)((int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Event_Reward);
            msgDirect.Write(SendRmiID);
            MyMarshaler.Write(msgDirect, Hd);
            MyMarshaler.Write(msgDirect, sData);
            NetGS.instance.Process_Enqueue(msgDirect, (int)SendRmiID);
        }

        /// <summary>
        /// Handles the reward reply. Only SUCCESS changes local state through Info_Manager.
        /// </summary>
        public void Recv_Rpy_Event_Reward(Rpy_Event_Reward rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Event_Reward  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            //디비 에러시
            if (rpy.byRet == (int)e_NET_ERROR_CODE.SUCCESS)
            {
                Info_Manager.instance.Recv_Rpy_Event_Reward(rpy);
            }
            else
            {
                ErrorMessage_Event(rpy.byRet);
            }
        }


        /// <summary>
        /// Maps event result codes to message keys, with the same 100 to 118 handoff to the common
        /// mapper as the guild one. Several codes share a key: DBError_EventComplete and
        /// DupReceiveEvent both show NetworkMsg359.
        /// </summary>
        public void ErrorMessage_Event(byte byRet)
        {
            //From NetworkMessage
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }
            string MsgStr = "NetworkMsg30"; //Popup12
            switch ((e_NET_ERROR_Event)byRet)
            {
                case e_NET_ERROR_Event.Request_Fail: { MsgStr = "Popup12"; }break;//네트워크에 접속할 수 없습니다. 다시 시도해 주세요.
                case e_NET_ERROR_Event.Event_PID_NotFound: { MsgStr = "NetworkMsg92"; }break;//IDS_NetworkMsg92	이벤트 데이터가 확인되지 않음.
                case e_NET_ERROR_Event.DBError_EventComplete: { MsgStr = "NetworkMsg359"; }break;//IDS_NetworkMsg359	DB오류, 이벤트 보상 받기 오류
                case e_NET_ERROR_Event.DupReceiveEvent:       { MsgStr = "NetworkMsg359"; }break;//IDS_NetworkMsg359	DB오류, 이벤트 보상 받기 오류
                case e_NET_ERROR_Event.DBError_EventNotExist: { MsgStr = "NetworkMsg360"; }break;//IDS_NetworkMsg360	이벤트 데이터가 존재하지 않음                
                case e_NET_ERROR_Event.Reward_Type_Wrong:     { MsgStr = "NetworkMsg361"; }break;//IDS_NetworkMsg361	이벤트 보상 보드가 맞지 않음
                case e_NET_ERROR_Event.Reward_Num_Wrong:      { MsgStr = "NetworkMsg362"; }break;//IDS_NetworkMsg362	이벤트 보상 번호가 맞지 않음
                case e_NET_ERROR_Event.Reward_FreeItem_Wrong: { MsgStr = "NetworkMsg363"; }break;//IDS_NetworkMsg363	이벤트 보상 중 무료 보상이 맞지 않음
                case e_NET_ERROR_Event.Reward_PurchaseItem_Wrong: { MsgStr = "NetworkMsg364"; }break;//IDS_NetworkMsg364	이벤트 보상 중 결재 보상이 맞지 않음
                case e_NET_ERROR_Event.Period_ConditionNot:    { MsgStr = "NetworkMsg365"; }break;//IDS_NetworkMsg365	이벤트 보상 아이템을 받을 수 있는 조건이 되지 않음. 이유는 꽝을 뽑아서 불가능. 이런 오류가 발생하는 경우 클라이언트에서 이벤트 보상 불가 버튼 처리 필요

                case e_NET_ERROR_Event.Event_GiftCoupon_AlreadyUse:    { MsgStr = "Popup70"; }break;//IDS_Popup70	기프트 코드를 이미 한 차례 사용했습니다. 해당 코드의 기간은 만료되었습니다.

                // Unlisted event codes show the network-failure popup.
                default: { MsgStr = "Popup12"; }break; 
            }
                        
            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, MsgStr);
        }


        /// <summary>
        /// Sends a sync request of the given type over ReliableSend. It skips FuncSendCommon, and
        /// the reply handler reads only the accumulated time.
        /// </summary>
        public void Send_Req_C2S_Sync(byte bySyncType) // 접속 중 실시간 시간 동기화 요청, 누적 접속 시간
        {
            SendLogMessage("Send_Req_C2S_Sunc  전송");

            Req_C2S_Sync sData = new Req_C2S_Sync();
            sData.bySyncType = bySyncType;
            //공통 해더.
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)e_DEVICE_TYPE.AOS;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());

            Hd.iRmiNo = (int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_C2S_Sync;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();

            // The proxy send uses a header with a fresh sequence number, just like the other
            // requests.
            NetGS.instance.m_c2sProxy.P_Req_C2S_Sync(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, Hd, sData);

            //직접처리
            Nettention.Proud.Message msgDirect = new Nettention.Proud.Message();
            Nettention.Proud.RmiID SendRmiID = (Nettention.Proud.RmiID)((int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_C2S_Sync);
            msgDirect.Write(SendRmiID);
            MyMarshaler.Write(msgDirect, Hd);
            MyMarshaler.Write(msgDirect, sData);
            NetGS.instance.Process_Enqueue(msgDirect, (int)SendRmiID);
        }

        /// <summary>
        /// Stores the accumulated time from the reply before common reply handling runs, which is
        /// the reverse of the order used by the other handlers. The reply has no result-code check.
        /// </summary>
        public void Recv_Rpy_C2S_Sync(Rpy_C2S_Sync rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_C2S_Sync  처리시작");

            Info_Manager.instance.User.SetAccure_Time(rpy.iAccureTime);

            FuncRecvCommon(Hd, iPacketID);
        }

        // (1512) 랭킹 요청 //

        public void Recv_Rpy_Arena_My_Info_Redis(Rpy_Arena_My_Info_Redis rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Arena_My_Info_Redis 처리시작");

            // Runs common reply handling; this handler has no success or error branch.
            FuncRecvCommon(Hd, iPacketID);

            // The rank is stored only when it is positive, so a rank of 0 or below leaves the
            // stored arena info as it was.
            if (rpy.tArena_Redis_Rank.lRank > 0)
            {
                Info_Manager.instance.Recv_Rpy_Arena_My_Info_Redis(rpy);
            }

        }
        // (1514)챔피언요새 매칭 성공시 상대 정보 수신 //
        public void Recv_Rpy_Arena_MatchUserList_Redis(Rpy_Arena_MatchUserList_Redis rpy, _CommonHeader Hd, int iPacketID)
        {
            // Handles the match opponent list with common reply handling only; nothing from the
            // reply is stored here.
            SendLogMessage("Recv_Rpy_Arena_MatchUserList_Redis 처리시작");

            FuncRecvCommon(Hd, iPacketID);
        }
        
        /// <summary>
        /// Asks for quest info with an empty payload. The reply goes to Recv_Rpy_Quest_Info.
        /// </summary>
        public void Send_Req_Quest_Info()
        {
            SendLogMessage("Send_Req_Quest_Info  전송");

            Req_Quest_Info sData = new Req_Quest_Info();
            //공통 해더.
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)e_DEVICE_TYPE.AOS;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());

            Hd.iRmiNo = (int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Quest_Info ;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            NetGS.instance.m_c2sProxy.P_Req_Quest_Info(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, Hd, sData);
            //직접처리
            Nettention.Proud.Message msgDirect = new Nettention.Proud.Message();
            Nettention.Proud.RmiID SendRmiID = (Nettention.Proud.RmiID)((int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Quest_Info);
            msgDirect.Write(SendRmiID);
            MyMarshaler.Write(msgDirect, Hd);
            MyMarshaler.Write(msgDirect, sData);
            NetGS.instance.Process_Enqueue(msgDirect, (int)SendRmiID);

        }

        /// <summary>
        /// Handles quest info with no result-code check. During a scene change it first sends the
        /// request for the full friend list, then passes the quest data and the scene-change flag
        /// to the quest info.
        /// </summary>
        public void Recv_Rpy_Quest_Info(Rpy_Quest_Info rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Quest_Info  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (m_bSceneChange == true)
            {
                // The friend-list request is sent before the quest data is applied, so the two
                // requests overlap.
                Send_Req_Friend_My_List((int)Def.e_FRIEND_REQ_503_TYPE_GET_LIST.e_EQ_503_TYPE_GET_LIST_ALL);
            }
            // The flag is passed along so quest handling can tell a scene-change load from an
            // ordinary refresh.
            Info_Manager.instance.Quest.Recv_Rpy_Quest_Info(rpy, m_bSceneChange);
        }

        // Req_Check_XignCode
        public void Send_Req_Check_XignCode(string strCookie)
        {
            // Sends the cookie string back to the server. This request goes only through the
            // proxy, with no direct-processing copy and no FuncSendCommon call.
            SendLogMessage("Send_Req_Check_XignCode  전송");

            Req_Check_XignCode sData = new Req_Check_XignCode();
            sData.strCookie = strCookie;

            //공통 해더.
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)e_DEVICE_TYPE.AOS;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());

            Hd.iRmiNo = (int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_Check_XignCode;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();

            NetGS.instance.m_c2sProxy.P_Req_Check_XignCode(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, Hd, sData);
        }

        // Rpy_Check_XignCode
        public void Recv_Rpy_Check_XignCode(Rpy_Check_XignCode rpy, _CommonHeader Hd, int iPacketID)
        {
            // The server's reply carries a seed. The cookie worked out from it is sent straight
            // back, so each reply of this kind triggers one new request.
            SendLogMessage("Recv_Rpy_Check_XignCode  처리시작");

            FuncRecvCommon(Hd, iPacketID);

            // GameManager.GetXignCodeCookie turns the seed into the cookie string that is sent
            // below.
            string strCookieResult = GameManager.GetXignCodeCookie(rpy.strSeed);
            Send_Req_Check_XignCode(strCookieResult);
        }

        //상점정보 요청
        public void Send_MainShopList_Info()
        {
            // Asks for the main shop list with an empty payload over the reliable context.
            SendLogMessage("Send_MainShopList_Info  전송");

            Req_MainShop_List sData = new Req_MainShop_List();
            //공통 해더.
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)e_DEVICE_TYPE.AOS;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());

            Hd.iRmiNo = (int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_MainShop_List;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            NetGS.instance.m_c2sProxy.P_Req_MainShop_List(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, Hd, sData);

            //직접처리
            Nettention.Proud.Message msgDirect = new Nettention.Proud.Message();
            Nettention.Proud.RmiID SendRmiID = (Nettention.Proud.RmiID)((int)e_eRmiDefine_C2S_REQ_REPLY.e_C2S_Req_MainShop_List);
            msgDirect.Write(SendRmiID);
            MyMarshaler.Write(msgDirect, Hd);
            MyMarshaler.Write(msgDirect, sData);
            NetGS.instance.Process_Enqueue(msgDirect, (int)SendRmiID);
        }


        //상점정보
        public void Recv_Rpy_MainShop_List_Info(Rpy_MainShop_List rpy, _CommonHeader Hd, int iPacketID)
        {
            // Handles the shop list. On success Info_Manager stores it; failures go to
            // ErrorMessage_Market rather than to the mappers in this region.
            SendLogMessage("Recv_Rpy_MainShop_List  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            //디비 에러시
            if (rpy.byRet == (int)e_NET_ERROR_CODE.SUCCESS)
            {
                Info_Manager.instance.Recv_Rpy_MainShop_List_Info(rpy);
            }
            else
            {
                ErrorMessage_Market(rpy.byRet);
            }
        }
		#endregion

	}
}
