/*
 * Shows accumulated raid boss damage as a counting label and a two-slider gauge. AddDamage tweens
 * the label from the old total to the new one and queues the same amount for the gauge.
 * co_UpdateGauge drains that amount at a fixed speed. Each time a bar's worth is used up, it
 * empties the top slider and swaps it with the one behind.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_InGameUI_Raid_Boss_Damage : CachingMonoBehaviour
{
	[SerializeField] private TweenCount Label_Damage;

	[SerializeField] private UISlider Slider_1;
	[SerializeField] private UISlider Slider_2;

	[SerializeField] private List<Color> _ColorList = new List<Color>();
	[SerializeField] private int _GaugeDamageMax = 10000;
	[SerializeField] private float _GaugeAniTime = 0.5f;

	// for gauge
	private int _currSliderDepth	= 0;
	private int _nextSliderDepth	= 0;
	private UISlider _currSlider	= null;
	private UISlider _nextSlider	= null;
	private int _iNextColorIndex	= 0;
	private int _iAccumDamage		= 0;
	private float _fGaugeDamageRecv			= 0f;
	private float _fGaugeDamageBarRemain	= 0f;
	private float _fGaugeAniSpeed			= 1f;



	public void Init()
	{
		_currSliderDepth = Slider_1.foregroundWidget.depth;
		_nextSliderDepth = Slider_2.foregroundWidget.depth;

		// In NGUI a widget with higher depth draws on top, so the larger depth is kept for the
		// current slider.
		if (_currSliderDepth < _nextSliderDepth)
		{
			var tmp = _currSliderDepth;
			_currSliderDepth = _nextSliderDepth;
			_nextSliderDepth = tmp;

			Slider_1.foregroundWidget.depth = _currSliderDepth;
			Slider_2.foregroundWidget.depth = _nextSliderDepth;
		}

		_currSlider = Slider_1;
		_nextSlider = Slider_2;

		_iNextColorIndex = 0;
		setSliderColor(_currSlider);
		setSliderColor(_nextSlider);

		_iAccumDamage = 0;
		_fGaugeDamageRecv = 0f;
		_fGaugeDamageBarRemain = _GaugeDamageMax;
		// This is the speed, in damage per second, that drains a full bar in _GaugeAniTime; the
		// defaults 10000 and 0.5 give 20000. The 0.01 floor avoids dividing by zero.
		_fGaugeAniSpeed = (float)_GaugeDamageMax / Mathf.Max(0.01f, _GaugeAniTime);

		Label_Damage.uiText.text = "0";
	}

	protected override void OnDestroy()
	{
		Label_Damage = null;
		Slider_1 = null;
		Slider_2 = null;
		_ColorList.Clear();
		_ColorList = null;

		base.OnDestroy();
	}


	public void AddDamage(int iDeltaDamage)
	{
		Label_Damage.from = _iAccumDamage;
		_iAccumDamage += iDeltaDamage;
		Label_Damage.to = _iAccumDamage;
		Label_Damage.PlayForward();

		recvGaugeDamage(iDeltaDamage);
	}

	public void OnAddDamagePlayDone()
	{
		Label_Damage.ResetToBeginning();
	}

	private void setSliderColor(UISlider slider)
	{
		slider.foregroundWidget.color = _ColorList[_iNextColorIndex++];
		// Colors cycle through _ColorList and wrap to the start, and each refreshed slider starts
		// full.
		if (_iNextColorIndex >= _ColorList.Count) _iNextColorIndex = 0;

		slider.value = 1f;
	}

	private void recvGaugeDamage(int iDeltaDamage)
	{
		_fGaugeDamageRecv += iDeltaDamage;

		StopAllCoroutines();
		StartCoroutine(co_UpdateGauge());
	}

	private IEnumerator co_UpdateGauge()
	{
		while (_fGaugeDamageRecv > 0f)
		{
			yield return null;

			float fDeltaRecv = TimeUtil.deltaTime * _fGaugeAniSpeed;

			if (fDeltaRecv < _fGaugeDamageRecv)
			{
				_fGaugeDamageRecv -= fDeltaRecv;
			}
			else
			{
				fDeltaRecv = _fGaugeDamageRecv;
				_fGaugeDamageRecv = 0f;
			}

			if (fDeltaRecv < _fGaugeDamageBarRemain)
			{
				_fGaugeDamageBarRemain -= fDeltaRecv;
			}
			else
			{
				// For example, 5000 arriving with 3000 left empties the bar and carries 2000 over,
				// leaving 8000 on the swapped-in slider. That slider takes the front depth, while
				// the old one moves behind with the next color.
				_fGaugeDamageBarRemain = (float)_GaugeDamageMax - (fDeltaRecv - _fGaugeDamageBarRemain);

				var tmp = _currSlider;
				_currSlider = _nextSlider;
				_currSlider.foregroundWidget.depth = _currSliderDepth;
				_nextSlider = tmp;
				_nextSlider.foregroundWidget.depth = _nextSliderDepth;

				setSliderColor(_nextSlider);
			}
			
			_currSlider.value = _fGaugeDamageBarRemain / (float)_GaugeDamageMax;
		}
	}

	private void OnEnable()
	{
		// Unity stops coroutines when the object is disabled, so pending gauge damage resumes
		// draining here.
		if (_fGaugeDamageRecv > 0f)
		{
			StartCoroutine(co_UpdateGauge());
		}
	}
}
