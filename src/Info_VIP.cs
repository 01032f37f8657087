/*
 * Keeps the grade tables, cost tables and per-user usage counters that decide what each grade
 * allows and what each repeat purchase costs. Data_Init must run before any lookup: it fills the
 * grade table and the cost table, keyed by grade and by purchase ordinal, and resets the counters
 * and open-content flags. Grade lookups index the grade table with the user's current grade from
 * Info_Manager. GetVIPCost combines that grade's limit with the stored counter to pick a cost row.
 * Recv_Rpy_Login fills the counters through SetVIPUseCount, and later reads go through
 * GetVIPUseCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivaFen;

public class Info_VIP : InfoType
{
    /// <summary>
    /// One row of the grade table, stored in dicVIPGrade under its grade number; the int fields are
    /// per-grade limits and the bool fields are feature gates read by GetNeedVIPGrade and
    /// GetNextVIPGrade.
    /// </summary>
    [Serializable]
    public class Master_VIP
    {
        /// <summary>
        /// Diamond threshold for this grade; GetVIPGrade compares against it in the table's
        /// enumeration order.
        /// </summary>
        public readonly int iNeed_Dia;
        public readonly int iMaxCnt_Buy_Stamina;
        public readonly int iMaxCnt_Reset_Hero_Try;
        public readonly int iMaxCnt_Buy_SkillPoint;
        public readonly int iMaxCnt_Reset_Arena_Try;
        public readonly int iMaxCnt_Tower_Try;
        public readonly int iMax_SkillPoint;
        public readonly int iMaxCnt_Reset_SummonersWar;

        public readonly float fSummonerswar_Reward_Gold;

        public readonly bool bTF_Open_Market_Hidden;
        public readonly bool bTF_Open_Market_Black;

        public readonly bool bTF_Use_Clearticket;
        public readonly bool bTF_Use_Clearticket_10;
        public readonly bool bTF_Use_Clearticket_Unlimited;

        public readonly bool bTF_Use_Artifact_Enhance;

        public readonly int iMax_Cave_Cnt;

        public readonly int iGuild_Reward_Coin;
    }

    /// <summary>
    /// One row of the cost table, stored in dicVIPCost under a purchase ordinal: GetVIPCost reads
    /// the row for the next purchase, so row 3 prices the third buy of that day's option.
    /// </summary>
    [Serializable]
    public class Master_VIPCost
    {
        public readonly int iBuy_Stamina;
        public readonly int iReset_Hero_Try;
        public readonly int iBuy_SkillPoint;
        public readonly int iReset_Arena_Try;
        public readonly int iBuy_ClearPoint;
        public readonly int iReset_Raid_Try;
    }

    /// <summary>
    /// Values are implicit from 0, so inserting a member shifts every later one;
    /// USE_CLEAR_TICKET_UNLIMITED ends up as 20 and MAX as 21, one past it.
    /// </summary>
    public enum EVIP_TYPE : byte
    {
        BUY_STAMINA = 0,            //스테미나 구매 
        RESET_HERO_TRY,             //영웅 출정 도전 횟수 초기화 
        BUY_SKILL_POINT,            //스킬포인트 구매 
        RESET_ARENA_TRY,            // 아레나 도전 횟수  초기화 
        BUY_EXPLORE_STAMINA_NotUsed,//  ( NO USE )  탐험 스테미나 : BUY_STAMIAN과 같은 풀 사용하도록 변경 
        TRY_EXPLORE_ATK_FIND_NotUsed,	//  ( NO USE )  탐험 보스 공격대 찾기 횟수 : 삭제( 무료 1회 , 구매 5회 ) 

        BUY_CLEAR_TICKET,			//소탕권 구매 
        OPEN_MARKET_HIDDEN,         //상점 히든 오픈 
        OPEN_MARKET_BLACK,          // 상점 블랙 오픈 

        MAX_SKILL_POINT,            //최대 스킬 포인트 
        SUMMONERSWAE_REWAED_GOLD,	//공성전 승리 골드 보상 

        SUMMONERSWAR_RESET_COUNT,   //공성전 도전 횟수 초기화	
        BUY_SPECIAL_BOX,            //특별픽 새로고침 증가 

        USE_CLEAR_TICKET,			// 일반 소탕권 이용 
        USE_CLEAR_TICKET_10,		// 고급 소탕권 이용 
        USE_ARTIFACT_ENHANCE,       // 유물 강화 오픈 

        USE_CAVE_COUNT,             // 추가 동굴 오픈 
        RESET_RAID_TRY,							//원정대 도전 횟수 초기화 
        RESET_ARENA_WAIT,						// 아레나 시간 초기화 
        BUY_GOLD_NotUsed,						//( NO USE )  황금 드리기 : 나중사용하기 위해서 둠 
        USE_CLEAR_TICKET_UNLIMITED,	// 무한 소탕권 이용 

        MAX = 21
    }
    public enum EVIP_VALUE : byte
    {
        DEF_VIP_ADD_STAMINA = 120,
        DEF_VIP_RESET_HERO_CNT = 3,
        DEF_VIP_ADD_SKILLPOINT = 10,
        DEF_VIP_RESET_ARENA_CNT = 5,
        DEF_VIP_ADD_EXPLORE_STAMINA = 30,
    }
    /// <summary>
    /// Used as indexes into bVIPContents, whose length is END, so only values 0 through 7 index it;
    /// MAX equals END and would be out of range.
    /// </summary>
    public enum EVIP_OPENCONTENTS : byte
    {
        START = 0,
        DEF_VIP_OPEN_MARKET_HIDDEN = 1,
        DEF_VIP_OPEN_MARKET_BLACK = 2,
        DEF_VIP_OPEN_SPECIAL_BOX = 3,
        DEF_VIP_OPEN_CLEARTICKET_10 = 4,
        DEF_VIP_OPEN_USE_ARTIFACT_ENHANCE = 5,
        DEF_VIP_OPEN_CLEARTICKET_1 = 6,
        DEF_VIP_OEPN_CLEARTICKET_UNLIMIT = 7,
        END = 8,

        // Bounds of the open-contents bit loop in Info_User (START is no content and is skipped).
        CHANGE_CHARICON = START,
        CHANGE_FRAMEICON = START,
        MAX = END,
    }
    /// <summary>
    /// A value type held in the sVIP_Use_Count field and changed in place through that field; a
    /// copied-out instance would not update the stored counters.
    /// </summary>
    public struct Master_VIP_USE_COUNT
    {		// 해당 하는 횟수만큼 사용했는가 ?
        public int iBuy_Stamina;
        public int iReset_Hero_Try;
        public int iBuy_SkillPoint;
        public int iReset_Arena_Try;

        public int iReset_Arena_Wait;

        public long lHiddenEndTime;			// 히든 만료시간 
        public byte byHiddenShowType;		// 히든 타입 
        public long lBlackEndTime;			// 블랙 만료시간
        public byte byBlackShowType;		// 블랙 타입 

        public int iBuy_ClearPoint;     // 구매 소탕권 
        public int iReset_Raid_Cnt;   	// 원정대 도전 리셋 횟수 
    }

    private const string c_VIPTable            = "VIP_Table";
    private const string c_VIPCostTable        = "VIP_Cost_Table";

    private Dictionary<int, Master_VIP> dicVIPGrade = new Dictionary<int, Master_VIP>();
    private Dictionary<int, Master_VIPCost> dicVIPCost = new Dictionary<int, Master_VIPCost>();

    /// <summary>
    /// Replaced by Load_VIP_Table; the initial value only holds until Data_Init runs.
    /// </summary>
    private int _iVIPMax = 15;
    public int VIP_Max { get { return _iVIPMax; } }
    
    private Master_VIP_USE_COUNT sVIP_Use_Count = new Master_VIP_USE_COUNT();
    /// <summary>
    /// One flag per EVIP_OPENCONTENTS value, indexed by the enum's numeric value.
    /// </summary>
    private bool[] bVIPContents = new bool[(int)EVIP_OPENCONTENTS.END];


    /// <summary>
    /// Order matters: both tables must be loaded before GetVIPCost or any grade lookup runs, and
    /// the counters and flags start from zero and false on each init.
    /// </summary>
    public override void Data_Init()
    {
        Load_VIP_Table();
        Load_VIP_Cost_Table();

        sVIP_Use_Count = new Master_VIP_USE_COUNT();
        bVIPContents = new bool[(int)EVIP_OPENCONTENTS.END];
    }

    private void Load_VIP_Table()
    {
        string filename = c_VIPTable;

        dicVIPGrade = LoadFile<Dictionary<int, Master_VIP>>(filename);
        // The highest grade is taken as the row count minus one, which matches the keys only when
        // grades run from 0 without gaps; with 16 rows this gives 15.
        _iVIPMax = dicVIPGrade.Count - 1;
    }

    private void Load_VIP_Cost_Table()
    {
        string filename = c_VIPCostTable;

        dicVIPCost = LoadFile<Dictionary<int, Master_VIPCost>>(filename);
    }

    /// <summary>
    /// After release bVIPContents is null, so CheckVIPOpen and SetVIPOpen throw until Data_Init
    /// runs again.
    /// </summary>
    public override void Data_Release()
    {
        Util.DicDeleteAll(ref dicVIPGrade);
        Util.DicDeleteAll(ref dicVIPCost);

        bVIPContents = null;
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException when the user's grade has no row;
    /// TryGetVIPInfo is the variant that returns false instead.
    /// </summary>
    public Info_VIP.Master_VIP GetVIPInfo()
    {
        return this.dicVIPGrade[(int)MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade];
    }
    public Info_VIP.Master_VIP GetVIPInfo(int iVIPGrade)
    {
        return this.dicVIPGrade[iVIPGrade];
    }
    public bool ContainVIPInfo(int iVIPGrade)
    {
        return this.dicVIPGrade.ContainsKey(iVIPGrade);
    }
    public bool TryGetVIPInfo(out Info_VIP.Master_VIP info)
    {
        return this.TryGetVIPInfo((int)MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade, out info);
    }
    public bool TryGetVIPInfo(int iVIPGrade, out Info_VIP.Master_VIP info)
    {
        return this.dicVIPGrade.TryGetValue(iVIPGrade, out info);
    }
    public int GetMaxVIP()
    {
        return _iVIPMax;
    }

    public static string ConvVipGradeToString(int iVIPGrade)
    {
        return string.Format("VIP {0}", iVIPGrade);
    }

    /// <summary>
    /// Per-grade options return the current grade's limit, while clear tickets and raid resets
    /// return the last key of the cost table in its enumeration order, which caps them by cost rows
    /// rather than by grade; any other type yields 0.
    /// </summary>
    public int GetVIPCostMaxCount(EVIP_TYPE vipType)
    {
        switch (vipType)
        {
            case EVIP_TYPE.BUY_SKILL_POINT:    return dicVIPGrade[(int)MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade].iMaxCnt_Buy_SkillPoint;
            case EVIP_TYPE.BUY_STAMINA:        return dicVIPGrade[(int)MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade].iMaxCnt_Buy_Stamina;
            case EVIP_TYPE.RESET_ARENA_TRY:    return dicVIPGrade[(int)MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade].iMaxCnt_Reset_Arena_Try;
            case EVIP_TYPE.RESET_HERO_TRY:     return dicVIPGrade[(int)MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade].iMaxCnt_Reset_Hero_Try;
            case EVIP_TYPE.MAX_SKILL_POINT:    return dicVIPGrade[(int)MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade].iMax_SkillPoint;
            case EVIP_TYPE.TRY_EXPLORE_ATK_FIND_NotUsed:
                var costList1 = dicVIPCost.ToList();
                return costList1[costList1.Count - 1].Key;

            case EVIP_TYPE.BUY_CLEAR_TICKET:
            case EVIP_TYPE.RESET_RAID_TRY:
                var costList2 = dicVIPCost.ToList();
                return costList2[costList2.Count - 1].Key;
        }
        return 0;
    }

    /// <summary>
    /// Returns the first grade in enumeration order whose row grants the option, which is the
    /// lowest grade only if rows are stored in ascending order. When no row matches, List.Find
    /// returns a default pair whose Key is 0, so "no grade" and "grade 0" look the same. For caves
    /// and skill points iValue is the amount already held; with cave limits 0, 1, 2 and iValue 1,
    /// the first row above 1 is the grade with 2.
    /// </summary>
    public int GetNeedVIPGrade(EVIP_TYPE vipType, int iValue = 0)
    {
        switch (vipType)
        {
            case EVIP_TYPE.BUY_SKILL_POINT:             return dicVIPGrade.ToList().Find(item => item.Value.iMaxCnt_Buy_SkillPoint > 0).Key;
            case EVIP_TYPE.BUY_STAMINA:                 return dicVIPGrade.ToList().Find(item => item.Value.iMaxCnt_Buy_Stamina > 0).Key;
            case EVIP_TYPE.RESET_ARENA_TRY:             return dicVIPGrade.ToList().Find(item => item.Value.iMaxCnt_Reset_Arena_Try > 0).Key;
            case EVIP_TYPE.RESET_HERO_TRY:              return dicVIPGrade.ToList().Find(item => item.Value.iMaxCnt_Reset_Hero_Try > 0).Key;
            case EVIP_TYPE.SUMMONERSWAR_RESET_COUNT:    return dicVIPGrade.ToList().Find(item => item.Value.iMaxCnt_Reset_SummonersWar > 0).Key;
            case EVIP_TYPE.USE_ARTIFACT_ENHANCE:        return dicVIPGrade.ToList().Find(item => item.Value.bTF_Use_Artifact_Enhance == true).Key;
            case EVIP_TYPE.USE_CLEAR_TICKET_10:         return dicVIPGrade.ToList().Find(item => item.Value.bTF_Use_Clearticket_10 == true).Key;
            case EVIP_TYPE.USE_CLEAR_TICKET:            return dicVIPGrade.ToList().Find(item => item.Value.bTF_Use_Clearticket == true).Key;
            case EVIP_TYPE.USE_CLEAR_TICKET_UNLIMITED:  return dicVIPGrade.ToList().Find(item => item.Value.bTF_Use_Clearticket_Unlimited == true).Key;
            case EVIP_TYPE.OPEN_MARKET_BLACK:           return dicVIPGrade.ToList().Find(item => item.Value.bTF_Open_Market_Black == true).Key;
            case EVIP_TYPE.OPEN_MARKET_HIDDEN:          return dicVIPGrade.ToList().Find(item => item.Value.bTF_Open_Market_Hidden == true).Key;
            case EVIP_TYPE.USE_CAVE_COUNT:              return dicVIPGrade.ToList().Find(item => item.Value.iMax_Cave_Cnt > iValue).Key;
            case EVIP_TYPE.MAX_SKILL_POINT:             return dicVIPGrade.ToList().Find(item => item.Value.iMax_SkillPoint > iValue).Key;
        }
        return 0;
    }

    /// <summary>
    /// Unlike GetNeedVIPGrade, this returns -1 when no grade qualifies and 0 for types it does not
    /// handle. Count options look for the first grade whose limit is above the current grade's
    /// limit. Flag options take the first grade with the flag set, even if it is at or below the
    /// current grade.
    /// </summary>
    public int GetNextVIPGrade(EVIP_TYPE vipType)
    {
        var itemList = dicVIPGrade.ToList();
        int index = 0;
        switch (vipType)
        {
            case EVIP_TYPE.BUY_SKILL_POINT:
                // GetVIPInfo runs inside the predicate, once per row tested, and throws if the
                // user's grade has no row.
                index = itemList.FindIndex(item => item.Value.iMaxCnt_Buy_SkillPoint > GetVIPInfo().iMaxCnt_Buy_SkillPoint);
                if (index == -1) return -1;

                return itemList[index].Key;
             
            case EVIP_TYPE.BUY_STAMINA:
                index = itemList.FindIndex(item => item.Value.iMaxCnt_Buy_Stamina > GetVIPInfo().iMaxCnt_Buy_Stamina);
                if (index == -1) return -1;

                return itemList[index].Key;
               
            case EVIP_TYPE.RESET_ARENA_TRY:
                index = itemList.FindIndex(item => item.Value.iMaxCnt_Reset_Arena_Try > GetVIPInfo().iMaxCnt_Reset_Arena_Try);
                if (index == -1) return -1;

                return itemList[index].Key;
               
            case EVIP_TYPE.RESET_HERO_TRY:
                index = itemList.FindIndex(item => item.Value.iMaxCnt_Reset_Hero_Try > GetVIPInfo().iMaxCnt_Reset_Hero_Try);
                if (index == -1) return -1;

                return itemList[index].Key;
                
            case EVIP_TYPE.SUMMONERSWAR_RESET_COUNT:
                index = itemList.FindIndex(item => item.Value.iMaxCnt_Reset_SummonersWar > GetVIPInfo().iMaxCnt_Reset_SummonersWar);
                if (index == -1) return -1;

                return itemList[index].Key;
               
            case EVIP_TYPE.USE_ARTIFACT_ENHANCE:
                index = itemList.FindIndex(item => item.Value.bTF_Use_Artifact_Enhance == true);
                if (index == -1) return -1;

                return itemList[index].Key;
               
            case EVIP_TYPE.USE_CLEAR_TICKET_10:
                index = itemList.FindIndex(item => item.Value.bTF_Use_Clearticket_10 == true);
                if (index == -1) return -1;

                return itemList[index].Key;
               
            case EVIP_TYPE.USE_CLEAR_TICKET:
                index = itemList.FindIndex(item => item.Value.bTF_Use_Clearticket == true);
                if (index == -1) return -1;

                return itemList[index].Key;
               
            case EVIP_TYPE.USE_CLEAR_TICKET_UNLIMITED:
                index = itemList.FindIndex(item => item.Value.bTF_Use_Clearticket_Unlimited == true);
                if (index == -1) return -1;

                return itemList[index].Key;
                
            case EVIP_TYPE.OPEN_MARKET_BLACK:
                index = itemList.FindIndex(item => item.Value.bTF_Open_Market_Black == true);
                if (index == -1) return -1;

                return itemList[index].Key;
                
            case EVIP_TYPE.OPEN_MARKET_HIDDEN:
                index = itemList.FindIndex(item => item.Value.bTF_Open_Market_Hidden == true);
                if (index == -1) return -1;

                return itemList[index].Key;
               
            case EVIP_TYPE.USE_CAVE_COUNT:
                index = itemList.FindIndex(item => item.Value.iMax_Cave_Cnt > GetVIPInfo().iMax_Cave_Cnt);
                if (index == -1) return -1;

                return itemList[index].Key;
             
            case EVIP_TYPE.MAX_SKILL_POINT:
                index = itemList.FindIndex(item => item.Value.iMax_SkillPoint > GetVIPInfo().iMax_SkillPoint);
                if (index == -1) return -1;

                return itemList[index].Key;
        }
        return 0;
    }

    /// <summary>
    /// Returned as long for all cases; for the two market types the value is the stored show type,
    /// not a count, and unhandled types read as 0.
    /// </summary>
    public long GetVIPUseCount(EVIP_TYPE _Type)
    {
        switch (_Type)
        {
            case EVIP_TYPE.BUY_SKILL_POINT:     return sVIP_Use_Count.iBuy_SkillPoint;
            case EVIP_TYPE.BUY_STAMINA:         return sVIP_Use_Count.iBuy_Stamina;
            case EVIP_TYPE.RESET_ARENA_TRY:     return sVIP_Use_Count.iReset_Arena_Try;
            case EVIP_TYPE.RESET_ARENA_WAIT:    return sVIP_Use_Count.iReset_Arena_Wait;
            case EVIP_TYPE.OPEN_MARKET_BLACK:   return sVIP_Use_Count.byBlackShowType;
            case EVIP_TYPE.OPEN_MARKET_HIDDEN:  return sVIP_Use_Count.byHiddenShowType;
            // 구매 소탕권 
            case EVIP_TYPE.BUY_CLEAR_TICKET:    return sVIP_Use_Count.iBuy_ClearPoint;
            // 원정대 도전 횟수 
            case EVIP_TYPE.RESET_RAID_TRY:      return sVIP_Use_Count.iReset_Raid_Cnt;
        }

        return 0;
    }
    /// <summary>
    /// Types not listed are ignored without error. Market values are cast to byte and keep only the
    /// low 8 bits, so 300 would be stored as 44.
    /// </summary>
    public void SetVIPUseCount(EVIP_TYPE _Type, int byValue)
    {
        switch (_Type)
        {
            case EVIP_TYPE.BUY_SKILL_POINT:		sVIP_Use_Count.iBuy_SkillPoint = byValue;break;
            case EVIP_TYPE.BUY_STAMINA:			sVIP_Use_Count.iBuy_Stamina = byValue;break;
            case EVIP_TYPE.RESET_ARENA_TRY:		sVIP_Use_Count.iReset_Arena_Try = byValue;break;
            case EVIP_TYPE.RESET_ARENA_WAIT:		sVIP_Use_Count.iReset_Arena_Wait = byValue;break;
            case EVIP_TYPE.OPEN_MARKET_BLACK:	sVIP_Use_Count.byBlackShowType = (byte)byValue;break;
            case EVIP_TYPE.OPEN_MARKET_HIDDEN:	sVIP_Use_Count.byHiddenShowType = (byte)byValue;break;
            // 구매 소탕권 
            case EVIP_TYPE.BUY_CLEAR_TICKET:		sVIP_Use_Count.iBuy_ClearPoint = byValue;break;
            // 원정대 도전 횟수 
            case EVIP_TYPE.RESET_RAID_TRY:		sVIP_Use_Count.iReset_Raid_Cnt = byValue;break;
        }
    }

    /// <summary>
    /// Picks the cost row for the next purchase: used count plus one, held at the limit once the
    /// limit is reached. With a limit of 5, a count of 2 reads row 3 and a count of 5 reads row 5
    /// again. The early return gives 0 whenever the limit itself is not a cost-table key, including
    /// types with no limit.
    /// </summary>
    public int GetVIPCost(EVIP_TYPE _Type, int _iValue = 0)
    {
        int iMaxCount = GetVIPCostMaxCount(_Type);
        int iTemp = 0;

        if (dicVIPCost.ContainsKey(iMaxCount) == false)
            return 0;
        switch (_Type)
        {
            case EVIP_TYPE.BUY_SKILL_POINT:
                // Only an exact match with the limit clamps here; a count above the limit looks up
                // count plus one, and the indexer throws if that row is absent.
                if (sVIP_Use_Count.iBuy_SkillPoint == iMaxCount) iTemp = iMaxCount;
                else iTemp = sVIP_Use_Count.iBuy_SkillPoint + 1;
                return dicVIPCost[iTemp].iBuy_SkillPoint;
            case EVIP_TYPE.BUY_STAMINA:
                if (sVIP_Use_Count.iBuy_Stamina == iMaxCount) iTemp = iMaxCount;
                else iTemp = sVIP_Use_Count.iBuy_Stamina + 1;
                return dicVIPCost[iTemp].iBuy_Stamina;
            case EVIP_TYPE.RESET_ARENA_TRY:
                if (sVIP_Use_Count.iReset_Arena_Try == iMaxCount) iTemp = iMaxCount;
                else iTemp = sVIP_Use_Count.iReset_Arena_Try + 1;
                return dicVIPCost[iTemp].iReset_Arena_Try;
            case EVIP_TYPE.RESET_HERO_TRY:
                // The hero count comes from the map data for the stage given in _iValue rather
                // than from sVIP_Use_Count, and is fetched twice.
                if (MonoSingleton<Info_Manager>.instance.Map.GetHeroChargeCount(_iValue) == iMaxCount) iTemp = iMaxCount;
                else iTemp = MonoSingleton<Info_Manager>.instance.Map.GetHeroChargeCount(_iValue) + 1;
                return dicVIPCost[iTemp].iReset_Hero_Try;

            case EVIP_TYPE.BUY_CLEAR_TICKET:
                // Uses >= so any count at or past the limit reads the last row.
                if (sVIP_Use_Count.iBuy_ClearPoint >= iMaxCount) iTemp = iMaxCount;
                else iTemp = sVIP_Use_Count.iBuy_ClearPoint + 1;
                return dicVIPCost[iTemp].iBuy_ClearPoint;
            case EVIP_TYPE.RESET_RAID_TRY:
                if (sVIP_Use_Count.iReset_Raid_Cnt >= iMaxCount) iTemp = iMaxCount;
                else iTemp = sVIP_Use_Count.iReset_Raid_Cnt + 1;
                return dicVIPCost[iTemp].iReset_Raid_Try;
        }
        return 0;
    }


    // VIP 현재 열려있는 상태인가 ? 
    public bool CheckVIPOpen(EVIP_OPENCONTENTS _Type)
    {
        // The enum value is the array index; values outside 0 through 7 throw
        // IndexOutOfRangeException.
        return bVIPContents[(byte)_Type];
    }

    public void SetVIPOpen(EVIP_OPENCONTENTS _Type, bool _bOn)
    {
        bVIPContents[(byte)_Type] = _bOn;
    }

    /// <summary>
    /// The bonus percent rises by 4% per purchase up to the 4th, jumps to 30% at the 5th and rises
    /// by 2% through the 9th, then starts at 70% from the 10th and rises by 1% after that. A count
    /// of 0 gives -4%. It multiplies a base of level times 100 plus 20000: at level 10 and the 5th
    /// purchase, 21000 times 1.30 gives 27300. Float rounding before the int cast can drop a unit
    /// on some counts.
    /// </summary>
    public int GetVIPRewardGold(int iCurBuyGoldCnt, int iUserLevel)
    {
        int iResult = 0;

        float fPer = 0;

        if (iCurBuyGoldCnt < 5)
        {
            fPer = 0.04f * (iCurBuyGoldCnt - 1);
        }
        else if (iCurBuyGoldCnt < 10)
        {
            fPer = (float)(0.3 + 0.02 * (iCurBuyGoldCnt - 5));//5->10
        }
        else
        {
            fPer = (float)(0.7 + 0.01 * (iCurBuyGoldCnt - 10));//11~
        }

        int iValue = (iUserLevel * 100 + 20000);
        iResult = (int)((1.0 + fPer) * (float)iValue);

        return iResult;
    }

    /// <summary>
    /// Walks the grade table in enumeration order and keeps the last grade whose threshold the
    /// diamonds meet, stopping at the first one they miss. With thresholds 0, 100 and 300, 250
    /// diamonds give grade 1. This relies on rows being stored in ascending threshold order, and
    /// returns 0 when even the first threshold is not met.
    /// </summary>
    public byte GetVIPGrade(int dia)
    {
        byte result = 0;

        foreach (var grade in dicVIPGrade)
        {
            if (dia >= grade.Value.iNeed_Dia)
                result = (byte)grade.Key;
            else
                break;
        }
        return result;
    }

    /// <summary>
    /// Copies the login reply's per-option counts into the local counters.
    /// </summary>
    public void Recv_Rpy_Login(Rpy_Login rpy)
    {
        // Only counters with a case in SetVIPUseCount are stored; hero-try counts are not taken
        // from this reply, since GetVIPCost reads them from the map data.
        SetVIPUseCount(EVIP_TYPE.BUY_SKILL_POINT       , rpy.tVip.iBuySkillPointCnt);			//스킬포인트 구매 
        SetVIPUseCount(EVIP_TYPE.BUY_STAMINA           , rpy.tVip.iBuyStaminaCnt);            //스테미나 구매 
        SetVIPUseCount(EVIP_TYPE.RESET_ARENA_TRY       , rpy.tVip.iReset_ArenaTryCnt);			// 아레나 도전 횟수  초기화 

        SetVIPUseCount(EVIP_TYPE.BUY_EXPLORE_STAMINA_NotUsed , rpy.tVip.iBuyExploreStaminaCnt);	// 탐험 스테미나 구매 

        SetVIPUseCount(EVIP_TYPE.RESET_RAID_TRY        , rpy.tVip.iReset_Raid_Cnt);			//원정대 도전 횟수 초기화 
    }
}
