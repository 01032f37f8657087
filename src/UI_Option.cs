/*
 * Option tab that mirrors the option data into the frame-rate, sleep, cinematic, stage-effect,
 * push, camera-shake and sound controls. Awake initialises the option data when login has not
 * completed and then sets each toggle's start state. Every tab opening writes the current values
 * again. User edits flow the other way: the option delegates store a value and call the Apply
 * methods here, so the sound overlays and sliders follow. The nested SOUND_OPTION struct groups a
 * master sound control with the BGM, FX and UI channel controls.
 */
using UnityEngine;

public class UI_Option : UI_SettingTab
{
    [SerializeField]
    private UIToggle _uiFrameRate_HIGH = null;

    [SerializeField]
    private UIToggle _uiFrameRate_MIDDLE = null;

    [SerializeField]
    private UIToggle _uiFrameRate_LOW = null;

    [SerializeField]
    private UIToggle _uiSleepMode = null;

    [SerializeField]
    private UIToggle _uiBattleCryCine = null;

	[SerializeField]
	private GameObject _uiBattleCryCineDisable = null;

	[SerializeField]
    private UIToggle _uiStageEffect = null;

    [SerializeField]
    private GameObject _rootEnablePush = null;

    [SerializeField]
    private UIToggle _uiEnablePush = null;

    /// <summary>
    /// Master sound toggle, slider and overlay, plus the channel controls indexed by
    /// SOUND_OPTION.E_TYPE.
    /// </summary>
    [SerializeField]
    private SOUND_OPTION _uiSound = default(SOUND_OPTION);

    [SerializeField]
    private UIToggle _uiCamera_SkillShake = null;

    #region MonoBehaviour
    private void Awake()
    {
        // Without a completed login the option data is initialised here, so initToggles below
        // reads initialised values.
        if (!MonoSingleton<Info_Manager>.instance.Network.bLoginOk)
            MonoSingleton<Info_Manager>.instance.Option.Data_Init();
		
		// The battle-cry disable overlay is hidden on wake.
		_uiBattleCryCineDisable.SetActive(false);

        initToggles();
    }

    protected override void OnDestroy()
    {
        // The sound controls are released through the struct's own CleanUp, which nulls the nested
        // widget references.
        _uiSound.CleanUp();

        _uiFrameRate_HIGH = null;
        _uiFrameRate_MIDDLE = null;
        _uiFrameRate_LOW = null;

		_uiCamera_SkillShake = null;

		_uiSleepMode = null;
        _uiBattleCryCine = null;
		_uiBattleCryCineDisable = null;
		_uiStageEffect = null;

        _rootEnablePush = null;
        _uiEnablePush = null;



        base.OnDestroy();
    }
    #endregion //MonoBehaviour

    #region Private

    /// <summary>
    /// Sets only startsActive, the initial checked state, from the option data; onOpenTab later
    /// assigns value on each opening.
    /// </summary>
    private void initToggles()
    {
        Info_Option infoOption = MonoSingleton<Info_Manager>.instance.Option;


        _uiSound.SetStartState(infoOption);

        //게임화질
        Info_Option.E_GRAPHIC_FRAMERATE gFrameRate = infoOption.FrameRate;
        // Each frame-rate toggle starts checked only when it matches the stored frame rate; for
        // example, MID checks only the middle toggle.
        _uiFrameRate_HIGH.startsActive = (gFrameRate == Info_Option.E_GRAPHIC_FRAMERATE.HIGH);
        _uiFrameRate_MIDDLE.startsActive = (gFrameRate == Info_Option.E_GRAPHIC_FRAMERATE.MID);
        _uiFrameRate_LOW.startsActive = (gFrameRate == Info_Option.E_GRAPHIC_FRAMERATE.LOW);

        _uiCamera_SkillShake.startsActive = infoOption.UI_useCameraShake;


        //절전모드
        _uiSleepMode.startsActive = infoOption.isSleepMode;

        //전투개전연출
        _uiBattleCryCine.startsActive = infoOption.useCineBattleCry;

        //스테이지 방향성 연출
        _uiStageEffect.startsActive = infoOption.useStageEffect;
        
        
        _uiEnablePush.startsActive = infoOption.UI_enablePush;
         
  


    }
    /// <summary>
    /// Runs on each tab opening: reassigns the controls from the option data through value, shows
    /// the push option root, then shows the tab.
    /// </summary>
    protected override void onOpenTab()
    {
        Info_Option infoOption = MonoSingleton<Info_Manager>.instance.Option;

        EnableFrameRate(infoOption.FrameRate);
        
        EnableSleepMode(infoOption.isSleepMode);
        EnableBattleCryCine(infoOption.UI_useCineBattleCry);
        EnableStageEffect(infoOption.useStageEffect);
        
        _rootEnablePush.SetActive(true);
        EnablePush(infoOption.UI_enablePush);

        EnableSound(infoOption.UI_isSound, infoOption.UI_volume);
        EnableSoundBGM(infoOption.UI_isSoundBGM, infoOption.UI_volumeBGM);
        EnableSoundFX(infoOption.UI_isSoundFX, infoOption.UI_volumeFX);
        EnableSoundUI(infoOption.UI_isSoundUI, infoOption.UI_volumeUI);

        EnableCameraSkillShake(infoOption.UI_useCameraShake);

        SetActive(true);
    }



