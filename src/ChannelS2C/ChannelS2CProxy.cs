/*
 * Turns incoming messages into handler calls. ProcessReceivedMessage reads an RmiID from the front
 * of a received message and picks one of four cases by that ID. Each case reads its arguments with
 * BrivaFen.MyMarshaler_CHS and calls the matching public delegate field, which user code replaces
 * with its own handler. Around that call the stub can report the call as text when
 * enableNotifyCallFromStub is set, and can fire BeforeRmiInvocation and AfterRmiInvocation with a
 * timing when enableStubProfiling is set. Two Common classes also hold the chat message IDs for
 * each direction, 7001 to 7005 and 8001 to 8005, each with a list of its set.
 */
using System;
using Nettention.Proud;

namespace ChannelS2C
{
	/// <summary>
	/// Receiving side for IDs 14001, 14002, 16001 and 16002; a handler is hooked by assigning one
	/// of the delegate fields below.
	/// </summary>
	public class Stub : RmiStub
	{
		#region RMI Name String
		 /// <summary>
		 /// These names go to PostCheckReadMessage, NotifyCallFromStub, the profiling summaries and
		 /// the not-implemented warning for the case of the same name.
		 /// </summary>
		 const string RmiName_P_Rpy_CHS_Login = "P_Rpy_CHS_Login";
		 const string RmiName_P_Rpy_Ping_CHS = "P_Rpy_Ping_CHS";
		 const string RmiName_P_Rpy_CHS_Dummy_Login = "P_Rpy_CHS_Dummy_Login";
		 const string RmiName_P_Ntf_CHS_Dummy_Management = "P_Ntf_CHS_Dummy_Management";
		#endregion
      const string RmiName_First = "P_Rpy_CHS_Login";

		/// <summary>
		/// You can hook this delegate to run a codes that must be called after RMI invocation, e.g. profiling, logging, and so on.
		/// But only if enableStubProfiling is true.
		/// </summary>
		public RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = delegate(Nettention.Proud.AfterRmiSummary summary) { };
		/// <summary>
		/// You can hook this delegate to run a codes that must be called before RMI invocation, e.g. profiling, logging, and so on.
		/// Anyway, this must be a quite short function because it is lying on the critical path.
		/// But only if enableStubProfiling is true.
		/// </summary>
		public RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate(Nettention.Proud.BeforeRmiSummary summary) { };
		/// <summary>
		/// These are the RMI delegates that a higher level implementation of the RMI callee replaces.
		/// ProcessReceivedMessage calls them when the corresponding RMI messages arrive from the RMI caller.
		/// </summary>
		public P_Rpy_CHS_LoginDelegate P_Rpy_CHS_Login = delegate ( 
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
			BrivaFen._CommonCHSHeader Hd, 
			BrivaFen.Rpy_CHS_Login rpy ) { return false; };
		/// <summary>
		/// Each default handler returns false, so an RMI with no assigned handler still runs its
		/// case through to the end but triggers ShowNotImplementedRmiWarning.
		/// </summary>
		public P_Rpy_Ping_CHSDelegate P_Rpy_Ping_CHS = delegate ( 
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
			BrivaFen.Rpy_Ping_CHS rpy ) { return false; };
		public P_Rpy_CHS_Dummy_LoginDelegate P_Rpy_CHS_Dummy_Login = delegate ( 
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
			BrivaFen.Rpy_CHS_Dummy_Login rpy ) { return false; };
		public P_Ntf_CHS_Dummy_ManagementDelegate P_Ntf_CHS_Dummy_Management = delegate ( 
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
			BrivaFen.Ntf_CHS_Dummy_Management rpy ) { return false; };
		/// <summary>
		/// Delegate definitions of all RMIs
		/// </summary>
		public delegate bool P_Rpy_CHS_LoginDelegate( 
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
			BrivaFen._CommonCHSHeader Hd, 
			BrivaFen.Rpy_CHS_Login rpy );
		/// <summary>
		/// The bool result only decides whether ProcessReceivedMessage logs the not-implemented
		/// warning; it does not change what ProcessReceivedMessage returns.
		/// </summary>
		public delegate bool P_Rpy_Ping_CHSDelegate( 
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
			BrivaFen.Rpy_Ping_CHS rpy );
		public delegate bool P_Rpy_CHS_Dummy_LoginDelegate( 
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
			BrivaFen.Rpy_CHS_Dummy_Login rpy );
		public delegate bool P_Ntf_CHS_Dummy_ManagementDelegate( 
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
			BrivaFen.Ntf_CHS_Dummy_Management rpy );

