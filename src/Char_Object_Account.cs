/*
 * Extends the skill object for account-level spell skills. LoadSkill_Object_Account replaces the
 * slot skills with components built from a given ID list and level list, placed on this object
 * itself. UseSpellSkill checks the slot, shows the spell cut-in and arms the timers. Unless
 * another team casts during a battle cry, it also pauses other skills and brings characters to the
 * front layer; a coroutine later hides the cut-in and plays the parent's summon animation.
 * FixedUpdate counts the timers down: when fUseSkillTime runs out a trigger fires and the skill is
 * created, when fReleaseSkillMotionTime runs out the pause and layer change are undone, and a game
 * end releases them at once.
 */
using UnityEngine;
using System.Collections;

public class Char_Object_Account : Char_Object
{
    const float fMotionPreezeTime = 0.6f;

    float fReleaseSkillMotionTime;  // 스킬 연출을 위한 멈춤시간
    float fUseSkillTime;            // 진짜 스킬 사용시간
    float fCharPreezeTime;          // 스킬이 시전되고 연출과 동시에 멈추는 시간...
    /// <summary>
    /// Slot chosen by the last UseSpellSkill; UseSkill_Coroutine reads it after its delay, so a
    /// second use before then changes which slot fires.
    /// </summary>
    int iCurrentSkillSlotIndex;
    Char parentChar;
    int iSummonerType;              // Item에서 찢어와야 한다. int ( 0: 식신 - 게임캐릭터, 1: 령부 - 포인터 )
    /// <summary>
    /// Makes the game-end release run only once per load.
    /// </summary>
    bool bCheckGameEnd;

    public Char_Object_Account() { }
    
    public void SetParentChar( Char parent)
    {
        parentChar = parent;
    }

    // BasicManager에서 보낸다. (이 부분은 계정 시스템 스킬은 무조건 식신이 캐스팅한다는 전제가 깔림)
    // 만약 별동대오의 스킬을 Object가 발동시키도록 만들고 싶다면 매개변수를 보강해야 한다
    public void LoadSkill_Object_Account(System.Collections.Generic.List<int> skillIDList, System.Collections.Generic.List<int> lstSpellLevel)
    {
        bCheckGameEnd = false;
        // The parent is reset to the creator on every load, replacing any value given to
        // SetParentChar.
        parentChar = CreatorChar;

        // Destroys the previous slot skills' GameObjects before the array is replaced.
        ReleaseSkillBaseData();
        // One slot per ID; lstSpellLevel must hold at least as many entries as skillIDList, since
        // it is indexed with the same i.
        SkillBaseData = new Skill_Base[skillIDList.Count];

        for (int i = 0; i < skillIDList.Count; i++)
        {
            if (skillIDList[i] > 0)
            {
                var skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillIDList[i], false);

                // Unlike the base class, the level comes from the list and the holder is this
                // object rather than Skill_Object.
                SkillBaseData[i] = MonoSingleton<SkillManager>.instance.Add_Skill_Object( gameObject, lstSpellLevel[i], 0, skillData, gameObject);
                
                MonoSingleton<ObjectSkillManager>.instance.CheckObjectSkill_Init( CreatorChar, skillData);
            }
            else
            {
                SkillBaseData[i] = null;
            }
        }


