/*
 * Keeps the player's owned character cards, a separate set of temporary tutorial cards, and the
 * opponent's deck slots for the current match, and answers lookups, level queries and evolution
 * costs against them. Server replies (the Recv_Rpy_* methods) fill or update CardList and
 * lst_MatchDeckSlot, and several then pass the changed card on to a lobby UI script. FindCard and
 * FindCard_PID search the tutorial list before the owned list, and GetInGameCharInfo adds a
 * fallback to match or stage data chosen by the last game mode. Data_Init has to run before any
 * level query, because it loads the experience table into Level.
 */
using System.Collections.Generic;
using UnityEngine;

public class Info_Card : InfoType
{
    /// <summary>
    /// Values count up from NONE = 0 in declaration order, so CAMPAIGN_1 is 1, SUMMONERS_WAR is 13
    /// and EDECK_TYPE_EXPLORE_FARM_STAMINA is 19; RAID and MAX are set explicitly to 22 and 23, so
    /// 20 and 21 have no name.
    /// </summary>
    [System.Flags]
    public enum EDECK_TYPE : byte
    {
        NONE = 0,
        CAMPAIGN_1,
        CAMPAIGN_2,
        CAMPAIGN_3,
        CAMPAIGN_4,
        CAMPAIGN_5,
        DIMENSIONAL_RIFT_1,
        DIMENSIONAL_RIFT_2,
        HERO_TEST_1,
        HERO_TEST_2,
        HERO_TEST_3,
        ARENA_ATTACK,
        ARENA_DEFENSE,
        SUMMONERS_WAR,
        EXPLORE_ATTACK_NotUsed,
        EXPLORE_FARM_1,                     // 탐험 - 파밍 1
        EXPLORE_FARM_2,                     // 탐험 - 파밍 2
        EXPLORE_FARM_3,                     // 탐험 - 파밍 3
        EXPLORE_FARM_4,                     // 탐험 - 파밍 4
        EDECK_TYPE_EXPLORE_FARM_STAMINA,    // 탐험 - 스테미너 파밍
        RAID = 22,
        MAX = 23,
    }

    /// <summary>
    /// One opponent deck slot: byDeckType is compared with Def.EDECKSLOT_TYPE.CARD to decide
    /// whether card or spell holds the data, and the other field is left at its default.
    /// </summary>
    public struct SMatchInfo
    {
        public byte byDeckType; //BrivaFen.DeckSlot.EType
        //덱은 카드만,다른덱은 카드랑 스펠로
        public PlayerCharInfo card;
        public BrivaFen.SSpell spell;
    }

    /// <summary>
    /// Name passed to Level.LoadTable in Data_Init.
    /// </summary>
    const string c_Exp_Char_TableName = "Exp_Char_Table";
  

    /// <summary>
    /// Owned cards, filled by Recv_Rpy_Card_List and AddCard; UID and PID lookups scan it in order
    /// and return the first match.
    /// </summary>
    public List<PlayerMyCharInfo> CardList = new List<PlayerMyCharInfo>();

    /// <summary>
    /// Temporary cards built by SetTutorialCardList with UIDs from 10000 upward; FindCard and
    /// FindCard_PID search it before CardList.
    /// </summary>
    List<PlayerMyCharInfo> CardList_Tutorial = new List<PlayerMyCharInfo>();

    /// <summary>
    /// Stays without data until Data_Init loads the experience table, so level and ratio queries
    /// depend on that call having run.
    /// </summary>
    Info_CardLevel Level = Info_CardLevel.Create();

    /// <summary>
    /// Rebuilt from scratch by Recv_Rpy_Friend_Arena_Start and Recv_Rpy_War_Start, and read by
    /// GetInGameCharInfo in ARENA and FRIEND_MATCH modes.
    /// </summary>
    public List<SMatchInfo> lst_MatchDeckSlot = new List<SMatchInfo>();

    // 아레나 상대 UID
    public long        MatchUserUID;

    /// <summary>
    /// Serialized by Unity; in this class it is only emptied, by Data_Release.
    /// </summary>
    [SerializeField]
    List<long>      lstFarmDeck = new List<long>();
    
    // 덱의 첫번째는 리더
    public Info_Card()
    {
        
    }
    public override void Data_Init()
    {
        Level.LoadTable(c_Exp_Char_TableName);
    }

    public override void Data_Release()
    {
        CutLinkMyCardInfos(CardList);   //이걸 먼저하고 리스트를 비워버리자.
        Util.ListDeleteAll(CardList);
        Util.ListDeleteAll(CardList_Tutorial);
        Util.ListDeleteAll(lst_MatchDeckSlot);
        Util.ListDeleteAll(lstFarmDeck);
    }

