/*
 * Controls the guild panel for a player who is already in a guild. It holds its sub-panels, and
 * opening one tab closes every other switchable tab. Some tabs open at once. The log and activity
 * tabs only send a server request here and are opened later, when Recv_Rpy_Guild_Log and
 * Recv_Rpy_Guild_Activity_List handle the reply. CloseEventCheck performs a back step that unwinds
 * popups first and then tabs. The remaining Recv_ methods refresh the main tab or popups after
 * guild changes.
 */
using UnityEngine;
using BrivaFen;

/// <summary> UI_Guild_Joined.csfileの作成を開始 (" << ") </summary>
public class UI_Guild_Joined : CachingMonoBehaviour
{
    /// <summary>
    /// SetTab handles only MAIN through JOINREQUEST; BUILD, DONATION, WARNNING and END match no
    /// case and change nothing.
    /// </summary>
    public enum EGUILD_JOINED_TAB : byte
    {
        MAIN = 0,
        SETTING,
        LOGINFO,
        ACTIVITY,
        JOINREQUEST,
        BUILD,          //	未処理
        DONATION,
        WARNNING,
        END,
    }

    [SerializeField] private UI_Guild_Main guild_Main;
    public UI_Guild_Main m_Main { get { return guild_Main; } }
    [SerializeField] private UI_Guild_Setting guild_Setting;
    public UI_Guild_Setting m_Setting { get { return guild_Setting; } }
    [SerializeField] private UI_Guild_LogInfo guild_LogInfo;
    public UI_Guild_LogInfo m_LogInfo { get { return guild_LogInfo; } }
    [SerializeField] private UI_Guild_Activity guild_Activity;
    public UI_Guild_Activity m_Activity { get { return guild_Activity; } }
    [SerializeField] private UI_Guild_Joinrequest guild_JoinRequest;
    public UI_Guild_Joinrequest m_JoinRequest { get { return guild_JoinRequest; } }
    [SerializeField] private UI_Guild_LevelUp guild_Levelup;
    public UI_Guild_LevelUp m_Levelup { get { return guild_Levelup; } }
    [SerializeField] private UI_Guild_Donation guild_Donation;
    public UI_Guild_Donation m_Donation { get { return guild_Donation; } }

    /// <summary>
    /// Only the main tab needs setup here.
    /// </summary>
    public void InitObject()
    {
        guild_Main.InitObject();
    }

    protected override void OnDestroy()
    {
        guild_Main = null;
        guild_Setting = null;
        guild_LogInfo = null;
        guild_Activity = null;
        guild_JoinRequest = null;
        guild_Levelup = null;
        guild_Donation = null;

        base.OnDestroy();
    }

    public void OpenJoinedTab()
    {
        SetActive(true);
        SetTab(EGUILD_JOINED_TAB.MAIN);
    }

    public void SetTab(EGUILD_JOINED_TAB _type)
    {
        // Each case opens one tab and closes the other four switchable tabs; the level-up and
        // donation popups are left as they are.
        switch (_type)
        {
            case EGUILD_JOINED_TAB.MAIN:
                m_Main.OpenGuildMain();
                m_Setting.CloseThisTab();
                m_LogInfo.CloseGuildLogTab();
                m_Activity.CloseThisTab();
                m_JoinRequest.CloseThisTab();
                break;

            case EGUILD_JOINED_TAB.SETTING:
                m_Setting.OpenGuildSetting();

                m_Main.CloseThisTab();
                m_LogInfo.CloseGuildLogTab();
                m_Activity.CloseThisTab();
                m_JoinRequest.CloseThisTab();
                break;

            case EGUILD_JOINED_TAB.LOGINFO:
                // Nothing opens yet: the log tab appears when Recv_Rpy_Guild_Log handles the
                // reply, so this case does not close it.
                Singleton<NetManager_GS>.instance.Send_Req_Guild_Log(0);

                m_Main.CloseThisTab();
                m_Setting.CloseThisTab();
                m_Activity.CloseThisTab();
                m_JoinRequest.CloseThisTab();
                break;

            case EGUILD_JOINED_TAB.ACTIVITY:
                // As with the log, the activity tab opens only when Recv_Rpy_Guild_Activity_List
                // handles the reply.
                Singleton<NetManager_GS>.instance.Send_Req_Guild_Activity_List();

                m_Main.CloseThisTab();
                m_Setting.CloseThisTab();
                m_LogInfo.CloseGuildLogTab();
                m_JoinRequest.CloseThisTab();
                break;

            case EGUILD_JOINED_TAB.JOINREQUEST:
                m_JoinRequest.OpenJoinRequestTab();

                m_Main.CloseThisTab();
                m_Setting.CloseThisTab();
                m_LogInfo.CloseGuildLogTab();
                m_Activity.CloseThisTab();
                break;
        }
    }

