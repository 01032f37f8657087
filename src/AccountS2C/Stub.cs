/*
 * Dispatches incoming account-service reply messages to handler delegates, mirroring the request
 * stub with Rpy types. ProcessReceivedMessage reads an RmiID and matches one of four IDs. For a
 * match it fills an RmiContext from the received message, reads the common header and then the
 * reply body with MyMarshaler_AS, and may emit notify text and before/after profiling summaries.
 * It then calls the public delegate field for that reply. Unassigned delegates return false and
 * cause a not-implemented warning. An unmatched ID rewinds the message and returns false.
 */
namespace AccountS2C
{
	/// <summary>
	/// Inherits core, enableNotifyCallFromStub and enableStubProfiling from RmiStub. These decide
	/// whether the post-read check, notification and profiling steps below run and where they
	/// report.
	/// </summary>
	public class Stub : Nettention.Proud.RmiStub
	{	
		/// <summary>
		/// Each name here is the one reported for the reply with the matching delegate field, in
		/// the warning, the post-read check and both profiling summaries.
		/// </summary>
		const string RmiName_P_Rpy_AS_Login = "P_Rpy_AS_Login";
		const string RmiName_P_Rpy_AS_Change_Account = "P_Rpy_AS_Change_Account";
		const string RmiName_P_Rpy_AS_Version_Check = "P_Rpy_AS_Version_Check";
		const string RmiName_P_Rpy_AS_GMT_Change_Service_State = "P_Rpy_AS_GMT_Change_Service_State";
		const string RmiName_First = "P_Rpy_AS_Login";	

		/// <summary>
		/// No-op defaults let profiling be switched on without assigning hooks. They run only when
		/// enableStubProfiling is true, around the handler call.
		/// </summary>
		public Nettention.Proud.RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = delegate (Nettention.Proud.AfterRmiSummary summary) {return;};
		public Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate (Nettention.Proud.BeforeRmiSummary summary) {return;};
		
