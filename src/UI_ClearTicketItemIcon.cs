/*
 * A reward icon inside a clear-ticket slot. Init shows the item icon, its added quantity and the
 * need-item check. Pressing the icon opens the shared item-info tooltip beside it, and releasing
 * it closes the tooltip.
 */
using UnityEngine;

using BrivaFen;

public class UI_ClearTicketItemIcon : CachingMonoBehaviour
{
	[SerializeField]
	private UILabel Label_Qty;

	[SerializeField]
	private UITexture Tex_Frame;

	[SerializeField]
	private UITexture Tex_Item;

	[SerializeField]
	private UISprite Sprite_Type;

	[SerializeField]
	private UI_NeedItemCheck _uiNeedItemCheck;

	private Info_Item.Item_ClearTicketReward _rewardItem;

	protected override void OnDestroy()
	{
		Label_Qty = null;
		Tex_Frame = null;
		Tex_Item = null;

		Sprite_Type = null;
		_uiNeedItemCheck = null;

		_rewardItem = null;

		base.OnDestroy();
	}

	public void Init(Info_Item.Item_ClearTicketReward rewardItem)
	{
		_rewardItem = rewardItem;
		int iTempItemPID = _rewardItem.haveItem.PID;
		_uiNeedItemCheck.CheckNeedItem(iTempItemPID, 0);
		
		Label_Qty.text = _rewardItem.iAddQty.ToString();
		IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _rewardItem.haveItem, null, Sprite_Type);
		SetActive(true);
	}

	public void OnClickItemInfo()
	{
		// A PID of 0 has no item to describe, so no tooltip is shown.
		if (_rewardItem.haveItem.PID == 0)
			return;

		var uiTooltip = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;

		// The tooltip shows the item's held quantity, not the amount this reward added.
		uiTooltip.SetItemInfo(_rewardItem.haveItem, _rewardItem.haveItem.Qty, false);

		Vector3 posThisPopup = cachingTR.position;

		// Icons right of x 0.65 in world space get the tooltip 0.7 to their left, and all others
		// get it 0.7 to their right.
		if (posThisPopup.x > 0.65f)
			posThisPopup.x -= 0.7f;
		else
			posThisPopup.x += 0.7f;

		uiTooltip.SetPosition_World(posThisPopup);
	}

	public void OnReleaseInfoPopup()
	{
		MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo.ClosePopup();
	}
}
