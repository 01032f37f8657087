/*
 * Scroll cell for one reward item. Init stores the item and quantity, and SetData draws the icon,
 * frame, quantity and need-item check, plus an alarm shown when any card can equip the item.
 * Pressing the cell opens the item info popup with the owned quantity, and releasing it closes the
 * popup.
 */
using UnityEngine;

public class UI_InGameUI_ResultItem : UIScrollCell
{
	[SerializeField]
	private UITexture Tex_Item;

	[SerializeField]
	private UITexture Tex_Frame;

	[SerializeField]
	private UISprite Sprite_Type;

	[SerializeField]
	private UILabel Label_Qty;

	[SerializeField]
	private UI_NeedItemCheck script_NeedItemCheck;

	[SerializeField]
	private UI_Alarm script_Alarm;

	private Info_Item.Master_Item _itemInfo;

	private int _itemQty;

	public void Init(Info_Item.Master_Item info, int iQty)
	{
		_itemInfo = info;
		_itemQty = iQty;
		Tex_Item.SetActive(true);
		Tex_Frame.SetActive(true);
		Label_Qty.SetActive(true);
		script_Alarm.InitAlarm();
		SetData();
	}

	protected override void OnDestroy()
	{
		Tex_Item = null;
		Tex_Frame = null;
		Sprite_Type = null;
		Label_Qty = null;
		base.OnDestroy();
	}

	private void SetData()
	{
		script_NeedItemCheck.CheckNeedItem(_itemInfo.PID, _itemQty);
		IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _itemInfo, null, Sprite_Type);
		script_Alarm.SetAlarmPrefab(40f, 35f, CanEquipItem());
		script_Alarm.SetAlarmDepth(9);
		Label_Qty.text = _itemQty.ToString();
	}

	private bool CanEquipItem()
	{
		return MonoSingleton<Info_Manager>.instance.Card.IsAnyCardCanEquipItem(_itemInfo, false, false);
	}

	protected override void onPressed(bool bPressed, bool bCancelByDrag)
	{
		// A press or release cancelled by dragging is ignored.
		if (!bCancelByDrag)
		{
			UI_ItemInfoPopup popup_ItemInfo = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
			if (bPressed)
			{
				int haveQty = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(_itemInfo.PID);
				popup_ItemInfo.SetItemInfo(_itemInfo, haveQty, true);
				// The popup is placed at the cell's world position, offset by 150 on y.
				popup_ItemInfo.SetPosition_World(cachingTR.position, new Vector3(0f, 150f));
			}
			else
			{
				popup_ItemInfo.ClosePopup();
			}
		}
	}
}
