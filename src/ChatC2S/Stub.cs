/*
 * Receives incoming ProudNet messages on the client-to-server chat interface and routes each one
 * to a replaceable handler delegate. ProcessReceivedMessage reads an RMI ID, and for IDs 7001 to
 * 7005 it builds an RmiContext from the received message, unmarshals a common header and then a
 * request body, and calls the matching public delegate field. The constructor fills every handler
 * field with a placeholder that returns false, which produces a not-implemented warning until the
 * owner assigns a real handler. When the base class's notify or profiling flags are set, the stub
 * reports each call and its timing through NotifyCallFromStub and the before/after hook fields. An
 * unreadable or unknown ID restores the read offset and returns false, so the message is left as
 * it was found.
 */
namespace ChatC2S 
{
	/// <summary>
	///  를, Server 나 Client가 상대방에게 호출할 수 있도록 도와주는, 코드 자동생성된 클래스.
	/// 클래스명: Stub
	/// </summary>
	public class Stub : Nettention.Proud.RmiStub
	{
		/// <summary>
		/// Name constants that most dispatch cases pass as the RMI name to the core's read check,
		/// the call notification, the profiling summaries and the not-implemented warning.
		/// </summary>
		const	string RmiName_P_Req_CS_Login = "P_Req_CS_Login"; //rmi name string declaration to reduce runtime string generation/destruction overhead.
		const	string RmiName_P_Ntf_CS_TimeStamp = "P_Ntf_CS_TimeStamp"; //rmi name string declaration to reduce runtime string generation/destruction overhead.
		const	string RmiName_P_Ntf_CS_Chat = "P_Ntf_CS_Chat"; //rmi name string declaration to reduce runtime string generation/destruction overhead.
		const	string RmiName_P_Req_CS_Change_Channel = "P_Req_CS_Change_Channel"; //rmi name string declaration to reduce runtime string generation/destruction overhead.
		const	string RmiName_P_Ntf_CS_Client_Dump = "P_Ntf_CS_Client_Dump"; //rmi name string declaration to reduce runtime string generation/destruction overhead.

		const string RmiName_First = RmiName_P_Req_CS_Login;

