using UnityEngine;

/// <summary>
/// Base of the game's behaviours: keeps its GameObject and Transform so they are looked up once,
/// and gives the active-state and parenting helpers the UI and battle objects share.
/// </summary>
public class CachingMonoBehaviour : MonoBehaviour
{
	private GameObject	_cachingGO = null;
	private Transform	_cachingTR = null;

	public GameObject cachingGO
	{
		get
		{
			if (_cachingGO == null)
				_cachingGO = base.gameObject;
			return _cachingGO;
		}
	}

	public Transform cachingTR
	{
		get
		{
			if (_cachingTR == null)
				_cachingTR = base.transform;
			return _cachingTR;
		}
	}

	public bool activeSelf
	{
		get { return cachingGO.activeSelf; }
	}

	public bool activeInHierarchy
	{
		get { return cachingGO.activeInHierarchy; }
	}

	/// <summary>
	/// Shows or hides this object's GameObject. Subclasses override it to do their own work around
	/// the switch and call base.SetActive.
	/// </summary>
	public virtual void SetActive(bool bActive)
	{
		cachingGO.SetActive(bActive);
	}

	public bool IsActive()
	{
		return cachingGO.activeSelf;
	}

	/// <summary>
	/// Puts this object under trParent. With bResetLocal the local position, rotation and scale are
	/// reset so it sits at the parent's origin; otherwise its local values are kept.
	/// </summary>
	public void SetParent(Transform trParent, bool bResetLocal = true)
	{
		SetParent(trParent, cachingTR, bResetLocal);
	}

	/// <summary>
	/// Puts this object under trParent at the local position (x, y, z), unrotated and unscaled.
	/// </summary>
	public void SetParent(Transform trParent, float x, float y, float z)
	{
		Transform tr = cachingTR;
		tr.parent = trParent;
		tr.localPosition = new Vector3(x, y, z);
		tr.localRotation = Quaternion.identity;
		tr.localScale = Vector3.one;
	}

	/// <summary>
	/// Puts trChild under trParent; with bResetLocal it sits at the parent's origin, unrotated and
	/// unscaled.
	/// </summary>
	public static void SetParent(Transform trParent, Transform trChild, bool bResetLocal = true)
	{
		if (trChild == null)
			return;

		trChild.parent = trParent;
		if (bResetLocal)
		{
			trChild.localPosition = Vector3.zero;
			trChild.localRotation = Quaternion.identity;
			trChild.localScale = Vector3.one;
		}
	}

	public void SetPositionX(float x)
	{
		Transform tr = cachingTR;
		Vector3 pos = tr.localPosition;
		pos.x = x;
		tr.localPosition = pos;
	}

	public void SetPositionXY(float x, float y)
	{
		Transform tr = cachingTR;
		Vector3 pos = tr.localPosition;
		pos.x = x;
		pos.y = y;
		tr.localPosition = pos;
	}

	public T AddComponent<T>() where T : Component
	{
		return cachingGO.AddComponent<T>();
	}

	/// <summary>
	/// Drops the cached references. Subclasses release their own fields and call base.OnDestroy.
	/// </summary>
	protected virtual void OnDestroy()
	{
		_cachingGO = null;
		_cachingTR = null;
	}
}
