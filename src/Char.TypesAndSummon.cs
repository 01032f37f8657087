/*
 * Manages a battle character's summon-cost budget, its card-spawn and battle-cry casting motions,
 * movement and targeting gates, elemental damage bonuses, queued ability text, and the fade-out
 * that returns a reset summon card to its deck. Summon cost flows through Add_SummonMaxPoint,
 * Add_SummonCost and Sub_SummonCost, which share iSummonCost and iMaxSummonCost, cap them at
 * MAX_BUFF and refresh the in-game UI for the player's character. Casting is a pair of flag-driven
 * modes (bCardSpawnReady, bCardSpawnMotion) that each switch the state to Casting when set and
 * back to Idle when cleared, and Check_CardSpawnMotion reads them to block summoning. The private
 * Check_Not_* predicates each return true to block an action, and they test conditions in a fixed
 * order so cheap or overriding checks come first. CharInfo holds per-character stats and forwards
 * most read-only fields to the master record reached through its PlayerCharInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;


public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
    #region Delegate
    #endregion /* Delegate */ 

    #region Enum
    public enum PROTECT_LEVEL
    {
        DEBUFF,
        DAMAGE,
        NONE,
    }

    public enum STATE_TYPE
    {
        Idle,           // 아이들
        Wait,
        Move,           // 이동.
        FindTarget,     // 타겟 찾기.

        BattleCry,      // 전투의함성.
        Attack,         // 공격.
        Damage,         // 피격.
        Dead,           // 죽음.

        Debuff,         // 몬스터 디버프. 이동,공격,스킬 사용불가
        Casting,        // 시전자 캐스팅. 죽을때까지 공격당하지 않고 죽을때까지 스킬을 시전함.
        Victoy,         // 승리.
        Victoy_Idle,    // 승리.
    }

    /// <summary>
    /// Values are explicit, so reordering members does not change any stored or compared integer.
    /// </summary>
    public enum STATE_TYPE_SUB
    {
        None = 0,           // 없음.
        Start = 1,          // 시작.
        End = 2,            // 끝.
        Skill = 3,          // 시전 스킬.
        Stop = 4,           // 정지.

        Fear = 5,           // 공포.
        KnockBack = 6,      // 밀림.
        Slow = 7,           // 슬로우.
        LightShell = 8,     // 빛의 갑옷.
    }

    public enum eAI_TYPE
    {
        ATTACK,     // 공격형.
        DEFENSE,    // 방어형.
        SUPPORT,    // 지원형.
        LEADERHOLD, // 지휘형.
        WAIT,       // 대기형.
        nNone,      // 아직 정해지지 않음 (not set yet).
    }

    /// <summary>
    /// BASE_SKILL through ABILITY_SKILL number 0 to 6, so MAX_SKILLBASE_COUNT equals 7 and can size
    /// an array that holds one entry per skill slot.
    /// </summary>
    public enum eSkillBaseData
    {
        BASE_SKILL = 0,
        UNIT_SKILL1,
        UNIT_SKILL2,
        UNIT_SKILL3,
        UNIT_SKILL4,
        BATTLECRY_SKILL,
        ABILITY_SKILL,
        MAX_SKILLBASE_COUNT,
    }
    #endregion /* Enum */

    #region Define class/struct
    struct sUseSkillList
    {
        public bool bNeedSkillGauage;
        public bool bUsePauseAnimation;
        public bool bUseAutoPlay;
        public int iSlotIndex;
        public int iSkillIndex;
    }
    #endregion /* Define class/struct */

    #region Base
    #endregion /* Base */

    #region Public Inherited Function
    #endregion /* Public Inherited Function */

    #region Oveerride

    #endregion /* Oveerride */

    #region Buff
    /// <summary>
    /// UI 버프 아이템 표현.
    /// </summary>
    /// <param name="iBuffType"></param>
    /// <param name="fValue"></param>
    public void Show_Buff_Text(int iBuffType, float fValue)
    {
        // Each listed buff type maps to a pair of keys: a positive fValue passes the first key
        // with true, while zero or a negative value passes the second key with false. Buff types
        // not listed here fall through with no UI change.
        switch (iBuffType)
        {
            case (int)BUFF_NUMBER.BUFF_ATTACK_SPEED:
                {
                    if (fValue > 0.0f)
                    {
                        SetVariationState("Stat23+Info7", true);
                    }
                    else
                    {
                        SetVariationState("Stat23+Info8", false);
                    }
                }
                break;
            case (int)BUFF_NUMBER.BUFF_SKILL_SPEED:
                {
                    if (fValue > 0.0f)
                    {
                        SetVariationState("Stat21+Info7", true);
                    }
                    else
                    {
                        SetVariationState("Stat21+Info8", false);
                    }
                }
                break;
            case (int)BUFF_NUMBER.BUFF_ATTACK_POWER:
                {
                    if (fValue > 0.0f)
                    {
                        SetVariationState("Stat6+Stat8+Info7", true);
                    }
                    else
                    {
                        SetVariationState("Stat6+Stat8+Info8", false);
                    }
                }
                break;
            case (int)BUFF_NUMBER.BUFF_MAGIC_POWER:
                {
                    if (fValue > 0.0f)
                    {
                        SetVariationState("Stat7+Stat8+Info7", true);
                    }
                    else
                    {
                        SetVariationState("Stat7+Stat8+Info8", false);
                    }
                }
                break;
            case (int)BUFF_NUMBER.BUFF_ARMOR:
                {
                    if (fValue > 0.0f)
                    {
                        SetVariationState("Stat9+Info7", true);
                    }
                    else
                    {
                        SetVariationState("Stat9+Info8", false);
                    }
                }
                break;
            case (int)BUFF_NUMBER.BUFF_MAGIC_REGIST:
                {
                    if (fValue > 0.0f)
                    {
                        SetVariationState("Stat10+Info7", true);
                    }
                    else
                    {
                        SetVariationState("Stat10+Info8", false);
                    }
                }
                break;
            case (int)BUFF_NUMBER.BUFF_REFLECT_DAMAGE:
                {
                    if (fValue > 0.0f)
                    {
                        SetVariationState("Stat12+Info7", true);
                    }
                    else
                    {
                        SetVariationState("Stat12+Info8", false);
                    }
                }
                break;
            case (int)BUFF_NUMBER.BUFF_MOVE_SPEED:
                {
                    if (fValue > 0.0f)
                    {
                        SetVariationState("Stat4+Info7", true);
                    }
                    else
                    {
                        SetVariationState("Stat4+Info8", false);
                    }
                }
                break;
        }
    }

    public void Delete_AddBuffSkill(int iSkillIndex)
    {
        if (lstBuffSkillIndex.Count > 0)
        {
            // List.Remove drops only the first matching entry, so if the same skill index was
            // added twice one copy remains after this call.
            lstBuffSkillIndex.Remove(iSkillIndex);
        }
    }

    public void Delete_AuraBuff_Index(int iSkillIndex)
    {
        if (lstAuraBuffIndex.Count > 0)
        {
            lstAuraBuffIndex.Remove(iSkillIndex);
        }
    }

    public bool Check_ApplyAuraBuff(int iSkillIndex)
    {
        // A null list counts as "not applied"; otherwise this is a linear scan for an exact index
        // match.
        if (null == lstAuraBuffIndex) return false;
        
        for (int i = 0; i < lstAuraBuffIndex.Count; ++i)
        {
            if (lstAuraBuffIndex[i] == iSkillIndex)
            {
                return true;
            }
        }
        return false;
    }

    #endregion /* Buff */

    #region Etc

    /// <summary>
    /// Filters listGameObj in place and returns the same list instance, so the caller's list is
    /// changed too. A tribe or job at or below NONE means that property is not filtered; null
    /// entries are always removed.
    /// </summary>
    public List<Char> GetTargetSetting_PropertyType(List<Char> listGameObj, Info_Char.E_TRIBE tribeType, Info_Char.E_JOB_CLASS jobType)
    {
        Char gameObject = null;

        if (null == listGameObj) return listGameObj;

        // Walks from the end so RemoveAt(i) never shifts an element that has not been visited yet.
        for (int i = listGameObj.Count - 1; 0 <= i; --i)
        {
            gameObject = listGameObj[i];
            if (null == gameObject)
            {
                listGameObj.RemoveAt(i);
                continue;
            }

            // 종족.
            var charInfo = gameObject.Info.masterRef;
            if (tribeType > Info_Char.E_TRIBE.NONE)
            {
                if (tribeType != charInfo.CardType.TribeType)
                {
                    listGameObj.RemoveAt(i);
                    continue;
                }
            }

            // 직업.
            if (jobType > Info_Char.E_JOB_CLASS.NONE)
            {
                if (jobType != charInfo.CardType.JobClassType)
                {
                    listGameObj.RemoveAt(i);
                    continue;
                }
            }
        }

        return listGameObj;
    }

    /// <summary>
    /// 초기 이펙트 끄기.
    /// </summary>
    public void Play_TriggerActEffect()
    {
        BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.TriggerPlay);
    }

    /// <summary>
    /// 전투의 함성 타겟 지정.
    /// </summary>
    public bool IsTargetBattleCry()
    {
        return _spriteChar.HUD_IsBattleCryTarget();
    }
    // 전투의 함성 타겟지정.
    public void SetTargetBattleCry(int skillpid)
    {
        // A positive skill PID marks this character as a battle-cry target and tints it by the
        // skill's buff type; zero or a negative PID clears both the HUD marker and the tint.
        if (skillpid > 0)
        {
            Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillpid, false);
            int buffType = MonoSingleton<Info_Manager>.instance.Skill.Get_Skill_Buff_Type(skillData);

            _spriteChar.HUD_SetBattleCryTarget(skillData, buffType);
            SetTargetOnColor(buffType);
        }
        else
        {
            _spriteChar.HUD_SetBattleCryTarget(null, 0);
            ResetTargetOnColor();
        }
    }

    /// <summary>
    /// 카드 스폰 모션 처리.
    /// </summary>
    /// <returns></returns>
    public bool Check_CardSpawnMotion()
    {
        // Either mode flag wins before the animation checks, so the character counts as casting
        // even in the frame before a cast animation starts.
        if((true == bCardSpawnMotion) || (true == bCardSpawnReady))
        {
            // 카드 스폰 모션 진행 중.
            return true;
        }

        // Any of the four cast or spawn animations still playing also blocks, which covers the
        // tail of an animation after the flags were cleared.
        if ((_spriteChar.Ani_IsPlaying(SpriteAniName.E_TYPE.Cast_Start)) ||
            (_spriteChar.Ani_IsPlaying(SpriteAniName.E_TYPE.Cast_Loop)) ||
            (_spriteChar.Ani_IsPlaying(SpriteAniName.E_TYPE.CardSpawn)) ||
            (_spriteChar.Ani_IsPlaying(SpriteAniName.E_TYPE.Cast_Once)))
        {
            return true;
        }

        return false;
    }

    public bool Summoner_IsEnableSummon()
    {
        // Checks run from death through casting, loss of control and stop state; the first match
        // refuses the summon.
        if (IsDead())
            return false;                       // 현재 죽었음.

        if (Check_CardSpawnMotion() == true)
            return false;                       // 카드 스폰 모션중.

        if (IsDontControlState() == true)
            return false;                       // 기절,프리즈등의 제어 불가 스킬 모션중.

        if (Check_Stop_State(true) == true)
            return false;                       // 멈춤상태...

        return true;                            // 소환술사 카드 소환 가능.
    }

    public void Summoner_SetReadyBattleCry(Def.E_ATTRIBUTE attrType)
    {
        Set_SkillUseMotion_Flag(false);

        // Attribute values above zero are shifted down by one to index the cast-loop effect, so an
        // attribute whose integer is 3 selects effect 2, and zero or below selects 0.
        iBattleCryReadyEffectNumber = (int)attrType > 0 ? (int)(attrType - 1) : 0;

        Set_CardSpawnReady(true, true);
    }

    public void Summoner_ReleaseBattleCry()
    {
        // Set_CardSpawnReady(false) reads iBattleCryReadyEffectNumber to turn off the matching
        // cast-loop effect, so it must run before the number is reset below.
        Set_CardSpawnReady(false);

        ChangeCharState(STATE_TYPE.Idle, STATE_TYPE_SUB.None);

        iBattleCryReadyEffectNumber = 0;
    }

    /// <summary>
    /// 카드 스폰 레디 모션.
    /// </summary>
    /// <param name="bValue"></param>
    public void Set_CardSpawnReady(bool bValue, bool bCastStartEffect = false)
    {
        // Entering ready mode stops the current animation before the cast-start animation so the
        // two do not overlap, and the state becomes Casting.
        if (true == bValue)
        {
            bCardSpawnReady = true;

            Set_SkillUseMotion_Flag(false);

            Ani_Stop();
            Ani_PlayCastStart(bCastStartEffect);            // 시전 시작 Animation Play.
            ChangeCharState(STATE_TYPE.Casting, STATE_TYPE_SUB.None);            // 시전 동작.
        }
        else
        {
            // The cast-loop effect is switched off even if ready mode was never entered; the Idle
            // state and Idle animation are restored only when the flag was set.
            BaseEffect_SetDeactive(CharEffectLinker.GetCastLoop_BaseEffect(iBattleCryReadyEffectNumber));
            iBattleCryReadyEffectNumber = 0;

            if (true == bCardSpawnReady)
            {
                bCardSpawnReady = false;

                ChangeCharState(STATE_TYPE.Idle, STATE_TYPE_SUB.None);
                Ani_PlayIdle();
            }
        }
    }

    /// <summary>
    /// 카드 스폰 모션.
    /// </summary>
    /// <param name="bValue"></param>
    public void Set_CardSpawnMotion(bool bValue)
    {
        // Unlike Set_CardSpawnReady, clearing this mode changes the state to Idle without playing
        // the Idle animation.
        if(true == bValue)
        {
            bCardSpawnMotion = true;

            Set_SkillUseMotion_Flag(false);

            Ani_PlayCardSpawn();                    // 카드스폰 Animation Play.
            ChangeCharState(STATE_TYPE.Casting, STATE_TYPE_SUB.None);    // 시전 동작.
        }
        else
        {
            bCardSpawnMotion = false;
            ChangeCharState(STATE_TYPE.Idle, STATE_TYPE_SUB.None);       // 시전 동작 끝.
        }
    }


    /// <summary>
    /// 이동 설정값 추론.   방어 코드 추가.
    /// </summary>
    /// <param name="vecValue"></param>
    public void Set_MoveNextPos(ref Vector3 vecValue)
    {
        Set_MoveNextPos(vecValue.x, vecValue.y, vecValue.z);
    }

    public void Set_MoveNextPos(float x, float y, float z)
    {
        // Only y is tested: a y above 65 sets both y and z to 65, and a y below -82 sets both to
        // -82. For example (5, 70, 10) is stored as (5, 65, 65); x is never clamped.
        float fMaxDistance = 65.0f;
        float fMinDistance = -82.0f;

        MoveNextPos = new Vector3(x, y, z);

        if (y > fMaxDistance)
        {
            MoveNextPos.y = fMaxDistance;
            MoveNextPos.z = fMaxDistance;
        }
        if (y < fMinDistance)
        {
            MoveNextPos.y = fMinDistance;
            MoveNextPos.z = fMinDistance;
        }
    }
    public Vector3 Get_MoveNextPos()
    {
        return MoveNextPos;
    }

    // 캐릭터 움직인 방향 처리.
    public void Set_Direction(Vector3 vecDir)
    {
        // After a battle win every direction is applied; otherwise a vector whose x magnitude is
        // under 100 is ignored, so (40, 0, 0) leaves the facing unchanged while (-120, 0, 0)
        // applies.
        bool bDirectionCheck = true;

        // 게임 종료면 무조건 이동 처리.
        if (true == MonoSingleton<StageManager>.instance.bBattleWin)
        {
            bDirectionCheck = true;
        }
        else
        {
            if (Mathf.Abs(vecDir.x) < 100.0f)
                bDirectionCheck = false;
        }

        // While in Fear or while a skill sprite action plays, vDirection keeps its old value, but
        // Set_Sprite_Direction still runs with that stored direction.
        if (true == bDirectionCheck)
        {
            // Fear 상태 이고, 이전 Skill 스프라이트가 플레이중이면... Direction 설정하지 않는다.
            if (StateSubType != STATE_TYPE_SUB.Fear && false == bHasSkillActionPlay())
                vDirection = vecDir;

            Set_Sprite_Direction();
        }
    }

    /// <summary>
    /// Move 할 수 없는 상황 체크.
    /// </summary>
    /// <returns></returns>
    private bool Check_Not_DamageAction()
    {
        // Fear
        if (StateSubType == STATE_TYPE_SUB.Fear)
        {
            // In Fear this blocks only while a move-type animation is playing; KnockBack below
            // blocks unconditionally.
            if (true == _spriteChar.Ani_IsPlayingSortOfMove())
            {
                // 다른 캐릭터 이동 바뀔때 강제로 이동 시키는것을 막기 위해.
                // 이전 방향으로 이동으로 한다.
                return true;
            }
        }

        // KnockBack
        if (StateSubType == STATE_TYPE_SUB.KnockBack)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns true to keep the current target. Under an AI_CHANGE buff the target is kept only
    /// while the aggro caster exists, is alive and is targetable; if any of those fails, renewal is
    /// allowed.
    /// </summary>
    private bool Check_Not_RenewTarget()
    {
        if (false == EnableRenewTarget)
        {
            return true;
        }

        if (true == MonoSingleton<StageManager>.instance.IsBattleCryAnimationing)
        {
            return true;
        }

        if (true == bBuffType[(int)STATE_NUMBERING.AI_CHANGE])
        {
            bool IsException = false;
            if (null == charAggroCast)
            {
                IsException = true;
            }
            else if (true == charAggroCast.bIsDeadState())
            {
                IsException = true;
            }
            else if (true == charAggroCast._bExceptionTargetting_)
            {
                IsException = true;
            }

            if (false == IsException)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Move 할 수 없는 상황 체크.
    /// </summary>
    /// <returns></returns>
    private bool Check_Not_CharMove()
    {
        // Buff flags and the stage-wide battle-cry animation are checked before the state, so they
        // block movement even when the state is Move.
        if (true == bBuffType[(int)global::STATE_NUMBERING.BATTLE_CONTINUE])
        {
            // 이동 차단.
            return true;
        }

        if (true == bBuffType[(int)global::STATE_NUMBERING.CHAR_MOVE])
        {
            return true;
        }

        if (true == MonoSingleton<StageManager>.instance.IsBattleCryAnimationing)
        {
            return true;
        }
        if (true == _bExceptionCollisionPassOption_)
        {
            return true;
        }

        if (null != bBuffType)
        {
            if (Check_Stop_State(false) == true)
                return true;
        }


        // Movement continues only in the Move state, or in the Debuff state with the Fear
        // sub-state; any other state blocks.
        if ((StateString != STATE_TYPE.Move) && ((StateString != STATE_TYPE.Debuff) || (StateSubType != STATE_TYPE_SUB.Fear)))
            // Fear 시전은 Move 시전하는 코드가 문제가 되서 Debuff용으로... Debuff Move 하고, Fear 일경우에만 움직이게.
            return true;

        // Skill use or any listed crowd-control state info blocks movement even when the state
        // itself allows it.
        if (bUsingSkill || 
            (StateInfo == Info_Skill.eSTATE_TYPE.STUN) ||
            (StateInfo == Info_Skill.eSTATE_TYPE.FREEZE) ||
            (StateInfo == Info_Skill.eSTATE_TYPE.HOLD_PERSON) ||
            (StateInfo == Info_Skill.eSTATE_TYPE.HOLD_PERSON2) ||
            (StateInfo == Info_Skill.eSTATE_TYPE.STOP) ||
            (StateInfo == Info_Skill.eSTATE_TYPE.DAMAGE_STUN) ||
            (StateInfo == Info_Skill.eSTATE_TYPE.FEAR) ||
            (StateInfo == Info_Skill.eSTATE_TYPE.KNOCK_BACK))
            return true;

        // As a last gate the Walk animation must actually be playing, so a Move state without its
        // animation does not move.
        if (Ani_IsPlaying(SpriteAniName.E_TYPE.Walk) == false)
            return true;

        return false;
    }

    // Summon Cost 비교.
    public int Get_SummonCost()
    {
        return iSummonCost;
    }
    public int Get_MaxSummonCost()
    {
        return iMaxSummonCost;
    }
    public int Get_UseSummonCost()
    {
        return iUseSummonCost;
    }

    /// <summary>
    /// Only summoners hold a cost budget; every other object type returns before anything changes.
    /// </summary>
    private void Add_SummonMaxPoint(int iValue, bool bWithCurrPoint = true)
    {
        if (CharObjectType != CharManager.CHAR_OBJECT_TYPE.SUMMONER)
            return;

        // The new maximum is capped at MAX_BUFF, and reaching it exactly is accepted in the first
        // branch.
        int iResult = iMaxSummonCost + iValue;
        if (MAX_BUFF >= iResult)
        {
            iMaxSummonCost = iResult;
        }
        else
        {
            iMaxSummonCost = MAX_BUFF;
        }
        
        // This adds the gap between the maximum and the current cost, so the cost is refilled to
        // full.
        if (bWithCurrPoint && iMaxSummonCost != iSummonCost)
        {
            // Example: max 5, current 3, iValue 2 gives max 7, then Add_SummonCost(4) brings the
            // current cost to 7.
            Add_SummonCost(iMaxSummonCost - iSummonCost);
        }
    }

    public void Add_SummonCostWithMax(int iValue = 1)
    {
        //최대치 증가.
        Add_SummonMaxPoint(iValue, false);
        // The maximum is raised first without refilling, so the following add raises the current
        // cost by the same amount rather than filling to full.
        Add_SummonCost(iValue);
    }
    public void Add_SummonCost(int iValue = 1)
    {
        if (CharObjectType != CharManager.CHAR_OBJECT_TYPE.SUMMONER)
            return;

        int iResult = iSummonCost + iValue;
        // A result equal to MAX_BUFF takes the else branch, which stores the same MAX_BUFF, so the
        // cap is inclusive either way.
        if (MAX_BUFF > iResult)
        {
            iSummonCost = iResult;
        }
        else
        {
            iSummonCost = MAX_BUFF;
        }

        // The maximum never stays below the current cost; adding past it raises the maximum to
        // match.
        if (iSummonCost > iMaxSummonCost)
        {
            iMaxSummonCost = iSummonCost;
        }

        if (true == this.IsPlayerTag())
        {
            MonoSingleton<UI_InGameUI_Manager>.instance.SetSummonCost();
        }
    }
    public void Sub_SummonCost(int iValue = 1)
    {
        // The plain overload passes a fresh Master_Char and marks the spend as not a battle cry,
        // so cost options still run but with an empty character record.
        Sub_SummonCost(iValue, new Info_Char.Master_Char(), false);
    }
    public void Sub_SummonCost(int iValue, Info_Char.Master_Char battleCryChar, bool bBattleCry = false)
    {
        // Each ManaCostOption on this GameObject receives the result of the previous one, so the
        // options chain in GetComponents order; the flag byte is 0 for a battle cry and 1
        // otherwise.
        ManaCostOption[] _options = GetComponents<ManaCostOption>();
        for (int i = 0; i < _options.Length; ++i)
        {
            iValue = _options[i].UseCostOptionBenefitResult(battleCryChar, iValue, bBattleCry ? (byte)0 : (byte)1);
        }
        int iResult = iSummonCost - iValue;

        // The spent total grows by the full adjusted amount even when the balance is floored
        // below. Example: balance 3 and adjusted cost 5 leave the balance at 0 while the spent
        // total grows by 5.
        iUseSummonCost += iValue;

        // A result of exactly zero is kept; only a negative result takes the other branch, which
        // floors the balance at zero.
        if (0 <= iResult)
        {
            iSummonCost = iResult;
        }
        else
        {
            iSummonCost = 0;
        }

        if (true == this.IsPlayerTag())
        {
            MonoSingleton<UI_InGameUI_Manager>.instance.SetSummonCost();
        }

        // The cost-spent trigger event fires on every call, including when the adjusted amount is
        // zero or the balance was floored at zero.
        MonoSingleton<TriggerManager>.instance.SetEvent(this, null, (int)Info_Trigger.eTriggerMainCondition.USE_COST_EVENT, 0, 0);
    }
    public void Clear_SummonCost()
    {
        iSummonCost = 0;

        // The UI refresh here is not limited to the player's character, unlike Add_SummonCost and
        // Sub_SummonCost.
        MonoSingleton<UI_InGameUI_Manager>.instance.SetSummonCost();
    }

    /// <summary>
    /// The balance is compared against the raw iValue, but the deduction in Sub_SummonCost uses the
    /// value after cost options adjust it. Nothing is deducted when the character is dead or the
    /// balance is short.
    /// </summary>
    public bool IsSummonCostNeedCheck(int iValue, Info_Char.Master_Char charInfo)
    {
        if (StateString == STATE_TYPE.Dead || bDead == true)
            return false;

        if (iSummonCost >= iValue)
        {
            Sub_SummonCost(iValue, charInfo, true);
            return true;
        }

        return false;
    }

    //튜토리얼용
    public void Set_Tutorial_Cost()
    {
        // Sets the balance directly to MAX_BUFF without the summoner check and without raising
        // iMaxSummonCost.
        iSummonCost = MAX_BUFF;
        MonoSingleton<UI_InGameUI_Manager>.instance.SetSummonCost();
    }

    // 캐릭터가 앞으로 걸어가지 못하도록 제한.
    public void Check_MoveBackFlag()
    {
        Vector3 vecPos = cachingTR.position;

        // An x outside the round bounds is snapped to the nearest edge and the method returns
        // without changing state; the Move state is entered only when x was already inside the
        // bounds.
        if (vecPos.x < MapStageInfoMgr.RoundMinX)
        {
            vecPos.x = MapStageInfoMgr.RoundMinX;

            cachingTR.position = vecPos;
            Set_MoveNextPos(MapStageInfoMgr.RoundMinX, MoveNextPos.y, MoveNextPos.y);

            return;
        }
        else if (vecPos.x > MapStageInfoMgr.RoundMaxX)
        {
            vecPos.x = MapStageInfoMgr.RoundMaxX;

            cachingTR.position = vecPos;
            Set_MoveNextPos(MapStageInfoMgr.RoundMaxX, MoveNextPos.y, MoveNextPos.y);

            return;
        }

        ChangeCharState(STATE_TYPE.Move, STATE_TYPE_SUB.None);
    }

    // 캐릭터 콜라이더 검색.
    public bool Check_SphereCollider(Vector3 vecCenterPos, float fRadius)
    {
        // Gizmo 그리기용.
        Bounds b;
        // This copy of the collider bounds is compared against a box centered on vecCenterPos.
        b = new Bounds();
        b.center = _colSphere.bounds.center;
        b.size = _colSphere.bounds.size;

        // 비교용.
        Bounds newBounds = new Bounds(vecCenterPos, new Vector3(fRadius, fRadius, fRadius));

        // 교차 체크.
        if (b.Intersects(newBounds))
            return true;

        // Bounds takes a full size, so the box edge length equals fRadius and the box reaches
        // fRadius / 2 from its center on each axis.
        return false;
    }
    #endregion /* Etc */

    #region Element
    // 속성 정보 강화.
    // iDamage 를 강화 한다.
    private int Check_ElementDamage(Def.E_ATTRIBUTE eAttackElementColor, int iDamage, float[] AttakerPlusPer)
    {
        // Returns only the bonus damage, not the total; it stays 0 unless this character's
        // attribute is in one of the five attacker and defender pairs listed.
        int iImproveDamage = 0;

        float fBaseIncDamage = 0.5f;           // 강공.
        if (
                ((Info.AttrType == Def.E_ATTRIBUTE.TREE) && (eAttackElementColor == Def.E_ATTRIBUTE.FIRE)) ||       // 나무가 불
                ((Info.AttrType == Def.E_ATTRIBUTE.WATER) && (eAttackElementColor == Def.E_ATTRIBUTE.TREE)) ||      // 물이 나무
                ((Info.AttrType == Def.E_ATTRIBUTE.FIRE) && (eAttackElementColor == Def.E_ATTRIBUTE.WATER)) ||      // 불이 물
                ((Info.AttrType == Def.E_ATTRIBUTE.LIGHT) && (eAttackElementColor == Def.E_ATTRIBUTE.DARK)) ||      // 빛이 어둠
                ((Info.AttrType == Def.E_ATTRIBUTE.DARK) && (eAttackElementColor == Def.E_ATTRIBUTE.LIGHT)))        // 어둠이 빛
        {
            // 공격자 속성강화(Buff) 체크.
            float fDamageBonus_PlusPer = AttakerPlusPer[(int)eAttackElementColor];
            float fInc_Damage_Per = fBaseIncDamage + fDamageBonus_PlusPer;

            // 속성 강화 적용.
            iImproveDamage = System.Convert.ToInt32((iDamage * (float)fInc_Damage_Per));
        }

        return iImproveDamage;
    }

    // 속성 피해 적용.
    private int Check_CounterElementDamage(Def.E_ATTRIBUTE eAttackElementColor, int iDamage, float[] AttakerPlusPer)
    {
        // Like Check_ElementDamage, this returns only the extra amount and uses the same 0.5 base,
        // but it tests the reverse pairs of the three non-light/dark attributes.
        int iImproveDamage = 0;

        float fBaseIncDamage = 0.5f;           // 강공.
        if (((Info.AttrType == Def.E_ATTRIBUTE.FIRE) && (eAttackElementColor == Def.E_ATTRIBUTE.TREE)) ||   // 불이 나무
            ((Info.AttrType == Def.E_ATTRIBUTE.TREE) && (eAttackElementColor == Def.E_ATTRIBUTE.WATER)) ||  // 나무가 물
            ((Info.AttrType == Def.E_ATTRIBUTE.WATER) && (eAttackElementColor == Def.E_ATTRIBUTE.FIRE)))    // 물이 불
        {
            // 공격자 속성강화(Buff) 체크.
            float fDamageBonus_PlusPer = AttakerPlusPer[(int)eAttackElementColor];
            float fInc_Damage_Per = fBaseIncDamage + fDamageBonus_PlusPer;

            // 속성 강화 적용.
            iImproveDamage = System.Convert.ToInt32((iDamage * (float)fInc_Damage_Per));
        }

        return iImproveDamage;
    }
    #endregion /* Element */

    #region Special Skill Ability
    private void Add_AbilityText(string strMsg)
    {
        // The argument is a string key that is replaced by its looked-up text; an empty lookup
        // adds nothing.
        strMsg = MonoSingleton<Info_Manager>.instance.String.GetString(strMsg);
        if (true == string.IsNullOrEmpty(strMsg))
        {
            return;
        }

        // The delay is set only when the queue was empty, so later messages join the current wait
        // instead of restarting it.
        if (0 == lstShowAbilityText.Count)
        {
            fShowAbilityTextDelay = 1.5f;       // 대기 시간만큼은 무조건 보이도록...
        }

        lstShowAbilityText.Add(strMsg);
    }

    private void Add_AbilityText(ref Info_Skill.Master_Skill skillInfo)
    {
        if (false == string.IsNullOrEmpty(skillInfo.strAbilityText))
        {
            Add_AbilityText(skillInfo.strAbilityText);
        }
    }

    /// <summary>
    /// Sends every queued message to the HUD in insertion order, then empties the queue.
    /// </summary>
    private void Show_AbilityText()
    {
        // 무조건 보여 줌.
        int iCount = lstShowAbilityText.Count;
        for (int i = 0; i < iCount; ++i)
        {
            _spriteChar.HUD_Set_AbilitySkillText(lstShowAbilityText[i]);
        }

        lstShowAbilityText.Clear();
    }
    #endregion /* Special Skill Ability */

    #region Monster Card Spawn
    public void SetMonsterCardSpawn(int iSummonerIndex, List<int> lstSlotIndex, bool bValue)
    {
        // The spawning flag is always overwritten, but the slot data and the done and spell flags
        // change only when bValue is true. lstSlotIndex is stored as the same list reference, not
        // a copy.
        isSummonerSpawning = bValue;
        if (true == bValue)
        {
            iSummoner_ListIndex = iSummonerIndex;
            lstSummoner_SlotIndex = lstSlotIndex;

            summonerUseSpell = false;
            summonerSpawnDone = false;
        }
    }

    public bool Get_SummonerSpawnMotionFlag()
    {
        return isSummonerSpawning;
    }

    public void Set_UseSummoner_Spell(int iSummonerIndex, SummonInfo.sDeckInfo _sInfo, bool bValue)
    {
        // Shares the spawning, index and done fields with SetMonsterCardSpawn and differs only in
        // setting summonerUseSpell to true and storing the spell deck entry.
        this.isSummonerSpawning = bValue;
        if(true == bValue)
        {
            this.iSummoner_ListIndex = iSummonerIndex;
            this.spellDeckInfo = _sInfo;
            this.summonerUseSpell = true;
            this.summonerSpawnDone = false;

        }
    }
    public SummonInfo.sDeckInfo GetSpellDeckInfo ()
    {
        return this.spellDeckInfo;
    }
    #endregion /* Monster Card Spawn */

    #region Change Value Clear
    #endregion /* Change Value Clear */

    #region SpriteCharScene 처리
    public void Show_AbilityEffect()
    {
    }

    public void HUD_SetShow(bool bShow)
    {
        _spriteChar.HUD_SetShow(bShow);
    }
    // 쉴드 숨김.
    public void HUD_HideSheild()
    {
        _spriteChar.HUD_HideSheild();
    }

    // 쉴드 설정.
    public void HUD_SetSheildValue(float currVal, float maxVal)
    {
        _spriteChar.HUD_SetSheildValue(currVal, maxVal);
    }

    public void HUD_ShowBossMark()
    {
        _spriteChar.HUD_ShowBossMark();
    }
    #endregion /* SpriteCharScene 처리 */

    public void Cancel_DamageMotion()
    {
        _spriteChar.Cancel_DamageMotion();
    }

    private bool Check_Not_Damage()
    {
        // Checks run in order and the first match blocks damage.
        if (StateString == STATE_TYPE.Dead)
        {
            return true;
        }

        if (true == IsBattleCryAnimation())
        {
            return true;
        }
        
        // Target invincibility is tested before general invincibility, so when both flags are set
        // the hit effect still plays along with the miss text.
        if (true == bBuffType[(int)STATE_NUMBERING.TARGET_INVINCIBLE])
        {
            SetMissText("Stat27");
            BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Invincible_Hit_Effect);
            
            return true;
        }
        
        if (true == bBuffType[(int)STATE_NUMBERING.INVINCIBLE])
        {
            SetMissText("Stat27");

            return true;
        }
        
        if (_bExceptionTargetting_)
        {
            return true;
        }
        
        if (MonoSingleton<StageManager>.instance.isGameEnd)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 몬스터 gold 드랍 UI 출력.
    /// </summary>
    public void Show_GoldDrop_UI()
    {
        GameObject gObj = cachingGO;
        if (true == IsMonsterTag() && false == bGoldDrop && MonoSingleton<CharManager>.instance.bShowUI && MonoSingleton<Info_Manager>.instance.Map.Check_CampaignMode())        // monster 만 && 스샷을 찍고 있는 상황이 아니면... && 개편된 캠페인 모드일 때만.
        {
            // The flag is set before the activeInHierarchy test, so an inactive character never
            // grants gold on a later call either.
            bGoldDrop = true;
            if (true == gObj.activeInHierarchy)
            {
                int iPoint = MonoSingleton<StageManager>.instance.Get_CurrentStageMonsterRewardGold(Info.RewardGoldType, isBossMonster);       // 몬스터 드랍 골드 UI 출력.

                MonoSingleton<UI_InGameUI_Manager>.instance.AddGold(iPoint);
                _spriteChar.HUD_SetGoldText(iPoint);
            }
        }
    }

    // 자동 스킬 회복
    public void Set_AutoSkillGauageRecoveryTime(float fTime)
    {
        fCheckAutoSkillGauageTime = fTime;
    }

    /// <summary>
    /// Summoner 카드 리셋 연출.
    /// </summary>
    public void Reset_Summon_Card()
    {
        BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Reset_Summon_Card);
        _spriteChar.OnResetCard();
        StartCoroutine(co_ResetCharFadeOut());
    }

    /// <summary>
    /// Fades the character out, then tears down its manager registrations, deactivates it, and
    /// either resets or re-decks its card.
    /// </summary>
    IEnumerator co_ResetCharFadeOut()
    {
        sprFadeOut = SpriteCharFadeOut.Create(this, false);

        // 알파 주기.
        yield return new WaitForSeconds(0.1f);


        // 알파 0 될때 까지.
        if (null != sprFadeOut)
        {
            // The loop reduces alpha by 0.025 after each end-of-frame wait until DecAlpha reports
            // it is done; the teardown below waits for that.
            while (true)
            {
                yield return new WaitForEndOfFrame();
                if (sprFadeOut.DecAlpha(0.025f) == true)
                {
                    sprFadeOut = null;
                    break;
                }
            }
        }

        // 이팩트는 gameobject disable 만을 해야한다.
        ReturnReusableEffectAll();


        // 아군 이냐?
        bool isOrgPlayer = IsPlayerOriginalTag();

        // 아군 몬스터 List 제거.
        MonoSingleton<CharManager>.instance.OnCharFadeOutAndDead(this, this.Info.PID, isOrgPlayer, false);
        // 몬스터 갯수 체크.
        MonoSingleton<StageManager>.instance.DeadCheck();

        // 체력바 출력 취소.
        MonoSingleton<UI_InGameUI_Manager>.instance.OnCharDead(this, this.Info.UID, isOrgPlayer);

        // Skill Ctrl OnCharDead.
        MonoSingleton<SkillObjectPauseManager>.instance.DelSkillUsePlayer(cachingGO);
        // Manager cleanup runs before the tag is restored and the target and aura list are
        // cleared, so each manager still sees the character as it was in battle.
        MonoSingleton<SkillManager>.instance.OnCharDead(this);

        tag = strOriginalTag;

        Target = null;
        lstAuraBuffIndex.Clear();

        // 패스시브 value 초기화.
        Clear_PassiveValue();           // Init_Status 호출 전에 호출되야 한다.
        
        // 스킬 옵저버 모두 끊음.
        // 코루틴 되살아나는 문제로 이동 처리.
        StopAllCoroutines();

        // bMainLoopIn is cleared before the object is deactivated.
        bMainLoopIn = false;
        SetActive(false);

        // Non-player characters, and any character in auto-summon mode, send their card back
        // through Summon_Card_Reset; player characters are also re-added to the UI deck below, so
        // in auto-summon mode a player card takes both paths.
        if ((false == isOrgPlayer) || (MonoSingleton<Info_Manager>.instance.Map.Check_AutoSummonMode()))
        {
            // 시험장 및 아레나 적 몬스터(Char.SKILL_FACTION.ENENMY) 와 자동 소환 모드 일때는 항상 파괴.
            MonoSingleton<StageManager>.instance.Summon_Card_Reset(iSummoner_ListIndex, this.Info.PID, this.iCard_SpawnSlotIndex, this.Info.Cost);
        }

        if (true == isOrgPlayer)
        {
            MonoSingleton<UI_InGameUI_Manager>.instance.Add_ResetCardDeck(this.Info.UID);
        }
    }

    public void OnSkillPauseFinish()
    {
        if (null != _spriteChar)
        {
            _spriteChar.OnSkillPauseFinish();
        }
    }

    public void ForceKill()
    {
        this.SetForceDead();
    }

    /// <summary>
    /// Clears buffs and turns off the collider so the character takes no further hits after the
    /// win. Returns true only for servants.
    /// </summary>
    public bool OnGameWin()
    {
        // 버프 초기화.
        Delete_All_Buff(false);
        // 백그라운드에서 Time.deltaTime 이 커지기 때문에 리셋합니다.
        SetRealTimeScale(1f);

        // 몬스터 collider 끄기.
        if (null != _colSphere) _colSphere.enabled = false;

        // 재보스 AI 는 버서커여서 서번트는 전투 종료시 승리로 활성화 및 텔레포트 기능을 구현해줘야합니다.
        return CharObjectType == CharManager.CHAR_OBJECT_TYPE.SERVANT;
    }

    public struct sPassiveSkill_Etc
    {
        public int iTargetTableIndex;      // TargetRace + TargetClass + TargetType + ArrValue 값.
        public Info_Char.CharCardType CardType;
        public bool bFlag;
        public int iValue;
        public float fValue;
        public Info_Skill.sValue sValue;
        public string CastEffectName;

        /// <summary>
        /// sValue is reset field by field, so only fValPer and nValPlus are cleared.
        /// </summary>
        public void Init()
        {
            iTargetTableIndex = 0;
            CardType = new Info_Char.CharCardType();
            bFlag = false;
            iValue = 0;
            fValue = 0.0f;
            sValue.fValPer = 0.0f;
            sValue.nValPlus = 0.0f;
            CastEffectName = null;
        }

        public void SetTargetInfo(Info_Char.CharCardType cardType)
        {
            CardType = cardType;
        }
    }

    public void ChangeAttribute(int type)
    {
        this.Info.attributeType = (Def.E_ATTRIBUTE)type;

        if (isRaidBoss)
            MonoSingleton<UI_InGameUI_Manager>.instance.RaidBoss_SetAttribute(this.Info.attributeType);
    }
    /// <summary>
    /// All masterRef-based properties dereference the record reached through playerInfo, so they
    /// are valid only after Init and before Clear.
    /// </summary>
    public struct CharInfo
    {
        public long UID;
        public int MonsterLevel;

        private Info_Char.E_TRIBE _tribeType;
        public Def.E_ATTRIBUTE attributeType;
        
        /// <summary>
        /// 우리는 인벤토리에서 캐릭터카드를 합성하고 유저양영을 하여 능력치를 강화하고 스킬까지 가지고있다.
        /// 이것.들이 게임에 진입했을때 케릭터에게 어떤 값을 적용하는지
        /// 어떤 값들을 보유하고있는지 확인.
        /// </summary>
        public Info_Stat.CharStat_Values iBaseStatus;
        /// <summary>
        /// 여기에는 버프효과로 인해 추가적인 변동이 생겼을때 능력치가 적용이된다.
        /// 다만 항상 기본능력치에서 급여 되야 하니 기본능력치 + 버프능력치로 계산되야 할듯
        /// </summary>
        public Info_Stat.CharStat_Values nStatus;

        public int[] UnitSkillSlot;
        public sPassiveSkill_Etc sHaveSkill_PhysicImmunity;
        public sPassiveSkill_Etc sHaveSkill_MagicImmunity;
        public sPassiveSkill_Etc sHaveSkill_Resurrection;

        public sPassiveSkill_Etc sBuff_PhysicDamage_Immunity;
        public sPassiveSkill_Etc sBuff_MagicDamage_Immunity;
        public sPassiveSkill_Etc sBuff_Avoid_Increase;

        public sPassiveSkill_Etc sPhysic_Attack_ChangeValue;
        public sPassiveSkill_Etc sMagic_Attack_ChangeValue;
        public sPassiveSkill_Etc sPhysic_Defense_ChangeValue;
        public sPassiveSkill_Etc sMagic_Defense_ChangeValue;

        public sPassiveSkill_Etc sArea_Damage_ChangeValue;

        /// <summary>
        /// masterRef returns null when playerInfo is null, so properties that dereference it throw
        /// after Clear or before Init.
        /// </summary>
        public PlayerCharInfo playerInfo { get; private set; }
        public Info_Char.Master_Char masterRef { get { return playerInfo == null ? null : playerInfo.charMasterRef; } }

        /// <summary>
        /// pci must not be null, because masterRef is dereferenced right away to seed tribe and
        /// attribute.
        /// </summary>
        public void Init(long uid, PlayerCharInfo pci)
        {
            this.UID = uid;
            playerInfo = pci;

            _tribeType = masterRef.CardType.TribeType;
            attributeType = masterRef.CardType.AttrType;

            // Base and current stats are separate objects filled from the same source, so buff
            // changes written to nStatus leave iBaseStatus intact.
            iBaseStatus = new Info_Stat.CharStat_Values();
            playerInfo.CopyStatTo(iBaseStatus);
            nStatus = new Info_Stat.CharStat_Values();
            playerInfo.CopyStatTo(nStatus);

            UnitSkillSlot = masterRef.UnitSkillPIDs.ToArray();
        }

        public int PID { get { return masterRef.PID; } }
        public string PrefebName { get { return masterRef.PrefebName; } }
        public byte FirstEvolution { get { return masterRef.byFirstEvolution; } }
        /// <summary>
        /// Tribe and attribute are copied at Init and can change afterwards, while job class and
        /// the other forwarded values always read the master record.
        /// </summary>
        public Info_Char.E_TRIBE TribeType { get { return _tribeType; } set { _tribeType = value; } }

        public Info_Char.E_JOB_CLASS JobClassType { get { return masterRef.CardType.JobClassType; } }
        public Def.E_ATTRIBUTE AttrType { get { return attributeType; } }
        public int Cost { get { return masterRef.Cost; } }
        public float Weight { get { return masterRef.Weight; } }
        public int Position { get { return masterRef.Position; } }
        public int DetectRange { get { return masterRef.DetectRange; } }

        /// <summary>
        /// 초월 스킬. 전투의 함성.
        /// </summary>
        public int Skill_BattleCrySlot { get { return masterRef.BattleCrySkillPID; } }
        public int BaseSkillPID { get { return masterRef.BaseSkillPID; } }
        public int AbilitySkillPID { get { return masterRef.AbilitySkillPID; } }
        public int RewardGoldType { get { return masterRef.RewardGoldType; } }

        /// <summary>
        /// Only the references are cleared; UID, attributes and the passive-skill entries keep
        /// their values.
        /// </summary>
        public void Clear()
        {
            playerInfo = null;
            nStatus = null;
            UnitSkillSlot = null;
        }
    }
}
