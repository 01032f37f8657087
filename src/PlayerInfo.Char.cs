/*
 * Models a character card in two forms: a general form built from several sources (a server card,
 * tutorial deck data, a friend soldier, match data, a farm character or a stage monster), and an
 * owned form that adds artifact slots, experience, an evolution cost and handlers for server
 * replies. Static factories look up master data by PID and run a constructor. The general
 * factories also compute total stats and battle power at once; the owned factories leave that for
 * later. The PlayerInfo base constructor calls SetEvolution and SetEnhance, so the virtual hooks
 * run before the derived constructor bodies assign the slot lists, which is why those hooks check
 * for null. Owned cards compute stats lazily: recalcCharStat sets battle power to zero, and
 * Calc_BattlePower_Card or validateTotalCharStat then rebuild the values from the artifact slots
 * when they are next needed.
 */
using BrivaFen;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerCharInfo : PlayerInfo
{
    /// <summary>
    /// Assigned in every constructor body. It is still null while the base PlayerInfo constructor
    /// runs the enhance hook.
    /// </summary>
    protected readonly PlayerSlotSkillList _skillSlotList;
    /// <summary>
    /// Only the parameterless constructor creates this object. Otherwise it stays null until
    /// calcStatsWithNoArtifactStat or recalcCharStat fills it.
    /// </summary>
    protected Info_Stat.CharStat_Result _totalCharStat;
    /// <summary>
    /// A value of zero or less means the power has not been computed yet. Calc_BattlePower_Card
    /// then asks doCalcBattlePower for it.
    /// </summary>
    protected int _iBattlePower;


    /// <summary>
    /// Builds a blank card with UID, PID, evolution and enhance all 0, a fresh master record and
    /// level 1. The summoner flag is given as false instead of being read from the blank master's
    /// job class.
    /// </summary>
    protected PlayerCharInfo() :
        base(0, 0, 0, 0)
    {
        linkCharMasterInfo(new Info_Char.Master_Char(), false);
        initLevel();
        _skillSlotList = new PlayerSlotSkillList(this);
        _totalCharStat = new Info_Stat.CharStat_Result();
    }

    /// <summary>
    /// Used when a new owned card is created. Level starts at 1 and skills come from the master and
    /// the enhance value. Stats are not computed here.
    /// </summary>
    protected PlayerCharInfo(Info_Char.Master_Char info, long uid, int pid, byte evolution, byte enhance) :
        base(uid, pid, evolution, enhance)
    {
        linkCharMasterInfo(info);
        initLevel();
        _skillSlotList = new PlayerSlotSkillList(this, info, enhance);
    }

    /// <summary>
    /// The level is derived from the server's experience through the card level table, and the
    /// summoner flag comes from the server's type byte instead of the job class.
    /// </summary>
    protected PlayerCharInfo(Info_Char.Master_Char info, ref SCard netCard) :
        base(netCard.lCard_UID, netCard.iChar_PID, netCard.byEvolution, netCard.byEnhance)
    {
        linkCharMasterInfo(info, (ECHAR_TYPE)netCard.byCharType);
        initExp(netCard.iExp);
        _skillSlotList = new PlayerSlotSkillList(this, charMasterRef, ref netCard);
    }

    /// <summary>
    /// Tutorial cards get their level directly from the deck data, and the caller decides whether
    /// the card is a summoner.
    /// </summary>
    protected PlayerCharInfo(Info_Char.Master_Char info, long uid, Info_NavigationData.TutorialDeckData data, bool bSummoner) :
        base(uid, data.mPID, data.mEvolution, data.mEnhance)
    {
        ECHAR_TYPE eType = bSummoner ? ECHAR_TYPE.SUMMONER : ECHAR_TYPE.UNIT;
        linkCharMasterInfo(info, eType);
        initLevel(data.mLevel);
        _skillSlotList = new PlayerSlotSkillList(this, charMasterRef, byEnhance, data);
    }

    protected PlayerCharInfo(Info_Char.Master_Char info, ref SSoldierIcon freindSoldier) :
        base(freindSoldier.lSoldierCard_UID, freindSoldier.iChar_PID, freindSoldier.byEvolution, freindSoldier.byEnhance)
    {
        linkCharMasterInfo(info);
        initExp(freindSoldier.iExp);
        _skillSlotList = new PlayerSlotSkillList(this, charMasterRef, ref freindSoldier);
    }

    /// <summary>
    /// Match and farm characters carry no card UID, so 0 is passed and the base nUID is 0.
    /// </summary>
    protected PlayerCharInfo(Info_Char.Master_Char info, ref Info_Deck.SMatchCharInfo matchCard) :
        base(0, matchCard.iPID, matchCard.byEvolution, matchCard.byEnhance)
    {
        linkCharMasterInfo(info);
        initExp(matchCard.iExp);
        _skillSlotList = new PlayerSlotSkillList(this, info, matchCard.byEnhance);
    }

    protected PlayerCharInfo(Info_Char.Master_Char info, ref SFarmChar farmChar) :
        base(0, farmChar.iChar_PID, farmChar.byEvolution, farmChar.byEnhance)
    {
        linkCharMasterInfo(info);
        initExp(farmChar.iExp);
        _skillSlotList = new PlayerSlotSkillList(this, info, farmChar.byEnhance);
    }

    /// <summary>
    /// A stage monster takes its level straight from the stage data, not from experience.
    /// </summary>
    protected PlayerCharInfo(Info_Char.Master_Char info, int pid, Info_Map.Master_StageMonster mobInfo) :
        base(0, pid, mobInfo.byEvolution, mobInfo.byEnhance)
    {
        linkCharMasterInfo(info);
        initLevel(mobInfo.iLevel);
        _skillSlotList = new PlayerSlotSkillList(this, info, mobInfo);
    }

    public long nCard_UID
    {
        get { return nUID; }
    }

    public int iCard_PID
    {
        get { return iPID; }
    }

    /// <summary>
    /// Set only by linkCharMasterInfo, which every constructor calls before building the skill
    /// slots that read it.
    /// </summary>
    public Info_Char.Master_Char charMasterRef
    {
        get;
        private set;
    }

    public bool isSummoner
    {
        get;
        private set;
    }


    /// <summary>
    /// Written only by initLevel, initExp and adjustLevel. Setting it does not recompute stats by
    /// itself.
    /// </summary>
    public int iLevel
    {
        get;
        private set;
    }
    public PlayerSlotSkillList SkillSlot
    {
        get { return _skillSlotList; }
    }

    #region CreateInstance
    public static PlayerCharInfo CreateEmptyInfo()
    {
        PlayerCharInfo result = new PlayerCharInfo();
        return result;
    }


    /// <summary>
    /// For a PID with no master data, this returns an empty info instead of null, as do the other
    /// factories in this region.
    /// </summary>
    public static PlayerCharInfo CreateMatchCharInfo(SCard netCard)
    {
        PlayerCharInfo result = null;

        Info_Char.Master_Char masterChar;
        if (tryGetCharMaster(netCard.iChar_PID, out masterChar))
        {
            result = new PlayerCharInfo(masterChar, ref netCard);
            // The artifact list is built from the same card only to feed the stat calculation. The
            // resulting info keeps no reference to it.
            var artifactList = new PlayerSlotArtifactList(result, ref netCard);
            result.calcStatsWithNoArtifactStat(artifactList); //artifact slot 은 아직 계산하면 안됨.
        }
        else
        {
            result = PlayerCharInfo.CreateEmptyInfo();
        }

        return result;
    }


    /// <summary>
    /// Of the general factories, only this one logs a warning before it falls back to an empty
    /// info.
    /// </summary>
    public static PlayerCharInfo CreateMatchCharInfo(ref Info_Deck.SMatchCharInfo matchCard)
    {
        PlayerCharInfo result = null;

        Info_Char.Master_Char masterChar;
        if (tryGetCharMaster(matchCard.iPID, out masterChar))
        {
            result = new PlayerCharInfo(masterChar, ref matchCard);
            result.calcStatsWithNoArtifactStat(null);
        }
        else
        {
            Debug.LogWarningFormat("MatchCharPID({0}) is Not Exist!!", matchCard.iPID);
            result = PlayerCharInfo.CreateEmptyInfo();
        }

        return result;
    }


    public static PlayerCharInfo CreateFriendSoldierInfo(SSoldierIcon freindSoldier)
    {
        PlayerCharInfo result = null;
        Info_Char.Master_Char masterChar;
        if (tryGetCharMaster(freindSoldier.iChar_PID, out masterChar))
        {
            result = new PlayerCharInfo(masterChar, ref freindSoldier);
            result.calcStatsWithNoArtifactStat(null);
        }
        else
        {
            result = PlayerCharInfo.CreateEmptyInfo();
        }
        
        return result;
    }

    public static PlayerCharInfo CreateFarmCharInfo(ref SFarmChar farmChar)
    {
        PlayerCharInfo result = null;
        Info_Char.Master_Char masterChar;
        if (tryGetCharMaster(farmChar.iChar_PID, out masterChar))
        {
            result = new PlayerCharInfo(masterChar, ref farmChar);
            result.calcStatsWithNoArtifactStat(null);
        }
        else
        {
            result = PlayerCharInfo.CreateEmptyInfo();
        }

        return result;
    }

    public static PlayerCharInfo CreateStageMonsterInfo(int pid, Info_Map.Master_StageMonster mobInfo)
    {
        PlayerCharInfo result = null;
        Info_Char.Master_Char masterChar;
        if (tryGetCharMaster(pid, out masterChar))
        {
            result = new PlayerCharInfo(masterChar, pid, mobInfo);
            // The stage's stat rates are passed as the monster stat values. The other factories
            // pass none.
            result.calcStatsWithNoArtifactStat(null, mobInfo.StatRates);
        }
        else
        {
            result = PlayerCharInfo.CreateEmptyInfo();
        }
        return result;
    }

    /// <summary>
    /// Looks the PID up in the master character table held by the Info_Manager singleton. It
    /// returns false when the PID is unknown.
    /// </summary>
    protected static bool tryGetCharMaster(int pid, out Info_Char.Master_Char info)
    {
        return MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(pid, out info);
    }

    #endregion


    #region 기본속성 설정
    /// <summary>
    /// Derives the summoner flag from the master's job class.
    /// </summary>
    protected void linkCharMasterInfo(Info_Char.Master_Char info)
    {
        linkCharMasterInfo(info, info.CardType.JobClassType == Info_Char.E_JOB_CLASS.SUMMONER);
    }

    /// <summary>
    /// Derives the summoner flag from a server character type and ignores the master's job class.
    /// </summary>
    protected void linkCharMasterInfo(Info_Char.Master_Char info, ECHAR_TYPE type)
    {
        linkCharMasterInfo(info, type == ECHAR_TYPE.SUMMONER);
    }

    protected void linkCharMasterInfo(Info_Char.Master_Char info, bool bSummoner)
    {
        charMasterRef = info;

        isSummoner = bSummoner;
    }

    /// <summary>
    /// Called right after iLevel is set through initLevel. The owned card uses it to keep
    /// experience in step with the level.
    /// </summary>
    protected virtual void onInitLevel()
    {
    }

    private void initLevel()
    {
        iLevel = 1;
        onInitLevel();
    }

    protected void initLevel(int level)
    {
        iLevel = level;
        onInitLevel();
    }
    /// <summary>
    /// Called after initExp has derived the level from the experience. The general card ignores the
    /// value.
    /// </summary>
    protected virtual void onInitExp(int exp)
    {
    }

    /// <summary>
    /// The level comes from the card level table for the given experience. The hook then receives
    /// the raw experience.
    /// </summary>
    protected void initExp(int exp)
    {
        iLevel = MonoSingleton<Info_Manager>.instance.Card.GetLevel(exp);

        onInitExp(exp);
    }
    #endregion 


    /// <summary>
    /// Only lowers the level. For example, level 72 with a cap of 70 becomes 70, and level 50 with
    /// the same cap stays 50.
    /// </summary>
    protected void adjustLevel(int iMaxCharLevel)
    {
        if (iLevel > iMaxCharLevel)
        {
            iLevel = iMaxCharLevel;
        }
    }

    /// <summary>
    /// Goes through initLevel, so an owned card also resets its experience to the start of that
    /// level. Stats are not invalidated.
    /// </summary>
    public void SetLevel(int level)
    {
        initLevel(level);
    }

    public int GetLevel()
    {
        return iLevel;
    }


    /// <summary>
    /// The first argument is a slot index, while GetSkillLevel looks up by skill PID.
    /// </summary>
    public void SetSkillLevel(int idxSkillSlot, int iSkillLevelNew)
    {
        _skillSlotList.SetValue(idxSkillSlot, iSkillLevelNew);
    }

    public int GetSkillLevel(int skillPID)
    {
        return _skillSlotList.GetSkillLevel(skillPID);
    }


    /// <summary>
    /// Computes the total stat object and the battle power in one call, writing the power into
    /// _iBattlePower through the out argument.
    /// </summary>
    private void calcStatsWithNoArtifactStat(PlayerSlotArtifactList artifactList, Info_Stat.StageMonsterStat_Values mobStat = null)
    {
        _totalCharStat = Info_Stat.MyCharTotalStat_BattlePower.CalcCharTatalStatAndBattlePower(charMasterRef, this.iLevel, this.byEvolution, this.byEnhance, artifactList, mobStat, this.SkillSlot, out _iBattlePower);
    }


    /// <summary>
    /// Runs validateTotalCharStat first, which for owned cards rebuilds the totals from the
    /// artifact slots. If no stat object exists, it logs and returns 0.
    /// </summary>
    public virtual float GetCharStat(Info_Stat.ECHAR_STAT_TYPE statType)
    {
        validateTotalCharStat();///_totalCharStat 가 valid 되지 않은 경우 

        if (_totalCharStat == null)
        {
            Debug.LogWarningFormat("GetCharStat() Failed! PID:{0}, UID:{1}", iCard_PID, nCard_UID);
            return 0;
        }

        return _totalCharStat[statType];
    }

    /// <summary>
    /// Does nothing here, so a general card whose power is 0 keeps returning 0.
    /// </summary>
    protected virtual void doCalcBattlePower()
    {
    }

    /// <summary>
    /// 전투력 계산.
    /// </summary>
    public int Calc_BattlePower_Card()
    {
        // When the value stays 0 after the hook, the next call tries the calculation again.
        if (_iBattlePower <= 0)
        {
            doCalcBattlePower();
        }

        return _iBattlePower;
    }
    
    /// <summary>
    /// The general form only checks that the stat object exists. The owned form recalculates before
    /// this check.
    /// </summary>
    protected virtual bool validateTotalCharStat()
    {
        //아티펙트 포함된 토탈스탯이 여기서 계산될 수 있다.
        return _totalCharStat != null;
    }

    /// <summary>
    /// If validation fails, dest is left unchanged.
    /// </summary>
    public void CopyStatTo(Info_Stat.CharStat_Values dest)
    {
        if (validateTotalCharStat())
        {
            dest.CopyFrom(_totalCharStat);
        }
    }
}

