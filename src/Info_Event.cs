/*
 * Holds event text loaded from the event table and the list of events currently running, and
 * answers reward questions about them. SetNowEventList replaces the running list from a server
 * list, and SetNowEvent adds or replaces one entry by PID. CheckAtEventReward tests an event
 * against the server time kept by TimeManager. The monthly attendance reward value is only stored
 * and returned.
 */
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using BrivaFen;
using System;

public class Info_Event : InfoType
{
    private const string c_Event_Table = "Event_Table";

    private int iCurMonth_Char_AttendanceReward;                        // GameBacisTable LocalPID : 4006

    /// <summary>
    /// Filled by Data_Init and keyed by event PID; TryGetEventText reads from it.
    /// </summary>
    private Dictionary<int, Master_EventText> _dicEventText = new Dictionary<int, Master_EventText>();

    private List<SEvent> lstNowEvent = new List<SEvent>();  // 현재 진행중인 이벤트

    public int m_CurMonth_AttendanceReward
    {
        get { return iCurMonth_Char_AttendanceReward; }
        set { iCurMonth_Char_AttendanceReward = value; }
    }

    public override void Data_Init()
    {
        _dicEventText = LoadFile<Dictionary<int, Master_EventText>>(c_Event_Table);
    }

    public override void Data_Release()
    {
        Util.DicDeleteAll(ref _dicEventText);
        lstNowEvent.Clear();
    }

    [Serializable]
    public class Master_EventText
    {
        public readonly int iPID;
        public readonly string strName;
        public readonly string strDesc;
    }

    /// <summary>
    /// Copies the given list, so later changes to the caller's list don't reach this one. It then
    /// appends one extra default entry whose event type is NONE (0), after the server's events.
    /// </summary>
    public void SetNowEventList(List<SEvent> lstEvent)
    {
        lstNowEvent = new List<SEvent>(lstEvent);
        SEvent sdEndTime;
        sdEndTime = new SEvent();
        sdEndTime.byEventType = (byte)Info_Event.EEVENT_REWARD_STATE.NONE;
        lstNowEvent.Add(sdEndTime);
    }
    /// <summary>
    /// 이벤트 리스트 옵젝 리턴
    /// </summary>
    /// <returns></returns>
    public List<SEvent> GetNowEventList()
    {
        return lstNowEvent;
    }
    /// <summary>
    /// 이벤트 PID로 검색
    /// </summary>
    /// <param name="pid"></param>
    /// <returns></returns>
    public SEvent GetNowEvent(int pid)
    {
        // Matches the first entry with this PID; when none matches, List.Find returns the default
        // value of SEvent.
        return lstNowEvent.Find(item => item.iPID == pid);
    }
    /// <summary>
    /// 이벤트 정보 셋팅
    /// </summary>
    /// <param name="nowEvent"></param>
    public void SetNowEvent(SEvent nowEvent)
    {
        // Upserts by PID: an unseen PID is appended at the end, otherwise the entry at the found
        // position is overwritten, which keeps the list order.
        int _nIndex = lstNowEvent.FindIndex(item => item.iPID == nowEvent.iPID);
        if (_nIndex == -1)
            lstNowEvent.Add(nowEvent);
        else
            lstNowEvent[_nIndex] = nowEvent;
    }
    /// <summary>
    /// 이벤트 리워드 상태 정보
    /// </summary>
    public enum EEVENT_REWARD_STATE : byte
    {
        NONE = 0,       // 보상 상태 NONE
        RECEIVED = 1,   // 보상 상태 받은 정보
        ON = 2,         // 보상 상태 받을 수 있는 상태
        END = 3
    }
    /// <summary>
    /// 이벤트 리워드 리턴 정보 reward의 보상 상태를 리턴
    /// </summary>
    /// <param name="reward"></param>
    /// <returns></returns>
    public byte GetEventRewardState(SEvent_Reward reward)
    {
        // Maps the server flag byIsReward onto the enum: 1 gives RECEIVED, 2 gives ON, and any
        // other value, including 3, gives NONE.
        byte _byState = (byte)EEVENT_REWARD_STATE.NONE;

        if (reward.byIsReward == 1)
            _byState = (byte)EEVENT_REWARD_STATE.RECEIVED;
        else if (reward.byIsReward == 2)
            _byState = (byte)EEVENT_REWARD_STATE.ON;
        else
            _byState = (byte)EEVENT_REWARD_STATE.NONE;

        return _byState;
    }
    /// <summary>
    /// 이벤트  UI 보상 확인
    /// </summary>
    /// <param name="_sEvent"></param>
    /// <returns></returns>
    public bool CheckAtEventReward(SEvent _sEvent)
    {
        DateTime _dtStart = TimeManager.UNIXtoDateTime(_sEvent.lStartTime);
        DateTime _dtEnd = TimeManager.UNIXtoDateTime(_sEvent.lEndTime);

        // The event counts only while the server time lies in [start, end), start inclusive and
        // end exclusive, so at exactly the end time the method returns false.
        if (_dtStart <= MonoSingleton<TimeManager>.instance.dtServerTime && _dtEnd > MonoSingleton<TimeManager>.instance.dtServerTime)
        {
            if (_sEvent.lstEventReward == null)
            {
                Debug.LogWarning(string.Format("CheckAtEventReward(evetPID: {0}) is NOT exist in Info_Event!!!", _sEvent.iPID));
                return false;
            }
            // Returns true at the first reward in the ON state (2) for event types 2, 3, 4 and 5.
            // Other event types fall through every case and end with false. Example: type 3 with
            // rewards flagged 1 then 2 returns true at the second.
            for (int i = 0; i < _sEvent.lstEventReward.Count; i++)
            {
                switch (_sEvent.byEventType)
                {
                    case 0x02:       // 일일 출석 체크 이벤트
                        if (_sEvent.lstEventReward[i].byIsReward == (byte)EEVENT_REWARD_STATE.ON)
                            return true;
                        break;
                    case 0x03:
                    case 0x05:
                        if (_sEvent.lstEventReward[i].byIsReward == (byte)EEVENT_REWARD_STATE.ON)
                            return true;
                        break;
                    case 0x04:       // 태백 면허 일일 미션
                        if (_sEvent.lstEventReward[i].byIsReward == (byte)EEVENT_REWARD_STATE.ON)
                            return true;
                        break;
                }
            }
        }

        return false;
    }
    /// <summary>
    /// 이벤트 배너 텍스쳐 경로 리턴
    /// </summary>
    /// <param name="eventType"></param>
    /// <returns></returns>
    public static string GetEventBannerTextruePath(byte eventType)
    {
        // The event type is formatted as its decimal number, so type 3 maps to
        // Icon/Event/image_event_3.
        return string.Format("Icon/Event/image_event_{0}", eventType);
    }

    public bool TryGetEventText(int pid, out Master_EventText info)
    {
        return _dicEventText.TryGetValue(pid, out info);
    }

}
