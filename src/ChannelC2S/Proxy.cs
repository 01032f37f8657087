/*
 * Builds and sends the client-to-server requests: a login with a header and a request body, a ping
 * with no payload, and a dummy login with a request body. Each call creates a fresh Message,
 * writes the numeric RmiID first and then the arguments through MyMarshaler_CHS. It then passes
 * the message to RmiSend and returns that call's result. The Stub class in this namespace reads
 * these messages back in the same order.
 */
using Nettention.Proud;

namespace ChannelC2S
{
	public class Proxy : RmiProxy
	{
		/// <summary>
		/// Text names handed to RmiSend next to the numeric ID; the stub uses the same strings for
		/// its warnings and profiling summaries.
		/// </summary>
		const string RmiName_P_Req_CHS_Login = "P_Req_CHS_Login";
		const string RmiName_P_Req_Ping_CHS = "P_Req_Ping_CHS";
		const string RmiName_P_Req_CHS_Dummy_Login = "P_Req_CHS_Dummy_Login";

		public bool P_Req_CHS_Login(HostID remote, RmiContext rmiContext, BrivaFen._CommonCHSHeader Hd, BrivaFen.Req_CHS_Login req)
		{
			Message __msg = new Message();
			// Copies the core's packet mode onto each new message before anything is written to
			// it.
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = (RmiID)13001;
			__msg.Write(__id);
			// Hd must be written before req because the stub's 13001 case reads Hd first; swapping
			// them would make the stub misparse the body.
			BrivaFen.MyMarshaler_CHS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CHS.Write(__msg, req);
			// The single-host overload wraps remote in a one-element array and otherwise matches
			// the array overload.
			HostID[] __remoteVar = new HostID[1];
			__remoteVar[0] = remote;
			return base.RmiSend(__remoteVar, rmiContext, __msg, RmiName_P_Req_CHS_Login, (RmiID)13001);
		}

		public bool P_Req_CHS_Login(HostID[] remotes, RmiContext rmiContext, BrivaFen._CommonCHSHeader Hd, BrivaFen.Req_CHS_Login req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = (RmiID)13001;
			__msg.Write(__id);
			BrivaFen.MyMarshaler_CHS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CHS.Write(__msg, req);
			return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_CHS_Login, (RmiID)13001);
		}

		/// <summary>
		/// A ping carries only its ID, 13002, so the stub reads no fields for it.
		/// </summary>
		public bool P_Req_Ping_CHS(HostID remote, RmiContext rmiContext)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = (RmiID)13002;
			__msg.Write(__id);
			HostID[] __remoteVar = new HostID[1];
			__remoteVar[0] = remote;
			return base.RmiSend(__remoteVar, rmiContext, __msg, RmiName_P_Req_Ping_CHS, (RmiID)13002);
		}

		public bool P_Req_Ping_CHS(HostID[] remotes, RmiContext rmiContext)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = (RmiID)13002;
			__msg.Write(__id);
			return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Ping_CHS, (RmiID)13002);
		}

		public bool P_Req_CHS_Dummy_Login(HostID remote, RmiContext rmiContext, BrivaFen.Req_CHS_Dummy_Login req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = (RmiID)15001;
			__msg.Write(__id);
			BrivaFen.MyMarshaler_CHS.Write(__msg, req);
			HostID[] __remoteVar = new HostID[1];
			__remoteVar[0] = remote;
			return base.RmiSend(__remoteVar, rmiContext, __msg, RmiName_P_Req_CHS_Dummy_Login, (RmiID)15001);
		}

		public bool P_Req_CHS_Dummy_Login(HostID[] remotes, RmiContext rmiContext, BrivaFen.Req_CHS_Dummy_Login req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = (RmiID)15001;
			__msg.Write(__id);
			BrivaFen.MyMarshaler_CHS.Write(__msg, req);
			return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_CHS_Dummy_Login, (RmiID)15001);
		}

		const string RmiName_First = "P_Req_CHS_Login";

		/// <summary>
		/// Hands back Common.RmiIDList, the same member the stub in this namespace returns.
		/// </summary>
		public override RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}
	}
}
