using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scroll view that fills itself with one item per entry from a prefab, laid out in a line,
/// and hands each item with its index to the callback given to Init.
/// </summary>
public class UIDraggablePanel2 : UIScrollView
{
	public delegate void ItemCallback(UIListItem item, int index);

	/// <summary>
	/// Distance between two items along the scroll direction.
	/// </summary>
	public float ItemSpacing = 100f;

	GameObject _prefab;
	ItemCallback _callback;
	List<UIListItem> _items = new List<UIListItem>();

	public void Init(GameObject prefab, int count, ItemCallback callback)
	{
		RemoveAll();
		_prefab = prefab;
		_callback = callback;
		RefreshItem(count);
	}

	public int GetListCount()
	{
		return _items.Count;
	}

	/// <summary>
	/// Grows or shrinks the list to count items and hands every item to the callback again.
	/// </summary>
	public void RefreshItem(int count)
	{
		while (_items.Count > count)
		{
			UIListItem last = _items[_items.Count - 1];
			_items.RemoveAt(_items.Count - 1);
			if (last.Prev != null)
				last.Prev.Next = null;
			if (last.Target != null)
				Destroy(last.Target);
		}
		while (_items.Count < count)
			_items.Add(createItem(_items.Count));

		for (int i = 0; i < _items.Count; i++)
		{
			_items[i].SetIndex(i);
			if (_callback != null)
				_callback(_items[i], i);
		}
	}

	public void RemoveAll()
	{
		for (int i = 0; i < _items.Count; i++)
		{
			if (_items[i].Target != null)
				Destroy(_items[i].Target);
		}
		_items.Clear();
	}

	UIListItem createItem(int index)
	{
		GameObject go = NGUITools.AddChild(gameObject, _prefab);
		go.SetActive(true);
		// SetIndex hands the item to the cUIScrollListBase (or cUIScrollListDragDrop) on the target.
		if (go.GetComponent<cUIScrollListBase>() == null && go.GetComponent<cUIScrollListDragDrop>() == null)
			go.AddComponent<cUIScrollListBase>();

		if (movement == Movement.Horizontal)
			go.transform.localPosition = new Vector3(ItemSpacing * index, 0f, 0f);
		else
			go.transform.localPosition = new Vector3(0f, -ItemSpacing * index, 0f);

		UIListItem item = new UIListItem();
		item.Target = go;
		if (_items.Count > 0)
		{
			UIListItem prev = _items[_items.Count - 1];
			prev.Next = item;
			item.Prev = prev;
		}
		return item;
	}
}
