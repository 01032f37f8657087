/*
 * Declares the plain data shapes for client–server messages, grouped by feature. Most come in
 * pairs: a Req_ class holds what is sent, and the matching Rpy_ class holds what comes back, often
 * a result byte followed by the changed player values. The classes carry only public fields and no
 * logic. Several of them nest shared shapes such as SItem, SCard, DeckSlot or SGuild_Buff that are
 * declared elsewhere. Fields have no initializers, so every list and reference field is null until
 * the sender assigns it. Only the two structs here have code: a copy constructor that gives the
 * copy its own list, and a reset method.
 */
using System.Collections.Generic;

namespace BrivaFen
{
    #region Game War

    /// <summary>
    /// Reports war progress in one reply: the step, the reset count, the coin balance, the active
    /// guild buff and the state of each of the player's characters.
    /// </summary>
    public class Rpy_War_MyCharList
    {
        /// <summary>
        /// A byte, so it holds only 0 to 255; the other war messages carry a byte of the same kind
        /// named byWarMatch_Step.
        /// </summary>
        public byte byMyWarMatch_Step;
        public byte byWarResetCnt;
        public int iWarCoin;
        public SGuild_Buff sGuildWarBuff;
        public List<SChar_State> lstChar_State;
    }

    /// <summary>
    /// Value type describing one user in war matching, with that user's characters in
    /// lstWarMatchChar. Plain assignment copies the fields but leaves both copies pointing at one
    /// list; the copy constructor below builds a new one instead.
    /// </summary>
    public struct SWarMatchUser
    {
        public byte byWarMatch_Step;
        public long lUser_UID;
        public string strName;
        public int iExp;
        public int iCharIconPID;
        public int iFrameIconPID;
        public int iBattlePower;
        public List<SWarMatchChar> lstWarMatchChar;

        /// <summary>
        /// Copies each field from data. strName is shared, which is harmless because strings are
        /// immutable. lstWarMatchChar gets a new List built from the source's items, so adding or
        /// removing entries on the copy leaves the source's list unchanged. The elements are copied
        /// as List copies them: by value if SWarMatchChar is a struct, by reference otherwise.
        /// </summary>
        public SWarMatchUser(SWarMatchUser data)
        {
            byWarMatch_Step = data.byWarMatch_Step;
            lUser_UID = data.lUser_UID;
            strName = data.strName;
            iExp = data.iExp;
            iCharIconPID = data.iCharIconPID;
            iFrameIconPID = data.iFrameIconPID;
            iBattlePower = data.iBattlePower;
            // The List constructor that takes a collection throws ArgumentNullException when given
            // null, as it is on default(SWarMatchUser), so the source's list must be assigned
            // before copying.
            lstWarMatchChar = new List<SWarMatchChar>(data.lstWarMatchChar);
        }
    }

    /// <summary>
    /// Has no fields: the request's type is its whole content, as with the other empty Req_ classes
    /// below.
    /// </summary>
    public class Req_War_MatchUser
    {
    }

    /// <summary>
    /// sWarMatchUser is a struct, so reading it from this reply yields a copy whose list is still
    /// shared unless the SWarMatchUser copy constructor is used.
    /// </summary>
    public class Rpy_War_MatchUser
    {
        public byte byRet;
        public SWarMatchUser sWarMatchUser;
    }

    /// <summary>
    /// Names the opponent by lMatchUser_UID and sends the chosen deck as byDeckType with its
    /// lstDeckSlot entries.
    /// </summary>
    public class Req_War_Start
    {
        public long lMatchUser_UID;
        public byte byDeckType;
        public List<DeckSlot> lstDeckSlot;
    }

    /// <summary>
    /// Returns the opponent's cards, spells and guild battle buffs next to the player's own deck
    /// and buffs. The deck fields use the same names and types as in Req_War_Start.
    /// </summary>
    public class Rpy_War_Start
    {
        public byte byRet;

