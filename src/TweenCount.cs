/*
 * Counts a number shown on a UILabel from `from` to `to`, writing each frame through the value
 * property. That property formats the integer with comma grouping and/or a format string. Targets
 * passed to AddCount queue up and play one after another. When a segment ends, Reset takes the
 * shown value as the new start, dequeues the next target and restarts the tween. OnCompleteEvent
 * fires at the end of every segment.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 숫자를 카운트하는 Tween
/// </summary> 
[AddComponentMenu("NGUI/Tween/Count")]
public class TweenCount : UITweener
{
	public UILabel uiText;
	public float from;
	public float to;
	public bool bDotValue;
	public float fixedValue;
	public string format;
    private string nativeValue;

    /// <summary>
    /// Reading returns the last integer written. When the label holds formatted text, which would
    /// not parse, it reads the copy kept in nativeValue instead. With no label it returns 0.
    /// </summary>
    public float value { get {
            if (uiText != null) {
                if(bDotValue || fixedValue != 0f || !string.IsNullOrEmpty(format))

                    return int.Parse(nativeValue);
                else
                    return int.Parse(uiText.text);
            }
            return 0f; 
        } set {
            if ( uiText != null ) {
                // The float is truncated before display, so 12.7 shows as 12.
                nativeValue = ((int)value).ToString();

                string str = string.Empty;
                if (bDotValue) {
                    str = Util.ConvNumberToStringWithComma((int)value);
                } else {
                    str = ((int)value).ToString();
                }

                if (!string.IsNullOrEmpty(format)) {
                    // fixedValue is passed as {1} only when it is non-zero; for example, format
                    // "{0}/{1}" with value 5 and fixedValue 10 shows "5/10".
                    if (fixedValue != 0f)
                        uiText.text = string.Format(format, str, fixedValue);
                    else
                        uiText.text = string.Format(format, str);
                } else {
                    uiText.text = str;
                }
            }
        }
    }

    public int score { get { return (int)to; } }



    bool isFinish = false;
    Queue<int> scoreQueue = new Queue<int>();

    // onComplete event
    public delegate void OnCompleteHandler();
    public event OnCompleteHandler OnCompleteEvent;

    /// <summary>
    /// Setting value to 0 also rewrites the label and nativeValue.
    /// </summary>
    public void Init() {
        from = 0;
        to = 0;
        value = 0;
        isFinish = false;

        scoreQueue.Clear();
    }

    //옮겨지는 값을 적용시킨 후 되돌림
	public override void Reset ()
	{
        // Starting from the value last shown lets the next segment continue where the previous one
        // stopped.
        from = value;

        if (scoreQueue.Count > 0) {
            to = scoreQueue.Dequeue();

            ResetToBeginning();
            enabled = true;
        } else {
            // With nothing queued, `to` equals the shown value, so score reports it.
            to = value;
        }
	}

    //UI 수치 옮길 준비
    public void AddCount(int count)
    {
        scoreQueue.Enqueue(count);

        // isFinish becomes true after the first completed segment, and only Init clears it; while
        // it is false, a queued target waits until the running tween calls Reset.
        if (isFinish)   Reset();
    }

	protected override void OnUpdate (float factor, bool isFinished)
	{
		// Linear blend; for example, from 100 to 200 at factor 0.25 gives 125.
		value = from * (1f - factor) + to * factor;

        if (isFinished)
        {
            isFinish = isFinished;
            Reset();

            if (OnCompleteEvent != null)
            {
                OnCompleteEvent();
            }
        }
	}

	/// <summary>
	/// Start the tweening operation.
	/// </summary>
	static public TweenCount Begin (GameObject go, float duration)
	{
		TweenCount comp = Begin<TweenCount>(go, duration);

        // With a zero or negative duration, the end value is shown at once and the component is
        // disabled.
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
	}
}
