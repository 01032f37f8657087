using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Plays a queue of action blocks on one character: each FixedUpdate moves it, fires the block's
/// one-shot event, counts down the block's life, and the component destroys itself after the last
/// block.
/// </summary>
public class SkillActionPlay : MonoBehaviour {
	private List<SkillActionBlock>						listSkillActionBlock = new List<SkillActionBlock>();
	private SkillActionBlock							currentActionBlock;

	private Dictionary<SkillActionBlock.eACTION_TYPE  , deleCallBackFunction>	dicActionType  = new Dictionary<SkillActionBlock.eACTION_TYPE  , deleCallBackFunction>();
	private Dictionary<SkillActionBlock.eACTION_EVENT , deleCallBackFunction>	dicActionEvent = new Dictionary<SkillActionBlock.eACTION_EVENT , deleCallBackFunction>();

	private Vector3										vecTargetPos     = Vector3.zero;
	private Vector3										vecCastCharOldPos = Vector3.zero;

	private Char										charME;
	private Char[]										TargetChars;

	private Info_Skill.Master_Skill						skillInfo;
	private float										fStartDirection;
	private bool										bTargetGoalEnd = false;

	private Skill_Base									skillBase = null;

//< initialzie member group
// --------------------------------------------------------------------------------------------------------------------------------
#region --- Initialize function Group ---
	public SkillActionPlay() {}


	/// <summary>
	/// 스킬 액션 초기화 설정
	/// </summary>
	/// <param name="skillActionTableData_">스킬액션 테이블 데이터</param>
	public void InitSkillActionPlay(SkillActionTableData skillActionTableData_, Info_Skill.Master_Skill skillBase_ = null, Char destChar = null) {
		bTargetGoalEnd = false;

		charME = destChar;
		// A character playing a skill action stops being the selected character.
		if(MonoSingleton<CharManager>.instance.SelectCharacter == charME) {
			MonoSingleton<CharManager>.instance.SelectCharacter = null;
		}
		// Kept for CAST_POSITION blocks, which move the caster back to where the play began.
		vecCastCharOldPos = charME.transform.position;
		fStartDirection = charME.GetFlipDirection();

		//액션설정 테이블 가져오기
		skillInfo = skillBase_;
		// Appends rather than replaces, so this is meant to be called once per component; an empty
		// list throws when the first block is copied.
		listSkillActionBlock.AddRange(skillActionTableData_.listSkillAction);

		InitActionType();
		InitActionEvent();
		InitActionBlock();

		StartBlock();

		// The alpha fade runs as its own coroutine beside FixedUpdate and stops by itself once the
		// block is cleared or a skill button pause is active.
		StartCoroutine(ProcessSkillActionAlpha());
	}

	private void StartBlock() {
		// The horizontal offset is mirrored by the facing captured at cast time, so a block
		// authored for one side lands on the same relative side when the caster faces the other
		// way. It runs before the target check so the offset is already mirrored even if the block
		// ends early.
		currentActionBlock.vecAdjustTargetPos.x *= fStartDirection;
		// On a target-typed block with no valid target this has already ended the whole play and
		// destroyed the component, so nothing after it may touch the block.
		if(!CheckTargetSetting()) {
			return;
		}
		SetAniMotion();
		SetSpecialEffect();
		SetActionAbility();
		SetFlip();
		SetOption();
		UseSkill();
	}

	//<fix_function
	/// <summary>
	/// 액션 타입에 따른 이벤트 처리
	/// </summary>
	private void InitActionType() {
		dicActionType.Clear();
		dicActionType.Add(SkillActionBlock.eACTION_TYPE.NONE                  , deleActionType_None);
		dicActionType.Add(SkillActionBlock.eACTION_TYPE.NORMAL_MOVE           , deleActionType_NormalMove);
		dicActionType.Add(SkillActionBlock.eACTION_TYPE.C_VELOCITY_ADD_MOVE   , deleActionType_ConstantVelocityAdd);
		dicActionType.Add(SkillActionBlock.eACTION_TYPE.C_VELOCITY_SUB_MOVE   , deleActionType_ConstantVelocitySub);
		dicActionType.Add(SkillActionBlock.eACTION_TYPE.TELEPORT			  , deleActionTypeTeleport);
	}
		
