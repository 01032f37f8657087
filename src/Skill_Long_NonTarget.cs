/*
 * Launches projectiles that need no target and are set up by the non-target hit table. It runs on
 * its own FixedUpdate timer instead of a target check. SetData sizes the pool from
 * iAttackEffect_Count, five times larger with bMultiUseSkillObject, capped at 20. Each started,
 * unpaused tick waits out fCurrentCreateSkillTime, then launches a free pooled effect and resets
 * the timer. The skill stops once the index reaches iAttackEffect_Count.
 */
using UnityEngine;

public class Skill_Long_NonTarget : Skill_Base
{
	/// <summary>
	/// Actual pool size; in multi-use mode it can exceed iAttackEffect_Count.
	/// </summary>
	private int iMultiEffectCount = 0;
	
	public Skill_Long_NonTarget () {}

	public override void OnDestroy()
	{
		base.OnDestroy();
	}
	
	public override void SetData(bool bNeedDestroy = false)
	{
		if (RemoteEffect == null && Base_Info.iRemoteIndex > 0)
			RemoteEffect = MonoSingleton<WeaponManager>.instance.LoadRemoteEffect(Base_Info.iRemoteIndex);
	
		iMultiEffectCount = Base_Info.iAttackEffect_Count;

		if( Base_Info.bMultiUseSkillObject )
		{
			// Example: 3 attack effects with multi-use give 15 slots, while 5 would give 25, which
			// the cap cuts to 20.
			iMultiEffectCount *= 5;
		}

		if( iMultiEffectCount > 20 )
		{
			iMultiEffectCount = 20;
		}

		for (int effectIdx = 0; effectIdx < iMultiEffectCount; effectIdx ++)
		{
			GameObject effect = InstantiateRemoteEffect();

			if (effect == null)
			{
				Debug.LogWarningFormat("Skill_Long_NonTarget.SetData() : SkillPID({0}) RemoteEffect is NULL!!", Base_Info.iPID);
				break;
			}
			
			MonoSingleton<SkillManager>.instance.SetParent( effect );

			Weapon weaponNonHoming = effect.GetComponent<Weapon>();
			if ( weaponNonHoming == null )
			{
				weaponNonHoming = effect.AddComponent<Weapon>();
				CheckAddEffect3DDestroy_Static( ref effect, Base_Info.fRemoteEffect3D_DestoryTime );
			}

			weaponNonHoming.SetData
			(
				iSkillLevel, iLearnSkillLevel, CastChar, HitEffect, Base_Info.eHitEffectPos, nSkillNum, Base_Info.eDamageColor,
				Base_Info
			);
			weaponNonHoming.SetData_Sub(bNeedDestroy);

			Vector3 scale = effect.transform.localScale;
			scale.x *= -1;
			effect.transform.localScale  = scale;
			
			if(Base_Info.fRemoteEffectScale > 0)
				effect.transform.localScale *= Base_Info.fRemoteEffectScale;

			listWeaponEffect.Add( weaponNonHoming );

			weaponNonHoming.originEffectScale = effect.transform.localScale;
		}
		
		// The prefab reference is dropped after building, so a later SetData loads it again when
		// iRemoteIndex is positive.
		RemoteEffect 		= null;
		WeaponSpeed 			= 	Base_Info.fRemoteSpeed;
		
		SetData_CastEffect( bNeedDestroy );
		SetData_HitEffect( bNeedDestroy );
	}
	
	public override void OnSkill( GameObject skillCastChar )
	{
		base.OnSkill( skillCastChar );
		
		// 스킬을 생성해도 좋다는 permission을 부여한다.
		OnCreateSkill();
	}
	
