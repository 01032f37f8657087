/*
 * Declares the receiving side of a ProudNet RMI interface: Stub inherits Nettention.Proud.RmiStub
 * and exposes one public delegate field per incoming message, plus two hooks that take a before or
 * after summary. Every field is initialized with a default that does no work, so each one holds a
 * callable delegate from construction onward. Game code installs behavior by assigning its own
 * method to a field. The message defaults answer false, and the two hooks have empty bodies.
 * Nearly every message handler receives the sender's HostID, the RmiContext, a
 * BrivaFen._CommonHeader and a typed request, and some also take a trailing BrivaFen._CheckSum.
 */
namespace GameC2S
{
	public partial class Stub : Nettention.Proud.RmiStub
	{
		/// <summary>
		/// Hook that receives a Nettention.Proud.AfterRmiSummary. The default lambda has an empty
		/// body and returns nothing, so the delegate is void and, unlike the message handlers,
		/// yields no result. Assigning with = replaces the default. Using += instead builds a
		/// multicast delegate that still runs the empty lambda first, which costs one extra call
		/// and changes nothing.
		/// </summary>
		public AfterRmiInvocationDelegate AfterRmiInvocation = new AfterRmiInvocationDelegate((Nettention.Proud.AfterRmiSummary summary)=>{});
		/// <summary>
		/// Counterpart hook taking a Nettention.Proud.BeforeRmiSummary, also with an empty default.
		/// Because its delegate returns nothing, a replacement cannot report a result or veto
		/// anything through a return value. It can only observe the summary it is given.
		/// </summary>
		public BeforeRmiInvocationDelegate BeforeRmiInvocation = new BeforeRmiInvocationDelegate((Nettention.Proud.BeforeRmiSummary summary)=>{});
		
