/*
 * Connects a Unity client to an account server through a Proud NetClient, sends one request
 * (login, account change or version check) and drops the connection once the reply is handled.
 * ConnectAS starts the Login coroutine. Login connects, waits up to five seconds for the join
 * result reported by the nested event sink, then sends the request chosen by the connect type
 * through NetManager_AS. Replies reach the stub handlers registered in Start; each forwards the
 * message to NetManager_AS and sets m_bDisconnect, so the next Update tears the connection down.
 * Update pumps FrameMove every 0.1 seconds, and after ten seconds unconnected in the login-start
 * step it either quits (when kicked) or offers a retry dialog. The sink's IsConnectWaiting and
 * IsConnected flags, together with bConnectTrying, are the shared state that gates every connect
 * attempt.
 */
using UnityEngine;



namespace BrivaFen
{
	/// <summary>
	/// Reached elsewhere as NetAS.instance through MonoSingleton; the nested sink uses that
	/// instance to reset timers and disconnect the client.
	/// </summary>
	public class NetAS : MonoSingleton<NetAS>
	{
		/// <summary>
		/// Created in Start and public so the nested sink can call Disconnect on it directly.
		/// </summary>
		public Nettention.Proud.NetClient				m_client;
		/// <summary>
		/// Address and port are reloaded from DefAddr before every login, so the values set in
		/// Start are only a first default.
		/// </summary>
		Nettention.Proud.NetConnectionParam				m_connectionParam;
		// 클라이언트 이벤트 처리 핸들러
		ClientEventSink_AS	m_eventSink;
		/// <summary>
		/// Outgoing calls go through this proxy and replies arrive through the stub; Start attaches
		/// both to m_client.
		/// </summary>
		public AccountC2S.Proxy 						m_c2sProxy;
		AccountS2C.Stub 								m_s2cStub;
		
		
		/// <summary>
		/// Stored by Login so the retry dialog in Update reconnects with the same request type.
		/// </summary>
		public EAS_CONNECT_TYPE							m_eConnectType;
		
		bool											bFirstLogin				= false;
		/// <summary>
		/// True from the start of Login until the join result arrives, Connect fails or throws, or
		/// the five-second wait times out; while it is set, ConnectAS refuses to start another
		/// Login.
		/// </summary>
		public bool										bConnectTrying			= false;
		/// <summary>
		/// Read only in Update's ten-second timeout branch, where true quits the application
		/// instead of offering a retry.
		/// </summary>
		public bool										bServerKick				= false;										// 서버로부터 킥당할 경우
		public long										iTempCnt 				= 0;
		/// <summary>
		/// Login sets this to ESTEP_AS_LOGIN_START whether Connect succeeds or not, which arms
		/// Update's ten-second timeout.
		/// </summary>
		public ESERVER_CONNECT_STEP						eServerConnect_Step;
		// 제지할 시간
		float m_WaitTime = 0.01f;


		/// <summary>
		/// All times are DateTime ticks of 100 ns, so one second is 10,000,000 ticks; this one
		/// restarts on each connect attempt, failed join, server leave and retry.
		/// </summary>
		public long	time_connect = System.DateTime.Now.Ticks;				//연결시간
		public long	time_stamp = System.DateTime.Now.Ticks;					//연결시간
		public long	time_netframemove = System.DateTime.Now.Ticks;			//NetFrameMove시간
		/// <summary>
		/// Reply handlers set this instead of disconnecting; Update sees it on the next frame and
		/// calls AS_Disconnect, which clears it again.
		/// </summary>
		public bool m_bDisconnect = false;										//접속을 종료해야할 타이밍을 별도로 잡아서 강제 종료를 시키기 위한 변수	
		
		
		
		
		

		//----------------------------------------------------
		// Property
		
		//현재 접속중인지 확인
		public bool IsConnected( )
		{
			// Checking m_client first short-circuits before Start has run, when both the client
			// and the sink are still null; the sink flag turns true only in OnJoinServerComplete.
			if( m_client != null && m_eventSink.IsConnected )
				return true;	
			else 
				return false;
		}
		
		
		
		
		
		//----------------------------------------------------
		// 네트워크 디파인 IP, PORT
		public void AfterSelect_IP_AS()
		{
			// Login calls this first, so a server chosen after Start is used on the next attempt.
			m_connectionParam.serverIP 		= Singleton< DefAddr >.instance.NET_ACCOUNT_SERVER_ADDR;
			m_connectionParam.serverPort 	= (ushort)Singleton< DefAddr >.instance.NET_ACCOUNT_SERVER_PORT;
		}


		

