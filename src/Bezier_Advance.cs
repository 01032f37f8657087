/*
 * Holds the control points of a Bezier curve of any degree, shifted by a start offset, and
 * evaluates it in Bernstein form.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class Bezier_Advance
{
	public List<Vector2> listPoint = new List<Vector2>();

	public Bezier_Advance(List<Vector2ex> listPos, Vector2 adjustStartPos)
	{
		listPoint.Clear();

		for(int i = 0; i < listPos.Count; i++)
			listPoint.Add((Vector2)listPos[i] + adjustStartPos);
	}

	/// <summary>
	/// Sums C(i,j)·t^j·(1-t)^(i-j)·P_j, with i the point count minus one. The inner loop builds the
	/// binomial factor by multiplying n down to 1 while dividing by m and q. Example: three points
	/// at t=0.5 give weights 0.25, 0.5 and 0.25.
	/// </summary>
	public Vector3 GetPointAtTime (double t)
	{
		int i = listPoint.Count - 1;
		int j, n, m;
		double blend, c1, ti;
		
		Vector3 res = Vector3.zero;
		
		c1 = 1;
		ti = Mathf.Pow ((float)(1 - t), i);
		
		for (j = 0; j <= i; j++) {
			n = i;
			m = j;
			
			int q = i - j;
			blend = c1 * ti;
			c1 = c1 * t;
			
			ti = Mathf.Pow ((float)(1 - t), i - j - 1);
			
			while (n >= 1) {
				blend = blend * n;
				n--;
				if (m > 1) {
					blend = blend / m;
					m--;
				}
				
				if (q > 1) {
					blend = blend / q;
					q--;
				}
			}
			
			res.x += listPoint [j].x * (float)blend;
			res.y += listPoint [j].y * (float)blend;
			res.z += listPoint [j].y * (float)blend;
		}
		
		return res;
	}
}
