using UnityEngine;
using System.Text;

// VIP 혜택
public class UI_UseDiaPopup : PopupBase {
	public delegate void REFRESH_METHOD();

	[SerializeField]
	private UILabel		Label_Dia			= null;		// 사용 Dia
	[SerializeField]
	private UILabel		Label_Dest			= null;		// 대상 Text 표시
	[SerializeField]
	private	UILabel		Label_Text			= null;		// 어떤 기능을 하는 가입니까?
	[SerializeField]
	private	UILabel		Label_Count			= null;		// N/M
	[SerializeField]
	private	UISprite	Sprite_Dest			= null;		// 각 박스 스프라이트

	// 사용금액 체크를 위해 추가
	private int				iCost		= 0;					// 소모 값
	// ============================================================================
	// 어떤 아이템(VIP 혜택이 있나) 선처리 해오자.
	// ============================================================================
	private Info_VIP.EVIP_TYPE		eNowType			= Info_VIP.EVIP_TYPE.BUY_GOLD_NotUsed;

	REFRESH_METHOD					refresh_Method		= null;

	void Awake()
	{
		SetActive(false);
	}

	protected override void OnDestroy()
	{
		Label_Dia			= null;
		Label_Dest			= null;
		Label_Text			= null;
		Label_Count			= null;
		Sprite_Dest			= null;

		base.OnDestroy();
	}

	// ============================================================================
	// 팝업창 열기 함수.
	// ============================================================================
	public void	OpenPopup(Info_VIP.EVIP_TYPE _eType, REFRESH_METHOD _Method = null)
	{
		// 시스템에서 사용이 되지 않는 것은 바로 상점 팝업을 연다
		if (_eType == Info_VIP.EVIP_TYPE.BUY_GOLD_NotUsed)
		{
			UI_ChestMainShop.OpenChestMainShop(true);
			return;
		}

		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);

		eNowType			= _eType;
		refresh_Method		= _Method;

		switch(eNowType)
		{
		case Info_VIP.EVIP_TYPE.BUY_STAMINA :
			{
				StringBuilder countSB = new StringBuilder();
				countSB.AppendFormat("{0} ", MonoSingleton<Info_Manager>.instance.String.GetString("Cash9"));
				// N is the number of stamina buys left: the maximum count minus the uses so far.
				countSB.Append(MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.BUY_STAMINA) - MonoSingleton<Info_Manager>.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_STAMINA)); // N
				countSB.Append(" / ");
				countSB.Append(MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.BUY_STAMINA)); // M
				Label_Count.text = countSB.ToString();

				MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Text, "Cash11");
				Sprite_Dest.spriteName = "icon_common_stamina";
				Sprite_Dest.GetComponent<UIWidget>().SetDimensions(31, 30);
				
				// The cost is looked up once per open, and OnExchange compares the diamond balance
				// against it.
				iCost = MonoSingleton<Info_Manager>.instance.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.BUY_STAMINA, 0);
				
				Util.SetLabelTextAsSortOfMoney(Label_Dia, iCost);
				
				Label_Dest.text = "120";
			}
			break;
		default :
			// 사용 가능 리스트에 없는 기능은 오픈되면 안됨. 
			break;
		}

		// 팝업창 오픈
		SetActive(true);
	}

	// ============================================================================
	// 팝업창을 닫을 때, 대상의 함수가 지정되는 경우 그 함수를 팝업 창을 닫고 실행시키자
	// ============================================================================
	public void		Refresh_OtherData()
	{
		if (refresh_Method != null)
			refresh_Method();
	}

	public void OnExchange()
	{
		// GoldBuy 남은 횟수가 되지 않으면, 더이상 팝업창을 열 수 없음.
		switch (eNowType)
		{
			case Info_VIP.EVIP_TYPE.BUY_GOLD_NotUsed :
			{
				ClosePopup();
				return;
			}
			case Info_VIP.EVIP_TYPE.BUY_STAMINA :
			{
				// With no buys left, the next VIP grade that allows more is shown instead of
				// sending the request.
				if (MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.BUY_STAMINA) - MonoSingleton<Info_Manager>.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_STAMINA) <= 0)
				{
					int		iNeed_VIP_Grade = MonoSingleton<Info_Manager>.instance.VIP.GetNextVIPGrade(Info_VIP.EVIP_TYPE.BUY_STAMINA);

					MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(iNeed_VIP_Grade, null);
					return;
				}
			}
			break;
			default:
			break;
		}
		
		// With too few diamonds the buy-diamond popup opens and closes this one afterwards;
		// otherwise the request sends the type as a byte.
		if (MonoSingleton<Info_Manager>.instance.User.sUser.Dia < iCost)
			MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(ClosePopup);
		else
			Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_VIP((byte)eNowType, 0);
	}
};
