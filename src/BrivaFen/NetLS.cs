/*
 * Manages one Proud NetClient connection that fetches the game and chat server lists. Start builds
 * the client, its connection parameters, the proxy and stub, and the nested event sink. ConnectLS
 * runs guard checks and starts the Login coroutine. Login connects, polls the sink's flags for up
 * to 5 seconds, then sends the server-list request. The reply handler logs the lists, hands them
 * to NetManager_LS, asks NetManager_GS to log in on success, and sets m_bDisconnect so the next
 * Update tears the connection down. Update pumps FrameMove and, while still unconnected during the
 * NetAS login step, turns a 10-second silence into a quit or a retry dialog.
 */
using System;
using System.Collections;
using Nettention.Proud;
using BrivaFen;
using System.Diagnostics;

namespace BrivaFen
{
    /// <summary>
    /// 로드 밸런스 서버 관련 처리.
    /// </summary>
    public class NetLS : MonoSingleton<NetLS>
    {
        /// <summary>
        /// Created in Start. IsConnected, Login, LS_Disconnect and the sink all dereference it, so
        /// Start must have run before any of them.
        /// </summary>
        public NetClient m_client;
        /// <summary>
        /// The protocol version is set once in Start. The address and port are re-read by
        /// AfterSelect_IP_LS before every login.
        /// </summary>
        NetConnectionParam m_connectionParam;
        ClientEventSink_LS m_eventSink;
        public LSC2S.Proxy m_c2sProxy;
        LSS2C.Stub m_s2cStub;
        bool bFirstLogin = false;
        /// <summary>
        /// Set at the start of Login. It is cleared by the join-complete callback, a failed or
        /// throwing Connect, the 5-second timeout, and LS_Disconnect. While it is set, ConnectLS
        /// refuses to start another attempt.
        /// </summary>
        public bool bConnectTrying;
        /// <summary>
        /// Set only through NetDisconnect. When the 10-second timeout in Update fires with this
        /// set, the application quits instead of offering a retry.
        /// </summary>
        public bool bServerKick = false;
        /// <summary>
        /// Tick timestamp that Update's 10-second timeout counts from. It is reset at each connect
        /// attempt, after a failed join, on leaving the server, and when the user picks retry.
        /// </summary>
        public long time_connect = DateTime.Now.Ticks;
        /// <summary>
        /// Start of the 20-second logging interval that Update uses while connected.
        /// </summary>
        public long time_stamp = DateTime.Now.Ticks;
        /// <summary>
        /// Throttles FrameMove to once per 1,000,000 ticks, which is 0.1 s at 100 ns per tick.
        /// </summary>
        public long time_netframemove = DateTime.Now.Ticks;
        public long iTempCnt = 0;
        public bool bCSCnnected = false;
        /// <summary>
        /// Deferred disconnect request. P_Rpy_LS_ServerList sets it, and the next Update runs
        /// LS_Disconnect, which clears it again.
        /// </summary>
        public bool m_bDisconnect = false;
        /// <summary>
        /// Seconds between checks of the sink's flags in Login's wait loop.
        /// </summary>
        float m_WaitTime = 0.01f;

        /// <summary>
        /// Receives the NetClient callbacks and keeps the two flags that Login and Update poll. It
        /// reaches back to the NetLS singleton for logging, for disconnecting and for resetting
        /// time_connect.
        /// </summary>
        public class ClientEventSink_LS
        {
            NetClient m_client;
            LSC2S.Proxy m_c2sProxy = null;
            /// <summary>
            /// Stays true until a join-complete callback arrives. Login loops while it is true, so
            /// it must be true again before each new attempt; OnLeaveServer, LS_Disconnect and the
            /// retry callback in Update all set it back.
            /// </summary>
            public bool IsConnectWaiting;
            public bool IsConnected;
            /// <summary>
            /// The last P2P group reported by OnP2PMemberJoin, or HostID_None until one arrives.
            /// </summary>
            public HostID GroupID;

