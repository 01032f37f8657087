/*
 * A tab listing the stages where a card's summon stone appears, acting as the data linker for a
 * recycled scroll panel. OpenStoneTab keeps the card's stage id list and initializes the panel
 * once with itself as linker. It then sets the item count, and SetCellData fills each cell by
 * index.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Unit_StoneTab : CachingMonoBehaviour, IScrollCellDataLinker
{
	[SerializeField] private UIScrollPanel _uiAppearList = null;

	private int _iSummonStone_PID;
	private List<int> _lstAppearStagePIDRef = new List<int>();

	protected override void OnDestroy()
	{
		_uiAppearList = null;
		_lstAppearStagePIDRef = null;
		base.OnDestroy();
	}

	public void OpenStoneTab(UI_Unit_CardInfoData data)
	{
		SetActive(true);

		_iSummonStone_PID = data.iSummonStone_PID;
		// Only the list reference is kept, so cells read the card data's own list.
		_lstAppearStagePIDRef = data.lstStoneAppearStagePID;

		if (_uiAppearList != null)
		{
			if (false == _uiAppearList.isInitialized)
			{
				_uiAppearList.InitScrollPanel(this);
			}

			_uiAppearList.SetData(_lstAppearStagePIDRef.Count);
		}
	}

	public void CloseStoenTab()
	{
		SetActive(false);
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Unit_StoneAppear uiCellElem = uiCell as UI_Unit_StoneAppear;
		if (uiCellElem == null)
		{
			return;
		}

		// Out-of-range indices leave the cell as it was.
		if (idxItem >= 0 && idxItem < _lstAppearStagePIDRef.Count)
		{
			uiCellElem.SetStoneAppear(_lstAppearStagePIDRef[idxItem], _iSummonStone_PID);
		}
	}
}
