/*
 * Builds a list of equipment slot components through FlexibleList2D.Create and fills them with a
 * character's six enhance-recipe items and their equip states. SetEuqipItemList works out several
 * results in one pass: whether every slot is equipped, whether an auto-equip button should show,
 * and which recipe items can be combined. The same pass records the first equipped slot of UNIQUE
 * or higher rarity in a static field that other code can read. Other methods look up slots by
 * sibling index and run the put-on and absorb effects, the latter one slot per frame from a
 * coroutine. Init must run before SetEuqipItemList, because the list is filled by Create's
 * callback.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class UI_Unit_BaseInfo_EquipSlotList : FlexibleList2D
{
	/// <summary>
	/// Static, so all instances share it. It is reset to null at each SetEuqipItemList call and
	/// stays null if no equipped UNIQUE-or-better slot is found.
	/// </summary>
	private static GameObject gEnhanceAbleItemSlot = null;
	public static GameObject EnhanceAbleItemSlot { get { return UI_Unit_BaseInfo_EquipSlotList.gEnhanceAbleItemSlot; } }

	private Shader _grayShader;
	private UI_Unit_BaseInfo _uiUnitBaseInfo;
	private List<UI_Unit_BaseInfo_EquipSlot> _lstEquipSlot = new List<UI_Unit_BaseInfo_EquipSlot>();

	public void Init(UI_Unit_BaseInfo uiBaseInfo)
	{
		// The gray shader is looked up once here and passed to every SetItem call. Shader.Find
		// returns null if the shader is not in the build.
		_grayShader = Shader.Find("SR/Transparent Gray");
		_uiUnitBaseInfo = uiBaseInfo;

		// 리스트 생성
		Create(onCreateSlot);
	}

	/// <summary>
	/// Create calls this for each spawned slot. List order follows the call order, and
	/// SetEuqipItemList indexes the list by recipe position 0–5.
	/// </summary>
	void onCreateSlot(int idxSlot, GameObject goSlot)
	{
		UI_Unit_BaseInfo_EquipSlot uiEquipSlot = goSlot.GetComponent<UI_Unit_BaseInfo_EquipSlot>();
		uiEquipSlot.Init(_uiUnitBaseInfo, idxSlot);

		_lstEquipSlot.Add(uiEquipSlot);
	}

	protected override void OnDestroy()
	{
		_grayShader = null;
		_uiUnitBaseInfo = null;
		_lstEquipSlot.Clear();
		_lstEquipSlot = null;

		base.OnDestroy();
	}

	/// <summary>
	/// Returns true only if all six recipe slots are EQUIP_ON; with no recipe every slot is blanked
	/// and true is returned. Use-item bookkeeping is cleared first, so the Add_UseItem calls below
	/// accumulate only over this pass.
	/// </summary>
	public bool SetEuqipItemList(UI_Unit_CardInfoData cardDataRef, out bool bShowAutoEquipButton, out List<int> lst_CombineReceipe)
	{
		gEnhanceAbleItemSlot = null;
		bool bEquipState = true;
		bShowAutoEquipButton = false;
		lst_CombineReceipe = new List<int>();
		Info_Manager.instance.Item.Clear_UseItemInfo();

		int itemPID;
		PlayerMyCharInfo myCharInfo = cardDataRef.myCharInfo;
		Info_Card_Reference.Enhance_Source enhanceRecipe = myCharInfo.enhaceRecipe;

		if (enhanceRecipe != null)
		{
			// Indexes the list 0–5 directly, so a list with fewer than six slots throws
			// ArgumentOutOfRangeException.
			for (int i = 0; i < 6; i++)
			{
				itemPID = enhanceRecipe[i];

				PlayerSlotArtifactInfo.EEQUIP_STATE equipState = myCharInfo.GetEquipState(i, true);
				_lstEquipSlot[i].SetItem(itemPID, equipState, myCharInfo.GetEnhancePoint(i) , _grayShader);

				if (equipState != PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON)
				{
					bEquipState = false;

					if (equipState == PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE ||
						equipState == PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE)
					{
						bShowAutoEquipButton = true;

						if (equipState == PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE)
						{
							// 사용 아이템이면 장착 가능한 아이템 갯수 추가
							if (Info_Manager.instance.Item.Check_UseItem(itemPID, 1))
							{
								// One unit is added only after Check_UseItem accepts one unit.
								// Because counts were cleared above, repeated PIDs across the six
								// slots add up.
								Info_Manager.instance.Item.Add_UseItem(itemPID, 1);
							}
							// 조합 아이템이라면 조합정보 추가
							else if (Info_Manager.instance.Item.IsArtefactRecipeFuse(itemPID))
							{
								bool bCombineAble = Check_CombineAble(itemPID);
								if (bCombineAble)
								{
									Info_Manager.instance.Item.Add_RecipeCombineList(itemPID, ref lst_CombineReceipe);
								}
							}
						}
						// 강화성공확률 100% 된 화살표, 보석을 보유하여서 조합 가능한 상태 
						else if (equipState == PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE)
						{
							bool bCombineAble = Check_CombineAble(itemPID);
							if (bCombineAble)
							{
								Info_Manager.instance.Item.Add_RecipeCombineList(itemPID, ref lst_CombineReceipe);
							}
						}
					}
				}
				else if (UI_Unit_BaseInfo_EquipSlotList.gEnhanceAbleItemSlot == null)
				{
					// Reached only for EQUIP_ON slots while nothing is recorded yet, so the first
					// qualifying slot in index order wins.
					Info_Item.Master_Item itemData = null;
					if (Info_Manager.instance.Item.TryGetItem(itemPID, out itemData) && itemData.ItemRarityType >= Info_Item.ERARITY_TYPE.UNIQUE)
					{
						gEnhanceAbleItemSlot = _lstEquipSlot[i].gameObject;
					}
				}
			}
		}
		else
		{
			foreach (UI_Unit_BaseInfo_EquipSlot equipSlot in _lstEquipSlot)
			{
				equipSlot.SetItem(0, PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN, 0, _grayShader);
			}
		}

		return bEquipState;
	}

	/// <summary>
	/// Returns true only when Check_UseItem rejects one unit as a use item and
	/// IsCombineAble_Overlap accepts the PID. Items that count as usable therefore never enter the
	/// combine list.
	/// </summary>
	private bool Check_CombineAble(int iItemPID)
	{
		if (Info_Manager.instance.Item.Check_UseItem(iItemPID, 1) == false)
		{
			bool bCombineAble = Info_Manager.instance.Item.IsCombineAble_Overlap(iItemPID);
			return bCombineAble;
		}
		return false;
	}

	/// <summary>
	/// Reads the states stored by the last SetItem calls; an empty list yields true.
	/// </summary>
	public bool CheckAllEquipOn()
	{
		bool bResult = true;
		foreach (UI_Unit_BaseInfo_EquipSlot equipSlot in _lstEquipSlot)
		{
			if (equipSlot.CheckEquipOn() == false)
			{
				bResult = false;
				break;
			}
		}

		return bResult;
	}

	public void PlayPutOnEffect(int idxSlot)
	{
		// Indexes at or above Count are ignored, while a negative index still throws.
		if (idxSlot < _lstEquipSlot.Count)
		{
			_lstEquipSlot[idxSlot].PlayPutOnEffect();
		}
	}

	public void HidePutOnEffect()
	{
		foreach (UI_Unit_BaseInfo_EquipSlot equipSlot in _lstEquipSlot)
		{
			equipSlot.HidePutOnEffect();
		}
	}

	/// <summary>
	/// Returns the slot's sibling index in the hierarchy, not its list position, or -1 when no slot
	/// is EQUIP_ENABLE.
	/// </summary>
	public int FindEquipEnableSlotIndex()
	{
		foreach (UI_Unit_BaseInfo_EquipSlot equipSlot in _lstEquipSlot)
		{
			if (equipSlot.GetEquipStage() == PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE)
			{
				return equipSlot.transform.GetSiblingIndex();
			}
		}
		return -1;
	}

	public int FindItemEnhanceSlotIndex()
	{
		foreach (UI_Unit_BaseInfo_EquipSlot equipSlot in _lstEquipSlot)
		{
			if (equipSlot.IsEquipItemEnhance())
			{
				return equipSlot.transform.GetSiblingIndex();
			}
		}
		return -1;
	}

	/// <summary>
	/// Textures are copied into every absorb copy before the coroutine starts playing them.
	/// </summary>
	public void SetEnhanceEffect()
	{
		foreach (UI_Unit_BaseInfo_EquipSlot equipSlot in _lstEquipSlot)
		{
			equipSlot.SetReadyAbsorbEfx();
		}
		StartCoroutine(co_PlayAbsorbEfx());
	}

	private IEnumerator co_PlayAbsorbEfx()
	{
		// Waits one frame before the first slot and one frame between slots, so six slots start
		// over six frames, on top of each tween's own per-index delay.
		yield return null;
		var itr = _lstEquipSlot.GetEnumerator();
		while (itr.MoveNext())
		{
			itr.Current.PlayAbsorbEfx();
			yield return null;
		}
	}
}
