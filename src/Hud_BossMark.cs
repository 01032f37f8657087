/*
 * Places the single boss marker by parenting it to a HudSet's transform, or to null when no set is
 * given.
 */
using UnityEngine;

public class Hud_BossMark : HudInstT<Hud_BossMark>
{
	protected override void onInit()
	{
	}

	public void LinkToHudSet(HudSet set)
	{
		Transform trLink = set == null ? null : set.cachingTR;

		this.SetParent(trLink, true);
	}
}
