using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Table_Skill.xls 관련 mapping 파일입니다.
/// 스킬/버프/에리어/타겟 Info 파일입니다. ( SkillManager.ts 에서 변환 되었습니다. )
/// </summary>
public class Info_Skill : InfoType
{
    #region Fields
    #region Skill enum
    /// <summary> 스킬 타입 가드=방어 </summary>
    public enum eSKILL_USE_TYPE
    {
        /// <summary> 사용 안함 </summary>
        NONE,
        /// <summary> 가드 스킬 </summary>
        GUARDIAN,
        /// <summary> 배틀 스킬 </summary>
        BATTLE_CRY,
        /// <summary> 카드로 스킬 시전  </summary>
        OUT_CRY,
        /// <summary> 사용하는 스킬  </summary>
        ACTIVE_SKILL,
        /// <summary> 반응형 스킬  </summary>
        PASSIVE_SKILL,
        /// <summary> 계정에 붙은 스킬  </summary>
        ACCOUNT_SKILL,
    }

    /// <summary> 배틀크라이 타겟 </summary>
    public enum eBATTLE_CRY_TARGET : byte
    {
        ONESELF = 0,
        MY_SUMMONER = 1,
        MY_TEAM = 2,
        MY_TEAM_NEAR_ONCE = 3,
        MY_TEAM_CUSTOM = 4,
        ENEMY_SUMMONER = 5,
        ENEMY_TEAM = 6,
        ENEMY_TEAM_CUSTOM = 7,
        ALL_TEAM_CUSTOM = 8,
        ALL_TEAM = 9,
        ONLYONE_TEAM_CUSTOM = 10,
    }

    public enum eBEZIER_ANGLE_TYPE
    {
        NONE = 0,
        FLIP = 1,
        DIRECTION = 2,
    }

    public enum eBuffEndEventValue
    {
        NONE = 0,
        DEAD = 1,
    }

    public enum eBuffTotalTimeModifyDest
    {
        NONE = 0,
        AREA_TOTAL_TIME = 1,
    }

    public enum eDAMAGE_STYLE
    {
        PHYSIC = 0,
        MAGIC = 1,
        FIXED = 2,
    }

    public enum eKnockBackStyle
    {
        AROUND = 0,
        DIR_FLIP = 1,
    }

    public enum eMETAL_CHAIN_STYLE
    {
        COME_TARGET = 0,
        GO_TARGET = 1,
    }

    public enum eRemoteAngleType
    {
        NONE = 0,
        DONT_UPDATE = 1,
        ONLY_FLIP = 2,
    }

    public enum eSKILL_BASE_TYPE
    {
        SKILL_NONE = 0,
        SKILL_DAMAGE = 1,
        SKILL_BUFF = 2,
        SKILL_FATAL_BLOW = 3,
        SKILL_RESURRECTION = 4,
        SKILL_SEAL = 5,
        SKILL_UNSEAL = 6,
        SKILL_INFECTION = 7,
        SKILL_FASCINATION = 8,
        SKILL_AURA_BUFF = 9,
        SKILL_SUMMON_CARD = 10,
        SKILL_PROTECT__notUsed = 11,
        SKILL_MAGIC_PROTECT__notUsed = 12,
        SKILL_NOT_DEFENSE__notUsed = 13,
        SKILL_NOT_DAMAGE__notUsed = 14,
        SKILL_HOLLY_DESTROY = 15,
        SKILL_DRAIN_LIFE = 16,
        SKILL_STATUP_BUFF = 17,
        SKILL_ANGEL_BUFF = 18,
        SKILL_GAIA_BLESS = 19,
        SKILL_BUFF_DELETE = 20,
        SKILL_FLY__notUsed = 21,
        SKILL_FLY_ATTACKABLE__notUsed = 22,
        SKILL_23 = 23,
        SKILL_24 = 24,
        SKILL_25 = 25,
        SKILL_DARKNESS = 26,
        SKILL_LIFEHEAL = 27,
        SKILL_ADD_DAMAGE = 28,
        SKILL_DECREASE_DAMAGE = 29,
        SKILL_HOLLYBLESS = 30,
        SKILL_PLEDGE_OF_VOW = 31,
        SKILL_SAME_EXCHANGE = 32,
        SKILL_MYTEAM_COLOR_ATTACK = 33,
        SKILL_SUMMONER_MANA_BURN = 34,
        SKILL_USE_SCREEN_CARD = 35,
        SKILL_INIT_CALL = 36,
        SKILL_PHYSIC_IMMUNITY = 37,
        SKILL_MAGIC_IMMUNITY = 38,
        SKILL_HOLY_LIGHT = 39,
        SKILL_FIRE_DEFENSIVE_MATRIX = 40,
        SKILL_MIND_CONTROL_TEST = 41,
        SKILL_TOMBSTONE_FIRE = 42,
        SKILL_HP_DAMAGE_RATE = 43,
        SKILL_RESURRECTION_CHAR_PID = 44,
        SKILL_DEATH = 45,
        SKILL_INIT_CALL_BATTLECRY = 46,
        SKILL_STEAL_COST = 47,
        SKILL_RETURN_DECK = 48,
        SKILL_RANDOM_DAMAGE = 49,
        SKILL_EXTINCTION = 50,
        SKILL_NO_RESURRECTION = 51,

        // First type Char treats as an active or passive skill (every type but SKILL_NONE).
        BLINK = SKILL_DAMAGE,
    }

    public enum eSKILL_RANGE_TYPE
    {
        AREA = 0,
        NONE = AREA,
        RANGE = 1,
        HOMING_RANGE = 2,
        CHAIN = 3,
        NONTARGET = 4,
        RANGE_METAL_CHAIN = 5,
        NONTARGET_LASER = 6,
        RANGE_NON_HOMING = 7,
        RANGE_TARGET_ALL = 8,
        RANGE_2 = 9,
        RANGE_BEZIER = 10,
        AREA_TARGET_ALL = 11,
        RANGE_BEZIER_TARGET_ALL = 12,
    }

    public enum eSKILL_TYPE
    {
        ATTACK = 0,
        BUFF = 1,
        HEAL = 2,
    }

    public enum eSKILL_WARP_TYPE
    {
        FRONT = 0,
        BACK = 1,
    }

    public enum eSPLASH_TYPE
    {
        NONE = 0,
        SCOPE = 1,
        CHAR = 2,
    }

    /// <summary> Skill number passed for a buff applied outside any skill (no skill has PID 0). </summary>
    public enum eSpecialCode
    {
        TEST = 0,
    }

    public enum eSTATE_TYPE
    {
        NONE = 0,
        BURN = 1,
        FREEZE = 2,
        POISON = 3,
        STUN = 4,
        ELECTRIC = 5,
        SLOW = 6,
        INVINCIBLE = 7,
        STOP = 8,
        DAMAGE_STUN = 9,
        FEAR = 10,
        AGGRO = 11,
        KNOCK_BACK = 12,
        BLIND = 13,
        BLEEDING = 14,
        SILENCE = 15,
        HOLD_PERSON = 16,
        SLEEP = 17,
        FASCINATION = 18,
        ATTACK_ABSORB = 19,
        FREEZE_BEFORE = 20,
        HIDE_CHARACTER = 21,
        VARIATION = 22,
        REPENTANCE = 23,
        HOLD_PERSON2 = 24,
        LIGHT_SHELL = 25,
        DAMAGE_REFLECTION = 26,
        ATTACK_CHANGE_MAGIC = 27,
        SPELLMAGIC_DISPELLED = 28,
        DEATH = 29,
        CRAZY = 30,
        ATTACK_SLOW = 31,
        STATE_END = 32,

        // Names the buff code (Char.3) uses for the states above.
        TAUNT = AGGRO,
        FREEZING = FREEZE_BEFORE,
        LIGHTSHELL = LIGHT_SHELL,
        PAPER_BURN = HIDE_CHARACTER,
        SHEEP_TRANSFORM = VARIATION,
        SUICIDE = DEATH,
        AUTO_ATTACK_LOCK = STOP,
        DEBUFF_RELEASE = SPELLMAGIC_DISPELLED,
        DEFANCE_DAMAGE = ATTACK_ABSORB,
        MAX_COUNT = STATE_END,
    }

    public enum eSUMMON_OPTION
    {
        NONE = 0,
        REACTION_WEAPON_POS = 1,
        CASTCHAR_POS = 2,
    }

    public enum eSkill_Area_StartPositionType
    {
        CASTER_POS = 0,
        SET_POS = 1,
    }

    public enum eSkill_Area_UpdatePositionType
    {
        NONE = 0,
        FOLLOW_CASTER = 1,
        FOLLOW_TARGET = 2,
    }

    public enum eSkill_Chain_Type
    {
        NONE = 0,
        CHAIN_SPREAD = 1,
        CHAIN_MOVE = 2,
        CHAIN_MOVE_COUNT = 3,
    }

    public enum eSkill_Straight_TossType
    {
        NONE = 0,
        INHERIT_POS = 1,
    }

    public enum eSummonDuplicateOption
    {
        NONE = 0,
        NOT_CREATE = 1,
        OVERWRITE = 2,
    }

    public enum eTARGET_TYPE
    {
        NONE = 0,
        ONESELF = 1,
        MY_TEAM = 2,
        ENEMY = 3,
        ENEMY_ALL = 4,
        ALL = 5,
        MY_SUMMONER = 6,
        OTHER_SUMMONER = 7,
        ENEMY_ONCE = 8,
        ENEMY_RANDOM = 9,
        MY_TEAM_NEAR_ONCE = 10,
        ENEMY_ONCE_REALTIME = 11,
        MY_TEAM_LOWER_MP = 12,
        ENEMY_TEAM_HIGHER_HP = 13,
        MY_TEAM_LOWER_HP = 14,
        HIT_ME_CHAR = 15,
        ENEMY_ONCE_LONG = 16,
        ENEMY_HIGHER_INT = 17,
        MY_TEAM_NEAR_ENEMY = 18,
        LOWER_HP = 19,
        ENEMY_RANDOM_NON_DUPLICATE = 20,
        MY_TEAM_I_SUMMONED = 21,
        MY_TEAM_DEAD_BATTLE_POWER_TOP = 22,
        OTHER_SUMMONER_AND_HIT_ME_CHAR = 23,
        ENEMY_DFENSE_TOP = 24,
        TOMBSTONE = 25,
        ENEMY_LOWER_HP = 26,
        CAST_POSITION = 27,
        TARGET_PASS = 28,
        SET_NONTARGET = 29,
        ENEMY_ALL_FAR_FIRST = 30,
        HIT_ME_CHAR_SUMMONER = 31,
        HIT_TARGET = 32,
        ENEMY_ONCE_NEAR = 33,
        ENEMY_ONCE_LONG_MYSUMMONER = 34,
        MY_TEAM_RANDOM_ONCE = 35,
        MY_TEAM_RANDOM_ONCE_BATTLECRY = 36,
        ENEMY_TEAM_RANDOM_SUMMONCHAR_ONCE = 37,
        ENEMY_TEAM_SUMMONCHAR_ORDER = 38,
        MY_TEAM_LAST_SUMMON_CHAR = 39,
        ELEMENT_LIGHT_SUMMON_CHAR = 40,
        ELEMENT_DARK_SUMMON_CHAR = 41,
        ELEMENT_NATURE_SUMMON_CHAR = 42,
        ELEMENT_FIRE_SUMMON_CHAR = 43,
        ELEMENT_WATER_SUMMON_CHAR = 44,
        ENEMY_TEAM_BATTLE_POWER_TOP = 45,
        MY_TEAM_DEAD_COST = 46,
        ENEMY_TEAM_HIGHER_MPS = 47,
        MY_TEAM_LOWER_HPS = 48,
        ENEMY_TEAM_BATTLE_POWER_TOPS = 49,
        MY_TEAM_PETS = 50,
        ENEMY_PETS = 51,
        TRIBE_NORMAL_BEAST = 52,
        TRIBE_HOLY_BEAST = 53,
        TRIBE_DEVIL_BEAST = 54,
        TRIBE_HUMAN = 55,
        TRIBE_ANGEL = 56,
        TRIBE_DEVIL = 57,
        TRIBE_GOD = 58,
        TRIBE_DARK_ELF = 59,
        TRIBE_ELF = 60,
        TRIBE_DRAGON = 61,
        TRIBE_VAMPIRE = 62,
        TRIBE_UNDEAD = 63,
        TRIBE_SPIRIT = 64,
        TRIBE_GOBLIN = 65,
        TRIBE_GIANT = 66,
        TRIBE_ORGE = 67,
        CUSTOM_MY_TEAM_TARGET = 1000,
        CUSTOM_OTHER_TEAM_TARGET = 1001,
        CUSTOM_ALL_TEAM_TARGET = 1002,
    }
    #endregion // Skill enum
    #region File Path
    private const string c_SkillFolder = "Skill/";
    // 일반 카드 스킬
    private const string c_Skill_Table_Account = "Skill_Table_Account";     // (cSkill_Account)
    private const string c_SkillEffect_Table = "SkillEffect_Table";          // (Master_SkillEffect)
    // 전투 스킬
    private const string c_Skill_Table = "Skill_Table";                      // (Master_Skill)
    private const string c_Buff_Table = "Buff_Table";                        // (Master_SkillBuff)
    private const string c_Area_Table = "Area_Table";                        // (cSkill_Area)
    private const string c_Skill_TargetTable = "Skill_TargetTable";          // (Master_SkillTarget)
    private const string c_Chain_Table = "Chain_Table";                      // (cSkill_Chain)
    private const string c_GatherWindTable = "GatherWindTable";
    private const string c_Gravity_Table = "Gravity_Table";
    private const string c_Buff_KnockBackTable = "Buff_KnockBackTable";      // (cSkill_Buff_KnockBack)
    private const string c_BezierTable = "BezierTable";                      // (cSkill_BezierDate)
    private const string c_Skill_Heal_Table = "Skill_Heal_Table";            // (cSkill_Heal)
    #endregion // File Path
    #region Limit Define
    public const int MAX_SKILL_NONTARGET_OBJECT_COUNT = 20;
    public const int MAX_SKILL_BUFF_VALUE = 5;
    /// <summary>
    /// Matches eSTATE_TYPE.STATE_END (32). Keep both in step.
    /// </summary>
    public const int MAX_STATE_TYPE = 32;   // Enum_GameDefine.cs 에 enum STATE_TYPE 참조할 것.
    #endregion // Limit Define
    #region Other Define Structs
    [Serializable]
    public struct sValue
    {
        public float fValPer;
        public float nValPlus;

