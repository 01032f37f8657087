/*
 * Runs one skill for one caster as a Unity component. InitSkill or InitSkill_Custom must run
 * first: they resolve the caster, load Base_Info with its linked tables and effect prefabs, and
 * let SetData build hidden cast, hit and remote-weapon instances. CreateSkill starts a coroutine
 * that starts the cooldown, chooses and filters TargetChar, applies the behaviour of the skill's
 * base type, waits the cast time and any dash, then calls the virtual OnSkill. FixedUpdate gates
 * timed creation for subclasses, Update advances the cooldown, and static values from
 * SetAbsoluteSkill_Magic plus SkillManager flags are shared by all instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class Skill_Base : MonoBehaviour
{
    /// <summary> Icon a skill shows over its target: NONE 0, BUFF 1, DEUFF (debuff) 2. </summary>
    public enum eBUFF_ICON
    {
        NONE = 0,
        BUFF = 1,
        DEUFF = 2,
    }

    /// <summary>
    /// EFFECT_END comes after six members, so its underlying value is 6 and it can stand for the
    /// number of effect kinds before it.
    /// </summary>
    public enum eSKILL_EFFECTS
    {
        SKILL_EFFECT,
        HIT_EFFECT,
        CAST_EFFECT,
        TAGET_EFFECT,
        REMOTE_EFFECT,
        DOT_EFFECT,
        EFFECT_END
    }

    public Info_Skill.Master_Skill Base_Info;
    public Info_Skill.Master_SkillBuff Buff_Info;
    public Info_Skill.Master_SkillBuff Debuff_Info;
    public Info_Skill.cSkill_Area Area_Info;
    public Info_Skill.cSkill_Chain Chain_Info;
    public Info_Skill.cSkill_Buff_KnockBack Buff_KnockBackInfo;
    public Info_Skill.cSkill_BezierData Bezier_Info;
    public Info_NonTargetSkill.cNonTargetSkillInfo nonTargetTable_Info;
    public SkillActionTableData SkillActionTable_Info;
    /// <summary>
    /// Passed into SkillManager.TargetSetting by most target lookups here; the fresh lookups in the
    /// death and extinction branches pass null instead.
    /// </summary>
    public Char goHitSkill_CreateSkillChar;
    public Weapon goStraightWeapon;
    public float fSkillFlip;
    public float fSkillChargeTime;
    public int nSkillNum;
    public Char ReactionSrcChar;
    public Char_Skill_Object CastChar;
    public Char_Skill_Object Temp_CastChar;
    /// <summary>
    /// Targets of the current cast. The property filters set non-matching entries to null in place
    /// rather than shrinking the array, which is why the loops below test each slot for null.
    /// </summary>
    public Char[] TargetChar;
    public bool bMainSkill;
    public bool bNeedTargetSetting_RealTime;
    public GameObject HitEffect;
    public GameObject CastEffect;
    public Vector3 CastEffectPos;
    public GameObject SkillEffect;
    public Vector3 SkillEffectPos;
    public GameObject RemoteEffect;
    public Vector3 RemoteEffectPos;
    /// <summary>
    /// Runtime clone of CastEffect made by SetData_CastEffect. This component owns it and destroys
    /// it in ReleaseAllWeaponObject and OnDestroy.
    /// </summary>
    private GameObject goCastEffect;
    /// <summary>
    /// The cooldown is kept as a start time plus a length. Update clears IsCoolTimeDelay once
    /// Time.time minus the start reaches the length; for example, a start of 5.0 and a length of 3
    /// clear on the first frame at or after 8.0.
    /// </summary>
    private float CooltimeStart;
    private float MAX_Cooltime;
    public bool IsCoolTimeDelay;
    protected bool bNeedSkillChangeLayer;
    /// <summary>
    /// Height of the cast effect's anchor above the caster's LOW_CENTER point. EffectSetting
    /// measures it and UpdateCastEffect adds it back, so the effect keeps that height while it
    /// follows the caster.
    /// </summary>
    protected float fCastEffectFixedHeight;
    public bool bNeedDestroy_CastEffect;
    public bool bNeedDestroy_HitEffect;
    public GameObject[] Skill_Effects;
    public float WeaponSpeed;
    /// <summary>
    /// Pooled weapon instances that SetData builds, up to iAttackEffect_Count of them. Only Weapon
    /// objects are added, and SetData_SkillObjectMyChar depends on that when it casts each entry to
    /// Weapon.
    /// </summary>
    protected List<SkillObject> listWeaponEffect = new List<SkillObject>();
    /// <summary>
    /// OnSkill clears this list, and ReleaseAllWeaponObject deactivates every non-null entry in it.
    /// </summary>
    protected List<Weapon> listWeaponCreated = new List<Weapon>();
    /// <summary>
    /// Scale of the cast clone after its x mirror and fCastEffectScale have been applied.
    /// EffectSetting starts from this value on every cast so that flipping never builds on an
    /// earlier flip.
    /// </summary>
    private Vector3 vecOriginCastEffectScale = default(Vector3);
    protected bool bStartSkillBase;
    /// <summary>
    /// Timed creation state. OnCreateSkill resets these fields, bCreateSkillPermission counts
    /// fCurrentCreateSkillTime down, AddPauseTime pushes it back, and CreateSkillPermissionEnd
    /// stops the run once the index reaches iAttackEffect_Count.
    /// </summary>
    protected float fSkillCreateDelayTime;
    protected float fCurrentCreateSkillTime;
    protected int iCurrentCreateSkillIndex;
    public int iHashSkillPauseChar;
    public bool bDelayedSkillModify;
    /// <summary>
    /// Targets passed on from one cast to the next. They are stored when bStraightSkillTargetToss
    /// is set, and the next co_CreateSkillArgument run consumes them and sets this field back to
    /// null.
    /// </summary>
    public Char[] TargetTossChars;
    /// <summary>
    /// Countdown used by SkillBaseDisableCheck. A positive value releases the skill through
    /// SpawnObjectManager when it reaches zero, and disables this component unless bMainSkill is
    /// set.
    /// </summary>
    public float fDisableSkillBaseScriptTime;

    protected int iSkillLevel = 1;

    /// <summary>
    /// InitSkill derives this value from the skill slot, and it is passed together with iSkillLevel
    /// into SetBuff and Weapon.SetData.
    /// </summary>
    public int iLearnSkillLevel = 1;

    public Vector3 vecAttachPoint = Vector3.zero;

    private Transform noticeTrans;

    /// <summary>
    /// These static fields are shared by every Skill_Base and are written only by
    /// SetAbsoluteSkill_Magic. A positive iCasterPID makes GetbExceptionTargetSkill return true for
    /// all instances until it is set back to 0 or below.
    /// </summary>
    protected static int iCasterPID = 0;

    protected static int iAbsoluteSkillPID = 0;

    protected static Vector3 vecAbsoluteSkillPos = Vector3.zero;

    /// <summary>
    /// Writes all three shared values together. Passing 0 as the caster turns off the targeting
    /// exemption that a positive caster PID grants.
    /// </summary>
    public static void SetAbsoluteSkill_Magic(int caster, int pid, Vector3 pos)
    {
        iCasterPID = caster;
        iAbsoluteSkillPID = pid;
        vecAbsoluteSkillPos = pos;
    }

    public void Set_SkillLevel(int iLevel)
    {
        iSkillLevel = iLevel;
    }

    public int Get_SkillLevel()
    {
        return iSkillLevel;
    }

    public void SetAttachPoint(Vector3 vecPos)
    {
        vecAttachPoint = vecPos;
    }

    /// <summary>
    /// Replaces the caster and hands it to each pooled weapon, so this skill and its weapons refer
    /// to the same caster. Weapons that are only in listWeaponCreated are not updated.
    /// </summary>
    public void SetCharSkillObjectCastChar(Char_Skill_Object charSkillObj)
    {
        CastChar = charSkillObj;
        for (int a = 0; a < listWeaponEffect.Count; a++)
        {
            listWeaponEffect[a].SetCharSkillObjectMyChar(charSkillObj);
        }
    }

    /// <summary>
    /// Looks for Char first, then Char_Object, then Char_Object_Account. If the object has none of
    /// these, it registers the object and this skill with CharManager for a later assignment and
    /// returns null, which leaves CastChar null until that assignment happens.
    /// </summary>
    private Char_Skill_Object GetComponentChar_SkillBase(GameObject go, Skill_Base skillBase)
    {
        Char_Skill_Object char_Skill_Object = go.GetComponent<Char>();
        if(char_Skill_Object == null)
        {
            char_Skill_Object = go.GetComponent<Char_Object>();
        }

        if(char_Skill_Object == null)
        {
            char_Skill_Object = go.GetComponent<Char_Object_Account>();
        }

        if(char_Skill_Object == null)
        {
            MonoSingleton<CharManager>.instance.AddNeedSetCharSkillObject(go, skillBase);
        }

        return char_Skill_Object;
    }

    /// <summary>
    /// Returns null when TargetChar is null or empty. An index past the end picks a random target;
    /// for example, with 3 targets, index 5 returns slot 0, 1 or 2 at random. The chosen slot can
    /// itself be null after the property filtering.
    /// </summary>
    public Char GetTargetCharObject(int index)
    {
        if (TargetChar != null)
        {
            if (TargetChar.Length > 0)
            {
                if (index >= TargetChar.Length)
                {
                    int num = UnityEngine.Random.Range(0, TargetChar.Length);
                    return TargetChar[num];
                }
                return TargetChar[index];
            }
        }
        return null;
    }

    /// <summary>
    /// Reports a pause only when the caster has a character with sprite sort order below 7, is not
    /// a Char_Object_Account, and SkillManager.bBtnSkill is set. A missing caster or character
    /// counts as not paused.
    /// </summary>
    public bool bIsSkillPause()
    {
        if (CastChar == null)
        {
            return false;
        }
        if (CastChar.GetChar() == null)
        {
            return false;
        }
        bool bAccountChar = (CastChar as Char_Object_Account) != null;
        bool result = CastChar.GetChar().GetSpriteSortOrder() < 7 && !bAccountChar && MonoSingleton<SkillManager>.instance.bBtnSkill;
        return result;
    }

    private void DebugTest()
    {
    }

    /// <summary>
    /// Does nothing and returns null when the effect is null or destroyTime is 0 or less. Otherwise
    /// it reuses an existing Effect3D_Destroy or adds one, copies the time and flag, and calls Init
    /// so the new settings take effect.
    /// </summary>
    public static Effect3D_Destroy CheckAddEffect3DDestroy_Static(ref GameObject goEffect, float destroyTime, bool bDestroy = false)
    {
        Effect3D_Destroy effect3D_Destroy = null;
        if (goEffect != null && destroyTime > 0f)
        {
            effect3D_Destroy = goEffect.GetComponent<Effect3D_Destroy>();
            if (effect3D_Destroy == null)
            {
                effect3D_Destroy = goEffect.AddComponent<Effect3D_Destroy>();
            }
            effect3D_Destroy.fDestroyTime = destroyTime;
            effect3D_Destroy.bDestroy = bDestroy;
            effect3D_Destroy.Init();
        }
        return effect3D_Destroy;
    }

    /// <summary>
    /// Closed until OnCreateSkill sets bStartSkillBase. Each call while time is left subtracts one
    /// frame step and refuses. Because FixedUpdate calls it, Time.deltaTime is the fixed step; for
    /// example, 0.1 left with a 0.02 step gives about five refusals before the first grant.
    /// </summary>
    protected bool bCreateSkillPermission()
    {
        if (!bStartSkillBase)
        {
            return false;
        }
        if (fCurrentCreateSkillTime > 0f)
        {
            fCurrentCreateSkillTime -= Time.deltaTime;
            return false;
        }
        return true;
    }

    public void SkillReleaseProcess()
    {
        bStartSkillBase = false;
    }

    /// <summary>
    /// When iCastCharAddBuff is positive, a fresh copy of that buff is applied to the caster's own
    /// character, with the caster also given as the source.
    /// </summary>
    public void SetWeaponBuffCaster()
    {
        int iCastCharAddBuff = Base_Info.iCastCharAddBuff;
        if (0 < iCastCharAddBuff)
        {
            Info_Skill.Master_SkillBuff skillBuffClone = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBuffClone(iCastCharAddBuff);
            Char goChar = CastChar.GetChar();
            goChar.SetBuff(iSkillLevel, iLearnSkillLevel, goChar, skillBuffClone, nSkillNum, this);
        }
    }

    /// <summary>
    /// Copies data from table components attached to prefabs referenced by Base_Info, creating the
    /// target info objects on first use. SkillActionTable_Info keeps a reference to the component
    /// instead of copying it.
    /// </summary>
    private void SetOtherTables_Prefab()
    {
        if (Base_Info.goAreaTableData != null)
        {
            if (Area_Info == null)
            {
                Area_Info = new Info_Skill.cSkill_Area();
            }
            Area_Info.CopyAreaData(Base_Info.goAreaTableData.GetComponent<AreaTableData>());
        }
        if (Base_Info.goBezierTableData != null)
        {
            if (Bezier_Info == null)
            {
                Bezier_Info = new Info_Skill.cSkill_BezierData();
            }
            Bezier_Info.CopyBezierData(Base_Info.goBezierTableData.GetComponent<BezierTableData>());
        }
        if (Base_Info.goNonTargetTableData != null)
        {
            if (nonTargetTable_Info == null)
            {
                nonTargetTable_Info = new Info_NonTargetSkill.cNonTargetSkillInfo();
            }
            nonTargetTable_Info.CopyNonTargetData(Base_Info.goNonTargetTableData.GetComponent<NonTargetTableData>());
        }
        if (Base_Info.goSkillActionTableData != null)
        {
            SkillActionTable_Info = Base_Info.goSkillActionTableData.GetComponent<SkillActionTableData>();
        }
    }

    /// <summary>
    /// Runs after SetOtherTables_Prefab in both init paths, so a positive table index here replaces
    /// area, non-target and bezier data copied from prefabs. If the buff index is missing from the
    /// table, the error return also skips the area, non-target, chain and bezier lookups.
    /// </summary>
    private void SetOtherTables_Info()
    {
        if (Base_Info.iBuffTable_Index > 0)
        {
            if (!MonoSingleton<Info_Manager>.instance.Skill.ContainsSkillBuff(Base_Info.iBuffTable_Index))
            {
                Debug.LogError("SetOtherTables_Info() Error : BuffTableIndex :: " + Base_Info.iBuffTable_Index);
                return;
            }
            Buff_Info = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBuffClone(Base_Info.iBuffTable_Index);
            // Knock-back data is looked up only through the cloned buff, so it stays null whenever
            // there is no buff table entry.
            if (Buff_Info.iKnockBack_Index > 0)
            {
                Buff_KnockBackInfo = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBuffKnockBack(Buff_Info.iKnockBack_Index);
            }
        }
        if (Base_Info.iAreaTable_Index > 0)
        {
            Area_Info = MonoSingleton<Info_Manager>.instance.Skill.GetSkillArea(Base_Info.iAreaTable_Index);
        }
        if (Base_Info.iNonTargetTable_Index > 0)
        {
            nonTargetTable_Info = MonoSingleton<Info_Manager>.instance.NonTargetSkill.dicNonTargetSkill_Base[Base_Info.iNonTargetTable_Index];
        }
        if (Base_Info.iChainTable_Index > 0)
        {
            Chain_Info = MonoSingleton<Info_Manager>.instance.Skill.GetSkillChain(Base_Info.iChainTable_Index);
        }
        if (Base_Info.iBezierTable_Index > 0)
        {
            Bezier_Info = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBezierData(Base_Info.iBezierTable_Index);
        }
    }

    /// <summary>
    /// Sets levels and the caster, loads Base_Info for skillnum, selects effect prefabs, fills the
    /// linked tables, then calls SetData. Tables are loaded before SetData because SetData reads
    /// Base_Info counts, scales and the remote index. The castChar parameter is not read here.
    /// </summary>
    public void InitSkill(GameObject goCastChar, Char castChar, int _iSkillLevel, int _iSkillSlot, int skillnum, Info_Skill.Master_Skill calledSkillInfo = null, int skillCount = 0)
    {
        iSkillLevel = _iSkillLevel;
        // Slot to learn-level mapping: slots below 2 give 1, slot 2 gives 21, and slot 3 gives 41.
        // Any higher slot keeps whatever iLearnSkillLevel already held, which is 1 on a fresh
        // component.
        if (_iSkillSlot < 2)
        {
            iLearnSkillLevel = 1;
        }
        else
        {
            if (_iSkillSlot == 2)
            {
                iLearnSkillLevel = 21;
            }
            else
            {
                if (_iSkillSlot == 3)
                {
                    iLearnSkillLevel = 41;
                }
            }
        }
        CastChar = GetComponentChar_SkillBase(goCastChar, this);
        nSkillNum = skillnum;
        Base_Info = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(nSkillNum, false);
        // Prefabs from the preloaded skill table take priority. Each one still missing afterwards
        // is filled from its own Base_Info loader, and only a newly loaded cast effect is hidden
        // at once.
        SkillTable_Data skillTable_Data = Base_Info.PreloadEfx();
        if (skillTable_Data != null)
        {
            CastEffect = skillTable_Data.efxPrefab_Cast;
            SkillEffect = skillTable_Data.efxPrefab_Skill;
            HitEffect = skillTable_Data.efxPrefab_Hit;
        }
        if (SkillEffect == null)
        {
            SkillEffect = Base_Info.LoadSkillEffect(calledSkillInfo, skillCount);
        }
        if (HitEffect == null)
        {
            HitEffect = Base_Info.LoadHitEffect();
        }
        if (CastEffect == null)
        {
            CastEffect = Base_Info.LoadCastEffect();
            if (CastEffect != null)
            {
                CastEffect.SetActive(false);
            }
        }
        if (RemoteEffect == null)
        {
            RemoteEffect = Base_Info.LoadRemoteEffect();
        }
        SetOtherTables_Prefab();
        SetOtherTables_Info();
        // A scale of 0 leaves SkillEffect as it is. Any other value is multiplied into its current
        // localScale, so each further init multiplies it again.
        if (Base_Info.fSkillEffectScale != 0f && SkillEffect != null)
        {
            SkillEffect.transform.localScale *= Base_Info.fSkillEffectScale;
        }
        SetData(false);
        if (null != SkillEffect)
        {
            SkillEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Follows the same order as InitSkill but leaves the skill levels untouched, passes
    /// straightWeapon into the skill-effect loader, and does not hide a newly loaded cast effect
    /// here; SetData still makes a hidden clone of it.
    /// </summary>
    public void InitSkill_Custom(GameObject castChar, int skillnum, Weapon straightWeapon = null)
    {
        CastChar = GetComponentChar_SkillBase(castChar, this);
        nSkillNum = skillnum;
        Base_Info = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(nSkillNum, false);
        SkillTable_Data skillTable_Data = Base_Info.PreloadEfx();
        if (skillTable_Data != null)
        {
            CastEffect = skillTable_Data.efxPrefab_Cast;
            SkillEffect = skillTable_Data.efxPrefab_Skill;
            HitEffect = skillTable_Data.efxPrefab_Hit;
        }
        if (SkillEffect == null)
        {
            SkillEffect = Base_Info.LoadSkillEffect(straightWeapon);
        }
        if (HitEffect == null)
        {
            HitEffect = Base_Info.LoadHitEffect();
        }
        if (CastEffect == null)
        {
            CastEffect = Base_Info.LoadCastEffect();
        }
        if (RemoteEffect == null)
        {
            RemoteEffect = Base_Info.LoadRemoteEffect();
        }
        SetOtherTables_Prefab();
        SetOtherTables_Info();
        if (Base_Info.fSkillEffectScale != 0f && SkillEffect != null)
        {
            SkillEffect.transform.localScale *= Base_Info.fSkillEffectScale;
        }
        SetData(false);
        if (null != SkillEffect)
        {
            SkillEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Replaces only the caster and rebuilds the weapon, cast and hit instances for it through
    /// SetData. Base_Info must already be loaded by an earlier init.
    /// </summary>
    public void InitSkill_CastChar(GameObject goCastChar, Char castChar)
    {
        CastChar = GetComponentChar_SkillBase(goCastChar, this);
        SetData(false);
    }

    /// <summary>
    /// Reads the cooldown length from a fresh table lookup by the skill PID. A length of zero
    /// clears IsCoolTimeDelay at once, so the skill never shows as cooling down.
    /// </summary>
    public void StartCoolTime()
    {
        CooltimeStart = Time.time;
        MAX_Cooltime = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(Base_Info.iPID, false).fCoolTime;
        IsCoolTimeDelay = true;
        if (MAX_Cooltime == 0f)
        {
            IsCoolTimeDelay = false;
        }
    }

    /// <summary>
    /// Returns true for skills that may go on with no valid targets: those with a non-target table,
    /// any skill while a positive static caster PID is set, and battle-cry skills.
    /// co_CreateSkillArgument uses it to skip its empty-target abort.
    /// </summary>
    private bool GetbExceptionTargetSkill()
    {
        if (Base_Info.iNonTargetTable_Index > 0)
        {
            return true;
        }
        if (iCasterPID > 0)
        {
            return true;
        }
        if (Base_Info.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_INIT_CALL_BATTLECRY)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Runs asynchronously on this component's coroutines, so disabling or destroying the
    /// GameObject stops a cast part way through.
    /// </summary>
    public void CreateSkill(Weapon weapon = null)
    {
        StartCoroutine(co_CreateSkillArgument(weapon));
    }

    /// <summary>
    /// When set, it takes priority over every other target source in co_CreateSkillArgument and
    /// TargetSetting_RealTime. This class only reads it, so it stays in effect until set to null.
    /// </summary>
    public Char TargetCharOnce { get; set; }
    public Transform _noticeTrans_
    {
        get { return noticeTrans; }
        set { noticeTrans = value; }
    }
    
    public Char _DamageCalculateFromCastChar_ { get; set; }
    public Char _ReActionFromAttacker_ { get; set; }
    public int _iReActionFromAttackerSkillPID_ { get; set; }
    /// <summary>
    /// Removes from the target list every character that the exception target type would select.
    /// For example, targets [A, B, C] with an exception set of [B] become [A, C]. The list is
    /// unchanged when the type is NONE or the list is null or empty, and each match removes only
    /// one occurrence.
    /// </summary>
    private void ExceptionTargetTypeSetting(ref Char[] TargetChar, Info_Skill.eTARGET_TYPE exceptionTargetType)
    {
        if (exceptionTargetType != Info_Skill.eTARGET_TYPE.NONE)
        {
            if (TargetChar != null)
            {
                if (TargetChar.Length > 0)
                {
                    // Any exception, for example from the lookup, is swallowed. The caller's array
                    // is then left as it was, because the reassignment comes last.
                    try
                    {
                        List<Char> list = TargetChar.ToList<Char>();
                        Char[] array = MonoSingleton<SkillManager>.instance.TargetSetting(CastChar, (int)exceptionTargetType, Base_Info, goHitSkill_CreateSkillChar, this, null);
                        for (int i = 0; i < array.Length; i++)
                        {
                            if (list.Contains(array[i]))
                            {
                                list.Remove(array[i]);
                            }
                        }
                        TargetChar = list.ToArray();
                        list = null;
                    }
                    catch
                    {
                    }
                }
            }
        }
    }

    /// <summary>
    /// Main cast pipeline. It starts the cooldown, resolves targets, may abort, shows the cast
    /// effect, fires trigger events, runs the base-type action, schedules healing and cost effects,
    /// waits the cast time and any dash, places the skill effect, and finally calls OnSkill.
    /// </summary>
    private IEnumerator co_CreateSkillArgument(Weapon weapon)
    {
        Info_Skill.Master_Skill skillInfo = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(Base_Info.iPID, false);
        // The cooldown starts before any target check, so a cast that aborts below for lack of
        // targets still leaves the skill cooling down.
        CooltimeStart = Time.time;
        MAX_Cooltime = skillInfo.fCoolTime;
        IsCoolTimeDelay = true;
        // A weapon given here overrides the caster, flip and charge time with the weapon's own
        // values for this cast.
        if (weapon != null)
        {
            CastChar = weapon._MyChar_;
            goStraightWeapon = weapon;
            fSkillFlip = weapon.fSkillFlip;
            fSkillChargeTime = weapon._fSkillChargeTime_;
        }
        if (MAX_Cooltime == 0f)
        {
            IsCoolTimeDelay = false;
        }
        TargetChar = null;
        Char charCaster = CastChar as Char;
        // Target priority: TargetCharOnce first, then targets tossed over from an earlier cast,
        // then a fresh lookup minus two exception types.
        if (TargetCharOnce != null)
        {
            TargetChar = new Char[1];
            TargetChar[0] = TargetCharOnce;
        }
        else
        {
            // Tossed targets are taken once. They are cleared both here and on the weapon's own
            // skill, so a later cast does not reuse them.
            if (TargetTossChars != null && TargetTossChars.Length > 0)
            {
                TargetChar = TargetTossChars;
                if (weapon != null)
                {
                    weapon.skillBase.TargetChar = null;
                    weapon.skillBase.TargetTossChars = null;
                }
                else
                {
                    SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "TargetTossChars is NULL\n");
                }
                TargetTossChars = null;
            }
            else
            {
                TargetChar = MonoSingleton<SkillManager>.instance.TargetSetting(CastChar, (int)Base_Info.eTagetType, Base_Info, goHitSkill_CreateSkillChar, this, null);
                ExceptionTargetTypeSetting(ref TargetChar, Base_Info.eTargetType_Exception);
                ExceptionTargetTypeSetting(ref TargetChar, Base_Info.eTargetType_Exception2);
            }
        }
        // A pending magic-zone target type replaces whatever was chosen above. It is reset to NONE
        // right away, so it applies to only this one cast.
        if (MonoSingleton<SkillManager>.instance.eMagicZoneIfNonTarget_TargetType != Info_Skill.eTARGET_TYPE.NONE)
        {
            TargetChar = MonoSingleton<SkillManager>.instance.TargetSetting(CastChar, (int)MonoSingleton<SkillManager>.instance.eMagicZoneIfNonTarget_TargetType, Base_Info, goHitSkill_CreateSkillChar, this, null);
            MonoSingleton<SkillManager>.instance.eMagicZoneIfNonTarget_TargetType = Info_Skill.eTARGET_TYPE.NONE;
        }
        TargetSetting_PropertyType();
        // Skills that are exempt skip this check, unless bCheckMagicZoneSkillTargets forces it on
        // them.
        if (!GetbExceptionTargetSkill() || Base_Info.bCheckMagicZoneSkillTargets)
        {
            try
            {
                // When SkillManager reports no usable targets, the caster's skill motion flag is
                // cleared and its slot and index are set to -1 before the cast ends. Exceptions
                // from the check are swallowed and the cast goes on.
                if (SkillManager.Check_TargetNull(TargetChar, false))
                {
                    if (charCaster != null)
                    {
                        charCaster.Set_SkillUseMotion_Flag(false);
                        charCaster.iUseSkillSlot = -1;
                        charCaster.iUseSkillIndex = -1;
                    }
                    yield break;
                }
            }
            catch
            {
            }
            // Second check: if every entry is null, a ranged skill or one with the magic-zone flag
            // ends here. This exit does not reset the caster's skill slot fields.
            bool bTargetCheckFlag = false;
            if (TargetChar != null)
            {
                for (int i = 0; i < TargetChar.Length; i++)
                {
                    if (TargetChar[i] != null)
                    {
                        bTargetCheckFlag = true;
                    }
                }
            }
            if (!bTargetCheckFlag)
            {
                if (Base_Info.eRangeType != Info_Skill.eSKILL_RANGE_TYPE.NONE || Base_Info.bCheckMagicZoneSkillTargets)
                {
                    yield break;
                }
            }
        }
        // The cast effect is shown before the base-type action, so it still appears even if a
        // branch below ends the coroutine early.
        EffectSetting();
        if (Base_Info.bStraightSkillTargetToss && TargetChar != null)
        {
            TargetTossChars = TargetChar;
        }
        // Trigger event 10 fires for every cast that reaches this point, and event 11 fires as
        // well for life-drain skills.
        MonoSingleton<TriggerManager>.instance.SetEvent(CastChar.GetChar(), null, 10, 0, 0, new object[0]);


        if (skillInfo.IsLifeDrainSkill())
        {
            MonoSingleton<TriggerManager>.instance.SetEvent(CastChar.GetChar(), null, 11, 0, 0, new object[]{});
        }
        // Each branch reads TargetChar without a null check on the array itself, except the
        // resurrection target types 1 and 2, mana burn, tombstone, resurrection by PID, steal cost
        // and return deck.
        switch (skillInfo.eSkillBaseType)
        {
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_FATAL_BLOW:
                // Kills each non-null, non-raid-boss target with ForceKill. Targets that are not
                // yet active are only logged.
                for (int i = 0; i < TargetChar.Length; i++)
                {
                    Char charTargetInfo = TargetChar[i];
                    if (!(charTargetInfo == null))
                    {
                        if (charTargetInfo.isRaidBoss)
                        {
                            continue;
                        }
                        if (!charTargetInfo.activeSelf)
                        {
                            Debug.Log("소환중(카드가 던져지는중)");
                        }
                        else
                        {
                            charTargetInfo.ForceKill();
                        }
                    }
                }
                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION:
                CharManager charMgr = MonoSingleton<CharManager>.instance;
                // Branches on the raw target-type value. For 1, it revives the selected grave on
                // the caster's side. For 2, it revives the whole side. For 22, it revives the
                // first target at strength 0. For 46, it revives the first target using the
                // spell-enhance value cut to an int. Any other value does nothing.
                int iTargetType = (int)skillInfo.eTagetType;
                if (iTargetType != 1)
                {
                    if (iTargetType != 2)
                    {
                        if (iTargetType != 22)
                        {
                            if (iTargetType == 46)
                            {
                                if (TargetChar[0] == null)
                                {
                                    yield break;
                                }
                                float value = CastChar.GetChar().GetSpellEnhanceValue(nSkillNum);
                                TargetChar[0].Char_Resurrection(skillInfo, (int)value);
                            }
                        }
                        else
                        {
                            if (TargetChar[0] == null)
                            {
                                yield break;
                            }
                            TargetChar[0].Char_Resurrection(skillInfo, 0);
                        }
                    }
                    else
                    {
                        if (CastChar.IsPlayerTag())
                        {
                            int cntPlayer = charMgr.Player.Length;
                            // Player slot 0 is skipped by starting at 1, whereas the monster loop
                            // below starts at 0.
                            for (int p = 1; p < cntPlayer; p++)
                            {
                                Char player = charMgr.Player[p];
                                if (player != null)
                                {
                                    player.Char_Resurrection(skillInfo, 0);
                                }
                            }
                            foreach (Char playerCard in charMgr.playerCardList)
                            {
                                if (playerCard != null)
                                {
                                    playerCard.Char_Resurrection(skillInfo, 0);
                                }
                            }
                        }
                        else
                        {
                            int cntMon = charMgr.Monster.Length;
                            for (int m = 0; m < cntMon; m++)
                            {
                                Char mon = charMgr.Monster[m];
                                if (mon != null)
                                {
                                    mon.Char_Resurrection(skillInfo, 0);
                                }
                            }
                            foreach (Char monCard in charMgr.monsterCardList)
                            {
                                if (monCard != null)
                                {
                                    monCard.Char_Resurrection(skillInfo, 0);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (CastChar.IsPlayerTag())
                    {
                        if (charMgr.SelectGraveChar != null)
                        {
                            charMgr.SelectGraveChar.Char_Resurrection(skillInfo, 0);
                        }
                    }
                    else
                    {
                        if (CastChar.IsMonsterTag())
                        {
                            if (charMgr.SelectGraveChar_Enemy != null)
                            {
                                charMgr.SelectGraveChar_Enemy.Char_Resurrection(skillInfo, 0);
                            }
                        }
                    }
                }
                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_SEAL:
                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_UNSEAL:
                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_INFECTION:
                {
                    // Only the first target is infected. A missing target or a summoner ends the
                    // cast here, before the cast wait and OnSkill run.
                    Char charInfo = TargetChar[0];
                    if (charInfo == null)
                    {
                        yield break;
                    }
                    if (charInfo.CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER)
                    {
                        yield break;
                    }
                    charInfo.Char_Infection(skillInfo.TargetCharType.TribeType);
                }
                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_AURA_BUFF:
                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_SUMMON_CARD:
                // Starts the timed summon sequence with pid 0, so the summon uses the card index
                // from Base_Info.
                StartCoroutine("Start_Card_Summon", 0);
                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_BUFF_DELETE:
                // Removes every buff from each non-null target.
                if (1 <= TargetChar.Length)
                {
                    for (int i2 = 0; i2 < TargetChar.Length; i2++)
                    {
                        Char delTarget = TargetChar[i2];
                        if (!(delTarget == null))
                        {
                            delTarget.Delete_All_Buff(true);
                        }
                    }
                }
                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_SUMMONER_MANA_BURN:
                // Clears the energy of every summoner that is alive in the stage, on both sides.
                for (int i3 = 0; i3 < MonoSingleton<CharManager>.instance.listLiveCharacterInStage.Count; i3++)
                {
                    Char charTempInfo = MonoSingleton<CharManager>.instance.listLiveCharacterInStage[i3];
                    if (!(charTempInfo == null))
                    {
                        if (charTempInfo.CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER)
                        {
                            charTempInfo.Clear_Energy();
                        }
                    }
                }
                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_INIT_CALL:
                for (int i4 = 0; i4 < TargetChar.Length; i4++)
                {
                    if (TargetChar[i4] != null)
                    {
                        TargetChar[i4].ReCure();
                    }
                }
                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_INIT_CALL_BATTLECRY:
                // When the target list is empty, the cast picks the living player with the lowest
                // HP share, leaving out the caster and the summoner. The comparison is strict, so
                // on a tie the earliest in the list wins. Only the first target is then re-cured.
                if (TargetChar.Length <= 0)
                {
                    int lower_hp_index = 0;
                    List<Char> listPlayer = new List<Char>();
                    listPlayer.AddRange(MonoSingleton<CharManager>.instance.listLivePlayer);
                    if (listPlayer.Contains(charCaster))
                    {
                        listPlayer.Remove(charCaster);
                    }
                    if (listPlayer.Contains(MonoSingleton<CharManager>.instance.Get_Summoner_Char()))
                    {
                        listPlayer.Remove(MonoSingleton<CharManager>.instance.Get_Summoner_Char());
                    }
                    for (int j = 1; j < listPlayer.Count; j++)
                    {
                        if (listPlayer[j].GetHP_Persent() < listPlayer[lower_hp_index].GetHP_Persent())
                        {
                            lower_hp_index = j;
                        }
                    }
                    if (listPlayer.Count > 0)
                    {
                        TargetChar = new Char[1];
                        TargetChar[0] = listPlayer[lower_hp_index];
                    }
                    listPlayer = null;
                }
                if (TargetChar.Length > 0 && TargetChar[0] != null)
                {
                    TargetChar[0].ReCure();
                }

                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_FIRE_DEFENSIVE_MATRIX:
                {
                    // Looks for a child named DefensiveMatrix under the caster. If the child or
                    // its component is missing, the cast ends without the cast wait or OnSkill.
                    Transform defensiveMatrixT = CastChar.transform.FindChild("DefensiveMatrix");
                    if (defensiveMatrixT == null)
                    {
                        yield break;
                    }
                    DefensiveMatrix defensiveMatrix = defensiveMatrixT.GetComponent<DefensiveMatrix>();
                    if (defensiveMatrix == null)
                    {
                        yield break;
                    }
                    defensiveMatrix.SetInActive(false);
                }
                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_MIND_CONTROL_TEST:
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_DEATH:
                {
                    // When the weapon's skill tosses targets, the current targets are reused.
                    // Otherwise a fresh lookup is made without the hit-skill char. Summoners are
                    // skipped and raid bosses survive. Each other target is set to Idle and then
                    // killed, and for mind control a card with the victim's PID is then summoned
                    // for the caster.
                    Char[] array;
                    if (weapon != null && weapon.skillBase.Base_Info.bStraightSkillTargetToss)
                    {
                        array = TargetChar;
                    }
                    else
                    {
                        array = MonoSingleton<SkillManager>.instance.TargetSetting(CastChar, (int)Base_Info.eTagetType, Base_Info, null, null, null);
                    }
                    if (array != null)
                    {
                        for (int i = 0; i < array.Length; i++)
                        {
                            if (!(array[i] == null))
                            {
                                Char targetChar = array[i];
                                if (targetChar != null)
                                {
                                    if (targetChar.CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER)
                                    {
                                        continue;
                                    }
                                    if (targetChar.isRaidBoss)
                                    {
                                        Debug.Log("레이드보스는 즉사되지 않는다.");
                                    }
                                    else
                                    {
                                        targetChar.ChangeCharState(Char.STATE_TYPE.Idle, Char.STATE_TYPE_SUB.None);
                                        targetChar.HP_Dead();
                                        if (skillInfo.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_MIND_CONTROL_TEST)
                                        {
                                            StartCoroutine("Start_Card_Summon", targetChar.Info.PID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_TOMBSTONE_FIRE:
                {
                    // Deletes every grave belonging to the side opposite the caster.
                    Char[] deadChars = MonoSingleton<GraveManager>.instance.GetDeadChars();
                    int iListCount = deadChars.Length;
                    for (int i = 0; i < iListCount; i++)
                    {
                        if (CastChar.IsPlayerTag())
                        {
                            if (deadChars[i].IsMonsterTag())
                            {
                                MonoSingleton<GraveManager>.instance.DeleteGrave(deadChars[i], true);
                            }
                        }
                        else if (CastChar.IsMonsterTag() && deadChars[i].IsPlayerTag())
                        {
                            MonoSingleton<GraveManager>.instance.DeleteGrave(deadChars[i], true);
                        }
                    }
                }
                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION_CHAR_PID:
                {
                    // Revives the first character on the caster's side, whether placed or a card,
                    // whose PID matches iRegen_CharPID, then stops searching.
                    int Target_CharPID = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(nSkillNum, false).iRegen_CharPID;
                    List<Char> charList = new List<Char>();
                    if (CastChar.IsPlayerTag())
                    {
                        charList.AddRange(MonoSingleton<CharManager>.instance.Player.ToList<Char>());
                        charList.AddRange(MonoSingleton<CharManager>.instance.playerCardList.ToList<Char>());
                    }
                    else
                    {
                        if (CastChar.IsMonsterTag())
                        {
                            charList.AddRange(MonoSingleton<CharManager>.instance.Monster.ToList<Char>());
                            charList.AddRange(MonoSingleton<CharManager>.instance.monsterCardList);
                        }
                    }
                    for (int i = 0; i < charList.Count; i++)
                    {
                        if (!(charList[i] == null))
                        {
                            if (charList[i].Info.PID == Target_CharPID)
                            {
                                charList[i].Char_Resurrection(null, 0);
                                break;
                            }
                        }
                    }
                }
                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_STEAL_COST:
                // Applies only when the caster is a Char_Object_Account. It moves iAdd_ManaCost
                // from the opposing summoner to the creator's side. The same field also drives
                // Check_AddCost_Skill after this switch.
                int iUseCost = Base_Info.iAdd_ManaCost;
                Char_Object_Account charCompare = CastChar as Char_Object_Account;
                if (charCompare != null)
                {
                    if (charCompare.CreatorChar.IsPlayerTag())
                    {
                        MonoSingleton<CharManager>.instance.Get_Summoner_Char().Add_SummonCost(iUseCost);
                        MonoSingleton<CharManager>.instance.Get_Monster_Summoner_Char().Sub_SummonCost(iUseCost);
                    }
                    else
                    {
                        if (charCompare.CreatorChar.IsMonsterTag())
                        {
                            MonoSingleton<CharManager>.instance.Get_Monster_Summoner_Char().Add_SummonCost(iUseCost);
                            MonoSingleton<CharManager>.instance.Get_Summoner_Char().Sub_SummonCost(iUseCost);
                        }
                    }
                }
                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_RETURN_DECK:
                // Sends the first target back to the deck only when SkillManager finds a usable
                // target.
                if (!SkillManager.Check_TargetNull(TargetChar, false))
                {
                    TargetChar[0].Reset_Summon_Card();
                }
                break;
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_EXTINCTION:
                {
                    Char[] array;
                    if (weapon != null && weapon.skillBase.Base_Info.bStraightSkillTargetToss)
                    {
                        array = TargetChar;
                    }
                    else
                    {
                        array = MonoSingleton<SkillManager>.instance.TargetSetting(CastChar, (int)Base_Info.eTagetType, Base_Info, null, null, null);
                    }
                    if (array != null)
                    {
                        Char charInfo = null;
                        for (int i = 0; i < array.Length; i++)
                        {
                            if (array[i] == null)
                            {
                                continue;
                            }
                            if (array[i].isRaidBoss)
                            {
                                continue;
                            }
                            charInfo = array[i];
                            if (charInfo != null)
                            {
                                // Kill threshold in percent: (level - 1) times
                                // fHPDamageValue_SkillLevel plus fHPDamageValueRate. For example,
                                // level 3 with 5 per level and a base of 20 gives 30, so a target
                                // whose HP share is 0.25 (25 after scaling) is killed.
                                float conValue = (float)(iSkillLevel - 1) * skillInfo.fHPDamageValue_SkillLevel;
                                float per = conValue + skillInfo.fHPDamageValueRate;
                                float currentHP = charInfo.GetHP_Persent() * 100f;
                                if (currentHP <= per)
                                {
                                    charInfo.ChangeCharState(Char.STATE_TYPE.Idle, Char.STATE_TYPE_SUB.None);
                                    charInfo.HP_Dead();
                                }
                            }
                        }
                    }
                }
                break;
        }
        // These effects are scheduled before the cast-time wait. Healing runs in its own coroutine
        // after fDamageCheckDelayTime.
        if (Base_Info.iHealingTable_Index > 0)
        {
            StartCoroutine(Process_Recovery_Skill());
        }
        if (Base_Info.iAdd_ManaCost > 0)
        {
            Check_AddCost_Skill();
        }
        CheckCostOption();
        if (Base_Info.fCastTime > 0f)
        {
            yield return new WaitForSeconds(Base_Info.fCastTime);
        }
        // A dash sets the skill state to using, fires trigger event 8 and waits for the caster's
        // Dash to finish. With no targets it waits one frame instead.
        if (Base_Info.bDashSkill)
        {
            if (TargetChar.Length > 0)
            {
                MonoSingleton<SkillManager>.instance.eSkillState = SkillManager.eSKILL_STATE.SKILL_USING;
                MonoSingleton<TriggerManager>.instance.SetEvent(CastChar.GetChar(), CastChar.GetChar(), 8, 0, 0, new object[0]);
                yield return charCaster.Dash(this);
            }
            else
            {
                yield return null;
            }
        }
        // The skill effect is placed at the caster only when IsAreaTypeSkill returns true and the
        // caster is a Char.
        if (IsAreaTypeSkill(Base_Info.eRangeType))
        {
            if (charCaster != null)
            {
                if (SkillEffect != null)
                {
                    MonoSingleton<SkillManager>.instance.Set_EffectActive(SkillEffect, true, true, null);
                    SkillEffect.transform.position = EffectManager.CalculatePos(CastChar, Base_Info.eSkillEffectPos);
                    SkillEffect.transform.rotation = charCaster.trCtrlScale.rotation;
                }
            }
        }
        // Subclasses continue the skill from here. The base OnSkill resets per-cast state and
        // snapshots the caster's flip.
        OnSkill(CastChar.cachingGO);
    }

    /// <summary>
    /// When either cost option is set, adds a ManaCostOption to the first live summoner on the
    /// caster's side and stops. Each qualifying cast adds another component.
    /// </summary>
    private void CheckCostOption()
    {
        if (Base_Info.byCostOptionNextUse_plus != 0 || !Mathf.Approximately(Base_Info.fCostOptionNextUser_Percent, 0f))
        {
            List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(CastChar.GetChar().tag, false);
            Char charInfo = null;
            for (int i = 0; i < liveCharList.Count; i++)
            {
                charInfo = liveCharList[i];
                if (!(charInfo == null))
                {
                    if (charInfo.CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER)
                    {
                        ManaCostOption manaCostOption = charInfo.cachingGO.AddComponent<ManaCostOption>();
                        manaCostOption.Init(Base_Info);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true for every range type other than AREA and AREA_TARGET_ALL.
    /// </summary>
    private bool IsAreaTypeSkill(Info_Skill.eSKILL_RANGE_TYPE rangeType)
    {
        return rangeType != Info_Skill.eSKILL_RANGE_TYPE.AREA && rangeType != Info_Skill.eSKILL_RANGE_TYPE.AREA_TARGET_ALL;
    }

    /// <summary>
    /// Picks one random character from the live list that CharManager returns for the caster's tag
    /// with true, turns the caster to face it, and then applies the property filter. An empty list
    /// sets TargetChar to null.
    /// </summary>
    public Char[] SetTargetSetting_EnemyOnce_RealTime()
    {
        Char caster = CastChar.GetChar();
        string _tag = caster.tag;
        Char[] array = (from aa in MonoSingleton<CharManager>.instance.GetLiveCharList(_tag, true)
                        select aa).ToArray<Char>();
        if (array == null)
        {
            TargetChar = null;
            return TargetChar;
        }
        if (array.Length <= 0)
        {
            TargetChar = null;
            return TargetChar;
        }
        // An existing array is reused and only slot 0 is written, so entries beyond it from
        // earlier targeting remain.
        if (TargetChar == null)
        {
            TargetChar = new Char[1];
        }
        int num = UnityEngine.Random.Range(0, array.Length);
        TargetChar[0] = array[num];
        if (TargetChar != null && TargetChar[0] != null)
        {
            Char targetChar = CastChar.GetChar();
            Vector3 direction = Vector3.zero;
            direction = targetChar.Calc_DirectionX(TargetChar[0].cachingTR.position, CastChar.transform.position);
            targetChar.Set_Direction(direction);
        }
        TargetSetting_PropertyType();
        return TargetChar;
    }

    /// <summary>
    /// Re-selects targets only when bRealTimeTargetCheck is set, using the same
    /// TargetCharOnce-first rule as the cast pipeline but without exception types.
    /// </summary>
    protected void TargetSetting_RealTime()
    {
        if (Base_Info.bRealTimeTargetCheck != false)
        {
            TargetChar = null;
            if (TargetCharOnce != null)
            {
                TargetChar = new Char[1];
                TargetChar[0] = TargetCharOnce;
            }
            else
            {
                TargetChar = MonoSingleton<SkillManager>.instance.TargetSetting(CastChar, (int)Base_Info.eTagetType, Base_Info, goHitSkill_CreateSkillChar, this, null);
            }
            TargetSetting_PropertyType();
        }
    }

    /// <summary>
    /// A target-info index of 0 tests targets against the skill's own TargetCharType. Any other
    /// index uses the shared skill-target table entry. A null or empty list is left as it is.
    /// </summary>
    public void TargetSetting_PropertyType()
    {
        if(TargetChar != null)
        {
            if(TargetChar.Length > 0)
            {
                if(Base_Info.iTargetInfoTable_Index == 0)
                {
                    TargetSetting_CompareOne();
                }
                else
                {
                    TargetSetting_CompareMulti();
                }
            }
        }
    }

    /// <summary>
    /// Entries that fail the test are set to null, and the array keeps its length.
    /// </summary>
    public void TargetSetting_CompareOne()
    {
        int num = TargetChar.Length;
        for (int i = 0; i < num; i++)
        {
            if (!(TargetChar[i] == null))
            {
                Info_Char.Master_Char masterRef = TargetChar[i].Info.masterRef;
                if (!Base_Info.TargetCharType.CheckCondition(masterRef))
                {
                    TargetChar[i] = null;
                }
            }
        }
    }

    /// <summary>
    /// Same in-place nulling as TargetSetting_CompareOne, but the condition comes from the
    /// skill-target table.
    /// </summary>
    public void TargetSetting_CompareMulti()
    {
        Info_Skill.Master_SkillTarget skillTarget = MonoSingleton<Info_Manager>.instance.Skill.GetSkillTarget(Base_Info.iTargetInfoTable_Index);
        int num = TargetChar.Length;
        for (int i = 0; i < num; i++)
        {
            if (!(TargetChar[i] == null))
            {
                Info_Char.Master_Char masterRef = TargetChar[i].Info.masterRef;
                if (!skillTarget.CheckCondition(masterRef))
                {
                    TargetChar[i] = null;
                }
            }
        }
    }

    /// <summary>
    /// Shows the cast clone only while it is hidden. It clears the attach list before activating,
    /// so the destroy callback removes only objects attached during this activation.
    /// </summary>
    public void EffectSetting()
    {
        if (goCastEffect != null && !goCastEffect.activeSelf)
        {
            listNeedDestroyAttachPrefabObject.Clear();
            MonoSingleton<SkillManager>.instance.Set_EffectActive(goCastEffect, true, false, AddNeedDestroyNcAttachPrefabObject);
            Effect3D_Destroy effect3D_Destroy = CheckAddEffect3DDestroy_Static(ref goCastEffect, Base_Info.fCastEffect3D_DestoryTime, bNeedDestroy_CastEffect);
            if (effect3D_Destroy != null)
            {
                effect3D_Destroy.bCastEffectUpdateEffect = Base_Info.bCastEffectUpdatePosition;
                effect3D_Destroy.Target = CastChar;
                effect3D_Destroy.skillInfo = Base_Info;
                effect3D_Destroy.SetFlipStart();
                effect3D_Destroy.deleCallBack = DestroyNcAttachPrefabObject;
            }
            Vector3 vector = EffectManager.CalculatePos(CastChar, Base_Info.eCastEffectPos);
            Vector3 vector2 = EffectManager.CalculatePos(CastChar, EffectManager.ORDERTYPE.LOW_CENTER);
            // The height is stored before the offset is added. UpdateCastEffect then rebuilds the
            // position from the caster's LOW_CENTER point with the same height.
            fCastEffectFixedHeight = vector.y - vector2.y;
            if (goCastEffect != null)
            {
                float flipDirection = CastChar.GetChar().GetFlipDirection();
                CastEffectPos = (Vector3)Base_Info.vCastEffectPos;
                // The x offset follows the caster's facing. For example, an offset of (2, 1, 0)
                // with flip -1 puts the effect 2 units to the left and 1 unit up.
                vector = new Vector3(vector.x + CastEffectPos.x * flipDirection, vector.y + CastEffectPos.y, vector.z + CastEffectPos.z);
                goCastEffect.transform.position = vector;
                Vector3 result = vecOriginCastEffectScale;
                result.x *= flipDirection;
                goCastEffect.transform.localScale = result;
                EffectScaler component = goCastEffect.GetComponent<EffectScaler>();
                if (component != null)
                {
                    component.Init_EffectScaler(Base_Info.bSkillEffect_ParticleDirection, flipDirection);
                }
            }
        }
        if (SkillEffect != null)
        {
            if (TargetChar != null)
            {
                if (TargetChar.Length > 0)
                {
                    if (!(TargetChar[0] == null))
                    {
                        // Forces the x scale positive while keeping its size; for example, -1.5
                        // becomes 1.5. This happens only when a first target exists.
                        Vector3 localScaleEffect = SkillEffect.transform.localScale;
                        float val = Mathf.Abs(localScaleEffect.x);
                        localScaleEffect.x = 1f;
                        localScaleEffect.x *= val;
                        SkillEffect.transform.localScale = localScaleEffect;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Callback for Set_EffectActive that collects each attached object so it can be destroyed
    /// together with the cast effect.
    /// </summary>
    private void AddNeedDestroyNcAttachPrefabObject(Transform trans)
    {
        if (trans != null)
        {
            listNeedDestroyAttachPrefabObject.Add(trans.gameObject);
        }
    }

    /// <summary>
    /// Runs when the cast effect's destroy component calls back. It destroys the collected objects
    /// and then empties the list.
    /// </summary>
    private void DestroyNcAttachPrefabObject()
    {
        if (listNeedDestroyAttachPrefabObject != null)
        {
            for (int i = listNeedDestroyAttachPrefabObject.Count - 1; i >= 0; i--)
            {
                if (listNeedDestroyAttachPrefabObject[i] != null)
                {
                    UnityEngine.Object.Destroy(listNeedDestroyAttachPrefabObject[i]);
                }
            }
            listNeedDestroyAttachPrefabObject.Clear();
        }
    }

    protected float ValueSetting()
    {
        float result = 10f;
        return result;
    }

    /// <summary>
    /// When bNeedSkillChangeLayer is set, it sets the sorting order of goSkill to 6 and subscribes
    /// the callback to the pause manager. Each call subscribes the callback again.
    /// </summary>
    public void CheckSortOrderSkillOn(GameObject goSkill, deleCallBackFunction deleCallBack)
    {
        SetSkillLayerCheck();
        if (bNeedSkillChangeLayer)
        {
            SortingOrderUtil.SetOrder(goSkill, 6);
            MonoSingleton<SkillObjectPauseManager>.instance.deleNeedDefaultLayerSkillObject += deleCallBack;
        }
    }

    private void SetSkillLayerCheck()
    {
    }

    /// <summary>
    /// Runs every frame. It moves the hidden cast effect and ends the cooldown once the elapsed
    /// time reaches MAX_Cooltime.
    /// </summary>
    private void Update()
    {
        UpdateCastEffect();
        if (IsCoolTimeDelay)
        {
            float num = Time.time - CooltimeStart;
            if (num >= MAX_Cooltime)
            {
                IsCoolTimeDelay = false;
            }
        }
    }

    /// <summary>
    /// Moves the cast clone only while it is hidden and a caster exists. A Char uses its LOW_CENTER
    /// point, and any other caster uses its transform. The x offset uses fCharFlip from the last
    /// OnSkill.
    /// </summary>
    private void UpdateCastEffect()
    {
        if (goCastEffect != null && !goCastEffect.activeSelf)
        {
            if (CastChar != null)
            {
                Vector3 vector = Vector3.zero;
                Char char2 = CastChar as Char;
                if (char2 != null)
                {
                    vector = EffectManager.CalculatePos(char2, EffectManager.ORDERTYPE.LOW_CENTER);
                }
                else
                {
                    vector = CastChar.cachingTR.position;
                }
                vector.y += fCastEffectFixedHeight;
                vector = new Vector3(vector.x + CastEffectPos.x * fCharFlip, vector.y + CastEffectPos.y, vector.z + CastEffectPos.z);
                goCastEffect.transform.position = vector;
            }
        }
    }

    /// <summary>
    /// Only event value 1 matters. During a cooldown it adds someAdjust to the length and re-runs
    /// Update at once. For example, a 10 s cooldown 8 s in, adjusted by -3, becomes 7 s and ends
    /// immediately.
    /// </summary>
    public void AdjustSomeEvent(int someValue, int someAdjust)
    {
        int num = someValue;
        if (num != 1)
        {
            return;
        }
        if (IsCoolTimeDelay)
        {
            MAX_Cooltime += someAdjust;
            Update();
        }
    }

    /// <summary>
    /// Position for the remote effect aimed at the target in a given slot, using the out-of-range
    /// random rule of GetTargetCharObject.
    /// </summary>
    protected Vector3 GetRemoteEffectPos(int index)
    {
        Vector3 effectPos = Vector3.zero;
        Char targetCharObject = GetTargetCharObject(index);
        return EffectManager.GetEffectPos(ref effectPos, Base_Info.eRemoteEffectPos, (Vector3)Base_Info.vRemoteEffectPos, CastChar as Char, targetCharObject, CastChar.cachingTR.position);
    }

    private IEnumerator Start_Card_Summon(int pid = 0)
    {
        StartCoroutine("Tick_Card_Summon", pid);
        yield return null;
    }

    /// <summary>
    /// Summons every iSkillTickTime seconds until the total reaches iSkillEndTime. For example,
    /// tick 2 and end 5 summon at 0, 2 and 4. A tick of 0 with a positive end time repeats every
    /// frame without stopping.
    /// </summary>
    private IEnumerator Tick_Card_Summon(int pid = 0)
    {
        int totalTickTime = 0;
        while (true)
        {
            StartCoroutine("CardSummon_Skill", pid);
            yield return new WaitForSeconds((float)Base_Info.iSkillTickTime);
            totalTickTime += Base_Info.iSkillTickTime;
            if (totalTickTime >= Base_Info.iSkillEndTime)
            {
                break;
            }
        }
        yield break;
    }

    /// <summary>
    /// With NOT_CREATE, it does nothing if this caster already has a summoned character of the
    /// configured card. A pid above 0 replaces the card index for each summon.
    /// </summary>
    private IEnumerator CardSummon_Skill(int pid = 0)
    {
        Char castCharInfo = CastChar.GetChar();
        List<Char> listSummonedChar = MonoSingleton<CharManager>.instance.GetSummonedCharList(CastChar.tag);
        if (Base_Info.eSummonDupOption == Info_Skill.eSummonDuplicateOption.NOT_CREATE)
        {
            for (int i = 0; i < listSummonedChar.Count; i++)
            {
                if (listSummonedChar[i].charCreator == castCharInfo)
                {
                    if (listSummonedChar[i].Info.PID == Base_Info.iSummon_Card_Index)
                    {
                        yield break;
                    }
                }
            }
        }
        int iSummonLevel = Base_Info.iSummon_Card_Level;
        Vector3 noticePos = Vector3.zero;
        Info_Skill.eSUMMON_OPTION eSummonOption = Base_Info.eSummonOption;
        // REACTION_WEAPON_POS uses noticeTrans, or the origin when it is unset, and CASTCHAR_POS
        // uses the caster. Both add the relative offset, while any other option summons at the
        // origin with no offset.
        if (eSummonOption != Info_Skill.eSUMMON_OPTION.REACTION_WEAPON_POS)
        {
            if (eSummonOption == Info_Skill.eSUMMON_OPTION.CASTCHAR_POS)
            {
                noticePos = CastChar.cachingTR.position;
                noticePos += new Vector3(Base_Info.fSummonRelativePositionX, Base_Info.fSummonRelativePositionY, 0f);
            }
        }
        else
        {
            noticePos = ((!(noticeTrans != null)) ? Vector3.zero : noticeTrans.position);
            noticePos += new Vector3(Base_Info.fSummonRelativePositionX, Base_Info.fSummonRelativePositionY, 0f);
        }
        for (int i = 0; i < Base_Info.iSummon_Card_Count; i++)
        {
            int summonCardIndex = Base_Info.iSummon_Card_Index;
            if (pid > 0)
            {
                summonCardIndex = pid;
            }
            Char charInfo = MonoSingleton<CharManager>.instance.Summon_Card_OnlySummon(CastChar.GetChar(), -1L, summonCardIndex, iSummonLevel, Base_Info, noticePos, nSkillNum);
            // OVERWRITE kills the caster's previous summon of the configured card, records the new
            // one and stops after a single summon. Other modes wait 0.5 s between summons.
            if (Base_Info.eSummonDupOption == Info_Skill.eSummonDuplicateOption.OVERWRITE)
            {
                Char oldSummonChar = MonoSingleton<SummonStaticManager>.instance.PopSummonedChar(castCharInfo, Base_Info.iSummon_Card_Index);
                if (oldSummonChar != null)
                {
                    oldSummonChar.SummonDeadProcess(false);
                }
                MonoSingleton<SummonStaticManager>.instance.PushSummonedChar(charInfo);
                break;
            }
            else
            {
                yield return new WaitForSeconds(0.5f);
            }
        }
        yield return null;
    }

    /// <summary>
    /// Applies only to ENEMY, ENEMY_ALL and OTHER_SUMMONER; every other target type returns true.
    /// With no current target, it picks the nearest enemy and then checks the range. With a target
    /// already set, Check_AttackRange_Move decides.
    /// </summary>
    public bool Find_EnemyTarget(bool bShowTooltip, bool bMoveAble = false)
    {
        Char targetChar = CastChar.GetChar();
        if (Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.ENEMY ||
             Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.ENEMY_ALL ||
             Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.OTHER_SUMMONER)
        {
            if (targetChar.Target == null)
            {
                Char[] arrChar = MonoSingleton<CharManager>.instance.GetLiveCharList(CastChar.tag, true).ToArray();
                if (!targetChar.SelectSetTargetWithNearestEnemy(arrChar))
                {
                    return false;
                }
                if (Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.ENEMY_ALL)
                {
                    TargetChar = MonoSingleton<CharManager>.instance.GetLiveCharList(CastChar.tag, true).ToArray();
                }
                if (Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.OTHER_SUMMONER)
                {
                    TargetChar = new Char[1];
                    List<Char> lstChar = MonoSingleton<CharManager>.instance.GetLiveCharList(CastChar.tag, true);
                    
                    for (int i = 0; i < lstChar.Count; i++)
                    {
                        if (lstChar[i].CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER)
                        {
                            TargetChar[0] = lstChar[i];
                            break;
                        }
                    }

                    if (TargetChar[0] != null)
                    {
                        targetChar.Target = TargetChar[0];
                    }
                    else
                    {
                        return false;
                    }
                }

                // A distance below nRangeMin fails. A distance above nRangeMax flags the character
                // to move toward the skill target, and when bMoveAble is set it also moves it
                // first.
                float dis = targetChar.Calc_DamageCircle_Distance();
                Vector3 dirNormalize = Vector3.Normalize(targetChar.Target.cachingTR.position - targetChar.cachingTR.position);

                if (dis < Base_Info.nRangeMin)
                {
                    return false;
                }

                if (dis > Base_Info.nRangeMax)
                {
                    if (bMoveAble)
                    {
                        // The step overshoots by 10 so that the character ends inside the range.
                        // For example, a maximum of 100 and a distance of 130 give a step of 40
                        // toward the target.
                        Vector3 move = dirNormalize * (dis - Base_Info.nRangeMax + 10f);
                        Vector3 movePosition = targetChar.cachingTR.position + move;
                        targetChar.MoveToPosition(ref movePosition);
                    }
                    targetChar.IsMovelToSkillTarget = true;

                    return false;
                }
            }
            else
            {
                bool result = targetChar.Check_AttackRange_Move((int)Base_Info.nRangeMin, (int)Base_Info.nRangeMax);

                return result;
            }
        }
        return true;
    }

    /// <summary>
    /// Counts fDamageCheckDelayTime down once per frame, pausing while bBtnSkill is set, and then
    /// applies healing once.
    /// </summary>
    private IEnumerator Process_Recovery_Skill()
    {
        float damageCheckDelayTime = Base_Info.fDamageCheckDelayTime;
        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (MonoSingleton<SkillManager>.instance.bBtnSkill)
            {
                continue;
            }
            damageCheckDelayTime -= TimeUtil.deltaTime;
            if (damageCheckDelayTime <= 0f)
            {
                Check_Recovery_Skill();
                break;
            }
        }
        yield break;
    }

    /// <summary>
    /// Healing reads the index again from a fresh table lookup and applies it to each non-null
    /// current target, so targets changed after the cast are the ones healed.
    /// </summary>
    private void Check_Recovery_Skill()
    {
        if (TargetChar == null)
        {
            return;
        }
        if (!MonoSingleton<Info_Manager>.instance.Skill.ContainsSkillData(Base_Info.iPID))
        {
            return;
        }
        Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(Base_Info.iPID, false);
        for (int i = 0; i < TargetChar.Length; i++)
        {
            if (TargetChar[i] != null)
            {
                Char charInfo = TargetChar[i];
                int recoveryIndex = skillData.iHealingTable_Index;
                if (MonoSingleton<Info_Manager>.instance.Skill.ContainsSkillHeal(recoveryIndex))
                {
                    charInfo.Set_HP_Recovery_Table(CastChar.GetChar(), iSkillLevel, recoveryIndex, Base_Info.iPID);
                }
            }
        }
    }

    /// <summary>
    /// Adds iAdd_ManaCost, capped at the maximum, to the summoner on the caster's side, chosen by
    /// its load type. Other load types only log.
    /// </summary>
    private void Check_AddCost_Skill()
    {
        if (CastChar == null)
        {
            return;
        }
        if (CastChar.GetChar().charLoadType == Info_Char.E_LOAD_TYPE.PLAYER)
        {
            Char charInfo = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
            if (charInfo != null)
            {
                charInfo.Add_SummonCostWithMax(Base_Info.iAdd_ManaCost);
            }
        }
        else
        {
            if (CastChar.GetChar().charLoadType == Info_Char.E_LOAD_TYPE.MONSTER)
            {
                Char charInfo = MonoSingleton<CharManager>.instance.Get_Monster_Summoner_Char();
                if (charInfo != null)
                {
                    charInfo.Add_SummonCostWithMax(Base_Info.iAdd_ManaCost);
                }
            }
            else
            {
                Debug.Log("CastChar.tag: " + CastChar.tag);
            }
        }
    }

    /// <summary>
    /// Account skills scale the target's own magic attack by its spell-enhance percentage; for
    /// example, 200 attack with enhance 150 gives 300. Other skills use the table total. A null
    /// target gives 0.
    /// </summary>
    public int GetSkill_AttackDamageValue(Char destChar)
    {
        int result = 0;
        if (destChar == null)
        {
            Debug.LogWarning("can you dig it sucka~");
            return 0;
        }

        if (Base_Info.eUseType == Info_Skill.eSKILL_USE_TYPE.ACCOUNT_SKILL)
        {
            int num2 = destChar.Get_MagicAttack();
            float num3 = destChar.GetSpellEnhanceValue(nSkillNum);
            result = (int)((float)num2 * num3 * 0.01f);
        }
        else
        {
            result = MonoSingleton<Info_Manager>.instance.Skill.Calc_Skill_TotalAttack(nSkillNum, destChar, iSkillLevel);
        }
        return result;
    }

    /// <summary>
    /// Stops timed creation, destroys the cast clone and deactivates the weapons created during the
    /// last cast. The pooled weapons in listWeaponEffect are not touched.
    /// </summary>
    public void ReleaseAllWeaponObject()
    {
        SkillReleaseProcess();
        if (goCastEffect != null)
        {
            UnityEngine.Object.Destroy(goCastEffect);
            goCastEffect = null;
        }
        if (listWeaponCreated != null)
        {
            foreach (Weapon weapon in listWeaponCreated)
            {
                if (weapon != null)
                {
                    weapon.SetInActiveWeapon(false);
                }
            }
        }
    }

    /// <summary>
    /// Clones CastEffect under SkillManager's parent, mirrors x, applies a non-zero scale and
    /// stores the result for EffectSetting. A second call replaces the reference held in
    /// goCastEffect.
    /// </summary>
    protected void SetData_CastEffect(bool bNeedDestroy)
    {
        if (CastEffect != null)
        {
            goCastEffect = (GameObject)UnityEngine.Object.Instantiate(CastEffect, Vector3.zero, Quaternion.identity);
            MonoSingleton<SkillManager>.instance.SetParent(goCastEffect);
            Vector3 localScaleEffect = goCastEffect.transform.localScale;
            localScaleEffect.x *= -1f;
            goCastEffect.transform.localScale = localScaleEffect;
            if (!Mathf.Approximately(Base_Info.fCastEffectScale, 0f))
            {
                goCastEffect.transform.localScale *= Base_Info.fCastEffectScale;
            }
            bNeedDestroy_CastEffect = bNeedDestroy;
            vecOriginCastEffectScale = goCastEffect.transform.localScale;
            goCastEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Makes one hidden, mirrored hit clone and registers it with EffectManager under the skill
    /// number.
    /// </summary>
    protected void SetData_HitEffect(bool bNeedDestroy)
    {
        if (HitEffect != null)
        {
            int num = 1;
            if (Base_Info.IsCreateHitEffectOnce())
            {
                num = 1;
            }
            for (int i = 0; i < num; i++)
            {
                GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(HitEffect, Vector3.zero, Quaternion.identity);
                MonoSingleton<SkillManager>.instance.SetParent(gameObject);
                Vector3 localScaleEffect = gameObject.transform.localScale;
                localScaleEffect.x *= -1f;
                gameObject.transform.localScale = localScaleEffect;
                bNeedDestroy_HitEffect = bNeedDestroy;
                gameObject.SetActive(false);
                MonoSingleton<EffectManager>.instance.AddHitEffect(nSkillNum, gameObject);
            }
        }
    }

    protected GameObject InstantiateRemoteEffect()
    {
        GameObject result = null;
        if (RemoteEffect != null)
        {
            result = (GameObject)UnityEngine.Object.Instantiate(RemoteEffect);
        }
        return result;
    }

    /// <summary>
    /// Rebuilds the weapon pool from scratch, then the cast and hit clones. The remote prefab comes
    /// from WeaponManager when none was loaded and a remote index is set.
    /// </summary>
    public virtual void SetData(bool bNeedDestroy = false)
    {
        listWeaponEffect.Clear();
        if (RemoteEffect == null && Base_Info.iRemoteIndex > 0)
        {
            RemoteEffect = MonoSingleton<WeaponManager>.instance.LoadRemoteEffect(Base_Info.iRemoteIndex);
        }
        // Building stops at the first missing prefab with a warning, so the pool can hold fewer
        // than iAttackEffect_Count weapons, or none.
        for (int i = 0; i < Base_Info.iAttackEffect_Count; i++)
        {
            GameObject goRmEffect = InstantiateRemoteEffect();
            if (goRmEffect == null)
            {
                Debug.LogWarningFormat("Skill_Base.SetData() : SkillPID({0}) RemoteEffect is NULL!!", new object[]
                {
                    Base_Info.iPID
                });
                break;
            }
            MonoSingleton<SkillManager>.instance.SetParent(goRmEffect);
            Weapon weapon = goRmEffect.GetComponent<Weapon>();
            // A destroy timer is added only to clones that lacked a Weapon component.
            if (weapon == null)
            {
                weapon = goRmEffect.AddComponent<Weapon>();
                CheckAddEffect3DDestroy_Static(ref goRmEffect, Base_Info.fRemoteEffect3D_DestoryTime, false);
            }
            weapon.SetData(iSkillLevel, iLearnSkillLevel, CastChar, HitEffect, Base_Info.eHitEffectPos, nSkillNum, Base_Info.eDamageColor, Base_Info);
            weapon.SetData_Sub(bNeedDestroy);
            Vector3 localScaleWeapon = goRmEffect.transform.localScale;
            localScaleWeapon.x *= -1f;
            goRmEffect.transform.localScale = localScaleWeapon;
            // Unlike the cast effect's non-zero test, only a positive remote scale is applied.
            if (Base_Info.fRemoteEffectScale > 0f)
            {
                goRmEffect.transform.localScale *= Base_Info.fRemoteEffectScale;
            }
            listWeaponEffect.Add(weapon);
            weapon.originEffectScale = goRmEffect.transform.localScale;
        }
        WeaponSpeed = Base_Info.fRemoteSpeed;
        SetData_CastEffect(bNeedDestroy);
        SetData_HitEffect(bNeedDestroy);
    }

    /// <summary>
    /// Assumes every pooled entry is a Weapon, which SetData guarantees here.
    /// </summary>
    public virtual void SetData_SkillObjectMyChar(Char MyChar)
    {
        Weapon weapon = null;
        for (int i = 0; i < listWeaponEffect.Count; i++)
        {
            weapon = (listWeaponEffect[i] as Weapon);
            weapon.SetMyCharRealMyChar(MyChar);
        }
    }

    public virtual void NeedInitWeapon()
    {
    }

    public virtual void SetMultiChainIndex(int skillIndex)
    {
    }

    /// <summary>
    /// Ends timed creation once the creation index reaches the configured effect count.
    /// </summary>
    protected virtual void CreateSkillPermissionEnd()
    {
        if (iCurrentCreateSkillIndex >= Base_Info.iAttackEffect_Count)
        {
            bStartSkillBase = false;
        }
    }

    /// <summary>
    /// Pushes the next creation back by the pause length that SkillManager reports.
    /// </summary>
    public virtual void AddPauseTime()
    {
        fCurrentCreateSkillTime += MonoSingleton<SkillManager>.instance.fPauseSkillRealTime;
    }

    /// <summary>
    /// Opens the creation gate at once: the time is 0, so the first bCreateSkillPermission call
    /// succeeds.
    /// </summary>
    protected virtual void OnCreateSkill()
    {
        bStartSkillBase = true;
        fSkillCreateDelayTime = Base_Info.fDamageDelay;
        fCurrentCreateSkillTime = 0f;
        iCurrentCreateSkillIndex = 0;
    }

    /// <summary>
    /// Per-cast reset. It also snapshots the flip used by UpdateCastEffect, with a default of 1
    /// when there is no caster character.
    /// </summary>
    public virtual void OnSkill(GameObject skillCastChar)
    {
        bDelayedSkillModify = false;
        SetWeaponBuffCaster();
        listWeaponCreated.Clear();
        fCharFlip = ((CastChar != null && CastChar.GetChar() != null) ? CastChar.GetChar().GetFlipDirection() : 1f);
    }

    public virtual void DotEffectSetting()
    {
    }

    /// <summary>
    /// Does not count while bBtnSkill is set. On reaching zero it releases the skill once, because
    /// the positive-time check then fails.
    /// </summary>
    protected void SkillBaseDisableCheck()
    {
        if (fDisableSkillBaseScriptTime > 0f)
        {
            if (MonoSingleton<SkillManager>.instance.bBtnSkill)
            {
                return;
            }
            fDisableSkillBaseScriptTime -= Time.deltaTime;
            if (fDisableSkillBaseScriptTime <= 0f)
            {
                MonoSingleton<SpawnObjectManager>.instance.ReleaseUseSkill_Other_AND_OtherSummon(this);
                if (!bMainSkill)
                {
                    base.enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// The order is disable countdown, pause check, creation gate, then per-target work and the end
    /// check, and the gate only counts down while not paused.
    /// </summary>
    protected virtual void FixedUpdate()
    {
        SkillBaseDisableCheck();
        if (!bIsSkillPause())
        {
            if (bCreateSkillPermission())
            {
                if (listWeaponEffect.Count > 0)
                {
                    TargetEffectCheck();
                    CreateSkillPermissionEnd();
                }
            }
        }
    }

    protected virtual void TargetEffectCheck()
    {
    }

    /// <summary>
    /// Drops references to tables, effects and targets so they can be collected, and destroys the
    /// clones this skill owns.
    /// </summary>
    public virtual void OnDestroy()
    {
        if (listWeaponEffect != null)
        {
            listWeaponEffect.Clear();
        }
        listWeaponEffect = null;
        Base_Info = null;
        Buff_Info = null;
        Debuff_Info = null;
        Area_Info = null;
        Chain_Info = null;
        Buff_KnockBackInfo = null;
        Bezier_Info = null;
        if (goCastEffect != null)
        {
            UnityEngine.Object.Destroy(goCastEffect);
            goCastEffect = null;
        }
        nonTargetTable_Info = null;
        goHitSkill_CreateSkillChar = null;
        goStraightWeapon = null;
        CastChar = null;
        TargetChar = null;
        HitEffect = null;
        CastEffect = null;
        SkillEffect = null;
        RemoteEffect = null;
        if (Skill_Effects != null)
        {
            for (int i = 0; i < Skill_Effects.Length; i++)
            {
                if (Skill_Effects[i] != null)
                {
                    DestroyImmediate(Skill_Effects[i]);
                }
            }
            Skill_Effects = null;
        }
        if (listWeaponCreated != null)
        {
            listWeaponCreated.Clear();
        }
        listWeaponCreated = null;
        if (listNeedDestroyAttachPrefabObject != null)
        {
            listNeedDestroyAttachPrefabObject.Clear();
        }
        listNeedDestroyAttachPrefabObject = null;
    }


    public int iIFHit_DamageValue = 0;


    /// <summary>
    /// Objects attached while the cast effect was activating, destroyed together with it.
    /// </summary>
    private List<UnityEngine.GameObject> listNeedDestroyAttachPrefabObject = new List<UnityEngine.GameObject>();

    /// <summary>
    /// Caster facing captured in OnSkill and used by UpdateCastEffect to mirror the x offset.
    /// </summary>
    private float fCharFlip = 1f;
}
