/*
 * Top-bar diamond icon whose button forwards clicks to the UI_HomeButton found on its Button child
 * during Awake.
 */
using UnityEngine;

public class UI_Top_Dia : UI_TopIconBase
{
	private UI_HomeButton Button_Home;
	
	protected override void Awake()
	{
		base.Awake();

		Button_Home = trans_ThisTop.FindChild("Button").GetComponent<UI_HomeButton>();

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
		Button_Home.OnClick_Home();
	}
}
