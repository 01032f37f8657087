using UnityEngine;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// Cash shop popup with two tabs: the diamond product list and the VIP benefit pages. It feeds the
/// scroll list through SetCellData.
/// </summary>
public class UI_CashShop : PopupBase, IScrollCellDataLinker
{
	public delegate void Refresh_Method();

	[System.Serializable]
	private struct	VIPTitle
	{
		[SerializeField]
		private UILabel	Label_NowVIP;
		[SerializeField]
		private UILabel	Label_NextVIP;
		[SerializeField]
		private UIProgressBar	VIP_Gage;
		[SerializeField]
		private UILabel	Label_VIPValue;

		public void Destroy()
		{
			Label_NowVIP	= null;
			Label_NextVIP	= null;
			VIP_Gage		= null;
			Label_VIPValue	= null;
		}

		public void		SetVIPTitle(int nowVIP)
		{
			float	total_Value = 0.0f;
			float	now_Value	= 0.0f;

			Label_NowVIP.text = Info_VIP.ConvVipGradeToString(nowVIP);

			Info_VIP				info		= MonoSingleton<Info_Manager>.instance.VIP;
			Info_VIP.Master_VIP		masterVIP	= MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo();
			
			// Below the top grade the gauge spans from the current grade's diamond requirement to
			// the next one's. Example: need 100 now, 300 next, 180 purchased gives 80 / 200.
			if (nowVIP < info.VIP_Max)
			{
				int	nextVIP			= nowVIP + 1;	// VIP 최대치를 넘지 않음

				Label_NextVIP.text	= Info_VIP.ConvVipGradeToString(nextVIP);
				
				total_Value	= info.GetVIPInfo(nextVIP).iNeed_Dia - masterVIP.iNeed_Dia;
				now_Value	= MonoSingleton<Info_Manager>.instance.User.sUser.iPurchaseDia - masterVIP.iNeed_Dia;
			}
			else
			{
				Label_NextVIP.text	= "MAX";

				total_Value = now_Value = masterVIP.iNeed_Dia - MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo(nowVIP - 1).iNeed_Dia;
			}

			VIP_Gage.value = now_Value / total_Value;

			StringBuilder	sb = new StringBuilder();
			sb.AppendFormat("{0} / {1}", now_Value, total_Value);
			Label_VIPValue.text = sb.ToString();
		}
	}

	[SerializeField]
		private	VIPTitle				_uiVipTitle				= default(VIPTitle);
	[SerializeField]
		private UI_VipBenefit			_uiVipBenefit			= null;

	[SerializeField]
		private GameObject				Button_ToVipBenefit		= null;
	[SerializeField]
		private GameObject				Button_ToShop			= null;

	[SerializeField]
		private	UIScrollPanel			_uiProductList			= null;

	bool							_isCurrTabIsCashShop;					// 현재 해당 탭이 무엇인지 Cash인가 VIP인가?
	List<BrivaFen.SMarket_Product>		_lstCashData;

	Refresh_Method					refresh_method;


	void	Awake()
	{
		// The scroll panel is bound to this linker in Awake, before any SetData call can ask for
		// cells.
		_uiProductList.InitScrollPanel(this);
	}

	protected override void OnDestroy()
	{
		_uiVipTitle.Destroy();
		_uiVipBenefit			= null;
		Button_ToVipBenefit		= null;
		Button_ToShop			= null;
		_uiProductList			= null;

		clearCashData();
		refresh_method			= null;

		base.OnDestroy();
	}
	
	public void OpenVipBenefit()
	{
		if (MonoSingleton<Info_Manager>.instance.User.bIsCBT == true)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast90", 0.5f, null);
            return;
		}

