/*
 * Drives the chest shop's scroll list. The linked tab supplies the item count and fills each cell
 * through SetCellData, which the scroll panel calls back as its data linker. LinkToTab and a buy
 * reply both reset the list to the tab's current count, while Refresh only redraws the existing
 * cells.
 */
using UnityEngine;

public class UI_ChestTabContents : CachingMonoBehaviour, IScrollCellDataLinker {

    [SerializeField] private UIScrollPanel      _ItemSlotList;

    private UI_ChestTab _uiLinkedTab;

    //--------------------------------------------------------------------------
	private void Awake () {
        // Registers this object as the panel's data linker, so the panel can call SetCellData
        // back.
        _ItemSlotList.InitScrollPanel(this);
	}
	
    //--------------------------------------------------------------------------
	protected override void OnDestroy () {

        _ItemSlotList = null;
        _uiLinkedTab = null;

        base.OnDestroy();
	}

    private int getDataCount () {
        // Returns 0 until a tab is linked, so the list then shows no cells.
        return _uiLinkedTab == null ? 0 : _uiLinkedTab.GetDataCount();
    }

    public void LinkToTab (UI_ChestTab uiTab) {
        _uiLinkedTab = uiTab;
        _ItemSlotList.SetData(getDataCount());    
    }
    
    public void NotifyPanelClosed () {
        _ItemSlotList.OnClosePanel();
    }

    public void Refresh () {
        _ItemSlotList.RefreshData();
    }

    //--------------------------------------------------------------------------

    public void Recv_Rpy_MainShop_Buy () {
        _ItemSlotList.SetData(getDataCount());
    }

    //--------------------------------------------------------------------------

    public void SetCellData(UIScrollCell uiCell , int idxItem)
    {
        // Cells of any other type are skipped, not filled.
        UI_ChestItemSlot slot = uiCell as UI_ChestItemSlot;
        if (slot == null) {
            return;
        }

        _uiLinkedTab.SetSlotData(slot, idxItem);
    }
}
