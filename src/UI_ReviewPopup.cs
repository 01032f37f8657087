/*
 * Asks the player to leave a store review. CheckReviewFlag opens it only when the user's review
 * flag is set and no navigation is active; both buttons clear the flag and hide the popup.
 */
using UnityEngine;

public class UI_ReviewPopup : PopupBase 
{
	public UI_ReviewPopup() {}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}

	public override void ClosePopup()
	{
		base.ClosePopup();
	}

	public override void SetActive(bool bActive)
	{
		base.SetActive(bActive);
	}

	public void OpenReviewPopup()
	{
		// CBT users never see the popup; their flag is cleared at once.
		if(MonoSingleton<Info_Manager>.instance.User.bIsCBT == true)
		{
			MonoSingleton<Info_Manager>.instance.User.SetReviewFlag(false);
			return;
		}

		SetActive(true);
	}

	// ok
	public void OnClickReview()
	{
		MonoSingleton<GPGAndGameCenterManager>.instance.StoreReviewPopupOn();
		MonoSingleton<Info_Manager>.instance.User.SetReviewFlag(false);
		SetActive(false);
	}

	// cancel
	public void OnClickCancel()
	{
		MonoSingleton<Info_Manager>.instance.User.SetReviewFlag(false);
		SetActive(false);
	}

	public static void CheckReviewFlag()
	{
		if(MonoSingleton<Info_Manager>.instance.User.GetReviewFlag() == true && MonoSingleton<EventSysManager>.instance.isActiveNavi == false)
		{
			MonoSingleton<UI_PopupManager>.instance.Review_Popup.OpenReviewPopup();
		}
	}
}
