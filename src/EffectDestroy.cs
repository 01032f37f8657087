/*
 * Plays the object's tk2d sprite animation on start, then destroys the object from the completion
 * callback.
 */
using UnityEngine;

public class EffectDestroy : MonoBehaviour 
{
	// Use this for initialization
    void Start()
    {
		tk2dSpriteAnimator spriteAni = GetComponent<tk2dSpriteAnimator>();
		spriteAni.AnimationCompleted = OnAnimationComplete;
		spriteAni.Play();
	}

    private void OnAnimationComplete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
		Destroy(gameObject);
	}
}
