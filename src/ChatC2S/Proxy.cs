/*
 * Sends the five client-to-server chat RMIs. Each RMI has two overloads, one for a single remote
 * and one for an array of remotes. Both overloads build a new Message that starts with the RMI's
 * ID from ChatC2S.Common, followed by the header and the request written with
 * BrivaFen.MyMarshaler_CS. They then pass it to RmiSend with the RMI's name and ID. The
 * single-remote form wraps its remote in a one-element array, so both paths reach RmiSend the same
 * way, and each returns RmiSend's result.
 */
using System;
using Nettention.Proud;

// proxy class for client-to-server
namespace ChatC2S
{
	/// <summary>
	/// The methods are independent of each other; they share only core, whose packet mode is read
	/// afresh for each message.
	/// </summary>
	public class Proxy : RmiProxy
	{
		#region RMI Name String
      /// <summary>
      /// Each name goes to RmiSend together with the matching ID of the method that uses it.
      /// </summary>
      const string RmiName_P_Req_CS_Login = "P_Req_CS_Login";
      const string RmiName_P_Ntf_CS_TimeStamp = "P_Ntf_CS_TimeStamp";
      const string RmiName_P_Ntf_CS_Chat = "P_Ntf_CS_Chat";
      const string RmiName_P_Req_CS_Change_Channel = "P_Req_CS_Change_Channel";
      const string RmiName_P_Ntf_CS_Client_Dump = "P_Ntf_CS_Client_Dump";
		#endregion        
      const string RmiName_First = "P_Req_CS_Login";

		//=================================================================
		// C++ y=f(x) -> C#  y = proxy.f(x). shortcut is available

