/*
 * Holds one area-range skill setup as a Unity component and can overwrite it from another
 * AreaTableData placed on goLoadAreaTableData. LoadAreaTableData copies every field through Clone,
 * then registers this GameObject with the SkillTable_Data held by SkillTableInspectorProcess when
 * bIsEqualRangeType(AREA) on it returns true.
 */
using UnityEngine;

[System.Serializable]
public class AreaTableData : MonoBehaviour {

    public string strSavePefabName;
    public GameObject goLoadAreaTableData;        
    
    // 실시간 적체크
    public bool bRealTimeEnemyCheck = false;

    public Info_Skill.eSkill_Area_StartPositionType eStartPositionType;
    public Info_Skill.eSkill_Area_UpdatePositionType eUpdatePositionType;

    public int iAreaWidth = 400;
    public int iAreaHeight = 400;
      
    public int iRelativePosX = 0;
    public int iRelativePosY = 0;

    // 이펙트 표시 시간.
    public float fEffectLifeTime = 1.0f;


    public void LoadAreaTableData()
    {
        if (goLoadAreaTableData == null)
            return;

        // The linked object must carry an AreaTableData component, or GetComponent yields null and
        // Clone fails on its first field read.
        this.Clone(goLoadAreaTableData.GetComponent<AreaTableData>());

        if (MonoSingleton<SkillTableInspectorProcess>.instance.EffectEdit.bIsEqualRangeType(Info_Skill.eSKILL_RANGE_TYPE.AREA))
        {
            // EffectEditManager 에서만 사용되는 부분이다.
            MonoSingleton<SkillTableInspectorProcess>.instance.EffectEdit._goAreaTableData_ = this.gameObject;
        }
    }

    void Clone(AreaTableData destData)
    {
        strSavePefabName = destData.strSavePefabName;
        // Clearing the source link means a second LoadAreaTableData call returns at once until a
        // new source is assigned.
        goLoadAreaTableData = null;

        bRealTimeEnemyCheck = destData.bRealTimeEnemyCheck;
        eStartPositionType =    destData.eStartPositionType; 
        eUpdatePositionType =   destData.eUpdatePositionType;
        iAreaWidth =            destData.iAreaWidth;
        iAreaHeight =           destData.iAreaHeight;
        
        iRelativePosX =         destData.iRelativePosX;
        iRelativePosY =         destData.iRelativePosY;

        fEffectLifeTime =       destData.fEffectLifeTime;
    }
}
