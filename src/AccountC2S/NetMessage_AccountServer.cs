/*
 * Defines the account-server message protocol over ProudNet. The Common classes fix the RMI IDs:
 * 17001–17004 for client-to-server requests and 18001–18004 for server-to-client replies. Each
 * Proxy turns a call into a Message and sends it. Every send method writes the RMI ID, then a
 * _CommonASHeader, then the request or reply body through BrivaFen.MyMarshaler_AS, and hands the
 * message, its name and its ID to the base RmiSend. Each message has a single-host and a
 * multi-host overload that build identical bytes. The constants, RmiIDList and the proxy methods
 * must stay in agreement, because GetRmiIDList reports the list.
 */
namespace AccountC2S{
	/// <summary>
	/// Request IDs sent from the client side. Each is its matching reply ID in AccountS2C.Common
	/// minus 1000; for example, login request 17001 pairs with login reply 18001.
	/// </summary>
	public class Common
	{
		// RMI ID definitions.
		public const Nettention.Proud.RmiID P_Req_AS_Login = (Nettention.Proud.RmiID)17001;
		public const Nettention.Proud.RmiID P_Req_AS_Change_Account = (Nettention.Proud.RmiID)17002;
		public const Nettention.Proud.RmiID P_Req_AS_Version_Check = (Nettention.Proud.RmiID)17003;
		/// <summary>
		/// The GMT service-state request is the last ID, 17004. Adding a message needs a new
		/// constant here and a new entry in RmiIDList below, or GetRmiIDList will not report it.
		/// </summary>
		public const Nettention.Proud.RmiID P_Req_AS_GMT_Change_Service_State = (Nettention.Proud.RmiID)17004;

		// List of all RMI IDs.
		public static Nettention.Proud.RmiID[] RmiIDList = new Nettention.Proud.RmiID[] {
			/*  17001  */ (Nettention.Proud.RmiID)17001,
			/*  17002  */ (Nettention.Proud.RmiID)17002,
			/*  17003  */ (Nettention.Proud.RmiID)17003,
			/*  17004  */ (Nettention.Proud.RmiID)17004,};
	}
}

namespace AccountS2C{
	/// <summary>
	/// Reply IDs mirror the request block one-to-one in the 18000 range, so the same offset of 1000
	/// links every reply to its request.
	/// </summary>
	public class Common
	{
		// RMI ID definitions.
		public const Nettention.Proud.RmiID P_Rpy_AS_Login = (Nettention.Proud.RmiID)18001;
		public const Nettention.Proud.RmiID P_Rpy_AS_Change_Account = (Nettention.Proud.RmiID)18002;
		public const Nettention.Proud.RmiID P_Rpy_AS_Version_Check = (Nettention.Proud.RmiID)18003;
		public const Nettention.Proud.RmiID P_Rpy_AS_GMT_Change_Service_State = (Nettention.Proud.RmiID)18004;

		// List of all RMI IDs.
		public static Nettention.Proud.RmiID[] RmiIDList = new Nettention.Proud.RmiID[] {
			/*  18001  */ (Nettention.Proud.RmiID)18001,
			/*  18002  */ (Nettention.Proud.RmiID)18002,
			/*  18003  */ (Nettention.Proud.RmiID)18003,
			/*  18004  */ (Nettention.Proud.RmiID)18004,};
	}
}
namespace AccountC2S{
	/// <summary>
	/// C2S proxy
	/// </summary>
	public class Proxy :Nettention.Proud.RmiProxy {

		/// <summary>
		/// Readable names handed to RmiSend alongside each numeric ID. Only the numeric ID is
		/// written into the message body itself.
		/// </summary>
		private const string RmiName_P_Req_AS_Login = "P_Req_AS_Login";
		private const string RmiName_P_Req_AS_Change_Account = "P_Req_AS_Change_Account";
		private const string RmiName_P_Req_AS_Version_Check = "P_Req_AS_Version_Check";
		private const string RmiName_P_Req_AS_GMT_Change_Service_State = "P_Req_AS_GMT_Change_Service_State";
		private const string RmiName_First = "P_Req_AS_Login";

