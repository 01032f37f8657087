/*
 * Drives a character's HP bar. LinkToChar activates it, shows the attribute icon, colors the gauge
 * by side and load type, and fills it. SetHP and SetSheildValue then update the two gauges as
 * ratios. The shield gauge starts hidden from onInit and appears only while its value is positive.
 */
using UnityEngine;

public class Hud_HpBar : HudInstT<Hud_HpBar>
{
	[SerializeField] private UILabel debugLabel;
	

	[SerializeField] private UISprite				_sprAttr;
	[SerializeField] private HPBarGaugeCtrl			_hpCtrlGauge;
	[SerializeField] private UIGaugeDecEfxLinker	_sheildCtrlGauge;
	//=================================================================================================
	// implement protected methods of parent
	//=================================================================================================

	protected override void onInit()
	{
		HideSheild();
	}

	protected override void OnDestroy()
	{
		_sprAttr = null;
		_hpCtrlGauge = null;
		_sheildCtrlGauge = null;

		base.OnDestroy();
	}

	//=================================================================================================
	// define public methods
	//=================================================================================================

	public void LinkToChar(Char ownerChar)
	{
		SetActive(true);

		SetIcon(ownerChar.Info.AttrType);

		if(_hpCtrlGauge != null)
		{
			bool bPlayerSide = ownerChar.IsPlayerTag();

			_hpCtrlGauge.SetColor(bPlayerSide, ownerChar.LoadType);
			_hpCtrlGauge.SetValue(1.0f);
		}
	}

	private void SetIcon(Def.E_ATTRIBUTE attrType)
	{
		// Any enum value above zero counts as an attribute; zero or below hides the icon sprite.
		bool bActive = (attrType > 0);

		_sprAttr.SetActive(bActive);

		if (bActive && _sprAttr != null)
		{
			IconUtil.SetSpellPropertyIcon(attrType, _sprAttr);
		}
	}
	
	public void SetDebugLabel(string str)
	{
		if(debugLabel.cachedGameObject.activeSelf)
			debugLabel.text = str;
	}

	public void SetHP(float currHP, float maxHP)
	{
		if(_hpCtrlGauge != null)
		{
			// The gauge takes current over max, so 250 of 1000 gives 0.25; zero or negative HP
			// pins it at 0.
			_hpCtrlGauge.SetValue((currHP > 0) ? (currHP / maxHP) : 0.0f);
		}
	}

	public void HideSheild()
	{
		if(_sheildCtrlGauge != null)
		{
			_sheildCtrlGauge.SetActive(false);
		}
	}

	public void SetSheildValue(float currVal, float maxVal)
	{
		if(_sheildCtrlGauge != null)
		{
			// For example, 30 of 120 shows the shield at 0.25; at zero or below the gauge is
			// hidden rather than drawn empty.
			if (currVal > 0)
			{
				_sheildCtrlGauge.SetActive(true);
				_sheildCtrlGauge.SetValue((currVal / maxVal));
			}
			else
			{
				_sheildCtrlGauge.SetActive(false);
			}
		}
	}
}
