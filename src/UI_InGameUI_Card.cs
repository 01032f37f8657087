/*
 * Drives one in-game card widget, either a unit card or the summoner's own card, from setup
 * through summoning to death. Init looks the card up by its uid, calls SetData once to cache child
 * objects, and fills the small frame card (units only) and the hidden summon object. A click or
 * AutoSummon calls Move_Card_SummonPos, which tweens the card toward a field position; when the
 * tween finishes, TweenMovingEnd calls DoSummonCardToChar to ask CharManager for the spawn. Summon
 * then binds the spawned Char, and SetHP and SetMP animate its sliders. The flags bCardMove,
 * bCardMoveAfterSummon and bSummonComplete carry state between these steps and the tween callback.
 */
using System;
using System.Collections;
using UnityEngine;

public class UI_InGameUI_Card : CachingMonoBehaviour
{
    /// <summary>
    /// Values double as indices into Tex_CharState, which SetData sizes to two, so only NORMAL and
    /// ABLESKILL are used as indices.
    /// </summary>
    public enum ECHARSTATE : byte
    {
        NORMAL,
        ABLESKILL,
        END
    }

    /// <summary>
    /// Looked up by name in SetDead; the same shader is handed to the manager so other cards can
    /// gray out too.
    /// </summary>
    private const string c_grayShaderName = "SR/Transparent Gray";
    /// <summary>
    /// In seconds; used as the tween duration for moves to the init and summon positions, and as
    /// AutoSummon's wait after ReadyBattleCry.
    /// </summary>
    private const float MOVESPEED = 0.2f;
    public const float PRESS_DELAY_TIME = 0.5f;

    /// <summary>
    /// Parts of the small frame card shown before summoning; only filled for non-summoner PIDs, so
    /// on a summoner card every field stays null.
    /// </summary>
    struct SUI_CardObject
    {
        public GameObject goCardObject;
        public SCard_Object sCardObject;
        public Transform efx_tr;
        public GameObject Efx_SummonReady;
        public GameObject Efx_CardOpen;
        public GameObject Efx_SummonReady_Drag;
        public GameObject Efx_DropComplete; // 스폰 완료시에 뜨는 반짝임
    }

    /// <summary>
    /// Parts of the object shown once the card is bound to a character: icon, cost, evolution,
    /// HP/MP sliders and skill effects.
    /// </summary>
    struct SUI_Card_Summon_Object
    {
        public GameObject goCardObject;
        public UITexture Tex_CharIcon;
        public UISprite spr_Element; // 캐릭터 전용카드에서는 속성 오브젝트, 유닛 캐릭터 카드에서는 속성과 직업
        public UISprite spr_SubType;
        public UILabel lbl_UseCost;
        public GameObject Evolution;
        public UISlider Slider_HP;
        public UISlider Slider_MP;
        public Transform efx_tr;
        public GameObject SkillReady_Efx; // 스킬 사용 가능일 때 나오는 이펙트
        public GameObject SkillCharge_Efx; // 스킬 게이지 충전 이펙트
        public GameObject SkillActive_Efx; // 스킬 발동 이펙트 (캐릭터 전용 카드는 유닛 등장 연출)
        public GameObject SpellTarget_Efx; // 스펠 대상 선택일때 나오는 이펙트
    }

    /// <summary>
    /// Set by Summon and cleared by SetDead for unit cards; the HP, MP and state methods do nothing
    /// or zero the slider while it is null.
    /// </summary>
    private Char TargetChar;
    private GameObject _goThis;
    private Transform _trThis;
    private Transform _trData;
    private GameObject _goData;

    private TweenPosition tweenMove;
    private BoxCollider Box_Col;

    /// <summary>
    /// Key passed to every manager call that tracks this card (position index, battle cry, summon
    /// deck, skill card lookup).
    /// </summary>
    private long nUID;
    private int iPID;
    private int iNeedCost;

    /// <summary>
    /// True from MoveAnimation until TweenMovingEnd; while set, PrepareSummon leaves the summoner's
    /// spawn state alone and no summon guide opens.
    /// </summary>
    private bool bCardMove;

    private Texture2D[] Tex_CharState;
    private UISprite Sprite_Dead;

    private SUI_CardObject sCardFrameObject;
    private SUI_Card_Summon_Object sCardSummonObject;

    /// <summary>
    /// Marks the running tween as the move toward the summon position, so TweenMovingEnd knows to
    /// summon instead of re-checking readiness.
    /// </summary>
    private bool bCardMoveAfterSummon;
    /// <summary>
    /// Set once a summon has been issued and reset by Init; blocks a second summon and changes
    /// OnClick to use the skill instead.
    /// </summary>
    private bool bSummonComplete;
    /// <summary>
    /// Target of the summon move, computed by Move_Card_SummonPos and reused as the spot for the
    /// fade-out effect.
    /// </summary>
    private Vector3 vecCardMovePos = new Vector3();

    private Transform CardList_tr;
    private Transform DragDropList_tr;