		/// <summary>
		/// Builds the client, connection parameters, proxy, stub and sink. ConnectAS and Update
		/// depend on these objects, so Start must have run before the first connect.
		/// </summary>
		void Start()
		{
			m_client = new Nettention.Proud.NetClient();
			m_connectionParam = new Nettention.Proud.NetConnectionParam();
				
			m_connectionParam.protocolVersion = AppCommon.m_Version_AS;
			
			
			// gameserver
			m_connectionParam.serverIP	 	= Singleton< DefAddr >.instance.NET_ACCOUNT_SERVER_ADDR;
			m_connectionParam.serverPort 	= (ushort)Singleton< DefAddr >.instance.NET_ACCOUNT_SERVER_PORT;
			m_c2sProxy						= new AccountC2S.Proxy( );
			m_s2cStub						= new AccountS2C.Stub( );
			// The sink constructor registers its handlers on m_client, so the client has to exist
			// before this line.
			m_eventSink						= new ClientEventSink_AS( m_client, m_c2sProxy );
				
				
				
	
			//주의:패킷핸들러 넣어줘야함!!!
			m_s2cStub.P_Rpy_AS_Login					= P_Rpy_AS_Login;					//로그인응답
			m_s2cStub.P_Rpy_AS_Change_Account			= P_Rpy_AS_Change_Account;			//계정 변경
			m_s2cStub.P_Rpy_AS_Version_Check			= P_Rpy_AS_Version_Check;			//버젼체크
			

			// Attaching the stub lets the handlers assigned above receive replies; attaching the
			// proxy routes outgoing account calls through this client.
			m_client.AttachProxy( m_c2sProxy );
			m_client.AttachStub( m_s2cStub );

			m_bDisconnect = false;
		}
	
		
		//---------------------------------------------------------------------
		// 암호화방식지정
		public Nettention.Proud.RmiContext GetRmiContextEncrypt( Nettention.Proud.EncryptMode enc )
		{
			// Builds a new context on each call, with only the encryption mode set.
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext( );
			rmiContext.encryptMode = enc;

			return rmiContext;
		}


		
		//---------------------------------------------------------------------
		// 로그인
		System.Collections.IEnumerator Login( EAS_CONNECT_TYPE	eConnectType)
		{
			// Remember the type for retries, then reload the address so the connection uses the
			// currently selected server.
			m_eConnectType											= eConnectType;
			
			// 서버목록에서 선택된 접속서버 IP와 PORT를 갱신한다.
			AfterSelect_IP_AS();
			SendLogMessage("AS,Login 처리시작, IsConnectWaiting:"+ m_eventSink.IsConnectWaiting.ToString() + ",IsConnected:"+ m_eventSink.IsConnected.ToString()+",bConnectTrying:" + bConnectTrying.ToString() + " [ "+ m_connectionParam.serverIP+ " / "+ m_connectionParam.serverPort.ToString() + " ]" );
			// Set before Connect so that a second ConnectAS arriving during the wait is turned
			// away.
			bConnectTrying = true;
			
			
			
			
			// 네트웍 연결시킴.
			// 서버와의 연결은 Nettention.Proud.NetClient()에 의해 처리된다.
			if (m_client != null)
				m_client.Disconnect();			//이전거 종료시키고..
			

			bool bConnect = false;
			try
			{   
				// 네트웍 연결시도
				bConnect = m_client.Connect(m_connectionParam);

				// A false return only clears the trying flag; the lines below still start the
				// loading indicator and arm the timeout, so Update later offers a retry.
				if(bConnect == false )
				{
					SendLogMessage("AS, m_client failed to connect to server!!" );
					bConnectTrying = false;
				}
				
				MonoSingleton<GameManager>.instance.NetLoadingIndicator(true);
				time_connect = System.DateTime.Now.Ticks;					//초기화
				eServerConnect_Step = ESERVER_CONNECT_STEP.ESTEP_AS_LOGIN_START;
			}
			catch (System.Exception e)
			{
				// A thrown Connect behaves like a failed one, except that the loading indicator is
				// not turned on.
				SendLogMessage("AS,m_client.Connect CATCH : " + e.Message );
				bConnectTrying = false;
				time_connect = System.DateTime.Now.Ticks;
				eServerConnect_Step = ESERVER_CONNECT_STEP.ESTEP_AS_LOGIN_START;
			}


			if (!bConnect)
				SendLogMessage("AS, bConnect is fail");

			else
			{
				//네트웍 응답을 기다림.
				long lWait_Start, lWait_End;
				lWait_Start = System.DateTime.Now.Ticks;
				
				SendLogMessage("AS,Connect응답대기중, IsConnectWaiting:"+ m_eventSink.IsConnectWaiting.ToString() + ",IsConnected:"+ m_eventSink.IsConnected.ToString() +",bConnectTrying:"+bConnectTrying.ToString());
				// IsConnectWaiting is cleared by OnJoinServerComplete, which runs inside FrameMove
				// called from Update, so this loop only ends early while the component is enabled.
				while( m_eventSink.IsConnectWaiting )
				{
					yield return new WaitForSeconds(m_WaitTime);
					
					lWait_End = System.DateTime.Now.Ticks;
					// 5 × 10,000,000 ticks is five seconds; after that the attempt is abandoned
					// and the client disconnected.
					if(lWait_End- lWait_Start > 5f*10000000)
					{
						//서버에 접속을 시도했으나 아직 m_client.Connect 가 유효하지 않음.
						SendLogMessage("AS,break" );
						bConnectTrying = false;
						// IsConnected is still false here, so no request is sent below, and
						// Update's timeout path takes over.
						m_client.Disconnect();
						break;
					}
				}

				SendLogMessage("AS,Connect결과, IsConnectWaiting:"+ m_eventSink.IsConnectWaiting.ToString() + ",IsConnected:"+ m_eventSink.IsConnected.ToString() +",bConnectTrying:"+bConnectTrying.ToString() );

				//로그인 패킷 송신
				if( m_eventSink.IsConnected )
				{
					// Reached only when the join succeeded; the connect type given to ConnectAS
					// decides which single request is sent.
					SendLogMessage("AS,Connect결과,로그인패킷 전송 IsConnectWaiting:"+ m_eventSink.IsConnectWaiting.ToString() + ",IsConnected:"+ m_eventSink.IsConnected.ToString() +",bConnectTrying:"+bConnectTrying.ToString() );
					
					
					//로그인, 로그인정보 전송
					if(eConnectType == EAS_CONNECT_TYPE.ECONNECT_NORMAL)
					{
						// A normal login sends the stored member ID, user type, auth token and raw
						// result of the current user.
						Info_User.SUser sUser	= MonoSingleton<Info_Manager>.instance.User.sUser;
						string szAccountID		= sUser.strMemberID;				//ID
						Def.DEF_USER_TYPE eUserType = sUser.eUserType;
						string szAuthToken		= sUser.strAuthToken;
						string szRawResult 		= sUser.strRawResult;				//raw_result
						
						
						Singleton<NetManager_AS>.instance.Send_Req_AS_Login			(szAccountID, eUserType, szAuthToken, szRawResult);
					}
					else if( eConnectType == EAS_CONNECT_TYPE.ECONNECT_CHANGE_ACCOUNT)
					{
						// An account change sends the current user's member ID and type together
						// with the new account's ID, type, token and raw result.
						Info_User.ChangeAuthInfo ChangeAuthInfo	= MonoSingleton<Info_Manager>.instance.User._ChangeAuthInfo;
						
						string MemberID 		= ChangeAuthInfo._AuthInfo.MemberID;
						Def.DEF_USER_TYPE UserType 		= ChangeAuthInfo._UserType;
						string AuthToken		= ChangeAuthInfo._AuthInfo.AuthToken;
						string RawResult		= ChangeAuthInfo._AuthInfo.RawResult;


						Singleton<NetManager_AS>.instance.Send_Req_AS_Change_Account(MonoSingleton<Info_Manager>.instance.User.sUser.strMemberID, MonoSingleton<Info_Manager>.instance.User.sUser.eUserType, MemberID, UserType, AuthToken, RawResult);
					}
					else if( eConnectType == EAS_CONNECT_TYPE.ECONNECT_VERSION_CHECK)
					{
						//플랫폼 버젼과 클라이언트 버젼을 비교하여 갱신유무 결정
						
						//현재 클라이언트 플랫폰
						byte Platform = (byte)(Application.platform);

						//현재 클라이언트 버젼
						string Version = MonoSingleton<GameManager>.instance.Get_ClientVersion( ).ToString( );
						// Platform is Unity's RuntimePlatform value cast to a byte; the version is
						// the client version turned into a string.
						SendLogMessage("AS, Version Check] Platform:"+ Platform.ToString( ) +" / Version: " + Version);

						Singleton<NetManager_AS>.instance.Send_Req_AS_Version_Check	(Platform, Version);
					}

					
					SendLogMessage("AS,로그인전송 [ "+ Singleton<DefAddr>.instance.NET_ACCOUNT_SERVER_PORT + " / "+ Singleton<DefAddr>.instance.NET_ACCOUNT_SERVER_PORT.ToString() + " ]" );

				}
				else
				{
					SendLogMessage("AS,Connect결과,접속중아님 IsConnectWaiting:"+ m_eventSink.IsConnectWaiting.ToString() + ",IsConnected:"+ m_eventSink.IsConnected.ToString() +",bConnectTrying:"+bConnectTrying.ToString() );
				}

			}
		}

		
		//현재 접속중인 서버에서 연결을 끊는다.
		public void NetDisconnect( bool serverKick )
		{
			// Records whether the drop was a server kick, for Update's timeout branch to read.
			// AS_Disconnect disables the component, so that branch only runs again after ConnectAS
			// re-enables it.
			bServerKick 	= serverKick;
			bFirstLogin		= false;
			AS_Disconnect();
		}

