/*
 * Receives server-to-client remote calls from the Proud network library, decodes each one by its
 * RMI ID and hands the decoded header and body to one of five replaceable handler delegates.
 * ProcessReceivedMessage reads the ID first. IDs 8001 to 8005 map in order to the login reply,
 * notice, chat, channel change reply and player get handlers. Each branch builds an RmiContext
 * from the received message, reads a _CommonCSHeader and then a typed body with MyMarshaler_CS,
 * optionally reports the call and its timing, then invokes the delegate. Handlers default to
 * returning false, which triggers a not-implemented warning, so the owner assigns them before
 * messages arrive.
 */
namespace ChatS2C {
public class Stub : Nettention.Proud.RmiStub
{
	/// <summary>
	/// These names go to PostCheckReadMessage, NotifyCallFromStub, the profiling summaries and the
	/// not-implemented warnings; the login case uses string literals with the same text in its
	/// notify and profiling calls instead.
	/// </summary>
	private const string RmiName_P_Rpy_CS_Login = "P_Rpy_CS_Login";
	private const string RmiName_P_Ntf_CS_Notice = "P_Ntf_CS_Notice";
	private const string RmiName_P_Ntf_CS_Chat = "P_Ntf_CS_Chat";
	private const string RmiName_P_Rpy_CS_Change_Channel = "P_Rpy_CS_Change_Channel";
	private const string RmiName_P_Ntf_CS_PlayerGet = "P_Ntf_CS_PlayerGet";
	/// <summary>
	/// Aliases the login name, which is the call with the lowest ID (RmiIDBase + 1).
	/// </summary>
	private const string RmiName_First = RmiName_P_Rpy_CS_Login;

	/// <summary>
	/// Each call's wire ID is this base plus its one-based position: login 8001, notice 8002, chat
	/// 8003, channel change 8004, player get 8005.
	/// </summary>
	private const int RmiIDBase = 8000;
	
	/// <summary>
	/// Invoked after a handler returns, and only when enableStubProfiling is set; the default does
	/// nothing, so assign a replacement to collect elapsedTime.
	/// </summary>
	public Nettention.Proud.RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = (summary) => 
	{
		return;	
	}
	; 

	/// <summary>
	/// Invoked just before the handler, and only when enableStubProfiling is set; the default does
	/// nothing.
	/// </summary>
	public Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = (summary) => 
	{
		return;	
	}
	; 
	
	/// <summary>
	/// Handler for ID 8001. The default returns false, which makes ProcessReceivedMessage log a
	/// not-implemented warning; an assigned handler should return true once it has handled the
	/// call. The handler's result does not change ProcessReceivedMessage's own return value, which
	/// stays true.
	/// </summary>
	public P_Rpy_CS_LoginDelegate P_Rpy_CS_Login = (remote, rmiContext, Hd, rpy) => 
	{
		return false;	
	}
	; 
	/// <summary>
	/// Handler for ID 8002; the same default-false warning rule applies.
	/// </summary>
	public P_Ntf_CS_NoticeDelegate P_Ntf_CS_Notice = (remote, rmiContext, Hd, rpy) => 
	{
		return false;	
	}
	; 
	/// <summary>
	/// Handler for ID 8003; the same default-false warning rule applies.
	/// </summary>
	public P_Ntf_CS_ChatDelegate P_Ntf_CS_Chat = (remote, rmiContext, Hd, rpy) => 
	{
		return false;	
	}
	; 
	/// <summary>
	/// Handler for ID 8004; the same default-false warning rule applies.
	/// </summary>
	public P_Rpy_CS_Change_ChannelDelegate P_Rpy_CS_Change_Channel = (remote, rmiContext, Hd, rpy) => 
	{
		return false;	
	}
	; 
	/// <summary>
	/// Handler for ID 8005; the same default-false warning rule applies.
	/// </summary>
	public P_Ntf_CS_PlayerGetDelegate P_Ntf_CS_PlayerGet = (remote, rmiContext, Hd, rpy) => 
	{
		return false;	
	}
		; 
	public Stub()
	{
	}
	
	
	
		
	/// <summary>
	/// Every handler type takes the sending host, a per-call context, the common header and a typed
	/// body, which is named rpy even for notifications.
	/// </summary>
	public delegate bool P_Rpy_CS_LoginDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Rpy_CS_Login rpy);
		
