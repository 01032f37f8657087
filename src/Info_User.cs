using System;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using BrivaFen;
using ML;

public class Info_User : InfoType
{
    const string c_PrefsLoginID = "LoginID";

    private const string c_UserLevelTableName = "Exp_User_Table";

    #region static값
    public const int MAX_STAMINA = 60;
    public const int MAX_USER_LEVEL = 80;
    public const int MAX_CHAR_LEVEL = 80;
    public const int MAX_USER_COST = 40;
    public const int Deck_Cost = 5;

    public const int MAX_STAMIAN_REFILL = 360;
    public const int MAX_SKILLPOINT_REFILL = 300;

    public static int BuyCashPID = -1;							//	상점에서 구입시 선택한 Company 의 Cash Chop 의 PID


    public static byte SlotIndex = 0;								// 캐릭터 선택 슬롯 인덱스
    public static int User_Cost = MAX_USER_COST;
    public static int Current_Cost = User_Cost;
    #endregion static값

    public bool bTutoSkip = false;

    private const string strReview = "review";
    private const int onReviewStagePID = 20;
    
    //	선택한 용사의 PID
    int iSeletedSummonerPID;
    public int m_iSelectedSummonerPID { get { return iSeletedSummonerPID; } set { iSeletedSummonerPID = value; } }

    public bool bIsLevelUp = false;
    public bool bIsRankUp = false;

    public int iRankRewardDia = 0;
    public int iDeltaRank = 0;

    //	유저 정보
    public struct SUser
    {
        //	계정정보
        public string strMemberID;	
        public Def.DEF_USER_TYPE	eUserType;
        public string strAuthToken;
        public string strRawResult;

        public long lUserNo;

        public string strUserID;
        public string strNickName;
        public long lLastLoginTime;     //Tlog용 정보

        int _iOverlappedDia;
        public int iPurchaseDia
        {
            get
            {
                return _iOverlappedDia;
            }
            set
            {
                setOverlappedDia(value);       // 설정값이 나오면 VIP단계 갱신
            }
        }
        public byte byVIPGrade { get; private set; }            // 유저가 가진 VIP 단계값.

        //	재화
        int iExp;
        public int Exp  { get { return iExp; } set { setExp(value); } }
        float fExpRatio;

        UserLevelData prevLevelData;
        UserLevelData currLevelData;

        public int StartExp  { get { return currLevelData != null ? currLevelData.StartExp : 0; } }
        public int NeedExp { get { return currLevelData != null ? currLevelData.NeedExp : 0; } }
        public int NowLevel { get { return currLevelData != null ? currLevelData.Level : 0; } }
        public float ExpRatio { get { return fExpRatio; } }

        //카드 맥스 레벨
        public int Max_Char_Level { get { return currLevelData != null ? currLevelData.Max_Char_Level : 0; } }

        //최대 레벨정보
        LevelData cardMaxLevelData;

        //카드 맥스 경험치
        public int Max_Char_Exp { get { return cardMaxLevelData != null ? cardMaxLevelData.EndExp : 0; } }

        public int Gold;
        public int Dia;
        public int Max_Cost;

        //용사
        public int Stamina;
        public int SkillPoint;
        public long lArenaRank;
        public long IArenaBestRank;
        public int Arena_Coin;
        public int SummonersWar_Money;
        public long Raid_Coin;

        #region 인벤 정리
        /// <summary>
        /// Info_Inventory하기 귀찮으니까 여기에서 관리
        /// </summary>
        public byte memcercls;
        #endregion 인벤 정리

        //탑
        public int iTowerFinalClear;
        public byte byTowerClearCount;

        //스테이지
        public int iClearStage;

        //튜토리얼
        public byte byTutorial;

        public int iCharIcon_PID;
        public int iFrameIcon_PID;

        public byte byTestTowerTryCnt;
        public byte byTestTower1_FinalClear;
        public byte byTestTower2_FinalClear;

        public int iCrystal;

        public string strMyCountryCode;

        public UserLevelData PrevLevelData        { get { return prevLevelData;       } }
        public UserLevelData CurrLevelData        { get { return currLevelData;       } }
        public LevelData     CardMaxLevelData     { get { return cardMaxLevelData;    } }

        void setExp( int expNew) {
            Info_UserLevel infoLevel = MonoSingleton<Info_Manager>.instance.User.GetInfoLevel();
            prevLevelData = currLevelData;
            iExp = expNew;
            fExpRatio = 0;
            cardMaxLevelData = null;
            currLevelData = infoLevel.TryGetLevelDataByExp( ref iExp, MAX_USER_LEVEL);
            if ( currLevelData != null ) {
                if ( prevLevelData == null ) {
                    prevLevelData = currLevelData;
                }
                fExpRatio = currLevelData.GetExpRatio(iExp);
                cardMaxLevelData = MonoSingleton<Info_Manager>.instance.Card.GetLevelInfo(currLevelData.Max_Char_Level);
            }
        }

        public Def.DEF_USER_TYPE GetUserType()
        { 
            return eUserType; 
        }

        void setOverlappedDia( int accumBuyDia) {
            _iOverlappedDia = accumBuyDia;
            byVIPGrade = MonoSingleton<Info_Manager>.instance.VIP.GetVIPGrade( _iOverlappedDia);
        }
    }

    public class ChangeAuthInfo
    {
        public ML.Auth.AuthBase _AuthInfo;
        public Def.DEF_USER_TYPE _UserType;