		//---------------------------------------------------------------------
		// 로그아웃
		
		System.Collections.IEnumerator Logout()
		{
			// Disconnects at once and finishes after one frame.
			AS_Disconnect();
			yield return null;
		}

		//---------------------------------------------------------------------
		// 네트웍 연결 해제
		void AS_Disconnect()
		{
			// Resets the sink to its constructor state (waiting, not connected), so the next
			// Login's wait loop waits for a fresh join result.
			SendLogMessage("AS, 연결해제 처리 시작 =====================================" );
			
			m_eventSink.IsConnectWaiting = true;
			m_eventSink.IsConnected = false;
			bConnectTrying = false;
			m_client.Disconnect();
			// Disabling stops Update and therefore FrameMove until ConnectAS sets enabled again.
			enabled = false;
			m_bDisconnect = false;
			
			SendLogMessage("AS, 연결해제 처리 끝 =====================================" );
		}

		//---------------------------------------------------------------------
		// 네트웍 엔진 FraneMove
		void Update()
		{
			// A pending disconnect is handled first; the rest of this Update still runs even
			// though AS_Disconnect has just disabled the component.
			if ( m_bDisconnect )
			{
				AS_Disconnect();	
			} 
			if (m_eventSink == null)
			{
				SendLogMessage("AS,Update, m_eventSink == null!");
				return;
			}

			//0.1초에 한번씩 FrameMove() Call
			if( ( System.DateTime.Now.Ticks - time_netframemove ) > 0.1f * 1000 * 10000)
			{
				// The check above is 0.1 × 1000 × 10000 = 1,000,000 ticks, so FrameMove runs about
				// every 0.1 s however fast frames come.
				time_netframemove = System.DateTime.Now.Ticks;			//초기화

				if( m_client != null )
				{
					// FrameMove is where the NetClient calls the sink callbacks and the reply
					// handlers, so they run on this thread.
					m_client.FrameMove( );                  
				}
			}
			
			// The connected branch computes a ten-second check but does nothing inside it.
			if (m_eventSink.IsConnected)                        
			{
				//접속되어있으면
				if( (System.DateTime.Now.Ticks - time_connect) > 10f*1000000*10 )
				{
					//10초에 한번씩
				}
			}
			else 	//접속되어있지 않으면
			{            
				// The timeout applies only after Login has run. 10 × 1,000,000 × 10 = 100,000,000
				// ticks, so it fires once ten seconds have passed since time_connect.
				if( eServerConnect_Step == ESERVER_CONNECT_STEP.ESTEP_AS_LOGIN_START)
				{
					if( (System.DateTime.Now.Ticks - time_connect) > 10f*1000000*10 )
					{
						if(bServerKick)				//킥당해서 접속이 끊어진경우에는 게임 자체를 종료함.
						{
							SendLogMessage("AS,서버킥대상자, 종료처리!" );
							// A kicked client ends the game instead of reconnecting.
							GameManager.ApplicationQuit(true);
						}
						else if( !MonoSingleton<SR_SceneManager>.instance.IsSceneLoading && (Object)MonoSingleton<UI_PopupManager>.instance != null && !MonoSingleton<UI_PopupManager>.instance.MSGBOX.CheckSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.NETWORK) )
						{
							// The dialog opens only when no scene is loading, the popup manager
							// exists and no network message box is already open; time_connect is
							// not reset until the user answers, so that last check stops a second
							// dialog on later frames.
							SendLogMessage("AS 패킷보낸지 10초 지남!!!! 클라이언트 접속 끊어버리고 재접속 시도,m_eventSink.IsConnected: " + m_eventSink.IsConnected.ToString( ));
							
							// The retry callback restarts the ten-second timer and marks the sink
							// as waiting before calling ConnectAS. ConnectAS still skips the
							// attempt while bConnectTrying is set.
							MonoSingleton<GameManager>.instance.OpenMsgBoxNetworkErrorRetryOrQuit(delegate
							                                                                      {
								//재접속 스타트(10초후)
								time_connect = System.DateTime.Now.Ticks;
								MonoSingleton<GameManager>.instance.NetLoadingIndicator(true);
								
								SendLogMessage("###### [메시지박스]AS,설정된 시간마다 재접속시도!" );
								m_eventSink.IsConnectWaiting = true;
								ConnectAS(m_eConnectType);
							}, null);
						}


					}

				} //ESTEP_AS_LOGIN_START
			}
		}
		//---------------------------------------------------------------------
		

		
		protected override void OnDestroy( )
		{
			// Disconnects before the singleton's own teardown in base.OnDestroy.
			if (m_client != null)
				m_client.Disconnect();
			
			
			base.OnDestroy( );
		}

