/*
 * Keeps the player's decks in memory, keyed by a byte deck type, saves them to player prefs and
 * rebuilds them, and maps game modes to deck types. It also tracks battle state for characters: HP
 * and energy for the player's own deck cards, and opponent character states for each game mode. A
 * CDeck is built from server DeckSlot lists, and building one drops empty slots, the summoner
 * slot, cards already dead and cards whose PID can't be resolved. The summoner is held apart in a
 * SummonerCard, which is loaded from prefs on first access and added to packets and UID lists
 * separately. CurrentDeck and GetCurrDeckPacketData read the deck chosen by SetDeckType, which is
 * 0 until set.
 */
using UnityEngine;
using System.Collections.Generic;
using BrivaFen;

public class Info_Deck : InfoType
{
    /// <summary>
    /// Fifteen slots in a full deck. FULL_DECK_INDEX is the last zero-based index of those slots.
    /// </summary>
    public const byte FULL_DECK_COUNT = 15;
    public const byte FULL_DECK_INDEX = 14;

    public delegate void SetDeckList();

    /// <summary>
    /// Backing field for CurrentSummoner. It is null until the first read of CurrentSummoner and
    /// again after Data_Release. CDeck.GetCurrentCharState reads it directly, so it does not
    /// trigger the lazy load.
    /// </summary>
    SummonerCard _summoner;
    public SummonerCard CurrentSummoner
    {
        get
        {
            if (_summoner == null)
            {
                // First access loads the summoner from prefs. If no pref is stored,
                // SummonerCard.SetSummoner falls back to the first owned summoner card.
                _summoner = SummonerCard.LoadSummoner();
            }
            return _summoner;
        }
        set
        {
            _summoner = value;
        }
    }

    /// <summary>
    /// Key of the current deck in dicDeckInfo. It starts at 0 and changes only through SetDeckType.
    /// </summary>
    private byte byDeckType = 0;

	/// <summary>
	/// Returns null when no deck is stored under byDeckType, because TryGetDeck leaves the out
	/// value at its default on a miss.
	/// </summary>
	public CDeck CurrentDeck { get { CDeck deck = null; TryGetDeck(byDeckType, out deck); return deck; } }
    
    /// <summary>
    /// Every deck held in memory, keyed by deck type. SetDeck and AddDeck keep an existing CDeck
    /// instance and refill it rather than replace it.
    /// </summary>
    private Dictionary<byte, CDeck> dicDeckInfo = new Dictionary<byte, CDeck>();

    // matchmmake를 통해 넘어온 상대 캐릭터 상태 정보
    // 스테이지별로 다른 데이터가 넘어오므로 stage의 값으로 구분하게 되어있다. 넘어오는 데이터의 키값이 아님
    private Dictionary<byte, List<SEnermy_State>> dicEnermyState = new Dictionary<byte, List<SEnermy_State>>();

    const string strDeckInfoPath = "SaveGameData/DeckInfo/";

    /// <summary>
    /// Prefs key shared by SummonerCard's save, load and clear.
    /// </summary>
    const string c_PrefsKey = "Deck_Summoner";

    #region Public Struct
    /// <summary>
    /// Match character data as returned by the summoners-war info for one character PID.
    /// </summary>
    public struct SMatchCharInfo
    {
        public byte byDeckType;
        public int iPID;
        public int iExp;
        public byte byEnhance;
        public byte byEvolution;
    }

    /// <summary>
    /// One opponent character's state. Only entries whose byDeckType is 0 are passed on by
    /// ConvertMatchUserCharState_ToServer.
    /// </summary>
    public struct SEnermy_State
    {
        public byte byDeckType;
        public int iPID;
        public SMatchChar_State sState;
    }
    #endregion

    #region Data
    /// <summary>
    /// Starts with fresh empty deck and opponent-state maps. The summoner field is left as it is.
    /// </summary>
    public override void Data_Init()
    {
        dicDeckInfo = new Dictionary<byte, CDeck>();
        dicEnermyState = new Dictionary<byte, List<SEnermy_State>>();
    }
    /// <summary>
    /// Clears the summoner so the next CurrentSummoner read reloads it from prefs, then empties
    /// both dictionaries through the Util helpers.
    /// </summary>
    public override void Data_Release()
    {
        if(_summoner != null)
        {
            _summoner.ClearData();
            _summoner = null;
        }
        Util.DicDeleteAllToKeyByte<SEnermy_State>(dicEnermyState);
        Util.DicDeleteAllToKeyByte<CDeck>(dicDeckInfo);
    }

    #region 던전 UI 로직에서 사용되는 함수.
	/// <summary>
	/// Card info builds the tutorial deck. The summoner is refreshed so its UID matches the
	/// tutorial card list. The deck is then stored under the current deck type, and if a deck
	/// already exists there, its contents are replaced instead.
	/// </summary>
	public void SetTutorialDeck()
	{
		// deck
        CDeck tutorialDeck;
        MonoSingleton<Info_Manager>.instance.Card.SetTutorialCardList(out tutorialDeck);

        CurrentSummoner.RefreshData();

        AddDeck(GetNowDeckType(), tutorialDeck);
	}
	#endregion
    
    /// <summary>
    /// Appends a help card slot of type 0 only while the list holds fewer than five slots. The
    /// return value is true when nothing was added. For example, a list of 3 gets the slot, grows
    /// to 4, and the call returns false.
    /// </summary>
    public bool AddStageHelpCardToDeck(long nCard_UID, ref List<DeckSlot> lstDeck)
    {
        bool bResult = true;

        if (lstDeck.Count < 5)
        {
            bResult = false;

            DeckSlot deck;
            deck = new DeckSlot();
            deck.lUID = nCard_UID;
            deck.byDeckSlotType = 0;

            lstDeck.Add(deck);
        }

        return bResult;
    }

    public bool ContainDeck(byte deckType)
    {
        return dicDeckInfo.ContainsKey(deckType);
    }

    /// <summary>
    /// An existing deck keeps its instance and its char state, and only its cards are rebuilt. Note
    /// that CDeck.SetDeckData edits lstDeck in place, removing empty and summoner slots from the
    /// caller's list.
    /// </summary>
    public void SetDeck(byte deckType, List<DeckSlot> lstDeck)
    {
        if (ContainDeck(deckType))
        {
            dicDeckInfo[deckType].SetDeckData(lstDeck);
        }
        else
        {
            dicDeckInfo.Add(deckType, new CDeck(lstDeck));
        }
    }

    /// <summary>
    /// When the key exists, only the passed deck's packet data is copied in, without its dead
    /// cards. The passed instance and its char state are not stored. When the key is new, the
    /// instance itself is stored.
    /// </summary>
    public void AddDeck(byte deckType, CDeck deck)
    {
        if (ContainDeck(deckType))
        {
            dicDeckInfo[deckType].SetDeckData(deck.GetPacketData());
        }
        else
        {
            dicDeckInfo.Add(deckType, deck);
        }
    }

