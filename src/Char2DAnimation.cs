/*
 * Animates a character piece on the board with three motions: a looping vertical-scale bob while
 * idle, a jump to a target board, and a spinning jump on completion. SetPlayerCharSpawn starts the
 * bob, and OnEnable and OnDisable resume and pause that same tween.
 */
using UnityEngine;
using DG.Tweening;

public class Char2DAnimation : CachingMonoBehaviour
{
	private const float	_Duration		= 0.5f;
	private const float	_JumpPower		= 0.25f;
	private const float	_JumpLocalPower 	= 100f;
	private const float _CharScaleY		= 1.1f;
	
	private int _iCharPID = 0;
	private Tweener _MyTween 	= null;
	private Sequence _JumpSequence = null;


	public int iCharPID
	{
		get{ return _iCharPID;}
	}

	public bool isJumping
	{
		// True only while the tween from MoveAndJumpAnimation is playing; spawning clears it.
		get{ return _JumpSequence != null && _JumpSequence.IsPlaying();}
	}

	protected override void OnDestroy()
	{
		_MyTween = null;
		_JumpSequence = null;
		base.OnDestroy();
	}
	
	private void OnEnable()
	{
		if( _MyTween!=null )
			_MyTween.Play();
	}
	
	private void OnDisable()
	{
		if( _MyTween!=null )
			_MyTween.Pause();
	}

	public void SetPlayerCharSpawn( int pid , Transform trBoard )
	{
		_iCharPID = pid;
		_JumpSequence = null;
		SetActive( true );
		SetOnBoard( trBoard );
		CharAnimation();
	}
	
	public void SetOnBoard( Transform trBoard )
	{
		SetParent( trBoard , cachingTR );
	}
	
	public Vector3 GetWorldPosition()
	{
		return cachingTR.position;
	}
	
	private void CharAnimation()
	{
		if( _MyTween==null )
		{
			// Created once with infinite yoyo loops, scaling Y to 1.1 and back every 0.5 s; later
			// spawns only resume it.
			_MyTween = cachingTR.DOScaleY(
				_CharScaleY
				, _Duration
				).SetLoops(-1, LoopType.Yoyo)
				;
		}
		else
		{
			_MyTween.Play();
		}
	}

	public void MoveAndJumpAnimation( Transform trBoard , TweenCallback funcMoveCompleted )
	{
		// The target point is in the parent's local space, the same space that localPosition
		// uses.
		Vector3 localpos = cachingTR.parent != null ? cachingTR.parent.InverseTransformPoint( trBoard.position ) : trBoard.position;
		
		// The jump lasts 0.5 * 1.4 = 0.7 s with a height of 100 local units; funcMoveCompleted
		// runs when it lands.
		_JumpSequence = 
			cachingTR.DOLocalJump( localpos , _JumpLocalPower ,1 ,_Duration*1.4f)
				.SetEase(Ease.OutCubic)
				.OnComplete(funcMoveCompleted)
				;
	}
	
	public void CompleteAnimation( TweenCallback completecallback )
	{
		Transform TR = cachingTR;

		TR.DOLocalJump( TR.localPosition , _JumpLocalPower ,1 ,_Duration);

		// A 1440-degree turn about Y, four full spins, over the same 0.5 s as the in-place jump;
		// only the rotation carries the callback.
		TR.DORotate( new Vector3(0.0f , 720.0f * 2.0f , 0.0f) , _Duration
		            , RotateMode.FastBeyond360
		            )
			.OnComplete( completecallback )
			;
	}
}
