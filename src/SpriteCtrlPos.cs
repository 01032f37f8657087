/*
 * Drives a character's reaction to hits and death by moving it: the horizontal push goes to the
 * character object as X offsets, and the lift goes on this component's own transform as a local Y
 * scaled by the character scale. DoDamageHitMotion picks a damage push or a death sequence.
 * Coroutines or Invoke chains then play the phases and end in Notify_HitMotionDone or
 * Notify_DeadMotionDone. A new hit stops a running reaction first, and DEAD refuses further
 * reactions until a reset.
 */
using UnityEngine;
using System.Collections;

public class SpriteCtrlPos : CachingMonoBehaviour
{
	/// <summary>
	/// Radian angles fed to Mathf.Sin: pi/2 takes the sine from 0 to its peak of 1, pi takes it up
	/// and back to 0.
	/// </summary>
	const float c_degree90 = Mathf.PI * 0.5f;
	const float c_degree180 = Mathf.PI;

	/// <summary>
	/// NONE means no reaction is running; DEAD makes DamageHit_Push and Dead_FallDown return false.
	/// </summary>
	enum E_HIT_DAMAGE_STATE { NONE, DAMAGE_BY_ATTACK, DAMAGE_BY_SKILL, DAMAGE_HIT, DEAD };

	ICharObj				_charObj;
	SpriteCharScene			_spriteChar;

	[SerializeField]
	E_HIT_DAMAGE_STATE		_eHitDamageState;
	bool					_damageHitByCritical;

	float					_posLocalY;
	float					_scaleChar = 1f;

	public float posLocalY		{ get { return _posLocalY; } }
	public float charScale		{ get { return _scaleChar; } }

	//---------------------------------------------------------------
	public static SpriteCtrlPos Create(ICharObj charObj, SpriteCharScene scs, Transform trParent)
	{
		GameObject go = new GameObject("SpriteCtrlPosY");
		SpriteCtrlPos script = go.AddComponent<SpriteCtrlPos>();

		script.SetParent(trParent);
		script.init(charObj, scs);

		return script;
	}

	public static SpriteCtrlPos Create(ICharObj charObj, SpriteCharScene scs)
	{
		SpriteCtrlPos script = scs.cachingGO.AddComponent<SpriteCtrlPos>();
		script.init(charObj, scs);

		return script;
	}

	void init(ICharObj charObj, SpriteCharScene scs)
	{
		_spriteChar = scs;
		_charObj = charObj;
	}

	//---------------------------------------------------------------
	public void OnScaleChanged(float charScale)
	{
		// Reapplies the stored lift at the new scale; e.g. lift 20 at scale 1.5 puts local Y at
		// 30.
		_scaleChar = charScale;
		RecalcLocalPosY();
	}

	public void OnResurrection()
	{
		ResetAllVariables();
	}

	public void SetForceDead()
	{
		ResetAllVariables();
		StopAllUpdates();
	}

	void OnDisable()
	{
		ResetAllVariables();
	}

	protected override void OnDestroy()
	{
		_charObj = null;
		_spriteChar = null;

		base.OnDestroy();
	}

	//---------------------------------------------------------------
	public void SetLocalPosY(float posY)
	{
		// Clamps below zero, which catches the last drop-down frame overshooting the ground.
		_posLocalY = Mathf.Max(0, posY);
		RecalcLocalPosY();
	}

	void RecalcLocalPosY()
	{
		float posY = _posLocalY * _scaleChar;
		Transform transSelf = cachingTR;
		Vector3 vPos = transSelf.localPosition;
		vPos.y = posY;
		transSelf.localPosition = vPos;
	}

	/// <summary>
	/// Moves by velocity times dt, never past the remaining distance; e.g. 10 left at 100 per
	/// second with dt 0.016 moves 1.6 and leaves 8.4. Does nothing when distance or velocity is not
	/// positive.
	/// </summary>
	void MoveCharPosX(ref float remainDist, float sign, float xVelocity, float dt)
	{
		if(remainDist > 0 && xVelocity > 0) {
			float onceDist = xVelocity * dt;

			if(onceDist >= remainDist) {
				onceDist = remainDist;
				remainDist = 0f;
			}
			else {
				remainDist -= onceDist;
			}

			AddCharPosOffsetX(sign * onceDist);
		}
	}

	void AddCharPosOffsetX(float offsetX)
	{
		_charObj.AddPositionOffsetX(offsetX);
	}

