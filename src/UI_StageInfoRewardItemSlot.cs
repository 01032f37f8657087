/*
 * Reward item icon slot. SetData stores an item PID and shows the icon only when the PID is
 * positive and found in the item table. Press and release show and hide the shared item info popup
 * at the slot's world position.
 */
using UnityEngine;

public class UI_StageInfoRewardItemSlot : CachingMonoBehaviour 
{
	[SerializeField]
	private UITexture Tex_Item;
	[SerializeField]
	private UITexture Tex_Frame;
	[SerializeField]
	private UISprite Sprite_Type;
	[SerializeField]
	private UILabel Label_PID;
	
	/// <summary>
	/// Last PID passed to SetData; OnItemSlotPress shows info for this value.
	/// </summary>
	int _iItemPID = 0;

	void Awake()
	{
		Label_PID.SetActive(false);
	}

	protected override void OnDestroy()
	{
		Tex_Item = null;
		Tex_Frame = null;
		Sprite_Type = null;
		Label_PID = null;
		
		base.OnDestroy();
	}
	
	public void SetData(int pid)
	{
		this._iItemPID = pid;

		if (_iItemPID > 0)
		{
			Info_Item.Master_Item item;
			if(MonoSingleton<Info_Manager>.instance.Item.TryGetItem(_iItemPID, out item))
			{
				SetActive(true);
				IconUtil.SetItemIcon(Tex_Item, Tex_Frame, item, null, Sprite_Type);
			}
			else
			{
				SetActive(false);
			}
		}
		else
		{
			SetActive(false);
		}

	}

	public void OnItemSlotPress()
	{
		UI_ItemInfoPopup itemInfoPopup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		itemInfoPopup.SetItemInfo(_iItemPID);
		itemInfoPopup.SetPosition_World(cachingTR.position, new Vector3(200, 150));
	}

	public void OnItemSlotRelease()
	{
		UI_ItemInfoPopup itemInfoPopup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		// Closes the popup only if it is currently active.
		if (itemInfoPopup.activeSelf == true)
		{
			itemInfoPopup.ClosePopup();
		}
	}

}