        /// <summary>
        /// Scales only the part of each value above the skill-level base, then adds that base back.
        /// Example: fValPer 1.5, base 0.5, three objects with fObject_Calc_Value 0.5 gives a count
        /// of 1.5 and a result of (1.5 - 0.5) * 1.5 + 0.5 = 2.0.
        /// </summary>
        public void CalcValue(int iObjectCount, ref sValue sTempSkillLevel, float fObject_Calc_Value)
        {
            float fTempObjectCount = iObjectCount;
            // object Count가 있다면 계산을 해준다.
            if (fObject_Calc_Value > 0)
                fTempObjectCount *= fObject_Calc_Value;

            // A zero or negative fValPer is left as it is, so these values never take part in the
            // object scaling.
            if (fValPer > 0)
            {
                fValPer -= sTempSkillLevel.fValPer;
                fValPer *= fTempObjectCount;
                fValPer += sTempSkillLevel.fValPer;
            }
            // A zero or negative nValPlus is likewise left unscaled.
            if (nValPlus > 0)
            {
                nValPlus -= sTempSkillLevel.nValPlus;
                nValPlus *= fTempObjectCount;
                nValPlus += sTempSkillLevel.nValPlus;
            }
        }
    };
    [Serializable]
    public struct sBuffValue
    {
        public int iIndex;      // 버프의 인덱스 0~5
        public sValue sBuffStatus;    // 버프 효과
        public sValue sSkillLevel_AddStatus;    // 스킬레벨당 추가 효과.
        /// <summary> 중첩되는 오브젝트 개수에 따른 값 감소 </summary>
        public float fObject_Calc_Value;
    }
    private Dictionary<int, Master_SkillEffect> _dicSkillEffect = new Dictionary<int, Master_SkillEffect>();
    #endregion

    #region DataStorage
    // 일반 스킬 계정 데이터
    [NonSerialized]
    private Dictionary<int, cSkill_Account> SkillAccount = new Dictionary<int, cSkill_Account>();

    // 전투 스킬
    [NonSerialized]
    private Dictionary<int, Master_Skill> SkillBase = new Dictionary<int, Master_Skill>();
    /// <summary> Buff 종류 (Buff_Table.xls)</summary>
    [NonSerialized]
    private Dictionary<int, Master_SkillBuff> BuffData = new Dictionary<int, Master_SkillBuff>();
    /// <summary> 장판 종류 (Area_Table.xls)</summary>
    [NonSerialized]
    private Dictionary<int, cSkill_Area> AreaData = new Dictionary<int, cSkill_Area>();
    /// <summary> 타깃 종류 (Skill_TargetTable.xls)</summary>
    [NonSerialized]
    private Dictionary<int, Master_SkillTarget> TargetData = new Dictionary<int, Master_SkillTarget>();
    /// <summary> 체인 종류 (Chain_Table.xls)</summary>
    [NonSerialized]
    private Dictionary<int, cSkill_Chain> ChainData = new Dictionary<int, cSkill_Chain>();
    /// <summary> 버프 defense 종류 (Buff_KncokBack_Table.xls)</summary>
    [NonSerialized]
    private Dictionary<int, cSkill_Buff_KnockBack> BuffKnockBackData = new Dictionary<int, cSkill_Buff_KnockBack>();
    /// <summary> 베지어 곡선 (BezierTable.xls)</summary>
    [NonSerialized]
    private Dictionary<int, cSkill_BezierData> BezierData = new Dictionary<int, cSkill_BezierData>();
    /// <summary> 회복 종류 표 </summary>
    [NonSerialized]
    private Dictionary<int, cSkill_Heal> sHealRecoveryData = new Dictionary<int, cSkill_Heal>();
    #endregion // DataStorage

    #region ETC
    /// <summary>AnimaData.cs 의 fMaxHitEffectDestroyTime 자리</summary>
    [NonSerialized]
    public float fMaxHitEffectDestroyTime = 0f;

    #endregion
    #endregion // Fields



    #region Init & Release
    /// <summary> 모든 내부 Data 초기화 </summary>
    public override void Data_Init()
    {
        // Replaces every dictionary with the file contents. Call Data_Release first to free the
        // old entries.
        Load_Table();
    }

    /// <summary> 전체 정보 Release </summary>
    public override void Data_Release()
    {
        // Every dictionary is cleared through Util.DicDeleteAll. Lookups after this depend on what
        // that call leaves behind.
        Util.DicDeleteAll(ref _dicSkillEffect);

        // 일반 스킬
        Util.DicDeleteAll(ref SkillAccount);

        // 전투 스킬
        Util.DicDeleteAll(ref SkillBase);
        Util.DicDeleteAll(ref BuffData);
        Util.DicDeleteAll(ref AreaData);
        Util.DicDeleteAll(ref TargetData);
        Util.DicDeleteAll(ref ChainData);
        Util.DicDeleteAll(ref BuffKnockBackData);
        Util.DicDeleteAll(ref BezierData);
        Util.DicDeleteAll(ref sHealRecoveryData);
    }
    #endregion // Init & Release



    #region Load & Convert    
    /// <summary> 모든 Table을 읽어들이는 부분 </summary>
    private void Load_Table()
    {
        Load_Skill_Table_Account();

        Load_Skill_Table();
        Load_Buff_Table();
        Load_Area_Table();
        Load_Skill_TargetTable();
        Load_Chain_Table();
        Load_Buff_KnockBackTable();
        Load_BezierTable();
        Load_Skill_Heal_Table();
    }

    /// <summary> 일반 스킬(계정 스킬) 테이블 </summary>
    private void Load_Skill_Table_Account()
    {
        string strPath = c_SkillFolder + c_Skill_Table_Account;
        SkillAccount = LoadFile<Dictionary<int, cSkill_Account>>(strPath);
    }
    /// <summary> 스킬 테이블 </summary>
    private void Load_Skill_Table()
    {
        string effectPath = c_SkillFolder + c_SkillEffect_Table;
        _dicSkillEffect = LoadFile<Dictionary<int, Master_SkillEffect>>(effectPath);

        string strPath = c_SkillFolder + c_Skill_Table;
        SkillBase = LoadFile<Dictionary<int, Master_Skill>>(strPath);
    }

    /// <summary> 버프 테이블 </summary>
    private void Load_Buff_Table()
    {
        string strPath = c_SkillFolder + c_Buff_Table;
        BuffData = LoadFile<Dictionary<int, Master_SkillBuff>>(strPath);
    }

    /// <summary> 스킬 장판 테이블 </summary>
    private void Load_Area_Table()
    {
        string strPath = c_SkillFolder + c_Area_Table;
        AreaData = LoadFile<Dictionary<int, cSkill_Area>>(strPath);
    }

    /// <summary> 스킬 타겟 테이블 </summary>
    private void Load_Skill_TargetTable()
    {
        string strPath = c_SkillFolder + c_Skill_TargetTable;
        TargetData = LoadFile<Dictionary<int, Master_SkillTarget>>(strPath);
    }

    /// <summary> 스킬 체인 테이블 </summary>
    private void Load_Chain_Table()
    {
        string strPath = c_SkillFolder + c_Chain_Table;
        ChainData = LoadFile<Dictionary<int, cSkill_Chain>>(strPath);
    }

    /// <summary> 스킬 넉백 / 디펜스 테이블 </summary>
    private void Load_Buff_KnockBackTable()
    {
        string strPath = c_SkillFolder + c_Buff_KnockBackTable;
        BuffKnockBackData = LoadFile<Dictionary<int, cSkill_Buff_KnockBack>>(strPath);
    }

    /// <summary> 스킬 베지어 곡선 테이블 </summary>
    private void Load_BezierTable()
    {
        string strPath = c_SkillFolder + c_BezierTable;
        BezierData = LoadFile<Dictionary<int, cSkill_BezierData>>(strPath);
    }

    /// <summary> 스킬 회복 테이블 </summary>
    private void Load_Skill_Heal_Table()
    {
        string strPath = c_SkillFolder + c_Skill_Heal_Table;
        sHealRecoveryData = LoadFile<Dictionary<int, cSkill_Heal>>(strPath);
    }

    public bool ContainsSkillData(int pidSkill)
    {
        return SkillBase.ContainsKey(pidSkill);
    }
    public bool TryGetSkillData(int pidSkill, out Master_Skill skillData)
    {
        return SkillBase.TryGetValue(pidSkill, out skillData);
    }
    public bool TryGetSkillEffect(int efxPID, out Master_SkillEffect efxMaster)
    {
        return _dicSkillEffect.TryGetValue(efxPID, out efxMaster);
    }

    /// <summary>
    /// When the ID is missing, bReturnNullCheck false returns a new default Master_Skill, so the
    /// caller never gets null. When it is true, null is returned.
    /// </summary>
    public Master_Skill GetSkillData(int pidSkill, bool bReturnNullCheck = false)
    {
        Master_Skill infoSkill;
        if (TryGetSkillData(pidSkill, out infoSkill) == false) {
            Debug.LogWarning(string.Format("GetSkillData({0}) is NULL!!", pidSkill));
            if (bReturnNullCheck == false) {
                infoSkill = new Master_Skill();
            }
        }
        return infoSkill;
    }

    /// <summary>스킬의 수만큼 버프 개수를 리턴해줌</summary>
    public int GetSkill_BuffNum(int skillPID)
    {
        Master_Skill infoSkill;
        return TryGetSkillData(skillPID, out infoSkill) ? infoSkill.iBuffTable_Index : 0;
    }

    /// <summary> 스킬 버프 타입 리턴 </summary>
    public int Get_Skill_Buff_Type(int skillPID)
    {
        int iBuffType = 0;

        Master_Skill infoSkill;
        if (TryGetSkillData(skillPID, out infoSkill)) {
            iBuffType = Get_Skill_Buff_Type(infoSkill);
        }
        return iBuffType;
    }

    /// <summary> 스킬 버프 타입 리턴 </summary>
    public int Get_Skill_Buff_Type(Master_Skill skillData)
    {
        // A heal index greater than zero must exist in sHealRecoveryData, because the indexer
        // throws KeyNotFoundException on a missing key. A heal skill takes priority over the buff
        // checks below.
        if (skillData.iHealingTable_Index > 0)
        {
            cSkill_Heal healSkill = sHealRecoveryData[skillData.iHealingTable_Index];
            // A heal table with a negative HP recovery value gets no icon. Any other heal gets the
            // DEUFF icon.
            if (healSkill.IsCurseStyleHealTable())
                return (int)Skill_Base.eBUFF_ICON.NONE;

            return (int)Skill_Base.eBUFF_ICON.DEUFF;
        }

        // Both init-call base types always show the DEUFF icon.
        if (skillData.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_INIT_CALL ||
            skillData.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_INIT_CALL_BATTLECRY)
        {
            return (int)Skill_Base.eBUFF_ICON.DEUFF;    // 이건 디버프가 아님. 강력한 추가 데미지라서(...) 디버프로 취급.
        }

        // A buff index that points at no entry gets NONE instead of throwing. An entry with bBuff
        // false also falls through to NONE.
        if (skillData.iBuffTable_Index > 0)
        {
            int iBuffNum = skillData.iBuffTable_Index;
            if (BuffData.ContainsKey(iBuffNum) == false)
            {
                // 데이터 없음
                return (int)Skill_Base.eBUFF_ICON.NONE;
            }
            if (BuffData[iBuffNum].bBuff == true)
            {
                return (int)Skill_Base.eBUFF_ICON.BUFF;
            }
        }

        // 버프 아이콘에 넣을 데이터가 없음.
        return (int)Skill_Base.eBUFF_ICON.NONE;
    }

    public int GetSkill_TriggerID(int pidSkill)
    {
        Master_Skill infoSkill;
        return TryGetSkillData(pidSkill, out infoSkill) ? infoSkill.iTriggerTable_Index : 0;
    }

    /// <summary> 툴팁용 스킬 정보 리턴. </summary>
    public string GetSkillTooltip(int iSkillPID)
    {
        Master_Skill infoSkill;
        if (TryGetSkillData(iSkillPID, out infoSkill))
        {
            return infoSkill.GetSkillDesc();
        }
        return string.Empty;
    }
    public string GetSkillTooltip_BattleCry(int iSkillPID)
    {
        Master_Skill infoSkill;
        if (TryGetSkillData(iSkillPID, out infoSkill)) {
            return infoSkill.GetBattleCryDesc();
        }
        return string.Empty;
    }

    /// <summary> 레벨에 따른 스킬계산식 텍스트 </summary>
    public string GetSpellSkillDesc(int iSkillPID)
    {
        Master_Skill infoSkill;
        if (TryGetSkillData(iSkillPID, out infoSkill))
        {
            return infoSkill.GetSpellSkillDesc();
        }
        return string.Empty;
    }

    public int GetSkill_Ability_Flag(int iSkillPID)
    {
        Master_Skill infoSkill;
        if (TryGetSkillData(iSkillPID, out infoSkill))
        {
            return infoSkill.iAbilitySkillPID;
        }
        return 0;
    }

    /// <summary> 스킬 사용 타입 리턴. </summary>
    public eSKILL_USE_TYPE GetSkill_ActiveType(int skillPID)
    {
        Master_Skill infoSkill;
        return TryGetSkillData(skillPID, out infoSkill) ? infoSkill.eUseType : eSKILL_USE_TYPE.NONE;
    }

    public bool IsSkill_StraightChargeDamage(int skillPID)
    {
        Master_Skill infoSkill;
        return TryGetSkillData(skillPID, out infoSkill) ? infoSkill.bStraightSkillChargeDamage : false;
    }

    public float Calc_Skill_Level_Attack(int skillPID, int skillLevel)
    {
        Master_Skill infoSkill;
        return TryGetSkillData(skillPID, out infoSkill) ? infoSkill.CalcSkillLevelAttack(skillLevel) : 0f;
    }
    public int Calc_Skill_Level_Attack_Int32(int skillPID, int skillLevel)
    {
        return Convert.ToInt32(Calc_Skill_Level_Attack(skillPID, skillLevel));
    }
    public int Calc_Skill_TotalAttack(int skillPID, Char charInfo, int skillLevel)
    {
        int total = 0;

        Master_Skill infoSkill;
        if (TryGetSkillData(skillPID, out infoSkill)) {
            total = infoSkill.CalcSkillTotalAttackInt32(charInfo, skillLevel);
        }
        return total;
    }
    /// <summary>액티브 슬롯에 스킬을 장착시에 사용 게이지가 감소되는데 그 게이지 리턴(배틀크라이, 가드는 0리턴)</summary>
    public int GetSkill_NeedUseGauge(int skillPID)
    {
        Master_Skill infoSkill;
        return TryGetSkillData(skillPID, out infoSkill) ? infoSkill.iSkillNeedUseGauge : 0;
    }

    /// <summary> 스킬 타입 리턴 흠  </summary>
    public eSKILL_BASE_TYPE GetSkill_BaseType(int skillPID)
    {
        Master_Skill infoSkill;
        return TryGetSkillData(skillPID, out infoSkill) ? infoSkill.eSkillBaseType : eSKILL_BASE_TYPE.SKILL_NONE;
    }

    /// <summary>
    /// Slot 1 needs 1, slot 2 needs 3 and slot 3 needs 6. Any other slot needs 0.
    /// </summary>
    public static byte GetNeedEnhance(int _iSlot)
    {
        switch(_iSlot)
        {
            case 1: return 1;
            case 2: return 3;
            case 3: return 6;
            default: return 0;
        }
    }

    public string GetSkillName(int iSkillPID)
    {
        Master_Skill infoSkill;
        if (TryGetSkillData(iSkillPID, out infoSkill)) {
            return infoSkill.GetSkillName();
        }
        return string.Empty;
    }

    /// <summary> 스킬 아이콘 Name을 얻는다 </summary>
    public string Get_SkillIconName(int iSkillPID)
    {
        Master_Skill infoSkill;
        if (TryGetSkillData(iSkillPID, out infoSkill)) {
            return infoSkill.strIconName;
        }
        return string.Empty;
    }
    #endregion // Load & Convert

    #region Skill Table 
    // # Get 함수는 클래스를 카피해 주기 때문에 계산이 많이 필요한 부분에서는 최소 사용을 권장함. 
    // # 되도록 사용처에 따른 함수를 만들어서 활용바람.

