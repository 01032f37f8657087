/*
 * Quit confirmation popup: OK asks GameManager to quit the app, and Cancel closes the popup.
 */
using UnityEngine;

public class UI_GameQuit_Popup : PopupBase {

	void quitGame() {
        GameManager.AppQuit(false);
	}

    public void OnClickMoreGame()
    {
        GameManager.OpenMoreGame();
    }

	public void OnClickOK()
	{
		quitGame();
	}
	public void OnClickCancel()
	{
		ClosePopup();
	}

    public override void ClosePopup()
    {
        base.ClosePopup();

    }

	public void Open(bool bToggle)
	{
        // When the popup is already open, a toggle call closes it; otherwise it is pushed onto the
        // popup manager's call stack again without being reactivated.
        if( activeSelf == true) {
            if(bToggle == true) {
                ClosePopup();
            } else {
                MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
            }
        } else {
            MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
            SetActive(true);
        }        
	}
}
