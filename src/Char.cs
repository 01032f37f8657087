/*
 * Drives one battle character, whether a card, summoner, monster or raid boss, as a Unity
 * component that holds its combat state, buffs, skill slots and a wrapper over its sprite
 * animation. Each frame Update settles a pending death, counts down the card-use delay, moves the
 * character, sorts it by depth and chooses an animation from its state and buff flags. When an
 * attack animation starts, the base skill is queued in the wait-skill fields. The sprite's
 * animation events then turn that queue, or an explicitly chosen skill slot, into a skill through
 * SkillManager. Completion callbacks return the character to Idle or to the next linked state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class Char : Char_Skill_Object , ICharObj, ICharAniCtrl, ISkillAccountCustom
{
	/// <summary>
	/// Upper bound of the skill gauge.
	/// </summary>
	public const int MAX_SKILLGAUGE		= 1000;
	public const int MAX_BUFF			= 10;

	/// <summary>
	/// 비행 몬스터의 비행 높이
	/// </summary>
	protected const float fFlyingHeight = 13.0f;

	/// <summary>
	/// 적 처치 시 회복되는 마나양
	/// </summary>
	protected const int iKill_EnergyRecovery = 300;

	/// <summary>
	/// Side and role of this character; CharObjectType decides whether CheckSummonerDead looks for
	/// a summoner at all, and RAID_BOSS blocks the death reaction in SetDamageReaction.
	/// </summary>
	public CharManager.CHAR_ENEMY_TYPE	CharEnemyType		= CharManager.CHAR_ENEMY_TYPE.MONSTER;
	public CharManager.CHAR_OBJECT_TYPE CharObjectType		= CharManager.CHAR_OBJECT_TYPE.CARD;
	public int							PartyIndex			= 0;
	public Char							target				= null;											//Char target
	public Char							charCreator			= null;
	private Vector3						vStartDashPos		= new Vector3();								//enum STATE서 Dash로 나갈 때 캐릭이 시작한 위치(Origin)
	public STATE_TYPE					StateString			= STATE_TYPE.Idle;								// State string to indicate what the Char is supposed to do.
	protected STATE_TYPE				OldStateString;														// Equals StateString when the Char was initialized/set in a state.
	public STATE_TYPE_SUB				StateSubType		= STATE_TYPE_SUB.None;							//DamageType
	protected STATE_TYPE_SUB			OldStateSubType		= STATE_TYPE_SUB.None;

	/// <summary>
	/// Target protection level
	/// </summary>
	public PROTECT_LEVEL				eProtectLevel		= PROTECT_LEVEL.NONE;

	public Vector3						vecTargetPos		= new Vector3(0,0,0);
	public int							MaxHP				= 100;
	public int							MaxMP				= 1000;

	public float						fAtkDelay			= 0.0f;
	public bool							bAttackEnable		= true;

	private Vector2						_posOnUI			= Vector2.zero;
	private float						fColDist			= 0.05f;

	public int							nRangeMin			= 0;
	public int							nRangeMax			= 0;

	public int							iLimitMoveSpeed		= 0;

	/// <summary>
	/// Set together with IsDeadAnimating when the character dies; Update treats both being true as
	/// the signal to pay the kill reward and run the death cleanup once.
	/// </summary>
	protected bool						bDead				= false;			//dead check

	/// <summary>
	/// Set by a non-lethal SetDamageReaction and cleared only when UpdateAnimation actually starts
	/// a new clip. While set, UpdateAnimation starts no clip other than an attack or skill.
	/// </summary>
	protected bool						bDamageAction		= false;

	public bool							bCollision			= false;		//Map collision check
	public bool[]						bSkillEnable		= null;			//UI passed
	public bool							bGoldDrop			= false;		// Scene 전환 전 중복 드랍 방지

	//HP recovery
	public Char							Attacker			= null;
	/// <summary>
	/// Recorded state for a coroutine-based flow.
	/// </summary>
	public STATE_TYPE					eLastState_Coroutine;

	protected SpriteCharScene			_spriteChar				= null;

	public Vector3						MovePrevPos;
	protected Vector3					MoveNextPos;
	public Vector3						ShowMoveNextPos;
	public Vector3						StartPos;
	public Vector3						vDirection;
	protected SphereCollider			_colSphere;
	private Rigidbody					_rigidBody;

	public Info_Skill.Master_Skill[]	CharSkill;
	public CharInfo						Info;
	public Info_Char.Master_Char		BuffInfo;
	public Info_Skill.eSTATE_TYPE		StateInfo;
	public Info_Char.E_LOAD_TYPE		LoadType				= Info_Char.E_LOAD_TYPE.PLAYER;

	public bool							bUsingSkill 			= false;		//Unused - asyc skill using check

	public Skill_Base[]					SkillBaseData 			= null;
	public RealTimeBuff[]				Buff_Data		 		= null;			//Status Buff the character has -  to apply it;
	public float[]						nBuffStatus 			= null;
	public bool[]						bBuffType	 			= null;
	public float[]						fPassiveBuffValue 		= null;
	public Dictionary<int,int>			ApplyPassive 			= new Dictionary<int,int>();			//Receiving passive skill value;
	public Dictionary<int,int>			ApplyPassive_Level 		= new Dictionary<int,int>(); 			//Receiving passive skill level;

	public Dictionary<int,int>			dicTriggerInfo 			= new Dictionary<int,int>();
	public int							iTriggerSkillSlot		= -1;
	public int							iTriggerSkillID			= -1;

	public GameObject					Skill_Object 			= null;
	public List<GameObject>				listDebuffStateObject	= new List<GameObject>();
	public CharEffectInst[]				Debuff_State_Object 	= null;					//Abnormal status character should have +2 because of the Stun(item).
	public int							SlotIndex 				= 0;

	public eAI_TYPE						AI_Mode					= eAI_TYPE.nNone;

	public int							AttackerCount			= 0;

	protected Vector2					Shadow_Min_Max;
	public CharColors.DAMAGE_COLOR		eDamageColor;

	/// <summary>
	/// 전투의 함성을 받는동안 유지되는 아군의 색
	/// </summary>
	private CharColors.DAMAGE_COLOR		eBattleCryTargetOnColor;
	/// <summary>
	/// 무적일 때 유지되는 아군의 색
	/// </summary>
	private bool						bInvincibleColor		= false;
	/// <summary>
	/// 빙결전에 유지되는 아군의 색(true이면 파란색 유지 - CharColors.DAMAGE_COLOR)
	/// </summary>
	private bool						bFreezeBeforeColor		= false;
	/// <summary>
	/// 지속적인 공격력 감소 상태의 아군의 색
	/// </summary>
	public bool							attackSlowColor			= false;
	/// <summary>
	/// Summon wait time in seconds.
	/// </summary>
	public float						fSummonWaitTime			= 0.0f;							//Summon Wait Time

	public bool							IsTriggerUseable		= false;
	public bool							IsUseSkillable			= false;
	public int							iUseSkillType			= -1;

	#region Immediate 
	public int							iCard_SpawnSlotIndex	= -1;
	public float						fBattleCryMotionDelay	= 0.0f;
	#endregion

	/// <summary>
	/// Skill queued for the next attack animation event. UpdateAnimation fills it with the base
	/// attack skill, and TriggerEvent_DoSkill uses it and resets the index to -1 and the slot to 0;
	/// a negative index means nothing is queued.
	/// </summary>
	protected int						iWaitSkillSlot			= -1;
	protected int						iWaitSkillIndex			= -1;

	public bool							bMoveRoundStartPos		= true;

	public List<int>					lstAuraBuffIndex		= new List<int>();
	public List<int>					lstBuffSkillIndex		= new List<int>();

	public float[]						attrPlusPercent			= new float[6];

	/// <summary>
	/// aoe type 체력 증감 애니 넘버프
	/// </summary>
	public struct sHealRecoveryRepeatInfo
	{
		public int							iSkillID;
		public int							iBuffIndex;
		public int							iRecoveryValue;
		public Char							CharTaker;
		public int							iListAniPlay;
		public float						fIntervalTime;
		public float						fCheckTime;
		public float						fRepeatTime;
		// 회복,재생 반복처리 (heal and energy ticks, Char.6): amount and delay of one tick.
		public int							iValue;
		public float						fDelayTime;

		/// <summary>
		/// Fills every field except iValue and fDelayTime, which keep whatever the struct held
		/// before.
		/// </summary>
		public void Set( int skillId, int buffIndex, int recoveryValue, Char charTaker, int listIndex, float interval, float checktime, float repeattime )
		{
			iSkillID			= skillId;
			iBuffIndex			= buffIndex;
			iRecoveryValue		= recoveryValue;
			CharTaker			= charTaker;
			iListAniPlay		= listIndex;
			fIntervalTime		= interval;
			fCheckTime			= checktime;
			fRepeatTime			= repeattime;
		}
	}

	/// <summary>
	/// Pending repeated heal and energy ticks, kept apart so HP and mana ticks are tracked
	/// separately.
	/// </summary>
	private List<sHealRecoveryRepeatInfo> HPHealInfoList = new List<sHealRecoveryRepeatInfo>();
	private List<sHealRecoveryRepeatInfo> EnergyHealInfoList = new List<sHealRecoveryRepeatInfo>();

	[SerializeField]
	private int							iCharLevel				= 1;
	private List<sUseSkillList>			UseSkillList			= new List<sUseSkillList>();
	public List<Weapon>					listUseSkillWeapon		= new List<Weapon>();

	public int	iChange_Aggro_DelayTime	= 0;

    #region Passive_values
		public int							iPassive_Resurrection_Count;
		public bool							bPassive_resurrection;
		public bool							bDeadPos_Resurrection;
		public int							iRegen_Attack;
		public int							iRegen_HP;
		public bool							bHaveNotTargetMonster;		//몬스터  - 적 대상 없을 때
		private bool						targetToMoveSkill		= false;
		public bool							isUsingDashSkill		= false;
		public int							iFearSpeed				= 0;
		public int							iSelectAggroInstanceID	= 0;						//2017.09.25 몬스터인 경우에만 사용, 최초타겟을 유지하는 버프시 타겟설정.
	#endregion

	#region Buff_Method
	// (일시무적, 무적 포함) 무적인 상태인지?
	protected int							iBuff_SomeBuffState;
	protected int							iBuff_SomeBuffValue;
	protected int							iBuff_SomeBuffAdjust;

	public			deleDeadTimeCallBack	deleChar_DeadTime;
	#endregion

	protected Skill_Base					currentSkillBase = null;

	public int								iBuffDontControlStateID = -1;
	public int					iLastDamage = 0; //HP Bar display norification

    public int iBattlePower = 0;

	
	/// <summary>
	/// exception_Targetting 로그에서 나오는 타입
	/// </summary>
	private bool							bExceptionTargetting		= false; 

	/// <summary>
	/// exception_CollisionPassOption 로그에서 나오는 타입 
	/// </summary>
	private bool							bExceptionCollisionPassOption = false;

	/// <summary>
	/// Credited with iKill_EnergyRecovery by Update once this character finishes dying, then
	/// cleared so the reward is paid a single time.
	/// </summary>
	protected Char							LastAttacker = null;

	public float							fTempAttackDelayTime = 0;	//원래 선언은 protected 지만 thunder의 스킬발동 시간을 사용하므로 일단 public으로 선언
	public string							strOriginalTag;
	public bool isBossMonster;
	public bool isRaidBoss;

    private bool 							bSkill_PlayMotion_Flag					= false;
	public bool								bUseBattleCryAnimation					= false;

    protected bool 							bCardSpawnMotion						= false;
	protected bool 							bCardSpawnReady					  		= false;

	private bool							bCollisionMoveFlag						= false;

	public float							fUseActiveSkill							= 0;					//다른 액티브 스킬을 사용하고 있는 중인지 체크(사용 체크)

	public int								iDamageKnockBack						= 0;
	public int								iDeadKnockBack							= 0;

	protected int							iTotalAttackDamage						= 0;

	public float							fReleaseSkillMotionTime					= 0;

	private int iMaxSummonCost				= 0;

	public int iSummonCost					= 0;

	private int iUseSummonCost = 0;
	private int iLastRecoveryMana			= 0;

	/// <summary>
	/// UpdateAnimation lifts this pause on its own as soon as neither the skill-button pause nor
	/// the in-game pause is active.
	/// </summary>
	public bool 							bPauseAnimation							= false;		//Ani.Pause일때 true

	private float							fShowAbilityTextDelay					= 0;
	private bool bSkillUseMotion											= false;

	private int								iSummoner_ListIndex						= 0;
	/// <summary>
	/// Summoner spawn cycle: isSummonerSpawning marks a spawn in progress, summonerSpawnDone keeps
	/// the summon or spell from running twice, and summonerUseSpell picks Use_Spell over
	/// Summon_Card.
	/// </summary>
	private bool							isSummonerSpawning						= false;
	private bool							summonerSpawnDone						= false;
	private bool							summonerUseSpell						= false;
	private List<string>					lstShowAbilityText						= new List<string>();
	private List<int>						lstSummoner_SlotIndex					= new List<int>();
	/// <summary>
	/// When set, OnAnimationComplete fires the USE_BATTLECRY_USE_END trigger once at the end of the
	/// battle cry animation and then clears the flag.
	/// </summary>
	private bool							bBattleCryEventDelayFlag				= false;

	private float							fSummonerAddCostTime					= 0.0f;
	private SummonInfo.sDeckInfo			spellDeckInfo							= new SummonInfo.sDeckInfo();
	public int								iBattleCryReadyEffectNumber				= 0;
	public int								iBattleCryFocusEffectNumber				= 0;
	private Char							charAggroCast							= null;

	#region 크레진 팩

	/// <summary>
	/// Crazy 상태 (함수를 통하지 않고 변경하면 컨트롤 안되는 Char 데이터 있음)
	/// </summary>
	private bool							crazyState								= false;

	// TSoulbinderPet에서만 사용.
	/// <summary>
	/// 소환된 Character 체크
	/// </summary>
	private bool							summonedChar							= false;

	/// <summary>
	/// 소환시킨 Skill
	/// </summary>
	private int								iSummonChar_CallSkillID					= 0;

	/// <summary>
	/// 원본 Char
	/// </summary>
	private Char							originChar								= null;
	#endregion

	public bool								bMainLoopIn								= false;

	public float							fCurrSpriteScale						= 1.0f;
	private float							fEndSpriteScale							= 1.0f;

	#region Play Once 

	/// <summary>
	/// One play-once effect slot for each base effect kind, indexed by CharEffectLinker's
	/// base-effect enum.
	/// </summary>
	private CharEffectInstPlayOnce[] _baseEffects = new CharEffectInstPlayOnce[CharEffectLinker.NumBaseEffect];

	#endregion

	#region Aoe Projectors 

	public List<Skill_Base> listAddSkillCustom = new List<Skill_Base>();
	public Dictionary<int, Skill_Base> dicAddSkillCustomSkillBase = new Dictionary<int, Skill_Base>();
	#endregion 

	#region Control UseSkillSlot
	/// <summary>
	/// Skill chosen for the next attack animation event; -1 means none. Only a slot above zero is
	/// used by TriggerEvent_DoSkill, which resets both fields to -1 after creating the skill.
	/// </summary>
	public int iUseSkillSlot = -1;
	public int iUseSkillIndex = -1;
	#endregion

	#region Check Collider Time
		public float	fCheckAutoSkillGauageTime = 0;
		public float	fCurrAutoSkillGauageTime = 0;
	#endregion
	#region DebuffState
		public Vector3 vecCampPos = new Vector3(0,0,0);
		/// <summary>
		/// Counted down to zero by Update every frame.
		/// </summary>
		public float fDelayCardUseTime = 1.0f;
	#endregion

	protected int							iBuff_EventSkill_SkillSlot1 = -1;
	public Dictionary<int,int>				dicUseSkillSlotMemorize = new Dictionary<int,int>();
	public int								iSkillBaseObject_Count = 1;

	private BrivaFen.TInGame_CheckValue		sCheckDamgeInfo = new BrivaFen.TInGame_CheckValue();
	private Dictionary<byte, BrivaFen.TCheckValue> dicDmgCheckValue = new Dictionary<byte, BrivaFen.TCheckValue>();
	public bool								bCineBattleCry = true;
	private bool							isCreateGrave = true;
	private bool							EnableRenewTarget = true;

	/// <summary>
	/// Last clip that UpdateAnimation started. While it is an attack or skill, a new state's clip
	/// waits until that clip has stopped playing.
	/// </summary>
	public SpriteAniName.E_TYPE				eLastAnimationClip = SpriteAniName.E_TYPE.Idle;

	private SkillActionPlay					mSkillActionPlay						= null;

	/// <summary>
	/// A non-null skill action play makes UpdateAnimation return early, so that action keeps
	/// control of the animation.
	/// </summary>
	public bool bHasSkillActionPlay()
	{
		return this.mSkillActionPlay != null;
	}

	#region ICharAniCtrl 멤버

	
	/// <summary>
	/// Pauses the sprite and raises bPauseAnimation. The next UpdateAnimation resumes it unless
	/// SkillManager.bBtnSkill or the in-game pause is set.
	/// </summary>
	public void SetUserPause()
	{
		_spriteChar.Ani_Pause();
		bPauseAnimation = true;
	}

	public void SetUserResume()
	{
		_spriteChar.Ani_Resume();
		bPauseAnimation = false;
	}

	/// <summary>
	/// Animation events are handled only while a battle is running and the character is not in the
	/// Dead state.
	/// </summary>
	public bool IsEnableAniEventProcess()
	{
		return MonoSingleton<StageManager>.instance.bBattle && StateString != Char.STATE_TYPE.Dead;
	}

	/// <summary>
	/// A non-zero offset is added to the current world position, with z kept, to form the attack
	/// point. For example, offsets (1.5, 0) from (10, 4, 4) give (11.5, 4, 4). Both offsets zero
	/// pass null so SkillManager uses its own attach point.
	/// </summary>
	public void OnAniEvent_AttackNormal( float attackLocalPosX , float attackLocalPosY )
	{
		Vector3? posAttack = null;

		if( attackLocalPosX != 0.0f || attackLocalPosY != 0.0f )
		{
			Vector3	vPos 	= cachingTR.position;
			vPos.x	+= attackLocalPosX;
			vPos.y	+= attackLocalPosY;
			posAttack = new Vector3( vPos.x , vPos.y , vPos.z );
		} 

		TriggerEvent_DoSkill( posAttack );
	}

	/// <summary>
	/// The cinematic battle cry manager may take over the event; only when it declines does the
	/// character run its own battle cry skill.
	/// </summary>
	public void OnAniEvent_AttackBattleCry( float attackLocalPosX , float attackLocalPosY )
	{
		if( CineBattleCryEfxMgr.OnAniEventAttackBattleCry(this) )
		{
			return;
		}

		Do_BattleCrySkill();
	}

	/// <summary>
	/// Creates the given skill directly with no weapon, target or transform; the position offsets
	/// are not used.
	/// </summary>
	public void OnAniEvent_AttackSkill( int idSkill , float attackLocalPosX , float attackLocalPosY )
	{
		MonoSingleton<SkillManager>.instance.CreateSkillCustom( this , idSkill , (Weapon)null , (Char)null , (Transform)null , 0 , (Char)null , (Char)null , 0 , (Char)null );
	}

	public void OnAniEvent_SummonerSpawn()
	{
		checkSummonerSpawnMotion();
	}



	/// <summary>
	/// Chooses which skill an attack animation event creates. A chosen slot above zero whose skill
	/// base type is BLINK or later is created at once. Otherwise, a positive slot is created unless
	/// this is a raid boss while the raid pattern is in use, in which case the method returns
	/// without creating a skill or firing a trigger. With no positive slot, the queued wait skill
	/// is used, and with nothing queued the base skill in slot 0. The USE_SKILL trigger fires only
	/// on this second path, not after the BLINK-or-later branch.
	/// </summary>
	void TriggerEvent_DoSkill( Vector3? posAttack )
	{
		bool bProcessWorking = false;

		if( 0 < iUseSkillSlot )
		{
			Info_Skill.eSKILL_BASE_TYPE skillBaseType = Info_Manager.instance.Skill.GetSkill_BaseType( iUseSkillIndex );
			if( Info_Skill.eSKILL_BASE_TYPE.BLINK <= skillBaseType ) // Active Or Passive 스킬의 경우. Level에 의해서 스킬정보가 변경되니 Char 멤버 정보 형제보다 스킬정보 유지되는 Manager 정보 사용
			{
				MonoSingleton<SkillManager>.instance.CreateSkillAttachPoint( this , iUseSkillSlot , iUseSkillIndex , posAttack );

				iUseSkillSlot	= -1;
				iUseSkillIndex	= -1;

				bProcessWorking	= true;
			}
		}

		if( bProcessWorking == false )
		{
			if( 0 < iUseSkillSlot )
			{
				if( isRaidBoss == true )
				{
					// Raid "몬스터" Script로 베틀을 진행시키기 때문에 일단 Skill 처리 않도록 한다.
					if ( MonoSingleton<CharManager>.instance.UseRaidPattern == true )
						return ;
				}

				MonoSingleton<SkillManager>.instance.CreateSkillAttachPoint( this , iUseSkillSlot , iUseSkillIndex , posAttack );

				iUseSkillSlot	= -1;
				iUseSkillIndex	= -1;
			}
			else if( 0 <= iWaitSkillIndex )
			{
				MonoSingleton<SkillManager>.instance.CreateSkillAttachPoint( this , iWaitSkillSlot , iWaitSkillIndex , posAttack );

				iWaitSkillIndex		= -1;
				iWaitSkillSlot		= 0;
			}
			else
			{
				MonoSingleton<SkillManager>.instance.CreateSkillAttachPoint( this , 0 , Info.BaseSkillPID , posAttack );
			}

			MonoSingleton<TriggerManager>.instance.SetEvent( this , null , (int)Info_Trigger.eTriggerMainCondition.USE_SKILL , 0 , 0 );
		}
	}


	/// <summary>
	/// Can run from both the spawn animation event and animation completion; summonerSpawnDone lets
	/// the summon or spell happen only once per spawn. Returns whether a spawn is in progress,
	/// whether or not this call performed it.
	/// </summary>
	private bool checkSummonerSpawnMotion()
	{
		// 캐릭터 등장 스킬 모션이 취소되도, 소환은 이루어져야 하므로, 
		// 강제로 Complete 호출을 위해서 Complete 에서 호출한다.
		if ( isSummonerSpawning == true && summonerSpawnDone == false )
		{
			if ( summonerUseSpell == false )
			{
				MonoSingleton<StageManager>.instance.Summon_Card(iSummoner_ListIndex, lstSummoner_SlotIndex);
			}
			else
			{
				MonoSingleton<StageManager>.instance.Use_Spell(iSummoner_ListIndex, spellDeckInfo);
				summonerUseSpell = false;
			}

			summonerSpawnDone	= true;
		}

		return isSummonerSpawning;
	}

	#endregion

	#region SpriteCharScenePostProcess 멤버

	/// <summary>
	/// The spawn check runs first, so a summoner's spawn ends in Idle whatever clip finished. Other
	/// branches go by the finished clip: card spawn clears the spawn flags, cast start chains into
	/// the cast loop, battle cry returns to Idle, social moves to Victory idle, and attack or skill
	/// returns to Idle.
	/// </summary>
	public void OnAnimationComplete( SpriteAniName.E_TYPE eAniNameType , bool bPlayCanceled )
	{
		if ( checkSummonerSpawnMotion() )
		{
			// 소환 Card 캐릭터인 경우 소환 후 데이터 처리
			lstSummoner_SlotIndex.Clear();
			// After this, checkSummonerSpawnMotion returns false, so later completions fall
			// through to the clip-specific branches.
			isSummonerSpawning = false;

			ChangeCharState( STATE_TYPE.Idle , STATE_TYPE_SUB.None );
		}
		else if( SpriteAniName.IsEqual( eAniNameType , SpriteAniName.E_TYPE.CardSpawn ) )
		{
			Set_CardSpawnMotion( false );

			Set_CardSpawnReady( false , false );
		}
		else if( SpriteAniName.IsEqual( eAniNameType , SpriteAniName.E_TYPE.Cast_Start ) )
		{
			Ani_PlayCastLoop();
		}
		else if( SpriteAniName.IsSortOfBattleCry( eAniNameType ) )
		{
			// 연출 Pass 상황이면 별 수 없이 강제로 종료한다.
			CineBattleCryEfxMgr.ForceQuitCineBattleCryEfxIfThisChar( this );

			if ( bBattleCryEventDelayFlag == true )
			{
				bBattleCryEventDelayFlag = false;
				MonoSingleton<TriggerManager>.instance.SetEvent( this , null , (int)Info_Trigger.eTriggerMainCondition.USE_BATTLECRY_USE_END , 0 , 0 );
			}

			ChangeCharState( STATE_TYPE.Idle , STATE_TYPE_SUB.None );

		}
		else if( SpriteAniName.IsEqual( eAniNameType , SpriteAniName.E_TYPE.Social ) )
		{
			ChangeCharState( STATE_TYPE.Victoy_Idle , STATE_TYPE_SUB.None );
		}
		else if( SpriteAniName.IsSortOfAttackOrSkill( eAniNameType ) )
		{
            // Main Loop에 멈추지 않기 위해서 Idle로 강제 변경 시킨다.
            ChangeCharState(STATE_TYPE.Idle, STATE_TYPE_SUB.None);

			// Clears the skill-motion flag so UpdateAnimation, which returns early while it is
			// set, resumes choosing clips.
			if ( isSkillMotining == true )
			{
				Set_SkillUseMotion_Flag( false );
			}
		}
	}

	#endregion

	#region Ani Control

	public bool Ani_IsValidClip( SpriteAniName.E_TYPE eAniName )
	{
		return _spriteChar.Ani_IsValidClip( eAniName );
	}

	public void Ani_SetPlaySpeed( float percent )
	{
		_spriteChar.Ani_SetPlaySpeed( percent );
	}

	public bool Ani_IsPlaying()
	{
		return _spriteChar.Ani_IsPlaying();
	}

	public bool Ani_IsPlaying( SpriteAniName.E_TYPE eAniName )
	{
		return _spriteChar.Ani_IsPlaying( eAniName );
	}

	public bool Ani_Play( SpriteAniName.E_TYPE eAniName , bool bCrossFade = true )
	{
		return _spriteChar.Ani_Play( eAniName , bCrossFade , false , false );
	}

	public bool Ani_PlayIdle()
	{
		return _spriteChar.Ani_PlayIdle();
	}

	public bool Ani_PlayWalk()
	{
		return _spriteChar.Ani_PlayWalk();
	}

	/// <summary>
	/// With bBattleCryEffect set, also turns on the base effect that matches
	/// iBattleCryReadyEffectNumber before the cast animation starts.
	/// </summary>
	public bool Ani_PlayCastStart( bool bBattleCryEffect = false )
	{
		if( bBattleCryEffect == true )
		{
			CharEffectLinker.E_BASE_EFFECT eBaseEffect = CharEffectLinker.GetCastLoop_BaseEffect( iBattleCryReadyEffectNumber );
			BaseEffect_SetActive( eBaseEffect );
		}

		return _spriteChar.Ani_PlayCastStart();
	}

	public bool Ani_PlayCastLoop()
	{
		return _spriteChar.Ani_PlayCastLoop();
	}

	public bool Ani_PlayCardSpawn()
	{
		return _spriteChar.Ani_PlayCardSpawn();
	}

	public bool Ani_PlayAttack()
	{
		return Ani_Play( SpriteAniName.E_TYPE.Attack , true );
	}

	/// <summary>
	/// Characters without a Groggy clip show Idle in its place.
	/// </summary>
	public bool Ani_PlayGroggy()
	{
		SpriteAniName.E_TYPE eAniType = SpriteAniName.E_TYPE.Groggy;

		if( Ani_IsValidClip( eAniType ) == false )
		{
			eAniType = SpriteAniName.E_TYPE.Idle;
		}

		return Ani_Play( eAniType , true );
	}

	public void Ani_Pause()
	{
		_spriteChar.Ani_Pause();
		bPauseAnimation = true;
	}

	public void Ani_Resume()
	{
		_spriteChar.Ani_Resume();
		bPauseAnimation = false;
	}

	public void Ani_Stop()
	{
		_spriteChar.Ani_Stop();
	}

	public bool Ani_IsLinkedMotionPlaying()
	{
		return _spriteChar.Ani_IsLinkedMotionPlaying();
	}

	public float Ani_PlayLinkedMotionEnd()
	{
		return _spriteChar.Ani_PlayLinkedMotionEnd();
	}

	public bool Ani_IsPlayingSortOfAttackOrSkill()
	{
		return _spriteChar.Ani_IsPlayingSortOfAttackOrSkill();
	}

	public float Ani_GetClipTotalTimeSecond()
	{
		return _spriteChar.Ani_GetClipTotalTimeSecond();
	}

	public float Ani_GetClipTotalTimeSecond( SpriteAniName.E_TYPE aniType )
	{
		return _spriteChar.Ani_GetClipTotalTimeSecond( aniType );
	}

	public float Ani_GetClipRemainTimeSecond()
	{
		return _spriteChar.Ani_GetClipRemainTimeSecond();
	}

	#endregion

	/// <summary>
	/// Only non-summoner characters check anything: the summoner of their own side is found from
	/// the load type, with player and monster each having their own. The result is true when that
	/// summoner is dead or still playing its death. Other load types, a missing summoner and
	/// summoner characters themselves give false.
	/// </summary>
	private bool CheckSummonerDead()
	{
		if( CharObjectType != CharManager.CHAR_OBJECT_TYPE.SUMMONER )
		{
			Char summoner = null;

			if( charLoadType == Info_Char.E_LOAD_TYPE.PLAYER )
			{
				summoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
			}
			else if( charLoadType == Info_Char.E_LOAD_TYPE.MONSTER )
			{
				summoner = MonoSingleton<CharManager>.instance.Get_Monster_Summoner_Char();
			}

			if( summoner != null )
			{
				if( summoner.IsDeadAnimating == true || summoner.bDead == true )
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Ends the character's life at once without waiting for a damage reaction. LastAttacker is
	/// neither credited nor cleared on this path.
	/// </summary>
	protected void SetForceDead()
	{
		IsDeadAnimating = true;
		bDead = true;
		_spriteChar.SetForceDead();
		// Cleared as Update clears it, so Update does not run the cleanup and the reward again.
		IsDeadAnimating = false;
		Dead_CharacterObject();
	}

	/// <summary>
	/// 예기지 않은 죽음 - 강제적으로 죽음
	/// </summary>
	protected void SetDamageReactionAbnormalDead()
	{
		if( IsDeadAnimating == true )
		{
			return;
		}

		SetDamageReaction( true , true , false );
	}

	/// <summary>
	/// Starts the sprite's hit or death reaction. A death on a raid boss is ignored. A repeated
	/// death while already dying only notifies the end of the death motion when no death clip is
	/// playing. A normal hit is ignored while moving. Requires bBuffType to be allocated.
	/// </summary>
	protected void SetDamageReaction( bool bBasicAttack , bool bDeadReaction , bool bCritical )
	{
		if( bDeadReaction == true )
		{
			if(isRaidBoss == true || CharObjectType == CharManager.CHAR_OBJECT_TYPE.RAID_BOSS)
			{
				return;
			}
			CheckSlowMotion();
			
			if (IsDeadAnimating == true)
			{
				if ( _spriteChar.Ani_IsPlayingSortOfDead() == false )
				{ 
					Notify_DeadMotionDone();
				}
				return ;
			}

			// Marks dying before the reaction so a second lethal hit takes the early path above
			// instead of restarting the death.
			IsDeadAnimating = true;
		}
		else
		{
			if ( StateString == STATE_TYPE.Move )
			{
				return ;
			}

			bDamageAction = true;
		}
		// Under fear, knockback, sleep, petrify or crazy the state is left unchanged, so those
		// effects keep control of the character instead of being replaced by Damage.
		bool refreshTimer = StateSubType == STATE_TYPE_SUB.Fear || StateSubType == STATE_TYPE_SUB.KnockBack ||
			bBuffType[(int)Info_Buff.BALANCE_TYPE.s_Sleeping] == true ||
			bBuffType[(int)Info_Buff.BALANCE_TYPE.s_Petrifaction] == true ||
			bBuffType[(int)Info_Buff.BALANCE_TYPE.s_Crazy] == true;
		if ( refreshTimer == false )
		{
			ChangeCharState( STATE_TYPE.Damage , STATE_TYPE_SUB.None );
		}

		int	iStraintY = 0;

		if( bDeadReaction == true )
		{
			// Vertical push for the death reaction: the pending iDeadKnockBack, or 30 when none is
			// set. For example, 0 gives 30 and 45 gives 45; a normal hit uses 0.
			iStraintY = ( iDeadKnockBack == 0 ) ? 30 : ( iDeadKnockBack );
		}

		// Sprite facing is mirrored, so a character moving right (x > 0) is pushed with -1, and
		// one moving left or not at all is pushed with 1.
		float fDirX = ( vDirection.x > 0.0f ) ? -1.0f : 1.0f; // 캐릭터 reflect 보정 값으로 처리..

		_spriteChar.SetDamageReaction( bBasicAttack , bDeadReaction , bCritical , fDirX , iStraintY );
		// Knockback amounts apply to one reaction only and are reset here.
		iDamageKnockBack		= 0;
		iDeadKnockBack			= 0;

		if( bDeadReaction == true )
		{
			Show_GoldDrop_UI();
		}
	}


	/// <summary>
	/// True from a non-lethal hit until UpdateAnimation starts the next clip.
	/// </summary>
	public bool bIsDamageState()
	{
		return bDamageAction;
	}

	public bool bIsSkillDamageState()
	{
		return _spriteChar.Ani_IsPlayingSortOfDamage();
	}


	public bool IsBattleCryAnimation()
	{
		bool bCry = false;

		if( StateString == STATE_TYPE.BattleCry )
		{
			bCry = _spriteChar.Ani_IsPlayingSortOfBattleCry();
		}

		return bCry;
	}

	public bool bIsCastingState()
	{
		if (StateString == STATE_TYPE.Casting)
		{
			return true;
		}
		else
			return false;
	}	

	public bool bIsDeadState()
	{
		return this.IsDead();
	}

	/// <summary>
	/// True while a skill button press or the in-game pause system is holding the battle.
	/// </summary>
	private bool Check_PauseState()
	{
		if( MonoSingleton<SkillManager>.instance.bBtnSkill == true )
		{
			return true;
		}

		if( MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause == true )
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Order matters. A finished death is handled first and ends the frame. A character still dying
	/// does nothing else. The SkillManager pause and the in-game pause stop the frame before
	/// movement, animation, depth sorting and main-loop start.
	/// </summary>
	void Update()
	{
		if ( bDead == true && IsDeadAnimating == true )
		{ 
			if ( LastAttacker != null )
			{
				// Kill reward: the last attacker gets iKill_EnergyRecovery (300) energy, once,
				// because LastAttacker is cleared right after.
				LastAttacker.Set_Kill_EnergyRecovery( iKill_EnergyRecovery );
				LastAttacker = null;
			}

			IsDeadAnimating = false ;

			Dead_CharacterObject();
			return ;
		}
		else if (IsDeadAnimating == true) {
			return ;
		}

		if (MonoSingleton<SkillManager>.instance.IsNeedCharacterPauseState (this) == true) {
			return ;
		}

		// 지연 시간 소진
		if (fDelayCardUseTime > 0.0f) {
			// Clamped at zero. For example, 1.0 with frames of 0.3 seconds gives 0.7, 0.4, 0.1 and
			// then 0.
			fDelayCardUseTime -= Time.deltaTime;
			if (fDelayCardUseTime < 0)
				fDelayCardUseTime = 0.0f;
		}

		// 게임 종료 상향 캐릭터 공격을 멈춘다.
		if (MonoSingleton<StageManager>.instance.isGameEnd == true && this.StateString != STATE_TYPE.BattleCry) {
			this.Target = null;
			if (bDead == true) {
				this.ChangeCharState (STATE_TYPE.Dead, STATE_TYPE_SUB.None);
			}
		}

		// 쿨다운 진행
		DelayTime_CardObject ();

		if( StateString != STATE_TYPE.Dead )
		{
			if (MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause == true) {
				return ;
			}
			CharMove();
		}

		UpdateAnimation();
		Transform thisTransform = cachingTR;
		Vector3 thisPos = thisTransform.position;
		// Copying y into z makes depth follow screen height, so sprites lower on screen draw in
		// front of higher ones.
		thisPos.z = thisPos.y;
		thisTransform.position = thisPos;

		if (this.bMainLoopIn == false)
		{
			// Started by name on each frame while bMainLoopIn is false.
			StartCoroutine("MainLoop");
		}

		MonoSingleton<UI_InGameUI_Manager>.instance.CheckCharSkillState (this.Info.UID);
	}

	/// <summary>
	/// Picks and starts the clip for the current state. Early returns leave the current clip alone
	/// while paused, during a battle cry, a skill action, death, casting, damage, a summoner spawn,
	/// a skill motion or a card spawn. Status effects override the state in a fixed priority: stun
	/// or freeze, then sleep, petrify or crazy, then confuse, then bound or power exchange, then
	/// the Stop sub-state.
	/// </summary>
	protected void				UpdateAnimation()
	{
		#region Pause Protocol
		// The return here holds every other choice for the rest of the frame, even on the frame
		// the sprite resumes.
		if( bPauseAnimation == true )
		{
			if( Check_PauseState() == false )
			{
				_spriteChar.Ani_Resume();
				bPauseAnimation = false;
			}
			return;
		}
		if( _spriteChar.Ani_IsPlayingSortOfBattleCry() == true )
		{
			return;
		}
		if ( bHasSkillActionPlay() == true )
		{
			return;
		}
		#endregion

		Set_Sprite_Direction();

		if( IsDeadAnimating == true )
			return;

		if ( StateString == STATE_TYPE.Casting
		  || StateString == STATE_TYPE.Damage )
		{
			return;
		}

		if (isSummonerSpawning == true)
		{
			return ;
		}

		if ( GetHP() > 0 )
		{
			if ( bBuffType == null )
			{
				return ;
			}

			if ( bBuffType[(int)Info_Buff.BALANCE_TYPE.s_Stun] == true 
			  || bBuffType[(int)Info_Buff.BALANCE_TYPE.s_Unmovable_Freeze] == true )
			{
				Ani_PlayGroggy();
				return;
			}
			else if ( bBuffType[(int)Info_Buff.BALANCE_TYPE.s_Sleeping] == true 
				   || bBuffType[(int)Info_Buff.BALANCE_TYPE.s_Petrifaction] == true
				   || bBuffType[(int)Info_Buff.BALANCE_TYPE.s_Crazy] == true )
			{
				Ani_Stop();
				return;
			}
			else if ( bBuffType[(int)Info_Buff.BALANCE_TYPE.s_Confuse] == true )
			{
				Ani_PlayGroggy();
				return;
			}
			else if ( bBuffType[(int)Info_Buff.BALANCE_TYPE.s_Bound] == true )
			{
                Ani_PlayIdle(); // When character is bound, remain idle even if commanded to be moving
                return;
			}
			else if (bBuffType[(int)Info_Buff.BALANCE_TYPE.s_Power_Exchange] == true)
			{
				Ani_PlayIdle();
				return;
			}
			else if (StateSubType == STATE_TYPE_SUB.Stop)
			{
				return;
			}
		}

		// isSkillMotining is cleared when an attack or skill clip completes in
		// OnAnimationComplete.
		if (isSkillMotining == true) {
			return;
		}

		if( Check_CardSpawnMotion() == true )
		{
			// The card spawn flags are dropped once the casting clip has ended, and the spawn
			// motion keeps control until then.
			if (_spriteChar.Ani_IsPlayingSortOfCasting () == false) {
				Set_CardSpawnReady( false , false );
				Set_CardSpawnMotion( false );
			}
			return;
		}

		if ( _spriteChar.Ani_IsPlayingSortOfSkill() == true ) return;

		SpriteAniName.E_TYPE newAniType = SpriteAniName.E_TYPE.Idle;

		#region ani play by state
		int idBaseSkill = -1;
		int idBaseSkillSlot = 0;
		// An attacker with a usable active skill restarts its attack delay and skips the basic
		// attack clip this frame, unless guarding, under power exchange or reacting to a hit.
		if ( bBuffType[(int)Info_Buff.BALANCE_TYPE.s_Guard] == false
		  && bBuffType[(int)Info_Buff.BALANCE_TYPE.s_Power_Exchange] == false
		  && StateString == STATE_TYPE.Attack 
		  && ( bIsDamageState() == false ) 
		  && ( Check_UseActiveSkill() == true ) )
		{
			//기본공격 못하고 일단 스킬 재사용 대기시간확인하여 사용
			StartAttackDelay();
			return;
		}

		if( StateString == STATE_TYPE.Attack 
			  && StateSubType == STATE_TYPE_SUB.None )
		{
			Info_Char.Master_Char charInfo;
			// Without master data for this character's PID no attack clip is started.
			if( Info_Manager.instance.Char.TryGetCharData( this.Info.PID , out charInfo ) == false )
			{
				return;
			}

			newAniType		= SpriteAniName.E_TYPE.Attack;
			idBaseSkill		= charInfo.BaseSkillPID;
		}
		else if( StateString == STATE_TYPE.FindTarget )
		{
			newAniType = SpriteAniName.E_TYPE.Idle;
		}
		else if( StateString == STATE_TYPE.Wait )
		{
			newAniType = SpriteAniName.E_TYPE.Idle;
		}
		else if( StateString == STATE_TYPE.Move )
		{
			newAniType = SpriteAniName.E_TYPE.Walk;
		}
		else if( StateString == STATE_TYPE.Debuff && StateSubType == STATE_TYPE_SUB.Fear )
		{
			newAniType = SpriteAniName.E_TYPE.Walk;
		}
		else if( StateString == STATE_TYPE.BattleCry )
		{
			if( _spriteChar.Ani_IsCurrentName( SpriteAniName.E_TYPE.BattleCryCine ) == true )
			{
				newAniType = SpriteAniName.E_TYPE.BattleCryCine;
			}
			else
			{
				newAniType = GetBattleCryAniName();
			}
		}
		else if( StateString == STATE_TYPE.Victoy )
		{
			newAniType = SpriteAniName.E_TYPE.Social;
		}
		else if( StateString == STATE_TYPE.Victoy_Idle )
		{
			newAniType = SpriteAniName.E_TYPE.Social_Idle;
		}
		#endregion


		#region Exceptions
		// A pending hit reaction holds back any clip other than an attack or skill.
		if ( bDamageAction == true && SpriteAniName.IsSortOfAttackOrSkill( newAniType ) == false )
		{ 
			return ;
		}

		SpriteAniName.E_TYPE checkAniType = newAniType;

		// While the last started clip was an attack or skill, the play check looks at that clip.
		// For example, after Attack with the state now Move, Walk waits until Attack has stopped
		// playing.
		if( SpriteAniName.IsSortOfAttackOrSkill( eLastAnimationClip ) == true && StateString != STATE_TYPE.Dead )
		{
			checkAniType = eLastAnimationClip;
		}
		#endregion


		#region Play Ani

		if( _spriteChar.Ani_IsPlaying( checkAniType ) == false )
		{
			bool bAttackAni = false;

			if( SpriteAniName.IsSortOfAttackOrSkill( newAniType ) == true )
			{
				bAttackAni = true;
			}

			// With attacks disabled, the character drops to Idle, but only if no attack or skill
			// clip is still playing.
			if( bAttackAni == true && bAttackEnable == false )
			{
				if( _spriteChar.Ani_IsPlayingSortOfAttackOrSkill() == false )
				{
					newAniType = SpriteAniName.E_TYPE.Idle;
					Ani_Play( newAniType , true );
				}
				return;
			}

			if( bAttackAni == true )
			{
				// Queues the base attack skill so the attack clip's animation event can create it
				// through TriggerEvent_DoSkill.
				StartAttackDelay();
				iWaitSkillIndex		= idBaseSkill;
				iWaitSkillSlot		= idBaseSkillSlot;
			}

			if( _spriteChar.Ani_IsCurrentName( newAniType ) == false )
			{
				bDamageAction = false;

                Ani_Play( newAniType , true );
			}

			if( bAttackAni == true )
			{
				MonoSingleton<TriggerManager>.instance.SetEvent( this , this , (int)Info_Trigger.eTriggerMainCondition.ATTACK_START , 0 , 0 );
			}

			if ( StateString == STATE_TYPE.Attack )
			{
				float fAttackSpeedBuffPer = GetAttackSpeed();

   				this._spriteChar.Ani_SetPlaySpeed( fAttackSpeedBuffPer );
			}

			// Move boost scales playback by boosted speed over base speed. For example, base 100
			// plus a buff of 50 gives 150 / 100 = 1.5. Because it runs after the attack-speed
			// setting, it replaces that rate when both apply.
			if ( bBuffType[(int)Info_Buff.BALANCE_TYPE.s_Move_Boost] == true )
			{
				float fMoveSpeedDefault = GetMoveSpeed();
				float fMoveSpeedResult	= fMoveSpeedDefault + nBuffStatus[(int)Info_Buff.BALANCE_TYPE.s_Move_Speed];
				float fAttackSpeedBuffPer = fMoveSpeedResult / fMoveSpeedDefault;
				this._spriteChar.Ani_SetPlaySpeed( fAttackSpeedBuffPer );
			}

			eLastAnimationClip = newAniType;
		}


		#endregion 현재 상태에서 해당되는 Animation이 Ani.isPlaying(newAni) 않으면,
	}

	#region Aggro_Target
	private float						    searchDelayTime;
	#endregion
	#region Control_CharFadeOut
	private SpriteCharFadeOut				sprFadeOut				= null;
	#endregion

	#region Bezier_Transform
	private Bezier_Base myBezier = null; 
	#endregion

	/// <summary>
	/// Counter for which use of a knockback effect applies to this monster.
	/// </summary>
	protected int							iKnockBackIndex		   	= 0;	// 몬스터가 넉백할 늬번째 사용 효과에 대한 Counter

}
