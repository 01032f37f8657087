// Server-side dispatcher of the game-server requests (generated from GameC2S/Proxy.cs: each case reads the fields in the order the proxy writes them).
namespace GameC2S
{
	public partial class Stub
	{
		/// <summary>
		/// Returns true when the message number is one of this stub's RMIs. Otherwise it restores the
		/// read position and returns false for another stub to try.
		/// </summary>
		public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa, object hostTag)
		{
			Nettention.Proud.HostID remote = pa.RemoteHostID;
			if (remote == Nettention.Proud.HostID.HostID_None)
				ShowUnknownHostIDWarning(remote);

			Nettention.Proud.Message msg = pa.ReadOnlyMessage;
			int __msgReadOffset = msg.ReadOffset;
			Nettention.Proud.RmiID __msgRmiID = Nettention.Proud.RmiID.RmiID_None;
			if (!msg.Read(out __msgRmiID))
				return false;

			Nettention.Proud.RmiContext __msgRmiContext = new Nettention.Proud.RmiContext();
			__msgRmiContext.sentFrom = pa.RemoteHostID;
			__msgRmiContext.relayed = pa.IsRelayed;
			__msgRmiContext.hostTag = hostTag;
			__msgRmiContext.encryptMode = pa.EncryptMode;
			__msgRmiContext.compressMode = pa.CompressMode;
			string __msgRmiName;
			string __msgText = string.Empty;
			long __msgMeasuredTime = 0;
			bool __msgInvokeRet = false;

			switch ((int)__msgRmiID)
			{
				// 5001 is the only case whose single argument is a plain string, read with the
				// library's own marshaler. It has no common header and no checksum, so its layout
				// differs from every other case.
				case 5001:
				{
					string tmp_msg;
					// The read must consume exactly the string the sender wrote. Nothing else
					// follows it, so the post-read check below sees the offset right after the
					// string.
					Nettention.Proud.Marshaler.Read(msg, out tmp_msg);
					// The name is set only after every argument is read. Each later step (the
					// check, the trace text, Before, the warning and the after-summary) uses this
					// name for the call.
					__msgRmiName = RmiName_Ntf_Chat;
					// This runs after all fields are read and before the handler. Whatever it
					// checks therefore sees the read offset at the end of this message's
					// arguments.
					core.PostCheckReadMessage(msg, __msgRmiName);
					// Trace text is built only when tracing is on. For a chat text of hi, the text
					// passed on becomes hi followed by a comma.
					if (enableNotifyCallFromStub)
						__msgText = tmp_msg.ToString() + ",";
					// Before sends the trace notice and the before-hook, then returns the start
					// time. The handler's measured duration therefore excludes decoding and both
					// hooks.
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					// The handler gets the sender, the transport context and the decoded string.
					// Its bool result is only inspected after the switch.
					__msgInvokeRet = Ntf_Chat(remote, __msgRmiContext, tmp_msg);
					break;
				}
				// 5002 reads three parts in a fixed order: the common header, Req_Login, then a
				// checksum trailer. The checksum is only passed along, and nothing here compares
				// it with the other fields.
				case 5002:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Login tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					BrivaFen._CheckSum tmp_Checksum;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Checksum);
					__msgRmiName = RmiName_P_Req_Login;
					core.PostCheckReadMessage(msg, __msgRmiName);
					// Three arguments give three comma-terminated parts. For example, header,
					// request and checksum texts H, R and C become H,R,C followed by a comma.
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + "," + tmp_Checksum.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					// All three decoded parts reach the handler unchanged, in the same order they
					// were read.
					__msgInvokeRet = P_Req_Login(remote, __msgRmiContext, tmp_Hd, tmp_req, tmp_Checksum);
					break;
				}
				// 5003 carries only the common header and Req_Card_List, with no checksum trailer.
				// Reading a checksum here would run past the message's arguments.
				case 5003:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Card_List tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Card_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					// With two arguments the trace text is header text, comma, request text,
					// comma.
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Card_List(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5004 follows the three-part layout: header, Req_Game_Start, checksum. The
				// trailer must be read last, after the request, to match the sender's layout.
				case 5004:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Game_Start tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					BrivaFen._CheckSum tmp_Checksum;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Checksum);
					__msgRmiName = RmiName_P_Req_Game_Start;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + "," + tmp_Checksum.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Game_Start(remote, __msgRmiContext, tmp_Hd, tmp_req, tmp_Checksum);
					break;
				}
				// 5005 reads header, Req_Game_Success and a checksum, in that order, and passes
				// all three to its handler.
				case 5005:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Game_Success tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					BrivaFen._CheckSum tmp_Checksum;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Checksum);
					__msgRmiName = RmiName_P_Req_Game_Success;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + "," + tmp_Checksum.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Game_Success(remote, __msgRmiContext, tmp_Hd, tmp_req, tmp_Checksum);
					break;
				}
				// 5006 has the same three-part layout as 5005, with Req_Game_Failure as its
				// request. The header and checksum types are shared by all trailer cases.
				case 5006:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Game_Failure tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					BrivaFen._CheckSum tmp_Checksum;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Checksum);
					__msgRmiName = RmiName_P_Req_Game_Failure;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + "," + tmp_Checksum.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Game_Failure(remote, __msgRmiContext, tmp_Hd, tmp_req, tmp_Checksum);
					break;
				}
				// 5007 carries the header and Ntf_TimeStamp only. Even though it is named as a
				// notice, it goes through the same two-argument path as the requests.
				case 5007:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Ntf_TimeStamp tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Ntf_TimeStamp;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Ntf_TimeStamp(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5008 reads the header and Ntf_Notice_Req_Temp, with no trailer, and hands both
				// to its handler.
				case 5008:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Ntf_Notice_Req_Temp tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Ntf_Notice_Req_Temp;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Ntf_Notice_Req_Temp(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5009 reads the header and Req_Cheat, with no checksum. Its path through the
				// check, the trace and Before is the same as every two-part case.
				case 5009:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Cheat tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Cheat;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Cheat(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5010 is two-part: header, then Req_Inventory.
				case 5010:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Inventory tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Inventory;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Inventory(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5011 is two-part: header, then Req_Item_PutOn. The separate auto variant is
				// number 5106.
				case 5011:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Item_PutOn tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Item_PutOn;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Item_PutOn(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5012 reads header and Req_Card_Enhance, with no trailer.
				case 5012:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Card_Enhance tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Card_Enhance;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Card_Enhance(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5013 reads header and Req_Card_Evolution, with no trailer.
				case 5013:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Card_Evolution tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Card_Evolution;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Card_Evolution(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5014 reads header and Req_Item_Combine, with no trailer.
				case 5014:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Item_Combine tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Item_Combine;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Item_Combine(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5015 reads header and Req_Char_SkillUp, with no trailer.
				case 5015:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Char_SkillUp tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Char_SkillUp;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Char_SkillUp(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5016 reads header and Req_Artifact_Enhance, with no trailer.
				case 5016:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Artifact_Enhance tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Artifact_Enhance;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Artifact_Enhance(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5017 reads header and Req_MarketList. The related buy and refresh requests are
				// 5018 and 5025.
				case 5017:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_MarketList tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_MarketList;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_MarketList(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5018 reads header and Req_Market_Buy, with no checksum trailer.
				case 5018:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Market_Buy tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Market_Buy;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Market_Buy(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5019 reads header and Req_MailList. The read, take and take-all requests follow
				// as 5020 to 5022.
				case 5019:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_MailList tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_MailList;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_MailList(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5020 reads header and Req_Mail_Read, with no trailer.
				case 5020:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Mail_Read tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Mail_Read;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Mail_Read(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5021 reads header and Req_Mail_Take, with no trailer.
				case 5021:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Mail_Take tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Mail_Take;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Mail_Take(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5022 reads header and Req_Mail_Take_All, with no trailer.
				case 5022:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Mail_Take_All tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Mail_Take_All;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Mail_Take_All(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5023 reads header and Req_Item_Use. The separate Req_Item_Use_Only_Exp variant
				// is number 5105.
				case 5023:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Item_Use tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Item_Use;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Item_Use(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5024 reads header and Req_Item_Sell, with no trailer.
				case 5024:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Item_Sell tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Item_Sell;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Item_Sell(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5025 reads header and Req_Market_Refresh, with no trailer.
				case 5025:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Market_Refresh tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Market_Refresh;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Market_Refresh(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5026 reads header and Req_Arena_MatchUserList. A separate request type with the
				// _Redis suffix is number 5100.
				case 5026:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Arena_MatchUserList tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Arena_MatchUserList;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Arena_MatchUserList(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5027 is a three-part case: header, Req_Arena_Start, checksum. Its handler takes
				// five parameters, including the sender and the context.
				case 5027:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Arena_Start tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					BrivaFen._CheckSum tmp_Checksum;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Checksum);
					__msgRmiName = RmiName_P_Req_Arena_Start;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + "," + tmp_Checksum.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Arena_Start(remote, __msgRmiContext, tmp_Hd, tmp_req, tmp_Checksum);
					break;
				}
				// 5028 pairs with 5027 and uses the same layout: header, Req_Arena_Finish,
				// checksum.
				case 5028:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Arena_Finish tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					BrivaFen._CheckSum tmp_Checksum;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Checksum);
					__msgRmiName = RmiName_P_Req_Arena_Finish;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + "," + tmp_Checksum.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Arena_Finish(remote, __msgRmiContext, tmp_Hd, tmp_req, tmp_Checksum);
					break;
				}
				// 5029 reads header and Req_Arena_My_Info. The _Redis variant is number 5099.
				case 5029:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Arena_My_Info tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Arena_My_Info;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Arena_My_Info(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5030 reads header and Req_Rank_List, with no trailer.
				case 5030:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Rank_List tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Rank_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Rank_List(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5031 reads header and Req_Deck_Set, with no trailer.
				case 5031:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Deck_Set tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Deck_Set;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Deck_Set(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5032 reads header and Req_War_MyCharList. It opens the run of War requests, 5032
				// to 5037.
				case 5032:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_War_MyCharList tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_War_MyCharList;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_War_MyCharList(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5033 reads header and Req_War_MatchUser, with no trailer.
				case 5033:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_War_MatchUser tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_War_MatchUser;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_War_MatchUser(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5034 is three-part: header, Req_War_Start, checksum, read in that order.
				case 5034:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_War_Start tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					BrivaFen._CheckSum tmp_Checksum;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Checksum);
					__msgRmiName = RmiName_P_Req_War_Start;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + "," + tmp_Checksum.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_War_Start(remote, __msgRmiContext, tmp_Hd, tmp_req, tmp_Checksum);
					break;
				}
				// 5035 is three-part: header, Req_War_Finish, checksum, matching 5034's layout.
				case 5035:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_War_Finish tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					BrivaFen._CheckSum tmp_Checksum;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Checksum);
					__msgRmiName = RmiName_P_Req_War_Finish;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + "," + tmp_Checksum.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_War_Finish(remote, __msgRmiContext, tmp_Hd, tmp_req, tmp_Checksum);
					break;
				}
				// 5036 reads header and Req_War_Reward only. Unlike start and finish, it carries
				// no checksum.
				case 5036:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_War_Reward tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_War_Reward;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_War_Reward(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5037 reads header and Req_War_Reset, with no trailer.
				case 5037:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_War_Reset tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_War_Reset;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_War_Reset(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5038 reads header and Req_Attendance_RewardList, with no trailer.
				case 5038:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Attendance_RewardList tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Attendance_RewardList;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Attendance_RewardList(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5039 reads header and Req_Attendance_Reward_Item, with no trailer.
				case 5039:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Attendance_Reward_Item tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Attendance_Reward_Item;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Attendance_Reward_Item(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5040 reads header and Req_Explore_Farm_Start. It begins the Explore run, which
				// continues through 5045 and resumes at 5072 to 5074.
				case 5040:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Explore_Farm_Start tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Explore_Farm_Start;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Explore_Farm_Start(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5041 reads header and Req_Explore_My_Farm_State, with no trailer.
				case 5041:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Explore_My_Farm_State tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Explore_My_Farm_State;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Explore_My_Farm_State(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5042 reads header and Req_Explore_Farm_Reward, with no trailer.
				case 5042:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Explore_Farm_Reward tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Explore_Farm_Reward;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Explore_Farm_Reward(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5043 reads header and Req_Explore_Atk_Find, with no trailer.
				case 5043:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Explore_Atk_Find tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Explore_Atk_Find;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Explore_Atk_Find(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5044 is three-part: header, Req_Explore_Atk_Start, checksum.
				case 5044:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Explore_Atk_Start tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					BrivaFen._CheckSum tmp_Checksum;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Checksum);
					__msgRmiName = RmiName_P_Req_Explore_Atk_Start;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + "," + tmp_Checksum.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Explore_Atk_Start(remote, __msgRmiContext, tmp_Hd, tmp_req, tmp_Checksum);
					break;
				}
				// 5045 is three-part: header, Req_Explore_Atk_Finish, checksum, mirroring 5044.
				case 5045:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Explore_Atk_Finish tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					BrivaFen._CheckSum tmp_Checksum;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Checksum);
					__msgRmiName = RmiName_P_Req_Explore_Atk_Finish;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + "," + tmp_Checksum.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Explore_Atk_Finish(remote, __msgRmiContext, tmp_Hd, tmp_req, tmp_Checksum);
					break;
				}
				// 5046 reads header and Req_MissionList. Completing a mission is number 5047.
				case 5046:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_MissionList tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_MissionList;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_MissionList(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5047 reads header and Req_MissionComplete, with no trailer.
				case 5047:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_MissionComplete tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_MissionComplete;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_MissionComplete(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5048 reads header and Req_WeekDay_Dungeon_Info, with no trailer.
				case 5048:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_WeekDay_Dungeon_Info tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_WeekDay_Dungeon_Info;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_WeekDay_Dungeon_Info(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5049 reads header and Req_Stage, with no trailer.
				case 5049:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Stage tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Stage;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Stage(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5050 reads header and Req_VIP, with no trailer.
				case 5050:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_VIP tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_VIP;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_VIP(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5051 is three-part: header, Req_ClearTicket, checksum. It is the only trailer
				// case outside the start/finish and login pairs.
				case 5051:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_ClearTicket tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					BrivaFen._CheckSum tmp_Checksum;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Checksum);
					__msgRmiName = RmiName_P_Req_ClearTicket;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + "," + tmp_Checksum.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_ClearTicket(remote, __msgRmiContext, tmp_Hd, tmp_req, tmp_Checksum);
					break;
				}
				// 5052 reads header and Req_Navigation_Comp, with no trailer.
				case 5052:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Navigation_Comp tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Navigation_Comp;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Navigation_Comp(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5053 reads header and Req_App_Quit. Its return still flows through the warning
				// and profiling steps like any other case.
				case 5053:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_App_Quit tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_App_Quit;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_App_Quit(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5054 reads header and Req_Arena_Record, with no trailer.
				case 5054:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Arena_Record tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Arena_Record;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Arena_Record(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5055 reads header and Req_Icon_List. The matching change request is 5056.
				case 5055:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Icon_List tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Icon_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Icon_List(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5056 reads header and Req_Icon_Change, with no trailer.
				case 5056:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Icon_Change tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Icon_Change;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Icon_Change(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5057 reads header and Req_ResetEvent, with no trailer.
				case 5057:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_ResetEvent tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_ResetEvent;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_ResetEvent(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5058 reads header and Req_Friend_My_List. It opens the Friend run, 5058 to 5065.
				case 5058:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Friend_My_List tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Friend_My_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Friend_My_List(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5059 reads header and Req_Friend_Popup_List, with no trailer.
				case 5059:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Friend_Popup_List tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Friend_Popup_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Friend_Popup_List(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5060 reads header and Req_Friend_Find, with no trailer.
				case 5060:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Friend_Find tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Friend_Find;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Friend_Find(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5061 reads header and Req_Friend_Soldier_Reg, with no trailer.
				case 5061:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Friend_Soldier_Reg tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Friend_Soldier_Reg;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Friend_Soldier_Reg(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5062 reads header and Req_Friend_Management, with no trailer.
				case 5062:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Friend_Management tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Friend_Management;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Friend_Management(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5063 reads header and Req_Friend_Stamina_Send. The receiving side is 5064.
				case 5063:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Friend_Stamina_Send tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Friend_Stamina_Send;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Friend_Stamina_Send(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5064 reads header and Req_Friend_Stamina_Recv, with no trailer.
				case 5064:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Friend_Stamina_Recv tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Friend_Stamina_Recv;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Friend_Stamina_Recv(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5065 reads header and Req_Friend_Arena_Start. Unlike 5027, this start request
				// carries no checksum trailer.
				case 5065:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Friend_Arena_Start tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Friend_Arena_Start;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Friend_Arena_Start(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5066 reads header and Req_TestTower_Floor_Reset, with no trailer.
				case 5066:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_TestTower_Floor_Reset tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_TestTower_Floor_Reset;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_TestTower_Floor_Reset(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5067 reads header and Req_Spell_List. It opens the Spell run, 5067 to 5071.
				case 5067:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Spell_List tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Spell_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Spell_List(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5068 reads header and Req_Spell_Inprint, with no trailer.
				case 5068:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Spell_Inprint tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Spell_Inprint;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Spell_Inprint(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5069 reads header and Req_Spell_Train, with no trailer.
				case 5069:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Spell_Train tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Spell_Train;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Spell_Train(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5070 reads header and Req_Spell_Evolution, with no trailer.
				case 5070:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Spell_Evolution tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Spell_Evolution;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Spell_Evolution(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5071 reads header and Req_Spell_Enhance, with no trailer.
				case 5071:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Spell_Enhance tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Spell_Enhance;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Spell_Enhance(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5072 reads header and Req_Explore_Farm_Invite, extending the Explore requests
				// begun at 5040.
				case 5072:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Explore_Farm_Invite tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Explore_Farm_Invite;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Explore_Farm_Invite(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5073 reads header and Req_Explore_Invite_List, with no trailer.
				case 5073:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Explore_Invite_List tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Explore_Invite_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Explore_Invite_List(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5074 reads header and Req_Explore_Farm_Lookup, with no trailer.
				case 5074:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Explore_Farm_Lookup tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Explore_Farm_Lookup;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Explore_Farm_Lookup(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5075 reads header and Req_Ruin_My_Info. It opens the Ruin run, 5075 to 5078.
				case 5075:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Ruin_My_Info tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Ruin_My_Info;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Ruin_My_Info(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5076 is three-part: header, Req_Ruin_Attack_Start, checksum.
				case 5076:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Ruin_Attack_Start tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					BrivaFen._CheckSum tmp_Checksum;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Checksum);
					__msgRmiName = RmiName_P_Req_Ruin_Attack_Start;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + "," + tmp_Checksum.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Ruin_Attack_Start(remote, __msgRmiContext, tmp_Hd, tmp_req, tmp_Checksum);
					break;
				}
				// 5077 is three-part: header, Req_Ruin_Attack_Finish, checksum, matching 5076.
				case 5077:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Ruin_Attack_Finish tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					BrivaFen._CheckSum tmp_Checksum;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Checksum);
					__msgRmiName = RmiName_P_Req_Ruin_Attack_Finish;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + "," + tmp_Checksum.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Ruin_Attack_Finish(remote, __msgRmiContext, tmp_Hd, tmp_req, tmp_Checksum);
					break;
				}
				// 5078 reads header and Req_Ruin_Reward only, with no checksum, like the other
				// reward requests.
				case 5078:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Ruin_Reward tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Ruin_Reward;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Ruin_Reward(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5079 reads header and Req_Guild_Create. It opens the Guild run, 5079 to 5089.
				case 5079:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Guild_Create tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Guild_Create;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Guild_Create(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5080 reads header and Req_Guild_List, with no trailer.
				case 5080:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Guild_List tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Guild_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Guild_List(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5081 reads header and Req_Guild_Search, with no trailer.
				case 5081:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Guild_Search tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Guild_Search;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Guild_Search(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5082 reads header and Req_Guild_Quit, with no trailer.
				case 5082:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Guild_Quit tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Guild_Quit;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Guild_Quit(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5083 reads header and Req_Guild_My_Guild_Info, with no trailer.
				case 5083:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Guild_My_Guild_Info tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Guild_My_Guild_Info;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Guild_My_Guild_Info(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5084 reads header and Req_Guild_Manage, with no trailer.
				case 5084:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Guild_Manage tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Guild_Manage;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Guild_Manage(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5085 reads header and Req_Guild_Join, with no trailer.
				case 5085:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Guild_Join tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Guild_Join;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Guild_Join(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5086 reads header and Req_Guild_Donate, with no trailer.
				case 5086:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Guild_Donate tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Guild_Donate;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Guild_Donate(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5087 reads header and Req_Guild_Levelup, with no trailer.
				case 5087:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Guild_Levelup tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Guild_Levelup;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Guild_Levelup(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5088 reads header and Req_Guild_Log, with no trailer.
				case 5088:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Guild_Log tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Guild_Log;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Guild_Log(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5089 reads header and Req_Guild_Activity_List, with no trailer.
				case 5089:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Guild_Activity_List tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Guild_Activity_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Guild_Activity_List(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5090 reads header and Req_Member_Check, with no trailer.
				case 5090:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Member_Check tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Member_Check;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Member_Check(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5091 reads header and Req_User_Create, with no trailer.
				case 5091:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_User_Create tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_User_Create;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_User_Create(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5092 reads header and Req_Billing_Check. The receipt request that follows is
				// 5093.
				case 5092:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Billing_Check tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Billing_Check;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Billing_Check(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5093 reads header and Req_Verify_Receipt, with no trailer.
				case 5093:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Verify_Receipt tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Verify_Receipt;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Verify_Receipt(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5094 is the only case that reads no arguments at all, not even the common
				// header. The post-read check therefore sees the offset right after the message
				// number.
				case 5094:
				{
					// With no arguments to describe, the trace text stays empty even when tracing
					// is on.
					__msgRmiName = RmiName_P_Req_Ping;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = string.Empty;
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					// The ping handler takes just the sender and the context.
					__msgInvokeRet = P_Req_Ping(remote, __msgRmiContext);
					break;
				}
				// 5095 reads header and Req_Event_List. The read and reward requests are 5096 and
				// 5097.
				case 5095:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Event_List tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Event_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Event_List(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5096 reads header and Req_Event_Read, with no trailer.
				case 5096:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Event_Read tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Event_Read;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Event_Read(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5097 reads header and Req_Event_Reward, with no trailer.
				case 5097:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Event_Reward tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Event_Reward;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Event_Reward(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5098 reads header and Req_C2S_Sync, with no trailer.
				case 5098:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_C2S_Sync tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_C2S_Sync;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_C2S_Sync(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5099 reads header and Req_Arena_My_Info_Redis. This is a distinct request type
				// from 5029, with its own handler.
				case 5099:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Arena_My_Info_Redis tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Arena_My_Info_Redis;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Arena_My_Info_Redis(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5100 reads header and Req_Arena_MatchUserList_Redis. This is a distinct request
				// type from 5026, with its own handler.
				case 5100:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Arena_MatchUserList_Redis tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Arena_MatchUserList_Redis;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Arena_MatchUserList_Redis(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5101 reads header and Req_Quest_Info, with no trailer.
				case 5101:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Quest_Info tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Quest_Info;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Quest_Info(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5102 reads the common header and its own request type, with no trailer, and
				// passes both to its handler.
				case 5102:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Check_XignCode tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Check_XignCode;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Check_XignCode(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5103 reads header and Req_MainShop_List. The buy request is 5104.
				case 5103:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_MainShop_List tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_MainShop_List;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_MainShop_List(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5104 reads header and Req_MainShop_Buy, with no checksum trailer.
				case 5104:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_MainShop_Buy tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_MainShop_Buy;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_MainShop_Buy(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5105 reads header and Req_Item_Use_Only_Exp, a separate request type from the
				// one in 5023.
				case 5105:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Item_Use_Only_Exp tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Item_Use_Only_Exp;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Item_Use_Only_Exp(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5106 reads header and Req_Item_PutOn_Auto, a separate request type from the one
				// in 5011.
				case 5106:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Item_PutOn_Auto tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Item_PutOn_Auto;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Item_PutOn_Auto(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5107 reads header and Req_Coupon, with no trailer.
				case 5107:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Coupon tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Coupon;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Coupon(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5108 reads header and Req_Raid_MyInfo. It opens the Raid run, 5108 to 5110.
				case 5108:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Raid_MyInfo tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Raid_MyInfo;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Raid_MyInfo(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5109 reads header and Req_Raid_Start. Unlike the other start requests with a
				// trailer, no checksum is read here.
				case 5109:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Raid_Start tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Raid_Start;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Raid_Start(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// 5110 reads header and Req_Raid_Finish only, with no checksum. It is the highest
				// number this stub handles.
				case 5110:
				{
					BrivaFen._CommonHeader tmp_Hd;
					BrivaFen.MyMarshaler.Read(msg, out tmp_Hd);
					BrivaFen.Req_Raid_Finish tmp_req;
					BrivaFen.MyMarshaler.Read(msg, out tmp_req);
					__msgRmiName = RmiName_P_Req_Raid_Finish;
					core.PostCheckReadMessage(msg, __msgRmiName);
					if (enableNotifyCallFromStub)
						__msgText = tmp_Hd.ToString() + "," + tmp_req.ToString() + ",";
					__msgMeasuredTime = Before(__msgRmiID, __msgRmiName, __msgText, remote, hostTag);
					__msgInvokeRet = P_Req_Raid_Finish(remote, __msgRmiContext, tmp_Hd, tmp_req);
					break;
				}
				// Any number outside 5001 to 5110 reaches this branch before any argument has been
				// read.
				default:
					// Rewinding undoes the message-number read, so the next stub reads from the same place.
					msg.ReadOffset = __msgReadOffset;
					// Returning here skips everything after the switch, so no warning, no
					// after-hook and no handler runs for a foreign number.
					return false;
			}

			// A handler that returns false still counts as handled. The warning is logged, but the
			// method goes on to return true, so no other stub gets the message.
			if (!__msgInvokeRet)
				core.ShowNotImplementedRmiWarning(__msgRmiName);
			// The after-summary is raised only when profiling is on. Before raised the matching
			// before-summary under the same flag.
			if (enableStubProfiling)
			{
				// The after-summary repeats the identity fields of the before-summary and adds the
				// elapsed time.
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = __msgRmiID;
				summary.rmiName = __msgRmiName;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				// Elapsed time is the current millisecond clock minus the start from Before. For
				// example, 1012 minus 1000 gives 12 ms, which covers the handler call and the
				// warning step, but not decoding.
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __msgMeasuredTime;
				AfterRmiInvocation(summary);
			}
			// True tells the caller that this stub consumed the message, whatever the handler
			// returned.
			return true;
		}

		/// <summary>
		/// The steps between decoding and the handler call: the trace notice and the before-hook.
		/// Returns the time the handler starts.
		/// </summary>
		private long Before(Nettention.Proud.RmiID rmiID, string rmiName, string msgText, Nettention.Proud.HostID remote, object hostTag)
		{
			// The notice uses the text the case built. With tracing off, the case left the text
			// empty and no notice is sent.
			if (enableNotifyCallFromStub)
				NotifyCallFromStub(rmiID, rmiName, msgText);
			// The before-summary carries only identity fields. Timing is taken at the return
			// below, so it holds no time.
			if (enableStubProfiling)
			{
				// A new summary object is built for each call when profiling is on.
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = rmiID;
				summary.rmiName = rmiName;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}
			// The clock is read last, after both hooks, so time spent tracing and in the
			// before-hook is not counted in the handler's elapsed time. It is returned even with
			// profiling off, when the caller just ignores it.
			return Nettention.Proud.PreciseCurrentTime.GetTimeMs();
		}
	}
}