    public bool TryGetDeck(byte deckType, out CDeck deck)
    {
        return dicDeckInfo.TryGetValue(deckType, out deck);
    }

    // value copy꼭 필요하네.. 아이고 ㅡㅡ 에러를 잡느라 시간이..
    public bool CopyGetDeck(byte deckType, out CDeck deck)
    {
        deck = new CDeck();

        if (ContainDeck(deckType))
        {
            deck = (CDeck)dicDeckInfo[deckType].Clone();
            return true;
        }
        return false;     
    }

    public void RemoveDeck(byte deckType)
    {
        if (ContainDeck(deckType))
        {
            dicDeckInfo.Remove(deckType);
        }
    }

    /// <summary>
    /// Maps a game mode to the deck key it uses. For ARENA the key depends on the arena attack
    /// flag. For EXPLORE_FARM the registered discover slot is added to EXPLORE_FARM_1, so slot 2
    /// gives EXPLORE_FARM_1 + 2. Any mode not listed gives NONE.
    /// </summary>
    public byte GetDeckType(Info_Map.EGAME_MODE_TYPE gameMode)
    {
        switch (gameMode)
        {
            case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
            case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
            case Info_Map.EGAME_MODE_TYPE.TEST_TOWER1:
            case Info_Map.EGAME_MODE_TYPE.TEST_TOWER2:
                {
                    return (byte)Info_Card.EDECK_TYPE.CAMPAIGN_1;
                }
            case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
                {
                    return (byte)Info_Card.EDECK_TYPE.DIMENSIONAL_RIFT_1;
                }
            case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
                {
                    return (byte)Info_Card.EDECK_TYPE.DIMENSIONAL_RIFT_2;
                }
            case Info_Map.EGAME_MODE_TYPE.HERO_TEST1:
                {
                    return (byte)Info_Card.EDECK_TYPE.HERO_TEST_1;
                }
            case Info_Map.EGAME_MODE_TYPE.HERO_TEST2:
                {
                    return (byte)Info_Card.EDECK_TYPE.HERO_TEST_2;
                }
            case Info_Map.EGAME_MODE_TYPE.HERO_TEST3:
                {
                    return (byte)Info_Card.EDECK_TYPE.HERO_TEST_3;
                }
            case Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH:
                {
                    return (byte)Info_Card.EDECK_TYPE.ARENA_DEFENSE;
                }
			case Info_Map.EGAME_MODE_TYPE.ARENA:
				{
					if (MonoSingleton<Info_Manager>.instance.Arena.isArenaDeckAtk)
					{
						return (byte)Info_Card.EDECK_TYPE.ARENA_ATTACK;
					}
					else
					{
						return (byte)Info_Card.EDECK_TYPE.ARENA_DEFENSE;
					}
				}
			case Info_Map.EGAME_MODE_TYPE.RAID:
				{
					return (byte)Info_Card.EDECK_TYPE.RAID;
				}
            case Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM:
                {
                    byte discover = (byte)((byte)Info_Card.EDECK_TYPE.EXPLORE_FARM_1 + MonoSingleton<Info_Manager>.instance.Explore.GetRegDiscoverSlot());
                    return discover;
                }
            case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
                {
                    return (byte)Info_Card.EDECK_TYPE.SUMMONERS_WAR;
                }
            default:
                {
                    return (byte)Info_Card.EDECK_TYPE.NONE;
                }
        }
    }

    /// <summary>
    /// Maps a deck type back to a game mode. Several deck types share one mode, and any type not
    /// listed gives END.
    /// </summary>
    public Info_Map.EGAME_MODE_TYPE GetGameMode(byte deckType)
    {
        switch ((Info_Card.EDECK_TYPE)deckType)
        {
            case Info_Card.EDECK_TYPE.SUMMONERS_WAR:
                {
                    return Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR;
                }
            case Info_Card.EDECK_TYPE.ARENA_ATTACK:
            case Info_Card.EDECK_TYPE.ARENA_DEFENSE:
                {
                    return Info_Map.EGAME_MODE_TYPE.ARENA;
                }
            case Info_Card.EDECK_TYPE.CAMPAIGN_1:
            case Info_Card.EDECK_TYPE.CAMPAIGN_2:
            case Info_Card.EDECK_TYPE.CAMPAIGN_3:
            case Info_Card.EDECK_TYPE.CAMPAIGN_4:
            case Info_Card.EDECK_TYPE.CAMPAIGN_5:
            case Info_Card.EDECK_TYPE.DIMENSIONAL_RIFT_1:
                return Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1;
            case Info_Card.EDECK_TYPE.DIMENSIONAL_RIFT_2:
                return Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2;
            case Info_Card.EDECK_TYPE.HERO_TEST_1:
                return Info_Map.EGAME_MODE_TYPE.HERO_TEST1;
            case Info_Card.EDECK_TYPE.HERO_TEST_2:
                return Info_Map.EGAME_MODE_TYPE.HERO_TEST2;
            case Info_Card.EDECK_TYPE.HERO_TEST_3:
                return Info_Map.EGAME_MODE_TYPE.HERO_TEST3;
            case Info_Card.EDECK_TYPE.EXPLORE_FARM_1:
            case Info_Card.EDECK_TYPE.EXPLORE_FARM_2:
            case Info_Card.EDECK_TYPE.EXPLORE_FARM_3:
            case Info_Card.EDECK_TYPE.EXPLORE_FARM_4:
            case Info_Card.EDECK_TYPE.EDECK_TYPE_EXPLORE_FARM_STAMINA:
                {
                    return Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM;
                }
            default:
                return Info_Map.EGAME_MODE_TYPE.END;
        }
    }

    public void SetDeckType(byte deckType)
    {
        byDeckType = deckType;
    }

    public byte GetNowDeckType()
    {
        return byDeckType;
    }

    /// <summary>
    /// Never returns null. A missing deck yields an empty list and a warning that logs the last
    /// game mode and deck type.
    /// </summary>
    public List<DeckSlot> GetCurrDeckPacketData()
    {
        List<DeckSlot> lstDeckSlot = null;
		CDeck deck = null;
		if (TryGetDeck(byDeckType, out deck) && deck != null)
		{
			lstDeckSlot = deck.GetPacketData();
		}
		else
		{
			lstDeckSlot = new List<DeckSlot>();
			Debug.LogWarningFormat("CurrentDeck is NULL : gameMode({0}), deckType({1})", MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode(), byDeckType);
		}
        return lstDeckSlot;
    }

