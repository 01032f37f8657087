/// <summary>
/// Tab list for the settings popup; Init must run before GetTabContent is used.
/// </summary>
public class UI_SettingTabButtonList : UI_TabButtonList<UI_TabButton>
{
    public void Init()
    {
        InitButtonList();
        // Each tab button is named after its tab (Tab_Option, Tab_Language, Tab_Account, Tab_GameInfo).
        foreach (UI_TabButton tab in _lstButton)
        {
            tab.name = "Tab_" + tab.GetTabContent().name;
        }
    }
}
