/*
 * Runs boss raid behaviour for one stage. InitRaidManager loads the raid table's skill schedule,
 * damage pattern and condition-change list, and Update then drives them each frame while a
 * summoner boss exists and the battle is running. Boss skills fire in one of two ways: sequence
 * modes run one entry at a time, chained through Invoke and the isEnableSkill gate, while
 * individual modes start every timed entry at once, each on its own coroutine. Condition changes
 * step through a fixed-size list on damage or timer triggers and can chain to another pattern.
 * Other systems query the damage pattern through the Is and Check methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RaidManager : MonoSingleton<RaidManager> 
{
	public enum REPETITION
	{
		NONE = 0,
		SEQUENCE_ONCE = 1,
		INDIVIDUAL_ONCE = 2,
		SEQUENCE_LOOP = 3,
		INDIVIDUAL_LOOP = 4,
	}

	public enum USE_SKILL_TYPE
	{
		NONE = 0,
		TIME = 1,
		BOSS_DAMAGE = 2,
		SUMMONER_HP = 3,
		SUMMON_COUNT = 4,
	}

	public enum CHANGE_TYPE
	{
		NONE = 0,
		DAMAGE = 1,
		TIME = 2,
	}
	
	public enum CONDITION_TYPE
	{
		NONE = 0,
		ATTRIBUTE = 1,
		IMMUNITY = 2,
	}

	public enum DAMAGE_TYPE
	{
		NONE = 0,
		DEBUFF = 1,
		FIXED_DAMAGE = 2,
		SPECIFIC_ATTACK = 3,
		SPECIFIC_ATTRIBUTE = 4,
	}

	private bool isRaidMode = false;
	private int raidTablePID = 0;
	private REPETITION eRaidRepetition = REPETITION.NONE;

	private int currentSkillIdx = 0;
	private int currentSlotIdx = 0;
	/// <summary>
	/// Boss skill ids per slot, refreshed from the boss's PID in UpdateRaid only while
	/// isEnableSkill is true. Raid entries name a 1-based slot, so slot 1 reads index 0.
	/// </summary>
	private int[] skillPID = new int[MAX_SKILL];
	private int[] skillSlot = new int[MAX_SKILL];
	private int[] timeSec = new int[MAX_SKILL];
	private int currentSkillPID = 0;
	/// <summary>
	/// Gate for UpdateRaid. It is cleared once a timed sequence entry is scheduled or the
	/// individual timers are started, and IvkUseBossSkill sets it again when another sequence entry
	/// should run.
	/// </summary>
	private bool isEnableSkill = false;

	// 현재 참여중인 보스 캐릭터 
	private Char bossChar = null;

	// 피해 패턴
	public int damagePatternPID = 0;
	private List<Info_Raid.sRaidSkill> listRaidSkill = new List<Info_Raid.sRaidSkill>();

	// 상태변화
	private int conditionChangePID = 0;
	private int ChangeConditionType = 0;
	private List<Info_Raid.sRaidCondition> listRaidCondition = new List<Info_Raid.sRaidCondition>();
	private int currentConditionIdx = 0;
	/// <summary>
	/// Handle of the running condition timer, kept so the coroutine can stop itself after firing.
	/// </summary>
	private IEnumerator coroutine_condidion = null;

	private int[] damagePatternValue = new int[MAX_DAMAGE_PATTERN_VALUE];

	private bool enableConditionTime = true;

	public int damagePatternType { get; private set; }

	public bool isEnableDebuff { get; private set; }

	public int countConditionRepetition { get; private set; }

	/// <summary>
	/// Per-entry timer handles for individual modes, kept so an INDIVIDUAL_ONCE timer can stop
	/// itself after its first firing.
	/// </summary>
	private IEnumerator[] coroutine_skill = new IEnumerator[MAX_SKILL];

	/// <summary>
	/// Damage패턴 Type발동할 인덱스최대값
	/// </summary>
	public const int MAX_DAMAGE_PATTERN_VALUE = 10;
	private const int MAX_SKILL = 4;
	public const int MAX_CONDITION_CHANGE = 3;

	/// <summary>
	/// Update does nothing until this sets isRaidMode. Table repetition values other than 1 to 4
	/// leave the mode at NONE, and UpdateRaid then dispatches nothing.
	/// </summary>
	public void InitRaidManager(int stagePID) 
	{
		// Clears the previous raid state and cancels its pending coroutines and Invoke before
		// loading, so timers from an earlier stage cannot fire into this one.
		Reset();

		Info_Map infoMap = MonoSingleton<Info_Manager> .instance.Map;
		this.raidTablePID = infoMap.GetRaidTableIndex(stagePID);
		Debug.Log ("raidTablePID: " + this.raidTablePID);

		// Skill
		Info_Raid infoRaid = MonoSingleton<Info_Manager> .instance.Raid;
		infoRaid.GetRaidSkillByListRef(this.raidTablePID, ref listRaidSkill);

		int iRaidRepetition = infoRaid.GetRaidSkillRepetition(this.raidTablePID);
		if (iRaidRepetition != -1)
		{
			if (iRaidRepetition == 1) 
			{
				this.eRaidRepetition = REPETITION.SEQUENCE_ONCE;
			} 
			else if (iRaidRepetition == 2) 
			{
				this.eRaidRepetition = REPETITION.INDIVIDUAL_ONCE;
			}
			else if (iRaidRepetition == 3) 
			{
				this.eRaidRepetition = REPETITION.SEQUENCE_LOOP;
			} 
			else if (iRaidRepetition == 4)
			{
				this.eRaidRepetition = REPETITION.INDIVIDUAL_LOOP;
			} 
		}

		// isRaidMode
		this.isRaidMode = true;
		this.isEnableSkill = true;

		// 피해패턴 Initialize
		damagePatternPID = infoRaid.GetRaidSkillDamagePattern(this.raidTablePID);
		if (damagePatternPID > 0)
		{
			Debug.Log ("DamagePattern PID: " + damagePatternPID);
		}

		damagePatternType = infoRaid.GetDamagePatternType(damagePatternPID);
		infoRaid.GetDamagePatternValue(damagePatternPID, ref damagePatternValue);

		// 상태변화 Initialize
		ResetCondition();
		conditionChangePID = infoRaid.GetRaidSkillConditionChange(this.raidTablePID);
		if (conditionChangePID != -1) {
			Debug.Log("conditionChange PID: " + conditionChangePID);
		}
		// ResetCondition runs first so the counters start at zero before InitCondition loads the
		// list and repetition count for this PID.
		InitCondition();

		// 디버프 무효
		int iDebuffKind = infoRaid.GetRaidSkillDebuff(this.raidTablePID);
		// Debuff kind 0 enables debuffs and 1 disables them. A value of -1, or any other value,
		// keeps the true that Reset set.
		if (iDebuffKind != -1) 
		{
			if (iDebuffKind == 0)
			{
				this.isEnableDebuff = true;
			}

			else if (iDebuffKind == 1)
			{
				this.isEnableDebuff = false;
			}
		}
	}

	private void InitCondition()
	{
		Info_Raid infoRaid = MonoSingleton<Info_Manager> .instance.Raid;
		int changeConditionType = infoRaid.GetChangeConditionType(conditionChangePID);
		Debug.Log ("ChangeConditionType: " + changeConditionType);

		infoRaid.GetRaidConditionByListRef(conditionChangePID, ref listRaidCondition);

		var condition_repetition = infoRaid.GetChangeConditionRepetition(conditionChangePID);
		Debug.Log ("condition_repetition: " + condition_repetition);
		// Number of extra passes UpdateCondition may make over the condition list after the first
		// pass completes.
		countConditionRepetition = condition_repetition;

		var condition_nextPattern = infoRaid.GetChangeConditionNextPattern(conditionChangePID);
		Debug.Log ("condition_nextPattern: " + condition_nextPattern);
	}

	private void Reset() 
	{
		this.raidTablePID = 0;
		this.listRaidSkill.Clear();
		this.listRaidCondition.Clear();
		this.isRaidMode = false;
		this.currentSkillIdx = 0;
		this.currentSkillPID = 0;
		this.currentSlotIdx = 0;
		eRaidRepetition = REPETITION.NONE;
		damagePatternPID = 0;
		damagePatternType = 0;
		for (int i = 0; i < MAX_DAMAGE_PATTERN_VALUE; ++i)
		{
			this.damagePatternValue[i] = 0;
		}
		this.isEnableDebuff = true;
		StopAllCoroutines ();
		CancelInvoke("IvkUseBossSkill");
	}

	private void ResetCondition()
	{
		conditionChangePID = 0;
		ChangeConditionType = 0;
		currentConditionIdx = 0;
		enableConditionTime = true;
		countConditionRepetition = 0;
	}

	private void Update() 
	{
		if (isRaidMode == false)
		{
			return;
		}

		// The boss is fetched every frame, so a replaced summoner is picked up at once. Without a
		// boss, neither skills nor conditions advance.
		bossChar = MonoSingleton<CharManager> .instance.Get_Monster_Summoner_Char();
		if (bossChar == null)
		{
			return;
		}

		if (MonoSingleton<StageManager> .instance.bBattle == false )
		{
			return;
		}

		if (raidTablePID > 0)
		{
			UpdateRaid();
		}

		if (conditionChangePID > 0)
		{
			UpdateCondition();
		}
	}

	// 레이드 스킬 사용
	private void UpdateRaid()
	{
		if (isEnableSkill == false)
		{
			return;
		}
		// Slot ids are refreshed only while the gate is open, so a timer that fires later uses the
		// ids read on the last enabled frame.
		for (int i = 0; i < MAX_SKILL; ++i)
		{
			skillPID[i] = MonoSingleton<Info_Manager> .instance.Char.GetCharSkillPID (bossChar.GetPID(), i);
		}
		switch (eRaidRepetition)
		{
		case REPETITION.SEQUENCE_ONCE:
		case REPETITION.SEQUENCE_LOOP:
			OnSequence();
			break;

		case REPETITION.INDIVIDUAL_ONCE:
		case REPETITION.INDIVIDUAL_LOOP:
			OnIndividual();
			break;
		}
	}

	private void OnIndividual()
	{
		if (isEnableSkill == false)
		{
			return;
		}
		// Indexes the first MAX_SKILL table entries directly, so the raid skill list is expected
		// to hold at least four entries.
		for (int i = 0; i < MAX_SKILL; ++i)
		{
			switch (listRaidSkill[i].useSkillType)
			{
			case (int)USE_SKILL_TYPE.NONE:
				break;
			case (int)USE_SKILL_TYPE.TIME:
				OnIndividualTime(i);
				break;

			case (int)USE_SKILL_TYPE.BOSS_DAMAGE:
				OnIndividualBossDamage(i);
				break;

			case (int)USE_SKILL_TYPE.SUMMONER_HP:
				break;

			case (int)USE_SKILL_TYPE.SUMMON_COUNT:
				break;
			}
		}
		// Closing the gate after one pass means each timed entry's coroutine starts once per
		// InitRaidManager; the coroutines themselves handle repetition.
		isEnableSkill = false;
	}

	private void OnIndividualTime(int skillIdx)
	{
		timeSec[skillIdx] = listRaidSkill[skillIdx].useSkillValue;
		skillSlot[skillIdx] = listRaidSkill[skillIdx].UnitSkill;
		coroutine_skill[skillIdx] = CoUseBossSkill(timeSec[skillIdx], skillIdx);
		StartCoroutine(coroutine_skill[skillIdx]);

	}

	private void OnIndividualBossDamage(int skillIdx)
	{
	}

	
	/// <summary>
	/// Waits, fires and repeats. For example, with useSkillValue 10 and UnitSkill 2 it casts
	/// skillPID[1] every 10 seconds in INDIVIDUAL_LOOP, or once at 10 seconds in INDIVIDUAL_ONCE. A
	/// zero skill id skips the cast, but ONCE mode still stops afterwards.
	/// </summary>
	private IEnumerator CoUseBossSkill(int timeSec, int idx)
	{
		while (true)
		{
			yield return new WaitForSeconds(timeSec);
			var skillSlot = this.skillSlot[idx];
			Debug.Log ("slotIdx: " + skillSlot);
			currentSkillPID = skillPID[skillSlot - 1];
		
			Debug.Log ("currentSkillPID: " + currentSkillPID);
		
			if (currentSkillPID != 0)
			{
				// 스킬 발동
				OnUseBossSkill(skillSlot, currentSkillPID, false);
			}
			if (eRaidRepetition == REPETITION.INDIVIDUAL_ONCE)
			{
				StopCoroutine(coroutine_skill[idx]);
			}
		}
	}

	private void OnSequence()
	{
		switch (listRaidSkill[currentSkillIdx].useSkillType)
		{
		case (int)USE_SKILL_TYPE.NONE:
			break;
			
		case (int)USE_SKILL_TYPE.TIME:
			OnSequenceTime();
			break;
			
		case (int)USE_SKILL_TYPE.BOSS_DAMAGE:
			OnOnSequenceBossDamage();
			break;
			
		case (int)USE_SKILL_TYPE.SUMMONER_HP:
			break;
			
		case (int)USE_SKILL_TYPE.SUMMON_COUNT:
			break;
		}


		// Moves to the next entry. Reaching the end or a NONE entry either wraps to 0 in
		// SEQUENCE_LOOP or closes the gate for good. Example with entries TIME 5 s slot 1, TIME 3
		// s slot 2, NONE: SEQUENCE_ONCE casts slot 1 at 5 s, then slot 2 three seconds after it
		// fires, then stops; SEQUENCE_LOOP restarts at entry 0.
		currentSkillIdx++;
		if (currentSkillIdx >= MAX_SKILL)
		{
			if (eRaidRepetition == REPETITION.SEQUENCE_LOOP)
			{
				currentSkillIdx = 0;
			}
			else
			{
				isEnableSkill = false;
			}
		}
		else
		{
			int useSkillType = listRaidSkill[currentSkillIdx].useSkillType;

			if (useSkillType == (int)USE_SKILL_TYPE.NONE)
			{
				if (eRaidRepetition == REPETITION.SEQUENCE_LOOP)
				{
					currentSkillIdx = 0;
				}
				else
				{
					isEnableSkill = false;
				}
			}
		}
	}

	private void OnSequenceTime()
	{
		int timeSec = listRaidSkill[currentSkillIdx].useSkillValue;
		currentSlotIdx = listRaidSkill[currentSkillIdx].UnitSkill;
		currentSkillPID = skillPID[currentSlotIdx - 1];

		// The cast is delayed by Invoke, with the slot and skill id captured now in currentSlotIdx
		// and currentSkillPID. Closing the gate keeps UpdateRaid from scheduling the next entry
		// before this one fires.
		Invoke("IvkUseBossSkill", timeSec);

		isEnableSkill = false;
	}

	private void OnOnSequenceBossDamage()
	{
		int damage = listRaidSkill[currentSkillIdx].useSkillValue;

		if (bossChar.TotalAttackDamage >= damage)
		{
		}
	}

	// 보스 스킬 사용
	private void IvkUseBossSkill()
	{
		OnUseBossSkill(currentSlotIdx, currentSkillPID, false);
		// Reopens the gate for the entry OnSequence already advanced to. This happens always in
		// SEQUENCE_LOOP, and otherwise only while that entry is in range and is not NONE.
		isEnableSkill = eRaidRepetition == REPETITION.SEQUENCE_LOOP
			|| (currentSkillIdx < MAX_SKILL && listRaidSkill[currentSkillIdx].useSkillType != (int)USE_SKILL_TYPE.NONE);
	}
	
	/// <summary>
	/// isCondition only changes the log line; raid casts and condition casts both go through
	/// SkillManager with the boss as caster.
	/// </summary>
	private void OnUseBossSkill(int slotIdx, int skillPID, bool isCondition)
	{
		if(bossChar == null)
		{
			return;
		}

		if (isCondition == true)
		{
			Debug.Log("상태변경 스킬발동 slotIdx: " + slotIdx + " SkillPID: " + skillPID + " Time: " + Time.time);
		}
		else
		{
			Debug.Log("레이드 스킬발동 slotIdx: " + slotIdx + " SkillPID: " + skillPID + " Time: " + Time.time);
		}

		MonoSingleton<SkillManager> .instance.CreateSkill (bossChar, slotIdx, skillPID, false);

	}

	public bool IsEnableDamagePattern(ref bool[] buffType)
	{
		// 상태이상
		if (damagePatternType == (int)DAMAGE_TYPE.DEBUFF)
		{
			for (int i = 0; i < MAX_DAMAGE_PATTERN_VALUE; ++i)
			{
				int value = damagePatternValue[i];
				// A value of 99 matches whatever states the target has. Any other value is an
				// index into buffType, and the first flagged index returns true. For example,
				// values {3, 0, ...} with buffType[3] true return true on the first entry.
				if (value == 99)
				{
					Debug.Log ("모든 상태이상에 데미지가 들어갈수있다. ");
					return true;
				}
				else 
				{
					if (buffType[value] == true)
					{
						Debug.Log ("지정된 상태이상 조건에 걸려있다. 그러므로 데미지가 들어갈수 있다.");
						return true;
					}
				}
			}
		}

		return false;
	}

	public bool IsFixedDamagePattern(ref int damage)
	{
		// 고정데미지 
		if (damagePatternType == (int)DAMAGE_TYPE.FIXED_DAMAGE)
		{
			// The first pattern value is the fixed damage. The caller's damage is overwritten only
			// when this returns true.
			damage = damagePatternValue[0];
			return true;
		}

		return false;
	}

	public bool CheckSpecificAttack(int skillPID, bool basicAttack)
	{
		// 특정 공격
		if (damagePatternType == (int)DAMAGE_TYPE.SPECIFIC_ATTACK)
		{
			Info_Skill.Master_Skill masterSkill = MonoSingleton<Info_Manager> .instance.Skill.GetSkillData (skillPID, false);

			// 캐릭터 스킬
			var unitType = damagePatternValue[0];
			// The first pattern value picks the accepted source: 1 means any skill that is not
			// ACCOUNT_SKILL, 2 means basic attacks as flagged by the caller, and 3 means
			// ACCOUNT_SKILL skills only. Other values accept nothing.
			if (unitType == 1)
			{
				if(masterSkill.eUseType != Info_Skill.eSKILL_USE_TYPE.ACCOUNT_SKILL)
				{
					return true;
				}
			}

			// 기본 공격
			else if (unitType == 2)
			{
				if (basicAttack == true)
				{
					return true;
				}
			}

			// 어빌리티 스킬
			else if (unitType == 3)
			{

				if(masterSkill.eUseType == Info_Skill.eSKILL_USE_TYPE.ACCOUNT_SKILL)
				{
					return true;
				}
			}
		}

		return false;
	}

	public bool CheckSpecificAttribute(int attributeIndex)
	{
		// 특정 속성
		if (damagePatternType == (int)DAMAGE_TYPE.SPECIFIC_ATTRIBUTE)
		{
			if (attributeIndex == damagePatternValue[0])
			{
				return true;
			}
		}

		return false;
	}

	private void UpdateCondition()
	{
		if (conditionChangePID <= 0)
		{
			return;
		}

		// A full pass over the MAX_CONDITION_CHANGE entries uses up one repetition and restarts at
		// entry 0, switching to the next pattern when the table names one. With no repetitions
		// left, conditions stop. Example: repetition 1 gives two passes over the same three
		// conditions, then nothing.
		if (currentConditionIdx >= MAX_CONDITION_CHANGE)
		{
			if (countConditionRepetition > 0)
			{
				countConditionRepetition--;
				currentConditionIdx = 0;
				Info_Raid infoRaid = MonoSingleton<Info_Manager> .instance.Raid;
				var condition_nextPattern = infoRaid.GetChangeConditionNextPattern(conditionChangePID);
				Debug.Log ("condition_nextPattern: " + condition_nextPattern);

				if (condition_nextPattern > 0)
				{
					Debug.Log ("다음 상태패턴으로 변경: " + condition_nextPattern);
					// ResetCondition zeroes the repetition count, and InitCondition then loads the
					// next pattern's own count and list.
					ResetCondition();
					conditionChangePID = condition_nextPattern;
					InitCondition();
				}
			}

			else
			{
				return;
			}

		}

		// Reads entries up to index MAX_CONDITION_CHANGE - 1, so each condition list is expected
		// to hold three entries.
		var type = listRaidCondition[currentConditionIdx].type;

		int changeValue = listRaidCondition[currentConditionIdx].changeValue;

		/* 데미지 조건 */
		if (type == (int)CHANGE_TYPE.DAMAGE)
		{
			// 보스의 데미지 합계가 damage 이상이 될 때 상태 변경
			if (bossChar.TotalAttackDamage >= changeValue)
			{
				// TotalAttackDamage is cumulative, so after a higher threshold is met, a following
				// DAMAGE entry with a lower threshold fires on the next frame.
				OnChangeCondition();
			}
		}
		/* 시간 조건 */
		else if (type == (int)CHANGE_TYPE.TIME)
		{
			// The flag allows one timer per TIME entry. The timer starts on the first frame this
			// entry is current, and its wait counts from then.
			if (enableConditionTime == true)
			{
				coroutine_condidion = CoChnageCondition(changeValue);
				StartCoroutine(coroutine_condidion);
				enableConditionTime = false;
			}
		}
	}

	private IEnumerator CoChnageCondition(int timeSec)
	{
		while (true)
		{
			yield return new WaitForSeconds(timeSec);
			OnChangeCondition();
			// The coroutine stops itself after one firing. Setting the flag back lets
			// UpdateCondition start a timer for the following entry.
			StopCoroutine(coroutine_condidion);
			enableConditionTime = true;
		}
	}

	private void OnChangeCondition()
	{
		if (bossChar == null)
		{
			return;
		}

		int value = listRaidCondition[currentConditionIdx].value;
		Info_Raid infoRaid = MonoSingleton<Info_Manager> .instance.Raid;
		// The change kind is read from the table for the current pattern on each change.
		int changeConditionType = infoRaid.GetChangeConditionType(conditionChangePID);
		if (changeConditionType == (int)CONDITION_TYPE.ATTRIBUTE)
		{
			Debug.Log ("OnChangeCondition - ChangeAttribute - attValue: " + value);
			bossChar.ChangeAttribute(value);

		}

		else if (changeConditionType == (int)CONDITION_TYPE.IMMUNITY)
		{
			Debug.Log ("OnChangeCondition - IMMUNITY -  attValue: " + value);
			// For immunity, the condition's value is cast as a skill id through OnUseBossSkill
			// with slot index 5.
			int slotIdx = 5;
			OnUseBossSkill(slotIdx, value, true);
		}

		// The index advances whichever kind matched, and also when none did. A missing boss
		// returns earlier and leaves the index unchanged.
		currentConditionIdx++;
	}
}