        public List<SCard> lstMatchUser_CardList;
        public List<SSpell> lstMatchUser_SpellList;
        public List<SGuild_Buff> lstMatchUser_GuildBattleBuff;

        public byte byDeckType;
        public List<DeckSlot> lstDeckSlot;
        public List<SGuild_Buff> lst_MyGuildBattleBuff;
    }

    /// <summary>
    /// Sends the match outcome, the character states for both sides and a list of
    /// TInGame_CheckValue entries. The opponent is named by the same lMatchUser_UID field as in
    /// Req_War_Start.
    /// </summary>
    public class Req_War_Finish
    {
        public byte byGamemodeResult;
        public long lMatchUser_UID;

        public List<SChar_State> lstMyChar_State;
        public List<SMatchChar_State> lstMatchChar_State;

        public List<TInGame_CheckValue> lstCheckValue;
    }

    /// <summary>
    /// Echoes byGamemodeResult from the request and returns the new war step.
    /// </summary>
    public class Rpy_War_Finish
    {
        public byte byRet;
        public byte byGamemodeResult;

        public byte byWarMatch_Step;
    }

    public class Req_War_Reward
    {
    }

    /// <summary>
    /// Reports the gold and war coin totals with the new war step. It carries a card field and an
    /// item field next to byObjectType.
    /// </summary>
    public class Rpy_War_Reward
    {
        public byte byRet;

        public byte byWarMatch_Step;
        public int iGold;
        public int iWarCoin;

        public byte byObjectType;
        public SCard sCard;
        public SItem sItem;
    }
    public class Req_War_Reset
    {
    }

    /// <summary>
    /// Holds only the result and the new reset count, as a byte just like
    /// Rpy_War_MyCharList.byWarResetCnt.
    /// </summary>
    public class Rpy_War_Reset
    {
        public byte byRet;

        public byte byWarResetCnt;
    }
    #endregion

    #region Explore    
    /// <summary>
    /// The farm type, farm time and deck type are each a byte, so each ranges 0 to 255. The reply
    /// echoes all three and adds lRegExploreUID.
    /// </summary>
    public class Req_Explore_Farm_Start
    {
        public long lExplore_UID;
        public byte byRegType;
        public byte byExplore_FarmType;
        public byte byExplore_FarmTime;
        public byte byDeckType;
        public List<DeckSlot> lstDeckSlot;
    }

    public class Rpy_Explore_Farm_Start
    {
        public byte byRet;
        public byte byExplore_FarmType;
        public byte byExplore_FarmTime;
        public byte byDeckType;
        public long lRegExploreUID;
        public List<DeckSlot> lstDeckSlot;
    }

    public class Req_Explore_My_Farm_State
    {
    }

    /// <summary>
    /// Two lists share the SFarmUser type: lstFarmUser and lstAtkFarmMatchUser. The stamina refill
    /// time and lAtkEndTime are longs, while the stamina and attack counts are ints.
    /// </summary>
    public class Rpy_Explore_My_Farm_State
    {
        public byte byRet;
        public int iExploreStamina;
        public long lExploreStamina_NextTime;
        public byte byIsOpen_RuinMode;
        public int iExploreAtkCnt;
        public List<SChar_State> lstMyChar_State;
        public List<SFarmUser> lstFarmUser;
        public List<SFarmUser> lstAtkFarmMatchUser;
        public long lAtkEndTime;
        public SGuild_Buff sGuildExploreBuff;
    }

    /// <summary>
    /// Picks one slot by number; the reply echoes byExplore_SlotNum beside the reward items.
    /// </summary>
    public class Req_Explore_Farm_Reward
    {
        public byte byExplore_SlotNum;
    }

    public class Rpy_Explore_Farm_Reward
    {
        public byte byRet;
        public byte byExplore_SlotNum;
        public byte byIsOpen_RuinMode;
        public List<SItem> lstReward_Item;
    }

    public class Req_Explore_Atk_Find
    {
    }

