/*
 * Lists sprite animation kinds under numeric codes grouped in ranges, and answers which broad
 * group a given kind falls into. Each predicate has an int overload that casts the int to E_TYPE
 * and calls the enum version, so an int matching no member returns false from every group check.
 */
using UnityEngine;

public static class SpriteAniName {
	/// <summary>
	/// The codes fall into bands: social and training below 1000, idle and movement in the 1000s,
	/// casting in the 2000s, battle cry, attack and skills in the 3000s, and damage and death in
	/// the 4000s.
	/// </summary>
	public enum E_TYPE {
		Unknown				= -1,
		Social_Idle			= 10,
		Social				= 20,
		Training_in			= 100,
		Training_out		= 110,
		Idle				= 1000,
		Walk				= 1100,
		Dash				= 1200,
		Cast_Start			= 2000,
		Cast_Loop			= 2010,
		CardSpawn			= 2020,
		Cast_Once			= 2030,//적박스 1, 1주지속, 낙원의 불꽃.  //--캐스팅을 한번만 보여주고 shotgun을 호출하는 cast_once타입 SpawnF등. 
		SummonCast			= 2100,
		BattleCry			= 3000,
		BattleCryCine		= 3010,
		Attack				= 3100,
		Skill1				= 3200,
		Skill2				= 3300,
		Skill3				= 3400,
		Skill4				= 3500,
		DamageByAttack		= 4000,
		DamageBySkill		= 4100,
		Hit					= 4200,
		Groggy				= 4400,
		Dead				= 4500,
		Dead_HitUp			= 4600,
		Dead_DropDown		= 4700,
		Dead_LieDown		= 4800,
	}


	/// <summary>
	/// Compares the raw int with the enum's numeric value, so Attack matches only 3100.
	/// </summary>
	public static bool IsEqual(int iAniNameType, SpriteAniName.E_TYPE eCheckType) {
		return (iAniNameType == (int)eCheckType);
	}
	public static bool IsEqual(E_TYPE eAniNameType, E_TYPE eCheckType) {
		return (eAniNameType == eCheckType);
	}


	public static bool IsSortOfMove(int iAniNameType) {
		return IsSortOfMove((SpriteAniName.E_TYPE)iAniNameType);
	}
	/// <summary>
	/// Only Walk counts as moving, not Dash or Idle.
	/// </summary>
	public static bool IsSortOfMove(E_TYPE eAniType) {
		return (eAniType == E_TYPE.Walk);
	}

	public static bool IsSortOfAttack(int iAniNameType) {
		return IsSortOfAttack((SpriteAniName.E_TYPE)iAniNameType);
	}
	public static bool IsSortOfAttack(E_TYPE eAniType) {
		return (eAniType == E_TYPE.Attack);
	}

	public static bool IsSortOfSkill(int iAniNameType) {
		return IsSortOfSkill((SpriteAniName.E_TYPE)iAniNameType);
	}
	public static bool IsSortOfSkill(E_TYPE eAniType) {
		// The four numbered skill slots form this group, and plain Attack is not part of it.
		return (eAniType == E_TYPE.Skill1 || eAniType == E_TYPE.Skill2 || eAniType == E_TYPE.Skill3 || eAniType == E_TYPE.Skill4);
	}

	public static bool IsSortOfAttackOrSkill(int iAniNameType) {
		return IsSortOfAttackOrSkill((SpriteAniName.E_TYPE)iAniNameType);
	}
	public static bool IsSortOfAttackOrSkill(E_TYPE eAniType) {
		return (IsSortOfAttack(eAniType) || IsSortOfSkill(eAniType));
	}

	public static bool IsSortOfDamage(int iAniNameType) {
		return IsSortOfDamage((SpriteAniName.E_TYPE)iAniNameType);
	}
	public static bool IsSortOfDamage(E_TYPE eAniType) {
		// Hit counts as damage together with the two damage kinds, while Groggy does not.
		return (eAniType == E_TYPE.DamageByAttack || eAniType == E_TYPE.DamageBySkill || eAniType == E_TYPE.Hit);
	}

	public static bool IsSortOfDead(int iAniNameType) {
		return IsSortOfDead((SpriteAniName.E_TYPE)iAniNameType);
	}
	public static bool IsSortOfDead(E_TYPE eAniType) {
		// Plain Dead and the three dead piece variants all count as dead.
		return (eAniType == E_TYPE.Dead || IsSortOfDeadPiece(eAniType));
	}
	public static bool IsSortOfDeadPiece(int iAniNameType) {
		return IsSortOfDeadPiece((SpriteAniName.E_TYPE)iAniNameType);
	}
	public static bool IsSortOfDeadPiece(E_TYPE eAniType) {
		return (eAniType == E_TYPE.Dead_DropDown || eAniType == E_TYPE.Dead_HitUp || eAniType == E_TYPE.Dead_LieDown);
	}

	public static bool IsSortOfCasting(int iAniNameType) {
		return IsSortOfCasting((SpriteAniName.E_TYPE)iAniNameType);
	}
	public static bool IsSortOfCasting(E_TYPE eAniType) {
		// SummonCast is not part of this group even though its code sits in the 2000s band.
		return (eAniType == E_TYPE.Cast_Start || eAniType == E_TYPE.Cast_Loop || eAniType == E_TYPE.CardSpawn || eAniType == E_TYPE.Cast_Once);
	}

	public static bool IsSortOfBattleCry(int iAniNameType) {
		return IsSortOfBattleCry((SpriteAniName.E_TYPE)iAniNameType);
	}
	public static bool IsSortOfBattleCry(E_TYPE eAniType) {
		// The cinematic variant counts as a battle cry as well.
		return (eAniType == E_TYPE.BattleCry || eAniType == E_TYPE.BattleCryCine);
	}
}
