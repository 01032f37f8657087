/*
 * Runs one connect, login and disconnect round trip to the channel server through a NetClient.
 * ConnectCHS enables the component and starts the Login coroutine. Login connects, polls the
 * nested event sink's IsConnectWaiting flag for up to five seconds, then sends an encrypted login
 * request. The sink's callbacks and the stub's reply handler are fed by Update, which pumps the
 * client with FrameMove. The reply hands its result to NetManager_CHS and sets m_bDisconnect, so
 * the next Update tears the connection down and disables the component. Shared flags
 * (bConnectTrying, time_connect and the sink's flags) tie these steps together, and Update also
 * runs a ten-second watchdog that offers a retry.
 */
using System;
using System.Collections;
using System.Net.Sockets;
using Nettention.Proud;
using UnityEngine;

namespace BrivaFen
{
	public class NetCHS : MonoSingleton<NetCHS>
	{
		/// <summary>
		/// Turns NetClient callbacks into the IsConnectWaiting and IsConnected flags that Login
		/// polls and Update checks. Each callback reaches back into the NetCHS singleton for
		/// logging, and some also use its client and timer.
		/// </summary>
		public class ClientEventSink_CHS
		{
			private NetClient m_client;

			private ChannelC2S.Proxy m_c2sProxy;

			/// <summary>
			/// Starts true and stays true while a connect is outstanding. Login's wait loop runs
			/// until OnJoinServerComplete clears it, and OnLeaveServer and CHS_Disconnect set it
			/// back to true.
			/// </summary>
			public bool IsConnectWaiting;

			public bool IsConnected;

			/// <summary>
			/// Holds the group from the most recent P2P join; a member leaving does not reset it.
			/// </summary>
			public HostID GroupID;

			public ClientEventSink_CHS(NetClient client, ChannelC2S.Proxy proxy)
			{
				this.m_client = client;
				this.m_c2sProxy = proxy;
				this.IsConnectWaiting = true;
				this.IsConnected = false;
				this.GroupID = HostID.HostID_None;
				// Each handler is assigned, not added, so it replaces whatever the client held and
				// only the latest sink receives these events.
				this.m_client.JoinServerCompleteHandler = new NetClient.JoinServerCompleteDelegate(this.OnJoinServerComplete);
				this.m_client.LeaveServerHandler = new NetClient.LeaveServerDelegate(this.OnLeaveServer);
				this.m_client.P2PMemberJoinHandler = new NetClient.P2PMemberJoinDelegate(this.OnP2PMemberJoin);
				this.m_client.P2PMemberLeaveHandler = new NetClient.P2PMemberLeaveDelegate(this.OnP2PMemberLeave);
				this.m_client.ErrorHandler = new NetClient.ErrorInfoDelegate(this.OnError);
				this.m_client.WarningHandler = new NetClient.ErrorInfoDelegate(this.OnWarning);
				this.m_client.ExceptionHandler = new NetClient.ExceptionDelegate(this.OnException);
				this.m_client.InformationHandler = new NetClient.ErrorInfoDelegate(this.OnInformation);
				this.m_client.NoRmiProcessedHandler = new NetClient.NoRmiProcessedDelegate(this.OnNoRmiProcessed);
				this.m_client.ChangeServerUdpStateHandler = new NetClient.ChangeServerUdpStateDelegate(this.OnChangeServerUdp);
				this.m_client.ReceivedUserMessageHandler = new NetClient.ReceiveUserMessageDelegate(this.OnReceiveUserMessage);
			}

			/// <summary>
			/// Ends Login's wait on either outcome by clearing IsConnectWaiting and bConnectTrying.
			/// On failure it disconnects and restarts time_connect, so Update's watchdog counts ten
			/// seconds from the failure before offering a retry.
			/// </summary>
			public void OnJoinServerComplete(ErrorInfo info, ByteArray replyFromServer)
			{
				MonoSingleton<NetCHS>.instance.bConnectTrying = false;
				this.IsConnectWaiting = false;
				MonoSingleton<NetCHS>.instance.SendLogMessage("CHS,#####OnJoinServerComplete!!!! Client HostID = " + this.m_client.LocalHostID);
				if (info.errorType == ErrorType.Ok)
				{
					MonoSingleton<NetCHS>.instance.SendLogMessage("CHS,Server connection ok. Client HostID = " + this.m_client.LocalHostID);
					this.IsConnected = true;
				}
				else
				{
					MonoSingleton<NetCHS>.instance.SendLogMessage("CHS,Server connection failed.");
					MonoSingleton<NetCHS>.instance.m_client.Disconnect();
					MonoSingleton<NetCHS>.instance.time_connect = DateTime.Now.Ticks;
				}
			}

