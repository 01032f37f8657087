/*
 * Pattern with no movement of its own; it only fires skills through the base cooldown.
 */
using UnityEngine;

public class ObjectPattern_FollowCreator : ObjectPattern_Base
{
    public ObjectPattern_FollowCreator() {}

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