		/// <summary>
		/// The only handler here without a header or request object: after remote and rmiContext it
		/// takes just a string msg. It still returns bool, like every message handler in this
		/// class. For example, (remote, ctx, msg) =&gt; { Console.WriteLine(msg); return true; }
		/// has the right shape, but a lambda with no return statement does not compile against this
		/// delegate.
		/// </summary>
		public Ntf_ChatDelegate Ntf_Chat = new Ntf_ChatDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									string msg			)
		{ return false; } );
		
		/// <summary>
		/// First of the handlers that take a trailing BrivaFen._CheckSum after the request. The
		/// others with this extra parameter are Game_Start, Game_Success, Game_Failure,
		/// Arena_Start, Arena_Finish, War_Start, War_Finish, Explore_Atk_Start, Explore_Atk_Finish,
		/// ClearTicket, Ruin_Attack_Start and Ruin_Attack_Finish. A replacement for any of these
		/// must accept all five parameters in this order. The default ignores Hd, req and Checksum
		/// alike and returns false.
		/// </summary>
		public P_Req_LoginDelegate P_Req_Login = new P_Req_LoginDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Login req, BrivaFen._CheckSum Checksum			)
		{ return false; } );
		
		/// <summary>
		/// Shows the four-parameter form that most handlers in this class use: remote, rmiContext,
		/// the common header Hd, and a request whose type name matches the field name without the
		/// P_ prefix. The default reads none of its arguments and returns false.
		/// </summary>
		public P_Req_Card_ListDelegate P_Req_Card_List = new P_Req_Card_ListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Card_List req			)
		{ return false; } );
		
		/// <summary>
		/// Same five-parameter shape as P_Req_Login. The checksum arrives as a separate argument
		/// after req rather than inside the request object, so a replacement that wants it must
		/// read the Checksum parameter.
		/// </summary>
		public P_Req_Game_StartDelegate P_Req_Game_Start = new P_Req_Game_StartDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Game_Start req, BrivaFen._CheckSum Checksum			)
		{ return false; } );
		
		/// <summary>
		/// Paired by name with P_Req_Game_Failure below. Both carry the header, a request type of
		/// their own and a checksum. Each field has its own default, so replacing one leaves the
		/// other still returning false.
		/// </summary>
		public P_Req_Game_SuccessDelegate P_Req_Game_Success = new P_Req_Game_SuccessDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Game_Success req, BrivaFen._CheckSum Checksum			)
		{ return false; } );
		
		/// <summary>
		/// Third member of the Game_ group with a checksum. Its request type
		/// BrivaFen.Req_Game_Failure is distinct from the success type, so one method cannot be
		/// assigned to both fields unless it is written once per signature.
		/// </summary>
		public P_Req_Game_FailureDelegate P_Req_Game_Failure = new P_Req_Game_FailureDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Game_Failure req, BrivaFen._CheckSum Checksum			)
		{ return false; } );
		
		/// <summary>
		/// Its request type is BrivaFen.Ntf_TimeStamp rather than a Req_ type, yet the parameter is
		/// still named req and the shape is the plain four-parameter one with no checksum. The
		/// default returns false.
		/// </summary>
		public P_Ntf_TimeStampDelegate P_Ntf_TimeStamp = new P_Ntf_TimeStampDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Ntf_TimeStamp req			)
		{ return false; } );
		
		/// <summary>
		/// Another handler whose request type does not start with Req_, but which uses the
		/// four-parameter form. Its default returns false.
		/// </summary>
		public P_Ntf_Notice_Req_TempDelegate P_Ntf_Notice_Req_Temp = new P_Ntf_Notice_Req_TempDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Ntf_Notice_Req_Temp req			)
		{ return false; } );
		
		public P_Req_CheatDelegate P_Req_Cheat = new P_Req_CheatDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Cheat req			)
		{ return false; } );
		
		public P_Req_InventoryDelegate P_Req_Inventory = new P_Req_InventoryDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Inventory req			)
		{ return false; } );
		
		/// <summary>
		/// Unrelated, as far as this class goes, to P_Req_Item_PutOn_Auto further down. That field
		/// has its own request type and its own default, so assigning this one leaves the other
		/// returning false.
		/// </summary>
		public P_Req_Item_PutOnDelegate P_Req_Item_PutOn = new P_Req_Item_PutOnDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Item_PutOn req			)
		{ return false; } );
		
		/// <summary>
		/// Card_Enhance and the following Card_Evolution both take only Hd and their own request
		/// type, with no checksum.
		/// </summary>
		public P_Req_Card_EnhanceDelegate P_Req_Card_Enhance = new P_Req_Card_EnhanceDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Card_Enhance req			)
		{ return false; } );
		
		public P_Req_Card_EvolutionDelegate P_Req_Card_Evolution = new P_Req_Card_EvolutionDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Card_Evolution req			)
		{ return false; } );
		
		public P_Req_Item_CombineDelegate P_Req_Item_Combine = new P_Req_Item_CombineDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Item_Combine req			)
		{ return false; } );
		
		public P_Req_Char_SkillUpDelegate P_Req_Char_SkillUp = new P_Req_Char_SkillUpDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Char_SkillUp req			)
		{ return false; } );
		
		public P_Req_Artifact_EnhanceDelegate P_Req_Artifact_Enhance = new P_Req_Artifact_EnhanceDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Artifact_Enhance req			)
		{ return false; } );
		
		/// <summary>
		/// MarketList, Market_Buy and Market_Refresh all use the four-parameter form without a
		/// checksum. A replacement handler for any of them receives nothing beyond remote,
		/// rmiContext, Hd and req.
		/// </summary>
		public P_Req_MarketListDelegate P_Req_MarketList = new P_Req_MarketListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_MarketList req			)
		{ return false; } );
		
		public P_Req_Market_BuyDelegate P_Req_Market_Buy = new P_Req_Market_BuyDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Market_Buy req			)
		{ return false; } );
		
		/// <summary>
		/// MailList, Mail_Read, Mail_Take and Mail_Take_All are four separate fields with four
		/// request types. Replacing one handler does not affect the others, which keep returning
		/// false until they are assigned too.
		/// </summary>
		public P_Req_MailListDelegate P_Req_MailList = new P_Req_MailListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_MailList req			)
		{ return false; } );
		
		public P_Req_Mail_ReadDelegate P_Req_Mail_Read = new P_Req_Mail_ReadDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Mail_Read req			)
		{ return false; } );
		
		public P_Req_Mail_TakeDelegate P_Req_Mail_Take = new P_Req_Mail_TakeDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Mail_Take req			)
		{ return false; } );
		
		/// <summary>
		/// Kept apart from P_Req_Mail_Take above. Its request type is BrivaFen.Req_Mail_Take_All,
		/// so a method written for the single-take signature cannot be assigned here.
		/// </summary>
		public P_Req_Mail_Take_AllDelegate P_Req_Mail_Take_All = new P_Req_Mail_Take_AllDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Mail_Take_All req			)
		{ return false; } );
		
		/// <summary>
		/// Item_Use here, Item_Sell next, and P_Req_Item_Use_Only_Exp further down are three
		/// independent fields with their own request types and defaults.
		/// </summary>
		public P_Req_Item_UseDelegate P_Req_Item_Use = new P_Req_Item_UseDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Item_Use req			)
		{ return false; } );
		
		public P_Req_Item_SellDelegate P_Req_Item_Sell = new P_Req_Item_SellDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Item_Sell req			)
		{ return false; } );
		
		public P_Req_Market_RefreshDelegate P_Req_Market_Refresh = new P_Req_Market_RefreshDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Market_Refresh req			)
		{ return false; } );
		
		/// <summary>
		/// Has a variant further down with a suffix on its name and a different request type. The
		/// two fields are independent, so both must be assigned if both messages should be handled.
		/// </summary>
		public P_Req_Arena_MatchUserListDelegate P_Req_Arena_MatchUserList = new P_Req_Arena_MatchUserListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Arena_MatchUserList req			)
		{ return false; } );
		
		/// <summary>
		/// Arena_Start and Arena_Finish take a trailing checksum, while the other Arena handlers
		/// (MatchUserList, My_Info, Record and the suffixed variants) do not.
		/// </summary>
		public P_Req_Arena_StartDelegate P_Req_Arena_Start = new P_Req_Arena_StartDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Arena_Start req, BrivaFen._CheckSum Checksum			)
		{ return false; } );
		
		/// <summary>
		/// Closing half of the Arena_Start pair, with the same five-parameter shape. The default
		/// ignores the checksum and returns false.
		/// </summary>
		public P_Req_Arena_FinishDelegate P_Req_Arena_Finish = new P_Req_Arena_FinishDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Arena_Finish req, BrivaFen._CheckSum Checksum			)
		{ return false; } );
		
		/// <summary>
		/// Like P_Req_Arena_MatchUserList, this has a suffixed variant further down with its own
		/// request type and its own default.
		/// </summary>
		public P_Req_Arena_My_InfoDelegate P_Req_Arena_My_Info = new P_Req_Arena_My_InfoDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Arena_My_Info req			)
		{ return false; } );
		
		public P_Req_Rank_ListDelegate P_Req_Rank_List = new P_Req_Rank_ListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Rank_List req			)
		{ return false; } );
		
		public P_Req_Deck_SetDelegate P_Req_Deck_Set = new P_Req_Deck_SetDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Deck_Set req			)
		{ return false; } );
		
		/// <summary>
		/// Of the six War handlers, only War_Start and War_Finish take a checksum. MyCharList,
		/// MatchUser, Reward and Reset use the four-parameter form.
		/// </summary>
		public P_Req_War_MyCharListDelegate P_Req_War_MyCharList = new P_Req_War_MyCharListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_War_MyCharList req			)
		{ return false; } );
		
		public P_Req_War_MatchUserDelegate P_Req_War_MatchUser = new P_Req_War_MatchUserDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_War_MatchUser req			)
		{ return false; } );
		
		/// <summary>
		/// Checksum-bearing, like the other start and finish handlers listed at P_Req_Login. Its
		/// parameter order matches them: Hd, req, Checksum.
		/// </summary>
		public P_Req_War_StartDelegate P_Req_War_Start = new P_Req_War_StartDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_War_Start req, BrivaFen._CheckSum Checksum			)
		{ return false; } );
		
		public P_Req_War_FinishDelegate P_Req_War_Finish = new P_Req_War_FinishDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_War_Finish req, BrivaFen._CheckSum Checksum			)
		{ return false; } );
		
		/// <summary>
		/// War_Reward and War_Reset below take no checksum, even though they follow the two
		/// checksum handlers of the War group.
		/// </summary>
		public P_Req_War_RewardDelegate P_Req_War_Reward = new P_Req_War_RewardDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_War_Reward req			)
		{ return false; } );
		
		public P_Req_War_ResetDelegate P_Req_War_Reset = new P_Req_War_ResetDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_War_Reset req			)
		{ return false; } );
		
		public P_Req_Attendance_RewardListDelegate P_Req_Attendance_RewardList = new P_Req_Attendance_RewardListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Attendance_RewardList req			)
		{ return false; } );
		
		public P_Req_Attendance_Reward_ItemDelegate P_Req_Attendance_Reward_Item = new P_Req_Attendance_Reward_ItemDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Attendance_Reward_Item req			)
		{ return false; } );
		
		/// <summary>
		/// Among the Explore handlers, only Explore_Atk_Start and Explore_Atk_Finish take a
		/// checksum. The farm handlers here and the invite and lookup handlers further down use the
		/// four-parameter form.
		/// </summary>
		public P_Req_Explore_Farm_StartDelegate P_Req_Explore_Farm_Start = new P_Req_Explore_Farm_StartDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_Farm_Start req			)
		{ return false; } );
		
		public P_Req_Explore_My_Farm_StateDelegate P_Req_Explore_My_Farm_State = new P_Req_Explore_My_Farm_StateDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_My_Farm_State req			)
		{ return false; } );
		
		public P_Req_Explore_Farm_RewardDelegate P_Req_Explore_Farm_Reward = new P_Req_Explore_Farm_RewardDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_Farm_Reward req			)
		{ return false; } );
		
		public P_Req_Explore_Atk_FindDelegate P_Req_Explore_Atk_Find = new P_Req_Explore_Atk_FindDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_Atk_Find req			)
		{ return false; } );
		
		/// <summary>
		/// Five-parameter start handler of the Explore_Atk pair. Its default ignores all arguments
		/// and returns false.
		/// </summary>
		public P_Req_Explore_Atk_StartDelegate P_Req_Explore_Atk_Start = new P_Req_Explore_Atk_StartDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_Atk_Start req, BrivaFen._CheckSum Checksum			)
		{ return false; } );
		
		/// <summary>
		/// Closing half of the Explore_Atk pair, also with a trailing BrivaFen._CheckSum.
		/// </summary>
		public P_Req_Explore_Atk_FinishDelegate P_Req_Explore_Atk_Finish = new P_Req_Explore_Atk_FinishDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_Atk_Finish req, BrivaFen._CheckSum Checksum			)
		{ return false; } );
		
		/// <summary>
		/// MissionList and MissionComplete are separate fields. Completing is not routed through
		/// the list handler.
		/// </summary>
		public P_Req_MissionListDelegate P_Req_MissionList = new P_Req_MissionListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_MissionList req			)
		{ return false; } );
		
		public P_Req_MissionCompleteDelegate P_Req_MissionComplete = new P_Req_MissionCompleteDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_MissionComplete req			)
		{ return false; } );
		
		public P_Req_WeekDay_Dungeon_InfoDelegate P_Req_WeekDay_Dungeon_Info = new P_Req_WeekDay_Dungeon_InfoDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_WeekDay_Dungeon_Info req			)
		{ return false; } );
		
		public P_Req_StageDelegate P_Req_Stage = new P_Req_StageDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Stage req			)
		{ return false; } );
		
		public P_Req_VIPDelegate P_Req_VIP = new P_Req_VIPDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_VIP req			)
		{ return false; } );
		
		/// <summary>
		/// Takes a checksum even though it is not part of a Start and Finish pair. It is the only
		/// handler outside those pairs, apart from P_Req_Login, that has the five-parameter shape.
		/// </summary>
		public P_Req_ClearTicketDelegate P_Req_ClearTicket = new P_Req_ClearTicketDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_ClearTicket req, BrivaFen._CheckSum Checksum			)
		{ return false; } );
		
		public P_Req_Navigation_CompDelegate P_Req_Navigation_Comp = new P_Req_Navigation_CompDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Navigation_Comp req			)
		{ return false; } );
		
		/// <summary>
		/// Four-parameter form. Like every other message default in this class, it returns false
		/// without reading its request.
		/// </summary>
		public P_Req_App_QuitDelegate P_Req_App_Quit = new P_Req_App_QuitDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_App_Quit req			)
		{ return false; } );
		
		public P_Req_Arena_RecordDelegate P_Req_Arena_Record = new P_Req_Arena_RecordDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Arena_Record req			)
		{ return false; } );
		
		/// <summary>
		/// Icon_List and Icon_Change are separate fields with their own request types and defaults.
		/// </summary>
		public P_Req_Icon_ListDelegate P_Req_Icon_List = new P_Req_Icon_ListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Icon_List req			)
		{ return false; } );
		
		public P_Req_Icon_ChangeDelegate P_Req_Icon_Change = new P_Req_Icon_ChangeDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Icon_Change req			)
		{ return false; } );
		
		public P_Req_ResetEventDelegate P_Req_ResetEvent = new P_Req_ResetEventDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_ResetEvent req			)
		{ return false; } );
		
		/// <summary>
		/// Friend handlers run from here to P_Req_Friend_Arena_Start. All of them use the
		/// four-parameter form with no checksum.
		/// </summary>
		public P_Req_Friend_My_ListDelegate P_Req_Friend_My_List = new P_Req_Friend_My_ListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Friend_My_List req			)
		{ return false; } );
		
		public P_Req_Friend_Popup_ListDelegate P_Req_Friend_Popup_List = new P_Req_Friend_Popup_ListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Friend_Popup_List req			)
		{ return false; } );
		
		public P_Req_Friend_FindDelegate P_Req_Friend_Find = new P_Req_Friend_FindDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Friend_Find req			)
		{ return false; } );
		
		public P_Req_Friend_Soldier_RegDelegate P_Req_Friend_Soldier_Reg = new P_Req_Friend_Soldier_RegDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Friend_Soldier_Reg req			)
		{ return false; } );
		
		public P_Req_Friend_ManagementDelegate P_Req_Friend_Management = new P_Req_Friend_ManagementDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Friend_Management req			)
		{ return false; } );
		
		/// <summary>
		/// Stamina_Send and Stamina_Recv below are two independent fields. Assigning one leaves the
		/// other at its false-returning default.
		/// </summary>
		public P_Req_Friend_Stamina_SendDelegate P_Req_Friend_Stamina_Send = new P_Req_Friend_Stamina_SendDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Friend_Stamina_Send req			)
		{ return false; } );
		
		public P_Req_Friend_Stamina_RecvDelegate P_Req_Friend_Stamina_Recv = new P_Req_Friend_Stamina_RecvDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Friend_Stamina_Recv req			)
		{ return false; } );
		
		/// <summary>
		/// Unlike P_Req_Arena_Start, this start handler takes no checksum. Its request is
		/// BrivaFen.Req_Friend_Arena_Start, so a method written for the arena signature cannot be
		/// reused here.
		/// </summary>
		public P_Req_Friend_Arena_StartDelegate P_Req_Friend_Arena_Start = new P_Req_Friend_Arena_StartDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Friend_Arena_Start req			)
		{ return false; } );
		
		public P_Req_TestTower_Floor_ResetDelegate P_Req_TestTower_Floor_Reset = new P_Req_TestTower_Floor_ResetDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_TestTower_Floor_Reset req			)
		{ return false; } );
		
		/// <summary>
		/// Spell handlers from here through P_Req_Spell_Enhance all take Hd and their own request
		/// type, with no checksum.
		/// </summary>
		public P_Req_Spell_ListDelegate P_Req_Spell_List = new P_Req_Spell_ListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Spell_List req			)
		{ return false; } );
		
		public P_Req_Spell_InprintDelegate P_Req_Spell_Inprint = new P_Req_Spell_InprintDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Spell_Inprint req			)
		{ return false; } );
		
		public P_Req_Spell_TrainDelegate P_Req_Spell_Train = new P_Req_Spell_TrainDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Spell_Train req			)
		{ return false; } );
		
		public P_Req_Spell_EvolutionDelegate P_Req_Spell_Evolution = new P_Req_Spell_EvolutionDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Spell_Evolution req			)
		{ return false; } );
		
		public P_Req_Spell_EnhanceDelegate P_Req_Spell_Enhance = new P_Req_Spell_EnhanceDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Spell_Enhance req			)
		{ return false; } );
		
		/// <summary>
		/// Farm_Invite, Invite_List and Farm_Lookup continue the Explore group in the
		/// four-parameter form.
		/// </summary>
		public P_Req_Explore_Farm_InviteDelegate P_Req_Explore_Farm_Invite = new P_Req_Explore_Farm_InviteDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_Farm_Invite req			)
		{ return false; } );
		
		public P_Req_Explore_Invite_ListDelegate P_Req_Explore_Invite_List = new P_Req_Explore_Invite_ListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_Invite_List req			)
		{ return false; } );
		
		public P_Req_Explore_Farm_LookupDelegate P_Req_Explore_Farm_Lookup = new P_Req_Explore_Farm_LookupDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_Farm_Lookup req			)
		{ return false; } );
		
		/// <summary>
		/// Of the Ruin handlers, Ruin_Attack_Start and Ruin_Attack_Finish take a checksum, while
		/// Ruin_My_Info and Ruin_Reward do not.
		/// </summary>
		public P_Req_Ruin_My_InfoDelegate P_Req_Ruin_My_Info = new P_Req_Ruin_My_InfoDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Ruin_My_Info req			)
		{ return false; } );
		
		/// <summary>
		/// Five-parameter start handler of the Ruin_Attack pair.
		/// </summary>
		public P_Req_Ruin_Attack_StartDelegate P_Req_Ruin_Attack_Start = new P_Req_Ruin_Attack_StartDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Ruin_Attack_Start req, BrivaFen._CheckSum Checksum			)
		{ return false; } );
		
		/// <summary>
		/// Closing half of the Ruin_Attack pair, also with a trailing BrivaFen._CheckSum.
		/// </summary>
		public P_Req_Ruin_Attack_FinishDelegate P_Req_Ruin_Attack_Finish = new P_Req_Ruin_Attack_FinishDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Ruin_Attack_Finish req, BrivaFen._CheckSum Checksum			)
		{ return false; } );
		
		public P_Req_Ruin_RewardDelegate P_Req_Ruin_Reward = new P_Req_Ruin_RewardDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Ruin_Reward req			)
		{ return false; } );
		
		/// <summary>
		/// Guild handlers run from here to P_Req_Guild_Activity_List, eleven fields in all. Each
		/// uses the four-parameter form with its own request type.
		/// </summary>
		public P_Req_Guild_CreateDelegate P_Req_Guild_Create = new P_Req_Guild_CreateDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Create req			)
		{ return false; } );
		
		public P_Req_Guild_ListDelegate P_Req_Guild_List = new P_Req_Guild_ListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_List req			)
		{ return false; } );
		
		public P_Req_Guild_SearchDelegate P_Req_Guild_Search = new P_Req_Guild_SearchDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Search req			)
		{ return false; } );
		
		public P_Req_Guild_QuitDelegate P_Req_Guild_Quit = new P_Req_Guild_QuitDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Quit req			)
		{ return false; } );
		
		public P_Req_Guild_My_Guild_InfoDelegate P_Req_Guild_My_Guild_Info = new P_Req_Guild_My_Guild_InfoDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_My_Guild_Info req			)
		{ return false; } );
		
		/// <summary>
		/// Manage, Join, Donate and Levelup are separate fields, so each needs its own assigned
		/// handler before it returns anything but false.
		/// </summary>
		public P_Req_Guild_ManageDelegate P_Req_Guild_Manage = new P_Req_Guild_ManageDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Manage req			)
		{ return false; } );
		
		public P_Req_Guild_JoinDelegate P_Req_Guild_Join = new P_Req_Guild_JoinDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Join req			)
		{ return false; } );
		
		public P_Req_Guild_DonateDelegate P_Req_Guild_Donate = new P_Req_Guild_DonateDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Donate req			)
		{ return false; } );
		
		public P_Req_Guild_LevelupDelegate P_Req_Guild_Levelup = new P_Req_Guild_LevelupDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Levelup req			)
		{ return false; } );
		
		public P_Req_Guild_LogDelegate P_Req_Guild_Log = new P_Req_Guild_LogDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Log req			)
		{ return false; } );
		
		public P_Req_Guild_Activity_ListDelegate P_Req_Guild_Activity_List = new P_Req_Guild_Activity_ListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Activity_List req			)
		{ return false; } );
		
		/// <summary>
		/// Member_Check and User_Create use the four-parameter form like the surrounding handlers.
		/// </summary>
		public P_Req_Member_CheckDelegate P_Req_Member_Check = new P_Req_Member_CheckDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Member_Check req			)
		{ return false; } );
		
		public P_Req_User_CreateDelegate P_Req_User_Create = new P_Req_User_CreateDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_User_Create req			)
		{ return false; } );
		
		/// <summary>
		/// Billing_Check and Verify_Receipt take only Hd and their request. Their defaults return
		/// false like the rest.
		/// </summary>
		public P_Req_Billing_CheckDelegate P_Req_Billing_Check = new P_Req_Billing_CheckDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Billing_Check req			)
		{ return false; } );
		
		public P_Req_Verify_ReceiptDelegate P_Req_Verify_Receipt = new P_Req_Verify_ReceiptDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Verify_Receipt req			)
		{ return false; } );
		
		/// <summary>
		/// The only message handler with no header and no request: its anonymous method takes just
		/// remote and rmiContext. Because these fields are delegates, += combines handlers, and a
		/// multicast delegate returns the result of the last one it runs. For example, after
		/// stub.P_Req_Ping += (r, c) =&gt; true, invoking the field runs this default first
		/// (false), then the new handler (true), and yields true. Assigning with = instead removes
		/// the default entirely.
		/// </summary>
		public P_Req_PingDelegate P_Req_Ping = new P_Req_PingDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext)
		{ return false; } );
		
		/// <summary>
		/// Event_List, Event_Read and Event_Reward are separate fields with separate request types.
		/// </summary>
		public P_Req_Event_ListDelegate P_Req_Event_List = new P_Req_Event_ListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Event_List req			)
		{ return false; } );
		
		public P_Req_Event_ReadDelegate P_Req_Event_Read = new P_Req_Event_ReadDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Event_Read req			)
		{ return false; } );
		
		public P_Req_Event_RewardDelegate P_Req_Event_Reward = new P_Req_Event_RewardDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Event_Reward req			)
		{ return false; } );
		
		/// <summary>
		/// Four-parameter form with BrivaFen.Req_C2S_Sync as the request. Its default returns
		/// false.
		/// </summary>
		public P_Req_C2S_SyncDelegate P_Req_C2S_Sync = new P_Req_C2S_SyncDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_C2S_Sync req			)
		{ return false; } );
		
		/// <summary>
		/// Suffixed variant of P_Req_Arena_My_Info with its own request type. It is neither called
		/// by nor calls the unsuffixed field.
		/// </summary>
		public P_Req_Arena_My_Info_RedisDelegate P_Req_Arena_My_Info_Redis = new P_Req_Arena_My_Info_RedisDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Arena_My_Info_Redis req			)
		{ return false; } );
		
		/// <summary>
		/// Suffixed variant of P_Req_Arena_MatchUserList, independent of it in the same way as the
		/// variant above.
		/// </summary>
		public P_Req_Arena_MatchUserList_RedisDelegate P_Req_Arena_MatchUserList_Redis = new P_Req_Arena_MatchUserList_RedisDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Arena_MatchUserList_Redis req			)
		{ return false; } );
		
		public P_Req_Quest_InfoDelegate P_Req_Quest_Info = new P_Req_Quest_InfoDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Quest_Info req			)
		{ return false; } );
		
		public P_Req_Check_XignCodeDelegate P_Req_Check_XignCode = new P_Req_Check_XignCodeDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Check_XignCode req			)
		{ return false; } );
		
		/// <summary>
		/// MainShop_List and MainShop_Buy are separate from the Market handlers above, each with
		/// its own request type and default.
		/// </summary>
		public P_Req_MainShop_ListDelegate P_Req_MainShop_List = new P_Req_MainShop_ListDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_MainShop_List req			)
		{ return false; } );
		
		public P_Req_MainShop_BuyDelegate P_Req_MainShop_Buy = new P_Req_MainShop_BuyDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_MainShop_Buy req			)
		{ return false; } );
		
		public P_Req_Item_Use_Only_ExpDelegate P_Req_Item_Use_Only_Exp = new P_Req_Item_Use_Only_ExpDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Item_Use_Only_Exp req			)
		{ return false; } );
		
		/// <summary>
		/// Separate from P_Req_Item_PutOn above. Its request type is BrivaFen.Req_Item_PutOn_Auto.
		/// </summary>
		public P_Req_Item_PutOn_AutoDelegate P_Req_Item_PutOn_Auto = new P_Req_Item_PutOn_AutoDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Item_PutOn_Auto req			)
		{ return false; } );
		
		public P_Req_CouponDelegate P_Req_Coupon = new P_Req_CouponDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Coupon req			)
		{ return false; } );
		
		/// <summary>
		/// Raid handlers start here. Raid_Start and Raid_Finish, unlike the Arena, War, Explore_Atk
		/// and Ruin_Attack start and finish pairs, take no checksum parameter.
		/// </summary>
		public P_Req_Raid_MyInfoDelegate P_Req_Raid_MyInfo = new P_Req_Raid_MyInfoDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Raid_MyInfo req			)
		{ return false; } );
		
		/// <summary>
		/// Four-parameter form despite its start role. A method written for the five-parameter
		/// start handlers cannot be assigned here.
		/// </summary>
		public P_Req_Raid_StartDelegate P_Req_Raid_Start = new P_Req_Raid_StartDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Raid_Start req			)
		{ return false; } );
		
		/// <summary>
		/// Last handler in the class. Like every other message default, it ignores its arguments
		/// and returns false until game code assigns a replacement.
		/// </summary>
		public P_Req_Raid_FinishDelegate P_Req_Raid_Finish = new P_Req_Raid_FinishDelegate(
			delegate(
			Nettention.Proud.HostID remote,
			Nettention.Proud.RmiContext rmiContext,
									BrivaFen._CommonHeader Hd, BrivaFen.Req_Raid_Finish req			)
		{ return false; } );
	}
}
