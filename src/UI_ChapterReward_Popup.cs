/*
 * Shows one reward item's icon and its "name+ Xqty" label, and lets the player use that item.
 * OpenChapterRewardPopup looks up the owned copy of the item by PID and keeps it. OnClickUse needs
 * that copy, so the popup must be opened before it is used.
 */
using UnityEngine;

public class UI_ChapterReward_Popup : CachingMonoBehaviour
{
	[SerializeField]
	private UITexture Tex_ItemIcon;

	[SerializeField]
	private UITexture Tex_ItemFrame;

	[SerializeField]
	private UISprite Sprite_Piece;

	[SerializeField]
	private UILabel Label_Item;

    private Info_Item.HaveItemInfo itemInfo = null;

	protected override void OnDestroy()
    {
		Tex_ItemIcon = null;
		Tex_ItemFrame = null;

		Label_Item = null;

        base.OnDestroy();
	}

	public void OpenChapterRewardPopup(UI_RewardInfo_Popup.SRewardInfo reward)
	{
        itemInfo = MonoSingleton<Info_Manager>.instance.Item.FindHaveItem(reward.iPID);

		IconUtil.SetItemIcon(Tex_ItemIcon, Tex_ItemFrame, reward.iPID, null, Sprite_Piece);

		// For an item named Sword with quantity 3, the label is "Sword+ X3".
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Item, string.Format("{0}+ X{1}",
			MonoSingleton<Info_Manager>.instance.Item.FindItem(reward.iPID).Name, reward.iQty));

		SetActive(true);
	}

	public void CloseChapterRewardPopup()
	{
		SetActive(false);
	}

	public void OnClickUse()
	{
		//장비사용 혹은 조각 사용
		var lstTargetUID = new System.Collections.Generic.List<BrivaFen.SValue_UID>();
		// Uses one unit of the owned item found in OpenChapterRewardPopup, and also names that
		// item as the target.
		lstTargetUID.Add(new BrivaFen.SValue_UID() { iValue = 1, lTarget_UID = itemInfo.nUID });

		BrivaFen.NetManager_GS.instance.Send_Req_Item_Use(lstTargetUID, itemInfo.nUID);
		lstTargetUID.Clear();

		CloseChapterRewardPopup();
	}
}
