/*
 * Pairs an effect GameObject with its original scale; Remove drops only the object reference.
 */
using UnityEngine;

public class HitEffectBlock
{
    public GameObject	goEffect = null;
    public Vector3ex	originScale;

    public HitEffectBlock()
    {}
    public HitEffectBlock(GameObject goEffect_, Vector3ex originScale_)
    {
        goEffect = goEffect_;
		originScale = originScale_;
    }

    public void	Remove()
    {
        goEffect = null;
    }
}