		//로그 메시지 출력
		public void SendLogMessage(string szLog)
		{
			// Each log line goes to both the Unity console and CLogFile.
			Debug.Log(szLog);
			CLogFile.WriteLog(szLog);
		}


		//에러메시지 출력
		public void SendLogErrorMessage(string szLog)
		{
			// Same as SendLogMessage, but logged as an error in the console.
			Debug.LogError(szLog);
			CLogFile.WriteLog(szLog);
		}



		//=====================================================
		//연결 API
		//
		public void ConnectAS(EAS_CONNECT_TYPE		eConnectType )
		{
			// Re-enabled before anything else so Update pumps FrameMove again, which Login's wait
			// loop needs in order to see the join result.
			enabled = true;
			if( IsConnected() )
			{
				SendLogMessage("AS,ConnectCHS,이미접속중이므로 pass!");
				return;            
			}
			
			// Stops overlapping coroutines: only one Login runs until the trying flag is cleared.
			if( bConnectTrying )
			{
				SendLogMessage( "AS,ConnectAS(),이미접속시도중이므로패쓰!:"+m_eventSink.IsConnectWaiting.ToString( )+ ",IsConnected:"+m_eventSink.IsConnected.ToString( )+",bConnectTrying:"+bConnectTrying.ToString());
				return;            
			}        

			try
			{
				SendLogMessage("AS,ConnectAS 시작");
				StartCoroutine( Login(eConnectType) );             
				SendLogMessage("AS,ConnectAS 끝");
			}
			catch(System.Net.Sockets.SocketException e)
			{
				string szErr = "### ConnectAS SocketException catch! e : " + e.ToString( );
				SendLogErrorMessage( szErr );
			}
			catch(System.Exception e)
			{
				string szErr = "### ConnectAS catch! e : " + e.ToString( );
				SendLogErrorMessage( szErr );
			}
		}

		

