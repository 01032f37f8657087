////////////////////////////////////////////////////////////////////////////////

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

////////////////////////////////////////////////////////////////////////////////

public class Notice_CS : MonoBehaviour
{
////////////////////////////////////////////////////////////////////////////////

    [SerializeField]
    private UILabel _uiLabel = null;
    /// <summary>
    /// Messages waiting to be shown; the queue is created only in Awake, and only when a label is
    /// assigned.
    /// </summary>
    private Queue<string> _queMsg = null;

    /// <summary>
    /// True from setLabel until clearLabel, that is, while a message is on screen or fading out.
    /// </summary>
    private bool _isShowMsg = false;
	/// <summary>
	/// While this is set, popMsg shows nothing, so queued messages wait until resumeShowMsg.
	/// </summary>
	private bool _isPausedShowMsg = false;


    [SerializeField]
    private float _showTime = 1.0f;
    [SerializeField]
    private float _fadeOutTime = 0.5f;

////////////////////////////////////////////////////////////////////////////////

    private static Notice_CS s_This = null;

    /// <summary>
    /// Each static entry point forwards to the active instance and does nothing when there is none.
    /// </summary>
    public static void PushMessage(string str)
    {
        if (s_This != null)
            s_This.pushMsg(str);
    }
	public static void PauseShowMessage()
	{
		if (s_This != null)
			s_This.pauseShowMsg();
	}
	public static void ResumeShowMessage()
	{
		if (s_This != null)
			s_This.resumeShowMsg();
	}

////////////////////////////////////////////////////////////////////////////////

    void Awake()
    {
        // Without a label, the component disables itself and leaves s_This null, so the static
        // calls do nothing.
        if (_uiLabel != null)
        {
            s_This = this;
            _uiLabel.text = string.Empty;
            _queMsg = new Queue<string>();
        }
        else
        {
            s_This = null;
            _uiLabel = null;
            this.enabled = false;
        }
    }

    void OnDestroy()
    {
        s_This = null;
        _uiLabel = null;
        if (null != _queMsg)
        {
            _queMsg.Clear();
            _queMsg = null;
        }
    }

    void OnDisable()
    {
		if (s_This != null)
		{
			clearLabel();
			_queMsg.Clear();
		}
    }

////////////////////////////////////////////////////////////////////////////////

	private void pauseShowMsg()
	{
		_isPausedShowMsg = true;

		// Cancels the pending fade start and any running fade, then blanks the label; the
		// interrupted message is not put back in the queue.
		if (_isShowMsg)
		{
			this.CancelInvoke();
			this.StopAllCoroutines();
			clearLabel();
		}
	}

	private void resumeShowMsg()
	{
		_isPausedShowMsg = false;

		if (_queMsg.Count > 0)
		{
			setLabel(_queMsg.Dequeue());
		}
	}

	private void pushMsg(string str)
	{
        if (string.IsNullOrEmpty(str))
			return;

		_queMsg.Enqueue(str);

		// If a message is already showing, the next one is taken from the queue when its fade
		// ends.
		if (false == _isShowMsg)
		{
			popMsg();
		}
	}

    private void popMsg()
    {
		if (_isPausedShowMsg)
			return;

        if(_queMsg.Count > 0)
        {
			setLabel(_queMsg.Dequeue());
        }
        else
        {
            clearLabel();
        }
    }

    private void clearLabel()
	{
		_isShowMsg = false;
        _uiLabel.text = string.Empty;
    }

	private void setLabel(string str)
	{
		_isShowMsg = true;
		_uiLabel.text = str;
		Color color = _uiLabel.color;
		color.a = 1.0f;
		_uiLabel.color = color;
		// Alpha is reset to 1 because the previous fade left it low; the fade begins after
		// _showTime seconds.
		this.Invoke("startFadeOut", _showTime);
	}

////////////////////////////////////////////////////////////////////////////////

	private void startFadeOut()
	{
		this.StartCoroutine(co_UpdateFadeOut());
	}

	private IEnumerator co_UpdateFadeOut()
    {
        if (_fadeOutTime > 0)
        {
            Color color = _uiLabel.color;

            float deg90  = Mathf.PI / 2;
            float mag     = deg90 / _fadeOutTime;
            float accumTime = 0;

            do
            {
                // Alpha follows cos(t·π/2 / _fadeOutTime), falling from 1 toward 0; with a 0.5 s
                // fade, alpha at t = 0.25 is about 0.71.
                color.a = Mathf.Cos(mag * accumTime);
                _uiLabel.color = color;

                yield return null;

                accumTime += Time.deltaTime;
            } while (accumTime < _fadeOutTime);
        }

        // Shows the next queued message or clears the label; a fade time of zero or less jumps
        // straight here.
        popMsg();
    }

////////////////////////////////////////////////////////////////////////////////
}
