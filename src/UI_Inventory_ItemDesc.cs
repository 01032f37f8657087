/*
 * Drives the inventory's item detail panel. It shows the selected owned item's icon, name,
 * description, sell price and quantity, picks what the action button does, and opens one of
 * several child popups under a shared popup root. SetItemInfo stores the current item and chooses
 * a button mode, and OnClickItemButton later reads that mode to decide which popup or server
 * request follows. Child popups report back through OnItemUsed, RefreshItemQty and the Recv_Rpy_*
 * methods, which update the quantity label for the current item. InitObjects must run first so the
 * default frame texture is captured and the popups start hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrivaFen;

public class UI_Inventory_ItemDesc : CachingMonoBehaviour
{
    [SerializeField]
    UITexture		Tex_Item			= null;
    [SerializeField]
    UITexture		Tex_Frame			= null;

    [SerializeField]
    UILabel			Label_Name			= null;
    [SerializeField]
    UILabel			Label_PID			= null;
    [SerializeField]
    UILabel			Label_Qty			= null;
    [SerializeField]
    UILabel			Label_ItemValue		= null;
    [SerializeField]
    UILabel			Label_Text			= null;
    [SerializeField]
    UILabel			Label_Price			= null;

    [SerializeField]
    UIButton		Button_Sell			= null;
    [SerializeField]
    UILabel			Button_SellLabel	= null;

	[SerializeField]
	UIButton		Button_Info			= null;
	[SerializeField]
	UILabel			Button_InfoLabel	= null;

    [SerializeField]
    UISprite		Sprite_Piece		= null;

    [SerializeField]
    GameObject                  _rootPopups     = null;
    [SerializeField]
    UI_Inventory_ItemUse        _popupPotionUse = null;
    [SerializeField]
    UI_Inventory_Sell           _popupItemSell  = null;
    [SerializeField]
    UI_Inventory_DetailInfo     _popupDetailInfo= null;
    [SerializeField]
    UI_Inventory_PieceFuse      _popupPieceFuse = null;
    [SerializeField]
    UI_Inventory_CharEvolution  _popupEvolution = null;


    /// <summary>
    /// Frame texture captured from Tex_Frame in InitObjects. ClearItemInfo puts it back when no
    /// item is shown.
    /// </summary>
    Texture			Tex_FrameDefTex		= null;

	/// <summary>
	/// Item currently shown, or null when the panel is cleared. SetItemInfo compares it by
	/// reference.
	/// </summary>
	Info_Item.HaveItemInfo	_currItemInfo	= null;
    /// <summary>
    /// Finished item that the current piece can be fused into. It is null for non-piece items and
    /// for pieces that have no complete item.
    /// </summary>
    Info_Item.Master_Item   _currItemCompleteItem = null;

    /// <summary>
    /// Set by SetItemButton and read by OnClickItemButton to route the action button.
    /// </summary>
    private EBUTTON_TYPE    _eNowButtonType = EBUTTON_TYPE.END;


    enum EBUTTON_TYPE : byte
	{
        USE,
        INFO,
        PIECE,
		END
	}

    protected override void OnDestroy()
    {
		Tex_Item = null;
        Tex_Frame = null;
        Tex_FrameDefTex = null;

        Label_Name = null;
        Label_PID = null;
        Label_Qty = null;
        Label_ItemValue = null;
        Label_Text = null;
        Label_Price = null;

        Button_Sell = null;
        Button_SellLabel = null;
        Button_Info = null;
        Button_InfoLabel = null;

        Sprite_Piece = null;

        _rootPopups = null;
        _popupPotionUse = null;
        _popupItemSell = null;
        _popupPieceFuse = null;
        _popupDetailInfo = null;
        _popupEvolution = null;

        _currItemInfo = null;
        _currItemCompleteItem = null;

        base.OnDestroy();
    }

	// 상점과 공유할 수 있으니 인벤토리 캐릭 초기화와 함께 해당 오브젝트들 초기화.
	public void InitObjects()
	{
		this.SetActive(true);

        Label_PID.cachedGameObject.SetActive(false);

		// This must come before ClearItemInfo below, because ClearItemInfo restores this texture
		// into the frame.
		Tex_FrameDefTex = Tex_Frame.mainTexture;

		_rootPopups.SetActive(false);
		_popupPotionUse.InitObject();
		_popupItemSell.InitObject();
        _popupDetailInfo.InitObject();
        _popupPieceFuse.InitObject();

		ClearItemInfo();
	}

    #region [Item Info 셋팅]
    public void ClearItemInfo()
    {
        _currItemInfo = null;

        Tex_Item.mainTexture   = null;
		Tex_Frame.mainTexture  = Tex_FrameDefTex;
        Sprite_Piece.SetActive( false ); 

		// item name
		Label_Name.text = string.Empty;

		//Qty
		Label_Qty.SetActive(false);

		Label_Price.text = string.Empty;

		Label_Text.text = string.Empty;		// 아이템 상세 설명
		Label_ItemValue.text = string.Empty;

		// END falls into the default branch of SetItemButton, which disables and grays out both
		// buttons.
		this.SetItemButton( Info_Item.EITEM_TYPE.END, Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP);
    }

    public void SetItemInfo(Info_Item.HaveItemInfo sItemInfo, AsyncTextureLink asyncTexLinker)
    {
        if (sItemInfo == null)
        {
            ClearItemInfo();
            return;
        }

		// UIScrollView 에 붙인 Item Icon 리스트에서 같은 아이템 터치하면 리턴
		if( _currItemInfo != sItemInfo )
		{
			// The check is by reference, so a different object carrying the same item still
			// reloads icon and texts. The same object skips straight to the quantity update below.
			_currItemInfo = sItemInfo;

			asyncTexLinker.SetItemIcon(Tex_Item, Tex_Frame, _currItemInfo, Label_Name, Sprite_Piece );

			SetItemValue( _currItemInfo.masterRef ); // 리소스 읽어서 텍스트 라벨 작성

            // 완성템으로 만들 수 있는 조각정보인지, 아니면 일반 아이템, 아니면 완성템으로 만들 수 없는 조각템인지 확인
            Info_Item.EITEM_TYPE eItemType = _currItemInfo.ItemType;
            // Example: a piece whose PID has no complete item is treated as ARTEFACT, so it gets
            // the info button instead of the fuse button.
            if( eItemType == Info_Item.EITEM_TYPE.PIECE )
            {
                _currItemCompleteItem = MonoSingleton<Info_Manager>.instance.Item.TryGetCompleteItem( _currItemInfo.PID );
                if( _currItemCompleteItem == null )
                    eItemType = Info_Item.EITEM_TYPE.ARTEFACT;
            }
            else
            {
                _currItemCompleteItem = null;
            }

            SetItemButton( eItemType, (Info_Item.EITEMSUB_CONSUMABLE_TYPE)_currItemInfo.ItemSubType );
            Label_Text.text = MonoSingleton<Info_Manager>.instance.String.GetString( _currItemInfo.Description_Item );

			// item price sell ( Right Panel )
			Util.SetLabelTextAsSortOfMoney(Label_Price, _currItemInfo.SellPrice);
		}

        // This runs even when the same item is selected again, so a changed Qty shows up without
        // reloading the icon or texts.
        SetItemQtyLabel( _currItemInfo.Qty );
    }

    private void SetItemQtyLabel(int iQty)
    {
        System.Text.StringBuilder szQty = new System.Text.StringBuilder();
        // The count gets a red tag when it reaches QtyMax, and a localized suffix follows in its
        // own color tag. For example, 5 of max 10 shows 5 without the red tag.
        if (iQty >= _currItemInfo.QtyMax)
        {
            //최대개수생김. => 어차피 현재 uid 다른 아이템과 합쳐지지 않으니 신경쓰지 말자..
            szQty.Append("[FF0000]");
        }

        szQty.Append(iQty);

        szQty.AppendFormat("[BA8F5D]{0}", MonoSingleton<Info_Manager>.instance.String.GetString("Popup15"));

        Label_Qty.SetActive(true);
        Label_Qty.text = szQty.ToString();
    }

	private void SetItemValue( Info_Item.Master_Item itemInfo )
	{
		Label_ItemValue.text = itemInfo.GetItemStateDesc();
		MonoSingleton<Info_Manager>.instance.String.SetLabel( Label_Text, itemInfo.Description_Item );
	}

	private void SetItemButton(Info_Item.EITEM_TYPE itemType, Info_Item.EITEMSUB_CONSUMABLE_TYPE itemSubType)
	{
        // This stays true for every item type except END, so only a cleared panel disables the
        // buttons.
        bool	bActiveButton		= true;

		switch( itemType )
		{
        case Info_Item.EITEM_TYPE.EQUIP_NotUsed:
		case Info_Item.EITEM_TYPE.SUMMON_STONE:
        case Info_Item.EITEM_TYPE.ARTEFACT:
        case Info_Item.EITEM_TYPE.RECIPE:
			_eNowButtonType = EBUTTON_TYPE.INFO;
			MonoSingleton<Info_Manager>.instance.String.SetLabel( Button_InfoLabel, "Inventory9" );
			break;

        case Info_Item.EITEM_TYPE.CONSUMABLE:
        {
            switch( itemSubType )
            {
            case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP:      // 경험치물약 : 캐릭터 슬롯 팝업 오픈
            case Info_Item.EITEMSUB_CONSUMABLE_TYPE.USER_STAMINA:  // 스태미너물약 : 유저 스태미너 증가
            case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHEST_BOX:     // 상자 : 어떠한 컨닝도 없다.
            case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CARD_EVOLUTION: // 진화 : 캐릭터 슬롯 팝업 오픈
            {
                _eNowButtonType = EBUTTON_TYPE.USE;
                MonoSingleton<Info_Manager>.instance.String.SetLabel( Button_InfoLabel, "Inventory13" );
                break;
            }
            default:
            {
                _eNowButtonType = EBUTTON_TYPE.INFO;
                MonoSingleton<Info_Manager>.instance.String.SetLabel( Button_InfoLabel, "Inventory9" );
                break;
            }
            }

            break;  // consum
        }
        case Info_Item.EITEM_TYPE.PIECE:
            {
                _eNowButtonType = EBUTTON_TYPE.PIECE;
                MonoSingleton<Info_Manager>.instance.String.SetLabel( Button_InfoLabel, "Inventory15" );     // 합성
            }
            break;

        default:
            {
                bActiveButton   = itemType == Info_Item.EITEM_TYPE.END ? false : true;
                _eNowButtonType = EBUTTON_TYPE.INFO;
                MonoSingleton<Info_Manager>.instance.String.SetLabel( Button_InfoLabel, "Inventory9" );
            }
            break;
		}

        // 매도 버튼 -> 매도 불가 아이템도 상세 팝업 오픈을 위해 버튼만 비활성화 처리
        if (bActiveButton != Button_Info.enabled)
        {
            // Enabled flags and colors are written only when the wanted state differs from
            // Button_Info.enabled. The sell button is changed in the same step, so both buttons
            // stay in step as long as only this code changes them.
            Color   noticeColor = bActiveButton ? Color.white : Color.gray;

            Button_Sell.enabled = bActiveButton;
            Button_Sell.defaultColor = noticeColor;
            Button_Sell.hover = noticeColor;
            Button_SellLabel.color = noticeColor;

            Button_Info.enabled      = bActiveButton;
            Button_Info.defaultColor = noticeColor;
            Button_Info.hover        = noticeColor;
            Button_InfoLabel.color   = noticeColor;
        }
	}
    #endregion

	///<summary>아이템 사용했을때 외부에서 요청</summary>
    public void OnItemUsed(int cntUsedOnTemp = 0)
	{
		// Shows the stock minus the potions tentatively assigned in the use popup, without
		// changing the stored Qty. For example, Qty 10 with 3 assigned shows 7.
		int remainQty = _currItemInfo.Qty - cntUsedOnTemp;

        SetItemQtyLabel(remainQty);
	}

    /// <summary>
    /// Returns false when nothing is shown or the given item has another UID. The caller can use
    /// the result to tell whether this panel was showing that item.
    /// </summary>
    public bool RefreshItemQty(Info_Item.HaveItemInfo itemInfo)
    {
        if (_currItemInfo == null)
            return false;

        if (_currItemInfo.nUID != itemInfo.nUID)
            return false;

        RefreshItemQty();
        return true;
    }

	///<summary>현재 아이템의 수량 표시 갱신</summary>
    public void RefreshItemQty()
    {
        SetItemQtyLabel(_currItemInfo.Qty);
    }

	///<summary>현재 켜진 창 닫고 true반환, 닫을 창이 없으면 false반환</summary>
    public bool CloseDescPopup()
    {
        // Each call closes only the first active popup, checked in the order detail, sell, potion
        // use, piece fuse, evolution. It returns true when a popup was closed.
        bool    bClose = false;
        if (_popupDetailInfo.activeSelf)
        {
            _popupDetailInfo.CloseThisPopup();
            bClose = true;
        }
        else if (_popupItemSell.activeSelf)
        {
            _popupItemSell.OnCloseSellPopup();
            bClose = true;
        }
        else if (_popupPotionUse.activeSelf)
        {
            _popupPotionUse.OnButtonCancel();
            bClose = true;
        }
        else if (_popupPieceFuse.activeSelf)
        {
            _popupPieceFuse.OnCloseThisPopup();
            bClose = true;
        }
        else if (_popupEvolution.activeSelf)
        {
            _popupEvolution.ClosePopup();
            bClose = true;
        }
        
        return bClose;
    }

	///<summary>인벤토리패널 닫을 때 호출</summary>
    public void OnClosePanel()
    {
        // Clearing first also disables and grays the buttons; any open popup is closed afterwards.
        ClearItemInfo();

        CloseDescPopup();
    }


    #region [버튼 콜백]
    public void OnClickSellButton()
    {
        if (_currItemInfo == null)
            return;

        // The shared popup root is switched on before each child popup opens, because InitObjects
        // left it hidden.
        _rootPopups.SetActive(true);
        _popupItemSell.OpenSellPopup(_currItemInfo);
    }

    public void OnClickItemButton()
    {
        if (_currItemInfo == null)
            return;

        switch (_eNowButtonType)
        {
		case EBUTTON_TYPE.USE:		// item use
            // Only the four subtypes that SetItemButton maps to USE can reach this switch.
            switch( (Info_Item.EITEMSUB_CONSUMABLE_TYPE)_currItemInfo.ItemSubType )
            {
            case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP:
                {
			        _rootPopups.SetActive(true);
			        // OnItemUsed is handed over so the popup can update the remaining count on
			        // this panel while potions are being assigned.
			        _popupPotionUse.OpenUseToCardPopup(_currItemInfo, OnItemUsed);
                }
                break;
            case Info_Item.EITEMSUB_CONSUMABLE_TYPE.USER_STAMINA:
                {
						// Stamina use sends a single-item request with target -1, whereas the
						// chest below uses its own UID as the target.
						List<SValue_UID> lstItemUsed = new List<SValue_UID>();
				SValue_UID	itemUsedInfo = new SValue_UID();
				itemUsedInfo.iValue			= 1;
				itemUsedInfo.lTarget_UID	= -1;
				lstItemUsed.Add(itemUsedInfo);
				Singleton<NetManager_GS>.instance.Send_Req_Item_Use(lstItemUsed, _currItemInfo.nUID);
				lstItemUsed.Clear();
                }
                break;
            case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHEST_BOX:
                {
						List<SValue_UID> lstItemUsed = new List<SValue_UID>();
				SValue_UID	itemUsedInfo = new SValue_UID();
				itemUsedInfo.iValue			= 1;
				itemUsedInfo.lTarget_UID	= _currItemInfo.nUID;
				lstItemUsed.Add(itemUsedInfo);
				Singleton<NetManager_GS>.instance.Send_Req_Item_Use(lstItemUsed, _currItemInfo.nUID);
				lstItemUsed.Clear();
                }
                break;
            case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CARD_EVOLUTION:
                {
			        _rootPopups.SetActive(true);
			        _popupEvolution.OpenPopup(_currItemInfo);
                }
                break;
            }
			break;

		case EBUTTON_TYPE.INFO:		// item info
			_rootPopups.SetActive(true);
			_popupDetailInfo.SetDetailInfo(_currItemInfo);
			break;

        case EBUTTON_TYPE.PIECE:    // piece
            _rootPopups.SetActive(true);
            // _currItemCompleteItem is not null here, because SetItemInfo gives pieces without a
            // complete item the INFO mode instead.
            _popupPieceFuse.OpenPieceFuse(_currItemInfo, _currItemCompleteItem);
            break;
        }
    }
    #endregion


    /// <summary>
    /// A sell reply is handled only when its UID matches the shown item, and it is forwarded to the
    /// sell popup only while that popup is active.
    /// </summary>
    public bool Recv_Rpy_Item_Sell(long uid, Info_Item.HaveItemInfo itemInfo)
    {
        if (_currItemInfo.nUID != uid)
            return false;

        RefreshItemQty();
        if (_popupItemSell.IsActive())
            _popupItemSell.Recv_Rpy_Item_Sell(itemInfo);

        return true;
    }

    /// <summary>
    /// Combine replies are matched by the shown item's PID rather than a UID. It returns false when
    /// nothing is shown or another item was combined.
    /// </summary>
    public bool Recv_Rpy_Item_Combine(int iItemPID, int iItemQty)
    {
        if (_currItemInfo == null || _currItemInfo.PID != iItemPID)
            return false;

        RefreshItemQty();
        if (_popupPieceFuse.IsActive())
            _popupPieceFuse.Recv_Rpy_Item_Combine(iItemPID, iItemQty);

        return true;
    }
}
