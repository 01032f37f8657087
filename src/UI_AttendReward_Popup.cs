/*
 * A popup that shows one obtained reward, either as a character card or as an item with a
 * quantity. When it closes, it may switch the event panel to the seven-day attendance tab.
 * InitObject must supply the texture linker before OnGetItemPopup runs, because every icon is set
 * through it. Opening first closes any open item info popup, then activates this object and shows
 * either the card group or the item group.
 */
using UnityEngine;

public class UI_AttendReward_Popup : CachingMonoBehaviour
{
    [SerializeField]
    private UI_Event_Attend mEvent_Attend;

    [SerializeField]
    private GameObject gCard;
    [SerializeField]
    private GameObject gItem;
    [SerializeField]
    private UILabel Label_Name;
    [SerializeField]
    private UILabel Label_Qty;
    [SerializeField]
    private UISprite Sprite_Element;
    [SerializeField]
    private UISprite Sprite_Class;
    [SerializeField]
    private UISprite Sprite_Type;
    [SerializeField]
    private UITexture Tex_Char;
    [SerializeField]
    private UITexture Tex_Item;
    [SerializeField]
    private UITexture Tex_Frame;

    AsyncTextureLink asyncTexLinker;

    /// <summary>
    /// Reports whether this popup's own GameObject is active.
    /// </summary>
    public bool m_activeSelf { get { return cachingGO.activeSelf; } }

    public void InitObject(AsyncTextureLink _asyncTexLinker)
    {
        asyncTexLinker = _asyncTexLinker;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        gCard = null;
        gItem = null;
        Label_Name = null;
        Label_Qty = null;
        Sprite_Element = null;
        Sprite_Class = null;
        Sprite_Type = null;
        Tex_Char = null;
        Tex_Item = null;
        Tex_Frame = null;
        asyncTexLinker = null;
        mEvent_Attend = null;
    }

    public void OnGetItemPopup(BrivaFen.SItem _sItem, byte _type)
    {
        if (MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo.CheckActive())
        {
            MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo.ClosePopup();
        }

        cachingGO.SetActive(true);

        // Type 0 is shown as a character. If the PID is not a character, it is looked up as a
        // summon stone, and that character's icon, class, element and name are shown.
        if (_type == 0)
        {
            Info_Char.Master_Char pCharMasterInfo;

            if (!MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(_sItem.iPID, out pCharMasterInfo))
            {
                pCharMasterInfo = MonoSingleton<Info_Manager>.instance.Char.GetCharDataBySummonStonePID(_sItem.iPID);
            }

            this.asyncTexLinker.SetCharIcon(Tex_Char, pCharMasterInfo.PID);
            this.asyncTexLinker.SetCharClassIcon(Sprite_Class, pCharMasterInfo.CardType.JobClassType);
            this.asyncTexLinker.SetCharElementIcon(Sprite_Element, pCharMasterInfo.CardType.AttrType, true);
            this.Label_Name.text = MonoSingleton<Info_Manager>.instance.String.GetString(pCharMasterInfo.Name);
            gCard.SetActive(true);
            gItem.SetActive(false);
        }
        else
        {
            this.asyncTexLinker.SetItemIcon(this.Tex_Item, Tex_Frame, _sItem.iPID, this.Label_Name, this.Sprite_Type);
            // The quantity is shown as X followed by iQty, so 5 gives X5.
            this.Label_Qty.text = string.Format("X{0}", _sItem.iQty);
            gItem.SetActive(true);
            gCard.SetActive(false);
        }
    }

    public void OnCloseGetItemPopup()
    {
        gItem.SetActive(false);
        gCard.SetActive(false);
        cachingGO.SetActive(false);

        // After hiding, the popup asks the main event panel which tab to auto-receive next. Only
        // the seven-day attendance result triggers a toggle.
        UI_Event_Panel.EEVENT_TOGGLE_TYPE mode = mEvent_Attend.m_Event_Main.CheckAutoReceive();
 
        if (mode == UI_Event_Panel.EEVENT_TOGGLE_TYPE.SEVENDAY_ATTEND)
        {
            mEvent_Attend.m_Event_Main.OnToggle(mode);
        }
    }
}