    /// <summary>
    /// Returns a gold total together with a list of candidate SFarmUser entries, which may hold any
    /// number of users.
    /// </summary>
    public class Rpy_Explore_Atk_Find
    {
        public byte byRet;
        public int iGold;
        public List<SFarmUser> lstMatchUser;
    }

    public class Req_Explore_Atk_Start
    {
        public long lMatchUser_UID;
        public byte byDeckType;
        public List<DeckSlot> lstDeckSlot;
    }

    public class Rpy_Explore_Atk_Start
    {
        public byte byRet;
        public int iExploreStamina;
        public long lExploreStamina_NextTime;

        public List<SCard> lstMatchUser_CardList;

        public byte byDeckType;
        public List<DeckSlot> lstDeckSlot;
    }

    /// <summary>
    /// Same shape as Req_War_Finish, except that the opponent field is named lMatchUserNo rather
    /// than lMatchUser_UID. Code that fills either class must use that class's own field name.
    /// </summary>
    public class Req_Explore_Atk_Finish
    {
        public byte byGamemodeResult;
        public long lMatchUserNo;

        public List<SChar_State> lstMyChar_State;
        public List<SMatchChar_State> lstMatchChar_State;

        public List<TInGame_CheckValue> lstCheckValue;
    }

    public class Rpy_Explore_Atk_Finish
    {
        public byte byRet;
        public byte byGamemodeResult;
        public byte byIsOpen_RuinMode;
        public List<SItem> lstReward_Item;
    }
    #endregion Explore

    #region WeekDay_Dungeon
    public class Req_WeekDay_Dungeon_Info
    {
    }

    /// <summary>
    /// Returns all weekday dungeon entries in one list.
    /// </summary>
    public class Rpy_WeekDay_Dungeon_Info
    {
        public byte byRet;
        public List<SWeekday_Dungeon> listSWday_Dungeon;
    }
    #endregion WeekDay_Dungeon

    #region Stage

    /// <summary>
    /// byRefresh is a byte rather than a bool; the friend list requests carry a field of the same
    /// name and type.
    /// </summary>
    public class Req_Stage
    {
        public byte byRefresh;
    }

    /// <summary>
    /// Paging is given as current and maximum counts. Three stage lists share SStageState, while
    /// listHeroStage uses SStageState_Hero.
    /// </summary>
    public class Rpy_Stage
    {
        public byte byRet;

        public int iPageCurCount;
        public int iPageMaxCount;
        public List<SStageState> listRiftStage;
        public List<SStageState> listHeroTestStage;
        public List<SStageState> listNormalStage;
        public List<SStageState_Hero> listHeroStage;
    }
    #endregion Stage

    #region  Icon
    public class Req_Icon_List
    {
    }

    /// <summary>
    /// Picks an icon by type, subtype and iPID, all sent in one request.
    /// </summary>
    public class Req_Icon_Change
    {
        public byte byIconType;
        public byte byIconSubType;
        public int iPID;
    }
    #endregion Icon

    #region ResetEvent
    public class Req_ResetEvent
    {
    }

    /// <summary>
    /// Returns every counter this reset touches in one message: purchase counts, try counts, one
    /// refresh count per market, iAccureTime and the guild donation try count. Apart from byRet,
    /// only byGuildDonateTryCnt is a byte; the rest are ints.
    /// </summary>
    public class Rpy_ResetEvent
    {
        public byte byRet;
        public int iBuyStaminaCnt;
        public int iBuySkillPointCnt;
        public int iReset_ArenaTryCnt;
        public int iBuyExploreStaminaCnt;
        public int iBuyClearTicketCnt;
        public int iReset_Raid_TryCnt;
        public int iMarket_Arena_Refresh_Cnt;
        public int iMarket_War_Refresh_Cnt;
        public int iMarket_Black_Refresh_Cnt;
        public int iMarket_Hidden_Refresh_Cnt;
        public int iMarket_Normal_Refresh_Cnt;
        public int iMarket_Guild_Refresh_Cnt;
        public int iAccureTime;
        public byte byGuildDonateTryCnt;
    }
    #endregion ResetEvent

