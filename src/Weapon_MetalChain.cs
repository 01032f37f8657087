using System;
using UnityEngine;

/// <summary>
/// Chain weapon: a line extends from the caster to the target, then on contact either pulls the
/// target (style 0) or the caster (style 1) about 100 units along the caster-target line and deals
/// damage at the end.
/// </summary>
public class Weapon_MetalChain : Weapon {
	//변수 설정
	//==============================================================================================================
	private LineRenderer			lineRenderer;					//메탈체인 라인
	private Material				mater;							//라인의 메터리얼

	private	Vector3					vecTargetChain		= Vector3.zero;		//체인의 위치
	private Vector3					vecFinalPosition	= Vector3.zero;		//체인이 도달해야할 위치
	private Vector3					vecTargetRealPosition	= Vector3.zero;	//타켓의 실제 위치
	private Vector3					vecTargetLocalPosition	= Vector3.zero;	//타켓의 상대 위치
	private bool					bWeaponDamageEffect		= false;		//데미지 처리를 하는동안
	//==============================================================================================================

	//=====================================================================
	// 데이터 설정 : public void SetData ( , , , , , , )
	//=====================================================================
	public void SetData (	Char_Skill_Object mychar	, GameObject hitEffect,
	                        EffectManager.ORDERTYPE		hitpos,
							int							skillnum,
	                        CharColors.DAMAGE_COLOR		dmgColor,
							Info_Skill.Master_Skill		base_info,
	                        LineRenderer	line	)
	{
		// iSkillLevel and iLearnSkillLevel are passed from this weapon's current fields, not from
		// parameters.
		base.SetData( iSkillLevel, iLearnSkillLevel, mychar, hitEffect, hitpos, skillnum, dmgColor, base_info );

		lineRenderer	= line;
		mater			= this.gameObject.GetComponent<Renderer>().material;
	}

	//=====================================================================
	// 조준점 설정 : public override void SetWeaponPos ( , , , , , , , , , , , )
	//=====================================================================
	public override void SetWeaponPos (Char target, Vector3 targetpos, int damage, float fSpd, int homingUp_, float fRateSize, Skill_Base skillBase_,
									  bool bUpdateTransform = true, int ifHitSkillDamage_ = 0, Char DamageCalculateFromCastChar_ = null, Char reActionFromAttacker_ = null, int reActionFromAttacker_SkillPID_ = 0)
	{
		// The chain tip starts at the caster and both line ends collapse there, so a reused weapon
		// does not draw its previous chain.
		vecTargetChain = MyChar.cachingTR.position;

		mater.mainTextureScale = Vector2.one;
		lineRenderer.SetPosition(0, MyChar.cachingTR.position);		//라인렌더러 하나는 시전자 고정
		lineRenderer.SetPosition(1, MyChar.cachingTR.position);
		TargetPos = EffectManager.CalculatePos(target, eHitPos );				//타겟 지점 갱신
		bWeaponDamageEffect = false;

		base.SetWeaponPos( target, targetpos, damage, fSpd, homingUp_, fRateSize, skillBase_, bUpdateTransform, ifHitSkillDamage_, DamageCalculateFromCastChar_, reActionFromAttacker_, reActionFromAttacker_SkillPID_ );
	}

	//=====================================================================
	// 유니티 초기화 : protected override void FixedUpdate ()
	//=====================================================================
	protected override void FixedUpdate ()
	{
        if(bSkillPause)
            return;
		if ( MyChar == null ) return;

		SkillChargeCheck();

		// Charge check runs even after damage has ended; only the pull loop stops.
		if ( bDamageEnd ) return;
		if ( bWeaponDamageEffect && skillBase != null )
		{
			switch ( skillBase.Base_Info.iMetalChain_Style )
			{
				case 0:	WeaponMetalChainLoop();  			break;
				case 1:	WeaponMetalChainLoop_GoTarget(); 	break;
			}
		}
		CheckTargetDead_InActiveWeapon();
	}