            public ClientEventSink_LS(NetClient client, LSC2S.Proxy proxy)
            {
                m_client = client;

                m_c2sProxy = proxy;
                IsConnectWaiting = true;
                IsConnected = false;
                GroupID = HostID.HostID_None;

                // These are plain assignments, so each one replaces any handler already set on
                // this client.
                m_client.JoinServerCompleteHandler = new NetClient.JoinServerCompleteDelegate(OnJoinServerComplete);
                m_client.LeaveServerHandler = new NetClient.LeaveServerDelegate(OnLeaveServer);
                m_client.P2PMemberJoinHandler = new NetClient.P2PMemberJoinDelegate(OnP2PMemberJoin);
                m_client.P2PMemberLeaveHandler = new NetClient.P2PMemberLeaveDelegate(OnP2PMemberLeave);
                m_client.ErrorHandler = new NetClient.ErrorInfoDelegate(OnError);
                m_client.WarningHandler = new NetClient.ErrorInfoDelegate(OnWarning);
                m_client.ExceptionHandler = new NetClient.ExceptionDelegate(OnException);
                m_client.InformationHandler = new NetClient.ErrorInfoDelegate(OnInformation);
                m_client.NoRmiProcessedHandler = new NetClient.NoRmiProcessedDelegate(OnNoRmiProcessed);
                m_client.ChangeServerUdpStateHandler = new NetClient.ChangeServerUdpStateDelegate(OnChangeServerUdp);
                m_client.ReceivedUserMessageHandler = new NetClient.ReceiveUserMessageDelegate(OnReceiveUserMessage);
            }

            /// <summary>
            /// Clearing IsConnectWaiting ends Login's wait loop whatever the outcome. Only
            /// ErrorType_Ok sets IsConnected, so Login sends its request only after a successful
            /// join.
            /// </summary>
            public void OnJoinServerComplete(ErrorInfo info, ByteArray replyFromServer)
            {
                MonoSingleton<NetLS>.instance.bConnectTrying = false;
                IsConnectWaiting = false;
                MonoSingleton<NetLS>.instance.SendLogMessage("LS,#####OnJoinServerComplete!!!! Client HostID = " + m_client.LocalHostID);

                if (info.errorType == ErrorType.ErrorType_Ok)
                {
                    MonoSingleton<NetLS>.instance.SendLogMessage("LS,Server connection ok. Client HostID = " + m_client.LocalHostID);
                    IsConnected = true;
                }
                else
				{
                    MonoSingleton<NetLS>.instance.SendLogMessage("LS,Server connection failed." + info.ToString());
                    // On failure the client is dropped and time_connect restarted, so Update's
                    // 10-second timeout counts from this failure.
                    MonoSingleton<NetLS>.instance.m_client.Disconnect();
                    MonoSingleton<NetLS>.instance.time_connect = DateTime.Now.Ticks;
                }
            }


            /// <summary>
            /// Returns both flags to their pre-connect state. A later ConnectLS then is not
            /// rejected as already connected, and a new Login waits again.
            /// </summary>
            public void OnLeaveServer(ErrorInfo errorInfo)
            {
                IsConnectWaiting = true;
                IsConnected = false;
                MonoSingleton<NetLS>.instance.SendLogMessage("LS,Server disconnect.");
                MonoSingleton<NetLS>.instance.m_client.Disconnect();
                MonoSingleton<NetLS>.instance.time_connect = DateTime.Now.Ticks;
                MonoSingleton<NetLS>.instance.SendLogMessage("LS,m_client.Disconnect");
            }

