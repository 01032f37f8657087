/*
 * Runs the client's connection to the chat server as a MonoBehaviour singleton. Start builds the
 * NetClient, its connection settings, the C2S proxy, the S2C stub and the event sink, then binds
 * the stub's reply delegates to the P_ methods here. Update pumps FrameMove about every 100 ms and
 * sends a timestamp every 20 s while connected. While disconnected, and once the NetGS side has
 * logged in and is connected, it retries ConnectCS every 10 s, or quits the app if bServerKick is
 * set. ConnectCS starts the Login coroutine, which connects, waits up to 5 s for the sink's join
 * result and then sends the login request. Server replies pass to NetManager_CS.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Net.Sockets;
using Nettention.Proud;
using DG.Tweening;

namespace BrivaFen
{
    public class NetCS : MonoSingleton<NetCS>
    {
        public NetClient m_client = null;
        NetConnectionParam m_connectionParam;
        public ClientEventSink_CS m_eventSink = null;
        public ChatC2S.Proxy m_c2sProxy;
        ChatS2C.Stub m_s2cStub;

        //---------------------------------------------------------

        public Queue<Ntf_CS_Client_Dump> m_NetMsgQueue = new Queue<Ntf_CS_Client_Dump>();
        public object QueueLock = new object();

	    /// <summary>
	    /// DateTime ticks are 100 ns units. Because this starts at construction, the first
	    /// automatic reconnect comes no sooner than 10 s after the object is created.
	    /// </summary>
	    public long time_connect = System.DateTime.Now.Ticks;
        /// <summary>
        /// Reset on a successful login reply, so the first timestamp goes out about 20 s after
        /// login.
        /// </summary>
        public long time_stamp = System.DateTime.Now.Ticks;
        public long time_netframemove = System.DateTime.Now.Ticks;
        /// <summary>
        /// Poll interval in seconds for Login's wait on the join result.
        /// </summary>
        float m_WaitTime = 0.01f;

        bool bFirstLogin = false;
        /// <summary>
        /// True from the start of Login until the join result arrives, Connect fails or the 5 s
        /// wait runs out. While true, ConnectCS and the reconnect branch in Update do nothing.
        /// </summary>
        public bool bConnectTrying = false;
        /// <summary>
        /// When set, Update's reconnect branch quits the application instead of reconnecting.
        /// </summary>
        public bool bServerKick = false;
        public long iTempCnt = 0;
        /// <summary>
        /// Set after a successful login reply. From then on Login sends the stored channel number
        /// instead of 0, so a reconnect asks for the previous channel.
        /// </summary>
        public bool bCSCnnected = false;

        /// <summary>
        /// Needs Start to have run first, since it dereferences m_eventSink.
        /// </summary>
        public void NetInit()
        {
            bFirstLogin = false;
            bConnectTrying = false;
            m_eventSink.Init();
        }

        /// <summary>
        /// True only when the client exists and the sink has seen a successful join.
        /// </summary>
        public bool IsConnected()
        {
            if(m_client != null && m_eventSink.IsConnected)
            {
                return true;
            }
            return false;
        }

        //------------------------------------------------------


        public void AfterSelect_IP_CS()
        {
            // Login calls this on every attempt, so an address changed after Start takes effect on
            // the next connect.
            m_connectionParam.serverIP = Singleton<DefAddr>.instance.NET_CHAT_SERVER_ADDR;
            m_connectionParam.serverPort = (ushort)Singleton<DefAddr>.instance.NET_CHAT_SERVER_PORT;
        }
        /// <summary>
        /// Until this runs m_eventSink is null, which makes Update return early.
        /// </summary>
        void Start()
        {
            m_client = new NetClient();
    		m_connectionParam = new NetConnectionParam();
    		
            m_connectionParam.protocolVersion = AppCommon.m_Version_CS; 					

            m_connectionParam.serverIP = Singleton<DefAddr>.instance.NET_CHAT_SERVER_ADDR;
	        m_connectionParam.serverPort = (ushort)Singleton<DefAddr>.instance.NET_CHAT_SERVER_PORT;
            
            // Lets the client try to restore a dropped server link by itself; the sink's
            // ServerOffline and ServerOnline handlers log the result.
            m_connectionParam.enableAutoConnectionRecovery = true;
            
            //---------------------------------------------------------
            
            m_c2sProxy = new ChatC2S.Proxy();
	        m_s2cStub = new ChatS2C.Stub();
	        m_eventSink = new ClientEventSink_CS(m_client, m_c2sProxy);

            //---------------------------------------------------------

            m_s2cStub.P_Rpy_CS_Login = P_Rpy_CS_Login;
            m_s2cStub.P_Ntf_CS_Notice = P_Ntf_CS_Notice;
	        m_s2cStub.P_Ntf_CS_Chat = P_Ntf_CS_Chat;
            m_s2cStub.P_Rpy_CS_Change_Channel = P_Rpy_CS_Change_Channel;
            m_s2cStub.P_Ntf_CS_PlayerGet = P_Ntf_CS_PlayerGet;
            
            // Attaching routes proxy calls through m_client and dispatches incoming server
            // messages to the stub delegates bound above.
            m_client.AttachProxy(m_c2sProxy);
            m_client.AttachStub(m_s2cStub);
        }


        //--------------------------------------
        public RmiContext GetRmiContextEncrypt(EncryptMode enc)
        {
            // A new context is built on each call, so no encryption setting carries over between
            // sends.
            RmiContext rmiContext = new RmiContext();
            rmiContext.encryptMode = enc;
            return rmiContext;
        }
        
        /// <summary>
        /// Coroutine: Connect is asynchronous, so the join result is awaited by yielding and
        /// polling the event sink.
        /// </summary>
        IEnumerator Login()
     	{
            AfterSelect_IP_CS();

            SendLogMessage("CS,Login 처리시작, IsConnectWaiting:" + m_eventSink.IsConnectWaiting + ",IsConnected:" + m_eventSink.IsConnected + ",bConnectTrying:" + bConnectTrying + " [ " + m_connectionParam.serverIP + " / " + m_connectionParam.serverPort + " ]");
     	
            bConnectTrying = true;
            
		    // Start connecting to the server.
            if(m_client != null) m_client.Disconnect();
		    // A false return means no attempt was started; bConnectTrying is cleared so Update can
		    // try again later.
		    if (!m_client.Connect(m_connectionParam))
		    {
			    SendLogMessage("CS,m_client failed to connect to server!!");
                bConnectTrying = false;
		    }
		    else
		    {
			    long stime = System.DateTime.Now.Ticks;
                
                SendLogMessage("CS,Connect응답대기중, IsConnectWaiting:" + m_eventSink.IsConnectWaiting + ",IsConnected:" + m_eventSink.IsConnected + ",bConnectTrying:" + bConnectTrying);
			    while (m_eventSink.IsConnectWaiting)
			    {
				    yield return new WaitForSeconds(m_WaitTime);

                    long etime = System.DateTime.Now.Ticks;

				    // 50,000,000 ticks is 5 s. On timeout the client is disconnected and
				    // IsConnectWaiting stays true, so the checks below take the not-connected
				    // branch.
				    if(etime - stime > 50000000L)
				    {
                        SendLogMessage("CS,break");
                        bConnectTrying = false;
                        m_client.Disconnect();
				        break;
				    }
			    }
                
                SendLogMessage("CS,Connect결과, IsConnectWaiting:" + m_eventSink.IsConnectWaiting + ",IsConnected:" + m_eventSink.IsConnected + ",bConnectTrying:" + bConnectTrying);
			    // Set only by the sink's OnJoinServerComplete when the join succeeded.
			    if (m_eventSink.IsConnected)
			    {
                    SendLogMessage("CS,Connect결과,로그인패킷 전송 IsConnectWaiting:" + m_eventSink.IsConnectWaiting + ",IsConnected:" + m_eventSink.IsConnected + ",bConnectTrying:" + bConnectTrying);
                    //로그인 패킷 처리

                    Req_CS_Login req = new Req_CS_Login();

                    // First login sends channel 0; after a successful login the channel kept in
                    // NetManager_GS is sent.
                    if(bCSCnnected)
                    {
                        req.iChannelNo = Singleton<NetManager_GS>.instance.m_iChannel;
                    }
                    else
                    {
                        req.iChannelNo = 0;
                    }

                    req.strID = MonoSingleton<Info_Manager>.instance.User.sUser.strUserID;
                    req.strPW = string.Empty;


                    _CommonCSHeader head = new _CommonCSHeader();

                    // The Unity platform enum value is cast to a byte for the header.
                    head.byPhone = (byte)Application.platform;
                    head.iLoginVersion = AppCommon.iLoginVersion;
                    head.iChannelNo_CS = Singleton<NetManager_GS>.instance.m_iChannel;

                    // The login request goes out with EM_Secure encryption.
                    RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);
        		    m_c2sProxy.P_Req_CS_Login(HostID.HostID_Server, rmiContext,head, req );

SendLogMessage("CS,로그인전송 [ " + Singleton<DefAddr>.instance.NET_CHAT_SERVER_ADDR + " / " + Singleton<DefAddr>.instance.NET_CHAT_SERVER_PORT + " ]");
                }
                else
                {
                    SendLogMessage("CS,Connect결과,접속중아님 IsConnectWaiting:" + m_eventSink.IsConnectWaiting + ",IsConnected:" + m_eventSink.IsConnected + ",bConnectTrying:" + bConnectTrying);
                }
            }
        }
        /// <summary>
        /// Besides disconnecting, this sets enabled false, which stops Update from pumping
        /// FrameMove or reconnecting until ConnectCS enables the component again.
        /// </summary>
        IEnumerator Logout()
        {
            SendLogMessage("CS,Logout 처리시작");
            
            m_eventSink.IsConnectWaiting = true;
            m_eventSink.IsConnected = false;

            bConnectTrying = false;
            m_client.Disconnect();

            enabled = false;

            yield return null;
        }

        /// <summary>
        /// Unity calls this each frame; the ticks arithmetic below sets the rate of each job
        /// regardless of frame rate.
        /// </summary>
        void Update()
        {
            if(m_eventSink == null)
                return;


            // 매 100 msec 마다
            if (System.DateTime.Now.Ticks - time_netframemove > (1000 * 1000))
            {
                // The timer is reset before FrameMove, which processes queued network events and
                // so fires the sink and stub callbacks on this thread.
                time_netframemove = System.DateTime.Now.Ticks;
                if (m_client != null)
                    m_client.FrameMove();
            }

            if (m_eventSink.IsConnected)
            {
                
                // 100 × 1000 × 1000 × 2 = 200,000,000 ticks, which is 20 s between timestamps.
                if (System.DateTime.Now.Ticks - time_stamp > (long)100 * (long)1000 * 1000 * 2)
                {
                    time_stamp = System.DateTime.Now.Ticks;

this.SendLogMessage("CS,time stamp");
                    Send_CS_TimeStamp();
                }
            }
            else
            {
                // CS가 연결돼있지 않으면

                if(MonoSingleton<NetGS>.instance.bFirstLogin && 
                    MonoSingleton<NetGS>.instance.m_eventSink.IsConnected &&
                    !bConnectTrying
                    )
                {
                    // 100,000,000 ticks is 10 s between reconnect attempts.
                    if (System.DateTime.Now.Ticks - time_connect > (long)100 * (long)1000 * 1000)
                    {
                        time_connect = System.DateTime.Now.Ticks;

                        if(bServerKick)
                        {
                            SendLogMessage("CS,서버킥대상자, 종료처리!");
                            GameManager.ApplicationQuit(true);
                        }
                        else
                        {
                            SendLogMessage("CS,설정된 시간마다 재접속시도!, IsConnectWaiting:" + m_eventSink.IsConnectWaiting + ",IsConnected:" + m_eventSink.IsConnected + ",bConnectTrying:" + bConnectTrying);
                
                            // Marking waiting before ConnectCS makes Login wait for a fresh join
                            // result rather than act on an old one.
                            m_eventSink.IsConnectWaiting = true;
                             ConnectCS();
                        }
                    }
                }
            }
        }

        protected override void OnDestroy()
        {
            // Disconnects before the base singleton teardown so the connection does not outlive
            // the component.
            if( m_client != null )
                m_client.Disconnect();

            base.OnDestroy();
        }

        /// <summary>
        /// Writes to the Unity console in debug builds only, and to CLogFile in every build.
        /// </summary>
        public void SendLogMessage(string szLog)
        {
            if (Debug.isDebugBuild)
                Debug.Log(szLog);

            CLogFile.WriteLog(szLog);
        }

        public void SendLogErrorMessage(string szLog)
        {
            if (Debug.isDebugBuild)
                Debug.LogError(szLog);

            CLogFile.WriteLog(szLog);
        }

        /// <summary>
        /// Setting enabled true restarts Update after Logout, even when one of the early returns
        /// below is taken.
        /// </summary>
        public void ConnectCS()
        {
            enabled = true;

            if (IsConnected())
            {
                SendLogMessage("CS,ConnectCS,이미접속중이므로 pass!");
                return;
            }

            if (bConnectTrying)
            {
                SendLogMessage("CS,ConnectCS(),이미접속시도중이므로패쓰!:" + m_eventSink.IsConnectWaiting + ",IsConnected:" + m_eventSink.IsConnected + ",bConnectTrying:" + bConnectTrying);
                return;
            }

            try
            {
                SendLogMessage("CS,ConnectCS 시작");

                StartCoroutine(Login());

                SendLogMessage("CS,ConnectCS 끝");
            }
            catch (SocketException se)
            {
                string szLog = "### ConnectCS SocketException catch! e : " + se.ToString();

                SendLogErrorMessage(szLog);
            }
            catch (System.Exception e)
            {
                string szLog = "### ConnectCS catch! e : " + e.ToString();
                SendLogErrorMessage(szLog);
            }
        }
        
        /// <summary>
        /// Sent every 20 s by Update while connected, with the same header fields as the login
        /// request.
        /// </summary>
        public void Send_CS_TimeStamp()
        {
            Ntf_CS_TimeStamp Msg = new Ntf_CS_TimeStamp();

            // 호출 가정 내에 정의해주세요.
            // 응답받기를 원하시면 원하시는 이벤트들을 추가해 주세요.
            Msg.iReserve1 = 111;
            Msg.iReserve2 = 222;
            Msg.iReserve3 = 333;


            _CommonCSHeader head = new _CommonCSHeader();

            head.byPhone = (byte)Application.platform;
            head.iLoginVersion = AppCommon.iLoginVersion;
            head.iChannelNo_CS = Singleton<NetManager_GS>.instance.m_iChannel;
            

            RmiContext rmiContext = GetRmiContextEncrypt(EncryptMode.EM_Secure);

            m_c2sProxy.P_Ntf_CS_TimeStamp(HostID.HostID_Server, rmiContext, head, Msg);
        }

    	/// <summary>
    	/// A byRet of 1 counts as success here. Recv_Rpy_CS_Login is called whatever the result,
    	/// and the method returns true even when an exception was caught and logged.
    	/// </summary>
    	public bool P_Rpy_CS_Login( HostID remote, RmiContext rmiContext, _CommonCSHeader Hd,Rpy_CS_Login Msg )
	    {
	    	try
            {
                if (Msg.byRet == 1)
                {
                    bFirstLogin = true;
                    time_stamp = System.DateTime.Now.Ticks;
                    
                    bCSCnnected = true;

                    // The channel number the server returns replaces the stored one; Login sends
                    // it on reconnects.
                    Singleton<NetManager_GS>.instance.m_iChannel = Msg.iChannelNo;

                    //---------------------------------------------------------
                    // 채널 접속 메시지
                    string szMsg = MonoSingleton<Info_Manager>.instance.Chatting.PushMessageChannelNo(Msg.iChannelNo, false);
                    Singleton<NetManager_CS>.instance.ShowLog(szMsg);
                }

            	Singleton<NetManager_CS>.instance.Recv_Rpy_CS_Login(Msg);
            }
            catch (System.Exception e)
            {
                string szLog = "### P_Rpy_CS_Login catch! e : " + e.ToString();
                SendLogErrorMessage(szLog);
            }

            return true;
	    }
	    public bool P_Ntf_CS_Notice( HostID remote, RmiContext rmiContext, _CommonCSHeader Hd,Ntf_CS_Notice rpy )
	    {
	    	try
            {
            	Singleton<NetManager_CS>.instance.Recv_Ntf_CS_Notice(rpy);
            }
            catch (System.Exception e)
            {
                string szLog = "### P_Ntf_CS_Notice catch! e : " + e.ToString();
                SendLogErrorMessage(szLog);
            }

            return true;
	    }
	    public bool P_Ntf_CS_Chat( HostID remote, RmiContext rmiContext, _CommonCSHeader Hd,Ntf_CS_Chat rpy )
	    {
	    	try
            {
            	Singleton<NetManager_CS>.instance.Recv_Ntf_CS_Chat(rpy);
                // Both paths return true, so a failed handler still counts as processed.
                return true;
            }
            catch (System.Exception e)
            {
                string szLog = "### P_Ntf_CS_Chat catch! e : " + e.ToString();
                SendLogErrorMessage(szLog);
            }

            return true;
	    }

        public bool P_Rpy_CS_Change_Channel(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Rpy_CS_Change_Channel rpy)
        {
            try
            {
                Singleton<NetManager_CS>.instance.Recv_Rpy_CS_Change_Channel(rpy);
            }
            catch (System.Exception e)
            {
                string szLog = "### P_Rpy_CS_Change_Channel catch! e : " + e.ToString();
                SendLogErrorMessage(szLog);
            }

            return true;
        }

        public bool P_Ntf_CS_PlayerGet(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Ntf_CS_PlayerGet rpy)
        {
            try
            {
                Singleton<NetManager_CS>.instance.Recv_Ntf_CS_PlayerGet(rpy);
            }
            catch (System.Exception e)
            {
                string szLog = "### P_Ntf_CS_PlayerGet catch! e : " + e.ToString();
                SendLogErrorMessage(szLog);
            }

            return true;
        }


        
        //---------------------------------------------

    }

}