    public bool TryGetSkill_Account(int pid, out cSkill_Account info)
    {
        return SkillAccount.TryGetValue(pid, out info);
    }
    #endregion // Skill Table



    #region Buff_Table
    public bool ContainsSkillBuff(int iBuffPID)
    {
        return BuffData.ContainsKey(iBuffPID);
    }
    public bool TryGetSkillBuff(int iBuffPID, out Master_SkillBuff skillBuff)
    {
        return BuffData.TryGetValue(iBuffPID, out skillBuff);
    }

    public Master_SkillBuff GetSkillBuff(int iBuffPID)
    {
        Master_SkillBuff skillBuff;
        // A PID of zero or less is never looked up. Missing or invalid PIDs get a new default
        // buff.
        if (iBuffPID <= 0 || TryGetSkillBuff(iBuffPID, out skillBuff) == false) {
            skillBuff = new Master_SkillBuff();
        }
        return skillBuff;
    }
    /// <summary>
    /// Returns a copy made by Clone for a valid PID, so changes to it do not reach the shared table
    /// entry. Otherwise a new default buff is returned.
    /// </summary>
    public Master_SkillBuff GetSkillBuffClone(int iBuffPID)
    {
        Master_SkillBuff skillBuff,
                                    skillBuffClone;
        if (iBuffPID > 0 && TryGetSkillBuff(iBuffPID, out skillBuff)) {
            skillBuffClone = skillBuff.Clone();
        } else {
            skillBuffClone = new Master_SkillBuff();
        }
        return skillBuffClone;
    }
    #endregion // Buff_Table

    #region Area_Table
    public bool TryGetSkillArea(int pid, out cSkill_Area info)
    {
        return AreaData.TryGetValue(pid, out info);
    }
    /// <summary>
    /// A missing PID returns a new default instance instead of null. The same holds for the target,
    /// chain, knockback, bezier and heal getters below.
    /// </summary>
    public cSkill_Area GetSkillArea(int pid)
    {
        cSkill_Area area;
        if (TryGetSkillArea(pid, out area) == false) {
            area = new cSkill_Area();
        }
        return area;
    }
    #endregion // Area_Table

    #region Target_Table
    public bool TryGetSkillTarget(int pid, out Master_SkillTarget info)
    {
        return TargetData.TryGetValue(pid, out info);
    }
    public Master_SkillTarget GetSkillTarget(int pid)
    {
        Master_SkillTarget target;
        if (TryGetSkillTarget(pid, out target) == false) {
            target = new Master_SkillTarget();
        }
        return target;
    }
    #endregion // Target_Table

    #region Chain_Table
    public bool TryGetSkillChain(int pid, out cSkill_Chain info)
    {
        return ChainData.TryGetValue(pid, out info);
    }
    public cSkill_Chain GetSkillChain(int pid)
    {
        cSkill_Chain chain;
        if (TryGetSkillChain(pid, out chain) == false) {
            chain = new cSkill_Chain();
        }
        return chain;
    }
    #endregion // Chain_Table

    #region Buff_KnockBack
    public bool TryGetSkillBuffKnockBack(int pid, out cSkill_Buff_KnockBack info)
    {
        return BuffKnockBackData.TryGetValue(pid, out info);
    }
    public cSkill_Buff_KnockBack GetSkillBuffKnockBack(int pid)
    {
        cSkill_Buff_KnockBack knockback;
        if (TryGetSkillBuffKnockBack(pid, out knockback) == false) {
            knockback = new cSkill_Buff_KnockBack();
        }
        return knockback;
    }
    #endregion // Buff_KnockBack

    #region BezierTable
    public bool TryGetSkillBezierData(int pid, out cSkill_BezierData info)
    {
        return BezierData.TryGetValue(pid, out info);
    }
    public cSkill_BezierData GetSkillBezierData(int pid)
    {
        cSkill_BezierData bezier;
        if (TryGetSkillBezierData(pid, out bezier) == false) {
            bezier = new cSkill_BezierData();
        }
        return bezier;
    }
    #endregion // BezierTable

    #region Heal_Table 
    public bool ContainsSkillHeal(int pid)
    {
        return sHealRecoveryData.ContainsKey(pid);
    }
    public bool TryGetSkillHeal(int pid, out cSkill_Heal info)
    {
        return sHealRecoveryData.TryGetValue(pid, out info);
    }
    public cSkill_Heal GetSkillHeal(int pid)
    {
        cSkill_Heal heal;
        if (TryGetSkillHeal(pid, out heal) == false) {
            heal = new cSkill_Heal();
        }
        return heal;
    }
    #endregion // Heal_Table

    #region CheckSum
    /// <summary>
    /// The result is the sum of per-record checksums in dictionary order. Because addition
    /// commutes, the order does not change the total, and overflow wraps in the default unchecked
    /// context. If anything throws, the partial sum so far is returned.
    /// </summary>
    public int Get_Skill_CheckSum()
    {
        int iRetVal = 0;
        int iCount = 0;

        try {
            foreach (var pair in SkillBase) {
                Master_Skill skill = pair.Value;
                iRetVal += skill.GetCheckSum();
                iCount++;
            }
        }
        catch {
        }

        return iRetVal;
    }

    /// <summary>
    /// Sums the per-buff checksums. If an exception is thrown partway, the sum reached so far is
    /// returned.
    /// </summary>
    public int Get_Buff_CheckSum()
    {
        int iRetVal = 0;
        int iCount = 0;

        try {
            foreach (var pair in BuffData) {
                Master_SkillBuff buffinfo = pair.Value;
                iRetVal += buffinfo.GetCheckSum();
                iCount++;
            }
        }
        catch {
        }

        return iRetVal;
    }

    /// <summary>
    /// Sums the per-heal-entry checksums. If an exception is thrown partway, the sum reached so far
    /// is returned.
    /// </summary>
    public int Get_Heal_CheckSum()
    {
        int iRetVal = 0;
        int iCount = 0;

        try {
            foreach (var pair in sHealRecoveryData) {
                cSkill_Heal heal_info = pair.Value;
                iRetVal += heal_info.GetCheckSum();
                iCount++;
            }
        }
        catch {
        }

        return iRetVal;
    }
    #endregion // CheckSum

    #region BattleCry Target
    /// <summary> 스킬 타겟 타입을 배틀크라이 타겟 타입으로 변환 </summary>
    public static eBATTLE_CRY_TARGET ConvSkillTargetToBattleCryTarget(eTARGET_TYPE eTarget)
    {
        // Types that are not listed, including every tribe and element type, fall back to ONESELF.
        switch (eTarget)
        {
            case eTARGET_TYPE.MY_TEAM:
            case eTARGET_TYPE.MY_TEAM_LOWER_MP:
            case eTARGET_TYPE.MY_TEAM_LOWER_HP:
            case eTARGET_TYPE.MY_TEAM_NEAR_ENEMY:
            case eTARGET_TYPE.LOWER_HP:
            case eTARGET_TYPE.MY_TEAM_RANDOM_ONCE:
            case eTARGET_TYPE.MY_TEAM_RANDOM_ONCE_BATTLECRY:
                return eBATTLE_CRY_TARGET.MY_TEAM;

            case eTARGET_TYPE.ENEMY:
            case eTARGET_TYPE.ENEMY_ALL:
            case eTARGET_TYPE.ENEMY_ONCE:
            case eTARGET_TYPE.ENEMY_RANDOM:
            case eTARGET_TYPE.ENEMY_ONCE_REALTIME:
            case eTARGET_TYPE.ENEMY_TEAM_HIGHER_HP:
            case eTARGET_TYPE.HIT_ME_CHAR:
            case eTARGET_TYPE.ENEMY_ONCE_LONG:
            case eTARGET_TYPE.ENEMY_HIGHER_INT:
            case eTARGET_TYPE.ENEMY_TEAM_RANDOM_SUMMONCHAR_ONCE:
                return eBATTLE_CRY_TARGET.ENEMY_TEAM;

            case eTARGET_TYPE.ALL:
                return eBATTLE_CRY_TARGET.ALL_TEAM;

            case eTARGET_TYPE.MY_SUMMONER:
                return eBATTLE_CRY_TARGET.MY_SUMMONER;

            case eTARGET_TYPE.OTHER_SUMMONER:
            case eTARGET_TYPE.HIT_ME_CHAR_SUMMONER:
                return eBATTLE_CRY_TARGET.ENEMY_SUMMONER;

            case eTARGET_TYPE.MY_TEAM_NEAR_ONCE:
                return eBATTLE_CRY_TARGET.MY_TEAM_NEAR_ONCE;

            case eTARGET_TYPE.CUSTOM_MY_TEAM_TARGET:
                return eBATTLE_CRY_TARGET.MY_TEAM_CUSTOM;
            case eTARGET_TYPE.CUSTOM_OTHER_TEAM_TARGET:
                return eBATTLE_CRY_TARGET.ENEMY_TEAM_CUSTOM;
            case eTARGET_TYPE.CUSTOM_ALL_TEAM_TARGET:
                return eBATTLE_CRY_TARGET.ALL_TEAM_CUSTOM;

            default:
                return eBATTLE_CRY_TARGET.ONESELF;
        }
    }

    /// <summary> 마법진 사용 타겟인지 체크 </summary>
    public static bool Check_Use_MagicSquare(eBATTLE_CRY_TARGET targetType)
    {
        // Only the three custom targets use a magic square. ONLYONE_TEAM_CUSTOM is never produced
        // by the conversion above.
        return targetType == eBATTLE_CRY_TARGET.MY_TEAM_CUSTOM ||
               targetType == eBATTLE_CRY_TARGET.ENEMY_TEAM_CUSTOM ||
               targetType == eBATTLE_CRY_TARGET.ALL_TEAM_CUSTOM;
    }
    #endregion // BattleCry Target

    /// <summary> 인게임 종료시 스킬/이펙트에 연결된 리소스 참조 해제 </summary>
    public void NotifyInGameFinished()
    {
        // Drops the cached GameObject references on every skill and effect so the scene's assets
        // can be released. They are loaded again on next use.
        foreach (var pair in SkillBase) {
            pair.Value.NotifyInGameFinished();
        }
        foreach (var pair in _dicSkillEffect) {
            pair.Value.NotifyInGameFinished();
        }
    }

#region Subclass
/// <summary> 일반 스킬(계정 스킬) 테이블 </summary>
[Serializable]
public class cSkill_Account
{
    /// <summary> 스킬 Number </summary>
    public int iSkillNum;
    /// <summary> 스트링값으로 공격력 1.0 등으로 들어가 있으며, 특수한 경우에만 100 등으로 들어가 있음 </summary>
    public List<string> listStrValue = new List<string>();
    /// <summary> 계산방법, 1 : 강화용, 2 : 물리공격력, 3 : 마법공격력 </summary>
    public List<byte> listbyCalculate = new List<byte>();

    public enum eVALUE_TYPE
    {
        NONE        = 0,
        Strengthen  = 1,
        PhysicAtt   = 2,
        MagicAtt    = 3,
    }

    public cSkill_Account() { }

    public void Destroy()
    {
        listStrValue = null;
        listbyCalculate = null;
    }
}
#endregion // Subclass


#region SubClass - Skill
[Serializable]
public class Master_SkillEffect
{
    /// <summary> 유니티에 알려지지 않은 데이터(리소스) 폴더 경로 (더이상 사용하지 않음) </summary>
    public readonly string strPrefabPath;
    /// <summary> 유니티에 알려진 데이터(프리팹) 이름 </summary>
    public readonly string strPrefabName;
    public readonly float fFadeInTime;
    public readonly float fLoopTime;
    public readonly float fFadeOutTime;
    public readonly float fEffect3D_DestoryTime;
    public readonly EffectManager.ORDERTYPE eEffectOrder;
    public readonly Vector3ex vEffectPos;
    public readonly float fEffectScale;
    /// <summary>원화 아트처리 이펙트의 경우, 왼쪽으로 진행할 경우 좌우 반전 되는 파티클이 있음 (대표적으로 fire3)</summary>
    public readonly bool bEffect_ParticleDirection;

    [NonSerialized]
    GameObject goEffect;
    [NonSerialized]
    GameObject goEffectLeftDir;