	/// <summary>
	/// Ends both the coroutine phases and the Invoke relay chain, so a replaced reaction stops
	/// moving the character.
	/// </summary>
	void StopAllUpdates()
	{
		StopAllCoroutines();
		CancelInvoke();	// Invoke("funcName") 에 대해서는 CancelInvoke() 사용해야 중단됨.
	}

	void ResetAllVariables()
	{
		_eHitDamageState = E_HIT_DAMAGE_STATE.NONE;
		cachingTR.localPosition = Vector3.zero;
		_damageHitByCritical = false;
	}

	void RestoreFromHitMotion()
	{
		// Read before ResetAllVariables, which clears the flag.
		bool bCritical = _damageHitByCritical;
		ResetAllVariables();

		bool bAttackSlow = _charObj.IsAttackSlow();
		if(bAttackSlow == false) {
			_spriteChar.ResetAdditiveColor(); // 슬로우 쿠션 이펙트를 위해 색상이 다른 경우, 리셋될 때는 다시 수정되도록 처리
		}

		_charObj.Notify_HitMotionDone(bCritical, false);
		_damageHitByCritical = false;
	}
	
	//---------------------------------------------------------------
	//---------------------------------------------------------------

	public void CancelDamageUpdates()
	{
		// Any state other than NONE counts, DEAD included: the running phases stop and the
		// hit-motion-done notification goes out at once.
		if(_eHitDamageState != E_HIT_DAMAGE_STATE.NONE) {
			StopAllUpdates();
			RestoreFromHitMotion();
		}
	}

	public void DoDamageHitMotion(
		  bool		bBasicAttack
		, bool		bDead
		, bool		bCritical
		, bool		isSheepState
		, float		dirHit
		, float		dirScaleX
		, int		iDeadOrDamageKnockBack
	)
	{
		// StartCoroutine cannot run on an inactive GameObject, so the call is refused with a
		// warning.
		if(activeInHierarchy == false) {
			Debug.LogWarning("Do Not Call DoDamageHitMotion() when Deactive State");
			return;
		}

		if(bDead == true) {
			Dead_FallDown(bBasicAttack, bCritical, isSheepState, dirHit, dirScaleX, iDeadOrDamageKnockBack);
		}
		else {
			DamageHit_Push(bBasicAttack, bCritical, dirHit, dirScaleX, iDeadOrDamageKnockBack);
		}
	}

	bool DamageHit_Push(bool bBasicAttack, bool bCritical, float dirHit, float dirScaleX, int iDamageKnockBack)
	{
		//---------------------
		if(_eHitDamageState == E_HIT_DAMAGE_STATE.DEAD) {
			return false;
		}

		if(_eHitDamageState != E_HIT_DAMAGE_STATE.NONE) {
			StopAllUpdates();
		}
		//---------------------
		_damageHitByCritical = bCritical;

		float xDist = dirHit * iDamageKnockBack;

		//---------------------
		float magicalTimeSecToStop = 0.2f;	// 실제 데미지 Hit 는 Motion 이 없으므로 어느정도 포즈시간을 부여함

		//---------------------
		bool bPlayHitMotion = _spriteChar.Ani_Play(SpriteAniName.E_TYPE.Hit, true, false, false);

		if(bPlayHitMotion) {
			_eHitDamageState = E_HIT_DAMAGE_STATE.DAMAGE_HIT;
			magicalTimeSecToStop = _spriteChar.Ani_GetClipTotalTimeSecond();
		}
		else {
			// During a running reaction the previous state picks the clip: after DAMAGE_BY_ATTACK
			// the skill clip plays, otherwise the attack clip, so back-to-back hits alternate.
			if(_eHitDamageState != E_HIT_DAMAGE_STATE.NONE) {
				bBasicAttack = (_eHitDamageState != E_HIT_DAMAGE_STATE.DAMAGE_BY_ATTACK);
			}
			//---------------------
			SpriteAniName.E_TYPE eDamageAni;

			if(bBasicAttack) {
				_eHitDamageState = E_HIT_DAMAGE_STATE.DAMAGE_BY_ATTACK;
				eDamageAni = SpriteAniName.E_TYPE.DamageByAttack;
			}
			else {
				_eHitDamageState = E_HIT_DAMAGE_STATE.DAMAGE_BY_SKILL;
				eDamageAni = SpriteAniName.E_TYPE.DamageBySkill;
			}

			_spriteChar.Ani_PlayDamageOrHitPieceMotion(eDamageAni);
		}
		//---------------------
		bool bPushCoroutineStopNot = (bPlayHitMotion == false);	// motion 이 없는 경우에는 강제로 duration 만큼 멈추게 하기 위해 Coroutine 으로 이펙트를 수행, motion 이 있는 경우에는 Animation Event를 통해서 이펙트를 수행하고 Animaion Event Tick 에 의해 정지해야함
		StartCoroutine(co_UpdateDamageHitPush(magicalTimeSecToStop, xDist, bPushCoroutineStopNot));
		//---------------------
		return true;
	}