            public void OnP2PMemberJoin(HostID memberHostID, HostID groupHostID, int memberCount, ByteArray customField)
            {
                MonoSingleton<NetLS>.instance.SendLogMessage("LS,[Client] P2P member " + memberHostID + " joined  group " + groupHostID + ".");
                // Recorded for every join, including this client's own.
                GroupID = groupHostID;
                if (memberHostID != m_client.LocalHostID)
                {

                }
            }
            public void OnP2PMemberLeave(HostID memberHostID, HostID groupHostID, int memberCount)
            {
                MonoSingleton<NetLS>.instance.SendLogMessage("LS,[Client] P2P member " + memberHostID + " left group " + groupHostID + ".");

            }
            public void OnError(ErrorInfo errorInfo)
            {
                MonoSingleton<NetLS>.instance.SendLogMessage("LS,Error : " + errorInfo.ToString());
            }
            public void OnException(HostID remoteID, System.Exception e)
            {
                MonoSingleton<NetLS>.instance.SendLogMessage("LS,exception : " + e.ToString());
            }

            public void OnInformation(ErrorInfo errorInfo)
            {
                MonoSingleton<NetLS>.instance.SendLogMessage("LS,Information " + errorInfo.ToString());
            }

            public void OnNoRmiProcessed(RmiID rmiID)
            {
                MonoSingleton<NetLS>.instance.SendLogMessage("LS,NoRmiProcessed : " + rmiID);
            }

            public void OnWarning(ErrorInfo errorInfo)
            {
                MonoSingleton<NetLS>.instance.SendLogMessage("LS,Warinig :  " + errorInfo.ToString());
            }

            public void OnChangeServerUdp(ErrorType reason)
            {
                MonoSingleton<NetLS>.instance.SendLogMessage("LS,ChangeServerUdp " + reason);
            }


            /// <summary>
            /// Messages that reach this handler are only logged.
            /// </summary>
            public void OnReceiveUserMessage(HostID sender, RmiContext rmiContext, ByteArray payload)
            {
                MonoSingleton<NetLS>.instance.SendLogMessage("LS,ReceiveUserMessage HostID : " + sender);
            }
        }

        /// <summary>
        /// True only after a join completed with ErrorType_Ok and no leave or LS_Disconnect has
        /// happened since. m_eventSink is built in Start together with m_client, so a non-null
        /// client implies a sink.
        /// </summary>
        public bool IsConnected()
        {
            if (m_client != null && m_eventSink.IsConnected == true)
                return true;

            return false;
        }

        /// <summary>
        /// Reads DefAddr again, so an address or port changed after Start is used by the next
        /// Login.
        /// </summary>
        public void AfterSelect_IP_LS()
        {
            m_connectionParam.serverIP = Singleton<DefAddr>.instance.NET_LOADBALANCE_SERVER_ADDR;
            m_connectionParam.serverPort = (System.UInt16)(Singleton<DefAddr>.instance.NET_LOADBALANCE_SERVER_PORT);
        }

        /// <summary>
        /// The proxy must exist before the sink, which keeps a reference to it. Both proxy and stub
        /// are attached after the sink registers its handlers. Only the server-list reply is wired
        /// on the stub.
        /// </summary>
        void Start()
        {
            m_client = new NetClient();
            m_connectionParam = new NetConnectionParam();
            m_connectionParam.protocolVersion = AppCommon.m_Version_LS;
            m_connectionParam.serverIP = Singleton<DefAddr>.instance.NET_LOADBALANCE_SERVER_ADDR;
            m_connectionParam.serverPort = (System.UInt16)(Singleton<DefAddr>.instance.NET_LOADBALANCE_SERVER_PORT);

            m_c2sProxy = new LSC2S.Proxy();
            m_s2cStub = new LSS2C.Stub();

            m_eventSink = new ClientEventSink_LS(m_client, m_c2sProxy);

            m_s2cStub.P_Rpy_LS_ServerList = new LSS2C.Stub.P_Rpy_LS_ServerListDelegate(P_Rpy_LS_ServerList);

            m_client.AttachProxy(m_c2sProxy);
            m_client.AttachStub(m_s2cStub);

            m_bDisconnect = false;

        }

        /// <summary>
        /// Builds a new context for each call, carrying only the requested encryption mode.
        /// </summary>
        public RmiContext GetRmiContextEncrypt(EncryptMode enc)
        {
            RmiContext context = new RmiContext();
            context.encryptMode = enc;
            return context;
        }

