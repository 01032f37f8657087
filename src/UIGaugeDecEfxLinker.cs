/*
 * Passes the slider's current value to the assigned decrease effect on each change notification.
 */
using UnityEngine;

public class UIGaugeDecEfxLinker : UIGaugeCtrl
{
	[SerializeField] protected UIGaugeDecEfx _hpBarDecEfx;

	public void OnChangeValue()
	{
		if (_hpBarDecEfx != null && _uiSlider != null) {
			_hpBarDecEfx.OnChangeValue(_uiSlider.value);
		}
	}
}
