/*
 * Shared base for popups: it holds a popup type and closes a popup by removing it from the popup
 * manager's call stack, then hiding it unless it is the manager's message box.
 */
using UnityEngine;


public class PopupBase : CachingMonoBehaviour
{
	// Popup Type
	public enum EPOPUP_TYPE : byte
	{
		EFLUXION,
		EFIXED
	}

	public EPOPUP_TYPE ePopuptype;

	public virtual bool CheckActive()
	{
		return activeSelf;
	}

	// Close Popup
	public virtual void ClosePopup()
	{
		// CallStack 처리
		if(UI_PopupManager.instance.ContainCallStack(this))
			UI_PopupManager.instance.RemoveCallStack(this);

		if(this != UI_PopupManager.instance.MSGBOX)
			SetActive(false);
	}
}
