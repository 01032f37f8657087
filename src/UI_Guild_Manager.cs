/*
 * Entry panel for guilds that switches between the not-joined view (UI_Guild_Joinable) and the
 * joined view (UI_Guild_Joined) and forwards server replies to whichever view handles them.
 * Opening the panel sends one request: the guild list when the guild number is 0, otherwise the
 * player's guild info. SetGuildPanel, run on activation and on Refresh, picks the view from guild
 * number and member type. Both child views are initialized once in Awake, and ESC closing first
 * lets the joined view close its own popup.
 */
using UnityEngine;
using BrivaFen;


public class UI_Guild_Manager : PanelBase
{
    public enum EGUILD_SCRIPT_TYPE : byte
    {
        JOINABLE,
        JOINED,
        END,
    }

    [SerializeField]
    UI_Guild_Joinable   script_JoinAble = null;
    [SerializeField]
    UI_Guild_Joined     script_Joined   = null;

    public UI_Guild_Joinable  m_Guild_JoinAble
    {
        get
        {
            return script_JoinAble;
        }
    }

    public UI_Guild_Joined m_Guild_Joined
    {
        get
        {
            return script_Joined;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        script_JoinAble.InitObject();
        m_Guild_Joined.InitObject();
    }

    protected override void OnDestroy()
    {
        script_JoinAble = null;
        script_Joined = null;
        base.OnDestroy();
    }

    public override void OpenPanel( bool _bOnRetrun = false )
    {
        base.OpenPanel( _bOnRetrun );

        // A guild number of 0 means no guild, so page 0 of the guild list is requested instead of
        // guild info.
        if(MonoSingleton<Info_Manager>.instance.Guild.GetGuildNo() == 0)
            Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Guild_List(0);
        else
            Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Guild_My_Guild_Info();
    }

    protected override void ActiveEvent()
    {
        SetGuildPanel();
    }

    public override void Refresh()
    {
        SetGuildPanel();
    }

    protected override void CloseEvent()
    {
        // Closing the panel hides the joinable view if it is showing.
        if (m_Guild_JoinAble.activeSelf)
        {
            m_Guild_JoinAble.SetActive(false);
        }
    }

    public override void ESCCloseEvent()
    {
        if (m_Guild_Joined.activeSelf)
        {
            // CloseEventCheck returns true when the joined view consumed ESC itself, for example
            // by closing a popup, and the panel then stays open.
            if (!m_Guild_Joined.CloseEventCheck())
            {
                base.ESCCloseEvent();
            }
        }
        else
        {
            base.ESCCloseEvent();
        }
    }

    //길드에 가입되어있는지 여부를 판단하여 스크립트를 활성화한다.
    public void SetGuildPanel()
    {
        if (MonoSingleton<Info_Manager>.instance.Guild.GetGuildNo() != 0)
        {
            // Member types 0 and 1 get the joined view, 2 and 3 the joinable view; any other value
            // changes neither view.
            switch( MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo().byMemberType )
            {
                case 0:
                case 1:
                    m_Guild_Joined.OpenJoinedTab();
                    m_Guild_JoinAble.SetActive(false);
                    break;
                case 2:
                case 3:
                    m_Guild_JoinAble.OpenJoinableTab();
                    m_Guild_Joined.SetActive(false);
                    break;
            }
        }
        else
        {
            m_Guild_JoinAble.OpenJoinableTab();
            m_Guild_Joined.SetActive(false);
        }
    }

    public void Recv_Rpy_Guild_List(Rpy_Guild_List rpy)
    {
        // A list reply belongs to the not-joined state, so the joined view is hidden first.
        m_Guild_Joined.SetActive(false);

        bool bOpenTab = true;
        // If the joinable view already shows its GUILD_LIST tab and the reply has guilds, only the
        // scroll is updated for rpy.iPage; an empty reply or another tab reopens the joinable tab.
        if (rpy.lstGuild.Count > 0 && m_Guild_JoinAble.activeSelf && m_Guild_JoinAble.mNowTab == UI_Guild_Joinable.EGUILD_JOINABLE_TAB.GUILD_LIST)
            bOpenTab = false;

        if (bOpenTab)
            m_Guild_JoinAble.OpenJoinableTab();
        else
            m_Guild_JoinAble.mGuildList.SetGuildListScroll(rpy.iPage);
    }

    /// <summary>
    /// Each of these reply handlers passes the reply straight to the child view that owns it.
    /// </summary>
    public void Recv_Rpy_Guild_Search(Rpy_Guild_Search rpy)
    {
        m_Guild_JoinAble.Recv_Rpy_Guild_Search(rpy);
    }

    public void Recv_Rpy_Guild_Manage(Rpy_Guild_Manage rpy)
    {
        m_Guild_Joined.Recv_Rpy_Guild_Manage(rpy);
    }

    public void Recv_Rpy_Guild_Donate()
    {
        m_Guild_Joined.Recv_Rpy_Guild_Donate();
    }

    public void Recv_Rpy_Guild_Levelup(bool bBecameMaxLevel)
    {
        m_Guild_Joined.Recv_Rpy_Guild_Levelup(bBecameMaxLevel);
    }

    public void Recv_Rpy_Guild_Activity_List()
    {
        m_Guild_Joined.Recv_Rpy_Guild_Activity_List();
    }

    public void Recv_Rpy_Guild_Log()
    {
        m_Guild_Joined.Recv_Rpy_Guild_Log();
    }
}
