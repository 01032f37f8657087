/*
 * Fires straight, non-homing projectiles from a pool of Weapon_NonHoming effects, with the pool
 * built in SetData the same way as the Bezier skill's. When bNeedTargetSetting_RealTime is false,
 * TargetEffectCheck fires only if a random target is in range; when true, it fires without a range
 * check. In real-time mode, MakeNonTargetRemote narrows targets to a single enemy and aims at its
 * position; otherwise it passes Vector3.zero as the target position. The index and timer advance
 * after every check.
 */
using UnityEngine;

public class Skill_Long_NonHoming : Skill_Long_2
{
	public Skill_Long_NonHoming () {}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
	}
	
	public override void SetData(bool bNeedDestroy = false)
	{
		// Loaded only once and only for a positive remote index; later calls keep the loaded
		// prefab.
		if (RemoteEffect == null && Base_Info.iRemoteIndex > 0)
			RemoteEffect = MonoSingleton<WeaponManager>.instance.LoadRemoteEffect(Base_Info.iRemoteIndex);

		for (int effectIdx = 0; effectIdx < Base_Info.iAttackEffect_Count; effectIdx ++)
		{
			GameObject effect = InstantiateRemoteEffect();

			if (effect == null)
			{
				Debug.LogWarningFormat("Skill_Long_NonHoming.SetData() : SkillPID({0}) RemoteEffect is NULL!!", Base_Info.iPID);
				break;
			}
			
			MonoSingleton<SkillManager>.instance.SetParent( effect );

			Weapon_NonHoming weaponNonHoming = effect.GetComponent<Weapon_NonHoming>();
			if ( weaponNonHoming == null )
			{
				weaponNonHoming = effect.AddComponent<Weapon_NonHoming>();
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
		
		WeaponSpeed = Base_Info.fRemoteSpeed;
		
		SetData_CastEffect( bNeedDestroy );
		SetData_HitEffect( bNeedDestroy );
	}
	
	public override void OnSkill( GameObject skillCastChar )
	{
		// Calls Skill_Base.OnSkill through Skill_Long_2's helper instead of Skill_Long_2.OnSkill,
		// so OnCreateSkill below runs once, not twice.
		OnSkill_BaseCall( skillCastChar );
		
		// 스킬을 생성해도 좋다는 permission을 부여한다.
		OnCreateSkill();
	}
	//기본 로직
	protected override void TargetEffectCheck()
	{
		// 타깃 정한다.
		TargetSetting_RealTime();

		if (TargetChar == null || TargetChar.Length <= 0 )
			return;
		
		// Here the random target only gates on range; MakeNonTargetRemote does not aim at it.
		if ( bNeedTargetSetting_RealTime == false )
		{
			int targetIndex = UnityEngine.Random.Range( 0, TargetChar.Length );

			if ( TargetChar[ targetIndex ] == null )
				return;

			Char charObject = CastChar.GetChar();
			if (charObject == null)
				return;

			float fDistance = charObject.Calc_DamageCircle_Distance( TargetChar[ targetIndex ] );

			if ( Base_Info.nRangeMin <= fDistance && fDistance <= Base_Info.nRangeMax)
			{
				MakeNonTargetRemote();
			}
		}else
		{
			// Real-time mode skips the range check entirely.
			MakeNonTargetRemote();
		}

		iCurrentCreateSkillIndex++;
		
		fCurrentCreateSkillTime = fSkillCreateDelayTime;
	}
	
	private void MakeNonTargetRemote()
	{
		Vector3 targetPos = Vector3.zero;

		if ( bNeedTargetSetting_RealTime )
		{
			// 타겟 한마리로 전부 정한다 ( 보스몬설정 )
			SetTargetSetting_EnemyOnce_RealTime();

			// Returns without firing when no single enemy was found; TargetEffectCheck still
			// advances the index afterwards.
			if ( TargetChar == null || TargetChar[ 0 ] == null )
				return;

			targetPos = TargetChar[ 0 ].transform.position;
		}
		
		// 스킬 공식 최종 데미지.
		int iTargetDamage = ( MonoSingleton<Info_Manager>.instance.Skill.Calc_Skill_TotalAttack( nSkillNum, CastChar.GetChar(), iSkillLevel ) );

		// The damage just above comes from Info_Manager's total attack formula, not from
		// GetSkill_AttackDamageValue.
		if (!listWeaponEffect[iCurrentCreateSkillIndex].activeSelf)
		{
			Weapon_NonHoming effect = (listWeaponEffect[iCurrentCreateSkillIndex] as Weapon_NonHoming);
			
			// In non-real-time mode, TargetChar[0] is simply the first entry of the refreshed
			// target list.
			effect.SetWeaponPos( TargetChar[0], 
			                    targetPos, 
								iTargetDamage, 
								WeaponSpeed,
								0, //플레이어 주체라면 좌우 타격방향을 구분하지 않고 한방향만 날라가도록 한다
								UnityEngine.Random.Range(Base_Info.fMinimumRateRandomSize, 1f),		// [신규 아바타]
								this,
								true,
								iIFHit_DamageValue, _DamageCalculateFromCastChar_, _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_);

			CheckSortOrderSkillOn( effect.gameObject , effect.deleNeedDefaultSortOrder );

			effect.InitWeapon( Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, 
				iCurrentCreateSkillIndex,
				bNeedSkillChangeLayer );

			// Marks the projectile non-homing and sets its sub target after InitWeapon, then
			// places it from the first target's remote effect position.
			effect.SetbNonHoming(true);
			effect.SetSubTarget();

			effect.SetWeaponInitPos( GetRemoteEffectPos(0), this, vecAttachPoint );

				listWeaponEffect[iCurrentCreateSkillIndex].transform.rotation = CastChar.transform.rotation;
		}
	}
}
