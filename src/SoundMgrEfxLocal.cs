/*
 * Owns playback for one scene: a background-loaded clip cache, reusable SoundPlayOnce players for
 * FX and UI, and an optional exclusive sound that ducks the rest. playOnce takes a player from the
 * unused queue or creates one, adds it to the FX or UI playing list, and starts it with a done
 * callback. That callback returns it to the pool and, if it was the exclusive one, calls
 * RestoreFromExclusiveSound. When an exclusive FX starts with none active, the start callback runs
 * and other players fade down to their volume times the exclusive rate. Volume setters reapply
 * that rate to every non-exclusive player while an exclusive sound is active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 사운드 관리자 Efx local
/// </summary>
public class SoundMgrEfxLocal : CachingMonoBehaviour {

	/////////////////////////////////////////////// Fields / Properties

	private Queue<int> _queLocalLoading = new Queue<int>();
	/// <summary>
	/// Entries are stored as loaded, so a cached clip may be null.
	/// </summary>
	private Dictionary<int, AudioClip> _dicClipLocal = new Dictionary<int, AudioClip>();

	/// <summary>
	/// Players currently playing UI sounds; players leave these lists only through the done
	/// callbacks.
	/// </summary>
	private List<SoundPlayOnce> _lstPlayingUI = new List<SoundPlayOnce>();
	private List<SoundPlayOnce> _lstPlayingFX = new List<SoundPlayOnce>();
	/// <summary>
	/// Idle players shared by both kinds, reused before any new one is created.
	/// </summary>
	private Queue<SoundPlayOnce> _lstUnused = new Queue<SoundPlayOnce>();

	public SoundPlayOnce exclusiveSound {get {return _exclusiveSound;}}
	/// <summary>
	/// Null when no exclusive sound plays; while set, other FX start at the ducked volume.
	/// </summary>
	private SoundPlayOnce _exclusiveSound = null;
	public delegate void OnExclusiveSoundPlay();
	private OnExclusiveSoundPlay _funcExcSoundPlayStart;
	private OnExclusiveSoundPlay _funcExcSoundPlayDone;
	/// <summary>
	/// Whether ending the exclusive sound calls the done callback; reset to true after each
	/// restore.
	/// </summary>
	private bool _isNotifyExcSoundPlayDone = true;
	private float _fadeInSpeed = 1.0f;
	private float _fadeOutSpeed = 1.0f;
	/// <summary>
	/// Multiplier for non-exclusive volumes while an exclusive sound plays: an FX volume of 0.8
	/// with a rate of 0.5 gives 0.4.
	/// </summary>
	private float _exclusiveVolumeRate = 1.0f;

	private float _volumeFX = 0.0f;
	private float _volumeUI = 0.0f;

	/////////////////////////////////////////////// Creation

	public static SoundMgrEfxLocal Create(Transform trParent, float volFX, float volUI, float fadeInSpeed, float fadeOutSpeed, float excVolRate, OnExclusiveSoundPlay funcStart, OnExclusiveSoundPlay funcDone )
	{
		GameObject go = new GameObject("__SoundPlayEfxLocal__");

		SoundMgrEfxLocal mgr = go.AddComponent<SoundMgrEfxLocal>();
		Transform tr = mgr.cachingTR;
		// In SoundMgrEfx the parent is that manager's transform.
		tr.parent = trParent;
		tr.localPosition = Vector3.zero;
		tr.localRotation = Quaternion.identity;
		tr.localScale = Vector3.one;

		mgr.init(volFX, volUI, fadeInSpeed, fadeOutSpeed, excVolRate, funcStart, funcDone);

		return mgr;
	}
	private void init(float volFX, float volUI, float fadeInSpeed, float fadeOutSpeed, float excVolRate, OnExclusiveSoundPlay funcStart, OnExclusiveSoundPlay funcDone)
	{
		_volumeFX = volFX;
		_volumeUI = volUI;

		_fadeInSpeed = fadeInSpeed;
		_fadeOutSpeed = fadeOutSpeed;
		_exclusiveVolumeRate = excVolRate;

		_funcExcSoundPlayStart = funcStart;
		_funcExcSoundPlayDone = funcDone;
	}

	/////////////////////////////////////////////// Loading
	bool _isLoadingCoroutineRun = false;
	private System.Collections.IEnumerator Co_LoadLocalClips()
	{
		_isLoadingCoroutineRun = true;

		// Loads one id per fixed update; ids cached meanwhile are skipped.
		while(_queLocalLoading.Count > 0) {
			int pid = _queLocalLoading.Dequeue();

			if(!_dicClipLocal.ContainsKey(pid)) {
				AudioClip clip = Info_Manager.instance.Sound.LoadAudioClip(pid);
				_dicClipLocal.Add(pid, clip);
			}

			yield return new WaitForFixedUpdate();
		}

		_isLoadingCoroutineRun = false;
	}

	/////////////////////////////////////////////// Destroy & Cleanup
	void OnDisable()
	{
		// Pending loads are dropped, and the flag is reset so the next enqueue starts a new
		// loader.
		_queLocalLoading.Clear();
		_isLoadingCoroutineRun = false;
	}
	public void ForceDestroy()
	{
		Destroy(cachingGO);
	}
	protected override void OnDestroy()
	{
		_queLocalLoading.Clear();
		_queLocalLoading = null;

		_dicClipLocal.Clear();
		_dicClipLocal = null;
			
		_lstPlayingUI.Clear();
		_lstPlayingUI = null;

		_lstPlayingFX.Clear();
		_lstPlayingFX = null;

		_lstUnused.Clear();
		_lstUnused = null;

		_exclusiveSound = null;
		_funcExcSoundPlayStart = null;
		_funcExcSoundPlayDone = null;

		base.OnDestroy();
	}

	/////////////////////////////////////////////// Loading
	public void EnqueueLocalLoading(int pid)
	{
		// An id already cached or already queued is not queued again; Contains scans the whole
		// queue.
		if(!_dicClipLocal.ContainsKey(pid) && !_queLocalLoading.Contains(pid)) {
			_queLocalLoading.Enqueue(pid);

			if(!_isLoadingCoroutineRun) {
				StartCoroutine(Co_LoadLocalClips());
			}
		}
	}

	/////////////////////////////////////////////// Play
	public bool GetAudioClip(int pid, out AudioClip clip)
	{
		// True can come with a null clip when the loader returned null.
		return _dicClipLocal.TryGetValue(pid, out clip);
	}

	public void PlayNcFX(GameObject goNc, AudioClip clip, int priority, bool bLoop, float fVolume, float fPitch)
	{
		// Reuses or adds an AudioSource on the caller's object. The sound is tracked in no list,
		// so later ducking, restore and volume changes do not reach it.
		AudioSource source = goNc.GetComponent<AudioSource>();
		if(source == null) {
			source = goNc.AddComponent<AudioSource>();
		}

		// Example: FX volume 0.8, fVolume 0.5 and an active exclusive rate of 0.5 give 0.2.
		float volume = _volumeFX * fVolume;
		if(_exclusiveSound != null) {
			volume *= _exclusiveVolumeRate;
		}

		source.clip = clip;
		source.priority = priority;
		source.loop = bLoop;
		source.volume = volume;
		source.pitch = fPitch;
		source.playOnAwake = false;
		source.Play();
	}

	public SoundPlayOnce PlayFX(int pid, AudioClip clip, bool isExclusiveSound, bool isNotifyExcSoundPlayDone, Transform tr)
	{
		// Only the transform's position at call time is used.
		return PlayFX(pid, clip, isExclusiveSound, isNotifyExcSoundPlayDone, tr.position);
	}

	public SoundPlayOnce PlayFX(int pid, AudioClip clip, bool isExclusiveSound, bool isNotifyExcSoundPlayDone, Vector3 pos)
	{
		return PlayFX(pid, clip, isExclusiveSound, isNotifyExcSoundPlayDone, ref pos);
	}

	public SoundPlayOnce PlayFX(int pid, AudioClip clip, bool isExclusiveSound, bool isNotifyExcSoundPlayDone, ref Vector3 pos)
	{
		float vol = _volumeFX;
		// An exclusive sound starts at full FX volume; other FX started while an exclusive sound
		// plays start ducked.
		if(!isExclusiveSound && _exclusiveSound != null) {
			vol *= _exclusiveVolumeRate;
		}

		SoundPlayOnce spo = playOnce(SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND.FX, pid, clip, vol, ref pos, ref _lstPlayingFX, OnPlayDoneFX);
		if(spo != null && isExclusiveSound) {
			bool bIsChangeExcSound = false;
			if(_exclusiveSound != null) {
				bIsChangeExcSound = true;
				// The replaced exclusive player drops at once, without a fade, to its kind's
				// ducked volume: FX 1.0 with rate 0.3 gives 0.3.
				float prevVol = getPlayOnceSoundVolume(_exclusiveSound.soundKind) * _exclusiveVolumeRate;
				_exclusiveSound.ChangeVolume(prevVol);
				_exclusiveSound = null;

				// If the previous exclusive sound had its notice suppressed, the new one inherits
				// that suppression.
				if(!_isNotifyExcSoundPlayDone) {
					isNotifyExcSoundPlayDone = false;
				}
			}

			// Set before volumeDownSoundPlay, so the new player, already in the FX list, is
			// skipped when the others are ducked.
			_exclusiveSound = spo;
			_isNotifyExcSoundPlayDone = isNotifyExcSoundPlayDone;

			// The start callback and ducking happen only when going from no exclusive sound to
			// one, not on a replacement.
			if(!bIsChangeExcSound) {
				volumeDownSoundPlay();
			}
		}
		return spo;
	}

	public bool IsPlayingFX(int pid, bool bExclusiveSound = false, bool isNotifyExcSoundPlayDone = false)
	{
		bool bRet = false;
		foreach(SoundPlayOnce spo in _lstPlayingFX) {
			if(spo.soundPID == pid) {
				bRet = true;
				// Only the first player with the id is checked, and the notice is suppressed only
				// when that player is the exclusive one.
				if(bExclusiveSound && !isNotifyExcSoundPlayDone && spo == _exclusiveSound) {
					_isNotifyExcSoundPlayDone = false;
				}
				break;
			}
		}
		return bRet;
	}

	public void PlayUI(int pid, AudioClip clip)
	{
		Vector3 pos = Vector3.zero;
		// UI sounds start at the plain UI volume even while an exclusive sound plays.
		playOnce(SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND.UI, pid, clip, _volumeUI, ref pos, ref _lstPlayingUI, OnPlayDoneUI);
	}
	/////////////////////////////////
	private SoundPlayOnce getUnusedSoundPlay()
	{
		SoundPlayOnce spo = null;
		// New players are created parented under this object.
		if(_lstUnused.Count > 0) {
			spo = _lstUnused.Dequeue();
		} else {
			spo = SoundPlayOnce.Create(cachingTR);
		}
		return spo;
	}

	private SoundPlayOnce playOnce(SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND kind, int pid, AudioClip clip, float volume, ref Vector3 pos, ref List<SoundPlayOnce> lstPlaying, SoundPlayOnce.OnPlayDoneDelegate func)
	{
		SoundPlayOnce spo = null;
		// A null clip returns null without taking a player from the pool.
		if(clip != null) {
			spo = getUnusedSoundPlay();
			if(spo != null) {
				lstPlaying.Add(spo);
				spo.Play(kind, pid, clip, volume, ref pos, func);
			}
		}
		return spo;
	}
	private void OnPlayDoneUI(SoundPlayOnce spo)
	{
		onPlayDone(_lstPlayingUI, spo);
	}
	private void OnPlayDoneFX(SoundPlayOnce spo)
	{
		onPlayDone(_lstPlayingFX, spo);
	}
	private void onPlayDone(List<SoundPlayOnce> list, SoundPlayOnce spo)
	{
		// Remove succeeding first keeps a player from being queued twice in the pool.
		if(list.Remove(spo)) {
			_lstUnused.Enqueue(spo);
		}

		if(_exclusiveSound == spo) {
			RestoreFromExclusiveSound();
		}
	}

	/////////////////////////////////////////////// Property
	public bool IsMute()
	{
		// Muted only when both volumes are zero or below.
		return (_volumeFX <= 0.0f && _volumeUI <= 0.0f);
	}
	public void SetVolume(float volFX, float volUI)
	{
		SetVolumeFX(volFX);
		SetVolumeUI(volUI);
	}
	public void SetVolumeFX(float vol)
	{
		_volumeFX = vol;
		setVolumeAllSoundPlayOnce(_lstPlayingFX, vol);
	}
	public void SetVolumeUI(float vol)
	{
		_volumeUI = vol;
		setVolumeAllSoundPlayOnce(_lstPlayingUI, vol);
	}

	private float getPlayOnceSoundVolume(SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND kind)
	{
		float vol = 0.0f;
		switch(kind)
		{
		case SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND.FX: vol = _volumeFX; break;
		case SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND.UI: vol = _volumeUI; break;
		}
		return vol;
	}

	private void setVolumeAllSoundPlayOnce(List<SoundPlayOnce> list, float vol)
	{
		// The exclusive player keeps the plain volume; the others get it times the rate, set at
		// once with no fade.
		float realVol = vol;
		if(_exclusiveSound != null) {
			vol *= _exclusiveVolumeRate;
		}
		foreach(SoundPlayOnce spo in list) {
			if(spo == _exclusiveSound) {
				spo.ChangeVolume(realVol);
			} else {
				spo.ChangeVolume(vol);
			}
		}
	}

	private void volumeDownSoundPlay()
	{
		// The start callback runs before the fades begin.
		if(_funcExcSoundPlayStart != null) {
			_funcExcSoundPlayStart();
		}
		volumeDownPlayOnceSound(_lstPlayingFX, _volumeFX);
		volumeDownPlayOnceSound(_lstPlayingUI, _volumeUI);
	}

	public void RestoreFromExclusiveSound()
	{
		if(_exclusiveSound == null) {
			return;
		}

		// Captured before the reset below, which restores the default of notifying.
		bool bNotify = _isNotifyExcSoundPlayDone;
		// Cleared before the fades and the callback, so the restore loop includes the former
		// exclusive player and a callback that starts a new exclusive sound is not overwritten.
		_exclusiveSound = null;
		_isNotifyExcSoundPlayDone = true;

		volumeRestorePlayOnceSound(_lstPlayingFX, _volumeFX);
		volumeRestorePlayOnceSound(_lstPlayingUI, _volumeUI);

		// The callback runs after the others are faded back up, so a new exclusive sound it starts
		// ducks them again.
		if(bNotify && _funcExcSoundPlayDone != null) {
			_funcExcSoundPlayDone();
		}
	}

	private void volumeDownPlayOnceSound(List<SoundPlayOnce> list, float vol)
	{
		if(list.Count > 0) {
			// Example: FX 1.0 with rate 0.4 fades the others toward 0.4.
			vol *= _exclusiveVolumeRate;
			foreach(SoundPlayOnce spo in list) {

				if(spo != _exclusiveSound) {
					// False keeps the ducked players playing after the fade ends.
					spo.SetVolumeFadeOut(vol, _fadeOutSpeed, false);
				}
			}
		}
	}

	private void volumeRestorePlayOnceSound(List<SoundPlayOnce> list, float vol)
	{
		if(list.Count > 0) {
			foreach(SoundPlayOnce spo in list) {
				if(spo != _exclusiveSound) {
					// Fades back up to the base volume of the list's kind.
					spo.SetVolumeFadeIn(vol, _fadeInSpeed);
				}
			}
		}
	}


	/////////////////////////////////////////////// etc
	public void OnCineBattleCryEfxForceQuit()
	{
		if(_lstPlayingFX != null) {
			// Iterating from the end means entries removed from the list during ForceStop do not
			// cause others to be skipped.
			for(int i=_lstPlayingFX.Count-1; i>=0; i--) {
				_lstPlayingFX[i].ForceStop(true);
			}
		}
	}
}
