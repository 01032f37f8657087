/*
 * Drives one product slot in a market list. Init takes a server product record and sets the
 * currency icon and its size from the cost type. It turns the price red when the player's matching
 * balance is below the cost, and fills the item icon, quantity, sold-out overlay and alarm badge.
 * The record is kept so OnClick_Buy can pass it, with the market type, to the market manager by
 * reference. SetPriceRedLight later re-checks affordability from the cached cost and cost type.
 * SetSellState toggles the sold-out overlay, which also decides whether clicks go through.
 */
using UnityEngine;

public class UI_Market : cUIScrollListBase
{
	private byte byMarkettype;

	private byte bySlotIndex;

	private int iItemPID;

	/// <summary>
	/// Cached by Init so SetPriceRedLight can re-check the balance without the product record.
	/// </summary>
	private Def.ENONE_ITEM_PID _eCostType;

	[SerializeField]
	private UITexture Tex_Item;

	[SerializeField]
	private UITexture Tex_Frame;

	[SerializeField]
	private UISprite Sprite_Type;

	[SerializeField]
	private UILabel Label_Qty;

	[SerializeField]
	private UILabel Label_Name;

	[SerializeField]
	private UILabel Label_PID;

	[SerializeField]
	private UILabel Label_Money;

	[SerializeField]
	private UISprite Sprite_Pay;

	[SerializeField]
	private UISprite Sprite_SoldOut;

	[SerializeField]
	private UI_Alarm script_Alarm;

	/// <summary>
	/// Cost shown in Label_Money, stored by Init and compared against balances in SetPriceRedLight.
	/// </summary>
	private int _labelMoney;

	private BrivaFen.SMarket_Product sMarketItemInfo;

	private void Awake()
	{
		// Hidden on wake; nothing in this class shows the PID label again.
		Label_PID.cachedGameObject.SetActive(false);
	}

	private void OnDestroy()
	{
		Tex_Item = null;
		Tex_Frame = null;
		Sprite_Type = null;
		Sprite_Pay = null;
		Label_Qty = null;
		Label_Name = null;
		Label_Money = null;
		Sprite_SoldOut = null;
		Label_PID = null;
		script_Alarm = null;
	}

	public void Init(BrivaFen.SMarket_Product infoMarketItem, byte typeMarket)
	{
		sMarketItemInfo = infoMarketItem;
		byMarkettype = typeMarket;
		bySlotIndex = sMarketItemInfo.bySlotNum;
		iItemPID = sMarketItemInfo.iProduct_PID;
		// Bought products (byIsBuy 1) get the alarm with 0, 0 and false; others get 50, 50 and
		// whether any card can equip the item.
		if (sMarketItemInfo.byIsBuy == 1)
		{
			script_Alarm.SetAlarmPrefab(0f, 0f, false);
		}
		else
		{
			script_Alarm.SetAlarmPrefab(50f, 50f, CanEquipItem(Info_Manager.instance.Item.FindItem(sMarketItemInfo.iProduct_PID)));
		}
		_eCostType = (Def.ENONE_ITEM_PID)sMarketItemInfo.byCostType;
		// Init only ever sets the label red here and never back to white; cost types outside these
		// five cases keep the previous sprite and color.
		switch (_eCostType)
		{
		case Def.ENONE_ITEM_PID.DIA:
			Sprite_Pay.spriteName = "icon_common_diamond";
			Sprite_Pay.SetDimensions(35, 29);
			// Example: a cost of 300 with 250 diamonds owned turns the label red; a cost of 250
			// leaves it unchanged, since the check is strictly greater.
			if (sMarketItemInfo.iCost > Info_Manager.instance.User.sUser.Dia)
			{
				Label_Money.color = Color.red;
			}
			break;
		case Def.ENONE_ITEM_PID.GOLD:
			Sprite_Pay.spriteName = "icon_common_coin_gold";
			Sprite_Pay.SetDimensions(35, 28);
			if (sMarketItemInfo.iCost > Info_Manager.instance.User.sUser.Gold)
			{
				Label_Money.color = Color.red;
			}
			break;
		case Def.ENONE_ITEM_PID.ARENA_COIN:
			Sprite_Pay.spriteName = "icon_common_coin_arena";
			Sprite_Pay.SetDimensions(35, 35);
			if (sMarketItemInfo.iCost > Info_Manager.instance.User.sUser.Arena_Coin)
			{
				Label_Money.color = Color.red;
			}
			break;
		case Def.ENONE_ITEM_PID.WAR_COIN:
			Sprite_Pay.spriteName = "icon_common_coin_summonerswar";
			Sprite_Pay.SetDimensions(35, 35);
			if (sMarketItemInfo.iCost > Info_Manager.instance.User.sUser.SummonersWar_Money)
			{
				Label_Money.color = Color.red;
			}
			break;
		case Def.ENONE_ITEM_PID.GUILD_COIN:
			Sprite_Pay.spriteName = "icon_common_coin_guild";
			Sprite_Pay.SetDimensions(35, 35);
			if (sMarketItemInfo.iCost > Info_Manager.instance.Guild.GetMyGuildCoin())
			{
				Label_Money.color = Color.red;
			}
			break;
		}
		_labelMoney = sMarketItemInfo.iCost;
		Util.SetLabelTextAsSortOfMoney(Label_Money, _labelMoney);
		// A PID of 0 or less skips the icon, quantity and sold-out setup, so those widgets keep
		// whatever they showed before.
		if (sMarketItemInfo.iProduct_PID > 0)
		{
			Info_Item.Master_Item item = Info_Manager.instance.Item.FindItem(sMarketItemInfo.iProduct_PID);
			IconUtil.SetItemIcon(Tex_Item, Tex_Frame, item, Label_Name, Sprite_Type);
			// A quantity of 0 shows an empty label instead of "0".
			if (sMarketItemInfo.iProductQty == 0)
			{
				Label_Qty.text = string.Empty;
			}
			else
			{
				Label_Qty.text = sMarketItemInfo.iProductQty.ToString();
			}
			if (sMarketItemInfo.byIsBuy == 0)
			{
				SetSellState(false);
			}
			else
			{
				SetSellState(true);
			}
		}
		// Runs for every product, including those with no valid PID.
		Info_Manager.instance.String.ConvertLanguageSprite(Sprite_SoldOut);
	}

