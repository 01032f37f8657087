// Stand-in for the UI kit (NGUI): UIDragDropItem, an item that can be dragged (no dragging happens).
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
	public bool cloneOnDrag;
}
