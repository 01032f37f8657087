/*
 * Drives a character's sprite animation through a SpriteDataPack and keeps the animation type that
 * was last requested successfully. Play requests go through Ani_Play, which forwards to the pack
 * and records the type only when the pack accepts the clip. State queries combine the pack's
 * playing flag with that recorded type. InitBase must run first: it stores the pack, registers
 * this object as the pack's listener and then calls OnInitBase. Each frame, Update pumps the
 * pack's animation events and LateUpdate recalculates ground culling, and OnDestroy destroys the
 * pack.
 */
using UnityEngine;

public class SpriteChar : CachingMonoBehaviour
{
    /// <summary>
    /// Holds the recorded animation type; Get_CurrPlayInfo returns this struct by value, so
    /// changing the returned copy leaves this object's state unchanged.
    /// </summary>
    public struct PLAY_ANI_INFO
    {
        public SpriteAniName.E_TYPE aniType;
        public void Set(SpriteAniName.E_TYPE eAniName)
        { aniType = eAniName; }
    };

    protected int _charPID = 0;
    protected ICharAniCtrl _charAniCtrl = null;
    protected SpriteDataPack _spriteDataPack = null;
    /// <summary>
    /// Holds the enum's default value until the first successful play; the SortOf queries and
    /// OnAnimationComplete read this recorded type rather than asking the pack which clip is
    /// showing.
    /// </summary>
    PLAY_ANI_INFO _currPlayInfo;

    //------
    protected virtual void OnAniPlay() { }
    protected virtual void OnAniPause() { }
    protected virtual void OnAniResume() { }
    protected virtual void OnAniStop() { }
    //------

    //------
    protected void Ani_PlayForCineBattleCryReady()
    {
        // Returns early if the cinematic battle-cry state is already recorded, so repeated calls
        // do not restart the Idle clip.
        if (_currPlayInfo.aniType == SpriteAniName.E_TYPE.BattleCryCine)
            return;
        // Records BattleCryCine while the clip actually sent to the pack is Idle, so
        // Ani_IsCurrentName(BattleCryCine) is true during the waiting idle; the type is recorded
        // whatever Anim_Play returns, and the pack must already be set.
        _currPlayInfo.Set(SpriteAniName.E_TYPE.BattleCryCine);

        _spriteDataPack.Anim_Play(SpriteAniName.E_TYPE.Idle, false, false);
    }

    //--------------------------------------------------------------------------------------
    // AniEvent
    //--------------------------------------------------------------------------------------
    public virtual bool Ani_Play(SpriteAniName.E_TYPE eAniName, bool bCrossFade = true, bool isDamageOrHitPieceMotion = false, bool bCallFromCineBattleCryEfxStart = false)
    {
        OnAniPlay();
        if (_spriteDataPack == null)
            return false;
        //--------
        bool bAnimPlay = _spriteDataPack.Anim_Play(eAniName, bCrossFade, isDamageOrHitPieceMotion);
        // A rejected request, for example an invalid clip, keeps the previous type recorded, so
        // queries go on describing the older animation.
        if (bAnimPlay == true)
            _currPlayInfo.Set(eAniName);
        return bAnimPlay;
    }

    /// <summary>
    /// Plays without crossfade and passes the piece-motion flag so the pack treats the clip as a
    /// damage or hit motion.
    /// </summary>
    public bool Ani_PlayDamageOrHitPieceMotion(SpriteAniName.E_TYPE eAniName)
    { return Ani_Play(eAniName, false, true); }

