/*
 * Keeps the player's option settings (frame rate, screen sleep, four sound channels, camera shake,
 * battle-cry cinematic, stage effects, push alerts) and persists them through the Info_User prefs
 * helpers. Preload_Init sets a silent baseline, and Recv_Rpy_Login then either loads the saved
 * values or, on first login, writes defaults. UI_ properties feed the option popup: their setters
 * route to private Set* methods that update a field and notify the owning manager immediately.
 * OnOptionPopupClosed writes everything back to prefs in one pass. Sleep mode is held back while
 * the game scene is the target and is applied around in-game start and finish.
 */
using UnityEngine;

public class Info_Option : InfoType
{
	/// <summary>
	/// Each value is the frames-per-second number itself: SetFrameRate casts it into
	/// Application.targetFrameRate, and SetOptionPrefs stores that int.
	/// </summary>
	public enum E_GRAPHIC_FRAMERATE
	{
		LOW = 15,
		MID = 45,
		HIGH = 60
	}

	public struct SOUND_OPTION
	{
		/// <summary>
		/// Switch and level are stored separately, so turning a channel off and on again keeps its
		/// level; GetVolume reports 0 while the switch is off.
		/// </summary>
		public struct DETAIL_OPTION
		{
			public bool isOn;

			public float volume;

			public void Set(bool bOn, float fVolume)
			{
				isOn = bOn;
				volume = fVolume;
			}

			public bool IsOn()
			{
				// A channel that is switched on but at volume 0 still counts as off here, and so
				// it counts as off for isSound and the other channel checks.
				return isOn && volume > 0f;
			}

			public float GetVolume()
			{
				return (!isOn) ? 0f : volume;
			}

			public float IncVolume()
			{
				// Steps of 0.1 are clamped to [0,1]; for example, 0.95 becomes 1.05 and is clamped
				// to 1.
				volume = Mathf.Clamp(volume + 0.1f, 0f, 1f);
				return volume;
			}

			public float DecVolume()
			{
				volume = Mathf.Clamp(volume - 0.1f, 0f, 1f);
				return volume;
			}
		}

		public DETAIL_OPTION Main;

		public DETAIL_OPTION BGM;

		public DETAIL_OPTION FX;

		public DETAIL_OPTION UI;

		/// <summary>
		/// An all-off, zero-level state used by Preload_Init before any saved values exist.
		/// </summary>
		public void InitValues()
		{
			Main.Set(bOn: false, 0f);
			BGM.Set(bOn: false, 0f);
			FX.Set(bOn: false, 0f);
			UI.Set(bOn: false, 0f);
		}

		/// <summary>
		/// Used on first login, and when GetOptionPrefs finds no "Sound" key.
		/// </summary>
		public void SetDefaultValues()
		{
			Main.Set(bOn: true, 1f);
			BGM.Set(bOn: true, 0.4f);
			FX.Set(bOn: true, 0.7f);
			UI.Set(bOn: true, 0.7f);
		}
	}

	/// <summary>
	/// SetOptionPrefs, GetOptionPrefs and the login check pass the same key text as literals, so
	/// renaming a key means changing both places.
	/// </summary>
	private const string c_LOGIN = "LOGIN";

	private const string c_FrameRate = "FrameRate";

	private const string c_SleepMode = "SleepMode";

	private const string c_Sound = "Sound";

	private const string c_SoundVolume = "SoundVolume";

	private const string c_SoundBGM = "SoundBGM";

	private const string c_SoundBGMVolume = "SoundBGMVolume";

	private const string c_SoundFX = "SoundFX";

	private const string c_SoundFXVolume = "SoundFXVolume";

	private const string c_SoundUI = "SoundUI";

	private const string c_SoundUIVolume = "SoundUIVolume";

	private const string c_CameraShake = "CameraShake";

	private const string c_CineBattleCry = "CineBattleCry";

	private const string c_StageEffect = "StageEffect";

	private const string c_PushEnable = "PushEnable";

