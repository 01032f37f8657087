/*
 * Wraps one AudioSource on its own GameObject, which stays inactive until played and is
 * deactivated again by a forced stop or a fade-out with stop. Play sets clip and loop, then either
 * sets the volume or fades in from zero. SetVolumeFadeIn and SetVolumeFadeOut stop the fade held
 * in _fadeCoroutine and start a new one, doing nothing while the source is not playing. ForceStop
 * halts every coroutine, clears the clip, calls the virtual onForceStop hook, then deactivates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 사운드 플레이 
/// </summary>
public class SoundPlay : CachingMonoBehaviour {

	/////////////////////////////////////////////// Fields / Properties
	protected AudioSource _audioSource;
	/// <summary>
	/// Handle of the latest fade, so a new fade can stop it first.
	/// </summary>
	private Coroutine _fadeCoroutine;
	public bool isPlaying {get {return (_audioSource == null) ? false : _audioSource.isPlaying;}}
	public AudioClip audioClip {get {return (_audioSource == null) ? null : _audioSource.clip;}}

	/////////////////////////////////////////////// Creation
	public static SoundPlay Create(Transform trParent)
	{
		GameObject go = new GameObject("Emtpy_SoundPlay");
		SoundPlay sp = go.AddComponent<SoundPlay>();
		sp.Init(trParent);
		return sp;
	}

	/////////////////////////////////////////////// Destroy & Cleanup
	protected override void OnDestroy()
	{
		_audioSource = null;

		base.OnDestroy();
	}

	/////////////////////////////////////////////// Creation
	protected void Init(Transform trParent)
	{
		AttachTo(trParent);
		_audioSource = cachingGO.AddComponent<AudioSource>();

		cachingGO.SetActive(false);
	}
	public void AttachTo(Transform trParent)
	{
		Transform tr = cachingTR;
		tr.parent = trParent;
		tr.localPosition = Vector3.zero;
		tr.localRotation = Quaternion.identity;
		tr.localScale = Vector3.one;
	}

	/////////////////////////////////////////////// Play
	public bool Play(AudioClip clip, float volume, bool bLoop, bool bFadeIn, float fadeSpeed)
	{
		if(_audioSource == null) {
			return false;
		}

		// A clip still assigned means the player is in use, so its running coroutines, fades
		// included, are stopped.
		if(_audioSource.clip != null) {
			StopAllCoroutines();
		}

		// Activated before Play, since an AudioSource on an inactive object does not play.
		cachingGO.SetActive(true);

		_audioSource.clip = clip;
		_audioSource.loop = bLoop;
		if(bFadeIn) {
			_fadeCoroutine = StartCoroutine(Co_FadeIn(0.0f, volume, fadeSpeed));
		} else {
			_audioSource.volume = volume;
		}

		_audioSource.Play();
		return true;
	}

	public void ChangeVolume(float volume)
	{
		if(_audioSource != null) {
			_audioSource.volume = volume;
		}
	}


	public void SetVolumeFadeIn(float targetVolume, float fadeSpeed)
	{
		if(_audioSource == null || !_audioSource.isPlaying) {
			return;
		}
		if(_fadeCoroutine != null) {
			StopCoroutine(_fadeCoroutine);
		}
		_fadeCoroutine = StartCoroutine(Co_FadeIn(_audioSource.volume, targetVolume, fadeSpeed));
	}

	private System.Collections.IEnumerator Co_FadeIn(float currVolume, float targetVolume, float fadeSpeed)
	{
		// Raises the volume by speed times frame time each frame: from 0.2 to 1.0 at 0.5 per
		// second takes about 1.6 seconds. A target at or below the start sets the volume at once.
		while(currVolume < targetVolume) {
			_audioSource.volume = currVolume;
			yield return null;
			currVolume += fadeSpeed * Time.deltaTime;
		}
		_audioSource.volume = targetVolume;
	}


	public void SetVolumeFadeOut(float targetVolume, float fadeSpeed, bool bStopFinally = false)
	{
		if(_audioSource == null  || !_audioSource.isPlaying) {
			return;
		}
		if(_fadeCoroutine != null) {
			StopCoroutine(_fadeCoroutine);
		}
		_fadeCoroutine = StartCoroutine(Co_FadeOut(targetVolume, fadeSpeed, bStopFinally));
	}

	private System.Collections.IEnumerator Co_FadeOut(float targetVolume, float fadeSpeed, bool bStopFinally)
	{
		float currVolume = _audioSource.volume;

		// Waits a frame, then steps down until the next step would reach the target, which is then
		// set exactly: 1.0 to 0.3 at 1.0 per second takes about 0.7 seconds.
		if(currVolume > targetVolume) {
			yield return null;
			while(true) {
				float nextVolume = currVolume - (fadeSpeed * Time.deltaTime);
				if(nextVolume <= targetVolume) {
					break;
				} else {
					currVolume = nextVolume;
					_audioSource.volume = currVolume;
					yield return null;
				}
			}
		}
		_audioSource.volume = targetVolume;
		// With a stop, the clip is cleared so the next Play does not treat the player as busy.
		if(bStopFinally) {
			_audioSource.Stop();
			_audioSource.clip = null;
			cachingGO.SetActive(false);
		}
	}

	///////////////////////////////////////////// Force Stop
	protected virtual void onForceStop(bool bReportPlayDone) {}
	public void ForceStop(bool bReportPlayDone)
	{
		StopAllCoroutines();

		if(_audioSource != null) {
			_audioSource.Stop();
			_audioSource.clip = null;
		}

		// The hook runs after the source stops and before the object is deactivated.
		onForceStop(bReportPlayDone);

		cachingGO.SetActive(false);
	}
}
