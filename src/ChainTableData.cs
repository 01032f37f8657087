/*
 * Holds a chain skill setup: chain type, effect life time and hit count. LoadChainTableData copies
 * these from the ChainTableData on goLoadChainTableData, clears that link, and registers this
 * GameObject with the editor's SkillTable_Data when bIsEqualRangeType(CHAIN) returns true.
 */
using UnityEngine;

[System.Serializable]
public class ChainTableData : MonoBehaviour
{
    public string strSavePefabName;
    public GameObject goLoadChainTableData;    

    public Info_Skill.eSkill_Chain_Type eChainType = Info_Skill.eSkill_Chain_Type.CHAIN_MOVE;

    // 이펙트 표시 시간.
    public float fChainLifeTime = 1.0f;

    // 체인 타입이 SHOW_ALL 경우 최대 타격 횟수.
    public int iHitCount = 0;

    public void LoadChainTableData()
    {
        if (goLoadChainTableData == null)
            return;

        this.Clone(goLoadChainTableData.GetComponent<ChainTableData>());

        if (MonoSingleton<SkillTableInspectorProcess>.instance.EffectEdit.bIsEqualRangeType(Info_Skill.eSKILL_RANGE_TYPE.CHAIN))
        {
            MonoSingleton<SkillTableInspectorProcess>.instance.EffectEdit._goChainTableData_ = this.gameObject;
        }
    }

    void Clone(ChainTableData destData)
    {
        strSavePefabName = destData.strSavePefabName;
        // With the link cleared, calling LoadChainTableData again does nothing.
        goLoadChainTableData = null;

        eChainType =    destData.eChainType;
        fChainLifeTime = destData.fChainLifeTime;
        iHitCount =  destData.iHitCount;
    }
}
