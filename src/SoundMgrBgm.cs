/*
 * Runs the background music as one persistent object that holds two SoundPlay channels. One
 * channel carries the current track and the other carries a track that is fading out. LoadAndPlay
 * loads a clip by id and plays it. LoadStageBoss only preloads a clip, which PlayStageBoss later
 * makes the current one. When a new clip replaces a loaded one with fading on, the two channels
 * swap roles so the old track fades out while the new one fades in. _volume is the base level:
 * SetVolume changes it, while the fade-down and restore calls scale or read it and leave it
 * unchanged.
 */
using UnityEngine;

public class SoundMgrBgm : CachingMonoBehaviour
{
	//audio clip
	private AudioClip		_currClip		= null;				// 현재 배경음악 클립.
	private AudioClip		_stageBossClip	= null;
	
	// background sound volume.
	private SoundPlay		_soundPlay		= null;				// _soundMute가 true 일 경우 volume은 0이다.
	private SoundPlay		_soundPlayFadeOut	= null;			// 페이드 아웃 하는 사운드.
	/// <summary>
	/// Base volume. IsMute treats zero or less as muted.
	/// </summary>
	private float			_volume			= 0.0f;

	public bool isPlaying { get { return _soundPlay == null ? false : _soundPlay.isPlaying; } }

	public static SoundMgrBgm Create(float vol)
	{
		GameObject go = new GameObject("__SoundPlayBGM(DontDestroyOnLoad)__");
		DontDestroyOnLoad(go);

		SoundMgrBgm bgm = go.AddComponent<SoundMgrBgm>();
		bgm.init(vol);

		return bgm;
	}

	private void init(float vol)
	{
		Transform bgmTrans = this.cachingTR;
		// Both channels share this object's transform, so swapping them in play() only swaps
		// references.
		this._soundPlay = SoundPlay.Create(bgmTrans);
		this._soundPlayFadeOut = SoundPlay.Create(bgmTrans);
		this._volume = vol;
	}

	public void ForceDestroy()
	{
		Destroy(cachingGO);
	}

	protected override void OnDestroy()
	{
		_currClip = null;
		_stageBossClip = null;
		_soundPlay = null;
		_soundPlayFadeOut = null;

		base.OnDestroy();
	}

	// Info_Manager.Sound 클래스를 통해서 Audio Clip 을 읽어옴.
	public void LoadAndPlay( int soundPID, bool isFade, float fadeInSpeed, float fadeOutSpeed )
	{
		_currClip = Info_Manager.instance.Sound.LoadAudioClip( soundPID );

		if( _currClip != null )
			play(isFade, fadeInSpeed, fadeOutSpeed);
	}

	// 보스가 나타나는 순간을 위해서 bgm 로드까지만 함.
	public void LoadStageBoss( int soundPID )
	{
		if( soundPID > 0 )
			_stageBossClip = Info_Manager.instance.Sound.LoadAudioClip( soundPID );
		else
			_stageBossClip = null;
	}

	public void StopPlay()
	{
		// With no current clip this does nothing, even if a channel is still sounding.
		if( _currClip != null )
		{
			if( _soundPlay != null )
				_soundPlay.ForceStop( false );

			if( _soundPlayFadeOut != null )
				_soundPlayFadeOut.ForceStop( false );

			_currClip = null;
		}
	}

	public void ClearLocalSounds()
	{
		_stageBossClip = null;
	}

	//private
	private void play(bool isFade, float fadeInSpeed, float fadeOutSpeed)
	{
		if( _currClip == null || _soundPlay == null )
			return;

		// 같은 audio clip 인경우.
		if( _currClip == _soundPlay.audioClip )
		{
			if( ! _soundPlay.isPlaying )
				_soundPlay.Play( _currClip, _volume, true, isFade, fadeInSpeed );
		}
		else
		{
			// The swap happens only when the main channel already has a clip and fading is asked
			// for. The old track then fades to 0 on the spare channel. Without fading, the main
			// channel is simply given the new clip.
			if( _soundPlay.audioClip != null && isFade )
			{
				SoundPlay swapSoundPlay = _soundPlayFadeOut;
				_soundPlayFadeOut = _soundPlay;
				_soundPlay = swapSoundPlay;

				_soundPlayFadeOut.SetVolumeFadeOut( 0.0f, fadeOutSpeed, true );
			}

			_soundPlay.Play( _currClip, _volume, true, isFade, fadeInSpeed );
		}
	}

	public void PlayStageBoss( bool isFade, float fadeInSpeed = 1f, float fadeOutSpeed = 1f )
	{
		if( _stageBossClip == null )
			return;

		// The boss clip is used once. A second PlayStageBoss call returns early until
		// LoadStageBoss runs again.
		_currClip = _stageBossClip;
		_stageBossClip = null;

		play(isFade, fadeInSpeed, fadeOutSpeed);
	}

	public bool IsMute()
	{
		return _volume <= 0.0f;
	}

	public void SetVolume(float vol)
	{
		_volume = vol;

		if( _soundPlay == null )
			return;
		
		// Raising the volume above zero while stopped restarts the current clip with no fade, so
		// unmuting resumes the music. Setting it to zero only changes a channel that is playing.
		if( _volume > 0.0f )
		{
			if( _soundPlay.isPlaying )
				_soundPlay.ChangeVolume( _volume );
			else
				play( false, 0.0f, 0.0f );
		}
		else
		{
			if( _soundPlay.isPlaying )
				_soundPlay.ChangeVolume( _volume );
		}
	}

	// for notification sound
	public void SetVolumeFadeOut(float vol, float fadeOutSpeed)
	{
		if( _soundPlay != null && _soundPlay.isPlaying )
			_soundPlay.SetVolumeFadeOut( vol, fadeOutSpeed, false );
	}

	public void SetVolumeFadeIn(float vol, float fadeInSpeed)
	{
		if( _soundPlay != null && _soundPlay.isPlaying )
			_soundPlay.SetVolumeFadeIn( vol, fadeInSpeed );
	}

	public void SetVolumeFadeDown(float exclusiveVolumeRate, float fadeOutSpeed)
	{
		// Example: _volume 0.8 with rate 0.5 fades to 0.4. SetVolumeRestore later fades back to
		// 0.8.
		float changeBaseVol = _volume * exclusiveVolumeRate;
		SetVolumeFadeOut( changeBaseVol, fadeOutSpeed );
	}

	public void SetVolumeRestore(float fadeInSpeed)
	{
		SetVolumeFadeIn( _volume, fadeInSpeed );
	}

}