    /// <summary>
    /// Returns true when a back step was consumed and false when nothing was open, leaving the step
    /// to the caller. The checks run from the top layer down: the level-up popup, then the donation
    /// popup, then the activity, join-request or log tab, which all return to settings, and finally
    /// settings itself.
    /// </summary>
    public bool CloseEventCheck()
    {
        bool bEventCheck = true;

        if (m_Levelup.activeSelf)
        {
            m_Levelup.CloseGuildLevelUp();
        }
        else if (m_Donation.activeSelf)
        {
            m_Donation.CloseDonation();
        }
        else if (m_Activity.activeSelf || m_JoinRequest.activeSelf || m_LogInfo.activeSelf)
        {
            SetTab(EGUILD_JOINED_TAB.SETTING);
        }
        else if (m_Setting.activeSelf)
        {
            // Settings first gets to close its own inner state; only when it reports nothing
            // handled does the panel fall back to MAIN. True is returned either way.
            if (!m_Setting.CloseEventCheck())
                SetTab(EGUILD_JOINED_TAB.MAIN);
        }
        else
        {
            bEventCheck = false;
        }

        return bEventCheck;
    }

    public void Recv_Rpy_Guild_Manage(BrivaFen.Rpy_Guild_Manage rpy)
    {
        // The reply byte is read as the settings enum. The buff skill-point cases are BrivaFen
        // enum values cast into that enum, so each matches when the byte equals that BrivaFen
        // value. Types not listed are ignored.
        switch((UI_Guild_Setting.EGUILD_MANAGE_TYPE)rpy.byManageType)
        {
            case UI_Guild_Setting.EGUILD_MANAGE_TYPE.JOIN_ACCEPT:
                // Reopening the join-request tab reloads its waiting list after an accept.
                m_JoinRequest.OpenJoinRequestTab();
                break;

            case UI_Guild_Setting.EGUILD_MANAGE_TYPE.CHANGE_NAME:
                m_Main.Refresh();
                break;

            case UI_Guild_Setting.EGUILD_MANAGE_TYPE.NOTICE_CHANGE_TEXT:
                m_Main.RefreshNotice();
                break;

            case UI_Guild_Setting.EGUILD_MANAGE_TYPE.JOIN_LIMIT_LEVEL:
            case UI_Guild_Setting.EGUILD_MANAGE_TYPE.JOIN_LIMIT_LEVEL_BOX:
            case UI_Guild_Setting.EGUILD_MANAGE_TYPE.STATE_INFO:
            case (UI_Guild_Setting.EGUILD_MANAGE_TYPE)BrivaFen.EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_BUY:
            case (UI_Guild_Setting.EGUILD_MANAGE_TYPE)BrivaFen.EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_UP:
            case (UI_Guild_Setting.EGUILD_MANAGE_TYPE)BrivaFen.EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_RESET:
                m_Main.Refresh();
                break;
        }
    }

    public void Recv_Rpy_Guild_Donate()
    {
        m_Main.Refresh();

        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX
            , "NetworkMsg344");
    }

    public void Recv_Rpy_Guild_Levelup(bool bBecameMaxLevel)
    {
        m_Main.Refresh();
        string msg = "NetworkMsg345";

        // At max level the level-up popup closes because there is no next level to preview;
        // otherwise it redraws for the new next level. The message key differs between the two
        // cases.
        if (bBecameMaxLevel)
        {
            m_Levelup.CloseGuildLevelUp();
            msg = "NetworkMsg345+\n+Toast65";
        }
        else
            m_Levelup.SetLevelUpInfo();


        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX
            , msg);
    }

    public void Recv_Rpy_Guild_Activity_List()
    {
        m_Activity.OpenActivityTab();
    }

    public void Recv_Rpy_Guild_Log()
    {
        m_LogInfo.OpenGuildLogTab();
    }
}	// UI_Guild_Joined.csfileの終了 (" >> ")
