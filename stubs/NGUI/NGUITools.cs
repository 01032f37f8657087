// Stand-in for the UI kit (NGUI): NGUITools, hierarchy helpers (add a child, show/hide, find in parents).
using UnityEngine;

public static class NGUITools
{
	// A new empty child of parent, on parent's layer, at the parent's origin.
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		Attach(parent, go);
		return go;
	}

	// A copy of prefab as a child of parent, on parent's layer, at the parent's origin.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		if (prefab == null)
		{
			return AddChild(parent);
		}
		GameObject go = Object.Instantiate(prefab);
		Attach(parent, go);
		return go;
	}

	// As AddChild(parent, prefab), placed at (x, y, z) in the parent.
	public static GameObject AddChild(GameObject parent, GameObject prefab, float x, float y, float z = 0f)
	{
		GameObject go = AddChild(parent, prefab);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static void Attach(GameObject parent, GameObject go)
	{
		if (parent == null)
		{
			return;
		}
		Transform t = go.transform;
		t.SetParent(parent.transform, false);
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	public static void SetActive(GameObject go, bool state)
	{
		SetActive(go, state, true);
	}

	public static void SetActive(GameObject go, bool state, bool compatibilityMode)
	{
		if (go != null)
		{
			go.SetActive(state);
		}
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	public static bool GetActive(Behaviour mb)
	{
		return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
	}

	// The first T on go or on one of its parents.
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null)
		{
			return null;
		}
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null)
			{
				return comp;
			}
		}
		return null;
	}

	// Widgets find their panel again after a move; nothing is drawn here, so nothing to do.
	public static void MarkParentAsChanged(GameObject go)
	{
	}
}
