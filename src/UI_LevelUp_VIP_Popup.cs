/*
 * Shows the previous and new VIP grades and opens the shared level-up popup with the VIP type.
 * When this content closes in the lobby, it opens the cash shop.
 */
using UnityEngine;

public class UI_LevelUp_VIP_Popup : UI_LevelUp_Base
{
	[SerializeField]	private UILabel		Label_PrevVIP = null;
	[SerializeField]	private UILabel		Label_NowVIP = null;
	
	protected override void OnDestroy()
	{
		Label_PrevVIP = null;
		Label_NowVIP = null;

		base.OnDestroy();
	}

	public void SetVIPInfo(byte byPrevVIP, byte byNowVIP)
	{
		// Activated before the labels are filled; both labels are still set before the shared
		// level-up popup opens.
		SetActive(true);

		Label_PrevVIP.text = Info_VIP.ConvVipGradeToString(byPrevVIP);
		Label_NowVIP.text = Info_VIP.ConvVipGradeToString(byNowVIP);

		UI_PopupManager.instance.Popup_LevelUp.OpenLevelUpPopup(UI_LevelUp_Popup.ELEVELUP_TYPE.VIP);
	}

	protected override void onCloseThisContent()
	{
		// 로비라면 상점 팝업을 연다.
		if (SR_SceneManager.instance.SceneType == SR_SceneManager.E_TYPE.SR_Lobby)
		{
			// Only in the lobby scene; in other scenes closing does nothing extra.
			UI_PopupManager.instance.Popup_CashShop.SetCashShop(false);
		}
	}
}
