/*
 * Moves its GameObject along a curve in local space toward a stored target position, then calls a
 * completion callback. Awake disables the component. Each InitCustomBezier or BezierResetting
 * overload stores the callback, character and target and enables it, and Update then runs every
 * frame until t passes maxT. The curve is rebuilt from the current position each frame, so the
 * object keeps bending toward the target rather than following one fixed path.
 */
using UnityEngine;

public class CustomBezier : CachingMonoBehaviour
{
    public float MoveSpeed = 0.02f;

    public Bezier myBezier;

    /// <summary>
    /// Curve parameter, advanced by MoveSpeed per frame, not per second. With the defaults of 0.02
    /// and a maxT of 1, the move takes about 50 frames.
    /// </summary>
    protected float t;
    protected float maxT = 1.0f;
    public bool UpDown = true;
    public int CurveValue = 20;
    public int KnockBackValue = 0;

    protected Vector3 objectPositionBackup = Vector3.zero;

    private delegateBezierEnd deleBezierEnd_ = null;
    private Char _targetChar = null;

    /// <summary>
    /// Does not reset t, so calling it on an object that already moved continues from the current
    /// t; BezierResetting sets t back to 0.
    /// </summary>
    public void InitCustomBezier(delegateBezierEnd deleBezierEnd, Char targetChar, Vector3 targetPosition, int curveValue, float moveSpeed)
    {
        deleBezierEnd_ = deleBezierEnd;
        _targetChar = targetChar;
        objectPositionBackup = targetPosition;
        CurveValue = curveValue;
        MoveSpeed = moveSpeed;
		
        this.enabled = true;
    }

    /// <summary>
    /// Inits the custom bezier.-- 추후 캐릭터에 넉백 씹히는거 감안해서 추가요청 됨. 일단 가시화
    /// </summary>
    /// <param name='deleBezierEnd'>
    /// Dele bezier end.
    /// </param>
    /// <param name='dir'>
    /// 우측 방향 : 1. 좌측 방향 : -1.
    /// </param>
    public void InitCustomBezier(delegateBezierEnd deleBezierEnd, Char targetChar, float dir)
    {
        deleBezierEnd_ = deleBezierEnd;
        _targetChar = targetChar;

        // Only the sign of dir matters: 0.5 becomes 1 and 0 becomes -1. With KnockBackValue 3 and
        // dir -0.5, the target is 3 to the left of the current local x. CurveValue, MoveSpeed and
        // maxT keep their previous values.
        if (dir > 0)
            dir = 1.0f;
        else
            dir = -1.0f;

		Vector3 localPos = this.cachingTR.localPosition;
        objectPositionBackup = new Vector3(localPos.x + KnockBackValue * dir, localPos.y, localPos.z);

        this.enabled = true;
    }

    public void InitCustomBezier(delegateBezierEnd deleBezierEnd, Char targetChar, int curveValue, float maxTime, Vector3 adjustPosition)
    {
        InitCustomBezier(deleBezierEnd, targetChar, curveValue, maxTime, adjustPosition, 0.02f);
    }

    public void InitCustomBezier(delegateBezierEnd deleBezierEnd, Char targetChar, int curveValue, float maxTime, Vector3 adjustPosition, float moveSpeed)
    {
        deleBezierEnd_ = deleBezierEnd;
        _targetChar = targetChar;
        CurveValue = curveValue;
        // maxT is the value of t at which the move stops, so with MoveSpeed 0.02 a maxTime of 0.5
        // ends after about 25 frames.
        maxT = maxTime;	// 드랍되기 까지 시간.
        this.MoveSpeed = moveSpeed;

        // 자기 위치가 뿌려지기 전까지 고려해서 여기로 옮겼다.
        objectPositionBackup = this.cachingTR.localPosition + adjustPosition;

        this.enabled = true;
    }

    // 베지어 리셋팅
    public void BezierResetting(delegateBezierEnd deleBezierEnd, Char targetChar, int curveValue, float maxTime, Vector3 adjustPosition)
    {
        BezierResetting(deleBezierEnd, targetChar, curveValue, maxTime, adjustPosition, 0.02f);
    }

    public void BezierResetting(delegateBezierEnd deleBezierEnd, Char targetChar, int curveValue, float maxTime, Vector3 adjustPosition, float moveSpeed)
    {
        deleBezierEnd_ = deleBezierEnd;
        _targetChar = targetChar;
        CurveValue = curveValue;
        maxT = maxTime;
        MoveSpeed = moveSpeed;

        t = 0.0f;

        // 자기 위치가 뿌려지기 전까지 고려해서 여기로 옮겼다.
        objectPositionBackup = this.cachingTR.localPosition + adjustPosition;

        this.enabled = true;
    }

    protected virtual void Awake()
    {
        t = 0.0f;

        this.enabled = false;
    }

    protected virtual void Update()
    {
        CalculateBezier();

        Vector3 newPos = myBezier.GetPointAtTime(t);
        // 여기서 변경해준다. 
        this.cachingTR.localPosition = newPos;

        t += MoveSpeed;
        // Once t passes maxT it is clamped, the component turns itself off, and the callback runs
        // once and is then cleared.
        if (t > (maxT))
        {
            t = maxT;

            this.enabled = false;
            
            if (deleBezierEnd_ != null)
            {
                deleBezierEnd_(this, this._targetChar);
                deleBezierEnd_ = null;

                this.enabled = false;
            }
        }
    }

    protected override void OnDestroy()
    {
        myBezier = null;
        deleBezierEnd_ = null;
        _targetChar = null;

        base.OnDestroy();
    }

    protected void CalculateBezier()
    {
        Vector3 v = this.cachingTR.localPosition;

        // Both control points sit CurveValue units above the current position, so a positive
        // CurveValue arcs the path upward on its way to objectPositionBackup.
        myBezier = new Bezier(v, 
                              new Vector3(v.x, v.y + CurveValue, v.z),
                              new Vector3(v.x, v.y + CurveValue, v.z),
                              objectPositionBackup);
	}
}
