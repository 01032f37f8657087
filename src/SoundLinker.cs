/*
 * Components that tie a sound to an object's lifecycle or to a button click, through the
 * SoundManager singleton. The base Awake disables the component when there is no SoundManager or
 * the subclass rejects its sound type; otherwise it calls OnAwake. Auto-play subclasses either
 * play once from Awake when _playImmediately is set, or play one frame after each enable. The
 * concrete linkers differ only in the sound enum they hold and the SoundManager call they make.
 */
using UnityEngine;
using System.Collections;

public abstract class SoundLinker_Base : MonoBehaviour
{
    /// <summary>
    /// Overridden to return false for a None sound type, so the component disables itself.
    /// </summary>
    protected virtual bool IsValidSoundType() { return true; }

    protected virtual void OnAwake() { }

    protected void Awake()
    {
        // A component disabled here gets no OnEnable call, so auto-play never starts.
        if (null == MonoSingleton<SoundManager>.instance || false == IsValidSoundType())
        {
            enabled = false;
        }
        else {
            OnAwake();
        }
    }
}

#region SoundLinker_AutoPlayBase

public abstract class SoundLinker_AutoPlayBase : SoundLinker_Base
{
    [SerializeField]
    protected bool _playImmediately = false;

    protected override void OnAwake()
    {
        // Immediate play happens only in Awake, so it does not repeat when the object is
        // re-enabled.
        if (_playImmediately)
        {
            PlaySound();
        }
    }

    void OnEnable()
    {
        // Without immediate play, each enable waits one frame and then plays, so re-enabling the
        // object replays the sound.
        if (_playImmediately == false) StartCoroutine(co_PlaySound());
    }

    IEnumerator co_PlaySound()
    {
        yield return null;

        PlaySound();
    }

    protected abstract void PlaySound();
}

#endregion

#region FX_BASE
public abstract class SoundLinker_FxBase : SoundLinker_AutoPlayBase
{
    [SerializeField]
    protected bool _allowDupPlay = false;
}

// 유닛 사운드

public class SoundLinker_FxUnit : SoundLinker_FxBase
{
    [SerializeField]
    Info_Sound.E_FX_UNIT _soundType;
    [SerializeField]
    int _efxFixedPID = 0; // _efxFixedPID가 0보다 크면 link 거는 함수에 전달하게 된다.

    protected override void PlaySound()
    {
        MonoSingleton<SoundManager>.instance.LoadAndPlayFxUnit(_soundType, _efxFixedPID, _allowDupPlay);
    }
}

// 전투 attack 사운드
public class SoundLinker_FxBattleAtk : SoundLinker_FxBase
{
    [SerializeField]
    Info_Sound.E_FX_BATTLE_ATTACK _soundType;
    [SerializeField]
    int _efxFixedPID = 0; // _efxFixedPID가 0보다 크면 link 거는 함수에 전달하게 된다.

    protected override bool IsValidSoundType()
    {
        return (Info_Sound.E_FX_BATTLE_ATTACK.None != _soundType);
    }

    protected override void PlaySound()
    {
        MonoSingleton<SoundManager>.instance.LoadAndPlayFxBattleAtk(_soundType, _efxFixedPID, _allowDupPlay);
    }
}

// 전투 hit 사운드
public class SoundLinker_FxBattleHit : SoundLinker_FxBase
{
    [SerializeField]
    Info_Sound.E_FX_BATTLE_HIT _soundType;
    [SerializeField]
    int _efxFixedPID = 0; // _efxFixedPID가 0보다 크면 link 거는 함수에 전달하게 된다.

    protected override bool IsValidSoundType()
    {
        return (Info_Sound.E_FX_BATTLE_HIT.None != _soundType);
    }

    protected override void PlaySound()
    {
        MonoSingleton<SoundManager>.instance.LoadAndPlayFxBattleHit(_soundType, _efxFixedPID, _allowDupPlay);
    }
}

// etc 사운드

public class SoundLinker_UIFx : SoundLinker_FxBase
{
    [SerializeField]
    Info_Sound.E_FX_ETC _soundType = Info_Sound.E_FX_ETC.None;  // 반드시 이걸 지정 해줄 것
    [SerializeField]
    bool _isExclusiveSound = true;
    [SerializeField]
    bool _isRestoreBgmVolumeAfterPlayDoneIfExclusiveSound = true;  // _isExclusiveSound가 true일 때만 유효, 재 생성에서는 원본 볼륨으로 돌린다.

    protected override bool IsValidSoundType()
    {
        return (Info_Sound.E_FX_ETC.None != _soundType);
    }

    protected override void PlaySound()
    {
        // The BGM-restore flag is sent only when the sound is exclusive; with exclusive off, false
        // is sent whatever the restore field says.
        MonoSingleton<SoundManager>.instance.LoadAndPlayFxEtc(_soundType, _allowDupPlay, _isExclusiveSound, (_isExclusiveSound && _isRestoreBgmVolumeAfterPlayDoneIfExclusiveSound));
    }
}
#endregion


public class SoundLinker_UIButton : SoundLinker_Base
{   // 각각의 버튼들에 Event.UIButton에 OnClick()함수를 링크 걸어주면 된다.

    [SerializeField]
    Info_Sound.E_UI _soundType;
    
    public void OnClick()
    {
        // This class keeps the base IsValidSoundType, so any sound type is accepted.
        MonoSingleton<SoundManager>.instance.PlayUI(_soundType);
    }
}

/////////////////////////////////////////////////////////////////////////////////////////
// BGM

public class SoundLinker_UIPanelBGM : SoundLinker_AutoPlayBase
{   // 패널에서 쓰일 BGM을 지정해주면 자동으로 플레이해준다.
    [SerializeField]
    Info_Sound.E_BGM_LOBBY _soundType = Info_Sound.E_BGM_LOBBY.LobbyMain;
    
    protected override void PlaySound()
    {
        MonoSingleton<SoundManager>.instance.LoadAndPlayLobbyBGM(_soundType, true);
    }
}
/////////////////////////////////////////////////////////////////////////////////////////
