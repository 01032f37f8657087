/*
 * Runs the item sell popup: it shows the held item's icon, quantity and unit price, lets the user
 * pick how many to sell, and sends the sale to the game server. Each server reply is fed back
 * through Recv_Rpy_Item_Sell, which redraws from the new item state or closes the popup once the
 * item is gone. The chosen count and the item are kept in fields that SetSellQty, UpdateSellQty
 * and OnClickSell share.
 */
using BrivaFen;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UI_Inventory_Sell : UI_Inventory_PopBase
{
	[SerializeField]
	private GameObject goRoot;

	[SerializeField]
	private UITexture Tex_Item;

	[SerializeField]
	private UITexture Tex_Frame;

	[SerializeField]
	private UISprite Sprite_Piece;

	[SerializeField]
	private UILabel Label_Price;

	[SerializeField]
	private UILabel Label_Qty;

	[SerializeField]
	private UILabel Label_Name;

	[SerializeField]
	private UILabel Label_SellQty;

	[SerializeField]
	private UILabel Label_NowQty;

	[SerializeField]
	private UILabel Label_TakeGold;

	private Info_Item.HaveItemInfo _haveItemInfo;

	/// <summary>
	/// This is the count to sell. UpdateSellPopup resets it to 1, and the minus and plus buttons
	/// stop at 0 and at the held quantity.
	/// </summary>
	private int iSellQty;

	protected override void OnDestroy()
	{
		Tex_Item = null;
		Tex_Frame = null;
		Sprite_Piece = null;
		Label_Price = null;
		Label_Qty = null;
		Label_Name = null;
		Label_SellQty = null;
		Label_NowQty = null;
		Label_TakeGold = null;
		_haveItemInfo = null;
		base.OnDestroy();
	}

	public void OpenSellPopup(Info_Item.HaveItemInfo itemInfo)
	{
		SetActive(true);
		IconUtil.SetItemIcon(Tex_Item, Tex_Frame, itemInfo, Label_Name, Sprite_Piece);
		UpdateSellPopup(itemInfo);
	}

	public override void SetActive(bool bActive)
	{
		goRoot.SetActive(bActive);
		base.SetActive(bActive);
	}

	public void OnCloseSellPopup()
	{
		SetActive(false);
	}

	public void Recv_Rpy_Item_Sell(Info_Item.HaveItemInfo itemInfo)
	{
		UpdateSellPopup(itemInfo);
	}

	public void UpdateSellPopup(Info_Item.HaveItemInfo itemInfo)
	{
		// A missing item or a zero quantity, as after selling the last one, closes the popup.
		if (itemInfo == null || itemInfo.Qty <= 0)
		{
			OnCloseSellPopup();
		}
		else
		{
			_haveItemInfo = itemInfo;
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(_haveItemInfo.Qty);
			stringBuilder.AppendFormat(" [BA8F5D]{0}", MonoSingleton<Info_Manager>.instance.String.GetString("Popup15"));
			Label_Qty.text = stringBuilder.ToString();
			Util.SetLabelTextAsSortOfMoney(Label_Price, _haveItemInfo.SellPrice);
			// The builder is emptied and reused for the now-quantity label.
			stringBuilder.Remove(0, stringBuilder.Length);
			stringBuilder.Append("/ ");
			stringBuilder.Append(_haveItemInfo.Qty);
			Label_NowQty.text = stringBuilder.ToString();
			// Every refresh, including the one after a sale, starts the count again at one.
			iSellQty = 1;
			UpdateSellQty(iSellQty);
		}
	}

	private void UpdateSellQty(int _iSellQty)
	{
		Label_SellQty.text = _iSellQty.ToString();
		// The total is the unit price times the count, e.g. price 50 and count 3 show 150.
		Util.SetLabelTextAsSortOfMoney(Label_TakeGold, _haveItemInfo.SellPrice * _iSellQty);
	}

	public void SetSellQty(GameObject _gButton)
	{
		// An unknown button name changes nothing but still redraws the labels.
		switch (_gButton.name)
		{
		case "Button_Minus":
			if (iSellQty == 0)
			{
				return;
			}
			iSellQty--;
			break;
		case "Button_Plus":
			if (iSellQty == _haveItemInfo.Qty)
			{
				return;
			}
			iSellQty++;
			break;
		case "Button_Max":
			iSellQty = _haveItemInfo.Qty;
			break;
		}
		UpdateSellQty(iSellQty);
	}

	public void OnClickSell()
	{
		// A count of zero sends nothing.
		if (iSellQty <= 0)
		{
			return;
		}
		List<SValue_UID> list = new List<SValue_UID>();
		// The request carries a single entry that pairs the count with the item's UID.
		list.Add(new SValue_UID
		{
			iValue = iSellQty,
			lTarget_UID = _haveItemInfo.nUID
		});
		Singleton<NetManager_GS>.instance.Send_Req_Item_Sell(list);
	}
}
