using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The game's shared helpers: clearing lists and dictionaries, number texts, child lookups, the UI
/// camera's input switches, save paths and a few render helpers.
/// </summary>
public static class Util
{
	#region List / Dictionary
	/// <summary>
	/// Empties the list; the caller keeps the (now empty) list. A null list is ignored.
	/// </summary>
	public static void ListDeleteAll<T>(List<T> list)
	{
		if (list != null)
			list.Clear();
	}

	/// <summary>
	/// Empties the list and drops it: the caller's field is null afterwards.
	/// </summary>
	public static void ListDeleteAll<T>(ref List<T> list)
	{
		if (list != null)
		{
			list.Clear();
			list = null;
		}
	}

	/// <summary>
	/// Empties the dictionary and drops it: the caller's field is null afterwards.
	/// </summary>
	public static void DicDeleteAll<TKey, TValue>(ref Dictionary<TKey, TValue> dic)
	{
		if (dic != null)
		{
			dic.Clear();
			dic = null;
		}
	}

	public static void DicDeleteAllToKeyByte<TValue>(Dictionary<byte, TValue> dic)
	{
		if (dic != null)
			dic.Clear();
	}

	/// <summary>
	/// For list values: each list is emptied, then the dictionary.
	/// </summary>
	public static void DicDeleteAllToKeyByte<TValue>(Dictionary<byte, List<TValue>> dic)
	{
		if (dic == null)
			return;

		foreach (KeyValuePair<byte, List<TValue>> pair in dic)
		{
			if (pair.Value != null)
				pair.Value.Clear();
		}
		dic.Clear();
	}

	public static void DicDeleteAllToKeyInt<TValue>(Dictionary<int, TValue> dic)
	{
		if (dic != null)
			dic.Clear();
	}

	/// <summary>
	/// With bDeleteValue, a value that is a component or GameObject has its GameObject destroyed
	/// before the dictionary is emptied.
	/// </summary>
	public static void DicDeleteAllToKeyInt<TValue>(Dictionary<int, TValue> dic, bool bDeleteValue)
	{
		if (dic == null)
			return;

		if (bDeleteValue)
		{
			foreach (KeyValuePair<int, TValue> pair in dic)
			{
				object value = pair.Value;
				Component comp = value as Component;
				if (comp != null)
				{
					UnityEngine.Object.Destroy(comp.gameObject);
					continue;
				}
				GameObject go = value as GameObject;
				if (go != null)
					UnityEngine.Object.Destroy(go);
			}
		}
		dic.Clear();
	}

	/// <summary>
	/// With bClearList each list held as a value is emptied too (pass false when the lists were
	/// already emptied by the caller).
	/// </summary>
	public static void DicDeleteAllToKeyIntList<TValue>(Dictionary<int, List<TValue>> dic, bool bClearList)
	{
		if (dic == null)
			return;

		if (bClearList)
		{
			foreach (KeyValuePair<int, List<TValue>> pair in dic)
			{
				if (pair.Value != null)
					pair.Value.Clear();
			}
		}
		dic.Clear();
	}

	public static void DicDeleteAllToKeyLong<TValue>(Dictionary<long, TValue> dic)
	{
		if (dic != null)
			dic.Clear();
	}

	public static void DicDeleteAllToKeyChar<TValue>(Dictionary<Char, TValue> dic)
	{
		if (dic != null)
			dic.Clear();
	}
	#endregion

