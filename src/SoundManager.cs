/*
 * Runs all game audio as a singleton that owns one music player and one effects player. Both
 * players are created lazily from the player's sound options and destroyed when muted or when this
 * object is destroyed. Sound IDs come from Info_Manager's sound tables and are then either
 * preloaded through two shared ID lists or played through the effects player. The global list is
 * filled once and kept; the local list is rebuilt on every scene change. OnPatchComplete must run
 * first, and exclusive sounds lower the music through two callbacks that are handed to the effects
 * player.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoSingleton<SoundManager>
{
	/// <summary>
	/// ID of the music track last requested. loadAndPlayBGM always plays this value, so
	/// ApplyChangeVolumeBGM can restart the same track after music was silent, and PlayStageBossBGM
	/// overwrites it with the boss ID.
	/// </summary>
	int _currBgmPID;
	/// <summary>
	/// Boss track ID preloaded together with a stage track, where 0 means none. Both music-loading
	/// entry points reset it, and PlayStageBossBGM consumes it, so the boss switch happens at most
	/// once per load.
	/// </summary>
	int _stageBossBgmPID;

	[SerializeField]
	float _fadeInSpeed = 0.5f;
	[SerializeField]
	float _fadeOutSpeed = 0.5f;
	[SerializeField]
	float _exclusiveVolumeRate = 0.3f;

	/// <summary>
	/// Checked by RestoreBgmFromExclusiveSound before it restores music volume. Both music-loading
	/// methods set it back to true.
	/// </summary>
	bool _restoreBgmVolumeWhenExclusiveSoundPlayDone = true;
	
	/// <summary>
	/// Listener cache for the audioListener property. Unity's overloaded null check also treats a
	/// destroyed listener as null, which triggers a fresh search.
	/// </summary>
	AudioListener _audioListener;

	Transform _trAudioListener;

	/// <summary>
	/// UI sounds marked DontUnload, filled in OnPatchComplete and never cleared on scene changes.
	/// The effects player receives this same list reference when it is created.
	/// </summary>
	List<int> _lstGlobalPID = new List<int>();
	/// <summary>
	/// Scene-specific IDs. Each scene change clears this list and refills it with that scene's UI
	/// sounds, and enqueueFxLoading later adds preloaded effects to it.
	/// </summary>
	List<int> _lstLocalPID = new List<int>();

	/// <summary>
	/// Null whenever the music channel is off, so every use checks for null first.
	/// </summary>
	SoundMgrBgm _playBGM;
	SoundMgrEfx _playEfx;

	/// <summary>
	/// Searches the scene only when the cache is empty. A failed search is not cached, so each
	/// later access searches again until a listener exists.
	/// </summary>
	AudioListener audioListener
	{
		get
		{
			if (_audioListener == null)
			{
				_audioListener = GameObject.FindObjectOfType<AudioListener>();
			}

			return _audioListener;
		}
	}

	/// <summary>
	/// Position used by the Play overloads that take no Transform or Vector3. If no listener is
	/// found it falls back to Vector3.zero, so those sounds are given the origin.
	/// </summary>
	Vector3 audioListenerPos
	{
		get
		{
			if (_trAudioListener == null)
			{
				AudioListener al = audioListener;

				if (al != null)
				{
					_trAudioListener = al.transform;
				}
			}

			return (_trAudioListener == null) ? Vector3.zero : _trAudioListener.position;
		}
	}

	/// <summary>
	/// destroyBGM runs before destroyEfx. By the time destroyEfx calls
	/// RestoreBgmFromExclusiveSound, _playBGM is already null, so the restore does nothing during
	/// teardown.
	/// </summary>
	protected override void OnDestroy()
	{
		_lstGlobalPID.Clear();
		_lstLocalPID.Clear();

		_audioListener = null;
		_trAudioListener = null;

		destroyBGM();
		destroyEfx();

		base.OnDestroy();
	}

	/// <summary>
	/// Creates the music player only when the BGM option is on, using the option's BGM volume. It
	/// returns whether a player exists, so callers skip playback when music is disabled.
	/// </summary>
	bool initPlayBgm()
	{
		if (_playBGM == null)
		{
			Info_Option info = MonoSingleton<Info_Manager>.instance.Option;

			if (info.isSoundBGM == true)
			{
				_playBGM = SoundMgrBgm.Create(info.volumeBGM);
			}
		}

		return (_playBGM != null);
	}

	/// <summary>
	/// Creates the effects player only when the isLocalSound option is set. The player receives
	/// both ID lists, the FX and UI volumes, the fade settings, and the two callbacks it uses to
	/// lower and restore the music.
	/// </summary>
	void initPlayEfx()
	{
		if (_playEfx != null)
		{
			return;
		}

		Info_Option info = MonoSingleton<Info_Manager>.instance.Option;

		if (info.isLocalSound == true)
		{
			_playEfx = SoundMgrEfx.Create(_lstGlobalPID, _lstLocalPID, info.volumeFX, info.volumeUI, _fadeInSpeed, _fadeOutSpeed,
				_exclusiveVolumeRate, VolumeDownBgmFromExclusiveSound, RestoreBgmFromExclusiveSound);
		}
	}

	void destroyBGM()
	{
		if (_playBGM != null)
		{
			_playBGM.ForceDestroy();
			_playBGM = null;
		}
	}

	void destroyEfx()
	{
		if (_playEfx != null)
		{
			// Any exclusive sound still active gets its music restored here, before the effects
			// player that holds the restore callback is destroyed.
			if (_playEfx.exclusiveSound != null)
			{
				RestoreBgmFromExclusiveSound();
			}

			_playEfx.ForceDestroy();
			_playEfx = null;
		}
	}
	
	/// <summary>
	/// Order matters here: sound tables first, then the global list built from them, the master
	/// volume and the login music with a fade. The effects player is created last so it starts with
	/// the filled global list.
	/// </summary>
	public void OnPatchComplete()
	{
		Info_Manager infoMan = MonoSingleton<Info_Manager>.instance;
		MonoSingleton<Info_Manager>.instance.Sound.OnPatchComplete();

		// 글로벌 사운드는 Sound Info 로딩 후에 만든다.
		infoMan.Sound.GetUISounds(Info_Sound.E_UI_LOCAL_TYPE.DontUnload, ref _lstGlobalPID);
		setMainVolume(infoMan.Option.volume);

		LoadAndPlayLobbyBGM(global::Info_Sound.E_BGM_LOBBY.Login, true);

		initPlayEfx();
	}

	/// <summary>
	/// Transitions out of the loading scene and same-scene transitions are ignored. For real
	/// changes, coroutines on this component stop and the local list is rebuilt for the target
	/// scene. Prologue and lobby scenes switch music without a fade, and SR_Game changes no music
	/// here. The rebuilt list and current volumes are then handed to the effects player.
	/// </summary>
	public void OnChangeScene(SR_SceneManager.E_TYPE currScene, SR_SceneManager.E_TYPE nextScene)
	{
		if (currScene == SR_SceneManager.E_TYPE.SR_Loading ||
				currScene == nextScene)
		{
			return;
		}

		if (currScene != nextScene)
		{
			StopAllCoroutines();
			_lstLocalPID.Clear();

			switch (nextScene)
			{
				case SR_SceneManager.E_TYPE.SR_Prologue:
					LoadAndPlayLobbyBGM(global::Info_Sound.E_BGM_LOBBY.Prologue, false);
					break;
				case SR_SceneManager.E_TYPE.SR_SummonerSelect:
				case SR_SceneManager.E_TYPE.SR_Lobby:
					LoadAndPlayLobbyBGM(global::Info_Sound.E_BGM_LOBBY.LobbyMain, false);
					MonoSingleton<Info_Manager>.instance.Sound.GetUISounds(Info_Sound.E_UI_LOCAL_TYPE.LobbyOnly, ref _lstLocalPID);
					break;
				case SR_SceneManager.E_TYPE.SR_Game:
					MonoSingleton<Info_Manager>.instance.Sound.GetUISounds(Info_Sound.E_UI_LOCAL_TYPE.IngameOnly, ref _lstLocalPID);
					break;
			}

			if (_playEfx != null)
			{
				Info_Option info = MonoSingleton<Info_Manager>.instance.Option;
				_playEfx.OnChangeScene(_lstLocalPID, info.volumeFX, info.volumeUI, _fadeInSpeed, _fadeOutSpeed,
					_exclusiveVolumeRate, VolumeDownBgmFromExclusiveSound, RestoreBgmFromExclusiveSound);
			}
		}
	}

	/// <summary>
	/// After entering SR_Game, the battle-hit sounds are added to the local list. The effects
	/// player is passed along and may be null.
	/// </summary>
	public void PostChangeScene(SR_SceneManager.E_TYPE currScene)
	{
		if (currScene == SR_SceneManager.E_TYPE.SR_Game)
		{
			MonoSingleton<Info_Manager>.instance.Sound.GetFxBattleHitSounds(ref _lstLocalPID, _playEfx);
		}
	}

	/// <summary>
	/// Clears the boss ID so that no boss track is preloaded with lobby music. Playback starts only
	/// if the lobby table has an ID for eType.
	/// </summary>
	public void LoadAndPlayLobbyBGM(Info_Sound.E_BGM_LOBBY eType, bool isFade = true)
	{
		_stageBossBgmPID = 0;
		_restoreBgmVolumeWhenExclusiveSoundPlayDone = true;  // 볼륨 강제로 작게 한 후 Restore 가 call 될 timing 에 play 중이 아닐 수도 있기 때문에, 무조건 true 로 둔다.

		if (MonoSingleton<Info_Manager>.instance.Sound.GetBgmLobbySoundPID(eType, out _currBgmPID))
		{
			loadAndPlayBGM(isFade);
		}
	}

	/// <summary>
	/// Arena and summoners-war modes get their own tracks. Any other mode uses the stage's track
	/// and also looks up the boss track. Stage music always fades in.
	/// </summary>
	public void LoandAndPlayStageBGM()
	{
		Info_Sound.E_BGM_BATTLE eBgmBattle = Info_Sound.E_BGM_BATTLE.Ingame01;

		_stageBossBgmPID = 0;
		_restoreBgmVolumeWhenExclusiveSoundPlayDone = true;  // 볼륨 강제로 작게 한 후 Restore 가 call 될 timing 에 play 중이 아닐 수도 있기 때문에, 무조건 true 로 둔다.

		Info_Map.EGAME_MODE_TYPE gameModeType = MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();

		switch (gameModeType)
		{
			case Info_Map.EGAME_MODE_TYPE.ARENA:
				eBgmBattle = Info_Sound.E_BGM_BATTLE.Arena;
				break;
			case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
				eBgmBattle = Info_Sound.E_BGM_BATTLE.SummonersWar;
				break;
			default:
				eBgmBattle = MapStageInfoMgr.StageBGM;
				// Stage fights preload the boss track, which PlayStageBossBGM switches to.
				MonoSingleton<Info_Manager>.instance.Sound.GetBgmBattleSoundPID(Info_Sound.E_BGM_BATTLE.IngameBoss, out _stageBossBgmPID);
				break;
		}
		
		// PID 없으면 아무 BGM 도 없는 깔끔한 상태로 놔두자.
		if (MonoSingleton<Info_Manager>.instance.Sound.GetBgmBattleSoundPID(eBgmBattle, out _currBgmPID))
		{
			loadAndPlayBGM(true);
		}
	}

	/// <summary>
	/// Creates the music player if the option allows, then plays _currBgmPID. The boss track is
	/// loaded after the main track, and only when its ID is positive.
	/// </summary>
	void loadAndPlayBGM(bool isFade)
	{
		if (initPlayBgm() == false)
		{
			return;
		}

		_playBGM.LoadAndPlay(_currBgmPID, isFade, _fadeInSpeed, _fadeOutSpeed);

		if (_stageBossBgmPID > 0)
		{
			_playBGM.LoadStageBoss(_stageBossBgmPID);
		}
	}

	/// <summary>
	/// Stops playback but keeps the player, unlike destroyBGM.
	/// </summary>
	public void StopPlayBGM()
	{
		if (_playBGM != null)
		{
			_playBGM.StopPlay();
		}
	}

	// 스프라이트에 매핑된 FX 파일들을 로드한다.
	// 매핑된 사운드 자체만 로딩하고 재생하진 않는다.
	public void LoadSpriteFx(SpriteDataPack sdp)
	{
		// Null or empty clip arrays are skipped, and every clip's sound events are preloaded.
		SpriteInfo info = sdp.spriteInfo;

		SpriteAniEventClip[] clips = info.aniEventClips;

		if (clips != null && clips.Length > 0)
		{
			foreach (SpriteAniEventClip clip in clips)
			{
				loadSpriteFx(clip);
			}
		}
	}

	/// <summary>
	/// Preloads only the first clip whose clipName exactly equals the enum's name. For example, the
	/// value Attack matches a clip named "Attack" but not "attack".
	/// </summary>
	public void LoadSpriteFx(SpriteDataPack sdp, SpriteAniName.E_TYPE eMotion)
	{
		SpriteInfo info = sdp.spriteInfo;

		SpriteAniEventClip[] clips = info.aniEventClips;

		if (clips != null && clips.Length > 0)
		{
			string sMotion = eMotion.ToString();

			foreach (SpriteAniEventClip clip in clips)
			{
				if (sMotion.Equals(clip.clipName) == true)
				{
					loadSpriteFx(clip);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Walks frames and then event entries. For sound entries, codeType selects the sound table and
	/// valueInt carries the enum value. Skill entries pack the unit, skill number and sub-type into
	/// one int, which SplitFxSkillType unpacks. Unlisted sound types are ignored.
	/// </summary>
	void loadSpriteFx(SpriteAniEventClip saec)
	{
		SpriteAniEventFrame[] frames = saec.eventFrames;

		if (frames != null && frames.Length > 0)
		{
			foreach (SpriteAniEventFrame frame in frames)
			{
				SpriteAniEventData[] datas = frame.eventData;

				if (datas != null && datas.Length > 0)
				{
					foreach (SpriteAniEventData data in datas)
					{
						if (data.IsSoundCode() == true)
						{
							switch ((SpriteAniEventData.E_TYPE_SOUND)data.codeType)
							{
								case SpriteAniEventData.E_TYPE_SOUND.Unit:
									LoadFxUnit((Info_Sound.E_FX_UNIT)data.valueInt);
									break;
								case SpriteAniEventData.E_TYPE_SOUND.BattleAtk:
									LoadFxBattleAtk((Info_Sound.E_FX_BATTLE_ATTACK)data.valueInt);
									break;
								case SpriteAniEventData.E_TYPE_SOUND.BattleSkill:
									int ePidUnit, skillNo, eSubType;
									SpriteAniEventData.SplitFxSkillType(data.valueInt, out ePidUnit, out skillNo, out eSubType);
									LoadFxBattleSkill(ePidUnit, skillNo, (Info_Sound.E_FX_BATTLE_SKILL_SUB)eSubType);
									break;
								case SpriteAniEventData.E_TYPE_SOUND.BattleHit:
									LoadFxBattleHit((Info_Sound.E_FX_BATTLE_HIT)data.valueInt);
									break;
								case SpriteAniEventData.E_TYPE_SOUND.FxEtc:
									LoadFxEtc((Info_Sound.E_FX_ETC)data.valueInt);
									break;
							}
						}
					}
				}
			}
		}
	}

	// 여기서 호출해서 로딩 시켰으니 SoundManager.instance.PlayFxUnit()으로 재생하자.
	public void LoadFxUnit(Info_Sound.E_FX_UNIT eType)
	{
		int pid01, pid02;

		// A table entry can yield up to two IDs. Any ID that is not positive is discarded by
		// enqueueFxLoading.
		if (MonoSingleton<Info_Manager>.instance.Sound.GetFxUnitSoundPID(eType, out pid01, out pid02) == true)
		{
			enqueueFxLoading(pid01);
			enqueueFxLoading(pid02);
		}
	}

	public void LoadFxBattleHit(Info_Sound.E_FX_BATTLE_HIT eType)
	{
		int pid01, pid02;

		if (MonoSingleton<Info_Manager>.instance.Sound.GetFxBattleHitSoundPID(eType, out pid01, out pid02) == true)
		{
			enqueueFxLoading(pid01);
			enqueueFxLoading(pid02);
		}
	}

	public void LoadFxBattleAtk(Info_Sound.E_FX_BATTLE_ATTACK eType)
	{
		int pid01, pid02;

		if (MonoSingleton<Info_Manager>.instance.Sound.GetFxBattleAtkSoundPID(eType, out pid01, out pid02) == true)
		{
			enqueueFxLoading(pid01);
			enqueueFxLoading(pid02);
		}
	}

	/// <summary>
	/// Queues all three IDs the table returns for a skill, while the overload below queues only the
	/// requested sub-type.
	/// </summary>
	public void LoadFxBattleSkill(int pidUnit, int skillNo)
	{
		int pid01, pid02, pid03;

		if (MonoSingleton<Info_Manager>.instance.Sound.GetFxBattleSkillSoundPID(pidUnit, skillNo, out pid01, out pid02, out pid03) == true)
		{
			enqueueFxLoading(pid01);
			enqueueFxLoading(pid02);
			enqueueFxLoading(pid03);
		}
	}

	public void LoadFxBattleSkill(int pidUnit, int skillNo, Info_Sound.E_FX_BATTLE_SKILL_SUB skillSubType)
	{
		int pid01;

		if (MonoSingleton<Info_Manager>.instance.Sound.GetFxBattleSkillSoundPID(pidUnit, skillNo, skillSubType, out pid01) == true)
		{
			enqueueFxLoading(pid01);
		}
	}

	public void LoadFxEtc(Info_Sound.E_FX_ETC eType)
	{
		int pid01;

		if (MonoSingleton<Info_Manager>.instance.Sound.GetFxEtcPID(eType, out pid01) == true)
		{
			enqueueFxLoading(pid01);
		}
	}

	/// <summary>
	/// Each ID is queued at most once per scene. For example, enqueueing 12 twice adds it the first
	/// time and returns at the Contains check the second time. The ID is recorded even when no
	/// effects player exists, so a player created later by initPlayEfx receives it as part of the
	/// local list.
	/// </summary>
	void enqueueFxLoading(int pid)
	{
		if (pid <= 0)
		{
			return;
		}

		// 글로벌이나 로컬 리스트 둘 중 하나라도 이미 등록 되어 있는 거라면 패스
		if (_lstGlobalPID.Contains(pid) == true)
		{
			return;
		}

		if (_lstLocalPID.Contains(pid) == true)
		{
			return;
		}

		_lstLocalPID.Add(pid);

		if (_playEfx != null)
		{
			_playEfx.EnqueueLocalLoading(pid);
		}
	}

	/// <summary>
	/// AudioListener.volume is Unity's static master volume, so it scales all audio regardless of
	/// which listener is active.
	/// </summary>
	void setMainVolume(float vol)
	{
		AudioListener.volume = vol;
	}
	
	/// <summary>
	/// When main volume is 0, all three channels are applied as 0 instead of their stored values.
	/// For example, Main 0 with BGM 0.8 sends 0 to the music channel. Zero volumes never create
	/// players; only a later positive volume does.
	/// </summary>
	public void ApplyChangeVolumeMain(ref Info_Option.SOUND_OPTION soundOption)
	{
		float volMain = soundOption.Main.GetVolume();
		setMainVolume(volMain);

		float volBGM = 0f;
		float volFX = 0f;
		float volUI = 0f;

		if (volMain > 0.0f)
		{
			volBGM = soundOption.BGM.GetVolume();
			volFX = soundOption.FX.GetVolume();
			volUI = soundOption.UI.GetVolume();
		}

		ApplyChangeVolumeBGM(volBGM);
		ApplyChangeVolumeFX(volFX);
		ApplyChangeVolumeUI(volUI);
	}

	/// <summary>
	/// A playing track is adjusted in place. Otherwise a positive volume restarts _currBgmPID
	/// without a fade, creating the player if the BGM option allows it. A zero volume with nothing
	/// playing does nothing.
	/// </summary>
	public void ApplyChangeVolumeBGM(float volume)
	{
		if (_playBGM != null &&
				_playBGM.isPlaying == true)
		{
			_playBGM.SetVolume(volume);
		}
		else if (volume > 0f)
		{
			loadAndPlayBGM(false);
		}
	}

	/// <summary>
	/// FX and UI share one effects player, so a positive volume on either channel can create it.
	/// </summary>
	public void ApplyChangeVolumeFX(float volume)
	{
		if (_playEfx != null)
		{
			_playEfx.SetVolumeFX(volume);
		}
		else if (volume > 0f)
		{
			initPlayEfx();
		}
	}

	public void ApplyChangeVolumeUI(float volume)
	{
		if (_playEfx != null)
		{
			_playEfx.SetVolumeUI(volume);
		}
		else if (volume > 0f)
		{
			initPlayEfx();
		}
	}

	/// <summary>
	/// Applies the volumes first and then removes any player that reports mute, so a channel loaded
	/// at zero does not keep an idle player.
	/// </summary>
	public void OnSoundOptionLoaded(ref Info_Option.SOUND_OPTION soundOption)
	{
		ApplyChangeVolumeMain(ref soundOption);

		OnOptionPopupClosed();
	}

	/// <summary>
	/// Muted players are destroyed rather than kept. ApplyChangeVolume* recreates them when a
	/// positive volume arrives.
	/// </summary>
	public void OnOptionPopupClosed()
	{
		if (_playBGM != null && _playBGM.IsMute() == true)
		{
			destroyBGM();
		}

		if (_playEfx != null && _playEfx.IsMute() == true)
		{
			destroyEfx();
		}
	}

	/// <summary>
	/// Moves the boss ID into _currBgmPID, so a later restart through ApplyChangeVolumeBGM plays
	/// the boss track. Without a music player the ID still moves, but nothing plays now.
	/// </summary>
	public void PlayStageBossBGM()
	{
		if (_stageBossBgmPID == 0)
		{
			return;
		}

		_currBgmPID = _stageBossBgmPID;
		_stageBossBgmPID = 0;

		if (_playBGM != null)
		{
			_playBGM.PlayStageBoss(true, _fadeInSpeed, _fadeOutSpeed);
		}
	}

	public void PlayNcFX(GameObject goNc, AudioClip clip, int priority, bool bLoop, float fVolume, float fPitch)
	{
		if (_playEfx != null)
		{
			_playEfx.PlayNcFX(goNc, clip, priority, bLoop, fVolume, fPitch);
		}
	}

	/// <summary>
	/// Overloads without a position use the listener position. Transform overloads read
	/// tr.position, so tr must not be null.
	/// </summary>
	public void PlayFxUnit(Info_Sound.E_FX_UNIT eType, int efxFixedPID, bool bExclusiveSound)
	{
		PlayFxUnit(eType, efxFixedPID, bExclusiveSound, audioListenerPos);
	}

	public void PlayFxUnit(Info_Sound.E_FX_UNIT eType, int efxFixedPID, bool bExclusiveSound, Transform tr)
	{
		PlayFxUnit(eType, efxFixedPID, bExclusiveSound, tr.position);
	}

	public void PlayFxUnit(Info_Sound.E_FX_UNIT eType, int efxFixedPID, bool bExclusiveSound, Vector3 pos)
	{
		if (_playEfx == null)
		{
			return;
		}

		int pid;

		if (MonoSingleton<Info_Manager>.instance.Sound.GetFxUnitSoundRandomPID(eType, efxFixedPID, out pid) == true)
		{
			playFX(pid, bExclusiveSound, ref pos);
		}
	}

	public void PlayFxBattleHit(GameObject efxPrefab, GameObject goEfx, int efxFixedPID = 0)
	{
		if (efxPrefab == null)
		{
			return;
		}

		// The prefab's name is the lookup key for its hit sound.
		PlayFxBattleHit(efxPrefab.name, goEfx, efxFixedPID);
	}

	/// <summary>
	/// Needs an effects player, a target object and a non-empty name. The sound plays at goEfx's
	/// position and is never exclusive.
	/// </summary>
	public void PlayFxBattleHit(string efxPrefabNameForSound, GameObject goEfx, int efxFixedPID = 0)
	{
		if (_playEfx == null)
		{
			return;
		}

		if (goEfx == null || efxPrefabNameForSound == null || efxPrefabNameForSound.Length == 0)
		{
			return;
		}

		int pid;

		if (MonoSingleton<Info_Manager>.instance.Sound.GetFxBattleHitSoundRandomPID(efxPrefabNameForSound, efxFixedPID, out pid) == true)
		{
			Vector3 pos = goEfx.transform.position;
			playFX(pid, false, ref pos);
		}
	}

	public void PlayFxBattleHit(Info_Sound.E_FX_BATTLE_HIT eType, int efxFixedPID, bool bExclusiveSound)
	{
		PlayFxBattleHit(eType, efxFixedPID, bExclusiveSound, audioListenerPos);
	}

	public void PlayFxBattleHit(Info_Sound.E_FX_BATTLE_HIT eType, int efxFixedPID, bool bExclusiveSound, Transform tr)
	{
		PlayFxBattleHit(eType, efxFixedPID, bExclusiveSound, tr.position);
	}

	public void PlayFxBattleHit(Info_Sound.E_FX_BATTLE_HIT eType, int efxFixedPID, bool bExclusiveSound, Vector3 pos)
	{
		if (_playEfx == null)
		{
			return;
		}

		int pid;

		if (MonoSingleton<Info_Manager>.instance.Sound.GetFxBattleHitSoundRandomPID(eType, efxFixedPID, out pid) == true)
		{
			playFX(pid, bExclusiveSound, ref pos);
		}
	}

	public void PlayFxBattleAtk(Info_Sound.E_FX_BATTLE_ATTACK eType, int efxFixedPID, bool bExclusiveSound)
	{
		PlayFxBattleAtk(eType, efxFixedPID, bExclusiveSound, audioListenerPos);
	}

	public void PlayFxBattleAtk(Info_Sound.E_FX_BATTLE_ATTACK eType, int efxFixedPID, bool bExclusiveSound, Transform tr)
	{
		PlayFxBattleAtk(eType, efxFixedPID, bExclusiveSound, tr.position);
	}

	public void PlayFxBattleAtk(Info_Sound.E_FX_BATTLE_ATTACK eType, int efxFixedPID, bool bExclusiveSound, Vector3 pos)
	{
		if (_playEfx == null)
		{
			return;
		}

		int pid;

		if (MonoSingleton<Info_Manager>.instance.Sound.GetFxBattleAtkSoundRandomPID(eType, efxFixedPID, out pid) == true)
		{
			playFX(pid, bExclusiveSound, ref pos);
		}
	}

	public void PlayFxBattleSkill(int pidUnit, int skillNo, Info_Sound.E_FX_BATTLE_SKILL_SUB eSubType, bool bExclusiveSound)
	{
		PlayFxBattleSkill(pidUnit, skillNo, eSubType, bExclusiveSound, audioListenerPos);
	}

	public void PlayFxBattleSkill(int pidUnit, int skillNo, Info_Sound.E_FX_BATTLE_SKILL_SUB eSubType, bool bExclusiveSound, Transform tr)
	{
		PlayFxBattleSkill(pidUnit, skillNo, eSubType, bExclusiveSound, tr.position);
	}

	public void PlayFxBattleSkill(int pidUnit, int skillNo, Info_Sound.E_FX_BATTLE_SKILL_SUB eSubType, bool bExclusiveSound, Vector3 pos)
	{
		if (_playEfx == null)
		{
			return;
		}

		int pid;

		if (MonoSingleton<Info_Manager>.instance.Sound.GetFxBattleSkillSoundPID(pidUnit, skillNo, eSubType, out pid) == true)
		{
			playFX(pid, bExclusiveSound, ref pos);
		}
	}

	/// <summary>
	/// UI sounds take no position and go through the effects player's UI path.
	/// </summary>
	public void PlayUI(Info_Sound.E_UI eType)
	{
		if (_playEfx == null)
		{
			return;
		}

		int pid;

		if (MonoSingleton<Info_Manager>.instance.Sound.GetUISoundPID(eType, out pid) == true)
		{
			_playEfx.PlayUI(pid);
		}
	}

	/// <summary>
	/// Returns early when duplicates are not allowed and the effects player reports the ID as
	/// playing. Otherwise it queues loading, which does nothing for IDs already listed, and asks
	/// the player to play once loading is done. The unit, hit and attack variants keep the false
	/// defaults, so they never lower the music.
	/// </summary>
	void loadAndPlayFx(int pid, bool bAllowDupPlay, bool bExclusiveSound = false, bool bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound = false)
	{
		if (_playEfx == null)
		{
			return;
		}

		// bAllowDupPlay가 false이고, 재생중이라면, 리턴
		if (bAllowDupPlay == false && _playEfx.IsPlayingFX(pid, bExclusiveSound, bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound, true) == true)
		{
			return;
		}

		enqueueFxLoading(pid);
		_playEfx.PlayFXAfterLoadingDone(pid, bExclusiveSound, bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound);
	}

	public void LoadAndPlayFxUnit(Info_Sound.E_FX_UNIT eType, int efxFixedPID, bool bAllowDupPlay)
	{
		int pid;

		if (MonoSingleton<Info_Manager>.instance.Sound.GetFxUnitSoundRandomPID(eType, efxFixedPID, out pid) == true)
		{
			loadAndPlayFx(pid, bAllowDupPlay);
		}
	}

	public void LoadAndPlayFxEtc(Info_Sound.E_FX_ETC eType, bool bAllowDupPlay, bool bExclusiveSound, bool bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound)
	{
		int pid;

		if (MonoSingleton<Info_Manager>.instance.Sound.GetFxEtcPID(eType, out pid) == true)
		{
			loadAndPlayFx(pid, bAllowDupPlay, bExclusiveSound, bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound);
		}
	}

	public void LoadAndPlayFxBattleHit(Info_Sound.E_FX_BATTLE_HIT eType, int efxFixedPID, bool bAllowDupPlay)
	{
		int pid;

		if (MonoSingleton<Info_Manager>.instance.Sound.GetFxBattleHitSoundRandomPID(eType, efxFixedPID, out pid) == true)
		{
			loadAndPlayFx(pid, bAllowDupPlay);
		}
	}

	public void LoadAndPlayFxBattleAtk(Info_Sound.E_FX_BATTLE_ATTACK eType, int efxFixedPID, bool bAllowDupPlay)
	{
		int pid;

		if (MonoSingleton<Info_Manager>.instance.Sound.GetFxBattleAtkSoundRandomPID(eType, efxFixedPID, out pid) == true)
		{
			loadAndPlayFx(pid, bAllowDupPlay);
		}
	}
	
	/// <summary>
	/// This overload uses Vector3.zero, not the listener position used by the other families'
	/// position-less overloads.
	/// </summary>
	public void PlayFxEtc(Info_Sound.E_FX_ETC eType, bool bExclusiveSound)
	{
		Vector3 pos = Vector3.zero;
		PlayFxEtc(eType, bExclusiveSound, ref pos);
	}

	public void PlayFxEtc(Info_Sound.E_FX_ETC eType, bool bExclusiveSound, Transform tr)
	{
		Vector3 pos = tr.position;
		PlayFxEtc(eType, bExclusiveSound, ref pos);
	}

	public void PlayFxEtc(Info_Sound.E_FX_ETC eType, bool bExclusiveSound, ref Vector3 pos)
	{
		if (_playEfx == null)
		{
			return;
		}

		int pid;

		if (MonoSingleton<Info_Manager>.instance.Sound.GetFxEtcPID(eType, out pid) == true)
		{
			playFX(pid, bExclusiveSound, ref pos);
		}
	}
	
	/// <summary>
	/// Every positional play goes through here. Callers must already have checked that _playEfx is
	/// not null.
	/// </summary>
	void playFX(int pid, bool bExclusiveSound, ref Vector3 pos)
	{
		_playEfx.PlayFX(pid, bExclusiveSound, ref pos);
	}

	/// <summary>
	/// Callback the effects player invokes when an exclusive sound starts. It fades the music down
	/// by _exclusiveVolumeRate at the fade-out speed.
	/// </summary>
	public void VolumeDownBgmFromExclusiveSound()
	{
		if (_playBGM != null)
		{
			_playBGM.SetVolumeFadeDown(_exclusiveVolumeRate, _fadeOutSpeed);
		}
	}

	/// <summary>
	/// Restores the music volume at the fade-in speed only when a music player exists and the
	/// restore flag is set.
	/// </summary>
	public void RestoreBgmFromExclusiveSound()
	{
		if (_playBGM != null &&
				_restoreBgmVolumeWhenExclusiveSoundPlayDone == true)
		{
			_playBGM.SetVolumeRestore(_fadeInSpeed);
		}
	}	

	public void OnCineBattleCryEfxForceQuit()
	{
		if (_playEfx != null)
		{
			_playEfx.OnCineBattleCryEfxForceQuit();
		}
	}
}
