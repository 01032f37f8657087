/*
 * Shows one product of the chest shop list as a scroll cell. The public SetData keeps the tab and
 * the product, then works out two flags: whether the VIP grade locks the product and whether it is
 * sold out. Both flags go to ItemData.SetData, which fills in the name, icon, count and price.
 * ItemData.SetData also hands a shared description builder to EventData, which appends event lines
 * and switches the event band, time band and free/buy buttons. A click on buy checks the sold-out
 * sprite first, then the button's Disabled state, and only then forwards the purchase to the tab.
 */
using System;
using System.Text;
using UnityEngine;
using BrivaFen;

//! 상점 고급 아이템 상자 열기 패널 아이템 슬롯 클래스.
//! 아이템 슬롯 전용 스크롤 컴포넌트를 사용해야 한다.
public class UI_ChestItemSlot : UIScrollCell
{
    // 아이템 데이터 인잇 구조체
    [Serializable]
    private struct ItemData
    {
        [Header("Item Info")]
        [SerializeField]
        private UILabel Label_Desc;
        [SerializeField]
        private UITexture Tex_Icon;
        [SerializeField]
        private UILabel Label_Count;
        [SerializeField]
        private UISprite Sprite_Count;
        [SerializeField]
        private GameObject rootPrice;
        [SerializeField]
        private UISprite Sprite_Price;
        [SerializeField]
        private UILabel Label_Price;

        // texture on/off color by alpha
        private UITextureColorScaled texColor;

        /// <summary>
        /// Clears the inspector references that this struct holds; the outer OnDestroy calls it.
        /// </summary>
        public void Release()
        {
            Label_Desc = null;
            Tex_Icon = null;
            Label_Count = null;
            Sprite_Price = null;
            Label_Price = null;
        }

        public void SetData(UI_ChestMainShopData.ShopData data
            , ref EventData eventData
            , bool bNeedVIP
            , bool bSoldOut)
        {
            // Created lazily on the first SetData and then reused. The struct is stored in a field
            // of the cell and called through that field, so the assignment sticks between calls.
            if (this.texColor == null)
            {
                this.texColor = new UITextureColorScaled(Tex_Icon);
            }

            // masterRef may be null; the name is then left out of the description.
            Info_Item.Master_Item masterRef = data.masterRef;

            StringBuilder sbDesc = new StringBuilder();

            if (masterRef != null)
            {
                sbDesc.Append(MonoSingleton<Info_Manager>.instance.String.GetString(masterRef.Name));
            }

            // Order matters here: the item name goes into the builder first, EventData appends its
            // red event lines after it, and only then is the label text set from the builder.
            eventData.SetData(data, ref sbDesc);
            Label_Desc.text = sbDesc.ToString();
            IconUtil.SetItemIcon(Tex_Icon, null, masterRef, null, null);

            // The count badge depends on the shop type. GOLD shows the received quantity with
            // thousands separators. TREASURE_BOX shows "x " plus masterRef.Value1. VIP shows "x n"
            // only when n > 0. Every other type hides the count.
            switch (data.eShopType)
            {
                case ESHOP_TYPE.GOLD:
                    {
                        int recvQty = data.GetRecvQty();
                        this.Label_Count.text = Util.ConvNumberToStringWithComma(recvQty);
                        Sprite_Count.cachedGameObject.SetActive(true);
                        break;
                    }
                case ESHOP_TYPE.TREASURE_BOX:
                    {
                        Label_Count.text = string.Format("x {0}", masterRef.Value1);
                        Sprite_Count.cachedGameObject.SetActive(true);
                        break;
                    }
                case ESHOP_TYPE.VIP:
                    {
                        int recvQty = data.GetRecvQty();

                        if (recvQty > 0)
                        {
                            Label_Count.text = string.Format("x {0}", recvQty);
                            Sprite_Count.cachedGameObject.SetActive(true);
                        }
                        else
                        {
                            Label_Count.text = string.Empty;
                            Sprite_Count.cachedGameObject.SetActive(false);
                        }
                        break;
                    }
                default:
                    {
                        Label_Count.text = string.Empty;
                        Sprite_Count.cachedGameObject.SetActive(false);
                        break;
                    }
            }

            // Either flag turns the icon's coloring off. For example, a sold-out item that needs
            // no VIP still shows uncolored.
            texColor.SetActiveColored(!(bSoldOut || bNeedVIP));

            // Free products hide the whole price root. Otherwise the coin icon is chosen by the
            // pay item PID and the price is written into Label_Price.
            if (data.IsPriceFree())
            {
                rootPrice.SetActive(false);
            }
            else
            {
                rootPrice.SetActive(true);
                IconUtil.SetCoinIcon(data.ePayItemPID, Sprite_Price);
                Util.SetLabelTextAsSortOfMoney(Label_Price, data.iPay_Price);
            }
        }
    }

