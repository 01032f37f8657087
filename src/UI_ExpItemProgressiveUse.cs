/*
 * Animates a card's experience from iExpPrev to iExp over _useItemTime seconds, using Update while
 * the component is enabled. Play builds a queue of LevelData covering the range and starts
 * playback. Each frame reports level, rate, experience within the level and NeedExp through
 * funcRefresh, then advances and switches to the next queued level when a boundary is crossed. On
 * reaching the target, or running out of levels, funcPlayDone decides whether playback stops.
 * isPlay simply mirrors enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_ExpItemProgressiveUse : CachingMonoBehaviour
{
    public delegate void FuncRefresh(int iLevel, float expRate, int iOffsetExp, int iNeedExp);
    public delegate bool FuncPlayDone();

    private UI_Inventory_ItemUse.CardInfo _cardInfo = null;
    private FuncRefresh _funcRefresh = null;
    private FuncPlayDone _funcPlayDone = null;

    private Queue<LevelData> _queLevelData = new Queue<LevelData>();
    private LevelData _currLevelData = null;

    /// <summary>
    /// Integer experience handed to the callbacks. _fCurrExp accumulates the fractional per-frame
    /// steps, so truncation does not lose them.
    /// </summary>
    private int _iCurrExp;
    private float _fCurrExp;

    private float _currExpRate;

    /// <summary>
    /// Total duration, independent of the amount gained. Speed is the difference divided by this
    /// time; for example, 100 to 400 over 0.2 seconds gives 1500 per second, and a loss gives a
    /// negative speed.
    /// </summary>
    [SerializeField] private float _useItemTime = 0.2f;
    private float _incExpSpeed;

    public bool isPlay
    {
        get
        {
            return enabled;
        }
    }

    void Awake()
    {
        // Disabled at start so Update cannot run before Play has set _currLevelData and _cardInfo.
        Stop();
    }

    protected override void OnDestroy()
    {
        _cardInfo = null;
        _funcRefresh = null;
        _funcPlayDone = null;

        _queLevelData.Clear();
        _queLevelData = null;

        _currLevelData = null;

        base.OnDestroy();
    }

    /// <summary>
    /// Returns without touching any state when experience is unchanged, funcRefresh is null or no
    /// level covers the start. Otherwise all playback state is replaced, even mid-play.
    /// </summary>
    public void Play(UI_Inventory_ItemUse.CardInfo data, FuncRefresh funcRefresh, FuncPlayDone funcPlayDone)
    {
        if (data.iExpPrev == data.iExp)
        {
            return;
        }

        if (funcRefresh == null)
        {
            return;
        }

        if (initLevelData(data.iExpPrev, data.iExp) == false)
        {
            return;
        }

        _cardInfo = data;
        _funcRefresh = funcRefresh;
        _funcPlayDone = funcPlayDone;

        // The first queued entry is the level containing iExpPrev.
        _currLevelData = _queLevelData.Dequeue();
        _iCurrExp = _cardInfo.iExpPrev;
        _fCurrExp = _iCurrExp;

        _currExpRate = _cardInfo.fExpRatePrev;

        _incExpSpeed = (data.iExp - data.iExpPrev) / _useItemTime;

        enabled = true;
    }

    public void Stop()
    {
        enabled = false;
    }

    /// <summary>
    /// Upward it queues each level and queries EndExp+1 until that passes the target. Downward it
    /// queries StartExp-1 until that falls below the target. Example with levels 0-99, 100-199 and
    /// 200-299, going from 50 to 250: it queues all three and stops when 300 exceeds 250. A null
    /// lookup ends the walk early.
    /// </summary>
    private bool initLevelData(int iStartExp, int iTargetExp)
    {
        _currLevelData = null;
        _queLevelData.Clear();

        int query = iStartExp;

        while (true)
        {
            LevelData data = MonoSingleton<Info_Manager>.instance.Card.TryGetLevelInfoByExp(query);

            if (data != null)
            {
                _queLevelData.Enqueue(data);

                if (iStartExp < iTargetExp)
                {
                    query = data.EndExp + 1;

                    if (query > iTargetExp)
                    {
                        break;
                    }
                }
                else
                {
                    query = data.StartExp - 1;

                    if (query < iTargetExp)
                    {
                        break;
                    }
                }
            }
            else
            {
                break;
            }
        }

        return _queLevelData.Count > 0;
    }
    
    private void Update()
    {
        // Reports the state reached on the previous frame before advancing, so the first call
        // shows the starting values.
        int iOffsetExp = _iCurrExp - _currLevelData.StartExp;
        _funcRefresh(_currLevelData.Level, _currExpRate, iOffsetExp, _currLevelData.NeedExp);

        _fCurrExp += (_incExpSpeed * RealTime.deltaTime);
        _iCurrExp = (int)_fCurrExp;

        bool bFinish = false;

        bool bLevelUp = false;
        // The sign of the speed picks the direction. Going up, a level change happens past EndExp;
        // going down, below StartExp. Reaching the target takes priority over a level change.
        if (_incExpSpeed > 0f)
        {
            if (_iCurrExp >= _cardInfo.iExp)
            {
                bFinish = true;
            }
            else
            {
                bLevelUp = (_iCurrExp > _currLevelData.EndExp);
            }
        }
        else if (_incExpSpeed < 0f)
        {
            if (_iCurrExp <= _cardInfo.iExp)
            {
                bFinish = true;
            }
            else
            {
                bLevelUp = (_iCurrExp < _currLevelData.StartExp);
            }
        }

        if(bLevelUp)
        {
            if (_queLevelData.Count > 0)
            {
                _currLevelData = _queLevelData.Dequeue();
            }
            else
            {
                // No queued level remains, so crossing a boundary ends playback.
                bFinish = true;
            }
        }

        if ( bFinish)
        {
            bool bStopPlay = true;

            if (_funcPlayDone != null)
            {
                // If funcPlayDone returns false the component stays enabled. The finish branch,
                // and this callback, then run again on the next frame.
                bStopPlay = _funcPlayDone();
            }

            if (bStopPlay)
            {
                Stop();
            }
        }
        else
        {
            _currExpRate = _currLevelData.GetExpRatio(_iCurrExp);
        }
    }
}