		/// <summary>
		/// Login request to one host. The single target is wrapped in a one-element array so it
		/// shares the RmiSend path with the multi-host overload.
		/// </summary>
		public bool P_Req_AS_Login(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , BrivaFen._CommonASHeader Hd , BrivaFen.Req_AS_Login req)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			// Copies the core's simple-packet setting onto the message before any field is
			// written, so the message is built in the same packet mode the core is running in.
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			Nettention.Proud.RmiID __msg_id = Common.P_Req_AS_Login;
			// The ID goes first, so a reader takes it before it can tell which header and body
			// follow.
			__msg.Write(__msg_id);
			// Header before body: Hd and req are written in this fixed order and have to be read
			// back in the same order.
			BrivaFen.MyMarshaler_AS.Write(__msg,Hd);
			BrivaFen.MyMarshaler_AS.Write(__msg,req);

			// The bool from RmiSend is passed back to the caller unchanged; nothing here retries a
			// failed send.
			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Req_AS_Login, Common.P_Req_AS_Login);
		}

		/// <summary>
		/// Multi-host login request. It produces the same bytes as the single-host overload and
		/// passes the caller's array straight to RmiSend.
		/// </summary>
		public bool P_Req_AS_Login(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , BrivaFen._CommonASHeader Hd , BrivaFen.Req_AS_Login req)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			Nettention.Proud.RmiID __msg_id = Common.P_Req_AS_Login;
			__msg.Write(__msg_id);
			BrivaFen.MyMarshaler_AS.Write(__msg,Hd);
			BrivaFen.MyMarshaler_AS.Write(__msg,req);

			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_AS_Login, Common.P_Req_AS_Login);
		}
	
		/// <summary>
		/// Account-change request, ID 17002, carrying Req_AS_Change_Account. By name and offset it
		/// pairs with reply ID 18002.
		/// </summary>
		public bool P_Req_AS_Change_Account(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , BrivaFen._CommonASHeader Hd , BrivaFen.Req_AS_Change_Account req)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			Nettention.Proud.RmiID __msg_id = Common.P_Req_AS_Change_Account;
			__msg.Write(__msg_id);
			BrivaFen.MyMarshaler_AS.Write(__msg,Hd);
			BrivaFen.MyMarshaler_AS.Write(__msg,req);

			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Req_AS_Change_Account, Common.P_Req_AS_Change_Account);
		}

		/// <summary>
		/// Multi-host form of the account-change request, writing the header and then
		/// Req_AS_Change_Account.
		/// </summary>
		public bool P_Req_AS_Change_Account(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , BrivaFen._CommonASHeader Hd , BrivaFen.Req_AS_Change_Account req)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			Nettention.Proud.RmiID __msg_id = Common.P_Req_AS_Change_Account;
			__msg.Write(__msg_id);
			BrivaFen.MyMarshaler_AS.Write(__msg,Hd);
			BrivaFen.MyMarshaler_AS.Write(__msg,req);

			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_AS_Change_Account, Common.P_Req_AS_Change_Account);
		}
	
		/// <summary>
		/// Version-check request, ID 17003, carrying Req_AS_Version_Check after the common header.
		/// </summary>
		public bool P_Req_AS_Version_Check(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , BrivaFen._CommonASHeader Hd , BrivaFen.Req_AS_Version_Check req)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			Nettention.Proud.RmiID __msg_id = Common.P_Req_AS_Version_Check;
			__msg.Write(__msg_id);
			BrivaFen.MyMarshaler_AS.Write(__msg,Hd);
			BrivaFen.MyMarshaler_AS.Write(__msg,req);

			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Req_AS_Version_Check, Common.P_Req_AS_Version_Check);
		}

		/// <summary>
		/// Multi-host version check; remotes goes to RmiSend as given.
		/// </summary>
		public bool P_Req_AS_Version_Check(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , BrivaFen._CommonASHeader Hd , BrivaFen.Req_AS_Version_Check req)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			Nettention.Proud.RmiID __msg_id = Common.P_Req_AS_Version_Check;
			__msg.Write(__msg_id);
			BrivaFen.MyMarshaler_AS.Write(__msg,Hd);
			BrivaFen.MyMarshaler_AS.Write(__msg,req);

			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_AS_Version_Check, Common.P_Req_AS_Version_Check);
		}
	
		/// <summary>
		/// GMT service-state request, ID 17004, the last entry in the C2S list.
		/// </summary>
		public bool P_Req_AS_GMT_Change_Service_State(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , BrivaFen._CommonASHeader Hd , BrivaFen.Req_AS_GMT_Change_Service_State req)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			Nettention.Proud.RmiID __msg_id = Common.P_Req_AS_GMT_Change_Service_State;
			__msg.Write(__msg_id);
			BrivaFen.MyMarshaler_AS.Write(__msg,Hd);
			BrivaFen.MyMarshaler_AS.Write(__msg,req);

			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Req_AS_GMT_Change_Service_State, Common.P_Req_AS_GMT_Change_Service_State);
		}

		/// <summary>
		/// Multi-host GMT service-state request, with the same layout as the single-host form.
		/// </summary>
		public bool P_Req_AS_GMT_Change_Service_State(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , BrivaFen._CommonASHeader Hd , BrivaFen.Req_AS_GMT_Change_Service_State req)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			Nettention.Proud.RmiID __msg_id = Common.P_Req_AS_GMT_Change_Service_State;
			__msg.Write(__msg_id);
			BrivaFen.MyMarshaler_AS.Write(__msg,Hd);
			BrivaFen.MyMarshaler_AS.Write(__msg,req);

			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_AS_GMT_Change_Service_State, Common.P_Req_AS_GMT_Change_Service_State);
		}
	
		/// <summary>
		/// Returns the shared static array itself, not a copy, so a change to Common.RmiIDList is
		/// seen by every proxy instance.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList() { return Common.RmiIDList; }
	}
}
namespace AccountS2C{
	/// <summary>
	/// S2C proxy
	/// </summary>
	public class Proxy :Nettention.Proud.RmiProxy {

