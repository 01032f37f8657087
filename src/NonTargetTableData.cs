/*
 * Holds a non-targeted skill setup: direction source, base direction and angle range, goal
 * position, sustain time, scope size, random explosion delay and a side-damage flag.
 * LoadNonTargetTableData copies every field from the NonTargetTableData on
 * goLoadNonTargetTableData, then registers this GameObject with the editor's SkillTable_Data when
 * bIsEqualRangeType(NONTARGET) returns true.
 */
using UnityEngine;

[System.Serializable]
public class NonTargetTableData : MonoBehaviour
{
    public string strSavePefabName;
    public GameObject goLoadNonTargetTableData;
    public Info_NonTargetSkill.eNonTarget_DirectionType eDirectionType = Info_NonTargetSkill.eNonTarget_DirectionType.CASTCHAR;

    public Vector2 vecEffectDirection = Vector2.right;
    public float fEffectAngleMin = 0.0f;
    public float fEffectAngleMax = 0.0f;

    public float fGoalWidthPos = 0.0f;
    public float fGoalHeightPos = 0.0f;

    public float fEffectSustainmentTime = 10.0f;


    public float fScopeWidthRange = 0.0f;
    public float fScopeHeightRange = 0.0f;

    public float fExplosionDelayRandomTime = 0.0f;

    public bool bSideCharDamage = true;
 
    public void LoadNonTargetTableData()
    {
        if (goLoadNonTargetTableData == null)
            return;

        // The linked object must carry a NonTargetTableData, or Clone receives null and fails on
        // its first read.
        this.Clone(goLoadNonTargetTableData.GetComponent<NonTargetTableData>());

        if (MonoSingleton<SkillTableInspectorProcess>.instance.EffectEdit.bIsEqualRangeType(Info_Skill.eSKILL_RANGE_TYPE.NONTARGET))
        {
            MonoSingleton<SkillTableInspectorProcess>.instance.EffectEdit._goNonTargetTableData_ = this.gameObject;
        }
    }


    void Clone(NonTargetTableData destData)
    {
        strSavePefabName = destData.strSavePefabName;
        // Clearing the link makes later LoadNonTargetTableData calls return early until a new
        // source is set.
        goLoadNonTargetTableData = null;

        eDirectionType = destData.eDirectionType;
        // Vector2 is a struct, so this copies the value and later edits stay independent.
        vecEffectDirection = destData.vecEffectDirection;
        fEffectAngleMin = destData.fEffectAngleMin;
        fEffectAngleMax = destData.fEffectAngleMax;

        fGoalWidthPos = destData.fGoalWidthPos;
        fGoalHeightPos = destData.fGoalHeightPos;
        fEffectSustainmentTime = destData.fEffectSustainmentTime;


        fScopeWidthRange = destData.fScopeWidthRange;
        fScopeHeightRange = destData.fScopeHeightRange;

        fExplosionDelayRandomTime = destData.fExplosionDelayRandomTime;

        bSideCharDamage = destData.bSideCharDamage;
    }
}
