/*
 * Declares the receiving side of the C2S protocol as a partial Stub built on ProudNet's RmiStub:
 * it reports which RmiIDs it handles and defines a handler delegate type for each incoming
 * message. Each delegate takes the sending host's HostID and the RmiContext first. Most then take
 * the BrivaFen._CommonHeader and a message-specific request struct, and some also take a trailing
 * BrivaFen._CheckSum. P_Req_Ping takes no payload at all, and Ntf_Chat takes only a string. The ID
 * list is read from Common.RmiIDList, so the set of handled IDs is kept there rather than in this
 * class.
 */
using Nettention.Proud;

//  Here is the implementation of C2S stub object. (auto-generated code)
namespace GameC2S
{
    public partial class Stub : RmiStub
    {
        /// <summary>
        /// RmiStub requires this override so the ProudNet core can learn which RmiIDs belong to
        /// this stub. The answer comes from Common.RmiIDList instead of being built from the
        /// delegates below, so the two must be kept in step by hand when messages are added or
        /// removed.
        /// </summary>
        public override RmiID[] GetRmiIDList
        {
            // Nothing is cached or filtered here. Every read goes straight through to
            // Common.RmiIDList, so whatever that member returns at call time is what the stub
            // reports.
            get { return Common.RmiIDList; }
        }