        public ChangeAuthInfo(Def.DEF_USER_TYPE usertype, ML.Auth.AuthBase authbase)
        {
            _AuthInfo = authbase;
            _UserType = usertype;
        }
    }

    public class SClearTicket
    {
        const long  lClearTicketRefreshDelay = 1800;   // 30분

        int 		iClearTicket;
        public int m_iClearTicket { get { return this.iClearTicket; } }
        long 		lRefillTime;
        public long m_lRefillTime { get { return lRefillTime; } }

        public void InitData(int _ticket, long _time)
        {
            SetClearTicket(_ticket, _time);
        }

        public void SetClearTicket(int _ticket, long _time)
        {
            iClearTicket = _ticket;
            SetClearTicketRefillTime(_time);
        }

        public void AddClearTicket(int _delta)
        {
            if (iClearTicket < 10)
            {
                iClearTicket += _delta;
            }
        }

        void SetClearTicketRefillTime(long lTimeValue)
        {
            lRefillTime = lTimeValue;

            if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(TimeWork.ETIME_KEY.CLEARTICKET))
            {
                MonoSingleton<TimeManager>.instance.SetTimeWork(TimeWork.ETIME_KEY.CLEARTICKET, lRefillTime);
            }
            else
            {
                MonoSingleton<TimeManager>.instance.AddTimeWork(TimeWork.ETIME_KEY.CLEARTICKET, lRefillTime, TimeWork.ETIME_FLOW.END_TIME, ClearTicketRefillEvent);
            }
        }

