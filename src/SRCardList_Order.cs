/*
 * Keeps the filter and sort choice for a shared card list: a target type, an attribute and a sort
 * key, each paired with a saved previous value. Setters change the current value and save the old
 * one. OnOrder filters a source list of deck cards into a new destination list, sorts it by the
 * current key with SortCardList, and commits the values so CancelOrder can later roll back to
 * them. Static comparisons give fixed orderings for owned cards and character PIDs, reading player
 * and master data through Info_Manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


//카드 리스트를 공통으로 사용하고 있기 때문에 이 부분을 분리.
public class SRCardList_Order
{
  public enum EORDER_SORT : byte
  {
    LEVEL,
    ENHANCE,
    EVOLUTION,
    COST,
    BATTLEVALUE,
  }

  public enum EORDER_TARGET : byte
  {
    CHAR,
    SPELL,
    ALL,
  }

  //--------------------------
  //member variable
  //--------------------------
  public EORDER_TARGET _target { get; private set; }
  /// <summary>
  /// Each _prev field holds the value its setting had before the latest setter call, or at the last
  /// completed OnOrder, and is what CancelOrder restores.
  /// </summary>
  private EORDER_TARGET _prevTarget;
  public EORDER_SORT _sort { get; private set; }
  private EORDER_SORT _prevSort;
  public Def.E_ATTRIBUTE _attr { get; private set; }
  private Def.E_ATTRIBUTE _prevAttr;

  public SRCardList_Order()
  {
    _target = EORDER_TARGET.ALL;
    _attr = Def.E_ATTRIBUTE.NONE;
    _sort = EORDER_SORT.LEVEL;
  }

  #region PUBLIC_METHOD
  /// <summary>
  /// Fills dest with the source entries that pass both the target and the attribute filter, then
  /// sorts the result by the current sort key.
  /// </summary>
  public void OnOrder(
    ref List<Info_Deck.CDeckCard> source,
    ref List<Info_Deck.CDeckCard> dest,
    int iSummonerPID
  )
  {
    // Because dest is passed by ref, the caller's variable ends up holding the new list built
    // here. The list it held before is cleared first and left empty.
    dest.Clear();
    dest = new List<Info_Deck.CDeckCard>();

    bool IsTargetCondition = false;

    bool bAllTarget = (_target == EORDER_TARGET.ALL);
    bool bAllAttr = (_attr == Def.E_ATTRIBUTE.NONE);

    var iter = source.GetEnumerator();
    {
      while(iter.MoveNext())
      {
        // _target is cast to Def.EDECKSLOT_TYPE by underlying value, so CHAR (0) and SPELL (1)
        // match the slot types with those same values. ALL skips the check.
        IsTargetCondition = bAllTarget ? true : (iter.Current._type == (Def.EDECKSLOT_TYPE)_target);

        // A spell that passes the type check is kept only if Info_Manager reports it on the given
        // summoner. Spells are therefore filtered this way even when the target is ALL.
        if (iter.Current._type == Def.EDECKSLOT_TYPE.SPELL && IsTargetCondition)
          IsTargetCondition = MonoSingleton<Info_Manager>.instance.Spell.IsSpellOnSummoner(iSummonerPID, iter.Current._iPID);

        if (IsTargetCondition)
        {
          // An attribute of NONE means no attribute filtering.
          if (bAllAttr) // EATTR.ALL
          {
            dest.Add(iter.Current);
          }
          else
          {
            Def.E_ATTRIBUTE attr = Def.E_ATTRIBUTE.NONE;

            // Character slots take the attribute of their character data and other slots take the
            // spell attribute. An entry is kept only if that attribute equals _attr exactly.
            if (iter.Current._type == Def.EDECKSLOT_TYPE.CARD)
              attr = MonoSingleton<Info_Manager>.instance.Char.GetCharData(iter.Current._iPID).CardType.AttrType;
            else
              attr = MonoSingleton<Info_Manager>.instance.Spell.GetSpellAttribute(iter.Current._iPID);

            if (attr == _attr)
              dest.Add(iter.Current);
          }
        }
      }
    }
    // Sorting uses the current _sort through SortCardList. Only after sorting does SetOrderOK
    // record the current filters as the values CancelOrder returns to.
    dest.Sort(SortCardList);
    SetOrderOK();
  }

  /// <summary>
  /// Each setter saves the current value before replacing it. Two calls in a row without OnOrder
  /// therefore leave the first new value saved: LEVEL, then COST, then ENHANCE leaves COST as the
  /// value to restore.
  /// </summary>
  public void SetTargetFilter(EORDER_TARGET target) { _prevTarget = _target; _target = target; }
  public void SetColorFilter(Def.E_ATTRIBUTE target) { _prevAttr = _attr; _attr = target; }
  public void SetSortFilter(EORDER_SORT target) { _prevSort = _sort; _sort = target; }

  public void CancelOrder()
  {
    _target = _prevTarget;
    _attr = _prevAttr;
    _sort = _prevSort;
  }
	private void SetOrderOK()
	{
		_prevTarget = _target;
		_prevAttr = _attr;
		_prevSort = _sort;
	}

  /// <summary>
  /// Resets the three filters to the constructor defaults without touching the saved values, so a
  /// later CancelOrder can still restore what was set before.
  /// </summary>
  public void SetDefaultState()
  {
    _target = EORDER_TARGET.ALL;
    _attr = Def.E_ATTRIBUTE.NONE;
    _sort = EORDER_SORT.LEVEL;
  }

  /// <summary>
  /// Returns true only when all three settings match the values that the constructor and
  /// SetDefaultState assign.
  /// </summary>
  public bool IsDefault()
  {
    bool bDef = (
      _target == EORDER_TARGET.ALL &&
      _attr == Def.E_ATTRIBUTE.NONE &&
      _sort == EORDER_SORT.LEVEL
    );

    return bDef;
  }


  /// <summary>
  /// Orders a deck in place. Every character comes before every spell, and spells compare equal
  /// among themselves. Characters are compared by SortMethod_Default without summoner priority,
  /// using the player's owned card data looked up by PID.
  /// </summary>
  public static void Deck_DefaultSort(ref List<Info_Deck.CDeckCard> source)
  {
    source.Sort
    (
      (Info_Deck.CDeckCard front, Info_Deck.CDeckCard back) =>
      {
        if (Def.EDECKSLOT_TYPE.SPELL == front._type)
          return (Def.EDECKSLOT_TYPE.SPELL == back._type) ? 0 : 1;
        else if (Def.EDECKSLOT_TYPE.SPELL == back._type)
          return -1;

        PlayerMyCharInfo frontCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(front._iPID);
        PlayerMyCharInfo backCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(back._iPID);

        return SortMethod_Default(frontCard, backCard, false);
      }
    );
  }

  /// <summary>
  /// Ranks the larger value first at each step: level, enhance, evolution, battle power, then card
  /// PID. For example, levels 10 and 8 return -1, so the level 10 card comes first; equal levels
  /// move on to enhance.
  /// </summary>
  public static int SortMethod_Default(PlayerMyCharInfo frontCard, PlayerMyCharInfo backCard, bool bImplySummonerCheck)
  {
    // When requested, summoner cards come before non-summoners ahead of every other key. Two
    // summoners, or two non-summoners, fall through to the level check.
    if (bImplySummonerCheck)
    {
      if (frontCard.isSummoner == true && backCard.isSummoner == false)
        return -1;
      else if (backCard.isSummoner == true && frontCard.isSummoner == false)
        return 1;
    }

    int front_Lv = frontCard.GetLevel();
    int back_Lv = backCard.GetLevel();

    if (front_Lv > back_Lv)
      return -1;
    else if (front_Lv < back_Lv)
      return 1;

    if (frontCard.byEnhance > backCard.byEnhance)
      return -1;
    else if (frontCard.byEnhance < backCard.byEnhance)
      return 1;

    if (frontCard.byEvolution > backCard.byEvolution)
      return -1;
    else if (frontCard.byEvolution < backCard.byEvolution)
      return 1;

    int front_battleValue = frontCard.Calc_BattlePower_Card();
    int back_battleValue = backCard.Calc_BattlePower_Card();

    if (front_battleValue > back_battleValue)
      return -1;
    else if (back_battleValue > front_battleValue)
      return 1;

    // As the last tie-break, the higher card PID comes first.
    if (frontCard.iCard_PID > backCard.iCard_PID)
      return -1;
    return 1;
  }

  /// <summary>
  /// Two-argument form for lists where summoner cards should lead; it always passes true for the
  /// summoner check.
  /// </summary>
  public static int SortMethod_Default(PlayerMyCharInfo frontCard, PlayerMyCharInfo backCard)
  {
    return SortMethod_Default(frontCard, backCard, true);
  }


  /// <summary>
  /// Compares two character PIDs by master character data. It sorts by ascending attribute byte
  /// when isCheckAtt is set, then by ascending cost when isCheckCost is set, then puts the higher
  /// PID first. With both flags off, only the PID decides.
  /// </summary>
  public static int SortMethod_UnitPanel(
      int front_pid,
      int back_pid,
      bool isCheckAtt,
      bool isCheckCost
  )
  {
    Info_Char.Master_Char CharInfo_Front_Char = null;
    Info_Char.Master_Char CharInfo_Back_Char = null;

    // If either PID has no character data, the pair compares as 0 (equal) and no further keys are
    // checked.
    if (!MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(front_pid, out CharInfo_Front_Char))
    {
      return 0;
    }

    if (!MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(back_pid, out CharInfo_Back_Char))
    {
      return 0;
    }

    if (isCheckAtt)
    {
      if ((byte)CharInfo_Front_Char.CardType.AttrType < (byte)CharInfo_Back_Char.CardType.AttrType)
        return -1;
      else if ((byte)CharInfo_Front_Char.CardType.AttrType > (byte)CharInfo_Back_Char.CardType.AttrType)
        return 1;
    }
    if (isCheckCost)
    {
      if (CharInfo_Front_Char.Cost < CharInfo_Back_Char.Cost)
        return -1;
      else if (CharInfo_Front_Char.Cost > CharInfo_Back_Char.Cost)
        return 1;
    }

    if (front_pid > back_pid)
      return -1;
    return 1;

  }


  /// <summary>
  /// Comparison behind OnOrder: ret (-1) puts front first and change (1) puts back first, so every
  /// key ranks larger values first. The branch follows _sort. Each branch falls back to summon
  /// stone progress when both entries are characters, and then to the higher PID.
  /// </summary>
  private int SortCardList(Info_Deck.CDeckCard front, Info_Deck.CDeckCard back)
  {
    int ret = -1;
    int change = 1;

    // Identical entries compare equal. The LEVEL, COST, ENHANCE and EVOLUTION branches never
    // return 0 for any other pair, because each one ends on a PID comparison.
    if (front._iPID == back._iPID && front._type == back._type)
      return 0;

    switch (_sort)
    {
      case EORDER_SORT.BATTLEVALUE:
        {
          // Two spells are treated as equal under battle value and skip the card lookups.
          if (front._type == Def.EDECKSLOT_TYPE.SPELL && back._type == Def.EDECKSLOT_TYPE.SPELL)
            return 0;

          PlayerMyCharInfo frontCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(front._iPID);
          PlayerMyCharInfo backCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(back._iPID);

          float front_BattleValue = frontCard.Calc_BattlePower_Card();
          float back_BattleValue = backCard.Calc_BattlePower_Card();

          if (front_BattleValue > back_BattleValue)
            return ret;
          else if (front_BattleValue < back_BattleValue)
            return change;

          // Ties between two characters fall to summon stone progress, computed as owned over
          // needed. For example, owning 30 of 50 (0.6) ranks before 20 of 40 (0.5). Any pair that
          // involves a spell skips this and goes straight to the PID, higher first.
          if (front._type == Def.EDECKSLOT_TYPE.CARD && back._type == Def.EDECKSLOT_TYPE.CARD)
          {
            int front_ItemHas = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(frontCard.iSummonStonePID);
            int front_TotalQ = frontCard.iNeedSummonStoneQty;
            float front_Percent = (float)front_ItemHas / (float)front_TotalQ;

            int back_ItemHas = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(backCard.iSummonStonePID);
            int back_TotalQ = backCard.iNeedSummonStoneQty;
            float back_Percent = (float)back_ItemHas / (float)back_TotalQ;

            if (front_Percent > back_Percent)
              return ret;
            else if (front_Percent < back_Percent)
              return change;

            else
            {
              if (front._iPID > back._iPID)
                return ret;
              else
                return change;
            }

          }
          else
          {
            if (front._iPID > back._iPID)
              return ret;
            else
              return change;
          }
        }
      case EORDER_SORT.COST:
        {
          int front_cost = 0;
          int back_cost = 0;

          // Cost comes from character data or spell data depending on slot type, so characters and
          // spells share one highest-first cost order.
          if (front._type == Def.EDECKSLOT_TYPE.CARD)
            front_cost = MonoSingleton<Info_Manager>.instance.Char.GetCharCost(front._iPID);
          else
            front_cost = MonoSingleton<Info_Manager>.instance.Spell.GetSpellCost(front._iPID);

          if (back._type == Def.EDECKSLOT_TYPE.CARD)
            back_cost = MonoSingleton<Info_Manager>.instance.Char.GetCharCost(back._iPID);
          else
            back_cost = MonoSingleton<Info_Manager>.instance.Spell.GetSpellCost(back._iPID);

          if (front_cost > back_cost)
            return ret;
          else if (front_cost < back_cost)
            return change;

          if (front._type == Def.EDECKSLOT_TYPE.CARD && back._type == Def.EDECKSLOT_TYPE.CARD)
          {
            PlayerMyCharInfo frontCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(front._iPID);
            PlayerMyCharInfo backCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(back._iPID);

            int front_ItemHas = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(frontCard.iSummonStonePID);
            int front_TotalQ = frontCard.iNeedSummonStoneQty;
            float front_Percent = (float)front_ItemHas / (float)front_TotalQ;

            int back_ItemHas = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(backCard.iSummonStonePID);
            int back_TotalQ = backCard.iNeedSummonStoneQty;
            float back_Percent = (float)back_ItemHas / (float)back_TotalQ;

            if (front_Percent > back_Percent)
              return ret;
            else if (front_Percent < back_Percent)
              return change;

            else
            {
              if (front._iPID > back._iPID)
                return ret;
              else
                return change;
            }

          }
          else
          {
            if (front._iPID > back._iPID)
              return ret;
            else
              return change;
          }
        }
      case EORDER_SORT.ENHANCE:
        {
          int front_num = 0;
          int back_num = 0;

          // Characters use the enhance byte from FindCard_PID and spells use their enhance step,
          // so both kinds compete on one descending scale.
          if (front._type == Def.EDECKSLOT_TYPE.CARD)
            front_num = MonoSingleton<Info_Manager>.instance.Card.FindCard_PID(front._iPID).byEnhance;
          else
            front_num = MonoSingleton<Info_Manager>.instance.Spell.GetMySpellEnhanceStep(front._iPID);

          if (back._type == Def.EDECKSLOT_TYPE.CARD)
            back_num = MonoSingleton<Info_Manager>.instance.Card.FindCard_PID(back._iPID).byEnhance;
          else
            back_num = MonoSingleton<Info_Manager>.instance.Spell.GetMySpellEnhanceStep(back._iPID);

          if (front_num > back_num)
            return ret;
          else if (front_num < back_num)
            return change;

          if (front._type == Def.EDECKSLOT_TYPE.CARD && back._type == Def.EDECKSLOT_TYPE.CARD)
          {
            PlayerMyCharInfo frontCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(front._iPID);
            PlayerMyCharInfo backCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(back._iPID);

            int front_ItemHas = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(frontCard.iSummonStonePID);
            int front_TotalQ = frontCard.iNeedSummonStoneQty;
            float front_Percent = (float)front_ItemHas / (float)front_TotalQ;

            int back_ItemHas = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(backCard.iSummonStonePID);
            int back_TotalQ = backCard.iNeedSummonStoneQty;
            float back_Percent = (float)back_ItemHas / (float)back_TotalQ;

            if (front_Percent > back_Percent)
              return ret;
            else if (front_Percent < back_Percent)
              return change;

            else
            {
              if (front._iPID > back._iPID)
                return ret;
              else
                return change;
            }

          }
          else
          {
            if (front._iPID > back._iPID)
              return ret;
            else
              return change;
          }
        }
      case EORDER_SORT.EVOLUTION:
        {
          int front_num = 0;
          int back_num = 0;
          // Same pattern as the enhance branch, using the evolution byte for characters and the
          // spell evolution step for spells.
          if (front._type == Def.EDECKSLOT_TYPE.CARD)
            front_num = MonoSingleton<Info_Manager>.instance.Card.FindCard_PID(front._iPID).byEvolution;
          else
            front_num = MonoSingleton<Info_Manager>.instance.Spell.GetMySpellEvolutionStep(front._iPID);

          if (back._type == Def.EDECKSLOT_TYPE.CARD)
            back_num = MonoSingleton<Info_Manager>.instance.Card.FindCard_PID(back._iPID).byEvolution;
          else
            back_num = MonoSingleton<Info_Manager>.instance.Spell.GetMySpellEvolutionStep(back._iPID);

          if (front_num > back_num)
            return ret;
          else if (front_num < back_num)
            return change;

          // ==========================
          if (front._type == Def.EDECKSLOT_TYPE.CARD && back._type == Def.EDECKSLOT_TYPE.CARD)
          {
            PlayerMyCharInfo frontCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(front._iPID);
            PlayerMyCharInfo backCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(back._iPID);

            int front_ItemHas = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(frontCard.iSummonStonePID);
            int front_TotalQ = frontCard.iNeedSummonStoneQty;
            float front_Percent = (float)front_ItemHas / (float)front_TotalQ;

            int back_ItemHas = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(backCard.iSummonStonePID);
            int back_TotalQ = backCard.iNeedSummonStoneQty;
            float back_Percent = (float)back_ItemHas / (float)back_TotalQ;

            if (front_Percent > back_Percent)
              return ret;
            else if (front_Percent < back_Percent)
              return change;

            else
            {
              if (front._iPID > back._iPID)
                return ret;
              else
                return change;
            }

          }
          else
          {
            if (front._iPID > back._iPID)
              return ret;
            else
              return change;
          }
        }
      case EORDER_SORT.LEVEL:
        {
          int front_num = 0;
          int back_num = 0;

          PlayerMyCharInfo frontCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(front._iPID);
          PlayerMyCharInfo backCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(back._iPID);

          // Only character slots take a level; spells stay at 0. Any character with a positive
          // level therefore sorts before every spell.
          if (front._type == Def.EDECKSLOT_TYPE.CARD)
            front_num = frontCard.iLevel;
          if (back._type == Def.EDECKSLOT_TYPE.CARD)
            back_num = backCard.iLevel;

          if (front_num > back_num)
            return ret;
          else if (front_num < back_num)
            return change;

          // ==========================
          if (front._type == Def.EDECKSLOT_TYPE.CARD && back._type == Def.EDECKSLOT_TYPE.CARD)
          {

            int front_ItemHas = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(frontCard.iSummonStonePID);
            int front_TotalQ = frontCard.iNeedSummonStoneQty;
            float front_Percent = (float)front_ItemHas / (float)front_TotalQ;

            int back_ItemHas = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(backCard.iSummonStonePID);
            int back_TotalQ = backCard.iNeedSummonStoneQty;
            float back_Percent = (float)back_ItemHas / (float)back_TotalQ;

            if (front_Percent > back_Percent)
              return ret;
            else if (front_Percent < back_Percent)
              return change;

            else
            {
              if (front._iPID > back._iPID)
                return ret;
              else
                return change;
            }

          }
          else
          {
            if (front._iPID > back._iPID)
              return ret;
            else
              return change;
          }
        }
    }

    // Reached only when _sort holds a value outside the five named keys.
    return 0;
  }

  #endregion PUBLIC_METHOD
}
