/*
 * Shows an info popup for one item. The SetItemInfo overloads turn a PID or an owned-item record
 * into a master item and fill the icon, name, required level, sell price, description and owned
 * count. They can also list the cards able to equip the item. A SetPosition variant then places
 * trRoot, shows the object, reruns the price-icon layout and pushes onto the popup call stack.
 * SetItemInfo should come first, because PositionRevise reads whether the unit list is active.
 */
using System.Collections.Generic;

/// <summary>
/// 아이템 정보 팝업
/// </summary>
public class UI_ItemInfoPopup : PopupBase, IScrollCellDataLinker
{
    #region fields

    /// <summary>
    /// The transform that the SetPosition methods move and reset to unit scale.
    /// </summary>
    [UnityEngine.SerializeField]    UnityEngine.Transform   trRoot;
    [UnityEngine.SerializeField]    private UIWidget    wdBackground;

    [UnityEngine.SerializeField]    private UITexture   Tex_Frame;
    [UnityEngine.SerializeField]    private UITexture   Tex_Item;

    [UnityEngine.SerializeField]    private UISprite    Sprite_Type;

    [UnityEngine.SerializeField]    private UnityEngine.Transform trans_Price;
    
    [UnityEngine.SerializeField]    private UILabel Label_Name;
    [UnityEngine.SerializeField]    private UILabel Label_RequireLevel;
    [UnityEngine.SerializeField]    private UILabel Label_Price;
    [UnityEngine.SerializeField]    private UILabel Label_Info;
    [UnityEngine.SerializeField]    private UILabel Label_HaveQty;

    [UnityEngine.SerializeField]    private UnityEngine.GameObject gUseUnitList;
    [UnityEngine.SerializeField]    private UIScrollPanel          Panel_UnitList;

    /// <summary>
    /// Filled by SetUseUnitList and read by SetCellData by index.
    /// </summary>
    private List<PlayerCharInfo>  lstUnitInfo    = new List<PlayerCharInfo>();
    #endregion

    #region UnityComponent
    private void Awake()
    {
        Panel_UnitList.InitScrollPanel(this);

        // Relays the price icon whenever the price label changes, so the icon follows the label's
        // width.
        Label_Price.onChange    = SetEnableData;

        gameObject.SetActive(false);
    }
    #endregion

    #region destroy
    protected override void OnDestroy()
    {
        trRoot = null;

        Tex_Frame = null;
        Tex_Item = null;

        Sprite_Type = null;

        Label_Name = null;

        Label_RequireLevel = null;
        Label_Price = null;
        Label_Info = null;
        Label_HaveQty = null;

        gUseUnitList = null;
        Panel_UnitList = null;

        base.OnDestroy();
    }
    #endregion    
    #region SetItemInfo

    public void SetItemInfo(int pid, bool _bOnUseUnit = false)
    {
        int havingAmount    = 0;

        Info_Item.Master_Item getItem;
        // When the lookup fails, the count stays 0 and getItem is passed on as the lookup left it.
        if(MonoSingleton<Info_Manager>.instance.Item.TryGetItem(pid, out getItem))
            havingAmount    = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(pid);

        SetItemInfo(getItem, havingAmount, _bOnUseUnit);
    }

    public void SetItemInfo(Info_Item.HaveItemInfo haveItem, int iQty, bool bOnUseUnit = false)
    {
        Info_Item.Master_Item itemInfo    = haveItem.masterRef;
        SetItemInfo(itemInfo, iQty, bOnUseUnit);
    }

    public void SetItemInfo(Info_Item.Master_Item itemInfo, int iQty, bool bOnUseUnit = false)
    {
        // A null item blanks the visible fields and hides the unit list.
        if (itemInfo == null)
        {
            Tex_Item.mainTexture = null;
            Tex_Frame.mainTexture = null;
            Label_Name.text = string.Empty;
            Sprite_Type.spriteName = string.Empty;
            Label_Price.text = string.Empty;
            Label_Info.text = string.Empty;
            Label_HaveQty.text = string.Empty;

            gUseUnitList.SetActive(false);
            return;
        }
        //text, asynctexture를 로드함.
        IconUtil.SetItemIcon(Tex_Item, Tex_Frame, itemInfo, Label_Name, Sprite_Type);

        string strReqLevelMenu  = MonoSingleton<Info_Manager>.instance.String.GetString("Unit16"); //필요 레벨
        
        // Built as the localized prefix, " : " and the item's required level.
        string strLevelInfo = strReqLevelMenu + " : " + itemInfo.Require_Level;
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_RequireLevel, strLevelInfo);