        void ClearTicketRefillEvent(TimeWork time)
        {
            // A refill time of 0 means that no refill is pending.
            if (iClearTicket < 10 && lRefillTime > 0)
            {
                lRefillTime += lClearTicketRefreshDelay;
                AddClearTicket(1);
                time.SetTimeValue(lRefillTime);
            }
        }
    }

    //	유저 정보
    public SUser sUser;
    public SClearTicket sClearTicket = new SClearTicket();

    long lMonth_Cash_EndTime;

    long lStamina_RefillTime;
    long lSkillPoint_RefillTime;
    int iAccureTime;

    List<SIcon> lstCharIcon;
    List<SIcon> lstFrameIcon;

    Info_UserLevel Level;

    public void SetMonthPurchaseTime(long lTimeValue)
    {
        lMonth_Cash_EndTime = lTimeValue;
        if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(TimeWork.ETIME_KEY.MONTH_PURCHASE))
            MonoSingleton<TimeManager>.instance.SetTimeWork(TimeWork.ETIME_KEY.MONTH_PURCHASE, lMonth_Cash_EndTime);
        else
            MonoSingleton<TimeManager>.instance.AddTimeWork(TimeWork.ETIME_KEY.MONTH_PURCHASE, lMonth_Cash_EndTime, TimeWork.ETIME_FLOW.END_TIME, null);
    }

    //	스테미너 리필 시간 정보
    public void SetStaminaRefillTime(long lTimeValue)
    {
        lStamina_RefillTime = lTimeValue;
        if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(TimeWork.ETIME_KEY.STAMINA))
            MonoSingleton<TimeManager>.instance.SetTimeWork(TimeWork.ETIME_KEY.STAMINA, lStamina_RefillTime);
        else
            MonoSingleton<TimeManager>.instance.AddTimeWork(TimeWork.ETIME_KEY.STAMINA, lStamina_RefillTime, TimeWork.ETIME_FLOW.END_TIME, StaminaRefillEvent);
    }

    void StaminaRefillEvent(TimeWork timework)
    {
        int nowlevel = GetLevel();
        if (nowlevel == 1)
        {
            if (sUser.Stamina < Info_User.MAX_STAMINA)
            {
                SetStamina(sUser.Stamina + 1);

                if (sUser.Stamina < Info_User.MAX_STAMINA)
                {
                    lStamina_RefillTime += Info_User.MAX_STAMIAN_REFILL;
                    timework.SetTimeValue(lStamina_RefillTime);
                }
            }
        }
        else
        {
            if (sUser.Stamina < nowlevel + Info_User.MAX_STAMINA)
            {
                SetStamina(sUser.Stamina + 1);

                if (sUser.Stamina < nowlevel + Info_User.MAX_STAMINA)
                {
                    lStamina_RefillTime += Info_User.MAX_STAMIAN_REFILL;
                    timework.SetTimeValue(lStamina_RefillTime);
                }
            }
        }
    }
    public long GetStaminaRefillTimeValue()
    {
        return lStamina_RefillTime;
    }

    //	스킬포인트 리필 시간 정보
    public void SetSkillPoint_RefillTime(long lTimeValue)
    {
        lSkillPoint_RefillTime = lTimeValue;
        if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(TimeWork.ETIME_KEY.SKILLPOINT))
            MonoSingleton<TimeManager>.instance.SetTimeWork(TimeWork.ETIME_KEY.SKILLPOINT, lSkillPoint_RefillTime);
        else
            MonoSingleton<TimeManager>.instance.AddTimeWork(TimeWork.ETIME_KEY.SKILLPOINT, lSkillPoint_RefillTime, TimeWork.ETIME_FLOW.END_TIME, SkillPoint_RefillEvnet);
    }

    void SkillPoint_RefillEvnet(TimeWork work)
    {
        if (sUser.SkillPoint < MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.MAX_SKILL_POINT))
        {
            sUser.SkillPoint++;

            if (sUser.SkillPoint < MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.MAX_SKILL_POINT))
            {
                lSkillPoint_RefillTime += Info_User.MAX_SKILLPOINT_REFILL;
                work.SetTimeValue(lSkillPoint_RefillTime);
            }
        }
    }

    //	귀환 시간 갱신
    public void SetAccure_Time(int timeValue)
    {
        iAccureTime = timeValue;
        if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(TimeWork.ETIME_KEY.ACCURE_TIME))
            MonoSingleton<TimeManager>.instance.SetTimeWork(TimeWork.ETIME_KEY.ACCURE_TIME, iAccureTime);
        else
            MonoSingleton<TimeManager>.instance.AddTimeWork(TimeWork.ETIME_KEY.ACCURE_TIME, iAccureTime, TimeWork.ETIME_FLOW.INCREASE_TIME, null);
    }

    BrivaFen.EAS_VERSION_CHECK_RESULT eVersionType = BrivaFen.EAS_VERSION_CHECK_RESULT.EVERSION_CHECK_RESULT_UNKNOWN;
    public bool bIsCBT
    {
        get
        {
            var check = ( eVersionType == BrivaFen.EAS_VERSION_CHECK_RESULT.EVERSION_CHECK_RESULT_ONLY_GUEST_LOGIN );
            Debug.LogFormat( "Info_User CBTCheck : {0}", eVersionType);
            return check;
        }
    }

    public bool GetReviewFlag()
    {
        return bOnReview;
    }

    public void LoadReviewFlag()
    {
        int reviewState = PlayerPrefs_GetInt(strReview, 0);

        bOnReview = (reviewState == 1) ? true : false;
    }

    public void SetReviewFlag(bool bFlag)
    {
        bOnReview = bFlag;

        PlayerPrefs_SetInt(strReview, (bFlag) ? 1 : 0);
    }

    bool bOnReview = false;
    #region UnityEngine
    public override void Data_Init()
    {
        //////////////////////////////////////////////////////////////////////////
        // Level정보 생성및 Table 정보 Load
        Level = Info_UserLevel.Create();
        Level.LoadTable( c_UserLevelTableName);

        //------------------------------------------------------------------------
    }

    public override void Data_Release()
    {
        Util.ListDeleteAll<SIcon>(lstCharIcon);
        Util.ListDeleteAll<SIcon>(lstFrameIcon);

        if ( Level != null) {
            Level.Data_Release();
            Level = null;
        }

        string mycountrycode = sUser.strMyCountryCode;
        sUser = new SUser();
        sUser.strMyCountryCode = mycountrycode;
        
    }
    #endregion UnityEngine
    
    #region SET_User
    public void RefreshTop(UI_TopInfo.ETOPINFO_TYPE _type, bool bChange, int iPrevValue, int iNowValue)
    {
        if (bChange == true)
        {
            if(SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.LOBBY)
            && MonoSingleton<PanelManager>.instance != null)
            {
                UI_TopInfo_Manager Top = MonoSingleton<PanelManager>.instance.Top;
                if (Top != null)
                {
                    UI_TopIconBase localScript = Top.script_TopInfo.GetTopScript(_type);
                    localScript.PlayChangeAni(iPrevValue, iNowValue);
                }
            }
        }
    }

    public void SetUser(Def.DEF_USER_TYPE userType, string strMemberID, string strToken, string strUserID, string strRawResult)
    {
        sUser.eUserType = userType;

        sUser.strUserID = strUserID;
        sUser.strMemberID = strMemberID;
        sUser.strAuthToken = strToken;
	    sUser.strRawResult = strRawResult;
    }

    //Room으로 가기전에 계정 하나 임시 저장하기
	ChangeAuthInfo _ChangeAuth = null;
    public ChangeAuthInfo _ChangeAuthInfo
    {
        get
        {
            if (_ChangeAuth == null)
                return null;
            return _ChangeAuth;

        }
        set
        {
            if (_ChangeAuth != null)
                _ChangeAuth = null;

            _ChangeAuth = value;
        }
    }

    public void SetStamina(int stamina)
    {
        int prevvalue = sUser.Stamina;
        sUser.Stamina = stamina;

        RefreshTop(UI_TopInfo.ETOPINFO_TYPE.ESTAMINA, prevvalue != stamina, prevvalue, stamina);
    }

    /// <summary>
    /// 처리에 따라 보유량을 제대로 줄 수 없을 때 oOffset -> Now_Gold로 갱신
    /// </summary>
    /// <param name="gold"></param>
    public void AddGold(int gold)
    {
        SetGold(sUser.Gold + gold);
    }

    public void SetGold(int gold)
    {
        int prevvalue = sUser.Gold;
        sUser.Gold = gold;

        RefreshTop(UI_TopInfo.ETOPINFO_TYPE.EGOLD, prevvalue != gold, prevvalue, gold);
    }

    /// <summary>
    ///  처리에 따라 보유량을 제대로 줄 수 없을 때 oOffset -> Now_Cost로 갱신
    /// </summary>
    /// <param name="dia"></param>
    public void AddDia(int dia)
    {
        SetDia(sUser.Dia + dia);
    }

    public void SetDia(int dia)
    {
        int prevvalue = sUser.Dia;
        sUser.Dia = dia;

        RefreshTop(UI_TopInfo.ETOPINFO_TYPE.EDIA, prevvalue != dia, prevvalue, dia);
    }

    public void SetSkillPoint(int Point)
    {
        sUser.SkillPoint = Point;
    }

    void SetArenaCoin(int iQty)
    {
        sUser.Arena_Coin = iQty;
    }

    void SetSummonersWarCoin(int iQty)
    {
        sUser.SummonersWar_Money = iQty;
    }

    void SetGuildCoin(long iQty)
    {
        MonoSingleton<Info_Manager>.instance.Guild.SetMyGuildCoin(iQty);
    }

    public void AddNoneItemData(int itemPID, int iDeltaQty)
    {
        AddNoneItemData((Def.ENONE_ITEM_PID)itemPID, iDeltaQty);
    }

    public void AddNoneItemData(Def.ENONE_ITEM_PID itemPID, int iDeltaQty)
    {
        switch (itemPID)
        {
            case Def.ENONE_ITEM_PID.DIA: AddDia(iDeltaQty); break;
            case Def.ENONE_ITEM_PID.GOLD: AddGold(iDeltaQty); break;
            case Def.ENONE_ITEM_PID.ARENA_COIN: SetArenaCoin(sUser.Arena_Coin + iDeltaQty); break;
            case Def.ENONE_ITEM_PID.WAR_COIN: SetSummonersWarCoin(sUser.SummonersWar_Money + iDeltaQty); break;
            case Def.ENONE_ITEM_PID.GUILD_COIN: SetGuildCoin(MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildCoin() + iDeltaQty); break;
            case Def.ENONE_ITEM_PID.USER_EXP: SetUserExp(sUser.Exp + iDeltaQty); break;
            case Def.ENONE_ITEM_PID.STAMINA: SetStamina(sUser.Stamina + iDeltaQty); break;
            case Def.ENONE_ITEM_PID.CLEAR_TICKET: sClearTicket.AddClearTicket(iDeltaQty); break;
            case Def.ENONE_ITEM_PID.MAX:
            default: break;
        }
    }

    public void SetNoneItemData(int itemPID, int iQty)
    {
        SetNoneItemData((Def.ENONE_ITEM_PID)itemPID, iQty);
    }

    public void SetNoneItemData(Def.ENONE_ITEM_PID itemPID, int iQty)
    {
        switch (itemPID)
        {
            case Def.ENONE_ITEM_PID.DIA: SetDia(iQty); break;
            case Def.ENONE_ITEM_PID.GOLD: SetGold(iQty); break;
            case Def.ENONE_ITEM_PID.ARENA_COIN: SetArenaCoin(iQty); break;
            case Def.ENONE_ITEM_PID.WAR_COIN: SetSummonersWarCoin(iQty); break;
            case Def.ENONE_ITEM_PID.GUILD_COIN: SetGuildCoin(iQty); break;
            case Def.ENONE_ITEM_PID.USER_EXP: SetUserExp(iQty); break;
            case Def.ENONE_ITEM_PID.STAMINA: SetStamina(iQty); break;
            case Def.ENONE_ITEM_PID.CLEAR_TICKET:
                {
                    long refillTime = sClearTicket.m_lRefillTime;
                    if (iQty >= 10)
                        refillTime = 0;

                    sClearTicket.SetClearTicket(iQty, refillTime);
                    break;
                }
            case Def.ENONE_ITEM_PID.MAX:
            default: break;
        }
    }

    public long GetNoneItemData(int itemPID)
    {
        return GetNoneItemData((Def.ENONE_ITEM_PID)itemPID);
    }

    public long GetNoneItemData(Def.ENONE_ITEM_PID itemPID)
    {
        long lValue = 0;
        switch (itemPID)
        {
            case Def.ENONE_ITEM_PID.DIA: lValue = sUser.Dia; break;
            case Def.ENONE_ITEM_PID.GOLD: lValue = sUser.Gold; break;
            case Def.ENONE_ITEM_PID.ARENA_COIN: lValue = sUser.Arena_Coin; break;
            case Def.ENONE_ITEM_PID.WAR_COIN: lValue = sUser.SummonersWar_Money; break;
            case Def.ENONE_ITEM_PID.GUILD_COIN: lValue = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildCoin(); break;
            case Def.ENONE_ITEM_PID.USER_EXP: lValue = sUser.Exp; break;
            case Def.ENONE_ITEM_PID.STAMINA: lValue = sUser.Stamina; break;
            case Def.ENONE_ITEM_PID.CLEAR_TICKET: lValue = sClearTicket.m_iClearTicket; break;
            case Def.ENONE_ITEM_PID.MAX:
            default: break;
        }

        return lValue;
    }

    public string GetNickName()
    {
        return sUser.strNickName;
    }

    void SetUserExp(int exp)
    {
        sUser.Exp = exp;
    }

    public void SetUserExpStaminaAndCheckLevelUp(int exp, int rpyUserStamina)
    {
        SetUserExp(exp);
        UserLevelData prevLevelData = sUser.PrevLevelData;
        UserLevelData currLevelData = sUser.CurrLevelData;
        if ( prevLevelData != null && currLevelData != null && prevLevelData != currLevelData) {
            MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp.Recv_UserLevelUp( prevLevelData, currLevelData);
            MonoSingleton<GPGAndGameCenterManager>.instance.SPBase.AchievementLevelUpdate(currLevelData.Level);
        }
        SetStamina(rpyUserStamina);
    }
    #endregion SET_User


    #region GET_User
    public int GetExp()
    {
        return sUser.Exp;
    }

    public float GetExpRatio()
    {
        return sUser.ExpRatio;
    }

    public Info_UserLevel GetInfoLevel()
    {
        return Level;
    }

    public int GetStartExp(int level)
    {
        return Level.GetStartExp(level);
    }

    public int GetLevel( int iExp)
    {
        return Level.GetLevel(iExp, MAX_USER_LEVEL);
    }

    public UserLevelData GetLevelInfo(int iLevel)
    {
        UserLevelData levelData;
        if (!Level.TryGetLevelDataByLevel(iLevel, out levelData))
        {
            levelData = new UserLevelData();
        }
        return levelData;
    }


    public int GetMaxCharLevel()
    {
        return sUser.Max_Char_Level;
    }

    public int GetMaxCharExp()
    {
        return sUser.Max_Char_Exp;
    }

    public LevelData GetCardMaxLevelData()
    {
        return sUser.CardMaxLevelData;
    }

    public int GetLevel()
    {
        return sUser.NowLevel;
    }

    public int GetNeedExp()
    {
        return sUser.NeedExp;
    }

    public int GetStartExp()
    {
        return sUser.StartExp;
    }

    public int GetLevelLimitType(int iNeedLevel)
    {
        int userLevel = GetLevel();
        int min_type = 0;

        if (userLevel == iNeedLevel)
        {
            min_type = 1;
        }
        else if (userLevel > iNeedLevel)
        {
            min_type = 2;
        }
        return min_type;
    }

    public List<int> GetCharIconList(BrivaFen.ECHAR_ICON_TYPE iconType)
    {
        List<int> lstCharIconPID = null;
        switch (iconType)
        {
            case ECHAR_ICON_TYPE.BASIC: lstCharIconPID = MonoSingleton<Info_Manager>.instance.Char.GetCharBasicIconList(); break;
            case ECHAR_ICON_TYPE.MY_CARD: lstCharIconPID = MonoSingleton<Info_Manager>.instance.Card.GetCharMyCardIconList(); break;
            case ECHAR_ICON_TYPE.SPECIAL:
                lstCharIconPID = new List<int>();
                foreach (SIcon icon in lstCharIcon)
                {
                    lstCharIconPID.Add(icon.iPID);
                }
                break;
            default: lstCharIconPID = new List<int>(); break;
        }
        return lstCharIconPID;
    }

    public List<int> GetCharFrameList(bool bHave)
    {
        List<int> lstCharFramePID = new List<int>();
        if (bHave == true)
        {
            foreach (SIcon frame in lstFrameIcon)
            {
                lstCharFramePID.Add(frame.iPID);
            }
        }
        else
        {
            List<Info_Item.Master_Item> lstframetbl = MonoSingleton<Info_Manager>.instance.Item.GetUserFrameList();
            foreach (Info_Item.Master_Item framestbllist in lstframetbl)
            {
                int framePID = framestbllist.PID;

                if (HaveCharFrameIcon(framePID) == false)
                {
                    lstCharFramePID.Add(framePID);
                }
            }
        }
        return lstCharFramePID;
    }

    public bool HaveCharFrameIcon(int iPID)
    {
        int idx = lstFrameIcon.FindIndex(frame => frame.iPID == iPID);
        return idx >= 0;
    }
    #endregion GET_User

    #region UserPrefs
    #region Key획득
    public static string PlayerPrefs_MakeKey(string code)
    {
        return string.Format("{0}.{1}", MonoSingleton<Info_Manager>.instance.User.sUser.strUserID, code);
    }
    public static string PlayerPrefs_GetLoginID()
	{
		return PlayerPrefs_GetStringWithKey(c_PrefsLoginID, string.Empty);
	}
    #endregion Key획득

    #region UserPrefsFunc
    static public void PlayerPrefs_Save()
    {
        UnityEngine.PlayerPrefs.Save();
    }

    public static bool PlayerPrefs_HasKeyWithKey(string key)
    {
        return UnityEngine.PlayerPrefs.HasKey(key);
    }

    public static float PlayerPrefs_GetFloatWithKey(string key, float defVal = 0f)
    {
        return UnityEngine.PlayerPrefs.GetFloat(key, defVal);
    }

    public static int PlayerPrefs_GetIntWithKey(string key, int defVal = 0)
    {
        return UnityEngine.PlayerPrefs.GetInt(key, defVal);
    }

    public static string PlayerPrefs_GetStringWithKey(string key, string defVal = "")
    {
        return UnityEngine.PlayerPrefs.GetString(key, defVal);
    }

    public static void PlayerPrefs_SetFloatWithKey(string key, float value)
    {
        UnityEngine.PlayerPrefs.SetFloat(key, value);
    }

    public static void PlayerPrefs_SetIntWithKey(string key, int value)
    {
        UnityEngine.PlayerPrefs.SetInt(key, value);
    }

    public static void PlayerPrefs_SetStringWithKey(string key, string value)
    {
        UnityEngine.PlayerPrefs.SetString(key, value);
    }

    public static void PlayerPrefs_DeleteKeyWithKey(string key)
    {
        UnityEngine.PlayerPrefs.DeleteKey(key);
    }
    #endregion UserPrefsFunc

    #region UserPrefs
    public static bool PlayerPrefs_HasKey(string code)
    {
        string key = PlayerPrefs_MakeKey(code);
        
        bool bHasKey = PlayerPrefs_HasKeyWithKey(key);
        return bHasKey;
    }

    public static float PlayerPrefs_GetFloat(string code, float defVal = 0f)
    {
        string key = PlayerPrefs_MakeKey(code);

        float fVal = PlayerPrefs_GetFloatWithKey(key, defVal);
        return fVal;
    }

    public static int PlayerPrefs_GetInt(string code, int defVal = 0)
    {
        string key = PlayerPrefs_MakeKey(code);
        int iVal = PlayerPrefs_GetIntWithKey(key, defVal);
        return iVal;
    }

    public static string PlayerPrefs_GetString(string code, string defVal = "")
    {
        string key = PlayerPrefs_MakeKey(code);
        string strVal = PlayerPrefs_GetStringWithKey(key, defVal);
        return strVal;
    }

    public static void PlayerPrefs_SetFloat(string code, float value)
    {
        string key = PlayerPrefs_MakeKey(code);
        PlayerPrefs_SetFloatWithKey(key, value);
    }

    public static void PlayerPrefs_SetInt(string code, int value)
    {
        string key = PlayerPrefs_MakeKey(code);
        PlayerPrefs_SetIntWithKey(key, value);
    }

    public static void PlayerPrefs_SetString(string code, string value)
    {
        string key = PlayerPrefs_MakeKey(code);
        PlayerPrefs_SetStringWithKey(key, value);
    }

    public static void PlayerPrefs_DeleteKey(string code)
    {
        string key = PlayerPrefs_MakeKey(code);
        PlayerPrefs_DeleteKeyWithKey(key);
    }
    #endregion UserPrefs
    #endregion UserPrefs


    #region BRIVAFEN_Recv
    public void Recv_Rpy_User_Create(Rpy_User_Create rpy)
    {
        MonoSingleton<Info_Manager>.instance.Deck.Recv_Rpy_User_Create(rpy.iCardPID);
    }

    public void Recv_Rpy_Member_CheckSucc(Rpy_Member_Check rpy)
    {
        sUser.strUserID = rpy.strUserID;
        sUser.strNickName = rpy.strNickName;
    }

	public void Recv_Rpy_FirstMember_CheckSucc( Rpy_Member_Check rpy)
	{
		sUser.strUserID = rpy.strUserID;
	}

    public void Recv_Rpy_Login(Rpy_Login rpy)
    {
#if UNITY_ANDROID || UNITY_IOS || UNITY_EDITOR || UNITY_WP8
        PlayerPrefs_SetStringWithKey(c_PrefsLoginID, sUser.strMemberID);
#endif
        sUser.memcercls = rpy.byMemberCls;

        // Rpy_Login Message_Field
        sUser.strNickName = rpy.strNickname;
        sUser.lUserNo = rpy.lUserNo;
        sUser.Exp = rpy.iExp;
        SetStaminaRefillTime(rpy.IStaminaNextTime);
        SetStamina(rpy.iStamina);
        sUser.Gold = rpy.iGold;
        sUser.Dia = rpy.iDia;

        SetSkillPoint_RefillTime(rpy.ISkillPoint_NextTime);
        SetSkillPoint(rpy.iSkillPoint);
        SetMonthPurchaseTime(rpy.lMonth_Cash_EndTime);
        sUser.iPurchaseDia = rpy.tVip.iOverlapped_Dia;
        MonoSingleton<Info_Manager>.instance.VIP.Recv_Rpy_Login(rpy);
        sUser.iClearStage = rpy.iClearStage;

        sUser.lLastLoginTime = rpy.lLastLoginTime;

        sUser.Arena_Coin = rpy.iArenaCoin;
        sUser.SummonersWar_Money = rpy.iWarCoin;
        sUser.Raid_Coin = rpy.lRaidCoin;

        MonoSingleton<Info_Manager>.instance.User.SetAccure_Time(rpy.iAccureTime);

        Info_Market Market = MonoSingleton<Info_Manager>.instance.Market;
        Market.SetBlackMarketEndTime(rpy.tVip.lBlackEndTime);
        Market.SetHiddenMarketEndTime(rpy.tVip.lHiddenEndTime);
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.OPEN_MARKET_HIDDEN, rpy.tVip.byHiddenShowType);
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.OPEN_MARKET_BLACK, rpy.tVip.byBlackShowType);

        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_CLEAR_TICKET, rpy.tVip.iBuyClearTicketCnt);
        sClearTicket.InitData(rpy.iClearTicket, rpy.lClearTicketNextTime);

        sUser.byTestTowerTryCnt = rpy.byTestTowerTryCnt;
        sUser.byTestTower1_FinalClear = rpy.byTestTower1_FinalClear;
        sUser.byTestTower2_FinalClear = rpy.byTestTower2_FinalClear;

        lstCharIcon = rpy.list_Unique_Icon;
        lstFrameIcon = rpy.list_Frame_Icon;
        sUser.iCharIcon_PID = rpy.iCharIcon_PID;
        sUser.iFrameIcon_PID = rpy.iFrameIcon_PID;

        var dataBlock = rpy.tVip.byOpenContents;
        for ( int enumN = (int)Info_VIP.EVIP_OPENCONTENTS.CHANGE_CHARICON; enumN < (int)Info_VIP.EVIP_OPENCONTENTS.MAX; ++enumN) {
            if (enumN == (int)Info_VIP.EVIP_OPENCONTENTS.CHANGE_CHARICON || enumN == (int)Info_VIP.EVIP_OPENCONTENTS.CHANGE_FRAMEICON) {
                continue;
            }

            var value = new SBitOperatorCalc();
            MonoSingleton<Info_Manager>.instance.VIP.SetVIPOpen( (Info_VIP.EVIP_OPENCONTENTS)enumN, value.IsInValue_Int( dataBlock, enumN));
        }

        LoadReviewFlag();
    }

    public void Recv_Rpy_Friend_Stamina_Recv(Rpy_Friend_Stamina_Recv rpy)
    {
        SetStaminaRefillTime(rpy.IStaminaNextTime);
        SetStamina(rpy.iStamina);
    }

    public void Recv_Rpy_VIP_BuyStamina(Rpy_VIP rpy)
    {
        SetDia(rpy.iValue1);
        SetStamina(rpy.iValue2);
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_STAMINA, rpy.iUse_Count);
    }

    public void Recv_Rpy_VIP_ResetHeroTry(Rpy_VIP rpy)
    {
        SetDia(rpy.iValue1);
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_HERO_TRY, rpy.iUse_Count);
    }

    public void Recv_Rpy_VIP_BuySkillPoint(Rpy_VIP rpy)
    {
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_SKILL_POINT, rpy.iUse_Count);
        SetDia(rpy.iValue1);
        SetSkillPoint(rpy.iValue2);
    }

    public void Recv_Rpy_VIP_ResetArenaTry(Rpy_VIP rpy)
    {
        SetDia(rpy.iValue1);
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY, rpy.iUse_Count);
    }

    public void Recv_Rpy_VIP_ResetArenaWait(Rpy_VIP rpy)
    {
        SetDia(rpy.iValue1);
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT, rpy.iUse_Count);
    }

    public void Recv_Rpy_VIP_OpenMarketHidden(Rpy_VIP rpy)
    {
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.OPEN_MARKET_HIDDEN, (byte)rpy.iValue1);
        MonoSingleton<Info_Manager>.instance.Market.SetHiddenMarketEndTime(0);
        SetDia(rpy.iValue2);
        MonoSingleton<PanelManager>.instance.Home.SetHiddenMarketButton();
    }

    public void Recv_Rpy_VIP_OpenMarketBlack(Rpy_VIP rpy)
    {
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.OPEN_MARKET_BLACK, (byte)rpy.iValue1);
        MonoSingleton<Info_Manager>.instance.Market.SetBlackMarketEndTime(0);
        SetDia(rpy.iValue2);
        MonoSingleton<PanelManager>.instance.Home.SetBlackMarketButton();
    }

    public void Recv_Rpy_VIP_BuyExploreStamina(Rpy_VIP rpy)
    {
        SetDia(rpy.iValue1);
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_EXPLORE_STAMINA_NotUsed, (byte)rpy.iUse_Count);
    }

    public void Recv_Rpy_VIP_BuyClearTicket(Rpy_VIP rpy)
    {
        SetDia(rpy.iValue1);
        sClearTicket.SetClearTicket(rpy.iValue2, 0);
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_CLEAR_TICKET, (byte)rpy.iUse_Count);
    }

    public void Recv_Rpy_Market_Buy(BrivaFen.Rpy_Market_Buy rpy)
    {
        SetNoneItemData((int)rpy.sMarket_Value.byCostType, rpy.sMarket_Value.iValue);
    }

    public void Recv_Rpy_Market_Buy_ByCash(Rpy_Market_Buy rpy)
    {
        Recv_Rpy_Overlapped_Dia(rpy.iOverlapped_Dia, rpy.lMonth_Cash_EndTime, rpy.byOpenContents);
        MonoSingleton<UI_PopupManager>.instance.Popup_CashShop.Refresh_BuyObject();
    }

    void Recv_Rpy_Overlapped_Dia(int iOverlapped_Dia, long lMonth_Cash_EndTime, byte byOpenContents)
    {
        byte prevVIPGrade = sUser.byVIPGrade;
        sUser.iPurchaseDia = iOverlapped_Dia;
        byte nowVIPGrade = sUser.byVIPGrade;
        SetMonthPurchaseTime(lMonth_Cash_EndTime);

        if (nowVIPGrade != prevVIPGrade)
        {
            MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp.Recv_VIP_Changed(prevVIPGrade, nowVIPGrade);
            MonoSingleton<Info_Manager>.instance.Attendance.ClearRewardList();

        }

		var dataBlock = byOpenContents;
        for ( int enumN = (int)Info_VIP.EVIP_OPENCONTENTS.CHANGE_CHARICON; enumN < (int)Info_VIP.EVIP_OPENCONTENTS.MAX; ++enumN) {
            if (enumN == (int)Info_VIP.EVIP_OPENCONTENTS.CHANGE_CHARICON || enumN == (int)Info_VIP.EVIP_OPENCONTENTS.CHANGE_FRAMEICON) {
                continue;
            }

            
            var value = new SBitOperatorCalc();
            MonoSingleton<Info_Manager>.instance.VIP.SetVIPOpen( (Info_VIP.EVIP_OPENCONTENTS)enumN, value.IsInValue_Int( dataBlock, enumN));
        }

        MonoSingleton<PanelManager>.instance.Recv_Rpy_Overlapped_Dia();
    }

    public void Recv_Rpy_MainShop_Buy(Rpy_MainShop_Buy rpy)
    {
        SetNoneItemData((int)rpy.sMarket_Value.byCostType, rpy.sMarket_Value.iValue);
    }

    public void Recv_Rpy_ClearTicket(ref Rpy_ClearTicket rpy)
    {
        SetStaminaRefillTime(rpy.IStaminaNextTime);
        sClearTicket.SetClearTicket(rpy.iClearTicket, rpy.lClearTicketNextTime);
        SetUserExpStaminaAndCheckLevelUp(rpy.iUserExp, rpy.iStamina);
        SetGold(rpy.iGold);

		// 상단 UI업데이트
		MonoSingleton<UI_TopInfo>.instance.UpdateAllTop();
    }

    public void Recv_Rpy_Icon_Change(Rpy_Icon_Change rpy)
    {
        switch (rpy.byIconType)
        {
            case 0: sUser.iCharIcon_PID = rpy.iPID; break;
            case 1: sUser.iFrameIcon_PID = rpy.iPID; break;
        }
    }

    public void Recv_Rpy_ResetEvent(Rpy_ResetEvent rpy)
    {
        SetAccure_Time(rpy.iAccureTime);
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_SKILL_POINT, rpy.iBuySkillPointCnt);
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_STAMINA, rpy.iBuyStaminaCnt);
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY, rpy.iReset_ArenaTryCnt);
    }

    public byte Recv_Rpy_Verify_Receipt(Rpy_Verify_Receipt rpy)
    {
        sUser.Dia = rpy.iDia;
        Recv_Rpy_Overlapped_Dia(rpy.iOverlapped_Dia, rpy.lMonth_Cash_EndTime, rpy.byOpenContents);

        return sUser.byVIPGrade;
    }

    public void Recv_Rpy_Game_Start(Rpy_Game_Start rpy)
    {
        sUser.byTestTowerTryCnt = rpy.byTestTowerTryCnt;

        sUser.Exp = rpy.iUser_Exp;

        SetStaminaRefillTime(rpy.IStamina_NextTime);
        SetStamina(rpy.iStamina);
    }

    public void Recv_Rpy_Game_Success(Rpy_Game_Success rpy, out int iRewardGold)
    {
        iRewardGold = rpy.iGold - sUser.Gold;
        sUser.Gold = rpy.iGold;

        SetUserExpStaminaAndCheckLevelUp(rpy.iUserExp, rpy.iStamina);

        SetStaminaRefillTime(rpy.IStamina_NextTime);

        sUser.byTestTower1_FinalClear = rpy.byTestTower1_FinalClear;
        sUser.byTestTower2_FinalClear = rpy.byTestTower2_FinalClear;

        if (rpy.iStage_PID == onReviewStagePID) {
            var clearchk = MonoSingleton<Info_Manager>.instance.Map.IsClearStage((Info_Map.EGAME_MODE_TYPE)rpy.byGameMode, onReviewStagePID);
            if (clearchk == false) {
                SetReviewFlag(true);
            }
        }
    }

    public void Recv_Rpy_Game_Failure(Rpy_Game_Failure rpy)
    {
        sUser.Exp = rpy.iUserExp;

        SetStaminaRefillTime(rpy.IStaminaNextTime);
        SetStamina(rpy.iStamina);
    }

    public void Recv_Rpy_Card_Evolution(Rpy_Card_Evolution rpy)
    {
        sUser.Gold = rpy.iGold;
        MonoSingleton<UI_TopInfo>.instance.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EGOLD);
    }

    public void Recv_Rpy_Item_Combine(Rpy_Item_Combine rpy)
    {
        SetGold(rpy.iGold);
    }

    public void Recv_Rpy_Char_SkillUp(Rpy_Char_SkillUp rpy)
    {
        sUser.Gold = rpy.iGold;
        SetSkillPoint_RefillTime(rpy.lRefillSkillPoint_NextTime);
        SetSkillPoint(rpy.iUser_SkillPoint);
    }

    public void Recv_Rpy_Artifact_Enhance(Rpy_Artifact_Enhance rpy)
    {
        sUser.Dia = rpy.iDia;
        sUser.Gold = rpy.iGold;
    }

    public void Recv_Rpy_Guild_Create( Rpy_Guild_Create rpy)
    {
        SetDia( rpy.iDia);
        SetGold(rpy.iGold);
    }

    public void Recv_Rpy_Mail_Take(Rpy_Mail_Take rpy)
    {
        foreach (var itemValue in rpy.lstRewardValue)
        {
            switch ((EMAIL_REWARD_TYPE)itemValue.iItemPID)
            {
                case EMAIL_REWARD_TYPE.DIA:
                case EMAIL_REWARD_TYPE.GOLD:
                case EMAIL_REWARD_TYPE.ARENA:
                case EMAIL_REWARD_TYPE.S_WAR:
                case EMAIL_REWARD_TYPE.GUILD:
                case EMAIL_REWARD_TYPE.STAMINA:
                case EMAIL_REWARD_TYPE.CLEARTICKET:
                case EMAIL_REWARD_TYPE.RAID:
                    SetNoneItemData(itemValue.iItemPID, itemValue.iQty);
                    break;
                case EMAIL_REWARD_TYPE.ITEM:
                    break;
            }

            if (itemValue.iItemPID >= (int)EEMAIL_TYPE.SELECT_START)
            {
                if (itemValue.iQty == (int)EEMAIL_TYPE.SELECT_REWARD_TYPE_CHAR_ICON)
                {
                    SIcon icon = new SIcon();
                    icon.iPID = itemValue.iItemPID;
                    lstCharIcon.Add(icon);
                }
                else if (itemValue.iQty == (int)EEMAIL_TYPE.SELECT_REWARD_TYPE_CHAR_FRAME)
                {
                    SIcon frame = new SIcon();
                    frame.iPID = itemValue.iItemPID;
                    lstFrameIcon.Add(frame);
                }
            }
        }
    }

    public void Recv_Rpy_Raid_MyInfo(Rpy_Raid_MyInfo rpy)
    {
        sUser.Raid_Coin = rpy.iRaidCoin;
    }

    public void Recv_Rpy_AS_Version_Check_Succ(Rpy_AS_Version_Check Msg)
    {
        eVersionType = (EAS_VERSION_CHECK_RESULT)Msg.byRet;
        Debug.LogFormat("Info_User : Recv_Rpy_AS_Version_Check. eVersionType {0}", eVersionType);

    }
    #endregion BRIVAFEN_Recv

}
