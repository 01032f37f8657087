/*
 * With SetTargetAll set, an area skill releases one effect per current target instead of
 * iAttackEffect_Count; its single-use stop test always uses the target count.
 */
using UnityEngine;


public class Skill_Area_TargetAll : Skill_Area_Main
{
    protected override void TargetCheck()
    {
        if (bTargetAll)
        {
            iRealTargetCount = TargetChar.Length;
        }
        else
        {
            iRealTargetCount = Base_Info.iAttackEffect_Count;
        }
    }
    protected override bool IsEffectMaxCount()
    {
        return (iCurrentCreateSkillIndex >= TargetChar.Length);
    }
}