    /// <summary>
    /// Writes value on all three frame-rate toggles, so only the one matching frameRate ends up
    /// checked.
    /// </summary>
    void EnableFrameRate(Info_Option.E_GRAPHIC_FRAMERATE frameRate)
    {
        _uiFrameRate_HIGH.value = frameRate == Info_Option.E_GRAPHIC_FRAMERATE.HIGH;
        _uiFrameRate_MIDDLE.value = frameRate == Info_Option.E_GRAPHIC_FRAMERATE.MID;
        _uiFrameRate_LOW.value = frameRate == Info_Option.E_GRAPHIC_FRAMERATE.LOW;
    }

    void EnableSleepMode(bool bSleepMode)
    {
        _uiSleepMode.value = bSleepMode;
    }

    void EnableBattleCryCine(bool bOn)
    {
        _uiBattleCryCine.value = bOn;
    }

    void EnableStageEffect(bool bOn)
    {
        _uiStageEffect.value = bOn;
    }

    void EnablePush(bool bOn)
    {
        _uiEnablePush.value = bOn;
    }
    
    /// <summary>
    /// SetToggle also drives the overlays of the master control and of every channel; the slider
    /// then takes the volume.
    /// </summary>
    void EnableSound(bool bOn, float volume)
    {
        _uiSound.SetToggle(bOn);
        _uiSound.SetVolume(volume);
    }

    void EnableSoundBGM(bool bOn, float volume)
    {
        _uiSound.SetDetail(SOUND_OPTION.E_TYPE.BGM, bOn, volume);
    }

    void EnableSoundFX(bool bOn, float volume)
    {
        _uiSound.SetDetail(SOUND_OPTION.E_TYPE.FX, bOn, volume);
    }

    void EnableSoundUI(bool bOn, float volume)
    {
        _uiSound.SetDetail(SOUND_OPTION.E_TYPE.UI, bOn, volume);
    }

    void EnableCameraSkillShake(bool bCameraSkillShake)
    {
        _uiCamera_SkillShake.value = bCameraSkillShake;
    }
    #endregion //Private

	/// <summary>
	/// The option delegates call a method of this name after storing the master toggle state. The
	/// toggle already holds its value, so only the overlays are updated here. For example, turning
	/// sound off shows the master and shared channel overlays and hides each channel's own overlay.
	/// </summary>
	public void ApplySound(bool bOn)
	{
		_uiSound.SetDisable(!bOn);
	}

	public void ApplyVolume(float volume)
	{
		_uiSound.SetVolume(volume);
	}

	public void ApplySoundBGM(bool bOn)
	{
		_uiSound.SetDetailDisable(SOUND_OPTION.E_TYPE.BGM, !bOn);
	}

	public void ApplyVolumeBGM(float volume)
	{
		_uiSound.SetDetailVolume(SOUND_OPTION.E_TYPE.BGM, volume);
	}

	public void ApplySoundFX(bool bOn)
	{
		_uiSound.SetDetailDisable(SOUND_OPTION.E_TYPE.FX, !bOn);
	}

	public void ApplyVolumeFX(float volume)
	{
		_uiSound.SetDetailVolume(SOUND_OPTION.E_TYPE.FX, volume);
	}

	public void ApplySoundUI(bool bOn)
	{
		_uiSound.SetDetailDisable(SOUND_OPTION.E_TYPE.UI, !bOn);
	}

	public void ApplyVolumeUI(float volume)
	{
		_uiSound.SetDetailVolume(SOUND_OPTION.E_TYPE.UI, volume);
	}

	public override void NotifyPanelClosed()
    {
        MonoSingleton<Info_Manager>.instance.Option.OnOptionPopupClosed();
    }

