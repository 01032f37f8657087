/*
 * Pools plain CharEffectInst objects, each new one created from the effect data given to the base
 * constructor.
 */
using UnityEngine;

public class CharEffectInstLoopMgr : CharEffectResuableInstMgr<CharEffectInst>
{
	public CharEffectInstLoopMgr(Transform trEffectInstMgr, CharEffectLinker.EffectData effectData)
	: base(trEffectInstMgr, effectData)
	{
	}

	protected override CharEffectInst CreateNew()
	{
		return CharEffectInst.Create<CharEffectInst>(_effectData);
	}
}