    /// <summary>
    /// iPageCurCnt asks for a page; the reply echoes it and adds iPageMaxCnt so the caller knows
    /// where paging ends.
    /// </summary>
    public class Req_Friend_My_List
    {
        public int iPageCurCnt;
        public byte byRefresh;
    }

    public class Rpy_Friend_My_List
    {
        public byte byRet;
        public byte byRefresh;
        public int iPageCurCnt;
        public int iPageMaxCnt;
        public SSoldierIcon sSoldierInfo;
        public List<SMyFriend> lstMyFriend;
    }

    /// <summary>
    /// byReqType selects the list; Rpy_Friend_Popup_List echoes it with paging counts.
    /// </summary>
    public class Req_Friend_Popup_List
    {
        public byte byReqType;
        public byte byRefresh;
    }

    public class Rpy_Friend_Popup_List
    {
        public byte byRet;
        public byte byReqType;
        public int iPageCurCnt;
        public int iPageMaxCnt;
        public List<SFriend> lstFriend;
    }

    /// <summary>
    /// Searches by name string; the reply holds a list, so a search can return zero, one or several
    /// SFriend entries.
    /// </summary>
    public class Req_Friend_Find
    {
        public string strUserName;
    }

    public class Rpy_Friend_Find
    {
        public byte byRet;
        public List<SFriend> lstFriend;
    }

    public class Req_Friend_Soldier_Reg
    {
        public SSoldierIcon sSoldierIcon;
    }

    public class Rpy_Friend_Soldier_Reg
    {
        public byte byRet;
        public SSoldierIcon sSoldierIcon;
    }

    /// <summary>
    /// The action is chosen by byManagementType and applied to the user named by strUserName. The
    /// reply echoes both and adds an SMyFriend.
    /// </summary>
    public class Req_Friend_Management
    {
        public byte byManagementType;
        public string strUserName;
    }

    public class Rpy_Friend_Management
    {
        public byte byRet;
        public byte byManagementType;
        public string strUserName;
        public SMyFriend sMyFriend;
    }

    /// <summary>
    /// Targets one user by lUserNo; the reply returns the whole updated SFriendStamina list, not
    /// only that user's entry.
    /// </summary>
    public class Req_Friend_Stamina_Send
    {
        public long lUserNo;
    }

    public class Rpy_Friend_Stamina_Send
    {
        public byte byRet;
        public List<SFriendStamina> lstFriendStamina;
    }

    public class Req_Friend_Stamina_Recv
    {
        public long lUserNo;
    }

    /// <summary>
    /// Carries the new stamina value and its long next-time value along with the updated
    /// SFriendStamina list.
    /// </summary>
    public class Rpy_Friend_Stamina_Recv
    {
        public byte byRet;
        public int iStamina;
        public long IStaminaNextTime;
        public List<SFriendStamina> lstFriendStamina;
    }

    public class Req_Friend_Arena_Start
    {
        public long lFriendUserNo;
    }

    /// <summary>
    /// Same content as Rpy_War_Start, except that it has no byDeckType and its spell list is named
    /// lstMatchUser_Spell instead of lstMatchUser_SpellList.
    /// </summary>
    public class Rpy_Friend_Arena_Start
    {
        public byte byRet;

        public List<SCard> lstMatchUser_CardList;
        public List<SSpell> lstMatchUser_Spell;
        public List<SGuild_Buff> lstMatchUser_GuildBattleBuff;

        public List<DeckSlot> lstDeckSlot;
        public List<SGuild_Buff> lst_MyGuildBattleBuff;
    }

    #region Explore_Farm_Invite
    /// <summary>
    /// Sends one farm slot and a list of target user numbers as longs; the reply has only the
    /// result byte.
    /// </summary>
    public class Req_Explore_Farm_Invite
    {
        public byte byFarmSlot;
        public List<long> lstTargetUserno;
    }

