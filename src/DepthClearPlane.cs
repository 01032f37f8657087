/*
 * Builds an inactive plane with a depth-writing shader, placed one unit short of the camera's far
 * clip plane.
 */
using UnityEngine;


public class DepthClearPlane : FullScreenPlane
{
	///////////////////////////////////////////////////////////////////////////////////////////////////
	// override
	
	public static DepthClearPlane Create(Transform trParent, tk2dCamera gameCamera, float invZoomFactor, int sortingOrder)
	{
		DepthClearPlane blackScreenPlane = null;
		
		if (null != gameCamera)
		{
			blackScreenPlane = new GameObject("DepthClearScreen") { transform = { parent = trParent } }.AddComponent<DepthClearPlane>();
			blackScreenPlane.Init(gameCamera, invZoomFactor, sortingOrder);
		}
		
		return blackScreenPlane;
	}
	
	private void Init(tk2dCamera gameCamera, float invZoomFactor, int sortingOrder)
	{
		Shader shader = Shader.Find("SR/SingleColorZWrite");
		if (null != shader)
		{
			float posZ = gameCamera.ScreenCamera.farClipPlane - 1.0f;
			Material material = CreatePlane(gameCamera, invZoomFactor, sortingOrder, posZ, shader);
			// A fully transparent colour is written to the material's _Color, if the material has
			// that property.
			Color color = Color.clear;
			ApplyColor(material, ref color);
		}
		
		// The object is deactivated whether or not the shader was found.
		cachingGO.SetActive(false);
	}
}