			/// <summary>
			/// A lost connection puts both flags back to the not-connected state and restarts
			/// time_connect. The watchdog then fires only if the connect step is still
			/// ESTEP_CHS_LOGIN_START.
			/// </summary>
			public void OnLeaveServer(ErrorInfo errorInfo)
			{
				this.IsConnectWaiting = true;
				this.IsConnected = false;
				MonoSingleton<NetCHS>.instance.SendLogMessage("CHS,Server disconnect.");
				MonoSingleton<NetCHS>.instance.m_client.Disconnect();
				MonoSingleton<NetCHS>.instance.time_connect = DateTime.Now.Ticks;
				MonoSingleton<NetCHS>.instance.SendLogMessage("CHS,m_client.Disconnect");
			}

			public void OnP2PMemberJoin(HostID memberHostID, HostID groupHostID, int memberCount, ByteArray customField)
			{
				MonoSingleton<NetCHS>.instance.SendLogMessage(string.Concat(new object[]
				{
					"CHS,[Client] P2P member ",
					memberHostID,
					" joined  group ",
					groupHostID,
					"."
				}));
				this.GroupID = groupHostID;
			}

			public void OnP2PMemberLeave(HostID memberHostID, HostID groupHostID, int memberCount)
			{
				MonoSingleton<NetCHS>.instance.SendLogMessage(string.Concat(new object[]
				{
					"CHS,[Client] P2P member ",
					memberHostID,
					" left group ",
					groupHostID,
					"."
				}));
			}

			public void OnError(ErrorInfo errorInfo)
			{
				MonoSingleton<NetCHS>.instance.SendLogMessage("CHS,Error : " + errorInfo.ToString());
			}

			public void OnException(HostID remoteID, Exception e)
			{
				MonoSingleton<NetCHS>.instance.SendLogMessage("CHS,exception : " + e.ToString());
			}

			public void OnInformation(ErrorInfo errorInfo)
			{
				MonoSingleton<NetCHS>.instance.SendLogMessage("CHS,Information " + errorInfo.ToString());
			}

			public void OnNoRmiProcessed(RmiID rmiID)
			{
				MonoSingleton<NetCHS>.instance.SendLogMessage("CHS,NoRmiProcessed : " + rmiID);
			}

			public void OnWarning(ErrorInfo errorInfo)
			{
				MonoSingleton<NetCHS>.instance.SendLogMessage("CHS,Warinig :  " + errorInfo.ToString());
			}

			public void OnChangeServerUdp(ErrorType reason)
			{
				MonoSingleton<NetCHS>.instance.SendLogMessage("CHS,ChangeServerUdp " + reason);
			}

			public void OnReceiveUserMessage(HostID sender, RmiContext rmiContext, ByteArray payload)
			{
				MonoSingleton<NetCHS>.instance.SendLogMessage("CHS,ReceiveUserMessage HostID : " + sender);
			}
		}

		public NetClient m_client;

		private NetConnectionParam m_connectionParam;

		private NetCHS.ClientEventSink_CHS m_eventSink;

		public ChannelC2S.Proxy m_c2sProxy;

		private ChannelS2C.Stub m_s2cStub;

		private bool bFirstLogin;

		/// <summary>
		/// Keeps ConnectCHS from starting a second Login. Login sets it at its start. The join
		/// callback, a failed or throwing Connect, the five-second timeout and CHS_Disconnect clear
		/// it.
		/// </summary>
		public bool bConnectTrying;

		/// <summary>
		/// When set, the watchdog quits the application instead of offering a retry.
		/// </summary>
		public bool bServerKick;

