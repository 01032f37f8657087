/*
 * Declares the handler table of a ProudNet RmiStub subclass: one public delegate field per
 * incoming message, plus two invocation hooks, each initialized so that no field is null once an
 * instance exists. Every message default ignores its arguments and returns false, and both hooks
 * default to empty methods with no effect. Game code takes over a message by assigning its own
 * method to the matching field on a given Stub instance. Apart from P_Rpy_Ping and Rpy_Ntf_Chat,
 * every message field takes the same four parameters: remote host, RmiContext, a
 * BrivaFen._CommonHeader and a message-specific BrivaFen body.
 */
using Nettention.Proud;

namespace GameS2C
{
    #region GLOBAL VARIABLE DEFINITION

    public partial class Stub : Nettention.Proud.RmiStub
    {
        /// <summary>
        /// A void hook taking ProudNet's AfterRmiSummary; an anonymous method with no return
        /// statement can only convert to a delegate that returns void. Because the default is an
        /// empty method rather than null, the field can be invoked directly, and observers added
        /// with += run after the empty default at no extra cost.
        /// </summary>
        public AfterRmiInvocationDelegate AfterRmiInvocation = delegate(AfterRmiSummary summary)
        {
        };

        /// <summary>
        /// Follows the same pattern as AfterRmiInvocation but takes a BeforeRmiSummary. As a void
        /// multicast delegate, every method combined into it runs in the order added and no result
        /// is collected, unlike the bool-returning message fields below, where only one result
        /// survives.
        /// </summary>
        public BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate(BeforeRmiSummary summary)
        {
        };

