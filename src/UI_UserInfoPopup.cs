/*
 * A panel showing the player's icon, frame, nickname, level, experience and max character level,
 * with sub-popups for choosing a new icon or frame. OpenPanel refreshes every field before the
 * base opens the panel. Escape closes an open sub-popup first, icon before frame, and closes the
 * panel itself only when neither is active. The change buttons log an activity through
 * IGAW_Manager and open the matching sub-popup. Recv_Rpy_Icon_Change closes the popup for the
 * changed type and refreshes all fields.
 */
using System;
using UnityEngine;

public class UI_UserInfoPopup : PanelBase
{
	[SerializeField] private UITexture Tex_Icon;
	[SerializeField] private UITexture Tex_Frame;

	[SerializeField] private UILabel Label_ID;
	[SerializeField] private UILabel Label_Level;
	[SerializeField] private UILabel Label_Exp;
	[SerializeField] private UIProgressBar Progress_Exp;
	[SerializeField] private UILabel Label_MaxCharLevel;

	[SerializeField] private UI_User_IconSelectPopup _uiIconSelectPop;
	[SerializeField] private UI_User_FrameSelectPopup _uiFrameSelectPop;

	protected override void OnDestroy()
	{
		Tex_Icon = null;
		Tex_Frame = null;

		Label_ID = null;
		Label_Level = null;
		Label_Exp = null;
		Progress_Exp = null;
		Label_MaxCharLevel = null;

		_uiIconSelectPop = null;
		_uiFrameSelectPop = null;
		base.OnDestroy();
	}

	override public void OpenPanel(bool _bOnRetrun = false)
	{
		SetUserInfoPopup();
		base.OpenPanel(_bOnRetrun);
	}

	public override void ESCCloseEvent()
	{
		if (_uiIconSelectPop.activeSelf)
		{
			_uiIconSelectPop.ClosePopup();
		}
		else if (_uiFrameSelectPop.activeSelf)
		{
			_uiFrameSelectPop.ClosePopup();
		}
		else
		{
			base.ESCCloseEvent();
		}
	}

	private void SetUserInfoPopup()
	{
		Info_User infoUser = MonoSingleton<Info_Manager>.instance.User;

		IconUtil.SetCharIconWithFrame(Tex_Icon, infoUser.sUser.iCharIcon_PID, Tex_Frame, infoUser.sUser.iFrameIcon_PID);
		
		Label_ID.text = MonoSingleton<Info_Manager>.instance.User.GetNickName();

		{
			int iUserLevel = infoUser.GetLevel();
			Label_Level.text = iUserLevel.ToString();

			UserLevelData curLevelData = infoUser.sUser.CurrLevelData;

			// With no current level data, the experience text is cleared and the bar is set to
			// zero.
			if (curLevelData != null)
			{
				int iUserExp = infoUser.GetExp();

				Label_Exp.text = curLevelData.FormatExpString(iUserExp);
				Progress_Exp.value = curLevelData.GetExpRatio(iUserExp);
			}
			else
			{
				Label_Exp.text = string.Empty;
				Progress_Exp.value = 0.0f;
			}
		}
		Label_MaxCharLevel.text = infoUser.GetMaxCharLevel().ToString();
	}

	public void OnButtonClickIconChange()
	{
		MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupMyIcon_ChangeChar);
		_uiIconSelectPop.OpenPopup();
	}

	public void OnButtonClickFrameChange()
	{
		MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupMyIcon_ChangeFrame);
		_uiFrameSelectPop.OpenPopup();
	}

	public void Recv_Rpy_Icon_Change(Byte byIconType)
	{
		// Unlisted type values close nothing, but the fields are still refreshed.
		switch (byIconType)
		{
			case (Byte)BrivaFen.EICON_CHANGE_TYPE.CHAR:
				_uiIconSelectPop.ClosePopup();
				break;
				
			case (Byte)BrivaFen.EICON_CHANGE_TYPE.FRAME:
				_uiFrameSelectPop.ClosePopup();
				break;
		}

		SetUserInfoPopup();
	}
}
