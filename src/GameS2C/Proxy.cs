/*
 * Builds remote-call messages and sends them through the Nettention ProudNet RmiProxy base class.
 * There are 111 calls, with consecutive IDs from 6001 to 6111, and each call has two overloads:
 * one for a single HostID and one for an array of them. Every method makes a fresh Message, copies
 * the core's simple-packet mode onto it, and writes the call ID first. It then writes the payload:
 * a plain string for the chat call, the payload alone for the ping call, and a _CommonHeader
 * followed by the payload for every other call. Finally it passes the message, the matching name
 * constant and the same ID to RmiSend.
 */
namespace GameS2C {
	using Nettention.Proud;
	using BrivaFen;


	/// <summary>
	/// Generated-style proxy whose methods differ only in payload type, RmiID and name constant.
	/// The wire layout of each call is fixed by the order of its Write calls, so any change to a
	/// payload or its order must be matched by whatever reads these messages. Adding a call means
	/// adding both overloads, a unique RmiID and an RmiName constant, and keeping the list that
	/// GetRmiIDList returns in step.
	/// </summary>
	public class Proxy : RmiProxy {
		 
		/// <summary>
		/// Sends a chat text to one host as RmiID 6001. Unlike every other call here, it carries no
		/// _CommonHeader, and its string goes through Marshaler rather than MyMarshaler.
		/// </summary>
		public bool Rpy_Ntf_Chat(HostID remote, RmiContext rmiContext,string msg)
		{
			// Each call builds its own Message, so two sends never write into the same buffer.
			Message a = new Message();
			// The mode is copied from the inherited core before the first Write, so it is already
			// set for the ID and every field written after it.
			a.SimplePacketMode=core.IsSimplePacketMode();
			// The number 6001 is written into the body and also passed to RmiSend below, so both
			// must be changed together.
			RmiID rmiId=(RmiID)6001;
			// The ID is always the first field in the message, ahead of any payload.
			a.Write(rmiId);
			// The body is the ID followed by the string, e.g. [6001]["hi"], with no header between
			// them.
			Marshaler.Write(a,msg);
		
			// RmiSend takes an array of targets, so the single remote is wrapped: remote h becomes
			// c = { h }.
			HostID[] c = new HostID[1];
			c[0]=remote;
			// The bool from RmiSend is returned to the caller unchanged, and nothing is retried
			// here.
			return RmiSend(c, rmiContext, a, RmiName_Rpy_Ntf_Chat, (RmiID)6001);
		}
		/// <summary>
		/// Array form of the chat call. It builds the same 6001 message once and hands the caller's
		/// whole remotes array to RmiSend.
		/// </summary>
		public bool Rpy_Ntf_Chat(HostID[] remotes, RmiContext rmiContext,string msg)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6001;
			a.Write(rmiId);
			Marshaler.Write(a,msg);
		