		//---------------------------------------------------------
		//계정서버 패킷핸들러
		//---------------------------------------------------------
		
		//---------------------------------------------------------------------
		// 로그인
		public bool P_Rpy_AS_Login( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonASHeader Hd,  Rpy_AS_Login Msg )
		{
			// Runs inside FrameMove. The reply is forwarded to NetManager_AS whatever its result,
			// a disconnect is deferred to Update, and only a successful login goes on to request
			// the CHS login.
			try
			{
				string szMsg = "P_Rpy_AS_Login도착 : byRet:"+ Msg.byRet.ToString();
				SendLogMessage(szMsg);
				if(Msg.byRet == (byte)Def.CONTENTS_RESULT.SUCCESS)
				{
					szMsg = "P_Rpy_AS_Login strUserID = " + Msg.strUserID + " byMemberType = " + Msg.byMemberType;
					SendLogMessage(szMsg);
				}

				// Forwarded before the disconnect flag is set, so NetManager_AS handles the reply
				// while the connection is still up.
				Singleton<NetManager_AS>.instance.Recv_Rpy_AS_Login( Msg );


				//접속종료
				SendLogMessage("AS,DisConnectAS 시작");
				// Deferred rather than immediate; Update performs the disconnect on its next
				// frame.
				m_bDisconnect = true;
				string szLog = "P_Rpy_AS_Login, m_bDisconnect : " + m_bDisconnect.ToString( );
				SendLogMessage(szLog);
				SendLogMessage("AS,DisConnectAS 끝");


				//로그인 성공 CHS 서버에 접속
				if(Msg.byRet == (byte)Def.CONTENTS_RESULT.SUCCESS)
					Singleton<NetManager_CHS>.instance.Send_Req_CHS_Login();
			}
			catch (System.Exception e)
			{
				string szErr = "### P_Rpy_AS_Login catch! e : " + e.ToString( );
				SendLogErrorMessage( szErr );
			}
			
			// Returns true on every path, including a caught exception.
			return true;
		}
		
		
		//---------------------------------------------------------------------
		// 계정 변경
		public bool P_Rpy_AS_Change_Account( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonASHeader Hd,  Rpy_AS_Change_Account Msg )
		{
			// Same pattern as the login reply: log, forward to NetManager_AS, defer the
			// disconnect; there is no follow-up request.
			try
			{
				string szMsg = "Rpy_AS_Change_Account도착 : byRet:"+ Msg.byRet.ToString();
				SendLogMessage(szMsg);
				if(Msg.byRet == (byte)Def.CONTENTS_RESULT.SUCCESS)
				{
					szMsg = "Rpy_AS_Change_Account strUserID = " + Msg.strUserID + " byMemberType = " + Msg.byMemberType + " strMemberID = " + Msg.strMemberID;
					SendLogMessage(szMsg);
				}

				Singleton<NetManager_AS>.instance.Recv_Rpy_AS_Change_Account( Msg );
				
				//접속종료
				SendLogMessage("AS,DisConnectAS 시작");
				m_bDisconnect = true;
				SendLogMessage("AS,DisConnectAS 끝");
			}
			catch (System.Exception e)
			{
				string szErr = "### Rpy_AS_Change_Account catch! e : " + e.ToString( );
				SendLogErrorMessage( szErr );
			}
			
			// Always true, as with the other handlers.
			return true;
		}
		