    void CutLinkMyCardInfos(List<PlayerMyCharInfo> lstMyCard)
    {
        foreach(var v in lstMyCard)
        {
            v.CutLinkMyCardInfo();
        }
    }
    public int GetCardCount()
    {
        return CardList.Count;
    }
    
    /// <summary>
    /// Returns null when iPID is zero or negative. If a card with this UID is already owned, iPID
    /// is ignored and the evolution is only ever raised, never lowered: an existing evolution of 3
    /// stays 3 for byEvolution 1 and becomes 5 for byEvolution 5. Otherwise a new card is created,
    /// its artifact slots validated and then appended; the result is null if creation fails.
    /// </summary>
    public PlayerMyCharInfo AddCard(long nUID, int iPID, byte byEvolution = 1)
    {
        PlayerMyCharInfo retCharInfo = null;
        if (0 >= iPID)
        {
            return retCharInfo;
        }

        PlayerMyCharInfo pTempCharInfo = null;
        for (int i = 0; i < CardList.Count; i++)
        {
            if (CardList[i].nCard_UID == nUID)
            {
                pTempCharInfo = CardList[i];
                if (byEvolution > pTempCharInfo.byEvolution)
                {
                    pTempCharInfo.SetEvolution(byEvolution);
                }

                break;
            }
        }

        if (pTempCharInfo == null)
        {
            pTempCharInfo = PlayerMyCharInfo.CreateMyCharNew(nUID, iPID, byEvolution);
            if (pTempCharInfo != null)
            {
                pTempCharInfo.ValidateArtifactSlotEquipStates();
                CardList.Add(pTempCharInfo);
            }
        }
        retCharInfo = pTempCharInfo;
        return retCharInfo;
    }

    /// <summary>
    /// Returns true when at least one owned card can equip the item. With a null list it stops at
    /// the first such card, acting as an existence check; with a list it collects every such card.
    /// Items whose type is not an equip type return false and add nothing.
    /// </summary>
    bool gatherCanEquipItemCardList(Info_Item.Master_Item item, bool bCheckItemPiece, List<PlayerCharInfo> lstCardPID, bool bIgnoreHaveItemOrNot)
    {
        bool bRet = false;
        bool bContinueRetrace = true;

        if (item.CheckItemTypeIsSortOfEquip())
        {
            foreach (PlayerMyCharInfo pChar in CardList)
            {
                if (pChar.CheckCanEquipItem(item, bCheckItemPiece, bIgnoreHaveItemOrNot))
                {
                    bRet = true;

                    if (lstCardPID == null)
                    {
                        break;
                    }

                    lstCardPID.Add(pChar);
                }
            }
        }

        return bRet;
    }

    public bool IsAnyCardCanEquipItem(Info_Item.Master_Item item, bool bCheckItemPiece, bool bIgnoreHaveItemOrNot)
    {
        // Passing a null list makes the scan stop at the first card that qualifies.
        return gatherCanEquipItemCardList(item, bCheckItemPiece, null, bIgnoreHaveItemOrNot);
    }

    public List<PlayerCharInfo> GetCanEquipItemCardList(int iItemPID, bool bCheckItemPiece, bool bIgnoreHaveItemOrNot)
    {
        List<PlayerCharInfo> lstCardPID = new List<PlayerCharInfo>();
        Info_Item.Master_Item item;

        // An unknown item PID gives an empty list, not null.
        if (MonoSingleton<Info_Manager>.instance.Item.TryGetItem(iItemPID, out item))
        {
            gatherCanEquipItemCardList(item, bCheckItemPiece, lstCardPID, bIgnoreHaveItemOrNot);
        }

        return lstCardPID;
    }

    public List<PlayerCharInfo> GetCanEquipItemCardList(Info_Item.Master_Item item, bool bCheckItemPiece, bool bIgnoreHaveItemOrNot)
    {
        List<PlayerCharInfo> lstCardPID = new List<PlayerCharInfo>();
        gatherCanEquipItemCardList(item, bCheckItemPiece, lstCardPID, bIgnoreHaveItemOrNot);
        return lstCardPID;
    }

