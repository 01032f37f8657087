/*
 * Hooks a ProudNet client's connection, P2P, diagnostic and message callbacks and keeps the
 * connection flags that NetCS polls. The constructor assigns every handler, so it must run before
 * the client connects. OnJoinServerComplete ends a pending attempt: on success it sets
 * IsConnected, and on failure it disconnects and resets NetCS.time_connect so the retry timer
 * counts from then. OnLeaveServer puts the flags back to waiting and does the same disconnect and
 * timer reset. The remaining handlers only write a log line through the NetCS singleton.
 */
using UnityEngine;

using Nettention.Proud;



namespace BrivaFen
{
	public class ClientEventSink_CS
	{
	    NetClient m_client;
		ChatC2S.Proxy m_c2sProxy;

		/// <summary>
		/// True while a join attempt has not been answered; NetCS.Login polls it and stops waiting
		/// once it turns false.
		/// </summary>
		public bool IsConnectWaiting;
		public bool IsConnected;
		/// <summary>
		/// Stays HostID_None until a P2P member join reports a group.
		/// </summary>
		public HostID GroupID;

		public ClientEventSink_CS(NetClient client,ChatC2S.Proxy proxy)
        {
            m_client = client;
			m_c2sProxy = proxy;

            IsConnectWaiting = true;
            IsConnected = false;
            
			GroupID = HostID.HostID_None;
			
			// Plain assignment replaces any handler already on the client, so creating a second
			// sink for the same client takes over all these callbacks.
			m_client.JoinServerCompleteHandler = OnJoinServerComplete;
        	m_client.LeaveServerHandler = OnLeaveServer;
			m_client.P2PMemberJoinHandler = OnP2PMemberJoin;
			m_client.P2PMemberLeaveHandler = OnP2PMemberLeave;
			m_client.ErrorHandler = OnError;
			m_client.WarningHandler = OnWarning;
			m_client.ExceptionHandler = OnException;
			m_client.InformationHandler = OnInformation;
			m_client.NoRmiProcessedHandler = OnNoRmiProcessed;
			m_client.ChangeServerUdpStateHandler = OnChangeServerUdp;
			m_client.ReceivedUserMessageHandler = OnReceiveUserMessage;
            
            // These two only log; with enableAutoConnectionRecovery set in NetCS they report the
            // server link dropping and coming back.
            m_client.ServerOnlineHandler = OnServerOnline;
            m_client.ServerOfflineHandler = OnServerOffline;
        }

        /// <summary>
        /// Restores the same flag state the constructor sets, so the next Login waits for a fresh
        /// join result; NetCS.NetInit calls it.
        /// </summary>
        public void Init()
        {
            IsConnectWaiting = true;
            IsConnected = false;
        }
      
        public void OnServerOffline(RemoteOfflineEventArgs args)
        {
            MonoSingleton<NetCS>.instance.SendLogMessage("CS, OnServerOffline 서버 연결 끊김");
        }

        public void OnServerOnline(RemoteOnlineEventArgs args)
        {
            MonoSingleton<NetCS>.instance.SendLogMessage("CS, OnServerOnline 서버 재연결 성공");
        }

        //****************************네트워크 유틸리티 핸들러 함수들****************************
		// 1. Server와의 Connection이 성공했는지 확인
		public void OnJoinServerComplete(ErrorInfo info , ByteArray replyFromServer)
        {

            // Clearing both flags here ends the Login wait loop on success and on failure alike.
            MonoSingleton<NetCS>.instance.bConnectTrying = false;
            IsConnectWaiting = false;
    		
            MonoSingleton<NetCS>.instance.SendLogMessage("CS,#####CS,OnJoinServerComplete!!!! Client HostID = " + m_client.LocalHostID);

            if (info.errorType == ErrorType.ErrorType_Ok)
    		{
                MonoSingleton<NetCS>.instance.SendLogMessage("CS,Server connection ok. Client HostID = " + m_client.LocalHostID);
		    	IsConnected = true;
    		}
            else
            {        
                MonoSingleton<NetCS>.instance.SendLogMessage("CS,Server connection failed.");
                // The client is disconnected on failure and time_connect is reset, so NetCS.Update
                // waits its full retry interval before calling ConnectCS again.
                MonoSingleton<NetCS>.instance.m_client.Disconnect();

                MonoSingleton<NetCS>.instance.time_connect = System.DateTime.Now.Ticks;
            }
        }
	    
		//서버와 연결 끊겼을 때(서버 다운, 클라이언트가 임의로 끊는 경우)
		public void OnLeaveServer(ErrorInfo errorInfo)
		{   
            // Setting waiting true and connected false sends NetCS.Update into its reconnect
            // branch once the retry interval passes.
            IsConnectWaiting = true;  
            IsConnected = false;

             MonoSingleton<NetCS>.instance.SendLogMessage("CS,Server disconnect.");
            MonoSingleton<NetCS>.instance.m_client.Disconnect();

            MonoSingleton<NetCS>.instance.time_connect = System.DateTime.Now.Ticks;
            MonoSingleton<NetCS>.instance.SendLogMessage("CS,m_client.Disconnect");
        }

		public void OnP2PMemberJoin(HostID memberHostID, HostID groupHostID, int memberCount, ByteArray customField)
		{
            MonoSingleton<NetCS>.instance.SendLogMessage("CS,[Client] P2P member " + memberHostID + " joined  group " + groupHostID + ".");

            // Overwritten on every join notice, the local host's own included, so the most
            // recently reported group wins.
            GroupID = groupHostID;

			if(memberHostID != m_client.LocalHostID)
			{
			}
		}

		public void OnP2PMemberLeave(HostID memberHostID, HostID groupHostID, int memberCount)
		{
            MonoSingleton<NetCS>.instance.SendLogMessage("CS,[Client] P2P member " + memberHostID + " left group " + groupHostID + ".");
		}


		public void OnError(ErrorInfo errorInfo)
		{
            MonoSingleton<NetCS>.instance.SendLogMessage("CS,Error : " + errorInfo.ToString());
	    }
		
		public void OnException(HostID remoteID , System.Exception e)
		{
            MonoSingleton<NetCS>.instance.SendLogMessage("CS,exception : " + e.ToString());
	    }

		public void OnInformation(ErrorInfo errorInfo)
		{
            MonoSingleton<NetCS>.instance.SendLogMessage("CS,Information " + errorInfo.ToString());
	    }

		public void OnNoRmiProcessed(RmiID rmiID)
		{
            MonoSingleton<NetCS>.instance.SendLogMessage("CS,NoRmiProcessed : " + rmiID);
        }

		public void OnWarning(ErrorInfo errorInfo)
		{
            MonoSingleton<NetCS>.instance.SendLogMessage("CS,Warinig :  " + errorInfo.ToString());
		}

		public void OnChangeServerUdp(ErrorType reason)
		{
            MonoSingleton<NetCS>.instance.SendLogMessage("CS,ChangeServerUdp " + reason);
        }
	
		public void OnReceiveUserMessage(HostID sender, RmiContext rmiContext, ByteArray payload)
		{
            MonoSingleton<NetCS>.instance.SendLogMessage("CS,ReceiveUserMessage HostID : " + sender);
		}
	}
}