		//---------------------------------------------------------------------
		// 버젼 확인
		public bool P_Rpy_AS_Version_Check( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonASHeader Hd,  Rpy_AS_Version_Check Msg )
		{
			// Logs the returned platform, version and address fields only on success; the message
			// is forwarded and the disconnect deferred either way.
			try
			{
				string szMsg = "Rpy_AS_Version_Check도착 : byRet:"+ Msg.byRet.ToString();
				SendLogMessage(szMsg);
				if(Msg.byRet == (byte)Def.CONTENTS_RESULT.SUCCESS)
				{
					szMsg = "P_Rpy_AS_Version_Check byPlatform = " + Msg.byPlatform + " strVer = " + Msg.strVer + " ulIPAddress = " + Msg.ulIPAddress.ToString() + " wTcpPort = " + Msg.wTcpPort.ToString() + " strCdnPath = " + Msg.strCdnPath.ToString() + " strIPAdress = " + Msg.strIPAdress.ToString();
					SendLogMessage(szMsg);
				}

				// NetManager_AS receives the whole reply, including its address and CDN path
				// fields.
				Singleton<NetManager_AS>.instance.Recv_Rpy_AS_Version_Check( Msg );
				
				//접속종료
				SendLogMessage("AS,DisConnectAS 시작");
				m_bDisconnect = true;
				SendLogMessage("AS,DisConnectAS 끝");
			}
			catch (System.Exception e)
			{
				string szErr = "### P_Rpy_AS_Version_Check catch! e : " + e.ToString( );

				SendLogErrorMessage( szErr );
			}
			
			return true;
		}


		//-----------------------------------
		// 서버 클라이언트 이벤트 핸들러 클래스;	Nettention.Proud.NetClient의 이벤트를 처리한다.
		public class ClientEventSink_AS
		{
			// 클라이언트 객체
			Nettention.Proud.NetClient 		m_client;
			AccountC2S.Proxy 				m_c2sProxy;
			
			
			// 접속 시도 중이면 참이다
			public bool IsConnectWaiting ;
			// 접속이 성공했으면 참이다.
			public bool IsConnected ;
			// Login에 사용될 GroupID
			public Nettention.Proud.HostID GroupID;


