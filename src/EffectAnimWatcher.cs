using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Watches every non-looping animation source on an effect. It calls back once all of them finish,
/// or with the cancel flag when the watcher is disabled.
/// </summary>
public class EffectAnimWatcher : CachingMonoBehaviour
{
	private interface IChecker
	{
		bool IsLoopAnimation();
		bool IsPlayDone();
		bool IsCompNull();
	}

	private class AnimChecker
	{
		private class Checker<T> where T : Component
		{
			protected T		_aniComp;
			protected Checker(Component comp)	
			{
				_aniComp = comp as T;
				// OnInit runs inside the base constructor, before any derived constructor body.
				OnInit();
			}

			protected virtual void OnInit() {}
			public bool IsCompNull() { return (_aniComp == null); }
		}

		private class Checker_Animation : Checker<Animation>, IChecker
		{
			public Checker_Animation(Component anim) : base(anim) {}

			public bool IsLoopAnimation()	
			{
				return _aniComp.wrapMode == WrapMode.Loop;
			}
			public bool IsPlayDone()
			{
				return (_aniComp.isPlaying == false);
			}
			bool IChecker.IsCompNull() { return IsCompNull(); }
		}

		private class Checker_Animator : Checker<Animator>, IChecker
		{
			public Checker_Animator(Component ani) : base(ani) {}

			public bool IsLoopAnimation()	
			{
				bool bLoopAni = false;
				int layerCount = _aniComp.layerCount;
				// One looping layer makes the whole Animator count as looping, and it is then left
				// out of the watch.
				for (int i = 0; i < layerCount; ++i)
				{
					if (_aniComp.GetCurrentAnimatorStateInfo(i).loop)
					{
						bLoopAni = true;
						break;
					}
				}
				return bLoopAni;
			}
			public bool IsPlayDone()
			{
				int layerCount = _aniComp.layerCount;
				int playingLayer = 0;
				for (int i = 0; i < layerCount; ++i)
				{
					AnimatorStateInfo info = _aniComp.GetCurrentAnimatorStateInfo(i);
					// A layer is done only when it does not loop and has reached its end
					// (normalizedTime 1.0). All layers must be done. With zero layers, 0 == 0
					// gives done at once.
					if (info.loop == false && info.normalizedTime >= 1.0f)
					{
						++playingLayer;
					}
				}
				return (layerCount == playingLayer);
			}
			bool IChecker.IsCompNull() { return IsCompNull(); }
		}

		private class Checker_Effect2D_Animation : Checker<Effect2D_Animation>, IChecker
		{
			public Checker_Effect2D_Animation(Component anim) : base(anim) {}

			public bool IsLoopAnimation()	
			{
				return _aniComp.IsLoopAnimation();
			}
			protected override void	OnInit()
			{
				_aniComp.MakeResusable();		// 가능한 경우 우선 'Resusable' 처리 먼저!
			}
			public bool IsPlayDone()
			{
				return (_aniComp.isPlaying == false);
			}
			bool IChecker.IsCompNull() { return IsCompNull(); }
		}

		private class Checker_ParticleSystem : Checker<ParticleSystem>, IChecker
		{
			public Checker_ParticleSystem(Component ps) : base(ps) {}
	
			public bool IsLoopAnimation()	
			{
				return _aniComp.loop;
			}
			public bool IsPlayDone()
			{
				return (_aniComp.isPlaying == false);
			}
			bool IChecker.IsCompNull() { return IsCompNull(); }
		}

		private class Checker_NcEffectAni : Checker<NcEffectAniBehaviour>, IChecker
		{
			public Checker_NcEffectAni(Component ncEfxAni) : base(ncEfxAni) {}
	
			public bool IsLoopAnimation()	
			{
				// Only NcUvAnimation carries a repeat flag. Every other NcEffectAniBehaviour
				// counts as non-looping.
				NcUvAnimation ncUV = _aniComp as NcUvAnimation;
				if (ncUV != null)
				{
					return ncUV.m_bRepeat;
				}
				// 그 외에는 루프로직에 해당하지 않는다!
				return false;
			}
			public bool IsPlayDone()
			{
				return _aniComp.IsEndAnimation();
			}
			bool IChecker.IsCompNull() { return IsCompNull(); }
		}
		private class Checker_NcEffect : Checker<NcEffectBehaviour>, IChecker
		{
			public Checker_NcEffect(Component ncEfx) : base(ncEfx) {}

