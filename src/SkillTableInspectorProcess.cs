/*
 * Singleton that, on Awake, finds the active GameObject named EffectEdit and keeps its
 * SkillTable_Data, whose create type callers set here.
 */
using UnityEngine;

public class SkillTableInspectorProcess : MonoSingleton<SkillTableInspectorProcess>
{
    /// <summary> 오브젝트 </summary>
    public SkillTable_Data EffectEdit;



    protected override void Awake()
    {
        base.Awake();

        EffectEdit = UnityEngine.GameObject.Find("EffectEdit").GetComponent<SkillTable_Data>();
    }

    // 인스펙터 모드 바뀜.
    public void EffectEditChangeCreateType(SkillTable_Data.eSKILL_CREATE_TYPE createType)
    {      
        EffectEdit.eSkillCreateType = createType;      
    }
}
