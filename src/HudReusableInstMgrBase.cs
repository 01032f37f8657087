/*
 * Shared base for HUD pools. It keeps the prefab that CreateNew copies and exposes GetOne as Get.
 */
using UnityEngine;

public abstract class HudReusableInstMgrBase<T> : ResuableInstMgr<T> where T : HudInstBase
{
	protected GameObject _prefab;

	public HudReusableInstMgrBase(GameObject prefab)
	{
		_prefab = prefab;
	}
	
	public override void CleanUp ()
	{
		_prefab = null;

		base.CleanUp ();
	}
	
	public T Get()
	{
		return GetOne();
	}

}
