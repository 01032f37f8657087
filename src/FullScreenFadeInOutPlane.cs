/*
 * Fades a coloured full-screen plane in and out by scaling the creation colour's alpha by a 0-to-1
 * ratio that coroutines drive. FadeStart picks the direction, stops any running fade and calls the
 * start and done hooks that subclasses override; the default fade-out hook deactivates the plane.
 * Speeds are in ratio units per second, so a speed of 5 fades in 0.2 s, and a speed of zero or
 * less jumps straight to the end. Disabling the component resets the state, so the next fade
 * starts fresh.
 */
using UnityEngine;
using System.Collections;


public class FullScreenFadeInOutPlane : ColorChangeScreenPlane
{
	enum E_FADE_STATE
	{
		NONE,
		FADE_IN,
		FADE_OUT,
	}


	E_FADE_STATE _fadeState;
	float _alphaRatio;

	float _fadeInSpeed = 5.0f;
	float _fadeOutSpeed = 5.0f;

	/// <summary>
	/// Peak alpha, taken from the creation colour; the alpha shown is this value times _alphaRatio.
	/// </summary>
	float _alpha = 1f;

	void OnDisable()
	{
		_fadeState = E_FADE_STATE.NONE;
		
		_alphaRatio = 0f;
	}

	virtual protected void OnFadeInStart()
	{
	}

	virtual protected void OnFadeInDone()
	{
	}
	
	virtual protected void OnFadeOutStart()
	{
	}

	virtual protected void OnFadeOutDone()
	{
		SetActive(false);
	}

	protected bool CreatePlane(tk2dCamera gameCamera, float invZoomFactor, int sortingOrder, ref Color color, float fadeInSpeed, float fadeOutSpeed)
	{
		Shader shader = Shader.Find("SR/SingleColor");
		
		if (null == shader)
		{
			return false;
		}
		
		float posZ = gameCamera.ScreenCamera.nearClipPlane + 1.0f;
		
		CreatePlane(gameCamera, invZoomFactor, sortingOrder, posZ, ref color, fadeInSpeed, fadeOutSpeed, shader);
		
		return true;
	}
	
	protected void CreatePlane(tk2dCamera gameCamera, float invZoomFactor, int sortingOrder, float posZ, ref Color color, float fadeInSpeed, float fadeOutSpeed, Shader shader)
	{
		_colorPlane = color;
		
		_fadeInSpeed = fadeInSpeed;
		_fadeOutSpeed = fadeOutSpeed;
		_alpha = color.a;
		
		CreateColorChangePlane(gameCamera, invZoomFactor, sortingOrder, posZ, ref color, shader);
	}

	///////////////////////////////////////////////////////////////////////////////////////////////////
	
	void ApplyAlpha()
	{
		ApplyAlpha(_alpha * _alphaRatio);
	}

	IEnumerator UpdateFadeIn()
	{
		_fadeState = E_FADE_STATE.FADE_IN;
		
		_alphaRatio = 0;
		
		while (true)
		{
			float offset = _fadeInSpeed * Time.deltaTime;
			_alphaRatio = Mathf.Min(1, _alphaRatio + offset);
			
			ApplyAlpha();
			
			// The exact comparison works because Mathf.Min clamps the ratio to exactly 1.
			if (_alphaRatio == 1)
			{
				OnFadeInDone();
				break;
			}
			
			yield return null;
		}
	}
	
	IEnumerator UpdateFadeOut()
	{
		_fadeState = E_FADE_STATE.FADE_OUT;
		
		_alphaRatio = 1;
		
		while (true)
		{
			float offset = _fadeOutSpeed * Time.deltaTime;
			_alphaRatio -= offset;
			
			// The done hook runs before a ratio at or below zero is applied, so the last alpha
			// pushed is the previous frame's.
			if (_alphaRatio <= 0f)
			{
				OnFadeOutDone();
				break;
			}
			
			ApplyAlpha();
			
			yield return null;
		}
	}
	
	public void FadeStart(bool bFadeIn)
	{
		if (bFadeIn)
		{
			if (_fadeState == E_FADE_STATE.FADE_IN) return;

			if (cachingGO.activeSelf)
			{
				StopAllCoroutines();
			}
			else
			{
				SetActive(true);
				OnFadeInStart();
			}

			if (_fadeInSpeed <= 0f)
			{
				_alphaRatio = 1f;
				ApplyAlpha();
				OnFadeInDone();
			}
			else if (cachingGO.activeInHierarchy == false)
			{
				OnFadeInDone();
			}
			else
			{
				StartCoroutine(UpdateFadeIn());
			}
		}
		else
		{
            if (cachingGO.activeInHierarchy == false)
            {
                OnFadeOutDone();
                return;
            }

            if ( _fadeState == E_FADE_STATE.FADE_OUT ) return;
			
            OnFadeOutStart();

            StopAllCoroutines();

			if (_fadeOutSpeed <= 0f)
			{
				OnFadeOutDone();
			}
			else
			{
				StartCoroutine(UpdateFadeOut());
			}
		}
	}
}
