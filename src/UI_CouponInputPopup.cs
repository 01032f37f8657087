/*
 * Coupon entry popup. OpenPopup shows it with an empty field and the guide hint, and typing
 * toggles the hint. OK checks the code's length before sending a coupon request to the game server
 * and closing. Every close hides the popup and notifies the sub-popup manager passed to Init, so
 * Init must run before the popup can be closed.
 */
using UnityEngine;

public class UI_CouponInputPopup : CachingMonoBehaviour
{
    [SerializeField]
    private GameObject Label_InputGuide = null;

    [SerializeField]
    private UIInput Input_CouponNumber = null;

    private UI_Setting_SubPopupMgr _uiSubPopupMgrRef = null;
    public void Init(UI_Setting_SubPopupMgr subPopMgr)
    {
        _uiSubPopupMgrRef = subPopMgr;
        SetActive(false);
    }

    protected override void OnDestroy()
    {
        Input_CouponNumber = null;
        Label_InputGuide = null;
        _uiSubPopupMgrRef = null;

        base.OnDestroy();
    }

    public void OpenPopup()
    {
        SetActive(true);
        Input_CouponNumber.value = string.Empty;
        Label_InputGuide.SetActive(true);
    }

    void ClosePopup()
    {
        SetActive(false);
        _uiSubPopupMgrRef.NotifyPopupClosed();        
    }

    public void OnChangeInputCouponNumber()
    {
        string couponNumber = Input_CouponNumber.value;
        // The hint shows only while the field is empty, for example after the last character is
        // deleted.
        Label_InputGuide.SetActive(couponNumber.Length == 0);
    }
    
    #region EVENT ==================================================
    public void OnButtonClick_OK()
    {
        string couponNumber = Input_CouponNumber.value;

        if (string.IsNullOrEmpty(couponNumber))
        {
            // msg; input box is empty
            MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg("Popup89");
        }
        else if (couponNumber.Length < 16)
        {
            // msg; length is less than 16
            MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg("Popup88");
        }
        else
        {
            // Reached only with 16 or more characters; a 15-character code stops at the message
            // above, and no upper length is checked before sending.
            Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Coupon(couponNumber);
            
            ClosePopup();
            
        }
    }

    public void OnButtonClick_Cancel()
    {        
        ClosePopup();        
    }    
    #endregion
}