		/// <summary>
		/// Reply names, passed to RmiSend the same way the C2S proxy passes its request names.
		/// </summary>
		private const string RmiName_P_Rpy_AS_Login = "P_Rpy_AS_Login";
		private const string RmiName_P_Rpy_AS_Change_Account = "P_Rpy_AS_Change_Account";
		private const string RmiName_P_Rpy_AS_Version_Check = "P_Rpy_AS_Version_Check";
		private const string RmiName_P_Rpy_AS_GMT_Change_Service_State = "P_Rpy_AS_GMT_Change_Service_State";
		private const string RmiName_First = "P_Rpy_AS_Login";

		/// <summary>
		/// Login reply to one host, ID 18001. It writes the ID, the header and then Rpy_AS_Login,
		/// and sends through a one-element target array.
		/// </summary>
		public bool P_Rpy_AS_Login(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , BrivaFen._CommonASHeader Hd , BrivaFen.Rpy_AS_Login rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			Nettention.Proud.RmiID __msg_id = Common.P_Rpy_AS_Login;
			__msg.Write(__msg_id);
			BrivaFen.MyMarshaler_AS.Write(__msg,Hd);
			// Same write order as the requests: ID, header, then reply body.
			BrivaFen.MyMarshaler_AS.Write(__msg,rpy);

			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Rpy_AS_Login, Common.P_Rpy_AS_Login);
		}