			/// <summary>
			/// Starts in the waiting, not-connected state that AS_Disconnect restores later. Each
			/// handler assignment replaces any handler already set on the client.
			/// </summary>
			public ClientEventSink_AS(Nettention.Proud.NetClient client, AccountC2S.Proxy proxy )
			{
				// gameserver
				m_client	= client;
				m_c2sProxy	= proxy;
					
				IsConnectWaiting = true;
				IsConnected = false;
				// Stays HostID_None until a P2P join event reports a group.
				GroupID = Nettention.Proud.HostID.HostID_None;                  
					
					
				// ClientStub의 이벤트 핸들러를 등록한다.
				m_client.JoinServerCompleteHandler	= new Nettention.Proud.NetClient.JoinServerCompleteDelegate(  OnJoinServerComplete );
				m_client.LeaveServerHandler			= new Nettention.Proud.NetClient.LeaveServerDelegate(         OnLeaveServer);
				m_client.P2PMemberJoinHandler		= new Nettention.Proud.NetClient.P2PMemberJoinDelegate(       OnP2PMemberJoin);
				m_client.P2PMemberLeaveHandler		= new Nettention.Proud.NetClient.P2PMemberLeaveDelegate(      OnP2PMemberLeave);
				m_client.ErrorHandler				= new Nettention.Proud.NetClient.ErrorInfoDelegate(           OnError);
				m_client.WarningHandler				= new Nettention.Proud.NetClient.ErrorInfoDelegate(           OnWarning);
				m_client.ExceptionHandler			= new Nettention.Proud.NetClient.ExceptionDelegate(           OnException);
				m_client.InformationHandler			= new Nettention.Proud.NetClient.ErrorInfoDelegate(           OnInformation);
				m_client.NoRmiProcessedHandler		= new Nettention.Proud.NetClient.NoRmiProcessedDelegate(      OnNoRmiProcessed);
				m_client.ChangeServerUdpStateHandler= new Nettention.Proud.NetClient.ChangeServerUdpStateDelegate(OnChangeServerUdp);
				m_client.ReceivedUserMessageHandler	= new Nettention.Proud.NetClient.ReceiveUserMessageDelegate(  OnReceiveUserMessage);       

			}
			
			//---------------------------------------------------------------------


			#region 서버에서 클라이언트로 날아오는 이벤트를 처리하는 핸들러들. 닷넷 클라이언트는 반드시 이 핸들러들을 FrameMove에 의해서 (NetClient.FrameMove()가 호출된 쓰레드에서) 호출되도록 한다. 그렇게 하기 때문에 굳이 쓰레드에 대해 고민하거나 lock을 걸 필요가 없다.
			
			
			
			// 서버 접속 시도의 결과가 도착했다.
			// 서버에 접속에 성공한 것만을 의미하며 서버에 등록된 것은 아니다. 로그인을 해야한다.
			public void OnJoinServerComplete(Nettention.Proud.ErrorInfo info, Nettention.Proud.ByteArray replyFromServer)
			{
				// Clearing both flags here ends Login's wait loop and lets ConnectAS try again.
				NetAS.instance.bConnectTrying = false;
				IsConnectWaiting = false;
				
				NetAS.instance.SendLogMessage("AS,#####OnJoinServerComplete!!!! Client HostID = " + m_client.LocalHostID);

				
				
				//결과
				if (info.errorType == Nettention.Proud.ErrorType.ErrorType_Ok)
				{
					//연결성공
					NetAS.instance.SendLogMessage("AS,Server connection ok. Client HostID = " +  m_client.LocalHostID); 
					// The only place IsConnected becomes true; IsConnected() and Login's send step
					// read it.
					IsConnected = true;
				}
				else
				{
					//연결실패
					NetAS.instance.SendLogMessage("AS,Server connection failed.");

					// On a failed join the client is dropped and the ten-second timer restarted,
					// so Update later offers a retry while IsConnected stays false.
					NetAS.instance.m_client.Disconnect( );
					NetAS.instance.time_connect = System.DateTime.Now.Ticks;				//초기화
				}
			}
			
			//---------------------------------------------------------------------
			
			//서버에서 탈퇴 안내
			public void OnLeaveServer(Nettention.Proud.ErrorInfo errorInfo)
			{
				// Restores the pre-connect flags and restarts the timer, so after a server leave
				// Update's timeout branch can offer a reconnect.
				IsConnectWaiting = true;
				IsConnected = false;
				NetAS.instance.SendLogMessage("AS,Server disconnect.");

				NetAS.instance.m_client.Disconnect( );
				NetAS.instance.time_connect = System.DateTime.Now.Ticks;				//초기화


				NetAS.instance.SendLogMessage( "NetAS,m_client.Disconnect");

			}
			
