/*
 * Keeps the login setting panel passed to its setter for later use by this component.
 */
using UnityEngine;

public class DevModeLoginSetting : MonoBehaviour
{
	UI_Panel_LogInSetting	_uiPanelLoginSetting;
	public void SetUI_Panel_LogInSetting(UI_Panel_LogInSetting uiPanelLoginSetting)
	{
		_uiPanelLoginSetting = uiPanelLoginSetting;
	}

	public void OnDoubleClickLogin_DevelopMode()
	{
	}
}
