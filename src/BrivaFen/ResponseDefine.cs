/*
 * Declares the reply payloads the client receives, plus the shared records nested inside them.
 * Every type here is a struct made only of public fields, with no methods. A reply arrives as one
 * Rpy_ struct that opens with byRet. It usually repeats identifying fields from the matching Req_
 * struct and then carries the updated values, lists or nested records. Because these are value
 * types, copying one copies its scalar and nested-struct fields, but its List fields still point
 * at the same list objects. Any List field left unassigned stays null.
 */
using System;
using System.Collections.Generic;

namespace BrivaFen
{
    #region Response

    #region RennezoNet

    #region CS


    /// <summary>
    /// 채널 변경 응답
    /// </summary>
    public struct Rpy_CS_Change_Channel
    {
        /// <summary>
        /// byRet is a plain byte with no range check. Its width matches the byte-backed result
        /// enums such as eCHANGE_CHANNEL_RESULT, so a value of such an enum casts into it and back
        /// without loss.
        /// </summary>
        public byte byRet;
        /// <summary>
        /// Same name and int type as Req_CS_Change_Channel.iChannelNo, so the requested channel and
        /// the reported one can be compared directly.
        /// </summary>
        public int iChannelNo;    
    }

    #endregion
    
    /// <summary>
    /// 미션 완료
    /// </summary>
    public struct Rpy_MissionComplete
    {
        public byte byRet;
        /// <summary>
        /// Repeats Req_MissionComplete.iPid, the only field that request carries.
        /// </summary>
        public int iPid;
        public int iUserExp;
        public int iUserStamina;
        /// <summary>
        /// A List field in a struct starts as null under default or a parameterless new, so readers
        /// must check it before iterating.
        /// </summary>
        public List<Info_Mission.SMission_User> lstNextMission;
        public List<SItem> lst_Reward;
    }

    /// <summary>
    /// 미션 리스트 응답
    /// </summary>
    public struct Rpy_MissionList
    {
        public byte byRet;
        /// <summary>
        /// Mirrors Req_MissionList.byMissionType, which lets a reply be matched to the list type
        /// that was asked for.
        /// </summary>
        public byte byMissionType;
        public List<Info_Mission.SMission_User> lstMissionList;
    }
    #endregion



    #region RennezoNet 2

    #region LS
    /// <summary>
    /// 랭킹 리스트 응답
    /// </summary>
    public struct Rpy_Rank_List
    {
        public byte byRet;
        public byte byRankType;		// 랭크타입
        public List<SRank> RankList;	// 랭크리스트 [랭킹,유저정보,값]
    };


    #region Info Rank
    //랭킹 UI에 필요한 정보
    public struct SRank
    {
        public int iRank;				// 등수   
        /// <summary>
        /// The meaning of this value depends on byRankType in the enclosing Rpy_Rank_List. SRank
        /// carries no type of its own.
        /// </summary>
        public int iCommonValue;        // 각 랭크 별 비교 할 수 10000 20000
        public string strName;			// 유저 이름
        public int iLevel;				// 유저 레벨
        public int iCharIcon_PID;		// 카드 아이콘
        public int iFrameIcon_PID;		// 카드 테두리
        public long nUID;				// 카드 UID
        public long nUserNo;			// 랭킹에는 필요없음
        public int iBattlePower;        // 전투력
        /// <summary>
        /// SArenaMatchChar holds the same five leading fields as SFarmChar and SWarMatchChar, but
        /// without their sMatchChar_State member.
        /// </summary>
        public List<SArenaMatchChar> lstMatchChar;  // 아레나용 (Null 가능)
    };
    #endregion
    #region CHEAT
    // 치트 답
    public struct Rpy_Cheat
    {
        public byte byRet;
        public byte byType;			//ECheat
        /// <summary>
        /// Declared long, so a PID read from here must be narrowed to int to compare with the int
        /// PID fields used elsewhere.
        /// </summary>
        public long lValue;             //PID //PID는 Long 형으로 사용 안함

        // 추가 인벤토리, 슬롯 공간 open
        public byte byDeckNo;           //! 덱 번호

        public long lUID;              //! 치트 적용 카드(아이템) UID
        public int iExp;               //! 치트 카드 Exp
        public int iKey;               //! 뽑기 키
        public int iCash;              //! 현금
        public int iGold;              //! 골드
        public int iDia;               //! 다이아
        public int iStar;	            //! 스타캔디

