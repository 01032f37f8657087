/*
 * Scales a child transform in X and Y while holding Z at 0.1 unless MakeFlat(false) widens it.
 */
using UnityEngine;

public class SpriteCtrlScale : CachingMonoBehaviour
{
	float _scaleRealTime = 1f;

	public float scaleRealTime
	{
		get { return _scaleRealTime; }
		set {
			// Floor of 0.1, e.g. 0.05 becomes 0.1; setting always restores the flat Z.
			_scaleRealTime = Mathf.Max(0.1f, value);
			cachingTR.localScale = new Vector3(_scaleRealTime, _scaleRealTime, 0.1f);
		}
	}

	//---------------------------------------------------
	public static SpriteCtrlScale Create(Transform trParent)
	{
		GameObject go = new GameObject("SpriteCtrlScale");
		SpriteCtrlScale script = go.AddComponent<SpriteCtrlScale>();
		script.Init(trParent);

		return script;
	}

	void Init(Transform trParent)
	{
		Transform transSelf = cachingTR;
		transSelf.parent = trParent;
		transSelf.localPosition = Vector3.zero;
		transSelf.localRotation = Quaternion.identity;

		scaleRealTime = 1f;
	}

	public void MakeFlat(bool bFlat)
	{
		// Unflat uses the current scale for Z, giving a uniform scale.
		cachingTR.localScale = new Vector3(_scaleRealTime, _scaleRealTime, (bFlat ? 0.1f : _scaleRealTime));
	}
}
