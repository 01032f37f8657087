/*
 * Drives the lobby panel. At Awake it indexes the active child UI_HomeButton components by
 * eButtonType. Each time the panel becomes active it reports an in-app activity event, starts
 * localTimeWork and calls Refresh. Refresh re-checks each button's level limit, sets the hidden
 * and black market buttons from market state and VIP grade, and hands localTimeWork two callbacks
 * that write the countdown labels. When a market timer ends, its callback clears the label,
 * re-evaluates that button and stops itself. The scroll helpers move Scroll_Home using
 * trScrollTemp as a scratch transform.
 */
using System.Collections;
using System.Collections.Generic;

using static SR_Global;

using UnityEngine;

public class UI_Home_Manager : PanelBase 
{
    /// <summary>
    /// Filled once in Awake; GetContentsButton and Refresh read it, and every key must be unique or
    /// Dictionary.Add throws during Awake.
    /// </summary>
    private Dictionary<UI_HomeButton.eHOMEBUTTON, UI_HomeButton> buttonObjects;
    [SerializeField]
    private UILabel Label_BlackMarketTime;
    [SerializeField]
    private UILabel Label_HiddenMarketTime;

    [SerializeField]
    private UIScrollView Scroll_Home;
    [SerializeField]
    private Transform trScrollTemp;

    /// <summary>
    /// Created in Awake, started in ActiveEvent, stopped in OnDisable and disposed in OnDestroy;
    /// the market timer callbacks are registered on it.
    /// </summary>
    private LocalRefeatingTimeWork localTimeWork;

    protected override void Awake()
    {
        base.Awake();
        // Runs before localTimeWork exists, so button lookup is ready before any Refresh can reach
        // GetContentsButton.
        InitHomeButtonObject();

        localTimeWork = new LocalRefeatingTimeWork(this);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        Util.DicDeleteAll(ref buttonObjects);

        if (localTimeWork != null)
            localTimeWork.Dispose();
        localTimeWork = null;
    }

	private void Start () 
    {

	}

    protected override void ActiveEvent()
    {
        MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneLobby);

