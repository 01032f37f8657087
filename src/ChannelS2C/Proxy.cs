/*
 * Builds and sends the server-to-client replies and one notification: a login reply with a header
 * and a body (14001), a ping reply with a body (14002), a dummy login reply (16001) and a dummy
 * management notification (16002). Every method creates a new Message and copies the core's packet
 * mode onto it. It then writes the RmiID first and the arguments after it through MyMarshaler_CHS,
 * and returns the result of RmiSend. Each message has a single-host overload that wraps the remote
 * in a one-element array and an overload that takes an array of hosts.
 */
using Nettention.Proud;

namespace ChannelS2C
{
	public class Proxy : RmiProxy
	{
		/// <summary>
		/// Text names passed to RmiSend alongside the numeric IDs.
		/// </summary>
		const string RmiName_P_Rpy_CHS_Login = "P_Rpy_CHS_Login";
		const string RmiName_P_Rpy_Ping_CHS = "P_Rpy_Ping_CHS";
		const string RmiName_P_Rpy_CHS_Dummy_Login = "P_Rpy_CHS_Dummy_Login";
		const string RmiName_P_Ntf_CHS_Dummy_Management = "P_Ntf_CHS_Dummy_Management";

		public bool P_Rpy_CHS_Login(HostID remote, RmiContext rmiContext, BrivaFen._CommonCHSHeader Hd, BrivaFen.Rpy_CHS_Login rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// The ID written into the message and the ID passed to RmiSend are the same literal
			// and have to stay equal if either is changed.
			RmiID __id = (RmiID)14001;
			__msg.Write(__id);
			// The header goes before the body, so a reader has to take the fields in this order.
			BrivaFen.MyMarshaler_CHS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CHS.Write(__msg, rpy);
			HostID[] __remoteVar = new HostID[1];
			__remoteVar[0] = remote;
			return base.RmiSend(__remoteVar, rmiContext, __msg, RmiName_P_Rpy_CHS_Login, (RmiID)14001);
		}

		public bool P_Rpy_CHS_Login(HostID[] remotes, RmiContext rmiContext, BrivaFen._CommonCHSHeader Hd, BrivaFen.Rpy_CHS_Login rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = (RmiID)14001;
			__msg.Write(__id);
			BrivaFen.MyMarshaler_CHS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CHS.Write(__msg, rpy);
			return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_CHS_Login, (RmiID)14001);
		}

		/// <summary>
		/// Unlike the ping request, which carries only its ID, the ping reply carries an
		/// Rpy_Ping_CHS body.
		/// </summary>
		public bool P_Rpy_Ping_CHS(HostID remote, RmiContext rmiContext, BrivaFen.Rpy_Ping_CHS rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = (RmiID)14002;
			__msg.Write(__id);
			BrivaFen.MyMarshaler_CHS.Write(__msg, rpy);
			HostID[] __remoteVar = new HostID[1];
			__remoteVar[0] = remote;
			return base.RmiSend(__remoteVar, rmiContext, __msg, RmiName_P_Rpy_Ping_CHS, (RmiID)14002);
		}

		public bool P_Rpy_Ping_CHS(HostID[] remotes, RmiContext rmiContext, BrivaFen.Rpy_Ping_CHS rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = (RmiID)14002;
			__msg.Write(__id);
			BrivaFen.MyMarshaler_CHS.Write(__msg, rpy);
			return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Ping_CHS, (RmiID)14002);
		}

		public bool P_Rpy_CHS_Dummy_Login(HostID remote, RmiContext rmiContext, BrivaFen.Rpy_CHS_Dummy_Login rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = (RmiID)16001;
			__msg.Write(__id);
			BrivaFen.MyMarshaler_CHS.Write(__msg, rpy);
			HostID[] __remoteVar = new HostID[1];
			__remoteVar[0] = remote;
			return base.RmiSend(__remoteVar, rmiContext, __msg, RmiName_P_Rpy_CHS_Dummy_Login, (RmiID)16001);
		}

		public bool P_Rpy_CHS_Dummy_Login(HostID[] remotes, RmiContext rmiContext, BrivaFen.Rpy_CHS_Dummy_Login rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = (RmiID)16001;
			__msg.Write(__id);
			BrivaFen.MyMarshaler_CHS.Write(__msg, rpy);
			return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_CHS_Dummy_Login, (RmiID)16001);
		}

		/// <summary>
		/// A notification with no matching request in the client-to-server proxy; it uses ID 16002,
		/// next to the dummy login reply's 16001.
		/// </summary>
		public bool P_Ntf_CHS_Dummy_Management(HostID remote, RmiContext rmiContext, BrivaFen.Ntf_CHS_Dummy_Management rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = (RmiID)16002;
			__msg.Write(__id);
			BrivaFen.MyMarshaler_CHS.Write(__msg, rpy);
			HostID[] __remoteVar = new HostID[1];
			__remoteVar[0] = remote;
			return base.RmiSend(__remoteVar, rmiContext, __msg, RmiName_P_Ntf_CHS_Dummy_Management, (RmiID)16002);
		}

		public bool P_Ntf_CHS_Dummy_Management(HostID[] remotes, RmiContext rmiContext, BrivaFen.Ntf_CHS_Dummy_Management rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = (RmiID)16002;
			__msg.Write(__id);
			BrivaFen.MyMarshaler_CHS.Write(__msg, rpy);
			return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Ntf_CHS_Dummy_Management, (RmiID)16002);
		}

		const string RmiName_First = "P_Rpy_CHS_Login";

		/// <summary>
		/// Hands the ID list over to Common.RmiIDList as resolved in this namespace.
		/// </summary>
		public override RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}
	}
}
