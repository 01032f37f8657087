/*
 * One preview row for a single enhance level. Init fills _lstItemSlot with a slot component for
 * each cell of the inner list. SetData takes the recipe entry for the given level and hides the
 * row when there is no entry. Otherwise it shows the level label, fills slots with the entry's
 * item PIDs and empties the slots left over.
 */
using UnityEngine;
using static Info_Card_Reference;
using System.Collections.Generic;

public class UI_Unit_EquipPreviewList : CachingMonoBehaviour
{
	[SerializeField]
	private UILabel _lblEnhance;
	[SerializeField]
	private FlexibleList2D _uiItemList;

	private List<UI_Unit_EquipPreviewItem> _lstItemSlot = new List<UI_Unit_EquipPreviewItem>();

	protected override void OnDestroy()
	{
		_lblEnhance = null;
		_uiItemList = null;

		if (_lstItemSlot != null)
		{
			_lstItemSlot.Clear();
			_lstItemSlot = null;
		}

		base.OnDestroy();
	}


	public void Init()
	{
		if (_uiItemList != null)
		{
			_uiItemList.Create(new FlexibleList.FuncOnCreate(onCreateItemSlot));
		}
	}

	private void onCreateItemSlot(int idxSlot, GameObject goCell)
	{
		UI_Unit_EquipPreviewItem uiItem = goCell.GetComponent<UI_Unit_EquipPreviewItem>();
		if (uiItem == null) uiItem = goCell.AddComponent<UI_Unit_EquipPreviewItem>();

		_lstItemSlot.Add(uiItem);
	}


	public void SetData(UI_Unit_CardInfo uiUnitCard, int iCardLevel, Master_Enhance_Recipe cRecipe, byte byEnhance)
	{
		// A null entry means the recipe has nothing for this level, so the whole row is hidden
		// instead of showing empty slots.
		Enhance_Source sourceData = cRecipe[byEnhance];
		if (sourceData == null)
		{
			SetActive(false);
			return;
		}

		SetActive(true);

		if (_lblEnhance != null)
		{
			IconUtil.SetCardEnhanceLabel(_lblEnhance, byEnhance);
		}


		if (_lstItemSlot != null)
		{
			int maxCount = _lstItemSlot.Count;
			// The slot count caps the filled slots. With 2 PIDs and 4 slots, slots 0–1 get items
			// and slots 2–3 are emptied. With 6 PIDs and 4 slots, the last two PIDs are not shown.
			int count = Mathf.Min(sourceData.Length, maxCount);
			for (int i = 0; i < count; ++i)
			{
				_lstItemSlot[i].SetItemIcon(uiUnitCard, i, sourceData[i], iCardLevel);
			}

			for (int i = count; i < maxCount; ++i)
			{
				_lstItemSlot[i].SetAsEmptySlot();
			}
		}
	}
}