			public bool IsLoopAnimation()	
			{
				return false;
			}
			public bool IsPlayDone()
			{
				// Never looping. It is done once its state returns to ANISTATE_NONE.
				return (_aniComp.GetAnimationState() == NcEffectBehaviour.AnimationState.ANISTATE_NONE);
			}
			bool IChecker.IsCompNull() { return IsCompNull(); }
		}


		#region Instantiation Part
		private IChecker	_checker;

		private AnimChecker(Animation		anim)		{ _checker = new Checker_Animation(anim); }
		private AnimChecker(Animator		ani)		{ _checker = new Checker_Animator(ani); }
		private AnimChecker(Effect2D_Animation	anim2D)	{ _checker = new Checker_Effect2D_Animation(anim2D); }
		private AnimChecker(ParticleSystem	ps)			{ _checker = new Checker_ParticleSystem(ps); }
		private AnimChecker(NcEffectAniBehaviour	nca){ _checker = new Checker_NcEffectAni(nca); }
		private AnimChecker(NcEffectBehaviour	nc)	{ _checker = new Checker_NcEffect(nc); }

		#region StaticFunc
		/// <summary>
		/// The order of these passes fixes the checker indices. GetComponentsInChildren also
		/// returns goEffect's own components, so those appear twice and are checked alike.
		/// </summary>
		public static void GatherAnimComponents(GameObject goEffect, ref List<AnimChecker> listChecker) 
		{
			// 종류가 무엇이든 '되는 것' 모두 목록에 넣어준다! 무진장 우선순위에 관계없는 나열식! (혼합이든 아니든 상관없이)
			GatherAnimComponents<Animation>(goEffect, ref listChecker);
			GatherAnimComponents<Animator>(goEffect, ref listChecker);
			GatherAnimComponents<Effect2D_Animation>(goEffect, ref listChecker);
			GatherAnimComponents<ParticleSystem>(goEffect, ref listChecker);
			GatherAnimComponents<NcEffectAniBehaviour>(goEffect, ref listChecker);
			GatherAnimComponents<NcEffectBehaviour>(goEffect, ref listChecker);
		}
		private static void GatherAnimComponents<T>(GameObject goEffect, ref List<AnimChecker> listChecker) where T : Component
		{
			// '내' 컴포넌트를 먼저 모은다!
			AddCompsToList<T>(goEffect.GetComponents<T>(), ref listChecker);
			// 자식들의 '그' 컴포넌트들 모아서 다시 넣기! (disabled 상태도)
			AddCompsToList<T>(goEffect.GetComponentsInChildren<T>(true), ref listChecker);			
		}

		private static void AddCompsToList<T>(T[] comps, ref List<AnimChecker> listChecker) where T : Component
		{
			if (comps != null)
			{
				System.Collections.IEnumerator iter = comps.GetEnumerator();
				while (iter.MoveNext())
				{
					AnimChecker animChecker = AnimChecker.Create(iter.Current as T);
					if (animChecker != null)
					{
						// Looping sources are left out, since they would never report done.
						if (animChecker.IsLoopAnimation() == false)
						{
							listChecker.Add(animChecker);
						}
						else
						{
							animChecker = null;
						}
					}
				}
			}
		}

		// 적합하지 않으면 null 반환!
		public static AnimChecker Create(Component comp)
		{
			{
				// Types are tried in a fixed order, and the first match wraps the component.
				Animation ani = comp as Animation;
				if (ani != null)
					return new AnimChecker(ani);
			}
			{
				Animator ani = comp as Animator;
				if (ani != null)
					return new AnimChecker(ani);
			}
			{
				Effect2D_Animation ani2D = comp as Effect2D_Animation;
				if (ani2D != null)
					return new AnimChecker(ani2D);
			}
			{
				ParticleSystem ps = comp as ParticleSystem;
				if (ps != null)
					return new AnimChecker(ps);
			}
			{
				NcEffectAniBehaviour nca = comp as NcEffectAniBehaviour;
				if (nca != null)
					return new AnimChecker(nca);
			}
			{
				NcEffectBehaviour nc = comp as NcEffectBehaviour;
				if (nc != null)
					return new AnimChecker(nc);
			}
			return null;
		}
		#endregion

