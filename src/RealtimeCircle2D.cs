/*
 * Circle in 2D used for touch picking and damage hits, reading only x and y from positions. It
 * tests a point against the circle, the circle against another circle or a rectangle, and measures
 * how deeply two circles overlap. Each test treats touching the boundary as a hit.
 */
using System;
using UnityEngine;

public class RealtimeCircle2D
{
    public Vector2 center = Vector2.zero;
    public float radius;

    public bool PickingTest(ref Vector2 vPickPos)
    {
        // The boundary is inclusive: a point exactly radius away counts as picked.
        return Vector2.Distance(center, vPickPos) <= radius;
    }

    public bool DamageHitTest(ref Vector3 targetPos, float targetRadius)
    {
        // Z is ignored, and circles that just touch still count as hitting.
        return new Vector2(center.x - targetPos.x, center.y - targetPos.y).magnitude <= (radius + targetRadius);
    }

    /// <summary>
    /// Three checks in order: the centre inside the rect, then any rect corner inside the circle,
    /// then the circle's top, bottom, left or right extreme point inside the rect.
    /// </summary>
    public bool DamageHitTest(ref Rect targetRect)
    {
        bool bResult = false;
        bResult = targetRect.Contains(center);
        if (!bResult)
        {
            // 4개의 꼭지점을 색출하여 내부에 원이 하나라도 포함되어 있는지 체크
            Vector2[] points = new Vector2[4];
            // Corner 0 is the minimum, 3 the maximum, 1 is (min x, max y) and 2 is (max x, min y).
            points[0] = targetRect.min;
            points[3] = targetRect.max;
            points[1] = new Vector2(points[0].x, points[3].y);
            points[2] = new Vector2(points[3].x, points[0].y);
            int cnt = points.Length;
            for (int i = 0; i < cnt; ++i)
            {
                if (Vector2.Distance(center, points[i]) <= radius)
                {
                    bResult = true;
                    break;
                }
            }
            // 꼭지점 판별에 실패했다면 원을 감싸는 Rect를 계산하여 원의 좌우상하 일부에 걸리는지 체크
            if (!bResult)
            {
                float left = center.x - radius;
                float right = center.x + radius;
                float down = center.y - radius;
                float up = center.y + radius;
                // The top or bottom point can only land in the rect when the centre's x is within
                // its x span. Example: rect 0 to 10 on both axes, centre (5,-2), radius 3; the
                // bottom point (5,-5) misses, the top point (5,1) is inside, so it hits.
                if (center.x >= points[0].x && center.x <= points[3].x)
                {
                    if (targetRect.Contains(new Vector2(center.x, down)))
                    {
                        bResult = true;
                    }
                    else if (targetRect.Contains(new Vector2(center.x, up)))
                    {
                        bResult = true;
                    }
                }
				if ( bResult == false )
				{
					if (center.y >= points[0].y && center.y <= points[3].y)
					{
						if (targetRect.Contains(new Vector2(left, center.y)))
						{
							bResult = true;
						}
						else if (targetRect.Contains(new Vector2(right, center.y)))
						{
							bResult = true;
						}
					}
				}
            }
        }
        return bResult;
    }

	public int DamageCircle_Distance(ref Vector3 targetPos, float targetRadius)
	{
		
		Vector2 dist = new Vector2(center.x - targetPos.x, center.y - targetPos.y);
		// Rounded overlap depth: radius 5, target radius 2 and distance 4 give 3. Circles that
		// just touch give 0, and separated ones give a negative value.
		int power = Convert.ToInt32(radius - dist.magnitude + targetRadius);

		return power;
	}
	
}
