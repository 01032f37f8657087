/*
 * Drives battle skills from one singleton. It attaches the right Skill_Base subclass to a
 * GameObject, starts casts for characters, objects and weapons, and builds target arrays through a
 * table of handlers keyed by Info_Skill.eTARGET_TYPE. A cast goes to ObjectSkillManager when the
 * skill data names an object skill; otherwise it enables the slot's Skill_Base and calls its
 * CreateSkill. Effect prefabs and skill-table data are cached by path until UnLoad, and spawned
 * effects are parented under one root that survives scene loads. Awake must fill both delegate
 * tables before TargetSetting or GetAttackDamage_Account run, because both index them without a
 * check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkillManager : MonoSingleton<SkillManager>
{
	/// <summary>
	/// The member order matches the integer keys 0 to 3 that Awake registers for the four
	/// arithmetic delegates, so ADD is 0 and DIVIDE is 3.
	/// </summary>
	private enum eAttackDamage_AccountCalculate
	{
		ADD,
		SUB,
		MULTI,
		DIVIDE
	}

	public enum eSKILL_STATE
	{
		SKILL_NONE,
		SKILL_ACTIVE,
		SKILL_USING
	}

	/// <summary>
	/// NonSerialized keeps these public fields out of Unity serialization, so each one starts from
	/// its field initializer or default instead of a value saved in a scene or prefab.
	/// </summary>
	[NonSerialized]
	public bool bAllSkillCooltimeMode;

	[NonSerialized]
	public List<int> ApplyPlayer = new List<int>();

	[NonSerialized]
	public List<int> ApplyEnemy = new List<int>();

	[NonSerialized]
	public GameObject goActive;

	[NonSerialized]
	public int[] nSkillNum;

	[NonSerialized]
	public Dictionary<GameObject, Dictionary<GameObject, List<string>>> dicPassiveSkillArea = new Dictionary<GameObject, Dictionary<GameObject, List<string>>>();

	[NonSerialized]
	public SkillManager.eSKILL_STATE eSkillState;

	/// <summary>
	/// Shared switch for button-cast skills. While it is true, the IsNeedSkillPauseTime and
	/// IsNeedCharacterPauseState checks can return true and Set_EffectActive raises effect sort
	/// order. Init_Value sets it back to false.
	/// </summary>
	[NonSerialized]
	public bool bBtnSkill;

	[NonSerialized]
	public Char currentBattleCryChar;

	/// <summary>
	/// fPauseSkillTime holds the last total motion time passed in, fPauseSkillCurrentTime is the
	/// remaining pause that FixedUpdate counts down, and fPauseSkillRealTime is the extra time
	/// SetPauseSkillTime added beyond what was still left.
	/// </summary>
	[NonSerialized]
	public float fPauseSkillRealTime;

	[NonSerialized]
	public float fPauseSkillCurrentTime;

	[NonSerialized]
	public float fPauseSkillTime;

	/// <summary>
	/// Effects whose sort order Set_EffectActive raised during a battle cry or button skill.
	/// Reset_EffectLayer lowers them again, and deactivation through Set_EffectActive removes them
	/// when bAddList is true.
	/// </summary>
	public List<GameObject> lstBattleCryEffect = new List<GameObject>();

	/// <summary>
	/// Copied into every skill that CreateSkillCustom fires as that skill's
	/// goHitSkill_CreateSkillChar. OnCharDead and Init_Value clear it so a dead or stale character
	/// is not handed on to new skills.
	/// </summary>
	[NonSerialized]
	public Char goHitSkill_CreateSkillCastChar;

	/// <summary>
	/// Root for spawned skill effects. CheckSkillEffectRoot creates it lazily with
	/// DontDestroyOnLoad, SetParent hangs effects under it, and UnLoad destroys it together with
	/// everything parented there.
	/// </summary>
	private GameObject goSkillEffectObject;

	public Info_Skill.eTARGET_TYPE eMagicZoneIfNonTarget_TargetType;

	/// <summary>
	/// Read-only access to the folder prefix that GetSTA puts in front of a file name. For example,
	/// a file name "Fire" becomes the key "Prefab/Effect/SkillAttribute/Fire".
	/// </summary>
	public string _strTableMainPrefabResourcePath_
	{
		get
		{
			return this.strTableMainPrefabResourcePath;
		}
	}

	private readonly string strTableMainPrefabResourcePath = "Prefab/Effect/SkillAttribute";

	/// <summary>
	/// Maps an operator code to one of the four arithmetic delegates. GetAttackDamage_Account folds
	/// its value list through it, so every operator code in the data must be a key from 0 to 3.
	/// </summary>
	private Dictionary<int, deleAccountSkillDamage_Calculate> dicAttackDamageAccount_Calculate = new Dictionary<int, deleAccountSkillDamage_Calculate>();

	/// <summary>
	/// Hit-effect objects gathered by AddNeedDestroyAttachPrefabObject_HitEffect and destroyed all
	/// at once by DestroyNcAttachPrefabObject_HitEffect.
	/// </summary>
	private List<GameObject> listNeedDestroyAttachPrefabObject_HitEffect = new List<GameObject>();

	/// <summary>
	/// Dispatch table for TargetSetting. The indexer is used directly, so a target type with no
	/// entry throws KeyNotFoundException instead of returning no targets.
	/// </summary>
	private Dictionary<Info_Skill.eTARGET_TYPE, deleTargetTypeFunction> dicTargetType = new Dictionary<Info_Skill.eTARGET_TYPE, deleTargetTypeFunction>();

	/// <summary>
	/// Runs base.Awake first so the singleton is registered, then fills both delegate tables that
	/// later calls read without checking.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		// Clearing first keeps the Add calls from throwing ArgumentException on duplicate keys if
		// the table already holds entries.
		this.dicAttackDamageAccount_Calculate.Clear();
		this.dicAttackDamageAccount_Calculate.Add(0, new deleAccountSkillDamage_Calculate(this.deleAttackDamageAccount_ADD));
		this.dicAttackDamageAccount_Calculate.Add(1, new deleAccountSkillDamage_Calculate(this.deleAttackDamageAccount_SUB));
		this.dicAttackDamageAccount_Calculate.Add(2, new deleAccountSkillDamage_Calculate(this.deleAttackDamageAccount_MULTI));
		this.dicAttackDamageAccount_Calculate.Add(3, new deleAccountSkillDamage_Calculate(this.deleAttackDamageAccount_DIVIDE));
		this.InitTargetType();
	}

	/// <summary>
	/// Dictionary.Add throws on a repeated key, so each target type may be registered here once.
	/// Adding a new target type needs both a handler with the deleTargetTypeFunction signature and
	/// a line here, or TargetSetting throws for it.
	/// </summary>
	private void InitTargetType()
	{
		this.dicTargetType.Clear();
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.NONE, new deleTargetTypeFunction(this.TargetType_None));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ONESELF, new deleTargetTypeFunction(this.TargetType_OneSelf));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM, new deleTargetTypeFunction(this.TargetType_MyTeam));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY, new deleTargetTypeFunction(this.TargetType_Enemy));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_ALL, new deleTargetTypeFunction(this.TargetType_Enemy_All));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ALL, new deleTargetTypeFunction(this.TargetType_All));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_SUMMONER, new deleTargetTypeFunction(this.TargetType_My_Summoner));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.OTHER_SUMMONER, new deleTargetTypeFunction(this.TargetType_Other_Summoner));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_ONCE, new deleTargetTypeFunction(this.TargetType_Enemy_Once));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_RANDOM, new deleTargetTypeFunction(this.TargetType_Enemy_Random));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_NEAR_ONCE, new deleTargetTypeFunction(this.TargetType_My_Team_Near_Once));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_ONCE_REALTIME, new deleTargetTypeFunction(this.TargetType_Enemy_Once_RealTime));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_LOWER_MP, new deleTargetTypeFunction(this.TargetType_My_Team_Lower_MP));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_TEAM_HIGHER_HP, new deleTargetTypeFunction(this.TargetType_Enemy_Team_Higher_HP));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_LOWER_HP, new deleTargetTypeFunction(this.TargetType_My_Team_Lower_HP));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.HIT_ME_CHAR, new deleTargetTypeFunction(this.TargetType_Hit_Me_Char));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_ONCE_LONG, new deleTargetTypeFunction(this.TargetType_Enemy_Once_Long));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_HIGHER_INT, new deleTargetTypeFunction(this.TargetType_Enemy_Higher_Int));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_NEAR_ENEMY, new deleTargetTypeFunction(this.TargetType_My_Team_Near_Enemy));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.LOWER_HP, new deleTargetTypeFunction(this.TargetType_Lower_HP));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_RANDOM_NON_DUPLICATE, new deleTargetTypeFunction(this.TargetType_Enemy_Random_Non_Duplicate));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_I_SUMMONED, new deleTargetTypeFunction(this.TargetType_My_Team_I_Summoned));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_DEAD_BATTLE_POWER_TOP, new deleTargetTypeFunction(this.TargetType_My_Team_Dead_Battle_Power_Top));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.OTHER_SUMMONER_AND_HIT_ME_CHAR, new deleTargetTypeFunction(this.TargetType_Other_Summoner_And_Hit_Me_Char));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_DFENSE_TOP, new deleTargetTypeFunction(this.TargetType_Enemy_Dfense_Top));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TOMBSTONE, new deleTargetTypeFunction(this.TargetType_Tombstone));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_LOWER_HP, new deleTargetTypeFunction(this.TargetType_Enemy_Lower_HP));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.CAST_POSITION, new deleTargetTypeFunction(this.TargetType_Cast_Position));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TARGET_PASS, new deleTargetTypeFunction(this.TargetType_Target_Pass));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.SET_NONTARGET, new deleTargetTypeFunction(this.TargetType_Set_NonTarget));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_ALL_FAR_FIRST, new deleTargetTypeFunction(this.TargetType_Enemy_All_Far_First));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.HIT_ME_CHAR_SUMMONER, new deleTargetTypeFunction(this.TargetType_Hit_Me_Char_Summoner));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.HIT_TARGET, new deleTargetTypeFunction(this.TargetType_Hit_Target));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_ONCE_NEAR, new deleTargetTypeFunction(this.TargetType_Enemy_Once_Near));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_ONCE_LONG_MYSUMMONER, new deleTargetTypeFunction(this.TargetType_Enemy_Once_Long_MySummoner));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_RANDOM_ONCE, new deleTargetTypeFunction(this.TargetType_MyTeam_Random_Once));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_RANDOM_ONCE_BATTLECRY, new deleTargetTypeFunction(this.TargetType_MyTeam_Random_Once_BattleCry));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_TEAM_RANDOM_SUMMONCHAR_ONCE, new deleTargetTypeFunction(this.TargetType_EnemyTeam_Random_SummonChar_Once));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_TEAM_SUMMONCHAR_ORDER, new deleTargetTypeFunction(this.TargetType_EnemyTeam_SummonChar_Order));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_LAST_SUMMON_CHAR, new deleTargetTypeFunction(this.TargetType_MyTeam_Last_SummonChar));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ELEMENT_LIGHT_SUMMON_CHAR, new deleTargetTypeFunction(this.TargetType_Element_Light_SummonChar));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ELEMENT_DARK_SUMMON_CHAR, new deleTargetTypeFunction(this.TargetType_Element_Dark_SummonChar));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ELEMENT_NATURE_SUMMON_CHAR, new deleTargetTypeFunction(this.TargetType_Element_Nature_SummonChar));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ELEMENT_FIRE_SUMMON_CHAR, new deleTargetTypeFunction(this.TargetType_Element_Fire_SummonChar));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ELEMENT_WATER_SUMMON_CHAR, new deleTargetTypeFunction(this.TargetType_Element_Water_SummonChar));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_TEAM_BATTLE_POWER_TOP, new deleTargetTypeFunction(this.TargetType_Enemy_Team_Battle_Power_Top));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_DEAD_COST, new deleTargetTypeFunction(this.TargetType_MyTeamDeadCost));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_TEAM_HIGHER_MPS, new deleTargetTypeFunction(this.TargetType_EnemyTeamHigherMPs));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_LOWER_HPS, new deleTargetTypeFunction(this.TargetType_MyTeamLowerHPs));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_TEAM_BATTLE_POWER_TOPS, new deleTargetTypeFunction(this.TargetType_EnemyTeamBattlePowerTops));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_PETS, new deleTargetTypeFunction(this.TargetType_MyTeamPets));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_PETS, new deleTargetTypeFunction(this.TargetType_EnemyPets));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_NORMAL_BEAST, new deleTargetTypeFunction(this.TargetType_Tribe_NormalBeast));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_HOLY_BEAST, new deleTargetTypeFunction(this.TargetType_Tribe_HolyBeast));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_DEVIL_BEAST, new deleTargetTypeFunction(this.TargetType_Tribe_DevilBeast));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_HUMAN, new deleTargetTypeFunction(this.TargetType_Tribe_Human));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_ANGEL, new deleTargetTypeFunction(this.TargetType_Tribe_Angel));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_DEVIL, new deleTargetTypeFunction(this.TargetType_Tribe_Devil));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_GOD, new deleTargetTypeFunction(this.TargetType_Tribe_God));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_DARK_ELF, new deleTargetTypeFunction(this.TargetType_Tribe_DarkElf));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_ELF, new deleTargetTypeFunction(this.TargetType_Tribe_Elf));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_DRAGON, new deleTargetTypeFunction(this.TargetType_Tribe_Dragon));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_VAMPIRE, new deleTargetTypeFunction(this.TargetType_Tribe_Vampire));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_UNDEAD, new deleTargetTypeFunction(this.TargetType_Tribe_Undead));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_SPIRIT, new deleTargetTypeFunction(this.TargetType_Tribe_Spirit));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_GOBLIN, new deleTargetTypeFunction(this.TargetType_Tribe_Goblin));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_GIANT, new deleTargetTypeFunction(this.TargetType_Tribe_Giant));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_ORGE, new deleTargetTypeFunction(this.TargetType_Tribe_Orge));
		// The three custom team types share one handler. That handler does not look at which of
		// the three was requested; it works from the caster's battle cry list and the skill's
		// fallback target type.
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.CUSTOM_MY_TEAM_TARGET, new deleTargetTypeFunction(this.TargetType_Custom_Team_Target));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.CUSTOM_OTHER_TEAM_TARGET, new deleTargetTypeFunction(this.TargetType_Custom_Team_Target));
		this.dicTargetType.Add(Info_Skill.eTARGET_TYPE.CUSTOM_ALL_TEAM_TARGET, new deleTargetTypeFunction(this.TargetType_Custom_Team_Target));
	}

	/// <summary>
	/// Resets per-battle state. Unlike SkillManagerStart it also clears bBtnSkill and the stored
	/// hit caster.
	/// </summary>
	public void Init_Value()
	{
		this.bBtnSkill = false;
		this.fPauseSkillRealTime = 0f;
		this.fPauseSkillCurrentTime = 0f;
		this.fPauseSkillTime = 0f;
		this.goHitSkill_CreateSkillCastChar = null;
	}

	/// <summary>
	/// Unity's overloaded == compares the dying character with the stored hit caster. Only a match
	/// is cleared, so other characters dying leave the reference alone.
	/// </summary>
	public void OnCharDead(Char charDead)
	{
		if (charDead == this.goHitSkill_CreateSkillCastChar)
		{
			this.goHitSkill_CreateSkillCastChar = null;
		}
	}

	public bool IsNeedSkillPauseTime(Char targetChar)
	{
		// The button-skill flag gates everything. A null or destroyed target, which Unity's ==
		// treats as null, gives false before IsMonsterTag is reached.
		return this.bBtnSkill && !(targetChar == null) && targetChar.IsMonsterTag();
	}

	public bool IsNeedSkillPauseTime(GameObject goTarget)
	{
		// Same test for a raw GameObject, using CompareTag against Char.MonsterTag instead of the
		// Char helper.
		return this.bBtnSkill && !(goTarget == null) && goTarget.CompareTag(Char.MonsterTag);
	}

	public bool IsNeedCharacterPauseState(Char targetChar)
	{
		// Outside a button skill this is false without asking CharManager; inside one, CharManager
		// decides for the given character.
		return this.bBtnSkill && MonoSingleton<CharManager>.instance.IsNeedCharacterPauseState(targetChar);
	}

	/// <summary>
	/// Extends the pause to a new motion length. Example: 0.4 s still left and a 1.5 s motion give
	/// fPauseSkillRealTime 1.1, and the countdown restarts from 1.5. If the new motion is shorter
	/// than what is left, the real time comes out negative.
	/// </summary>
	public void SetPauseSkillTime(float fAni_TotalMotionTime)
	{
		this.fPauseSkillTime = fAni_TotalMotionTime;
		this.fPauseSkillRealTime = this.fPauseSkillTime - this.fPauseSkillCurrentTime;
		this.fPauseSkillCurrentTime = this.fPauseSkillTime;
	}

	public void SetSkillNum(int[] nskillnum)
	{
		this.nSkillNum = nskillnum;
	}

	/// <summary>
	/// base.Load runs before the timers are reset, so anything the base class sets up exists first.
	/// </summary>
	public override void Load()
	{
		base.Load();
		this.SkillManagerStart();
	}

	/// <summary>
	/// Tears down in order: the effect root with its children, both resource caches (so the next
	/// load fetches fresh objects), then the skill info notice, and base.UnLoad last.
	/// </summary>
	public override void UnLoad()
	{
		if (this.goSkillEffectObject != null)
		{
			// DestroyImmediate removes the root now, not at the end of the frame, so no effect
			// under it survives into whatever runs next.
			UnityEngine.Object.DestroyImmediate(this.goSkillEffectObject);
			this.goSkillEffectObject = null;
		}
		this._dicEffectPrefab.Clear();
		this._dicEffectSTA.Clear();
		MonoSingleton<Info_Manager>.instance.Skill.NotifyInGameFinished();
		base.UnLoad();
	}

	/// <summary>
	/// Stores the GameObject that owns the transform. A null transform throws here.
	/// </summary>
	public void AddNeedDestroyAttachPrefabObject_HitEffect(Transform trans)
	{
		this.listNeedDestroyAttachPrefabObject_HitEffect.Add(trans.gameObject);
	}

	/// <summary>
	/// Destroys every tracked hit-effect object and empties the list. Entries already destroyed
	/// elsewhere compare equal to null and are skipped.
	/// </summary>
	public void DestroyNcAttachPrefabObject_HitEffect()
	{
		if (this.listNeedDestroyAttachPrefabObject_HitEffect != null)
		{
			// Walks from the end, which keeps the indices valid if the loop is ever changed to
			// remove entries as it goes.
			for (int i = this.listNeedDestroyAttachPrefabObject_HitEffect.Count - 1; i >= 0; i--)
			{
				if (!(this.listNeedDestroyAttachPrefabObject_HitEffect[i] == null))
				{
					// Object.Destroy is deferred to the end of the frame, so the objects still
					// exist for the rest of this frame.
					UnityEngine.Object.Destroy(this.listNeedDestroyAttachPrefabObject_HitEffect[i]);
				}
			}
			// Clearing means a later call does not try to destroy the same objects again.
			this.listNeedDestroyAttachPrefabObject_HitEffect.Clear();
		}
	}

	/// <summary>
	/// Resets only the three pause timers. bBtnSkill and the hit caster keep their values, unlike
	/// Init_Value.
	/// </summary>
	public void SkillManagerStart()
	{
		this.fPauseSkillRealTime = 0f;
		this.fPauseSkillCurrentTime = 0f;
		this.fPauseSkillTime = 0f;
	}

	/// <summary>
	/// Looks the effect up by PID in the skill info tables and lets the effect record load its
	/// GameObject. An unknown PID gives null, and this overload keeps no cache of its own.
	/// </summary>
	public GameObject GetEffectPrefab(int iEffectPID, bool bLeftDirEffect = false)
	{
		GameObject result = null;
		Info_Skill.Master_SkillEffect master_SkillEffect;
		if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillEffect(iEffectPID, out master_SkillEffect))
		{
			result = master_SkillEffect.LoadEffectGameObject(bLeftDirEffect);
		}
		return result;
	}

	private Dictionary<string, GameObject> _dicEffectPrefab = new Dictionary<string, GameObject>();

	/// <summary>
	/// Loads an effect prefab by resource path and caches it under that path. When bLeftDirEffect
	/// is set, "L" is appended first, so "Effect/Hit" is looked up as "Effect/HitL" and cached
	/// separately. A null result is cached too, so a missing path is loaded once and then served as
	/// null until UnLoad.
	/// </summary>
	public GameObject GetEffectPrefab(string path, bool bLeftDirEffect = false)
	{
		GameObject result = null;
		if (!string.IsNullOrEmpty(path))
		{
			if (bLeftDirEffect)
			{
				path += "L";
			}
			if (!this._dicEffectPrefab.TryGetValue(path, out result))
			{
				result = (SR_Global.Resource_Load(path, true) as GameObject);
				this._dicEffectPrefab.Add(path, result);
			}
		}
		return result;
	}

	private Dictionary<string, SkillTable_Data> _dicEffectSTA = new Dictionary<string, SkillTable_Data>();

	/// <summary>
	/// Loads a SkillTable_Data prefab from the SkillAttribute folder. On the first fetch of a key
	/// it calls InitEffectBlock, then caches the component. A missing prefab or component is cached
	/// as null, so later calls return null without loading again.
	/// </summary>
	public SkillTable_Data GetSTA(string filename)
	{
		SkillTable_Data skillTable_Data = null;
		if (!string.IsNullOrEmpty(filename))
		{
			string key = string.Format("{0}/{1}", this._strTableMainPrefabResourcePath_, filename);
			if (!this._dicEffectSTA.TryGetValue(key, out skillTable_Data))
			{
				GameObject gameObject = SR_Global.Resource_Load(key, true) as GameObject;
				if (gameObject != null)
				{
					skillTable_Data = gameObject.GetComponent<SkillTable_Data>();
					if (skillTable_Data != null)
					{
						skillTable_Data.InitEffectBlock();
					}
				}
				this._dicEffectSTA.Add(key, skillTable_Data);
			}
		}
		return skillTable_Data;
	}

	/// <summary>
	/// Picks the Skill_Base subclass from the skill's range type and adds it to goSkill. RANGE and
	/// RANGE_2 share Skill_Long_2. NONTARGET_LASER and unlisted types add nothing and return null;
	/// unlisted types also log a warning.
	/// </summary>
	public Skill_Base AddSkillComponentType(GameObject goSkill, Info_Skill.Master_Skill skillData)
	{
		Skill_Base result = null;
		switch (skillData.eRangeType)
		{
		case Info_Skill.eSKILL_RANGE_TYPE.AREA:
			result = goSkill.AddComponent<Skill_Area_Main>();
			break;
		case Info_Skill.eSKILL_RANGE_TYPE.RANGE:
		case Info_Skill.eSKILL_RANGE_TYPE.RANGE_2:
			result = goSkill.AddComponent<Skill_Long_2>();
			break;
		case Info_Skill.eSKILL_RANGE_TYPE.HOMING_RANGE:
			result = goSkill.AddComponent<Skill_Long_Homing>();
			break;
		case Info_Skill.eSKILL_RANGE_TYPE.CHAIN:
		{
			// Chain skills read their style from the chain table by iChainTable_Index, and
			// Skill_Chain chooses and adds the matching component.
			int iChain_Style = MonoSingleton<Info_Manager>.instance.Skill.GetSkillChain(skillData.iChainTable_Index).iChain_Style;
			result = Skill_Chain.AddComponentType(goSkill, iChain_Style);
			break;
		}
		case Info_Skill.eSKILL_RANGE_TYPE.NONTARGET:
			result = goSkill.AddComponent<Skill_Long_NonTarget>();
			break;
		case Info_Skill.eSKILL_RANGE_TYPE.RANGE_METAL_CHAIN:
			result = goSkill.AddComponent<Skill_Long_MetalChain>();
			break;
		case Info_Skill.eSKILL_RANGE_TYPE.NONTARGET_LASER:
			break;
		case Info_Skill.eSKILL_RANGE_TYPE.RANGE_NON_HOMING:
			result = goSkill.AddComponent<Skill_Long_NonHoming>();
			break;
		case Info_Skill.eSKILL_RANGE_TYPE.RANGE_TARGET_ALL:
			result = goSkill.AddComponent<Skill_Long_TargetAll>();
			break;
		case Info_Skill.eSKILL_RANGE_TYPE.RANGE_BEZIER:
			result = goSkill.AddComponent<Skill_Long_Bezier>();
			break;
		case Info_Skill.eSKILL_RANGE_TYPE.AREA_TARGET_ALL:
		{
			// This type needs SetTargetAll called on the new component before it is returned,
			// unlike the other cases, which return the bare component.
			Skill_Area_TargetAll skill_Area_TargetAll = goSkill.AddComponent<Skill_Area_TargetAll>();
			skill_Area_TargetAll.SetTargetAll();
			result = skill_Area_TargetAll;
			break;
		}
		case Info_Skill.eSKILL_RANGE_TYPE.RANGE_BEZIER_TARGET_ALL:
			result = goSkill.AddComponent<Skill_Long_BezierTargetAll>();
			break;
		default:
			Debug.LogWarning("not skill setting.. SkillManager.AddSkillComponentType()");
			break;
		}
		return result;
	}

	/// <summary>
	/// Returns null with a warning when goSkill is null. The parent is set before the component is
	/// added, so the component is created under its final parent.
	/// </summary>
	private Skill_Base Create_Skill(GameObject goSkill, Char castChar, Info_Skill.Master_Skill skillData, GameObject goSkillParent)
	{
		if (goSkill == null)
		{
			Debug.LogWarning("error.");
			return null;
		}
		if (goSkillParent != null)
		{
			goSkill.transform.parent = goSkillParent.transform;
		}
		Skill_Base skill_Base = this.AddSkillComponentType(goSkill, skillData);
		return skill_Base;
	}

	public Skill_Base Add_Skill_Object(GameObject skillObject, int skillLevel, int skillSlot, Info_Skill.Master_Skill skillData, GameObject skillParent)
	{
		// The new object is named with the localized skill name, looked up through the string
		// table by strName.
		GameObject goSkill = new GameObject(MonoSingleton<Info_Manager>.instance.String.GetString(skillData.strName));
		Skill_Base skill_Base = this.Create_Skill(goSkill, null, skillData, skillParent);
		// The caster is found from the given object through CharManager, and InitSkill gets both
		// the object and that Char.
		Char componentChar = CharManager.GetComponentChar(skillObject);
		skill_Base.InitSkill(skillObject, componentChar, skillLevel, skillSlot, skillData.iPID, null, 0);
		return skill_Base;
	}

	public Skill_Base Add_Skill(Char castChar, int iSkillLevel, int iSkillSlot, Info_Skill.Master_Skill skillData, GameObject goSkillParent)
	{
		GameObject goSkill = new GameObject(MonoSingleton<Info_Manager>.instance.String.GetString(skillData.strName));
		Skill_Base skill_Base = this.Create_Skill(goSkill, castChar, skillData, goSkillParent);
		// The skill is initialized against the caster's cached GameObject, with the given level,
		// slot and the skill data's PID.
		skill_Base.InitSkill(castChar.cachingGO, castChar, iSkillLevel, iSkillSlot, skillData.iPID, null, 0);
		return skill_Base;
	}

	/// <summary>
	/// Builds a custom skill that stays disabled until CreateSkillCustom or CreateSkillStraight
	/// enables it and calls its CreateSkill. A null result from Create_Skill is passed back without
	/// initialization.
	/// </summary>
	public Skill_Base Add_CustomSkill(GameObject goSkill, Char castChar, Info_Skill.Master_Skill skillData, GameObject goSkillParent, Weapon straightWeapon = null)
	{
		Skill_Base skill_Base = this.Create_Skill(goSkill, castChar, skillData, goSkillParent);
		if (skill_Base != null)
		{
			skill_Base.enabled = false;
			skill_Base.InitSkill_Custom(castChar.cachingGO, skillData.iPID, straightWeapon);
		}
		return skill_Base;
	}

	/// <summary>
	/// Returns true when ObjectSkillManager takes over the cast, and the callers then skip normal
	/// skill creation. The object skill table index in the skill data is tried first; after that,
	/// an ObjectTableData component on goObjectSkillTableData.
	/// </summary>
	private bool StartUseObjectSkillProperty(Char CastChar, Info_Skill.Master_Skill skillInfo)
	{
		if (this.UseObjectSkillProperty(CastChar, skillInfo.iPID))
		{
			return true;
		}
		if (skillInfo.goObjectSkillTableData != null)
		{
			ObjectTableData component = skillInfo.goObjectSkillTableData.GetComponent<ObjectTableData>();
			if (component != null)
			{
				MonoSingleton<ObjectSkillManager>.instance.UseSkill_EffectEditor(CastChar, component);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The skill data is fetched again by index. Only a positive object skill table index sends the
	/// cast to ObjectSkillManager.
	/// </summary>
	private bool UseObjectSkillProperty(Char CastChar, int skill_index)
	{
		int iObjectSkillTable_Index = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skill_index, false).iObjectSkillTable_Index;
		if (iObjectSkillTable_Index > 0)
		{
			MonoSingleton<ObjectSkillManager>.instance.UseSkill(CastChar, iObjectSkillTable_Index, skill_index);
			return true;
		}
		return false;
	}

	public void UseObjectSkillProperty_OnlyEffectEditor(Char CastChar, ObjectTableData objectData)
	{
		MonoSingleton<ObjectSkillManager>.instance.UseSkill_OnlyEffectEditor(CastChar, objectData);
	}

	/// <summary>
	/// The multi-chain index is set on the slot before CreateSkill so the skill reads it when it
	/// fires.
	/// </summary>
	public void CreateSkillMultiChain(Char ch, int slotindex, int skillindex, bool bPassed = false, int eventInt = 0)
	{
		ch.SkillBaseData[slotindex].SetMultiChainIndex(eventInt);
		this.CreateSkill(ch, slotindex, skillindex, bPassed);
	}

	public void CreateSkillAttachPoint(Char ch, int slotindex, int skillindex, Vector3? posAttack = null)
	{
		// The attach point is only set when a position is given and the slot holds a skill.
		// CreateSkill still runs either way.
		if (posAttack != null && ch.SkillBaseData[slotindex] != null)
		{
			ch.SkillBaseData[slotindex].SetAttachPoint(posAttack.Value);
		}
		this.CreateSkill(ch, slotindex, skillindex, false);
	}

	public void CreateSkill_Object(GameObject go, int slotindex, bool bPassed = false)
	{
		this.CreateSkill_Object(go.GetComponent<Char_Object>(), slotindex, bPassed);
	}

	/// <summary>
	/// Moves the object to its creator's position, then fires the skill in the given slot. In arena
	/// mode only player-loaded objects fire. An account skill is redirected to the first slot whose
	/// PID matches the spell deck entry; other skills fire from the requested slot if its
	/// GameObject is active.
	/// </summary>
	public void CreateSkill_Object(Char_Object charInfo, int slotindex, bool bPassed = false)
	{
		if (charInfo != null)
		{
			charInfo.transform.position = charInfo.CreatorChar.cachingTR.position;
			Skill_Base skill_Base = charInfo.SkillBaseData[slotindex];
			// The second argument of Check_GameMode is passed as true here; the result decides
			// between the arena branch and the plain branch below.
			if (MonoSingleton<Info_Manager>.instance.Map.Check_GameMode(Info_Map.EGAME_MODE_TYPE.ARENA, true))
			{
				if (charInfo.GetChar().LoadType == Info_Char.E_LOAD_TYPE.PLAYER)
				{
					int pid = skill_Base.Base_Info.iPID;
					Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(pid, false);
					if (skillData.eUseType == Info_Skill.eSKILL_USE_TYPE.ACCOUNT_SKILL)
					{
						SummonInfo.sDeckInfo spellDeckInfo = charInfo.GetChar().GetSpellDeckInfo();
						// Scans all slots and fires only the first whose PID equals the deck's
						// PID. The requested slot itself is used only to read the skill data.
						for (int i = 0; i < charInfo.SkillBaseData.Length; i++)
						{
							Skill_Base skill_Base2 = charInfo.SkillBaseData[i];
							if (skill_Base2 != null && spellDeckInfo.iPID == skill_Base2.Base_Info.iPID)
							{
								skill_Base2.CreateSkill(null);
								break;
							}
						}
					}
					else if (skill_Base.gameObject.activeInHierarchy)
					{
						skill_Base.CreateSkill(null);
					}
				}
			}
			else if (skill_Base.gameObject.activeInHierarchy)
			{
				skill_Base.CreateSkill(null);
			}
		}
	}

	/// <summary>
	/// Effect editor path: the object-skill run goes straight to the skill table data, with none of
	/// the arena or slot checks above.
	/// </summary>
	public void CreateSkill_Object_OnlyEffectEditor(GameObject go, SkillTable_Data skillTableData)
	{
		Char_Object component = go.GetComponent<Char_Object>();
		if (component != null)
		{
			skillTableData.EE_Start_ObjectSkill_OnlyEffectEditor(component);
		}
	}

	public void CreateSkill(GameObject go, int slotindex, int skillindex, bool bPassed = false)
	{
		Char component = go.GetComponent<Char>();
		if (component != null)
		{
			this.CreateSkill(component, slotindex, skillindex, bPassed);
		}
	}

	/// <summary>
	/// Fires an already-built Skill_Base for a character. It shows a tooltip when the last digit of
	/// the skill number is 1, 2, 3, 4 or 6; for example 10023 shows one and 10025 does not. If
	/// ObjectSkillManager handles the cast, only effects and cooldown run. Otherwise the skill
	/// action starts, and the skill fires if the character is not already using a skill.
	/// </summary>
	public void CreateSkill(Char charInfo, Skill_Base skillBase)
	{
		int nSkillNum = skillBase.nSkillNum;
		Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(nSkillNum, false);
		string text = nSkillNum.ToString();
		char c = text[text.Length - 1];
		switch (c)
		{
		case '1':
		case '2':
		case '3':
		case '4':
		case '6':
			if (charInfo.IsAlive())
			{
				charInfo.ShowSkillTooltip(nSkillNum);
			}
			break;
		}
		if (this.StartUseObjectSkillProperty(charInfo, skillData))
		{
			skillBase.EffectSetting();
			// Cooldown is skipped while the character is already using a skill, so a cast handled
			// during another skill does not start a new cooldown.
			if (!charInfo.bUsingSkill)
			{
				skillBase.StartCoolTime();
			}
			return;
		}
		if (skillData.goSkillActionTableData != null)
		{
			charInfo.StartSkillAction(skillData.goSkillActionTableData, skillData);
		}
		if (!charInfo.bUsingSkill)
		{
			// The script is enabled and its disable time copied from the data before CreateSkill,
			// and CreateSkill only runs when the skill's GameObject is active in the hierarchy.
			skillBase.enabled = true;
			skillBase.fDisableSkillBaseScriptTime = skillData.fDisableSkillBaseScriptTime;
			if (skillBase.gameObject.activeInHierarchy)
			{
				skillBase.CreateSkill(null);
			}
		}
	}

	/// <summary>
	/// Slot-based cast. Steps: skill data; a UI state check for real (not passed) casts of slots
	/// above 0 in the GAME scene; stop state and empty slot bail-outs; gauge gain; tooltip; then
	/// either the object-skill route with effects and cooldown, or the skill action plus enabling
	/// and firing the slot's Skill_Base.
	/// </summary>
	public void CreateSkill(Char charInfo, int slotindex, int skillindex, bool bPassed = false)
	{
		Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillindex, false);
		if (!bPassed && SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME) && slotindex > 0)
		{
			MonoSingleton<UI_InGameUI_Manager>.instance.CheckCharState(charInfo.Info.UID);
		}
		// Stop state and empty slot are checked before the gauge is added, so a blocked cast adds
		// no gauge, while a cast the object-skill route handles still does.
		if (charInfo.Check_Stop_State(false))
		{
			return;
		}
		if (charInfo.SkillBaseData[slotindex] == null)
		{
			return;
		}
		charInfo.AddSkillUseNeedGauge(skillData.iSkillAddGauge);
		// The tooltip rule keys on the last decimal digit of the skill index, the same rule as the
		// Skill_Base overload above.
		string text = skillindex.ToString();
		char c = text[text.Length - 1];
		switch (c)
		{
		case '1':
		case '2':
		case '3':
		case '4':
		case '6':
			if (charInfo.IsAlive())
			{
				charInfo.ShowSkillTooltip(skillindex);
			}
			break;
		}
		if (this.StartUseObjectSkillProperty(charInfo, skillData))
		{
			Skill_Base skill_Base = charInfo.SkillBaseData[slotindex];
			skill_Base.EffectSetting();
			if (!charInfo.bUsingSkill)
			{
				charInfo.SkillBaseData[slotindex].StartCoolTime();
			}
			return;
		}
		if (skillData.goSkillActionTableData != null)
		{
			charInfo.StartSkillAction(skillData.goSkillActionTableData, skillData);
		}
		if (!charInfo.bUsingSkill)
		{
			Skill_Base skill_Base2 = charInfo.SkillBaseData[slotindex];
			skill_Base2.enabled = true;
			skill_Base2.fDisableSkillBaseScriptTime = skillData.fDisableSkillBaseScriptTime;
			if (skill_Base2.gameObject.activeInHierarchy)
			{
				skill_Base2.CreateSkill(null);
			}
		}
	}

	/// <summary>
	/// Returns null for a null GameObject. Otherwise it forwards the Char component, which may be
	/// null and then makes the other overload return null too.
	/// </summary>
	public Skill_Base CreateSkillCustom(GameObject go, int skillIndex, Weapon weapon, Char TargetChar = null, Transform noticeTrans = null, int ifHit_DamageValue_ = 0, Char DamageCalculateFromCastChar_ = null, Char reActionFromAttacker = null, int reActionFromAttackerSkillPID_ = 0)
	{
		if (go == null)
		{
			return null;
		}
		return this.CreateSkillCustom(go.GetComponent<Char>(), skillIndex, weapon, TargetChar, noticeTrans, ifHit_DamageValue_, DamageCalculateFromCastChar_, reActionFromAttacker, reActionFromAttackerSkillPID_, null);
	}

	/// <summary>
	/// Finds a Skill_Base in three steps: the character's own custom skill, then a spawned skill
	/// under the attacker (reaction) or under the character itself, then one under the creator
	/// (summoner). The first found is enabled and given its disable time. Per-cast data is copied
	/// and the skill fires only if the character is not already using a skill.
	/// </summary>
	public Skill_Base CreateSkillCustom(Char charInfo, int skillIndex, Weapon weapon = null, Char TargetChar = null, Transform noticeTrans = null, int ifHit_DamageValue_ = 0, Char DamageCalculateFromCastChar_ = null, Char reActionFromAttacker = null, int reActionFromAttackerSkillPID_ = 0, Char Change_CastChar = null)
	{
		// Inactive or missing casters return null before any lookup, so nothing fires from a
		// disabled character.
		if (charInfo == null || !charInfo.cachingGO.activeSelf)
		{
			return null;
		}
		if (charInfo.Check_Stop_State(false))
		{
			return null;
		}
		Skill_Base skill_Base = charInfo.GetSkillCustomSkillBase(skillIndex);
		if (skill_Base == null)
		{
			if (reActionFromAttacker != null)
			{
				try
				{
					// For reactions the skill is searched under the attacker, then the caster and
					// reaction source are pointed at this character. A null result makes the
					// assignment throw, the empty catch absorbs it, and skill_Base stays null so
					// the summoner step runs.
					skill_Base = MonoSingleton<SpawnObjectManager>.instance.Find_Skill_Other(reActionFromAttacker.cachingGO, skillIndex, reActionFromAttacker.tag);
					skill_Base.CastChar = charInfo;
					skill_Base.ReactionSrcChar = reActionFromAttacker;
					skill_Base.SetData_SkillObjectMyChar(charInfo);
				}
				catch
				{
				}
			}
			else
			{
				skill_Base = MonoSingleton<SpawnObjectManager>.instance.Find_Skill_Other(charInfo.cachingGO, skillIndex, charInfo.tag);
				if (skill_Base != null && Change_CastChar != null)
				{
					// The original caster is kept in Temp_CastChar before Change_CastChar replaces
					// it, so the skill can still reach the owner it was spawned for.
					skill_Base.Temp_CastChar = skill_Base.CastChar;
					skill_Base.CastChar = Change_CastChar;
					skill_Base.SetData_SkillObjectMyChar(Change_CastChar);
				}
			}
		}
		if (skill_Base == null)
		{
			Char @char = null;
			if (reActionFromAttacker != null)
			{
				try
				{
					// Same pattern for the creator: a missing creator or skill throws inside the
					// try, the empty catch absorbs it, and the null check below returns null.
					@char = reActionFromAttacker.charCreator;
					skill_Base = MonoSingleton<SpawnObjectManager>.instance.Find_Skill_Other_Summon(@char.cachingGO, skillIndex, @char.tag);
					skill_Base.CastChar = charInfo;
					skill_Base.ReactionSrcChar = reActionFromAttacker;
					skill_Base.SetData_SkillObjectMyChar(charInfo);
				}
				catch
				{
				}
			}
			else
			{
				@char = charInfo.charCreator;
				if (@char != null)
				{
					skill_Base = MonoSingleton<SpawnObjectManager>.instance.Find_Skill_Other_Summon(@char.cachingGO, skillIndex, @char.tag);
				}
			}
		}
		if (skill_Base == null)
		{
			return null;
		}
		skill_Base.enabled = true;
		// The enable flag and disable time are set even when the character is already using a
		// skill, but the per-cast fields and CreateSkill below are not.
		skill_Base.fDisableSkillBaseScriptTime = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillIndex, false).fDisableSkillBaseScriptTime;
		if (skill_Base != null && !charInfo.bUsingSkill)
		{
			skill_Base.goHitSkill_CreateSkillChar = this.goHitSkill_CreateSkillCastChar;
			skill_Base.TargetCharOnce = TargetChar;
			skill_Base.iIFHit_DamageValue = ifHit_DamageValue_;
			skill_Base._DamageCalculateFromCastChar_ = DamageCalculateFromCastChar_;
			skill_Base._ReActionFromAttacker_ = reActionFromAttacker;
			skill_Base._iReActionFromAttackerSkillPID_ = reActionFromAttackerSkillPID_;
			// noticeTrans is only overwritten when given, so a previous notice transform stays on
			// the skill otherwise.
			if (noticeTrans != null)
			{
				skill_Base._noticeTrans_ = noticeTrans;
			}
			skill_Base.CreateSkill(weapon);
		}
		return skill_Base;
	}

	/// <summary>
	/// Fires a skill from a weapon for its owner. A Char owner may play the skill motion, may hand
	/// the cast to ObjectSkillManager (returning null), and searches own, spawned-charge or spawned
	/// and then summoner skills. A Char_Object_Account owner only uses its own custom skill. The
	/// found skill gets the damage source and the tossed target array, then fires with the weapon.
	/// </summary>
	public Skill_Base CreateSkillStraight(Weapon weapon, int skill_ID, Char DamageCalcuateFromCastChar_, Char[] Targets)
	{
		if (weapon == null)
		{
			Debug.Log("weapon is null");
			return null;
		}
		Char char2 = weapon._MyChar_ as Char;
		Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skill_ID, false);
		Skill_Base skill_Base = null;
		if (char2 != null)
		{
			if (skillData.bStraightSkillMotionApply)
			{
				char2.Ani_Play(skillData.eMotionName, true);
			}
			if (this.StartUseObjectSkillProperty(char2, skillData))
			{
				return null;
			}
			skill_Base = char2.GetSkillCustomSkillBase(skill_ID);
			if (skill_Base == null)
			{
				if (skillData.fStraightSkillCharge_1LevelPerSecond > 0f && weapon != null)
				{
					// The charge level is the held charge time divided by seconds per level,
					// truncated. Example: 2.5 s of charge at 1.0 s per level gives level 2.
					int chargeTimeLevel = (int)(weapon._fSkillChargeTime_ / skillData.fStraightSkillCharge_1LevelPerSecond);
					skill_Base = MonoSingleton<SpawnObjectManager>.instance.Find_Skill_OtherCharge(char2.cachingGO, skill_ID, char2.tag, chargeTimeLevel);
				}
				else
				{
					skill_Base = MonoSingleton<SpawnObjectManager>.instance.Find_Skill_Other(char2.cachingGO, skill_ID, char2.tag);
				}
				if (skill_Base == null)
				{
					Char charCreator = char2.charCreator;
					if (charCreator != null)
					{
						skill_Base = MonoSingleton<SpawnObjectManager>.instance.Find_Skill_Other_Summon(charCreator.cachingGO, skill_ID, charCreator.tag);
					}
				}
			}
		}
		else
		{
			Char_Object_Account char_Object_Account = weapon._MyChar_ as Char_Object_Account;
			if (char_Object_Account != null)
			{
				skill_Base = char_Object_Account.GetSkillCustomSkillBase(skill_ID);
			}
		}
		if (skill_Base == null)
		{
			Debug.Log("skillBase is null");
			return null;
		}
		skill_Base.enabled = true;
		skill_Base.fDisableSkillBaseScriptTime = skillData.fDisableSkillBaseScriptTime;
		skill_Base._DamageCalculateFromCastChar_ = DamageCalcuateFromCastChar_;
		skill_Base.TargetTossChars = Targets;
		skill_Base.CreateSkill(weapon);
		return skill_Base;
	}

	/// <summary>
	/// Registers a passive skill on its targets. Skills with a guardian range are skipped. Targets
	/// come from TargetSetting, are filtered in place by the multi-target table or by
	/// TargetCharType, and only the six listed base types add the passive to each remaining target.
	/// </summary>
	public void SetPassive(Char caster, int iSkillIndex, int iSkillLevel, bool bplayer)
	{
		Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iSkillIndex, false);
		if (skillData.fGuardianSkill_Range > 0f)
		{
			return;
		}
		// A new Master_Skill is passed instead of skillData, so range and count fields the
		// handlers read come from that new object, not from this skill's data.
		Char[] array = this.TargetSetting(caster, (int)skillData.eTagetType, new Info_Skill.Master_Skill(), null, null, null);
		if (array == null)
		{
			return;
		}
		// A nonzero iTargetInfoTable_Index selects the table-based filter; zero uses the skill's
		// own TargetCharType check.
		if (skillData.iTargetInfoTable_Index != 0)
		{
			this.TargetSetting_CompareMulti(skillData, array);
		}
		else
		{
			this.TargetSetting_CompareOne(skillData, array);
		}
		int num = array.Length;
		for (int i = 0; i < num; i++)
		{
			if (!(array[i] == null))
			{
				bool flag = false;
				Char @char = array[i];
				if (skillData.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_BUFF)
				{
					flag = true;
				}
				else if (skillData.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_DECREASE_DAMAGE)
				{
					flag = true;
				}
				else if (skillData.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_ADD_DAMAGE)
				{
					flag = true;
				}
				else if (skillData.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_PHYSIC_IMMUNITY)
				{
					flag = true;
				}
				else if (skillData.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_MAGIC_IMMUNITY)
				{
					flag = true;
				}
				else if (skillData.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION)
				{
					flag = true;
				}
				if (flag)
				{
					@char.Add_List_PassiveSkill(iSkillIndex, iSkillLevel);
				}
			}
		}
	}

	/// <summary>
	/// True when the opposing side of the caster's tag has no live characters, or when CharManager
	/// returns no list. The true flag is the one the enemy target handlers use.
	/// </summary>
	public bool bIsEmptyTargetCharacter(Char CastChar_)
	{
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(CastChar_.tag, true);
		return liveCharList == null || liveCharList.Count <= 0;
	}

	/// <summary>
	/// Gatekeeper for a manual skill use. Unknown skill IDs, the -1 slot marker, battle cry
	/// animation, skill damage, casting, stop state, a trigger table link, death and no-control
	/// state all refuse. Only ENEMY, ENEMY_ALL and OTHER_SUMMONER skills then check a target; other
	/// types pass.
	/// </summary>
	public bool Check_ActiveSkill(Char charInfo, int iSlot, int iSkillIndex, bool bShowToolTip, bool bMoveAble = false)
	{
		if (iSkillIndex == -1)
		{
			return false;
		}
		if (!MonoSingleton<Info_Manager>.instance.Skill.ContainsSkillData(iSkillIndex))
		{
			return false;
		}
		if (charInfo.IsBattleCryAnimation())
		{
			return false;
		}
		if (charInfo.bIsSkillDamageState())
		{
			return false;
		}
		if (charInfo.bIsCastingState())
		{
			return false;
		}
		if (charInfo.Check_Stop_State(false))
		{
			return false;
		}
		int iTriggerTable_Index = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iSkillIndex, false).iTriggerTable_Index;
		// A skill linked to a trigger table is refused here, so it cannot be started through this
		// manual check.
		if (iTriggerTable_Index > 0)
		{
			return false;
		}
		if (charInfo.IsDead())
		{
			return false;
		}
		if (charInfo.IsDontControlState())
		{
			return false;
		}
		Skill_Base skill_Base = charInfo.SkillBaseData[iSlot];
		if (skill_Base.Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.ENEMY || skill_Base.Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.ENEMY_ALL || skill_Base.Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.OTHER_SUMMONER)
		{
			// With no current target, Find_EnemyTarget decides; with one, the range check result
			// is returned as is. The ushort range bounds are cast to int for CharManager's range
			// checks.
			if (charInfo.Target == null)
			{
				bool flag = skill_Base.Find_EnemyTarget(bShowToolTip, bMoveAble);
				if (!flag)
				{
					return false;
				}
			}
			else
			{
				bool flag2 = false;
				if (!bMoveAble)
				{
					flag2 = charInfo.Check_AttackRange_NotMove((int)skill_Base.Base_Info.nRangeMin, (int)skill_Base.Base_Info.nRangeMax);
				}
				else
				{
					flag2 = charInfo.Check_AttackRange_Move((int)skill_Base.Base_Info.nRangeMin, (int)skill_Base.Base_Info.nRangeMax);
				}
				return flag2;
			}
		}
		return true;
	}

	/// <summary>
	/// Resolves targets for a cast. The team tag comes from the caster's Char, and with no skill
	/// data the range is 0 to 65535. The handler for the target type fills the array. Handlers that
	/// do not assign it leave the result null, and a null caster or Char returns null before
	/// dispatch.
	/// </summary>
	public Char[] TargetSetting(Char_Skill_Object castChar, int targetType, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base = null, Char HitTarget = null)
	{
		Char[] result = null;
		if (castChar == null || castChar.GetChar() == null)
		{
			return null;
		}
		string tag = castChar.GetChar().tag;
		ushort rangeMin = (skillBase != null) ? skillBase.nRangeMin : (ushort)0;
		ushort rangeMax = (skillBase != null) ? skillBase.nRangeMax : ushort.MaxValue;
		this.dicTargetType[(Info_Skill.eTARGET_TYPE)targetType](ref result, tag, castChar.cachingGO, castChar, (float)rangeMin, (float)rangeMax, skillBase, HitSkillCreateSkillChar, skill_base, HitTarget);
		return result;
	}

	/// <summary>
	/// Filters in place: entries whose master data fails the skill's TargetCharType condition
	/// become null, and the array length is kept. Callers must skip nulls afterwards.
	/// </summary>
	public void TargetSetting_CompareOne(Info_Skill.Master_Skill Base_Info, Char[] TargetChar)
	{
		if (TargetChar == null)
		{
			Debug.LogError("TargetSetting Error!!");
			return;
		}
		for (int i = 0; i < TargetChar.Length; i++)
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
	/// Same in-place filtering, but with the condition from the target info table row named by
	/// iTargetInfoTable_Index.
	/// </summary>
	public void TargetSetting_CompareMulti(Info_Skill.Master_Skill Base_Info, Char[] TargetChar)
	{
		if (TargetChar == null)
		{
			Debug.LogError("TargetSetting Error!!");
			return;
		}
		Info_Skill.Master_SkillTarget skillTarget = MonoSingleton<Info_Manager>.instance.Skill.GetSkillTarget(Base_Info.iTargetInfoTable_Index);
		for (int i = 0; i < TargetChar.Length; i++)
		{
			if (!(TargetChar[i] == null))
			{
				if (!skillTarget.CheckCondition(TargetChar[i].Info.masterRef))
				{
					TargetChar[i] = null;
				}
			}
		}
	}

	/// <summary>
	/// Unity's == also treats a destroyed root as null, so the root is rebuilt after UnLoad
	/// destroys it.
	/// </summary>
	private void CheckSkillEffectRoot()
	{
		if (this.goSkillEffectObject == null)
		{
			this.goSkillEffectObject = new GameObject("SkillEffect_Object");
			UnityEngine.Object.DontDestroyOnLoad(this.goSkillEffectObject);
		}
	}

	/// <summary>
	/// Ensures the root exists, then reparents the effect under it. A null effect is ignored.
	/// </summary>
	public void SetParent(GameObject goValue)
	{
		this.CheckSkillEffectRoot();
		if (goValue != null && this.goSkillEffectObject != null)
		{
			goValue.transform.parent = this.goSkillEffectObject.transform;
		}
	}

	/// <summary>
	/// Counts the pause timer down only in the GAME scene and clamps it to 0. Unity's
	/// Time.deltaTime reads as the fixed step inside FixedUpdate. Example: 0.05 s left with a 0.02
	/// s step goes 0.03, 0.01, then -0.01, which is clamped to 0.
	/// </summary>
	private void FixedUpdate()
	{
		if (!SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME))
		{
			return;
		}
		if (this.fPauseSkillCurrentTime > 0f)
		{
			this.fPauseSkillCurrentTime -= Time.deltaTime;
			if (this.fPauseSkillCurrentTime <= 0f)
			{
				this.fPauseSkillCurrentTime = 0f;
			}
		}
	}

	/// <summary>
	/// Turning an effect on resets its NcAttachPrefab parts. During a battle cry animation or a
	/// button skill it also raises the sort order and, if bAddList is set, tracks the effect.
	/// Turning it off sets sort order 0 and, if bAddList is set, stops tracking it; removing an
	/// untracked object does nothing.
	/// </summary>
	public void Set_EffectActive(GameObject goValue, bool bValue, bool bAddList = true, DelegateEffectScalerAttachPrefab deleNcAttachPrefab = null)
	{
		if (goValue == null)
		{
			return;
		}
		goValue.SetActive(bValue);
		if (bValue)
		{
			this.SetActiveAllComponents(goValue.transform, deleNcAttachPrefab);
			if (MonoSingleton<StageManager>.instance.IsBattleCryAnimationing || this.bBtnSkill)
			{
				int num = 6;
				MonoSingleton<CharManager>.instance.Change_SkillEffect_SortOrder(goValue, num);
				if (bAddList)
				{
					this.lstBattleCryEffect.Add(goValue);
				}
			}
		}
		else
		{
			int num2 = 0;
			MonoSingleton<CharManager>.instance.Change_SkillEffect_SortOrder(goValue, num2);
			if (bAddList)
			{
				this.lstBattleCryEffect.Remove(goValue);
			}
		}
	}

	/// <summary>
	/// Recurses into children, and ActiveNcAttachPrefab again searches the whole subtree at each
	/// level, so deep prefabs get reset more than once while the delegate stays subscribed only
	/// once.
	/// </summary>
	private void SetActiveAllComponents(Transform trans, DelegateEffectScalerAttachPrefab deleAttach)
	{
		for (int i = 0; i < trans.childCount; i++)
		{
			this.SetActiveAllComponents(trans.GetChild(i), deleAttach);
		}
		this.ActiveNcAttachPrefab(trans.gameObject, deleAttach);
	}

	/// <summary>
	/// Each NcAttachPrefab found under the object is made active, enabled and reset. The optional
	/// callback is subscribed on each.
	/// </summary>
	private void ActiveNcAttachPrefab(GameObject go, DelegateEffectScalerAttachPrefab deleAttach)
	{
		NcAttachPrefab[] componentsInChildren = go.GetComponentsInChildren<NcAttachPrefab>();
		if (componentsInChildren != null)
		{
			int num = componentsInChildren.Length;
			for (int i = 0; i < num; i++)
			{
				NcAttachPrefab ncAttachPrefab = componentsInChildren[i];
				if (!ncAttachPrefab.gameObject.activeSelf)
				{
					ncAttachPrefab.gameObject.SetActive(true);
				}
				ncAttachPrefab.enabled = true;
				ncAttachPrefab.ResetPrefab();
				if (deleAttach != null)
				{
					// The delegate is removed before it is added, so re-activating the same object
					// keeps a single subscription.
					ncAttachPrefab.deleEffectScalerNCAttachPrefab_Other -= deleAttach;
					ncAttachPrefab.deleEffectScalerNCAttachPrefab_Other += deleAttach;
				}
			}
		}
	}

	/// <summary>
	/// Sets sort order 0 on every tracked effect but keeps the list, so a later
	/// Set_EffectActive(false) call can still remove them. Destroyed entries are skipped.
	/// </summary>
	public void Reset_EffectLayer()
	{
		int count = this.lstBattleCryEffect.Count;
		for (int i = 0; i < count; i++)
		{
			if (!(this.lstBattleCryEffect[i] == null))
			{
				MonoSingleton<CharManager>.instance.Change_SkillEffect_SortOrder(this.lstBattleCryEffect[i], 0);
			}
		}
	}

	/// <summary>
	/// Counts non-null entries; for example [A, null, B] gives 2. A null array throws.
	/// </summary>
	public int GetValidTargetCount(Char[] targetChars)
	{
		int num = 0;
		for (int i = 0; i < targetChars.Length; i++)
		{
			if (!(targetChars[i] == null))
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Reports whether a target array holds nobody. In both modes the result is the same: true for
	/// a null array, an empty array or one whose entries are all null, and false when at least one
	/// entry is set, so [null, A] gives false.
	/// </summary>
	public static bool Check_TargetNull(Char[] goTarget, bool bAndOP = false)
	{
		bool flag = false;
		if (goTarget == null || goTarget.Length <= 0)
		{
			if (!bAndOP)
			{
				return true;
			}
			flag = true;
		}
		if (goTarget != null && goTarget.Length > 0)
		{
			int num = 0;
			for (int i = 0; i < goTarget.Length; i++)
			{
				if (goTarget[i] == null)
				{
					num++;
				}
			}
			if (num == goTarget.Length)
			{
				flag = true;
				if (bAndOP)
				{
					flag = true;
				}
				else
				{
					return true;
				}
			}
		}
		if (bAndOP)
		{
			return flag;
		}
		return false;
	}

	/// <summary>
	/// Drops the lists and dictionaries before the base class runs its own teardown; the three
	/// dictionaries that are cleared first lose their entries as well as their references.
	/// </summary>
	protected override void OnDestroy()
	{
		this.ApplyPlayer = null;
		this.ApplyEnemy = null;
		this.dicPassiveSkillArea = null;
		this.lstBattleCryEffect = null;
		this.dicAttackDamageAccount_Calculate = null;
		this.listNeedDestroyAttachPrefabObject_HitEffect = null;
		this.dicTargetType.Clear();
		this.dicTargetType = null;
		this._dicEffectPrefab.Clear();
		this._dicEffectPrefab = null;
		this._dicEffectSTA.Clear();
		this._dicEffectSTA = null;
		base.OnDestroy();
	}

	/// <summary>
	/// Folds the account skill's value list left to right. The first token is parsed as a number
	/// or, failing that, mapped to a stat; each next token is combined with the running total by
	/// the next operator. Example with tokens PhysicAtt, 1.5, Strengthen, operators MULTI then ADD,
	/// physical attack 100 and strengthen 10: 100 * 1.5 = 150, then 150 + 10 = 160. An unknown ID
	/// or a one-token list gives 0, and the float is truncated to int.
	/// </summary>
	public int GetAttackDamage_Account(int AccountSkillID, int strengthenValue, float fPhygicAtt, float fMagicAtt)
	{
		Info_Skill.cSkill_Account cSkill_Account;
		if (!MonoSingleton<Info_Manager>.instance.Skill.TryGetSkill_Account(AccountSkillID, out cSkill_Account))
		{
			return 0;
		}
		float num = 0f;
		for (int i = 0; i < cSkill_Account.listStrValue.Count - 1; i++)
		{
			float num2 = num;
			float num3 = 0f;
			// Only the first step reads its left operand from the list; later steps keep the
			// running total as the left side.
			if (i == 0 && !float.TryParse(cSkill_Account.listStrValue[i], out num2))
			{
				num2 = this.GetAttackDamage_Account_ValueType(cSkill_Account.listStrValue[i], strengthenValue, fPhygicAtt, fMagicAtt);
			}
			if (!float.TryParse(cSkill_Account.listStrValue[i + 1], out num3))
			{
				num3 = this.GetAttackDamage_Account_ValueType(cSkill_Account.listStrValue[i + 1], strengthenValue, fPhygicAtt, fMagicAtt);
			}
			// The operator value cast to int must be a key from 0 to 3, or the dictionary indexer
			// throws.
			num = this.dicAttackDamageAccount_Calculate[(int)cSkill_Account.listbyCalculate[i]](num2, num3);
		}
		return (int)num;
	}

	/// <summary>
	/// Maps a token to a stat by comparing it with the enum member names Strengthen, PhysicAtt and
	/// MagicAtt. Any other text counts as 0.
	/// </summary>
	private float GetAttackDamage_Account_ValueType(string strValue, int strengthenValue, float fPhygicAtt, float fMagicAtt)
	{
		float result = 0f;
		if (strValue == Info_Skill.cSkill_Account.eVALUE_TYPE.Strengthen.ToString())
		{
			result = (float)strengthenValue;
		}
		else if (strValue == Info_Skill.cSkill_Account.eVALUE_TYPE.PhysicAtt.ToString())
		{
			result = fPhygicAtt;
		}
		else if (strValue == Info_Skill.cSkill_Account.eVALUE_TYPE.MagicAtt.ToString())
		{
			result = fMagicAtt;
		}
		return result;
	}

	public float deleAttackDamageAccount_ADD(float fA, float fB)
	{
		return fA + fB;
	}

	public float deleAttackDamageAccount_SUB(float fA, float fB)
	{
		return fA - fB;
	}

	public float deleAttackDamageAccount_MULTI(float fA, float fB)
	{
		return fA * fB;
	}

	public float deleAttackDamageAccount_DIVIDE(float fA, float fB)
	{
		return fA / fB;
	}

	/// <summary>
	/// Gives the effect a timed destroy. An existing Effect3D_Destroy is reused, otherwise one is
	/// added. Time and callback are set before Init so Init sees them. A null effect or a time of 0
	/// or less changes nothing, and the ref object itself is never replaced.
	/// </summary>
	public void CheckAddEffect3DDestroy_CallBack(ref GameObject goEffect, float destroyTime, deleCallBackFunction deleCallBack = null)
	{
		if (goEffect != null && destroyTime > 0f)
		{
			Effect3D_Destroy effect3D_Destroy = goEffect.GetComponent<Effect3D_Destroy>();
			if (effect3D_Destroy == null)
			{
				effect3D_Destroy = goEffect.AddComponent<Effect3D_Destroy>();
			}
			effect3D_Destroy.fDestroyTime = destroyTime;
			effect3D_Destroy.deleCallBack = deleCallBack;
			effect3D_Destroy.Init();
		}
	}

	/// <summary>
	/// Spawns a one-second cast effect at the target's middle. The name "&lt;target
	/// name&gt;_TriggerCastEfx_&lt;PID&gt;", for example "Knight_TriggerCastEfx_501", doubles as a
	/// guard: GameObject.Find only sees active objects, so a new one is spawned only when none is
	/// active under that name.
	/// </summary>
	public void CreateEffect_Only(Char goTarget, int iEffectPID)
	{
		GameObject effectPrefab = this.GetEffectPrefab(iEffectPID, false);
		if (effectPrefab != null)
		{
			string text = string.Format("{0}_TriggerCastEfx_{1}", goTarget.name, iEffectPID);
			if (GameObject.Find(text) == null)
			{
				Vector3 position = EffectManager.CalculatePos(goTarget, EffectManager.ORDERTYPE.MID_CENTER);
				GameObject goEffect = UnityEngine.Object.Instantiate(effectPrefab, position, Quaternion.identity) as GameObject;
				goEffect.name = text;
				MonoSingleton<SkillManager>.instance.CheckAddEffect3DDestroy_CallBack(ref goEffect, 1f, null);
				MonoSingleton<SkillManager>.instance.Set_EffectActive(goEffect, true, true, null);
				MonoSingleton<SkillManager>.instance.SetParent(goEffect);
			}
		}
	}

	/// <summary>
	/// Hides every effect parented through SetParent by deactivating the root. The root must
	/// already exist, or this throws.
	/// </summary>
	public void Hide_SkillObject()
	{
		this.goSkillEffectObject.SetActive(false);
	}

	/// <summary>
	/// Gives no targets; the caller receives null.
	/// </summary>
	private void TargetType_None(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = null;
	}

	/// <summary>
	/// Targets the caster's own Char as a single entry.
	/// </summary>
	private void TargetType_OneSelf(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[]
		{
			charObj.GetChar()
		};
	}

	/// <summary>
	/// Live allies of the caster's side minus every unit that has a creator. Removal runs backwards
	/// so earlier indices stay valid.
	/// </summary>
	private void TargetType_MyTeam(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, false);
		for (int i = liveCharList.Count - 1; i >= 0; i--)
		{
			if (liveCharList[i].charCreator != null)
			{
				liveCharList.RemoveAt(i);
			}
		}
		TargetChar = liveCharList.ToArray();
	}

	/// <summary>
	/// Same as MyTeam, then also drops SUMMONER-type characters, leaving allies that are neither
	/// created units nor summoners.
	/// </summary>
	private void TargetType_MyTeamPets(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, false);
		for (int i = liveCharList.Count - 1; i >= 0; i--)
		{
			if (liveCharList[i].charCreator != null)
			{
				liveCharList.RemoveAt(i);
			}
		}
		for (int j = liveCharList.Count - 1; j >= 0; j--)
		{
			if (liveCharList[j].CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER)
			{
				liveCharList.RemoveAt(j);
			}
		}
		TargetChar = liveCharList.ToArray();
	}

	private void TargetType_Enemy(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		// Works only from the caster's current target. A dash skill takes it at any distance;
		// otherwise it must lie between rangeMin and rangeMax by damage-circle distance, and the
		// caster turns to face it.
		Char @char = charObj.GetChar();
		Char target = @char.target;
		float num = 0f;
		if (target == null)
		{
			TargetChar = null;
		}
		else
		{
			if (target._bExceptionTargetting_)
			{
				target = null;
				return;
			}
			if (skillBase != null)
			{
				num = @char.Calc_DamageCircle_Distance(target);
				if (skillBase.bDashSkill)
				{
					TargetChar = new Char[]
					{
						target
					};
				}
				else if ((float)rangeMin <= num && num <= (float)rangeMax)
				{
					TargetChar = new Char[]
					{
						target
					};
					@char.Set_Target_Direction(target);
				}
				else
				{
					TargetChar = null;
				}
			}
		}
	}

	/// <summary>
	/// Every live character on the opposing side; the caster faces the first entry.
	/// </summary>
	private void TargetType_Enemy_All(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true).ToArray();
		if (!SkillManager.Check_TargetNull(TargetChar, false))
		{
			charObj.GetChar().Set_Target_Direction(TargetChar[0]);
		}
	}

	/// <summary>
	/// Opposing-side version of MyTeamPets, with the caster facing the first entry.
	/// </summary>
	private void TargetType_EnemyPets(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true);
		for (int i = liveCharList.Count - 1; i >= 0; i--)
		{
			if (liveCharList[i].charCreator != null)
			{
				liveCharList.RemoveAt(i);
			}
		}
		for (int j = liveCharList.Count - 1; j >= 0; j--)
		{
			if (liveCharList[j].CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER)
			{
				liveCharList.RemoveAt(j);
			}
		}
		TargetChar = liveCharList.ToArray();
		if (!SkillManager.Check_TargetNull(TargetChar, false))
		{
			charObj.GetChar().Set_Target_Direction(TargetChar[0]);
		}
	}

	/// <summary>
	/// Every live character on the stage, from both sides, with no range or tag check.
	/// </summary>
	private void TargetType_All(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = MonoSingleton<CharManager>.instance.listLiveCharacterInStage.ToArray();
	}

	/// <summary>
	/// One-slot array holding the first ally of SUMMONER type. With no summoner the array holds a
	/// single null rather than being null.
	/// </summary>
	private void TargetType_My_Summoner(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[1];
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, false);
		for (int i = 0; i < liveCharList.Count; i++)
		{
			Char char2 = liveCharList[i];
			if (!(char2 == null))
			{
				if (char2.CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER)
				{
					TargetChar[0] = char2;
					break;
				}
			}
		}
	}

	/// <summary>
	/// One-slot array with the first opposing SUMMONER, and the caster faces it when found.
	/// </summary>
	private void TargetType_Other_Summoner(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[1];
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true);
		for (int i = 0; i < liveCharList.Count; i++)
		{
			Char char2 = liveCharList[i];
			if (!(char2 == null))
			{
				if (char2.CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER)
				{
					TargetChar[0] = char2;
					break;
				}
			}
		}
		if (!SkillManager.Check_TargetNull(TargetChar, false))
		{
			charObj.GetChar().Set_Target_Direction(TargetChar[0]);
		}
	}

	/// <summary>
	/// Picks the farthest enemy within range and makes it the caster's Target. An enemy summoner
	/// met during the scan replaces any earlier pick and ends it. Example with range 0 to 500 and
	/// distances 120, 340, 600: 340 wins. A distance of exactly 0 is never picked, because it must
	/// beat the starting best of 0.
	/// </summary>
	private void TargetType_Enemy_Once(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[1];
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true);
		Char @char = charObj.GetChar();
		if (liveCharList == null)
		{
			TargetChar = null;
		}
		else if (liveCharList.Count == 0)
		{
			TargetChar = null;
		}
		else
		{
			float num = 0f;
			int count = liveCharList.Count;
			for (int i = 0; i < count; i++)
			{
				Char char2 = liveCharList[i];
				if (!(char2 == null))
				{
					if (char2.CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER)
					{
						TargetChar[0] = char2;
						break;
					}
					float num2 = @char.Calc_DamageCircle_Distance(char2);
					if (rangeMin <= num2 && num2 <= rangeMax && num2 > num)
					{
						num = num2;
						TargetChar[0] = char2;
						@char.Target = TargetChar[0];
					}
				}
			}
		}
		if (!SkillManager.Check_TargetNull(TargetChar, false))
		{
			@char.Set_Target_Direction(TargetChar[0]);
		}
	}

	/// <summary>
	/// Picks iAttackEffect_Count enemies with replacement, so one enemy can appear several times.
	/// The integer Random.Range excludes its upper bound, so indices stay inside the list.
	/// </summary>
	private void TargetType_Enemy_Random(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true);
		if (liveCharList == null || liveCharList.Count <= 0)
		{
			TargetChar = null;
		}
		else
		{
			TargetChar = new Char[(int)skillBase.iAttackEffect_Count];
			for (int i = 0; i < (int)skillBase.iAttackEffect_Count; i++)
			{
				int index = UnityEngine.Random.Range(0, liveCharList.Count);
				TargetChar[i] = liveCharList[index];
			}
			if (!SkillManager.Check_TargetNull(TargetChar, false))
			{
				charObj.GetChar().Set_Target_Direction(TargetChar[0]);
			}
		}
	}

	/// <summary>
	/// Picks the nearest ally other than the caster within range. The best distance starts at 2000,
	/// so only allies closer than that can win; with none, the one-slot array holds null.
	/// </summary>
	private void TargetType_My_Team_Near_Once(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[1];
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, false);
		if (liveCharList == null || liveCharList.Count <= 0)
		{
			TargetChar = null;
		}
		else
		{
			float num = 2000f;
			int count = liveCharList.Count;
			for (int i = 0; i < count; i++)
			{
				Char char2 = liveCharList[i];
				if (char2 == null)
				{
					continue;
				}
				// The caster is skipped by comparing GameObject instance IDs.
				if (castChar.GetInstanceID() == char2.cachingGO.GetInstanceID())
				{
					continue;
				}
				float num2 = charObj.GetChar().Calc_DamageCircle_Distance(char2);
				if (rangeMin <= num2 && num2 <= rangeMax && num2 < num)
				{
					num = num2;
					TargetChar[0] = char2;
				}
			}
		}
	}

	private void TargetType_Enemy_Once_RealTime(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		// The skill is flagged for real-time retargeting and supplies its own first target set.
		// Without a skill the array is left as TargetSetting passed it.
		if (skill_base != null)
		{
			skill_base.bNeedTargetSetting_RealTime = true;
			TargetChar = skill_base.SetTargetSetting_EnemyOnce_RealTime();
		}
	}

	/// <summary>
	/// Returns the ally with the smallest Get_Status_Value(20). The strict comparison keeps the
	/// earliest on ties, and an all-null list leaves a one-slot null array.
	/// </summary>
	private void TargetType_My_Team_Lower_MP(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[1];
		Char[] array = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, false).ToArray();
		if (SkillManager.Check_TargetNull(array, false))
		{
			return;
		}
		int num = 0;
		for (int i = 1; i < array.Length; i++)
		{
			if (array[i] == null)
			{
				continue;
			}
			Char char2 = array[num];
			Char char3 = array[i];
			if (char3.Get_Status_Value(20) < char2.Get_Status_Value(20))
			{
				num = i;
			}
		}
		TargetChar[0] = array[num];
	}

	/// <summary>
	/// Returns the enemy with the highest current HP. The strict comparison keeps the earliest on
	/// ties.
	/// </summary>
	private void TargetType_Enemy_Team_Higher_HP(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[1];
		Char[] array = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true).ToArray();
		if (SkillManager.Check_TargetNull(array, true))
		{
			return;
		}
		int num = 0;
		for (int i = 1; i < array.Length; i++)
		{
			if (array[i].GetHP() > array[num].GetHP())
			{
				num = i;
			}
		}
		TargetChar[0] = array[num];
	}

	/// <summary>
	/// Picks the non-summoner ally with the lowest HP percent, the first such ally seeding the
	/// search. If only summoners are alive, the array is left as TargetSetting passed it.
	/// </summary>
	private void TargetType_My_Team_Lower_HP(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		Char[] array = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, false).ToArray();
		if (SkillManager.Check_TargetNull(array, true))
		{
			return;
		}
		int num = -1;
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i].CharObjectType != CharManager.CHAR_OBJECT_TYPE.SUMMONER)
			{
				if (num == -1)
				{
					num = i;
				}
				if (array[i].GetHP_Persent() < array[num].GetHP_Persent())
				{
					num = i;
				}
			}
		}
		if (num != -1)
		{
			TargetChar = new Char[1];
			TargetChar[0] = array[num];
		}
	}

	/// <summary>
	/// Targets the character that hit the caster, passed in by the caller. Without one, the array
	/// is left unset.
	/// </summary>
	private void TargetType_Hit_Me_Char(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		if (HitSkillCreateSkillChar == null)
		{
			return;
		}
		TargetChar = new Char[1];
		TargetChar[0] = HitSkillCreateSkillChar;
	}

	/// <summary>
	/// Farthest enemy within range by damage-circle distance, updating the caster's Target on each
	/// better find and facing the final pick.
	/// </summary>
	private void TargetType_Enemy_Once_Long(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[1];
		Char @char = charObj.GetChar();
		Char[] array = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true).ToArray();
		if (SkillManager.Check_TargetNull(array, false))
		{
			TargetChar = null;
		}
		else
		{
			float num = 0f;
			for (int i = 0; i < array.Length; i++)
			{
				if (!(array[i] == null))
				{
					float num2 = @char.Calc_DamageCircle_Distance(array[i]);
					if (rangeMin <= num2 && num2 <= rangeMax && num2 > num)
					{
						num = num2;
						TargetChar[0] = array[i];
						@char.Target = TargetChar[0];
					}
				}
			}
		}
		if (!SkillManager.Check_TargetNull(TargetChar, false))
		{
			@char.Set_Target_Direction(TargetChar[0]);
		}
	}

	/// <summary>
	/// Returns the enemy with the highest Get_Status_Value(2); ties keep the earliest.
	/// </summary>
	private void TargetType_Enemy_Higher_Int(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[1];
		Char[] array = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true).ToArray();
		if (SkillManager.Check_TargetNull(array, true))
		{
			return;
		}
		int num = 0;
		for (int i = 1; i < array.Length; i++)
		{
			if (array[i].Get_Status_Value(2) > array[num].Get_Status_Value(2))
			{
				num = i;
			}
		}
		TargetChar[0] = array[num];
	}

	/// <summary>
	/// With no enemies a random ally is chosen. Otherwise the ally nearest to any enemy is chosen.
	/// </summary>
	private void TargetType_My_Team_Near_Enemy(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[1];
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, false);
		List<Char> liveCharList2 = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true);
		if (liveCharList == null || liveCharList.Count <= 0)
		{
			TargetChar = null;
			return;
		}
		if (liveCharList2 == null || liveCharList2.Count <= 0)
		{
			TargetChar[0] = liveCharList[UnityEngine.Random.Range(0, liveCharList.Count)];
		}
		else
		{
			// The best distance starts at float.MaxValue. Every enemy and ally pair is measured
			// from the ally, and the index of the ally in the closest pair is kept.
			float num = 3.40282347E+38f;
			int index = -1;
			int count = liveCharList2.Count;
			for (int i = 0; i < count; i++)
			{
				if (!(liveCharList2[i] == null))
				{
					int count2 = liveCharList.Count;
					for (int j = 0; j < count2; j++)
					{
						if (!(liveCharList[j] == null))
						{
							Char char2 = liveCharList[j];
							if (!(char2 == null))
							{
								float num2 = char2.Calc_DamageCircle_Distance(liveCharList2[i]);
								if (num2 < (float)num)
								{
									num = num2;
									index = j;
								}
							}
						}
					}
				}
			}
			TargetChar[0] = liveCharList[index];
		}
	}

	/// <summary>
	/// Picks the character with the lowest HP percent from both sides. The stage-wide live list is
	/// sorted in place, so CharManager's list order changes as a side effect.
	/// </summary>
	private void TargetType_Lower_HP(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[1];
		List<Char> listLiveCharacterInStage = MonoSingleton<CharManager>.instance.listLiveCharacterInStage;
		listLiveCharacterInStage.Sort((Char A, Char B) => A.GetHP_Persent().CompareTo(B.GetHP_Persent()));
		TargetChar[0] = listLiveCharacterInStage[0];
	}

	/// <summary>
	/// Picks up to iAttackEffect_Count distinct enemies. An index permutation is shuffled by 20
	/// random swaps and its first entries are taken. Example: 5 enemies and a count of 3 give a
	/// 3-slot array with 3 different enemies; 2 enemies and a count of 3 give a 2-slot array.
	/// </summary>
	private void TargetType_Enemy_Random_Non_Duplicate(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		Char[] array = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true).ToArray();
		if (array == null || array.Length <= 0)
		{
			TargetChar = null;
		}
		else
		{
			if (array.Length < (int)skillBase.iAttackEffect_Count)
			{
				TargetChar = new Char[array.Length];
			}
			else
			{
				TargetChar = new Char[(int)skillBase.iAttackEffect_Count];
			}
			int[] array2 = new int[array.Length];
			for (int i = 0; i < array.Length; i++)
			{
				if (!(array[i] == null))
				{
					array2[i] = i;
				}
			}
			for (int j = 0; j < 20; j++)
			{
				int num = UnityEngine.Random.Range(0, array.Length);
				int num2 = UnityEngine.Random.Range(0, array.Length);
				// The swap uses add and subtract instead of a temporary: a=3, b=5 becomes a=8,
				// b=3, a=5. Swapping a slot with itself would zero it, which is why equal indices
				// are skipped.
				if (num != num2)
				{
					array2[num] = array2[num] + array2[num2];
					array2[num2] = array2[num] - array2[num2];
					array2[num] = array2[num] - array2[num2];
				}
			}
			for (int k = 0; k < TargetChar.Length; k++)
			{
				TargetChar[k] = array[array2[k]];
			}
			if (!SkillManager.Check_TargetNull(TargetChar, false))
			{
				charObj.GetChar().Set_Target_Direction(TargetChar[0]);
			}
		}
	}

	/// <summary>
	/// Returns the first ally whose _OriginChar_ is the caster; with none, null.
	/// </summary>
	private void TargetType_My_Team_I_Summoned(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[1];
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, false);
		if (liveCharList != null && liveCharList.Count > 0)
		{
			for (int i = 0; i < liveCharList.Count; i++)
			{
				if (!(liveCharList[i] == null))
				{
					if (liveCharList[i]._OriginChar_ == charObj.GetChar())
					{
						TargetChar[0] = liveCharList[i];
						return;
					}
				}
			}
		}
		TargetChar = null;
	}

	/// <summary>
	/// Picks the dead character on the caster's side with the highest battle power. A player caster
	/// skips monster-tagged dead, and a monster caster skips player-tagged dead. Power must be
	/// above 0 to count, so with no such entry the one-slot array stays null.
	/// </summary>
	private void TargetType_My_Team_Dead_Battle_Power_Top(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		if (MonoSingleton<CharManager>.instance.deadCharList == null)
		{
			return;
		}
		TargetChar = new Char[1];
		int count = MonoSingleton<CharManager>.instance.deadCharList.Count;
		int num = -1;
		int num2 = 0;
		for (int i = 0; i < count; i++)
		{
			if (!(MonoSingleton<CharManager>.instance.deadCharList[i] == null))
			{
				Char char2 = MonoSingleton<CharManager>.instance.deadCharList[i];
				if (!(char2 == null))
				{
					if (Char.IsPlayerTag(castCharString))
					{
						if (char2.IsMonsterTag())
						{
							continue;
						}
					}
					else if (Char.IsMonsterTag(castCharString) && char2.IsPlayerTag())
					{
						continue;
					}
					if (num2 < char2.iBattlePower)
					{
						num = i;
						num2 = char2.iBattlePower;
					}
				}
			}
		}
		if (num == -1)
		{
			return;
		}
		Char char3 = MonoSingleton<CharManager>.instance.deadCharList[num];
		if (char3 != null)
		{
			TargetChar[0] = char3;
		}
	}

	/// <summary>
	/// Two slots: the hitting character first, then the first enemy SUMMONER, or null if none. The
	/// caster faces the hitter.
	/// </summary>
	private void TargetType_Other_Summoner_And_Hit_Me_Char(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		if (HitSkillCreateSkillChar == null)
		{
			TargetChar = null;
			return;
		}
		TargetChar = new Char[2];
		TargetChar[0] = HitSkillCreateSkillChar;
		Char[] array = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true).ToArray();
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i].CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER)
			{
				TargetChar[1] = array[i];
				break;
			}
		}
		if (!SkillManager.Check_TargetNull(TargetChar, false))
		{
			charObj.GetChar().Set_Target_Direction(TargetChar[0]);
		}
	}

	/// <summary>
	/// Takes the opposing list by the caster's GameObject tag, skips same-side entries again by
	/// string tag, and picks the highest GetDefense above 0. With no such entry the one-slot array
	/// stays null.
	/// </summary>
	private void TargetType_Enemy_Dfense_Top(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[1];
		List<Char> list = null;
		if (castChar.CompareTag(Char.PlayerTag))
		{
			list = MonoSingleton<CharManager>.instance.GetValidMonsterAndMonsterCardList();
		}
		else if (castChar.CompareTag(Char.MonsterTag))
		{
			list = MonoSingleton<CharManager>.instance.GetValidPlayerAndPlayerCardList();
		}
		int count = list.Count;
		int num = -1;
		int num2 = 0;
		for (int i = 0; i < count; i++)
		{
			if (!(list[i] == null))
			{
				Char char2 = list[i];
				if (!(char2 == null))
				{
					if (Char.IsPlayerTag(castCharString))
					{
						if (char2.IsPlayerTag())
						{
							continue;
						}
					}
					else if (Char.IsMonsterTag(castCharString) && char2.IsMonsterTag())
					{
						continue;
					}
					if (num2 < char2.GetDefense())
					{
						num = i;
						num2 = char2.GetDefense();
					}
				}
			}
		}
		if (num == -1)
		{
			return;
		}
		if (list[num] != null)
		{
			TargetChar[0] = list[num];
		}
	}

	/// <summary>
	/// Uses the GraveManager's dead characters as they are. A null result leaves the array as
	/// TargetSetting passed it.
	/// </summary>
	private void TargetType_Tombstone(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		Char[] deadChars = MonoSingleton<GraveManager>.instance.GetDeadChars();
		if (deadChars != null)
		{
			TargetChar = deadChars;
		}
	}

	/// <summary>
	/// Picks the opposing character with the lowest current HP. The best starts at 999999, so only
	/// lower HP values can win, and ties keep the earliest.
	/// </summary>
	private void TargetType_Enemy_Lower_HP(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[1];
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true);
		int num = -1;
		int num2 = 999999;
		for (int i = 0; i < liveCharList.Count; i++)
		{
			Char char2 = liveCharList[i];
			if (!(char2 == null))
			{
				if (Char.IsPlayerTag(castCharString))
				{
					if (char2.IsPlayerTag())
					{
						continue;
					}
				}
				else if (Char.IsMonsterTag(castCharString) && char2.IsMonsterTag())
				{
					continue;
				}
				if (num2 > char2.GetHP())
				{
					num = i;
					num2 = char2.GetHP();
				}
			}
		}
		if (num == -1)
		{
			return;
		}
		if (liveCharList[num] != null)
		{
			TargetChar[0] = liveCharList[num];
		}
	}

	/// <summary>
	/// Leaves the array untouched, so TargetSetting returns null for CAST_POSITION.
	/// </summary>
	private void TargetType_Cast_Position(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
	}

	/// <summary>
	/// Leaves the array untouched, so TargetSetting returns null for TARGET_PASS.
	/// </summary>
	private void TargetType_Target_Pass(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
	}

	/// <summary>
	/// Leaves the array untouched, so TargetSetting returns null for SET_NONTARGET.
	/// </summary>
	private void TargetType_Set_NonTarget(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
	}

	private void TargetType_Enemy_All_Far_First(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true);
		Char charInfo = charObj.GetChar();
		if (liveCharList == null || liveCharList.Count == 0)
		{
			TargetChar = null;
		}
		else
		{
			// Sorts from farthest to nearest: the comparer returns 1 when b is farther than a.
			// Distances 100, 400 and 250 come out as 400, 250, 100. The list from CharManager is
			// sorted in place.
			liveCharList.Sort(delegate(Char a, Char b)
			{
				float num = charInfo.Calc_DamageCircle_Distance(a);
				float num2 = charInfo.Calc_DamageCircle_Distance(b);
				if (num2 > num)
				{
					return 1;
				}
				if (num > num2)
				{
					return -1;
				}
				return 0;
			});
			TargetChar = liveCharList.ToArray();
			if (!SkillManager.Check_TargetNull(TargetChar, false))
			{
				charInfo.Set_Target_Direction(TargetChar[0]);
			}
			liveCharList = null;
		}
	}

	/// <summary>
	/// Requires a hitting character but does not target it. The result is the first opposing
	/// SUMMONER, in a one-slot array that holds null when none is found.
	/// </summary>
	private void TargetType_Hit_Me_Char_Summoner(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		if (HitSkillCreateSkillChar == null)
		{
			return;
		}
		Char goHitSkill_CreateSkillChar = HitSkillCreateSkillChar;
		if (goHitSkill_CreateSkillChar == null)
		{
			return;
		}
		TargetChar = new Char[1];
		Char[] array = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true).ToArray();
		if (array == null || array.Length <= 0)
		{
			TargetChar = null;
		}
		else
		{
			for (int i = 0; i < array.Length; i++)
			{
				if (!(array[i] == null))
				{
					if (array[i].CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER)
					{
						TargetChar[0] = array[i];
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// One-slot array with the given hit target, or null inside when none was passed.
	/// </summary>
	private void TargetType_Hit_Target(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[1];
		Char char2 = HitTarget;
		if (char2 != null)
		{
			TargetChar[0] = char2;
		}
	}

	/// <summary>
	/// Nearest living enemy within range, starting from float.MaxValue and skipping anyone at 0 HP
	/// or less. The pick becomes the caster's Target, and the caster faces it.
	/// </summary>
	private void TargetType_Enemy_Once_Near(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[1];
		Char[] array = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true).ToArray();
		Char @char = charObj.GetChar();
		if (SkillManager.Check_TargetNull(array, false))
		{
			TargetChar = null;
		}
		else
		{
			float num = 3.40282347E+38f;
			for (int i = 0; i < array.Length; i++)
			{
				if (!(array[i] == null))
				{
					if (array[i].GetHP() > 0)
					{
						float num2 = Mathf.Abs(@char.Calc_DamageCircle_Distance(array[i]));
						if (rangeMin <= num2 && num2 <= rangeMax && num2 < num)
						{
							num = num2;
							TargetChar[0] = array[i];
							@char.Target = TargetChar[0];
						}
					}
				}
			}
		}
		if (!SkillManager.Check_TargetNull(TargetChar, false))
		{
			@char.Set_Target_Direction(TargetChar[0]);
		}
	}

	/// <summary>
	/// Like Enemy_Once_Long, but distance is measured from the summoner CharManager returns rather
	/// than from the caster. The caster's Target is not changed, though the caster still faces the
	/// pick.
	/// </summary>
	private void TargetType_Enemy_Once_Long_MySummoner(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		TargetChar = new Char[1];
		Char[] array = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true).ToArray();
		if (SkillManager.Check_TargetNull(array, false))
		{
			TargetChar = null;
		}
		else
		{
			float num = 0f;
			Char @char = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
			for (int i = 0; i < array.Length; i++)
			{
				if (!(array[i] == null))
				{
					float num2 = @char.Calc_DamageCircle_Distance(array[i]);
					if (rangeMin <= num2 && num2 <= rangeMax && num2 > num)
					{
						num = num2;
						TargetChar[0] = array[i];
					}
				}
			}
		}
		if (!SkillManager.Check_TargetNull(TargetChar, false))
		{
			charObj.GetChar().Set_Target_Direction(TargetChar[0]);
		}
	}

	/// <summary>
	/// Picks iAttackEffect_Count allies with replacement, so duplicates are possible; the caster
	/// faces the first.
	/// </summary>
	private void TargetType_MyTeam_Random_Once(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, false);
		if (liveCharList == null || liveCharList.Count <= 0)
		{
			TargetChar = null;
		}
		else
		{
			TargetChar = new Char[(int)skillBase.iAttackEffect_Count];
			for (int i = 0; i < (int)skillBase.iAttackEffect_Count; i++)
			{
				int index = UnityEngine.Random.Range(0, liveCharList.Count);
				TargetChar[i] = liveCharList[index];
			}
			if (!SkillManager.Check_TargetNull(TargetChar, false))
			{
				charObj.GetChar().Set_Target_Direction(TargetChar[0]);
			}
		}
	}

	private void TargetType_MyTeam_Random_Once_BattleCry(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, false);
		if (liveCharList == null || liveCharList.Count <= 0)
		{
			TargetChar = null;
		}
		else
		{
			List<Char> list = new List<Char>();
			// Only allies with a battle cry slot other than -1 are candidates. With none, the
			// array keeps its size but holds only nulls, and no facing happens.
			list = liveCharList.FindAll((Char x) => x.Info.Skill_BattleCrySlot != -1);
			TargetChar = new Char[(int)skillBase.iAttackEffect_Count];
			if (list.Count > 0)
			{
				for (int i = 0; i < (int)skillBase.iAttackEffect_Count; i++)
				{
					int index = UnityEngine.Random.Range(0, list.Count);
					TargetChar[i] = list[index];
				}
			}
			if (!SkillManager.Check_TargetNull(TargetChar, false))
			{
				charObj.GetChar().Set_Target_Direction(TargetChar[0]);
			}
		}
	}

	private void TargetType_EnemyTeam_Random_SummonChar_Once(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true);
		if (liveCharList == null || liveCharList.Count <= 0)
		{
			TargetChar = null;
		}
		else
		{
			List<Char> list = new List<Char>();
			// Only CARD-type enemies are candidates, picked with replacement; with none, the sized
			// array holds only nulls.
			list = liveCharList.FindAll((Char x) => x.CharObjectType == CharManager.CHAR_OBJECT_TYPE.CARD);
			TargetChar = new Char[(int)skillBase.iAttackEffect_Count];
			if (list.Count > 0)
			{
				for (int i = 0; i < (int)skillBase.iAttackEffect_Count; i++)
				{
					int index = UnityEngine.Random.Range(0, list.Count);
					TargetChar[i] = list[index];
				}
			}
			if (!SkillManager.Check_TargetNull(TargetChar, false))
			{
				charObj.GetChar().Set_Target_Direction(TargetChar[0]);
			}
		}
	}

	private void TargetType_EnemyTeam_SummonChar_Order(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		List<Char> summonCardList = MonoSingleton<CharManager>.instance.GetSummonCardList(castCharString, 2);
		if (summonCardList == null || summonCardList.Count <= 0)
		{
			TargetChar = null;
		}
		else
		{
			List<Char> list = new List<Char>();
			// From the summon card list, dead or null entries are dropped. The iTargetInfoValue-th
			// living card, counting from 1, fills every slot: a value of 3 selects index 2. If
			// fewer cards live than the value, every slot stays null.
			list = summonCardList.FindAll((Char x) => x != null && !x.IsDead());
			TargetChar = new Char[(int)skillBase.iAttackEffect_Count];
			if (list.Count > 0 && list.Count >= skillBase.iTargetInfoValue)
			{
				int index = skillBase.iTargetInfoValue - 1;
				for (int i = 0; i < (int)skillBase.iAttackEffect_Count; i++)
				{
					TargetChar[i] = list[index];
				}
			}
			if (!SkillManager.Check_TargetNull(TargetChar, false))
			{
				charObj.GetChar().Set_Target_Direction(TargetChar[0]);
			}
		}
	}

	private void TargetType_MyTeam_Last_SummonChar(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		// Targets the last entry of the summon card list fetched with argument 1, and the caster
		// faces it.
		List<Char> summonCardList = MonoSingleton<CharManager>.instance.GetSummonCardList(castCharString, 1);
		if (summonCardList == null || summonCardList.Count <= 0)
		{
			TargetChar = null;
		}
		else
		{
			TargetChar = new Char[1];
			TargetChar[0] = summonCardList[summonCardList.Count - 1];
			if (!SkillManager.Check_TargetNull(TargetChar, false))
			{
				charObj.GetChar().Set_Target_Direction(TargetChar[0]);
			}
		}
	}

	private void TargetType_Element_Light_SummonChar(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		// Element wrappers share Get_Element_SummonChar and differ only in the attribute; the
		// nature handler passes TREE.
		this.Get_Element_SummonChar(ref TargetChar, castCharString, skillBase, Def.E_ATTRIBUTE.LIGHT);
		if (!SkillManager.Check_TargetNull(TargetChar, false))
		{
			charObj.GetChar().Set_Target_Direction(TargetChar[0]);
		}
	}

	private void TargetType_Element_Dark_SummonChar(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Element_SummonChar(ref TargetChar, castCharString, skillBase, Def.E_ATTRIBUTE.DARK);
		if (!SkillManager.Check_TargetNull(TargetChar, false))
		{
			charObj.GetChar().Set_Target_Direction(TargetChar[0]);
		}
	}

	private void TargetType_Element_Nature_SummonChar(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Element_SummonChar(ref TargetChar, castCharString, skillBase, Def.E_ATTRIBUTE.TREE);
		if (!SkillManager.Check_TargetNull(TargetChar, false))
		{
			charObj.GetChar().Set_Target_Direction(TargetChar[0]);
		}
	}

	private void TargetType_Element_Fire_SummonChar(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Element_SummonChar(ref TargetChar, castCharString, skillBase, Def.E_ATTRIBUTE.FIRE);
		if (!SkillManager.Check_TargetNull(TargetChar, false))
		{
			charObj.GetChar().Set_Target_Direction(TargetChar[0]);
		}
	}

	private void TargetType_Element_Water_SummonChar(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Element_SummonChar(ref TargetChar, castCharString, skillBase, Def.E_ATTRIBUTE.WATER);
		if (!SkillManager.Check_TargetNull(TargetChar, false))
		{
			charObj.GetChar().Set_Target_Direction(TargetChar[0]);
		}
	}

	/// <summary>
	/// Filters the summon card list, fetched with iTargetInfoValue as its second argument, to
	/// living cards of one attribute. An empty list or no match gives null rather than an empty
	/// array.
	/// </summary>
	private void Get_Element_SummonChar(ref Char[] TargetChar, string castCharString, Info_Skill.Master_Skill skillBase, Def.E_ATTRIBUTE eElementType)
	{
		List<Char> summonCardList = MonoSingleton<CharManager>.instance.GetSummonCardList(castCharString, (int)skillBase.iTargetInfoValue);
		if (summonCardList == null || summonCardList.Count <= 0)
		{
			TargetChar = null;
		}
		else
		{
			List<Char> list = new List<Char>();
			list = summonCardList.FindAll((Char x) => x != null && !x.IsDead() && x.Info.masterRef.CardType.AttrType == eElementType);
			int count = list.Count;
			if (count == 0)
			{
				TargetChar = null;
			}
			else
			{
				TargetChar = new Char[count];
				for (int i = 0; i < count; i++)
				{
					TargetChar[i] = list[i];
				}
			}
		}
	}

	/// <summary>
	/// Highest battle power among non-summoner enemies. Power must be above 0, so with none the
	/// one-slot array stays null.
	/// </summary>
	private void TargetType_Enemy_Team_Battle_Power_Top(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true);
		if (liveCharList == null || liveCharList.Count <= 0)
		{
			TargetChar = null;
		}
		else
		{
			TargetChar = new Char[1];
			int count = liveCharList.Count;
			int num = -1;
			int num2 = 0;
			for (int i = 0; i < count; i++)
			{
				if (!(liveCharList[i] == null))
				{
					if (liveCharList[i].CharObjectType != CharManager.CHAR_OBJECT_TYPE.SUMMONER)
					{
						if (num2 < liveCharList[i].iBattlePower)
						{
							num = i;
							num2 = liveCharList[i].iBattlePower;
						}
					}
				}
			}
			if (num == -1)
			{
				return;
			}
			Char char2 = liveCharList[num];
			if (char2 != null)
			{
				TargetChar[0] = char2;
			}
		}
	}

	/// <summary>
	/// Returns the top N non-summoner enemies by battle power, where N is iTargetInfoValue capped
	/// at the candidate count. The ascending sort followed by Reverse gives descending order.
	/// Example: powers 500, 900 and 700 with N = 2 give 900, 700. List.Sort is not stable, so equal
	/// powers come out in no fixed order.
	/// </summary>
	private void TargetType_EnemyTeamBattlePowerTops(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true);
		if (liveCharList == null || liveCharList.Count <= 0)
		{
			TargetChar = null;
		}
		else
		{
			List<Char> list = new List<Char>();
			for (int i = 0; i < liveCharList.Count; i++)
			{
				if (liveCharList[i].CharObjectType != CharManager.CHAR_OBJECT_TYPE.SUMMONER)
				{
					list.Add(liveCharList[i]);
				}
			}
			int num = (int)skillBase.iTargetInfoValue;
			if (list.Count < num)
			{
				num = list.Count;
			}
			TargetChar = new Char[num];
			Dictionary<int, int> dictionary = new Dictionary<int, int>();
			for (int j = 0; j < list.Count; j++)
			{
				int iBattlePower = list[j].iBattlePower;
				dictionary.Add(j, iBattlePower);
			}
			List<KeyValuePair<int, int>> list2 = new List<KeyValuePair<int, int>>(dictionary);
			list2.Sort((KeyValuePair<int, int> first, KeyValuePair<int, int> next) => first.Value.CompareTo(next.Value));
			list2.Reverse();
			for (int k = 0; k < num; k++)
			{
				TargetChar[k] = list[list2[k].Key];
			}
		}
	}

	/// <summary>
	/// Scans the caster's side of the dead list and keeps the index of the last non-summoner whose
	/// master cost is at most iTargetInfoValue; later matches overwrite earlier ones. With none,
	/// the one-slot array stays null.
	/// </summary>
	private void TargetType_MyTeamDeadCost(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		if (MonoSingleton<CharManager>.instance.deadCharList == null)
		{
			return;
		}
		TargetChar = new Char[1];
		int count = MonoSingleton<CharManager>.instance.deadCharList.Count;
		int num = -1;
		for (int i = 0; i < count; i++)
		{
			if (!(MonoSingleton<CharManager>.instance.deadCharList[i] == null))
			{
				Char char2 = MonoSingleton<CharManager>.instance.deadCharList[i];
				if (!(char2 == null))
				{
					if (Char.IsPlayerTag(castCharString))
					{
						if (char2.IsMonsterTag())
						{
							continue;
						}
					}
					else if (Char.IsMonsterTag(castCharString) && char2.IsPlayerTag())
					{
						continue;
					}
					if (char2.CharObjectType != CharManager.CHAR_OBJECT_TYPE.SUMMONER)
					{
						int pid = char2.GetPID();
						Info_Char.Master_Char master_Char;
						MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(pid, out master_Char);
						int cost = master_Char.Cost;
						if (cost <= skillBase.iTargetInfoValue)
						{
							num = i;
						}
					}
				}
			}
		}
		if (num == -1)
		{
			return;
		}
		Char char3 = MonoSingleton<CharManager>.instance.deadCharList[num];
		if (char3 != null)
		{
			TargetChar[0] = char3;
		}
	}

	/// <summary>
	/// Returns the top N non-summoner enemies by Get_Status_Value(20), in descending order, with N
	/// capped at the candidate count as in the battle power version.
	/// </summary>
	private void TargetType_EnemyTeamHigherMPs(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		int num = (int)skillBase.iTargetInfoValue;
		Char[] array = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, true).ToArray();
		if (SkillManager.Check_TargetNull(array, false))
		{
			return;
		}
		List<Char> list = new List<Char>();
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i].CharObjectType != CharManager.CHAR_OBJECT_TYPE.SUMMONER)
			{
				list.Add(array[i]);
			}
		}
		if (list.Count < num)
		{
			num = list.Count;
		}
		TargetChar = new Char[num];
		Dictionary<int, int> dictionary = new Dictionary<int, int>();
		for (int j = 0; j < list.Count; j++)
		{
			int value = list[j].Get_Status_Value(20);
			dictionary.Add(j, value);
		}
		List<KeyValuePair<int, int>> list2 = new List<KeyValuePair<int, int>>(dictionary);
		list2.Sort((KeyValuePair<int, int> first, KeyValuePair<int, int> next) => first.Value.CompareTo(next.Value));
		list2.Reverse();
		for (int k = 0; k < num; k++)
		{
			TargetChar[k] = list[list2[k].Key];
		}
	}

	/// <summary>
	/// Returns the N non-summoner allies with the lowest HP percent. There is no Reverse here, so
	/// the order is ascending and the weakest ally comes first.
	/// </summary>
	private void TargetType_MyTeamLowerHPs(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		int num = (int)skillBase.iTargetInfoValue;
		Char[] array = MonoSingleton<CharManager>.instance.GetLiveCharList(castCharString, false).ToArray();
		if (SkillManager.Check_TargetNull(array, true))
		{
			return;
		}
		List<Char> list = new List<Char>();
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i].CharObjectType != CharManager.CHAR_OBJECT_TYPE.SUMMONER)
			{
				list.Add(array[i]);
			}
		}
		if (list.Count < num)
		{
			num = list.Count;
		}
		TargetChar = new Char[num];
		Dictionary<int, float> dictionary = new Dictionary<int, float>();
		for (int j = 0; j < list.Count; j++)
		{
			float value = list[j].GetHP_Persent();
			dictionary.Add(j, value);
		}
		List<KeyValuePair<int, float>> list2 = new List<KeyValuePair<int, float>>(dictionary);
		list2.Sort((KeyValuePair<int, float> first, KeyValuePair<int, float> next) => first.Value.CompareTo(next.Value));
		for (int k = 0; k < num; k++)
		{
			TargetChar[k] = list[list2[k].Key];
		}
	}

	/// <summary>
	/// Tribe version of Get_Element_SummonChar: living summon cards of one tribe, or null when none
	/// match.
	/// </summary>
	private void Get_Tribe_SummonChar(ref Char[] TargetChar, string castCharString, Info_Skill.Master_Skill skillBase, Info_Char.E_TRIBE eTribeType)
	{
		List<Char> summonCardList = MonoSingleton<CharManager>.instance.GetSummonCardList(castCharString, (int)skillBase.iTargetInfoValue);
		if (summonCardList == null || summonCardList.Count <= 0)
		{
			TargetChar = null;
		}
		else
		{
			List<Char> list = new List<Char>();
			list = summonCardList.FindAll((Char x) => x != null && !x.IsDead() && x.Info.masterRef.CardType.TribeType == eTribeType);
			int count = list.Count;
			if (count == 0)
			{
				TargetChar = null;
			}
			else
			{
				TargetChar = new Char[count];
				for (int i = 0; i < count; i++)
				{
					TargetChar[i] = list[i];
				}
			}
		}
	}

	/// <summary>
	/// Each tribe handler only forwards its tribe value, so they differ in nothing else.
	/// </summary>
	private void TargetType_Tribe_NormalBeast(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Tribe_SummonChar(ref TargetChar, castCharString, skillBase, Info_Char.E_TRIBE.NORMAL_BEAST);
	}

	private void TargetType_Tribe_HolyBeast(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Tribe_SummonChar(ref TargetChar, castCharString, skillBase, Info_Char.E_TRIBE.HOLY_BEAST);
	}

	private void TargetType_Tribe_DevilBeast(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Tribe_SummonChar(ref TargetChar, castCharString, skillBase, Info_Char.E_TRIBE.DEVIL_BEAST);
	}

	private void TargetType_Tribe_Human(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Tribe_SummonChar(ref TargetChar, castCharString, skillBase, Info_Char.E_TRIBE.HUMAN);
	}

	private void TargetType_Tribe_Angel(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Tribe_SummonChar(ref TargetChar, castCharString, skillBase, Info_Char.E_TRIBE.ANGEL);
	}

	private void TargetType_Tribe_Devil(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Tribe_SummonChar(ref TargetChar, castCharString, skillBase, Info_Char.E_TRIBE.DEVIL);
	}

	private void TargetType_Tribe_God(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Tribe_SummonChar(ref TargetChar, castCharString, skillBase, Info_Char.E_TRIBE.GOD);
	}

	private void TargetType_Tribe_DarkElf(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Tribe_SummonChar(ref TargetChar, castCharString, skillBase, Info_Char.E_TRIBE.DARK_ELF);
	}

	private void TargetType_Tribe_Elf(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Tribe_SummonChar(ref TargetChar, castCharString, skillBase, Info_Char.E_TRIBE.ELF);
	}

	private void TargetType_Tribe_Dragon(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Tribe_SummonChar(ref TargetChar, castCharString, skillBase, Info_Char.E_TRIBE.DRAGON);
	}

	private void TargetType_Tribe_Vampire(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Tribe_SummonChar(ref TargetChar, castCharString, skillBase, Info_Char.E_TRIBE.VAMPIRE);
	}

	private void TargetType_Tribe_Undead(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Tribe_SummonChar(ref TargetChar, castCharString, skillBase, Info_Char.E_TRIBE.UNDEAD);
	}

	private void TargetType_Tribe_Spirit(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Tribe_SummonChar(ref TargetChar, castCharString, skillBase, Info_Char.E_TRIBE.SPIRIT);
	}

	private void TargetType_Tribe_Goblin(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Tribe_SummonChar(ref TargetChar, castCharString, skillBase, Info_Char.E_TRIBE.GOBLIN);
	}

	private void TargetType_Tribe_Giant(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Tribe_SummonChar(ref TargetChar, castCharString, skillBase, Info_Char.E_TRIBE.GIANT);
	}

	private void TargetType_Tribe_Orge(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		this.Get_Tribe_SummonChar(ref TargetChar, castCharString, skillBase, Info_Char.E_TRIBE.ORGE);
	}

	/// <summary>
	/// Uses the battle cry list for the caster's user ID when it is non-empty. Otherwise it
	/// resolves the skill's fallback target type. A single result becomes the center of a
	/// magic-zone rectangle, and that target's own side inside it is collected. Several results
	/// pass through unchanged.
	/// </summary>
	private void TargetType_Custom_Team_Target(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
	{
		List<Char> list = null;
		Char @char = charObj.GetChar();
		long userUID = -1L;
		if (skillBase.eUseType == Info_Skill.eSKILL_USE_TYPE.ACCOUNT_SKILL)
		{
			Char_Object_Account char_Object_Account = charObj as Char_Object_Account;
			// Account skills use a fixed ID instead of a character UID: -1 for a player summoner
			// type, -2 otherwise.
			userUID = ((char_Object_Account.Get_SummonerType() != SummonInfo.eUseSummonerType.PLAYER) ? -2L : -1L);
		}
		else
		{
			userUID = @char.Info.UID;
		}
		list = MonoSingleton<BattleCryEfxMgr>.instance.GetBattleCryCharList(userUID, true);
		if (list == null || list.Count <= 0)
		{
			Char[] array = this.TargetSetting(@char, (int)skillBase.eIfTouchMagicZone_SetTargetType, skillBase, HitSkillCreateSkillChar, null, null);
			if (array != null)
			{
				if (array.Length == 1 && array[0] != null)
				{
					Vector2 v = array[0].transform.position;
					// The zone is vecMagicZone scaled by fMagicZoneSize and centered on the
					// target. Example: a size of (6, 3) around (10, 0) spans x 7 to 13 and y -1.5
					// to 1.5. Rect.Contains with a Vector3 reads only x and y.
					Vector2 v2 = SR_Global.vecMagicZone * skillBase.fMagicZoneSize;
					Rect rect = new Rect(v.x - v2.x * 0.5f, v.y - v2.y * 0.5f, v2.x, v2.y);
					List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(array[0].tag, false);
					List<Char> list2 = new List<Char>();
					for (int i = liveCharList.Count - 1; i >= 0; i--)
					{
						if (rect.Contains(liveCharList[i].transform.position))
						{
							list2.Add(liveCharList[i]);
						}
					}
					TargetChar = list2.ToArray();
					list2 = null;
				}
				else if (array.Length > 1)
				{
					TargetChar = array;
				}
			}
		}
		else
		{
			TargetChar = new Char[list.Count];
			for (int j = 0; j < TargetChar.Length; j++)
			{
				if (!(list[j] == null))
				{
					TargetChar[j] = list[j];
				}
			}
		}
	}
}
