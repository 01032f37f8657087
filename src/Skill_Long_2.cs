/*
 * Fires ranged projectiles from a pool of pre-made weapon effects. OnSkill runs the base setup and
 * then OnCreateSkill. After that, each TargetEffectCheck refreshes the targets, picks one at
 * random, and launches the pooled effect at iCurrentCreateSkillIndex only when the target lies
 * within the skill's range. Every check advances the index and resets the create timer, even when
 * no shot is made.
 */
using UnityEngine;
using System;

//원거리 공격
public class Skill_Long_2 : Skill_Base
{
	public Skill_Long_2(){}
	
	/// <summary>
	/// Lets subclasses run Skill_Base.OnSkill directly, skipping this class's OnSkill, so they call
	/// OnCreateSkill only once themselves.
	/// </summary>
	public void OnSkill_BaseCall( GameObject skillCastChar )
	{
		base.OnSkill( skillCastChar );
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
	}
	
	public override void OnSkill( GameObject skillCastChar )
	{
		base.OnSkill( skillCastChar );
		
		// 스킬을 생성해도 좋다는 permission을 부여한다.
		OnCreateSkill();
	}
	//조건적인 스킬이펙트 ( 올 프롭 타입이 아니면 쓰고 잇음 )
	protected override void TargetEffectCheck()
	{
		// 타깃 정한다.
		TargetSetting_RealTime();
		
		if (TargetChar == null || TargetChar.Length <= 0 )
			return;
		
		// 타게이 캐릭터 발사
		int targetIndex = UnityEngine.Random.Range( 0, TargetChar.Length );

		if ( TargetChar[ targetIndex ] == null )
			return;

		Char charObject = CastChar.GetChar();
		if (charObject == null)
			return;

		float fDistance = charObject.Calc_DamageCircle_Distance( TargetChar[ targetIndex ] );
		// The absolute value makes a distance of -3 compare as 3 against the min and max range.
		fDistance = Mathf.Abs(fDistance);
		
		if ( Base_Info.nRangeMin <= fDistance && fDistance <= Base_Info.nRangeMax)
		{
			MakeRemote( targetIndex );
		}
		
		// Advanced even when the target is out of range, so that pool slot goes unused for this
		// cast.
		iCurrentCreateSkillIndex++;
		
		fCurrentCreateSkillTime = fSkillCreateDelayTime;
	}
	
	protected virtual void MakeRemote( int targetIndex )
	{
		if (targetIndex < 0 || targetIndex >= TargetChar.Length)
			return;

		Vector3 targetPos = TargetChar[ targetIndex ].cachingTR.position;
		
		// A pooled effect still active from an earlier shot is left alone, and this firing is
		// dropped.
		if (!listWeaponEffect[iCurrentCreateSkillIndex].activeSelf)
		{
			Weapon effect = listWeaponEffect[iCurrentCreateSkillIndex].GetComponent<Weapon>();

			listWeaponCreated.Add(effect);

			int iDamageCalculate = GetSkill_AttackDamageValue( CastChar.GetChar() );

			effect.SetWeaponPos( TargetChar[ targetIndex ], 
				                targetPos, 
			                    iDamageCalculate, 
			                    WeaponSpeed,
								0, //플레이어 주체라면 좌우 타격방향을 구분하지 않고 한방향만 날라가도록 한다
								UnityEngine.Random.Range(Base_Info.fMinimumRateRandomSize, 1f),		// [신규 아바타]
								this,
								true,
								iIFHit_DamageValue, _DamageCalculateFromCastChar_, _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_
								);

			CheckSortOrderSkillOn( effect.gameObject, effect.deleNeedDefaultSortOrder );

			effect.InitWeapon( Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, iCurrentCreateSkillIndex, bNeedSkillChangeLayer );

			effect.SetWeaponInitPos( GetRemoteEffectPos(targetIndex), this, vecAttachPoint );

			// Copied last so the projectile takes the caster's current rotation.
			listWeaponEffect[iCurrentCreateSkillIndex].transform.rotation = CastChar.transform.rotation;
		}
	}
}
