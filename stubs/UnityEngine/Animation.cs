// Stand-in for the Unity engine (UnityEngine): legacy Animation, Animator and their clips keep what is set on them; nothing is animated.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();

		public float length;
		public WrapMode wrapMode;

		public void AddEvent(AnimationEvent evt)
		{
			m_Events.Add(evt);
		}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName = "";
		public SendMessageOptions messageOptions;
	}

	public class AnimationState
	{
		public float time;
		public float speed = 1f;
	}

	// The stand-in holds no clips (assets are blank), so nothing plays: Play reports false
	// as the engine does for an unknown clip, and isPlaying stays false.
	public class Animation : Behaviour, IEnumerable
	{
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public AnimationCullingType cullingType;

		public AnimationState this[string name]
		{
			get { return null; }
		}

		public bool isPlaying
		{
			get { return false; }
		}

		public bool IsPlaying(string name)
		{
			return false;
		}

		public AnimationClip GetClip(string name)
		{
			return null;
		}

		public bool Play(string animation)
		{
			return false;
		}

		public void CrossFade(string animation)
		{
		}

		public void Stop()
		{
		}

		public IEnumerator GetEnumerator()
		{
			return new AnimationState[0].GetEnumerator();
		}
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class AnimationClipPair
	{
		public AnimationClip originalClip;
	}

	// Blank controllers hold no clips, so the list is empty.
	public class AnimatorOverrideController : RuntimeAnimatorController
	{
		public RuntimeAnimatorController runtimeAnimatorController;

		public AnimationClipPair[] clips
		{
			get { return new AnimationClipPair[0]; }
		}
	}

	public struct AnimatorStateInfo
	{
		public bool loop;
		public float normalizedTime;
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;

		// Blank controllers hold no layers and no parameters.
		public int layerCount
		{
			get { return 0; }
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}

		public int GetInteger(string name)
		{
			return 0;
		}

		public void Play(string stateName)
		{
		}

		public void Update(float deltaTime)
		{
		}

		public void Rebind()
		{
		}
	}

	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}
	}
}
