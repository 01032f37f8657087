// Stands in for the game's channel server: the list of server groups (two open on the load balancer, one closed), on port 6310.
using System.Collections.Generic;
using BrivaFen;
using Nettention.Proud;

namespace Servers
{
	public static class ChannelServer
	{
		public const int Port = 6310;

		private static ChannelS2C.Proxy s_proxy;

		public static NetServer Start()
		{
			NetServer server = new NetServer();
			ChannelC2S.Stub stub = new ChannelC2S.Stub();
			s_proxy = new ChannelS2C.Proxy();
			stub.P_Req_CHS_Login = OnLogin;
			stub.P_Req_Ping_CHS = OnPing;
			stub.P_Req_CHS_Dummy_Login = OnDummyLogin;
			server.AttachStub(stub);
			server.AttachProxy(s_proxy);
			server.Start(Port);
			return server;
		}

		private static bool OnLogin(HostID remote, RmiContext rmiContext, _CommonCHSHeader Hd, Req_CHS_Login req)
		{
			Rpy_CHS_Login rpy = new Rpy_CHS_Login();
			rpy.lstServerState = new List<Info_Channel.ChannelInfo>();
			if (string.IsNullOrEmpty(req.strID))
			{
				rpy.byRet = 5;	// bad ID (NetworkMsg16)
			}
			else
			{
				rpy.byRet = 1;
				// Groups 1 and 2 open (byUse 1) on the load balancer; group 3 closed (byUse 0), with no address.
				foreach (string name in new[] { "Loopback", "Loopback 2", "Closed" })
				{
					Info_Channel.ChannelInfo channel = new Info_Channel.ChannelInfo();
					channel.iGroupNo = rpy.lstServerState.Count + 1;
					channel.szGroupName = name;
					channel.byState = 0;
					channel.byUse = (byte)(name == "Closed" ? 0 : 1);
					if (channel.byUse == 1)
					{
						channel.szLSIP = Launcher.Host;
						channel.wPort = (short)LoadBalancer.Port;
					}
					rpy.lstServerState.Add(channel);
				}
			}
			_CommonCHSHeader hd = new _CommonCHSHeader();
			hd.iLoginVersion = Hd.iLoginVersion;
			hd.byPhone = Hd.byPhone;
			hd.iChannelNo_CHS = Hd.iChannelNo_CHS;
			s_proxy.P_Rpy_CHS_Login(remote, RmiContext.ReliableSend, hd, rpy);
			return true;
		}

		private static bool OnPing(HostID remote, RmiContext rmiContext)
		{
			s_proxy.P_Rpy_Ping_CHS(remote, RmiContext.ReliableSend, new Rpy_Ping_CHS());
			return true;
		}

		private static bool OnDummyLogin(HostID remote, RmiContext rmiContext, Req_CHS_Dummy_Login req)
		{
			s_proxy.P_Rpy_CHS_Dummy_Login(remote, RmiContext.ReliableSend, new Rpy_CHS_Dummy_Login());
			return true;
		}
	}
}
