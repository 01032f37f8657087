/*
 * Shifts the object's y by iGravityValue spread evenly over fMaxTime, one step per physics tick,
 * then calls the end callback once and disables itself. Awake leaves the component disabled, so
 * nothing moves until InitGravity runs; the step size comes from the delta time captured there.
 */
using UnityEngine;


public class Gravity_Base : CachingMonoBehaviour {

    private float MoveSpeed = 0.05f;

    public delegate void delegateGravityBaseEnd(Gravity_Base grabity, Char targetChar);
    delegateGravityBaseEnd deleBaseEnd;

    Char _targetChar;
    int iGravityValue;
    float fMaxTime;
    float t;

    public void InitGravity( delegateGravityBaseEnd deleEnd, Char targetChar, int gravityValue, float maxTime ) 
	{
        deleBaseEnd = deleEnd;
        _targetChar = targetChar;
        iGravityValue = gravityValue;
        fMaxTime = maxTime;
        t = 0;
        MoveSpeed = Time.deltaTime;
        enabled = true;
    }

    void Awake()
    {
        t = 0;
        enabled = false;
    }

    protected override void OnDestroy()
    {
        deleBaseEnd = null;
        _targetChar = null;
        base.OnDestroy();
    }

    void FixedUpdate () 
	{
        Vector3 pos = transform.position;
        // mod is the number of ticks: fMaxTime 0.5 with a 0.02 delta gives 25, so a value of 10
        // moves 0.4 per tick.
        float mod = fMaxTime / MoveSpeed;
        pos.y += iGravityValue / mod;
        transform.position = pos;
        t += MoveSpeed;
        if( t >= fMaxTime ) {
            t = fMaxTime;
            if ( deleBaseEnd != null )
            {
                deleBaseEnd(this, _targetChar);
                deleBaseEnd = null;
                enabled = false;
            }
        }
    }
}
