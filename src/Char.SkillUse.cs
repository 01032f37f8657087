/*
 * Runs a character's resurrection, picks and launches its active skills, moves it through a dash
 * skill, drives the skill pause animation and applies heals from heal tables. Check_UseActiveSkill
 * walks UseSkillList in order and filters each entry by gauge, trigger, use type, base type and
 * cooldown. It then asks SkillManager.Check_ActiveSkill to accept the entry, and either creates a
 * dash skill at once or plays the skill motion and may start the skill pause. The dash runs as the
 * co_Dash coroutine, started by name. The resurrection delay, the dash and the HP ticks skip
 * frames while SkillManager reports a skill pause for this character, so their timers freeze
 * during a pause. State shared across these calls includes iUseSkillSlot/iUseSkillIndex,
 * isSkillMotining and the HP and energy tick lists filled by Set_HP_Recovery_Table.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;


public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
    /// <summary>
    /// Counts delayTime down only on frames where this character is not held by a skill pause, then
    /// resurrects once and ends. With delayTime 1.0 at 60 frames per second that is about 60
    /// unpaused frames; paused frames add to the wait without using any of it.
    /// </summary>
    IEnumerator Char_ResurrectionCheck(float delayTime)
    {
        float fDelayTime = delayTime;
        while (true)
        {
            // The wait comes before the countdown, so even a delay of 0 resurrects at the end of
            // the next frame, not in the calling frame.
            yield return new WaitForEndOfFrame();
            if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this))
                continue;

            fDelayTime -= Time.deltaTime;
            if (fDelayTime <= 0.0f)
            {
                Char_Resurrection();
                break;
            }
        }
    }
    /// <summary>
    /// Does nothing if the object is already active or no grave exists for this character, so a
    /// second call after a successful one returns at the first check. Otherwise it removes the
    /// grave, resets and recalculates stats, applies a one-shot attack and HP override,
    /// re-registers the character with the managers, places it, reapplies passives and restarts
    /// MainLoop.
    /// </summary>
    public void Char_Resurrection(Info_Skill.Master_Skill skillInfo = null, int regenHPPer = 0)
    {
        GameObject tmpObject_ = cachingGO;
        if (tmpObject_.activeSelf == true)
        {
            return;
        }

        if (false == MonoSingleton<GraveManager>.instance.IsExistGraveByChar(this))
        {
            return;
        }
        // The sprite data returned with the removed grave is handed to _spriteChar.OnResurrection
        // below so the sprite can be rebuilt from it.
        SpriteDataPack tmpGraveSpriteData =
            MonoSingleton<GraveManager>.instance.DeleteGrave(this);
        // 무덤이 없어졌으니 소환사 부활 버튼을 가능하게 한다.
        if (IsPlayerTag() == true
          && CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER)
        {
            MonoSingleton<CharManager>.instance.isSummonerDead = false;
        }

        InitData();

        ChangeCharState(STATE_TYPE.Wait);

        // The monster level is read before InitData/CalculateStatus and written back after
        // OnResurrection, so the reset steps cannot leave a monster at a different level than it
        // had.
        int targetMonsterLevel = Info.MonsterLevel;

        // 자신의 능력치를 초기화
        CalculateStatus(
            Info.UID
            , Info.PID
            , this.LoadType
            , -1);

        _spriteChar.OnResurrection(this, this.GetPID(), tmpGraveSpriteData);
        if (true == IsMonsterTag())
        {
            Info.MonsterLevel = targetMonsterLevel;
        }

        // iRegen_Attack is a one-shot override: it is applied to the attack status once and
        // cleared so a later resurrection does not reuse it.
        if (iRegen_Attack > 0)
        {
            Set_Status_Value((int)STATUS_TYPE.STATUS_ATTACK, iRegen_Attack);
            iRegen_Attack = 0;
        }

        // A positive regenHPPer takes priority over every other HP source here and is a whole
        // percent. Example: MaxHP 2000 and regenHPPer 30 give 2000 × 0.30 = 600. In this branch
        // iRegen_HP is left holding 600 after the call.
        if (regenHPPer > 0)
        {
            iRegen_HP = (int)((float)MaxHP * ((float)regenHPPer * 0.01f));
            SetHP(iRegen_HP);
        }
        else
        {
            // Without regenHPPer, a stored iRegen_HP is used once and cleared. The skill's flat
            // value and then its percent value follow.
            if (iRegen_HP > 0)
            {
                SetHP(iRegen_HP);
                iRegen_HP = 0;
            }

            if (skillInfo != null)
            {
                if (skillInfo.iRegen_HP > 0)
                {
                    SetHP(skillInfo.iRegen_HP);
                }
                if (skillInfo.fRegen_HP_Percent > 0.0f)
                {
                    // fRegen_HP_Percent is used as a fraction, not divided by 100: 0.5 with MaxHP
                    // 2000 gives 1000. This SetHP call comes after the flat one above, so it is
                    // the last HP written when both are set.
                    iRegen_HP = (int)((float)MaxHP * (float)skillInfo.fRegen_HP_Percent);
                    SetHP(iRegen_HP);
                }
            }
        }

        // 케릭터 활성화
        SetActive(true);

        // 캐릭터 매니저에 추가
        MonoSingleton<CharManager>.instance.AddListLiveCharacterInStage(this);

        // 캐릭터 매니저에 삭죽음 캐릭터 데이터 리스트 삭제
        if (MonoSingleton<CharManager>.instance.deadCharList != null
            && MonoSingleton<CharManager>.instance.deadCharList.Contains(this) == true)
        {
            // The character is removed from the dead list only if it is present, so a character
            // that never entered that list is not an error.
            MonoSingleton<CharManager>.instance.deadCharList.Remove(this);
        }

		Vector3 pos = cachingTR.position;

		// With bDeadPos_Resurrection set, the character stays where it is and the flag is
		// consumed. Otherwise it is moved 100 units along +x from the summoner's position.
		if(true == bDeadPos_Resurrection)
		{
			bDeadPos_Resurrection = false;
		}
		else
		{
			// 포지션 위치 (소환사 근처 화면 바깥으로)
			Vector3 newPosition = new Vector3();
			newPosition = MonoSingleton<CharManager>.instance.Get_Summoner_Char().cachingTR.position;
			newPosition.x = newPosition.x + 100.0f;
			pos = newPosition;
            cachingTR.position = pos;
        }

        // 패시브 스킬을 다시 추가
        Add_PassiveSkill();

        // 패시브 스킬 효과 적용
        SetPassiveValue();

        //소환사부활추가
        MonoSingleton<CharManager>.instance.Apply_InGameObject_PassiveSkill(this);
        // Passive effects are reapplied only after SetActive and the live-list registration above,
        // so the managers see this character as alive when they apply them.
        MonoSingleton<CharManager>.instance.Apply_SelfToOtherPassiveSkill(this);

        BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Resurrection);

        Ani_PlayIdle();

        //캐릭터 부활 했으니
        MonoSingleton<CharManager>.instance.Add_TriggerInfo(this);

        // 부활할 때 쓰지 말라고 해서 일단은 적캐릭터만
        // 2014-11-15
        if (IsMonsterTag() == true)
        {
            // Only monsters raise the stage monster count on resurrection; player characters do
            // not.
            MonoSingleton<StageManager>.instance.Add_MonsterCount();
        }


        // Summoners are excluded from card counting. Every other resurrected character adds one to
        // the player or monster card count depending on its tag.
        if (CharObjectType
            != CharManager.CHAR_OBJECT_TYPE.SUMMONER)
        {
            //카드 데이터 증가
            if (IsPlayerTag() == true)
            {
                MonoSingleton<CharManager>.instance
                    .Add_PlayerCardCount();
            }
            else
            {
                MonoSingleton<CharManager>.instance
                    .Add_MonsterCardCount();
            }
        }


        //Start 에서 하는 것을 여기서 하도록
        StartCoroutine("MainLoop");
    }
    /// <summary>
    /// 조건에 맞는지 체크해주는 함수 2014-10-01
    /// 스킬 선택 조건 수정 2014-10-02 
    /// </summary>
    /// <param name="charTarget"></param>
    /// <param name="skillData"></param>
    /// <returns></returns>
    public bool Check_SkillCondition(Char charTarget, Info_Skill.Master_Skill skillData)
    {
        // Forwards the skill's target table index and target character type to the overload below.
        return Check_SkillCondition(charTarget, skillData.iTargetInfoTable_Index, skillData.TargetCharType);
    }
    /// <summary>
    /// A positive target table index wins over the card type, and the card type is used only when
    /// the index is 0 or less. With index 0 and a null cardType the result is true, so a skill
    /// without conditions accepts any target.
    /// </summary>
    public bool Check_SkillCondition( Char charTarget, int iTargetTableIndex, Info_Char.CharCardType cardType)
    {
        bool bCheckCondition = true;
        if (iTargetTableIndex > 0)
        {
            bCheckCondition = Check_TargetMulti(charTarget, iTargetTableIndex);
        }
        else if (cardType != null)
        {
            bCheckCondition = cardType.CheckCondition(charTarget.Info.masterRef);
        }

        return bCheckCondition;
    }
    public bool Check_TargetMulti(Char charTarget, int iTargetTableIndex)
    {
		// 타겟팅 조건 Checking
		Info_Skill.Master_SkillTarget SkillTargetData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillTarget(iTargetTableIndex);
		// The entry returned for iTargetTableIndex is used directly, so the index must exist in
		// the skill target table.
		return SkillTargetData.CheckCondition(charTarget.Info.masterRef);
	}

    /// <summary>
    /// Returns true when one entry of UseSkillList was accepted and started this call. Otherwise it
    /// returns false, including when the scan is cut short by a gauge skill during an auto card
    /// use, an uncontrollable state or a pending move to the skill target.
    /// </summary>
    protected bool Check_UseActiveSkill()
    {
        if (Check_Use_Skill_Able() == false)
            return false;

        // 전생 스킬이 사용중일 경우는 스킬을 사용하지 않는다.
        if (Check_CardSpawnMotion())
            return false;

        // An automatic card use is tried only for the original player summoner in auto mode,
        // outside arena mode, and only when fDelayCardUseTime is exactly 0. On success the 3
        // second delay blocks the next try, and isPlayTargetMode makes the first gauge skill met
        // in the scan return false.
        bool isPlayTargetMode = false;
        //10-18 자동플레이상자
        bool bArenaMode = MonoSingleton<Info_Manager>.instance.Map
            .Check_GameMode(Info_Map.EGAME_MODE_TYPE.ARENA, true);
        bool bPlayerOriginal = false;
        if (IsPlayerOriginalTag())
            bPlayerOriginal = true;
        if (Check_CardSpawnMotion())
            bPlayerOriginal = false;
        //자동으로 카드 나가는거 체크 
        if (IsSummonerChar()
            && Info_Game.AutoMode
            && fDelayCardUseTime == 0.0f
            && false == bArenaMode
            && bPlayerOriginal)
        {
            if (MonoSingleton<UI_InGameUI_Manager>.instance.Check_UseActiveSkill())
            {
                isPlayTargetMode = true;
                fDelayCardUseTime = 3.0f;
            }
        }
        bool isUseDashSkill = false;
        bool isSuccessUseSkill = false;

        int isPause = 0;


        // Monsters ignore the bUseAutoPlay flag. Other characters, when auto mode is off, skip
        // entries whose bUseAutoPlay is false.
        bool bAutoModeAble = true;
        if (this.IsMonsterTag() == true)
            bAutoModeAble = false;

        foreach (sUseSkillList tempUseSkillList in UseSkillList)
        {
            bool bActiveCool = true;
            int nSkillIndex = tempUseSkillList.iSkillIndex;
            if (nSkillIndex < 0)
                continue;
            if ( bAutoModeAble
                && Info_Game.AutoMode == false
                && false == tempUseSkillList.bUseAutoPlay)
            {
                continue;
            }


            // Gauge skills clear bActiveCool, so the cooldown check further down is skipped for
            // them and the gauge decides instead. While a battle-cry character exists, only that
            // character may use gauge skills.
            if (tempUseSkillList.bNeedSkillGauage)
            {
                //액티브스킬을 칠때는 게임 카드스킬을 치지 않는다.
                if (isPlayTargetMode == true)
                {
                    //12-01 좀 꼬여서 이렇게 수정
                    //이유는 스킬을 쓰지 않아도 값이있기 때문이다.
                    return false;
                }
                bActiveCool = false;
                if( IsSkillUseNeedGauge(
                  MonoSingleton<Info_Manager>.instance.Skill.GetSkill_NeedUseGauge(nSkillIndex)
                     ) == false)
                {
                    continue;
                }
                // 아리아병이 발동중이면 아리아병 스킬만 발동한다.
                if (MonoSingleton<SkillManager>.instance.currentBattleCryChar != null)
                {
                    if (MonoSingleton<SkillManager>.instance.currentBattleCryChar != this)
                    {
                        continue;
                    }
                }
            }

            // A no-control state ends the whole scan at the first entry that gets this far, not
            // just the current entry.
            if ( IsDontControlState() )
            {
                return false;
            }
            int nSlotIndex = tempUseSkillList.iSlotIndex;
            // SkillBaseData is indexed by the entry's slot, and an empty slot only skips that
            // entry.
            if (SkillBaseData[nSlotIndex] == null )
            {
                continue;
            }
            Skill_Base tempSkillBase = SkillBaseData[nSlotIndex];

            // 파워 스킬은 이 곳에서 사용하지 않는다.
            if (tempSkillBase.Base_Info.iTriggerTable_Index != 0)
                continue;

            // 액티브 스킬만 여기서 사용할 수 있다.
            if (tempSkillBase.Base_Info.eUseType != Info_Skill.eSKILL_USE_TYPE.ACTIVE_SKILL)
                continue;

            // 유지 스킬 캐릭터나 몬스터는 이 곳에서 사용하지 않는다.
            if (tempSkillBase.Base_Info.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_AURA_BUFF)
                continue;

            // 가디언 스킬은 이 곳에서 사용하지 않는다.
            if (tempSkillBase.Base_Info.eUseType == Info_Skill.eSKILL_USE_TYPE.GUARDIAN)
                continue;
            // 단일/랜덤/전체 체크
            if (tempSkillBase.Base_Info.iSelectSkill == 1)
            {
                // For a resurrection skill, one dead character of this character's own side is
                // picked at random and stored in CharManager before Check_ActiveSkill runs. With
                // no dead characters the entry is skipped.
                if (tempSkillBase.Base_Info.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION)
                {
                    if (this.IsPlayerTag() == true)
                    {
                        List<Char> listDeadcharacter
                            = MonoSingleton<CharManager>.instance.GetDeadPlayerList();

                        if (listDeadcharacter.Count >= 1)
                        {
                            int nRandom = SR_Global.Rand(listDeadcharacter.Count);
                            MonoSingleton<CharManager>.instance.SelectGraveChar = listDeadcharacter[nRandom];
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (this.IsMonsterTag() == true)
                    {
                        List<Char> listDeadcharacter
                            = MonoSingleton<CharManager>.instance.GetDeadMonsterList();

                        if (listDeadcharacter.Count >= 1)
                        {
                            int nRandom = SR_Global.Rand(listDeadcharacter.Count);
                            MonoSingleton<CharManager>.instance.SelectGraveChar_Enemy = listDeadcharacter[nRandom];
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                // The random pick of a live character of this character's side is stored before
                // the skill is checked, so the stored choice stays set even if Check_ActiveSkill
                // then rejects the skill.
                if (tempSkillBase.Base_Info.bAddCharSelectSkill)
                {
                    if (this.IsPlayerTag() == true)
                    {
                        List<Char> listCharacter
                            = MonoSingleton<CharManager>.instance.listLivePlayer;
                        int nRandom = SR_Global.Rand(listCharacter.Count);
                        MonoSingleton<CharManager>.instance.SelectCharacter_Skill = listCharacter[nRandom];
                    }
                    else if (this.IsMonsterTag() == true)
                    {
                        List<Char> listCharacter
                            = MonoSingleton<CharManager>.instance.listLiveMonster;
                        int nRandom = SR_Global.Rand(listCharacter.Count);
                        MonoSingleton<CharManager>.instance.SelectCharacter_Skill_Enemy = listCharacter[nRandom];
                    }
                }
            }

            // 쿨 타임 딜레이가 있는 스킬이라면?.... 
            // 쿨타임 딜레이가 있는 스킬은 쿨타임이 돌고 있는지 반드시 체크를 해줘야 한다.
            if (tempSkillBase.IsCoolTimeDelay
                && bActiveCool
                )
            {
                continue;
            }

            //스킬 사용 조건 체크
            isSuccessUseSkill = MonoSingleton<SkillManager>.instance.Check_ActiveSkill(
                this,
                nSlotIndex,
                tempSkillBase.Base_Info.iPID, false);
			
			// If the skill check put the character into moving toward its skill target, the scan
			// ends at once and no skill counts as used this call.
			if(IsMovelToSkillTarget)
			{
				return false;
			}

			// 스킬 성공
            if (isSuccessUseSkill)
            {
                iUseSkillSlot = nSlotIndex;
                iUseSkillIndex = tempSkillBase.Base_Info.iPID;
                if (tempUseSkillList.bUsePauseAnimation == false)
                    isPause = 1;
                if (tempSkillBase.Base_Info.bDashSkill)
                {
                    isUseDashSkill = true;
                }
                // 대쉬 스킬이면 탐색
                if (isUseDashSkill == true)
                {
                    // A dash skill with no character to dash at is dropped: the slot and index go
                    // back to -1 and the scan goes on to the next entry. isSuccessUseSkill stays
                    // true until a later check overwrites it.
                    if (MonoSingleton<SkillManager>.instance.bIsEmptyTargetCharacter(this))
                    {
                        iUseSkillSlot = -1;
                        iUseSkillIndex = -1;
                        isUseDashSkill = false;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }

        }
        // 스킬 성공
        if (isSuccessUseSkill)
        {
            // 대쉬 스킬이면 애니매이션 표현을 해줄 수가 없다.
            if (isUseDashSkill == true)
            {
                Info_Skill.Master_Skill tempSkillData =
                    MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iUseSkillIndex);
                //2015-12-09 몬스터는 게이지 없는 거 필요하네
                IsSkillUseNeedGaugeCheck(tempSkillData.iSkillNeedUseGauge);
                MonoSingleton<SkillManager>.instance.CreateSkill(
                    this, iUseSkillSlot, iUseSkillIndex);
                Show_SkillPlayEffect();

                MonoSingleton<Info_Manager>.instance.Statistics.AddCounting(
                    Info_Statistics.EINGAME_STATISTICS_TYPE.ECARD_USE_SKILL, 1);
                
                return true;
            }

            // This catches a scan whose last accepted entry was a dash skill without a target.
            // isSuccessUseSkill is still true, but the index was reset to -1, so nothing is
            // played.
            if (iUseSkillIndex < 0)
            {
                return false;
            }

            // ============ 스프라이트 추가
            //액션 무조건 나오게

            Info_Skill.Master_Skill tempSkillData_1 =
                MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iUseSkillIndex);
            // A skill without a motion name, or whose motion fails to play, falls back to the
            // normal attack animation, so some action is always shown for an accepted skill.
            if (tempSkillData_1.eMotionName == SpriteAniName.E_TYPE.Unknown)
            {
                Ani_PlayAttack();
            }
            else
            {
                if (!Ani_Play(tempSkillData_1.eMotionName))
                {
                    Ani_PlayAttack();

                }
            }
            


            ChangeCharState(STATE_TYPE.Attack, STATE_TYPE_SUB.Skill);
    
            Show_SkillPlayEffect();

			// 스킬 사용 정지화면 처리
			// 자기 자신이 유저 소유의 케릭터일 경우

			//타겟으로 출력하기 위해서 여기로 옮김
			bool bUseUserSkill = false;
            // The pause animation is for skills of player characters or of objects whose creator
            // is a player. It is dropped when the entry has no pause animation (isPause 1) and in
            // arena mode.
            if (IsPlayerTag())
            {
                bUseUserSkill = true;
            }
            else if (IsObjectTag())
            {
                Char_Object charObj
                    = cachingGO.GetComponent<Char_Object>();

                if (charObj != null)
                {
                    if (charObj.CreatorChar.IsPlayerTag())
                    {
                        bUseUserSkill = true;
                    }
                }
            }
            // The gauge is taken here only for entries that use the pause animation; entries with
            // isPause 1 do not take it at this point.
            if (isPause == 0)
            {
                IsSkillUseNeedGaugeCheck(tempSkillData_1.iSkillNeedUseGauge);
            }

            // 0이 아니면 pause 사용 안함
            if (isPause != 0)
                bUseUserSkill = false;

            //타겟 모드에서 하지 않는 방식
            if( bArenaMode)
                bUseUserSkill = false;

            if (bUseUserSkill)
			{
				MonoSingleton<UI_InGameUI_Manager>.instance.DoSkillPauseAnimation( this );
			}

            // ============ 스프라이트 추가
            Set_SkillUseMotion_Flag(true);
            //동기
            MonoSingleton<Info_Manager>.instance.Statistics.AddCounting(
                    Info_Statistics.EINGAME_STATISTICS_TYPE.ECARD_USE_SKILL, 1);
            // ==========

            return true;
        }

        return false;
    }

    /// <summary>
    /// Waits out any skill pause on this character, then sets Idle only if no skill motion is still
    /// running, and ends after that single check.
    /// </summary>
    protected IEnumerator Skill()
    {
        while (true)
        {
            if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this) == true)
            {
                yield return new WaitForEndOfFrame();
                continue;
            }
 

            if (!isSkillMotining)
            {
                ChangeCharState(Char.STATE_TYPE.Idle);
            }
            break;
        }
    }
    /// <summary>
    /// 대쉬 스킬 실행
    /// </summary>
    /// <param name="skillBase"></param>
    /// <returns></returns>
    public Coroutine Dash(Skill_Base skillBase)
    {
		// Returns the started Coroutine so a caller can yield on it until the dash ends.
		return StartCoroutine("co_Dash", skillBase);
	}
    /// <summary>
    /// 대쉬 스킬 사용
    /// </summary>
    /// <param name="skillBase"></param>
    /// <returns></returns>
    protected IEnumerator co_Dash(Skill_Base skillBase)
    {
        // isUsingDashSkill stays true for the length of the dash and is cleared on each exit that
        // reaches the end of this coroutine.
        isUsingDashSkill = true;

        Info_Skill.Master_Skill tempSkillData =
            skillBase.Base_Info;

        // Only the first target is dashed at. Without it the character is reset to Wait with
        // attacks enabled and the skill slot cleared, and nothing moves.
        if (skillBase.TargetChar[0] == null)
        {
            iUseSkillSlot = -1;
            iUseSkillIndex = -1;
            isUsingDashSkill = false;
            Set_SkillUseMotion_Flag(false);
            ChangeCharState(STATE_TYPE.Wait);
            bAttackEnable = true;
            yield break;
        }
        Target = skillBase.TargetChar[0];

        if (Target == null)
        {
            Debug.Log("Error...Not Targeting.");
            iUseSkillSlot = -1;
            iUseSkillIndex = -1;
            isUsingDashSkill = false;
            Set_SkillUseMotion_Flag(false);
            ChangeCharState(STATE_TYPE.Wait);
            bAttackEnable = true;
            yield break;
        }


        // Bystanders are the live characters on the target's side, minus the target. AddRange
        // copies them into a new list, so changes to the live lists during the dash do not change
        // which characters can be hit.
        List<Char> listOtherCharacterGroup = new List<Char>();

        if (Target.IsMonsterTag() == true)
        {
            listOtherCharacterGroup.AddRange(
            MonoSingleton<CharManager>.instance.listLiveMonster);
        }
        else
        {
            listOtherCharacterGroup.AddRange(
            MonoSingleton<CharManager>.instance.listLivePlayer);
        }

        if (listOtherCharacterGroup.Contains(Target))
        {
            listOtherCharacterGroup.Remove(Target);
        }


        // One flag per bystander, at the same index, so each bystander takes dash damage at most
        // once per dash.
        List<bool> listAttackedDamage = new List<bool>();
        for (int i = 0; i < listOtherCharacterGroup.Count; i++)
        {
            listAttackedDamage.Add(false);
        }

		//대쉬 스킬 넉백 시작
		Transform trThis = cachingTR;
		vStartDashPos = trThis.position;

        // Each loop step runs at the end of a frame. Frames with a skill pause on this character
        // are skipped, which freezes the dash in place.
        while (true)
        {
            // 대쉬 타임 동안 이동하다가.. 뭔가에 부딪혔다면.. 끝내라...
            // 일단 난 적하고 부딪혔으면.. 적한테 Hit 처리를 해주도록 한다.
            yield return new WaitForEndOfFrame();
            if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this) == true)
            {
                continue;
            }
            if (Target == null)
            {
                iUseSkillSlot = -1;
                iUseSkillIndex = -1;
                isUsingDashSkill = false;
                Debug.Log("Error...Char.Dash() Not Target");
                break;
            }
            // The destination is read from the target every frame, so a moving target is chased
            // rather than its starting spot.
            MoveNextPos = Target.cachingTR.position;
            if ( Target == null )
            {
                Debug.LogError(("Dash() :: Target null Error"));
            }

            float fdist = 0.0f;
            Vector3 posThis = trThis.position;

            fdist = Vector3.Distance(Target.cachingTR.position, posThis);
            SphereCollider targetCollider = Target.GetComponent<SphereCollider>();
            SphereCollider myCollider = GetComponent<SphereCollider>();
            if(targetCollider == null || myCollider == null )
            {
                break;
            }
            // The contact distance is the sum of both collider radii. With radii 30 and 40 the
            // dash keeps moving while the distance is 150 or more (70 + 80) and hits the target
            // once it is closer than that.
            float fCollisionCharacterSize = targetCollider.radius + myCollider.radius;

            // 타겟이 넉백 타겟일 경우는 80 만큼 더 가야 한다.
            if (fdist >= (fCollisionCharacterSize + 80.0f))
            {
                Vector3 normal = Vector3.Normalize(MoveNextPos - posThis);
				vDirection = normal;
                // The step is fDashSpeed scaled by TimeUtil.deltaTime, and MoveTowards never
                // passes MoveNextPos, so a short last step cannot overshoot the target.
                float fmovespeed = tempSkillData.fDashSpeed * TimeUtil.deltaTime;

                trThis.position = Vector3.MoveTowards(posThis, MoveNextPos, fmovespeed);

				//대쉬 스킬 넉백 타겟
				for( int i = 0; i < listOtherCharacterGroup.Count; i++ )
                {
                    if( i >= listOtherCharacterGroup.Count )
                    {
                        break ;
                    }

                    if( i >= listAttackedDamage.Count )
                    {
                        break;
                    }

                    if( listAttackedDamage[ i ] == true )
                    {
                        continue ;
                    }

                    if( listOtherCharacterGroup[ i ] == null )
                    {
                        continue ;
                    }

                    Char otherCharacter = listOtherCharacterGroup[ i ] ;

                    float fDistanceOtherCharacter = Vector3.Distance(
                        otherCharacter.cachingTR.position, cachingTR.position ) ;

                    float fCollisionOtherCharacterSize = otherCharacter.GetComponent<SphereCollider>().radius
                        + myCollider.radius ;

                    // A bystander touching the dasher, by the same radius-sum rule without the
                    // extra 80, takes the skill's flat damage as a negative value. If still alive
                    // and without a knockback curve, it gets one in the dash's x direction.
                    if( fDistanceOtherCharacter < fCollisionOtherCharacterSize )
                    {
						//데미지 출력
						int iDamage = -1 * Convert.ToInt32(tempSkillData.sDamage.nValPlus);

                        otherCharacter.SetDamage(
                            skillBase.Base_Info.iPID, Info_Skill.eDAMAGE_STYLE.PHYSIC
                            , iDamage, true, this, eDamageColor
							, true, true );

						listAttackedDamage[ i ] = true ;

                        if( otherCharacter.GetHP() > 0
                            && otherCharacter.GetBoundCustomBezier() == null )
                        {
                            CustomBezier dashBezier = otherCharacter.AddBoundCustomBezier();
                            dashBezier.InitCustomBezier(
                                new delegateBezierEnd( deleEndCustomBezier )
                                , otherCharacter
                                , vDirection.x );
                        }
                    }
                }

            }
            else
            {
                //대쉬 스킬 타겟의 데미지 계산 및 넉백 달성
                Char targetChar = (Target == null ? null : Target);
                if (target != null)
                {
					// The skill level passed to the damage formula is one more than GetSkillLevel
					// returns for this skill number.
					int iskillLevel = (this.Info.playerInfo.GetSkillLevel( skillBase.nSkillNum ) + 1);
					int nvalue = MonoSingleton<Info_Manager>.instance.Skill.Calc_Skill_TotalAttack(
						skillBase.nSkillNum, this, iskillLevel);

					targetChar.SetDamage(
                        tempSkillData.iPID, Info_Skill.eDAMAGE_STYLE.PHYSIC
                        , -nvalue, true, this, eDamageColor
						, true, true );

					// With a buff table entry, the target gets the buff and is forced to idle with
					// its skill-motion flag cleared, which cuts any skill motion it was playing.
					if (skillBase.Base_Info.iBuffTable_Index > 0)
					{
						targetChar.SetBuff(1, 1, this, skillBase.Buff_Info, skillBase.Base_Info.iPID, skillBase);
						targetChar.Ani_PlayIdle();
						targetChar.Set_SkillUseMotion_Flag(false);
					}
                }

                // On arrival the dasher's own skill state is cleared before the knockback curves
                // are added, so the dasher is Idle while it bounces back.
                Set_SkillUseMotion_Flag(false);
                ChangeCharState(STATE_TYPE.Idle);
                iUseSkillSlot = -1;
                iUseSkillIndex = -1;
                isUsingDashSkill = false;

				//대쉬 스킬에서 넉백
				if (targetChar != null && targetChar.GetHP() > 0)
                {
					if (GetBoundCustomBezier() == null)
					{
						CustomBezier castMyBezier = AddBoundCustomBezier();
						//울림 베지어 추가
						Vector3 dir = Vector3.Normalize( MoveNextPos - vStartDashPos ) * -1.0f ;
						Vector3 targetPos = castMyBezier.cachingTR.localPosition + dir * 70.0f ;
						castMyBezier.InitCustomBezier(
							new delegateBezierEnd( deleEndCustomBezier )
							, this
							, targetPos
							, 15
							, 0.05f );
					}

					// The target gets its own knockback only when it has no curve attached yet, so
					// a knockback already in progress is not stacked.
					if (targetChar.GetBoundCustomBezier() == null)
                    {
                        CustomBezier dashBezier = targetChar.AddBoundCustomBezier();
                        dashBezier.InitCustomBezier(
                            new delegateBezierEnd( deleEndCustomBezier )
                            , targetChar
                            , vDirection.x );
                    }
                }
                break;
            }
        }

        isUsingDashSkill = false;

        // The copied bystander list is emptied by setting each entry to null after the dash.
        for( int i = 0; i < listOtherCharacterGroup.Count; i++ )
        {
            listOtherCharacterGroup[ i ] = null ;
        }
    }

    public CustomBezier GetBoundCustomBezier()
    {
        // The knockback curve lives on goCtrlPosY, and the callers check this before adding, so
        // these paths keep at most one CustomBezier there.
        return _spriteChar.goCtrlPosY.GetComponent<CustomBezier>();
    }

    public CustomBezier AddBoundCustomBezier()
    {
        return _spriteChar.goCtrlPosY.AddComponent<CustomBezier>();
    }

    //부활시 대쉬 취소를 위함
    public void CancelDashState()
    {
		// The stop uses the string name "co_Dash", the same name Dash starts the coroutine by, so
		// a running dash is stopped here.
		this.StopCoroutine("co_Dash");
			iUseSkillSlot = -1;
			iUseSkillIndex = -1;
			isUsingDashSkill = false;
			Set_SkillUseMotion_Flag(false);
			ChangeCharState(STATE_TYPE.Wait);
			bAttackEnable = true;
    }

	
	// CustomBezier에서 호출
	void deleEndCustomBezier( CustomBezier bezier, Char targetChar )
	{
		// The curve component is destroyed when it finishes, which lets the next knockback add a
		// fresh one.
		Destroy( bezier ) ;
	}

  
    /// <summary>
    /// Returns the Catmull-Rom point between p1 and p2 for t from 0 to 1. At t = 0 the weights are
    /// (0, 2, 0, 0), giving 0.5 × 2 × p1 = p1; at t = 1 they are (0, 0, 2, 0), giving p2.
    /// </summary>
    private Vector3 Catmull_Rom_Splines(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
    {
        Vector3 pos = new Vector3() ;
        float dt0 = ((-t + 2.0f) * t - 1.0f) * t ;
        float dt1 = (3.0f * t - 5.0f) * t * t + 2 ;
        float dt2 = ((-3.0f * t + 4.0f) * t + 1) * t ;
        float dt3 = (t - 1.0f) * t * t ;

        pos.x = 0.5f * (p0.x * dt0 + p1.x * dt1 + p2.x * dt2 + p3.x * dt3) ;
        pos.y = 0.5f * (p0.y * dt0 + p1.y * dt1 + p2.y * dt2 + p3.y * dt3) ;
        pos.z = 0.5f * (p0.z * dt0 + p1.z * dt1 + p2.z * dt2 + p3.z * dt3) ;

        return pos ;
    }


    /// <summary>
    /// 스킬 사용 중인지를 체크한다.
	/// 2015-08-26 전생 스킬 사용시 
    /// </summary>
    /// <param name="bValue"></param>
    public void Set_SkillUseMotion_Flag(bool bValue)
    {
		// Clearing the flag also sends the character to Idle, except in the BattleCry state or
		// while it is moving to its skill target, where that state change would cut those actions.
		isSkillMotining = bValue;


		//2016-02-16 팅김 방지
		if(!bValue && StateString != STATE_TYPE.BattleCry 
			&& false == IsMovelToSkillTarget)
		{
			ChangeCharState(STATE_TYPE.Idle) ;
		}
    }

	/// <summary>
	/// 어카운트 스킬 시전모션. 무기 스킬 시전모션이나 소환수 스킬시전모션과 다름
	/// </summary>
	public void SetSummonAnimation_AccountSkill_Start()
	{
		// Clearing the flag first may switch the character to Idle. Casting is set last so it
		// replaces that Idle and stays in force while the cast holds.
		Set_SkillUseMotion_Flag(false);
		Ani_Stop();//일단 모든 애니메이션을 정지

		//펑펑 때리는 애니매이션. 차후 밸런스 조절용
		Ani_PlayCastStart();

		//홀드중에는 ActionByStateTimer()실행하지 않게
		ChangeCharState(STATE_TYPE.Casting) ;
	}

	public void SetSummonAnimation_AccountSkill(int skillIndex)
	{
		// Raises the sorting order to 7, the same value Skill_PauseAnimation uses, and as in the
		// start variant sets Casting last so it overrides the Idle that the flag change may set.
		SetRendererSortingOrder(7);
		Set_SkillUseMotion_Flag(false);

		Ani_PlayCardSpawn();//차후에 없앨 애니매이션으로 delay용

		//홀드중에는 ActionByStateTimer()실행하지 않게
		ChangeCharState(STATE_TYPE.Casting) ;
	}

	/// <summary>
	/// 차지 스킬 모션이 끝날때마다 호출되어야 대쉬 스킬의 경우에 참조해서 움직이지 않음
	/// </summary>
	public void Skill_ChargeEndAnimation()
	{
        // If the linked end motion has a length, the skill-motion flag is cleared only after that
        // time; otherwise it is cleared at once. Writing the field directly skips the Idle switch
        // in Set_SkillUseMotion_Flag.
        float fTime = Ani_PlayLinkedMotionEnd();
        if (fTime > 0.0f)
        {
            StartCoroutine(Co_SkillChargeEndAnimation(fTime));
        }
        else
        {
            isSkillMotining = false;
        }
	}

    /// <summary>
    /// Resumes after each fixed update, where Time.deltaTime reads as the fixed time step. With
    /// fTime 0.5 and a 0.02 step that is 25 steps, and steps taken while bBtnSkill is set do not
    /// count.
    /// </summary>
    IEnumerator Co_SkillChargeEndAnimation(float fTime)
    {
        float delayTime = fTime;
        while (true)
        {
            yield return new WaitForFixedUpdate();
            // 버튼이 눌림 상태면 대기한다.
            if (MonoSingleton<SkillManager>.instance.bBtnSkill == true)
            {
                continue;
            }
            delayTime -= Time.deltaTime;
            if( delayTime <= 0.0f)
            {
                isSkillMotining = false;
                break;
            }
        }

    }
    /// <summary>
    /// [2014-11-26] : 배틀크라이 중에는 잠시 애니메이션 유지가 안되서
    ///                따로 Skill_PauseAnimationBattleCry() 를 만들었습니다.
    /// </summary>
    public void Skill_PauseAnimationBattleCry()
    {
		// 소환사 캐릭터의 경우 배틀 크라이 스킬을 사용하지 않도록 3월 10일로 변경
		if(CheckSummonerDead())
		{
			return;
		}

        // Uses the battle-cry slot value as the skill index for the shared pause path, which reads
        // iUseSkillIndex.
        iUseSkillIndex = Info.Skill_BattleCrySlot;
        Skill_PauseAnimation();
    }
    /// <summary>
    /// 스킬 사용 시 해당 객체에 들어감
    /// <para>전체 일시 정지와 개별 객체의 일시 정지는 서로 분리 되있음</para>
    /// </summary>
    public void Skill_PauseAnimation()
    {
        // An action play still running is ended first, so two skill action plays do not overlap on
        // this character.
        if (mSkillActionPlay != null)
        {
            mSkillActionPlay.ExceptionSkillActionPlayEnd();
            mSkillActionPlay = null;
        }
        //캐스팅 무기들을 확인하여 체크
        if (isSkillMotining == true)
		{
			List<Weapon>.Enumerator itr = listUseSkillWeapon.GetEnumerator();
			while(itr.MoveNext())
			{
				Weapon castWeapon = itr.Current;
				if(castWeapon == null)
				{
					continue;
				}
				castWeapon.CheckCharMaintainSkill();
			}
        }

        //19-02 버튼이 눌림 상태를 체크하는 함수 절때 두번 누를수 없는 상황
        MonoSingleton<SkillManager>.instance.bBtnSkill = true;

        int nSortOrder = 7;

        bSkill_PlayMotion_Flag = true;
        if (IsObjectTag())
        {
            Debug.Log(string.Empty);
        }
        else
        {
            // Non-object characters play at 0.8 speed and draw at sorting order 7 during the
            // pause; objects keep their speed and order.
            _spriteChar.Ani_SetPlaySpeed(0.8f);

            SetRendererSortingOrder( nSortOrder ) ;
        }

		// The skill fade-out time becomes the global pause length for SkillManager, the time used
		// by the coroutines that call IsNeedSkillPauseTime.
		float fMotionTime = _spriteChar.Ani_GetSkillFadeOutEndTime(true);//마법스킬의 fade out 까지 시간
		MonoSingleton<SkillManager>.instance.SetPauseSkillTime(fMotionTime);
		// 파티클 멈추기. (스킬 오브젝트. 스프라이트 VFX)
		MonoSingleton<SkillObjectPauseManager>.instance.PauseAllSkill(this.GetHashCode());
		// ======================

		//소환수 캐릭터의 등록 스킬 에펙트 출력은 여기서 진행
		MonoSingleton<CharManager>.instance.AddSkillMotionPlayer(
			this, iUseSkillIndex, true, true);

		//각 스킬 대입
		if (MonoSingleton<StageManager>.instance.IsBattleCryAnimationing == true)
		{
			SpriteAniName.E_TYPE aniname = GetBattleCryAniName();
			fReleaseSkillMotionTime = _spriteChar.Ani_GetClipTotalTimeSecond(aniname)
				+GetBattleCryMotionDelay();
			bool bCinemaFlag = (aniname == SpriteAniName.E_TYPE.BattleCryCine);
			SpriteDataPackMgr.PlayCineBattleCryEfx(this, bCinemaFlag);
		}
		else
		{
			fReleaseSkillMotionTime = fMotionTime;

			if (fReleaseSkillMotionTime <= 0.0f)
			{
				fReleaseSkillMotionTime = _spriteChar.Ani_GetClipTotalTimeSecond();
			}
		}
		GameObject goOwner = this.cachingGO;

		MonoSingleton<CharManager>.instance.StartOtherUserPause(this);
		// 캐릭터 매니저를 통해 등록 스킬 정지를 위한 소팅 처리
		MonoSingleton<CharManager>.instance.SetSortOrderByTargetCharacter(
			this, iUseSkillIndex, nSortOrder);

		MonoSingleton<SkillObjectPauseManager>.instance.AddSkillUsePlayer(
			goOwner, iUseSkillIndex);
	}

    /// <summary>
    /// 스킬 사용이 완료 되었을 때 호출 된다.
    /// </summary>
    public void SkillComplete()
    {
		//2015-10-05 바뀐 기능에서는 스킬 Complete 모션 없음
		//2015-08-26 새로 만든  배틀 크라이 스테이트면 아직 스킬모션 나가는 셈임 다른 부분 손대기 무서우니 이렇게만
		if (StateString == STATE_TYPE.BattleCry
			&& StateSubType != STATE_TYPE_SUB.End)
		{
			ChangeCharState(STATE_TYPE.BattleCry, STATE_TYPE_SUB.End);
		}
	}

	public GameObject GetSkillObject()
	{
		return Skill_Object;
	}

	//HP MP 힐 처리 위해서
	public void Set_HP_Recovery_Table(Char castChar, int iSkillLevel, int iTableIndex, int skillPID = 0)
	{
		// The character level comes from this receiving character, while the attack-based parts
		// further down come from castChar.
		int iLevel = Info.playerInfo.GetLevel();

		Info_Skill.cSkill_Heal Skill_Heal_Data = MonoSingleton<Info_Manager>.instance.Skill.GetSkillHeal(iTableIndex);

		// Base amounts are a flat part plus a fraction of the maximum. Example: nValPlus 50 and
		// fValPer 0.1 with MaxHP 1000 give 150. A skill-level part with nValPlus 10 at skill level
		// 3 adds 30, for 180.
		int iHP = Convert.ToInt32(Skill_Heal_Data.sHPRecovery.nValPlus
			+ Skill_Heal_Data.sHPRecovery.fValPer * MaxHP);

		int iMP = Convert.ToInt32(Skill_Heal_Data.sEnergyRecovery.nValPlus
			+ Skill_Heal_Data.sEnergyRecovery.fValPer * MaxMP);

		// 스킬 레벨, 캐릭터 레벨에 따른 추가 회복량
		iHP += Convert.ToInt32(Skill_Heal_Data.sHPAddSkillLevel.nValPlus * iSkillLevel
			+ MaxHP * (Skill_Heal_Data.sHPAddSkillLevel.fValPer * iSkillLevel));

		iHP += Convert.ToInt32(Skill_Heal_Data.sHPAddCharLevel.nValPlus * iLevel
			+ MaxHP * (Skill_Heal_Data.sHPAddCharLevel.fValPer * iLevel));

		iMP += Convert.ToInt32(Skill_Heal_Data.sEnergyAddSkillLevel.nValPlus * iSkillLevel
			+ MaxMP * (Skill_Heal_Data.sEnergyAddSkillLevel.fValPer * iSkillLevel));

		iMP += Convert.ToInt32(Skill_Heal_Data.sEnergyAddCharLevel.nValPlus * iLevel
			+ MaxMP * (Skill_Heal_Data.sEnergyAddCharLevel.fValPer * iLevel));

		// The caster's attack and magic attack, scaled by the table rates, feed HealIncrease for
		// HP and are added directly to MP further down.
		int physicalValue = Convert.ToInt32(Skill_Heal_Data.fPhysicAttackRate * castChar.GetAttack());

		int magicValue = Convert.ToInt32(Skill_Heal_Data.fMagicAttackRate * castChar.Get_MagicAttack());
        // Calc types 1, 2 and 3 add a share of this receiving character's attack, magic attack or
        // MaxHP. Example: multiply value 0.05 at skill level 3 plus rate 0.2 gives 0.35, and with
        // type 3 and MaxHP 1000 that adds 350.
        if ( Skill_Heal_Data.iSpellSkill_CalcType >= 1)
        {
            int iCalcValue = 0;
            float fCalcRate = Skill_Heal_Data.fSpellSkill_StrengthenMultiplyValue * iSkillLevel
                + Skill_Heal_Data.fSpellSkill_CalcValueRate;

            if ( Skill_Heal_Data.iSpellSkill_CalcType == 1)
            {
                iCalcValue = GetAttack();
            }
            else if ( Skill_Heal_Data.iSpellSkill_CalcType == 2)
            {
                iCalcValue = Get_MagicAttack();
            }
            else if ( Skill_Heal_Data.iSpellSkill_CalcType == 3)
            {
                iCalcValue = MaxHP;
            }
            iHP += Convert.ToInt32( iCalcValue * fCalcRate);
        }

        if (iHP > 0)
        {
            // 체력 회복량 증가
            iHP += UtilStatus.HealIncrease(
                iHP, physicalValue, magicValue, castChar.Info.nStatus[(int)STATUS_TYPE.STATUS_HEAL_INCREASE]);

			// HP 회복임
			if (Skill_Heal_Data.iHP_Decrease == 0)
			{
				// With iHealCount above 1, the whole amount is queued once per count rather than
				// split. A count of 3 with iHP 200 heals 600 over three ticks fHealTickTime apart.
				if (Skill_Heal_Data.iHealCount > 1) // 1보다 크면 
				{
					for (int i = 0; i < Skill_Heal_Data.iHealCount; i++)
					{
						sHealRecoveryRepeatInfo info = new sHealRecoveryRepeatInfo();

						info.iValue = iHP;
						info.fDelayTime = Skill_Heal_Data.fHealTickTime;

						HPHealInfoList.Add(info);
					}

					// The HP tick coroutine is started only if the character is alive, so for a
					// dead character the queued entries remain in HPHealInfoList.
					if (IsDead() == false)
					{
						StartCoroutine(HP_TickTime_Recovery());
					}
				}
				else
                {
					Info_Skill.Master_Skill tempSkillData =
						MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillPID, false);
					// A single heal from an account skill ignores iHP and heals a percent of MaxHP
					// taken from the caster's spell enhance value. A value of 20 with MaxHP 1000
					// heals 200.
					if(tempSkillData.eUseType == Info_Skill.eSKILL_USE_TYPE.ACCOUNT_SKILL)
					{
						// 계정스킬의 경우 주문력을 참조는 하나 hp 비례치로 적용
						float fValue =castChar.GetSpellEnhanceValue(skillPID) ;
						float fRealValue = MaxHP * (fValue*0.01f);
						HP_Recovery((int)fRealValue);
					}
					else
					{ 
						HP_Recovery(iHP);
					}
				}
			}
			else // 힐이면서 감소일 경우 적용하자
			{
				// A table marked as HP decrease sends the positive amount to HP_Decrease instead
				// of healing.
				HP_Decrease(iHP);
			}
		}
		else if( iHP < 0 ) //if (iHP > 0)가 아니면.. if (iHP <  0)
		{
            // 첨가
			HP_Decrease(iHP);
		}

		if (iMP > 0)
		{
			// The caster's attack-based values are added to MP only when the MP amount is already
			// positive, so they cannot turn a zero or negative MP result into a heal.
			iMP += physicalValue + magicValue;

			if (Skill_Heal_Data.iEnergy_Decrease == 0)
            {
				if (Skill_Heal_Data.iHealCount > 1)
				{
					for (int i = 0; i < Skill_Heal_Data.iHealCount; i++)
					{
						sHealRecoveryRepeatInfo info = new sHealRecoveryRepeatInfo();

						info.iValue = iMP;
						info.fDelayTime = Skill_Heal_Data.fHealTickTime;

						EnergyHealInfoList.Add(info);
					}

					// As with HP, ticked energy queues the full amount once per count and drains
					// it in its own coroutine.
					StartCoroutine(Energy_TickTime_Recovery());
				}
				else
				{
					Energy_Recovery(iMP);
				}
			}
			else
			{
				Energy_Decrease(iMP);
			}
		}
        else if( iMP < 0 )
        {
            Energy_Decrease(iMP);
        }

	}

	//버프나 자연회복 Status [ (int)STATUS_TYPE.STATUS_RESERVED_HP ]는 따로 처리
	IEnumerator HP_TickTime_Recovery()
	{
		// The delay starts at 0, so the first queued tick applies on the first unpaused frame and
		// each later one waits the fHealTickTime of the tick before it. Three entries with tick
		// time 1.0 land at about 0, 1 and 2 seconds.
		float fDelayTime = 0.0f;  ;

		while (HPHealInfoList.Count > 0)
		{
			yield return new WaitForEndOfFrame();

			// 스킬의 경우 포즈 중인지 체크 하여 회복을 멈추도록 함 2015-01-12
			if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this) == true)
			{
				continue;
			}

			fDelayTime -= Time.deltaTime;

			if (fDelayTime <= 0f)
			{
                // 큐 실행
                // 회복 실행
                try
                {
                    HP_Recovery(HPHealInfoList[0].iValue);
                    fDelayTime = HPHealInfoList[0].fDelayTime;

                    HPHealInfoList.RemoveAt(0);
                }
                catch
                {
                    break;
                }
			}
		}
		yield return null;
	}
}
