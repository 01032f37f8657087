/*
 * Runs one spell card in the player's in-game hand. Init_Data binds a SpellInfo_Card and fills the
 * visuals, running Init once to find the child objects. The card stays hidden until DelayShow
 * reveals it and tweens it to its slot. Update lights the usable effect whenever the manager
 * reports the cost as affordable. A click checks cost and battle state, then runs OnReadySkill and
 * OnPlaySkill back to back. The first stores the skill data and sets bUseSkill, which the second
 * needs; the second spends the spell and calls Use_Card to hide the card and report it to
 * UI_InGameUI_Manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrivaFen;


public class UI_InGameUI_SpellCard : CachingMonoBehaviour
{
    /// <summary>
    /// Read-only view of a player spell. With a null spell, every number reads as zero, the
    /// attribute as 0 and the description as empty, so the card can still be drawn.
    /// </summary>
    public class SpellInfo_Card
    {
        public readonly int iSkillPID;

        private readonly PlayerSpellInfo _mySpell;
        public readonly int iUseCost;

        public SpellInfo_Card(PlayerSpellInfo mySpell)
        {
            _mySpell = mySpell;

            if (null != _mySpell) {
                this.iSkillPID = _mySpell.GetSkillPID();
                this.iUseCost = mySpell.GetSpellCost();
            }
            else {
                this.iSkillPID = 0;
                this.iUseCost = 0;
            }
        }

        //--------------------
        public int iSpellPID {
            get {
                return (null == _mySpell) ? 0 : _mySpell.iSpell_PID;
            }
        }

        public byte byEvolutionStep {
            get {
                return (null == _mySpell) ? (byte)0 : _mySpell.byEvolution;
            }
        }

        public byte byEnhanceStep {
            get {
                return (null == _mySpell) ? (byte)0 : _mySpell.byEnhance;
            }
        }

        public Def.E_ATTRIBUTE GetAttribute() {
            return (Def.E_ATTRIBUTE)((null == _mySpell) ? 0 : (int)_mySpell.GetSpellAttribute());
        }

        public string GetSpellDesc() {
            return (null == _mySpell) ? string.Empty : _mySpell.GetSpellDesc();
        }
    }

    private struct SUI_CardObject_Spell
    {
        public GameObject goCardObject;
        public UITexture Tex_CharIcon;
        public UISprite spr_ElementTopFrame;
        public UISprite spr_ElementBorderFrame;
        public UISprite spr_Element;
        public UISprite spr_SubType;
        public UILabel lbl_UseCost;
        public GameObject Evolution;

    }

    /// <summary>
    /// While this is null, Update deactivates the card every frame.
    /// </summary>
    public SpellInfo_Card                        _mySpellCard;
    /// <summary>
    /// Set by OnReadySkill and required by OnPlaySkill, which clears it after use.
    /// </summary>
    public bool                                         bUseSkill;

    private Info_Skill.Master_Skill           sSkillInfo;

    private Transform                                   Parent_Efx;
    private GameObject                                  Efx_SkillAble = null;
    private Transform                                   CardList_tr;
    private Transform                                   DragDropList_tr;
    private Transform                                   Data;

    public TweenPosition                                tweenMove;
    /// <summary>
    /// Guards MoveAnimation so a running tween is not restarted. The tween's onFinished callback
    /// clears it.
    /// </summary>
    private bool                                        bMove = false;
    /// <summary>
    /// Slot in the hand, passed to the manager's position calculation and to Use_SpellCard.
    /// </summary>
    private int                                         iIndex = 0;
    
    SUI_CardObject_Spell                                   spellCardObject = new SUI_CardObject_Spell();

    private Vector3 vecMagicSquarePos = Vector3.zero;

    /// <summary>
    /// Static, so a single flag is shared by every spell card. The magic-square placement in
    /// OnPlaySkill runs only while it is true, and both OnReadySkill and the placement itself reset
    /// it.
    /// </summary>
    public static bool bPermissionMagicSquarePos = false;
    /// <summary>
    /// Expects a "Data" child with "Efx/efx_ui_sum_on" and the named sprite, texture, label and
    /// Evolution children, plus a TweenPosition on this object; any missing piece throws.
    /// </summary>
    public void Init(Transform trCardList ,Transform trDragDropList)
	{
        Data 					= cachingTR.FindChild("Data");
        Parent_Efx				= Data.FindChild("Efx");

        CardList_tr     = trCardList;
        DragDropList_tr = trDragDropList;

        var goEfx_SkillAble     = Parent_Efx.FindChild("efx_ui_sum_on");
        Efx_SkillAble = goEfx_SkillAble.gameObject;
        Efx_SkillAble.SetActive(false);

        spellCardObject.goCardObject = Data.gameObject;

        spellCardObject.Tex_CharIcon			= Data.FindChild("Tex_Char").GetComponent<UITexture>();
        spellCardObject.spr_ElementTopFrame     = Data.FindChild("Sprite_TopFrame").GetComponent<UISprite>();
        spellCardObject.spr_ElementBorderFrame  = Data.FindChild("Sprite_Frame").GetComponent<UISprite>();
        spellCardObject.spr_Element				= Data.FindChild("Sprite_Property").GetComponent<UISprite>();
        spellCardObject.spr_SubType             = Data.FindChild("Sprite_Property/Sprite_Class").GetComponent<UISprite>();
        spellCardObject.Evolution               = Data.FindChild("Evolution").gameObject;
      
        spellCardObject.lbl_UseCost				= Data.FindChild("Label_Cost").GetComponent<UILabel>();
         
        GameObject goMy = cachingGO;

        tweenMove = goMy.GetComponent<TweenPosition>();
        tweenMove.enabled = false;
        // The tween starts disabled. Its finish callback clears bMove so the next MoveAnimation
        // can run.
        EventDelegate.Add(tweenMove.onFinished , TweenMovingEnd);
	}

	protected override void OnDestroy()
	{
        spellCardObject.goCardObject = null;
        spellCardObject.Tex_CharIcon = null;
        spellCardObject.spr_ElementTopFrame = null;
        spellCardObject.spr_ElementBorderFrame = null;
        spellCardObject.spr_Element = null;
        spellCardObject.spr_SubType = null;
        spellCardObject.lbl_UseCost = null;
        spellCardObject.Evolution = null;
	    Parent_Efx          = null;
	    Efx_SkillAble       = null;
	    CardList_tr         = null;
	    DragDropList_tr     = null;
	    Data                = null;
	    tweenMove           = null;

	    base.OnDestroy();
	}
    
    public void Init_Data(int i, SpellInfo_Card spellCard,Transform trCardList ,Transform trDragDropList)
    {
        // Data is only found by Init, so it doubles as the initialised flag. Later calls skip Init
        // and keep the list transforms from the first call.
        if(null== Data) {
            Init(trCardList, trDragDropList);
        }
       
        // Kept hidden until co_DelayShow turns it back on.
        Data.gameObject.SetActive(false);

        iIndex = i;

        _mySpellCard = spellCard;

        IconUtil.SetSpirit_CardImage(spellCardObject.Tex_CharIcon , _mySpellCard.iSpellPID);
        IconUtil.SetSpellCardBigFrame(_mySpellCard.GetAttribute(), spellCardObject.spr_ElementTopFrame,
                                                    spellCardObject.spr_ElementBorderFrame, spellCardObject.spr_Element);

        // The attribute sprite is set by the frame call above and then hidden, so only the frames
        // show the attribute.
        spellCardObject.spr_Element.gameObject.SetActive(false);

        IconUtil.SetCardEvolution(spellCardObject.Evolution, _mySpellCard.byEvolutionStep, (int)Def.E_ATTRIBUTE.SPELL);

        spellCardObject.lbl_UseCost.text = _mySpellCard.iUseCost.ToString();
    }

    void Update()
    {
        if (null == _mySpellCard) {
            SetActive(false);
            return;
        }

        // While SkillManager has a skill button in use, no spell card shows as usable.
        if (MonoSingleton<SkillManager>.instance.bBtnSkill) {
            Efx_SkillAble.SetActive(false);
            return;
        }

        var bAbleSkill = IsAbleSkill();

        if ( bAbleSkill ) {
            // The ON_SPELL_CARD event is raised on every frame the card is usable, not just once.
            MonoSingleton<EventSysManager>.instance.inGameEvent.OnEvent((int)Info_NavigationData.ECONDITION_INGAME_TYPE.ON_SPELL_CARD , gameObject);
        }

        Efx_SkillAble.SetActive( bAbleSkill );
    }

    private bool IsAbleSkill()
    {
        return MonoSingleton<UI_InGameUI_Manager>.instance.IsAbleSkill( _mySpellCard.iUseCost );
    }

  
    /// <summary>
    /// Arms the card only when Check_ReadySkillState passes and the skill PID has skill data. On
    /// success, sSkillInfo and bUseSkill are set for OnPlaySkill.
    /// </summary>
    public void OnReadySkill()
    {
        if (false == Check_ReadySkillState())
            return;   

        // 스킬 채크 하기
        int iPID = _mySpellCard.iSkillPID;

        if (!MonoSingleton<Info_Manager>.instance.Skill.ContainsSkillData(iPID)) {
            return;
        }

        sSkillInfo = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iPID);

        MonoSingleton<CharManager>.instance.MySummoner_OnReadySkill(iPID);

        bUseSkill = true;
        bPermissionMagicSquarePos = false;
    }

    public void OnPlaySkill()
	{
        Char summoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();

		if ( null == summoner )
			return;

        if (summoner.IsDontControlState() && summoner.Check_CardSpawnMotion())
        {
            SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "OnPlaySkill() Exception!!!\n");
            return;
        }

        // Without a prior successful OnReadySkill nothing happens, since sSkillInfo would not be
        // loaded.
        if (!bUseSkill)
            return;

	    int iSkillPID = _mySpellCard.iSkillPID;

        int iSpellInfoPID = MonoSingleton<Info_Manager>.instance.Spell.GetSpellInfoBySkillPID(iSkillPID);
        // The skill PID maps to a spell info PID and then to the player's spell slot. A negative
        // slot means the player has no such spell, and the use is dropped.
        int iSpellSlot = MonoSingleton<Info_Manager>.instance.Spell.Find_MySpell_PID(iSpellInfoPID);

        if (iSpellSlot < 0) {
            return;
        }

		MonoSingleton<UI_InGameUI_Manager>.instance.SelectSkillTarget( -1L );

        if (GAME_CONST.SPELL_SPAWN_POSITION_TYPE == sSkillInfo.iTargetInfoValue && bPermissionMagicSquarePos)
        {
            // UICamera.currentCamera는 InGameUI이펙트에 없는 카메라라서 쓰면 안됨.
            var cam = CameraEffector.GetUICamera();
            // Ratio of UI design height to camera pixel height, used to scale the fixed Y offset
            // below to the screen.
            var ratioPerPixel = GAME_CONST.UI_DESIGN_HEIGHT / cam.pixelHeight;

            Vector3 vecPos = vecMagicSquarePos;
            // The stored square position is shifted by the current round's start X before being
            // handed to the skill.
            vecPos.x += MonoSingleton<StageManager>.instance.Get_CurrRoundStartPosX();
            vecPos.y += GAME_CONST.MY_ARTIFACT_SPAWN_Y_VALUE * ratioPerPixel;

            Skill_Base.SetAbsoluteSkill_Magic((int)SPELL_SPAWN_POSITION_TYPE.MAGICSQUARE_RING, iSkillPID, vecPos);
            MonoSingleton<SkillManager>.instance.eMagicZoneIfNonTarget_TargetType = 
                MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iSkillPID).eMagicZoneIfNonTarget_SetTarget;

            bPermissionMagicSquarePos = false;
        }

        // Spends the spell from the player's account, then starts the summoner's card spawn
        // motion, which Check_ReadySkillState treats as busy.
        MonoSingleton<ObjectSkillManager>.instance.UseSkill_Account(SummonInfo.eUseSummonerType.PLAYER, iSpellSlot);

        summoner.Set_CardSpawnMotion(true);

		bUseSkill     	= false;		
        sSkillInfo      = null;

		// 이펙트 정지
		MonoSingleton<UI_InGameUI_Manager>.instance.Check_Summoner_SkillState();

        Use_Card();

		MonoSingleton<UI_InGameUI_Manager>.instance.CheckSummonState(false);
        summoner.fDelayCardUseTime = GAME_CONST.CARD_SUMMON_END_DELAYTIME;
    }

    /// <summary>
    /// Hides the card, resets it to the origin and reparents it to the card list before checking
    /// cost. If the summoner cannot pay, the card stays hidden and the manager is not told.
    /// </summary>
    public void Use_Card()
    {
        Char summoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
        if (null == summoner) {
            return;
        }

        GameObject goMy = cachingGO;
		goMy.SetActive(false);

		cachingTR.localPosition = Vector3.zero;

		Efx_SkillAble.SetActive(false);

		MoveDragPanel(false);

        if (!MonoSingleton<UI_InGameUI_Manager>.instance.CheckSummonCost(summoner.GetMasterCharInfo(), _mySpellCard.iUseCost)) {
            return;
        }

		// The object's hash code identifies the card to the manager, together with its hand index.
		MonoSingleton<UI_InGameUI_Manager>.instance.Use_SpellCard( goMy.GetHashCode() , iIndex );

        // Outside arena mode, the in-game UI is hidden after a spell is used.
        if (false == MonoSingleton<Info_Manager>.instance.Map.Check_GameMode(Info_Map.EGAME_MODE_TYPE.ARENA))
        {
            MonoSingleton<UI_InGameUI_Manager>.instance.SetVisible(false);
        }
    }
    
    // 마우스로 잠깐 누를때
    void OnPress(bool bDown)
    {

    }

    void OnClick()
    {
        Char summoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
        if (null == summoner) {
            return;
        }

        // Too little summon cost shows a message at the card's x position. Otherwise ClickCheck
        // must pass before the card is readied and played within the same click.
        if (summoner.Get_SummonCost() < _mySpellCard.iUseCost) {
            MonoSingleton<UI_InGameUI_Manager>.instance.DontMsg_NotEnoughCost(cachingTR.localPosition.x);
        }
        else if ( ClickCheck() ) {
            OnReadySkill();

            var skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(_mySpellCard.iSkillPID);

            OnPlaySkill();
            
            MonoSingleton<Info_Manager>.instance.Statistics.AddCounting(Info_Statistics.EINGAME_STATISTICS_TYPE.ESPELL_USE);
        }
    }

    /// <summary>
    /// Requires an affordable cost, no skill button in use and an active battle.
    /// </summary>
    private bool ClickCheck() {
        if (false == IsAbleSkill()) {
            return false;
        }

        if (MonoSingleton<SkillManager>.instance.bBtnSkill) {
            return false;
        }

        if(!MonoSingleton<StageManager>.instance.bBattle) {
            return false;
        }

        return true;
    }

    // 카드 리스트 간의 이동을 라이브러리를 변경 (괜히 DragCardPanel팀원들이 파괴될수도 있으므로)
    private void MoveDragPanel(bool bDragPanel)
    {
		// Moves the card under either the drag list or the card list and applies that list's
		// sorting order. It does nothing when the card is already under the target parent.
		GameObject goMy = cachingGO;

        if ( bDragPanel )
        {
            if ( DragDropList_tr == transform.parent )
                return;

            transform.parent = DragDropList_tr;

            SortingOrderUtil.SetOrder(goMy, GAME_CONST.UI_OREDER_DRAGCARD);
        }
        else
        {
            if ( CardList_tr == transform.parent )
                return;

            transform.parent = CardList_tr;

            SortingOrderUtil.SetOrder(goMy, GAME_CONST.UI_OREDER_CARDLIST);
        }

        // Tells NGUI the parent changed so the card's widgets find their new panel.
        NGUITools.MarkParentAsChanged(goMy);
    }

    bool Check_ReadySkillState()
    {
        if (false == IsAbleSkill())
            return false;

        // The usable effect is switched on only by Update, when IsAbleSkill holds and no skill
        // button is in use.
        if (false == Efx_SkillAble.activeSelf)
            return false;

        Char summoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
        if (null == summoner)
            return false;

        if (summoner.IsDontControlState())
            return false;

        // An account skill still on its delay blocks readying.
        if (MonoSingleton<ObjectSkillManager>.instance.Get_AccountSkill_DelayTime() > 0)
            return false;

        if (MonoSingleton<CharManager>.instance.MySummoner_Check_CardSpawnMotion()) {
            return false;
        }

        return true;
    }

    // 카드 위치 정리 애니메이션
    public void MoveAnimation()
    {
        // While a tween runs, further calls are ignored so the card finishes its current move
        // first.
        if (bMove)
            return;

        bMove = true;

        {
            // Slides the card over CARD_MOVE_ORIGIN_POS_TIME to the x that SpellCard_CalcMoveCard
            // returns for this card's hand index.
            TweenPosition.Begin(cachingGO, GAME_CONST.CARD_MOVE_ORIGIN_POS_TIME,
                                        new Vector3(UI_InGameUI_Manager.SpellCard_CalcMoveCard(iIndex), 0f, 0));
        }
    }

    void TweenMovingEnd()
    {
        bMove = false;
    }

    public void DelayShow(float fdelaytime)
    {
        StartCoroutine( co_DelayShow( fdelaytime ) );
    }

    IEnumerator co_DelayShow(float fdelaytime)
    {
        // After the delay, the card is shown and slides into its slot.
        yield return new WaitForSeconds(fdelaytime);

        Data.gameObject.SetActive(true);
        MoveAnimation();
    }

    public void OnSummonerDead(Shader grayShader)
    {
        Visible_Effect(false);
        // A dead summoner's card is grayed by swapping the icon shader, with its effects hidden.
        spellCardObject.Tex_CharIcon.shader = grayShader;
    }

    public void Visible_Effect(bool bVisible)
    {
        Parent_Efx.gameObject.SetActive(bVisible);
    }


}
