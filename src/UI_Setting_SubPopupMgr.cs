/*
 * Host popup for settings sub-popups, here coupon input. OpenCouponInputPopup pushes the host onto
 * the popup call stack, activates it, records the coupon GameObject as _currPopup and opens the
 * coupon popup. The coupon popup reports back through NotifyPopupClosed, since it receives this
 * host via Init. Closing by either route clears _currPopup and closes the host.
 */
using UnityEngine;

public class UI_Setting_SubPopupMgr : PopupBase
{
    [SerializeField] private UI_CouponInputPopup _uiCouponInput;

    private GameObject _currPopup = null;
    
    private void Awake()
    {
        _uiCouponInput.Init(this);
    }

    protected override void OnDestroy()
    {
        _uiCouponInput = null;
        
        _currPopup = null;

        base.OnDestroy();
    }

    private void onOpenPopup()
    {
        MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);

        SetActive(true);
    }

    public void OpenCouponInputPopup()
    {
        onOpenPopup();

        _currPopup = _uiCouponInput.cachingGO;

        _uiCouponInput.OpenPopup();
    }

    public void NotifyPopupClosed()
    {
        _currPopup = null;

        ClosePopup();
    }
    

    #region Button Event Handler

    /// <summary>
    /// Background click: the current sub-popup's GameObject is hidden directly, without its own
    /// close path, and then the host closes.
    /// </summary>
    public void OnClickButton_Alpha()
    {        
        if( _currPopup != null)
        {
            _currPopup.SetActive(false);
        }

        NotifyPopupClosed();
    }

    #endregion // Button Event Handler

}
