/*
 * Holds the inspector-assigned list of guild main tab buttons and passes panel events on to them.
 * InitContents inits each button, OpenContents selects the first, and CloseContents, which also
 * runs on disable, notifies every button. Refresh refreshes the selected button's content or, when
 * none is selected, falls back to OpenContents.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Guild_Main_Contents : CachingMonoBehaviour
{
    [SerializeField]
    private List<UI_Guild_Main_Tab_Button> _uiTabButtons = new List<UI_Guild_Main_Tab_Button>();

    protected override void OnDestroy()
    {
        this._uiTabButtons.Clear();
        this._uiTabButtons = null;
        base.OnDestroy();
    }

    /// <summary>
    /// Each time this object is disabled, every tab button is told the panel closed.
    /// </summary>
    void OnDisable()
    {
        CloseContents();
    }

    public void InitContents()
    {
        foreach (UI_Guild_Main_Tab_Button uiTabButton in _uiTabButtons)
        {
            uiTabButton.Init();
        }
    }

    public void OpenContents()
    {
        // With an empty list nothing is selected.
        if (0 < _uiTabButtons.Count)
        {
            _uiTabButtons[0].SetSelected();
        }
    }
    public void CloseContents()
    {
        foreach (UI_Guild_Main_Tab_Button uiTabButton in _uiTabButtons)
        {
            uiTabButton.NotifyPanelClosed();
        }
    }

    /// <summary>
    /// Only the first selected button found is refreshed. If none is selected, the first tab is
    /// selected instead.
    /// </summary>
    public void Refresh()
    {
        UI_TabButton selButton = null;
        foreach (UI_Guild_Main_Tab_Button uiTabButton in _uiTabButtons)
        {
            if (uiTabButton.isSelected)
            {
                selButton = uiTabButton;
                selButton.RefreshContent();
                break;
            }
        }

        if (selButton == null)
        {
            OpenContents();
        }
    }
    public void RefreshNotice()
    {
        foreach (UI_Guild_Main_Tab_Button uiTabButton in _uiTabButtons)
        {
            uiTabButton.RefreshNotice();
        }
    }
}
