/*
 * Shows which enhance items a card will need at the next enhance levels. The first call to
 * OpenPreviewPopup builds one row per cell of _uiList. Each call then looks up the enhance recipe
 * and passes every row the same card, level and recipe, with a rising enhance level.
 */
using UnityEngine;
using static Info_Card_Reference;
using static Info_Item;
using System.Collections.Generic;

public class UI_Unit_EquipPreview : UnitPopupBase
{
	[SerializeField]
	private FlexibleList2D _uiList;

	private List<UI_Unit_EquipPreviewList> _lstEquipList;

	private void Init()
	{
		if (_uiList != null)
		{
			_lstEquipList = new List<UI_Unit_EquipPreviewList>();

			_uiList.Create(new FlexibleList.FuncOnCreate(onCreateEquipList));
		}
	}

	private void onCreateEquipList(int idxSlot, GameObject goCell)
	{
		UI_Unit_EquipPreviewList uiList = goCell.GetComponent<UI_Unit_EquipPreviewList>();
		if (uiList == null) uiList = goCell.AddComponent<UI_Unit_EquipPreviewList>();
		uiList.Init();


		_lstEquipList.Add(uiList);
	}


	protected override void OnDestroy()
	{
		_uiList = null;

		Util.ListDeleteAll(_lstEquipList);
		_lstEquipList = null;

		base.OnDestroy();
	}


	public void OpenPreviewPopup(UI_Unit_CardInfo uiUnitCard, int iRecipePID, int iCardLevel, byte byEnhance)
	{
		OpenEvent();

		if (_lstEquipList == null)
		{
			Init();
		}

		if (_lstEquipList != null)
		{
			Master_Enhance_Recipe recipe = null;
			Info_Manager.instance.Card_Reference.TryGetEnhanceRecipe(iRecipePID, out recipe);

			foreach (UI_Unit_EquipPreviewList list in _lstEquipList)
			{
				// The pre-increment raises byEnhance once per row, so each row shows the next
				// level. With byEnhance 3 and three rows, the rows receive levels 4, 5 and 6.
				list.SetData(uiUnitCard, iCardLevel, recipe, ++byEnhance);
			}
		}
	}


	protected override void CloseEvent()
	{
		base.CloseEvent();
	}
}
