/*
 * Builds and shows the player's unit card list in a scroll panel. Cards are split into four source
 * lists: owned unit cards, other owned cards, summonable unowned cards and unsummonable unowned
 * cards. SetCardData sorts those lists, concatenates them for the current ownership filter and
 * then removes entries that fail the colour, attack-type or tribe filters. Filter state lives in
 * the eNow* fields, which OpenCardList resets and OnClickFilter changes, and every rebuild reads
 * it. The scroll panel pulls each visible row through SetCellData, by index into lstShowCard.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// Registers itself with the scroll panel as the data linker, so row indices passed back to
/// SetCellData always index lstShowCard.
/// </summary>
public class UI_Unit_CardList : CachingMonoBehaviour, IScrollCellDataLinker
{
	/// <summary>
	/// One list row, keyed by card PID; bHave separates owned cards from unowned ones that are only
	/// listed.
	/// </summary>
	public struct SCard_Info
	{
		public int iPID;
		public bool bHave;

		/// <summary>
		/// Looks up the owned card's UID through the card manager; an unowned entry returns 0
		/// without any lookup.
		/// </summary>
		public long GetUID()
		{
			if (bHave)
			{
				return MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(iPID, false).nCard_UID;
			}

			return 0;
		}
	}

	/// <summary>
	/// Values are cast directly from UIFilter.iLastSelectKey in OnClickFilter, so each numeric
	/// value must match the key of the matching filter option.
	/// </summary>
	public enum ECARD_FILTER : byte
	{
		ALL = 0,
		HAVE = 1,
		NOTHAVE = 2,
		END = 3
	}

	public enum EORDER_FILTER : byte
	{
		ASCENDING = 0,
		DESCENDIGN = 1,
		END = 2
	}

	public enum ESORT_FILTER : byte
	{
		LEVEL = 0,
		GRADE = 1,
		EVOLUTION = 2,
		COST = 3,
		BATTLEVALUE = 4,
		ATK = 5,
		MAGATK = 6,
		DEF = 7,
		MAGDEF = 8,
	}

	[SerializeField]
	private List<UIFilter> lstFilter = new List<UIFilter>();

	/// <summary>
	/// Static handle to the most recently awakened instance, returned by GetScript and cleared in
	/// OnDestroy.
	/// </summary>
	static UI_Unit_CardList script_CardList;
	/// <summary>
	/// Current filter state; the defaults here match what OpenCardList restores, and every rebuild
	/// through SetCardData reads these fields.
	/// </summary>
	ECARD_FILTER eNowCard_Filter = ECARD_FILTER.ALL;
	Def.E_ATTRIBUTE eNowColor_Filter = Def.E_ATTRIBUTE.NONE;
	Info_Char.E_ATTACK_TYPE eNowPosition_Filter = Info_Char.E_ATTACK_TYPE.NONE;
	Info_Char.E_TRIBE eNowRace_Filter = Info_Char.E_TRIBE.NONE;
	EORDER_FILTER eNowOrder_Filter = EORDER_FILTER.DESCENDIGN;
	ESORT_FILTER eNowSort_Filter = ESORT_FILTER.LEVEL;

	[SerializeField] GameObject Position_Filter;
	[SerializeField] GameObject Race_Filter;
	[SerializeField] UILabel _uiLabelOwnCardCount;
	[SerializeField] UILabel _uiLabelTotalCardCount;
	[SerializeField] UIScrollPanel _unitScrollPanel;

	/// <summary>
	/// lstShowCard is the filtered, ordered list the scroll panel displays; the other four are
	/// source lists filled by InitCardTypeList and sorted in place.
	/// </summary>
	private List<SCard_Info> lstShowCard = new List<SCard_Info>();
	private List<SCard_Info> lstHaveCard = new List<SCard_Info>();
	private List<SCard_Info> lstSummoner = new List<SCard_Info>();
	private List<SCard_Info> lstNotHaveCard = new List<SCard_Info>();
	private List<SCard_Info> lstSummonableCard = new List<SCard_Info>();

	public static UI_Unit_CardList GetScript()
	{
		return script_CardList;
	}

	void Awake()
	{
		script_CardList = this;

		// Hooks this object to the panel as its cell data source so the panel can request row data
		// later.
		_unitScrollPanel.InitScrollPanel(this);
	}

	/// <summary>
	/// Clears the static handle and the serialized references, and empties the lists through
	/// Util.ListDeleteAll before the base cleanup runs.
	/// </summary>
	protected override void OnDestroy()
	{
		script_CardList = null;
		Position_Filter = null;
		Race_Filter = null;
		_uiLabelOwnCardCount = null;
		_uiLabelTotalCardCount = null;
		_unitScrollPanel = null;

		Util.ListDeleteAll(lstHaveCard);
		Util.ListDeleteAll(lstSummoner);
		Util.ListDeleteAll(lstNotHaveCard);
		Util.ListDeleteAll(lstSummonableCard);
		Util.ListDeleteAll(lstFilter);
		Util.ListDeleteAll(lstShowCard);

        base.OnDestroy();
	}

	/// <summary>
	/// Entry point for showing the list. It rebuilds the source lists from current player data,
	/// resets every filter to its default and then runs the full sort, filter and display pass.
	/// </summary>
	public void OpenCardList(bool bNeedToRestoreUI)
	{
		SetActive(true);

		InitCardTypeList();

		eNowCard_Filter = ECARD_FILTER.ALL;
		eNowColor_Filter = Def.E_ATTRIBUTE.NONE;
		eNowPosition_Filter = Info_Char.E_ATTACK_TYPE.NONE;
		eNowRace_Filter = Info_Char.E_TRIBE.NONE;
		eNowOrder_Filter = EORDER_FILTER.DESCENDIGN;
		eNowSort_Filter = ESORT_FILTER.LEVEL;
		// Resets each filter widget's selection to key 0 so the UI matches the reset fields above.
		for (int i = 0; i < lstFilter.Count; i++)
		{   //필터들을 리셋
			lstFilter[i].InitFilter(0);
		}
		// With bNeedToRestoreUI true, SetCardData passes -1 as the focus index instead of a
		// navigation target.
		SetCardData(bNeedToRestoreUI);
	}

	/// <summary>
	/// 외부에서 소환하기/체인지/승급/각성 팝업 닫기를 호출 시, 스크롤 리스트 내의 팝업들도 열려 있을 수 있어서 닫기 처리 추가.
	/// </summary>
	public void ClosePopups()
	{
		if (_unitScrollPanel != null)
		{
			_unitScrollPanel.OnClosePanel();
		}
	}


	/// <summary>
	/// Rebuilds the four source lists from the card manager and character data; callers must run a
	/// sort afterwards, because entries are added in enumeration order.
	/// </summary>
	public void InitCardTypeList()
	{
		//유저 카드리스트 정보
		lstHaveCard.Clear();
		lstSummoner.Clear();
		lstNotHaveCard.Clear();
		lstSummonableCard.Clear();

		var iter = MonoSingleton<Info_Manager>.instance.Card.CardList.GetEnumerator();
		while (iter.MoveNext())
		{
			SCard_Info cardInfo = new SCard_Info();
			int tempPID = iter.Current.iCard_PID;

			// Cards for which IsUnitPID is true go to lstHaveCard, and every other owned card goes
			// to lstSummoner, both marked as owned.
			if (Info_Char.IsUnitPID(tempPID) == true)
			{
				cardInfo.iPID = tempPID;
				cardInfo.bHave = true;

				lstHaveCard.Add(cardInfo);
			}
			else
			{
				cardInfo.iPID = tempPID;
				cardInfo.bHave = true;

				lstSummoner.Add(cardInfo);
			}
		}

		//소환 가능한 카드리스트 (보유 X)
		List<int> lstNeedSummonCard = MonoSingleton<Info_Manager>.instance.Char.GetNotHaveCardPIDs();
		// Each unowned PID goes to lstSummonableCard when CheckSummonable returns true, otherwise
		// to lstNotHaveCard; both are marked bHave = false.
		for (int i = 0; i < lstNeedSummonCard.Count; i++)
		{
			int iCardPID = lstNeedSummonCard[i];
			SCard_Info cardInfo = new SCard_Info();
			cardInfo.iPID = lstNeedSummonCard[i];
			cardInfo.bHave = false;

			if (MonoSingleton<Info_Manager>.instance.Char.CheckSummonable(iCardPID) == true)
			{
				lstSummonableCard.Add(cardInfo);
			}
			else
			{
				lstNotHaveCard.Add(cardInfo);
			}
		}
	}

	/// <summary>
	/// Concatenates the already sorted source lists into lstShowCard in a fixed block order:
	/// summonable first, then lstSummoner, owned units and unsummonable. Sorting only happens
	/// within each block, never across blocks.
	/// </summary>
	public void SetCardList()
	{
		lstShowCard.Clear();
		lstShowCard = new List<SCard_Info>();

		// HAVE drops the unsummonable block and NOTHAVE keeps only the two unowned blocks.
		// Summonable cards stay first under every filter, and all three cases hide the position
		// and race filter objects.
		switch (eNowCard_Filter)
		{
			case ECARD_FILTER.ALL:
				lstShowCard.AddRange(lstSummonableCard);
				lstShowCard.AddRange(lstSummoner);
				lstShowCard.AddRange(lstHaveCard);
				lstShowCard.AddRange(lstNotHaveCard);

				Position_Filter.SetActive(false);
				Race_Filter.SetActive(false);
				break;
			case ECARD_FILTER.HAVE:
				lstShowCard.AddRange(lstSummonableCard);
				lstShowCard.AddRange(lstSummoner);
				lstShowCard.AddRange(lstHaveCard);
	
				Position_Filter.SetActive(false);
				Race_Filter.SetActive(false);
				break;
			case ECARD_FILTER.NOTHAVE:
				lstShowCard.AddRange(lstSummonableCard);
				lstShowCard.AddRange(lstNotHaveCard);

				Position_Filter.SetActive(false);
				Race_Filter.SetActive(false);
				break;
		}
	}
	
	/// <summary>
	/// Narrows lstShowCard in place, so it must run after SetCardList. A filter still set to NONE
	/// skips its pass, and active filters combine as a logical AND.
	/// </summary>
	public void SetTypeFilter()
	{
		if (eNowColor_Filter != Def.E_ATTRIBUTE.NONE)
		{
			lstShowCard.RemoveAll(item => MonoSingleton<Info_Manager>.instance.Char.CheckColor(item.iPID, eNowColor_Filter) == false);
		}

		if (eNowPosition_Filter != Info_Char.E_ATTACK_TYPE.NONE)
		{
			lstShowCard.RemoveAll(item => MonoSingleton<Info_Manager>.instance.Char.CheckAtkType(item.iPID, eNowPosition_Filter) == false);
		}

		if (eNowRace_Filter != Info_Char.E_TRIBE.NONE)
		{
			lstShowCard.RemoveAll(item => MonoSingleton<Info_Manager>.instance.Char.CheckMainType(item.iPID, eNowRace_Filter) == false);
		}
	}

	/// <summary>
	/// Sorts each source list separately with SortCardList; SetCardList runs afterwards so the
	/// concatenation keeps each block's order.
	/// </summary>
	public void SetSortFilter()
	{
		lstHaveCard.Sort(SortCardList);
		lstSummoner.Sort(SortCardList);
		lstNotHaveCard.Sort(SortCardList);
		lstSummonableCard.Sort(SortCardList);
	}

	/// <summary>
	/// Comparison for List.Sort that orders by the selected key, with ties broken by summon
	/// progress and then SRCardList_Order.SortMethod_UnitPanel. A negative result puts _front
	/// first.
	/// </summary>
	int SortCardList(SCard_Info _front, SCard_Info _back)
	{
		// In descending order (the default), a larger key value returns -1 and sorts first;
		// ASCENDING negates both values. Example: exp 500 vs 300 returns -1 descending and +1
		// ascending.
		int iReverseBase1 = -1;
		int iReverseBase99 = 1;

		if (eNowOrder_Filter == EORDER_FILTER.ASCENDING)
		{
			iReverseBase1 *= -1;
			iReverseBase99 *= -1;
		}

		// The same PID always compares equal, which List.Sort relies on when an element is
		// compared with itself.
		if (_front.iPID == _back.iPID) return 0;

		switch (eNowSort_Filter)
		{
			//전투력
			case ESORT_FILTER.BATTLEVALUE:
				{
					// Two unowned cards count as equal, so they keep no defined relative order for
					// this key.
					if (!_front.bHave && !_back.bHave) return 0;

					//전투력
					PlayerMyCharInfo frontPlayerMyCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(_front.iPID, false);
					PlayerMyCharInfo backPlayerMyCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(_back.iPID, false);

					float frontCharBPValue = frontPlayerMyCard.Calc_BattlePower_Card();
					float backCharBPValue = backPlayerMyCard.Calc_BattlePower_Card();
					if (frontCharBPValue > backCharBPValue)
					{
						return iReverseBase1;
					}
					else if (frontCharBPValue < backCharBPValue)
					{
						return iReverseBase99;
					}
					else
					{
						//소환가능성
						int iFrontCharNeedSummonStonePID = MonoSingleton<Info_Manager>.instance.Char.GetCharSummonStonePID(_front.iPID);
						int iFrontCharNeedSummonStone = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(iFrontCharNeedSummonStonePID);
						int iFrontCharTotalNeedSummonStoneCount = MonoSingleton<Info_Manager>.instance.Char.GetNeedSummonItemQty(_front.iPID);
						// Summon progress is held summon stones divided by the quantity needed.
						// Example: 30 of 60 gives 0.5 and beats 20 of 80 (0.25), so the front card
						// returns iReverseBase1.
						float fFrontCharSummonProgressRate = (float)iFrontCharNeedSummonStone / (float)iFrontCharTotalNeedSummonStoneCount;

						int iBackCharNeedSummonStonePID = MonoSingleton<Info_Manager>.instance.Char.GetCharSummonStonePID(_back.iPID);
						int iBackCharNeedSummonStone = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(iBackCharNeedSummonStonePID);
						int iBackCharTotalNeedSummonStoneCount = MonoSingleton<Info_Manager>.instance.Char.GetNeedSummonItemQty(_back.iPID);
						float fBackCharSummonProgressRate = (float)iBackCharNeedSummonStone / (float)iBackCharTotalNeedSummonStoneCount;

						if (fFrontCharSummonProgressRate > fBackCharSummonProgressRate)
						{
							return iReverseBase1;
						}
						else if (fFrontCharSummonProgressRate < fBackCharSummonProgressRate)
						{
							return iReverseBase99;
						}
						else
						{
							// Final tiebreak by PID. Every case passes true, true, except COST,
							// which passes false as the last argument.
							return SRCardList_Order.SortMethod_UnitPanel(_front.iPID, _back.iPID, true, true);
						}
					}
				}
			//소환 비용
			case ESORT_FILTER.COST:
				{						
					// Compares the character cost returned by GetCharCost and uses the same
					// summon-progress tiebreak as the other keys.
					int iFrontCost = 0;
					int iBackCost = 0;

					iFrontCost = MonoSingleton<Info_Manager>.instance.Char.GetCharCost(_front.iPID);
					iBackCost = MonoSingleton<Info_Manager>.instance.Char.GetCharCost(_back.iPID);

					if (iFrontCost > iBackCost)
					{
						return iReverseBase1;
					}
					else if (iFrontCost < iBackCost)
					{
						return iReverseBase99;
					}
					else
					{
						//소환 가능성.
						int iFrontCharNeedSummonStonePID = MonoSingleton<Info_Manager>.instance.Char.GetCharSummonStonePID(_front.iPID);
						int iFrontCharNeedSummonStone = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(iFrontCharNeedSummonStonePID);
						int iFrontCharTotalNeedSummonStoneCount = MonoSingleton<Info_Manager>.instance.Char.GetNeedSummonItemQty(_front.iPID);
						float fFrontCharSummonProgressRate = (float)iFrontCharNeedSummonStone / (float)iFrontCharTotalNeedSummonStoneCount;

						int iBackCharNeedSummonStonePID = MonoSingleton<Info_Manager>.instance.Char.GetCharSummonStonePID(_back.iPID);
						int iBackCharNeedSummonStone = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(iBackCharNeedSummonStonePID);
						int iBackCharTotalNeedSummonStoneCount = MonoSingleton<Info_Manager>.instance.Char.GetNeedSummonItemQty(_back.iPID);
						float fBackCharSummonProgressRate = (float)iBackCharNeedSummonStone / (float)iBackCharTotalNeedSummonStoneCount;

						if (fFrontCharSummonProgressRate > fBackCharSummonProgressRate)
						{
							return iReverseBase1;
						}
						else if (fFrontCharSummonProgressRate < fBackCharSummonProgressRate)
						{
							return iReverseBase99;
						}
						else
						{
							// The only tiebreak call that passes false as the fourth argument.
							return SRCardList_Order.SortMethod_UnitPanel(_front.iPID, _back.iPID, true, false);
						}
					}
				}
			//승급
			case ESORT_FILTER.GRADE:
				{
					int iFrontCardGrade = 0;
					int iBackCardGrade = 0;

					iFrontCardGrade = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(_front.iPID, false).byEnhance;
					iBackCardGrade = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(_back.iPID, false).byEnhance;

					if (iFrontCardGrade > iBackCardGrade)
					{
						return iReverseBase1;
					}
					else if (iFrontCardGrade < iBackCardGrade)
					{
						return iReverseBase99;
					}
					else
					{
						//소환가능성
						int iFrontCharNeedSummonStonePID = MonoSingleton<Info_Manager>.instance.Char.GetCharSummonStonePID(_front.iPID);
						int iFrontCharNeedSummonStone = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(iFrontCharNeedSummonStonePID);
						int iFrontCharTotalNeedSummonStoneCount = MonoSingleton<Info_Manager>.instance.Char.GetNeedSummonItemQty(_front.iPID);
						float fFrontCharSummonProgressRate = (float)iFrontCharNeedSummonStone / (float)iFrontCharTotalNeedSummonStoneCount;

						int iBackCharNeedSummonStonePID = MonoSingleton<Info_Manager>.instance.Char.GetCharSummonStonePID(_back.iPID);
						int iBackCharNeedSummonStone = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(iBackCharNeedSummonStonePID);
						int iBackCharTotalNeedSummonStoneCount = MonoSingleton<Info_Manager>.instance.Char.GetNeedSummonItemQty(_back.iPID);
						float fBackCharSummonProgressRate = (float)iBackCharNeedSummonStone / (float)iBackCharTotalNeedSummonStoneCount;

						if (fFrontCharSummonProgressRate > fBackCharSummonProgressRate)
						{
							return iReverseBase1;
						}
						else if (fFrontCharSummonProgressRate < fBackCharSummonProgressRate)
						{
							return iReverseBase99;
						}
						else
						{
							return SRCardList_Order.SortMethod_UnitPanel(_front.iPID, _back.iPID, true, true);
						}
					}
				}
			//진화
			case ESORT_FILTER.EVOLUTION:
				{
					int iFrontCardEvoGrade = 0;
					int iBackCardEvoGrade = 0;

					iFrontCardEvoGrade = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(_front.iPID, false).byEvolution;
					iBackCardEvoGrade = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(_back.iPID, false).byEvolution;

					if (iFrontCardEvoGrade > iBackCardEvoGrade)
					{
						return iReverseBase1;
					}
					else if (iFrontCardEvoGrade < iBackCardEvoGrade)
					{
						return iReverseBase99;
					}
					else
					{
						//소환가능성
						int iFrontCharNeedSummonStonePID = MonoSingleton<Info_Manager>.instance.Char.GetCharSummonStonePID(_front.iPID);
						int iFrontCharNeedSummonStone = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(iFrontCharNeedSummonStonePID);
						int iFrontCharTotalNeedSummonStoneCount = MonoSingleton<Info_Manager>.instance.Char.GetNeedSummonItemQty(_front.iPID);
						float fFrontCharSummonProgressRate = (float)iFrontCharNeedSummonStone / (float)iFrontCharTotalNeedSummonStoneCount;

						int iBackCharNeedSummonStonePID = MonoSingleton<Info_Manager>.instance.Char.GetCharSummonStonePID(_back.iPID);
						int iBackCharNeedSummonStone = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(iBackCharNeedSummonStonePID);
						int iBackCharTotalNeedSummonStoneCount = MonoSingleton<Info_Manager>.instance.Char.GetNeedSummonItemQty(_back.iPID);
						float fBackCharSummonProgressRate = (float)iBackCharNeedSummonStone / (float)iBackCharTotalNeedSummonStoneCount;

						if (fFrontCharSummonProgressRate > fBackCharSummonProgressRate)
						{
							return iReverseBase1;
						}
						else if (fFrontCharSummonProgressRate < fBackCharSummonProgressRate)
						{
							return iReverseBase99;
						}
						else
						{
							return SRCardList_Order.SortMethod_UnitPanel(_front.iPID, _back.iPID, true, true);
						}
					}
				}				
			//레벨
			case ESORT_FILTER.LEVEL:
				{
					int iFrontCardLevel = 0;
					int iBackCardLevel = 0;

					// This key compares the owned card's iExp value, not a separate level field.
					iFrontCardLevel = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(_front.iPID, false).iExp;
					iBackCardLevel = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(_back.iPID, false).iExp;

					if (iFrontCardLevel > iBackCardLevel)
					{
						return iReverseBase1;
					}
					else if (iFrontCardLevel < iBackCardLevel)
					{
						return iReverseBase99;
					}
					else
					{
						//소환가능성
						int iFrontCharNeedSummonStonePID = MonoSingleton<Info_Manager>.instance.Char.GetCharSummonStonePID(_front.iPID);
						int iFrontCharNeedSummonStone = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(iFrontCharNeedSummonStonePID);
						int iFrontCharTotalNeedSummonStoneCount = MonoSingleton<Info_Manager>.instance.Char.GetNeedSummonItemQty(_front.iPID);
						float fFrontCharSummonProgressRate = (float)iFrontCharNeedSummonStone / (float)iFrontCharTotalNeedSummonStoneCount;

						int iBackCharNeedSummonStonePID = MonoSingleton<Info_Manager>.instance.Char.GetCharSummonStonePID(_back.iPID);
						int iBackCharNeedSummonStone = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(iBackCharNeedSummonStonePID);
						int iBackCharTotalNeedSummonStoneCount = MonoSingleton<Info_Manager>.instance.Char.GetNeedSummonItemQty(_back.iPID);
						float fBackCharSummonProgressRate = (float)iBackCharNeedSummonStone / (float)iBackCharTotalNeedSummonStoneCount;

						if (fFrontCharSummonProgressRate > fBackCharSummonProgressRate)
						{
							return iReverseBase1;
						}
						else if (fFrontCharSummonProgressRate < fBackCharSummonProgressRate)
						{
							return iReverseBase99;
						}
						else
						{
							return SRCardList_Order.SortMethod_UnitPanel(_front.iPID, _back.iPID, true, true);
						}
					}
				}
			//공격력
			//마법 공격력
			//방어력
			//마법 방어력
			case ESORT_FILTER.ATK:
			case ESORT_FILTER.MAGATK:
			case ESORT_FILTER.DEF:
			case ESORT_FILTER.MAGDEF:
				{
					// Both unowned cards compare equal here, as in the battle value case.
					if (!_front.bHave && !_back.bHave) return 0;

					// One branch serves four sort keys; the selected filter maps to the stat type
					// read through GetCharStat.
					Info_Stat.ECHAR_STAT_TYPE eStatType;
					if (eNowSort_Filter == ESORT_FILTER.ATK)
					{
						eStatType = Info_Stat.ECHAR_STAT_TYPE.ATK;
					}
					else if (eNowSort_Filter == ESORT_FILTER.MAGATK)
					{
						eStatType = Info_Stat.ECHAR_STAT_TYPE.MAGIC_ATK;
					}
					else if (eNowSort_Filter == ESORT_FILTER.DEF)
					{
						eStatType = Info_Stat.ECHAR_STAT_TYPE.DEF;
					}
					else
					{
						eStatType = Info_Stat.ECHAR_STAT_TYPE.MAGIC_DEF;
					}

					PlayerMyCharInfo frontPlayerMyCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(_front.iPID, false);
					PlayerMyCharInfo backPlayerMyCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(_back.iPID, false);

					float fFrontCharStat = frontPlayerMyCard.GetCharStat(eStatType);
					float fBackCharStat = backPlayerMyCard.GetCharStat(eStatType);

					if (fFrontCharStat > fBackCharStat)
					{
						return iReverseBase1;
					}
					else if (fFrontCharStat < fBackCharStat)
					{
						return iReverseBase99;
					}
					else
					{
						//소환가능성
						int iFrontCharNeedSummonStonePID = MonoSingleton<Info_Manager>.instance.Char.GetCharSummonStonePID(_front.iPID);
						int iFrontCharNeedSummonStone = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(iFrontCharNeedSummonStonePID);
						int iFrontCharTotalNeedSummonStoneCount = MonoSingleton<Info_Manager>.instance.Char.GetNeedSummonItemQty(_front.iPID);
						float fFrontCharSummonProgressRate = (float)iFrontCharNeedSummonStone / (float)iFrontCharTotalNeedSummonStoneCount;

						int iBackCharNeedSummonStonePID = MonoSingleton<Info_Manager>.instance.Char.GetCharSummonStonePID(_back.iPID);
						int iBackCharNeedSummonStone = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(iBackCharNeedSummonStonePID);
						int iBackCharTotalNeedSummonStoneCount = MonoSingleton<Info_Manager>.instance.Char.GetNeedSummonItemQty(_back.iPID);
						float fBackCharSummonProgressRate = (float)iBackCharNeedSummonStone / (float)iBackCharTotalNeedSummonStoneCount;

						if (fFrontCharSummonProgressRate > fBackCharSummonProgressRate)
						{
							return iReverseBase1;
						}
						else if (fFrontCharSummonProgressRate < fBackCharSummonProgressRate)
						{
							return iReverseBase99;
						}
						else
						{
							return SRCardList_Order.SortMethod_UnitPanel(_front.iPID, _back.iPID, true, true);
						}
					}
				}
		}

		return 0;
	}

	/// <summary>
	/// Handles a filter widget's selection. The widget's object name picks which state field
	/// changes, and its iLastSelectKey becomes the new enum value.
	/// </summary>
	public void OnClickFilter(UIFilter gFilterItem)
	{
		// Strips the "Filter_" prefix, so an object named "Filter_Sort" matches the "Sort" case.
		string strObjectName = gFilterItem.name.Replace("Filter_",string.Empty);

		switch (strObjectName)
		{
			case "Card" :
				// Reselecting the current value returns early and skips a full rebuild.
				if (eNowCard_Filter == (ECARD_FILTER)gFilterItem.iLastSelectKey) { return; }
				eNowCard_Filter = (ECARD_FILTER)gFilterItem.iLastSelectKey;
				break;
			case "Color":
				if (eNowColor_Filter == (Def.E_ATTRIBUTE)gFilterItem.iLastSelectKey) { return; }
				eNowColor_Filter = (Def.E_ATTRIBUTE)gFilterItem.iLastSelectKey;
				break;
			case "Position":
				if (eNowPosition_Filter == (Info_Char.E_ATTACK_TYPE)gFilterItem.iLastSelectKey) { return; }
				eNowPosition_Filter = (Info_Char.E_ATTACK_TYPE)gFilterItem.iLastSelectKey;

				break;
			case "Race" :
				if (eNowRace_Filter== (Info_Char.E_TRIBE)gFilterItem.iLastSelectKey) { return; }
				eNowRace_Filter = (Info_Char.E_TRIBE)gFilterItem.iLastSelectKey;
				break;
			case "Order":
				if (eNowOrder_Filter == (EORDER_FILTER)gFilterItem.iLastSelectKey) { return; }
				eNowOrder_Filter = (EORDER_FILTER)gFilterItem.iLastSelectKey;
				break;
			case "Sort" :
				if (eNowSort_Filter == (ESORT_FILTER)gFilterItem.iLastSelectKey) { return; }
				eNowSort_Filter = (ESORT_FILTER)gFilterItem.iLastSelectKey;
				break;
		}

		// Any name that matches no case still falls through to this rebuild with unchanged state.
		SetCardData();
	}

	/// <summary>
	/// Full display pass in a required order: sort the source lists, concatenate them, apply type
	/// filters, update the count labels, preload textures and hand the row count to the panel.
	/// </summary>
	void SetCardData(bool bNeedToRestoreUI = false)
	{
		// An empty lstHaveCard triggers a rebuild of the source lists from manager data before
		// sorting.
		if (lstHaveCard.Count == 0) { InitCardTypeList(); }

		SetSortFilter();
		SetCardList();
		SetTypeFilter();

		var userCard = MonoSingleton<Info_Manager>.instance.Card.GetCardCount();
		var totalCard = MonoSingleton<Info_Manager>.instance.Char.GetUserCharCount();

		_uiLabelOwnCardCount.text = userCard.ToString();
		_uiLabelTotalCardCount.text = totalCard.ToString();

		if (_unitScrollPanel != null)
		{
			// Preload
			int showMaxCount = _unitScrollPanel.visibleCellMaxCount;
			int loopCount = 0;
			AsyncTextureLink asynTexLink = _unitScrollPanel.asyncTextureLinker;
			IEnumerator<SCard_Info> iter = lstShowCard.GetEnumerator();
			while (iter.MoveNext() && loopCount < showMaxCount)
			{
				asynTexLink.PreloadCharCardFaceTexture(iter.Current.iPID);
				++loopCount;
			}

			int iNavigationIdx = 0;
			Info_NavigationData.ECONDITION_LOBBY_TYPE eCondition = Info_NavigationData.ECONDITION_LOBBY_TYPE.NONE;

			// A pending navigation step picks the row to focus. For equip guidance this is the
			// first card with an equippable slot; if none exists, eCondition stays NONE and no
			// navigation event fires.
			if (LobbyNaviSystem.current.CheckCurNaviCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.ITEM_EQUIP_ABLE_CARDLIST))
			{
				iNavigationIdx = FindItemEquipAbleCardIndex();
				if (iNavigationIdx != -1)
				{
					eCondition = Info_NavigationData.ECONDITION_LOBBY_TYPE.ITEM_EQUIP_ABLE_CARDLIST;
				}
			}
			else if (LobbyNaviSystem.current.CheckCurNaviCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.CHAR_SKILL_UP)) 
			{				
				// Uses the summonable block's size as the index just past that block in
				// lstShowCard, assuming the type filters removed none of those entries.
				iNavigationIdx = lstSummonableCard.Count;
				eCondition = Info_NavigationData.ECONDITION_LOBBY_TYPE.CHAR_SKILL_UP;
			}

			// When restoring UI, the index -1 is passed instead of the navigation target.
			_unitScrollPanel.SetData(lstShowCard.Count, bNeedToRestoreUI ? -1 : iNavigationIdx, true);

			if (eCondition != Info_NavigationData.ECONDITION_LOBBY_TYPE.NONE)
			{
				LobbyNaviSystem.current.OnCondition(eCondition, iNavigationIdx);
			}
		}
	}

	// 카드 정보가 변경 되었을 경우 해당 카드 정보만 갱신한다.
	public void RefreshCardData(int selCardPID)
	{
		// An empty list means no data has been loaded yet, so the full open path runs again with
		// filters reset.
		if (lstShowCard == null || lstShowCard.Count == 0)
		{
			// 데이터가 하나도 없으면 왠만하여 처음 부터 부른다.
			OpenCardList(false);
		}
		else if (_unitScrollPanel != null)
		{
			int iDataIdx = -1;

			// Keeps the current list and order and only asks the panel to redraw. A PID of 0 or
			// less, or one not shown, gives index -1.
			if (selCardPID > 0)
			{
				iDataIdx = lstShowCard.FindIndex(card => (card.iPID == selCardPID));
			}

			_unitScrollPanel.SetData(lstShowCard.Count, iDataIdx, false);
		}
	}

	/// <summary>
	/// Returns the position in lstShowCard of the first card whose equip states include
	/// EQUIP_ENABLE, or -1 if no card has one.
	/// </summary>
	int FindItemEquipAbleCardIndex()
	{
		int iRes = 0;
		foreach (SCard_Info data in lstShowCard)
		{
			Info_Card info_Card = MonoSingleton<Info_Manager>.instance.Card;

			PlayerSlotArtifactInfo.EEQUIP_STATE[] equipableArray = info_Card.GetEquipStates(data.iPID, true);
			foreach (PlayerSlotArtifactInfo.EEQUIP_STATE equipState in equipableArray)
			{
				if (equipState == PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE)
				{
					return iRes;
				}
			}
			++iRes;
		}

		return -1;
	}

	/// <summary>
	/// Returns the PID of the neighbouring row in display order, wrapping at both ends. With zero
	/// or one row, or a PID that isn't shown, it returns the given PID.
	/// </summary>
	public int GetPrevOrNextCard(int cardPID, bool toNext)
	{
		int prevOrNextCardPID = cardPID;
		int iListCount = lstShowCard.Count;

		if (iListCount > 1)
		{
			int idxSelected = lstShowCard.FindIndex(item => (item.iPID == cardPID));
			if (idxSelected >= 0)
			{
				int nextIdx = idxSelected;
				int maxIdx = iListCount - 1;
				if (toNext)
				{
					// Example with 5 rows: moving next from index 4 wraps to 0.
					nextIdx = idxSelected < maxIdx ? (idxSelected + 1) : 0;
				}
				else
				{
					// Example with 5 rows: moving back from index 0 wraps to 4.
					nextIdx = (idxSelected <= 0) ? maxIdx : (idxSelected - 1);
				}
				prevOrNextCardPID = lstShowCard[nextIdx].iPID;
			}
		}

		return prevOrNextCardPID;
	}

	/// <summary>
	/// After an evolution reply, the source lists are rebuilt from current data and a full display
	/// pass runs, keeping the current filters.
	/// </summary>
	public void Recv_Rpy_Card_Evolution()
	{
		InitCardTypeList();
		SetCardData();
	}

    /// <summary>
    /// Called by the scroll panel for each visible cell. Cells that aren't UI_Unit_Card are
    /// ignored, and out-of-range indices leave the cell untouched.
    /// </summary>
    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
		UI_Unit_Card item = uiCell as UI_Unit_Card;
		if (item == null)
			return;

		if (idxItem >= 0 && idxItem < lstShowCard.Count)
		{
			item.SetCardData(lstShowCard[idxItem]);
		}
    }
}
