/*
 * Forwards notice refreshes to its linked tab, but only when that tab is a guild main tab.
 */
using UnityEngine;

public class UI_Guild_Main_Tab_Button : UI_TabButton
{
	public void RefreshNotice()
	{
		UI_Guild_Main_Tab _uiGuildContent = _uiLinkedTab as UI_Guild_Main_Tab;
		if (_uiGuildContent != null)
		{
			_uiGuildContent.RefreshNotice();
		}
	}
}
