/*
 * Runs a chain attack that hops from the caster to one target after another, each hop carried by a
 * pooled Weapon built from the remote effect. SetData builds the pool, OnSkill orders targets by
 * repeated nearest-neighbour search, and TargetEffectCheck calls MakeRemote to fire the first hop
 * and start a countdown. Each later hop is launched from deleWeaponEffectDamaged, handed to the
 * Weapon as its damage callback, and EffectChainEnd deactivates the pool when time runs out.
 * AddComponentType picks the subclass that changes how hops advance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Skill_Chain : Skill_Base {
    /// <summary>
    /// Targets in hop order; also the exclusion set for the nearest-neighbour search.
    /// </summary>
    protected List<Char> listAttackedDamageChar = new List<Char>();
    protected int iTotalDamage;
    /// <summary>
    /// Index of the next hop and, with startCastChar, the character it starts from; both advance
    /// together after each launch.
    /// </summary>
    protected int iWeaponEffectIndex;
    protected int iMaxTargetCount;
    protected Char startCastChar;

    public override void OnDestroy()
    {
        listAttackedDamageChar.Clear();
        listAttackedDamageChar = null;
        base.OnDestroy();
    }

    /// <summary>
    /// Index 1 maps to Spread, 2 to Move and 3 to MoveCount; any other value falls back to Spread.
    /// </summary>
    public static Skill_Chain AddComponentType(GameObject goSkill, int chain_Index)
    {
        Skill_Chain tempe = null;
        switch (chain_Index)
        {
            case 1:
                tempe = goSkill.AddComponent<Skill_Chain_Spread>() as Skill_Chain;
                break;
            case 2:
                tempe = goSkill.AddComponent<Skill_Chain_Move>() as Skill_Chain;
                break;
            case 3:
                tempe = goSkill.AddComponent<Skill_Chain_MoveCount>() as Skill_Chain;
                break;
            default:
                tempe = goSkill.AddComponent<Skill_Chain_Spread>() as Skill_Chain;
                break;
        }
        return tempe;
    }

    public override void SetData( bool bNeedDestroy = false )
    {
		// The remote prefab is loaded only once and reused on later SetData calls.
		if (RemoteEffect == null) {
			RemoteEffect = MonoSingleton<WeaponManager>.instance.LoadRemoteEffect( Base_Info.iRemoteIndex );
		}

        for (int i = 0; i < Base_Info.iAttackEffect_Count; i++)
        {
			GameObject goRemoteEffect = InstantiateRemoteEffect();
            // A missing effect stops the loop, so the pool can hold fewer than iAttackEffect_Count
            // weapons.
            if (goRemoteEffect == null)
            {
                Debug.LogWarningFormat("Skill_Chain.SetData() : SkillPID({0}) RemoteEffect is NULL!!", Base_Info.iPID);
                break;
            }
			MonoSingleton<SkillManager>.instance.SetParent(goRemoteEffect);
            Weapon weapon = goRemoteEffect.GetComponent<Weapon>();
            if (weapon == null)
            {
                weapon = goRemoteEffect.AddComponent<Weapon>();
				CheckAddEffect3DDestroy_Static(ref goRemoteEffect, Base_Info.fRemoteEffect3D_DestoryTime);
            }
			weapon.SetData( iSkillLevel, iLearnSkillLevel, CastChar, HitEffect, Base_Info.eHitEffectPos, nSkillNum, Base_Info.eDamageColor, Base_Info );
            weapon.SetData_Sub(bNeedDestroy);

            // Mirrors x before scaling: unit scale with fRemoteEffectScale 2 ends as (-2,2,2),
            // while a scale of zero or less leaves (-1,1,1).
            Vector3 vTemp = goRemoteEffect.transform.localScale;
            vTemp.x *= -1;
            goRemoteEffect.transform.localScale = vTemp;

            if (Base_Info.fRemoteEffectScale > 0)
            {
                goRemoteEffect.transform.localScale *= Base_Info.fRemoteEffectScale;
            }

            listWeaponEffect.Add(weapon);
            weapon.originEffectScale = goRemoteEffect.transform.localScale;

        }
        WeaponSpeed = Base_Info.fRemoteSpeed;
        listAttackedDamageChar.Clear();

        SetData_CastEffect(bNeedDestroy);
        SetData_HitEffect(bNeedDestroy);
    }

    public override void OnSkill(GameObject skillCastChar)
    {
        base.OnSkill(skillCastChar);
        OnCreateSkill();
        SetTargetCharList();
    }
    /// <summary>
    /// Greedy order: each step takes the closest unused target to the previous pick, starting from
    /// the caster, so targets at x 5, 2 and 9 from a caster at 0 come out as 2, 5, 9. The list is
    /// not cleared here, so earlier entries stay excluded.
    /// </summary>
    protected void SetTargetCharList()
    {
		Char tempChar = CastChar.GetChar();
        if (TargetChar == null || TargetChar.Length <= 0)
        {
            return;
        }
        for (int i = 0; i < TargetChar.Length; i++)
        {
            Char nearChar = GetNearCharacter(tempChar);
            if (nearChar != null)
            {
                listAttackedDamageChar.Add(nearChar);
                tempChar = listAttackedDamageChar[listAttackedDamageChar.Count-1];
            }
        }
    }

    /// <summary>
    /// Skips null and already chained targets; the strict comparison keeps the earlier index on a
    /// tie, and null comes back when none remain.
    /// </summary>
    private Char GetNearCharacter(Char srcChar)
    {
        float length = float.MaxValue;
        Char targetChar = null;
        for (int i = 0; i < TargetChar.Length; i++)
        {
            if (TargetChar[i] == null)
            {
                continue;
            }
            if (listAttackedDamageChar.Contains(TargetChar[i]))
            {
                continue;
            }
            float tempLength = Vector3.Distance(srcChar.cachingTR.position, TargetChar[i].cachingTR.position);
            if (tempLength < length)
            {
                targetChar = TargetChar[i];
                length = tempLength;
            }
        }

        return targetChar;
    }


    /// <summary>
    /// Hop count is the smaller of chained targets and pooled weapons, so five targets and three
    /// weapons give three hops. The first hop is fired directly with bStartWeapon set, then the
    /// countdown starts.
    /// </summary>
    protected virtual void MakeRemote()
    {
        if (listAttackedDamageChar.Count <= 0)
        {
            return;
        }
        iTotalDamage = GetSkill_AttackDamageValue(CastChar.GetChar());
        iMaxTargetCount = listAttackedDamageChar.Count;
        if (listWeaponEffect.Count < iMaxTargetCount)
        {
            iMaxTargetCount = listWeaponEffect.Count;
        }

        startCastChar = CastChar as Char;
        iWeaponEffectIndex = 0;

        deleWeaponEffectDamaged(null, null, true);

        StartCoroutine("EffectChainEndCheck", Chain_Info.fTotalTime);
    }

    /// <summary>
    /// Launches the weapon at iWeaponEffectIndex from startCastChar toward the next chained target
    /// and passes itself as that weapon's callback, so each hit drives the next hop.
    /// </summary>
    protected virtual void deleWeaponEffectDamaged( GameObject weaponGO, GameObject castChar, bool bStartWeapon = false)
    {
        // Clears the chained list once every hop has been launched.
        if (iMaxTargetCount <= iWeaponEffectIndex)
        {
            listAttackedDamageChar.Clear();
            return;
        }
        // A weapon still active is not reused; the call does nothing until it has gone inactive.
        if (listWeaponEffect[iWeaponEffectIndex] != null && !listWeaponEffect[iWeaponEffectIndex].activeSelf)
        {
            float dis = Vector3.Distance(startCastChar.cachingTR.position, listAttackedDamageChar[iWeaponEffectIndex].cachingTR.position);
            // A hop outside nRangeMin to nRangeMax is not fired and the index does not advance.
            if (dis < Base_Info.nRangeMin || dis > Base_Info.nRangeMax)
            {
                return;
            }
            EffectTargetPosSetting(startCastChar, listAttackedDamageChar[iWeaponEffectIndex]);
            Weapon weaponEffect = listWeaponEffect[iWeaponEffectIndex] as Weapon;
            listWeaponCreated.Add(weaponEffect);
            weaponEffect.SetWeaponPos_StartPosition(new delegateWeaponDamageEnd(deleWeaponEffectDamaged), startCastChar, listAttackedDamageChar[iWeaponEffectIndex], listAttackedDamageChar[iWeaponEffectIndex].cachingTR.position,
                                            iTotalDamage, WeaponSpeed, 0, Random.Range(Base_Info.fMinimumRateRandomSize, 1), this, false, false);
            // Weapon(순간형 Skill)은 temporarySortOrder 를 제어하는 전용 procedure 가 존재
            CheckSortOrderSkillOn(weaponEffect.gameObject, weaponEffect.deleNeedDefaultSortOrder);
            weaponEffect.InitWeapon(Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, iCurrentCreateSkillIndex, bNeedSkillChangeLayer, bStartWeapon);
            // Only the first hop uses the attach-point offset; later hops start from
            // RemoteEffectPos with zero offset.
            weaponEffect.SetWeaponInitPos(RemoteEffectPos, this, bStartWeapon ? vecAttachPoint : Vector3.zero);
            listWeaponEffect[iWeaponEffectIndex].cachingTR.rotation = startCastChar.cachingTR.rotation;
            startCastChar = listAttackedDamageChar[iWeaponEffectIndex];
            iWeaponEffectIndex++;
        }
    }

	/// <summary>
	/// Deactivates the first iMaxTargetCount weapons, clears the chain and unregisters
	/// NeedSetTargetCharList from CharManager if Skill_Chain_Move added it.
	/// </summary>
	protected void EffectChainEnd()
	{
		Weapon weaponEffect = null;
		for(int i = 0; i < iMaxTargetCount; i++)
		{
			weaponEffect = listWeaponEffect[i] as Weapon;
			if( weaponEffect == null )
				continue;
			weaponEffect.InActiveWeapon();
		}
		listAttackedDamageChar.Clear();
		if (MonoSingleton<CharManager>.instance.listDeleCharDeadState.Contains(NeedSetTargetCharList))
		{
			MonoSingleton<CharManager>.instance.listDeleCharDeadState.Remove(NeedSetTargetCharList);
		}
	}

    /// <summary>
    /// Counts totalTime down once per end of frame, skipping frames while the caster's skills are
    /// paused; 2 seconds at 60 frames per second lasts about 120 counted frames.
    /// </summary>
    protected IEnumerator EffectChainEndCheck(float totalTime)
    {
        float fCurrentTime = totalTime;

        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime( CastChar.GetChar() ))
                continue;

            fCurrentTime -= Time.deltaTime;
            if (fCurrentTime <= 0f)
            {
                this.EffectChainEnd();
                yield break;
            }
        }
    }

    /// <summary>
    /// Rebuilds the target array and hop order from a fresh target search; Skill_Chain_Move
    /// registers it with CharManager.
    /// </summary>
    public void NeedSetTargetCharList()
    {
        if (listAttackedDamageChar != null)
        {
            listAttackedDamageChar.Clear();
        }
        if (Base_Info != null)
        {
            Char[] targets = MonoSingleton<SkillManager>.instance.TargetSetting(CastChar,
                                                                                (int)Base_Info.eTagetType,
                                                                                Base_Info,
                                                                                goHitSkill_CreateSkillChar);
            int count = MonoSingleton<SkillManager>.instance.GetValidTargetCount(targets);
            // The array is sized by the valid count and filled with the non-null targets in order.
            TargetChar = new Char[count];
            // The copy assumes count covers every non-null entry in targets.
            int n = 0;
            for ( int i = 0; i < targets.Length; i++ )
            {
                if ( targets[i] == null )
                    continue;
                TargetChar[n++] = targets[i];
            }

            TargetSetting_PropertyType();
            SetTargetCharList();
        }
    }

	protected void EffectTargetPosSetting(Char startChar, Char targetChar)
	{
		EffectManager.GetEffectPos( ref RemoteEffectPos,
		                           Base_Info.eRemoteEffectPos,
		                           Base_Info.vRemoteEffectPos,
		                           startChar,
		                           targetChar,
		                           startChar.transform.position
		                          );
	}

	/// <summary>
	/// Fires the chain, then advances the create index and reloads the delay.
	/// </summary>
	protected override void TargetEffectCheck()
	{
		MakeRemote();
		iCurrentCreateSkillIndex++;
		fCurrentCreateSkillTime = fSkillCreateDelayTime;
	}
}