	/// <summary>
	/// 액션 이벤트에 따른 이벤트 처리
	/// </summary>
	private void InitActionEvent() {
		dicActionEvent.Clear();
		dicActionEvent.Add(SkillActionBlock.eACTION_EVENT.NONE          , deleActionEvent_None);
		dicActionEvent.Add(SkillActionBlock.eACTION_EVENT.SHOW          , deleActionEvent_Show);
		dicActionEvent.Add(SkillActionBlock.eACTION_EVENT.HIDE          , deleActionEvent_Hide);
	}
	//~fix_function

	/// <summary>
	/// 조작할 액션 블록 설정
	/// </summary>
	private void InitActionBlock() {
		// The working block is a copy, so the countdowns and speed changes made while playing
		// never alter the queued entries taken from the table data.
		currentActionBlock = new SkillActionBlock(listSkillActionBlock[0]);
	}
#endregion
//~initialzie member group
// --------------------------------------------------------------------------------------------------------------------------------

//< fix.지속 처리 되는 onestateprocess와 블록 처리는 함수로 처리
// --------------------------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// 캐릭터의 모션 출력
	/// </summary>
	private void SetAniMotion() {
		charME.Ani_Play(currentActionBlock.aniMotion, true);
	}
	
	/// <summary>
	/// 특수 연출 설정 출력
	/// </summary>
	private void SetSpecialEffect() {}

	/// <summary>
	/// 액션 능력 설정
	/// </summary>
	private void SetActionAbility() {
		if(currentActionBlock.actionAbility == SkillActionBlock.eACTION_ABILITY.EXCEPTION_TARGETTING) {
			charME._bExceptionTargetting_ = true;
			MonoSingleton<CharManager>.instance.SetExceptionTarget(charME.gameObject);
		}
	}

	/// <summary>
	/// 캐릭터 flip 설정
	/// </summary>
	private void SetFlip() {
		// Facing follows the direction from this object to the target; with TARGET_PASS the
		// previous block's target is reused.
		charME.vDirection = Vector3.Normalize(vecTargetPos - transform.position);
		charME.Set_Sprite_Direction();
	}

	/// <summary>
	/// 옵션 설정
	/// </summary>
	private void SetOption() {	
		charME._bExceptionCollisionPassOption_ = currentActionBlock.bCharCollisionPassOption;
	}

	/// <summary>
	/// 옵션 해제
	/// </summary>
	private void ReleaseOption() {
		charME.SetSpriteAlpha(1.0f);
		charME._bExceptionCollisionPassOption_ = false;
	}

	/// <summary>
	/// 스킬 id가 설정된 경우면 스킬 구동
	/// </summary>
	private void UseSkill() {
		if(currentActionBlock != null && currentActionBlock.iSkill_ID > 0 && TargetChars != null && TargetChars.Length >= 0) {
				skillBase = MonoSingleton<SkillManager>.instance.CreateSkillCustom(charME, currentActionBlock.iSkill_ID, null, TargetChars[0], null);
		}
	}

	/// <summary>
	/// 스킬 액션 플레이 강제 종료
	/// 스킬 액션 플레이어가 스킬로 인해 사망하는 경우 강제적으로 활성화 코루틴을 종료시켜줘야만 한다.
	/// </summary>
	public void ExceptionSkillActionPlayEnd() {
		// Passing a fresh call to the coroutine method does not match the running one. The fade
		// loop ends because the block is cleared in OnDestroy.
		StopCoroutine(ProcessSkillActionAlpha());

		charME._bExceptionTargetting_ = false;

		// Makes the sprite visible again in case a HIDE event ran before the play was cut short.
		deleActionEvent_Show();

		ActionPlayEnd();
	}

