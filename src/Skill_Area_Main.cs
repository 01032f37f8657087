/*
 * Builds a pool of Weapon_Area effects for an area skill and releases them one per physics tick
 * once a cast begins. SetData fills listWeaponEffect with iAttackEffect_Count instances, plus a
 * left and a right variant kept aside when the skill is directional. OnSkill works out the
 * facing-based target position, lets TargetCheck fix iRealTargetCount and may put the facing
 * variant in slot 0. FixedUpdate then activates, aims and places the effect at
 * iCurrentCreateSkillIndex, advancing it until the stop count; TargetCheck and IsEffectMaxCount
 * are the hooks subclasses override.
 */
using UnityEngine;


public class Skill_Area_Main : Skill_Base
{
	/// <summary>
	/// A value set here only survives when the caster is missing at OnSkill, since InitTargetPos
	/// otherwise overwrites targetPos; type 1 placement reads it.
	/// </summary>
	public Vector3 _TargetPos_ {
		get { return targetPos; }
		set { targetPos = value; }
	}

    /// <summary>
    /// Number of effects a cast releases before FixedUpdate clears bStartSkillBase; TargetCheck
    /// sets it.
    /// </summary>
    protected int iRealTargetCount;
    protected Weapon_Area ParticleLeftEffect;
    protected Weapon_Area ParticleRightEffect;
    /// <summary>
    /// Pool size from SetData; the multi-use branch never indexes at or past it.
    /// </summary>
    protected int iMultiEffectCount;
    protected bool bTargetAll;

    protected Vector3 targetPos = Vector3.zero;

    /// <summary>
    /// Caster facing as +1 or -1, set by InitTargetPos and used to mirror x offsets.
    /// </summary>
    float dir = -1;

    public override void OnDestroy()
    {
        listWeaponEffect.Clear();
        base.OnDestroy();
    }

    public void SetTargetAll()
    {
        bTargetAll = true;
    }

	protected void InitTargetPos()
	{
		if( CastChar.GetChar() == null )
			return;

		// Anchor from EffectManager plus vSkillEffectPos with x mirrored: anchor (10,0), offset
		// (2,1), facing left gives (8,1).
		targetPos = EffectManager.CalculatePos( CastChar.GetChar(), Base_Info.eSkillEffectPos );

		// A zero x direction counts as facing left.
		if (CastChar.GetChar().vDirection.x > 0) {
			dir = 1;
		} else {
			dir = -1;
		}

		fSkillFlip = dir;

		targetPos.x += Base_Info.vSkillEffectPos.x * dir;
		//FX 조정
		targetPos.y += Base_Info.vSkillEffectPos.y;
	}
    /// <summary>
    /// Clears the list first, so each call replaces the pool rather than appending. The two
    /// direction variants live outside the list so CheckParticleEffect can drop either into slot 0.
    /// </summary>
    public override void SetData(bool bNeedDestroy = false)
    {
        listWeaponEffect.Clear();
        iMultiEffectCount = Base_Info.iAttackEffect_Count;
        Weapon_Area tempWeaponArea = null;
        for (int i = 0; i < iMultiEffectCount; i++)
        {
            tempWeaponArea = SetAreaData(SkillEffect, bNeedDestroy);
            listWeaponEffect.Add(tempWeaponArea);
        }
        if (Base_Info.bAreaDirectionSkill)
        {
            GameObject effect = Base_Info.LoadSkillEffectForLeftDir();
            ParticleLeftEffect = SetAreaData(effect, bNeedDestroy);
            ParticleRightEffect = SetAreaData(SkillEffect, bNeedDestroy);
        }
        SetData_CastEffect(bNeedDestroy);
        SetData_HitEffect(bNeedDestroy);
    }

    /// <summary>
    /// Reaches only entries now in listWeaponEffect, which holds a direction variant only after
    /// CheckParticleEffect has placed it in slot 0.
    /// </summary>
    public override void SetData_SkillObjectMyChar(Char MyChar)
    {

        Weapon_Area tempWeaponArea = null;
        for (int i = 0; i < listWeaponEffect.Count; i++ )
        {
            tempWeaponArea = listWeaponEffect[i] as Weapon_Area;
            tempWeaponArea.SetMyCharRealMyChar(MyChar);
        }
    }