        /// <summary>
        /// Login coroutine. It disconnects any previous session, starts Connect, waits for the
        /// sink's result, and on success sends the server-list request.
        /// </summary>
        IEnumerator Login()
        {
            AfterSelect_IP_LS();
            NetLS.instance.SendLogMessage("LS,Login 처리시작, IsConnectWaiting:" + m_eventSink.IsConnectWaiting
                                                + ",IsConnected:" + m_eventSink.IsConnected + ",bConnectTrying:" + bConnectTrying + " [ "
                                                + m_connectionParam.serverIP + " / " + m_connectionParam.serverPort + " ]");

            bConnectTrying = true;
            // Dropping the old session first keeps a stale connection from being reused by the new
            // attempt.
            if (m_client != null)
                m_client.Disconnect();


            bool connect_result = false;
            try
            {
                // Connect only starts the attempt. The outcome arrives later through
                // OnJoinServerComplete, which Login polls below.
                connect_result = m_client.Connect(m_connectionParam);
                if (connect_result == false)
                {
                    SendLogMessage("LS, m_client failed to connect to server!!");
                    bConnectTrying = false;
                }

                // The loading indicator and the NetAS step are also set when Connect returned
                // false, so Update's 10-second timeout still covers that case.
                MonoSingleton<GameManager>.instance.NetLoadingIndicator(true);
                time_connect = DateTime.Now.Ticks;
                // Setting the NetAS step to ESTEP_LS_LOGIN_START arms the timeout check in Update.
                // The catch block sets the same step.
                MonoSingleton<NetAS>.instance.eServerConnect_Step = ESERVER_CONNECT_STEP.ESTEP_LS_LOGIN_START;
            }
            catch (System.Exception e)
            {
                SendLogMessage("LS ,m_client.Connect CATCH : " + e.Message);
                bConnectTrying = false;
                time_connect = DateTime.Now.Ticks;
                MonoSingleton<NetAS>.instance.eServerConnect_Step = ESERVER_CONNECT_STEP.ESTEP_LS_LOGIN_START;
            }

            // A failed or throwing Connect skips the wait, leaving recovery to Update's timeout.
            if (connect_result == true)
            {
                long lStartTime = DateTime.Now.Ticks;

                SendLogMessage("LS,Connect응답대기중, IsConnectWaiting:" + m_eventSink.IsConnectWaiting
                                                   + ",IsConnected:" + m_eventSink.IsConnected + ",bConnectTrying:" + bConnectTrying);
                long lCurTime;

                // Re-checks every m_WaitTime seconds. The loop ends when the sink clears
                // IsConnectWaiting or when the timeout below breaks out.
                while (m_eventSink.IsConnectWaiting)
                {
                    yield return new UnityEngine.WaitForSeconds(m_WaitTime);

                    lCurTime = DateTime.Now.Ticks;

                    // 50,000,000 ticks is 5 s. Timing out ends the wait and drops the pending
                    // connection; IsConnected is still checked afterwards.
                    if (lCurTime - lStartTime > 50000000) // 5초대기
					{
                        SendLogMessage("LS,break");
                        bConnectTrying = false;
                        m_client.Disconnect();
                        break;
                    }
                }
                SendLogMessage("LS,Connect결과, IsConnectWaiting:" + m_eventSink.IsConnectWaiting
                                                   + ",IsConnected:" + m_eventSink.IsConnected + ",bConnectTrying:" + bConnectTrying);

                // After a timeout or a failed join this is false, so nothing is sent and only the
                // log below is written.
                if (m_eventSink.IsConnected)
                {
                    SendLogMessage("LS,Connect결과,로그인패킷 전송 IsConnectWaiting:" + m_eventSink.IsConnectWaiting
                                                            + ",IsConnected:" + m_eventSink.IsConnected + ",bConnectTrying:" + bConnectTrying);

                    // Server index 0 and the current user's ID. The header carries the platform as
                    // a byte, the login version and the channel from NetManager_GS, in the same
                    // shape as Send_LS_TimeStamp.
                    Req_LS_GameServer_List msg = new Req_LS_GameServer_List();
                    msg.wServerIndex = 0;
                    msg.strUserID = Info_Manager.instance.User.sUser.strUserID;

                    _CommonLSHeader header = new _CommonLSHeader();
                    header.byPhone = (byte)UnityEngine.Application.platform;
                    header.iLoginVersion = AppCommon.iLoginVersion;
                    header.iChannelNo_LS = NetManager_GS.instance.m_iChannel;

                    RmiContext context = GetRmiContextEncrypt(EncryptMode.EncryptMode_PAIRWISE_AND_SESSIONKEY);
                    // The reply arrives at P_Rpy_LS_ServerList through the stub wired in Start.
                    m_c2sProxy.P_Req_LS_ServerList(HostID.HostID_Server, context, header, msg);

                    SendLogMessage("LS,로그인전송 [ " + Singleton<DefAddr>.instance.NET_LOADBALANCE_SERVER_ADDR 
                        + " / " + Singleton<DefAddr>.instance.NET_LOADBALANCE_SERVER_PORT + " ]");
                }
                else
                {
                    SendLogMessage("LS,Connect결과,접속중아님 IsConnectWaiting:" + m_eventSink.IsConnectWaiting
                                                            + ",IsConnected:" + m_eventSink.IsConnected + ",bConnectTrying:" + bConnectTrying);
                }
            }
        }

       
        /// <summary>
        /// The kick flag outlives LS_Disconnect. Update reads it once ConnectLS has enabled the
        /// component again and the 10-second timeout fires.
        /// </summary>
        public void NetDisconnect(bool serverKick)
        {
			bServerKick = serverKick;
            bFirstLogin = false;
            LS_Disconnect();
        }

