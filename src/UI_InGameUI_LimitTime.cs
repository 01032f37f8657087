/*
 * Shows a round's remaining time as minutes:seconds on a label over a background image.
 * SetLimitTime writes the time in white and reveals the background. RefreshLimitTime only updates
 * the text and turns it red once hurry-up is signalled; it stays red until the next SetLimitTime.
 * SetHide clears the label and hides the background.
 */
using UnityEngine;
using System;

//---------------------------------------------------------------
public class UI_InGameUI_LimitTime : CachingMonoBehaviour
{
    [SerializeField] private UILabel        _timeLabel;
    [SerializeField] private GameObject     _goBackImage;
    [SerializeField] private float          _atMatchModePosY;

    //-----------------------------------------------------------
    protected override void OnDestroy()
    {
        _timeLabel = null;
        _goBackImage = null;
        base.OnDestroy();
    }

    /// <summary>
    /// Match mode moves the background to the configured y; otherwise y is 0, and x and z stay as
    /// they are.
    /// </summary>
    public void InitPos(bool bMatchMode)
    {
        Transform trans = _goBackImage.transform;
        Vector3 pos = trans.localPosition;
        pos.y = bMatchMode ? _atMatchModePosY : 0f;
        trans.localPosition = pos;
    }

    public void SetLimitTime(int nTime)
    {
        _timeLabel.text = GetTimeAsText(nTime);
        _timeLabel.color = Color.white;

        if (_goBackImage.activeSelf == false)
        {
            _goBackImage.SetActive(true);
        }
    }

    public void RefreshLimitTime(int nTime, bool bHurryUp)
    {
        _timeLabel.text = GetTimeAsText(nTime);

        if (bHurryUp == true)
        {
            _timeLabel.color = Color.red;
        }
    }

    public void SetRoundClear()
    {
        _timeLabel.text = string.Empty;
    }

    public void SetHide()
    {
        if (_goBackImage.activeSelf)
        {
            _timeLabel.text = string.Empty;
            _goBackImage.SetActive(false);
        }
    }

    /// <summary>
    /// For example, 125 gives 2:05; seconds are zero-padded to two digits and minutes are not.
    /// </summary>
    public static string GetTimeAsText(int timeVal)
    {
        int nMinute = timeVal / 60;
        int nSecond = Convert.ToInt32(timeVal % 60);

        return string.Format("{0}:{1:D2}", nMinute, nSecond);
    }
}