			//---------------------------------------------------------------------
			
			// P2P 그룹에 어떤 멤버가 실제로 들어왔는지에 대한 '확인'이 도달했을 때의 핸들러이다.
			public void OnP2PMemberJoin(Nettention.Proud.HostID memberHostID, Nettention.Proud.HostID groupHostID, int memberCount, Nettention.Proud.ByteArray customField)
			{
				NetAS.instance.SendLogMessage("NetAS,[Client] P2P member " + memberHostID + " joined  group "   + groupHostID + "."); 
				
				// Keeps the group of the most recent join event; leave events do not clear it.
				GroupID = groupHostID;
			}
			
			//---------------------------------------------------------------------
			
			// P2P 그룹에서 어떤 멤버가 나갔는지에 대한 '확인'이 도달했을 때의 핸들러이다.
			public void OnP2PMemberLeave(Nettention.Proud.HostID memberHostID, Nettention.Proud.HostID groupHostID, int memberCount)
			{
				NetAS.instance.SendLogMessage("NetAS,[Client] P2P member " + memberHostID + " left group " + groupHostID + ".");
			}
			
			//---------------------------------------------------------------------
			
			// 보통 클라이언트에서 이 이벤트를 받지 않는다.
			// 그러나 서버에서 클라이언트로 RMI 호출을 보냈다면 가끔은 받을 수 있다.
			public void OnError(Nettention.Proud.ErrorInfo errorInfo)
			{
				// This handler and the ones below only log; they change no state.
				NetAS.instance.SendLogMessage("NetAS,Error : " + errorInfo.ToString());
			}
			
			//---------------------------------------------------------------------
			
			// 보통 클라이언트에서 이 이벤트를 받지 않는다.
			// 그러나 서버에서 클라이언트로 RMI 호출을 보냈다면 가끔은 받을 수 있다.
			public void OnException(Nettention.Proud.HostID remoteID, System.Exception e)
			{
				NetAS.instance.SendLogMessage("NetAS,exception : " + e.ToString());
			}
			
			//---------------------------------------------------------------------
			
			// 보통 클라이언트에서 이 이벤트를 받지 않는다.
			// 그러나 서버에서 클라이언트로 RMI 호출을 보냈다면 가끔은 받을 수 있다.
			public void OnInformation(Nettention.Proud.ErrorInfo errorInfo)
			{
				NetAS.instance.SendLogMessage("NetAS,Information " + errorInfo.ToString());
			}
			
			//---------------------------------------------------------------------
			
			// 보통 클라이언트에서 이 이벤트를 받지 않는다.
			// 그러나 서버에서 클라이언트로 RMI 호출을 보냈다면 가끔은 받을 수 있다.
			public void OnNoRmiProcessed(Nettention.Proud.RmiID rmiID)
			{
				NetAS.instance.SendLogMessage("NetAS,NoRmiProcessed : " + rmiID);
			}
			
			//---------------------------------------------------------------------
			
			// 보통 클라이언트에서 이 이벤트를 받지 않는다.
			// 그러나 서버에서 클라이언트로 RMI 호출을 보냈다면 가끔은 받을 수 있다.
			public void OnWarning(Nettention.Proud.ErrorInfo errorInfo)
			{
				NetAS.instance.SendLogMessage("NetAS,Warinig :  " + errorInfo.ToString() );
			}
			
			//---------------------------------------------------------------------
			
			// 보통 클라이언트에서 이 이벤트를 받지 않는다.
			// 그러나 서버에서 클라이언트로 RMI 호출을 보냈다면 가끔은 받을 수 있다.
			public void OnChangeServerUdp(Nettention.Proud.ErrorType reason)
			{
				NetAS.instance.SendLogMessage("NetAS,ChangeServerUdp " + reason );
			}
			
			//---------------------------------------------------------------------
			
			// 보통 클라이언트에서 이 이벤트를 받지 않는다.
			// 그러나 서버에서 클라이언트로 RMI 호출을 보냈다면 가끔은 받을 수 있다.
			public void OnReceiveUserMessage(Nettention.Proud.HostID sender, Nettention.Proud.RmiContext rmiContext, Nettention.Proud.ByteArray payload)
			{
				// The payload is not read, only the sender is logged.
				NetAS.instance.SendLogMessage("NetAS,ReceiveUserMessage HostID : " + sender );
			}
			
			//---------------------------------------------------------------------

			#endregion
		}
	}
	
}
