/*
 * Shows the arena battle history in a scroll panel that calls SetCellData for each visible cell.
 * The records come from a reversed copy of the list passed to SetRecordList.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Arena_BattleRecord : CachingMonoBehaviour, IScrollCellDataLinker
{
	[SerializeField]
	UIScrollPanel	scroll_Record;

	private	List<BrivaFen.TARENA_RECORD>	mlstRecord;

	void InitObject()
	{
		if(scroll_Record.isInitialized == false)
		{
			scroll_Record.InitScrollPanel(this);
		}
	}

	protected override void OnDestroy()
	{
		scroll_Record = null;

		base.OnDestroy();
	}

	public void							SetRecordList(List<BrivaFen.TARENA_RECORD> listRecord)
	{
		InitObject();

		// Copies before reversing so the caller's list keeps its order; the last record given
		// appears first.
		mlstRecord = new List<BrivaFen.TARENA_RECORD>(listRecord);
		mlstRecord.Reverse();

		SetActive(true);

		scroll_Record.SetData(mlstRecord.Count, -1);
	}

	public void							CloseThisPopup()
	{
		scroll_Record.OnClosePanel();
		SetActive(false);
	}

	public void							SetCellData(UIScrollCell uiCell, int idxItem)
	{
		var cell = uiCell as UI_Arena_BattleRecordItem;
		
		if(cell != null)
		{
			if(mlstRecord.Count > idxItem)
				cell.SetRecord(mlstRecord[idxItem]);
		}
	}
}
