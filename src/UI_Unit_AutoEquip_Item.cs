/*
 * Inventory cell for the auto-equip list; it shows the quantity only when it is above one, leaving
 * it blank for single items.
 */
using UnityEngine;
using Def;
using BrivaFen;

public class UI_Unit_AutoEquip_Item : UI_Inventory_Item
{
	public override void SetItemData( Info_Item.HaveItemInfo cItemInfo )
	{
		SetItemInfo( cItemInfo );

		// Count
		_lblQty.text = ( cItemInfo.Qty > 1 ) ? cItemInfo.Qty.ToString() : string.Empty;
	}
}