        /// <summary>
        /// This is the only handler that takes a bare string with no BrivaFen._CommonHeader. It cannot
        /// be read through the same header-based path as the P_ handlers.
        /// </summary>
        public delegate bool Ntf_ChatDelegate(HostID remote, RmiContext rmiContext, string msg);
        /// <summary>
        /// Apart from Ntf_Chat and Ping, every handler receives the BrivaFen._CommonHeader first and
        /// then its own request struct. Handling code can read shared fields from Hd without
        /// knowing the message type.
        /// </summary>
        public delegate bool P_Ntf_Notice_Req_TempDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Ntf_Notice_Req_Temp req);
        /// <summary>
        /// Has the same header-plus-request shape as the notice delegate above. A method bound to
        /// it must declare all five parameters in this order, because C# delegate binding checks
        /// the full parameter list and not just the request type.
        /// </summary>
        public delegate bool P_Ntf_TimeStampDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Ntf_TimeStamp req);
        /// <summary>
        /// Takes no checksum parameter, so a method written for one of the five-payload delegates
        /// such as P_Req_Arena_FinishDelegate will not bind here, and the reverse also fails.
        /// </summary>
        public delegate bool P_Req_App_QuitDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_App_Quit req);
        /// <summary>
        /// Arena finish carries an extra BrivaFen._CheckSum after the request body. The checksum
        /// travels alongside the request, so a handler that ignores the third payload argument
        /// processes the result without looking at it.
        /// </summary>
        public delegate bool P_Req_Arena_FinishDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Arena_Finish req, BrivaFen._CheckSum Checksum);
        /// <summary>
        /// This and the _Redis delegate on the next line are distinct delegate types with different
        /// request structs. A handler for one cannot be assigned to the other, even though their
        /// first four parameters are identical.
        /// </summary>
        public delegate bool P_Req_Arena_MatchUserListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Arena_MatchUserList req);
        public delegate bool P_Req_Arena_MatchUserList_RedisDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Arena_MatchUserList_Redis req);
        /// <summary>
        /// This arena query has no checksum. Among the arena delegates, only start and finish carry
        /// BrivaFen._CheckSum.
        /// </summary>
        public delegate bool P_Req_Arena_My_InfoDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Arena_My_Info req);
        /// <summary>
        /// Pairs with P_Req_Arena_My_InfoDelegate the same way the two match-list delegates pair.
        /// Code that serves both must be written against each request struct separately.
        /// </summary>
        public delegate bool P_Req_Arena_My_Info_RedisDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Arena_My_Info_Redis req);
        public delegate bool P_Req_Arena_RecordDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Arena_Record req);
        /// <summary>
        /// Arena start carries a checksum like arena finish, so handlers at both ends of an arena
        /// run must accept the fifth argument.
        /// </summary>
        public delegate bool P_Req_Arena_StartDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Arena_Start req, BrivaFen._CheckSum Checksum);
        public delegate bool P_Req_Artifact_EnhanceDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Artifact_Enhance req);
        public delegate bool P_Req_Attendance_RewardListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Attendance_RewardList req);
        public delegate bool P_Req_Attendance_Reward_ItemDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Attendance_Reward_Item req);
        public delegate bool P_Req_Billing_CheckDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Billing_Check req);
        /// <summary>
        /// Keeps the common header-plus-request shape. Shared fields can be read from Hd, and only
        /// the struct after it differs from the neighbouring delegates.
        /// </summary>
        public delegate bool P_Req_C2S_SyncDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_C2S_Sync req);
        public delegate bool P_Req_Card_EnhanceDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Card_Enhance req);
        public delegate bool P_Req_Card_EvolutionDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Card_Evolution req);
        public delegate bool P_Req_Card_ListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Card_List req);
        public delegate bool P_Req_Char_SkillUpDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Char_SkillUp req);
        public delegate bool P_Req_CheatDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Cheat req);
        public delegate bool P_Req_Check_XignCodeDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Check_XignCode req);
        /// <summary>
        /// Carries a checksum even though no matching start or finish delegate sits beside it. Its
        /// handler signature therefore differs from the plain header-plus-request delegates around
        /// it.
        /// </summary>
        public delegate bool P_Req_ClearTicketDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_ClearTicket req, BrivaFen._CheckSum Checksum);
        public delegate bool P_Req_CouponDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Coupon req);
        public delegate bool P_Req_Deck_SetDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Deck_Set req);
        public delegate bool P_Req_Event_ListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Event_List req);
        public delegate bool P_Req_Event_ReadDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Event_Read req);
        public delegate bool P_Req_Event_RewardDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Event_Reward req);
        /// <summary>
        /// The find step has no checksum. Within the Explore_Atk group, only start and finish on
        /// the next two lines take one.
        /// </summary>
        public delegate bool P_Req_Explore_Atk_FindDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_Atk_Find req);
        /// <summary>
        /// Explore attack finish carries BrivaFen._CheckSum as the last argument, after the request
        /// struct.
        /// </summary>
        public delegate bool P_Req_Explore_Atk_FinishDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_Atk_Finish req, BrivaFen._CheckSum Checksum);
        /// <summary>
        /// Explore attack start also takes the checksum, matching finish, so handling code for the
        /// pair can treat the extra argument the same way.
        /// </summary>
        public delegate bool P_Req_Explore_Atk_StartDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_Atk_Start req, BrivaFen._CheckSum Checksum);
        /// <summary>
        /// None of the Explore_Farm or Explore_Invite delegates from here on carry a checksum. They
        /// bind to ordinary four-payload handlers.
        /// </summary>
        public delegate bool P_Req_Explore_Farm_InviteDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_Farm_Invite req);
        public delegate bool P_Req_Explore_Farm_LookupDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_Farm_Lookup req);
        public delegate bool P_Req_Explore_Farm_RewardDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_Farm_Reward req);
        public delegate bool P_Req_Explore_Farm_StartDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_Farm_Start req);
        public delegate bool P_Req_Explore_Invite_ListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_Invite_List req);
        public delegate bool P_Req_Explore_My_Farm_StateDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Explore_My_Farm_State req);
        /// <summary>
        /// Unlike P_Req_Arena_StartDelegate, this start message has no checksum parameter. A
        /// handler written for the arena start signature therefore cannot be reused here as is.
        /// </summary>
        public delegate bool P_Req_Friend_Arena_StartDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Friend_Arena_Start req);
        public delegate bool P_Req_Friend_FindDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Friend_Find req);
        /// <summary>
        /// Same shape as the rest of the Friend group. No friend delegate takes a checksum.
        /// </summary>
        public delegate bool P_Req_Friend_ManagementDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Friend_Management req);
        public delegate bool P_Req_Friend_My_ListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Friend_My_List req);
        public delegate bool P_Req_Friend_Popup_ListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Friend_Popup_List req);
        public delegate bool P_Req_Friend_Soldier_RegDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Friend_Soldier_Reg req);
        public delegate bool P_Req_Friend_Stamina_RecvDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Friend_Stamina_Recv req);
        public delegate bool P_Req_Friend_Stamina_SendDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Friend_Stamina_Send req);
        /// <summary>
        /// Game failure carries a checksum, as do game start and success on the next two lines. All
        /// three outcomes of a game share the five-payload shape.
        /// </summary>
        public delegate bool P_Req_Game_FailureDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Game_Failure req, BrivaFen._CheckSum Checksum);
        /// <summary>
        /// Its handler must take the checksum even if it only uses the request, because the
        /// parameter is part of the delegate type.
        /// </summary>
        public delegate bool P_Req_Game_StartDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Game_Start req, BrivaFen._CheckSum Checksum);
        /// <summary>
        /// Game success ends the checksum-bearing trio. Moving a game handler between these three
        /// delegates only requires changing the request struct type.
        /// </summary>
        public delegate bool P_Req_Game_SuccessDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Game_Success req, BrivaFen._CheckSum Checksum);
        /// <summary>
        /// The Guild delegates from here through P_Req_Guild_SearchDelegate all use the plain
        /// header-plus-request shape without a checksum.
        /// </summary>
        public delegate bool P_Req_Guild_Activity_ListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Activity_List req);
        public delegate bool P_Req_Guild_CreateDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Create req);
        public delegate bool P_Req_Guild_DonateDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Donate req);
        public delegate bool P_Req_Guild_JoinDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Join req);
        public delegate bool P_Req_Guild_LevelupDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Levelup req);
        public delegate bool P_Req_Guild_ListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_List req);
        public delegate bool P_Req_Guild_LogDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Log req);
        public delegate bool P_Req_Guild_ManageDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Manage req);
        public delegate bool P_Req_Guild_My_Guild_InfoDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_My_Guild_Info req);
        public delegate bool P_Req_Guild_QuitDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Quit req);
        public delegate bool P_Req_Guild_SearchDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Guild_Search req);
        public delegate bool P_Req_Icon_ChangeDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Icon_Change req);
        public delegate bool P_Req_Icon_ListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Icon_List req);
        /// <summary>
        /// Inventory follows the usual four-argument payload. Shared fields live in Hd, and
        /// anything inventory-specific is in the Req_Inventory struct.
        /// </summary>
        public delegate bool P_Req_InventoryDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Inventory req);
        public delegate bool P_Req_Item_CombineDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Item_Combine req);
        public delegate bool P_Req_Item_PutOnDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Item_PutOn req);
        public delegate bool P_Req_Item_PutOn_AutoDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Item_PutOn_Auto req);
        public delegate bool P_Req_Item_SellDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Item_Sell req);
        public delegate bool P_Req_Item_UseDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Item_Use req);
        public delegate bool P_Req_Item_Use_Only_ExpDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Item_Use_Only_Exp req);
        /// <summary>
        /// Login carries a checksum, unlike the neighbouring mail and shop delegates, so its
        /// handler signature has the extra BrivaFen._CheckSum parameter.
        /// </summary>
        public delegate bool P_Req_LoginDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Login req, BrivaFen._CheckSum Checksum);
        public delegate bool P_Req_MailListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_MailList req);
        public delegate bool P_Req_Mail_ReadDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Mail_Read req);
        public delegate bool P_Req_Mail_TakeDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Mail_Take req);
        public delegate bool P_Req_Mail_Take_AllDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Mail_Take_All req);
        public delegate bool P_Req_MainShop_BuyDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_MainShop_Buy req);
        public delegate bool P_Req_MainShop_ListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_MainShop_List req);
        public delegate bool P_Req_MarketListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_MarketList req);
        /// <summary>
        /// Market buy has no checksum. Purchase-style delegates here, such as this one and
        /// P_Req_MainShop_BuyDelegate, take only header and request.
        /// </summary>
        public delegate bool P_Req_Market_BuyDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Market_Buy req);
        public delegate bool P_Req_Market_RefreshDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Market_Refresh req);
        public delegate bool P_Req_Member_CheckDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Member_Check req);
        public delegate bool P_Req_MissionCompleteDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_MissionComplete req);
        public delegate bool P_Req_MissionListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_MissionList req);
        public delegate bool P_Req_Navigation_CompDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Navigation_Comp req);
        /// <summary>
        /// Takes neither header nor request struct. A handler gets only the sender's HostID and the
        /// RmiContext, so no Hd fields or request data are available for this message.
        /// </summary>
        public delegate bool P_Req_PingDelegate(HostID remote, RmiContext rmiContext);
        public delegate bool P_Req_Quest_InfoDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Quest_Info req);
        /// <summary>
        /// Raid finish takes no checksum, unlike the arena, war, ruin, explore attack and game
        /// finish delegates. A handler shared with those would need a different signature.
        /// </summary>
        public delegate bool P_Req_Raid_FinishDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Raid_Finish req);
        public delegate bool P_Req_Raid_MyInfoDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Raid_MyInfo req);
        /// <summary>
        /// Raid start likewise has no checksum, so both ends of a raid bind to plain four-payload
        /// handlers.
        /// </summary>
        public delegate bool P_Req_Raid_StartDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Raid_Start req);
        public delegate bool P_Req_Rank_ListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Rank_List req);
        public delegate bool P_Req_ResetEventDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_ResetEvent req);
        /// <summary>
        /// Ruin attack finish carries the checksum after the request struct.
        /// </summary>
        public delegate bool P_Req_Ruin_Attack_FinishDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Ruin_Attack_Finish req, BrivaFen._CheckSum Checksum);
        /// <summary>
        /// Ruin attack start also carries it, matching finish. The other Ruin delegates that follow
        /// do not.
        /// </summary>
        public delegate bool P_Req_Ruin_Attack_StartDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Ruin_Attack_Start req, BrivaFen._CheckSum Checksum);
        public delegate bool P_Req_Ruin_My_InfoDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Ruin_My_Info req);
        public delegate bool P_Req_Ruin_RewardDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Ruin_Reward req);
        public delegate bool P_Req_Spell_EnhanceDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Spell_Enhance req);
        public delegate bool P_Req_Spell_EvolutionDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Spell_Evolution req);
        /// <summary>
        /// Same shape as the other Spell delegates. None in the Spell group carry a checksum.
        /// </summary>
        public delegate bool P_Req_Spell_InprintDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Spell_Inprint req);
        public delegate bool P_Req_Spell_ListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Spell_List req);
        public delegate bool P_Req_Spell_TrainDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Spell_Train req);
        public delegate bool P_Req_StageDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Stage req);
        public delegate bool P_Req_TestTower_Floor_ResetDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_TestTower_Floor_Reset req);
        /// <summary>
        /// User creation uses the plain shape without a checksum, even though login above has one.
        /// Handlers for the two cannot share a signature.
        /// </summary>
        public delegate bool P_Req_User_CreateDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_User_Create req);
        public delegate bool P_Req_VIPDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_VIP req);
        public delegate bool P_Req_Verify_ReceiptDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_Verify_Receipt req);
        /// <summary>
        /// War finish takes a checksum. The war match, list, reset and reward delegates that follow
        /// do not.
        /// </summary>
        public delegate bool P_Req_War_FinishDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_War_Finish req, BrivaFen._CheckSum Checksum);
        public delegate bool P_Req_War_MatchUserDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_War_MatchUser req);
        public delegate bool P_Req_War_MyCharListDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_War_MyCharList req);
        /// <summary>
        /// Plain header-plus-request. Only War_Finish and War_Start in the war group have the fifth
        /// argument.
        /// </summary>
        public delegate bool P_Req_War_ResetDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_War_Reset req);
        public delegate bool P_Req_War_RewardDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_War_Reward req);
        /// <summary>
        /// War start carries the checksum, matching war finish, so both ends of a war run have the
        /// five-payload signature.
        /// </summary>
        public delegate bool P_Req_War_StartDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_War_Start req, BrivaFen._CheckSum Checksum);
        /// <summary>
        /// The last delegate keeps the common four-payload shape. Any new message added after it
        /// needs its own delegate type here and its ID in Common.RmiIDList for GetRmiIDList to
        /// report it.
        /// </summary>
        public delegate bool P_Req_WeekDay_Dungeon_InfoDelegate(HostID remote, RmiContext rmiContext, BrivaFen._CommonHeader Hd, BrivaFen.Req_WeekDay_Dungeon_Info req);
    }
}
