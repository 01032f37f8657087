/*
 * Builds and sends remote calls over the Nettention.Proud RMI layer. Each public method creates
 * one new Message, stamps it with a fixed RmiID from 5001 to 5110, writes its arguments in
 * parameter order and passes the message with a matching name string to the inherited RmiSend,
 * returning that call's bool. Every call has two overloads: one takes a single HostID and wraps it
 * in a one-element array, the other takes a HostID array, and both write identical bytes. The only
 * state read is base.core, checked on every call for the packet mode. Thirteen calls append a
 * _CheckSum after the request, P_Req_Ping sends the ID alone, and GetRmiIDList reports
 * Common.RmiIDList.
 */
using Nettention.Proud;

namespace GameC2S
{
/// <summary>
/// Derives from RmiProxy to use the inherited core and RmiSend. It holds no mutable fields, only
/// constant strings, so one instance can serve any number of sends in sequence without carrying
/// anything from one call to the next.
/// </summary>
public class Proxy : RmiProxy
{
	/// <summary>
	/// Each RmiName_ constant holds the same text as its method's name and goes to RmiSend beside
	/// the numeric RmiID. IDs follow declaration order, so this first name pairs with 5001 and
	/// RmiName_P_Req_Raid_Finish, the last, pairs with 5110. A new call needs its own name here and
	/// an unused ID in its methods.
	/// </summary>
	private const string RmiName_Ntf_Chat = "Ntf_Chat";
	private const string RmiName_P_Req_Login = "P_Req_Login";
	private const string RmiName_P_Req_Card_List = "P_Req_Card_List";
	private const string RmiName_P_Req_Game_Start = "P_Req_Game_Start";
	private const string RmiName_P_Req_Game_Success = "P_Req_Game_Success";
	private const string RmiName_P_Req_Game_Failure = "P_Req_Game_Failure";
	/// <summary>
	/// The two P_Ntf_ names belong to calls built exactly like the plain P_Req_ ones: header plus
	/// request, and no checksum.
	/// </summary>
	private const string RmiName_P_Ntf_TimeStamp = "P_Ntf_TimeStamp";
	private const string RmiName_P_Ntf_Notice_Req_Temp = "P_Ntf_Notice_Req_Temp";
	private const string RmiName_P_Req_Cheat = "P_Req_Cheat";
	private const string RmiName_P_Req_Inventory = "P_Req_Inventory";
	private const string RmiName_P_Req_Item_PutOn = "P_Req_Item_PutOn";
	private const string RmiName_P_Req_Card_Enhance = "P_Req_Card_Enhance";
	private const string RmiName_P_Req_Card_Evolution = "P_Req_Card_Evolution";
	private const string RmiName_P_Req_Item_Combine = "P_Req_Item_Combine";
	private const string RmiName_P_Req_Char_SkillUp = "P_Req_Char_SkillUp";
	private const string RmiName_P_Req_Artifact_Enhance = "P_Req_Artifact_Enhance";
	private const string RmiName_P_Req_MarketList = "P_Req_MarketList";
	private const string RmiName_P_Req_Market_Buy = "P_Req_Market_Buy";
	private const string RmiName_P_Req_MailList = "P_Req_MailList";
	private const string RmiName_P_Req_Mail_Read = "P_Req_Mail_Read";
	private const string RmiName_P_Req_Mail_Take = "P_Req_Mail_Take";
	private const string RmiName_P_Req_Mail_Take_All = "P_Req_Mail_Take_All";
	private const string RmiName_P_Req_Item_Use = "P_Req_Item_Use";
	private const string RmiName_P_Req_Item_Sell = "P_Req_Item_Sell";
	private const string RmiName_P_Req_Market_Refresh = "P_Req_Market_Refresh";
	private const string RmiName_P_Req_Arena_MatchUserList = "P_Req_Arena_MatchUserList";
	private const string RmiName_P_Req_Arena_Start = "P_Req_Arena_Start";
	private const string RmiName_P_Req_Arena_Finish = "P_Req_Arena_Finish";
	private const string RmiName_P_Req_Arena_My_Info = "P_Req_Arena_My_Info";
	private const string RmiName_P_Req_Rank_List = "P_Req_Rank_List";
	private const string RmiName_P_Req_Deck_Set = "P_Req_Deck_Set";
	private const string RmiName_P_Req_War_MyCharList = "P_Req_War_MyCharList";
	private const string RmiName_P_Req_War_MatchUser = "P_Req_War_MatchUser";
	private const string RmiName_P_Req_War_Start = "P_Req_War_Start";
	private const string RmiName_P_Req_War_Finish = "P_Req_War_Finish";
	private const string RmiName_P_Req_War_Reward = "P_Req_War_Reward";
	private const string RmiName_P_Req_War_Reset = "P_Req_War_Reset";
	private const string RmiName_P_Req_Attendance_RewardList = "P_Req_Attendance_RewardList";
	private const string RmiName_P_Req_Attendance_Reward_Item = "P_Req_Attendance_Reward_Item";
	private const string RmiName_P_Req_Explore_Farm_Start = "P_Req_Explore_Farm_Start";
	private const string RmiName_P_Req_Explore_My_Farm_State = "P_Req_Explore_My_Farm_State";
	private const string RmiName_P_Req_Explore_Farm_Reward = "P_Req_Explore_Farm_Reward";
	private const string RmiName_P_Req_Explore_Atk_Find = "P_Req_Explore_Atk_Find";
	private const string RmiName_P_Req_Explore_Atk_Start = "P_Req_Explore_Atk_Start";
	private const string RmiName_P_Req_Explore_Atk_Finish = "P_Req_Explore_Atk_Finish";
	private const string RmiName_P_Req_MissionList = "P_Req_MissionList";
	private const string RmiName_P_Req_MissionComplete = "P_Req_MissionComplete";
	private const string RmiName_P_Req_WeekDay_Dungeon_Info = "P_Req_WeekDay_Dungeon_Info";
	private const string RmiName_P_Req_Stage = "P_Req_Stage";
	private const string RmiName_P_Req_VIP = "P_Req_VIP";
	private const string RmiName_P_Req_ClearTicket = "P_Req_ClearTicket";
	private const string RmiName_P_Req_Navigation_Comp = "P_Req_Navigation_Comp";
	private const string RmiName_P_Req_App_Quit = "P_Req_App_Quit";
	private const string RmiName_P_Req_Arena_Record = "P_Req_Arena_Record";
	private const string RmiName_P_Req_Icon_List = "P_Req_Icon_List";
	private const string RmiName_P_Req_Icon_Change = "P_Req_Icon_Change";
	private const string RmiName_P_Req_ResetEvent = "P_Req_ResetEvent";
	private const string RmiName_P_Req_Friend_My_List = "P_Req_Friend_My_List";
	private const string RmiName_P_Req_Friend_Popup_List = "P_Req_Friend_Popup_List";
	private const string RmiName_P_Req_Friend_Find = "P_Req_Friend_Find";
	private const string RmiName_P_Req_Friend_Soldier_Reg = "P_Req_Friend_Soldier_Reg";
	private const string RmiName_P_Req_Friend_Management = "P_Req_Friend_Management";
	private const string RmiName_P_Req_Friend_Stamina_Send = "P_Req_Friend_Stamina_Send";
	private const string RmiName_P_Req_Friend_Stamina_Recv = "P_Req_Friend_Stamina_Recv";
	private const string RmiName_P_Req_Friend_Arena_Start = "P_Req_Friend_Arena_Start";
	private const string RmiName_P_Req_TestTower_Floor_Reset = "P_Req_TestTower_Floor_Reset";
	private const string RmiName_P_Req_Spell_List = "P_Req_Spell_List";
	private const string RmiName_P_Req_Spell_Inprint = "P_Req_Spell_Inprint";
	private const string RmiName_P_Req_Spell_Train = "P_Req_Spell_Train";
	private const string RmiName_P_Req_Spell_Evolution = "P_Req_Spell_Evolution";
	private const string RmiName_P_Req_Spell_Enhance = "P_Req_Spell_Enhance";
	private const string RmiName_P_Req_Explore_Farm_Invite = "P_Req_Explore_Farm_Invite";
	private const string RmiName_P_Req_Explore_Invite_List = "P_Req_Explore_Invite_List";
	private const string RmiName_P_Req_Explore_Farm_Lookup = "P_Req_Explore_Farm_Lookup";
	private const string RmiName_P_Req_Ruin_My_Info = "P_Req_Ruin_My_Info";
	private const string RmiName_P_Req_Ruin_Attack_Start = "P_Req_Ruin_Attack_Start";
	private const string RmiName_P_Req_Ruin_Attack_Finish = "P_Req_Ruin_Attack_Finish";
	private const string RmiName_P_Req_Ruin_Reward = "P_Req_Ruin_Reward";
	private const string RmiName_P_Req_Guild_Create = "P_Req_Guild_Create";
	private const string RmiName_P_Req_Guild_List = "P_Req_Guild_List";
	private const string RmiName_P_Req_Guild_Search = "P_Req_Guild_Search";
	private const string RmiName_P_Req_Guild_Quit = "P_Req_Guild_Quit";
	private const string RmiName_P_Req_Guild_My_Guild_Info = "P_Req_Guild_My_Guild_Info";
	private const string RmiName_P_Req_Guild_Manage = "P_Req_Guild_Manage";
	private const string RmiName_P_Req_Guild_Join = "P_Req_Guild_Join";
	private const string RmiName_P_Req_Guild_Donate = "P_Req_Guild_Donate";
	private const string RmiName_P_Req_Guild_Levelup = "P_Req_Guild_Levelup";
	private const string RmiName_P_Req_Guild_Log = "P_Req_Guild_Log";
	private const string RmiName_P_Req_Guild_Activity_List = "P_Req_Guild_Activity_List";
	private const string RmiName_P_Req_Member_Check = "P_Req_Member_Check";
	private const string RmiName_P_Req_User_Create = "P_Req_User_Create";
	private const string RmiName_P_Req_Billing_Check = "P_Req_Billing_Check";
	private const string RmiName_P_Req_Verify_Receipt = "P_Req_Verify_Receipt";
	/// <summary>
	/// The method tied to this name writes nothing after its RmiID, so its receiver gets an ID and
	/// no arguments.
	/// </summary>
	private const string RmiName_P_Req_Ping = "P_Req_Ping";
	private const string RmiName_P_Req_Event_List = "P_Req_Event_List";
	private const string RmiName_P_Req_Event_Read = "P_Req_Event_Read";
	private const string RmiName_P_Req_Event_Reward = "P_Req_Event_Reward";
	private const string RmiName_P_Req_C2S_Sync = "P_Req_C2S_Sync";
	private const string RmiName_P_Req_Arena_My_Info_Redis = "P_Req_Arena_My_Info_Redis";
	private const string RmiName_P_Req_Arena_MatchUserList_Redis = "P_Req_Arena_MatchUserList_Redis";
	private const string RmiName_P_Req_Quest_Info = "P_Req_Quest_Info";
	private const string RmiName_P_Req_Check_XignCode = "P_Req_Check_XignCode";
	private const string RmiName_P_Req_MainShop_List = "P_Req_MainShop_List";
	private const string RmiName_P_Req_MainShop_Buy = "P_Req_MainShop_Buy";
	private const string RmiName_P_Req_Item_Use_Only_Exp = "P_Req_Item_Use_Only_Exp";
	private const string RmiName_P_Req_Item_PutOn_Auto = "P_Req_Item_PutOn_Auto";
	private const string RmiName_P_Req_Coupon = "P_Req_Coupon";
	private const string RmiName_P_Req_Raid_MyInfo = "P_Req_Raid_MyInfo";
	private const string RmiName_P_Req_Raid_Start = "P_Req_Raid_Start";
	private const string RmiName_P_Req_Raid_Finish = "P_Req_Raid_Finish";
	/// <summary>
	/// RmiName_First repeats the text of RmiName_Ntf_Chat, the name that goes with the lowest ID in
	/// this class, 5001.
	/// </summary>
	private const string RmiName_First = "Ntf_Chat";