        Util.SetLabelTextAsSortOfMoney(Label_Price, itemInfo.SellPrice);

        Label_Info.text = itemInfo.GetItemStateDesc();

        // The owned count shows only when positive; the localized format fills {0} with the
        // quantity.
        if (iQty > 0)
        {
            Label_HaveQty.gameObject.SetActive(true);

            string strHaveMenu  = MonoSingleton<Info_Manager>.instance.String.GetString("Info26");
            MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_HaveQty, string.Format(strHaveMenu, iQty));
        }
        else
          Label_HaveQty.gameObject.SetActive(false);


        // Visibility is set first; SetUseUnitList hides the list again when no card can equip the
        // item.
        gUseUnitList.SetActive(bOnUseUnit);

        if (bOnUseUnit)
            SetUseUnitList(itemInfo);
    }
    #endregion

    #region setpos

    /// <summary>
    /// 월드포지션과 추가 오프셋을 놓는 함수.
    /// 뷰포트에 맞춰 팝업이 벗어나지 않게 계산.
    /// </summary>
    public void SetPosition_World(UnityEngine.Vector3 vec_worldPos, UnityEngine.Vector3 vec_Padding)
    {
        // The world position is set first, then the padding is added in local space.
        trRoot.position         = vec_worldPos;
        trRoot.localPosition    += vec_Padding;

        trRoot.localScale = UnityEngine.Vector3.one;
        PositionRevise();

        gameObject.SetActive(true);
        // Invoked by hand so the price icon is placed against the label's current width after
        // showing.
        Label_Price.onChange();
        MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
    }

    public void SetPosition_World(UnityEngine.Vector3 _vec)
    {
        trRoot.localScale = UnityEngine.Vector3.one;

        trRoot.position = _vec;
        PositionRevise();

        gameObject.SetActive(true);
        Label_Price.onChange();
        MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
    }

    public void SetPosition()
    {
        trRoot.localScale = UnityEngine.Vector3.one;

        trRoot.localPosition = UnityEngine.Vector3.zero;
        gameObject.SetActive(true);
        Label_Price.onChange();
        MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
    }

    #region Revise

    private void PositionRevise()
    {
        //카드별 사용 가능 목록이 있으면 살짝 올려준다.
        if (gUseUnitList.activeSelf)
            trRoot.localPosition   += new UnityEngine.Vector3(0.0f, 100.0f);
    }
    #endregion
    #endregion
    #region ClosePopup

    public override void ClosePopup()
    {
        trRoot.localScale = UnityEngine.Vector3.one;

        base.ClosePopup();
    }
    #endregion

    #region SetEnableData

    private void SetEnableData()
    {
        int iLabelWidth = trans_Price.GetComponent<UISprite>().width;

        // Puts the icon left of the label with a 5-unit gap: a label at x 200 and width 80 with an
        // icon 40 wide gives 200 − 80 − 20 − 5 = 95.
        trans_Price.localPosition = new UnityEngine.Vector3(Label_Price.transform.localPosition.x - Label_Price.width - (iLabelWidth / 2) - 5,
                                                            trans_Price.localPosition.y);
    }
    #endregion SetEnableData
    #region UnitList

    /// <summary>
    /// 유닛 리스트 셋팅.
    /// </summary>
    /// <param name="itemInfo">아이템 정보</param>
    private void SetUseUnitList(Info_Item.Master_Item itemInfo)
    {
        lstUnitInfo = MonoSingleton<Info_Manager>.instance.Card.GetCanEquipItemCardList(itemInfo, false, false);
        int iLimit  = lstUnitInfo.Count;
        // With no card able to equip the item, the list is hidden and the scroll keeps its old
        // data.
        if (iLimit == 0)
        {
            gUseUnitList.SetActive(false);
            return;
        }

        Panel_UnitList.SetData(lstUnitInfo.Count);
    }
    #endregion
    #region IScrollCellDataLinker

    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        UI_MarketUnitIcon cUnit  = uiCell as UI_MarketUnitIcon;

        if (cUnit == null || lstUnitInfo == null)
            return;

        // An index past the list's end leaves the cell unchanged.
        if (lstUnitInfo.Count > idxItem)
            cUnit.SetCharIcon(lstUnitInfo[idxItem]);

        
    }
    #endregion
}