    /// <summary>
    /// [System.Serializable] lets Unity serialize these nested references with the component.
    /// Because _uiSound is a non-readonly field, calls on it change the stored struct in place
    /// rather than a copy.
    /// </summary>
    [System.Serializable]
    private struct SOUND_OPTION
    {
        /// <summary>
        /// Toggle, slider and disable overlay for one sound channel or for the master; the overlay
        /// is shown while the toggle is off.
        /// </summary>
        [System.Serializable]
        public struct DETAIL_OPTION
        {
            [SerializeField]
            private UIToggle uiToggle;
            [SerializeField]
            private UISlider uiSlider;
            [SerializeField]
            private GameObject uiDisable;

            public void CleanUp()
            {
                uiToggle = null;
                uiSlider = null;
                uiDisable = null;
            }

            public void SetStartState(bool bOn)
            {
                uiToggle.startsActive = bOn;
            }

            public void SetToggle(bool bOn)
            {
                uiToggle.value = bOn;
                SetDisable(!bOn);
            }

            public void SetSlider(float value)
            {
                uiSlider.value = value;
            }

            public void SetDisable(bool bDisable)
            {
                uiDisable.SetActive(bDisable); 
            }

            /// <summary>
            /// Re-derives the overlay from the toggle's current value, so a toggle that is off
            /// shows its overlay.
            /// </summary>
            public void RefreshDisable()
            {
                SetDisable(!uiToggle.value);
            }
        }

        /// <summary>
        /// The values double as indices into Details: BGM is 0, FX is 1 and UI is 2.
        /// </summary>
        public enum E_TYPE
        {
            BGM,
            FX,
            UI
        }

        [SerializeField]
        private DETAIL_OPTION Main;
        /// <summary>
        /// Shared overlay over all channel controls, shown while master sound is off.
        /// </summary>
        [SerializeField]
        private GameObject uiDisableDetail;

        [SerializeField]
        private DETAIL_OPTION[] Details;

        public void CleanUp()
        {
            uiDisableDetail = null;
            Main.CleanUp();

            if (Details != null)
            {
                int len = Details.Length;
                for (int i = 0; i < len; i++)
                {
                    // Indexing the array element directly lets CleanUp change the stored struct;
                    // copying it to a local first would leave the array untouched.
                    Details[i].CleanUp();
                }
            }

        }

        /// <summary>
        /// Requires Details, when it is not null, to hold at least three entries in E_TYPE order.
        /// </summary>
        public void SetStartState(Info_Option infoOption)
        {
            Main.SetStartState(infoOption.UI_isSound);
            if (Details != null)
            {
                Details[0].SetStartState(infoOption.UI_isSoundBGM);
                Details[1].SetStartState(infoOption.UI_isSoundFX);
                Details[2].SetStartState(infoOption.UI_isSoundUI);
            }
        }

        public void SetToggle(bool bOn)
        {
            Main.SetToggle(bOn);
            SetDisable(!bOn);
        }

        public void SetVolume(float volume)
        {
            Main.SetSlider(volume);
        }

        /// <summary>
        /// When disabled, the shared detail overlay covers the channels and each channel's own
        /// overlay is hidden. When enabled, the shared overlay is hidden and each channel overlay
        /// follows its own toggle.
        /// </summary>
        public void SetDisable(bool bDisable)
        {
            Main.SetDisable(bDisable);
            uiDisableDetail.SetActive(bDisable);
            if (Details != null)
            {
                if (bDisable)
                {
                    int len = Details.Length;
                    for (int i = 0; i < len; i++)
                    {
                        Details[i].SetDisable(false);
                    }
                }
                else
                {
					int len = Details.Length;
                    for (int i = 0; i < len; i++)
                    {
                        Details[i].RefreshDisable();
                    }
                }
            }
        }

        public void SetDetail(E_TYPE type, bool bOn, float volume)
        {
            if (Details != null)
            {
                int idx = (int)type;
                // A type past the array length is ignored, so a shorter Details array simply skips
                // those channels.
                if (idx < Details.Length)
                {
                    Details[idx].SetToggle(bOn);
                    Details[idx].SetSlider(volume);
                }
            }
        }

        public void SetDetailToggle(E_TYPE type, bool bOn)
        {
            if (Details != null)
            {
                int idx = (int)type;
                if (idx < Details.Length)
                {
                    Details[idx].SetToggle(bOn);
                }
            }
        }

        public void SetDetailDisable(E_TYPE type, bool bDisable)
        {
            if (Details != null)
            {
                int idx = (int)type;
                if (idx < Details.Length)
                {
                    Details[idx].SetDisable(bDisable);
                }
            }
        }

        public void SetDetailVolume(E_TYPE type, float volume)
        {
            if (Details != null)
            {
                int idx = (int)type;
                if (idx < Details.Length)
                {
                    Details[idx].SetSlider(volume);
                }
            }
        }
    }
}
