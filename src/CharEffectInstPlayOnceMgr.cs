/*
 * Pools play-once effect instances created from the shared effect data. Get takes one from the
 * pool and activates it under the manager transform for the given character, with Notify_PlayDone
 * as its completion callback.
 */
using UnityEngine;

public class CharEffectInstPlayOnceMgr : CharEffectResuableInstMgr<CharEffectInstPlayOnce>
{
	public CharEffectInstPlayOnceMgr(Transform trEffectInstMgr, CharEffectLinker.EffectData effectData)
		: base(trEffectInstMgr, effectData)
	{
	}

	protected override CharEffectInstPlayOnce CreateNew()
	{
		return CharEffectInst.Create<CharEffectInstPlayOnce>(_effectData);
	}

	public override CharEffectInstPlayOnce Get(ICharObj charObj)
	{
		CharEffectInstPlayOnce effInst = GetOne();
		// GetOne adds whatever CreateNew produced to the active list, so a null result skips
		// activation and is returned as is.
		if (effInst != null)
		{
			effInst.SetActive(_trEffectInstMgr, charObj, Notify_PlayDone);
		}
		return effInst;
	}
}
