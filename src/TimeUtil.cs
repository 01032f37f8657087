/*
 * Keeps a process-wide time helper that provides a smoothed delta time, an FPS average over
 * half-second windows, and control of Time.timeScale for gameplay. Awake stores the instance in
 * s_This. The static setters do nothing when it is missing, and deltaTime falls back to
 * Time.deltaTime. Gameplay speed is the product of a factor (normal, fast or result-fast) and a
 * scale value: pausing writes 0, and resuming re-applies that product. An ending slow-motion
 * effect starts at a given scale and climbs back to 1 during Update, and factor changes are
 * ignored while it runs.
 */
using UnityEngine;
 
public class TimeUtil : MonoBehaviour {
    /// <summary>
    /// Length in seconds of each FPS averaging window.
    /// </summary>
    private const float c_updateInterval = 0.5f;

    private const float c_InGamePlayTimeFactor_Normal = 1.0f;
    private const float c_InGamePlayTimeFactor_Fast = 1.4f;			// 2. 인원 4명, 보스 체력 90%, 인게임 10분, 일때 대략 1.7회 진행 할 수 있으며 일반 은 약 1 회 가능하다, 1.5는 1.67회 
	/// <summary>
	/// Factor applied by InGamePlayTimeFastForResult.
	/// </summary>
	private const float c_InGamePlayResult_Fast = 1.6f;

	private const float c_InGamePlayTimeScale_Normal = 1.0f;
	private const float c_InGamePlayTimeScale_Fast = 1.5f;
	private const float c_InGamePlayTimeScale_Slow = 0.1f;

	private float _deltaTime;
    private float _fps;

    public static float deltaTime {
        get {
            return (s_This == null) ? Time.deltaTime : s_This._deltaTime;
        }
    }

    public static float timeScale {
        get {
            return Time.timeScale;
        }
    }

    /// <summary>
    /// Set by Awake, so the most recently awakened instance is the one used.
    /// </summary>
    static TimeUtil s_This = null;
	DevModeDisplay  _DevModeDisplay;

    void Awake() {
        s_This = this;

        DontDestroyOnLoad(this);
    }

    // Private memebers and methods 

    float _lastFrame;

    void Start() {
        _lastFrame = Time.realtimeSinceStartup;

        _myDelta = Time.smoothDeltaTime;
        _recalcFpsTimeLeft = c_updateInterval;
    }

    void OnDestroy() {
        s_This = null;
		_DevModeDisplay = null;
    }

    float  _myDelta;
    float  _accum = 0.0f;
    int    _frames = 0;
    float  _recalcFpsTimeLeft;

    void Update() {
        // My delta time calc.
        {
            float rt = Time.realtimeSinceStartup;
            // Measured from real time and then scaled: 0.02 s of real time at timeScale 0.5 gives
            // 0.01.
            _myDelta = (rt - _lastFrame) * Time.timeScale;
            _lastFrame = rt;
        }

        // FPS Calculation.
        {
            float dtime = Time.unscaledDeltaTime;
            // Sums the frame rate of each single frame. For example, 30 frames of 1/60 s add up to
            // 1800 over 0.5 s, so _fps becomes 1800/30 = 60.
            _accum   += 1.0f / dtime; 
            _recalcFpsTimeLeft -= dtime;

            ++_frames;

            if( _recalcFpsTimeLeft <= 0.0f ) {
                _fps = _accum / _frames;
                _recalcFpsTimeLeft = c_updateInterval;
                _accum = 0f;
                _frames = 0;

                // The FPS is shown only when a display is linked and the test flag is on.
                if( _DevModeDisplay != null && MonoSingleton<Info_Manager>.instance.Test.bDisplay_FPS )
				{
					_DevModeDisplay.FPSViewer(_fps);
				}
            }
        }


        // In game play , Ending Slow , time scala
        // 최대한 빨리 변경될 수 있도록 Late 에 넣지 않는다.
        if( _isEndingSlow == true && Time.timeScale > 0f ) {
			// Time.deltaTime is already scaled, so the lower the current scale, the slower this
			// timer grows.
			_endingSlowUpdateTime += Time.deltaTime*MonoSingleton<StageManager>.instance.slowTimeSpeed;
			// Adds t^5 to the current scale, so the climb compounds. At scale 0.1 with t = 0.5,
			// the next scale is 0.1 + 0.03125 = 0.13125.
			_inGamePlayTimeScale = Time.timeScale + Mathf.Pow( _endingSlowUpdateTime, 5f );
			// Once the value reaches 1 or more, it is clamped to normal and the effect ends.
			if( _inGamePlayTimeScale >= c_InGamePlayTimeScale_Normal ) {
				_endingSlowUpdateTime = 0f;
				_isEndingSlow = false;
				_inGamePlayTimeScale = c_InGamePlayTimeScale_Normal;
				setTimeScale( c_InGamePlayTimeScale_Normal );
			}
			else {
				setTimeScale( _inGamePlayTimeScale );
			}
		}
    }

    float _inGamePlayTimeFactor = c_InGamePlayTimeFactor_Normal;
	float _inGamePlayTimeScale = c_InGamePlayTimeScale_Normal;

