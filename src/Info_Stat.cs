/*
 * Holds the stat tables and stat math for characters, items and artifacts: fixed-length int and
 * float arrays indexed by enums, name lookups through the string table, and the battle-power
 * formulas. CharStat_Result.CalcStatValues builds a character's stats in a fixed order. It clears,
 * adds the cached artifact totals, the per-slot enhance stats of equipped artifacts and the
 * master's base status, then adds level growth and enhancement to STR/AGI/INT, derives HP, attack,
 * defence and critical from those totals, and finally applies stage-monster multipliers.
 * MyCharTotalStat_BattlePower caches the artifact, growth and enhancement inputs once and reuses
 * them for each recalculation and battle-power figure. The int and float arrays can add into each
 * other element-wise, truncating floats to int on the way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Info_Stat
{
    #region [ EITEM_STAT_TYPE ]
    /// <summary>
    /// Number of item stat slots; it sizes s_StatStrKey, bounds IsValidItemStatType and limits the
    /// loop in AddToStringList.
    /// </summary>
    const int g_ItemStatCount = (int)EITEM_STAT_TYPE.STAT_COUNT;

    /// <summary>
    /// String-table keys, one per EITEM_STAT_TYPE value in enum order, so an item stat index maps
    /// straight to its key. The declared length is g_ItemStatCount, so the entry count must match
    /// the enum or the initializer won't compile.
    /// </summary>
    static string[] s_StatStrKey = new string[g_ItemStatCount] {
        "Stat1", "Stat2", "Stat3", "Stat4"
        , "Stat6+Stat8", "Stat7+Stat8", "Stat6+Stat9", "Stat7+Stat10"
        , "Stat6+Stat12", "Stat6+Stat13"
        , "Stat7+Stat12", "Stat7+Stat13"
        , "Stat16", "Stat14", "Stat4+Stat15", "Stat5+Stat15"
        , "Stat17", "Stat18+Info7", "Stat19+Info8", "Stat20"
    };

    /// <summary>
    /// Maps a character stat index to its string-table key through the switch and returns the
    /// looked-up text. It also covers the ECHAR_STAT_TYPE values past the item range (MP,
    /// ATK_SPEED, ATK_DELAY, MOV_SPEED), which s_StatStrKey has no entries for.
    /// </summary>
    public static string GetCharStatusName(int iStatus)
    {
        string strStatusKey = string.Empty;
        switch ((ECHAR_STAT_TYPE)iStatus)
        {
            case ECHAR_STAT_TYPE.STR: strStatusKey = "Stat1"; break;
            case ECHAR_STAT_TYPE.AGI: strStatusKey = "Stat2"; break;
            case ECHAR_STAT_TYPE.INT: strStatusKey = "Stat3"; break;
            case ECHAR_STAT_TYPE.HP: strStatusKey = "Stat4"; break;
            case ECHAR_STAT_TYPE.ATK: strStatusKey = "Stat6+Stat8"; break;
            case ECHAR_STAT_TYPE.MAGIC_ATK: strStatusKey = "Stat7+Stat8"; break;
            case ECHAR_STAT_TYPE.DEF: strStatusKey = "Stat6+Stat9"; break;
            case ECHAR_STAT_TYPE.MAGIC_DEF: strStatusKey = "Stat7+Stat10"; break;
            case ECHAR_STAT_TYPE.CRITICAL: strStatusKey = "Stat6+Stat12"; break;
            case ECHAR_STAT_TYPE.DEF_PEN: strStatusKey = "Stat6+Stat9+Stat13"; break;
            case ECHAR_STAT_TYPE.MAGIC_CRITICAL: strStatusKey = "Stat7+Stat12"; break;
            case ECHAR_STAT_TYPE.MAGIC_DEF_PEN: strStatusKey = "Stat7+Stat10+Stat13"; break;
            case ECHAR_STAT_TYPE.LIFE_DRAIN: strStatusKey = "Stat16+Info24"; break;
            case ECHAR_STAT_TYPE.HIT_RATE: strStatusKey = "Stat14"; break;
            case ECHAR_STAT_TYPE.HP_RECOVERY: strStatusKey = "Stat4+Stat15"; break;
            case ECHAR_STAT_TYPE.MP_RECOVERY: strStatusKey = "Stat5+Stat15"; break;
            case ECHAR_STAT_TYPE.AVOID_RATE: strStatusKey = "Stat17+(%)"; break;
            case ECHAR_STAT_TYPE.HEAL_INCREASE: strStatusKey = "Stat18+Info9"; break;
            case ECHAR_STAT_TYPE.MP_USE_DECREASE: strStatusKey = "Stat19+Info8"; break;
            case ECHAR_STAT_TYPE.DEBUFF_RESIST: strStatusKey = "Stat20"; break;
            case ECHAR_STAT_TYPE.MP: strStatusKey = "Stat5"; break;
            case ECHAR_STAT_TYPE.ATK_SPEED: strStatusKey = "Stat21"; break;
            case ECHAR_STAT_TYPE.ATK_DELAY: strStatusKey = "Stat22"; break;
            case ECHAR_STAT_TYPE.MOV_SPEED: strStatusKey = "Stat23"; break;
        }

        return Info_Manager.instance.String.GetString(strStatusKey);
    }
    /// <summary>
    /// True only for indices 0 to g_ItemStatCount - 1; it guards the one s_StatStrKey access in
    /// this class.
    /// </summary>
    public static bool IsValidItemStatType(int statType)
    {
        return (statType >= 0 && statType < g_ItemStatCount);
    }
    public static string GetStatName(EITEM_STAT_TYPE statType)
    {
        return GetStatName((int)statType);
    }
    public static string GetStatName(int statType)
    {
        // Out-of-range indices, including the extra slot of ItemStat_Values, return string.Empty
        // instead of throwing.
        return (IsValidItemStatType(statType) ? Info_Manager.instance.String.GetString(s_StatStrKey[statType]) : string.Empty);
    }
    /// <summary>
    /// Squares each level and weights it: evolution² × 159 plus enhance² × 12. For example,
    /// evolution 3 and enhance 5 give 9 × 159 + 25 × 12 = 1731. Converting to int first keeps the
    /// products in int; even 255² × 159 fits.
    /// </summary>
    public static int GetSpellBattlePower(byte bySpellEvolution, byte bySpellEnhance)
    {
        return (System.Convert.ToInt32(bySpellEvolution) * bySpellEvolution * 159)
            + (System.Convert.ToInt32(bySpellEnhance) * bySpellEnhance * 12);
    }
    #endregion //! [ EITEM_STAT_TYPE ]

    #region [ SizeFixedValueArray ]
    /// <summary>
    /// Int array that can also take a float array's values; the add hook is plain element addition.
    /// </summary>
    [Serializable]
    public class SizeFixedINTArray : SizeFixedArray<int>
    {
        public SizeFixedINTArray(int cntVal, int defVal)
            : base(cntVal, defVal)
        { }

        protected override void doAddValue(int i, int addVal)
        {
            Values[i] += addVal;
        }
        /// <summary>
        /// Adds over the shorter of the two lengths, so extra slots on either side are ignored.
        /// Each float is cast to int, which truncates toward zero: 2.7 adds 2 and -2.7 adds -2. A
        /// null argument does nothing.
        /// </summary>
        public void AddValue(SizeFixedFLOATArray aryFloat)
        {
            if (aryFloat == null) return;

            for (int i = 0, imax = Math.Min(Length, aryFloat.Length); i < imax; ++i)
            {
                doAddValue(i, (int)aryFloat[i]);
            }
        }
    }
    [Serializable]
    public class SizeFixedFLOATArray : SizeFixedArray<float>
    {
        public SizeFixedFLOATArray(int cntVal, float defVal)
            : base(cntVal, defVal)
        { }

        protected override void doAddValue(int i, float addVal)
        {
            Values[i] += addVal;
        }
        /// <summary>
        /// Mirror of SizeFixedINTArray.AddValue: adds an int array element-wise as floats over the
        /// shorter length, and ignores null. CharStat_Result uses this overload to fold the int
        /// artifact totals into its float stats.
        /// </summary>
        public void AddValue(SizeFixedINTArray aryINT)
        {
            if (aryINT == null) return;

            for (int i = 0, imax = Math.Min(Length, aryINT.Length); i < imax; ++i)
            {
                doAddValue(i, (float)aryINT[i]);
            }
        }
    }
    #endregion //! [ SizeFixedValueArray ]

    #region [ EGROWTHSTAT_TYPE ]
    /// <summary>
    /// The three growth stats plus the count member that sizes the growth arrays.
    /// </summary>
    public enum EGROWTHSTAT_TYPE
    {
        STR,
        AGI,
        INT,
        STAT_COUNT
    }
    [Serializable]
    public class GrowthStat_ValuesFLOAT : SizeFixedFLOATArray
    {
        public GrowthStat_ValuesFLOAT()
            : base((int)EGROWTHSTAT_TYPE.STAT_COUNT, 0f) { }

        public float this[EGROWTHSTAT_TYPE type]
        {
            get { return base[(int)type]; }
        }
    }
    [Serializable]
    public class GrowthStat_ValuesINT : SizeFixedINTArray
    {
        public GrowthStat_ValuesINT()
            : base((int)EGROWTHSTAT_TYPE.STAT_COUNT, 0) { }

        public int this[EGROWTHSTAT_TYPE type]
        {
            get { return base[(int)type]; }
        }
    }
    #endregion //! [ EGROWTHSTAT_TYPE ]

    #region [ ECHAR_STAT_TYPE ]
    public enum ECHAR_STAT_TYPE
    {
        STR,            //! [0] 물리공격력 증가 1
        AGI,            //! [1] 물리공격/방어 증가 1
        INT,            //! [2] 마법공격/방어 증가 1
        HP,             //! [3] HP 증가
        ATK,            //! [4] 물리공격력 증가
        MAGIC_ATK,      //! [5] 마법공격력
        DEF,            //! [6] 물방어력 증가
        MAGIC_DEF,      //! [7] 마방어력 증가
        CRITICAL,       //! [8] 물리 크리티컬 증가
        DEF_PEN,        //! [9] 물리 방어 관통
        MAGIC_CRITICAL, //! [10] 마법 크리티컬 증가
        MAGIC_DEF_PEN,  //! [11] 마법 방어 관통
        LIFE_DRAIN,     //! [12] 생명력 흡수
        HIT_RATE,       //! [13] 명중률
        HP_RECOVERY,    //! [14] 생명력 회복
        MP_RECOVERY,    //! [15] 마나 회복
        AVOID_RATE,     //! [16] 회피율
        HEAL_INCREASE,  //! [17] 피회복력 증가
        MP_USE_DECREASE,//! [18] 마애용 감소
        DEBUFF_RESIST,  //! [19] 약체화 저항
        MP,             //! [20] 마법력 Max
        ATK_SPEED,      //! [21] 공격 속도(증강, 영구적)
        ATK_DELAY,      //! [22] 공격 딜레이(순간, 행동불능)
        MOV_SPEED,      //! [23] 이동 속도(증가, .75씩 최대 3)
        STATUS_END      //! [24] Max
    }

    /// <summary>
    /// Float array with one slot per ECHAR_STAT_TYPE value below STATUS_END (24 slots), all
    /// starting at 0.
    /// </summary>
    [Serializable]
    public class CharStat_Values : SizeFixedFLOATArray
    {
        public CharStat_Values()
            : base((int)ECHAR_STAT_TYPE.STATUS_END, 0f) { }

        /// <summary>
        /// Sizes the array first, then copies src's values in through the inherited CopyFrom.
        /// </summary>
        public CharStat_Values(CharStat_Values src)
            : base((int)ECHAR_STAT_TYPE.STATUS_END, 0f)
        {
            CopyFrom(src);
        }

        public float this[ECHAR_STAT_TYPE type]
        {
            get { return base[(int)type]; }
        }
    }
    #endregion //! [ ECHAR_STAT_TYPE ]

    #region [ EITEM_STAT_TYPE ]
    public enum EITEM_STAT_TYPE
    {
        STR,            //! [0] 물리공격력 증가
        AGI,            //! [1] 물리공격/방어 증가
        INT,            //! [2] 마법공격/방어 증가
        HP,             //! [3] HP 증가
        ATK,            //! [4] 물리공격력 증가
        MAGIC_ATK,      //! [5] 마법공격력
        DEF,            //! [6] 물방어력 증가
        MAGIC_DEF,      //! [7] 마방어력 증가
        CRITICAL,       //! [8] 물리 크리티컬 증가
        DEF_PEN,        //! [9] 물리 방어 관통
        MAGIC_CRITICAL, //! [10] 마법 크리티컬 증가
        MAGIC_DEF_PEN,  //! [11] 마법 방어 관통
        LIFE_DRAIN,     //! [12] 생명력 흡수
        HIT_RATE,       //! [13] 명중률
        HP_RECOVERY,    //! [14] 생명력 회복
        MP_RECOVERY,    //! [15] 마나 회복
        AVOID_RATE,     //! [16] 회피율
        HEAL_INCREASE,  //! [17] 피회복력 증가
        MP_USE_DECREASE,//! [18] 마애용 감소
        DEBUFF_RESIST,  //! [19] 약체화 저항
        STAT_COUNT      //! [20] Max
    }

    /// <summary>
    /// Int stat array whose length each subclass chooses; it adds enum indexers and display-string
    /// helpers. Names come from the item stat table, so only the first g_ItemStatCount slots have
    /// names.
    /// </summary>
    [Serializable]
    public class Stat_Values : SizeFixedINTArray
    {
        public Stat_Values(int cntVal)
            : base(cntVal, 0) { }

        public int this[EITEM_STAT_TYPE type]
        {
            get { return base[(int)type]; }
        }

        /// <summary>
        /// Both enums index the same storage by numeric value; ECHAR_STAT_TYPE values from MP
        /// upward are at or past g_ItemStatCount and have no item-table name.
        /// </summary>
        public int this[ECHAR_STAT_TYPE type]
        {
            get { return base[(int)type]; }
        }

        /// <summary>
        /// Plain sum of every slot, including any extra slot that a subclass adds beyond the item
        /// stats.
        /// </summary>
        public override int Get_CheckSum()
        {
            int iTotal = 0;
            for (int i = 0, iMax = Length; i < iMax; ++i)
            {
                iTotal += Values[i];
            }
            return iTotal;
        }

        /// <summary>
        /// Virtual hook used by GetStringNameString and GetStatNameString; ItemStat_Values
        /// overrides it so its extra slot gets a name.
        /// </summary>
        protected virtual string getStatName(int statType)
        {
            return GetStatName(statType);
        }

        /// <summary>
        /// Resolves the name through the static GetStatName, not the virtual hook, then formats it
        /// as "name value".
        /// </summary>
        string makeString(int statType, int val)
        {
            return makeString(GetStatName(statType), val);
        }
        protected string makeString(string statName, int val)
        {
            return string.Format("{0} {1}", statName, val);
        }

        public string GetStringNameString(EITEM_STAT_TYPE statType)
        {
            return getStatName((int)statType);
        }

        public string GetStringNameString(ECHAR_STAT_TYPE statType)
        {
            return getStatName((int)statType);
        }

        public string GetStatNameString(int statType)
        {
            return getStatName(statType);
        }

        public List<string> ToStringList()
        {
            List<string> lstStatString = new List<string>();
            AddToStringList(ref lstStatString);
            return lstStatString;
        }
        /// <summary>
        /// Appends one "name value" line per nonzero slot in index order, scanning only the
        /// g_ItemStatCount item stats, so an all-zero array adds nothing. Taking the list by ref
        /// lets callers gather several arrays into one list.
        /// </summary>
        public virtual void AddToStringList(ref List<string> lstStatString)
        {
            for (int statType = 0; statType < g_ItemStatCount; ++statType)
            {
                var val = Values[statType];
                if (val != 0)
                    lstStatString.Add(makeString(statType, val));
            }
        }

        public string ToString(EITEM_STAT_TYPE statType)
        {
            return ToString((int)statType);
        }
        public string ToString(ECHAR_STAT_TYPE statType)
        {
            return ToString((int)statType);
        }
        /// <summary>
        /// Returns an empty string when the index is outside the item stats or the value is 0.
        /// Otherwise it returns the stat name, a space and the value, e.g. "&lt;name&gt; 15".
        /// </summary>
        public virtual string ToString(int statType)
        {
            var strStat = string.Empty;
            if (IsValidItemStatType(statType))
            {
                var val = Values[statType];
                if (val != 0)
                    strStat = makeString(statType, val);
            }
            return strStat;
        }
    }

    /// <summary>
    /// Item stat array with one slot past the item stats (length g_ItemStatCount + 1). The
    /// overridden getStatName names that extra index with getSkillLevelUpName.
    /// </summary>
    [Serializable]
    public class ItemStat_Values : Stat_Values
    {
        public ItemStat_Values()
            : base((int)EITEM_STAT_TYPE.STAT_COUNT + 1) { }

        string getSkillLevelUpName()
        {
            return Info_Manager.instance.String.GetString("Stat26+Info7");
        }
        protected override string getStatName(int statType)
        {
            return (IsValidItemStatType(statType) ?
                base.getStatName(statType) : getSkillLevelUpName());
        }
    }
    #endregion //! [ EITEM_STAT_TYPE ]

    #region [ EARTIFACTENHANCESTAT_TYPE ]
    /// <summary>
    /// Artifact enhancement amounts stored as floats, with the same extra slot as ItemStat_Values.
    /// </summary>
    [Serializable]
    public class ArtifactEnhanceStat_Values : SizeFixedFLOATArray
    {
        public ArtifactEnhanceStat_Values()
            : base((int)EITEM_STAT_TYPE.STAT_COUNT + 1, 0f) { }

        public float this[EITEM_STAT_TYPE type]
        {
            get { return base[(int)type]; }
        }

        /// <summary>
        /// Truncates each value toward zero before summing (Ceiling for negatives, Floor
        /// otherwise), so fractions never add up to a whole unit. For example, [2.7, -1.5, 0.4]
        /// gives 2 + (-1) + 0 = 1.
        /// </summary>
        public override int Get_CheckSum()
        {
            int iTotal = 0;
            for (int i = 0, iMax = Length; i < iMax; ++i)
            {
                float val = Values[i];
                if (val < 0f)
                    iTotal += System.Convert.ToInt32(Math.Ceiling(val));
                else
                    iTotal += System.Convert.ToInt32(Math.Floor(val));
            }
            return iTotal;
        }

    }
    #endregion //! [ EARTIFACTENHANCESTAT_TYPE ]

    #region [ ESTAGE_MOB_STAT ]
    /// <summary>
    /// Stage multipliers for monster stats; each slot scales one group of character stats in
    /// CharStat_Result.multMobStat.
    /// </summary>
    public enum ESTAGE_MOB_STAT
    {
        STR_AGI_INT,        //! [0] STR, AGI, INT 배율
        HP,                 //! [1] HP 배율
        ATK,                //! [2] 공격력 배율
        DEF,                //! [3] 방어력 배율
        EVOL_STR_AGI_INT,   //! [4] 진화 단계 STR, AGI, INT 배율
        STAT_COUNT
    }

    [Serializable]
    public class StageMonsterStat_Values : SizeFixedFLOATArray
    {
        /// <summary>
        /// Every slot is set to _defValue (1). An untouched instance therefore leaves stats
        /// unchanged in multMobStat and gives a growth ratio of 1.
        /// </summary>
        public StageMonsterStat_Values()
            : base((int)ESTAGE_MOB_STAT.STAT_COUNT, 1f) {
            for (int i = 0, imax = this.Length; i < imax; ++i)
                Values[i] = base._defValue;
        }

        public float this[ESTAGE_MOB_STAT type]
        {
            get { return base[(int)type]; }
        }
    }
    #endregion //! [ ESTAGE_MOB_STAT ]

    #region [ ArtifactStat_Values ]
    /// <summary>
    /// Int stat array sized to the item stats only (no extra slot), filled from artifact
    /// enhancement data.
    /// </summary>
    public class ArtifactStat_Values : Stat_Values
    {
        public ArtifactStat_Values()
            : base((int)EITEM_STAT_TYPE.STAT_COUNT) { }

        /// <summary>
        /// Rebuilds from scratch: it clears, then for an enhance level above 0 stores each nonzero
        /// per-level stat times the level, over the shorter of the two lengths. Convert.ToInt32
        /// rounds to nearest with ties to even, so 1.5 × 3 = 4.5 stores 4 and 2.5 × 3 = 7.5 stores
        /// 8. At level 0 every slot stays 0.
        /// </summary>
        public void Set(Info_Item.Master_ArtifactEnhanceStat enhanceStatInfo, byte byArtifactEnhance)
        {
            Clear();
            if (byArtifactEnhance > 0)
            {
                //! 강화아티팩트 기본추가옵션
                for (int i = 0, imax = System.Math.Min(this.Length, enhanceStatInfo.Length); i < imax; ++i)
                {
                    var stat = enhanceStatInfo.GetStatValue(i);
                    if (stat != 0f)
                        Values[i] = System.Convert.ToInt32(stat * byArtifactEnhance);
                }
            }
        }
    }

    //! [ ArtifactStat ]
    public class ArtifactStat_Value : ArtifactStat_Values
    {
        public ArtifactStat_Value()
        {
            this.Clear();
        }

        /// <summary>
        /// Totals artifact item stats for one character from two sources. First come the items the
        /// card reference lists for the recipe and character enhance level, then each equipped slot
        /// with a positive item PID and a loaded item master. A null artifactList adds only the
        /// first part.
        /// </summary>
        public ArtifactStat_Value(int iRecipePID, byte byCharEnhance, PlayerSlotArtifactList artifactList)
        {
            this.Clear();

            //! 캐릭터 인벤 강화 효과
            var lstArtifactItems = Info_Manager.instance.Card_Reference.Get_Artifact_Item_List(iRecipePID, byCharEnhance);
            foreach (var iPID in lstArtifactItems)
                AddValue(iPID);

            //! 장착한 아티팩트 효과
            if (artifactList != null)
            {
                for (int i = 0, imax = artifactList.Length; i < imax; ++i)
                {
                    var arSlotInfo = artifactList[i];
                    if (arSlotInfo.iItemPID > 0 && arSlotInfo.itemMaster != null)
                    {
                        AddValue(arSlotInfo.itemMaster);
                    }
                }
            }
        }

        /// <summary>
        /// PIDs the item table doesn't know are skipped without error.
        /// </summary>
        void AddValue(int itemPID)
        {
            Info_Item.Master_Item item;
            if (Info_Manager.instance.Item.TryGetItem(itemPID, out item))
                AddValue(item);
        }
        /// <summary>
        /// Adds the item's iStatValues into this array through the inherited AddValue; a null item
        /// is ignored.
        /// </summary>
        public void AddValue(Info_Item.Master_Item item)
        {
            if (item == null) return;

            AddValue(item.iStatValues);
        }
    }
    #endregion //! [ ArtifactStat_Values ]

    #region [ ECharStat ]
    /// <summary>
    /// Float array holding one character's final stats, rebuilt by CalcStatValues; it also hosts
    /// the static battle-power formulas.
    /// </summary>
    public class CharStat_Result : CharStat_Values
    {
        public CharStat_Result()
        {
            this.Clear();
        }

        /// <summary>
        /// Adds the enhanceStat of every slot with a positive item PID; the static CalcBattlePower
        /// also requires itemMaster, this doesn't. A null list adds nothing.
        /// </summary>
        void addValue(PlayerSlotArtifactList artifactList)
        {
            if (artifactList == null) return;

            for (int i = 0, imax = artifactList.Length; i < imax; ++i)
            {
                var artifactSlot = artifactList[i];
                if (artifactSlot.iItemPID > 0)
                {
                    AddValue(artifactSlot.enhanceStat);
                }
            }
        }

        /// <summary>
        /// Computes per-level growth times level, scaled by mobStatRatio only when the ratio is
        /// positive, plus the flat enhancement bonus; a null source adds 0. Example: fStr 2.5 at
        /// level 10 gives 25, a ratio of 1.2 makes it 30, and enhAddStat.iSTR 5 brings it to 35.
        /// </summary>
        static void calcAddMainStat(int iCharLevel, Info_Char.EvolutionGrowth evolGrowth, Info_Char.Master_EnhanceAddStat enhAddStat
            , out float fAddSTR, out float fAddAGI, out float fAddINT, float mobStatRatio = 0f)
        {
            fAddSTR = 0f;
            fAddAGI = 0f;
            fAddINT = 0f;
            if (evolGrowth != null)
            {
                var addSTR = evolGrowth.fStr;
                var addAGI = evolGrowth.fAgi;
                var addINT = evolGrowth.fInt;

                if (mobStatRatio > 0f)
                {
                    addSTR *= mobStatRatio;
                    addAGI *= mobStatRatio;
                    addINT *= mobStatRatio;
                }

                fAddSTR += (addSTR * iCharLevel);
                fAddAGI += (addAGI * iCharLevel);
                fAddINT += (addINT * iCharLevel);
            }

            if (enhAddStat != null)
            {
                fAddSTR += enhAddStat.iSTR;
                fAddAGI += enhAddStat.iAGI;
                fAddINT += enhAddStat.iINT;
            }
        }
        /// <summary>
        /// Indexes Values at the STR, AGI and INT positions of ECHAR_STAT_TYPE. Derived stats use
        /// the totals after artifacts and base values have been added.
        /// </summary>
        void addValue(Info_Char.E_MAIN_STAT charMainStat, int iCharLevel, Info_Char.EvolutionGrowth evolGrowth, Info_Char.Master_EnhanceAddStat enhAddStat, float mobStatRatio = 0f)
        {
            const int STR = (int)Info_Stat.ECHAR_STAT_TYPE.STR;
            const int AGI = (int)Info_Stat.ECHAR_STAT_TYPE.AGI;
            const int INT = (int)Info_Stat.ECHAR_STAT_TYPE.INT;
            float addSTR, addAGI, addINT;
            calcAddMainStat(iCharLevel, evolGrowth, enhAddStat, out addSTR, out addAGI, out addINT, mobStatRatio);

            float totalSTR = Values[STR] + addSTR;
            float totalAGI = Values[AGI] + addAGI;
            float totalINT = Values[INT] + addINT;

            Values[STR] = totalSTR;
            Values[AGI] = totalAGI;
            Values[INT] = totalINT;

            //! Default Stats
            Values[(int)ECHAR_STAT_TYPE.HP] += totalSTR * 18f;

            // Worked example with totals STR 100, AGI 50, INT 30 and main stat STR: HP gains 1800,
            // ATK gains 100 + 20 = 120, MAGIC_ATK gains 72, DEF gains 15 + 4 = 19, MAGIC_DEF gains
            // 3, CRITICAL gains 20.
            const int ATK = (int)ECHAR_STAT_TYPE.ATK;
            float atk = Values[ATK];
            // Attack adds the total of the character's main stat; a value matching no case adds
            // nothing here, leaving only the AGI share below.
            switch (charMainStat)
            {
                case Info_Char.E_MAIN_STAT.STR:
                    atk += totalSTR;
                    break;
                case Info_Char.E_MAIN_STAT.AGI:
                    atk += totalAGI;
                    break;
                case Info_Char.E_MAIN_STAT.INT:
                    atk += totalINT;
                    break;
            }
            // Each derived term is rounded to int by Convert.ToInt32 (ties to even) before it is
            // added, e.g. AGI 51 gives 20.4, which becomes 20. Only the main-stat share and HP
            // keep fractions.
            atk += System.Convert.ToInt32(totalAGI * 0.4f);
            Values[ATK] = atk;

            Values[(int)ECHAR_STAT_TYPE.MAGIC_ATK] += System.Convert.ToInt32(totalINT * 2.4f);

            Values[(int)ECHAR_STAT_TYPE.DEF] += System.Convert.ToInt32(totalSTR * 0.15f) + System.Convert.ToInt32(totalAGI * 0.08f);
            Values[(int)ECHAR_STAT_TYPE.MAGIC_DEF] += System.Convert.ToInt32(totalINT * 0.1f);

            Values[(int)ECHAR_STAT_TYPE.CRITICAL] += System.Convert.ToInt32(totalAGI * 0.4f);
        }

        /// <summary>
        /// Runs after all additions so the stage multipliers scale the final totals. MAGIC_CRITICAL
        /// shares the ATK multiplier, and slots not listed keep their values. A null argument does
        /// nothing.
        /// </summary>
        void multMobStat(StageMonsterStat_Values mobStat)
        {
            if (mobStat == null) return;

            float strAgiIntMobStat = mobStat[ESTAGE_MOB_STAT.STR_AGI_INT];
            Values[(int)ECHAR_STAT_TYPE.STR] *= strAgiIntMobStat;
            Values[(int)ECHAR_STAT_TYPE.AGI] *= strAgiIntMobStat;
            Values[(int)ECHAR_STAT_TYPE.INT] *= strAgiIntMobStat;

            Values[(int)ECHAR_STAT_TYPE.HP] *= mobStat[ESTAGE_MOB_STAT.HP];

            float atkMobStat = mobStat[ESTAGE_MOB_STAT.ATK];
            Values[(int)ECHAR_STAT_TYPE.ATK] *= atkMobStat;
            Values[(int)ECHAR_STAT_TYPE.MAGIC_ATK] *= atkMobStat;
            Values[(int)ECHAR_STAT_TYPE.CRITICAL] *= atkMobStat;
            Values[(int)ECHAR_STAT_TYPE.MAGIC_CRITICAL] *= atkMobStat;

            float defMobStat = mobStat[ESTAGE_MOB_STAT.DEF];
            Values[(int)ECHAR_STAT_TYPE.DEF] *= defMobStat;
            Values[(int)ECHAR_STAT_TYPE.MAGIC_DEF] *= defMobStat;
        }

        /// <summary>
        /// The order matters: clear, cached artifact stats, equipped per-slot enhance stats, master
        /// base status, then growth, enhancement and derived stats, then stage multipliers. Derived
        /// stats must follow every flat addition, and multipliers must come last or later additions
        /// would escape scaling.
        /// </summary>
        public void CalcStatValues(Info_Char.Master_Char charMaster, int iCharLevel
            , ArtifactStat_Value artifactStat, PlayerSlotArtifactList artifactList
            , Info_Char.EvolutionGrowth evolGrowth, Info_Char.Master_EnhanceAddStat enhAddStat
            , StageMonsterStat_Values mobStat = null)
        {
            this.Clear();
            AddValue(artifactStat);
            addValue(artifactList);
            AddValue(charMaster.nStatus);
            // Without mobStat the ratio is 0, which calcAddMainStat treats as no scaling.
            float mobStatRatio = (mobStat == null ? 0f : mobStat[ESTAGE_MOB_STAT.EVOL_STR_AGI_INT]);
            addValue(charMaster.MainStat, iCharLevel, evolGrowth, enhAddStat, mobStatRatio);
            multMobStat(mobStat);
        }

        /// <summary>
        /// (STR + AGI + INT) × 0.55; for example, 100 + 50 + 30 = 180 gives 99.
        /// </summary>
        public static float CalcBattlePower(float totalSTR, float totalAGI, float totalINT)
        {
            return (totalSTR + totalAGI + totalINT) * .55f;
        }
        /// <summary>
        /// Gives battle power from STR/AGI/INT alone, without building a CharStat_Result. It sums
        /// base status, the cached artifact stats, the equipped enhance stats (only slots with a
        /// positive PID and a loaded master), and growth plus enhancement with no monster ratio.
        /// </summary>
        public static float CalcBattlePower(Info_Char.Master_Char charMaster, int iCharLevel
            , ArtifactStat_Value artifactStat, PlayerSlotArtifactList artifactList
            , Info_Char.EvolutionGrowth evolGrowth, Info_Char.Master_EnhanceAddStat enhAddStat)
        {
            const int STR = (int)Info_Stat.ECHAR_STAT_TYPE.STR;
            const int AGI = (int)Info_Stat.ECHAR_STAT_TYPE.AGI;
            const int INT = (int)Info_Stat.ECHAR_STAT_TYPE.INT;

            float totalSTR = charMaster.nStatus[STR], totalAGI = charMaster.nStatus[AGI], totalINT = charMaster.nStatus[INT];
            // The cast makes index 0 reach the base int indexer; a constant 0 also converts
            // implicitly to the two enum types that Stat_Values declares indexers for.
            totalSTR += ((SizeFixedArray<int>)artifactStat)[STR];
            totalAGI += artifactStat[AGI];
            totalINT += artifactStat[INT];

            for (int i = 0, imax = artifactList.Length; i < imax; ++i)
            {
                var artifactSlot = artifactList[i];
                if (artifactSlot.iItemPID > 0 && artifactSlot.itemMaster != null)
                {
                    totalSTR += ((SizeFixedArray<int>)artifactSlot.enhanceStat)[STR];
                    totalAGI += artifactSlot.enhanceStat[AGI];
                    totalINT += artifactSlot.enhanceStat[INT];
                }
            }

            float fAddSTR, fAddAGI, fAddINT;
            calcAddMainStat(iCharLevel, evolGrowth, enhAddStat, out fAddSTR, out fAddAGI, out fAddINT, 0f);
            totalSTR += fAddSTR;
            totalAGI += fAddAGI;
            totalINT += fAddINT;

            float totalBattlePower = CalcBattlePower(totalSTR, totalAGI, totalINT);
            return totalBattlePower;
        }
    }
    #endregion //! [ ECharStat ]

    #region [ CharStat_BattlePower ]
    /// <summary>
    /// Caches the inputs that stay fixed between recalculations: master, artifact totals, growth
    /// for the evolution level and the enhancement bonus. Stats and battle power can then be
    /// recomputed for new levels or artifact lists, and the On* methods refresh single caches when
    /// the character changes.
    /// </summary>
    public class MyCharTotalStat_BattlePower
    {
        Info_Char.Master_Char _charMasterRef;

        //! [ CacheObjects ]
        ArtifactStat_Value _artifactStat;

        Info_Char.EvolutionGrowth _evolGrowth;
        Info_Char.Master_EnhanceAddStat _enhAddStat;

        /// <summary>
        /// Builds the artifact cache once from recipe, enhance level and equipped list, then
        /// resolves growth and enhancement through the same handlers used for later changes.
        /// </summary>
        public MyCharTotalStat_BattlePower(Info_Char.Master_Char charMaster, byte byCharEvolution, byte byCharEnhance, PlayerSlotArtifactList artifactList)
        {
            _charMasterRef = charMaster;
            _artifactStat = new ArtifactStat_Value(charMaster.iRecipe_PID, byCharEnhance, artifactList);
            OnCharEvolution(byCharEvolution);
            OnCharEnhance(byCharEnhance);
        }

        /// <summary>
        /// One-shot helper: it builds a fresh cache object, fills a new CharStat_Result with stage
        /// multipliers applied, and returns it with the battle power through the out parameter.
        /// </summary>
        public static CharStat_Result CalcCharTatalStatAndBattlePower(Info_Char.Master_Char charMaster
            , int iCharLevel, byte byCharEvolution, byte byCharEnhance, PlayerSlotArtifactList artifactList
            , StageMonsterStat_Values mobStat, PlayerSlotSkillList skillList, out int iTotalBattlePower)
        {
            var _totalCharStat = new CharStat_Result();
            MyCharTotalStat_BattlePower myCharBattlePower = new MyCharTotalStat_BattlePower(charMaster, byCharEvolution, byCharEnhance, artifactList);
            iTotalBattlePower = myCharBattlePower.GetTatalStatAndBattlePower(ref _totalCharStat, iCharLevel, byCharEvolution, byCharEnhance, artifactList, skillList, mobStat);
            return _totalCharStat;
        }

        /// <summary>
        /// Adds the item's stats into the cached artifact totals; the change appears at the next
        /// CalcStatValues call.
        /// </summary>
        public void OnArtifactEquipOn(Info_Item.Master_Item item)
        {
            _artifactStat.AddValue(item);
        }

        public void OnCharEvolution(byte byCharEvolution)
        {
            // An evolution level below 1 or a missing master leaves no growth, so calcAddMainStat
            // adds no per-level term.
            _evolGrowth = (_charMasterRef == null || byCharEvolution < 1) ? null : _charMasterRef.GetEvolutionGrowth(byCharEvolution);
        }
        public void OnCharEnhance(byte byCharEnhance)
        {
            _enhAddStat = null;
            Info_Manager.instance.Char.TryGetEnhanceAddStat(byCharEnhance, out _enhAddStat);
        }

        public void CalcCharTotalStatTo(int iCharLevel, PlayerSlotArtifactList artifactList, ref CharStat_Result totalCharStat)
        {
            // No stage multipliers here; the result is the character's own stats.
            totalCharStat.CalcStatValues(_charMasterRef, iCharLevel, _artifactStat, artifactList, _evolGrowth, _enhAddStat);
        }

        /// <summary>
        /// Fills two results from the same caches. totalStats includes the equipped per-slot
        /// enhance stats; baseStats passes a null list so those are skipped, but the cached
        /// artifact totals are in both.
        /// </summary>
        public void GetCharStatsForStatUI(int iCharLevel, PlayerSlotArtifactList artifactList, ref CharStat_Result totalStats, ref CharStat_Result baseStats)
        {
            CalcCharTotalStatTo(iCharLevel, artifactList, ref totalStats);
            //! Base
            baseStats.CalcStatValues(_charMasterRef, iCharLevel, _artifactStat, null/*아티팩트 효과X*/, _evolGrowth, _enhAddStat);
        }

        /// <summary>
        /// The byte arguments feed only the battle-power terms. The stats use the growth and
        /// enhancement cached by the constructor or the On* calls, so both should describe the same
        /// levels.
        /// </summary>
        public int GetTatalStatAndBattlePower(ref CharStat_Result totalCharStat,
            int iCharLevel, byte byCharEvolution, byte byCharEnhance, PlayerSlotArtifactList artifactList,
            PlayerSlotSkillList skillList, StageMonsterStat_Values mobStat = null)
        {
            totalCharStat.CalcStatValues(_charMasterRef, iCharLevel, _artifactStat, artifactList, _evolGrowth, _enhAddStat, mobStat);

            // Indices 0 to 2 are STR, AGI and INT after stage multipliers, so monster scaling does
            // affect this part.
            float totalBattlePower = CharStat_Result.CalcBattlePower(totalCharStat[0], totalCharStat[1], totalCharStat[2]);

            // Flat terms are evolution × 193, enhance × 109, level² × 0.1 and skill level sum × 2.
            // Example: stat sum 180 gives 99, evolution 2 gives 386, enhance 3 gives 327, level 15
            // gives 22.5 and skill sum 15 gives 30, for 864.5, rounded up to 865.
            float fCharEvolBattlePower = byCharEvolution * 193f;
            float fCharEnhqnceBattlePower = byCharEnhance * 109f;
            float fCharLevelBattlePower = iCharLevel * iCharLevel * 0.1f;

            float iSkillBattlePower = skillList.GetSkillLevelSum() * 2f;

            float fTotalBattlePower = totalBattlePower + fCharEvolBattlePower + fCharEnhqnceBattlePower + fCharLevelBattlePower + iSkillBattlePower;

            return System.Convert.ToInt32(Math.Ceiling(fTotalBattlePower));
        }
    }
    #endregion //! [ CharStat_BattlePower ]
}
