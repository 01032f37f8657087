/*
 * Applies and removes stage aura buffs on a character, shows and releases the cached visual
 * effects for base stats and debuff states, and places skill buffs into a fixed pool of
 * RealTimeBuff slots. Set_StageBuff_Value and Delete_Aura_BuffInfo mirror each other. Removal
 * recomputes each stat amount from the current iBaseStatus, so the base stats must not change
 * between the two calls if fPassiveBuffValue is to return to its earlier total. Base effects are
 * cached in _baseEffects by enum value, and debuff effects in Debuff_State_Object by enum value
 * minus one. LoadBuff must run before SetBuff or IsDontControlState, because both read the
 * Buff_Data slots it creates.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
    /// <summary>
    /// 스킬로 적용되는 버프를 제외하고 Char.StageBuff로 걸린 버프 적용
    /// </summary>
    public void Set_StageBuff_Value(ref CharManager.sStagePassiveBuff sAuraBuffInfo)
    {
        // 기본 스테이터스에서 받는 영향
        for (int i = 0; i < 24; ++i)
        {
            // The base stat is converted to an int before the percentage is applied. Example:
            // nValPlus 10, fValPer 0.2 and base 150 give 10 + 150 * 0.2 = 40.
            var baseValue = Convert.ToInt32(Info.iBaseStatus[i]);
            var stateValue = Convert.ToSingle(sAuraBuffInfo.sBuffInfo.sState[i].nValPlus + 
                                              baseValue * sAuraBuffInfo.sBuffInfo.sState[i].fValPer);
            
            // Stats whose amount is zero are skipped, so a buff with no entry for a stat never
            // calls Change_StatusValue for it.
            if (stateValue != 0f)
            {
                Change_StatusValue(i, stateValue, false, false);
                // fPassiveBuffValue keeps the running total of aura amounts per stat;
                // Delete_Aura_BuffInfo subtracts the same recomputed amount.
                fPassiveBuffValue[i] += stateValue;
            }
        }

        // 타겟이 속한 팀
        if (sAuraBuffInfo.sBuffInfo.sPhysicAttack_ChangeValue.nValPlus != 0f)
        {
            Info.sPhysic_Attack_ChangeValue.bFlag = true;
            Info.sPhysic_Attack_ChangeValue.iTargetTableIndex = sAuraBuffInfo.iEnemyTargetInfoTable;
            Info.sPhysic_Attack_ChangeValue.sValue.nValPlus = sAuraBuffInfo.sBuffInfo.sPhysicAttack_ChangeValue.nValPlus;
        }

        // The flat and percent parts are copied separately and only when nonzero. A buff that has
        // only a percent part leaves the flat value already in Info untouched, but it still
        // overwrites bFlag and iTargetTableIndex.
        if (sAuraBuffInfo.sBuffInfo.sPhysicAttack_ChangeValue.fValPer != 0f)
        {
            Info.sPhysic_Attack_ChangeValue.bFlag = true;
            Info.sPhysic_Attack_ChangeValue.iTargetTableIndex = sAuraBuffInfo.iEnemyTargetInfoTable;
            Info.sPhysic_Attack_ChangeValue.sValue.fValPer = sAuraBuffInfo.sBuffInfo.sPhysicAttack_ChangeValue.fValPer;
        }

        if (sAuraBuffInfo.sBuffInfo.sMagicAttack_ChangeValue.nValPlus != 0f)
        {
            Info.sMagic_Attack_ChangeValue.bFlag = true;
            Info.sMagic_Attack_ChangeValue.iTargetTableIndex = sAuraBuffInfo.iEnemyTargetInfoTable;
            Info.sMagic_Attack_ChangeValue.sValue.nValPlus = sAuraBuffInfo.sBuffInfo.sMagicAttack_ChangeValue.nValPlus;
        }

        if (sAuraBuffInfo.sBuffInfo.sMagicAttack_ChangeValue.fValPer != 0f)
        {
            Info.sMagic_Attack_ChangeValue.bFlag = true;
            Info.sMagic_Attack_ChangeValue.iTargetTableIndex = sAuraBuffInfo.iEnemyTargetInfoTable;
            Info.sMagic_Attack_ChangeValue.sValue.fValPer = sAuraBuffInfo.sBuffInfo.sMagicAttack_ChangeValue.fValPer;
        }

        if (sAuraBuffInfo.sBuffInfo.sPhysicDefense_ChangeValue.nValPlus != 0f)
        {
            Info.sPhysic_Defense_ChangeValue.bFlag = true;
            Info.sPhysic_Defense_ChangeValue.iTargetTableIndex = sAuraBuffInfo.iEnemyTargetInfoTable;
            Info.sPhysic_Defense_ChangeValue.sValue.nValPlus = sAuraBuffInfo.sBuffInfo.sPhysicDefense_ChangeValue.nValPlus;
        }

        if (sAuraBuffInfo.sBuffInfo.sPhysicDefense_ChangeValue.fValPer != 0f)
        {
            Info.sPhysic_Defense_ChangeValue.bFlag = true;
            Info.sPhysic_Defense_ChangeValue.iTargetTableIndex = sAuraBuffInfo.iEnemyTargetInfoTable;
            Info.sPhysic_Defense_ChangeValue.sValue.fValPer = sAuraBuffInfo.sBuffInfo.sPhysicDefense_ChangeValue.fValPer;
        }

        if (sAuraBuffInfo.sBuffInfo.sMagicDefense_ChangeValue.nValPlus != 0f)
        {
            Info.sMagic_Defense_ChangeValue.bFlag = true;
            Info.sMagic_Defense_ChangeValue.iTargetTableIndex = sAuraBuffInfo.iEnemyTargetInfoTable;
            Info.sMagic_Defense_ChangeValue.sValue.nValPlus = sAuraBuffInfo.sBuffInfo.sMagicDefense_ChangeValue.nValPlus;
        }

        if (sAuraBuffInfo.sBuffInfo.sMagicDefense_ChangeValue.fValPer != 0f)
        {
            Info.sMagic_Defense_ChangeValue.bFlag = true;
            Info.sMagic_Defense_ChangeValue.iTargetTableIndex = sAuraBuffInfo.iEnemyTargetInfoTable;
            Info.sMagic_Defense_ChangeValue.sValue.fValPer = sAuraBuffInfo.sBuffInfo.sMagicDefense_ChangeValue.fValPer;
        }

        if (sAuraBuffInfo.sBuffInfo.sAreaDamage_ChangeValue.nValPlus != 0f)
        {
            Info.sArea_Damage_ChangeValue.bFlag = true;
            Info.sArea_Damage_ChangeValue.iTargetTableIndex = sAuraBuffInfo.iEnemyTargetInfoTable;
            Info.sArea_Damage_ChangeValue.sValue.nValPlus = sAuraBuffInfo.sBuffInfo.sAreaDamage_ChangeValue.nValPlus;
        }

        if (sAuraBuffInfo.sBuffInfo.sAreaDamage_ChangeValue.fValPer != 0f)
        {
            Info.sArea_Damage_ChangeValue.bFlag = true;
            Info.sArea_Damage_ChangeValue.iTargetTableIndex = sAuraBuffInfo.iEnemyTargetInfoTable;
            Info.sArea_Damage_ChangeValue.sValue.fValPer = sAuraBuffInfo.sBuffInfo.sAreaDamage_ChangeValue.fValPer;
        }

        // Immunity is granted only when the flag is exactly 1. Init() resets the struct before the
        // new fields are set. Of the two immunities, only the physical one stores the cast effect
        // path.
        if (sAuraBuffInfo.sBuffInfo.iPhysicDamage_Immunity == 1)
        {
            Info.sBuff_PhysicDamage_Immunity.Init();
            Info.sBuff_PhysicDamage_Immunity.bFlag = true;
            Info.sBuff_PhysicDamage_Immunity.fValue = sAuraBuffInfo.sBuffInfo.iPhysicDamage_Immunity;
            Info.sBuff_PhysicDamage_Immunity.iTargetTableIndex = sAuraBuffInfo.iEnemyTargetInfoTable;
            Info.sBuff_PhysicDamage_Immunity.CastEffectName = sAuraBuffInfo.strCastEffectPathName;
        }

        if (sAuraBuffInfo.sBuffInfo.iMagicDamage_Immunity == 1)
        {
            Info.sBuff_MagicDamage_Immunity.Init();
            Info.sBuff_MagicDamage_Immunity.bFlag = true;
            Info.sBuff_MagicDamage_Immunity.fValue = sAuraBuffInfo.sBuffInfo.iMagicDamage_Immunity;
            Info.sBuff_MagicDamage_Immunity.iTargetTableIndex = sAuraBuffInfo.iEnemyTargetInfoTable;
        }

        // The avoid bonus applies only when it is positive; zero or negative values leave
        // sBuff_Avoid_Increase unchanged.
        if (sAuraBuffInfo.sBuffInfo.fAdd_Avoid_Value > 0f)
        {
            Info.sBuff_Avoid_Increase.Init();
            Info.sBuff_Avoid_Increase.bFlag = true;
            Info.sBuff_Avoid_Increase.fValue = sAuraBuffInfo.sBuffInfo.fAdd_Avoid_Value;
            Info.sBuff_Avoid_Increase.iTargetTableIndex = sAuraBuffInfo.iEnemyTargetInfoTable;
        }

        // The applying skill index is recorded here so Delete_Aura_BuffInfo can remove it through
        // Delete_AuraBuff_Index.
        lstAuraBuffIndex.Add(sAuraBuffInfo.iApplySkillIndex);
        var usingSkillIdx = sAuraBuffInfo.iApplySkillIndex;
        // The applying skill's data decides the feedback. Nothing is shown unless iAbilitySkillPID
        // is positive. The visual plays only when bAbilityEffectShow is set, but the ability text
        // is added in either case.
        var usingSkillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(usingSkillIdx, false);
        var abilitySkillPID = usingSkillData.iAbilitySkillPID;

        if (abilitySkillPID > 0)
        {
            if (usingSkillData.bAbilityEffectShow)
            {
                MonoSingleton<AbilityEffectManager>.instance.PlayAbilityEffect(sAuraBuffInfo.charInfo, this, abilitySkillPID);
            }
            Add_AbilityText(ref usingSkillData);
        }
    }


    /// <summary>
    /// 스킬로 적용되는 버프를 제외하고 Char.StageBuff로 걸린 버프 해제
    /// </summary>
    public void Delete_Aura_BuffInfo(ref CharManager.sStagePassiveBuff sAuraBuffInfo)
    {
        // 기본 스테이터스에서 받는 영향
        for (int i = 0; i < 24; ++i)
        {
            // Uses the same formula as the apply path, so a matching amount is produced only if
            // the base stat is the same as it was at apply time.
            var baseValue = Convert.ToInt32(Info.iBaseStatus[i]);
            var stateValue = Convert.ToSingle(sAuraBuffInfo.sBuffInfo.sState[i].nValPlus +
                                              baseValue * sAuraBuffInfo.sBuffInfo.sState[i].fValPer);

            if (stateValue != 0f)
            {
                // Applying the negated amount reverses the stat change made at apply time.
                Change_StatusValue(i, -stateValue, false, false);
                fPassiveBuffValue[i] -= stateValue;
            }
        }

        // 타겟 속한 팀
        if (sAuraBuffInfo.sBuffInfo.sPhysicAttack_ChangeValue.nValPlus != 0f)
        {
            // Init() clears the whole change-value struct, flat part, percent part and flag
            // together, whenever either part of this aura is nonzero.
            Info.sPhysic_Attack_ChangeValue.Init();
        }

        if (sAuraBuffInfo.sBuffInfo.sPhysicAttack_ChangeValue.fValPer != 0f)
        {
            Info.sPhysic_Attack_ChangeValue.Init();
        }

        if (sAuraBuffInfo.sBuffInfo.sMagicAttack_ChangeValue.nValPlus != 0f)
        {
            Info.sMagic_Attack_ChangeValue.Init();
        }

        if (sAuraBuffInfo.sBuffInfo.sMagicAttack_ChangeValue.fValPer != 0f)
        {
            Info.sMagic_Attack_ChangeValue.Init();
        }

        if (sAuraBuffInfo.sBuffInfo.sPhysicDefense_ChangeValue.nValPlus != 0f)
        {
            Info.sPhysic_Defense_ChangeValue.Init();
        }

        if (sAuraBuffInfo.sBuffInfo.sPhysicDefense_ChangeValue.fValPer != 0f)
        {
            Info.sPhysic_Defense_ChangeValue.Init();
        }

        if (sAuraBuffInfo.sBuffInfo.sMagicDefense_ChangeValue.nValPlus != 0f)
        {
            Info.sMagic_Defense_ChangeValue.Init();
        }

        if (sAuraBuffInfo.sBuffInfo.sMagicDefense_ChangeValue.fValPer != 0f)
        {
            Info.sMagic_Defense_ChangeValue.Init();
        }

        // Each immunity is reset only when this aura's own flag equals 1, which is the same
        // condition that set it.
        if (sAuraBuffInfo.sBuffInfo.iPhysicDamage_Immunity == 1)
        {
            Info.sBuff_PhysicDamage_Immunity.Init();
        }

        if (sAuraBuffInfo.sBuffInfo.iMagicDamage_Immunity == 1)
        {
            Info.sBuff_MagicDamage_Immunity.Init();
        }

        if (sAuraBuffInfo.sBuffInfo.sAreaDamage_ChangeValue.nValPlus != 0f)
        {
            Info.sArea_Damage_ChangeValue.Init();
        }

        if (sAuraBuffInfo.sBuffInfo.sAreaDamage_ChangeValue.fValPer != 0f)
        {
            Info.sArea_Damage_ChangeValue.Init();
        }

        if (sAuraBuffInfo.sBuffInfo.fAdd_Avoid_Value > 0f)
        {
            Info.sBuff_Avoid_Increase.Init();
        }

        // The skill index recorded at apply time is removed below.
        Delete_AuraBuff_Index(sAuraBuffInfo.iApplySkillIndex);
    }


    // 캐릭터의 기반 스텟 이펙트 출력 
    public void BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT eType)
    {
        // Dead characters never get a base effect.
        if (IsDead() == true)
        {
            return;
        }

        // An inactive character only logs a warning; the effect is still requested below.
        if (cachingGO.activeInHierarchy == false || cachingGO.activeSelf == false)
        {
            Debug.LogWarning($"Do Not Call BaseEffect_SetActive({eType}) at InactiveState of Char!!");
        }

        var index = (int)eType;
        var effect = _baseEffects[index];
        // A cached effect is reused when Replay() succeeds. If the slot is empty or Replay()
        // returns false, a fresh instance is taken from CharEffectInstMgr and stored at the enum's
        // index.
        if (effect == null || effect.Replay() == false)
        {
            _baseEffects[index] = CharEffectInstMgr.UseEffect_Base(eType, this);
        }
    }

    public void BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT eType)
    {
        // Returns without doing anything if the array was never allocated or the slot holds no
        // effect.
        if (_baseEffects == null)
        {
            return;
        }

        var index = (int)eType;
        if (_baseEffects[index] == null)
        {
            return;
        }

        var effect = _baseEffects[index];
        if (effect != null)
        {
            // The effect is stopped and its slot cleared, so the next BaseEffect_SetActive call
            // requests a new instance instead of replaying this one.
            effect.ForceStop();
            _baseEffects[index] = null;
        }
    }

    public void BaseEffect_SetDeactiveAll()
    {
        // Stops every cached base effect and empties its slot.
        for (int i = 0, n = _baseEffects.Length; i < n; ++i)
        {
            var effect = _baseEffects[i];
            if (effect != null)
            {
                effect.ForceStop();
                _baseEffects[i] = null;
            }
        }
    }



    // 출력
    private CharEffectInst DebuffEffect_SetActive(Info_Skill.eSTATE_TYPE eType, Info_Skill.Master_SkillBuff skillBuff)
    {
        // A buff marked to hide its effect text shows no effect, and the caller gets null.
        if (skillBuff.bHideBuffEffectText)
        {
            return null;
        }

        if (cachingGO.activeInHierarchy == false || cachingGO.activeSelf == false)
        {
            Debug.LogWarning("Do Not Call DebuffEffect_SetActive() at InactiveState of Char!!");
            return null;
        }

        // Slots are indexed by enum value minus one, so value 1 uses slot 0. The enum value must
        // therefore be at least 1.
        var index = (int)eType - 1;
        var effect = Debuff_State_Object[index];
        if (effect == null)
        {
            // The first use of a state type takes an instance from the manager and caches it.
            // Later uses reactivate the cached GameObject instead.
            effect = CharEffectInstMgr.UseEffect_Debuff(eType, this);
            Debuff_State_Object[index] = effect;
        }
        else
        {
            // 이팩트가 static으로 활성화 되지 않으므로 꺼내서 끄고 다시 될때까지 그냥 활성화..
            effect.cachingGO.SetActive(true);
        }
        return effect;
    }

    /// <summary>
    /// 특정 설정으로 설정된 버프 이펙트 해제
    /// </summary>
    private void DebuffEffect_SetDeactive(Info_Skill.eSTATE_TYPE eType)
    {
        var index = (int)eType - 1;
        var effect = Debuff_State_Object[index];
        if (effect != null)
        {
            // The instance goes back to the manager with its state type so it can be reused, and
            // the slot is emptied.
            CharEffectInstMgr.UnuseEffect_Debuff(eType, effect);
            Debuff_State_Object[index] = null;
        }
    }

    /// <summary>
    /// 특정 설정으로 설정된 모든 버프 이펙트 해제
    /// </summary>
    private void DebuffEffect_SetDeactiveAll()
    {
        if (Debuff_State_Object == null)
        {
            return;
        }
        for (int i = 0, n = Debuff_State_Object.Length; i < n; ++i)
        {
            var effect = Debuff_State_Object[i];
            if (effect != null)
            {
                // Slot i maps back to enum value i + 1, the inverse of the minus-one mapping used
                // when the effect was stored.
                CharEffectInstMgr.UnuseEffect_Debuff((Info_Skill.eSTATE_TYPE)(i + 1), effect);
                Debuff_State_Object[i] = null;
            }
        }
    }

    // 이펙트 일괄해제
    public void ReturnReusableEffectAll()
    {
        // Releases both the base-stat effects and the debuff-state effects.
        BaseEffect_SetDeactiveAll();
        DebuffEffect_SetDeactiveAll();
    }

    protected void LoadBuff()
    {
        // One StringBuilder is reused for every slot name and emptied at the end of each pass, so
        // a character named Hero gets Hero_Buff0, Hero_Buff1 and so on.
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        for (int i = 0; i < MAX_BUFF; ++i)
        {
            sb.AppendFormat("{0}_Buff{1}", cachingGO.name, i);
            GameObject go_Buffobj = new GameObject(sb.ToString());
            // Each slot object sits under Skill_Object and starts inactive. SetBuff treats an
            // inactive slot as free.
            go_Buffobj.transform.parent = Skill_Object.transform;
            Buff_Data[i] = go_Buffobj.AddComponent<RealTimeBuff>();
            go_Buffobj.SetActive(false);
            sb.Remove(0, sb.Length);
        }

        // Allocates 32 flags and sets each one to false.
        bBuffType = new bool[32];
        for (int i = 0; i < 32; i++)
        {
            bBuffType[i] = false;
        }
    }

    /// <summary>
    /// 이동 컨트롤 무시 버프 달려있는가?
    /// </summary>
    public bool IsDontControlState()
    {
        RealTimeBuff buff = null;
        // A slot counts only when its GameObject is active and iBuffDontControlState equals 1. The
        // scan returns true at the first such slot.
        for (int i = MAX_BUFF - 1; i >= 0; --i)
        {
            buff = Buff_Data[i];
            if (buff != null &&
                buff.cachingGO.activeSelf &&
                buff != null &&
                buff.iBuffDontControlState == 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// semi-public 
    /// Skill_Base에서 호출; iSkillLevel = 스킬 사용 레벨, iLearnSkillLevel = 캐릭의 스킬 레벨
    /// </summary>
    public void SetBuff(int iSkillLevel, int iLearnSkillLevel, Char goMyChar, Info_Skill.Master_SkillBuff skilldata, int iskillnum, Skill_Base skillBase)
    {
        // A buff sent to an inactive character is ignored.
        if (!cachingGO.activeSelf)
        {
            return;
        }

        int iSameBuffCount = 0;

        // Slots are scanned from the highest index down. An active slot with the same buff number
        // is reset in place when overlap is off (iBuff_Overlap 0). Otherwise it adds to
        // iSameBuffCount. At the first other slot, the scan stops if the count has reached
        // iBuff_Max_Overlap_Count; if not, a free slot receives the buff. Example with a maximum
        // of 2: active copies in the top two slots give a count of 2, so the next slot stops the
        // scan without adding a buff. Only copies met before that slot are counted.
        for (int i = MAX_BUFF - 1; i >= 0; --i)
        {
            RealTimeBuff BuffData = Buff_Data[i];
            if (BuffData.iBuffNum == skilldata.nBuffNum && skilldata.iBuff_Overlap == 0 && Buff_Data[i].cachingGO.activeSelf)
            {
                //기존 버프 리셋
                ResetBuff(i);
                // 버프 회복 이펙트 삽입
                var usingSkillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iskillnum, false);
                // A refreshed buff replays the ability visual only when bAbilityEffectShow is set,
                // and adds text only when its effect text is not hidden.
                if (usingSkillData.iAbilitySkillPID > 0)
                {
                    if (usingSkillData.bAbilityEffectShow)
                    {
                        MonoSingleton<AbilityEffectManager>.instance.PlayAbilityEffect(BuffData.castChar, this, usingSkillData.iAbilitySkillPID);
                    }
                    if(skilldata.bHideBuffEffectText == false)
                    {
                        Add_AbilityText(ref usingSkillData);
                    }
                }
                break;
            }
            else if (BuffData.iBuffNum == skilldata.nBuffNum && Buff_Data[i].cachingGO.activeSelf)      // 중첩
            {
                ++iSameBuffCount;
            }
            else
            {
                if (iSameBuffCount >= skilldata.iBuff_Max_Overlap_Count)
                {
                    break;
                }
                else if (!Buff_Data[i].cachingGO.activeSelf)
                {
                    SetBuffInfo(iSkillLevel, iLearnSkillLevel, goMyChar, skilldata, i, iskillnum, skillBase);
                    break;
                }
                else if (i == 0)
                {
                    // Reaching slot 0 with every slot above it active ends the buff in slot 0 and
                    // places the new one there.
                    EndBuff(0);
                    SetBuffInfo(iSkillLevel, iLearnSkillLevel, goMyChar, skilldata, i, iskillnum, skillBase);
                    break;
                }
            }
        }

        // The sprite scale change runs after the scan whether or not a buff was placed, refreshed
        // or refused.
        if (skilldata.fChangeSpriteScale > 0)
        {
            SetSpriteScaleTime(skilldata.fChangeSpriteScale, 1f);
        }
    }
}
