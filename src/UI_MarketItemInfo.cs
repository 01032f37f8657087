/*
 * Runs the product detail popup. SetThisPopup stores the market type and product, shows the popup
 * and calls UpdateThisPopup. That fills the icon, name, stat and description text, owned and buy
 * quantities, the price with its currency icon, and the list of cards that can equip the item.
 * SetPrice sets bCanBuy, and OnClickBuy acts on it. If the price is affordable it sends the buy
 * request and closes. Otherwise it opens a popup for the missing currency. InitObject must run
 * first so the scroll panel takes this object as its data linker and the popup starts hidden.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UI_MarketItemInfo : CachingMonoBehaviour, IScrollCellDataLinker
{
	[SerializeField]
	private UITexture Tex_Item;

	[SerializeField]
	private UITexture Tex_Frame;

	[SerializeField]
	private UISprite Sprite_Type;

	[SerializeField]
	private UILabel Label_BuyQty;

	[SerializeField]
	private UILabel Label_HaveQty;

	[SerializeField]
	private UILabel Label_Price;

	[SerializeField]
	private UILabel Label_Name;

	[SerializeField]
	private UILabel Label_StatDes;

	[SerializeField]
	private UILabel Label_Description;

	[SerializeField]
	private UISprite Sprite_Coin;

	[SerializeField]
	private GameObject gUseUnitList;

	[SerializeField]
	private UIScrollPanel UnitList;

	[SerializeField]
	private Transform CloseButton_trans;

	private byte byMarketType;

	private bool bCanBuy;

	private BrivaFen.SMarket_Product sProductInfo;

	/// <summary>
	/// Close button x position: index 0 (210) when the unit list is hidden, index 1 (350) when it
	/// is shown.
	/// </summary>
	private float[] CloseButton_PosX = new float[]
	{
		210f,
		350f
	};

	/// <summary>
	/// Replaced on every SetUseUnitList call and read by SetCellData when the scroll panel fills
	/// cells.
	/// </summary>
	private List<PlayerCharInfo> lstUseUnit = new List<PlayerCharInfo>();

	public void InitObject()
	{
		gUseUnitList.SetActive(false);
		UnitList.InitScrollPanel(this);
		SetActive(false);
	}

	protected override void OnDestroy()
	{
		Tex_Item = null;
		Tex_Frame = null;
		Label_BuyQty = null;
		Label_HaveQty = null;
		Label_Price = null;
		Label_Name = null;
		Label_StatDes = null;
		Label_Description = null;
		Sprite_Coin = null;
		Sprite_Type = null;
		gUseUnitList = null;
		CloseButton_trans = null;
		CloseButton_PosX = null;
		UnitList = null;
		Util.ListDeleteAll(lstUseUnit);
		base.OnDestroy();
	}

	public void SetThisPopup(byte typeMarket, ref BrivaFen.SMarket_Product infoMarketItem)
	{
		byMarketType = typeMarket;
		sProductInfo = infoMarketItem;
		SetActive(true);
		UpdateThisPopup();
	}

	private void UpdateThisPopup()
	{
		SetProductInfo(sProductInfo.iProduct_PID);
		SetQty(sProductInfo.iProduct_PID, sProductInfo.iProductQty);
		SetPrice(sProductInfo.byCostType, sProductInfo.iCost);
		SetUseUnitList(sProductInfo.iProduct_PID);
	}

	private void SetProductInfo(int itemPID)
	{
		Info_Item.Master_Item item = Info_Manager.instance.Item.FindItem(itemPID);
		IconUtil.SetItemIcon(Tex_Item, Tex_Frame, item, Label_Name, Sprite_Type);
		Info_Manager.instance.String.SetLabel(Label_Name, item.Name);
		Label_StatDes.text = item.GetItemStateDesc(255);
		Info_Manager.instance.String.SetLabel(Label_Description, item.Description_Item);
	}

	private void SetQty(int iPID, int iBuyQty)
	{
		StringBuilder stringBuilder = new StringBuilder();
		string @string = Info_Manager.instance.String.GetString("Popup57");
		string string2 = Info_Manager.instance.String.GetString("Popup15");
		stringBuilder.AppendFormat("{0}{1}", Info_Manager.instance.Item.FindHaveItemQty(iPID), string2);
		Label_HaveQty.text = stringBuilder.ToString();
		// Clears the builder so the buy-quantity text can reuse it.
		stringBuilder.Remove(0, stringBuilder.Length);
		// Layout is prefix, space, quantity, then suffix; for a quantity of 5 the label reads
		// prefix, " 5", suffix.
		stringBuilder.AppendFormat("{0} {1}{2}", @string, iBuyQty, string2);
		Label_BuyQty.text = stringBuilder.ToString();
	}

	private void SetPrice(byte typeCost, int iPrice)
	{
		// Starts true, so a cost type outside the five cases stays buyable and leaves the price
		// color unchanged.
		bCanBuy = true;
		switch ((Def.ENONE_ITEM_PID)typeCost)
		{
		case Def.ENONE_ITEM_PID.DIA:
			Sprite_Coin.spriteName = "icon_common_diamond";
			Sprite_Coin.GetComponent<UIWidget>().SetDimensions(33, 30);
			// Example: a price of 1000 with 999 diamonds owned gives false and red; with 1000
			// owned it gives true and white.
			if (iPrice > Info_Manager.instance.User.sUser.Dia)
			{
				bCanBuy = false;
				Label_Price.color = Color.red;
			}
			else
			{
				bCanBuy = true;
				Label_Price.color = Color.white;
			}
			break;
		case Def.ENONE_ITEM_PID.GOLD:
			Sprite_Coin.spriteName = "icon_common_coin_gold";
			Sprite_Coin.GetComponent<UIWidget>().SetDimensions(33, 30);
			if (iPrice > Info_Manager.instance.User.sUser.Gold)
			{
				bCanBuy = false;
				Label_Price.color = Color.red;
			}
			else
			{
				bCanBuy = true;
				Label_Price.color = Color.white;
			}
			break;
		case Def.ENONE_ITEM_PID.ARENA_COIN:
			Sprite_Coin.spriteName = "icon_common_coin_arena";
			Sprite_Coin.GetComponent<UIWidget>().SetDimensions(33, 33);
			if (iPrice > Info_Manager.instance.User.sUser.Arena_Coin)
			{
				bCanBuy = false;
				Label_Price.color = Color.red;
			}
			else
			{
				bCanBuy = true;
				Label_Price.color = Color.white;
			}
			break;
		case Def.ENONE_ITEM_PID.WAR_COIN:
			Sprite_Coin.spriteName = "icon_common_coin_summonerswar";
			Sprite_Coin.GetComponent<UIWidget>().SetDimensions(33, 33);
			if (iPrice > Info_Manager.instance.User.sUser.SummonersWar_Money)
			{
				bCanBuy = false;
				Label_Price.color = Color.red;
			}
			else
			{
				bCanBuy = true;
				Label_Price.color = Color.white;
			}
			break;
		case Def.ENONE_ITEM_PID.GUILD_COIN:
			Sprite_Coin.spriteName = "icon_common_coin_guild";
			Sprite_Coin.GetComponent<UIWidget>().SetDimensions(33, 33);
			if (iPrice > Info_Manager.instance.Guild.GetMyGuildCoin())
			{
				bCanBuy = false;
				Label_Price.color = Color.red;
			}
			else
			{
				bCanBuy = true;
				Label_Price.color = Color.white;
			}
			break;
		}
		Util.SetLabelTextAsSortOfMoney(Label_Price, iPrice);
	}

	private void SetUseUnitList(int iPID)
	{
		lstUseUnit = Info_Manager.instance.Card.GetCanEquipItemCardList(iPID, true, true);
		int count = lstUseUnit.Count;
		// With an empty list the unit list is hidden and the close button sits at 210. Otherwise
		// the button moves to 350 and the panel is told how many cells to build.
		if (count == 0)
		{
			setCloseButtonPosAndUseUnitListActive(0, false);
		}
		else
		{
			setCloseButtonPosAndUseUnitListActive(1, true);
			UnitList.SetData(count, 0, false);
		}
	}

	private void setCloseButtonPosAndUseUnitListActive(int idxPosX, bool bListActive)
	{
		Vector3 localPosition = CloseButton_trans.localPosition;
		localPosition.x = CloseButton_PosX[idxPosX];
		CloseButton_trans.localPosition = localPosition;
		gUseUnitList.SetActive(bListActive);
	}

	public void OnClickBuy()
	{
		// bCanBuy reflects balances as of the last UpdateThisPopup, not as of the click.
		if (bCanBuy)
		{
			Debug.Log(string.Format("UI_MarketItemInfo : OnClickBuy, byMarketType = {0}, bySlotNum = {1}, PID = {2}", byMarketType, sProductInfo.bySlotNum, sProductInfo.iProduct_PID));
			Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Market_Buy(byMarketType, sProductInfo.bySlotNum, sProductInfo.iProduct_PID);
			OnClickClose();
		}
		else
		{
			// For gold, the buy popup gets UpdateThisPopup as its callback so the price and
			// bCanBuy are recomputed. Diamonds open their buy popup without a callback. The other
			// coins only show a message by string key.
			switch ((Def.ENONE_ITEM_PID)sProductInfo.byCostType)
			{
			case Def.ENONE_ITEM_PID.GOLD:
				MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(UpdateThisPopup);
				break;
			case Def.ENONE_ITEM_PID.DIA:
				MonoSingleton<UI_PopupManager>.instance.OpenBuyDia();
				break;
			case Def.ENONE_ITEM_PID.GUILD_COIN:
				MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg("Toast62");
				break;
			case Def.ENONE_ITEM_PID.WAR_COIN:
				MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg("NetworkMsg100");
				break;
			case Def.ENONE_ITEM_PID.ARENA_COIN:
				MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg("NetworkMsg99");
				break;
			}
		}
	}

	public void OnClickClose()
	{
		SetActive(false);
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		if (uiCell == null)
		{
			return;
		}
		UI_MarketUnitIcon marketUnitIcon = uiCell as UI_MarketUnitIcon;
		// Null cells, cells of another type and indexes past the list end are skipped, so extra
		// cells are left as they were.
		if (marketUnitIcon != null && idxItem < lstUseUnit.Count)
		{
			marketUnitIcon.SetCharIcon(lstUseUnit[idxItem]);
		}
	}
}
