/*
 * Runs the chest shop panel and the round trips with the game server. The static OpenChestMainShop
 * either reuses an open CHEST panel or opens one and requests the product list. The list reply
 * fills _shopData and rebuilds the tabs. A purchase is staged in _reqBuyItemData and checked
 * against the user's currency and the gold holding limit. It is then sent with _bWaitRecvBuyResult
 * blocking repeat sends until a buy, buy-fail or list reply clears the flag. A
 * LocalRefeatingTimeWork is created on each OpenPanel, disposed on close or destroy, and passed
 * into the _shopData calls.
 */
using System;
using UnityEngine;
using System.Text;
using BrivaFen;

//! 슬롯 클릭으로 기능 처리가 이루어 지는 곳.
public class UI_ChestMainShop : PanelBase
{
    /// <summary>
    /// Tab index of the gold tab; OpenChestMainShop selects index 1 when the gold tab is requested.
    /// </summary>
    private const int c_idxGoldTab = 1;

    #region Inspector
    [Header("Base Objects")]
    [SerializeField]
    private GameObject _rootContents = null;

    [Header("UI Components")]
    [SerializeField]
    private UI_ChestTabButtonList _uiTabButtonList;
    [SerializeField]
    private UI_ChestTabContents _uiTabContents;
    [SerializeField]
    private UI_ChestResultPopMain _uiChestResultPop;
    #endregion

    //! 상점 목록 데이터
    private UI_ChestMainShopData _shopData = new UI_ChestMainShopData();

    //! 로컬 시간 흐르기
    private LocalRefeatingTimeWork _localTimeWork;

    /// <summary>
    /// Product of the last buy request. It is kept after a successful reply so
    /// Send_MainShop_MoreBuy can repeat the purchase, and cleared on close.
    /// </summary>
    private UI_ChestMainShopData.ShopData _reqBuyItemData;

    /// <summary>
    /// True from the moment a buy packet is sent until a buy, buy-fail or list reply arrives. While
    /// true, Send_MainShop_Buy returns false without sending.
    /// </summary>
    private bool _bWaitRecvBuyResult;

    protected override void Awake()
    {
        base.Awake();

        this._uiTabButtonList.InitButtonList(this);
        this._uiChestResultPop.Init();
    }

    protected override void OnDestroy()
    {
        this._rootContents = null;
        this._uiChestResultPop = null;
        this._uiTabButtonList = null;
        this._uiTabContents = null;
        removeLocalTimeWork();
        this._shopData.Release(this._localTimeWork);
        this._shopData = null;
        this._reqBuyItemData = null;
        base.OnDestroy();
    }

    private void removeLocalTimeWork()
    {
        if (this._localTimeWork != null)
        {
            this._localTimeWork.Dispose();
            this._localTimeWork = null;
        }
    }

    #region Open Panel
    /// <summary>
    /// Static so that the tab chosen before the panel exists is still read by OpenPanel when the
    /// panel opens.
    /// </summary>
    private static int s_idxOpenTabSelected = 0;

    public static void OpenChestMainShop(bool bGoldTabSelected = false)
    {
        s_idxOpenTabSelected = (bGoldTabSelected) ? 1 : 0;

        PanelManager pm = MonoSingleton<PanelManager>.instance;
        UI_ChestMainShop uiPanel = null;

        // The open panel is reused only when CHEST is the current panel. Otherwise a new one is
        // opened and the list is fetched.
        if (pm.GetNowPanel() == PanelManager.EPANEL.CHEST)
        {
            uiPanel = pm.Chest;
        }

        // NOTE: 만약 상자 일단 열기 패널이 이미 열려 있으면 그냥 보여주고, 아니면 새로 연다.
        if (uiPanel != null)
        {
            if (uiPanel.IsActiveResultPop())
            {
                uiPanel.closeResultPop();
            }

            uiPanel.SetSelectedTab(s_idxOpenTabSelected);
        }
        else
        {
            pm.OpenPanel(PanelManager.EPANEL.CHEST);
            // The list reply comes back through Recv_Rpy_MainShop_List_Info.
            NetManager_GS.instance.Send_MainShopList_Info();
        }
    }

