/*
 * Client-to-server remote-call code for three calls, built on the Nettention.Proud RMI classes.
 * Proxy turns a call into a Message that starts with the RmiID (9001, 9002 or 9003), follows it
 * with the marshaled header and body, and hands it to RmiSend for one host or several. Stub
 * reverses this in ProcessReceivedMessage: it reads the id, reads the arguments in the order the
 * proxy wrote them, and invokes the matching delegate field that the application assigns. Both
 * classes rely on the same ids, name constants and argument order, which must stay in step.
 */
using Nettention.Proud;

namespace LSC2S
{
    /// <summary>
    /// This is the sending side. Each method builds a fresh Message per call, so calls share no
    /// buffer state.
    /// </summary>
    public class Proxy : RmiProxy
    {
		/// <summary>
		/// Each name is passed to RmiSend with its id. The Stub holds its own copies, so a rename
		/// must be made in both classes.
		/// </summary>
		const string RmiName_P_Req_LS_ServerList = "P_Req_LS_ServerList";
		const string RmiName_P_Ntf_LS_TimeStamp = "P_Ntf_LS_TimeStamp";
		const string RmiName_P_Req_Ping_LS = "P_Req_Ping_LS";

		const string RmiName_First = "P_Req_LS_ServerList";
		public Proxy() : base()
		{
		}