		public bool IsLoopAnimation()	{ return _checker.IsLoopAnimation(); }
		/// <summary>
		/// A destroyed or missing component counts as done, so a removed child cannot hold up
		/// completion.
		/// </summary>
		public bool IsPlayDone()		{ return (_checker.IsCompNull() || _checker.IsPlayDone()); }	// IChecker.IsPlayDone()
		#endregion
	}


	#region delegation 
	/// <summary>
	/// The second argument is true when the watch ended by disable rather than by every source
	/// finishing.
	/// </summary>
	public delegate void PlayDoneDelegate(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable);	// 그녀석이 서는 순간 내가 자폭할 우려가 있기에...
	// 테섭=>라이브(Live) 이슈반영 : 2015.08.04
	// NcEffectAnimation이 있는 곳에서는 OnObjectDisable 호출 시랑 '에러비스' 불일치하여 crash 발생! 
	// PlayDoneRecv에서 기대하는 방식으로 조건처리 수정! AnimWatcher가 SetActive(false)가 뭔지는 알고 있었네...? 그 외에는 NG!
	private PlayDoneDelegate		_funcOnPlayDone;
	#endregion

	// Effect3D 에서는 Animation 만! Effect2D 에서는 Animation, tk2dSpriteAnimator 둘 다 OK!
	private List<AnimChecker>		_animCheckers = new List<AnimChecker>();

	// 재생중인 우선순위 인덱스 기억.
	private List<int>				_playingIndices = new List<int>();

	// Limit for time limit play. This object will self disable when playTimeLimit has reached.
	private float					_playTimeLimit = 0f;

	#region Factory static functions
	/// <summary>
	/// Reuses a watcher already on the object. It is removed and null is returned when there is
	/// nothing to watch and no time limit.
	/// </summary>
	public static EffectAnimWatcher Create(GameObject goEffect, float playTimeLimit = 0f)
	{
		EffectAnimWatcher eaw = goEffect.GetComponent<EffectAnimWatcher>();
		if (eaw == null)
		{
			eaw = goEffect.AddComponent<EffectAnimWatcher>();
		}
		if ( eaw.Init(goEffect, playTimeLimit) == false )
		{
			Destroy(eaw); // 사용하지 않으면 제거한다.
			eaw = null;
		}
		return eaw;
	}

	private bool Init(GameObject goEffect, float playTimeLimit)
	{
		AnimChecker.GatherAnimComponents( goEffect, ref _animCheckers );
		_playTimeLimit = playTimeLimit;
		// With no checkers, a positive time limit alone keeps the watcher.
		return _animCheckers.Count > 0 || _playTimeLimit > 0.0f;
	}
	#endregion

	override protected void OnDestroy() 
	{
		_animCheckers = null;
		// OnDisable runs before OnDestroy, so its Clear still sees the list.
		_playingIndices = null;

		_funcOnPlayDone = null;

		base.OnDestroy();
	}
	

	//
	// IMPORTANT IMPORTANT IMPORTANT IMPORTANT IMPORTANT IMPORTANT
	//
	// RPC_PlayEffectSkill, RPC_PlayEffectSkillProjectile 이런 것들도 OnDisable이 되는지 확인되어야 함.
	// 원격 스킬 사용 시 문제 : 이슈 1391 참조!
	// 
	// 원거리 스킬 사용 시 문제 : 이슈 1421 참조!
	// 이펙트에서 SpeedProjectile 컴포넌트를 통해 움직임이 발생하는데 위의 이슈와 같이 이펙트가 보이지 않는 문제 확인 시 OnDisable 상태라면 
	// 아래와 같이 이펙트가 진행될 자기 자신이 비활성화된 상태인데, 비활성화된 이펙트의 진행 모션이 진행되지 않는 문제로 그런것으로 판단됨.
	//
	private void OnDisable()
	{
		// 마지막 재생중인 놈들을 강제 종료시킨다.
		if (_funcOnPlayDone != null)
		{
			var smgr = SR_SceneManager.instance;
			// The cancel report is skipped during scene loading. The callback is still cleared, so
			// it never fires later for this run.
			if (smgr != null && smgr.IsSceneLoading == false) // 신이 로딩하기 전일 때만...! 특히 신을 '넘어가며 로딩하느라' 호출될 때는 OFF!
			{
				if (_playingIndices != null && (_playingIndices.Count > 0 || (_animCheckers != null && _animCheckers.Count == 0 && _playTimeLimit > 0.0f)))
				{
					// A cancel is reported while some checker was still pending, or for a time-limit-only watch.
					_funcOnPlayDone(this, true);
				}
			}
			_funcOnPlayDone = null;
		}

		// Emptied so a later start counts from a fresh list.
		_playingIndices.Clear();
	}