	/// <summary>
	/// Nullable so the first SetFrameRate call always writes targetFrameRate, even for HIGH; until
	/// then the FrameRate getter reports HIGH.
	/// </summary>
	private E_GRAPHIC_FRAMERATE? eFrameRate;

	private SOUND_OPTION _sound;

	/// <summary>
	/// Holds a raw Screen.sleepTimeout value: -2 when isSleepMode is true and -1 when it is false.
	/// </summary>
	private int _iSleepMode;

	private bool _useCameraShake = true;

	private bool _useCineBattleCry = true;

	private bool _useStageEffect = true;

	private bool _enablePush = true;

	public E_GRAPHIC_FRAMERATE FrameRate
	{
		get
		{
			if (eFrameRate.HasValue)
			{
				return eFrameRate.Value;
			}
			return E_GRAPHIC_FRAMERATE.HIGH;
		}
		set
		{
			SetFrameRate(value);
		}
	}

	public bool UI_useCameraShake
	{
		get
		{
			return _useCameraShake;
		}
		set
		{
			SetCameraShake(value);
		}
	}

	public bool useCameraShake
	{
		get
		{
			return _useCameraShake;
		}
	}

	public bool useCineBattleCry
	{
		get
		{
			// The effective value is false whenever the map says the current mode cannot play the
			// cinematic, whatever the player chose; UI_useCineBattleCry shows the raw choice.
			return MonoSingleton<Info_Manager>.instance.Map.IsCineBattleCryPlayableMode() && _useCineBattleCry;
		}
	}

	public bool UI_useCineBattleCry
	{
		get
		{
			return _useCineBattleCry;
		}
		set
		{
			SetCineBattleCry(value);
		}
	}

	public bool useStageEffect
	{
		get
		{
			return _useStageEffect;
		}
		set
		{
			SetStageEffect(value);
		}
	}

	public bool UI_enablePush
	{
		get
		{
			return _enablePush;
		}
		set
		{
			SetEnablePush(value);
		}
	}

	/// <summary>
	/// The UI_ sound getters expose the raw switch or level even while the master channel mutes
	/// them; isSound* and volume* give the effective values.
	/// </summary>
	public bool UI_isSound
	{
		get
		{
			return _sound.Main.isOn;
		}
		set
		{
			SetSound(value);
		}
	}

	public bool UI_isSoundBGM
	{
		get
		{
			return _sound.BGM.isOn;
		}
		set
		{
			SetSoundBGM(value);
		}
	}

	public bool UI_isSoundFX
	{
		get
		{
			return _sound.FX.isOn;
		}
		set
		{
			SetSoundFX(value);
		}
	}

	public bool UI_isSoundUI
	{
		get
		{
			return _sound.UI.isOn;
		}
		set
		{
			SetSoundUI(value);
		}
	}

	public float UI_volume
	{
		get
		{
			return _sound.Main.volume;
		}
		set
		{
			SetVolume(value);
		}
	}

	public float UI_volumeBGM
	{
		get
		{
			return _sound.BGM.volume;
		}
		set
		{
			SetVolumeBGM(value);
		}
	}

	public float UI_volumeFX
	{
		get
		{
			return _sound.FX.volume;
		}
		set
		{
			SetVolumeFX(value);
		}
	}

	public float UI_volumeUI
	{
		get
		{
			return _sound.UI.volume;
		}
		set
		{
			SetVolumeUI(value);
		}
	}

	/// <summary>
	/// Reading any of these eight properties changes state: it steps the level by 0.1, notifies
	/// SoundManager and returns the new level, so each extra read steps again.
	/// </summary>
	public float UI_volumeInc => IncVolume();

	public float UI_volumeDec => DecVolume();

	public float UI_volumeIncBGM => IncVolumeBGM();

	public float UI_volumeDecBGM => DecVolumeBGM();

	public float UI_volumeIncFX => IncVolumeFX();

	public float UI_volumeDecFX => DecVolumeFX();

	public float UI_volumeIncUI => IncVolumeUI();

