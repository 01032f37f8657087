/*
 * Shows the result of a main-shop purchase and offers a buy-again button. Recv_Rpy_MainShop_Buy
 * stores the shop and the reward pack, fills in the buy-again cost and opens either the
 * single-reward or the multi-reward child view. The child calls NotifyAllRewardItemVisible once
 * its rewards are shown, which re-enables buying again. ClosePopup and OnDestroy release the
 * reward pack and drop the shop link.
 */
using UnityEngine;
using static Info_Item;
using BrivaFen;

/// <summary>
/// 메인 상점 구매 획득 결과 팝업.
/// </summary>
public class UI_ChestResultPopMain : CachingMonoBehaviour
{
    // -- fields ------------------------- //
    [SerializeField] GameObject     DisableTopInfo;
    [SerializeField] UIButton       Button_MoreBuy;
    [SerializeField] UILabel        Label_MoreCost;
    [SerializeField] UISprite       Sprite_MoreCost;

    [SerializeField] UI_ChestResultPop_Chest1   _result_1;
    [SerializeField] UI_ChestResultPop_Chest10  _result_10;


    UI_ChestMainShop                _uiMainShop;
    /// <summary>
    /// Child view currently shown; a non-null value is what counts as the popup being open.
    /// </summary>
    UI_ChestResultPop_ChestBase     _currResultPop;

    /// <summary>
    /// Reward pack kept until close or destroy, when releaseRewardDataPack releases it.
    /// </summary>
    RewardItemDataPack              _rewardDataPack;


    // -- property ----------------------- //
    public bool isResultPopOpen { get { return (_currResultPop != null); } }


    // -- functions ---------------------- //
    public void Init()
    {
        DisableTopInfo.SetActive(false);
        _result_1.Init();
        _result_10.Init();
        SetActive(false);
    }

    protected override void OnDestroy()
    {
        DisableTopInfo = null;
        Button_MoreBuy = null;
        Label_MoreCost = null;
        Sprite_MoreCost = null;

        _result_1 = null;
        _result_10 = null;

        _uiMainShop = null;
        _currResultPop = null;
        releaseRewardDataPack();

        base.OnDestroy();
    }

    public void ClosePopup()
    {
        _uiMainShop = null;
        if (_currResultPop != null) {
            _currResultPop.OnClosePopup();
            _currResultPop = null;
        }

        releaseRewardDataPack();
        SetActive(false);
    }

    public bool ESCCloseEvent()
    {
        if (isResultPopOpen) {
            ClosePopup();
            return true;
        }
        return false;
    }

    void releaseRewardDataPack()
    {
        if (_rewardDataPack != null) {
            _rewardDataPack.Release();
            _rewardDataPack = null;
        }
    }

    void SetMoreBuyEnable(bool bEnable)
    {
        // The button and DisableTopInfo are always toggled in opposite directions, so the overlay
        // shows whenever buying again is blocked.
        Button_MoreBuy.isEnabled = bEnable;
        DisableTopInfo.SetActive(!bEnable);
    }

    public void NotifyAllRewardItemVisible()
    {
        SetMoreBuyEnable(true);
    }


    // -- OnClickEvent ------------------- //
    public void OnButtonClickMoreBuy()
    {
        Send_MainShop_Buy();
    }

    public void OnButtonClickOK()
    {
        // Closing goes through the main shop's ESC handling rather than calling ClosePopup
        // directly.
        if (_uiMainShop != null) {
            _uiMainShop.ESCCloseEvent();
        }
    }

    void Send_MainShop_Buy()
    {
        // Buying again is blocked only when the request was actually sent; a false return leaves
        // the button as it is.
        if (_uiMainShop != null && _uiMainShop.Send_MainShop_MoreBuy()) {
            // 상자에서 아이템획득 연출도중 재구매막기.
            SetMoreBuyEnable(false);
        }
    }


    // -- Network event ------------------ //
    public bool Recv_Rpy_MainShop_Buy(UI_ChestMainShop uiMainShop, 
                                      UI_ChestMainShopData.ShopData shopData, 
                                      RewardItemDataPack dataPack)
    {
        // An empty pack opens no view; the message box appears only when a result is already on
        // screen, and false tells the caller nothing was shown.
        if (dataPack.Count == 0) {
            if (isResultPopOpen) {
                MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg("NetworkMsg388", null);
            }
            return false;
        }

        if (isResultPopOpen) { // result UI가 이미 열리고 있는상황. 창 껏다 켜기.(애니 재생하기위함)
            SetActive(false);
        }
        SetActive(true);

        this._uiMainShop = uiMainShop;
        this._rewardDataPack = dataPack;

        SetMoreBuyEnable(false); // 상품 확인할 동안 추가구매 막혀있도록.

        // Without shop data the cost shows as CASH with price 0; the price shown is iPay_Price,
        // not GetBuyPrice.
        Def.ENONE_ITEM_PID  ePayItemPID = Def.ENONE_ITEM_PID.CASH;
        int                 iPayPrice = 0;
        if (shopData != null) {
            ePayItemPID = shopData.ePayItemPID;
            iPayPrice = shopData.iPay_Price;
        }

        IconUtil.SetCoinIcon(ePayItemPID, Sprite_MoreCost);
        Util.SetLabelTextAsSortOfMoney(Label_MoreCost, iPayPrice);

        // 획득 개수에 뿌려줄 UI 선정.
        if (_rewardDataPack.Count > 1) {
            // More than one reward uses the ten-slot view, e.g. 3 rewards; exactly one reward uses
            // the single view.
            _currResultPop = (UI_ChestResultPop_ChestBase)_result_10;
        } else {
            _currResultPop = (UI_ChestResultPop_ChestBase)_result_1;
        }
        _currResultPop.OpenPopup(this, _rewardDataPack);

        return true;
    }
}
