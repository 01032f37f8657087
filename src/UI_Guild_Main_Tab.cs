/*
 * Base for guild main window tabs whose content is a scroll panel. It registers itself as the
 * panel's data source and turns selection into open and close hooks. On Refresh it either resizes
 * or redraws the panel. Subclasses supply the item count and fill each cell.
 */
using UnityEngine;

public abstract class UI_Guild_Main_Tab : UI_TabContent, IScrollCellDataLinker
{
	#region Private Variables - Serialized
	[SerializeField]protected UIScrollPanel	_uiScrollPanel;
	#endregion



	#region UI_TabContent
	public override void Init()
	{
		if (_uiScrollPanel != null)
		{
			_uiScrollPanel.InitScrollPanel(this);
		}
	}

	protected override void OnDestroy()
	{
		_uiScrollPanel = null;
		base.OnDestroy();
	}

	public override void SetSelected(bool bSelected)
	{
		if (bSelected)
		{
			OpenTab();
		}
		else
		{
			CloseTab();
		}
	}

	public override void Refresh()
	{
		if (IsActive() == true)
		{
			int cnt = getScrollDataCount();
			// A changed count needs SetData to rebuild the cells; with the same count, RefreshData
			// just redraws them.
			if (cnt != _uiScrollPanel.absCellCount)
			{
				_uiScrollPanel.SetData(cnt, -1, false);
			}
			else
			{
				_uiScrollPanel.RefreshData(-1);
			}
		}
		else
		{	// 최초 탭 입장
			OpenTab();
		}
	}
	#endregion

	public virtual void RefreshNotice() { }



	void OpenTab()
	{
		SetActive(true);
		onOpenTab();
	}
	protected virtual void onOpenTab() {}

	void CloseTab()
	{
		// On close the hook runs before deactivation; on open it runs after activation.
		onCloseTab();
		SetActive(false);
	}
	protected virtual void onCloseTab() {}



	#region IScrollCellDataLinker
	public void	SetCellData(UIScrollCell uiCell, int idxItem) { setSlotData(uiCell, idxItem); }

	protected abstract int getScrollDataCount();
	protected abstract void setSlotData(UIScrollCell uiCell, int idxItem);
	#endregion
}
