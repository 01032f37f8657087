using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tracks one summoner's deck and decides each frame whether to summon a card or cast a spell,
/// according to the configured summon pattern.
/// </summary>
public class SummonInfo
{
    public enum eUseSummonerType
    {
        PLAYER,
        MONSTER
    };

    /// <summary>
    /// One deck entry. It is a struct, so any change to a list element must be copied out, edited
    /// and written back.
    /// </summary>
    public struct sDeckInfo
    {
        public Def.EDECKSLOT_TYPE eDeckUseType;
        public int iPID;							// 소환한 핀의 PID
        public int iCardSlotIndex;					// 핀이 들어있는 슬롯 인덱스
        public bool bReSummon;						// 소환후 유지여부
        public int iNeedCost;						// 필요 코스트
        public int iLevel;							// 소환한 핀 레벨
        public byte byEvolution;					// 진화
        public byte byEnhance;						// 강화

        /// <summary>
        /// bUseFlag marks an entry already taken in the current round. When every remaining entry
        /// is used, all the flags are cleared and the deck starts over.
        /// </summary>
        public bool bUseFlag;						// 사용했는지 여부
        /// <summary>
        /// bSummonFlag is set while the summoned unit is alive on the field. Entries with it set
        /// are skipped until Summon_Card_Dead or Summon_Card_Reset clears it.
        /// </summary>
        public bool bSummonFlag;					// 소환을 했는지 여부
    };

    private Char charSummoner;
    private int iSummoner_Index;
    private eUseSummonerType _eSummonerType;

    private List<sDeckInfo> lstSummonDeckInfo = new List<sDeckInfo>();

    // 소환 조건에 따른 변수 셋팅들
    private float fStartDelayTime = 1.0f;
    private float fCardSpawnDelayTime = 1.0f;					// 카드 소환 딜레이 시간 (초단위)

    private Info_Summon_Deck.ESUMMON_PATTERN _eCardSpawnPattern = Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME;						// 소환 조건

    private bool bCardSpawnAble = false;			// 카드 소환 가능 여부
    private float fOldDelayTime = 0.0f;				// 소환 시간
    private bool bFirstSummon = true;				// 처음 소환하는지 여부.
    private int iSummonerLastHP = 0;				// 최근 캐릭 HP
    private bool bTimeCheck = false;                // Update동안 한번만 소환하기 위한 bool변수

    /// <summary>
    /// Count of monster units currently alive from this deck. It is only tracked for the MONSTER
    /// summoner type.
    /// </summary>
    private int iSummonUnitCount = 0;

    public SummonInfo()
    {

    }

    public int AllCardCount
    {
        get
        {
            if (lstSummonDeckInfo == null)
            {
                Debug.LogError("SummonInfo Error : AllCardCount is currupted. lstSummonDeckInfo is null.");
                return 0;
            }

            // Units on the field count as cards too. A re-summonable card that is alive is counted
            // both as its deck entry and as a live unit.
            return lstSummonDeckInfo.Count + iSummonUnitCount;
        }
    }

    public int AllUnitCardCount
    {
        get
        {
            if (lstSummonDeckInfo == null)
            {
                Debug.LogError("SummonInfo Error : AllCardCount is currupted. lstSummonDeckInfo is null.");
                return 0;
            }

            int iPinCount = lstSummonDeckInfo.FindAll(item => item.eDeckUseType == Def.EDECKSLOT_TYPE.CARD).Count;
            return iPinCount + iSummonUnitCount;
        }
    }


    /// <summary>
    /// charInfo must be non-null, because its MaxHP is read here and used as the starting HP
    /// reference.
    /// </summary>
    public void Init_Summoner(Char charInfo, eUseSummonerType summonerType, Info_Summon_Deck.ESUMMON_PATTERN summonPattern, int idxSummoner)
    {
        charSummoner = charInfo;
        _eSummonerType = summonerType;
        _eCardSpawnPattern = summonPattern;
        iSummonerLastHP = charSummoner.MaxHP;
        iSummoner_Index = idxSummoner;

        // 소환 조건이 UseMaxCost일 경우 초기 셋팅에 소환 가능 상태가 되어야 한다.
        if (_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.ADD_MAXCOST) 
        {
            // ADD_MAXCOST never resets bCardSpawnAble after a summon, so once it is set here it
            // stays true.
            bCardSpawnAble = true;
        }

        iSummonUnitCount = 0;
    }

