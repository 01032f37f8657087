/*
 * One language row in a scroll list. SetData writes the language name and the check mark, while
 * SetSelected changes only the check mark, so a selection change does not rewrite the label.
 */
using UnityEngine;

public class UI_LanguageSlot : UIScrollCell
{
    [SerializeField]
    private UILabel _uiLabel = null;

    [SerializeField]
    private GameObject _sprCheck = null;

    protected override void OnDestroy()
    {
        _uiLabel = null;
        _sprCheck = null;

        base.OnDestroy();
    }

    public void SetData(string langName, bool bSelected)
    {
        _uiLabel.text = langName;
        SetSelected(bSelected);
    }

    public void SetSelected(bool bSelected)
    {
        _sprCheck.SetActive(bSelected);
    }
}