    //장착할 수 있는 아티팩트(강화,승급재료는 제외)가 있는지 체크한다.
    public bool CheckUnitEquipItemAlarm(out bool bEnableEquipAniCard)
    {
        // Stops at the first card that qualifies. Because of the short-circuit ||,
        // CheckEvolutionEnable runs only when the equip check fails, and bEnableEquipAniCard is
        // handed by ref to each card in turn, so it reflects only the cards visited before the
        // loop ended.
        bool bRet = false;
        bEnableEquipAniCard = false;

        foreach (PlayerMyCharInfo tmpChar in CardList)
        {
            if(tmpChar.CheckEnableEquipItemOrEnhance(ref bEnableEquipAniCard) || tmpChar.CheckEvolutionEnable())
            {
                bRet = true;
                break;
            }
        }

        return bRet;
    }

    /// <summary>
    /// This method and the three item handlers below forward to each owned card; tutorial cards are
    /// not notified.
    /// </summary>
    public void ValidateArtifactSlotEquipStates()
    {
        foreach (var v in CardList)
        {
            v.ValidateArtifactSlotEquipStates();
        }
    }

    public void OnHaveItemFirstAdded(int iAddedItemPID)
    {
        foreach (var v in CardList)
        {
            v.OnHaveItemFirstAdded(iAddedItemPID);
        }
    }

    public void OnHaveItemQtyChanged(int itemPID)
    {
        foreach (var v in CardList)
        {
            v.OnHaveItemQtyChanged(itemPID);
        }
    }

    public void OnHaveItemRemoved(int iRemovedItemPID)
    {
        foreach (var v in CardList)
        {
            v.OnHaveItemRemoved(iRemovedItemPID);
        }
    }

    //전체리스트에서 _pred과 동일한 모든 Card정보를 찾는다
    //파라미터 null면 사용불가
    public List<PlayerMyCharInfo> FindCard_All(System.Predicate<PlayerMyCharInfo> _match)
    {
        return CardList.FindAll(_match);
    }

    /// <summary>
    /// Linear scan that returns the first card with a matching UID, or null for an empty list or no
    /// match; being generic, it hands back the list's own element type.
    /// </summary>
    T TryGetCard<T>(List<T> lstCard, long nCard_UID) where T : PlayerCharInfo
    {
        T retCard = null;
        foreach(var v in lstCard)
        {
            if(v.nCard_UID == nCard_UID)
            {
                retCard = v;
                break;
            }
        }

        return retCard;
    }

    T TryGetCardByPID<T>(List<T> lstCard, int iCard_PID) where T : PlayerCharInfo
    {
        T retCard = null;
        foreach (var v in lstCard)
        {
            if (v.iCard_PID == iCard_PID)
            {
                retCard = v;
                break;
            }
        }

        return retCard;
    }

    public PlayerCharInfo FindCard(long nUID, bool bAllowNullReturn = false)
    {
        // Tutorial cards win: while CardList_Tutorial holds a card with this UID, the owned list
        // is not consulted. A miss in both, with bAllowNullReturn false, yields a blank
        // PlayerMyCharInfo and a warning rather than null.
        PlayerCharInfo ret = TryGetCard(CardList_Tutorial, nUID);
        if (ret == null)
        {
            ret = GetMyCard(nUID, bAllowNullReturn);
        }

        return ret;
    }
    
    public PlayerCharInfo FindCard_PID(int PID, bool bAllowNullReturn = false)
    {
        PlayerCharInfo ret = TryGetCardByPID(CardList_Tutorial, PID);
        if (ret == null)
        {
            ret = GetMyCardByPID(PID, bAllowNullReturn);
        }

        return ret;
    }

    //캐릭터 PID로 MyCard의 캐릭터 얻을때 . Card반 정보 얻을때 사용	int iPID 로된곳 에서 사용
    public PlayerMyCharInfo GetMyCardByPID(int iPID, bool bAllowNullReturn = false)
    {
        PlayerMyCharInfo retCharInfo = TryGetCardByPID(CardList, iPID);

        // The blank object stands in for null; SetCardExp checks iPID > 0 and
        // Recv_Rpy_Card_Evolution checks nCard_UID <= 0 to detect it.
        if (null == retCharInfo && !bAllowNullReturn)
        {
            retCharInfo = new PlayerMyCharInfo();
            Debug.LogWarningFormat("GetMyCardByPID(PID:{0}) is NOT my card!!", iPID);
        }

        return retCharInfo;
    }

    //캐릭터 UID로 MyCard의 캐릭터 얻을때.
    public PlayerMyCharInfo GetMyCard(long nUID, bool bAllowNullReturn = false)
    {
        PlayerMyCharInfo retCharInfo = TryGetCard(CardList, nUID);
        if (null == retCharInfo && !bAllowNullReturn)
        {
            retCharInfo = new PlayerMyCharInfo();
            Debug.LogWarningFormat("GetMyCard(UID:{0}) is NOT my card!!", nUID);
        }

        return retCharInfo;
    }