    /// <summary>
    /// The assert fires only in DEBUG builds. When the deck is missing, the list is left unchanged.
    /// The deck adds the summoner UID first, then appends the UIDs of its CARD slots to whatever
    /// the list already holds.
    /// </summary>
    public void Fill_PlayerCardUIDs(byte deckType, ref List<long> lst)
    {
        CDeck deck = null;
        TryGetDeck(deckType, out deck);
        System.Diagnostics.Debug.Assert(deck != null);
        if (deck != null)
            deck.Fill_PlayerCardUIDs(ref lst);
    }

    /// <summary>
    /// Same fill as the overload above, but for the current deck, and it quietly does nothing when
    /// there is none.
    /// </summary>
    public void Fill_PlayerCardUIDs(ref List<long> lst)
    {
        CDeck deck = CurrentDeck;
        if (deck != null)
            deck.Fill_PlayerCardUIDs(ref lst);
    }
    #endregion
    
    #region Prefs
    // iDeckType = Info_Card.EDECK_TYPE
    private string getDeck_PrefsKey(byte deckType)
    {
        // For example, deck type 12 gives the key "Deck_12_".
        return string.Format("Deck_{0}_", deckType);
    }

    // clear db info.
    public void ClearDeck_Prefs(byte deckType)
    {
        if (ContainDeck(deckType))
        {
            dicDeckInfo.Remove(deckType);
        }

        string key = getDeck_PrefsKey(deckType);
        Info_User.PlayerPrefs_DeleteKey(key);
    }

    /// <summary>
    /// Writes nothing when the deck isn't in memory. The stored text is the "type,uid/" form from
    /// GetDeckStringData.
    /// </summary>
    public void SaveDeck(byte deckType)
    {
        CDeck deck = null;
        TryGetDeck(deckType, out deck);

        if (deck != null)
        {
            string data = deck.GetDeckStringData();
            string strDeckKey = getDeck_PrefsKey(deckType);

            // save db data.
            Info_User.PlayerPrefs_SetString(strDeckKey, data);
        }
    }

    /// <summary>
    /// Does nothing if the deck is already in memory, so prefs are read only on the first load.
    /// Explore farm decks are built from discover info and ignore the pref string. All other types
    /// parse the pref or get an empty deck.
    /// </summary>
    public void LoadDeck(byte deckType)
    {
        if (ContainDeck(deckType))
        {
            return;
        }

        string key = getDeck_PrefsKey(deckType);
        string data = Info_User.PlayerPrefs_GetString(key, string.Empty);

        CDeck deck = null;

        switch ((Info_Card.EDECK_TYPE)deckType)
        {
            case Info_Card.EDECK_TYPE.EXPLORE_FARM_1:
            case Info_Card.EDECK_TYPE.EXPLORE_FARM_2:
            case Info_Card.EDECK_TYPE.EXPLORE_FARM_3:
            case Info_Card.EDECK_TYPE.EXPLORE_FARM_4:
                {
                    // Undoes the offset that GetDeckType adds to EXPLORE_FARM_1, giving back the
                    // discover slot index.
                    byte byDiscoverIndex = (byte)(deckType - (byte)Info_Card.EDECK_TYPE.EXPLORE_FARM_1);

                    // With no discover info for this slot, an empty deck is stored so later
                    // lookups find a deck.
                    if (MonoSingleton<Info_Manager>.instance.Explore.IsExistDiscoverInfo(byDiscoverIndex) == false)
                    {
                        // 해당 정보가 없는데 덱을 불러들일 일이 생겼네요?
                        // 빈 덱을 주도록 하자.
                        deck = new CDeck(new List<BrivaFen.DeckSlot>());
                        break;
                    }

                    List<SFarmUser> lstDiscover = MonoSingleton<Info_Manager>.instance.Explore.GetDiscoverInfo(byDiscoverIndex);
                    // Finds the logged-in user's entry by comparing farm user UIDs with the
                    // current user number.
                    int iIndex = lstDiscover.FindIndex((BrivaFen.SFarmUser item) =>
                    {
                        return item.lUser_UID == MonoSingleton<Info_Manager>.instance.User.sUser.lUserNo;
                    });

                    SFarmUser user = lstDiscover[iIndex];

                    List<BrivaFen.DeckSlot> lstDeck = new List<BrivaFen.DeckSlot>();

                    var itr = user.lstFarmMatchChar.GetEnumerator();
                    while (itr.MoveNext())
                    {
                        // Each farm match character becomes a slot built from its char PID and
                        // deck type.
                        lstDeck.Add(new BrivaFen.DeckSlot(itr.Current.iChar_PID, itr.Current.byDeckType));
                    }

                    deck = new CDeck(lstDeck);
                }
                break;
            default:
                {
                    // An empty pref string means nothing was saved, so an empty deck is used.
                    if (data != string.Empty)
                    {
                        deck = CDeck.ConvertToDeckData(data);
                    }
                    else
                    {
                        deck = new CDeck(new List<BrivaFen.DeckSlot>());
                    }
                }
                break;
        }

        // The key was checked as absent at the top of this method, so AddDeck stores this instance
        // directly.
        AddDeck(deckType, deck);
    }
    #endregion

    #region UI Prefs - Is it necessary?
    /// <summary>
    /// Turns player level into a deck count. Levels up to 9 give 5, levels 10 to 14 give 6, and
    /// each later band adds one, up to 15 at level 80. Level 100 or more gives 20. For example,
    /// level 45 falls in the 40 band and gives 11.
    /// </summary>
    public int GetUserLevelMaxDeckCount()
    {
        int iLevel = MonoSingleton<Info_Manager>.instance.User.GetLevel();

        if (iLevel > 9)
        {
            if (iLevel >= 100)
            {
                return 20;
            }
            else if (iLevel >= 80)
            {
                return 15;
            }
            else if (iLevel >= 70)
            {
                return 14;
            }
            else if (iLevel >= 60)
            {
                return 13;
            }
            else if (iLevel >= 50)
            {
                return 12;
            }
            else if (iLevel >= 40)
            {
                return 11;
            }
            else if (iLevel >= 30)
            {
                return 10;
            }
            else if (iLevel >= 25)
            {
                return 9;
            }
            else if (iLevel >= 20)
            {
                return 8;
            }
            else if (iLevel >= 15)
            {
                return 7;
            }
            else
            {
                return 6;
            }
        }
        else
        {
            return 5;
        }
    }

    /// <summary>
    /// Level needed to open slot index iIndex, matching the bands of GetUserLevelMaxDeckCount.
    /// Index 4 opens at level 10, where the count is 6, and GetMaxDeckCount subtracts one to give
    /// indexes 0 to 4. Indexes outside 4 to 14 return 0.
    /// </summary>
    public int GetActiveDeckSlotLevel(int iIndex)
    {
        switch (iIndex)
        {
            case 4:
                {
                    return 10;
                }
            case 5:
                {
                    return 15;
                }
            case 6:
                {
                    return 20;
                }
            case 7:
                {
                    return 25;
                }
            case 8:
                {
                    return 30;
                }
            case 9:
                {
                    return 40;
                }
            case 10:
                {
                    return 50;
                }
            case 11:
                {
                    return 60;
                }
            case 12:
                {
                    return 70;
                }
            case 13:
                {
                    return 80;
                }
            case 14:
                {
                    return 100;
                }
            default:
                {
                    return 0;
                }
        }
    }