    public Master_SkillEffect(EffectPrefabBlock efxBlock)
    {
        strPrefabPath = string.Empty;
        strPrefabName = (efxBlock.goEffectPrefab == null) ? string.Empty : 
                                            efxBlock.goEffectPrefab.name;
        fFadeInTime = efxBlock.fEffect_FadeIn_Time;
        fLoopTime = efxBlock.fEffect_Loop_Time;
        fFadeOutTime = efxBlock.fEffect_FadeOut_Time;
        fEffect3D_DestoryTime = efxBlock.fEffect_Destroy_Time;
        eEffectOrder = efxBlock.eEffectPos;
        vEffectPos.x = efxBlock.fEffect_RelativePosX;
        vEffectPos.y = efxBlock.fEffect_RelativePosY;
        // z is copied from y on purpose. The block provides only X and Y offsets.
        vEffectPos.z = vEffectPos.y;
        fEffectScale = efxBlock.fEffect_EffectScale;
        bEffect_ParticleDirection = efxBlock.bApplyCharacterParticleDirection;

        // Both direction slots start with the same prefab. LoadEffectGameObject never reads
        // goEffectLeftDir.
        goEffect = goEffectLeftDir = efxBlock.goEffectPrefab;

        // 기존에 연결된 프리팹(이펙트) 스케일링도 초기화 시킨다.
        if (goEffect != null) {
            // Resets the scale on the shared prefab asset itself, so every later instance starts
            // at scale one.
            goEffect.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Returns null when there is no GameObject or it has no EffectPrefabBlock. Callers must check
    /// for null.
    /// </summary>
    public static Master_SkillEffect Alloc(GameObject goEfxBlock)
    {
        Master_SkillEffect efxMaster = null;
        if (goEfxBlock != null) {
            EffectPrefabBlock efxBlock = goEfxBlock.GetComponent<EffectPrefabBlock>();
            if (efxBlock != null) {
                efxMaster = new Master_SkillEffect(efxBlock);
            }
        }
        return efxMaster;
    }

    public GameObject LoadEffectGameObject(bool bLeftDirEfx = false)
    {
        // The prefab is cached after the first load. It is cleared only by NotifyInGameFinished.
        if (goEffect == null) {
            goEffect = MonoSingleton<SkillManager>.instance.GetEffectPrefab(strPrefabPath, bLeftDirEfx);
        }
        return goEffect;
    }

    public void NotifyInGameFinished()
    {
        goEffect = null;
        goEffectLeftDir = null;
    }
}

/// <summary> 스킬 타겟 조건 테이블 (종족 / 직업 / 속성) </summary>
[Serializable]
public class Master_SkillTarget
{
    public readonly int iIndex;
    public readonly List<Info_Char.E_TRIBE> TribeTypes;
    public readonly List<Info_Char.E_JOB_CLASS> JobClassTypes;
    public readonly List<Def.E_ATTRIBUTE> AttrTypes;

    public Master_SkillTarget()
    {
        iIndex = 0;
        TribeTypes = new List<Info_Char.E_TRIBE>();
        JobClassTypes = new List<Info_Char.E_JOB_CLASS>();
        AttrTypes = new List<Def.E_ATTRIBUTE>();
    }

    /// <summary> 대상 캐릭터가 조건에 맞는지 체크 (비어있는 조건은 통과) </summary>
    public bool CheckCondition(Info_Char.Master_Char infoTargetChar)
    {
        // Each non-empty list must contain the target's value. Empty lists always pass, and all
        // conditions must match together.
        bool bMatch = true;

        if (TribeTypes.Count > 0)
        {
            bMatch = false;
            foreach (Info_Char.E_TRIBE tribe in TribeTypes)
            {
                if (infoTargetChar.CardType.TribeType == tribe)
                {
                    bMatch = true;
                    break;
                }
            }
        }

        if (bMatch && JobClassTypes.Count > 0)
        {
            bMatch = false;
            foreach (Info_Char.E_JOB_CLASS jobClass in JobClassTypes)
            {
                if (infoTargetChar.CardType.JobClassType == jobClass)
                {
                    bMatch = true;
                    break;
                }
            }
        }

        if (bMatch && AttrTypes.Count > 0)
        {
            bMatch = false;
            foreach (Def.E_ATTRIBUTE attr in AttrTypes)
            {
                if (infoTargetChar.CardType.AttrType == attr)
                {
                    bMatch = true;
                    break;
                }
            }
        }

        return bMatch;
    }
}

/// <summary> 스킬 테이블 </summary>
[Serializable]
public class Master_Skill
{
    /// <summary> 스킬 ID  </summary>
    public readonly int iPID;
    /// <summary> 스킬 이름 </summary>
    public readonly string strName;
    /// <summary> 스킬 설명 </summary>
    public readonly string strDesc;
    /// <summary> 스킬 아이콘 이름 </summary>
    public readonly string strIconName;
    /// <summary> 스킬의 모션 이름 </summary>
    public readonly SpriteAniName.E_TYPE eMotionName;
    /// <summary> 스킬 데이터에서 SetActiveSkillInfo를 하기 위한 혈맹 던전 스킬 데이터 프리펩 이름 </summary>
    public readonly string strSkillData_PrefebName;

    // --------------------------------------------------------------------
    // SKill #1 필드
    // --------------------------------------------------------------------
    /// <summary> 스킬 타입( 공격, 버프, 회복스킬 ) </summary>
    public readonly eSKILL_BASE_TYPE eSkillBaseType;
    /// <summary>데미지 스킬 범위타입 ( area, range, homingRange, chain, nontarget )</summary>
    public readonly eSKILL_RANGE_TYPE eRangeType;
    /// <summary> 타깃 타입(1~ )  </summary>
    public readonly eTARGET_TYPE eTagetType;
    /// <summary> 타깃2 타입 </summary>
    public readonly eTARGET_TYPE eTargetType_Exception;
    /// <summary> 타깃3 타입(몹 특수 스킬에서 처리) </summary>
    public readonly eTARGET_TYPE eTargetType_Exception2;
    /// <summary> 마법진 발판에 터치시 세팅하는 타겟타입 </summary>
    public readonly eTARGET_TYPE eIfTouchMagicZone_SetTargetType;
    /// <summary> 마법진 사이즈 </summary>
    public readonly float fMagicZoneSize;
    /// <summary> 실시간 범위에서 적을 찾는지 유무 </summary>
    public readonly bool bRealTimeTargetCheck;
    /// <summary> 타겟에 대한 부가 정보 흠 </summary>
    public readonly int iTargetInfoValue;
    /// <summary> 마법진 사용형일때 넌타겟을 요구하는경우에 대체할 타겟정보 </summary>
    public readonly eTARGET_TYPE eMagicZoneIfNonTarget_SetTarget;
    /// <summary> 마법진 사용시 유효한대상이 있는지 체크여부 </summary>
    public readonly bool bCheckMagicZoneSkillTargets;
    /// <summary> 캐스팅 타임 </summary>
    public readonly float fCastTime;
    /// <summary> 쿨타임 </summary>
    public readonly float fCoolTime;
    /// <summary> 스킬 타입  </summary>
    public readonly eSKILL_USE_TYPE eUseType;
    /// <summary> 팀 타겟 타입. 체인 이거나 지정한 스킬 범위가 자동으로 잡히지 않을 경우 필요(Cur_Team = FALSE, Enemy_Team = TRUE) </summary>
    public readonly int iTeamTargetType;
    /// <summary> 어떤 캐릭터 타겟 타입에 대한 판별(TargetCharType_MainType - TargetCharType_SubType) </summary>
    public readonly Info_Char.CharCardType TargetCharType;
    /// <summary> 유지형 스킬 유무(0 없음) </summary>
    public readonly bool bCharUseMaintainSkill;

    // --------------------------------------------------------------------
    // SKill #2 필드
    // --------------------------------------------------------------------
    /// <summary> 직선형 스킬 처리용, 직선형 스킬에서 호출될 스킬 ID  </summary>
    public readonly int iStraightSkillID;
    /// <summary> 직선형 스킬이 호출되는 지연시간 </summary>
    public readonly float fStraightSkillCallDelayTime;
    /// <summary> 직선형 스킬이 정해진 위치로 토스 해주는 타입 </summary>
    public readonly bool bStraightSkillTargetToss;
    /// <summary> 직선형 스킬이 정해진 위치에서 생성될때의 타입 (0: 호출된 스킬의 위치, 1: 현재 스킬 오브젝트 지점에서 생성) </summary>
    public readonly int iStraightSkillTossType;
    /// <summary> true = 스킬 지속시간이 있고 호출되는 스킬 지속시간 실시간 갱신도 안함 false = 스킬 지속시간 없고 호출될 스킬 지속시간이 실시간 갱신함 </summary>
    public readonly bool bMustNotStraightSkillDestroyTime;
    /// <summary> 직선형 스킬 차징 적용여부 </summary>
    public readonly bool bStraightSkillChargeApply;
    /// <summary> 직선형 스킬의 모션효과 적용</summary>
    public readonly bool bStraightSkillMotionApply;
    /// <summary> 직선형 스킬의 차지 타임만큼 데미지 증가 적용 </summary>
    public readonly bool bStraightSkillChargeDamage;
    /// <summary> 직선형 스킬의 1레벨당 차지펑션 간격 </summary>
    public readonly float fStraightSkillCharge_1LevelPerSecond;
    /// <summary> 직선형 스킬의 차지펑션 MAX 타임 </summary>
    public readonly float fStraightSkillCharge_MaxTimeSecond;
    /// <summary> 직선형 시전 캐릭 사망시 방향 진행 중지 </summary>
    public readonly bool bStraightSkill_IFCastCharDead_NotStraight;
    /// <summary> 타깃 정보 인덱스 </summary>
    public readonly int iTargetInfoTable_Index;
    /// <summary> 오오오러 타깃 정보 자신:타겟 </summary>
    public readonly int iAuraBuff_TargetInfoTable_Index;
    /// <summary> 오오오러 타깃 정보 상대 </summary>
    public readonly int iAuraBuff_Enemy_TargetInfoTable_Index;
    /// <summary> 논 타겟일때만 사용 </summary>
    public readonly int iNonTargetTable_Index;
    /// <summary> 장판 정보 인덱스 </summary>
    public readonly int iAreaTable_Index;
    /// <summary> 방향성 스킬(방향에 따른 Skill_Area Table값 자동 매칭 : 현재는 상하좌우로만 체크, 추후 마우스 위치에 따라 8방 체크하게 하여 값 자동 매칭) </summary>
    public bool bAreaDirectionSkill = false;
    /// <summary> 버프 정보 인덱스 </summary>
    public readonly int iBuffTable_Index;
    /// <summary> 오오오러 버프 인덱스 </summary>
    public readonly int iAuraBuffTable_Index;
    /// <summary> 트리거 정보 인덱스 </summary>
    public readonly int iTriggerTable_Index;
    /// <summary> 넌타겟에 트리거 발동 스킬 ID </summary>
    public readonly int iSetTriggerUseSkillPID;
    /// <summary> 의미있는 용도로 쓸지 의문 </summary>
    public readonly int iObjectSkillTable_Index;
    /// <summary> 체인 정보 인덱스 </summary>
    public readonly int iChainTable_Index;
    /// <summary> 베지자 곡선 (Bezier_Table.xls) </summary>
    public readonly int iBezierTable_Index;
    /// <summary> 회복 정보 인덱스 </summary>
    public readonly int iHealingTable_Index;
    /// <summary> 사용 X(백업본에 넣어놨다가 스킬에 맞춰 입력) - 현재 데미지 스킬만 하는중임 발동스킬 ( 해당 데미지가 발생시에 실행될 스킬아이디 ) </summary>
    public readonly bool bReActionSkill;
    /// <summary> 연관 스킬 생성 YES ( 스킬이펙트가 소멸되는 시점에 해당 스킬을 발동함 ) </summary>
    public readonly int iIFHitSkill_CreateSkill_ID;
    /// <summary> 연관 스킬 생성 YES ( 스킬을 자기자신에게 발동할지 않는지 체크 ) </summary>
    public readonly bool bIfSkillDestMyChar;
    /// <summary> 연관 발동 스킬 ID에 대해서 연관 발동 자동 계산 여부 ( 한명당 50% 감소 ) </summary>
    public readonly int iIFHitSkill_TossDamage;
    /// <summary> 공격시 처음의 타격에만 데미지를 계산할 경우 </summary>
    public readonly bool bDamageCalculateFromCastCharacter;


    // --------------------------------------------------------------------
    // SKill #3 필드
    // --------------------------------------------------------------------
    public readonly int iSelectSkill;
    public readonly bool bAddCharSelectSkill;
    /// <summary> 가디언스킬 리던지 범위(Max) </summary>
    public readonly float fGuardianSkill_Range;
    /// <summary> 카메라 셰이킹 설정 ( 0 ~ 5 까지의 값이 유효함 ) </summary>
    public readonly byte iCameraShake;
    /// <summary> 카메라 셰이킹 설정 시간 ( 터지는 부분에서 흔들리게 함 - 0 : 발동끝, 1 : 모션종료, 2 : 적 발견 직후 ) </summary>
    public readonly float fCameraShakeTime;

    // --------------------------------------------------------------------
    // SKill #4 필드
    // --------------------------------------------------------------------
    /// <summary> 데미지 발생 가능 여부 </summary>
    public readonly bool bDamage;
    public readonly CharColors.DAMAGE_COLOR eDamageColor;
    /// <summary> 데미지 스타일 - 물리 공격, 마법 공격, 고정 공격 </summary>
    public readonly eDAMAGE_STYLE eDamageStyle;
    /// <summary> 스킬 레벨 계산 스킬 데미지 </summary>
    public readonly float fSkillLevel_Damage;
    public readonly sValue sDamage;
    public readonly sValue sMagicDamage;
    /// <summary> 특정 대상에 대한 데미지 퍼센트 10000이면 100% </summary>
    public readonly float fSubTargetDamagePercent;
    /// <summary> 동일 타겟에 대해 데미지를 발동할 히트 수 </summary>
    public readonly int iDamageCount;
    //----------------------------------
    /// <summary> 데미지 체크 (히트수 1이상 스킬용), 관통/빙산/체인/범위로 다수의 히트를 처리할때 유효한 히트 시간을 체크하여 데미지에 적용 (0.3 ~ 이하면 적용안함)  </summary>
    public readonly float fDamageCheckDelayTime;
    /// <summary> 논타겟 유지시간 (이 시간에 호밍 발동 안함), 공중에서 시간차 두고 지상 우클했을때 발동 방식에 사용 </summary>
    public readonly float fNonHomingTime;
    /// <summary> 논타겟 옵션 0:지상, 1:공중  </summary>
    public readonly byte byNonHomingTimeOption;
    //----------------------------------
    /// <summary> 데미지 발생시간 ( 캐스팅이 완료되고 바로 데미지 발생시 0 ) </summary>
    public readonly float fDamageDelay;

    // --------------------------------------------------------------------
    /// <summary> 최소 공격 범위 </summary>
    public readonly ushort nRangeMin;
    /// <summary> 최대 공격 범위 </summary>
    public readonly ushort nRangeMax = UInt16.MaxValue;
    /// <summary> 캐릭터 이벤트로 발동할 스킬 ID(캐릭터 코드로 이미 체킹하기때문에 불필요하나 추후 필요할 수 있어 일단 만듬 가끔 체크 필요 - 20140725) </summary>
    public readonly int iCharAniEventUseSkillPID;


    // --------------------------------------------------
    // 아래는 AnimaData.cs 에 스킬 툴 상에서 만들어진 데이터 변수 입니다.
    /// <summary> 추가 단위 에리어면 해당 테이블 데이터</summary>
    [NonSerialized]
    public GameObject goAreaTableData = null;
    [NonSerialized]
    public GameObject goBezierTableData = null;
    [NonSerialized]
    public GameObject goChainTableData = null;
    [NonSerialized]
    public GameObject goNonTargetTableData = null;
    [NonSerialized]
    public GameObject goObjectSkillTableData = null;
    [NonSerialized]
    public GameObject goSkillActionTableData = null;

    [NonSerialized]
    private SkillTable_Data STA_Data = null;
    public readonly int CastEfxPID;
    public readonly bool bCastEffectUpdatePosition;
    [NonSerialized]
    Master_SkillEffect _castEfx = null;

    public readonly int SkillEfxPID;
    [NonSerialized]
    Master_SkillEffect _skillEfx = null;

    public readonly int HitEfxPID;
    public readonly bool bHitEffectUpdatePosition;
    [NonSerialized]
    Master_SkillEffect _hitEfx = null;

    public readonly int RemoteEfxPID;
    [NonSerialized]
    Master_SkillEffect _remoteEfx = null;
    /// <summary> 단위 스킬면 스킬 단위 연출에 끝부분에, 단계별 스킬 연출(AreaTable)의 스킬 종료후 회전(남은 시간동안 유지) 값 입니다 </summary>
    public Info_Skill.eRemoteAngleType eUpdateAngleRemoteType;

    // --------------------------------------------------
    /// <summary> 단계별 스킬(AreaTable) 인덱스 </summary>
    public readonly int iRemoteIndex;
    public readonly float fRemoteSpeed;

    /// <summary> 데미지가 주변에 줄지 송출되는지 범위(0: 타게팅에 한해서 데미지 발생, 1이상: 지정한 거리의 다른 대상에게도 데미지 발생) </summary>
    public readonly int nSplashRange;

    // --------------------------------------------------------------------
    /// <summary> 돌진형 스킬 </summary>
    public readonly bool bDashSkill;
    /// <summary> 돌진형 스킬 속도 </summary>
    public readonly float fDashSpeed;

    // --------------------------------------------------
    /// <summary> 소환 카드 정보 인덱스 </summary>
    public readonly int iSummon_Card_Index;
    /// <summary> 소환 카드 중복될 경우 옵션. 0:중복 허용 1:중복 체크. 기존 몬스터 유지 2:중복 체크. 기존 몬스터 파괴 없이 소환 처리 함 </summary>    
    public readonly eSummonDuplicateOption eSummonDupOption;
    /// <summary> 소환 스킬 옵션 0:없음. 1:반응무기 중심 소환, 2: 캐스팅 캐릭터 중심 소환  </summary>
    public readonly eSUMMON_OPTION eSummonOption;
    public readonly float fSummonRelativePositionX;
    public readonly float fSummonRelativePositionY;
    public readonly int iSummon_Card_Level;
    public readonly int iSummon_Card_Attack;
    public readonly int iSummon_Card_HP;
    public readonly float fSummon_Card_CreatorHP_Persent;
    public readonly int iSummon_Card_Count;
    /// <summary> 진행 스킬 틱시간 - 종료 시점 타임 </summary>
    public readonly int iSkillTickTime;
    /// <summary> 진행 스킬 종료 시간 - 종료 시 처리(iSkillTickTime 갯수만큼 반복됨 - 캐릭터가 없어지기 직전)  </summary>
    public readonly int iSkillEndTime;
    /// <summary> 팀 아군 전부에게 색상 Color.white </summary>
    public readonly float fSummon_MainColor;
    /// <summary> 액티브는 무시하고 배틀도 무주 </summary>
    public readonly bool bSummon_DontUseActiveSkill;
    /// <summary> 소환 캐릭 생존 시간 </summary>
    public readonly float fSummon_LifeTime;
    /// <summary> 소환캐릭 죽을때 발생되는 스킬 ID </summary>
    public readonly int iSummon_End_CallSkillID;
    //----------------------------------
    /// <summary> 죽을 때 지연되는 시간 </summary>
    public readonly float fSummon_DelayedDestroyTime;
    // --------------------------------------------------
    /// <summary> 재생 가능 비율 </summary>
    public readonly float fRegen_Percent;
    /// <summary> 재생 캐릭터 PID </summary>
    public readonly int iRegen_CharPID;
    /// <summary> 재생 지연 타임 </summary>
    public readonly float fRegen_DelayTime;
    /// <summary> 재생 최대 개수 </summary>
    public readonly int iRegen_MaxCount;
    /// <summary> 재생 만드는 비율 </summary>
    public readonly int iRegen_Attack;
    /// <summary> 재생 만드는 HP 퍼센트 </summary>
    public readonly float fRegen_HP_Percent;
    /// <summary> 재생 만드는 HP 고정치 </summary>
    public readonly int iRegen_HP;

    // --------------------------------------------------------------------
    // SKill #5 필드
    // --------------------------------------------------------------------
    /// <summary> 추가 스킬(★현재 수기입력 후 업글 필요( SkillManager.cs 에서 기본 파일 로드를 2중화 할 것 )) </summary>
    public readonly int[] ETC_iAddSkill_Index;
    /// <summary> 생성되는 Object Setting </summary>
    public readonly int iHomingAttackPattern;
    public readonly int iHomingValue;
    /// <summary> 다중 공격 타격 시간 (타격 데미지를 줄때마다 다른 적에게도 데미지 발생을 확인할 수 있는 시간 / 0.3 이하는 체크 안 함) </summary>
    public readonly float fMultiHitDamageTime;
    /// <summary> 이펙트 자동 소멸(충돌한 대상에 대해 오브젝트, 이펙트 소멸체크, 0 : 모두 바로 소멸, 17 : 타격이펙트는 1.7초 후에 소멸 (10 단위를 체크) </summary>
    public readonly float fEffectReleaseDelayTime;
    /// <summary> 히트 이펙트 개수 </summary>
    public readonly int iAttackEffect_Count;
    /// <summary> 발사 스킬 오브젝트 다회발동 가능여부 </summary>
    public readonly bool bMultiUseSkillObject;
    /// <summary> 발사 스킬 오브젝트에서 단발성 발동 스킬을 각 개당 1발씩 발동할지 유무( 레이저인 경우는, 해당 틱마다, RESetTargetCon = FALSE 아닌 경우는 RESetTargetCon = TRUE 까지 기다린 다음 발동 ) </summary>
    public readonly bool bMultiUseOnceObject;
    /// <summary> 시전자에게 버프효과 있음? </summary>
    public readonly int iCastCharAddBuff;
    // --------------------------------------------------
    /// <summary> 프리팹의 랜덤 사이즈 변경에 대한 최소지정을 해주는 배율값 </summary>
    public readonly float fMinimumRateRandomSize;
    /// <summary> 추가 마나 코스트 (소모 수치) </summary>
    public readonly int iAdd_ManaCost;
    /// <summary> 메탈 체인 스타일  </summary>
    public readonly int iMetalChain_Style;

    // --------------------------------------------------

    /// <summary> 실드 형태 (0~2) </summary>
    public readonly int iShieldType;
    /// <summary> 방어행렬 피통 (750/1가능/0없음) </summary>
    public readonly int iDefensiveMatrixHP;
    /// <summary> 방어행렬 스킬레벨업 효과 </summary>
    public readonly sValue sShield_SkillLevel_Value;
    /// <summary> 방어행렬 실프이펙트 체크 ( 지연되는 종료 시간 ) </summary>
    public readonly float fDefensiveMatrix_EndTime;
    /// <summary> 방어행렬 데미지 스킬 레벨 체크 (getSkillLevel_Damage * skillLevel) </summary>
    public readonly int iDefensiveMatrix_SkillLevel;
    /// <summary> 방어행렬 데미지 흡수량 체크 YES </summary>
    public readonly bool bDefensiveMatrix_DamageAbsorb;
    /// <summary> 방어행렬이 깨질때 발생되는 스킬 ID </summary>
    public readonly int iDefensiveMatrixDestroy_CallSkillID;

    // --------------------------------------------------
    /// <summary> 스킬을 사용해서 마나를 추가하거나 소모하는 가용치 </summary>
    public readonly byte byCostOptionNextUse_plus;
    /// <summary> 스킬을 사용해서 마나소모를 감소시키는 가용치 </summary>
    public readonly float fCostOptionNextUser_Percent;
    /// <summary> 마나 소모를 적용 할 수 있는 카드타입의 카드수 </summary>
    public readonly byte byCostOptionBenefitCount;
    /// <summary> 마나 소모에 적용할 분류 컨디션 체킹 (0 배틀크라이, 1 가드, 2 배틀크라이 + 가드 체킹, 3 일반스킬, 4 배틀크라이 + 가드 + 일반 스킬 체킹, 5 소환체, 6 가드 + 일반 스킬 체킹 )</summary>
    public readonly ManaCostOption.eManaCostApplyType eCostOptionBenefitType;
    /// <summary> 가용 타입 카드 타입 </summary>
    public readonly Info_Char.CharCardType CostOptionBenefitCardType;

    // --------------------------------------------------
    /// <summary> 처형스킬 HP 비율(50이면 50%) </summary>
    public readonly float fLastAttack_HP_Rate;
    /// <summary> 처형스킬 DAMAGE 비율(40이면 40%) </summary>
    public readonly float fLastAttack_Damage_Rate;
    /// <summary> 1/10 확률 추가 공격(20이면 20%) </summary>
    public readonly float fRandomAttack_Rate;
    /// <summary> 스킬로 인한 회복 타입 - 흡혈스킬</summary>
    public readonly bool bLifeDrainSkill;
    /// <summary> 입힌 데미지에 % 단위로 스킬 힐</summary>
    public readonly float fHPDamageValueRate;
    /// <summary>  회복 데미지 계산을 스킬 레벨에 따라 심는다. </summary>
    public readonly float fHPDamageValue_SkillLevel;

    // --------------------------------------------------
    /// <summary> 배틀크라이 본인일 경우 일어나는 고유성 패턴(해당 번호의 스킬은 사용하지 않고 해당 스킬 효과에 잠시 심어준다. (어둠의빛 횃불 버프) </summary>
    public readonly int iUseNotBattleCrySkill;
    /// <summary> 넉백에 필요한 데이터 수치 </summary>
    public readonly int iDamageKnockBack;
    public readonly int iDeadKnockBack;
    /// <summary> 모두 까지 강제로 처형 필요한 플래그 (0 사용 안함 1 사용함) </summary>
    public readonly bool bWideAreaFlag;

    // --------------------------------------------------
    /// <summary> 본인에게 적용되는 스킬 사용, 타격시 충전 게이지 수치 </summary>
    public readonly int iSkillAddGauge;
    /// <summary> 타겟에게 적용되는 스킬 사용, 타격시 충전 게이지 수치 </summary>
    public readonly int iTarget_SkillAddGauge;
    /// <summary> 스킬 사용에 필요한 게이지 </summary>
    public readonly int iSkillNeedUseGauge;
    /// <summary> 툴팁 설명문(전투용 스킬) </summary>
    public readonly string strBattleCryDesc;
    /// <summary> 어빌리티 플래그(0 사용안함) </summary>
    public readonly int iAbilitySkillPID;
    /// <summary> 어빌리티 이펙트 표현 유무(0 표현안함) </summary>
    public readonly bool bAbilityEffectShow;
    /// <summary> 어빌리티 슬롯에서의 툴팁 텍스트 </summary>
    public readonly string strAbilityText;
    // --------------------------------------------------
    /// <summary> 툴팁 설명문(스펠병할때 툴팁에 추가 표시 */
    public readonly string strSepllSkillDesc;
    /// <summary> 해당 타겟이 죽을경우 생성된 스킬 오브젝트 죽음 처리(현 : 메테오에서만 사용) */
    public readonly bool bIfTargetDead_DestroySkillObject;
    /// <summary> 넌타겟 스킬 오브젝트 Update에서 아무 연산도 하지 않는 시간 ( Update지연 필요한 경우 사용하면 됨 (잡몹찾기 제외) - 인게임await타입 ) */
    public readonly float fDisableSkillBaseScriptTime;



    // ===================================================================================
    public Master_Skill()
    {
        iPID = 0;
        strName = string.Empty;
        strDesc = string.Empty;
        strIconName = string.Empty;
        eMotionName = SpriteAniName.E_TYPE.Unknown;
        strSkillData_PrefebName = string.Empty;

        eSkillBaseType = eSKILL_BASE_TYPE.SKILL_NONE;
        eRangeType = eSKILL_RANGE_TYPE.NONTARGET;
        eTagetType = Info_Skill.eTARGET_TYPE.NONE;
        eTargetType_Exception = Info_Skill.eTARGET_TYPE.NONE;
        eTargetType_Exception2 = Info_Skill.eTARGET_TYPE.NONE;
        eIfTouchMagicZone_SetTargetType = Info_Skill.eTARGET_TYPE.NONE;
        fMagicZoneSize = 1f;
        bRealTimeTargetCheck = false;
        iTargetInfoValue = 0;
        eMagicZoneIfNonTarget_SetTarget = Info_Skill.eTARGET_TYPE.NONE;
        bCheckMagicZoneSkillTargets = false;
        fCastTime = 0f;
        fCoolTime = 0;
        eUseType = eSKILL_USE_TYPE.NONE;
        iTeamTargetType = -1;
        TargetCharType = new Info_Char.CharCardType();
        bCharUseMaintainSkill = false;

        iStraightSkillID = 0;
        fStraightSkillCallDelayTime = 0f;
        bStraightSkillTargetToss = false;
        iStraightSkillTossType = (int)eSkill_Straight_TossType.NONE;
        bMustNotStraightSkillDestroyTime = false;
        bStraightSkillChargeApply = false;
        bStraightSkillMotionApply = false;
        bStraightSkillChargeDamage = false;
        fStraightSkillCharge_1LevelPerSecond = 0f;
        fStraightSkillCharge_MaxTimeSecond = 0f;
        bStraightSkill_IFCastCharDead_NotStraight = false;

        iTargetInfoTable_Index = 0;
        iAuraBuff_TargetInfoTable_Index = 0;
        iAuraBuff_Enemy_TargetInfoTable_Index = 0;
        iNonTargetTable_Index = 0;
        iAreaTable_Index = 0;
        bAreaDirectionSkill = false;
        iBuffTable_Index = 0;
        iAuraBuffTable_Index = 0;
        iTriggerTable_Index = 0;
        iObjectSkillTable_Index = 0;
        iChainTable_Index = 0;
        iBezierTable_Index = 0;
        iHealingTable_Index = 0;
        bReActionSkill = false;
        iIFHitSkill_CreateSkill_ID = 0;
        bIfSkillDestMyChar = false;
        iIFHitSkill_TossDamage = 0;
        bDamageCalculateFromCastCharacter = false;

        iSelectSkill = 0;
        bAddCharSelectSkill = false;
        fGuardianSkill_Range = 0;
        iCameraShake = 0;
        fCameraShakeTime = 0f;

        bDamage = false;
        eDamageColor = CharColors.DAMAGE_COLOR.NONE;
        eDamageStyle = eDAMAGE_STYLE.PHYSIC;
        fSkillLevel_Damage = 0f;
        fSubTargetDamagePercent = 0;
        iDamageCount = 0;
        fDamageCheckDelayTime = 0f;
        fNonHomingTime = 0f;
        byNonHomingTimeOption = 0;
        fDamageDelay = 0f;

        nRangeMin = 0;
        nRangeMax = UInt16.MaxValue;
        iCharAniEventUseSkillPID = 0;

        iRemoteIndex = 0;
        fRemoteSpeed = 0;
        nSplashRange = 0;

        bDashSkill = false;
        fDashSpeed = 0.0f;

        iSummon_Card_Index = 0;
        eSummonDupOption = eSummonDuplicateOption.NONE;
        eSummonOption = eSUMMON_OPTION.NONE;
        fSummonRelativePositionX = 0f;
        fSummonRelativePositionY = 0f;
        iSummon_Card_Level = 0;
        iSummon_Card_Attack = 0;
        iSummon_Card_HP = 0;
        fSummon_Card_CreatorHP_Persent = 0f;
        iSummon_Card_Count = 0;
        iSkillTickTime = 0;
        iSkillEndTime = 0;
        fSummon_MainColor = 0;
        bSummon_DontUseActiveSkill = false;
        fSummon_LifeTime = 0u;
        iSummon_End_CallSkillID = 0;
        fSummon_DelayedDestroyTime = 0;
        fRegen_Percent = 0;
        iRegen_CharPID = 0;
        fRegen_DelayTime = 0;
        iRegen_MaxCount = 0;
        iRegen_Attack = 0;
        fRegen_HP_Percent = 0;
        iRegen_HP = 0;

        ETC_iAddSkill_Index = new int[3] { 0, 0, 0 };
        iHomingAttackPattern = 0;
        iHomingValue = 0;
        fMultiHitDamageTime = 0f;
        fEffectReleaseDelayTime = 0;
        iAttackEffect_Count = 0;
        bMultiUseSkillObject = false;
        bMultiUseOnceObject = false;

        iCastCharAddBuff = 0;

        fMinimumRateRandomSize = 0f;
        iAdd_ManaCost = 0;
        iMetalChain_Style = 0;

        iShieldType = 0;
        iDefensiveMatrixHP = 0;
        fDefensiveMatrix_EndTime = 0f;
        iDefensiveMatrix_SkillLevel = 0;
        bDefensiveMatrix_DamageAbsorb = false;
        iDefensiveMatrixDestroy_CallSkillID = 0;

        byCostOptionNextUse_plus = 0;
        fCostOptionNextUser_Percent = 0.0f;
        byCostOptionBenefitCount = 0;
        eCostOptionBenefitType = ManaCostOption.eManaCostApplyType.BATTLECRY;
        CostOptionBenefitCardType = new Info_Char.CharCardType();

        fLastAttack_HP_Rate = 0;
        fLastAttack_Damage_Rate = 0;
        fRandomAttack_Rate = 0;
        bLifeDrainSkill = false;
        fHPDamageValueRate = 0f;
        fHPDamageValue_SkillLevel = 0f;

        iUseNotBattleCrySkill = 0;
        iDamageKnockBack = 0;       // 넉백 

        // 보스기 위한 값.
        iDeadKnockBack = 0;         // 죽음에 이항 스파이럴 값
        bWideAreaFlag = false;        // 전체 공격 플래그.
        iSkillAddGauge = 0;
        iTarget_SkillAddGauge = 0;
        iSkillNeedUseGauge = 0;

        strBattleCryDesc = string.Empty;

        // Ability
        iAbilitySkillPID = 0;
        bAbilityEffectShow = false;
        strAbilityText = string.Empty;

        strSepllSkillDesc = string.Empty;
        bIfTargetDead_DestroySkillObject = false;

        fDisableSkillBaseScriptTime = 0;

    }

    public SkillTable_Data PreloadEfx()
    {
        // STA_Data is loaded only once, until NotifyInGameFinished clears it. Prefab effects are
        // applied first, and the PID-based lookups below fill only the slots still null.
        if (STA_Data == null)
        {
            STA_Data = MonoSingleton<SkillManager>.instance.GetSTA(strSkillData_PrefebName);
            if (STA_Data != null)
			{
				makeValidSkillEffect(STA_Data._CastEffectPrefab_, ref _castEfx);
				makeValidSkillEffect(STA_Data._HitEffectPrefab_, ref _hitEfx);
                // The skill effect prefab goes into _skillEfx for area range types and into
                // _remoteEfx for all others. This matches GetRangeSkillType.
                if (GetRangeSkillType() == Skill_Base.eSKILL_EFFECTS.SKILL_EFFECT) {
                    makeValidSkillEffect(STA_Data._SkillEffectPrefab_, ref _skillEfx);
                } else {
                    makeValidSkillEffect(STA_Data._SkillEffectPrefab_, ref _remoteEfx);
                }

			    goAreaTableData = STA_Data._goAreaTableData_;
			    goBezierTableData = STA_Data._goBezierTableData_;
			    goNonTargetTableData = STA_Data._goNonTargetTableData_;
			    goObjectSkillTableData = STA_Data._goObjectSkillTableData_;
			    goSkillActionTableData = STA_Data._goSkillActionTableData_;
            }

            makeValidSkillEffect(CastEfxPID, ref _castEfx);
            makeValidSkillEffect(SkillEfxPID, ref _skillEfx);
            makeValidSkillEffect(HitEfxPID, ref _hitEfx);
            makeValidSkillEffect(RemoteEfxPID, ref _remoteEfx);
        }
        return STA_Data;
    }

    public Master_SkillEffect CastEfx
    {
        get { return _castEfx; }
    }
    public EffectManager.ORDERTYPE eCastEffectPos
    {
        get { return getEffectOrder(_castEfx); }
    }
    public Vector3ex vCastEffectPos
    {
        get { return getEffectPos(_castEfx); }
    }
    public float fCastEffect3D_DestoryTime
    {
        get { return getEffect3dDestroyTime(_castEfx); }
    }
    public float fCastEffectScale
    {
        get { return getEffectScale(_castEfx); }
    }
    public GameObject LoadCastEffect()
    {
        return getEffectGameObject(_castEfx);
    }

    public Master_SkillEffect SkillEfx
    {
        get { return _skillEfx; }
    }
    /// <summary> 기본 스킬 연출 ( AreaTable의 updateTime 마다 이펙트가 생성됨 ) </summary>
    public string strSkillEffect
    {
        get { return getEffectPrefabName(_skillEfx); }
    }
    public EffectManager.ORDERTYPE eSkillEffectPos
    {
        get { return getEffectOrder(_skillEfx); }
    }
    /// <summary>원화 아트처리 이펙트의 경우, 왼쪽으로 진행할 경우 좌우 반전 되는 파티클이 있음 (대표적으로 fire3)</summary>
    public bool bSkillEffect_ParticleDirection
    {
        get { return getEffectParticleDirection(_skillEfx); }
    }
    public float fSkillEffect3D_DestoryTime
    {
        get { return getEffect3dDestroyTime(_skillEfx); }
    }
    public float fSkillEffectScale
    {
        get { return getEffectScale(_skillEfx); }
    }
    public Vector3ex vSkillEffectPos
    {
        get { return getEffectPos(_skillEfx); }
    }
    public GameObject goSkillEffect
    {
        get { return getEffectGameObject(_skillEfx); }
    }
    public GameObject LoadSkillEffect(Info_Skill.Master_Skill calledSkillInfo, int skillCount)
    {
        if (_skillEfx == null) return null;

        GameObject goRetEfx = null;
        // When charge levels are set, the effect name is the prefab path followed by the charge
        // level number. The plain cached effect is not used.
        if (fStraightSkillCharge_1LevelPerSecond > 0f)
        {
            if (calledSkillInfo != null)
            {
                string efxName = string.Format("{0}{1}", _skillEfx.strPrefabPath, skillCount);
                goRetEfx = MonoSingleton<SkillManager>.instance.GetEffectPrefab(efxName, false);
            }
        }
        else 
        {
            goRetEfx = _skillEfx.LoadEffectGameObject(false);
        }
        return goRetEfx;
    }
    public GameObject LoadSkillEffect(Weapon straightWeapon)
    {
        Master_SkillEffect skillEfx = SkillEfx;
        if (skillEfx == null) { return null; }

        GameObject goRetEfx = null;
        if (fStraightSkillCharge_1LevelPerSecond > 0f)
        {
            if (straightWeapon != null)
            {
                // The charge level is the charge time divided by the seconds per level, rounded
                // up. Example: 1.2s charge at 0.5s per level gives Ceil(2.4) = 3.
                string efxName = string.Format("{0}{1}", skillEfx.strPrefabPath, Mathf.Ceil(straightWeapon._fSkillChargeTime_ / fStraightSkillCharge_1LevelPerSecond).ToString());
                goRetEfx = MonoSingleton<SkillManager>.instance.GetEffectPrefab(efxName, false);
            }
            else {
                Debug.LogWarning("straightWeapon is Not found.");
            }
        }
        else 
        {
            goRetEfx = skillEfx.LoadEffectGameObject(false);
        }
        return goRetEfx;
    }
    /// <summary> 원화적 표현을 위해 지형의 진행 방향에 따라 왼쪽에 있는 이펙트를 출력 </summary>
    public GameObject LoadSkillEffectForLeftDir()
    {
        return getEffectGameObject(_skillEfx, true);
    }

    public Master_SkillEffect HitEfx
    {
        get { return _hitEfx; }
    }
    /// <summary> 적 타격시 타격 대상에 표현될 이펙트 </summary>
    public string strHitEffect
    {
        get { return getEffectPrefabName(_hitEfx); }
    }
    public EffectManager.ORDERTYPE eHitEffectPos
    {
        get { return getEffectOrder(_hitEfx); }
    }
    public Vector3ex vHitEffectPos
    {
        get { return getEffectPos(_hitEfx); }
    }
    public float fHitEffect3D_DestoryTime
    {
        get { return getEffect3dDestroyTime(_hitEfx); }
    }
    public float fHitEffectScale
    {
        get { return getEffectScale(_hitEfx); }
    }
    public GameObject goHitEffect
    {
        get { return LoadHitEffect(); }
    }
    public GameObject LoadHitEffect()
    {
        return getEffectGameObject(_hitEfx);
    }

    public Master_SkillEffect RemoteEfx
    {
        get { return _remoteEfx; }
    }
    public string strRemoteEffect
    {
        get { return getEffectPrefabName(_remoteEfx); }
    }
    /// <summary>원화 아트처리 이펙트의 경우, 왼쪽으로 진행할 경우 좌우 반전 되는 파티클이 있음 (대표적으로 fire3)</summary>
    public bool bRemoteEffect_ParticleDirection
    {
        get { return getEffectParticleDirection(_remoteEfx); }
    }
    public EffectManager.ORDERTYPE eRemoteEffectPos
    {
        get { return getEffectOrder(_remoteEfx); }
    }
    public Vector3ex vRemoteEffectPos
    {
        get { return getEffectPos(_remoteEfx); }
    }
    public float fRemoteEffect3D_DestoryTime
    {
        get { return getEffect3dDestroyTime(_remoteEfx); }
    }
    public float fRemoteEffectScale
    {
        get { return getEffectScale(_remoteEfx); }
    }
        public GameObject goRemoteEffect
    {
        get { return LoadRemoteEffect(); }
    }
    public GameObject LoadRemoteEffect()
    {
        return getEffectGameObject(_remoteEfx);
    }

    public bool isBattleCrySkill
    {
        get { return (eUseType == eSKILL_USE_TYPE.BATTLE_CRY) ? true : false; }
    }



    /// <summary>
    /// Only AREA and AREA_TARGET_ALL use the in-place skill effect. Every other range type,
    /// including ones not listed, uses the remote effect.
    /// </summary>
    public Skill_Base.eSKILL_EFFECTS GetRangeSkillType()
    {
        switch (eRangeType)
        {
            case eSKILL_RANGE_TYPE.AREA:
            case eSKILL_RANGE_TYPE.AREA_TARGET_ALL:
                return Skill_Base.eSKILL_EFFECTS.SKILL_EFFECT;
            case eSKILL_RANGE_TYPE.RANGE:
            case eSKILL_RANGE_TYPE.HOMING_RANGE:
            case eSKILL_RANGE_TYPE.CHAIN:
            case eSKILL_RANGE_TYPE.NONTARGET:
            case eSKILL_RANGE_TYPE.RANGE_METAL_CHAIN:
            case eSKILL_RANGE_TYPE.NONTARGET_LASER:
            case eSKILL_RANGE_TYPE.RANGE_NON_HOMING:
            case eSKILL_RANGE_TYPE.RANGE_TARGET_ALL:
            case eSKILL_RANGE_TYPE.RANGE_2:
            case eSKILL_RANGE_TYPE.RANGE_BEZIER:
                return Skill_Base.eSKILL_EFFECTS.REMOTE_EFFECT;
        }
        return Skill_Base.eSKILL_EFFECTS.REMOTE_EFFECT;
    }

    public bool IsCreateHitEffectOnce()
    {
        // A single hit effect is used only for non-area skills with one attack effect and no
        // splash.
        if (iAttackEffect_Count == 1 && eRangeType != Info_Skill.eSKILL_RANGE_TYPE.AREA &&
                eRangeType != Info_Skill.eSKILL_RANGE_TYPE.AREA_TARGET_ALL && nSplashRange == 0)
        {
            return true;
        }
        return false;
    }

    public bool IsNeedTargetSetSortOrder()
    {
        // 스킬 시스템이 변경 되어야 이 분기는 완전히 사라질 것으로 보임.
        return !(
                    eRangeType == eSKILL_RANGE_TYPE.AREA ||
                    eRangeType == eSKILL_RANGE_TYPE.NONTARGET ||
                    eRangeType == eSKILL_RANGE_TYPE.AREA_TARGET_ALL
                );
    }

    public string GetSkillName()
    {
        return MonoSingleton<Info_Manager>.instance.String.GetString(strName);
    }
    public string GetSkillDesc()
    {
        return MonoSingleton<Info_Manager>.instance.String.GetString(strDesc);
    }
    public string GetBattleCryDesc()
    {
        return MonoSingleton<Info_Manager>.instance.String.GetString(strBattleCryDesc);
    }
    public string GetSpellSkillDesc()
    {
        return MonoSingleton<Info_Manager>.instance.String.GetString(strSepllSkillDesc);
    }

    /// <summary> 스킬 데미지 계산 ( 캐릭터 착용 장비 등 통합 수치인 fPhysicAttack, fMagicAttack 을 매개변수로 가짐 ) </summary>
    public int CalcSkillAttackInt32(Char charInfo)
    {
        return CalcSkillAttackInt32(charInfo.GetAttack(), charInfo.Get_MagicAttack());
    }
    public int CalcSkillAttackInt32(int iPhysicAttack, int iMagicAttack)
    {
        // Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
        return Convert.ToInt32( CalcSkillAttack(iPhysicAttack, iMagicAttack) );
    }

    /// <summary>
    /// Damage = physic * per + plus, plus magic * per + plus. Example: 100 physic at 1.5 with +10,
    /// and 50 magic at 0 with 0, gives 160.
    /// </summary>
    public float CalcSkillAttack(float fPhysicAttack, float fMagicAttack)
    {
        float physicValue = fPhysicAttack * sDamage.fValPer + sDamage.nValPlus;
        float magicValue = fMagicAttack * sMagicDamage.fValPer + sMagicDamage.nValPlus;
        return physicValue + magicValue;
    }
    public float CalcSkillLevelAttack(int skillLevel)
    {
        // Linear in level. Example: level 3 with fSkillLevel_Damage 12.5 gives 37.5, which rounds
        // to 38 in the Int32 version.
        return skillLevel * fSkillLevel_Damage;
    }
    public int CalcSkillLevelAttackInt32(int skillLevel)
    {
        return Convert.ToInt32(CalcSkillLevelAttack(skillLevel));
    }

    public int CalcSkillTotalAttackInt32(Char charInfo, int skillLevel)
    {
        // A null character adds nothing, so only the level damage is used.
        int charAtk = (charInfo == null) ? 0 : CalcSkillAttackInt32(charInfo);
        int lvAtk = CalcSkillLevelAttackInt32(skillLevel);
        return charAtk + lvAtk;
    }
    /// <summary> Shield Skill인지 체크 (iDefensiveMatrixHP > 0 shield HP 흡수값, iShieldType > 0 보호막) </summary>
    public bool IsShieldSkill()
    {
        // 실드 HP가 있거나 , 실드타입 > 0 있으면 방어막이다.
        if (this.iDefensiveMatrixHP > 0 || this.iShieldType > 0)
            return true;

        return false;
    }
    public bool IsLifeDrainSkill()
    {
        return this.bLifeDrainSkill;
    }

    /// <summary> 보스전 까지는 모두 타입의 스킬 종료 판발 필요 </summary>
    public bool IsWideAreaSkill()
    {
        return this.bWideAreaFlag;
    }

    public void NotifyInGameFinished()
    {
        goAreaTableData = null;
        goBezierTableData = null;
        goChainTableData = null;
        goNonTargetTableData = null;
        goObjectSkillTableData = null;
        goSkillActionTableData = null;

        STA_Data = null;
    }

    private void makeValidSkillEffect(GameObject goEfxBlock, ref Master_SkillEffect efxMaster)
    {
        Master_SkillEffect efx = Master_SkillEffect.Alloc(goEfxBlock);
        // A prefab with no EffectPrefabBlock leaves the current effect in place.
        if (efx != null) { efxMaster = efx; }
    }
    private void makeValidSkillEffect(int efxPID, ref Master_SkillEffect efxMaster)
    {
        // A PID lookup never overwrites an effect already set from the prefab, and PIDs of zero or
        // less are ignored.
        if (efxMaster == null && efxPID > 0)
        {
            MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillEffect(efxPID, out efxMaster);
        }
    }
    private string getEffectPrefabName(Master_SkillEffect efxMaster)
    {
        return (efxMaster == null) ? null : efxMaster.strPrefabName;
    }
    private EffectManager.ORDERTYPE getEffectOrder(Master_SkillEffect efxMaster)
    {
        return (efxMaster == null) ? EffectManager.ORDERTYPE.LOW_CENTER : efxMaster.eEffectOrder;
    }
    public Vector3ex getEffectPos(Master_SkillEffect efxMaster)
    {
        return (efxMaster == null) ? new Vector3ex() : efxMaster.vEffectPos;
    }
    public bool getEffectParticleDirection(Master_SkillEffect efxMaster)
    {
        return (efxMaster == null) ? false : efxMaster.bEffect_ParticleDirection;
    }
    public float getEffect3dDestroyTime(Master_SkillEffect efxMaster)
    {
        return (efxMaster == null) ? 0f : efxMaster.fEffect3D_DestoryTime;
    }
    public float getEffectScale(Master_SkillEffect efxMaster)
    {
        return (efxMaster == null) ? 0f : efxMaster.fEffectScale;
    }
    public GameObject getEffectGameObject(Master_SkillEffect efxMaster, bool bLeftDirEfx = false)
    {
        return (efxMaster == null) ? null : efxMaster.LoadEffectGameObject(bLeftDirEfx);
    }


    /// <summary>
    /// Float fields are added with Floor, so negative values round down. For example, -0.5 adds -1.
    /// Only the listed fields count toward the checksum.
    /// </summary>
    public int GetCheckSum()
    {
        int iRetVal = 0;

        iRetVal += iPID;   
        iRetVal += Convert.ToInt32(Math.Floor(fCoolTime)); 
        iRetVal += (int)eUseType; 
        iRetVal += iTeamTargetType;        
        iRetVal += TargetCharType.GetCheckSum();
        iRetVal += iStraightSkillID;        
        iRetVal += Convert.ToInt32(Math.Floor(fStraightSkillCallDelayTime)); 
        iRetVal += iTargetInfoTable_Index;
        iRetVal += iAuraBuff_TargetInfoTable_Index;
        iRetVal += iAuraBuff_Enemy_TargetInfoTable_Index;
        iRetVal += iBuffTable_Index;  
        iRetVal += iAuraBuffTable_Index;   
        iRetVal += iTriggerTable_Index;
        iRetVal += iObjectSkillTable_Index; 
        iRetVal += iHealingTable_Index; 
        iRetVal += Convert.ToInt32(bDamage); 
        iRetVal += (int)eDamageStyle; 
        iRetVal += Convert.ToInt32(Math.Floor(fSkillLevel_Damage));
        iRetVal += Convert.ToInt32(Math.Floor(sDamage.nValPlus));
        iRetVal += Convert.ToInt32(Math.Floor(sDamage.fValPer));
        iRetVal += Convert.ToInt32(Math.Floor(sMagicDamage.nValPlus));
        iRetVal += Convert.ToInt32(Math.Floor(sMagicDamage.fValPer));
        iRetVal += Convert.ToInt32(Math.Floor(fSubTargetDamagePercent));
        iRetVal += iDamageCount; 
        // nRangeMax defaults to 65535, so an unchanged record still adds that much to the sum.
        iRetVal += nRangeMin; 
        iRetVal += nRangeMax;
        iRetVal += iSummon_Card_Index;
        iRetVal += Convert.ToInt32(Math.Floor(fRegen_Percent));
        iRetVal += iDefensiveMatrixHP;
        iRetVal += Convert.ToInt32(Math.Floor(sShield_SkillLevel_Value.nValPlus));
        iRetVal += Convert.ToInt32(Math.Floor(sShield_SkillLevel_Value.fValPer));
        iRetVal += Convert.ToInt32(Math.Floor(fDefensiveMatrix_EndTime));
        iRetVal += Convert.ToInt32(bDefensiveMatrix_DamageAbsorb);
        iRetVal += Convert.ToInt32(Math.Floor(fLastAttack_HP_Rate));
        iRetVal += Convert.ToInt32(Math.Floor(fLastAttack_Damage_Rate));

        return iRetVal;
    }
}

[Serializable]
public class Master_SkillBuff
{
    public int nBuffNum;
    public string strBuffName;
    public string strToolTip;
    /// <summary> true 버프, false 디버프 </summary>
    public bool bBuff;
    public float fEndTime;
    public float fTickTime;
    public float fDebuff_Prob;
    public float fAddSkillLevel_EndTime;
    public float fAddSkillLevel_DebuffProb;
    /// <summary> 색상표기, 아이콘 (0~12) 0(미설정), 1(덩어리), 2(행동불가),3(행동제한), 4(시간/회복/시야), 5(이동), 6(공격), 7(중독), 8(주시), 9(낙인), 10(무력화) </summary>
    public byte iBuffType;
    public sValue[] sState;
    public int iBuff_Count;
    public sBuffValue[] sBuffInfo;
    public int iDebuff_Immunity;

    public int skillEndCycle;
    /// <summary> 추가 스킬 ID </summary>
    public List<int> listAddSkill_Index;
    public int iAdd_FlySkill;
    public int iAdd_FlyAttackSkill;

    public int iSomeBuffState;         // 버프 삭제시 상태효과 제거 O/X ( 1 제거 / 0 유지 ) (미사용)
    public int iSomeBuffValue;         // 대치 - 미사용
    public int iSomeBuffAdjust;        // 보정 - 미사용
    public float fHP_PhysicAttackProb;   // 흡혈 Prob, 현재 최대 최소값이 0 ~ 100 (미사용)
    public float fHP_MagicAttackProb;    // 실피 Prob, 현재 최대 최소값이 0 ~ 100 (미사용)
    public int iBuffStatus_Random_Apply;// 상태효과 랜덤 적용.
    public int iBuffDontControlState;   // 버프로 인한 캐릭터 조종처리 불가 상태
    public bool bCharClass_Apply;         // Char에게 버프나 디버프를 걸때 확인하는 flag
    public int iBuff_Overlap;          // 버프/디버프 중첩 O/X (0 중첩 안됌 / 1 중첩 됌)
    public int iBuff_Max_Overlap_Count;// 최대 중첩될수 있는 버프/디버프 수
    public int iKnockBack_Index;
    public int iFearSpeed;              // 버프에 의한 공포시 속도 배율 (0~100)
    public sValue sSkillLevel_AddStatus;      // 스킬 레벨당 추가 효과 종류

    public int iPhysicDamage_Immunity;      // 물리 데미지 무적 (1 무적 / 0 무적아님)
    public int iMagicDamage_Immunity;       // 마법 데미지 무적 (1 무적 / 0 무적아님)

    public sValue sAreaDamage_ChangeValue;
    public sValue sPhysicAttack_ChangeValue;
    public sValue sMagicAttack_ChangeValue;

    public sValue sPhysicDefense_ChangeValue;
    public sValue sMagicDefense_ChangeValue;
    public float fAdd_Avoid_Value;          // 회피 수치

    public int iDecrease_Buff_Flag; // 버프 - 적용시 상대방 버프/디버프 삭제 (1 지움 / 0 안지움)

    // 팀 전체에 상태효과를 주기위한 특수 버프인지 판별하는 변수
    public Info_Char.E_TRIBE               iSpecial_Buff_MainType;       // 특수버프 적용 캐릭터 메인 타입
    public Info_Char.E_JOB_CLASS               iSpecial_Buff_SubType;        // 특수버프 적용 캐릭터 서브 타입
    public float fSpecial_Buff_Status;      // 특수버프 적용 캐릭터 적용값

    // 캐릭터 레벨에 따른 버프 감소
    public int iCharacterLevel_UseFlag;      // 캐릭터 레벨에 따른 사용 확인 (1 사용 / 0 사용안함)
    public sValue sCharacterLevel_AddStatus;   // 레벨당 추가 효과 종류
    public int iCharacterLevel_Only_Number;  // ★코드 하드코딩 없이 돌리려고 적어둔 부분( 캐릭터 레벨에 따른 고유번호 부여 )

    /// <summary> 버프 적용 타임라인상 예외적인 상태처리(0 : 사용안함, 그외 번호는 코드에서 검색해야함.) </summary>
    public int iBuffStatus_Condition_Count;
    /// <summary> CastEffectPrefab의 Effect기반 준 프리팹 경로 </summary>
    public string strCastEffectName;
    /// <summary> 캐릭터 스프라이트의 Scale값을 변경하는 설정값 </summary>
    public float fChangeSpriteScale;
    /// <summary> SKill_Buff_Table 스킬의 버프가 디아스포라가 걸려있으면 발동 스킬을 정해줌 : 가우리 버프에 걸림(헬로윈 애니 스킬) </summary>
    public int iBuffEndEventValue;
    public int iBuffEndEvent_CallSkill_PID;
    /// <summary> 버프가 걸린 시간이 1초 넘어가면 스킬의 쿨타임 3개씩 초기화되야하는데 이를 체크해주는 부분(40보다 작으면 체크, 40보다 크면 초기화) - 빙하조각상용 </summary>
    public int iBuffCalledRealCount;

    /// <summary> 버프 시간을 변경해줄 종속 변경 데이터에 종류. ( 버프 시간을 변결할 데이터에는 iBuffTotalTimeModitySkillTable가 true로 지정되어 있어야 한다. ) </summary>
    public  eBuffTotalTimeModifyDest iBuffTotalTimeModitySkillTable;
    /// <summary> 버프에서 BuffEffectText화면을 숨김 옵션. ( 버프에서 발생하는 Desmoon데미지 숫자를 보여줌 )</summary>
    public bool bHideBuffEffectText;

    public Master_SkillBuff() { }

    public Master_SkillBuff Clone()
    {
        Master_SkillBuff newSkillBuff = new Master_SkillBuff();

        newSkillBuff.nBuffNum = nBuffNum;
        newSkillBuff.strBuffName = strBuffName;
        newSkillBuff.strToolTip = strToolTip;
        newSkillBuff.bBuff = bBuff;

        newSkillBuff.fEndTime = fEndTime;
        newSkillBuff.fTickTime = fTickTime;
        newSkillBuff.fAddSkillLevel_EndTime = fAddSkillLevel_EndTime;
        newSkillBuff.fAddSkillLevel_DebuffProb = fAddSkillLevel_DebuffProb;

        // The cloned sState is a new array of 24 default values. The source's sState contents are
        // not carried over.
        newSkillBuff.sState = new sValue[24];

        newSkillBuff.iBuffType = iBuffType;

        newSkillBuff.iDebuff_Immunity = iDebuff_Immunity;

        newSkillBuff.iBuff_Count = iBuff_Count;
        // sBuffInfo is sized from iBuff_Count, so the source's sBuffInfo must hold at least
        // iBuff_Count entries or the copy loop throws.
        newSkillBuff.sBuffInfo = new sBuffValue[iBuff_Count];
        for (int i = 0; i < iBuff_Count; i++)
        {
            newSkillBuff.sBuffInfo[i].iIndex = sBuffInfo[i].iIndex;
            newSkillBuff.sBuffInfo[i].sBuffStatus.nValPlus = sBuffInfo[i].sBuffStatus.nValPlus;
            newSkillBuff.sBuffInfo[i].sBuffStatus.fValPer = sBuffInfo[i].sBuffStatus.fValPer;
            newSkillBuff.sBuffInfo[i].sSkillLevel_AddStatus.nValPlus = sBuffInfo[i].sSkillLevel_AddStatus.nValPlus;
            newSkillBuff.sBuffInfo[i].sSkillLevel_AddStatus.fValPer = sBuffInfo[i].sSkillLevel_AddStatus.fValPer;
            newSkillBuff.sBuffInfo[i].fObject_Calc_Value = sBuffInfo[i].fObject_Calc_Value;
        }

        newSkillBuff.skillEndCycle = skillEndCycle;

        // The clone keeps listAddSkill_Index null when the source's list is null, and otherwise
        // gets its own list.
        if (listAddSkill_Index != null)
        {
            newSkillBuff.listAddSkill_Index = new List<int>();
            for (int i = 0; i < listAddSkill_Index.Count; ++i)
            {
                newSkillBuff.listAddSkill_Index.Add(listAddSkill_Index[i]);
            }
        }

        newSkillBuff.iAdd_FlySkill = iAdd_FlySkill;
        newSkillBuff.iAdd_FlyAttackSkill = iAdd_FlyAttackSkill;

        newSkillBuff.fDebuff_Prob = fDebuff_Prob;

        newSkillBuff.iSomeBuffState = iSomeBuffState;
        newSkillBuff.iSomeBuffValue = iSomeBuffValue;
        newSkillBuff.iSomeBuffAdjust = iSomeBuffAdjust;

        newSkillBuff.fHP_PhysicAttackProb = fHP_PhysicAttackProb;
        newSkillBuff.fHP_MagicAttackProb = fHP_MagicAttackProb;

        newSkillBuff.iBuffStatus_Random_Apply = iBuffStatus_Random_Apply;
        newSkillBuff.iBuffDontControlState = iBuffDontControlState;

        newSkillBuff.bCharClass_Apply = bCharClass_Apply;

        newSkillBuff.iBuff_Overlap = iBuff_Overlap;
        newSkillBuff.iBuff_Max_Overlap_Count = iBuff_Max_Overlap_Count;

        newSkillBuff.iKnockBack_Index = iKnockBack_Index;
        newSkillBuff.iFearSpeed = iFearSpeed;
        // sValue is a struct, so this assignment and the similar ones below copy the values.
        newSkillBuff.sSkillLevel_AddStatus = sSkillLevel_AddStatus;

        newSkillBuff.iPhysicDamage_Immunity = iPhysicDamage_Immunity;
        newSkillBuff.iMagicDamage_Immunity = iMagicDamage_Immunity;

        newSkillBuff.sAreaDamage_ChangeValue = sAreaDamage_ChangeValue;
        newSkillBuff.sPhysicAttack_ChangeValue = sPhysicAttack_ChangeValue;
        newSkillBuff.sMagicAttack_ChangeValue = sMagicAttack_ChangeValue;

        newSkillBuff.sPhysicDefense_ChangeValue = sPhysicDefense_ChangeValue;
        newSkillBuff.sMagicDefense_ChangeValue = sMagicDefense_ChangeValue;
        newSkillBuff.fAdd_Avoid_Value = fAdd_Avoid_Value;

        newSkillBuff.iDecrease_Buff_Flag = iDecrease_Buff_Flag;

        newSkillBuff.iSpecial_Buff_MainType = iSpecial_Buff_MainType;
        newSkillBuff.iSpecial_Buff_SubType = iSpecial_Buff_SubType;
        newSkillBuff.fSpecial_Buff_Status = fSpecial_Buff_Status;

        newSkillBuff.iCharacterLevel_UseFlag = iCharacterLevel_UseFlag;
        newSkillBuff.sCharacterLevel_AddStatus.nValPlus = sCharacterLevel_AddStatus.nValPlus;
        newSkillBuff.sCharacterLevel_AddStatus.fValPer = sCharacterLevel_AddStatus.fValPer;
        newSkillBuff.iCharacterLevel_Only_Number = iCharacterLevel_Only_Number;

        newSkillBuff.iBuffStatus_Condition_Count = iBuffStatus_Condition_Count;

        newSkillBuff.strCastEffectName = strCastEffectName;

        newSkillBuff.fChangeSpriteScale = fChangeSpriteScale;

        newSkillBuff.iBuffEndEventValue = iBuffEndEventValue;
        newSkillBuff.iBuffEndEvent_CallSkill_PID = iBuffEndEvent_CallSkill_PID;

        newSkillBuff.iBuffCalledRealCount = iBuffCalledRealCount;
        newSkillBuff.iBuffTotalTimeModitySkillTable = iBuffTotalTimeModitySkillTable;
        newSkillBuff.bHideBuffEffectText = bHideBuffEffectText;

        return newSkillBuff;
    }
    #region CheckSum

    /// <summary> 디버프 스킬인지 체크 </summary>
    public bool IsDebuffSkill()
    {
        // 디버프 체크에 사용되는 스킬
        if (this.iBuffType == (int)eSTATE_TYPE.AGGRO ||
            this.iBuffType == (int)eSTATE_TYPE.BLEEDING ||
            this.iBuffType == (int)eSTATE_TYPE.BLIND ||
            this.iBuffType == (int)eSTATE_TYPE.BURN ||
            this.iBuffType == (int)eSTATE_TYPE.ELECTRIC ||
            this.iBuffType == (int)eSTATE_TYPE.FASCINATION ||
            this.iBuffType == (int)eSTATE_TYPE.FEAR ||
            this.iBuffType == (int)eSTATE_TYPE.FREEZE ||
            this.iBuffType == (int)eSTATE_TYPE.FREEZE_BEFORE ||
            this.iBuffType == (int)eSTATE_TYPE.HOLD_PERSON ||
            this.iBuffType == (int)eSTATE_TYPE.HOLD_PERSON2 ||
            this.iBuffType == (int)eSTATE_TYPE.POISON ||
            this.iBuffType == (int)eSTATE_TYPE.SILENCE ||
            this.iBuffType == (int)eSTATE_TYPE.SLEEP ||
            this.iBuffType == (int)eSTATE_TYPE.SLOW ||
            this.iBuffType == (int)eSTATE_TYPE.ATTACK_SLOW ||
            this.iBuffType == (int)eSTATE_TYPE.STUN ||
            this.iBuffType == (int)eSTATE_TYPE.VARIATION)
        {
            return true;
        }

        // 해제 플래그가 true일 경우, 이 뿐만 아니라 상태 디버프에도 체크되어 있는 경우가 많음.
        if (this.iDecrease_Buff_Flag == 1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The sum is built only from the fields listed here, each truncated to an int. Changes in
    /// other fields, or changes that stay within the same integer, leave the checksum the same.
    /// </summary>
    public int GetCheckSum()
    {
        int iRetVal = 0;

        iRetVal += nBuffNum;
        iRetVal += Convert.ToInt32(bBuff);
        // Negative values are rounded with Ceiling and others with Floor, so every value is
        // truncated toward zero. Example: -1.7 adds -1 and 1.7 adds 1.
        if (fEndTime < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(fEndTime));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(fEndTime));
        }
        if (fTickTime < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(fTickTime));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(fTickTime));
        }
        if (fDebuff_Prob < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(fDebuff_Prob));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(fDebuff_Prob));
        }
        if (fAddSkillLevel_EndTime < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(fAddSkillLevel_EndTime));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(fAddSkillLevel_EndTime));
        }
        if (fAddSkillLevel_DebuffProb < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(fAddSkillLevel_DebuffProb));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(fAddSkillLevel_DebuffProb));
        }
        iRetVal += iBuffType;
        iRetVal += iBuff_Count;
        // The loop reads iBuff_Count entries from sBuffInfo, so the array must be at least that
        // long.
        for (int i = 0; i < iBuff_Count; i++)
        {
            iRetVal += sBuffInfo[i].iIndex;
            if (sBuffInfo[i].sBuffStatus.nValPlus < 0.0f)
            {
                iRetVal += Convert.ToInt32(Math.Ceiling(sBuffInfo[i].sBuffStatus.nValPlus));
            }
            else
            {
                iRetVal += Convert.ToInt32(Math.Floor(sBuffInfo[i].sBuffStatus.nValPlus));
            }
            if (sBuffInfo[i].sBuffStatus.fValPer < 0.0f)
            {
                iRetVal += Convert.ToInt32(Math.Ceiling(sBuffInfo[i].sBuffStatus.fValPer));
            }
            else
            {
                iRetVal += Convert.ToInt32(Math.Floor(sBuffInfo[i].sBuffStatus.fValPer));
            }
            if (sBuffInfo[i].sSkillLevel_AddStatus.nValPlus < 0.0f)
            {
                iRetVal += Convert.ToInt32(Math.Ceiling(sBuffInfo[i].sSkillLevel_AddStatus.nValPlus));
            }
            else
            {
                iRetVal += Convert.ToInt32(Math.Floor(sBuffInfo[i].sSkillLevel_AddStatus.nValPlus));
            }
            if (sBuffInfo[i].sSkillLevel_AddStatus.fValPer < 0.0f)
            {
                iRetVal += Convert.ToInt32(Math.Ceiling(sBuffInfo[i].sSkillLevel_AddStatus.fValPer));
            }
            else
            {
                iRetVal += Convert.ToInt32(Math.Floor(sBuffInfo[i].sSkillLevel_AddStatus.fValPer));
            }
            if (sBuffInfo[i].fObject_Calc_Value < 0.0f)
            {
                iRetVal += Convert.ToInt32(Math.Ceiling(sBuffInfo[i].fObject_Calc_Value));
            }
            else
            {
                iRetVal += Convert.ToInt32(Math.Floor(sBuffInfo[i].fObject_Calc_Value));
            }
        }

        if (fHP_PhysicAttackProb < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(fHP_PhysicAttackProb));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(fHP_PhysicAttackProb));
        }
        if (fHP_MagicAttackProb < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(fHP_MagicAttackProb));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(fHP_MagicAttackProb));
        }
        iRetVal += iBuff_Overlap;
        iRetVal += iBuff_Max_Overlap_Count;
        if (sSkillLevel_AddStatus.nValPlus < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(sSkillLevel_AddStatus.nValPlus));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(sSkillLevel_AddStatus.nValPlus));
        }
        if (sSkillLevel_AddStatus.fValPer < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(sSkillLevel_AddStatus.fValPer));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(sSkillLevel_AddStatus.fValPer));
        }
        iRetVal += iPhysicDamage_Immunity;
        iRetVal += iMagicDamage_Immunity;

        if (sAreaDamage_ChangeValue.nValPlus < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(sAreaDamage_ChangeValue.nValPlus));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(sAreaDamage_ChangeValue.nValPlus));
        }
        if (sAreaDamage_ChangeValue.fValPer < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(sAreaDamage_ChangeValue.fValPer));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(sAreaDamage_ChangeValue.fValPer));
        }

        if (sPhysicAttack_ChangeValue.nValPlus < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(sPhysicAttack_ChangeValue.nValPlus));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(sPhysicAttack_ChangeValue.nValPlus));
        }
        if (sPhysicAttack_ChangeValue.fValPer < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(sPhysicAttack_ChangeValue.fValPer));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(sPhysicAttack_ChangeValue.fValPer));
        }
        // This test and the next three check fHP_MagicAttackProb, not the value being added, to
        // choose between Ceiling and Floor.
        if (fHP_MagicAttackProb < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(sMagicAttack_ChangeValue.nValPlus));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(sMagicAttack_ChangeValue.nValPlus));
        }
        if (fHP_MagicAttackProb < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(sMagicAttack_ChangeValue.fValPer));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(sMagicAttack_ChangeValue.fValPer));
        }

        if (fHP_MagicAttackProb < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(sPhysicDefense_ChangeValue.nValPlus));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(sPhysicDefense_ChangeValue.nValPlus));
        }
        if (fHP_MagicAttackProb < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(sPhysicDefense_ChangeValue.fValPer));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(sPhysicDefense_ChangeValue.fValPer));
        }
        if (sMagicDefense_ChangeValue.nValPlus < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(sMagicDefense_ChangeValue.nValPlus));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(sMagicDefense_ChangeValue.nValPlus));
        }
        if (sMagicDefense_ChangeValue.fValPer < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(sMagicDefense_ChangeValue.fValPer));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(sMagicDefense_ChangeValue.fValPer));
        }

        if (fAdd_Avoid_Value < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(fAdd_Avoid_Value));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(fAdd_Avoid_Value));
        }
        iRetVal += iDecrease_Buff_Flag;
        iRetVal += (int)iSpecial_Buff_MainType;
        iRetVal += (int)iSpecial_Buff_SubType;
        if (fSpecial_Buff_Status < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(fSpecial_Buff_Status));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(fSpecial_Buff_Status));
        }
        iRetVal += iCharacterLevel_UseFlag;
        if (sCharacterLevel_AddStatus.nValPlus < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(sCharacterLevel_AddStatus.nValPlus));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(sCharacterLevel_AddStatus.nValPlus));
        }
        if (sCharacterLevel_AddStatus.fValPer < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(sCharacterLevel_AddStatus.fValPer));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(sCharacterLevel_AddStatus.fValPer));
        }
        iRetVal += iBuffStatus_Condition_Count;

        return iRetVal;
    }

    #endregion
}

