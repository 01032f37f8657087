/*
 * Dispatches incoming account-service request messages to handler delegates.
 * ProcessReceivedMessage reads an RmiID from the received message. For each of the four IDs it
 * knows, it builds an RmiContext from the transport details, reads a common header and a typed
 * request with MyMarshaler_AS, and can report the call and its timing through the notify and
 * profiling hooks. It then invokes the matching public delegate field. Handlers are attached by
 * assigning those fields, and each default returns false, which makes the stub log a
 * not-implemented warning. Unknown IDs have their read position restored and return false.
 */
namespace AccountC2S
{
	/// <summary>
	/// Derives from RmiStub, whose inherited core, enableNotifyCallFromStub and enableStubProfiling
	/// members drive the post-read check and the optional notify and profiling steps in the
	/// dispatch below.
	/// </summary>
	public class Stub : Nettention.Proud.RmiStub
	{	
		/// <summary>
		/// These names are passed to the post-read check, the not-implemented warning and the
		/// profiling summaries; each one matches the delegate field it reports on.
		/// </summary>
		const string RmiName_P_Req_AS_Login = "P_Req_AS_Login";
		const string RmiName_P_Req_AS_Change_Account = "P_Req_AS_Change_Account";
		const string RmiName_P_Req_AS_Version_Check = "P_Req_AS_Version_Check";
		const string RmiName_P_Req_AS_GMT_Change_Service_State = "P_Req_AS_GMT_Change_Service_State";
		const string RmiName_First = "P_Req_AS_Login";	

		/// <summary>
		/// Profiling hooks, called only when enableStubProfiling is set: Before runs just ahead of
		/// the handler, and After runs just after it with the elapsed time. Both default to no-ops,
		/// so they may be left unassigned.
		/// </summary>
		public Nettention.Proud.RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = delegate (Nettention.Proud.AfterRmiSummary summary) {return;};
		public Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate (Nettention.Proud.BeforeRmiSummary summary) {return;};
		