        /// <summary>
        /// This is the only handler shown that takes a bare string and no BrivaFen._CommonHeader, so
        /// header-based code written for the other messages does not fit it.
        /// </summary>
        public Rpy_Ntf_ChatDelegate Rpy_Ntf_Chat = delegate(HostID remote,RmiContext rmiContext, string msg)
        { return false;};
        /// <summary>
        /// Each P_ field follows one naming rule. The delegate type is the field name plus
        /// Delegate, and the body type is the field name without P_ inside BrivaFen, so P_Rpy_Login
        /// pairs with P_Rpy_LoginDelegate and BrivaFen.Rpy_Login. The anonymous method's parameter
        /// types must match the delegate exactly or the initializer will not compile, though its
        /// parameter names are free. remote is the ProudNet HostID of the sending host.
        /// </summary>
        public P_Rpy_LoginDelegate P_Rpy_Login = delegate(HostID remote,RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Login rpy)
        { return false;};
        /// <summary>
        /// Like most handlers here, this receives the shared BrivaFen._CommonHeader as Hd and the
        /// message-specific body as rpy. Both arrive as separate parameters, so a replacement must
        /// read any common fields from Hd rather than from rpy.
        /// </summary>
        public P_Rpy_Card_ListDelegate P_Rpy_Card_List = delegate(HostID remote,RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Card_List rpy)
        { return false;};
        /// <summary>
        /// Assigning with = replaces the default, while combining with += keeps the default in the
        /// invocation list, and a multicast delegate returns only the last method's result. Traced:
        /// the default (false) plus a handler returning true yields true. Adding one more handler
        /// that returns false then yields false, even though one handler returned true.
        /// </summary>
        public P_Rpy_Game_StartDelegate P_Rpy_Game_Start = delegate(HostID remote,RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Game_Start rpy)
        { return false;};
        /// <summary>
        /// Success and failure arrive as two messages with their own body types, so each field
        /// needs its own assignment. Whichever one is left at its default returns false and its
        /// body goes unread.
        /// </summary>
        public P_Rpy_Game_SuccessDelegate P_Rpy_Game_Success = delegate(HostID remote,RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Game_Success rpy)
        { return false;};
        /// <summary>
        /// Because the defaults never read Hd or rpy, they cannot fail on those values. A
        /// replacement that dereferences either one has to cope with whatever values arrive.
        /// </summary>
        public P_Rpy_Game_FailureDelegate P_Rpy_Game_Failure = delegate(HostID remote,RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Game_Failure rpy)
        { return false;};
        /// <summary>
        /// The body type starts with Ntf_, yet the parameter is still named rpy, here and in
        /// P_Ntf_Notice and P_Ntf_Mission_Complete_Popup. The parameter name therefore does not
        /// tell replies from notifications.
        /// </summary>
        public P_Ntf_TimeStamp_Rpy_TempDelegate P_Ntf_TimeStamp_Rpy_Temp = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Ntf_TimeStamp_Rpy_Temp rpy)
        { return false; };
        public P_Ntf_NoticeDelegate P_Ntf_Notice = delegate(HostID remote,RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Ntf_Notice rpy)
        { return false;};
		/// <summary>
		/// These are plain public fields, not events, so any code holding a Stub reference can
		/// overwrite a handler that another component set, or invoke it directly. A later =
		/// discards an earlier assignment without any notice.
		/// </summary>
		public P_Rpy_CheatDelegate P_Rpy_Cheat = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Cheat rpy)
        { return false; };
        public P_Rpy_InventoryDelegate P_Rpy_Inventory = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Inventory rpy)
        { return false; };
        /// <summary>
        /// P_Rpy_Item_PutOn and P_Rpy_Item_PutOn_Auto are distinct fields with distinct delegate
        /// and body types. A handler assigned here is not reached through the other field, which
        /// keeps its false default until it is set separately.
        /// </summary>
        public P_Rpy_Item_PutOnDelegate P_Rpy_Item_PutOn = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Item_PutOn rpy)
        { return false; };
		public P_Rpy_Card_EnhanceDelegate P_Rpy_Card_Enhance = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Card_Enhance rpy)
        { return false; };
        public P_Rpy_Card_EvolutionDelegate P_Rpy_Card_Evolution = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Card_Evolution rpy)
        { return false; };
        public P_Rpy_Item_CombineDelegate P_Rpy_Item_Combine = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Item_Combine rpy)
        { return false; };
		public P_Rpy_Char_SkillUpDelegate P_Rpy_Char_SkillUp = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Char_SkillUp rpy)
        { return false; };
        /// <summary>
        /// Field initializers run for each instance before any constructor body, so every Stub
        /// object carries its own set of these fields. Assigning a handler on one instance leaves
        /// the same field on another instance at its default.
        /// </summary>
        public P_Rpy_Artifact_EnhanceDelegate P_Rpy_Artifact_Enhance = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Artifact_Enhance rpy)
        { return false; };
		public P_Rpy_MarketListDelegate P_Rpy_MarketList = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_MarketList rpy)
        { return false; };
        public P_Rpy_Market_BuyDelegate P_Rpy_Market_Buy = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Market_Buy rpy)
        { return false; };
        /// <summary>
        /// The mail list, read, take and take-all replies are four separate fields. Handling only
        /// P_Rpy_Mail_Take leaves P_Rpy_Mail_Take_All returning false, whatever its body holds.
        /// </summary>
        public P_Rpy_MailListDelegate P_Rpy_MailList = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_MailList rpy)
        { return false; };
		public P_Rpy_Mail_ReadDelegate P_Rpy_Mail_Read = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Mail_Read rpy)
        { return false; };
        public P_Rpy_Mail_TakeDelegate P_Rpy_Mail_Take = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Mail_Take rpy)
        { return false; };
        public P_Rpy_Mail_Take_AllDelegate P_Rpy_Mail_Take_All = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Mail_Take_All rpy)
        { return false; };
		public P_Rpy_Item_UseDelegate P_Rpy_Item_Use = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Item_Use rpy)
        { return false; };
        public P_Rpy_Item_SellDelegate P_Rpy_Item_Sell = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Item_Sell rpy)
        { return false; };
		public P_Rpy_Market_RefreshDelegate P_Rpy_Market_Refresh = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Market_Refresh rpy)
        { return false; };
        public P_Rpy_Arena_MatchUserListDelegate P_Rpy_Arena_MatchUserList = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Arena_MatchUserList rpy)
        { return false; };
        public P_Rpy_Arena_StartDelegate P_Rpy_Arena_Start = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Arena_Start rpy)
        { return false; };
		public P_Rpy_Arena_FinishDelegate P_Rpy_Arena_Finish = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Arena_Finish rpy)
        { return false; };
        public P_Rpy_Arena_My_InfoDelegate P_Rpy_Arena_My_Info = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Arena_My_Info rpy)
        { return false; };
        public P_Rpy_Rank_ListDelegate P_Rpy_Rank_List = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Rank_List rpy)
        { return false; };
		/// <summary>
		/// The header always comes just before the body, and the body is always last. A lambda such
		/// as (remote, ctx, hd, body) =&gt; ... therefore binds by position, and swapping hd and
		/// body does not compile because their types differ.
		/// </summary>
		public P_Rpy_Deck_SetDelegate P_Rpy_Deck_Set = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Deck_Set rpy)
        { return false; };
        public P_Rpy_War_MyCharListDelegate P_Rpy_War_MyCharList = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_War_MyCharList rpy)
        { return false; };
        public P_Rpy_War_MatchUserDelegate P_Rpy_War_MatchUser = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_War_MatchUser rpy)
        { return false; };
		public P_Rpy_War_StartDelegate P_Rpy_War_Start = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_War_Start rpy)
        { return false; };
        public P_Rpy_War_FinishDelegate P_Rpy_War_Finish = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_War_Finish rpy)
        { return false; };
		public P_Rpy_War_RewardDelegate P_Rpy_War_Reward = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_War_Reward rpy)
        { return false; };
        public P_Rpy_War_ResetDelegate P_Rpy_War_Reset = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_War_Reset rpy)
        { return false; };
        /// <summary>
        /// A named method with matching parameter types and a bool return can be assigned directly
        /// as a method group, for example P_Rpy_Attendance_RewardList = OnRewardList. Its parameter
        /// names need not match remote, rmiContext, Hd or rpy.
        /// </summary>
        public P_Rpy_Attendance_RewardListDelegate P_Rpy_Attendance_RewardList = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Attendance_RewardList rpy)
        { return false; };
		public P_Rpy_Attendance_Reward_ItemDelegate P_Rpy_Attendance_Reward_Item = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Attendance_Reward_Item rpy)
        { return false; };
        public P_Rpy_Explore_Farm_StartDelegate P_Rpy_Explore_Farm_Start = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Explore_Farm_Start rpy)
        { return false; };
		public P_Rpy_Explore_My_Farm_StateDelegate P_Rpy_Explore_My_Farm_State = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Explore_My_Farm_State rpy)
        { return false; };
        public P_Rpy_Explore_Farm_RewardDelegate P_Rpy_Explore_Farm_Reward = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Explore_Farm_Reward rpy)
        { return false; };
        public P_Rpy_Explore_Atk_FindDelegate P_Rpy_Explore_Atk_Find = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Explore_Atk_Find rpy)
        { return false; };
        public P_Rpy_Explore_Atk_StartDelegate P_Rpy_Explore_Atk_Start = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Explore_Atk_Start rpy)
        { return false; };
		public P_Rpy_Explore_Atk_FinishDelegate P_Rpy_Explore_Atk_Finish = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Explore_Atk_Finish rpy)
        { return false; };
        public P_Rpy_MissionListDelegate P_Rpy_MissionList = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_MissionList rpy)
        { return false; };
        public P_Rpy_MissionCompleteDelegate P_Rpy_MissionComplete = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_MissionComplete rpy)
        { return false; };
		public P_Rpy_WeekDay_Dungeon_InfoDelegate P_Rpy_WeekDay_Dungeon_Info = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_WeekDay_Dungeon_Info rpy)
        { return false; };
        /// <summary>
        /// A replacement lambda that captures a game object keeps that object reachable for as long
        /// as this Stub holds the field. Reassigning the field to another method releases that
        /// reference.
        /// </summary>
        public P_Rpy_StageDelegate P_Rpy_Stage = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Stage rpy)
        { return false; };
		public P_Rpy_VIPDelegate P_Rpy_VIP = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_VIP rpy)
        { return false; };
        public P_Rpy_ClearTicketDelegate P_Rpy_ClearTicket = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_ClearTicket rpy)
        { return false; };
		public P_Rpy_Navigation_CompDelegate P_Rpy_Navigation_Comp = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Navigation_Comp rpy)
        { return false; };
        public P_Rpy_App_QuitDelegate P_Rpy_App_Quit = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_App_Quit rpy)
        { return false; };
        public P_Rpy_Arena_RecordDelegate P_Rpy_Arena_Record = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Arena_Record rpy)
        { return false; };
		public P_Rpy_Icon_ListDelegate P_Rpy_Icon_List = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Icon_List rpy)
        { return false; };
        public P_Rpy_Icon_ChangeDelegate P_Rpy_Icon_Change = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Icon_Change rpy)
        { return false; };
		/// <summary>
		/// A replacement must return a bool on every code path, just as the defaults do. Returning
		/// true from a handler that skipped the body makes it look, by result alone, like one that
		/// processed it.
		/// </summary>
		public P_Rpy_ResetEventDelegate P_Rpy_ResetEvent = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_ResetEvent rpy)
        { return false; };
        public P_Rpy_Friend_My_ListDelegate P_Rpy_Friend_My_List = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Friend_My_List rpy)
        { return false; };
		public P_Rpy_Friend_Popup_ListDelegate P_Rpy_Friend_Popup_List = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Friend_Popup_List rpy)
        { return false; };
        public P_Rpy_Friend_FindDelegate P_Rpy_Friend_Find = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Friend_Find rpy)
        { return false; };
		public P_Rpy_Friend_Soldier_RegDelegate P_Rpy_Friend_Soldier_Reg = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Friend_Soldier_Reg rpy)
        { return false; };
        public P_Rpy_Friend_ManagementDelegate P_Rpy_Friend_Management = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Friend_Management rpy)
        { return false; };
		public P_Rpy_Friend_Stamina_SendDelegate P_Rpy_Friend_Stamina_Send = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Friend_Stamina_Send rpy)
        { return false; };
        public P_Rpy_Friend_Stamina_RecvDelegate P_Rpy_Friend_Stamina_Recv = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Friend_Stamina_Recv rpy)
        { return false; };
		public P_Rpy_Friend_Arena_StartDelegate P_Rpy_Friend_Arena_Start = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Friend_Arena_Start rpy)
        { return false; };
        public P_Rpy_TestTower_Floor_ResetDelegate P_Rpy_TestTower_Floor_Reset = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_TestTower_Floor_Reset rpy)
        { return false; };
		public P_Rpy_Spell_ListDelegate P_Rpy_Spell_List = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Spell_List rpy)
        { return false; };
        public P_Rpy_Spell_InprintDelegate P_Rpy_Spell_Inprint = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Spell_Inprint rpy)
        { return false; };
		public P_Rpy_Spell_TrainDelegate P_Rpy_Spell_Train = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Spell_Train rpy)
        { return false; };
        public P_Rpy_Spell_EvolutionDelegate P_Rpy_Spell_Evolution = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Spell_Evolution rpy)
        { return false; };
		public P_Rpy_Spell_EnhanceDelegate P_Rpy_Spell_Enhance = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Spell_Enhance rpy)
        { return false; };
        public P_Rpy_Explore_Farm_InviteDelegate P_Rpy_Explore_Farm_Invite = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Explore_Farm_Invite rpy)
        { return false; };
		public P_Rpy_Explore_Invite_ListDelegate P_Rpy_Explore_Invite_List = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Explore_Invite_List rpy)
        { return false; };
        public P_Rpy_Explore_Farm_LookupDelegate P_Rpy_Explore_Farm_Lookup = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Explore_Farm_Lookup rpy)
        { return false; };
		public P_Rpy_Ruin_My_InfoDelegate P_Rpy_Ruin_My_Info = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Ruin_My_Info rpy)
        { return false; };
		public P_Rpy_Ruin_Attack_StartDelegate P_Rpy_Ruin_Attack_Start = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Ruin_Attack_Start rpy)
        { return false; };
        public P_Rpy_Ruin_Attack_FinishDelegate P_Rpy_Ruin_Attack_Finish = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Ruin_Attack_Finish rpy)
        { return false; };
		public P_Rpy_Ruin_RewardDelegate P_Rpy_Ruin_Reward = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Ruin_Reward rpy)
        { return false; };
		/// <summary>
		/// To undo a replacement, assign a new method that returns false. Assigning null takes away
		/// the guarantee these initializers give that every field holds a method.
		/// </summary>
		public P_Rpy_Guild_CreateDelegate P_Rpy_Guild_Create = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Guild_Create rpy)
        { return false; };
		public P_Rpy_Guild_ListDelegate P_Rpy_Guild_List = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Guild_List rpy)
        { return false; };
		public P_Rpy_Guild_SearchDelegate P_Rpy_Guild_Search = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Guild_Search rpy)
        { return false; };
		public P_Rpy_Guild_QuitDelegate P_Rpy_Guild_Quit = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Guild_Quit rpy)
        { return false; };
		public P_Rpy_Guild_My_Guild_InfoDelegate P_Rpy_Guild_My_Guild_Info = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Guild_My_Guild_Info rpy)
        { return false; };
		public P_Rpy_Guild_ManageDelegate P_Rpy_Guild_Manage = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Guild_Manage rpy)
        { return false; };
		public P_Rpy_Guild_JoinDelegate P_Rpy_Guild_Join = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Guild_Join rpy)
        { return false; };
		public P_Rpy_Guild_DonateDelegate P_Rpy_Guild_Donate = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Guild_Donate rpy)
        { return false; };
        public P_Rpy_Guild_LevelupDelegate P_Rpy_Guild_Levelup = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Guild_Levelup rpy)
        { return false; };
		public P_Rpy_Guild_LogDelegate P_Rpy_Guild_Log = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Guild_Log rpy)
        { return false; };
		public P_Rpy_Guild_Activity_ListDelegate P_Rpy_Guild_Activity_List = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Guild_Activity_List rpy)
        { return false; };
		public P_Rpy_Member_CheckDelegate P_Rpy_Member_Check = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Member_Check rpy)
        { return false; };
        public P_Rpy_User_CreateDelegate P_Rpy_User_Create = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_User_Create rpy)
        { return false; };
        public P_Rpy_Billing_CheckDelegate P_Rpy_Billing_Check = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Billing_Check rpy)
        { return false; };
        public P_Rpy_Verify_ReceiptDelegate P_Rpy_Verify_Receipt = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Verify_Receipt rpy)
        { return false; };
        /// <summary>
        /// Unlike its neighbours, this delegate has no BrivaFen._CommonHeader parameter. A handler
        /// written for the header-carrying signature will not compile against it, and code that
        /// reads Hd cannot be shared with it.
        /// </summary>
        public P_Rpy_PingDelegate P_Rpy_Ping = delegate(HostID remote, RmiContext rmiContext, BrivaFen.Rpy_Ping rpy)
        { return false; };
        /// <summary>
        /// The header-carrying shape resumes here after P_Rpy_Ping, so handlers shared through Hd
        /// apply again from this field on.
        /// </summary>
        public P_Rpy_Event_ListDelegate P_Rpy_Event_List = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Event_List rpy)
        { return false; };
        public P_Rpy_Event_ReadDelegate P_Rpy_Event_Read = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Event_Read rpy)
        { return false; };
        public P_Rpy_Event_RewardDelegate P_Rpy_Event_Reward = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Event_Reward rpy)
        { return false; };
        public P_Rpy_C2S_SyncDelegate P_Rpy_C2S_Sync = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_C2S_Sync rpy)
        { return false; };
        /// <summary>
        /// This field and the next have their own delegate and body types, separate from
        /// P_Rpy_Arena_My_Info and P_Rpy_Arena_MatchUserList. Assigning one field of each pair
        /// leaves its counterpart at the false default.
        /// </summary>
        public P_Rpy_Arena_My_Info_RedisDelegate P_Rpy_Arena_My_Info_Redis = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Arena_My_Info_Redis rpy)
        { return false; };
        public P_Rpy_Arena_MatchUserList_RedisDelegate P_Rpy_Arena_MatchUserList_Redis = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Arena_MatchUserList_Redis rpy)
        { return false; };
		public P_Rpy_Quest_InfoDelegate P_Rpy_Quest_Info = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Quest_Info rpy)
        { return false; };
        public P_Rpy_Check_XignCodeDelegate P_Rpy_Check_XignCode = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Check_XignCode rpy)
        { return false; };
		public P_Rpy_MainShop_ListDelegate P_Rpy_MainShop_List = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_MainShop_List rpy)
        { return false; };
		public P_Rpy_MainShop_BuyDelegate P_Rpy_MainShop_Buy = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_MainShop_Buy rpy)
        { return false; };
		/// <summary>
		/// P_Rpy_Item_Use_Only_Exp is separate from P_Rpy_Item_Use and has its own body type. Logic
		/// written for one is not applied to the other unless both fields are set.
		/// </summary>
		public P_Rpy_Item_Use_Only_ExpDelegate P_Rpy_Item_Use_Only_Exp = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Item_Use_Only_Exp rpy)
        { return false; };
        public P_Rpy_Item_PutOn_AutoDelegate P_Rpy_Item_PutOn_Auto = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Item_PutOn_Auto rpy)
        { return false; };
        /// <summary>
        /// This notification field is independent of P_Rpy_MissionComplete and P_Rpy_MissionList.
        /// Each of the three keeps its own default until it is assigned.
        /// </summary>
        public P_Ntf_Mission_Complete_PopupDelegate P_Ntf_Mission_Complete_Popup = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Ntf_Mission_Complete_Popup rpy)
        { return false; };
        public P_Rpy_CouponDelegate P_Rpy_Coupon = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Coupon rpy)
        { return false; };
        public P_Rpy_Raid_MyInfoDelegate P_Rpy_Raid_MyInfo = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Raid_MyInfo rpy)
        { return false; };
        /// <summary>
        /// Removing a handler with -= only works with the same delegate instance that was added. A
        /// lambda written out again compiles to its own method, does not compare equal and removes
        /// nothing, so keep the added delegate in a variable if it must come off later.
        /// </summary>
        public P_Rpy_Raid_StartDelegate P_Rpy_Raid_Start = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Raid_Start rpy)
        { return false; };
        /// <summary>
        /// The last raid reply follows the same four-parameter shape as every other header-carrying
        /// field. It returns false until this instance's field is assigned.
        /// </summary>
        public P_Rpy_Raid_FinishDelegate P_Rpy_Raid_Finish = delegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Rpy_Raid_Finish rpy)
        { return false; };
    }

    #endregion
}
