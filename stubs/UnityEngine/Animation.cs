// Stand-in for the Unity engine (UnityEngine): legacy Animation plays the clips its asset lists on the frame loop (time,
// speed, wrap, the clips' events), its default clip when it is enabled; an Animator plays the state its code names, the
// clip of that name of its controller, with the clip's events.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();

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

	[Serializable]
	public class AnimationState
	{
		public AnimationClip clip;
		public float time;
		public float speed = 1f;
		public bool enabled;
	}

	// Legacy animation: the clips are the ones the asset lists (a view sets them, e.g. "Animation clips[0].name=idle
	// clips[0].length=1 clips[0].wrapMode=Loop"). Play starts a clip's state; the frame loop (between Update and
	// LateUpdate) moves the playing state's time by deltaTime * speed and sends the clip's events to the object as their
	// times pass. At its length a looping clip wraps, any other clip stops and rewinds.
	// Blank assets hold no clips, so Play reports false as the engine does for an unknown clip. The default clip (a view's
	// "m_Clip.name=open m_Clip.length=1 m_Clip.m_Events[0].time=1 m_Clip.m_Events[0].functionName=End") plays from its start
	// each time the component is enabled (its object shown), if playAutomatically.
	public class Animation : Behaviour, IEnumerable
	{
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public AnimationCullingType cullingType;
		public AnimationClip[] clips = new AnimationClip[0];
		AnimationClip m_Clip;

		List<AnimationState> m_States;

		static readonly List<Behaviour> s_Playing = new List<Behaviour>();

		public AnimationClip clip
		{
			get { return m_Clip; }
			set { m_Clip = value; }
		}

		List<AnimationState> States
		{
			get
			{
				if (m_States == null)
				{
					m_States = new List<AnimationState>();
					foreach (AnimationClip c in clips)
					{
						m_States.Add(new AnimationState { clip = c });
					}
					if (m_Clip != null && Array.IndexOf(clips, m_Clip) < 0)
					{
						m_States.Add(new AnimationState { clip = m_Clip });
					}
				}
				return m_States;
			}
		}

		public AnimationState this[string name]
		{
			get { return States.Find(s => s.clip.name == name); }
		}

		public bool isPlaying
		{
			get { return m_States != null && m_States.Exists(s => s.enabled); }
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.enabled;
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState state = this[name];
			return state == null ? null : state.clip;
		}

		// Other clips stop; the asked one starts from its beginning unless it is already playing.
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				return false;
			}
			foreach (AnimationState s in States)
			{
				if (s != state)
				{
					Rewind(s);
				}
			}
			state.enabled = true;
			Playing(this);
			return true;
		}

		static void Playing(Behaviour b)
		{
			if (!s_Playing.Contains(b))
			{
				s_Playing.Add(b);
			}
		}

		// The engine's enabling of the component.
		internal void Enabled()
		{
			if (playAutomatically && m_Clip != null)
			{
				Stop();
				Play(m_Clip.name);
			}
		}

		// No blending here: the clip is played at once.
		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public void Stop()
		{
			if (m_States != null)
			{
				m_States.ForEach(Rewind);
			}
		}

		static void Rewind(AnimationState state)
		{
			state.enabled = false;
			state.time = 0f;
		}

		public IEnumerator GetEnumerator()
		{
			return States.GetEnumerator();
		}

		// The engine's animation pass of a frame.
		internal static void AdvanceAll(float deltaTime)
		{
			foreach (Behaviour b in s_Playing.ToArray())
			{
				AnimationState state = !b ? null : b is Animation anim ? (anim.isPlaying ? anim.m_States.Find(s => s.enabled) : null) : ((Animator)b).m_State;
				if (state == null || !state.enabled)
				{
					s_Playing.Remove(b);
				}
				else if (b.isActiveAndEnabled)
				{
					Advance(b, state, b is Animation a ? a.wrapMode : WrapMode.Default, deltaTime * (b is Animator animator ? animator.speed : 1f));
				}
			}
		}

		internal static void Reset()
		{
			s_Playing.Clear();
		}

		static void Advance(Behaviour owner, AnimationState state, WrapMode wrapMode, float deltaTime)
		{
			AnimationClip clip = state.clip;
			float from = state.time;
			float to = from + deltaTime * state.speed;
			SendEvents(owner, clip, from > 0f ? from : -1f, Math.Min(to, clip.length));
			if (to < clip.length)
			{
				state.time = to;
			}
			else if ((clip.wrapMode != WrapMode.Default ? clip.wrapMode : wrapMode) == WrapMode.Loop)
			{
				state.time = clip.length > 0f ? to % clip.length : 0f;
				SendEvents(owner, clip, -1f, state.time);
			}
			else
			{
				Rewind(state);
			}
		}

		// The events whose time is in (from, to].
		static void SendEvents(Behaviour owner, AnimationClip clip, float from, float to)
		{
			foreach (AnimationEvent e in clip.m_Events.ToArray())
			{
				if (e.time > from && e.time <= to && owner.gameObject.activeInHierarchy)
				{
					owner.gameObject.SendMessage(e.functionName, null, e.messageOptions);
				}
			}
		}

		internal static void PlayState(Animator animator, AnimationClip clip)
		{
			animator.m_State = new AnimationState { clip = clip, enabled = true };
			Playing(animator);
		}
	}

	// A controller's states are its clips, each state named as its clip (a view's
	// "runtimeAnimatorController.animationClips[0].name=open ...").
	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips = new AnimationClip[0];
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

		internal AnimationState m_State;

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

		// A state its controller lacks is not played (the engine logs that it could not be found).
		public void Play(string stateName)
		{
			AnimationClip clip = runtimeAnimatorController == null ? null : Array.Find(runtimeAnimatorController.animationClips, c => c != null && c.name == stateName);
			if (clip != null)
			{
				Animation.PlayState(this, clip);
			}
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
