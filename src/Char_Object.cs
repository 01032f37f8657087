/*
 * Runs a spawned skill object owned by a creator character. OnCreateChar stores the creator, the
 * add-object data and the disable callback, and attaches one movement pattern component chosen by
 * the data's action pattern. It then builds a child Skill_Object holder and one skill component
 * for each of the data's three skill IDs. OnSkillLoop activates the object, sets Direction from
 * the caster's X scale, starts the pattern and arms a delete timer. FixedUpdate counts that timer
 * down, and when it runs out SetInitDisable resets the pattern and deactivates the object. Besides
 * the slot skills, the object keeps extra skill components found by following each skill's
 * iStraightSkillID chain; these are rebuilt on every load and destroyed on teardown.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Char_Object : Char_Skill_Object, ISkillAccountCustom
{
    public Char CreatorChar;
    public GameObject Skill_Object;		// 스킬용...
    public Skill_Base[] SkillBaseData;	// 스킬스테이지 평상시 데이터...
    public Vector3 Direction = new Vector3();
    /// <summary>
    /// Set in InitChar_Object and read by pattern setup, skill loading and OnSkillLoop, so those
    /// calls need it set first.
    /// </summary>
    Info_AddObject.cAddObject_Base addObjectData;

    ObjectPattern_Base objectPatternBase;
    public deleDisableObjectCallBack deleObjectCallBack;
    /// <summary>
    /// Seconds left before the object disables itself; zero or less means FixedUpdate runs no
    /// countdown.
    /// </summary>
    public float fNeedDisableTime;

    /// <summary>
    /// Keyed by skill PID, so each chained skill gets at most one component; becomes null after
    /// OnDestroy.
    /// </summary>
    public Dictionary< int, Skill_Base> dicAddSkillCustomSkillBase = new Dictionary<int, Skill_Base>();
    
    public override Char GetChar()
    {
        return CreatorChar;
    }

    protected override void OnDestroy()
    {
        CreatorChar = null;
        Skill_Object = null;
        if( SkillBaseData != null)
        {
            for ( int i = 0; i < SkillBaseData.Length; ++i)
            {
                SkillBaseData[i] = null;
            }

            SkillBaseData = null;
        }
        addObjectData = null;
        objectPatternBase = null;
        deleObjectCallBack = null;


        // Passing true drops the dictionary itself after destroying its skill components, since
        // the object is going away.
        DestroySkillCustom(true);
        base.OnDestroy();
    }

    public void OnCreateChar(Char CreatorChar_, Info_AddObject.cAddObject_Base addObjectData_, deleDisableObjectCallBack deleObjectCallBack_)
    {
        // Order matters: init stores addObjectData and creates the pattern, and SetInfo_Object
        // then reads that data to load skills.
        InitChar_Object(CreatorChar_, addObjectData_, deleObjectCallBack_);
        SetInfo_Object();
    }
    
    void InitChar_Object(Char CreatorChar_, Info_AddObject.cAddObject_Base addObjectData_, deleDisableObjectCallBack deleObjectCallBack_)
    {
        CreatorChar = CreatorChar_;
        addObjectData = addObjectData_;
        deleObjectCallBack = deleObjectCallBack_;

        // A null creator logs and skips pattern setup, so objectPatternBase stays unset, while
        // OnCreateChar still goes on to load skills.
        if (CreatorChar == null)
        {
            Debug.LogError("Error...Not CharObject CreatorChar");
            return;
        }

        SetCharObjectPosition();
    }

    void SetInfo_Object()
    {
        Transform trChar = transform;

        // The holder is created only when no such child exists; otherwise the Skill_Object field
        // is not assigned here.
        if (trChar.FindChild("Skill_Object") == null)
        {
            Skill_Object = new GameObject("Skill_Object");
            Transform trSkillObj = Skill_Object.transform;
            trSkillObj.parent = trChar;
            trSkillObj.localPosition = Vector3.zero;
        }

        LoadSkill_Object();
    }

    void LoadSkill_Object()
    {
        List< int> lstObjSkillIndex = new List<int>();
        lstObjSkillIndex.Add(addObjectData.iSkill_ID1);
        lstObjSkillIndex.Add(addObjectData.iSkill_ID2);
        lstObjSkillIndex.Add(addObjectData.iSkill_ID3);

        // There is always one slot per data skill ID, so the slot index matches the ID's position;
        // e.g. IDs (12, 0, 7) give [skill, null, skill].
        SkillBaseData = new Skill_Base[lstObjSkillIndex.Count];
        for( int i = 0; i < lstObjSkillIndex.Count; i++ )
        {
            if( lstObjSkillIndex[ i] > 0)
            {
                Info_Skill.Master_Skill masterSkillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData( lstObjSkillIndex[ i], false);
                // Each slot skill is added at level 1 with Skill_Object as its holder.
                SkillBaseData[i] = MonoSingleton<SkillManager>.instance.Add_Skill_Object( gameObject, 1, 0, masterSkillData, Skill_Object);
            }
            else
            {
                SkillBaseData[i] = null;
            }
        }

        // Runs after the slots are filled, because the custom check walks SkillBaseData.
        AddInitSkillCustom_Check();
    }


    void SetCharObjectPosition()
    {
        // Each case attaches a different pattern component; only these four values assign
        // objectPatternBase, which the Init call below uses.
        switch (addObjectData.eActionPattern)
        {
            case Info_AddObject.eACTION_PATTERN.MOVE_PATTERN:
                objectPatternBase = gameObject.AddComponent<ObjectPattern_Move>();
                break;
            case Info_AddObject.eACTION_PATTERN.PIXED_POSITION:
                objectPatternBase = gameObject.AddComponent<ObjectPattern_Pixed>();
                break;
            case Info_AddObject.eACTION_PATTERN.FOLLOW_CREATOR:
                {
                    objectPatternBase = gameObject.AddComponent<ObjectPattern_FollowCreator>();
                }
                break;
            case Info_AddObject.eACTION_PATTERN.MOVE_PATTERN_FROM_CREATOR:
                objectPatternBase = gameObject.AddComponent<ObjectPattern_MoveFromCreator>();
                break;
        }

        objectPatternBase.Init(addObjectData);
    }

    public virtual void OnSkillLoop(Char castChar, int calledSkillID, GameObject goSkillTableDataLInker = null)
    {
        gameObject.SetActive( true);
        
        if( goSkillTableDataLInker != null)
        {
            SkillTable_Data stdLinker = goSkillTableDataLInker.GetComponent<SkillTable_Data>();
            if( stdLinker != null)
            {
            }
        }
        
        // A positive caster X scale makes the object face left. A mirrored negative scale (or
        // zero) makes it face right.
        float fScale = castChar.cachingTR.localScale.x;
        if (fScale > 0f)
        {
            Direction = Vector3.left;
        }
        else
        {
            Direction = Vector3.right;
        }

        // 방향값을 세팅한 이후, 패턴 쓰게 만듬...
        objectPatternBase.StartPattern( CreatorChar, calledSkillID);

        // Set after StartPattern; FixedUpdate counts down from this value, and a value of zero or
        // less starts no countdown.
        fNeedDisableTime = addObjectData.fObject_DeleteTime;
    }

    public virtual void SetInitDisable()
    {
        // 패턴...
        if (objectPatternBase != null)
        {
            // Null when no pattern was created, e.g. after a null creator at init.
            objectPatternBase.ResetPattern();
        }

        gameObject.SetActive(false);
    }

    protected virtual void Update()
    {
        if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(CreatorChar))
        {
            return;
        }
    }

    protected virtual void FixedUpdate()
    {
        // While the skill-button pause flag is set, the disable timer is frozen.
        if (MonoSingleton<SkillManager>.instance.bBtnSkill)
        {
            return;
        }

        if (fNeedDisableTime > 0f)
        {
            fNeedDisableTime -= Time.deltaTime;
            // Compared against SR_Global.fEpsilon rather than zero, so the disable fires once the
            // remainder drops to that threshold.
            if (fNeedDisableTime <= SR_Global.fEpsilon)
            {
                SetInitDisable();
            }
        }
    }

    public void AddInitSkillCustom_Check()
    {
        // Earlier custom components are destroyed first, so a reload starts from an empty
        // dictionary.
        DestroySkillCustom(false);

        SkillTable_InitSkillCustomCheck();
    }

    protected virtual void SkillTable_InitSkillCustomCheck()
    {
        // Q,E,F 스킬에 대한 Custom 스킬들을 체크함
        for ( int i = 0; i < SkillBaseData.Length; ++i)
        {
            if( SkillBaseData[ i] != null)
            {
                // The chain walk starts from each filled slot's skill number.
                CheckNeedInitSkillCustom( SkillBaseData[ i].nSkillNum);
            }
        }
    }
    
    public void CheckNeedInitSkillCustom(int skillPID)
    {
        Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillPID, false);

        // Recurses down the straight-skill chain before adding, so the deepest skill gets its
        // component first; e.g. A→B→C adds C, then B, and never A itself.
        if( skillData.iStraightSkillID > 0)
        {
            CheckNeedInitSkillCustom(skillData.iStraightSkillID);
            AddSkillCustomSkillBaseListFunction(skillData.iStraightSkillID);
        }
    }


    public void AddSkillCustomSkillBaseListFunction(int customSkillPID)
    {
        if( customSkillPID <= 0)
        {
            return;
        }
        
        // Duplicate PIDs are ignored, so two slots that reach the same chained skill share one
        // component.
        if( false == dicAddSkillCustomSkillBase.ContainsKey( customSkillPID))
        {
            Info_Skill.Master_Skill customSkillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData( customSkillPID, false);

            Skill_Base customSkillBase = MonoSingleton<SkillManager>.instance.Add_Skill_Object( gameObject, 1, 0, customSkillData, Skill_Object);
            // A failed add is not recorded, so a later call for the same PID tries again.
            if( customSkillBase == null)
            {
                return;
            }

            dicAddSkillCustomSkillBase.Add( customSkillPID, customSkillBase);
        }
    }

    public Skill_Base GetSkillCustomSkillBase(int customSkillPID)
    {
        // Returns null for any PID that was not added, including zero or negative ones.
        if( false == dicAddSkillCustomSkillBase.ContainsKey(customSkillPID))
        {
            return null;
        }
        return dicAddSkillCustomSkillBase[ customSkillPID];
    }

    public void DestroySkillCustom(bool bAddRoot = false)
    {
        // 커스텀 스킬을 삭제함...
        List<Skill_Base> list = dicAddSkillCustomSkillBase.Values.ToList();
        // Values are copied to a list first, so destroying does not walk the dictionary itself.
        for ( int i = (list.Count - 1); i >= 0; --i)
        {
            // Destroys the Skill_Base component; its GameObject is left in place.
            Destroy( list[ i]);
        }
        list = null;
        
        // 사이즈가 바뀔수 있기 때문에 이 변수는 Clear
        // 그 외의 변수는 풀에 있는 크기임으로 유지+초기화...
        if( bAddRoot)
        {
            dicAddSkillCustomSkillBase = null;
        }
        else
        {
            dicAddSkillCustomSkillBase.Clear();
        }
    }
}
