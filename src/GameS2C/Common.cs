/*
 * Defines the numeric message identifiers 6001 through 6111 as RmiID constants from the
 * Nettention.Proud library, plus an array that lists all 111 of them in ascending order. The named
 * constants and the array hold the same values, but they are written separately: the array repeats
 * the raw numbers instead of referring to the constants. Adding, removing or renumbering an
 * identifier therefore means editing both places. Nothing here has methods, instance state or a
 * required call order; it is static data only.
 */
using Nettention.Proud;

namespace GameS2C
{
    /// <summary>
    /// Every member is const or static, so callers read the values through the type name, such as
    /// Common.P_Rpy_Login, without creating an instance.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Values run consecutively from 6001, one per constant in declaration order, so each value
        /// is unique within this class. A new entry would take the next free number, 6112, to keep
        /// the run unbroken. Because these are const fields, C# copies the numbers into every
        /// assembly that references them at compile time, so a renumbered value only reaches those
        /// assemblies once they are rebuilt.
        /// </summary>
        public const RmiID Rpy_Ntf_Chat = (RmiID)6001;
        public const RmiID P_Rpy_Login = (RmiID)6002;
        public const RmiID P_Rpy_Card_List = (RmiID)6003;
        public const RmiID P_Rpy_Game_Start = (RmiID)6004;
        public const RmiID P_Rpy_Game_Success = (RmiID)6005;
        public const RmiID P_Rpy_Game_Failure = (RmiID)6006;
        /// <summary>
        /// Several names here combine parts such as Rpy and Ntf. Only the numeric value tells two
        /// entries apart; the name has no effect on it.
        /// </summary>
        public const RmiID P_Ntf_TimeStamp_Rpy_Temp = (RmiID)6007;
        public const RmiID P_Ntf_Notice = (RmiID)6008;
        public const RmiID P_Rpy_Cheat = (RmiID)6009;
        public const RmiID P_Rpy_Inventory = (RmiID)6010;
        public const RmiID P_Rpy_Item_PutOn = (RmiID)6011;
        public const RmiID P_Rpy_Card_Enhance = (RmiID)6012;
        public const RmiID P_Rpy_Card_Evolution = (RmiID)6013;
        public const RmiID P_Rpy_Item_Combine = (RmiID)6014;
        public const RmiID P_Rpy_Char_SkillUp = (RmiID)6015;
        public const RmiID P_Rpy_Artifact_Enhance = (RmiID)6016;
        public const RmiID P_Rpy_MarketList = (RmiID)6017;
        public const RmiID P_Rpy_Market_Buy = (RmiID)6018;
        public const RmiID P_Rpy_MailList = (RmiID)6019;
        public const RmiID P_Rpy_Mail_Read = (RmiID)6020;
        public const RmiID P_Rpy_Mail_Take = (RmiID)6021;
        public const RmiID P_Rpy_Mail_Take_All = (RmiID)6022;
        public const RmiID P_Rpy_Item_Use = (RmiID)6023;
        public const RmiID P_Rpy_Item_Sell = (RmiID)6024;
        public const RmiID P_Rpy_Market_Refresh = (RmiID)6025;
        public const RmiID P_Rpy_Arena_MatchUserList = (RmiID)6026;
        public const RmiID P_Rpy_Arena_Start = (RmiID)6027;
        public const RmiID P_Rpy_Arena_Finish = (RmiID)6028;
        public const RmiID P_Rpy_Arena_My_Info = (RmiID)6029;
        public const RmiID P_Rpy_Rank_List = (RmiID)6030;
        public const RmiID P_Rpy_Deck_Set = (RmiID)6031;
        public const RmiID P_Rpy_War_MyCharList = (RmiID)6032;
        public const RmiID P_Rpy_War_MatchUser = (RmiID)6033;
        public const RmiID P_Rpy_War_Start = (RmiID)6034;
        public const RmiID P_Rpy_War_Finish = (RmiID)6035;
        public const RmiID P_Rpy_War_Reward = (RmiID)6036;
        public const RmiID P_Rpy_War_Reset = (RmiID)6037;
        public const RmiID P_Rpy_Attendance_RewardList = (RmiID)6038;
        public const RmiID P_Rpy_Attendance_Reward_Item = (RmiID)6039;
        public const RmiID P_Rpy_Explore_Farm_Start = (RmiID)6040;
        public const RmiID P_Rpy_Explore_My_Farm_State = (RmiID)6041;
        public const RmiID P_Rpy_Explore_Farm_Reward = (RmiID)6042;
        public const RmiID P_Rpy_Explore_Atk_Find = (RmiID)6043;
        public const RmiID P_Rpy_Explore_Atk_Start = (RmiID)6044;
        public const RmiID P_Rpy_Explore_Atk_Finish = (RmiID)6045;
        public const RmiID P_Rpy_MissionList = (RmiID)6046;
        public const RmiID P_Rpy_MissionComplete = (RmiID)6047;
        public const RmiID P_Rpy_WeekDay_Dungeon_Info = (RmiID)6048;
        public const RmiID P_Rpy_Stage = (RmiID)6049;
        public const RmiID P_Rpy_VIP = (RmiID)6050;
        public const RmiID P_Rpy_ClearTicket = (RmiID)6051;
        public const RmiID P_Rpy_Navigation_Comp = (RmiID)6052;
        /// <summary>
        /// The position of any identifier in RmiIDList is its value minus 6001. For example, 6053 -
        /// 6001 = 52, so this entry is RmiIDList[52].
        /// </summary>
        public const RmiID P_Rpy_App_Quit = (RmiID)6053;
        public const RmiID P_Rpy_Arena_Record = (RmiID)6054;
        public const RmiID P_Rpy_Icon_List = (RmiID)6055;
        public const RmiID P_Rpy_Icon_Change = (RmiID)6056;
        public const RmiID P_Rpy_ResetEvent = (RmiID)6057;
        public const RmiID P_Rpy_Friend_My_List = (RmiID)6058;
        public const RmiID P_Rpy_Friend_Popup_List = (RmiID)6059;
        public const RmiID P_Rpy_Friend_Find = (RmiID)6060;
        public const RmiID P_Rpy_Friend_Soldier_Reg = (RmiID)6061;
        public const RmiID P_Rpy_Friend_Management = (RmiID)6062;
        public const RmiID P_Rpy_Friend_Stamina_Send = (RmiID)6063;
        public const RmiID P_Rpy_Friend_Stamina_Recv = (RmiID)6064;
        public const RmiID P_Rpy_Friend_Arena_Start = (RmiID)6065;
        public const RmiID P_Rpy_TestTower_Floor_Reset = (RmiID)6066;
        public const RmiID P_Rpy_Spell_List = (RmiID)6067;
        public const RmiID P_Rpy_Spell_Inprint = (RmiID)6068;
        public const RmiID P_Rpy_Spell_Train = (RmiID)6069;
        public const RmiID P_Rpy_Spell_Evolution = (RmiID)6070;
        public const RmiID P_Rpy_Spell_Enhance = (RmiID)6071;
        public const RmiID P_Rpy_Explore_Farm_Invite = (RmiID)6072;
        public const RmiID P_Rpy_Explore_Invite_List = (RmiID)6073;
        public const RmiID P_Rpy_Explore_Farm_Lookup = (RmiID)6074;
        public const RmiID P_Rpy_Ruin_My_Info = (RmiID)6075;
        public const RmiID P_Rpy_Ruin_Attack_Start = (RmiID)6076;
        public const RmiID P_Rpy_Ruin_Attack_Finish = (RmiID)6077;
        public const RmiID P_Rpy_Ruin_Reward = (RmiID)6078;
        /// <summary>
        /// The run continues without gaps through this block. 6079 - 6001 gives index 78 in
        /// RmiIDList.
        /// </summary>
        public const RmiID P_Rpy_Guild_Create = (RmiID)6079;
        public const RmiID P_Rpy_Guild_List = (RmiID)6080;
        public const RmiID P_Rpy_Guild_Search = (RmiID)6081;
        public const RmiID P_Rpy_Guild_Quit = (RmiID)6082;
        public const RmiID P_Rpy_Guild_My_Guild_Info = (RmiID)6083;
        public const RmiID P_Rpy_Guild_Manage = (RmiID)6084;
        public const RmiID P_Rpy_Guild_Join = (RmiID)6085;
        public const RmiID P_Rpy_Guild_Donate = (RmiID)6086;
        public const RmiID P_Rpy_Guild_Levelup = (RmiID)6087;
        public const RmiID P_Rpy_Guild_Log = (RmiID)6088;
        public const RmiID P_Rpy_Guild_Activity_List = (RmiID)6089;
        public const RmiID P_Rpy_Member_Check = (RmiID)6090;
        public const RmiID P_Rpy_User_Create = (RmiID)6091;
        public const RmiID P_Rpy_Billing_Check = (RmiID)6092;
        public const RmiID P_Rpy_Verify_Receipt = (RmiID)6093;
        /// <summary>
        /// This entry sits at index 93 of RmiIDList. Its value follows directly after 6093 and
        /// before 6095, like every other entry, with no skipped numbers.
        /// </summary>
        public const RmiID P_Rpy_Ping = (RmiID)6094;
        public const RmiID P_Rpy_Event_List = (RmiID)6095;
        public const RmiID P_Rpy_Event_Read = (RmiID)6096;
        public const RmiID P_Rpy_Event_Reward = (RmiID)6097;
        public const RmiID P_Rpy_C2S_Sync = (RmiID)6098;
        public const RmiID P_Rpy_Arena_My_Info_Redis = (RmiID)6099;
        public const RmiID P_Rpy_Arena_MatchUserList_Redis = (RmiID)6100;
        public const RmiID P_Rpy_Quest_Info = (RmiID)6101;
        public const RmiID P_Rpy_Check_XignCode = (RmiID)6102;
        public const RmiID P_Rpy_MainShop_List = (RmiID)6103;
        public const RmiID P_Rpy_MainShop_Buy = (RmiID)6104;
        public const RmiID P_Rpy_Item_Use_Only_Exp = (RmiID)6105;
        public const RmiID P_Rpy_Item_PutOn_Auto = (RmiID)6106;
        public const RmiID P_Ntf_Mission_Complete_Popup = (RmiID)6107;
        public const RmiID P_Rpy_Coupon = (RmiID)6108;
        public const RmiID P_Rpy_Raid_MyInfo = (RmiID)6109;
        public const RmiID P_Rpy_Raid_Start = (RmiID)6110;
        /// <summary>
        /// 6111 is the highest identifier. It is the last array element, RmiIDList[110], and 6111 -
        /// 6001 + 1 = 111 gives the array's length.
        /// </summary>
        public const RmiID P_Rpy_Raid_Finish = (RmiID)6111;

