/*
 * Moves this object's local position along a cubic Bezier curve, one step per frame, then fires a
 * one-shot end callback. An Init method records the current local position as the start point, the
 * first two listed points as the middle controls and the target as the end point, then resets t
 * and enables the component. Update samples the curve at t and advances t by MoveSpeed scaled by
 * TimeUtil.timeScale. Once t passes maxT, Update disables the component and calls the callback
 * with the stored int. GetPointAtTime evaluates a Bezier of any degree over the whole stored point
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

public class CustomUI_Bezier : CachingMonoBehaviour
{
	public float MoveSpeed = 0.02f;
	public int CurveValue = 20;

	protected float t;
	protected float maxT = 1;

	private int iDelegeteParam = 0;
    
	private List<Vector2> listPoint = new List<Vector2>();
	private Vector3 p0;
	private Vector3 p1;
	private Vector3 p2;
	private Vector3 p3;

	public delegate void delegateBezierEnd_Card(int _to);
	private delegateBezierEnd_Card deleBezierEnd_Card = null;

	protected Vector3 vecTargetPosition = Vector3.zero;

    /// <summary>
    /// listPos must hold at least two points, because p1 and p2 read indices 0 and 1. All points
    /// are taken in the parent's local space, since the start point is the current localPosition.
    /// </summary>
    public void InitCustomBezier_Card(delegateBezierEnd_Card _deleBezierEnd, int _to, List<Vector2ex> listPos, Vector3 targetPosition, int curveValue, float moveSpeed)
	{
        t = 0;
        this.enabled = true;

        iDelegeteParam = _to;

        deleBezierEnd_Card = _deleBezierEnd;

        vecTargetPosition = targetPosition;
        CurveValue = curveValue;
        MoveSpeed = moveSpeed;

        listPoint.Clear();
        for (int i = 0; i < listPos.Count; ++i)
        {
            listPoint.Add(listPos[i]);
        }

        p0 = cachingTR.localPosition;
        p1 = listPoint[0];
        p2 = listPoint[1];
        p3 = targetPosition;
	}

    /// <summary>
    /// Performs the same setup as InitCustomBezier_Card.
    /// </summary>
    public void InitCustomBezier_Cost(delegateBezierEnd_Card _deleBezierEnd, int _to, List<Vector2ex> listPos, Vector3 targetPosition, int curveValue, float moveSpeed)
    {
        t = 0;
        this.enabled = true;

        iDelegeteParam = _to;

        deleBezierEnd_Card = _deleBezierEnd;

        vecTargetPosition = targetPosition;
        CurveValue = curveValue;
        MoveSpeed = moveSpeed;

        listPoint.Clear();
        for (int i = 0; i < listPos.Count; ++i)
        {
            listPoint.Add(listPos[i]);
        }

        p0 = cachingTR.localPosition;
        p1 = listPoint[0];
        p2 = listPoint[1];
        p3 = targetPosition;
    }

	/// <summary>
	/// Starts disabled so Update does not move the object until an Init method has supplied the
	/// control points.
	/// </summary>
	protected virtual void Awake()
	{
        t = 0;
        this.enabled = false;
    }

    protected virtual void Update()
    {
        Vector3 calculatePos = CalculateBezierPoint(t);
        cachingTR.localPosition = calculatePos;

        // With MoveSpeed 0.02 and a time scale of 1, t grows by 0.02 per frame, so the move takes
        // about 50 frames.
        t += (MoveSpeed * TimeUtil.timeScale);

        if (t > maxT)
        {
            t = maxT;
            this.enabled = false;

            // The callback and its parameter are cleared before the call. The callback can
            // therefore start a new move through an Init method without its new delegate being
            // wiped.
            if (deleBezierEnd_Card != null)
            {
                delegateBezierEnd_Card endCallback = deleBezierEnd_Card;
                int endParam = iDelegeteParam;
                iDelegeteParam = 0;
                deleBezierEnd_Card = null;
                this.enabled = false;
                endCallback(endParam);
            }
        }
    }

    protected override void OnDestroy()
    {
        deleBezierEnd_Card = null;

        base.OnDestroy();
    }

    private Vector3 CalculateBezierPoint(float t)
    {
        float u = 1 - t;
        float tt = t * t;
        float uu = u * u;
        float uuu = uu * u;
        float ttt = tt * t;

        // Cubic Bernstein form: at t = 0.5 the weights on p0 to p3 are 0.125, 0.375, 0.375 and
        // 0.125.
        Vector3 p = uuu * p0;
        p += 3 * uu * t * p1;
        p += 3 * u * tt * p2;
        p += ttt * p3;

        return p;
    }

    /// <summary>
    /// Sums each stored point times its Bernstein weight C(n,i)·t^i·(1−t)^(n−i). tn carries t^i and
    /// rtn carries (1−t)^(n−i) from one index to the next.
    /// </summary>
    public Vector3 GetPointAtTime(double t)
    {
        int i, n, k, kn, nn;
        double blend, tn, rtn;

        n = listPoint.Count - 1;
        Vector3 p = Vector3.zero;

        tn = 1.0;
        rtn = Mathf.Pow(1.0f - (float)t, (float)n);
        for (i = 0; i <= n; ++i)
        {
            nn = n;
            kn = i;
            k = n - i;
            blend = tn * rtn;

            tn *= t;
            rtn = (t < 1.0) ? rtn / (1.0 - t) : (i + 1 == n ? 1.0 : 0.0);

            // Builds the binomial coefficient by interleaving multiplications by n, n−1, … with
            // divisions by the factors of i! and (n−i)!. For n = 2 and i = 1 this gives 2, so
            // blend = 2t(1−t).
            while (nn >= 1)
            {
                blend *= nn;
                --nn;
                if (kn > 1) { blend /= (double)kn; --kn; }
                if (k > 1) { blend /= (double)k; --k; }
            }
            p.x += listPoint[i].x * (float)blend;
            p.y += listPoint[i].y * (float)blend;
            p.z += listPoint[i].y * (float)blend;
        }

        return p;
    }
}
