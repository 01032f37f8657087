/*
 * Pools HUD instances that are created as NGUI children of a parent GameObject. The one-argument
 * Preload forwards to the base Preload with a null parent.
 */
using UnityEngine;

public class HudReusableInst2DMgr<T> : HudReusableInstMgrBase<T> where T : HudInstBase
{
	protected GameObject _goParent;
	
	public HudReusableInst2DMgr(GameObject goParent, GameObject prefab) : base(prefab)
	{
		_goParent = goParent;
	}
	
	public override void CleanUp ()
	{
		_goParent = null;
		
		base.CleanUp ();
	}
	
	protected override T CreateNew ()
	{
		T inst = default(T);
		
		if(_prefab != null)
		{
			inst = HudInstBase.CreateInst<T>(_goParent, _prefab, true);
		}
		
		return inst;
	}

	public new void Preload(int cntPreload)
	{
		Preload(cntPreload, null);
	}
}
