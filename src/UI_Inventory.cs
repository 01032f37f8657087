/*
 * Filters the player's owned items by the selected tab, fills a scrolling list with them and shows
 * the picked item in a description view. OpenPanel re-sorts the owned-item data, resets to the
 * all-items tab and calls SetItemList. SetItemList redraws the tab visuals, rebuilds
 * _lstSortedItem through GatherSortedItems, preloads frame textures and passes the count to the
 * scroll panel. The scroll panel calls back SetCellData to fill each visible cell and OnSelected
 * to move the highlight and load the description, so both index into the same _lstSortedItem.
 * Server replies for sell, use and combine either redraw only the selected cell or rebuild the
 * whole list when the entry count may have changed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BrivaFen;

public class UI_Inventory : PanelBase, IScrollCellDataLinker
{
    [SerializeField]
    private UI_Inventory_ItemDesc _itemDesc;
    [SerializeField]
    private UIScrollPanel _itemScrollPanel;
    [SerializeField]
    private Transform _trItemSelected;
    [SerializeField]
    private GameObject _goItemSelected;

    /// <summary>
    /// The numeric value of each tab kind is also its index in _btnData, because OnClickTab casts
    /// the matched array index back to this enum; END sizes that array.
    /// </summary>
    private enum EINVEN_BUTTON_TYPE : byte
    {
        ALL_TYPE = 0,
        CONSUME_TYPE,
        EQUIP_TYPE,
        RECIPE_TYPE,
        SUMMON_STONE,
        END,
    }

    /// <summary>
    /// Inspector-assigned parts of one tab button: the button object, its selection marker,
    /// background sprite and name label.
    /// </summary>
    [System.Serializable]
    private struct BUTTON_DATA
    {
        [SerializeField]
        private EINVEN_BUTTON_TYPE btnType;
        [SerializeField]
        private GameObject goButton;
        [SerializeField]
        private GameObject goSelect;

        [SerializeField]
        private UISprite sprBackground;
        [SerializeField]
        private UILabel lblName;

        public void SetActive(bool bActive)
        {
            if( goButton != null )
            {
                goButton.SetActive(bActive);
            }
        }

        /// <summary>
        /// Returns false when no button object is assigned, so an empty slot never matches a click.
        /// </summary>
        public bool IsSame(GameObject goTab)
        {
            return (goButton != null) && (goButton == goTab);
        }

        /// <summary>
        /// Only the tab whose btnType equals the active type shows its select marker at full
        /// opacity; the others get background alpha 0.7 and label alpha 0.5. Tabs with no button
        /// object are skipped, so their other references are never touched.
        /// </summary>
        public void SetButtonState(EINVEN_BUTTON_TYPE activeBtnType)
        {
            if (goButton == null)
                return;

            bool bActive = (activeBtnType == btnType);
            goSelect.SetActive(bActive);
            float spriteA = 1.0f;
            // Starts from the current label color so that only alpha changes and the editor-set
            // RGB is kept.
            Color labelCol = lblName.color;
            if(bActive == false)
            {
                spriteA = 0.7f;
                labelCol.a = 0.5f;

            }
            else
            {
                labelCol.a = 1.0f;
            }
            sprBackground.color = new Color(1.0f, 1.0f, 1.0f, spriteA);
            lblName.color = labelCol;
        }
    }

    /// <summary>
    /// The order of entries must follow EINVEN_BUTTON_TYPE, since the array index is treated as the
    /// tab type.
    /// </summary>
    [SerializeField]
    private BUTTON_DATA[] _btnData = new BUTTON_DATA[(byte)EINVEN_BUTTON_TYPE.END];

    /// <summary>
    /// Filtered items for the current tab; scroll cell index n always refers to element n of this
    /// list.
    /// </summary>
    private List<Info_Item.HaveItemInfo> _lstSortedItem = new List<Info_Item.HaveItemInfo>();
    private EINVEN_BUTTON_TYPE _eInvenButtonType;

    //================================================================================================

    protected override void OnDestroy()
    {
        _lstSortedItem.Clear();
        _itemDesc = null;
        _itemScrollPanel = null;
        _trItemSelected = null;
        _goItemSelected = null;
        _btnData = null;
        base.OnDestroy();
    }
    /// <summary>
    /// Registers this panel as the scroll panel's data source and selection callbacks before any
    /// SetData call, and keeps the highlight hidden until a cell is selected.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        _itemDesc.InitObjects();
        _itemScrollPanel.InitScrollPanel(this);
        _itemScrollPanel.SetFuncOnSelected(OnSelected);
        _itemScrollPanel.SetFuncOnSelectedCellInvisibled(OnSelectedCellInvisibled);
        _goItemSelected.SetActive(false);
        _eInvenButtonType = EINVEN_BUTTON_TYPE.ALL_TYPE;
    }
    public override void OpenPanel(bool bOnReturn = false)
    {
        base.OpenPanel(bOnReturn);
        // Sorts the manager's owned-item list first, so the filtered copy gathered next inherits
        // that order.
        MonoSingleton<Info_Manager>.instance.Item.SortHaveItemList();
        _eInvenButtonType = EINVEN_BUTTON_TYPE.ALL_TYPE;
        SetButtonState();
        SetItemList(0);
    }
    /// <summary>
    /// Moves the highlight back under the scroll panel, detaching it from the cell OnSelected
    /// placed it under, before the scroll panel and description close.
    /// </summary>
    protected override void CloseEvent()
    {
        _trItemSelected.parent = _itemScrollPanel.cachedTransform;
        _trItemSelected.localPosition = Vector3.zero;
        _itemScrollPanel.OnClosePanel();
        _itemDesc.OnClosePanel();
        base.CloseEvent();
    }
    /// <summary>
    /// ESC first closes an open description popup; the panel itself closes only when CloseDescPopup
    /// reports that nothing was closed.
    /// </summary>
    public override void ESCCloseEvent()
    {

        if (_itemDesc.CloseDescPopup() == false)
        {
            base.ESCCloseEvent();
        }
    }

    /// <summary>
    /// Rebuilds the list from the item manager for the current tab. The consume tab merges
    /// consumables with spell items, and the equip and recipe tabs also take pieces of the matching
    /// piece subtype.
    /// </summary>
    void GatherSortedItems()
    {        
        _lstSortedItem.Clear();
        var itemMng = MonoSingleton<Info_Manager>.instance.Item;
        switch (_eInvenButtonType)
        {
            case EINVEN_BUTTON_TYPE.ALL_TYPE:
                itemMng.GatherNormalHaveItemsAll(ref _lstSortedItem);
                break;
            case EINVEN_BUTTON_TYPE.CONSUME_TYPE:
                itemMng.GatherHaveItems(ref _lstSortedItem, Info_Item.EITEM_TYPE.CONSUMPTION);
                itemMng.GatherSpellHaveItemsAll(ref _lstSortedItem);
                break;
            case EINVEN_BUTTON_TYPE.EQUIP_TYPE:
                itemMng.GatherHaveItems(ref _lstSortedItem, Info_Item.EITEM_TYPE.EQUIPMENT, Info_Item.EITEM_TYPE.PIECE, Info_Item.EITEMSUB_PIECE_TYPE.INGRED);
                break;
            case EINVEN_BUTTON_TYPE.RECIPE_TYPE:
                itemMng.GatherHaveItems(ref _lstSortedItem, Info_Item.EITEM_TYPE.RECIPE, Info_Item.EITEM_TYPE.PIECE, Info_Item.EITEMSUB_PIECE_TYPE.RECIPE);
                break;
            case EINVEN_BUTTON_TYPE.SUMMON_STONE:
                itemMng.GatherHaveItems(ref _lstSortedItem, Info_Item.EITEM_TYPE.SUMMON_STONE);
                break;
        }

        // Drops entries with PID 0 or a non-positive nUID, so every remaining entry has both
        // identifiers set.
        if (_lstSortedItem.Count > 0)
        {
            _lstSortedItem.RemoveAll(item => item.PID == 0);
            _lstSortedItem.RemoveAll(item => item.nUID <= 0);
        }
    }

    /// <summary>
    /// idxSelItem goes unchanged to the scroll panel's SetData; callers pass 0 when opening or
    /// switching tabs and -1 when a server reply forces a rebuild.
    /// </summary>
    public void SetItemList(int idxSelItem = -1)
    {
        SetButtonState();

        GatherSortedItems();

        // Requests frame textures for every listed item before the scroll panel starts binding
        // cells.
        AsyncTextureLink textureLinker = _itemScrollPanel.asyncTextureLinker;
        foreach (Info_Item.HaveItemInfo itemInfo in _lstSortedItem)
        {
            textureLinker.PreloadItemFrameTexture(itemInfo);
        }

        int itemCount = _lstSortedItem.Count;
        _itemScrollPanel.SetData(itemCount, idxSelItem, false);

        // With an empty list no cell can be selected, so the highlight is hidden and the
        // description cleared here to drop what the previous list showed.
        if (itemCount == 0)
        {
            OnSelectedCellInvisibled();
            _itemDesc.ClearItemInfo();
        }
    }

    /// <summary>
    /// Finds the tab whose button object is the clicked one, e.g. a match at index 2 selects
    /// EQUIP_TYPE. If nothing matches, the current tab stays and the list is rebuilt anyway.
    /// </summary>
    public void OnClickTab(GameObject goBtn)
    {
        // 버튼 찾기
        int tabCount = _btnData.Length;
        for (int tabIndex = 0; tabIndex < tabCount; ++tabIndex)
        {
            if(_btnData[tabIndex].IsSame(goBtn))
            {
                _eInvenButtonType = (EINVEN_BUTTON_TYPE)tabIndex;
                break;
            }
        }

        SetItemList(0);
    }
    private void SetButtonState()
    {
        int tabCount = _btnData.Length;
        for (int tabIndex = 0; tabIndex < tabCount; ++tabIndex)
        {
            _btnData[tabIndex].SetButtonState(_eInvenButtonType);
        }
    }

    /// <summary>
    /// If the item still has quantity and the description accepted the reply, only the selected
    /// cell is redrawn; a null item, zero quantity or rejected reply rebuilds the list because the
    /// entry may be gone.
    /// </summary>
    public void Recv_Rpy_Item_Sell(long uid, Info_Item.HaveItemInfo itemInfo)
    {
        bool bOK = _itemDesc.Recv_Rpy_Item_Sell(uid, itemInfo);

        if (itemInfo != null && itemInfo.Qty > 0 && bOK == true )
        {
            _itemScrollPanel.RefreshSelectedData();
        }
        else
        {
            SetItemList(-1);
        }
    }

    public void Recv_Rpy_Item_Use(Rpy_Item_Use rpy, Info_Item.HaveItemInfo itemInfo, bool bNewItem)
    {
        // A newly gained item adds an entry, so the whole list is rebuilt rather than one cell
        // refreshed.
        if(bNewItem == true)
        {
            SetItemList(-1);
        }
        else
        {
            if (itemInfo != null && itemInfo.Qty > 0)
            {
                // The selected cell is redrawn only when the description reports that it refreshed
                // the quantity.
                bool bRefresh = _itemDesc.RefreshItemQty(itemInfo);
                if (bRefresh == true)
                {
                    _itemScrollPanel.RefreshSelectedData();
                }
            }
            else
            {
                SetItemList(-1);
            }
        }


        if (itemInfo == null)
            return;
        // After the list update the item's subtype is read as a consumable subtype; only
        // CARD_EVOLUTION does anything, closing the description popup.
        switch ((Info_Item.EITEMSUB_CONSUMABLE_TYPE)itemInfo.ItemSubType)
        {
        case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP:
            break;
        case Info_Item.EITEMSUB_CONSUMABLE_TYPE.USER_STAMINA:
            break;
        case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHEST_BOX:
            break;
        case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CARD_EVOLUTION:
            _itemDesc.CloseDescPopup();
            break;
        }
    }

    /// <summary>
    /// Same pattern as selling: a positive remaining quantity with an accepted reply redraws one
    /// cell, anything else rebuilds the list.
    /// </summary>
    public void Recv_Rpy_Item_Combine(int iItemPID, int iItemQty)
    {
        bool bOK = _itemDesc.Recv_Rpy_Item_Combine(iItemPID, iItemQty);

        if (iItemQty > 0 && bOK == true )
        {
            _itemScrollPanel.RefreshSelectedData();
        }
        else
        {
            SetItemList(-1);
        }
    }


    /// <summary>
    /// Cells that are not UI_Inventory_Item and indexes outside the list leave the cell unchanged.
    /// </summary>
    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        UI_Inventory_Item uiItem = uiCell as UI_Inventory_Item;
        if (uiItem == null)
            return;

        if (idxItem >= 0 && idxItem < _lstSortedItem.Count)
        {
            uiItem.SetItemData(_lstSortedItem[idxItem]);
        }
    }
    /// <summary>
    /// The single shared highlight is reparented under the chosen cell and zeroed so it sits on
    /// that cell's origin.
    /// </summary>
    public void OnSelected(UIScrollCell uiCell, int idxItem, bool bJustRefreshData)
    {
        // Select Image의 위치 변경
        if(_goItemSelected != null)
        {
            _goItemSelected.SetActive(true);
            _trItemSelected.parent = uiCell.cachingTR;
            _trItemSelected.localPosition = Vector3.zero;
        }

        // UI_Name에 표시될 피스의 정보 셋팅
        if (_itemDesc != null)
        {
            // An index outside the current list clears the description instead of showing a stale
            // entry.
            if (idxItem >= 0 && idxItem < _lstSortedItem.Count)
            {
                _itemDesc.SetItemInfo(_lstSortedItem[idxItem], _itemScrollPanel.asyncTextureLinker);
            }
            else
            {
                _itemDesc.ClearItemInfo();
            }
        }
    }
    /// <summary>
    /// Registered in Awake as the scroll panel's callback for the selected cell going out of view,
    /// and also called directly when the list is empty.
    /// </summary>
    public void OnSelectedCellInvisibled()
    {
        if (_goItemSelected != null)
        {
            _goItemSelected.SetActive(false);
        }
    }
}