/// <summary>
/// An owned card. It keeps its artifact slot list for its whole life and updates cached stats when
/// server replies arrive.
/// </summary>
public class PlayerMyCharInfo : PlayerCharInfo
{
    /// <summary>
    /// Null during the base constructors, so onSetEvolution and onSetEnhance skip it on the first
    /// call.
    /// </summary>
    protected readonly PlayerSlotArtifactList _artifactSlotList;

    public PlayerMyCharInfo() :
        base()
    {
        iSummonTrainExp = 0;
        _artifactSlotList = new PlayerSlotArtifactList(this);
    }

    private PlayerMyCharInfo(Info_Char.Master_Char info, long uid, int pid, byte evolution, byte enhance) :
        base(info, uid, pid, evolution, enhance)
    {
        // Links this instance back to its master record. CutLinkMyCardInfo removes that link.
        charMasterRef.LinkMyCardInfo(this);

        iSummonTrainExp = 0;
        _artifactSlotList = new PlayerSlotArtifactList(this);
    }

    private PlayerMyCharInfo(Info_Char.Master_Char info, ref SCard netCard) :
        base(info, ref netCard)
    {
        charMasterRef.LinkMyCardInfo(this);

        // Only the server-card constructor reads the training experience from data. The tutorial
        // and not-yet constructors leave it at 0.
        iSummonTrainExp = netCard.iSummonTrainExp;
        _artifactSlotList = new PlayerSlotArtifactList(this, ref netCard);
    }

