/*
 * Loads three raid tables from the Raid/ folder into dictionaries: raid info, boss damage patterns
 * and condition changes. It also keeps the player's latest raid state from server replies. Each
 * lookup scans the dictionary values and matches a field of the record (raidNo or pid) rather than
 * the key, returning -1 when nothing matches. The array-filling getters read fixed counts (four
 * skills, ten pattern values, three conditions), so table rows must carry at least that many
 * entries. Recv_Rpy_Raid_MyInfo replaces every cached property and re-activates the raid panel if
 * it is current, while the start and VIP reset replies only update the challenge count.
 */
using System.Collections.Generic;
using BrivaFen;
using UnityEngine;
using System;


/// <summary>
/// 레이드 정보
/// </summary>
public class Info_Raid : InfoType
{
    /*********************************************
     * 대표 레이드 variable 
     * ******************************************/
    private const string  c_Raid_Table_Folder                = "Raid/"; // 테이블 폴더
    /// <summary>
    /// Each name is prefixed with c_Raid_Table_Folder, giving paths such as Raid/Raid_Table.
    /// </summary>
    private const string  c_Raid_Table                       = "Raid_Table";
    private const string  c_Condition_Change_Table           = "Condition_Change_Table";
    private const string  c_Boss_Damage_Pattern_Table        = "Boss_Damage_Pattern_Table";

    /// <summary>
    /// key = Raid PID
    /// </summary>
    [NonSerialized]
    private Dictionary<int, RaidInfo> dicRaidInfo = new Dictionary<int, RaidInfo>();
    /// <summary>
    /// The getters below match on each record's pid field, not on the dictionary key.
    /// </summary>
    [NonSerialized]
    private Dictionary<int, RaidConditionChange> dicRaidConditionChange = new Dictionary<int, RaidConditionChange>();
    /// <summary>
    /// key =pid
    /// </summary>
    [NonSerialized]
    private Dictionary<int, RaidDamagePattern> dicRaidDamagePattern = new Dictionary<int, RaidDamagePattern>();

    // 마지막으로 서버에 요청한 내용
    public int iCurRaidPID { get; private set; }
    public int iMyRaidDamage { get; private set; }
    public Int64 lReset_RemainTime { get; private set; }
    public Int64 lMyRaidRank { get; private set; }
    public byte byRaidChallengeCnt { get; private set; }
    public List<DeckSlot> lst_RecommendRaidDeck { get; private set; }

    /* ************************************************
     * 기본함수들
     * ***********************************************/
    public override void Data_Init()
    {
        Load_Table();
    }
    private void Load_Table()
    {
        Load_RaidTable();
        Load_RaidDamagePattern();
        Load_RaidConditionChange();
    }

    /// Load
    private void Load_RaidTable()
    {
        string fileName = c_Raid_Table_Folder + c_Raid_Table;

        dicRaidInfo = LoadFile<Dictionary<int, RaidInfo>>(fileName);
    }
    private void Load_RaidConditionChange()
    {
        string fileName = c_Raid_Table_Folder + c_Condition_Change_Table;

        dicRaidConditionChange = LoadFile<Dictionary<int, RaidConditionChange>>(fileName);
        
    }
    private void Load_RaidDamagePattern()
    {
        string fileName = c_Raid_Table_Folder + c_Boss_Damage_Pattern_Table;

        dicRaidDamagePattern = LoadFile<Dictionary<int, RaidDamagePattern>>(fileName);
    }

    //사용자의 데이타 초기화 ( 사용자 정보 초기화시 호출 )
    public override void Data_Release()
    {
        Util.DicDeleteAll(ref dicRaidInfo);
        Util.DicDeleteAll(ref dicRaidConditionChange);
        Util.DicDeleteAll(ref dicRaidDamagePattern);
    }

    /****************************************
     * 네트워크 요청/응답
     ****************************************/
  
    #region RaidMyInfo
    /* -----------------------------------------
     * Rpy_Raid_MyInfo
     * -----------------------------------------*/
    public void Recv_Rpy_Raid_MyInfo(Rpy_Raid_MyInfo rpy)
    {
        this.iCurRaidPID = rpy.iRaidPID;
        this.lReset_RemainTime = rpy.lReset_RemainTime;
        this.lMyRaidRank = rpy.lRank;
        this.iMyRaidDamage = rpy.iDamage;
        this.byRaidChallengeCnt = rpy.byRaidChallengeCnt;
        // The reply's own list is kept and then filtered in place, so the removal also changes the
        // list inside rpy.
        this.lst_RecommendRaidDeck = rpy.lst_RecommendDeck;

        // UID 가 0 인 경우 제거
        this.lst_RecommendRaidDeck.RemoveAll(item => item.lUID == 0);


        // Re-activates the raid panel only when it is the current panel; other panels are left
        // untouched.
        if (PanelManager.EPANEL.RAID == MonoSingleton<PanelManager>.instance.GetNowPanel())
            MonoSingleton<PanelManager>.instance.Raid.SetActive(true);
    }
    #endregion

    #region RaidStart
    /* -----------------------------------------
     * Rpy_Raid_Start
     * -----------------------------------------*/
    public void Recv_Rpy_Raid_Start(Rpy_Raid_Start rpy)
    {
        this.byRaidChallengeCnt = rpy.byRaidChallengeCnt;
    }

    #endregion

