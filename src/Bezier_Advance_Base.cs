/*
 * Drives one Bezier_Advance curve frame by frame. InitBezierAdvance must run first. Each
 * UpdatePlay then writes the current point and advances t until it reaches 1, where it fires the
 * end callback once and stops.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Bezier_Advance_Base : BezierBaseInterface
{
	public float MoveSpeed = 0.025f;
	
	public float MoveAcc = 0;
	private float fAcc = 0;
	
	private float t = 0;
	private float maxT = 1;
	
	private delegateBezierEnd_Void deleBezierEnd = null;
	
	private Bezier_Advance bezierAdv = null;
	
	private bool bUpdatePlay = false;
	
	/// <summary>
	/// Needs InitBezierAdvance first. The Vector3 is stored as a Vector2, dropping z.
	/// </summary>
	public override void SetLastPoint(Vector3 pos)
	{
		int iCount = bezierAdv.listPoint.Count;
		bezierAdv.listPoint[iCount - 1] = pos;
	}
	
	public void InitBezierAdvance(delegateBezierEnd_Void deleBezierEnd_ , Vector2 adjustStartPos, List<Vector2ex> listPos, float moveSpeed, float fAcc)
	{
		deleBezierEnd = deleBezierEnd_;
		
		bezierAdv = new Bezier_Advance(listPos, adjustStartPos);
		
		MoveSpeed = moveSpeed;
		
		t = 0;
		MoveAcc = 0;

		this.fAcc = fAcc;
		
		bUpdatePlay = true;
	}
	
	/// <summary>
	/// t grows by MoveSpeed plus an accumulating MoveAcc, both scaled by TimeUtil.timeScale. For
	/// example, speed 0.025 with no acceleration and timeScale 1 ends after 40 calls. The position
	/// written is the one for t before advancing.
	/// </summary>
	public override void UpdatePlay (ref Vector3 adjustPos)
	{
	    if(bUpdatePlay == false)
	        return;
		
	    adjustPos = bezierAdv.GetPointAtTime (t);

		MoveAcc += fAcc;
		float timeScale = TimeUtil.timeScale;
		t += MoveSpeed * timeScale;
		t += MoveAcc * timeScale;

		if (t >= maxT || Mathf.Approximately(t, maxT))
        {
			t = maxT;
			
	        if (deleBezierEnd != null)
	        {
	            deleBezierEnd();
	        }
			
	        bUpdatePlay = false;
		}
	}
	
	public override Vector3 GetNextPosition_PointAtTime ()
	{
		return bezierAdv.GetPointAtTime (t + MoveSpeed);
	}
	
	public override bool bHasBezier ()
	{
	    return !(bezierAdv == null);
	}
}