    // 다음 레벨까지 늘어날 덱카운트.
    public int GetAddDeckCount_NextLevel()
    {
        int iLevel = MonoSingleton<Info_Manager>.instance.User.GetLevel();

        if (iLevel >= 80)
        {
            return 100;
        }
        else if (iLevel >= 70)
        {
            return 80;
        }
        else if (iLevel >= 60)
        {
            return 70;
        }
        else if (iLevel >= 50)
        {
            return 60;
        }
        else if (iLevel >= 40)
        {
            return 50;
        }
        else if (iLevel >= 30)
        {
            return 40;
        }
        else if (iLevel >= 25)
        {
            return 30;
        }
        else if (iLevel >= 20)
        {
            return 25;
        }
        else if (iLevel >= 15)
        {
            return 20;
        }
        else if (iLevel >= 10)
        {
            return 15;
        }
        else
        {
            return 10;
        }
    }

    /// <summary>
    /// Slot limit per mode, taken from the level count minus one. Campaign-like modes cap at 14,
    /// arena-like modes cap at 9, and explore modes are fixed at 5. For example, level 45 gives a
    /// count of 11, so 10 for campaign and 9 for arena. Level 5 gives 4 for both. Modes not listed
    /// get 0.
    /// </summary>
    public int GetMaxDeckCount(Info_Map.EGAME_MODE_TYPE gameMode)
    {
        int iMaxCount = 0;

        int iUserLevelMaxDeckCount = GetUserLevelMaxDeckCount();

        switch (gameMode)
        {
            case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
            case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
            case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
            case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
            case Info_Map.EGAME_MODE_TYPE.HERO_TEST1:
            case Info_Map.EGAME_MODE_TYPE.HERO_TEST2:
            case Info_Map.EGAME_MODE_TYPE.HERO_TEST3:
            case Info_Map.EGAME_MODE_TYPE.RAID:
            case Info_Map.EGAME_MODE_TYPE.GUILD_RAID_NotUsed:
            case Info_Map.EGAME_MODE_TYPE.TEST_TOWER1:
            case Info_Map.EGAME_MODE_TYPE.TEST_TOWER2:
                {
                    if (iUserLevelMaxDeckCount > 14)
                    {
                        iMaxCount = 14;
                    }
                    else
                    {
                        iMaxCount = iUserLevelMaxDeckCount - 1;
                    }
                }
                break;
            case Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM:
            case Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
                {
                    iMaxCount = 5;
                }
                break;
            case Info_Map.EGAME_MODE_TYPE.ARENA:
            case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
            case Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH:
                {
                    if (iUserLevelMaxDeckCount > 9)
                    {
                        iMaxCount = 9;
                    }
                    else
                    {
                        iMaxCount = iUserLevelMaxDeckCount - 1;
                    }
                }
                break;
        }

        return iMaxCount;
    }

    // 타당성 체크용
    public bool CalcArenaBattlePower(out int iDefBattlePower)
    {
        bool bIsExistSummoner = false;
        iDefBattlePower = 0;

        Info_Card cardMgr = MonoSingleton<Info_Manager>.instance.Card;

        CDeck def_deck = null;
        if (TryGetDeck(12, out def_deck))
        {
            // _DeckItr hands out a struct enumerator, so it must be kept in a local for MoveNext
            // to advance.
            var itr = def_deck._DeckItr;
            while (itr.MoveNext())
            {
                if (itr.Current == null)
                {
                    Debug.LogError("Info_Deck Error : method CalcArenaBattlePower. deck card is failed");
                    continue;
                }

                CDeckCard card = itr.Current;

                if (card._lUID <= 0)
                {
                    continue;
                }

                if (card._type == Def.EDECKSLOT_TYPE.CARD)
                {
                    // Once a summoner is found, the PID check is skipped for the remaining cards.
                    if (!bIsExistSummoner)
                    {
                        if (Info_Char.IsSummonerPID(card._iPID))
                        {
                            bIsExistSummoner = true;
                        }
                    }
                    
                    PlayerMyCharInfo sChar = cardMgr.GetMyCard(card._lUID, true);
                    if (sChar != null)
                    {
                        iDefBattlePower += sChar.Calc_BattlePower_Card();
                    }
                }
                else
                {
                    PlayerSpellInfo sSpell;
                    if (card._type == Def.EDECKSLOT_TYPE.SPELL && MonoSingleton<Info_Manager>.instance.Spell.TryGetMySpell(card._lUID, out sSpell))
                    {
                        iDefBattlePower += Info_Stat.GetSpellBattlePower(sSpell.byEvolution, sSpell.byEnhance);
                    }
                }
            }
        }

        return bIsExistSummoner;
    }
    #endregion

    // 캐릭터 상태 정보를 덱에 넣어둔다.
    public void SetDeckStateInfo(byte deckType, List<SChar_State> _state)
    {
        CDeck deck = null;

        if (!ContainDeck(deckType))
        {
            LoadDeck(deckType);
        }

        TryGetDeck(deckType, out deck);

        if (deck == null)
        {
            deck = new CDeck(new List<BrivaFen.DeckSlot>());
            AddDeck(deckType, deck);
        }

        deck.ImportCharState(_state);
    }

    // 사용 장소 PopupRetry, UI_Lobby_Tower
    // '재도전' 수시 / '던전 클리어'시 리셋.
    public void InitDeckStateInfo(byte deckType)
    {
        CDeck deck = null;

        TryGetDeck(deckType, out deck);

        if (deck == null)
        {
            return;
        }

        deck.ClearCharState();
    }

    // 사용 : UI_BattlePreparation.cs::DraggingDragAndDropItem()
    public SMatchCharInfo GetMatchUserCharInfo(Info_Map.EGAME_MODE_TYPE gameMode, int iChar_PID)
    {
        SMatchCharInfo returnCharInfo = new SMatchCharInfo();

        switch (gameMode)
        {
            case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
                returnCharInfo = MonoSingleton<Info_Manager>.instance.SummonersWar.GetMatchUserCharInfo(iChar_PID);
                break;
            default:
                break;
        }

        return returnCharInfo;
    }

    // 사용 : MySendPacket::SendPkt_GameStart()
    public void SetMatchUserCharState(List<SEnermy_State> lstCharState, Info_Map.EGAME_MODE_TYPE gameMode)
    {
        byte byStage = (byte)gameMode;

        if (dicEnermyState == null)
        {
            dicEnermyState = new Dictionary<byte, List<SEnermy_State>>();
        }

        if (dicEnermyState.ContainsKey(byStage))
        {
            dicEnermyState[byStage] = lstCharState;
        }
        else
        {
            dicEnermyState.Add(byStage, lstCharState);
        }
    }

