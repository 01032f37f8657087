/*
 * Drives an account-link button. SetEnable switches the button's interactivity and sets its label
 * text from the string table and its colour. The Google handler runs authentication and, on
 * success, calls ChangeAccount with the returned user type and authbase. SafeCheck guards both
 * serialized references before any widget is touched.
 */
using UnityEngine;

public class UI_AccountButton : CachingMonoBehaviour
{
    [SerializeField]
    private UIButton _uiButton = null;

    [SerializeField]
    private UILabel _uiLabel = null;

    protected override void OnDestroy()
    {
        _uiButton = null;
        _uiLabel = null;

        base.OnDestroy();
    }

    /// <summary>
    /// Logs an error and returns false when either serialized reference is unassigned, so SetEnable
    /// returns early instead of dereferencing null.
    /// </summary>
    bool SafeCheck()
    {
        if ((_uiButton == null) || (_uiLabel == null))
        {
            Debug.LogError("[Button] OR [Label] is Null");
            return false;
        }

        return true;
    }

    public void SetEnable(bool isOn)
    {
        if (!SafeCheck())
            return;

        _uiButton.isEnabled = isOn;

        string strKey = (isOn) 
            ? "UserInfo19" 
            : "UserInfo18"
            ;

        _uiLabel.text = MonoSingleton<Info_Manager>.instance.String.GetString(strKey);
        _uiLabel.color = (isOn) ? UnityEngine.Color.white : UnityEngine.Color.gray;
    }

    public void SetVisible(bool bVisible)
    {
        SetActive(bVisible);
    }

    public void OnButtonClickFacebook()
    {

    }

    public void OnButtonClickGoogle()
    {
        MonoSingleton<AccountManager>.instance.
            Authenticate(Def.DEF_USER_TYPE.GOOGLE, false, (result, usertype, authbase) => {

                Debug.LogFormat("[UI_UserInfoPopup] ConnectAccount_Google:: result:'{0}', usertype:'{1}', authbase:'{2}'", result, usertype, authbase);

                // Only a successful result switches the account; a failed attempt is just logged
                // above.
                if (result == true)                
                {                    
                    // 구글 로그인 성공
                    MonoSingleton<AccountManager>.instance.ChangeAccount(usertype, authbase);
                }
            });
    }

    public void OnButtonClickGameCenter()
    {

    }
}
