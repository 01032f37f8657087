// Stand-in for the UI kit (NGUI): UIGrid, lays its active children out in cells, by name or in child order.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine;
	public bool sorted;
	public bool hideInactive = true;
	public bool repositionNow;

	protected void Start()
	{
		Reposition();
	}

	protected void Update()
	{
		if (repositionNow)
		{
			Reposition();
		}
	}

	public List<Transform> GetChildList()
	{
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf)
			{
				children.Add(t);
			}
		}
		if (sorted)
		{
			// Names are sorted in ordinal order here, while NGUI's UIGrid sorts them with
			// string.Compare, which follows the current culture.
			children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		}
		return children;
	}

	public void Reposition()
	{
		repositionNow = false;
		int x = 0;
		int y = 0;
		foreach (Transform t in GetChildList())
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				y++;
			}
		}
	}
}