    // 사용 : UI_BattlePreparation.cs::Open()
    public List<SEnermy_State> GetMatchUserCharStateList()
    {
        byte byStage = (byte)MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();

        if (dicEnermyState.ContainsKey(byStage))
        {
            return new List<SEnermy_State>(dicEnermyState[byStage]);
        }
        return null;
    }

    // 사용 : UI_BattlePreparation.cs::MatchUserCheck()
    public SMatchChar_State GetMatchUserCharState(Info_Map.EGAME_MODE_TYPE mode, int pid)
    {
        if (dicEnermyState.ContainsKey((byte)mode))
        {
            return dicEnermyState[(byte)mode].Find(item => item.iPID == pid).sState;
        }

        return new SMatchChar_State() { iHP = -1, iEnergy = -1 };
    }

    // 사용 : MySendPacket::SendPkt_Result()
    public List<SMatchChar_State> ConvertMatchUserCharState_ToServer(List<SEnermy_State> _sMatchUser_State)
    {
        List<SMatchChar_State> lstServerMatchUserState = new List<SMatchChar_State>();

        for (int i = 0; i < _sMatchUser_State.Count; i++)
        {
            if (_sMatchUser_State[i].byDeckType == 0)
            {
                lstServerMatchUserState.Add(_sMatchUser_State[i].sState);
            }
        }

        return lstServerMatchUserState;
    }

    #region Command from Recv
    /// <summary>
    /// Sets the summoner from the created PID and saves it to prefs.
    /// </summary>
    public void Recv_Rpy_User_Create(int iSummonerCardPID)
    {
        CurrentSummoner.SetSummoner(iSummonerCardPID);
        CurrentSummoner.SaveSummoner();
    }

    public void Recv_Rpy_Game_Start(Rpy_Game_Start rpy)
    {
        SetDeck(rpy.byDeckType, rpy.lstDeckSlot);
    }

    /// <summary>
    /// The summoner PID is read before SetDeck, because SetDeckData removes the summoner slot from
    /// this same list. FindSummonerPID returns -1 when no summoner is present.
    /// </summary>
    public void Recv_Rpy_Deck_Set(Rpy_Deck_Set rpy)
    {
        UI_ArenaManager arenaMgr = MonoSingleton<PanelManager>.instance.Arena;
        arenaMgr.DeffenseSummonerPID = CDeck.FindSummonerPID(rpy.lstDeckSlot);

        SetDeck(rpy.byDeckType, rpy.lstDeckSlot);
    }
	#endregion
	
    /// <summary>
    /// One deck slot: its type, its UID, and the PID resolved from the card or spell info when it
    /// is built.
    /// </summary>
    public class CDeckCard
    {
        public enum ECARD_STATE : byte
        {
            NORMAL,
            DIED,
            INOTHER,
			/// <summary>
			/// GetCharState below never returns this state.
			/// </summary>
			CANTUSE,    // 아틀라스
        }

        public CDeckCard(Def.EDECKSLOT_TYPE type, long lUID)
        {
            _bHelpCard = false;
            SetDeckCard(type, lUID);
        }

        public CDeckCard(byte type, long lUID)
        {
            _bHelpCard = false;
            SetDeckCard((Def.EDECKSLOT_TYPE)type, lUID);
        }

        public CDeckCard(DeckSlot deckcard)
        {
            _bHelpCard = false;
            SetDeckCard(deckcard);
        }

        /// <summary>
        /// _bHelpCard must be set before SetDeckCard, because it decides whether lUID is read as a
        /// PID and resolved by SetHelpCard, or as a UID resolved by SetPID.
        /// </summary>
        public CDeckCard(Def.EDECKSLOT_TYPE type, long lUID, bool IsService)
        {
            _bHelpCard = IsService;
            SetDeckCard(type, lUID);
        }

        public Def.EDECKSLOT_TYPE _type
        {
            get;
            protected set;
        }

        public long _lUID
        {
            get;
            protected set;
        }

        public int _iPID
        {
            get;
            protected set;
        }

        public bool _bHelpCard
        {
            get;
            protected set;
        }

        /// <summary>
        /// Keeps only the UID and the type. The PID and help flag are not sent.
        /// </summary>
        public static DeckSlot ConvertToPacketData(CDeckCard card)
        {
            return new DeckSlot(card._lUID, (byte)card._type);
        }

        /// <summary>
        /// Sets type and UID, then resolves the PID. For a help card, the UID is also replaced.
        /// </summary>
        public void SetDeckCard(Def.EDECKSLOT_TYPE type, long lUID)
        {
            _type = type;
            _lUID = lUID;
            
            if (_bHelpCard)
            {
                SetHelpCard();
            }
            else
            {
                SetPID();
            }
        }

        public void SetDeckCard(DeckSlot deckcard)
        {
            SetDeckCard((Def.EDECKSLOT_TYPE)deckcard.byDeckSlotType, deckcard.lUID);
        }

        /// <summary>
        /// When a lookup fails, a warning is logged and _iPID is left as it was, which is 0 for a
        /// new card. CDeck.SetDeckData keeps such cards out of the deck. Types other than CARD and
        /// SPELL leave the PID unset.
        /// </summary>
        protected void SetPID()
        {
            switch (_type)
            {
                case Def.EDECKSLOT_TYPE.CARD:
                    PlayerCharInfo sPlayerChar = MonoSingleton<Info_Manager>.instance.Card.FindCard(_lUID);
                    if (sPlayerChar.iCard_PID <= 0)
                    {
                        Debug.LogWarning(string.Format("This Card Data is corrupted. UID = {0}", _lUID));
                        break;
                    }
                    _iPID = sPlayerChar.iCard_PID;
                    break;
                case Def.EDECKSLOT_TYPE.SPELL:
                    PlayerSpellInfo sPlayerSpell;
                    if (!MonoSingleton<Info_Manager>.instance.Spell.TryGetMySpell(_lUID, out sPlayerSpell))
                    {
                        Debug.LogWarning(string.Format("This Card Data is corrupted. UID = {0}", _lUID));
                        break;
                    }
                    _iPID = sPlayerSpell.iSpell_PID;
                    break;
            }
        }

        /// <summary>
        /// Here _lUID holds a character PID. It is looked up by PID, and _lUID is then replaced by
        /// that card's real UID.
        /// </summary>
        private void SetHelpCard()
        {
            PlayerCharInfo sPlayerChar = MonoSingleton<Info_Manager>.instance.Card.FindCard_PID((int)_lUID);
            _iPID = sPlayerChar.iCard_PID;
            _lUID = sPlayerChar.nCard_UID;
        }

