// Client-side dispatcher of the game-server replies (generated from GameS2C/Proxy.cs: each case reads the fields in the order the proxy writes them).
namespace GameS2C
{
	public partial class Stub
	{
		/// <summary>
		/// Returns true when the message number is one of this stub's RMIs. Otherwise it restores the
		/// read position and returns false for another stub to try.
		/// </summary>
		public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa, object hostTag)
		{
			// The sender's HostID is taken once and passed to the trace, the profiling summaries
			// and every handler, so all of them report the same host.
			Nettention.Proud.HostID remote = pa.RemoteHostID;
			// An unset host only raises a warning here. Decoding and dispatch still go on with
			// HostID_None as the remote.
			if (remote == Nettention.Proud.HostID.HostID_None)
				ShowUnknownHostIDWarning(remote);

			// Reads advance this message's ReadOffset. Every field read below moves the same
			// cursor forward.
			Nettention.Proud.Message msg = pa.ReadOnlyMessage;
			// Saved before the message number is read, so the default case can put the cursor back
			// where it was.
			int __msgReadOffset = msg.ReadOffset;
			// Starts as RmiID_None so the variable has a value even if the read below does not
			// fill it.
			Nettention.Proud.RmiID __msgRmiID = Nettention.Proud.RmiID.RmiID_None;
			// A message too short to hold a message number is reported as not handled, and no case
			// runs.
			if (!msg.Read(out __msgRmiID))
				return false;

			// A fresh context is built for every message, so a handler that changes it cannot
			// affect the next message.
			Nettention.Proud.RmiContext __msgRmiContext = new Nettention.Proud.RmiContext();
			// sentFrom repeats pa.RemoteHostID, so the handler gets the sender both as the remote
			// argument and in the context.
			__msgRmiContext.sentFrom = pa.RemoteHostID;
			// The relay, encryption and compression flags are copied from the received message, so
			// handlers can tell how it arrived.
			__msgRmiContext.relayed = pa.IsRelayed;
			// hostTag is passed through unchanged; this class never reads it, and only the
			// profiling summaries and the context carry it.
			__msgRmiContext.hostTag = hostTag;
			__msgRmiContext.encryptMode = pa.EncryptMode;
			__msgRmiContext.compressMode = pa.CompressMode;
			// Left unassigned here. Every case sets it, and the default case returns, so it always
			// has a value by the warning after the switch.
			string __msgRmiName;
			// Stays empty unless call notification is on. Before then passes the empty string, but
			// its trace step runs only under the same flag.
			string __msgText = string.Empty;
			// Receives the start time from Before. After the handler returns it is subtracted from
			// the clock to give the profiled duration.
			long __msgMeasuredTime = 0;
			// Overwritten by the handler's return value in every case that reaches a handler.
			bool __msgInvokeRet = false;

			// Cases 6001 to 6111 are contiguous. Any other number, including numbers that belong
			// to other stubs, reaches the default case.
			switch ((int)__msgRmiID)
			{
				// Chat is the only case whose body is a plain string read with
				// Nettention.Proud.Marshaler, and it has no header to read first.
				case 6001:
				{
					// Each case body is a braced block, so tmp_ locals with the same names can be
					// declared again in every case without clashing.
					string tmp_msg;
					// The string is the only field this case reads. Adding a header read here
					// would shift every read after it.
					Nettention.Proud.Marshaler.Read(msg, out tmp_msg);
					// The name constant is set before the post-read check, the trace and the
					// warning, because all three report it.
					__msgRmiName = RmiName_Rpy_Ntf_Chat;
					// Runs only after every field has been read, so it sees the final read
					// position for this message.
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_msg.ToString() + ",";
					// Before runs the trace notice and the before-hook and then returns the clock.
					// Those two steps therefore fall outside the measured time.
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					// The chat handler gets the string directly instead of a header and body pair.
					__msgInvokeRet = Rpy_Ntf_Chat(remote, __msgRmiContext, tmp_msg);
					// Leaving the switch carries __msgInvokeRet to the shared warning and
					// profiling steps below.
					break;
				}
				// Login reply, the pattern for every header-carrying case: read the header, read
				// the body, check, trace, time, invoke.
				case 6002:
				{
					// Declared without a value; the out parameter of the read that follows assigns
					// it.
					BrivaFen._CommonHeader tmp_Hd;
					// The header must be read first, because the body read continues from where
					// this read stops. Swapping the two reads would misparse both fields.
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Login tmp_rpy;
					// Rpy_Login is read with BrivaFen.MyMarshaler, the same reader used for the
					// header.
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					// Each case uses its own RmiName_ constant, so the trace and warnings name the
					// right message.
					__msgRmiName = RmiName_P_Rpy_Login;
					// Checked after both reads, so the position it sees includes the body.
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					// The same Before call follows in every case, so trace and timing behave the
					// same for all messages.
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					// The handler receives the decoded header and body together with the remote
					// host and the fresh context.
					__msgInvokeRet = P_Rpy_Login(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Card list reply. This case and every header-carrying case below differ only in
				// the body type, the name constant and the handler called.
				case 6003:
				{
					// The header read is the same in every case except chat and ping.
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Card_List tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Card_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Card_List(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Game start reply. Start, success and failure (6004 to 6006) each have their own
				// body type, so each reaches its own handler.
				case 6004:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Game_Start tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Game_Start;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Game_Start(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Success reply for a game. Rpy_Game_Success must match the layout written after
				// the header.
				case 6005:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Game_Success tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Game_Success;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Game_Success(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Failure reply. It is kept apart from 6005 because its body is Rpy_Game_Failure.
				case 6006:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Game_Failure tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Game_Failure;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Game_Failure(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// A time-stamp notice that goes through the reply path. It still reads a header
				// first and keeps the body in tmp_rpy.
				case 6007:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Ntf_TimeStamp_Rpy_Temp tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Ntf_TimeStamp_Rpy_Temp;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Ntf_TimeStamp_Rpy_Temp(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Notice pushed by the server, decoded exactly like a reply: header, then
				// Ntf_Notice.
				case 6008:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Ntf_Notice tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Ntf_Notice;
					core.PostCheckReadMessage(msg, __msgRmiName);
					// Building this text is skipped entirely when notification is off, so neither
					// ToString runs.
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Ntf_Notice(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Cheat reply, with the same decode, check, trace and invoke sequence as the cases
				// around it.
				case 6009:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Cheat tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Cheat;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Cheat(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Inventory reply. Its text is produced only when call notification is on.
				case 6010:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Inventory tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Inventory;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Inventory(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Item put-on reply. The automatic put-on at 6106 has its own body type and
				// handler.
				case 6011:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Item_PutOn tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Item_PutOn;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Item_PutOn(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Card enhance reply. Card evolution follows at 6013 with a different body.
				case 6012:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Card_Enhance tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Card_Enhance;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Card_Enhance(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Card evolution reply, read into Rpy_Card_Evolution before the handler call.
				case 6013:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Card_Evolution tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Card_Evolution;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Card_Evolution(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Item combine reply.
				case 6014:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Item_Combine tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Item_Combine;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Item_Combine(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Character skill-up reply.
				case 6015:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Char_SkillUp tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Char_SkillUp;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Char_SkillUp(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Artifact enhance reply.
				case 6016:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Artifact_Enhance tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Artifact_Enhance;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Artifact_Enhance(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Market list reply. Buying (6018) and refreshing (6025) are separate numbers with
				// their own bodies.
				case 6017:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_MarketList tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_MarketList;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_MarketList(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Market buy reply.
				case 6018:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Market_Buy tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Market_Buy;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Market_Buy(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Mail list reply. Reading one mail, taking one and taking all follow as 6020 to
				// 6022.
				case 6019:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_MailList tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_MailList;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_MailList(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Single mail read reply.
				case 6020:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Mail_Read tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Mail_Read;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Mail_Read(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Take-one-mail reply. Its body type differs from the take-all body at 6022, so
				// the two cannot share a handler.
				case 6021:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Mail_Take tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Mail_Take;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Mail_Take(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Take-all-mail reply.
				case 6022:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Mail_Take_All tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Mail_Take_All;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Mail_Take_All(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Item use reply. The exp-only use at 6105 is a separate number with a separate
				// body.
				case 6023:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Item_Use tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Item_Use;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Item_Use(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Item sell reply.
				case 6024:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Item_Sell tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Item_Sell;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Item_Sell(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Market refresh reply.
				case 6025:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Market_Refresh tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Market_Refresh;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Market_Refresh(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Arena match list. Case 6100 reads the other match-list body type, so the two
				// lists reach separate handlers.
				case 6026:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Arena_MatchUserList tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Arena_MatchUserList;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Arena_MatchUserList(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Arena start reply.
				case 6027:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Arena_Start tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Arena_Start;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Arena_Start(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Arena finish reply.
				case 6028:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Arena_Finish tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Arena_Finish;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Arena_Finish(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Arena info reply. Its counterpart with the other body type is 6099.
				case 6029:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Arena_My_Info tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Arena_My_Info;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Arena_My_Info(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Rank list reply.
				case 6030:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Rank_List tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Rank_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Rank_List(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Deck set reply.
				case 6031:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Deck_Set tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Deck_Set;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Deck_Set(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// War character list reply, the first of the war numbers 6032 to 6037.
				case 6032:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_War_MyCharList tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_War_MyCharList;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_War_MyCharList(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// War match reply.
				case 6033:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_War_MatchUser tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_War_MatchUser;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_War_MatchUser(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// War start reply.
				case 6034:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_War_Start tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_War_Start;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_War_Start(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// War finish reply.
				case 6035:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_War_Finish tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_War_Finish;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_War_Finish(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// War reward reply.
				case 6036:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_War_Reward tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_War_Reward;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_War_Reward(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// War reset reply, the last of the war numbers.
				case 6037:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_War_Reset tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_War_Reset;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_War_Reset(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Attendance reward list reply. The single reward item follows at 6039.
				case 6038:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Attendance_RewardList tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Attendance_RewardList;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Attendance_RewardList(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Attendance reward item reply.
				case 6039:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Attendance_Reward_Item tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Attendance_Reward_Item;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Attendance_Reward_Item(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Explore farm start reply, first of the explore numbers 6040 to 6045. 6072 to
				// 6074 add invite and lookup.
				case 6040:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Explore_Farm_Start tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Explore_Farm_Start;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Explore_Farm_Start(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Own farm state reply.
				case 6041:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Explore_My_Farm_State tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Explore_My_Farm_State;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Explore_My_Farm_State(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Farm reward reply.
				case 6042:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Explore_Farm_Reward tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Explore_Farm_Reward;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Explore_Farm_Reward(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Explore attack find reply.
				case 6043:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Explore_Atk_Find tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Explore_Atk_Find;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Explore_Atk_Find(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Explore attack start reply.
				case 6044:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Explore_Atk_Start tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Explore_Atk_Start;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Explore_Atk_Start(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Explore attack finish reply.
				case 6045:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Explore_Atk_Finish tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Explore_Atk_Finish;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Explore_Atk_Finish(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Mission list reply. Completion is 6047, and the completion popup notice is 6107.
				case 6046:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_MissionList tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_MissionList;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_MissionList(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Mission complete reply.
				case 6047:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_MissionComplete tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_MissionComplete;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_MissionComplete(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Weekday dungeon info reply.
				case 6048:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_WeekDay_Dungeon_Info tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_WeekDay_Dungeon_Info;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_WeekDay_Dungeon_Info(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Stage reply.
				case 6049:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Stage tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Stage;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Stage(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// VIP reply.
				case 6050:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_VIP tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_VIP;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_VIP(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Clear ticket reply.
				case 6051:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_ClearTicket tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_ClearTicket;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_ClearTicket(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Navigation completion reply.
				case 6052:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Navigation_Comp tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Navigation_Comp;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Navigation_Comp(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// App quit reply. It is decoded and dispatched like any other reply; nothing here
				// treats it specially.
				case 6053:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_App_Quit tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_App_Quit;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_App_Quit(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Arena record reply.
				case 6054:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Arena_Record tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Arena_Record;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Arena_Record(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Icon list reply. Changing the icon is 6056.
				case 6055:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Icon_List tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Icon_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Icon_List(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Icon change reply.
				case 6056:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Icon_Change tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Icon_Change;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Icon_Change(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Reset event reply.
				case 6057:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_ResetEvent tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_ResetEvent;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_ResetEvent(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Own friend list reply, first of the friend numbers 6058 to 6065.
				case 6058:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Friend_My_List tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Friend_My_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Friend_My_List(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Friend popup list reply.
				case 6059:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Friend_Popup_List tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Friend_Popup_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Friend_Popup_List(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Friend find reply.
				case 6060:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Friend_Find tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Friend_Find;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Friend_Find(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Friend soldier registration reply.
				case 6061:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Friend_Soldier_Reg tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Friend_Soldier_Reg;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Friend_Soldier_Reg(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Friend management reply.
				case 6062:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Friend_Management tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Friend_Management;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Friend_Management(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Stamina send reply. Receiving stamina is the next number with its own body.
				case 6063:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Friend_Stamina_Send tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Friend_Stamina_Send;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Friend_Stamina_Send(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Stamina receive reply.
				case 6064:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Friend_Stamina_Recv tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Friend_Stamina_Recv;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Friend_Stamina_Recv(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Friend arena start reply. The regular arena start is 6027.
				case 6065:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Friend_Arena_Start tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Friend_Arena_Start;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Friend_Arena_Start(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Test tower floor reset reply.
				case 6066:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_TestTower_Floor_Reset tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_TestTower_Floor_Reset;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_TestTower_Floor_Reset(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Spell list reply, first of the spell numbers 6067 to 6071.
				case 6067:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Spell_List tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Spell_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Spell_List(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Spell inprint reply.
				case 6068:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Spell_Inprint tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Spell_Inprint;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Spell_Inprint(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Spell train reply.
				case 6069:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Spell_Train tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Spell_Train;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Spell_Train(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Spell evolution reply.
				case 6070:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Spell_Evolution tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Spell_Evolution;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Spell_Evolution(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Spell enhance reply.
				case 6071:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Spell_Enhance tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Spell_Enhance;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Spell_Enhance(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Farm invite reply.
				case 6072:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Explore_Farm_Invite tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Explore_Farm_Invite;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Explore_Farm_Invite(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Explore invite list reply.
				case 6073:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Explore_Invite_List tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Explore_Invite_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Explore_Invite_List(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Farm lookup reply.
				case 6074:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Explore_Farm_Lookup tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Explore_Farm_Lookup;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Explore_Farm_Lookup(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Ruin info reply, first of the ruin numbers 6075 to 6078.
				case 6075:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Ruin_My_Info tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Ruin_My_Info;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Ruin_My_Info(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Ruin attack start reply.
				case 6076:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Ruin_Attack_Start tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Ruin_Attack_Start;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Ruin_Attack_Start(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Ruin attack finish reply.
				case 6077:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Ruin_Attack_Finish tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Ruin_Attack_Finish;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Ruin_Attack_Finish(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Ruin reward reply.
				case 6078:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Ruin_Reward tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Ruin_Reward;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Ruin_Reward(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Guild create reply, first of the guild numbers 6079 to 6089.
				case 6079:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Guild_Create tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Guild_Create;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Guild_Create(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Guild list reply.
				case 6080:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Guild_List tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Guild_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Guild_List(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Guild search reply.
				case 6081:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Guild_Search tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Guild_Search;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Guild_Search(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Guild quit reply.
				case 6082:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Guild_Quit tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Guild_Quit;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Guild_Quit(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Own guild info reply.
				case 6083:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Guild_My_Guild_Info tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Guild_My_Guild_Info;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Guild_My_Guild_Info(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Guild manage reply.
				case 6084:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Guild_Manage tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Guild_Manage;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Guild_Manage(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Guild join reply.
				case 6085:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Guild_Join tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Guild_Join;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Guild_Join(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Guild donate reply.
				case 6086:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Guild_Donate tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Guild_Donate;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Guild_Donate(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Guild level-up reply.
				case 6087:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Guild_Levelup tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Guild_Levelup;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Guild_Levelup(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Guild log reply.
				case 6088:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Guild_Log tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Guild_Log;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Guild_Log(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Guild activity list reply, the last guild number.
				case 6089:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Guild_Activity_List tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Guild_Activity_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Guild_Activity_List(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Member check reply.
				case 6090:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Member_Check tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Member_Check;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Member_Check(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// User create reply.
				case 6091:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_User_Create tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_User_Create;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_User_Create(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Billing check reply. Receipt verification follows at 6093.
				case 6092:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Billing_Check tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Billing_Check;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Billing_Check(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Receipt verification reply.
				case 6093:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Verify_Receipt tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Verify_Receipt;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Verify_Receipt(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Ping is the only other case, besides chat, with no header. The body is read
				// straight after the message number.
				case 6094:
				{
					BrivaFen.Rpy_Ping tmp_rpy;
					// This is the only field read in this case. Reading a header here would
					// consume body bytes.
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Ping;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					// The handler call has three arguments, with no header.
					__msgInvokeRet = P_Rpy_Ping(remote, __msgRmiContext, tmp_rpy);
					break;
				}
				// Event list reply, first of the event numbers 6095 to 6097.
				case 6095:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Event_List tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Event_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Event_List(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Event read reply.
				case 6096:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Event_Read tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Event_Read;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Event_Read(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Event reward reply.
				case 6097:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Event_Reward tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Event_Reward;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Event_Reward(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Sync reply, read with the usual header and body.
				case 6098:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_C2S_Sync tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_C2S_Sync;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_C2S_Sync(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// The second arena info body type, handled apart from 6029.
				case 6099:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Arena_My_Info_Redis tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Arena_My_Info_Redis;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Arena_My_Info_Redis(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// The second match list body type, handled apart from 6026.
				case 6100:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Arena_MatchUserList_Redis tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Arena_MatchUserList_Redis;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Arena_MatchUserList_Redis(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Quest info reply.
				case 6101:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Quest_Info tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Quest_Info;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Quest_Info(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Check reply read into Rpy_Check_XignCode.
				case 6102:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Check_XignCode tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Check_XignCode;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Check_XignCode(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Main shop list reply. Buying is 6104.
				case 6103:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_MainShop_List tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_MainShop_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_MainShop_List(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Main shop buy reply.
				case 6104:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_MainShop_Buy tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_MainShop_Buy;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_MainShop_Buy(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Exp-only item use reply.
				case 6105:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Item_Use_Only_Exp tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Item_Use_Only_Exp;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Item_Use_Only_Exp(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Automatic put-on reply.
				case 6106:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Item_PutOn_Auto tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Item_PutOn_Auto;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Item_PutOn_Auto(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Mission completion popup notice. It carries a header like the replies do.
				case 6107:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Ntf_Mission_Complete_Popup tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Ntf_Mission_Complete_Popup;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Ntf_Mission_Complete_Popup(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Coupon reply.
				case 6108:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Coupon tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Coupon;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Coupon(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Raid info reply, first of the raid numbers 6109 to 6111.
				case 6109:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Raid_MyInfo tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Raid_MyInfo;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Raid_MyInfo(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Raid start reply.
				case 6110:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Raid_Start tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Raid_Start;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Raid_Start(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// Raid finish, the highest accepted number. 6112 and above go to the default case.
				case 6111:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Rpy_Raid_Finish tmp_rpy;
					BrivaFen.MyMarshaler.Read(msg, out tmp_rpy);
					__msgRmiName = RmiName_P_Rpy_Raid_Finish;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_rpy.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Rpy_Raid_Finish(remote, __msgRmiContext, tmp_Hd, tmp_rpy);
					break;
				}
				// No body is read and no handler or post-read check runs for numbers this stub
				// does not know.
				default:
					// Rewinding undoes the message-number read, so the next stub reads from the same place.
					msg.ReadOffset = __msgReadOffset;
					// The message is left for other stubs; none of the warning or profiling steps
					// below run.
					return false;
			}

			// A handler that returns false only produces this warning. The method still returns
			// true, because the message belongs to this stub.
			if (!__msgInvokeRet)
				core.ShowNotImplementedRmiWarning(__msgRmiName);
			// The before-summary in Before and this after-summary are both gated on the same flag,
			// so profiling sends them as a pair.
			if (enableStubProfiling)
			{
				// A new summary per message carries the same id, name, host and tag that the
				// before-summary had.
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = __msgRmiID;
				summary.rmiName = __msgRmiName;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				// If Before returned 1000 and the clock now reads 1012, elapsedTime is 12. That
				// span includes the handler and any not-implemented warning, but not the trace or
				// the before-hook.
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __msgMeasuredTime;
				// Runs after the handler, so the after-hook sees the time already spent.
				AfterRmiInvocation(summary);
			}
			// True for every known number whatever the handler returned, so no other stub is
			// offered this message.
			return true;
		}

		/// <summary>
		/// The steps between decoding and the handler call: the trace notice and the before-hook.
		/// Returns the time the handler starts.
		/// </summary>
		private long Before(Nettention.Proud.RmiID rmiID, string rmiName, string msgText, Nettention.Proud.HostID remote, object hostTag)
		{
			// This repeats the case's flag check: the text was built only under this flag, so the
			// notice never goes out with a text built under a different setting.
			if (enableNotifyCallFromStub)
				NotifyCallFromStub(rmiID, rmiName, msgText);
			// The before-hook runs before the clock is read at the end, so its own cost stays out
			// of elapsedTime.
			if (enableStubProfiling)
			{
				// The summary holds only what is known before the handler runs: id, name, host and
				// tag.
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = rmiID;
				summary.rmiName = rmiName;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}
			// The clock is read even when profiling is off. The value is used only by the
			// profiling step after the handler.
			return Nettention.Proud.PreciseCurrentTime.GetTimeMs();
		}
	}
}
