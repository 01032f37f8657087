// RMI numbers the network code names by symbol. Each equals the id of the same RMI in GameC2S/Common.cs
// (requests, 5xxx) or GameS2C/Common.cs (replies, 6xxx).
namespace BrivaFen
{
	public enum RmiGS_IDs
	{
		RmiID_Req_Spell_List = 5067,
		RmiID_Req_Spell_Inprint = 5068,
		RmiID_Req_Spell_Train = 5069,
		RmiID_Req_Spell_Evolution = 5070,
		RmiID_Req_Spell_Enhance = 5071,
		RmiID_Req_Explore_Invite_List = 5073,
		RmiID_Req_Explore_Farm_Invite = 5072,
		RmiID_Req_Explore_Farm_Lookup = 5074,
		RmiID_Req_Guild_Create = 5079,
		RmiID_Req_Guild_List = 5080,
		RmiID_Req_Guild_My_Guild_Info = 5083,
		RmiID_Req_Guild_Search = 5081,
		RmiID_Req_Guild_Join = 5085,
		RmiID_Req_Guild_Quit = 5082,

		// The request numbers NetManager_GS.ShopRaid.cs names as C2S_Req_*.
		C2S_Req_MainShop_Buy = 5104,
		C2S_Req_Item_Use_Only_Exp = 5105,
		C2S_Req_Item_PutOn_Auto = 5106,
		C2S_Req_Coupon = 5107,
		C2S_Req_Raid_MyInfo = 5108,
		C2S_Req_Raid_Start = 5109,
		C2S_Req_Raid_Finish = 5110,

		// CheckMissionAlarm compares reply numbers with these, but no GameC2S or GameS2C RMI has these names;
		// they are numbered after the last GameC2S id so that they match no reply.
		C2S_Req_Active_Mission_complete = 5111,
		C2S_Req_Mission_Complete_All = 5112,
		C2S_Req_Mission_Complete_Reset = 5113,
		C2S_Req_Mission_Select = 5114,
		C2S_Req_Mission_Sort_Change = 5115,
		C2S_Req_Mission_Subject_All_Hide = 5116,
		C2S_Req_Active_Mission_complete_card_upgrade = 5117,
		C2S_Req_Active_Mission_complete_crystall_craft = 5118,
		C2S_Req_Active_Mission_complete_from_shopopen = 5119,
		C2S_Req_Active_Mission_complete_from_worship = 5120,
		C2S_Req_Active_Mission_complete_stage_raid = 5121,
		C2S_Req_Hall_Rank_Finish = 5122,
		C2S_Req_Active_Mission_complete_hall_rank = 5123,
	}

	public enum e_eRmiDefine_C2S_REQ_REPLY
	{
		e_C2S_Req_Guild_Manage = 5084,
		e_C2S_Req_Guild_Donate = 5086,
		e_C2S_Req_Guild_Levelup = 5087,
		e_C2S_Req_Guild_Log = 5088,
		e_C2S_Req_Guild_Activity_List = 5089,
		e_C2S_Req_Billing_Check = 5092,
		e_C2S_Req_Verify_Receipt = 5093,
		e_C2S_Req_Event_List = 5095,
		e_C2S_Req_Event_Read = 5096,
		e_C2S_Req_Event_Reward = 5097,
		e_C2S_Req_C2S_Sync = 5098,
		e_C2S_Req_Quest_Info = 5101,
		e_C2S_Req_Check_XignCode = 5102,
		e_C2S_Req_MainShop_List = 5103,
	}

	public enum EnumRPCPID_GS
	{
		eP_Rpy_Explore_Atk_Start = 6044,
		eP_Rpy_Explore_Atk_Finish = 6045,
		eP_Rpy_MissionList = 6046,
		eP_Rpy_MissionComplete = 6047,
		eP_Rpy_WeekDay_Dungeon_Info = 6048,
		eP_Rpy_Stage = 6049,
		eP_Rpy_VIP = 6050,
		eP_Rpy_ClearTicket = 6051,
		eP_Rpy_Navigation_Comp = 6052,
		eP_Rpy_App_Quit = 6053,
		eP_Rpy_Arena_Record = 6054,
		eP_Rpy_Icon_List = 6055,
		eP_Rpy_Icon_Change = 6056,
		eP_Rpy_ResetEvent = 6057,
		eP_Rpy_Friend_My_List = 6058,
	}

	public partial class _CommonHeader
	{
		/// <summary>
		/// Reply numbers passed on as the iPacketID of the Recv_ methods.
		/// </summary>
		public static class Protocol
		{
			public const int Rpy_Friend_Popup_List = 6059;
			public const int Rpy_Friend_Find = 6060;
			public const int Rpy_Friend_Soldier_Reg = 6061;
			public const int Rpy_Friend_Management = 6062;
			public const int Rpy_Friend_Stamina_Send = 6063;
			public const int Rpy_Friend_Stamina_Recv = 6064;
			public const int Rpy_Friend_Arena_Start = 6065;
			public const int Rpy_TestTower_Floor_Reset = 6066;
			public const int Rpy_Spell_List = 6067;
			public const int Rpy_Spell_Inprint = 6068;
			public const int Rpy_Spell_Train = 6069;
			public const int Rpy_Spell_Evolution = 6070;
			public const int Rpy_Spell_Enhance = 6071;
			public const int Rpy_Explore_Invite_List = 6073;
			public const int Rpy_Explore_Farm_Invite = 6072;
		}
	}
}
