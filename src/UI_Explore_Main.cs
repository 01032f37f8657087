/*
 * Shows the explore main panel with a help overlay and a Discover button that switches the manager
 * to the discover view. The button is shown only when the explore info has a discover dictionary,
 * and opening or closing help swaps the help button and the panel.
 */
using UnityEngine;

public class UI_Explore_Main : CachingMonoBehaviour
{
    #region MemberVariable
	[SerializeField]
	GameObject				Button_Help;
	[SerializeField]
	GameObject				Panel_Help;

	[SerializeField]
	GameObject				Button_Discover;
	#endregion

	UI_Explore_Manager		script_ExploreManager;

	protected override void OnDestroy()
	{
		Button_Help = null;
		Panel_Help = null;
		Button_Discover = null;

		script_ExploreManager = null;

		base.OnDestroy();
	}

	public void OpenExploreMain( UI_Explore_Manager uiExploreMgr )
	{
		script_ExploreManager = uiExploreMgr;

		bool bButtonActive = null != MonoSingleton< Info_Manager >.instance.Explore.GetDiscoverInfoDictionary();
		Button_Discover.SetActive( bButtonActive );
		SetActive( true );
	}

	public bool CheckHelpPanel()
	{
		// Also false once the panel reference has been cleared in OnDestroy.
		return Panel_Help != null && Panel_Help.activeSelf;
	}

	public void CloseExploreMain()
	{
		SetActive( false );
	}

	public void OnClickDiscover()
	{
		script_ExploreManager.SetExplorePanel( UI_Explore_Manager.EEXPLORE_TYPE.DISCOVER );
	}

	public void OpenHelpPanel()
	{
		Button_Help.SetActive( false );
		Panel_Help.SetActive( true );
	}

    public void CloseHelpPanel()
	{
		Button_Help.SetActive( true );
		Panel_Help.SetActive( false );
	}
}