		// client -> server message invoker for P_Req_LS_ServerList
		public bool P_Req_LS_ServerList(HostID remote, RmiContext rmiContext, BrivaFen._CommonLSHeader Hd, BrivaFen.Req_LS_GameServer_List req)
		{
			Message msg = new Message();
			// The mode is taken from the core on every call, so a change to the core's mode
			// applies to the next message built.
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID id = (RmiID)9001;
			// The id goes first because the Stub reads it before anything else to pick its case.
			// Writing it later would make the receiver dispatch on header bytes.
			msg.Write(id);
			BrivaFen.MyMarshaler_LS.Write(msg, Hd);	// message member variable
			// The header goes before the body because Stub case 9001 reads Hd and then req.
			// Swapping these writes would make each side decode the other's bytes as the wrong
			// type.
			BrivaFen.MyMarshaler_LS.Write(msg, req);	// message member variable
        	// The single-host overload wraps the target in a one-element array, so both overloads
        	// end in the same RmiSend call.
        	HostID[] targets = new HostID[]{ remote }; 
			// RmiSend's result is returned unchanged. The id is passed again here, alongside the
			// copy already written into the message.
			return RmiSend(targets, rmiContext, msg, RmiName_P_Req_LS_ServerList, (RmiID)9001);
		}
		/// <summary>
		/// This is the multicast form: the same serialized message is handed to RmiSend with the
		/// whole remotes array.
		/// </summary>
		public bool P_Req_LS_ServerList(HostID[] remotes, RmiContext rmiContext, BrivaFen._CommonLSHeader Hd, BrivaFen.Req_LS_GameServer_List req)
		{
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID id = (RmiID)9001;
			msg.Write(id);
			BrivaFen.MyMarshaler_LS.Write(msg, Hd);	// message member variable
			BrivaFen.MyMarshaler_LS.Write(msg, req);	// message member variable
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Req_LS_ServerList, (RmiID)9001);
		}
		// client -> server message invoker for P_Ntf_LS_TimeStamp
		public bool P_Ntf_LS_TimeStamp(HostID remote, RmiContext rmiContext, BrivaFen._CommonLSHeader Hd, BrivaFen.Ntf_LS_TimeStamp req)
		{
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID id = (RmiID)9002;
			msg.Write(id);
			BrivaFen.MyMarshaler_LS.Write(msg, Hd);	// message member variable
			BrivaFen.MyMarshaler_LS.Write(msg, req);	// message member variable
        	HostID[] targets = new HostID[]{ remote }; 
			return RmiSend(targets, rmiContext, msg, RmiName_P_Ntf_LS_TimeStamp, (RmiID)9002);
		}
		public bool P_Ntf_LS_TimeStamp(HostID[] remotes, RmiContext rmiContext, BrivaFen._CommonLSHeader Hd, BrivaFen.Ntf_LS_TimeStamp req)
		{
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID id = (RmiID)9002;
			msg.Write(id);
			BrivaFen.MyMarshaler_LS.Write(msg, Hd);	// message member variable
			BrivaFen.MyMarshaler_LS.Write(msg, req);	// message member variable
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Ntf_LS_TimeStamp, (RmiID)9002);
		}
		// client -> server message invoker for P_Req_Ping_LS
		public bool P_Req_Ping_LS(HostID remote, RmiContext rmiContext)
		{
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Ping carries no arguments, so the message holds only the id.
			RmiID id = (RmiID)9003;
			msg.Write(id);
        	HostID[] targets = new HostID[]{ remote }; 
			return RmiSend(targets, rmiContext, msg, RmiName_P_Req_Ping_LS, (RmiID)9003);
		}
		public bool P_Req_Ping_LS(HostID[] remotes, RmiContext rmiContext)
		{
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID id = (RmiID)9003;
			msg.Write(id);
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Req_Ping_LS, (RmiID)9003);
		}
		/// <summary>
		/// Proxy and Stub both return Common.RmiIDList, so the two report the same ids.
		/// </summary>
		public override RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}
    } // end of Proxy
    
	/// <summary>
	/// This is the receiving side. The application replaces the three public delegate fields with
	/// handlers. Each default returns false, which makes ProcessReceivedMessage raise the
	/// not-implemented warning.
	/// </summary>
	public class Stub : RmiStub
	{
		const string RmiName_P_Req_LS_ServerList = "P_Req_LS_ServerList";
		const string RmiName_P_Ntf_LS_TimeStamp = "P_Ntf_LS_TimeStamp";
		const string RmiName_P_Req_Ping_LS = "P_Req_Ping_LS";

		const string RmiName_First = "P_Req_LS_ServerList";
		public Stub() : base()
		{
		}

        /// <summary>
        /// Both hooks default to no-ops and are called only while enableStubProfiling is set.
        /// </summary>
        public RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation  
			= new AfterRmiInvocationDelegate((AfterRmiSummary summary) => {return; });
        public RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation
			= new BeforeRmiInvocationDelegate((BeforeRmiSummary summary) =>{ return; });
		// client -> server message caller delegate for P_Req_LS_ServerList
		public delegate bool P_Req_LS_ServerListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonLSHeader Hd, BrivaFen.Req_LS_GameServer_List req);
		// client -> server message caller delegate for P_Ntf_LS_TimeStamp
		public delegate bool P_Ntf_LS_TimeStampDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonLSHeader Hd, BrivaFen.Ntf_LS_TimeStamp req);
		// client -> server message caller delegate for P_Req_Ping_LS
		public delegate bool P_Req_Ping_LSDelegate(HostID remote, RmiContext rmiContext);

		// client -> server RMI caller object for P_Req_LS_ServerList
		public P_Req_LS_ServerListDelegate P_Req_LS_ServerList
			= new P_Req_LS_ServerListDelegate((HostID remote, RmiContext rmiContext, BrivaFen._CommonLSHeader Hd, BrivaFen.Req_LS_GameServer_List req) => {return false;} );
		// client -> server RMI caller object for P_Ntf_LS_TimeStamp
		public P_Ntf_LS_TimeStampDelegate P_Ntf_LS_TimeStamp
			= new P_Ntf_LS_TimeStampDelegate((HostID remote, RmiContext rmiContext, BrivaFen._CommonLSHeader Hd, BrivaFen.Ntf_LS_TimeStamp req) => {return false;} );
		// client -> server RMI caller object for P_Req_Ping_LS
		public P_Req_Ping_LSDelegate P_Req_Ping_LS
			= new P_Req_Ping_LSDelegate((HostID remote, RmiContext rmiContext) => {return false;} );
        /// <summary>
        /// Returns true once a known id has been read and its handler invoked, whatever the handler
        /// returned. Returns false when the id cannot be read or is not 9001 to 9003; in both of
        /// those cases the read offset is first set back to where it started.
        /// </summary>
        public override bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag)
        {
            HostID remote = pa.RemoteHostID;
            // This only warns: execution goes on, and the message is still dispatched with
            // HostID_None as the sender.
            if(remote==HostID.HostID_None) // This must not occur in any situation.
            {
			    ShowUnknownHostIDWarning(remote);
            }
			// Check RMI target and read arguments.
			Message packet = pa.ReadOnlyMessage;
			// The offset is saved before the id is read, so both failure paths below can rewind
			// the packet.
			int startOffset = packet.ReadOffset;  // save the read offset

			RmiID rmiId = 0;
            if(packet.Read(out rmiId)==false)  // safety check
            {
                packet.ReadOffset = startOffset;
                return false;
            }
			switch(rmiId)
			{
			case (RmiID)9001: // client -> server message receiver
				{
					// A fresh context per message copies the sender, relay flag, host tag and
					// encryption and compression modes, so the handler can see how the message
					// arrived.
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					BrivaFen._CommonLSHeader Hd;
					// The read order mirrors the Proxy's writes: header first, then the request
					// body.
					BrivaFen.MyMarshaler_LS.Read(packet, out Hd);	// message member variable
					BrivaFen.Req_LS_GameServer_List req;
					BrivaFen.MyMarshaler_LS.Read(packet, out req);	// message member variable
					// This is called after the last argument has been read, so it sees this
					// message's final read offset.
					core.PostCheckReadMessage(packet, RmiName_P_Req_LS_ServerList);
					// The trace text is each argument's ToString followed by a comma; for 9001
					// that gives "<Hd text>,<req text>," with a trailing comma.
					if(enableNotifyCallFromStub)
					{
						string a = string.Empty;
						a += Hd.ToString() + ",";
						a += req.ToString() + ",";
						NotifyCallFromStub((RmiID)9001, RmiName_P_Req_LS_ServerList, a);
					}

					if(enableStubProfiling)
					{
						BeforeRmiSummary before = new BeforeRmiSummary();
						before.rmiID = (RmiID)9001;
						before.rmiName = RmiName_P_Req_LS_ServerList;
						before.hostID = remote;
						before.hostTag = hostTag;
						BeforeRmiInvocation(before);
					}

					// t0 is taken after BeforeRmiInvocation returns, so only the handler is timed:
					// with t0 = 5000 and the handler finishing at 5012, elapsedTime is 12 ms.
					long t0 = PreciseCurrentTime.GetTimeMs();
					bool ret = P_Req_LS_ServerList(remote, rmiContext, Hd, req);
                    // A false return only logs a warning; the case still returns true below.
                    if(ret==false) core.ShowNotImplementedRmiWarning(RmiName_P_Req_LS_ServerList);
					if(enableStubProfiling)
					{
						AfterRmiSummary after = new AfterRmiSummary();
						after.rmiID = (RmiID)9001;
						after.rmiName = RmiName_P_Req_LS_ServerList;
						after.hostID = remote;
						after.hostTag = hostTag;
						after.elapsedTime = PreciseCurrentTime.GetTimeMs() - t0;
						AfterRmiInvocation(after);
					}

					return true;
				}
			case (RmiID)9002: // client -> server message receiver
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					BrivaFen._CommonLSHeader Hd;
					BrivaFen.MyMarshaler_LS.Read(packet, out Hd);	// message member variable
					BrivaFen.Ntf_LS_TimeStamp req;
					BrivaFen.MyMarshaler_LS.Read(packet, out req);	// message member variable
					core.PostCheckReadMessage(packet, RmiName_P_Ntf_LS_TimeStamp);
					if(enableNotifyCallFromStub)
					{
						string a = string.Empty;
						a += Hd.ToString() + ",";
						a += req.ToString() + ",";
						NotifyCallFromStub((RmiID)9002, RmiName_P_Ntf_LS_TimeStamp, a);
					}

					if(enableStubProfiling)
					{
						BeforeRmiSummary before = new BeforeRmiSummary();
						before.rmiID = (RmiID)9002;
						before.rmiName = RmiName_P_Ntf_LS_TimeStamp;
						before.hostID = remote;
						before.hostTag = hostTag;
						BeforeRmiInvocation(before);
					}

					long t0 = PreciseCurrentTime.GetTimeMs();
					bool ret = P_Ntf_LS_TimeStamp(remote, rmiContext, Hd, req);
                    if(ret==false) core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_LS_TimeStamp);
					if(enableStubProfiling)
					{
						AfterRmiSummary after = new AfterRmiSummary();
						after.rmiID = (RmiID)9002;
						after.rmiName = RmiName_P_Ntf_LS_TimeStamp;
						after.hostID = remote;
						after.hostTag = hostTag;
						after.elapsedTime = PreciseCurrentTime.GetTimeMs() - t0;
						AfterRmiInvocation(after);
					}

					return true;
				}
			// Ping has no arguments, so nothing is read between the id and the post-read check.
			case (RmiID)9003: // client -> server message receiver
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					core.PostCheckReadMessage(packet, RmiName_P_Req_Ping_LS);
					if(enableNotifyCallFromStub)
					{
						string a = string.Empty;
						// With no arguments, the trace text stays empty.
						NotifyCallFromStub((RmiID)9003, RmiName_P_Req_Ping_LS, a);
					}

					if(enableStubProfiling)
					{
						BeforeRmiSummary before = new BeforeRmiSummary();
						before.rmiID = (RmiID)9003;
						before.rmiName = RmiName_P_Req_Ping_LS;
						before.hostID = remote;
						before.hostTag = hostTag;
						BeforeRmiInvocation(before);
					}

					long t0 = PreciseCurrentTime.GetTimeMs();
					bool ret = P_Req_Ping_LS(remote, rmiContext);
                    if(ret==false) core.ShowNotImplementedRmiWarning(RmiName_P_Req_Ping_LS);
					if(enableStubProfiling)
					{
						AfterRmiSummary after = new AfterRmiSummary();
						after.rmiID = (RmiID)9003;
						after.rmiName = RmiName_P_Req_Ping_LS;
						after.hostID = remote;
						after.hostTag = hostTag;
						after.elapsedTime = PreciseCurrentTime.GetTimeMs() - t0;
						AfterRmiInvocation(after);
					}

					return true;
				}
			}
			// This is reached only for an id outside 9001 to 9003. Rewinding leaves the id
			// unconsumed in the packet.
			packet.ReadOffset = startOffset;  // restore the read offset
			return false;
		}

		/// <summary>
		/// This is the property form of the same list that the Proxy returns from its GetRmiIDList
		/// method.
		/// </summary>
		public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }
	} // end of Stub
} // end of namespace