    #region ResetRaidTry
    public void Recv_Rpy_VIP_ResetRaidTry(Rpy_VIP rpy)
    {
        // iValue1 is truncated to a byte, so a value of 300 would become 44.
        this.byRaidChallengeCnt = (byte)rpy.iValue1;
    }
    #endregion

    /* ************************************************
     * 각 테이블 정보 리턴 함수
     * ***********************************************/
    #region RaidTable
    //소환사 스킬용
    [Serializable]
	public struct sRaidSkill
    {
        public int useSkillType;
        public int useSkillValue;
        public int UnitSkill;
    }
    [Serializable]
    public class RaidInfo
    {
        public int raidNo;
        public sRaidSkill[] raidSkill;
        public int repetition;
        public int damagePatten;
        public int conditionChange;
        public int debuff;
    }

    /// <summary>
    /// Appends the first four skills of every record whose raidNo equals pid. The list is not
    /// cleared first, a second match appends four more, and a raidSkill array shorter than four
    /// throws.
    /// </summary>
    public void GetRaidSkillByListRef(int pid, ref List<sRaidSkill> list)
    {
        foreach (var v in dicRaidInfo)
        {
            if(pid == v.Value.raidNo)
            {
                for(int i = 0; i < 4; i++)
                {
                    var skill = v.Value.raidSkill[i];
                    list.Add(skill);
                }
            }
        }
    }
    /// <summary>
    /// Returns the first match in dictionary enumeration order, or -1 if no record has this raidNo.
    /// </summary>
    public int GetRaidSkillRepetition(int pid)
    {
        foreach (var v in dicRaidInfo)
        {
            if (pid == v.Value.raidNo)
            {
                return v.Value.repetition;
            }
        }
        return -1;
    }
    /// <summary>
    /// Same scan as GetRaidSkillRepetition, returning damagePatten or -1.
    /// </summary>
    public int GetRaidSkillDamagePattern(int pid)
    {
        foreach (var v in dicRaidInfo)
        {
            if (pid == v.Value.raidNo)
            {
                return v.Value.damagePatten;
            }
        }
        return -1;
    }
    /// <summary>
    /// Same scan, returning conditionChange or -1.
    /// </summary>
    public int GetRaidSkillConditionChange(int pid)
    {
        foreach (var v in dicRaidInfo)
        {
            if (pid == v.Value.raidNo)
            {
                return v.Value.conditionChange;
            }
        }
        return -1;
    }
    /// <summary>
    /// Same scan, returning debuff or -1.
    /// </summary>
    public int GetRaidSkillDebuff(int pid)
    {
        foreach (var v in dicRaidInfo)
        {
            if (pid == v.Value.raidNo)
            {
                return v.Value.debuff;
            }
        }
        return -1;
    }
    #endregion
    #region RaidDamagePattern
    [Serializable]
    public class RaidDamagePattern
    {
        public int pid;
        public int type;
        public int[] value;
    }

    //피격패턴 타입
    public int GetDamagePatternType(int pid)
    {
        // Matches on the record's pid field and returns -1 when nothing matches.
        foreach (var v in dicRaidDamagePattern)
        {
            if (pid == v.Value.pid)
            {
                return v.Value.type;
            }
        }
        return -1;
    }
    /// <summary>
    /// Copies value[0..9] of each matching record into the caller's array, which must hold at least
    /// ten elements. A later match overwrites an earlier one, and no match leaves the array
    /// unchanged.
    /// </summary>
    public void GetDamagePatternValue(int pid, ref int[] array)
    {
        foreach (var v in dicRaidDamagePattern)
        {
            if (pid == v.Value.pid)
            {
                for (int i = 0; i < 10; i++)
                {
                    var skill = v.Value.value[i];
                    array[i] = skill;
                }
            }
        }
    }

    #endregion
    #region RaidConditionChange
    [Serializable]
    public class RaidConditionChange
    {
        public int pid;
        public int changeCondition;
        public sRaidCondition[] condition;
        public int repetition;
        public int nextPattern;
        public int order;
    }
	[Serializable]
	public struct sRaidCondition
	{
        public int value; 
        public int type;
        public int changeValue;
    }
    
    public int GetChangeConditionType(int pid)
    {
        foreach (var v in dicRaidConditionChange)
        {
            if (pid == v.Value.pid)
            {
                return v.Value.changeCondition;
            }
        }
        return -1;
    }
    /// <summary>
    /// Appends the first three conditions of each matching record without clearing the list, so
    /// each condition array needs at least three entries.
    /// </summary>
    public void GetRaidConditionByListRef(int pid, ref List<sRaidCondition> list)
    {
        foreach (var v in dicRaidConditionChange)
        {
            if (pid == v.Value.pid)
            {
                for (int i = 0; i < 3; i++)
                {
                    var skill = v.Value.condition[i];
                    list.Add(skill);
                }
            }
        }
    }
    /// <summary>
    /// Same pid scan, returning repetition or -1.
    /// </summary>
    public int GetChangeConditionRepetition(int pid)
    {
        foreach (var v in dicRaidConditionChange)
        {
            if (pid == v.Value.pid)
            {
                return v.Value.repetition;
            }
        }
        return -1;
    }
    /// <summary>
    /// Same pid scan, returning nextPattern or -1.
    /// </summary>
    public int GetChangeConditionNextPattern(int pid)
    {
        foreach (var v in dicRaidConditionChange)
        {
            if (pid == v.Value.pid)
            {
                return v.Value.nextPattern;
            }
        }
        return -1;
    }

    #endregion
}