	public float UI_volumeDecUI => DecVolumeUI();

	public bool isSound => _sound.Main.IsOn();

	/// <summary>
	/// A channel is effectively on only when the master is also on.
	/// </summary>
	public bool isSoundBGM => isSound && _sound.BGM.IsOn();

	public bool isSoundFX => isSound && _sound.FX.IsOn();

	public bool isSoundUI => isSound && _sound.UI.IsOn();

	public bool isAnySound => isSound && (_sound.BGM.IsOn() || _sound.FX.IsOn() || _sound.UI.IsOn());

	/// <summary>
	/// Only FX and UI count here, not BGM.
	/// </summary>
	public bool isLocalSound => isSound && (_sound.FX.IsOn() || _sound.UI.IsOn());

	public float volume => _sound.Main.GetVolume();

	/// <summary>
	/// When the master is on, the channel's own level is passed through and is not scaled by the
	/// master level in this class.
	/// </summary>
	public float volumeBGM => (!isSound) ? 0f : _sound.BGM.GetVolume();

	public float volumeFX => (!isSound) ? 0f : _sound.FX.GetVolume();

	public float volumeUI => (!isSound) ? 0f : _sound.UI.GetVolume();

	public bool isSleepMode
	{
		get
		{
			return _iSleepMode == -2;
		}
		set
		{
			SetSleepMode(value);
		}
	}

	/// <summary>
	/// Camera shake is set through InitCameraEffect, which skips the CameraEffector notification,
	/// and SetCineBattleCry(true) changes nothing because the field already starts true. The silent
	/// sound struct is handed to SoundManager by ref.
	/// </summary>
	public override void Preload_Init()
	{
		SetFrameRate(E_GRAPHIC_FRAMERATE.HIGH);
		SetSleepMode(bSleepMode: false);
		InitCameraEffect(bCameraShake: true);
		SetCineBattleCry(bUseCine: true);
		_sound.InitValues();
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeMain(ref _sound);
	}

	public override void Data_Release()
	{
	}

	/// <summary>
	/// With no "LOGIN" marker, this is treated as the first login: the marker is written, sound
	/// defaults are set and every option is saved. In either case SoundManager then receives the
	/// loaded sound struct.
	/// </summary>
	public void Recv_Rpy_Login()
	{
		if (Info_User.PlayerPrefs_HasKey("LOGIN"))
		{
			GetOptionPrefs();
		}
		else
		{
			Info_User.PlayerPrefs_SetInt("LOGIN", 1);
			_sound.SetDefaultValues();
			SetOptionPrefs();
		}
		MonoSingleton<SoundManager>.instance.OnSoundOptionLoaded(ref _sound);
	}

	/// <summary>
	/// Popup edits apply live but reach prefs only here, and SpriteDataPackMgr learns the effective
	/// battle-cry setting only at this point.
	/// </summary>
	public void OnOptionPopupClosed()
	{
		SetOptionPrefs();
		MonoSingleton<SoundManager>.instance.OnOptionPopupClosed();
		SpriteDataPackMgr.OnOptionPopupClosed(useCineBattleCry);
	}

	/// <summary>
	/// Writes only the "CineBattleCry" key, and only when the value changed.
	/// </summary>
	public void OnBattleCryCineClosed(bool bUseCine)
	{
		if (bUseCine != _useCineBattleCry)
		{
			SetCineBattleCry(bUseCine);
			Info_User.PlayerPrefs_SetInt("CineBattleCry", GetConvertValue(_useCineBattleCry));
		}
	}

	private void SetSound(bool bOn)
	{
		_sound.Main.isOn = bOn;
		// Master changes pass the whole struct by ref, while channel setters pass only that
		// channel's effective volume.
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeMain(ref _sound);
	}

	private void SetVolume(float fVolume)
	{
		_sound.Main.volume = fVolume;
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeMain(ref _sound);
	}

	private float IncVolume()
	{
		float result = _sound.Main.IncVolume();
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeMain(ref _sound);
		return result;
	}