    public bool IsHaveCard(int iPID)
    {
        // Checks owned cards only; tutorial cards never count.
        return (CardList.FindIndex(item => item.iCard_PID == iPID) != -1);
    }

    /// <summary>
    /// Appends to the caller's list without clearing it, and skips any card whose PID is a summoner
    /// PID.
    /// </summary>
    public void FillAsDeckCard(ref List<Info_Deck.CDeckCard> lstDeckCard)
    {
        foreach (PlayerMyCharInfo info in CardList)
        {
            if (Info_Char.IsSummonerPID(info.iCard_PID))
                continue;

            lstDeckCard.Add(new Info_Deck.CDeckCard(Def.EDECKSLOT_TYPE.CARD, info.nCard_UID));
        }
    }

    static bool s_fpSRCardList_Order(PlayerMyCharInfo item)
    {
        return item.isSummoner;
    }
    public List<PlayerMyCharInfo> GetSummonerCardList()
    {
        // Builds a new sorted list, so CardList keeps its order here, unlike
        // GetCardListForItemUse, which sorts CardList itself.
        List<PlayerMyCharInfo> ret = CardList.FindAll(item => item.isSummoner);
        ret.Sort(SRCardList_Order.SortMethod_Default);
        return ret;
    }
    // 상세정보 UI의 숫자 패드에서 경험치를 증감할때 
    public PlayerMyCharInfo SetCardExp(long uid, int expNew)
    {
        // A missing UID logs a warning and returns a blank card; the iPID check then skips SetExp,
        // but that blank card is still returned.
        PlayerMyCharInfo chr = GetMyCard(uid);
        if (chr.iPID > 0)
        {
            chr.SetExp(expNew);
        }

        return chr;
    }

    public int GetLevel(int iExp)
    {
        // Falls back to level 1 when no row matches. iExp is passed by ref, but only the local
        // copy can change, so the caller's value is untouched.
        int iLevel = 1;
        LevelData pData = Level.TryGetLevelDataByExp(ref iExp, 80);
        if (pData != null)
        {
            iLevel = pData.Level;
        }

        return iLevel;
    }

    public LevelData GetLevelInfo(int iLevel)
    {
        LevelData pData;
        if(!TryGetLevelInfoByLevel(iLevel, out pData))
        {
            // A missing level gives a new empty LevelData instead of null, so callers can read it
            // without a null check.
            pData = new LevelData();
        }

        return pData;
    }

    public bool TryGetLevelInfoByLevel(int iLevel, out LevelData data)
    {
        return Level.TryGetLevelDataByLevel(iLevel, out data);
    }

    public LevelData TryGetLevelInfoByExp(int iExp)
    {
        return Level.TryGetLevelDataByExp(ref iExp, 80);
    }

    public int GetLevelInfoByExp(int iExp, out LevelData data)
    {
        data = TryGetLevelInfoByExp(iExp);
        // When no row matches, data is null and the method returns 1.
        return data == null ? 1 : data.Level;
    }

    public int GetLevelInfoByExp(int iExp)
    {
        LevelData dummy;
        return GetLevelInfoByExp(iExp, out dummy);
    }

    public float GetNextLevel_ExpRatio(int iCurrExp)
    {
        return Level.GetExpRatio(iCurrExp);
    }

    public PlayerCharInfo GetInGameCharInfo(long uid, int pid
        , int level = -1)
    {
        PlayerCharInfo info = null;
        // A positive uid first tries tutorial and owned cards, allowing null; only when that fails
        // is the last game mode used to pick a source.
        if (uid > 0)
        {
            info = FindCard(uid, true);
        }

        if (info == null)
        {
            switch (MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode())
            {
                case Info_Map.EGAME_MODE_TYPE.ARENA:
                case Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH:
                    // Returns the first card slot whose PID matches; spell slots are skipped.
                    foreach (SMatchInfo info1 in lst_MatchDeckSlot)
                    {
                        if (info1.byDeckType == (byte)Def.EDECKSLOT_TYPE.CARD)
                        {
                            if (info1.card.iCard_PID == pid)
                            {
                                info = info1.card;
                                break;
                            }
                        }
                    }
                    break;

                case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
                    {
                        Info_Deck.SMatchCharInfo minfo = MonoSingleton<Info_Manager>.instance.SummonersWar.GetMatchUserCharInfo(pid);
                        // The returned match info is accepted only if its PID equals the requested
                        // one.
                        if (minfo.iPID == pid)
                        {
                            info = PlayerCharInfo.CreateMatchCharInfo(ref minfo);
                        }
                    }
                    break;

                // Explore modes leave info null.
                case Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
                case Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM:
                    break;

                default:
                    Info_Map.Master_StageMonster monsterInfo = MonoSingleton<StageManager>.instance.Get_CurrentStageMonster();
                    // A level other than -1 overwrites the stage monster's level before the info
                    // is built from it.
                    if (level != -1)
                    {
                        monsterInfo.iLevel = level;
                        info = PlayerCharInfo.CreateStageMonsterInfo(pid, monsterInfo);
                    }
                    info = PlayerCharInfo.CreateStageMonsterInfo(pid, monsterInfo);
                    break;
            }
        }

        return info;
    }

