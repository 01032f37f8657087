/*
 * Base for the chest shop tabs. SetData stores the main shop, the shared contents view and the
 * shop data. Selecting a tab links the contents to it, so the scroll list reads its count and slot
 * data through the subclass's getDataCount and SetSlotData. Deselecting only cuts the time-label
 * link, and buy requests go on to the main shop.
 */
using UnityEngine;

public abstract class UI_ChestTab : UI_TabContent {
    protected UI_ChestTabContents _uiContents;
    protected UI_ChestMainShopData _shopDataRef;

    private UI_ChestMainShop _uiMainShop;

    protected abstract int getDataCount();
    public abstract void SetSlotData(UI_ChestItemSlot uiSlot, int idxSot);
    protected abstract void cutlinkTimeLabel();

    protected override void OnDestroy () {
        clearData();

        base.OnDestroy();
    }

    public override void NotifyPanelClosed () {
        clearData();
    }

    private void clearData () {
        _uiContents = null;
        _shopDataRef = null;

        _uiMainShop = null;
    }

    public void SetData (UI_ChestMainShop uiMainShop, UI_ChestTabContents tabContents, UI_ChestMainShopData shopData, bool bSelected) {
        _uiMainShop = uiMainShop;

        _uiContents = tabContents;
        _shopDataRef = shopData;

        // Only the tab that starts out selected links itself here; the other tabs link when they
        // are selected later.
        if (bSelected) {
            SetSelected(true);
        }
    }

    public override void SetSelected (bool bSelected) {
        if (_uiContents != null) {
            if (bSelected) {
                _uiContents.LinkToTab(this);
            }
            else {
                cutlinkTimeLabel();
            }
        }
    }

    public int GetDataCount () {
        // Keeps the subclass count, which reads _shopDataRef directly, from running before
        // SetData.
        return (_shopDataRef == null) ? 0 : getDataCount();
    }

    public void Send_MainShop_Buy (UI_ChestMainShopData.ShopData data) {
        if (_uiMainShop != null) {
            _uiMainShop.Send_MainShop_Buy(data);
        }
    }
}