		/// <summary>
		/// Seconds between polls of IsConnectWaiting inside Login.
		/// </summary>
		private float m_WaitTime = 0.01f;

		public long iTempCnt;

		/// <summary>
		/// Asks the next Update to tear the connection down. The login reply sets it, so the
		/// teardown runs from Update rather than inside the reply handler.
		/// </summary>
		public bool m_bDisconnect;

		/// <summary>
		/// Start of the ten-second watchdog window. It is reset on each connect attempt, join
		/// failure, server leave and retry.
		/// </summary>
		public long time_connect = DateTime.Now.Ticks;

		public long time_stamp = DateTime.Now.Ticks;

		/// <summary>
		/// Time of the last FrameMove call; Update compares against it to pump at most every 100
		/// ms.
		/// </summary>
		public long time_netframemove = DateTime.Now.Ticks;

		/// <summary>
		/// True only once the join callback has reported success and nothing has cleared the flag
		/// since.
		/// </summary>
		public bool IsConnected()
		{
			return this.m_client != null && this.m_eventSink.IsConnected;
		}

		/// <summary>
		/// Re-reads the address and port from DefAddr, so a Login started after they change uses
		/// the new values.
		/// </summary>
		public void AfterSelect_IP_CHS()
		{
			this.m_connectionParam.serverIP = Singleton<DefAddr>.instance.NET_CHANNEL_SERVER_ADDR;
			this.m_connectionParam.serverPort = (ushort)Singleton<DefAddr>.instance.NET_CHANNEL_SERVER_PORT;
		}

		/// <summary>
		/// Builds the client, proxy, stub and sink once. The sink must exist before Update or
		/// ConnectCHS touches it. Attaching the proxy and stub routes the outgoing login request
		/// and its reply through this client.
		/// </summary>
		private void Start()
		{
			this.m_client = new NetClient();
			this.m_connectionParam = new NetConnectionParam();
			this.m_connectionParam.protocolVersion = AppCommon.m_Version_CHS;
			this.m_connectionParam.serverIP = Singleton<DefAddr>.instance.NET_CHANNEL_SERVER_ADDR;
			this.m_connectionParam.serverPort = (ushort)Singleton<DefAddr>.instance.NET_CHANNEL_SERVER_PORT;
			this.m_c2sProxy = new ChannelC2S.Proxy();
			this.m_s2cStub = new ChannelS2C.Stub();
			this.m_eventSink = new NetCHS.ClientEventSink_CHS(this.m_client, this.m_c2sProxy);
			this.m_s2cStub.P_Rpy_CHS_Login = new ChannelS2C.Stub.P_Rpy_CHS_LoginDelegate(this.P_Rpy_CHS_Login);
			this.m_client.AttachProxy(this.m_c2sProxy);
			this.m_client.AttachStub(this.m_s2cStub);
			this.m_bDisconnect = false;
		}

		public RmiContext GetRmiContextEncrypt(EncryptMode enc)
		{
			return new RmiContext
			{
				encryptMode = enc
			};
		}

