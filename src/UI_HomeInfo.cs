/*
 * Controls the quick menu toggle. OnOpen, OnClose and OnOpenClose track whether the NoBuildList
 * menu is open in bButtonState and play matching open or close clips on two Animators, one of
 * which spins QuickButton. Opening shows the list and turns camera touch off; closing only plays
 * the clip, and SetCloseNobuildList is what hides the list and turns camera touch back on.
 * Button_Alpha shows only while the list is open outside the HOME panel.
 */
using UnityEngine;

public class UI_HomeInfo : UI_Button
{
    #region Constant parameters
    private enum ESCROLL_STATE : byte
    {
        OPEN,   // 열고있을 때
        CLOSE,  // 닫고있을 때
        END,
    }


    #endregion

    #region Variable parameters
    [SerializeField]
    private Transform QuickButton;

    [SerializeField]
    private GameObject NoBuildList;

    [SerializeField]
    private GameObject Button_Alpha;

    [SerializeField]
    private Animator ani_OpenClose;
    [SerializeField]
    private Animator ani_Spin;

    private bool bButtonState;
    #endregion

    #region Private variable member functions

    /// <summary>
    /// Runs Awake on each UI_HomeButton directly under NoBuildList, so those buttons enter the
    /// static registry even while the list is inactive; Unity skips Awake on inactive objects.
    /// </summary>
    private void Awake()
    {
        Transform trans = NoBuildList.transform;

        for (int i = 0; i < trans.childCount; i++)
        {
            Transform child = trans.GetChild(i);
            UI_HomeButton homeBtn = child.GetComponent<UI_HomeButton>();
            
            if (homeBtn != null)
            {
                homeBtn.Awake();
            }
        }

        InitSpinAni(false);


    }
    #endregion

    #region Protected overrides
    private void OnEnable()
    {
        // If the list was left open, it is reset to closed: state false, QuickButton rotation
        // cleared, spin stopped and list hidden. The alpha button is then refreshed to match.
        InitSpinAni(NoBuildList.activeSelf);

        SetAlphaButton();

    }
    
    private void OnDisable()
    {
        // Both animators are turned off here; PlayOpenCloseAni enables them again before playing.
        ani_OpenClose.enabled = false;
        ani_Spin.enabled = false;
    }

    protected override void OnDestroy()
    {
        QuickButton     = null;
        NoBuildList     = null;
        Button_Alpha    = null;

        ani_OpenClose   = null;
        ani_Spin        = null;
        
        base.OnDestroy();
    }
    #endregion

    #region Member Functions
    public void OnOpen()
    {
        // Guarded by bButtonState, so repeated calls do not restart the clip; OnClose uses the
        // same guard.
        if (bButtonState == false)
        {
            StopSpinAni();
            bButtonState = true;
            PlayOpenCloseAni(true);
        }
    }

    public void OnClose()
    {
        if (bButtonState == true)
        {
            StopSpinAni();
            bButtonState = false;
            PlayOpenCloseAni(false);
        }
    }

    public void OnOpenClose()
    {
        if (bButtonState == true)
        {
            OnClose();
        }
        else
        {
            OnOpen();
        }

        SetAlphaButton();
    }

    // 열기 버튼에 관한 알람 체크
    public void CheckQuickButtonAlarm()
    {
        UI_Alarm.CheckClientAlarm();
        // Recomputes client alarms, then reapplies alarm 21 with its current value.
        UI_Alarm.SetAlarm(21, UI_Alarm.GetAlarm(21));
    }

    public void SetCloseNobuildList()
    {
        NoBuildList.SetActive(false);

        SetAlphaButton();

        StopOpenCloseAni();
    }

    private void SetAlphaButton()
    {
        // Example: with the list open while the UNIT panel is current, the result is true. On
        // HOME, or with the list hidden, the button is off.
        bool bActive = NoBuildList.activeSelf && !(MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.HOME);

        Button_Alpha.SetActive(bActive);
    }

    #endregion

    #region Ani

    void PlayOpenCloseAni(bool _bOpen)
    {
        if (_bOpen)
        {
            // The list is activated before the open clip starts, so the clip plays on a visible
            // list. Update(0) runs before Play on each Animator.
            NoBuildList.SetActive(true);
            ani_OpenClose.enabled = true;
            ani_OpenClose.Update(0.0f);
            ani_OpenClose.Play("open");

            ani_Spin.Update(0.0f);
            ani_Spin.enabled = true;
            ani_Spin.Play("open");
        }
        else
        {
            ani_OpenClose.enabled = true;
            ani_OpenClose.Update(0.0f);
            ani_OpenClose.Play("close");

            ani_Spin.Update(0.0f);
            ani_Spin.enabled = true;
            ani_Spin.Play("close");
            
        }
        // Camera touch stays off until StopOpenCloseAni runs, which in this file happens only from
        // SetCloseNobuildList.
        Util.SetCameraTouch(false);
    }

    void StopSpinAni()
    {
        ani_Spin.enabled = false;
    }
    void StopOpenCloseAni()
    {
        Util.SetCameraTouch(true);
    }
    void InitSpinAni(bool _IsOnNobuildList)
    {
        if (_IsOnNobuildList)
        {
            bButtonState = false;
            QuickButton.localRotation = Quaternion.identity;
            ani_Spin.enabled = false;
            NoBuildList.SetActive(false);
        }
    }

    public bool GetButtonState()
    {
        return bButtonState;
    }
    #endregion
}
