/*
 * Scroll list row for one guild member, filled in one of two modes. Activity mode (SetMemberInfo)
 * shows icon, name, level, weekly and total donation, donation try count and hours since last
 * login; request mode (SetRequestInfo) shows only icon, name and level with the request buttons.
 * Both modes store the record in _sInfo, and its lUserNo is what the accept and refuse handlers
 * send. Accept first compares the current member count with the maximum allowed for the guild's
 * lobby level.
 */
using UnityEngine;
using BrivaFen;

public class UI_Guild_MemberInfo : cUIScrollListBase
{
    [SerializeField]
    UILabel 	Label_Name = null;
	[SerializeField]
	UILabel 	Label_Level = null;
	[SerializeField]
	UILabel 	Label_Point_Weekly = null;
	[SerializeField]
	UILabel 	Label_Point_Total = null;
	[SerializeField]
	UILabel 	Label_LastTime = null;
	[SerializeField]
	UILabel 	Label_Donation_Point = null;
    [SerializeField]
    UILabel 	Label_RequestTime = null;
    [SerializeField]
    UILabel 	Label_Type = null;

    [SerializeField]
    GameObject  gActivity = null;
    [SerializeField]
    GameObject  gRequest = null;
	[SerializeField]
	GameObject  gInvite = null;

	[SerializeField]
	UITexture   Tex_Icon = null;
	[SerializeField]
	UITexture   Tex_Frame = null;
    
    /// <summary>
    /// Request mode overwrites only sTotalInfo, so sActivityInfo keeps whatever an earlier
    /// SetMemberInfo left in it.
    /// </summary>
    UI_Guild_Activity.SGUILD_MEMBERINFO _sInfo;

    private void OnDestroy()
    {
		Tex_Icon = null;
		Tex_Frame = null;

        Label_Name = null;
        Label_Level = null;
        Label_Point_Weekly = null;
        Label_Point_Total = null;
        Label_LastTime = null;
        Label_Donation_Point = null;
        Label_RequestTime = null;
        Label_Type = null;

        gActivity = null;
        gRequest = null;
		gInvite = null;
    }

    public void SetMemberInfo(UI_Guild_Activity.SGUILD_MEMBERINFO _sActivityInfo)
    {
        _sInfo = _sActivityInfo;

		// The invite group is hidden in both modes.
		gInvite.SetActive(false);
        gRequest.SetActive(false);
        gActivity.SetActive(true);

        IconUtil.SetCharIconWithFrame(Tex_Icon, _sInfo.sTotalInfo.iPID_CharIcon, Tex_Frame, _sInfo.sTotalInfo.iPID_FrameIcon);
        Label_Name.text = _sInfo.sTotalInfo.strUserName;
        Label_Level.text = Info_String.FormatLevelString(_sInfo.sTotalInfo.byUserLevel);
        Label_Point_Weekly.text = _sInfo.sActivityInfo.lDonate.ToString();
        Label_Point_Total.text = _sInfo.sTotalInfo.lSum_MyDonate.ToString();

        string strTimes = MonoSingleton<Info_Manager>.instance.String.GetString("Info25");
        // Try count followed directly by the localized suffix, with no separator.
        Label_Donation_Point.text = string.Format("{0}{1}", _sInfo.sTotalInfo.iTotal_Donate_TryCnt, strTimes);

        // Shows whole hours since login: server time minus login time, truncated, so 3 hours 50
        // minutes displays as 3 plus the hour suffix.
        System.DateTime LoginTime = TimeManager.UNIXtoDateTime( _sInfo.sTotalInfo.lLogin_Time );
        string stringHour = MonoSingleton<Info_Manager>.instance.String.GetString("Info20");
        Label_LastTime.text = string.Format("{0}{1}", (int)(MonoSingleton<TimeManager>.instance.dtServerTime - LoginTime).TotalHours, stringHour);
    }

    public void SetRequestInfo(SGuildMember _sRequestInfo)
    {
        _sInfo.sTotalInfo = _sRequestInfo;

        IconUtil.SetCharIconWithFrame(Tex_Icon, _sInfo.sTotalInfo.iPID_CharIcon, Tex_Frame, _sInfo.sTotalInfo.iPID_FrameIcon);
        Label_Name.text = _sInfo.sTotalInfo.strUserName;
        Label_Level.text = Info_String.FormatLevelString(_sInfo.sTotalInfo.byUserLevel);

        gRequest.SetActive(true);
        gActivity.SetActive(false);
		gInvite.SetActive(false);
    }

    public void OnClickAccept()
    {
        // Count of member list 0 against iMaxMember for the lobby level; at or above the cap, for
        // example 30 of 30, a toast shows and no accept request is sent.
        int nMemberCount = MonoSingleton<Info_Manager>.instance.Guild.GetGuildMemberList( 0 ).Count;
        int nMaxMemberCount = MonoSingleton<Info_Manager>.instance.Guild.GetGuildInfo_Level(
            MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo().sGuild.byLobby_Level) .iMaxMember;
        if (nMemberCount >= nMaxMemberCount)
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast63");
        else
            MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_Accept(_sInfo.sTotalInfo.lUserNo);
    }

    public void OnClickRefuse()
    {
        MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_Refuse(_sInfo.sTotalInfo.lUserNo);
    }

    public void OnClickExplore()
    {
        //탐색	
    }
}