    public bool Ani_PlayDeadMotion()
    {
        // Prefers the standing Dead clip; if the pack has no valid Dead clip it falls back to
        // Dead_LieDown flagged as a piece motion, the same pairing Ani_PlayDeadLieDown uses.
        SpriteAniName.E_TYPE deadType = SpriteAniName.E_TYPE.Dead;
        bool bPieceMotion = false;
        if (Ani_IsValidClip(deadType) == false)
        {
            deadType = SpriteAniName.E_TYPE.Dead_LieDown;
            bPieceMotion = true;
        }
        return Ani_PlayDeadMotion(deadType, bPieceMotion);
    }
    bool Ani_PlayDeadMotion(SpriteAniName.E_TYPE eAniName, bool bPieceMotion)
    {
        bool bAnimPlay = Ani_Play(eAniName, false, bPieceMotion);

        // The ground cull is reset to normalized Y 0 only after a successful play, so a failed
        // death request leaves the current culling as it was.
        if (bAnimPlay)
            SetGroundCullNormalizedY(0f);
        return bAnimPlay;
    }
    public bool Ani_PlayDead() { return Ani_PlayDeadMotion(SpriteAniName.E_TYPE.Dead, false); }
    public bool Ani_PlayDeadLieDown() { return Ani_PlayDeadMotion(SpriteAniName.E_TYPE.Dead_LieDown, true); }
    /// <summary>
    /// Social and BattleCry start without crossfade; idle, walk, cast and card-spawn clips use the
    /// default crossfade.
    /// </summary>
    public bool Ani_PlayIdle() { return Ani_Play(SpriteAniName.E_TYPE.Idle); }
    public bool Ani_PlayWalk() { return Ani_Play(SpriteAniName.E_TYPE.Walk); }
    public bool Ani_PlaySocial() { return Ani_Play(SpriteAniName.E_TYPE.Social, false); }
    public bool Ani_PlayBattleCryStart() { return Ani_Play(SpriteAniName.E_TYPE.BattleCry, false); }
    public bool Ani_PlayCastStart() { return Ani_Play(SpriteAniName.E_TYPE.Cast_Start); }
    public bool Ani_PlayCastLoop() { return Ani_Play(SpriteAniName.E_TYPE.Cast_Loop); }
    public bool Ani_PlayCardSpawn() { return Ani_Play(SpriteAniName.E_TYPE.CardSpawn); }
    /// <summary>
    /// Pause, resume and stop leave the recorded type unchanged, so Ani_IsCurrentName still matches
    /// after a stop, while Ani_IsPlaying(name) also depends on the pack's playing flag.
    /// </summary>
    public void Ani_Pause() { OnAniPause(); if (_spriteDataPack != null) _spriteDataPack.Anim_Pause(); }
    public void Ani_Resume() { OnAniResume(); if (_spriteDataPack != null) _spriteDataPack.Anim_Resume(); }
    public void Ani_Stop() { OnAniStop(); if (_spriteDataPack != null) _spriteDataPack.Anim_Stop(); }
    public void Ani_StopAndResetFrame() { OnAniStop(); if (_spriteDataPack != null) _spriteDataPack.Anim_StopAndResetFrame(); }
    public void Ani_SetPlaySpeed(float fMoveSpeedRate) { if (_spriteDataPack != null) _spriteDataPack.Anim_SetSpeed(fMoveSpeedRate); }
    public void Ani_SetTimedPause(float timePaused) { if (_spriteDataPack != null) _spriteDataPack.Anim_SetTimedPause(timePaused); }

    /// <summary>
    /// These queries return false or 0 when no pack is attached, so callers cannot tell a missing
    /// pack from an invalid or zero-length clip.
    /// </summary>
    public bool Ani_IsValidClip(SpriteAniName.E_TYPE eAniName) { return (_spriteDataPack != null) ? _spriteDataPack.Anim_IsValid(eAniName) : false; }
    /// <summary>
    /// Compares only the recorded type, so it can stay true after the clip has finished.
    /// </summary>
    public bool Ani_IsCurrentName(SpriteAniName.E_TYPE eAniName) { return (_currPlayInfo.aniType == eAniName); }
    public bool Ani_IsPlaying() { return (_spriteDataPack != null) ? _spriteDataPack.isAniPlaying : false; }
    /// <summary>
    /// Both tests are needed: if Walk was the last clip played and the pack reports it is no longer
    /// playing, the name still matches but this returns false.
    /// </summary>
    public bool Ani_IsPlaying(SpriteAniName.E_TYPE eAniName) { return (_spriteDataPack != null) ? (_spriteDataPack.isAniPlaying && Ani_IsCurrentName(eAniName)) : false; }