	protected override void FixedUpdate()
	{
		// Runs before the pause and start guards, so it happens on every tick.
		SkillBaseDisableCheck();

		if( bIsSkillPause() )
		{
			return;
		}

		if (!bStartSkillBase)
			return;


		// While time remains, each tick only subtracts frame time and exits, which spaces launches
		// by fSkillCreateDelayTime.
		if (fCurrentCreateSkillTime > SR_Global.fEpsilon)
		{
			fCurrentCreateSkillTime -= Time.deltaTime;
			return;
		}

		// 스킬 공식 최종 데미지.
		int iTargetDamage =	GetSkill_AttackDamageValue( CastChar.GetChar() );
		
		// Multi-use mode skips past slots still active from earlier shots and launches into the
		// first free one.
		if (Base_Info.bMultiUseSkillObject)
		{
			for (int i = iCurrentCreateSkillIndex; i < iMultiEffectCount; i++)
			{
				if (listWeaponEffect[iCurrentCreateSkillIndex].activeSelf)
				{
					iCurrentCreateSkillIndex++;
				} else {
					break;
				}
			}
			//22.08.04 원거리 스킬 관통데미지 개편 작업
			if (iCurrentCreateSkillIndex >= iMultiEffectCount)
				return;

 			// Reached only with a free slot; if every remaining slot was busy, the method returned
 			// above without resetting the timer.
 			Weapon effect = (listWeaponEffect[iCurrentCreateSkillIndex] as Weapon);
			
			listWeaponCreated.Add(effect);
			
			//타격 테이블에 의해 초기화 이루어짐
			effect.SetWeaponPos_NonTarget( iTargetDamage, 
			                    WeaponSpeed,
								nonTargetTable_Info,
			                    UnityEngine.Random.Range(Base_Info.fMinimumRateRandomSize, 1f),		// [신규 아바타]
			                    this,
								_ReActionFromAttacker_, _iReActionFromAttackerSkillPID_);

			CheckSortOrderSkillOn( effect.gameObject , effect.deleNeedDefaultSortOrder );

			effect.InitWeapon( Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, 
				iCurrentCreateSkillIndex,
				bNeedSkillChangeLayer );
			
			effect.SetSubTarget();
			Vector3 pos = GetRemoteEffectPos(iCurrentCreateSkillIndex);
			effect.SetWeaponInitPos(pos, this, vecAttachPoint );
			listWeaponEffect[iCurrentCreateSkillIndex].transform.rotation = CastChar.transform.rotation;
			
			// Stores the spawn height above the caster: a spawn y of 2.5 with the caster at 1.0
			// gives 1.5.
			effect.fAdjustHeightPos = pos.y - CastChar.transform.position.y;
			
			iCurrentCreateSkillIndex ++;
			
			fCurrentCreateSkillTime = fSkillCreateDelayTime;
		}
		else
		{
 			// Single-use mode fires only when the current slot is free; a busy slot leaves the
 			// index and timer unchanged, so the same slot is tried again next tick.
 			if (!listWeaponEffect[iCurrentCreateSkillIndex].activeSelf)
			{
				Weapon effect = (listWeaponEffect[iCurrentCreateSkillIndex] as Weapon);
				
				//타격 테이블에 의해 초기화 이루어짐
				effect.SetWeaponPos_NonTarget( iTargetDamage, 
					WeaponSpeed,
				                    nonTargetTable_Info,
					UnityEngine.Random.Range(Base_Info.fMinimumRateRandomSize, 1f),		// [신규 아바타]
					this,
								_ReActionFromAttacker_, _iReActionFromAttackerSkillPID_);

				CheckSortOrderSkillOn( effect.gameObject , effect.deleNeedDefaultSortOrder );

				effect.InitWeapon( Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, 
				                  iCurrentCreateSkillIndex,
				                  bNeedSkillChangeLayer );
								
				effect.SetSubTarget();
				 Vector3 pos = GetRemoteEffectPos(iCurrentCreateSkillIndex);
				 effect.fAdjustHeightPos = pos.y - CastChar.transform.position.y;
				// Position is set directly here, not through SetWeaponInitPos, and the angle is
				// updated afterwards.
				listWeaponEffect[iCurrentCreateSkillIndex].transform.position = pos;
				effect.UpdateNonTargetAngle();
				iCurrentCreateSkillIndex ++;
				
				fCurrentCreateSkillTime = fSkillCreateDelayTime;
			}
		}

		// The stop compares against iAttackEffect_Count, not the pool size, so in multi-use mode
		// it ends once the index passes that count, including busy slots that were skipped.
		if ( iCurrentCreateSkillIndex >= Base_Info.iAttackEffect_Count )
		{
			bStartSkillBase 		= 	false;
		}
	}
}
