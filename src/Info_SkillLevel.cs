/*
 * Loads the skill level-up gold table in Data_Init, clears it in Data_Release, and answers cost
 * lookups by level row and skill slot.
 */
using System.Collections.Generic;
using UnityEngine;


public class Info_SkillLevel : InfoType
{
    [System.Serializable]
    public struct sSkillNeedGold
    {
        public int SkillLevel;
        public int[] NeedGold;
    }

    public const int MAX_SKILL = 4;
    public List<sSkillNeedGold> UnitSkillLevelData = new List<sSkillNeedGold>();

    public override void Data_Init()
    {
        Load_Char_Skill_LevelUp_Table();
    }

    public override void Data_Release()
    {
        Util.ListDeleteAll(ref UnitSkillLevelData);
    }

    private void Load_Char_Skill_LevelUp_Table()
    {
        var fileName = "Char_Skill_LevelUp_Table";

        UnitSkillLevelData = LoadFile<List<sSkillNeedGold>>(fileName);
    }

    public int Get_SkillLevel_NeedGold(int iSlotIndex, int iSkill_Level)
    {
        var ret = 0;

        // The level picks the list row by position, not by its SkillLevel field, and the slot must
        // be 0 to 3; either index out of range returns 0, e.g. slot 4.
        if (iSkill_Level < 0 || UnitSkillLevelData.Count <= iSkill_Level) return 0;
        if (iSlotIndex < 0 || MAX_SKILL <= iSlotIndex) return 0;

        ret = UnitSkillLevelData[iSkill_Level].NeedGold[iSlotIndex];

        return ret;
    }
}