	IEnumerator co_UpdateDamageHitPush(float timeSec, float signedDistX, bool bStopMotion)
	{
		// 70% of the push lands this frame and the rest next frame; e.g. -30 becomes -21 now and
		// -9 after the yield.
		float onceDist = signedDistX * 0.7f;
		AddCharPosOffsetX(onceDist);

		signedDistX -= onceDist;

		yield return null;

		AddCharPosOffsetX(signedDistX);	// 간헐적으로 먼저 움직이는 양상이 보여 강제로 한 프레임 쉬도록 추가.
		//---------------------
		if(bStopMotion) {
			// One frame has already passed, so its time comes off the wait; e.g. 0.2 minus a 0.016
			// frame leaves 0.184 seconds.
			timeSec -= Time.deltaTime;
			if(timeSec > 0f) {
				yield return new WaitForSeconds(timeSec);
			}

			RestoreFromHitMotion();
		}
		//---------------------
	}

	bool Dead_FallDown(bool bBasicAttack, bool bCritical, bool isSheepState, float dirHit, float dirScaleX, int iDeadKnockBack)
	{
		//---------------------
		if(_eHitDamageState == E_HIT_DAMAGE_STATE.DEAD) {
			// Death runs only once; a second call before the reset is ignored.
			return false;
		}

		if(_eHitDamageState != E_HIT_DAMAGE_STATE.NONE) {
			StopAllUpdates();
		}

		_eHitDamageState = E_HIT_DAMAGE_STATE.DEAD;
		//---------------------

		if(isSheepState) {
			// Sheep state skips clips and knockback; fixed-in-ground characters lie down in place,
			// others go straight to the bounce.
			StartDeadBound(_spriteChar.isFixedInTheGround);
			return true;
		}

		//---------------------
		bool bPlayDeadBasicMotion = _spriteChar.Ani_PlayDead();

		// Characters fixed in the ground are never moved; without a dead clip they step through
		// the HitUp, DropDown and LieDown clips on timers.
		if(_spriteChar.isFixedInTheGround) {
			if(!bPlayDeadBasicMotion) {
				RelayPlayDeadMotion_HitUp();
			}

			return true;
		}

		//---------------------
		float xKnockBackDist = bCritical ? iDeadKnockBack * 2 : iDeadKnockBack;
		// Knockback doubles on critical, then halves on basic attack; e.g. 40, critical and basic,
		// gives 80, then 40.
		if(bBasicAttack) {
			xKnockBackDist *= 0.5f;	// 연출,체감작용에 의해 약 50%만 낙하로 하고, 나머지 50%는 기존 데미지 피격 모션 사용
		}

		float xDist = dirHit * xKnockBackDist;
		float xSign = 1f;
		float xSignedDistX = xDist;

		if(xDist < 0f) {
			xSign = -1f;
			xSignedDistX = -xDist;
		}

		//---------------------
		// 방향 보정
		if(dirHit * dirScaleX < 0) {
			_charObj.ToggleDirection();
		}
		//---------------------
		// 낙하시간동안 X좌표 이동
		if(bPlayDeadBasicMotion) {
			if(xSignedDistX > 0) {
				float deadMotionTimeSec = _spriteChar.Ani_GetClipTotalTimeSecond();
				// bAniLoop 설정에 의해 Ani_Play 만 호출하고 Ani_Speed는 원래 속도대로 하도록함
				StartCoroutine(co_UpdateDeadMoveX(deadMotionTimeSec, xSign, xSignedDistX));
			}
		}
		//---------------------
		// 고정된 시간동안 타는 Hit Up
		else {
			float timeHitUp = 0.1f;
			// Without a dead clip the character rises as high as the knockback amount, covering
			// half the distance going up and half falling.
			float height = xKnockBackDist;
			float halfDistX = xSignedDistX * 0.5f;

			StartCoroutine(co_UpdateDeadHitUp(timeHitUp, height, xSign, halfDistX));
		}

		return true;
	}

