/*
 * Declares the handler signatures for messages the game server sends to the client, one delegate
 * per case that ProcessReceivedMessage can decode. Each returns bool: true means a handler ran,
 * and false makes the dispatcher show a not-implemented warning. Almost every delegate has the
 * same shape: remote host, RmiContext, the decoded _CommonHeader, then one typed body. That shape
 * follows the dispatcher, which reads a header before the body in every case except chat (6001)
 * and ping (6094). Adding a message means a delegate here and a case in the dispatch switch whose
 * reads and handler call match this signature.
 */
using Nettention.Proud;
using BrivaFen;


namespace GameS2C
{
	public partial class Stub : RmiStub
	{

		/// <summary>
		/// ProudNet asks the stub for this list to learn which message numbers it handles, so every
		/// reply this stub dispatches must appear in Common.RmiIDList.
		/// </summary>
		public override RmiID[] GetRmiIDList
		{
			// ProcessReceivedMessage accepts only the numbers 6001 through 6111 and rewinds on
			// anything else. A number reported in this list but missing from that switch would be
			// claimed here yet never decoded.
			get
			{
               // This resolves to the Common class of the GameS2C namespace, not the LSS2C or
               // LSC2S tables, which share the class name but live in other namespaces.
               return Common.RmiIDList;
        }
		}
		/// <summary>
		/// Chat notices carry only the text, with no _CommonHeader, so this is the one handler here
		/// whose signature lacks Hd; a chat handler cannot be assigned to the P_ delegate shape.
		/// </summary>
		public delegate bool Rpy_Ntf_ChatDelegate(HostID remote, RmiContext rmiContext, string msg);

		/// <summary>
		/// Every P_ delegate takes the sender's HostID, the ProudNet call context, the shared
		/// _CommonHeader and one typed reply; the bool it returns goes back to ProudNet as the
		/// handled flag for that message.
		/// </summary>
		public delegate bool P_Rpy_Verify_ReceiptDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Verify_Receipt rpy);