    int iNeedSkillGauage;
    float fCurrentHPValue;
    /// <summary>
    /// Slider value seen on the previous ChangeMP call; ChangeMP compares against it to decide
    /// whether to keep stepping the slider.
    /// </summary>
    float fCurrentMPValue;
    int iBattleCrySkillIndex;
    Info_Skill.eBATTLE_CRY_TARGET _targetType;
    ECHARSTATE cardState;
    UI_InGameUI_CardSkill uiSkillInfo;
    Info_Char.Master_Char sCharInfo;

    /// <summary>
    /// Caches child objects and components; called lazily from Init or Summon, and the PID passed
    /// in picks the summoner or unit layout.
    /// </summary>
    private void SetData(int _iPID, Transform trCardList, Transform trDragDropList)
    {
        // Runs only once per instance, so references are cached and TweenMovingEnd is added to
        // onFinished just once.
        if (_trData != null)
            return;

        _goThis = gameObject;
        _trThis = transform;

        _trData = _trThis.FindChild("Data");
        _goData = _trData.gameObject;

        Box_Col = _trThis.GetComponent<BoxCollider>();

        Tex_CharState = new Texture2D[2];

        CardList_tr = trCardList;
        DragDropList_tr = trDragDropList;

        Transform trSummonObject = _trData.FindChild("UICard_SummonObject");
        Transform trProperty = trSummonObject.FindChild("Sprite_Property");
        
        sCardSummonObject = new SUI_Card_Summon_Object();
        sCardSummonObject.goCardObject = trSummonObject.gameObject;
        sCardSummonObject.goCardObject.SetActive(false);
        sCardSummonObject.Tex_CharIcon = trSummonObject.FindChild("Tex_Char").GetComponent<UITexture>();
        sCardSummonObject.spr_Element = trProperty.GetComponent<UISprite>();
        sCardSummonObject.spr_SubType = trProperty.FindChild("Sprite_Class").GetComponent<UISprite>();
        sCardSummonObject.Evolution = trSummonObject.FindChild("Evolution").gameObject;
        sCardSummonObject.lbl_UseCost = trSummonObject.FindChild("Label_Cost").GetComponent<UILabel>();
        sCardSummonObject.Slider_HP = trSummonObject.FindChild("HPBar").GetComponent<UISlider>();
        sCardSummonObject.Slider_MP = trSummonObject.FindChild("MPBar").GetComponent<UISlider>();
        sCardSummonObject.efx_tr = trSummonObject.FindChild("Efx");
        sCardSummonObject.SkillReady_Efx = sCardSummonObject.efx_tr.FindChild("efx_ui_skill_on").gameObject;
        sCardSummonObject.SkillCharge_Efx = sCardSummonObject.efx_tr.FindChild("efx_ui_skillCharge").gameObject;
        sCardSummonObject.SkillActive_Efx = sCardSummonObject.efx_tr.FindChild("efx_ui_active").gameObject;
        // Summoner cards get the dead sprite and no frame card; leaving sCardFrameObject default
        // is what makes Set_SummonReady_Effect return early for them.
        if (Info_Char.IsSummonerPID(_iPID))
        {
            Sprite_Dead = trSummonObject.FindChild("CharDead").GetComponent<UISprite>();
            sCardSummonObject.SpellTarget_Efx = sCardSummonObject.efx_tr.FindChild("efx_ui_cha_spirit_in").gameObject;
        }
        else
        {
            Transform trSmallObject = _trData.FindChild("UICardObject_Small");
            sCardFrameObject = new SUI_CardObject();
            sCardFrameObject.goCardObject = trSmallObject.gameObject;
            sCardFrameObject.goCardObject.SetActive(true);
            sCardFrameObject.sCardObject.InitObject(trSmallObject);
            sCardFrameObject.efx_tr = trSmallObject.FindChild("Efx");
            sCardFrameObject.Efx_SummonReady = sCardFrameObject.efx_tr.FindChild("efx_ui_sum_on").gameObject;
            sCardFrameObject.Efx_CardOpen = sCardFrameObject.efx_tr.FindChild("efx_ui_cardopen").gameObject;
            sCardFrameObject.Efx_DropComplete = sCardFrameObject.efx_tr.FindChild("efx_ui_cardopen_end").gameObject;
            sCardFrameObject.Efx_SummonReady_Drag = sCardFrameObject.efx_tr.FindChild("efx_ui_sum_on_active").gameObject;
            sCardSummonObject.SpellTarget_Efx = sCardSummonObject.efx_tr.FindChild("efx_ui_spirit_in").gameObject;
        }

        uiSkillInfo = _trThis.GetComponent<UI_InGameUI_CardSkill>();
        tweenMove = _goThis.GetComponent<TweenPosition>();
        tweenMove.enabled = false;
        // Every finished move, whether to a slot or to the summon spot, continues the flow in
        // TweenMovingEnd.
        EventDelegate.Add(tweenMove.onFinished, TweenMovingEnd);
    }

