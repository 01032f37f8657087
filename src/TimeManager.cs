/*
 * Keeps a local copy of server time and drives timed counters from it. TimeManager advances
 * dtServerTime by one second on each real-time tick, and on the same tick calls PlayWork on every
 * TimeWork it holds under an ETIME_KEY. TimeWork.Create builds either a countdown, which fires its
 * callback once on reaching zero, or a count-up. InitTimer should run before any END_TIME work is
 * created, because that countdown is measured against dtServerTime. Static helpers convert between
 * Unix seconds and DateTime and compute the seconds left until fixed server hours.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using Debug = UnityEngine.Debug;


public abstract class TimeWork
{
	/// <summary>
	/// REMAIN_TIME takes a duration in seconds, END_TIME takes the Unix timestamp of the end, and
	/// INCREASE_TIME takes a starting count in seconds.
	/// </summary>
	public enum ETIME_FLOW : byte
	{
		REMAIN_TIME = 0x00,
		END_TIME = 0x01,
		INCREASE_TIME = 0x02,
	}

	public enum ETIME_FORMAT : byte
	{
		HH_MM_SS = 0x00,
		MM_SS = 0x01,
		MM = 0x02,
		DD = 0x03,
	}

	public enum EWORK_STATE : byte
	{
		WORK_PLAYING = 0x00,
		WORK_END = 0x01,
	}

	public enum ETIME_KEY : byte
	{
		ACCURE_TIME,
		STAMINA,
		SKILLPOINT,
		CLEARTICKET,
		MONTH_PURCHASE,
		MARKET_HIDDEN,
        MARKET_BLACK,
		SKILLPOINT_UI,
        MARKET_REFRESH_NORMAL,
        MARKET_REFRESH_HIDDEN,
        MARKET_REFRESH_BLACK,
        MARKET_REFRESH_ARENA,
        MARKET_REFRESH_WAR,
        MARKET_REFRESH_GUILD,
		GUILD_WATING_TIME,
	}
	
	public delegate void AtTimeMethod(TimeWork timework);
	protected EWORK_STATE		eWorkState;
	
	protected ETIME_FLOW		eFlow;
	/// <summary>
	/// Holds the raw value passed in. After construction, only IncreaseTimeWork keeps it in step
	/// with mTime.
	/// </summary>
	protected long				lTimeValue = 0;
	protected AtTimeMethod		atTimeMethod;
	/// <summary>
	/// The time each work shows and tests: time left for countdowns, elapsed time for count-ups.
	/// </summary>
	protected TimeSpan			mTime;

	public static TimeWork Create(ETIME_FLOW flow, long lValue, AtTimeMethod method = null)
	{
		// END_TIME and REMAIN_TIME share RemainTimeWork, which converts the end timestamp in Init.
		// The count-up receives only the start value and no callback.
		switch(flow)
		{
		case ETIME_FLOW.END_TIME:
		case ETIME_FLOW.REMAIN_TIME:
		{
			RemainTimeWork remain = new RemainTimeWork(flow, lValue, method);
			return remain;
		}
		case ETIME_FLOW.INCREASE_TIME:
		{
			IncreaseTimeWork increase = new IncreaseTimeWork(lValue);
			return increase;
		}
		default:
		{
			Debug.LogError(string.Format("Time Work Error : time flow type is currupted. type {0}", flow));
			return null;
		}
		}
	}

	public void Dispose()
	{
		atTimeMethod = null;
	}

	protected abstract void			Init			();
	public	abstract void			PlayWork		();
	public	abstract string			GetTimeString	(ETIME_FORMAT timeformat);

	public bool						IsEnd			() { return eWorkState == EWORK_STATE.WORK_END; }
	/// <summary>
	/// Resets the work to playing and recomputes mTime, so an ended countdown can be restarted. A
	/// value already at or past zero ends it again at once and fires the callback.
	/// </summary>
	public void						SetTimeValue	(long timevalue) 
	{
		lTimeValue = timevalue;
		eWorkState = EWORK_STATE.WORK_PLAYING;
		Init();
	}
	public TimeSpan					GetTime			() { return mTime; }

	public static string			MakeTimeString	(TimeSpan time, ETIME_FORMAT timeformat)
	{
		switch(timeformat)
		{
		case ETIME_FORMAT.HH_MM_SS:
			{
                // Days are folded into hours, so 1 day 2 h 3 min 4 s formats as "26:03:04".
                int iDays = time.Days * 24;
                int iHours = time.Hours + iDays;

				return string.Format("{0:00}:{1:00}:{2:00}", iHours, time.Minutes, time.Seconds);
			}
		case ETIME_FORMAT.MM_SS:
			{
                // Hours are folded into minutes, so 1 h 5 min 7 s gives "65:07".
                int iHours = time.Minutes + time.Hours * 60;

				return string.Format("{0:00}:{1:00}", iHours, time.Seconds);
			}
		case ETIME_FORMAT.MM:
			{
				// TotalMinutes is fractional and the 00 format rounds it, so 125 seconds (2.08
				// minutes) gives "02".
				return string.Format("{0:00}", time.TotalMinutes);
			}
		case ETIME_FORMAT.DD:
			{
				// The cast truncates, so 36 hours is 1.5 days and gives "1".
				return string.Format("{0}", (int)time.TotalDays);
			}
		default:
			return time.ToString();
		}
	}
}
public class RemainTimeWork : TimeWork
{
	public RemainTimeWork(ETIME_FLOW flow, long value, AtTimeMethod method)
	{
		lTimeValue = value;
		eWorkState = EWORK_STATE.WORK_PLAYING;
		eFlow = flow;
		atTimeMethod = method;

		// If the time is already used up, Init fires the callback here, before Create returns and
		// before the work is stored anywhere.
		Init();
	}

	protected override void Init()
	{
		switch(eFlow)
		{
		case ETIME_FLOW.REMAIN_TIME:
			mTime = TimeSpan.FromSeconds(lTimeValue);
			break;
		case ETIME_FLOW.END_TIME:
			{
				DateTime dateTime = TimeManager.UNIXtoDateTime(lTimeValue);
				// Both sides are local times produced by UNIXtoDateTime, so the result is the time
				// left until the end according to the current server clock.
				mTime = dateTime - TimeManager.instance.dtServerTime;
				break;
			}
		}
	
		if(mTime.TotalSeconds <= 0)
		{
			eWorkState = EWORK_STATE.WORK_END;
			if(atTimeMethod != null)
				atTimeMethod(this);
		}
	}
		
	public override void PlayWork()
	{
		// This early return makes the callback fire only once; later ticks leave mTime at its last
		// value.
		if(eWorkState == EWORK_STATE.WORK_END)
			return;
	
		// Each call removes one second, matching TimeManager's one-second tick.
		mTime = mTime.Subtract(TimeSpan.FromSeconds(1));
		if(mTime.TotalSeconds <= 0)
		{
			eWorkState = EWORK_STATE.WORK_END;
			if(atTimeMethod != null)
				atTimeMethod(this);
		}
	}

	public override string GetTimeString(ETIME_FORMAT timeformat)
	{
		return TimeWork.MakeTimeString(mTime, timeformat);
	}
}
public class IncreaseTimeWork : TimeWork
{
	public IncreaseTimeWork(long value)
	{
		lTimeValue = value;
		eWorkState = EWORK_STATE.WORK_PLAYING;
		Init();
	}

	protected override void Init()
	{
		mTime = TimeSpan.FromSeconds(lTimeValue);
	}

	public override void PlayWork()
	{
		mTime = mTime.Add(TimeSpan.FromSeconds(1));
		// Kept equal to the elapsed seconds so it stays in step with mTime.
		lTimeValue++;
	}

	public override string GetTimeString(ETIME_FORMAT timeformat)
	{
		return TimeWork.MakeTimeString(mTime, timeformat);
	}
}

public class TimeManager : MonoSingleton<TimeManager>
{
    #region Timer
    /// <summary>
    /// Server hours of the day that GetRemainHour counts toward.
    /// </summary>
    public const int iSERVER_INIT_TIME = 5;
    public const int iARENA_DAY_REWARD_TIME = 21;

    /// <summary>
    /// Static so CheckActiveTimeManager can report whether the timer object exists without touching
    /// the instance.
    /// </summary>
    private static GameObject gTimerObject = null;

    public float fDuration = 0;
    /// <summary>
    /// Real-time mark of the last tick, in seconds since startup.
    /// </summary>
    private double lStartTime;

    public DateTime dtServerTime;

    private bool bOnTimer = false;
	#endregion

    #region TimeWork

    private Dictionary<TimeWork.ETIME_KEY, TimeWork> dicTimeWork = new Dictionary<TimeWork.ETIME_KEY, TimeWork>();
    #endregion
    #region override
    protected override void Awake()
    {
        base.Awake();
        gTimerObject = this.gameObject;
        // Kept across scene loads so the clock and its works keep running.
        UnityEngine.Object.DontDestroyOnLoad(gTimerObject);
    }
    protected override void OnDestroy()
    {
        DestroyTimer();
        base.OnDestroy();
    }
    #endregion
    #region TimerFunc
    /// <summary>
    /// 유닉스 시간 변환 => 날짜
    /// </summary>
    /// <param name="seconds"></param>
    /// <returns></returns>
    static public DateTime UNIXtoDateTime(long seconds)
    {
        // The epoch date carries no time zone kind and is then shifted into the device's local
        // time zone, so the result depends on the device setting.
        double dSec = System.Convert.ToDouble(seconds);

        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(dSec);
        return TimeZone.CurrentTimeZone.ToLocalTime(dateTime);
    }

    /// <summary>
    /// 유닉스 시간 변환 => 날짜 (지역 시간 변환 없음)
    /// </summary>
    /// <param name="seconds"></param>
    /// <returns></returns>
    static public DateTime UNIXtoDateTimeNotLocal(long seconds)
    {
        double dSec = System.Convert.ToDouble(seconds);

        // No time zone shift is applied, so the result reads as UTC clock time.
        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(dSec);
        return dateTime;
    }

    /// <summary>
    /// 시간 변환 => 유닉스
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    static public long DateTimetoUNIX(DateTime dt)
    {
        // No time zone conversion is applied to dt. Convert.ToInt64 rounds fractional seconds to
        // the nearest value, with halves going to even.
        TimeSpan ts = dt - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        long lTime = System.Convert.ToInt64(ts.TotalSeconds);

        return lTime;
    }

    // 클라이언트 내부에서 사용하는 유닉스 시간 변환, 기준 시간은 1970년 1월 1일 0시 0분 0초 0밀리초

    /// <summary>
    /// 서버에 전달하기 위한 UTC 시간 반환
    /// </summary>
    /// <param name="dateTime"></param>
    /// <returns></returns>
    static public long DateTimeToUnixTimestamp(DateTime dateTime)
    {
        var unixStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // ToUniversalTime converts local or unspecified values to UTC first. Dividing the ticks
        // truncates any fraction of a second.
        long unixTimeStampInTicks = (dateTime.ToUniversalTime() - unixStart).Ticks;

        return unixTimeStampInTicks / TimeSpan.TicksPerSecond;
    }

    // 현재 시간 변환, 현지 시간
    static public long DateTimeToUnixTimestamp()
    {
        // Uses the device clock, not dtServerTime.
        return DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
    }

    static public long GetDiffSeconds(long sec1, long sec2)
    {
        return sec1 - sec2;
    }

    static public long GetDiffHours(long sec1, long sec2)
    {
        // Integer division truncates toward zero, so 7199 seconds gives 1 hour and -7199 gives -1.
        return GetDiffSeconds(sec1, sec2) / 3600;
    }

    static public long GetDiffHoursFromCurrTime(long sec)
    {
        // Positive when sec lies in the past relative to the device clock.
        long lCurrSec = DateTimeToUnixTimestamp();
        return GetDiffHours(lCurrSec, sec);
    }

    static public long GetRemainTimeToInit()
    {
        return GetRemainHour(iSERVER_INIT_TIME);
    }

    static public long GetRemainArenaDayRewardTime()
    {
        return GetRemainHour(iARENA_DAY_REWARD_TIME);
    }

    static long GetRemainHour(int hour)
    {
        // Counts down to one second before the target hour, wrapping past midnight. For target 5
        // at server time 22:00:00, this gives -18, so 6 hours, then 59 minutes and 59 seconds,
        // returning 25199.
        int iHour = hour - 1 - (instance.dtServerTime.Hour);
        if (iHour < 0)
            iHour = 24 - System.Math.Abs(iHour);

        int iMinute = 59 - (instance.dtServerTime.Minute);
        int iSec = 59 - (instance.dtServerTime.Second);

        return (iHour * 60 + iMinute) * 60 + iSec;
    }


	static public bool CheckActiveTimeManager()
	{
		return gTimerObject != null;
	}

    public void DestroyTimer()
    {
        // Ends the tick loop and disposes every work before the shared timer object is destroyed.
        StopAllCoroutines();
        ClearTimeWork();

        if (gTimerObject != null)
            DestroyObject(gTimerObject);
    }

    /// <summary>
    /// Repeated calls resynchronise the clock, while the bOnTimer guard starts the tick loop only
    /// on the first call.
    /// </summary>
    public void InitTimer(long lServerTimer)
    {
        // Timer 초기화
        SetServerTime(lServerTimer);

        // 타이머 시작
        if (bOnTimer == false)
            OnStartTimer(1);
    }
    public void SetServerTime(long lServerTimer)
    {
        dtServerTime = UNIXtoDateTime(lServerTimer);
    }

    // 실제 시간 타이머
    
    private void OnStartTimer(float _fDuration)
    {
        bOnTimer = true;
        fDuration = _fDuration;

        StartCoroutine(RealTime_Timer());
    }

    private void OnEndTimer()
    {
        bOnTimer = false;
    }

    // 실제 시간 타이머
    private IEnumerator RealTime_Timer()
    {
        // realtimeSinceStartup ignores Time.timeScale, so ticks follow wall time.
        lStartTime = Time.realtimeSinceStartup;

        while (bOnTimer)
        {
            double nNowTime = Time.realtimeSinceStartup;
            // Checked every frame. A tick fires once a full fDuration has passed since the last
            // mark.
            if ( nNowTime > (lStartTime + fDuration))
            {
                lStartTime += fDuration;
                // If the loop fell more than one step behind, the mark snaps to now, so at most
                // one tick runs per frame and missed seconds are dropped. For example, mark 10.0
                // and a frame at 13.4 move the mark to 11.0, still behind, then to 13.4, giving
                // one tick.
                if (nNowTime > (lStartTime + fDuration))
                    lStartTime = nNowTime;
                TimerCallBack();
            }
            yield return null;
        }
    }

    private void TimerCallBack()
    {
        // Adds exactly one second whatever fDuration is, so the clock relies on the one-second
        // interval that InitTimer sets.
        dtServerTime = dtServerTime.AddSeconds(1);
        OnTimeWorkPlay();
    }

    private void OnApplicationPause(bool bPause)
    {
        // On resume the local clock may lag after dropped ticks, so a server time check is
        // requested when connected.
        if (bPause == false && MonoSingleton<BrivaFen.NetGS>.instance.IsServerConnect())
        {
            Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_C2S_Sync((byte)E_C2S_Sync.eCHECK_SERVER_TIME);
        }
    }

	#endregion

    // 현재 시간에서 입력한 플러스 시간을 계산하여 리턴
    public DateTime CalTime(long lAddTime)
    {
        // Server time plus lAddTime seconds; a negative value gives a past time.
        DateTime dt = dtServerTime.AddSeconds(lAddTime);
        return dt;
    }

    #region TimeWork

    public void	InitTimeWork()
	{
	}
	public void ClearTimeWork()
	{
		if (dicTimeWork != null)
		{
			foreach (var value in dicTimeWork.Values)
			{
				value.Dispose();
			}

			Util.DicDeleteAll(ref dicTimeWork);
		}
	}

	public void AddTimeWork(TimeWork.ETIME_KEY byKey, 
        				long lTimeValue,
        				TimeWork.ETIME_FLOW flow,
		        		TimeWork.AtTimeMethod method)
	{
		// A duplicate key is logged and ignored, leaving the existing work in place. Use
		// SetTimeWork to change its value.
		if (IsContainTimeWork(byKey))
		{
			Debug.LogError(string.Format("TimeWork Error : This key value({0}) already have.", byKey));
			return;
		}

		TimeWork timework = TimeWork.Create(flow, lTimeValue, method);
		dicTimeWork.Add(byKey, timework);
	}

	public void SetTimeWork(TimeWork.ETIME_KEY byKey, 
									long lTimeValue)
	{
		if (IsContainTimeWork(byKey))
		{
			// Reuses the existing work, keeping its flow and callback.
			dicTimeWork[byKey].SetTimeValue(lTimeValue);
		}
		else
		{
			Debug.LogError(string.Format("TimeWork Error : Do not have this key value({0}).", byKey));
		}
	}

	public bool IsContainTimeWork(TimeWork.ETIME_KEY byKey)
	{
		return dicTimeWork.ContainsKey(byKey);
	}

	public bool IsEndWork(TimeWork.ETIME_KEY byKey)
	{
		if (IsContainTimeWork(byKey))
		{
			return dicTimeWork[byKey].IsEnd();
		}
		else
		{
			Debug.LogWarning(string.Format("TimeWork Warning : Do not have this key value({0}).", byKey));
			// A missing key counts as ended.
			return true;
		}
	}

	private void OnTimeWorkPlay()
	{
		// Enumerates the values directly, so a callback fired from PlayWork must not add or remove
		// works while this loop runs.
		foreach (var value in dicTimeWork.Values)
		{
			value.PlayWork();
		}
	}

	public string GetTimeString(TimeWork.ETIME_KEY key, 
									TimeWork.ETIME_FORMAT eFormat)
	{
		if (IsContainTimeWork(key))
		{
			return dicTimeWork[key].GetTimeString(eFormat);
		}
		else
		{
			// A missing key yields an empty string here, and GetTime yields zero, so callers need
			// not check first.
			return string.Empty;
		}
	}

	public TimeSpan GetTime(TimeWork.ETIME_KEY key)
	{
		if (IsContainTimeWork(key))
		{
			return dicTimeWork[key].GetTime();
		}
		else
		{
			return TimeSpan.FromSeconds(0);
		}
	}

	#endregion
}