		/// <summary>
		/// Handler signature for the login request: remote is the sender's host ID, rmiContext
		/// carries transport details, Hd is the shared header and req is the decoded request.
		/// Return true once the request is handled.
		/// </summary>
		public delegate bool P_Req_AS_LoginDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonASHeader Hd, BrivaFen.Req_AS_Login req);
		/// <summary>
		/// The default returns false, so a login request that arrives before a real handler is
		/// assigned triggers the not-implemented warning.
		/// </summary>
		public P_Req_AS_LoginDelegate P_Req_AS_Login = delegate (Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonASHeader Hd, BrivaFen.Req_AS_Login req){return false;};

			
		/// <summary>
		/// Same shape as the login handler, taking a decoded Req_AS_Change_Account body.
		/// </summary>
		public delegate bool P_Req_AS_Change_AccountDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonASHeader Hd, BrivaFen.Req_AS_Change_Account req);
		/// <summary>
		/// Returns false until replaced, which makes the dispatch log a not-implemented warning for
		/// this request.
		/// </summary>
		public P_Req_AS_Change_AccountDelegate P_Req_AS_Change_Account = delegate (Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonASHeader Hd, BrivaFen.Req_AS_Change_Account req){return false;};

			
		/// <summary>
		/// Same shape again, taking a decoded Req_AS_Version_Check body.
		/// </summary>
		public delegate bool P_Req_AS_Version_CheckDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonASHeader Hd, BrivaFen.Req_AS_Version_Check req);
		public P_Req_AS_Version_CheckDelegate P_Req_AS_Version_Check = delegate (Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonASHeader Hd, BrivaFen.Req_AS_Version_Check req){return false;};

			
		/// <summary>
		/// Same shape, taking a decoded Req_AS_GMT_Change_Service_State body; its default below
		/// also returns false.
		/// </summary>
		public delegate bool P_Req_AS_GMT_Change_Service_StateDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonASHeader Hd, BrivaFen.Req_AS_GMT_Change_Service_State req);
		public P_Req_AS_GMT_Change_Service_StateDelegate P_Req_AS_GMT_Change_Service_State = delegate (Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonASHeader Hd, BrivaFen.Req_AS_GMT_Change_Service_State req){return false;};

			
		/// <summary>
		/// Returns true when the message's RmiID is one of the four handled here, whether or not
		/// the handler itself returned true. Returns false when the ID cannot be read or is not
		/// handled here.
		/// </summary>
		public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa, object hostTag)
		{
			Nettention.Proud.HostID remote = pa.RemoteHostID;
			// A message with no sender ID only raises a warning; processing continues and
			// HostID_None is still passed on to the handler.
			if(remote == Nettention.Proud.HostID.HostID_None)
				ShowUnknownHostIDWarning(remote);

			Nettention.Proud.Message msg = pa.ReadOnlyMessage;
			// The offset is saved before the RmiID is read so the default branch can rewind the
			// message to where it stood on entry.
			int __msgReadOffset = msg.ReadOffset;
			Nettention.Proud.RmiID __msgRmiID = Nettention.Proud.RmiID.RmiID_None;
			// Without a readable RmiID there is nothing to dispatch, so the message is reported as
			// not handled.
			if(!msg.Read(out __msgRmiID))
				return false;

			switch(__msgRmiID)
			{
				
		case (Nettention.Proud.RmiID)17001:
		{
			// Transport details are copied from the received message so the handler can see the
			// sender, whether the message was relayed, and its encryption and compression modes.
			Nettention.Proud.RmiContext __msgRmiContext = new Nettention.Proud.RmiContext();
			__msgRmiContext.sentFrom = pa.RemoteHostID;
			__msgRmiContext.relayed = pa.IsRelayed;
			__msgRmiContext.hostTag = hostTag;
			__msgRmiContext.encryptMode = pa.EncryptMode;
			__msgRmiContext.compressMode = pa.CompressMode;

			BrivaFen._CommonASHeader tmp_Hd;
			// Arguments are read in sequence from the current offset, header first and then
			// request; changing this order would misparse the payload.
			BrivaFen.MyMarshaler_AS.Read(msg, out tmp_Hd);
			BrivaFen.Req_AS_Login tmp_req;
			BrivaFen.MyMarshaler_AS.Read(msg, out tmp_req);
			// Runs only after both arguments have been read and is given the RMI name to report
			// against.
			core.PostCheckReadMessage(msg,RmiName_P_Req_AS_Login);
			if(enableNotifyCallFromStub)
			{	 
				// Builds the text from each argument's ToString plus a comma. A header shown as H
				// and a request shown as R give H,R, with a trailing comma.
				string msgText = string.Empty;
				msgText += tmp_Hd.ToString() + ",";
				msgText += tmp_req.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)17001,"P_Req_AS_Login",msgText);
			}						
			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)17001;
				summary.rmiName = RmiName_P_Req_AS_Login;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}
			// The timestamp is taken even when profiling is off. The span it measures covers the
			// handler call and the warning check, not the reads above.
			long __msgMeasuredTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __msgInvokeRet = P_Req_AS_Login(remote,__msgRmiContext , tmp_Hd, tmp_req);

			// A false result, including one from the default delegate, only logs a warning; the
			// case still breaks and the method returns true.
			if(!__msgInvokeRet)
				core.ShowNotImplementedRmiWarning(RmiName_P_Req_AS_Login);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)17001;
				summary.rmiName = RmiName_P_Req_AS_Login;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				// Elapsed time in milliseconds: a start of 1000 and a reading of 1012 after the
				// handler give 12.
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __msgMeasuredTime;
				AfterRmiInvocation(summary);
			}

			break;
		}
		
		// Follows the same sequence as the login case, decoding a Req_AS_Change_Account body and
		// calling P_Req_AS_Change_Account.
		case (Nettention.Proud.RmiID)17002:
		{
			Nettention.Proud.RmiContext __msgRmiContext = new Nettention.Proud.RmiContext();
			__msgRmiContext.sentFrom = pa.RemoteHostID;
			__msgRmiContext.relayed = pa.IsRelayed;
			__msgRmiContext.hostTag = hostTag;
			__msgRmiContext.encryptMode = pa.EncryptMode;
			__msgRmiContext.compressMode = pa.CompressMode;

			BrivaFen._CommonASHeader tmp_Hd;
			BrivaFen.MyMarshaler_AS.Read(msg, out tmp_Hd);
			BrivaFen.Req_AS_Change_Account tmp_req;
			BrivaFen.MyMarshaler_AS.Read(msg, out tmp_req);
			core.PostCheckReadMessage(msg,RmiName_P_Req_AS_Change_Account);
			if(enableNotifyCallFromStub)
			{	 
				string msgText = string.Empty;
				msgText += tmp_Hd.ToString() + ",";
				msgText += tmp_req.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)17002,"P_Req_AS_Change_Account",msgText);
			}						
			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)17002;
				summary.rmiName = RmiName_P_Req_AS_Change_Account;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}
			long __msgMeasuredTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __msgInvokeRet = P_Req_AS_Change_Account(remote,__msgRmiContext , tmp_Hd, tmp_req);

			if(!__msgInvokeRet)
				core.ShowNotImplementedRmiWarning(RmiName_P_Req_AS_Change_Account);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)17002;
				summary.rmiName = RmiName_P_Req_AS_Change_Account;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __msgMeasuredTime;
				AfterRmiInvocation(summary);
			}

			break;
		}
		
		// Follows the same sequence, decoding a Req_AS_Version_Check body and calling
		// P_Req_AS_Version_Check.
		case (Nettention.Proud.RmiID)17003:
		{
			Nettention.Proud.RmiContext __msgRmiContext = new Nettention.Proud.RmiContext();
			__msgRmiContext.sentFrom = pa.RemoteHostID;
			__msgRmiContext.relayed = pa.IsRelayed;
			__msgRmiContext.hostTag = hostTag;
			__msgRmiContext.encryptMode = pa.EncryptMode;
			__msgRmiContext.compressMode = pa.CompressMode;

			BrivaFen._CommonASHeader tmp_Hd;
			BrivaFen.MyMarshaler_AS.Read(msg, out tmp_Hd);
			BrivaFen.Req_AS_Version_Check tmp_req;
			BrivaFen.MyMarshaler_AS.Read(msg, out tmp_req);
			core.PostCheckReadMessage(msg,RmiName_P_Req_AS_Version_Check);
			if(enableNotifyCallFromStub)
			{	 
				string msgText = string.Empty;
				msgText += tmp_Hd.ToString() + ",";
				msgText += tmp_req.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)17003,"P_Req_AS_Version_Check",msgText);
			}						
			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)17003;
				summary.rmiName = RmiName_P_Req_AS_Version_Check;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}
			long __msgMeasuredTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __msgInvokeRet = P_Req_AS_Version_Check(remote,__msgRmiContext , tmp_Hd, tmp_req);

			if(!__msgInvokeRet)
				core.ShowNotImplementedRmiWarning(RmiName_P_Req_AS_Version_Check);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)17003;
				summary.rmiName = RmiName_P_Req_AS_Version_Check;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __msgMeasuredTime;
				AfterRmiInvocation(summary);
			}

			break;
		}
		
		// Follows the same sequence for the service-state request; the result flag is declared up
		// front here but is always overwritten by the handler call.
		case (Nettention.Proud.RmiID)17004:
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
			BrivaFen.Req_AS_GMT_Change_Service_State tmp_req;
			BrivaFen.MyMarshaler_AS.Read(msg, out tmp_req);
			core.PostCheckReadMessage(msg,RmiName_P_Req_AS_GMT_Change_Service_State);
			if(enableNotifyCallFromStub)
			{	 
				string msgText = string.Empty;
				msgText += tmp_Hd.ToString() + ",";
				msgText += tmp_req.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)17004,"P_Req_AS_GMT_Change_Service_State",msgText);
			}						
			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)17004;
				summary.rmiName = RmiName_P_Req_AS_GMT_Change_Service_State;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}
			long __msgMeasuredTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			__msgInvokeRet = P_Req_AS_GMT_Change_Service_State(remote,__msgRmiContext , tmp_Hd, tmp_req);

			if(!__msgInvokeRet)
				core.ShowNotImplementedRmiWarning(RmiName_P_Req_AS_GMT_Change_Service_State);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)17004;
				summary.rmiName = RmiName_P_Req_AS_GMT_Change_Service_State;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __msgMeasuredTime;
				AfterRmiInvocation(summary);
			}

			break;
		}
			
				default:
					// Rewinds past the RmiID just read, so the message's read position is exactly
					// what it was when the method was entered.
					msg.ReadOffset = __msgReadOffset;
					return false;
			}

			return true;
		}


		/// <summary>
		/// Returns the static array from AccountC2S.Common itself rather than a copy, so a change
		/// to its elements is seen through both.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList 
		{ 
			get { return AccountC2S.Common.RmiIDList; } 
		} 
	}
}
