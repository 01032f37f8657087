/*
 * Drives the summoner picker. It feeds a UIScrollPanel from the SummonerSpellData list, acting as
 * its cell data source, and reports the summoner under the settled scroll position back to
 * UI_SpellBook_Main. InitObject registers this object and the scroll-finished handler with the
 * panel, so it must run before SetSummonerList. The class name label always reads the current name
 * from the main object.
 */
using UnityEngine;
using System.Collections.Generic;
using BrivaFen;

public class UI_SpellBook_SummonerList : CachingMonoBehaviour, IScrollCellDataLinker
{
	// CachingMonoBehaviour abstract method
	#region [Required] Frequently Accessed UI Object
	[SerializeField] private UIScrollPanel _scrollPanel;
	[SerializeField] private GameObject _rootScrollArrow;

	// 소환수 계열 이름
	[SerializeField] private UILabel Label_ClassName;
	#endregion

	// IScrollCellDataLinker Variable
	private List<UI_SpellBook_SummonerData.SummonerSpellData> _lstSummonerSpellRef;
	private UI_SpellBook_Main _uiSpellBookMain;

	#region [System] Unity
	// CachingMonoBehaviour abstract method
	protected override void OnDestroy()
	{
		this._scrollPanel = null;
		this._rootScrollArrow = null;
		this.Label_ClassName = null;

		this._uiSpellBookMain = null;
		this._lstSummonerSpellRef = null;
		base.OnDestroy();
	}
	#endregion
	#region [Interface]
	public void InitObject(UI_SpellBook_Main uiMain)
	{
		this._uiSpellBookMain = uiMain;
		if (this._scrollPanel != null)
		{
			this._scrollPanel.InitScrollPanel(this);
			this._scrollPanel.SetFuncOnScrollMoveFinished(this.OnScrollMoveFinished);
		}
	}
	public void OnCloseList()
	{
		if (this._scrollPanel != null)
		{
			this._scrollPanel.OnClosePanel();
		}
	}

	/// <summary>
	/// The class name label is refreshed first; when the panel is missing, the list is not kept and
	/// the arrows stay hidden.
	/// </summary>
	public void SetSummonerList(List<UI_SpellBook_SummonerData.SummonerSpellData> lstData, int iSummonerPID)
	{
		this.SetSummonerClassName();

		int iTotalCorlls = 0;
		bool bEnableScroll = false;

		if (this._scrollPanel != null)
		{
			this._lstSummonerSpellRef = lstData;

			if (this._lstSummonerSpellRef != null)
			{
				// FindIndex gives -1 when the summoner is not in the list, and that index is
				// passed to the panel as is.
				int iCurrIdx = this._lstSummonerSpellRef.FindIndex(s => s.iCard_PID == iSummonerPID);
				iTotalCorlls = this._lstSummonerSpellRef.Count;
				this._scrollPanel.SetData(iTotalCorlls, iCurrIdx);
			}
			else
			{
				this._scrollPanel.SetData(0, -1);
			}

			// Scrolling and the arrows are enabled only with two or more summoners.
			bEnableScroll = (iTotalCorlls > 1);
			this._scrollPanel.isEnableScroll = bEnableScroll;
		}

		if (this._rootScrollArrow != null)
		{
			this._rootScrollArrow.SetActive(bEnableScroll);
		}
	}

	private void SetSummonerClassName()
	{
		if (this.Label_ClassName != null)
		{
			this.Label_ClassName.text = (this._uiSpellBookMain == null) ? string.Empty : this._uiSpellBookMain.summonerClassName;
		}
	}

	public void OnClickSpellUpgrade()
	{
		if (this._uiSpellBookMain != null)
		{
			this._uiSpellBookMain.OnClickSummonerTraining();
		}
	}
	#endregion
	#region IScrollCellDataLinker
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_SpellBook_Summoner uiMySummon = uiCell as UI_SpellBook_Summoner;
		if (uiMySummon == null)
		{
			return;
		}
		// Indices outside the list leave the cell unchanged.
		if ((idxItem >= 0) && (idxItem < this._lstSummonerSpellRef.Count))
		{
			uiMySummon.SetSummonerIcon(this._lstSummonerSpellRef[idxItem].infoMyCard);
		}
	}
	/// <summary>
	/// After scrolling stops, the first visible cell's summoner becomes current. The main object is
	/// told first, so the label refresh after it reads the new class name.
	/// </summary>
	public void OnScrollMoveFinished(int idxAbsStartCell)
	{
		if (this._uiSpellBookMain != null && this._lstSummonerSpellRef != null && idxAbsStartCell >= 0 && idxAbsStartCell < this._lstSummonerSpellRef.Count)
		{
			int iSummonerPID = this._lstSummonerSpellRef[idxAbsStartCell].iCard_PID;
			this._uiSpellBookMain.OnSummonerChanged(iSummonerPID);
			this.SetSummonerClassName();
		}
	}
	#endregion
}