		private IEnumerator Login()
		{
			this.AfterSelect_IP_CHS();
			this.SendLogMessage(string.Concat(new string[]
			{
				"CHS,Login 처리시작, IsConnectWaiting:",
				this.m_eventSink.IsConnectWaiting.ToString(),
				",IsConnected:",
				this.m_eventSink.IsConnected.ToString(),
				",bConnectTrying:",
				this.bConnectTrying.ToString(),
				" [ ",
				this.m_connectionParam.serverIP,
				" / ",
				this.m_connectionParam.serverPort.ToString(),
				" ]"
			}));
			// StartCoroutine runs Login synchronously up to its first yield. Because this flag is
			// set before that yield, a second ConnectCHS in the same frame already sees it.
			this.bConnectTrying = true;
			if (this.m_client != null)
			{
				// Drops any leftover session before connecting again.
				this.m_client.Disconnect();
			}
			bool connectResult = false;
			try
			{
				// Connect only starts the attempt; the outcome arrives later through
				// OnJoinServerComplete.
				connectResult = this.m_client.Connect(this.m_connectionParam);
				if (!connectResult)
				{
					this.SendLogMessage("CHS, m_client failed to connect to server!!");
					this.bConnectTrying = false;
				}
				MonoSingleton<GameManager>.instance.NetLoadingIndicator(true);
				// The timer and step are set even when Connect returned false. This arms Update's
				// watchdog, so a retry is offered ten seconds later.
				this.time_connect = DateTime.Now.Ticks;
				MonoSingleton<NetAS>.instance.eServerConnect_Step = ESERVER_CONNECT_STEP.ESTEP_CHS_LOGIN_START;
			}
			catch (Exception ex)
			{
				this.SendLogMessage("CHS, m_client.Connect CATCH : " + ex.Message);
				this.bConnectTrying = false;
				this.time_connect = DateTime.Now.Ticks;
				// A throwing Connect arms the watchdog the same way as a failed one.
				MonoSingleton<NetAS>.instance.eServerConnect_Step = ESERVER_CONNECT_STEP.ESTEP_CHS_LOGIN_START;
			}
			if (connectResult)
			{
				long time_Connect = DateTime.Now.Ticks;
				this.SendLogMessage(string.Concat(new string[]
				{
					"CHS,Connect응답대기중, IsConnectWaiting:",
					this.m_eventSink.IsConnectWaiting.ToString(),
					",IsConnected:",
					this.m_eventSink.IsConnected.ToString(),
					",bConnectTrying:",
					this.bConnectTrying.ToString()
				}));
				while (this.m_eventSink.IsConnectWaiting)
				{
					yield return new WaitForSeconds(this.m_WaitTime);
					long nowTime_Connect = DateTime.Now.Ticks;
					// DateTime ticks are 100 ns, so 50,000,000 ticks is 5 seconds; after that the
					// wait gives up without a reply, drops the pending attempt and leaves
					// IsConnectWaiting true.
					if (nowTime_Connect - time_Connect > 50000000L)
					{
						this.SendLogMessage("CHS,break");
						this.m_client.Disconnect();
						this.bConnectTrying = false;
						break;
					}
				}
				this.SendLogMessage(string.Concat(new string[]
				{
					"CHS,Connect결과, IsConnectWaiting:",
					this.m_eventSink.IsConnectWaiting.ToString(),
					",IsConnected:",
					this.m_eventSink.IsConnected.ToString(),
					",bConnectTrying:",
					this.bConnectTrying.ToString()
				}));
				// IsConnected stays false after the five-second timeout or a failed join, so no
				// login is sent in those cases.
				if (this.m_eventSink.IsConnected)
				{
					this.SendLogMessage(string.Concat(new string[]
					{
						"CHS,Connect결과,로그인패킷 전송 IsConnectWaiting:",
						this.m_eventSink.IsConnectWaiting.ToString(),
						",IsConnected:",
						this.m_eventSink.IsConnected.ToString(),
						",bConnectTrying:",
						this.bConnectTrying.ToString()
					}));
					Req_CHS_Login myRight = new Req_CHS_Login();
					myRight.strID = MonoSingleton<Info_Manager>.instance.User.sUser.strUserID;
					myRight.strPW = string.Empty;
					_CommonCHSHeader commonCHSHeader = new _CommonCHSHeader();
					// The running platform's RuntimePlatform enum value is sent truncated to a
					// byte.
					commonCHSHeader.byPhone = (byte)Application.platform;
					commonCHSHeader.iLoginVersion = AppCommon.iLoginVersion;
					commonCHSHeader.iChannelNo_CHS = Singleton<NetManager_GS>.instance.m_iChannel;
					// The login request goes out with Secure encryption, built by
					// GetRmiContextEncrypt.
					RmiContext rmiTcp = this.GetRmiContextEncrypt(EncryptMode.Secure);
					this.m_c2sProxy.P_Req_CHS_Login(HostID.HostID_Server, rmiTcp, commonCHSHeader, myRight);
					this.SendLogMessage(string.Concat(new object[]
					{
						"CHS,로그인전송 [ ",
						Singleton<DefAddr>.instance.NET_CHANNEL_SERVER_PORT,
						" / ",
						Singleton<DefAddr>.instance.NET_LOADBALANCE_SERVER_PORT,
						" ]"
					}));
				}
				else
				{
					this.SendLogMessage(string.Concat(new string[]
					{
						"CHS,Connect결과,접속중아님 IsConnectWaiting:",
						this.m_eventSink.IsConnectWaiting.ToString(),
						",IsConnected:",
						this.m_eventSink.IsConnected.ToString(),
						",bConnectTrying:",
						this.bConnectTrying.ToString()
					}));
				}
			}
			yield break;
		}

