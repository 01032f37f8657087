/*
 * Server-to-client counterpart of the same RMI pattern, for two calls with ids 10001 and 10002.
 * Proxy serializes the id and arguments into a Message and sends it through RmiSend. Stub's
 * ProcessReceivedMessage reads the id, reads the arguments back in the same order and hands them
 * to an assignable delegate field. The server-list reply carries a header and a body, while the
 * ping reply carries only its body, so the two differ in what follows the id.
 */
using Nettention.Proud;

namespace LSS2C
{
    /// <summary>
    /// Each call builds its own Message, so nothing is shared between sends.
    /// </summary>
    public class Proxy : RmiProxy
    {
		/// <summary>
		/// These must stay in step with the Stub's copies. RmiSend receives each name together with
		/// its id.
		/// </summary>
		const string RmiName_P_Rpy_LS_ServerList = "P_Rpy_LS_ServerList";
		const string RmiName_P_Rpy_Ping_LS = "P_Rpy_Ping_LS";

		const string RmiName_First = "P_Rpy_LS_ServerList";
		public Proxy() : base()
		{
		}

		// Server -> client message invoker for P_Rpy_LS_ServerList
		public bool P_Rpy_LS_ServerList(HostID remote, RmiContext rmiContext, BrivaFen._CommonLSHeader Hd, BrivaFen.Rpy_LS_GameServer_List rpy)
		{
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID id = (RmiID)10001;
			// The id goes first so the receiver can dispatch before decoding any argument.
			msg.Write(id);
			BrivaFen.MyMarshaler_LS.Write(msg, Hd);	// message member variable
			// The order Hd, then rpy, matches the reads in Stub case 10001.
			BrivaFen.MyMarshaler_LS.Write(msg, rpy);	// message member variable
        	// A one-element array lets the single-host overload share the RmiSend path of the
        	// array overload.
        	HostID[] targets = new HostID[]{ remote }; 
			return RmiSend(targets, rmiContext, msg, RmiName_P_Rpy_LS_ServerList, (RmiID)10001);
		}
		public bool P_Rpy_LS_ServerList(HostID[] remotes, RmiContext rmiContext, BrivaFen._CommonLSHeader Hd, BrivaFen.Rpy_LS_GameServer_List rpy)
		{
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID id = (RmiID)10001;
			msg.Write(id);
			BrivaFen.MyMarshaler_LS.Write(msg, Hd);	// message member variable
			BrivaFen.MyMarshaler_LS.Write(msg, rpy);	// message member variable
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_LS_ServerList, (RmiID)10001);
		}
		// Server -> client message invoker for P_Rpy_Ping_LS
		public bool P_Rpy_Ping_LS(HostID remote, RmiContext rmiContext, BrivaFen.Rpy_Ping_LS rpy)
		{
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID id = (RmiID)10002;
			msg.Write(id);
			// No header is written for the ping reply. Stub case 10002 reads rpy straight after
			// the id, so adding a header here needs the same change there.
			BrivaFen.MyMarshaler_LS.Write(msg, rpy);	// message member variable
        	HostID[] targets = new HostID[]{ remote }; 
			return RmiSend(targets, rmiContext, msg, RmiName_P_Rpy_Ping_LS, (RmiID)10002);
		}
		public bool P_Rpy_Ping_LS(HostID[] remotes, RmiContext rmiContext, BrivaFen.Rpy_Ping_LS rpy)
		{
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID id = (RmiID)10002;
			msg.Write(id);
			// These are the same bytes as the single-host form, handed to RmiSend with the whole
			// remotes array.
			BrivaFen.MyMarshaler_LS.Write(msg, rpy);	// message member variable
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_Ping_LS, (RmiID)10002);
		}
		public override RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}
    } // end of Proxy
    
	/// <summary>
	/// Handlers are assigned to the two public delegate fields. Until then each returns false,
	/// which triggers the not-implemented warning but still counts the message as handled.
	/// </summary>
	public class Stub : RmiStub
	{
		const string RmiName_P_Rpy_LS_ServerList = "P_Rpy_LS_ServerList";
		const string RmiName_P_Rpy_Ping_LS = "P_Rpy_Ping_LS";

		const string RmiName_First = "P_Rpy_LS_ServerList";
		public Stub() : base()
		{
		}

        /// <summary>
        /// These are no-op hooks, called only when enableStubProfiling is on.
        /// </summary>
        public RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation  
			= new AfterRmiInvocationDelegate((AfterRmiSummary summary) => {return; });
        public RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation
			= new BeforeRmiInvocationDelegate((BeforeRmiSummary summary) =>{ return; });
		// Server -> client message caller delegate for P_Rpy_LS_ServerList
		public delegate bool P_Rpy_LS_ServerListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonLSHeader Hd, BrivaFen.Rpy_LS_GameServer_List rpy);
		// Server -> client message caller delegate for P_Rpy_Ping_LS
		public delegate bool P_Rpy_Ping_LSDelegate(HostID remote, RmiContext rmiContext, BrivaFen.Rpy_Ping_LS rpy);

		// Server -> client RMI caller object for P_Rpy_LS_ServerList
		public P_Rpy_LS_ServerListDelegate P_Rpy_LS_ServerList
			= new P_Rpy_LS_ServerListDelegate((HostID remote, RmiContext rmiContext, BrivaFen._CommonLSHeader Hd, BrivaFen.Rpy_LS_GameServer_List rpy) => {return false;} );
		// Server -> client RMI caller object for P_Rpy_Ping_LS
		public P_Rpy_Ping_LSDelegate P_Rpy_Ping_LS
			= new P_Rpy_Ping_LSDelegate((HostID remote, RmiContext rmiContext, BrivaFen.Rpy_Ping_LS rpy) => {return false;} );
        /// <summary>
        /// Returns true for id 10001 or 10002 after dispatch. Returns false if the id cannot be
        /// read or is unknown, and in that case puts the read offset back to its saved start.
        /// </summary>
        public override bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag)
        {
            HostID remote = pa.RemoteHostID;
            // This warns and continues; the message is still dispatched.
            if(remote==HostID.HostID_None) // This must not occur in any situation.
            {
			    ShowUnknownHostIDWarning(remote);
            }
			// Check RMI target and read arguments.
			Message packet = pa.ReadOnlyMessage;
			int startOffset = packet.ReadOffset;  // save the read offset

			RmiID rmiId = 0;
            // If even the id cannot be read, the offset is rewound and nothing is dispatched.
            if(packet.Read(out rmiId)==false)  // safety check
            {
                packet.ReadOffset = startOffset;
                return false;
            }
			switch(rmiId)
			{
			case (RmiID)10001: // Server -> client message receiver
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					BrivaFen._CommonLSHeader Hd;
					// Header, then body, mirroring the Proxy's write order for 10001.
					BrivaFen.MyMarshaler_LS.Read(packet, out Hd);	// message member variable
					BrivaFen.Rpy_LS_GameServer_List rpy;
					BrivaFen.MyMarshaler_LS.Read(packet, out rpy);	// message member variable
					core.PostCheckReadMessage(packet, RmiName_P_Rpy_LS_ServerList);
					if(enableNotifyCallFromStub)
					{
						string a = string.Empty;
						a += Hd.ToString() + ",";
						// The trace text for 10001 is "<Hd text>,<rpy text>,", with each value
						// followed by a comma.
						a += rpy.ToString() + ",";
						NotifyCallFromStub((RmiID)10001, RmiName_P_Rpy_LS_ServerList, a);
					}

					if(enableStubProfiling)
					{
						BeforeRmiSummary before = new BeforeRmiSummary();
						before.rmiID = (RmiID)10001;
						before.rmiName = RmiName_P_Rpy_LS_ServerList;
						before.hostID = remote;
						before.hostTag = hostTag;
						BeforeRmiInvocation(before);
					}

					// Timing starts after the before-hook, so a handler running from 800 ms to 803
					// ms reports an elapsedTime of 3.
					long t0 = PreciseCurrentTime.GetTimeMs();
					bool ret = P_Rpy_LS_ServerList(remote, rmiContext, Hd, rpy);
                    // A handler that returns false is logged here, yet the case still returns
                    // true.
                    if(ret==false) core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_LS_ServerList);
					if(enableStubProfiling)
					{
						AfterRmiSummary after = new AfterRmiSummary();
						after.rmiID = (RmiID)10001;
						after.rmiName = RmiName_P_Rpy_LS_ServerList;
						after.hostID = remote;
						after.hostTag = hostTag;
						after.elapsedTime = PreciseCurrentTime.GetTimeMs() - t0;
						AfterRmiInvocation(after);
					}

					return true;
				}
			case (RmiID)10002: // Server -> client message receiver
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					BrivaFen.Rpy_Ping_LS rpy;
					// Only the body is read for 10002, matching the Proxy, which writes no header
					// for this call.
					BrivaFen.MyMarshaler_LS.Read(packet, out rpy);	// message member variable
					core.PostCheckReadMessage(packet, RmiName_P_Rpy_Ping_LS);
					if(enableNotifyCallFromStub)
					{
						string a = string.Empty;
						// There is one argument, so the trace text is "<rpy text>," with a single
						// trailing comma.
						a += rpy.ToString() + ",";
						NotifyCallFromStub((RmiID)10002, RmiName_P_Rpy_Ping_LS, a);
					}

					if(enableStubProfiling)
					{
						BeforeRmiSummary before = new BeforeRmiSummary();
						before.rmiID = (RmiID)10002;
						before.rmiName = RmiName_P_Rpy_Ping_LS;
						before.hostID = remote;
						before.hostTag = hostTag;
						BeforeRmiInvocation(before);
					}

					long t0 = PreciseCurrentTime.GetTimeMs();
					bool ret = P_Rpy_Ping_LS(remote, rmiContext, rpy);
                    if(ret==false) core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Ping_LS);
					if(enableStubProfiling)
					{
						AfterRmiSummary after = new AfterRmiSummary();
						after.rmiID = (RmiID)10002;
						after.rmiName = RmiName_P_Rpy_Ping_LS;
						after.hostID = remote;
						after.hostTag = hostTag;
						after.elapsedTime = PreciseCurrentTime.GetTimeMs() - t0;
						AfterRmiInvocation(after);
					}

					return true;
				}
			}
			// For an unknown id, rewinding leaves the packet as it was received.
			packet.ReadOffset = startOffset;  // restore the read offset
			return false;
		}

		/// <summary>
		/// This is the same Common.RmiIDList that the Proxy returns.
		/// </summary>
		public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }
	} // end of Stub
} // end of namespace