	//=====================================================================
	// 유니티 초기화 : protected override void Update ()
	//=====================================================================
	protected override void Update ()
	{
        if(bSkillPause)
            return;
		if ( bDamageEnd ) return;

		//데미지를 주고 라인 연출을 하기 전까지 [즉 명중하기 전까지]
		if ( !bWeaponDamageEffect )
		{
			// With the target gone, the tip still travels to the last known point and the weapon
			// then removes itself from the caster's list without dealing damage.
			if ( MyChar == null || Target == null )
			{
				vecTargetChain = Vector3.MoveTowards( vecTargetChain, TargetPos, Speed * TimeUtil.deltaTime );
				if ( vecTargetChain == TargetPos )
				{
					Char tempChar = MyChar as Char;
					if ( tempChar != null )	tempChar.DelUseSkillWeaponList(this);
					SetInActiveWeapon(false); //스킬 끝났다런 신호를 보낸다
				}
			}
			else
			{
				UpdateTargetPos_MetalChain();
				UpdateAngle_MetalChain();

				vecTargetChain = Vector3.MoveTowards( vecTargetChain, TargetPos, Speed * TimeUtil.deltaTime );
				// The tip is moved again here after UpdateTargetPos_MetalChain has already moved
				// it, so it advances up to twice Speed per frame.
				if ( vecTargetChain == TargetPos && !bDamageEnd )
				{
					// A target already under a control lock takes damage directly without a second
					// pull.
					if ( Target.iBuffDontControlStateID > 0 )
					{
						SetWeaponDamage();
					}
					else if ( !Target.activeSelf )
					{
						//대상 오브젝트가 비활성화 된 경우에는 이펙트를 사용하지 않고 넘긴다.
						InActiveWeapon();
					}
					else
					{
						// The hit callback runs before the pull starts, and the lock is applied in
						// SetWeaponDamageEffect.
						HitDamageCallFunction(Target, iSkillLevel);
						SetWeaponDamageEffect();	//데미지를 준다
					}
				}
			}
		}
	}

	//=====================================================================
	// 타겟 위치 갱신_메탈체인 : private void UpdateTargetPos_MetalChain ()
	//=====================================================================
	private void UpdateTargetPos_MetalChain ()
	{
		TargetPos = EffectManager.CalculatePos( Target, eHitPos );
		vecTargetChain = Vector3.MoveTowards( vecTargetChain, TargetPos, Speed * TimeUtil.deltaTime );

		Vector3 dirTemp = vecTargetChain;
		dirTemp.z = base.transform.position.z;

		//라인 그림
		// 0이 시작, 1이 끝
		lineRenderer.SetPosition(0, base.transform.position);
		lineRenderer.SetPosition(1, vecTargetChain);

		//디스턴스 길이 유지하기 위해 라인렌더러 글씨 늘림
		float fDistance = Vector3.Distance( base.transform.position, vecTargetChain );
		// Texture tiling grows with length so the chain links keep their size; e.g. length 5 at
		// scale 1 gives a tiling of 4.
		float fMaterialDistance = fDistance / base.transform.localScale.x - 1;
		mater.mainTextureScale = new Vector2( fMaterialDistance, 1 );
	}

	//=====================================================================
	// 각도 갱신_메탈체인 : private void UpdateAngle_MetalChain ()
	//=====================================================================
	private void UpdateAngle_MetalChain ()
	{
		base.UpdateAngle();
	}

	//처리
	//=====================================================================
	// 데미지 이펙트 설정 : private void SetWeaponDamageEffect ()
	//=====================================================================
	private void SetWeaponDamageEffect ()
	{
		bWeaponDamageEffect = true;
		// The skill's buff number marks the target as locked; SetEndWeaponEffect ends that buff to
		// release it.
		Target.iBuffDontControlStateID = skillBase.Buff_Info.nBuffNum;	//잠금 설정

		// Unit vector from caster to target; style 0 moves the target to 100 units past the caster
		// toward it, style 1 moves the caster to 100 units beyond the target.
		Vector3 vecMagnet = Vector3.Normalize( MyChar.cachingTR.position - TargetPos ) * -1;
		vecFinalPosition = MyChar.cachingTR.position + vecMagnet * 100f;

		if ( skillBase.Base_Info.iMetalChain_Style == 1 ) {
			vecFinalPosition = Target.transform.position - vecMagnet * 100f;
		}
	}

