/*
 * Event targets for the option widgets. Each handler reads the checked state of the UIToggle on
 * the same GameObject and writes it into the option data. The sound handlers also push the new
 * state or volume to the popup manager's Popup_Option, so its overlays and sliders follow. The
 * frame-rate handlers write only from a checked toggle, and the volume handlers forward values
 * read from the option data's volume properties.
 */
using UnityEngine;
public class UI_Option_Delegates : MonoBehaviour
{
    /// <summary>
    /// Found on the first read of isChecked and cached after that.
    /// </summary>
    private UIToggle _uiToggle = null;
    
    private bool isChecked
    {
        get
        {
            if (_uiToggle == null)
                _uiToggle = GetComponent<UIToggle>();

            // Without a UIToggle component this reads as unchecked, so the bool setters store
            // false and the frame-rate setters do nothing.
            return (_uiToggle == null) ? false : _uiToggle.value;
        }
    }
    
    private void OnDestroy()
    {
        _uiToggle = null;
    }
   
    public void SetGraphicFrameRate_High()
    {
        // Only a checked toggle writes, so unchecking this toggle leaves the stored frame rate as
        // whichever checked toggle set it.
        if (isChecked)
            MonoSingleton<Info_Manager>.instance.Option.FrameRate = Info_Option.E_GRAPHIC_FRAMERATE.HIGH;
    }

    public void SetGraphicFrameRate_Middle()
    {
        if (isChecked)
            MonoSingleton<Info_Manager>.instance.Option.FrameRate = Info_Option.E_GRAPHIC_FRAMERATE.MID;
    }

    public void SetGraphicFrameRate_Low()
    {
        if (isChecked)
            MonoSingleton<Info_Manager>.instance.Option.FrameRate = Info_Option.E_GRAPHIC_FRAMERATE.LOW;
    }

    public void SetSleepMode()
    {
        MonoSingleton<Info_Manager>.instance.Option.isSleepMode = isChecked;
    }

    public void SetCineBattleCry()
    {
        MonoSingleton<Info_Manager>.instance.Option.UI_useCineBattleCry = isChecked;
    }

    public void SetStageEffect()
    {
        MonoSingleton<Info_Manager>.instance.Option.useStageEffect = isChecked;
    }

    public void SetEnablePush()
    {
        MonoSingleton<Info_Manager>.instance.Option.UI_enablePush = isChecked;
    }

	/// <summary>
	/// Stores the master sound state before the popup updates its overlays from the same value.
	/// </summary>
	public void SetSoundToggle()
	{
		bool bOn = isChecked;

		MonoSingleton<Info_Manager>.instance.Option.UI_isSound = bOn;
		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplySound(bOn);
	}

    public void SetVolumeInc()
    {
        // The value read from UI_volumeInc is forwarded unchanged to the popup's master slider;
        // this method stores no volume itself.
        float volume = MonoSingleton<Info_Manager>.instance.Option.UI_volumeInc;

		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyVolume(volume);
	}

    public void SetVolumeDec()
    {
        float volume = MonoSingleton<Info_Manager>.instance.Option.UI_volumeDec;

		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyVolume(volume);
	}

	public void SetSoundToggleBGM()
	{
		bool bOn = isChecked;

		// Same order as the master toggle: the BGM state is stored first, then only the BGM
		// overlay is updated.
		MonoSingleton<Info_Manager>.instance.Option.UI_isSoundBGM = bOn;
		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplySoundBGM(bOn);
	}

    public void SetVolumeIncBGM()
    {
        float volume = MonoSingleton<Info_Manager>.instance.Option.UI_volumeIncBGM;

		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyVolumeBGM(volume);
	}

    public void SetVolumeDecBGM()
    {
        float volume = MonoSingleton<Info_Manager>.instance.Option.UI_volumeDecBGM;

		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyVolumeBGM(volume);
	}

	public void SetSoundToggleFX()
	{
		bool bOn = isChecked;

		MonoSingleton<Info_Manager>.instance.Option.UI_isSoundFX = bOn;
		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplySoundFX(bOn);
	}

    public void SetVolumeIncFX()
    {
        float volume = MonoSingleton<Info_Manager>.instance.Option.UI_volumeIncFX;

		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyVolumeFX(volume);
	}

    public void SetVolumeDecFX()
    {
        float volume = MonoSingleton<Info_Manager>.instance.Option.UI_volumeDecFX;

		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyVolumeFX(volume);
	}

	public void SetSoundToggleUI()
	{
		bool bOn = isChecked;

		MonoSingleton<Info_Manager>.instance.Option.UI_isSoundUI = bOn;
		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplySoundUI(bOn);
	}

    public void SetVolumeIncUI()
    {
        float volume = MonoSingleton<Info_Manager>.instance.Option.UI_volumeIncUI;

		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyVolumeUI(volume);
	}

    public void SetVolumeDecUI()
    {
        float volume = MonoSingleton<Info_Manager>.instance.Option.UI_volumeDecUI;

		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyVolumeUI(volume);
	}

    public void SetCameraShake()
    {
        // Unlike the sound toggles, the camera-shake change is stored without updating the popup.
        MonoSingleton<Info_Manager>.instance.Option.UI_useCameraShake = isChecked;
    }
}