		/// <summary>
		/// Reply handler signature: remote is the sending host, rmiContext holds transport details,
		/// Hd is the shared header and rpy is the decoded login reply. Return true when handled.
		/// </summary>
		public delegate bool P_Rpy_AS_LoginDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonASHeader Hd, BrivaFen.Rpy_AS_Login rpy);
		/// <summary>
		/// Returns false until a real handler is assigned, so each login reply received in the
		/// meantime produces a not-implemented warning.
		/// </summary>
		public P_Rpy_AS_LoginDelegate P_Rpy_AS_Login = delegate (Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonASHeader Hd, BrivaFen.Rpy_AS_Login rpy){return false;};

			
		/// <summary>
		/// Same shape as the login reply handler, taking a decoded Rpy_AS_Change_Account.
		/// </summary>
		public delegate bool P_Rpy_AS_Change_AccountDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonASHeader Hd, BrivaFen.Rpy_AS_Change_Account rpy);
		public P_Rpy_AS_Change_AccountDelegate P_Rpy_AS_Change_Account = delegate (Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonASHeader Hd, BrivaFen.Rpy_AS_Change_Account rpy){return false;};

			
		/// <summary>
		/// Same shape, taking a decoded Rpy_AS_Version_Check; its default below also returns false.
		/// </summary>
		public delegate bool P_Rpy_AS_Version_CheckDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonASHeader Hd, BrivaFen.Rpy_AS_Version_Check rpy);
		public P_Rpy_AS_Version_CheckDelegate P_Rpy_AS_Version_Check = delegate (Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonASHeader Hd, BrivaFen.Rpy_AS_Version_Check rpy){return false;};

			
		/// <summary>
		/// Same shape, taking a decoded Rpy_AS_GMT_Change_Service_State.
		/// </summary>
		public delegate bool P_Rpy_AS_GMT_Change_Service_StateDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonASHeader Hd, BrivaFen.Rpy_AS_GMT_Change_Service_State rpy);
		public P_Rpy_AS_GMT_Change_Service_StateDelegate P_Rpy_AS_GMT_Change_Service_State = delegate (Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonASHeader Hd, BrivaFen.Rpy_AS_GMT_Change_Service_State rpy){return false;};

			
		/// <summary>
		/// The result says only whether the RmiID was recognised: true for the four reply IDs even
		/// if the handler returned false, and false for an unreadable or unrecognised ID.
		/// </summary>
		public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa, object hostTag)
		{
			Nettention.Proud.HostID remote = pa.RemoteHostID;
			// An unknown sender is warned about but not rejected; the reply is still decoded and
			// handed to the handler with HostID_None.
			if(remote == Nettention.Proud.HostID.HostID_None)
				ShowUnknownHostIDWarning(remote);

			Nettention.Proud.Message msg = pa.ReadOnlyMessage;
			// The position before the RmiID is kept so the default branch can put the message back
			// exactly as it arrived.
			int __msgReadOffset = msg.ReadOffset;
			Nettention.Proud.RmiID __msgRmiID = Nettention.Proud.RmiID.RmiID_None;
			// A message too short to hold an RmiID cannot be routed and is reported as not
			// handled.
			if(!msg.Read(out __msgRmiID))
				return false;

			switch(__msgRmiID)
			{
				
		case (Nettention.Proud.RmiID)18001:
		{
			// The flag starts false and is replaced by the handler's return value further down.
			bool __msgInvokeRet = false;
			// The context gives the handler the sender, relay flag, host tag and the encryption
			// and compression modes of this particular message.
			Nettention.Proud.RmiContext __msgRmiContext = new Nettention.Proud.RmiContext();
			__msgRmiContext.sentFrom = pa.RemoteHostID;
			__msgRmiContext.relayed = pa.IsRelayed;
			__msgRmiContext.hostTag = hostTag;
			__msgRmiContext.encryptMode = pa.EncryptMode;
			__msgRmiContext.compressMode = pa.CompressMode;

			BrivaFen._CommonASHeader tmp_Hd;
			// The header is read before the reply body, in sequence from the current offset;
			// reading them the other way round would decode the wrong bytes.
			BrivaFen.MyMarshaler_AS.Read(msg, out tmp_Hd);
			BrivaFen.Rpy_AS_Login tmp_rpy;
			BrivaFen.MyMarshaler_AS.Read(msg, out tmp_rpy);
			// Called after every argument has been consumed, with the RMI name to report against.
			core.PostCheckReadMessage(msg,RmiName_P_Rpy_AS_Login);
			if(enableNotifyCallFromStub)
			{	 
				// Each argument's ToString is appended with a comma, so header text H and reply
				// text R give H,R, with a trailing comma.
				string msgText = string.Empty;
				msgText += tmp_Hd.ToString() + ",";
				msgText += tmp_rpy.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)18001,"P_Rpy_AS_Login",msgText);
			}						
			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)18001;
				summary.rmiName = RmiName_P_Rpy_AS_Login;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}
			// The start time is recorded whether or not profiling is on, so the elapsed time spans
			// only the handler call and the warning check.
			long __msgMeasuredTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			__msgInvokeRet = P_Rpy_AS_Login(remote,__msgRmiContext , tmp_Hd, tmp_rpy);

			// A false return only produces a warning; the message still counts as processed and
			// the method returns true.
			if(!__msgInvokeRet)
				core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_AS_Login);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)18001;
				summary.rmiName = RmiName_P_Rpy_AS_Login;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				// Elapsed milliseconds: a start of 2000 and a reading of 2005 after the handler
				// give 5.
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __msgMeasuredTime;
				AfterRmiInvocation(summary);
			}

			break;
		}
		
		// Same sequence as the login reply, decoding Rpy_AS_Change_Account and invoking
		// P_Rpy_AS_Change_Account.
		case (Nettention.Proud.RmiID)18002:
		{
			bool __msgInvokeRet = false;
			Nettention.Proud.RmiContext __msgRmiContext = new Nettention.Proud.RmiContext();
			__msgRmiContext.sentFrom = pa.RemoteHostID;
			__msgRmiContext.relayed = pa.IsRelayed;
			__msgRmiContext.hostTag = hostTag;
			__msgRmiContext.encryptMode = pa.EncryptMode;
			__msgRmiContext.compressMode = pa.CompressMode;

			BrivaFen._CommonASHeader tmp_Hd;
			BrivaFen.MyMarshaler_AS.Read(msg, out tmp_Hd);
			BrivaFen.Rpy_AS_Change_Account tmp_rpy;
			BrivaFen.MyMarshaler_AS.Read(msg, out tmp_rpy);
			core.PostCheckReadMessage(msg,RmiName_P_Rpy_AS_Change_Account);
			if(enableNotifyCallFromStub)
			{	 
				string msgText = string.Empty;
				msgText += tmp_Hd.ToString() + ",";
				msgText += tmp_rpy.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)18002,"P_Rpy_AS_Change_Account",msgText);
			}						
			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)18002;
				summary.rmiName = RmiName_P_Rpy_AS_Change_Account;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}
			long __msgMeasuredTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			__msgInvokeRet = P_Rpy_AS_Change_Account(remote,__msgRmiContext , tmp_Hd, tmp_rpy);

			if(!__msgInvokeRet)
				core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_AS_Change_Account);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)18002;
				summary.rmiName = RmiName_P_Rpy_AS_Change_Account;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __msgMeasuredTime;
				AfterRmiInvocation(summary);
			}

			break;
		}
		
		// Same sequence, decoding Rpy_AS_Version_Check and invoking P_Rpy_AS_Version_Check.
		case (Nettention.Proud.RmiID)18003:
		{
			bool __msgInvokeRet = false;
			Nettention.Proud.RmiContext __msgRmiContext = new Nettention.Proud.RmiContext();
			__msgRmiContext.sentFrom = pa.RemoteHostID;
			__msgRmiContext.relayed = pa.IsRelayed;
			__msgRmiContext.hostTag = hostTag;
			__msgRmiContext.encryptMode = pa.EncryptMode;
			__msgRmiContext.compressMode = pa.CompressMode;

			BrivaFen._CommonASHeader tmp_Hd;
			BrivaFen.MyMarshaler_AS.Read(msg, out tmp_Hd);
			BrivaFen.Rpy_AS_Version_Check tmp_rpy;
			BrivaFen.MyMarshaler_AS.Read(msg, out tmp_rpy);
			core.PostCheckReadMessage(msg,RmiName_P_Rpy_AS_Version_Check);
			if(enableNotifyCallFromStub)
			{	 
				string msgText = string.Empty;
				msgText += tmp_Hd.ToString() + ",";
				msgText += tmp_rpy.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)18003,"P_Rpy_AS_Version_Check",msgText);
			}						
			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)18003;
				summary.rmiName = RmiName_P_Rpy_AS_Version_Check;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}
			long __msgMeasuredTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			__msgInvokeRet = P_Rpy_AS_Version_Check(remote,__msgRmiContext , tmp_Hd, tmp_rpy);

			if(!__msgInvokeRet)
				core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_AS_Version_Check);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)18003;
				summary.rmiName = RmiName_P_Rpy_AS_Version_Check;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __msgMeasuredTime;
				AfterRmiInvocation(summary);
			}

			break;
		}
		
		// Same sequence, decoding Rpy_AS_GMT_Change_Service_State and invoking its delegate.
		case (Nettention.Proud.RmiID)18004:
		{
			bool __msgInvokeRet = false;
			Nettention.Proud.RmiContext __msgRmiContext = new Nettention.Proud.RmiContext();
			__msgRmiContext.sentFrom = pa.RemoteHostID;
			__msgRmiContext.relayed = pa.IsRelayed;
			__msgRmiContext.hostTag = hostTag;
			__msgRmiContext.encryptMode = pa.EncryptMode;
			__msgRmiContext.compressMode = pa.CompressMode;

			BrivaFen._CommonASHeader tmp_Hd;
			BrivaFen.MyMarshaler_AS.Read(msg, out tmp_Hd);
			BrivaFen.Rpy_AS_GMT_Change_Service_State tmp_rpy;
			BrivaFen.MyMarshaler_AS.Read(msg, out tmp_rpy);
			core.PostCheckReadMessage(msg,RmiName_P_Rpy_AS_GMT_Change_Service_State);
			if(enableNotifyCallFromStub)
			{	 
				string msgText = string.Empty;
				msgText += tmp_Hd.ToString() + ",";
				msgText += tmp_rpy.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)18004,"P_Rpy_AS_GMT_Change_Service_State",msgText);
			}						
			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)18004;
				summary.rmiName = RmiName_P_Rpy_AS_GMT_Change_Service_State;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}
			long __msgMeasuredTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			__msgInvokeRet = P_Rpy_AS_GMT_Change_Service_State(remote,__msgRmiContext , tmp_Hd, tmp_rpy);

			if(!__msgInvokeRet)
				core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_AS_GMT_Change_Service_State);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)18004;
				summary.rmiName = RmiName_P_Rpy_AS_GMT_Change_Service_State;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __msgMeasuredTime;
				AfterRmiInvocation(summary);
			}

			break;
		}
			
				default:
					// Restores the offset saved before the RmiID read, leaving the message
					// unconsumed by this stub.
					msg.ReadOffset = __msgReadOffset;
					return false;
			}

			return true;
		}


		/// <summary>
		/// Exposes AccountS2C.Common's static array by reference rather than as a copy, so a change
		/// to its elements is seen through both.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList 
		{ 
			get { return AccountS2C.Common.RmiIDList; } 
		} 
	}
}