	//=====================================================================
	// 메탈 체인 루프 : private void WeaponMetalChainLoop ()
	//=====================================================================
	private void WeaponMetalChainLoop ()
	{

		//타겟 월드 좌표
		Transform tempTrans = Target.transform;
		vecTargetRealPosition = tempTrans.position;
				
		//타겟 로컬 좌표
		vecTargetLocalPosition = EffectManager.CalculateLocalPos( Target, eHitPos );

		//가고자하는 지점을 향해서 가속
		vecTargetRealPosition = Vector3.MoveTowards( vecTargetRealPosition, vecFinalPosition, Speed * TimeUtil.deltaTime );
		// Only an active target is moved, but the line and end check still use the computed
		// position.
		if ( Target.activeSelf ) tempTrans.position = vecTargetRealPosition;

		//라인렌더를 그림
		lineRenderer.SetPosition(0, base.transform.position);
		// Line end uses the target's root plus its local hit offset so it attaches to the hit
		// point rather than the pivot.
		lineRenderer.SetPosition(1, vecTargetRealPosition + vecTargetLocalPosition);

		//디스턴스 길이 유지하기 위해 라인렌더러 글씨 늘림
		float fDistance = Vector3.Distance( base.transform.position, vecTargetRealPosition + vecTargetLocalPosition );
		float fMaterialDistance = fDistance / base.transform.localScale.x - 1;
		mater.mainTextureScale = new Vector2( fMaterialDistance, 1 );

		//종료
		if ( vecFinalPosition.bIsEqualFloat(vecTargetRealPosition, 10) )
		{
			SetEndWeaponEffect(true);
			bDamageEnd = true;
		}
	}

	//=====================================================================
	// 메탈 체인 루프_타겟으로 끌어옴 : private void WeaponMetalChainLoop_GoTarget ()
	//=====================================================================
	private void WeaponMetalChainLoop_GoTarget ()
	{
		// An inactive target ends the pull without damage, but this frame still moves the caster.
		if ( !Target.activeSelf ) {
			SetEndWeaponEffect(false);
      		bDamageEnd = true;
		}
		//타겟 지점 갱신
		TargetPos = EffectManager.CalculatePos( Target, eHitPos );
		// Style 1 moves the caster itself, not the target.
		MyChar.cachingTR.position = Vector3.MoveTowards( MyChar.cachingTR.position, vecFinalPosition, Speed * TimeUtil.deltaTime );

		Vector3 dirTemp = TargetPos;
		dirTemp.z = base.transform.position.z;

		//라인렌더를 그림
		lineRenderer.SetPosition(0, EffectManager.CalculatePos( MyChar, eHitPos ));
		lineRenderer.SetPosition(1, dirTemp);
		//디스턴스 길이 유지하기 위해 라인렌더러 글씨 늘림
		float fDistance = Vector3.Distance( MyChar.cachingTR.position, TargetPos );
		float fMaterialDistance = fDistance / base.transform.localScale.x - 1;
		mater.mainTextureScale = new Vector2( fMaterialDistance, 1 );

		//종료
		if ( vecFinalPosition.bIsEqualFloat(MyChar.cachingTR.position, 10) )
		{
			SetEndWeaponEffect(true);
			bDamageEnd = true;
		}
	}

	//데미지를 입히고 이펙트 종료
	//=====================================================================
	// 종료 이펙트 설정 : private void SetEndWeaponEffect ( bool )
	//=====================================================================
	private void SetEndWeaponEffect ( bool bDamage = true )
	{
		// The lock is released whether or not damage is dealt.
		if ( bDamage ) SetWeaponDamage();
		Target.EndBuff_BuffNum( skillBase.Buff_Info.nBuffNum ); //잠금 해제
	}

	//=====================================================================
	// 파괴됨 : protected override void OnDestroy ()
	//=====================================================================
	protected override void OnDestroy ()
	{
		lineRenderer = null;
		mater = null;

		base.OnDestroy();
    }

}
