/*
 * Settings popup built from tabs addressed by E_TAB_TYPE index. Awake initialises the tab buttons
 * and hands the sub-popup manager to the game info tab. OpenPopup registers with the
 * UI_PopupManager call stack, hides any sub-popup, enables the language, account and game info
 * tabs only when bLobby is true, and selects the option tab.
 */
using UnityEngine;

public class UI_SettingPopup : PopupBase
{
    /// <summary>
    /// Values are cast to int and used as indexes into the tab button list, so their order has to
    /// match the list.
    /// </summary>
    private enum E_TAB_TYPE
    {
        Tab_Option = 0,
        Tab_Language,
        Tab_Account,
        Tab_GameInfo,
    }

    [SerializeField] private UI_SettingTabButtonList _uiTabButtonList;
    [SerializeField] private UI_Setting_SubPopupMgr _uiSubPopupMgr;

    public UI_Option OptionTab
    {
        get
        {
            // Yields null when the option tab content is not a UI_Option.
            return (_uiTabButtonList.GetTabContent((int)E_TAB_TYPE.Tab_Option)) as UI_Option;
        }
    }

    private void Awake()
    {
        _uiTabButtonList.Init();

        UI_SettingTab_GameInfo uiTab_GameInfo = _uiTabButtonList.GetTabContent((int)E_TAB_TYPE.Tab_GameInfo) as UI_SettingTab_GameInfo;
        if (uiTab_GameInfo != null)
        {
            uiTab_GameInfo.Init(_uiSubPopupMgr);
        }
    }

    protected override void OnDestroy()
    {
        _uiTabButtonList = null;
        _uiSubPopupMgr = null;


        base.OnDestroy();
    }

    public void OpenPopup(bool bLobby)
    {
        MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);

        SetActive(true);

        _uiSubPopupMgr.SetActive(false);

        _uiTabButtonList.SetEnableTab((int)E_TAB_TYPE.Tab_Language, bLobby);
        _uiTabButtonList.SetEnableTab((int)E_TAB_TYPE.Tab_Account, bLobby);
        _uiTabButtonList.SetEnableTab((int)E_TAB_TYPE.Tab_GameInfo, bLobby);

        // Selecting the option tab is safe in either mode, because it is the one tab never
        // disabled here.
        _uiTabButtonList.SetSelectedTab((int)E_TAB_TYPE.Tab_Option);
    }
       
    public override void ClosePopup()
    {
        _uiTabButtonList.NotifyPanelClosed();

        base.ClosePopup();
    }

    public void OnClickClose()
    {
        ClosePopup();
    }    
}