    public class Rpy_Explore_Farm_Invite
    {
        public byte byRet;
    }

    public class Req_Explore_Invite_List
    {
        public int iPage;
    }

    /// <summary>
    /// Pages with iPage and iMaxPage rather than the Cnt-named fields used by the friend and guild
    /// lists.
    /// </summary>
    public class Rpy_Explore_Invite_List
    {
        public byte byRet;
        public int iPage;
        public int iMaxPage;
        public List<SFarmInfo> lstInvite;
    }

    public class Req_Explore_Farm_Lookup
    {
        public long lExplore_UID;
    }

    /// <summary>
    /// Echoes the looked-up lExplore_UID next to its SFarmUser list.
    /// </summary>
    public class Rpy_Explore_Farm_Lookup
    {
        public byte byRet;
        public long lExplore_UID;
        public List<SFarmUser> lstFarmUser;
    }

    #endregion Explore_Farm_Invite

    #region Ruin

    public class Req_Ruin_My_Info
    {

    }

    /// <summary>
    /// The start and finish replies below also return a whole SRuinInfo, so each ruin step hands
    /// back the full state.
    /// </summary>
    public class Rpy_Ruin_My_Info
    {
        public byte byRet;
        public SRuinInfo sRuinInfo;
    }

    /// <summary>
    /// Picks a slot and a stage by PID and sends the deck in the same form as the war and explore
    /// start requests.
    /// </summary>
    public class Req_Ruin_Attack_Start
    {
        public byte bySlotNum;
        public int iStagePID;
        public byte byDeckType;
        public List<DeckSlot> lstDeckSlot;        
    }

    public class Rpy_Ruin_Attack_Start
    {
        public byte byRet;
        public byte bySlotNum;
        public SRuinInfo sRuinInfo;
    }

    /// <summary>
    /// Unlike the war and explore finish requests, carries no character state lists, only the
    /// result and the check values.
    /// </summary>
    public class Req_Ruin_Attack_Finish
    {
        public byte bySlotNum;
        public int iStagePID;
        public byte byGamemodeResult;

        public List<TInGame_CheckValue> lstCheckValue;
    }

    public class Rpy_Ruin_Attack_Finish
    {
        public byte byRet;
        public byte bySlotNum;
        public byte byGamemodeResult;
        public SRuinInfo sRuinInfo;
    }

    public class Req_Ruin_Reward
    {

    }

    /// <summary>
    /// Returns rewards in three separate SItem lists rather than one combined list.
    /// </summary>
    public class Rpy_Ruin_Reward
    {
        public byte byRet;
        public List<SItem> lstRewardItem1;
        public List<SItem> lstRewardItem2;
        public List<SItem> lstRewardItem3;
    }
    #endregion Ruin

    #region  Guild

    public class Req_Guild_List
    {
        public int iPage;
    }

    /// <summary>
    /// iPage is echoed; lEnd_Time is a long like the other time values in these messages.
    /// </summary>
    public class Rpy_Guild_List
    {
        public byte byRet;
        public long lEnd_Time;
        public int iPage;
        public List<SGuild> lstGuild;
    }

    public class Req_Guild_Search
    {
        public string strGuildName;
    }

    public class Rpy_Guild_Search
    {
        public byte byRet;
        public List<SGuild> lstGuild;
    }

    public class Req_Guild_Create
    {
        public string strGuildName;
    }

    /// <summary>
    /// Besides the new guild, returns the dia and gold totals, so the caller can replace its
    /// balances directly.
    /// </summary>
    public class Rpy_Guild_Create
    {
        public byte byRet;
        public long lMyDonate;
        public SMyGuild sMyGuild;
        public int iDia;
        public int iGold;
    }

    public class Req_Guild_Join
    {
        public long lGuildNo;
    }

