/*
 * Drives one projectile or effect object of a skill from setup to damage to teardown. SetData
 * copies the skill table values. InitWeapon picks the effect kind, arms the fade and follow-up
 * ("straight") skill timers, and registers the weapon with the caster and the pause manager. One
 * of SetWeaponPos, SetWeaponPos_NonTarget or SetWeaponPos_StartPosition then starts the flight.
 * Update moves the object along a Bezier homing curve, a fixed non-target direction, or toward
 * Target, and applies damage on arrival; FixedUpdate runs the timers for follow-up skills, fades,
 * explosions, repeated hits, delayed release and target death. The weapon ends through
 * SetInActiveWeapon or InActiveWeapon, and while bSkillPause is set, Update and FixedUpdate do
 * nothing and LateUpdate freezes the animation.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Fields used here but not declared here, such as MyChar, realMyChar, Target, skillBase, cachingGO
/// and cachingTR, are inherited from SkillObject or its bases.
/// </summary>
public class Weapon : SkillObject
{
	/// <summary>
	/// Selects which effect entry of the skill record (CastEfx, SkillEfx, RemoteEfx or HitEfx)
	/// supplies the fade times in SetWeaponEffectDurationTime.
	/// </summary>
	public enum eWEAPON_EFFECT_KIND
	{
		Cast,
		Skill,
		Remote,
		Hit
	}

	/// <summary>
	/// Advanced by SkillEffectTimeCheck in the order FADE_IN, LOOP, FADE_OUT. Only
	/// SkillEffectTimeFadeIn moves the state out of NONE, and it does so only when the fade-in time
	/// is above zero, so a zero fade-in leaves the loop and fade-out timers uncounted here.
	/// </summary>
	public enum eWEAPON_EFFECT_FADE_STATE
	{
		NONE,
		FADE_IN,
		LOOP,
		FADE_OUT
	}

	public float fSkillFlip;

	private Weapon.eWEAPON_EFFECT_KIND eWeaponEffectKind;

	public string strWeaponPrefabEffectName;

	/// <summary>
	/// UpdateAngle uses this to turn the weapon toward its target. PlayHitEffect(Char, bool,
	/// Vector3) passes it as bAppointedTarget, so it also decides whether the hit effect is placed
	/// at Target's hit point.
	/// </summary>
	public bool bAngleOption = true;

	/// <summary>
	/// SetData overwrites this with iCameraShake on both x and y. A zero vector skips the camera
	/// shake in the damage methods.
	/// </summary>
	public Vector3 ShakeMoveValue = new Vector3(5f, 5f, 0f);

	public float ShakeTime = 0.8f;

	public bool bDamage = true;

	/// <summary>
	/// Multiplies the x part of non-target movement and of the non-target angle.
	/// SetNonTargetSkillFlip sets it to 1 or to the caster's flip direction.
	/// </summary>
	protected float fCasterFlip = 1f;

	protected Char startMyChar;

	protected Vector3 TargetPos;

	protected GameObject HitEffect;

	protected GameObject goHitEffect;

	protected EffectManager.ORDERTYPE eHitPos;

	protected EffectManager.ORDERTYPE eRomotePos;

	/// <summary>
	/// Direction of travel for non-target weapons, taken from the table vector or built from a
	/// random angle in SetWeaponPos_NonTargetPrivate.
	/// </summary>
	private Vector2 vecNonTargetDirection = Vector2.zero;

	protected float fHitEffectScale;

	/// <summary>
	/// Snapshot array of live characters used for splash hits. Characters spawned after the
	/// snapshot are not tested until it is refilled.
	/// </summary>
	protected Char[] SubTarget;

	protected bool bSubTarget;

	/// <summary>
	/// World units per second. Update multiplies it by TimeUtil.deltaTime for each frame's step.
	/// </summary>
	protected float Speed;

	public bool bRotateOption;

	/// <summary>
	/// Scale factor applied to the weapon's localScale and to the splash size (iSplashRange times
	/// this).
	/// </summary>
	public float fRateWeaponSize = 1f;

	public int nDamage;

	public CharColors.DAMAGE_COLOR eDamageColor;

	private bool bNonTargetWeapon;

	private float fNonTargetSkill_SustainmentTime;

	/// <summary>
	/// A non-null table makes CallWeaponDamaged return before creating the if-hit skill, because
	/// the non-target damage path creates that skill per hit through StartReActionSkillCheck.
	/// </summary>
	protected Info_NonTargetSkill.cNonTargetSkillInfo nonTargetTable;

	/// <summary>
	/// Maps each character already hit by a sustained non-target weapon to its remaining cooldown
	/// in seconds. The cooldown only counts down on frames when that character is hit-tested again.
	/// For example, with fDamageMultiHitTime 0.5 and 0.02 s frames, the character must stay in
	/// range for 25 frames before its entry is removed, and only the next contact damages it again.
	/// </summary>
	protected Dictionary<GameObject, float> dicNonTargetMultiHitCheck = new Dictionary<GameObject, float>();

	public float fAdjustHeightPos;

	public int iLearnSkillLevel = 1;

	public Vector3 originEffectScale = Vector3.zero;

	/// <summary>
	/// ChangeSkillEffectAnimation loads a controller from this folder plus the prefab file name
	/// plus a suffix. For example, a prefab named Fire with suffix _2 loads
	/// Prefab/Effect/GraphicPrefab/Anims/Fire_2.
	/// </summary>
	protected string strWeaponEffectPath = "Prefab/Effect/GraphicPrefab/Anims/";

	public Weapon straightSkillWeapon;

	private Bezier_Base bezier_Base;

	/// <summary>
	/// Bezier homing is on when this is above zero; SetBezierHomingPattern handles the values 1 and
	/// 2. iHomingValue is the upper bound of the random extra arc height, and iHomingUp multiplies
	/// the arc offset and sets its sign.
	/// </summary>
	private int iHomingPattern;

	private int iHomingValue;

	private int iHomingUp;

	/// <summary>
	/// Splash size in world units before fRateWeaponSize is applied. Targeted splash uses it as the
	/// side of a square, and non-target splash uses half of it as a hit radius.
	/// </summary>
	protected int iSplashRange;

	/// <summary>
	/// When fEffectReleaseDelayTime is above zero, SetInActiveWeapon sets this flag instead of
	/// hiding the effect. CheckEffectReleaseDelayTime then hides the effect once the delay has
	/// counted down.
	/// </summary>
	protected bool bApplyEffectReleaseDelayTime;

	protected float fEffectReleaseDelayTime;

	/// <summary>
	/// Interval in seconds between repeated hits. Zero means one hit only: the targeted weapon ends
	/// after its first hit, and a sustained non-target weapon checks damage once.
	/// </summary>
	protected float fDamageMultiHitTime;

	private bool damageEnd;

	public int nResultDamageValue;

	/// <summary>
	/// Callback given by SetWeaponPos_StartPosition. CallWeaponDamaged invokes it with the weapon's
	/// GameObject, MyChar's GameObject and false, then clears it unless bDontWeaponDelegateEnd is
	/// set.
	/// </summary>
	protected delegateWeaponDamageEnd deleWeaponDamageEnd;

	protected bool bDontWeaponDamageEnd;

	protected bool bDontWeaponDelegateEnd;

	/// <summary>
	/// A pending follow-up skill (iStraightSkillID) is created by StraightSkillProcess when
	/// fStraightSkillTime runs out, when the fade-out ends, or in SetInActiveWeapon. The last two
	/// paths check this flag, which StraightSkillProcess clears once it has attempted creation.
	/// </summary>
	protected bool bNeedStraightSkillCreate;

	protected int iStraightSkillID;

	protected float fStraightSkillTime;

	protected Weapon.eWEAPON_EFFECT_FADE_STATE eWeaponEffectFadeState;

	protected float fWeaponEffectFadeInTime;

	protected float fWeaponEffectLoopTime;

	protected float fWeaponEffectFadeOutTime;

	protected float fNonTargetExplosionTime;

	/// <summary>
	/// When set by MultiHitDamageLoopCheck, FixedUpdate repeats the hit on Target every
	/// fDamageMultiHitTime seconds through MultiHitDamageLoop.
	/// </summary>
	protected bool bMultiHitDamageCheck;

	protected float fMultiHitDamageCheckTime;

	public int iSkillSlot;

	/// <summary>
	/// Seconds at the start of a targeted flight during which the weapon moves straight along the
	/// caster's facing instead of tracking the target. Homing curves are also not advanced during
	/// this time.
	/// </summary>
	protected float fNonHomingTime;

	/// <summary>
	/// Caster flip direction captured in SetWeaponPos. It is the sign of the x movement during the
	/// non-homing phase.
	/// </summary>
	protected float fMySkillNonHomingDirection;

	/// <summary>
	/// Filled by the callback passed to Set_EffectActive in InitWeapon. DestroyNcAttachPrefabObject
	/// destroys these objects when the weapon is deactivated.
	/// </summary>
	protected List<GameObject> listNeedDestroyAttachPrefabObject = new List<GameObject>();

	/// <summary>
	/// When true, FixedUpdate adds elapsed time to fSkillChargeTime every step.
	/// </summary>
	private bool bStraightSkillChargeApply;

	/// <summary>
	/// Records that LateUpdate has already frozen the animation, so it is frozen once when a pause
	/// starts and restored once when it ends.
	/// </summary>
	private bool bSetSkillObject_Animation;

	public float _fCasterFlip_
	{
		get
		{
			return this.fCasterFlip;
		}
		set
		{
			this.fCasterFlip = value;
		}
	}

	public Char GetTarget()
	{
		return this.Target;
	}

	/// <summary>
	/// With bDontWeaponDamageEnd set, any assignment stores false, so the "damage done" latch never
	/// closes. The targeted path in Update then applies SetWeaponDamage on every frame the weapon
	/// stays within tolerance of TargetPos.
	/// </summary>
	public bool bDamageEnd
	{
		get
		{
			return this.damageEnd;
		}
		set
		{
			if (this.bDontWeaponDamageEnd)
			{
				this.damageEnd = false;
			}
			else
			{
				this.damageEnd = value;
			}
		}
	}

	/// <summary>
	/// Drops references and empties the shared collections before the base teardown. After this the
	/// list is null, which DestroyNcAttachPrefabObject checks for.
	/// </summary>
	protected override void OnDestroy()
	{
		this.deleWeaponDamageEnd = null;
		this.startMyChar = null;
		this.Target = null;
		this.HitEffect = null;
		this.dicNonTargetMultiHitCheck.Clear();
		this.dicNonTargetMultiHitCheck = null;
		this.listNeedDestroyAttachPrefabObject.Clear();
		this.listNeedDestroyAttachPrefabObject = null;
		base.OnDestroy();
	}

	public override int GetSkillNum()
	{
		return this.nSkillNum;
	}

	/// <summary>
	/// Called by name through Invoke after fMaxHitEffectDestroyTime, so renaming it breaks both
	/// Invoke calls without a compile error. Reaction skills are unregistered from
	/// SkillStaticManager under the attacker's GameObject and skill PID; all other skills under the
	/// caster's GameObject and nSkillNum. The GameObject is destroyed afterwards.
	/// </summary>
	private void DestroyWeapon()
	{
		if (this.skillBase != null && this.skillBase.Base_Info != null)
		{
			if (this.skillBase.Base_Info.bReActionSkill && this.ReActionFromAttacker_StaticSkillOnly != null)
			{
				MonoSingleton<SkillStaticManager>.instance.DelListStaticSkill(this.ReActionFromAttacker_StaticSkillOnly.cachingGO, this.iReActionFromAttacker_SkillPID);
			}
			else
			{
				MonoSingleton<SkillStaticManager>.instance.DelListStaticSkill(this.realMyChar.cachingGO, this.nSkillNum);
			}
		}
		UnityEngine.Object.Destroy(this.cachingGO);
	}

	/// <summary>
	/// Unregisters the static skill entry like DestroyWeapon but keeps the object. For a reaction
	/// skill whose removal under the attacker's key returns false, it also tries the caster's key
	/// with nSkillNum.
	/// </summary>
	private void DestroySkillStaticEffect()
	{
		if (this.skillBase != null && this.skillBase.Base_Info != null)
		{
			if (this.skillBase.Base_Info.bReActionSkill && this.ReActionFromAttacker_StaticSkillOnly != null)
			{
				bool bDeleted = MonoSingleton<SkillStaticManager>.instance.DelListStaticSkill(this.ReActionFromAttacker_StaticSkillOnly.cachingGO, this.iReActionFromAttacker_SkillPID);
				if (!bDeleted)
				{
					MonoSingleton<SkillStaticManager>.instance.DelListStaticSkill(this.realMyChar.cachingGO, this.nSkillNum);
				}
			}
			else
			{
				MonoSingleton<SkillStaticManager>.instance.DelListStaticSkill(this.realMyChar.cachingGO, this.nSkillNum);
			}
		}
	}

	/// <summary>
	/// Immediate shutdown. Unlike SetInActiveWeapon it ignores the release delay, creates no
	/// pending follow-up skill (zeroing fStraightSkillTime also stops its timer), and does not
	/// invoke the damage-end callback or the if-hit skill. It also clears the caster's
	/// isSkillMotining. An exception at any step is logged, and the remaining steps are skipped.
	/// </summary>
	public virtual void InActiveWeapon()
	{
		try
		{
			MonoSingleton<SkillManager>.instance.Set_EffectActive(this.cachingGO, false, true, null);
			if (MonoSingleton<SkillObjectPauseManager>.instance != null)
			{
				MonoSingleton<SkillObjectPauseManager>.instance.DelPauseSkillCheck(this.MyChar.cachingGO, this);
			}
			this.fStraightSkillTime = 0f;
			this.MyChar.GetChar().isSkillMotining = false;
			this.bSkillPause = false;
			if (this.bNeedInActiveDestroy)
			{
				base.Invoke("DestroyWeapon", MonoSingleton<Info_Manager>.instance.Skill.fMaxHitEffectDestroyTime);
			}
			this.DestroySkillStaticEffect();
			this.DestroyNcAttachPrefabObject();
		}
		catch
		{
			SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Weapon.cs :: InActiveWeapon() Error", new object[0]);
		}
	}

	/// <summary>
	/// Normal end of a weapon. It creates any pending follow-up skill first, then hides the effect
	/// now or after the release delay, unregisters from the pause manager, and fires the damage-end
	/// callback and if-hit skill through CallWeaponDamaged. It then schedules destruction if
	/// needed, removes the static skill entry and destroys attached prefab objects. Passing true
	/// suppresses the if-hit skill. Exceptions are swallowed, and the steps after the failing one
	/// do not run.
	/// </summary>
	public void SetInActiveWeapon(bool bNonReActionSkill = false)
	{
		try
		{
			if (this.bNeedStraightSkillCreate && this.iStraightSkillID > 0)
			{
				this.StraightSkillProcess();
			}
			if (this.fEffectReleaseDelayTime > 0f)
			{
				this.bApplyEffectReleaseDelayTime = true;
			}
			else
			{
				MonoSingleton<SkillManager>.instance.Set_EffectActive(this.cachingGO, false, true, null);
			}
			if (MonoSingleton<SkillObjectPauseManager>.instance != null)
			{
				MonoSingleton<SkillObjectPauseManager>.instance.DelPauseSkillCheck(this.MyChar.cachingGO, this);
			}
			this.CallWeaponDamaged(bNonReActionSkill);
			if (this.bNeedInActiveDestroy)
			{
				base.Invoke("DestroyWeapon", MonoSingleton<Info_Manager>.instance.Skill.fMaxHitEffectDestroyTime);
			}
			this.DestroySkillStaticEffect();
			this.DestroyNcAttachPrefabObject();
		}
		catch
		{
			Debug.Log(string.Empty);
		}
	}

	/// <summary>
	/// Runs the damage-end callback and then, for targeted weapons whose skill has an if-hit skill
	/// ID, creates that skill at this transform aimed at Target or, when bIfSkillDestMyChar is set,
	/// at the caster. The damage passed on is nResultDamageValue times iIFHitSkill_TossDamage; for
	/// example, 120 × 2 = 240. MultiHitDamageLoop calls this on every repeat, so the if-hit skill
	/// is created once per repeat.
	/// </summary>
	protected void CallWeaponDamaged(bool bNonReActionSkill = false)
	{
		if (this.deleWeaponDamageEnd != null)
		{
			this.deleWeaponDamageEnd(this.cachingGO, this.MyChar.cachingGO, false);
			if (!this.bDontWeaponDelegateEnd)
			{
				this.deleWeaponDamageEnd = null;
			}
		}
		if (this.nonTargetTable != null)
		{
			return;
		}
		if (this.skillBase != null && this.skillBase.Base_Info.iIFHitSkill_CreateSkill_ID > 0 && !bNonReActionSkill)
		{
			MonoSingleton<SkillManager>.instance.goHitSkill_CreateSkillCastChar = this.MyChar.GetChar();
			Char dest = this.Target;
			if (this.skillBase.Base_Info.bIfSkillDestMyChar)
			{
				dest = this.MyChar.GetChar();
			}
			int tossDamage = 0;
			if (this.skillBase.Base_Info.iIFHitSkill_TossDamage != 0)
			{
				// nResultDamageValue holds whatever the latest SetDamage call on this weapon
				// returned.
				tossDamage = this.nResultDamageValue * this.skillBase.Base_Info.iIFHitSkill_TossDamage;
			}
			Char dmgChar = null;
			if (this.skillBase.Base_Info.bDamageCalculateFromCastCharacter)
			{
				dmgChar = (this.realMyChar as Char);
			}
			MonoSingleton<SkillManager>.instance.CreateSkillCustom(dest, this.skillBase.Base_Info.iIFHitSkill_CreateSkill_ID, null, null, base.transform, tossDamage, dmgChar, this.realMyChar as Char, this.nSkillNum, null);
		}
	}

	public void ResetDamageEnd()
	{
		this.bDamageEnd = false;
	}

	/// <summary>
	/// Adds pause time to the skill once per pausing character. A pause from hash 11 adds time and
	/// stores 11; another pause from 11 adds nothing; a pause from 22 adds time and stores 22; a
	/// later pause from 11 adds time again because the stored hash is now 22.
	/// </summary>
	public override void SetSkillPause(int hashChar)
	{
		if (this.skillBase == null)
		{
			return;
		}
		this.bSkillPause = true;
		if (!this.skillBase.bDelayedSkillModify)
		{
			this.skillBase.AddPauseTime();
			this.skillBase.bDelayedSkillModify = true;
			this.skillBase.iHashSkillPauseChar = hashChar;
		}
		else if (this.skillBase.iHashSkillPauseChar != hashChar)
		{
			this.skillBase.AddPauseTime();
			this.skillBase.iHashSkillPauseChar = hashChar;
		}
	}

	/// <summary>
	/// Clears the pause bookkeeping so the next SetSkillPause counts as a first pause, then tells
	/// the real caster that its skill pause has finished.
	/// </summary>
	public override void SetResumePause()
	{
		if (this.skillBase == null)
		{
			return;
		}
		this.bSkillPause = false;
		this.skillBase.bDelayedSkillModify = false;
		this.skillBase.iHashSkillPauseChar = 0;
		if (this.realMyChar != null)
		{
			this.realMyChar.GetChar().OnSkillPauseFinish();
		}
	}

	/// <summary>
	/// Fade durations must be read before SkillEffectTimeFadeIn, which checks them.
	/// SetStraightSkillID caps the follow-up delay only if SetWeaponPos_NonTarget has already set
	/// bNonTargetWeapon and nonTargetTable. The prefab path is cut to its file name so
	/// ChangeSkillEffectAnimation can rebuild paths under strWeaponEffectPath.
	/// </summary>
	public void InitWeapon(Info_Skill.Master_Skill base_info, Weapon.eWEAPON_EFFECT_KIND weaponKind, string prefabName, int skillCount_Number = 0, bool bNeedChangeLayer = false, bool bOnceStraightSkill = true)
	{
		this.iSkillNumber = skillCount_Number;
		this.eWeaponEffectKind = weaponKind;
		this.strWeaponPrefabEffectName = Path.GetFileName(prefabName);
		this.SetStraightSkillID(base_info, bOnceStraightSkill);
		this.SetWeaponEffectDurationTime(base_info);
		this.fNonTargetExplosionTime = 0f;
		this.SkillEffectTimeFadeIn();
		if (this.MyChar != null)
		{
			this.castMyChar = (this.MyChar as Char);
			if (this.castMyChar != null)
			{
				this.castMyChar.AddUseSkillWeaponList(this);
			}
			MonoSingleton<SkillObjectPauseManager>.instance.AddPauseSkillCheck(this.MyChar.cachingGO, this);
		}
		// Emptied before activation so that the attach-prefab objects reported during this
		// Set_EffectActive call start a fresh list.
		this.listNeedDestroyAttachPrefabObject.Clear();
		MonoSingleton<SkillManager>.instance.Set_EffectActive(this.cachingGO, true, true, new DelegateEffectScalerAttachPrefab(this.AddNeedDestroyNcAttachPrefabObject));
	}

	private void AddNeedDestroyNcAttachPrefabObject(Transform trans)
	{
		this.listNeedDestroyAttachPrefabObject.Add(trans.gameObject);
	}

	/// <summary>
	/// Walks backwards and skips entries Unity already reports as destroyed, then empties the list.
	/// </summary>
	private void DestroyNcAttachPrefabObject()
	{
		if (this.listNeedDestroyAttachPrefabObject != null)
		{
			for (int i = this.listNeedDestroyAttachPrefabObject.Count - 1; i >= 0; i--)
			{
				if (this.listNeedDestroyAttachPrefabObject[i] != null)
				{
					UnityEngine.Object.Destroy(this.listNeedDestroyAttachPrefabObject[i]);
				}
			}
			this.listNeedDestroyAttachPrefabObject.Clear();
		}
	}

	/// <summary>
	/// A skill with no effect entry for this kind gets zero for all three times, which keeps the
	/// fade state machine idle.
	/// </summary>
	private void SetWeaponEffectDurationTime(Info_Skill.Master_Skill Base_Info)
	{
		this.fWeaponEffectFadeInTime = (this.fWeaponEffectLoopTime = (this.fWeaponEffectFadeOutTime = 0f));
		Info_Skill.Master_SkillEffect master_SkillEffect = null;
		switch (this.eWeaponEffectKind)
		{
		case Weapon.eWEAPON_EFFECT_KIND.Cast:
			master_SkillEffect = Base_Info.CastEfx;
			break;
		case Weapon.eWEAPON_EFFECT_KIND.Skill:
			master_SkillEffect = Base_Info.SkillEfx;
			break;
		case Weapon.eWEAPON_EFFECT_KIND.Remote:
			master_SkillEffect = Base_Info.RemoteEfx;
			break;
		case Weapon.eWEAPON_EFFECT_KIND.Hit:
			master_SkillEffect = Base_Info.HitEfx;
			break;
		}
		if (master_SkillEffect != null)
		{
			this.fWeaponEffectFadeInTime = master_SkillEffect.fFadeInTime;
			this.fWeaponEffectLoopTime = master_SkillEffect.fLoopTime;
			this.fWeaponEffectFadeOutTime = master_SkillEffect.fFadeOutTime;
		}
		else
		{
			this.fWeaponEffectFadeInTime = 0f;
			this.fWeaponEffectLoopTime = 0f;
			this.fWeaponEffectFadeOutTime = 0f;
		}
	}

	private void SkillEffectTimeFadeIn()
	{
		if (this.fWeaponEffectFadeInTime > 0f)
		{
			this.eWeaponEffectFadeState = Weapon.eWEAPON_EFFECT_FADE_STATE.FADE_IN;
			this.ChangeSkillEffectAnimation("_1");
		}
	}

	/// <summary>
	/// If the object has no Animator or the controller cannot be loaded, the current controller is
	/// kept.
	/// </summary>
	private void ChangeSkillEffectAnimation(string strNumber)
	{
		Animator component = this.cachingGO.GetComponent<Animator>();
		if (component != null)
		{
			RuntimeAnimatorController runtimeAnimatorController = SR_Global.Resource_Load(this.strWeaponEffectPath + this.strWeaponPrefabEffectName + strNumber, true) as RuntimeAnimatorController;
			if (runtimeAnimatorController != null)
			{
				component.runtimeAnimatorController = runtimeAnimatorController;
			}
		}
	}

	/// <summary>
	/// Only for skills flagged bCharUseMaintainSkill: the caster releases its object skill first,
	/// then the weapon is shut down at once with InActiveWeapon.
	/// </summary>
	public void CheckCharMaintainSkill()
	{
		if (this.skillBase == null)
		{
			return;
		}
		if (this.skillBase.Base_Info.bCharUseMaintainSkill)
		{
			if (this.castMyChar != null)
			{
				this.castMyChar.CheckReleaseObjectSkill();
			}
			this.InActiveWeapon();
		}
	}

	/// <summary>
	/// Needs skillBase to be set. Toss type 0 places the weapon at vecAttachPos unless it is about
	/// zero, in which case pos is used; type 1 starts at the previous straight weapon's position,
	/// so goStraightWeapon must exist; other types leave the position unchanged.
	/// </summary>
	public virtual void SetWeaponInitPos(Vector3 pos, Skill_Base straightSkill, Vector3 vecAttachPos)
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
		switch (this.skillBase.Base_Info.iStraightSkillTossType)
		{
		case 0:
			if (SR_Global.bIsEqualFloat(Vector3.zero, vecAttachPos, 1E-05f))
			{
				this.cachingTR.position = pos;
			}
			else
			{
				this.cachingTR.position = vecAttachPos;
			}
			break;
		case 1:
			this.cachingTR.position = this.straightSkillWeapon.cachingTR.position;
			break;
		}
	}

	/// <summary>
	/// With bMustNotStraightSkillDestroyTime, the follow-up is handed to StraightSkillManager and
	/// does not depend on this weapon's lifetime. Otherwise the local timer is armed. For a
	/// non-target weapon the delay is capped just below its sustainment time so it fires before the
	/// weapon ends: sustain 2.0, delay 3.0 and a 0.02 s frame give 1.98.
	/// </summary>
	protected virtual void SetStraightSkillID(Info_Skill.Master_Skill base_info, bool bPermissionStraightSkill)
	{
		if (!bPermissionStraightSkill)
		{
			return;
		}
		if (base_info.iStraightSkillID > 0)
		{
			if (base_info.bMustNotStraightSkillDestroyTime)
			{
				MonoSingleton<StraightSkillManager>.instance.AddStraightSkillUnit(new StraightSkillUnit(this.realMyChar as Char, base_info.fStraightSkillCallDelayTime, base_info.iStraightSkillID));
			}
			else
			{
				this.iStraightSkillID = base_info.iStraightSkillID;
				this.fStraightSkillTime = base_info.fStraightSkillCallDelayTime;
				if (this.bNonTargetWeapon && this.nonTargetTable != null && this.fStraightSkillTime >= this.nonTargetTable.fSustainmentTime)
				{
					this.fStraightSkillTime = this.nonTargetTable.fSustainmentTime - Time.deltaTime;
				}
				this.bNeedStraightSkillCreate = true;
			}
		}
	}

	/// <summary>
	/// Passes a freshly constructed Master_Skill, so homing, splash, release delay, multi-hit and
	/// charge settings take that object's default values.
	/// </summary>
	public virtual void SetData(int iSkillLevel, int iLearnSkillLevel, Char_Skill_Object mychar, GameObject hitEffect, EffectManager.ORDERTYPE hitpos, int skillnum, CharColors.DAMAGE_COLOR dmgColor)
	{
		this.SetData(iSkillLevel, iLearnSkillLevel, mychar, hitEffect, hitpos, skillnum, dmgColor, new Info_Skill.Master_Skill());
	}

	/// <summary>
	/// Camera shake, hit effect scale, damage flag and remote position are read from the skill
	/// table entry for skillnum. Homing, splash, release delay, multi-hit interval and charge are
	/// read from skill_Base. The GameObject is deactivated; the later launch or Set_EffectActive
	/// calls make it visible again.
	/// </summary>
	public virtual void SetData(int iSkillLevel, int iLearnSkillLevel, Char_Skill_Object mychar, GameObject hitEffect, EffectManager.ORDERTYPE hitpos, int skillnum, CharColors.DAMAGE_COLOR dmgColor, Info_Skill.Master_Skill skill_Base)
	{
		this.MyChar = mychar;
		this.realMyChar = mychar;
		this.HitEffect = hitEffect;
		this.eHitPos = hitpos;
		Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillnum, false);
		this.eRomotePos = skillData.eRemoteEffectPos;
		this.ShakeMoveValue = new Vector3((float)skillData.iCameraShake, (float)skillData.iCameraShake, 0f);
		this.ShakeTime = skillData.fCameraShakeTime;
		this.nSkillNum = skillnum;
		this.bDamage = skillData.bDamage;
		this.cachingGO.SetActive(false);
		this.fHitEffectScale = skillData.fHitEffectScale;
		this.eDamageColor = dmgColor;
		this.iHomingPattern = skill_Base.iHomingAttackPattern;
		this.iHomingValue = skill_Base.iHomingValue;
		this.iSplashRange = skill_Base.nSplashRange;
		this.fEffectReleaseDelayTime = skill_Base.fEffectReleaseDelayTime;
		this.fDamageMultiHitTime = skill_Base.fMultiHitDamageTime;
		this.bStraightSkillChargeApply = skill_Base.bStraightSkillChargeApply;
	}

	/// <summary>
	/// Enables splash damage, which also needs iSplashRange above zero.
	/// </summary>
	public void SetSubTarget()
	{
		this.bSubTarget = true;
	}

	/// <summary>
	/// Builds the homing curve from the start position, a control point above the start, a control
	/// point above the target, and the target itself; SetWeaponDamageCheck runs at the curve's end.
	/// The control height is the snapped horizontal distance plus a random 0..iHomingValue, times
	/// iHomingUp. Patterns other than 1 and 2 leave the curve uninitialised.
	/// </summary>
	public void SetBezierHomingPattern()
	{
		this.bezier_Base = new Bezier_Base();
		int randomHeight = UnityEngine.Random.Range(0, this.iHomingValue + 1);
		switch (this.iHomingPattern)
		{
		case 1:
		{
			Vector3 startPos = this.MyChar.cachingTR.position;
			// Snaps the horizontal distance down to 400, 300, 200 or 100, or to 50 below 100. For
			// example, start x 0 and target x 250 with a random extra of 12 and iHomingUp 1 give
			// 200 + 12 = 212 units above both endpoints.
			float distance = Mathf.Abs(startPos.x - this.TargetPos.x);
			if (distance >= 400f)
			{
				distance = 400f;
			}
			else if (distance >= 300f)
			{
				distance = 300f;
			}
			else if (distance >= 200f)
			{
				distance = 200f;
			}
			else if (distance >= 100f)
			{
				distance = 100f;
			}
			else
			{
				distance = 50f;
			}
			Vector3 pointA = startPos;
			Vector3 pointB = new Vector3(startPos.x, startPos.y + (distance + (float)randomHeight) * (float)this.iHomingUp, startPos.z);
			Vector3 pointC = new Vector3(this.TargetPos.x, this.TargetPos.y + (distance + (float)randomHeight) * (float)this.iHomingUp, this.TargetPos.z);
			this.bezier_Base.InitBezier(new delegateBezierEnd_Void(this.SetWeaponDamageCheck), pointA, pointB, pointC, this.TargetPos);
			break;
		}
		case 2:
		{
			Vector3 startPos = this.MyChar.cachingTR.position;
			float distance = Mathf.Abs(startPos.x - this.TargetPos.x);
			if (distance >= 400f)
			{
				distance = 400f;
			}
			else if (distance >= 300f)
			{
				distance = 300f;
			}
			else if (distance >= 200f)
			{
				distance = 200f;
			}
			else if (distance >= 100f)
			{
				distance = 100f;
			}
			else
			{
				distance = 50f;
			}
			// Pattern 2 replaces an iHomingUp of zero or less with -0.6, so the arc dips below.
			// The example above becomes 212 × -0.6 = -127.2. In pattern 1, an iHomingUp of 0 gives
			// a flat curve.
			float homingUp = (float)this.iHomingUp;
			if (homingUp <= 0f)
			{
				homingUp = -0.6f;
			}
			Vector3 pointA = startPos;
			Vector3 pointB = new Vector3(startPos.x, startPos.y + (distance + (float)randomHeight) * homingUp, startPos.z);
			Vector3 pointC = new Vector3(this.TargetPos.x, this.TargetPos.y + (distance + (float)randomHeight) * homingUp, this.TargetPos.z);
			this.bezier_Base.InitBezier(new delegateBezierEnd_Void(this.SetWeaponDamageCheck), pointA, pointB, pointC, this.TargetPos);
			break;
		}
		}
	}

	/// <summary>
	/// Counted in FixedUpdate. The timer fires once, because it is set to zero before the skill is
	/// created.
	/// </summary>
	protected void StraightSkillTimeCheck()
	{
		if (this.fStraightSkillTime > 0f)
		{
			this.fStraightSkillTime -= Time.deltaTime;
			if (this.fStraightSkillTime <= 0f && this.iStraightSkillID > 0)
			{
				this.fStraightSkillTime = 0f;
				this.StraightSkillProcess();
			}
		}
	}

	/// <summary>
	/// Returns without creating anything when the caster is dead and the skill forbids follow-ups
	/// after death; the pending flag stays set in that case. The flag is cleared after a creation
	/// attempt even if CreateSkillStraight returns null, so creation is not retried.
	/// </summary>
	protected void StraightSkillProcess()
	{
		if (this.MyChar != null)
		{
			if (this.castMyChar != null && this.castMyChar.IsDead() && this.skillBase.Base_Info.bStraightSkill_IFCastCharDead_NotStraight)
			{
				return;
			}
			if (MonoSingleton<SkillObjectPauseManager>.instance.IsNeedChangeLayer(this.MyChar.cachingGO, this.nSkillNum))
			{
				MonoSingleton<SkillObjectPauseManager>.instance.AddSkillUsePlayer(this.MyChar.cachingGO, this.iStraightSkillID);
			}
			Skill_Base skill_Base = MonoSingleton<SkillManager>.instance.CreateSkillStraight(this, this.iStraightSkillID, this.DamageCalculateFromCastChar, this.skillBase.TargetTossChars);
			if (skill_Base == null)
			{
				Debug.LogWarning("not straight skill use..");
			}
			this.bNeedStraightSkillCreate = false;
		}
		else
		{
			Debug.LogWarning("dont straight skill use..");
		}
	}

	/// <summary>
	/// A phase whose remaining time is already zero never advances, so a skill with a fade-in but
	/// no loop time stays in LOOP. When the fade-out expires, the weapon leaves the caster's list,
	/// creates any pending follow-up skill, deactivates its GameObject directly and unregisters
	/// from the pause manager.
	/// </summary>
	protected void SkillEffectTimeCheck()
	{
		switch (this.eWeaponEffectFadeState)
		{
		case Weapon.eWEAPON_EFFECT_FADE_STATE.FADE_IN:
			if (this.fWeaponEffectFadeInTime > 0f)
			{
				this.fWeaponEffectFadeInTime -= Time.deltaTime;
				if (this.fWeaponEffectFadeInTime <= 0f)
				{
					this.ChangeSkillEffectAnimation("_2");
					this.fWeaponEffectFadeInTime = 0f;
					this.eWeaponEffectFadeState = Weapon.eWEAPON_EFFECT_FADE_STATE.LOOP;
				}
			}
			break;
		case Weapon.eWEAPON_EFFECT_FADE_STATE.LOOP:
			if (this.fWeaponEffectLoopTime > 0f)
			{
				this.fWeaponEffectLoopTime -= Time.deltaTime;
				if (this.fWeaponEffectLoopTime <= 0f)
				{
					this.ChangeSkillEffectAnimation("_3");
					this.fWeaponEffectLoopTime = 0f;
					this.eWeaponEffectFadeState = Weapon.eWEAPON_EFFECT_FADE_STATE.FADE_OUT;
				}
			}
			break;
		case Weapon.eWEAPON_EFFECT_FADE_STATE.FADE_OUT:
			if (this.fWeaponEffectFadeOutTime > 0f)
			{
				this.fWeaponEffectFadeOutTime -= Time.deltaTime;
				if (this.fWeaponEffectFadeOutTime <= 0f)
				{
					if (this.castMyChar != null)
					{
						this.castMyChar.DelUseSkillWeaponList(this);
					}
					if (this.bNeedStraightSkillCreate && this.iStraightSkillID > 0)
					{
						this.StraightSkillProcess();
					}
					this.cachingGO.SetActive(false);
					if (MonoSingleton<SkillObjectPauseManager>.instance != null)
					{
						MonoSingleton<SkillObjectPauseManager>.instance.DelPauseSkillCheck(this.MyChar.cachingGO, this);
					}
				}
			}
			break;
		}
	}

	/// <summary>
	/// Timers run in a fixed order each step, so the target-death check at the end can shut the
	/// weapon down after the other timers have already acted in the same step.
	/// </summary>
	protected virtual void FixedUpdate()
	{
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
		this.NonTargetExplosionLoop();
		this.MultiHitDamageLoop();
		this.CheckEffectReleaseDelayTime();
		this.CheckTargetDead_InActiveWeapon();
	}

	/// <summary>
	/// Needs skillBase to be set whenever Target is set.
	/// </summary>
	protected void CheckTargetDead_InActiveWeapon()
	{
		if (this.Target != null && this.skillBase.Base_Info.bIfTargetDead_DestroySkillObject && this.Target.bIsDeadState())
		{
			this.InActiveWeapon();
		}
	}

	/// <summary>
	/// Counts down the delay armed by SetInActiveWeapon, then hides the effect once.
	/// </summary>
	protected void CheckEffectReleaseDelayTime()
	{
		if (this.bApplyEffectReleaseDelayTime)
		{
			this.fEffectReleaseDelayTime -= Time.deltaTime;
			if (this.fEffectReleaseDelayTime <= 0f)
			{
				MonoSingleton<SkillManager>.instance.Set_EffectActive(this.cachingGO, false, true, null);
				this.bApplyEffectReleaseDelayTime = false;
			}
		}
	}

	protected void SkillChargeCheck()
	{
		if (this.bStraightSkillChargeApply)
		{
			this.fSkillChargeTime += Time.deltaTime;
		}
	}

	/// <summary>
	/// The movement mode is chosen in order: Bezier homing when iHomingPattern is above zero, the
	/// non-target direction when bNonTargetWeapon is set, otherwise straight movement toward
	/// TargetPos. Timed values here use TimeUtil.deltaTime, while the FixedUpdate timers mostly use
	/// Time.deltaTime.
	/// </summary>
	protected virtual void Update()
	{
		if (this.bSkillPause)
		{
			return;
		}
		if (this.MyChar == null)
		{
			return;
		}
		if (this.iHomingPattern > 0)
		{
			if (this.MyChar == null || this.Target == null)
			{
				// A homing weapon whose target is gone ends without damage; on a normal flight,
				// damage comes from the Bezier end callback.
				this.SetInActiveWeapon(false);
			}
			else if (this.fNonHomingTime <= 0f)
			{
				this.UpdateTargetPos();
				this.UpdateAngle(false);
				this.bezier_Base.SetPointD(this.TargetPos);
				Vector3 pos = this.cachingTR.position;
				this.bezier_Base.UpdatePlay(ref pos);
				this.cachingTR.position = pos;
			}
		}
		else if (this.bNonTargetWeapon)
		{
			this.UpdateNonTargetPos();
			this.UpdateNonTargetAngle();
			Vector3 nextPos = this.cachingTR.position;
			// x uses fCasterFlip but y does not, so a mirrored caster mirrors only the horizontal
			// motion. z is overwritten with y on the next step.
			nextPos.Set(nextPos.x + this.vecNonTargetDirection.x * this.fCasterFlip * this.Speed * TimeUtil.deltaTime, nextPos.y + this.vecNonTargetDirection.y * this.Speed * TimeUtil.deltaTime, 1f);
			nextPos.z = nextPos.y;
			this.cachingTR.position = nextPos;
			// A sustained weapon (fSustainmentTime above zero) checks damage each frame until its
			// elapsed time reaches the sustainment time, then ends. A non-sustained weapon instead
			// schedules an explosion after a random delay once it reaches its goal lines or leaves
			// the screen area.
			if (this.nonTargetTable.fSustainmentTime > 0f)
			{
				if (this.fNonTargetSkill_SustainmentTime >= this.nonTargetTable.fSustainmentTime)
				{
					this.SetInActiveWeapon(false);
				}
				else
				{
					if (this.bDamage && !this.bDamageEnd)
					{
						this.SetWeaponDamage_NonTargetCheck();
					}
					this.fNonTargetSkill_SustainmentTime += TimeUtil.deltaTime;
				}
			}
			else if (this.NonTargetGoalPosition() && this.fNonTargetExplosionTime <= 0f)
			{
				this.fNonTargetExplosionTime = UnityEngine.Random.Range(0f, this.nonTargetTable.fExplosionDelayRandomTime);
			}
		}
		else if (this.MyChar == null || this.Target == null)
		{
			// Without a target, the weapon flies to the last TargetPos and ends there without
			// dealing damage.
			this.cachingTR.position = Vector3.MoveTowards(this.cachingTR.position, this.TargetPos, this.Speed * TimeUtil.deltaTime);
			if (this.cachingTR.position == this.TargetPos)
			{
				if (this.castMyChar != null)
				{
					this.castMyChar.DelUseSkillWeaponList(this);
				}
				this.SetInActiveWeapon(false);
			}
		}
		else
		{
			if (this.fNonHomingTime <= 0f)
			{
				this.UpdateTargetPos();
				this.UpdateAngle(false);
				this.cachingTR.position = Vector3.MoveTowards(this.cachingTR.position, this.TargetPos, this.Speed * TimeUtil.deltaTime);
			}
			else
			{
				if (this.skillBase.Base_Info.byNonHomingTimeOption == 1)
				{
					this.UpdateAngle(true);
				}
				else if (this.skillBase.Base_Info.byNonHomingTimeOption == 2)
				{
					this.UpdateAngle(false);
				}
				Vector3 forwardPos = this.cachingTR.position;
				// The point 1000 units ahead only gives a direction; MoveTowards still limits each
				// frame's step to Speed times the frame time.
				forwardPos.x += this.fMySkillNonHomingDirection * 1000f;
				this.cachingTR.position = Vector3.MoveTowards(this.cachingTR.position, forwardPos, this.Speed * TimeUtil.deltaTime);
			}
			// Arrival uses SR_Global.bIsEqualFloat with a tolerance of 1. Setting bDamageEnd
			// afterwards stops repeat hits unless bDontWeaponDamageEnd keeps the latch open.
			if (SR_Global.bIsEqualFloat(this.cachingTR.position, this.TargetPos, 1f) && !this.bDamageEnd)
			{
				this.SetWeaponDamage();
				this.bDamageEnd = true;
			}
		}
		if (this.fNonHomingTime > 0f)
		{
			this.fNonHomingTime -= TimeUtil.deltaTime;
		}
	}

	/// <summary>
	/// Passes 0 to SetSkillObject_Animation when a pause starts and 1 when it ends, each only once
	/// per transition.
	/// </summary>
	private void LateUpdate()
	{
		if (this.bSkillPause)
		{
			if (!this.bSetSkillObject_Animation)
			{
				this.SetSkillObject_Animation(this.cachingTR, 0f);
				this.bSetSkillObject_Animation = true;
			}
		}
		else if (this.bSetSkillObject_Animation)
		{
			this.SetSkillObject_Animation(this.cachingTR, 1f);
			this.bSetSkillObject_Animation = false;
		}
	}

	/// <summary>
	/// Multiplies the current scale, so calling it twice compounds: a rate of 1.5 applied twice
	/// gives 2.25. SetWeaponPos resets the scale to originEffectScale before calling it.
	/// </summary>
	protected void SetRateSize(GameObject go)
	{
		Transform transform = go.transform;
		Vector3 localScale = transform.localScale;
		localScale *= this.fRateWeaponSize;
		transform.localScale = localScale;
	}

	/// <summary>
	/// Needs SetData first, because iHomingPattern and the splash settings come from there. Damage
	/// is ifHitSkillDamage_ when that is non-zero, else a fresh total from the damage-source
	/// character when one is given, else the damage argument. The angle is aimed at the computed
	/// hit point before TargetPos is replaced by targetpos. The Bezier curve is built afterwards,
	/// because it reads TargetPos and iHomingUp.
	/// </summary>
	public virtual void SetWeaponPos(Char target, Vector3 targetpos, int damage, float fSpd, int homingUp_, float fRateSize, Skill_Base skillBase_, bool bUpdateTransform = true, int ifHitSkillDamage_ = 0, Char DamageCalculateFromCastChar_ = null, Char reActionFromAttacker_ = null, int reActionFromAttacker_SkillPID_ = 0)
	{
		this.skillBase = skillBase_;
		this.fNonHomingTime = this.skillBase.Base_Info.fNonHomingTime;
		this.DamageCalculateFromCastChar = DamageCalculateFromCastChar_;
		this.ReActionFromAttacker_StaticSkillOnly = reActionFromAttacker_;
		this.iReActionFromAttacker_SkillPID = reActionFromAttacker_SkillPID_;
		this.cachingTR.localScale = this.originEffectScale;
		this.Target = target;
		this.Speed = fSpd;
		if (ifHitSkillDamage_ != 0)
		{
			this.nDamage = ifHitSkillDamage_;
		}
		else if (this.DamageCalculateFromCastChar != null)
		{
			this.nDamage = MonoSingleton<Info_Manager>.instance.Skill.Calc_Skill_TotalAttack(this.nSkillNum, this.DamageCalculateFromCastChar, this.iSkillLevel);
		}
		else
		{
			this.nDamage = damage;
		}
		if (this.Target != null && this.fNonHomingTime <= 0f && bUpdateTransform)
		{
			this.UpdateTargetPos();
			if (this.skillBase.Base_Info.byNonHomingTimeOption == 1)
			{
				this.UpdateAngle(true);
			}
			else if (this.skillBase.Base_Info.byNonHomingTimeOption == 2)
			{
				this.UpdateAngle(false);
			}
		}
		if (this.MyChar != null && this.Target != null)
		{
			this.fMySkillNonHomingDirection = this.realMyChar.GetChar().GetFlipDirection();
		}
		// Overwrites the hit point computed above. Tracking in Update recomputes it once the
		// non-homing phase is over.
		this.TargetPos = targetpos;
		this.fDamageCheckDelayTime = this.skillBase.Base_Info.fDamageCheckDelayTime;
		this.iHomingUp = homingUp_;
		if (this.iHomingPattern > 0)
		{
			this.SetBezierHomingPattern();
		}
		this.bDamageEnd = false;
		this.fRateWeaponSize = fRateSize;
		this.SetRateSize(this.cachingGO);
		this.Check_SupportSkill();
		EffectScaler component = this.cachingGO.GetComponent<EffectScaler>();
		if (component != null)
		{
			component.Init_EffectScaler(this.skillBase.Base_Info.bRemoteEffect_ParticleDirection, this.fCasterFlip);
		}
	}

	/// <summary>
	/// The table must be stored before the private setup runs, because that setup reads the
	/// direction, flip type and angles from it.
	/// </summary>
	public virtual void SetWeaponPos_NonTarget(int damage, float fSpd, Info_NonTargetSkill.cNonTargetSkillInfo nonTargetTable_, float fRateSize, Skill_Base skillBase_, Char reactionFromAttacker = null, int reactionFromAttacker_SkillPID = 0)
	{
		this.nonTargetTable = nonTargetTable_;
		this.SetWeaponPos_NonTargetPrivate(damage, fSpd, fRateSize, skillBase_, reactionFromAttacker, reactionFromAttacker_SkillPID);
	}

	/// <summary>
	/// Activates the object, marks it as non-target, resets the sustainment clock, refills the
	/// splash snapshot and clears the per-character hit cooldowns. A non-zero table direction is
	/// used and then flipped; a zero one is replaced by a random angle between fEffectAngleMin and
	/// fEffectAngleMax degrees, converted to radians. For example, 30° gives (0.866, 0.5). The flip
	/// is applied before the random angle is drawn, so direction type 2's mirroring affects only
	/// table vectors.
	/// </summary>
	private void SetWeaponPos_NonTargetPrivate(int damage, float fSpd, float fRateSize, Skill_Base skillBase_, Char reactionFromAttacker_ = null, int reactionFromAttacker_SkillPID = 0)
	{
		this.skillBase = skillBase_;
		this.Speed = fSpd;
		this.nDamage = damage;
		this.UpdateNonTargetPos();
		this.UpdateNonTargetAngle();
		this.cachingGO.SetActive(true);
		this.bDamageEnd = false;
		this.bNonTargetWeapon = true;
		this.fRateWeaponSize = fRateSize;
		this.SetRateSize(this.cachingGO);
		this.fNonTargetSkill_SustainmentTime = 0f;
		this.fDamageCheckDelayTime = this.skillBase.Base_Info.fDamageCheckDelayTime;
		this.ReActionFromAttacker_StaticSkillOnly = reactionFromAttacker_;
		this.iReActionFromAttacker_SkillPID = reactionFromAttacker_SkillPID;
		if (this.nonTargetTable != null)
		{
			this.vecNonTargetDirection = this.nonTargetTable.vecEffectDirection;
			this.SetNonTargetSkillFlip();
			if (this.nonTargetTable.vecEffectDirection == Vector2.zero)
			{
				float angle = UnityEngine.Random.Range(this.nonTargetTable.fEffectAngleMin, this.nonTargetTable.fEffectAngleMax);
				this.vecNonTargetDirection.x = Mathf.Cos(angle * 0.0174532924f);
				this.vecNonTargetDirection.y = Mathf.Sin(angle * 0.0174532924f);
			}
		}
		this.FillSubTarget();
		this.dicNonTargetMultiHitCheck.Clear();
	}

	/// <summary>
	/// Launches the weapon from startChar_, which replaces MyChar when given. Unlike SetWeaponPos,
	/// it keeps the damage as given, does not read fNonHomingTime, does not reset the scale, and
	/// installs the damage-end callback together with its two latch flags.
	/// </summary>
	public void SetWeaponPos_StartPosition(delegateWeaponDamageEnd deleWeaponDamageEnd_, Char startChar_, Char target, Vector3 targetpos, int damage, float fSpd, int homingUp_, float fRateSize, Skill_Base skillBase_, bool bDontWeaponDamageEnd_ = false, bool bDontWeaponDelegateEnd_ = false)
	{
		this.skillBase = skillBase_;
		this.startMyChar = startChar_;
		if (this.startMyChar != null)
		{
			this.MyChar = this.startMyChar;
		}
		this.Target = target;
		this.Speed = fSpd;
		this.nDamage = damage;
		if (this.Target != null)
		{
			this.UpdateTargetPos();
			this.UpdateAngle(false);
		}
		this.TargetPos = targetpos;
		this.fDamageCheckDelayTime = this.skillBase.Base_Info.fDamageCheckDelayTime;
		this.cachingGO.SetActive(true);
		this.iHomingUp = homingUp_;
		if (this.iHomingPattern > 0)
		{
			this.SetBezierHomingPattern();
		}
		this.bDamageEnd = false;
		this.deleWeaponDamageEnd = deleWeaponDamageEnd_;
		this.fRateWeaponSize = fRateSize;
		this.SetRateSize(this.cachingGO);
		this.bDontWeaponDamageEnd = bDontWeaponDamageEnd_;
		this.bDontWeaponDelegateEnd = bDontWeaponDelegateEnd_;
	}

	/// <summary>
	/// Needs MyChar. Type 1 copies the caster's flip into fCasterFlip. Type 2 negates the
	/// direction's x when the caster faces left and leaves fCasterFlip as it was. Any other type
	/// sets fCasterFlip to 1.
	/// </summary>
	private void SetNonTargetSkillFlip()
	{
		Char caster = this.MyChar.GetChar();
		if (caster == null)
		{
			return;
		}
		switch (this.nonTargetTable.iNonTarget_DirectionType)
		{
		case 1:
			this.fCasterFlip = caster.GetFlipDirection();
			break;
		case 2:
		{
			float direction = 1f;
			if (caster.IsDirectionLeft())
			{
				direction = -1f;
			}
			this.vecNonTargetDirection.x = this.vecNonTargetDirection.x * direction;
			break;
		}
		default:
			this.fCasterFlip = 1f;
			break;
		}
	}

	/// <summary>
	/// With no multi-hit interval, the latch closes after the first check whether or not anything
	/// was in range, so a sustained weapon then checks damage only on its first frame.
	/// </summary>
	private void SetWeaponDamage_NonTargetCheck()
	{
		this.SetWeaponDamage_NonTarget_Process();
		if (this.fDamageMultiHitTime <= 0f)
		{
			this.bDamageEnd = true;
		}
	}

	/// <summary>
	/// Splash mode tests each live snapshot character against a radius of iSplashRange ×
	/// fRateWeaponSize / 2; for example, 200 and 1.5 give a radius of 150. Otherwise only a living
	/// Target is hit.
	/// </summary>
	private void SetWeaponDamage_NonTarget_Process()
	{
		if (this.bSubTarget && this.iSplashRange > 0)
		{
			if (this.SubTarget == null)
			{
				return;
			}
			if (this.SubTarget.Length > 0)
			{
				float splashSize = (float)this.iSplashRange * this.fRateWeaponSize;
				float hitRadius = splashSize * 0.5f;
				Vector3 weaponPos = this.cachingTR.position;
				IEnumerator enumerator = this.SubTarget.GetEnumerator();
				while (enumerator.MoveNext())
				{
					Char subChar = enumerator.Current as Char;
					if (subChar.bIsDeadState())
					{
						continue;
					}
					if (subChar == null)
					{
						continue;
					}
					if (subChar.DamageHitTest(ref weaponPos, hitRadius))
					{
						this.SetDamage_NonTarget(subChar);
					}
				}
			}
		}
		else if (this.Target != null && !this.Target.bIsDeadState())
		{
			this.SetDamage_NonTarget(this.Target);
		}
	}

	/// <summary>
	/// The first contact deals damage and stores the cooldown; later contacts only count it down
	/// and remove it at zero or below. nDamage is passed by reference to CheckSkillBaseType and
	/// Check_LastAttack, so their changes remain in the field for later hits. Characters other than
	/// Target take fSubTargetDamagePercent of it; for example, 100 × 0.5 = 50. SetDamage receives
	/// the damage as a negative value.
	/// </summary>
	private void SetDamage_NonTarget(Char SubChar_)
	{
		if (!this.dicNonTargetMultiHitCheck.ContainsKey(SubChar_.cachingGO))
		{
			Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(this.nSkillNum, false);
			Char hitChar = SubChar_;
			hitChar.eDamageColor = this.eDamageColor;
			this.CheckSkillBaseType(hitChar, ref this.nDamage);
			hitChar.Check_LastAttack(skillData, ref this.nDamage);
			Char attacker = this.DamageCalculateFromCastChar;
			if (attacker == null)
			{
				attacker = this.MyChar.GetChar();
			}
			int finalDamage = this.nDamage;
			if (SubChar_ != this.Target)
			{
				finalDamage = (int)((float)this.nDamage * skillData.fSubTargetDamagePercent);
			}
			this.nResultDamageValue = hitChar.SetDamage(this.nSkillNum, skillData.eDamageStyle, -finalDamage, true, attacker, this.eDamageColor, false, false, this);
			if (MonoSingleton<SkillManager>.instance.bBtnSkill)
			{
				MonoSingleton<CharManager>.instance.SetSortOrderByCharacter(hitChar);
			}
			if (skillData.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_INFECTION)
			{
				hitChar.Char_Infection(skillData.TargetCharType.TribeType);
			}
			this.HitDamageCallFunction(hitChar, this.iSkillLevel);
			this.dicNonTargetMultiHitCheck.Add(SubChar_.cachingGO, this.fDamageMultiHitTime);
			this.StartReActionSkillCheck(hitChar, this.nResultDamageValue);
		}
		else
		{
			this.dicNonTargetMultiHitCheck[SubChar_.cachingGO] -= TimeUtil.deltaTime;
			if (this.dicNonTargetMultiHitCheck[SubChar_.cachingGO] <= 0f)
			{
				this.dicNonTargetMultiHitCheck.Remove(SubChar_.cachingGO);
			}
		}
	}

	/// <summary>
	/// Reads live characters by the caster's tag. MY_TEAM passes false to GetLiveCharList and every
	/// other target type passes true. The result is an array snapshot.
	/// </summary>
	protected void FillSubTarget()
	{
		if (this.MyChar != null)
		{
			string tag = this.MyChar.GetChar().tag;
			if (this.skillBase.Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.MY_TEAM)
			{
				this.SubTarget = MonoSingleton<CharManager>.instance.GetLiveCharList(tag, false).ToArray();
			}
			else if (this.skillBase.Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.ENEMY_ALL)
			{
				this.SubTarget = MonoSingleton<CharManager>.instance.GetLiveCharList(tag, true).ToArray();
			}
			else
			{
				this.SubTarget = MonoSingleton<CharManager>.instance.GetLiveCharList(tag, true).ToArray();
			}
		}
	}

	/// <summary>
	/// Callback passed with the hit effect so its sort-order setting can be turned off again.
	/// </summary>
	private void deleNeedDefaultLayer_HitEffect()
	{
		if (this.goHitEffect != null)
		{
			base.ReflectionSortOrderSettingOff(this.goHitEffect);
		}
	}

	/// <summary>
	/// Targeted splash. It re-reads live characters by Target's tag and hits those whose position
	/// lies in a square centred on the weapon. The half side uses integer division of iSplashRange
	/// before scaling: 201 and a rate of 1.5 give 100 × 1.5 = 150. Target itself is skipped unless
	/// bCheckME is true.
	/// </summary>
	public void SubTargetDamageCheck(bool bCheckME = false)
	{
		if (this.Target == null)
		{
			return;
		}
		if (this.bSubTarget && this.iSplashRange > 0)
		{
			Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(this.nSkillNum, false);
			this.SubTarget = MonoSingleton<CharManager>.instance.GetLiveCharList(this.Target.tag, false).ToArray();
			Vector3 weaponPos = this.cachingTR.position;
			Rect rect = new Rect(weaponPos.x - (float)(this.iSplashRange / 2) * this.fRateWeaponSize, weaponPos.y - (float)(this.iSplashRange / 2) * this.fRateWeaponSize, (float)this.iSplashRange * this.fRateWeaponSize, (float)this.iSplashRange * this.fRateWeaponSize);
			IEnumerator enumerator = this.SubTarget.GetEnumerator();
			while (enumerator.MoveNext())
			{
				Char subChar = enumerator.Current as Char;
				if (subChar.bIsDeadState())
				{
					continue;
				}
				if (subChar == null)
				{
					continue;
				}
				if (!bCheckME && subChar == this.Target)
				{
					continue;
				}
				if (rect.Contains(subChar.cachingTR.position))
				{
					this.CheckSkillBaseType(subChar, ref this.nDamage);
					subChar.Check_LastAttack(skillData, ref this.nDamage);
					Char attacker = this.DamageCalculateFromCastChar;
					if (attacker == null)
					{
						attacker = this.MyChar.GetChar();
					}
					int finalDamage = this.nDamage;
					if (subChar != this.Target)
					{
						finalDamage = (int)((float)this.nDamage * skillData.fSubTargetDamagePercent);
					}
					this.nResultDamageValue = subChar.SetDamage(skillData.iPID, skillData.eDamageStyle, -finalDamage, true, attacker, this.eDamageColor, false, false, this);
					this.HitDamageCallFunction(subChar, this.iSkillLevel);
					this.StartReActionSkillCheck(subChar, this.nResultDamageValue);
				}
			}
		}
	}

	/// <summary>
	/// Creates the if-hit skill for one hit, passing that hit's result damage times
	/// iIFHitSkill_TossDamage. It passes DamageCalculateFromCastChar as is, while CallWeaponDamaged
	/// passes the real caster only when bDamageCalculateFromCastCharacter is set.
	/// </summary>
	protected void StartReActionSkillCheck(Char target, int resultDamage)
	{
		if (this.skillBase.Base_Info.iIFHitSkill_CreateSkill_ID > 0)
		{
			MonoSingleton<SkillManager>.instance.goHitSkill_CreateSkillCastChar = this.MyChar.GetChar();
			Char dest = target;
			if (this.skillBase.Base_Info.bIfSkillDestMyChar)
			{
				dest = this.MyChar.GetChar();
			}
			int tossDamage = 0;
			if (this.skillBase.Base_Info.iIFHitSkill_TossDamage != 0)
			{
				tossDamage = resultDamage * this.skillBase.Base_Info.iIFHitSkill_TossDamage;
			}
			MonoSingleton<SkillManager>.instance.CreateSkillCustom(dest, this.skillBase.Base_Info.iIFHitSkill_CreateSkill_ID, null, null, base.transform, tossDamage, this.DamageCalculateFromCastChar, this.realMyChar as Char, this.nSkillNum, null);
		}
	}

	/// <summary>
	/// Entry point given to the Bezier curve as its end callback. It always applies real damage.
	/// </summary>
	public void SetWeaponDamageCheck()
	{
		this.SetWeaponDamage();
	}

	public void SetWeaponDamage()
	{
		this.SetWeaponDamage(true);
	}

	/// <summary>
	/// A missing Target or skill record resets the skill state and ends the weapon without effects.
	/// Otherwise it plays the hit effect and shake, then damages splash victims before Target, so
	/// any nDamage changes made by CheckSkillBaseType during splash carry into Target's hit. With
	/// bRealDamage false or bDamage off, only the effect, the shake and HitDamageCallFunction run.
	/// MultiHitDamageLoopCheck then either starts repeating hits or ends the weapon.
	/// </summary>
	public void SetWeaponDamage(bool bRealDamage)
	{
		Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(this.nSkillNum, true);
		if (this.Target == null || skillData == null)
		{
			MonoSingleton<SkillManager>.instance.eSkillState = SkillManager.eSKILL_STATE.SKILL_NONE;
			if (this.castMyChar != null)
			{
				this.castMyChar.DelUseSkillWeaponList(this);
			}
			this.SetInActiveWeapon(false);
			return;
		}
		this.PlayHitEffect(this.Target, skillData, true, default(Vector3));
		if (!SR_Global.bIsEqualFloat(this.ShakeMoveValue, Vector3.zero, 1E-05f))
		{
			CameraEffector.ShakePosition(this.ShakeMoveValue, this.ShakeTime, false);
		}
		if (this.bDamage && bRealDamage)
		{
			this.SubTargetDamageCheck(false);
			if (this.Target.activeSelf)
			{
				Char targetChar = this.Target;
				if (targetChar != null)
				{
					targetChar.eDamageColor = this.eDamageColor;
					this.CheckSkillBaseType(this.Target, ref this.nDamage);
					targetChar.Check_LastAttack(skillData, ref this.nDamage);
					Char attacker = this.DamageCalculateFromCastChar;
					if (attacker == null)
					{
						attacker = this.MyChar.GetChar();
					}
					this.nResultDamageValue = targetChar.SetDamage(skillData.iPID, skillData.eDamageStyle, -this.nDamage, true, attacker, this.eDamageColor, false, false, this);
					if (skillData.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_INFECTION)
					{
						targetChar.Char_Infection(skillData.TargetCharType.TribeType);
					}
				}
			}
		}
		MonoSingleton<SkillManager>.instance.eSkillState = SkillManager.eSKILL_STATE.SKILL_NONE;
		this.HitDamageCallFunction(this.Target, this.iSkillLevel);
		this.MultiHitDamageLoopCheck();
	}

	/// <summary>
	/// Skips work when there is no hit effect or it is named Empty. A failed skill lookup only logs
	/// a warning.
	/// </summary>
	public void PlayHitEffect(Char TargetChar, bool bAppointedTarget, Vector3 Pos = default(Vector3))
	{
		if (this.HitEffect == null || this.HitEffect.name == "Empty")
		{
			return;
		}
		Info_Skill.Master_Skill skillData;
		if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(this.nSkillNum, out skillData))
		{
			this.PlayHitEffect(TargetChar, skillData, this.bAngleOption, Pos);
		}
		else
		{
			Debug.LogWarning(string.Format("Skill.TryGetSkillData({0}) fail!!", this.nSkillNum));
		}
	}

	/// <summary>
	/// The position comes from Pos unless it is the zero vector, so a real position at the origin
	/// counts as none. Otherwise it is Target's hit point when bAppointedTarget is set, or else the
	/// skill's configured hit position. The final scale is the scale returned by GetHitEffect, with
	/// x multiplied by Target's flip (or TargetChar's), then by fHitEffectScale when non-zero. For
	/// example, (1,1,1) with flip -1 and 1.2 gives (-1.2, 1.2, 1.2).
	/// </summary>
	public void PlayHitEffect(Char TargetChar, Info_Skill.Master_Skill sSkillInfo, bool bAppointedTarget, Vector3 Pos = default(Vector3))
	{
		if (this.HitEffect != null && this.HitEffect.name != "Empty")
		{
			Vector3 effectPos = default(Vector3);
			if (Pos != Vector3.zero)
			{
				effectPos = Pos;
			}
			else if (bAppointedTarget)
			{
				effectPos = EffectManager.CalculatePos(this.Target, this.eHitPos);
			}
			else
			{
				EffectManager.GetEffectPos(ref effectPos, sSkillInfo.eHitEffectPos, sSkillInfo.vHitEffectPos, this.castMyChar, TargetChar, this.MyChar.cachingTR.position);
			}
			string hitSoundEffect;
			Vector3 scale = Vector3.zero;
			GameObject hitEffect = MonoSingleton<EffectManager>.instance.GetHitEffect(this.nSkillNum, sSkillInfo, out hitSoundEffect, ref scale, new deleCallBackFunction(MonoSingleton<SkillManager>.instance.DestroyNcAttachPrefabObject_HitEffect));
			if (hitEffect == null)
			{
				return;
			}
			Transform transform = hitEffect.transform;
			MonoSingleton<SkillManager>.instance.Set_EffectActive(hitEffect, true, false, new DelegateEffectScalerAttachPrefab(MonoSingleton<SkillManager>.instance.AddNeedDestroyAttachPrefabObject_HitEffect));
			transform.position = effectPos;
			MonoSingleton<SkillManager>.instance.SetParent(hitEffect);
			base.CheckAddEffect3DDestroy(ref hitEffect, this.skillBase.Base_Info.fHitEffect3D_DestoryTime, this.skillBase.bNeedDestroy_HitEffect);
			if (this.skillBase.Base_Info.bHitEffectUpdatePosition)
			{
				UpdateEffectPosition updateEffectPosition = hitEffect.AddComponent<UpdateEffectPosition>();
				updateEffectPosition.Init(sSkillInfo.eHitEffectPos, sSkillInfo.vHitEffectPos, this.MyChar as Char, TargetChar);
			}
			this.SetRateSize(hitEffect);
			float flip = 1f;
			if (this.Target != null)
			{
				flip = this.Target.GetFlipDirection();
			}
			else if (TargetChar != null)
			{
				flip = TargetChar.GetFlipDirection();
			}
			scale.x *= flip;
			transform.localScale = scale;
			if (this.fHitEffectScale != 0f)
			{
				transform.localScale *= this.fHitEffectScale;
			}
			this.CheckSortOrderSkillOn(hitEffect, new deleCallBackFunction(this.deleNeedDefaultLayer_HitEffect));
			EffectScaler component = hitEffect.GetComponent<EffectScaler>();
			if (component != null)
			{
				component.Init_EffectScaler(this.skillBase.Base_Info.bSkillEffect_ParticleDirection, flip);
			}
			MonoSingleton<SoundManager>.instance.PlayFxBattleHit(hitSoundEffect, hitEffect, 0);
		}
	}

	/// <summary>
	/// Explosion of a non-target weapon at its current position. Splash refreshes the snapshot and
	/// damages every living character within a radius of half the scaled splash size. Every call
	/// ends with SetInActiveWeapon.
	/// </summary>
	public void SetWeaponDamage_NonTarget()
	{
		this.PlayHitEffect(this.Target, true, this.cachingTR.position);
		if (!SR_Global.bIsEqualFloat(this.ShakeMoveValue, Vector3.zero, 1E-05f))
		{
			CameraEffector.ShakePosition(this.ShakeMoveValue, this.ShakeTime, false);
		}
		if (this.bDamage)
		{
			if (this.bSubTarget && this.iSplashRange > 0)
			{
				this.FillSubTarget();
				if (this.SubTarget == null)
				{
					this.SetInActiveWeapon(false);
					return;
				}
				if (this.SubTarget.Length > 0)
				{
					float splashSize = (float)this.iSplashRange * this.fRateWeaponSize;
					float hitRadius = splashSize * 0.5f;
					Vector3 weaponPos = this.cachingTR.position;
					IEnumerator enumerator = this.SubTarget.GetEnumerator();
					while (enumerator.MoveNext())
					{
						Char subChar = enumerator.Current as Char;
						if (subChar.bIsDeadState())
						{
							continue;
						}
						if (subChar == null)
						{
							continue;
						}
						if (subChar.DamageHitTest(ref weaponPos, hitRadius))
						{
							this.DoNonTargetDamageProcess(subChar);
						}
					}
				}
			}
			else
			{
				this.DoNonTargetDamageProcess(this.Target);
			}
		}
		MonoSingleton<SkillManager>.instance.eSkillState = SkillManager.eSKILL_STATE.SKILL_NONE;
		if (this.castMyChar != null)
		{
			this.castMyChar.DelUseSkillWeaponList(this);
		}
		this.SetInActiveWeapon(false);
	}

	/// <summary>
	/// Compared with SetDamage_NonTarget, this applies no base-type or last-attack adjustment, no
	/// hit callback and no reaction skill, but it adds the skill's buff when GetSkill_BuffNum
	/// returns a positive number.
	/// </summary>
	private void DoNonTargetDamageProcess(Char subChar)
	{
		Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(this.nSkillNum, false);
		subChar.eDamageColor = this.eDamageColor;
		Char attacker = this.DamageCalculateFromCastChar;
		if (attacker == null)
		{
			attacker = this.MyChar.GetChar();
		}
		int finalDamage = this.nDamage;
		if (subChar != this.Target)
		{
			finalDamage = (int)((float)this.nDamage * skillData.fSubTargetDamagePercent);
		}
		this.nResultDamageValue = subChar.SetDamage(skillData.iPID, skillData.eDamageStyle, -finalDamage, true, attacker, this.eDamageColor, false, false, this);
		if (skillData.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_INFECTION)
		{
			subChar.Char_Infection(skillData.TargetCharType.TribeType);
		}
		int buffNum = MonoSingleton<Info_Manager>.instance.Skill.GetSkill_BuffNum(this.nSkillNum);
		if (buffNum > 0)
		{
			Info_Skill.Master_SkillBuff skillBuff = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBuffClone(buffNum);
			Char caster = null;
			if (this.MyChar != null)
			{
				caster = this.MyChar.GetChar();
			}
			subChar.SetBuff(this.iSkillLevel, 1, caster, skillBuff, this.nSkillNum, this.skillBase);
		}
	}

	/// <summary>
	/// Target's hit point for eHitPos, shifted by the skill's vHitEffectPos offset.
	/// </summary>
	protected virtual void UpdateTargetPos()
	{
		Vector3 hitPos = EffectManager.CalculatePos(this.Target, this.eHitPos);
		this.TargetPos = hitPos + this.skillBase.Base_Info.vHitEffectPos;
	}

	private void UpdateNonTargetPos()
	{
	}

	/// <summary>
	/// Negates x after the caster flip, takes the arccos of the dot product with right (0–180°),
	/// and negates the angle when the direction points up. For example, (1, 0) with flip 1 gives
	/// 180°, and (0.866, 0.5) gives -150°.
	/// </summary>
	public void UpdateNonTargetAngle()
	{
		if (this.nonTargetTable != null)
		{
			Vector2 direction = this.vecNonTargetDirection;
			direction.x *= this.fCasterFlip;
			direction.x *= -1f;
			float dot = Vector3.Dot(direction, Vector3.right);
			float angle = Mathf.Acos(dot) * 57.29578f;
			if (this.vecNonTargetDirection.y > 0f)
			{
				angle *= -1f;
			}
			this.cachingTR.localEulerAngles = new Vector3(0f, 0f, angle);
		}
	}

	/// <summary>
	/// The goal counts as reached when the weapon is inside both the table's X and Y lines, or when
	/// it has left the screen area.
	/// </summary>
	protected bool NonTargetGoalPosition()
	{
		bool bInXLine = false;
		bool bInYLine = false;
		if (this.nonTargetTable.IsIn_XLine(this.cachingTR.position.x))
		{
			bInXLine = true;
		}
		if (this.nonTargetTable.IsIn_YLine(this.cachingTR.position.y))
		{
			bInYLine = true;
		}
		return bInXLine && bInYLine || this.CheckScreenArea_OutOfRange();
	}

	/// <summary>
	/// Rect.Contains uses only x and y, so the z assignment does not affect the result. The area is
	/// a 2560 by 1440 rectangle centred on the game camera.
	/// </summary>
	private bool CheckScreenArea_OutOfRange()
	{
		Vector3 cameraPos = CameraEffector.GetGameCamera().transform.position;
		cameraPos.z = cameraPos.y;
		int width = 2560;
		int height = 1440;
		Rect rect = new Rect(cameraPos.x - (float)(width / 2), cameraPos.y - (float)(height / 2), (float)width, (float)height);
		return !rect.Contains(this.cachingTR.position);
	}

	/// <summary>
	/// DONT_UPDATE leaves the rotation unchanged. bRotateOption adds 30° on every call. Otherwise
	/// the angle is the arccos of the direction from the target back to the source, measured
	/// against right, and negated when the source is below the target. A target 100 units to the
	/// right gives 180°. The source is the caster's hit point when eRomotePos's enum value is below
	/// 3, else the weapon itself.
	/// </summary>
	protected virtual void UpdateAngle(bool bOnlyFlip = false)
	{
		if (this.skillBase.Base_Info.eUpdateAngleRemoteType == Info_Skill.eRemoteAngleType.DONT_UPDATE)
		{
			return;
		}
		if (this.bRotateOption)
		{
			this.cachingTR.localEulerAngles = new Vector3(0f, 0f, this.cachingTR.localEulerAngles.z + 30f);
		}
		else if (this.bAngleOption)
		{
			Vector3 fromPos;
			if ((int)this.eRomotePos < 3)
			{
				if (this.castMyChar != null)
				{
					fromPos = EffectManager.CalculatePos(this.castMyChar, this.eHitPos);
				}
				else
				{
					fromPos = this.MyChar.cachingTR.position;
				}
			}
			else
			{
				fromPos = this.cachingTR.position;
			}
			float dot = Vector3.Dot(Vector3.Normalize(fromPos - this.TargetPos), Vector3.right);
			float angle = Mathf.Acos(dot) * 57.29578f;
			if (fromPos.y < this.TargetPos.y)
			{
				angle *= -1f;
			}
			// Flip-only mode snaps the angle to 0 for [-90°, 90°) and to 180 for everything else.
			if (this.skillBase.Base_Info.iRemoteIndex > 0 || bOnlyFlip || this.skillBase.Base_Info.eUpdateAngleRemoteType == Info_Skill.eRemoteAngleType.ONLY_FLIP)
			{
				if (angle >= -90f && angle < 90f)
				{
					angle = 0f;
				}
				else
				{
					angle = 180f;
				}
			}
			this.cachingTR.localEulerAngles = new Vector3(0f, 0f, angle);
		}
	}

	/// <summary>
	/// With an interval set, the weapon stays alive and FixedUpdate repeats the hit. Without one,
	/// it leaves the caster's list and ends.
	/// </summary>
	protected virtual void MultiHitDamageLoopCheck()
	{
		if (this.fDamageMultiHitTime > 0f)
		{
			this.bMultiHitDamageCheck = true;
			this.fMultiHitDamageCheckTime = this.fDamageMultiHitTime;
		}
		else
		{
			if (this.castMyChar != null)
			{
				this.castMyChar.DelUseSkillWeaponList(this);
			}
			this.SetInActiveWeapon(false);
		}
	}

	/// <summary>
	/// Nothing in this method clears bMultiHitDamageCheck, so repeats continue until another path
	/// ends the weapon. An interval of 0.3 with 0.02 s fixed steps repeats every 15 steps.
	/// </summary>
	protected virtual void MultiHitDamageLoop()
	{
		if (this.bMultiHitDamageCheck && this.fMultiHitDamageCheckTime > 0f)
		{
			// This countdown takes away the elapsed seconds of each FixedUpdate, so
			// fMultiHitDamageTime is a time in seconds here, as on the non-target path.
			this.fMultiHitDamageCheckTime -= Time.deltaTime;
			if (this.fMultiHitDamageCheckTime <= 0f)
			{
				this.CallWeaponDamaged(false);
				this.MultiHitDamage();
				this.fMultiHitDamageCheckTime = this.fDamageMultiHitTime;
			}
		}
	}

	/// <summary>
	/// Hits only Target: no splash, no hit effect and no shake. HitDamageCallFunction runs before
	/// the damage here, whereas SetWeaponDamage calls it after.
	/// </summary>
	protected virtual void MultiHitDamage()
	{
		Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(this.nSkillNum, false);
		if (this.Target == null)
		{
			return;
		}
		Char target = this.Target;
		if (target == null)
		{
			return;
		}
		this.HitDamageCallFunction(this.Target, this.iSkillLevel);
		this.CheckSkillBaseType(this.Target, ref this.nDamage);
		this.Target.Check_LastAttack(skillData, ref this.nDamage);
		Char attacker = this.DamageCalculateFromCastChar;
		if (attacker == null)
		{
			attacker = this.MyChar.GetChar();
		}
		this.nResultDamageValue = target.SetDamage(skillData.iPID, skillData.eDamageStyle, -this.nDamage, true, attacker, this.eDamageColor, false, false, this);
	}

	/// <summary>
	/// Runs in FixedUpdate but counts down with TimeUtil.deltaTime. The damage latch keeps the
	/// explosion to one per flight.
	/// </summary>
	private void NonTargetExplosionLoop()
	{
		if (this.fNonTargetExplosionTime > 0f)
		{
			this.fNonTargetExplosionTime -= TimeUtil.deltaTime;
			if (this.fNonTargetExplosionTime <= 0f && !this.bDamageEnd)
			{
				this.SetWeaponDamage_NonTarget();
				this.bDamageEnd = true;
			}
		}
	}

	private void OnDrawGizmos()
	{
	}

	/// <summary>
	/// TOMBSTONE_FIRE removes the hit character's grave. The two damage types compute from
	/// this.Target's HP even when TargetChar is a splash victim, and set damage to 0 against raid
	/// bosses. For HP_DAMAGE_RATE, 600 lost HP with rate 10 plus 2 per level at level 5 gives 600 ×
	/// 0.2 = 120. For RANDOM_DAMAGE, level 5 with rate 4 picks 10–50%, so a roll of 25 against 1000
	/// max HP gives 250. Convert.ToInt32 rounds halves to even. Other base types leave damage
	/// unchanged.
	/// </summary>
	public void CheckSkillBaseType(Char TargetChar, ref int damage)
	{
		Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(this.nSkillNum, false);
		switch (skillData.eSkillBaseType)
		{
		case Info_Skill.eSKILL_BASE_TYPE.SKILL_TOMBSTONE_FIRE:
			MonoSingleton<GraveManager>.instance.DeleteGrave(TargetChar, true);
			break;
		case Info_Skill.eSKILL_BASE_TYPE.SKILL_HP_DAMAGE_RATE:
			if (this.Target != null)
			{
				float lostHP = (float)(this.Target.MaxHP - this.Target.GetHP());
				float rate = 0f;
				rate = (skillData.fHPDamageValueRate + (float)this.iSkillLevel * skillData.fHPDamageValue_SkillLevel) / 100f;
				if (this.Target.isRaidBoss)
				{
					damage = 0;
				}
				else
				{
					damage = System.Convert.ToInt32(lostHP * rate);
				}
			}
			break;
		case Info_Skill.eSKILL_BASE_TYPE.SKILL_RANDOM_DAMAGE:
			if (this.Target != null)
			{
				float maxPercent = (float)this.iSkillLevel * skillData.fHPDamageValueRate + 30f;
				float percent = UnityEngine.Random.Range(10f, maxPercent);
				float randomDamage = (float)this.Target.MaxHP * percent * 0.01f;
				if (this.Target.isRaidBoss)
				{
					damage = 0;
				}
				else
				{
					damage = System.Convert.ToInt32(randomDamage);
				}
			}
			break;
		}
	}
}