    private PlayerMyCharInfo(Info_Char.Master_Char info, long uid, Info_NavigationData.TutorialDeckData data, bool bSummoner) :
        base(info, uid, data, bSummoner)
    {
        charMasterRef.LinkMyCardInfo(this);
        _artifactSlotList = new PlayerSlotArtifactList(this);
    }

    /// <summary>
    /// A card the player does not own yet: UID 0, first evolution, enhance 0. With a UID of 0,
    /// equip checks report UNKNOWN or false.
    /// </summary>
    private PlayerMyCharInfo(Info_Char.Master_Char info) :
        base(info, 0, info.PID, info.byFirstEvolution, 0)
    {
        charMasterRef.LinkMyCardInfo(this);
        _artifactSlotList = new PlayerSlotArtifactList(this);
    }


    /// <summary>
    /// Set only through onInitExp, from initLevel, initExp or the cap in applyExp.
    /// </summary>
    public int iExp
    {
        get;
        private set;
    }


    public int iRecipePID
    {
        get { return charMasterRef.iRecipe_PID; }
    }


    /// <summary>
    /// The item whose owned quantity CheckEvolutionEnable compares with iNeedSummonStoneQty. That
    /// quantity is refreshed on every SetEvolution, including the one in the base constructor.
    /// </summary>
    public int iSummonStonePID
    {
        get { return charMasterRef.iSummonStone_PID; }
    }
    //======================================================================================
    public int iNeedSummonStoneQty
    {
        get;
        private set;
    }