		/// <summary>
		/// Returns true once the ID matches one of the four cases and that case's handler has been
		/// called, whatever the handler returned. Returns false, with the read position restored,
		/// if no ID can be read or the ID matches no case.
		/// </summary>
		public override bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag)
		{
		   // The context copies the sender, relay flag, encryption mode and compression mode from
		   // the received message, so the handler can see how it arrived.
		   RmiContext rmiContext = new RmiContext(); 
	         rmiContext.sentFrom = pa.RemoteHostID; 
		      rmiContext.relayed = pa.IsRelayed;
	         rmiContext.hostTag = hostTag;
		      rmiContext.encryptMode = pa.EncryptMode;
	         rmiContext.compressMode = pa.CompressMode;
			Nettention.Proud.HostID hostID = pa.RemoteHostID;

			// An unknown sender only produces a warning; dispatch still goes on with HostID_None
			// passed as the remote.
			if(hostID == HostID.HostID_None)
			{
				ShowUnknownHostIDWarning(hostID);
			}

			Message __msg = pa.ReadOnlyMessage;
			// Saved so that both false-return paths can put the read position back where it was on
			// entry, leaving the message as it arrived.
			int orgReadOffset = __msg.ReadOffset;
			RmiID rmiID;
			if(!__msg.Read(out rmiID))
			{
				__msg.ReadOffset = orgReadOffset;
				return false;
			}

			switch(rmiID)
			{
			// Only this RMI carries a header before its body, so Hd is read before rpy; the reads
			// must follow the order in which the fields come after the ID.
			case (RmiID)14001: // P_Rpy_CHS_Login
			{
				BrivaFen._CommonCHSHeader Hd;
				BrivaFen.MyMarshaler_CHS.Read(__msg, out Hd);
				BrivaFen.Rpy_CHS_Login rpy;
				BrivaFen.MyMarshaler_CHS.Read(__msg, out rpy);
				// Runs after every argument is read, with this RMI's name, and before any
				// notification or handler call.
				core.PostCheckReadMessage(__msg, RmiName_P_Rpy_CHS_Login);

						if (enableNotifyCallFromStub)
				{
					// The text is each argument's ToString followed by a comma, trailing comma
					// included; for example, a header H and reply R give "H,R,".
					string strbuffer = string.Empty;
													strbuffer += Hd.ToString() + ",";
									strbuffer += rpy.ToString() + ",";
					NotifyCallFromStub((RmiID)14001, RmiName_P_Rpy_CHS_Login, strbuffer);
							}

						if(enableStubProfiling)
				{ // performance measuring
					BeforeRmiSummary summary = new BeforeRmiSummary();
					summary.rmiID = (RmiID)14001;
					summary.rmiName = "P_Rpy_CHS_Login";
					summary.hostID = hostID;
					summary.hostTag = hostTag;
						  BeforeRmiInvocation(summary);
				}
								// Taken whether or not profiling is on. elapsedTime below is the
								// later time minus this one, so 5000 ms before and 5004 ms after
								// gives 4. That span covers the handler and any not-implemented
								// warning.
								long tvarStubStat = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

						// RMI invocation
				bool ret = P_Rpy_CHS_Login(hostID,rmiContext, Hd,rpy);
				// A false result, as from the default delegates, only logs a warning; the message
				// still counts as handled.
				if(!ret) core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_CHS_Login); // may be not an error

						if(enableStubProfiling) { // performance measuring				
					AfterRmiSummary summary = new AfterRmiSummary();
					summary.rmiID = (RmiID)14001;
					summary.rmiName = "P_Rpy_CHS_Login";
					summary.hostID = hostID;
					summary.hostTag = hostTag;
									summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - tvarStubStat;
					AfterRmiInvocation(summary);
				}

			}
			break;
			// Same steps as the login case, but with a single argument and no header.
			case (RmiID)14002: // P_Rpy_Ping_CHS
			{
				BrivaFen.Rpy_Ping_CHS rpy;
				BrivaFen.MyMarshaler_CHS.Read(__msg, out rpy);
				core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Ping_CHS);

						if (enableNotifyCallFromStub)
				{
					string strbuffer = string.Empty;
									strbuffer += rpy.ToString() + ",";
					NotifyCallFromStub((RmiID)14002, RmiName_P_Rpy_Ping_CHS, strbuffer);
							}

						if(enableStubProfiling)
				{ // performance measuring
					BeforeRmiSummary summary = new BeforeRmiSummary();
					summary.rmiID = (RmiID)14002;
					summary.rmiName = RmiName_P_Rpy_Ping_CHS;
					summary.hostID = hostID;
					summary.hostTag = hostTag;
						  BeforeRmiInvocation(summary);
				}
								long tvarStubStat = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

						// RMI invocation
				bool ret = P_Rpy_Ping_CHS(hostID,rmiContext, rpy);
				if(!ret) core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Ping_CHS); // may be not an error

