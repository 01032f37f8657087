/*
 * Adds one tint colour to the base full-screen plane and keeps both the colour and the plane's
 * material, so subclasses can change the colour and push it to the material. CreatePlane returns
 * false without building anything when the shader cannot be found.
 */
using UnityEngine;


public class ColorChangeScreenPlane : FullScreenPlane
{
    Material _mtrlPlane;

    protected Color _colorPlane = Color.clear;

    protected bool CreatePlane(tk2dCamera gameCamera, float invZoomFactor, int sortingOrder, ref Color color)
	{
        Shader shader = Shader.Find("SR/SingleColor");
		
		if (null == shader)
        {
            return false;
        }

        float posZ = gameCamera.ScreenCamera.nearClipPlane + 1.0f;
		CreateColorChangePlane(gameCamera, invZoomFactor, sortingOrder, posZ, ref color, shader);

		return true;
	}
	
	protected void CreateColorChangePlane(tk2dCamera gameCamera, float invZoomFactor, int sortingOrder, float posZ, ref Color color, Shader shader)
	{
        _colorPlane = color;
        _mtrlPlane = CreatePlane(gameCamera, invZoomFactor, sortingOrder, posZ, shader);
    }

    protected override void OnDestroy()
	{
        _mtrlPlane = null;

        base.OnDestroy();
    }

    protected void ApplyColor()
    {
        ApplyColor(_mtrlPlane, ref _colorPlane);
    }

	protected void ApplyAlpha(float a)
	{
		// Only the alpha changes; the RGB set at creation is kept.
		_colorPlane.a = a;
		ApplyColor();
	}
}
