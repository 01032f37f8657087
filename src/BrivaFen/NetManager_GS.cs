/*
 * Runs the client side of the game-server session: member check, account creation, login, card
 * list loading, game start, chat and server notices, plus mapping server result codes to messages
 * and tearing sessions down. Each Send_ method fills a request body and a _CommonHeader with
 * channel, version, timestamps, an RMI number and a sequence number, then calls FuncSendCommon. It
 * sends the request through NetGS's proxy and also hands an identically marshalled Message to
 * NetGS.Process_Enqueue. Each Recv_ handler calls FuncRecvCommon, treats byRet 1 as success,
 * passes the data to Info_Manager and chains the next request. The login chain runs member check,
 * then login or the new-user prologue, then card list pages, then inventory, steered by the shared
 * flags m_bLogin, m_bRpyNewMemberCheck, m_bRpyUserCreate and m_bSceneChange.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;
using System.Text;

namespace BrivaFen
{
    public partial class NetManager_GS : Singleton<NetManager_GS>
    {
        public List<string> Unit_Item_Msg_List = new List<string>();

        /// <summary>
        /// Start and end stamps for a packet timing measurement; both come from local DateTime.Now
        /// through the two setters below and are only compared with each other in
        /// GetPacketTimeSpan.
        /// </summary>
        public DateTime iPacketStartTime;
        public DateTime iPacketEndTime;

        /// <summary>
        /// Channel number copied into iChannelNo_CS of every _CommonHeader built in this class.
        /// </summary>
        public int m_iChannel;

        /// <summary>
        /// Becomes true after a successful login reply and stays true until GameLogout;
        /// Recv_Rpy_Login reads it to tell a reconnect from a first login, and
        /// Recv_Rpy_Member_Check uses it to spot a drop that happened before login finished.
        /// </summary>
        public bool m_bLogin = false;
        /// <summary>
        /// Login type of the most recent member check; Send_Req_Login reuses it so a later login
        /// carries the same type without the caller passing it again.
        /// </summary>
        public byte m_byLoginType_Last_Req_Member_Check = 0;

        /// <summary>
        /// When true, a new-account member check reply switches to the prologue scene; GameLogout
        /// sets it back to true.
        /// </summary>
        public bool m_bSceneChange = true;
        /// <summary>
        /// Set when a member check reports a new account (byRet 22); a second such reply while it
        /// is set counts as a reconnect and only flushes pending packets.
        /// </summary>
        public bool m_bRpyNewMemberCheck = false;
        /// <summary>
        /// Set when user creation succeeds; together with m_bRpyNewMemberCheck and a false m_bLogin
        /// it marks a new user who created an account but dropped before logging in.
        /// </summary>
        public bool m_bRpyUserCreate = false;

        public bool isPacketSend;

        public List<SPacketTime> lst_PacketTime = new List<SPacketTime>();

        public NetManager_GS()
        {
            // The log file is opened only when the test setting asks for it; SendLogMessage and
            // SendLogErrorMessage call CLogFile.WriteLog whether or not it was opened.
            if (Info_Manager.instance.Test.bUse_Logfile == true)
            {
                CLogFile.Open("check");
            }

            lst_PacketTime.Clear();
        }

        #region PacketStartTimeCheck
        public void SetPacketStartTime()
        {
            iPacketStartTime = DateTime.Now;
        }

        public void SetPacketEndTime()
        {
            iPacketEndTime = DateTime.Now;
        }

        /// <summary>
        /// Returns end minus start in whole milliseconds, truncated by the long cast; a start and
        /// end 1.2504 seconds apart give 1250. If the end stamp is older than the start the result
        /// is negative, and with neither stamp set both are DateTime.MinValue and the result is 0.
        /// </summary>
        public long GetPacketTimeSpan()
        {
            TimeSpan ts = iPacketEndTime - iPacketStartTime;
            return (long)ts.TotalMilliseconds;
        }
        #endregion

        public void SendLogErrorMessage(string szLog)
        {
            // The Unity console gets the error only in development builds, but the log file gets
            // it in every build.
            if (Debug.isDebugBuild)
            {
                Debug.LogError(szLog);
            }
            CLogFile.WriteLog(szLog);
        }

        public void SendLogMessage(string szLog)
        {
            CLogFile.WriteLog(szLog);
        }
               
        /// <summary>
        /// 연결끊기.
        /// </summary>
        public void NetDisconnect(bool bServerKick = true)
        {
            // Tears down every server connection: GS and CS are disconnected and reinitialized
            // inline, while AS, CHS and LS go through their own NetDisconnect. bServerKick is
            // stored on GS and CS before their Disconnect calls and forwarded to the other three;
            // Send_Req_Member_Check later sets the GS and CS flags back to false.
            NetGS.instance.bServerKick = bServerKick;
            NetGS.instance.m_client.Disconnect();
            NetGS.instance.NetInit();

            NetCS.instance.bServerKick = bServerKick;
            NetCS.instance.m_client.Disconnect();
            NetCS.instance.NetInit();

            NetAS.instance.NetDisconnect(bServerKick);
            NetCHS.instance.NetDisconnect(bServerKick);
            NetLS.instance.NetDisconnect(bServerKick);
        }
        /// <summary>
        /// 로그아웃
        /// </summary>
        public void GameLogout(bool bServerKick)
        {
            // Pending GS messages are cleared before disconnecting. Every session flag then
            // returns to its startup value, so the next member check and login run as a first
            // login: m_bLogin false, m_bSceneChange true and both new-user flags false.
            NetGS.instance.NetMsg_Clear();
            NetDisconnect(bServerKick);
            m_bLogin = false;
            m_bSceneChange = true;
            m_bRpyNewMemberCheck = false;
            m_bRpyUserCreate = false;
            NetManager_CHS.instance.LoginResult = string.Empty;
            // The AS connection step goes back to ESTEP_NONE along with the cleared login status
            // text.
            NetAS.instance.eServerConnect_Step = ESERVER_CONNECT_STEP.ESTEP_NONE;
        }

        public void NetDisconnect_For_ReConnect()
        {
            // Prepares GS and CS for reconnection rather than shutdown. The event sinks are reset
            // and the connect times are recorded as DateTime ticks (100-nanosecond units). Unlike
            // NetDisconnect, there is no NetInit call, bServerKick keeps its value, and AS, CHS
            // and LS are not touched.
            NetGS.instance.m_eventSink.Init();
            // Only GS has its connect retry counter zeroed; nothing here resets a counter on CS.
            NetGS.instance.iConnectTryCnt = 0;
            NetGS.instance.m_client.Disconnect();
            NetGS.instance.time_connect = System.DateTime.Now.Ticks;

            NetCS.instance.m_eventSink.Init();
            NetCS.instance.m_client.Disconnect();
            NetCS.instance.time_connect = System.DateTime.Now.Ticks;
        }

        #region etc
        /// <summary>
        /// 프록시전용 ('var' 형식의 인수는 두 개 이상의 인터페이스 유형으로 암시적으로 변환할 수 있습니다) 오류방지용.
        /// </summary>
        /// <param name="enc"></param>
        /// <returns></returns>
        public RmiContext GetRmiContextEncrypt(EncryptMode enc)
        {
            RmiContext rmiContext;
            rmiContext = new RmiContext();
            rmiContext.encryptMode = enc;
            return rmiContext;
        }
        #endregion

        public void Send_Ntf_Chat(string str)
        {
            // The server gets one string with the sender's nickname already prefixed; nickname
            // Player1 and text hi become "Player1 : hi".
            string szNickName = Info_Manager.instance.User.sUser.strNickName + " : " + str;

            bool bRet = false;
            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);

            //------------------------------------------------전송·수신------------------------------------------------//
            bRet = NetGS.instance.m_c2sProxy.Ntf_Chat(HostID.HostID_Server, rmiContext, szNickName);

            // Unlike the request methods below, this method queues the message for NetGS only when
            // the proxy call reports failure; the queued copy uses RMI number 5001 and the same
            // composed string.
            if (bRet == false)
            {
                Message msg = new Message();
                RmiID rmiID = (RmiID)5001;
                msg.Write(rmiID);
                Marshaler.Write(msg, szNickName);
                NetGS.instance.Process_Enqueue(msg, (int)rmiID);
            }           
        }

        public void Recv_Ntf_Notice(Ntf_Notice rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Ntf_Notice처리시작");
            // FuncRecvCommon runs before the notice type is read, so it also runs for type 18,
            // which returns before logging or showing anything.
            FuncRecvCommon(Hd, iPacketID);

            // szLog starts empty, so each += below just takes the looked-up text. szCaption is
            // what the message box finally receives; every listed type sets it, and unlisted types
            // keep NetworkMsg30.
            string szLog = string.Empty;
            string szCaption = "NetworkMsg30";

            switch (rpy.byNoticeType)
            {
                case 1:            //운영자
                    szCaption = "NetworkMsg8";
                    szLog += Info_Manager.instance.String.GetString(szCaption);
                    break;
                case 2:               //공지사항
                    szCaption = "NetworkMsg9";
                    szLog += Info_Manager.instance.String.GetString(szCaption);
                    break;
                case 4:    //준비시간 
                    szCaption = "NetworkMsg331";
                    szLog += Info_Manager.instance.String.GetString(szCaption);
                    break;
                case 5:       //접속불가시간
                    szCaption = "NetworkMsg331";   //접속불가 수정.
                    szLog += Info_Manager.instance.String.GetString(szCaption);
                    break;
                case 9:              //신규기능
                    szCaption = "NetworkMsg10";
                    szLog += Info_Manager.instance.String.GetString(szCaption);
                    break;
                case 10:         //의미없는 글
                    szCaption = "NetworkMsg11";
                    szLog += Info_Manager.instance.String.GetString(szCaption);
                    break;
                case 11:     //유해성 채팅 메세지
                    szCaption = "NetworkMsg12";
                    szLog += Info_Manager.instance.String.GetString(szCaption);
                    break;
                case 12:          //유저 어뷰징
                    szCaption = "NetworkMsg13";
                    szLog += Info_Manager.instance.String.GetString(szCaption);
                    break;
                case 13:       //카카오 친구 초대
                    szCaption = "NetworkMsg14";
                    szLog += Info_Manager.instance.String.GetString(szCaption);
                    break;
                case 14:            //다른 기기 사용으로 중복 접속
                    szCaption = "NetworkMsg15";
                    szLog += Info_Manager.instance.String.GetString(szCaption);
                    break;
                case 15:     //게임 데이터 점검에 의한 재접속.
                    szCaption = "NetworkMsg367";
                    // Types 15 and 19 build a composite key such as NetworkMsg367+code:15, look it
                    // up, then replace szCaption with the looked-up text, so the box gets text
                    // rather than a key. Type 21 builds the same kind of key but leaves szCaption
                    // as the key.
                    szCaption += "+code:" + rpy.byNoticeType.ToString() + string.Empty;
                    szLog += Info_Manager.instance.String.GetString(szCaption);
                    szCaption = szLog;
                    break;
                case 16:          //서버점검
                    szCaption = "NetworkMsg30";
                    szLog += Info_Manager.instance.String.GetString(szCaption);
                    break;
                case 20:            //길드 해산
                    szCaption = "Toast90";
                    szLog += Info_Manager.instance.String.GetString(szCaption);                    
                    // A guild-disband notice also closes the current screen when a PanelManager
                    // exists. The popup call stack is popped if UI_PopupManager reports one;
                    // otherwise the panel stack is popped.
                    PanelManager pm = MonoSingleton<PanelManager>.instance;
                    if (pm != null)
                    {
                        if (UI_PopupManager.instance.CheckCallStack().Equals(true))
                        {
                            UI_PopupManager.instance.PopCallStack();
                        }
                        else
                        {
                            pm.PopPanelStack();
                        }
                    }
                    break;
                case 21:
                    szCaption = "NetworkMsg367";
                    szCaption += "+code:" + rpy.byNoticeType.ToString() + string.Empty;
                    szLog += Info_Manager.instance.String.GetString(szCaption);
                    break;
                case 19:
                    szCaption = "NetworkMsg367";
                    szCaption += "+code:" + rpy.byNoticeType.ToString() + string.Empty;
                    szLog += Info_Manager.instance.String.GetString(szCaption);
                    szCaption = szLog;
                    break;
                case 18:
                    // Type 18 is dropped entirely: no log line, no box and no disconnect, even if
                    // byIsClose is set.
                    return;
                default:
                    // Unlisted types log a fixed text and keep NetworkMsg30 as the caption.
                    szLog += "알림";
                    break;
            }

            SendLogMessage(szLog);
           
            // A byIsClose of 1 disconnects every server with the kick flag set and then opens the
            // quit box. Any other value leaves the connection up and shows a plain box with the
            // same caption.
            if (rpy.byIsClose == 1)
            {
                //연결종료.
                NetDisconnect(true);
                SendLogMessage("GS,Notice 종료");
                //메세지 상자 뜨고, 강제 종료.
                GameManager.instance.OpenMsgBoxNetworkErrorQuit(szCaption);   
            }
            else
            {
                //연결유지.
                UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, szCaption);
            }
        }

        public void Recv_Ntf_Chat(string str)
        {
            // Incoming chat text goes to the chatting store, with false as the second argument.
            Info_Manager.instance.Chatting.PushMessage(str, false);
        }
               
        #region 공통_에러계산_네트워크

        /// <summary>
        /// Maps the shared result codes 100 to 118, which the login, user-create and game mappers
        /// forward here, to string keys and shows them in a plain box without disconnecting. Codes
        /// 101 to 109 use composite keys that join an item or unit name with NetworkMsg388, and any
        /// code outside the listed range falls to Popup12. The log file records the key, not the
        /// displayed text.
        /// </summary>
        public void ErrorMessage_Common(byte byRet)
        {
            string szError = "NetworkMsg30";

            switch (byRet)
            {
                case 100:
                    szError = "NetworkMsg388";
                    break;
                case 101:
                    szError = "Item_Name1+NetworkMsg388";
                    break;
                case 102:
                    szError = "Item_Name2+NetworkMsg388";
                    break;
                case 103:
                    szError = "Item_Name3+NetworkMsg388";
                    break;
                case 104:
                    szError = "Item_Name4+NetworkMsg388";
                    break;
                case 105:
                    szError = "Item_Name5+NetworkMsg388";
                    break;
                case 106:
                    szError = "Item_Name7+NetworkMsg388";
                    break;
                case 107:
                    szError = "Item_Name8+NetworkMsg388";
                    break;
                case 108:
                    szError = "Item_Name190+NetworkMsg388";
                    break;
                case 109:
                    szError = "Unit8+NetworkMsg388";
                    break;
                case 110:
                    szError = "Toast64";
                    break;
                case 111:
                    szError = "Toast52";
                    break;
                case 112:
                    szError = "NetworkMsg99";
                    break;
                case 113:
                    szError = "NetworkMsg100";
                    break;
                case 114:
                    szError = "Toast62";
                    break;
                case 115:
                    szError = "NetworkMsg295";
                    break;
                case 116:
                    szError = "NetworkMsg152";
                    break;
                case 117:
                    szError = "Toast57";
                    break;
                case 118:
                    szError = "NetworkMsg79";
                    break;
                default:
                    szError = "Popup12";
                    break;
            }

            SendLogMessage(szError);//로그파일에도 기록 보존.

            //에러창 오픈.
            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, szError);
        }

        #endregion

        #region 멤버체크
        /// <summary>
        /// Starts the login chain, and the reply arrives in Recv_Rpy_Member_Check. The user ID
        /// travels in strLoginToken. The GS and CS kick flags are cleared first, undoing a true
        /// that NetDisconnect or GameLogout may have stored.
        /// </summary>
        public void Send_Req_Member_Check(byte byLoginType, byte byUserType, string strUserID)
        {
            SendLogMessage("Send_Req_Member_Check   전송," + "byLoginType:" + byLoginType.ToString() + ", byUserType: " + byUserType.ToString() + ", CountryCode: " + Info_Manager.instance.User.sUser.strMyCountryCode);
            NetGS.instance.bServerKick = false;
            NetCS.instance.bServerKick = false;

            Req_Member_Check Rpy = new Req_Member_Check();
            Rpy.byLoginType = byLoginType;
            Rpy.byUserType = byUserType;
            Rpy.strLoginToken = strUserID;

            m_byLoginType_Last_Req_Member_Check = byLoginType; //재접속을 대비해서 로그인타입 저장해놓는다.
            
            _CommonHeader CH = new _CommonHeader();
            // This header and the user-create header put the platform enum, cast to byte, in
            // byPhone; the login, card list and game start headers send 0.
            CH.byPhone = (byte)Application.platform;
            CH.iLoginVersion = (int)AppCommon.iLoginVersion;
            CH.iChannelNo_CS = (int)m_iChannel;
            CH.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            CH.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());   // 패켓 전송 시간
            // 5090 appears three times in this method: as CH.iRmiNo, as the RmiID written into the
            // queued Message, and as the enqueue key. The same pattern holds for 5091, 5002, 5003
            // and 5004 below.
            CH.iRmiNo = 5090;
            CH.iSeqNo = NetGS.instance.GetSeqNo();

            // FuncSendCommon runs after the header is filled and before the proxy call, in every
            // Send_ method here.
            FuncSendCommon();

            //------------------------------------------------전송·수신------------------------------------------------//
            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Member_Check(HostID.HostID_Server, rmiContext, CH, Rpy);
           
            // After the proxy send, a copy is marshalled in the order RMI number, header, body and
            // given to NetGS.Process_Enqueue whether or not the proxy call succeeded. The
            // reconnect paths in the handlers call Process_SendPacket.
            Message msg = new Message();
            RmiID rmiID = (RmiID)5090;
            msg.Write(rmiID);
            MyMarshaler.Write(msg, CH);
            MyMarshaler.Write(msg, Rpy);
            NetGS.instance.Process_Enqueue(msg, (int)rmiID);

            //새계정생성 트래킹.
            MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(MonoSingleton<IGAW_Manager>.instance.igaworksKey.newUserSessionKeys.ServerSelect);
        }

        public void Recv_Rpy_Member_Check(Rpy_Member_Check rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Member_Check  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            //튜토리얼 스킵 여부.
            Info_Manager.instance.User.bTutoSkip = Convert.ToBoolean(rpy.bySkipTuto);

            //새계정생성 트래킹.
            MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(MonoSingleton<IGAW_Manager>.instance.igaworksKey.newUserSessionKeys.MemberCheck);

            // A byRet of 1 means the account exists and normally leads to Send_Req_Login. A byRet
            // of 22 means a new account and leads to the prologue. Any other value goes to
            // ErrorMessage_Login, which disconnects and opens the quit box.
            if (rpy.byRet == 1)
            {
                //기가입된 계정.
                SendLogMessage("Recv_Rpy_Member_Check -> (아이디있음)Send_Req_Login()");
                Info_Manager.instance.Recv_Rpy_Member_CheckSucc(rpy);
                
                //튜토리얼 다끝내고 한번 호출됐던 상황에서 다시 호출되면 문제발생 방지.
                if (m_bRpyNewMemberCheck == true && m_bRpyUserCreate == true && m_bLogin == false )
                {
                    //Bug_5306 튜토리얼 중간에 exit_game 으로 종료시킬때 간헐적으로 서버에서 아이디 있음으로 여전히 답을 줄때가 있다.
                    //이때 대응 로직 추가. 이런경우에는 Send_Req_Login(); 보낼필요 없고 서버로 넘어가지 않고 클라이언트에서 블럭밑작업
                    SendLogMessage("### 튜토리얼중 끊긴후 재접속성공 -> 신규유저(m_bRpyNewMemberCheck == true)이고, 유저생성성공후(m_bRpyUserCreate== true), 연결끊겨서 재접속성공함, Send_Req_Login()보내지 않는다.(m_bLogin==false이므로 아직 로긴전이다.)" + Info_Manager.instance.User.sUser.strUserID + ", strUserID :" + rpy.strUserID );
                    // Reached only when a new user created an account but the session dropped
                    // before login. Pending packets are flushed and the handler returns, so no
                    // Send_Req_Login is issued from this reply.
                    NetGS.instance.Process_SendPacket();
                    return;
                }
                
                //접속시도.
                Send_Req_Login();
            }
            else if (rpy.byRet == 22)
            {
                SendLogMessage("Recv_Rpy_Member_Check -> (새 계정생성)Send_Req_User_Create(), Info_Manager_strID:" + Info_Manager.instance.User.sUser.strUserID + ", strUserID :" + rpy.strUserID );
                Info_Manager.instance.Recv_Rpy_FirstMember_CheckSucc(rpy);
                
                //신규계정이고 다른 유저생성 창에서 끊겨서 재접속 성공했음.
                if (m_bRpyNewMemberCheck == true) 
                {
                    SendLogMessage("### 유저생성창에서 끊김후 재접속성공 -> 신규유저(m_bRpyNewMemberCheck == true)답받은후, 연결끊겨서 재접속성공함" + Info_Manager.instance.User.sUser.strUserID + ", strUserID :" + rpy.strUserID);
                    // A second new-account reply while m_bRpyNewMemberCheck is already set counts
                    // as a reconnect from the user-create screen. Only pending packets are
                    // flushed, and the scene is not changed again.
                    NetGS.instance.Process_SendPacket();
                    return;
                }

                // On the first-time path, GS is marked as a first login and the new-member flag is
                // set, so the check above catches any repeat of this reply.
                NetGS.instance.bFirstLogin = true;
                SendLogMessage("gs,최초로그인 bFirstLogin true!");
                m_bRpyNewMemberCheck = true; //튜토리얼 다끝내고 한번 호출될 수 있도록 하기 위해.
                // The profile start and the prologue transition both need m_bSceneChange to be
                // true; when it is false, the flags are still set but the scene stays.
                if (m_bSceneChange == true)
                {
                    GameManager.StartProfile();
                    SR_SceneManager.instance.ChangeSceneToPrologue();//최초의 스토리씬 대사가 아닌 타이틀 대사창으로 씬전환.
                }
            }
            else
            {
                ErrorMessage_Login((byte)rpy.byRet);
            }
        }
        #endregion

        #region 유저생성
        /// <summary>
        /// Sends the new-account request with RMI number 5091, and the reply arrives in
        /// Recv_Rpy_User_Create. iSummonerPID goes out as iCardPID.
        /// </summary>
        public void Send_Req_User_Create(string szUserID, string szNickName, string szPassword, int iSummonerPID)
        {
            SendLogMessage("Send_Req_User_Create   전송");
            Req_User_Create Rpy = new Req_User_Create();
            Rpy.strUserID = szUserID;
            Rpy.strNickName = szNickName;
            Rpy.strUserPassword = szPassword;
            Rpy.iCardPID = iSummonerPID;
                        
            _CommonHeader CH = new _CommonHeader();
            CH.byPhone = (byte)Application.platform;
            CH.iLoginVersion = (int)AppCommon.iLoginVersion;
            CH.iChannelNo_CS = (int)m_iChannel;
            CH.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            CH.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());   // 패켓 전송 시간
            CH.iRmiNo = 5091;
            CH.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            //------------------------------------------------전송·수신------------------------------------------------//
            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_User_Create(HostID.HostID_Server, rmiContext, CH, Rpy);

            Message msg = new Message();
            RmiID rmiID = (RmiID)5091;
            msg.Write(rmiID);
            MyMarshaler.Write(msg, CH);
            MyMarshaler.Write(msg, Rpy);
            NetGS.instance.Process_Enqueue(msg, (int)rmiID);
        }

        public void ErrorMessage_User_Create(byte byRet)
        {
            // Codes 100 to 118 are passed to the shared mapper; for example, 105 shows
            // Item_Name5+NetworkMsg388, while 19 shows NetworkMsg24 from the switch below. Unlike
            // ErrorMessage_Login, nothing in this method disconnects.
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string szError = "NetworkMsg30";

            switch (byRet)
            {
                case 0:
                    szError = "Popup12";    //서버오류(종료시킴)
                    break;
                case 5:
                    szError = "NetworkMsg16";//중복 ID.
                    break;
                case 24:
                    szError = "NetworkMsg334";//아이디 생성 규칙 위반.
                    break;
                case 18:
                    szError = "SummonerSelect5"; //서버 유저수 초과.
                    break;
                case 19:
                    szError = "NetworkMsg24"; //중복된 닉네임
                    break;
                case 20:
                    szError = "NetworkMsg28"; //닉네임 생성 규칙 위반.
                    break;
                case 10:
                    szError = "NetworkMsg169"; //블락 발생(해킹)
                    break; 
                case 21:
                    szError = "NetworkMsg326"; //패스워드 생성 규칙 위반
                    break; 
                default:
                    szError = "Popup12";    //서버오류(종료시킴)
                    break;
            }

            SendLogMessage(szError);//로그파일에도 기록 보존.

            //에러창 오픈.
            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, szError);
        }

        public void Recv_Rpy_User_Create(Rpy_User_Create rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_User_Create  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            //새계정생성 트래킹.
            MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(MonoSingleton<IGAW_Manager>.instance.igaworksKey.newUserSessionKeys.NickCreate);

            // On success, the created user is stored and m_bRpyUserCreate is set;
            // Recv_Rpy_Member_Check later reads that flag to spot a new user who dropped before
            // logging in. This handler sends no follow-up request.
            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_User_Create(rpy);
                SendLogMessage("gs,user_create 성공!");
                m_bRpyUserCreate = true;
            }
            else
            {
                UI_SummonerSelect.instance.SetCreateFlag(false);//소환사 생성 다시 시도할 수 있게끔.
                ErrorMessage_User_Create((byte)rpy.byRet);
            }
        }
        #endregion

        #region 로그인

        public void ErrorMessage_Login(byte byRet)
        {
            // Login errors end the session: after mapping, all five server connections are dropped
            // with the kick flag and the quit box opens. Codes 100 to 118 are the exception,
            // because they go to ErrorMessage_Common, which only shows a box. Unlisted codes such
            // as 11, 14 or 22 map to NetworkMsg29.
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }
            
            string szError = "NetworkMsg30";

            switch (byRet)
            {
                case 0:
                    szError = "Popup12";    //서버오류(종료시킴)
                    break;
                case 5:
                    szError = "NetworkMsg16";//중복 ID.
                    break;
                case 6:
                    szError = "NetworkMsg17";
                    break;
                case 7:
                    szError = "NetworkMsg18"; //서버 유저수 초과.
                    break;
                case 8:
                    szError = "NetworkMsg19"; //중복된 닉네임
                    break;
                case 9:
                    szError = "NetworkMsg20"; //닉네임 생성 규칙 위반.
                    break;
                case 10:
                    szError = "NetworkMsg169"; //블락 발생(해킹)
                    break;
                case 12:
                    szError = "NetworkMsg23";//게임 데이터 사라짐(회원탈퇴)
                    break;
                case 13:
                    szError = "NetworkMsg24";//파라미터에 문제가 생겼다.
                    break;
                case 15:     
                    szError = "NetworkMsg8"; //클렌징된 경우 운영자 경고.
                    break;
                case 16:      
                    szError = "NetworkMsg9"; //클렌징된 경우 운영자 경고.
                    break;
                case 19:
                    szError = "NetworkMsg24";
                    break;
                case 20:
                    szError = "NetworkMsg28";//비정상 접근 UserType.
                    break;
                case 21:
                    szError = "NetworkMsg326";//패스워드 규칙 위반 
                    break;
                case 23:
                    szError = "NetworkMsg327";//탈퇴자 유저 입니다
                    break;
                case 17:
                    szError = "NetworkMsg328";//머지 작업중입니다.
                    break;
                case 18:
                    szError = "NetworkMsg329";
                    break;
                case 24:
                    szError = "NetworkMsg334";
                    break;
                default: 
                    szError = "NetworkMsg29";    //치명적인 에러
                    break;
            }

            SendLogMessage(szError);//로그파일에도 기록 보존.
            NetDisconnect(true);

            //메세지 상자 뜨고, 강제 종료.
            GameManager.instance.OpenMsgBoxNetworkErrorQuit(szError);   
        }

        #region 천마총전투력으로 인한 임시조치부분

        #region Calc_CheckSum
        /// <summary>
        /// Shifts left by one (doubling), multiplies by 1002 and integer-divides by 3: an input of
        /// 3 gives 6, then 6012, then 2004. An input whose intermediate product exceeds the int
        /// range wraps around in an unchecked context before the division.
        /// </summary>
        public int Calc_CheckSum(int iCheckSum)
        {
            int st = iCheckSum;
            st = st << 1;
            st *= 1002;
            st /= 3;
            return st;
        }
        #endregion

        #region GetCheckSum
        public void GetCheckSum(ref _CheckSum Checksum)
        {
            // The list created here is replaced at once by the list Info_Manager returns, so
            // lstCheckSum ends up as that returned list.
            Checksum.lstCheckSum = new List<SCheckSum>();
            Checksum.lstCheckSum = Info_Manager.instance.Get_CheckSum_List();
        }
        #endregion

        #endregion
        /// <summary>
        /// Runs the common send step and then opens the GS connection; this method sends no login
        /// packet.
        /// </summary>
        public void Send_Req_Login_Connect()
        {
            FuncSendCommon();

            NetGS.instance.ConnectGS();
        }
        /// <summary>
        /// Sends the login request with RMI number 5002. It carries the user ID stored in
        /// Info_Manager, an empty password, the login type saved by the last member check, and the
        /// checksum list from GetCheckSum as a third argument. The reply arrives in Recv_Rpy_Login.
        /// </summary>
        public void Send_Req_Login()
        {
            SendLogMessage("Send_Req_Login전송");
            Req_Login Rpy = new Req_Login();
            Rpy.strID = Info_Manager.instance.User.sUser.strUserID;
            Rpy.strPW = string.Empty;
            Rpy.byLoginType = m_byLoginType_Last_Req_Member_Check;

            _CommonHeader CH = new _CommonHeader();
            CH.byPhone = 0;
            CH.iLoginVersion = (int)AppCommon.iLoginVersion;
            CH.iChannelNo_CS = (int)m_iChannel;
            CH.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            // This timestamp takes DateTime.Now directly without ToLocalTime; since DateTime.Now
            // already has local kind, the value is the same as in the member check header.
            CH.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now); // 패켓 전송 시간
            CH.iRmiNo = 5002;
            CH.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            #region 천마총 전투력으로 인한 임시조치부분
            _CheckSum Checksum = new _CheckSum();
            GetCheckSum(ref Checksum);
            #endregion

            //------------------------------------------------전송·수신------------------------------------------------//
            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);

        #region 천마총 전투력으로 인한 임시조치부분
            // The queued copy writes the checksum after the header and body, matching the argument
            // order of the proxy call.
            NetGS.instance.m_c2sProxy.P_Req_Login(HostID.HostID_Server, rmiContext, CH, Rpy, Checksum);
            Message msg = new Message();
            RmiID rmiID = (RmiID)5002;
            msg.Write(rmiID);
            MyMarshaler.Write(msg, CH);
            MyMarshaler.Write(msg, Rpy);
            MyMarshaler.Write(msg, Checksum);
            NetGS.instance.Process_Enqueue(msg, (int)rmiID);
        #endregion

            //로그인 시도 트래킹.
            MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(MonoSingleton<IGAW_Manager>.instance.igaworksKey.newUserSessionKeys.LoginReq);
        }

        public void Recv_Rpy_Login(Rpy_Login rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Login처리시작, ## m_bLogin:" + m_bLogin.ToString());
            FuncRecvCommon(Hd, iPacketID);
            
            //로그인 시도 트래킹.
            MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(MonoSingleton<IGAW_Manager>.instance.igaworksKey.newUserSessionKeys.LoginOK);

            if (rpy.byRet == 1)
            {
                NetManager_CHS.instance.LoginResult = Info_Manager.instance.String.GetString("NetworkMsg4+NetworkMsg5");
                SendLogMessage(NetManager_CHS.instance.LoginResult);
                Info_Manager.instance.Recv_Rpy_Login(rpy);

                // m_bLogin is read here before it is set below. When it is false, the reply is a
                // first login and fetches the card list. When it is true, the reply is a
                // reconnect: queued packets are resent, the friend list is refreshed, and no
                // scene-changing request is sent.
                if (m_bLogin == true)
                {
                    //최초로그인이 아니라면... 재접속인 경우에는 카드리스트요청하지 않는다.
                    SendLogMessage("재접속인경우에는 카드리스트요청안한다.(씬전환방지)");
                    NetGS.instance.Process_SendPacket();//네트워크 끊겨서 send시도하지 못한 패킷 POP해서 재전송시도.
                    Send_Req_Friend_My_List(2);         //친구목록 갱신.
                }
                else
                {
                    //최초로그인함.
                    Send_Req_Card_List();
                }

                // m_bLogin is set only after the branch, so the reconnect test above sees the
                // value from before this reply.
                m_bLogin = true;
                // The status text was first set from a combined key and is now overwritten with
                // the NetworkMsg4 text; both values are logged.
                NetManager_CHS.instance.LoginResult = Info_Manager.instance.String.GetString("NetworkMsg4");
                SendLogMessage(NetManager_CHS.instance.LoginResult);
            }
            else
            {
                // Scene_Login.bLogining is cleared before ErrorMessage_Login disconnects and opens
                // the quit box.
                Scene_Login.bLogining = false;
                ErrorMessage_Login((byte)rpy.byRet);
            }
        }
        #endregion


        #region Card_List
        public void Send_Req_Card_List()
        {
            // The second step after a first login: requests the card list with RMI number 5003 and
            // an empty body, and sets the visible login status to the NetworkMsg330 text followed
            // by a period.
            SendLogMessage("Req_Card_List전송");
            string szSendRpyMsg = Info_Manager.instance.String.GetString("NetworkMsg330");
            NetManager_CHS.instance.LoginResult = szSendRpyMsg + ".";
            SendLogMessage(NetManager_CHS.instance.LoginResult);
          
            Req_Card_List Rpy;
            Rpy = new Req_Card_List();
            
            _CommonHeader CH = new _CommonHeader();
            CH.byPhone = 0;
            CH.iLoginVersion = (int)AppCommon.iLoginVersion;
            CH.iChannelNo_CS = (int)m_iChannel;
            CH.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            CH.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now); // 패켓 전송 시간
            CH.iRmiNo = 5003;
            CH.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            //------------------------------------------------전송·수신------------------------------------------------//
            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Card_List(HostID.HostID_Server, rmiContext, CH, Rpy);

            Message msg = new Message();
            RmiID rmiID = (RmiID)5003;
            msg.Write(rmiID);
            MyMarshaler.Write(msg, CH);
            MyMarshaler.Write(msg, Rpy);
            NetGS.instance.Process_Enqueue(msg, (int)rmiID);
        }

        public void Recv_Rpy_Card_List(Rpy_Card_List rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Rpy_Card_List처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                // 해당 패킷 첫번째 전송시에는 기존 리스트를 초기화 시켜줌.
                Info_Manager.instance.Recv_Rpy_Card_List(rpy);

                // Cards arrive in pages counted from zero, and only the last page triggers the
                // inventory request. With iPageMaxCnt 3, pages 0 and 1 are only stored, while page
                // 2 also calls Send_Req_Inventory. A reply with byRet other than 1 is neither
                // stored nor reported.
                if (rpy.iPageCurCnt == (rpy.iPageMaxCnt - 1))//마지막 페이지 일 때만 네트워크 초기 플로우 중단.
                {
                    Send_Req_Inventory();                   // 인벤 토리 받으러 가기.
                }
            }
        }
        #endregion
               
        #region For_Game

        public void ErrorMessage_Game(byte byRet)
        {
            // Game errors are forwarded in two ranges: 100 to 118 go to ErrorMessage_Common, and
            // 240 or above go to ErrorMessage_Deck_Set. The switch below has no default, so
            // unlisted codes such as 1, 6 or 26 keep NetworkMsg30. This mapper writes no log line
            // and does not disconnect.
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            if (byRet >= 240 )
            {
                ErrorMessage_Deck_Set(byRet);
                return;
            }

            string szError = "NetworkMsg30";

            switch (byRet)
            {               
                case 0:
                    szError = "NetworkMsg30";    //치명적인 에러.
                    break;
                case 2:
                    szError = "NetworkMsg31";  
                    break;
                case 3:
                    szError = "NetworkMsg32";
                    break;
                case 4:
                    szError = "Toast58";
                    break;
                case 5:
                    szError = "NetworkMsg34";
                    break;
                case 9:
                    szError = "NetworkMsg35";
                    break;
                case 10:
                    szError = "Toast26";
                    break;
                case 11:
                    szError = "NetworkMsg37";//블락 발생(해킹)
                    break;
                case 12:
                    szError = "NetworkMsg38";
                    break;
                case 13:
                    szError = "NetworkMsg39"; //게임 데이터 사라짐(회원탈퇴)
                    break;
                case 14:
                    szError = "NetworkMsg40"; //파라미터에 문제가 생겼다.
                    break;
                case 22:
                    szError = "NetworkMsg41"; //클렌징된 경우 운영자 경고.
                    break;
                case 15:
                    szError = "NetworkMsg42"; //경고  운영자경고
                    break;
                case 16:
                    szError = "NetworkMsg43"; //현재 서버와 연결이 끊겼습니다.( 현재 게임 진행 불가,접속가능) 
                    break;
                case 17:
                    szError = "NetworkMsg44"; //현재 서버와 연결이 끊겼습니다. 완전히 종료 후 다시 실행해주세요.
                    break;
                case 18:
                    szError = "NetworkMsg45"; //현재 서버와 연결이 끊겼습니다. 완전히 종료 후 다시 실행해주세요. + 제한시간
                    break;
                case 19:
                    szError = "NetworkMsg46"; //종료 후 다시 실행해주세요.
                    break;
                case 20:
                    szError = "NetworkMsg47"; //운영 점검 중
                    break;
                case 21:
                    szError = "NetworkMsg48"; //비정상 접근 UserType.
                    break;
                case 23:
                    szError = "NetworkMsg97";
                    break;
                case 24:
                    szError = "NetworkMsg97";
                    break;
                case 25:
                    szError = "NetworkMsg367";
                    break;
            }

            UI_PopupManager.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, szError);
        }

        #region Req_Game_Start
        /// <summary>
        /// Sends RMI number 5004 with the stage, mode, deck type and slots, friend user number and
        /// soldier UID. It attaches the same kind of checksum list that login sends, and the reply
        /// arrives in Recv_Rpy_Game_Start.
        /// </summary>
        public void Send_Req_Game_Start(byte byGame_Mode, int iStage_PID, byte byDeckType, List<DeckSlot> lstDeckSlot, long lFriendUserNo, long lSoldierUID)
        {
            SendLogMessage("Send_Req_Game_Start전송");
            Req_Game_Start Rpy;
            Rpy = new Req_Game_Start();
            Rpy.iStage_PID = iStage_PID;
            Rpy.byGame_Mode = byGame_Mode;
            Rpy.byDeckType = byDeckType;
            Rpy.lstDeckSlot = new List<DeckSlot>();
            Rpy.lstDeckSlot = lstDeckSlot;
            Rpy.lFriendUserNo = lFriendUserNo;
            Rpy.lSoldierUID = lSoldierUID;

            _CommonHeader CH = new _CommonHeader();
            CH.byPhone = 0;
            CH.iLoginVersion = (int)AppCommon.iLoginVersion;
            CH.iChannelNo_CS = (int)m_iChannel;
            CH.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            CH.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime()); // 패켓 전송 시간
            CH.iRmiNo = 5004;
            CH.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            #region 천마총 전투력으로 인한 임시조치부분
            _CheckSum Checksum = new _CheckSum();
            GetCheckSum(ref Checksum);
            #endregion

            //------------------------------------------------전송·수신------------------------------------------------//
            RmiContext rmiContext = GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);

            #region 천마총 전투력으로 인한 임시조치부분
            NetGS.instance.m_c2sProxy.P_Req_Game_Start(HostID.HostID_Server, rmiContext, CH, Rpy, Checksum);
            Message msg = new Message();
            RmiID rmiID = (RmiID)5004;
            msg.Write(rmiID);
            MyMarshaler.Write(msg, CH);
            MyMarshaler.Write(msg, Rpy);
            MyMarshaler.Write(msg, Checksum);
            NetGS.instance.Process_Enqueue(msg, (int)rmiID);
            #endregion
        }

        public void Recv_Rpy_Game_Start(Rpy_Game_Start rpy, _CommonHeader Hd, int iPacketID)
        {
            SendLogMessage("Recv_Rpy_Game_Start처리시작");
            FuncRecvCommon(Hd, iPacketID);

            // On success, camera touch is turned off before Info_Manager applies the reply. A log
            // line then records the server time, the next stamina time from the reply, the
            // remaining time string and the seconds until the stored refill time. Failures go to
            // ErrorMessage_Game, which shows a box without disconnecting.
            if (rpy.byRet == 1)
            {
                Util.SetCameraTouch(false);
                SendLogMessage("SR_Loading");
                Info_Manager.instance.Recv_Rpy_Game_Start(rpy);
                string str = "Rpy_Game_Start,스테미너,클라이언트 서버 시간:"
                                                + TimeManager.instance.dtServerTime.ToLongTimeString()
                                                + ", 다음충전시간:" + TimeManager.UNIXtoDateTime(rpy.IStamina_NextTime).ToLongTimeString()
                                                + ",남은시간:" + TimeManager.instance.GetTimeString(TimeWork.ETIME_KEY.STAMINA, TimeWork.ETIME_FORMAT.MM_SS)
                                                + ",  :" + (TimeManager.UNIXtoDateTime(Info_Manager.instance.User.GetStaminaRefillTimeValue()) - TimeManager.instance.dtServerTime).TotalSeconds + "초";
                SendLogMessage(str);
            }
            else
            {
                ErrorMessage_Game((byte)rpy.byRet);
            }
        }
        #endregion

        #region Get_DropListCheckSum
        /// <summary>
        /// Folds the reward list into one int. Starting at 1, each item multiplies by its PID and
        /// then integer-divides by its quantity plus one; at the end 1002 is added and the total is
        /// divided by 3. One item with PID 10 and quantity 4 gives 10, then 2, then 1004, then 334,
        /// and an empty list gives 1003 / 3 = 334.
        /// </summary>
        public int CalcGameDropListCheckSum(List<SReward_Item> lstReward)
        {
            int iCheckSum = 1;
            for (int i = 0; i < lstReward.Count; i++)
            {
                iCheckSum *= lstReward[i].iItem_PID;
                iCheckSum /= (lstReward[i].iItem_Qty + 1);
            }
            iCheckSum += 1002;
            iCheckSum /= 3;
            return iCheckSum;
        }
        #endregion
        #endregion

    }
}