						if(enableStubProfiling) { // performance measuring				
					AfterRmiSummary summary = new AfterRmiSummary();
					summary.rmiID = (RmiID)14002;
					summary.rmiName = RmiName_P_Rpy_Ping_CHS;
					summary.hostID = hostID;
					summary.hostTag = hostTag;
									summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - tvarStubStat;
					AfterRmiInvocation(summary);
				}

			}
			break;
			// Same steps as the ping case, with its own ID, name and argument type.
			case (RmiID)16001: // P_Rpy_CHS_Dummy_Login
			{
				BrivaFen.Rpy_CHS_Dummy_Login rpy;
				BrivaFen.MyMarshaler_CHS.Read(__msg, out rpy);
				core.PostCheckReadMessage(__msg, RmiName_P_Rpy_CHS_Dummy_Login);

						if (enableNotifyCallFromStub)
				{
					string strbuffer = string.Empty;
									strbuffer += rpy.ToString() + ",";
					NotifyCallFromStub((RmiID)16001, RmiName_P_Rpy_CHS_Dummy_Login, strbuffer);
							}

						if(enableStubProfiling)
				{ // performance measuring
					BeforeRmiSummary summary = new BeforeRmiSummary();
					summary.rmiID = (RmiID)16001;
					summary.rmiName = RmiName_P_Rpy_CHS_Dummy_Login;
					summary.hostID = hostID;
					summary.hostTag = hostTag;
						  BeforeRmiInvocation(summary);
				}
								long tvarStubStat = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

						// RMI invocation
				bool ret = P_Rpy_CHS_Dummy_Login(hostID,rmiContext, rpy);
				if(!ret) core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_CHS_Dummy_Login); // may be not an error

						if(enableStubProfiling) { // performance measuring				
					AfterRmiSummary summary = new AfterRmiSummary();
					summary.rmiID = (RmiID)16001;
					summary.rmiName = RmiName_P_Rpy_CHS_Dummy_Login;
					summary.hostID = hostID;
					summary.hostTag = hostTag;
									summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - tvarStubStat;
					AfterRmiInvocation(summary);
				}

			}
			break;
			// Same steps again; this case carries a notification type, though its argument is
			// named rpy like the others.
			case (RmiID)16002: // P_Ntf_CHS_Dummy_Management
			{
				BrivaFen.Ntf_CHS_Dummy_Management rpy;
				BrivaFen.MyMarshaler_CHS.Read(__msg, out rpy);
				core.PostCheckReadMessage(__msg, RmiName_P_Ntf_CHS_Dummy_Management);

						if (enableNotifyCallFromStub)
				{
					string strbuffer = string.Empty;
									strbuffer += rpy.ToString() + ",";
					NotifyCallFromStub((RmiID)16002, RmiName_P_Ntf_CHS_Dummy_Management, strbuffer);
							}

						if(enableStubProfiling)
				{ // performance measuring
					BeforeRmiSummary summary = new BeforeRmiSummary();
					summary.rmiID = (RmiID)16002;
					summary.rmiName = RmiName_P_Ntf_CHS_Dummy_Management;
					summary.hostID = hostID;
					summary.hostTag = hostTag;
						  BeforeRmiInvocation(summary);
				}
								long tvarStubStat = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

						// RMI invocation
				bool ret = P_Ntf_CHS_Dummy_Management(hostID,rmiContext, rpy);
				if(!ret) core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_CHS_Dummy_Management); // may be not an error

						if(enableStubProfiling) { // performance measuring				
					AfterRmiSummary summary = new AfterRmiSummary();
					summary.rmiID = (RmiID)16002;
					summary.rmiName = RmiName_P_Ntf_CHS_Dummy_Management;
					summary.hostID = hostID;
					summary.hostTag = hostTag;
									summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - tvarStubStat;
					AfterRmiInvocation(summary);
				}

			}
			break;
			// An ID that matches no case restores the read position and returns false, so the
			// message is left as it arrived.
			default: // unhandled RMI ID
			__msg.ReadOffset = orgReadOffset;
			return false;
			}	

			// Reached by all four known IDs, whether or not their handler returned true.
			return true;
		}

		#region getter
		/// <summary>
		/// Returns the static Common.RmiIDList array itself rather than a copy, so any change to
		/// that array shows through this getter.
		/// </summary>
		public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }
		#endregion		
	} // end of class

} // end of namespace