    // 이벤트 데이터 이닛 구조체
    [Serializable]
    private struct EventData
    {
        [SerializeField]
        private GameObject rootEventBand;
        [SerializeField]
        private UILabel Label_Event;
        [SerializeField]
        private GameObject rootSalePrice;
        [SerializeField]
        private UILabel Label_PriceOrg;
        [SerializeField]
        private GameObject rootTimeBand;
        [SerializeField]
        private UILabel Label_FreeText;
        [SerializeField]
        private GameObject rootButtonFree;
        [SerializeField]
        private GameObject rootButtonBuy;

        /// <summary>
        /// Clears every inspector reference in the struct; the outer OnDestroy calls it.
        /// </summary>
        public void Release()
        {
            rootEventBand = null;
            Label_Event = null;
            rootSalePrice = null;
            Label_PriceOrg = null;
            rootTimeBand = null;
            Label_FreeText = null;
            rootButtonFree = null;
            rootButtonBuy = null;
        }

        /// <summary>
        /// Defaults before the switch: no band text, original price -1 (hidden), time band off, the
        /// description line shown, and the buy button rather than the free one. SALE shows the
        /// original price and the remaining time. SALE_RATE shows the original price with no
        /// description line. ALWAYS shows only the band. FREE shows no band and lets setFreeBand
        /// decide the time band and the free button. Any other event type keeps all the defaults.
        /// </summary>
        public void SetData(UI_ChestMainShopData.ShopData data, ref StringBuilder sbDesc)
        {
            Info_String infoStr = MonoSingleton<Info_Manager>.instance.String;

            // 이벤트 밴드 안내 문구
            string strEvent = null;
            string strEvent2 = null;
            int iPriceOrg = -1;
            bool bTimeBandOff = true;
            bool bShowEventText = true;
            bool bFreeEvent = false;

            switch (data.eShopEventType)
            {
                case ESHOP_EVENT_TYPE.SALE:
                    strEvent = "Shop19"; // "SALE"
                    iPriceOrg = data.iPay_Price_Org;
                    bTimeBandOff = this.setEventRemainTime(data);
                    break;
                case ESHOP_EVENT_TYPE.SALE_RATE:
                    strEvent = "Shop19"; // "SALE"
                    iPriceOrg = data.iPay_Price_Org;
                    bShowEventText = false;
                    break;
                case ESHOP_EVENT_TYPE.ALWAYS:
                    strEvent = "Shop19"; // "SALE"
                    bShowEventText = false;
                    break;
                case ESHOP_EVENT_TYPE.FREE:
                    bTimeBandOff = this.setFreeBand(data, out bFreeEvent);
                    break;
            }

            if (strEvent != null)
            {
                if (strEvent2 != null)
                {
                    sbDesc.AppendFormat("\n[FF0000]{0}", strEvent2);
                }

                string strEventName = infoStr.GetString(strEvent);

                if (bShowEventText)
                {
                    // NGUI color tag: the event name and a second localized word are appended as a
                    // new red line under the item name.
                    sbDesc.AppendFormat("\n[FF0000]{0} {1}", strEventName, infoStr.GetString("Attenance3"));
                }

                setEventBand(strEventName, iPriceOrg);
            }
            else
            {
                // Without an event name, both the band and the struck-out original price stay
                // hidden.
                rootEventBand.SetActive(false);
                rootSalePrice.SetActive(false);
            }

            if (bTimeBandOff)
            {
                this.hideTimeBand();
            }

            this.setFreeButtonActive(bFreeEvent);
        }

        /// <summary>
        /// A negative iPriceOrg hides the original-price block. Zero or more shows it with
        /// thousands separators. For example, 1500 is shown as the original price while the real
        /// price sits in Label_Price.
        /// </summary>
        private void setEventBand(string strEventName, int iPriceOrg)
        {
            rootEventBand.SetActive(true);
            Label_Event.text = strEventName;

            if (iPriceOrg < 0)
            {
                rootSalePrice.SetActive(false);
            }
            else
            {
                rootSalePrice.SetActive(true);
                Label_PriceOrg.text = Util.ConvNumberToStringWithComma(iPriceOrg);
            }
        }

        // 이벤트 밴드 우측 상시로 남는 시간 표시가 있으면 false
        private bool setEventRemainTime(UI_ChestMainShopData.ShopData data)
        {
            // Defaults to "off"; it is set to false only when the data reports a remaining time,
            // and the time is then written into Label_FreeText.
            bool bTimeBandOff = true;

            if (data.isRemainTimeExist)
            {
                bTimeBandOff = false;
                rootTimeBand.SetActive(true);
                data.SetTimeLabel(this.Label_FreeText);
            }

            return bTimeBandOff;
        }

        private bool setFreeBand(UI_ChestMainShopData.ShopData data, out bool bFreeOn)
        {
            // ShopData decides both the free-text label and whether the free button applies. Its
            // return value is used directly as the "time band off" flag.
            bool bTimeBandOff = data.SetFreeEventLabel(Label_FreeText, out bFreeOn);

            if (bTimeBandOff == false)
            {
                rootTimeBand.SetActive(true);
            }

            return bTimeBandOff;
        }