    public int GetCardListForItemUse(ref List<UI_Inventory_ItemUse.CardInfo> lstCardForItemUse)
    {
        // Sorts CardList in place, which changes the order every other reader of CardList sees
        // afterwards.
        CardList.Sort((PlayerMyCharInfo _front, PlayerMyCharInfo _back) => {
            return SRCardList_Order.SortMethod_Default(_front, _back, true);
        });

        // 특정 유닛에 경험치 아이템 사용시.
        int iCharExpMax = MonoSingleton<Info_Manager>.instance.User.GetMaxCharExp();
        int iCharLvMax  = MonoSingleton<Info_Manager>.instance.User.GetMaxCharLevel();

        foreach (var v in CardList)
        {
            // Every entry receives the same user-wide exp and level caps.
            lstCardForItemUse.Add(new UI_Inventory_ItemUse.CardInfo(v, iCharExpMax, iCharLvMax));
        }

        // Returns the owned card count, which matches the number of entries appended, not the
        // final size of lstCardForItemUse if it already held items.
        return CardList.Count;
    }

    //튜토리얼용 테이블을 사용, 내정보에서 임시 카드,스펠을 사용하며 덱을 만들어서 돌려준다.
    public void SetTutorialCardList(out Info_Deck.CDeck deck)
    {
        // Table order sets both deck slot order and the generated UIDs; rows of any type other
        // than CARD or SPELL are ignored.
        List<BrivaFen.DeckSlot> lstDeck = new List<BrivaFen.DeckSlot>();
        CardList_Tutorial.Clear();
        deck = new Info_Deck.CDeck();

        List<Info_NavigationData.TutorialDeckData> lstTable;
        MonoSingleton<Info_Manager>.instance.Navigation.LoadTutorialChar_Table(out lstTable);
        foreach (Info_NavigationData.TutorialDeckData data in lstTable) {
            switch (data.mType) {
            case Def.EDECKSLOT_TYPE.CARD:
                var isSummoner = Info_Char.IsSummonerPID(data.mPID);
                if (isSummoner)
                {
                    // A summoner row also becomes the deck's current summoner before it is added
                    // like any other card.
                    MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner.SetSummoner(data.mPID);
                }
                addTutorialCardListAndDeck(data, isSummoner, ref lstDeck, ref deck);
                break;
            case Def.EDECKSLOT_TYPE.SPELL:
                // Spell UIDs use 1000 plus the current deck slot count, so the value depends
                // on how many slots came before the spell in the table. A spell after two slots
                // gets 1002.
                long nSpellUID = 1000 + lstDeck.Count;

                //스펠은 그냥바로 소유스펠로 세팅.
                MonoSingleton<Info_Manager>.instance.Spell.AddMySpellForTutorial(nSpellUID, data.mPID, data.mEnhance, data.mEvolution);
                lstDeck.Add(new BrivaFen.DeckSlot(nSpellUID, (byte)Def.EDECKSLOT_TYPE.SPELL));
                break;
            }
        }

        // The slot list reaches the deck only after every table row has been handled.
        deck.SetDeckData(lstDeck);
    }