    public void Add_DeckInfo(sDeckInfo sInfo, bool bAddFirst = false)
    {
        if (bAddFirst)
        {
            lstSummonDeckInfo.Insert(0, sInfo);
        }
        else
        {
            lstSummonDeckInfo.Add(sInfo);
        }
    }

    /// <summary>
    /// The lookup is by value equality over every field, so two identical entries cannot be told
    /// apart and the first match is removed.
    /// </summary>
    private void Sub_DeckInfo(sDeckInfo sInfo)
    {
        lstSummonDeckInfo.Remove(sInfo);
    }

    public int Get_DeckInfo_Count()
    {
        return lstSummonDeckInfo.Count;
    }

    public void Clear_DeckInfo()
    {
        lstSummonDeckInfo.Clear();
    }

    // 카드를 소환한다.
    private void Check_Summon_Deck()
    {
        // 시간 체크해야 한다면 먼저
        if (bTimeCheck)
        {
            // The timer only ticks while a time pattern has armed it. An expired timer sets
            // bCardSpawnAble and lets this same call summon.
            Card_SpawnDelayTime();
        }

        // 소환 가능 상태가 아니라면 패스!
        if (bCardSpawnAble == false && _eCardSpawnPattern != Info_Summon_Deck.ESUMMON_PATTERN.ADD_MAXCOST)
            return;

        List<int> lstSummonCard = new List<int>();
        int iSlotIndex = -1;
        int iListIndex = -1;

        //All Summon case
        if (_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.ALL_SUMMON)
        {
            // ALL_SUMMON gathers every slot that is free in this round and summons them as one
            // batch. Spell entries are passed over here.
            for (int i = 0; i < lstSummonDeckInfo.Count; i++)
            {
                if (lstSummonDeckInfo[i].bSummonFlag)
                    continue;

                iSlotIndex = lstSummonDeckInfo[i].iCardSlotIndex;
                iListIndex = i;

                if (lstSummonDeckInfo[i].bUseFlag || lstSummonDeckInfo[i].eDeckUseType == Def.EDECKSLOT_TYPE.SPELL)
                {
                    // 마지막까지 갔는데 소환 할 수 있는 핀이 없으면 플래그를 없애준다
                    if (i == lstSummonDeckInfo.Count - 1)
                    {
                        Clear_CardUseFlag();
                        break;
                    }
                }
                else
                {
                    lstSummonCard.Add(iSlotIndex);
                }
            }

            // 소환!! 카드만 한번에 소환하면 되므로 SpelloMotion은 체크 안함
            if (lstSummonCard.Count >= 1)
                CardMotion_Start(lstSummonCard);

            return;
        }

        // 소환 할 수 있는 핀을 전부 찾는다. 한 번에 소환가능하기 때문이다
        for (int i = 0; i < lstSummonDeckInfo.Count; i++)
        {
            if (lstSummonDeckInfo[i].bSummonFlag)
                continue;
            
            iSlotIndex = lstSummonDeckInfo[i].iCardSlotIndex;
            iListIndex = i;

            if (lstSummonDeckInfo[i].bUseFlag)
            {
                // 마지막까지 갔는데 소환 할 수 있는 핀이 없으면 플래그를 없애준다
                if (i == lstSummonDeckInfo.Count - 1)
                {
                    Clear_CardUseFlag();
                    break;
                }
            }
            else {
                // 핀을 하나 소환하려면 충분한 코스트(mana)가 필요하다.
                // 단, ADD_MAXCOST 소환 패턴은 예외
                if (Check_UseCost())
                {
                    // 코스트가 부족하면 리턴
                    if( charSummoner.Get_SummonCost() < lstSummonDeckInfo[i].iNeedCost )
                        return;
                }
                // 현재 선택된 핀을 소환한다
                break;
            }
        }

        // 소환 할 수 있는 핀이 리스트에 있다면
        if (iSlotIndex >= 0)
        {
            if (lstSummonDeckInfo[iListIndex].eDeckUseType == Def.EDECKSLOT_TYPE.CARD)
            {
                lstSummonCard.Add(iSlotIndex);
                CardMotion_Start(lstSummonCard);
            }
            else
            {
                int iMana = charSummoner.Get_SummonCost();
                int iNeedMana = lstSummonDeckInfo[iListIndex].iNeedCost;

                // 코스트 체크
                // 핀을 하나 소환하려면 충분한 코스트(mana)가 필요하다.
                // 단, ADD_MAXCOST 소환 패턴은 예외
                if ( Check_UseCost() && (iMana < iNeedMana))
                    return;

                SpellMotion_Start(lstSummonDeckInfo[iListIndex]);
            }

            // 카드 소환 상태 초기화. 소환 딜레이 패턴일 경우 reset 패턴 무시
            if( Check_TimePattern() == false )
                bCardSpawnAble = false;
        }

        // This clears the timer flag even when the timer has just expired. TimeCheck_Start re-arms
        // it after the next summon.
        bTimeCheck = false;
    }