        /// <summary>
        /// Exactly one of the two buttons is active at any time.
        /// </summary>
        private void setFreeButtonActive(bool bFreeOn)
        {
            rootButtonFree.SetActive(bFreeOn);
            rootButtonBuy.SetActive(!bFreeOn);
        }

        private void hideTimeBand()
        {
            rootTimeBand.SetActive(false);
            this.setFreeButtonActive(false);
        }
    }

    #region Inspector
    [SerializeField]
    private ItemData _itemData = default(ItemData);
    [SerializeField]
    private EventData _eventData = default(EventData);

    [Header("VIP")]
    [SerializeField]
    private UILabel Label_VIP = null;
    [SerializeField]
    private UnityEngine.GameObject vipGO = null;

    [Header("Buy Button")]
    [SerializeField]
    private UIButton btnBuy = null;
    [SerializeField]
    private UnityEngine.GameObject twTarget = null;

    [Header("Sold Out")]
    [SerializeField]
    private UISprite Sprite_SoldOut = null;
    #endregion

    /// <summary>
    /// Tab that receives the purchase request; OnButtonClickBuy skips the send while it is null.
    /// </summary>
    private UI_ChestTab _uiTab = null;

    // NOTE: 리스트 데이터 직접 참조
    // For a reference of data in the list
    private UI_ChestMainShopData.ShopData _shopDataRef = null;


    #region MonoBehaviour
    /// <summary>
    /// Releases both structs and drops the list reference before the base cleanup.
    /// </summary>
    protected override void OnDestroy()
    {
        this._eventData.Release();
        _itemData.Release();
        _shopDataRef = null;
        base.OnDestroy();
    } 
    #endregion

    //! 아이템 셋팅 함수.
    public void SetData(UI_ChestTab uiTab, UI_ChestMainShopData.ShopData data)
    {
        // The tab and data are stored before the null check, so a null product also clears the
        // reference that OnButtonClickBuy would use.
        this._uiTab = uiTab;
        _shopDataRef = data;

        if (_shopDataRef == null)
        {
            // A null product hides the whole cell instead of drawing stale content.
            SetActive(false);
        }
        else
        {
            // Both checks update their own widgets (VIP badge, buy button, sold-out sprite) before
            // their flags are passed on.
            bool bNeedVIP = this.CheckVIP(data);
            bool bSoldOut = this.CheckSoldOut(data);
            _itemData.SetData(data, ref this._eventData, bNeedVIP, bSoldOut);
        }
    }

    /// <summary>
    /// Locked only when the required grade is above zero and above the user's grade. For example,
    /// need 3 with user grade 2 gives locked; need 0 never locks. The Disabled state set here is
    /// what OnButtonClickBuy later reads as "VIP required".
    /// </summary>
    private bool CheckVIP(UI_ChestMainShopData.ShopData data)
    {
        int needVIPGrade = data.GetNeedVIP();
        bool bNeedVIP = (needVIPGrade > 0) && (needVIPGrade > MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade);

        this.vipGO.SetActive(bNeedVIP);
        Label_VIP.text = (bNeedVIP) ? string.Format("[FFE44EFF]VIP\n[ffffff]{0}", data.GetNeedVIP()) : string.Empty;

        // tweenTarget is assigned before SetState so the immediate state change colors twTarget.
        // It is then left null while locked and restored on an unlocked call.
        btnBuy.tweenTarget = this.twTarget;
        btnBuy.SetState((bNeedVIP) ? UIButtonColor.State.Disabled : UIButtonColor.State.Normal, true);
        btnBuy.tweenTarget = ((bNeedVIP) ? null : this.twTarget);

        return bNeedVIP;
    }

    private bool CheckSoldOut(UI_ChestMainShopData.ShopData data)
    {
        // A maximum of 0 means no purchase limit. Otherwise the item is sold out once purchases
        // reach the maximum, e.g. max 5 with 5 bought.
        int soldout = data.GetMaxProductQty();
        int purchased = data.GetCurPurchaseCnt();
        bool bSoldOut = (soldout != 0) && (purchased >= soldout);
        MonoSingleton<Info_Manager>.instance.String.ConvertLanguageSprite(Sprite_SoldOut);
        Sprite_SoldOut.cachedGameObject.SetActive(bSoldOut);

        return bSoldOut;
    }

    #region Button
    //! 구매하기 클릭시
    public void OnButtonClickBuy()
    {
        // NOTE: 버튼이 요청에 의해서도 Disabled 상태가 됨.
        // 방어 코드 차원에서 품절일 때에는 UIButton.state를 체크 (Disabled)하지 않고 내부 상태를 체크한다.
        if (Sprite_SoldOut.isActiveAndEnabled)
        {
            return;
        }

        // Past the sold-out check, a Disabled button is treated as the VIP lock, so the VIP grade
        // popup opens with the required grade instead of buying.
        if (btnBuy.state == UIButtonColor.State.Disabled)
        {
            MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(_shopDataRef.GetNeedVIP());
            return;
        }

        if (_uiTab != null)
        {
            _uiTab.Send_MainShop_Buy(_shopDataRef);
        }
    } 
    #endregion
}