		// y = f(x) RMI
		public bool P_Req_CS_Login( Nettention.Proud.HostID remote  , Nettention.Proud.RmiContext rmiContext
			,BrivaFen._CommonCSHeader Hd 
			,BrivaFen.Req_CS_Login req)
		{
			// Each call builds its own message, so nothing from an earlier send carries over.
			Message __msg = new Message();
		   // Packet mode follows the core's setting at the moment of this call.
		   __msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)7001;
		   // The ID goes first because a receiving stub reads an RmiID before anything else and
		   // switches on it; 7001 equals Common.P_Req_CS_Login.
		   __msg.Write(__msgid);
			// Header before request; a receiver has to read them in this same order.
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, req);
			// A one-element array, so remote 5 becomes {5}; this lets the single-remote form use
			// the same array-taking RmiSend.
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg,  RmiName_P_Req_CS_Login, (RmiID)7001); 
		}

		// "y=f(x) RMI" overload for multiple remotes
		public bool P_Req_CS_Login(HostID[] remotes, Nettention.Proud.RmiContext rmiContext
			,BrivaFen._CommonCSHeader Hd 
			,BrivaFen.Req_CS_Login req)
		{
			Message __msg = new Message();
	     	__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)7001;
		   __msg.Write(__msgid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, req);
			// The remotes array is passed as given and RmiSend's result is returned unchanged.
			return RmiSend(remotes, rmiContext, __msg,  RmiName_P_Req_CS_Login, (RmiID)7001);
		}

		// y = f(x) RMI
		public bool P_Ntf_CS_TimeStamp( Nettention.Proud.HostID remote  , Nettention.Proud.RmiContext rmiContext
			,BrivaFen._CommonCSHeader Hd 
			,BrivaFen.Ntf_CS_TimeStamp req)
		{
			Message __msg = new Message();
		   __msg.SimplePacketMode = core.IsSimplePacketMode();
			// 7002 equals Common.P_Ntf_CS_TimeStamp; apart from the ID, name and request type, the
			// steps match P_Req_CS_Login.
			RmiID __msgid = (RmiID)7002;
		   __msg.Write(__msgid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, req);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg,  RmiName_P_Ntf_CS_TimeStamp, (RmiID)7002); 
		}

		// "y=f(x) RMI" overload for multiple remotes
		public bool P_Ntf_CS_TimeStamp(HostID[] remotes, Nettention.Proud.RmiContext rmiContext
			,BrivaFen._CommonCSHeader Hd 
			,BrivaFen.Ntf_CS_TimeStamp req)
		{
			Message __msg = new Message();
	     	__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)7002;
		   __msg.Write(__msgid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, req);
			return RmiSend(remotes, rmiContext, __msg,  RmiName_P_Ntf_CS_TimeStamp, (RmiID)7002);
		}

		// y = f(x) RMI
		public bool P_Ntf_CS_Chat( Nettention.Proud.HostID remote  , Nettention.Proud.RmiContext rmiContext
			,BrivaFen._CommonCSHeader Hd 
			,BrivaFen.Ntf_CS_Chat req)
		{
			Message __msg = new Message();
		   __msg.SimplePacketMode = core.IsSimplePacketMode();
			// 7003 equals Common.P_Ntf_CS_Chat; the layout is again ID, then header, then request.
			RmiID __msgid = (RmiID)7003;
		   __msg.Write(__msgid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, req);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg,  RmiName_P_Ntf_CS_Chat, (RmiID)7003); 
		}

		// "y=f(x) RMI" overload for multiple remotes
		public bool P_Ntf_CS_Chat(HostID[] remotes, Nettention.Proud.RmiContext rmiContext
			,BrivaFen._CommonCSHeader Hd 
			,BrivaFen.Ntf_CS_Chat req)
		{
			Message __msg = new Message();
	     	__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)7003;
		   __msg.Write(__msgid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, req);
			return RmiSend(remotes, rmiContext, __msg,  RmiName_P_Ntf_CS_Chat, (RmiID)7003);
		}

		// y = f(x) RMI
		public bool P_Req_CS_Change_Channel( Nettention.Proud.HostID remote  , Nettention.Proud.RmiContext rmiContext
			,BrivaFen._CommonCSHeader Hd 
			,BrivaFen.Req_CS_Change_Channel req)
		{
			Message __msg = new Message();
		   __msg.SimplePacketMode = core.IsSimplePacketMode();
			// 7004 equals Common.P_Req_CS_Change_Channel, written ahead of the header and request.
			RmiID __msgid = (RmiID)7004;
		   __msg.Write(__msgid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, req);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg,  RmiName_P_Req_CS_Change_Channel, (RmiID)7004); 
		}

		// "y=f(x) RMI" overload for multiple remotes
		public bool P_Req_CS_Change_Channel(HostID[] remotes, Nettention.Proud.RmiContext rmiContext
			,BrivaFen._CommonCSHeader Hd 
			,BrivaFen.Req_CS_Change_Channel req)
		{
			Message __msg = new Message();
	     	__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)7004;
		   __msg.Write(__msgid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, req);
			return RmiSend(remotes, rmiContext, __msg,  RmiName_P_Req_CS_Change_Channel, (RmiID)7004);
		}

		// y = f(x) RMI
		public bool P_Ntf_CS_Client_Dump( Nettention.Proud.HostID remote  , Nettention.Proud.RmiContext rmiContext
			,BrivaFen._CommonCSHeader Hd 
			,BrivaFen.Ntf_CS_Client_Dump req)
		{
			Message __msg = new Message();
		   __msg.SimplePacketMode = core.IsSimplePacketMode();
			// 7005 equals Common.P_Ntf_CS_Client_Dump, the last of the five IDs in
			// Common.RmiIDList.
			RmiID __msgid = (RmiID)7005;
		   __msg.Write(__msgid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, req);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg,  RmiName_P_Ntf_CS_Client_Dump, (RmiID)7005); 
		}

		// "y=f(x) RMI" overload for multiple remotes
		public bool P_Ntf_CS_Client_Dump(HostID[] remotes, Nettention.Proud.RmiContext rmiContext
			,BrivaFen._CommonCSHeader Hd 
			,BrivaFen.Ntf_CS_Client_Dump req)
		{
			Message __msg = new Message();
	     	__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)7005;
		   __msg.Write(__msgid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, req);
			return RmiSend(remotes, rmiContext, __msg,  RmiName_P_Ntf_CS_Client_Dump, (RmiID)7005);
		}

		/// <summary>
		/// Returns the shared static array from Common, whose five IDs are the ones these methods
		/// write.
		/// </summary>
		public override RmiID[] GetRmiIDList() {return Common.RmiIDList;}
	}
}
