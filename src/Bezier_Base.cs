/*
 * Moves along a four-point Bezier whose points can be replaced at any time, because UpdatePlay
 * rebuilds the Bezier from pointA to pointD on every call. t advances by speed plus accumulated
 * acceleration, scaled by TimeUtil.timeScale. It is clamped at maxT, where the end delegate fires.
 */
using UnityEngine;

public class Bezier_Base : BezierBaseInterface
{
	public float MoveSpeed = 0.025f;
	public float MoveAcc = 0;
	
	public float fAcc = 0;
	
	private float t = 0;
	private float maxT = 1;
	
	private delegateBezierEnd_Void deleBezierEnd = null;
	
	public Bezier bezier = null;
	
	public Vector3 pointA = new Vector3(0, 0, 0);
	public Vector3 pointB = new Vector3(0, 0, 0);
	public Vector3 pointC = new Vector3(0, 0, 0);
	public Vector3 pointD = new Vector3(0, 0, 0);
	
	//Public method
	public override void SetPointA(Vector3 posA)
	{
		pointA = posA;
	}
	
	public override void SetPointB(Vector3 posB)
	{
		pointB = posB;
	}
	
	public override void SetPointC(Vector3 posC)
	{
		pointC = posC;
	}
	
	public override void SetPointD(Vector3 posD)
	{
		pointD = posD;
	}
	
	public override void SetLastPoint(Vector3 pos)
	{
		pointD = pos;
	}
	
	private void InitPoint(Vector3 pointA_, Vector3 pointB_, Vector3 pointC_, Vector3 pointD_)
	{
	    pointA = pointA_;
	    pointB = pointB_;
	    pointC = pointC_;
	    pointD = pointD_;
	
	    t = 0.0f;
		MoveAcc = 0;
	
		maxT = 1.0f;
	}
	
	/// <summary>
	/// Combines into a multicast delegate. InitBezier replaces it, so extra handlers must be added
	/// after InitBezier.
	/// </summary>
	public void AddBezierEndDelegate( delegateBezierEnd_Void deleAddBezier)
	{
		deleBezierEnd = deleBezierEnd + deleAddBezier;
	}
	
	/// <summary>
	/// This overload keeps the previous MoveSpeed and fAcc.
	/// </summary>
	public void InitBezier(delegateBezierEnd_Void deleBezierEnd_, Vector3 pointA_, Vector3 pointB_, Vector3 pointC_, Vector3 pointD_)
	{
		InitPoint(pointA_, pointB_, pointC_, pointD_);
		
		deleBezierEnd = deleBezierEnd_;
	}

    public void InitBezier(delegateBezierEnd_Void deleBezierEnd_, Vector3 pointA_, Vector3 pointB_, Vector3 pointC_, Vector3 pointD_, float MoveSpeed_, float fAcc_ = 0)
    {
        InitBezier(deleBezierEnd_, pointA_, pointB_, pointC_, pointD_);

        MoveSpeed = MoveSpeed_;

        fAcc = fAcc_;
    }
	
	public override void UpdatePlay(ref  Vector3 adjustPos)
	{
		// Once t has been clamped to maxT, further calls only log and leave adjustPos unchanged,
		// so the end delegate fires once per InitBezier.
		if (t == maxT)
		{
			Debug.Log("Error.. ");
			Debug.Log(adjustPos);
			return;
		}
		
		CalculateBezier ();
		
		adjustPos = bezier.GetPointAtTime (t);
		
		MoveAcc += fAcc;
		float timeScale = TimeUtil.timeScale;
		t += MoveSpeed * timeScale;
		t += MoveAcc * timeScale;
		
		if (t >= maxT)
		{
			t = maxT;
			
			if (deleBezierEnd != null)
			{
				deleBezierEnd();
			}
		}
	}
	
	private void CalculateBezier()
	{
	    bezier = new Bezier(pointA, pointB, pointC, pointD);
	}
	
	/// <summary>
	/// Needs at least one UpdatePlay to have built bezier. It samples one MoveSpeed step ahead,
	/// without acceleration or timeScale.
	/// </summary>
	public override Vector3 GetNextPosition_PointAtTime ()
	{
		return bezier.GetPointAtTime (t + MoveSpeed);
	}
	
	public override bool bHasBezier()
	{
	    // Stays false until the first UpdatePlay.
	    if (bezier == null)
	        return false;
	    else
	        return true;
	}
}