        AddInitSkillCustom_Check();
    }

    // 스킬을 사용
    //--------------------------------------------------------//
    public void UseSpellSkill(int slotIndex, bool bMyTeam, int skillPID)
    {
        bool bError = false;
        int length = 0;
        // A null array or negative slot logs length 0; a slot past the end logs the real length,
        // e.g. slot 3 of 3 logs length 3.
        if (SkillBaseData == null || slotIndex < 0)
        {
            bError = true;
        }
        else if (SkillBaseData.Length <= slotIndex)
        {
            bError = true;
            length = SkillBaseData.Length;
        }

        if (bError)
        {
            SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "UseSkill() :: SkillBaseData Index Error : {0}, Length : {1}", slotIndex, length);
            return;
        }

        // The slot's Skill_Base must be non-null here, because its skill number is read directly.
        int iSkillIndex = SkillBaseData[slotIndex].nSkillNum;
        // In arena mode the passed skillPID replaces the slot's skill number for the spell lookup,
        // the pause and the summon animation.
        if( MonoSingleton<Info_Manager>.instance.Map.Check_GameMode(Info_Map.EGAME_MODE_TYPE.ARENA, true))
        {
            iSkillIndex = skillPID;
        }
        
        Info_Spell.Master_Spell masterSpellData;
        // With no spell entry for the skill, the method ends here, before the slot index or any
        // timer changes.
        if( MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfoBySkillPID(iSkillIndex, out masterSpellData) == false)
        {
            return;
        }

        MonoSingleton<UI_InGameUI_Manager>.instance.ShowSpellCardSkillCutEffect(masterSpellData, bMyTeam);


        iCurrentSkillSlotIndex = slotIndex;
        // The skill is created when this 1 s timer runs out. Skill_PauseAnimation_Account below
        // passes the 2 s value to SetPauseSkillTime, and the local release timer is then cut to
        // 1.5 s.
        fUseSkillTime = 1f;
        fReleaseSkillMotionTime = 2f;
        
        // 연출 들어가면 다른 사용자들은 캐릭터 멈추게 하지 않도록 체크함...
        if( bMyTeam == false && MonoSingleton<BattleCryEfxMgr>.instance.IsPlayBattleCry() == true)
        {
            // CharManager에 체크되어 있어서, 리턴되지 않도록...
        }
        else
        {
            Skill_PauseAnimation_Account(iSkillIndex);
        }
        // The cut-in is hidden and the summon animation played after 1.5 s, 0.5 s after the skill
        // itself fires.
        float fTime = 1.5f;
        
        
        // Since the value was just set to 2, this always gives 1.5 s.
        if (fReleaseSkillMotionTime > 0.5)
            fReleaseSkillMotionTime -= 0.5f;

        if (gameObject.activeSelf == false)
            SetActive(true);

        StartCoroutine(CheckSkillCut(iSkillIndex, fTime));
    }


    IEnumerator CheckSkillCut(int iSkillIndex, float fTime)
    {
        yield return new WaitForSeconds(fTime);
        MonoSingleton<UI_InGameUI_Manager>.instance.Hide_CardSpellUI();
        Debug.LogWarningFormat("CreateSkillCut() :: Show_CardSpellUI1(false)\n");

        // 스킬을 시전
        parentChar.SetSummonAnimation_AccountSkill(iSkillIndex);
    }


    protected override void FixedUpdate()
    {
        // bCheck skips the skill-use countdown on the one frame that handles game end.
        bool bCheck = true;
        if( MonoSingleton<StageManager>.instance.isGameEnd && bCheckGameEnd == false)
        {
            bCheckGameEnd = true;
            bCheck = false;
            // A pending release runs at once on game end, so the pause and the layer change are
            // undone.
            if(fReleaseSkillMotionTime > 0f)
            {
                fCharPreezeTime = 0f;
                fReleaseSkillMotionTime = 0f;
                Release_SkillPauseMotion();
            }
        }
        // Unlike the base class, this countdown ignores the skill-button pause flag.
        if (fUseSkillTime > 0f && bCheck)
        {
            fUseSkillTime -= Time.deltaTime;
            // Fires once: on later frames fUseSkillTime is no longer positive and the block is
            // skipped.
            if (fUseSkillTime <= 0f)
            {
                // 스킬 이펙트가 생성되기 직전마다 트리거를 날림...
                MonoSingleton<TriggerManager>.instance.SetEvent( CreatorChar, CreatorChar, (int)Info_Trigger.eTriggerMainCondition.USE_SKILL, 0, 0, new object[0]);

                StartCoroutine(UseSkill_Coroutine());
            }
        }
        if (fReleaseSkillMotionTime > 0f)
        {
            fReleaseSkillMotionTime -= Time.deltaTime;
            if (fReleaseSkillMotionTime <= 0f)
            {
                Release_SkillPauseMotion();
            }

        }
        if(fCharPreezeTime > 0f)
        {
            fCharPreezeTime -= Time.deltaTime;
            if ( fCharPreezeTime <= 0f)
            {
                parentChar.Ani_Pause(); // 캐릭터 원상복귀
            }
        }
    }

    IEnumerator UseSkill_Coroutine()
    {
        // Short delay after the trigger before the skill is created.
        yield return new WaitForSeconds(0.05f);

        int objectSkill_Index = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData( SkillBaseData[ iCurrentSkillSlotIndex].nSkillNum, false).iObjectSkillTable_Index;
        // A positive object-skill table index routes through ObjectSkillManager; otherwise
        // SkillManager creates the slot's skill directly from this object.
        if ( objectSkill_Index > 0)
        {
            MonoSingleton<ObjectSkillManager>.instance.UseSkill( CreatorChar, objectSkill_Index, iCurrentSkillSlotIndex);
        }
        else
        {
            MonoSingleton<SkillManager>.instance.CreateSkill_Object( this, iCurrentSkillSlotIndex, true);
        }

        // [연출] 배틀 연출 관련 효과를 종료합니다...
        MonoSingleton<BattleCryEfxMgr>.instance.ResetSkillTarget();
    }

    public void ReleaseSkillBaseData()
    {
        // Only the GameObjects of non-null slots are destroyed, but every slot is nulled; the
        // array itself is kept for the caller to replace.
        if (SkillBaseData != null && SkillBaseData.Length > 0)
        {
            for (int i = 0; i < SkillBaseData.Length; i++)
            {
                if (SkillBaseData[i] != null)
                {
                    Destroy(SkillBaseData[i].gameObject);
                }
                SkillBaseData[i] = null;
            }
        }
    }

    void Skill_PauseAnimation_Account(int skillIndex)
    {
        // [연출] 보스 사망시 연출 중지 관련 체크
        if( MonoSingleton<CharManager>.instance.isSummonerDead)
        {
            return;
        }

        // This flag freezes the base-class disable timer and the pattern skill ticks while the
        // cut-in plays.
        MonoSingleton<SkillManager>.instance.bBtnSkill = true;

        MonoSingleton<SkillManager>.instance.SetPauseSkillTime(fReleaseSkillMotionTime);
        MonoSingleton<SkillObjectPauseManager>.instance.PauseAllSkill(GetHashCode());

        // [연출] 보스 전투 시작하기 관련 체크
        MonoSingleton<CharManager>.instance.AddSkillMotionPlayer( parentChar, skillIndex, true);
        MonoSingleton<CharManager>.instance.StartOtherUserPause();

        // [연출] 해당 동작하는 스킬만 계속 애니메이션 동작하도록
        MonoSingleton<SkillObjectPauseManager>.instance.AddSkillUsePlayer( gameObject, skillIndex);
        MoveLayer_AccountDest(true);
    }

    //--------------------------------------------------------//
    void MoveLayer_AccountDest(bool bFront)
    {
        // Layer 6 brings the battle-cry characters forward; 0 puts them back.
        int iLayer = bFront ? 6 : 0;
        long checkExceptCharKey = -1;

        if (iSummonerType == 1)  //령부 스킬
        {
            // Summoner type 1 passes -2 instead of -1 as the excluded character key.
            checkExceptCharKey = -2;
        }

        MonoSingleton<BattleCryEfxMgr>.instance.SetBattleCryCharLayer(checkExceptCharKey, iLayer);
    }

    //--------------------------------------------------------//
    public float Get_SkillMotionTime()
    {
        return fReleaseSkillMotionTime;
    }

    //--------------------------------------------------------//
    public void Set_SummonerType(SummonInfo.eUseSummonerType eType)
    {
        // Stored as an int; Get_SummonerType casts it back, and the layer and release code compare
        // it to 1 and 0.
        iSummonerType = (int)eType;
    }

    //--------------------------------------------------------//
    public SummonInfo.eUseSummonerType Get_SummonerType()
    {
        return (SummonInfo.eUseSummonerType)iSummonerType;
    }

    void Release_SkillPauseMotion()
    {
        // [연출] 보스 전투 시작하기 관련 체크
        MonoSingleton<CharManager>.instance.DelSkillMotionPlayer(parentChar);
        if(parentChar != null)
        {
            parentChar.Ani_Resume();
        }

        MoveLayer_AccountDest(false);


        // Only summoner type 0 turns the in-game UI back on.
        if (iSummonerType == 0)
        {
            MonoSingleton<UI_InGameUI_Manager>.instance.SetVisible(true);
        }
    }
}