        public int iMax_DECKCHAR_EXP;      //! 덱 케릭터 최대 경험치
        public int iMax_DECKCHAR_ENHANCE;  //! 덱 케릭터 최대 강화

        /// <summary>
        /// sItem is embedded by value, so copying Rpy_Cheat copies its fields. The two stage lists
        /// below are still shared between copies.
        /// </summary>
        public SItem sItem;

        // 모든 스테이지 클리어
        public List<SStageState> listNomalStage;
        /// <summary>
        /// Each element wraps an SStageState in tStateState, so star and clear counts sit one level
        /// deeper than in listNomalStage.
        /// </summary>
        public List<SStageState_Hero> listHeroStage;
    }


    #endregion

    #region Card
    /// <summary>
    /// 카드 리스트 응답
    /// </summary>
    public struct Rpy_Card_List
    {
        public byte byRet;
        /// <summary>
        /// iPageCurCnt and iPageMaxCnt travel beside CardList. Nothing in this type ties either one
        /// to CardList.Count.
        /// </summary>
        public int iPageCurCnt;
        public int iPageMaxCnt;

        public List<SCard> CardList;
    }

    /// <summary>
    /// 카드 강화 응답
    /// </summary>
    public struct Rpy_Card_Enhance
    {
        public byte byRet;
        /// <summary>
        /// lCard_UID, iCard_PID and byEnhance repeat the three fields of Req_Card_Enhance with the
        /// same names and types.
        /// </summary>
        public long lCard_UID;
        public int iCard_PID;
        public byte byEnhance;
        public List<SItem> lstRefundItem;
    }

    /// <summary>
    /// 카드 진화 응답
    /// </summary>
    public struct Rpy_Card_Evolution
    {
        public byte byRet;
        public long lCard_UID;
        public int iCard_PID;
        public byte byEvolution;
        /// <summary>
        /// The request names the stone by iNeed_SummonStone_PID, while the reply identifies it by
        /// UID together with a quantity.
        /// </summary>
        public long lSummonStone_UID;
        public int iSummonStone_Qty;
        public int iGold;
    }
    #endregion

    #region Game
    /// <summary>
    /// 소탕 응답
    /// </summary>
    public struct Rpy_ClearTicket
    {
        public byte byRet;
        /// <summary>
        /// byGameMode, iStage_PID and byClearTicketCnt repeat Req_ClearTicket's fields with the
        /// same names and types.
        /// </summary>
        public byte byGameMode;
        public int iStage_PID;
        public byte byRemain_ClearCnt;
        public byte byClearTicketCnt;
        public int iGold;
        public int iUserExp;
        public int iStamina;
        /// <summary>
        /// This spelling, IStaminaNextTime, is shared with Rpy_Game_Failure, but Rpy_Game_Start and
        /// Rpy_Game_Success use IStamina_NextTime. Code touching both kinds must use each exact
        /// name.
        /// </summary>
        public long IStaminaNextTime;
        public long lHiddenEndTime;
        public long lBlackEndTime;
        public int iClearTicket;
        public long lClearTicketNextTime;
        public long lMyGuildCoin;
        /// <summary>
        /// Two levels of nesting: each SReward_ClearTicket holds an iCount plus its own List of
        /// SItem.
        /// </summary>
        public List<SReward_ClearTicket> listDrop_Item;
    }

    /// <summary>
    /// 게임 시작 응답
    /// </summary>
    public struct Rpy_Game_Start
    {
        public byte byRet;
        public int iStamina;
        public long IStamina_NextTime;
        public byte byGame_Mode;
        public int iStage_PID;
        public int iUser_Exp;
        public byte byDeckType;
        /// <summary>
        /// Same element type as Req_Game_Start.lstDeckSlot, so the deck sent can be compared slot
        /// by slot with the one returned.
        /// </summary>
        public List<DeckSlot> lstDeckSlot;
        public List<SDrop_Item> listDrop_Item;
        public List<SCard> CardList_Soldier;
        public byte byTestTowerTryCnt;
        /// <summary>
        /// Uses SGuild_Buff, the same record SGuild.lst_GuildBuff holds.
        /// </summary>
        public List<SGuild_Buff> lst_MyGuildBattleBuff;
    }

