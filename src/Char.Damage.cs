/*
 * Resolves an incoming hit on a character and what follows from it. SetDamage takes a signed
 * value, negative for damage and positive for healing, and runs immunity, defence, attack buff,
 * area, critical, element, accuracy and raid checks. It hands the result to Change_StatusValue,
 * which updates HP, the HUD and triggers, and starts the abnormal dead reaction at zero HP.
 * Dead_CharacterObject and SummonDeadProcess tear a character down afterwards: they release
 * manager registrations, roll a passive resurrection and fire the dead-time delegate that
 * SetBuffSomeEvent can hook onto a caster. The rest drives sprite scale tweening by coroutine,
 * facing, sort order, hit tests and knockback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

using DG.Tweening;

//! 캐릭터 클래스.
/*!
    FSM 구조의 캐릭터.
*/
public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
    /// <summary>피격시 대미지 결과</summary>
    public int SetDamage(int iAttackSkillIndex, Info_Skill.eDAMAGE_STYLE dmgType, int value, bool bactioned, Char attackChar, CharColors.DAMAGE_COLOR dmgColor, bool bMustQuakeEffect, bool bRealDamage = true, Weapon weapon = null)
    {
        #region "데미지가 0일경우"
        // A zero value only shows 0 on the HUD; nothing else is checked or changed.
        if (value == 0)
        {
            _spriteChar.HUD_SetDamage(0, false);
            return 0;
        }
        #endregion

        #region "힐일경우"
        //! 회복.
        if (value > 0)
        {
            // Positive values are heals and skip every immunity, defence and hit check. The full
            // amount goes to Change_StatusValue, which can raise MaxHP when the heal overshoots
            // it.
            Change_StatusValue((int)Info_Stat.ECHAR_STAT_TYPE.HP, value, false);
            return value;
        }
        #endregion

        #region 지정대미지 체크
        // When Check_Not_Damage holds, the hit is dropped silently, without miss text.
        if (Check_Not_Damage())
        {
            return 0;
        }
        #endregion

        Info_Skill.eDAMAGE_STYLE eDmgType = dmgType;
        bool bIsBaseSkill = true;
        // Skill indices that are exact multiples of MAX_BUFF count as base skills. The flag later
        // steers the defensive matrix, the raid attack check and the damage reaction.
        if ((iAttackSkillIndex % MAX_BUFF) != 0)
            bIsBaseSkill = false;

        // The colour is stored before any of the early returns below, so a missed hit still leaves
        // it set.
        eDamageColor = dmgColor;

        int iElementDamage = 0;
        int iCounterElementDamage = 0;
        int iLifeDrain_Value = 0;

        /////////////////////////////////////////////////////////
        // 1. 상태이상에 의한 Attack 이미처리등   
        #region 1. 상태이상에 의한 Attack 이미처리
        if ((UnityEngine.Object)attackChar != null)
        {
            // The immunity checks here run only when an attacker is given, and they return 0 with
            // miss text before any damage is worked out.
            if (attackChar.bBuffType[(int)Info_Skill.eSTATE_TYPE.HIDE_CHARACTER] )
            {
                SetMissText("Stat17");
                return 0;
            }
			
			// Innate physical immunity blocks every physical hit. The buff form only blocks when
			// Check_SkillCondition accepts the attacker against the buff's target table and card
			// type.
			if (this.Info.sHaveSkill_PhysicImmunity.bFlag && eDmgType == Info_Skill.eDAMAGE_STYLE.PHYSIC)
            {
                SetMissText("Stat6+Stat27");
                return 0;
            }
            else
            {
                if (this.Info.sBuff_PhysicDamage_Immunity.bFlag)
                {
                    bool bCheck = Check_SkillCondition(attackChar, this.Info.sBuff_PhysicDamage_Immunity.iTargetTableIndex, this.Info.sBuff_PhysicDamage_Immunity.CardType);
                    if (bCheck)
                    {
                        if (eDmgType == Info_Skill.eDAMAGE_STYLE.PHYSIC)
                        {
                            SetMissText("Stat6+Stat27");
                            return 0;
                        }
                    }
                }
            }

            // Magic immunity mirrors the physical check above, with an innate form and a
            // conditional buff form.
            if (this.Info.sHaveSkill_MagicImmunity.bFlag && eDmgType == Info_Skill.eDAMAGE_STYLE.MAGIC)
            {
                SetMissText("Stat7+Stat27");
                return 0;
            }
            else
            {
                if (this.Info.sBuff_MagicDamage_Immunity.bFlag)
                {
                    bool bCheck = Check_SkillCondition(attackChar, this.Info.sBuff_MagicDamage_Immunity.iTargetTableIndex, this.Info.sBuff_MagicDamage_Immunity.CardType);
                    if (bCheck)
                    {
                        if (eDmgType == Info_Skill.eDAMAGE_STYLE.MAGIC)
                        {
                            SetMissText("Stat7+Stat27");
                            return 0;
                        }
                    }
                }
            }
        }
        #endregion "상태이상에 의한 Attack 이미처리"

        // Value is negative here, since zero and positive values have returned above.
        // iInputFinalValue keeps the sign while the charge scaling is applied.
        int iInputFinalValue = value;
        int iFinalCalcValue = 0;

        if (value < 0)
        {
            #region "스킬차지효과 체크"
            //! 스킬차지공격인지 체크
            Info_Skill.Master_Skill skillDataRef;
            if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iAttackSkillIndex, out skillDataRef) && skillDataRef.bStraightSkillChargeDamage && weapon != null)
            {
                // Charged skills scale the raw damage by the weapon's charge time, and the int
                // cast truncates toward zero; e.g. -200 with a charge time of 1.5 becomes -300.
                float fChargeDamage = iInputFinalValue * weapon._fSkillChargeTime_;
                iInputFinalValue = (int)fChargeDamage;
            }
            #endregion "스킬차지효과 체크"

            #region "캐릭터 주어진 대미지에 대해 타격치를 체크"
            int iMathAbsValue = 0;
            try
            {
                // Math.Abs throws OverflowException for int.MinValue; the catch logs it and leaves
                // the magnitude at 0.
                iMathAbsValue = Math.Abs(iInputFinalValue);
            }
            catch
            {
                Debug.LogError("Math.Abs Error : " + iInputFinalValue);
            }

            //! 방어력
            int iDefenceValue = 0;
            // Defence is chosen by damage style: physical and magic read their own defence, while
            // fixed damage and any other style keep 0.
            if (eDmgType == Info_Skill.eDAMAGE_STYLE.PHYSIC)
            {
                iDefenceValue = GetDefense();
            }
            else if (eDmgType == Info_Skill.eDAMAGE_STYLE.MAGIC)
            {
                iDefenceValue = Get_MagicDefense();
            }
            else if (eDmgType == Info_Skill.eDAMAGE_STYLE.FIXED)
            {
                iDefenceValue = 0;
            }

            #region Error Patch
            // Negative defence is clamped to 0 both before and after penetration, so
            // CalculateDamage never receives a negative defence.
            if (iDefenceValue < 0)
            {
                iDefenceValue = 0;
            }
            #endregion //Error Patch

            #region 디펜스(방어력) 관통 처리
            if (attackChar != null)
            {
                if (eDmgType == Info_Skill.eDAMAGE_STYLE.PHYSIC)
                {
                    // Attacker penetration lowers the target's defence. Any style other than
                    // physical uses magic penetration, including fixed damage, whose defence is
                    // already 0.
                    iDefenceValue = UtilStatus.PhysicalPenetration(iDefenceValue, attackChar.Get_Status_Value((int)Info_Stat.ECHAR_STAT_TYPE.DEF_PEN));
                }
                else
                {
                    iDefenceValue = UtilStatus.MagicalPenetration(iDefenceValue, attackChar.Get_Status_Value((int)Info_Stat.ECHAR_STAT_TYPE.MAGIC_DEF_PEN));
                }

                #region Error Patch
                if (iDefenceValue < 0)
                {
                    iDefenceValue = 0;
                }
                #endregion //Error Patch
            }
            #endregion //디펜스(방어력) 관통 처리

            iFinalCalcValue = UtilStatus.CalculateDamage(iMathAbsValue, iDefenceValue);
            #region Error Patch
            // CalculateDamage works on magnitudes, so a positive result is turned negative here.
            // The next check turns a zero into -1, so a hit that gets through defence starts at no
            // less than 1 damage.
            if (iFinalCalcValue > 0)
            {
                iFinalCalcValue *= -1;
            }
            #endregion //Error Patch

            #region "흡혈계산"
            // Life drain reads this character's own LIFE_DRAIN stat and level, and uses the
            // magnitude from before defence. It is paid to the attacker only after the hit roll
            // passes.
            float LifeDrain_Percent = this.Info.nStatus[(int)Info_Stat.ECHAR_STAT_TYPE.LIFE_DRAIN];
            iLifeDrain_Value = UtilStatus.CaculateLifeDrain(iMathAbsValue, LifeDrain_Percent, iCharLevel);
            #endregion "흡혈계산"

            #region Error Patch
            if (iFinalCalcValue >= 0)
            {
                iFinalCalcValue = -1;
            }
            #endregion //Error Patch
            #endregion "캐릭터 주어진 대미지에 대해 타격치를 체크"
        }

        bool bIsCritical = false;

        #region 방어력 감소 케이스
        //! 방어력 감소 스킬 적용
        if (eDmgType == Info_Skill.eDAMAGE_STYLE.PHYSIC)
        {
            if (this.Info.sPhysic_Defense_ChangeValue.bFlag) //방어력 변화(증가/감소) 상태체크
            {
                bool bChange = Check_SkillCondition(attackChar, this.Info.sPhysic_Defense_ChangeValue.iTargetTableIndex, this.Info.sPhysic_Defense_ChangeValue.CardType);
                if (bChange == true)
                {
                    // A defence modifier on the target shrinks the negative damage as damage × (1
                    // − fValPer) + nValPlus, rounded by Convert.ToInt32; e.g. -100 with fValPer
                    // 0.2 and nValPlus 10 gives -80 + 10 = -70.
                    float ChangeResult = (float)iFinalCalcValue;
                    ChangeResult *= (1.0f - this.Info.sPhysic_Defense_ChangeValue.sValue.fValPer);
                    ChangeResult += (int)this.Info.sPhysic_Defense_ChangeValue.sValue.nValPlus;

                    iFinalCalcValue = System.Convert.ToInt32(ChangeResult);
                }
            }
        }
        else if (eDmgType == Info_Skill.eDAMAGE_STYLE.MAGIC)
        {
            if (this.Info.sMagic_Defense_ChangeValue.bFlag) //방어력 변화(증가/감소) 상태체크
            {
                bool bChange = Check_SkillCondition(attackChar, this.Info.sMagic_Defense_ChangeValue.iTargetTableIndex, this.Info.sMagic_Defense_ChangeValue.CardType);
                if (bChange == true)
                {
                    // This is the same shrink formula, applied to magic damage with the magic
                    // defence modifier.
                    float ChangeResult = (float)iFinalCalcValue;
                    ChangeResult *= (1.0f - this.Info.sMagic_Defense_ChangeValue.sValue.fValPer);
                    ChangeResult += (int)this.Info.sMagic_Defense_ChangeValue.sValue.nValPlus;

                    iFinalCalcValue = System.Convert.ToInt32(ChangeResult);
                }
            }
        }
        #endregion "방어력 감소 케이스"

        //! 공격력 증감 스킬 적용
        if (attackChar != null)
        {
            #region 공격력 증가 케이스
            if (eDmgType == Info_Skill.eDAMAGE_STYLE.PHYSIC)
            {
                if (attackChar.Info.sPhysic_Attack_ChangeValue.bFlag) //공격력 변화(증가/감소) 상태체크
                {
                    // Attack modifiers belong to the attacker and are checked against this
                    // character and its card type. They grow the damage as damage × (1 + fValPer)
                    // − nValPlus; e.g. -100 with 0.2 and 10 gives -120 − 10 = -130.
                    bool bAttackChange = Check_SkillCondition(this, attackChar.Info.sPhysic_Attack_ChangeValue.iTargetTableIndex, this.Info.masterRef.CardType);
                    if (bAttackChange == true)
                    {
                        float ChangeResult = (float)iFinalCalcValue;
                        ChangeResult *= (1.0f + attackChar.Info.sPhysic_Attack_ChangeValue.sValue.fValPer);
                        ChangeResult -= (int)attackChar.Info.sPhysic_Attack_ChangeValue.sValue.nValPlus;

                        iFinalCalcValue = System.Convert.ToInt32(ChangeResult);
                    }
                }
            }
            else if (eDmgType == Info_Skill.eDAMAGE_STYLE.MAGIC)
            {
                if (attackChar.Info.sMagic_Attack_ChangeValue.bFlag) //공격력 변화(증가/감소) 상태체크
                {
                    bool bAttackChange = Check_SkillCondition(this, attackChar.Info.sMagic_Attack_ChangeValue.iTargetTableIndex, this.Info.masterRef.CardType);
                    if (bAttackChange == true)
                    {
                        float ChangeResult = (float)iFinalCalcValue;
                        ChangeResult *= (1.0f + attackChar.Info.sMagic_Attack_ChangeValue.sValue.fValPer);
                        ChangeResult -= (int)attackChar.Info.sMagic_Attack_ChangeValue.sValue.nValPlus;

                        iFinalCalcValue = System.Convert.ToInt32(ChangeResult);
                    }
                }
            }
            #endregion "공격력 증가 케이스"

            #region 광역 데미지 변환
            // Area reduction applies only when the attacking skill is a wide-area skill and the
            // attacker passes the condition. It uses the same shrink formula as the defence
            // modifiers.
            if (this.Info.sArea_Damage_ChangeValue.bFlag)
            {
                Info_Skill.Master_Skill SkillData;
                MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iAttackSkillIndex, out SkillData);
                if (SkillData.IsWideAreaSkill()) //공격력 변화(증가/감소) 상태체크
                {
                    bool bDamageChange = Check_SkillCondition(attackChar, this.Info.sArea_Damage_ChangeValue.iTargetTableIndex, this.Info.sArea_Damage_ChangeValue.CardType);
                    if (bDamageChange == true)
                    {
                        float ChangeResult = (float)iFinalCalcValue;
                        ChangeResult *= (1.0f - this.Info.sArea_Damage_ChangeValue.sValue.fValPer);
                        ChangeResult += (int)this.Info.sArea_Damage_ChangeValue.sValue.nValPlus;

                        iFinalCalcValue = System.Convert.ToInt32(ChangeResult);
                    }
                }
            }
            #endregion

            #region 크리티컬 효과 체크
            // Critical chance comes from the attacker's physical critical for physical hits and
            // magic critical for any other style, and it is rolled with the attacker's level.
            int iAttackerCriticalValue = 0;
            if (eDmgType == Info_Skill.eDAMAGE_STYLE.PHYSIC)
            {
                iAttackerCriticalValue = attackChar.GetPhysicCritical();
            }
            else
            {
                iAttackerCriticalValue = attackChar.GetMagicCritical();
            }

            bIsCritical = UtilStatus.Calculate_Critical(eDmgType, iAttackerCriticalValue, attackChar.iCharLevel);
            #endregion "크리티컬 효과 체크"

            //! 항상 크리티컬 발동금지 스킬적용
            #region 항상 크리티컬 발동 금지
            if (iAttackSkillIndex == 4201)
            {
                // Skill 4201 never crits; the same index also gets the attacker heal on a kill
                // further down.
                bIsCritical = false;
            }
            #endregion 항상 크리티컬 발동 금지

            //! 크리티컬 효과
            if (bIsCritical == true)
            {
                // A critical doubles the damage after all modifiers above, e.g. -70 becomes -140.
                // The critical effect starts here, before the hit roll is made.
                iFinalCalcValue = (int)((float)iFinalCalcValue * 2.0f);

                #region "크리티컬 연출연출 호출"
                BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Critical_Effect);
                #endregion
            }

            // The element and counter-element shares are taken from the damage as it stands after
            // the critical. They are applied as separate HP changes further down.
            iElementDamage = Check_ElementDamage(attackChar.Info.AttrType, iFinalCalcValue, attackChar.attrPlusPercent);
            iCounterElementDamage = Check_CounterElementDamage(attackChar.Info.AttrType, iFinalCalcValue, attackChar.attrPlusPercent);

			Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iAttackSkillIndex);

			// When this character's HP ratio is at or below fLastAttack_HP_Rate, the main and
			// element damage are multiplied by fLastAttack_Damage_Rate; e.g. 20/100 HP = 0.2
			// against 0.25 with a multiplier of 1.5 turns -100 into -150. The counter-element
			// share is not rescaled.
			if (skillData.fLastAttack_HP_Rate > 0f)
			{
				float HP_PercentSelf = (float)GetHP() / (float)MaxHP;
				if(HP_PercentSelf <= skillData.fLastAttack_HP_Rate)
				{
					iElementDamage = Convert.ToInt32(iElementDamage * skillData.fLastAttack_Damage_Rate);
					iFinalCalcValue = Convert.ToInt32(iFinalCalcValue * skillData.fLastAttack_Damage_Rate);
				}
			}
		}

        #region 명중률 체크
        // The hit roll runs only with an attacker present. A miss returns 0 after all the
        // modifiers, so none of the values computed above are applied.
        if ((UnityEngine.Object)attackChar != null && value < 0)
        {
            float AttakerAccuracyRate = attackChar.Get_Status_Value((int)Info_Stat.ECHAR_STAT_TYPE.HIT_RATE);

            if (this.Info.sBuff_Avoid_Increase.bFlag)
            {
                bool bCheckAvoid = true;
                bCheckAvoid = Check_SkillCondition(attackChar, this.Info.sBuff_Avoid_Increase.iTargetTableIndex, this.Info.sBuff_Avoid_Increase.CardType);
                
                if (bCheckAvoid)
                {
                    // An active avoid buff on this unit takes its fValue off the attacker's
                    // accuracy, when the attacker passes the condition, as added avoid would.
                    AttakerAccuracyRate -= this.Info.sBuff_Avoid_Increase.fValue;
                }
            }


            float TargetAvoidRate = Get_Status_Value((int)Info_Stat.ECHAR_STAT_TYPE.AVOID_RATE);
            // HitRate is compared with a roll from SR_Global.Rand(0, 100), and a roll above it
            // misses.
            int HitRate = UtilStatus.AccuracyRate(AttakerAccuracyRate, TargetAvoidRate);

            int Dice = SR_Global.Rand(0, 100);

            if (Dice > HitRate)
            {
                SetMissText("Stat17");
                return 0;
            }

            //흡혈값 계산
            if (iLifeDrain_Value > 0)
            {
                // The attacker heals only once the roll has passed.
                attackChar.HP_Recovery(iLifeDrain_Value, iAttackSkillIndex);
            }
        }
        #endregion "명중률 체크"

        //광폭화 상태이면 데미지 증폭
        if (attackChar != null && attackChar.crazyState && eDmgType == Info_Skill.eDAMAGE_STYLE.FIXED)
			iFinalCalcValue *= MAX_BUFF;

        // Modifiers can bring the damage to exactly 0. That shows as a miss, but the UI state
        // check still runs and 0 is returned.
        if (iFinalCalcValue == 0)
        {
            SetMissText("Stat17");
        }
        else
        {
            #region 피격대미지 BEGIN!
            if (iFinalCalcValue < 0)
            {
                #region 디펜시브 매트릭스 값 계산
                // The DefensiveMatrix child can lower iFinalCalcValue by reference, and a reported
                // trigger resets the protect level to NONE. iLastDamage then stores the positive
                // amount that is left.
                bool bDefensiveTrigger = CheckDefensiveMatrixDamage(ref iFinalCalcValue, bIsBaseSkill);
                if (bDefensiveTrigger == true)
                    eProtectLevel = PROTECT_LEVEL.NONE;
                #endregion 디펜시브 매트릭스 값

                iLastDamage = -iFinalCalcValue;
            }
            #region HP감소수치

            // The main hit carries the counter-element share as delDamage. One more HP change then
            // applies the element share if it is negative, or else the counter share. Each call
            // refreshes the HUD and fires the stat-change trigger again.
            Change_StatusValue((int)Info_Stat.ECHAR_STAT_TYPE.HP, iFinalCalcValue, bIsCritical, false, false, iCounterElementDamage);

            //! 속성 대미지
            if (iElementDamage < 0)
            {
                Change_StatusValue((int)Info_Stat.ECHAR_STAT_TYPE.HP, iElementDamage, bIsCritical, true);
            }
            else if (iCounterElementDamage < 0)
            {
                Change_StatusValue((int)Info_Stat.ECHAR_STAT_TYPE.HP, iCounterElementDamage, bIsCritical, false, true);
            }

            if ((iFinalCalcValue < 0) && ((UnityEngine.Object)attackChar != null))
            {
                // The attacker's dealt-damage tally is counted before any raid pattern check.
                int iAttackDamage = Math.Abs(iFinalCalcValue);
                attackChar.Add_DamageValue(iAttackDamage);

                if (isRaidBoss)
                {
                    // Raid bosses report the hit to the raid UI, and when raid patterns are on
                    // they also count it on the boss itself.
                    MonoSingleton<UI_InGameUI_Manager>.instance.RaidBoss_RecvDamage(iAttackDamage);

                    #region "RaidPattern이 활성되어 있으면"
                    if ( MonoSingleton<CharManager>.instance.UseRaidPattern)
                    {
                        Add_DamageValue(iAttackDamage);

                        if (MonoSingleton<RaidManager>.instance.damagePatternPID > 0)
                        {
                            // The raid pattern checks run after the hit has already been applied
                            // and counted, so a failed check returns the damage dealt and only
                            // skips the reactions and triggers that follow.
                            if (!MonoSingleton<RaidManager>.instance.IsEnableDamagePattern(ref bBuffType))
                            {
                                Debug.Log("특정 상태이상에 걸려있지 않으므로 데미지를 받지 않는다.");
                                return iFinalCalcValue;
                            }

                            if (MonoSingleton<RaidManager>.instance.IsFixedDamagePattern(ref iAttackDamage))
                            {
                                Debug.Log("고정데미지값으로 변경됨: " + iAttackDamage);
                            }

                            if (!MonoSingleton<RaidManager>.instance.CheckSpecificAttack(iAttackSkillIndex, bIsBaseSkill))
                            {
                                Debug.Log("특정 공격이 아니므로 데미지를 받지 않는다.");
                                return iFinalCalcValue;
                            }

                            if (!MonoSingleton<RaidManager>.instance.CheckSpecificAttribute(iAttackSkillIndex))
                            {
                                Debug.Log("특정 속성이 아니므로 데미지를 받지 않는다.");
                                return iFinalCalcValue;
                            }
                        }
                    }
                    #endregion "UseRaidPattern이 활성되어 있으면"
                }
            }

            // Runs when HP is at or below zero after this hit's changes.
            if (GetHP() <= 0)
            {
                #region 부활전 체력 회복
                if (iAttackSkillIndex == 4201 && attackChar != null)
                {
                    // Skill 4201 heals the attacker by a tenth of the attacker's MaxHP, rounded;
                    // e.g. MaxHP 500 gives 50.
                    int iRecovery_Value = System.Convert.ToInt32(attackChar.MaxHP * 0.1f);
                    attackChar.HP_Recovery(iRecovery_Value, 0);
                }
                #endregion

                #region NoRez 시스템 추가
                Info_Skill.Master_Skill info_skill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iAttackSkillIndex);
                // A kill by a no-resurrection skill raises the summoner's summon cost by 1. It
                // also clears isCreateGrave, so Dead_CharacterObject makes no grave.
                if (info_skill.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_NO_RESURRECTION)
                {
                    //! 소환 가격 증가를 주의해서 셋팅할것.
                    MonoSingleton<CharManager>.instance.Get_Summoner_Char().Add_SummonCost(1);
                    isCreateGrave = false;
                }
                #endregion NoRez 시스템 추가
            }


            #region "스킬 게이지 지속"
            if (iFinalCalcValue < 0)
            {
                // Damage taken feeds the skill gauge.
                AddSkillUseNeedGauge_Damage(iFinalCalcValue);
            }
            #endregion
            #endregion
            #endregion
        }

        #region 피격연출 상태 BEGIN!
        if (iFinalCalcValue < 0)
        {
            #region 돌진공격스킬공격후 반사데미지 연출 및 DamageManager에 공격대미지 저장 콜백로직 (원본코드 참조)
            if ((UnityEngine.Object)attackChar != null && bactioned)
            {
                // For a charge-type hit (bactioned), trigger type 7 is raised twice, with
                // sub-values 0 and 1, each carrying the signed damage.
                MonoSingleton<TriggerManager>.instance.SetEvent(this, attackChar, 7, 0, 0, iFinalCalcValue);
                MonoSingleton<TriggerManager>.instance.SetEvent(this, attackChar, 7, 1, 0, iFinalCalcValue);
            }
            #endregion 돌진공격스킬공격후 반사데미지 연출 및 DamageManager에 공격대미지 저장 콜백로직 (원본코드 참조)

            #region "피격대미지 상태연출 (캐릭터 동작상태등)"
            bool bIsDeadReaction = (GetHP() <= 0);
            // Raid bosses never take the death reaction here.
            if (isRaidBoss || CharObjectType == CharManager.CHAR_OBJECT_TYPE.RAID_BOSS)
            {
                bIsDeadReaction = false;
            }

            if (bIsDeadReaction == true)
            {
                if ((UnityEngine.Object)attackChar != null)
                {
                    // LastAttacker is only updated on a killing blow.
                    LastAttacker = attackChar;  //마지막 때린사람 체크.
                }

                SetDamageReaction(bIsBaseSkill, bIsDeadReaction, bIsCritical);
            }
            else
            {
                // A living character reacts only when it is not spawning, in a skill motion, held
                // or stunned.
                bool bIsProperState = ((!bDead) && (StateString != Char.STATE_TYPE.Dead));

                bool bIsSpecificStatus = false;
                if (isSummonerSpawning
                    || bSkillUseMotion
                    || bBuffType[(int)Info_Skill.eSTATE_TYPE.HOLD_PERSON]
                    || bBuffType[(int)Info_Skill.eSTATE_TYPE.STUN]
                    || bBuffType[(int)Info_Skill.eSTATE_TYPE.HOLD_PERSON2])
                {
                    bIsSpecificStatus = true;
                }

                if (bIsProperState && (bIsSpecificStatus == false))
                {
                    // The damage colour is applied only to characters allowed to react.
                    SetDamageColor();

                    //! 흔들림
                    if (isSkillMotining
                        || Check_CardSpawnMotion()
                        || _spriteChar.Ani_IsPlayingSortOfAttackOrSkill()
                        || Check_Not_DamageAction())
                    {
                        // While the character is attacking, casting, spawning or barred from
                        // damage actions, the hit only shakes the sprite and does not start a
                        // reaction.
                        _spriteChar.ShakeByState(5.0f, 0.3f);
                    }
                    else if (MonoSingleton<CharManager>.instance.Find_SkillMotion_Player(this) == false)
                    {
                        #region "피격대미지 일반 상태연출 (캐릭터 동작상태등)"
                        // The full reaction is also skipped when CharManager lists this character
                        // as a skill motion player.
                        SetDamageReaction(bIsBaseSkill, bIsDeadReaction, bIsCritical);
                        #endregion
                    }
                }
            }
            #endregion
        }
        #endregion 피격대미지 END!

        // This runs on every path that gets this far, including the zero-damage miss.
        MonoSingleton<UI_InGameUI_Manager>.instance.CheckCharState(this.Info.UID, attackChar);

        // The return value is the signed main damage, 0 or negative, without the element share.
        return iFinalCalcValue;
    }


    /// <summary>
    /// Acts only in the game scene and only for the summoner: it marks the summoner dead and starts
    /// the ending slow motion.
    /// </summary>
    private void CheckSlowMotion()
    {
        if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME))
        {
            if (CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER)
            {
                MonoSingleton<CharManager>.instance.isSummonerDead = true;
                MonoSingleton<StageManager>.instance.StartEndingSlow();
            }
        }
    }

    private bool CheckDefensiveMatrixDamage(ref int finalDamage, bool bBaseAttack)
    {
        // The child is looked up by its exact name, so the shield object must be named
        // DefensiveMatrix. Without that child or its component, the damage is left unchanged and
        // false is returned.
        Transform target_char = this.cachingTR.FindChild("DefensiveMatrix");   // 반드시 Name이어야 한다.
        if (target_char != null)
        {
            DefensiveMatrix target = target_char.GetComponent<DefensiveMatrix>();
            if (target != null)
            {
                return target.SetDamage(ref finalDamage, bBaseAttack);
            }
        }
        return false;
    }

    public RealTimeBuff GetCurrentApplyBuffInfo(int index)
    {
        if (Buff_Data != null)
        {
            // A linear scan returns the first buff whose iBuffNum matches. The result is null when
            // Buff_Data is null or nothing matches.
            for (int i = 0; i < Buff_Data.Length; i++)
            {
                RealTimeBuff buffData = Buff_Data[i];
                if (buffData == null)
                    continue;

                if (buffData != null && buffData.iBuffNum == index)
                {
                    return buffData;
                }
            }
        }
        return null;
    }

    private void SetBuffSomeEvent(Char castMyBuffChar, Skill_Base skillBase)
    {
        // The skill is kept so that deleCharDeadTimeProcess can adjust it later.
        currentSkillBase = skillBase;

        switch (iBuff_SomeBuffState)
        {
            case 1: // DEAD_STATE_ACTION (iSomeBuffState 1)
                // Hooks this character's handler onto the caster; when the caster dies,
                // Dead_CharacterObject calls it once and clears it. The assignment replaces any
                // earlier hook on that caster.
                castMyBuffChar.deleChar_DeadTime = deleCharDeadTimeProcess;
                break;
        }
    }

    private void deleCharDeadTimeProcess()
    {
        // The adjustment applies only while the stored skill is in its cooldown delay.
        if (currentSkillBase != null && currentSkillBase.IsCoolTimeDelay)
        {
            currentSkillBase.AdjustSomeEvent(iBuff_SomeBuffValue, iBuff_SomeBuffAdjust);
        }
    }

    /// <summary>스테이터스 값 변경</summary>
    public void Change_StatusValue(int iStatus, float fValue, bool bCritical, bool bAddDamage = false, bool bDelDamage = false, int delDamage = 0)
    {
        #region "HP수치 변화"
        if (iStatus == (int)Info_Stat.ECHAR_STAT_TYPE.HP)
        {
            // HP changes are rounded to int first. A value that rounds to 0 changes no HP and
            // fires no trigger, but it still refreshes the HUD and runs the death check.
            int iValue = System.Convert.ToInt32(fValue);

            if (iValue < 0)
            {
                // Damage goes through HP_Decrease with the critical, element and counter flags,
                // and then fires the stat-change trigger marked DECREASE.
                HP_Decrease(iValue, bCritical, bAddDamage, bDelDamage, delDamage);

                #region "힐체크 트리거"                
                MonoSingleton<TriggerManager>.instance.SetEvent(this, null, 4, 0, (int)Info_Trigger.eTriggerSubConditionStatChange_Sub.DECREASE);
                #endregion
            }
            else if (iValue > 0)
            {
                #region "최대 체력 증가 세팅"
                // A heal that would pass MaxHP first raises MaxHP to the new total; e.g. HP 90
                // with MaxHP 100 and a heal of 30 sets MaxHP to 120 before HP_Recovery applies the
                // heal.
                int nHpTotal = System.Convert.ToInt32(GetHP() + iValue);
                if (nHpTotal > MaxHP)
                {
                    MaxHP = nHpTotal;
                }
                #endregion

                HP_Recovery(iValue, 0);

                #region "힐체크 트리거"
                MonoSingleton<TriggerManager>.instance.SetEvent(this, null, 4, 0, (int)Info_Trigger.eTriggerSubConditionStatChange_Sub.INCREASE);
                #endregion
            }

            _spriteChar.HUD_SetHP(GetHP(), MaxHP);

            if (this.IsPlayerTag())
            {
                MonoSingleton<UI_InGameUI_Manager>.instance.CheckHP(this.Info.UID);
            }

            // Any HP change that leaves HP at or below 0 starts the abnormal dead reaction.
            if (GetHP() <= 0)
            {
                SetDamageReactionAbnormalDead();
            }
        }
        #endregion
        #region "BUFF 스테이터스 수치 변화"
        else
        {
            // Other stats are adjusted additively on Info.nStatus and written back through
            // Set_Status_Value. bCritical and the damage flags play no part here.
            float fStatusValue = this.Info.nStatus[iStatus] + fValue;
            Set_Status_Value(iStatus, fStatusValue);
        }
        #endregion
    }

    public void Change_MaxHP(int iValue)
    {
        int nBuffIndex = (int)Info_Stat.ECHAR_STAT_TYPE.HP;
        // MaxHP moves by iValue whichever way the HP buff slot reads. Current HP is cut down
        // whenever it exceeds the new maximum.
        if (nBuffStatus[nBuffIndex] > 0.0f)
        {
            MaxHP += iValue;
            if (MaxHP < GetHP())
            {
                SetHP(MaxHP);
            }
        }
        else
        {
            MaxHP += iValue;
            if (MaxHP < GetHP())
            {
                SetHP(MaxHP);
            }
        }
        
        _spriteChar.HUD_SetHP(GetHP(), MaxHP);

        if (this.IsPlayerTag())
        {
            MonoSingleton<UI_InGameUI_Manager>.instance.CheckHP(this.Info.UID);
        }
    }

    public void SummonDeadProcess(bool bIgnoreEnd = false)
    {
        //소환수 죽었을때 처리

        MonoSingleton<TriggerManager>.instance.Delete_CharObject(this);
        // The side is read from the original tag before the character is removed from the live
        // list.
        bool bPlayer = IsPlayerOriginalTag();
        MonoSingleton<CharManager>.instance.DelListLiveCharacterInStage(this, bPlayer);
        bDead = true;

        #region "캐릭터 상태저장"
        ChangeCharState(Char.STATE_TYPE.Dead, Char.STATE_TYPE_SUB.None);
        #endregion

        // With bIgnoreEnd, every coroutine stops and neither the delayed destroy nor the end skill
        // starts, so this path does not destroy the object.
        if (bIgnoreEnd == true)
        {
            StopAllCoroutines();
        }
        else
        {
            #region 명령 소환형 End 스킬 처리
            Info_Skill.Master_Skill SummonSkill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iSummonChar_CallSkillID);
            // The coroutine is started by name, so renaming SummonEndProcess would break this
            // call. It destroys the object after the skill's fSummon_DelayedDestroyTime.
            StartCoroutine("SummonEndProcess", SummonSkill.fSummon_DelayedDestroyTime);

            // The end skill is cast only when its index exists in the skill table.
            if (MonoSingleton<Info_Manager>.instance.Skill.ContainsSkillData(SummonSkill.iSummon_End_CallSkillID))
                MonoSingleton<SkillManager>.instance.CreateSkillCustom(this,
                                                                        SummonSkill.iSummon_End_CallSkillID);
            #endregion
        }

        #region "캐릭터 상태저장"
        // The Dead state is set first and then replaced by Debuff/Stop, which is the state the
        // summon is left in.
        ChangeCharState(Char.STATE_TYPE.Debuff, Char.STATE_TYPE_SUB.Stop);
        #endregion

        // The sprite is hidden at once; destroying the object waits for SummonEndProcess.
        SetActiveSpriteChar(false);
    }

    private IEnumerator SummonEndProcess(float summon_DelayedDestroyTime)
    {
        // After the delay, the HUD and the object are destroyed, and CharManager updates the
        // servant count of the original side.
        yield return new WaitForSeconds(summon_DelayedDestroyTime);
        _spriteChar.HUD_DestroyObjects();
        DestroyImmediate(cachingGO);

        if (IsPlayerOriginalTag())
        {
            MonoSingleton<CharManager>.instance.Sub_Player_Servant();
        }
        else
        {
            MonoSingleton<CharManager>.instance.Sub_Monster_Servant();
        }
    }

    public void SummonDestroy()
    {
        _spriteChar.HUD_DestroyObjects();
        // Destroys the object immediately, with no delay and no servant count update.
        DestroyImmediate(cachingGO);
    }

    public void SetSpriteColor(Color col)
    {
        _spriteChar.SetSpriteColor(col);
    }

    public void SetSpriteAlpha(float fAlpha)
    {
        _spriteChar.SetSpriteAlpha(fAlpha);
    }

    public float GetSpriteAlpha()
    {
        return _spriteChar.GetSpriteAlpha();
    }

    public Color GetSpriteColor()
    {
        return _spriteChar.GetSpriteColor();
    }

    public void SetRealTimeScale(float scale)
    {
        // Unchanged scales are skipped. fCurrSpriteScale follows every applied scale, and
        // Loop_SpriteScale steps from it.
        if (_spriteChar.scaleRealTime == scale)
            return;

        _spriteChar.SetRealTimeScale(scale);

        fCurrSpriteScale = scale;
    }

    public void SetSpriteScaleTime(float scale, float time)
    {
        // The request is taken as an offset from 1, added to the current scale and clamped to
        // 1.0–1.5; e.g. current 1.2 with scale 1.5 gives 1.7 → 1.5, and current 1.1 with scale 0.8
        // gives 0.9 → 1.0.
        fEndSpriteScale = (scale - 1.0f) + fCurrSpriteScale;

        if (fEndSpriteScale > 1.5f)
            fEndSpriteScale = 1.5f;

        if (fEndSpriteScale < 1.0f)
            fEndSpriteScale = 1.0f;

        if(_spriteChar.scaleRealTime == fEndSpriteScale)
            return;

        // A running tween is stopped first. StopCoroutine with a string only stops coroutines
        // started with a string, which is why both calls use the name.
        StopCoroutine("Loop_SpriteScale");
        StartCoroutine("Loop_SpriteScale", time);
    }

    IEnumerator Loop_SpriteScale(float fEndTime)
    {
        float fWaitTime = fEndTime;
        // The direction of the tween is fixed from the gap measured at the start.
        float fDiffScale = fEndSpriteScale - fCurrSpriteScale;

        while (true)
        {
            yield return new WaitForEndOfFrame();

            // Frames during a skill pause are skipped entirely, so the timer does not run down
            // while paused.
            if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this))
                continue;

            fWaitTime -= Time.deltaTime;

            // The step per frame is deltaTime / fEndTime whatever the gap, so the scale moves one
            // unit per fEndTime seconds and then holds at the target; e.g. fEndTime 0.5 with a gap
            // of 0.3 reaches the target after about 0.15 s.
            float fScaleRate = Time.deltaTime/fEndTime;
            float fChangeScale = 0.0f;

            if (fDiffScale > 0.0f)
            {
                fChangeScale = fCurrSpriteScale + fScaleRate;

                if (fChangeScale > fEndSpriteScale)
                    fChangeScale = fEndSpriteScale;
            }
            else
            {
                fChangeScale = fCurrSpriteScale - fScaleRate;

                if (fChangeScale < fEndSpriteScale)
                    fChangeScale = fEndSpriteScale;
            }

            SetRealTimeScale(fChangeScale);

            // When the time is up, the target is set exactly, even if the steps fell short of it.
            if (fWaitTime <= 0f)
            {
                SetRealTimeScale(fEndSpriteScale);
                yield break;
            }
        }
    }

    public float GetLocalTopY()
    {
        return _spriteChar.GetLocalTopY();
    }

    public float GetLocalCenterY()
    {
        return _spriteChar.GetLocalCenterY();
    }

    public void SetRendererSortingOrder(int sortOrder)
    {
        // 연출 중인 경우 소팅 변경 금지.
        if(CineBattleCryEfxMgr.IsCineBattleCryChar( this))
        {
            return;
        }

        _spriteChar.SetRendererSortingOrder(sortOrder);
    }

    public void ResetSkillPlayMotionFlag()
    {
        bSkill_PlayMotion_Flag = false;
    }

    public void SetRendererSortingOrderAndResetSkillPlayMotionFlag(int nSortOrder)
    {
        SetRendererSortingOrder(nSortOrder);

        // The flag is cleared even when the sort change was refused.
        bSkill_PlayMotion_Flag = false;
    }


    public int GetSpriteSortOrder()
    {
        return _spriteChar.GetSortOrder();
    }

    void ResetDamageCircles()
    {
        if (_spriteChar != null)
        {
            _spriteChar.ResetDamageCircles();
        }
    }

    public bool DamageHitTest(ref Vector3 pos, float radius)
    {
        // Each hit test reports no hit when there is no sprite character.
        return _spriteChar != null && _spriteChar.DamageHitTest(ref pos, radius);
    }

    public bool DamageHitTest(ref Rect rt)
    {
        return _spriteChar != null && _spriteChar.DamageHitTest(ref rt);
    }

    public bool DamageHitTest(ref Vector3 pos0, ref Vector3 pos1, float radius0, float radius1, ref Rect areaRectXY, float areaMinZ, float areaMaxZ)
    {
        return _spriteChar != null && _spriteChar.DamageHitTest(ref pos0, ref pos1, radius0, radius1, ref areaRectXY, areaMinZ, areaMaxZ);
    }

    #region Memory Optimize
    public void CheckReleaseObjectSkill()
    {
        // FindObjectsOfType scans every active Char_Object in the scene on each call. Those
        // created by this character are disabled through SetInitDisable.
        Char_Object[] objchar = GameObject.FindObjectsOfType<Char_Object>();
        Char_Object target = null;

        for (int i = 0; i < objchar.Length; i++)
        {
            target = objchar[i];
            if (target.CreatorChar == this)
            {
                target.SetInitDisable();
            }
        }
    }
    
    public void ForceKillAfterConditionCheck(int iConditionType, int iValue, int iOPKind)
    {
        // The status at iConditionType is compared with iValue using the operator code iOPKind; a
        // match kills the character outright.
        bool bChange = MonoSingleton<TriggerManager>.instance.Check_ValueCompare(this.Info.nStatus[iConditionType], iValue, iOPKind);
        if (bChange == true)
        {
            SetForceDead();
        }
    }
    #endregion


    #region "Char 객체 Dead 처리 코드부분 BEGIN!"
    public void Dead_CharacterObject()
    {
        Debug.LogWarningFormat("Dead_CharacterObject()\n");

        _spriteChar.OnDead();
        ReturnReusableEffectAll();

        // Summoned characters only update the servant count of their original side; the rest of
        // the teardown runs only for other characters.
        if (IsSummonedChar)
        {
            if (IsPlayerOriginalTag())
            {
                MonoSingleton<CharManager>.instance.Sub_Player_Servant();
            }
            else
            {
                MonoSingleton<CharManager>.instance.Sub_Monster_Servant();
            }
        }
        else
        {
            bool bl4 = MonoSingleton<Info_Manager>.instance.Map.Check_NotSummonerMode();
            bool playerOriginalTag = IsPlayerOriginalTag();
            bool monsterOriginalTag = IsMonsterOriginalTag();
            // Summon cost is cleared only for the player's summoner, and only in modes that use a
            // summoner.
            if (playerOriginalTag && (this.CharObjectType== CharManager.CHAR_OBJECT_TYPE.SUMMONER) && (bl4 == false))
            {
                Clear_SummonCost();
            }
            
            MonoSingleton<UI_InGameUI_Manager>.instance.OnCharDeadAndCheckCharDeadState(this, Info.UID, playerOriginalTag);
			

            // HP is set to 0 before CharManager starts the fade-out.
            SetHP(0);   //! 0.0f를 0으로 변경
            MonoSingleton<CharManager>.instance.OnCharFadeOutAndDead(this, this.Info.PID, playerOriginalTag, false);
            if (monsterOriginalTag)
            {
                // A monster that came from a card slot (index 0 or above) reports that slot to the
                // stage before the stage's death check.
                if (this.iCard_SpawnSlotIndex >= 0)
                {
                    MonoSingleton<StageManager>.instance.Summon_Card_Dead(this.iSummoner_ListIndex, this.Info.PID, this.iCard_SpawnSlotIndex);
                }
                MonoSingleton<StageManager>.instance.DeadCheck();
            }

            // The tag is reset to strOriginalTag.
            tag = strOriginalTag;

            // isCreateGrave may already have been cleared by a no-resurrection kill in SetDamage.
            if (isCreateGrave == true)
            {
                MonoSingleton<GraveManager>.instance.CreateGrave(this);
            }

            lstAuraBuffIndex.Clear();

            GameObject cachingGO = base.cachingGO;

            Clear_PassiveValue();
            MonoSingleton<CharManager>.instance.Release_SelfToOtherPassiveSkill(this);

            Target = null;

            // Coroutines stop before the object is deactivated and before a resurrection is tried.
            StopAllCoroutines();

            SetActive(false);

            #region "부활. 이건 서머너의 부활 시스템으로 카드보유자가 가지고 있는 레조렉션 k값의 신규개념임."
            bool bResurrection = false;
            float fResurrectionProbability = 1.0f;
            if (this.Info.sHaveSkill_Resurrection.bFlag)
            {
                Info_Skill.Master_Skill sHaveSkill_Resurrection = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(this.Info.sHaveSkill_Resurrection.iValue);
                // An iRegen_MaxCount of -1 means no limit; otherwise resurrection is allowed while
                // iPassive_Resurrection_Count is below it. The skill's attack and HP regen values
                // are stored only when they are positive.
                if (iPassive_Resurrection_Count < sHaveSkill_Resurrection.iRegen_MaxCount || sHaveSkill_Resurrection.iRegen_MaxCount == -1 ) // 부활카운트가 설정된 값보다 작으면 (횟수)

                {
                    bResurrection = true;
                    fResurrectionProbability = sHaveSkill_Resurrection.fRegen_Percent;

                    if (sHaveSkill_Resurrection.iRegen_Attack > 0)
                    {
                        this.iRegen_Attack = sHaveSkill_Resurrection.iRegen_Attack;
                    }
                    if (sHaveSkill_Resurrection.iRegen_HP > 0)
                    {
                        this.iRegen_HP = sHaveSkill_Resurrection.iRegen_HP;
                    }
                }
            }
            if (bResurrection == true)
            {
                // Random.Range(0, 100) with ints returns 0 to 99, so the roll runs from 0.00 to
                // 0.99. Resurrection happens when fRegen_Percent is above the roll: 0.3 succeeds
                // on rolls 0.00–0.29, a 30% chance, and 1.0 always succeeds.
                float fResOddDice = UnityEngine.Random.Range(0, 100) / 100.0f;

                if (fResurrectionProbability > fResOddDice)
                {
                    this.iPassive_Resurrection_Count++;

                    // bDeadPos_Resurrection is set before Char_Resurrection is called with no
                    // caster and 0.
                    bDeadPos_Resurrection = true;
                    Char_Resurrection(null, 0);

                }
            }
            #endregion

            Ani_PlayIdle(); //미리모션 초기화 및 MonoSynchronousEvent 기본 시간 할당
            

            #region "미리쓰기 스킬 플레이 모션"
            if (bSkill_PlayMotion_Flag)
            {
                bSkill_PlayMotion_Flag = false;
            }
            #endregion

            #region "캐릭터 Dead타입 Delegate"
            // The dead-time delegate set through SetBuffSomeEvent fires at most once per death and
            // is then cleared.
            if (deleChar_DeadTime != null)
            {
                deleChar_DeadTime();
                deleChar_DeadTime = null;
            }
            #endregion

            #region "로딩 스킬 웨폰일때 캐릭터가 죽음에 따라 WEAPON 무기객체를 삭제해준다."
            // Each weapon of a loaded skill is told to check whether it should stay now that the
            // character is dead.
            foreach (Weapon weapon in listUseSkillWeapon)
            {
                if (weapon != null)
                {
                    weapon.CheckCharMaintainSkill();
                }
            }
            #endregion

            #region "스킬시전시 사용되는 캐릭터 리스트 삭제"
            // Uses the GameObject captured above.
            MonoSingleton<SkillObjectPauseManager>.instance.DelSkillUsePlayer(cachingGO);
            #endregion "스킬시전시 사용되는 캐릭터 리스트 삭제"

            MonoSingleton<CharManager>.instance.DelSkillMotionPlayer(this);

			MonoSingleton<SkillManager>.instance.OnCharDead(this);

			#region "로컬 착용 전투기록 수집(제거금지)"
			MonoSingleton<ResultManager>.instance.Add_Character_DamageInfo(this);

			if (IsPlayerOriginalTag() && (Info.UID > 0))
			{
				// Only player cards with a UID above 0 send their damage check values. The
				// dictionary values are copied into a fresh list for the summary.
				List<BrivaFen.TCheckValue> lstTimeCheck = new List<BrivaFen.TCheckValue>();
				lstTimeCheck = dicDmgCheckValue.Values.ToList();

				sCheckDamgeInfo.lCard_UID = this.Info.UID;
				sCheckDamgeInfo.lstCheck = new List<BrivaFen.TCheckValue>();
				sCheckDamgeInfo.lstCheck.AddRange(lstTimeCheck);
				MonoSingleton<CharManager>.instance.Add_Damage_CheckList(sCheckDamgeInfo);
			}
			#endregion "로컬 착용 전투기록 수집(제거금지)"

            // The sprite scale goes back to 1 and any tween is stopped, so the character is left
            // unscaled.
            fEndSpriteScale = 1.0f;
            SetRealTimeScale(1.0f);
            StopCoroutine("Loop_SpriteScale");

            if (MonoSingleton<StageManager>.instance.SummonerDeadGameOver)
            {
                // With summoner-death game over on, a dying summoner takes its whole side down
                // when its load type matches that side. The stage then checks whether the game has
                // ended.
                if (CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER)
                {
                    MonoSingleton<CharManager>.instance.isSummonerDead = true;

                    if (playerOriginalTag)
                    {
                        if (LoadType == Info_Char.E_LOAD_TYPE.PLAYER)     // 무조건 Summoner가 죽으면 우리편이 다 죽게 되므로 플레이어는 출생체일수밖에 없다... 따라서 CaptureMonster가 나올수가 없음...
                        {
                            MonoSingleton<CharManager>.instance.ForceKillAllPlayers();
                        }                        
                    }
                    else if (monsterOriginalTag)
                    {
                        if (LoadType == Info_Char.E_LOAD_TYPE.MONSTER)
                        {
                            MonoSingleton<CharManager>.instance.ForceKillAllMonsters();
                        }
                    }

                    MonoSingleton<StageManager>.instance.CheckGameEndOrNot();
                }
            }
        }
    }
    #endregion "Char 객체 Dead 처리 코드부분 END!"

    //! CardObject 사망 지연시간 처리.
    public void DelayTime_CardObject()
    {
        if (CharObjectType == CharManager.CHAR_OBJECT_TYPE.CARD)
        {
            // A battle cry start ends the wait at once.
            if (StateString == Char.STATE_TYPE.BattleCry && StateSubType == Char.STATE_TYPE_SUB.Start)
                fSummonWaitTime = 0;

            // While the wait runs down by Time.deltaTime per call, the card is held idle with no
            // target. The call that brings the wait to 0 still applies the hold.
            if (fSummonWaitTime > 0f)
            {
                fSummonWaitTime -= Time.deltaTime;
                if (fSummonWaitTime < 0f)
                    fSummonWaitTime = 0f;

                ChangeCharState(Char.STATE_TYPE.Idle, Char.STATE_TYPE_SUB.None);
                Target = null;
                UpdateAnimation();
            }
        }
    }

    //! 감염 (타종족으로 Tribe 속성변경)
    public void Char_Infection(Info_Char.E_TRIBE eTargetTribeType)
    {
        // Only Info.TribeType is changed here.
        Info.TribeType = eTargetTribeType;
    }


    public void Set_Sprite_Direction()
    {
        // Facing left gives an x scale of +1 and facing right gives -1, on both the root and the
        // skill object. The x scale is overwritten, so any other x magnitude is lost.
        float fDirection = IsDirectionLeft() ? 1.0f : -1.0f;

        #region "캐릭터 Origin객체 방향설정"
        Transform tr = cachingTR;
        Vector3 v3Scale = tr.localScale;
        v3Scale.x = fDirection;
        tr.localScale = v3Scale;
        #endregion

        #region "캐릭터 Skill_Object 방향설정"
        Transform skill_tr = Skill_Object.transform;
        v3Scale = skill_tr.localScale;
        v3Scale.x = fDirection;
        skill_tr.localScale = v3Scale;
        #endregion

        #region "캐릭터 DamageText 방향설정"
        _spriteChar.OnSpriteDirectionChanged(fDirection);
        #endregion
    }

    public void StartAttackDelay()
    {
        //! 공격딜레이
        bAttackEnable = false;
        // Attacks are disabled before the DelayTime coroutine is started by name.
        StartCoroutine("DelayTime");
    }

    public void KnockBackEffect(GameObject destKnockBackObject, Vector3 direction, float knockBackValue)
    {
        Transform tr = destKnockBackObject.transform;

        Vector3 pos = tr.position;
        // direction is used as a point, and the object is pushed away from it along the line
        // between them by knockBackValue; e.g. an object at (0,0,0), a point at (1,0,0) and a
        // value of 2 move it to (-2,0,0). When the two points coincide, Vector3.Normalize gives
        // zero and the object does not move.
        Vector3 v = Vector3.Normalize((direction - pos)) * -1.0f;

        tr.position = Vector3.MoveTowards(pos, pos + v * knockBackValue, knockBackValue);
    }
}
