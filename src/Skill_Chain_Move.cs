/*
 * Makes one pooled weapon keep bouncing around the chained targets instead of each weapon making a
 * single hop. dicTargetObject holds, per weapon object, the list index of its next target; each
 * completed hit advances it, drops dead targets, wraps to the start and relaunches, until one
 * target is left or the chain is ended.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Skill_Chain_Move : Skill_Chain
{
    protected Dictionary<GameObject, int> dicTargetObject = new Dictionary<GameObject, int>();
    protected int iListWeaponEffectIndex;
    protected override void MakeRemote()
    {
        if (listAttackedDamageChar.Count <= 0)
        {
            return;
        }
        iTotalDamage = GetSkill_AttackDamageValue(CastChar.GetChar());
        // Every pooled weapon counts here so EffectChainEnd deactivates the whole pool.
        iMaxTargetCount = listWeaponEffect.Count;
        dicTargetObject.Clear();
        iListWeaponEffectIndex = 0;
        startCastChar = CastChar as Char;

        // Registered once so CharManager can rebuild the target list; EffectChainEnd removes it.
        if ( ! MonoSingleton<CharManager>.instance.listDeleCharDeadState.Contains(this.NeedSetTargetCharList) )
            MonoSingleton<CharManager>.instance.listDeleCharDeadState.Add(this.NeedSetTargetCharList);

        StartCoroutine("ChainWeaponEffectDamaged");
        StartCoroutine("EffectChainEndCheck", Chain_Info.fTotalTime);
    }
    protected IEnumerator ChainWeaponEffectDamaged()
    {
        Weapon weaponEffect = listWeaponEffect[iListWeaponEffectIndex] as Weapon;
        // MakeRemote clears the dictionary first, so this Add meets no existing key; the weapon
        // starts at target index 0.
        dicTargetObject.Add(weaponEffect.cachingGO, 0);

        this.deleWeaponEffectDamaged(null, null, true);

        yield return null;
    }

    protected override void deleWeaponEffectDamaged(GameObject weaponGO, GameObject castChar, bool bStartWeapon = false)
    {
        if (iListWeaponEffectIndex < 0 || iListWeaponEffectIndex >= listWeaponEffect.Count)
        {
            return;
        }
        Weapon weaponEffect = listWeaponEffect[iListWeaponEffectIndex] as Weapon;

        // Returns when this weapon's index no longer points into the list.
        if (dicTargetObject[weaponEffect.cachingGO] < 0 || dicTargetObject[weaponEffect.cachingGO] >= listAttackedDamageChar.Count)
        {
            return;
        }

        Char tempChar = listAttackedDamageChar[ dicTargetObject[weaponEffect.cachingGO] ];
        if (weaponEffect != null)
        {
            float dis = Vector3.Distance(startCastChar.cachingTR.position, tempChar.cachingTR.position);
            // Out of range, the hop is skipped without ending the chain.
            if (dis < Base_Info.nRangeMin || dis > Base_Info.nRangeMax)
            {
                return;
            }

			EffectTargetPosSetting(startCastChar, listAttackedDamageChar[dicTargetObject[weaponEffect.cachingGO]]);
            listWeaponCreated.Add(weaponEffect);
            // The completion handler is the callback, so target bookkeeping runs before each
            // relaunch.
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

    /// <summary>
    /// Example: targets A, B, C with the weapon just past C: the index becomes 3, wraps to 0 and A
    /// is fired at if alive; a dead target is removed, shifting the next one into the same index.
    /// </summary>
    protected void deleWeaponEffectDamaged_Complete(GameObject weaponGO, GameObject castChar, bool bStartWeapon = false)
    {
        dicTargetObject[weaponGO]++;
        while (listAttackedDamageChar.Count > 0)
        {
            if (CheckEndTargetObject(weaponGO))
            {
                return;
            }
            Char tempChar = listAttackedDamageChar[dicTargetObject[weaponGO]];
            if (!tempChar.IsDead())
            {
                break;
            }
            listAttackedDamageChar.RemoveAt(dicTargetObject[weaponGO]);
        }
        this.deleWeaponEffectDamaged(null, null);
    }

    bool CheckEndTargetObject(GameObject weaponGO)
    {
        // Past the end with one target left, the chain ends; otherwise the index wraps to 0.
        if (dicTargetObject[weaponGO] >= listAttackedDamageChar.Count)
        {
            if (listAttackedDamageChar.Count == 1)
            {
                EffectChainEnd();
                return true;
            }
            dicTargetObject[weaponGO] = 0;
        }
        return false;
    }

}