// message IDs for client-to-server chat
namespace ChatC2S
{
  /// <summary>
  /// IDs for the client-to-server chat RMIs; the proxy writes one of these values first in each
  /// message it builds.
  /// </summary>
  public class Common // for message ID enum. 
  {
		public const RmiID P_Req_CS_Login=(RmiID)7001;
		public const RmiID P_Ntf_CS_TimeStamp=(RmiID)7002;
		public const RmiID P_Ntf_CS_Chat=(RmiID)7003;
		public const RmiID P_Req_CS_Change_Channel=(RmiID)7004;
		public const RmiID P_Ntf_CS_Client_Dump=(RmiID)7005;
		/// <summary>
		/// Lists the same five IDs as the constants above, in the same order. It is a public static
		/// array, so it is one instance shared by every reader.
		/// </summary>
		public static RmiID[] RmiIDList = new RmiID[] {
		(RmiID)7001
		,(RmiID)7002
		,(RmiID)7003
		,(RmiID)7004
		,(RmiID)7005
		};
  }
}

// message IDs for server-to-client chat
namespace ChatS2C
{
  /// <summary>
  /// IDs for the server-to-client chat RMIs, numbered 8001 to 8005 in the same pattern as the
  /// client-to-server set.
  /// </summary>
  public class Common // for message ID enum. 
  {
		public const RmiID P_Rpy_CS_Login=(RmiID)8001;
		public const RmiID P_Ntf_CS_Notice=(RmiID)8002;
		public const RmiID P_Ntf_CS_Chat=(RmiID)8003;
		public const RmiID P_Rpy_CS_Change_Channel=(RmiID)8004;
		public const RmiID P_Ntf_CS_PlayerGet=(RmiID)8005;
		/// <summary>
		/// Holds the same five values as the constants above, in the same order, in one shared
		/// public static array.
		/// </summary>
		public static RmiID[] RmiIDList = new RmiID[] {
		(RmiID)8001
		,(RmiID)8002
		,(RmiID)8003
		,(RmiID)8004
		,(RmiID)8005
		};
  }
}