[Serializable]
public class cSkill_Area
{
    public ushort iAreaNum;
    public string strAreaName;

    public int iRealTimeEnemyCheck;
    public int iAreaStartPosition_Type;
    public int iAreaUpdatePosition_Type;
    public int iAreaX;
    public int iAreaY;

    public Vector2ex vecCenterPos;
    public Vector2ex vecTargetPos;

    public float fTotalTime;

    public cSkill_Area() { }

    public void CopyAreaData(AreaTableData prefabData)
    {
        // The bool is stored as an int: 1 for true and 0 for false.
        iRealTimeEnemyCheck = prefabData.bRealTimeEnemyCheck ? 1 : 0;
        iAreaStartPosition_Type = (int)prefabData.eStartPositionType;
        iAreaUpdatePosition_Type = (int)prefabData.eUpdatePositionType;
        iAreaX = prefabData.iAreaWidth;
        iAreaY = prefabData.iAreaHeight;
        vecCenterPos = Vector2.zero;
        vecTargetPos = new Vector2(prefabData.iRelativePosX, prefabData.iRelativePosY);
        fTotalTime = prefabData.fEffectLifeTime;
    }
}

[Serializable]
public class cSkill_Chain
{

    public int iChainNum;

    public int iChain_Style;
    public float fTotalTime;
    public int iChain_AttackCount;