    public int iSummonTrainExp
    {
        get;
        private set;
    }

    //======================================================================================

    public PlayerSlotArtifactList ArtifactSlot
    {
        get { return _artifactSlotList; }
    }

    /// <summary>
    /// Taken from the artifact slot list and may be null. CheckCanEquipItem checks it before use.
    /// </summary>
    public Info_Card_Reference.Enhance_Source enhaceRecipe
    {
        get { return _artifactSlotList.Recipe;}
    }




    /// <summary>
    /// Unlike the general factories, this returns null for an unknown PID, and it computes no stats
    /// up front.
    /// </summary>
    public static PlayerMyCharInfo CreateMyChar(SCard myCard)
    {
        PlayerMyCharInfo result = null;

        Info_Char.Master_Char masterChar;
        if (tryGetCharMaster(myCard.iChar_PID, out masterChar))
        {
            result = new PlayerMyCharInfo(masterChar, ref myCard);
        }

        return result;
    }


    public static PlayerMyCharInfo CreateMyCharNew(long uid, int pid, byte evolution, byte enhance = 0)
    {
        PlayerMyCharInfo result = null;

        Info_Char.Master_Char masterChar;
        if (tryGetCharMaster(pid, out masterChar))
        {
            result = new PlayerMyCharInfo(masterChar, uid, pid, evolution, enhance);
        }

        return result;
    }

