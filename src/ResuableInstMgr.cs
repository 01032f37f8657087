/*
 * Generic pool that keeps handed-out instances in a list and returned ones in a queue. GetOne
 * reuses a queued instance or asks the subclass's CreateNew for a fresh one, and records it as
 * active. Unuse and UnuseAll move instances back. After CleanUp both collections are null and the
 * two release methods do nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class ResuableInstMgr<T> where T : CachingMonoBehaviour
{
	protected List<T> _activeList;
	Queue<T> _deactiveQue;

	public ResuableInstMgr()
	{
		_activeList = new List<T>();
		_deactiveQue = new Queue<T>();
	}

	public virtual void CleanUp()
	{
		if (_activeList != null)
		{
			_activeList.Clear();
			_activeList = null;
		}

		if (_deactiveQue != null)
		{
			_deactiveQue.Clear();
			_deactiveQue = null;
		}
	}

	private T GetNew()
	{
		T inst = CreateNew();
		return inst;
	}

	/// <summary>
	/// Dequeued instances are not reactivated here; callers such as Grave.SetData activate them
	/// themselves.
	/// </summary>
	protected T GetOne()
	{
		T inst = null;
		if (_deactiveQue.Count > 0)
		{
			inst = _deactiveQue.Dequeue();
		}
		else
		{
			inst = GetNew();
		}

		_activeList.Add(inst);
		return inst;
	}

	protected void Preload(Transform trParent)
	{
		T inst = GetNew();
		if (inst != null)
		{
			// Preloaded instances start inactive and go straight into the queue, never through the
			// active list.
			inst.SetActive(false);
			if (trParent != null)
				inst.cachingTR.parent = trParent;
			_deactiveQue.Enqueue(inst);
		}
	}

	public void Preload(int cntPreload, Transform trParent = null)
	{
		for (int iCnt = 0; iCnt < cntPreload; iCnt++)
		{
			Preload(trParent);
		}
	}

	/// <summary>
	/// Only moves the instance to the queue without deactivating it. An instance not in the active
	/// list is ignored, so releasing twice does not enqueue it twice.
	/// </summary>
	public void Unuse(T comp)
	{
		if (comp == null) return;
		if (_activeList == null || _deactiveQue == null) return;

		if (_activeList.Remove(comp))
		{
			_deactiveQue.Enqueue(comp);
		}
	}

	public void UnuseAll()
	{
		if (_activeList == null || _deactiveQue == null) return;
		// Unlike Unuse, this deactivates each instance before queuing it.
		foreach (T eff in _activeList)
		{
			eff.SetActive(false);
			_deactiveQue.Enqueue(eff);
		}
		
		_activeList.Clear();
	}

	protected abstract T CreateNew();
}
