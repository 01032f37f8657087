/*
 * Scrolls cloud sprites leftward across the background without end. Create instantiates the prefab
 * and tweens each child it already has, and SetCloud adds clones at random spots. Each tween moves
 * a cloud to x = -850, and then ResetPosition puts it back at x = 2700 with a new y and starts a
 * fresh tween. OnEnable and OnDisable play or pause the tweens kept in _ListTween.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class CloudAnimation : CachingMonoBehaviour
{
	const float LimitScreenX = 2700f;
	const float LimitScreenY = 350f;
	
	[SerializeField] private GameObject[] _goCloud;
	
	private Transform[] _CloudChild;
	private List<Tween> _ListTween = new List<Tween>();
	
	// For Garbage Collection.
	protected override void OnDestroy()
	{
		_goCloud = null;
		_CloudChild = null;
		_ListTween.Clear();
		
		base.OnDestroy();
	}
	
	private void OnEnable()
	{
		PauseAnimation(false);
	}
	
	private void OnDisable()
	{
		PauseAnimation(true);
	}
	
	public static CloudAnimation Create(Transform parent = null)
	{
		CloudAnimation instance = null;
		GameObject cloudObj = SR_Global.Resource_Load_Test("Prefab/UI/Lobby/SummonersBattle/Cloud") as GameObject;
		
		if (cloudObj != null)
		{
			GameObject go = Instantiate(cloudObj) as GameObject;	
			if (go != null)
			{
				go.transform.parent = parent;
				instance = go.GetComponent<CloudAnimation>();
				instance.Init();
			}
		}
		return instance;
	}
	
	private void Init()
	{
		_ListTween.Clear();
		var length = cachingTR.childCount;
		_CloudChild = new Transform[length];
		for (int index = 0; index < length; ++index)
		{
			_CloudChild[index] = cachingTR.GetChild(index);
			_ListTween.Add(SetAnimation(_CloudChild[index]));
		}
	}
	
	public void SetCloud(int createCount = 1)
	{
		// Negative counts become 1; zero adds nothing.
		createCount = createCount < 0 ? 1 : createCount;
		for (var i = 0; i < createCount; i++)
		{
			// Picks 0, 1 or 2, so _goCloud needs at least three entries.
			int randomigIndex = UnityEngine.Random.Range(0,3);
			GameObject go	= Instantiate(_goCloud[randomigIndex].gameObject) as GameObject;
			go.transform.parent 	= cachingTR;
			go.transform.localPosition = RandomPosition();
			_ListTween.Add(SetAnimation(go.transform));
		}
	}

	private Tween SetAnimation(Transform t)
	{
		// SetSpeedBased makes the second argument a speed, an integer from 15 to 29 units per
		// second, so a cloud starting at x = 2700 takes 3550 / 20 ≈ 178 s at speed 20.
		return t.DOLocalMoveX(-850, UnityEngine.Random.Range(15, 30), false).SetSpeedBased(true).SetEase(Ease.Linear).OnComplete(()=>
		{
			ResetPosition(t);
		});
	}
	
	private void ResetPosition(Transform t)
	{
		t.transform.localPosition = RandomPosition(true);
		SetAnimation(t);
	}
	
	private Vector3 RandomPosition(bool overscreenX = false)
	{
		// New clouds start anywhere from -800 to 2700, and respawned ones start at the right edge,
		// 2700; y always falls within ±350.
		float x = overscreenX ? LimitScreenX : UnityEngine.Random.Range(-800f, LimitScreenX);
		float y = UnityEngine.Random.Range(-LimitScreenY, LimitScreenY);
		return new Vector3(x, y, 1f);
	}
	
	private void PauseAnimation(bool bPause)
	{
		int count = _ListTween.Count;
		for (int index = 0; index < count; ++index)
		{
			if (bPause)
			{
				_ListTween[index].Pause();
			}
			else
			{
				_ListTween[index].Play();
			}
		}
	}
}