    /// <summary>
    /// Does not look up the PID. The constructor reads info.PID, so info must not be null.
    /// </summary>
    public static PlayerMyCharInfo CreateMyCharNotYet(Info_Char.Master_Char info)
    {
        return new PlayerMyCharInfo(info);
    }

    public static PlayerMyCharInfo CreateMyTutorialCard(long uid, Info_NavigationData.TutorialDeckData data, bool bSummoner)
    {
        PlayerMyCharInfo result = null;
        Info_Char.Master_Char masterChar;
        if (tryGetCharMaster(data.mPID, out masterChar))
        {
            result = new PlayerMyCharInfo(masterChar, uid, data, bSummoner);
        }

        return result;
    }

    /// <summary>
    /// 내 정보 해제(강제추방)
    /// </summary>
    public void CutLinkMyCardInfo()
    {
        if (charMasterRef != null)
        {
            charMasterRef.CutLinkMyCardInfo();
        }
    }

    /// <summary>
    /// Keeps experience in step with a level that was set directly. Level 1 or below gets 0
    /// experience; higher levels get the start experience of that level from the card level table.
    /// </summary>
    protected override void onInitLevel()
    {
        if (iLevel > 1)
        {// 1레벨부터 exp가 있어야한다.
            LevelData levelData = MonoSingleton<Info_Manager>.instance.Card.GetLevelInfo(iLevel);
            onInitExp(levelData.StartExp);
        }
        else
        {
            onInitExp(0);
        }
    }

    /// <summary>
    /// Stores the experience as given. Capping is done by applyExp.
    /// </summary>
    protected override void onInitExp(int exp)
    {
        iExp = exp;
    }

    /// <summary>
    /// (주의: 경험치가 갱신되는 경우 Deck.TotalStat 도 갱신해주어야 합니다.)
    /// </summary>
    /// <param name="expNew"></param>
    public bool SetExp(int expNew)
    {
        //원래 limit break 가 발생했을 때 질문이 있었는데, 이제는 질문하지 않고 maxCommonLevel 로 보정하는 것으로 됨. 조정. 
        int iMaxCharLevel = MonoSingleton<Info_Manager>.instance.User.GetMaxCharLevel();

        // Both caps come from the user data. applyExp clamps to them.
        int iMaxCharExp = MonoSingleton<Info_Manager>.instance.User.GetMaxCharExp();

        return this.applyExp(expNew, iMaxCharLevel, iMaxCharExp);
    }

    /// <summary>
    /// If experience is already at or above the cap, nothing changes and the result is false.
    /// </summary>
    public bool AddExp(int addExp, int iMaxCharLevel, int iMaxCharExp)
    {
        bool bLevelUp = false;

        if (iExp < iMaxCharExp)
        {
            bLevelUp = this.applyExp(iExp + addExp, iMaxCharLevel, iMaxCharExp);
        }

        return bLevelUp;
    }

    /// <summary>
    /// Example: with an experience cap of 10000 and a level cap of 30, passing 12000 first derives
    /// the level from 12000, then stores 10000 and lowers the level to 30 if it is above that. Any
    /// level change, including a drop from SetExp, notifies the artifact slots, invalidates stats
    /// and returns true.
    /// </summary>
    private bool applyExp(int exp, int iMaxCharLevel, int iMaxCharExp)
    {
        bool bLevelUp = false;
        //먼저 증가된 경험치 세팅.
        int befLevel = iLevel;
        this.initExp(exp);

        if (iExp > iMaxCharExp)
        {
            // Calls onInitExp directly instead of initExp, so the level is not derived again from
            // the capped experience.
            this.onInitExp(iMaxCharExp);
            this.adjustLevel(iMaxCharLevel);///레벨 max 에 도달!
        }

        if (befLevel != this.iLevel)
        {
            if (_artifactSlotList != null)
            {
                _artifactSlotList.OnLevelUp(iLevel);///레벨업 
            }

            this.recalcCharStat();
            bLevelUp = true;
        }

        return bLevelUp;
    }