    public class Rpy_Guild_Join
    {
        public byte byRet;
        public long lMyDonate;
        public SMyGuild sMyGuild;
    }

    public class Req_Guild_Quit
    {
        public long lGuildNo;
    }

    public class Rpy_Guild_Quit
    {
        public byte byRet;
    }

    public class Req_Guild_My_Guild_Info
    {

    }

    /// <summary>
    /// Bundles the guild, the player's donation total, the donation try count and the member list
    /// in one reply.
    /// </summary>
    public class Rpy_Guild_My_Guild_Info
    {
        public byte byRet;
        public long lMyDonate;
        public SMyGuild sMyGuild;
        public byte byGuildDonateTryCnt;
        public List<SGuildMember> lstGuildMember;
    }

    /// <summary>
    /// One request type covers several guild actions chosen by byManageType. Every field is present
    /// whatever byManageType holds.
    /// </summary>
    public class Req_Guild_Manage
    {
        public long lGuildNo;
        public byte byManageType;
        public long lUserNo;
        public int iManageVal;
        public string strGuildNotice;
    }

    /// <summary>
    /// Echoes byManageType and lUserNo, then carries member, guild, buff point and donation values
    /// side by side.
    /// </summary>
    public class Rpy_Guild_Manage
    {
        public byte byRet;
        public byte byManageType;
        public long lUserNo;
        public long lQuitTime;
        public SGuildMember tMember;
        public SGuild sGuild;
        public int iGuild_BuffPoint;
        public int iGuild_Used_BuffPoint;
        public long lGuildDonate; 
    }

    public class Req_Guild_Donate
    {
        public long lGuildNo;
        public byte byDonateType;
    }

    /// <summary>
    /// Returns donation totals at several levels: guild total, today's guild total, member sum and
    /// the player's own. byDonateTryCnt is a byte, but iTotal_DonateTryCnt is an int.
    /// </summary>
    public class Rpy_Guild_Donate
    {
        public byte byRet;
        public long lGuildNo;
        public long lGuildDonate;
        public long lGuildTodayDonate;
        public long lMemberSumDonate;
        public int iGold;
        public long lMyDonate;
        public byte byDonateTryCnt;
        public int iTotal_DonateTryCnt;
    }

    public class Req_Guild_Levelup
    {
        public byte byLevelType;
    }

    public class Rpy_Guild_Levelup
    {
        public byte byRet;
        public long lMyDonate;
        public SMyGuild sMyGuild;
    }

    public class Req_Guild_Log
    {
        public int iPageCurCnt;
    }

    /// <summary>
    /// Paging works as in the friend list: the current page is echoed and iPageMaxCnt is added.
    /// </summary>
    public class Rpy_Guild_Log
    {
        public byte byRet;
        public int iPageCurCnt;
        public int iPageMaxCnt;
        public List<SGuildLog> lstGuildLog;
    }

    public class Req_Guild_Activity_List
    {

    }

    /// <summary>
    /// Its list holds SMemberActivity even though the field name lstGuildLog matches Rpy_Guild_Log,
    /// whose list holds SGuildLog.
    /// </summary>
    public class Rpy_Guild_Activity_List
    {
        public byte byRet;
        public List<SMemberActivity> lstGuildLog;
    }
    #endregion Guild    

    #region  IAP
    /// <summary>
    /// Sends a product PID; the reply's szDevelopPayload string has the same name and type as the
    /// field in Req_Verify_Receipt.
    /// </summary>
    public class Req_Billing_Check
    {
        public int iProductPID;
    }

    public class Rpy_Billing_Check
    {
        public byte byRet;
        public string szDevelopPayload;
    }

    /// <summary>
    /// Carries the store type and product PID, plus purchase details: strings for order, package,
    /// product and token, a long purchase time and an int purchase state.
    /// </summary>
    public class Req_Verify_Receipt
    {
        public byte byStoreType;
        public int iProductPID;                 //사용자가 구매 인벤토리에 등록하고자 하는 상품의 PID
        public string szOrderID;
        public string szPackageName;
        public string szProductID;
        public long lPurchaseTime;
        public int iPurchaseState;
        public string szPurchaseToken;
        public string szDevelopPayload;         //서버 충전절차에 사용되는 룰 체크 Key index  (ex) 유저번호 + 보유 다이아 수화 )
    }

