/*
 * Fires homing projectiles from the pooled weapon effects at a random target, and picks which side
 * each shot curves toward. listRandomHoming records the side value of every MakeRemote call since
 * the last OnSkill, which clears it. MakeRemote uses those counts to keep shots from piling up on
 * one side. The distance is compared as returned, with no absolute value. Each check advances the
 * index and resets the timer even when the target is out of range.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Skill_Long_Homing : Skill_Base
{
	/// <summary>
	/// Holds +1 or -1 for each MakeRemote call, including calls where the slot was still active and
	/// nothing launched.
	/// </summary>
	private List<int> listRandomHoming = new List<int>();
	public Skill_Long_Homing () {}
	public override void OnDestroy()
	{
		if (listRandomHoming != null)
		{
			listRandomHoming.Clear();
		}

		listRandomHoming = null;

		base.OnDestroy();
	}
	
	public override void OnSkill( GameObject skillCastChar )
	{
		base.OnSkill( skillCastChar );
		
		// 스킬을 생성해도 좋다는 permission을 부여한다.
		OnCreateSkill();

		listRandomHoming.Clear();
	}
	
	protected override void TargetEffectCheck()
	{
		// 타깃 정한다.	
		TargetSetting_RealTime();

		if (TargetChar == null || TargetChar.Length <= 0 )
			return;

		if (TargetChar == null || TargetChar.Length <= 0 )
			return;
		
		// 랜덤 타겟 발사
		int targetIndex = UnityEngine.Random.Range( 0, TargetChar.Length );

		if ( TargetChar[ targetIndex ] == null )
			return;
		
		Char charObject = CastChar.GetChar();
		if (charObject == null)
			return;

		float fDistance = charObject.Calc_DamageCircle_Distance( TargetChar[ targetIndex ] );

		if ( Base_Info.nRangeMin <= fDistance && fDistance <= Base_Info.nRangeMax)
		{
			MakeRemote( targetIndex );
		}
		
		iCurrentCreateSkillIndex++;
		
		fCurrentCreateSkillTime = fSkillCreateDelayTime;
	}
	
	private void MakeRemote(int targetIndex)
	{
		Vector3 targetPos = TargetChar[ targetIndex ].cachingTR.position;
		
		// Starts at -1, which stays the side when a damaging skill's coin flip doesn't pick +1.
		int nRand = -1;

		if (!listWeaponEffect[iCurrentCreateSkillIndex].activeSelf)
		{


			// For damaging skills, once more than 70% of the pool size has gone one way, the other
			// side is forced. Example: with 10 pooled effects, 8 recorded +1 values exceed 7, so
			// nRand stays -1; otherwise a coin flip picks +1 or keeps -1.
			if(Base_Info.bDamage)
			{
				int nPositiveRand = 0;
				int nNegativeRand = 0;
				foreach(int value in listRandomHoming)
				{
					if(value == 1)
					{
						nPositiveRand ++;
					}
					else
					{
						nNegativeRand ++;
					}
				}
				
				if(nPositiveRand > (listWeaponEffect.Count * 0.7f))
				{
					nRand = -1;
				}
				else if(nNegativeRand > (listWeaponEffect.Count * 0.7f))
				{
					nRand = 1;
				}
				else if(UnityEngine.Random.Range(0, 2) == 0)
				{
					nRand = 1;
				}
			}else{
				// Non-damaging skills always curve to +1.
				nRand = 1;
			}

			Weapon effect = listWeaponEffect[iCurrentCreateSkillIndex].GetComponent<Weapon>();
			
			listWeaponCreated.Add(effect);
			
			effect.SetWeaponPos( TargetChar[ targetIndex ], 
				                targetPos, 
			                    GetSkill_AttackDamageValue( CastChar.GetChar() ), 
			                    WeaponSpeed, 
			                    nRand,  
			                    UnityEngine.Random.Range(Base_Info.fMinimumRateRandomSize, 1f),		// [신규 아바타]
			                    this,
			                    true,
			                    iIFHit_DamageValue, _DamageCalculateFromCastChar_, _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_);

			CheckSortOrderSkillOn( effect.gameObject , effect.deleNeedDefaultSortOrder );

			effect.InitWeapon( Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, 
				iCurrentCreateSkillIndex, bNeedSkillChangeLayer );

			effect.SetWeaponInitPos( GetRemoteEffectPos(targetIndex), this, vecAttachPoint );

			listWeaponEffect[iCurrentCreateSkillIndex].transform.rotation = CastChar.transform.rotation;
		}
		
		// Recorded even when the slot was busy, so skipped shots still count toward the balance.
		listRandomHoming.Add(nRand);
	}
}