    /// <summary>
    /// Makes one pooled effect: a copy of the prefab, or an empty GameObject named from
    /// strSkillEffect plus the skill number when there is none. It is parented and deactivated
    /// before setup, so it stays hidden until FixedUpdate turns it on.
    /// </summary>
    protected Weapon_Area SetAreaData(GameObject skillEffect, bool bNeedDestroy)
    {
        GameObject tempSkillEffect = null;
        if ( skillEffect == null )
        {
            tempSkillEffect = new GameObject(Base_Info.strSkillEffect+nSkillNum.ToString());
        }
        else
        {
            tempSkillEffect = (GameObject)GameObject.Instantiate(skillEffect);
        }
        MonoSingleton<SkillManager>.instance.SetParent( tempSkillEffect );
        MonoSingleton<SkillManager>.instance.Set_EffectActive(tempSkillEffect, false, /*isObj : */true);
        Weapon_Area tempeArea = tempSkillEffect.GetComponent<Weapon_Area>();
        // The 3D destroy check is attached only when Weapon_Area had to be added, not when the
        // prefab already carried one.
        if (tempeArea == null)
        {
            tempeArea = tempSkillEffect.AddComponent<Weapon_Area>();
            CheckAddEffect3DDestroy_Static(ref tempSkillEffect, Base_Info.fSkillEffect3D_DestoryTime);
        }
        tempeArea.SetData(iSkillLevel, iLearnSkillLevel, CastChar, HitEffect, Base_Info.eHitEffectPos, nSkillNum, Base_Info.eDamageColor, Base_Info);
        tempeArea.SetData_Sub(bNeedDestroy);

        // Read after SetData and SetData_Sub, so any scale they apply is included.
        tempeArea.originEffectScale = tempSkillEffect.transform.localScale;

        return tempeArea;
    }

    /// <summary>
    /// InitTargetPos must run before the prefab shift because it sets dir, and TargetCheck sets the
    /// stop count before FixedUpdate releases anything; CheckParticleEffect runs last so slot 0
    /// matches this cast's facing.
    /// </summary>
    public override void OnSkill(GameObject skillCastChar)
    {
        base.OnSkill(skillCastChar);
		InitTargetPos();
		if(SkillEffect != null ) {
			Vector3 prefabPos = SkillEffect.transform.position;
			// Shifts the SkillEffect object itself by vecCenterPos, mirroring only x by dir.
			prefabPos.x += Area_Info.vecCenterPos.x * dir;
			prefabPos.y += Area_Info.vecCenterPos.y;
			SkillEffect.transform.position = prefabPos;
		}
        OnCreateSkill();
        TargetCheck();
        CheckParticleEffect();
    }

