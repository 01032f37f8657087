/*
 * Sets up the login-method panel and drives authentication. On init it loads the companion
 * UI_Panel_LogIn under the same parent and attaches a DevModeLoginSetting instance that holds a
 * reference to this panel. CheckAuth chooses between showing the buttons, a guest login, or
 * auto-login with a Google fallback, and every path reports back through OnAuthSuccess.
 * OnAuthSuccess either retries as guest, shows the buttons again, or on success hides itself,
 * stores the user and sends the login connect request. Server-change, server-view and Esc calls
 * are passed on to the login panel.
 */
using UnityEngine;
using System;
using BrivaFen;
using ML;

public class UI_Panel_LogInSetting : LogInPanelBase
{
    [SerializeField]
    GameObject Button_FaceBookLogin = null;
    [SerializeField]
    GameObject Button_GoogleLogin = null;
    [SerializeField]
    GameObject Button_DevLogin = null;
    [SerializeField]
    GameObject Button_GameCenter = null;

    [SerializeField]
    UI_ServerListOpenTrigger _uiServerListOpenTrigger = null;

    UI_Panel_LogIn _uiPanelLogin = null;

    /// <summary>
    /// Set only by DevelopModeOnOff. It decides whether CheckAuth and OnAuthSuccess show the
    /// buttons instead of falling back to another login automatically.
    /// </summary>
    bool bDevelopMode = false;
//------------------------------------------------------------------------------
    public static UI_Panel_LogInSetting LoadPanel( GameObject goParent )
    {
        return UI_Panel_LogInSetting.InstantiatePanel<UI_Panel_LogInSetting>( goParent, "Panel_LoginSetting");
    }
	protected override void onInit( GameObject goParent )
	{
		// The login panel must exist before any auth result arrives, because OnAuthSuccess and the
		// forwarding methods call into it.
		_uiPanelLogin = UI_Panel_LogIn.LoadPanel(goParent);
        // Starts with the Google and dev buttons hidden.
        DevelopModeOnOff(false);
        GameObject goTemp = UnityEngine.Object.Instantiate(SR_Global.Resource_Load("Prefab/UI/Common/DevModeLoginSetting", true)) as GameObject;
        DevModeLoginSetting comp = goTemp.GetComponent<DevModeLoginSetting>();
        // Gives the instantiated DevModeLoginSetting a reference back to this panel.
        comp.SetUI_Panel_LogInSetting(this);
    }
    //------------------------------------------------------------------------------
    protected override void OnDestroy()
    {
        Button_FaceBookLogin = null;
        Button_GoogleLogin = null;
        Button_DevLogin = null;
        _uiServerListOpenTrigger = null;
        _uiPanelLogin = null;
        base.OnDestroy();
    }
    //------------------------------------------------------------------------------
    public void DevelopModeOnOff(bool developMode)
    {
        bDevelopMode = developMode;
        // The Facebook and Game Center buttons stay hidden in either mode. Only the Google and dev
        // buttons follow the flag.
        Button_FaceBookLogin.SetActive(false);
        Button_GoogleLogin.SetActive(developMode);
        Button_GameCenter.SetActive(false);
        Button_DevLogin.SetActive(developMode);
    }
    //------------------------------------------------------------------------------
    public void CheckAuth()
    {
        Debug.Log("[Scene_Login] CheckAuth");

        // In develop mode no automatic login runs, and the user picks a method from the buttons.
        if (bDevelopMode)
        {
            LoginButtonSetting();
        }
        else
        {
            if (Info_Manager.instance.User.bIsCBT)
            {
                // When the user is flagged bIsCBT, a guest login is tried directly and auto-login
                // is skipped.
                AccountManager.instance.Authenticate(Def.DEF_USER_TYPE.GUEST, OnAuthSuccess);
            }
            else
            {
                // OnAuthSuccess is passed here as well, so a successful auto-login goes through
                // the same path as a button login. The lambda only handles a false result.
                AccountManager.instance.AutoLogin(result =>
                {
                    Debug.LogFormat("[Auto_Login] Login = Result:'{0}'", result);

                    if (result == false)
                    {
                        Debug.Log("Auto Login Failed");
                        // A failed auto-login falls back to Google, and if that also fails,
                        // OnAuthSuccess retries as guest.
                        AccountManager.instance.Authenticate(Def.DEF_USER_TYPE.GOOGLE, OnAuthSuccess);
                    }

				}, OnAuthSuccess);
            }
        }
    }
    //---------------------------------------------------------------------------
    public void LoginButtonSetting()
    {
        SetActive(true);
    }
    //------------------------------------------------------------------------------
    void OnAuthSuccess(bool result, Def.DEF_USER_TYPE usertype, ML.Auth.AuthBase authbase)
    {
        if(bDevelopMode)
        {
            // In develop mode any failure just brings the buttons back, with no guest retry.
            if (result == false)
            {
                LoginButtonSetting();
                return;
            }            
        }
        else
        {
            if(result == false)
            {
                // A failed guest attempt ends the chain by showing the buttons, so the guest retry
                // below cannot loop.
                if (usertype == Def.DEF_USER_TYPE.GUEST)
                {
                    LoginButtonSetting();
                    return;
                }
                // Any other failed type is retried as guest. For example: auto-login false, then
                // Google false, then guest false, then the buttons are shown.
                AccountManager.instance.Authenticate(Def.DEF_USER_TYPE.GUEST, OnAuthSuccess);
                return;
            }
        }
        
        // On success the panel hides and the login panel is told first, and only then is the user
        // data stored and the connect request sent.
        SetActive(false);
        _uiPanelLogin.OnAuthSuccess();

        // The fourth argument is always passed as an empty string here.
        Info_Manager.instance.User.SetUser(usertype, authbase.MemberID, authbase.AuthToken, string.Empty, authbase.RawResult );
        Debug.Log("[Scene_Login] OnAuthSuccess: " + authbase.MemberID);
        
        // The flag is raised just before the login connect request is sent.
        Scene_Login.bLogining = true;
        NetManager_AS.instance.Send_Req_AS_Login_Connect(EAS_CONNECT_TYPE.ECONNECT_LOGIN);
    }
    //------------------------------------------------------------------------------
    public void ChangeServer(Info_Channel.ChannelInfo serverInfo)
    {
        _uiPanelLogin.ChangeServer(serverInfo);
    }
    //------------------------------------------------------------------------------
    public void OnOpenSelectGameServerView()
    {
       _uiPanelLogin.OnOpenSelectGameServerView();
    }
    //------------------------------------------------------------------------------
    public bool EscCloseEvent()
    {
        return _uiPanelLogin.EscCloseEvent();
    }
    //------------------------------------------------------------------------------
    public void OnClickLogin_Guest()
    { 
        AccountManager.instance.Authenticate(Def.DEF_USER_TYPE.GUEST, OnAuthSuccess);
    }
    //------------------------------------------------------------------------------
    public void OnClickLogin_Member_Google()
    {
        AccountManager.instance.Authenticate(Def.DEF_USER_TYPE.GOOGLE, OnAuthSuccess);
    }
    //------------------------------------------------------------------------------
    public void OnClickLogin_Member_Facebook()
    {
        AccountManager.instance.Authenticate(Def.DEF_USER_TYPE.FACEBOOK, OnAuthSuccess);
    }
    //------------------------------------------------------------------------------
    public void OnClickLogin_Member_GameCenter()
    {
        AccountManager.instance.Authenticate(Def.DEF_USER_TYPE.GAMECENTER, OnAuthSuccess);
    }
    //------------------------------------------------------------------------------
    public void OnClickLogin_Develop()
    {
        // Dev login hides this panel and hands control to the login panel's develop login view.
        SetActive(false);
        _uiPanelLogin.OpenDevelopLogin();
    }
}