        // Restarts the repeating work that OnDisable switched off, before Refresh registers the
        // timer callbacks.
        localTimeWork.OnRefeating();
        Refresh();
    }

    private void OnDisable()
    {
        localTimeWork.OffRefeating();
    }

    public override void OpenPanel(bool _bOnReturn = false)
    {
        base.OpenPanel(_bOnReturn);
    }

    /// <summary>
    /// GetComponentsInChildren without the includeInactive flag skips inactive objects, so a button
    /// inactive at Awake is never registered and later lookups for its type return null.
    /// </summary>
    private void InitHomeButtonObject()
    {
        buttonObjects = new Dictionary<UI_HomeButton.eHOMEBUTTON, UI_HomeButton>();

        var array = cachingTR.GetComponentsInChildren<UI_HomeButton>();

        var iter = array.GetEnumerator() as IEnumerator;
        while (iter.MoveNext())
        {
            UI_HomeButton iterButton = iter.Current as UI_HomeButton;
            buttonObjects.Add(iterButton.eButtonType, iterButton);
        }
    }

    public UI_HomeButton GetContentsButton(UI_HomeButton.eHOMEBUTTON type)
    {
        if (buttonObjects.ContainsKey(type))
            return buttonObjects[type];
        // On a missing type this logs and returns null, so callers that dereference the result
        // directly, such as the market setters and MovePanelToButton, require the button to be
        // registered.
        Debug.LogError(string.Format("UI_Home_Manager Error : GetContentsButton method error. not have {0}", type));
        return null;
    }

    public override void Refresh()
    {
        var buttonEumerator = buttonObjects.GetEnumerator();
        while (buttonEumerator.MoveNext())
        {
            buttonEumerator.Current.Value.CheckLimitLevel();
        }

        SetHiddenMarketButton();
        SetBlackMarketButton();

        localTimeWork.InsertWork(SetHiddenMarketTimeUI);
        localTimeWork.InsertWork(SetBlackMarketTimeUI);
    }

    /// <summary>
    /// Open market: fully opaque and shown. Closed market: dimmed to 0.5 alpha and shown only when
    /// the user's VIP grade reaches the required grade. For example, a required grade of 3 hides it
    /// for grade 2 and shows it dimmed for grade 3. The button must have a child named "Categori"
    /// with a UIWidget.
    /// </summary>
    public void SetHiddenMarketButton()
    {
        UI_HomeButton button = GetContentsButton(UI_HomeButton.eHOMEBUTTON.MARKET_MYSTERY);
        
        UIWidget widget = button.transform.FindChild("Categori").GetComponent<UIWidget>();
        if (MonoSingleton<Info_Manager>.instance.Market.IsOpenHiddenMarket())
        {
            widget.alpha = 1f;
            button.gameObject.SetActive(true);
        }
        else
        {
            if(MonoSingleton<Info_Manager>.instance.VIP.GetNeedVIPGrade(Info_VIP.EVIP_TYPE.OPEN_MARKET_HIDDEN) > MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade)
                button.gameObject.SetActive(false);
            else
                button.gameObject.SetActive(true);
            widget.alpha = 0.5f;
        }
    }

    public void SetBlackMarketButton()
    {
        UI_HomeButton button = GetContentsButton(UI_HomeButton.eHOMEBUTTON.MARKET_BLACK);

        UIWidget widget = button.transform.FindChild("Categori").GetComponent<UIWidget>();
        if (MonoSingleton<Info_Manager>.instance.Market.IsOpenBlackMarket())
        {
            widget.alpha = 1f;
            button.gameObject.SetActive(true);
        }
        else
        {
            if (MonoSingleton<Info_Manager>.instance.VIP.GetNeedVIPGrade(Info_VIP.EVIP_TYPE.OPEN_MARKET_BLACK) > MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade)
                button.gameObject.SetActive(false);
            else
                button.gameObject.SetActive(true);
            widget.alpha = 0.5f;
        }
    }

    /// <summary>
    /// Called through localTimeWork with the current TimeWork, which this method ignores. It reads
    /// the MARKET_HIDDEN timer from TimeManager instead. On expiry it clears the label, re-runs the
    /// button setter so the closed state appears, and removes itself so it stops ticking.
    /// </summary>
    private void SetHiddenMarketTimeUI(TimeWork work)
    {
        if (MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.MARKET_HIDDEN))
        {
            Label_HiddenMarketTime.text = string.Empty;
            SetHiddenMarketButton();
            localTimeWork.StopWork(SetHiddenMarketTimeUI);
        }
        else
        {
            Label_HiddenMarketTime.text = MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.MARKET_HIDDEN, TimeWork.ETIME_FORMAT.HH_MM_SS);
        }
    }

    /// <summary>
    /// Same pattern as SetHiddenMarketTimeUI, but keyed on MARKET_BLACK and writing
    /// Label_BlackMarketTime.
    /// </summary>
    private void SetBlackMarketTimeUI(TimeWork work)
    {
        if (MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.MARKET_BLACK))
        {
            Label_BlackMarketTime.text = string.Empty;
            SetBlackMarketButton();
            localTimeWork.StopWork(SetBlackMarketTimeUI);
        }
        else
        {
            Label_BlackMarketTime.text = MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.MARKET_BLACK, TimeWork.ETIME_FORMAT.HH_MM_SS);
        }
    }

    public void MovePanelToButton(UI_HomeButton.eHOMEBUTTON button)
    {
        // trScrollTemp is placed at the button's world position so its localPosition gives that
        // point in its parent's space, and the scroll view is shifted by that offset.
        var position = GetContentsButton(button).transform.position;
        trScrollTemp.position = position;
        Scroll_Home.MoveRelative(trScrollTemp.localPosition);
    }

    /// <summary>
    /// Springs the scroll view toward a clamped position. Example: a current local x of 100 and a
    /// target local x of 800 give -700, which is clamped to -658, while a result of 30 becomes 0.
    /// Values between the limits keep the scroll view's own y and z, and the spring runs at
    /// strength 3.
    /// </summary>
    public void MovePanel(Vector3 worldPos)
    {
        trScrollTemp.position = worldPos;
        var target = new Vector3(trScrollTemp.localPosition.x, 0f);
        var moveP = (Scroll_Home.transform.localPosition - target);
        if (moveP.x < -658f)
            moveP = new Vector3(-658f, 0f);
        else if (moveP.x > 0f)
            moveP = new Vector3(0f, 0f);

        SpringPanel.Begin(Scroll_Home.gameObject, moveP, 3f);
    }

    public void OnClickEmptyContents()
    {
        OpenToastUpdateLater();
    }

    public void OnClickRaid()
    {
        MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.RAID, false);
    }

    private void OpenToastUpdateLater()
    {
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Info13", 0.5f);
    }
}
