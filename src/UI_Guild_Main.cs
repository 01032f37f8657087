/*
 * Drives the joined-guild main tab: on open or refresh it reads the player's guild record from
 * Info_Manager, fills the name, lobby level and donation labels, and enables the level-up button
 * and the master/member groups by whether the player is guild master. InitObject has to run before
 * the first Refresh, because it caches the level-up button's tween target, which Refresh
 * reattaches whenever the button is enabled. Button handlers hand off to sibling views reached
 * through script_Joined (donation, level-up, settings tab), open the market panel in guild mode,
 * or send a quit request after a confirmation box.
 */
using UnityEngine;
using BrivaFen;

public class UI_Guild_Main : CachingMonoBehaviour
{
    [SerializeField]
    UnityEngine.GameObject      Guild_Master			    = null;

    [SerializeField]
    UnityEngine.GameObject      Guild_Member			    = null;

    [SerializeField]
    UI_Guild_Joined 			script_Joined				= null;
    [SerializeField]
    UILabel 					Label_GuildName 			= null;
    [SerializeField]
    UILabel 					Label_GuildLevel 			= null;
    [SerializeField]
    UILabel 					Label_TodayContribution 	= null;
    [SerializeField]
    UILabel 					Label_Contribution 			= null;

    [SerializeField]
    UIButton 					Button_GuildLevelUp 		= null;

    [SerializeField]
    UI_Guild_Main_Contents 		_uiMainContents 			= null;

    /// <summary>
    /// Tween target captured once from the button; Refresh clears the button's tweenTarget while it
    /// is disabled and restores it from here when it is enabled again.
    /// </summary>
    GameObject                  btnLevelUptwGO              = null;

    public void InitObject()
    {
        // Without this call btnLevelUptwGO stays null and an enabled button ends up with no tween
        // target.
        btnLevelUptwGO = Button_GuildLevelUp.tweenTarget;

        _uiMainContents.InitContents();
    }

    protected override void OnDestroy()
    {
        Label_GuildName = null;
        Label_GuildLevel = null;
        Label_TodayContribution = null;
        Label_Contribution = null;
        _uiMainContents = null;
        script_Joined = null;

        btnLevelUptwGO = null;

        base.OnDestroy();
    }

    public void OpenGuildMain()
    {
        // bCallFromOpen is true only when the tab was hidden; a call while it is already visible
        // takes the Refresh path for the contents instead of OpenContents.
        bool bCallFromOpen = true;
        if (IsActive())
        {
            bCallFromOpen = false;
        }
        else
        {
            SetActive(true);
        }
        Refresh(bCallFromOpen);
    }

    public void Refresh(bool bCallFromOpen = false)
    {
        bool bGuildMaster = true;

        SMyGuild _sMyGuild = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo();

        Label_GuildName.text = _sMyGuild.sGuild.strGuildName;
        // Level and contribution texts go through String.SetLabel with a key-prefixed string,
        // while the guild name is assigned directly.
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_GuildLevel , "Guild18+ : " + _sMyGuild.sGuild.byLobby_Level);
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_TodayContribution , "Guild34+ : " + _sMyGuild.lGuildDonate_Today);
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Contribution , "[9B927B]" + "+Guild35+ : " + "[FFF177]" + _sMyGuild.lGuildDonate);

        bool bButtonActive = MonoSingleton<Info_Manager>.instance.Guild.IsGuildMaster();
        // Only the guild master gets a Normal button; for anyone else it is Disabled, which
        // OnClickGuildLevelUp checks before doing anything.
        Button_GuildLevelUp.SetState(bButtonActive ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, true);
        // With no tween target a disabled button runs no hover or press tweens; the cached object
        // is put back when the state is Normal.
        Button_GuildLevelUp.tweenTarget = Button_GuildLevelUp.state == UIButtonColor.State.Normal ?
            btnLevelUptwGO : null;

        Guild_Member.SetActive(!bButtonActive);
        // Because bGuildMaster is true, the master group shows exactly when the member group is
        // hidden.
        Guild_Master.SetActive(bButtonActive == bGuildMaster);

        if (bCallFromOpen)
        {
            _uiMainContents.OpenContents();
        }
        else
        {
            _uiMainContents.Refresh();
        }
    }

    public void RefreshNotice()
    {
        _uiMainContents.RefreshNotice();
    }

    public void CloseThisTab()
    {
        SetActive(false);
    }

    public void OnClickDonation()
    {
        script_Joined.m_Donation.OpenDonation();
    }

    public void OnClickGuildMarket()
    {
        // The market type is set before OpenPanel so it is already in place when the market panel
        // opens.
        MonoSingleton<Info_Manager>.instance.Market._eCurrMarketType = Info_Market.EMARKET_TYPE.GUILD;
        MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.MARKET);
    }

    public void OnClickGuildLevelUp()
    {
        // Non-masters land here, since Refresh disabled the button for them.
        if(Button_GuildLevelUp.state == UIButtonColor.State.Disabled)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Guild86");
            return;
        }

        SMyGuild _sMyGuild = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo();
        // At the level returned by GetGuildMaxLevel a toast replaces the level-up popup.
        if( MonoSingleton<Info_Manager>.instance.Guild.GetGuildMaxLevel() == _sMyGuild.sGuild.byLobby_Level)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast65");
            return;
        }

        script_Joined.m_Levelup.OpenGuildLevelUp();
    }

    public void OnClickGuildSetting()
    {
        script_Joined.SetTab(UI_Guild_Joined.EGUILD_JOINED_TAB.SETTING);
    }

    public void OnClickGuildOut()
    {
        // The quit request is sent only from the OK callback, using the user number read at the
        // moment of confirmation.
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.TYPE_OK_CANCLE,
            "Toast77",
            () => {
                long _userNo = MonoSingleton<Info_Manager>.instance.User.sUser.lUserNo;
                Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Guild_Quit(_userNo);
            });
    }
}