			// The remotes array goes to RmiSend exactly as given, and this method neither checks
			// it for null or emptiness nor copies it.
			return RmiSend(remotes, rmiContext, a, RmiName_Rpy_Ntf_Chat, (RmiID)6001);
		}

		 
		/// <summary>
		/// Sends P_Rpy_Login (ID 6002) to one host. This is the first call with the common layout
		/// of ID, then _CommonHeader Hd, then the payload rpy.
		/// </summary>
		public bool P_Rpy_Login(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Login rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			// The value 6002 appears in both the body and the RmiSend argument, and the two must
			// stay equal.
			RmiID rmiId=(RmiID)6002;
			a.Write(rmiId);
			// Hd is written before rpy, so the body reads [6002][Hd][rpy]. Swapping these two
			// lines would change the wire layout for every reader of this call.
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			// The one host is wrapped in a one-element array, for the same reason as in the chat
			// call.
			HostID[] c = new HostID[1];
			c[0]=remote;
			// The RmiName constant goes with the ID, so the name and the number given to RmiSend
			// describe the same call.
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Login, (RmiID)6002);
		}
		/// <summary>
		/// Array overload of P_Rpy_Login. It builds the 6002 body, [ID][Hd][rpy], once and passes
		/// the caller's remotes array through without checks.
		/// </summary>
		public bool P_Rpy_Login(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Login rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6002;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Login, (RmiID)6002);
		}

		 
		/// <summary>
		/// P_Rpy_Card_List to one host: ID 6003, then Hd, then the Rpy_Card_List payload, with the
		/// host wrapped in a one-element array.
		/// </summary>
		public bool P_Rpy_Card_List(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Card_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6003;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Card_List, (RmiID)6003);
		}
		/// <summary>
		/// Multi-host P_Rpy_Card_List. It writes the same 6003 message once and hands it to RmiSend
		/// with the given remotes array.
		/// </summary>
		public bool P_Rpy_Card_List(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Card_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6003;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Card_List, (RmiID)6003);
		}

		 
		/// <summary>
		/// Sends Rpy_Game_Start as ID 6004 to a single host, with the body laid out as ID, header,
		/// payload.
		/// </summary>
		public bool P_Rpy_Game_Start(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Game_Start rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6004;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Game_Start, (RmiID)6004);
		}
		/// <summary>
		/// Array form of P_Rpy_Game_Start. It has the identical 6004 layout, and all listed hosts
		/// share one built message.
		/// </summary>
		public bool P_Rpy_Game_Start(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Game_Start rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6004;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Game_Start, (RmiID)6004);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_Game_Success, ID 6005. The header precedes the Rpy_Game_Success
		/// payload, the same as in the login call.
		/// </summary>
		public bool P_Rpy_Game_Success(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Game_Success rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6005;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Game_Success, (RmiID)6005);
		}
		/// <summary>
		/// Sends the 6005 P_Rpy_Game_Success message once to every HostID in remotes, as given by
		/// the caller.
		/// </summary>
		public bool P_Rpy_Game_Success(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Game_Success rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6005;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Game_Success, (RmiID)6005);
		}

		 
		/// <summary>
		/// P_Rpy_Game_Failure for one host, ID 6006. It has the same field order as its success
		/// counterpart but a different ID and payload type.
		/// </summary>
		public bool P_Rpy_Game_Failure(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Game_Failure rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6006;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Game_Failure, (RmiID)6006);
		}
		/// <summary>
		/// Array overload of P_Rpy_Game_Failure. It builds the 6006 body once and passes remotes
		/// through unchanged.
		/// </summary>
		public bool P_Rpy_Game_Failure(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Game_Failure rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6006;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Game_Failure, (RmiID)6006);
		}

		 
		/// <summary>
		/// One-host P_Ntf_TimeStamp_Rpy_Temp, ID 6007. Despite the different prefix in its name, it
		/// uses the same header-then-payload layout.
		/// </summary>
		public bool P_Ntf_TimeStamp_Rpy_Temp(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Ntf_TimeStamp_Rpy_Temp rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6007;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Ntf_TimeStamp_Rpy_Temp, (RmiID)6007);
		}
		/// <summary>
		/// Multi-host form of P_Ntf_TimeStamp_Rpy_Temp. Its 6007 message is built once for the
		/// whole remotes array.
		/// </summary>
		public bool P_Ntf_TimeStamp_Rpy_Temp(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Ntf_TimeStamp_Rpy_Temp rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6007;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Ntf_TimeStamp_Rpy_Temp, (RmiID)6007);
		}

		 
		/// <summary>
		/// P_Ntf_Notice to a single host as ID 6008: the ID, the _CommonHeader, then the Ntf_Notice
		/// payload.
		/// </summary>
		public bool P_Ntf_Notice(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Ntf_Notice rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6008;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Ntf_Notice, (RmiID)6008);
		}
		/// <summary>
		/// Sends the 6008 P_Ntf_Notice message to the caller's array of hosts through one RmiSend
		/// call.
		/// </summary>
		public bool P_Ntf_Notice(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Ntf_Notice rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6008;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Ntf_Notice, (RmiID)6008);
		}

		 
		/// <summary>
		/// P_Rpy_Cheat for one host, ID 6009. Its body is written in the usual order of ID, Hd,
		/// rpy.
		/// </summary>
		public bool P_Rpy_Cheat(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Cheat rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6009;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Cheat, (RmiID)6009);
		}
		/// <summary>
		/// Array form of P_Rpy_Cheat. The same 6009 bytes go to every HostID the caller lists.
		/// </summary>
		public bool P_Rpy_Cheat(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Cheat rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6009;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Cheat, (RmiID)6009);
		}

		 
		/// <summary>
		/// Sends Rpy_Inventory as ID 6010 to one host, wrapping that host into a one-element target
		/// array.
		/// </summary>
		public bool P_Rpy_Inventory(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Inventory rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6010;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Inventory, (RmiID)6010);
		}
		/// <summary>
		/// Multi-host P_Rpy_Inventory. It builds one 6010 message and passes the remotes array to
		/// RmiSend as is.
		/// </summary>
		public bool P_Rpy_Inventory(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Inventory rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6010;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Inventory, (RmiID)6010);
		}

		 
		/// <summary>
		/// P_Rpy_Item_PutOn to a single host as ID 6011, with the header before the payload.
		/// </summary>
		public bool P_Rpy_Item_PutOn(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Item_PutOn rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6011;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Item_PutOn, (RmiID)6011);
		}
		/// <summary>
		/// Array overload of P_Rpy_Item_PutOn. It uses the identical 6011 layout for all given
		/// hosts.
		/// </summary>
		public bool P_Rpy_Item_PutOn(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Item_PutOn rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6011;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Item_PutOn, (RmiID)6011);
		}

		 
		/// <summary>
		/// One-host P_Rpy_Card_Enhance, ID 6012. Its fields are the ID, the _CommonHeader and the
		/// Rpy_Card_Enhance body.
		/// </summary>
		public bool P_Rpy_Card_Enhance(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Card_Enhance rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6012;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Card_Enhance, (RmiID)6012);
		}
		/// <summary>
		/// Sends the 6012 P_Rpy_Card_Enhance message once to the caller's remotes array.
		/// </summary>
		public bool P_Rpy_Card_Enhance(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Card_Enhance rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6012;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Card_Enhance, (RmiID)6012);
		}

		 
		/// <summary>
		/// P_Rpy_Card_Evolution for one host, ID 6013, following the same three-field order as the
		/// other card calls.
		/// </summary>
		public bool P_Rpy_Card_Evolution(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Card_Evolution rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6013;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Card_Evolution, (RmiID)6013);
		}
		/// <summary>
		/// Array form of P_Rpy_Card_Evolution. It builds the 6013 body once and does not check
		/// remotes.
		/// </summary>
		public bool P_Rpy_Card_Evolution(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Card_Evolution rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6013;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Card_Evolution, (RmiID)6013);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_Item_Combine, ID 6014, with the host wrapped in a one-element array.
		/// </summary>
		public bool P_Rpy_Item_Combine(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Item_Combine rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6014;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Item_Combine, (RmiID)6014);
		}
		/// <summary>
		/// Multi-host P_Rpy_Item_Combine. All listed hosts are handed the same 6014 message.
		/// </summary>
		public bool P_Rpy_Item_Combine(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Item_Combine rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6014;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Item_Combine, (RmiID)6014);
		}

		 
		/// <summary>
		/// Sends Rpy_Char_SkillUp as ID 6015 to one host: the ID, then Hd, then rpy.
		/// </summary>
		public bool P_Rpy_Char_SkillUp(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Char_SkillUp rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6015;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Char_SkillUp, (RmiID)6015);
		}
		/// <summary>
		/// Array overload of P_Rpy_Char_SkillUp. It uses the same 6015 body, and remotes goes to
		/// RmiSend unchanged.
		/// </summary>
		public bool P_Rpy_Char_SkillUp(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Char_SkillUp rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6015;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Char_SkillUp, (RmiID)6015);
		}

		 
		/// <summary>
		/// P_Rpy_Artifact_Enhance to one host, ID 6016, serialized with MyMarshaler like every
		/// other headered call.
		/// </summary>
		public bool P_Rpy_Artifact_Enhance(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Artifact_Enhance rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6016;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Artifact_Enhance, (RmiID)6016);
		}
		/// <summary>
		/// Multi-host form of P_Rpy_Artifact_Enhance. It builds one 6016 message for the whole
		/// array.
		/// </summary>
		public bool P_Rpy_Artifact_Enhance(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Artifact_Enhance rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6016;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Artifact_Enhance, (RmiID)6016);
		}

		 
		/// <summary>
		/// One-host P_Rpy_MarketList, ID 6017. The header comes before the Rpy_MarketList payload.
		/// </summary>
		public bool P_Rpy_MarketList(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_MarketList rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6017;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_MarketList, (RmiID)6017);
		}
		/// <summary>
		/// Sends the 6017 P_Rpy_MarketList message through a single RmiSend call to all given
		/// hosts.
		/// </summary>
		public bool P_Rpy_MarketList(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_MarketList rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6017;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_MarketList, (RmiID)6017);
		}

		 
		/// <summary>
		/// P_Rpy_Market_Buy for a single host as ID 6018, using the standard ID, header, payload
		/// order.
		/// </summary>
		public bool P_Rpy_Market_Buy(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Market_Buy rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6018;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Market_Buy, (RmiID)6018);
		}
		/// <summary>
		/// Array form of P_Rpy_Market_Buy. It has the identical 6018 layout for every host in
		/// remotes.
		/// </summary>
		public bool P_Rpy_Market_Buy(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Market_Buy rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6018;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Market_Buy, (RmiID)6018);
		}

		 
		/// <summary>
		/// Sends Rpy_MailList as ID 6019 to one host, putting the host into a one-element array
		/// first.
		/// </summary>
		public bool P_Rpy_MailList(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_MailList rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6019;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_MailList, (RmiID)6019);
		}
		/// <summary>
		/// Multi-host P_Rpy_MailList. It builds the 6019 body once and passes the caller's array as
		/// given.
		/// </summary>
		public bool P_Rpy_MailList(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_MailList rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6019;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_MailList, (RmiID)6019);
		}

		 
		/// <summary>
		/// P_Rpy_Mail_Read to one host, ID 6020. Its fields are written in the order ID, Hd, rpy.
		/// </summary>
		public bool P_Rpy_Mail_Read(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Mail_Read rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6020;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Mail_Read, (RmiID)6020);
		}
		/// <summary>
		/// Array overload of P_Rpy_Mail_Read. The same 6020 bytes are handed to RmiSend with
		/// remotes.
		/// </summary>
		public bool P_Rpy_Mail_Read(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Mail_Read rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6020;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Mail_Read, (RmiID)6020);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_Mail_Take, ID 6021, which differs from the mail-read call only in ID
		/// and payload type.
		/// </summary>
		public bool P_Rpy_Mail_Take(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Mail_Take rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6021;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Mail_Take, (RmiID)6021);
		}
		/// <summary>
		/// Multi-host P_Rpy_Mail_Take. It builds one 6021 message and performs no check on remotes.
		/// </summary>
		public bool P_Rpy_Mail_Take(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Mail_Take rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6021;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Mail_Take, (RmiID)6021);
		}

		 
		/// <summary>
		/// P_Rpy_Mail_Take_All for one host as ID 6022, with the header first and then the
		/// Rpy_Mail_Take_All payload.
		/// </summary>
		public bool P_Rpy_Mail_Take_All(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Mail_Take_All rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6022;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Mail_Take_All, (RmiID)6022);
		}
		/// <summary>
		/// Sends the 6022 P_Rpy_Mail_Take_All message once to the caller's array of hosts.
		/// </summary>
		public bool P_Rpy_Mail_Take_All(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Mail_Take_All rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6022;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Mail_Take_All, (RmiID)6022);
		}

		 
		/// <summary>
		/// One-host P_Rpy_Item_Use, ID 6023, in the usual three-field layout.
		/// </summary>
		public bool P_Rpy_Item_Use(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Item_Use rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6023;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Item_Use, (RmiID)6023);
		}
		/// <summary>
		/// Array form of P_Rpy_Item_Use. It uses the same 6023 body, and remotes is passed through
		/// unchanged.
		/// </summary>
		public bool P_Rpy_Item_Use(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Item_Use rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6023;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Item_Use, (RmiID)6023);
		}

		 
		/// <summary>
		/// P_Rpy_Item_Sell to a single host, ID 6024, with the remote wrapped in a one-element
		/// array.
		/// </summary>
		public bool P_Rpy_Item_Sell(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Item_Sell rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6024;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Item_Sell, (RmiID)6024);
		}
		/// <summary>
		/// Multi-host P_Rpy_Item_Sell. All listed hosts share one 6024 message.
		/// </summary>
		public bool P_Rpy_Item_Sell(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Item_Sell rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6024;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Item_Sell, (RmiID)6024);
		}

		 
		/// <summary>
		/// Sends Rpy_Market_Refresh as ID 6025 to one host: the ID, then the header, then the
		/// payload.
		/// </summary>
		public bool P_Rpy_Market_Refresh(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Market_Refresh rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6025;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Market_Refresh, (RmiID)6025);
		}
		/// <summary>
		/// Array overload of P_Rpy_Market_Refresh. It builds the 6025 body once for the whole
		/// remotes array.
		/// </summary>
		public bool P_Rpy_Market_Refresh(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Market_Refresh rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6025;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Market_Refresh, (RmiID)6025);
		}

		 
		/// <summary>
		/// P_Rpy_Arena_MatchUserList for one host, ID 6026. A separate call with ID 6100 sends the
		/// _Redis variant of this payload.
		/// </summary>
		public bool P_Rpy_Arena_MatchUserList(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Arena_MatchUserList rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6026;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Arena_MatchUserList, (RmiID)6026);
		}
		/// <summary>
		/// Multi-host P_Rpy_Arena_MatchUserList. It uses the identical 6026 layout and passes
		/// remotes as given.
		/// </summary>
		public bool P_Rpy_Arena_MatchUserList(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Arena_MatchUserList rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6026;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Arena_MatchUserList, (RmiID)6026);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_Arena_Start, ID 6027, with the header before the Rpy_Arena_Start
		/// payload.
		/// </summary>
		public bool P_Rpy_Arena_Start(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Arena_Start rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6027;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Arena_Start, (RmiID)6027);
		}
		/// <summary>
		/// Array form of P_Rpy_Arena_Start. It builds one 6027 message and hands the caller's array
		/// to RmiSend.
		/// </summary>
		public bool P_Rpy_Arena_Start(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Arena_Start rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6027;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Arena_Start, (RmiID)6027);
		}

		 
		/// <summary>
		/// P_Rpy_Arena_Finish to one host as ID 6028, following the same field order as the arena
		/// start call.
		/// </summary>
		public bool P_Rpy_Arena_Finish(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Arena_Finish rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6028;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Arena_Finish, (RmiID)6028);
		}
		/// <summary>
		/// Sends the 6028 P_Rpy_Arena_Finish message once to every HostID in remotes.
		/// </summary>
		public bool P_Rpy_Arena_Finish(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Arena_Finish rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6028;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Arena_Finish, (RmiID)6028);
		}

		 
		/// <summary>
		/// One-host P_Rpy_Arena_My_Info, ID 6029. A separate call with ID 6099 carries the _Redis
		/// variant of this payload.
		/// </summary>
		public bool P_Rpy_Arena_My_Info(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Arena_My_Info rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6029;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Arena_My_Info, (RmiID)6029);
		}
		/// <summary>
		/// Multi-host P_Rpy_Arena_My_Info. It builds the 6029 body once and leaves remotes
		/// unchecked.
		/// </summary>
		public bool P_Rpy_Arena_My_Info(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Arena_My_Info rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6029;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Arena_My_Info, (RmiID)6029);
		}

		 
		/// <summary>
		/// P_Rpy_Rank_List for a single host, ID 6030, written as ID, Hd, rpy.
		/// </summary>
		public bool P_Rpy_Rank_List(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Rank_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6030;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Rank_List, (RmiID)6030);
		}
		/// <summary>
		/// Array overload of P_Rpy_Rank_List. The same 6030 message goes to all given hosts.
		/// </summary>
		public bool P_Rpy_Rank_List(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Rank_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6030;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Rank_List, (RmiID)6030);
		}

		 
		/// <summary>
		/// Sends Rpy_Deck_Set as ID 6031 to one host, wrapping it into a one-element array for
		/// RmiSend.
		/// </summary>
		public bool P_Rpy_Deck_Set(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Deck_Set rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6031;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Deck_Set, (RmiID)6031);
		}
		/// <summary>
		/// Multi-host P_Rpy_Deck_Set. It builds one 6031 message and passes remotes unchanged.
		/// </summary>
		public bool P_Rpy_Deck_Set(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Deck_Set rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6031;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Deck_Set, (RmiID)6031);
		}

		 
		/// <summary>
		/// P_Rpy_War_MyCharList to one host, ID 6032, the first of the consecutive War calls that
		/// run through 6037.
		/// </summary>
		public bool P_Rpy_War_MyCharList(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_War_MyCharList rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6032;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_War_MyCharList, (RmiID)6032);
		}
		/// <summary>
		/// Array form of P_Rpy_War_MyCharList. It uses the identical 6032 layout for the caller's
		/// hosts.
		/// </summary>
		public bool P_Rpy_War_MyCharList(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_War_MyCharList rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6032;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_War_MyCharList, (RmiID)6032);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_War_MatchUser, ID 6033, with the header written before the payload.
		/// </summary>
		public bool P_Rpy_War_MatchUser(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_War_MatchUser rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6033;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_War_MatchUser, (RmiID)6033);
		}
		/// <summary>
		/// Multi-host P_Rpy_War_MatchUser. It builds the 6033 body once and hands the whole array
		/// to RmiSend.
		/// </summary>
		public bool P_Rpy_War_MatchUser(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_War_MatchUser rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6033;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_War_MatchUser, (RmiID)6033);
		}

		 
		/// <summary>
		/// P_Rpy_War_Start for one host as ID 6034, in the standard three-field order.
		/// </summary>
		public bool P_Rpy_War_Start(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_War_Start rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6034;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_War_Start, (RmiID)6034);
		}
		/// <summary>
		/// Sends the 6034 P_Rpy_War_Start message through one RmiSend call to all listed hosts.
		/// </summary>
		public bool P_Rpy_War_Start(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_War_Start rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6034;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_War_Start, (RmiID)6034);
		}

		 
		/// <summary>
		/// One-host P_Rpy_War_Finish, ID 6035, with the single target put into a one-element array.
		/// </summary>
		public bool P_Rpy_War_Finish(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_War_Finish rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6035;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_War_Finish, (RmiID)6035);
		}
		/// <summary>
		/// Array overload of P_Rpy_War_Finish. It has the same 6035 bytes, and remotes is passed as
		/// is.
		/// </summary>
		public bool P_Rpy_War_Finish(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_War_Finish rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6035;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_War_Finish, (RmiID)6035);
		}

		 
		/// <summary>
		/// P_Rpy_War_Reward to a single host, ID 6036: the ID, then _CommonHeader, then
		/// Rpy_War_Reward.
		/// </summary>
		public bool P_Rpy_War_Reward(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_War_Reward rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6036;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_War_Reward, (RmiID)6036);
		}
		/// <summary>
		/// Multi-host P_Rpy_War_Reward. It builds one 6036 message for every HostID in the array.
		/// </summary>
		public bool P_Rpy_War_Reward(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_War_Reward rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6036;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_War_Reward, (RmiID)6036);
		}

		 
		/// <summary>
		/// Sends Rpy_War_Reset as ID 6037 to one host. This is the last of the consecutive War IDs.
		/// </summary>
		public bool P_Rpy_War_Reset(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_War_Reset rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6037;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_War_Reset, (RmiID)6037);
		}
		/// <summary>
		/// Array form of P_Rpy_War_Reset. It builds the 6037 body once and does not check remotes.
		/// </summary>
		public bool P_Rpy_War_Reset(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_War_Reset rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6037;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_War_Reset, (RmiID)6037);
		}

		 
		/// <summary>
		/// P_Rpy_Attendance_RewardList for one host, ID 6038, written as ID, Hd, rpy.
		/// </summary>
		public bool P_Rpy_Attendance_RewardList(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Attendance_RewardList rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6038;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Attendance_RewardList, (RmiID)6038);
		}
		/// <summary>
		/// Multi-host P_Rpy_Attendance_RewardList. The same 6038 message is handed to RmiSend with
		/// remotes.
		/// </summary>
		public bool P_Rpy_Attendance_RewardList(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Attendance_RewardList rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6038;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Attendance_RewardList, (RmiID)6038);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_Attendance_Reward_Item, ID 6039, with the header ahead of the payload.
		/// </summary>
		public bool P_Rpy_Attendance_Reward_Item(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Attendance_Reward_Item rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6039;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Attendance_Reward_Item, (RmiID)6039);
		}
		/// <summary>
		/// Array overload of P_Rpy_Attendance_Reward_Item. It builds one 6039 message and passes
		/// the caller's array through.
		/// </summary>
		public bool P_Rpy_Attendance_Reward_Item(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Attendance_Reward_Item rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6039;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Attendance_Reward_Item, (RmiID)6039);
		}

		 
		/// <summary>
		/// P_Rpy_Explore_Farm_Start to one host as ID 6040. The Explore calls span IDs 6040 to 6045
		/// and 6072 to 6074.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Start(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_Farm_Start rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6040;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Explore_Farm_Start, (RmiID)6040);
		}
		/// <summary>
		/// Multi-host P_Rpy_Explore_Farm_Start. It uses the identical 6040 layout for all listed
		/// hosts.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Start(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_Farm_Start rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6040;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Explore_Farm_Start, (RmiID)6040);
		}

		 
		/// <summary>
		/// One-host P_Rpy_Explore_My_Farm_State, ID 6041, wrapping the remote into a one-element
		/// array.
		/// </summary>
		public bool P_Rpy_Explore_My_Farm_State(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_My_Farm_State rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6041;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Explore_My_Farm_State, (RmiID)6041);
		}
		/// <summary>
		/// Sends the 6041 P_Rpy_Explore_My_Farm_State message once to the given remotes.
		/// </summary>
		public bool P_Rpy_Explore_My_Farm_State(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_My_Farm_State rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6041;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Explore_My_Farm_State, (RmiID)6041);
		}

		 
		/// <summary>
		/// P_Rpy_Explore_Farm_Reward for a single host, ID 6042, in the order ID, header, payload.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Reward(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_Farm_Reward rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6042;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Explore_Farm_Reward, (RmiID)6042);
		}
		/// <summary>
		/// Array form of P_Rpy_Explore_Farm_Reward. It builds the 6042 body once and leaves remotes
		/// unchecked.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Reward(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_Farm_Reward rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6042;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Explore_Farm_Reward, (RmiID)6042);
		}

		 
		/// <summary>
		/// Sends Rpy_Explore_Atk_Find as ID 6043 to one host, following the same layout as the farm
		/// calls.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Find(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_Atk_Find rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6043;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Explore_Atk_Find, (RmiID)6043);
		}
		/// <summary>
		/// Multi-host P_Rpy_Explore_Atk_Find. All hosts in the array get the single 6043 message.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Find(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_Atk_Find rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6043;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Explore_Atk_Find, (RmiID)6043);
		}

		 
		/// <summary>
		/// P_Rpy_Explore_Atk_Start to one host, ID 6044, with Hd written before rpy.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Start(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_Atk_Start rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6044;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Explore_Atk_Start, (RmiID)6044);
		}
		/// <summary>
		/// Array overload of P_Rpy_Explore_Atk_Start. It builds one 6044 message and passes remotes
		/// as given.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Start(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_Atk_Start rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6044;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Explore_Atk_Start, (RmiID)6044);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_Explore_Atk_Finish, ID 6045, which closes the first run of Explore
		/// IDs.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Finish(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_Atk_Finish rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6045;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Explore_Atk_Finish, (RmiID)6045);
		}
		/// <summary>
		/// Multi-host P_Rpy_Explore_Atk_Finish. It uses the same 6045 body and one RmiSend call.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Finish(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_Atk_Finish rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6045;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Explore_Atk_Finish, (RmiID)6045);
		}

		 
		/// <summary>
		/// P_Rpy_MissionList for one host as ID 6046, written as ID, then _CommonHeader, then the
		/// list payload.
		/// </summary>
		public bool P_Rpy_MissionList(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_MissionList rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6046;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_MissionList, (RmiID)6046);
		}
		/// <summary>
		/// Array form of P_Rpy_MissionList. It builds the 6046 message once for the caller's hosts.
		/// </summary>
		public bool P_Rpy_MissionList(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_MissionList rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6046;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_MissionList, (RmiID)6046);
		}

		 
		/// <summary>
		/// One-host P_Rpy_MissionComplete, ID 6047. A separate call with ID 6107 sends
		/// Ntf_Mission_Complete_Popup.
		/// </summary>
		public bool P_Rpy_MissionComplete(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_MissionComplete rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6047;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_MissionComplete, (RmiID)6047);
		}
		/// <summary>
		/// Sends the 6047 P_Rpy_MissionComplete message to every HostID in remotes.
		/// </summary>
		public bool P_Rpy_MissionComplete(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_MissionComplete rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6047;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_MissionComplete, (RmiID)6047);
		}

		 
		/// <summary>
		/// P_Rpy_WeekDay_Dungeon_Info to a single host, ID 6048, with the one target wrapped in an
		/// array.
		/// </summary>
		public bool P_Rpy_WeekDay_Dungeon_Info(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_WeekDay_Dungeon_Info rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6048;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_WeekDay_Dungeon_Info, (RmiID)6048);
		}
		/// <summary>
		/// Multi-host P_Rpy_WeekDay_Dungeon_Info. It has the identical 6048 layout and passes
		/// remotes unchanged.
		/// </summary>
		public bool P_Rpy_WeekDay_Dungeon_Info(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_WeekDay_Dungeon_Info rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6048;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_WeekDay_Dungeon_Info, (RmiID)6048);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_Stage, ID 6049, in the standard header-then-payload order.
		/// </summary>
		public bool P_Rpy_Stage(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Stage rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6049;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Stage, (RmiID)6049);
		}
		/// <summary>
		/// Array overload of P_Rpy_Stage. It builds one 6049 message and hands it to RmiSend with
		/// the array.
		/// </summary>
		public bool P_Rpy_Stage(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Stage rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6049;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Stage, (RmiID)6049);
		}

		 
		/// <summary>
		/// Sends Rpy_VIP as ID 6050 to one host: the ID, then Hd, then rpy.
		/// </summary>
		public bool P_Rpy_VIP(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_VIP rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6050;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_VIP, (RmiID)6050);
		}
		/// <summary>
		/// Multi-host P_Rpy_VIP. It builds the 6050 body once and does not check remotes.
		/// </summary>
		public bool P_Rpy_VIP(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_VIP rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6050;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_VIP, (RmiID)6050);
		}

		 
		/// <summary>
		/// P_Rpy_ClearTicket for one host, ID 6051, putting the remote into a one-element array.
		/// </summary>
		public bool P_Rpy_ClearTicket(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_ClearTicket rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6051;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_ClearTicket, (RmiID)6051);
		}
		/// <summary>
		/// Array form of P_Rpy_ClearTicket. The same 6051 bytes go to all listed hosts.
		/// </summary>
		public bool P_Rpy_ClearTicket(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_ClearTicket rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6051;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_ClearTicket, (RmiID)6051);
		}

		 
		/// <summary>
		/// One-host P_Rpy_Navigation_Comp, ID 6052, with the header written ahead of the payload.
		/// </summary>
		public bool P_Rpy_Navigation_Comp(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Navigation_Comp rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6052;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Navigation_Comp, (RmiID)6052);
		}
		/// <summary>
		/// Multi-host P_Rpy_Navigation_Comp. It builds one 6052 message and passes the caller's
		/// array as is.
		/// </summary>
		public bool P_Rpy_Navigation_Comp(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Navigation_Comp rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6052;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Navigation_Comp, (RmiID)6052);
		}

		 
		/// <summary>
		/// P_Rpy_App_Quit to a single host as ID 6053, in the usual three-field order.
		/// </summary>
		public bool P_Rpy_App_Quit(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_App_Quit rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6053;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_App_Quit, (RmiID)6053);
		}
		/// <summary>
		/// Sends the 6053 P_Rpy_App_Quit message once through RmiSend to the given remotes.
		/// </summary>
		public bool P_Rpy_App_Quit(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_App_Quit rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6053;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_App_Quit, (RmiID)6053);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_Arena_Record, ID 6054. It shares the layout of the other arena calls
		/// but has its own ID.
		/// </summary>
		public bool P_Rpy_Arena_Record(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Arena_Record rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6054;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Arena_Record, (RmiID)6054);
		}
		/// <summary>
		/// Array overload of P_Rpy_Arena_Record. It builds the 6054 body once for all hosts in
		/// remotes.
		/// </summary>
		public bool P_Rpy_Arena_Record(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Arena_Record rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6054;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Arena_Record, (RmiID)6054);
		}

		 
		/// <summary>
		/// P_Rpy_Icon_List for one host, ID 6055, written as ID, header, payload.
		/// </summary>
		public bool P_Rpy_Icon_List(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Icon_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6055;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Icon_List, (RmiID)6055);
		}
		/// <summary>
		/// Multi-host P_Rpy_Icon_List. It uses the same 6055 message and does not check remotes.
		/// </summary>
		public bool P_Rpy_Icon_List(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Icon_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6055;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Icon_List, (RmiID)6055);
		}

		 
		/// <summary>
		/// Sends Rpy_Icon_Change as ID 6056 to one host, wrapping it into a one-element target
		/// array.
		/// </summary>
		public bool P_Rpy_Icon_Change(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Icon_Change rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6056;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Icon_Change, (RmiID)6056);
		}
		/// <summary>
		/// Array form of P_Rpy_Icon_Change. It builds one 6056 message for the caller's array.
		/// </summary>
		public bool P_Rpy_Icon_Change(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Icon_Change rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6056;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Icon_Change, (RmiID)6056);
		}

		 
		/// <summary>
		/// One-host P_Rpy_ResetEvent, ID 6057, with Hd serialized before rpy.
		/// </summary>
		public bool P_Rpy_ResetEvent(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_ResetEvent rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6057;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_ResetEvent, (RmiID)6057);
		}
		/// <summary>
		/// Multi-host P_Rpy_ResetEvent. It hands the identical 6057 body to RmiSend with remotes
		/// unchanged.
		/// </summary>
		public bool P_Rpy_ResetEvent(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_ResetEvent rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6057;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_ResetEvent, (RmiID)6057);
		}

		 
		/// <summary>
		/// P_Rpy_Friend_My_List to a single host, ID 6058. This is the first of the Friend calls,
		/// which run through 6065.
		/// </summary>
		public bool P_Rpy_Friend_My_List(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Friend_My_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6058;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Friend_My_List, (RmiID)6058);
		}
		/// <summary>
		/// Array overload of P_Rpy_Friend_My_List. It builds one 6058 message for every listed
		/// host.
		/// </summary>
		public bool P_Rpy_Friend_My_List(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Friend_My_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6058;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Friend_My_List, (RmiID)6058);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_Friend_Popup_List, ID 6059, in the standard order of ID, header,
		/// payload.
		/// </summary>
		public bool P_Rpy_Friend_Popup_List(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Friend_Popup_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6059;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Friend_Popup_List, (RmiID)6059);
		}
		/// <summary>
		/// Sends the 6059 P_Rpy_Friend_Popup_List message once to the caller's remotes.
		/// </summary>
		public bool P_Rpy_Friend_Popup_List(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Friend_Popup_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6059;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Friend_Popup_List, (RmiID)6059);
		}

		 
		/// <summary>
		/// P_Rpy_Friend_Find for one host as ID 6060, putting the remote into a one-element array.
		/// </summary>
		public bool P_Rpy_Friend_Find(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Friend_Find rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6060;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Friend_Find, (RmiID)6060);
		}
		/// <summary>
		/// Multi-host P_Rpy_Friend_Find. It uses the same 6060 layout and passes remotes through.
		/// </summary>
		public bool P_Rpy_Friend_Find(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Friend_Find rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6060;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Friend_Find, (RmiID)6060);
		}

		 
		/// <summary>
		/// One-host P_Rpy_Friend_Soldier_Reg, ID 6061, with the header written first and then the
		/// payload.
		/// </summary>
		public bool P_Rpy_Friend_Soldier_Reg(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Friend_Soldier_Reg rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6061;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Friend_Soldier_Reg, (RmiID)6061);
		}
		/// <summary>
		/// Array form of P_Rpy_Friend_Soldier_Reg. It builds the 6061 body once and does not check
		/// remotes.
		/// </summary>
		public bool P_Rpy_Friend_Soldier_Reg(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Friend_Soldier_Reg rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6061;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Friend_Soldier_Reg, (RmiID)6061);
		}

		 
		/// <summary>
		/// Sends Rpy_Friend_Management as ID 6062 to a single host: the ID, then Hd, then rpy.
		/// </summary>
		public bool P_Rpy_Friend_Management(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Friend_Management rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6062;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Friend_Management, (RmiID)6062);
		}
		/// <summary>
		/// Multi-host P_Rpy_Friend_Management. All hosts in the array are given one 6062 message.
		/// </summary>
		public bool P_Rpy_Friend_Management(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Friend_Management rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6062;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Friend_Management, (RmiID)6062);
		}

		 
		/// <summary>
		/// P_Rpy_Friend_Stamina_Send to one host, ID 6063. It is paired by name with the receive
		/// call at 6064.
		/// </summary>
		public bool P_Rpy_Friend_Stamina_Send(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Friend_Stamina_Send rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6063;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Friend_Stamina_Send, (RmiID)6063);
		}
		/// <summary>
		/// Array overload of P_Rpy_Friend_Stamina_Send. It builds the same 6063 body and passes
		/// remotes unchanged.
		/// </summary>
		public bool P_Rpy_Friend_Stamina_Send(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Friend_Stamina_Send rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6063;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Friend_Stamina_Send, (RmiID)6063);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_Friend_Stamina_Recv, ID 6064, with the same field order as the send
		/// call.
		/// </summary>
		public bool P_Rpy_Friend_Stamina_Recv(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Friend_Stamina_Recv rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6064;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Friend_Stamina_Recv, (RmiID)6064);
		}
		/// <summary>
		/// Multi-host P_Rpy_Friend_Stamina_Recv. It builds one 6064 message for the caller's array.
		/// </summary>
		public bool P_Rpy_Friend_Stamina_Recv(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Friend_Stamina_Recv rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6064;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Friend_Stamina_Recv, (RmiID)6064);
		}

		 
		/// <summary>
		/// P_Rpy_Friend_Arena_Start for one host as ID 6065, which is distinct from the arena start
		/// call at 6027.
		/// </summary>
		public bool P_Rpy_Friend_Arena_Start(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Friend_Arena_Start rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6065;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Friend_Arena_Start, (RmiID)6065);
		}
		/// <summary>
		/// Array form of P_Rpy_Friend_Arena_Start. It hands the 6065 message to RmiSend with the
		/// whole remotes array.
		/// </summary>
		public bool P_Rpy_Friend_Arena_Start(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Friend_Arena_Start rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6065;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Friend_Arena_Start, (RmiID)6065);
		}

		 
		/// <summary>
		/// Sends Rpy_TestTower_Floor_Reset as ID 6066 to one host, in the order ID, header,
		/// payload.
		/// </summary>
		public bool P_Rpy_TestTower_Floor_Reset(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_TestTower_Floor_Reset rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6066;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_TestTower_Floor_Reset, (RmiID)6066);
		}
		/// <summary>
		/// Multi-host P_Rpy_TestTower_Floor_Reset. It builds the 6066 body once and does not check
		/// remotes.
		/// </summary>
		public bool P_Rpy_TestTower_Floor_Reset(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_TestTower_Floor_Reset rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6066;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_TestTower_Floor_Reset, (RmiID)6066);
		}

		 
		/// <summary>
		/// One-host P_Rpy_Spell_List, ID 6067. This is the first of the Spell calls, which span
		/// 6067 to 6071.
		/// </summary>
		public bool P_Rpy_Spell_List(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Spell_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6067;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Spell_List, (RmiID)6067);
		}
		/// <summary>
		/// Array overload of P_Rpy_Spell_List. The same 6067 message goes to all listed hosts.
		/// </summary>
		public bool P_Rpy_Spell_List(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Spell_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6067;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Spell_List, (RmiID)6067);
		}

		 
		/// <summary>
		/// P_Rpy_Spell_Inprint to a single host, ID 6068, with the target wrapped in a one-element
		/// array.
		/// </summary>
		public bool P_Rpy_Spell_Inprint(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Spell_Inprint rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6068;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Spell_Inprint, (RmiID)6068);
		}
		/// <summary>
		/// Multi-host P_Rpy_Spell_Inprint. It builds one 6068 message and passes the caller's array
		/// as given.
		/// </summary>
		public bool P_Rpy_Spell_Inprint(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Spell_Inprint rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6068;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Spell_Inprint, (RmiID)6068);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_Spell_Train, ID 6069, with the header written before the
		/// Rpy_Spell_Train body.
		/// </summary>
		public bool P_Rpy_Spell_Train(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Spell_Train rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6069;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Spell_Train, (RmiID)6069);
		}
		/// <summary>
		/// Sends the 6069 P_Rpy_Spell_Train message once to every HostID in remotes.
		/// </summary>
		public bool P_Rpy_Spell_Train(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Spell_Train rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6069;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Spell_Train, (RmiID)6069);
		}

		 
		/// <summary>
		/// P_Rpy_Spell_Evolution for one host as ID 6070. It is separate from the card evolution
		/// call at 6013.
		/// </summary>
		public bool P_Rpy_Spell_Evolution(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Spell_Evolution rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6070;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Spell_Evolution, (RmiID)6070);
		}
		/// <summary>
		/// Array form of P_Rpy_Spell_Evolution. It uses the identical 6070 layout and passes
		/// remotes unchanged.
		/// </summary>
		public bool P_Rpy_Spell_Evolution(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Spell_Evolution rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6070;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Spell_Evolution, (RmiID)6070);
		}

		 
		/// <summary>
		/// One-host P_Rpy_Spell_Enhance, ID 6071, which closes the run of Spell IDs.
		/// </summary>
		public bool P_Rpy_Spell_Enhance(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Spell_Enhance rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6071;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Spell_Enhance, (RmiID)6071);
		}
		/// <summary>
		/// Multi-host P_Rpy_Spell_Enhance. It builds the 6071 body once for the whole array.
		/// </summary>
		public bool P_Rpy_Spell_Enhance(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Spell_Enhance rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6071;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Spell_Enhance, (RmiID)6071);
		}

		 
		/// <summary>
		/// Sends Rpy_Explore_Farm_Invite as ID 6072 to one host. This starts the second run of
		/// Explore IDs, which goes to 6074.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Invite(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_Farm_Invite rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6072;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Explore_Farm_Invite, (RmiID)6072);
		}
		/// <summary>
		/// Array overload of P_Rpy_Explore_Farm_Invite. It builds one 6072 message and does not
		/// check remotes.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Invite(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_Farm_Invite rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6072;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Explore_Farm_Invite, (RmiID)6072);
		}

		 
		/// <summary>
		/// P_Rpy_Explore_Invite_List to a single host, ID 6073, written as ID, Hd, rpy.
		/// </summary>
		public bool P_Rpy_Explore_Invite_List(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_Invite_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6073;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Explore_Invite_List, (RmiID)6073);
		}
		/// <summary>
		/// Multi-host P_Rpy_Explore_Invite_List. The same 6073 bytes are handed to RmiSend with the
		/// array.
		/// </summary>
		public bool P_Rpy_Explore_Invite_List(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_Invite_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6073;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Explore_Invite_List, (RmiID)6073);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_Explore_Farm_Lookup, ID 6074, with the one remote placed in a new
		/// array.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Lookup(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_Farm_Lookup rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6074;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Explore_Farm_Lookup, (RmiID)6074);
		}
		/// <summary>
		/// Array form of P_Rpy_Explore_Farm_Lookup. It builds the 6074 message once for the given
		/// hosts.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Lookup(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Explore_Farm_Lookup rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6074;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Explore_Farm_Lookup, (RmiID)6074);
		}

		 
		/// <summary>
		/// P_Rpy_Ruin_My_Info for one host as ID 6075. This is the first of the four Ruin calls,
		/// 6075 to 6078.
		/// </summary>
		public bool P_Rpy_Ruin_My_Info(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Ruin_My_Info rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6075;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Ruin_My_Info, (RmiID)6075);
		}
		/// <summary>
		/// Multi-host P_Rpy_Ruin_My_Info. It uses the same 6075 body and passes remotes through
		/// unchanged.
		/// </summary>
		public bool P_Rpy_Ruin_My_Info(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Ruin_My_Info rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6075;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Ruin_My_Info, (RmiID)6075);
		}

		 
		/// <summary>
		/// Sends Rpy_Ruin_Attack_Start as ID 6076 to one host, with the header ahead of the
		/// payload.
		/// </summary>
		public bool P_Rpy_Ruin_Attack_Start(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Ruin_Attack_Start rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6076;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Ruin_Attack_Start, (RmiID)6076);
		}
		/// <summary>
		/// Array overload of P_Rpy_Ruin_Attack_Start. It builds one 6076 message for all listed
		/// hosts.
		/// </summary>
		public bool P_Rpy_Ruin_Attack_Start(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Ruin_Attack_Start rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6076;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Ruin_Attack_Start, (RmiID)6076);
		}

		 
		/// <summary>
		/// One-host P_Rpy_Ruin_Attack_Finish, ID 6077, with the same field order as the attack
		/// start call.
		/// </summary>
		public bool P_Rpy_Ruin_Attack_Finish(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Ruin_Attack_Finish rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6077;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Ruin_Attack_Finish, (RmiID)6077);
		}
		/// <summary>
		/// Multi-host P_Rpy_Ruin_Attack_Finish. It builds the 6077 body once and does not check
		/// remotes.
		/// </summary>
		public bool P_Rpy_Ruin_Attack_Finish(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Ruin_Attack_Finish rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6077;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Ruin_Attack_Finish, (RmiID)6077);
		}

		 
		/// <summary>
		/// P_Rpy_Ruin_Reward to a single host, ID 6078, written as ID, _CommonHeader, then
		/// Rpy_Ruin_Reward.
		/// </summary>
		public bool P_Rpy_Ruin_Reward(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Ruin_Reward rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6078;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Ruin_Reward, (RmiID)6078);
		}
		/// <summary>
		/// Sends the 6078 P_Rpy_Ruin_Reward message once to the caller's array of hosts.
		/// </summary>
		public bool P_Rpy_Ruin_Reward(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Ruin_Reward rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6078;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Ruin_Reward, (RmiID)6078);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_Guild_Create, ID 6079. The Guild calls run consecutively from 6079 to
		/// 6089.
		/// </summary>
		public bool P_Rpy_Guild_Create(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Create rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6079;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Guild_Create, (RmiID)6079);
		}
		/// <summary>
		/// Array form of P_Rpy_Guild_Create. It builds one 6079 message and passes remotes as
		/// given.
		/// </summary>
		public bool P_Rpy_Guild_Create(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Create rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6079;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Guild_Create, (RmiID)6079);
		}

		 
		/// <summary>
		/// P_Rpy_Guild_List for one host as ID 6080, wrapping the remote into a one-element array.
		/// </summary>
		public bool P_Rpy_Guild_List(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6080;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Guild_List, (RmiID)6080);
		}
		/// <summary>
		/// Multi-host P_Rpy_Guild_List. It uses the identical 6080 layout for every host in the
		/// array.
		/// </summary>
		public bool P_Rpy_Guild_List(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6080;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Guild_List, (RmiID)6080);
		}

		 
		/// <summary>
		/// One-host P_Rpy_Guild_Search, ID 6081, with Hd serialized before the search payload.
		/// </summary>
		public bool P_Rpy_Guild_Search(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Search rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6081;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Guild_Search, (RmiID)6081);
		}
		/// <summary>
		/// Array overload of P_Rpy_Guild_Search. It builds the 6081 body once and leaves remotes
		/// unchecked.
		/// </summary>
		public bool P_Rpy_Guild_Search(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Search rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6081;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Guild_Search, (RmiID)6081);
		}

		 
		/// <summary>
		/// Sends Rpy_Guild_Quit as ID 6082 to one host, in the standard three-field order.
		/// </summary>
		public bool P_Rpy_Guild_Quit(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Quit rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6082;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Guild_Quit, (RmiID)6082);
		}
		/// <summary>
		/// Multi-host P_Rpy_Guild_Quit. A single 6082 message is handed to RmiSend with the array.
		/// </summary>
		public bool P_Rpy_Guild_Quit(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Quit rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6082;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Guild_Quit, (RmiID)6082);
		}

		 
		/// <summary>
		/// P_Rpy_Guild_My_Guild_Info to a single host, ID 6083: the ID, then the header, then the
		/// payload.
		/// </summary>
		public bool P_Rpy_Guild_My_Guild_Info(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_My_Guild_Info rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6083;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Guild_My_Guild_Info, (RmiID)6083);
		}
		/// <summary>
		/// Array form of P_Rpy_Guild_My_Guild_Info. It builds one 6083 message for the caller's
		/// hosts.
		/// </summary>
		public bool P_Rpy_Guild_My_Guild_Info(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_My_Guild_Info rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6083;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Guild_My_Guild_Info, (RmiID)6083);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_Guild_Manage, ID 6084, with the target wrapped into a one-element
		/// array.
		/// </summary>
		public bool P_Rpy_Guild_Manage(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Manage rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6084;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Guild_Manage, (RmiID)6084);
		}
		/// <summary>
		/// Multi-host P_Rpy_Guild_Manage. It uses the same 6084 body and passes remotes unchanged.
		/// </summary>
		public bool P_Rpy_Guild_Manage(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Manage rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6084;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Guild_Manage, (RmiID)6084);
		}

		 
		/// <summary>
		/// P_Rpy_Guild_Join for one host as ID 6085, with the header written first.
		/// </summary>
		public bool P_Rpy_Guild_Join(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Join rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6085;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Guild_Join, (RmiID)6085);
		}
		/// <summary>
		/// Sends the 6085 P_Rpy_Guild_Join message once to every listed HostID.
		/// </summary>
		public bool P_Rpy_Guild_Join(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Join rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6085;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Guild_Join, (RmiID)6085);
		}

		 
		/// <summary>
		/// One-host P_Rpy_Guild_Donate, ID 6086, written as ID, Hd, rpy.
		/// </summary>
		public bool P_Rpy_Guild_Donate(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Donate rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6086;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Guild_Donate, (RmiID)6086);
		}
		/// <summary>
		/// Array overload of P_Rpy_Guild_Donate. It builds the 6086 body once and does not check
		/// remotes.
		/// </summary>
		public bool P_Rpy_Guild_Donate(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Donate rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6086;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Guild_Donate, (RmiID)6086);
		}

		 
		/// <summary>
		/// P_Rpy_Guild_Levelup to one host, ID 6087, with the remote placed in a one-element array.
		/// </summary>
		public bool P_Rpy_Guild_Levelup(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Levelup rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6087;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Guild_Levelup, (RmiID)6087);
		}
		/// <summary>
		/// Multi-host P_Rpy_Guild_Levelup. The identical 6087 message goes to all hosts in the
		/// array.
		/// </summary>
		public bool P_Rpy_Guild_Levelup(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Levelup rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6087;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Guild_Levelup, (RmiID)6087);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_Guild_Log, ID 6088, with the header before the Rpy_Guild_Log payload.
		/// </summary>
		public bool P_Rpy_Guild_Log(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Log rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6088;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Guild_Log, (RmiID)6088);
		}
		/// <summary>
		/// Array form of P_Rpy_Guild_Log. It builds one 6088 message and passes the caller's
		/// remotes through.
		/// </summary>
		public bool P_Rpy_Guild_Log(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Log rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6088;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Guild_Log, (RmiID)6088);
		}

		 
		/// <summary>
		/// Sends Rpy_Guild_Activity_List as ID 6089 to one host. This is the last of the Guild IDs.
		/// </summary>
		public bool P_Rpy_Guild_Activity_List(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Activity_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6089;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Guild_Activity_List, (RmiID)6089);
		}
		/// <summary>
		/// Multi-host P_Rpy_Guild_Activity_List. It builds the 6089 body once for the given array.
		/// </summary>
		public bool P_Rpy_Guild_Activity_List(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Guild_Activity_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6089;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Guild_Activity_List, (RmiID)6089);
		}

		 
		/// <summary>
		/// P_Rpy_Member_Check for a single host as ID 6090, in the order ID, header, payload.
		/// </summary>
		public bool P_Rpy_Member_Check(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Member_Check rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6090;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Member_Check, (RmiID)6090);
		}
		/// <summary>
		/// Array overload of P_Rpy_Member_Check. It uses the same 6090 message and does not check
		/// remotes.
		/// </summary>
		public bool P_Rpy_Member_Check(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Member_Check rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6090;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Member_Check, (RmiID)6090);
		}

		 
		/// <summary>
		/// One-host P_Rpy_User_Create, ID 6091, wrapping the target into a one-element array.
		/// </summary>
		public bool P_Rpy_User_Create(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_User_Create rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6091;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_User_Create, (RmiID)6091);
		}
		/// <summary>
		/// Multi-host P_Rpy_User_Create. It builds one 6091 message and hands remotes to RmiSend
		/// unchanged.
		/// </summary>
		public bool P_Rpy_User_Create(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_User_Create rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6091;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_User_Create, (RmiID)6091);
		}

		 
		/// <summary>
		/// P_Rpy_Billing_Check to one host, ID 6092, with Hd written ahead of rpy.
		/// </summary>
		public bool P_Rpy_Billing_Check(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Billing_Check rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6092;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Billing_Check, (RmiID)6092);
		}
		/// <summary>
		/// Sends the 6092 P_Rpy_Billing_Check message once to all hosts in remotes.
		/// </summary>
		public bool P_Rpy_Billing_Check(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Billing_Check rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6092;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Billing_Check, (RmiID)6092);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_Verify_Receipt, ID 6093, in the standard three-field layout.
		/// </summary>
		public bool P_Rpy_Verify_Receipt(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Verify_Receipt rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6093;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Verify_Receipt, (RmiID)6093);
		}
		/// <summary>
		/// Array form of P_Rpy_Verify_Receipt. It builds the 6093 body once and passes the array as
		/// given.
		/// </summary>
		public bool P_Rpy_Verify_Receipt(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Verify_Receipt rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6093;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Verify_Receipt, (RmiID)6093);
		}

		 
		/// <summary>
		/// P_Rpy_Ping to one host as ID 6094. Apart from the chat call, this is the only call with
		/// no _CommonHeader, so its body is just [6094][rpy] and any reader must not expect a
		/// header.
		/// </summary>
		public bool P_Rpy_Ping(HostID remote, RmiContext rmiContext,BrivaFen.Rpy_Ping rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6094;
			a.Write(rmiId);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Ping, (RmiID)6094);
		}
		/// <summary>
		/// Multi-host P_Rpy_Ping. It writes the same header-less 6094 body, ID then payload, once
		/// for the whole remotes array.
		/// </summary>
		public bool P_Rpy_Ping(HostID[] remotes, RmiContext rmiContext,BrivaFen.Rpy_Ping rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6094;
			a.Write(rmiId);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Ping, (RmiID)6094);
		}

		 
		/// <summary>
		/// Sends Rpy_Event_List as ID 6095 to one host. With this call the header comes back,
		/// written as ID, Hd, rpy.
		/// </summary>
		public bool P_Rpy_Event_List(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Event_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6095;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Event_List, (RmiID)6095);
		}
		/// <summary>
		/// Array overload of P_Rpy_Event_List. It builds one 6095 message for all listed hosts.
		/// </summary>
		public bool P_Rpy_Event_List(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Event_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6095;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Event_List, (RmiID)6095);
		}

		 
		/// <summary>
		/// One-host P_Rpy_Event_Read, ID 6096, with the single target put into a new array.
		/// </summary>
		public bool P_Rpy_Event_Read(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Event_Read rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6096;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Event_Read, (RmiID)6096);
		}
		/// <summary>
		/// Multi-host P_Rpy_Event_Read. It uses the identical 6096 body and leaves remotes
		/// unchecked.
		/// </summary>
		public bool P_Rpy_Event_Read(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Event_Read rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6096;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Event_Read, (RmiID)6096);
		}

		 
		/// <summary>
		/// P_Rpy_Event_Reward for a single host as ID 6097, with the header written before the
		/// payload.
		/// </summary>
		public bool P_Rpy_Event_Reward(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Event_Reward rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6097;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Event_Reward, (RmiID)6097);
		}
		/// <summary>
		/// Array form of P_Rpy_Event_Reward. A single 6097 message is handed to RmiSend with the
		/// caller's array.
		/// </summary>
		public bool P_Rpy_Event_Reward(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Event_Reward rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6097;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Event_Reward, (RmiID)6097);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_C2S_Sync, ID 6098, using the usual ID, header, payload order.
		/// </summary>
		public bool P_Rpy_C2S_Sync(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_C2S_Sync rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6098;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_C2S_Sync, (RmiID)6098);
		}
		/// <summary>
		/// Multi-host P_Rpy_C2S_Sync. It builds the 6098 body once and passes remotes unchanged.
		/// </summary>
		public bool P_Rpy_C2S_Sync(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_C2S_Sync rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6098;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_C2S_Sync, (RmiID)6098);
		}

		 
		/// <summary>
		/// P_Rpy_Arena_My_Info_Redis to one host, ID 6099. It has its own payload type and is
		/// distinct from the 6029 arena info call.
		/// </summary>
		public bool P_Rpy_Arena_My_Info_Redis(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Arena_My_Info_Redis rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6099;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Arena_My_Info_Redis, (RmiID)6099);
		}
		/// <summary>
		/// Sends the 6099 P_Rpy_Arena_My_Info_Redis message once to every HostID given.
		/// </summary>
		public bool P_Rpy_Arena_My_Info_Redis(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Arena_My_Info_Redis rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6099;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Arena_My_Info_Redis, (RmiID)6099);
		}

		 
		/// <summary>
		/// One-host P_Rpy_Arena_MatchUserList_Redis, ID 6100. Its payload type is separate from the
		/// one used by the 6026 match list call.
		/// </summary>
		public bool P_Rpy_Arena_MatchUserList_Redis(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Arena_MatchUserList_Redis rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6100;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Arena_MatchUserList_Redis, (RmiID)6100);
		}
		/// <summary>
		/// Array overload of P_Rpy_Arena_MatchUserList_Redis. It builds one 6100 message for the
		/// whole array.
		/// </summary>
		public bool P_Rpy_Arena_MatchUserList_Redis(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Arena_MatchUserList_Redis rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6100;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Arena_MatchUserList_Redis, (RmiID)6100);
		}

		 
		/// <summary>
		/// Sends Rpy_Quest_Info as ID 6101 to a single host, with the header written first.
		/// </summary>
		public bool P_Rpy_Quest_Info(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Quest_Info rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6101;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Quest_Info, (RmiID)6101);
		}
		/// <summary>
		/// Multi-host P_Rpy_Quest_Info. It uses the same 6101 body and does not check remotes.
		/// </summary>
		public bool P_Rpy_Quest_Info(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Quest_Info rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6101;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Quest_Info, (RmiID)6101);
		}

		 
		/// <summary>
		/// P_Rpy_Check_XignCode for one host, ID 6102, written as ID, Hd, rpy.
		/// </summary>
		public bool P_Rpy_Check_XignCode(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Check_XignCode rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6102;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Check_XignCode, (RmiID)6102);
		}
		/// <summary>
		/// Array form of P_Rpy_Check_XignCode. It builds one 6102 message and passes the caller's
		/// remotes as given.
		/// </summary>
		public bool P_Rpy_Check_XignCode(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Check_XignCode rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6102;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Check_XignCode, (RmiID)6102);
		}

		 
		/// <summary>
		/// Single-host P_Rpy_MainShop_List, ID 6103. It is separate from the market list call at
		/// 6017.
		/// </summary>
		public bool P_Rpy_MainShop_List(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_MainShop_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6103;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_MainShop_List, (RmiID)6103);
		}
		/// <summary>
		/// Multi-host P_Rpy_MainShop_List. The identical 6103 message goes to all listed hosts.
		/// </summary>
		public bool P_Rpy_MainShop_List(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_MainShop_List rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6103;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_MainShop_List, (RmiID)6103);
		}

		 
		/// <summary>
		/// P_Rpy_MainShop_Buy to one host as ID 6104, wrapping the remote into a one-element array.
		/// </summary>
		public bool P_Rpy_MainShop_Buy(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_MainShop_Buy rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6104;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_MainShop_Buy, (RmiID)6104);
		}
		/// <summary>
		/// Array overload of P_Rpy_MainShop_Buy. It builds the 6104 body once and hands the array
		/// to RmiSend.
		/// </summary>
		public bool P_Rpy_MainShop_Buy(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_MainShop_Buy rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6104;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_MainShop_Buy, (RmiID)6104);
		}

		 
		/// <summary>
		/// One-host P_Rpy_Item_Use_Only_Exp, ID 6105. Its payload type differs from the one used by
		/// the 6023 item-use call.
		/// </summary>
		public bool P_Rpy_Item_Use_Only_Exp(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Item_Use_Only_Exp rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6105;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Item_Use_Only_Exp, (RmiID)6105);
		}
		/// <summary>
		/// Sends the 6105 P_Rpy_Item_Use_Only_Exp message once to the caller's array of hosts.
		/// </summary>
		public bool P_Rpy_Item_Use_Only_Exp(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Item_Use_Only_Exp rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6105;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Item_Use_Only_Exp, (RmiID)6105);
		}

		 
		/// <summary>
		/// P_Rpy_Item_PutOn_Auto for a single host, ID 6106. It is separate from the plain put-on
		/// call at 6011.
		/// </summary>
		public bool P_Rpy_Item_PutOn_Auto(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Item_PutOn_Auto rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6106;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Item_PutOn_Auto, (RmiID)6106);
		}
		/// <summary>
		/// Multi-host P_Rpy_Item_PutOn_Auto. It uses the same 6106 layout and passes remotes
		/// unchanged.
		/// </summary>
		public bool P_Rpy_Item_PutOn_Auto(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Item_PutOn_Auto rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6106;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Item_PutOn_Auto, (RmiID)6106);
		}

		 
		/// <summary>
		/// Single-host P_Ntf_Mission_Complete_Popup, ID 6107, with the header ahead of the
		/// Ntf_Mission_Complete_Popup payload.
		/// </summary>
		public bool P_Ntf_Mission_Complete_Popup(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Ntf_Mission_Complete_Popup rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6107;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Ntf_Mission_Complete_Popup, (RmiID)6107);
		}
		/// <summary>
		/// Array form of P_Ntf_Mission_Complete_Popup. It builds one 6107 message and does not
		/// check remotes.
		/// </summary>
		public bool P_Ntf_Mission_Complete_Popup(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Ntf_Mission_Complete_Popup rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6107;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Ntf_Mission_Complete_Popup, (RmiID)6107);
		}

		 
		/// <summary>
		/// Sends Rpy_Coupon as ID 6108 to one host, in the order ID, header, payload.
		/// </summary>
		public bool P_Rpy_Coupon(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Coupon rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6108;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Coupon, (RmiID)6108);
		}
		/// <summary>
		/// Multi-host P_Rpy_Coupon. All hosts in the array share the single 6108 message.
		/// </summary>
		public bool P_Rpy_Coupon(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Coupon rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6108;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Coupon, (RmiID)6108);
		}

		 
		/// <summary>
		/// P_Rpy_Raid_MyInfo to one host, ID 6109. This is the first of the three Raid calls, 6109
		/// to 6111.
		/// </summary>
		public bool P_Rpy_Raid_MyInfo(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Raid_MyInfo rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6109;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Raid_MyInfo, (RmiID)6109);
		}
		/// <summary>
		/// Array overload of P_Rpy_Raid_MyInfo. It builds the 6109 body once for the given remotes.
		/// </summary>
		public bool P_Rpy_Raid_MyInfo(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Raid_MyInfo rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6109;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Raid_MyInfo, (RmiID)6109);
		}

		 
		/// <summary>
		/// One-host P_Rpy_Raid_Start, ID 6110, with the target wrapped into a one-element array.
		/// </summary>
		public bool P_Rpy_Raid_Start(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Raid_Start rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6110;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Raid_Start, (RmiID)6110);
		}
		/// <summary>
		/// Multi-host P_Rpy_Raid_Start. It hands one 6110 message to RmiSend with the caller's
		/// array.
		/// </summary>
		public bool P_Rpy_Raid_Start(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Raid_Start rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6110;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Raid_Start, (RmiID)6110);
		}

		 
		/// <summary>
		/// P_Rpy_Raid_Finish for a single host as ID 6111, the highest ID in this proxy, written as
		/// ID, Hd, rpy.
		/// </summary>
		public bool P_Rpy_Raid_Finish(HostID remote, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Raid_Finish rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6111;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			HostID[] c = new HostID[1];
			c[0]=remote;
			return RmiSend(c, rmiContext, a, RmiName_P_Rpy_Raid_Finish, (RmiID)6111);
		}
		/// <summary>
		/// Array form of P_Rpy_Raid_Finish. It builds the 6111 body once and passes remotes through
		/// unchanged.
		/// </summary>
		public bool P_Rpy_Raid_Finish(HostID[] remotes, RmiContext rmiContext,BrivaFen._CommonHeader Hd,BrivaFen.Rpy_Raid_Finish rpy)
		{
			Message a = new Message();
			a.SimplePacketMode=core.IsSimplePacketMode();
			RmiID rmiId=(RmiID)6111;
			a.Write(rmiId);
			MyMarshaler.Write(a,Hd);
			MyMarshaler.Write(a,rpy);
		
			return RmiSend(remotes, rmiContext, a, RmiName_P_Rpy_Raid_Finish, (RmiID)6111);
		}
	 
		/// <summary>
		/// Holds one name constant per call, each passed to RmiSend next to its RmiID. Every string
		/// equals its constant's suffix, e.g. RmiName_P_Rpy_Login holds "P_Rpy_Login". The chat
		/// entry alone lacks the P_ prefix, and RmiName_First repeats that first name,
		/// "Rpy_Ntf_Chat". A new call needs its own constant here.
		/// </summary>
		private const string RmiName_Rpy_Ntf_Chat = "Rpy_Ntf_Chat";private const string RmiName_P_Rpy_Login = "P_Rpy_Login";private const string RmiName_P_Rpy_Card_List = "P_Rpy_Card_List";private const string RmiName_P_Rpy_Game_Start = "P_Rpy_Game_Start";private const string RmiName_P_Rpy_Game_Success = "P_Rpy_Game_Success";private const string RmiName_P_Rpy_Game_Failure = "P_Rpy_Game_Failure";private const string RmiName_P_Ntf_TimeStamp_Rpy_Temp = "P_Ntf_TimeStamp_Rpy_Temp";private const string RmiName_P_Ntf_Notice = "P_Ntf_Notice";private const string RmiName_P_Rpy_Cheat = "P_Rpy_Cheat";private const string RmiName_P_Rpy_Inventory = "P_Rpy_Inventory";private const string RmiName_P_Rpy_Item_PutOn = "P_Rpy_Item_PutOn";private const string RmiName_P_Rpy_Card_Enhance = "P_Rpy_Card_Enhance";private const string RmiName_P_Rpy_Card_Evolution = "P_Rpy_Card_Evolution";private const string RmiName_P_Rpy_Item_Combine = "P_Rpy_Item_Combine";private const string RmiName_P_Rpy_Char_SkillUp = "P_Rpy_Char_SkillUp";private const string RmiName_P_Rpy_Artifact_Enhance = "P_Rpy_Artifact_Enhance";private const string RmiName_P_Rpy_MarketList = "P_Rpy_MarketList";private const string RmiName_P_Rpy_Market_Buy = "P_Rpy_Market_Buy";private const string RmiName_P_Rpy_MailList = "P_Rpy_MailList";private const string RmiName_P_Rpy_Mail_Read = "P_Rpy_Mail_Read";private const string RmiName_P_Rpy_Mail_Take = "P_Rpy_Mail_Take";private const string RmiName_P_Rpy_Mail_Take_All = "P_Rpy_Mail_Take_All";private const string RmiName_P_Rpy_Item_Use = "P_Rpy_Item_Use";private const string RmiName_P_Rpy_Item_Sell = "P_Rpy_Item_Sell";private const string RmiName_P_Rpy_Market_Refresh = "P_Rpy_Market_Refresh";private const string RmiName_P_Rpy_Arena_MatchUserList = "P_Rpy_Arena_MatchUserList";private const string RmiName_P_Rpy_Arena_Start = "P_Rpy_Arena_Start";private const string RmiName_P_Rpy_Arena_Finish = "P_Rpy_Arena_Finish";private const string RmiName_P_Rpy_Arena_My_Info = "P_Rpy_Arena_My_Info";private const string RmiName_P_Rpy_Rank_List = "P_Rpy_Rank_List";private const string RmiName_P_Rpy_Deck_Set = "P_Rpy_Deck_Set";private const string RmiName_P_Rpy_War_MyCharList = "P_Rpy_War_MyCharList";private const string RmiName_P_Rpy_War_MatchUser = "P_Rpy_War_MatchUser";private const string RmiName_P_Rpy_War_Start = "P_Rpy_War_Start";private const string RmiName_P_Rpy_War_Finish = "P_Rpy_War_Finish";private const string RmiName_P_Rpy_War_Reward = "P_Rpy_War_Reward";private const string RmiName_P_Rpy_War_Reset = "P_Rpy_War_Reset";private const string RmiName_P_Rpy_Attendance_RewardList = "P_Rpy_Attendance_RewardList";private const string RmiName_P_Rpy_Attendance_Reward_Item = "P_Rpy_Attendance_Reward_Item";private const string RmiName_P_Rpy_Explore_Farm_Start = "P_Rpy_Explore_Farm_Start";private const string RmiName_P_Rpy_Explore_My_Farm_State = "P_Rpy_Explore_My_Farm_State";private const string RmiName_P_Rpy_Explore_Farm_Reward = "P_Rpy_Explore_Farm_Reward";private const string RmiName_P_Rpy_Explore_Atk_Find = "P_Rpy_Explore_Atk_Find";private const string RmiName_P_Rpy_Explore_Atk_Start = "P_Rpy_Explore_Atk_Start";private const string RmiName_P_Rpy_Explore_Atk_Finish = "P_Rpy_Explore_Atk_Finish";private const string RmiName_P_Rpy_MissionList = "P_Rpy_MissionList";private const string RmiName_P_Rpy_MissionComplete = "P_Rpy_MissionComplete";private const string RmiName_P_Rpy_WeekDay_Dungeon_Info = "P_Rpy_WeekDay_Dungeon_Info";private const string RmiName_P_Rpy_Stage = "P_Rpy_Stage";private const string RmiName_P_Rpy_VIP = "P_Rpy_VIP";private const string RmiName_P_Rpy_ClearTicket = "P_Rpy_ClearTicket";private const string RmiName_P_Rpy_Navigation_Comp = "P_Rpy_Navigation_Comp";private const string RmiName_P_Rpy_App_Quit = "P_Rpy_App_Quit";private const string RmiName_P_Rpy_Arena_Record = "P_Rpy_Arena_Record";private const string RmiName_P_Rpy_Icon_List = "P_Rpy_Icon_List";private const string RmiName_P_Rpy_Icon_Change = "P_Rpy_Icon_Change";private const string RmiName_P_Rpy_ResetEvent = "P_Rpy_ResetEvent";private const string RmiName_P_Rpy_Friend_My_List = "P_Rpy_Friend_My_List";private const string RmiName_P_Rpy_Friend_Popup_List = "P_Rpy_Friend_Popup_List";private const string RmiName_P_Rpy_Friend_Find = "P_Rpy_Friend_Find";private const string RmiName_P_Rpy_Friend_Soldier_Reg = "P_Rpy_Friend_Soldier_Reg";private const string RmiName_P_Rpy_Friend_Management = "P_Rpy_Friend_Management";private const string RmiName_P_Rpy_Friend_Stamina_Send = "P_Rpy_Friend_Stamina_Send";private const string RmiName_P_Rpy_Friend_Stamina_Recv = "P_Rpy_Friend_Stamina_Recv";private const string RmiName_P_Rpy_Friend_Arena_Start = "P_Rpy_Friend_Arena_Start";private const string RmiName_P_Rpy_TestTower_Floor_Reset = "P_Rpy_TestTower_Floor_Reset";private const string RmiName_P_Rpy_Spell_List = "P_Rpy_Spell_List";private const string RmiName_P_Rpy_Spell_Inprint = "P_Rpy_Spell_Inprint";private const string RmiName_P_Rpy_Spell_Train = "P_Rpy_Spell_Train";private const string RmiName_P_Rpy_Spell_Evolution = "P_Rpy_Spell_Evolution";private const string RmiName_P_Rpy_Spell_Enhance = "P_Rpy_Spell_Enhance";private const string RmiName_P_Rpy_Explore_Farm_Invite = "P_Rpy_Explore_Farm_Invite";private const string RmiName_P_Rpy_Explore_Invite_List = "P_Rpy_Explore_Invite_List";private const string RmiName_P_Rpy_Explore_Farm_Lookup = "P_Rpy_Explore_Farm_Lookup";private const string RmiName_P_Rpy_Ruin_My_Info = "P_Rpy_Ruin_My_Info";private const string RmiName_P_Rpy_Ruin_Attack_Start = "P_Rpy_Ruin_Attack_Start";private const string RmiName_P_Rpy_Ruin_Attack_Finish = "P_Rpy_Ruin_Attack_Finish";private const string RmiName_P_Rpy_Ruin_Reward = "P_Rpy_Ruin_Reward";private const string RmiName_P_Rpy_Guild_Create = "P_Rpy_Guild_Create";private const string RmiName_P_Rpy_Guild_List = "P_Rpy_Guild_List";private const string RmiName_P_Rpy_Guild_Search = "P_Rpy_Guild_Search";private const string RmiName_P_Rpy_Guild_Quit = "P_Rpy_Guild_Quit";private const string RmiName_P_Rpy_Guild_My_Guild_Info = "P_Rpy_Guild_My_Guild_Info";private const string RmiName_P_Rpy_Guild_Manage = "P_Rpy_Guild_Manage";private const string RmiName_P_Rpy_Guild_Join = "P_Rpy_Guild_Join";private const string RmiName_P_Rpy_Guild_Donate = "P_Rpy_Guild_Donate";private const string RmiName_P_Rpy_Guild_Levelup = "P_Rpy_Guild_Levelup";private const string RmiName_P_Rpy_Guild_Log = "P_Rpy_Guild_Log";private const string RmiName_P_Rpy_Guild_Activity_List = "P_Rpy_Guild_Activity_List";private const string RmiName_P_Rpy_Member_Check = "P_Rpy_Member_Check";private const string RmiName_P_Rpy_User_Create = "P_Rpy_User_Create";private const string RmiName_P_Rpy_Billing_Check = "P_Rpy_Billing_Check";private const string RmiName_P_Rpy_Verify_Receipt = "P_Rpy_Verify_Receipt";private const string RmiName_P_Rpy_Ping = "P_Rpy_Ping";private const string RmiName_P_Rpy_Event_List = "P_Rpy_Event_List";private const string RmiName_P_Rpy_Event_Read = "P_Rpy_Event_Read";private const string RmiName_P_Rpy_Event_Reward = "P_Rpy_Event_Reward";private const string RmiName_P_Rpy_C2S_Sync = "P_Rpy_C2S_Sync";private const string RmiName_P_Rpy_Arena_My_Info_Redis = "P_Rpy_Arena_My_Info_Redis";private const string RmiName_P_Rpy_Arena_MatchUserList_Redis = "P_Rpy_Arena_MatchUserList_Redis";private const string RmiName_P_Rpy_Quest_Info = "P_Rpy_Quest_Info";private const string RmiName_P_Rpy_Check_XignCode = "P_Rpy_Check_XignCode";private const string RmiName_P_Rpy_MainShop_List = "P_Rpy_MainShop_List";private const string RmiName_P_Rpy_MainShop_Buy = "P_Rpy_MainShop_Buy";private const string RmiName_P_Rpy_Item_Use_Only_Exp = "P_Rpy_Item_Use_Only_Exp";private const string RmiName_P_Rpy_Item_PutOn_Auto = "P_Rpy_Item_PutOn_Auto";private const string RmiName_P_Ntf_Mission_Complete_Popup = "P_Ntf_Mission_Complete_Popup";private const string RmiName_P_Rpy_Coupon = "P_Rpy_Coupon";private const string RmiName_P_Rpy_Raid_MyInfo = "P_Rpy_Raid_MyInfo";private const string RmiName_P_Rpy_Raid_Start = "P_Rpy_Raid_Start";private const string RmiName_P_Rpy_Raid_Finish = "P_Rpy_Raid_Finish";const string RmiName_First = "Rpy_Ntf_Chat";

		/// <summary>
		/// Returns the ID list kept in Common rather than one built from this class, so adding or
		/// renumbering a call here also means updating that list to keep it matching IDs 6001 to
		/// 6111.
		/// </summary>
		public override RmiID[] GetRmiIDList() { return Common.RmiIDList; }
	}
}
