/*
 * Pools gold-drop HUD effects under a 3D parent transform. Each new instance is told to report
 * when its playback ends, and the report hides it and returns it to the pool. UpdateVisiblity
 * sends the same report for any active instance that says it is no longer visible.
 */
using System.Collections.Generic;
using UnityEngine;

public class HudGoldDropReusableMgr : HudReusableInst3DMgr<Hud_GoldDrop>
{
	HudGoldDropReusableMgr(Transform trParent, GameObject prefab) : base(trParent, prefab)   {}

	public static HudGoldDropReusableMgr Create(Transform trParent, GameObject prefab)
	{
		return new HudGoldDropReusableMgr(trParent, prefab);
	}

	public override void CleanUp()
	{
		base.CleanUp();
	}

	protected override Hud_GoldDrop CreateNew()
	{
		var inst = base.CreateNew();

		inst.LinkPlayDoneRecvFunc(onPlayDoneDelegate);

		return inst;
	}

	/// <summary>
	/// This is called at playback end and from UpdateVisiblity. The instance is hidden before it
	/// goes back to the pool.
	/// </summary>
	void onPlayDoneDelegate(Hud_GoldDrop inst)
	{
		inst.SetActive(false);
		
		Unuse(inst);
	}

	public Hud_GoldDrop Play(ICharObj charObj)
	{
		Hud_GoldDrop inst = null;

		// If the pool yields null, nothing plays and null is returned to the caller.
		if( (inst = GetOne()) != null )
		{
			inst.Play(charObj);
		}

		return inst;
	}
	
	public void UpdateVisiblity(Camera gameCamera, Camera uiCamera)
	{
		if(_activeList == null || _activeList.Count == 0)
			return;

		List<Hud_GoldDrop> relist = new List<Hud_GoldDrop>();

		// Instances that are no longer visible are collected first and released afterwards, so
		// that Unuse cannot change _activeList while it is being enumerated.
		foreach(var inst in _activeList)
		{
			if(!inst.UpdateVisiblity(gameCamera, uiCamera))
			{
				relist.Add(inst);
			}
		}

		foreach(var inst in relist)
		{
			this.onPlayDoneDelegate(inst);
		}

		relist.Clear();
		relist = null;
	}

}
