/*
 * Shows a user level-up. It totals the bonus stamina over every level gained and shows the old
 * level, the new level and the character level cap. If the new level has guide text, it also shows
 * that text with the new marker. Closing in the lobby while on the home panel refreshes home.
 */
using UnityEngine;

public class UI_LevelUp_User_Popup : UI_LevelUp_Base
{
	[SerializeField]	private UILabel		Label_UserLevel_src = null;
	[SerializeField]	private UILabel		Label_UserLevel_dest = null;
	[SerializeField]	private UILabel		Label_Stamina_dest = null;
	[SerializeField]	private UILabel		Label_MaxLevel_dest = null;
	[SerializeField]	private UILabel		Label_Description = null;
	[SerializeField]	private UILabel		Label_New = null;
	[SerializeField]	private Transform	Sprite_Stamina_Icon = null;

	/// <summary>
	/// Reset on each SetLevelUp and set only when the new level has guide text.
	/// </summary>
	bool				bNewContent = false;

	protected override void OnDestroy()
	{
		Label_UserLevel_src = null;
		Label_UserLevel_dest = null;
		Label_Stamina_dest = null;
		Label_MaxLevel_dest = null;
		Label_Description = null;
		Label_New = null;
		Sprite_Stamina_Icon = null;

		base.OnDestroy();
	}

	public void SetLevelUp(UserLevelData prevLevel, UserLevelData currLevel)
	{
		// 보상 스태미나
		bNewContent = false;
		int iStaminaTotal = 0;
		// Sums the bonus for each level above the previous one up to the current one; for example,
		// going from 5 to 8 adds the bonuses of levels 6, 7 and 8. Missing level data adds
		// nothing, and if the current level is not above the previous one the total is 0.
		for (int i = prevLevel.Level + 1; i <= currLevel.Level; ++i)
		{
			UserLevelData levelData = Info_Manager.instance.User.GetLevelInfo(i);
			if (levelData != null)
			{
				iStaminaTotal += levelData.LevelUp_Bonus_Stamina;
			}
		}

		Label_Stamina_dest.text = iStaminaTotal.ToString();
		Transform trStaminaPosition = Label_Stamina_dest.transform;
		// Places the stamina icon one label width to the left of the label's x, with y at 0, so it
		// sits beside the number however long the number is.
		Sprite_Stamina_Icon.localPosition  = new Vector3(trStaminaPosition.localPosition.x - Label_Stamina_dest.width, 0);

		Label_UserLevel_src.text = prevLevel.Level.ToString();
		Label_UserLevel_dest.text = currLevel.Level.ToString();
		Label_MaxLevel_dest.text = currLevel.Max_Char_Level.ToString();

		// Only a non-empty guide shows the new marker and description and checks for new content;
		// otherwise the description is cleared.
		if (currLevel.LevelUp_Guide != null && currLevel.LevelUp_Guide.Length > 0)
		{
			Label_New.enabled = true;
			Info_Manager.instance.String.SetLabel( Label_Description, currLevel.LevelUp_Guide );
			bNewContent = Info_Manager.instance.Game.CheckNewContent(currLevel.Level);
		}
		else
		{
			Label_New.enabled = false;
			Label_Description.text = string.Empty;
		}

		SetActive(true);
		UI_PopupManager.instance.Popup_LevelUp.OpenLevelUpPopup(UI_LevelUp_Popup.ELEVELUP_TYPE.USERUP);
	}

	protected override void onCloseThisContent()
	{
		// 로비라면 Refresh
		if (SR_SceneManager.instance.SceneType == SR_SceneManager.E_TYPE.SR_Lobby)
		{
			// Refreshes home only in the lobby and only when home is the current panel. Navigation
			// is then turned on only if no semi panel is active.
			bool	bIsHome = PanelManager.instance.GetNowPanel() == PanelManager.EPANEL.HOME;

			if (bIsHome)
			{
				PanelManager.instance.Home.Refresh();
				if (PanelManager.instance.IsActiveSemiPanel() == false)
				{
					EventSysManager.instance.IsOnNavigation();
				}
			}
		}
	}
}
