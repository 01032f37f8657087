/*
 * Drives a character's battle behaviour: passive skills add and remove status bonuses and special
 * flags on Info, an additive sprite tint is chosen by priority among several state flags, and a
 * state machine picks what the character does next. ChangeCharState only records a new StateString
 * and StateSubType once its guards pass. MainLoop, a coroutine, then repeatedly starts the
 * coroutine whose method name equals the current state's name and waits for it to finish. Each
 * state coroutine, such as Idle, FindTarget, Move or Wait, chooses the next state by calling
 * ChangeCharState, so control circles through this loop until the battle is won or lost. Many of
 * the coroutines hold still while SkillManager reports a skill pause for this character.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;

public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
	/// <summary>
	/// Applies each passive skill in dicAddSkill once. Its ETC flags go through
	/// Add_PassiveSkill_ETC. Skills with a buff table also add a bonus to each affected live status
	/// and are recorded in ApplyPassive, ApplyPassive_Level and fPassiveBuffValue, so
	/// Release_PassiveSkill can later subtract the same amount.
	/// </summary>
	public void SetPassiveValue(Dictionary<int, int> dicAddSkill)
	{
		foreach (KeyValuePair<int, int> keyValuePair in dicAddSkill)
		{
			int value = keyValuePair.Value;
			// The check is by skill value, not by key, so a skill already applied under any key is
			// not applied again.
			if (this.ApplyPassive.ContainsValue(value))
			{
				continue;
			}
			global::Info_Skill.Master_Skill skillData = MonoSingleton<global::Info_Manager>.instance.Skill.GetSkillData(value, false);
			// ETC effects are set before the buff-table check, so a skill with no buff table still
			// gets its flags but is not recorded in ApplyPassive.
			this.Add_PassiveSkill_ETC(skillData, 1);
			int iBuffTable_Index = skillData.iBuffTable_Index;
			if (iBuffTable_Index == 0)
			{
				continue;
			}
			// Dictionary.Add throws if this key is already present, so the caller must not reuse a
			// key that ApplyPassive still holds.
			this.ApplyPassive.Add(keyValuePair.Key, keyValuePair.Value);
			this.ApplyPassive_Level.Add(keyValuePair.Key, 1);
			// Level multiplier for the per-level bonus; passives set here are always treated as
			// level 1.
			int num = 1;
			Info_Skill.Master_SkillBuff skillBuffClone = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBuffClone(iBuffTable_Index);
			for (int i = 0; i < skillBuffClone.iBuff_Count; i++)
			{
				Info_Skill.sValue sValue = new Info_Skill.sValue();
				sValue.fValPer = skillBuffClone.sBuffInfo[i].sSkillLevel_AddStatus.fValPer * (float)num;
				sValue.nValPlus = skillBuffClone.sBuffInfo[i].sSkillLevel_AddStatus.nValPlus * (float)num;
				// Entries whose table percentage and flat value are both zero add nothing and are
				// skipped.
				if (skillBuffClone.sBuffInfo[i].sBuffStatus.fValPer != 0f || skillBuffClone.sBuffInfo[i].sBuffStatus.nValPlus != 0f)
				{
					if (skillBuffClone.sBuffInfo[i].sBuffStatus.fValPer != 0f)
					{
						skillBuffClone.sBuffInfo[i].sBuffStatus.fValPer += sValue.fValPer;
					}
					if (skillBuffClone.sBuffInfo[i].sBuffStatus.fValPer != 0f)
					{
						skillBuffClone.sBuffInfo[i].sBuffStatus.nValPlus += sValue.nValPlus;
					}
					int iIndex = skillBuffClone.sBuffInfo[i].iIndex;
					float value2 = this.Info.iBaseStatus[iIndex];
					// The bonus is the base status times the percentage, plus the flat amount.
					// Example: iBaseStatus 100, fValPer 0.1 plus a level add of 0.02, and nValPlus
					// 5 plus a level add of 1, gives 100 * 0.12 + 6 = 18.
					float num2 = Convert.ToSingle(value2 * skillBuffClone.sBuffInfo[i].sBuffStatus.fValPer + skillBuffClone.sBuffInfo[i].sBuffStatus.nValPlus);
					// Stored per status index so the passive share of that status is known when
					// the skill is released.
					this.fPassiveBuffValue[iIndex] = num2;
					// The bonus is added to the current status rather than the base, so effects
					// from other sources stay in place.
					float num3 = this.Get_Status_Value(iIndex) + num2;
					this.Set_Status_Value(iIndex, num3);
				}
			}
		}
	}

	/// <summary>
	/// Resets only the record of applied passives and the per-status bonus totals for all 24 status
	/// slots; status values already raised by SetPassiveValue are not lowered here.
	/// </summary>
	public void Clear_PassiveValue()
	{
		this.ApplyPassive.Clear();
		this.ApplyPassive_Level.Clear();
		for (int i = 0; i < 24; i++)
		{
			this.fPassiveBuffValue[i] = 0f;
		}
	}

	/// <summary>
	/// Removes the passives in dicReleaseSkill. Each skill's bonus is recomputed with the same
	/// formula SetPassiveValue used, summed per status index into a 24-slot array, and subtracted
	/// once at the end.
	/// </summary>
	public void Release_PassiveSkill(Dictionary<int, int> dicReleaseSkill)
	{
		float[] array = new float[24];
		foreach (KeyValuePair<int, int> keyValuePair in dicReleaseSkill)
		{
			int value = keyValuePair.Value;
			// Only skills whose value is currently applied are released; all others are ignored.
			if (!this.ApplyPassive.ContainsValue(value))
			{
				continue;
			}
			global::Info_Skill.Master_Skill skillData = MonoSingleton<global::Info_Manager>.instance.Skill.GetSkillData(value, false);
			int iBuffTable_Index = skillData.iBuffTable_Index;
			if (iBuffTable_Index == 0)
			{
				continue;
			}
			// Entries are removed by dictionary key, so the key must match the one used when the
			// skill was added.
			this.ApplyPassive.Remove(keyValuePair.Key);
			this.ApplyPassive_Level.Remove(keyValuePair.Key);
			int num = 1;
			Info_Skill.Master_SkillBuff skillBuffClone = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBuffClone(iBuffTable_Index);
			for (int i = 0; i < skillBuffClone.iBuff_Count; i++)
			{
				Info_Skill.sValue sValue = new Info_Skill.sValue();
				sValue.fValPer = skillBuffClone.sBuffInfo[i].sSkillLevel_AddStatus.fValPer * (float)num;
				sValue.nValPlus = skillBuffClone.sBuffInfo[i].sSkillLevel_AddStatus.nValPlus * (float)num;
				if (skillBuffClone.sBuffInfo[i].sBuffStatus.fValPer != 0f || skillBuffClone.sBuffInfo[i].sBuffStatus.nValPlus != 0f)
				{
					if (skillBuffClone.sBuffInfo[i].sBuffStatus.fValPer != 0f)
					{
						skillBuffClone.sBuffInfo[i].sBuffStatus.fValPer += sValue.fValPer;
					}
					if (skillBuffClone.sBuffInfo[i].sBuffStatus.fValPer != 0f)
					{
						skillBuffClone.sBuffInfo[i].sBuffStatus.nValPlus += sValue.nValPlus;
					}
					int iIndex = skillBuffClone.sBuffInfo[i].iIndex;
					float num2 = this.Info.iBaseStatus[iIndex];
					float num3 = Convert.ToSingle(num2 * skillBuffClone.sBuffInfo[i].sBuffStatus.fValPer + skillBuffClone.sBuffInfo[i].sBuffStatus.nValPlus);
					// Summed rather than assigned, so when two released skills boost the same
					// status, both bonuses are taken back.
					array[iIndex] += num3;
				}
			}
		}
		// Each status loses its summed bonus from the passive total. The live status is lowered
		// only when it is above zero; a status at zero or below is left untouched. Example:
		// nStatus 118 with a summed bonus of 18 becomes 100.
		for (int iIndex2 = 0; iIndex2 < 24; iIndex2++)
		{
			this.fPassiveBuffValue[iIndex2] -= array[iIndex2];
			if (this.Info.nStatus[iIndex2] > 0f)
			{
				float num4 = this.Info.nStatus[iIndex2] - array[iIndex2];
				this.Set_Status_Value(iIndex2, num4);
			}
		}
	}

	/// <summary>
	/// Sets the passive effects on Info that are not plain status bonuses, chosen by the skill's
	/// base type: attack or defense change values, physical or magic immunity with its shield
	/// effect, or a resurrection marker. Any other base type changes nothing.
	/// </summary>
	public void Add_PassiveSkill_ETC(Info_Skill.Master_Skill sSkillInfo, int iSkillLevel = 1)
	{
		if (sSkillInfo.eSkillBaseType == global::Info_Skill.eSKILL_BASE_TYPE.SKILL_ADD_DAMAGE)
		{
			Info_Skill.Master_SkillBuff skillBuffClone = MonoSingleton<global::Info_Manager>.instance.Skill.GetSkillBuffClone(sSkillInfo.iBuffTable_Index);
			// The per-level bonus, scaled by iSkillLevel, is added on top of the table's change
			// value below. Example: a level add of 2 for nValPlus at level 3 adds 6.
			Info_Skill.sValue sValue = new Info_Skill.sValue();
			sValue.nValPlus = skillBuffClone.sSkillLevel_AddStatus.nValPlus * iSkillLevel;
			sValue.fValPer = skillBuffClone.sSkillLevel_AddStatus.fValPer * (float)iSkillLevel;
			// Only a side whose table value is nonzero is set up. Init runs first and clears
			// whatever an earlier passive left there.
			if (skillBuffClone.sPhysicAttack_ChangeValue.nValPlus != 0f || skillBuffClone.sPhysicAttack_ChangeValue.fValPer != 0f)
			{
				this.Info.sPhysic_Attack_ChangeValue.Init();
				this.Info.sPhysic_Attack_ChangeValue.bFlag = true;
				// The table value is copied in first and the level bonus is added to it. The
				// target table index and the character-type filter both come from the skill.
				this.Info.sPhysic_Attack_ChangeValue.sValue = skillBuffClone.sPhysicAttack_ChangeValue;
				this.Info.sPhysic_Attack_ChangeValue.sValue.nValPlus += sValue.nValPlus;
				this.Info.sPhysic_Attack_ChangeValue.sValue.fValPer += sValue.fValPer;
				this.Info.sPhysic_Attack_ChangeValue.iTargetTableIndex = sSkillInfo.iTargetInfoTable_Index;
				this.Info.sPhysic_Attack_ChangeValue.SetTargetInfo(sSkillInfo.TargetCharType);
			}
			if (skillBuffClone.sMagicAttack_ChangeValue.nValPlus != 0f || skillBuffClone.sMagicAttack_ChangeValue.fValPer != 0f)
			{
				this.Info.sMagic_Attack_ChangeValue.Init();
				this.Info.sMagic_Attack_ChangeValue.bFlag = true;
				this.Info.sMagic_Attack_ChangeValue.sValue = skillBuffClone.sMagicAttack_ChangeValue;
				this.Info.sMagic_Attack_ChangeValue.sValue.nValPlus += sValue.nValPlus;
				this.Info.sMagic_Attack_ChangeValue.sValue.fValPer += sValue.fValPer;
				this.Info.sMagic_Attack_ChangeValue.iTargetTableIndex = sSkillInfo.iTargetInfoTable_Index;
				this.Info.sMagic_Attack_ChangeValue.SetTargetInfo(sSkillInfo.TargetCharType);
			}
		}
		else if (sSkillInfo.eSkillBaseType == global::Info_Skill.eSKILL_BASE_TYPE.SKILL_DECREASE_DAMAGE)
		{
			Info_Skill.Master_SkillBuff skillBuffClone2 = MonoSingleton<global::Info_Manager>.instance.Skill.GetSkillBuffClone(sSkillInfo.iBuffTable_Index);
			Info_Skill.sValue sValue2 = new Info_Skill.sValue();
			sValue2.nValPlus = skillBuffClone2.sSkillLevel_AddStatus.nValPlus * iSkillLevel;
			sValue2.fValPer = skillBuffClone2.sSkillLevel_AddStatus.fValPer * (float)iSkillLevel;
			if (skillBuffClone2.sPhysicDefense_ChangeValue.nValPlus != 0f || skillBuffClone2.sPhysicDefense_ChangeValue.fValPer != 0f)
			{
				this.Info.sPhysic_Defense_ChangeValue.Init();
				this.Info.sPhysic_Defense_ChangeValue.bFlag = true;
				this.Info.sPhysic_Defense_ChangeValue.sValue = skillBuffClone2.sPhysicDefense_ChangeValue;
				this.Info.sPhysic_Defense_ChangeValue.sValue.nValPlus += sValue2.nValPlus;
				this.Info.sPhysic_Defense_ChangeValue.sValue.fValPer += sValue2.fValPer;
				this.Info.sPhysic_Defense_ChangeValue.iTargetTableIndex = sSkillInfo.iTargetInfoTable_Index;
				this.Info.sPhysic_Defense_ChangeValue.SetTargetInfo(sSkillInfo.TargetCharType);
			}
			if (skillBuffClone2.sMagicDefense_ChangeValue.nValPlus != 0f || skillBuffClone2.sMagicDefense_ChangeValue.fValPer != 0f)
			{
				this.Info.sMagic_Defense_ChangeValue.Init();
				this.Info.sMagic_Defense_ChangeValue.bFlag = true;
				this.Info.sMagic_Defense_ChangeValue.sValue = skillBuffClone2.sMagicDefense_ChangeValue;
				this.Info.sMagic_Defense_ChangeValue.sValue.nValPlus += sValue2.nValPlus;
				this.Info.sMagic_Defense_ChangeValue.sValue.fValPer += sValue2.fValPer;
				this.Info.sMagic_Defense_ChangeValue.iTargetTableIndex = sSkillInfo.iTargetInfoTable_Index;
				this.Info.sMagic_Defense_ChangeValue.SetTargetInfo(sSkillInfo.TargetCharType);
			}
		}
		else if (sSkillInfo.eSkillBaseType == global::Info_Skill.eSKILL_BASE_TYPE.SKILL_PHYSIC_IMMUNITY)
		{
			this.Info.sBuff_PhysicDamage_Immunity.Init();
			this.Info.sBuff_PhysicDamage_Immunity.bFlag = true;
			this.Info.sBuff_PhysicDamage_Immunity.iTargetTableIndex = sSkillInfo.iTargetInfoTable_Index;
			this.Info.sBuff_PhysicDamage_Immunity.SetTargetInfo(sSkillInfo.TargetCharType);
			// Immunity also shows the matching shield effect on the character.
			this.BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Immunity_Physic_Shiled);
		}
		else if (sSkillInfo.eSkillBaseType == global::Info_Skill.eSKILL_BASE_TYPE.SKILL_MAGIC_IMMUNITY)
		{
			this.Info.sBuff_MagicDamage_Immunity.Init();
			this.Info.sBuff_MagicDamage_Immunity.bFlag = true;
			this.Info.sBuff_MagicDamage_Immunity.iTargetTableIndex = sSkillInfo.iTargetInfoTable_Index;
			this.Info.sBuff_MagicDamage_Immunity.SetTargetInfo(sSkillInfo.TargetCharType);
			this.BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Immunity_Magic_Shiled);
		}
		else if (sSkillInfo.eSkillBaseType == global::Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION)
		{
			this.Info.sHaveSkill_Resurrection.Init();
			this.Info.sHaveSkill_Resurrection.bFlag = true;
			// Stores the skill's iPID in the resurrection entry alongside its flag and target
			// settings.
			this.Info.sHaveSkill_Resurrection.iValue = sSkillInfo.iPID;
			this.Info.sHaveSkill_Resurrection.iTargetTableIndex = sSkillInfo.iTargetInfoTable_Index;
			this.Info.sHaveSkill_Resurrection.SetTargetInfo(sSkillInfo.TargetCharType);
		}
	}

	/// <summary>
	/// Undoes Add_PassiveSkill_ETC for one skill by re-initialising the Info entries its base type
	/// sets. For immunity it also resets the matching sHaveSkill entry.
	/// </summary>
	public void Del_PassiveSkill_ETC(Info_Skill.Master_Skill sSkillInfo)
	{
		if (sSkillInfo.eSkillBaseType == global::Info_Skill.eSKILL_BASE_TYPE.SKILL_ADD_DAMAGE)
		{
			this.Info.sPhysic_Attack_ChangeValue.Init();
			this.Info.sMagic_Attack_ChangeValue.Init();
		}
		else if (sSkillInfo.eSkillBaseType == global::Info_Skill.eSKILL_BASE_TYPE.SKILL_DECREASE_DAMAGE)
		{
			this.Info.sPhysic_Defense_ChangeValue.Init();
			this.Info.sMagic_Defense_ChangeValue.Init();
		}
		else if (sSkillInfo.eSkillBaseType == global::Info_Skill.eSKILL_BASE_TYPE.SKILL_PHYSIC_IMMUNITY)
		{
			this.Info.sHaveSkill_PhysicImmunity.Init();
			this.Info.sBuff_PhysicDamage_Immunity.Init();
		}
		else if (sSkillInfo.eSkillBaseType == global::Info_Skill.eSKILL_BASE_TYPE.SKILL_MAGIC_IMMUNITY)
		{
			this.Info.sHaveSkill_MagicImmunity.Init();
			this.Info.sBuff_MagicDamage_Immunity.Init();
		}
		else if (sSkillInfo.eSkillBaseType == global::Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION)
		{
			this.Info.sHaveSkill_Resurrection.Init();
		}
	}

	/// <summary>
	/// Resets every attack, defense and immunity entry at once; sHaveSkill_Resurrection is not
	/// among them and keeps its value.
	/// </summary>
	public void Clear_PassiveSkill_ETC()
	{
		this.Info.sPhysic_Attack_ChangeValue.Init();
		this.Info.sMagic_Attack_ChangeValue.Init();
		this.Info.sPhysic_Defense_ChangeValue.Init();
		this.Info.sMagic_Defense_ChangeValue.Init();
		this.Info.sHaveSkill_PhysicImmunity.Init();
		this.Info.sHaveSkill_MagicImmunity.Init();
		this.Info.sBuff_PhysicDamage_Immunity.Init();
		this.Info.sBuff_MagicDamage_Immunity.Init();
	}

	/// <summary>
	/// Returns true for a fixed set of debuff type ids and false for all other ids.
	/// </summary>
	private bool Check_NotShow_DebufEffect(int iDebuffType)
	{
		switch (iDebuffType)
		{
		case 8:
		case 9:
		case 12:
		case 19:
		case 21:
		case 22:
			return true;
		}
		return false;
	}

	/// <summary>
	/// Overrides the base accessor and returns this character itself.
	/// </summary>
	public override Char GetChar()
	{
		return this;
	}

	/// <summary>
	/// Reapplies the tint for the current flags unless a damage flash is still pending. When the
	/// flash ends, ivk_ResetDamageColor reapplies the tint itself, so the flash is not cut short.
	/// </summary>
	private void AdjustAdditiveColor()
	{
		if (base.IsInvoking("ivk_ResetDamageColor"))
		{
			return;
		}
		this.doAdjustAdditiveColor();
	}

	/// <summary>
	/// Picks one tint by priority: the battle-cry target color first, then the pre-freeze,
	/// invincible and attack-slow colors, and otherwise clears the additive color. Example: with
	/// both bInvincibleColor and attackSlowColor set, only the invincible color shows.
	/// </summary>
	private void doAdjustAdditiveColor()
	{
		if (this.eBattleCryTargetOnColor != CharColors.DAMAGE_COLOR.NONE)
		{
			this.applyBattleCryTargetColor();
		}
		else if (this.bFreezeBeforeColor)
		{
			this.applyFreezeBeforeColor();
		}
		else if (this.bInvincibleColor)
		{
			this.applyInvincibleStateColor();
		}
		else if (this.attackSlowColor)
		{
			this.applyAttackSlowColor();
		}
		else
		{
			this._spriteChar.ResetAdditiveColor();
		}
	}

	/// <summary>
	/// Flashes the damage color for 0.1 seconds and restarts the timer if a flash is already
	/// pending. While the invincible, pre-freeze or attack-slow tint is on, no flash is shown and
	/// eDamageColor is cleared instead.
	/// </summary>
	private void SetDamageColor()
	{
		if (this.bInvincibleColor || this.bFreezeBeforeColor || this.attackSlowColor)
		{
			this.eDamageColor = CharColors.DAMAGE_COLOR.NONE;
		}
		else
		{
			this._spriteChar.SetAdditiveColor(CharColors.GetDamageColor(this.eDamageColor));
			if (base.IsInvoking("ivk_ResetDamageColor"))
			{
				base.CancelInvoke("ivk_ResetDamageColor");
			}
			base.Invoke("ivk_ResetDamageColor", 0.1f);
		}
	}

	/// <summary>
	/// Called by name through Invoke when the flash ends. It clears the damage color and restores
	/// the priority tint directly, bypassing the pending-flash check in AdjustAdditiveColor.
	/// </summary>
	private void ivk_ResetDamageColor()
	{
		this.eDamageColor = CharColors.DAMAGE_COLOR.NONE;
		this.doAdjustAdditiveColor();
	}

	/// <summary>
	/// Maps 0, 1 and 2 to red, blue and green; any other value clears the battle-cry target tint.
	/// </summary>
	private void SetTargetOnColor(int type)
	{
		switch (type)
		{
		case 0:
			this.eBattleCryTargetOnColor = CharColors.DAMAGE_COLOR.RED;
			break;
		case 1:
			this.eBattleCryTargetOnColor = CharColors.DAMAGE_COLOR.BLUE;
			break;
		case 2:
			this.eBattleCryTargetOnColor = CharColors.DAMAGE_COLOR.GREEN;
			break;
		default:
			this.eBattleCryTargetOnColor = CharColors.DAMAGE_COLOR.NONE;
			break;
		}
		this.AdjustAdditiveColor();
	}

	private void applyBattleCryTargetColor()
	{
		this._spriteChar.SetAdditiveColor(CharColors.GetDamageColor(this.eBattleCryTargetOnColor));
	}

	public void ResetTargetOnColor()
	{
		this.eBattleCryTargetOnColor = CharColors.DAMAGE_COLOR.NONE;
		this.AdjustAdditiveColor();
	}

	/// <summary>
	/// Each Set and ReSet method flips one flag and reapplies the priority tint, so the flags can
	/// be set and cleared in any order.
	/// </summary>
	private void SetFreezeBeforeColor()
	{
		this.bFreezeBeforeColor = true;
		this.AdjustAdditiveColor();
	}

	private void SetAttackSlowColor()
	{
		this.attackSlowColor = true;
		this.AdjustAdditiveColor();
	}

	private void applyFreezeBeforeColor()
	{
		this._spriteChar.SetAdditiveColor(CharColors.GetFreezeBeforeColor());
	}

	/// <summary>
	/// Attack slow uses the same color as the pre-freeze tint.
	/// </summary>
	private void applyAttackSlowColor()
	{
		this._spriteChar.SetAdditiveColor(CharColors.GetFreezeBeforeColor());
	}

	private void ReSetFreezeBeforeColor()
	{
		this.bFreezeBeforeColor = false;
		this.AdjustAdditiveColor();
	}

	private void ReSetAttackSlowColor()
	{
		this.attackSlowColor = false;
		this.AdjustAdditiveColor();
	}

	private void SetInvincibleStateColor()
	{
		this.bInvincibleColor = true;
		this.AdjustAdditiveColor();
	}

	private void applyInvincibleStateColor()
	{
		this._spriteChar.SetAdditiveColor(CharColors.GetInvincibleStateColor());
	}

	private void ResetInvincibleStateColor()
	{
		this.bInvincibleColor = false;
		this.AdjustAdditiveColor();
	}

	/// <summary>
	/// Switches the character's state after per-state guards; any guard that returns leaves
	/// StateString unchanged. Only the new state is recorded here, and MainLoop starts the matching
	/// coroutine on its next pass.
	/// </summary>
	public void ChangeCharState(Char.STATE_TYPE eType, Char.STATE_TYPE_SUB eSubType = Char.STATE_TYPE_SUB.None)
	{
		// Without a sprite, no state change happens at all.
		if (this._spriteChar == null)
		{
			return;
		}
		// While the stage plays a battle-cry animation, Wait, Move and Attack requests are
		// dropped.
		if (eType == Char.STATE_TYPE.Wait || eType == Char.STATE_TYPE.Move || eType == Char.STATE_TYPE.Attack)
		{
			if (MonoSingleton<StageManager>.instance.IsBattleCryAnimationing)
			{
				return;
			}
		}
		// The same applies while this sprite plays any battle-cry kind of animation, except for
		// skill attacks.
		if (eType == Char.STATE_TYPE.Move || eType == Char.STATE_TYPE.FindTarget || (eType == Char.STATE_TYPE.Attack && eSubType != Char.STATE_TYPE_SUB.Skill))
		{
			if (this._spriteChar.Ani_IsPlayingSortOfBattleCry())
			{
				return;
			}
		}
		switch (eType)
		{
		case Char.STATE_TYPE.Idle:
			// Victory states are final here: Idle cannot replace them.
			if (this.StateString == Char.STATE_TYPE.Victoy || this.StateString == Char.STATE_TYPE.Victoy_Idle)
			{
				return;
			}
			if (this.StateString == Char.STATE_TYPE.Debuff && this.bBuffType[MAX_BUFF])
			{
				return;
			}
			break;
		case Char.STATE_TYPE.Move:
			// Move is refused while Check_Stop_State reports that the character must stop.
			if (this.Check_Stop_State(false))
			{
				return;
			}
			break;
		case Char.STATE_TYPE.FindTarget:
			if (!this.bAttackEnable)
			{
				return;
			}
			break;
		case Char.STATE_TYPE.BattleCry:
			// Start is refused if the character is already in BattleCry or if its battle-cry slot
			// has no skill data. End shows the HUD again.
			if (eSubType == Char.STATE_TYPE_SUB.Start)
			{
				if (this.StateString == Char.STATE_TYPE.BattleCry)
				{
					return;
				}
				if (!MonoSingleton<Info_Manager>.instance.Skill.ContainsSkillData(this.Info.Skill_BattleCrySlot))
				{
					return;
				}
				this.Show_BattleCryFocusEffect();
				this.bUseBattleCryAnimation = true;
			}
			else if (eSubType == Char.STATE_TYPE_SUB.End)
			{
				this.bUseBattleCryAnimation = false;
				this.HUD_SetShow(true);
			}
			break;
		case Char.STATE_TYPE.Attack:
			if (eSubType == Char.STATE_TYPE_SUB.Skill)
			{
				// In the GAME scene, a skill attack requested before the attack delay has ended
				// falls back to Idle instead.
				if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME) && !this.bAttackEnable)
				{
					this.ChangeCharState(Char.STATE_TYPE.Idle, Char.STATE_TYPE_SUB.None);
					return;
				}
			}
			else
			{
				if (this.isSummonerSpawning)
				{
					return;
				}
				// A character with no Attack clip switches to Move instead of attacking.
				if (!this._spriteChar.Ani_IsValidClip(SpriteAniName.E_TYPE.Attack))
				{
					this.ChangeCharState(Char.STATE_TYPE.Move, Char.STATE_TYPE_SUB.None);
					return;
				}
				if (!this.bAttackEnable)
				{
					return;
				}
				// Turns the character to face the target horizontally before the attack.
				if (this.Target)
				{
					Vector3 direction = this.Calc_DirectionX(this.Target.transform.position, this.cachingTR.position);
					this.Set_Direction(direction);
				}
			}
			break;
		case Char.STATE_TYPE.Debuff:
			switch (eSubType)
			{
			// LightShell stops the animation and excludes this object from targeting until the
			// LightShell coroutine ends.
			case Char.STATE_TYPE_SUB.LightShell:
				this.Ani_Stop();
				this._bExceptionTargetting_ = true;
				MonoSingleton<CharManager>.instance.SetExceptionTarget(this.cachingGO);
				break;
			case Char.STATE_TYPE_SUB.KnockBack:
				if (this.bBuffType[MAX_BUFF])
				{
					return;
				}
				this.bSkillUseMotion = false;
				break;
			}
			break;
		case Char.STATE_TYPE.Victoy:
			this.HUD_SetShow(false);
			break;
		}
		// The previous state and subtype are saved before they are overwritten.
		this.OldStateString = this.StateString;
		this.OldStateSubType = this.StateSubType;
		this.StateString = eType;
		this.StateSubType = eSubType;
	}

	/// <summary>
	/// Runs the state machine for the whole battle; bMainLoopIn is true while it runs.
	/// </summary>
	protected IEnumerator MainLoop()
	{
		this.bMainLoopIn = true;
		for (;;)
		{
			// During a skill pause nothing else is checked for this frame.
			if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this))
			{
				yield return new WaitForEndOfFrame();
				continue;
			}
			// If attacks are not ready yet, it waits one frame and then still goes on with the
			// checks below in the same pass.
			if (!MonoSingleton<StageManager>.instance.AttackReady)
			{
				yield return null;
			}
			if (MonoSingleton<StageManager>.instance.bBattle)
			{
				// A character at 0 HP is sent through the abnormal-death reaction.
				if (this.GetHP() < 1)
				{
					this.SetDamageReactionAbnormalDead();
					yield return null;
				}
				// Under stun, freeze, sleep or either hold state, a living character is kept in
				// Idle and its state coroutine is not run.
				if (this.StateInfo == Info_Skill.eSTATE_TYPE.STUN || this.StateInfo == Info_Skill.eSTATE_TYPE.FREEZE || this.StateInfo == Info_Skill.eSTATE_TYPE.SLEEP || this.StateInfo == Info_Skill.eSTATE_TYPE.HOLD_PERSON || this.StateInfo == Info_Skill.eSTATE_TYPE.HOLD_PERSON2)
				{
					if (this.GetHP() > 0)
					{
						this.ChangeCharState(Char.STATE_TYPE.Idle, Char.STATE_TYPE_SUB.None);
						yield return null;
					}
				}
				else
				{
					// Winning or game over ends the loop and clears bMainLoopIn.
					if (MonoSingleton<StageManager>.instance.bBattleWin)
					{
						this.bMainLoopIn = false;
						break;
					}
					if (MonoSingleton<StageManager>.instance.bGameOver)
					{
						this.bMainLoopIn = false;
						break;
					}
					this.eLastState_Coroutine = this.StateString;
					if (this.StateString != Char.STATE_TYPE.BattleCry)
					{
						// Starts the coroutine whose method name equals the state's enum name, so
						// STATE_TYPE.Move runs Move(), and waits for it to finish. BattleCry runs
						// nothing here. Each pass then pauses 0.05 seconds.
						yield return base.StartCoroutine(this.StateString.ToString());
					}
					yield return new WaitForSeconds(0.05f);
				}
			}
			else
			{
				yield return null;
			}
		}
		this.bMainLoopIn = false;
		yield break;
	}

	/// <summary>
	/// Only holds while a skill pause applies to this character.
	/// </summary>
	protected IEnumerator Dead()
	{
		while (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this))
		{
			yield return new WaitForEndOfFrame();
		}
		yield break;
	}

	/// <summary>
	/// Counts down the attack delay and then sets bAttackEnable. A pending fTempAttackDelayTime
	/// replaces fAtkDelay once and is cleared; summoners instead skip the delay entirely.
	/// </summary>
	protected IEnumerator DelayTime()
	{
		float fAttackDelayTime = this.fAtkDelay;
		if (this.fTempAttackDelayTime > 0f)
		{
			if (this.CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER)
			{
				this.fTempAttackDelayTime = 0f;
				fAttackDelayTime = 0f;
			}
			else
			{
				fAttackDelayTime = this.fTempAttackDelayTime;
				this.fTempAttackDelayTime = 0f;
			}
		}
		for (;;)
		{
			// On each unpaused fixed-update step the target is refreshed and Time.deltaTime is
			// subtracted. Example: a delay of 0.5 with 0.02-second steps ends after about 25
			// steps.
			yield return new WaitForFixedUpdate();
			if (!MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this))
			{
				if (this.Target != null)
				{
					// A NullReferenceException from RenewTarget is swallowed so the countdown
					// keeps running.
					try
					{
						this.RenewTarget(false);
					}
					catch (NullReferenceException)
					{
					}
				}
				fAttackDelayTime -= Time.deltaTime;
				if (fAttackDelayTime <= 0f)
				{
					break;
				}
			}
		}
		this.bAttackEnable = true;
		yield break;
	}

	/// <summary>
	/// One pass of Idle: clears the skill, dash and spawn flags, then chooses the next state from
	/// the target.
	/// </summary>
	protected IEnumerator Idle()
	{
		this.isSummonerSpawning = false;
		this.isSkillMotining = false;
		this.IsMovelToSkillTarget = false;
		this.searchDelayTime = 0f;
		this.isUsingDashSkill = false;
		// A character that is dying or dead chooses no new state.
		if (this.IsDeadAnimating)
		{
			yield break;
		}
		if (this.GetHP() < 1)
		{
			this.SetDamageReactionAbnormalDead();
			yield break;
		}
		// A target whose GameObject is inactive is dropped.
		if (this.Target != null && !this.Target.gameObject.activeSelf)
		{
			this.Target = null;
		}
		if (this.isUsingDashSkill)
		{
			yield break;
		}
		// With no target it searches during battle and otherwise waits.
		if (this.Target == null)
		{
			if (MonoSingleton<StageManager>.instance.bBattle)
			{
				this.ChangeCharState(Char.STATE_TYPE.FindTarget, Char.STATE_TYPE_SUB.None);
			}
			else
			{
				this.ChangeCharState(Char.STATE_TYPE.Wait, Char.STATE_TYPE_SUB.None);
			}
		}
		else if (this.Target.StateString != Char.STATE_TYPE.Dead && this.GetHP() > 0)
		{
			// With a live target and its own HP above zero, it switches to Attack when
			// Check_AttackRange_Move returns true; otherwise it stays Idle for the next pass.
			bool flag = this.Check_AttackRange_Move(this.Target, this.nRangeMin, this.nRangeMax);
			if (flag)
			{
				this.ChangeCharState(Char.STATE_TYPE.Attack, Char.STATE_TYPE_SUB.None);
			}
		}
		yield break;
	}

	/// <summary>
	/// Waits 0.1 seconds of unpaused time, then returns to Idle, but only if nothing else changed
	/// the state in the meantime.
	/// </summary>
	protected IEnumerator Wait()
	{
		this.searchDelayTime = 0f;
		float fWaitTime = 0.1f;
		for (;;)
		{
			yield return new WaitForEndOfFrame();
			if (!MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this))
			{
				fWaitTime -= Time.deltaTime;
				if (fWaitTime <= 0f)
				{
					break;
				}
			}
		}
		if (this.StateString == Char.STATE_TYPE.Wait)
		{
			this.ChangeCharState(Char.STATE_TYPE.Idle, Char.STATE_TYPE_SUB.None);
		}
		yield break;
	}

	/// <summary>
	/// Passes the target field by ref so CharManager can assign it directly; this only runs while
	/// there is no target.
	/// </summary>
	protected IEnumerator FindTutorialTarget()
	{
		if (this.Target == null)
		{
			MonoSingleton<CharManager>.instance.SetTutorialTargetFind(this, ref this.target);
		}
		yield break;
	}

	/// <summary>
	/// If RenewTarget(true) finds a target, the character waits when that target is dead and
	/// attacks when it is in range.
	/// </summary>
	protected IEnumerator FindTarget()
	{
		this.searchDelayTime = 0f;
		if (this.RenewTarget(true))
		{
			if (this.Target.StateString == Char.STATE_TYPE.Dead)
			{
				this.ChangeCharState(Char.STATE_TYPE.Wait, Char.STATE_TYPE_SUB.None);
				yield return null;
			}
			else
			{
				bool flag = this.Check_AttackRange_Move(this.Target, this.nRangeMin, this.nRangeMax);
				if (flag)
				{
					this.ChangeCharState(Char.STATE_TYPE.Attack, Char.STATE_TYPE_SUB.None);
				}
			}
		}
		else if (base.IsPlayerTag())
		{
			if (this.AI_Mode != eAI_TYPE.ATTACK || this.isBossMonster || this.bHaveNotTargetMonster)
			{
				this.ChangeCharState(Char.STATE_TYPE.Wait, Char.STATE_TYPE_SUB.None);
			}
		}
		else if (!this.bHaveNotTargetMonster)
		{
			this.ChangeCharState(Char.STATE_TYPE.Move, Char.STATE_TYPE_SUB.None);
		}
		else
		{
			this.ChangeCharState(Char.STATE_TYPE.Idle, Char.STATE_TYPE_SUB.None);
		}
		yield break;
	}

	/// <summary>
	/// Takes the search delay from CharManager and waits out any skill pause. In the GAME scene it
	/// returns to Idle if the target is missing or dead; otherwise the state stays Attack.
	/// </summary>
	protected IEnumerator Attack()
	{
		this.searchDelayTime = MonoSingleton<CharManager>.instance.AttackStateSearchDelayTime;
		while (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this))
		{
			yield return new WaitForEndOfFrame();
		}
		if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME))
		{
			if (this.Target == null)
			{
				this.ChangeCharState(Char.STATE_TYPE.Idle, Char.STATE_TYPE_SUB.None);
				yield break;
			}
			if (this.TargetIsDead())
			{
				this.ChangeCharState(Char.STATE_TYPE.Idle, Char.STATE_TYPE_SUB.None);
				yield break;
			}
		}
		yield break;
	}

	/// <summary>
	/// Checks once per frame until it reaches a decision. It ends on a death animation, zero HP or
	/// ExceptionCharState.
	/// </summary>
	protected IEnumerator Move()
	{
		this.searchDelayTime = 0f;
		for (;;)
		{
			if (this.IsDeadAnimating)
			{
				break;
			}
			if (this.GetHP() < 1)
			{
				this.SetDamageReactionAbnormalDead();
				break;
			}
			if (this.ExceptionCharState())
			{
				break;
			}
			// Without a target it keeps searching each frame; the first live target found ends the
			// loop, with Attack if it is in range. With a target it refreshes once and ends.
			if (this.Target == null)
			{
				if (this.RenewTarget(true) && this.StateString != Char.STATE_TYPE.Dead && !this.bCollision)
				{
					bool flag = this.Check_AttackRange_Move(this.Target, this.nRangeMin, this.nRangeMax);
					if (flag)
					{
						this.ChangeCharState(Char.STATE_TYPE.Attack, Char.STATE_TYPE_SUB.None);
					}
					break;
				}
			}
			else
			{
				this.RenewTarget(true);
				bool flag = this.Check_AttackRange_Move(this.Target, this.nRangeMin, this.nRangeMax);
				if (flag)
				{
					this.ChangeCharState(Char.STATE_TYPE.Attack, Char.STATE_TYPE_SUB.None);
				}
				break;
			}
			yield return new WaitForEndOfFrame();
		}
		yield return null;
		yield break;
	}

	/// <summary>
	/// Waits until bBuffType[8] clears, counting only unpaused frames, then switches to Wait.
	/// </summary>
	protected IEnumerator Stop()
	{
		for (;;)
		{
			yield return new WaitForEndOfFrame();
			if (!MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this))
			{
				if (!this.bBuffType[8])
				{
					break;
				}
			}
		}
		this.ChangeCharState(Char.STATE_TYPE.Wait, Char.STATE_TYPE_SUB.None);
		yield break;
	}

	/// <summary>
	/// Waits until bBuffType[25] clears, then switches to Wait and lifts the targeting exclusion
	/// set when LightShell began.
	/// </summary>
	protected IEnumerator LightShell()
	{
		for (;;)
		{
			yield return new WaitForEndOfFrame();
			if (!MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this))
			{
				if (!this.bBuffType[25])
				{
					break;
				}
			}
		}
		this.ChangeCharState(Char.STATE_TYPE.Wait, Char.STATE_TYPE_SUB.None);
		this._bExceptionTargetting_ = false;
		yield break;
	}

	protected IEnumerator Fear()
	{
		// A missing attacker is only logged; the coroutine carries on after one frame.
		if (this.Attacker == null)
		{
			Debug.Log("error...not target");
			yield return null;
		}
		Vector3 dir = Vector3.zero;
		// Player-tagged characters flee left and monster-tagged ones flee right. Normalizing keeps
		// only the direction, so speed and frame time don't matter, and an iFearSpeed of 0 gives a
		// zero vector.
		if (base.IsPlayerTag())
		{
			dir = Vector3.left * (float)this.iFearSpeed * Time.deltaTime;
		}
		else if (base.IsMonsterTag())
		{
			dir = Vector3.right * (float)this.iFearSpeed * Time.deltaTime;
		}
		this.vDirection = dir.normalized;
		// Fear ends only when no button skill is active, the character is not in a damage state,
		// Walk is playing and bBuffType[MAX_BUFF] is clear. Then it returns to Idle and resets the
		// fear speed.
		for (;;)
		{
			yield return new WaitForEndOfFrame();
			if (!MonoSingleton<SkillManager>.instance.bBtnSkill)
			{
				if (!this.bIsDamageState())
				{
					if (this.Ani_IsPlaying(SpriteAniName.E_TYPE.Walk))
					{
						if (!this.bBuffType[MAX_BUFF])
						{
							break;
						}
					}
				}
			}
		}
		this.ChangeCharState(Char.STATE_TYPE.Idle, Char.STATE_TYPE_SUB.None);
		this.iFearSpeed = 0;
		yield break;
	}

	/// <summary>
	/// Runs the sub-state coroutine named after the subtype for Fear, KnockBack and LightShell, and
	/// waits for it; any other subtype just yields one frame.
	/// </summary>
	protected IEnumerator Debuff()
	{
		if (this.StateSubType == Char.STATE_TYPE_SUB.Fear)
		{
			yield return base.StartCoroutine(this.StateSubType.ToString());
		}
		if (this.StateSubType == Char.STATE_TYPE_SUB.KnockBack)
		{
			yield return base.StartCoroutine(this.StateSubType.ToString());
		}
		if (this.StateSubType == Char.STATE_TYPE_SUB.LightShell)
		{
			yield return base.StartCoroutine(this.StateSubType.ToString());
		}
		yield return null;
		yield break;
	}

	/// <summary>
	/// Casting does nothing but wait one frame.
	/// </summary>
	protected IEnumerator Casting()
	{
		yield return null;
		yield break;
	}

	/// <summary>
	/// Returns to Idle once the damage state has ended, but only if the state is still Damage.
	/// </summary>
	protected IEnumerator Damage()
	{
		if (!this.bIsDamageState())
		{
			if (this.StateString == Char.STATE_TYPE.Damage)
			{
				this.ChangeCharState(Char.STATE_TYPE.Idle, Char.STATE_TYPE_SUB.None);
			}
		}
		yield return null;
		yield break;
	}
}
