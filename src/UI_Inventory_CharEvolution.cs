/*
 * Popup listing the player's non-summoner cards whose evolution equals the evolution item's
 * Consum_Value, letting one be chosen and sending a use request for the item on it. OpenPopup
 * initializes the scroll panel on first use, stores the item, clears the selection, builds the
 * card list and shows the empty-state object. Selection callbacks record the chosen card's UID and
 * re-evaluate the OK button. OnClickUse sends nothing while lSelectCardUID is 0.
 */
using UnityEngine;
using System.Collections.Generic;
using BrivaFen;

public class UI_Inventory_CharEvolution : UI_Inventory_PopBase,IScrollCellDataLinker 
{
    [SerializeField]
    UIScrollPanel mScroll_Card;
    [SerializeField]
    private Transform _trCardSelected;
    [SerializeField]
    private GameObject _goCardSelected;
    [SerializeField]
    private UIButton   mButton_OK;
    [SerializeField]
    private GameObject _goNotHaveTartget;

    /// <summary>
    /// Rebuilt on every OpenPopup and Refresh; cell index n maps to element n.
    /// </summary>
    private List<PlayerMyCharInfo> lstUseAbleCard;
    private Info_Item.HaveItemInfo _itemData;
    /// <summary>
    /// 0 means no card chosen; reset when the popup opens and set in OnSelected.
    /// </summary>
    private long lSelectCardUID;

    public override void InitObject()
    {
        base.InitObject();
        mScroll_Card.InitScrollPanel(this);
        mScroll_Card.SetFuncOnSelected(OnSelected);
        mScroll_Card.SetFuncOnSelectedCellInvisibled(OnSelectedCellInvisibled);
    }
    protected override void OnDestroy()
    {
        mScroll_Card = null;
        _trCardSelected = null;
        _goCardSelected = null;
        mButton_OK = null;
        _goNotHaveTartget = null;
        base.OnDestroy();
    }
    public void OpenPopup(Info_Item.HaveItemInfo itemData)
    {
        // Initializes lazily, only while the scroll panel reports it has not been set up.
        if (mScroll_Card.isInitialized == false)
        {
            InitObject();
        }

		_itemData = itemData;
        lSelectCardUID = 0;
        SetEvolutionChadList();

        // Must be set before SetButtonState, which reads this object's activeSelf to decide
        // whether OK is usable.
        _goNotHaveTartget.SetActive((lstUseAbleCard.Count == 0));
        SetButtonState();
        SetActive(true);
        mScroll_Card.SetData(lstUseAbleCard.Count, 0, true);
    }
    /// <summary>
    /// Rebuilds the list for the same item without resetting the chosen card UID.
    /// </summary>
    public void Refresh()
    {
        SetEvolutionChadList();
        mScroll_Card.SetData(lstUseAbleCard.Count, 0, true);
    }
    public void ClosePopup()
    {
		_trCardSelected.parent = mScroll_Card.cachedTransform;
		_trCardSelected.localPosition = Vector3.zero;
		mScroll_Card.OnClosePanel();
		SetActive(false);
    }
    public void OnClickUse()
    {
        if( lSelectCardUID != 0)
        {
            List<SValue_UID> lSelect = new List<SValue_UID>();
            // One target entry with value 1 and the chosen card's UID; the item itself is
            // identified by its nUID.
            lSelect.Add(new SValue_UID { iValue = 1, lTarget_UID = lSelectCardUID});
            Singleton<NetManager_GS>.instance.Send_Req_Item_Use(lSelect, _itemData.nUID);
        }
    }

    private void SetEvolutionChadList()
    {
        // Example: Consum_Value 2 keeps only cards with byEvolution 2 that are not summoners.
        int AbleEvolution = _itemData.Consum_Value;
        lstUseAbleCard = MonoSingleton<Info_Manager>.instance.Card.FindCard_All(item => item.byEvolution == AbleEvolution && item.isSummoner == false);        
    }

    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        if (uiCell != null && lstUseAbleCard.Count > idxItem)
        {
            UI_Inventory_CharCard cellCard = uiCell as UI_Inventory_CharCard;
            cellCard.SetCharCardData(lstUseAbleCard[idxItem]);
        }
    }

    public void OnSelected(UIScrollCell uiCell, int idxItem, bool bJustRefreshData)
    {
        if (_goCardSelected != null)
        {
            _goCardSelected.SetActive(true);
			_trCardSelected.parent = uiCell.cachingTR;
			_trCardSelected.localPosition = Vector3.zero;
            UI_Inventory_CharCard cellCard = uiCell as UI_Inventory_CharCard;
            lSelectCardUID = cellCard.GetCardUID();
        }

        SetButtonState();

    }
    /// <summary>
    /// OK is enabled only while the highlight is visible and the no-target object is hidden; its
    /// scale effect is switched with it so a disabled button gets no press feedback.
    /// </summary>
    private void SetButtonState()
    {
        UIButtonColor.State eState = UIButtonColor.State.Normal;
        bool bCanExecute = (_goCardSelected.activeSelf == true) && (_goNotHaveTartget.activeSelf == false);
        eState = (bCanExecute == true ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled);

        mButton_OK.enabled = bCanExecute;
        mButton_OK.SetState(eState, false);
        mButton_OK.GetComponent<UIButtonScale>().enabled = bCanExecute;
    }
    /// <summary>
    /// Hides the highlight when the selected cell leaves view.
    /// </summary>
    public void OnSelectedCellInvisibled()
    {
        if (_goCardSelected != null)
        {
            _goCardSelected.SetActive(false);
        }
    }
}
