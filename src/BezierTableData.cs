/*
 * Stores a Bezier path setup for a skill: speed, acceleration, angle type, behaviour flags, a
 * point count and lists of points. Clone overwrites every field from another instance and clears
 * the load link.
 */
using System.Collections.Generic;

[System.Serializable]
public class BezierPoint
{
    public List<Vector2ex>      vecPoint = new List<Vector2ex>();
}
    
[System.Serializable]
public class BezierTableData : UnityEngine.MonoBehaviour { 

    public string   strSavePefabName;
    public UnityEngine.GameObject goLoadBezierTableData;

    public float fBezierSpeed = 0.02F;
    public float fAcc = 0F;
    public Info_Skill.eBEZIER_ANGLE_TYPE eBezierAngleType;

    /// <summary>
    /// Private, so only Clone, which reads it from the source instance, changes it from its default
    /// of one.
    /// </summary>
    private float fBezierTotalSecond = 1.0F;

    public bool bTargetCharBezier = false;
    public bool bRandomBezierUpAndDown = false;

    public bool bPassedDamage = false;

    public int iBezierCount = 0;

    [UnityEngine.SerializeField] 
    public List<BezierPoint> listBezierList = new List<BezierPoint>();

    public bool bNewVersionBezier = true; // default

    void Clone(BezierTableData destData)
    {
        strSavePefabName = destData.strSavePefabName;

        goLoadBezierTableData = null;

        fBezierSpeed = destData.fBezierSpeed;
        fAcc = destData.fAcc;
        eBezierAngleType = destData.eBezierAngleType;
        fBezierTotalSecond = destData.fBezierTotalSecond;

        bTargetCharBezier = destData.bTargetCharBezier;
        bRandomBezierUpAndDown = destData.bRandomBezierUpAndDown;

        bPassedDamage = destData.bPassedDamage;
        iBezierCount = destData.iBezierCount;


        bNewVersionBezier = destData.bNewVersionBezier;

        this.listBezierList.Clear();
        // AddRange copies references, so both instances then share the same BezierPoint objects
        // and their vecPoint lists.
        this.listBezierList.AddRange(destData.listBezierList);
    }
}