    // 카드 소환 후 모션
    private void CardMotion_Start(List<int> lstSlotIndex)
    {
        charSummoner.SetMonsterCardSpawn(iSummoner_Index, lstSlotIndex, true);
        Ani_PlaySummonCast();
    }

    // 카드를 실제로 소환한다.
    public void Summon_Card(int iSlotIndex)
    {
        int iPID = -1;
        int iListIndex = -1;
        int iListCount = lstSummonDeckInfo.Count;
        bool bReSummon = false;

        // 여러 핀을 소환할 때 중복 방지 처리
        // _lstSummonDeckInfo 에는 카드만 체크되어 있으므로 SpellCard가 잘못 체크되는 거 방지해두자..
        for (int i = 0; i < iListCount; i++)
        {
            if (lstSummonDeckInfo[i].eDeckUseType == Def.EDECKSLOT_TYPE.SPELL)
                continue;
            
            if (lstSummonDeckInfo[i].iCardSlotIndex == iSlotIndex)
            {
                iPID = lstSummonDeckInfo[i].iPID;
                iListIndex = i;
                bReSummon = lstSummonDeckInfo[i].bReSummon;
                break;
            }
        }
        bool bUseCost = true;
        bUseCost = Check_UseCost();

        // 매번 소환을 하는 패턴이라면 bReSummon 값을 무시해준다. 카드를 죽어도 없애지 말자..
        if (_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.ALL_SUMMON)
            bReSummon = true;

        // summoner에 따라 다른 소환 프로세스
        if(_eSummonerType == eUseSummonerType.PLAYER)
        {
            MonoSingleton<UI_InGameUI_Manager>.instance.Set_UseCard();
        }
        else
        {
            Char monCardChar = MonoSingleton<CharManager>.instance.Summon_CardMonster( iPID, iSummoner_Index, iSlotIndex, bUseCost );
            if (monCardChar != null)
                ++iSummonUnitCount;
        }
   
        if(bReSummon == false)
        {
            // 핀을 덱에서 제거하여 소환한다
            Sub_DeckInfo(lstSummonDeckInfo[iListIndex]);
        }
        else {

            sDeckInfo sInfo = lstSummonDeckInfo[iListIndex];
            sInfo.bUseFlag = true;
            sInfo.bSummonFlag = true;
            lstSummonDeckInfo[iListIndex] = sInfo;
        }

        // 카드 소환 상태 초기화
        if( _eCardSpawnPattern != Info_Summon_Deck.ESUMMON_PATTERN.ADD_MAXCOST)
            bCardSpawnAble = false;

        // 시간 소환 패턴인 경우에 소환 딜레이를 받는다.
        if (Check_TimePattern())
        {
            TimeCheck_Start();
        }
    }

    // 핀이 죽었을 때 다시 사용할 수 있도록 설정해준다
    public void Summon_Card_Dead(int iPID, int iSlotIndex)
    {
        // The counter is guarded at zero, so an extra death callback cannot drive it negative.
        if (_eSummonerType == eUseSummonerType.MONSTER && iSummonUnitCount > 0)
        {
            --iSummonUnitCount;
            SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "SummonUnitCount Sub: {0}", iSummonUnitCount);
        }

        int iDeckCount = lstSummonDeckInfo.Count;