        /// <summary>
        /// Coroutine form of LS_Disconnect. It disconnects at once and then yields a single frame.
        /// </summary>
        IEnumerator Logout()
        {
            LS_Disconnect();
            yield return null;
        }
        
        /// <summary>
        /// Resets the sink flags and bConnectTrying so the next ConnectLS starts a fresh attempt.
        /// It then disables the component, so Update stops running FrameMove and the timeout check
        /// until ConnectLS enables it again.
        /// </summary>
        void LS_Disconnect()
        {
            SendLogMessage("LS, 연결해제 처리 시작 =====================================");
            m_eventSink.IsConnectWaiting = true;
            m_eventSink.IsConnected = false;

            bConnectTrying = false;
            m_client.Disconnect();
            this.enabled = false;

            // Clearing the request keeps Update from running this again on the next frame.
            m_bDisconnect = false;
            SendLogMessage("LS, 연결해제 처리 끝 =====================================");
        }


        /// <summary>
        /// Per-frame driver. It runs a pending disconnect first, then pumps the network, then runs
        /// either the unconnected timeout or the connected logging timer.
        /// </summary>
        void Update()
        {
            // The request set by the reply handler is carried out here, on a later frame. The rest
            // of this Update call still runs, even though the component is now disabled.
            if (m_bDisconnect == true)
                LS_Disconnect();

            if (m_eventSink == null)
                return;

            // Example: with 1,500,000 ticks elapsed, FrameMove runs and the timer restarts.
            // Callbacks on the sink and the stub only get handled inside FrameMove, so the flags
            // above change at most every 0.1 s.
            if (DateTime.Now.Ticks - time_netframemove > 1000000)
            {
                time_netframemove = DateTime.Now.Ticks;

                if (m_client != null)
                    m_client.FrameMove();
            }

            // The timeout applies only while unconnected and only while NetAS is at the LS login
            // step.
            if (!m_eventSink.IsConnected)
            {
				if (MonoSingleton<NetAS>.instance.eServerConnect_Step == ESERVER_CONNECT_STEP.ESTEP_LS_LOGIN_START)
					{
                    if (DateTime.Now.Ticks - time_connect > 100000000)  // 10초가 지나도 응답이 없으면, 사용자에게 message박스로 알려준다.
                    {
						if (bServerKick == true)	// 응답을 받았는데, 서버에서 쫒아낸 대상이므로 클라를 종료한다.
						{
                            SendLogMessage("LS,서버킥대상자, 종료처리!");
                            GameManager.ApplicationQuit(true);
                        }
                        else if (!MonoSingleton<SR_SceneManager>.instance.IsSceneLoading && MonoSingleton<UI_PopupManager>.instance != null &&
                            !MonoSingleton<UI_PopupManager>.instance.MSGBOX.CheckSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.NETWORK))
                        {
                            // The retry box opens only when no scene is loading and no NETWORK box
                            // is already showing. Frames after the 10 seconds therefore do not
                            // stack duplicate boxes.
                            SendLogMessage("LS 패킷보낸지 10초 지남!!!! 클라이언트 접속 끊어버리고 재접속 시도,m_eventSink.IsConnected: " + m_eventSink.IsConnected);

                            MonoSingleton<GameManager>.instance.OpenMsgBoxNetworkErrorRetryOrQuit(
                                delegate()
                                {
                                    // Restarting time_connect first makes the next timeout count
                                    // from this retry. IsConnectWaiting is reset so the new Login
                                    // waits for a fresh callback.
                                    time_connect = DateTime.Now.Ticks;
                                    MonoSingleton<GameManager>.instance.NetLoadingIndicator(true);
                                    SendLogMessage("###### [메시지박스]LS,설정된 시간마다 재접속시도!");
                                    m_eventSink.IsConnectWaiting = true;
                                    ConnectLS();
                                },
                                null
                                );
                        }
                    }
				}
            }
            else
            {
                if (DateTime.Now.Ticks - time_stamp > 200000000) // 20초마다,
                {
                    // Only a log line is written at this interval.
                    time_stamp = DateTime.Now.Ticks;
                    SendLogMessage("LS,time stamp");
                }
            }
        }