	private float DecVolume()
	{
		float result = _sound.Main.DecVolume();
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeMain(ref _sound);
		return result;
	}

	private void SetSoundBGM(bool bOn)
	{
		_sound.BGM.isOn = bOn;
		// volumeBGM is already 0 if either the master or BGM is off, so SoundManager gets a
		// ready-to-use level.
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeBGM(volumeBGM);
	}

	private void SetVolumeBGM(float fVolume)
	{
		_sound.BGM.volume = fVolume;
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeBGM(volumeBGM);
	}

	private float IncVolumeBGM()
	{
		float num = _sound.BGM.IncVolume();
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeBGM(volumeBGM);
		return num;
	}

	private float DecVolumeBGM()
	{
		float num = _sound.BGM.DecVolume();
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeBGM(volumeBGM);
		return num;
	}

	private void SetSoundFX(bool bOn)
	{
		_sound.FX.isOn = bOn;
		Debug.Log("OnFX(Info) : " + _sound.FX.isOn);
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeFX(volumeFX);
	}

	private void SetVolumeFX(float fVolume)
	{
		_sound.FX.volume = fVolume;
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeFX(volumeFX);
	}

	private float IncVolumeFX()
	{
		float num = _sound.FX.IncVolume();
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeFX(volumeFX);
		return num;
	}

	private float DecVolumeFX()
	{
		float num = _sound.FX.DecVolume();
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeFX(volumeFX);
		return num;
	}

	private void SetSoundUI(bool bOn)
	{
		_sound.UI.isOn = bOn;
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeUI(volumeUI);
	}

	private void SetVolumeUI(float fVolume)
	{
		_sound.UI.volume = fVolume;
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeUI(volumeUI);
	}

	private float IncVolumeUI()
	{
		float num = _sound.UI.IncVolume();
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeUI(volumeUI);
		return num;
	}

	private float DecVolumeUI()
	{
		float num = _sound.UI.DecVolume();
		MonoSingleton<SoundManager>.instance.ApplyChangeVolumeUI(volumeUI);
		return num;
	}

	private void SetFrameRate(E_GRAPHIC_FRAMERATE eFR)
	{
		// An unchanged value leaves targetFrameRate untouched.
		if (!eFrameRate.HasValue || eFrameRate.Value != eFR)
		{
			eFrameRate = eFR;
			Application.targetFrameRate = (int)eFrameRate.Value;
		}
	}

	private void InitCameraEffect(bool bCameraShake)
	{
		_useCameraShake = bCameraShake;
	}

	private void SetCameraShake(bool bCameraShake)
	{
		// CameraEffector is notified only on an actual change.
		if (_useCameraShake != bCameraShake)
		{
			_useCameraShake = bCameraShake;
			CameraEffector.Notify_OptionChanged_CameraShake(_useCameraShake);
		}
	}

	private void SetCineBattleCry(bool bUseCine)
	{
		// No one is notified here; the change reaches SpriteDataPackMgr through
		// OnOptionPopupClosed.
		if (_useCineBattleCry != bUseCine)
		{
			_useCineBattleCry = bUseCine;
		}
	}

	private void SetStageEffect(bool bUseStateEffect)
	{
		if (_useStageEffect != bUseStateEffect)
		{
			_useStageEffect = bUseStateEffect;
			MonoSingleton<StageManager>.instance.NotifyStageEfxOptionChanged(_useStageEffect);
		}
	}