		/// <summary>
		/// Ping replies also skip _CommonHeader, so a handler written for the header-carrying shape
		/// will not bind here.
		/// </summary>
		public delegate bool P_Rpy_PingDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Rpy_Ping rpy);

		/// <summary>
		/// Matches the call in case 6015: header first, then Rpy_Char_SkillUp.
		/// </summary>
		public delegate bool P_Rpy_Char_SkillUpDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Char_SkillUp rpy);

		/// <summary>
		/// Matches case 6009, which decodes a header and an Rpy_Cheat.
		/// </summary>
		public delegate bool P_Rpy_CheatDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Cheat rpy);

		/// <summary>
		/// Matches case 6031; the dispatcher passes the header it read just before the Rpy_Deck_Set
		/// body.
		/// </summary>
		public delegate bool P_Rpy_Deck_SetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Deck_Set rpy);

		/// <summary>
		/// Called from case 6079, the first of the guild numbers, which run up to 6089.
		/// </summary>
		public delegate bool P_Rpy_Guild_CreateDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Create rpy);

		/// <summary>
		/// Called from case 6084 with the guild-management body.
		/// </summary>
		public delegate bool P_Rpy_Guild_ManageDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Manage rpy);

		/// <summary>
		/// Called from case 6082.
		/// </summary>
		public delegate bool P_Rpy_Guild_QuitDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Quit rpy);

		/// <summary>
		/// Called from case 6056. Listing icons is 6055 and has its own delegate.
		/// </summary>
		public delegate bool P_Rpy_Icon_ChangeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Icon_Change rpy);

		/// <summary>
		/// Called from case 6020 for reading one mail.
		/// </summary>
		public delegate bool P_Rpy_Mail_ReadDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Mail_Read rpy);

		/// <summary>
		/// Called from case 6021. Taking a single mail and taking all (6022) are separate numbers
		/// and separate bodies.
		/// </summary>
		public delegate bool P_Rpy_Mail_TakeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Mail_Take rpy);

		/// <summary>
		/// Called from case 6022.
		/// </summary>
		public delegate bool P_Rpy_Mail_Take_AllDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Mail_Take_All rpy);

		/// <summary>
		/// Called from case 6047. The completion popup notice is 6107 with its own type.
		/// </summary>
		public delegate bool P_Rpy_MissionCompleteDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_MissionComplete rpy);

		/// <summary>
		/// Called from case 6068, one of the spell numbers 6067 to 6071.
		/// </summary>
		public delegate bool P_Rpy_Spell_InprintDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Spell_Inprint rpy);

		/// <summary>
		/// Server-pushed notices use the same shape as replies; the parameter is still named rpy
		/// even though the type is a notice.
		/// </summary>
		public delegate bool P_Ntf_NoticeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Ntf_Notice rpy);

		/// <summary>
		/// Called from case 6014.
		/// </summary>
		public delegate bool P_Rpy_Item_CombineDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Combine rpy);

		/// <summary>
		/// Called from case 6038. The single reward-item reply is 6039.
		/// </summary>
		public delegate bool P_Rpy_Attendance_RewardListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Attendance_RewardList rpy);

		/// <summary>
		/// Called from case 6004. Success and failure arrive as 6005 and 6006 through their own
		/// delegates.
		/// </summary>
		public delegate bool P_Rpy_Game_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Game_Start rpy);

		/// <summary>
		/// The _Redis arena variants are declared as their own reply types, so they need separate
		/// handlers from P_Rpy_Arena_MatchUserListDelegate and P_Rpy_Arena_My_InfoDelegate even
		/// where the content looks alike.
		/// </summary>
		public delegate bool P_Rpy_Arena_MatchUserList_RedisDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_MatchUserList_Redis rpy);

		/// <summary>
		/// Called from case 6039.
		/// </summary>
		public delegate bool P_Rpy_Attendance_Reward_ItemDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Attendance_Reward_Item rpy);

		/// <summary>
		/// A pushed time-stamp that uses the reply shape; keep it apart from the login server's
		/// P_Ntf_LS_TimeStamp, which lives in another message table.
		/// </summary>
		public delegate bool P_Ntf_TimeStamp_Rpy_TempDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Ntf_TimeStamp_Rpy_Temp rpy);

		/// <summary>
		/// Called from case 6016.
		/// </summary>
		public delegate bool P_Rpy_Artifact_EnhanceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Artifact_Enhance rpy);

		/// <summary>
		/// Called from case 6053.
		/// </summary>
		public delegate bool P_Rpy_App_QuitDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_App_Quit rpy);

		/// <summary>
		/// Replies to the client's C2S_Sync request arrive through this handler.
		/// </summary>
		public delegate bool P_Rpy_C2S_SyncDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_C2S_Sync rpy);

		/// <summary>
		/// Called from case 6081.
		/// </summary>
		public delegate bool P_Rpy_Guild_SearchDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Search rpy);

		/// <summary>
		/// Called from case 6107, a notice that still travels with a header like the replies.
		/// </summary>
		public delegate bool P_Ntf_Mission_Complete_PopupDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Ntf_Mission_Complete_Popup rpy);

		/// <summary>
		/// Called from case 6106, separate from the manual put-on reply at 6011.
		/// </summary>
		public delegate bool P_Rpy_Item_PutOn_AutoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_PutOn_Auto rpy);

		/// <summary>
		/// Called from case 6075, first of the ruin numbers 6075 to 6078.
		/// </summary>
		public delegate bool P_Rpy_Ruin_My_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Ruin_My_Info rpy);

		/// <summary>
		/// Called from case 6104. The shop list reply is 6103.
		/// </summary>
		public delegate bool P_Rpy_MainShop_BuyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_MainShop_Buy rpy);

		/// <summary>
		/// Called from case 6097. Event list and event read are 6095 and 6096.
		/// </summary>
		public delegate bool P_Rpy_Event_RewardDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Event_Reward rpy);

		/// <summary>
		/// Called from case 6076.
		/// </summary>
		public delegate bool P_Rpy_Ruin_Attack_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Ruin_Attack_Start rpy);

		/// <summary>
		/// Called from case 6006.
		/// </summary>
		public delegate bool P_Rpy_Game_FailureDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Game_Failure rpy);

		/// <summary>
		/// Called from case 6058, first of the friend numbers 6058 to 6065.
		/// </summary>
		public delegate bool P_Rpy_Friend_My_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_My_List rpy);

		/// <summary>
		/// Called from case 6024.
		/// </summary>
		public delegate bool P_Rpy_Item_SellDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Sell rpy);

		/// <summary>
		/// The login reply carries its own header in Hd; a handler should read that header before
		/// touching rpy.
		/// </summary>
		public delegate bool P_Rpy_LoginDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Login rpy);

		/// <summary>
		/// Called from case 6088.
		/// </summary>
		public delegate bool P_Rpy_Guild_LogDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Log rpy);

		/// <summary>
		/// Called from case 6096.
		/// </summary>
		public delegate bool P_Rpy_Event_ReadDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Event_Read rpy);

		/// <summary>
		/// Called from case 6041.
		/// </summary>
		public delegate bool P_Rpy_Explore_My_Farm_StateDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_My_Farm_State rpy);

		/// <summary>
		/// Called from case 6026. Case 6100 carries the other match-list body.
		/// </summary>
		public delegate bool P_Rpy_Arena_MatchUserListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_MatchUserList rpy);

		/// <summary>
		/// Called from case 6003.
		/// </summary>
		public delegate bool P_Rpy_Card_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Card_List rpy);

		/// <summary>
		/// Called from case 6062.
		/// </summary>
		public delegate bool P_Rpy_Friend_ManagementDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Management rpy);

		/// <summary>
		/// Called from case 6027. The friend arena start is a different number, 6065.
		/// </summary>
		public delegate bool P_Rpy_Arena_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_Start rpy);

		/// <summary>
		/// Called from case 6048.
		/// </summary>
		public delegate bool P_Rpy_WeekDay_Dungeon_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_WeekDay_Dungeon_Info rpy);

		/// <summary>
		/// Called from case 6042.
		/// </summary>
		public delegate bool P_Rpy_Explore_Farm_RewardDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Farm_Reward rpy);

		/// <summary>
		/// Called from case 6074.
		/// </summary>
		public delegate bool P_Rpy_Explore_Farm_LookupDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Farm_Lookup rpy);

		/// <summary>
		/// Called from case 6012.
		/// </summary>
		public delegate bool P_Rpy_Card_EnhanceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Card_Enhance rpy);

		/// <summary>
		/// Called from case 6019.
		/// </summary>
		public delegate bool P_Rpy_MailListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_MailList rpy);

		/// <summary>
		/// Called from case 6017.
		/// </summary>
		public delegate bool P_Rpy_MarketListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_MarketList rpy);

		/// <summary>
		/// Called from case 6101.
		/// </summary>
		public delegate bool P_Rpy_Quest_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Quest_Info rpy);

		/// <summary>
		/// Called from case 6070.
		/// </summary>
		public delegate bool P_Rpy_Spell_EvolutionDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Spell_Evolution rpy);

		/// <summary>
		/// Called from case 6110, between raid info 6109 and raid finish 6111.
		/// </summary>
		public delegate bool P_Rpy_Raid_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Raid_Start rpy);

		/// <summary>
		/// Called from case 6049.
		/// </summary>
		public delegate bool P_Rpy_StageDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Stage rpy);

		/// <summary>
		/// Called from case 6105, distinct from the plain item-use reply at 6023.
		/// </summary>
		public delegate bool P_Rpy_Item_Use_Only_ExpDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Use_Only_Exp rpy);

		/// <summary>
		/// Called from case 6045.
		/// </summary>
		public delegate bool P_Rpy_Explore_Atk_FinishDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Atk_Finish rpy);

		/// <summary>
		/// Called from case 6072.
		/// </summary>
		public delegate bool P_Rpy_Explore_Farm_InviteDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Farm_Invite rpy);

		/// <summary>
		/// Called from case 6109.
		/// </summary>
		public delegate bool P_Rpy_Raid_MyInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Raid_MyInfo rpy);

		/// <summary>
		/// Called from case 6046.
		/// </summary>
		public delegate bool P_Rpy_MissionListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_MissionList rpy);

		/// <summary>
		/// Called from case 6005.
		/// </summary>
		public delegate bool P_Rpy_Game_SuccessDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Game_Success rpy);

		/// <summary>
		/// Called from case 6028.
		/// </summary>
		public delegate bool P_Rpy_Arena_FinishDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_Finish rpy);

		/// <summary>
		/// Called from case 6030.
		/// </summary>
		public delegate bool P_Rpy_Rank_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Rank_List rpy);

		/// <summary>
		/// The billing check reply and the receipt verification reply are declared as distinct
		/// types with distinct handlers.
		/// </summary>
		public delegate bool P_Rpy_Billing_CheckDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Billing_Check rpy);

		/// <summary>
		/// Called from case 6095.
		/// </summary>
		public delegate bool P_Rpy_Event_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Event_List rpy);

		/// <summary>
		/// Called from case 6065.
		/// </summary>
		public delegate bool P_Rpy_Friend_Arena_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Arena_Start rpy);

		/// <summary>
		/// Called from case 6034, one of the war numbers 6032 to 6037.
		/// </summary>
		public delegate bool P_Rpy_War_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_War_Start rpy);

		/// <summary>
		/// Called from case 6044.
		/// </summary>
		public delegate bool P_Rpy_Explore_Atk_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Atk_Start rpy);

		/// <summary>
		/// Called from case 6029. Case 6099 uses the other arena-info body and delegate.
		/// </summary>
		public delegate bool P_Rpy_Arena_My_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_My_Info rpy);

		/// <summary>
		/// Called from case 6099.
		/// </summary>
		public delegate bool P_Rpy_Arena_My_Info_RedisDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_My_Info_Redis rpy);

		/// <summary>
		/// Called from case 6054.
		/// </summary>
		public delegate bool P_Rpy_Arena_RecordDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_Record rpy);

		/// <summary>
		/// Called from case 6013.
		/// </summary>
		public delegate bool P_Rpy_Card_EvolutionDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Card_Evolution rpy);

		/// <summary>
		/// Called from case 6102.
		/// </summary>
		public delegate bool P_Rpy_Check_XignCodeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Check_XignCode rpy);

		/// <summary>
		/// Called from case 6051.
		/// </summary>
		public delegate bool P_Rpy_ClearTicketDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_ClearTicket rpy);

		/// <summary>
		/// Called from case 6108.
		/// </summary>
		public delegate bool P_Rpy_CouponDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Coupon rpy);

		/// <summary>
		/// Called from case 6043.
		/// </summary>
		public delegate bool P_Rpy_Explore_Atk_FindDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Atk_Find rpy);

		/// <summary>
		/// Called from case 6040, first of the explore numbers 6040 to 6045.
		/// </summary>
		public delegate bool P_Rpy_Explore_Farm_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Farm_Start rpy);

		/// <summary>
		/// Called from case 6073.
		/// </summary>
		public delegate bool P_Rpy_Explore_Invite_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Invite_List rpy);

		/// <summary>
		/// Called from case 6060.
		/// </summary>
		public delegate bool P_Rpy_Friend_FindDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Find rpy);

		/// <summary>
		/// Called from case 6059.
		/// </summary>
		public delegate bool P_Rpy_Friend_Popup_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Popup_List rpy);

		/// <summary>
		/// Called from case 6061.
		/// </summary>
		public delegate bool P_Rpy_Friend_Soldier_RegDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Soldier_Reg rpy);

		/// <summary>
		/// Called from case 6064. Sending stamina is 6063 with its own body.
		/// </summary>
		public delegate bool P_Rpy_Friend_Stamina_RecvDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Stamina_Recv rpy);

		/// <summary>
		/// Called from case 6063.
		/// </summary>
		public delegate bool P_Rpy_Friend_Stamina_SendDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Stamina_Send rpy);

		/// <summary>
		/// Called from case 6089, the last guild number.
		/// </summary>
		public delegate bool P_Rpy_Guild_Activity_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Activity_List rpy);

		/// <summary>
		/// Called from case 6086.
		/// </summary>
		public delegate bool P_Rpy_Guild_DonateDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Donate rpy);

		/// <summary>
		/// Called from case 6085.
		/// </summary>
		public delegate bool P_Rpy_Guild_JoinDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Join rpy);

		/// <summary>
		/// Called from case 6087.
		/// </summary>
		public delegate bool P_Rpy_Guild_LevelupDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Levelup rpy);

		/// <summary>
		/// Called from case 6080.
		/// </summary>
		public delegate bool P_Rpy_Guild_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_List rpy);

		/// <summary>
		/// Called from case 6083.
		/// </summary>
		public delegate bool P_Rpy_Guild_My_Guild_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_My_Guild_Info rpy);

		/// <summary>
		/// Called from case 6055.
		/// </summary>
		public delegate bool P_Rpy_Icon_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Icon_List rpy);

		/// <summary>
		/// Called from case 6010.
		/// </summary>
		public delegate bool P_Rpy_InventoryDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Inventory rpy);

		/// <summary>
		/// Called from case 6011.
		/// </summary>
		public delegate bool P_Rpy_Item_PutOnDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_PutOn rpy);

		/// <summary>
		/// Called from case 6023.
		/// </summary>
		public delegate bool P_Rpy_Item_UseDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Use rpy);

		/// <summary>
		/// Called from case 6103.
		/// </summary>
		public delegate bool P_Rpy_MainShop_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_MainShop_List rpy);

		/// <summary>
		/// Called from case 6018.
		/// </summary>
		public delegate bool P_Rpy_Market_BuyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Market_Buy rpy);

		/// <summary>
		/// Called from case 6025.
		/// </summary>
		public delegate bool P_Rpy_Market_RefreshDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Market_Refresh rpy);

		/// <summary>
		/// Called from case 6090.
		/// </summary>
		public delegate bool P_Rpy_Member_CheckDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Member_Check rpy);

		/// <summary>
		/// Called from case 6052.
		/// </summary>
		public delegate bool P_Rpy_Navigation_CompDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Navigation_Comp rpy);

		/// <summary>
		/// Called from case 6111, the highest number the dispatcher accepts.
		/// </summary>
		public delegate bool P_Rpy_Raid_FinishDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Raid_Finish rpy);

		/// <summary>
		/// Called from case 6057.
		/// </summary>
		public delegate bool P_Rpy_ResetEventDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_ResetEvent rpy);

		/// <summary>
		/// Called from case 6077.
		/// </summary>
		public delegate bool P_Rpy_Ruin_Attack_FinishDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Ruin_Attack_Finish rpy);

		/// <summary>
		/// Called from case 6078.
		/// </summary>
		public delegate bool P_Rpy_Ruin_RewardDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Ruin_Reward rpy);

		/// <summary>
		/// Called from case 6071.
		/// </summary>
		public delegate bool P_Rpy_Spell_EnhanceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Spell_Enhance rpy);

		/// <summary>
		/// Called from case 6067.
		/// </summary>
		public delegate bool P_Rpy_Spell_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Spell_List rpy);

		/// <summary>
		/// Called from case 6069.
		/// </summary>
		public delegate bool P_Rpy_Spell_TrainDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_Spell_Train rpy);

		/// <summary>
		/// Each delegate's reply type is a separate class, so a new message needs its own delegate
		/// and cannot reuse a neighbour's even when the fields match.
		/// </summary>
		public delegate bool P_Rpy_TestTower_Floor_ResetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_TestTower_Floor_Reset rpy);

		/// <summary>
		/// Called from case 6091.
		/// </summary>
		public delegate bool P_Rpy_User_CreateDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_User_Create rpy);

		/// <summary>
		/// Called from case 6050.
		/// </summary>
		public delegate bool P_Rpy_VIPDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_VIP rpy);

		/// <summary>
		/// Called from case 6035.
		/// </summary>
		public delegate bool P_Rpy_War_FinishDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_War_Finish rpy);

		/// <summary>
		/// Called from case 6033.
		/// </summary>
		public delegate bool P_Rpy_War_MatchUserDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_War_MatchUser rpy);

		/// <summary>
		/// Called from case 6032.
		/// </summary>
		public delegate bool P_Rpy_War_MyCharListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_War_MyCharList rpy);

		/// <summary>
		/// Called from case 6037.
		/// </summary>
		public delegate bool P_Rpy_War_ResetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_War_Reset rpy);

		/// <summary>
		/// Called from case 6036.
		/// </summary>
		public delegate bool P_Rpy_War_RewardDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, _CommonHeader Hd, Rpy_War_Reward rpy);

	};
}
