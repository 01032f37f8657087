using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

using Debug = UnityEngine.Debug;
using Math = System.Math;
using Random = System.Random;
using UnityEngine;
using DG.Tweening;

public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom {
	/// <summary>
	/// 버프 적용 처리
	/// </summary>
	public void SetBuffInfo(	int iSkillLevel, int iLearnSkillLevel, Char goCastMyChar, 
										Info_Skill.Master_SkillBuff skilldata, int index, int iSkillPID, Skill_Base skillBase) {
		// Only one uncontrollable buff is tracked at a time. A second one is dropped whole while
		// iBuffDontControlStateID is non-zero, and EndBuff clears the ID when the matching buff
		// number ends.
		if( skilldata.iBuffDontControlState == 1 ) {
			// 스킬에 의해서 행동불능인 상태라면 넘어감.
			if( iBuffDontControlStateID > 0 ) {
				return;
			}

			iBuffDontControlStateID = skilldata.nBuffNum;
		}

		Info_Skill.Master_Skill mappedSkill = Info_Manager.instance.Skill.GetSkillData(iSkillPID, false);
		if (isRaidBoss) {
			UI_InGameUI_Manager.instance.RaidBoss_AddBuff(mappedSkill);
		}

		// ------------------------------------------------------------------------
		// 새로 들어온 버프에 대한 작업.
		// ------------------------------------------------------------------------
		RealTimeBuff newBuff				= Buff_Data[index];
		newBuff.iSkillIndex					= iSkillPID;
		newBuff.castChar					= goCastMyChar;
		newBuff.Index						= index; // 어차피 같은 값.
		newBuff.iBuffNum					= skilldata.nBuffNum;
		newBuff.sStatus						= skilldata.sState;
		newBuff.fEndTime					= skilldata.fEndTime;
		newBuff.fTickTime					= skilldata.fTickTime;
		newBuff.iBuffType					= skilldata.iBuffType;
		newBuff.bBuff						= skilldata.bBuff;
		newBuff.iSkillEndCycle				= skilldata.skillEndCycle;
		newBuff.iBuffStatus_Random_Apply	= skilldata.iBuffStatus_Random_Apply;
		newBuff.iBuffDontControlState		= skilldata.iBuffDontControlState;
		newBuff.iEndBuff_CallSkill_PID		= skilldata.iBuffEndEvent_CallSkill_PID;
		newBuff.sSkillLevel_AddStatus		= skilldata.sSkillLevel_AddStatus;

		Info_Skill.sValue sSkillLevelValue;
		sSkillLevelValue					= new Info_Skill.sValue();
		sSkillLevelValue.nValPlus			= skilldata.sSkillLevel_AddStatus.nValPlus * iSkillLevel;
		sSkillLevelValue.fValPer			= skilldata.sSkillLevel_AddStatus.fValPer * iSkillLevel;

		// sValue is copied by value here (its fields are scaled on this copy), so the table entry
		// is not changed. Example: fValPer 0.01 at character level 20 gives 0.2.
		Info_Skill.sValue sCharLevelPer		= skilldata.sCharacterLevel_AddStatus;
		sCharLevelPer.fValPer				*= iCharLevel;
		sCharLevelPer.nValPlus				*= iCharLevel;

		newBuff.iBuffCount					= skilldata.iBuff_Count;
		newBuff.sBuffInfo					= skilldata.sBuffInfo;

		if( mappedSkill.eUseType == Info_Skill.eSKILL_USE_TYPE.ACCOUNT_SKILL ) {
			float fEnhancedSpellValue = goCastMyChar.GetSpellEnhanceValue(iSkillPID);
			// Check duration of a buff. If 1000(value is hard-coded), replace with value from spell enhancement.
			if( skilldata.fEndTime == 1000f ) {
				newBuff.fEndTime			= fEnhancedSpellValue;
			} else {
				// or else set the buff value for the new buff status.
				for( int i = 0; i < newBuff.iBuffCount; ++i ) {
					if( newBuff.sBuffInfo[i].sBuffStatus.fValPer == 1000f ) {
						newBuff.sBuffInfo[i].sBuffStatus.fValPer = (fEnhancedSpellValue * 0.01f);
					}
				}
			}
		}

		// 스킬 레벨에 따른 버프 지속 시간 추가.
		if( skilldata.fAddSkillLevel_EndTime > 0f ) {
			// Example: fAddSkillLevel_EndTime 0.5 at skill level 4 adds 2 seconds to the duration.
			newBuff.fEndTime			+= (iSkillLevel * skilldata.fAddSkillLevel_EndTime);
		}

		newBuff.fChangeSpriteScale			= skilldata.fChangeSpriteScale;

		// ------------------------------------------------------------------------
		// 버프에서 데미지 무효 상태가 이뤄지는 처리 방식이 다른데 임시로 여기서 사용함.
		// ------------------------------------------------------------------------
		if (skilldata.iPhysicDamage_Immunity == 1) {
			newBuff.bHavePhysicImmunityFlag = true;
			Info.sBuff_PhysicDamage_Immunity.bFlag = true;
			Info.sBuff_PhysicDamage_Immunity.CardType = mappedSkill.TargetCharType;
			BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Immunity_Physic_Shiled);
		}
		if( skilldata.iMagicDamage_Immunity == 1 ) {
			newBuff.bHaveMagicImmunityFlag	= true;
			Info.sBuff_MagicDamage_Immunity.bFlag = true;
			Info.sBuff_MagicDamage_Immunity.CardType = mappedSkill.TargetCharType;
			BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Immunity_Magic_Shiled);
		}

		// ------------------------------------------------------------------------
		// 특정 진화 단계인 경우에만 버프 상승하는 내용 처리.
		if( skilldata.bCharClass_Apply && goCastMyChar != null ) {
			Char			Skill_Owner_Char = goCastMyChar;

			for( int i = 0; i < newBuff.iBuffCount; ++i ) {
				// Multiplies by the caster's FirstEvolution value, so a value of 0 zeroes this
				// buff and 1 leaves it unchanged.
				newBuff.sBuffInfo[i].sBuffStatus.nValPlus	*= Skill_Owner_Char.Info.FirstEvolution;
				newBuff.sBuffInfo[i].sBuffStatus.fValPer	*= Skill_Owner_Char.Info.FirstEvolution;
			}
		}

		// ------------------------------------------------------------------------
		// 기존 스킬의 버프 상승값 + 스킬 레벨에 따른 상승값.
		// ------------------------------------------------------------------------
		for( int i = 0; i < newBuff.iBuffCount; ++i ) {
			// Only fields that are already non-zero are raised, so a table entry with fValPer 0
			// stays 0 however high the level.
			if( newBuff.sBuffInfo[i].sBuffStatus.fValPer != 0 ) {
				newBuff.sBuffInfo[i].sBuffStatus.fValPer	+= newBuff.sBuffInfo[i].sSkillLevel_AddStatus.fValPer * iSkillLevel;

				if( skilldata.iCharacterLevel_UseFlag == 1 ) {
					newBuff.sBuffInfo[i].sBuffStatus.fValPer += sCharLevelPer.fValPer;
				}
			}

			if( newBuff.sBuffInfo[i].sBuffStatus.nValPlus != 0 ) {
				newBuff.sBuffInfo[i].sBuffStatus.nValPlus	+= newBuff.sBuffInfo[i].sSkillLevel_AddStatus.nValPlus * iSkillLevel;

				if( skilldata.iCharacterLevel_UseFlag == 1 ) {
					newBuff.sBuffInfo[i].sBuffStatus.nValPlus += sCharLevelPer.nValPlus;
				}

				// 체력 기반의 버프 상승치 추가.
				if( skilldata.fHP_PhysicAttackProb > 0f ) {
					// Despite the HP wording, the addition uses this character's current attack.
					// Example: attack 200 with factor 0.1 adds 20.
					float fAdd_Value	= GetAttack() * skilldata.fHP_PhysicAttackProb;
					newBuff.sBuffInfo[i].sBuffStatus.nValPlus   += fAdd_Value;
				}

				// 체력 기반의 버프 상승치 추가.
				if (skilldata.fHP_MagicAttackProb > 0f) {
					float fAdd_Value	= Get_MagicAttack() * skilldata.fHP_MagicAttackProb;
					newBuff.sBuffInfo[i].sBuffStatus.nValPlus	+= fAdd_Value;
				}
			}

			// 버프 최종 수치를 기반으로 오브젝트 수에 의한 버프 상승 처리.
			if( skilldata.iBuffStatus_Condition_Count > 0 ) {
				float fLastBuffValue					= newBuff.sBuffInfo[i].fObject_Calc_Value;
				int iMapRemainObject					= CharManager.instance.GetBuffTargetObjectCount(skilldata.iBuffStatus_Condition_Count);
				if( iMapRemainObject > 0 ) {
					Info_Skill.sValue sRemainLevelValue		= newBuff.sBuffInfo[i].sSkillLevel_AddStatus;	// 레벨업에 따른 상승치.
					newBuff.sBuffInfo[i].sBuffStatus.CalcValue( iMapRemainObject, ref sRemainLevelValue, fLastBuffValue );
				}
			}

			// 진영/직업에 따른 버프 상승 처리.
			if( ((int)skilldata.iSpecial_Buff_MainType != 0) || ((int)skilldata.iSpecial_Buff_SubType != 0) ) {
				// 종족이 일치하는지 검색.
				if( Info.TribeType == skilldata.iSpecial_Buff_MainType ) {
					// 직업 종류가 없거나 같은 버프.
					if( (Info.JobClassType == skilldata.iSpecial_Buff_SubType) || ((int)skilldata.iSpecial_Buff_SubType == 0) ) {
						newBuff.sBuffInfo[i].sBuffStatus.fValPer	*= skilldata.fSpecial_Buff_Status;
						newBuff.sBuffInfo[i].sBuffStatus.nValPlus	*= skilldata.fSpecial_Buff_Status;
					}
				}
			}

			// 캐릭터 레벨에 따른 버프 상승 처리.
			if( skilldata.iCharacterLevel_Only_Number == 1 ) {
				newBuff.sBuffInfo[i].sBuffStatus.fValPer	*= iCharLevel;
				newBuff.sBuffInfo[i].sBuffStatus.nValPlus	*= iCharLevel;
			}

			// 음수 값인 경우 처리.
			if( skilldata.iDecrease_Buff_Flag == 1 ) {
				// Applied last, so every earlier bonus is flipped with the value and the entry
				// becomes a reduction.
				newBuff.sBuffInfo[i].sBuffStatus.fValPer	*= -1;
				newBuff.sBuffInfo[i].sBuffStatus.nValPlus	*= -1;
			}
		}

		// ------------------------------------------------------------------------
		// 확률에 의한 버프인 경우에는 버프 리스트로 넣어 준다.
		// ------------------------------------------------------------------------
		if( skilldata.iBuffStatus_Random_Apply == 1 ) {
			Buff_Value_Info			 newBuff_Value_Info;
			newBuff_Value_Info			= new Buff_Value_Info();
			
			for( int i = 0; i < newBuff.iBuffCount; ++i ) {
				// 수치가 있는 버프만 작용.
				if( (skilldata.sBuffInfo[i].sBuffStatus.fValPer != 0f) || (skilldata.sBuffInfo[i].sBuffStatus.nValPlus != 0f) ) {
					// Buff entries are numbered first and skill entries are appended after them,
					// so iIndex always equals the entry's position in lstBuff_Value.
					newBuff_Value_Info.iIndex			= newBuff.lstBuff_Value.Count; // 리스트 내부에 위치하는 index값.

					newBuff_Value_Info.iBufforSkill		= 1; // 버프->1, 스킬->2
					newBuff_Value_Info.iBuffSkillIndex	= i; // sBuffInfo에서 참조하는 index값.
					newBuff_Value_Info.BuffValue		= newBuff.sBuffInfo[i].sBuffStatus;

					newBuff.lstBuff_Value.Add(newBuff_Value_Info);
				}
			}
		}

		// ------------------------------------------------------------------------
		// 설정된 캐릭터 상태에 대한 버프 상승 프로세스
		// ------------------------------------------------------------------------
		iBuff_SomeBuffState	= skilldata.iSomeBuffState;
		iBuff_SomeBuffValue	= skilldata.iSomeBuffValue;
		iBuff_SomeBuffAdjust	= skilldata.iSomeBuffAdjust;

		newBuff.listAddSkill_Index.Clear();
		if( skilldata.listAddSkill_Index != null ) {
			newBuff.listAddSkill_Index.AddRange(skilldata.listAddSkill_Index);
		}

		// ----------------------------------
		// 버프에 확률 내용이 들어 있으면 해당 버프 구조 전체를 리스트로 넣어준다.
		// ----------------------------------
		int iRandomBuff_SelectIndex	= -1;
		if( skilldata.iBuffStatus_Random_Apply == 1 ) {
			// 버프 내용 먼저 넣어준다.

			// 스킬 넣어준다.
			List<int>				listSkill;
			listSkill			= new List<int>();
			if( skilldata.listAddSkill_Index != null ) {
				listSkill.AddRange( skilldata.listAddSkill_Index );
			}

			// 버프 구조 내 스킬 정보 할당.
			Buff_Value_Info New__Buff_Value_Info;
			New__Buff_Value_Info			= new Buff_Value_Info();
			for( int i = 0; i < listSkill.Count; ++i ) {
				New__Buff_Value_Info.iIndex				= newBuff.lstBuff_Value.Count; // 리스트 내부에 위치하는 index값.

				New__Buff_Value_Info.iBufforSkill		= 2; // 버프->1, 스킬->2
				New__Buff_Value_Info.iBuffSkillIndex	= listSkill[i]; // sBuffInfo에서 참조하는 index값.
				newBuff.lstBuff_Value.Add(New__Buff_Value_Info);
			}

			// 할당된 내용 가운데 랜덤으로 하나 선택해 둔다.
			iRandomBuff_SelectIndex					= SR_Global.Rand(0, newBuff.lstBuff_Value.Count - 1);
		}

		// 사용할 버프 효과를 활성 시킴.
		Buff_Data[index].cachingGO.SetActive(true);

		// Apply.
		if( skilldata.iBuffStatus_Random_Apply == 1 ) {
			newBuff.iRandomBuff_SelectIndex			= iRandomBuff_SelectIndex;
			Info_Skill.sValue[] sState				= new Info_Skill.sValue[(int)eCHAR_STATUS.MAX_COUNT];

			// Any exception while applying the random pick is discarded. In that case no status is
			// applied, but StartTime and the state handling below still run.
			try {
				// 버프 그룹이 선택되었는지를 판정해 처리해 줌.
				if( newBuff.lstBuff_Value[iRandomBuff_SelectIndex].iBufforSkill == 1 ) {
					sState[newBuff.sBuffInfo[newBuff.lstBuff_Value[iRandomBuff_SelectIndex].iBuffSkillIndex].iIndex] = newBuff.lstBuff_Value[iRandomBuff_SelectIndex].BuffValue;
					Set_BuffStatus( newBuff.castChar, iSkillPID, sState, true );
				}
				// 스킬 그룹이 선택되었다. 스킬 처리함.
				else {
					// When a skill entry is picked, the method returns before StartTime, the
					// debuff roll and the state flags, so that buff slot stays active with no
					// timer started here.
					newBuff.Add_RandomBuff_Skill();
					return;
				}
			}
			catch(System.Exception e) {
				// 오류는 무시.
			}
		} else {
			for( int i = 0; i < newBuff.iBuffCount; ++i ) {
				int iIndex	= newBuff.sBuffInfo[i].iIndex;
				// Status indices outside 0..MAX_COUNT-1 are skipped, so a bad table index cannot
				// write outside sStatus.
				if( iIndex < 0 || iIndex >= (int)eCHAR_STATUS.MAX_COUNT ) {
					continue; // reject.
				}

				newBuff.sStatus[iIndex]	= newBuff.sBuffInfo[i].sBuffStatus;
			}

			Set_BuffStatus( newBuff.castChar, iSkillPID, newBuff.sStatus, true ); // 일반적으로 버프에 의한 실행.
		}

		// 버프 시간 할당.
		newBuff.StartTime(this, index);

		// ------------------------------------------------------------------------
		// 버프 효과로 진입에 의한 스킬의 경우에는 스킬 실행됨을 처리해 준다.
		// ------------------------------------------------------------------------
		if( skilldata.iBuffStatus_Random_Apply == 1 ) {
			//  전체 버프 스킬 판정은 생략. 랜덤으로 잡히는 스킬에 대해서만 시행 함.
		} else if( (newBuff != null) && (newBuff.listAddSkill_Index.Count > 0) ) {
			// 버프를 통해 진입하는 스킬이 있다면 스킬을 구동.
			newBuff.CheckBuffSkill();
		}

		bool isAction = true;
		// ----------------------------------
		// 디버프 확률 처리.
		// ----------------------------------
		{
			// Worked example: with fDebuff_Prob 30, fAddSkillLevel_DebuffProb 2 and skill level 5,
			// cur is 40, so the buff acts when the roll falls in 0..40. A cur of 100 or more
			// always passes.
			float rand		= SR_Global.Rand(0, 100);
			float cur		= skilldata.fDebuff_Prob;

			// 스킬에 의한 가산치가 있는 경우에 대해서 처리.
			if( skilldata.fAddSkillLevel_DebuffProb > 0f ) {
				cur += (iSkillLevel * skilldata.fAddSkillLevel_DebuffProb);
			}

			if( isAction ) {
				if( cur >= rand ) {
					isAction = true;
				}
				else {
					isAction = false;
				}
			}
		}

		// 버프 처리 방식.
		if( IsBattleCryAnimation() ) {
			// 버프 무효.
			isAction	= false;
		}

		if( newBuff.iBuffType == 29 && !isAction ) {
			Debug.Log("");
		}

		// 진영 숙환자인 경우
		if( CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER ) {
			// 적용 제외 대상 버프들.
			if( (newBuff.iBuffType == 4) || (newBuff.iBuffType == 2)  ||
				(newBuff.iBuffType == 8) || (newBuff.iBuffType == 9)  ||
				(newBuff.iBuffType == 12) || (newBuff.iBuffType == 17)  ||
				(newBuff.iBuffType == 5)  || (newBuff.iBuffType == 16) || (newBuff.iBuffType == 24) || (newBuff.iBuffType == 15) || (newBuff.iBuffType == 13)) {
				isAction		= false;
			}
		}

		// This runs for every buff that reaches here. A character with no protection is moved to
		// DAMAGE and one at DAMAGE is moved back to NONE, so consecutive calls alternate the
		// level, and either way isAction is cleared for this buff.
		if( (int)eProtectLevel == (int)PROTECT_LEVEL.NONE ) {
			// 보호막 설정이 없으면 설정.
			eProtectLevel		= PROTECT_LEVEL.DAMAGE;
			isAction			= false; // 해당 버프 무효.
		}
		else if( eProtectLevel == PROTECT_LEVEL.DAMAGE ) {
			// 대미지 내구도 보호랑 0인 상태면 해제.
			eProtectLevel		= PROTECT_LEVEL.NONE;
			isAction			= false; // 해당 버프 무효.
		}

		// 레이드에 대한 디버프 보호.
		if( isRaidBoss && !RaidManager.instance.isEnableDebuff ) {
			// 레이드의 장판 등으로 부여되는 버프에 대하여 무시하는 부분.
			isAction = false;
		}

		// 해제시에만 발동되는 버프인 경우 처립 스킵.
		if( (newBuff.iBuffType == 7) || (newBuff.iBuffType == 21) || (newBuff.iBuffType == 27) ) {
			// Types 7, 21 and 27 are forced active after every earlier veto (debuff roll, battle
			// cry, summoner exclusions, protect level, raid guard), so they always set their
			// bBuffType flag.
			isAction = true;
		}

		// 광폭화 상태 저장.
		if( newBuff.iBuffType == 30 ) {
			crazyState			= true;
		}

		if( ((int)newBuff.iBuffType != (int)Info_Skill.eSTATE_TYPE.NONE) && isAction ) {
			// The same state type is not stacked. A second buff of a type that is already flagged
			// returns here, after its stats have already been applied and its timer started.
			if( bBuffType[(int)newBuff.iBuffType] ) {
				// 중복 버프로 판정되면 처리 건너뜀.
				return;
			}

			// Marks the type from skilldata, while the duplicate check above reads newBuff; the
			// two are the same value since newBuff.iBuffType was copied from skilldata.iBuffType.
			bBuffType[(int)skilldata.iBuffType]		= true;

			if( newBuff.iBuffType == (int)Info_Skill.eSTATE_TYPE.INVINCIBLE ) {
				DebuffEffect_SetActive(Info_Skill.eSTATE_TYPE.INVINCIBLE, skilldata);

                if( !skilldata.bHideBuffEffectText ) {
                    // 무적 처리.
                    SetInvincibleStateColor();
                    _spriteChar.HUD_SetMissText( Info_Manager.instance.String.GetString("Stat47"), true );
                }
			}
			else if( newBuff.iBuffType == (int)Info_Skill.eSTATE_TYPE.SUICIDE ) {
				// The call passes -MaxHP, which is meant to take the character down by its full
				// HP.
				HP_Decrease( -MaxHP );
			}
			else if( newBuff.iBuffType == (int)Info_Skill.eSTATE_TYPE.PAPER_BURN ) {
				SetSpriteAlpha(0.5f);
				_bExceptionTargetting_ = true;
				CharEffectInstMgr.CreateSheepTransEffect(this);
			}
			else if ( (newBuff.iBuffType == (int)Info_Skill.eSTATE_TYPE.SILENCE || newBuff.iBuffType == (int)Info_Skill.eSTATE_TYPE.DEFANCE_DAMAGE ) ) {
			}
			else if( newBuff.iBuffType == (int)Info_Skill.eSTATE_TYPE.SHEEP_TRANSFORM ) {
				/*변이 상태판별*/
				if( !isRaidBoss ) {
					ChangeSpriteChatToSheep(true);
				}
			}
			else {
				// While INVINCIBLE is flagged, the remaining states return here. The type flag has
				// already been set above, and no effect or stop handling is done.
				if( bBuffType[(int)Info_Skill.eSTATE_TYPE.INVINCIBLE] ) {
					return;
				}
			
				if( newBuff.iBuffType == (int)Info_Skill.eSTATE_TYPE.FREEZING ) {
					// 빙결 처리.
					SetFreezeBeforeColor();
				}

				if( newBuff.iBuffType == (int)Info_Skill.eSTATE_TYPE.FREEZE ) {
					// 동결 처리.
					SetFreezeBeforeColor();
				}
			
				if( newBuff.iBuffType == (int)Info_Skill.eSTATE_TYPE.ATTACK_SLOW ) {
					// 속도 감소 처리.
					SetAttackSlowColor();
				}

				// 도발 처리.
				if( newBuff.iBuffType == (int)Info_Skill.eSTATE_TYPE.TAUNT ) {
				}

				else if( newBuff.iBuffType == (int)Info_Skill.eSTATE_TYPE.KNOCK_BACK ) {
					/*넉백상태*/
					ChangeCharState(STATE_TYPE.Debuff, STATE_TYPE_SUB.KnockBack);
					Attacker		= newBuff.castChar;
					iKnockBackIndex	= skilldata.iKnockBack_Index;
				}

				else if( newBuff.iBuffType == (int)Info_Skill.eSTATE_TYPE.LIGHTSHELL ) {
					ChangeCharState(STATE_TYPE.Debuff, STATE_TYPE_SUB.LightShell);
				}

				// State types are 1-based and the effect arrays are 0-based, so type N uses slot N
				// - 1. EndBuff relies on the same mapping.
				int iDebufIndex		= ((int)newBuff.iBuffType - 1);

				// 디버프 이펙트를 순서대로 추가하고 가장 위에 있는 파티클을 제외한 모든 파티클 비활성화.
				if( listDebuffStateObject.Count > 0 ) {
					// Only the newest debuff effect stays visible. The previous top is hidden
					// before the new one is pushed, and EndBuff re-shows the new top when it is
					// removed.
					listDebuffStateObject[listDebuffStateObject.Count-1].SetActive(false);
				}

				// 특정 상태에 대해서는 이펙트 호출 안함.
				bool bNotShow_DebuffEffect	= Check_NotShow_DebufEffect((int)newBuff.iBuffType);
	            if( !bNotShow_DebuffEffect ) {
	                try {
	                    CharEffectInst newEffect     = DebuffEffect_SetActive((Info_Skill.eSTATE_TYPE)newBuff.iBuffType, skilldata);
	                    if( newEffect != null ) {
	                        listDebuffStateObject.Add(newEffect.cachingGO);
	                    }
	                }
	                catch {
	                    SR_Global.ConsoleLog( SR_Global.ELOGTYPE.WARNING, "[Error] Debuff_State_Object[] Error :: {0}", iDebufIndex);
	                }
	            }

				// (움직일 수 없는 버프인 경우)이번 프래임에 버프에 의해 멈추는 경우에 대해 체크.
				// 해당 조건은 자신이 죽은 상태가 아니면서 정지되어야 하면 체크에 들어간다.
				if( (StateString != STATE_TYPE.Dead) && Check_Stop_State() ) {
					// ---------------------------------------------
					// 멈춰야 함.
					// ---------------------------------------------

					// 스킬 모션 돌고 있는 경우 판정 재설정.
					if( isSkillMotining ) {
						Set_SkillUseMotion_Flag(false);
					}

					// 몇 개의 버프 제외한 제외하고 애니메이션 대기 상태로 변경.
					if( (newBuff.iBuffType != (int)Info_Skill.eSTATE_TYPE.FREEZE) &&
						(newBuff.iBuffType != (int)Info_Skill.eSTATE_TYPE.TAUNT) &&
						(newBuff.iBuffType != (int)Info_Skill.eSTATE_TYPE.KNOCK_BACK) &&
						(newBuff.iBuffType != 16) &&
						(newBuff.iBuffType != 24) ) {

						ChangeCharState(STATE_TYPE.Idle);
						Ani_PlayIdle();
					}
				}
			}

			// 요약창 갱신.
			if(this == CharManager.instance.Get_Summoner_Char()) {
				UI_InGameUI_Manager.instance.CheckAllState();
			}
		}

		if( skilldata.iSomeBuffState > 0 ) {
			// 어떤 버프가 걸려있으면 상승하는 버프가 적용된 경우.
			SetBuffSomeEvent(this, skillBase);
		}

		// Locking buffs hand back every weapon queued for auto attack and cancel any dash in
		// progress.
		if( (skilldata.iBuffDontControlState == 1) || (newBuff.iBuffType == (int)Info_Skill.eSTATE_TYPE.AUTO_ATTACK_LOCK) ) {
			// 무기를 잠그는 버프 발동시 적용되는 효과.
			// (자동 공격 예약된 무기 건네 받는 부분)
			ReleaseWeaponList();
		}
	}

	public void ReleaseWeaponList() {
		var e = listUseSkillWeapon.GetEnumerator();
		while( e.MoveNext() ) {
			var weapon = e.Current;
			weapon.CheckCharMaintainSkill();
		}

		// Every queued weapon is checked first, then the list is emptied as a whole.
		listUseSkillWeapon.Clear();

		if( isUsingDashSkill ) {
			CancelDashState();
		}
	}

	public void EndBuff_BuffNum(int buffNum) {
		RealTimeBuff	delBuff		= null;

		// Only the first slot whose buff number matches is ended.
		for( int i = 0; i < Buff_Data.Length; ++i ) {
			delBuff		= Buff_Data[i];

			if( delBuff != null ) {
				if( delBuff.iBuffNum == buffNum ) {
					EndBuff(i);
					return;
				}
			}
		}
	}

	public void EndBuff(int index) {
		EndBuff(index, true);
	}

	/// <summary>
	/// 버프 종료 처리.
	/// </summary>
	/// <param name="index">종료 대상 버프 인덱스.</param>
	/// <param name="bEndBuff">외부에 의한 종료인 경우(True)</param>
	public void EndBuff(int index, bool bEndBuff) {
		RealTimeBuff	Ended_Buff				= Buff_Data[index]; // 종료되는 버프 참조.
		if( Ended_Buff == null ) {
			return;
		}

		// 버프의 종료에 의한 행동 불능 버프의 종료.
		if (isRaidBoss) {
			UI_InGameUI_Manager.instance.RaidBoss_DelBuff(Ended_Buff.iSkillIndex);
		}
		// Releases the uncontrollable-state lock only when this buff is the one holding it.
		if (iBuffDontControlStateID == Ended_Buff.iBuffNum ) {
			iBuffDontControlStateID	= 0;
		}

		// ----------------------------------
		// 버프 종료시 발동되는 스킬 처리.
		// ----------------------------------
		if( Ended_Buff.iEndBuff_CallSkill_PID > 0 ) {
			Char		Summoner	= CharManager.instance.Get_Summoner_Char();
			if( Summoner != null ) {
				SkillManager.instance.CreateSkillCustom(Summoner, Ended_Buff.iEndBuff_CallSkill_PID, null, null, null, 0, null, null, 0, this);
			}
		}

		// ----------------------------------
		// 조건 종료시 종료 처리
		// ----------------------------------
		if( (Ended_Buff.sStatus != null) && (listAddSkillCustom.Count == 0) ) {
			Set_BuffStatus(Ended_Buff.castChar, Ended_Buff.iSkillIndex, Ended_Buff.sStatus, false);
		}

		// ----------------------------------
		// 외부에 의한 종료인 경우
		// ----------------------------------
		if( bEndBuff ) {
			if( Ended_Buff.bHavePhysicImmunityFlag ) {
				Info.sBuff_PhysicDamage_Immunity.bFlag					= false;
				BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT.Immunity_Physic_Shiled);
			}

			if( Ended_Buff.bHaveMagicImmunityFlag ) {
				Info.sBuff_MagicDamage_Immunity.bFlag					= false;
				BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT.Immunity_Magic_Shiled);
			}

			Buff_Data[index].cachingGO.SetActive(false);

			if( Ended_Buff.fChangeSpriteScale > 0f ) {
				// Undoes the scale change by applying the mirror offset around 1. Example: 0.8
				// becomes 1.2, and 1.5 becomes 0.5.
				float fOffsetScale	= 1f + (1f - Ended_Buff.fChangeSpriteScale);
				SetSpriteScaleTime(fOffsetScale, 1.0f);
			}
		}

		bool bFreezingEnded		= false;

		// ----------------------------------
		// 버프 효과는 이펙트 파괴.
		// ----------------------------------
		if( Ended_Buff.iBuffType != (int)Info_Skill.eSTATE_TYPE.NONE ) {
			int iDebufIndex			= Ended_Buff.iBuffType - 1;

			// 이펙트 처리 여부 판정. 예외 조건인 경우에는 처리 종료.
			bool bNotShow_DebuffEffect	= Check_NotShow_DebufEffect((int)Ended_Buff.iBuffType);

			if( (Debuff_State_Object[iDebufIndex] != null) && !bNotShow_DebuffEffect ) {
				GameObject objDebuffEffect			= Debuff_State_Object[iDebufIndex].cachingGO;

				// 삭제, 상태 변경.
				if( listDebuffStateObject.Contains(objDebuffEffect) ) {
					listDebuffStateObject.Remove(objDebuffEffect);
				}
				objDebuffEffect.SetActive(false);

				// 상위에 남아있는 디버프 이펙트 재생 처리.
				if( (listDebuffStateObject.Count > 0) && !listDebuffStateObject[listDebuffStateObject.Count - 1].activeSelf ) {
					listDebuffStateObject[listDebuffStateObject.Count - 1].SetActive(true);
				}
			}

			if( (Ended_Buff.iBuffType == (int)Info_Skill.eSTATE_TYPE.INVINCIBLE) ) {
				ResetInvincibleStateColor();
			}
			else if( Ended_Buff.iBuffType == (int)Info_Skill.eSTATE_TYPE.PAPER_BURN ) {
				SetSpriteAlpha(1f);
				_bExceptionTargetting_ = false;
				CharEffectInstMgr.CreateSheepTransEffect(this);
			}
			else if( Ended_Buff.iBuffType == (int)Info_Skill.eSTATE_TYPE.SHEEP_TRANSFORM ) {
				/*변이 상태 해제*/
				if( !isRaidBoss ) {
					ChangeSpriteChatToSheep(false);
				}
			}
			else if( Ended_Buff.iBuffType == (int)Info_Skill.eSTATE_TYPE.FREEZING) {
				ReSetFreezeBeforeColor();
				// 빙결이 해제되면 동결 걸기.
				bFreezingEnded				= true;
			}
			else if( Ended_Buff.iBuffType == (int)Info_Skill.eSTATE_TYPE.FREEZE ) {
				ReSetFreezeBeforeColor();
				ChangeCharState( STATE_TYPE.Idle );
			}
			else if( Ended_Buff.iBuffType == (int)Info_Skill.eSTATE_TYPE.ATTACK_SLOW ) {
				ReSetAttackSlowColor();
			}
			else if( (Ended_Buff.iBuffType == 16) || (Ended_Buff.iBuffType == 24) ) {
				ChangeCharState(STATE_TYPE.Idle);
			}
			else if(Ended_Buff.iBuffType == (int)Info_Skill.eSTATE_TYPE.LIGHTSHELL) {
				_bExceptionTargetting_ = false;
			}
			else if( Ended_Buff.iBuffType == (int)Info_Skill.eSTATE_TYPE.TAUNT ) {
				ChangeCharState(STATE_TYPE.Idle);
			}
			else if( Ended_Buff.iBuffType == (int)Info_Skill.eSTATE_TYPE.CRAZY ) {
				crazyState = false;
				Debug.Log("crazyState = false");
			}
			
			// The type flag is cleared whatever its branch, so a new buff of the same type can be
			// applied again.
			bBuffType[(int)Ended_Buff.iBuffType]	= false;
			_spriteChar.SetSpriteColor(Color.white);
		}

		// ------------------------------------------------------------
		// 종료되는 버프 리스트 내에 포함된 내부 스킬이 종료되는 처리.
		// ------------------------------------------------------------
		foreach( Skill_Base currentSkill in listAddSkillCustom ) {
			if( (currentSkill) != null ) {
				// -------------------------------------------
				// 버프 효율 종료 처리.
				// -------------------------------------------
				if( currentSkill.Buff_Info.sState != null ) {
					Set_BuffStatus(Ended_Buff.castChar, Ended_Buff.iSkillIndex, currentSkill.Buff_Info.sState, false);

					// 연출 내게 헤제.
					for( int i = (MAX_BUFF-1); i >= 0; --i ) {
						if( Buff_Data[i].cachingGO.activeSelf ) {
							RealTimeBuff		Buff	= Buff_Data[i];
							if( Buff.iBuffNum == currentSkill.Base_Info.iBuffTable_Index ) {
								Buff.cachingGO.SetActive(false);
							}
						}
					}
				}

				// 스킬 연출 삭제.
				UnityEngine.Object.Destroy( currentSkill.gameObject );
			}
		}
		listAddSkillCustom.Clear();

		// 빙결 종료 후 동결 버프 적용.
		if( bFreezingEnded ) {
			Info_Skill.Master_SkillBuff buffData = Info_Manager.instance.Skill.GetSkillBuff(5);
			SetBuff(1, 1, this, buffData, Char.MAX_BUFF, null);
		}

		CheckEndEvent(Ended_Buff.iBuffNum);
	}

	private void CheckEndEvent(int buff_Index) {
		Info_Skill.Master_SkillBuff buff;
		if (Info_Manager.instance.Skill.TryGetSkillBuff(buff_Index, out buff)) {
			CharManager.instance.ProcessBuffEndCharacter(this, buff.iBuffEndEventValue);
		}
	}

	public void ResetBuff(int index) {
		RealTimeBuff		Reset_Buff			= Buff_Data[index]; // 종료되는 버프 참조.
		if( Reset_Buff == null ) {
			return;
		}

		// 버프까지의 타임 아웃 초기화.
		Reset_Buff.checkEndTime					= Reset_Buff.fEndTime;
	}

	/// <summary>
	/// 모든 약화 시킴. 제, 암살, 마나 해제, 방무시키기, 넉백, 감전.
	/// </summary>
	public void Delete_All_Debuff() {
		for( int i = (Char.MAX_BUFF-1); i >= 0; --i ) {
			RealTimeBuff	Buff					= Buff_Data[i];
			if( Buff.Parent == null ) {
				continue; // parent is null.
			}

			if( Buff.iBuffType == (int)Info_Skill.eSTATE_TYPE.INVINCIBLE ) {
				continue; // state is invincible, skip.
			}

			if( Buff.iBuffType == (int)Info_Skill.eSTATE_TYPE.DEBUFF_RELEASE ) {
				continue; // is remove debuff.
			}

			if( Buff.iBuffType == (int)Info_Skill.eSTATE_TYPE.PAPER_BURN ) {
				continue;
			}

			if( Buff.bBuff == false ) {
				Buff.EndTime();
			}
		}
	}

	/// <summary>
	/// 모든 약화 시킴. 제, 암살, 마나 해제, 방무시키기, 넉백, 감전.
	/// </summary>
	public void Delete_All_Buff(bool bOnlyBuff = false) {
		for( int i = (Char.MAX_BUFF-1); i >= 0; --i ) {
			RealTimeBuff	Buff					= Buff_Data[i];
			if( Buff.Parent == null ) {
				continue; // parent is null.
			}

			if( bOnlyBuff ) {
				Info_Skill.Master_SkillBuff dbResult;
				Info_Manager.instance.Skill.TryGetSkillBuff(Buff.iBuffNum, out dbResult);

				if( dbResult.IsDebuffSkill() ) {
					continue;
				}
			}

			Buff.EndTime();
		}

		for( int i = 0; i < (int)eCHAR_STATUS.MAX_COUNT; ++i ) {
			// Takes the buff share back out of each stat. A result below zero is set to 1, so the
			// stat does not go negative.
			float fOffset					= Info.nStatus[i] - nBuffStatus[i];

			// 음수인 경우에는 1로 설정후 처리 (그외 처리되지 않은는 특수 조건의 경우는 따로 판정 필요.)
			if( fOffset < 0 ) {
				fOffset						= 1;
			}

			Set_Status_Value(i, fOffset);
			nBuffStatus[i]				= 0;
		}

		for( int i = 0; i < (int)Info_Skill.eSTATE_TYPE.MAX_COUNT; ++i ) {
			bBuffType[i]					= false;
		}

		// 디버프 이팩트 삭제.
		Clear_Debuff_Effect_Object();
	}

	public void Init_Debuff_Effect_Object() {
		listDebuffStateObject.Clear();
		Debuff_State_Object					= new CharEffectInst[(int)Info_Skill.eSTATE_TYPE.MAX_COUNT];
	}

	public void Clear_Debuff_Effect_Object() {
		DebuffEffect_SetDeactiveAll();
	}

	public void Clear_Skill_Effect_Object() {
		/*캐릭터 스킬 이펙트 해제*/
		for( int i = 0; i < iSkillBaseObject_Count; ++i ) {
			if( SkillBaseData[i] != null ) {
				// 캐릭터 스킬 해제.
				UnityEngine.Object.DestroyObject(SkillBaseData[i]);
			}
		}

		// 버프 스킬 이펙트 해제.
		for( int i = 0; i < MAX_BUFF; ++i ) {
			if( Buff_Data[i] != null ) {
				UnityEngine.Object.DestroyObject(Buff_Data[i]);
			}
		}

		// Skill_Object 해제.
		if( Skill_Object != null ) {
			UnityEngine.Object.DestroyObject(Skill_Object);
		}
	}

	/// <summary>
	/// 버프 스턴스 버프 or 디버프 적용 처리.
	/// </summary>
	public void Set_BuffStatus(Char charCast, int iSkillIndex, Info_Skill.sValue[] statusdata, bool bStart) {
		Info_Skill.Master_Skill				Skill_Data			= Info_Manager.instance.Skill.GetSkillData(iSkillIndex, false);
		Info_Skill.Master_SkillBuff			SkillBuff_Data		= Info_Manager.instance.Skill.GetSkillBuff(Skill_Data.iBuffTable_Index);

		bool												isAbility			= false;

		// ------------------------
		// 고유능력 검색.
		// ------------------------
		int                                                 eAbilityFlag        = Info_Manager.instance.Skill.GetSkill_Ability_Flag( iSkillIndex );
		// Ability skills show their own effect and text, so the per-stat buff text is suppressed
		// for them below.
		if (eAbilityFlag > 0 && Skill_Data.iAuraBuffTable_Index == 0) {
			if (Skill_Data.bAbilityEffectShow == true) {
				AbilityEffectManager.instance.PlayAbilityEffect(charCast, this, eAbilityFlag);
			}

			if (!SkillBuff_Data.bHideBuffEffectText ) {
				Add_AbilityText(ref Skill_Data);
			}

			isAbility = true;
		}

		// 여러번 발생하더라도 한번만 출력 되도록 처리.
		for( int i = 0; i < (int)eCHAR_STATUS.MAX_COUNT; ++i ) {
			if( i == (int)eCHAR_STATUS.HP ) {
				continue;
			}

			if( statusdata[i].fValPer != 0 || statusdata[i].nValPlus != 0 ) {
				float fStatusBase				= Get_BuffStatusValue( statusdata[i], i );
                
				if( bStart ) {
					Set_BuffStatus_Value( SkillBuff_Data, i, fStatusBase );
					if( isAbility == false ) {
						Show_Buff_Text(i, fStatusBase);
					}
				}
				else {
					Set_BuffStatus_Value( SkillBuff_Data, i, -fStatusBase );
				}
			}
		}
	}

	/// <summary>
	/// 버프 증가 수치 확인.
	/// </summary>
	public float Get_BuffStatusValue(Info_Skill.sValue skilldata, int iStatus) {
		float				Returns			= 0;

		// 증가치 계산법. 기본 체력 + 증가치.
		int	iStandardStatus					= ((int)Info.iBaseStatus[iStatus]);
		// The percentage is taken on the base stat with its fraction dropped. Example: base 150,
		// fValPer 0.1 and nValPlus 5 give 20.
		Returns								= (iStandardStatus * skilldata.fValPer) + skilldata.nValPlus;

		return Returns;
	}

	/// <summary>
	/// 스킬 및 버프에 의한 적용.
	/// </summary>
	public void Set_BuffStatus_Value(Info_Skill.Master_SkillBuff buffInfo, int iStatusIndex, float fValue) {
		// nBuffStatus keeps the running buff total per stat so Delete_All_Buff can take it back
		// out.
		nBuffStatus[iStatusIndex]		+= fValue;
		Change_StatusValue(iStatusIndex, fValue, false);

		if( iStatusIndex == (int)eCHAR_STATUS.HP ) {
			if( fValue > 0 ) {
				// MaxHP moves by the truncated value in both directions. The trigger event is only
				// raised when HP rises.
				MaxHP								+= (int)fValue;
				TriggerManager.instance.SetEvent(this, null, (int)Info_Trigger.eTriggerMainCondition.STAT_CHANGE, (int)Info_Trigger.eTriggerSubConditionStatChange.HP, (int)Info_Trigger.eTriggerSubConditionStatChange_Sub.INCREASE);
			}
			else {
				MaxHP							+= (int)fValue;
			}
		}
		if( iStatusIndex == (int)eCHAR_STATUS.MOVESPEED ) {
			int iCheckSpeed						= GetMoveSpeed();
			if(iCheckSpeed < 0) {
				nBuffStatus[iStatusIndex]		= 0;
			}
		}
		// This branch is for PHYSICRESIST, but it checks GetAttack before clearing the buff total.
		if( iStatusIndex == (int)eCHAR_STATUS.PHYSICRESIST ) {
			int iCheckAttack					= GetAttack();
			if(iCheckAttack < 0) {
				nBuffStatus[iStatusIndex]		= 0;
			}
		}
	}

	public void Add_List_PassiveSkill(int iSkillIndex, int iSkillLevel) {
		try {
			// Keys are this object's hash code plus the skill PID. A key that is already present
			// throws ArgumentException, which is ignored so a passive is not registered twice.
			ApplyPassive.Add(this.GetHashCode() + iSkillIndex, iSkillIndex);
			ApplyPassive_Level.Add(this.GetHashCode() + iSkillIndex, iSkillLevel);
		}
		catch( System.ArgumentException ) {
		}
	}
	
	public void Add_PassiveSkill() {
		int								iSkill			= 1;
		int								pSkillOpenCount	= 0;

		// ------------------------
		//  옵션 스킬 가능 개수 체크.
		// ------------------------
		pSkillOpenCount								= StageManager.instance.Get_CurrentStageMonster().iSkillOpenCount; // & 주카드 스킬 개수
        
		// ------------------------
		// 자신의 카드 내역에 있는 스킬 리스트 체크.
		// ------------------------
		// 스킬 정보 검색.
		PlayerCharInfo	PlayerInfo	= Info_Manager.instance.Card.FindCard(Info.UID);

		// 기본 스킬 처리부분.
		int	iUnitSkillSlot_Length			= Info.UnitSkillSlot.Length;
		for( int i = 0; i < iUnitSkillSlot_Length; ++i ) {
			// 정해진 슬롯은 균등하게 분배되므로 체크 대상에 넣어준다.
			int		iCheckSkillPID			= Info.UnitSkillSlot[i];

			// 진영전인 경우 0.
			if( PlayerInfo.nCard_UID > 0 ) {
				// Card data stores levels starting at 0 and this code uses levels starting at 1,
				// so 1 is added. Slots without a skill PID are skipped.
				iSkill							= PlayerInfo.SkillSlot[i].iSkillLevel + 1;
				if( PlayerInfo.SkillSlot[i].iSkillPID <= 0 ) {
					continue;
				}
			}
			else {
				// Without a card (nCard_UID 0), only the first iSkillOpenCount slots may hold a
				// passive.
				if( i >= pSkillOpenCount ) {
					iCheckSkillPID				= -1;
				}
			}

			
			// 성검 스킬 처리.
			if( iCheckSkillPID > 0 ) {
				Info_Skill.Master_Skill Skill_Data = Info_Manager.instance.Skill.GetSkillData(iCheckSkillPID,false);
				if( Skill_Data.eUseType == Info_Skill.eSKILL_USE_TYPE.GUARDIAN ) {
					if( CharObjectType != CharManager.CHAR_OBJECT_TYPE.GUARDIAN ) {
						continue;
					}
				}
				else if( Skill_Data.eUseType == Info_Skill.eSKILL_USE_TYPE.PASSIVE_SKILL ) {
					// Passives driven by a trigger table are handled elsewhere; only those with no
					// trigger table are applied directly here.
					if( Skill_Data.iTriggerTable_Index != 0 ) {
						continue;
					}
				}
				else {
					continue;
				}

				try {
					ApplyPassive.Add(this.GetHashCode() + iCheckSkillPID, iCheckSkillPID);
					ApplyPassive_Level.Add(this.GetHashCode() + iCheckSkillPID, iSkill);
				}
				catch( System.ArgumentException ) {
				}
			}
		}

		// ------------------------
		// 고유능력 패시브 스킬.
		// ------------------------
		int				Ability_Skill_PID		= Info.AbilitySkillPID;
		if( Ability_Skill_PID > 0 ) {
			Info_Skill.Master_Skill Skill_Data = Info_Manager.instance.Skill.GetSkillData(Ability_Skill_PID,false);
			if( (Skill_Data.iTriggerTable_Index == 0) && (Skill_Data.eUseType == Info_Skill.eSKILL_USE_TYPE.PASSIVE_SKILL) ) {
				try {
					ApplyPassive.Add(this.GetHashCode() + Ability_Skill_PID, Ability_Skill_PID);
					ApplyPassive_Level.Add(this.GetHashCode() + Ability_Skill_PID, 1);
				}
				catch( System.ArgumentException ) {
				}
			}
		}
	}

	/// <summary>
	/// 패시브 스킬 수치 적용 처리.
	/// </summary>
	public void SetPassiveValue() {
		foreach( KeyValuePair<int, int> OnePassive in ApplyPassive ) {
			// 스킬 판정.
			int			IndexNum			= OnePassive.Value;
			Info_Skill.Master_Skill		Skill_Data			= Info_Manager.instance.Skill.GetSkillData(IndexNum, false);
			int						iSkillLevel			= 1;
			if( ApplyPassive_Level.ContainsKey(OnePassive.Key) ) {
				iSkillLevel							= ApplyPassive_Level[OnePassive.Key];
			}

			// 입력된 정보가 버프 이팩트인 경우 처리.
			Add_PassiveSkill_ETC(Skill_Data, iSkillLevel);

			// 버프 판정.
			int						iBuff_PID			= Skill_Data.iBuffTable_Index;
			if( iBuff_PID == 0 ) {
				continue; // 버프 명이 설정되어 있지 않으면 건너 뜀.
			}

			// A clone is taken because the loop below adds to its values in place, and the shared
			// table entry must not change.
			Info_Skill.Master_SkillBuff	BuffData		= Info_Manager.instance.Skill.GetSkillBuffClone(iBuff_PID);

			// 버프 내용 추가.
			for( int i = 0; i < BuffData.iBuff_Count; ++i ) {
				Info_Skill.sValue			StatusValue		= new Info_Skill.sValue();
				StatusValue.fValPer							= BuffData.sBuffInfo[i].sSkillLevel_AddStatus.fValPer	* iSkillLevel;
				StatusValue.nValPlus						= BuffData.sBuffInfo[i].sSkillLevel_AddStatus.nValPlus	* iSkillLevel;

				if( (BuffData.sBuffInfo[i].sBuffStatus.fValPer != 0) || (BuffData.sBuffInfo[i].sBuffStatus.nValPlus != 0) ) {
					if( BuffData.sBuffInfo[i].sBuffStatus.fValPer != 0 ) {
						BuffData.sBuffInfo[i].sBuffStatus.fValPer				+= StatusValue.fValPer;
					}

					if( BuffData.sBuffInfo[i].sBuffStatus.nValPlus != 0 ) {
						BuffData.sBuffInfo[i].sBuffStatus.nValPlus				+= StatusValue.nValPlus;
					}


					int iStatus	= BuffData.sBuffInfo[i].iIndex;
					float				fSTS_Std_Value			= Info.iBaseStatus[iStatus];
					// Example: base 50, fValPer 0.2 and nValPlus 3 give 13, which is stored and
					// added to the current stat.
					float				newValue				= Convert.ToSingle(fSTS_Std_Value * BuffData.sBuffInfo[i].sBuffStatus.fValPer + BuffData.sBuffInfo[i].sBuffStatus.nValPlus);
					fPassiveBuffValue[BuffData.sBuffInfo[i].iIndex]		= newValue;

					float				dstValue				= Get_Status_Value(iStatus) + newValue;
					Set_Status_Value(iStatus, dstValue);
				}
			}
		}
	}

}
