/*
 * Exposes a field character to sprite, effect and HUD code. It provides a root object, five effect
 * anchor transforms, a HUD target, a sorting order and the current animation type. It also offers
 * identity and team queries, and position and direction commands. Callbacks are invoked when hit,
 * dead or one-shot effect playback finishes.
 */
using UnityEngine;

/// <summary>
/// What the sprite, effect and HUD code needs of a character object on the field.
/// </summary>
public interface ICharObj
{
	GameObject goCharObj { get; }
	Transform trCharObj { get; }
	Transform trEffectTopHudRoot { get; }
	Transform trEffectTopRoot { get; }
	Transform trEffectCenterRoot { get; }
	Transform trEffectBottomRoot { get; }
	Transform trEffectGroundRoot { get; }
	Transform trHudTarget { get; }
	int sortingOrder { get; }
	SpriteAniName.E_TYPE currentAniNameType { get; }

	int GetPID();
	Info_Char.Master_Char GetMasterCharInfo();
	bool IsSummonerChar();
	Def.E_ATTRIBUTE GetAttribute();
	bool IsAttackSlow();
	bool IsMyTeam();
	void AddPositionOffsetX(float posOffsetX);
	void ToggleDirection();
	SpriteDataPack HandOverSpriteDataPack();
	void CalcPosUI(Transform trHudSet);
	/// <summary>
	/// The battle cry start hook receives a temporary parent transform. The finish and UI
	/// force-quit hooks end it.
	/// </summary>
	void OnCineBattleCryEfxStart(Transform trTempParent);
	void OnCineBattleCryEfxFinish(bool bReservedAniEventAttackBattleCry);
	void OnCineBattleCryEfxForceQuitByUI();
	void Notify_HitMotionDone(bool bCritical, bool bRecvOtherDamageHit);
	void Notify_DeadMotionDone();
	void Notify_EffectPlayOnceDone(CharEffectInstPlayOnce effPlayOnceDone);
}