    /// <summary>
    /// 게임 성공 응답
    /// </summary>
    public struct Rpy_Game_Success
    {
        public byte byRet;
        /// <summary>
        /// The first four fields after byRet repeat Req_Game_Success's byDeckNo, iStage_PID,
        /// byGameMode and byStar_Count.
        /// </summary>
        public byte byDeckNo;
        public int iStage_PID;
        public byte byGameMode;
        public byte byStar_Count;
        public byte byClear_Count;
        public byte byWday_Dungeon_Count;
        public int iGold;
        public int iUserExp;
        public int iStamina;
        public long IStamina_NextTime;
        public int iAddCardExp;
        public long lHiddenEndTime;
        public long lBlackEndTime;
        public byte byTestTower1_FinalClear;
        public byte byTestTower2_FinalClear;
        public long lMyGuildDonate;
        public List<SItem> listItem;
    }

    /// <summary>
    /// 게임 실패 응답
    /// </summary>
    public struct Rpy_Game_Failure
    {
        public byte byRet;
        /// <summary>
        /// Repeats byGameMode and iStage_PID from Req_Game_Failure. byDeckNo and byGamemodeResult
        /// from that request are not echoed here.
        /// </summary>
        public byte byGameMode;
        public int iStage_PID;
        public int iUserExp;
        public int iStamina;
        public long IStaminaNextTime;
    }
    #endregion

    #region Arena
    /// <summary>
    /// 아레나 기록 응답
    /// </summary>
    public struct Rpy_Arena_Record
    {
        public byte byRet;
        public List<TARENA_RECORD> lst_ArenaRecord;
    }
    #endregion

    #region Icon
    /// <summary>
    /// 아이콘 변경 응답
    /// </summary>
    public struct Rpy_Icon_Change
    {
        public byte byRet;
        public byte byIconType;
        public int iPID;
    }

    /// <summary>
    /// 아이콘 리스트 응답
    /// </summary>
    public struct Rpy_Icon_List
    {
        public byte byRet;
        /// <summary>
        /// Both lists share the SIcon element type (byIndex, iPID), so only the field chosen tells
        /// a character icon from a frame icon.
        /// </summary>
        public List<SIcon> lstCharIcon;
        public List<SIcon> lstFrameIcon;
    }
    #endregion

    #region Market
    /// <summary>
    /// 상점 갱신 응답
    /// </summary>
    public struct Rpy_Market_Refresh
    {
        public byte byRet;
        public int iRefresh_Cnt;
        public int iNext_Refresh_Cost;
        public int iValue;
        /// <summary>
        /// Same name and type as Req_Market_Refresh.byMarketType.
        /// </summary>
        public byte byMarketType;
        public int iNextFreshTime;
        public List<SMarket_Product> lstMarket_Product;
    }
    #endregion

    #region Navigation
    /// <summary>
    /// 네비게이션 완료 응답
    /// </summary>
    public struct Rpy_Navigation_Comp
    {
        public byte byRet;
        /// <summary>
        /// Repeats Req_Navigation_Comp.iNevi_PID.
        /// </summary>
        public int iNevi_PID;
    }
    #endregion
    #endregion

    #region 출석부
    public struct Rpy_Attendance_RewardList
    {
        public byte byRet;
        public byte byRecv_AttendReward_Count;
        public List<SAttendance_RewardList> lstRewardList;
    }

    public struct Rpy_Attendance_Reward_Item
    {
        public byte byRet;
        public byte byObjectType;
        public byte byReceive_VIP_Attend;
        /// <summary>
        /// sCard and sItem are both embedded by value and are always present. Nothing in the struct
        /// marks one as unused.
        /// </summary>
        public SCard sCard;
        public SItem sItem;
    }
    #endregion

    #region Item

    /// <summary>
    /// 인벤토리 응답
    /// </summary>
    public struct Rpy_Inventory
    {
        public byte byRet;
        /// <summary>
        /// Same paging pair as Rpy_Card_List, here paired with ItemList.
        /// </summary>
        public int iPageCurCnt;
        public int iPageMaxCnt;

        public List<SItem> ItemList;
    }

    /// <summary>
    /// 아이템 조합 응답
    /// </summary>
    public struct Rpy_Item_Combine
    {
        public byte byRet;
        /// <summary>
        /// The request carries only iItem_PID. The reply adds the resulting UID, quantity, gold
        /// figures and a list of SItem_Simple entries.
        /// </summary>
        public long lItem_UID;
        public int iItem_PID;
        public int iItem_Qty;
        public int iNeedGold;
        public int iGold;
        public List<SItem_Simple> lst_ItemSimple;
    }

    /// <summary>
    /// 아이템 장착 응답
    /// </summary>
    public struct Rpy_Item_PutOn
    {
        public byte byRet;
        /// <summary>
        /// These five fields match Req_Item_PutOn field for field, in the same order, behind the
        /// leading byRet.
        /// </summary>
        public long lEquip_UID;
        public int iEquip_PID;
        public byte byIsEquipSlot;
        public int iSlotNum;
        public SItem sItem;
    }

