using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Quick-sell popup for gold nuggets. InitObject must run before any other call, since it records
/// the layout that OnCloseThisPopup restores.
/// </summary>
public class UI_Market_QuickSell : CachingMonoBehaviour {

	[SerializeField]
	private UILabel			Label_Text			= null;
	[SerializeField]
	private UILabel			Label_Gold			= null;
	[SerializeField]
	private UISprite		Background			= null;				// 크기 혹은 Mask 조정을 위한 이미지
	[SerializeField]
	private GameObject		Sprite_ItemBack		= null;
	[SerializeField]
	private Transform		Button_Sell			= null;
	[SerializeField]
	private Transform		Button_Close		= null;
	[SerializeField]
	private GameObject		gSellItemPrefab		= null;
	[SerializeField]
	private Transform		trans_ItemList		= null;

	private int				_iBackgroundInitWidth;
	private int				_iBackgroundInitHeight;

	// 테이블의 헤더에 위치 정보
	private Vector3[]		vec_ItemPos			= new Vector3[2];
	private Vector3[]		vec_InitPos			= new Vector3[4];

	// 퀵셀 대상인 아이템리스트
	private List<Info_Item.HaveItemInfo> lstSellList = new List<Info_Item.HaveItemInfo>();
	// 판매가 합계
	private long			lSumGold			= 0;

	public void InitObject()
	{
		// 아이템 위치
		vec_ItemPos[0] = new Vector3(-170.0f, 0.0f, 0.0f);
		vec_ItemPos[1] = new Vector3(170.0f, 0.0f, 0.0f);

		_iBackgroundInitWidth = 700;
		_iBackgroundInitHeight = 350;

		// These starting positions are captured once so every later open grows from the same base
		// instead of stacking offsets from the previous open.
		vec_InitPos[0] = Button_Close.localPosition;
		vec_InitPos[1] = Button_Sell.localPosition;
		vec_InitPos[2] = Label_Gold.cachedTransform.localPosition;
		vec_InitPos[3] = Label_Text.cachedTransform.localPosition;

		SetActive(false);
	}

	protected override void OnDestroy()
	{
		Label_Text			= null;
		Label_Gold			= null;

		Background			= null;

		Sprite_ItemBack		= null;
		Button_Sell			= null;
		Button_Close		= null;

		gSellItemPrefab		= null;

		vec_InitPos			= null;
		vec_ItemPos			= null;

		Util.ListDeleteAll(lstSellList);
		trans_ItemList		= null;

		base.OnDestroy();
	}

	// 시가판매 체크
	public bool CheckQuickSell()
	{
		lstSellList	= MonoSingleton<Info_Manager>.instance.Item.GetHaveItemGoldNuggetList();
		if (lstSellList.Count == 0)
			return false;

		SetQuickSell();
		return true;
	}

	// 퀵셀팝업을 닫으려면 원본 상태 유지가 필요.
	public void OnCloseThisPopup()
	{
		// 버튼 혹은 레이블 원본 상태 유지
		Button_Close.localPosition = vec_InitPos[0];
		Button_Sell.localPosition = vec_InitPos[1];
		Label_Gold.cachedTransform.localPosition = vec_InitPos[2];
		Label_Text.cachedTransform.localPosition = vec_InitPos[3];

		// 배경 크기도 원본 상태로
		Background.SetDimensions(_iBackgroundInitWidth, _iBackgroundInitHeight);

		UI_Market_Manager	Market = MonoSingleton<PanelManager>.instance.Market;
		Market.RefreshMarketItemList();

		// 프리팹 = 자식 오브젝트 삭제
		if (trans_ItemList.childCount != 0)
		{
			// Destroy only takes effect at the end of the frame, so childCount stays constant
			// while this loop runs and every child is visited.
			for (int i = 0; i < trans_ItemList.childCount; i++)
				Destroy(trans_ItemList.GetChild(i).gameObject);
		}

		SetActive(false);
	}

	// Popup에 팝업창을 설정 해줌.
	private void SetQuickSell()
	{
		// 아이템 개수 -> 줄
		int	 iLine		= SetPopupSize(lstSellList.Count);
		SetItem(iLine);
		// 합계 금액을 설정하자
		Util.SetLabelTextAsSortOfMoney(Label_Gold, lSumGold);

		SetActive(true);
	}