        /// <summary>
        /// Holds the same 111 values as the constants above, in ascending order and written as
        /// casts of integer literals, so RmiIDList[i] equals 6001 + i. For example, RmiIDList[0] is
        /// 6001 (Rpy_Ntf_Chat) and RmiIDList[110] is 6111 (P_Rpy_Raid_Finish). This gives code a
        /// single collection for checking or walking the whole range without naming each constant.
        /// Any constant added above without a matching element here would be missing from that
        /// collection, and its position rule would no longer hold. The field is static but neither
        /// const nor readonly. Its initializer runs when the type is initialized, and both the
        /// reference and the elements can be changed afterwards at run time.
        /// </summary>
        public static RmiID[] RmiIDList = {
            (RmiID)6001, (RmiID)6002, (RmiID)6003, (RmiID)6004, (RmiID)6005, (RmiID)6006, (RmiID)6007, (RmiID)6008,
            (RmiID)6009, (RmiID)6010, (RmiID)6011, (RmiID)6012, (RmiID)6013, (RmiID)6014, (RmiID)6015, (RmiID)6016,
            (RmiID)6017, (RmiID)6018, (RmiID)6019, (RmiID)6020, (RmiID)6021, (RmiID)6022, (RmiID)6023, (RmiID)6024,
            (RmiID)6025, (RmiID)6026, (RmiID)6027, (RmiID)6028, (RmiID)6029, (RmiID)6030, (RmiID)6031, (RmiID)6032,
            (RmiID)6033, (RmiID)6034, (RmiID)6035, (RmiID)6036, (RmiID)6037, (RmiID)6038, (RmiID)6039, (RmiID)6040,
            (RmiID)6041, (RmiID)6042, (RmiID)6043, (RmiID)6044, (RmiID)6045, (RmiID)6046, (RmiID)6047, (RmiID)6048,
            (RmiID)6049, (RmiID)6050, (RmiID)6051, (RmiID)6052, (RmiID)6053, (RmiID)6054, (RmiID)6055, (RmiID)6056,
            (RmiID)6057, (RmiID)6058, (RmiID)6059, (RmiID)6060, (RmiID)6061, (RmiID)6062, (RmiID)6063, (RmiID)6064,
            (RmiID)6065, (RmiID)6066, (RmiID)6067, (RmiID)6068, (RmiID)6069, (RmiID)6070, (RmiID)6071, (RmiID)6072,
            (RmiID)6073, (RmiID)6074, (RmiID)6075, (RmiID)6076, (RmiID)6077, (RmiID)6078, (RmiID)6079, (RmiID)6080,
            (RmiID)6081, (RmiID)6082, (RmiID)6083, (RmiID)6084, (RmiID)6085, (RmiID)6086, (RmiID)6087, (RmiID)6088,
            (RmiID)6089, (RmiID)6090, (RmiID)6091, (RmiID)6092, (RmiID)6093, (RmiID)6094, (RmiID)6095, (RmiID)6096,
            (RmiID)6097, (RmiID)6098, (RmiID)6099, (RmiID)6100, (RmiID)6101, (RmiID)6102, (RmiID)6103, (RmiID)6104,
            (RmiID)6105, (RmiID)6106, (RmiID)6107, (RmiID)6108, (RmiID)6109, (RmiID)6110, (RmiID)6111
        };
    }
}
