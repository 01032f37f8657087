/*
 * Shows the details of an item for one artifact slot of a card and drives a single action button.
 * OpenEquipPopup stores the card, slot, item and equip state, then derives the enhance level, with
 * zero used for previews. SetItemInfo fills the labels and maps the equip state to a button state
 * through SetButtonState. The button dispatches on that state: it sends an equip request, shows a
 * toast, opens the enhance popup, closes, or switches to the fuse panel. The fuse panel shares the
 * window, with the item info shifted left. After a combine reply or on close, the popup redraws
 * and restores the info-only layout.
 */
using UnityEngine;
using DG.Tweening;

public class UI_Equip_Popup : UnitPopupOverBase
{
#region Component

    [SerializeField]
    private UI_Equip_Fuse script_Fuse;

    [SerializeField]
    private GameObject gItemInfo;
    [SerializeField]
    private Transform trButton_Close;
    [SerializeField]
    private UITexture Tex_Item;
    [SerializeField]
    private UITexture Tex_Frame;
    [SerializeField]
    private UISprite Sprite_Piece;
    [SerializeField]
    private GameObject gItemEnhance;
    [SerializeField]
    private UILabel Label_Name;
    [SerializeField]
    private UILabel Label_StatDes;
    [SerializeField]
    private UILabel Label_RequireLevel;
    [SerializeField]
    private UILabel Label_Qty;
    [SerializeField]
    private UILabel Label_Description;
    [SerializeField]
    private UILabel Label_Button;

#endregion

#region 내부변수

    // info.
    private PlayerSlotArtifactInfo.EEQUIP_STATE _eEquipState;
    /// <summary>
    /// Preview mode skips reading slot data, forces the enhance level to zero, and treats the item
    /// as NOT_HAVE when picking the button.
    /// </summary>
    private bool _isJustPreview;

    private int _iCardPID;
    private int _iSlotIndex;

    private int _iItemPID;
    private int _iEnhancePoint;
    /// <summary>
    /// Enhance level derived from the item's rarity and the slot's enhance point; SetItemInfo uses
    /// it for the stat text and the enhance display.
    /// </summary>
    private byte _byEnhance;

    /// <summary>
    /// EQUIP_ABLE and EQUIP_UNABLE share a label but differ on click. FUSE_ABLE and APPEAR_STAGE
    /// have different labels but both open the fuse panel.
    /// </summary>
    public enum EBUTTON_STATE : byte
    {
        EQUIP_ABLE = 0,
        EQUIP_UNABLE,
        FUSE_ABLE,
        ENHANCE_ABLE,
        APPEAR_STAGE,
        DONOT
    }
    private EBUTTON_STATE eNowButton_state;

    private Info_Item.Master_Item _itemMasterRef;
#endregion
    /// <summary>
    /// Links the fuse panel to this popup before the base event setup runs.
    /// </summary>
    protected override void InitEvent()
    {
        script_Fuse.Init(this);

        base.InitEvent();
    }

    protected override void OnDestroy()
    {
        script_Fuse = null;

        gItemInfo = null;
        trButton_Close = null;
        Tex_Item = null;
        Tex_Frame = null;
        Sprite_Piece = null;
        gItemEnhance = null;
        Label_Name = null;
        Label_StatDes = null;
        Label_RequireLevel = null;
        Label_Qty = null;
        Label_Description = null;
        Label_Button = null;
        base.OnDestroy();
    }
#region 기본 정보 셋팅
    /// <summary>
    /// Every field must be set before SetItemInfo, which reads the item reference, enhance level
    /// and card PID. SetItemInfoActive(true) then resets each opening to the info-only layout.
    /// </summary>
    public void OpenEquipPopup(UI_Unit_CardInfoData cardData,
                                int idxSlot,
                                int itemPID,
                                PlayerSlotArtifactInfo.EEQUIP_STATE equipState,
                                bool bJustPreview = false)
    {
        _iCardPID = cardData.iCardPID;
        _iSlotIndex = idxSlot;
        _iItemPID = itemPID;
        _eEquipState = equipState;
        _isJustPreview = bJustPreview;

        _itemMasterRef = MonoSingleton<Info_Manager>.instance.Item.FindItem(_iItemPID);

        if (_isJustPreview)
        {
            _iEnhancePoint = 0;
            _byEnhance = 0;
        }
        else
        {
            // Reads the slot at idxSlot from the card's artifact slots.
            _iEnhancePoint = cardData.myCharInfo.ArtifactSlot[_iSlotIndex].iEnhancePoint;
            _byEnhance = MonoSingleton<Info_Manager>.instance.Item_Reference.GetItemEnhance(_itemMasterRef.ItemRarityType, _iEnhancePoint);
        }

        SetItemInfo(cardData);

        SetItemInfoActive(true);

        OpenEvent();
    }
#endregion
    