    public override void OpenPanel(bool bOnReturn = false)
    {
        base.OpenPanel(bOnReturn);

        this._rootContents.SetActive(true);
        this._uiTabButtonList.SetSelectedTab(s_idxOpenTabSelected);
        this._uiChestResultPop.ClosePopup();

        // A new time worker is made on each open; CloseEvent and OnDestroy dispose it.
        this._localTimeWork = new LocalRefeatingTimeWork(this);
    }

    protected override void CloseEvent()
    {
        if (this._uiTabButtonList != null)
        {
            this._uiTabButtonList.NotifyPanelClosed();
        }

        if (this._uiTabContents != null)
        {
            this._uiTabContents.NotifyPanelClosed();
        }

        if (this._uiChestResultPop != null)
        {
            this._uiChestResultPop.ClosePopup();
        }

        // removeLocalTimeWork clears the field first, so NotifyPanelClosed below receives null.
        this.removeLocalTimeWork();

        if (this._shopData != null)
        {
            this._shopData.NotifyPanelClosed(this._localTimeWork);
        }

        this._reqBuyItemData = null;
    }
    #endregion

    //! 상위 메소드인데 쓰일 일이 생김.
    public override void ESCCloseEvent()
    {
        // ESC goes to the result popup first. If the popup handles it, the shop contents it
        // covered are shown again; otherwise the panel closes normally.
        if (this._uiChestResultPop.ESCCloseEvent())
        {
            this._rootContents.SetActive(true);
        }
        else
        {
            base.ESCCloseEvent();
        }
    }

    #region Button Control
    //! 홈 버튼을 누르면 호출
    public void OnButtonHomeClick()
    {
        ESCCloseEvent();
    }
    #endregion

    #region Public Method
    //! 결과 팝업이 보이는 상태인가?
    public bool IsActiveResultPop()
    {
        return this._uiChestResultPop.activeSelf;
    }
    //! 새로고침
    public void RefreshData()
    {
        if(this._uiTabContents != null)
        {
            this._uiTabContents.Refresh();
        }
    }
    #endregion

    #region Main Methods
    private void closeResultPop()
    {
        this._uiChestResultPop.ClosePopup();
        this._rootContents.SetActive(true);
    }

    private void closeResultPopIfBuyFail()
    {
        if (this._uiChestResultPop.isResultPopOpen)
        {
            this.closeResultPop();
        }
    }

    private void SetSelectedTab(int idxTab)
    {
        if (this._uiTabButtonList != null)
        {
            this._uiTabButtonList.SetSelectedTab(idxTab);
        }
    }

    /// <summary>
    /// 목록 데이터 수신 (패킷)
    /// </summary>
    public void Recv_Rpy_MainShop_List_Info(Rpy_MainShop_List rpy)
    {
        // A list reply also ends any wait for a buy result.
        this._bWaitRecvBuyResult = false;
        this._shopData.Recv_Rpy_MainShop_List_Info(rpy, this._localTimeWork);
        // Runs one tick right after the new list is loaded.
        this._localTimeWork.OnRefeating();
        this._uiTabButtonList.Recv_Rpy_MainShop_List_Info(this._uiTabContents, this._shopData);
    }

    /// <summary>
    /// 아이템 구매
    /// </summary>
    public void Send_MainShop_Buy(UI_ChestMainShopData.ShopData data)
    {
        this._reqBuyItemData = data;
        this.Send_MainShop_Buy();
    }

    /// <summary>
    /// Sends the same product again, using the product staged by the last Send_MainShop_Buy(data).
    /// </summary>
    public bool Send_MainShop_MoreBuy()
    {
        return this.Send_MainShop_Buy();
    }