    /// <summary>
    /// Drops cached references before the base cleanup runs.
    /// </summary>
    protected override void OnDestroy()
    {
        TargetChar = null;
        _goThis = null;
        _trThis = null;
        _trData = null;
        _goData = null;
        tweenMove = null;
        Box_Col = null;
        Tex_CharState = null;
        Sprite_Dead = null;
        CardList_tr = null;
        DragDropList_tr = null;
        uiSkillInfo = null;

        Tex_CharState = null;
        sCardFrameObject.goCardObject = null;
        sCardFrameObject.efx_tr = null;
        sCardFrameObject.Efx_SummonReady_Drag = null;
        sCardFrameObject.Efx_SummonReady = null;
        sCardFrameObject.Efx_DropComplete = null;
        sCardFrameObject.Efx_CardOpen = null;
        sCardSummonObject.Tex_CharIcon = null;
        sCardSummonObject.spr_SubType = null;
        sCardSummonObject.spr_Element = null;
        sCardSummonObject.Slider_MP = null;
        sCardSummonObject.Slider_HP = null;
        sCardSummonObject.SkillReady_Efx = null;
        sCardSummonObject.SkillCharge_Efx = null;
        sCardSummonObject.SkillActive_Efx = null;
        sCardSummonObject.lbl_UseCost = null;
        sCardSummonObject.goCardObject = null;
        sCardSummonObject.Evolution = null;

        base.OnDestroy();
    }

    /// <summary>
    /// Rebinds the widget to a card uid; SetData must run before anything touches the cached parts,
    /// so it comes right after the PID is known.
    /// </summary>
    public void Init(long uid, Transform trCardList, Transform trDragDropList)
    {
        nUID = uid;

        var infoManager = MonoSingleton<Info_Manager>.instance;
        var cardManager = infoManager.Card;
        var charManager = infoManager.Char;

        PlayerCharInfo sInfo = cardManager.FindCard(nUID, false);
        iPID = sInfo.iCard_PID;

        if (_trData == null)
        {
            SetData(iPID, trCardList, trDragDropList);
        }

        sCharInfo = charManager.GetCharData(iPID);

        iBattleCrySkillIndex = sCharInfo.BattleCrySkillPID;
        iNeedCost = sCharInfo.Cost;

        // Fills Tex_CharState, which SetCharState and SetDead later index by card state.
        IconUtil.SetCharIcon(Tex_CharState, ref sCharInfo);
        
        // Only unit cards have a frame card to fill.
        if (Info_Char.IsUnitPID(iPID))
        {
            Init_FrameCardData(ref sInfo, ref sCharInfo);
        }

        Init_SummonCardData(sInfo, sCharInfo);

        bSummonComplete = false;
        // In arena mode the collider is off, so clicks never reach OnClick; there summoning goes
        // through AutoSummon and OnSummon_Arena.
        Box_Col.enabled = !infoManager.Map.Check_ArenaMode(true);
        // On a fresh card TargetChar is still null, so this returns without changing the icon.
        SetCharState(ECHARSTATE.NORMAL);
    }

    /// <summary>
    /// Fills the summon object's icon, cost and evolution, then hides it until Summon shows it.
    /// </summary>
    private void Init_SummonCardData(PlayerCharInfo sInfo, Info_Char.Master_Char sCharTableInfo)
    {
        IconUtil.SetCharIcon(sCardSummonObject.Tex_CharIcon, sInfo.iCard_PID, sCardSummonObject.spr_Element, sCardSummonObject.spr_SubType, false);
        int iCost = sCharTableInfo.Cost;
        sCardSummonObject.lbl_UseCost.text = iCost.ToString();
        
        // Summoner cards show a spirit element icon instead of a class sprite and hide evolution.
        if (Info_Char.IsSummonerPID(iPID))
        {
            sCardSummonObject.spr_SubType.gameObject.SetActive(false);
            IconUtil.SetSpiritElementIcon(sCharTableInfo.CardType.AttrType, sCardSummonObject.spr_Element);
            sCardSummonObject.Evolution.gameObject.SetActive(false);
        }
        else
        {
            IconUtil.SetCardEvolution(sCardSummonObject.Evolution, sInfo.byEvolution, -5);
            // A unit card whose info is not flagged isSummoner has its Data hidden and is dropped
            // from the manager's summon-ready deck.
            if (sInfo.isSummoner)
            {
                _goData.SetActive(true);
            }
            else
            {
                _goData.SetActive(false);
                MonoSingleton<UI_InGameUI_Manager>.instance.RemoveSummonReadydeck(nUID);
            }
        }

        // GetSummonState reads the summon object's activeSelf, so hiding it here makes the card
        // count as not yet summoned.
        sCardSummonObject.lbl_UseCost.gameObject.SetActive(false);
        sCardSummonObject.goCardObject.SetActive(false);
    }

    private void Init_FrameCardData(ref PlayerCharInfo sInfo, ref Info_Char.Master_Char sCharTableInfo)
    {
        sCardFrameObject.sCardObject.SetCardInfo(sInfo.iCard_PID, 0, true, false, null);
        sCardFrameObject.Efx_SummonReady.SetActive(false);
        sCardFrameObject.Efx_DropComplete.SetActive(false);
        sCardFrameObject.Efx_CardOpen.SetActive(false);
        sCardFrameObject.goCardObject.SetActive(true);
    }

