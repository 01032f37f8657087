/*
 * Scrolls a notice label across the screen for a set number of passes, then hides it together with
 * its background sprite. SetNotice_tw drives the motion with a TweenPosition whose passes are
 * replayed through RefreshNoticeTween. SetNotice_co instead starts a coroutine that steps the
 * label by iMoveValue every fSpeed seconds. Both share iNowCount as the pass counter and the same
 * off-screen start and end points, derived from screen and label width. Awake must find the
 * Label_Notice and Background children before either driver runs.
 */
using UnityEngine;
using System.Collections;

public class UI_Notice_Rolling : PopupBase
{
    /// <summary>
    /// Number of passes; Awake turns exactly 0 into 3 and keeps negative values.
    /// </summary>
    public int iRollingCount;
    public int iMoveValue;
    /// <summary>
    /// In the tween driver this is the length of a whole pass; in the coroutine it is the wait
    /// between steps.
    /// </summary>
    public float fSpeed;
    public bool bOnLeft;

    private UILabel Label_Notice;
    private UISprite Background;
    private TweenPosition tw_Position;
    private Transform trans_Notice;
    
    private int iNowCount = 1;

    void Awake()
    {
        Transform _transform = cachingTR;
        trans_Notice = _transform.FindChild("Label_Notice");
        Transform trans_Background = _transform.FindChild("Background");

        Label_Notice = trans_Notice.GetComponent<UILabel>();
        Background = trans_Background.GetComponent<UISprite>();

        tw_Position = Label_Notice.GetComponent<TweenPosition>();

        if (iRollingCount == 0)
        {
            iRollingCount = 3;
        }

        if (fSpeed <= 0)
        {
            fSpeed = 0.3f;
        }

        if (iMoveValue <= 0)
        {
            iMoveValue = 2;
        }

        // Centres the background horizontally at the label's height.
        trans_Background.localPosition = new Vector3(0, trans_Notice.localPosition.y);
        InitNoticeTween();

        InitNotice_tw();
    }

    protected override void OnDestroy()
    {
        Label_Notice = null;
        Background = null;
        tw_Position = null;
        trans_Notice = null;

        base.OnDestroy();
    }

    /// <summary>
    /// TweenPosition를 상용한 NoticeWindow 사용하기.
    /// </summary>
    public void SetNotice_tw(string strNotice)
    {
        Label_Notice.text = strNotice;

        // The count starts at 0 here, but InitNotice_tw resets it to 1. The tween ends are
        // recomputed after the text changes, so they use the current label width.
        iNowCount = 0;
        InitNoticeTween();
        PlayNotice_tw();
    }

    private void InitNotice_tw()
    {
        Label_Notice.gameObject.SetActive(false);
        tw_Position.ResetToBeginning();
        tw_Position.enabled = false;
        Background.enabled = false;
        iNowCount = 1;
    }

    private void PlayNotice_tw()
    {
        Label_Notice.gameObject.SetActive(true);
        tw_Position.enabled = true;
        Background.enabled = true;
    }

 

    private void InitNoticeTween()
    {
        if (bOnLeft)
        {
            // Both ends lie half a label beyond the screen edge. With a 1280 screen and a 400
            // label, from is 840 and to is -840, so bOnLeft moves the text right to left. Integer
            // division drops the half on odd widths.
            tw_Position.from = new Vector3(Screen.width / 2 + Label_Notice.width / 2, trans_Notice.localPosition.y);
            tw_Position.to = new Vector3(- (Screen.width / 2 + Label_Notice.width / 2), trans_Notice.localPosition.y);
        }
        else
        {
            tw_Position.from = new Vector3(- (Screen.width / 2 + Label_Notice.width / 2), trans_Notice.localPosition.y);
            tw_Position.to = new Vector3(Screen.width / 2 + Label_Notice.width / 2, trans_Notice.localPosition.y);
        }
        tw_Position.duration = fSpeed;
    }

    public void RefreshNoticeTween()
    {
        // Starting from SetNotice_tw's 0 with iRollingCount 3, the first three calls replay the
        // tween and the fourth hides everything.
        if(iNowCount < iRollingCount)
        {
            iNowCount++;
            tw_Position.ResetToBeginning();
            tw_Position.enabled = true;
        }
        else
        {
            InitNotice_tw();
        }
    }

    /// <summary>
    /// 코루틴의 WaitForSeconds를 이용해 만들어진 NoticeWindow 사용하기.
    /// </summary>
    public void SetNotice_co(string strNotice)
    {
        Label_Notice.text = strNotice;

        InitNotice_co();
        PlayNotice_co();
    }

    private void InitNotice_co()
    {
        Label_Notice.gameObject.SetActive(false);
        Background.enabled = false;
        trans_Notice.localPosition = GetStartPosition();
        iNowCount = 0;

        SetActive(false);
    }

    private void PlayNotice_co()
    {
        SetActive(true);
        Label_Notice.gameObject.SetActive(true);
        Background.enabled = true;

        StartCoroutine(MoveNotice());
    }

    private Vector3 GetLastPosition()
    {
        Vector3 last = new Vector3();

        if (bOnLeft)
        {
            last = new Vector3(- (Screen.width / 2 + Label_Notice.width / 2), trans_Notice.localPosition.y);
        }
        else
        {
            last = new Vector3(Screen.width / 2 + Label_Notice.width / 2, trans_Notice.localPosition.y);
        }
        return last;
    }

    private Vector3 GetStartPosition()
    {
        Vector3 Start = new Vector3();

        if (bOnLeft)
        {
            Start = new Vector3(Screen.width / 2 + Label_Notice.width / 2, trans_Notice.localPosition.y);
        }
        else
        {
            Start = new Vector3(- (Screen.width / 2 + Label_Notice.width / 2), trans_Notice.localPosition.y);
        }

        return Start;
    }

    private bool CheckNoticePosition()
    {
        // Returns false once the label has reached or passed the far edge, the same point
        // GetLastPosition computes.
        Vector3 last = new Vector3();

        if (bOnLeft)
        {
            last = new Vector3(- (Screen.width / 2 + Label_Notice.width / 2), trans_Notice.localPosition.y);
            if (trans_Notice.localPosition.x <= last.x)
            {
                return false;
            }
            return true;
        }

        last = new Vector3(Screen.width / 2 + Label_Notice.width / 2, trans_Notice.localPosition.y);
        if (trans_Notice.localPosition.x >= last.x)
        {
            return false;
        }
        return true;
    }

    private IEnumerator MoveNotice()
    {
        // Each step moves iMoveValue units and then waits fSpeed seconds. With the defaults 2 and
        // 0.3 and edges at ±840, one 1680-unit pass takes 840 steps, about 252 seconds. Reaching
        // the edge counts a pass and jumps back to the start.
        while (iRollingCount > iNowCount)
        {
            if (!CheckNoticePosition())
            {
                iNowCount++;
                trans_Notice.localPosition = GetStartPosition();
            }
            else
            {
                if (bOnLeft)
                {
                    trans_Notice.localPosition -= new Vector3(iMoveValue, 0);
                }
                else
                {
                    trans_Notice.localPosition += new Vector3(iMoveValue, 0);
                }
            }
            yield return new WaitForSeconds(fSpeed);
        }

        StopCoroutine(MoveNotice());
        // After the last pass the label returns to its start point and is hidden, and the window
        // is deactivated.
        InitNotice_co();
    }
}
