/*
 * Decodes incoming client-to-server messages and dispatches them to handler delegates that the
 * owner assigns. ProcessReceivedMessage reads the RmiID and builds an RmiContext from the received
 * message. It then unmarshals the arguments in the order the matching proxy wrote them and calls
 * the delegate for ID 13001, 13002 or 15001. Optional hooks report each call as text and time it
 * through BeforeRmiInvocation and AfterRmiInvocation. Unknown IDs are left unread for the caller.
 */
using Nettention.Proud;

namespace ChannelC2S
{
	public class Stub : RmiStub
	{
		const string RmiName_P_Req_CHS_Login = "P_Req_CHS_Login";
		const string RmiName_P_Req_Ping_CHS = "P_Req_Ping_CHS";
		const string RmiName_P_Req_CHS_Dummy_Login = "P_Req_CHS_Dummy_Login";

		/// <summary>
		/// The profiling hooks default to empty delegates, so turning enableStubProfiling on has no
		/// visible effect until they are replaced.
		/// </summary>
		public RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = delegate(AfterRmiSummary summary)
		{
		};

		public RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate(BeforeRmiSummary summary)
		{
		};

		public delegate bool P_Req_CHS_LoginDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonCHSHeader Hd, BrivaFen.Req_CHS_Login req);

		/// <summary>
		/// Each handler defaults to returning false, so a message that arrives before a real
		/// handler is assigned is still consumed but raises the not-implemented warning.
		/// </summary>
		public Stub.P_Req_CHS_LoginDelegate P_Req_CHS_Login = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonCHSHeader Hd, BrivaFen.Req_CHS_Login req)
		{
			return false;
		};

		public delegate bool P_Req_Ping_CHSDelegate(HostID remote, RmiContext rmiContext);

		public Stub.P_Req_Ping_CHSDelegate P_Req_Ping_CHS = delegate(HostID remote, RmiContext rmiContext)
		{
			return false;
		};

		public delegate bool P_Req_CHS_Dummy_LoginDelegate(HostID remote, RmiContext rmiContext, BrivaFen.Req_CHS_Dummy_Login req);

		public Stub.P_Req_CHS_Dummy_LoginDelegate P_Req_CHS_Dummy_Login = delegate(HostID remote, RmiContext rmiContext, BrivaFen.Req_CHS_Dummy_Login req)
		{
			return false;
		};

		public override bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag)
		{
			HostID remote = pa.RemoteHostID;
			// A message with no sender ID only triggers a warning; decoding and dispatch still go
			// ahead.
			if (remote == HostID.HostID_None)
			{
				base.ShowUnknownHostIDWarning(remote);
			}
			Message packet = pa.ReadOnlyMessage;
			// Saved so that an unreadable or unknown ID can be pushed back, leaving the message
			// positioned as it was received.
			int readOffsetIgnoreRmi = packet.ReadOffset;
			RmiID rmiID = RmiID.RmiID_None;
			bool __parseSuccess = packet.Read(out rmiID);
			if (__parseSuccess)
			{
				switch (rmiID)
				{
				case (RmiID)13001:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;
					BrivaFen._CommonCHSHeader Hd;
					// Reads Hd then req, mirroring the proxy's write order for 13001.
					BrivaFen.MyMarshaler_CHS.Read(packet, out Hd);
					BrivaFen.Req_CHS_Login req;
					BrivaFen.MyMarshaler_CHS.Read(packet, out req);
					// Called after the last field is read and before any hook or handler runs.
					base.core.PostCheckReadMessage(packet, "P_Req_CHS_Login");
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						// Each argument's ToString is followed by a comma, so two arguments yield
						// two texts that each end in a comma.
						__text = __text + Hd.ToString() + ",";
						__text = __text + req.ToString() + ",";
						base.NotifyCallFromStub((RmiID)13001, "P_Req_CHS_Login", __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = (RmiID)13001;
						__summary.rmiName = "P_Req_CHS_Login";
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						BeforeRmiInvocation(__summary);
					}
					// The start time is taken whether or not profiling is on; elapsedTime below is
					// end minus start, for example 1012 - 1000 = 12 ms.
					long __profilingTimeMs = PreciseCurrentTime.GetTimeMs();
					bool __processed = P_Req_CHS_Login(remote, __rmiContext, Hd, req);
					// A false return only produces a warning; the case still ends in a true return
					// from this method.
					if (!__processed)
					{
						base.core.ShowNotImplementedRmiWarning("P_Req_CHS_Login");
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = (RmiID)13001;
						__summary.rmiName = "P_Req_CHS_Login";
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __profilingTimeMs;
						AfterRmiInvocation(__summary);
					}
					break;
				}
				case (RmiID)13002:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;
					base.core.PostCheckReadMessage(packet, RmiName_P_Req_Ping_CHS);
					if (enableNotifyCallFromStub)
					{
						// A ping has no arguments, so the notification text stays empty.
						string __text = string.Empty;
						base.NotifyCallFromStub((RmiID)13002, RmiName_P_Req_Ping_CHS, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = (RmiID)13002;
						__summary.rmiName = RmiName_P_Req_Ping_CHS;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						BeforeRmiInvocation(__summary);
					}
					long __profilingTimeMs = PreciseCurrentTime.GetTimeMs();
					bool __processed = P_Req_Ping_CHS(remote, __rmiContext);
					if (!__processed)
					{
						base.core.ShowNotImplementedRmiWarning(RmiName_P_Req_Ping_CHS);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = (RmiID)13002;
						__summary.rmiName = RmiName_P_Req_Ping_CHS;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __profilingTimeMs;
						AfterRmiInvocation(__summary);
					}
					break;
				}
				case (RmiID)15001:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;
					BrivaFen.Req_CHS_Dummy_Login req;
					// The dummy login reads only its request body, with no header, matching what
					// its proxy writes.
					BrivaFen.MyMarshaler_CHS.Read(packet, out req);
					base.core.PostCheckReadMessage(packet, RmiName_P_Req_CHS_Dummy_Login);
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						__text = __text + req.ToString() + ",";
						base.NotifyCallFromStub((RmiID)15001, RmiName_P_Req_CHS_Dummy_Login, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = (RmiID)15001;
						__summary.rmiName = RmiName_P_Req_CHS_Dummy_Login;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						BeforeRmiInvocation(__summary);
					}
					long __profilingTimeMs = PreciseCurrentTime.GetTimeMs();
					bool __processed = P_Req_CHS_Dummy_Login(remote, __rmiContext, req);
					if (!__processed)
					{
						base.core.ShowNotImplementedRmiWarning(RmiName_P_Req_CHS_Dummy_Login);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = (RmiID)15001;
						__summary.rmiName = RmiName_P_Req_CHS_Dummy_Login;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __profilingTimeMs;
						AfterRmiInvocation(__summary);
					}
					break;
				}
				// For an ID outside this interface, the offset is restored and false is returned,
				// so the message stays unconsumed.
				default:
					packet.ReadOffset = readOffsetIgnoreRmi;
					return false;
				}
				return true;
			}
			// The same reset applies when the ID itself cannot be read.
			packet.ReadOffset = readOffsetIgnoreRmi;
			return false;
		}

		const string RmiName_First = "P_Req_CHS_Login";

		/// <summary>
		/// The stub reports its IDs through the same Common.RmiIDList member that the proxy in this
		/// namespace returns.
		/// </summary>
		public override RmiID[] GetRmiIDList
		{
			get
			{
				return Common.RmiIDList;
			}
		}
	}
}
