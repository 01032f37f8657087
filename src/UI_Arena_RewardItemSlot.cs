/*
 * Displays one reward item: it activates itself, then sets the item icon from its PID and shows
 * the quantity as a money-style number.
 */
using UnityEngine;

public class UI_Arena_RewardItemSlot : CachingMonoBehaviour
{
	[SerializeField]
	UITexture Texture_Item;
	[SerializeField]
	UILabel Label_Count;

	protected override void OnDestroy()
	{		
		Texture_Item = null;
		Label_Count = null;

		base.OnDestroy();
	}

	public	void	SetRewardItemSlot(int iItemPID, int iDeltaQty)
	{
		SetActive(true);

		IconUtil.SetItemIcon(Texture_Item, null, iItemPID, null, null);

		// Item Count
		Util.SetLabelTextAsSortOfMoney(Label_Count, iDeltaQty);
	}
}