    /// <summary>
    /// Each SortOf check tests the recorded type against a SpriteAniName category and is false
    /// whenever the pack reports it is not playing.
    /// </summary>
    public bool Ani_IsPlayingSortOfMove() { return (_spriteDataPack != null) ? (_spriteDataPack.isAniPlaying && SpriteAniName.IsSortOfMove(_currPlayInfo.aniType)) : false; }
    public bool Ani_IsPlayingSortOfSkill() { return (_spriteDataPack != null) ? (_spriteDataPack.isAniPlaying && SpriteAniName.IsSortOfSkill(_currPlayInfo.aniType)) : false; }
    public bool Ani_IsPlayingSortOfAttackOrSkill() { return (_spriteDataPack != null) ? (_spriteDataPack.isAniPlaying && SpriteAniName.IsSortOfAttackOrSkill(_currPlayInfo.aniType)) : false; }
    public bool Ani_IsPlayingSortOfCasting() { return (_spriteDataPack != null) ? (_spriteDataPack.isAniPlaying && SpriteAniName.IsSortOfCasting(_currPlayInfo.aniType)) : false; }
    public bool Ani_IsPlayingSortOfBattleCry() { return (_spriteDataPack != null) ? (_spriteDataPack.isAniPlaying && SpriteAniName.IsSortOfBattleCry(_currPlayInfo.aniType)) : false; }
    public bool Ani_IsPlayingSortOfDamage() { return (_spriteDataPack != null) ? (_spriteDataPack.isAniPlaying && SpriteAniName.IsSortOfDamage(_currPlayInfo.aniType)) : false; }
    public bool Ani_IsPlayingSortOfDead() { return (_spriteDataPack != null) ? (_spriteDataPack.isAniPlaying && SpriteAniName.IsSortOfDead(_currPlayInfo.aniType)) : false; }
    public bool Ani_IsLinkedMotionPlaying() { return (_spriteDataPack != null) ? _spriteDataPack.Ani_IsLinkedMotionPlaying() : false; }
    public float Ani_PlayLinkedMotionEnd() { return (_spriteDataPack != null) ? _spriteDataPack.Ani_PlayLinkedMotionEnd() : 0f; }

    public SpriteAniName.E_TYPE Ani_GetCurrentAniType() { return _currPlayInfo.aniType; }
    public float Ani_GetSkillFadeOutEndTime(bool bAddLoopTime) { return (_spriteDataPack != null) ? _spriteDataPack.Anim_GetSkillFadeOutEndTime(bAddLoopTime) : 0f; }
    public float Ani_GetClipTotalTimeSecond() { return (_spriteDataPack != null) ? _spriteDataPack.Anim_GetTotalTime() : 0f; }
    public float Ani_GetClipTotalTimeSecond(SpriteAniName.E_TYPE aniType) { return (_spriteDataPack != null) ? _spriteDataPack.Anim_GetTotalTime(aniType) : 0f; }
    public float Ani_GetClipRemainTimeSecond() { return (_spriteDataPack != null) ? _spriteDataPack.Anim_GetRemainTime() : 0f; }

    /// <summary>
    /// A subclass returns false to keep a completion from reaching the animation controller; the
    /// base lets every completion through.
    /// </summary>
    protected virtual bool PrecheckOnAnimCompleted(SpriteAniName.E_TYPE eAniNameType, bool bPlayCanceled) { return true; }
    /// <summary>
    /// Reports completion of the recorded type rather than the clip itself, so an Idle finishing
    /// after Ani_PlayForCineBattleCryReady is passed on as BattleCryCine; nothing is forwarded
    /// while no controller is set.
    /// </summary>
    public void OnAnimationComplete(bool bPlayCancel)
    {
        if (PrecheckOnAnimCompleted(_currPlayInfo.aniType, bPlayCancel) == true)
        {
            if (_charAniCtrl != null)
                _charAniCtrl.OnAnimationComplete(_currPlayInfo.aniType, bPlayCancel);
        }
    }

