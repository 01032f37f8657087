using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Holds one trigger firing. The fields are set in RunSpecialEvent before Process_SpecialEvent
/// reads them, so an instance handles one event at a time.
/// </summary>
public class TriggerSpecialEvent_Base
{
	protected GameObject goHitChar;
	protected GameObject goAttackChar;
	
	protected object[] objEvents;
	protected Info_Trigger.Master_Trigger currentTriggerInfo;
	protected TriggerSpecialEvent_WhatBase triggerSpecialEvent_WhatBase;
	
	public void RunSpecialEvent(GameObject goHit, GameObject goAttacker, Info_Trigger.Master_Trigger triggerInfo, params object[] objs)
	{
		objEvents = objs;

		goHitChar = goHit;
		goAttackChar = goAttacker;
		
		currentTriggerInfo = triggerInfo;
		
		// 트리거 정보의 WhatType에 대한 값들의 Handler를 생성한다.
		triggerSpecialEvent_WhatBase = TriggerSpecialEvent_WhatBase.InitTriggerSpecialEvent_WhatType(triggerInfo, goHit, goAttacker); 

		Process_SpecialEvent();
	}
	
	/// <summary>
	/// goAttackChar must not be null, because its Char component is read directly in the filter
	/// step below. A null goHitChar is allowed and passes a null hit character on.
	/// </summary>
	protected List<Char> GetTargetObject_Who()
	{
		Char hitChar = goHitChar != null ? goHitChar.GetComponent<Char>() : null;
		// 누구에게 하느냐
		List<Char> charList = MonoSingleton<SkillManager>.instance.TargetSetting(CharManager.GetComponentChar(goAttackChar), currentTriggerInfo.iTargetWho, new Info_Skill.Master_Skill(), null, null, hitChar).ToList();

		// 해당 종족 또는 직업에 따라 추가 설정해줌 
		charList = goAttackChar.GetComponent<Char>().GetTargetSetting_PropertyType(charList, currentTriggerInfo.TargetWho_Tribe, currentTriggerInfo.TargetWho_JobClass);		
	
		return charList;
	}
	
	// 항목별로 별도로 짜는 부분
	protected virtual void Process_SpecialEvent()
	{
		
	}
}


// 캐릭터가 죽었을 때 다른 캐릭터가 급변하는 종류의 부분.
public class TriggerSpecialEvent_DeleteCharSomeEvent : TriggerSpecialEvent_Base
{
	protected override void Process_SpecialEvent()
	{
		List<Char> charList = GetTargetObject_Who();
		
		if(charList != null)
		{
			// 죽은 자 == 내가 죽은 경우이므로
			// 죽은 캐릭터와 이벤트 발생원이 같을 경우 DeleteCharSomeEvent 이벤트가 발생하지 않는다.
			// 죽은 캐릭터를 Trigger.dll을 통해 조건확인하여 로직처리 시, 죽은 캐릭터가 파괴되는 상황 방지
			if(goHitChar == goAttackChar)
			{
				Debug.LogWarning("DelectCharSomeEvent 트리거가 발동하지 않는다. 내가 죽었는데 내가 이벤트를 일으키는 상황");
				return;
			}
			
			for(int i=0; triggerSpecialEvent_WhatBase != null && i<charList.Count; ++i)
			{
				// 여기서 charList 에 대한 정보를 objEvents를 통해 전달한다.
				triggerSpecialEvent_WhatBase.Run_Become(charList[i], currentTriggerInfo.iTargetBecome, objEvents);
			}
		}		
	}
}



public class TriggerSpecialEvent_GiveDamageToSomeEvent : TriggerSpecialEvent_Base
{
	protected override void Process_SpecialEvent()
	{
		List<Char> charList = GetTargetObject_Who();
		
		if(charList != null)
		{
			for(int i=0; triggerSpecialEvent_WhatBase != null && i<charList.Count; ++i)
			{
				triggerSpecialEvent_WhatBase.Run_Become(charList[i], currentTriggerInfo.iTargetBecome, objEvents);
			}
		}		
	}	
}

// 피격시 체력을 회복시키는 것과 같은 종류.. 
public class TriggerSpecialEvent_CreateCharSomeEvent : TriggerSpecialEvent_Base
{
}






