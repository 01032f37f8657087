/*
 * Builds the in-game hand of unit and spell card objects from the current deck. Init counts the
 * deck slots of each type and caps each requested maximum by that count. It then fills one list
 * per type. The index getters return null once the index runs past the end of a list.
 */
using System.Collections.Generic;
using UnityEngine;
using BrivaFen;


// 인게임 카드 리스트 관리 스크립트
public class UI_InGameUI_CardList : CachingMonoBehaviour
{
    [System.Serializable]
    private struct BattleArea
    {
        public float width;
        public float height;
    }

    [SerializeField]    private GameObject prefabUnitCard;
    [SerializeField]    private GameObject prefabSpellCard;

    [SerializeField]    private BattleArea _battleArea = new BattleArea() { width = 1280.0f, height = 300.0f };

    private List<GameObject>    _lstUnitCard = new List<GameObject>();
    private List<GameObject>    _lstSpellCard = new List<GameObject>();

    //----------------------------
    public void Init(int cntUnitCardMax, int cntSpellCardMax)
    {
        // Cards are clickable except in arena mode. The flag reaches each card through the
        // collider on its prefab.
        bool bEnableClick = (false == MonoSingleton<Info_Manager>.instance.Map.Check_ArenaMode());

        List<DeckSlot> lstSlot = MonoSingleton<Info_Manager>.instance.Deck.GetCurrDeckPacketData();
        int cntUnitCard = 0;    int cntSpellCard = 0;

        byte byUnit = (byte)Def.EDECKSLOT_TYPE.CARD;
        byte bySpell = (byte)Def.EDECKSLOT_TYPE.SPELL;

        foreach (DeckSlot cSlot in lstSlot)
        {
            if (cSlot.byDeckSlotType == byUnit) {
                cntUnitCard++;
                continue;
            }

            if (cSlot.byDeckSlotType == bySpell) {
                cntSpellCard++;
            }
        }
        
        GameObject goList = cachingGO;
        // Example: a deck with 6 unit slots and a maximum of 4 gives 4 unit cards, and a deck with
        // 2 spell slots and a maximum of 4 gives 2 spell cards.
        cntUnitCardMax = Mathf.Min(cntUnitCard, cntUnitCardMax);    cntSpellCardMax = Mathf.Min(cntSpellCard, cntSpellCardMax);

        createAddCardObj(prefabUnitCard, bEnableClick, goList, cntUnitCardMax, ref _lstUnitCard);        
        createAddCardObj(prefabSpellCard, bEnableClick, goList, cntSpellCardMax, ref _lstSpellCard);
    }

    /// <summary>
    /// The referenced prefab object itself becomes card 0 and only the rest are cloned under
    /// goList, so a count of 3 gives the prefab plus 2 clones. With a count of zero or less, the
    /// prefab object is hidden and nothing is added.
    /// </summary>
    private void createAddCardObj(GameObject prefab, bool bEnableClick, GameObject goList, int cntCreate, ref List<GameObject> lstCard)
    {
        if (cntCreate > 0)
        {
            // The collider is set before cloning so every clone copies the same enabled state.
            Collider cCollider = prefab.GetComponent<Collider>();
            if (null != cCollider) {
                cCollider.enabled = bEnableClick;
            }

            lstCard.Add(prefab);
            cntCreate--;

            for (int i = 0; i < cntCreate; ++i)
            {
                GameObject goClone = NGUITools.AddChild(goList, prefab);
                lstCard.Add(goClone);
            }
        }
        else {
            prefab.SetActive(false);
        }
    }

    //----------------------------
    private GameObject getCard(List<GameObject> lstCard, int index)
    {
        return (index < lstCard.Count) ? lstCard[index] : null;
    }

    public GameObject GetUnitCard(int index)
    {
        return getCard(_lstUnitCard, index);
    }

    public GameObject GetSpellCard(int index)
    {
        return getCard(_lstSpellCard, index);
    }
}