	#region Number text
	/// <summary>
	/// 12000 gives "12,000"; a negative number keeps its minus sign, -1234 gives "-1,234".
	/// </summary>
	public static string ConvNumberToStringWithComma(long value)
	{
		return value.ToString("#,##0", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A positive number gets a plus sign: 1234 gives "+1,234", -1234 gives "-1,234", 0 gives "0".
	/// </summary>
	public static string ConvNumberToStringWithSignAndComma(long value)
	{
		string str = ConvNumberToStringWithComma(value);
		return value > 0 ? "+" + str : str;
	}

	/// <summary>
	/// Shows an amount of money on the label with thousands separators.
	/// </summary>
	public static void SetLabelTextAsSortOfMoney(UILabel label, long value)
	{
		if (label == null)
			return;
		label.text = ConvNumberToStringWithComma(value);
	}

	/// <summary>
	/// 512 gives "512 B", 1536 gives "1.5 KB", 1572864 gives "1.5 MB".
	/// </summary>
	public static string ConvertByteToSize(long byteSize)
	{
		string[] units = { "B", "KB", "MB", "GB", "TB" };
		double size = byteSize;
		int unit = 0;
		while (size >= 1024.0 && unit < units.Length - 1)
		{
			size /= 1024.0;
			++unit;
		}
		return string.Format(CultureInfo.InvariantCulture, "{0:0.#} {1}", size, units[unit]);
	}
	#endregion

	#region Hierarchy
	/// <summary>
	/// Finds the descendant of trParent with this name (a direct path first, then the whole
	/// subtree, depth first) and returns its component T, or null.
	/// </summary>
	public static T FindChildComponent<T>(Transform trParent, string name) where T : Component
	{
		Transform tr = FindChild(trParent, name);
		return tr == null ? null : tr.GetComponent<T>();
	}

	public static GameObject FindChildGameObject(Transform trParent, string name)
	{
		Transform tr = FindChild(trParent, name);
		return tr == null ? null : tr.gameObject;
	}

	public static T FindComponent<T>(Transform tr) where T : Component
	{
		return tr == null ? null : tr.GetComponent<T>();
	}

	/// <summary>
	/// Depth-first search of the children of trRoot (not trRoot itself) for the first one named
	/// name.
	/// </summary>
	public static Transform FindTransformRecursively(Transform trRoot, string name)
	{
		if (trRoot == null)
			return null;

		int count = trRoot.childCount;
		for (int i = 0; i < count; ++i)
		{
			Transform child = trRoot.GetChild(i);
			if (child.name == name)
				return child;

			Transform found = FindTransformRecursively(child, name);
			if (found != null)
				return found;
		}
		return null;
	}

	static Transform FindChild(Transform trParent, string name)
	{
		if (trParent == null)
			return null;

		Transform tr = trParent.Find(name);
		if (tr == null)
			tr = FindTransformRecursively(trParent, name);
		return tr;
	}

	/// <summary>
	/// Re-applies the current language to every UILocalization at or under tr.
	/// </summary>
	public static void ChangeLabelRecursively(Transform tr)
	{
		if (tr == null)
			return;

		UILocalization localization = tr.GetComponent<UILocalization>();
		if (localization != null)
			localization.Setlanguage();

		int count = tr.childCount;
		for (int i = 0; i < count; ++i)
			ChangeLabelRecursively(tr.GetChild(i));
	}

	/// <summary>
	/// tr's position in the local space of trUiMgr.
	/// </summary>
	public static Vector3 CalcPosUI(Transform trUiMgr, Transform tr)
	{
		return trUiMgr.InverseTransformPoint(tr.position);
	}

	/// <summary>
	/// Raises the depth and sorting order of every panel under go by those of rootPanel, so the
	/// child panels draw over their new parent in the same order as before.
	/// </summary>
	public static void AdjustPanelDepthAndSortOrderBaseOnRootPanel(GameObject go, UIPanel rootPanel)
	{
		if (go == null || rootPanel == null)
			return;

		UIPanel[] panels = go.GetComponentsInChildren<UIPanel>(true);
		for (int i = 0; i < panels.Length; ++i)
		{
			if (panels[i] == rootPanel)
				continue;
			panels[i].depth += rootPanel.depth;
			panels[i].sortingOrder += rootPanel.sortingOrder;
		}
	}
	#endregion

	#region UI camera input
	static bool s_bCameraTouch = true;

	/// <summary>
	/// Turns touch input of every UI event camera on or off (off while a request or an effect must
	/// not be interrupted). The state is kept here too, so it reads back even with no camera.
	/// </summary>
	public static void SetCameraTouch(bool bEnable)
	{
		s_bCameraTouch = bEnable;
		for (int i = 0; i < UICamera.list.Count; ++i)
		{
			if (UICamera.list[i] != null)
				UICamera.list[i].useTouch = bEnable;
		}
	}

	public static void SetCameraMouse(bool bEnable)
	{
		for (int i = 0; i < UICamera.list.Count; ++i)
		{
			if (UICamera.list[i] != null)
				UICamera.list[i].useMouse = bEnable;
		}
	}

	/// <summary>
	/// Whether touch input was last turned on (the default) or off.
	/// </summary>
	public static bool GetCameraTouchState()
	{
		return s_bCameraTouch;
	}
	#endregion

	#region Device
	/// <summary>
	/// persistentDataPath/folder/fileName+extension; the folder is created if missing so the file
	/// can be written at once.
	/// </summary>
	public static string MakeSaveDataPath(string folder, string fileName, string extension)
	{
		string dir = Path.Combine(Application.persistentDataPath, folder ?? string.Empty);
		if (!Directory.Exists(dir))
			Directory.CreateDirectory(dir);
		return Path.Combine(dir, fileName + extension);
	}

	public static NetworkReachability CheckNetworkState()
	{
		return Application.internetReachability;
	}

	public static string GetAPKVersionName()
	{
		return Application.version;
	}

	/// <summary>
	/// Stores the user's country code; an empty code takes the device's region.
	/// </summary>
	public static void SetCountryCode(string countryCode)
	{
		if (string.IsNullOrEmpty(countryCode))
		{
			try
			{
				countryCode = RegionInfo.CurrentRegion.TwoLetterISORegionName;
			}
			catch (System.ArgumentException)
			{
				countryCode = string.Empty;
			}
		}

		Info_Manager infoManager = MonoSingleton<Info_Manager>.instance;
		if (infoManager != null && infoManager.User != null)
			infoManager.User.sUser.strMyCountryCode = countryCode;
	}
	#endregion

	#region Render
	public static Material CreateMaterialFromShader(string shaderName)
	{
		return new Material(Shader.Find(shaderName));
	}

	public static Material SetMaskTexture(Texture2D texMask, Material material)
	{
		if (material != null)
			material.SetTexture("_Mask", texMask);
		return material;
	}

	/// <summary>
	/// Sets the render queue of every renderer's materials at or under go.
	/// </summary>
	public static void SetGameObjectMarterialRenderQ(GameObject go, int renderQ)
	{
		if (go == null)
			return;

		Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);
		for (int i = 0; i < renderers.Length; ++i)
		{
			Material[] materials = renderers[i].materials;
			for (int m = 0; m < materials.Length; ++m)
			{
				if (materials[m] != null)
					materials[m].renderQueue = renderQ;
			}
		}
	}

	/// <summary>
	/// Gives go a quad of halfWidth by halfHeight centred on its pivot, drawn with material at
	/// sortingOrder. With bVertexColor the corners carry white vertex colours for shaders that tint
	/// by them.
	/// </summary>
	public static void AddRectMeshCenterPivot(GameObject go, Material material, int sortingOrder, float halfWidth, float halfHeight, bool bVertexColor = true)
	{
		Mesh mesh = new Mesh();
		mesh.vertices = new Vector3[]
		{
			new Vector3(-halfWidth, -halfHeight, 0f),
			new Vector3(-halfWidth, halfHeight, 0f),
			new Vector3(halfWidth, halfHeight, 0f),
			new Vector3(halfWidth, -halfHeight, 0f),
		};
		mesh.uv = new Vector2[]
		{
			new Vector2(0f, 0f),
			new Vector2(0f, 1f),
			new Vector2(1f, 1f),
			new Vector2(1f, 0f),
		};
		mesh.triangles = new int[] { 0, 1, 2, 0, 2, 3 };
		if (bVertexColor)
			mesh.colors = new Color[] { Color.white, Color.white, Color.white, Color.white };
		mesh.RecalculateNormals();
		mesh.RecalculateBounds();

		MeshFilter meshFilter = go.GetComponent<MeshFilter>();
		if (meshFilter == null)
			meshFilter = go.AddComponent<MeshFilter>();
		meshFilter.sharedMesh = mesh;

		MeshRenderer meshRenderer = go.GetComponent<MeshRenderer>();
		if (meshRenderer == null)
			meshRenderer = go.AddComponent<MeshRenderer>();
		meshRenderer.sharedMaterial = material;
		meshRenderer.sortingOrder = sortingOrder;
	}
	#endregion
}
