/*
 * Gathers reward entries built from items and cards into one ordered list. Entries whose IsCard is
 * true also go into a separate queue, and a gold total is kept apart from both. The list-based
 * Create overloads return null when there is nothing to add, while the single-card overload always
 * builds a pack. AddData keeps the list and the queue in step, and PeekCardQueue hands the queue
 * away.
 */
using BrivaFen;
using System.Collections.Generic;
using UnityEngine;

public class RewardItemDataPack
{
	private int					_iGold = 0;
	private List<RewardItemData> _lstRewardItem = new List<RewardItemData>();
	private Queue<RewardItemData> _queCard = new Queue<RewardItemData>();
			
	public RewardItemDataPack()
	{
	}

	private RewardItemDataPack( List<SItem> lstItem, Queue<int> queRealDeltaQty, List<SCard> lstCard )
	{
		if (lstItem != null)
		{
			var iter = lstItem.GetEnumerator(); ;

			while (iter.MoveNext())
			{
				// Real quantities are used one per item, in list order. Once the queue is null or
				// empty, -1 is passed, and RewardItemData replaces it with the item's own delta.
				int iRealDeltaQty = (queRealDeltaQty == null || queRealDeltaQty.Count == 0) ? -1 : queRealDeltaQty.Dequeue();
				AddData(new RewardItemData(iter.Current, iRealDeltaQty));
			}
		}

		if (lstCard != null)
		{
			var iter = lstCard.GetEnumerator(); ;

			while (iter.MoveNext())
				AddData(new RewardItemData(iter.Current));
		}
	}

	private RewardItemDataPack(List<PlayerMyCharInfo> lstCard)
	{
		var iter = lstCard.GetEnumerator();

		while (iter.MoveNext())
			AddData(new RewardItemData(iter.Current));
	}
	
	private RewardItemDataPack(PlayerMyCharInfo sCardInfo)
	{
		AddData(new RewardItemData(sCardInfo));
	}

	public static RewardItemDataPack Create(List<SItem> lstItem, Queue<int> queRealDeltaQty, List<SCard> lstCard)
	{
		RewardItemDataPack retPack = null;
		int iItemCnt = (lstItem == null) ? 0 : lstItem.Count;
		int iCardCnt = (lstCard == null) ? 0 : lstCard.Count;
		// Null and empty lists both count as zero, so a null item list with a null or empty card
		// list yields a null pack.
		if (iItemCnt + iCardCnt > 0)
		{
			retPack = new RewardItemDataPack(lstItem, queRealDeltaQty, lstCard);
		}
		return retPack;
	}
	public static RewardItemDataPack Create(List<SItem> lstItem, Queue<int> queRealDeltaQty)
	{
		return Create(lstItem, queRealDeltaQty, null);
	}
	public static RewardItemDataPack Create(List<SCard> lstCard)
	{
		return Create(null, null, lstCard);
	}

  public static RewardItemDataPack Create(List<PlayerMyCharInfo> lstCard)
  {
    RewardItemDataPack retPack = null;
    if (lstCard.Count > 0)
      retPack = new RewardItemDataPack(lstCard);
    return retPack;
  }

	public static RewardItemDataPack Create(PlayerMyCharInfo sCardInfo)
	{
		return new RewardItemDataPack(sCardInfo);
	}

	public int Gold				{ get { return _iGold; } }
	public int Count			{ get { return _lstRewardItem.Count; } }
	public bool IsCardQueEmpty	{ get { return _queCard.Count == 0; } }
	public RewardItemData this[int index]
	{
		get { return index < Count ? _lstRewardItem[index] : null; }
	}


	public void AddData(RewardItemData data)
	{
		_lstRewardItem.Add(data);

		// IsCard is false only for a positive delta without the card flag. Both card constructors
		// set a delta of 0, so their entries are always queued.
		if (data.IsCard)
			_queCard.Enqueue(data);
	}

	public void AddGold(int iAddGold)
	{
		_iGold += iAddGold;
	}

	public void Release()
	{
		_lstRewardItem.Clear();
		_lstRewardItem = null;
		_queCard.Clear();
		_queCard = null;
	}

	/// <summary>
	/// Hands over the current queue and replaces it with an empty one. IsCardQueEmpty then turns
	/// true, while the list still holds every entry.
	/// </summary>
	public void PeekCardQueue(out Queue<RewardItemData> que)
	{
		que = _queCard;
		_queCard = new Queue<RewardItemData>();
	}
}
