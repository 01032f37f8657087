/*
 * Pools play-once effect instances cloned from a prefab rather than built from effect data, so the
 * base receives null data. Use activates a pooled instance for a character and puts it straight
 * back in the pool when activation fails.
 */
using UnityEngine;

public class CharEffectInstPlayOnceWithPrefabMgr : CharEffectResuableInstMgr<CharEffectInstPlayOnce>
{
	GameObject	_prefab;
	public CharEffectInstPlayOnceWithPrefabMgr(Transform trEffectInstMgr, GameObject prefab)
		: base(trEffectInstMgr, null)
	{
		_prefab = prefab;
	}

	/// <summary>
	/// Drops the prefab reference before the base clears both pool collections.
	/// </summary>
	public override void CleanUp()
	{
		_prefab = null;
		base.CleanUp();
	}

	protected override CharEffectInstPlayOnce CreateNew()
	{
		return CharEffectInst.Create<CharEffectInstPlayOnce>(_trEffectInstMgr, _prefab);
	}

	public CharEffectInstPlayOnce Use(ICharObj charObj)
	{
		CharEffectInstPlayOnce effInst = GetOne();
		if (effInst != null)
		{
			// On failure the caller gets null and the instance returns to the inactive queue,
			// ready for the next Use.
			if (!effInst.SetActive(charObj, Notify_PlayDone))
			{
				Unuse(effInst);
				effInst = null;
			}
		}
		return effInst;
	}
}