		/// <summary>
		/// 이 RMI의 호출을 위한 delegate.
		/// 반드시 P_Req_CS_Login함수와 인수가 같아야 한다.
		/// </summary>
		public delegate bool P_Req_CS_LoginDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Req_CS_Login req);		
		/// <summary>
		/// 이 RMI의 호출을 위한 delegate.
		/// 반드시 P_Ntf_CS_TimeStamp함수와 인수가 같아야 한다.
		/// </summary>
		public delegate bool P_Ntf_CS_TimeStampDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Ntf_CS_TimeStamp req);		
		/// <summary>
		/// 이 RMI의 호출을 위한 delegate.
		/// 반드시 P_Ntf_CS_Chat함수와 인수가 같아야 한다.
		/// </summary>
		public delegate bool P_Ntf_CS_ChatDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Ntf_CS_Chat req);		
		/// <summary>
		/// 이 RMI의 호출을 위한 delegate.
		/// 반드시 P_Req_CS_Change_Channel함수와 인수가 같아야 한다.
		/// </summary>
		public delegate bool P_Req_CS_Change_ChannelDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Req_CS_Change_Channel req);		
		/// <summary>
		/// 이 RMI의 호출을 위한 delegate.
		/// 반드시 P_Ntf_CS_Client_Dump함수와 인수가 같아야 한다.
		/// </summary>
		public delegate bool P_Ntf_CS_Client_DumpDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Ntf_CS_Client_Dump req);		
		
		/// <summary>
		/// Gives each handler field a placeholder, so a message that arrives before the owner
		/// assigns a real handler never invokes a null delegate. The placeholder returns false,
		/// which makes ProcessReceivedMessage log a not-implemented warning for that RMI.
		/// </summary>
		public Stub()
		{

			this.P_Req_CS_Login = new P_Req_CS_LoginDelegate( delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Req_CS_Login req) {return false; });
			this.P_Ntf_CS_TimeStamp = new P_Ntf_CS_TimeStampDelegate( delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Ntf_CS_TimeStamp req) {return false; });
			this.P_Ntf_CS_Chat = new P_Ntf_CS_ChatDelegate( delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Ntf_CS_Chat req) {return false; });
			this.P_Req_CS_Change_Channel = new P_Req_CS_Change_ChannelDelegate( delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Req_CS_Change_Channel req) {return false; });
			this.P_Ntf_CS_Client_Dump = new P_Ntf_CS_Client_DumpDelegate( delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Ntf_CS_Client_Dump req) {return false; });

		}

		/// <summary>
		/// Returns true whenever the ID is one of the five handled here, whatever the handler
		/// returns. It returns false only when no ID can be read or the ID is not recognised.
		/// </summary>
		public override bool ProcessReceivedMessage( Nettention.Proud.ReceivedMessage pa, object hostTag )
		{
			
			Nettention.Proud.HostID remote = pa.RemoteHostID;
			// A remote of HostID.None only triggers a warning. Dispatch still goes on, with None
			// passed to the handler as the remote.
			if ( remote == Nettention.Proud.HostID.None )
			{
				base.ShowUnknownHostIDWarning(remote);
			}
			Nettention.Proud.Message __msg=pa.ReadOnlyMessage;
			// Remembers where reading started, so the ID read can be undone when this stub does
			// not take the message.
			int __ReadOffset = __msg.ReadOffset ;
			Nettention.Proud.RmiID __rmiID = Nettention.Proud.RmiID.None ;

			// If not even an RMI ID can be read, the offset is rewound and the message is reported
			// as not handled.
			if ( !__msg.Read(out __rmiID) )
			{
				__msg.ReadOffset = __ReadOffset;
				return false;
			}
			
			// IDs 7001 to 7005 map in order to the five handler fields. Every case runs the same
			// sequence: build the context, read the header then the body, post-read check,
			// optional notification, optional before-hook, timed handler call, warning on false,
			// optional after-hook.
			switch(__rmiID)
			{
			case (Nettention.Proud.RmiID)7001:
			{
					
				// A fresh context is built per message from the sender, relay flag, host tag,
				// encryption mode and compression mode, so the handler can see how this message
				// arrived.
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;
				BrivaFen._CommonCSHeader Hd;
				// The header has to be read before the body, because both reads consume the
				// message sequentially from the current offset; swapping them would misread both
				// values.
				BrivaFen.MyMarshaler_CS.Read(__msg,out Hd);
				BrivaFen.Req_CS_Login req;
				BrivaFen.MyMarshaler_CS.Read(__msg,out req);
				// Once both values are read, the message and RMI name are handed to the core's
				// post-read check.
				base.core.PostCheckReadMessage(__msg, "P_Req_CS_Login");

				// The notification text is the header's ToString and the body's ToString, each
				// followed by a comma; a header printing "H" and a body printing "R" give "H,R,".
				if(enableNotifyCallFromStub)
				{
					string __strComment = string.Empty;
					__strComment += Hd.ToString();
					__strComment += ",";
					__strComment += req.ToString();
					__strComment += ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)7001,"P_Req_CS_Login",__strComment);
				}

							
				if(enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
					s.rmiID = (Nettention.Proud.RmiID)7001;
					s.rmiName = "P_Req_CS_Login";
					s.hostID = remote;
					s.hostTag = hostTag;
					BeforeRmiInvocation.Invoke(s);
				}
				
				// The start time is taken after the notification and before-hook. elapsedTime
				// therefore covers the handler call and any not-implemented warning, but not the
				// unmarshalling or the hooks.
				long __startTime=Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				bool __ret=P_Req_CS_Login(remote,rmiContext, Hd, req);
					
							
				// A false return is treated as "not implemented" rather than as an error. The
				// message still counts as handled, and the method returns true.
				if (!__ret)
				{
					
					base.core.ShowNotImplementedRmiWarning("P_Req_CS_Login");
				}
				if(enableStubProfiling)
				{	
					Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
					s.rmiID = (Nettention.Proud.RmiID)7001;
					s.rmiName = "P_Req_CS_Login";
					s.hostID = remote;
					s.hostTag = hostTag;
					// Elapsed milliseconds between the start stamp and now; a start of 1000 and an
					// end of 1012 give 12.
					s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __startTime;
					AfterRmiInvocation.Invoke(s);
				}
			}
			break;

			// ID 7002 goes to P_Ntf_CS_TimeStamp, following the same sequence as 7001 but using
			// the name constant.
			case (Nettention.Proud.RmiID)7002:
			{
					
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;
				BrivaFen._CommonCSHeader Hd;
				BrivaFen.MyMarshaler_CS.Read(__msg,out Hd);
				BrivaFen.Ntf_CS_TimeStamp req;
				BrivaFen.MyMarshaler_CS.Read(__msg,out req);
				base.core.PostCheckReadMessage(__msg, RmiName_P_Ntf_CS_TimeStamp);

				if(enableNotifyCallFromStub)
				{
					string __strComment = string.Empty;
					__strComment += Hd.ToString();
					__strComment += ",";
					__strComment += req.ToString();
					__strComment += ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)7002,RmiName_P_Ntf_CS_TimeStamp,__strComment);
				}

							
				if(enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
					s.rmiID = (Nettention.Proud.RmiID)7002;
					s.rmiName = RmiName_P_Ntf_CS_TimeStamp;
					s.hostID = remote;
					s.hostTag = hostTag;
					BeforeRmiInvocation.Invoke(s);
				}
				
				long __startTime=Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				bool __ret=P_Ntf_CS_TimeStamp(remote,rmiContext, Hd, req);
					
							
				if (!__ret)
				{
					
					base.core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_CS_TimeStamp);
				}
				if(enableStubProfiling)
				{	
					Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
					s.rmiID = (Nettention.Proud.RmiID)7002;
					s.rmiName = RmiName_P_Ntf_CS_TimeStamp;
					s.hostID = remote;
					s.hostTag = hostTag;
					s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __startTime;
					AfterRmiInvocation.Invoke(s);
				}
			}
			break;

			// ID 7003 goes to P_Ntf_CS_Chat.
			case (Nettention.Proud.RmiID)7003:
			{
					
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;
				BrivaFen._CommonCSHeader Hd;
				BrivaFen.MyMarshaler_CS.Read(__msg,out Hd);
				BrivaFen.Ntf_CS_Chat req;
				BrivaFen.MyMarshaler_CS.Read(__msg,out req);
				base.core.PostCheckReadMessage(__msg, RmiName_P_Ntf_CS_Chat);

				if(enableNotifyCallFromStub)
				{
					string __strComment = string.Empty;
					__strComment += Hd.ToString();
					__strComment += ",";
					__strComment += req.ToString();
					__strComment += ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)7003,RmiName_P_Ntf_CS_Chat,__strComment);
				}

							
				if(enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
					s.rmiID = (Nettention.Proud.RmiID)7003;
					s.rmiName = RmiName_P_Ntf_CS_Chat;
					s.hostID = remote;
					s.hostTag = hostTag;
					BeforeRmiInvocation.Invoke(s);
				}
				
				long __startTime=Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				bool __ret=P_Ntf_CS_Chat(remote,rmiContext, Hd, req);
					
							
				if (!__ret)
				{
					
					base.core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_CS_Chat);
				}
				if(enableStubProfiling)
				{	
					Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
					s.rmiID = (Nettention.Proud.RmiID)7003;
					s.rmiName = RmiName_P_Ntf_CS_Chat;
					s.hostID = remote;
					s.hostTag = hostTag;
					s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __startTime;
					AfterRmiInvocation.Invoke(s);
				}
			}
			break;

			// ID 7004 goes to P_Req_CS_Change_Channel.
			case (Nettention.Proud.RmiID)7004:
			{
					
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;
				BrivaFen._CommonCSHeader Hd;
				BrivaFen.MyMarshaler_CS.Read(__msg,out Hd);
				BrivaFen.Req_CS_Change_Channel req;
				BrivaFen.MyMarshaler_CS.Read(__msg,out req);
				base.core.PostCheckReadMessage(__msg, RmiName_P_Req_CS_Change_Channel);

				if(enableNotifyCallFromStub)
				{
					string __strComment = string.Empty;
					__strComment += Hd.ToString();
					__strComment += ",";
					__strComment += req.ToString();
					__strComment += ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)7004,RmiName_P_Req_CS_Change_Channel,__strComment);
				}

							
				if(enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
					s.rmiID = (Nettention.Proud.RmiID)7004;
					s.rmiName = RmiName_P_Req_CS_Change_Channel;
					s.hostID = remote;
					s.hostTag = hostTag;
					BeforeRmiInvocation.Invoke(s);
				}
				
				long __startTime=Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				bool __ret=P_Req_CS_Change_Channel(remote,rmiContext, Hd, req);
					
							
				if (!__ret)
				{
					
					base.core.ShowNotImplementedRmiWarning(RmiName_P_Req_CS_Change_Channel);
				}
				if(enableStubProfiling)
				{	
					Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
					s.rmiID = (Nettention.Proud.RmiID)7004;
					s.rmiName = RmiName_P_Req_CS_Change_Channel;
					s.hostID = remote;
					s.hostTag = hostTag;
					s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __startTime;
					AfterRmiInvocation.Invoke(s);
				}
			}
			break;

			// ID 7005 goes to P_Ntf_CS_Client_Dump, the last ID this stub recognises.
			case (Nettention.Proud.RmiID)7005:
			{
					
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;
				BrivaFen._CommonCSHeader Hd;
				BrivaFen.MyMarshaler_CS.Read(__msg,out Hd);
				BrivaFen.Ntf_CS_Client_Dump req;
				BrivaFen.MyMarshaler_CS.Read(__msg,out req);
				base.core.PostCheckReadMessage(__msg, RmiName_P_Ntf_CS_Client_Dump);

				if(enableNotifyCallFromStub)
				{
					string __strComment = string.Empty;
					__strComment += Hd.ToString();
					__strComment += ",";
					__strComment += req.ToString();
					__strComment += ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)7005,RmiName_P_Ntf_CS_Client_Dump,__strComment);
				}

							
				if(enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary s = new Nettention.Proud.BeforeRmiSummary();
					s.rmiID = (Nettention.Proud.RmiID)7005;
					s.rmiName = RmiName_P_Ntf_CS_Client_Dump;
					s.hostID = remote;
					s.hostTag = hostTag;
					BeforeRmiInvocation.Invoke(s);
				}
				
				long __startTime=Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				bool __ret=P_Ntf_CS_Client_Dump(remote,rmiContext, Hd, req);
					
							
				if (!__ret)
				{
					
					base.core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_CS_Client_Dump);
				}
				if(enableStubProfiling)
				{	
					Nettention.Proud.AfterRmiSummary s = new Nettention.Proud.AfterRmiSummary();
					s.rmiID = (Nettention.Proud.RmiID)7005;
					s.rmiName = RmiName_P_Ntf_CS_Client_Dump;
					s.hostID = remote;
					s.hostTag = hostTag;
					s.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __startTime;
					AfterRmiInvocation.Invoke(s);
				}
			}
			break;

			default:
				// For an unrecognised ID, the offset is restored so the ID is unread again, and
				// false is returned.
				__msg.ReadOffset = __ReadOffset;
				return false;
			}
			// Reached only after one of the five cases has run its handler.
			return true;
		}

		
        /// <summary>
        /// The hooks default to do-nothing delegates, so the profiling branches can invoke them
        /// without a null check. Replace them to receive the before and after summaries.
        /// </summary>
        public Nettention.Proud.RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = new Nettention.Proud.RmiStub.AfterRmiInvocationDelegate(
            delegate(Nettention.Proud.AfterRmiSummary summary){ } );
        public Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = new Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate(
            delegate(Nettention.Proud.BeforeRmiSummary summary){ } );

		/// <summary>
		/// Hands back the shared list held in Common.RmiIDList rather than building a list here.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList {
			get	{
				return Common.RmiIDList;	
			}	
		}

		/// <summary>
		/// The owner overwrites these public fields with real handlers, and ProcessReceivedMessage
		/// invokes them directly. Setting one to null makes its case throw when a matching message
		/// arrives.
		/// </summary>
		public Stub.P_Req_CS_LoginDelegate P_Req_CS_Login;
		public Stub.P_Ntf_CS_TimeStampDelegate P_Ntf_CS_TimeStamp;
		public Stub.P_Ntf_CS_ChatDelegate P_Ntf_CS_Chat;
		public Stub.P_Req_CS_Change_ChannelDelegate P_Req_CS_Change_Channel;
		public Stub.P_Ntf_CS_Client_DumpDelegate P_Ntf_CS_Client_Dump;

	}//class
}//namespace