    void LateUpdate() {
        // The mean of Unity's delta, its smoothed delta and the measured delta (0.33333 is roughly
        // 1/3).
        _deltaTime = (Time.deltaTime + Time.smoothDeltaTime + _myDelta) * 0.33333f;
    }

	public static void LinkToDevModeDisplay( DevModeDisplay dmd )
	{
		// Without an instance the display is not stored, and the call has no effect.
		if( s_This != null )
		{
			s_This._DevModeDisplay = dmd;
		}
	}

	float _endingSlowUpdateTime;
	bool _isEndingSlow = false;

	bool playStartEndingSlow( float startSlowTime ) {
		if( _isEndingSlow == false ) {
			_isEndingSlow = true;
			_endingSlowUpdateTime = 0f;

			// The factor is reset to 1.0 so that only the slow scale affects speed.
			_inGamePlayTimeFactor = c_InGamePlayTimeScale_Normal;
			_inGamePlayTimeScale = startSlowTime;
			setTimeScale( startSlowTime );

			return true;
		}
		else {
			// Returns false if an effect is already running; a running effect is not restarted.
			return false;
		}
	}

	/// <summary>
	/// Leaves Time.timeScale untouched.
	/// </summary>
	void resetEndingSlowVariables() {
		_isEndingSlow = false;
		_endingSlowUpdateTime = 0f;
	}

	public static bool StartEndingSlow( float startSlowTime ) {
		if( s_This != null ) {
			return s_This.playStartEndingSlow( startSlowTime );
		}

		return false;
	}

	public static void TimeScale_Reset() {
		if( s_This != null ) {
            s_This.setTimeScaleReset();
		}
	}

	// Paused && Pending 후에 사용
	// Time.timeScale 을 1로 바꿔 준다.
    void setTimeScaleReset() {
		_inGamePlayTimeFactor = c_InGamePlayTimeFactor_Normal;
		_inGamePlayTimeScale = c_InGamePlayTimeScale_Normal;
        setTimeScale( c_InGamePlayTimeScale_Normal );
	}

	// time.timeScale 만 바꿔 주는 함수
	void setTimeScale( float fTimeScale ) {
		Time.timeScale = fTimeScale;
	}

	//=======================================================
	// In Game , Pause, Pending
	//=======================================================
	public static void InGamePlayStart() {
		if( s_This != null ) {
			// Only clears ending-slow state; the current time scale stays as it is.
			s_This.resetEndingSlowVariables();
		}
	}

	public static void InGamePlayTimeFastForResult() {
		if( s_This != null ) {
			s_This.setInGamePlayTimeFactor( c_InGamePlayResult_Fast );
		}
	}

	public static void InGamePlayTimeFactor_Set( bool bFast ) {
		if( s_This != null ) {
			s_This.setInGamePlayTimeFactor( ( bFast == true ) ? c_InGamePlayTimeFactor_Fast : c_InGamePlayTimeFactor_Normal );
		}
	}

	//=======================================================
	// InGameResult
	//=======================================================
	// InGameResult 시간을 Pause 시킨다.
	public static void InGamePlayTimeScale_Pause() {
		if( s_This != null ) {
			s_This.pauseInGamePlayTimeScale();
		}
	}

	// InGameResult 시간을 다시 시작한다.
	public static void InGamePlayTimeScale_Resume() {
		if( s_This != null ) {
			s_This.resumeInGamePlayTimeScale();
		}
	}

	public static void InGamePlayTimeScale_Adjust() {
		if( s_This != null ) {
            s_This.adjustInGamePlayTimeScale();
		}
	}

	public static void InGamePlayTimeScale_Restore() {
		if( s_This != null ) {
            s_This.setInGamePlayTimeScale( c_InGamePlayTimeScale_Normal );
		}
	}

    // ingame play time factor setting
    void setInGamePlayTimeFactor( float fTimeFactor ){
        // While the ending slow runs, factor requests are discarded rather than queued.
        if( _isEndingSlow == true ) {
            return;
        }

        // The speed is re-applied only on change. For example, result-fast with scale 1.0 gives
        // timeScale 1.6.
        if( _inGamePlayTimeFactor != fTimeFactor ) {
            _inGamePlayTimeFactor = fTimeFactor;
            setInGameTimeScale();
        }
    }

	// ingame play time scale setting
    void setInGamePlayTimeScale( float fTimeScale ) {
		if( _inGamePlayTimeScale != fTimeScale ) {
            _inGamePlayTimeScale = fTimeScale;

			setInGameTimeScale();
		}
	}

	void adjustInGamePlayTimeScale() {
		setInGamePlayTimeScale( c_InGamePlayTimeScale_Normal );
	}

	void pauseInGamePlayTimeScale() {
		// Writes 0 directly and keeps the factor and scale fields, so resuming restores their
		// product. The ending-slow update also halts while the scale is 0.
		setTimeScale( 0.0f );
	}

	void resumeInGamePlayTimeScale() {
		setInGameTimeScale();
	}

	// ingame play time scale setting
    void setInGameTimeScale() {
		// For example, fast factor 1.4 × scale 1.0 gives timeScale 1.4.
		setTimeScale( _inGamePlayTimeFactor * _inGamePlayTimeScale );
	}
}