    void addTutorialCardListAndDeck(Info_NavigationData.TutorialDeckData data, bool bIsSummoner,
        ref List<BrivaFen.DeckSlot> lstDeck, ref Info_Deck.CDeck deck)
    {
        // Card UIDs count only earlier tutorial cards, while spell UIDs count all earlier slots:
        // with three cards before it, a card gets 10003.
        long nUID = 10000 + CardList_Tutorial.Count;

        PlayerMyCharInfo pMyCharInfo = PlayerMyCharInfo.CreateMyTutorialCard(nUID, data, bIsSummoner);
        // A failed creation adds neither a deck slot nor a card, so the next card reuses the same
        // UID.
        if (pMyCharInfo != null)
        {
            lstDeck.Add(new BrivaFen.DeckSlot(pMyCharInfo.nCard_UID, (byte)Def.EDECKSLOT_TYPE.CARD));

            // The starting energy for each tutorial card comes from the table row's
            // mBeginningMana.
            deck.ImportCharState(new BrivaFen.SChar_State() { iEnergy = data.mBeginningMana, iHP = -1, lCard_UID = pMyCharInfo.nCard_UID });

            CardList_Tutorial.Add(pMyCharInfo);
        }
    }
    
    // 진화 관련 -------------------------------------------------------------
    public int GetNeedSummonStoneQty(long _lCardUID)
    {
        // FindCard is called without allowing null, so an unknown UID gives a blank card whose
        // evolution is used for the lookup.
        PlayerCharInfo info = FindCard(_lCardUID);

        //100진화 체크.
        if (Def.ValCheck.IsFullEvolution(info.byEvolution))
            return -1;

        // Returns -1 at full evolution; otherwise the quantity comes from the reference data for
        // the current evolution.
        return MonoSingleton<Info_Manager>.instance.Card_Reference.GetEvolutionNeedQty(info.byEvolution);
    }

    //아이템 PID로 장착된 유닛 정보와 장착위치를 알 수 있다.
    public PlayerSlotArtifactInfo.EEQUIP_STATE[] GetEquipStates(int iPID, bool bReCheckState)
    {
        // iPID is looked up as a card PID among owned cards; a miss yields the states of a blank
        // card plus a warning.
        PlayerMyCharInfo info = GetMyCardByPID(iPID);
        return info.GetEquipStates(bReCheckState);
    }

    public bool CheckSummoner(int pid)
    {
        // An unowned PID returns the blank card's isSummoner value.
        PlayerMyCharInfo my = GetMyCardByPID(pid);
        return my.isSummoner;
    }

    public int NeedEvolutionGold(long nUID)
    {
        // Uses FindCard, so a tutorial card with this UID is priced before an owned one.
        PlayerCharInfo info = FindCard(nUID);
        return MonoSingleton<Info_Manager>.instance.Card_Reference.GetEvolutionNeedGold(info.byEvolution);
    }

    //내가 보유한 카드 EnumIf IconType
    public List<int> GetCharMyCardIconList()
    {
        List<int> lstCharID = new List<int>();
        Info_Char info = MonoSingleton<Info_Manager>.instance.Char;
        foreach (PlayerCharInfo playerInfo in CardList)
        {
            // Only cards with byEnhance of at least 6 and a non-BASIC icon type are listed: a card
            // at enhance 5 is left out whatever its icon.
            if (6 <= playerInfo.byEnhance && BrivaFen.ECHAR_ICON_TYPE.BASIC != info.GetCharIconType(playerInfo.iCard_PID))
                lstCharID.Add(playerInfo.iCard_PID);
        }
        return lstCharID;
    }

    public void Recv_Rpy_Card_List(BrivaFen.Rpy_Card_List rpy)
    {
        // 카드 리스, 장비 리스트 저장
        int iListCardCount = rpy.CardList.Count;
        // Received cards are appended to CardList without clearing it first; entries that fail to
        // convert are skipped.
        for (int i = 0; i < iListCardCount; ++i)
        {
            PlayerMyCharInfo pMyCharInfo = PlayerMyCharInfo.CreateMyChar(rpy.CardList[i]);
            if (pMyCharInfo == null)
                continue;

            CardList.Add(pMyCharInfo);
        }
    }
    //----------------------------------------------------
    
    //(UI->F/O)아티팩트 장착
    public void Recv_Rpy_Item_PutOn(BrivaFen.Rpy_Item_PutOn rpy, BrivaFen.NetManager_GS netMgrForSendLog)
    {
        // A nonzero byIsEquipSlot returns before logging, so neither the card nor the UI is
        // updated.
        if (rpy.byIsEquipSlot != 0)
        {
            return;
        }

        netMgrForSendLog.SendLogMessage("아티팩트 장착 성공");

        //로비 UI 처리
        PlayerMyCharInfo pMyCharInfo = GetMyCard(rpy.lEquip_UID);
        // The card data is updated first, then the open unit info script gets the same slot and
        // item.
        pMyCharInfo.Recv_Rpy_Item_PutOn(rpy.iSlotNum, rpy.sItem.iPID);

        //유닛정보
        UI_Unit_CardInfo cardInfo = UI_Unit_CardInfo.GetUnitScript();
        cardInfo.Recv_Rpy_Item_PutOn(rpy.iSlotNum, rpy.sItem.iPID);
    }
    
