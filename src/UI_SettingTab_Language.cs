/*
 * Language tab that lists every language in a scroll panel and supplies each cell's content as its
 * IScrollCellDataLinker. Opening reads the current language index and the count from Info_String.
 * Picking a different cell moves the highlight, switches the language in Info_Manager and tells
 * PanelManager so other panels refresh.
 */
using UnityEngine;

public class UI_SettingTab_Language : UI_SettingTab, IScrollCellDataLinker
{
    [SerializeField] private UIScrollPanel _uiScrollList;

    private int _currLanguageIndex;

    private void Awake()
    {
        // Registers this tab as the cell data source before any SetData call.
        _uiScrollList.InitScrollPanel(this);
        _uiScrollList.SetFuncOnSelected(OnCellSelected);
    }

    protected override void OnDestroy()
    {
        _uiScrollList = null;

        base.OnDestroy();
    }

    protected override void onOpenTab()
    {
        _currLanguageIndex = MonoSingleton<Info_Manager>.instance.String.GetCurrLanguageIndex();

        int iMaxLangCount = MonoSingleton<Info_Manager>.instance.String.GetLanguageCount();

        _uiScrollList.SetData(iMaxLangCount, -1, false);
    }

    #region IScrollCellDataLinker

    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        // Cells of any other type are left untouched.
        UI_LanguageSlot uiLangSlot = (uiCell as UI_LanguageSlot);

        if (uiLangSlot == null)
        {
            return;
        }

        string strLanguageName = MonoSingleton<Info_Manager>.instance.String.GetLanguageName(idxItem);

        uiLangSlot.SetData(strLanguageName, (_currLanguageIndex == idxItem));
    }

    public void OnCellSelected(UIScrollCell uiCell, int idxItem, bool bJustRefreshData)
    {
        // Re-picking the current language does nothing, so no language reload happens.
        if (_currLanguageIndex == idxItem) { return; }

        // disable to prev-selected cell
        UIScrollCell uiPrevCell = _uiScrollList.GetScrollCell(_currLanguageIndex);
        // GetScrollCell can return null here. The old highlight is then not cleared directly, but
        // SetCellData marks the right cell when it is built again, because _currLanguageIndex is
        // updated below.
        if (uiPrevCell != null)
        {
            (uiPrevCell as UI_LanguageSlot).SetSelected(false);
        }

        // update index
        (uiCell as UI_LanguageSlot).SetSelected(true);

        _currLanguageIndex = idxItem;

        // change language
        MonoSingleton<Info_Manager>.instance.ChangeLanguage(_currLanguageIndex);
        // Runs after Info_Manager has switched, so panels read the new language.
        MonoSingleton<PanelManager>.instance.Notify_ChangeLanguage();
    }
    #endregion // IScrollCellDataLinker
}
