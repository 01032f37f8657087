/*
 * Sets up a battle character and changes its role, and runs its knockback movement. OnCreateChar
 * loads stats through SetInfo and CalculateStatus, builds the sprite, loads skills and buffs, and
 * sets facing and guild attribute bonuses before it starts the main loop. The role setters then
 * adjust object type, AI mode, state and flags such as bMoveRoundStartPos and
 * fTempAttackDelayTime, which the movement helpers read. KnockBack is a coroutine that moves the
 * character along a Bezier arc and damages the teammates it passes. LoadSkill fills the
 * seven-entry SkillBaseData array that the release helpers at the end walk through.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
	/// <summary>
	/// Moves this character away from Attacker along a curve. Each frame it advances the curve,
	/// hits teammates once each and keeps looping while buff flag 12 is set and the sub-state stays
	/// KnockBack. It then returns to Idle and calls deleEndBezierProcess. If the curve is cleared
	/// first, it goes to Idle without that callback.
	/// </summary>
	protected IEnumerator KnockBack()
	{
		if (Attacker == null)
		{
			Debug.Log("error...not target");
			yield break;
		}
		Info_Skill.cSkill_Buff_KnockBack knockBackData;
		// When there is no knockback data for iKnockBackIndex, the coroutine ends with no movement
		// or state change.
		if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillBuffKnockBack(iKnockBackIndex, out knockBackData))
		{
			Transform trThis = cachingTR;
			Vector3 posThis = trThis.position;
			Vector3 posAttacker = Attacker.cachingTR.position;
			Vector3 dir = Vector3.zero;
			Vector3 goalPos = Vector3.zero;
			// Flag 1 puts the goal a fixed 50 units from the attacker on the attacker-to-this
			// line. For example, attacker (0,0,0) and this (3,4,0) give (0.6,0.8,0)*50, so the
			// goal is (30,40,0). Flag 0 passes the unit direction and range to GetStageScreenArea.
			// Any other flag leaves the goal at the origin.
			switch (knockBackData.iKnockBackFlag)
			{
			case 1:
				dir = Vector3.Normalize(posThis - posAttacker) * 50f;
				goalPos = posAttacker + dir;
				break;
			case 0:
				dir = Vector3.Normalize(posThis - posAttacker);
				goalPos = GetStageScreenArea(dir, knockBackData.fKnockBackRange);
				break;
			}
			if (knockBackData.KnockBackStyle == Info_Skill.eKnockBackStyle.DIR_FLIP)
			{
				dir.y = 0f;
			}
			// The arc starts at the current position and uses control points raised fPointB_Height
			// above the start and fPointC_Height above the goal. It ends on the goal and runs at
			// fSpeed.
			myBezier = new Bezier_Base();
			Vector3 pointA = posThis;
			Vector3 pointB = new Vector3(posThis.x, (posThis.y + knockBackData.fPointB_Height), posThis.z);
			Vector3 pointC = new Vector3(goalPos.x, (goalPos.y + knockBackData.fPointC_Height), goalPos.z);
			Vector3 pointD = goalPos;
			myBezier.InitBezier(deleEndBezierProcess, pointA, pointB, pointC, pointD, knockBackData.fSpeed, 0f);
			// Teammates other than this character. A teammate is removed once it has been hit, so
			// each one takes knockback damage at most once per knockback.
			List<Char> myTeamList = new List<Char>();
			myTeamList = MonoSingleton<CharManager>.instance.GetLiveCharList(tag);
			myTeamList.Remove(this);
			while (true)
			{
				yield return new WaitForEndOfFrame();
				// The curve can be cleared elsewhere, for example by the end callback. In that
				// case the character just returns to Idle.
				if (myBezier == null)
				{
					ChangeCharState(STATE_TYPE.Idle);
					yield break;
				}
				// UpdatePlay writes the new curve point into posThis. The transform stays at the
				// goal's height, and the arc's height goes to the sprite's local Y instead. A
				// curve point at y=3 with a goal at y=1 leaves the transform at y=1 and the sprite
				// offset at 2.
				myBezier.UpdatePlay(ref posThis);
				Vector3 posChar = posThis;
				posChar.y = goalPos.y;
				trThis.position = posChar;
				float posSpriteY = posThis.y - goalPos.y;
				_spriteChar.SetTransformLocalPosY(posSpriteY);
				// Damage is passed as a negative int, truncated toward zero. For example, 25.5
				// becomes -25.
				if (knockBackData.fKnockBackDamage > 0f)
				{
					// The loop runs backward so that RemoveAt does not shift entries that are
					// still to be checked.
					int i = myTeamList.Count - 1;
					while (i >= 0)
					{
						Char otherChar = myTeamList[i];
						Vector3 posOtherChar = otherChar.cachingTR.position;
						if (DamageHitTest(ref posOtherChar, otherChar._spriteChar.GetWidth()))
						{
							otherChar.SetDamage(-1, Info_Skill.eDAMAGE_STYLE.PHYSIC, (int)(0f - knockBackData.fKnockBackDamage), true, null, CharColors.DAMAGE_COLOR.NONE);
							myTeamList.RemoveAt(i);
						}
						i--;
					}
				}
				if (!bBuffType[12] || StateSubType != STATE_TYPE_SUB.KnockBack)
				{
					break;
				}
			}
			ChangeCharState(STATE_TYPE.Idle);
			deleEndBezierProcess();
		}
	}

	/// <summary>
	/// Places the guardian at fromPos and clears bMoveRoundStartPos, then sends it walking to
	/// toPos.
	/// </summary>
	public void SummonAsGuardianWithMoveState(ref Vector3 fromPos, ref Vector3 toPos)
	{
		cachingTR.localPosition = fromPos;
		bMoveRoundStartPos = false;
		MoveToPosition(ref toPos);
	}

	/// <summary>
	/// Parks the guardian at vecPos and makes that its next move target, then deactivates it
	/// outside the main loop until it is spawned.
	/// </summary>
	public void SummonAsGuardianWithWaitSpawnState(ref Vector3 vecPos)
	{
		cachingTR.localPosition = vecPos;
		Set_MoveNextPos(ref vecPos);
		bMainLoopIn = false;
		SetActive(false);
	}

	/// <summary>
	/// The CharManager picks the start position from the monster tag and slot, and it may change
	/// fAttackDelayTime through ref. That position is shifted by the X offset and becomes both the
	/// location and the next move target. The delay is kept only outside auto-summon mode.
	/// </summary>
	public void SetMonsterRoundStartPos(CharManager charMgr, float fMonster_RoundStartPosX, bool bAutoSummonMode, float fAttackDelayTime)
	{
		Vector3 vecPos = charMgr.Set_RoundStartPos(MonsterTag, Info.Position, ref fAttackDelayTime);
		vecPos.x += fMonster_RoundStartPosX;
		cachingTR.localPosition = vecPos;
		Set_MoveNextPos(ref vecPos);
		if (!bAutoSummonMode)
		{
			fTempAttackDelayTime = fAttackDelayTime;
		}
		bMainLoopIn = false;
		// Stopping by string name only ends a MainLoop coroutine that was started by the same
		// name.
		StopCoroutine("MainLoop");
		bMoveRoundStartPos = false;
	}

	/// <summary>
	/// Only an idle character that has not yet reached its round start position starts moving.
	/// </summary>
	public void CheckRoundStartPosMoveState()
	{
		if (StateString == STATE_TYPE.Idle && !bMoveRoundStartPos)
		{
			ChangeCharState(STATE_TYPE.Move);
		}
	}

	/// <summary>
	/// True for the Fear, KnockBack and Stop sub-states.
	/// </summary>
	public bool ExceptionCharState()
	{
		if (StateSubType == STATE_TYPE_SUB.Fear)
		{
			return true;
		}
		if (StateSubType == STATE_TYPE_SUB.KnockBack)
		{
			return true;
		}
		if (StateSubType == STATE_TYPE_SUB.Stop)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The order matters. SetInfo fills Info before the sprite is built. InitSpriteChar creates
	/// Skill_Object on first use, and LoadSkill parents skills under it. The HUD needs _spriteChar.
	/// The main loop starts only after everything else is set.
	/// </summary>
	public void OnCreateChar(long card_UID, int card_PID, Info_Char.E_LOAD_TYPE loadType, int partyIndex, bool bAlterEgo = false, int charLevel = -1)
	{
		PartyIndex = partyIndex;
		SetInfo(card_UID, card_PID, loadType, charLevel);
		InitSpriteChar(card_PID);
		InitLoadSkill_Buff();
		Init_Use_Skill_List();
		_spriteChar.CreateHudAndShadow(this, bAlterEgo || isRaidBoss);
		InitCharDirection();
		Target = null;
		bSkillEnable = new bool[5];
		bGoldDrop = false;
		InitGuildBuff();
		if (isRaidBoss)
		{
			MonoSingleton<UI_InGameUI_Manager>.instance.RaidBoss_SetBossInfo(Info.masterRef);
		}
		StartMainLoop();
	}

	/// <summary>
	/// Refreshes only the card info and stats. The sprite, skills and HUD are left as they are.
	/// </summary>
	public void OnReuseCharOnlySummon(long card_UID, int card_PID, Info_Char.E_LOAD_TYPE loadType)
	{
		SetInfo(card_UID, card_PID, loadType);
	}

	/// <summary>
	/// A raid boss takes the user's level. Any other monster uses iLevel but at least 1, so 0 or -3
	/// becomes 1.
	/// </summary>
	public void OnSpawnMonster(int iLevel)
	{
		CharEnemyType = CharManager.CHAR_ENEMY_TYPE.MONSTER;
		if (isRaidBoss)
		{
			Info.MonsterLevel = MonoSingleton<Info_Manager>.instance.User.GetLevel();
		}
		else
		{
			Info.MonsterLevel = ((iLevel > 0) ? iLevel : 1);
		}
	}

	public void OnSetDisabled(Transform trParentNew)
	{
		// This ends every coroutine on the character, including KnockBack and the main loop,
		// before it is moved under the new parent.
		StopAllCoroutines();
		cachingTR.parent = trParentNew;
		Clear_Skill_Effect_Object();
		_spriteChar.HUD_DestroyObjects();
	}

	/// <summary>
	/// Reactivates the character and restarts the main loop before ReCure, so the battle cry state
	/// runs on a live object.
	/// </summary>
	public void ReCureReady()
	{
		SetActive(true);
		StartMainLoop();
		ReCure();
		HUD_SetShow(true);
	}

	public void ReCure()
	{
		// Clearing this flag makes IsEnableCineBattleCry return false, so a revived character
		// plays the plain battle cry.
		bCineBattleCry = false;
		SetHP(MaxHP);
		target = null;
		_spriteChar.Ani_StopAndResetFrame();
		ChangeCharState(STATE_TYPE.BattleCry);
		_spriteChar.Ani_PlayBattleCryStart();
		BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Spawn);
		ReleaseWeaponList();
	}

	/// <summary>
	/// Resets the death, animation and spawn flags, then recalculates stats and loads max HP,
	/// attack delay, move speed and the base skill's range. A raid boss always uses the user's
	/// level instead of iCardLevel.
	/// </summary>
	public void SetInfo(long card_UID, int card_PID, Info_Char.E_LOAD_TYPE loadType, int iCardLevel = -1)
	{
		if (isRaidBoss)
		{
			iCardLevel = MonoSingleton<Info_Manager>.instance.User.GetLevel();
		}
		bDead = false;
		IsDeadAnimating = false;
		bPauseAnimation = false;
		bSkill_PlayMotion_Flag = false;
		bBattleCryEventDelayFlag = false;
		isSummonerSpawning = false;
		summonerSpawnDone = false;
		CalculateStatus(card_UID, card_PID, loadType, iCardLevel);
		MaxHP = System.Convert.ToInt32(Info.nStatus[3]);
		SetHP(MaxHP);
		fAtkDelay = Info.nStatus[22];
		// Status index 23 is doubled and then rounded. A value of 2.6 gives 5.2, which becomes 5.
		iLimitMoveSpeed = System.Convert.ToInt32(Info.nStatus[23] * 2f);
		int iskillPID = Info.BaseSkillPID;
		Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iskillPID);
		nRangeMin = skillData.nRangeMin;
		nRangeMax = skillData.nRangeMax;
		iCharLevel = Info.playerInfo.iLevel;
	}

	/// <summary>
	/// Fetches in-game card info for the UID, PID and level and initializes Info with it. When no
	/// info is found, it logs an error and falls back to an empty info so initialization still
	/// runs. The level is forced only when it is positive, so the default -1 keeps the card's own
	/// level.
	/// </summary>
	protected void CalculateStatus(long card_UID, int card_PID, Info_Char.E_LOAD_TYPE loadType, int iCardLevel = -1)
	{
		PlayerCharInfo inGameCharInfo = MonoSingleton<Info_Manager>.instance.Card.GetInGameCharInfo(card_UID, card_PID, iCardLevel);
		if (inGameCharInfo == null)
		{
			Debug.LogErrorFormat("Char PID Error : {0}, UID : {1}", card_PID, card_UID);
			inGameCharInfo = PlayerCharInfo.CreateEmptyInfo();
		}
		if (iCardLevel > 0)
		{
			inGameCharInfo.SetLevel(iCardLevel);
		}
		Info.Init(card_UID, inGameCharInfo);
		LoadType = loadType;
		iBattlePower = inGameCharInfo.Calc_BattlePower_Card();
	}

	private void Set_Status_Value(int iStatusIndex, float fValue)
	{
		Info.nStatus[iStatusIndex] = fValue;
	}

	/// <summary>
	/// The first call builds the sprite and collider, the 24-entry buff status arrays, the buff
	/// table and the child Skill_Object. Later calls on a reused character only replay idle, so
	/// those arrays and objects carry over.
	/// </summary>
	protected void InitSpriteChar(int iPID)
	{
		if (_spriteChar == null)
		{
			_spriteChar = SpriteCharScene.Create(this, iPID);
			_rigidBody = _spriteChar.AddSphereCollider(base.gameObject, out _colSphere);
			// Records the tag as it was when the sprite was first built.
			strOriginalTag = tag;
			nBuffStatus = new float[24];
			fPassiveBuffValue = new float[24];
			Buff_Data = new RealTimeBuff[MAX_BUFF];
			Skill_Object = new GameObject("Skill_Object");
			Transform transform = Skill_Object.transform;
			transform.parent = cachingTR;
			transform.localPosition = Vector3.zero;
			Init_Debuff_Effect_Object();
			ChangeCharState(STATE_TYPE.Idle);
		}
		else
		{
			_spriteChar.Ani_PlayIdle();
		}
	}

	/// <summary>
	/// Uses separate try blocks, so a failure in LoadSkill still lets LoadBuff run. Both failures
	/// are logged and not rethrown.
	/// </summary>
	protected void InitLoadSkill_Buff()
	{
		try
		{
			LoadSkill();
		}
		catch
		{
			Debug.LogErrorFormat("LoadSkill() Error!! PID : [{0}]\n", Info.PID);
		}
		try
		{
			LoadBuff();
		}
		catch
		{
			Debug.LogErrorFormat("LoadBuff() Error!! PID : [{0}]\n", Info.PID);
		}
	}

	/// <summary>
	/// Player-tagged characters face right and all others face left.
	/// </summary>
	protected void InitCharDirection()
	{
		if (IsPlayerTag())
		{
			vDirection = Vector3.right;
		}
		else
		{
			vDirection = Vector3.left;
		}
		Set_Sprite_Direction();
	}

	private void InitGuildBuff()
	{
		Dictionary<Def.E_ATTRIBUTE, float> dictionary = null;
		// A character with a player original tag gets its own guild's bonuses. Any other character
		// gets the matched user's guild bonuses in match mode, and none otherwise.
		dictionary = ((!IsPlayerOriginalTag()) ? ((!MonoSingleton<Info_Manager>.instance.Map.Check_MatchMode()) ? null : MonoSingleton<Info_Manager>.instance.Guild.GetMatchUserGuildBuffList()) : MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildAttributeEnhanceBuffList());
		if (dictionary != null && dictionary.Count > 0)
		{
			// Fills the six attribute slots. An attribute missing from the dictionary gets 0,
			// because TryGetValue outputs the default.
			for (int i = 0; i < 6; i++)
			{
				float value = 0f;
				dictionary.TryGetValue((Def.E_ATTRIBUTE)i, out value);
				attrPlusPercent[i] = value;
			}
		}
		else
		{
			for (int j = 0; j < 6; j++)
			{
				attrPlusPercent[j] = 0f;
			}
		}
	}

	/// <summary>
	/// Turns this character into a servant under the character root when that root exists. Setting
	/// bMoveRoundStartPos true keeps CheckRoundStartPosMoveState from moving it. Stats are then
	/// reloaded at iLevel.
	/// </summary>
	public void SetSummonedChar(int iLevel)
	{
		summonedChar = true;
		CharObjectType = CharManager.CHAR_OBJECT_TYPE.SERVANT;
		cachingGO.name = Info.PrefebName + "_SummonObject";
		Transform charObjRoot = MonoSingleton<CharManager>.instance.GetCharObjRoot();
		if (charObjRoot != null)
		{
			cachingTR.parent = charObjRoot;
		}
		ChangeCharState(STATE_TYPE.Idle);
		AI_Mode = eAI_TYPE.ATTACK;
		bMoveRoundStartPos = true;
		SetInfo(Info.UID, Info.PID, LoadType, iLevel);
	}

	/// <summary>
	/// Returns only the X difference A minus B. For example, (5,2,1) and (3,7,0) give (2,0,0).
	/// </summary>
	public Vector3 Calc_DirectionX(Vector3 VecA, Vector3 VecB)
	{
		Vector3 result = Vector3.zero;
		result = VecA - VecB;
		result.y = 0f;
		result.z = 0f;
		return result;
	}

	public void SetAsSummener()
	{
		CharEnemyType = CharManager.CHAR_ENEMY_TYPE.PLAYER;
		SlotIndex = 0;
		CharObjectType = CharManager.CHAR_OBJECT_TYPE.SUMMONER;
		AI_Mode = eAI_TYPE.ATTACK;
		bDead = false;
		IsDeadAnimating = false;
	}

	public void SetAsCardPlayer(CharManager.CHAR_OBJECT_TYPE objType, float atkDelayCount)
	{
		CharObjectType = objType;
		fTempAttackDelayTime = atkDelayCount;
		bMoveRoundStartPos = true;
		AI_Mode = eAI_TYPE.ATTACK;
		ChangeCharState(STATE_TYPE.BattleCry, STATE_TYPE_SUB.Start);
	}

	public void SetAsBossMonster()
	{
		CharObjectType = CharManager.CHAR_OBJECT_TYPE.SUMMONER;
		AI_Mode = eAI_TYPE.ATTACK;
		// The boss sprite is scaled by the current stage monster's fBossScale.
		_spriteChar.SetSpriteInitScale(MonoSingleton<StageManager>.instance.Get_CurrentStageMonster().fBossScale);
		HUD_ShowBossMark();
		isBossMonster = true;
	}

	public void SetAsMonster(int iLevel, float atkDelayCount)
	{
		CharEnemyType = CharManager.CHAR_ENEMY_TYPE.MONSTER;
		CharObjectType = CharManager.CHAR_OBJECT_TYPE.CARD;
		fTempAttackDelayTime = atkDelayCount;
		ChangeCharState(STATE_TYPE.BattleCry, STATE_TYPE_SUB.Start);
		// Reloads stats at iLevel, then calls InitSpriteChar, which builds a sprite only if none
		// exists yet.
		SetInfo(Info.UID, Info.PID, LoadType, iLevel);
		InitSpriteChar(GetPID());
	}

	public void SetAsFriend()
	{
		CharEnemyType = CharManager.CHAR_ENEMY_TYPE.PLAYER;
		SlotIndex = 0;
	}

	public void SummonCharWithMoveToStartPos(ref Vector3 vMoveNextPos, float fAttackDelayTime, bool bAutoSummonMode)
	{
		Set_MoveNextPos(ref vMoveNextPos);
		bMoveRoundStartPos = false;
		fTempAttackDelayTime = fAttackDelayTime;
		// Switches to Move only when the world position differs from the target. A character
		// already in place keeps its state.
		if (base.transform.position != vMoveNextPos)
		{
			ChangeCharState(STATE_TYPE.Move);
		}
		HUD_SetShow(true);
	}

	/// <summary>
	/// Passes any fading-out sprite's data pack to the resurrection, then resets the combat flags.
	/// </summary>
	public void ResetData()
	{
		SpriteDataPack spriteDataPack = null;
		if (sprFadeOut != null)
		{
			spriteDataPack = sprFadeOut.HandOverSpriteDataPack();
		}
		_spriteChar.OnResurrection(this, Info.PID, spriteDataPack);
		InitData();
	}

	private void InitData()
	{
		iBuffDontControlStateID = 0;
		isSkillMotining = false;
		bDead = false;
		IsDeadAnimating = false;
		bAttackEnable = true;
		bDamageAction = false;
		IsTriggerUseable = false;
	}

	public GameObject goCharObj
	{
		get
		{
			return cachingGO;
		}
	}

	public Transform trCharObj
	{
		get
		{
			return cachingTR;
		}
	}

	/// <summary>
	/// The effect and HUD anchors are read from the sprite, so they need _spriteChar to exist.
	/// </summary>
	public Transform trEffectTopHudRoot
	{
		get
		{
			return _spriteChar.trEffectTopHudRoot;
		}
	}

	public Transform trEffectTopRoot
	{
		get
		{
			return _spriteChar.trEffectTopRoot;
		}
	}

	public Transform trEffectCenterRoot
	{
		get
		{
			return _spriteChar.trEffectCenterRoot;
		}
	}

	public Transform trEffectBottomRoot
	{
		get
		{
			return _spriteChar.trEffectBottomRoot;
		}
	}

	public Transform trEffectGroundRoot
	{
		get
		{
			return _spriteChar.trEffectGroundRoot;
		}
	}

	public Transform trHudTarget
	{
		get
		{
			return _spriteChar.trHudTarget;
		}
	}

	public Info_Char.E_LOAD_TYPE charLoadType
	{
		get
		{
			return LoadType;
		}
	}

	public float charRadius
	{
		get
		{
			return _spriteChar.spriteRadius;
		}
	}

	public float charScale
	{
		get
		{
			return _spriteChar.charScale;
		}
	}

	public int sortingOrder
	{
		get
		{
			return _spriteChar.GetSortOrder();
		}
	}

	public SpriteAniName.E_TYPE currentAniNameType
	{
		get
		{
			return _spriteChar.currentAniNameType;
		}
	}

	public int GetPID()
	{
		return Info.PID;
	}

	public Info_Char.Master_Char GetMasterCharInfo()
	{
		return Info.masterRef;
	}

	public bool IsSummonerPID()
	{
		return Info_Char.IsSummonerPID(GetPID());
	}

	public bool IsSummonerChar()
	{
		return CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER;
	}

	public bool IsCardChar()
	{
		return CharObjectType == CharManager.CHAR_OBJECT_TYPE.CARD;
	}

	public bool IsServantChar()
	{
		return CharObjectType == CharManager.CHAR_OBJECT_TYPE.SERVANT;
	}

	public Def.E_ATTRIBUTE GetAttribute()
	{
		return Info.AttrType;
	}

	public bool IsAttackSlow()
	{
		return attackSlowColor;
	}

	public bool IsMyTeam()
	{
		return IsPlayerTag();
	}

	/// <summary>
	/// Shifts the character on X and lets AdjustPosX keep the result inside the stage for the
	/// sprite's width.
	/// </summary>
	public void AddPositionOffsetX(float posOffsetX)
	{
		Transform transform = cachingTR;
		Vector3 position = transform.position;
		position.x = MapStageInfoMgr.AdjustPosX(position.x + posOffsetX, _spriteChar.GetWidth());
		transform.position = position;
	}

	public Vector3 GetCurrentSpriteCenter()
	{
		return _spriteChar.GetCurrentSpriteCenter();
	}

	/// <summary>
	/// Returns how far the character can actually move in the offset's direction after clamping.
	/// For example, x=10, offset +5 and a clamped X of 12 give 2. With x=10, offset -5 and an
	/// adjusted X of 5, the result is 5.
	/// </summary>
	public float Check_OffsetPosX(float posOffsetX, float fDist = 0f)
	{
		float offset = 0f;
		Vector3 position = cachingTR.position;
		float adjustedX = MapStageInfoMgr.AdjustPosX(position.x + posOffsetX, _spriteChar.GetWidth());
		offset = ((!(posOffsetX > 0f)) ? (position.x + fDist - adjustedX) : (adjustedX - (position.x + fDist)));
		return offset;
	}

	public bool IsDirectionLeft()
	{
		return vDirection.x < 0f;
	}

	/// <summary>
	/// X equal to zero counts as right, so left and right are exact opposites.
	/// </summary>
	public bool IsDirectionRight()
	{
		return vDirection.x >= 0f;
	}

	public void ToggleDirection()
	{
		vDirection.x = 0f - vDirection.x;
		Set_Sprite_Direction();
	}

	public SpriteDataPack HandOverSpriteDataPack()
	{
		return (!(_spriteChar == null)) ? _spriteChar.HandOverSpriteDataPack() : null;
	}

	public void CalcPosUI(Transform trHudSet)
	{
		_spriteChar.CalcPosUI(trHudSet, out _posOnUI);
	}

	/// <summary>
	/// Monster-loaded characters always use the plain battle cry. Others use the cinematic one only
	/// when IsEnableCineBattleCry allows it.
	/// </summary>
	public SpriteAniName.E_TYPE GetBattleCryAniName()
	{
		if (charLoadType == Info_Char.E_LOAD_TYPE.MONSTER)
		{
			return SpriteAniName.E_TYPE.BattleCry;
		}
		return (!IsEnableCineBattleCry()) ? SpriteAniName.E_TYPE.BattleCry : SpriteAniName.E_TYPE.BattleCryCine;
	}

	/// <summary>
	/// Needs a sprite, the cine flag, a CARD object type and sprite support, in that order.
	/// </summary>
	public bool IsEnableCineBattleCry()
	{
		if (_spriteChar == null)
		{
			return false;
		}
		if (!bCineBattleCry)
		{
			return false;
		}
		if (CharObjectType != CharManager.CHAR_OBJECT_TYPE.CARD)
		{
			return false;
		}
		return _spriteChar.IsEnableCineBattleCry();
	}

	public void OnCineBattleCryEfxStart(Transform trTempParent)
	{
		if (_spriteChar != null)
		{
			_spriteChar.OnCineBattleCryEfxStart(trTempParent);
		}
	}

	public void OnCineBattleCryEfxFinish(bool bReservedAniEventAttackBattleCry)
	{
		if (_spriteChar != null)
		{
			_spriteChar.OnCineBattleCryEfxFinish();
		}
		// Fires the battle cry skill when an attack event was held back while the cinematic
		// played.
		if (bReservedAniEventAttackBattleCry)
		{
			Do_BattleCrySkill();
		}
	}

	public void OnCineBattleCryEfxForceQuitByUI()
	{
		if (_spriteChar != null)
		{
			_spriteChar.OnCineBattleCryEfxForceQuitByUI();
		}
	}

	/// <summary>
	/// At zero HP the character goes to abnormal death. Otherwise it raises trigger event 6. It
	/// returns to Idle only when no other hit is pending and no attack or skill animation is
	/// playing.
	/// </summary>
	public void Notify_HitMotionDone(bool bCritical, bool bRecvOtherDamageHit)
	{
		bDamageAction = false;
		if (GetHP() <= 0)
		{
			SetDamageReactionAbnormalDead();
		}
		else
		{
			MonoSingleton<TriggerManager>.instance.SetEvent(this, null, 6, 1, 0);
			if (!bRecvOtherDamageHit && !_spriteChar.Ani_IsPlayingSortOfAttackOrSkill())
			{
				ChangeCharState(STATE_TYPE.Idle);
				Ani_PlayIdle();
			}
		}
	}

	public void Notify_DeadMotionDone()
	{
		bDead = true;
		if (IsPlayerTag())
		{
			// Adds to the count on each call, and only for player-tagged characters.
			MonoSingleton<CharManager>.instance.DeadPlayerCount++;
		}
	}

	/// <summary>
	/// Clears only the first base-effect slot that holds this exact instance.
	/// </summary>
	public void Notify_EffectPlayOnceDone(CharEffectInstPlayOnce effPlayOnceDone)
	{
		int count = (_baseEffects != null) ? _baseEffects.Length : 0;
		for (int i = 0; i < count; i++)
		{
			if (_baseEffects[i] == effPlayOnceDone)
			{
				_baseEffects[i] = null;
				break;
			}
		}
	}

	/// <summary>
	/// Fills SkillBaseData with seven entries. Entry 0 holds the base skill and entries from 1 hold
	/// the unit skill slots. Entry 5 holds the battle cry and entry 6 holds the disabled ability
	/// skill. Skills are reused from the spawn pool by PID and tag when possible.
	/// </summary>
	public void LoadSkill()
	{
		int skillCount = 7;
		SkillBaseData = new Skill_Base[skillCount];
		iSkillBaseObject_Count = skillCount;
		int baseSkillPID = Info.BaseSkillPID;
		int mainSlot = 0;
		if (baseSkillPID > 0)
		{
			Info_Skill.Master_Skill baseSkillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(baseSkillPID);
			Skill_Base baseSkill = MonoSingleton<SpawnObjectManager>.instance.Find_Skill(Info.PID, baseSkillPID, tag);
			if (baseSkill == null)
			{
				baseSkill = MonoSingleton<SkillManager>.instance.Add_Skill(this, 1, 0, baseSkillData, Skill_Object);
			}
			SkillBaseData[mainSlot] = baseSkill;
			SkillBaseData[mainSlot].bMainSkill = true;
		}
		else
		{
			SkillBaseData[mainSlot] = null;
		}
		PlayerCharInfo firstDeckCharInfo = null;
		int slotCount = Info.UnitSkillSlot.Length;
		int skillOpenCount = 0;
		byte[] skillLevels = new byte[4];
		int openSkillCount = 1;
		int charPID = Info.PID;
		byte enhance = 0;
		// A UID of zero or less is not a user card. Match modes take enhance from the first-deck
		// slot with the same PID. Summoners War uses the matched user's character. Other modes use
		// the stage monster's open count, levels and enhance.
		if (Info.UID <= 0)
		{
			switch (MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode())
			{
			case Info_Map.EGAME_MODE_TYPE.ARENA:
			case Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
			case Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH:
				for (int j = 0; j < MonoSingleton<Info_Manager>.instance.Card.lst_MatchDeckSlot.Count; j++)
				{
					if (MonoSingleton<Info_Manager>.instance.Card.lst_MatchDeckSlot[j].byDeckType != 0)
					{
						continue;
					}
					if (Info.PID == MonoSingleton<Info_Manager>.instance.Card.lst_MatchDeckSlot[j].card.iCard_PID)
					{
						firstDeckCharInfo = MonoSingleton<Info_Manager>.instance.Card.lst_MatchDeckSlot[j].card;
						enhance = firstDeckCharInfo.byEnhance;
						break;
					}
				}
				break;
			case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
			{
				Info_Deck.SMatchCharInfo matchUserCharInfo = MonoSingleton<Info_Manager>.instance.SummonersWar.GetMatchUserCharInfo(Info.PID);
				enhance = matchUserCharInfo.byEnhance;
				break;
			}
			default:
			{
				Info_Map.Master_StageMonster master_StageMonster = MonoSingleton<StageManager>.instance.Get_CurrentStageMonster();
				skillOpenCount = master_StageMonster.iSkillOpenCount;
				skillLevels = master_StageMonster.bySkillLevels;
				enhance = master_StageMonster.byEnhance;
				break;
			}
			}
		}
		// A stage open count below 1 is derived from enhance and slot count. Otherwise it is
		// capped at the slot count, so 3 with 2 slots gives 2.
		openSkillCount = ((skillOpenCount < 1) ? Def.ValCheck.GetOpenSkillCount(enhance, slotCount) : Mathf.Min(skillOpenCount, slotCount));
		PlayerCharInfo cardInfo = MonoSingleton<Info_Manager>.instance.Card.FindCard(Info.UID);
		for (int k = 0; k < slotCount; k++)
		{
			int slotIndex = 1 + k;
			int skillPID = 0;
			if (cardInfo.iCard_PID > 0)
			{
				// For a found card, a slot keeps its unit skill only if the card's slot has a
				// skill. Otherwise the slot stays empty.
				skillPID = ((cardInfo.SkillSlot[k].iSkillPID <= 0) ? (-1) : Info.UnitSkillSlot[k]);
			}
			else
			{
				if (charPID <= 0)
				{
					continue;
				}
				// Without a card, only the first openSkillCount slots take skills from the
				// character table. The rest stay empty.
				if (k < openSkillCount)
				{
					Info.UnitSkillSlot[k] = MonoSingleton<Info_Manager>.instance.Char.GetCharSkillPID(charPID, k);
					skillPID = Info.UnitSkillSlot[k];
				}
				else
				{
					skillPID = -1;
				}
			}
			if (skillPID <= 0)
			{
				SkillBaseData[slotIndex] = null;
				continue;
			}
			int skillLevel = 1;
			Info_Skill.Master_Skill slotSkillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillPID);
			Skill_Base slotSkill = MonoSingleton<SpawnObjectManager>.instance.Find_Skill(Info.PID, skillPID, tag);
			if (slotSkill == null)
			{
				slotSkill = MonoSingleton<SkillManager>.instance.Add_Skill(this, skillLevel, k, slotSkillData, Skill_Object);
			}
			else
			{
				slotSkill.InitSkill_CastChar(cachingGO, this);
			}
			// Owned cards use the player's skill level. Match modes search the deck card's slots
			// by PID and default to 1. Stage monsters use the level at index k, where 0 or an
			// index out of range means 1.
			if (Info.UID > 0)
			{
				skillLevel = Info.playerInfo.GetSkillLevel(skillPID);
			}
			else
			{
				switch (MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode())
				{
				case Info_Map.EGAME_MODE_TYPE.ARENA:
				case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
				case Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
				case Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH:
					if (firstDeckCharInfo != null && firstDeckCharInfo.SkillSlot != null)
					{
						for (int l = 0; l < firstDeckCharInfo.SkillSlot.Length; l++)
						{
							if (skillPID == firstDeckCharInfo.SkillSlot[l].iSkillPID)
							{
								skillLevel = firstDeckCharInfo.SkillSlot[l].iSkillLevel;
								break;
							}
						}
					}
					break;
				default:
					skillLevel = ((k >= skillLevels.Length || skillLevels[k] == 0) ? 1 : skillLevels[k]);
					break;
				}
			}
			if (slotSkill == null)
			{
				slotSkill = MonoSingleton<SkillManager>.instance.Add_Skill(this, skillLevel, k, slotSkillData, Skill_Object);
			}
			else
			{
				slotSkill.Set_SkillLevel(skillLevel);
				slotSkill.transform.parent = Skill_Object.transform;
			}
			// Cooldown starts right away, so slot skills are not ready at spawn.
			slotSkill.StartCoolTime();
			MonoSingleton<ObjectSkillManager>.instance.CheckObjectSkill_Init(this, slotSkillData);
			SkillBaseData[slotIndex] = slotSkill;
			SkillBaseData[slotIndex].bMainSkill = true;
		}
		// Entry 5 is cleared and then set only if the battle cry slot value is 0 or more. That
		// value is used directly as the skill PID.
		SkillBaseData[5] = null;
		if (Info.Skill_BattleCrySlot >= 0)
		{
			int battleCrySlot = 5;
			int iSkillPID = Info.Skill_BattleCrySlot;
			Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iSkillPID);
			SkillBaseData[battleCrySlot] = MonoSingleton<SkillManager>.instance.Add_Skill(this, 1, 0, skillData, Skill_Object);
			SkillBaseData[battleCrySlot].bMainSkill = true;
			MonoSingleton<ObjectSkillManager>.instance.CheckObjectSkill_Init(this, skillData);
		}
		int abilitySlot = 6;
		int abilitySkillPID = Info.AbilitySkillPID;
		if (abilitySkillPID >= 0)
		{
			Info_Skill.Master_Skill abilitySkillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(abilitySkillPID);
			Skill_Base abilitySkill = MonoSingleton<SkillManager>.instance.Add_Skill(this, 1, 0, abilitySkillData, Skill_Object);
			abilitySkill.StartCoolTime();
			MonoSingleton<ObjectSkillManager>.instance.CheckObjectSkill_Init(this, abilitySkillData);
			SkillBaseData[abilitySlot] = abilitySkill;
			// The ability skill is loaded and its cooldown starts, but the component is disabled.
			SkillBaseData[abilitySlot].enabled = false;
		}
		else
		{
			SkillBaseData[abilitySlot] = null;
		}
		AddInitSkillCustom_Check();
		// Pending custom skills are discarded after the table-based check runs.
		listAddSkillCustom.Clear();
	}

	public void AddInitSkillCustom_Check()
	{
		// Removes existing custom skills before rebuilding them from the skill table.
		DestroySkillCustom();
		SkillTable_InitSkillCustomCheck();
	}

	public void AddUseSkillWeaponList(Weapon weapon)
	{
		// Keeps the list free of duplicates.
		if (!listUseSkillWeapon.Contains(weapon))
		{
			listUseSkillWeapon.Add(weapon);
		}
	}

	public void DelUseSkillWeaponList(Weapon weapon)
	{
		if (listUseSkillWeapon.Contains(weapon))
		{
			listUseSkillWeapon.Remove(weapon);
		}
	}

	/// <summary>
	/// Deactivates and removes only the weapons whose skill applies straight charge. The loop runs
	/// backward so removals are safe, and null entries stay in the list.
	/// </summary>
	public void UseChargeSkill_Processing()
	{
		CheckReleaseObjectSkill();
		for (int i = listUseSkillWeapon.Count - 1; i >= 0; i--)
		{
			if (!(listUseSkillWeapon[i] == null) && listUseSkillWeapon[i].skillBase.Base_Info.bStraightSkillChargeApply)
			{
				if (listUseSkillWeapon[i].ToString() != "null")
				{
					listUseSkillWeapon[i].SetInActiveWeapon(false);
				}
				listUseSkillWeapon.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Deactivates and removes every non-null weapon. Null entries stay in the list.
	/// </summary>
	public void DelUseSkillWeaponListALL()
	{
		CheckReleaseObjectSkill();
		for (int i = listUseSkillWeapon.Count - 1; i >= 0; i--)
		{
			if (!(listUseSkillWeapon[i] == null))
			{
				if (listUseSkillWeapon[i].ToString() != "null")
				{
					listUseSkillWeapon[i].InActiveWeapon();
				}
				listUseSkillWeapon.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Releases every loaded skill first and then clears the active skill weapons.
	/// </summary>
	public void SkillReleaseProcess()
	{
		DontPermissionProcessSkills();
		DelUseSkillWeaponListALL();
	}

	public void DontPermissionProcessSkills()
	{
		// Calls the release on each non-null entry. Empty slots are skipped.
		for (int i = 0; i < SkillBaseData.Length; i++)
		{
			if (!(SkillBaseData[i] == null))
			{
				Skill_Base skill_Base = SkillBaseData[i];
				skill_Base.SkillReleaseProcess();
			}
		}
	}
}