    //(UI->F/O) 자동 착용 요청
    public void Recv_Rpy_Item_PutOn_Auto(BrivaFen.Rpy_Item_PutOn_Auto rpy)
    {
        // The card is found by character PID, and the PIDs of the changed items returned by the
        // card drive the UI refresh.
        PlayerMyCharInfo pMyChar = GetMyCardByPID(rpy.iChar_PID);
        List<int> lstChangedItemPid = pMyChar.Recv_Rpy_Item_PutOn_Auto(rpy);

        //유닛정보
        UI_Unit_CardInfo.GetUnitScript().Recv_Rpy_Item_PutOn_Auto(pMyChar.ArtifactSlot, lstChangedItemPid);
    }

    // 캐릭ㅇ 레벨 업
    public void Recv_Rpy_Card_Enhance(BrivaFen.Rpy_Card_Enhance rpy)
    {
        // 카드 리스트 업데이트
        PlayerMyCharInfo pUnitInfo = GetMyCardByPID(rpy.iCard_PID);
        pUnitInfo.Recv_Rpy_Card_Enhance(ref rpy, false);

        // 로비 유니트 캐릭이 업데이트 됨
        UI_Unit_CardInfo cardInfo = UI_Unit_CardInfo.GetUnitScript();
        cardInfo.Recv_Rpy_Card_Enhance(pUnitInfo);
    }

    // 진화
    public void Recv_Rpy_Card_Evolution(BrivaFen.Rpy_Card_Evolution rpy)
    {
        PlayerMyCharInfo pUnitInfo = GetMyCard(rpy.lCard_UID);
        // A blank card (UID 0 or less) means this UID is not owned yet, so the reply is treated as
        // a newly acquired card: AddCard creates it and the get-card popup shows it.
        if (pUnitInfo.nCard_UID <= 0)
        {
            pUnitInfo = AddCard(rpy.lCard_UID, rpy.iCard_PID, rpy.byEvolution);

            UI_GetCard_Popup getCardScriptInHere = (UI_GetCard_Popup)MonoSingleton<UI_PopupManager>.instance.Popup_GetCard;
            getCardScriptInHere.Recv_Rpy_Card_Evolution(pUnitInfo);
            // The unit list is refreshed only while the UNIT panel is showing.
            if (PanelManager.EPANEL.UNIT == MonoSingleton<PanelManager>.instance.GetNowPanel())
            {
                UI_Unit_CardList scriptInHere = UI_Unit_CardList.GetScript();
                scriptInHere.Recv_Rpy_Card_Evolution();
            }
        }
        else
        {
            // For a card already owned, the new evolution is applied and the card info UI is told
            // to play its evolution effect.
            pUnitInfo.Recv_Rpy_Card_Evolution(rpy.byEvolution, false);

            // 카드 정보 열려 있으면 진화 연출 플레이
            UI_Unit_CardInfo.GetUnitScript().Recv_Rpy_Card_Evolution(pUnitInfo);
        }
    }

    public void Recv_Rpy_Char_SkillUp(BrivaFen.Rpy_Char_SkillUp rpy)
    {
        // A UID that is not owned gets a blank card, and the skill level is set on that throwaway
        // object.
        PlayerCharInfo pCharInfo = GetMyCard(rpy.lCard_UID);
        pCharInfo.SetSkillLevel(rpy.bySkillSlot, rpy.iSkill_Level);
    }

    // 전승석으로 아티팩트 강화
    public void Recv_Rpy_Artifact_Enhance(BrivaFen.Rpy_Artifact_Enhance rpy, out PlayerMyCharInfo sInfo)
    {
        sInfo = GetMyCard(rpy.lCard_UID);
        sInfo.Recv_Rpy_Artifact_Enhance(rpy.iTarget_SlotNum, rpy.iTarget_EnhancePoint);
    }
    //---------------------배틀 시작 ------------------------------  UI 패킷 전달 체크 O

