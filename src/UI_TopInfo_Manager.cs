/*
 * Controls the top-info layer for whichever panel is current. SetTopInfo reads the current panel
 * from PanelManager. For non-semi panels it has the UI_TopInfo singleton place its slots and
 * refresh values, then shows or hides the home info block per panel, and refreshes the home
 * quick-button alarms when that block is visible. It also shows the monthly-reward badge while its
 * timer runs, with a press-to-show description. The server-init popup starts a remaining-time
 * TimeWork on localTimeWork that updates a countdown label until the popup is released.
 */
using System.Text;

using UnityEngine;

public class UI_TopInfo_Manager : PanelBase
{
    [SerializeField]
    private UI_HomeInfo _uiHomeInfo;
    //----------------------------------------------------------------------
    [SerializeField]
    private UI_TopInfo _uiTopInfo;

    public UI_HomeInfo script_HomeInfo
    {
        get{ return _uiHomeInfo; } 
    }

    public UI_TopInfo script_TopInfo
    {
        get { return _uiTopInfo; }
    }

    [SerializeField]
    private GameObject goMonthReward;
    [SerializeField]
    private GameObject goMonthReward_Des;
    [SerializeField]
    private UILabel Label_MonthInfo;

    [SerializeField]
    private UILabel Label_remainTimeToInit;
    [SerializeField]
    private UILabel Label_InitTimeInfo;
    [SerializeField]
    private GameObject goInitTimeInfo;


    LocalRefeatingTimeWork localTimeWork;
    TimeWork initTime;
    /// <summary>
    /// Each entry is a string key, or keys joined by "+", passed to Info_Manager.String.GetString;
    /// OnPressInitTimeInfo puts each result on its own line.
    /// </summary>
    string[] strInitDes = new string[]
    {
        "Mission2", 
        "Chest7+Chest1",
        "Guild24",
        "DailyDungeon1",
        "Mission_Name16+TestTower6",
        "Arena1+TestTower6",
        "SummonersWar1+TestTower10",
        "TestTower1+TestTower6",
        "Item_Name7+Cash9",
        "Unit8+Cash9",
        "Attenance2+TestTower10",
    };

    string strInitTime = "Arena16+TestTower10";

    protected override void Awake()
    {
        base.Awake();

        // Created here but started only when OnPressInitTimeInfo runs, and stopped by
        // ReleaseInitTimeInfo.
        localTimeWork = new LocalRefeatingTimeWork(this);
    }

    protected override void OnDestroy()
    {
        _uiHomeInfo = null;
        _uiTopInfo = null;

        goMonthReward = null;
        goMonthReward_Des = null;
        Label_MonthInfo = null;

        Label_remainTimeToInit = null;
        goInitTimeInfo = null;
        base.OnDestroy();
    }