    //--------------------------------------------------------------------------------------
    // AniEvent
    //--------------------------------------------------------------------------------------
    public PLAY_ANI_INFO Get_CurrPlayInfo() { return _currPlayInfo; }
    /// <summary>
    /// The animation-event handlers are empty in this class, so an event does nothing, sounds
    /// included, unless a subclass overrides its handler.
    /// </summary>
    public virtual void OnAniEvent_CharShakeX(int dx, float lifetime) { }
    public virtual void OnAniEvent_CameraShakeY(int dy, float lifetime) { }
    public virtual void OnAniEvent_CameraShakeXY(int dxy, float lifetime) { }
    public virtual void OnAniEvent_FlashBack() { }

    public virtual void OnAniEvent_SoundUnit(Info_Sound.E_FX_UNIT eType, int efxFixedPID, bool bExclusiveSound) { }
    public virtual void OnAniEvent_SoundBattleAtk(Info_Sound.E_FX_BATTLE_ATTACK eType, int efxFixedPID, bool bExclusiveSound) { }
    public virtual void OnAniEvent_SoundBattleSkill(int pidUnit, int idxSkill, Info_Sound.E_FX_BATTLE_SKILL_SUB eSubType, bool bExclusiveSound) { }
    public virtual void OnAniEvent_SoundBattleHit(Info_Sound.E_FX_BATTLE_HIT eType, int efxFixedPID, bool bExclusiveSound) { }
    public virtual void OnAniEvent_SoundFxEtc(Info_Sound.E_FX_ETC eType, bool bExclusiveSound) { }

    public virtual void OnAniEvent_AttackNormal(float attackLocalPosX, float attackLocalPosY) { }
    public virtual void OnAniEvent_AttackBattleCry(float attackLocalPosX, float attackLocalPosY) { }
    public virtual void OnAniEvent_AttackSkill(int idSkill, float attackLocalPosX, float attackLocalPosY) { }
    public virtual void OnAniEvent_SummonerSpawn() { }

    /// <summary>
    /// Returns false when there is no animation controller, so callers that check it skip event
    /// processing.
    /// </summary>
    public bool IsEnableAniEventProcess() { return (_charAniCtrl != null) ? _charAniCtrl.IsEnableAniEventProcess() : false; }

    public SpriteAniName.E_TYPE currentAniNameType
    {
        get { return _currPlayInfo.aniType; }
    }

    protected virtual void OnInitBase()
    {}

    /// <summary>
    /// Stores the pack, and only when it is non-null registers this object as its listener and runs
    /// OnInitBase, so a null pack leaves every pack-dependent call on its null branch.
    /// </summary>
    protected void InitBase(int iPID, SpriteDataPack sdp)
    {
        _charPID = iPID;
        _spriteDataPack = sdp;

        if(_spriteDataPack != null)
        {
            _spriteDataPack.Anim_SetListener(this);
            OnInitBase();
        } // if(_spriteDataPack != null) {
    } // InitBase ()

    protected override void OnDestroy()
    {
        // The controller reference is dropped and the pack is destroyed and cleared, so any later
        // call here takes the null branches.
        _charAniCtrl = null;

        if(_spriteDataPack != null)
        {
            _spriteDataPack.Destroy();
            _spriteDataPack = null;
        } // if(_spriteDataPack != null) {

        base.OnDestroy();
    } // OnDestroy ()

    private void Update()
    {
        // Runs once per frame in Update, ahead of the culling pass that Unity runs later in
        // LateUpdate.
        if(_spriteDataPack != null)
        {
            _spriteDataPack.Anim_UpdateEvent();
        } // if(_spriteDataPack != null) {
    }

