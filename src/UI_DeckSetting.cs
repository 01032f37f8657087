/*
 * Drives the deck-setting panel. It opens for a game mode and stage, loads a working copy of that
 * mode's saved deck, and lets the player add, remove, auto-fill or clear cards. The nested
 * DeckList redraws the slot scroll, the card count and the stage-mode value, and SummonerSelect
 * cycles through owned summoner cards by swapping two animated card objects between front and
 * back. Nested classes reach the panel through the static _curSetting/curSetting, which InitObject
 * assigns, so Init must run before they are used. GameStart saves the deck, builds slot packet
 * data with or without the summoner, and sends the start request for the current mode.
 */
using BrivaFen;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

/////////////////////////
// Main
/////////////////////////
public class UI_DeckSetting : PanelBase
{
    //-------------------------------
    // Class For UI
    //-------------------------------
    public class DeckList : IScrollCellDataLinker
    {
        /// <summary>
        /// Shows "current/max" slot usage, filled by SetDeckCount.
        /// </summary>
        private UILabel label_Deckcount = null;
        private UILabel label_StageName = null;
        //ADD JAPAN BATTLE VALUE
        private UILabel Label_StageValue = null;
        private UILabel Label_Text = null;
        /// <summary>
        /// This DeckList is registered as the scroll's data linker, so the scroll calls SetCellData
        /// back for each visible cell.
        /// </summary>
        private UIScrollPanel scroll_Deck = null;

        /// <summary>
        /// Finds widgets by child path under the given transform: a "DeckSettingInfo" child holding
        /// the labels and a "DeckList" child holding the UIScrollPanel. Scrolling is switched off
        /// after the panel is initialised.
        /// </summary>
        public DeckList(Transform trans)
        {
            Transform trans_DeckInfo = trans.FindChild("DeckSettingInfo");
            label_Deckcount = trans_DeckInfo.FindChild("Label_DeckCount").GetComponent<UILabel>();
            label_StageName = trans_DeckInfo.FindChild("Label_StageName").GetComponent<UILabel>();
            //ADD JAPAN BATTLE VALUE
            Label_StageValue = trans_DeckInfo.FindChild("StageModeValue/Label_StageValue").GetComponent<UILabel>();

            Label_Text = trans_DeckInfo.FindChild("StageModeValue/Label_Text").GetComponent<UILabel>();
            scroll_Deck = trans.FindChild("DeckList").GetComponent<UIScrollPanel>();
            scroll_Deck.InitScrollPanel(this);

            scroll_Deck.isEnableScroll = false;
        }

        /// <summary>
        /// Only drops the references held here; the widgets themselves are left to the panel's
        /// hierarchy.
        /// </summary>
        public void Dispose()
        {
            label_Deckcount = null;
            label_StageName = null;
            //ADD JAPAN BATTLE VALUE
            Label_StageValue = null;
            scroll_Deck = null;

            Label_Text = null;
        }

        private void SetDeckCount()
        {
            // Reads through _curSetting, the backing field, so InitObject must already have set
            // it; for example 5 cards with a max of 8 shows "5/8".
            int nMaxDeckCount = MonoSingleton<Info_Manager>.instance.Deck.GetMaxDeckCount(UI_DeckSetting._curSetting._eGameMode);
            this.label_Deckcount.text = string.Format("{0}/{1}", UI_DeckSetting._curSetting.curDeck._DeckCount, nMaxDeckCount);
        }

        private void SetStageName()
        {
            // The stage label depends only on mode and stage PID, which change per opening, so
            // SetDeckScroll sets it and Refresh does not.
            UICommon.SetDeckName(this.label_StageName, UI_DeckSetting._curSetting._eGameMode, UI_DeckSetting._curSetting.iStagePID);
        }

        public void SetDeckScroll()
        {
            // Called once at the end of Init, after the deck copy is loaded and filtered.
            SetStageName();
            Refresh();
        }

