/*
 * Fires chain effects that draw a LineRenderer toward a random in-range target. SetData clears and
 * rebuilds listWeaponEffect with one Weapon_MetalChain per attack effect, each holding that
 * effect's LineRenderer. SetData_SkillObjectMyChar later hands a character to every chain. After
 * OnSkill grants creation, each TargetEffectCheck picks a target and, if it is in range,
 * MakeRemote works out the start point from the remote-effect position settings and launches the
 * current slot.
 */
using UnityEngine;

public class Skill_Long_MetalChain : Skill_Base
{
	public Skill_Long_MetalChain () {}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
	}
	
	public override void SetData(bool bNeedDestroy = false)
	{
		// Cleared first so that calling SetData again replaces the pool instead of appending to
		// it.
		listWeaponEffect.Clear();
		
		// The prefab is loaded only when the remote index is positive; with 0 or less,
		// RemoteEffect keeps whatever it held.
		if (RemoteEffect == null && Base_Info.iRemoteIndex > 0)
			RemoteEffect = MonoSingleton<WeaponManager>.instance.LoadRemoteEffect(Base_Info.iRemoteIndex);

		for (int effectIdx = 0; effectIdx < Base_Info.iAttackEffect_Count; effectIdx ++)
		{
			GameObject effect = InstantiateRemoteEffect();

			if (effect == null)
			{
				Debug.LogWarningFormat("Skill_Long_MetalChain.SetData() : SkillPID({0}) RemoteEffect is NULL!!", Base_Info.iPID);
				break;
			}
			
			MonoSingleton<SkillManager>.instance.SetParent( effect );

			// A new component and the destroy helper are always added here, instead of reusing a
			// component already on the prefab.
			Weapon_MetalChain weaponNonHoming  = effect.AddComponent<Weapon_MetalChain>();
			CheckAddEffect3DDestroy_Static( ref effect, Base_Info.fRemoteEffect3D_DestoryTime );
			// Passed to the chain as found, so a prefab with no LineRenderer hands over null.
			LineRenderer line = effect.GetComponent<LineRenderer>();

			weaponNonHoming.SetData(CastChar, HitEffect, Base_Info.eHitEffectPos, nSkillNum, Base_Info.eDamageColor,
								Base_Info, line);
			weaponNonHoming.SetData_Sub(bNeedDestroy);
			
			if (effect != null )
			{
				Vector3 scale = effect.transform.localScale;
				scale.x *= -1;
				effect.transform.localScale  = scale;
			}
			
			// Any non-zero factor applies here, so a negative value such as -1 also flips every
			// axis.
			if(Base_Info.fRemoteEffectScale != 0)
				effect.transform.localScale *= Base_Info.fRemoteEffectScale;

			listWeaponEffect.Add( weaponNonHoming );

			weaponNonHoming.originEffectScale = effect.transform.localScale;
		}
		
		WeaponSpeed = Base_Info.fRemoteSpeed;
		
		SetData_CastEffect( bNeedDestroy );
		SetData_HitEffect( bNeedDestroy );
	}
	
	public override void SetData_SkillObjectMyChar( Char MyChar )
	{
		Weapon_MetalChain weapon = null;
		for (int i = 0; i < listWeaponEffect.Count; i++) 
		{
			// The cast assumes every pooled entry was built by SetData as a Weapon_MetalChain.
			weapon = listWeaponEffect[i] as Weapon_MetalChain;
			weapon.SetMyCharRealMyChar( MyChar );
		}
	}
	
	public override void OnSkill( GameObject skillCastChar )
	{
		base.OnSkill( skillCastChar );
		
		// 스킬을 생성해도 좋다는 permission을 부여한다.
		OnCreateSkill();
	}
	
	protected override void TargetEffectCheck()
	{
		// 타깃 정한다.
		TargetSetting_RealTime();
		
		if (TargetChar == null || TargetChar.Length <= 0 )
			return;
		
		if (TargetChar == null)
			return;
		
		int targetIndex = UnityEngine.Random.Range( 0, TargetChar.Length );

		if ( TargetChar[ targetIndex ] == null )
			return;

		Char charObject = CastChar.GetChar();
		if (charObject == null)
			return;

		float fDistance = charObject.Calc_DamageCircle_Distance( TargetChar[ targetIndex ] );
		
		if ( Base_Info.nRangeMin <= fDistance && fDistance <= Base_Info.nRangeMax)
		{
			// An empty pool, for example after instantiation failed, logs an error and returns
			// before the index and timer advance.
			if (listWeaponEffect.Count <= 0)
			{
				Debug.LogError("Skill_Long : WeaponEffect is null! Check Please");
				return;
			}
			
			MakeRemote( targetIndex );
		}
		
		iCurrentCreateSkillIndex++;
		
		fCurrentCreateSkillTime = fSkillCreateDelayTime;
	}
	
	protected virtual void MakeRemote( int idx )
	{
		int targetIndex = idx;

		// Resolves the chosen target as a Char so the start position can be worked out against it.
		Char targetObjectY = GetTargetCharObject( targetIndex );

		// Writes the start point into RemoteEffectPos from the configured position kind and
		// offset, using the caster and target. That stored value is used below instead of
		// GetRemoteEffectPos.
		EffectManager.GetEffectPos(ref RemoteEffectPos, Base_Info.eRemoteEffectPos, Base_Info.vRemoteEffectPos, CastChar as Char, targetObjectY, CastChar.cachingTR.position );
		
		Vector3 targetPos = TargetChar[ targetIndex ].cachingTR.position;
		
		if (!listWeaponEffect[iCurrentCreateSkillIndex].activeSelf)
		{
			Weapon_MetalChain effect = listWeaponEffect[iCurrentCreateSkillIndex] as Weapon_MetalChain ;

			listWeaponCreated.Add(effect);
			
			int iDamageCalculate 	= 	GetSkill_AttackDamageValue( CastChar.GetChar() );
			
			effect.SetWeaponPos( TargetChar[ targetIndex ], 
			                    targetPos, iDamageCalculate, 
								WeaponSpeed,
								0, //플레이어 주체라면 좌우 타격방향을 구분하지 않고 한방향만 날라가도록 한다
								UnityEngine.Random.Range(Base_Info.fMinimumRateRandomSize, 1f),		// [신규 아바타]
								this,
								true,
								iIFHit_DamageValue, _DamageCalculateFromCastChar_, _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_);

			CheckSortOrderSkillOn( effect.gameObject , effect.deleNeedDefaultSortOrder );

			effect.InitWeapon( Base_Info ,Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, 
				iCurrentCreateSkillIndex,
				bNeedSkillChangeLayer );

			// Uses the RemoteEffectPos computed at the start of this method.
			effect.SetWeaponInitPos( RemoteEffectPos, this, vecAttachPoint );

			// Copied after placement so the chain takes the caster's current rotation.
			listWeaponEffect[iCurrentCreateSkillIndex].transform.rotation = CastChar.transform.rotation;
		}
	}
}
