using System.Collections.Generic;

namespace BrivaFen
{
    #region Request

    #region RennezoNet
    #region CS


    /// <summary>
    /// 채널 변경 요청
    /// </summary>
    public struct Req_CS_Change_Channel
    {
        /// <summary>
        /// Requested channel. The server can reject it with
        /// eCHANGE_CHANNEL_CS_FAILED_INVALID_CHANNEL_NUM.
        /// </summary>
        public int iChannelNo;
    }

    #endregion
    
    /// <summary>
    /// 미션 완료 보상 수령 요청
    /// </summary>
    public struct Req_MissionComplete
    {
        /// <summary>
        /// Mission PID whose reward is being claimed. The reply echoes it in
        /// Rpy_MissionComplete.iPid.
        /// </summary>
        public int iPid;
    }

    /// <summary>
    /// 미션 리스트 요청
    /// </summary>
    public struct Req_MissionList
    {
        /// <summary>
        /// Mission category filter, echoed back in Rpy_MissionList.byMissionType.
        /// </summary>
        public byte byMissionType;
    }
    #endregion

    #region RennezoNet 2
    #region LS

    #region Rank
    /// <summary>
    /// 랭킹 리스트 요청
    /// </summary>
    public struct Req_Rank_List
    {
        /// <summary>
        /// The same byte is echoed in Rpy_Rank_List so that replies can be matched to requests.
        /// </summary>
        public byte byRankType;		// 랭크타입
    };
    #endregion

    #region Card
    /// <summary>
    /// 카드 강화 요청
    /// </summary>
    public struct Req_Card_Enhance
    {
        /// <summary>
        /// A card is identified by both a unique instance id (UID) and a template id (PID). Both go
        /// in the request.
        /// </summary>
        public long lCard_UID;
        public int iCard_PID;
        /// <summary>
        /// Target enhance level as a byte, so the highest value it can carry is 255.
        /// </summary>
        public byte byEnhance;
    }

    /// <summary>
    /// 카드 진화 요청
    /// </summary>
    public struct Req_Card_Evolution
    {
        public long lCard_UID;
        public int iCard_PID;
        /// <summary>
        /// Summon stone that will be consumed. The reply returns that stone's UID and its remaining
        /// quantity.
        /// </summary>
        public int iNeed_SummonStone_PID;
    }
    #endregion

    #region Game
    /// <summary>
    /// 소탕 요청
    /// </summary>
    public struct Req_ClearTicket
    {
        public byte byGameMode;
        public int iStage_PID;
        /// <summary>
        /// Number of sweeps to run in one request; a byte, so at most 255.
        /// </summary>
        public byte byClearTicketCnt;
    }

    /// <summary>
    /// 게임 시작 요청
    /// </summary>
    public struct Req_Game_Start
    {
        public byte byGame_Mode;
        public int iStage_PID;
        public byte byDeckType;
        /// <summary>
        /// The deck is sent in full with each request. Because the struct is copied by value,
        /// copies still share this same List.
        /// </summary>
        public List<DeckSlot> lstDeckSlot;
        /// <summary>
        /// Helper user and helper card for the battle. Zero probably means none, though the shown
        /// code does not confirm it.
        /// </summary>
        public long lFriendUserNo;
        public long lSoldierUID;
    }

    /// <summary>
    /// 게임 성공 요청
    /// </summary>
    public struct Req_Game_Success
    {
        public byte byDeckNo;
        public int iStage_PID;
        public byte byGameMode;
        public byte byStar_Count;
        /// <summary>
        /// Gold is sent together with a checksum. The server can reject a mismatch with
        /// eGAME_RESULT_FAILED_CHECKSUM.
        /// </summary>
        public int iReward_Gold;
        public int iReward_CheckSum;
        public List<SReward_Item> listReward_Item;
        public List<TQuestClientAct> lstQuestClientAct;
        /// <summary>
        /// Per-card values the client reports from in-game, so the server can validate the result.
        /// </summary>
        public List<TInGame_CheckValue> lstCheckValue;
    }

    /// <summary>
    /// 게임 실패 요청
    /// </summary>
    public struct Req_Game_Failure
    {
        public byte byDeckNo;
        public byte byGameMode;
        /// <summary>
        /// Why the game was lost, using values such as eGAME_RESULT FAILED_LOSE, FAILED_GIVE_UP and
        /// FAILED_TIME_OUT.
        /// </summary>
        public byte byGamemodeResult;
        public int iStage_PID;
        public List<TQuestClientAct> lstQuestClientAct;
        public List<TInGame_CheckValue> lstCheckValue;
    }
    #endregion

    #region Item
    /// <summary>
    /// 아이템 조합 요청
    /// </summary>
    public struct Req_Item_Combine
    {
        public int iItem_PID;
    }

    /// <summary>
    /// 아이템 장착 요청
    /// </summary>
    public struct Req_Item_PutOn
    {
        public long lEquip_UID;
        public int iEquip_PID;
        /// <summary>
        /// Byte used as a flag, paired with iSlotNum to pick the slot.
        /// </summary>
        public byte byIsEquipSlot;
        public int iSlotNum;
        /// <summary>
        /// Full item record sent alongside the UID and PID above.
        /// </summary>
        public SItem sItem;
    }
    #endregion

    #region Market
    /// <summary>
    /// 상점 갱신 요청
    /// </summary>
    public struct Req_Market_Refresh
    {
        public byte byMarketType;
    }
    #endregion

    #region Navigation
    /// <summary>
    /// 네비게이션 완료 요청
    /// </summary>
    public struct Req_Navigation_Comp
    {
        /// <summary>
        /// The field name spells "Nevi"; it is the same PID that Rpy_Navigation_Comp echoes back.
        /// </summary>
        public int iNevi_PID;
    }
    #endregion

    #region VIP
    // VIP 요청
    public struct Req_VIP
    {
        /// <summary>
        /// What iValue means depends on byVIPType.
        /// </summary>
        public byte byVIPType;
        public int iValue;
    }
    #endregion

    #region Cheat
    // 치트
    public struct Req_Cheat
    {
        /// <summary>
        /// The comment refers to ECheat, but that enum is not defined in these files.
        /// </summary>
        public byte byType;			//ECheat
        /// <summary>
        /// Overloaded field: its meaning depends on byType. It is a long even when it holds a PID.
        /// </summary>
        public long lValue;         // 카드슬롯연장 or 아아템 PID
        public long lValue2;        // 아이템 팟수
        /// <summary>
        /// Zero-based deck index.
        /// </summary>
        public byte byDeckNo;       // 0부터...
    };
    #endregion

    #endregion

    #region COMMON
    //앱 강제 종료
    public struct Rpy_App_Quit
    {
        /// <summary>
        /// Result byte sent with the forced app quit.
        /// </summary>
        public byte byRet;
    }

    #endregion
    #endregion

    #endregion
}