	/// <summary>
	/// 스킬 액션 플레이 종료
	/// </summary>
	private void ActionPlayEnd() {
		ReleaseOption();
		// Removes only this component; the character object stays.
		Destroy(this);
	}
//~ fix.지속 처리 되는 onestateprocess와 블록 처리는 함수로 처리		
// --------------------------------------------------------------------------------------------------------------------------------


//< self destroy 함수
// --------------------------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// 스크립트 사멸시
	/// </summary>
	void OnDestroy()
	{
		listSkillActionBlock = null;
		currentActionBlock = null;
		dicActionType = null;
		dicActionEvent = null;

		charME = null;
		TargetChars = null;
	}
//~ self destroy 함수
// --------------------------------------------------------------------------------------------------------------------------------

//< update function
// --------------------------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// 스킬 액션 플레이어의 메인 함수
	/// </summary>
	private void FixedUpdate ()
	{	
		if(currentActionBlock == null) {
			return;
		}

		// While a skill button is active, movement, events and lifetimes all freeze.
		if(MonoSingleton<SkillManager>.instance.bBtnSkill) {
			return;
		}

		// While this flag is set the per-frame processing stays stopped; reaching a goal moves on
		// to the next block.
		if(bTargetGoalEnd) {
			return;
		}

		dicActionType[currentActionBlock.actionType]();	//액션 타입에 따른 이동 처리
		ActionPlay();									//액션 이벤트 처리
		BlockLifeTimePlay();							//현재 설정된 블록의 지속 시간 처리

		CheckTargetGoalEnd();
	}
	IEnumerator ProcessSkillActionAlpha ()
	{
		while(true) {
			if(currentActionBlock == null) {
				yield break;
			}

			if(MonoSingleton<SkillManager>.instance.bBtnSkill) {
				yield break;
			}

			if(MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(charME)) {
				yield return new WaitForFixedUpdate();
				continue;
			}

			// The alpha changes by fCastCharAddAlpha per fixed step, clamped to 0..1; for example,
			// -0.05 fades from 1 to 0 in 20 steps.
			charME.SetSpriteAlpha(Mathf.Clamp(charME.GetSpriteAlpha() + currentActionBlock.fCastCharAddAlpha, 0.0f, 1.0f));
			yield return new WaitForFixedUpdate();
		}
	}


	/// <summary>
	/// 대기시간 뒤 액션 동작
	/// </summary>
	private void ActionPlay() {
		currentActionBlock.fEventTime -= TimeUtil.deltaTime;
		if(currentActionBlock.fEventTime <= 0.0f) {
			dicActionEvent[currentActionBlock.actionEvent]();
			// The event fires once; after that the block's event is reset to NONE, so later frames
			// only keep the timer going below zero.
			currentActionBlock.actionEvent = SkillActionBlock.eACTION_EVENT.NONE;
		}
	}

	/// <summary>
	/// 액션 블록 지속시간 처리
	/// </summary>
	private void BlockLifeTimePlay() {
		currentActionBlock.fBlockLifeTime -= TimeUtil.deltaTime;
		if(currentActionBlock.fBlockLifeTime <= 0.0f) {
			GotoNextBlockLifeTime();
		}
	}

	/// <summary>
	/// 액션 블록 릴리즈 처리
	/// </summary>
	private void ReleaseSkillCheck() {
		if(skillBase != null && currentActionBlock != null && currentActionBlock.bTargetGoalEnd_ReleaseSkill) {
			skillBase.ReleaseAllWeaponObject();
		}
	}

	/// <summary>
	/// 다음 블록 액션 설정
	/// </summary>
	private void GotoNextBlockLifeTime() {
		// The front entry is the block that just finished; removing it leaves the next one at
		// index 0.
		if(listSkillActionBlock.Count > 0) {
			listSkillActionBlock.RemoveAt(0);
		}

		if (listSkillActionBlock.Count <= 0) {
			charME.SkillActionStateEnd();
			ActionPlayEnd();
		}
		else {
			// The next block is copied into the same working instance instead of a new one.
			currentActionBlock.Clone(listSkillActionBlock[0]);
			StartBlock();
		}
	}

