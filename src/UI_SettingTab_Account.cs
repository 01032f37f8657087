/*
 * Account tab that shows which account-link buttons are visible and enabled for the signed-in
 * user. The logout button is hidden in Awake. Each time the tab opens, SetButtonState reads
 * Info_Manager.User: with bIsCBT all three link buttons are hidden, otherwise the user type
 * decides. In each case the button of the type already in use is shown disabled, and Button_Google
 * is offered enabled where linking remains possible.
 */
using UnityEngine;

public class UI_SettingTab_Account : UI_SettingTab
{
    [System.Serializable]
    private struct AccountInfo
    {
        [SerializeField] private UILabel Label_UserKey;
        [SerializeField] private UILabel Label_UserName;
        [SerializeField] private UISprite Sprite_AccountIcon;

        public void Release()
        {
            Label_UserKey = null;
            Label_UserName = null;
            Sprite_AccountIcon = null;
        }

    }

    [SerializeField] private AccountInfo _accountInfo;

    [SerializeField] private UI_AccountButton Button_Facebook;
    [SerializeField] private UI_AccountButton Button_Google;
    [SerializeField] private UI_AccountButton Button_GameCenter;

    [SerializeField] private UIButton Button_Logout;
     

    private void Awake()
    {
        bool bVisible = false;

        // Hidden on every Awake; nothing in this class shows it again.
        Button_Logout.SetActive(bVisible);
    }

    protected override void OnDestroy()
    {
        _accountInfo.Release();

        Button_Facebook = null;
        Button_Google = null;
        Button_GameCenter = null;
        Button_Logout = null;


        base.OnDestroy();
    }

    protected override void onOpenTab()
    {
        SetButtonState();
    }

    private void SetButtonState()
    {        
        
        // CBT users get no link buttons at all, and the switch below is skipped.
        if (MonoSingleton<Info_Manager>.instance.User.bIsCBT)
        {
            Button_Google.SetVisible(false);
            Button_Facebook.SetVisible(false);
            Button_GameCenter.SetVisible(false);            
            return;
        }

        Def.DEF_USER_TYPE eUserType = MonoSingleton<Info_Manager>.instance.User.sUser.GetUserType();
        switch (eUserType)
        {
            // Button_Facebook is shown but disabled, while Button_Google stays available.
            case Def.DEF_USER_TYPE.DEF_USER_TYPE_FACEBOOK:
                Button_Facebook.SetVisible(true);
                Button_Facebook.SetEnable(false);

                Button_Google.SetVisible(true);
                Button_Google.SetEnable(true);

                Button_GameCenter.SetVisible(false);
                break;
            case Def.DEF_USER_TYPE.DEF_USER_TYPE_GOOGLEPLUS:
                Button_Google.SetVisible(true);
                Button_Google.SetEnable(false);

                Button_Facebook.SetVisible(false);

                Button_GameCenter.SetVisible(false);
                break;
            case Def.DEF_USER_TYPE.DEF_USER_TYPE_GAMECENTER:
                Button_GameCenter.SetVisible(true);
                Button_GameCenter.SetEnable(false);

                Button_Facebook.SetVisible(false);

                Button_Google.SetVisible(false);
                break;
            // A guest sees only Button_Google, enabled.
            case Def.DEF_USER_TYPE.DEF_USER_TYPE_GUEST: // 게스트
                Button_Facebook.SetVisible(false);

                Button_Google.SetVisible(true);
                Button_Google.SetEnable(true);

                Button_GameCenter.SetVisible(false);
                break;
            // Any other user type sees Button_Google shown but disabled, and the other two hidden.
            default:
                Button_Facebook.SetVisible(false);
                
                Button_Google.SetVisible(true);
                Button_Google.SetEnable(false);

                Button_GameCenter.SetVisible(false);
                break;
        }


    }

    public void OnButtonClickLogOut()
    {
        GameManager.AppLogOut();
    }

}