    /// <summary>
    /// During the base constructor the artifact list is still null. The needed stone quantity is
    /// still set then.
    /// </summary>
    protected override void onSetEvolution()
    {
        iNeedSummonStoneQty = MonoSingleton<Info_Manager>.instance.Card_Reference.GetEvolutionNeedQty(byEvolution);

        if (_artifactSlotList != null)
        {
            _artifactSlotList.OnCharEvolution(byEvolution);
        }
    }

    /// <summary>
    /// During the base constructor both lists are null, so the first SetEnhance only stores the
    /// value. Later calls update both slot lists.
    /// </summary>
    protected override void onSetEnhance()
    {
        if (_skillSlotList != null)
        {
            _skillSlotList.OnCharEnhance(charMasterRef, byEnhance);
        }

        if (_artifactSlotList != null)
        {
            _artifactSlotList.OnCharEnhance(iLevel, byEnhance);
        }
    }

    public int GetEnhancePoint(int idxSlot)
    {
        return _artifactSlotList == null ? 0 : _artifactSlotList.GetValue(idxSlot);
    }

    /// <summary>
    /// When evolution is not full, the result depends only on whether the owned summon stones reach
    /// the quantity needed for the current evolution.
    /// </summary>
    public bool CheckEvolutionEnable()
    {
        //현재, 진화상태가 최대치(끝)인 경우 무조건 false.
        if(Def.ValCheck.IsFullEvolution(this.byEvolution))
        {
            return false;
        }

        int iHaveQty = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(iSummonStonePID);

        return iHaveQty >= iNeedSummonStoneQty;
    }

    /// <summary>
    /// Computes nothing itself. Setting the power to zero makes the next Calc_BattlePower_Card
    /// recompute it, and the stat object must exist before it is passed by reference to the
    /// artifact list.
    /// </summary>
    private void recalcCharStat()
    {
        _iBattlePower = 0;

        if (_totalCharStat == null)
            _totalCharStat = new Info_Stat.CharStat_Result();
    }

    /// <summary>
    /// ValidateArtifactSlotEquipStates also calls recalcCharStat. The artifact list then returns
    /// the power and fills _totalCharStat in the same call.
    /// </summary>
    protected override void doCalcBattlePower()
    {
        this.ValidateArtifactSlotEquipStates();
        _iBattlePower = _artifactSlotList.GetCharStateAndBattlePower(iLevel, byEvolution, byEnhance, this.SkillSlot, ref _totalCharStat);
    }

    /// <summary>
    /// Recalculates the totals on every GetCharStat or CopyStatTo. Because validation resets the
    /// power to zero, the next Calc_BattlePower_Card computes it again.
    /// </summary>
    protected override bool validateTotalCharStat()
    {
        this.ValidateArtifactSlotEquipStates();
        _artifactSlotList.CalcCharTotalStatTo(iLevel, ref _totalCharStat);

        return base.validateTotalCharStat();
    }

    /// <summary>
    /// 캐릭터 스텟을 가져온다.
    /// </summary>
    /// <param name="totalStats"></param>
    /// <param name="baseStats"></param>
    public void GetCharStatsForStatUI(
        ref Info_Stat.CharStat_Result totalStats,
        ref Info_Stat.CharStat_Result baseStats)
    {
        // Without an artifact list, both outputs are cleared. Otherwise the cached totals and the
        // caller's base stats are filled, and the totals are copied out.
        if (_artifactSlotList == null)
        {
            totalStats.Clear();
            baseStats.Clear();
        }
        else
        {
            _artifactSlotList.GetCharStatsForStatUI(iLevel, ref _totalCharStat, ref baseStats);
            totalStats.CopyFrom(_totalCharStat);
        }
    }

    /// <summary>
    /// The evolution and enhance handlers pass false to capture values before the change. That path
    /// builds a fresh calculation with no artifact data and does not touch the cached totals.
    /// </summary>
    private void GetChatSimpleStatsForUI(out int iBattlePower, out int iSTR, out int iAGI, out int iINT, bool bIncludeArtifactStat)
    {
        if (bIncludeArtifactStat)
        {
            iBattlePower = Calc_BattlePower_Card();

            // These values come from whatever _totalCharStat holds after Calc_BattlePower_Card,
            // cast to int.
            iSTR = (int)_totalCharStat[Info_Stat.ECHAR_STAT_TYPE.STR];
            iAGI = (int)_totalCharStat[Info_Stat.ECHAR_STAT_TYPE.AGI];
            iINT = (int)_totalCharStat[Info_Stat.ECHAR_STAT_TYPE.INT];
        }
        else
        {// 우선 강화전 데이타를 확보
            Info_Stat.CharStat_Result stat_Total = new Info_Stat.CharStat_Result();
            var calcParam = new Info_Stat.MyCharTotalStat_BattlePower(this.charMasterRef, byEvolution, byEnhance, null);

            iBattlePower = calcParam.GetTatalStatAndBattlePower(ref stat_Total, iLevel, byEvolution, byEnhance, null, this.SkillSlot, null);

            iSTR = (int)stat_Total[Info_Stat.ECHAR_STAT_TYPE.STR];
            iAGI = (int)stat_Total[Info_Stat.ECHAR_STAT_TYPE.AGI];
            iINT = (int)stat_Total[Info_Stat.ECHAR_STAT_TYPE.INT];
        }
    }

