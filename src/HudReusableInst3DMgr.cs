/*
 * Pools HUD instances that are instantiated from a prefab and moved under a parent Transform after
 * their Init. The one-argument Preload forwards the stored parent to the base Preload.
 */
using UnityEngine;

public class HudReusableInst3DMgr<T> : HudReusableInstMgrBase<T> where T : HudInstBase
{
	protected Transform _trParent;

	public HudReusableInst3DMgr(Transform trParent, GameObject prefab) : base(prefab)
	{
		_trParent = trParent;
	}
	
	public override void CleanUp ()
	{
		_trParent = null;

		base.CleanUp ();
	}
	
	protected override T CreateNew ()
	{
		T inst = default(T);
		
		if(_prefab != null)
		{
			inst = HudInstBase.CreateInst<T>(_trParent, _prefab, true);
		}
		
		return inst;
	}

	public new void Preload(int cntPreload)
	{
		Preload(cntPreload, _trParent);
	}
	
}
