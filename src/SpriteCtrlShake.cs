/*
 * Shakes this object's local X with iTween, tracking two independent shakes, one for state and one
 * for trigger events. Starting a shake destroys the running one of the same kind. The oncomplete
 * callback named for each kind clears its reference, so a reference is kept only while that shake
 * runs. Pause applies to both.
 */
using UnityEngine;

// 추후 카메라의 shake 를 도입하더라도 수평질량이 많은 특정 객채에만 시뮬레이션 필요한 기능임.
internal class SpriteCtrlShake : CachingMonoBehaviour
{
	iTween _shakerByState;
	iTween _shakerByTriggerEvent;

	/// <summary>
	/// Adds the component to an existing object; the other overload builds a child with an identity
	/// local transform.
	/// </summary>
	public static SpriteCtrlShake Create(GameObject go)
	{
		SpriteCtrlShake script = go.AddComponent<SpriteCtrlShake>();
		return script;
	}

	public static SpriteCtrlShake Create(Transform trParent)
	{
		GameObject go = new GameObject("SpriteCtrlShakeX");
		SpriteCtrlShake script = go.AddComponent<SpriteCtrlShake>();

		Transform transSelf = script.cachingTR;
		transSelf.parent = trParent;
		transSelf.localPosition = Vector3.zero;
		transSelf.localRotation = Quaternion.identity;
		transSelf.localScale = Vector3.one;

		return script;
	}

	protected override void OnDestroy()
	{
		_shakerByState = null;
		_shakerByTriggerEvent = null;

		base.OnDestroy();
	}

	void shakeX(float x, float time, ref iTween shaker, string funcNameOnComplete)
	{
		cancelShakeX(ref shaker);

		GameObject goSelf = cachingGO;

		// islocal makes the shake move the local position, so it offsets from wherever the parent
		// places the object.
		iTween.ShakePosition(goSelf,
			iTween.Hash(
				"amount"		, new Vector3(x, 0, 0),
				"time"			, time,
				"islocal"		, true,
				"oncomplete"	, funcNameOnComplete
			));

		// Both shakes share this GameObject; the iTween just added is the last one on it.
		iTween[] tweens = goSelf.GetComponents<iTween>();
		shaker = tweens.Length > 0 ? tweens[tweens.Length - 1] : null;
	}

	void cancelShakeX(ref iTween shaker)
	{
		if(shaker != null) {
			Destroy(shaker);
			shaker = null;
		}
	}

	public void ShakeByState(float x, float time)
	{
		shakeX(x, time, ref _shakerByState, "ShakeOnCompleteByState");
	}
	
	public void ShakeByTriggerEvent(float x, float time)
	{
		shakeX(x, time, ref _shakerByTriggerEvent, "ShakeOnCompleteByTriggerEvent");
	}

	public void ShakeSetPause(bool bPause)
	{
		if(_shakerByState != null) {
			// Pausing flips iTween's isPaused on whichever shakes are still referenced.
			_shakerByState.isPaused = bPause;
		}

		if(_shakerByTriggerEvent != null) {
			_shakerByTriggerEvent.isPaused = bPause;
		}
	}

	public void ShakeCancelByState()
	{
		cancelShakeX(ref _shakerByState);
	}

	public void ShakeCancelByTriggerEvent()
	{
		cancelShakeX(ref _shakerByTriggerEvent);
	}

	public void ShakeOnCompleteByState()
	{
		_shakerByState = null;
	}

	public void ShakeOnCompleteByTriggerEvent()
	{
		_shakerByTriggerEvent = null;
	}
}