        /// <summary>
        /// Drops the connection before the base singleton teardown.
        /// </summary>
        protected override void OnDestroy()
        {
            if (m_client != null)
                m_client.Disconnect();

            base.OnDestroy();
        }

        /// <summary>
        /// Writes to the Unity console only in debug builds. CLogFile always receives the line.
        /// </summary>
        public void SendLogMessage(string szLog)
        {
            if (UnityEngine.Debug.isDebugBuild)
            {
                UnityEngine.Debug.Log(szLog);
            }
            CLogFile.WriteLog(szLog);
        }

        public void SendLogErrorMessage(string szLog)
        {
            if (UnityEngine.Debug.isDebugBuild)
            {
                UnityEngine.Debug.LogError(szLog);
            }
            CLogFile.WriteLog(szLog);
        }

        /// <summary>
        /// Enables the component first, so Update runs again even when the attempt below is
        /// skipped. A live connection or an attempt in progress returns early, and otherwise Login
        /// is started as a coroutine. Connect failures are caught inside Login's own try.
        /// </summary>
        public void ConnectLS()
        {
            this.enabled = true;

            if (IsConnected() == true)
            {
                SendLogMessage("LS,ConnectLS,이미접속중이므로 pass!");
                return;
            }

            if (bConnectTrying == true)
            {
                SendLogMessage("LS,ConnectLS(),이미접속시도중이므로패쓰!:" + m_eventSink.IsConnectWaiting
                                                               + ",IsConnected:" + m_eventSink.IsConnected + ",bConnectTrying:" + bConnectTrying);
                return;
            }

            try
            {
                SendLogMessage("LS,ConnectLS 시작");

                StartCoroutine(Login());

                SendLogMessage("LS,ConnectLS 끝");
            }
            catch (System.Net.Sockets.SocketException e)
            {
                string szLog = "### ConnectLS SocketException catch! e : " + e.ToString();
                SendLogErrorMessage(szLog);
            } 
            catch (System.Exception e)
            {
                string szLog = "### ConnectLS catch! e : " + e.ToString();
                SendLogErrorMessage(szLog);
            }

        }




