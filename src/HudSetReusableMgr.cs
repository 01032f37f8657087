/*
 * Pools HudSet objects. Each one is created under the stored parent with its own HP bar made from
 * the stored prefab. Get takes a set from the pool and links it to a character through Use. If the
 * pool yields null, Get returns that null unchanged.
 */
using UnityEngine;

public class HudSetReusableMgr : ResuableInstMgr<HudSet>
{
	GameObject _goParent;
	GameObject _prefabHpBar;

	HudSetReusableMgr(GameObject goParent, GameObject prefabHpBar)
	{
		_goParent     = goParent;
		_prefabHpBar  = prefabHpBar;
	}

	public static HudSetReusableMgr Create(GameObject goParent, GameObject prefabHpBar)
	{
		return new HudSetReusableMgr(goParent, prefabHpBar);
	}

	public override void CleanUp()
	{
		_goParent = null;
		_prefabHpBar = null;

		base.CleanUp();
	}
	
	protected override HudSet CreateNew()
	{
		return HudSet.Create(_goParent, _prefabHpBar);
	}

	public HudSet Get(ICharObj charObj)
	{
		HudSet instHudSet = null;

		instHudSet = GetOne();

		if(instHudSet != null)
		{
			instHudSet.Use(charObj);
		}
		
		return instHudSet;
	}

}
