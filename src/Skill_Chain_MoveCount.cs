/*
 * Caps the bouncing chain by hop count: each launch attempt raises iChainMoveCount, and passing
 * iChain_AttackCount, running out of targets or leaving range all end the chain.
 */
using UnityEngine;
using System.Collections;


public class Skill_Chain_MoveCount : Skill_Chain_Move
{
    protected int iChainMoveCount;

    protected override void MakeRemote()
    {
        // Reset before base.MakeRemote, whose coroutine fires and counts the first hop before
        // returning.
        iChainMoveCount = 0;
        base.MakeRemote();
    }

    /// <summary>
    /// Unlike the Skill_Chain version, this loop ignores totalTime and stops only once the hop
    /// count is exceeded or the target list is empty; it calls nothing on exit.
    /// </summary>
    protected IEnumerator EffectChainEndCheck(float totalTime)
    {

        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime( CastChar.GetChar() ))
                continue;

			if (Chain_Info.iChain_AttackCount < iChainMoveCount || listAttackedDamageChar.Count == 0)
			{
				yield break;
			}
        }
    }

    protected override void deleWeaponEffectDamaged(GameObject weaponGO, GameObject castChar , bool bStartWeapon = false)
    {
        if (iListWeaponEffectIndex < 0 || iListWeaponEffectIndex >= listWeaponEffect.Count)
        {
            return;
        }
        // Counting comes before any check, so with iChain_AttackCount 3 hops 1 to 3 fire and the
        // fourth call ends the chain.
        iChainMoveCount++;
        if (Chain_Info.iChain_AttackCount < iChainMoveCount)
        {
            EffectChainEnd();
            return;
        }
        Weapon weaponEffect = listWeaponEffect[iListWeaponEffectIndex] as Weapon;
        if (dicTargetObject[weaponEffect.cachingGO] < 0 || dicTargetObject[weaponEffect.cachingGO] >= listAttackedDamageChar.Count)
        {
            EffectChainEnd();
            return;
        }

        Char tempChar = listAttackedDamageChar[dicTargetObject[weaponEffect.cachingGO]];
        if (weaponEffect != null)
        {
            float dis = Vector3.Distance(startCastChar.transform.position, tempChar.cachingTR.position);
            // An out-of-range target ends the chain here instead of skipping the hop.
            if (dis < Base_Info.nRangeMin || dis > Base_Info.nRangeMax)
            {
                EffectChainEnd();
                return;
            }

			EffectTargetPosSetting(startCastChar, listAttackedDamageChar[dicTargetObject[weaponEffect.cachingGO]]);

            listWeaponCreated.Add(weaponEffect);
            weaponEffect.SetWeaponPos_StartPosition(new delegateWeaponDamageEnd(deleWeaponEffectDamaged_Complete), startCastChar, tempChar, tempChar.cachingTR.position,
                                        iTotalDamage, WeaponSpeed, 0, Random.Range(Base_Info.fMinimumRateRandomSize, 1), this, true, true);

            // Weapon(순간형 Skill)은 temporarySortOrder 를 제어하는 전용 procedure 가 존재
            CheckSortOrderSkillOn(weaponEffect.cachingGO, weaponEffect.deleNeedDefaultSortOrder);
            weaponEffect.InitWeapon(Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, iCurrentCreateSkillIndex, bNeedSkillChangeLayer , bStartWeapon);
            weaponEffect.SetWeaponInitPos(RemoteEffectPos, this, bStartWeapon ? vecAttachPoint : Vector3.zero);
            weaponEffect.transform.rotation = startCastChar.cachingTR.rotation;
            startCastChar = tempChar;
        }
    }

}