    #endregion

    #region VIP
    // VIP 응답
    public struct Rpy_VIP
    {
        public byte byRet;
        /// <summary>
        /// Same name and type as Req_VIP.byVIPType. The request's single iValue becomes two values
        /// here, iValue1 and iValue2.
        /// </summary>
        public byte byVIPType;

        public int iValue1;
        public int iValue2;

        public int iUse_Count;
        public int iGoldBuyCritical;
    }
    #endregion

    #region Info
    public struct SAppendItem
    {
        /// <summary>
        /// Element type of SMail.lstAppendItem.
        /// </summary>
        public int iAdd_PID;
        public int iAdd_Qty;
    }

    public struct SArenaMatchChar
    {
        public byte byDeckType;
        public int iChar_PID;
        public int iExp;
        public byte byEvolution;
        public byte byEnhance;
    }

    public struct SAttendance_RewardList
    {
        public byte byObject_type;
        public int iPid;
        public int iQty;
        public byte byVIP;
        public byte byRate;
    }

    /// <summary>
    /// Holds the same iHP and iEnergy pair as SMatchChar_State, keyed by a card UID.
    /// SWarMatchChar_State keys that pair by an int iPid instead.
    /// </summary>
    public struct SChar_State
    {
        public long lCard_UID;
        public int iHP;
        public int iEnergy;
    }

    public struct SCheckSum
    {
        public byte byMasterType;
        public int iCheckSum;
    }

    public struct SDrop_Item
    {
        /// <summary>
        /// listReward_Item reuses SReward_Item, the element type of
        /// Req_Game_Success.listReward_Item. Rpy_Game_Start returns these records in listDrop_Item.
        /// </summary>
        public int iStep_PID;
        public byte bySlot;
        public List<SReward_Item> listReward_Item;
    }

    public struct SEvent_Reward
    {
        public byte bySubType_Index;
        public int iSubType;
        public byte byIsReward;
        /// <summary>
        /// Each SEvent_Reward owns its list of SEvent_Reward_Value entries (object type, PID,
        /// quantity).
        /// </summary>
        public List<SEvent_Reward_Value> lstReward_Value;
    }

    public struct SEvent_Reward_Value
    {
        public byte byObj_Type;
        public int iPID;
        public int iQty;
    }

    public struct SExplore_Farm_State
    {
        public byte byExplore_SlotNum;
        public byte byExplore_FarmType;
        public byte byExplore_FarmTime;
        public int iRemainTime;
        public int iValue;
        public int iValuePerHour;
        /// <summary>
        /// Element type is SFarmChar, so every entry carries its own embedded SMatchChar_State.
        /// </summary>
        public List<SFarmChar> lst_CharState;
    }

    /// <summary>
    /// SFarmChar and SWarMatchChar declare the same six fields in the same order but are distinct
    /// types. Moving data between them takes a field-by-field copy.
    /// </summary>
    public struct SFarmChar
    {
        public byte byDeckType;
        public int iChar_PID;
        public int iExp;
        public byte byEvolution;
        public byte byEnhance;
        public SMatchChar_State sMatchChar_State;
    }

    public struct SFarmInfo
    {
        public long lExplore_UID;
        public byte byExplore_FarmType;
        public byte byExplore_FarmTime;
        public string szSender;
        public long lInviteTime;
        public byte bySlot;
    }

    public struct SFarmUser
    {
        public long lExploreUID;
        public byte bySlotNum;
        public long lUser_UID;
        public string strName;
        public int iExp;
        public int iBattle_Power;
        public byte byExplore_FarmType;
        public byte byExplore_FarmTime;
        public int iWin_Value;
        public int iLose_Value;
        public int iCharIconPID;
        public int iFrameIconPID;
        public int iFarmEndTime;
        public int iValue;
        public int iValuePerHour;
        public int iAtkValue;
        /// <summary>
        /// Uses the same SFarmChar element type as SExplore_Farm_State.lst_CharState.
        /// </summary>
        public List<SFarmChar> lstFarmMatchChar;
    }

    public struct SFriend
    {
        public string strUserName;
        public long lUserNo;
        public int iUserLevel;
        public int iPID_CharIcon;
        public int iPID_FrameIcon;
        /// <summary>
        /// Embedded by value, so each SFriend copy carries its own SSoldierIcon.
        /// </summary>
        public SSoldierIcon sSoldierIcon;
        public long lLastLoginTime;
    }