	/// <summary>
	/// Nothing is set up here. base.core must be non-null before any send, because every method
	/// reads it on its first line and would throw NullReferenceException otherwise.
	/// </summary>
	public Proxy()
	{

	}

	/// <summary>
	/// ID 5001 sends one chat string. It uses the library's own Marshaler rather than
	/// BrivaFen.MyMarshaler, and it carries no common header or checksum, unlike every P_ call below.
	/// </summary>
	public   bool Ntf_Chat(HostID remote, RmiContext rmiContext , string msg )
	{

		// A fresh Message is built on each call, so bytes from an earlier send cannot carry into
		// this one.
		Message __msg = new Message();
		// The packet mode is read from the core before anything is written, so the message is
		// built in whatever mode the core reports at the moment of this call.
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	// The cast turns the literal 5001 into an RmiID. It must stay distinct from every other ID in
	// this class and equal to the ID the receiving side uses for Ntf_Chat.
	RmiID __rmiID = (RmiID)5001;
	// The ID is written before any argument, the same order used by every method here, so a reader
	// takes the ID first and the arguments after it.
	__msg.Write(__rmiID);
	// The string goes through the library's own Marshaler, so the receiver must read it with the
	// matching string overload rather than a BrivaFen one.
	Marshaler.Write(__msg, msg);

		// RmiSend takes a HostID array, so the single target is wrapped. For a host h the list is
		// {h}, which gives the same send as calling the array overload with new[] { h }.
		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		// The name string and ID travel with the message to RmiSend. Its bool is returned
		// unchanged, so success or failure is decided by RmiSend, not by this method.
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_Ntf_Chat,__rmiID);
	}

