/*
 * Keeps the client's copy of market stock for each market type, the cash shop product table and
 * the refresh counters for each market, and updates them from server replies. Replies (the
 * Recv_Rpy_ methods) store products in dicMarket through SetMarketProductList and
 * SetMarketProduct, then notify the market panel or, for the CASH type, the cash shop popup. A
 * purchase is recorded by reading a slot with FindMarketItem, setting byIsBuy and writing the
 * entry back. Hidden and black market opening and refresh countdowns are tracked as TimeManager
 * work keyed per market. Data_Init must run before the refresh getters and setters, because
 * Data_Release sets the refresh array to null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

using BrivaFen;

public class Info_Market : InfoType
{
	public enum EMARKET_TYPE : byte
	{
		NONE = 0,
		CASH = 1,
		CHEST = 2,
		NORMAL = 3,
		HIDDEN = 4,
		BLACK = 5,
		GUILD = 6,
		ARENA = 7,
		SUMMONERS_WAR = 8,
		/// <summary>
		/// END is the count of market types and sizes arrayMarketRefresh, so a valid byte index
		/// runs from 0 to 8.
		/// </summary>
		END = 9
	};
	
	/// <summary>
	/// One row of the cash shop table, loaded from Market_Cash_Table; FindCashProduct matches on
	/// iPID, while iProductPID only names the session started after payment.
	/// </summary>
	[System.Serializable]
	public struct SCASH_Product
	{
		public int iPID;
		public string strName;
		public string strIconName;
		public byte byLimit_Buy;

		public int iProductPID;
		
		public int iProductQty;
		public int iFstBuyBns;
		public int iEventBns;
		public int iVipBns;

		public int iPrice_Cash_Korea;
		public float fPrice_Cash_USD;
		public bool bOne_off_product;

		public List<SReward_Item> lstItem;
		public string strDesc;
		public bool bIsPackage;

		public readonly ESHOP_TYPE ShopType;
	}


	/// <summary>
	/// Set by Send_Req_MarketList and Recv_Rpy_MarketList, and read by Recv_Rpy_Market_Buy_Failed
	/// to locate the slot being bought.
	/// </summary>
	public EMARKET_TYPE _eCurrMarketType;

	/// <summary>
	/// A market type has a key only after a list reply has been stored, and ContainMarketType
	/// relies on that to decide whether a request is needed.
	/// </summary>
	private Dictionary<EMARKET_TYPE, List<SMarket_Product>> dicMarket = new Dictionary<EMARKET_TYPE, List<SMarket_Product>>();
	private List<SCASH_Product> lstCashMarketData = new List<SCASH_Product>();
	

	public bool IsOnHiddenMarket = false;
	public bool IsOnBlackMarket = false;

	private long lHiddenMarketEndTime = 0;
	private long lBlackMarketEndTime = 0;

    public const int MONTHLY_BONUS_PRODUCT_PID = 1;

	/// <summary>
	/// Stores the end time and updates the MARKET_HIDDEN timer if it exists, or else registers it
	/// as an END_TIME countdown, so repeated calls never add a second timer.
	/// </summary>
	public void SetHiddenMarketEndTime( long lTimeValue)
	{
		lHiddenMarketEndTime = lTimeValue;

		if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(TimeWork.ETIME_KEY.MARKET_HIDDEN))
			MonoSingleton<TimeManager>.instance.SetTimeWork(TimeWork.ETIME_KEY.MARKET_HIDDEN, lHiddenMarketEndTime);
		else
			MonoSingleton<TimeManager>.instance.AddTimeWork(TimeWork.ETIME_KEY.MARKET_HIDDEN,
															lHiddenMarketEndTime,
															TimeWork.ETIME_FLOW.END_TIME,
															null);
	}

	public void SetBlackMarketEndTime( long lTimeValue)
	{
		lBlackMarketEndTime = lTimeValue;

		if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(TimeWork.ETIME_KEY.MARKET_BLACK))
			MonoSingleton<TimeManager>.instance.SetTimeWork(TimeWork.ETIME_KEY.MARKET_BLACK, lBlackMarketEndTime);
		else
			MonoSingleton<TimeManager>.instance.AddTimeWork(TimeWork.ETIME_KEY.MARKET_BLACK,
															lBlackMarketEndTime,
															TimeWork.ETIME_FLOW.END_TIME,
															null);
	}

	/// <summary>
	/// While the hidden timer has not ended the market is open; after it ends, it stays open only
	/// when the VIP use count for OPEN_MARKET_HIDDEN is exactly 1, so a count of 0 or 2 returns
	/// false.
	/// </summary>
	public bool IsOpenHiddenMarket()
	{
		if (MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.MARKET_HIDDEN))
		{
			if(IsAlwaysOpenHiddenMarket())
				return true;
		}
		else
			return true;

		return false;
	}

	/// <summary>
	/// Same rule as the hidden market, using the MARKET_BLACK timer and the OPEN_MARKET_BLACK VIP
	/// count.
	/// </summary>
	public bool IsOpenBlackMarket()
	{
		if (MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.MARKET_BLACK))
		{
			if(IsAlwaysOpenBlackMarket())
				return true;
		}
		else
			return true;

		return false;
	}

    public bool IsAlwaysOpenBlackMarket()
    {
        if (MonoSingleton<Info_Manager>.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.OPEN_MARKET_BLACK) == 1)
            return true;

        return false;
    }

    public bool IsAlwaysOpenHiddenMarket()
    {
        if (MonoSingleton<Info_Manager>.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.OPEN_MARKET_HIDDEN) == 1)
            return true;

        return false;
    }

    public struct SRefresh_MARKET
	{
		public int iRefresh_Count;         // 현재 갱신 버튼 누른 횟수.
		public int iRefresh_Cost;          // 다음 갱신 때 소모될 비용.
		public int iRefresh_Time;
	}

	/// <summary>
	/// Indexed directly by the market type byte, so an index of 9 or more throws.
	/// </summary>
	private SRefresh_MARKET[] arrayMarketRefresh = new SRefresh_MARKET[(int)EMARKET_TYPE.END];



	/// <summary>
	/// Rebuilds the product map and the refresh array from scratch, which drops any stock from an
	/// earlier session before the cash table is reloaded.
	/// </summary>
	public override void Data_Init()
	{
		dicMarket = new Dictionary<EMARKET_TYPE, List<SMarket_Product>>();
		arrayMarketRefresh = new SRefresh_MARKET[(int)EMARKET_TYPE.END];

		// cash 상점 리스트 
		Load_Market_Cash_Table();
	}


	public override void Data_Release()
	{
		Util.DicDeleteAll(ref dicMarket);
		Util.ListDeleteAll(ref lstCashMarketData);
		arrayMarketRefresh = null;
	}


	void Load_Market_Cash_Table()
	{
		const string filePath = "Market_Cash_Table";
		lstCashMarketData = LoadFile<List<SCASH_Product>>(filePath);
	}

    

    //MarketSlot SlotNum으로 찾기 
    public SMarket_Product FindMarketItem(EMARKET_TYPE typeMarket, byte SlotNum)
    {
        // When the market type has no list, the caller gets this product with iProduct_PID 0.
        SMarket_Product MarketProduct = new SMarket_Product();
        MarketProduct.iProduct_PID = 0;

        List<SMarket_Product> CurrMarketList;
        if (dicMarket.TryGetValue(typeMarket, out CurrMarketList))
        {
            // Matches on slot number, not on product PID, so the first entry with that slot wins.
            MarketProduct = CurrMarketList.Find(x => x.bySlotNum == SlotNum);
        }

        return MarketProduct;

    }

    /// <summary>
    /// Replaces the entry with the same slot number in place; an unknown type or slot is only
    /// logged and changes nothing.
    /// </summary>
    public void SetMarketProduct(EMARKET_TYPE typeMarket, SMarket_Product _sProduct)
    {
        List<SMarket_Product> CurrMarketList;
        if (dicMarket.TryGetValue(typeMarket, out CurrMarketList))
        {
            int IndexInList = CurrMarketList.FindIndex(delegate (SMarket_Product item) { return item.bySlotNum == _sProduct.bySlotNum; });

            if (IndexInList != -1)
            {
                CurrMarketList[IndexInList] = _sProduct;
            }
            else
            {
                Debug.Log(string.Format("Can not Find {0}Slot", _sProduct.bySlotNum));
            }
        }
        else
        {
            Debug.Log(string.Format("Can not Find {0}type", typeMarket));
        }
    }

    public List<SMarket_Product> GetMarketProductList(EMARKET_TYPE typeMarket)
    {
        List<SMarket_Product> MarketProductList = null;

        if (dicMarket.TryGetValue(typeMarket, out MarketProductList))
        {
            // Returns a new list so callers can reorder or edit it without touching the stored
            // stock.
            MarketProductList = new List<SMarket_Product>(MarketProductList);
        }
        else
        {            
            // On a missing type the caller gets an empty list now and a list request goes to the
            // server.
            MarketProductList = new List<SMarket_Product>();
            Debug.Log(string.Format("Can not Find {0}type, so Send Request MarketList", typeMarket));
            BrivaFen.NetManager_GS.instance.Send_Req_MarketList((byte)typeMarket);
        }

        return MarketProductList;
    }

    void SetMarketProductList(EMARKET_TYPE typeMarket, List<SMarket_Product> _destList)
    {
        Info_Item _Item = MonoSingleton<Info_Manager>.instance.Item;

        //PID 0은 상점에 넣지 않는다.
        //ResSheet에 없는 ITEM 정보는 상점에 넣지 않는다.
        List<SMarket_Product> ResultProducts = new List<SMarket_Product>();

        foreach (SMarket_Product product in _destList)
        {
            // Drops products with a PID of 0 or below and products the item data does not
            // recognise.
            if (product.iProduct_PID > 0 && _Item.IsValidItem(product.iProduct_PID))
            {
                ResultProducts.Add(product);
            }
        }

        // A toast appears whenever at least one product was filtered out, for example 6 received
        // and 5 kept.
        if (_destList.Count != ResultProducts.Count)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg94");
        }

        _destList = ResultProducts;

        // Overwrites or adds the filtered list, so after this call ContainMarketType returns true
        // for this type.
        if (dicMarket.ContainsKey(typeMarket))
        {
            dicMarket[typeMarket] = _destList;
        }
        else
        {
            Debug.Log(string.Format("Can not Find {0}type, so Send Request MarketList", typeMarket));
            dicMarket.Add(typeMarket, _destList);
        }
    }

    public bool ContainMarketType(EMARKET_TYPE typeMarket)
    {
        return dicMarket.ContainsKey(typeMarket);
    }

    public SCASH_Product FindCashProduct(int _iPID)
    {
        return lstCashMarketData.Find(x => x.iPID == _iPID);
    }

    public int GetRefreshTime(byte typeMarket)
    {
        return arrayMarketRefresh[typeMarket].iRefresh_Time;
    }

    public void SetRefreshTime(byte typeMarket, int _lTime)
    {
        arrayMarketRefresh[typeMarket].iRefresh_Time = _lTime;

        // Any type without a case, such as CHEST (2), keeps this default and drives the normal
        // market's refresh timer.
        TimeWork.ETIME_KEY eTimeKey = TimeWork.ETIME_KEY.MARKET_REFRESH_NORMAL;
        switch((EMARKET_TYPE)typeMarket)
        {
            case EMARKET_TYPE.NORMAL: eTimeKey = TimeWork.ETIME_KEY.MARKET_REFRESH_NORMAL; break;
            case EMARKET_TYPE.HIDDEN: eTimeKey = TimeWork.ETIME_KEY.MARKET_REFRESH_HIDDEN; break;
            case EMARKET_TYPE.BLACK: eTimeKey = TimeWork.ETIME_KEY.MARKET_REFRESH_BLACK; break;
            case EMARKET_TYPE.ARENA: eTimeKey = TimeWork.ETIME_KEY.MARKET_REFRESH_ARENA; break;
            case EMARKET_TYPE.SUMMONERS_WAR: eTimeKey = TimeWork.ETIME_KEY.MARKET_REFRESH_WAR; break;
            case EMARKET_TYPE.GUILD: eTimeKey = TimeWork.ETIME_KEY.MARKET_REFRESH_GUILD; break;
        }

        // Refresh times are registered as REMAIN_TIME countdowns, unlike the END_TIME timers for
        // hidden and black markets.
        if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(eTimeKey))
            MonoSingleton<TimeManager>.instance.SetTimeWork(eTimeKey, _lTime);
        else
            MonoSingleton<TimeManager>.instance.AddTimeWork(eTimeKey,
                                                            _lTime,
                                                            TimeWork.ETIME_FLOW.REMAIN_TIME,
                                                            null);
    }

	public int GetRefreshCount(byte typeMarket)
	{
		return arrayMarketRefresh[typeMarket].iRefresh_Count;
	}

	public int GetRefreshCost(byte typeMarket)
	{
		return arrayMarketRefresh[typeMarket].iRefresh_Cost;
	}

	void SetRefreshCount(byte typeMarket, int _iCount)
	{
		arrayMarketRefresh[typeMarket].iRefresh_Count = _iCount;
	}

	void SetRefreshCost(byte typeMarket, int _iCost)
	{
		arrayMarketRefresh[typeMarket].iRefresh_Cost = _iCost;
	}

	public bool Send_Req_MarketList(EMARKET_TYPE marketType)
	{
        // Already stored types return true with no request; otherwise the type is remembered and
        // false tells the caller to wait for the reply.
        if (MonoSingleton<Info_Manager>.instance.Market.ContainMarketType(marketType))
        {
            return true;
        }

        _eCurrMarketType = marketType;
        BrivaFen.NetManager_GS.instance.Send_Req_MarketList((byte)marketType);

        return false;
	}

	public void Recv_Rpy_Market_Buy(Rpy_Market_Buy rpy, byte byVIPGrade)
	{
		EMARKET_TYPE marketType = (EMARKET_TYPE)rpy.byMarketType;

		// The slot entry is edited as a separate value, so SetMarketProduct is needed to store
		// byIsBuy.
		SMarket_Product productFind = FindMarketItem(marketType, rpy.bySlotNum);
        productFind.byIsBuy = 1;
        SetMarketProduct(marketType, productFind);

		Debug.LogFormat("Success Recv MarketBuy : MarketType = {0}, bySlotNum = {1}, PID = {2}, bIsBuy = true", marketType, rpy.bySlotNum, rpy.iProduct_PID);

        // Non-cash purchases refresh the market panel by slot; cash purchases go on to the payment
        // message.
        if (rpy.byMarketType != (byte)EMARKET_TYPE.CASH)
        {
            UI_Market_Manager _Panel = MonoSingleton<PanelManager>.instance.Market;
            _Panel.Recv_Rpy_Market_Buy(rpy.bySlotNum);
        }
        else
        {
            // 결제
            Recv_Rpy_Overlapped_Dia(rpy.iProduct_PID, byVIPGrade);
        }
    }

    //Market에서 구매 할 때와 CashShop에서 결제 할때 같이 쓰는 중복되는 구간....
    void Recv_Rpy_Overlapped_Dia(int iProductPID, byte byVIPGrade)
    {
        // Marks the cash slot given by Info_User.SlotIndex, not the slot in the reply, as bought.
        SMarket_Product productFind = FindMarketItem(EMARKET_TYPE.CASH, Info_User.SlotIndex);
        productFind.byIsBuy = 1;

        SetMarketProduct(EMARKET_TYPE.CASH, productFind);

        if (MonoSingleton<UI_PopupManager>.instance.Popup_CashShop.CheckActive())
        {
            MonoSingleton<UI_PopupManager>.instance.Popup_CashShop.Recv_Rpy_Overlapped_Dia(byVIPGrade);
        }

        SCASH_Product CshProduct = FindCashProduct(iProductPID);

        StringBuilder stbPlusValue = new StringBuilder();
		
        // Builds the amount text: quantity 1000 with event bonus 200 gives the two numbers joined
        // by a plus sign; quantity 0 with bonus 300 gives only the plus part followed by the
        // Item_Name1 string; zero for both leaves it empty.
        if (CshProduct.iProductQty > 0)
        {
            stbPlusValue.Append(Util.ConvNumberToStringWithComma(CshProduct.iProductQty));
        }
		
        if (CshProduct.iEventBns > 0)
        {
            stbPlusValue.AppendFormat("+{0}", Util.ConvNumberToStringWithComma(CshProduct.iEventBns));

            // 젬이 없는 달월정액제 같은상품은 젬단위 추가
            if (CshProduct.iProductQty <= 0)
            {
                stbPlusValue.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Item_Name1"));
            }
        }

        // The product's name string is used as a format pattern, with the amount text filling its
        // first placeholder.
        string strMsgContent = MonoSingleton<Info_Manager>.instance.String.GetString(CshProduct.strName);

        StringBuilder stbMessageFormat = new StringBuilder();
        stbMessageFormat.AppendFormat(strMsgContent,
                                        stbPlusValue.ToString());
        stbMessageFormat.Append(" ");
        stbMessageFormat.Append(MonoSingleton<Info_Manager>.instance.String.GetString("NetworkMsg348"));

        // Packages get the Cash32 string on an extra line.
        if (CshProduct.bIsPackage == true)
        {
            stbMessageFormat.Append(string.Format("\n{0}", MonoSingleton<Info_Manager>.instance.String.GetString("Cash32")));
        }

        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsgWithNoStringConv(UI_MsgBoxManager.EBOX_TYPE.OK, stbMessageFormat);

        // Starts a session named after the product, for example Product_15 for iProductPID 15.
        string strAdbrixTitle = "Product_" + CshProduct.iProductPID.ToString();
        IGAW_Manager.instance.adbrixBase.NewUserSession(strAdbrixTitle);
    }
    

	public void Recv_Rpy_Market_Buy_Failed(Rpy_Market_Buy rpy)
    {
        switch (rpy.byRet)
        {
            // Only ALREADY_BUY is handled: the slot is marked bought locally, so the client
            // matches the server, and every other result code is ignored.
            case (int)EMARKET_RESULT.ALREADY_BUY:
                {
                    // Reads the slot from the last requested market type, but writes it back under
                    // the type in the reply.
                    SMarket_Product productFind = FindMarketItem(_eCurrMarketType, rpy.bySlotNum);

                    productFind.byIsBuy = 1;
                    EMARKET_TYPE MarketType = (EMARKET_TYPE)rpy.byMarketType;

                    SetMarketProduct((EMARKET_TYPE)MarketType, productFind);

                    Debug.Log(string.Format("Failed Recv MarketBuy ALREADY_BUY: MarketType = {0}, bySlotNum = {1}, PID = {2}, bIsBuy = true", _eCurrMarketType, rpy.bySlotNum, rpy.iProduct_PID));

                    if (MarketType != EMARKET_TYPE.CASH)
                    {
                        UI_Market_Manager _Panel = MonoSingleton<PanelManager>.instance.Market;
                        _Panel.Recv_Rpy_Market_Buy(rpy.bySlotNum);
                    }
                    else
                    {
                        MonoSingleton<UI_PopupManager>.instance.Popup_CashShop.Recv_Rpy_Market_Buy_Failed();
                    }

                    break;
                }
        }
    }



	// 마켓 갱신 리셋
	public void Recv_Rpy_ResetEvent()
	{
		// Only the counts go back to zero; costs and refresh times keep their last values until
		// the next reply.
		SetRefreshCount((byte)EMARKET_TYPE.ARENA, 0);
		SetRefreshCount((byte)EMARKET_TYPE.SUMMONERS_WAR, 0);
		SetRefreshCount((byte)EMARKET_TYPE.NORMAL, 0);
		SetRefreshCount((byte)EMARKET_TYPE.HIDDEN, 0);
		SetRefreshCount((byte)EMARKET_TYPE.BLACK, 0);
		SetRefreshCount((byte)EMARKET_TYPE.GUILD, 0);
	}

	public void Recv_Rpy_MarketList(Rpy_MarketList rpy)
	{
		
		// The product list is stored before the panel's SetMarket runs, so the panel builds from
		// the new stock.
		_eCurrMarketType = (EMARKET_TYPE)rpy.byMarketType;

        SetMarketProductList(_eCurrMarketType, rpy.lstMarket_Product);

        if (rpy.byMarketType != (byte)EMARKET_TYPE.CASH)
        {
            // Cash markets have no refresh counters, so only other types update count, cost and
            // timer.
            SetRefreshCount(rpy.byMarketType, rpy.iRefresh_Cnt);
            SetRefreshCost(rpy.byMarketType, rpy.iNext_Refresh_Cost);
			SetRefreshTime(rpy.byMarketType, rpy.iNextFreshTime);

            UI_Market_Manager _Panel = MonoSingleton<PanelManager>.instance.Market;
            _Panel.eNowMarket_Type = (EMARKET_TYPE)rpy.byMarketType;
			_Panel.SetMarket();
        }
        else
        {
            MonoSingleton<UI_PopupManager>.instance.Popup_CashShop.Recv_Rpy_MarketList();
        }
	}

    public void Recv_Rpy_Verify_Receipt(Rpy_Verify_Receipt rpy, byte byVIPGrade)
    {
        Debug.LogFormat("Success Recv Verify Receipt : bySlotNum = {0}, PID = {1}", Info_User.SlotIndex, rpy.iProductPID);
        // Receipt verification shares the cash payment path with cash purchases made through the
        // market buy reply.
        Recv_Rpy_Overlapped_Dia(rpy.iProductPID, byVIPGrade);
    }

	public void Recv_Rpy_Market_Refresh(ref Rpy_Market_Refresh rpy)
	{
		// A manual refresh replaces the stock and updates count and cost, but it leaves the
		// refresh timer unchanged.
		SetMarketProductList((EMARKET_TYPE)rpy.byMarketType, rpy.lstMarket_Product);		
		SetRefreshCount(rpy.byMarketType, rpy.iRefresh_Cnt);
		SetRefreshCost(rpy.byMarketType, rpy.iNext_Refresh_Cost);
	}

}