		/// <summary>
		/// Multi-host login reply; its byte layout matches the single-host overload.
		/// </summary>
		public bool P_Rpy_AS_Login(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , BrivaFen._CommonASHeader Hd , BrivaFen.Rpy_AS_Login rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			Nettention.Proud.RmiID __msg_id = Common.P_Rpy_AS_Login;
			__msg.Write(__msg_id);
			BrivaFen.MyMarshaler_AS.Write(__msg,Hd);
			BrivaFen.MyMarshaler_AS.Write(__msg,rpy);

			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_AS_Login, Common.P_Rpy_AS_Login);
		}
	
		/// <summary>
		/// Account-change reply, ID 18002, answering request 17002.
		/// </summary>
		public bool P_Rpy_AS_Change_Account(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , BrivaFen._CommonASHeader Hd , BrivaFen.Rpy_AS_Change_Account rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			Nettention.Proud.RmiID __msg_id = Common.P_Rpy_AS_Change_Account;
			__msg.Write(__msg_id);
			BrivaFen.MyMarshaler_AS.Write(__msg,Hd);
			BrivaFen.MyMarshaler_AS.Write(__msg,rpy);

			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Rpy_AS_Change_Account, Common.P_Rpy_AS_Change_Account);
		}

		/// <summary>
		/// Multi-host account-change reply.
		/// </summary>
		public bool P_Rpy_AS_Change_Account(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , BrivaFen._CommonASHeader Hd , BrivaFen.Rpy_AS_Change_Account rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			Nettention.Proud.RmiID __msg_id = Common.P_Rpy_AS_Change_Account;
			__msg.Write(__msg_id);
			BrivaFen.MyMarshaler_AS.Write(__msg,Hd);
			BrivaFen.MyMarshaler_AS.Write(__msg,rpy);

			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_AS_Change_Account, Common.P_Rpy_AS_Change_Account);
		}
	
		/// <summary>
		/// Version-check reply, ID 18003, answering request 17003.
		/// </summary>
		public bool P_Rpy_AS_Version_Check(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , BrivaFen._CommonASHeader Hd , BrivaFen.Rpy_AS_Version_Check rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			Nettention.Proud.RmiID __msg_id = Common.P_Rpy_AS_Version_Check;
			__msg.Write(__msg_id);
			BrivaFen.MyMarshaler_AS.Write(__msg,Hd);
			BrivaFen.MyMarshaler_AS.Write(__msg,rpy);

			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Rpy_AS_Version_Check, Common.P_Rpy_AS_Version_Check);
		}

		/// <summary>
		/// Multi-host version-check reply.
		/// </summary>
		public bool P_Rpy_AS_Version_Check(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , BrivaFen._CommonASHeader Hd , BrivaFen.Rpy_AS_Version_Check rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			Nettention.Proud.RmiID __msg_id = Common.P_Rpy_AS_Version_Check;
			__msg.Write(__msg_id);
			BrivaFen.MyMarshaler_AS.Write(__msg,Hd);
			BrivaFen.MyMarshaler_AS.Write(__msg,rpy);

			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_AS_Version_Check, Common.P_Rpy_AS_Version_Check);
		}
	
		/// <summary>
		/// GMT service-state reply, ID 18004, answering request 17004.
		/// </summary>
		public bool P_Rpy_AS_GMT_Change_Service_State(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , BrivaFen._CommonASHeader Hd , BrivaFen.Rpy_AS_GMT_Change_Service_State rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			Nettention.Proud.RmiID __msg_id = Common.P_Rpy_AS_GMT_Change_Service_State;
			__msg.Write(__msg_id);
			BrivaFen.MyMarshaler_AS.Write(__msg,Hd);
			BrivaFen.MyMarshaler_AS.Write(__msg,rpy);

			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Rpy_AS_GMT_Change_Service_State, Common.P_Rpy_AS_GMT_Change_Service_State);
		}

		/// <summary>
		/// Multi-host GMT service-state reply.
		/// </summary>
		public bool P_Rpy_AS_GMT_Change_Service_State(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , BrivaFen._CommonASHeader Hd , BrivaFen.Rpy_AS_GMT_Change_Service_State rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			Nettention.Proud.RmiID __msg_id = Common.P_Rpy_AS_GMT_Change_Service_State;
			__msg.Write(__msg_id);
			BrivaFen.MyMarshaler_AS.Write(__msg,Hd);
			BrivaFen.MyMarshaler_AS.Write(__msg,rpy);

			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_AS_GMT_Change_Service_State, Common.P_Rpy_AS_GMT_Change_Service_State);
		}
	
		/// <summary>
		/// Reports the S2C ID list, which holds only the 1800x reply IDs and none of the request
		/// IDs.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList() { return Common.RmiIDList; }
	}
}