        private void SetStageModeDeckInfo(Info_Map.Master_Stage stageData)
        {
            // A null stage is treated as mode None with value 0, which falls through to the
            // battle-power branch.
            Def.ESTAGE_MODE stageMode = stageData == null ? Def.ESTAGE_MODE.None : stageData.StageMode;
            int iValue = stageData == null ? 0 : stageData.iStageModeValue;

            switch (stageMode)
            {
                case Def.ESTAGE_MODE.Mode_A_Cost_Limit:
                    // Cost-limit stages show current cost over the cap, e.g. cost 12 with
                    // iStageModeValue 20 shows "12/20"; AddCard enforces the same cap.
                    this.Label_StageValue.text = string.Format("{0}/{1}", UI_DeckSetting.curSetting.NowDeckCost, iValue);
                    this.Label_StageValue.color = new Color32(0, 181, 255, 255);
                    this.Label_Text.text = MonoSingleton<Info_Manager>.instance.String.GetString("Deck27");
                    break;
                case Def.ESTAGE_MODE.Mode_A_Timelimit_Survival:
                    // Here iStageModeValue is read as seconds, e.g. 90 becomes a span of 1 minute
                    // 30 seconds formatted as minutes and seconds.
                    System.TimeSpan ts = System.TimeSpan.FromSeconds(iValue);

                    this.Label_StageValue.text = TimeWork.MakeTimeString(ts, TimeWork.ETIME_FORMAT.MM_SS);
                    this.Label_StageValue.color = new Color32(190, 0, 0, 255);
                    this.Label_Text.text = MonoSingleton<Info_Manager>.instance.String.GetString("Deck28");
                    break;

                default:
                    // Sums battle power over every deck slot: character slots are looked up by
                    // PID, spell slots by UID with power from evolution and enhance, and a spell
                    // not found among owned spells adds nothing.
                    List<Info_Deck.CDeckCard>.Enumerator enumerator = UI_DeckSetting._curSetting.curDeck._DeckItr;

                    int nDeckBattlePower = 0;
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Current._type == Def.EDECKSLOT_TYPE.CHAR)
                        {
                            PlayerCharInfo tmpCharInfo = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(enumerator.Current._iPID);
                            int nCardBattlePower = tmpCharInfo.Calc_BattlePower_Card();
                            nDeckBattlePower += nCardBattlePower;
                        }
                        else if (enumerator.Current._type == Def.EDECKSLOT_TYPE.SPELL)
                        {
                            PlayerSpellInfo tmpSpellInfo;
                            if (MonoSingleton<Info_Manager>.instance.Spell.TryGetMySpell(enumerator.Current._lUID, out tmpSpellInfo))
                            {
                                nDeckBattlePower += Info_Stat.GetSpellBattlePower(tmpSpellInfo.byEvolution, tmpSpellInfo.byEnhance);
                            }
                        }
                    }

                    // Outside EXPLORE_FARM the selected summoner's power is added as well,
                    // matching GameStart, which imports the summoner into the packet for every
                    // mode except EXPLORE_FARM.
                    if (UI_DeckSetting.curSetting._eGameMode != Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM)
                    {
                        PlayerCharInfo tmpCharInfo = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(UI_DeckSetting.curSetting._Summoner.iSummonerPID);
                        int nCardBattlePower = tmpCharInfo.Calc_BattlePower_Card();
                        nDeckBattlePower += nCardBattlePower;
                    }

