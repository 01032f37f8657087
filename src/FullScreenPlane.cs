/*
 * Turns its own object into a centred rectangle mesh on the camera's layer, sized from the
 * camera's native resolution times invZoomFactor, and returns a new material built from the given
 * shader. ApplyColor writes to that material's _Color only when the material exists and has that
 * property.
 */
using UnityEngine;


public class FullScreenPlane : CachingMonoBehaviour
{
	protected Material CreatePlane(tk2dCamera gameCamera, float invZoomFactor, int sortingOrder, float posZ, Shader shader)
	{
		int layer = gameCamera.gameObject.layer;

		float rectWidth = gameCamera.nativeResolutionWidth * invZoomFactor;
		float rectHeight = gameCamera.nativeResolutionHeight * invZoomFactor;
		float halfWidth = rectWidth * 0.6f;
		float halfHeight = rectHeight * 0.7f;
		
		cachingGO.layer = layer;
		
		Transform cachingTR = this.cachingTR;
		cachingTR.localPosition = new Vector3(0f, 0f, posZ);
		cachingTR.localScale = Vector3.one;
		cachingTR.localRotation = Quaternion.identity;			
		
		Material material = new Material(shader);
		
		Util.AddRectMeshCenterPivot(cachingGO, material, sortingOrder, halfWidth, halfHeight, false);
		
		return material;
	}

	protected void ApplyColor(Material mtrlPlane, ref Color color)
	{
		if (null == mtrlPlane) return;

		if (mtrlPlane.HasProperty("_Color"))
        {
			mtrlPlane.SetColor("_Color", color);
        }
	}
}