	// 팝업 사이즈 조정
	// Background = 검정 배경
	// Button_Sell = 판매 버튼
	// Button_Close = 나가기 버튼
	private int SetPopupSize(int cntItem)
	{
		// 줄 구하기
		int		iLine	= (cntItem >> 1) + (cntItem & 1);

		// 기본 사이즈 이상이라면 하위요소들을 아래로 밀어야 함.
		if (iLine > 1)
		{
			// 줄에 맞추어서 사이즈 증가
			int		iAddHeight	= 90 * (iLine - 1);			// 각 행마다 증가하는 사이값
			int		iHalfAddHeight	= iAddHeight >> 1;		// 필요한 높이의 2분의 1

			Background.SetDimensions(_iBackgroundInitWidth, _iBackgroundInitHeight + iAddHeight);
			// 각 하위요소들 조정(Y축만)
			// 배경 이미지의 중앙값을 판단해서, 위 또는 아래 어느 방향으로 이동되어 질지 알아보자
			float	fBaseCenterLocalPosY = Background.cachedTransform.localPosition.y;

			adjustPosition(Button_Close, fBaseCenterLocalPosY, iHalfAddHeight);
			adjustPosition(Label_Gold.cachedTransform, fBaseCenterLocalPosY, iHalfAddHeight);
			adjustPosition(Button_Sell, fBaseCenterLocalPosY, iHalfAddHeight);
			adjustPosition(Label_Text.cachedTransform, fBaseCenterLocalPosY, iHalfAddHeight);
		}

		return	iLine;
	}

	// localPosition의 "y"값을 조정
	// 배경 이미지의 중앙값을 판단해서, 위 또는 아래 어느 방향으로 이동되어 질지 알아보자
	private	void	adjustPosition(Transform tr, float basePosY, int iHalfAddHeight)
	{
		Vector3		vecPos	= tr.localPosition;
		
		// Elements below the background centre move down and the rest move up, so both edges
		// follow the background as it grows symmetrically.
		if (vecPos.y < basePosY)	vecPos.y -= iHalfAddHeight;
		else						vecPos.y += iHalfAddHeight;

		tr.localPosition	= vecPos;
	}

	// 판매 아이템 아이콘과 줄 배경 설정
	private void SetItem(int cntLine)
	{
		// The total is rebuilt from zero on every open, so a previous quick sell does not carry
		// over.
		lSumGold	= 0;			// 합계금액 리셋(다른 퀵셀을 한 경우를 대비)
		for (int i = lstSellList.Count - 1; i >= 0; i--)
		{
			// Even indices go in the left column and odd ones in the right; i>>1 is the row, so
			// items 0 and 1 share row 0.
			int							iIndex		= i & 1;
			int							iLine		= i >> 1;
			Info_Item.HaveItemInfo		info		= lstSellList[i];
			GameObject					tempObject	= Instantiate(gSellItemPrefab);
			UI_Inventory_DetailInfo_Icon tempIcon	= tempObject.GetComponent<UI_Inventory_DetailInfo_Icon>();

			Vector3	vecTemp = vec_ItemPos[iIndex];
			// Rows are stacked upward from the gold label at 100-unit steps; row 0 sits 100 above
			// it.
			vecTemp.y = Label_Gold.cachedTransform.localPosition.y + ((iLine + 1) * 100);
			tempIcon.SetIconInfo(info.masterRef, vecTemp, trans_ItemList, true);
			tempObject.name = string.Format("Item_{0}", i);

			// 배경 생성
			if (iIndex == 0)
			{
				GameObject	objBack = Instantiate(Sprite_ItemBack);
				Transform	trBack	= objBack.transform;

				trBack.parent = trans_ItemList;
				trBack.localScale = Vector3.one;
				trBack.localPosition = new Vector3(0, vecTemp.y);
				objBack.name = string.Format("Sprite_Line_{0}", i);
				objBack.SetActive(true);
			}
			// 합계 = 판매가격 * 수량
			lSumGold	+= info.SellPrice * info.Qty;
		}
	}

	public void OnClickSell()
	{
		// 퀵셀 전송 리스트
		List<BrivaFen.SValue_UID> lstUIDs = new List<BrivaFen.SValue_UID>();
		// Each entry sends the held quantity with the item UID, so the whole stack of every listed
		// item is sold.
		for (int i = 0; i < lstSellList.Count; i++)
		{
			BrivaFen.SValue_UID	sTemp = new BrivaFen.SValue_UID
			{
				iValue = lstSellList[i].Qty,
				lTarget_UID = lstSellList[i].nUID
			};
			lstUIDs.Add(sTemp);
		}
		Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Item_Sell(lstUIDs);
	}
}