	/// <summary>
	/// Semi panels skip slot layout and the home-info toggling. Panels not listed in the inner
	/// switch leave home info as it was. The alarm check at the end runs for any panel whenever
	/// home info is still active.
	/// </summary>
	public void SetTopInfo()
	{
        SetMonthReward();

        // 유저 정보 갱신
        MonoSingleton<UI_TopInfo>.instance.SetUserInfo();

        // 활성화 될 패널 정보 로드
        PanelManager.EPANEL _newPanel = MonoSingleton<PanelManager>.instance.GetNowPanel();

        // 현재 활성화 될 패널 탑 퀵슬롯 정보 세팅
        if (PanelBase.EPANEL_TYPE.EPANEL_SEMI != MonoSingleton<PanelManager>.instance.GetPanelType(_newPanel))
        {
            MonoSingleton<UI_TopInfo>.instance.SetTopSlot(_newPanel);
            MonoSingleton<UI_TopInfo>.instance.UpdateAllTop();

            switch (_newPanel)
            {
                case PanelManager.EPANEL.HOME:
                    script_HomeInfo.gameObject.SetActive(true);
                    break;
                case PanelManager.EPANEL.ADVENTURE_ENTER:
                    // 특정 스테이지는 버튼 리스트 활성화 안됨(숨겨짐)
                    if (Info_Map.eAPPEARPLACE.NOT < MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.CheckAppearPlaceType())
                    {
                        script_HomeInfo.gameObject.SetActive(false);
                    }
                    else
                    {
                        if (!script_HomeInfo.gameObject.activeSelf)
                            script_HomeInfo.gameObject.SetActive(true);
                        if (script_HomeInfo.GetButtonState())
                            script_HomeInfo.OnClose();
                    }
                    break;
                case PanelManager.EPANEL.UNIT:
                case PanelManager.EPANEL.FRIEND:
                case PanelManager.EPANEL.GUILD:
                case PanelManager.EPANEL.MARKET:
                case PanelManager.EPANEL.ARENA:
                case PanelManager.EPANEL.DAILY_DUNGEON:
                case PanelManager.EPANEL.SUMMONBATTLE:
                case PanelManager.EPANEL.CHAOSTOWER:
                case PanelManager.EPANEL.CHEST:
                case PanelManager.EPANEL.EXPLORE:
                case PanelManager.EPANEL.TESTTOWER:
                case PanelManager.EPANEL.SPELLBOOK:
                case PanelManager.EPANEL.DECKSETTING:
                case PanelManager.EPANEL.EVENT:
                case PanelManager.EPANEL.RAID:
                    script_HomeInfo.gameObject.SetActive(false);
                    break;
            }
        }

        //[TAG_EVENT] 상단 퀵슬롯 활성화 중일경우 알람 갱신.
        //[TAG_EXCEPTION] Trigger Mission Update가 매 time마다 뿌려짐. 애초에 HomeInfo가 Active SetFalse시점 알람 갱신.
        if (script_HomeInfo.gameObject.activeSelf)  script_HomeInfo.CheckQuickButtonAlarm();
    }

    void SetMonthReward()
    {
        // The badge is visible exactly while the MONTH_PURCHASE timer has not ended.
        goMonthReward.SetActive(
            !MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.MONTH_PURCHASE));
    }

    public void OnPressMonthReward()
    {
        // Builds the text as: the description string, a newline, then a second string, a space,
        // the remaining days, and a closing string. The description panel stays open until
        // ReleaseMonthReward.
        StringBuilder sb = new StringBuilder();
        string strDay = MonoSingleton<TimeManager>.instance.GetTimeString(
            TimeWork.ETIME_KEY.MONTH_PURCHASE, 
            TimeWork.ETIME_FORMAT.DD);

        sb.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Mission_Desc14"));
        sb.Append("\n");
        sb.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Mission11"));
        sb.Append(string.Format(" {0}", strDay));
        sb.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Info14"));

        Label_MonthInfo.text = sb.ToString();

        goMonthReward_Des.SetActive(true);
    }

    public void ReleaseMonthReward()
    {
        goMonthReward_Des.SetActive(false);
    }


#region Server Init Time
    /// <summary>
    /// Tick callback for the init countdown. When the passed work has ended, initTime is rebuilt
    /// from TimeManager.GetRemainTimeToInit(). The label is written from the passed work each tick.
    /// </summary>
    void SetServerInitTime(TimeWork work)
    {
        if (work.IsEnd())
        {
            initTime = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME
                , TimeManager.GetRemainTimeToInit(), null);
        }

        Label_remainTimeToInit.text = work.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS);
    }
    
    public void OnPressInitTimeInfo()
    {
        MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupInitTime);
        // A fresh remaining-time work is built and inserted on every press, so the countdown
        // starts from the current time to init.
        initTime = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME
            , TimeManager.GetRemainTimeToInit(), null);
        localTimeWork.InsertWork(SetServerInitTime, initTime);

        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < strInitDes.Length; ++i)
        {
            sb.AppendLine(MonoSingleton<Info_Manager>.instance.String.GetString(strInitDes[i]));
        }

        Label_InitTimeInfo.text = sb.ToString();
        goInitTimeInfo.SetActive(true);

        // Turning repeating off then on restarts localTimeWork, so the countdown ticks from this
        // press even if it was already running.
        StopAllCoroutines();

        localTimeWork.OffRefeating();
        localTimeWork.OnRefeating();
    }

    public void ReleaseInitTimeInfo()
    {
        goInitTimeInfo.SetActive(false);
        // Stopping the repeating work here ends countdown updates while the popup is hidden; the
        // next OnPressInitTimeInfo starts it again.
        localTimeWork.OffRefeating();
    }
#endregion Server Init Time
}
