/*
 * Scroll cell that applies an item to one character card and animates the card's level and
 * experience bar. A press schedules ivk_CheckPriodicUse after _pressUseStartTime. A release before
 * then is a click that cancels the schedule and uses the item once, while a hold keeps using it
 * because each finished animation triggers another use while the cell is still pressed. Whether a
 * use or unuse happens is decided by the callbacks passed to SetCharInfo; this cell only plays the
 * result through _uiProgressiveUse, or redraws at once when that is absent.
 */
using System;
using BrivaFen;
using UnityEngine;

public class UI_Inventory_UseToChar : UIScrollCell
{
	public delegate bool FuncOnItemUnusedByCard(UI_Inventory_ItemUse.CardInfo cardInfo);

	public delegate bool FuncOnItemUsedByCard(UI_Inventory_ItemUse.CardInfo cardInfo);

	[SerializeField]
	private UILabel Label_Name;

	[SerializeField]
	private UILabel Label_Level;

	[SerializeField]
	private SRCardObjectCreator mCardObject;

	[SerializeField]
	private UIProgressBar Bar_Exp;

	[SerializeField]
	private UISprite Sprite_ExpForeground;

	[SerializeField]
	private GameObject _goLabelExpMax;

	[SerializeField]
	private GameObject _goButton_Unuse;

	[SerializeField]
	private UI_ExpItemProgressiveUse _uiProgressiveUse;

	private UI_Inventory_ItemUse.CardInfo _cardInfo;

	private FuncOnItemUsedByCard _fnOnItemUsedByCard;

	private FuncOnItemUnusedByCard _fnOnItemUnusedByCard;

	/// <summary>
	/// This is the hold delay, in seconds, before repeated use starts.
	/// </summary>
	[SerializeField]
	private float _pressUseStartTime = 0.5f;

	protected override void clearData()
	{
		StopIncreasingExpBar();
		_cardInfo = null;
		_fnOnItemUsedByCard = null;
	}

	protected override void OnDestroy()
	{
		Label_Name = null;
		Label_Level = null;
		mCardObject = null;
		Bar_Exp = null;
		Sprite_ExpForeground = null;
		_goLabelExpMax = null;
		_goButton_Unuse = null;
		_uiProgressiveUse = null;
		_cardInfo = null;
		_fnOnItemUsedByCard = null;
		base.OnDestroy();
	}

	private void StopIncreasingExpBar()
	{
		if (_uiProgressiveUse != null)
		{
			_uiProgressiveUse.Stop();
		}
	}

	public void SetCharInfo(UI_Inventory_ItemUse.CardInfo cardInfo, FuncOnItemUsedByCard fnUse, FuncOnItemUnusedByCard fnUnuse)
	{
		StopIncreasingExpBar();
		// The name and card image reload only when a different card is bound, so a reused cell
		// showing the same card keeps them; the bar, the previous values and the callbacks are
		// refreshed every time.
		if (_cardInfo != cardInfo)
		{
			_cardInfo = cardInfo;
			Label_Name.text = MonoSingleton<Info_Manager>.instance.Char.GetCharName(_cardInfo.iPID);
			AsyncTextureLink asyncTextureLink = asyncTextureLinker;
			if (asyncTextureLink != null)
			{
				asyncTextureLink.SetCardObjectData(SRCardObject.ECARD_TYPE.CHAR, _cardInfo.iPID, _cardInfo.nUID, ref mCardObject, true);
			}
		}
		_cardInfo.SetPrevValues();
		SetCardLevelAndExpBar();
		_fnOnItemUsedByCard = fnUse;
		_fnOnItemUnusedByCard = fnUnuse;
	}

	private void SetCardLevelAndExpBar()
	{
		_goButton_Unuse.SetActive(_cardInfo.iUsedQty > 0);
		SetCardLevelAndExpBar(_cardInfo.iLevel, _cardInfo.GetExpRate(), _cardInfo.isEnableAccumExp);
	}

	private void SetCardLevelAndExpBar(int iLevel, float expRate, bool isEnableAccumExp, int notuse1 = 0, int notuse2 = 0)
	{
		Label_Level.text = iLevel.ToString();
		// The bar is green when experience can still accumulate; otherwise it is teal and the max
		// label is shown.
		if (isEnableAccumExp)
		{
			Sprite_ExpForeground.color = Color.green;
			_goLabelExpMax.SetActive(value: false);
		}
		else
		{
			Sprite_ExpForeground.color = new Color32(0, 160, 160, byte.MaxValue);
			_goLabelExpMax.SetActive(value: true);
		}
		Bar_Exp.value = expRate;
	}

	protected override void onPressed(bool bPressed, bool bCancelByDrag)
	{
		if (bPressed)
		{
			// No use is scheduled without a card and a use callback, so a press never reaches
			// UseItem with either of them missing.
			if (_cardInfo != null && _fnOnItemUsedByCard != null)
			{
				Invoke("ivk_CheckPriodicUse", _pressUseStartTime);
			}
		}
		else if (bCancelByDrag)
		{
			CancelInvoke();
		}
	}

	private void ivk_CheckPriodicUse()
	{
		if (isPressed)
		{
			UseItem();
		}
	}

	protected override void onClicked()
	{
		// A pending invoke means the hold delay has not passed, so the release counts as a single
		// click.
		if (IsInvoking())
		{
			CancelInvoke();
			UseItem();
		}
	}

	private bool UseItem()
	{
		bool result = false;
		if (_fnOnItemUsedByCard(_cardInfo))
		{
			PlayProgressiveUse();
			result = true;
		}
		return result;
	}

	private void PlayProgressiveUse()
	{
		if (_uiProgressiveUse != null)
		{
			_goButton_Unuse.SetActive(_cardInfo.iUsedQty > 0);
			_uiProgressiveUse.Play(_cardInfo, RefreshProgressiveUse, OnProgressiveUseDone);
		}
		else
		{
			OnProgressiveUseDone();
		}
	}

	private void RefreshProgressiveUse(int iLevel, float expRate, int iOffsetExp, int iNeedExp)
	{
		// This passes true so the bar stays green while the animation runs; the offset and need
		// values go to parameters that are not read.
		SetCardLevelAndExpBar(iLevel, expRate, isEnableAccumExp: true, iOffsetExp, iNeedExp);
	}

	/// <summary>
	/// Redraws from the card, stores its values as the new starting point and, if the cell is still
	/// pressed, tries another use. It returns false only when that use started a new animation.
	/// </summary>
	private bool OnProgressiveUseDone()
	{
		SetCardLevelAndExpBar();
		_cardInfo.SetPrevValues();
		bool result = true;
		if (isPressed)
		{
			result = !UseItem();
		}
		return result;
	}

	public void OnButtonUnuse()
	{
		// Stops any pending hold and any running coroutines before undoing a use.
		CancelInvoke();
		StopAllCoroutines();
		if (_fnOnItemUnusedByCard != null && _fnOnItemUnusedByCard(_cardInfo))
		{
			PlayProgressiveUse();
		}
	}
}
