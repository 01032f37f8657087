/*
 * Top-bar gold icon whose button opens the main chest shop by calling OpenChestMainShop with true.
 */
using UnityEngine;

public class UI_Top_Gold : UI_TopIconBase
{
	protected override void Awake()
	{
		base.Awake();
	}

	#region Init
	protected override void OnDestroy ()
	{	
		base.OnDestroy();
	}
	#endregion

	public override void SetTopInfo()
	{
		base.SetTopInfo();
	}

	public void OnClickButton()
	{
		UI_ChestMainShop.OpenChestMainShop(true);
	}
}