    public struct SFriendStamina
    {
        public byte byTimeType;
        public long lUserNo;
        public long lLastTime;
    }

    public struct SGuild
    {
        public long lGuildNo;
        public string strGuildName;
        public byte byJoinType;
        public byte byJoinLimit_Level;
        public string strGuildNotice;
        public int iMaster_PID_CharIcon;
        public int iMaster_PID_FrameIcon;
        public byte byLobby_Level;
        public byte byCurMemberCnt;
        /// <summary>
        /// Shared by reference when an SGuild, or an SMyGuild that embeds it, is copied.
        /// </summary>
        public List<SGuild_Buff> lst_GuildBuff;
    }

    public struct SGuildLog
    {
        public byte byManageType;
        public byte byMemberType;
        public string strUserName;
        public long lLogDate;
        public string strReserve;
        public int iReserve;
    }

    public struct SGuildMember
    {
        public long lUserNo;
        public string strUserName;
        public byte byUserLevel;
        public int iPID_CharIcon;
        public int iPID_FrameIcon;
        public byte byMemberType;
        public long lLogin_Time;
        public long lSum_MyDonate;
        public int iTotal_Donate_TryCnt;
    }

    public struct SGuild_Buff
    {
        public int iBuffPID;
        public int iLevel;
    }

    public struct SIID
    {
        public long lUID;
        public int iPID;
    }

    public struct SIcon
    {
        public byte byIndex;
        public int iPID;
    }

    /// <summary>
    /// The widest-used item record in the file. It appears in mission, cheat, card, game,
    /// attendance, inventory and put-on replies, and in Req_Item_PutOn.
    /// </summary>
    public struct SItem
    {
        public long lUID;
        public int iPID;
        public int iQty;
        public byte byGetCard;
        public int iDeltaQty;
    }

    public struct SItem_Simple
    {
        public int iItem_PID;
        public int iItem_Qty;
        public int iDeltaQty;
    }

    public struct SMail
    {
        public long lMail_UID;
        public byte byMailType;
        public byte bySenderType;
        public string strSenderName;
        public long lSec;
        public long lRemainTime;
        public byte byState;
        public string strTitle;
        public string strText;
        public List<SAppendItem> lstAppendItem;
    }

    public struct SMarket_Product
    {
        public byte bySlotNum;
        public byte byIsBuy;
        public byte byCostType;
        public int iCost;
        public byte byObjectType;
        public int iProduct_PID;
        public int iProductQty;
    }

    public struct SMarket_Value
    {
        public byte byCostType;
        public int iValue;
    }

    public struct SMatchChar_State
    {
        public int iHP;
        public int iEnergy;
    }

    public struct SMemberActivity
    {
        public long lUserNo;
        public long lDonate;
    }

    public struct SMyFriend
    {
        /// <summary>
        /// SMyFriend nests SFriend, which nests SSoldierIcon, all by value.
        /// </summary>
        public SFriend sFriend;
        public byte byLastSendTime;
        public byte byLastRecvTime;
        public byte byLastGameTime;
    }

    public struct SMyGuild
    {
        /// <summary>
        /// SGuild is embedded by value. Only its lst_GuildBuff list stays shared between copies.
        /// </summary>
        public SGuild sGuild;
        public long lGuildDonate;
        public long lGuildDonate_Today;
        public byte bySkillRoom_Level;
        public byte byShop_Level;
        public byte byMemberType;
        public long lJoin_Time;
        public long lQuit_Time;
        public byte byDonate_TryCnt;
        public long lSum_MyDonate;
        public int iBuffSkillPoint;
        public int iBuffSkillPoint_Used;
    }

    public struct SPacketTime
    {
        public string szPacketID;
        public long iTimeSpan;
        /// <summary>
        /// lSendTime and lRecvTime are declared string, despite the l prefix that other fields in
        /// the file put on long values.
        /// </summary>
        public string lSendTime;
        public string lRecvTime;
        public long lsendqsize;
    }

    public struct SProduct
    {
        public int iProduct_PID;
        public byte byShopType;
        public byte byVIPGrade;
        public byte byShopEventType;
        public int iItemPID;
        public int iItem_Qty;
        public byte byPay_NoneItemPID;
        public int iPay_Price;
        public int iPay_Price_Origin;
        public long lRemainTimeSec;
        public byte byCur_PurchaseCnt;
        public byte byMax_PurchaseCnt;
    }

