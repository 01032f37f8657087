/*
 * Plays a one-shot flash: the plane fades in, holds for fadeInRemainTime seconds, then fades out
 * and deactivates. Init copies the hold time, then builds the plane with sorting order 100. It
 * either starts the flash at once or leaves the plane inactive until FlashBackStart is called.
 */
using UnityEngine;


public class FlashBackPlane : FullScreenFadeInOutPlane
{
	///////////////////////////////////////////////////////////////////////////////////////////////////
	// override


	public static FlashBackPlane Create(Transform trParent, tk2dCamera gameCamera, float invZoomFactor, CameraEffector.FlashBackSetting setting, bool bAutoStart)
	{
		FlashBackPlane flashBackPlane = null;
		
		if (null != gameCamera)
		{
			flashBackPlane = new GameObject("FlashBackScreen") { transform = { parent = trParent } }.AddComponent<FlashBackPlane>();
			flashBackPlane.Init(gameCamera, invZoomFactor, setting, bAutoStart);
		}

		return flashBackPlane;
	}
	
	private void Init(tk2dCamera gameCamera, float invZoomFactor, CameraEffector.FlashBackSetting setting, bool bAutoStart)
	{
		_fadeInRemainTime = setting.fadeInRemainTime;
		
		CreatePlane(gameCamera, invZoomFactor, 100, ref setting.color, setting.fadeInSpeed, setting.fadeOutSpeed);
		
		if (bAutoStart)
		{
			FlashBackStart();
		}
		else
		{
			SetActive(false);
		}
	}

	///////////////////////////////////////////////////////////////////////////////////////////////////

	float _fadeInRemainTime = 0.3f;

	override protected void OnFadeInDone()
	{
		// Invoke calls FadeOutStart by name after the hold delay, so renaming that method would
		// silently break the fade-out.
		Invoke("FadeOutStart", _fadeInRemainTime);
	}

	void FadeOutStart()
	{
		FadeStart(false);
    }

    public void FlashBackStart()
	{
		FadeStart(true);
	}
}