	public void OnClick_Buy()
	{
		// The overlay's active state is the sold-out flag, so a slot marked by SetSellState(true)
		// ignores clicks.
		if (Sprite_SoldOut.gameObject.activeSelf)
		{
			return;
		}
		UI_Market_Manager market = PanelManager.instance.Market;
		market.OnClick_Buy(byMarkettype, ref sMarketItemInfo);
		Debug.Log(string.Format("UI_Market : OnClick_Buy, byMarketType = {0}, bySlotNum = {1}, PID = {2}", byMarkettype, sMarketItemInfo.bySlotNum, sMarketItemInfo.iProduct_PID));
	}

	public void SetSellState(bool bActive)
	{
		// Marking sold out also clears the alarm; un-marking leaves the alarm as it was.
		if (bActive)
		{
			script_Alarm.SetAlarmPrefab(0f, 0f, false);
		}
		Sprite_SoldOut.gameObject.SetActive(bActive);
	}

	public void SetPriceRedLight()
	{
		int labelMoney = _labelMoney;
		// Reset to white first so a price that becomes affordable after a balance change loses its
		// red.
		Label_Money.color = Color.white;
		switch (_eCostType)
		{
		case Def.ENONE_ITEM_PID.DIA:
			if (labelMoney > Info_Manager.instance.User.sUser.Dia)
			{
				Label_Money.color = Color.red;
			}
			break;
		case Def.ENONE_ITEM_PID.GOLD:
			if (labelMoney > Info_Manager.instance.User.sUser.Gold)
			{
				Label_Money.color = Color.red;
			}
			break;
		case Def.ENONE_ITEM_PID.ARENA_COIN:
			if (labelMoney > Info_Manager.instance.User.sUser.Arena_Coin)
			{
				Label_Money.color = Color.red;
			}
			break;
		case Def.ENONE_ITEM_PID.WAR_COIN:
			if (labelMoney > Info_Manager.instance.User.sUser.SummonersWar_Money)
			{
				Label_Money.color = Color.red;
			}
			break;
		case Def.ENONE_ITEM_PID.GUILD_COIN:
			if (labelMoney > Info_Manager.instance.Guild.GetMyGuildCoin())
			{
				Label_Money.color = Color.red;
			}
			break;
		}
	}

	/// <summary>
	/// Asks the card store whether any card can equip the item, passing true for both of its flags.
	/// </summary>
	private bool CanEquipItem(Info_Item.Master_Item itemInfo)
	{
		return Info_Manager.instance.Card.IsAnyCardCanEquipItem(itemInfo, true, true);
	}
}
