/*
 * Fires a skill object's skills on a cooldown. Init stores the add-object data, collects its
 * positive skill IDs and maps the ORDER and RANDOM use patterns to the two pickers. StartPattern
 * arms the cooldown and enables the component, which Awake left disabled. Each FixedUpdate, unless
 * the skill-button pause flag is set, lowers the cooldown, runs the picker for the data's use
 * pattern when it runs out, then calls UpdatePlay for subclass movement.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPattern_Base : MonoBehaviour
{
    protected Info_AddObject.cAddObject_Base addObjectBase; // 일단은 Setting 자료형만 복사 받는다

    /// <summary>
    /// Next list position for ORDER; RANDOM overwrites it with its pick.
    /// </summary>
    int useSkill_Index = 0; // 발동할스킬index

    protected float fSkill_CoolTime; // 패턴쿨타임
    protected float fSkill_CurrentCoolTime; // 패턴쿨타임

    protected Char myChar;
    protected int iCalledSkillID;
    SkillTable_Data useSkillTableData;

    /// <summary>
    /// Holds only positive IDs, so positions here need not match the data's fixed slots.
    /// </summary>
    List<int> listSkill_ID = new List<int>();
    
    protected Dictionary<Info_AddObject.eSKILL_USE_PATTERN, deleCallBackFunction> dicUseSkillType = new Dictionary<Info_AddObject.eSKILL_USE_PATTERN, deleCallBackFunction>();
    
    public virtual void Init(Info_AddObject.cAddObject_Base addObjectBase_)
    {
        addObjectBase = addObjectBase_;
        
        useSkill_Index = 0;

        if (addObjectBase.iSkill_ID1 > 0)
        {
            listSkill_ID.Add( addObjectBase.iSkill_ID1);
        }
        if (addObjectBase.iSkill_ID2 > 0)
        {
            listSkill_ID.Add(addObjectBase.iSkill_ID2);
        }
        if (addObjectBase.iSkill_ID3 > 0)
        {
            listSkill_ID.Add(addObjectBase.iSkill_ID3);
        }

        dicUseSkillType.Clear();
        dicUseSkillType.Add( Info_AddObject.eSKILL_USE_PATTERN.ORDER, new deleCallBackFunction( UseSkill));
        dicUseSkillType.Add( Info_AddObject.eSKILL_USE_PATTERN.RANDOM, new deleCallBackFunction( UseSkillRandom));
    }
    
    public virtual void StartPattern(Char callChar, int calledSkillID)
    {
        fSkill_CoolTime = addObjectBase.fSkill_CoolTime;
        // Zero makes the first skill fire on the first unpaused tick.
        fSkill_CurrentCoolTime = 0f;
        
        myChar = callChar;
        
        iCalledSkillID = calledSkillID;
        
        enabled = true;
    }
    
    public void ResetPattern()
    {
        useSkill_Index = 0;
        fSkill_CoolTime = addObjectBase.fSkill_CoolTime;
        fSkill_CurrentCoolTime = 0f;
    }

    protected virtual void Awake()
    {
        // Starts disabled, so FixedUpdate does nothing until StartPattern enables it.
        enabled = false;
    }
    
    private void UseSkillPlay()
    {
        if( listSkill_ID.Count <= 0 && useSkillTableData == null)
        {
            return;
        }
        
        fSkill_CurrentCoolTime -= Time.deltaTime;
        if (fSkill_CurrentCoolTime <= 0f)
        {
            dicUseSkillType[ addObjectBase.eSkillUsePattern].Invoke();

            // The timer is reset to the full cooldown instead of adding to it, so any overshoot is
            // dropped; e.g. cooldown 2 and a remainder of -0.01 restarts at 2.
            fSkill_CurrentCoolTime = fSkill_CoolTime;
        }
    }

    protected virtual void UpdatePlay() {}
    
    private void UseSkill()
    {
        int skillIndex = listSkill_ID[useSkill_Index];

        if (skillIndex > 0)
        {
            UseSkillProcess( skillIndex);
        }

        ++useSkill_Index;
        
        // Wraps to 0 after the last entry; e.g. three IDs fire at positions 0, 1, 2, 0.
        if (useSkill_Index >= listSkill_ID.Count)
        {
            useSkill_Index = 0;
        }
    }

    private void UseSkillRandom()
    {
        // The int overload of Random.Range excludes the max, so every list position can be picked.
        useSkill_Index = Random.Range(0, listSkill_ID.Count);
        int skillIndex = listSkill_ID[ useSkill_Index];

        UseSkillProcess( skillIndex);
    }

    private void UseSkillProcess(int skill_ID)
    {
        GameObject charObj = gameObject;
        if ( useSkillTableData != null)
        {
            MonoSingleton<SkillManager>.instance.CreateSkill_Object_OnlyEffectEditor( charObj, useSkillTableData);
        }
        else
        {
            // This object is added as a skill user only when the creator's skill needs a layer
            // change.
            if( MonoSingleton<SkillObjectPauseManager>.instance.IsNeedChangeLayer( myChar.cachingGO, iCalledSkillID))
            {
                MonoSingleton<SkillObjectPauseManager>.instance.AddSkillUsePlayer( charObj, skill_ID);
            }
            // The list skips empty IDs, so the fixed slot that holds skill_ID is passed here.
            int slot = skill_ID == addObjectBase.iSkill_ID1 ? 0 : (skill_ID == addObjectBase.iSkill_ID2 ? 1 : 2);
            MonoSingleton<SkillManager>.instance.CreateSkill_Object( charObj, slot, true);
        }
    }

    protected virtual void FixedUpdate()
    {
        if (MonoSingleton<SkillManager>.instance.bBtnSkill)
        {
            return;
        }

        // 공통적인 처리...
        UseSkillPlay();

        // 개별적인 처리...
        UpdatePlay();
    }
}
