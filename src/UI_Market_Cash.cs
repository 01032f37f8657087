/*
 * Fills one cash-shop product cell and starts a purchase when it is clicked. SetData takes a
 * market entry and looks up its cash product definition by PID. From that it sets the price, icon,
 * name, event badge, VIP points and icon size. It also keeps the slot number and PID, which
 * onClicked copies into Info_User before sending the billing check request.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class UI_Market_Cash : UIScrollCell {
	[SerializeField]
	private UISprite	Sprite_Dia	= null;
	[SerializeField]
	private UILabel		Label_Price	= null;
	[SerializeField]
	private UILabel		Label_Name	= null;
	[SerializeField]
	private UILabel		Label_Time	= null;
	[SerializeField]
	private GameObject	gEvent		= null;
	[SerializeField]		
	private UILabel		Label_Event	= null;
	[SerializeField]
	private UILabel		Label_VipPoint = null;

	// 캐쉬상품의 Info_Market.SMarket_Product.iProduct_PID 받음
	int					iCashPID			= 0;
	byte				bySlotIndex			= 0;		// 구글서버에서 쓰이는 항목
	private static	Dictionary<string, int> sizeDic	= null;

	protected override void OnDestroy()
	{
		Sprite_Dia = null;
		Label_Name = null;
		Label_Price = null;
		Label_Time = null;

		gEvent = null;
		Label_Event = null;

		Label_VipPoint = null;

		base.OnDestroy();
	}

	public void SetData(BrivaFen.SMarket_Product sProduct)
	{
		bySlotIndex = sProduct.bySlotNum;
		iCashPID = sProduct.iProduct_PID;

		Debug.LogFormat("[UI_Market_Cash::SetData] slotIndex:'{0}', iCashPID:'{1}'", sProduct.bySlotNum, iCashPID);
		
		Info_Market.SCASH_Product	cashInfo = MonoSingleton<Info_Manager>.instance.Market.FindCashProduct(iCashPID);

		// 가격
		StringBuilder num = new StringBuilder();
		// The price comes from the in-app billing manager keyed by slot number, not by PID; a null
		// or empty result shows the literal Buy instead.
		string str = MonoSingleton<ML.InAppBilling.IABManager>.instance.GetPriceInfo(bySlotIndex);

		if (string.IsNullOrEmpty(str))
		{
			num.Append("Buy");
		}
		else
		{
			num.Append(str);
		}
		Label_Price.text	= num.ToString();

		// 아이콘
		Sprite_Dia.spriteName	= cashInfo.strIconName;

		// 다이아 수량
		string diaCount = Util.ConvNumberToStringWithComma(cashInfo.iEventBns);
		// Descriptions keyed Market_Cash_Desc1 are formatted with the event bonus count and the
		// fixed number 90; every other key gets the product quantity first and the event bonus
		// count second, both comma-grouped.
		if (cashInfo.strDesc.Equals("Market_Cash_Desc1"))
		{
			// 고정
			Label_Name.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString(cashInfo.strDesc), diaCount, 90);
		}
		else
		{
			string productQty = Util.ConvNumberToStringWithComma(cashInfo.iProductQty);
			Label_Name.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString(cashInfo.strDesc), productQty, diaCount);
		}

		// 1회 구매 상품
		if (cashInfo.bOne_off_product)
		{
			// One-off products always show the badge; the first-purchase badge shows only while
			// byIsBuy is 0 and iFstBuyBns is nonzero, otherwise the badge object is hidden.
			gEvent.SetActive(true);
			Label_Event.text = MonoSingleton<Info_Manager>.instance.String.GetString("Cash31");
		}
		else if (sProduct.byIsBuy == 0 && cashInfo.iFstBuyBns != 0)		// 첫번째 결재가 이루어졌을 때 더이상 라벨이 나타나면 안된다
		{
			gEvent.SetActive(true);
			Label_Event.text = MonoSingleton<Info_Manager>.instance.String.GetString("Cash8+X2");
		}
		else
		{
			gEvent.SetActive(false);
		}

		// 달성된 VIP P
		int VipPoint = cashInfo.iPID == 1 ? cashInfo.iEventBns : cashInfo.iProductQty;
		// The product with iPID 1 shows its event bonus as points, all others their product
		// quantity, so a quantity of 300 gives P300.
		Label_VipPoint.text = string.Format("P{0}",VipPoint);

		// 사이즈 보정
		switch (cashInfo.strIconName)
		{
			// Icon names not listed here leave the sprite at whatever dimensions it already has.
			case "image_cashshop_diamond_08":
				Sprite_Dia.SetDimensions(180, 129);
				break;
			case "image_cashshop_diamond_07":
				Sprite_Dia.SetDimensions(236, 165);
				break;
			case "image_cashshop_diamond_06":
				Sprite_Dia.SetDimensions(195, 166);
				break;
			case "image_cashshop_diamond_05":
				Sprite_Dia.SetDimensions(181, 144);
				break;
			case "image_cashshop_diamond_04":
				Sprite_Dia.SetDimensions(220, 164);
				break;
			case "image_cashshop_diamond_03":
				Sprite_Dia.SetDimensions(230, 164);
				break;
			case "image_cashshop_diamond_02":
				Sprite_Dia.SetDimensions(176, 129);
				break;
			case "image_cashshop_diamond_09":
				Sprite_Dia.SetDimensions(180, 129);
				break;
		}
	}

	protected override void		onClicked()
	{
		// 클릭하게 되면 캐쉬 구매의 요청이 나가게 됩니다.
		Debug.Log("UI_Market_Cash::OnClick_Button()-> " + iCashPID);
		// Both are static fields, so each click overwrites the values from any earlier click
		// before the request goes out.
		Info_User.BuyCashPID	= iCashPID;			// 결제가 발생한 경우 요청한 캐쉬 PID
		Info_User.SlotIndex		= bySlotIndex;		// 구글 billing 인터페이스에 사용되는 ProductID
		Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Billing_Check(iCashPID);
		return;
	}
};