    public cSkill_Chain() { }

    public void CopyChainData(ChainTableData tableData)
    {
        iChain_Style = (int)tableData.eChainType;
        fTotalTime = tableData.fChainLifeTime;
        iChain_AttackCount = tableData.iHitCount;
    }
}

[Serializable]
public class cSkill_Buff_KnockBack
{
    public int iNum;
    public string strName;

    public float fSpeed;
    public float fGoalTime;		// goal 지점까지 도달하는 시간.
    public int iKnockBackFlag;

    public Info_Skill.eKnockBackStyle KnockBackStyle;
    public float fKnockBackRange;
    public float fPointB_Height;
    public float fPointC_Height;

    public float fKnockBackDamage;

    public cSkill_Buff_KnockBack() { }
}

[Serializable]
public class cSkill_BezierData
{
    public int iNum;

    public float fSpeed;
    public float fAcc;

    public Info_Skill.eBEZIER_ANGLE_TYPE eBezierAngleType;
    public bool bTargetCharBezier;

    public bool bRandomBezierUpAndDown;

    public bool bPassedDamage;

    public int iBezierCount;

    public List<List<Vector2ex>> listVecPointList;

    public bool bNewVersionBezier;

    public cSkill_BezierData() { }

    public void CopyBezierData(BezierTableData tableData)
    {
        listVecPointList = new List<List<Vector2ex>>();

        fSpeed = tableData.fBezierSpeed;
        fAcc = tableData.fAcc;

        eBezierAngleType = tableData.eBezierAngleType;
        bTargetCharBezier = tableData.bTargetCharBezier;
        bRandomBezierUpAndDown = tableData.bRandomBezierUpAndDown;
        bPassedDamage = tableData.bPassedDamage;
        // The count is taken from the source list, so it always matches the number of point lists
        // copied.
        iBezierCount = tableData.listBezierList.Count;
        for (int i = 0; i < iBezierCount; ++i)
        {
            listVecPointList.Add(new List<Vector2ex>());
            listVecPointList[i].AddRange(tableData.listBezierList[i].vecPoint);
        }
        bNewVersionBezier = tableData.bNewVersionBezier;
    }
}

