/*
 * Pools copies of one prefab as children of this object. GetOne reuses a deactivated instance from
 * the queue or clones a new one, then records it as active. Unuse and UnuseAll deactivate
 * instances and move them from the active list back into the queue, and Preload fills the queue
 * ahead of time. Because Awake deactivates the prefab, clones start inactive and callers must
 * activate what they take.
 */
#region ███[BG:1]███ USING : 목록  ██████████████████████████████████

using System.Collections.Generic;
using System;
using UnityEngine;

#endregion : USING
public class UI_ReusableInstMgr<T> : CachingMonoBehaviour
	where T : CachingMonoBehaviour
{
	// Inspector
	[SerializeField]
	GameObject _prefab;

	// Property
	protected List<T>	_activeList = new List<T>();
	/// <summary>
	/// Inactive instances wait here in release order, so the earliest released is reused first.
	/// </summary>
	Queue<T>			_deactiveQue = new Queue<T>();

	#region ███[BG:1.I]███ MonoBehaviour : ███████████████████████████

	/// <summary>
	/// Awake : 
	/// </summary>
	protected virtual void Awake()
	{
		// NGUITools.AddChild 하기전에, 미리, 비활성화를 시킨다.
		//	: UI_LeaderSkillButton 인스턴트 생성시 에러가 뜬다.
		//	: 어떤 GuiElement 컴포넌트에서 왜?? 에러가 뜬다. - 일단은 미리 비활성화로 해결함.
		_prefab.SetActive( false );
	}

	/// <summary>
	/// OnDestroy : 씬 전환시 처리.
	/// </summary>
	protected override void OnDestroy()
	{
		if( _activeList != null )
		{
			_activeList.Clear ();
			_activeList = null;
		}
		if( _deactiveQue != null )
		{
			_deactiveQue.Clear ();
			_deactiveQue = null;
		}

		base.OnDestroy ();
	}

	#endregion : MonoBehaviour

	////////////////////////////////////////////////////////////////////////
	/// public

	#region ███[BG:1.Method.Public]███ Public : ███████████████████████████

	protected virtual T GetNew()
	{
		GameObject			rootClone	= NGUITools.AddChild( this.cachingGO, _prefab );
		return				rootClone.GetComponent< T >();
	}

	protected T GetOne()
	{
		T					t			= null;
		if( 0 < _deactiveQue.Count )
		{
			t = _deactiveQue.Dequeue();		// 기존 풀에서 하나 가져옴.
		}
		else
		{
			t = GetNew();
		}

		_activeList.Add( t );
		return				t;
	}

	void Preload()
	{
		T					t			= GetNew();
		if( t != null )
		{
			t.SetActive( false );
			_deactiveQue.Enqueue( t );
		}
	}

	public void Preload( int cntPreload )
	{
		for( int i = 0; i < cntPreload; i++ )
		{
			Preload();
		}
	}

	public void Unuse( T comp )
	{
		if( comp == null )
			return;

		if( _activeList == null || _deactiveQue == null )
			return;

		// Only instances found in the active list are queued, so a repeated or foreign Unuse call
		// changes nothing.
		if( _activeList.Remove( comp ) )
		{
			comp.SetActive( false );
			_deactiveQue.Enqueue( comp );
		}
	}

	public void UnuseAll()
	{
		if( _activeList == null || _deactiveQue == null )
			return;

		foreach( T t in _activeList )
		{
			t.SetActive( false );
			_deactiveQue.Enqueue( t );
		}
		_activeList.Clear();
	}

	#endregion : Public

}
