/*
 * Stores a spawned object's setup: character ID, action and skill-use patterns, skill IDs,
 * cooldown, delete time, loop flag, move speed and a path of positions. Clone overwrites these
 * from another instance.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ObjectTableData : MonoBehaviour
{

    public string strSavePefabName;
    public GameObject goLoadObjectTableData;


    public int                      CharacterID = 610;

    public Info_AddObject.eACTION_PATTERN       eActionPattern;
    public Info_AddObject.eSKILL_USE_PATTERN    eSkillUsePattern;
    
    // EffectEditor 에서만 사용되는 변수다.
    public GameObject               goLinkSkillTableData_OnlyEffectEditor = null; 
    public List<int>                listSkillID = new List<int>();
    public float                    fSkillCoolTime = 5.0f;
    public float                    fObjectDeleteTime = 2.0f;
    
    public bool                     bLoopPattern = false;

    public float                    fMoveSpeed = 5000.0f;
    public List<Vector2>            listMovePosition = new List<Vector2>();

    void Clone(ObjectTableData destData)
    {
        strSavePefabName = destData.strSavePefabName;
        // Unlike the other table Clones, the source's load link is kept rather than cleared.
        goLoadObjectTableData = destData.goLoadObjectTableData;

        CharacterID = destData.CharacterID;
        eActionPattern = destData.eActionPattern;

        eSkillUsePattern = destData.eSkillUsePattern;

        // This assigns the same list object, so both instances then share one skill ID list; the
        // same holds for listMovePosition below.
        listSkillID = destData.listSkillID;
        fSkillCoolTime = destData.fSkillCoolTime;
        fObjectDeleteTime = destData.fObjectDeleteTime;

        bLoopPattern = destData.bLoopPattern;

        fMoveSpeed = destData.fMoveSpeed;
        listMovePosition = destData.listMovePosition;
    }
}
