/*
 * CustomBezier subclass whose constructor, Awake and Update only defer to the base behaviour.
 */
using UnityEngine;

public class KnockBackBezier : CustomBezier
{
	public KnockBackBezier()
	{
	}

    protected override void Awake()
    {
        base.Awake();
    }

    #region Update
    protected override void Update()
	{
		base.Update();
	}
	#endregion Update
}
