// Stands in for the game's load-balance server: hands out the game and chat servers' addresses, on port 4721.
using System.Collections.Generic;
using BrivaFen;
using Nettention.Proud;

namespace Servers
{
	public static class LoadBalancer
	{
		public const int Port = 4721;

		// TServerList.byServerType
		private const byte SERVER_GAME = 1;
		private const byte SERVER_CHAT = 2;

		private static LSS2C.Proxy s_proxy;

		public static NetServer Start()
		{
			NetServer server = new NetServer();
			LSC2S.Stub stub = new LSC2S.Stub();
			s_proxy = new LSS2C.Proxy();
			stub.P_Req_LS_ServerList = OnServerList;
			stub.P_Ntf_LS_TimeStamp = OnTimeStamp;
			stub.P_Req_Ping_LS = OnPing;
			server.AttachStub(stub);
			server.AttachProxy(s_proxy);
			server.Start(Port);
			return server;
		}

		private static TServerList Entry(byte type, int port, int users)
		{
			TServerList entry = new TServerList();
			entry.iMSIndex = 1;
			entry.byServerType = type;
			entry.ulIPAddress = Launcher.HostAddress;
			entry.wTCPPort = (short)port;
			entry.wCurrentUser = (short)users;
			entry.wMaxUser = 1000;
			entry.wUniqueServerIndex = 1;
			return entry;
		}

		private static bool OnServerList(HostID remote, RmiContext rmiContext, _CommonLSHeader Hd, Req_LS_GameServer_List req)
		{
			Rpy_LS_GameServer_List rpy = new Rpy_LS_GameServer_List();
			rpy.list_tGSList = new List<TServerList>();
			rpy.list_tCSList = new List<TServerList>();
			if (string.IsNullOrEmpty(req.strUserID))
			{
				rpy.byRet = 0;	// eResultCode.UNKNOWN_ERROR-like failure: the client shows it and quits
			}
			else
			{
				rpy.byRet = 1;
				rpy.list_tGSList.Add(Entry(SERVER_GAME, GameServer.Port, GameServer.SessionCount));
				rpy.list_tCSList.Add(Entry(SERVER_CHAT, ChatServer.Port, ChatServer.SessionCount));
			}
			_CommonLSHeader hd = new _CommonLSHeader();
			hd.iLoginVersion = Hd.iLoginVersion;
			hd.byPhone = Hd.byPhone;
			hd.iChannelNo_LS = Hd.iChannelNo_LS;
			s_proxy.P_Rpy_LS_ServerList(remote, RmiContext.ReliableSend, hd, rpy);
			return true;
		}

		private static bool OnTimeStamp(HostID remote, RmiContext rmiContext, _CommonLSHeader Hd, Ntf_LS_TimeStamp req)
		{
			return true;
		}

		private static bool OnPing(HostID remote, RmiContext rmiContext)
		{
			s_proxy.P_Rpy_Ping_LS(remote, RmiContext.ReliableSend, new Rpy_Ping_LS());
			return true;
		}
	}
}