public class TriggerSpecialEvent_WhatBase
{
	/// <summary>
	/// Returns null for any iTargetWhat value not handled below; callers must allow for that.
	/// </summary>
	public static TriggerSpecialEvent_WhatBase InitTriggerSpecialEvent_WhatType(Info_Trigger.Master_Trigger trigger, GameObject goHit_, GameObject goAttacker_)
	{
		TriggerSpecialEvent_WhatBase triggerSpecialEvent_What = null;
		switch((Info_Trigger.eTriggerSubConditionStatChange)trigger.iTargetWhat)
		{
		case Info_Trigger.eTriggerSubConditionStatChange.HP :
			triggerSpecialEvent_What = new TriggerSpecialEvent_What_HP();
			break;
		
		case Info_Trigger.eTriggerSubConditionStatChange.USESKILL_HITTARGET :
			// goHit 대상이 goAttacker 대상으로 대미지가 들어가는 것이다. 즉. 맞아서 공격하는것.
			triggerSpecialEvent_What = new TriggerSpecialEvent_What_UseSkill(goHit_, goAttacker_, trigger);
			break;
			
		case Info_Trigger.eTriggerSubConditionStatChange.USESKILL_ATTACKER :
			// goAttacker 대상이 goHit 대상으로 대미지가 들어가는 것이다. 즉. 맞던말던 공격하는것.
			triggerSpecialEvent_What = new TriggerSpecialEvent_What_UseSkill(goAttacker_, goHit_, trigger);
			break;
		}

		return triggerSpecialEvent_What;
	}
	
	public virtual void Run_Become(Char WhoChar, int targetBecome, params object[] objEvents)
	{
	}
	
}

// 캐릭터 숫자를 기준으로 -_-; 동일 종류의 것 ...
public class TriggerSpecialEvent_What_CharacterCountEvent : TriggerSpecialEvent_WhatBase
{
	public TriggerSpecialEvent_What_CharacterCountEvent(int buff_ID)
	{
	}
}


// HP값을 보충시킴
public class TriggerSpecialEvent_What_HP : TriggerSpecialEvent_WhatBase
{
	public override void Run_Become(Char WhoChar, int targetBecome, params object[] objEvents)
	{
		// WhoChar가 없다. HP처리해줄 타겟이 없다는 이야기다.
		if(WhoChar == null)
			return;
		
		Info_Trigger.eTriggerSubConditionStatChange_Sub what = (Info_Trigger.eTriggerSubConditionStatChange_Sub)targetBecome;

		switch(what)
		{
		case Info_Trigger.eTriggerSubConditionStatChange_Sub.INCREASE :
			// objEvents[0] must be a boxed int, or the cast throws. Abs makes negative amounts
			// heal too: -30 recovers 30.
			WhoChar.HP_Recovery( Mathf.Abs((int)objEvents[0]) );
			break;
		}
	}
}


// 스킬 사용 종류
public class TriggerSpecialEvent_What_UseSkill : TriggerSpecialEvent_WhatBase
{
	/// <summary>
	/// Each instance builds its own option-to-handler table, so Add cannot hit a duplicate key.
	/// </summary>
	public TriggerSpecialEvent_What_UseSkill(GameObject goUseSkillChar_, GameObject goTarget_, Info_Trigger.Master_Trigger trigger_)
	{
		goUseSkillChar = goUseSkillChar_;
		goTarget = goTarget_;
		trigger = trigger_;
		dicUseSkillProcess.Add(eStaticSkillOption.NONE, new deleStaticSkillProcess(deleStaticSkillProcess_None));
		dicUseSkillProcess.Add(eStaticSkillOption.NOT_USE, new deleStaticSkillProcess(deleStaticSkillProcess_NotUse));
		dicUseSkillProcess.Add(eStaticSkillOption.OTHER_TRIGGER, new deleStaticSkillProcess(deleStaticSkillProcess_OtherTrigger));
		dicUseSkillProcess.Add(eStaticSkillOption.OTHER_SKILL, new deleStaticSkillProcess(deleStaticSkillProcess_OtherSkill));
	}
	