    public struct SReward_ClearTicket
    {
        public int iCount;
        public List<SItem> listReward_Item;
    }

    /// <summary>
    /// SReward_Item is the only struct in this file marked [Serializable], so it is the only one
    /// here that serializers checking for that attribute will accept.
    /// </summary>
    [Serializable]
    public struct SReward_Item
    {
        public int iItem_PID;
        public int iItem_Qty;
        /// <summary>
        /// The only float field in the file.
        /// </summary>
        public float fItem_DeltaRate;
    }

    public struct SReward_Value
    {
        public int iItemPID;
        public int iQty;
    }

    public struct SRuinGuardian
    {
        public int iStagePID;
        public byte byComplete;
    }

    public struct SRuinInfo
    {
        public long lUserNo;
        public byte byGameMode;
        public long lEndTime;
        public byte byReward;
        public List<SRuinGuardian> lstRuinGuardian;
        /// <summary>
        /// The three decks sit in separate fields rather than one indexed collection, so code
        /// choosing a deck must branch on the field name.
        /// </summary>
        public List<long> lstCard_Deck_1;
        public List<long> lstCard_Deck_2;
        public List<long> lstCard_Deck_3;
    }

    public struct SSoldierCard
    {
        public string strUserName;
        public long lUserNo;
        public SCard sCard;
    }

    public struct SSoldierIcon
    {
        public long lSoldierCard_UID;
        public int iChar_PID;
        public int iExp;
        public byte byEvolution;
        public byte byEnhance;
    }

    public struct SSpell
    {
        public long lSpell_UID;
        public int iSpell_PID;
        public byte byEvolution;
        public byte byEnhance;
    }

    public struct SStageState
    {
        public int iStage_PID;
        public byte byStar_Count;
        public byte byClear_Count;
    }

    public struct SStageState_Hero
    {
        /// <summary>
        /// Wrapping keeps SStageState's layout intact and adds byResetTryCnt beside it.
        /// </summary>
        public SStageState tStateState;
        public byte byResetTryCnt;
    }

    public struct SValue_UID
    {
        public long lTarget_UID;
        public int iValue;
    }

    public struct SWarMatchChar
    {
        public byte byDeckType;
        public int iChar_PID;
        public int iExp;
        public byte byEvolution;
        public byte byEnhance;
        public SMatchChar_State sMatchChar_State;
    }

    public struct SWarMatchChar_State
    {
        public int iPid;
        public int iHP;
        public int iEnergy;
    }

    public struct SWeekday_Dungeon
    {
        public byte byGameMode;
        public byte byClear_Count;
    }

    public struct TARENA_RECORD
    {
        public byte byWin;
        public int iCardIcon;
        public int iFrameIcon;
        public int iAddPoint;
        public long lArenaPoint;
        public string szEnemyName;
        public long lRegTime;
        /// <summary>
        /// The spelling byTear is kept as written.
        /// </summary>
        public byte byTear;
    }

    public struct TArena_RedisRank
    {
        public long lUserNo;
        public long lRank;
    }

    public struct TCheckValue
    {
        public byte byType;
        public int iValue;
    }

    public struct TInGame_CheckValue
    {
        public long lCard_UID;
        /// <summary>
        /// Element type of lstCheckValue in both Req_Game_Success and Req_Game_Failure. Each card
        /// UID carries its own list of TCheckValue pairs.
        /// </summary>
        public List<TCheckValue> lstCheck;
    }

    public struct TInfoT
    {
        public byte bySlot;
        public int level;
        public string strID;
        public long money;
    }

    public struct TQuestClientAct
    {
        /// <summary>
        /// Element type of lstQuestClientAct in both Req_Game_Success and Req_Game_Failure.
        /// </summary>
        public byte byType;
        public int iCount;
    }

    public struct TVIP_USER
    {
        public byte byVIP_Grade;
        public int iOverlapped_Dia;
        public int iBuyStaminaCnt;
        public int iBuySkillPointCnt;
        public int iReset_ArenaTryCnt;
        public int iBuyExploreStaminaCnt;
        public int iBuyClearTicketCnt;
        public long lHiddenEndTime;
        public byte byHiddenShowType;
        public long lBlackEndTime;
        public byte byBlackShowType;
        public int iReset_Raid_Cnt;
        /// <summary>
        /// A single byte, the same width as the byte-backed EVIP_OPEN_CONTENTS enum.
        /// </summary>
        public byte byOpenContents;
    }
    #endregion
    #endregion

    #endregion
}