	/// <summary>
	/// 타겟 설정에 대한 처리
	/// </summary>
	/// <returns></returns>
	private bool CheckTargetSetting() {
		if(currentActionBlock.targetType == Info_Skill.eTARGET_TYPE.CAST_POSITION) {
			vecTargetPos = vecCastCharOldPos;
		}
		else if (currentActionBlock.targetType == Info_Skill.eTARGET_TYPE.TARGET_PASS) {
			
		}
		else if(currentActionBlock.targetType == Info_Skill.eTARGET_TYPE.SET_NONTARGET) {
			// The goal already holds the offset, so the block's own offset is cleared and the move
			// adds it only once; facing still turns towards the goal.
			vecTargetPos = transform.position + currentActionBlock.vecAdjustTargetPos;
			currentActionBlock.vecAdjustTargetPos = Vector3.zero;
		}
		else {
			TargetChars = MonoSingleton<SkillManager>.instance.TargetSetting(charME, (int)currentActionBlock.targetType, skillInfo, null);
			if(SkillManager.Check_TargetNull(TargetChars, false)) {
				ExceptionSkillActionPlayEnd();
				return false;
			}
			vecTargetPos = TargetChars[0].transform.position;
		}
		return true;
	}

	/// <summary>
	/// 이동 목표에 도칵 했음에 대한 처리
	/// </summary>
	/// <returns></returns>
	private bool CheckTargetGoalEnd() {
		// Arrival uses a tolerance of 130 from the helper, not exact equality, so fast moves that
		// land near the goal still count as arrived.
		if (currentActionBlock.bTargetGoalEndProcess && SR_Global.bIsEqualFloat(charME.transform.position, vecTargetPos + currentActionBlock.vecAdjustTargetPos, 130f)) {
			ReleaseSkillCheck();
			GotoNextBlockLifeTime();
			return true;
		}
		return false;
	}

//~ update function
// --------------------------------------------------------------------------------------------------------------------------------

//< delegate calllback function 
// --------------------------------------------------------------------------------------------------------------------------------
	//Action Type에 대한 정의 함수들
	private void deleActionType_None() {}
	private void deleActionType_NormalMove() {
		charME.transform.position = Vector3.MoveTowards(charME.transform.position, vecTargetPos + currentActionBlock.vecAdjustTargetPos, currentActionBlock.fActionValue * TimeUtil.deltaTime);
	}
	private void deleActionType_ConstantVelocityAdd() {
		// Speed changes by fAccelerate every fixed frame rather than scaled by time; with the Sub
		// variant, speed that drops below zero makes MoveTowards push away from the goal.
		currentActionBlock.fActionValue += currentActionBlock.fAccelerate;
		charME.transform.position = Vector3.MoveTowards(charME.transform.position, vecTargetPos + currentActionBlock.vecAdjustTargetPos, currentActionBlock.fActionValue * TimeUtil.deltaTime);
	}
	private void deleActionType_ConstantVelocitySub() {
		currentActionBlock.fActionValue -= currentActionBlock.fAccelerate;
		charME.transform.position = Vector3.MoveTowards(charME.transform.position, vecTargetPos + currentActionBlock.vecAdjustTargetPos, currentActionBlock.fActionValue * TimeUtil.deltaTime);
	}
	private void deleActionTypeTeleport() {
		// The teleport repeats every frame, so the character stays pinned to the goal until the
		// block ends.
		charME.transform.position = vecTargetPos + currentActionBlock.vecAdjustTargetPos;
	}



	//Action Event에 대한 정의 함수들
	private void deleActionEvent_None() {}
	private void deleActionEvent_Show() {
		charME.SetActiveSpriteChar(true);
	}
	private void deleActionEvent_Hide() {
		charME.SetActiveSpriteChar(false);
	}
//~ delegate calllback function 
// --------------------------------------------------------------------------------------------------------------------------------
}
