/*
 * Builds a pool of Bezier-curve projectile effects and fires them at a target. SetData loads the
 * remote effect prefab if needed and instantiates iAttackEffect_Count copies. It gives each copy a
 * Weapon_Bezier, mirrors and scales it, and stores it in listWeaponEffect. Target choice and the
 * range check come from Skill_Long_2's TargetEffectCheck, which calls the MakeRemote override here
 * to launch the current slot along Bezier_Info.
 */
using UnityEngine;
public class Skill_Long_Bezier : Skill_Long_2
{
	public Skill_Long_Bezier () {}

	public override void SetData(bool bNeedDestroy = false)
	{
		if (RemoteEffect == null)
			RemoteEffect = MonoSingleton<WeaponManager>.instance.LoadRemoteEffect(Base_Info.iRemoteIndex);

		for (int effectIdx = 0; effectIdx < Base_Info.iAttackEffect_Count; effectIdx ++)
		{
			GameObject effect = InstantiateRemoteEffect();

			if (effect == null)
			{
				Debug.LogWarningFormat("Skill_Long_Bezier.SetData() : SkillPID({0}) RemoteEffect is NULL!!", Base_Info.iPID);
				// Stops at the first failed instantiation, so the pool can end up smaller than
				// iAttackEffect_Count.
				break;
			}

			MonoSingleton<SkillManager>.instance.SetParent( effect );

			Weapon_Bezier weaponNonHoming = effect.GetComponent<Weapon_Bezier>();
			if ( weaponNonHoming == null )
			{
				// The destroy helper is added only with a newly added component; a prefab that
				// already carries Weapon_Bezier keeps its own setup.
				weaponNonHoming = effect.AddComponent<Weapon_Bezier>();
				CheckAddEffect3DDestroy_Static( ref effect, Base_Info.fRemoteEffect3D_DestoryTime );
			}

			weaponNonHoming.SetData
				(
				iSkillLevel, iLearnSkillLevel, CastChar, HitEffect, Base_Info.eHitEffectPos, nSkillNum, Base_Info.eDamageColor,
				Base_Info
				);
			weaponNonHoming.SetData_Sub(bNeedDestroy);

			
			Vector3 scale = effect.transform.localScale;
			// Negating x mirrors the effect horizontally: scale (1,1,1) becomes (-1,1,1) before
			// the optional uniform scale factor.
			scale.x *= -1;
			effect.transform.localScale  = scale;
			
			if(Base_Info.fRemoteEffectScale > 0)
				effect.transform.localScale *= Base_Info.fRemoteEffectScale;

			listWeaponEffect.Add( weaponNonHoming );

			// Stored after mirroring and scaling, so with a factor of 2 originEffectScale holds
			// (-2,2,2).
			weaponNonHoming.originEffectScale = effect.transform.localScale;
		}

		WeaponSpeed 			= 	Base_Info.fRemoteSpeed;

		SetData_CastEffect( bNeedDestroy );
		SetData_HitEffect( bNeedDestroy );
	}
		
	protected override void MakeRemote( int targetIndex )
	{		
		Vector3 targetPos = TargetChar[ targetIndex ].transform.position;
		
		if (!listWeaponEffect[iCurrentCreateSkillIndex].activeSelf)
		{
			// The cast relies on SetData having filled the pool with Weapon_Bezier components.
			Weapon_Bezier weaponNonHoming = (listWeaponEffect[iCurrentCreateSkillIndex] as Weapon_Bezier);
	
			listWeaponCreated.Add(weaponNonHoming);
			
			weaponNonHoming.SetWeaponPos( TargetChar[ targetIndex ], 
			                            targetPos, 
			                            GetSkill_AttackDamageValue( CastChar.GetChar() ), 
										WeaponSpeed,
									    0, //플레이어 주체라면 좌우 타격방향을 구분하지 않고 한방향만 날라가도록 한다
										UnityEngine.Random.Range(Base_Info.fMinimumRateRandomSize, 1f),		// [신규 아바타]
										this,
										Bezier_Info,
										iCurrentCreateSkillIndex,
										iIFHit_DamageValue, _DamageCalculateFromCastChar_, _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_);

			CheckSortOrderSkillOn( weaponNonHoming.gameObject, weaponNonHoming.deleNeedDefaultSortOrder );

			weaponNonHoming.InitWeapon( Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, 
				iCurrentCreateSkillIndex, 
				bNeedSkillChangeLayer );

			weaponNonHoming.SetWeaponInitPos( GetRemoteEffectPos(targetIndex), this, vecAttachPoint );
		}
	}
}
