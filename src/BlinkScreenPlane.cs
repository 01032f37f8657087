/*
 * Pulses a full-screen colour plane's alpha along a half sine wave, from zero up to alphaMax and
 * back, a set number of times per second. Create builds the object only when a camera exists. Init
 * then builds the plane and either starts blinking or deactivates it. Each activation starts the
 * blink coroutine from OnEnable. BlinkStop only reserves a stop, which the coroutine honours when
 * the current pulse ends; it then clears the reservation and deactivates the plane.
 */
using UnityEngine;
using System.Collections;


public class BlinkScreenPlane : ColorChangeScreenPlane
{
	public class BlinkSetting
	{
		public Color color;
		public float alphaMax;
		public int blinkPerSec;
		
		public BlinkSetting(byte r, byte g, byte b, float maxAlpha, int cntBlink)
		{
			color = new Color32(r, g, b, 0);
			alphaMax = maxAlpha;
			blinkPerSec = cntBlink;
		}
	}

	private const float c_maxRadian = Mathf.PI;
	
	float _radian;
	bool _isBlinkStopReserved = false;

	float _alphaMax = 1.0f;
	float _blinkPerSec = 1.0f;


	///////////////////////////////////////////////////////////////////////////////////////////////////


	public static BlinkScreenPlane Create(Transform trParent, tk2dCamera gameCamera, float invZoomFactor, BlinkSetting setting, bool bAutoStart)
	{
		BlinkScreenPlane colorChangePlane = null;
		
		if (null != gameCamera)
		{
			colorChangePlane = new GameObject("BlinkScreen") { transform = { parent = trParent } }.AddComponent<BlinkScreenPlane>();
			colorChangePlane.Init(gameCamera, invZoomFactor, setting, bAutoStart);
		}
		
		return colorChangePlane;
	}
	
	void Init(tk2dCamera gameCamera, float invZoomFactor, BlinkSetting setting, bool bAutoStart)
	{
		CreatePlane(gameCamera, invZoomFactor, 100, ref setting.color);
		_alphaMax = setting.alphaMax;
		_blinkPerSec = setting.blinkPerSec;

		if (bAutoStart)
		{
			BlinkStart();
		}
		else
		{
			SetActive(false);
		}
	}

	public void BlinkStart()
	{
		_isBlinkStopReserved = false;
		SetActive(true);
	}

	public void BlinkStop()
	{
		_isBlinkStopReserved = true;
	}

	///////////////////////////////////////////////////////////////////////////////////////////////////
	
	void OnEnable()
	{
		StartCoroutine(Co_Blink());
	}
		
	IEnumerator Co_Blink()
	{
		_radian = 0f;
		float alpha = 0f;

		while (true)
		{
			ApplyAlpha(alpha);
			
			yield return null;

			// Each second adds π times blinkPerSec, so one pulse from 0 to π lasts 1/blinkPerSec
			// seconds; at 2 per second, a pulse takes 0.5 s.
			_radian += c_maxRadian * _blinkPerSec * Time.deltaTime;
			if (_radian > c_maxRadian)
			{
				if (_isBlinkStopReserved) break;
				
				do { _radian -= c_maxRadian; } while (_radian > c_maxRadian);
			}

			float ratio = Mathf.Sin(_radian);

			alpha = _alphaMax * ratio;
		}

		_isBlinkStopReserved = false;

		SetActive(false);
	}
}
