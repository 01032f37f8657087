/*
 * Base for settings tabs. Selecting a tab activates it and then calls onOpenTab; deselecting calls
 * onCloseTab before deactivating, so overrides always run while the tab is visible.
 */
using UnityEngine;

public class UI_SettingTab : UI_TabContent
{
    public override void SetSelected(bool bSelected)
    {
        if (bSelected)
        {
            OpenTab();
        }
        else
        {
            CloseTab();
        }
    }

    protected virtual void onOpenTab() { }

    private void OpenTab()
    {
        SetActive(true);

        onOpenTab();
    }

    protected virtual void onCloseTab() { }

    private void CloseTab()
    {
        onCloseTab();

        SetActive(false);
    }
}
