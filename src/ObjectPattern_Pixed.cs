/*
 * Pattern that keeps the object in place and only fires skills on the base cooldown.
 */
using UnityEngine;

public class ObjectPattern_Pixed : ObjectPattern_Base
{
    public ObjectPattern_Pixed() {}
    protected override void Awake()
    {
        base.Awake();
    }
    
    protected override void UpdatePlay()
    {
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
    }
}