    /// <summary>
    /// Restores the info-only layout so the next opening starts there and closes the appear list's
    /// scroll panel. If the unit panel exists, its card info also redraws its equip state.
    /// </summary>
    protected override void CloseEvent()
    {
        SetItemInfoActive(true);

        if(script_Fuse != null)
            script_Fuse.OnCloseEquipPopup();
        

        UI_Unit_Manager unit = MonoSingleton<PanelManager>.instance.Unit;
        if(unit != null)
            unit.CardInfo.m_BasInfo.RefreshEquipState();

        base.CloseEvent();
    }

    /// <summary>
    /// Recomputes the equip state, since combining can change ownership, and redraws the owned
    /// quantity and button. It then points the fuse panel at the combined item with the default
    /// needQty of 1.
    /// </summary>
    public void Recv_Rpy_Item_Combine(UI_Unit_CardInfoData cardData, int iItem_PID)
    {
        if (_isJustPreview)
            _eEquipState = PlayerSlotArtifactInfo.EEQUIP_STATE.NOT_HAVE;
        else
            _eEquipState = cardData.myCharInfo.GetEquipState(_iSlotIndex, true);        

        SetItemInfo(cardData);
        script_Fuse.SetDestItem(iItem_PID);
    }

    public void SetItemInfo(UI_Unit_CardInfoData cardData)
    {
        IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _itemMasterRef, Label_Name, Sprite_Piece);
        IconUtil.SetItemEnhance(gItemEnhance, _byEnhance, -5);
        Label_StatDes.text = _itemMasterRef.GetItemStateDesc(_byEnhance);
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Description, _itemMasterRef.Description_Item);
        Label_RequireLevel.text = _itemMasterRef.Require_Level.ToString();
        CheckRequireLevel(Label_RequireLevel, _itemMasterRef.Require_Level);

        int iQty = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(_iItemPID);
        // A quantity of zero or below hides the count label.
        if (0 >= iQty)
            Label_Qty.gameObject.SetActive(false);
        else
        {
            Label_Qty.gameObject.SetActive(true);
            Label_Qty.text = iQty.ToString();
        }
        
        SetButtonState();
    }

    /// <summary>
    /// Colours the level red when the card's level is below the item's required level.
    /// </summary>
    private void CheckRequireLevel(UILabel Label_level, int iNeedLevel)
    {
        PlayerMyCharInfo tempCardInfo = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(_iCardPID, false);

        if (tempCardInfo.iLevel < iNeedLevel)
            Label_level.color = Color.red;
        else
            Label_level.color = Color.white;
        Label_level.gameObject.SetActive(true);
    }

    /// <summary>
    /// An equipped item offers enhancing until its enhance level reaches the rarity's maximum, then
    /// offers DONOT. FUSE_ENABLE_BUT_LEVEL still offers fusing. An item not owned offers fusing
    /// when it has a recipe, otherwise the appear stages.
    /// </summary>
    private void SetButtonState()
    {
        PlayerSlotArtifactInfo.EEQUIP_STATE equipState = _eEquipState;
        if (_isJustPreview)
            equipState = PlayerSlotArtifactInfo.EEQUIP_STATE.NOT_HAVE;

        switch (equipState)
        {
            case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON:
                Info_Item_Reference.Master_EnhanceArtifact refEnhanceArtifact = MonoSingleton<Info_Manager>.instance.Item_Reference.FincEnhanceArtifact(_itemMasterRef.ItemRarityType);
                byte itemEnhanceMax = refEnhanceArtifact.GetItemEnhanceMax();
                byte nowItemEnhance = refEnhanceArtifact.GetItemEnhance(_iEnhancePoint);
                if (itemEnhanceMax > nowItemEnhance)
                    eNowButton_state = EBUTTON_STATE.ENHANCE_ABLE;
                else
                    eNowButton_state = EBUTTON_STATE.DONOT;
                break;
            case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE:
                eNowButton_state = EBUTTON_STATE.EQUIP_ABLE;
                break;
            case PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE:
                eNowButton_state = EBUTTON_STATE.FUSE_ABLE;
                break;
            case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE_BUT_LEVEL:
                eNowButton_state = EBUTTON_STATE.EQUIP_UNABLE;
                break;
            case PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE_BUT_LEVEL:
                eNowButton_state = EBUTTON_STATE.FUSE_ABLE;
                break;
            case PlayerSlotArtifactInfo.EEQUIP_STATE.NOT_HAVE:
            default:
                eNowButton_state = _itemMasterRef.IsExistRecipe() ? EBUTTON_STATE.FUSE_ABLE : EBUTTON_STATE.APPEAR_STAGE;
                break;
        }

        SetButton();
    }

    /// <summary>
    /// The arguments are string table keys passed to SetLabel.
    /// </summary>
    public void SetButton()
    {
        switch (eNowButton_state)
        {
            case EBUTTON_STATE.EQUIP_ABLE:
                MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Button, "Spell14");
                break;
            case EBUTTON_STATE.EQUIP_UNABLE:
                MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Button, "Spell14");
                break;
            case EBUTTON_STATE.ENHANCE_ABLE:
                MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Button, "Unit17");
                break;
            case EBUTTON_STATE.FUSE_ABLE:
                MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Button, "Popup17");
                break;
            case EBUTTON_STATE.APPEAR_STAGE:
                MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Button, "Popup18");
                break;
            case EBUTTON_STATE.DONOT:
                MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Button, "Popup3");
                break;
        }
    }

    public void OnClickItemInfoButton()
    {
        doActAsNowButtonType();
    }

    private void doActAsNowButtonType()
    {
        switch (eNowButton_state)
        {
            case EBUTTON_STATE.EQUIP_ABLE:
                {
                    // Equip request: builds the owned item's PID, quantity and UID, then sends it
                    // with artifact set 0 for this card and slot. It logs and returns without
                    // sending if the item is not owned.
                    long iPlayerCard_UID = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(_iCardPID, false).nCard_UID;
                    byte byArtifactSet = 0;
                    BrivaFen.SItem sItemUID = new BrivaFen.SItem();
                    Info_Item.HaveItemInfo myItemInfo = MonoSingleton<Info_Manager>.instance.Item.FindHaveItem(_itemMasterRef.PID);
                    if (null == myItemInfo)
                    {
                        Debug.LogError("UI_Equip_Popup Error : Equip error. do not have this item. pid " + _itemMasterRef.PID + ".");
                        return;
                    }
                    sItemUID.iPID = myItemInfo.PID;
                    sItemUID.iQty = myItemInfo.Qty;
                    sItemUID.lUID = myItemInfo.nUID;

                    Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Item_PutOn(iPlayerCard_UID, _iCardPID, byArtifactSet, _iSlotIndex, sItemUID);
                    break;
                }
            case EBUTTON_STATE.EQUIP_UNABLE:
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast46", 1.0f);
                break;
            case EBUTTON_STATE.ENHANCE_ABLE:
                // Opens the enhance popup for this card and slot, then closes this one.
                MonoSingleton<UI_PopupManager>.instance.Popup_ItemEnhance.OpenItemEnhance_Popup(_iCardPID,_iSlotIndex);
                ClosePopup();
                break;
            case EBUTTON_STATE.FUSE_ABLE:
            case EBUTTON_STATE.APPEAR_STAGE:
                OpenFuseInfo();
                break;
            case EBUTTON_STATE.DONOT:
            default:
                ClosePopup();
                break;
        }
    }

    /// <summary>
    /// The fuse panel restarts its chain at this popup's item and itself picks recipe or appear
    /// view.
    /// </summary>
    private void OpenFuseInfo()
    {
        SetItemInfoActive(false);
        script_Fuse.SetFuseInfo(_iItemPID);
    }

    /// <summary>
    /// Reopens the fuse panel only while the popup is active.
    /// </summary>
    public void OpenFuseInfoRem()
    {
        if (activeSelf)
            OpenFuseInfo();
    }

    /// <summary>
    /// true centres the item info, places the close button for that width and hides the fuse panel.
    /// false shifts the info left and moves the close button right, so both panels sit side by
    /// side.
    /// </summary>
    public void SetItemInfoActive(bool bInit)
    {
        if(bInit)
        {
            gItemInfo.transform.localPosition = Vector3.zero;
            trButton_Close.localPosition = new Vector3(210, 246);

            gItemInfo.SetActive(true);
            script_Fuse.SetActive(false);
        }
        else
        {
            gItemInfo.transform.localPosition = new Vector3(-205, 0, 0);
            trButton_Close.localPosition = new Vector3(506, 246);
            gItemInfo.SetActive(true);
            script_Fuse.SetActive(true);
        }
    }
}
