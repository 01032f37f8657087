/*
 * Plays effect and UI sounds by sound id. Each id's AudioClip comes first from a global cache
 * filled at creation, and otherwise from a per-scene SoundMgrEfxLocal child that does the actual
 * playback. Create builds a GameObject kept across scene loads, starts a coroutine that loads the
 * global ids one per fixed update, and creates the local child. OnChangeScene replaces that child
 * with a new one loading the scene's ids. Requests that must wait for a clip go into a queue
 * drained by a single coroutine, guarded by a flag that OnDisable resets along with the queue.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 사운드 관리자 Efxulx
/// </summary>
public class SoundMgrEfx : CachingMonoBehaviour {

	/////////////////////////////////////////////// Fields / Properties

	private SoundMgrEfxLocal _playLocal;
	/// <summary>
	/// Null when no local child exists.
	/// </summary>
	public SoundPlayOnce exclusiveSound {	get { return(_playLocal == null) ? null : _playLocal.exclusiveSound; }}

	/// <summary>
	/// Clips loaded at creation, kept for this object's lifetime and across scene changes. The
	/// loader's result is stored as is, so an entry may hold a null clip.
	/// </summary>
	private Dictionary<int, AudioClip> _dicClipGlobal = new Dictionary<int, AudioClip>();

	/// <summary>
	/// True while Co_WaitFxLoadingDoneAndPlay runs, so PlayFXAfterLoadingDone never starts a second
	/// drain coroutine.
	/// </summary>
	private bool _isWaitLoadingCoroutineRun = false;
	/// <summary>
	/// One deferred play request. The restore flag is handed to the local player as its
	/// notify-on-exclusive-done flag.
	/// </summary>
	private class LOADING_AND_PLAY_DATA {
		public int soundPID;
		public bool isExclusiveSound;
		public bool isRestoreBgmVolumeAfterPlayDoneIfExclusiveSound;
		public Vector3 pos;

		public LOADING_AND_PLAY_DATA(int pid, bool bExclusive, bool bRestoreFromExclusive, ref Vector3 vPos)
		{
			soundPID = pid;
			isExclusiveSound = bExclusive;
			isRestoreBgmVolumeAfterPlayDoneIfExclusiveSound = bRestoreFromExclusive;
			pos = vPos;
		}
	}
	/// <summary>
	/// First in, first out: the head request must be served before any later one is tried, even if
	/// a later clip is already loaded.
	/// </summary>
	private Queue<LOADING_AND_PLAY_DATA> _queWaitLoadingAndPlay = new Queue<LOADING_AND_PLAY_DATA>();

	/////////////////////////////////////////////// Creation

	public static SoundMgrEfx Create(
		List<int> lstGlobalPID, List<int> lstLocalPID,
		float volFX, float volUI,
		float fadeInSpeed, float fadeOutSpeed, float excVolRate,
		SoundMgrEfxLocal.OnExclusiveSoundPlay funcStart,
		SoundMgrEfxLocal.OnExclusiveSoundPlay funcDone
		)
	{
		GameObject go = new GameObject("__SoundPlayEfx(DontDestroyOnLoad)__");
		// Because the local child is parented under this object, it also survives scene loads
		// until OnChangeScene or ForceDestroy removes it.
		DontDestroyOnLoad(go);

		SoundMgrEfx mgr = go.AddComponent<SoundMgrEfx>();
		mgr.init(lstGlobalPID, lstLocalPID, volFX, volUI, fadeInSpeed, fadeOutSpeed, excVolRate, funcStart, funcDone);
		return mgr;
	}
	private void init(
		List<int> lstGlobalPID, List<int> lstLocalPID,
		float volFX, float volUI,
		float fadeInSpeed, float fadeOutSpeed, float excVolRate,
		SoundMgrEfxLocal.OnExclusiveSoundPlay funcStart,
		SoundMgrEfxLocal.OnExclusiveSoundPlay funcDone
		)
	{
		// The ids are copied into a new queue that the coroutine consumes. An empty list starts no
		// coroutine; duplicate ids are loaded once, thanks to the ContainsKey check.
		if(lstGlobalPID.Count > 0) {
			Queue<int> quePID = new Queue<int>();
			foreach(int pid in lstGlobalPID) {
				quePID.Enqueue(pid);
			}
			StartCoroutine(Co_LoadGlobalClips(quePID));
		}

		// The local child is created even when the global list is empty.
		initPlayLocal(lstLocalPID, volFX, volUI, fadeInSpeed, fadeOutSpeed, excVolRate, funcStart, funcDone);
	}

	/////////////////////////////////////////////// Destroy & Cleanup
	public void ForceDestroy()
	{
		// Destroying the GameObject also destroys the parented local child.
		Destroy(cachingGO);
	}
	void OnDisable()
	{
		// Pending deferred plays are dropped. The flag is reset so the next PlayFXAfterLoadingDone
		// starts a fresh drain coroutine.
		_queWaitLoadingAndPlay.Clear();
		_isWaitLoadingCoroutineRun = false;
	}
	protected override void OnDestroy()
	{
		_dicClipGlobal.Clear();
		_dicClipGlobal = null;

		_queWaitLoadingAndPlay.Clear();
		_queWaitLoadingAndPlay = null;

		_playLocal = null;

		base.OnDestroy();
	}

	/////////////////////////////////////////////// Event
	public void OnChangeScene(
		List<int> lstLocalPID,
		float volFX,
		float volUI, 
		float fadeInSpeed,
		float fadeOutSpeed,
		float excVolRate, 
		SoundMgrEfxLocal.OnExclusiveSoundPlay funcStart,
		SoundMgrEfxLocal.OnExclusiveSoundPlay funcDone
		)
	{
		// The old child goes before the new one is made, so its locally cached clips are lost
		// while the global cache stays.
		if(_playLocal != null) {
			_playLocal.ForceDestroy();
		}
		initPlayLocal(lstLocalPID, volFX, volUI, fadeInSpeed, fadeOutSpeed, excVolRate, funcStart, funcDone);
	}
	private void initPlayLocal(
		List<int> lstLocalPID,
		float volFX, float volUI,
		float fadeInSpeed, float fadeOutSpeed, float excVolRate,
		SoundMgrEfxLocal.OnExclusiveSoundPlay funcStart,
		SoundMgrEfxLocal.OnExclusiveSoundPlay funcDone
		)
	{
		_playLocal = SoundMgrEfxLocal.Create(cachingTR, volFX, volUI,
			fadeInSpeed, fadeOutSpeed, excVolRate, funcStart, funcDone
			);
		// Ids already in the global cache are skipped by enqueueLocalLoading.
		EnqueueLocalLoading(lstLocalPID);
	}
	private void destroyPlayLocal()
	{
		if(_playLocal != null) {
			_playLocal.ForceDestroy();
			_playLocal = null;
		}
	}

	/////////////////////////////////////////////// Loading
	private System.Collections.IEnumerator Co_LoadGlobalClips(Queue<int> quePID)
	{
		while(quePID.Count > 0) {
			int pid = quePID.Dequeue();
			// Loading one id per fixed update spreads the work over frames; for example, three ids
			// take three fixed updates.
			if(!_dicClipGlobal.ContainsKey(pid)) {
				AudioClip clip = Info_Manager.instance.Sound.LoadAudioClip(pid);
				_dicClipGlobal.Add(pid, clip);
			}
			yield return new WaitForFixedUpdate();
		}
	}
	/// <summary>
	/// Does nothing while no local child exists; the same holds for the single-id overload.
	/// </summary>
	public void EnqueueLocalLoading(List<int> lstLocalPID)
	{
		if(_playLocal != null) {
			foreach(int pid in lstLocalPID) {
				enqueueLocalLoading(pid);
			}
		}
	}

	public void EnqueueLocalLoading(int pid)
	{
		if(_playLocal != null) {
			enqueueLocalLoading(pid);
		}
	}
	private void enqueueLocalLoading(int pid)
	{
		// Ids held globally are never loaded a second time into the local cache.
		if(!_dicClipGlobal.ContainsKey(pid)) {
			_playLocal.EnqueueLocalLoading(pid);
		}
	}

	/////////////////////////////////////////////// Play

	/// <summary>
	/// 사운드 AudioClip로 얻기
	/// </summary>
	private bool getAudioClip(int pid, out AudioClip clip)
	{
		bool bRet = false;
		clip = null;
		// The global cache is checked first, then the local one. True means the id is cached, even
		// if its stored clip is null, so callers test the clip separately.
		bRet = _dicClipGlobal.TryGetValue(pid, out clip);
		if(!bRet && _playLocal != null) {
			bRet = _playLocal.GetAudioClip(pid, out clip);
		}

		return bRet;
	}

	/// <summary>
	/// Play NC
	/// </summary>
	public void PlayNcFX(GameObject goNc, AudioClip clip, int priority, bool bLoop, float fVolume, float fPitch)
	{
		if(_playLocal != null) {
			_playLocal.PlayNcFX(goNc, clip, priority, bLoop, fVolume, fPitch);
		}
	}

	/// <summary>
	/// 사운드 플레이 함수
	/// </summary>
	/// <param name="soundPID">Sound p id.</param>
	/// <param name="isExclusiveSound">Is exclusive sound.</param>
	public void PlayFX(int soundPID, bool isExclusiveSound)
	{
		Vector3 v3 = Vector3.zero;
		PlayFX(soundPID, isExclusiveSound, ref v3);
	}

	public void PlayFX(int soundPID, bool isExclusiveSound, Transform tr)
	{
		AudioClip clip;
		// The return value is ignored, and an uncached id plays nothing and is not queued;
		// PlayFXAfterLoadingDone is the waiting variant.
		getAudioClip(soundPID, out clip);

		if(clip != null) {
			// Passes true as the notify flag, so a direct exclusive play always reports its end.
			_playLocal.PlayFX(soundPID, clip, isExclusiveSound, true, tr);
		}
	}

	public void PlayFX(int soundPID, bool isExclusiveSound, Vector3 pos)
	{
		PlayFX(soundPID, isExclusiveSound, ref pos);
	}

	public void PlayFX(int soundPID, bool isExclusiveSound, ref Vector3 pos)
	{
		AudioClip clip;
		getAudioClip(soundPID, out clip);

		if(clip != null) {
			_playLocal.PlayFX(soundPID, clip, isExclusiveSound, true, ref pos);
		}
	}

	public void PlayFXAfterLoadingDone(int soundPID, bool isExclusiveSound, bool bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound)
	{
		Vector3 v3 = Vector3.zero;
		PlayFXAfterLoadingDone(soundPID, isExclusiveSound, bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound, ref v3 );
	}

	public void PlayFXAfterLoadingDone(int soundPID, bool isExclusiveSound, bool bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound, ref Vector3 pos)
	{
		// Every request is queued, but a coroutine starts only if none is draining already.
		_queWaitLoadingAndPlay.Enqueue(new LOADING_AND_PLAY_DATA(soundPID, isExclusiveSound, bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound, ref pos));
		if(!_isWaitLoadingCoroutineRun) {
			StartCoroutine(Co_WaitFxLoadingDoneAndPlay());
		}
	}
	private System.Collections.IEnumerator Co_WaitFxLoadingDoneAndPlay()
	{
		_isWaitLoadingCoroutineRun = true;
		while(_queWaitLoadingAndPlay.Count > 0) {
			// Peek keeps the head in the queue, and visible to IsPlayingFX, until its clip is
			// found.
			LOADING_AND_PLAY_DATA data = _queWaitLoadingAndPlay.Peek();

			AudioClip clip;
			// Once the id is cached the entry is removed; a cached null clip drops the request
			// without playing.
			if(getAudioClip(data.soundPID, out clip)) {
				if(clip != null) {
					_playLocal.PlayFX(
						data.soundPID, clip,
						data.isExclusiveSound,
						data.isRestoreBgmVolumeAfterPlayDoneIfExclusiveSound,
						ref data.pos
						);
				}
				_queWaitLoadingAndPlay.Dequeue();
				// The loop moves on to the next request at once; remaining entries are served by
				// this same coroutine.
				continue;
			}

			// The head's clip is not cached yet, so the loop waits one fixed update and retries
			// the same entry.
			yield return new WaitForFixedUpdate();
		}
		_isWaitLoadingCoroutineRun = false;
	}

	/// <summary>
	/// A queued request counts as playing unless bIncludeWaitToPlay is false. An exclusive query
	/// with no restore also clears that request's restore flag, or, via the local child, suppresses
	/// the done notice of the current exclusive sound. Example: IsPlayingFX(5, true, false) with id
	/// 5 queued sets that entry's flag to false, so its end will not call funcDone.
	/// </summary>
	public bool IsPlayingFX(int soundPID, bool bExclusiveSound = false, bool bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound = false, bool bIncludeWaitToPlay = true)
	{
		if(bIncludeWaitToPlay) {
			foreach(LOADING_AND_PLAY_DATA data in _queWaitLoadingAndPlay) {
				if(data.soundPID == soundPID) {
					// Only the first matching queued entry is examined and changed.
					if(bExclusiveSound && !bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound) {
						data.isRestoreBgmVolumeAfterPlayDoneIfExclusiveSound = false;
					}
					return true;
				}
			}
		}

		// Only when no queued entry matched does the local child's playing FX list decide.
		return _playLocal.IsPlayingFX(soundPID, bExclusiveSound, bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound);		
	}

	public void PlayUI(int soundPID)
	{
		AudioClip clip;
		getAudioClip(soundPID, out clip);


		if(clip != null) {
			// UI sounds take no position and no exclusive handling.
			_playLocal.PlayUI(soundPID, clip);
		}
	}

	/////////////////////////////////////////////// Property
	public bool IsMute()
	{
		// With no local child the manager reports muted.
		return (_playLocal == null) ? true : _playLocal.IsMute();
	}
	public void SetVolumeFX(float vol)
	{
		if(_playLocal != null) {
			_playLocal.SetVolumeFX(vol);
		}
	}
	public void SetVolumeUI(float vol)
	{
		if(_playLocal != null) {
			_playLocal.SetVolumeUI(vol);
		}
	}

	/////////////////////////////////////////////// etc
	public void OnCineBattleCryEfxForceQuit()
	{
		// Forwarded to the local child, which force-stops every playing FX.
		if(_playLocal != null) {
			_playLocal.OnCineBattleCryEfxForceQuit();
		}
	}
}
