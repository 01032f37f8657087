using System.Collections;
using UnityEngine;

/// <summary>
/// Spell book effect (seal, enhance, evolution): shows the spirit card image of a spell for a
/// while, then calls back. Played over a card it moves under that card until ClearAll.
/// </summary>
public class UI_SpellEffect : CachingMonoBehaviour
{
	public delegate void FuncOnEfxPlayDone();

	[SerializeField] private UITexture Tex_Spirit = null;
	[SerializeField] private float fPlayTime = 1.5f;

	private Transform _trHome;
	private bool _bHomeSaved;

	/// <summary>
	/// bOnce hides the effect when its time is up; otherwise it stays shown until ClearAll. The
	/// callback runs when the time is up in both cases.
	/// </summary>
	public void Play(int iSpellPID, FuncOnEfxPlayDone endCallback = null, Transform trParent = null, bool bOnce = false)
	{
		if (!_bHomeSaved)
		{
			_trHome = cachingTR.parent;
			_bHomeSaved = true;
		}

		if (Tex_Spirit != null)
		{
			IconUtil.SetSpirit_CardImage(Tex_Spirit, iSpellPID);
		}

		cachingTR.parent = (trParent != null) ? trParent : _trHome;
		if (trParent != null)
		{
			cachingTR.localPosition = Vector3.zero;
		}

		StopAllCoroutines();
		SetActive(true);
		StartCoroutine(co_Play(endCallback, bOnce));
	}

	private IEnumerator co_Play(FuncOnEfxPlayDone endCallback, bool bOnce)
	{
		yield return new WaitForSeconds(fPlayTime);

		if (bOnce)
		{
			SetActive(false);
		}
		if (endCallback != null)
		{
			endCallback();
		}
	}

	/// <summary>
	/// Stops the effect without calling back, hides it and puts it back where it started.
	/// </summary>
	public void ClearAll()
	{
		StopAllCoroutines();
		if (_bHomeSaved)
		{
			cachingTR.parent = _trHome;
		}
		SetActive(false);
	}
}