		/// <summary>
		/// Records whether the server kicked this client, so the watchdog later quits instead of
		/// retrying, then tears the connection down.
		/// </summary>
		public void NetDisconnect(bool serverKick)
		{
			this.bServerKick = serverKick;
			this.bFirstLogin = false;
			this.CHS_Disconnect();
		}

		private IEnumerator Logout()
		{
			this.CHS_Disconnect();
			yield return null;
			yield break;
		}

		/// <summary>
		/// Resets the sink flags and bConnectTrying to the pre-connect state and disables the
		/// component. That stops Update, and with it FrameMove and the watchdog, until ConnectCHS
		/// enables it again. Clearing m_bDisconnect keeps the next Update from repeating the
		/// teardown.
		/// </summary>
		private void CHS_Disconnect()
		{
			this.SendLogMessage("CHS, 연결해제 처리 시작 =====================================");
			this.m_eventSink.IsConnectWaiting = true;
			this.m_eventSink.IsConnected = false;
			this.bConnectTrying = false;
			this.m_client.Disconnect();
			base.enabled = false;
			this.m_bDisconnect = false;
			this.SendLogMessage("CHS, 연결해제 처리 끝 =====================================");
		}

		private void Update()
		{
			if (this.m_bDisconnect)
			{
				this.CHS_Disconnect();
			}
			if (this.m_eventSink == null)
			{
				return;
			}
			// 1,000,000 ticks is 100 ms, so FrameMove runs at most about ten times a second
			// however high the frame rate.
			if (DateTime.Now.Ticks - this.time_netframemove > 1000000L)
			{
				this.time_netframemove = DateTime.Now.Ticks;
				if (this.m_client != null)
				{
					this.m_client.FrameMove();
				}
			}
			// 100,000,000 ticks is ten seconds. With no connection, still at the CHS login step,
			// and ten seconds since time_connect, this branch fires every frame until time_connect
			// is reset.
			if (!this.m_eventSink.IsConnected && MonoSingleton<NetAS>.instance.eServerConnect_Step == ESERVER_CONNECT_STEP.ESTEP_CHS_LOGIN_START && DateTime.Now.Ticks - this.time_connect > 100000000L)
			{
				if (this.bServerKick)
				{
					this.SendLogMessage("CHS,서버킥대상자, 종료처리!");
					GameManager.ApplicationQuit(true);
				}
				else if (!MonoSingleton<SR_SceneManager>.instance.IsSceneLoading && MonoSingleton<UI_PopupManager>.instance != null && !MonoSingleton<UI_PopupManager>.instance.MSGBOX.CheckSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.NETWORK))
				{
					// The dialog opens only when no scene is loading and no network message box is
					// already active, so repeated frames do not stack dialogs.
					this.SendLogMessage("CHS 패킷보낸지 10초 지남!!!! 클라이언트 접속 끊어버리고 재접속 시도,m_eventSink.IsConnected: " + this.m_eventSink.IsConnected);
					MonoSingleton<GameManager>.instance.OpenMsgBoxNetworkErrorRetryOrQuit(delegate
					{
						// Restarting time_connect and setting IsConnectWaiting before ConnectCHS
						// gives the new attempt a fresh ten-second window.
						this.time_connect = DateTime.Now.Ticks;
						MonoSingleton<GameManager>.instance.NetLoadingIndicator(true);
						this.SendLogMessage("###### [메시지박스]CHS,설정된 시간마다 재접속시도!");
						this.m_eventSink.IsConnectWaiting = true;
						this.ConnectCHS();
					}, null);
				}
			}
		}