                    Label_StageValue.text = nDeckBattlePower.ToString();
                    Label_StageValue.color = new Color32(190, 0, 0, 255);
                    Label_Text.text = MonoSingleton<Info_Manager>.instance.String.GetString("Info3");
                    break;
            }

        }

        /// <summary>
        /// AddCardList지워지고 index의 덱의 카드가 바뀐것을 알리기 위해 refresh해줌  
        /// </summary>
        public void RefreshAt(int iAbsIndex)
        {
            // Redraws only the one cell at the absolute index, then recomputes count and stage
            // value because the changed card affects both.
            this.scroll_Deck.RefreshData(iAbsIndex);

            SetDeckCount();
            SetStageModeDeckInfo(UI_DeckSetting.curSetting.mStageData);
        }

        public void Refresh()
        {
            // Stage value first, then SetData reloads the scroll so SetCellData runs again for its
            // cells, then the count label.
            SetStageModeDeckInfo(UI_DeckSetting.curSetting.mStageData);
            this.scroll_Deck.SetData(14, -1, false);
            SetDeckCount();
        }


        /////////////////////
        // IScrollCellDataLinker 구현
        public void SetCellData(UIScrollCell uiCell, int idxItem)
        {
            // Cells that are not UI_Setting_Deck are ignored.
            UI_Setting_Deck tmpSlot = uiCell as UI_Setting_Deck;
            int nMaxDeckCount = MonoSingleton<Info_Manager>.instance.Deck.GetMaxDeckCount(UI_DeckSetting._curSetting._eGameMode);

            if (tmpSlot != null)
            {
                Info_Deck.CDeckCard tmpCard = null;
                // With max 8 and 5 cards: index 3 gets card 3, index 6 stays null and shows an
                // empty slot, index 10 takes the else branch and is also given null.
                if (nMaxDeckCount > idxItem)
                {
                    if (UI_DeckSetting._curSetting.curDeck._DeckCount > idxItem)
                        UI_DeckSetting._curSetting.curDeck.GetCard_fromIndex(idxItem, ref tmpCard);

                    tmpSlot.SetDeckData(tmpCard, idxItem, UI_DeckSetting._curSetting._eGameMode);
                }
                else
                {
                    tmpSlot.SetDeckData(null, idxItem, UI_DeckSetting._curSetting._eGameMode);
                }
            }
        }
        // IScrollCellDataLinker 구현
        /////////////////////
    }

    /// <summary>
    /// Wraps one summoner card object. Its front/back state is read back from the card object's
    /// depth, so the depth value doubles as the state flag.
    /// </summary>
    public class SummonerCard
    {
        /// <summary>
        /// Values are the depths passed to SetDepth; GetState casts m_Depth back, so a card whose
        /// depth is neither 0 nor 200 matches neither state in the Find calls of SummonerSelect.
        /// </summary>
        public enum EPOSITION_RENDERQ
        {
            BACK = 0,
            FRONT = 200
        }

        Transform _trans = null;

		SRCardObjectCreator _cardObject = null;

        /// <summary>
        /// The PID last drawn, or the one to draw once MoveToBack's shrink completes.
        /// </summary>
        int _iPID = -1;

        public SummonerCard(Transform trans_card)
        {
            _trans = trans_card;
            _cardObject = trans_card.GetComponent<SRCardObjectCreator>();
        }
        public void Dispose()
        {
            _cardObject = null;
        }

        public void SetActive(bool bActive)
        {
            this._trans.gameObject.SetActive(bActive);
        }

        public void SetData(int iPID)
        {
            _iPID = iPID;

            PlayerCharInfo tempCard = MonoSingleton<Info_Manager>.instance.Card.FindCard_PID(iPID);

            // The final argument is true when the working deck does not mark this card's UID as
            // dead.
            bool isDead = UI_DeckSetting.curSetting.curDeck.IsUnitCardDead(tempCard.nCard_UID);

            _cardObject.SetCardData(SRCardObject.ECARD_TYPE.UNIT, iPID, tempCard.GetLevel(), (byte)tempCard.byEnhance, (byte)tempCard.byEvolution, isDead == false); 
        }

        public void MoveToFront()
        {
            // Depth goes to FRONT at once, before any tween runs, so the card is drawn on top for
            // the whole animation.
            CompleteMoveFront();

            // 준비 동작은 빠르게.
            Sequence seq = DOTween.Sequence();
            // Tilts to -7 degrees on z over 0.15s while sliding from (-20, 20) to the origin over
            // 0.2s.
            seq.Append(_trans.DORotate(new Vector3(0.0f, 0.0f, -7.0f), 0.15f));
            seq.Join(_trans.DOLocalMove(Vector3.zero, 0.2f).ChangeStartValue(new Vector3(-20.0f, 20.0f), -1.0f));
        }
        public void MoveToBack(int iNextPID)
        {
            // Stored so CompleteMoveBack redraws the card with the next summoner while it is
            // scaled to zero.
            _iPID = iNextPID;

            // 준비 동작은 빠르게.
            Sequence seq = DOTween.Sequence();
            // Shrinks to zero in 0.05s; the callback then drops depth to BACK and redraws, after
            // which the card grows back over 0.15s while moving to (-20, 20) and untilting.
            seq.Append(_trans.DOScale(Vector3.zero, 0.05f).OnComplete(CompleteMoveBack));
            seq.Append(_trans.DOScale(1.0f, 0.15f));
            seq.Join(_trans.DOLocalMove(new Vector3(-20.0f, 20.0f), 0.2f).ChangeStartValue(new Vector3(0.0f, 0.0f), -1.0f));
            seq.Join(_trans.DORotate(new Vector3(0.0f, 0.0f, 0.0f), 0.15f));
        }
        private void CompleteMoveFront()
        {
            _cardObject.SetDepth((int)EPOSITION_RENDERQ.FRONT);
        }
        private void CompleteMoveBack()
        {
            _cardObject.SetDepth((int)EPOSITION_RENDERQ.BACK);

            SetData(_iPID);
        }
        public EPOSITION_RENDERQ GetState()
        {
			// Casts the depth back to the enum; see EPOSITION_RENDERQ for the values that map to a
			// state.
			return (EPOSITION_RENDERQ)_cardObject.m_Depth;
        }
    }

    /// <summary>
    /// Keeps the list of owned summoner cards, the index of the selected one, and the card objects
    /// under "Contents", which the Find calls expect to include one FRONT and one BACK by depth.
    /// </summary>
    public class SummonerSelect
    {
        /// <summary>
        /// PID and UID of the selected summoner, always updated together by InitSummonerSelect and
        /// MoveNextSummoner.
        /// </summary>
        public int iSummonerPID { get; private set; }
        private List<PlayerMyCharInfo> m_lstSummonerCards = null;
        private int iSummonerIndex = 0;

        private List<SummonerCard> m_lstSummonerObject = null;

        private GameObject _gSummonerSelector = null;

        public long iSummonerUID { get; private set; }

        public SummonerSelect(Transform trans)
        {
            _gSummonerSelector = trans.gameObject;
            m_lstSummonerCards = new List<PlayerMyCharInfo>();
            m_lstSummonerObject = new List<SummonerCard>();

            Transform trans_card = trans.FindChild("Contents");
            // One SummonerCard per child of "Contents", in child order.
            for(int i = 0; i< trans_card.childCount; i++)
            {
                m_lstSummonerObject.Add(new SummonerCard(trans_card.GetChild(i)));
            }
        }
        public void Dispose()
        {
            List<SummonerCard>.Enumerator enumerator = m_lstSummonerObject.GetEnumerator();
            while(enumerator.MoveNext())
            {
                enumerator.Current.Dispose();
            }
            Util.ListDeleteAll(m_lstSummonerObject);
            Util.ListDeleteAll(m_lstSummonerCards);
        }

        public void InitSummonerSelect()
        {
            // Modes without a summoner hide the selector and leave PID/UID and the card list as
            // they were.
            if(CheckActiveSummoner() == false)
            {
                _gSummonerSelector.SetActive(false);
                return;
            }
            _gSummonerSelector.SetActive(true);

            // Starts from the summoner currently stored in Info_Deck; the list and index must be
            // built before the card objects are drawn.
            iSummonerPID = MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner.PID;
            iSummonerUID = MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner.UID;
            InitSummonerCardsList();
            InitSummonerCardObject();
        }
        public void MoveNextSummoner()
        {
            // 체크
            if(m_lstSummonerCards.Count <= 1)
            {
                // 움직이지 않음 못움직임! 하나뿐인디 
                return;
            }

            // Wraps around: with 3 summoners, index 2 goes to 0.
            if(iSummonerIndex+1 < m_lstSummonerCards.Count)
            {
                iSummonerIndex++;
            }else
            {
                iSummonerIndex = 0;
            }
            iSummonerPID = m_lstSummonerCards[iSummonerIndex].iCard_PID;
            iSummonerUID = m_lstSummonerCards[iSummonerIndex].nCard_UID;
            // Order matters: MoveToBack changes depth only when its shrink completes, so the next
            // Find for BACK still matches only the old back card. Reversing the calls would leave
            // two FRONT cards for a moment and the FRONT Find would take the first in list order.
            m_lstSummonerObject.Find(item => item.GetState() == SummonerCard.EPOSITION_RENDERQ.FRONT).MoveToBack(GetNextSummonerPID());
            m_lstSummonerObject.Find(item => item.GetState() == SummonerCard.EPOSITION_RENDERQ.BACK).MoveToFront();
        }

        private void InitSummonerCardsList()
        {
            // Replaces the list with every owned card flagged isSummoner.
            m_lstSummonerCards = MonoSingleton<Info_Manager>.instance.Card.FindCard_All(item => item.isSummoner);
            InitIndex();
        }
        private void InitIndex()
        {
            // Gives -1 when the current PID is not in the list; GetNextIndex then returns 0 and
            // MoveNextSummoner also moves to index 0.
            iSummonerIndex = m_lstSummonerCards.FindIndex(item => item.iCard_PID == iSummonerPID);
        }
        private int GetNextIndex()
        {
            // Same wrap as MoveNextSummoner without changing the index; after a move it yields the
            // summoner after the newly selected one, which the card going to the back will show.
            if(iSummonerIndex+1 == m_lstSummonerCards.Count)
            {
                return 0;
            }
            return iSummonerIndex + 1;
        }
        private int GetNextSummonerPID()
        {
            return m_lstSummonerCards[GetNextIndex()].iCard_PID;
        }

        private void InitSummonerCardObject()
        {
            // The front card shows the selected summoner; the back card shows the next one or is
            // hidden when the list holds one entry or none.
            SummonerCard summonerCardObject =  m_lstSummonerObject.Find(item => item.GetState() == SummonerCard.EPOSITION_RENDERQ.FRONT);
            summonerCardObject.SetData(iSummonerPID);

            if(m_lstSummonerCards.Count <= 1)
            {
                SummonerCard nextSummonerCardObject = m_lstSummonerObject.Find(item => item.GetState() == SummonerCard.EPOSITION_RENDERQ.BACK);
                nextSummonerCardObject.SetActive(false);
            }else
            {
                SummonerCard nextSummonerCardObject = m_lstSummonerObject.Find(item => item.GetState() == SummonerCard.EPOSITION_RENDERQ.BACK);
                nextSummonerCardObject.SetActive(true);

                nextSummonerCardObject.SetData(GetNextSummonerPID());
            }
        }

        private bool CheckActiveSummoner()
        {
            // Summoner selection is off only in EXPLORE_FARM and EXPLORE_ATTACK_NotUsed.
            Info_Map.EGAME_MODE_TYPE gameMode = UI_DeckSetting._curSetting._eGameMode;
            switch(gameMode)
            {
                case Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM:
                case Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
                    return false;
            }

            return true;
        }
    }

    //-------------------------------
    // Variable
    //-------------------------------
    private int     iMaxDeckCount;       // 덱 슬롯 갯수
    /// <summary>
    /// Chosen per mode by Info_Deck.GetDeckType in Init and used as the key for loading, saving and
    /// sending the deck.
    /// </summary>
    private byte    byDeckType;          // 덱세이브 타입
    public Info_Map.EGAME_MODE_TYPE     _eGameMode { get; private set; }    // 현재 진행중인 게임모드 Type
    public int      iStagePID { get; private set; } // 현재 진행중인 Stage ID
    public Info_Map.Master_Stage mStageData
    {
        get
        {
            // Init already fetches stageData; this lazy lookup runs whenever it is still null, so
            // a failed lookup is retried on each access.
            if (stageData == null)
                MonoSingleton<Info_Manager>.instance.Map.TryGetStageInfo(_eGameMode, iStagePID, out stageData);
            return stageData;
        }
    }

    /// <summary>
    /// A copy made by CopyGetDeck; edits stay here until SaveDeck or GameStart write its packet
    /// data back to Info_Deck.
    /// </summary>
    private Info_Deck.CDeck curDeck = null;           // 덱실시간 상태 정보

    public DeckList _DeckList { get; private set; }
    public UI_DeckSetting_CardList _CardList { get { return this.cardList; } }
    public SummonerSelect _Summoner { get; private set; }
    public UI_Unit_Stat _CardDetail { get; private set; }

    private static UI_DeckSetting _curSetting = null;
    public static UI_DeckSetting curSetting
    { 
        get
        {
            // Falls back to PanelManager's DeckSetting when unset; nested classes that read
            // _curSetting directly skip this fallback and depend on InitObject.
            if (_curSetting == null)
                _curSetting = MonoSingleton<PanelManager>.instance.DeckSetting;

            return _curSetting;
        }
    }

    [SerializeField]
    private UI_DeckSetting_CardList cardList = null;
    [SerializeField]
    private UI_RecommendDeck recommendDeck = null;
    public UI_RecommendDeck  mRecommentDeck { get { return this.recommendDeck; } }


    //-------------------------------
    // Event
    //-------------------------------
    public void OnAutoSetting()
    {
        // Replaces the whole deck with the card list's recommended cards, then redraws both lists.
        List<Info_Deck.CDeckCard> lstCards = this._CardList.GetRecommandCards();

        this.curDeck.SetDeckData(lstCards);
        this._CardList.RefreshData();
        this._DeckList.Refresh();
    }

    public void OnClearDeckSetting()
    {
        // Empties the working deck only; nothing is saved until SaveDeck or GameStart.
        this.curDeck.ClearDeck();

        this._CardList.RefreshData();
        this._DeckList.Refresh();
    }

    public void ChangeSummmoner()
    {
        // After advancing, spell cards the new summoner cannot use are dropped before both views
        // and the summoner bars are redrawn.
        _Summoner.MoveNextSummoner();

        // 카드목록에서 사용 불가한 주문카드제거
        curDeck.RemoveCardAll(item => item._type == Def.EDECKSLOT_TYPE.SPELL && MonoSingleton<Info_Manager>.instance.Spell.IsSpellOnSummoner(_Summoner.iSummonerPID, item._iPID) == false);
        // 현재 덱 초기화
        _DeckList.Refresh(); 
        // 좌측 카드 갱신 
        _CardList.RefreshData();

        SetSummonerState();
    }

    /// <summary>
    /// Backing field for mStageData, filled by Init.
    /// </summary>
    private Info_Map.Master_Stage stageData = null;
    [SerializeField]
    private GameObject Button_recommentDeck = null;
    [SerializeField]
    private GameObject summonerState = null;
    [SerializeField]
    private UIProgressBar bar_summonerHP = null;
    [SerializeField]
    private UIProgressBar bar_summonerMP = null;
    private void SetSummonerState()
    {
        // The state panel is active only in SUMMONERS_WAR, set by CheckModeUI.
        if(summonerState.activeSelf)
        {
            PlayerCharInfo tempInfo = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(_Summoner.iSummonerPID);
            SChar_State charstate = curDeck.GetCharState(tempInfo.nCard_UID);
            float MAX_HP = tempInfo.GetCharStat(Info_Stat.ECHAR_STAT_TYPE.HP);

            // An HP of -1 is shown as a full bar; otherwise e.g. 450 of 900 max gives 0.5, and a
            // max of 0 or less gives 0.
            if (charstate.iHP == -1)
            {
                bar_summonerHP.value = 1.0f;
            }
            else
            {
                bar_summonerHP.value = MAX_HP > 0.0f ? charstate.iHP / MAX_HP : 0.0f;
            }

            // Energy is scaled by 1000, e.g. 250 fills a quarter of the bar.
            bar_summonerMP.value = charstate.iEnergy / 1000.0f;
        }
    }

    //-------------------------------
    // Main Method
    //-------------------------------
    protected void InitObject()
    {
        // Init runs on every opening, so the null check makes widget lookup, base.Awake and the
        // popup setup happen once per panel instance.
        if (this._DeckList == null)
        {
            base.Awake();

            Transform trans_Contents = this.cachingTR.FindChild("Contents");
            this._DeckList = new DeckList(trans_Contents.FindChild("Deck"));
            this._Summoner = new SummonerSelect(trans_Contents.FindChild("Summoner"));
            this._CardDetail = trans_Contents.FindChild("Popup_Stat").GetComponent<UI_Unit_Stat>();

            this._CardDetail.InitPopup();

            // Set here so the nested classes can reach this panel through _curSetting.
            _curSetting = this;

            m_Button_Start = trans_Contents.FindChild("Button_Start/Label").GetComponent<UILabel>();
        }
    }
    protected override void OnDestroy()
    {
        // Cleared so a later curSetting read fetches the panel from PanelManager again.
        _curSetting = null;
        _CardDetail = null;
        cardList = null;
        if (this._DeckList != null)
            this._DeckList.Dispose();
        if (_Summoner != null)
            _Summoner.Dispose();
        recommendDeck = null;
       
        Button_recommentDeck = null;
        summonerState = null;
        bar_summonerHP = null;
        bar_summonerMP = null;
        base.OnDestroy();
    }

    protected override void CloseEvent()
    {
    }
    public override void ESCCloseEvent()
    {
        // ESC closes the topmost layer first: filter popup, card detail, recommended deck, and
        // only then the panel itself.
        if (_CardList.IsActiveFilterPopup())
        {
            _CardList.CloseFilterPopup();
        }
        else if(this._CardDetail.IsActive())
        {
            this._CardDetail.ClosePopup();
        }
        else if(recommendDeck.IsActive())
        {
            // 추천덱화면 종료 
            recommendDeck.CloseRecommendDeck();
        }
        else
        {
            base.ESCCloseEvent();
        }
    }

    // 바로 튀어나오세요.
    public static void OpenDeck(Info_Map.EGAME_MODE_TYPE gameMode, int _iStagePID)
    {
        // The panel is opened before Init so its widgets exist; every mode except EXPLORE_FARM
        // also registers the stage with StageManager.
        MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.DECKSETTING);
        MonoSingleton<PanelManager>.instance.DeckSetting.Init(gameMode, _iStagePID);

        MonoSingleton<Info_Manager>.instance.Map.SetGameMode(gameMode);
        Info_Map.EGAME_MODE_TYPE eType = gameMode;

        switch (eType)
        {
            case Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM:
                break;
            default:
                MonoSingleton<StageManager>.instance.SetCurrentStageID(gameMode, _iStagePID);
                break;
        }
    }

    public void Init(Info_Map.EGAME_MODE_TYPE gameMode, int _iStagePID)
    {
        // Widgets must exist first; mode and stage are set before CheckModeUI and the stage lookup
        // use them.
        InitObject();

        this._eGameMode = gameMode;
        this.iStagePID = _iStagePID;

        CheckModeUI();
       
        MonoSingleton<Info_Manager>.instance.Map.TryGetStageInfo(_eGameMode, iStagePID, out this.stageData);

        Info_Deck infoManger = MonoSingleton<Info_Manager>.instance.Deck;
        this.iMaxDeckCount = infoManger.GetMaxDeckCount(this._eGameMode);
        this.byDeckType = infoManger.GetDeckType(gameMode);
        // The deck type is set and loaded before CopyGetDeck takes the working copy.
        infoManger.SetDeckType(this.byDeckType);

        // Deck 정보 로드 및 GS로 보낼 정보 복사
        infoManger.LoadDeck(this.byDeckType);
        infoManger.CopyGetDeck(this.byDeckType, out this.curDeck);

        // The summoner must be chosen before the spell filter below, which checks spells against
        // its PID; the card and deck lists are filled only after the deck is final.
        this._Summoner.InitSummonerSelect();
        SetSummonerState();
        // 카드목록에서 사용 불가한 주문카드제거
        curDeck.RemoveCardAll(item => item._type == Def.EDECKSLOT_TYPE.SPELL && MonoSingleton<Info_Manager>.instance.Spell.IsSpellOnSummoner(_Summoner.iSummonerPID, item._iPID) == false);

        this._CardList.InitData();

        this._DeckList.SetDeckScroll();

        // 시작버튼 라벨 Text 처리.
        SetStartLabel();
    }

    private void CheckModeUI()
    {
        // Only RAID shows the recommended-deck button and only SUMMONERS_WAR shows summoner HP/MP;
        // all other modes hide both.
        bool recommentDeckActive = false;
        bool summonerStateActive = false;

        switch(_eGameMode)
        {
            case Info_Map.EGAME_MODE_TYPE.RAID:
                recommentDeckActive = true;
                break;
            case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
                summonerStateActive = true;
                break;
        }

        Button_recommentDeck.SetActive(recommentDeckActive);
        summonerState.SetActive(summonerStateActive);
    }

    //-------------------------------
    // Saving Method
    //-------------------------------
    private void SaveDeck()
    {
        // Writes the working deck back under byDeckType, persists it, and saves the current
        // summoner too.
        Info_Deck infoManger = MonoSingleton<Info_Manager>.instance.Deck;
        infoManger.SetDeckType(this.byDeckType);
        infoManger.SetDeck(this.byDeckType, this.curDeck.GetPacketData());

        MonoSingleton<Info_Manager>.instance.Deck.SaveDeck(this.byDeckType);

        infoManger.CurrentSummoner.SaveSummoner();
    }
    public void AddCard(Info_Deck.CDeckCard card)
    {
        // Checks run in order: cost cap with a toast, duplicate by type and UID, then slot limit.
        // With a cap of 20, a deck costing 15 plus a card costing 6 gives 21 and is rejected.
        int iDeckCost = NowDeckCost + card.GetCost();
        if (mStageData != null && mStageData.StageMode == Def.ESTAGE_MODE.Mode_A_Cost_Limit && iDeckCost > mStageData.iStageModeValue)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Deck29", 1.0f);
            return;
        }

        if (curDeck.ContainCard(card._type, card._lUID))
            return;

        if (this.iMaxDeckCount <= curDeck._DeckCount)
            return;

        // Only the deck list is refreshed here; RemoveCard refreshes the card list as well.
        curDeck.ImportCard(card);
        //UI_UnitCard의 리스트목록 전체적으로 갱신
        this._DeckList.Refresh();
    }

    public void RemoveCard(Info_Deck.CDeckCard card)
    {
        // Both lists are redrawn only when the deck actually changed.
        bool bIsRemoved = curDeck.RemoveCard(card);
        //UI_DeckSetting_UnitList의리스트목록 전체적으로 갱신
        if (bIsRemoved)
        {
            this._DeckList.Refresh();
            this._CardList.RefreshData();
        }
    }

    public void RemoveCardAll()
    {
        curDeck.ClearDeck();

        this._DeckList.Refresh();
        this._CardList.RefreshData();

    }

    /// <summary>
    /// Reads from the working copy, so it reflects unsaved edits.
    /// </summary>
    public SChar_State GetCharState(long lUID)
    {
        return curDeck.GetCharState(lUID);
    }

    public bool ContainCard(Def.EDECKSLOT_TYPE type, long lUID)
    {
        return curDeck.ContainCard(type, lUID);
    }

    public int NowDeckCost
    {
        get
        {
            // Sums master-data costs by PID; slots of any other type add nothing. AddCard and the
            // cost-limit label both use this total.
            int iDeckCost = 0;
            List<Info_Deck.CDeckCard>.Enumerator enumerator = curDeck._DeckItr;
            while(enumerator.MoveNext())
            {
                Info_Deck.CDeckCard deckCard = enumerator.Current;
                if(deckCard._type == Def.EDECKSLOT_TYPE.CHAR)
                {
                    iDeckCost += MonoSingleton<Info_Manager>.instance.Char.GetCharCost(deckCard._iPID);
                }
                else if(deckCard._type == Def.EDECKSLOT_TYPE.SPELL)
                {
                    iDeckCost += MonoSingleton<Info_Manager>.instance.Spell.GetSpellCost(deckCard._iPID);
                }
            }
            return iDeckCost;
        }
    }


    private void SetStartLabel()
    {
        // "Deck7" is the default; EXPLORE_FARM and an arena defence deck (isArenaDeckAtk false)
        // use "Deck13" instead.
        string key = "Deck7";
        bool isExplorer = false;

        switch (_eGameMode)
        {
            case Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM:
                key = "Deck13";
                isExplorer = true;
                break;
            case Info_Map.EGAME_MODE_TYPE.ARENA:
                {
                    if (MonoSingleton<Info_Manager>.instance.Arena.isArenaDeckAtk == false)
                    {
                        key = "Deck13";
                    }
                }
                break;
        }

        m_Button_Start.text = MonoSingleton<Info_Manager>.instance.String.GetString(key);
    }
    private UILabel m_Button_Start = null; 
    
    public void OnClickStart()
    {
        // An empty deck asks a YES_NO confirmation with GameStart as the callback; otherwise the
        // game starts at once.
        if (curDeck._DeckCount == 0)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsgTextContent(UI_MsgBoxManager.EBUTTON_TYPE.YES_NO, "Deck32", GameStart);
        }
        else
        {
            GameStart();
        }
    }
    
    public void GameStart()
    {
        // The deck is saved before the mode checks, so it is stored even when SUMMONERS_WAR
        // returns early below.
        Info_User.Current_Cost = Info_User.User_Cost;

        List<DeckSlot> lstDeckSlots = null;

        MonoSingleton<Info_Manager>.instance.Deck.SetDeck(this.byDeckType, this.curDeck.GetPacketData());
        MonoSingleton<Info_Manager>.instance.Deck.SaveDeck(this.byDeckType);

        switch (_eGameMode)
        {
            // EXPLORE_FARM sends the plain deck; every other mode stores the selected summoner and
            // imports it into the slot list.
            case Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM:
                lstDeckSlots = curDeck.GetPacketData();
                break;
            case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
                // A summoner whose UID is marked dead in this deck blocks the SUMMONERS_WAR start
                // with a toast.
                if(curDeck.IsUnitCardDead(_Summoner.iSummonerUID))
                {
                    MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg394", 0.5f);
                    return;
                }
                MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner.SetSummoner(_Summoner.iSummonerPID);
                MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner.SaveSummoner();
                lstDeckSlots = curDeck.GetPacketData_ImportSummoner();
                break;
            default:
                MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner.SetSummoner(_Summoner.iSummonerPID);
                MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner.SaveSummoner();
                lstDeckSlots = curDeck.GetPacketData_ImportSummoner();
                break;
        }

        switch (_eGameMode)
        {
            case Info_Map.EGAME_MODE_TYPE.ARENA:
                {
                    // An arena defence deck is only logged and sent as a deck set; an attack deck
                    // pops the match data and starts the arena fight.
                    if (MonoSingleton<Info_Manager>.instance.Arena.isArenaDeckAtk == false)
                    {
                        // 아레나 'Set Defence Deck' activity
                        MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SetDefenceDeckArena);
                        Singleton<NetManager_GS>.instance.Send_Req_Deck_Set(byDeckType, lstDeckSlots);

                    }else
                    {
                        MonoSingleton<Info_Manager>.instance.Arena.PopMatchUserData(MonoSingleton<Info_Manager>.instance.Card.MatchUserUID);
                        Singleton<NetManager_GS>.instance.Send_Req_Arena_Start(MonoSingleton<Info_Manager>.instance.Card.MatchUserUID, byDeckType, lstDeckSlots);
                    }
                }
                break;
            case Info_Map.EGAME_MODE_TYPE.RAID:
                {
                    int nCurrentRaidPID = MonoSingleton<Info_Manager>.instance.Raid.iCurRaidPID;
                    Singleton<NetManager_GS>.instance.Send_Req_Raid_Start(nCurrentRaidPID, byDeckType, lstDeckSlots);
                }
                break;
            case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
                {
                    Singleton<NetManager_GS>.instance.Send_Req_War_Start(MonoSingleton<Info_Manager>.instance.SummonersWar.GetMatchUserUID(), byDeckType, lstDeckSlots);
                }
                break;
			case Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM:
                {
                    Info_Explore infoExplore = MonoSingleton<Info_Manager>.instance.Explore;
                    byte byFarmModify = infoExplore.GetRegExploreModify();
                    byte byDiscoverSlot = infoExplore.GetRegDiscoverSlot();
                    byte byFarmType = 0;
                    byte byFarmtime = 0;

                    // A nonzero modify flag takes farm type and time from the player's own entry
                    // in that discover slot's list; otherwise the registered values are used.
                    if (byFarmModify != 0)
                    {
                        SFarmUser sUser = infoExplore.GetDiscoverInfo(byDiscoverSlot).Find(item => item.lUser_UID == MonoSingleton<Info_Manager>.instance.User.sUser.lUserNo);
                        byFarmType = sUser.byExplore_FarmType;
                        byFarmtime = sUser.byExplore_FarmTime;
                    }
                    else
                    {
                        byFarmType = infoExplore.GetRegDiscoverType();
                        byFarmtime = infoExplore.GetRegDiscoverTime();
                    }
                    long lTargetUserUID = 0;
                    // The target UID is 0 and the discover slot is offset by 15 before the byte
                    // cast.
                    Singleton<NetManager_GS>.instance.Send_Req_Explore_Farm_Start(lTargetUserUID, byFarmModify, byFarmType, byFarmtime, (byte)(byDiscoverSlot + 15), lstDeckSlots);
                }
                break;
            case Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH:
                {
                    // Friend matches send only the friend number; the deck slots are not part of
                    // this request.
                    Singleton<NetManager_GS>.instance.Send_Req_Friend_Arena_Start(UI_Friend_InfoPopup.lMatchFriendNum);
                }
                break;
            default:
                {
                    // All other modes send the mode as a byte with stage PID, deck type and slots.
                    Singleton<NetManager_GS>.instance.Send_Req_Game_Start((byte)_eGameMode, iStagePID, byDeckType, lstDeckSlots, 0, 0);
                }
                break;

        }

        // Not reached when the SUMMONERS_WAR check returns early.
        MonoSingleton<StageManager>.instance.SetCurrentDeckType(byDeckType);
    }
}
