/*
 * Pops an object in with a scale tween every time it is enabled. After a 0.2 s delay, it scales
 * from zero to one over 0.2 s along a curve that overshoots to 1.2 at 70% before settling. Awake
 * hides the object, and both close and disabling reset its scale to zero.
 */
using UnityEngine;

public class UIScaleAnimation : MonoBehaviour
{
	//아이템 뽑기
	float duration		= 0.2f;
	float startDelay	= 0.2f;

	Vector3 scaleTo     = new Vector3(1f, 1f, 1f);
  
	AnimationCurve animationCurve = new AnimationCurve(new Keyframe[] {
		new Keyframe( 0.0f, 0.0f, 0.0f, 1.0f ),
		new Keyframe( 0.7f, 1.2f, 1.0f, 1.0f ),
		new Keyframe( 1.0f, 1.0f, 1.0f, 0.0f ),
	}); 

    void Awake()
	{
		// Starts inactive; activating the object later runs OnEnable and the pop-in.
		setDisable ();	
	}
	
	void OnEnable()
	{		
		open();
	}

	void OnDisable()
	{
		this.transform.localScale   = Vector3.zero;
	}

	void open()
	{			
		init ();
		

	}

	void init()
	{
		// The tween starts from the current scale, which setDisable or OnDisable left at zero.
		TweenScale tween    = TweenScale.Begin(this.gameObject,     duration, scaleTo);
		tween.duration      = duration;
		tween.delay         = startDelay;
		tween.animationCurve= animationCurve;		
	}

	public void close()
	{		
		setDisable ();	
	}

	void setDisable()
	{
		this.transform.localScale   = Vector3.zero;
		this.gameObject.SetActive   (false);
	}
}