		doOpenPop(false);	// VIP 혜택 부분 오픈
	}

	public void OpenCashShop(Refresh_Method func = null)
	{
		// Replaced on every open; passing nothing clears the callback from the previous open.
		refresh_method = func;
		doOpenPop(true);
	}

	void	doOpenPop(bool bCashShop)
	{
		// 팝업 스텍에 해당 팝업 넣기
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);

		SetActive(true);	// 팝업창 오픈

		// VIP Grade에 따라 정보 구성
		_uiVipTitle.SetVIPTitle(MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade);
		// 현재 어떤 부분을 오픈할지에 대해 지정
		SetCashShop(bCashShop);

		// 캐쉬 데이터 요청
		Send_Req_MarketList();
	}

	void	clearCashData()
	{
		if (_lstCashData != null)
		{
			_lstCashData.Clear();
			_lstCashData	= null;
		}
	}

	// 팝업창의 Close 버튼
	public override void		ClosePopup()
	{
		clearCashData();				// 상품 데이터 삭제
		_uiProductList.OnClosePanel();	// 상품 리스트 팝업 닫기

		base.ClosePopup();
	}

	public void			Refresh_BuyObject()
	{
		if (refresh_method != null)
			refresh_method();
	}
	
	public void		SetCashShop(bool bCashShop)
	{
		_isCurrTabIsCashShop	= bCashShop;
		Button_ToVipBenefit.SetActive(bCashShop);	// bCashShop의 값에 따라 VIP 혜택 혹은 캐쉬상점 중 1
		_uiProductList.SetActive(bCashShop);
		Button_ToShop.SetActive(!bCashShop);

		if (_isCurrTabIsCashShop)
		{
			Send_Req_MarketList();

			_uiVipBenefit.SetActive(false);				// VIP 혜택 팝업 창 닫기
		}
		else
		{
			_uiVipBenefit.SetVipBenefit();				// VIP 혜택 팝업창 열기
		}
	}

	private void SetProductList()
	{
		if (_isCurrTabIsCashShop)
		{
			_lstCashData		= MonoSingleton<Info_Manager>.instance.Market.GetMarketProductList(Info_Market.EMARKET_TYPE.CASH);	// 캐쉬 상품 정보 가져오기
			// 1회    구매 상품일 경우 2타입, 구매시 삭제목록에 넣고
			// 일일 구매 상품일 경우 1타입, 무조건 표시
			List<int>	lstDelete = new List<int>();

			// lstCashData[index].byIsBuy <- byIsBuy가 0이면 미구매, 1이면 구매
			_lstCashData.Sort( (front, back) =>
				{
					// 만일 lstDelete에 없으면, 추가. 있으면 추가하지 말기
					Info_Market.SCASH_Product	frontProduct = MonoSingleton<Info_Manager>.instance.Market.FindCashProduct(front.iProduct_PID);
					Info_Market.SCASH_Product	backProduct = MonoSingleton<Info_Manager>.instance.Market.FindCashProduct(back.iProduct_PID);

					if (front.byIsBuy == 1 && frontProduct.bOne_off_product == true && lstDelete.Contains(front.iProduct_PID) == false)	lstDelete.Add(front.iProduct_PID);
					if (back.byIsBuy == 1 && backProduct.bOne_off_product == true && lstDelete.Contains(back.iProduct_PID) == false)	lstDelete.Add(back.iProduct_PID);

					// One-off products sort ahead of repeatable ones; within each group, products
					// sort by ascending PID.
					if (frontProduct.bOne_off_product == true	&& backProduct.bOne_off_product == false)	return -1;
					if (frontProduct.bOne_off_product == false	&& backProduct.bOne_off_product == true)	return 1;

					// Equal PIDs return 1 rather than 0, so the order of duplicates is not fixed.
					return (front.iProduct_PID < back.iProduct_PID ? -1 : 1);
				});

			// 1회    구매 상품일 경우 2타입, 구매시 삭제목록에 넣고
			// 일일 구매 상품일 경우 1타입, 무조건 표시
			_lstCashData.RemoveAll(item => lstDelete.Contains(item.iProduct_PID));

			// 앞에서 만들어진 리스트를 토대로 상품 리스트 지정, 캐쉬 상품 리스트 파악
			_uiProductList.SetData(_lstCashData.Count);
		}
	}

	public void		OnButtonClickChangeTab()
	{
		// 현재 탭을 반대로 바꾸어 줌
		SetCashShop(!_isCurrTabIsCashShop);
	}

	// 캐시 상품 요청.
	private void		Send_Req_MarketList()
	{
		// When the request returns true the cached list is used at once; otherwise the list is
		// emptied until the reply arrives.
		if (MonoSingleton<Info_Manager>.instance.Market.Send_Req_MarketList(Info_Market.EMARKET_TYPE.CASH))
		{
			Recv_Rpy_MarketList();
		}
		else
			_uiProductList.SetData(0);
	}

	/// 캐쉬 데이터 정보를 받았다.
	public void Recv_Rpy_MarketList()
	{
		SetProductList();
	}

	/// 결제가 취소되었다
	public void Recv_Rpy_Market_Buy_Failed()
	{
		SetProductList();
	}

	/// VIP등급이 변경되었다.
	public void Recv_Rpy_Overlapped_Dia(byte byVIPGrade)
	{
		_uiVipTitle.SetVIPTitle(byVIPGrade);
		SetProductList();
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Market_Cash cell = uiCell as UI_Market_Cash;
		if (cell == null)	return;

		// Cells may be asked for after the data is cleared on close, so the index is
		// bounds-checked against the current list.
		if (_lstCashData != null && idxItem >= 0 && idxItem < _lstCashData.Count)
			cell.SetData(_lstCashData[idxItem]);
	}
};
