/*
 * Shows the terms consent popup, where both toggles must be on before OK is enabled. OK stores the
 * acceptance in player prefs, closes the popup and resumes the login scene's server version check.
 * IsTermOk lets callers skip the popup when acceptance was stored earlier.
 */
using UnityEngine;

public class UI_Term_Popup : CachingMonoBehaviour
{
    /// <summary>
    /// Prefs key for acceptance. A value of 1 means accepted, and an unset key reads as 0.
    /// </summary>
    const string c_PrefsTerm = "Term";

    [SerializeField]
    private Scene_Login login;
    [SerializeField]
    private UIButton button_OK;
    [SerializeField]
    private UIToggle toggle_Left;
    [SerializeField]
    private UIToggle toggle_Right;
    [SerializeField]
    private UILabel label_Ok;

    private bool bOnTerm = false;

    public void CheckToggle()
    {
        // Kept so the "off" toast appears only when the state changes from on to off, not on every
        // toggle while it is off.
        bool bWasOnTerm = bOnTerm;
        // on 으로 변경 될 시
        if (toggle_Left.value && toggle_Right.value == true)
        {
            bOnTerm = true;
        }
        else
        {
            bOnTerm = false;
        }

        if (bOnTerm)
        {
            // The "on" toast shows on every call while both toggles are on.
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenNotifyAlarmOnOffToastMsg(true, 0.5f);
        }
        else if (bWasOnTerm && !bOnTerm)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenNotifyAlarmOnOffToastMsg(false, 0.5f);
        }
        SetOkButton();
    }

    void SetOkButton()
    {
        if (bOnTerm == true)
        {
            // Both the visual state and the component's enabled flag are changed together, so the
            // OK button's look matches its state.
            button_OK.SetState(UIButtonColor.State.Normal, false);
            button_OK.enabled = true;
            label_Ok.color = Color.white;
        }
        else
        {
            button_OK.SetState(UIButtonColor.State.Disabled, false);
            button_OK.enabled = false;
            label_Ok.color = Color.gray;
        }
    }

    public void OpenTermPopup()
    {
        // Refreshes the OK button first, so the popup opens with OK disabled until CheckToggle has
        // seen both toggles on.
        SetOkButton();
        SetActive(true);
    }

    public void OnButtonOk()
    {
        Info_User.PlayerPrefs_SetIntWithKey(c_PrefsTerm, 1);
        
        SetActive(false);
        // The version check runs only after acceptance has been saved.
        login.onVersionCheckFromServer();
    }

    public static bool IsTermOk()
    {
        int value = Info_User.PlayerPrefs_GetIntWithKey(c_PrefsTerm, 0);
        // Only a stored value of exactly 1 counts as accepted.
        return (value == 1);
    }
}
