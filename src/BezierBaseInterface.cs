/*
 * Base for path movers in which every member is a no-op virtual. GetNextPosition_PointAtTime
 * returns the zero vector and bHasBezier reports false, so either curve type can be held through
 * it.
 */
using UnityEngine;

public class BezierBaseInterface
{
    public virtual void SetPointA(Vector3 posA)
    {
    }

    public virtual void SetPointB(Vector3 posB)
    {
    }

    public virtual void SetPointC(Vector3 posC)
    {
    }

    public virtual void SetPointD(Vector3 posD)
    {
    }

    public virtual void UpdatePlay(ref Vector3 adjustPos)
    {
    }
    
    public virtual void SetLastPoint(Vector3 pos)
    {
    }

    public virtual Vector3 GetNextPosition_PointAtTime()
    {
        return new Vector3();
    }

    public virtual bool bHasBezier()
    {
        return false;
    }
}