[Serializable]
public class cSkill_Heal
{
    public int iIndex;
    public int iHealCount;
    public float fHealTickTime;

    public float fPhysicAttackRate;
    public float fMagicAttackRate;

    public Info_Skill.sValue sHPRecovery;
    public Info_Skill.sValue sHPAddSkillLevel;
    public Info_Skill.sValue sHPAddCharLevel;

    public int iHP_Decrease;

    public Info_Skill.sValue sEnergyRecovery;
    public Info_Skill.sValue sEnergyAddSkillLevel;
    public Info_Skill.sValue sEnergyAddCharLevel;

    public int iEnergy_Decrease;

    public int iSpellSkill_CalcType;
    public float fSpellSkill_StrengthenMultiplyValue;
    public float fSpellSkill_CalcValueRate;

	/// <summary> 인게임 적용 타입의 스킬 회복 테이블 ( - 의 경우 대치 혹은 - 단순힐 ) </summary>
	public bool IsCurseStyleHealTable()
	{
		// 0 아닌 부분에 마이너스 값이 있는지 체크함.
		return sHPRecovery.nValPlus < 0.0f || sHPRecovery.fValPer < 0.0f ? true : false;
	}

    /// <summary>
    /// The heal checksum uses Floor on most fields. Only fHealTickTime and sHPRecovery.fValPer are
    /// truncated toward zero.
    /// </summary>
    public int GetCheckSum()
    {
        int iRetVal = 0;

        iRetVal += iIndex;
        iRetVal += iHealCount;
        if (fHealTickTime < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(fHealTickTime));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(fHealTickTime));
        }
        iRetVal += Convert.ToInt32(Math.Floor(fPhysicAttackRate));
        iRetVal += Convert.ToInt32(Math.Floor(fMagicAttackRate));
        iRetVal += Convert.ToInt32(Math.Floor(sHPRecovery.nValPlus));
        if (sHPRecovery.fValPer < 0.0f)
        {
            iRetVal += Convert.ToInt32(Math.Ceiling(sHPRecovery.fValPer));
        }
        else
        {
            iRetVal += Convert.ToInt32(Math.Floor(sHPRecovery.fValPer));
        }
        iRetVal += Convert.ToInt32(Math.Floor(sHPAddSkillLevel.nValPlus));
        iRetVal += Convert.ToInt32(Math.Floor(sHPAddSkillLevel.fValPer));
        iRetVal += Convert.ToInt32(Math.Floor(sHPAddCharLevel.nValPlus));
        iRetVal += Convert.ToInt32(Math.Floor(sHPAddCharLevel.fValPer));
        iRetVal += iHP_Decrease;
        iRetVal += Convert.ToInt32(Math.Floor(sEnergyRecovery.nValPlus));
        iRetVal += Convert.ToInt32(Math.Floor(sEnergyRecovery.fValPer));
        iRetVal += Convert.ToInt32(Math.Floor(sEnergyAddSkillLevel.nValPlus));
        iRetVal += Convert.ToInt32(Math.Floor(sEnergyAddSkillLevel.fValPer));
        iRetVal += Convert.ToInt32(Math.Floor(sEnergyAddCharLevel.nValPlus));
        iRetVal += Convert.ToInt32(Math.Floor(sEnergyAddCharLevel.fValPer));
        iRetVal += iEnergy_Decrease;
        iRetVal += iSpellSkill_CalcType;
        iRetVal += Convert.ToInt32(Math.Floor(fSpellSkill_StrengthenMultiplyValue));
        iRetVal += Convert.ToInt32(Math.Floor(fSpellSkill_CalcValueRate));

        return iRetVal;
    }
}
#endregion // SubClass - Skill
}
