/*
 * Top-bar exploration stamina icon. It finds its refill-time label in Awake and hands it out
 * through GetRefillLabel for callers to update.
 */
using UnityEngine;

public class UI_Top_ExploreStamina : UI_TopIconBase
{
	private UILabel Label_RefillTime;
	
	protected override void Awake()
	{
		base.Awake();

		Label_RefillTime = trans_ThisTop.FindChild("Label_RefillTime").GetComponent<UILabel>();

	}

	#region Init
	protected override void OnDestroy ()
	{
		Label_RefillTime = null;
		
		base.OnDestroy();
	}
	#endregion

	public UILabel GetRefillLabel()
	{
		return Label_RefillTime;
	}
}