    protected void CheckParticleEffect()
    {
        if (Base_Info.bAreaDirectionSkill)
        {
            if (CastChar.GetChar() == null)
                return;
            // A flip of -1 puts the left instance in slot 0; any other value puts the right one
            // there, replacing what the pool held.
            if (CastChar.GetChar().GetFlipDirection() == -1)
            {
                listWeaponEffect[0] = ParticleLeftEffect;
            }
            else
            {
                listWeaponEffect[0] = ParticleRightEffect;
            }
        }
    }
    /// <summary>
    /// Base rule: release the configured iAttackEffect_Count whatever number of targets was found.
    /// </summary>
    protected virtual void TargetCheck()
    {
        iRealTargetCount = Base_Info.iAttackEffect_Count;
    }
    /// <summary>
    /// Stop test for the single-use branch of FixedUpdate.
    /// </summary>
    protected virtual bool IsEffectMaxCount()
    {
        return (iCurrentCreateSkillIndex >= iRealTargetCount);
    }
    protected override void FixedUpdate()
    {
        SkillBaseDisableCheck();
        if (!bCreateSkillPermission())
        {
            return;
        }
        if (Base_Info == null)
        {
            return;
        }

        // Scans forward past entries still active from earlier, so a playing effect is not
        // restarted: with slots 0 and 1 active and the index at 0, it settles on 2. It returns
        // without releasing on running off the pool or meeting a null slot.
        if (Base_Info.bMultiUseSkillObject )
        {
            while (true)
            {
                if (iCurrentCreateSkillIndex >= iMultiEffectCount || iCurrentCreateSkillIndex < 0)
                {
                    return;
                }
                if (listWeaponEffect[iCurrentCreateSkillIndex] == null)
                    return;

                   if (listWeaponEffect[iCurrentCreateSkillIndex].activeSelf)
                {
                    iCurrentCreateSkillIndex++;
                }
                else
                    break;
            }

            Weapon_Area tempWeaponArea = listWeaponEffect[iCurrentCreateSkillIndex] as Weapon_Area;
            // The effect is turned on only after this check, so with no targets it stays
            // inactive.
            if (TargetChar == null || TargetChar.Length == 0)
            {
                return;
            }
            MonoSingleton<SkillManager>.instance.Set_EffectActive(listWeaponEffect[iCurrentCreateSkillIndex].cachingGO, true);
            listWeaponCreated.Add(tempWeaponArea);
            tempWeaponArea.SetWeaponPos(null, CastChar, TargetChar, Base_Info.fRemoteSpeed, Base_Info, this.Area_Info, this, iIFHit_DamageValue, _DamageCalculateFromCastChar_, _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_);

            // Effects past the target list get no target: with three effects and two targets, the
            // third gets null.
            if (iCurrentCreateSkillIndex >= 0 && iCurrentCreateSkillIndex < TargetChar.Length)
            {
                tempWeaponArea.Target = TargetChar[iCurrentCreateSkillIndex];
            }   
            else
            {
                tempWeaponArea.Target = null;
            }
            // Weapon(순간형 Skill)은 temporarySortOrder 를 제어하는 전용 procedure 가 존재
            CheckSortOrderSkillOn(tempWeaponArea.cachingGO, tempWeaponArea.deleNeedDefaultSortOrder);
            tempWeaponArea.InitWeapon(Base_Info, Weapon.eWEAPON_EFFECT_KIND.Skill, Base_Info.strSkillEffect, iCurrentCreateSkillIndex, bNeedSkillChangeLayer, true);
            tempWeaponArea.SetWeaponInitPos(Vector3.zero, this, vecAttachPoint);
            tempWeaponArea.TargetCharIndex_FollowTargetOnly = iCurrentCreateSkillIndex;

            // Type 0 places by area rules, type 1 pins the effect to goStraightWeapon plus
            // vSkillEffectPos, and other values keep the position SetWeaponInitPos gave.
            switch (Base_Info.iStraightSkillTossType)
            {
                case 0:
                    {
                        SetAreaPosition(listWeaponEffect[iCurrentCreateSkillIndex], tempWeaponArea);
                        break;
                    }
                case 1:
                    {
                        // 부모의 position 을 따라가야 합니다. attachPoint 를 사용하면 AnimationFollowPivotPoint 설정을 무시하기 때문에 명시적으로 따라가주어야 합니다.
                        if (goStraightWeapon != null)
                        {
                            listWeaponEffect[iCurrentCreateSkillIndex].cachingTR.position = goStraightWeapon.cachingTR.position + (Vector3)Base_Info.vSkillEffectPos;
                            tempWeaponArea._fCasterFlip_ = goStraightWeapon._fCasterFlip_;
                        }
                        break;
                    }
            }

            iCurrentCreateSkillIndex++;
            // Resets the creation countdown after each release.
            fCurrentCreateSkillTime = fSkillCreateDelayTime;

			// Once-object skills stop after one release per cast; others stop when the index
			// reaches iRealTargetCount.
			if(Base_Info.bMultiUseOnceObject )
			{
				bStartSkillBase = false;
			}
			else
			{
				if ( iCurrentCreateSkillIndex >= iRealTargetCount )
				{
					bStartSkillBase = false;
				}
			}
        }
        else
        {
            // No scan for active entries and no per-effect target here; IsEffectMaxCount is the
            // only bound on the index, so the stop count must not exceed the pool size.
            if (IsEffectMaxCount())
            {
                return;
            }
            Weapon_Area tempWeaponArea = listWeaponEffect[iCurrentCreateSkillIndex] as Weapon_Area;
            if (TargetChar == null || TargetChar.Length == 0)
            {
                return;
            }
            MonoSingleton<SkillManager>.instance.Set_EffectActive(listWeaponEffect[iCurrentCreateSkillIndex].cachingGO, true);
            tempWeaponArea.SetWeaponPos(null, CastChar, TargetChar, Base_Info.fRemoteSpeed, Base_Info, this.Area_Info, this, iIFHit_DamageValue, _DamageCalculateFromCastChar_, _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_);
            // Weapon(순간형 Skill)은 temporarySortOrder 를 제어하는 전용 procedure 가 존재
            CheckSortOrderSkillOn(tempWeaponArea.gameObject, tempWeaponArea.deleNeedDefaultSortOrder);
            tempWeaponArea.InitWeapon(Base_Info, Weapon.eWEAPON_EFFECT_KIND.Skill, Base_Info.strSkillEffect, iCurrentCreateSkillIndex, bNeedSkillChangeLayer, true);
            tempWeaponArea.SetWeaponInitPos(Vector3.zero, this, vecAttachPoint);

            switch (Base_Info.iStraightSkillTossType)
            {
                case 0:
                    {
                        SetAreaPosition(listWeaponEffect[iCurrentCreateSkillIndex], tempWeaponArea);
                        break;
                    }
                case 1:
                    {
                        // 부모의 position 을 따라가야 합니다. attachPoint 를 사용하면 AnimationFollowPivotPoint 설정을 무시하기 때문에 명시적으로 따라가주어야 합니다.
                        if (goStraightWeapon != null)
                        {
                            listWeaponEffect[iCurrentCreateSkillIndex].cachingTR.position = goStraightWeapon.cachingTR.position + (Vector3)Base_Info.vSkillEffectPos;
                            tempWeaponArea._fCasterFlip_ = goStraightWeapon._fCasterFlip_;
                        }
                        break;
                    }
            }

            iCurrentCreateSkillIndex++;
            fCurrentCreateSkillTime = fSkillCreateDelayTime;
            if (iCurrentCreateSkillIndex >= iRealTargetCount)
            {
                bStartSkillBase = false;
            }
        }
    }
    /// <summary>
    /// Absolute placement wins: when the stored absolute skill ID matches this skill, its stored
    /// position is used and SetAbsoluteSkill_Magic is then called with zeros.
    /// </summary>
    protected void SetAreaPosition(SkillObject currSkillObj, Weapon_Area currentWeaponArea)
    {
        if ( iAbsoluteSkillPID == nSkillNum )
        {
            currSkillObj.cachingTR.position = vecAbsoluteSkillPos;
            Skill_Base.SetAbsoluteSkill_Magic(0, 0, Vector3.zero);
        }
        else
        {
            if (Area_Info != null)
            {
                switch (Area_Info.iAreaStartPosition_Type)
                {
                    case 0:
                        {
                            // Position comes from EffectManager relative to the target at the
                            // current index; with no target and a CUSTOM_ENEMY anchor, the effect
                            // is deactivated.
                            Char targetChar = GetTargetCharObject(iCurrentCreateSkillIndex);
                            currSkillObj.cachingTR.position = EffectManager.GetEffectPos(ref SkillEffectPos,
                                                                                          Base_Info.eSkillEffectPos,
                                                                                          Base_Info.vSkillEffectPos,
                                                                                          CastChar as Char,
                                                                                          targetChar,
                                                                                          CastChar.transform.position);
                            if (GetTargetCharObject(iCurrentCreateSkillIndex) == null)
                            {
                                if (Base_Info.eSkillEffectPos == EffectManager.ORDERTYPE.CUSTOM_ENEMY)
                                {
                                    currentWeaponArea.InActiveWeapon();
                                }
                            }

                            break;
                        }
                    case 1:
                        {
                            // Type 1 offsets from targetPos; only x is mirrored by the caster
                            // flip.
                            Vector3 temp = Vector3.zero;
                            // Example: targetPos (5,0), flip -1, vecTargetPos (2,3) gives (3,3); z
                            // stays 0 because temp starts at zero.
                            temp.x = targetPos.x + currentWeaponArea._fCasterFlip_ * Area_Info.vecTargetPos.x;
                            temp.y = targetPos.y + Area_Info.vecTargetPos.y;
                            currSkillObj.cachingTR.position = temp;
                            break;
                        }
                }
            }
        }
    }

    /// <summary>
    /// Depth-first: checks this transform, then each child subtree in order, returning the first
    /// Animator found or null.
    /// </summary>
    protected Animator SearchAnimator(Transform trans)
    {
        Animator tempAni = trans.GetComponent<Animator>();
        if (tempAni == null)
        {
            for (int i = 0; i < trans.childCount; i++)
            {
                tempAni = SearchAnimator(trans.GetChild(i));
                if (tempAni != null)
                {
                    break;
                }
            }
        }
        return tempAni;
    }
}
