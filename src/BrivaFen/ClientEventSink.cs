/*
 * Keeps track of one NetClient's connection state by installing its own methods as that client's
 * event handlers in the constructor, so the client's callbacks drive the public flags. A join
 * result clears IsConnectWaiting and sets IsConnected on success. A failed join, or leaving the
 * server, disconnects through NetGS.instance and stamps NetGS.instance.time_connect. Apart from
 * the P2P member join, which records GroupID, the remaining callbacks only forward a line to
 * NetGS.instance.SendLogMessage.
 */
using System;
using Nettention.Proud;

namespace BrivaFen
{
public class ClientEventSink
{
    /// <summary>
    /// Client whose handler properties the constructor overwrites; afterwards it is only read for
    /// LocalHostID in log text.
    /// </summary>
    private NetClient m_client;
    private GameC2S.Proxy m_c2sProxy;
    /// <summary>
    /// True from construction or Init until OnJoinServerComplete runs, whichever way the join came
    /// out.
    /// </summary>
    public bool IsConnectWaiting;
    /// <summary>
    /// Set only when a join reports ErrorType_Ok; Init clears it, so leaving the server puts it
    /// back to false.
    /// </summary>
    public bool IsConnected;
    /// <summary>
    /// Starts at HostID_None and holds the group of the most recent P2P member join; a member
    /// leaving does not reset it.
    /// </summary>
    public HostID GroupID;

    public ClientEventSink(NetClient client, GameC2S.Proxy proxy)
    {
        m_client = client;
        m_c2sProxy = proxy;

        IsConnectWaiting = true;
        IsConnected = false;
        GroupID = HostID.HostID_None;

        // event handler 초기화
        m_client.JoinServerCompleteHandler = OnJoinServerComplete;
        // Each assignment replaces the handler the client held before, so a second sink built on
        // the same client takes over all of these events.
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
        m_client.ServerOnlineHandler = OnServerOnline;
        m_client.ServerOfflineHandler = OnServerOffline;
    }

    /// <summary>
    /// Returns both flags to waiting and not connected, leaving GroupID as it was; OnLeaveServer
    /// calls this first.
    /// </summary>
    public void Init()
    {
        IsConnectWaiting = true;
        IsConnected = false;
    }

    public void OnServerOffline(RemoteOfflineEventArgs args)
    {
        NetGS.instance.SendLogMessage("GS, OnServerOffline 서버 연결 끊김");
    }

    public void OnServerOnline(RemoteOnlineEventArgs args)
    {
        NetGS.instance.SendLogMessage("GS, OnServerOnline 서버 재연결 성공");
    }

    // Server와의 접속이 완료되었을 때 호출됨
    public void OnJoinServerComplete(ErrorInfo info, ByteArray replyFromServer)
    {
        //연결 중복 방지
        NetGS.instance.bConnectTrying = false;
        // The attempt is over whether or not it succeeded, so the waiting flag drops before the
        // result is checked.
        IsConnectWaiting = false;

        NetGS.instance.SendLogMessage("#####GS,OnJoinServerComplete!!!! Client HostID = " + m_client.LocalHostID + ",iConnectTryCnt:" + NetGS.instance.iConnectTryCnt.ToString());

        // 접속에 성공했다.
        if (info.errorType == ErrorType.ErrorType_Ok)
        {
            NetGS.instance.SendLogMessage("GS,Server connection ok. Client HostID = " + m_client.LocalHostID);
            IsConnected = true;
            
			// Only a successful join resets the shared retry counter here.
			NetGS.instance.iConnectTryCnt = 0;
        }
        else
        {
            NetGS.instance.SendLogMessage("GS,Server connection failed.");
            // On failure the connection is closed and the current DateTime.Now.Ticks is saved in
            // time_connect; ticks are 100-nanosecond units, so a stamp taken one second later is
            // larger by 10,000,000.
            NetGS.instance.m_client.Disconnect();

            //재시도를 위해 시간 기록
            NetGS.instance.time_connect = System.DateTime.Now.Ticks;
        }
    }

    // 게임 서버와 접속이 끊어졌을 때 호출됨
    public void OnLeaveServer(ErrorInfo errorInfo)
    {
        Init(); //초기화.
        NetGS.instance.SendLogMessage("#### Server disconnect.######" + ",iConnectTryCnt:" + NetGS.instance.iConnectTryCnt.ToString());

		// Resets the retry counter, disconnects, then stamps the time, the same closing steps as a
		// failed join.
		NetGS.instance.iConnectTryCnt = 0;

        NetGS.instance.m_client.Disconnect();
        
		//재접속 재시도를 위해 시간 기록
		NetGS.instance.time_connect = System.DateTime.Now.Ticks;
        NetGS.instance.SendLogMessage("m_client.Disconnect");
    }

    // 누군가 게임 서버에 있는 다른 P2P 그룹에 속하게 되었을 때 호출되는 함수
    public void OnP2PMemberJoin(HostID memberHostID, HostID groupHostID, int memberCount, ByteArray customField)
    {
        NetGS.instance.SendLogMessage("[Client] P2P member " + memberHostID + " joined  group " + groupHostID + ".");

        // 자신이 속한 P2P 그룹의 Host ID를 기억해 놓는다
        GroupID = groupHostID;
    }

    // 누군가 게임 서버에 있는 다른 P2P 그룹에서 빠져나가게 됐을 때 호출되는 함수
    public void OnP2PMemberLeave(HostID memberHostID, HostID groupHostID, int memberCount)
    {
        NetGS.instance.SendLogMessage("[Client] P2P member " + memberHostID + " left group " + groupHostID + ".");
    }

    //에러정보 처리
    public void OnError(ErrorInfo errorInfo)
    {
        NetGS.instance.SendLogMessage("Error : " + errorInfo);
    }

    public void OnException(HostID remoteID, System.Exception e)
    {
        NetGS.instance.SendLogMessage("exception : " + e.ToString());
    }

    public void OnInformation(ErrorInfo errorInfo)
    {
        NetGS.instance.SendLogMessage("Information " + errorInfo);
    }

    public void OnNoRmiProcessed(RmiID rmiID)
    {
        NetGS.instance.SendLogMessage("NoRmiProcessed : " + rmiID);
    }

    public void OnWarning(ErrorInfo errorInfo)
    {
        NetGS.instance.SendLogMessage("Warinig :  " + errorInfo);
    }

    public void OnChangeServerUdp(ErrorType reason)
    {
        NetGS.instance.SendLogMessage("ChangeServerUdp " + reason);
    }

    public void OnReceiveUserMessage(HostID sender, RmiContext rmiContext, ByteArray payload)
    {
        NetGS.instance.SendLogMessage("ReceiveUserMessage HostID : " + sender);
    }
}
}
