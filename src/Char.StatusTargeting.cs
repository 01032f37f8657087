/*
 * Reads and writes a character's combat stats, keeps same-side units from overlapping, runs
 * per-physics-step timers, picks the nearest opposing target and steps the character toward a
 * destination. Every stat getter and setter works on Info.nStatus, a float array indexed by eSTAT.
 * FixedUpdate counts down the timers for skill motion, ability text, summon cost and auto energy.
 * RenewTarget chooses the nearest opponent, turns toward it and then blocks further searches until
 * an Invoke re-enables them. MoveToPosition stores a destination and sets the Move state, and
 * CharMove then advances toward that destination on each call until it arrives.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening; // DG.Tweening.DOTween : http://dotween.demigiant.com/

//Char중 상태변화를 컨트롤하는 공통타입이 될 Class 입니다.
public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom {

	public bool _isSheepState { // 이펙트 처리에 쓰이기 때문에 읽기 전용으로 제어해둡니다. 일단 양으로 변신함에 대한 인터페이스 정도로 생각해주세요
		get { return _spriteChar.isSheepState; }
	}

	public bool IsSummonedChar {
		get { return summonedChar; }
		set {
			summonedChar = value;
		}
	}
	public int _iSummonChar_CallSkillID_ {	// 소환형 캐릭의 경우 스킬 ID 를 저장
		get { return iSummonChar_CallSkillID; }
		set { iSummonChar_CallSkillID = value; }
	}
	public Char _OriginChar_ {		//소환형 캐릭의 경우 해당 캐릭의 원 개체를 가지고 있다.
		get { return originChar; }
		set { originChar = value; }
	}
	
	/// <summary>
	/// Stats are stored as floats, and Convert.ToInt32 rounds to the nearest integer with ties
	/// going to the even number. For example, 2.5 becomes 2 and 3.5 becomes 4.
	/// </summary>
	public int GetEnergyValue() {
		return Convert.ToInt32(Info.nStatus[(int)eSTAT.CURRENT_ENERGY]);
	}

	public bool isSkillMotining {
		get { return bSkillUseMotion; }
		set { bSkillUseMotion = value; }
	}

	public bool IsMovelToSkillTarget {
		get { return targetToMoveSkill; }
		set { targetToMoveSkill = value; }
	}

	/// <summary>
	/// Returns 0 when no sprite is attached, so callers can use it before the sprite exists.
	/// </summary>
	public float SpriteRadius {
		get { return _spriteChar == null ? 0 : _spriteChar.spriteRadius; }
	}

	public bool _bExceptionTargetting_ {
		get { return bExceptionTargetting; }
		set { bExceptionTargetting = value; }
	}

	public bool _bExceptionCollisionPassOption_ {
		get { return bExceptionCollisionPassOption; }
		set { bExceptionCollisionPassOption = value; }
	}

	public static string PlayerTag { get { return c_tagPlayer; } }
	public static string MonsterTag { get { return c_tagMonster; } }
	public static string ObjectTag { get { return c_tagObject; } }
	public static string AccountTag{ get { return c_tagAccount; } }

	/// <summary>
	/// Calls Equals on ckTag itself, so a null tag throws instead of returning false.
	/// </summary>
	public static bool IsPlayerTag(string ckTag) {
		return ckTag.Equals(c_tagPlayer);
	}
	public static bool IsMonsterTag(string ckTag) {
		return ckTag.Equals(c_tagMonster);
	}
	public static bool IsObjectTag(string ckTag) {
		return ckTag.Equals(c_tagObject);
	}

	/// <summary>
	/// Returns the opposing side's tag. Any tag other than the player tag, including the object
	/// tag, maps to the player tag.
	/// </summary>
	public static string AdjustTag(bool bEnemy, string currTag) {
		return IsPlayerTag(currTag) ? c_tagMonster : c_tagPlayer;
	}
	public static Info_Char.E_LOAD_TYPE GetLoadTypeByFlag(bool bPlayer) {
		return bPlayer ? Info_Char.E_LOAD_TYPE.PLAYER : Info_Char.E_LOAD_TYPE.MONSTER;
	}

	public static Info_Char.E_LOAD_TYPE GetLoadTypeByTag(string currTag) {
		return GetLoadTypeByFlag(IsPlayerTag(currTag));
	}

	/// <summary>
	/// Compares against strOriginalTag and not the GameObject's current tag. The Original checks
	/// can therefore disagree with IsPlayerTag() when the two tags differ.
	/// </summary>
	bool checkOrgTag(string ckTag) {
		return strOriginalTag.Equals(ckTag);
	}

	public bool IsPlayerOriginalTag() {
		return checkOrgTag(c_tagPlayer);
	}
	public bool IsMonsterOriginalTag() {
		return checkOrgTag(c_tagMonster);
	}
	public bool IsObjectOriginalTag() {
		return checkOrgTag(c_tagObject);
	}
	/// <summary>
	/// Uses the instance IsPlayerTag(), which checks the current tag and not the original one.
	/// </summary>
	public Info_Char.E_LOAD_TYPE GetLoadTypeByTag() {
		return GetLoadTypeByFlag(IsPlayerTag());
	}

	/// <summary>
	/// Any one of the three counts as dead, so a character that is still playing its death
	/// animation is already treated as dead.
	/// </summary>
	public bool IsDead() {
		return bDead || IsDeadAnimating || StateString == STATE_TYPE.Dead;
	}

	public bool IsAlive() {
		return !IsDead();
	}

	public void SetActiveSpriteChar(bool bActive) {
		_spriteChar.SetActive(bActive);
	}
	public void ChangeSpriteChatToSheep(bool bToSheep) {
		_spriteChar.ChangeToSheep(bToSheep);
	}
	public void SetBattleCryMotionDelay(float delay) {
		fBattleCryMotionDelay = delay;
	}
	
	public float GetBattleCryMotionDelay() {
		return fBattleCryMotionDelay;
	}

	/// <summary>
	/// Returns the current energy, the same value GetEnergyValue reads.
	/// </summary>
	public int GetSkillUseNeedGauge() {
		return Convert.ToInt32(Info.nStatus[(int)eSTAT.CURRENT_ENERGY]);
	}

	/// <summary>
	/// Checks and spends in one call. With 300 energy and needGauge 250, it deducts 250 and returns
	/// true. With needGauge 400, it returns false and spends nothing.
	/// </summary>
	public bool IsSkillUseNeedGaugeCheck(int needGauge) {
		if(IsSkillUseNeedGauge(needGauge)) {
			Energy_Decrease(needGauge);
			return true;
		}
		return false;
	}

	/// <summary>
	/// The comparison is inclusive, so energy exactly equal to the need is enough.
	/// </summary>
	public bool IsSkillUseNeedGauge(int needGauge) {
		return GetEnergyValue() >= needGauge;
	}
	
	public void AddSkillUseNeedGauge(int addValue) {
		Energy_Recovery(addValue, false);
	}

	/// <summary>
	/// The zero guard keeps UtilStatus from being called with a zero maximum HP. Only a positive
	/// computed amount is passed to Energy_Recovery.
	/// </summary>
	protected void AddSkillUseNeedGauge_Damage( int damage_ ) {
		if ( MaxHP == 0 ) return;
		int nEnergy = UtilStatus.EnergyRecovery( damage_, MaxHP, Info.Position );
		if ( nEnergy > 0 ) {
			Energy_Recovery( nEnergy, false );
		}
	}

	#region Debug
	void OnDrawGizmos() {
	}
	#endregion

	/// <summary>
	/// Returns the sentinel -999999 when the index is outside 0 to ENUM_END-1, for example -1 or
	/// ENUM_END itself.
	/// </summary>
	public int Get_Status_Value(int iStatusIndex) {
		int nStat = (int)iStatusIndex;
		if (iStatusIndex < 0 || (int)eSTAT.ENUM_END <= iStatusIndex)
			return -999999;
		return (Convert.ToInt32(Info.nStatus[nStat]));
	}

	/// <summary>
	/// Energy is scaled against a fixed 1000 and not MaxMP, so 500 energy gives 0.5. HP is scaled
	/// against MaxHP.
	/// </summary>
	public void GetHP_Energy_RatioForCardUI(out float ratioHP, out float ratioEnergy) {
		ratioHP = ((float)GetHP() / (float)MaxHP);
		ratioEnergy = (GetEnergyValue()) / 1000.0f;
	}

	public int GetHP() {
		int nStat = (int)eSTAT.CURRENT_HP;
		return (Convert.ToInt32(Info.nStatus[nStat]));
	}
	public int GetMP() {
		int nStat = (int)eSTAT.CURRENT_ENERGY;
		return (Convert.ToInt32(Info.nStatus[nStat]));
	}
	public int GetAttack() {
		int nStat = (int)eSTAT.PHYSIC_ATTACK;
		return (Convert.ToInt32(Info.nStatus[nStat]));
	}
	public int Get_MagicAttack() {
		int nStat = (int)eSTAT.MAGIC_ATTACK;
		return (Convert.ToInt32(Info.nStatus[nStat]));
	}
	public int GetDefense() {
		int nStat = (int)eSTAT.PHYSIC_DEFENSE;
		return (Convert.ToInt32(Info.nStatus[nStat]));
	}
	public int Get_MagicDefense() {
		int nStat = (int)eSTAT.MAGIC_DEFENSE;
		return (Convert.ToInt32(Info.nStatus[nStat]));
	}
	public int GetPhysicCritical() {
		int nStat = (int)eSTAT.PHYSIC_CRITICAL_RATE;
		return (Convert.ToInt32(Info.nStatus[nStat]));
	}
	public int GetDefPen() {
		int nStat = (int)eSTAT.PHYSIC_PENETRATION_RATE;
		return (Convert.ToInt32(Info.nStatus[nStat]));
	}
	public int GetMagicCritical() {
		int nStat = (int)eSTAT.MAGIC_CRITICAL_RATE;
		return (Convert.ToInt32(Info.nStatus[nStat]));
	}
	/// <summary>
	/// Attack speed and attack delay come back as raw floats, unlike the rounded int getters around
	/// them.
	/// </summary>
	public float GetAttackSpeed() {
		int nStat = (int)eSTAT.ATTACK_SPEED;
		return (Info.nStatus[nStat]);
	}

	public float GetAttackDelay() {
		int nStat = (int)eSTAT.ATTACK_DELAY;
		return (Info.nStatus[nStat]);
	}

	public int GetMoveSpeed() {
		int nStat = (int)eSTAT.MOVE_SPEED;
		return (Convert.ToInt32(Info.nStatus[nStat]));
	}

	/// <summary>
	/// Returns a fraction and not a percentage. For example, 250 HP out of 1000 gives 0.25.
	/// </summary>
	public float GetHP_Persent() {
		float fHP = (float)GetHP();
		float fPer = fHP / MaxHP;
		return fPer;
	}

	/// <summary>
	/// A value above MaxHP raises MaxHP to match instead of being clamped. The HUD refresh runs
	/// only when a sprite exists, and the in-game UI is notified only for player-tagged characters.
	/// </summary>
	public void SetHP(int iValue) {
		int nStat = (int)eSTAT.CURRENT_HP;
		if(iValue > MaxHP) {
			MaxHP = iValue;
		}
		Info.nStatus[nStat] = (float)iValue;
		if(_spriteChar != null) {
			_spriteChar.HUD_SetHP(GetHP(), MaxHP);
			if(IsPlayerTag()) {
				MonoSingleton<UI_InGameUI_Manager>.instance.CheckHP(Info.UID);
			}
		}
	}

	/// <summary>
	/// Unlike SetHP, this clamps down to MaxMP. There is no lower bound and no HUD update.
	/// </summary>
	public void SetMP(int iValue) {
		int nStat = (int)eSTAT.CURRENT_ENERGY;
		if(iValue > MaxMP) {
			iValue = MaxMP;
		}
		Info.nStatus[nStat] = (float)iValue;
	}

	/// <summary>
	/// Returns 1 when the transform's x scale is negative and -1 otherwise.
	/// </summary>
	public float GetFlipDirection() {
		float fValue = -1;
		if (cachingTR.localScale.x < 0) {
			fValue = 1.0f;
		}
		return fValue;
	}

	/// <summary>
	/// Collision handling starts only once _colSphere exists. Both trigger callbacks skip it until
	/// then.
	/// </summary>
	void OnTriggerEnter(Collider col) {
		if(_colSphere != null) {
			CollisionCheck(col);
			return;
		}
	}

	void OnTriggerStay(Collider col) {
		if (_colSphere != null) {
			CollisionCheck(col);
		}
	}

	/// <summary>
	/// Any collider leaving clears both flags, whichever collider it was.
	/// </summary>
	void OnTriggerExit(Collider col) {
		bCollision = false;
		bCollisionMoveFlag = false;
	}

	/// <summary>
	/// Separates overlapping same-side units vertically. It first stops rigidbody drift, then bails
	/// out for dashing, for pass-through on either side, for summoned or summoner characters, while
	/// a collision move is active, and while moving or attacking.
	/// </summary>
	private void CollisionCheck(Collider col) {
		// Zeroes velocity before any early return, so even skipped contacts leave the body at
		// rest.
		if (!_rigidBody.velocity.Equals(Vector3.zero)) {
			_rigidBody.velocity = Vector3.zero;
		}

		if (isUsingDashSkill) {
			return;
		}

		if (bExceptionCollisionPassOption) {
			return;
		}
		Char colChar = col.gameObject.GetComponent<Char>();
		if (colChar != null) {
			if (colChar.bExceptionCollisionPassOption) {
				return;
			}

			 if(colChar.summonedChar) {
				return;
			}
			 if (colChar.IsSummonerChar()) {
				 return;
			 }
			if (IsSummonerChar()) {
				return;
			}
		}

		if(bCollisionMoveFlag) {
			return;
		}

		if(StateString == STATE_TYPE.Move ||
		   StateString == STATE_TYPE.Attack) {
			return;
		}

		GameObject gmObj = cachingGO;
		Transform tr = cachingTR;
		Vector3 pos = tr.position;
		float radius = 1.0f;

		if(_colSphere == null) {
			_rigidBody = _spriteChar.AddSphereCollider(gmObj, out _colSphere);
			radius = _colSphere.radius;
		} else {
			radius = _colSphere.radius;
		}

		// Only a pair sharing a tag, where this character is a player or a monster, is pushed
		// apart. Objects are never moved here.
		bool bSameType = gmObj.CompareTag(col.gameObject.tag) && ((IsMonsterTag() || IsPlayerTag()));
		if(bSameType) {
			bCollision = true;
			// Whichever vertical direction facing picks, the Dot test below flips the sign so this
			// character always moves away from the other along y. With radius 2 and fColDist 1.5,
			// it moves 3 units.
			Vector3 dir = IsDirectionRight() ? Vector3.down : Vector3.up;
			Vector3 ToVec = dir * (radius * fColDist);
			Vector3 dirVec = col.transform.position - pos;

			// 방향에 따른 포지션
			if (Vector3.Dot(dir, dirVec) > 0) {
				pos -= ToVec;
			} else {
				pos += ToVec;
			}
			// After map adjustment, y is capped at 65, and z is set to the same cap.
			pos.y = MapStageInfoMgr.AdjustPosY(pos.y);
			float maxY = 65;
			if (pos.y > maxY) {
				pos.y = maxY;
				pos.z = maxY;
			}
		}
		// z is kept equal to y, as in CharMove and GetStageScreenArea. This also runs for pairs
		// that were not pushed.
		pos.z = pos.y;
		tr.position = pos;
	}

	/// <summary>
	/// Destroys every skill data entry except index 0 and leaves nulls in those slots.
	/// </summary>
	public void SetDontUseActiveSkill() {
		for(int i = 1; i < SkillBaseData.Length; i++) {
			Destroy(SkillBaseData[i]);
			SkillBaseData[i] = null;
		}
	}

	/// <summary>
	/// The first button recorded for a skill wins, and later calls for the same skill are ignored.
	/// </summary>
	public void UseSkillSlotMemorize(int skillIndex, int skillBtnIndex) {
		if(!dicUseSkillSlotMemorize.ContainsKey(skillIndex)) {
			dicUseSkillSlotMemorize.Add(skillIndex, skillBtnIndex);
		}
	}

	public void ClearSkillSlotMemorize(int skillIndex) {
		if(dicUseSkillSlotMemorize.ContainsKey(skillIndex)) {
			dicUseSkillSlotMemorize.Remove(skillIndex);
		}
	}

	public int charLevel {
		get { return iCharLevel; }
		set { iCharLevel = value; }
	}
	public int TotalAttackDamage {
		get { return iTotalAttackDamage; }
	}


	/// <summary>
	/// Logs only for the character whose PID is the player's.
	/// </summary>
	private void SetDebugLog(object message) {
		if(GetPID() == (int)U_PID.PLAYER) {
			Debug.Log(message);
		}
	}

	private void SetDebugHud(string strDebug) {
		if(_spriteChar != null) {
			_spriteChar.HUD_SetDebugText(strDebug);
		}
	}

	/// <summary>
	/// Inside FixedUpdate, Unity's Time.deltaTime returns the fixed timestep. Nothing runs once the
	/// stage reports game end.
	/// </summary>
	void FixedUpdate() {
		if (MonoSingleton<StageManager>.instance.isGameEnd)
			return;

		if(fUseActiveSkill > 0) {
			fUseActiveSkill -= Time.deltaTime;
		}

		// When the skill motion timer reaches zero, this character leaves the skill-motion player
		// list unless a battle-cry animation is running. A battle-cry character instead leaves
		// that list when it enters the Damage state.
		if(fReleaseSkillMotionTime > 0) {
			fReleaseSkillMotionTime -= Time.deltaTime;
			if(fReleaseSkillMotionTime <= 0) {
				fReleaseSkillMotionTime = 0;
				if( !bUseBattleCryAnimation ) {
					MonoSingleton<CharManager>.instance.DelSkillMotionPlayer( this );
                }
			}
		} else if( bUseBattleCryAnimation ) {
			if(StateString == STATE_TYPE.Damage) {
				bUseBattleCryAnimation = false;
				MonoSingleton<CharManager>.instance.DelSkillMotionPlayer( this );
			}
		}

		// The countdown freezes while SkillManager reports a skill pause. At zero it shows the
		// ability text and effect once, then stays at 0.
		if(fShowAbilityTextDelay > 0) {
			// 스킬 care 같은 것에 의해 시간이 멈춰 있는 것에 대해 이펙트 출력을 잠깐 대기
			if (!MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this)) {
				fShowAbilityTextDelay -= Time.deltaTime;
			}
			if (fShowAbilityTextDelay <= 0) {
				fShowAbilityTextDelay = 0;
				Show_AbilityText();
				Show_AbilityEffect();
			}
		}

		// Adds one summon cost for every 4 seconds of time that is not paused, not during a battle
		// cry and not during attack-ready. Any overshoot past 4 is dropped when the timer resets
		// to 0.
		if(!MonoSingleton<StageManager>.instance.IsBattleCryAnimationing &&
		   !MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause &&
		   !MonoSingleton<StageManager>.instance.Get_AttackReady()) {
			fSummonerAddCostTime += Time.deltaTime;
			if (fSummonerAddCostTime >= 4.0f) {
				fSummonerAddCostTime = 0;
				Add_SummonCost(1);
			}
		}
                
		// Active only when the interval is positive and energy is below MaxMP. The timer freezes
		// while energy is full, and each elapsed interval passes MaxMP to Energy_Recovery.
		if (fCheckAutoSkillGauageTime > 0 && GetEnergyValue() < MaxMP) {
			fCurrAutoSkillGauageTime += Time.deltaTime;
			if (fCurrAutoSkillGauageTime > fCheckAutoSkillGauageTime) {
				fCurrAutoSkillGauageTime = 0;
				Energy_Recovery(MaxMP, true);
			}
		}

		// Runs every physics step, after the timers.
		ResetDamageCircles();

		if (IsSummonedChar && !(bDead)) {			// 소환진 소환 캐릭터인 경우는 소환진 사용자가 사라지면, 따라서 사라지도록
			// A creator that is missing or inactive both trigger the summon death process.
			if(charCreator == null || !charCreator.activeSelf) {
				SummonDeadProcess(true);
			}
		}
	}

	/// <summary>
	/// Clears only the three component references. The rest of the state is released in OnDestroy.
	/// </summary>
	public void RemoveAll() {
		_spriteChar = null;
		_colSphere = null;
		_rigidBody = null;
	}

	/// <summary>
	/// Drops references to components, collections and callbacks so they are not held after
	/// destruction. The base class cleanup runs last.
	/// </summary>
	protected override void OnDestroy() {
		_spriteChar = null;
		_colSphere = null;
		_rigidBody = null;
		
		Info.Clear();
		target = null;
		Attacker = null;
		CharSkill = null;
		SkillBaseData = null;
		Buff_Data = null;
		nBuffStatus = null;
		bBuffType = null;
		fPassiveBuffValue = null;
		Skill_Object = null;
		Debuff_State_Object = null;
		listDebuffStateObject = null;
		ApplyPassive = null;
		ApplyPassive_Level = null;
		dicTriggerInfo = null;
		myBezier = null;
		originChar = null;
		lstAuraBuffIndex = null;
		lstBuffSkillIndex = null;
		_baseEffects = null;
		listAddSkillCustom = null;
		DestroySkillCustom(true);
		deleChar_DeadTime = null;
		currentSkillBase = null;
		dicUseSkillSlotMemorize = null;
		HPHealInfoList = null;
		EnergyHealInfoList = null;
		LastAttacker = null;
		listUseSkillWeapon = null;
		UseSkillList = null;
		lstShowAbilityText = null;
		base.OnDestroy();
	}

	/// <summary>
	/// Clears a stale Target when it is inactive or in the Dead state. It checks StateString and
	/// not IsDead(), so a target still playing its death animation counts as alive.
	/// </summary>
	protected bool TargetIsDead() {
		if (Target == null) return true;
		if (!Target.gameObject.activeSelf) {
			Target = null;
			return true;
		}
		if (Target.StateString == STATE_TYPE.Dead) {
			Target = null;
			return true;
		}
		return false;
	}

	void InvokeEnableRenewTarget() {
		EnableRenewTarget = true;
	}

	/// <summary>
	/// Returns true only when a target was set and the character acted on it. Returns false when
	/// renewal is blocked, when no candidate exists or is in range, and in WAIT mode.
	/// </summary>
	protected bool RenewTarget(bool bDetectRange = true) {
		if (Check_Not_RenewTarget()) return false;

		bHaveNotTargetMonster = true;
		List<Char> nonTarr = new List<Char>();

		// A player-side character takes the live monsters. When there are none, it takes every
		// live character that is not player-tagged. Monster-side characters do the same against
		// players.
		int nTargetCount = MonoSingleton<CharManager>.instance.listLiveCharacterInStage.Count;
		if (IsPlayerTag()) {
			if (MonoSingleton<CharManager>.instance.listLiveMonster.Count == 0) {
				for (int nCnt = 0; nCnt < nTargetCount; nCnt++) {
					Char rChar = MonoSingleton<CharManager>.instance.listLiveCharacterInStage[nCnt];
					if (rChar == null) continue;
					if (rChar.IsPlayerTag()) continue;
					nonTarr.Add(rChar);
				}
			} else {
				nonTarr.AddRange(MonoSingleton<CharManager>.instance.listLiveMonster);
			}
		} else if (IsMonsterTag()) {
			if (MonoSingleton<CharManager>.instance.Get_LivePlayerCount() == 0) {
				for (int nCnt = 0; nCnt < nTargetCount; nCnt++) {
					Char rChar = MonoSingleton<CharManager>.instance.listLiveCharacterInStage[nCnt];
					if (rChar == null) continue;
					if (rChar.IsMonsterTag()) continue;
					nonTarr.Add(rChar);
				}
			} else {
				nonTarr.AddRange(MonoSingleton<CharManager>.instance.listLivePlayer);
			}
		}

		if (nonTarr == null)
			return false;


		// Iterates backward so that RemoveAt does not skip the element after a removed one.
		for (int i = nonTarr.Count - 1; i >= 0; i--) {
			if (nonTarr[i] == null) {
				nonTarr.RemoveAt(i);
				continue;
			}

			if (nonTarr[i].bExceptionTargetting) {
				nonTarr.RemoveAt(i);
			}
		}

		// Seeds the choice with the first remaining candidate, so a fallback exists even if the
		// distance loop rejects all of them.
		Char nonTarr2 = null;
		float minDistance = 99999.0f;
		for (int i = 0; i < nonTarr.Count; i++) {
			if (nonTarr[i] != null) {
				nonTarr2 = nonTarr[i];
				break;
			}
		}

		if (nonTarr2 == null) {
			return false;
		}

		Transform tr = cachingTR;
		Char orgTarget = Target;
		// Keeps the nearest candidate by damage-circle distance, skipping any that are dead, this
		// character, dashing or inactive.
		foreach (Char c in nonTarr) {
			if (c == null) {

			} else {
				if (c.StateString == STATE_TYPE.Dead) continue;
				if (c == this) continue;
				if (c.isUsingDashSkill) continue;
				if (!c.cachingGO.activeSelf) continue;

				float nowDistance = Calc_DamageCircle_Distance (c);

				if (minDistance > nowDistance) {
					minDistance = nowDistance;
					nonTarr2 = c;
				}
			}
		}

		// The cast truncates, so a distance of 7.9 becomes 7 and passes a range of 7.
		int nowDist = (int)Calc_DamageCircle_Distance (nonTarr2);

		// With bDetectRange, the limit is Info.DetectRange. Otherwise it is nRangeMax, the maximum
		// attack range.
		if (bDetectRange) {
			if (Info.DetectRange >= nowDist) {
				Target = nonTarr2;
				bHaveNotTargetMonster = false;
			}
		} else {
			if (nRangeMax >= nowDist) {
				Target = nonTarr2;
				bHaveNotTargetMonster = false;
			}
		}

		// The minimum distance still holding its start value means no candidate passed the
		// filters, so only the unfiltered seed was tested. A dead seed is dropped here.
		if (minDistance == 99999.0f) {
			Char chMinDistance = nonTarr2;
			if (chMinDistance.StateString == STATE_TYPE.Dead)
				Target = null;
			if (Target == null)
				bHaveNotTargetMonster = true;
		}

		if (Target == tr) 
			Target = null;

		// Switching to a different target cancels any move toward a skill target.
		if (orgTarget != null && orgTarget != Target) 
			IsMovelToSkillTarget = false;

		// In WAIT mode a target can be assigned, but the character neither moves nor turns, and
		// the method reports false.
		if (AI_Mode == eAI_TYPE.WAIT) {
			return false;
		}

		if (Target != null) {
			Check_AttackRange_Move( Target, nRangeMin, nRangeMax );

			Set_Target_Direction( Target );

			// Blocks further searches until searchDelayTime passes. Invoke finds its callback by
			// name, so renaming InvokeEnableRenewTarget breaks re-enabling.
			EnableRenewTarget = false;
            Invoke( "InvokeEnableRenewTarget", searchDelayTime );

			return true;
		}
		return false;
	}

	/// <summary>
	/// Drops the current target and starts the move. Clearing bMoveRoundStartPos makes CharMove run
	/// its first-arrival handling again.
	/// </summary>
	public void MoveToNextRound(ref Vector3 vecNextPos, float fAttackDelayTime) {
		Target = null;
		fTempAttackDelayTime = fAttackDelayTime;
		MoveToPosition (ref vecNextPos);
		bMoveRoundStartPos = false;

		BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.FootSmoke_Effect);
	}

	/// <summary>
	/// Advances one step toward MoveNextPos, clamps to the stage bounds, and on arrival switches to
	/// Idle, or to Attack when heading to a skill target.
	/// </summary>
	protected void CharMove() {
		if (Check_Not_CharMove()) {
			// When movement is blocked, a pending round move counts as arrived, so the summoner
			// still triggers the guardian card wait.
			if (!bMoveRoundStartPos) {
				bMoveRoundStartPos = true;
				if (cachingGO == MonoSingleton<CharManager>.instance.Get_Summoner_Object()) {
					MonoSingleton<UI_InGameUI_Manager>.instance.Wait_GuardianSelectCard();
				}
			}
			return;
		}		

		Transform tr = cachingTR;
		Vector3 mpos = tr.position;
		// The previous position is recorded only when not colliding, so it keeps the last position
		// before contact.
		if (!bCollision) {
			MovePrevPos = mpos;
		}		

		if(IsMovelToSkillTarget &&
		   Target != null &&
		   Target.StateString == STATE_TYPE.Dead) {
			Target = null;
			IsMovelToSkillTarget = false;
			ChangeCharState(STATE_TYPE.Idle, STATE_TYPE_SUB.None);
			return;
        }

		// If the x component is nearly zero and a target exists, the character faces the target
		// instead, so facing is always defined.
		Vector3 dir = Vector3.Normalize(MoveNextPos - mpos);
		// 벡터의 방향은 항상 결과쪽 -> 시작쪽 이므로 목적지 - 현재 해줘야 합니다
		if(SR_Global.bIsEqualFloat(dir.x, 0.0f) && Target != null) {
			dir = Calc_DirectionX(Target.cachingTR.position, mpos);
		}

		Set_Direction(dir);

		// Speed is capped at iLimitMoveSpeed. For example, speed 120 with deltaTime 0.02 moves 2.4
		// units in this call.
		int nSpeed = GetMoveSpeed();
		if (nSpeed > iLimitMoveSpeed)
			nSpeed = iLimitMoveSpeed;

		// 목표 위치와 현재 위치와의 거리 계산
		float distance = Vector3.Distance(MoveNextPos, mpos);
		distance = Mathf.Abs(distance);

		// Steps only when 1 unit or more away and the walk animation is playing. Otherwise it
		// returns before clamping or writing the position.
		if (distance >= 1.0f) {
			float fMove = nSpeed * Time.deltaTime;
			if (_spriteChar.Ani_IsPlaying(SpriteAniName.E_TYPE.Walk)) {
				mpos = Vector3.MoveTowards(mpos, MoveNextPos, fMove);
			} else {
				return;
			}
		}

		// Clamps y to the range -82 to 65 and x to the round bounds. Each clamp also rewrites the
		// destination so it stays reachable, with the destination's z set to its y.
		float maxY = 65;
		float minY = -82;
		if(mpos.y >= maxY) {
			mpos.z = mpos.y = maxY;
			Set_MoveNextPos(MoveNextPos.x, MoveNextPos.y, MoveNextPos.y);
		}
		if(mpos.y <= minY) {
			mpos.z = mpos.y = minY;
			Set_MoveNextPos(MoveNextPos.x, MoveNextPos.y, MoveNextPos.y);
		}
		if(mpos.x < MapStageInfoMgr.RoundMinX) {
			mpos.x = MapStageInfoMgr.RoundMinX;
			Set_MoveNextPos(MapStageInfoMgr.RoundMinX, MoveNextPos.y, MoveNextPos.y);
		}
		if(mpos.x > MapStageInfoMgr.RoundMaxX) {
			mpos.x = MapStageInfoMgr.RoundMaxX;
			Set_MoveNextPos(MapStageInfoMgr.RoundMaxX, MoveNextPos.y, MoveNextPos.y);
		}

		distance = Vector3.Distance(MoveNextPos, mpos);
		distance = Mathf.Abs(distance);
		// Within 1 unit, the character snaps exactly to the destination and runs the arrival
		// handling.
		if (distance >= 1.0f) {
			tr.position = mpos;
		}
		else {		
			tr.position = MoveNextPos;
			// On the first arrival after a round move, the foot smoke stops, the state becomes
			// Idle, and the summoner starts the guardian card wait.
			if (!bMoveRoundStartPos) {
				bMoveRoundStartPos = true;

                BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT.FootSmoke_Effect);

				ChangeCharState(STATE_TYPE.Idle, STATE_TYPE_SUB.None);

				if (cachingGO == MonoSingleton<CharManager>.instance.Get_Summoner_Object()) {
					MonoSingleton<UI_InGameUI_Manager>.instance.Wait_GuardianSelectCard();
				}
			}

			if(bCollisionMoveFlag) {
				bCollisionMoveFlag = false;
			}

			if(!IsMovelToSkillTarget) {
				ChangeCharState(STATE_TYPE.Idle, STATE_TYPE_SUB.None);
			}
			
			Set_SkillUseMotion_Flag(false);
			UpdateAnimation();
			
			// Set to Attack only after the skill-motion flag is cleared and the animation is
			// updated, so the attack starts from a settled state.
			if(IsMovelToSkillTarget) {
				IsMovelToSkillTarget = false;
				ChangeCharState(STATE_TYPE.Attack, STATE_TYPE_SUB.None);
			}
		}		
	}


	/// <summary>
	/// Sets the destination before entering Move, so CharMove never steps toward a stale position.
	/// </summary>
	public void MoveToPosition(ref Vector3 pos) {
		Set_MoveNextPos(ref pos);
		ChangeCharState(STATE_TYPE.Move, STATE_TYPE_SUB.None);
	}

	/// <summary>
	/// Started by name, which is what lets it be stopped by name.
	/// </summary>
	public void StartMainLoop() {
		StartCoroutine("MainLoop");
	}

	public void ReleaseSkillState() {
		Set_SkillUseMotion_Flag(false);
		bAttackEnable = true;
	}

    public void ReleaseSkillActionPlay()
    {
        if (mSkillActionPlay != null)
        {
			mSkillActionPlay.ExceptionSkillActionPlayEnd();
			mSkillActionPlay = null;
		}
    }

	/// <summary>
	/// Stops the coroutine named after the current state's name. This only works for coroutines
	/// started by that string name.
	/// </summary>
	public void StopCurrentCoroutine() {
		StopCoroutine(StateString.ToString());
	}

	/// <summary>
	/// Offsets the current position by direction times distance, then keeps the result inside the
	/// round area, allowing for the sprite's width.
	/// </summary>
	protected Vector3 GetStageScreenArea(Vector3 direct, float moveValue) {
		Vector3 screenArea = cachingTR.position + (direct * moveValue);

		// 넓이 체크
		MapStageInfoMgr.AdjustRoundPosXY(ref screenArea, _spriteChar.GetWidth());
		screenArea.z = screenArea.y;

		return screenArea;
	}

	/// <summary>
	/// Called at the end of a bezier move. It drops the bezier and returns the sprite to local y 0.
	/// </summary>
	private void deleEndBezierProcess() {
		myBezier = null;
		_spriteChar.SetTransformLocalPosY(0);
	}

	private void BuffEndCallBack() {
		ChangeCharState(STATE_TYPE.Idle, STATE_TYPE_SUB.None);
	}

	#region SetHealorMP! : Hp 혹은 Mp 채우기

	// value = 회복량
	public void SetHealText(int value) {
		BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Healing);
		_spriteChar.HUD_SetHealText(value);
	}

	public void SetVariationMpText(int value) {
		_spriteChar.HUD_SetVariationMP(value);
	}

	public void SetMissText(string text) {
		// 해당 text를 다국어 체크해야함
		text = MonoSingleton<Info_Manager>.instance.String.GetString(text);
		_spriteChar.HUD_SetMissText(text, IsPlayerTag());
	}

	public void SetVariationState(string text, bool bBuff) {
		if (IsMonsterTag()) bBuff = !bBuff;
		// 해당 text를 다국어 체크해야함
		text = MonoSingleton<Info_Manager>.instance.String.GetString(text);
		_spriteChar.HUD_Set_AbilitySkillText(text);
	}
	#endregion

	/// <summary>
	/// Inactive characters ignore damage. Otherwise this forwards to the full overload with false,
	/// false and null for the extra arguments.
	/// </summary>
	public void SetDamage(int iAttackSkillIndex, Info_Skill.eDAMAGE_STYLE dmgType, int value, bool bactioned, Char attackChar, CharColors.DAMAGE_COLOR dmgColor) {
		if (!cachingGO.activeSelf)
			return;

		SetDamage(iAttackSkillIndex, dmgType, value, bactioned, attackChar, dmgColor, false, false, null);
	}


}