	/// <summary>
	/// Array form of Ntf_Chat. It writes the same ID 5001 and string as the single-target form, but
	/// remotes goes to RmiSend as given, with no null or length check here.
	/// </summary>
	public   bool Ntf_Chat(HostID[] remotes, RmiContext rmiContext , string msg )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5001;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, msg);
		return RmiSend(remotes,rmiContext,__msg,RmiName_Ntf_Chat,__rmiID);
	}

	/// <summary>
	/// Sends ID 5002 to one host. Three values are written through BrivaFen.MyMarshaler in fixed
	/// order: the _CommonHeader, the Req_Login request and a _CheckSum.
	/// </summary>
	public   bool P_Req_Login(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Login req,BrivaFen._CheckSum Checksum )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5002;
	__msg.Write(__rmiID);
	// Header first, then request, then checksum. Each Write follows the previous one in the
	// message, so the receiving side must read the three values in this same order or it will
	// misread them.
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	// The _CheckSum comes last, after the request it is sent with. Only thirteen calls in this
	// class write one.
	BrivaFen.MyMarshaler.Write(__msg, Checksum);

		// For a target h the list is {h}. Everything else matches the array overload below, so
		// both produce the same message bytes.
		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Login,__rmiID);
	}

	/// <summary>
	/// Multi-target P_Req_Login. It writes ID 5002, header, request and checksum in the same order
	/// as the single form and hands remotes to RmiSend as given.
	/// </summary>
	public   bool P_Req_Login(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Login req,BrivaFen._CheckSum Checksum )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5002;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Login,__rmiID);
	}

	/// <summary>
	/// ID 5003 with a header and a Req_Card_List request and no checksum, so the message ends right
	/// after the request.
	/// </summary>
	public   bool P_Req_Card_List(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Card_List req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5003;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Card_List,__rmiID);
	}

	/// <summary>
	/// Same ID 5003 and field order as the single form. The caller's array is the target list
	/// itself.
	/// </summary>
	public   bool P_Req_Card_List(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Card_List req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5003;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Card_List,__rmiID);
	}

	/// <summary>
	/// ID 5004, one of the checksum calls. For example, P_Req_Game_Start(h, ctx, hd, req, cs)
	/// writes 5004, hd, req and cs in that order and sends to {h}.
	/// </summary>
	public   bool P_Req_Game_Start(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Game_Start req,BrivaFen._CheckSum Checksum )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5004;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Game_Start,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5004. The checksum still follows the request, so the three-field
	/// layout is the same for any number of targets.
	/// </summary>
	public   bool P_Req_Game_Start(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Game_Start req,BrivaFen._CheckSum Checksum )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5004;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Game_Start,__rmiID);
	}

	/// <summary>
	/// ID 5005, also checksummed: header, Req_Game_Success, then _CheckSum. The layout matches ID
	/// 5004 except for the request type in the middle.
	/// </summary>
	public   bool P_Req_Game_Success(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Game_Success req,BrivaFen._CheckSum Checksum )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5005;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Game_Success,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5005. Apart from the target list, its bytes are identical to the
	/// single-host form.
	/// </summary>
	public   bool P_Req_Game_Success(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Game_Success req,BrivaFen._CheckSum Checksum )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5005;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Game_Success,__rmiID);
	}

	/// <summary>
	/// ID 5006 is the third consecutive checksum call after 5004 and 5005, with the same header,
	/// request, checksum order.
	/// </summary>
	public   bool P_Req_Game_Failure(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Game_Failure req,BrivaFen._CheckSum Checksum )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5006;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Game_Failure,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5006. No check on remotes is made before RmiSend.
	/// </summary>
	public   bool P_Req_Game_Failure(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Game_Failure req,BrivaFen._CheckSum Checksum )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5006;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Game_Failure,__rmiID);
	}

	/// <summary>
	/// ID 5007 carries a header and a BrivaFen.Ntf_TimeStamp value under the parameter name req.
	/// Despite the P_Ntf_ prefix, it is built like any unchecksummed P_Req_ call.
	/// </summary>
	public   bool P_Ntf_TimeStamp(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Ntf_TimeStamp req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5007;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Ntf_TimeStamp,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5007, with the same two fields after the ID.
	/// </summary>
	public   bool P_Ntf_TimeStamp(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Ntf_TimeStamp req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5007;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Ntf_TimeStamp,__rmiID);
	}

	/// <summary>
	/// ID 5008 writes a header and a Ntf_Notice_Req_Temp value with no checksum, in the same
	/// two-field layout as ID 5007.
	/// </summary>
	public   bool P_Ntf_Notice_Req_Temp(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Ntf_Notice_Req_Temp req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5008;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Ntf_Notice_Req_Temp,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5008. Its bytes match the single form.
	/// </summary>
	public   bool P_Ntf_Notice_Req_Temp(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Ntf_Notice_Req_Temp req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5008;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Ntf_Notice_Req_Temp,__rmiID);
	}

	/// <summary>
	/// ID 5009 sends a header and a Req_Cheat request. It carries no checksum and goes through the
	/// same path as the other plain requests.
	/// </summary>
	public   bool P_Req_Cheat(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Cheat req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5009;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Cheat,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5009. remotes goes straight to RmiSend.
	/// </summary>
	public   bool P_Req_Cheat(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Cheat req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5009;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Cheat,__rmiID);
	}

	/// <summary>
	/// ID 5010 with a header and a Req_Inventory request, two fields after the ID.
	/// </summary>
	public   bool P_Req_Inventory(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Inventory req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5010;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Inventory,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5010, built the same way as the single form.
	/// </summary>
	public   bool P_Req_Inventory(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Inventory req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5010;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Inventory,__rmiID);
	}

	/// <summary>
	/// ID 5011 with a header and a Req_Item_PutOn request. ID 5106 further down uses a different
	/// request type, Req_Item_PutOn_Auto, and must not be confused with this one.
	/// </summary>
	public   bool P_Req_Item_PutOn(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Item_PutOn req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5011;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Item_PutOn,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5011.
	/// </summary>
	public   bool P_Req_Item_PutOn(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Item_PutOn req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5011;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Item_PutOn,__rmiID);
	}

	/// <summary>
	/// ID 5012 with a header and a Req_Card_Enhance request. It has no checksum, unlike the Start
	/// and Finish style calls.
	/// </summary>
	public   bool P_Req_Card_Enhance(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Card_Enhance req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5012;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Card_Enhance,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5012, with the same header-then-request order.
	/// </summary>
	public   bool P_Req_Card_Enhance(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Card_Enhance req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5012;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Card_Enhance,__rmiID);
	}

	/// <summary>
	/// ID 5013 with a header and a Req_Card_Evolution request. It is the next ID after card
	/// enhance, and the two IDs must stay distinct.
	/// </summary>
	public   bool P_Req_Card_Evolution(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Card_Evolution req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5013;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Card_Evolution,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5013.
	/// </summary>
	public   bool P_Req_Card_Evolution(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Card_Evolution req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5013;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Card_Evolution,__rmiID);
	}

	/// <summary>
	/// ID 5014 with a header and a Req_Item_Combine request, serialized by BrivaFen.MyMarshaler.
	/// </summary>
	public   bool P_Req_Item_Combine(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Item_Combine req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5014;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Item_Combine,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5014. The message is built once and sent to every host in remotes
	/// through a single RmiSend call.
	/// </summary>
	public   bool P_Req_Item_Combine(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Item_Combine req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5014;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Item_Combine,__rmiID);
	}

	/// <summary>
	/// ID 5015 with a header and a Req_Char_SkillUp request, and no trailing checksum.
	/// </summary>
	public   bool P_Req_Char_SkillUp(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Char_SkillUp req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5015;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Char_SkillUp,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5015.
	/// </summary>
	public   bool P_Req_Char_SkillUp(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Char_SkillUp req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5015;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Char_SkillUp,__rmiID);
	}

	/// <summary>
	/// ID 5016 with a header and a Req_Artifact_Enhance request. Changing its request type also
	/// changes the bytes the receiver has to read for 5016.
	/// </summary>
	public   bool P_Req_Artifact_Enhance(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Artifact_Enhance req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5016;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Artifact_Enhance,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5016.
	/// </summary>
	public   bool P_Req_Artifact_Enhance(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Artifact_Enhance req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5016;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Artifact_Enhance,__rmiID);
	}

	/// <summary>
	/// ID 5017 with a header and a Req_MarketList request, the first of the market calls; 5018 and
	/// 5025 follow.
	/// </summary>
	public   bool P_Req_MarketList(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_MarketList req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5017;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_MarketList,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5017.
	/// </summary>
	public   bool P_Req_MarketList(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_MarketList req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5017;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_MarketList,__rmiID);
	}

	/// <summary>
	/// ID 5018 with a header and a Req_Market_Buy request. It carries no checksum, so only the
	/// header and request follow the ID.
	/// </summary>
	public   bool P_Req_Market_Buy(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Market_Buy req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5018;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Market_Buy,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5018.
	/// </summary>
	public   bool P_Req_Market_Buy(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Market_Buy req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5018;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Market_Buy,__rmiID);
	}

	/// <summary>
	/// ID 5019 with a header and a Req_MailList request. The mail calls then continue with IDs 5020
	/// to 5022.
	/// </summary>
	public   bool P_Req_MailList(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_MailList req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5019;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_MailList,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5019.
	/// </summary>
	public   bool P_Req_MailList(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_MailList req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5019;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_MailList,__rmiID);
	}

	/// <summary>
	/// ID 5020 with a header and a Req_Mail_Read request, in the usual two-field layout.
	/// </summary>
	public   bool P_Req_Mail_Read(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Mail_Read req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5020;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Mail_Read,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5020.
	/// </summary>
	public   bool P_Req_Mail_Read(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Mail_Read req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5020;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Mail_Read,__rmiID);
	}

	/// <summary>
	/// ID 5021 with a header and a Req_Mail_Take request. The take-all call that follows has its
	/// own ID, 5022.
	/// </summary>
	public   bool P_Req_Mail_Take(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Mail_Take req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5021;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Mail_Take,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5021.
	/// </summary>
	public   bool P_Req_Mail_Take(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Mail_Take req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5021;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Mail_Take,__rmiID);
	}

	/// <summary>
	/// ID 5022 with a header and a Req_Mail_Take_All request. It is kept separate from 5021, so a
	/// receiver tells the two apart by ID alone.
	/// </summary>
	public   bool P_Req_Mail_Take_All(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Mail_Take_All req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5022;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Mail_Take_All,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5022.
	/// </summary>
	public   bool P_Req_Mail_Take_All(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Mail_Take_All req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5022;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Mail_Take_All,__rmiID);
	}

	/// <summary>
	/// ID 5023 with a header and a Req_Item_Use request. ID 5105 further down carries
	/// Req_Item_Use_Only_Exp under a separate ID.
	/// </summary>
	public   bool P_Req_Item_Use(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Item_Use req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5023;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Item_Use,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5023.
	/// </summary>
	public   bool P_Req_Item_Use(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Item_Use req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5023;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Item_Use,__rmiID);
	}

	/// <summary>
	/// ID 5024 with a header and a Req_Item_Sell request.
	/// </summary>
	public   bool P_Req_Item_Sell(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Item_Sell req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5024;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Item_Sell,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5024, with the same fields and order as the single form.
	/// </summary>
	public   bool P_Req_Item_Sell(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Item_Sell req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5024;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Item_Sell,__rmiID);
	}

	/// <summary>
	/// ID 5025 with a header and a Req_Market_Refresh request. It sits apart from the other market
	/// IDs, 5017 and 5018, because IDs follow declaration order rather than topic.
	/// </summary>
	public   bool P_Req_Market_Refresh(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Market_Refresh req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5025;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Market_Refresh,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5025.
	/// </summary>
	public   bool P_Req_Market_Refresh(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Market_Refresh req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5025;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Market_Refresh,__rmiID);
	}

	/// <summary>
	/// ID 5026 with a header and a Req_Arena_MatchUserList request. ID 5100 later carries a
	/// different request type, Req_Arena_MatchUserList_Redis.
	/// </summary>
	public   bool P_Req_Arena_MatchUserList(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Arena_MatchUserList req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5026;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Arena_MatchUserList,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5026.
	/// </summary>
	public   bool P_Req_Arena_MatchUserList(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Arena_MatchUserList req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5026;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Arena_MatchUserList,__rmiID);
	}

	/// <summary>
	/// ID 5027, a checksum call: header, Req_Arena_Start, then _CheckSum. P_Req_Friend_Arena_Start
	/// at 5065 sends no checksum, so the two layouts differ.
	/// </summary>
	public   bool P_Req_Arena_Start(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Arena_Start req,BrivaFen._CheckSum Checksum )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5027;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Arena_Start,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5027, with the checksum still written last.
	/// </summary>
	public   bool P_Req_Arena_Start(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Arena_Start req,BrivaFen._CheckSum Checksum )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5027;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Arena_Start,__rmiID);
	}

	/// <summary>
	/// ID 5028, checksummed like 5027: header, Req_Arena_Finish, then _CheckSum, giving three
	/// fields after the ID.
	/// </summary>
	public   bool P_Req_Arena_Finish(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Arena_Finish req,BrivaFen._CheckSum Checksum )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5028;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Arena_Finish,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5028.
	/// </summary>
	public   bool P_Req_Arena_Finish(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Arena_Finish req,BrivaFen._CheckSum Checksum )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5028;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Arena_Finish,__rmiID);
	}

	/// <summary>
	/// ID 5029 with a header and a Req_Arena_My_Info request. The request type differs from that of
	/// ID 5099, Req_Arena_My_Info_Redis.
	/// </summary>
	public   bool P_Req_Arena_My_Info(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Arena_My_Info req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5029;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Arena_My_Info,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5029.
	/// </summary>
	public   bool P_Req_Arena_My_Info(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Arena_My_Info req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5029;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Arena_My_Info,__rmiID);
	}

	/// <summary>
	/// ID 5030 with a header and a Req_Rank_List request.
	/// </summary>
	public   bool P_Req_Rank_List(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Rank_List req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5030;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Rank_List,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5030. remotes is not checked here.
	/// </summary>
	public   bool P_Req_Rank_List(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Rank_List req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5030;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Rank_List,__rmiID);
	}

	/// <summary>
	/// ID 5031 with a header and a Req_Deck_Set request, and no checksum.
	/// </summary>
	public   bool P_Req_Deck_Set(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Deck_Set req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5031;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Deck_Set,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5031.
	/// </summary>
	public   bool P_Req_Deck_Set(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Deck_Set req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5031;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Deck_Set,__rmiID);
	}

	/// <summary>
	/// ID 5032 with a header and a Req_War_MyCharList request, the first of six consecutive War IDs
	/// that run to 5037.
	/// </summary>
	public   bool P_Req_War_MyCharList(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_War_MyCharList req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5032;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_War_MyCharList,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5032.
	/// </summary>
	public   bool P_Req_War_MyCharList(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_War_MyCharList req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5032;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_War_MyCharList,__rmiID);
	}

	/// <summary>
	/// ID 5033 with a header and a Req_War_MatchUser request, in the plain two-field layout.
	/// </summary>
	public   bool P_Req_War_MatchUser(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_War_MatchUser req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5033;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_War_MatchUser,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5033.
	/// </summary>
	public   bool P_Req_War_MatchUser(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_War_MatchUser req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5033;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_War_MatchUser,__rmiID);
	}

	/// <summary>
	/// ID 5034, checksummed: header, Req_War_Start, then _CheckSum. Among the War calls, only 5034
	/// and 5035 add the checksum.
	/// </summary>
	public   bool P_Req_War_Start(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_War_Start req,BrivaFen._CheckSum Checksum )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5034;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_War_Start,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5034, with the checksum kept after the request.
	/// </summary>
	public   bool P_Req_War_Start(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_War_Start req,BrivaFen._CheckSum Checksum )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5034;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_War_Start,__rmiID);
	}

	/// <summary>
	/// ID 5035, checksummed: header, Req_War_Finish, then _CheckSum, the same three-part layout as
	/// 5034.
	/// </summary>
	public   bool P_Req_War_Finish(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_War_Finish req,BrivaFen._CheckSum Checksum )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5035;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_War_Finish,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5035.
	/// </summary>
	public   bool P_Req_War_Finish(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_War_Finish req,BrivaFen._CheckSum Checksum )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5035;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_War_Finish,__rmiID);
	}

	/// <summary>
	/// ID 5036 with a header and a Req_War_Reward request. It has no checksum even though it
	/// follows the War finish call.
	/// </summary>
	public   bool P_Req_War_Reward(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_War_Reward req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5036;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_War_Reward,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5036.
	/// </summary>
	public   bool P_Req_War_Reward(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_War_Reward req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5036;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_War_Reward,__rmiID);
	}

	/// <summary>
	/// ID 5037 with a header and a Req_War_Reset request, the last of the War IDs.
	/// </summary>
	public   bool P_Req_War_Reset(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_War_Reset req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5037;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_War_Reset,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5037.
	/// </summary>
	public   bool P_Req_War_Reset(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_War_Reset req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5037;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_War_Reset,__rmiID);
	}

	/// <summary>
	/// ID 5038 with a header and a Req_Attendance_RewardList request.
	/// </summary>
	public   bool P_Req_Attendance_RewardList(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Attendance_RewardList req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5038;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Attendance_RewardList,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5038.
	/// </summary>
	public   bool P_Req_Attendance_RewardList(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Attendance_RewardList req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5038;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Attendance_RewardList,__rmiID);
	}

	/// <summary>
	/// ID 5039 with a header and a Req_Attendance_Reward_Item request. It pairs by ID order with
	/// the list call at 5038 but is sent independently of it.
	/// </summary>
	public   bool P_Req_Attendance_Reward_Item(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Attendance_Reward_Item req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5039;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Attendance_Reward_Item,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5039.
	/// </summary>
	public   bool P_Req_Attendance_Reward_Item(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Attendance_Reward_Item req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5039;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Attendance_Reward_Item,__rmiID);
	}

	/// <summary>
	/// ID 5040 with a header and a Req_Explore_Farm_Start request. Despite the Start in its name,
	/// it carries no checksum, unlike 5044.
	/// </summary>
	public   bool P_Req_Explore_Farm_Start(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_Farm_Start req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5040;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Explore_Farm_Start,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5040.
	/// </summary>
	public   bool P_Req_Explore_Farm_Start(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_Farm_Start req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5040;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Explore_Farm_Start,__rmiID);
	}

	/// <summary>
	/// ID 5041 with a header and a Req_Explore_My_Farm_State request.
	/// </summary>
	public   bool P_Req_Explore_My_Farm_State(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_My_Farm_State req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5041;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Explore_My_Farm_State,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5041.
	/// </summary>
	public   bool P_Req_Explore_My_Farm_State(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_My_Farm_State req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5041;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Explore_My_Farm_State,__rmiID);
	}

	/// <summary>
	/// ID 5042 with a header and a Req_Explore_Farm_Reward request, two fields after the ID.
	/// </summary>
	public   bool P_Req_Explore_Farm_Reward(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_Farm_Reward req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5042;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Explore_Farm_Reward,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5042.
	/// </summary>
	public   bool P_Req_Explore_Farm_Reward(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_Farm_Reward req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5042;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Explore_Farm_Reward,__rmiID);
	}

	/// <summary>
	/// ID 5043 with a header and a Req_Explore_Atk_Find request and no checksum, which comes before
	/// the checksummed 5044 and 5045.
	/// </summary>
	public   bool P_Req_Explore_Atk_Find(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_Atk_Find req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5043;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Explore_Atk_Find,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5043.
	/// </summary>
	public   bool P_Req_Explore_Atk_Find(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_Atk_Find req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5043;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Explore_Atk_Find,__rmiID);
	}

	/// <summary>
	/// ID 5044, checksummed: header, Req_Explore_Atk_Start, then _CheckSum. The receiver for 5044
	/// must expect all three.
	/// </summary>
	public   bool P_Req_Explore_Atk_Start(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_Atk_Start req,BrivaFen._CheckSum Checksum )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5044;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Explore_Atk_Start,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5044, writing the same three fields.
	/// </summary>
	public   bool P_Req_Explore_Atk_Start(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_Atk_Start req,BrivaFen._CheckSum Checksum )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5044;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Explore_Atk_Start,__rmiID);
	}

	/// <summary>
	/// ID 5045, checksummed: header, Req_Explore_Atk_Finish, then _CheckSum, mirroring 5044.
	/// </summary>
	public   bool P_Req_Explore_Atk_Finish(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_Atk_Finish req,BrivaFen._CheckSum Checksum )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5045;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Explore_Atk_Finish,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5045.
	/// </summary>
	public   bool P_Req_Explore_Atk_Finish(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_Atk_Finish req,BrivaFen._CheckSum Checksum )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5045;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Explore_Atk_Finish,__rmiID);
	}

	/// <summary>
	/// ID 5046 with a header and a Req_MissionList request.
	/// </summary>
	public   bool P_Req_MissionList(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_MissionList req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5046;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_MissionList,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5046.
	/// </summary>
	public   bool P_Req_MissionList(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_MissionList req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5046;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_MissionList,__rmiID);
	}

	/// <summary>
	/// ID 5047 with a header and a Req_MissionComplete request. It has no checksum, so its message
	/// ends after the request.
	/// </summary>
	public   bool P_Req_MissionComplete(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_MissionComplete req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5047;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_MissionComplete,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5047.
	/// </summary>
	public   bool P_Req_MissionComplete(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_MissionComplete req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5047;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_MissionComplete,__rmiID);
	}

	/// <summary>
	/// ID 5048 with a header and a Req_WeekDay_Dungeon_Info request.
	/// </summary>
	public   bool P_Req_WeekDay_Dungeon_Info(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_WeekDay_Dungeon_Info req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5048;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_WeekDay_Dungeon_Info,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5048.
	/// </summary>
	public   bool P_Req_WeekDay_Dungeon_Info(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_WeekDay_Dungeon_Info req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5048;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_WeekDay_Dungeon_Info,__rmiID);
	}

	/// <summary>
	/// ID 5049 with a header and a Req_Stage request, in the two-field layout shared by most calls
	/// here.
	/// </summary>
	public   bool P_Req_Stage(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Stage req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5049;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Stage,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5049.
	/// </summary>
	public   bool P_Req_Stage(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Stage req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5049;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Stage,__rmiID);
	}

	/// <summary>
	/// ID 5050 with a header and a Req_VIP request.
	/// </summary>
	public   bool P_Req_VIP(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_VIP req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5050;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_VIP,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5050.
	/// </summary>
	public   bool P_Req_VIP(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_VIP req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5050;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_VIP,__rmiID);
	}

	/// <summary>
	/// ID 5051, checksummed: header, Req_ClearTicket, then _CheckSum. It is the only checksum call
	/// outside the Login, Game, Arena, War, Explore attack and Ruin attack groups.
	/// </summary>
	public   bool P_Req_ClearTicket(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_ClearTicket req,BrivaFen._CheckSum Checksum )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5051;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_ClearTicket,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5051, with the checksum after the request.
	/// </summary>
	public   bool P_Req_ClearTicket(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_ClearTicket req,BrivaFen._CheckSum Checksum )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5051;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_ClearTicket,__rmiID);
	}

	/// <summary>
	/// ID 5052 with a header and a Req_Navigation_Comp request.
	/// </summary>
	public   bool P_Req_Navigation_Comp(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Navigation_Comp req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5052;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Navigation_Comp,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5052.
	/// </summary>
	public   bool P_Req_Navigation_Comp(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Navigation_Comp req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5052;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Navigation_Comp,__rmiID);
	}

	/// <summary>
	/// ID 5053 with a header and a Req_App_Quit request. Like every method here, it returns only
	/// what RmiSend reports and does not wait for any reply.
	/// </summary>
	public   bool P_Req_App_Quit(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_App_Quit req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5053;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_App_Quit,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5053.
	/// </summary>
	public   bool P_Req_App_Quit(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_App_Quit req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5053;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_App_Quit,__rmiID);
	}

	/// <summary>
	/// ID 5054 with a header and a Req_Arena_Record request, and no checksum.
	/// </summary>
	public   bool P_Req_Arena_Record(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Arena_Record req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5054;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Arena_Record,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5054.
	/// </summary>
	public   bool P_Req_Arena_Record(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Arena_Record req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5054;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Arena_Record,__rmiID);
	}

	/// <summary>
	/// ID 5055 with a header and a Req_Icon_List request.
	/// </summary>
	public   bool P_Req_Icon_List(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Icon_List req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5055;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Icon_List,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5055.
	/// </summary>
	public   bool P_Req_Icon_List(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Icon_List req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5055;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Icon_List,__rmiID);
	}

	/// <summary>
	/// ID 5056 with a header and a Req_Icon_Change request, under its own ID next to the list call.
	/// </summary>
	public   bool P_Req_Icon_Change(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Icon_Change req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5056;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Icon_Change,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5056.
	/// </summary>
	public   bool P_Req_Icon_Change(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Icon_Change req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5056;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Icon_Change,__rmiID);
	}

	/// <summary>
	/// ID 5057 with a header and a Req_ResetEvent request.
	/// </summary>
	public   bool P_Req_ResetEvent(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_ResetEvent req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5057;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_ResetEvent,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5057.
	/// </summary>
	public   bool P_Req_ResetEvent(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_ResetEvent req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5057;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_ResetEvent,__rmiID);
	}

	/// <summary>
	/// ID 5058 with a header and a Req_Friend_My_List request, the first of eight Friend IDs that
	/// run through 5065.
	/// </summary>
	public   bool P_Req_Friend_My_List(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Friend_My_List req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5058;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Friend_My_List,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5058.
	/// </summary>
	public   bool P_Req_Friend_My_List(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Friend_My_List req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5058;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Friend_My_List,__rmiID);
	}

	/// <summary>
	/// ID 5059 with a header and a Req_Friend_Popup_List request.
	/// </summary>
	public   bool P_Req_Friend_Popup_List(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Friend_Popup_List req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5059;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Friend_Popup_List,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5059.
	/// </summary>
	public   bool P_Req_Friend_Popup_List(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Friend_Popup_List req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5059;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Friend_Popup_List,__rmiID);
	}

	/// <summary>
	/// ID 5060 with a header and a Req_Friend_Find request.
	/// </summary>
	public   bool P_Req_Friend_Find(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Friend_Find req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5060;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Friend_Find,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5060.
	/// </summary>
	public   bool P_Req_Friend_Find(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Friend_Find req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5060;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Friend_Find,__rmiID);
	}

	/// <summary>
	/// ID 5061 with a header and a Req_Friend_Soldier_Reg request.
	/// </summary>
	public   bool P_Req_Friend_Soldier_Reg(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Friend_Soldier_Reg req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5061;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Friend_Soldier_Reg,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5061.
	/// </summary>
	public   bool P_Req_Friend_Soldier_Reg(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Friend_Soldier_Reg req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5061;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Friend_Soldier_Reg,__rmiID);
	}

	/// <summary>
	/// ID 5062 with a header and a Req_Friend_Management request.
	/// </summary>
	public   bool P_Req_Friend_Management(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Friend_Management req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5062;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Friend_Management,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5062.
	/// </summary>
	public   bool P_Req_Friend_Management(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Friend_Management req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5062;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Friend_Management,__rmiID);
	}

	/// <summary>
	/// ID 5063 with a header and a Req_Friend_Stamina_Send request. The matching receive call has
	/// its own ID, 5064.
	/// </summary>
	public   bool P_Req_Friend_Stamina_Send(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Friend_Stamina_Send req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5063;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Friend_Stamina_Send,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5063.
	/// </summary>
	public   bool P_Req_Friend_Stamina_Send(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Friend_Stamina_Send req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5063;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Friend_Stamina_Send,__rmiID);
	}

	/// <summary>
	/// ID 5064 with a header and a Req_Friend_Stamina_Recv request.
	/// </summary>
	public   bool P_Req_Friend_Stamina_Recv(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Friend_Stamina_Recv req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5064;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Friend_Stamina_Recv,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5064.
	/// </summary>
	public   bool P_Req_Friend_Stamina_Recv(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Friend_Stamina_Recv req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5064;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Friend_Stamina_Recv,__rmiID);
	}

	/// <summary>
	/// ID 5065 with a header and a Req_Friend_Arena_Start request. Unlike P_Req_Arena_Start at
	/// 5027, it writes no _CheckSum, so its message is one field shorter.
	/// </summary>
	public   bool P_Req_Friend_Arena_Start(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Friend_Arena_Start req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5065;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Friend_Arena_Start,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5065, also without a checksum.
	/// </summary>
	public   bool P_Req_Friend_Arena_Start(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Friend_Arena_Start req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5065;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Friend_Arena_Start,__rmiID);
	}

	/// <summary>
	/// ID 5066 with a header and a Req_TestTower_Floor_Reset request.
	/// </summary>
	public   bool P_Req_TestTower_Floor_Reset(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_TestTower_Floor_Reset req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5066;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_TestTower_Floor_Reset,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5066.
	/// </summary>
	public   bool P_Req_TestTower_Floor_Reset(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_TestTower_Floor_Reset req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5066;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_TestTower_Floor_Reset,__rmiID);
	}

	/// <summary>
	/// ID 5067 with a header and a Req_Spell_List request, the first of five Spell IDs that run
	/// through 5071.
	/// </summary>
	public   bool P_Req_Spell_List(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Spell_List req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5067;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Spell_List,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5067.
	/// </summary>
	public   bool P_Req_Spell_List(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Spell_List req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5067;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Spell_List,__rmiID);
	}

	/// <summary>
	/// ID 5068 with a header and a Req_Spell_Inprint request. The spelling of the type and constant
	/// must match on both sides, since the name string goes to RmiSend.
	/// </summary>
	public   bool P_Req_Spell_Inprint(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Spell_Inprint req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5068;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Spell_Inprint,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5068.
	/// </summary>
	public   bool P_Req_Spell_Inprint(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Spell_Inprint req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5068;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Spell_Inprint,__rmiID);
	}

	/// <summary>
	/// ID 5069 with a header and a Req_Spell_Train request.
	/// </summary>
	public   bool P_Req_Spell_Train(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Spell_Train req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5069;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Spell_Train,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5069.
	/// </summary>
	public   bool P_Req_Spell_Train(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Spell_Train req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5069;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Spell_Train,__rmiID);
	}

	/// <summary>
	/// ID 5070 with a header and a Req_Spell_Evolution request.
	/// </summary>
	public   bool P_Req_Spell_Evolution(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Spell_Evolution req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5070;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Spell_Evolution,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5070.
	/// </summary>
	public   bool P_Req_Spell_Evolution(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Spell_Evolution req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5070;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Spell_Evolution,__rmiID);
	}

	/// <summary>
	/// ID 5071 with a header and a Req_Spell_Enhance request, the last Spell ID.
	/// </summary>
	public   bool P_Req_Spell_Enhance(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Spell_Enhance req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5071;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Spell_Enhance,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5071.
	/// </summary>
	public   bool P_Req_Spell_Enhance(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Spell_Enhance req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5071;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Spell_Enhance,__rmiID);
	}

	/// <summary>
	/// ID 5072 with a header and a Req_Explore_Farm_Invite request. It belongs with the Explore
	/// calls at 5040 to 5045 but takes the next free ID instead.
	/// </summary>
	public   bool P_Req_Explore_Farm_Invite(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_Farm_Invite req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5072;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Explore_Farm_Invite,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5072.
	/// </summary>
	public   bool P_Req_Explore_Farm_Invite(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_Farm_Invite req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5072;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Explore_Farm_Invite,__rmiID);
	}

	/// <summary>
	/// ID 5073 with a header and a Req_Explore_Invite_List request.
	/// </summary>
	public   bool P_Req_Explore_Invite_List(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_Invite_List req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5073;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Explore_Invite_List,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5073.
	/// </summary>
	public   bool P_Req_Explore_Invite_List(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_Invite_List req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5073;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Explore_Invite_List,__rmiID);
	}

	/// <summary>
	/// ID 5074 with a header and a Req_Explore_Farm_Lookup request.
	/// </summary>
	public   bool P_Req_Explore_Farm_Lookup(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_Farm_Lookup req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5074;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Explore_Farm_Lookup,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5074.
	/// </summary>
	public   bool P_Req_Explore_Farm_Lookup(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Explore_Farm_Lookup req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5074;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Explore_Farm_Lookup,__rmiID);
	}

	/// <summary>
	/// ID 5075 with a header and a Req_Ruin_My_Info request, with no checksum, unlike the two Ruin
	/// attack calls that follow.
	/// </summary>
	public   bool P_Req_Ruin_My_Info(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Ruin_My_Info req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5075;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Ruin_My_Info,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5075.
	/// </summary>
	public   bool P_Req_Ruin_My_Info(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Ruin_My_Info req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5075;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Ruin_My_Info,__rmiID);
	}

	/// <summary>
	/// ID 5076, checksummed: header, Req_Ruin_Attack_Start, then _CheckSum.
	/// </summary>
	public   bool P_Req_Ruin_Attack_Start(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Ruin_Attack_Start req,BrivaFen._CheckSum Checksum )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5076;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Ruin_Attack_Start,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5076, with the checksum kept last.
	/// </summary>
	public   bool P_Req_Ruin_Attack_Start(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Ruin_Attack_Start req,BrivaFen._CheckSum Checksum )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5076;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Ruin_Attack_Start,__rmiID);
	}

	/// <summary>
	/// ID 5077, checksummed: header, Req_Ruin_Attack_Finish, then _CheckSum. It is the highest ID
	/// in this class that writes a checksum.
	/// </summary>
	public   bool P_Req_Ruin_Attack_Finish(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Ruin_Attack_Finish req,BrivaFen._CheckSum Checksum )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5077;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Ruin_Attack_Finish,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5077.
	/// </summary>
	public   bool P_Req_Ruin_Attack_Finish(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Ruin_Attack_Finish req,BrivaFen._CheckSum Checksum )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5077;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
	BrivaFen.MyMarshaler.Write(__msg, Checksum);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Ruin_Attack_Finish,__rmiID);
	}

	/// <summary>
	/// ID 5078 with a header and a Req_Ruin_Reward request and no checksum.
	/// </summary>
	public   bool P_Req_Ruin_Reward(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Ruin_Reward req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5078;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Ruin_Reward,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5078.
	/// </summary>
	public   bool P_Req_Ruin_Reward(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Ruin_Reward req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5078;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Ruin_Reward,__rmiID);
	}

	/// <summary>
	/// ID 5079 with a header and a Req_Guild_Create request, the first of eleven Guild IDs that run
	/// through 5089.
	/// </summary>
	public   bool P_Req_Guild_Create(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Create req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5079;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Guild_Create,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5079.
	/// </summary>
	public   bool P_Req_Guild_Create(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Create req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5079;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Guild_Create,__rmiID);
	}

	/// <summary>
	/// ID 5080 with a header and a Req_Guild_List request.
	/// </summary>
	public   bool P_Req_Guild_List(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_List req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5080;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Guild_List,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5080.
	/// </summary>
	public   bool P_Req_Guild_List(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_List req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5080;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Guild_List,__rmiID);
	}

	/// <summary>
	/// ID 5081 with a header and a Req_Guild_Search request.
	/// </summary>
	public   bool P_Req_Guild_Search(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Search req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5081;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Guild_Search,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5081.
	/// </summary>
	public   bool P_Req_Guild_Search(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Search req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5081;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Guild_Search,__rmiID);
	}

	/// <summary>
	/// ID 5082 with a header and a Req_Guild_Quit request.
	/// </summary>
	public   bool P_Req_Guild_Quit(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Quit req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5082;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Guild_Quit,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5082.
	/// </summary>
	public   bool P_Req_Guild_Quit(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Quit req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5082;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Guild_Quit,__rmiID);
	}

	/// <summary>
	/// ID 5083 with a header and a Req_Guild_My_Guild_Info request.
	/// </summary>
	public   bool P_Req_Guild_My_Guild_Info(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_My_Guild_Info req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5083;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Guild_My_Guild_Info,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5083.
	/// </summary>
	public   bool P_Req_Guild_My_Guild_Info(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_My_Guild_Info req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5083;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Guild_My_Guild_Info,__rmiID);
	}

	/// <summary>
	/// ID 5084 with a header and a Req_Guild_Manage request.
	/// </summary>
	public   bool P_Req_Guild_Manage(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Manage req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5084;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Guild_Manage,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5084.
	/// </summary>
	public   bool P_Req_Guild_Manage(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Manage req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5084;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Guild_Manage,__rmiID);
	}

	/// <summary>
	/// ID 5085 with a header and a Req_Guild_Join request.
	/// </summary>
	public   bool P_Req_Guild_Join(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Join req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5085;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Guild_Join,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5085.
	/// </summary>
	public   bool P_Req_Guild_Join(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Join req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5085;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Guild_Join,__rmiID);
	}

	/// <summary>
	/// ID 5086 with a header and a Req_Guild_Donate request.
	/// </summary>
	public   bool P_Req_Guild_Donate(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Donate req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5086;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Guild_Donate,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5086.
	/// </summary>
	public   bool P_Req_Guild_Donate(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Donate req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5086;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Guild_Donate,__rmiID);
	}

	/// <summary>
	/// ID 5087 with a header and a Req_Guild_Levelup request.
	/// </summary>
	public   bool P_Req_Guild_Levelup(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Levelup req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5087;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Guild_Levelup,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5087.
	/// </summary>
	public   bool P_Req_Guild_Levelup(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Levelup req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5087;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Guild_Levelup,__rmiID);
	}

	/// <summary>
	/// ID 5088 with a header and a Req_Guild_Log request.
	/// </summary>
	public   bool P_Req_Guild_Log(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Log req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5088;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Guild_Log,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5088.
	/// </summary>
	public   bool P_Req_Guild_Log(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Log req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5088;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Guild_Log,__rmiID);
	}

	/// <summary>
	/// ID 5089 with a header and a Req_Guild_Activity_List request, the last Guild ID.
	/// </summary>
	public   bool P_Req_Guild_Activity_List(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Activity_List req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5089;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Guild_Activity_List,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5089.
	/// </summary>
	public   bool P_Req_Guild_Activity_List(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Guild_Activity_List req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5089;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Guild_Activity_List,__rmiID);
	}

	/// <summary>
	/// ID 5090 with a header and a Req_Member_Check request. Like all calls here, it still needs a
	/// _CommonHeader argument.
	/// </summary>
	public   bool P_Req_Member_Check(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Member_Check req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5090;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Member_Check,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5090.
	/// </summary>
	public   bool P_Req_Member_Check(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Member_Check req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5090;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Member_Check,__rmiID);
	}

	/// <summary>
	/// ID 5091 with a header and a Req_User_Create request, and no checksum.
	/// </summary>
	public   bool P_Req_User_Create(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_User_Create req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5091;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_User_Create,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5091.
	/// </summary>
	public   bool P_Req_User_Create(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_User_Create req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5091;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_User_Create,__rmiID);
	}

	/// <summary>
	/// ID 5092 with a header and a Req_Billing_Check request.
	/// </summary>
	public   bool P_Req_Billing_Check(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Billing_Check req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5092;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Billing_Check,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5092.
	/// </summary>
	public   bool P_Req_Billing_Check(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Billing_Check req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5092;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Billing_Check,__rmiID);
	}

	/// <summary>
	/// ID 5093 with a header and a Req_Verify_Receipt request. Only the header and request follow
	/// the ID, with no checksum.
	/// </summary>
	public   bool P_Req_Verify_Receipt(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Verify_Receipt req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5093;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Verify_Receipt,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5093.
	/// </summary>
	public   bool P_Req_Verify_Receipt(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Verify_Receipt req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5093;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Verify_Receipt,__rmiID);
	}

	/// <summary>
	/// ID 5094 takes no header or request. Only the RmiID is written, so the message is the ID
	/// alone and the receiver must read nothing after it.
	/// </summary>
	public   bool P_Req_Ping(HostID remote, RmiContext rmiContext )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5094;
	__msg.Write(__rmiID);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Ping,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5094, also writing only the ID before RmiSend.
	/// </summary>
	public   bool P_Req_Ping(HostID[] remotes, RmiContext rmiContext )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5094;
	__msg.Write(__rmiID);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Ping,__rmiID);
	}

	/// <summary>
	/// ID 5095 with a header and a Req_Event_List request, the first of three Event IDs that run
	/// through 5097.
	/// </summary>
	public   bool P_Req_Event_List(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Event_List req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5095;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Event_List,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5095.
	/// </summary>
	public   bool P_Req_Event_List(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Event_List req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5095;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Event_List,__rmiID);
	}

	/// <summary>
	/// ID 5096 with a header and a Req_Event_Read request.
	/// </summary>
	public   bool P_Req_Event_Read(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Event_Read req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5096;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Event_Read,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5096.
	/// </summary>
	public   bool P_Req_Event_Read(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Event_Read req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5096;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Event_Read,__rmiID);
	}

	/// <summary>
	/// ID 5097 with a header and a Req_Event_Reward request.
	/// </summary>
	public   bool P_Req_Event_Reward(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Event_Reward req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5097;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Event_Reward,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5097.
	/// </summary>
	public   bool P_Req_Event_Reward(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Event_Reward req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5097;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Event_Reward,__rmiID);
	}

	/// <summary>
	/// ID 5098 with a header and a Req_C2S_Sync request.
	/// </summary>
	public   bool P_Req_C2S_Sync(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_C2S_Sync req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5098;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_C2S_Sync,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5098.
	/// </summary>
	public   bool P_Req_C2S_Sync(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_C2S_Sync req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5098;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_C2S_Sync,__rmiID);
	}

	/// <summary>
	/// ID 5099 with a header and a Req_Arena_My_Info_Redis request. It is separate from 5029, and
	/// each ID carries its own request type.
	/// </summary>
	public   bool P_Req_Arena_My_Info_Redis(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Arena_My_Info_Redis req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5099;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Arena_My_Info_Redis,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5099.
	/// </summary>
	public   bool P_Req_Arena_My_Info_Redis(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Arena_My_Info_Redis req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5099;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Arena_My_Info_Redis,__rmiID);
	}

	/// <summary>
	/// ID 5100 with a header and a Req_Arena_MatchUserList_Redis request, kept apart from the 5026
	/// list call.
	/// </summary>
	public   bool P_Req_Arena_MatchUserList_Redis(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Arena_MatchUserList_Redis req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5100;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Arena_MatchUserList_Redis,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5100.
	/// </summary>
	public   bool P_Req_Arena_MatchUserList_Redis(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Arena_MatchUserList_Redis req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5100;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Arena_MatchUserList_Redis,__rmiID);
	}

	/// <summary>
	/// ID 5101 with a header and a Req_Quest_Info request.
	/// </summary>
	public   bool P_Req_Quest_Info(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Quest_Info req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5101;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Quest_Info,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5101.
	/// </summary>
	public   bool P_Req_Quest_Info(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Quest_Info req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5101;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Quest_Info,__rmiID);
	}

	/// <summary>
	/// ID 5102 with a header and its Req_ request, sent without a checksum in the same two-field
	/// layout.
	/// </summary>
	public   bool P_Req_Check_XignCode(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Check_XignCode req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5102;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Check_XignCode,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5102.
	/// </summary>
	public   bool P_Req_Check_XignCode(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Check_XignCode req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5102;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Check_XignCode,__rmiID);
	}

	/// <summary>
	/// ID 5103 with a header and a Req_MainShop_List request, separate from the market list at
	/// 5017.
	/// </summary>
	public   bool P_Req_MainShop_List(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_MainShop_List req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5103;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_MainShop_List,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5103.
	/// </summary>
	public   bool P_Req_MainShop_List(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_MainShop_List req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5103;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_MainShop_List,__rmiID);
	}

	/// <summary>
	/// ID 5104 with a header and a Req_MainShop_Buy request.
	/// </summary>
	public   bool P_Req_MainShop_Buy(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_MainShop_Buy req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5104;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_MainShop_Buy,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5104.
	/// </summary>
	public   bool P_Req_MainShop_Buy(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_MainShop_Buy req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5104;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_MainShop_Buy,__rmiID);
	}

	/// <summary>
	/// ID 5105 with a header and a Req_Item_Use_Only_Exp request, under its own ID apart from
	/// Item_Use at 5023.
	/// </summary>
	public   bool P_Req_Item_Use_Only_Exp(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Item_Use_Only_Exp req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5105;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Item_Use_Only_Exp,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5105.
	/// </summary>
	public   bool P_Req_Item_Use_Only_Exp(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Item_Use_Only_Exp req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5105;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Item_Use_Only_Exp,__rmiID);
	}

	/// <summary>
	/// ID 5106 with a header and a Req_Item_PutOn_Auto request, separate from the manual put-on
	/// call at 5011.
	/// </summary>
	public   bool P_Req_Item_PutOn_Auto(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Item_PutOn_Auto req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5106;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Item_PutOn_Auto,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5106.
	/// </summary>
	public   bool P_Req_Item_PutOn_Auto(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Item_PutOn_Auto req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5106;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Item_PutOn_Auto,__rmiID);
	}

	/// <summary>
	/// ID 5107 with a header and a Req_Coupon request.
	/// </summary>
	public   bool P_Req_Coupon(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Coupon req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5107;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Coupon,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5107.
	/// </summary>
	public   bool P_Req_Coupon(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Coupon req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5107;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Coupon,__rmiID);
	}

	/// <summary>
	/// ID 5108 with a header and a Req_Raid_MyInfo request, the first of the three Raid IDs.
	/// </summary>
	public   bool P_Req_Raid_MyInfo(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Raid_MyInfo req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5108;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Raid_MyInfo,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5108.
	/// </summary>
	public   bool P_Req_Raid_MyInfo(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Raid_MyInfo req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5108;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Raid_MyInfo,__rmiID);
	}

	/// <summary>
	/// ID 5109 with a header and a Req_Raid_Start request. Unlike the Arena, War and Ruin start
	/// calls, it writes no _CheckSum.
	/// </summary>
	public   bool P_Req_Raid_Start(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Raid_Start req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5109;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Raid_Start,__rmiID);
	}

	/// <summary>
	/// Multi-target form of ID 5109.
	/// </summary>
	public   bool P_Req_Raid_Start(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Raid_Start req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5109;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Raid_Start,__rmiID);
	}

	/// <summary>
	/// ID 5110, the highest ID here, with a header and a Req_Raid_Finish request and no checksum. A
	/// new call added after it would take 5111 and need its own name constant.
	/// </summary>
	public   bool P_Req_Raid_Finish(HostID remote, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Raid_Finish req )
	{

		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5110;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);

		HostID[] __remoteArr = new HostID[1];
		__remoteArr[0] = remote;
		return RmiSend(__remoteArr,rmiContext,__msg,RmiName_P_Req_Raid_Finish,__rmiID);
	}

	/// <summary>
	/// Array overload for ID 5110.
	/// </summary>
	public   bool P_Req_Raid_Finish(HostID[] remotes, RmiContext rmiContext , BrivaFen._CommonHeader Hd,BrivaFen.Req_Raid_Finish req )
	{
		Message __msg = new Message();
		__msg.SimplePacketMode = base.core.IsSimplePacketMode();
	RmiID __rmiID = (RmiID)5110;
	__msg.Write(__rmiID);
	BrivaFen.MyMarshaler.Write(__msg, Hd);
	BrivaFen.MyMarshaler.Write(__msg, req);
		return RmiSend(remotes,rmiContext,__msg,RmiName_P_Req_Raid_Finish,__rmiID);
	}

	/// <summary>
	/// Reports the IDs this proxy handles by returning Common.RmiIDList. The list comes from that
	/// array, not from the literals in this class, so the two must agree when an ID is added or
	/// changed.
	/// </summary>
	public override RmiID[] GetRmiIDList()
	{
		return Common.RmiIDList;
	}
}
}
