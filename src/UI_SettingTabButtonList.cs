/// <summary>
/// Tab list for the settings popup; Init must run before GetTabContent is used.
/// </summary>
public class UI_SettingTabButtonList : UI_TabButtonList<UI_TabButton>
{
    public void Init()
    {
        InitButtonList();
    }
}