    public bool CheckCanEquipItem(Info_Item.Master_Item item, bool bCheckItemPiece, bool bIgnoreHaveItemOrNot)
    {
        bool bAvailable = false;

        // A card with UID 0 or a level below the item's requirement is rejected before any slot
        // state is read.
        if ((nUID > 0) &&
            iLevel >= item.Require_Level)
        {// 레벨체크(임시) 

            //현재 변경된 진화 상태와 강화상태에 대해서 장착 상태를 확인한다.
            _artifactSlotList.ValidateStates(iLevel, byEvolution, byEnhance);

            if (enhaceRecipe != null)
            {
                int nIdx = enhaceRecipe.GetRecipeItemSlotIndex(item.PID);
                // A non-negative index means the item belongs to the enhance recipe.
                if (nIdx >= 0)
                {
                    // With this flag set, the slot is checked without regard to whether the player
                    // holds the item. Otherwise the slot's current state, rechecked, must be
                    // EQUIP_ENABLE.
                    if (bIgnoreHaveItemOrNot)
                    {
                        if (_artifactSlotList.CalcEquipStateHaveItemOrNot(nIdx, item.PID, iLevel) == PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE)
                        {
                            bAvailable = true;
                        }
                    }
                    else
                    {
                        if (_artifactSlotList.GetEquipState(nIdx, iLevel, true) == PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE)
                        {
                            bAvailable = true;
                        }
                    }
                }
                else
                {
                    // An item outside the recipe can only qualify when piece checking is requested
                    // and the reported state is FUSE_ENABLE.
                    if (bCheckItemPiece)
                    {
                        if (_artifactSlotList.GetEquipState(nIdx, iLevel, true) == PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE)
                        {
                            bAvailable = true;
                        }
                    }
                }
            }
        }

        return bAvailable;
    }

    /// <param name="idxSlot"></param>
    /// <param name="bReCheckState">바뀐상태를 다시체크</param>
    public PlayerSlotArtifactInfo.EEQUIP_STATE GetEquipState(int idxSlot, bool bReCheckState)
    {
        // Cards without a UID never query the slots.
        if (nUID <= 0)
        {
            return PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN;
        }

        return _artifactSlotList.GetEquipState(idxSlot, iLevel, bReCheckState);
    }

    public PlayerSlotArtifactInfo.EEQUIP_STATE[] GetEquipStates(bool bReCheckState)
    {
        if (bReCheckState == true)
        {
            _artifactSlotList.ValidateStates(iLevel, byEvolution, byEnhance);
        }

        // The ownership flag is passed on so that the slot list can handle cards with UID 0
        // itself.
        return _artifactSlotList.GetEquipStates((nUID > 0), iLevel, bReCheckState);
    }



    /// <summary>
    /// Only sets the shared flag to true, never back to false, so a caller can collect results
    /// across many cards. The return value is true when any slot can be equipped or fused, or when
    /// enough slots are equipped.
    /// </summary>
    public bool CheckEnableEquipItemOrEnhance(ref bool bEnableEquipAniCard)
    {
        bool bShowAni = false;

        if (nUID > 0)
        {
            bool bEquipEnableOrFuseEnable = false;
            var itemEquipStates = this.GetEquipStates(true);
            int iCountItemEquipStatement = 0;

            // The loop stops at the first EQUIP_ENABLE or FUSE_ENABLE, so the EQUIP_ON count may
            // be partial. The result is already true in that case.
            for (int iIndex = 0; iIndex < itemEquipStates.Length && !bEquipEnableOrFuseEnable; ++iIndex)
            {
                switch (itemEquipStates[iIndex])
                {
                    case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON:
                        {
                            ++iCountItemEquipStatement;
                        }
                        break;
                    case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE:
                    case PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE:
                        {
                            bEquipEnableOrFuseEnable = true;
                        }
                        break;
                }
            }

            //한장이라도 가능한 경우가 있었다면 ani
            bEnableEquipAniCard = bEnableEquipAniCard || bEquipEnableOrFuseEnable;
            // For example, six EQUIP_ON states with enhance 5 give true, while the same states
            // with enhance 9 give false.
            bShowAni = bEquipEnableOrFuseEnable || (iCountItemEquipStatement >= 6 && !(this.byEnhance == 9));
        }

        return bShowAni;
    }