	IEnumerator co_UpdateDeadMoveX(float deadClipTime, float sign, float distX)
	{
		// The slide finishes in the first half of the clip; e.g. a 0.8 second clip and 40 units
		// give 0.4 seconds at 100 units per second.
		deadClipTime *= 0.5f;

		float remainDistX = distX;
		float xVelocity = distX / deadClipTime;

		while(true) {
			//------------------
			// 스킬에 의한 멈춤의 경우 - 실제 게임에서의 Unit (유닛시트, 적) 갱신주기에 맞춰야 자연스러움
			if(MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(_charObj.goCharObj)) {
				// While a skill pause holds this character no time accrues, so the motion resumes
				// where it stopped.
				yield return null;
				continue;
			}
			//------------------
			float dt = Time.deltaTime;

			MoveCharPosX(ref remainDistX, sign, xVelocity, dt);
			//------------------
			if(remainDistX > 0) {
				yield return null;
			}
			else {
				break;
			}
		}
	}

	IEnumerator co_UpdateDeadHitUp(float hitUpTimeSec, float height, float sign, float halfDistX)
	{
		if(!_spriteChar.Ani_PlayDamageOrHitPieceMotion(SpriteAniName.E_TYPE.Dead_HitUp)) {
			// 기본 낙하모션도 불가능 하면 바로 종료
			OnDeadMotionCompleted();
			yield break;
		}

		//----------------------
		float remainDistX = halfDistX;
		float xVelocity = (remainDistX > 0) ? (remainDistX / hitUpTimeSec) : 0f;

		float accumUpdateTime = 0f;

		while(true) {
			//------------------
			// 스킬에 의한 멈춤의 경우 - 실제 게임에서의 Unit (유닛시트, 적) 갱신주기에 맞춰야 자연스러움
			if(MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(_charObj.goCharObj)) {
				yield return null;
				continue;
			}
			//------------------
			float dt = Time.deltaTime;
			accumUpdateTime += dt;
			//------------------
			float heightRatio = 1f;

			if(accumUpdateTime < hitUpTimeSec) {
				float degRatio = accumUpdateTime / hitUpTimeSec;
				// Eases up along a quarter sine; e.g. halfway through 0.1 seconds the ratio is
				// sin(pi/4), about 0.71, so height 40 gives 28.3.
				heightRatio = Mathf.Sin(degRatio * c_degree90);
			}

			float posY = height * heightRatio;
			SetLocalPosY(posY);
			//------------------
			MoveCharPosX(ref remainDistX, sign, xVelocity, dt);
			//------------------
			if(heightRatio >= 1f) {
				// Once full height is reached the fall starts with the same X speed and a fresh
				// half distance.
				StartCoroutine(co_UpdateDeadDropDown(height, sign, halfDistX, xVelocity));
				yield break;
			}

			yield return null;
		}
	}

	IEnumerator co_UpdateDeadDropDown(float height, float sign, float halfDistX, float xVelocity)
	{
		if(!_spriteChar.Ani_PlayDamageOrHitPieceMotion(SpriteAniName.E_TYPE.Dead_DropDown)) {
			// 낙하모션 불가능 하면 바로 누워있는 모션으로 바로 가서 계속함
			OnDeadMotionCompleted();
			yield break;
		}

		//----------------------
		float remainDistX = halfDistX;
		// Fall follows height minus 490 times t squared; e.g. from height 40 the ground is reached
		// after about 0.29 seconds.
		float halfGravity = 490f;
		//----------------------
		float accumUpdateTime = 0f;

		while(true) {
			//------------------
			// 스킬에 의한 멈춤의 경우 - 실제 게임에서의 Unit (유닛시트, 적) 갱신주기에 맞춰야 자연스러움
			if(MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(_charObj.goCharObj)) {
				yield return null;
				continue;
			}
			//------------------
			float dt = Time.deltaTime;
			accumUpdateTime += dt;
			//------------------
			float posDecreaseY = halfGravity * accumUpdateTime * accumUpdateTime;
			float posY = height - posDecreaseY;
			SetLocalPosY(posY);
			//------------------
			MoveCharPosX(ref remainDistX, sign, xVelocity, dt);
			//------------------
			if(posDecreaseY >= height) {
				StartDeadBound(false);
				yield break;
			}

			yield return null;
		}
	}