	private void SetEnablePush(bool bEnable)
	{
		if (_enablePush != bEnable)
		{
			_enablePush = bEnable;
			MonoSingleton<IGAW_Manager>.instance.liveOpsBase.PushOnOff(_enablePush);
			// The on/off toast is shown only when the current language is Korean; the push change
			// itself applies in every language.
			if (MonoSingleton<Info_Manager>.instance.String.IsCurrLanguageKorean())
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenNotifyAlarmOnOffToastMsg(_enablePush, 0.5f);
			}
		}
	}

	private void SetSleepMode(bool bSleepMode)
	{
		// true maps to -2 and false maps to -1, the same values isSleepMode tests.
		SetSleepMode((!bSleepMode) ? (-1) : (-2));
	}

	private void SetSleepMode(int mode)
	{
		_iSleepMode = mode;
		Debug.Log("[Option] SetSleepMode = " + _iSleepMode);
		// While the target scene is the game, the value is only stored; OnInGameFinished applies
		// it later.
		if (MonoSingleton<SR_SceneManager>.instance.SceneTypeTo != SR_SceneManager.E_TYPE.SR_Game)
		{
			ApplySleepMode(_iSleepMode);
		}
	}

	private void ApplySleepMode(int mode)
	{
		Screen.sleepTimeout = mode;
	}

	/// <summary>
	/// -1 is Unity's SleepTimeout.NeverSleep, so the screen stays on during play whatever the
	/// option says.
	/// </summary>
	public void OnInGameStart()
	{
		ApplySleepMode(-1);
	}

	public void OnInGameFinished()
	{
		ApplySleepMode(_iSleepMode);
	}

	private void SetOptionPrefs()
	{
		Info_User.PlayerPrefs_SetInt("FrameRate", GetConvertValue(FrameRate));
		Info_User.PlayerPrefs_SetInt("SleepMode", _iSleepMode);
		Info_User.PlayerPrefs_SetInt("Sound", GetConvertValue(_sound.Main.isOn));
		Info_User.PlayerPrefs_SetFloat("SoundVolume", _sound.Main.volume);
		Info_User.PlayerPrefs_SetInt("SoundBGM", GetConvertValue(_sound.BGM.isOn));
		Info_User.PlayerPrefs_SetFloat("SoundBGMVolume", _sound.BGM.volume);
		Info_User.PlayerPrefs_SetInt("SoundFX", GetConvertValue(_sound.FX.isOn));
		Info_User.PlayerPrefs_SetFloat("SoundFXVolume", _sound.FX.volume);
		Info_User.PlayerPrefs_SetInt("SoundUI", GetConvertValue(_sound.UI.isOn));
		Info_User.PlayerPrefs_SetFloat("SoundUIVolume", _sound.UI.volume);
		Info_User.PlayerPrefs_SetInt("CameraShake", GetConvertValue(_useCameraShake));
		Info_User.PlayerPrefs_SetInt("CineBattleCry", GetConvertValue(_useCineBattleCry));
		Info_User.PlayerPrefs_SetInt("StageEffect", GetConvertValue(_useStageEffect));
		Info_User.PlayerPrefs_SetInt("PushEnable", GetConvertValue(_enablePush));
		Info_User.PlayerPrefs_Save();
	}

	private void GetOptionPrefs()
	{
		// A missing key defaults to 60, and any stored number other than 15, 45 or 60 also
		// resolves to HIGH.
		int convertValue = Info_User.PlayerPrefs_GetInt("FrameRate", 60);
		FrameRate = GetConvertFrameTypeValue(convertValue);
		int num = Info_User.PlayerPrefs_GetInt("SleepMode", 0);
		// Skipping an equal value avoids the log and a needless sleepTimeout write.
		if (_iSleepMode != num)
		{
			SetSleepMode(num);
		}
		// The "Sound" key stands for all eight sound keys, since SetOptionPrefs always writes them
		// together.
		if (Info_User.PlayerPrefs_HasKey("Sound"))
		{
			_sound.Main.isOn = GetConvertValue(Info_User.PlayerPrefs_GetInt("Sound", 0));
			_sound.Main.volume = Info_User.PlayerPrefs_GetFloat("SoundVolume", 0f);
			_sound.BGM.isOn = GetConvertValue(Info_User.PlayerPrefs_GetInt("SoundBGM", 0));
			_sound.BGM.volume = Info_User.PlayerPrefs_GetFloat("SoundBGMVolume", 0f);
			_sound.FX.isOn = GetConvertValue(Info_User.PlayerPrefs_GetInt("SoundFX", 0));
			_sound.FX.volume = Info_User.PlayerPrefs_GetFloat("SoundFXVolume", 0f);
			_sound.UI.isOn = GetConvertValue(Info_User.PlayerPrefs_GetInt("SoundUI", 0));
			_sound.UI.volume = Info_User.PlayerPrefs_GetFloat("SoundUIVolume", 0f);
		}
		else
		{
			_sound.SetDefaultValues();
		}
		// Unlike the flags below, this one has no HasKey check, so a missing key reads as off. It
		// is assigned straight to the field, so CameraEffector is not notified.
		_useCameraShake = GetConvertValue(Info_User.PlayerPrefs_GetInt("CameraShake", 0));
		// When a key is missing, these flags keep their current values.
		if (Info_User.PlayerPrefs_HasKey("CineBattleCry"))
		{
			_useCineBattleCry = GetConvertValue(Info_User.PlayerPrefs_GetInt("CineBattleCry", 0));
		}
		if (Info_User.PlayerPrefs_HasKey("StageEffect"))
		{
			_useStageEffect = GetConvertValue(Info_User.PlayerPrefs_GetInt("StageEffect", 0));
		}
		if (Info_User.PlayerPrefs_HasKey("PushEnable"))
		{
			_enablePush = GetConvertValue(Info_User.PlayerPrefs_GetInt("PushEnable", 0));
		}
	}

	private int GetConvertValue(bool bConvert)
	{
		return bConvert ? 1 : 0;
	}

	private bool GetConvertValue(int iConvert)
	{
		return iConvert != 0;
	}

	private int GetConvertValue(E_GRAPHIC_FRAMERATE eConvert)
	{
		return (int)eConvert;
	}

	/// <summary>
	/// For example, 45 gives MID, while 30 falls to the default and gives HIGH.
	/// </summary>
	private E_GRAPHIC_FRAMERATE GetConvertFrameTypeValue(int iConvert)
	{
		switch (iConvert)
		{
		case 15:
			return E_GRAPHIC_FRAMERATE.LOW;
		case 45:
			return E_GRAPHIC_FRAMERATE.MID;
		case 60:
			return E_GRAPHIC_FRAMERATE.HIGH;
		default:
			return E_GRAPHIC_FRAMERATE.HIGH;
		}
	}

	/// <summary>
	/// Auto-play and fast-play are kept per game mode; mode 3 gives "AutoPlay_3" and "FastPlay_3".
	/// </summary>
	private string makeInGameAutoSkillPlayKey(int iGameMode)
	{
		return string.Format("AutoPlay_{0}", iGameMode);
	}

	private string makeInGameFastPlayKey(int iGameMode)
	{
		return string.Format("FastPlay_{0}", iGameMode);
	}

	public void LoadInGamePlayOption(out bool bAutoPlay, out bool bFastPlay)
	{
		// The mode comes from the map's last game mode, so load and save must run while that mode
		// is still current to hit the same keys. A missing key reads as false.
		int iGameMode = (byte)MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();
		string key = makeInGameAutoSkillPlayKey(iGameMode);
		string key2 = makeInGameFastPlayKey(iGameMode);
		bAutoPlay = (Info_User.PlayerPrefs_GetInt(key, 0) != 0);
		bFastPlay = (Info_User.PlayerPrefs_GetInt(key2, 0) != 0);
	}

	public void SaveInGamePlayOption(bool bAutoPlay, bool bFastPlay)
	{
		int iGameMode = (byte)MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();
		string key = makeInGameAutoSkillPlayKey(iGameMode);
		string key2 = makeInGameFastPlayKey(iGameMode);
		// These keys are set without a PlayerPrefs_Save call in this method.
		Info_User.PlayerPrefs_SetInt(key, bAutoPlay ? 1 : 0);
		Info_User.PlayerPrefs_SetInt(key2, bFastPlay ? 1 : 0);
	}
}