	void OnApplicationQuit()
	{
		// "RecvFunc is null."이 뜨는 곳이 하나 있기에...
		_funcOnPlayDone = null;
	}

	public void NotifyForceStop()
	{
		_playingIndices.Clear();
		_funcOnPlayDone = null;
		if (_playTimeLimit > 0.0f)
		{
			// CancelInvoke drops every pending Invoke on this behaviour, including the time-limit
			// one.
			CancelInvoke();
		}

		StopCoroutine(co_checkPlayDone());
	}

	public void CheckStart(PlayDoneDelegate playDoneRecvFunc)
	{
		_funcOnPlayDone = playDoneRecvFunc;
		checkStart();
	}

	public void Restart()
	{
		// Nulled so that an OnDisable during deactivation neither reports a cancel nor drops the
		// callback. It is restored for the new run.
		PlayDoneDelegate backupRecv = _funcOnPlayDone;
		_funcOnPlayDone = null;
		SetActive(false);
		_funcOnPlayDone = backupRecv;
		checkStart();
	}

	private void checkStart()
	{
		SetActive(true);

		// Under an inactive parent nothing starts, and the callback stays set without firing.
		if (activeInHierarchy == false)
		{
			Debug.LogWarning("Effect GameObject is NOT activeInHierarchy! EfxAnimWatcher cannot checkStart!");
			return;
		}

		if (_playTimeLimit > 0.0f)
		{
			// When the limit passes, iv_forcePlayDoneByTimeLimit deactivates the watcher, so
			// OnDisable reports it as cancelled.
			CancelInvoke("iv_forcePlayDoneByTimeLimit");
			Invoke("iv_forcePlayDoneByTimeLimit", _playTimeLimit);
		}

		_playingIndices.Clear();
		if (_animCheckers != null && _animCheckers.Count > 0)
		{
			int i = 0;
			int nMax = _animCheckers.Count;
			while (i < nMax)
			{
				// Every checker starts as pending, e.g. three checkers give [0, 1, 2].
				_playingIndices.Add(i++);
			}

			// 루틴 시작..
			StartCoroutine(co_checkPlayDone());
		}
	}

	private System.Collections.IEnumerator co_checkPlayDone()
	{
		// 항목별로 다시 체크 : 애니멀스는 종료되었지만 그 외의 것들을은 종료되지 않았을 경우가 있다!;; DP++
		do
		{
			// The first check waits one frame, so sources started this frame have begun playing.
			yield return null; // 어쨋든 check는 한 후에 발생해야 함. 한번씩 리프레시는 시키자! 우선순위들을 누르기엔 이 시간이 애매함! 그러나 프레임 드랍은 있을 수 있다.. 근데 똑같잖아?ㅠㅠ
			int cntPlaying = _playingIndices.Count;
			// Walks backward so RemoveAt does not shift entries not yet visited.
			int i = cntPlaying - 1;
			while (i >= 0)
			{
				int checkerIdx = _playingIndices[i];
				if (_animCheckers[checkerIdx].IsPlayDone() == true)
				{
					_playingIndices.RemoveAt(i);
				}
				--i;
			}
		}
		while (_playingIndices.Count > 0);

		if (_funcOnPlayDone != null)
		{
			// Cleared before the call, so a receiver that disables this watcher cannot make
			// OnDisable report a second time.
			PlayDoneDelegate playDoneRecvFunc = _funcOnPlayDone;
			_funcOnPlayDone = null;
			playDoneRecvFunc(this, false);
		}
	}

	private void iv_forcePlayDoneByTimeLimit()
	{
		// 맨 위 잠깐 멈추도록 OnDisable + 세팅
		SetActive(false);
	}
}
