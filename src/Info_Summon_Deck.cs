using System;
using System.Collections.Generic;

using UnityEngine;

using BrivaFen;

/// <summary>
/// Holds monster summon decks keyed by table index, loaded from one resource file.
/// </summary>
public class Info_Summon_Deck : InfoType
{
    //#SpellType -WarIncantation
    public enum ESUMMON_ORDER
    {
        SEQUENCE    = 1,        // 순차 등장
        RANDOM      = 2,        // 랜덤 등장
    }

    // #인공지능
    public enum ESUMMON_PATTERN
    {
        /// <summary>
        /// 일정시간 간격으로 소환 - 소환시간은 id 에 입력한 초
        /// </summary>
        TICK_TIME = 1,
        /// <summary>
        /// HP가 다크엘프선조보다 낮을때 소환
        /// </summary>
        HP_CHANGE_1 = 2,
        /// <summary>
        /// HP가 다크엘프선조보다 높을때 소환
        /// </summary>
        HP_CHANGE_2 = 3,
        /// <summary>
        /// COST결정시 마다 소환
        /// </summary>
        ADD_MAXCOST = 4,
        /// <summary>
        /// 일정시간 간격으로 소환 - 초반엔 짧게 후반으로 갈수록 느리게.
        /// </summary>
        TICK_TIME2 = 5,
        /// <summary>
        /// 일정시간(START_COOLTIME + (id * 1)) 간격으로 소환 - 후반으로 갈수록 느리게.
        /// </summary>
        TICK_TIME3 = 6,
        /// <summary>
        /// 덱을 차례대로 소환 - 코스트가 있으면 전부소환
        /// </summary>
        ALL_SUMMON = 7,
        /// <summary>
        /// 코스트와 관계없이 일정시간 간격으로 소환 - 소환시간은 id 에 입력한 초
        /// </summary>
        TICK_TIME_NOT_USECOST = 8,
    }

    //#SpellType -WarIncantation
    public struct SSpell_Info
    {
        public int iSkill_PID;
        public byte bySpell_Enhance;
    }

    [System.Serializable]
    public class Master_SummonDeck
    {
        public readonly int iDeck_Index;
        /// <summary>
        /// One enhance level shared by every spell in the deck.
        /// </summary>
        public readonly byte bySpell_Enhance;
        // Card & Spell 모두 넣을 수 있도록.
        public readonly List<SummonDeck> lstSummonDeck;

        [System.Serializable]
        public struct SummonDeck
        {
            public readonly Def.EDECKSLOT_TYPE slotType;
            public readonly int iPID;

            public bool IsCard() { return (slotType == Def.EDECKSLOT_TYPE.CARD); }
            public bool IsSpell() { return (slotType == Def.EDECKSLOT_TYPE.SPELL); }
        }

        /// <summary>
        /// Appends to the caller's list without clearing it, so repeated calls add duplicates.
        /// </summary>
        public void Fill_Card_List(ref List<int> lstMonsterCardPIDs)
        {
            foreach (var data in lstSummonDeck)
            {
                if (data.IsCard())
                {
                    lstMonsterCardPIDs.Add(data.iPID);
                }
            }
        }

        //#SpellType -WarIncantation
        public void Fill_Spell_List(ref List<SSpell_Info> lstSpellInfo)
        {
            foreach (var data in lstSummonDeck)
            {
                if (data.IsSpell())
                {
                    // bySpell_Enhance 는 현재 몬스터 전체 일괄.
                    SSpell_Info sSpell_info = new SSpell_Info();
                    sSpell_info.iSkill_PID = data.iPID;
                    sSpell_info.bySpell_Enhance = bySpell_Enhance;

                    lstSpellInfo.Add(sSpell_info);
                }
            }
        }

        /// <summary>
        /// Every entry counts, spells as well as cards, and each one is priced by its PID.
        /// </summary>
        public int CalcStageMonsterRewardGold(Info_Map.EGAME_MODE_TYPE gameMode, int iMobLevel)
        {
            int gold = 0;

            foreach (var data in lstSummonDeck)
            {
                gold += Info_Map.CalcMonsterRewardGoldByCharPID(gameMode, data.iPID, iMobLevel);
            }

            return gold;
        }
        
    }

    #region Constants..

    const string c_filePath = "Map/Summon_Deck_Table";

    #endregion

    public Dictionary<int, Master_SummonDeck> dicDeckInfo = new Dictionary<int, Master_SummonDeck>();

    public override void Data_Init ()
    {
        Init_SpellData();
    }

    public override void Data_Release ()
    {
		Util.DicDeleteAll(ref dicDeckInfo);
    }

    void Init_SpellData()
    {
        dicDeckInfo = LoadFile<Dictionary<int, Master_SummonDeck>>(c_filePath);
    }

    public bool TryGet_SummonDeck_List(int iTableIndex, out Master_SummonDeck sDeckTableInfo)
    {
        return dicDeckInfo.TryGetValue(iTableIndex, out sDeckTableInfo);
    }

    public bool Check_Exist_Data(int iTableIndex)
    {
        return dicDeckInfo.ContainsKey(iTableIndex);
    }

    public List<int> Fill_MonsterDeckCardList(int iMonsterDeckIndex)
    {
        List<int> lstMonsterCardPIDs = new List<int>();

        Master_SummonDeck sMonsterDeckTable;
        // -1 means no deck and gives an empty list without a lookup.
        if (iMonsterDeckIndex != -1 && TryGet_SummonDeck_List(iMonsterDeckIndex, out sMonsterDeckTable))
        {
            sMonsterDeckTable.Fill_Card_List(ref lstMonsterCardPIDs);
        }

        return lstMonsterCardPIDs;
    }
}
