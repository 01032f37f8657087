// Stand-in for the Unity engine (UnityEngine): coroutine handle and the yield instructions the Engine frame loop understands.
using System;
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal bool m_Done;

		internal Coroutine()
		{
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	// A yield instruction that waits while keepWaiting is true (run as a nested IEnumerator).
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public virtual void Reset()
		{
		}
	}

	// An operation that finishes on a later frame; a coroutine yielding it waits until isDone.
	public class AsyncOperation : YieldInstruction
	{
		internal bool m_Done;
		internal float m_Progress;
		// Run by the frame loop each step until it returns true (done).
		internal Func<AsyncOperation, bool> m_Work;

		public bool isDone
		{
			get { return m_Done; }
		}

		public float progress
		{
			get { return m_Done ? 1f : m_Progress; }
		}

		internal void Finish()
		{
			m_Done = true;
			m_Progress = 1f;
		}
	}
}