		protected override void OnDestroy()
		{
			if (this.m_client != null)
			{
				this.m_client.Disconnect();
			}
			base.OnDestroy();
		}

		public void SendLogMessage(string szLog)
		{
			Debug.Log(szLog);
			CLogFile.WriteLog(szLog);
		}

		/// <summary>
		/// Writes to the Unity error log only in debug builds; the log file always receives the
		/// line.
		/// </summary>
		public void SendLogErrorMessage(string szLog)
		{
			if (Debug.isDebugBuild)
			{
				Debug.LogError(szLog);
			}
			CLogFile.WriteLog(szLog);
		}

		/// <summary>
		/// Enables the component first so Update pumps the client during the attempt. It then
		/// returns early if already connected or if a Login is already in flight.
		/// </summary>
		public void ConnectCHS()
		{
			base.enabled = true;
			if (this.IsConnected())
			{
				this.SendLogMessage("CHS,ConnectCHS,이미접속중이므로 pass!");
				return;
			}
			if (this.bConnectTrying)
			{
				this.SendLogMessage(string.Concat(new string[]
				{
					"CHS,ConnectCHS(),이미접속시도중이므로패쓰!:",
					this.m_eventSink.IsConnectWaiting.ToString(),
					",IsConnected:",
					this.m_eventSink.IsConnected.ToString(),
					",bConnectTrying:",
					this.bConnectTrying.ToString()
				}));
				return;
			}
			// This try covers only starting the coroutine and the part of Login that runs before
			// its first yield. Later exceptions inside Login do not reach these handlers.
			try
			{
				this.SendLogMessage("CHS,ConnectCHS 시작");
				base.StartCoroutine(this.Login());
				this.SendLogMessage("CHS,ConnectCHS 끝");
			}
			catch (SocketException ex)
			{
				string szLog = "### ConnectCHS SocketException catch! e : " + ex.ToString();
				this.SendLogErrorMessage(szLog);
			}
			catch (Exception ex2)
			{
				string szLog2 = "### ConnectCHS catch! e : " + ex2.ToString();
				this.SendLogErrorMessage(szLog2);
			}
		}

		/// <summary>
		/// Logs each channel entry when byRet is 1. Every reply, whatever its byRet, is then
		/// forwarded to NetManager_CHS, and m_bDisconnect schedules the teardown. It returns true
		/// even when an exception was caught and logged.
		/// </summary>
		public bool P_Rpy_CHS_Login(HostID remote, RmiContext rmiContext, _CommonCHSHeader Hd, Rpy_CHS_Login Msg)
		{
			try
			{
				string szLog = "P_Rpy_CHS_Login도착 : byRet:" + Msg.byRet.ToString();
				this.SendLogMessage(szLog);
				if (Msg.byRet == 1)
				{
					int num = Msg.lstServerState.Count;
					for (int i = 0; i < num; i++)
					{
						Info_Channel.ChannelInfo channelInfo = Msg.lstServerState[i];
						szLog = string.Concat(new string[]
						{
							"[",
							i.ToString(),
							"/",
							num.ToString(),
							"]채널정보,iGroupNo:",
							channelInfo.iGroupNo.ToString(),
							",szGroupName:",
							channelInfo.szGroupName.ToString(),
							",szLSIP:",
							channelInfo.szLSIP.ToString(),
							",wPort:",
							channelInfo.wPort.ToString(),
							",byState:",
							channelInfo.byState.ToString(),
							",byUse:",
							channelInfo.byUse.ToString()
						});
						this.SendLogMessage(szLog);
					}
				}
				Singleton<NetManager_CHS>.instance.Recv_Rpy_CHS_Login(Msg);
				this.SendLogMessage("CHS,DisConnectCHS 시작");
				this.m_bDisconnect = true;
				this.SendLogMessage("CHS,DisConnectCHS 끝");
			}
			catch (Exception ex)
			{
				string szLog2 = "### P_Rpy_CHS_Login catch! e : " + ex.ToString();
				this.SendLogErrorMessage(szLog2);
			}
			return true;
		}
	}
}