    /// <summary>
    /// Unlike most replies here, the result is an int named iRet, not a byte byRet. byWarResetCount
    /// is spelled with Count, where Rpy_War_Reset uses byWarResetCnt.
    /// </summary>
    public class Rpy_Verify_Receipt
    {
        public int iRet;
        public int iProductPID;
        public int iDia;
        public int iOverlapped_Dia;
        public byte byOpenContents;
        public byte byWarResetCount;
        public long lMonth_Cash_EndTime;
    }

    #endregion IAP

    #region Ping
    /// <summary>
    /// Both ping classes are empty; only the message type travels.
    /// </summary>
    public class Req_Ping
    {

    }

    public class Rpy_Ping
    {

    }

    #endregion Ping

    #region Event
    /// <summary>
    /// Event record returned in Rpy_Event_List's List&lt;SEvent&gt;. Because it is a struct, an
    /// element read through the list indexer is a copy, so changes to its value fields, including
    /// those made by Init, do not reach the list entry.
    /// </summary>
    public struct SEvent
    {
        public int iPID;
        public byte byEventType;
        public long lStartTime;
        public long lEndTime;
        public long lLast_Update_Time;
        public byte byState;
        public int iEventValue;
        public List<SEvent_Reward> lstEventReward;

        /// <summary>
        /// Resets every number to 0 except byState. lstEventReward is emptied in place rather than
        /// replaced, so every SEvent copy sharing that list sees it empty. On a default SEvent the
        /// list is null and Clear throws NullReferenceException.
        /// </summary>
        public void Init()
        {
            iPID = 0;
            byEventType = 0;
            lStartTime = 0;
            lEndTime = 0;
            lLast_Update_Time = 0;
            // Starts at 1, not 0, unlike every other numeric field here.
            byState = 1;
            iEventValue = 0;
            lstEventReward.Clear();
        }
    }

    public class Req_Event_List
    {

    }

    /// <summary>
    /// iAccureTime is an int here, as it is in Rpy_ResetEvent and Rpy_C2S_Sync.
    /// </summary>
    public class Rpy_Event_List
    {
        public byte byRet;
        public int iAccureTime;
        public int iCurMonth_Char_AttendanceReward;
        public List<SEvent> lstEvent;
    }

    public class Req_Event_Read
    {
        public int iPID;
    }

    public class Rpy_Event_Read
    {
        public byte byRet;
        public int iPID;
    }

    /// <summary>
    /// Picks a reward by event iPID and bySubType_Index; the reply echoes both with the granted
    /// items.
    /// </summary>
    public class Req_Event_Reward
    {
        public int iPID;
        public byte bySubType_Index;
    }

    public class Rpy_Event_Reward
    {
        public byte byRet;
        public int iPID;
        public byte bySubType_Index;
        public List<SItem> lstItem;
    }

    public class Req_C2S_Sync
    {
        public byte bySyncType;
    }

    /// <summary>
    /// Has no result byte and returns only iAccureTime.
    /// </summary>
    public class Rpy_C2S_Sync
    {
        public int iAccureTime;
    }

    public class Req_Quest_Info
    {

    }

    /// <summary>
    /// Has no result byte; it returns three separate int counters and the byte byQuestAllComplete.
    /// </summary>
    public class Rpy_Quest_Info
    {
        public int iQuestPID;
        public int iRequireCnt1;
        public int iRequireCnt2;
        public int iRequireCnt3;
        public byte byQuestAllComplete;
    }

    #endregion Event

    #region Xign
    /// <summary>
    /// Sends one string, strCookie, and gets one string, strSeed, back.
    /// </summary>
    public class Req_Check_XignCode
    {
        public string strCookie;
    }