    /// <summary>
    /// Shows the card after a delay and plays the drop sparkle.
    /// </summary>
    public void DelayShow(float fdelaytime)
    {
        StartCoroutine(co_DelayShow(fdelaytime));
    }

    IEnumerator co_DelayShow(float fdelaytime)
    {
        yield return new WaitForSeconds(fdelaytime);
        SetActiveState(true);
        sCardFrameObject.Efx_DropComplete.SetActive(true);
    }

    /// <summary>
    /// Starts AutoSummon only when the card is not already summoned and CheckSummonState passes;
    /// returns whether it started.
    /// </summary>
    public bool AutoSummonCard()
    {
        bool bsummoncard = !GetSummonState() && CheckSummonState();
        if (bsummoncard)
        {
            StartCoroutine(AutoSummon());
        }
        return bsummoncard;
    }

    /// <summary>
    /// Readies the battle cry, waits MOVESPEED, then either summons in place for arena mode or
    /// resolves the battle cry target and moves the card, letting TweenMovingEnd finish the summon.
    /// </summary>
    public IEnumerator AutoSummon()
    {
        ReadyBattleCry();
        yield return new WaitForSeconds(MOVESPEED);

        bool bArenaMode = MonoSingleton<Info_Manager>.instance.Map.Check_GameMode(Info_Map.EGAME_MODE_TYPE.ARENA, true);
        if (bArenaMode)
        {
            OnSummon_Arena();
        }
        else
        {
            Info_Skill.Master_Skill sSkillInfo;
            bool foundSkill = MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iBattleCrySkillIndex, out sSkillInfo);
            // When the skill is not found, the previous _targetType is kept.
            if (foundSkill) _targetType = Info_Skill.ConvSkillTargetToBattleCryTarget(sSkillInfo.eTagetType);
            Move_Card_SummonPos();
        }
    }

    /// <summary>
    /// Resets a card to its not-ready look; with bFirst the card plays its open effect and slides
    /// in from off screen.
    /// </summary>
    public void PrepareSummon(bool bFirst = false)
    {
        _goData.SetActive(true);

        if (bFirst)
        {
            if (!sCardFrameObject.Efx_CardOpen.activeSelf)
            {
                sCardFrameObject.Efx_CardOpen.SetActive(true);
            }
            MoveAnimationAppearCard();
        }
        else if (!bCardMove)
        {
            // Only when the card is idle is the summoner's spawn-ready motion cleared, so a card
            // in motion leaves it alone.
            Char summonerChar = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
            summonerChar.Set_CardSpawnReady(false, false);
            summonerChar.Set_CardSpawnMotion(false);
        }

        Set_SummonReady_Effect(false);
    }

    /// <summary>
    /// Lights the summon-ready effect; returns true only when it was just turned on, so the
    /// ON_SUMMON_CARD event fires once per change.
    /// </summary>
    public bool ReadySummon()
    {
        if (!GetActiveState())
            return false;

        if (GetSummonState())
            return false;

        if (!Get_SummonReady_Effect_Active())
        {
            Set_SummonReady_Effect(true);
            MonoSingleton<EventSysManager>.instance.inGameEvent.OnEvent((byte)Info_NavigationData.ECONDITION_INGAME_TYPE.ON_SUMMON_CARD, cachingGO);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Binds a spawned character to the card and swaps the frame card for the summon object with HP
    /// and MP bars.
    /// </summary>
    public void Summon(Char targetChar, int movCardX, Transform trCardList, Transform trDragDropList)
    {
        TargetChar = targetChar;

        if (_trData == null)
        {
            SetData(TargetChar.Info.PID, trCardList, trDragDropList);
        }

        _goData.SetActive(true);

        // Unit cards return to their slot and lose the ready glow.
        if (Info_Char.IsUnitPID(iPID))
        {
            MoveAnimationToInitPos();
            Set_SummonReady_Effect(false);
        }

        // Seeding fCurrentMPValue here gives ChangeMP its starting point.
        TargetChar.GetHP_Energy_RatioForCardUI(out fCurrentHPValue, out fCurrentMPValue);

        sCardSummonObject.Slider_HP.value = fCurrentHPValue;
        sCardSummonObject.Slider_MP.value = fCurrentMPValue;
        if(!TargetChar.IsSummonerChar())
        {
            sCardFrameObject.goCardObject.SetActive(false);
        }
        sCardSummonObject.goCardObject.SetActive(true);
    }

    /// <summary>
    /// Starts 800 units to the right in local space and tweens in from there.
    /// </summary>
    void MoveAnimationAppearCard()
    {
        cachingTR.localPosition = new Vector3(800, 0, 0);

        MoveAnimationToInitPos();
    }

    void MoveAnimationToInitPos()
    {
        // The manager returns the x position this card should tween to.
        int InitPositionIndex = MonoSingleton<UI_InGameUI_Manager>.instance.OnCardMoveAnimationStart(nUID);
        MoveAnimationToCardPos(InitPositionIndex, MOVESPEED);
    }

    /// <summary>
    /// Moves back to the card's current slot at the default speed of 0.1 seconds.
    /// </summary>
    void MoveAnimationToCardPos()
    {
        int CardIndex = MonoSingleton<UI_InGameUI_Manager>.instance.GetCardIndex(nUID);
        MoveAnimationToCardPos(MonoSingleton<UI_InGameUI_Manager>.instance.CalcMoveCard(CardIndex));
    }

    public void MoveAnimationToCardPos(int posX, float speed = 0.1f)
    {
        // While a summon move is running, moves back to a slot are ignored, so the pending summon
        // is not cancelled.
        if (bCardMoveAfterSummon)
            return;

        bCardMoveAfterSummon = false;
        MoveAnimation(new Vector3(posX, 0, 0), speed);
    }

    /// <summary>
    /// Counts this card in the manager's moving-summon count, which makes OnClick reject clicks
    /// until TweenMovingEnd decrements it.
    /// </summary>
    void MoveAnimationToSummonPos()
    {
        if (bCardMoveAfterSummon)
            return;

        MonoSingleton<UI_InGameUI_Manager>.instance.CloseSkillTooltips();
        MonoSingleton<UI_InGameUI_Manager>.instance.IncMoveSummonCardCount();
        bCardMoveAfterSummon = true;
        MoveAnimation(vecCardMovePos, MOVESPEED);
    }

    /// <summary>
    /// Stops coroutines on the tween component, moves the card onto the drag panel, and restarts
    /// the tween toward pos.
    /// </summary>
    void MoveAnimation(Vector3 pos, float speed)
    {
        tweenMove.StopAllCoroutines();
        bCardMove = true;
        MoveDragPanel(true);

        TweenPosition.Begin(_goThis, speed, pos);
    }

    /// <summary>
    /// Finishes a summon after the move; when isValid is set (already summoned, skill button mode,
    /// or CheckSummonCost failing) the card only returns to its slot.
    /// </summary>
    public void DoSummonCardToChar()
    {
        if (MonoSingleton<CharManager>.instance.isSummonerDead)
            return;

        bool isValid = false;

        if (bSummonComplete)
            isValid = true;
        else if (MonoSingleton<SkillManager>.instance.bBtnSkill)
            isValid = true;
        else if (!MonoSingleton<UI_InGameUI_Manager>.instance.CheckSummonCost(sCharInfo, iNeedCost))
            isValid = true;

        if (isValid)
        {
            MoveAnimationToCardPos();
            return;
        }

        // The spawn animation, sequence removal and bSummonComplete all happen before the actual
        // Summon_CardPlayer call.
        Summoner_Spawn_Animation_Play();

        MonoSingleton<UI_InGameUI_Manager>.instance.RemoveSummonSeq();
        bSummonComplete = true;
        MonoSingleton<BattleCryEfxMgr>.instance.OnCompleteBattleCryEfx(nUID, this);
        StartCoroutine(CompleteBattleCry());
        
        // Re-checked after the spawn animation call, and only then is the spawn counted and the
        // character summoned.
        if (!MonoSingleton<CharManager>.instance.isSummonerDead)
        {
            MonoSingleton<StageManager>.instance.Add_SpawnCard_Count();
            MonoSingleton<CharManager>.instance.Summon_CardPlayer(this, nUID, iPID, true, iBattleCrySkillIndex);
            // Later reads of Check_Use_MagicSquare see the ONESELF target after this.
            _targetType = Info_Skill.eBATTLE_CRY_TARGET.ONESELF;
        }
    }

    /// <summary>
    /// Arena summon with no card movement: checks cost, completes the battle cry and summons, then
    /// fetches the skill widget the manager finds after resorting the deck.
    /// </summary>
    public void OnSummon_Arena()
    {
        if (bSummonComplete) return;
        if (!MonoSingleton<UI_InGameUI_Manager>.instance.CheckSummonCost(sCharInfo, iNeedCost)) return;

        {
            MonoSingleton<BattleCryEfxMgr>.instance.OnCompleteBattleCryEfx(nUID, null);
            // Started by name, so Stop_Card_Coroutine's name-based StopCoroutine can stop this
            // run.
            StartCoroutine("CompleteBattleCry");

            bSummonComplete = true;
            MonoSingleton<CharManager>.instance.Summon_CardPlayer(this, nUID, iPID, false, 0);
            uiSkillInfo = MonoSingleton<UI_InGameUI_Manager>.instance.SortSummonDeckAndFindUICardSkill(nUID);
        }

    }

    /// <summary>
    /// Restores the in-game time scale right away and clears the battle cry skill target half a
    /// second later.
    /// </summary>
    IEnumerator CompleteBattleCry()
    {
        TimeUtil.InGamePlayTimeScale_Restore();
        yield return new WaitForSeconds(0.5f);
        MonoSingleton<BattleCryEfxMgr>.instance.ResetSkillTarget(nUID);
    }

    public void Summoner_Spawn_Animation_Play()
    {
        MonoSingleton<CharManager>.instance.MySummoner_Spawn_Animation_Play(iBattleCrySkillIndex);
    }

    public void ReadyBattleCry()
    {
        MonoSingleton<UI_InGameUI_Manager>.instance.ReadyBattleCry(nUID, sCharInfo.CardType.AttrType, iBattleCrySkillIndex, iNeedCost);
    }

    public void ReleaseBattleCry()
    {
        MonoSingleton<UI_InGameUI_Manager>.instance.ReleaseBattleCry(nUID);
    }

    /// <summary>
    /// Only updates while a character is bound and the card object is active.
    /// </summary>
    public void SetHP()
    {
        if (TargetChar == null)
            return;

        if (_goThis.activeSelf)
        {
            ChangeHP();
        }
    }

    /// <summary>
    /// Returns whether this was the summoner card; the summoner card stays visible but grayed with
    /// empty bars, while a unit card is unbound and hidden.
    /// </summary>
    public bool SetDead()
	{
		Box_Col.enabled = false;
        Set_SummonReady_Effect(false);
        bool bIsSummoner = Info_Char.IsSummonerPID(iPID);
        if (bIsSummoner)
        {
            cardState = ECHARSTATE.NORMAL;
            // Index 0, the NORMAL texture.
            sCardSummonObject.Tex_CharIcon.mainTexture = Tex_CharState[(byte)cardState];
            sCardSummonObject.Slider_HP.value = 0;
            sCardSummonObject.Slider_MP.value = 0;
            var grayShader = Shader.Find(c_grayShaderName);
            sCardSummonObject.Tex_CharIcon.shader = grayShader;
            MonoSingleton<UI_InGameUI_Manager>.instance.OnSummonerDead(grayShader);
            Sprite_Dead.gameObject.SetActive(true);
            Visible_Effect(false);
        }
        else
        {
            TargetChar = null;
            SetActiveState(false);
        }

        return bIsSummoner;
    }

    /// <summary>
    /// Slider takes HP as a fraction of MaxHP; for example 250 HP of 1000 gives 0.25, and zero or
    /// negative HP gives 0.
    /// </summary>
    void ChangeHP()
    {
        if (TargetChar == null || TargetChar.IsDead())
        {
            sCardSummonObject.Slider_HP.value = 0;
            return;
        }

        if (sCardSummonObject.Slider_HP != null)
        {
            float fHPValue = TargetChar.GetHP();
            sCardSummonObject.Slider_HP.value = (fHPValue > 0) ? fHPValue / TargetChar.MaxHP : 0;
        }
    }

    public void SetMP()
    {
        if (_goThis.activeSelf)
        {
            ChangeMP();
        }
    }

    /// <summary>
    /// Animates the MP bar toward energy / 1000 in 0.02 steps per call rather than jumping to it.
    /// </summary>
    void ChangeMP()
    {
        if (TargetChar == null || TargetChar.IsDead())
        {
            sCardSummonObject.Slider_MP.value = 0;
            return;
        }

        float fMaxNGUIMPValue = TargetChar.GetEnergyValue() / 1000.0f;
        // Rounds the target to two decimals; for example energy 456 gives 0.456, then 45.6 rounds
        // to 46, giving 0.46.
        fMaxNGUIMPValue = Mathf.Round(fMaxNGUIMPValue * 100) / 100.0f;
        if (sCardSummonObject.Slider_MP.value >= fMaxNGUIMPValue)
        {
            sCardSummonObject.Slider_MP.value -= 0.02f;
        }
        else
        {
            // For example target 0.46 with previous 0.40 differs by 0.06, so the bar steps to
            // 0.42; within 0.03 it stops stepping and the skill card rechecks whether its skill
            // can be used.
            if (0.03f < Math.Abs(fMaxNGUIMPValue - fCurrentMPValue))
            {
                sCardSummonObject.Slider_MP.value += 0.02f;
            }
            else
            {
                UI_InGameUI_CardSkill skillCardInfo = MonoSingleton<UI_InGameUI_Manager>.instance.FindUICardSkill(nUID);
                if (skillCardInfo != null) skillCardInfo.CheckUseSkillState();
            }
        }

        // Rounds to two decimals so repeated 0.02 steps do not drift in float.
        sCardSummonObject.Slider_MP.value = Mathf.Round(sCardSummonObject.Slider_MP.value * 100) / 100.0f;

        // Changes in the summoner's energy make the manager refresh summon readiness.
        if (TargetChar.IsSummonerChar() && (fCurrentMPValue != sCardSummonObject.Slider_MP.value))
        {
            MonoSingleton<UI_InGameUI_Manager>.instance.CheckSummonState(true);
        }

        fCurrentMPValue = sCardSummonObject.Slider_MP.value;
    }

    /// <summary>
    /// Summoning needs an unsummoned card, an active battle, the summoner's approval for this PID,
    /// and fewer than five player characters on the field.
    /// </summary>
    public bool CheckSummonState()
    {
        //계약완료시 더이상 카드를 둘 필요 없음
        if (bSummonComplete)
            return false;

        //스테이지에서 아직 소환가능한 위치를 구하지 못하니까 
        if (!MonoSingleton<StageManager>.instance.bBattle)
            return false;

        if (!MonoSingleton<CharManager>.instance.MySummoner_IsSummonerEnableSummon(this, iPID))
            return false;

        int size = MonoSingleton<CharManager>.instance.GetOnlyPlayerCount();
        if (size >= 5)
            return false;

        return true;
    }

    public bool Check_SummonComplete()
    {
        return bSummonComplete;
    }

    /// <summary>
    /// Tween callback; if the summoner is dead it returns before clearing bCardMove, so the card
    /// stays flagged as moving and on the drag panel.
    /// </summary>
    void TweenMovingEnd()
    {
        if (MonoSingleton<CharManager>.instance.isSummonerDead)
            return;

        bCardMove = false;
        MoveDragPanel(false);
        
        // A finished summon move releases the click lock, resolves the battle cry target, plays
        // the fade-out at vecCardMovePos and summons.
        if (bCardMoveAfterSummon)
        {
            MonoSingleton<UI_InGameUI_Manager>.instance.DecMoveSummonCardCount();
            
            Info_Skill.Master_Skill sSkillInfo;
            bool foundSkill = MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iBattleCrySkillIndex, out sSkillInfo);
            if (foundSkill) _targetType = Info_Skill.ConvSkillTargetToBattleCryTarget(sSkillInfo.eTagetType);

            bCardMoveAfterSummon = false;
            MonoSingleton<UI_InGameUI_Manager>.instance.Show_CardFadeOutEffect(vecCardMovePos, Vector3.one);
            sCardFrameObject.Efx_SummonReady_Drag.SetActive(false);
            DoSummonCardToChar();
        }
        else
        {
            DoSummonIfEnable();
        }
    }

    public Transform GetDataParent()
    {
        return _trData;
    }

    public Char GetTarget()
    {
        return TargetChar;
    }

    public int GetSummonNeedMP()
    {
        return iNeedCost;
    }

	public bool GetActiveState()
	{
		return _goData.activeInHierarchy;
	}

	public void SetActiveState(bool bstate)
	{
		_goData.SetActive(bstate);
	}

    /// <summary>
    /// For a visible, unsummoned card, lights the ready state when summoning is allowed and resets
    /// it otherwise.
    /// </summary>
    public void DoSummonIfEnable()
    {
        bool bSummon = GetSummonState();
        if (!bSummon)
        {
            if (!GetActiveState())
                return;

            if (CheckSummonState())
            {
                ReadySummon();
            }
            else
            {
                PrepareSummon();
            }
        }
    }

    /// <summary>
    /// Counts as summoned only while Data is active in the hierarchy and the summon object is
    /// active.
    /// </summary>
    public bool GetSummonState()
    {
        if (!_goData.activeInHierarchy)
        {
            return false;
        }
        return sCardSummonObject.goCardObject.activeSelf;
    }

    /// <summary>
    /// Swaps the icon texture by state; does nothing without a bound character.
    /// </summary>
    public void SetCharState(ECHARSTATE estate)
    {
		if (TargetChar == null)
			return;
        switch (estate)
        {
            case ECHARSTATE.NORMAL:
                // A NORMAL request is ignored while a summoned card is ABLESKILL and energy still
                // covers iNeedSkillGauage.
                if (GetSummonState() && cardState == ECHARSTATE.ABLESKILL && TargetChar.GetEnergyValue() >= iNeedSkillGauage)
                {
                    return;
                }
                sCardSummonObject.Tex_CharIcon.mainTexture = Tex_CharState[(byte)ECHARSTATE.NORMAL];
                cardState = estate;
                break;
            case ECHARSTATE.ABLESKILL:
                // ABLESKILL only applies once summoned, and sends the unit or summoner skill
                // navigation event.
                if (GetSummonState())
                {
                    sCardSummonObject.Tex_CharIcon.mainTexture = Tex_CharState[(byte)ECHARSTATE.ABLESKILL];
                    cardState = estate;
                    if (!Info_Char.IsSummonerPID(iPID))
                    {
                        MonoSingleton<EventSysManager>.instance.inGameEvent.OnEvent((byte)Info_NavigationData.ECONDITION_INGAME_TYPE.ON_CHAR_SKILL, gameObject);
                    }
                    else
                    {
                        MonoSingleton<EventSysManager>.instance.inGameEvent.OnEvent((byte)Info_NavigationData.ECONDITION_INGAME_TYPE.ON_SUMMONER_SKILL, gameObject);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Returns true during any tween started by MoveAnimation, not only moves to the initial
    /// position.
    /// </summary>
    public bool IsMoveAnimationToInitPos()
    {
        return bCardMove;
    }

    public UISlider GetMPSlider()
    {
        return sCardSummonObject.Slider_MP;
    }

    public UITexture GetTexIcon()
    {
        return sCardSummonObject.Tex_CharIcon;
    }

    public void Set_SummonState()
    {
        Set_SummonReady_Effect(true);
    }

    public void Set_SkillNeedGauage(int iValue)
    {
        iNeedSkillGauage = iValue;
    }

    public bool Check_Summon_Complete()
    {
        return bSummonComplete;
    }

    /// <summary>
    /// Skips the summoner card and cards already summoned; the rest hide their effects and gray the
    /// frame card image.
    /// </summary>
    public void OnSummonerDead(Shader grayShader)
    {
        if (Info_Char.IsSummonerPID(iPID) || Check_Summon_Complete())
            return;

        Visible_Effect(false);

        if (sCardFrameObject.sCardObject.Tex_Char != null)
        {
            sCardFrameObject.sCardObject.Tex_Char.shader = grayShader;
        }
    }

    public void Visible_Effect(bool bVisible)
    {
        if (sCardFrameObject.efx_tr != null)
        {
            sCardFrameObject.efx_tr.gameObject.SetActive(bVisible);
        }
        if (sCardSummonObject.efx_tr != null)
        {
            sCardSummonObject.efx_tr.gameObject.SetActive(bVisible);
        }
    }

    /// <summary>
    /// Summoner cards have no frame card, so they return here; the summon guide opens only when the
    /// card is not moving.
    /// </summary>
    public void Set_SummonReady_Effect(bool bActive)
    {
        if (sCardFrameObject.goCardObject == null)
            return;

        SetActiveSummonStateEfx(bActive);

        if (bActive && !bCardMove)
        {
            MonoSingleton<UI_InGameUI_Manager>.instance.GuideOpen_Summon(cachingTR);
        }
    }

    void SetActiveSummonStateEfx(bool bActive)
    {
        sCardFrameObject.Efx_SummonReady.SetActive(bActive);
    }

    /// <summary>
    /// A unit card counts as ready while its drag effect is on; otherwise the ready effect counts
    /// only while a summoner character exists.
    /// </summary>
    public bool Get_SummonReady_Effect_Active()
    {
        if (Info_Char.IsUnitPID(iPID) && sCardFrameObject.Efx_SummonReady_Drag.activeSelf)
            return true;

        if (MonoSingleton<CharManager>.instance.Get_Summoner_Char() != null)
        {
            return sCardFrameObject.Efx_SummonReady.activeSelf;
        }

        return false;
    }

    /// <summary>
    /// Blocked outside battle, in skill button mode for unsummoned cards, and while any card is
    /// moving to summon.
    /// </summary>
    void OnClick()
    {
        if (!MonoSingleton<StageManager>.instance.bBattle)
            return;

        if (MonoSingleton<SkillManager>.instance.bBtnSkill && !bSummonComplete)
            return;

        if (MonoSingleton<UI_InGameUI_Manager>.instance.GetMoveSummonCardCount() > 0)
            return;

        // An unsummoned unit card moves to summon if ready and otherwise shows the not-enough-cost
        // message at its x; any other card uses its skill.
        if (Info_Char.IsUnitPID(iPID) && !bSummonComplete)
        {
            if (Get_SummonReady_Effect_Active())
            {
                Move_Card_SummonPos();
            }
            else
            {
                MonoSingleton<UI_InGameUI_Manager>.instance.DontMsg_NotEnoughCost(_trThis.localPosition.x);
            }
        }
        else
        {
            uiSkillInfo.OnClickSkill(iPID);
        }

        _targetType = Info_Skill.eBATTLE_CRY_TARGET.ONESELF;
    }

    /// <summary>
    /// Moves the card between the card list and the drag panel, with sorting order 5 on the drag
    /// panel and 2 in the list.
    /// </summary>
    public void MoveDragPanel(bool bDragPanel)
    {
        Transform trChangePanel = bDragPanel ? DragDropList_tr : CardList_tr;

        if (trChangePanel == _trThis.parent)
            return;

        _trThis.parent = trChangePanel;
        int order = bDragPanel ? 5 : 2;
        SortingOrderUtil.SetOrder(_goThis, order);

        // Lets NGUI widgets under the card pick up their new parent panel.
        NGUITools.MarkParentAsChanged(_goThis);
    }

    /// <summary>
    /// Depends on _targetType, which comes from the battle cry skill data and is reset to ONESELF
    /// after summon or click.
    /// </summary>
    public bool Check_Use_MagicSquare()
    {
        return Info_Skill.Check_Use_MagicSquare(_targetType);
    }

    /// <summary>
    /// Name-based stops only reach coroutines started with a string name.
    /// </summary>
    public void Stop_Card_Coroutine()
    {
        StopCoroutine("CompleteBattleCry");
        StopCoroutine("SkillPause");
    }

    /// <summary>
    /// Converts the summoner's empty area into card-panel space: for example x 1500 with round
    /// start 400 gives 1500 − 400 − 640 = 460, and y 10 gives 270.
    /// </summary>
    public void Move_Card_SummonPos()
    {
        if (MonoSingleton<Info_Manager>.instance.Char.IsValidCharPID(iPID))
        {
            vecCardMovePos = MonoSingleton<CharManager>.instance.Check_Summoner_EmptyArea(Char.PlayerTag);
            vecCardMovePos.x -= MonoSingleton<StageManager>.instance.Get_CurrRoundStartPosX();
            vecCardMovePos.x -= 640.0f;
            vecCardMovePos.y += 260.0f;
            MoveAnimationToSummonPos();
        }
    }

    public int Get_CardPID()
    {
        return iPID;
    }

    // 치트용으로만 사용
    public void Set_CardMaxSkillGauage()
    {
        // A card with no bound character has no energy to refill.
        if (TargetChar == null)
            return;

        TargetChar.Energy_RecoveryAsMax();
    }
}