    /// <summary>
    /// Refreshes the slot states for the current level, evolution and enhance, then invalidates the
    /// cached battle power.
    /// </summary>
    public void ValidateArtifactSlotEquipStates()
    {
        _artifactSlotList.ValidateStates(iLevel, byEvolution, byEnhance);

        this.recalcCharStat();
    }
    //=== callback ========================================
    public void OnHaveItemFirstAdded(int iAddedItemPID)
    {
        // These inventory callbacks forward the change together with the current level. They do
        // not invalidate stats.
        _artifactSlotList.OnHaveItemFirstAdded(iLevel, iAddedItemPID);
    }

    public void OnHaveItemQtyChanged(int itemPID)
    {
        _artifactSlotList.OnHaveItemQtyChanged(iLevel, itemPID);
    }

    public void OnHaveItemRemoved(int iRemovedItemPID)
    {
        _artifactSlotList.OnHaveItemRemoved(iLevel, iRemovedItemPID);
    }

    /// <summary>
    /// Before-values are captured without artifacts so the popup can compare them with the new
    /// values. The popup opens right away only if requested.
    /// </summary>
    public void Recv_Rpy_Card_Evolution(byte byEvolutionNew, bool bLevelUpPopupOpenDirectly)
    {
        int iBefBattlePower, iBefStr, iBefAgi, iBefInt;
        this.GetChatSimpleStatsForUI(out iBefBattlePower, out iBefStr, out iBefAgi, out iBefInt, false);

        //서버에서 셋팅된 데이타를 가지고 있어서 최신 정보면 그대로 쓸어도 됨.
        this.SetEvolution(byEvolutionNew);
        this.recalcCharStat();

        //점수판이 열리는 연출.
        UI_LevelUp_Popup evolutionPopup = MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp;
        evolutionPopup.SetCardEvolutionInfo(this, iBefBattlePower, iBefStr, iBefAgi, iBefInt);

        if (bLevelUpPopupOpenDirectly)
        {
            evolutionPopup.OpenCardEvolutionPopup();
        }
    }

    /// <summary>
    /// The enhance value from before the change and the refund list from the reply go to the popup
    /// together with the captured before-stats.
    /// </summary>
    public void Recv_Rpy_Card_Enhance(ref Rpy_Card_Enhance rpy, bool bLevelUpPopupOpenDirectly)
    {
        byte befEnhance = byEnhance;

        int iBefBattlePower, iBefStr, iBefAgi, iBefInt;
        this.GetChatSimpleStatsForUI(out iBefBattlePower, out iBefStr, out iBefAgi, out iBefInt, false);

        this.SetEnhance(rpy.byEnhance);
        this.recalcCharStat();

        UI_LevelUp_Popup enhancePopup = MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp;
        enhancePopup.SetCardEnhanceInfo(this, befEnhance, iBefBattlePower, iBefStr, iBefAgi, iBefInt, rpy.lstRefundItem);

        if (bLevelUpPopupOpenDirectly)
        {
            enhancePopup.OpenCardEnhancePopup();
        }
    }

    /// <summary>
    /// Only the training experience is updated. Stats and battle power are left as they are.
    /// </summary>
    public void Recv_Rpy_Spell_Train(Rpy_Spell_Train rpy)
    {
        iSummonTrainExp = rpy.iTrain_Exp;
    }

    /// <summary>
    /// The slot gets the item with an enhance point of 0. Stats are invalidated even when there is
    /// no slot list.
    /// </summary>
    public void Recv_Rpy_Item_PutOn(int idxSlot, int itemPID)
    {
        if (_artifactSlotList != null)
        {
            _artifactSlotList.SetSlot(idxSlot, itemPID, 0);
        }
        this.recalcCharStat();
    }

    /// <summary>
    /// Without a slot list, this returns a new empty list and skips the stat invalidation.
    /// </summary>
    public List<int> Recv_Rpy_Item_PutOn_Auto(Rpy_Item_PutOn_Auto rpy)
    {
        List<int> retList = null;

        if (_artifactSlotList != null)
        {
            retList = _artifactSlotList.Recv_Rpy_Item_PutOn_Auto(rpy);
        }
        else
        {
            return new List<int>();
        }
        this.recalcCharStat();

        return retList;
    }

    /// <summary>
    /// Applies the new enhance point to the slot, then invalidates the cached battle power.
    /// </summary>
    public void Recv_Rpy_Artifact_Enhance(int idxSlot, int iEnhancePoint)
    {
        if (_artifactSlotList != null)
        {
            _artifactSlotList.Recv_Rpy_Artifact_Enhance(idxSlot, iEnhancePoint);
        }
        this.recalcCharStat();
    }
}
