/*
 * Game info tab. It shows the version text, opens external pages with Application.OpenURL and
 * opens coupon entry through the sub-popup manager passed to Init by UI_SettingPopup. Awake
 * disables the customer support button for CBT users. Each time the tab opens it refreshes the
 * version, and the privacy and terms buttons are shown only when IsKorean is true.
 */
using UnityEngine;

public class UI_SettingTab_GameInfo : UI_SettingTab
{
    [SerializeField] private UILabel Label_Version;

    [SerializeField] private UIButton Button_CustomerSupport;
    [SerializeField] private UIButton Button_FanPage;
    [SerializeField] private UIButton Button_Coupon;

    [SerializeField] private UIButton Button_PrivacyAgreement;  // 개인정보 보호 정책
    [SerializeField] private UIButton Button_Terms;             // 서비스 약관

    /// <summary>
    /// Set by Init from UI_SettingPopup.Awake. While it is null, the coupon button does nothing.
    /// </summary>
    private UI_Setting_SubPopupMgr _uiSubPopupMgrRef = null;

    private void Awake()
    {
        Button_CustomerSupport.isEnabled = !MonoSingleton<Info_Manager>.instance.User.bIsCBT;
    }

    public void Init(UI_Setting_SubPopupMgr subPopMgr)
    {
        _uiSubPopupMgrRef = subPopMgr;
    }

    protected override void OnDestroy()
    {        
        Label_Version = null;
        Button_CustomerSupport = null;
        Button_FanPage = null;
        Button_Coupon = null;
        Button_PrivacyAgreement = null;
        Button_Terms = null;
        _uiSubPopupMgrRef = null;

        base.OnDestroy();
    }

    protected override void onOpenTab()
    {
        // Refreshed on every open rather than once in Awake.
        Label_Version.text = MonoSingleton<GameManager>.instance.GetVersionText();

        bool bIsKorean = MonoSingleton<Info_Manager>.instance.String.IsKorean();

        Button_PrivacyAgreement.SetActive(bIsKorean);
		Button_Terms.SetActive(bIsKorean);
    }

    #region Button Event Handler

    /// <summary>
    /// Opens one fixed page regardless of language; the button is only active when IsKorean held at
    /// the last open.
    /// </summary>
    public void OnButtonClick_PrivacyAgreement()
    {
        string strURL = "http://fancafe.example/5";

        Application.OpenURL(strURL);
    }

    public void OnButtonClick_Terms()
    {
        string strURL = "http://fancafe.example/4";

        Application.OpenURL(strURL);
    }

    public void OnButtonClick_Coupon()
    {
        if (_uiSubPopupMgrRef != null)
        {
            _uiSubPopupMgrRef.OpenCouponInputPopup();
        }
    }

    public void OnButtonClick_CustomerSupport()
    {
        // 고객센터 페이지 호출
        string strURL;
        // Picks the help desk query per current language; any language not listed falls back to
        // the default one.
        switch(MonoSingleton<Info_Manager>.instance.String.GetCurrLanguage())
        {
            case Info_String.LANGUAGE.KOREAN:
                strURL = "https://helpdesk.example/?game_name=GAME_ID_KOREAN";
                break;

            case Info_String.LANGUAGE.CN_Hant:
                strURL = "https://helpdesk.example/?game_name=GAME_ID_CN_HANT";
                break;

            case Info_String.LANGUAGE.JAPANESE:
                strURL = "https://helpdesk.example/?game_name=GAME_ID_JAPANESE";
                break;

            default:
                strURL = "https://helpdesk.example/?game_name=GAME_ID_DEFAULT";
                break;
        }

        Application.OpenURL(strURL);
    }

    public void OnButtonClick_FanPage()
    {
        // Chooses between two pages with IsCurrLanguageKorean, a different check from the IsKorean
        // used for button visibility.
        if (MonoSingleton<Info_Manager>.instance.String.IsCurrLanguageKorean())
        {
            Application.OpenURL("http://fancafe.example");
        }
        else
        {
            Application.OpenURL("https://fanpage.example/en");
        }
    }

    #endregion  Button Event Handler
}
