/*
 * Runs the event panel: it caches the current event list from Info_Manager, shows red-dot badges
 * on each tab toggle, and shows one of five tabs while closing the others. OpenPanel asks the
 * server for the event list. ActiveEvent then loads the cached list, picks a starting tab and
 * starts the once-a-second refresh loop, which CloseEvent stops. lstEventData and eNowTab are
 * shared by every tab method. The tab buttons and badges are matched to EEVENT_TOGGLE_TYPE by list
 * position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using BrivaFen;

public class UI_Event_Panel : PanelBase {
	#region Definition
	/// <summary>
	/// Compared as bytes against SEvent.byEventType; END marks a tab with no event behind it.
	/// </summary>
	public enum EEVENT_CLIENT_TYPE : byte
	{
		ATTENDANCE = 0,
		NOTICE = 1,
		SEVENDAY_ATTENDANCE = 2,
		SUM_CHARGE = 3,
		SUM_CONNECT_TIME = 4,
		MYSTIC_CHEST = 5,
		END,
	}
	/// <summary>
	/// Values double as indexes into lstTabButton and lstToggleAlarm, so the inspector order of
	/// those lists must follow this order.
	/// </summary>
	public enum EEVENT_TOGGLE_TYPE : byte
	{
		BANNER_LIST = 0,
		ATTENDANCE,
		SEVENDAY_ATTEND,
		ACCURE_TIME,
		ACCURE_DIA,
		END,
	}
	private List<SEvent> lstEventData = new List<SEvent>();
	private EEVENT_TOGGLE_TYPE eNowTab;
	#endregion Definition

	#region Tab
	[SerializeField]
	private UI_Event_BannerList Tab_eventBanner;
	public UI_Event_BannerList m_eventBanner_Tab { get { return Tab_eventBanner; } private set { Tab_eventBanner = value; } }
	[SerializeField]
	private UI_Event_7Day Tab_7dayReward;
	public UI_Event_7Day m_7dayReward_Tab { get { return Tab_7dayReward; } private set{ Tab_7dayReward = value; } }
	[SerializeField]
	private UI_Event_Accure Tab_AccureReward;
	/// <summary>
	/// Each read initializes the tab on first use, passing this panel, and that includes the null
	/// checks in SetEventTab.
	/// </summary>
	public UI_Event_Accure m_AccureReward_Tab {
		get
		{
			if(!Tab_AccureReward.bInit)
				Tab_AccureReward.InitObject(this);
			return Tab_AccureReward;
		}
		private set{ Tab_AccureReward = value;} 
	}
	[SerializeField]
	private UI_Event_Attend Attendance_Tab;
	/// <summary>
	/// Like m_AccureReward_Tab, but InitObject takes no panel argument.
	/// </summary>
	public UI_Event_Attend m_Attendance_Tab
	{
		get
		{
            if (!Attendance_Tab.bInit)
				Attendance_Tab.InitObject();
			return Attendance_Tab;
		}
		private set{ Attendance_Tab = value;} 
	}
	/// <summary>
	/// Only the button whose index equals the current toggle value is active.
	/// </summary>
	[SerializeField]
	private List<GameObject> lstTabButton;
	[SerializeField]
	private List<UI_Alarm> lstToggleAlarm;
	#endregion Tab

	#region Seconds Refresh Method
	/// <summary>
	/// Called by SecondRefresh; AddSecondRefreshMethod keeps duplicates out.
	/// </summary>
	private List<SecondsRefreshMethod> lstSecondsRefeshMethod = new List<SecondsRefreshMethod>();
	public delegate void SecondsRefreshMethod();
	#endregion

	#region Function
    /// <summary>
    /// Replaces the cache with the manager's current list, then recomputes every badge from it.
    /// </summary>
    public void SetEventData()
    {
		lstEventData = MonoSingleton<Info_Manager>.instance.Event.GetNowEventList();
		RefreshTabAlarm();
    }

	public List<BrivaFen.SEvent> GetEventData()
	{
		// Returns a new list, so callers adding or removing entries leave the cache unchanged.
		return new List<SEvent>(lstEventData);
	}

	/// <summary>
	/// Replaces the entry with the same iPID, and does nothing if none matches; badges are not
	/// recomputed.
	/// </summary>
	public void ModifyEventData(SEvent _eventData)
	{
		int index = lstEventData.FindIndex(item => item.iPID == _eventData.iPID);
		if (index == -1)	return;

		lstEventData[index] = _eventData;
	}

	private bool CheckContainEventType(byte _byType)
	{
		int index = lstEventData.FindIndex(item => item.byEventType == _byType);
		return index != -1;
	}

	/// <summary>
	/// Only the three event-backed tabs map to an event type; the banner and attendance tabs get
	/// END, so OnToggle skips the presence check for them.
	/// </summary>
	private EEVENT_CLIENT_TYPE ConvertEnumToggleToEvent(EEVENT_TOGGLE_TYPE _toggle)
	{
		switch(_toggle)
		{
		case EEVENT_TOGGLE_TYPE.ACCURE_DIA:	return EEVENT_CLIENT_TYPE.SUM_CHARGE;
		case EEVENT_TOGGLE_TYPE.ACCURE_TIME:	return EEVENT_CLIENT_TYPE.SUM_CONNECT_TIME;
		case EEVENT_TOGGLE_TYPE.SEVENDAY_ATTEND: return EEVENT_CLIENT_TYPE.SEVENDAY_ATTENDANCE;
		}
		return EEVENT_CLIENT_TYPE.END;
	}

	/// <summary>
	/// Reopens eNowTab directly instead of through OnToggle, so there is no presence check, no
	/// toast and no change to button states.
	/// </summary>
	public void RefreshEventData()
	{
		SetEventData();
		SetEventTab(eNowTab);
	}

	/// <summary>
	/// Walks the badges by position, with _toggle as the toggle value; for example, badge 2 is
	/// SEVENDAY_ATTEND and looks up the SEVENDAY_ATTENDANCE event. Badge 0 and any badge past
	/// ACCURE_DIA fall to default and stay off.
	/// </summary>
	private void RefreshTabAlarm()
	{
		IEnumerator<UI_Alarm> _itr = lstToggleAlarm.GetEnumerator();
		int _toggle = 0;
		byte byEventType = 0;
		while(_itr.MoveNext())
		{
			bool bAlarm = false;
			switch((EEVENT_TOGGLE_TYPE)(byte)_toggle)
			{
			case EEVENT_TOGGLE_TYPE.ACCURE_DIA:	byEventType = (byte)EEVENT_CLIENT_TYPE.SUM_CHARGE;
				break;
			case EEVENT_TOGGLE_TYPE.ACCURE_TIME:	byEventType = (byte)EEVENT_CLIENT_TYPE.SUM_CONNECT_TIME;
				break;
			case EEVENT_TOGGLE_TYPE.SEVENDAY_ATTEND:	byEventType = (byte)EEVENT_CLIENT_TYPE.SEVENDAY_ATTENDANCE;
				break;
			case EEVENT_TOGGLE_TYPE.ATTENDANCE:	byEventType = (byte)EEVENT_CLIENT_TYPE.END;
				// Attendance has no event entry, so it uses the global attendance alarm flag
				// instead.
				bAlarm = UI_Alarm.GetAlarm((int)UI_Alarm.EALARM_TPYE.EALARM_ATTENDANCE);
				break;
			default:
				byEventType = (byte)EEVENT_CLIENT_TYPE.END;
				break;
			}

			if(byEventType != (byte)EEVENT_CLIENT_TYPE.END)
			{
				SEvent Data = lstEventData.Find(item => (byEventType == item.byEventType));
				// An iPID of 0 counts as no such event, which leaves the badge off.
				if (Data.iPID != 0) 
				{
					bAlarm = MonoSingleton<Info_Manager>.instance.Event.CheckAtEventReward(Data);
				}
			}

			_itr.Current.SetAlarmPrefab(70f,25f,bAlarm);

			++_toggle;
		}
	}
	#endregion Function

	#region Event Tab
	public void OnBannerTab()
	{
		OnToggle(EEVENT_TOGGLE_TYPE.BANNER_LIST);
	}

	public void OnAttendTab()
	{
		OnToggle(EEVENT_TOGGLE_TYPE.ATTENDANCE);
	}

	public void On7DayTab()
	{
		OnToggle(EEVENT_TOGGLE_TYPE.SEVENDAY_ATTEND);
	}

	public void OnDiaAccureTab()
	{
		OnToggle(EEVENT_TOGGLE_TYPE.ACCURE_DIA);
	}

	public void OnTimeAccureTab()
	{
		OnToggle(EEVENT_TOGGLE_TYPE.ACCURE_TIME);
	}

	public void OnToggle(EEVENT_TOGGLE_TYPE _type)
	{
		EEVENT_CLIENT_TYPE eEvent = ConvertEnumToggleToEvent(_type);
		// Event-backed tabs with no matching event show a toast and keep the current tab's buttons,
		// content and eNowTab.
		if (eEvent != EEVENT_CLIENT_TYPE.END)
		{
			bool bContain = CheckContainEventType((byte)eEvent);
			if (!bContain)
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg361", 1f);
				return;
			}
		}
		eNowTab = _type;

		byte _byType = (byte) _type;
		int _tabIndex = 0;
		IEnumerator<GameObject> _itr = lstTabButton.GetEnumerator();
		while(_itr.MoveNext())
		{
			// For example, ACCURE_TIME (3) activates only the fourth button.
			_itr.Current.SetActive(_byType == _tabIndex);
			++_tabIndex;
		}
		SetEventTab( _type );
	}

	/// <summary>
	/// Each case closes the other tabs and then opens its own. ACCURE_DIA and ACCURE_TIME share one
	/// tab object and differ only in which event they pass to it.
	/// </summary>
	private void SetEventTab(EEVENT_TOGGLE_TYPE _type)
	{
		switch(_type)
		{
		case EEVENT_TOGGLE_TYPE.BANNER_LIST:
			if(m_7dayReward_Tab != null) m_7dayReward_Tab.CloseTab();
			if(m_Attendance_Tab != null) m_Attendance_Tab.CloseTab();
			if(m_AccureReward_Tab != null) m_AccureReward_Tab.CloseTab();
			m_eventBanner_Tab.OpenBannerListTab();
			break;
		case EEVENT_TOGGLE_TYPE.ACCURE_DIA:
			if(m_eventBanner_Tab != null) m_eventBanner_Tab.CloseTab();
			if(m_7dayReward_Tab != null) m_7dayReward_Tab.CloseTab();
			if(m_Attendance_Tab != null) m_Attendance_Tab.CloseTab();
			SEvent _challenge = lstEventData.Find(item => item.byEventType == (byte)EEVENT_CLIENT_TYPE.SUM_CHARGE);
            // A byState of 1 sends a read request to the server; the tab opens with the cached
            // data either way.
            if (_challenge.byState == 1)
            {
				Singleton<NetManager_GS>.instance.Send_Req_Event_Read(_challenge.iPID);
			}
			m_AccureReward_Tab.OpenAccureRewardTab(_challenge);
			break;
		case EEVENT_TOGGLE_TYPE.ACCURE_TIME:
			if(m_eventBanner_Tab != null) m_eventBanner_Tab.CloseTab();
			if(m_7dayReward_Tab != null) m_7dayReward_Tab.CloseTab();
			if(m_Attendance_Tab != null) m_Attendance_Tab.CloseTab();
			SEvent _connect = lstEventData.Find(item => item.byEventType == (byte)EEVENT_CLIENT_TYPE.SUM_CONNECT_TIME);
            if (_connect.byState == 1)
            {
				Singleton<NetManager_GS>.instance.Send_Req_Event_Read(_connect.iPID);
			}
			m_AccureReward_Tab.OpenAccureRewardTab(_connect);
			break;
		case EEVENT_TOGGLE_TYPE.ATTENDANCE:
			if(m_eventBanner_Tab != null) m_eventBanner_Tab.CloseTab();
			if(m_7dayReward_Tab != null) m_7dayReward_Tab.CloseTab();
			if(m_AccureReward_Tab != null) m_AccureReward_Tab.CloseTab();
			// With no cached attendance list, or with the alarm set, this only requests the reward
			// list and does not open the tab here.
			if(!MonoSingleton<Info_Manager>.instance.Attendance.IsHaveAttendList() || UI_Alarm.GetAlarm((int)UI_Alarm.EALARM_TPYE.EALARM_ATTENDANCE))
			{
				Singleton<NetManager_GS>.instance.Send_Req_Attendance_RewardList();	
			}
			else
				m_Attendance_Tab.OpenAttendanceTab();
			break;
		case EEVENT_TOGGLE_TYPE.SEVENDAY_ATTEND:
			if(m_eventBanner_Tab != null) m_eventBanner_Tab.CloseTab();
			if(m_Attendance_Tab != null) m_Attendance_Tab.CloseTab();
			if(m_AccureReward_Tab != null) m_AccureReward_Tab.CloseTab();
			SEvent _7day = lstEventData.Find(item => item.byEventType == (byte)EEVENT_CLIENT_TYPE.SEVENDAY_ATTENDANCE);
            if (_7day.byState == 1)
            {
				Singleton<NetManager_GS>.instance.Send_Req_Event_Read(_7day.iPID);
			}
			m_7dayReward_Tab.Open7DayRewardTab(_7day);
			break;
		}
	}

	/// <summary>
	/// Returns false when an equal delegate is already registered.
	/// </summary>
	public bool AddSecondRefreshMethod(SecondsRefreshMethod _method)
	{
		if(!lstSecondsRefeshMethod.Contains(_method))
		{
			lstSecondsRefeshMethod.Add(_method);
			return true;
		}
		return false;
	}

	public bool RemoveSecondRefreshMethod(SecondsRefreshMethod _method)
	{
		// Returns true only when the method was registered.
		return lstSecondsRefeshMethod.Remove(_method);
	}

	/// <summary>
	/// Runs until StopAllCoroutines in CloseEvent. One callback runs per frame, then a one-second
	/// wait, so a pass over n callbacks spans n frames plus a second. Each pass walks a copy of the
	/// list, so methods added or removed mid-pass take effect from the next pass.
	/// </summary>
	private IEnumerator SecondRefresh()
	{
		while(true)
		{
			IEnumerator<SecondsRefreshMethod> _itr = new List<SecondsRefreshMethod>(lstSecondsRefeshMethod).GetEnumerator();
			while(_itr.MoveNext())
			{
				// Null entries are skipped without a frame wait.
				if (_itr.Current != null)
				{
					_itr.Current.Invoke();
					yield return new WaitForEndOfFrame();
				}
			}
			yield return new WaitForSeconds(1f);
		}
	}

	/// <summary>
	/// Chooses the tab by priority: a pending attendance alarm first, then a claimable seven-day
	/// reward, and otherwise the banner list.
	/// </summary>
	public EEVENT_TOGGLE_TYPE CheckAutoReceive()
	{
		bool bAttendAlarm = UI_Alarm.GetAlarm((int)UI_Alarm.EALARM_TPYE.EALARM_ATTENDANCE);
		if(bAttendAlarm) return EEVENT_TOGGLE_TYPE.ATTENDANCE;
		SEvent _sevenDayEvent = lstEventData.Find(item => item.byEventType == (byte)EEVENT_CLIENT_TYPE.SEVENDAY_ATTENDANCE);
		if (MonoSingleton<Info_Manager>.instance.Event.CheckAtEventReward(_sevenDayEvent)) return EEVENT_TOGGLE_TYPE.SEVENDAY_ATTEND;
		return EEVENT_TOGGLE_TYPE.BANNER_LIST;
	}
	#endregion Event Tab

	#region Panel
	protected override void Awake () {
		base.Awake();
	}

	protected override void OnDestroy () {
		Util.ListDeleteAll(lstTabButton);
		Util.ListDeleteAll(lstToggleAlarm);
		base.OnDestroy();
	}
	
	protected override void CloseEvent () {
		// Ends the SecondRefresh loop, along with any other coroutine on this panel.
		StopAllCoroutines();
	}

	public override void ESCCloseEvent ()
	{
		// When the attendance reward popup is showing, ESC closes only the attendance tab and the
		// panel stays open.
		if (m_Attendance_Tab.m_activeSelf && m_Attendance_Tab.m_RewardPopup.m_activeSelf)
		{
            m_Attendance_Tab.CloseTab();
		}
		else
			base.ESCCloseEvent();
	}

	public override void OpenPanel (bool _bOnReturn = false)
	{
		base.OpenPanel(_bOnReturn);
		// Asks the server for the event list; ActiveEvent reads whatever list Info_Manager holds
		// at that time.
		MonoSingleton<Info_Manager>.instance.Send_Req_Event_List(Info_Manager.EEVENT_SENDTYPE.EOPEN);
	}
	
	/// <summary>
	/// The data is loaded first so CheckAutoReceive and OnToggle see the fresh list. Each
	/// activation starts one refresh loop, which relies on CloseEvent to stop it.
	/// </summary>
	protected override void ActiveEvent () {
		SetEventData();
		EEVENT_TOGGLE_TYPE _toggle = CheckAutoReceive();
		OnToggle(_toggle);
		StartCoroutine(SecondRefresh());
	}
	#endregion Panel
}
