/*
 * Builds a full-screen fading plane that hides the HUD when a fade-in starts and shows it again
 * once the fade-out finishes. Create builds the object only when a camera is given. Init then sets
 * up the plane and leaves it inactive until a fade is started.
 */
using UnityEngine;


public class BlackScreenPlane : FullScreenFadeInOutPlane
{
	///////////////////////////////////////////////////////////////////////////////////////////////////
	// override

	
	public static BlackScreenPlane Create(Transform trParent, tk2dCamera gameCamera, float invZoomFactor, int sortingOrder, CameraEffector.ScreenPlaneSetting setting)
	{
		BlackScreenPlane blackScreenPlane = null;
		
		if (null != gameCamera)
		{
			blackScreenPlane = new GameObject("BlackScreen") { transform = { parent = trParent } }.AddComponent<BlackScreenPlane>();
			blackScreenPlane.Init(gameCamera, invZoomFactor, sortingOrder, setting);
		}
		
		return blackScreenPlane;
	}
	
	private void Init(tk2dCamera gameCamera, float invZoomFactor, int sortingOrder, CameraEffector.ScreenPlaneSetting setting)
	{
		Shader shader = Shader.Find("SR/SingleColorZWrite");
		if (null != shader)
		{
			// The plane's local depth is one unit short of the camera's far clip plane. If the
			// shader is missing, no plane is built, but the object is still deactivated.
			float posZ = gameCamera.ScreenCamera.farClipPlane - 1.0f;
			CreatePlane(gameCamera, invZoomFactor, sortingOrder, posZ, ref setting.color, setting.fadeInSpeed, setting.fadeOutSpeed, shader);
		}
		
		SetActive(false);
	}

	override protected void OnFadeInStart()
	{
		base.OnFadeInStart();

		HudMgr.SetShow(false);
	}

	override protected void OnFadeOutDone()
	{
		base.OnFadeOutDone();

		HudMgr.SetShow(true);
	}
}
