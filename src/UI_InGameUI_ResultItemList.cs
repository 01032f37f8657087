/*
 * Builds a merged reward item list from the map's drop data at Init, then shows it in a scroll
 * panel on ShowRewardItem. Drops are flattened, entries with a PID of zero or less are skipped,
 * and repeated PIDs are summed into one entry. GetRewardItemList returns this same list instance.
 */
using BrivaFen;
using System.Collections.Generic;
using UnityEngine;

public class UI_InGameUI_ResultItemList : CachingMonoBehaviour, IScrollCellDataLinker
{
	[SerializeField]
	private UIScrollPanel _uiScrollPanel;

	[SerializeField]
	private UILabel _Label_NoItem;

	private List<SReward_Item> listReward_Item = new List<SReward_Item>();

	public void Init()
	{
		SetFixDropItemList();
		_uiScrollPanel.InitScrollPanel(this);
	}

	protected override void OnDestroy()
	{
		_uiScrollPanel = null;
		_Label_NoItem = null;
		Util.ListDeleteAll(listReward_Item);
		listReward_Item = null;
		base.OnDestroy();
	}

	private void SetFixDropItemList()
	{
		// With no drop list, the reward list stays empty.
		List<SDrop_Item> lstDrop_Item = MonoSingleton<Info_Manager>.instance.Map.lstDrop_Item;
		if (lstDrop_Item == null)
		{
			return;
		}
		int count = lstDrop_Item.Count;
		for (int i = 0; i < count; i++)
		{
			SDrop_Item item = lstDrop_Item[i];
			int count2 = item.listReward_Item.Count;
			for (int j = 0; j < count2; j++)
			{
				if (item.listReward_Item[j].iItem_PID > 0)
				{
					// Example: drops A x2, B x1 and A x3 merge into A x5 and B x1, with A keeping
					// its first position.
					bool flag = IsExistRewardItem(item.listReward_Item[j].iItem_PID);
					if (flag)
					{
						InsertRewardItem(item.listReward_Item[j]);
					}
					else
					{
						listReward_Item.Add(item.listReward_Item[j]);
					}
				}
			}
		}
	}

	private bool IsExistRewardItem(int iPID)
	{
		int count = listReward_Item.Count;
		for (int i = 0; i < count; i++)
		{
			if (iPID == listReward_Item[i].iItem_PID)
			{
				return true;
			}
		}
		return false;
	}

	private void InsertRewardItem(SReward_Item insertRewardItem)
	{
		int count = listReward_Item.Count;
		for (int i = 0; i < count; i++)
		{
			if (listReward_Item[i].iItem_PID == insertRewardItem.iItem_PID)
			{
				// The entry is copied out, increased and stored back so that the list holds the
				// new quantity.
				SReward_Item value = listReward_Item[i];
				value.iItem_Qty += insertRewardItem.iItem_Qty;
				listReward_Item[i] = value;
				break;
			}
		}
	}

	public void ShowRewardItem()
	{
		// Entries whose summed quantity is zero or less are removed before display, and the
		// no-item label appears when nothing remains.
		listReward_Item.RemoveAll((SReward_Item item) => item.iItem_Qty <= 0);
		int count = listReward_Item.Count;
		_Label_NoItem.SetActive(count <= 0);
		_uiScrollPanel.SetData(count, -1, false);
	}

	public List<SReward_Item> GetRewardItemList()
	{
		return listReward_Item;
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_InGameUI_ResultItem resultItem = uiCell as UI_InGameUI_ResultItem;
		if (!(null == resultItem))
		{
			Info_Item.Master_Item info = MonoSingleton<Info_Manager>.instance.Item.FindItem(listReward_Item[idxItem].iItem_PID);
			resultItem.Init(info, listReward_Item[idxItem].iItem_Qty);
		}
	}
}
