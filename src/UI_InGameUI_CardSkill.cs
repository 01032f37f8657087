/*
 * Drives the skill side of a unit card in battle. UnitAwake must run first to find the card's
 * effect objects; Init then binds the card UID, the character targeted by the sibling card
 * component and that character's skill data. CheckUseSkillState_Char runs the usability checks and
 * shows or hides the ready effect. Get_SkillReady and OnClickSkill read that effect before
 * OnActiveSkill spends energy and fires the skill. Charge skills take two presses: the first
 * enters the CHARGE state through CheckChargeState and the second releases it, while FixedUpdate
 * counts down the charge window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_InGameUI_CardSkill : CachingMonoBehaviour {
     
	private Transform Data;
	private GameObject SkillReady_Efx;
	private GameObject SkillActive_Efx;
    private GameObject SkillCharge_Efx;
    private Skill_Base sSkillBaseData;
    private UI_InGameUI_Card Carddata;
	private Transform Parent_Efx;


    private Char TargetChar;

    private long nUID;
    private int iSkillSlot;
    private int iSkillPID;        
    /// <summary>
    /// Set by OnCheckSkill from Get_SkillReady, and by DoSkillPauseAnimationIfTargetChar.
    /// CheckChargeState clears it on every call except one that starts a charge.
    /// </summary>
    private bool bCheck;               // 스킬 체크용
    /// <summary>
    /// Once a successful Play_Skill sets this, every use path refuses until IsUseSkill(false)
    /// clears it.
    /// </summary>
    private bool bSkillUse;                 // 해당 카드는 스킬 사용중

    public eSkillChargeState skillChargeState = eSkillChargeState.NONE;

    /// <summary>
    /// Seconds left in the charge window. It starts from the current animation clip length and
    /// counts down in FixedUpdate.
    /// </summary>
    private float fSkillChargeReleaseTime;
	

	public bool _bCheck_ {
        get {
            return bCheck;
        }
        set {
            bCheck = value;
        }
    }

	protected override void OnDestroy()
	{
        Data = null;
	    SkillReady_Efx = null;
	    SkillActive_Efx = null;
        SkillCharge_Efx = null;
        Carddata = null;
	    Parent_Efx = null;
        TargetChar = null;

	    base.OnDestroy();
	}
	public long GetCardUID()
    {
        return nUID;
    }

    public void UnitAwake(bool bSummoner, int iCardPID = -1)
	{
		Transform trMy = transform;
		// Expects a child "Data" holding "UICard_SummonObject/Efx" with the three effect children;
		// if any of them is missing, one of these lookups throws.
		Data 					= trMy.FindChild("Data");

		Parent_Efx				= Data.FindChild("UICard_SummonObject/Efx");
		SkillReady_Efx 			= Parent_Efx.FindChild("efx_ui_skill_on").gameObject;
		SkillActive_Efx 		= Parent_Efx.FindChild("efx_ui_active").gameObject;
        SkillCharge_Efx         = Parent_Efx.FindChild("efx_ui_skillCharge").gameObject;

		Carddata 				= trMy.GetComponent<UI_InGameUI_Card>();
	}

    /// <summary>
    /// The ready effect and the card's character state change together: ABLESKILL when the effect
    /// is shown, NORMAL when it is hidden.
    /// </summary>
    public void SkillReadyVisible(bool bVisible)
    {
        SkillReady_Efx.SetActive(bVisible);

        if (bVisible) {
            Carddata.SetCharState(UI_InGameUI_Card.ECHARSTATE.ABLESKILL);
        }
        else {
            Carddata.SetCharState(UI_InGameUI_Card.ECHARSTATE.NORMAL);
        }
    }

	public void Init( long uid , int idxSkillForEditor = 0 )
	{
        nUID = uid;

		UI_InGameUI_Card carddata = GetComponent<UI_InGameUI_Card>();
		TargetChar = carddata.GetTarget();

        PlayerCharInfo sChar = MonoSingleton<Info_Manager>.instance.Card.FindCard( uid , false );

        iSkillPID = sChar.SkillSlot[(int)eItemSlot_Type.SKILL_ACTIVE].iSkillPID;
        iSkillSlot = GAME_CONST.SKILL_SLOT_ACTIVE;

        // Falls back to the passive slot when the character has no skill data in the active slot.
        // iSkillPID still holds the value read from the card's active skill slot.
        sSkillBaseData = TargetChar.SkillBaseData[iSkillSlot];
        if (null == sSkillBaseData)
        {
            iSkillSlot = GAME_CONST.SKILL_SLOT_PASSIVE;
            sSkillBaseData = TargetChar.SkillBaseData[iSkillSlot];
        }

		carddata.Set_SkillNeedGauage( sSkillBaseData.Base_Info.iSkillNeedUseGauge );

       
        SkillReadyVisible(false);

        SkillActive_Efx.SetActive( false );
        SkillCharge_Efx.SetActive( false );
	}

    public void OnCheckSkill()
    {
		bCheck = Get_SkillReady();
	}

    public void OnActiveSkill()
    {
        // Bails out while CharManager already has an active skill registered for this character,
        // or while this card's skill is still in use.
        if (MonoSingleton<CharManager>.instance.Find_UseActiveSkill(TargetChar)) {
            return;
        }

        if ( bSkillUse )
            return;

        var summoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
        // If the summoner is in its card spawn motion, that motion is cancelled so the skill can
        // take over. A character in sheep state then cannot act at all.
        if (summoner == TargetChar && summoner.Check_CardSpawnMotion()) {
            summoner.Set_CardSpawnReady(false , false);    
            summoner.Set_CardSpawnMotion(false);
        }
        if (TargetChar._isSheepState) {
            return;
        }
        

        int iNeedGauge = sSkillBaseData.Base_Info.iSkillNeedUseGauge;

        // 차지 상태 스킬은 체크에서 에너지 차감을 안하므로
        if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME) && skillChargeState == eSkillChargeState.NONE)
        {
            // Outside the GAME scene no energy is deducted.
            TargetChar.Energy_Decrease(iNeedGauge);
        }

        // A false return means this press released a charge, so the normal firing path is skipped.
        if (!CheckChargeState())
            return;
            
        {
            // A value of 1 means the player must pick a target. Resurrection needs a chosen grave
            // character. Skills flagged bAddCharSelectSkill switch CharManager into select mode
            // and wait. All other such skills need a selected ally or enemy.
            if ( sSkillBaseData.Base_Info.iSelectSkill == 1 )        // 유저가 선택 해야하는지
            {
                if (sSkillBaseData.Base_Info.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION)
                {
                    if (MonoSingleton<CharManager>.instance.SelectGraveChar == null)
                        return;
                }
                else
                {
                    // 타겟 선택 스킬
                    if (sSkillBaseData.Base_Info.bAddCharSelectSkill) {
                        MonoSingleton<CharManager>.instance.bSkillUseSelectMode = true;
                        return;
                    }

                    if (MonoSingleton<CharManager>.instance.SelectCharacter == null && MonoSingleton<CharManager>.instance.SelectCharacter_Enemy == null)
                        return;
                }
            }
            else
            {
                // 자동 선택 이면 선택할 수 있는지 체크
                bool bHaveTarget = false;

                // Auto-target skills are not fired when Find_EnemyTarget finds nothing.
                bHaveTarget = sSkillBaseData.Find_EnemyTarget( true, false);

                bool bCondition = true;
                    
                if (false == bHaveTarget && bCondition)
                    return;       // 적이 없으면 사용하지 않음.
            }

            // Charge skills are not registered as the character's active skill. Other skills are
            // registered for the length of the current animation clip.
            if (false == sSkillBaseData.Base_Info.bStraightSkillChargeApply) {
                MonoSingleton<CharManager>.instance.Set_UseActiveSkill(TargetChar,TargetChar.Ani_GetClipTotalTimeSecond());
            }

            Play_Skill();

            MonoSingleton<UI_InGameUI_Manager>.instance.CheckSummonState(false);   
        }
    }

    private IEnumerator CancelCharging(float delaytime)
    {
        // The charge effect stays up for the skill's maximum charge time plus 0.7 seconds; for
        // example, a 2.0 s maximum hides it after 2.7 s.
        var time = delaytime + 0.7f;

        yield return new WaitForSeconds(time);

        SkillCharge_Efx.SetActive(false);
    }

    /// <summary>
    /// Returns whether the given character is this card's target. If it is, the method sets the
    /// check flag and runs CheckChargeState, pausing the skill animation unless that call released
    /// a charge.
    /// </summary>
    public bool DoSkillPauseAnimationIfTargetChar(Char checkChar)
    {
        bool isTarget = (TargetChar == checkChar);

        if (isTarget)
        {
            _bCheck_ = true;

            if (CheckChargeState())
            {
                TargetChar.Skill_PauseAnimation();
            }
        }

        return isTarget;
    }

    /// <summary>
    /// First press of a straight-charge skill in NONE: enters CHARGE, arms the timer and the
    /// effect, and returns true so the caller goes on to fire. Press while in CHARGE: returns to
    /// NONE, processes and ends the charge, and returns false. Any other case clears bCheck and
    /// returns true.
    /// </summary>
    private bool CheckChargeState()
    {
        if (sSkillBaseData.Base_Info.bStraightSkillChargeApply && skillChargeState == eSkillChargeState.NONE)
        {
            skillChargeState = eSkillChargeState.CHARGE;

            fSkillChargeReleaseTime = TargetChar.Ani_GetClipTotalTimeSecond();

            SkillCharge_Efx.SetActive(true);

            // Started by name so the matching StopCoroutine("CancelCharging") below can stop it,
            // since Unity stops coroutines by name only when they were started by name.
            StartCoroutine("CancelCharging", sSkillBaseData.Base_Info.fStraightSkillCharge_MaxTimeSecond);

            Debug.Log("Skill Charge Start OK");
        }
        else
        {
            if (skillChargeState == eSkillChargeState.CHARGE)
            {
                skillChargeState = eSkillChargeState.NONE;
                TargetChar.UseChargeSkill_Processing();

                bCheck = false;

                SkillCharge_Efx.SetActive(false);

                StopCoroutine("CancelCharging");

                TargetChar.Skill_ChargeEndAnimation();

                Debug.Log("Skill Charge Cancel OK");

                return false;
            }

            bCheck = false;
        }

        return true;
    }

	private void ReleasemagicBookSkillTarget()
	{
		MonoSingleton<UI_InGameUI_Manager>.instance.SelectSkillTarget( -1 );
	}

	private void Play_Skill()
	{
		if ( TargetChar.PlayCardSkill( iSkillSlot , iSkillPID, ref sSkillBaseData ) )
		{
			bSkillUse = true;
			// Turning the effect off and then on restarts it even if it was still playing.
			SkillActive_Efx.SetActive( false );
			SkillActive_Efx.SetActive( true );
	
			// Hides the ready effect once the skill has fired.
			SetUseSkillState( false );

			MonoSingleton<UI_InGameUI_Manager>.instance.CheckCharState( nUID );

            Info_Manager.instance.Statistics.AddCounting(Info_Statistics.EINGAME_STATISTICS_TYPE.ECARD_USE_SKILL);
        }
	}

    public void CheckEventSkillGauageState()
    {
        if(TargetChar.GetSkillUseNeedGauge() > sSkillBaseData.Base_Info.iSkillNeedUseGauge)
        {
        }
    }
	
    public void CheckEventSkillState()
    {

    }

	/// <summary>
	/// The first failing check returns false. The use-skill guide opens only when every check
	/// passes, so a true result also has that side effect.
	/// </summary>
	public bool CheckUseSkillState()
	{
        if (null == TargetChar) {
            return false;
        }

		if ( TargetChar.bIsDeadState() )
			return false;

        Char summoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
        if (summoner == TargetChar && summoner.Check_CardSpawnMotion()) {
            return false;
        }

        if (SkillCharge_Efx.activeSelf) {
            return false;
        }

		if ( !MonoSingleton<StageManager>.instance.bBattle )
			return false;

		if ( bSkillUse )
			return false;

        if (MonoSingleton<BattleCryEfxMgr>.instance.IsPlayBattleCry())
        {
            return false;
        }

        if (!Carddata.GetSummonState()){
            return false;
        }

        bool bUse = MonoSingleton<SkillManager>.instance.Check_ActiveSkill(TargetChar ,iSkillSlot , iSkillPID , true , false );
        if ( !bUse )
        {
            return false;
        }

		if ( TargetChar.bBuffType[(int)Info_Skill.eSTATE_TYPE.SILENCE])
		{
			// Cond Error skill
			return false;
		}

        if (TargetChar.StateString == Char.STATE_TYPE.Move) {
            return false;
        }

       // A gauge equal to the requirement passes: with a need of 50, a gauge of 50 is usable and
       // 49 is not.
       if (TargetChar.GetSkillUseNeedGauge() < sSkillBaseData.Base_Info.iSkillNeedUseGauge) {
            // Cond Error skill
            return false;
        }

        MonoSingleton<UI_InGameUI_Manager>.instance.GuideOpen_UseSkill( TargetChar.Info.PID , cachingTR );

        return true;
	}
	public bool IsAbleUseSkillState()
	{
		return SkillReady_Efx.activeSelf;
	}

	public void Visible_Effect(bool bVisible)
	{
		Parent_Efx.gameObject.SetActive( bVisible );
	}

    /// <summary>
    /// The check result directly drives the ready effect, which Get_SkillReady then reads.
    /// </summary>
    public void CheckUseSkillState_Char()
    {
        bool bUseSkill = CheckUseSkillState();
        SetUseSkillState( bUseSkill );
    }

	private void SetUseSkillState( bool bActive)
	{
		SkillReadyVisible( bActive );
	}

	public void IsUseSkill( bool bUse  )
	{
		bSkillUse = bUse;
	}

    public bool IsUsingSkillState()
    {
        return bSkillUse;
    }

    public enum eSkillChargeState
    {
        NONE,
        CHARGE,
        SHOOT,
    };

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime gives the fixed step. A 1.2 s window at 0.02 s steps
    /// therefore ends after 60 unpaused steps, and steps where SkillManager asks for a skill pause
    /// do not count.
    /// </summary>
    void FixedUpdate()
    {
        //차지 타임이 이미 모두 끝난 상태면
        if (fSkillChargeReleaseTime <= 0)
        {
            return;
        }

        if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(TargetChar))
        {
            return;
        }

        fSkillChargeReleaseTime -= Time.deltaTime;

        if (fSkillChargeReleaseTime <= 0)
        {
            skillChargeState = eSkillChargeState.NONE;
            Debug.Log("Skill Charge Full OK");
        }
    }

    public int Get_SkillIndex()
    {
        return iSkillPID;
    }

    // 스킬 준비가 되었는가
    public bool Get_SkillReady()
    {
        // A card in the middle of a charge counts as ready even though CheckUseSkillState fails
        // while the charge effect shows. This lets the releasing press reach OnActiveSkill.
        if ((SkillReady_Efx.activeSelf) || skillChargeState == eSkillChargeState.CHARGE)
        {
            return true;
        }

        return false;
    }

    public void OnClickSkill(int iPID) 
    {
        // When the card is not ready, it shows the not-enough-mana message for the given PID
        // instead of firing.
        if (false == Get_SkillReady()) {
            MonoSingleton<UI_InGameUI_Manager>.instance.DontMsg_NotEnoughMana(iPID , this);
            return;
        }

        OnActiveSkill();
    }
}
