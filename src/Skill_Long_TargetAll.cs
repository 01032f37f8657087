/*
 * Fires non-homing remote projectiles at a list of targets in waves. SetData builds
 * iAttackEffect_Count projectiles ahead of time. OnSkill creates the skill and works out how many
 * waves fit in the caster's remaining animation. Each TargetEffectCheck refreshes the targets and
 * launches one projectile at the current target index. Once the index reaches the target count,
 * CreateSkillPermissionEnd resets it and counts a wave, then clears bStartSkillBase after the last
 * wave.
 */
using UnityEngine;


public class Skill_Long_TargetAll : Skill_Long_2 {

	//=============================================================================================
	// Private
	//=============================================================================================
	private int iRealTargetCount;	// 기존의 타겟 카운팅...
	/// <summary>
	/// Number of waves, from the remaining clip time over the damage delay.
	/// </summary>
	private int iSkillDelayCount;
	/// <summary>
	/// Waves completed so far.
	/// </summary>
	private int iSkillDelayCount_CheckCount;

	//=============================================================================================
	// Method
	//=============================================================================================
	public override void OnDestroy()
	{
		base.OnDestroy();
	}

	public override void	SetData( bool bNeedDestroy = false)
	{
		if(RemoteEffect == null)
		{
			RemoteEffect = MonoSingleton<WeaponManager>.instance.LoadRemoteEffect( Base_Info.iRemoteIndex);
		}

		// The pool size comes from iAttackEffect_Count, not the target count; MakeNonTargetRemote
		// skips any target index without a pooled projectile.
		for ( int i = 0; i < Base_Info.iAttackEffect_Count; i++)
		{
			GameObject goRemote = InstantiateRemoteEffect();
			if(goRemote == null)
			{
				Debug.LogWarningFormat("Skill_Long_TargetAll.SetData() : SkillPID({0}) RemoteEffect is NULL!!", Base_Info.iPID );
				// A failed instance stops the loop, leaving fewer projectiles than asked for.
				break;
			}

			MonoSingleton<SkillManager>.instance.SetParent( goRemote);	// 원본 보호하기 위해 부모 설정...
			Weapon_NonHoming weapon_non_homing = goRemote.GetComponent<Weapon_NonHoming>();
			if( weapon_non_homing == null)
			{
				weapon_non_homing = goRemote.AddComponent<Weapon_NonHoming>();
				// The 3D auto-destroy is added only when the weapon component had to be added
				// here.
				Skill_Base.CheckAddEffect3DDestroy_Static( ref goRemote, Base_Info.fRemoteEffect3D_DestoryTime, false);
			}
			weapon_non_homing.SetData( iSkillLevel, iLearnSkillLevel, CastChar, HitEffect, Base_Info.eHitEffectPos, nSkillNum, Base_Info.eDamageColor, Base_Info);
			weapon_non_homing.SetData_Sub( bNeedDestroy);

			Vector3 vecEffectScale = goRemote.transform.localScale;
			// X is negated before the optional uniform scale; e.g. (1,1,1) with scale 2 becomes
			// (-2,2,2), which is then stored as the origin scale.
			vecEffectScale.x *= -1;
			goRemote.transform.localScale = vecEffectScale;
			if( Base_Info.fRemoteEffectScale > 0f)
			{
				goRemote.transform.localScale = goRemote.transform.localScale * Base_Info.fRemoteEffectScale;
			}
			listWeaponEffect.Add( weapon_non_homing );
			
			weapon_non_homing.originEffectScale = goRemote.transform.localScale;
		}

		WeaponSpeed = Base_Info.fRemoteSpeed;

		SetData_CastEffect( bNeedDestroy);
		SetData_HitEffect( bNeedDestroy);
	}
	public override void	OnSkill( GameObject skillCastChar)
	{
		OnSkill_BaseCall( skillCastChar);

		OnCreateSkill();

		// 딜레이 찾기 세팅...
		DelayTargetSetting();

	}

	private void DelayTargetSetting()
	{
		// Captured once at skill start; the real-time refresh later does not change this count.
		iRealTargetCount = TargetChar.Length;

		if( Base_Info.fDamageDelay > 0f)
		{
			float fAni = CastChar.GetChar().Ani_GetClipRemainTimeSecond();

			// Truncated wave count; e.g. 1.7 s of clip with a 0.5 s delay gives 3. A clip shorter
			// than the delay gives 0, and the >= check then ends the run after the first wave.
			float fCount = (fAni/Base_Info.fDamageDelay);
			iSkillDelayCount = (int) fCount;
		}
		else
		{
			// With no delay there is a single wave.
			iSkillDelayCount = 1;
		}

		iSkillDelayCount_CheckCount = 0;
	}