	public delegate bool P_Ntf_CS_NoticeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Ntf_CS_Notice rpy);
		
	public delegate bool P_Ntf_CS_ChatDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Ntf_CS_Chat rpy);
		
	public delegate bool P_Rpy_CS_Change_ChannelDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Rpy_CS_Change_Channel rpy);
		
	public delegate bool P_Ntf_CS_PlayerGetDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Ntf_CS_PlayerGet rpy);
	
	/// <summary>
	/// Returns true whenever the ID matches one of the five calls, even if the handler returned
	/// false. Returns false, with the read offset restored, when no ID can be read or the ID
	/// matches none of them.
	/// </summary>
	public override bool ProcessReceivedMessage (Nettention.Proud.ReceivedMessage pa, object hostTag)
	{
		Nettention.Proud.HostID remote = pa.RemoteHostID;
		// A missing host ID only produces a warning; decoding continues with that value.
		if (remote == Nettention.Proud.HostID.HostID_None)
			ShowUnknownHostIDWarning(remote); 

		Nettention.Proud.Message __msg = pa.ReadOnlyMessage;
		// Saved so that a failed or unmatched read leaves the message positioned as it was
		// received.
		int __originalMessageDataOffset = __msg.ReadOffset;
		Nettention.Proud.RmiID rmiID = 0;
		if(!__msg.Read(out rmiID))
		{
			// no　RMI ID - message error or tail recusion
			__msg.ReadOffset = __originalMessageDataOffset;
			return false;
		}
		

		switch (rmiID)
		{
		// Login reply, ID 8001. The context copies the sender, relay flag, host tag, encryption
		// and compression mode from the received message.
		case (Nettention.Proud.RmiID)(RmiIDBase + 1):
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;
				
					BrivaFen._CommonCSHeader _Hd; 
					// The header and the body share one read cursor, so they must be read in the
					// same order the sender wrote them: header first, then body.
					BrivaFen.MyMarshaler_CS.Read(__msg, out _Hd); 
					BrivaFen.Rpy_CS_Login _rpy; 
					BrivaFen.MyMarshaler_CS.Read(__msg, out _rpy); 
				// Checks the message state after both reads, reporting under this call's name.
				core.PostCheckReadMessage(__msg, RmiName_P_Rpy_CS_Login);

				// Builds comma-separated text in which each part is followed by a comma, for
				// example a header "H" and a body "R" give "H,R,".
				if (enableNotifyCallFromStub)
				{
					string strText = string.Empty;
					strText += _Hd.ToString() + ",";
					strText += _rpy.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)(RmiIDBase + 1), "P_Rpy_CS_Login", strText);
				}//if(this->enableNotifyCallFromStub)

				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary __summary = new Nettention.Proud.BeforeRmiSummary();
					__summary.rmiID = (Nettention.Proud.RmiID)(RmiIDBase + 1);
					__summary.rmiName = "P_Rpy_CS_Login";
					__summary.hostID = remote;
					__summary.hostTag = hostTag;
					BeforeRmiInvocation(__summary);
				}

				// The start time is taken even when profiling is off; it is only used when
				// enableStubProfiling is set.
				long __currentTime = (long)Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				bool __ret = P_Rpy_CS_Login (remote, rmiContext, _Hd, _rpy);
				// A false result only logs a warning; the case still returns true below.
				if (__ret == false)
					core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_CS_Login);

				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary __summary = new Nettention.Proud.AfterRmiSummary();
					__summary.rmiID = (Nettention.Proud.RmiID)(RmiIDBase + 1);
					__summary.rmiName = "P_Rpy_CS_Login";
					__summary.hostID =remote;
					__summary.hostTag = hostTag;
					// Elapsed milliseconds from just before the handler call to this point, for
					// example a start of 1000 and a current time of 1012 give 12.
					__summary.elapsedTime = (long)Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __currentTime;;
					AfterRmiInvocation(__summary);
				}

			}
			return true;
		// Notice, ID 8002; same sequence as the login case, using the named constant throughout.
		case (Nettention.Proud.RmiID)(RmiIDBase + 2):
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;
				
					BrivaFen._CommonCSHeader _Hd; 
					BrivaFen.MyMarshaler_CS.Read(__msg, out _Hd); 
					BrivaFen.Ntf_CS_Notice _rpy; 
					BrivaFen.MyMarshaler_CS.Read(__msg, out _rpy); 
				core.PostCheckReadMessage(__msg, RmiName_P_Ntf_CS_Notice);

				if (enableNotifyCallFromStub)
				{
					string strText = string.Empty;
					strText += _Hd.ToString() + ",";
					strText += _rpy.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)(RmiIDBase + 2), RmiName_P_Ntf_CS_Notice, strText);
				}//if(this->enableNotifyCallFromStub)

				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary __summary = new Nettention.Proud.BeforeRmiSummary();
					__summary.rmiID = (Nettention.Proud.RmiID)(RmiIDBase + 2);
					__summary.rmiName = RmiName_P_Ntf_CS_Notice;
					__summary.hostID =remote;
					__summary.hostTag = hostTag;
					BeforeRmiInvocation(__summary);
				}

				long __currentTime = (long)Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				bool __ret = P_Ntf_CS_Notice (remote, rmiContext, _Hd, _rpy);
				if (__ret == false)
					core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_CS_Notice);

				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary __summary = new Nettention.Proud.AfterRmiSummary();
					__summary.rmiID = (Nettention.Proud.RmiID)(RmiIDBase + 2);
					__summary.rmiName = RmiName_P_Ntf_CS_Notice;
					__summary.hostID =remote;
					__summary.hostTag = hostTag;
					__summary.elapsedTime = (long)Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __currentTime;;
					AfterRmiInvocation(__summary);
				}

			}
			return true;
		// Chat, ID 8003; same sequence, with Ntf_CS_Chat as the body type.
		case (Nettention.Proud.RmiID)(RmiIDBase + 3):
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;
				
					BrivaFen._CommonCSHeader _Hd; 
					BrivaFen.MyMarshaler_CS.Read(__msg, out _Hd); 
					BrivaFen.Ntf_CS_Chat _rpy; 
					BrivaFen.MyMarshaler_CS.Read(__msg, out _rpy); 
				core.PostCheckReadMessage(__msg, RmiName_P_Ntf_CS_Chat);

				if (enableNotifyCallFromStub)
				{
					string strText = string.Empty;
					strText += _Hd.ToString() + ",";
					strText += _rpy.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)(RmiIDBase + 3), RmiName_P_Ntf_CS_Chat, strText);
				}//if(this->enableNotifyCallFromStub)

				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary __summary = new Nettention.Proud.BeforeRmiSummary();
					__summary.rmiID = (Nettention.Proud.RmiID)(RmiIDBase + 3);
					__summary.rmiName = RmiName_P_Ntf_CS_Chat;
					__summary.hostID =remote;
					__summary.hostTag = hostTag;
					BeforeRmiInvocation(__summary);
				}

				long __currentTime = (long)Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				bool __ret = P_Ntf_CS_Chat (remote, rmiContext, _Hd, _rpy);
				if (__ret == false)
					core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_CS_Chat);

				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary __summary = new Nettention.Proud.AfterRmiSummary();
					__summary.rmiID = (Nettention.Proud.RmiID)(RmiIDBase + 3);
					__summary.rmiName = RmiName_P_Ntf_CS_Chat;
					__summary.hostID =remote;
					__summary.hostTag = hostTag;
					__summary.elapsedTime = (long)Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __currentTime;;
					AfterRmiInvocation(__summary);
				}

			}
			return true;
		// Channel change reply, ID 8004; same sequence, with Rpy_CS_Change_Channel as the body
		// type.
		case (Nettention.Proud.RmiID)(RmiIDBase + 4):
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;
				
					BrivaFen._CommonCSHeader _Hd; 
					BrivaFen.MyMarshaler_CS.Read(__msg, out _Hd); 
					BrivaFen.Rpy_CS_Change_Channel _rpy; 
					BrivaFen.MyMarshaler_CS.Read(__msg, out _rpy); 
				core.PostCheckReadMessage(__msg, RmiName_P_Rpy_CS_Change_Channel);

				if (enableNotifyCallFromStub)
				{
					string strText = string.Empty;
					strText += _Hd.ToString() + ",";
					strText += _rpy.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)(RmiIDBase + 4), RmiName_P_Rpy_CS_Change_Channel, strText);
				}//if(this->enableNotifyCallFromStub)

				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary __summary = new Nettention.Proud.BeforeRmiSummary();
					__summary.rmiID = (Nettention.Proud.RmiID)(RmiIDBase + 4);
					__summary.rmiName = RmiName_P_Rpy_CS_Change_Channel;
					__summary.hostID =remote;
					__summary.hostTag = hostTag;
					BeforeRmiInvocation(__summary);
				}

				long __currentTime = (long)Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				bool __ret = P_Rpy_CS_Change_Channel (remote, rmiContext, _Hd, _rpy);
				if (__ret == false)
					core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_CS_Change_Channel);

				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary __summary = new Nettention.Proud.AfterRmiSummary();
					__summary.rmiID = (Nettention.Proud.RmiID)(RmiIDBase + 4);
					__summary.rmiName = RmiName_P_Rpy_CS_Change_Channel;
					__summary.hostID =remote;
					__summary.hostTag = hostTag;
					__summary.elapsedTime = (long)Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __currentTime;;
					AfterRmiInvocation(__summary);
				}

			}
			return true;
		// Player get, ID 8005; same sequence, with Ntf_CS_PlayerGet as the body type.
		case (Nettention.Proud.RmiID)(RmiIDBase + 5):
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;
				
					BrivaFen._CommonCSHeader _Hd; 
					BrivaFen.MyMarshaler_CS.Read(__msg, out _Hd); 
					BrivaFen.Ntf_CS_PlayerGet _rpy; 
					BrivaFen.MyMarshaler_CS.Read(__msg, out _rpy); 
				core.PostCheckReadMessage(__msg, RmiName_P_Ntf_CS_PlayerGet);

				if (enableNotifyCallFromStub)
				{
					string strText = string.Empty;
					strText += _Hd.ToString() + ",";
					strText += _rpy.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)(RmiIDBase + 5), RmiName_P_Ntf_CS_PlayerGet, strText);
				}//if(this->enableNotifyCallFromStub)

				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary __summary = new Nettention.Proud.BeforeRmiSummary();
					__summary.rmiID = (Nettention.Proud.RmiID)(RmiIDBase + 5);
					__summary.rmiName = RmiName_P_Ntf_CS_PlayerGet;
					__summary.hostID =remote;
					__summary.hostTag = hostTag;
					BeforeRmiInvocation(__summary);
				}

				long __currentTime = (long)Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				bool __ret = P_Ntf_CS_PlayerGet (remote, rmiContext, _Hd, _rpy);
				if (__ret == false)
					core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_CS_PlayerGet);

				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary __summary = new Nettention.Proud.AfterRmiSummary();
					__summary.rmiID = (Nettention.Proud.RmiID)(RmiIDBase + 5);
					__summary.rmiName = RmiName_P_Ntf_CS_PlayerGet;
					__summary.hostID =remote;
					__summary.hostTag = hostTag;
					__summary.elapsedTime = (long)Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __currentTime;;
					AfterRmiInvocation(__summary);
				}

			}
			return true;
		// Reached for any ID outside 8001 to 8005.
		default:
			{
				// there is no matching RMI name.
				// tail recursion 을 허용하기 위해 로그는 남기지 않습니다.
				// 에러가 발생한 경우 exception을 발생시키는 대신 메시지 파싱 위치를 원래 대로 돌려놓습니다.
				__msg.ReadOffset = __originalMessageDataOffset;
				return false;
			}
		}
	}


	/// <summary>
	/// Reports the ID list held in Common.RmiIDList rather than a list built from the cases in
	/// ProcessReceivedMessage.
	/// </summary>
	public override Nettention.Proud.RmiID[] GetRmiIDList
	{
		get
		{
			return Common.RmiIDList;
		}
	}
}
}
