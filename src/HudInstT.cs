/*
 * Gives each HUD type CreateInst shortcuts that forward to HudInstBase, so that, for example,
 * HudInstT<Hud_BossMark>.CreateInst returns a Hud_BossMark without a generic argument.
 */
using UnityEngine;

public class HudInstT<T> : HudInstBase where T : HudInstBase
{
	public static T CreateInst(GameObject goParent, GameObject prefab, bool ifNotExistAddComponent = true)
	{
		return HudInstBase.CreateInst<T>(goParent, prefab, ifNotExistAddComponent);
	}
	
	public static T CreateInst(Transform trParent, GameObject prefab, bool ifNotExistAddComponent = true)
	{
		return HudInstBase.CreateInst<T>(trParent, prefab, ifNotExistAddComponent);
	}
}
