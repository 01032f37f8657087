/*
 * One item slot in an enhance preview row. It looks up the item's master data for a PID and
 * decides whether the card can equip the item now or needs more level. It draws the icon, shows
 * the alarm only when the item can be equipped, and forwards clicks to the card info panel. A PID
 * with no master data resets the slot to empty.
 */
using UnityEngine;

public class UI_Unit_EquipPreviewItem : CachingMonoBehaviour
{
	[SerializeField]
	private UITexture _texItem;
	[SerializeField]
	private UITexture _texFrame;
	[SerializeField]
	private BoxCollider _boxCol;
	[SerializeField]
	private GameObject _goAlarm;
	[SerializeField] UILabel	Label_PID;

	UI_Unit_CardInfo	_uiUnitCard;
	int					_slotIndex;
	int					_itemPID;
	Info_Item.Master_Item	_itemData;
	PlayerSlotArtifactInfo.EEQUIP_STATE		_eEquipState = PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN;

	public int slotIndex { get { return _slotIndex; } }
	public int itemPID { get { return _itemPID; } }
	public PlayerSlotArtifactInfo.EEQUIP_STATE equipState { get { return _eEquipState; } }

	private void Awake()
	{
		// The PID label starts hidden for every slot.
		Label_PID.cachedGameObject.SetActive( false );
	}

	protected override void OnDestroy()
	{
		_texItem = null;
		_texFrame = null;
		_boxCol = null;
		_goAlarm = null;
		Label_PID = null;
		_itemData = null;
		
		base.OnDestroy();
	}


	public void SetItemIcon(UI_Unit_CardInfo uiUnitCard, int idxSlot, int iPID, int iCardLevel)
	{
		_uiUnitCard = uiUnitCard;
		_slotIndex = idxSlot;
		_itemPID = iPID;

		Info_Item.Master_Item masterItem;
		if (Info_Manager.instance.Item.TryGetItem(_itemPID, out masterItem))
		{
			_itemData = masterItem;

			bool bCanEquip = uiUnitCard.CheckCanEquipItem(_itemData, true);
			// The slot stays clickable in both states; only the alarm depends on whether the item
			// can be equipped now.
			_eEquipState = bCanEquip ? PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE : PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE_BUT_LEVEL;

			setEnableClick(true);
			setAlarmActive(bCanEquip);
			IconUtil.SetItemIcon(_texItem, _texFrame, _itemData, null);
		}
		else
		{
			SetAsEmptySlot();
		}
	}

	public void SetAsEmptySlot()
	{
		_uiUnitCard = null;
		// An empty slot has index -1, PID 0 and no card. With its collider off and _uiUnitCard
		// null, OnClickItemSlot does nothing for it.
		_slotIndex = -1;
		_itemPID = 0;
		_itemData = null;
		_eEquipState = PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN;

		setEnableClick(false);
		setAlarmActive(false);

		// The textures are null-checked, because a slot component added at runtime has no
		// serialized references.
		if (_texItem != null) _texItem.mainTexture = null;
		if (_texFrame != null) _texFrame.mainTexture = null;
	}

	private void setEnableClick(bool bEnable)
	{
		if (_boxCol != null)
		{
			_boxCol.enabled = bEnable;
		}
	}

	private void setAlarmActive(bool bActive)
	{
		if (_goAlarm != null) _goAlarm.SetActive(bActive);
	}

	public void OnClickItemSlot()
	{
		if (_uiUnitCard != null)
		{
			_uiUnitCard.OnClickEquipPreviewItemSlot(this);
		}
	}
}