    void LateUpdate()
    {
        OnLateUpdate();
    }
    /// <summary>
    /// An override that skips the base call stops the per-frame ground cull update.
    /// </summary>
    protected virtual void OnLateUpdate()
    {
        CalcGroundCullY();
    }

    /// <summary>
    /// Receives the offset only when the pack reports one; the base body is empty, so culling takes
    /// effect only in subclasses that override it.
    /// </summary>
    protected virtual void CalcGroundCullY(float fGroundCullOffsetY)
    {
    }
    protected void CalcGroundCullY()
    {
        float fGroundCullOffsetY;
        // GetGroundCullOffsetY works as a try-get: when it returns false or the pack is missing,
        // the overload is not called that frame.
        if (_spriteDataPack != null && _spriteDataPack.GetGroundCullOffsetY(out fGroundCullOffsetY))
            CalcGroundCullY(fGroundCullOffsetY);
    }
    protected void SetGroundCullNormalizedY(float cullY)
    {
        if (_spriteDataPack != null)
            _spriteDataPack.SetGroundCullNormalizedY(cullY);
    }
    /// <summary>
    /// Looks up a child of the cached transform by name; Unity returns null when nothing matches.
    /// </summary>
    public Transform GetChild(string strName)
    {
        return cachingTR.FindChild(strName);
    } // GetChild ()

    /// <summary>
    /// The ref points at this method's own copy of the color, so whatever the pack does to it never
    /// reaches the caller's value.
    /// </summary>
    public void SpriteColorSet(Color color)
    {
        if (_spriteDataPack != null)
            _spriteDataPack.SetSpriteColor(ref color);
    }

    public void AdditiveColorSet(Color color)
    {
        if (_spriteDataPack != null)
            _spriteDataPack.SetAdditiveColor(ref color);
    }

    //-----
    public virtual void SetRendererSortingOrder(int sortOrder)
    {
        if (_spriteDataPack != null)
            _spriteDataPack.SetRendererSortingOrder(sortOrder);
    }

    //-------------------------------------------------------------------------------
    // Sound Base
    //-------------------------------------------------------------------------------
    protected void Sound_PlayFxUnit(Info_Sound.E_FX_UNIT eType, int efxFixedPID, bool bExclusiveSound)
    { MonoSingleton<SoundManager>.instance.PlayFxUnit(eType, efxFixedPID, bExclusiveSound, cachingTR); }

    /// <summary>
    /// Each sound helper forwards to the SoundManager singleton and passes this object's cached
    /// transform as the last argument.
    /// </summary>
    protected void Sound_PlayFxBattleAtk(Info_Sound.E_FX_BATTLE_ATTACK eType, int efxFixedPID, bool bExclusiveSound)
    { MonoSingleton<SoundManager>.instance.PlayFxBattleAtk(eType, efxFixedPID, bExclusiveSound, cachingTR); }

    protected void Sound_PlayFxBattleSkill(int pidUnit, int idxSkill, Info_Sound.E_FX_BATTLE_SKILL_SUB eSubType, bool bExclusiveSound)
    { MonoSingleton<SoundManager>.instance.PlayFxBattleSkill(pidUnit, idxSkill, eSubType, bExclusiveSound, cachingTR); }

    protected void Sound_PlayFxBattleHit(Info_Sound.E_FX_BATTLE_HIT eType, int efxFixedPID, bool bExclusiveSound)
    { MonoSingleton<SoundManager>.instance.PlayFxBattleHit(eType, efxFixedPID, bExclusiveSound, cachingTR); }

    protected void Sound_PlayFxEtc(Info_Sound.E_FX_ETC eType, bool bExclusiveSound)
    { MonoSingleton<SoundManager>.instance.PlayFxEtc(eType, bExclusiveSound, cachingTR); }
}