        /// <summary>
        /// Cost of a character or a spell by PID. Any other slot type costs 0.
        /// </summary>
        public int GetCost()
        {
            if (_type == Def.EDECKSLOT_TYPE.CARD)
            {
                return MonoSingleton<Info_Manager>.instance.Char.GetCharCost(_iPID);
            }
            else if (_type == Def.EDECKSLOT_TYPE.SPELL)
            {
                return MonoSingleton<Info_Manager>.instance.Spell.GetSpellCost(_iPID);
            }

            return 0;
        }

        #region 던전 UI 로직에서 사용되는 함수.
        /// <summary>
        /// In EXPLORE_FARM a card is INOTHER when its PID is used in a discover slot other than the
        /// registered one. In SUMMONERS_WAR a card is DIED only when its recorded HP is exactly 0,
        /// and an unknown state has HP -1, so it stays NORMAL. A missing deck or any other mode
        /// gives NORMAL.
        /// </summary>
        public static ECARD_STATE GetCharState(Info_Map.EGAME_MODE_TYPE mode, CDeckCard card)
        {
            Info_Explore exploreInfo = MonoSingleton<Info_Manager>.instance.Explore;

            switch (mode)
            {
                case Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM:
                    {
                        byte currentIndex = exploreInfo.GetRegDiscoverSlot();
                        bool isExistInOtherSlot = exploreInfo.ContainOtherSlot(card._iPID, currentIndex);

                        if (isExistInOtherSlot)
                        {
                            return ECARD_STATE.INOTHER;
                        }
                        break;
                    }
                case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
                case Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
                    {
                        byte currDeckType = MonoSingleton<Info_Manager>.instance.Deck.GetDeckType(mode);
                        CDeck currDeck = null;
                        MonoSingleton<Info_Manager>.instance.Deck.TryGetDeck(currDeckType, out currDeck);
                        if (currDeck == null)
                        {
                            return ECARD_STATE.NORMAL;
                        }
                        SChar_State sChar = currDeck.GetCharState(card._lUID);

                        if (sChar.iHP == 0)
                        {
                            return ECARD_STATE.DIED;
                        }
                        break;
                    }
                default:
                    break;
            }
            return ECARD_STATE.NORMAL;
        }
        #endregion
    }

    /// <summary>
    /// A card list plus char state by card UID. Any card whose recorded HP is 0 is treated as dead
    /// and is pruned during many lookups.
    /// </summary>
    public class CDeck : System.ICloneable
    {
        private List<CDeckCard> _lstCard;
        private Dictionary<long, SChar_State> _dicCharState;

        /// <summary>
        /// The state map must exist before SetDeckData, because that method checks IsUnitCardDead.
        /// A new deck has no state, so no card is filtered out as dead here.
        /// </summary>
        public CDeck(List<DeckSlot> lstdeckdata)
        {
            _dicCharState = new Dictionary<long, SChar_State>();
            SetDeckData(lstdeckdata);
        }

        public CDeck()
        {
            _lstCard = new List<CDeckCard>();
            _dicCharState = new Dictionary<long, SChar_State>();
        }

        /// <summary>
        /// Count of cards in the list, or 0 when the list is null.
        /// </summary>
        public int _DeckCount
        {
            get
            {
                if (_lstCard != null)
                {
                    return _lstCard.Count;
                }

                return 0;
            }
        }

        /// <summary>
        /// Creates the list on first use. The enumerator becomes invalid if the list changes during
        /// iteration.
        /// </summary>
        public List<CDeckCard>.Enumerator _DeckItr
        {
            get
            {
                if (_lstCard == null)
                {
                    _lstCard = new List<CDeckCard>();
                }

                return _lstCard.GetEnumerator();
            }
        }

        /// <summary>
        /// The new list and dictionary are separate, so adding or removing cards doesn't touch the
        /// source. The CDeckCard objects are shared, and the SChar_State values are copied.
        /// </summary>
        public object Clone()
        {
            CDeck target = new CDeck();

            //value copy
            target._lstCard = new List<CDeckCard>(_lstCard);
            target._dicCharState = new Dictionary<long, SChar_State>(_dicCharState);

            return target;
        }

        public void Dispose()
        {
            Util.ListDeleteAll<CDeckCard>(_lstCard);
        }

        #region Deck Data Conversion
        /// <summary>
        /// 서버로부터 받아온 List<DeckSlot>를 변환하여 _lstDeck 설정
        /// packet으로 받은 summoner 카드 데이터가 포함되어 있다면 제거한다.
        /// </summary>
        /// <param name="lstdeckdata"></param>
        public void SetDeckData(List<DeckSlot> lstdeckdata)
        {
            // Changes the caller's list in place. First it drops slots whose UID is 0 or less.
            lstdeckdata.RemoveAll(item => item.lUID <= 0);

            // lstDeck에 summoner 카드가 있으면 제거한다.
            if (lstdeckdata.Count > 0)
            {
                // Only the first summoner slot found is removed.
                int iSummonerIndex = FindSummonerIndex(lstdeckdata);
                if (iSummonerIndex > -1)
                {
                    lstdeckdata.RemoveAt(iSummonerIndex);
                }
            }

            _lstCard = new List<CDeckCard>();
            List<CDeckCard> lstRemoveTarget = new List<CDeckCard>();

            var itr = lstdeckdata.GetEnumerator();
            while (itr.MoveNext())
            {
                // The dead check uses this deck's existing state, so refilling a deck through
                // SetDeck leaves out cards already at HP 0.
                if (IsUnitCardDead(itr.Current.lUID))
                {
                    continue;
                }

                CDeckCard card = new CDeckCard(itr.Current);
                // Cards whose PID couldn't be resolved are kept out of _lstCard.
                if (card._iPID <= 0)
                {
                    lstRemoveTarget.Add(card);
                }
                else
                {
                    _lstCard.Add(card);
                }
            }

            // 부정확한 데이터를 제거한다.
            var itrRemove = lstRemoveTarget.GetEnumerator();
            while (itrRemove.MoveNext())
            {
                _lstCard.Remove(itrRemove.Current);
            }
        }

        /// <summary>
        /// Stores the given list itself, with no filtering and no copy.
        /// </summary>
        public void SetDeckData(List<CDeckCard> lst)
        {
            _lstCard = lst;
        }

        /// <summary>
        /// Puts the summoner as a CARD slot at index 0. Its UID comes from CurrentSummoner.UID,
        /// which is 10000 in the tutorial.
        /// </summary>
        public List<DeckSlot> GetPacketData_ImportSummoner()
        {
            List<DeckSlot> lstDeck = GetPacketData();
            lstDeck.Insert(0, new DeckSlot(MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner.UID, (byte)Def.EDECKSLOT_TYPE.CARD));
            return lstDeck;
        }

