/*
 * Area weapon that repeatedly tests a rectangle centred on its own position against target
 * characters and damages those inside it. SetWeaponPos fixes the damage, mirroring, hit interval
 * and lifetime for one use. Each physics step, FixedUpdate runs the charge, straight-skill and
 * effect timers, then SkillCheckLoop, which counts down the initial delay, the lifetime and the
 * gap between hits. After that it moves the area according to area_Info's position type and checks
 * for a dead target. The real target takes full damage and other characters take a percentage of
 * it. When the lifetime runs out, PlayEnd removes the weapon from its caster's list and
 * deactivates it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Weapon_Area : Weapon
{
	private Info_Skill.Master_Skill base_Info;

	private Info_Skill.cSkill_Area area_Info;

	private int totalDamage;

	/// <summary>
	/// Candidate targets. They are replaced on every damage check when iRealTimeEnemyCheck is 1.
	/// </summary>
	private Char[] TargetChar;

	/// <summary>
	/// Guard for single-hit mode, where fSkillDelayTime is 0 or below. PlayEnd and InActiveWeapon
	/// reset it so a reused weapon can hit again.
	/// </summary>
	protected bool bHitDamage;

	/// <summary>
	/// Interval between repeated hits. A value of 0 or below means only one hit per use.
	/// </summary>
	protected float fSkillDelayTime;

	/// <summary>
	/// Countdown until the next repeated hit.
	/// </summary>
	protected float fSkillCheckLoopTime;

	/// <summary>
	/// Remaining lifetime. When it reaches 0 or below, PlayEnd runs.
	/// </summary>
	protected float fSkillLimitTime;

	public int TargetCharIndex_FollowTargetOnly;

	public Char TargetChar_RealTarget;

	/// <summary>
	/// Maps iAreaUpdatePosition_Type values 0, 1 and 2 to movement handlers. Any other value makes
	/// the lookup in SetAreaMove throw.
	/// </summary>
	private Dictionary<int, deleUpdatePositionType> dicUpdatePositionType = new Dictionary<int, deleUpdatePositionType>();

	protected Vector3 vecRealLocalScale = Vector3.zero;

	private void Awake()
	{
		this.InitUpdatePositionType();
	}

	public override void SetData(int iSkillLevel, int iLearnSkillLvel, Char_Skill_Object mychar, GameObject hitEffect, EffectManager.ORDERTYPE hitpos, int skillnum, CharColors.DAMAGE_COLOR dmgColor, Info_Skill.Master_Skill skill_Base)
	{
		base.SetData(iSkillLevel, iLearnSkillLvel, mychar, hitEffect, hitpos, skillnum, dmgColor, skill_Base);
		// Stores the unflipped scale so that SetWeaponPos can mirror it on every use without
		// compounding earlier flips.
		this.vecRealLocalScale = this.cachingTR.localScale;
	}

	public void SetWeaponPos(delegateWeaponDamageEnd deleWeaponDamageEnd_, Char_Skill_Object castChar_, Char[] TargetChar_, float fSpd, Info_Skill.Master_Skill base_Info_, Info_Skill.cSkill_Area area_Info_, Skill_Base skillBase_, int ifHitSkillDamage_ = 0, Char DamageCalculateFromCastChar_ = null, Char reActionFromAttacker_ = null, int reActionFromAttackerSkillPID_ = 0)
	{
		this.cachingTR.localScale = this.originEffectScale;
		this.DamageCalculateFromCastChar = DamageCalculateFromCastChar_;
		this.ReActionFromAttacker_StaticSkillOnly = reActionFromAttacker_;
		this.iReActionFromAttacker_SkillPID = reActionFromAttackerSkillPID_;
		this.Speed = fSpd;
		this.deleWeaponDamageEnd = deleWeaponDamageEnd_;
		this.skillBase = skillBase_;
		this.TargetChar = TargetChar_;
		// Only the first element becomes the real target. If it is null, TargetChar_RealTarget
		// keeps its previous value.
		if (this.TargetChar != null && this.TargetChar[0] != null)
		{
			this.TargetChar_RealTarget = this.TargetChar[0];
		}
		this.base_Info = base_Info_;
		this.area_Info = area_Info_;
		// A nonzero override damage replaces the computed value. Otherwise damage is computed from
		// DamageCalculateFromCastChar, falling back to the caster's own character.
		if (ifHitSkillDamage_ != 0)
		{
			this.totalDamage = ifHitSkillDamage_;
		}
		else
		{
			Char char_ = this.DamageCalculateFromCastChar;
			if (char_ == null && this.MyChar != null)
			{
				char_ = this.MyChar.GetChar();
			}
			this.totalDamage = skillBase.GetSkill_AttackDamageValue(char_);
		}
		Char @char = castChar_.GetChar();
		if (@char == null)
		{
			this.fCasterFlip = 1f;
		}
		else
		{
			this.fCasterFlip = @char.GetFlipDirection();
		}
		// Mirrors x by the caster's facing. For example, (2, 1, 1) with a flip of -1 becomes (-2,
		// 1, 1).
		Vector3 localScale = this.vecRealLocalScale;
		localScale.x *= this.fCasterFlip;
		this.cachingTR.localScale = localScale;
		this.fSkillDelayTime = this.base_Info.fMultiHitDamageTime;
		this.fDamageCheckDelayTime = this.base_Info.fDamageCheckDelayTime;
		// A buff that modifies the area total time sets the lifetime of this weapon only, and
		// leaves fTotalTime on the shared area_Info object as it is.
		float num = this.CheckBuffTotalTime_Real();
		// With no area_Info, the lifetime is 0, so SkillCheckLoop never counts down or hits.
		float fTotalTime = (this.area_Info == null) ? 0f : this.area_Info.fTotalTime;
		if (num > 0f && this.area_Info != null)
		{
			fTotalTime = num;
		}
		// Starting at 0 makes the first hit land on the first step after the damage-check delay.
		this.fSkillCheckLoopTime = 0f;
		this.fSkillLimitTime = fTotalTime;
		this.Check_SupportSkill();
		EffectScaler component = this.cachingGO.GetComponent<EffectScaler>();
		if (component != null)
		{
			component.Init_EffectScaler(this.base_Info.bSkillEffect_ParticleDirection, this.fCasterFlip);
		}
	}

	public override void SetWeaponInitPos(Vector3 pos, Skill_Base straightSkill, Vector3 vecAttachPos)
	{
		this.straightSkillWeapon = straightSkill.goStraightWeapon;
		this.fSkillFlip = straightSkill.fSkillFlip;
		if (straightSkill.fSkillChargeTime > 0f)
		{
			this._fSkillChargeTime_ = straightSkill.fSkillChargeTime;
		}
		else
		{
			this._fSkillChargeTime_ = 0f;
		}
	}

	private float CheckBuffTotalTime_Real()
	{
		int skill_BuffNum = MonoSingleton<Info_Manager>.instance.Skill.GetSkill_BuffNum(this.nSkillNum);
		Info_Skill.Master_SkillBuff master_SkillBuff;
		if (skill_BuffNum > 0 && MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillBuff(skill_BuffNum, out master_SkillBuff) && master_SkillBuff.iBuffTotalTimeModitySkillTable == Info_Skill.eBuffTotalTimeModifyDest.AREA_TOTAL_TIME)
		{
			// Duration scales with both call count and skill level. For example, fEndTime 2, count
			// 3, fAddSkillLevel_EndTime 0.5 and level 4 give 2*3 + 0.5*4*3 = 12.
			return master_SkillBuff.fEndTime * (float)master_SkillBuff.iBuffCalledRealCount + master_SkillBuff.fAddSkillLevel_EndTime * (float)this.iSkillLevel * (float)master_SkillBuff.iBuffCalledRealCount;
		}
		return 0f;
	}

	protected override void SetStraightSkillID(Info_Skill.Master_Skill base_info, bool bPermissionStraightSkill)
	{
		if (!bPermissionStraightSkill)
		{
			return;
		}
		if (base_info.iStraightSkillID > 0)
		{
			// In this branch the straight skill is queued to StraightSkillManager, so it fires
			// regardless of when this weapon ends.
			if (base_info.bMustNotStraightSkillDestroyTime)
			{
				MonoSingleton<StraightSkillManager>.instance.AddStraightSkillUnit(new StraightSkillUnit(this.realMyChar as Char, base_info.fStraightSkillCallDelayTime, base_info.iStraightSkillID));
			}
			else
			{
				this.iStraightSkillID = base_info.iStraightSkillID;
				this.fStraightSkillTime = base_info.fStraightSkillCallDelayTime;
				// Clamps the call time to just before the base fTotalTime. For example, a delay of
				// 1.5 with a total of 1.0 becomes 1.0 minus one frame's deltaTime. The
				// buff-adjusted lifetime is not used here.
				float num = (this.area_Info != null) ? this.area_Info.fTotalTime : 0f;
				if (this.fStraightSkillTime >= num)
				{
					this.fStraightSkillTime = num - Time.deltaTime;
				}
				this.bNeedStraightSkillCreate = true;
			}
		}
	}

	/// <summary>
	/// Example: a check delay of 0.2, lifetime 3 and interval 0.5 wait 0.2s, then hit about every
	/// 0.5s until 3s of scaled time has passed. While the check delay is still counting, the
	/// lifetime does not decrease.
	/// </summary>
	protected void SkillCheckLoop()
	{
		// Time is scaled by TimeUtil.timeScale, so pausing or slowing that scale stretches every
		// countdown.
		float num = TimeUtil.deltaTime * TimeUtil.timeScale;
		if (this.fDamageCheckDelayTime > 0f)
		{
			this.fDamageCheckDelayTime -= num;
		}
		else if (this.fSkillLimitTime > 0f)
		{
			this.fSkillLimitTime -= num;
			if (this.fSkillLimitTime <= 0f)
			{
				this.PlayEnd();
			}
			else if (this.fSkillCheckLoopTime > 0f)
			{
				this.fSkillCheckLoopTime -= num;
			}
			else if (this.fSkillDelayTime <= 0f)
			{
				if (!this.bHitDamage)
				{
					this.AreaDamageCheck();
					this.bHitDamage = true;
				}
			}
			else
			{
				this.AreaDamageCheck();
				this.fSkillCheckLoopTime = this.fSkillDelayTime;
			}
		}
	}

	private void SetAreaMove()
	{
		if (this.area_Info != null)
		{
			this.dicUpdatePositionType[this.area_Info.iAreaUpdatePosition_Type].Invoke();
		}
	}

	private void PlayEnd()
	{
		Char @char = this.MyChar as Char;
		if (@char != null)
		{
			@char.DelUseSkillWeaponList(this);
		}
		// bHitDamage is reset after deactivation so a pooled weapon starts its next use able to
		// hit.
		base.SetInActiveWeapon(true);
		this.bHitDamage = false;
	}

	public override void InActiveWeapon()
	{
		base.InActiveWeapon();
		this.bHitDamage = false;
	}

	private void AreaDamageCheck()
	{
		if (this.MyChar == null)
		{
			return;
		}
		if (this.area_Info == null)
		{
			return;
		}
		if (this.area_Info.iRealTimeEnemyCheck == 1)
		{
			string tag = this.MyChar.GetChar().tag;
			// Refreshes the target list from the live characters for the caster's tag, so
			// characters that arrive after the weapon spawns are included.
			this.TargetChar = MonoSingleton<CharManager>.instance.GetLiveCharList(tag, true).ToArray();
		}
		if (this.TargetChar != null)
		{
			Vector3 position = this.cachingTR.position;
			// The Rect is centred on the weapon. The >> 1 halves with integer flooring, so iAreaX
			// 5 at x 10 gives xMin 8 and width 5, spanning 8 to 13.
			Rect rect = new Rect(position.x - (float)(this.area_Info.iAreaX >> 1), position.y - (float)(this.area_Info.iAreaY >> 1), (float)this.area_Info.iAreaX, (float)this.area_Info.iAreaY);
			IEnumerator enumerator = this.TargetChar.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Char @char = enumerator.Current as Char;
					// Null targets and inactive targets are skipped and never take damage.
					if (!(@char == null))
					{
						if (@char.cachingGO.activeSelf)
						{
							if (@char.DamageHitTest(ref rect))
							{
								base.HitDamageCallFunction(@char, this.iSkillLevel);
								this.DoDamageProcess(@char);
							}
						}
					}
				}
			}
			finally
			{
				IDisposable disposable;
				if ((disposable = (enumerator as IDisposable)) != null)
				{
					disposable.Dispose();
				}
			}
		}
	}

	private void DoDamageProcess(Char subChar)
	{
		Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(this.nSkillNum, false);
		base.PlayHitEffect(subChar, skillData, false, default(Vector3));
		if (!SR_Global.bIsEqualFloat(this.ShakeMoveValue, Vector3.zero, 1E-05f))
		{
			CameraEffector.ShakePosition(this.ShakeMoveValue, this.ShakeTime, false);
		}
		// totalDamage is passed by ref, so any change these calls make persists into later hits of
		// this weapon.
		base.CheckSkillBaseType(subChar, ref this.totalDamage);
		subChar.Check_LastAttack(skillData, ref this.totalDamage);
		Char @char = this.DamageCalculateFromCastChar;
		if (@char == null)
		{
			@char = this.MyChar.GetChar();
		}
		int value = this.totalDamage;
		// Non-primary targets are scaled and truncated. For example, 100 damage at 0.5 gives 50,
		// and 0.33 gives 33.
		if (subChar != this.TargetChar_RealTarget)
		{
			value = (int)((float)this.totalDamage * skillData.fSubTargetDamagePercent);
		}
		if (this.base_Info.bDamage)
		{
			// Damage is passed as a negative value. When bDamage is false, nResultDamageValue
			// keeps whatever it held before.
			this.nResultDamageValue = subChar.SetDamage(this.base_Info.iPID, this.base_Info.eDamageStyle, -value, true, @char, this.base_Info.eDamageColor, false, false, this);
		}
		if (MonoSingleton<SkillManager>.instance.bBtnSkill)
		{
			MonoSingleton<CharManager>.instance.SetSortOrderByCharacter(subChar);
		}
		base.StartReActionSkillCheck(subChar, this.nResultDamageValue);
	}

	private void deleNeedDefaultLayer_HitEffect()
	{
		if (this.goHitEffect != null)
		{
			base.ReflectionSortOrderSettingOff(this.goHitEffect);
		}
	}

	private void InitUpdatePositionType()
	{
		this.dicUpdatePositionType.Clear();
		this.dicUpdatePositionType.Add(0, new deleUpdatePositionType(this.deleUpdatePositionType_None));
		this.dicUpdatePositionType.Add(1, new deleUpdatePositionType(this.deleUpdatePositionType_FollowCaster));
		this.dicUpdatePositionType.Add(2, new deleUpdatePositionType(this.deleUpdatePositionType_FollowTarget));
	}

	private void deleUpdatePositionType_None()
	{
		if (this.area_Info == null)
		{
			return;
		}
		// Moves only when vecTargetPos is nonzero. The target point is recomputed from the current
		// position every step, so the area drifts steadily in that mirrored direction at Speed per
		// second of unscaled Time.deltaTime.
		if (this.area_Info.vecTargetPos.x != 0f || this.area_Info.vecTargetPos.y != 0f)
		{
			Vector3 vector = new Vector3(this.area_Info.vecTargetPos.x, this.area_Info.vecTargetPos.y, 0f);
			vector.x *= this.fCasterFlip;
			Transform transform = this.cachingTR;
			Vector3 position = transform.position;
			transform.position = Vector3.MoveTowards(position, position + vector, this.Speed * Time.deltaTime);
		}
	}

	private void deleUpdatePositionType_FollowCaster()
	{
		Transform transform = this.cachingTR;
		Char @char = this.MyChar.GetChar();
		// Snaps to the caster's effect anchor and rotation every step.
		transform.position = EffectManager.CalculatePos(@char, this.base_Info.eSkillEffectPos);
		transform.rotation = @char.trCtrlScale.rotation;
	}

	private void deleUpdatePositionType_FollowTarget()
	{
		Vector3 a = Vector3.zero;
		Char targetCharObject = this.skillBase.GetTargetCharObject(this.TargetCharIndex_FollowTargetOnly);
		// Recomputes the effect position every step from the target at
		// TargetCharIndex_FollowTargetOnly.
		EffectManager.GetEffectPos(ref a, this.skillBase.Base_Info.eSkillEffectPos, this.skillBase.Base_Info.vSkillEffectPos, this.MyChar.GetChar(), targetCharObject, this.MyChar.cachingTR.position);
		this.cachingTR.position = a;
	}

	private void OnDrawGizmos()
	{
	}

	protected override void FixedUpdate()
	{
		// While paused or without a caster, every timer freezes and no damage or movement happens.
		if (this.bSkillPause)
		{
			return;
		}
		if (this.MyChar == null)
		{
			return;
		}
		this.SkillChargeCheck();
		this.StraightSkillTimeCheck();
		this.SkillEffectTimeCheck();
		this.SkillCheckLoop();
		this.SetAreaMove();
		this.CheckTargetDead_InActiveWeapon();
	}

	protected override void Update()
	{
	}

	protected override void OnDestroy()
	{
		// Clears the target references before the base teardown.
		if (this.TargetChar != null && this.TargetChar.Length > 0)
		{
			for (int i = 0; i < this.TargetChar.Length; i++)
			{
				this.TargetChar[i] = null;
			}
			this.TargetChar = null;
		}
		this.dicUpdatePositionType = null;
		base.OnDestroy();
	}
}