	void StartDeadBound(bool bFixedInTheGroundDeadFromSheepState)
	{
		float durationTimeReserved = 0.25f;

		// Fixed branch: LieDown then completion after 0.25 seconds; failing that, the Dead clip
		// with no completion call here; failing both, completion at once.
		if(bFixedInTheGroundDeadFromSheepState) {
			if(_spriteChar.Ani_PlayDeadLieDown()) {
				Invoke("OnDeadMotionCompleted", durationTimeReserved);
			}
			else if(!_spriteChar.Ani_PlayDead()) {
				OnDeadMotionCompleted();
			}
		}
		else {
			StartCoroutine(co_UpdateDeadBound(10f, durationTimeReserved));
		}
	}
			
	IEnumerator co_UpdateDeadBound(float height, float boundTimeSec)
	{
		//---------------------
		CharEffectInstMgr.CreateLieDownDustEffect(_charObj);
		//---------------------

		if(!_spriteChar.Ani_PlayDeadLieDown()) {
			// 누워있는 모션 불가능 하면 바로 종료
			OnDeadMotionCompleted();
			yield break;
		}

		//----------------------
		float accumUpdateTime = 0f;

		while(true) {
			//------------------
			// 스킬에 의한 멈춤의 경우 - 실제 게임에서의 Unit (유닛시트, 적) 갱신주기에 맞춰야 자연스러움
			if(MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(_charObj.goCharObj)) {
				yield return null;
				continue;
			}
			//------------------
			float dt = Time.deltaTime;
			accumUpdateTime += dt;

			//------------------
			float heightRatio = 1f;

			if(accumUpdateTime < boundTimeSec) {
				float degRatio = accumUpdateTime / boundTimeSec;
				// Half a sine wave peaking at 0.125 seconds; e.g. at 0.2 seconds sin(0.8 pi) is
				// about 0.59, height 5.9. After boundTimeSec the ratio is forced to 1, ending the
				// bounce.
				heightRatio = Mathf.Sin(degRatio * c_degree180);
			}

			if(heightRatio >= 1f) {
				OnDeadMotionCompleted();
				yield break;
			}

			float posY = height * heightRatio;
			SetLocalPosY(posY);

			yield return null;
		}
	}
	//----------------------------
	void RelayPlayDeadMotion_HitUp()
	{
		if(_spriteChar.Ani_PlayDamageOrHitPieceMotion(SpriteAniName.E_TYPE.Dead_HitUp)) {
			// Each relay step falls back to completing the death if its clip cannot play; the
			// steps wait 0.15, 0.25 and 0.35 seconds.
			Invoke("RelayPlayDeadMotion_DropDown", 0.15f);
		}
		else {
			OnDeadMotionCompleted();
		}
	}

	void RelayPlayDeadMotion_DropDown()
	{
		if(_spriteChar.Ani_PlayDamageOrHitPieceMotion(SpriteAniName.E_TYPE.Dead_DropDown)) {
			Invoke("RelayPlayDeadMotion_LieDown", 0.25f);
		}
		else {
			OnDeadMotionCompleted();
		}
	}

	void RelayPlayDeadMotion_LieDown()
	{
		if(_spriteChar.Ani_PlayDeadLieDown()) {
			Invoke("OnDeadMotionCompleted", 0.35f);
		}
		else {
			OnDeadMotionCompleted();
		}
	}

	void OnDeadMotionCompleted()
	{
		// State returns to NONE here, so the DEAD guard lifts once the death has been reported.
		ResetAllVariables();
		_charObj.Notify_DeadMotionDone();
	}
	
	//---------------------------------------------------------------
	public bool PrecheckOnAnimCompleted(SpriteAniName.E_TYPE eAniNameType, bool bPlayCanceled)
	{
		//---------------------
		// 캔슬 플레이의 경우는 OnFinishAniEventType()의 호출이 이루어지지 않음.

		bool bNeedNotifyComplete = true;

		// Returning false tells the caller this component has already sent the done notification
		// for a dead or damage clip; other clips return true.
		if(SpriteAniName.IsSortOfDead(eAniNameType)) {
			StopAllUpdates();
			OnDeadMotionCompleted();
			bNeedNotifyComplete = false;
		}
		else if(SpriteAniName.IsSortOfDamage(eAniNameType)) {
			StopAllUpdates();
			RestoreFromHitMotion();
			bNeedNotifyComplete = false;
		}

		return bNeedNotifyComplete;
	}
}