        /// <summary>
        /// Converts every card, then drops the ones whose recorded HP is 0.
        /// </summary>
        public List<DeckSlot> GetPacketData()
        {
            List<DeckSlot> lstFull = ConvertToPacket(_lstCard);
            lstFull.RemoveAll(item =>
            {
                return IsUnitCardDead(item.lUID);
            });
            return lstFull;
        }

        /// <summary>
        /// Appends to the list without clearing it: the summoner UID first, then the UIDs of CARD
        /// slots. Spells are skipped.
        /// </summary>
        public void Fill_PlayerCardUIDs(ref List<long> lst)
        {
            lst.Add(MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner.UID);

            var itr = _lstCard.GetEnumerator();
            while (itr.MoveNext())
            {
                if (itr.Current._type == Def.EDECKSLOT_TYPE.CARD)
                    lst.Add(itr.Current._lUID);
            }
        }

        /// <summary>
        /// Each card becomes "type,uid/". For example, a card of type 0 with UID 501 followed by a
        /// type 1 slot with UID 77 gives "0,501/1,77/".
        /// </summary>
        public string GetDeckStringData()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            var itr = _lstCard.GetEnumerator();
            while (itr.MoveNext())
            {
                sb.Append(string.Format("{0},{1}", (byte)itr.Current._type, itr.Current._lUID));
                sb.Append("/");
            }

            return sb.ToString();
        }

        /// <summary>
        /// The trailing "/" leaves an empty last piece, which is skipped. The result goes through
        /// the CDeck constructor, so the usual filtering applies. Convert throws FormatException on
        /// non-numeric parts.
        /// </summary>
        public static CDeck ConvertToDeckData(string strDeckData)
        {
            string[] result = strDeckData.Split('/');

            List<DeckSlot> lstDeckSlot = new List<DeckSlot>();

            for (int i = 0; i < result.Length; i++)
            {
                if (result[i] != string.Empty)
                {
                    string[] value = result[i].Split(',');

                    DeckSlot deckSlot = new DeckSlot(System.Convert.ToInt64(value[1]), System.Convert.ToByte(value[0]));
                    lstDeckSlot.Add(deckSlot);
                }
            }

            CDeck deck = new CDeck(lstDeckSlot);

            return deck;
        }

        #endregion

        #region Deck
        public void ImportCard(Def.EDECKSLOT_TYPE type, long lUID)
        {
            ImportCard(new CDeckCard(type, lUID));
        }

        /// <summary>
        /// A card whose UID and type already appear in the deck is not added again, and an error is
        /// logged.
        /// </summary>
        public void ImportCard(CDeckCard card)
        {
            if (_lstCard.FindIndex(item => item._lUID == card._lUID && item._type == card._type) == -1)
            {
                _lstCard.Add(card);
            }
            else
            {
                Debug.LogError(string.Format("This card exist in Deck. UID = {0}", card._lUID));
            }
        }

        /// <summary>
        /// Removes only the first match. Returns whether a card was removed.
        /// </summary>
        public bool RemoveCard(Def.EDECKSLOT_TYPE type, long lUID)
        {
            int index = _lstCard.FindIndex(item => item._type == type && item._lUID == lUID);
            if (index != -1)
            {
                _lstCard.RemoveAt(index);
                return true;
            }

            return false;
        }

        public bool RemoveCard(CDeckCard card)
        {
            return RemoveCard(card._type, card._lUID);
        }

        public int RemoveCardAll(System.Predicate<CDeckCard> find)
        {
            return _lstCard.RemoveAll(find);
        }

        /// <summary>
        /// As a side effect, a matching card whose HP is 0 is removed and -1 is returned.
        /// </summary>
        public int GetCardIndex(Def.EDECKSLOT_TYPE type, long lUID)
        {
            int iIndex = _lstCard.FindIndex(item => item._lUID == lUID && item._type == type);

            if (iIndex != -1 && IsUnitCardDead(lUID))
            {
                _lstCard.RemoveAt(iIndex);
                return -1;
            }
            else
            {
                return iIndex;
            }
        }