        // 죽은 핀을 찾아서 사용해준다
        for (int i = 0; i < iDeckCount; i++)
        {
            if (lstSummonDeckInfo[i].iCardSlotIndex == iSlotIndex)
            {
                if (lstSummonDeckInfo[i].iPID == iPID)
                {
                    sDeckInfo sInfo = lstSummonDeckInfo[i];
                    sInfo.bUseFlag = true;
                    sInfo.bSummonFlag = false;

                    lstSummonDeckInfo[i] = sInfo;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Like Summon_Card_Dead, but when no entry with this slot and PID exists, a new unused CARD
    /// entry is added, with level and the other fields left at their defaults.
    /// </summary>
    public void Summon_Card_Reset(int iPID, int iSlotIndex, int iNeedCost)
    {
        if (_eSummonerType == eUseSummonerType.MONSTER && iSummonUnitCount > 0)
        {
            --iSummonUnitCount;
            SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "SummonUnitCount Sub: {0}", iSummonUnitCount);
        }

        int iDeckCount = lstSummonDeckInfo.Count;
        bool bSearch = false;

        // 이미 등록된 핀 정보를 찾아본다.
        for (int i = 0; i < iDeckCount; i++)
        {
            if (lstSummonDeckInfo[i].iCardSlotIndex == iSlotIndex)
            {
                if (lstSummonDeckInfo[i].iPID == iPID)
                {
                    sDeckInfo sInfo = lstSummonDeckInfo[i];
                    sInfo.bUseFlag = true;
                    sInfo.bSummonFlag = false;

                    lstSummonDeckInfo[i] = sInfo;

                    bSearch = true;
                    break;
                }
            }
        }
        
        // 찾을 수 없다면 리스트에 추가
        if (bSearch == false)
        {
            sDeckInfo sInfo = new sDeckInfo();
            sInfo.eDeckUseType = Def.EDECKSLOT_TYPE.CARD;
            sInfo.bUseFlag = false;
            sInfo.bSummonFlag = false;

            sInfo.iPID = iPID;
            sInfo.iCardSlotIndex = iSlotIndex;
            sInfo.iNeedCost = iNeedCost;

            lstSummonDeckInfo.Add(sInfo);
        }
    }

    /// <summary>
    /// On a miss this returns an entry with iPID -1 and every other field zeroed. Callers should
    /// test iPID.
    /// </summary>
    public sDeckInfo Get_SummonDeckInfo(int iSlotIndex)
    {
        sDeckInfo sInfo = new sDeckInfo();
        sInfo.iPID = -1;

        int iDeckCount = lstSummonDeckInfo.Count;
        for (int i = 0; i < iDeckCount; i++)
        {
            if (lstSummonDeckInfo[i].iCardSlotIndex == iSlotIndex)
            {
                sInfo = lstSummonDeckInfo[i];
                break;
            }
        }

        return sInfo;
    }

	// 덱 플래그 값 전체를 초기화
	private void Clear_CardUseFlag()
	{
		int iCount = lstSummonDeckInfo.Count;
		for (int i = 0; i < iCount; i++)
		{
            sDeckInfo sInfo = lstSummonDeckInfo[i];
            sInfo.bUseFlag = false;
			lstSummonDeckInfo[i] = sInfo;
		}
	}

	// 카드를 스폰한다
	private void Card_SpawnDelayTime()
	{
		// The timer freezes while a skill button is active or the game is paused, so delays
		// measure unpaused time only.
		if (MonoSingleton<SkillManager>.instance.bBtnSkill || MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause)
			return;

        fOldDelayTime = fOldDelayTime - Time.deltaTime;
		if (fOldDelayTime <= 0.0f)
		{
			bCardSpawnAble = true;
		}
	}

	// 소환자 HP 변경 체크
	private void Check_Summoner_HP_Change()
	{
		// 시간 소환 패턴일 경우는 패스. 늘 고정된 딜레이가 있기 때문에
		if (Check_TimePattern())
			return;

		// 캐릭터 소환이 예약되어 있다면 패스
		if (bCardSpawnAble == true)
			return;

		// 카드 덱이 비었다면 패스
		if (lstSummonDeckInfo.Count < 1)
			return;

		// 소환 조건이 10% 체력이 차이날 때 거나 10% 체력 간격이 조건일 경우가 아니면 패스
		if (_eCardSpawnPattern != Info_Summon_Deck.ESUMMON_PATTERN.HP_CHANGE_1 && _eCardSpawnPattern != Info_Summon_Deck.ESUMMON_PATTERN.HP_CHANGE_2)
			return;

		// 캐릭터가 유효하지 않으면 패스
		Char character = MonoSingleton<CharManager>.instance.Get_Monster_Summoner_Char();
		if (character == null)
			return;

		float fMaxHP = character.MaxHP;
		float fCurrentHP = character.GetHP();
		// 현재 체력이 전과 다를 때
		if (iSummonerLastHP != fCurrentHP)
		{
			bool bChange = false;
			// Positive when HP has dropped. For example, with MaxHP 1000 and a fall from 1000 to
			// 880, the difference is 120, which is 12%, so a summon is armed.
			float fDiffHP = iSummonerLastHP - fCurrentHP;
			float fDiv = 0.0f;

			if (fDiffHP / fMaxHP >= 0.1f)	// 체력 차이가 10% 이상일 때
			{
				bChange = true;
			}

			fDiv = fMaxHP * 0.1f;

			// This is an exact float remainder. It only fires when HP lands exactly on a multiple
			// of 10% of max, for example 700 with MaxHP 1000 (fDiv 100).
			if (fCurrentHP % fDiv == 0)
			{
				if (_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.HP_CHANGE_1)
				{
					// 체력이 증가하든 감소하든 조건을 달성했으므로 소환!!!!
					bChange = true;
				}
				else if (_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.HP_CHANGE_2)
				{
					if (fCurrentHP < iSummonerLastHP)
					{
						// 체력이 감소했으므로 "체력 10%마다" 조건 달성. 소환가능상태가 되어야 한다.
						bChange = true;
					}
					else
					{
						// 회복을 했으므로 bChange = false => 예약 취소!!
						// 이미 예약된 소환이면 bChange = false 여도 소환을 하기 때문에,
						// 밑에서 소환가능상태 예약 취소를 꼭~ 해줘야 한다
						bChange = false;
					}
				}
			}

			if (bChange)
			{
                bCardSpawnAble = true;

				// The reference HP only moves when a summon is armed. Smaller changes keep adding
				// up against the old value.
				iSummonerLastHP = character.GetHP();	// 마지막 체력은 무조건 대입해준다.
			}
		}
	}


	// 카드 덱을 섞어준다
	public void Card_RandomList()
	{
        // 원본 카드 덱을 가져와서
        List<sDeckInfo> lstSummonDeckTemp = new List<sDeckInfo>();
        lstSummonDeckTemp.AddRange(lstSummonDeckInfo);

        // 새로 만들 리스트와
        List<sDeckInfo> lstReRollList = new List<sDeckInfo>();

        // 원본 리시트가 비었을 때까지
        while (lstSummonDeckInfo.Count > 0)
        {
            // 원본 리스트의 갯수 만큼의 random한 index를 구한다
            int iRand = SR_Global.Rand(lstSummonDeckInfo.Count);

            // 새로운 리스트에 넣어주고
            lstReRollList.Add(lstSummonDeckInfo[iRand]);
            lstSummonDeckInfo.RemoveAt(iRand);
        }

        // 새로운 리스트를 이용해서 다시 셋업
        lstSummonDeckInfo = lstReRollList;
	}




	/// <summary>
	/// Order matters. Exceptions block everything, and the conditions set bCardSpawnAble before
	/// Check_Summon_Deck consumes it in the same frame.
	/// </summary>
	public void Update_State()
	{
		if (charSummoner != null)
		{
			if (Check_Exception_Summon())
				return;

			Check_All_Summon_Condition();

			Check_Summoner_HP_Change();		// 캐릭터 HP에 대해 댈리 계산

			Check_Summon_Deck();			// 소환 덱을 체크한다
		}		
	}

	// 카드 스폰 체크 타임을 시작한다
	public void TimeCheck_Start()
	{
		if (Check_TimePattern())
		{
            bTimeCheck = true;

            fOldDelayTime = fCardSpawnDelayTime;

			if (bFirstSummon)
			{
				Info_Map.EGAME_MODE_TYPE lastGameModeType = MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();

				int iCurrentStageID = MonoSingleton<StageManager>.instance.GetCurrentStageID();

				if ((lastGameModeType == Info_Map.EGAME_MODE_TYPE.STAGE) &&
					(MonoSingleton<Info_Manager>.instance.Map.dicStageNomalClear.ContainsKey(iCurrentStageID) == false))
				{
					fOldDelayTime = fStartDelayTime + 0.5f;
				}
				else
				{
					fOldDelayTime = fStartDelayTime;
				}

				bFirstSummon = false;
			}
		}
	}


	// 스펠를 소환하는 모션 실행
	private void SpellMotion_Start(sDeckInfo _sInfo)
	{
		charSummoner.Set_UseSummoner_Spell(iSummoner_Index, _sInfo, true);
		Ani_PlaySummonCast();
	}

	// 핀을 소환/스펠을 시전하는 모션 실행
	private void Ani_PlaySummonCast()
	{
        // Summoner characters play the cast state and animation. Other characters fall back to an
        // attack animation when they have no SummonCast animation.
        if (charSummoner.IsSummonerPID())
        {
            charSummoner.ChangeCharState(Char.STATE_TYPE.Casting, Char.STATE_TYPE_SUB.None);
            charSummoner.Ani_Play(SpriteAniName.E_TYPE.Cast_Once);
		}
		else if( charSummoner.Ani_Play(SpriteAniName.E_TYPE.SummonCast) == false)
		{
			charSummoner.Ani_PlayAttack();
		}
	}

	// 스펠을 사용한다
	public void Use_Spell(sDeckInfo _sInfo)
	{
        MonoSingleton<BattleCryEfxMgr>.instance.ReadyMagicBook(_eSummonerType, _sInfo.iPID);

        if (_eSummonerType == eUseSummonerType.PLAYER)
		{
			// -1 is used for the player and -2 for the monster side. What these values mean is
			// defined in the UI manager.
			MonoSingleton<UI_InGameUI_Manager>.instance.SelectSkillTarget(-1);

			// 스펠사용
			MonoSingleton<UI_InGameUI_Manager>.instance.Auto_UseSpell(_sInfo.iPID);
		}
		else
		{
			MonoSingleton<UI_InGameUI_Manager>.instance.SelectSkillTarget(-2);
        }

        // 스킬 오브젝트 생성
        MonoSingleton<ObjectSkillManager>.instance.UseSkill_Account(_eSummonerType, _sInfo.iCardSlotIndex, _sInfo.iPID);

        // 스펠 사용 후 덱에서 삭제한다
        Sub_DeckInfo(_sInfo);

		if (_eCardSpawnPattern != Info_Summon_Deck.ESUMMON_PATTERN.ADD_MAXCOST)
			bCardSpawnAble = false;

		// 시간 소환 패턴인 경우에 소환 딜레이를 받는다.
		if (Check_TimePattern())
		{
			TimeCheck_Start();
		}
	}


	// 예외 케이스들은 넣는다. 걸리면 소환이 안되는 것
	private bool Check_Exception_Summon()
	{
		// 소환자가 유효하지 않으면 소환하지 않는다.
		if (charSummoner == null)
			return true;

		if (lstSummonDeckInfo.Count == 0)
			return true;

		if (charSummoner.Get_SummonerSpawnMotionFlag())
			return true;

		// 소환하기 적당한 상태가 아니면 스킵한다
		if (charSummoner.Ani_IsPlayingSortOfAttackOrSkill())
			return true;

		// 중지 상태에서는 예외 처리
		if (charSummoner.Check_Stop_State())
			return true;
		
		// 캐릭터가 죽은 상태이면...
		if (charSummoner.bIsDeadState())
			return true;

		// 스킬 오브젝트 사용중에는 소환 불가
		if (charSummoner.bBuffType[(int)Info_Skill.eSTATE_TYPE.STOP])
			return true;

		return false;
	}

	// 일정 시간 간격 소환 패턴 체크
	private bool Check_TimePattern()
	{
		if (_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME || _eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME_NOT_USECOST)
		{
			fCardSpawnDelayTime = 1.0f;
			return true;
		}

		if (_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME2)
		{
			fCardSpawnDelayTime = 3.0f;
			return true;
		}


		if (_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME3)
		{
			fCardSpawnDelayTime = 10.0f;
			return true;
		}

		return false;
	}

	// 모든 소환 조건을 체크한다
	private void Check_All_Summon_Condition()
	{
		if (bCardSpawnAble == true)     // 이미 대기상태라면 패스!
			return;

		// 무한 소환 패턴 체크
		if (_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.ALL_SUMMON)
		{
			// 소환 가능 수량이 2보다 적을 때
			if (iSummonUnitCount < 2)
				bCardSpawnAble = true;
		}
	}

    /// <summary>
    /// Returns false for patterns that summon without paying cost. HP_CHANGE_2, TICK_TIME and
    /// ADD_MAXCOST do pay cost.
    /// </summary>
    private bool Check_UseCost()
    {
        switch (_eCardSpawnPattern)
        {
            case Info_Summon_Deck.ESUMMON_PATTERN.HP_CHANGE_1:
            case Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME2:
            case Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME3:
            case Info_Summon_Deck.ESUMMON_PATTERN.ALL_SUMMON:
            case Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME_NOT_USECOST:
                return false;
        }

        return true;
    }

    //튜토리얼 전용
    public void Set_Tutorial_CardSpawn()
    {
        bCardSpawnAble = true;
    }

    public bool IsPlayerSummonInfo()
    {
        return _eSummonerType == eUseSummonerType.PLAYER;
    }
}
