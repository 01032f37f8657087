/*
 * Applies HP and energy changes to the character and gates, starts and aims its skills. HP lives
 * in slot 3 and energy in slot 20 of Info.nStatus. Each change updates the HUD through _spriteChar
 * when present and raises a TriggerManager event: the fourth argument is 0 for HP and 1 for
 * energy, and the fifth is 1 for a gain and 2 for a loss. CheckNeedInitSkillCustom walks linked
 * skill IDs recursively and fills dicAddSkillCustomSkillBase, which GetSkillCustomSkillBase reads
 * and DestroySkillCustom empties. The range checks and nearest-target pick all measure with
 * Calc_DamageCircle_Distance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
	/// <summary>
	/// Heals by iHP and clamps at MaxHP. num1 ends as the HP actually gained, which drives the heal
	/// text. Example: HP 80, MaxHP 100, iHP 30 gives num 110, so num1 becomes 20 and HP is set to
	/// 100. The HP-gain trigger event fires on every call, even when nothing was gained.
	/// </summary>
	public void HP_Recovery(int iHP, int skillPID = 0)
	{
		int iStatus_HP = 3;
		// The sum is used only to choose between adding the full amount and clamping to MaxHP.
		int num = Convert.ToInt32((float)this.GetHP() + ((float)iHP));
		int num1 = iHP;
		if (this.MaxHP >= num)
		{
			num1 = iHP;
			int num2 = this.GetHP() + num1;
			this.SetHP(num2);
		}
		else
		{
			// If HP already exceeds MaxHP, this difference is negative. HP is still set to MaxHP,
			// but num1 <= 0 suppresses the heal text and the effect.
			num1 = this.MaxHP - this.GetHP();
			this.SetHP(this.MaxHP);
		}
		if (num1 > 0)
		{
			if (this._spriteChar != null)
			{
				this._spriteChar.HUD_SetHealText(num1);
			}
			// The healing effect plays only for a nonzero skill, other than the character's base
			// skill, whose data has a healing table index above zero.
			if (MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillPID, false).iHealingTable_Index > 0 && skillPID != 0 && skillPID != this.GetMasterCharInfo().BaseSkillPID)
			{
				this.Show_HealingEffect();
			}
		}
		if (this._spriteChar != null)
		{
			// The HP bar reads slot 3 directly, right after SetHP has written it.
			this._spriteChar.HUD_SetHP(this.Info.nStatus[iStatus_HP], (float)this.MaxHP);
			if (this.IsPlayerTag())
			{
				MonoSingleton<UI_InGameUI_Manager>.instance.CheckHP(this.Info.UID);
			}
		}
		MonoSingleton<TriggerManager>.instance.SetEvent(this, null, 4, 0, 1, new object[0]);
	}

	/// <summary>
	/// Passes the negated current HP. Example: HP 50 gives iHP -50, so the slot drops to 0 and
	/// HP_Decrease runs its death path before the damage reaction is set.
	/// </summary>
	public void HP_Dead()
	{
		this.HP_Decrease(-this.GetHP(), false, false, false, 0);
		this.SetDamageReaction(false, true, false);
	}

	/// <summary>
	/// iHP is a signed amount added to HP, so damage arrives negative, as the callers in this file
	/// pass it. The whole call is ignored while bBuffType[7] is set. For a raid boss, or when
	/// bDelDamage is true and HP exceeds iHP, the HP slot is left untouched, but the HUD and events
	/// below still run.
	/// </summary>
	public void HP_Decrease(int iHP, bool bCritical = false, bool bAddDamage = false, bool bDelDamage = false, int delDamage = 0)
	{
		if (this.bBuffType[7])
		{
			return;
		}
		int iStatus_HP = 3;
		if (!this.isRaidBoss)
		{
			if (this.GetHP() > iHP)
			{
				if (!bDelDamage)
				{
					// A negative delDamage shrinks the damage. Example: iHP -100 and delDamage -30
					// give num -70, so 70 HP is removed instead of 100.
					if (delDamage < 0)
					{
						int num = iHP - delDamage;
						Info_Stat.CharStat_Values nStatus = this.Info.nStatus;
						int num1 = iStatus_HP;
						nStatus[num1] = nStatus[num1] + (float)num;
					}
					else
					{
						Info_Stat.CharStat_Values charStatValuesPointer = this.Info.nStatus;
						int num2 = iStatus_HP;
						charStatValuesPointer[num2] = charStatValuesPointer[num2] + (float)iHP;
					}
				}
			}
			else
			{
				// When current HP does not exceed iHP, HP is zeroed rather than adjusted. This
				// branch runs even if bDelDamage is set.
				this.Info.nStatus[iStatus_HP] = 0f;
			}
		}
		if (this._spriteChar != null)
		{
			this._spriteChar.HUD_SetHP((float)this.GetHP(), (float)this.MaxHP);
			if (this.IsPlayerTag())
			{
				MonoSingleton<UI_InGameUI_Manager>.instance.CheckHP(this.Info.UID);
			}
			// The HUD receives the signed iHP. A plain hit shows a normal damage number, and the
			// add and delete flags pick the other displays; add wins if both are set.
			if (!bAddDamage && !bDelDamage)
			{
				this._spriteChar.HUD_SetDamage(iHP, bCritical);
			}
			else if (bAddDamage)
			{
				this._spriteChar.HUD_AddDamage(iHP);
			}
			else if (bDelDamage)
			{
				this._spriteChar.HUD_DelDamage(iHP);
			}
		}
		if (this.GetHP() > 0)
		{
			MonoSingleton<TriggerManager>.instance.SetEvent(this, null, 4, 0, 2, new object[0]);
		}
		// At zero or below, the character is removed from the TriggerManager before its
		// abnormal-death reaction runs.
		if (this.GetHP() <= 0)
		{
			MonoSingleton<TriggerManager>.instance.Delete_CharObject(this);
			this.SetDamageReactionAbnormalDead();
		}
	}

	private void Show_HealingEffect()
	{
		this.BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Healing);
	}

	/// <summary>
	/// Coroutine that drains EnergyHealInfoList in order. The first entry applies after one frame,
	/// because fDelayTime starts at 0, and each later entry waits out the previous entry's
	/// fDelayTime. Example: entries (10, 1.0s) and (20, 0.5s) add 10, wait one second, add 20, and
	/// the loop ends as soon as the list is empty.
	/// </summary>
	private IEnumerator Energy_TickTime_Recovery()
	{
		float fDelayTime = 0f;
		while (this.EnergyHealInfoList.Count > 0)
		{
			yield return new WaitForEndOfFrame();
			// While the skill manager needs pause time for this character, the countdown is
			// frozen.
			if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this))
			{
				continue;
			}
			fDelayTime = fDelayTime - Time.deltaTime;
			if (fDelayTime <= 0f)
			{
				// Any exception from the recovery or from indexing the list ends the coroutine and
				// leaves the remaining entries queued.
				try
				{
					this.Energy_Recovery(this.EnergyHealInfoList[0].iValue, true);
					fDelayTime = this.EnergyHealInfoList[0].fDelayTime;
					this.EnergyHealInfoList.RemoveAt(0);
				}
				catch
				{
					break;
				}
			}
		}
		yield return null;
	}

	public void Energy_RecoveryAsMax()
	{
		// MaxMP still passes through the stage-mode adjustment inside Energy_Recovery, and the
		// result is clamped to MaxMP.
		this.Energy_Recovery(this.MaxMP, true);
	}

	/// <summary>
	/// The stage manager first adjusts the amount by stage mode and by whether this character is
	/// tagged as a monster. Every step after that uses the adjusted value, then clamps at MaxMP.
	/// </summary>
	public void Energy_Recovery(int iEnergy, bool bShowText = true)
	{
		iEnergy = MonoSingleton<StageManager>.instance.InGame_Adjust_AddMP_ByStageMode(iEnergy, this.IsMonsterTag());
		int iStatus_MP = 20;
		int num = Convert.ToInt32(this.Info.nStatus[iStatus_MP] + (float)iEnergy);
		if (this.MaxMP > num)
		{
			Info_Stat.CharStat_Values charStatValuesPointer = this.Info.nStatus;
			int num1 = iStatus_MP;
			charStatValuesPointer[num1] = charStatValuesPointer[num1] + (float)iEnergy;
		}
		else
		{
			this.Info.nStatus[iStatus_MP] = (float)this.MaxMP;
		}
		if (iEnergy > 0 && bShowText)
		{
			this.SetVariationMpText(iEnergy);
		}
		// iLastRecoveryMana accumulates until it reaches 200, then the next call resets it to 0
		// and discards that call's amount. Example: 190 plus 15 gives 205, and the following call
		// sets it to 0.
		if (this.iLastRecoveryMana < 200)
		{
			this.iLastRecoveryMana = this.iLastRecoveryMana + iEnergy;
		}
		else
		{
			this.iLastRecoveryMana = 0;
		}
		// Zero or negative amounts raise no energy-gain event and show no text.
		if (iEnergy > 0)
		{
			MonoSingleton<TriggerManager>.instance.SetEvent(this, null, 4, 1, 1, new object[0]);
		}
	}

	/// <summary>
	/// Energy is floored at 0 when iMP meets or exceeds the current value. The energy-loss event
	/// fires only for positive iMP.
	/// </summary>
	public void Energy_Decrease(int iMP)
	{
		if (this.GetEnergyValue() <= iMP)
		{
			this.Info.nStatus[20] = 0f;
		}
		else
		{
			Info_Stat.CharStat_Values charStatValuesPointer = this.Info.nStatus;
			int num = 20;
			charStatValuesPointer[num] = charStatValuesPointer[num] - (float)iMP;
		}
		if (iMP > 0)
		{
			MonoSingleton<TriggerManager>.instance.SetEvent(this, null, 4, 1, 2, new object[0]);
		}
	}

	/// <summary>
	/// Decides whether the battle-cry skill should be created now. A resurrection skill is first
	/// recorded in Info.sHaveSkill_Resurrection. It returns false if it carries no buff, no aura,
	/// and no physical or magic damage, because nothing remains to cast immediately.
	/// </summary>
	public bool Check_BattleCry_Skill(int iSkillIndex)
	{
		Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iSkillIndex, false);
		if (skillData.iUseNotBattleCrySkill == 1)
		{
			return false;
		}
		if (skillData.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION)
		{
			this.Info.sHaveSkill_Resurrection.Init();
			this.Info.sHaveSkill_Resurrection.bFlag = true;
			this.Info.sHaveSkill_Resurrection.iValue = skillData.iPID;
			this.Info.sHaveSkill_Resurrection.iTargetTableIndex = skillData.iTargetInfoTable_Index;
			this.Info.sHaveSkill_Resurrection.SetTargetInfo(skillData.TargetCharType);
			if (skillData.iBuffTable_Index == 0 && skillData.iAuraBuffTable_Index == 0 && ((skillData.sDamage.nValPlus == 0 && skillData.sDamage.fValPer == 0f) && (skillData.sMagicDamage.nValPlus == 0 && skillData.sMagicDamage.fValPer == 0f)))
			{
				return false;
			}
		}
		// An aura skill registers a stage buff with a count of 1 and flags the CharManager to
		// rebuild auras. This step still runs for resurrection skills that have effects.
		if (skillData.iAuraBuffTable_Index > 0)
		{
			int num = 1;
			MonoSingleton<CharManager>.instance.Add_StageBuff(this, iSkillIndex, num);
			MonoSingleton<CharManager>.instance.bAuraBuffModify = true;
		}
		return true;
	}

	/// <summary>
	/// A NONE tribe or job in targetType matches any character; any other mismatch refuses the
	/// swap. On success the tag flips between player and monster, and Target is cleared so the
	/// character picks from its new enemies.
	/// </summary>
	public bool Change_Fascination(Info_Char.CharCardType targetType)
	{
		if (this.Info.TribeType != targetType.TribeType && targetType.TribeType != Info_Char.E_TRIBE.NONE)
		{
			return false;
		}
		if (this.Info.JobClassType != targetType.JobClassType && targetType.JobClassType != Info_Char.E_JOB_CLASS.NONE)
		{
			return false;
		}
		if (this.IsPlayerTag())
		{
			base.tag = c_tagMonster;
		}
		else if (this.IsMonsterTag())
		{
			base.tag = c_tagPlayer;
		}
		if (this.Target != null)
		{
			this.Target = null;
		}
		return true;
	}

	/// <summary>
	/// Flips the tag the same way without any check, so a second call swaps the character back
	/// again.
	/// </summary>
	public void Return_Fascination()
	{
		if (this.IsPlayerTag())
		{
			base.tag = c_tagMonster;
		}
		else if (this.IsMonsterTag())
		{
			base.tag = c_tagPlayer;
		}
		this.Target = null;
	}

	public void StartSkillAction(GameObject skillActionData, Info_Skill.Master_Skill skillBase = null)
	{
		// A missing table component or an empty action list makes this a no-op.
		SkillActionTableData component = skillActionData.GetComponent<SkillActionTableData>();
		if (component == null || component.listSkillAction.Count <= 0)
		{
			return;
		}
		// An existing SkillActionPlay is reused; one is added to cachingGO only when none is
		// found.
		this.mSkillActionPlay = base.GetComponent<SkillActionPlay>();
		if (this.mSkillActionPlay == null)
		{
			this.mSkillActionPlay = this.cachingGO.AddComponent<SkillActionPlay>();
		}
		this.mSkillActionPlay.InitSkillActionPlay(component, skillBase, this);
	}

	/// <summary>
	/// Like Energy_Recovery, it adjusts by stage mode and clamps at MaxMP. It differs in that it
	/// always raises the gain event, even for zero, shows a formatted state text instead of MP
	/// text, refreshes the character-state UI and leaves iLastRecoveryMana alone.
	/// </summary>
	public void Set_Kill_EnergyRecovery(int iEnergy)
	{
		iEnergy = MonoSingleton<StageManager>.instance.InGame_Adjust_AddMP_ByStageMode(iEnergy, this.IsMonsterTag());
		int iStatus_MP = 20;
		int num = Convert.ToInt32(this.Info.nStatus[iStatus_MP] + (float)iEnergy);
		if (this.MaxMP >= num)
		{
			Info_Stat.CharStat_Values charStatValuesPointer = this.Info.nStatus;
			int num1 = iStatus_MP;
			charStatValuesPointer[num1] = charStatValuesPointer[num1] + (float)iEnergy;
		}
		else
		{
			this.Info.nStatus[iStatus_MP] = (float)this.MaxMP;
		}
		MonoSingleton<TriggerManager>.instance.SetEvent(this, null, 4, 1, 1, new object[0]);
		StringBuilder stringBuilders = new StringBuilder();
		stringBuilders.AppendFormat("Stat45+\n+Stat5+{0}", iEnergy);
		this.SetVariationState(stringBuilders.ToString(), true);
		MonoSingleton<UI_InGameUI_Manager>.instance.CheckCharState(this.Info.UID);
	}

	/// <summary>
	/// Every check must pass. Game end, disabled attack, stop state including the fear flag, moving
	/// to a skill target, an ongoing skill motion, a pending trigger skill, a battle-cry-type
	/// animation or any summon card in motion returns false.
	/// </summary>
	public bool Check_Use_Skill_Able()
	{
		if (MonoSingleton<StageManager>.instance.isGameEnd)
		{
			return false;
		}
		if (!this.bAttackEnable)
		{
			return false;
		}
		// Besides refusing, a stop state also clears a skill motion that was in progress.
		if (this.Check_Stop_State(true))
		{
			if (this.isSkillMotining)
			{
				this.Set_SkillUseMotion_Flag(false);
			}
			return false;
		}
		if (this.IsMovelToSkillTarget)
		{
			return false;
		}
		if (this.isSkillMotining)
		{
			return false;
		}
		if (this.IsTriggerUseable)
		{
			return false;
		}
		if (this._spriteChar.Ani_IsPlayingSortOfBattleCry())
		{
			return false;
		}
		return MonoSingleton<UI_InGameUI_Manager>.instance.GetMoveSummonCardCount() <= 0;
	}

	/// <summary>
	/// Appends one entry per slot whose skill index is &gt;= 0, without clearing UseSkillList
	/// first. A slot qualifies if the global skill-open flag is set, if the card UID is not
	/// positive, or if that card slot holds a skill PID.
	/// </summary>
	public void Init_Use_Skill_List(bool bAllUseAutoPlay = false)
	{
		PlayerCharInfo playerCharInfo = MonoSingleton<Info_Manager>.instance.Card.FindCard(this.Info.UID, false);
		int length = this.Info.UnitSkillSlot.Length;
		for (int i = 0; i < length; i++)
		{
			int item = this.Info.UnitSkillSlot[i];
			if (item >= 0)
			{
				if (MonoSingleton<SR_Global>.instance.bSkillOpenCount || !(playerCharInfo.nCard_UID > (long)0) || playerCharInfo.SkillSlot[i].iSkillPID > 0)
				{
					// Stored slot numbers are 1-based. Slot 1 (i == 0) is the gauge-driven active
					// skill that pauses animation and auto-plays only when bAllUseAutoPlay is set;
					// the other slots always auto-play and need no gauge.
					int num = 1 + i;
					Char.sUseSkillList useSkillList = new Char.sUseSkillList();
					useSkillList.iSlotIndex = num;
					useSkillList.iSkillIndex = item;
					useSkillList.bUsePauseAnimation = false;
					useSkillList.bNeedSkillGauage = false;
					useSkillList.bUseAutoPlay = true;
					if (i == 0)
					{
						useSkillList.bUseAutoPlay = bAllUseAutoPlay;
						useSkillList.bNeedSkillGauage = true;
						useSkillList.bUsePauseAnimation = true;
					}
					this.UseSkillList.Add(useSkillList);
				}
			}
		}
	}

	/// <summary>
	/// Returns true if any of the eight listed buff flags is set. The bBuffType[MAX_BUFF] flag
	/// counts only when bFearCheck is true.
	/// </summary>
	public bool Check_Stop_State(bool bFearCheck = false)
	{
		if (this.bBuffType[4] || this.bBuffType[2] || this.bBuffType[16] || this.bBuffType[24] || this.bBuffType[8] || this.bBuffType[9] || this.bBuffType[12] || this.bBuffType[17])
		{
			return true;
		}
		return (!bFearCheck ? false : this.bBuffType[MAX_BUFF]);
	}

	/// <summary>
	/// Knockback values from the skill table are scaled by the character's Weight. Example: 100
	/// with weight 1.5 gives 150; Convert.ToInt32 rounds halves to even. A zero or missing table
	/// value leaves the previous field value in place.
	/// </summary>
	public void Set_Damage_KnockBackDistance(int iSkillIndex)
	{
		Info_Skill.Master_Skill masterSkill;
		if (!MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iSkillIndex, out masterSkill))
		{
			return;
		}
		float weight = this.Info.Weight;
		if (masterSkill.iDamageKnockBack > 0)
		{
			this.iDamageKnockBack = Convert.ToInt32((float)masterSkill.iDamageKnockBack * weight);
		}
		if (masterSkill.iDeadKnockBack > 0)
		{
			this.iDeadKnockBack = Convert.ToInt32((float)masterSkill.iDeadKnockBack * weight);
		}
	}

	public void Add_DamageValue(int iDamageABS)
	{
		this.iTotalAttackDamage = this.iTotalAttackDamage + iDamageABS;
	}

	public void Clear_Energy()
	{
		this.Info.nStatus[20] = 0f;
	}

	/// <summary>
	/// A non-boss loses all its HP, and a boss loses half by integer division. Example: boss HP 101
	/// loses 50 and keeps 51.
	/// </summary>
	public void Set_FatalBlow_Damage()
	{
		if (!this.isBossMonster)
		{
			this.HP_Decrease(this.GetHP() * -1, false, false, false, 0);
		}
		else
		{
			this.HP_Decrease(this.GetHP() / 2 * -1, false, false, false, 0);
		}
	}

	public bool Check_ActiveSkill_NeedEnergy()
	{
		// True when slot 1's required gauge is at least the current energy. Example: requirement
		// 100 with energy 100 gives true.
		return (float)this.SkillBaseData[1].Base_Info.iSkillNeedUseGauge >= this.Info.nStatus[20];
	}

	public void Show_SkillPlayEffect()
	{
		this.BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Skill_Play);
	}

	public void Show_BattleCryFocusEffect()
	{
		// The character attribute, minus one, indexes the focus effect, so attribute 1 maps to
		// effect 0.
		this.iBattleCryFocusEffectNumber = (int)MonoSingleton<Info_Manager>.instance.Char.GetCharAttribute(this.Info.PID) - 1;
		CharEffectLinker.E_BASE_EFFECT skillFocusBaseEffect = CharEffectLinker.GetSkillFocus_BaseEffect(this.iBattleCryFocusEffectNumber);
		this.BaseEffect_SetActive(skillFocusBaseEffect);
	}

	public void StartAutoMaxGaugeTimeSecond(int delayTimeSecond)
	{
		base.StartCoroutine(this.AutoMaxGaugeTimeSecondProcess(delayTimeSecond));
	}

	/// <summary>
	/// Runs until the coroutine is stopped or its object is disabled or destroyed. Every delayTime
	/// seconds of scaled time, it adds a full MaxMP of skill gauge. The countdown holds while the
	/// skill button flag is set and restarts from delayTime after each grant.
	/// </summary>
	private IEnumerator AutoMaxGaugeTimeSecondProcess(int delayTime)
	{
		float fDelayTime = (float)delayTime;
		while (true)
		{
			yield return new WaitForEndOfFrame();
			if (MonoSingleton<SkillManager>.instance.bBtnSkill)
			{
				continue;
			}
			fDelayTime = fDelayTime - TimeUtil.timeScale * TimeUtil.deltaTime;
			if (fDelayTime <= 0f)
			{
				fDelayTime = (float)delayTime;
				this.AddSkillUseNeedGauge(this.MaxMP);
			}
		}
	}

	/// <summary>
	/// A pending trigger skill takes precedence over the battle-cry slot. The battle cry is created
	/// in slot 5, and in that branch the skill motion flag and motion-player registration are
	/// cleared whether or not the skill was created.
	/// </summary>
	private void Do_BattleCrySkill()
	{
		this.bBattleCryEventDelayFlag = true;
		if (this.IsTriggerUseable)
		{
			this.Play_TriggerActEffect();
			MonoSingleton<SkillManager>.instance.CreateSkill(this, this.iTriggerSkillSlot, this.iTriggerSkillID, true);
			this.IsTriggerUseable = false;
		}
		else if (this.Info.Skill_BattleCrySlot > 0)
		{
			bool flag = this.Check_BattleCry_Skill(this.Info.Skill_BattleCrySlot);
			if (flag)
			{
				MonoSingleton<SkillManager>.instance.CreateSkill(this, 5, this.Info.Skill_BattleCrySlot, true);
			}
			this.IsTriggerUseable = false;
			this.Set_SkillUseMotion_Flag(false);
			MonoSingleton<CharManager>.instance.DelSkillMotionPlayer(this);
		}
		if (this.IsPlayerTag())
		{
			MonoSingleton<StageManager>.instance.Sub_SpawnCard_Count();
		}
		// While the stage battle-cry animation is still playing, the character is parked in a
		// Debuff/Stop state instead of ending its battle cry.
		if (!MonoSingleton<StageManager>.instance.IsBattleCryAnimationing)
		{
			this.ChangeCharState(Char.STATE_TYPE.BattleCry, Char.STATE_TYPE_SUB.End);
		}
		else
		{
			this.ChangeCharState(Char.STATE_TYPE.Debuff, Char.STATE_TYPE_SUB.Stop);
		}
	}

	public void ShowSkillTooltip(int skillindex)
	{
		this._spriteChar.HUD_SkillTooltip(skillindex);
	}

	/// <summary>
	/// Starts the card skill in iSkillSlot, which is 1-based. The current position is passed as the
	/// next move position. The slot, the PID and the skill motion flag are set before the dash
	/// checks, so a false return leaves them set.
	/// </summary>
	public bool PlayCardSkill(int iSkillSlot, int iSkillPID, ref Skill_Base sSkillBaseData)
	{
		Vector3 vector3 = this.cachingTR.position;
		this.Set_MoveNextPos(ref vector3);
		this.iUseSkillSlot = iSkillSlot;
		this.iUseSkillIndex = iSkillPID;
		this.Set_SkillUseMotion_Flag(true);
		bool flag = false;
		// A dash skill may start only from Move or Idle and only when a target exists. It is
		// created at once instead of through an animation.
		if (sSkillBaseData.Base_Info.bDashSkill)
		{
			if (this.StateString != Char.STATE_TYPE.Move && this.StateString != Char.STATE_TYPE.Idle)
			{
				return false;
			}
			if (MonoSingleton<SkillManager>.instance.bIsEmptyTargetCharacter(this))
			{
				return false;
			}
			flag = true;
		}
		this.Show_SkillPlayEffect();
		if (flag)
		{
			MonoSingleton<SkillManager>.instance.CreateSkill(this, this.iUseSkillSlot, this.iUseSkillIndex, false);
		}
		else if (sSkillBaseData.Base_Info.eMotionName == SpriteAniName.E_TYPE.Unknown)
		{
			this.Ani_PlayAttack();
		}
		else if (!this.Ani_Play(sSkillBaseData.Base_Info.eMotionName, true))
		{
			Debug.LogError(string.Concat(base.name, " - No AniClip : ", sSkillBaseData.Base_Info.eMotionName.ToString()));
			this.Ani_PlayAttack();
		}
		// Non-dash skills always enter the Attack/Skill state; dash skills enter it only when
		// their first target is present.
		if (!flag)
		{
			this.bAttackEnable = true;
			this.ChangeCharState(Char.STATE_TYPE.Attack, Char.STATE_TYPE_SUB.Skill);
		}
		else if (sSkillBaseData.TargetChar != null && sSkillBaseData.TargetChar[0] != null)
		{
			this.bAttackEnable = true;
			this.ChangeCharState(Char.STATE_TYPE.Attack, Char.STATE_TYPE_SUB.Skill);
		}
		// The memorized slot is 0-based, hence the minus one.
		this.UseSkillSlotMemorize(iSkillPID, iSkillSlot - 1);
		// Only the non-dash slot-1 skill pauses the animation, matching the pause flag
		// Init_Use_Skill_List gives that slot.
		if (!flag && iSkillSlot == 1)
		{
			this.iUseSkillIndex = iSkillPID;
			this.Skill_PauseAnimation();
		}
		return true;
	}

	/// <summary>
	/// Preloads custom skill objects for every skill the master character record can use. Unit
	/// skill PIDs are passed without a positive check; CheckNeedInitSkillCustom's TryGetSkillData
	/// lookup decides what is handled.
	/// </summary>
	private void SkillTable_InitSkillCustomCheck()
	{
		Info_Char.Master_Char masterCharInfo = this.Info.masterRef;
		if (masterCharInfo.BaseSkillPID > 0)
		{
			this.CheckNeedInitSkillCustom(masterCharInfo.BaseSkillPID);
		}
		for (int i = 0; i < masterCharInfo.UnitSkillPIDs.Count; i++)
		{
			this.CheckNeedInitSkillCustom(masterCharInfo.UnitSkillPIDs[i]);
		}
		if (masterCharInfo.BattleCrySkillPID > 0)
		{
			this.CheckNeedInitSkillCustom(masterCharInfo.BattleCrySkillPID);
		}
		if (masterCharInfo.AbilitySkillPID > 0)
		{
			this.CheckNeedInitSkillCustom(masterCharInfo.AbilitySkillPID);
		}
	}

	/// <summary>
	/// iSkillID comes from dicTriggerInfo. A match among the unit skills sets the 1-based slot.
	/// Ability (6) and battle cry (5) are tried only if iSlotIndex is still -1, so the caller must
	/// pass -1 in; otherwise the value stays unchanged.
	/// </summary>
	public void GetSkilIDandSkillSlotIndexByTriggerID(int iTriggerID, ref int iSkillID, ref int iSlotIndex)
	{
		Info_Char.Master_Char masterCharInfo = this.Info.masterRef;
		iSkillID = this.dicTriggerInfo[iTriggerID];
		for (int i = 0; i < masterCharInfo.UnitSkillPIDs.Count; i++)
		{
			if (iSkillID == masterCharInfo.UnitSkillPIDs[i])
			{
				iSlotIndex = i + 1;
				break;
			}
		}
		if (iSlotIndex == -1)
		{
			if (iSkillID == masterCharInfo.AbilitySkillPID)
			{
				iSlotIndex = 6;
				return;
			}
			if (iSkillID == masterCharInfo.BattleCrySkillPID)
			{
				iSlotIndex = 5;
			}
		}
	}

	/// <summary>
	/// Depth-first walk of every skill reachable from skillPID. Each linked skill is expanded first
	/// and then cached. The recursion keeps no record of visited PIDs, so it ends only if the table
	/// links form no cycle.
	/// </summary>
	public void CheckNeedInitSkillCustom(int skillPID)
	{
		Info_Skill.Master_Skill masterSkill;
		if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(skillPID, out masterSkill))
		{
			if (masterSkill.iCharAniEventUseSkillPID > 0)
			{
				this.CheckNeedInitSkillCustom(masterSkill.iCharAniEventUseSkillPID);
				this.AddSkillCustomSkillBaseListFunction(masterSkill.iCharAniEventUseSkillPID);
			}
			int[] numArray = new int[3];
			// A reaction-style skill stops the walk after its animation-event link. numArray is
			// filled by that check but not read here.
			if (!MonoSingleton<SpawnObjectManager>.instance.IsReActionSkillStyle(masterSkill, ref numArray))
			{
				if (masterSkill.iStraightSkillID > 0)
				{
					this.CheckNeedInitSkillCustom(masterSkill.iStraightSkillID);
					MonoSingleton<ObjectSkillManager>.instance.CheckObjectSkill_Init(this, MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(masterSkill.iStraightSkillID, false));
					this.AddSkillCustomSkillBaseListFunction(masterSkill.iStraightSkillID);
				}
				if (masterSkill.goSkillActionTableData != null)
				{
					SkillActionTableData component = masterSkill.goSkillActionTableData.GetComponent<SkillActionTableData>();
					if (component != null)
					{
						List<int> skillPIDAllList = component.GetSkillPIDAllList();
						for (int i = 0; i < skillPIDAllList.Count; i++)
						{
							this.CheckNeedInitSkillCustom(skillPIDAllList[i]);
							this.AddSkillCustomSkillBaseListFunction(skillPIDAllList[i]);
						}
					}
				}
				if (masterSkill.iSummon_Card_Index > 0 && masterSkill.iSummon_End_CallSkillID > 0)
				{
					this.CheckNeedInitSkillCustom(masterSkill.iSummon_End_CallSkillID);
					this.AddSkillCustomSkillBaseListFunction(masterSkill.iSummon_End_CallSkillID);
				}
				if (masterSkill.iDefensiveMatrixDestroy_CallSkillID > 0)
				{
					this.CheckNeedInitSkillCustom(masterSkill.iDefensiveMatrixDestroy_CallSkillID);
					this.AddSkillCustomSkillBaseListFunction(masterSkill.iDefensiveMatrixDestroy_CallSkillID);
				}
				if (masterSkill.iTriggerTable_Index > 0)
				{
					Info_Trigger.Master_Trigger triggerInfo = MonoSingleton<Info_Manager>.instance.Trigger.GetTriggerInfo(masterSkill.iTriggerTable_Index);
					if (triggerInfo.iCalledSkillPID > 0)
					{
						this.CheckNeedInitSkillCustom(triggerInfo.iCalledSkillPID);
						this.AddSkillCustomSkillBaseListFunction(triggerInfo.iCalledSkillPID);
					}
					// A trigger with target kind 6 has its iTargetBecome treated as a further
					// skill PID.
					if (triggerInfo.iTargetWhat == 6)
					{
						this.CheckNeedInitSkillCustom(triggerInfo.iTargetBecome);
						this.AddSkillCustomSkillBaseListFunction(triggerInfo.iTargetBecome);
					}
				}
			}
		}
	}

	/// <summary>
	/// Caches at most one Skill_Base per PID. Non-positive PIDs are ignored. A failed lookup caches
	/// nothing, so a later call tries again.
	/// </summary>
	public void AddSkillCustomSkillBaseListFunction(int customSkillPID)
	{
		if (customSkillPID <= 0)
		{
			return;
		}
		if (!this.dicAddSkillCustomSkillBase.ContainsKey(customSkillPID))
		{
			Skill_Base skillBase = MonoSingleton<SpawnObjectManager>.instance.Find_Skill(this.Info.PID, customSkillPID, base.tag);
			if (skillBase == null)
			{
				return;
			}
			this.dicAddSkillCustomSkillBase.Add(customSkillPID, skillBase);
		}
	}

	public Skill_Base GetSkillCustomSkillBase(int customSkillPID)
	{
		if (!this.dicAddSkillCustomSkillBase.ContainsKey(customSkillPID))
		{
			return null;
		}
		return this.dicAddSkillCustomSkillBase[customSkillPID];
	}

	/// <summary>
	/// The values are copied to a list before destroying, and Unity destroys them at the end of the
	/// frame. With bAddRoot the dictionary becomes null, so the add and lookup methods above cannot
	/// be used afterwards.
	/// </summary>
	public void DestroySkillCustom(bool bAddRoot = false)
	{
		List<Skill_Base> skillBases = this.dicAddSkillCustomSkillBase.Values.ToList<Skill_Base>();
		for (int i = skillBases.Count - 1; i >= 0; i--)
		{
			UnityEngine.Object.Destroy(skillBases[i]);
		}
		skillBases = null;
		if (bAddRoot)
		{
			this.dicAddSkillCustomSkillBase = null;
		}
		else
		{
			this.dicAddSkillCustomSkillBase.Clear();
		}
	}

	/// <summary>
	/// Clearing _bExceptionTargetting_ lets Set_Target_Direction turn the character again.
	/// </summary>
	public void SkillActionStateEnd()
	{
		this.Set_SkillUseMotion_Flag(false);
		this.Ani_PlayIdle();
		this.ChangeCharState(Char.STATE_TYPE.Wait, Char.STATE_TYPE_SUB.None);
		this._bExceptionTargetting_ = false;
	}

	public float Calc_DamageCircle_Distance()
	{
		return this.Calc_DamageCircle_Distance(this.Target);
	}

	/// <summary>
	/// Planar distance that ignores z, counts vertical separation at half weight and subtracts both
	/// sprite radii unless the x positions are equal. Example: delta (300, 100) with radii 40 and
	/// 30 gives sqrt(300² + 50²) ≈ 304.1, then 234.1. Overlapping sprites yield a negative value. A
	/// null target yields 0.
	/// </summary>
	public float Calc_DamageCircle_Distance(Char charTarget)
	{
		if (charTarget == null)
		{
			return 0f;
		}
		Vector3 vector3 = this.cachingTR.position;
		Vector3 vector31 = charTarget.cachingTR.position;
		float spriteRadius = this.SpriteRadius;
		float single = charTarget.SpriteRadius;
		Vector3 vector32 = vector31 - vector3;
		vector32.z = 0f;
		vector32.y *= 0.5f;
		float single1 = vector32.magnitude;
		if (vector32.x != 0f)
		{
			single1 -= spriteRadius;
			single1 -= single;
		}
		return single1;
	}

	/// <summary>
	/// Starts with the first element as the target, so if every distance is 9999 or more, Target
	/// stays TargetChars[0]. Returns false only for a null or empty array.
	/// </summary>
	public bool SelectSetTargetWithNearestEnemy(Char[] TargetChars)
	{
		if (TargetChars == null || TargetChars.Length <= 0)
		{
			return false;
		}
		float single = 9999f;
		float single1 = 0f;
		this.Target = TargetChars[0];
		for (int i = 0; i < TargetChars.Length; i++)
		{
			single1 = this.Calc_DamageCircle_Distance(TargetChars[i]);
			if (single > single1)
			{
				single = single1;
				this.Target = TargetChars[i];
			}
		}
		return true;
	}

	public bool Check_AttackRange_Move(int iMinRange, int iMaxRange)
	{
		return this.Check_AttackRange_Move(this.Target, iMinRange, iMaxRange);
	}

	/// <summary>
	/// Returns true when otherChar is within [iMinRange, iMaxRange]. Otherwise it orders a move
	/// that brings the character into range and returns false.
	/// </summary>
	public bool Check_AttackRange_Move(Char otherChar, int iMinRange, int iMaxRange)
	{
		if (otherChar == null)
		{
			return false;
		}
		// While already heading to a skill target that stands still, a moving character with a
		// target just keeps moving.
		if (this.IsMovelToSkillTarget && otherChar.StateString != Char.STATE_TYPE.Move)
		{
			if (this.StateString == Char.STATE_TYPE.Move && this.Target != null)
			{
				return false;
			}
			this.StateString = Char.STATE_TYPE.Move;
		}
		float single = this.Calc_DamageCircle_Distance(otherChar);
		Vector3 vector3 = Vector3.Normalize(otherChar.cachingTR.position - base.transform.position);
		// Shortcut: the same target, within max range, still at the remembered vecTargetPos.
		if (this.Target == otherChar && single <= (float)iMaxRange && this.vecTargetPos.Equals(otherChar.cachingTR.position))
		{
			return true;
		}
		// Too close: it backs away by (iMinRange - distance) along the line to the target, plus 35
		// more on x. Example: distance 50, min 100 and the target to the right moves 50 left, then
		// 35 further left.
		if (single < (float)iMinRange)
		{
			Vector3 vector31 = vector3 * (single - (float)iMinRange);
			Vector3 vector32 = base.transform.position + vector31;
			float single1 = 0f;
			if (vector3.x <= 0f)
			{
				single1 = 35f;
				vector32.x += single1;
			}
			else
			{
				single1 = 35f;
				vector32.x -= single1;
			}
			this.MoveToPosition(ref vector32);
			this.IsMovelToSkillTarget = true;
			return false;
		}
		// Too far: it advances by (distance - iMaxRange) and overshoots 35 on x toward the target.
		// Example: distance 500, max 300 and the target to the right moves 235 right, landing near
		// 265.
		if (single > (float)iMaxRange)
		{
			Vector3 vector33 = vector3 * (single - (float)iMaxRange);
			Vector3 vector34 = base.transform.position + vector33;
			float single2 = 0f;
			if (vector3.x <= 0f)
			{
				single2 = 35f;
				vector34.x -= single2;
			}
			else
			{
				single2 = 35f;
				vector34.x += single2;
			}
			this.MoveToPosition(ref vector34);
			this.IsMovelToSkillTarget = true;
			return false;
		}
		return true;
	}

	public bool Check_AttackRange_NotMove(int iMinRange, int iMaxRange)
	{
		return this.Check_AttackRange_NotMove(this.Target, iMinRange, iMaxRange);
	}

	/// <summary>
	/// Same tests as the moving version, but it never issues a move or changes state.
	/// </summary>
	public bool Check_AttackRange_NotMove(Char otherChar, int iMinRange, int iMaxRange)
	{
		float single = this.Calc_DamageCircle_Distance(otherChar);
		if (this.Target == otherChar && single <= (float)iMaxRange && this.vecTargetPos.Equals(otherChar.cachingTR.position))
		{
			return true;
		}
		if (single < (float)iMinRange || single > (float)iMaxRange)
		{
			return false;
		}
		return true;
	}

	public void Check_LastAttack(Info_Skill.Master_Skill sSkillInfo, ref int iDamage)
	{
	}

	/// <summary>
	/// No turn happens while _bExceptionTargetting_ is set; SkillActionStateEnd clears it.
	/// </summary>
	public void Set_Target_Direction(Char targetChar)
	{
		if (targetChar == null)
		{
			return;
		}
		if (this._bExceptionTargetting_)
		{
			return;
		}
		Vector3 vector3 = Vector3.zero;
		vector3 = this.Calc_DirectionX(targetChar.cachingTR.position, this.cachingTR.position);
		this.Set_Direction(vector3);
	}

	/// <summary>
	/// Looks up the spell linked to skillPID and returns its enhance value for the applicable
	/// enhance level. A missing spell returns 0, and a game mode not listed leaves the level at 0.
	/// </summary>
	public float GetSpellEnhanceValue(int skillPID)
	{
		float handWork = 0f;
		int spellInfoBySkillPID = MonoSingleton<Info_Manager>.instance.Spell.GetSpellInfoBySkillPID(skillPID);
		Info_Spell.Master_Spell masterSpell = null;
		MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(spellInfoBySkillPID, out masterSpell);
		if (masterSpell == null)
		{
			Debug.Log("sSpellInfo is null");
			return 0f;
		}
		byte byEnhance = 0;
		switch (MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode())
		{
			case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
			case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
			case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
			case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
			case Info_Map.EGAME_MODE_TYPE.HERO_TEST1:
			case Info_Map.EGAME_MODE_TYPE.HERO_TEST2:
			case Info_Map.EGAME_MODE_TYPE.HERO_TEST3:
			case Info_Map.EGAME_MODE_TYPE.TEST_TOWER1:
			case Info_Map.EGAME_MODE_TYPE.TEST_TOWER2:
			{
				// In campaign-style modes, the enhance level comes from the player's own spell,
				// the current stage boss's summon deck or the friend's spellDeckInfo, depending on
				// how this character was loaded.
				if (this.charLoadType == Info_Char.E_LOAD_TYPE.PLAYER)
				{
					PlayerSpellInfo mySpellInfo = masterSpell.GetMySpellInfo();
					if (mySpellInfo != null)
					{
						byEnhance = mySpellInfo.byEnhance;
					}
					else
					{
						Debug.Log("mySepll is null");
					}
				}
				else if (this.charLoadType == Info_Char.E_LOAD_TYPE.MONSTER)
				{
					Info_Map.Master_SpawnMonster stageBossMonster = MonoSingleton<StageManager>.instance.Get_CurrentStageMonster().BossMonster;
					if (stageBossMonster == null)
					{
						Debug.Log("bossMob is null");
					}
					else
					{
						Info_Summon_Deck.Master_SummonDeck summonDeckInfo = stageBossMonster.GetSummonDeckInfo();
						if (summonDeckInfo != null)
						{
							byEnhance = summonDeckInfo.bySpell_Enhance;
						}
						else
						{
							Debug.Log("sDeckTableInfo is null");
						}
					}
				}
				else if (this.charLoadType == Info_Char.E_LOAD_TYPE.FRIEND)
				{
					byEnhance = this.spellDeckInfo.byEnhance;
				}
				break;
			}
			case Info_Map.EGAME_MODE_TYPE.ARENA:
			case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
			case Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
			case Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH:
			{
				byEnhance = this.spellDeckInfo.byEnhance;
				break;
			}
		}
		// The cast to int truncates the enhance value, so 12.7 returns 12.
		handWork = (int)masterSpell.GetEnhanceValue(byEnhance);
		return handWork;
	}

	public Char Target
	{
		get
		{
			return this.target;
		}
		set
		{
			this.target = value;
		}
	}

	public bool IsDeadAnimating
	{
		get;
		set;
	}

	/// <summary>
	/// Both scale accessors read through _spriteChar, which must be assigned.
	/// </summary>
	public GameObject goCtrlScale
	{
		get
		{
			return this._spriteChar.goCtrlScale;
		}
	}

	public Transform trCtrlScale
	{
		get
		{
			return this._spriteChar.trCtrlScale;
		}
	}
}