    public bool Send_MainShop_Buy()
    {
        // Returns false when nothing is staged or a reply is still pending.
        if ((this._reqBuyItemData == null) || this._bWaitRecvBuyResult)
        { 
            return false;
        }
        bool bCanBuy = true;
        int iBuyPrice = this._reqBuyItemData.GetBuyPrice();

        // Only DIA and GOLD prices are checked against the balance; a shortfall opens the matching
        // buy-currency popup. Free products (price 0) skip this check.
        if (iBuyPrice > 0)
        {
            switch (this._reqBuyItemData.ePayItemPID)
            {
                case Def.ENONE_ITEM_PID.DIA:
                    if (iBuyPrice > MonoSingleton<Info_Manager>.instance.User.sUser.Dia)
                    {
                        MonoSingleton<UI_PopupManager>.instance.OpenBuyDia();
                        bCanBuy = false;
                    }
                    break;
                case Def.ENONE_ITEM_PID.GOLD:
                    if (iBuyPrice > MonoSingleton<Info_Manager>.instance.User.sUser.Gold)
                    {
                        MonoSingleton<UI_PopupManager>.instance.OpenBuyGold();
                        bCanBuy = false;
                    }
                    break;
            }
        }

        if (bCanBuy)
        {
            // 재화가 아닌 보상이 골드일 경우 골드한도가 초과될 경우 확인
            if (this._reqBuyItemData.masterRef != null && this._reqBuyItemData.eShopType == ESHOP_TYPE.GOLD)
            {
                // Only for products whose reward is gold. For example, holding 900 with a limit of
                // 1000, a 200-gold product gives 1100 > 1000, so a message is shown and nothing is
                // sent.
                int hasGold = (int)Info_Manager.instance.User.GetNoneItemData(Def.ENONE_ITEM_PID.GOLD);
                int maxGold = MonoSingleton<Info_Manager>.instance.Item.GetRetentionlimit((int)Def.ENONE_ITEM_PID.GOLD);

                if(hasGold + this._reqBuyItemData.GetRecvQty() > maxGold)
                {
                    UI_PopupManager.instance.OpenSimpleBoxMsg("NetworkMsg388");
                    bCanBuy = false;
                }
            }

            if (bCanBuy)
            {
                // The flag is set before sending so a second click during the round trip is
                // rejected.
                this._bWaitRecvBuyResult = true;
                NetManager_GS.instance.Send_MainShop_Buy(this._reqBuyItemData.iProduct_PID, iBuyPrice);
            }
        }

        return bCanBuy;
    }

    /// <summary>
    /// Marks the staged product as bought, updates the list data and tab contents, then offers the
    /// result to the popup. If the popup opens, the contents are hidden behind it. Otherwise any
    /// open popup is closed, a gold reward is reported in a message box, and dataPack is released
    /// in that branch only.
    /// </summary>
    public void Recv_Rpy_MainShop_Buy(Rpy_MainShop_Buy rpy, RewardItemDataPack dataPack)
    {
        this._bWaitRecvBuyResult = false;
        this._reqBuyItemData.BuyProduct();
        this._shopData.Recv_Rpy_MainShop_Buy(rpy, this._localTimeWork);
        this._uiTabContents.Recv_Rpy_MainShop_Buy();
        if (this._uiChestResultPop.Recv_Rpy_MainShop_Buy(this,_reqBuyItemData, dataPack)) 
        {
            this._rootContents.SetActive(false);
        }
        else
        {
            this.closeResultPopIfBuyFail();
            if(dataPack.Gold > 0)
            {
                Info_String infoStr = MonoSingleton<Info_Manager>.instance.String;
                string strDesc = string.Format("{0} {1}\n{2}", Util.ConvNumberToStringWithComma(dataPack.Gold), infoStr.GetString("Item_Name2"), infoStr.GetString("NetworkMsg387"));
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsgWithNoStringConv(UI_MsgBoxManager.EBOX_TYPE.OK, strDesc);
            }
            dataPack.Release();
        }
    }

    /// <summary>
    /// When the server asks for a list refresh, the data is cleared and the tabs are rebuilt from
    /// the empty data. Any open result popup is closed either way.
    /// </summary>
    public void Recv_Rpy_MainShop_Buy_Fail(bool bSendReqMainShopList)
    {
        this._bWaitRecvBuyResult = false;
        if (bSendReqMainShopList)
        {
            this._shopData.ClearData(this._localTimeWork);
            this._uiTabButtonList.Recv_Rpy_MainShop_List_Info(this._uiTabContents, this._shopData);

        }
        this.closeResultPopIfBuyFail();
    } 
    #endregion
}