	protected GameObject goUseSkillChar;
	protected GameObject goTarget;
	protected Info_Trigger.Master_Trigger trigger;
	protected float fDelayTime;
	protected int iIfHit_DamageValue;
	
	public enum eStaticSkillOption
	{
		NONE,				// 아무것도 없음
		NOT_USE,			// 사용한 스킬이 각성상태(사용할 수 없음) 임
		OTHER_TRIGGER,		// 발동 후 현재 발동한 스킬이 아닌 다른 스킬을 세팅
		OTHER_SKILL,		// 발동 후 다른 스킬을 세팅
	}
	
	protected Dictionary<eStaticSkillOption, deleStaticSkillProcess> dicUseSkillProcess = new Dictionary<eStaticSkillOption, deleStaticSkillProcess>();
	
	public override void Run_Become (Char WhoChar, int targetBecome, params object[] objEvents)
	{
		// goTarget may be null; a null target character is then passed on below.
		if(goUseSkillChar == null)
			return;
		
		Char spellChar = CharManager.GetComponentChar(goUseSkillChar);
		if(spellChar == null)
			return;
		
		// 스킬에 이벤트가 없을 시 101580 이펙트의 iIf_HitSkill_Value_1 에 대미지를 연산
		if (objEvents.Length > 0) {
			this.iIfHit_DamageValue = (int)objEvents[0] * trigger.byTargetBecomeSkillDamage_MultiValue;
		}
		
		// 캐릭터의 무효화 리스트에 해당 스킬이 등록되있는지 검사 => WhoChar:한테 Add => AddListStaticSkill
		bool bCondition = MonoSingleton<SkillStaticManager>.instance.AddListStaticSkill(WhoChar, trigger.iTargetBecome);
		
		// 무효화 상태에 따른 처리 Process
		dicUseSkillProcess[(eStaticSkillOption)trigger.iTargetBecome_Static].Invoke(spellChar, goTarget != null ? goTarget.GetComponent<Char>() : null, bCondition, objEvents);
	}
	
	/// <summary>
	/// Casts regardless of bPermissionUseSkill.
	/// </summary>
	private bool deleStaticSkillProcess_None(Char castChar, Char targetChar, bool bPermissionUseSkill, params object[] objEvents)
	{
		MonoSingleton<SkillManager>.instance.CreateSkillCustom(castChar, trigger.iTargetBecome, null, null, null, this.iIfHit_DamageValue, null, targetChar);
		return true;
	}
							 
	private bool deleStaticSkillProcess_NotUse(Char castChar, Char targetChar, bool bPermissionUseSkill, params object[] objEvents)
	{
		// 사용하면 된다.
		if(bPermissionUseSkill == true)
		{
			MonoSingleton<SkillManager>.instance.CreateSkillCustom(castChar, trigger.iTargetBecome, null, null, null, this.iIfHit_DamageValue, null, targetChar);
			return true;
		}		
		return false;
	}
	
	private bool deleStaticSkillProcess_OtherTrigger(Char castChar, Char targetChar, bool bPermissionUseSkill, params object[] objEvents)
	{
		// 일단 해제는 해주어야한다.
		if(deleStaticSkillProcess_NotUse(castChar, targetChar, bPermissionUseSkill, objEvents) == false)
			MonoSingleton<TriggerManager>.instance.RunTriggerSpecialRules(this.goUseSkillChar, this.goTarget, MonoSingleton<Info_Manager>.instance.Trigger.GetTriggerInfo(trigger.iTargetBecome_Sub), objEvents);
		return true;
	}
	
	private bool deleStaticSkillProcess_OtherSkill(Char castChar, Char targetChar, bool bPermissionUseSkill, params object[] objEvents)
	{
		// 일단 해제는 해주어야한다.
		if(deleStaticSkillProcess_NotUse(castChar, targetChar, bPermissionUseSkill, new object[0]) == false)
			MonoSingleton<SkillManager>.instance.CreateSkillCustom(castChar, trigger.iTargetBecome_Sub);
		return true;
	}
	
	~TriggerSpecialEvent_What_UseSkill()
	{
		this.dicUseSkillProcess = null;
	}
}
