/*
 * Drives the market panel: it picks which market type to show, fetches or reuses that market's
 * product list, lays out the item slots, shows refresh and remaining-time timers, shows the
 * currency balance, and confirms paid manual refreshes. UpdateMarket is the central step. It
 * copies the global current market type into eNowMarket_Type, then either asks the server for the
 * list (first visit or forced) or calls SetMarket to rebuild the whole display from cached data.
 * The time worker repeatedly runs SetMaretRefreshTime and SetHiddenMarketRemainTime, and both can
 * call UpdateMarket again when a timer ends or a hidden or black market closes. Grid children are
 * reused by index, so slot indices match product list indices.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Text;
using BrivaFen;

public class UI_Market_Manager : PanelBase
{
	/// <summary>
	/// Caches the child widgets of one market tab button. They are looked up once by child name, so
	/// SetButtonAlpha can restyle every tab without searching the hierarchy again.
	/// </summary>
	private struct MarketButton
	{
		public UISprite Sprite_Check;
		private UIAdviceTooltip Sprite_Check_Advice;
		public UISprite Sprite_Icon;
		public UILabel Label_Name;

		/// <summary>
		/// The button must have children named Sprite_Check, Sprite_Icon and Label_Name, or
		/// construction fails in Awake.
		/// </summary>
		public MarketButton(Transform trButton)
		{
			Sprite_Check		= trButton.FindChild("Sprite_Check").GetComponent<UISprite>();
			Sprite_Check_Advice = Sprite_Check.GetComponent<UIAdviceTooltip>();
			Sprite_Icon			= trButton.FindChild("Sprite_Icon").GetComponent<UISprite>();
			Label_Name			= trButton.FindChild("Label_Name").GetComponent<UILabel>();
		}
	}


	private const int MAX_NORMAL_ITEM = 6;


	// 일반 시장 시간표
	public int	iRegNormalMarketRefreshTime = 0;

	[SerializeField] private UILabel			Label_MarketRegTime;

	[SerializeField] private UILabel			Label_RemainTime;

	[SerializeField] private GameObject			Market;
	[SerializeField] private UIGrid				DragMarketPanel;
	[SerializeField] private GameObject			MarketPrefab;

	[SerializeField] private GameObject			gMode_Cash;
	[SerializeField] private UILabel			Label_Coin;
	[SerializeField] private UISprite			Sprite_Coin;


	[SerializeField] private GameObject			MarketList_Normal;
	[SerializeField] private GameObject			MarketList_Mode;

	[SerializeField] private Transform			Button_Normal;
	[SerializeField] private Transform			Button_Mystery;
	[SerializeField] private Transform			Button_Black;
	[SerializeField] private Transform			Button_Arena;
	[SerializeField] private Transform			Button_SummonWar;
	[SerializeField] private Transform			Button_Guild;

	[SerializeField] private UI_MarketItemInfo	script_ItemInfo;
	[SerializeField] private UI_Market_QuickSell script_QuickSell;

	public	int		iMarket_Refresh_Count;
	public	int		iMarket_Refresh_Cost;

	private	Info_Market.EMARKET_TYPE	ePrevMarket_Type;
	/// <summary>
	/// Panel-side copy of Info_Manager's current market type, refreshed only at the start of
	/// UpdateMarket; the display methods key off it, while SetMarketButtonList and SetButtonAlpha
	/// read the global value directly.
	/// </summary>
	public	Info_Market.EMARKET_TYPE	eNowMarket_Type;

	/// <summary>
	/// One entry per tab button, filled in Awake; SetButtonAlpha silently skips any market type
	/// missing here.
	/// </summary>
	private Dictionary<Info_Market.EMARKET_TYPE, MarketButton>	_dicMarketButton	= new Dictionary<Info_Market.EMARKET_TYPE, MarketButton>();


	private LocalRefeatingTimeWork _localTimeWorker;

	public static bool	bTopInfoOff	= false;

	protected override void Awake()
	{
		base.Awake();

		// The prefab is only a template; clones start inactive too, which is why SetMarketData
		// activates each slot after Init.
		MarketPrefab.SetActive(false);

		// Dictionary.Add throws on a duplicate key, so this setup must run only once per instance.
		_dicMarketButton.Add(Info_Market.EMARKET_TYPE.NORMAL,			new MarketButton(this.Button_Normal));
		_dicMarketButton.Add(Info_Market.EMARKET_TYPE.HIDDEN,			new MarketButton(this.Button_Mystery));
		_dicMarketButton.Add(Info_Market.EMARKET_TYPE.BLACK,			new MarketButton(this.Button_Black));
		_dicMarketButton.Add(Info_Market.EMARKET_TYPE.ARENA,			new MarketButton(this.Button_Arena));
		_dicMarketButton.Add(Info_Market.EMARKET_TYPE.SUMMONERS_WAR,	new MarketButton(this.Button_SummonWar));
		_dicMarketButton.Add(Info_Market.EMARKET_TYPE.GUILD,			new MarketButton(this.Button_Guild));

		script_ItemInfo.InitObject();
		script_QuickSell.InitObject();

		// Both timer callbacks stay idle until SetMarket calls OnRefeating and are stopped again
		// in CloseEvent.
		_localTimeWorker = new LocalRefeatingTimeWork(this);
		_localTimeWorker.InsertWork(new TimeWork.AtTimeMethod(SetMaretRefreshTime), null);
		_localTimeWorker.InsertWork(new TimeWork.AtTimeMethod(SetHiddenMarketRemainTime), null);
	}

	protected override void OnDestroy()
	{
		Market			= null;
		MarketPrefab	= null;
		DragMarketPanel = null;

		Label_MarketRegTime		= null;

		gMode_Cash				= null;
		Label_Coin				= null;
		Sprite_Coin				= null;

		MarketList_Normal		= null;
		MarketList_Mode			= null;

		Button_Normal					= null;
		Button_Mystery					= null;
		Button_Black					= null;
		Button_Arena					= null;
		Button_SummonWar				= null;
		Button_Guild					= null;

		script_ItemInfo					= null;
		script_QuickSell				= null;

		Util.DicDeleteAll(ref _dicMarketButton);

		base.OnDestroy();
	}


	/// <summary>
	/// Closes a leftover purchase popup before showing the list, then rebuilds from cached data
	/// when possible (UpdateMarket(false)).
	/// </summary>
	public override void OpenPanel(bool _bOnRetrun = false)
	{
		if(script_ItemInfo.activeSelf == true)
			script_ItemInfo.OnClickClose();

		base.OpenPanel(_bOnRetrun);
		
		UpdateMarket(false);
		script_QuickSell.CheckQuickSell();
	}


	/// <summary>
	/// Stops the time worker so timer callbacks cannot call UpdateMarket, or send server requests,
	/// while the panel is closed.
	/// </summary>
	protected override void CloseEvent()
	{
		bTopInfoOff = false;
		
		// # 이전 마켓 타입 저장
		ePrevMarket_Type = Info_Manager.instance.Market._eCurrMarketType;

		// # 클릭해도 인식 안되게
		DragMarketPanel.gameObject.SetActive(false);
		
		_localTimeWorker.OffRefeating();
	}


	/// <summary>
	/// Handles only the topmost layer per ESC press: quick sell first, then item info, and only
	/// then the panel itself.
	/// </summary>
	public override void ESCCloseEvent()
	{
		if(script_QuickSell.gameObject.activeSelf == true)
			script_QuickSell.OnCloseThisPopup();
		// # 구매 정보 ESC 액션
		else if(script_ItemInfo.gameObject.activeSelf == true)
			script_ItemInfo.OnClickClose();
		else
			base.ESCCloseEvent();
	}

	public Info_Market.EMARKET_TYPE GetNowMarketType()
	{
		return eNowMarket_Type;
	}

	// ======================================================
	public void UpdateMarket (bool bForcedRefresh)
	{
		// Callers that switch markets must set Info_Manager's _eCurrMarketType before calling,
		// because it is read here.
		eNowMarket_Type = Info_Manager.instance.Market._eCurrMarketType;

		byte byMarkeType = (byte)eNowMarket_Type;

		// # 처음 OR 강제 갱신
		if(	bForcedRefresh == true ||
			Info_Manager.instance.Market.ContainMarketType(eNowMarket_Type) == false)
			NetManager_GS.instance.Send_Req_MarketList(byMarkeType);
		else
		{
			SetMarket();
		}
	}

	/// <summary>
	/// Normal, hidden and black markets hide the coin box, while arena, summoners war and guild
	/// show their own coin icon and balance. Any other type leaves the box as it was and shows 0.
	/// </summary>
	public void UpdateMarketCash()
	{
		long	iCash	= 0;

		switch(eNowMarket_Type)
		{
		case Info_Market.EMARKET_TYPE.NORMAL:
		case Info_Market.EMARKET_TYPE.HIDDEN:
		case Info_Market.EMARKET_TYPE.BLACK:
			gMode_Cash.SetActive(false);
			break;
		case Info_Market.EMARKET_TYPE.ARENA:
			gMode_Cash.SetActive(true);
			Sprite_Coin.spriteName = "icon_common_coin_arena";
			iCash = Info_Manager.instance.User.sUser.Arena_Coin;
			break;

		case Info_Market.EMARKET_TYPE.SUMMONERS_WAR:
			gMode_Cash.SetActive(true);
			Sprite_Coin.spriteName = "icon_common_coin_summonerswar";
			iCash = Info_Manager.instance.User.sUser.SummonersWar_Money;
			break;
		case Info_Market.EMARKET_TYPE.GUILD:
			gMode_Cash.SetActive(true);
			Sprite_Coin.spriteName = "icon_common_coin_guild";
			iCash = Info_Manager.instance.Guild.GetMyGuildCoin();
			break;
		}

		// Large balances are capped for display; for example, 123456 is shown as "99999+", and
		// 99999 is still formatted normally.
		if(iCash > 99999)
		{
			Label_Coin.text = 99999 + "+";
		}
		else
		{
			Util.SetLabelTextAsSortOfMoney(Label_Coin, iCash);
		}
	}
	/// <summary>
	/// Order matters here. The slot list must be rebuilt before RefreshMarketItemList, because
	/// SetMarketItemRedLight reaches slots by product index. The timer label is filled at once
	/// instead of waiting for the worker's next tick.
	/// </summary>
	public void SetMarket()
	{
		// #처음 OR 강제 갱신됐을 때
		_localTimeWorker.OnRefeating();

		Market.SetActive(true);

		SetMaretRefreshTime(null);
		SetRemainTimeActive();

		SetMarketData();
		SetMarketButtonList();

		SetMarketCheck();
		RefreshMarketItemList();
	}

	public void RefreshMarketItemList()
	{
		UpdateMarketCash();
		SetMarketItemRedLight();
	}

	// # 시간은 1초마다 한번씩 실시간 갱신
	private void SetMaretRefreshTime(TimeWork work)
	{
		// Falls back to the normal market's key for any type not listed, such as NONE.
		TimeWork.ETIME_KEY	eRefreshKey	= TimeWork.ETIME_KEY.MARKET_REFRESH_NORMAL;
		switch (eNowMarket_Type)
		{
		case Info_Market.EMARKET_TYPE.NORMAL:	eRefreshKey = TimeWork.ETIME_KEY.MARKET_REFRESH_NORMAL; break;
		case Info_Market.EMARKET_TYPE.HIDDEN:	eRefreshKey = TimeWork.ETIME_KEY.MARKET_REFRESH_HIDDEN; break;
		case Info_Market.EMARKET_TYPE.BLACK:	eRefreshKey = TimeWork.ETIME_KEY.MARKET_REFRESH_BLACK; break;
		case Info_Market.EMARKET_TYPE.ARENA:	eRefreshKey = TimeWork.ETIME_KEY.MARKET_REFRESH_ARENA; break;
		case Info_Market.EMARKET_TYPE.SUMMONERS_WAR:	eRefreshKey = TimeWork.ETIME_KEY.MARKET_REFRESH_WAR; break;
		case Info_Market.EMARKET_TYPE.GUILD:	eRefreshKey = TimeWork.ETIME_KEY.MARKET_REFRESH_GUILD; break;
		}

		// While time remains, the label gets the key and time, for example "Market8+ : 01:02:03".
		// Once the timer has ended, the list is re-requested from the server.
		if(TimeManager.instance.IsEndWork(eRefreshKey) == false)
		{
			string	strTime = TimeManager.instance.GetTimeString(eRefreshKey,
				TimeWork.ETIME_FORMAT.HH_MM_SS);
			Info_Manager.instance.String.SetLabel(Label_MarketRegTime,
				string.Format("{0}+ : {1}", "Market8", strTime));
		}		
		else
		{
			UpdateMarket(true);
		}
	}

	/// <summary>
	/// Only the hidden and black markets have a remaining-open timer; every other type returns at
	/// once.
	/// </summary>
	private void SetHiddenMarketRemainTime(TimeWork work)
	{
		bool bEnable = false;

		if (eNowMarket_Type == Info_Market.EMARKET_TYPE.HIDDEN)
		{
			bEnable = Info_Manager.instance.Market.IsOpenHiddenMarket();
		}
		else if (eNowMarket_Type == Info_Market.EMARKET_TYPE.BLACK)
		{
			bEnable = Info_Manager.instance.Market.IsOpenBlackMarket();
		}
		else
		{
			return;
		}

		// 보여줄 것인가
		if (bEnable == true)
		{
			string strTime = string.Empty;

			if (eNowMarket_Type == Info_Market.EMARKET_TYPE.BLACK)
				strTime = TimeManager.instance.GetTimeString(TimeWork.ETIME_KEY.MARKET_BLACK,
					TimeWork.ETIME_FORMAT.HH_MM_SS);
			else if (eNowMarket_Type == Info_Market.EMARKET_TYPE.HIDDEN)
				strTime = TimeManager.instance.GetTimeString(TimeWork.ETIME_KEY.MARKET_HIDDEN,
					TimeWork.ETIME_FORMAT.HH_MM_SS);

			string strFinal = string.Format("{0}:{1}",
				Info_Manager.instance.String.GetString("Explore18"),
				strTime);

			if(strFinal != string.Empty)
				Label_RemainTime.text = strFinal;
		}
		else
		{
			if (eNowMarket_Type == Info_Market.EMARKET_TYPE.HIDDEN
				|| eNowMarket_Type == Info_Market.EMARKET_TYPE.BLACK)
			{
				Info_Manager.instance.Market._eCurrMarketType = Info_Market.EMARKET_TYPE.NORMAL;
				UpdateMarket(false);
			}
		}
	}

	/// <summary>
	/// The remaining-time label is shown only for a hidden or black market that is not always open;
	/// it is hidden for every other type.
	/// </summary>
	private void SetRemainTimeActive()
	{
		bool bEnable = false;

		if(eNowMarket_Type == Info_Market.EMARKET_TYPE.BLACK)
		{
			bEnable = !Info_Manager.instance.Market.IsAlwaysOpenBlackMarket();
		}
		else if (eNowMarket_Type == Info_Market.EMARKET_TYPE.HIDDEN)
		{
			bEnable = !Info_Manager.instance.Market.IsAlwaysOpenHiddenMarket();
		}


		Label_RemainTime.gameObject.SetActive(bEnable);

		// 강제 한번 호출하여 시간 보정
		SetHiddenMarketRemainTime(null);
	}

	// Panel -> Grid -> List item 
	public void SetMarketData()
	{
		// Existing grid children are reused in order and only the shortfall is instantiated. For
		// example, with 8 old children and 5 products, children 0–4 are re-initialised and 5–7 are
		// deactivated. With 10 products, 0–7 are reused and 8–9 are created and named "index:8"
		// and "index:9".
		List<SMarket_Product>	MarketList	= Info_Manager.instance.Market.GetMarketProductList(eNowMarket_Type);

		int		iListCount	= MarketList.Count;
		// One builder is reused for all new slot names; Remove clears it before each name is
		// built.
		StringBuilder	st	= new StringBuilder(7);

		Transform	trListGrid		= DragMarketPanel.transform;
		int			iOldItemCount	= trListGrid.childCount;

		// # 리스트 갯수 체크
		for(int i=0; i<iListCount; ++i)
		{
			GameObject	goItem	= null;

			// 기존
			if(iOldItemCount > i)
				goItem = trListGrid.GetChild(i).gameObject;
			// 없으면
			else
			{
				goItem			= Instantiate<GameObject>(MarketPrefab);
				goItem.transform.parent			= trListGrid;
				goItem.transform.localScale		= Vector3.one;
				goItem.transform.localPosition	= Vector3.zero;

				st.Remove(0,st.Length);
				st.Append("index:");
				st.Append(i);
				goItem.name						= st.ToString();
			}
			// Activation comes after Init because new clones and previously hidden slots are both
			// inactive.
			goItem.GetComponent<UI_Market>().Init(MarketList[i], (byte)eNowMarket_Type);
			goItem.SetActive(true);
		}


		// # 없는 갯수는 off
		if(iListCount < iOldItemCount)
		{
			for(int j=iListCount; j<iOldItemCount; ++j)
				trListGrid.GetChild(j).gameObject.SetActive(false);
		}

		// Re-enables the grid that CloseEvent disabled to block clicks.
		DragMarketPanel.gameObject.SetActive(true);
		
		// # 리스트 정렬
		Reposition();
	}

	/// <summary>
	/// Places children by hand in column-major order: index i goes to column i / maxPerLine and row
	/// i % maxPerLine, starting at the clip panel's top-left cell. For example, with maxPerLine 2,
	/// 200×100 cells and an 800×400 clip panel, the start is (-300, 150) and item 3 lands at (-100,
	/// 50). Inactive children are placed too. maxPerLine must be nonzero.
	/// </summary>
	private void Reposition()
	{
		Transform trClipPanel = DragMarketPanel.transform;
		Transform trDragPanel = trClipPanel.parent;

		int iListCount = trClipPanel.childCount;

		UIPanel script_ClipPanel = trDragPanel.GetComponent<UIPanel>();

		for(int i=0; i<iListCount; ++i)
		{
			int	iMaxCountPerLine	= DragMarketPanel.maxPerLine;
			
			float	fWidth_Unit	= DragMarketPanel.cellWidth;
			float	fHeight_Unit= DragMarketPanel.cellHeight;

			int	iColIndex	= i / iMaxCountPerLine;
			int	iLineIndex	= i % iMaxCountPerLine;

			int	iStartPos_Left	= (int)(DragMarketPanel.cellWidth/2) - (int)(script_ClipPanel.width/2);
			int	iStartPos_Top	= (int)(script_ClipPanel.height/2) - (int)(DragMarketPanel.cellHeight/2);

			trClipPanel.GetChild(i).localPosition = new Vector3	(
				iStartPos_Left	+ (iColIndex * fWidth_Unit),
				iStartPos_Top	- (iLineIndex * fHeight_Unit),
				0);
		}


		// Resets the scroll view only after every child has been placed, so the scroll bounds
		// reflect the new layout.
		trDragPanel.GetComponent<UIScrollView>().ResetPosition();
	}

	// 한 눈에 보이게 드래그 패널 맨 밑으로
	private void ResetDragPanel()
	{
		Transform		trDragPanel		= DragMarketPanel.transform.parent;

		trDragPanel.localPosition = new Vector3(0,0);
		trDragPanel.GetComponent<UIPanel>().clipOffset = new Vector3(0,0);

		SpringPanel	SpringPanel_ = trDragPanel.GetComponent<SpringPanel>();
		if(SpringPanel_ != null)
			SpringPanel_.target		= Vector3.zero;
	}

	/// <summary>
	/// Builds the confirmation text: Popup58 is formatted with the next refresh number (the current
	/// count + 1, so 2 earlier refreshes show 3), followed by a newline and Popup59 with the
	/// currency name and cost. Choosing yes runs CheckRefreshMarket.
	/// </summary>
	public void OnRefreshMarket()
	{
		StringBuilder strResult	= new StringBuilder();
		string		strDesc		= Info_Manager.instance.String.GetString("Popup58");

		strResult.AppendFormat(strDesc,
			Info_Manager.instance.Market.GetRefreshCount((byte)eNowMarket_Type) + 1);
		strResult.Append("\n");

		string	strCost	= string.Empty;
		switch (eNowMarket_Type)
		{
		case Info_Market.EMARKET_TYPE.NORMAL:
		case Info_Market.EMARKET_TYPE.HIDDEN:
		case Info_Market.EMARKET_TYPE.BLACK:
			strCost = Info_Manager.instance.String.GetString("Item_Name1");
			break;

		case Info_Market.EMARKET_TYPE.ARENA:
			strCost = Info_Manager.instance.String.GetString("Item_Name3");
			break;

		case Info_Market.EMARKET_TYPE.SUMMONERS_WAR:
			strCost = Info_Manager.instance.String.GetString("Item_Name4");
			break;

		case Info_Market.EMARKET_TYPE.GUILD:
			strCost = Info_Manager.instance.String.GetString("Item_Name5");
			break;
		}

		strDesc = Info_Manager.instance.String.GetString("Popup59");
		strResult.AppendFormat(strDesc, strCost,
			Info_Manager.instance.Market.GetRefreshCost((byte)eNowMarket_Type));

		UI_PopupManager.instance.MSGBOX.OpenBoxMsgTextContentWithNoStringConv(UI_MsgBoxManager.EBUTTON_TYPE.YESNO,
			strResult, CheckRefreshMarket, false, 0.5f);
		
	}

	/// <summary>
	/// The three basic markets pay in Dia; a shortfall opens the buy-Dia popup and returns. The
	/// mode markets pay in their own coin, and a shortfall shows toast Toast45. The check is
	/// strictly less-than, so a balance of 50 against a cost of 50 still sends the request.
	/// </summary>
	private void CheckRefreshMarket()
	{
		long	iCash	= 0;

		switch (eNowMarket_Type)
		{
		case Info_Market.EMARKET_TYPE.NORMAL:
		case Info_Market.EMARKET_TYPE.HIDDEN:
		case Info_Market.EMARKET_TYPE.BLACK:
			{
				iCash = Info_Manager.instance.User.sUser.Dia;

				// 팝업 띄우고 끝
				if(iCash < Info_Manager.instance.Market.GetRefreshCost((byte)eNowMarket_Type))
				{
					UI_PopupManager.instance.OpenBuyDia(null);
				}
				// 보내준다
				else
					NetManager_GS.instance.Send_Req_Market_Refresh((byte)eNowMarket_Type);
			}
			return;


		case Info_Market.EMARKET_TYPE.ARENA:
			iCash = Info_Manager.instance.User.sUser.Arena_Coin;
			break;
		case Info_Market.EMARKET_TYPE.SUMMONERS_WAR:
			iCash = Info_Manager.instance.User.sUser.SummonersWar_Money;
			break;
		case Info_Market.EMARKET_TYPE.GUILD:
			iCash = Info_Manager.instance.Guild.GetMyGuildCoin();
			break;
		}

		if(iCash < Info_Manager.instance.Market.GetRefreshCost((byte)eNowMarket_Type))
		{
			UI_PopupManager.instance.MSGBOX.OpenToastMsg("Toast45", 0.5f);
		}
		else
			NetManager_GS.instance.Send_Req_Market_Refresh((byte)eNowMarket_Type);
	}

	/// <summary>
	/// Slotindex is a grid child index; it matches the product index only because SetMarketData
	/// keeps children in list order. An index out of range throws in GetChild.
	/// </summary>
	public GameObject GetMarketNormal(byte Slotindex)
	{
		return DragMarketPanel.transform.GetChild(Slotindex).gameObject;
	}

	private void DeleteAll()
	{
		// DestroyImmediate detaches the child at once, so child 0 is taken each time while looping
		// over the original count.
		int		iChildCount = DragMarketPanel.transform.childCount;

		for(int i=0; i<iChildCount; ++i)
		{
			Transform	tr	= DragMarketPanel.transform.GetChild(0);
			DestroyImmediate(tr.gameObject);
		}
	}

	/// <summary>
	/// Needs at least as many grid children as products, which SetMarketData guarantees when it
	/// runs first.
	/// </summary>
	public void SetMarketItemRedLight()
	{
		List<SMarket_Product>	MarketList	= Info_Manager.instance.Market.GetMarketProductList(eNowMarket_Type);

		int	iListCount	= MarketList.Count;
		
		for(byte i=0; i<iListCount; ++i)
		{
			GameObject	goItem	= GetMarketNormal(i);
			goItem.GetComponent<UI_Market>().SetPriceRedLight();
		}
	}

	/// <summary>
	/// The basic markets show the normal tab list and the mode markets show the mode tab list; NONE
	/// leaves both unchanged.
	/// </summary>
	private void SetMarketButtonList()
	{
		switch(Info_Manager.instance.Market._eCurrMarketType)
		{
		case Info_Market.EMARKET_TYPE.NORMAL:
		case Info_Market.EMARKET_TYPE.HIDDEN:
		case Info_Market.EMARKET_TYPE.BLACK:
			MarketList_Mode.SetActive(false);
			MarketList_Normal.SetActive(true);
			break;
		case Info_Market.EMARKET_TYPE.GUILD:
		case Info_Market.EMARKET_TYPE.ARENA:
		case Info_Market.EMARKET_TYPE.SUMMONERS_WAR:
			MarketList_Mode.SetActive(true);
			MarketList_Normal.SetActive(false);
			break;
		}
	}

	/// <summary>
	/// Restyles every tab whose enum value lies from NORMAL through SUMMONERS_WAR inclusive; values
	/// with no dictionary entry are skipped.
	/// </summary>
	private void SetMarketCheck()
	{
		byte byStartMarket = (byte)Info_Market.EMARKET_TYPE.NORMAL;
		byte byEndMarket = (byte)Info_Market.EMARKET_TYPE.SUMMONERS_WAR + 1;
		for(byte i = byStartMarket; i < byEndMarket; ++i)
		{
			SetButtonAlpha((Info_Market.EMARKET_TYPE)i);
		}
	}

	/// <summary>
	/// Applies one of three looks. The selected tab shows its check mark at full opacity. An
	/// available tab has its icon at 0.7 alpha. A hidden or black tab that is not VIP-unlocked, or
	/// whose timer has ended, is dimmed to 0.2 icon alpha and 150 text alpha.
	/// </summary>
	private void SetButtonAlpha(Info_Market.EMARKET_TYPE typeMarket)
	{
		MarketButton	value;
		if (_dicMarketButton.TryGetValue(typeMarket, out value) == false)
			return;
		
		bool bCheck		= Info_Manager.instance.Market._eCurrMarketType == typeMarket;
		UISprite		sprite_check		= value.Sprite_Check;
		UISprite		sprite_icon			= value.Sprite_Icon;
		UILabel			label_name			= value.Label_Name;

		if(bCheck == false)
		{
			sprite_check.gameObject.SetActive(false);

			// # 숨늁 시장 오픈 여부
			if(typeMarket == Info_Market.EMARKET_TYPE.HIDDEN)
			{
				if(Info_Manager.instance.VIP.CheckVIPOpen(Info_VIP.EVIP_OPENCONTENTS.DEF_VIP_OPEN_MARKET_HIDDEN) == false
					|| TimeManager.instance.IsEndWork(TimeWork.ETIME_KEY.MARKET_HIDDEN) == true)
				{
					label_name.effectColor	= new Color32(0,0,0,150);
					label_name.color		= new Color32(182, 150, 123, 150);
					sprite_icon.color		= new Color(1,1,1, 0.2f);

					return;
				}
			}

			if(typeMarket == Info_Market.EMARKET_TYPE.BLACK)
			{
				if(Info_Manager.instance.VIP.CheckVIPOpen(Info_VIP.EVIP_OPENCONTENTS.DEF_VIP_OPEN_MARKET_BLACK) == false
					|| TimeManager.instance.IsEndWork(TimeWork.ETIME_KEY.MARKET_BLACK) == true)
				{
					label_name.effectColor	= new Color32(0,0,0,150);
					label_name.color		= new Color32(182, 150, 123, 150);
					sprite_icon.color		= new Color(1,1,1, 0.2f);

					return;
				}
			}


			label_name.effectColor	= new Color32(0,0,0,255);
			label_name.color		= new Color32(182, 150, 123, 255);
			sprite_icon.color		= new Color(1,1,1,0.7f);
		}
		else
		{
			sprite_check.gameObject.SetActive(true);

			sprite_icon.color		= new Color(1,1,1,1);
			label_name.color		= new Color32(234, 227, 176, 255);
			label_name.effectColor	= new Color32(95, 63, 50, 255);
		}
	}



	// MarketButton_Info버튼과 헷갈리지 말것
	public void OnClickMarketButton(GameObject goClickButton)
	{
		// Clicking the tab that is already selected (its check mark is visible) shows its advice
		// tooltip instead of reloading.
		UISprite sprite_Check	= goClickButton.transform.FindChild("Sprite_Check").GetComponent<UISprite>();
		if(sprite_Check.gameObject.activeSelf == true)
		{
			UIAdviceTooltip	script_Advice	= goClickButton.GetComponent<UIAdviceTooltip>();
			script_Advice.OpenAdviceTooltip();

			return;
		}

		Info_Market.EMARKET_TYPE			typeMarket		= Info_Market.EMARKET_TYPE.NONE;
		Info_Game.ECONTENTS_NEEDLEVEL	typeLevellimit	= Info_Game.ECONTENTS_NEEDLEVEL.MODE_CAMPAIGN_NORMAL;

		// The market is chosen by the button's GameObject name; an unknown name leaves NONE and
		// the MODE_CAMPAIGN_NORMAL level gate.
		switch ( goClickButton.name )
		{
		case "Button_Normal":
			{
				typeMarket		= Info_Market.EMARKET_TYPE.NORMAL;
				typeLevellimit	= Info_Game.ECONTENTS_NEEDLEVEL.MARKET_NORMAL;
			}
			break;

		case "Button_Mystery":
			{
				typeMarket		= Info_Market.EMARKET_TYPE.HIDDEN;
				typeLevellimit	= Info_Game.ECONTENTS_NEEDLEVEL.MARKET_HIDDEN;
			}
			break;

		case "Button_Black":
			{
				typeMarket		= Info_Market.EMARKET_TYPE.BLACK;
				typeLevellimit	= Info_Game.ECONTENTS_NEEDLEVEL.MARKET_BALCK;
			}
			break;

		case "Button_Arena":
			{
				typeMarket		= Info_Market.EMARKET_TYPE.ARENA;
				typeLevellimit	= Info_Game.ECONTENTS_NEEDLEVEL.MODE_ARENA;
			}
			break;

		case "Button_SummonWar":
			{
				typeMarket		= Info_Market.EMARKET_TYPE.SUMMONERS_WAR;
				typeLevellimit	= Info_Game.ECONTENTS_NEEDLEVEL.MODE_SUMMONERS_WAR;
			}
			break;

		case "Button_Guild":
			{
				typeMarket		= Info_Market.EMARKET_TYPE.GUILD;
				typeLevellimit	= Info_Game.ECONTENTS_NEEDLEVEL.GUILD;
			}
			break;
		}

		// A true result means the level requirement is not met and a toast was shown, so the
		// switch is abandoned.
		bool bCheckLevelLimit = UI_PopupManager.instance.CheckLevelLimitAndOpenToastMsg(typeLevellimit);
		if(bCheckLevelLimit == true)
			return;

		if(CheckOtherMarket(typeMarket) == false)
			return;

		Info_Market marketInfo = Info_Manager.instance.Market;
		// The global type is set first because UpdateMarket reads it.
		marketInfo._eCurrMarketType = typeMarket;
		UpdateMarket(false);

	}

	/// <summary>
	/// For a closed black or hidden market, this shows either the needed-VIP-grade popup or a
	/// YES/NO box. Choosing yes sends a VIP request and restyles the tabs. In both cases it returns
	/// false so the market is not switched now; every other case returns true.
	/// </summary>
	private bool CheckOtherMarket(Info_Market.EMARKET_TYPE typeMarket)
	{
		switch(typeMarket)
		{
		case Info_Market.EMARKET_TYPE.BLACK:
			{
				//VIP등급 체크
				if(Info_Manager.instance.Market.IsOpenBlackMarket() == false)
				{
					int byNeedVIPGrade = Info_Manager.instance.VIP.GetNeedVIPGrade(Info_VIP.EVIP_TYPE.OPEN_MARKET_BLACK, 0);
					if(byNeedVIPGrade > Info_Manager.instance.User.sUser.byVIPGrade)
					{
						UI_PopupManager.instance.OpenNeedVIPGrade(byNeedVIPGrade);
					}
					else
					{
						UI_PopupManager.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.YESNO, "Toast30", 
															delegate{ NetManager_GS.instance.Send_Req_VIP(8, -1); SetMarketCheck(); }, null);
					}							
					return false;
				}
			}
			return true;
		case Info_Market.EMARKET_TYPE.HIDDEN:
			//비밀 상점 일때
			{
				//VIP 등급 체크
				if(Info_Manager.instance.Market.IsOpenHiddenMarket() == false)
				{
					int byNeedVIPGrade = Info_Manager.instance.VIP.GetNeedVIPGrade(Info_VIP.EVIP_TYPE.OPEN_MARKET_HIDDEN, 0);
					if(byNeedVIPGrade > Info_Manager.instance.User.sUser.byVIPGrade)
					{
						UI_PopupManager.instance.OpenNeedVIPGrade(byNeedVIPGrade);
					}
					else
					{
						UI_PopupManager.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.YESNO, "Toast29", 
						                                        delegate{ NetManager_GS.instance.Send_Req_VIP(7, -1); SetMarketCheck(); }, null);
					}
					return false;
				}
			}
			return true;
		default:
			return true;
		}
	}
	
	// # 구매 아이템 정보(확인) 창
	public void OnClick_Buy(byte byMarkettype, ref SMarket_Product infoMarketItem)
	{
		// Hands the product to the item info popup by reference.
		script_ItemInfo.SetThisPopup(byMarkettype, ref infoMarketItem);
	}

	// ==================================================
	// 구매 요청에 대한 응답
	public void Recv_Rpy_Market_Buy(byte bySlotNum)
	{
		//팔리 IMAGE를 붙히고 색 그레이 처리
		GetMarketNormal(bySlotNum).GetComponent<UI_Market>().SetSellState(true);

		RefreshMarketItemList();
	}

	// 수동 갱신에 대한 응답
	public void Recv_Rpy_Market_Refresh()
	{
		// Rebuilds the slots and coin display from the updated cached list; unlike SetMarket, it
		// leaves the timers and tab styles untouched.
		SetMarketData();
		RefreshMarketItemList();
	}

	public void Recv_Rpy_Item_Sell()
	{
		// Closes the quick-sell popup.
		script_QuickSell.OnCloseThisPopup();
	}
}
