/*
 * A doubly linked list node that holds a data index and a target object. Setting a new index
 * writes this node back into whichever scroll-list component the target carries.
 */
using System;
using UnityEngine;

public class ListItemBase
{
	public ListItemBase Prev;
	public ListItemBase Next;
	public ListItemBase() {
		Prev = Next = null;
	}
}

public class UIListItem : ListItemBase
{
	public int Index;
	public GameObject Target;

	public UIListItem() {
		Index = -1;
		Target = null;
	}

	public void SetIndex(int index) {
		// Skips all work when the index is unchanged, so the target is rebound only on a real
		// change.
		if (Index != index) {
			Index = index;
			if (Target != null) {
				cUIScrollListBase item = Target.GetComponent<cUIScrollListBase>();
				if (item != null) {
					item.ListItem = this;
				} else {
					cUIScrollListDragDrop dragDrop = Target.GetComponent<cUIScrollListDragDrop>();
					dragDrop.ListItem = this;
				}
			}
		}
	}
}


public class cUIScrollListBase : MonoBehaviour
{
	public UIListItem		ListItem;
}

public class cUIScrollListDragDrop : UIDragDropItem
{
	public UIListItem		ListItem;
}