        /// <summary>
        /// A dead card at this index is removed, card is set to null and false is returned. Later
        /// cards then shift down by one.
        /// </summary>
        public bool GetCard_fromIndex(int Index, ref CDeckCard card)
        {
            if ((_lstCard != null) && (Index < _lstCard.Count))
            {
                card = _lstCard[Index];
                if (IsUnitCardDead(_lstCard[Index]._lUID))
                {
                    _lstCard.RemoveAt(Index);
                    card = null;
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Like GetCardIndex, a found card that is dead is removed and reported as absent.
        /// </summary>
        public bool ContainCard(Def.EDECKSLOT_TYPE type, long lUID)
        {
            int index = _lstCard.FindIndex(item => item._type == type && item._lUID == lUID);

            if (index != -1 && IsUnitCardDead(_lstCard[index]._lUID))
            {
                _lstCard.RemoveAt(index);
                return false;
            }

            return index > -1;
        }

        public bool ContainCard(byte type, long lUID)
        {
            return ContainCard((Def.EDECKSLOT_TYPE)type, lUID);
        }

        #endregion

        #region CharState
        public void ImportCharState(List<SChar_State> charState)
        {
            var itr = charState.GetEnumerator();
            while (itr.MoveNext())
            {
                ImportCharState(itr.Current);
            }
        }

        /// <summary>
        /// The newest state for a UID replaces the old one. At HP 0, the first card with that UID
        /// is removed from the list, whatever its type, while its state is kept so later rebuilds
        /// still skip it.
        /// </summary>
        public void ImportCharState(SChar_State charState)
        {
            if (_dicCharState.ContainsKey(charState.lCard_UID))
            {
                _dicCharState[charState.lCard_UID] = charState;
            }
            else
            {
                _dicCharState.Add(charState.lCard_UID, charState);
            }

            if (charState.iHP == 0)
            {
                int iIndex = _lstCard.FindIndex(item => item._lUID == charState.lCard_UID);
                if (iIndex != -1)
                {
                    _lstCard.RemoveAt(iIndex);
                }
            }
        }

        /// <summary>
        /// A UID with no recorded state gets HP -1 and energy 0. HP -1 marks the state as unknown,
        /// which is not the same as 0 for dead.
        /// </summary>
        public BrivaFen.SChar_State GetCharState(long lUID)
        {
            if (_dicCharState.ContainsKey(lUID))
            {
                return _dicCharState[lUID];
            }

            SChar_State state = new SChar_State();
            state.lCard_UID = lUID;
            state.iHP = -1;
            state.iEnergy = 0;
            return state;
        }

        /// <summary>
        /// One state for each card, in list order, with unknown ones at HP -1. The summoner's state
        /// is added last, and only when one was recorded for its UID.
        /// </summary>
        public List<SChar_State> GetCurrentCharState()
        {
            List<SChar_State> returnCharState = new List<SChar_State>();

            var itr = _lstCard.GetEnumerator();
            while (itr.MoveNext())
            {
                returnCharState.Add(GetCharState(itr.Current._lUID));
            }

            SummonerCard summoner = MonoSingleton<Info_Manager>.instance.Deck._summoner;
            long iSummonerUID = summoner != null ? summoner._cardData.nCard_UID : 0;
            if (summoner != null && _dicCharState.ContainsKey(iSummonerUID))
            {
                returnCharState.Add(GetCharState(iSummonerUID));
            }

            return returnCharState;
        }

        /// <summary>
        /// Dead means a recorded HP of exactly 0. A missing state or HP -1 counts as alive.
        /// </summary>
        public bool IsUnitCardDead(long lUID)
        {
            if (_dicCharState.ContainsKey(lUID))
            {
                return _dicCharState[lUID].iHP == 0;
            }

            return false;
        }

        /// <summary>
        /// Empties the recorded states only. The card list is not changed.
        /// </summary>
        public void ClearCharState()
        {
            _dicCharState.Clear();
        }

        public void ClearDeck()
        {
            _lstCard.Clear();
        }

        #endregion

        #region Static Method
        /// <summary>
        /// Index of the first card-type slot with a positive UID whose card PID is a summoner PID,
        /// or -1 if there is none.
        /// </summary>
        public static int FindSummonerIndex(List<DeckSlot> _lstdeck)
        {
            for (int i = 0; i < _lstdeck.Count; i++)
            {
                if (_lstdeck[i].byDeckSlotType == 0) // 0: card
                {
                    if (_lstdeck[i].lUID > 0)
                    {
                        PlayerCharInfo sCard = MonoSingleton<Info_Manager>.instance.Card.FindCard(_lstdeck[i].lUID);
                        if (Info_Char.IsSummonerPID(sCard.iCard_PID))
                        {
                            return i;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Same search as FindSummonerIndex, but returns the summoner's PID, or -1.
        /// </summary>
        public static int FindSummonerPID(List<DeckSlot> _lstdeck)
        {
            for (int i = 0; i < _lstdeck.Count; i++)
            {
                if (_lstdeck[i].byDeckSlotType == 0) // 0: card
                {
                    if (_lstdeck[i].lUID > 0)
                    {
                        PlayerCharInfo sCard = MonoSingleton<Info_Manager>.instance.Card.FindCard(_lstdeck[i].lUID);
                        if (Info_Char.IsSummonerPID(sCard.iCard_PID))
                        {
                            return sCard.iCard_PID;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Converts every card, including dead ones. GetPacketData is the variant that filters.
        /// </summary>
        public static List<DeckSlot> ConvertToPacket(List<CDeckCard> deckList)
        {
            List<DeckSlot> lstPacket = new List<DeckSlot>();

            var itr = deckList.GetEnumerator();
            while (itr.MoveNext())
            {
                lstPacket.Add(new DeckSlot(itr.Current._lUID, (byte)itr.Current._type));
            }

            return lstPacket;
        }

        #endregion
    }

    /// <summary>
    /// The player's summoner character, held as an enum PID plus the card data and UID found for it
    /// in the card info.
    /// </summary>
    public class SummonerCard
    {
        private long _lUID = 0;

        public SummonerCard(int iPID)
        {
            SetSummoner(iPID);
        }

        /// <summary>
        /// Resets to LUNA with no card data and UID 0.
        /// </summary>
        public void ClearData()
        {
            _summoner = Info_Char.E_SUMMONER.LUNA;
            _cardData = null;
            _lUID = 0;
        }

        public Info_Char.E_SUMMONER _summoner
        {
            get; private set;
        }

        /// <summary>
        /// The enum value used as a character PID.
        /// </summary>
        public int PID
        {
            get
            {
                int iCharPID = (int)_summoner;
                return iCharPID;
            }
        }

        /// <summary>
        /// Returns the fixed 10000 during the tutorial and 0 for EXPLORE_ATTACK_NotUsed. Every
        /// other case returns the UID cached by RefreshData.
        /// </summary>
        public long UID
        {
            // StageHelp의 nCard_UID가 넘어오는데 0 이면 일단 UID 무조건 전송하는 방식
            get
            {
                if (Info_NavigationData.IsTutorialStage)
                {
                    return 10000;
                }
                Info_Map.EGAME_MODE_TYPE lastGameMode = MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();
                switch(lastGameMode)
                {
                    case Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
                        {
                            return 0;
                        }
                    default:
                        {
                            return _lUID;
                        }
                }
            }
        }
        /// <summary>
        /// Card found by the summoner PID in the last RefreshData. ClearData sets it to null.
        /// </summary>
        public PlayerCharInfo _cardData { get; private set; }

        /// <summary>
        /// A PID of 0 or less picks the first owned summoner card. If the player owns none, only a
        /// warning is logged and the previous summoner is kept, which is the enum's default value
        /// for a new object. RefreshData still runs in every case.
        /// </summary>
        public void SetSummoner(int iPID)
        {
            if (iPID <= 0)
            {
                List<PlayerMyCharInfo> lstMyCard = MonoSingleton<Info_Manager>.instance.Card.GetSummonerCardList();
                if (lstMyCard == null || lstMyCard.Count == 0)
                {
                    Debug.LogWarning("Warrning : user create step. Or you do not have Summoner Card!!!");
                }
                else
                {
                    // 기본 카드 세팅.
                    _summoner = (Info_Char.E_SUMMONER)lstMyCard[0].iCard_PID;
                }
            }
            else
            {
                _summoner = (Info_Char.E_SUMMONER)iPID;
            }

            RefreshData();
        }

        /// <summary>
        /// Looks up the card by summoner PID and caches its UID, which UID returns later.
        /// </summary>
        public void RefreshData()
        {
            _cardData = MonoSingleton<Info_Manager>.instance.Card.FindCard_PID((int)_summoner);
            _lUID = _cardData.nCard_UID;
        }

        /// <summary>
        /// Stores the summoner as its int PID.
        /// </summary>
        public void SaveSummoner()
        {
            Info_User.PlayerPrefs_SetInt(c_PrefsKey, (int)_summoner);
        }

        /// <summary>
        /// A missing pref reads as 0, and SetSummoner turns that into the first owned summoner
        /// card.
        /// </summary>
        public static SummonerCard LoadSummoner()
        {
            int imageID = Info_User.PlayerPrefs_GetInt(c_PrefsKey, 0);
            return new SummonerCard(imageID);
        }

        /// <summary>
        /// Removes only the summoner pref. The in-memory summoner stays.
        /// </summary>
        public static void ClearSummonerPrefs()
        {
            Info_User.PlayerPrefs_DeleteKey(c_PrefsKey);
        }
    }
}
