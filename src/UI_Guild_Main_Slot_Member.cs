/*
 * Fills one guild member row in the members scroll with icon, level, name, grade and how long ago
 * the member logged in. SetMemberInfo stores the row's data and resets a toggle. Only a guild
 * master (member type 1) can use that toggle, and only on other members' rows. Turning the toggle
 * on opens a menu. Its entrust and kick-out buttons confirm with yes/no and then send a request
 * for the stored member.
 */
using UnityEngine;
using BrivaFen;

/// <summary>
/// 길드 관리 패널 스크롤 리스트 안 슬롯(길드원) 의 UI 및 로직 처리
/// </summary>
public class UI_Guild_Main_Slot_Member : UIScrollCell
{
	#region Private Variables - Serialized
	[SerializeField] UITexture		Tex_Icon;						// 길드원 아이콘
	[SerializeField] UITexture		Tex_Frame;						// 프레임
	[SerializeField] UILabel			Label_Level;					// 길드원 레벨
	[SerializeField] UILabel			Label_Name;						// 길드원 이름
	[SerializeField] UILabel			Label_Grade;					// 길드 등급
	[SerializeField] UILabel			Label_LoginTime;				// 마지막 접속 시간
	[SerializeField] UIToggle			_uiToggle;						// 토글
	[SerializeField] GameObject		_rootSelectedMenu;				// 선택했을 때 나오는 메뉴
	[SerializeField]	UIButton		Button_Mail;					// 우편
	[SerializeField]	UIButton		Button_Entrust;					// 위임
	[SerializeField] UIButton		Button_KickOut;					// 추방
	#endregion

	#region Private Variables
	/// <summary>
	/// Replaced on each SetMemberInfo call; the entrust and kick-out callbacks read it when the
	/// user confirms, not when the button is clicked.
	/// </summary>
	UI_Guild_Main_Tab_Members.SGuildMemberItem	sGuildMember;
	#endregion

	#region UIScrollCell
	protected override void OnDestroy()
	{
		Tex_Icon = null;		Tex_Frame = null;				Label_Level = null;				Label_Name = null;
		Label_Grade = null;		Label_LoginTime = null;			_uiToggle = null;				_rootSelectedMenu = null;
		Button_Mail = null;		Button_Entrust = null;			Button_KickOut = null;

		base.OnDestroy();
	}
	#endregion



	public void SetMemberInfo(UI_Guild_Main_Tab_Members.SGuildMemberItem gmb)
	{
		sGuildMember = gmb;
		IconUtil.SetCharIconWithFrame(Tex_Icon, sGuildMember.sMemberInfo.iPID_CharIcon, Tex_Frame, sGuildMember.sMemberInfo.iPID_FrameIcon);
		Label_Level.text = Info_String.FormatLevelString(sGuildMember.sMemberInfo.byUserLevel);
		Label_Name.text = sGuildMember.sMemberInfo.strUserName;

		// Login Time
		string str = MonoSingleton<Info_Manager>.instance.String.GetString("Login7");
		
		string strUnit = string.Empty;
		int time = 0;
		// Elapsed time is server time minus the login Unix time, and only the largest nonzero unit
		// is shown. For example, 1 day 5 hours shows 1 day and 2 h 30 min shows 2 hours; anything
		// under a minute shows Info18 with no number.
		System.TimeSpan sDiffTime = MonoSingleton<TimeManager>.instance.dtServerTime - TimeManager.UNIXtoDateTime(sGuildMember.sMemberInfo.lLogin_Time);
		// 일 단위까지만 처리
		if( 0 < sDiffTime.Days)
		{
			time = sDiffTime.Days;
			strUnit = MonoSingleton<Info_Manager>.instance.String.GetString("Info19");
		}
		// 시간
		else if( 0 < sDiffTime.Hours )
		{
			time = sDiffTime.Hours;
			strUnit = MonoSingleton<Info_Manager>.instance.String.GetString("Info20");
		}
		// 분
		else if( 0 < sDiffTime.Minutes)
		{
			time = sDiffTime.Minutes;
			strUnit = MonoSingleton<Info_Manager>.instance.String.GetString("Info21");
		}
		// 그 외
		else
		{
			time = 0;
			strUnit = MonoSingleton<Info_Manager>.instance.String.GetString("Info18");
		}

		// time stays 0 only in the fallback branch, so only that case leaves out the number.
		if( 0 < time )
		{
			Label_LoginTime.text = string.Format("{0}:{1}{2}", str, time, strUnit);
		}
		else
		{
			Label_LoginTime.text = string.Format("{0}:{1}", str, strUnit);
		}

		// Guild Grade
		Label_Grade.text = MonoSingleton<Info_Manager>.instance.Guild.GetGuildGrade_ToString(sGuildMember.sMemberInfo.byMemberType);
		
		// Toggle 기능 활성화 조건 체크
		bool bEnableToggle = true;
		// The row is matched to the user by nickname, not by user number.
		if( MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo().byMemberType != 1 )
		{
			// 마스터가 아니면
			bEnableToggle = false;
		}
		else if( sGuildMember.sMemberInfo.strUserName == MonoSingleton<Info_Manager>.instance.User.sUser.strNickName )
		{
			// 본인이면
			bEnableToggle = false;
		}

		// The toggle is reset to off before enabled is set, so each row starts unselected.
		_uiToggle.value = false;
		_uiToggle.enabled = bEnableToggle;
	}



	// Actions
	public void OnSelectionToggle()
	{
		if( _uiToggle.value == false )
		{
			_rootSelectedMenu.SetActive(false);
		}
		else
		{
			_rootSelectedMenu.SetActive(true);

			// The mail button is always hidden when the menu opens.
			Button_Mail.SetActive(false);
			// Member types other than 0 and 1 leave the entrust and kick-out buttons as they were.
			switch( MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo().byMemberType )
			{
			case 1:		// 마스터
				Button_Entrust.SetActive(true);
				Button_KickOut.SetActive(true);
				break;
			case 0:		// 일반
				Button_Entrust.SetActive(false);
				Button_KickOut.SetActive(false);
				break;
			}
		}
	}
	public void OnClickMail()
	{
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Info32");
	}
	public void OnClickEntrust()
	{
		// The request is sent only if the user chooses yes.
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.YESNO, "Toast78", delegate
		{
			MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_Entrust(sGuildMember.sMemberInfo.lUserNo);
		});
	}
	public void OnClickKickOut()
	{
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.YESNO, "Toast79", delegate
		{
			MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_KickOut(sGuildMember.sMemberInfo.lUserNo);
		});
	}
	public void OnClickClose()
	{
		_uiToggle.value = false;
	}
}