    // 아레나 배틀 시작
    public void Recv_Rpy_Friend_Arena_Start(BrivaFen.Rpy_Friend_Arena_Start rpy, Info_Deck infoDeck, Info_Char infoChar)
    {
        // 로비 리스트에 매치 유저 카드가 있을 수 있으므로 초기화 처리함
        lst_MatchDeckSlot.Clear();
        // Deck slots are walked in order while cards and spells are consumed from their own lists
        // by separate cursors; a slot is kept only when the next entry in its list exists with a
        // PID above 0, and only then does that cursor advance. Slots CARD, SPELL, CARD with cards
        // [PID 5, PID 7] and one spell yield three entries: 5, the spell, then 7.
        int found = -1;
        int cardMacheInfoCount = 0;
        int spellMachInfoCount = 0;
    
        for (int i = 0; i < rpy.lstDeckSlot.Count; ++i)
        {
            SMatchInfo matchData;
            matchData = new SMatchInfo();

            matchData.byDeckType = rpy.lstDeckSlot[i].byDeckSlotType;
            if (rpy.lstDeckSlot[i].byDeckSlotType == (byte)Def.EDECKSLOT_TYPE.CARD)
            {
                if (rpy.lstMatchUser_CardList.Count > cardMacheInfoCount)
                {
                    // A card entry with PID 0 drops this slot without advancing the cursor, so the
                    // next card slot tests the same entry again.
                    if (rpy.lstMatchUser_CardList[cardMacheInfoCount].iChar_PID > 0)
                    {
                        found = cardMacheInfoCount;
                        cardMacheInfoCount++;
                        matchData.card = PlayerCharInfo.CreateMatchCharInfo(rpy.lstMatchUser_CardList[found]);
                    }
                }
            }
            else
            {
                if (rpy.lstMatchUser_Spell.Count > spellMachInfoCount)
                {
                    if (rpy.lstMatchUser_Spell[spellMachInfoCount].iSpell_PID > 0)
                    {
                        found = spellMachInfoCount;
                        spellMachInfoCount++;
                    }
                }

                if(found > -1)
                matchData.spell = rpy.lstMatchUser_Spell[found];
            }

            if(found > -1)
            {
                // Resetting found makes each slot start without a match.
                found = -1;
                lst_MatchDeckSlot.Add(matchData);
            }
        }
    }

    // 공성전 배틀 시작
    public void Recv_Rpy_War_Start(BrivaFen.Rpy_War_Start rpy, Info_Char infoChar, Info_SummonersWar infoSummonersWar)
    {
        lst_MatchDeckSlot.Clear();

        // Slot layout comes from the stored war match data, not from rpy, and entries are matched
        // by PID rather than by position.
        List<BrivaFen.SWarMatchChar> warDeckInfo = infoSummonersWar.GetMatchUserData().lstWarMatchChar;
        int found = -1;

        for (int i = 0; i < warDeckInfo.Count; ++i)
        {
            SMatchInfo matchData;
            matchData = new SMatchInfo();
            matchData.byDeckType = warDeckInfo[i].byDeckType;
            if (warDeckInfo[i].byDeckType == (byte)Def.EDECKSLOT_TYPE.CARD)
            {
                // The first card with the slot's PID is used; a slot with no matching card is
                // dropped.
                for (int cardListIdx = 0; cardListIdx < rpy.lstMatchUser_CardList.Count; ++cardListIdx)
                {
                    if (warDeckInfo[i].iChar_PID == rpy.lstMatchUser_CardList[cardListIdx].iChar_PID)
                    {
                        found = cardListIdx;
                        matchData.card = PlayerCharInfo.CreateMatchCharInfo(rpy.lstMatchUser_CardList[found]);
                        break;
                    }
                }
            }
            else
            {
                for (int spellListIdx = 0; spellListIdx < rpy.lstMatchUser_SpellList.Count; ++spellListIdx)
                {
                    // For spell slots the slot's iChar_PID is compared with each spell's
                    // iSpell_PID.
                    if (warDeckInfo[i].iChar_PID == rpy.lstMatchUser_SpellList[spellListIdx].iSpell_PID)
                    {
                        found = spellListIdx;
                        break;
                    }
                }

                if (found > -1)
                {
                    matchData.spell = rpy.lstMatchUser_SpellList[found];
                }
            }

            if (found > -1)
            {
                found = -1;
                lst_MatchDeckSlot.Add(matchData);
            }
        }
    }

    // 튜토리얼 결과 처리, 잠시 임시 카드와 스펠을 사용하므로 그에 대해서 정리한다.
    public void OnInGameTutorialFinished()
    {
        // Links are cut while the tutorial cards are still in the list, then the list is emptied,
        // the same order Data_Release uses for owned cards.
        CutLinkMyCardInfos(CardList_Tutorial);
        Util.ListDeleteAll(CardList_Tutorial);
    }

}