	/// <summary>
	/// 멤버 스킬 오브젝트 타겟 처리 관련 함수 - Protected / Virtual
	/// </summary>
	protected override void	TargetEffectCheck()
	{
		// Targets are refreshed before each launch.
		TargetSetting_RealTime();

		// 체크해서 없으면 안된다...
		if( TargetChar == null || 0 >= TargetChar.Length)
		{
			return;
		}

		// 설정한 타겟에게 스킬을 활성화...
		MakeNonTargetRemote();
		// Advances even when nothing launched, e.g. when the projectile is still active or the
		// index has no projectile.
		iCurrentCreateSkillIndex++;

		// 실제 타겟들만큼 생성 했으면
		if( iCurrentCreateSkillIndex >= iRealTargetCount)
		{
			// Once every captured target has been served, the create timer is set to
			// fSkillCreateDelayTime.
			fCurrentCreateSkillTime = fSkillCreateDelayTime;
		}
	}

	protected override void	CreateSkillPermissionEnd()
	{
		// A wave counts only after the index has covered all targets captured at skill start.
		if( iCurrentCreateSkillIndex >= iRealTargetCount)
		{
			++iSkillDelayCount_CheckCount;
			iCurrentCreateSkillIndex = 0;
			if( iSkillDelayCount_CheckCount >= iSkillDelayCount)
			{
				// With e.g. 3 waves of 4 targets, this is reached after 12 launch attempts.
				bStartSkillBase = false;
			}
		}
	}

	private bool SetTargetSetting()
	{
		// 타겟이 있는지 없는지 검사...
		if( TargetChar == null)
		{
			return false;
		}
		// An index past the refreshed list returns false, so no projectile is launched for it.
		if(iCurrentCreateSkillIndex >= TargetChar.Length)
		{
			return false;
		}


		if( TargetChar != null && TargetChar[ iCurrentCreateSkillIndex] != null)
		{
			// 타겟이 있다면, Caster 가 타겟을 바라볼수 있게...
			Char caster = CastChar.GetChar();
			if(caster != null)
			{
				Vector3 vecChangeSide = Vector3.zero;
				// Turns the caster on X toward the current target before the shot.
				vecChangeSide = caster.Calc_DirectionX(TargetChar[ iCurrentCreateSkillIndex].transform.position, CastChar.transform.position);
				caster.Set_Direction(vecChangeSide);
			}
		}

		return true;
	}

	/// <summary>
	/// 멤버 스킬 오브젝트 타겟 처리 관련 함수 - Private / 일반
	/// </summary>
	private void MakeNonTargetRemote()
	{
		// 비히밍 리모트 생성...
		Vector3 vecTargetPos = Vector3.zero;
		if(false == SetTargetSetting())	// 바라볼 캐릭터 세팅...
		{
			return;
		}
		vecTargetPos = TargetChar[ iCurrentCreateSkillIndex].transform.position;

		// 각종 데미지 계산...
		int attack = GetSkill_AttackDamageValue(CastChar.GetChar());
		if( iCurrentCreateSkillIndex >= 0 && iCurrentCreateSkillIndex < listWeaponEffect.Count)
		{
			// An active projectile is still in flight and is skipped rather than reused.
			if( listWeaponEffect[iCurrentCreateSkillIndex].activeSelf == false)
			{
				Weapon_NonHoming weaponNonHoming = (listWeaponEffect[iCurrentCreateSkillIndex] as Weapon_NonHoming);

				
				// Each shot gets a random size factor between fMinimumRateRandomSize and 1.
				weaponNonHoming.SetWeaponPos( TargetChar[ iCurrentCreateSkillIndex],
												vecTargetPos,
												attack,
												WeaponSpeed,
												0, // 예약된 요청입니다. 히트박스 관련입니다.
												Random.Range(Base_Info.fMinimumRateRandomSize, 1f),
												this,
												true,
												iIFHit_DamageValue,
												_DamageCalculateFromCastChar_,
												_ReActionFromAttacker_,
												_iReActionFromAttackerSkillPID_); 

				CheckSortOrderSkillOn( weaponNonHoming.gameObject, new deleCallBackFunction( weaponNonHoming.deleNeedDefaultSortOrder));

				weaponNonHoming.InitWeapon( Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, iCurrentCreateSkillIndex, bNeedSkillChangeLayer, true);
				weaponNonHoming.SetbNonHoming( true);
				weaponNonHoming.SetSubTarget();

				// The start position comes from the remote effect point for this index, and the
				// rotation is copied from the caster.
				weaponNonHoming.SetWeaponInitPos( GetRemoteEffectPos( iCurrentCreateSkillIndex), this, vecAttachPoint);
				listWeaponEffect[ iCurrentCreateSkillIndex].transform.rotation = CastChar.transform.rotation;
			}
		}
	}
}