        /// <summary>
        ///타임스탬프
        /// </summary>
        public void Send_LS_TimeStamp()
        {
            // The three reserve fields get fixed values. The header is built the same way as in
            // Login.
            Ntf_LS_TimeStamp msg = new Ntf_LS_TimeStamp();
            msg.iReserve1 = 111;
            msg.iReserve2 = 222;
            msg.iReserve3 = 333;

            _CommonLSHeader header = new _CommonLSHeader();
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_LS = NetManager_GS.instance.m_iChannel;

            RmiContext context = GetRmiContextEncrypt(EncryptMode.EncryptMode_PAIRWISE_AND_SESSIONKEY);

            m_c2sProxy.P_Ntf_LS_TimeStamp(HostID.HostID_Server, context, header, msg);
        }


        /// <summary>
        /// Handles the server-list reply and always returns true, even when an exception was caught
        /// and logged.
        /// </summary>
        public bool P_Rpy_LS_ServerList(HostID remote, RmiContext rmiContext, _CommonLSHeader Hd, Rpy_LS_GameServer_List Msg)
        {
            try
            {
                string szLog = "P_Rpy_LS_ServerList도착 : byRet:" + Msg.byRet + ", gs count :" + Msg.list_tGSList.Count + ", cs count :" + Msg.list_tCSList.Count;
                SendLogMessage(szLog);
                // The individual list entries are logged only when byRet is 1.
                if (Msg.byRet == 1)
                {
                    int Cnt = Msg.list_tGSList.Count;
                    for (int i = 0; i < Cnt; i++)
                    {
                        TServerList tTempData = Msg.list_tGSList[i];

                        szLog = "[" + i + "/" + Cnt + "]게임서버,byServerType:" + tTempData.byServerType + ",iMSIndex:" + tTempData.iMSIndex +
                            ",ulIPAddress:" + tTempData.ulIPAddress + ",wCurrentUser:" + tTempData.wCurrentUser + ",wMaxUser:" + tTempData.wMaxUser + ",wTCPPort:" + tTempData.wTCPPort
                            + ",wUniqueServerIndex:" + tTempData.wUniqueServerIndex;

                        SendLogMessage(szLog);
                    }

                    int Cnt2 = Msg.list_tCSList.Count;
                    for (int i = 0; i < Cnt2; i++)
                    {
                        TServerList tTempData = Msg.list_tCSList[i];
                        szLog = "[" + i + "/" + Cnt2 + "]채팅서버,byServerType:" + tTempData.byServerType + ",iMSIndex:" + tTempData.iMSIndex +
                            ",ulIPAddress:" + tTempData.ulIPAddress + ",wCurrentUser:" + tTempData.wCurrentUser + ",wMaxUser:" + tTempData.wMaxUser + ",wTCPPort:" + tTempData.wTCPPort
                            + ",wUniqueServerIndex:" + tTempData.wUniqueServerIndex;
                        SendLogMessage(szLog);
                    }
                }

                // Passed on to NetManager_LS whatever byRet is.
                Singleton<NetManager_LS>.instance.Recv_Rpy_LS_ServerList(Msg);


                if (Msg.byRet == 1)		//성공인경우에만.. 게임서버로 로그인요청을 보낸다.
				{
                    NetManager_GS.instance.Send_Req_Login_Connect();
                }

                SendLogMessage("LS,DisConnectLS 시작");
                // The connection is not dropped inside this handler. The flag makes the next
                // Update call LS_Disconnect, which also disables this component.
                m_bDisconnect = true;
                SendLogMessage("LS,DisConnectLS 끝");
            }
            catch (System.Exception e)
            {
                string szLog = "### P_Rpy_LS_ServerList catch! e : " + e.ToString();
                SendLogErrorMessage(szLog);
            }

            return true;
        }

    }
}
