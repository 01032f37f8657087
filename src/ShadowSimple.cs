/*
 * Builds a child object named Shadow carrying a centre-pivot quad mesh. All shadows share one
 * material, created on the first call and kept in a static field. UnLoad drops that material, so
 * the next creation builds a new one.
 */
using UnityEngine;

public class ShadowSimple : CachingMonoBehaviour
{
	public ShadowSimple()
	{
	}
	
	private static Material		_mtrlShare = null;
	
    public static ShadowSimple CreateShadowSimple(Transform trParent, float width)
    {
        ShadowSimple shadowSimple = null;
        if (_mtrlShare == null)
        {
            _mtrlShare = new Material(Shader.Find("SR/ShadowVertexColor"));
            _mtrlShare.mainTexture = SR_Global.Resource_Load_Texture2D("Graphic/InGame/shadow");
            // Shadow intensity is read only when the material is built, so later changes take
            // effect only after UnLoad and the next creation.
            if (_mtrlShare.HasProperty("_ShadowIntensity")) _mtrlShare.SetFloat("_ShadowIntensity", MapStageInfoMgr.shadowIntensity);
        }
        GameObject moduleObj = new GameObject("Shadow");
        shadowSimple = moduleObj.AddComponent<ShadowSimple>();
        Util.AddRectMeshCenterPivot(shadowSimple.cachingGO, _mtrlShare, 0, 0.5f, 0.175f);
        Transform trShadow = shadowSimple.cachingTR;
        trShadow.parent = trParent;
        trShadow.localPosition = new Vector3(0, 0, 500);
        trShadow.localRotation = Quaternion.identity;
        shadowSimple.SetWidth(width);
        return shadowSimple;
    }

    public static void UnLoad()
    {
        _mtrlShare = null;
    }

    public void SetWidth(float w)
    {
        // The same width scales both x and y, so the quad keeps its proportions.
        cachingTR.localScale = new Vector3(w, w, 1);
    }
}
