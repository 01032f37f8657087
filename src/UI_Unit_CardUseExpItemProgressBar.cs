/*
 * Shows one card's level and exp bar and runs the animated use of exp items on it. SetCharInfo
 * must run first, because it builds the CardInfo that every other method reads. UsedItem starts a
 * use, and the ItemByCardEvent delegate decides whether each use is valid. _uiProgressiveUse
 * animates the bar through RefreshProgressiveUse and reports completion to OnProgressiveUseDone.
 * While the item button stays pressed, that callback asks the delegate for another use, so uses
 * repeat until the delegate refuses.
 */
using UnityEngine;

public class UI_Unit_CardUseExpItemProgressBar : MonoBehaviour
{
	/// <summary>
	/// Callback that applies or checks one item use on the card; a false result ends the current
	/// use.
	/// </summary>
	public delegate bool ItemByCardEvent(UI_Inventory_ItemUse.CardInfo cardInfo);

	[SerializeField] UILabel Label_Level;
	[SerializeField] UILabel Label_Exp;
	[SerializeField] UIProgressBar Bar_Exp;
	[SerializeField] UI_ExpItemProgressiveUse _uiProgressiveUse;

	private UI_Inventory_ItemUse.CardInfo _cardInfo = null;
	/// <summary>
	/// Marks that the current use came from a click, so a pressed state right after it doesn't
	/// chain another use.
	/// </summary>
	private bool bClickedItem = false;
	
	UI_Unit_ItemUse_ItemInfo UseCellIfno = null;
	ItemByCardEvent _ItemEvent = null;

	public UI_Inventory_ItemUse.CardInfo m_CardInfo
	{
		get
		{
			return _cardInfo;
		}
	}

	void OnDestroy()
	{
		Label_Level = null;
		Label_Exp = null;
		Bar_Exp = null;
		_uiProgressiveUse = null;
		_cardInfo = null;
	}
	
	public void StopIncreasingExpBar()
	{
		if(_uiProgressiveUse != null)
			_uiProgressiveUse.Stop();
	}

	public void SetCharInfo(PlayerMyCharInfo myCard)
	{
		StopIncreasingExpBar();

		int iMaxExp = MonoSingleton<Info_Manager>.instance.User.GetMaxCharExp();
		int MaxCharLevel = MonoSingleton<Info_Manager>.instance.User.GetMaxCharLevel();

		// Builds a fresh CardInfo from the card and the user-level exp and level caps; later
		// animations work on this object.
		_cardInfo = new UI_Inventory_ItemUse.CardInfo(myCard, iMaxExp, MaxCharLevel);
		
		Refresh();
	}

	private void Refresh()
	{
		SetCardLevelAndExpBar(_cardInfo.iLevel, _cardInfo.GetExpRate(), _cardInfo.isEnableAccumExp, _cardInfo.iOffsetExp, _cardInfo.iNeedExpForLevelUp);
	}

	/// <summary>
	/// Writes the level label and the exp bar. Accumulating exp shows the current and needed
	/// numbers with a green bar, and a maxed card shows the max string with a teal bar.
	/// </summary>
	private void SetCardLevelAndExpBar(int iLevel, float expRate, bool isEnableAccumExp, int iOffsetExp, int iNeedExp)
	{
		Label_Level.text = Info_String.FormatLevelString(iLevel);
		UIWidget fgWidget = Bar_Exp.foregroundWidget;
		if (isEnableAccumExp)
		{
			Label_Exp.text = LevelData.FormatExpString(iLevel, iOffsetExp, iNeedExp);
			if (fgWidget != null) fgWidget.color = Color.green;
		}
		else
		{
			Label_Exp.text = Info_String.FormatExpMaxString();
			if (fgWidget != null) fgWidget.color = new Color32(0, 160, 160, 255);
		}
		Bar_Exp.value = expRate;
	}

	/// <summary>
	/// Starts an item use on this card. It returns false while an animation is still playing, so
	/// the caller can tell the request was not taken. A use starts only when the cell is pressed or
	/// the call came from a click.
	/// </summary>
	public bool UsedItem(UI_Unit_ItemUse_ItemInfo _CellIfno,bool _bClicked,ItemByCardEvent _event)
	{
		if (_uiProgressiveUse != null && _uiProgressiveUse.isPlay)
			return false;

		UseCellIfno = _CellIfno;
		bClickedItem = _bClicked; 
		_ItemEvent = _event;
		
		if (UseCellIfno.bPressedUse || _bClicked)
		{
			PlayProgressiveUse();
		}

		return true;
	}

	void PlayProgressiveUse()
	{
		// The delegate runs before any animation. When it refuses, or there is no animator,
		// completion runs straight away without animating.
		bool validUse = _ItemEvent(_cardInfo);
		if (_uiProgressiveUse != null && validUse)
		{
			_uiProgressiveUse.Play(_cardInfo, RefreshProgressiveUse, OnProgressiveUseDone);
		}
		else
		{
			OnProgressiveUseDone();
		}
	}

	/// <summary>
	/// Animation frames always pass true for accumulating exp, so the bar stays green while the
	/// animation runs.
	/// </summary>
	void RefreshProgressiveUse(int iLevel, float expRate, int iOffsetExp, int iNeedExp)
	{
		SetCardLevelAndExpBar(iLevel, expRate, true, iOffsetExp, iNeedExp);
	}

	/// <summary>
	/// Redraws the final values and stores them as the new baseline. The return value tells the
	/// animator whether to stop: true ends, false means another use was accepted.
	/// </summary>
	bool OnProgressiveUseDone()
	{
		Refresh();
		_cardInfo.SetPrevValues();
		bool endDone = true;
		// Only a held press chains another use. A click clears its flag and ends after one use.
		if (UseCellIfno.bPressedUse)
		{
			if (bClickedItem)
			{
				bClickedItem = false;
			}
			else
			{
				bool moreUse = _ItemEvent(_cardInfo);
				endDone = !moreUse;
			}
		}
		return endDone;
	}
}
