/*
 * Builds and drives the in-game battle HUD: the system menu, timer, drop items, optional raid-boss
 * panel, summoner card, cost bar, a hand of up to four unit cards and up to two spell cards.
 * OnLoadStageObject must run first to load the static prefabs. Awake then instantiates the panel
 * and wires every sub-UI, and Start splits the current deck into the summoner, waiting unit slots
 * and queued spells. Battle events come in through the public methods and keep summonCardList,
 * lstDeck and the layout counters in step. When a unit dies its hand slot is vacated, sorted to
 * the end and refilled from lstDeck. SetVisible fades the whole alpha panel in or out with a
 * per-frame coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 인게임에 추가되는 UI
/// </summary>
public class UI_InGameUI_Manager : MonoSingleton<UI_InGameUI_Manager>
{
    /// <summary>
    /// Alpha step applied once per frame by updateFadeIn/updateFadeOut, so a full fade from 0 to 1
    /// or from 1 to 0 takes about 13 frames (12 steps reach 0.96 or 0.04, and the 13th is clamped).
    /// </summary>
    const float c_PanelAlphaTick    = 0.08f;
    /// <summary>
    /// Horizontal spacing in UI units between card centres, used by CalcMoveCard and
    /// SpellCard_CalcMoveCard.
    /// </summary>
    const int CARD_WIDTH            = 140;
    /// <summary>
    /// Number of unit card slots requested from the card list and the cap on how many cards
    /// CalcMoveCard spreads across.
    /// </summary>
    const int MAX_DISPLAY_CARD      = 4;

    /// <summary>
    /// Cap on spell cards shown at once; any further spells wait in spellCardInfoList until one is
    /// used.
    /// </summary>
    const int MAX_DISPLAY_SPELL_CARD = 2;

    [SerializeField] GameObject _goInGamePanelParent;
    [SerializeField] GameObject _goPausePanelParent;

    /// <summary>
    /// Non-null only when OnLoadStageObject ran in raid mode; Awake uses that alone to decide
    /// whether to create the raid-boss panel.
    /// </summary>
    static GameObject s_RaidBossPrefab = null;

    GameObject _goAlphaPanel;           // 알파 패널에 해당하는 모든 UI를 손쉽게 처리하기 위해 사용
    UIPanel _uiAlphaPanel;

    UI_InGameUI_SysMenu _uiSysMenu;
    UI_InGameUI_LimitTime _uiLimitTime;
    UI_InGameUI_DropItemManager _uiDropItemMgr;
    UI_InGameUI_Raid_Boss _uiRaidBoss;

    UI_InGameUI_Summoner _uiSummoner;
    UI_InGameUI_CardList _uiCardList;    
    
    UI_InGameUI_GuideTooltip _uiGuideToolTip;
    UI_InGameUI_CostBar _uiCostBar;

    UI_InGameUI_UseSpellCard _uiUseSpellCard;
    UI_InGameUI_SkillTooltipMgr _uiSkillTooltipMgr;

    // 덱에서 드랍할 수 있는 카드 수
    int iDropAbleCardCount;

    /// <summary>
    /// Number of unit cards counted for hand layout; CalcMoveCard centres min(this,
    /// MAX_DISPLAY_CARD) cards. It goes up in Add_ResetCardDeck and down, never below zero, when a
    /// card's unit dies.
    /// </summary>
    int iAliveUnitCount;    

    /// <summary>
    /// bStartUseCard is false while Co_ShowDelayFirstCardSetting is revealing cards, and
    /// CheckSummonState does nothing until it is true or the stage has started. bCallStartUseCard
    /// records that the reveal was requested, so OnEnable can run it again if disabling the object
    /// stopped it.
    /// </summary>
    bool bStartUseCard;
    bool bCallStartUseCard;

    Transform CardParent;
    Transform CardDragDropParent;

    GameObject Efx_CardFadeOut;

    /// <summary>
    /// Hand slots in display order. Each entry pairs a unit uid with its card and skill UI; an nUID
    /// of zero or less marks a slot vacated by a dead unit that DropCard can refill.
    /// </summary>
    List<sSUMMON_CARD> summonCardList = new List<sSUMMON_CARD>();

    GameObject _efxGameStartPref;
    GameObject _efxZeusEfx;

    /// <summary>
    /// Unit deck slots still waiting to enter the hand. After SetSummoner the summoner slot and the
    /// spell slots have been taken out, so index 0 is always the next card to deal.
    /// </summary>
    List<BrivaFen.DeckSlot> lstDeck = new List<BrivaFen.DeckSlot>();

    /// <summary>
    /// Counter raised and lowered by callers around card move animations; DecMoveSummonCardCount
    /// keeps it from going negative.
    /// </summary>
    int iMoveSummonCard_Count = 0;

    /// <summary>
    /// Queue of spell cards not yet on screen; CreateSpellDeck and Use_SpellCard always take from
    /// index 0.
    /// </summary>
    List<UI_InGameUI_SpellCard.SpellInfo_Card> spellCardInfoList = new List<UI_InGameUI_SpellCard.SpellInfo_Card>();
    /// <summary>
    /// Spell cards currently on screen, identified by the hash of their GameObject so Use_SpellCard
    /// can remove the one that was played.
    /// </summary>
    List<SPELL_CARD> lstSpellCard = new List<SPELL_CARD>();

    /// <summary>
    /// Target visibility of the main UI. The alpha fade, the cost bar and the card effects all read
    /// it, so it changes only through SetVisible.
    /// </summary>
    bool _isVisibleMainUI = true;

    /// <summary>
    /// Unit uids in the order they entered the hand. Outside the arena Set_UseCard auto-summons
    /// only the uid of the first positive entry, and RemoveSummonSeq drops that entry.
    /// </summary>
    public List<long> uidSeqList = new List<long>();

    /// <summary>
    /// Loaded by OnLoadStageObject and cleared in OnDestroy, so each stage must call
    /// OnLoadStageObject again before this component's Awake instantiates it.
    /// </summary>
    static GameObject s_Panel_InGameDataPrefab = null;

    /// <summary>
    /// Static preload step for a stage; it has to run before Awake because Awake instantiates
    /// s_Panel_InGameDataPrefab and checks s_RaidBossPrefab. The raid prefab is set to null outside
    /// raid mode, so a value left from an earlier stage cannot carry over.
    /// </summary>
    public static void OnLoadStageObject()
    {
        s_Panel_InGameDataPrefab = SR_Global.Resource_Load_Test("Prefab/UI/InGame/Panel/Panel_InGameData") as GameObject;
        if (MonoSingleton<Info_Manager>.instance.Map.Check_GameMode(Info_Map.EGAME_MODE_TYPE.RAID, true))
        {
            s_RaidBossPrefab = SR_Global.Resource_Load_Test("Prefab/UI/InGame/Raid_Boss") as GameObject;
        }
        else
        {
            s_RaidBossPrefab = null;
        }

        UI_InGameUI_SysMenu.OnLoadStageObject();
    }

    public bool isPausedPanelVisible
    {
        get
        {
            // Returns false while the system menu is not yet wired, for example before Awake has
            // finished.
            return (_uiSysMenu == null) ? false : _uiSysMenu.isPausedPanelVisible;
        }
    }

    /// <summary>
    /// Instantiates the data panel and wires each sub-UI by child name. The prefab must contain
    /// every named child, because each lookup result is dereferenced with no null check. Sub-UI
    /// Init calls run here so that Start and SetSummoner find them ready.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        
        // The panel prefab comes from the static field, so OnLoadStageObject must already have run
        // for this stage.
        GameObject go_Data = NGUITools.AddChild(_goInGamePanelParent, s_Panel_InGameDataPrefab);
        Transform tr_Data = go_Data.transform;
        Transform tr_Data_AlphaPanel = tr_Data.FindChild("AlphaPanel");

        _goAlphaPanel = tr_Data_AlphaPanel.gameObject;        
        Transform tr_Data_AlphaPanel_Top = tr_Data_AlphaPanel.FindChild("Top");
        Transform tr_Data_AlphaPanel_Bottom = tr_Data_AlphaPanel.FindChild("Bottom");
        Transform tr_Data_AlphaPanel_Top_SystemMenu = tr_Data_AlphaPanel_Top.FindChild("System_Menu");
        Transform tr_Data_AlphaPanel_Top_StageInfo = tr_Data_AlphaPanel_Top.FindChild("StageInfo");
        Transform tr_Data_AlphaPanel_Top_LimitTime = tr_Data_AlphaPanel_Top.FindChild("LimitTime");
        Transform tr_Data_AlphaPanel_Top_DropItemManager = tr_Data_AlphaPanel_Top.FindChild("DropItem");
        Transform tr_Data_AlphaPanel_Bottom_Summoner = tr_Data_AlphaPanel_Bottom.FindChild("Summoner");
        Transform tr_Data_AlphaPanel_Bottom_CostBar = tr_Data_AlphaPanel_Bottom.FindChild("CostBar");
        Transform tr_Data_AlphaPanel_Bottom_CardList = tr_Data_AlphaPanel_Bottom.FindChild("CardList");
        Transform tr_Data_AlphaPanel_Bottom_GuidTip = tr_Data_AlphaPanel_Bottom.FindChild("GuideTooltip");
        Transform tr_Data_Efx = tr_Data.FindChild("Efx");

        _uiAlphaPanel = _goAlphaPanel.GetComponent<UIPanel>();

        // The skill tooltip manager sits outside the AlphaPanel, so SetVisible's alpha fades do
        // not hide it.
        _uiSkillTooltipMgr = tr_Data.FindChild("Tips/SkillToolTips").GetComponent<UI_InGameUI_SkillTooltipMgr>();
        _uiSkillTooltipMgr.InitObject();

        // Match mode moves the limit timer and later hides the stage name, unless the stage is a
        // tutorial or a raid.
        bool isMatchMode = MonoSingleton<Info_Manager>.instance.Map.Check_MatchMode();

        _uiSysMenu = tr_Data_AlphaPanel_Top_SystemMenu.GetComponent<UI_InGameUI_SysMenu>();
        // The pause panel parent is passed in so that the system menu can own the pause UI outside
        // this panel tree.
        _uiSysMenu.Init(_goPausePanelParent);
        _uiLimitTime = tr_Data_AlphaPanel_Top_LimitTime.GetComponent<UI_InGameUI_LimitTime>();
        _uiLimitTime.InitPos( isMatchMode );
        // Hands the timer widget to StageManager, which drives the countdown from then on.
        MonoSingleton<StageManager>.instance.LimitTime_Init(_uiLimitTime);

        UICommon.SetInGameStageNameLabel(tr_Data_AlphaPanel_Top_StageInfo);

        _uiDropItemMgr = tr_Data_AlphaPanel_Top_DropItemManager.GetComponent<UI_InGameUI_DropItemManager>();
        _uiDropItemMgr.Init();

        _uiSummoner = tr_Data_AlphaPanel_Bottom_Summoner.GetComponent<UI_InGameUI_Summoner>();
        _uiSummoner.Init();
        
        _uiCostBar = tr_Data_AlphaPanel_Bottom_CostBar.GetComponent<UI_InGameUI_CostBar>();
        _uiCostBar.Init(this.cachingTR);

        _uiCardList = tr_Data_AlphaPanel_Bottom_CardList.GetComponent<UI_InGameUI_CardList>();
        _uiCardList.Init(MAX_DISPLAY_CARD, MAX_DISPLAY_SPELL_CARD);

        _uiGuideToolTip = tr_Data_AlphaPanel_Bottom_GuidTip.GetComponent<UI_InGameUI_GuideTooltip>();
        _uiGuideToolTip.Init();

        // Both card transforms are passed to every card Init and Summon call, and DropCard uses
        // CardParent's child count to see whether any card UI exists.
        CardParent = tr_Data_AlphaPanel_Bottom_CardList;        
        CardDragDropParent = tr_Data_AlphaPanel_Bottom_CardList.Find("DragDrop");

        // A single shared fade-out effect object, moved and restarted by Show_CardFadeOutEffect
        // for each card.
        Efx_CardFadeOut = CardDragDropParent.FindChild("efx_ui_sum_card_out").gameObject;

        _uiUseSpellCard = tr_Data.FindChild("UseSpellCard").GetComponent<UI_InGameUI_UseSpellCard>();
        _uiUseSpellCard.InitObject();

        // 게임 시작시 이펙트
        _efxGameStartPref = tr_Data_Efx.FindChild("efxUI_gamestart_rush").gameObject;
        // Kept hidden until PlayGameStartEffect shows it.
        _efxGameStartPref.SetActive( false );

        // Picks the localized or default combine effect variant once;
        // co_Check_Zeus_CombineCard_Black only toggles the chosen one.
        if (MonoSingleton<Info_Manager>.instance.String.IsCurrLanguageKorean())
        {
            _efxZeusEfx = tr_Data_Efx.FindChild("ZeusEfx/efx_ui_comb_123Zeus_kor").gameObject;
        }
        else
        {
            _efxZeusEfx = tr_Data_Efx.FindChild("ZeusEfx/efx_ui_comb_123Zeus").gameObject;
        }

        GameObject stageInfo_Obj = tr_Data_AlphaPanel_Top_StageInfo.gameObject;

        // Checked in priority order: a tutorial hides the top info widgets and gets no raid panel
        // even when the raid prefab is loaded; otherwise raid mode adds the boss panel; otherwise
        // match mode only hides the stage name.
        if (Info_NavigationData.IsTutorialStage)
        {
            stageInfo_Obj.SetActive(false);
            _uiLimitTime.SetActive(false);
            _uiDropItemMgr.SetActive(false);
        }
        else if (s_RaidBossPrefab != null)
        {
            // Parented under the AlphaPanel so the raid panel fades together with the rest of the
            // main UI.
            GameObject go_RaidBoss = NGUITools.AddChild(tr_Data_AlphaPanel.gameObject, s_RaidBossPrefab);
            _uiRaidBoss = go_RaidBoss.GetComponent<UI_InGameUI_Raid_Boss>();
            _uiRaidBoss.Init();
        }
        else if( isMatchMode == true )
        {
            // 스테이지 이름 지우기
            stageInfo_Obj.SetActive(false);
        }

        _isVisibleMainUI = true;

        MonoSingleton<BattleCryEfxMgr>.instance.SetPlayBattleCry(false);

        HudMgr.Preload(cachingGO, 5, 1, 2, 1);
    }

    /// <summary>
    /// Releases the list contents and clears both static prefabs, so a later stage has to reload
    /// them through OnLoadStageObject.
    /// </summary>
    protected override void OnDestroy()
    {
        Util.ListDeleteAll<sSUMMON_CARD>(summonCardList);
        Util.ListDeleteAll<BrivaFen.DeckSlot>(lstDeck);
        Util.ListDeleteAll<UI_InGameUI_SpellCard.SpellInfo_Card>(spellCardInfoList);
        Util.ListDeleteAll<SPELL_CARD>(lstSpellCard);

        s_Panel_InGameDataPrefab = null;
        s_RaidBossPrefab = null;
        _uiAlphaPanel = null;
        _uiSysMenu = null;
        _uiLimitTime = null;
        _uiDropItemMgr = null;
        _uiRaidBoss = null;
        _uiCostBar = null;
        _uiSummoner = null;
        _uiGuideToolTip = null;
        _uiUseSpellCard = null;
        _uiSkillTooltipMgr = null;
        CardParent = null;
        CardDragDropParent = null;
        Efx_CardFadeOut = null;
        _efxGameStartPref = null;
        _efxZeusEfx = null;

        base.OnDestroy();
    }

    void OnEnable()
    {
        // Unity stops coroutines when the object is disabled. If the first-card reveal was
        // requested but had not set bStartUseCard, it is started again from the beginning here.
        if (bCallStartUseCard && !bStartUseCard)
        {
            ShowDelayFirstCardSetting();
        }

        // Snaps the alpha to the current target with no fade, because a coroutine may have been
        // cut off mid-fade.
        adjustPanelAlpha();
    }

    void OnDisable()
    {
        adjustPanelAlpha();
    }

    /// <summary>
    /// Runs after Awake, so all card and cost UIs are wired before the deck is split and the first
    /// cards are dealt.
    /// </summary>
    void Start()
    {
        SetSummoner();
    }

    /// <summary>
    /// Takes the PID from the card UI itself, for callers that already know the hand index.
    /// </summary>
    void Summon(int iIndex, UI_InGameUI_Card uiCard, long nCard_UID, Char targetChar)
    {
        Summon(iIndex, uiCard, nCard_UID, uiCard.Get_CardPID(), targetChar);        
    }
    //! 카드 UI이미 찾아논 상태에서 소환 
    public void Summon(UI_InGameUI_Card uiCard, long nCard_UID, int iCard_PID, Char targetChar)
    {
        // Looks up the hand index from the uid; the summoner or an unknown uid gives -1, which
        // CalcMoveCard turns into offset 0. The PID is read from uiCard, as in the other
        // overloads.
        int iIndex = GetCardIndex(nCard_UID);

        Summon(iIndex, uiCard, nCard_UID, uiCard.Get_CardPID(), targetChar);
    }

    /// <summary>
    /// Common summon path. Unit cards get their hand position from CalcMoveCard, while any other
    /// PID, such as the summoner, only refreshes the cost bar. Then the card is summoned, its skill
    /// UI is initialised, every card's summon-ready state is rechecked against the new cost, and
    /// the summoner card's MP display is refreshed.
    /// </summary>
    void Summon(int iIndex, UI_InGameUI_Card uiCard, long nCard_UID, int iCard_PID, Char targetChar)
    {
		int iMovCard = 0;
        // Only unit PIDs need a target x position for the move animation; other PIDs pass 0.
        if (Info_Char.IsUnitPID(iCard_PID))
        {            
            // 이동하는 카드의 거리를 계산해서 가져옴
            iMovCard = CalcMoveCard(iIndex);            
        }
        else
        {
            // 소환할 CardUI가 존재한다면 CostBar 에 소환 비용 적용
            SetSummonCost(targetChar);            
        }

        // The card parents are passed so the card can re-parent itself between the hand and the
        // drag-drop layer.
        uiCard.Summon(targetChar, iMovCard, CardParent, CardDragDropParent);

        // 스킬 카드 세팅 - 게임 시작시에는 f값 1.0
        SetSkillData(iCard_PID, nCard_UID);

        // summonCost에 따라 카드의 소환 가능 상태 버튼 설정
        CheckSummonState();

        // The summoner card refreshes its MP after every summon, whichever card was summoned.
        UI_InGameUI_Card ui_InGameUI_Card = GetSummoner();
        if (ui_InGameUI_Card != null)
        {
            ui_InGameUI_Card.SetMP();
        }
    }

    /// <summary>
    /// Does nothing when the summoner UI is missing. Otherwise the summoner card is initialised and
    /// summoned at once with index -1, so it takes no hand-layout position.
    /// </summary>
    void SetSummonerData(long uid)
    {
        if (_uiSummoner == null)
            return;

        UI_InGameUI_Card uiCard = _uiSummoner.SetSummonerData( uid );

        uiCard.Init( uid, CardParent, CardDragDropParent );
        Summon( -1, uiCard, uid, MonoSingleton<CharManager>.instance.Get_Summoner_Char() );
    }

    //#sSUMMON_CARD 카드 데이터 생성, 리스트에 추가. 타겟 캐릭터에서 카드 선택시 사용함.
    void InstantiateCard( long nUID )
    {
        // Appending at the current count fills hand slots left to right: 0, 1, 2 and so on.
        int iIndex = summonCardList.Count;
        initSummonCard( iIndex, nUID );
    }

    /// <summary>
    /// Activates hand slot iIndex, binds it to nUID and records it in summonCardList and
    /// uidSeqList. When the card list has no slot at that index it returns a default struct and
    /// records nothing.
    /// </summary>
    private sSUMMON_CARD initSummonCard( int iIndex, long nUID )
    {
        // 덱에 있는 유닛 객체를 인스턴스화 해서 CardUI위치에 배치한다.
        GameObject cardObject = _uiCardList.GetUnitCard(iIndex);
        if (cardObject == null)
            return new sSUMMON_CARD();
        
        cardObject.SetActive(true);

        sSUMMON_CARD cardData = new sSUMMON_CARD();

        cardData.nUID = nUID;
        cardData.CardData = cardObject.GetComponent<UI_InGameUI_Card>();
        cardData.SkillData = cardObject.GetComponent<UI_InGameUI_CardSkill>();
        // Puts the skill UI in its not-yet-awakened state before the card is bound to a unit.
        cardData.SkillData.UnitAwake( false, -1 );

        cardData.CardData.Init( nUID, CardParent, CardDragDropParent);
        
        // Added before any sorting, so list order here matches the slot order from GetUnitCard.
        summonCardList.Add(cardData);

        uidSeqList.Add(nUID);

        return cardData;
    }

    /// <summary>
    /// Splits the current deck: slot 0 is the summoner and is summoned directly, spell slots go to
    /// spellCardInfoList, and unit slots remain in lstDeck for dealing. In the arena each unit and
    /// spell is also registered in a SummonInfo, which StageManager receives so the summoner's deck
    /// is run by the tick-time pattern.
    /// </summary>
    void SetSummoner()
    {
        bool isArenaMode = MonoSingleton<Info_Manager>.instance.Map.Check_GameMode(Info_Map.EGAME_MODE_TYPE.ARENA, true);

        // 소환사 카드와 소환 대기 카드로 나누기
        lstDeck = MonoSingleton<Info_Manager>.instance.Deck.CurrentDeck.GetPacketData_ImportSummoner();
        
        // 소환사 정보를 생성한다.
        SummonInfo summonerInfo = new SummonInfo();
        // Slots queued for removal after the loop, because removing from lstDeck while indexing it
        // with i would skip entries.
        List<BrivaFen.DeckSlot> lstIgnoreInfo = new List<BrivaFen.DeckSlot>();
        
        // Slots with a uid of zero or less are skipped, not removed, so they stay in lstDeck.
        for( int i = 0; i < lstDeck.Count; i++ )
        {
            if( lstDeck[i].lUID <= 0 )
                continue;

            // Index 0 is the summoner slot, which is never sorted into units or spells.
            if( i >= 1 )
            {
                // 대전 모드는 유닛과 스펠정보를 SummonInfo에 등록
                if( isArenaMode == true )
                {
                    // In the arena slot type 0 is a unit and every other type is handled as a
                    // spell.
                    if ( lstDeck[i].byDeckSlotType == 0 )
                    {
                        // 유닛 데이터로 SummonInfo 구성 
                        PlayerCharInfo playerCharInfo = MonoSingleton<Info_Manager>.instance.Card.FindCard(lstDeck[i].lUID, false);
                        SummonInfo.sDeckInfo deckInfo = new SummonInfo.sDeckInfo();
                        deckInfo.eDeckUseType = Def.EDECKSLOT_TYPE.CARD;
                        deckInfo.iPID = playerCharInfo.iCard_PID;
                        deckInfo.bReSummon = false;
                        deckInfo.bUseFlag = false;
                        // Only unit entries record their deck slot index; spell entries leave it
                        // unset.
                        deckInfo.iCardSlotIndex = i;
                        deckInfo.iNeedCost = MonoSingleton<Info_Manager>.instance.Char.Get_SummonCost(playerCharInfo.iCard_PID);
                        deckInfo.iLevel = playerCharInfo.iLevel;
                        deckInfo.byEvolution = playerCharInfo.byEvolution;
                        deckInfo.byEnhance = playerCharInfo.byEnhance;
                        summonerInfo.Add_DeckInfo(deckInfo, false);
                    }
                    else
                    {
                        // 스펠 데이터로 SummonInfo 구성.
                        PlayerSpellInfo playerSpellinfo;

                        // A spell whose uid is not among the player's spells is not registered,
                        // but it is still removed from lstDeck below.
                        if(MonoSingleton<Info_Manager>.instance.Spell.TryGetMySpell(lstDeck[i].lUID, out playerSpellinfo))
                        {
                            int iSkillPID = playerSpellinfo.GetSkillPID();

                            SummonInfo.sDeckInfo deckInfo = new SummonInfo.sDeckInfo();
                            deckInfo.eDeckUseType = Def.EDECKSLOT_TYPE.SPELL;
                            deckInfo.iPID = iSkillPID;
                            deckInfo.bReSummon = false;
                            deckInfo.bUseFlag = false;

                            int iSpellPID = MonoSingleton<Info_Manager>.instance.Spell.GetSpellInfoBySkillPID(deckInfo.iPID);

                            deckInfo.iNeedCost = MonoSingleton<Info_Manager>.instance.Spell.GetSpellCost(iSpellPID);
                            deckInfo.iLevel = 0;
                            deckInfo.byEvolution = 0;
                            deckInfo.byEnhance = 0;
                            summonerInfo.Add_DeckInfo(deckInfo, false);

                            if (deckInfo.eDeckUseType == Def.EDECKSLOT_TYPE.SPELL && iSkillPID > 0)
                            {
                                // 스펠카드 스킬 데이터
                                UI_InGameUI_SpellCard.SpellInfo_Card spellCard = new UI_InGameUI_SpellCard.SpellInfo_Card(playerSpellinfo);
                                spellCardInfoList.Add(spellCard);
                            }
                        }

                        // Arena spell slots are always removed from the unit deck, whether or not
                        // the lookup succeeded.
                        lstIgnoreInfo.Add(lstDeck[i]);
                    }
                }
                else
                {
                    // Outside the arena only type 1 spell slots are split out; no SummonInfo
                    // entries are built, so summonerInfo stays empty.
                    if (lstDeck[i].byDeckSlotType == 1)
                    {
                        // 스펠 데이터로 SummonInfo 구성.
                        PlayerSpellInfo playerSpellinfo;
                        
                        if(MonoSingleton<Info_Manager>.instance.Spell.TryGetMySpell(lstDeck[i].lUID, out playerSpellinfo))
                        {
                            // 스펠카드 스킬 데이터
                            UI_InGameUI_SpellCard.SpellInfo_Card spellCard = new UI_InGameUI_SpellCard.SpellInfo_Card(playerSpellinfo);
                            spellCardInfoList.Add(spellCard);
                        }

                        // Spell slots leave lstDeck even when the spell lookup fails.
                        lstIgnoreInfo.Add(lstDeck[i]);
                    }
                }
            }
        }

        // After this loop lstDeck holds the summoner slot followed by unit slots, and slots
        // skipped for a non-positive uid stay where they were.
        for (int i = 0; i < lstIgnoreInfo.Count; i++)
            lstDeck.Remove(lstIgnoreInfo[i]);

        // 소환사 토큰(첫번째 카드)을 제외하고 생성
        SetSummonerData(lstDeck[0].lUID);
        // Removing the summoner leaves lstDeck holding only slots to be dealt, which
        // Init_Cards_SummonMode depends on.
        lstDeck.Remove(lstDeck[0]);

        // Sets the layout count. For example, with 5 unit slots left iAliveUnitCount is 5, or 6 in
        // the two explore modes.
        switch (MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode())
        {
            case Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM:
            case Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
                {
                    iAliveUnitCount = lstDeck.Count + 1; //처음 6카드가 룰렛으로 들어가서 시작할떄 소환사를 포함하지 않음.
                }
                break;
            default:
                {
                    iAliveUnitCount = lstDeck.Count;
                }
                break;
        }

        // Order matters: units are dealt from lstDeck before the spell hand is built, and both
        // happen before the summoner info is registered.
        Init_Cards_SummonMode();
        CreateSpellDeck();

        // In the arena the player's summoner is listed with the opponent's, at the place it is added.
        summonerInfo.Init_Summoner(MonoSingleton<CharManager>.instance.Get_Summoner_Char(), SummonInfo.eUseSummonerType.PLAYER, Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME, isArenaMode ? MonoSingleton<StageManager>.instance.Get_SummonerInfoCount() : 0);

        // 소환사 소환 정보 등록.
        if( isArenaMode == true )
        {
            // Only arena mode hands the SummonInfo to StageManager and initialises account skills
            // for the player.
            MonoSingleton<StageManager>.instance.Add_SummonerInfo(summonerInfo);
            MonoSingleton<ObjectSkillManager>.instance.InitSkill_Account_Player(null);
        }
    }

    //! 캐릭터 죽었을때 Sort 예약
    void MinusAliveUnitCount()
    {
        // Clamped at zero so that duplicate death reports cannot push the layout count negative.
        if (iAliveUnitCount > 0)
        {
            iAliveUnitCount--;
        }
    }

    /// <summary>
    /// Plays the first on-screen spell card with the given skill PID. If Use_Card throws, a warning
    /// is logged and the loop moves on to the next card with the same PID; when no card matches,
    /// nothing happens.
    /// </summary>
    public void Auto_UseSpell(int iSkillPID)
    {
        for (int i = 0; i < lstSpellCard.Count; ++i)
        {
            if (lstSpellCard[i].iSkillPID == iSkillPID)
            {
                try
                {
                    UI_InGameUI_SpellCard uiCard = lstSpellCard[i].SpellData;
                    uiCard.Use_Card();
                    break;
                }
                catch
                {
                    SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "Auto_UseSpell() Error!!! Index: {0}, PID: {1}\n", i, iSkillPID);
                }
            }
        }
    }

    /// <summary>
    /// Records the remaining-card count, then deals up to MAX_DISPLAY_CARD units from the front of
    /// lstDeck into hand slots and hides the unused slots. For example, with 6 waiting units,
    /// iDropAbleCardCount becomes 6, slots 0 to 3 are dealt, and 2 units remain.
    /// </summary>
    void Init_Cards_SummonMode()
    {
        Info_Map.EGAME_MODE_TYPE gameType = MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();

        // 초기 몇개는 특정인원까지 바로 소환하는게 있어서... 그부분 체크
        if (gameType != Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH)
        {
            // In friend matches iDropAbleCardCount keeps its default of 0, so MoveDeck lays out
            // only the active cards.
            SetDropCardCount();
        }

        // 덱 카드 최대 리스트 4개까지만
        int iCount = lstDeck.Count;
        // Capped so the dealing loop never asks for more cards than there are slots.
        if (iCount > MAX_DISPLAY_CARD)
        {
            iCount = MAX_DISPLAY_CARD;
        }

        // Loops over slots, not deck entries, so slots past the deck count are hidden as well.
        for (int i = 0; i < MAX_DISPLAY_CARD; ++i)
        {
            GameObject cardObject = _uiCardList.GetUnitCard(i);
            // Stops at the first missing slot; later slots are neither dealt nor hidden.
            if (cardObject == null)
                break;

            // 드랍되지 않는 카드는 안보이게 처리
            if( i < iCount )
            {
                // Reads lstDeck[0]: each unit card's Init takes its uid out of lstDeck
                // (RemoveSummonReadydeck), so the next uid comes to the front.
                InstantiateCard(lstDeck[0].lUID);
            }
            else
            {
                // Hidden slots get no summonCardList entry until DropCard or Add_ResetCardDeck
                // hands them a unit.
                cardObject.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Moves up to MAX_DISPLAY_SPELL_CARD spells from the front of the queue onto the screen. For
    /// example, with 3 queued spells, slots 0 and 1 are filled and 1 spell waits for Use_SpellCard.
    /// </summary>
    void CreateSpellDeck()
    {
        // 스펠 카드 최대 수 체크
        int iCount = spellCardInfoList.Count;
        if (iCount > MAX_DISPLAY_SPELL_CARD)
        {
            iCount = MAX_DISPLAY_SPELL_CARD;
        }

        int iIndex = 0;
        // Each pass removes the front entry, so index 0 always holds the next spell to show.
        while (iCount > 0)
        {
            UI_InGameUI_SpellCard.SpellInfo_Card cardInfo = spellCardInfoList[0];

            UI_InGameUI_SpellCard uiCard = Create_SpellCard(iIndex, cardInfo);

            SPELL_CARD spellCardInfo = new SPELL_CARD();
            // The GameObject hash becomes the card's identity, which Use_SpellCard later matches
            // to remove it.
            spellCardInfo.iHashValue = uiCard.gameObject.GetHashCode();
            spellCardInfo.iSkillPID = cardInfo.iSkillPID;
            spellCardInfo.SpellData = uiCard;
            lstSpellCard.Add(spellCardInfo);

            spellCardInfoList.Remove(cardInfo);

            iCount--;
            iIndex++;
        }
    }

    /// <summary>
    /// Adds a unit back to the end of the waiting deck, counts it for layout, lets DropCard put the
    /// front of the deck into a vacated hand slot and then animates the hand into its new
    /// positions.
    /// </summary>
    public void Add_ResetCardDeck( long _lUID )
    {
        Debug.Log("Add_ResetCardDeck");
		
		BrivaFen.DeckSlot deckSlot = new BrivaFen.DeckSlot();
		deckSlot.byDeckSlotType = (byte)Def.EDECKSLOT_TYPE.CARD;
		deckSlot.lUID = _lUID;
		
		// Appended at the end, so units already waiting are dealt first.
		lstDeck.Add( deckSlot );
        iAliveUnitCount++;

        // DropCard must run before MoveDeck so that the refilled slot is included in the layout
        // pass.
        DropCard();

        MoveDeck();
    }

    /// <summary>
    /// Refills the first vacated hand slot, one whose nUID is zero or less, with the uid at the
    /// front of lstDeck. It does nothing while the summoner is dead, while the deck is empty or
    /// while CardParent has no children.
    /// </summary>
    void DropCard()
    {
        if (MonoSingleton<CharManager>.instance.MySummoner_IsDead())
            return;

        // 카드 없으면 통과
        if (lstDeck.Count == 0)
        {
            return;
        }

        // 카드 리스트 없으면 통과
        if (CardParent.childCount == 0)
        {
            return;
        }

        // Fills at most one slot per call; the loop breaks after the first vacated entry.
        for (int i = 0; i < summonCardList.Count; i++)
        {
            if (summonCardList[i].nUID <= 0)
            {
                // sSUMMON_CARD is a struct, so the list returns a copy; the change only takes
                // effect because it is written back into the list.
                sSUMMON_CARD prevInfo = summonCardList[i];
                prevInfo.nUID = lstDeck[0].lUID;
                summonCardList[i] = prevInfo;

                prevInfo.SkillData.SkillReadyVisible( false );
                prevInfo.CardData.Init( prevInfo.nUID, CardParent, CardDragDropParent );
                prevInfo.CardData.PrepareSummon( true );

                // The refilled uid joins the end of the auto-summon order.
                uidSeqList.Add(prevInfo.nUID);

                break;
            }
        }
    }

    /// <summary>
    /// Animates the hand cards, over 0.1 s each, to consecutive layout positions. While
    /// iDropAbleCardCount is positive every entry gets a position; once it reaches zero, inactive
    /// cards are skipped so the active ones close up. For example, with 3 of 4 cards active and 3
    /// alive units, they move to -140, 0 and 140.
    /// </summary>
    void MoveDeck()
    {
        int iMoveCardCount = 0;
        for (int i = 0; i < summonCardList.Count; i++)
        {
            bool bVisible = true;

            // While undealt cards remain, every slot keeps its position, including an inactive
            // one.
            if (iDropAbleCardCount <= 0)
            {
                bVisible = summonCardList[i].CardData.GetActiveState();
            }

            if (bVisible)
            {
                // Positions come from the count of cards placed so far, not the list index, so
                // skipped cards leave no gap.
                summonCardList[i].CardData.MoveAnimationToCardPos(CalcMoveCard(iMoveCardCount), 0.1f);
                iMoveCardCount++;
            }
        }
    }

    /// <summary>
    /// Runs through InvokeSortDeadDeck one second after a death, and does nothing when the hand is
    /// empty.
    /// </summary>
    void sortDeadDeck()
    {
        if (summonCardList.Count == 0)
            return;

        // Sorts by active state, so cards whose unit died move behind the active ones before the
        // freed slot is refilled.
        N_Sort(summonCardList, false);

        DropCard();

        MoveDeck();
    }

    /// <summary>
    /// Sorts by summon state so that cards reporting false move to the end, then re-lays out the
    /// hand; unlike sortDeadDeck it does not refill any slot.
    /// </summary>
    void sortSummonDeck()
    {
        if (summonCardList.Count == 0)
            return;

        N_Sort(summonCardList, true);

        MoveDeck();
    }

    //! 죽어서 사라진 카드는 밑으로 가게...
    void N_Sort(List<sSUMMON_CARD> DestSort, bool bSummonState)
    {
        // Index of the first card whose check is false; nothing before it needs to move.
        int iIndex = -1;
        for (int i = 0; i < DestSort.Count; i++)
        {
            // Finds the first card whose state check returns false. If no card returns false,
            // iIndex stays -1 and nothing is sorted.
            if (GetCardFunc(bSummonState, i)() == false)
            {
                iIndex = i;
                break;
            }
        }

        if (iIndex < 0)
            return;

        // Runs one pass per list element for as long as the card at iIndex still reports false.
        // Example by active state: [T,F,F,T] becomes [T,F,T,F] after the first pass and [T,T,F,F]
        // after the second, when index 1 reports true and further passes are skipped.
        for (int i = 0; i < DestSort.Count; i++)
        {
            if (GetCardFunc(bSummonState, iIndex)() == false)
            {
                sort(DestSort, iIndex, bSummonState);
            }
        }
    }

    /// <summary>
    /// One pass from startindex to the end: each card whose next neighbour reports true is swapped
    /// with it, and the pass goes past a neighbour that reports false. A false card therefore moves
    /// right past true ones; [F,T,T] becomes [T,T,F] in one pass. The checks read summonCardList,
    /// so DestSort must be that same list, as it is in both callers.
    /// </summary>
    void sort(List<sSUMMON_CARD> DestSort, int startindex, bool bSummonState)
    {
        sSUMMON_CARD tempSwapCard = new sSUMMON_CARD();
        for (int i = startindex; i < DestSort.Count - 1; i++)
        {
            if (GetCardFunc(bSummonState, i + 1)() == false)
                continue;

            sSUMMON_CARD prev = DestSort[i];
            sSUMMON_CARD next = DestSort[i + 1];

            tempSwapCard = prev;
            prev = next;
            next = tempSwapCard;

            // The swapped copies are written back because list elements are structs.
            DestSort[i] = prev;
            DestSort[i + 1] = next;
        }
    }

    /// <summary>
    /// Forwards the cost check to CharManager and, only when it passes, refreshes every card's
    /// summon-ready state.
    /// </summary>
    public bool CheckSummonCost( Info_Char.Master_Char charInfo, int needCost )
    {
        bool result = MonoSingleton<CharManager>.instance.MySummoner_IsSummonCostNeedCheck(charInfo, needCost);
        if (result)
        {
            CheckSummonState();
        }
        
        return result;
    }

    /// <summary>
    /// Returns the chosen state getter bound to the card at index in summonCardList, so N_Sort and
    /// sort re-read the state after each swap.
    /// </summary>
    SortFunc GetCardFunc(bool bSummonState, int index)
    {
        if (bSummonState)
        {
            return summonCardList[index].CardData.GetSummonState;
        }

        return summonCardList[index].CardData.GetActiveState;
    }

    /// <summary>
    /// Starts the remaining-card counter at the full waiting deck size and shows it on the cost
    /// bar.
    /// </summary>
    void SetDropCardCount()
    {
        iDropAbleCardCount = lstDeck.Count;

        refreshRemainCardCount();
    }

    /// <summary>
    /// Refreshes the cost bar from the player's current summoner.
    /// </summary>
    public void SetSummonCost()
    {
        SetSummonCost( MonoSingleton<CharManager>.instance.Get_Summoner_Char() );
    }

    /// <summary>
    /// Shows the summoner's current and max cost, then rechecks summon readiness with the
    /// spawn-motion rule. With no summoner the label shows "0" and no card state is changed.
    /// </summary>
    void SetSummonCost(Char Summoner)
    {
        if (_uiCostBar == null)
            return;

        if (Summoner != null)
        {
            int maxCost = Summoner.Get_MaxSummonCost();
            int currCost = Summoner.Get_SummonCost();

            _uiCostBar.SetCost(currCost, maxCost, _isVisibleMainUI);

            // Max 소환 코스트를 적용하고 소환 가능 상태를 체크하는 버튼 설정
            CheckSummonState(true);
        }
        else
        {
            // No readiness check is run without a summoner, so card states are left as they were.
            _uiCostBar.SetCostLabel("0");
        }
    }

	//! 소환사가 죽을때 CardUI들 흑백처리
	public void OnSummonerDead(Shader grayShader)
	{
        // Grays out every unit and spell card in the hand; the summoner card UI is not part of
        // either list.
        for( int i = 0; i < summonCardList.Count; i++ )
        {
            summonCardList[i].OnSummonerDead( grayShader );
        }

        for( int i = 0; i < lstSpellCard.Count; i++ )
        {
            lstSpellCard[i].OnSummonerDead( grayShader );
        }
	}

    /// <summary>
    /// UIPanel을 조정하는 함수의 시그니처
    /// </summary>
    /// <remarks>
    /// ref 변수는 반드시 0.0f~1.0f 사이의 값을 가져야 함
    /// </remarks>
    private delegate bool FuncUpdatePanelAlpha(ref float alpha);

    /// <summary>
    /// Switches the main UI's visibility and fades the alpha panel toward it. Showing is refused
    /// after the game has ended, and a request for the current state returns at once.
    /// </summary>
    public void SetVisible(bool bVisible)
    {
        // After game end the UI can only be hidden; co_UpdateAlphaPanel then deactivates the
        // object when the fade finishes.
        if( MonoSingleton<StageManager>.instance.isGameEnd == true && bVisible == true )
        {
            return;
        }

        // Stops repeated calls from restarting the fade coroutine.
        if( _isVisibleMainUI == bVisible )
        {
            return;
        }

        _isVisibleMainUI = bVisible;

        if( _uiSysMenu != null && bVisible == false )
        {
            _uiSysMenu.HideGuildBuffTooltip();
        }

        for (int i = 0; i < summonCardList.Count; i++)
        {
            summonCardList[i].Visible_Effect(bVisible);
        }

        for (int i = 0; i < lstSpellCard.Count; i++)
        {
            lstSpellCard[i].Visible_Effect(bVisible);
        }

        if (_uiSummoner != null)
        {
            _uiSummoner.SetVisibleEffect(bVisible);
        }

        if (_uiCostBar != null)
        {
            _uiCostBar.SetVisibleEffect(bVisible);
        }

        if (bVisible == false)
        {
            if (_uiGuideToolTip != null)
                _uiGuideToolTip.SetActive(false);
        }

        // The panel must be active so the fade can be seen; after a fade-out it stays active at
        // alpha 0.
        if (!_goAlphaPanel.activeSelf)
        {
            _goAlphaPanel.SetActive(true);
        }

        // Coroutines cannot run on an inactive object, so the alpha is set directly in that case.
        if (activeInHierarchy)
        {
            // 이미 코루틴이 실행중인 경우에 대한 처리
            StopCoroutine("co_UpdateAlphaPanel");
            StartCoroutine("co_UpdateAlphaPanel");  // 알파값 변화에 따라 UI 반영을 위해 필요..
        }
        else
        {
            adjustPanelAlpha();                     // SetActive 호출 중일 수 있으므로 여기서 조정..
        }
    }

    /// <summary>
    /// Sets the panel alpha straight to 1 or 0 from _isVisibleMainUI with no fade.
    /// </summary>
    private void adjustPanelAlpha()
    {
        if (_uiAlphaPanel != null)
        {
            _uiAlphaPanel.alpha = (_isVisibleMainUI) ? 1.0f : 0.0f;
        }
    }

    /// <summary>
    /// Fade-in step for FuncUpdatePanelAlpha: adds one tick and returns false once alpha reaches 1,
    /// clamping any overshoot.
    /// </summary>
    private bool updateFadeIn(ref float alpha)
    {
        bool bLoop = true;

        // For example, 0.96 plus 0.08 gives 1.04, which is clamped to 1 and ends the loop.
        alpha += c_PanelAlphaTick;
        if (alpha >= 1.0f)
        {
            alpha = 1.0f;
            bLoop = false;
        }

        return bLoop;
    }

    /// <summary>
    /// Fade-out step: subtracts one tick and returns false once alpha reaches 0, clamping any
    /// undershoot.
    /// </summary>
    private bool updateFadeOut(ref float alpha)
    {
        bool bLoop = true;

        alpha -= c_PanelAlphaTick;
        if (alpha <= 0.0f)
        {
            alpha = 0.0f;
            bLoop = false;
        }

        return bLoop;
    }

    /// <summary>
    /// 코루틴 매 프레임마다 _uiPanel의 알파값을 조정하여 페이드 인/아웃 효과
    /// </summary>
    IEnumerator co_UpdateAlphaPanel()
    {
        // The direction is fixed when the coroutine starts; SetVisible stops and restarts it
        // whenever the target changes.
        FuncUpdatePanelAlpha func = null;
        if (_isVisibleMainUI)
        {
            func = updateFadeIn;
        }
        else
        {
            func = updateFadeOut;
        }

        // Starts from the current alpha, so a fade that reverses midway continues from where it
        // was, with no jump.
        float alpha = _uiAlphaPanel.alpha;

        bool bLoop = true;
        while (bLoop)
        {
            yield return null;  // 매 프레임마다 루프 돎
            bLoop = func(ref alpha);
            _uiAlphaPanel.alpha = alpha;
        }

        // Once the game has ended, a finished fade also deactivates this object.
        if( MonoSingleton<StageManager>.instance.isGameEnd == true )
        {
            SetActive( false );
        }
    }

    /// <summary>
    /// Exposes the counter that callers raise and lower around card move animations.
    /// </summary>
    public int GetMoveSummonCardCount()
    {
        return iMoveSummonCard_Count;
    }

    public void IncMoveSummonCardCount()
    {
        iMoveSummonCard_Count++;
    }

    /// <summary>
    /// Clamped at zero so extra decrements leave the counter at 0.
    /// </summary>
    public void DecMoveSummonCardCount()
    {
        iMoveSummonCard_Count--;
        if (iMoveSummonCard_Count < 0)
            iMoveSummonCard_Count = 0;
    }

    /// <summary>
    /// Passes game end to the menu, the summoner and each hand card, then hides the main UI; spell
    /// cards only react through SetVisible.
    /// </summary>
    public void OnGameEnd()
    {
        if (_uiSysMenu != null)
            _uiSysMenu.OnGameEnd();

        if (_uiSummoner != null)
            _uiSummoner.OnGameEnd();

        for (int i = 0; i < summonCardList.Count; ++i)
        {
            summonCardList[i].OnGameEnd();
        }

        SetVisible(false);
    }

    public void NotifyInGameFinished()
    {
        if (_uiSysMenu != null)
            _uiSysMenu.NotifyInGameFinished();
    }

    /// <summary>
    /// Summoner PIDs initialise the summoner's skill UI; any other PID initialises that unit card's
    /// skill UI with a second argument of 0 when one is found.
    /// </summary>
    void SetSkillData(int pid, long uid)
    {
        if (Info_Char.IsSummonerPID(pid))
        {
            if (_uiSummoner != null)
                _uiSummoner.InitSkillData(uid);
        }
        else
        {
            UI_InGameUI_CardSkill uiCardSkill = FindUICardSkill(uid);
            if (uiCardSkill != null)
            {
                uiCardSkill.Init(uid, 0);
            }
        }
    }

    /// <summary>
    /// Restarts the staggered first-card reveal, then rechecks readiness and refreshes the cost bar
    /// so that the cards match the current cost.
    /// </summary>
    public void Wait_GuardianSelectCard()
    {
        // 대삼신 몬스터가 출현하면 전부 소환 준비 취소
        ShowDelayFirstCardSetting();
        CheckSummonState();

        // 코스트바도 갱신해준다.
        SetSummonCost();
    }

    /// <summary>
    /// For each hand card that is bound, not summoned and active, it marks the card ready when it
    /// can be summoned and otherwise takes back a prepared summon that has not completed.
    /// bSpwanReadyCheck adds a rule about the summoner's spawn motion before anything is taken
    /// back.
    /// </summary>
    public void CheckSummonState(bool bSpwanReadyCheck = false)
    {
        // Does nothing during the first-card reveal until the stage itself has started.
        if (bStartUseCard == false && MonoSingleton<StageManager>.instance.GameStart == false)
            return;

        // Iterates the struct list directly, so this loop must not add or remove hand entries.
        foreach (var card in summonCardList)
        {
            UI_InGameUI_Card ui_InGameUI_Card = null;
            try
            {
                ui_InGameUI_Card = card.CardData;
            }
            catch
            {
                SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "CheckSummonState() Enumerator Error\n");
                continue;
            }

            // Skips cards that have no data parent set.
            if (ui_InGameUI_Card.GetDataParent() == null)
                continue;

            bool bSummonState = ui_InGameUI_Card.GetSummonState();
            // Already summoned cards keep their state.
            if (bSummonState == false)
            {
                if (!ui_InGameUI_Card.GetActiveState())
                {
                    continue;
                }

                if (ui_InGameUI_Card.CheckSummonState() == true)
                {
                    ui_InGameUI_Card.ReadySummon();
                }
                else
                {
                    // With the check, a pending summon is taken back only when the summoner exists
                    // and either is not in its card spawn motion, or is in it but cannot be
                    // controlled or has the SS_CHANGE buff. With no summoner nothing is taken
                    // back.
                    if( bSpwanReadyCheck == true )
                    {
                        Char pSummoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
                        if( pSummoner != null )
                        {
                            bool bPlayerSpawn = pSummoner.Check_CardSpawnMotion();
                            if( bPlayerSpawn == false || ( bPlayerSpawn == true && (pSummoner.IsDontControlState() || pSummoner.bBuffType[(int)Def.BUFF_KIND.SS_CHANGE]) ) )
                            {
                                if (ui_InGameUI_Card.Check_Summon_Complete() == false)
                                {
                                    ui_InGameUI_Card.PrepareSummon(false);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without the check, any summon that has not completed is taken back when
                        // the card cannot be summoned.
                        if (ui_InGameUI_Card.Check_Summon_Complete() == false)
                        {
                            ui_InGameUI_Card.PrepareSummon(false);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 캐릭터의 스킬 상태 검사
    /// </summary>
    /// <param name="uid">체크할 캐릭터의 고유값</param>
    public void CheckCharSkillState(long uid)
    {
        // When the summoner UI claims the uid, only the summoner's skill state is updated.
        if (_uiSummoner != null && _uiSummoner.CheckCharSkillState(uid))
            return;

        // Nullable, so that "not found" is distinct from a default struct.
        sSUMMON_CARD? cardInfo;
        if (TryFindCard(uid, out cardInfo))
        {
            CheckUseSkillState_Char(cardInfo.Value.SkillData);

            var card = cardInfo.Value.CardData;
            if (card != null)
            {
                card.SetMP();
            }
        }
    }

    /// <summary>
    /// 캐릭터의 스킬 상태 검사
    /// </summary>
    /// <param name="uid">체크할 캐릭터의 고유값</param>
    public void CheckUseSkillState_Char(long uid)
    {
        CheckUseSkillState_Char(FindUICardSkill(uid));
    }

    /// <summary>
    /// 스킬쿨타임을 잴 캐릭터의 스킬상태를 가진 스킬카드 검사
    /// </summary>
    private void CheckUseSkillState_Char(UI_InGameUI_CardSkill uiCardSkill)
    {
        if (uiCardSkill != null)
        {            
            uiCardSkill.CheckUseSkillState_Char();
        }
    }

    /// <summary>
    /// 캐릭터의 HP에 따라서 카드 상태 검사
    /// </summary>
    /// <param name="uid">체크할 캐릭터의 고유값</param>
    public void CheckHP(long uid)
    {
        UI_InGameUI_Card card = FindUICard(uid);
        if(card != null)
        {
            card.SetHP();
        }
    }

    /// <summary>
    /// 캐릭터의 MP에 따라서 카드 상태 검사
    /// </summary>
    /// <param name="uid">체크할 캐릭터의 고유값</param>
    public void CheckMP(long uid)
    {
        UI_InGameUI_Card card = FindUICard(uid);
        if(card != null)
        {
            card.SetMP();
        }
    }

    /// <summary>
    /// Index of the first hand entry with this uid, or -1; Summon and OnCardMoveAnimationStart use
    /// it for layout.
    /// </summary>
    public int GetCardIndex(long uid)
    {
        for (int i = 0; i < summonCardList.Count; ++i)
        {
            if (summonCardList[i].nUID == uid)
            {
                return i;
            }
        }

        return -1;
    }

    public UI_InGameUI_Card GetSummoner()
    {
        return (_uiSummoner == null) ? null : _uiSummoner.cardUI;
    }

    /// <summary>
    /// Returns the first hand entry with this uid. sInfo stays null when there is none.
    /// </summary>
    bool TryFindCard(long uid, out sSUMMON_CARD? sInfo)
    {
        sInfo = null;

        foreach (var card in summonCardList)
        {
            if (card.nUID == uid)
            {
                sInfo = card;
                break;
            }
        }

        return sInfo.HasValue;
    }

    /// <summary>
    /// The summoner is checked first, then the first matching hand entry; the result is null when
    /// neither matches.
    /// </summary>
    public UI_InGameUI_Card FindUICard(long uid)
    {
        UI_InGameUI_Card cardUI = null;

        // 소환사 스킬 체크
        if (_uiSummoner != null && _uiSummoner.CheckUID(uid))
        {
            cardUI = _uiSummoner.cardUI;
        }
        else
        {
            foreach (var card in summonCardList)
            {
                if (card.nUID == uid)
                {
                    cardUI = card.CardData;
                    break;
                }
            }
        }
        
        return cardUI;
    }

    /// <summary>
    /// Same lookup order as FindUICard, but returns the skill UI.
    /// </summary>
    public UI_InGameUI_CardSkill FindUICardSkill(long uid)
    {
        UI_InGameUI_CardSkill cardSkillUI = null;

        // 소환사 스킬 체크
        if (_uiSummoner != null && _uiSummoner.CheckUID(uid))
        {
            cardSkillUI = _uiSummoner.skillUI;
        }
        else
        {
            foreach (var card in summonCardList)
            {
                if (card.nUID == uid)
                {
                    cardSkillUI = card.SkillData;
                    break;
                }
            }
        }

        return cardSkillUI;
    }

    /// <summary>
    /// Re-sorts by summon state before the lookup so that the returned skill UI belongs to the
    /// re-laid-out hand.
    /// </summary>
    public UI_InGameUI_CardSkill SortSummonDeckAndFindUICardSkill(long uid)
    {
        sortSummonDeck();
        return FindUICardSkill(uid);
    }

    /// <summary>
    /// Removes the first waiting CARD slot with this uid; other slot types are never removed and an
    /// unknown uid changes nothing.
    /// </summary>
    public void RemoveSummonReadydeck(long uid)
    {
        for (int i = 0; i < lstDeck.Count; ++i)
        {
            // 소환사 정보는 무시한다.
            if( lstDeck[i].byDeckSlotType != (int)Def.EDECKSLOT_TYPE.CARD )
            {
                continue;
            }

            if (lstDeck[i].lUID == uid)
            {
                lstDeck.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Runs CheckCharState for the summoner and then for every hand card, vacated ones included.
    /// </summary>
    public void CheckAllState()
    {
        if (_uiSummoner != null)
        {
            CheckCharState(_uiSummoner.UID);
        }
        
        foreach (var card in summonCardList)
        {
            CheckCharState(card.nUID);
        }
    }

    /// <summary>
    /// Checks the given unit and, when an attacker is given, the attacker's uid too.
    /// </summary>
    public void CheckCharState(long nUID, Char charAttackInfo)
    {
        CheckCharState(nUID);

        if(charAttackInfo != null)
        {
            CheckCharState(charAttackInfo.Info.UID);
        }
    }

    /// <summary>
    /// Does nothing unless a card UI exists for the uid. The skill check needs a live target, and
    /// only the summoner's uid triggers a full readiness check with the spawn-motion rule.
    /// </summary>
    public void CheckCharState(long UID)
    {
        UI_InGameUI_Card uiCard = FindUICard(UID);

        if (uiCard != null)
        {
            // 죽었으면 검사하지 않음.
            if (uiCard.GetTarget() != null)
                CheckUseSkillState_Char(UID);

            // 소환 가능 상태 변경
            if (_uiSummoner != null && UID == _uiSummoner.UID)
            {
                // A change in the summoner's state can change which cards are affordable or
                // blocked, so every card is rechecked.
                CheckSummonState(true);
            }
        }
    }

    /// <summary>
    /// Passes the paused character to the summoner and every hand card; each one decides for itself
    /// whether the pause applies.
    /// </summary>
    public void DoSkillPauseAnimation(Char charPause)
    {
        if(_uiSummoner != null)
        {
            _uiSummoner.DoSkillPauseAnimationIfTargetChar( charPause );
        }

        foreach(var card in summonCardList)
        {
            card.SkillData.DoSkillPauseAnimationIfTargetChar( charPause );
        }
    }

    /// <summary>
    /// Clears the using-skill flag on the summoner and on every hand card.
    /// </summary>
    public void OnSkillComplete()
    {
        if(_uiSummoner != null)
        {
            _uiSummoner.IsUseSkill( false );
        }

        foreach(var card in summonCardList)
        {
            card.SkillData.IsUseSkill( false );
        }
    }

    /// <summary>
    /// Handles a unit's death once: the summoner UI handles its own uid; a hand card with a live
    /// target is marked dead, its slot is vacated, the layout count goes down and a sort-and-refill
    /// is scheduled for one second later.
    /// </summary>
    public void CheckCharDeadState(long nUID)
    {
        if(_uiSummoner != null && _uiSummoner.CheckCharDeadState( nUID ))
        {
            return;
        }

        // The live-target check stops a second report for the same unit from running this again.
        UI_InGameUI_Card uiCard = FindUICard(nUID);
        if (uiCard != null && uiCard.GetTarget() != null)
        {
            uiCard.SetDead();
            for (int i = 0; i < summonCardList.Count; ++i)
            {
                if (summonCardList[i].nUID == nUID)
                {
                    sSUMMON_CARD prevSUMMON_CARD = summonCardList[i];
                    // Zeroing the uid marks the slot as vacated, which DropCard looks for; the
                    // struct copy must be written back.
                    prevSUMMON_CARD.nUID = 0;
                    summonCardList[i] = prevSUMMON_CARD;
                    break;
                }
            }

            // Lowering the count before the delayed sort makes MoveDeck lay the hand out for one
            // card fewer.
            MinusAliveUnitCount();

            // Invoke calls a method by name with no arguments, so the sort runs through the
            // parameterless wrapper below.
            Invoke("InvokeSortDeadDeck", 1.0f);
        }
    }

	//! sortDeadDeck wrapper
	private void InvokeSortDeadDeck()
	{
		// Target for the delayed Invoke in CheckCharDeadState.
		sortDeadDeck();
	}

    public void Set_UseCard()
    {
        // 소환사가 죽으면 더 이상 카드 사용 불가
        if (!MonoSingleton<CharManager>.instance.MySummoner_IsEnableAutoSummon())
            return;

        // The arena tries hand cards in list order and stops at the first card that accepts the
        // auto-summon. Other modes only try the card matching the first positive uid in
        // uidSeqList.
        bool isArenaMode = MonoSingleton<Info_Manager>.instance.Map.Check_GameMode(Info_Map.EGAME_MODE_TYPE.ARENA, true);
        if (isArenaMode)
        {
            foreach(var cardData in summonCardList)
            {
                if (cardData.nUID <= 0)
                    continue;

                UI_InGameUI_Card ui_InGameUI_Card = cardData.CardData;
                bool bAutoCardUse = ui_InGameUI_Card.AutoSummonCard();
                if (bAutoCardUse)
                    break;
            }
        }
        else
        {
            // Stays 0 when uidSeqList has no positive entry; vacated slots are skipped below, so
            // nothing is summoned in that case.
            long uUID = 0;

            // Takes the oldest entry; when that unit is no longer in the hand, no other card is
            // tried.
            foreach (var seqUID in uidSeqList)
            {
                if (seqUID > 0)
                {
                    uUID = seqUID;
                    break;
                }
            }
            
            for (int i = 0; i < summonCardList.Count; i++)
            {
                if (summonCardList[i].nUID <= 0)
                    continue;

                // Only the card for the oldest uid is tried.
                if (summonCardList[i].nUID == uUID)
                {
                    UI_InGameUI_Card ui_InGameUI_Card = summonCardList[i].CardData;
                    bool bAutoCardUse = ui_InGameUI_Card.AutoSummonCard();
                    if (bAutoCardUse)
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Returns true whenever it calls Set_UseCard, whether or not a card was actually summoned, and
    /// false while the skill button flag is set.
    /// </summary>
    public bool Check_UseActiveSkill()
    {
        bool bUseActive = false;

        // 스킬을 사용할 수 있는 카드가 있다면 자동 소환
        if (Check_UseCard() == true && MonoSingleton<SkillManager>.instance.bBtnSkill == false)
        {
            // Set_UseCard can still do nothing, for example when auto-summon is not enabled for
            // the summoner.
            Set_UseCard();
            bUseActive = true;
        }

        return bUseActive;
    }

    /// <summary>
    /// True when at least one bound hand card can be summoned, is not yet summoned and is active.
    /// </summary>
    public bool Check_UseCard()
    {
        bool check = false;

        foreach(var cardData in summonCardList)
        {
            if (cardData.nUID <= 0)
                continue;

            UI_InGameUI_Card ui_InGameUI_Card = cardData.CardData;
            
            bool bSummonEnable = ui_InGameUI_Card.CheckSummonState();
            bool bSummonState = ui_InGameUI_Card.GetSummonState();
            bool bVisible = ui_InGameUI_Card.GetActiveState();

            // All three conditions must hold; a card that is ready but inactive does not count.
            if (bSummonEnable && bSummonState == false && bVisible == true)
            {
                check = true;
                break;
            }
        }

        return check;
    }

    // 소환한 카드 체크
    public void OnCardSummon()
    {
        // Re-sorts the hand by summon state after a card is summoned.
        sortSummonDeck();
    }

    /// 소환 이동 카드 정보 리턴
    public int OnCardMoveAnimationStart( long nUID )
    {
        // The card must be in the hand; the index is used directly for summonCardList.
        int idx = GetCardIndex( nUID );

        if (_uiCostBar != null)
        {
            _uiCostBar.ShowCardOpenStartEffect(_isVisibleMainUI);
        }

        UI_InGameUI_Card ui_InGameUI_Card = summonCardList[idx].CardData;
        
        if (ui_InGameUI_Card.gameObject.activeSelf == false)
        {
            ui_InGameUI_Card.gameObject.SetActive(true);
        }

        // DelayShow is only called when the card is really visible in the hierarchy, because an
        // active card can still sit under an inactive parent.
        if( ui_InGameUI_Card.gameObject.activeInHierarchy == true )
        {
            ui_InGameUI_Card.DelayShow( 0.53f );
        }

        // Counts down the remaining-card display only while lstDeck is smaller than the counter.
        // For example, with a counter of 6 and 2 waiting units it drops to 5.
        if (lstDeck.Count < iDropAbleCardCount)
        {
            iDropAbleCardCount--;
            refreshRemainCardCount();
        }

        // The returned x position is where the card's move animation ends.
        return CalcMoveCard(idx);
    }

    /// <summary>
    /// Marks the reveal as requested before starting it, so that OnEnable can restart it if the
    /// object is disabled midway.
    /// </summary>
    void ShowDelayFirstCardSetting()
    {
        bCallStartUseCard = true;
        StartCoroutine( Co_ShowDelayFirstCardSetting() );
    }

    /// <summary>
    /// Reveals hidden hand cards one at a time, waiting 0.6 s after each bound card whether or not
    /// it was hidden; four bound cards take 2.4 s. CheckSummonState stays blocked until the end
    /// unless the stage has started.
    /// </summary>
    IEnumerator Co_ShowDelayFirstCardSetting()
    {
        bStartUseCard = false;
        foreach (var card in summonCardList)
        {
            if (card.nUID > 0)
            {
                UI_InGameUI_Card ui_InGameUI_Card = card.CardData;
                bool isActive = ui_InGameUI_Card.GetActiveState();
                if (isActive == false)
                {
                    ui_InGameUI_Card.PrepareSummon(true);
                }

                // The wait sits outside the isActive check, so cards that are already visible also
                // take up time.
                yield return new WaitForSeconds(0.6f);
            }
        }
        
        // Set only after the full loop; if the coroutine is stopped early it stays false until
        // OnEnable or a new call runs it again.
        bStartUseCard = true;
    }

    // 카드 이동 좌표 반환
    public int CalcMoveCard(int index)
    {
        // 소환 대기 카드가 아니면 이동 좌표 지정할 필요 없음.
        if (index < 0)
        {
            // The summoner and unknown cards pass -1 and stay at x 0.
            return 0;
        }
        
        int ResultPos = 0;
        // Obj의 중앙 좌표 기준
        int iCardCount = iAliveUnitCount > MAX_DISPLAY_CARD ? MAX_DISPLAY_CARD : iAliveUnitCount;
        if (iCardCount > 1)
        {
            // Centres the row on 0. For 4 cards, zeroPos is -(140*3 >> 1) = -210, giving -210,
            // -70, 70 and 210; for 3 cards -140, 0 and 140. One card stays at 0.
            int zeroPos = -(CARD_WIDTH * (iCardCount - 1) >> 1);
            ResultPos = zeroPos + (index * CARD_WIDTH);
        }

        return ResultPos;
    }

    // 카드 이동 좌표 반환 - 스펠 카드
    public static int SpellCard_CalcMoveCard(int iIndex)
    {
        // UI좌표 + 소환 대기 카드 몇개 + 현재 카드 대기 인덱스 값..
		int prevCard = 400;
        // Spell cards sit to the right of the unit row, starting at 400; index 1 gives 540.
        int ResultPos = prevCard + iIndex * CARD_WIDTH;

        return ResultPos;
    }

    /// <summary>
    /// Rechecks the player's summoner skill state only when CharManager reports a positive uid.
    /// </summary>
    public void Check_Summoner_SkillState()
    {
        // 소환사 스킬 체크
        long summonerUID = MonoSingleton<CharManager>.instance.MySummoner_GetUID();
        if (summonerUID <= 0)
            return;

        CheckUseSkillState_Char(summonerUID);
    }

    /// <summary>
    /// Readies the battle cry through CharManager, then shows the cost it would use on the cost
    /// bar.
    /// </summary>
    public void ReadyBattleCry(long nUID, Def.E_ATTRIBUTE attrType, int iBattleCrySkillIndex, int iNeedCost)
    {
		MonoSingleton<CharManager>.instance.MySummoner_ReadyBattleCry (nUID, attrType, iBattleCrySkillIndex);
        
        // 개인 전투에서 스킬 사용 가능하면 비용 이펙트 보여주기.        
        Show_CostUseEffect(iNeedCost);
    }

    /// <summary>
    /// Releases the battle cry, shows the main UI again and clears the cost preview.
    /// </summary>
    public void ReleaseBattleCry(long nUID)
    {
		MonoSingleton<CharManager>.instance.MySummoner_ReleaseBattleCry (nUID);
        
        SetVisible(true);
        
        Clear_CostUseEffect();
    }

    void Show_CostUseEffect(int iUseCost)
    {
        if (_uiCostBar == null)
            return;

        int summonCost = MonoSingleton<CharManager>.instance.MySummoner_Get_SummonCost();
        // No preview is shown with zero cost, or when the cost needed is more than the current
        // cost.
        if (summonCost == 0 || summonCost < iUseCost)
            return;

        // 코스트바에 남은 코스트 값과 사용할 코스트 값을 넘겨준다.
        _uiCostBar.Show_CostUseEffect(summonCost, iUseCost);
    }

    void Clear_CostUseEffect()
    {
        if (_uiCostBar != null)
        {
            _uiCostBar.Clear_CostUseEffect();
        }
    }
    
    /// <summary>
    /// Pushes iDropAbleCardCount to the cost bar's remaining-card label.
    /// </summary>
    void refreshRemainCardCount()
    {
        if (_uiCostBar != null)
        {
            _uiCostBar.SetRemainCardCount(iDropAbleCardCount);
        }
    }

    /// <summary>
    /// Activates spell slot iIndex, fills it with the spell data and schedules its reveal after
    /// 0.53 s; returns null when the card list has no such slot.
    /// </summary>
    UI_InGameUI_SpellCard Create_SpellCard(int iIndex, UI_InGameUI_SpellCard.SpellInfo_Card spellCard)
    {
        GameObject cardObject = _uiCardList.GetSpellCard(iIndex);
        if (cardObject != null)
        {
            cardObject.SetActive(true);
            UI_InGameUI_SpellCard uiCard = cardObject.GetComponent<UI_InGameUI_SpellCard>();
            
            uiCard.Init_Data(iIndex, spellCard, CardParent, CardDragDropParent);
            
            uiCard.DelayShow( 0.53f );

            return uiCard;
        }

        return null;
    }

    public void Show_CardFadeOutEffect(Vector3 vecPos, Vector3 vecScale)
    {
        Vector3 scale = Vector3.one;
        // The effect is scaled 3.2 times the card's scale on each axis; a card at scale (1,1,1)
        // gives (3.2,3.2,3.2).
        scale.x *= 3.2f * vecScale.x;
        scale.y *= 3.2f * vecScale.y;
        scale.z *= 3.2f * vecScale.z;
        // Turning the object off before moving it and on afterwards makes it start again at the
        // new place, even when it was already showing.
        Efx_CardFadeOut.SetActive(false);
        Efx_CardFadeOut.transform.localPosition = vecPos;
        Efx_CardFadeOut.transform.localScale = scale;
        Efx_CardFadeOut.SetActive(true);
    }

    /// <summary>
    /// Removes the played spell by its GameObject hash, then reuses slot iIndex for the next queued
    /// spell when there is one; with an empty queue the slot stays as it is.
    /// </summary>
    public void Use_SpellCard(int iHashCode, int iIndex)
    {
        for (int i = 0; i < lstSpellCard.Count; ++i)
        {
            if (lstSpellCard[i].iHashValue == iHashCode)
            {
                lstSpellCard.RemoveAt(i);
                break;
            }
        }

        if (spellCardInfoList.Count >= 1)
        {
            UI_InGameUI_SpellCard.SpellInfo_Card cardInfo = spellCardInfoList[0];

            // The replacement takes the same slot index as the card that was played.
            UI_InGameUI_SpellCard uiCard = Create_SpellCard(iIndex, cardInfo);

            SPELL_CARD spellCardInfo = new SPELL_CARD();
            spellCardInfo.iHashValue = uiCard.gameObject.GetHashCode();
            spellCardInfo.iSkillPID = cardInfo.iSkillPID;
            spellCardInfo.SpellData = uiCard;
            lstSpellCard.Add(spellCardInfo);

            spellCardInfoList.Remove(cardInfo);
        }
    }

    /// <summary>
    /// The guide and message helpers below only forward to the tooltip UI and do nothing when it is
    /// missing.
    /// </summary>
    public void GuideOpen_Summon( Transform trCard )
    {
        if(_uiGuideToolTip != null)
        {
            _uiGuideToolTip.GuideOpen_Summon( trCard );
        }
    }

    public void GuideOpen_UseSkill( int targetCharPID, Transform trCardSkill )
    {
        if( _uiGuideToolTip != null )
        {
            _uiGuideToolTip.GuideOpen_UseSkill( targetCharPID, trCardSkill );
        }
    }

    public void DontMsg_NotEnoughCost( float x )
    {
        if(_uiGuideToolTip != null)
        {
            _uiGuideToolTip.DontMsg_NotEnoughCost( x, 100);
        }
    }

    public void DontMsg_CannotSummon( float x )
    {
        if(_uiGuideToolTip != null)
        {
            _uiGuideToolTip.DontMsg_CannotSummon( x, 100 );
        }
    }

    public void DontMsg_CannotUseSkill( int iPID, UI_InGameUI_CardSkill uiCardSkill )
    {
        if( _uiGuideToolTip != null )
        {
            _uiGuideToolTip.DontMsg_CannotUseSkill( iPID, uiCardSkill );
        }
    }

    public void DontMsg_CannotUseSpell(float x, float y = 100 )
    {
        if(_uiGuideToolTip != null)
        {
            _uiGuideToolTip.DontMsg_CannotUseSpell( x, 100 );
        }
    }

    public void DontMsg_NotEnoughMana( int iPID, UI_InGameUI_CardSkill uiCardSkill )
    {
        if( _uiGuideToolTip != null )
        {
            _uiGuideToolTip.DontMsg_NotEnoughMana( iPID, uiCardSkill );
        }
    }

    /// <summary>
    /// Skipped when the start effect was not found in Awake.
    /// </summary>
    public void PlayGameStartEffect()
    {
        if( _efxGameStartPref != null )
        {
            StartCoroutine( co_GameStartEfx() );
        }
    }

	private IEnumerator co_GameStartEfx()
	{
		// Waits, checking at each frame end, until the in-game pause is lifted, so the effect
		// cannot start behind a pause.
		while (MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause)
		{
			yield return new WaitForEndOfFrame();
		}

		_efxGameStartPref.SetActive( true );
        // The start effect stays visible for 3 s and is then hidden by name through Invoke.
        Invoke( "InvokeHideGameStartEfxObj", 3.0f );
    }

    void InvokeHideGameStartEfxObj()
    {
        _efxGameStartPref.SetActive( false );
    }

    public void Show_Zeus_CombineCard_Effect()
    {
        StartCoroutine(co_Check_Zeus_CombineCard_Black());
    }

    /// <summary>
    /// Waits 2.5 s, shows the combine effect chosen in Awake and lets a watcher hide it when its
    /// animation ends.
    /// </summary>
    IEnumerator co_Check_Zeus_CombineCard_Black()
    {
        yield return new WaitForSeconds(2.5f);

        _efxZeusEfx.SetActive(true);

        // The callback hides the effect whether the animation finished or was cancelled by the
        // object being disabled.
        EffectAnimWatcher animWatcher = EffectAnimWatcher.Create(_efxZeusEfx);
        animWatcher.CheckStart(End_Zeus_CombineCard_Effect);
    }

    void End_Zeus_CombineCard_Effect(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
    {
        _efxZeusEfx.SetActive(false);
    }

    public void ShowSpellCardSkillCutEffect( Info_Spell.Master_Spell spellInfo, bool bMyTeam )
    {
        _uiUseSpellCard.ShowUseSpellCard( spellInfo, bMyTeam );
    }

	public void Hide_CardSpellUI()
	{
		_uiUseSpellCard.SetActive (false);
	}


	/// <summary>
	/// Checks in order: the summoner exists, is alive, is not stunned and lacks the SS_CHANGE buff,
	/// has at least iUseCost cost, and the mode is not the arena; the first failing check returns
	/// false.
	/// </summary>
	public bool IsAbleSkill( int iUseCost )
    {
        Char summonerChar = MonoSingleton<CharManager>.instance.Get_Summoner_Char();

        if ( summonerChar == null)
        {
            return false;
        }
        if (summonerChar.bIsDeadState())
        {
            return false;
        }
        // 스턴 상태의 캐릭터로는 소환할수 없음.
        if (summonerChar.bBuffType[(int)Def.BUFF_KIND.STUN] || summonerChar.bBuffType[(int)Def.BUFF_KIND.SS_CHANGE])
        {
            return false;
        }

        // 코스트 부족한 경우...
        if (summonerChar.Get_SummonCost() < iUseCost)
        {
            return false;
        }

        // 대전 모드인 경우 배틀크라이 사용할 수 없음.
        if (MonoSingleton<Info_Manager>.instance.Map.Check_GameMode(Info_Map.EGAME_MODE_TYPE.ARENA, true))
        {
            return false;
        }

        return true;
    }

    void SetHUD_BattleCry(bool bActive)
    {
        HudMgr.SetActiveBattleCryOneselfState(bActive);

        MonoSingleton<BattleCryEfxMgr>.instance.SetActiveEfx(bActive);
    }

    /// <summary>
    /// Passes the chosen target on, turns off the battle-cry HUD and effects, and always restores
    /// the in-game time scale.
    /// </summary>
    public void SelectSkillTarget(long nUID)
    {
        MonoSingleton<BattleCryEfxMgr>.instance.SelectSkillTarget(nUID);
        SetHUD_BattleCry(false);

        // 전투 일시정지(배틀크라이 타겟 선택 전)를 무조건 해제해줌.
        TimeUtil.InGamePlayTimeScale_Restore();
	}

    /// <summary>
    /// CheckCharDeadState runs here even when bOrgPlayer is false; when it is true, OnCharDead has
    /// already run it once for the same uid.
    /// </summary>
    public void OnCharDeadAndCheckCharDeadState(Char charDead, long nUID, bool bOrgPlayer)
    {
        OnCharDead(charDead, nUID, bOrgPlayer);
        CheckCharDeadState( nUID );
    }

    /// <summary>
    /// Every death goes to the battle-cry effects; only deaths with bOrgPlayer set update the hand.
    /// </summary>
    public void OnCharDead(Char charDead, long nUID, bool bOrgPlayer)
    {
        MonoSingleton<BattleCryEfxMgr>.instance.OnCharDead(charDead);

        if (bOrgPlayer)
        {
            CheckCharDeadState( nUID );
        }
    }

    /// <summary>
    /// Battle-cry release only happens while StageManager reports a battle-cry animation. A uid
    /// with a card UI releases through the card; any other positive uid releases directly. Summon
    /// states are rechecked in every case.
    /// </summary>
    public void OnReleaseSkillPauseAnimation(long nCard_UID, int layer)
    {
        if (MonoSingleton<StageManager>.instance.IsBattleCryAnimationing)
        {
            MonoSingleton<BattleCryEfxMgr>.instance.OnReleaseSkillPauseAnimation(layer);

            if (nCard_UID > 0)
            {
                UI_InGameUI_Card uiCard = FindUICard( nCard_UID );
                if(uiCard != null)
                {
                    uiCard.ReleaseBattleCry();
                }
                else
                {
                    // Releasing directly also makes the main UI visible again and clears the cost
                    // preview.
                    ReleaseBattleCry(nCard_UID);
                }
            }
        }
        
        // Runs even outside a battle-cry animation, so card readiness always follows the pause
        // release.
        CheckSummonState();
    }

    /// <summary>
    /// Needs the drop item UI found in Awake; there is no null check here.
    /// </summary>
    public void AddGold(int gold)
    {
        _uiDropItemMgr.AddGold(gold);
    }

    /// <summary>
    /// The raid-boss methods do nothing outside raid stages, where _uiRaidBoss is never created.
    /// </summary>
    public void RaidBoss_SetBossInfo(Info_Char.Master_Char bossInfo)
    {
        if(_uiRaidBoss != null)
        {
            _uiRaidBoss.SetBossInfo( bossInfo );
        }
    }

    public void RaidBoss_RecvDamage(int iDeltaDamage)
    {
        if (_uiRaidBoss != null)
        {
            _uiRaidBoss.AddDamage( iDeltaDamage );
        }
    }

    public void RaidBoss_SetAttribute(Def.E_ATTRIBUTE attr)
    {
        if (_uiRaidBoss != null)
        {
            _uiRaidBoss.SetAttribute( attr );
        }
    }

    // 레이드 보스 전용 버프 아이콘 추가
    public void RaidBoss_AddBuff( Info_Skill.Master_Skill skillData)
    {
        if (_uiRaidBoss != null)
            _uiRaidBoss.AddBuff( skillData );
    }

    public void RaidBoss_DelBuff(int iSkillPID)
    {
        if (_uiRaidBoss != null)
        {
            _uiRaidBoss.DelBuff( iSkillPID );
        }
    }

    /// <summary>
    /// Losing app focus runs the same close path as Escape, with the app-paused flag set.
    /// </summary>
    void OnApplicationPause(bool bPause)
    {
        if (bPause)
        {
            EscCloseEvent(true);
        }
    }

	public void EscCloseEvent(bool bAppPaused = false)
	{
		// Ignored while the in-game state system is paused.
		if (MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause)
		{
			return;
		}

		if (MonoSingleton<UI_PopupManager>.instance.MSGBOX.CheckSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.TOAST))
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.CloseMsgBox(UI_MsgBoxManager.EBOX_TYPE.TOAST);
		}
		
		// After game end Escape goes to the result screen; before it, to the system menu.
		if (MonoSingleton<StageManager>.instance.isGameEnd)
		{
			MonoSingleton<ResultManager>.instance.EscCloseEvent();
		}
		else if (_uiSysMenu != null)
		{
			_uiSysMenu.EscCloseEvent(bAppPaused);
		}
	}
    
    /// <summary>
    /// Opens the battle-cry tooltip and hides the guild buff tooltip so the two do not overlap.
    /// </summary>
    public void ShowBattleCryTooltip( ICharObj charObj, Info_Skill.Master_Skill infoSkill )
    {
        _uiSkillTooltipMgr.ShowBattleCryTooltip( charObj, infoSkill );

        if (_uiSysMenu != null)
        {
            _uiSysMenu.HideGuildBuffTooltip();
        }
    }

    public void CloseSkillTooltips()
    {
        _uiSkillTooltipMgr.CloseSkillTooltips();
    }

    //! @brief [나와라 사신 이벤트]
    public void RemoveSummonSeq()
    {
        // Removes the first positive uid, which moves the auto-summon order on by one; the loop
        // breaks right after the removal.
        foreach(var seq in uidSeqList)
        {
            if (seq > 0)
            {
                uidSeqList.Remove(seq);
                break;
            }
        }
    }

    /// <summary>
    /// One hand slot. Because it is a struct, changing a copy taken from summonCardList has no
    /// effect until it is written back.
    /// </summary>
    public struct sSUMMON_CARD
    {
        /// <summary>
        /// Zero or less marks a slot vacated by a dead unit and waiting for DropCard.
        /// </summary>
        public long nUID;
        public UI_InGameUI_Card CardData;
        public UI_InGameUI_CardSkill SkillData;

        public void Visible_Effect(bool bVisible)
        {
            CardData.Visible_Effect(bVisible);
            SkillData.Visible_Effect(bVisible);
        }

        public void OnSummonerDead(Shader grayShader)
        {
            CardData.OnSummonerDead(grayShader);
        }

        /// <summary>
        /// Stops the card's coroutines and disables both components so the card no longer updates
        /// after the game ends.
        /// </summary>
        public void OnGameEnd()
        {
            CardData.Stop_Card_Coroutine();
            CardData.enabled = false;
            SkillData.enabled = false;
        }
    }

    /// <summary>
    /// One on-screen spell card; its methods do nothing when SpellData is null.
    /// </summary>
    public struct SPELL_CARD
    {
        /// <summary>
        /// GameObject hash taken when the card was created; Use_SpellCard matches on it.
        /// </summary>
        public int iHashValue;
        public int iSkillPID;

        public UI_InGameUI_SpellCard SpellData;

        public void Visible_Effect(bool bVisible)
        {
            if (SpellData != null)
            {
                SpellData.Visible_Effect(bVisible);
            }
        }

        public void OnSummonerDead(Shader grayShader)
        {
            if (SpellData != null)
            {
                SpellData.OnSummonerDead(grayShader);
            }
        }
    }

    /// <summary>
    /// 카드 정렬을 수행해주는 함수의 시그니처
    /// </summary>
    /// <remarks>
    /// 카드가 정상적으로 정렬된 경우 true를 반환합니다.
    /// </remarks>
    private delegate bool SortFunc();
}