    public class Rpy_Check_XignCode
    {
        public string strSeed;
    }
    #endregion Xign

    #region Shop
    public class Req_MainShop_List
    {

    }

    public class Rpy_MainShop_List
    {
        public byte byRet;
        public List<SProduct> lstShop_Product;
    }

    /// <summary>
    /// Buys by product PID, with the paid amount as an int.
    /// </summary>
    public class Req_MainShop_Buy
    {
        public int iProduct_PID;
        public int iPay_Value;
    }

    /// <summary>
    /// Returns the chest count and its next time, the market values, and lists of both items and
    /// cards.
    /// </summary>
    public class Rpy_MainShop_Buy
    {
        public byte byRet;
        public byte byNormal_Chest_Count;
        public long lChestNormal_NextTime;
        public SMarket_Value sMarket_Value;
        public List<SItem> lstItem;
        public List<SCard> lstCard;
    }
    #endregion Shop

    #region Item
    /// <summary>
    /// Targets one card by UID and lists the items to use as SValue_UID entries; the reply returns
    /// the card as an SValue_UID too.
    /// </summary>
    public class Req_Item_Use_Only_Exp
    {
        public long lTarget_Card_UID;
        public List<SValue_UID> lstTarget_Item;
    }

    public class Rpy_Item_Use_Only_Exp
    {
        public byte byRet;
        public SValue_UID tCardInfo;
        public List<SItem> lst_UseItem;
    }

    /// <summary>
    /// Sends a card UID and a list of int lstCombineReceipt entries.
    /// </summary>
    public class Req_Item_PutOn_Auto
    {
        public long lCardUID;
        public List<int> lstCombineReceipt;
    }

    /// <summary>
    /// Returns iNeedGold next to the resulting iGold, with artifact PIDs and enhance points in two
    /// separate int lists.
    /// </summary>
    public class Rpy_Item_PutOn_Auto
    {
        public byte byRet;

        public int iNeedGold;
        public int iGold;
        public int iChar_PID;
        public List<int> list_Artifact_PID;
        public List<int> list_Artifact_EnhancePoint;
        public List<SItem> lst_UseItem;
    }

    #endregion Item

    #region Coupon
    /// <summary>
    /// Sends the coupon as a string; the reply holds only the result byte.
    /// </summary>
    public class Req_Coupon
    {
        public string strCouponNum;
    }

    public class Rpy_Coupon
    {
        public byte byRet;
    }
    #endregion Coupon

    #region Raid
    public class Req_Raid_MyInfo
    {

    }

    /// <summary>
    /// Rank and reset remaining time are longs, damage is an int and the challenge count is a byte,
    /// so that count ranges 0 to 255.
    /// </summary>
    public class Rpy_Raid_MyInfo
    {
        public byte byRet;
        public int iRaidPID;
        public long lRank;
        public int iDamage;
        public byte byRaidChallengeCnt;
        public long lReset_RemainTime;
        public int iRaidCoin;
        public List<DeckSlot> lst_RecommendDeck;
    }

    public class Req_Raid_Start
    {
        public int iRaidPID;
        public byte byDeckType;
        public List<DeckSlot> lstDeckSlot;
    }

    public class Rpy_Raid_Start
    {
        public byte byRet;
        public byte byRaidChallengeCnt;
        public List<SGuild_Buff> lst_MyGuildBattleBuff;
    }

    /// <summary>
    /// Damage is sent as an int; the reply returns before and current values as pairs: int for
    /// damage, long for rank.
    /// </summary>
    public class Req_Raid_Finish
    {
        public int iRaidPID;
        public int iDamage;
    }

    public class Rpy_Raid_Finish
    {
        public byte byRet;
        public int iBefore_BestDamage;
        public int iCur_Damage;
        public long lBefore_Rank;
        public long lCur_Rank;
    }
    #endregion Raid
}
