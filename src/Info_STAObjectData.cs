/*
 * Unity asset that holds references to cast, skill and hit effect objects and to several skill
 * table objects, so they can be set in the editor and saved with the asset.
 */
using UnityEngine;

[System.Serializable]
public class Info_STAObjectData : ScriptableObject
{
    [SerializeField] public GameObject goCastEffect;
    [SerializeField] public GameObject goSkillEffect;
    [SerializeField] public GameObject goHitEffect;
    [SerializeField] public GameObject goAreaTableData;
    [SerializeField] public GameObject goBezierTableData;
    [SerializeField] public GameObject goNonTargetTableData;
    [SerializeField] public GameObject goObjectSkillTableData;
    [SerializeField] public GameObject goSkillActionTableData;

    /// <summary>
    /// Unity calls this when the asset is destroyed; it clears all eight held references.
    /// </summary>
    void OnDestroy()
    {
        goCastEffect = null;
        goSkillEffect = null;
        goHitEffect = null;
        goAreaTableData = null;
        goBezierTableData = null;
        goNonTargetTableData = null;
        goObjectSkillTableData = null;
        goSkillActionTableData = null;
    }
}
