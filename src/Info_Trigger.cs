/*
 * Stores the skill trigger definitions as a dictionary keyed by trigger ID. Data_Init fills it
 * from the "Skill/Trigger_Table" resource through the inherited LoadFile, and Data_Release clears
 * it. Every lookup reads that dictionary, so until Data_Init runs, lookups see only the empty
 * dictionary built at construction. Master_Trigger rows are read-only; RunTime_Trigger copies a
 * row's delay and use count into fields that each live instance may change. The nested enums name
 * the integer codes used for conditions, comparisons, value types and targets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Info_Trigger : InfoType
{
    private const string c_SkillFolder = "Skill/";

    private const string c_Trigger_Table = "Trigger_Table";

    /// <summary>
    /// Left out of serialization; the loaded table replaces this instance wholesale.
    /// </summary>
    [NonSerialized]
    private Dictionary<int, Master_Trigger> TriggerList = new Dictionary<int, Master_Trigger>();

    [Serializable]
    public class Master_Trigger
    {
        public readonly int TriggerID;

        public readonly int Target;

        public readonly Info_Char.CharCardType DetailTargetCardType;

        public readonly int DataKind1;

        public readonly int DataKind2;

        public readonly int DataKind3;

        public readonly float Value;

        public readonly int ValueType;

        public readonly int OPKind;

        public readonly int iDataKind2_1;

        public readonly int iDataKind2_2;

        public readonly int iRuleValue;

        public readonly float fDelayTime;

        public readonly int iUseCount;

        public readonly int iCreateCheckDelete;

        public readonly int iCastEffectPID;

        public readonly int iCalledSkillPID;

        public readonly TriggerManager.eSPECIAL_RULES specialRules;

        public readonly int iTargetWho;

        public readonly Info_Char.E_TRIBE TargetWho_Tribe;

        public readonly Info_Char.E_JOB_CLASS TargetWho_JobClass;

        public readonly int iTargetWhat;

        public readonly int iTargetBecome;

        public readonly int iTargetBecome_Static;

        public readonly int iTargetBecome_Sub;

        public readonly byte byTargetBecomeSkillDamage_MultiValue;
    }

    public class RunTime_Trigger
    {
        public readonly Master_Trigger masterRef;

        public float fDelayTime;

        public int iUseCount;

        public int iUseSummonCost;

        /// <summary>
        /// Keeps a reference to the shared row rather than a copy. A null row throws when its delay
        /// is read.
        /// </summary>
        public RunTime_Trigger(Master_Trigger info)
        {
            masterRef = info;

            fDelayTime = masterRef.fDelayTime;

            iUseCount = masterRef.iUseCount;

            // Summon cost always starts at zero, whatever the row holds.
            iUseSummonCost = 0;
        }
    }

    public Info_Trigger()
    {
    }

    /// <summary>
    /// Returns the live dictionary, so any change a caller makes alters the table for all other
    /// lookups.
    /// </summary>
    public Dictionary<int, Master_Trigger> GetTriggerList()
    {
        return TriggerList;
    }

    public bool ContainsTriggerKey(int key)
    {
        return TriggerList.ContainsKey(key);
    }

    public Master_Trigger GetTriggerInfo(int key)
    {
        Master_Trigger result;
        // For a missing key, TryGetValue leaves result at its default, so this logs an error and
        // returns null; callers must handle null.
        if (!TriggerList.TryGetValue(key, out result))
        {
            Debug.LogErrorFormat("[SkillTrigger Key Not Found] Key:{0}", new object[1]
            {
                key
            });
            return result;
        }

        return result;
    }

    public override void Data_Init()
    {
        Load_Trigger_Table();
    }

    public override void Data_Release()
    {
        Util.DicDeleteAll(ref TriggerList);
    }

    private void Load_Trigger_Table()
    {
        // This is the same string as c_SkillFolder followed by c_Trigger_Table.
        string existPath = "Skill/Trigger_Table";

        // Whatever LoadFile returns becomes the whole table, replacing the previous dictionary.
        TriggerList = LoadFile<Dictionary<int, Master_Trigger>>(existPath);
    }

    public bool Check_CreateDelete(int iIndex)
    {
        // A missing key returns false quietly, with no error log as in GetTriggerInfo.
        if (!TriggerList.ContainsKey(iIndex))
        {
            return false;
        }

        // Only the exact value 1 counts; 0, 2 or any other value returns false.
        if (TriggerList[iIndex].iCreateCheckDelete == 1)
        {
            return true;
        }

        return false;
    }

    // -- ENUM --
    public enum eTriggerMainCondition
    {
        /// <summary>
        /// Numbering starts at 1, so a stored 0 matches no named condition.
        /// </summary>
        ACTIVE = 1,

        PASSIVE = 2,

        CHAR_EVENT = 3,

        STAT_CHANGE = 4,

        CHAR_COUNT = 5,

        PERCENT = 6,

        DAMAGE = 7,

        ATTACK_START = 8,

        USE_CARD = 9,

        USE_SKILL = 10,

        USE_LIFEDRAIN = 11,

        REVIVAL = 12,

        TOMBSTONE_EVENT = 13,

        USE_COST_EVENT = 14,

        USE_BATTLECRY_USE_END = 15,

        USE_SPELLCARD = 16
    }

    /// <summary>
    /// With no explicit values, these members are numbered from 0: NORMAL 0, SUMMON 1, ALL 2.
    /// </summary>
    public enum eTriggerSubConditionCharCount
    {
        NORMAL,

        SUMMON,

        ALL
    }

    public enum eTriggerSubConditionCharEvent
    {
        CREATE,

        DELETE,

        CHANGE
    }

    public enum eTriggerSubConditionCharEvent_Sub
    {
        HP,

        MP,

        ATTACK,

        DEFENSE,

        POWER
    }

    public enum eTriggerSubConditionPercent
    {
        ATTACK,

        DEFENSE
    }

    public enum eTriggerSubConditionTombStoneEvent
    {
        CREATE,

        DELETE,

        CHANGE
    }

    public enum eTriggerMainCondition2
    {
        UNCONDITIONAL,

        BUFF,

        NON_BUFF
    }

    public enum eTriggerSubConditionStatChange
    {
        HP,

        MP,

        ATTACK,

        DEFENSE,

        WHO_TARGET_TYPE,

        USESKILL_HITTARGET,

        USESKILL_ATTACKER,
    }

    public enum eTriggerSubConditionStatChange_Sub
    {
        NONE,

        INCREASE,

        DECREASE
    }

    /// <summary>
    /// EQUAL is 0, GREAT 1 and LESS 2.
    /// </summary>
    public enum eTrigger_Compare_Value
    {
        EQUAL,

        GREAT,

        LESS
    }

    /// <summary>
    /// NONE is 0, FIX 1 and PERCENT 2.
    /// </summary>
    public enum eTrigger_Value_Type
    {
        NONE,

        FIX,

        PERCENT
    }

    /// <summary>
    /// NONE is 0, so a zero code means no target, and TARGET_ALL_CARD is 9.
    /// </summary>
    public enum eTriggerMainTarget
    {
        NONE,

        SELF,

        MY_SUMMONER,

        OTHER_SUMMONER,

        MY_TEAM,

        MY_TEAM_CARD,

        ENEMY_TEAM,

        ENEMY_TEAM_CARD,

        TARGET_ALL,

        TARGET_ALL_CARD
    }
}
