/*
 * A UI character sprite that plays animation sound events only for motions whose sound effects it
 * has loaded. LoadMotionAudioClips asks SoundManager to load a motion's effects once and records
 * it. Each sound event override then checks the currently playing animation against that record
 * and drops the event otherwise. Motions therefore need loading before their sounds are heard.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpriteCharUIWithSound : SpriteCharUI
{
	/// <summary>
	/// Motions already loaded through SoundManager; this class only adds to it, so a loaded motion
	/// stays playable for this instance.
	/// </summary>
	List<SpriteAniName.E_TYPE>		_lstMotionSoundLoaded = new List<SpriteAniName.E_TYPE>();

	public static SpriteCharUIWithSound Create(
		 CharUI						lobbyChar
		, int						iPID
		, GameObject				prefab
		, SpriteLinker				spriteLinker
	) {
        GameObject goInst = GameObject.Instantiate(prefab) as GameObject;
		SpriteCharUIWithSound script = goInst.AddComponent<SpriteCharUIWithSound>();
		script.Init(lobbyChar, iPID, spriteLinker);

		return script;
	}

	public void LoadMotionAudioClips(SpriteAniName.E_TYPE eMotion)
	{
		// Without a data pack nothing is loaded or recorded, so the motion stays silent.
		if(_spriteDataPack == null) {
			return;
		}

		// Skips the load when eMotion already has clips.
		if(_lstMotionSoundLoaded.Contains(eMotion)) {
			return;
		}

		MonoSingleton<SoundManager>.instance.LoadSpriteFx(_spriteDataPack, eMotion);
		// Each motion is recorded once, since a motion already loaded returns above.
		_lstMotionSoundLoaded.Add(eMotion);
	}

	/// <summary>
	/// True when the animation now playing is one whose sounds were loaded.
	/// </summary>
	bool isValidSoundEvent()
	{
		return _lstMotionSoundLoaded.Contains(Ani_GetCurrentAniType());
	}

	public override void OnAniEvent_SoundUnit(Info_Sound.E_FX_UNIT eType, int efxFixedPID, bool bExclusiveSound)
	{
		if(isValidSoundEvent()) {
			Sound_PlayFxUnit(eType, efxFixedPID, bExclusiveSound);
		}
	}

	public override void OnAniEvent_SoundBattleAtk(Info_Sound.E_FX_BATTLE_ATTACK eType, int efxFixedPID, bool bExclusiveSound)
	{
		if(isValidSoundEvent()) {
			Sound_PlayFxBattleAtk(eType, efxFixedPID, bExclusiveSound);
		}
	}

	public override void OnAniEvent_SoundBattleSkill(int pidUnit, int idxSkill, Info_Sound.E_FX_BATTLE_SKILL_SUB eSubType, bool bExclusiveSound)
	{
		if(isValidSoundEvent()) {
			Sound_PlayFxBattleSkill(pidUnit, idxSkill, eSubType, bExclusiveSound);
		}
	}

	public override void OnAniEvent_SoundBattleHit(Info_Sound.E_FX_BATTLE_HIT eType, int efxFixedPID, bool bExclusiveSound)
	{
		if(isValidSoundEvent()) {
			Sound_PlayFxBattleHit(eType, efxFixedPID, bExclusiveSound);
		}
	}

	public override void OnAniEvent_SoundFxEtc(Info_Sound.E_FX_ETC eType, bool bExclusiveSound)
	{
		if(isValidSoundEvent()) {
			Sound_PlayFxEtc(eType, bExclusiveSound);
		}
	}
}
