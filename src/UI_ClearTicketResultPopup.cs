/*
 * Shows the results of using clear tickets as a list, or a message box when there are no results.
 * When it opens with results it is pushed onto the popup manager's call stack. Closing notifies
 * the list and hides the popup, and the base close then pops it from the stack.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_ClearTicketResultPopup : PopupBase
{
	[SerializeField]	private UI_ClearTicketList		_uiClearTicketList = null;

	protected override void OnDestroy()
	{
		_uiClearTicketList = null;

		base.OnDestroy();
	}

	public void OpenPopup(byte byClearTicketCnt, int iShowGold, int iShowExp, List<Info_Item.Item_ClearTicketResult> lstClearTicketResult)
	{
		// An empty list never shows this popup or pushes it onto the stack; only the
		// "NetworkMsg388" message box appears.
		if (lstClearTicketResult.Count == 0)
		{
			SetActive(false);
			UI_PopupManager.instance.OpenSimpleBoxMsg("NetworkMsg388");
		}
		else
		{
			// Pushed before activation so the base ClosePopup finds it on the call stack and
			// removes it.
			UI_PopupManager.instance.PushCallStack(this);
			SetActive(true);
			_uiClearTicketList.SetClearTicketList(byClearTicketCnt, iShowGold, iShowExp,lstClearTicketResult);
		}
	}

	public override void ClosePopup()
	{
		// On Close
		_uiClearTicketList.OnClosePopup();

		SetActive(false);
		base.ClosePopup();
	}

	// OnButtonClickClose
	public void OnButtonClickClose()
	{
		ClosePopup();
	}
}
