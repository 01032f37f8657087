/*
 * A popup that lists a character card's stats in a scrolling list and sizes a collider to cover
 * the rows shown. InitEvent runs through InitPopup. It records the scroll panel's starting
 * offsets, fixes the order of always-shown stats and shown-if-nonzero stats, and pre-creates
 * enough rows for the largest case. OpenCardStat resets the scroll before SetCharInfoData fills
 * rows in order. That method then hides unused rows and resizes the collider and its child widget
 * to the active rows, or at least to the visible clip area.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Unit_Stat : UnitPopupBase
{
	[SerializeField] private UILabel Label_CharName;
	[SerializeField] private UILabel Label_CharDesc;

	[SerializeField] private UIPanel StatScrollPanel;
	[SerializeField] private BoxCollider StatCollider;

	[SerializeField] private FlexibleList2D _uiStatList;

	private UIWidget StatCollierWidget;

	private Vector3 _initScrollPanelPos;
	private Vector3 _initScrollPanelClipOffset;

	private List<UI_Unit_StatInfo> _lstStatInfo = new List<UI_Unit_StatInfo>();
	/// <summary>
	/// Stats written for every card, in this display order.
	/// </summary>
	private List<Info_Stat.ECHAR_STAT_TYPE> _lstStatCalc = new List<Info_Stat.ECHAR_STAT_TYPE>();
	/// <summary>
	/// Stats written only when their base or added part is nonzero, in this order.
	/// </summary>
	private List<Info_Stat.ECHAR_STAT_TYPE> _lstStatCalcIfExist = new List<Info_Stat.ECHAR_STAT_TYPE>();

	protected override void InitEvent()
	{
		_initScrollPanelPos = StatScrollPanel.cachedTransform.localPosition;
		_initScrollPanelClipOffset = StatScrollPanel.clipOffset;

		/////////////////////////
		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.STR);
		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.AGI);
		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.INT);

		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.HP);
		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.ATK);
		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.MAGIC_ATK);
		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.DEF);
		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.MAGIC_DEF);

		_lstStatCalc.Add(Info_Stat.ECHAR_STAT_TYPE.CRITICAL);

		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.DEF_PEN);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.MAGIC_CRITICAL);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.MAGIC_DEF_PEN);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.LIFE_DRAIN);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.HIT_RATE);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.AVOID_RATE);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.HP_RECOVERY);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.MP_RECOVERY);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.HEAL_INCREASE);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.MP_USE_DECREASE);
		_lstStatCalcIfExist.Add(Info_Stat.ECHAR_STAT_TYPE.DEBUFF_RESIST);
		/////////////////////////

		int iMaxListCount = 6 + _lstStatCalc.Count + _lstStatCalcIfExist.Count;

		// The callback appends each created row to _lstStatInfo, so list order matches display
		// order.
		_uiStatList.Create(iMaxListCount, onCreateStatInfo);

		GameObject goStatWidgetCollider = NGUITools.AddChild(StatCollider.gameObject);
		goStatWidgetCollider.name = "StatCollierWidget";
		// A widget child of the collider, resized together with it at the end of SetCharInfoData.
		StatCollierWidget = goStatWidgetCollider.AddComponent<UIWidget>();
	}

	protected override void OnDestroy()
	{
		Label_CharName = null;
		Label_CharDesc = null;

		StatScrollPanel = null;
		StatCollider = null;

		_uiStatList = null;

		StatCollierWidget = null;

		_lstStatInfo.Clear();
		_lstStatInfo = null;

		if (_lstStatCalc != null)
		{
			_lstStatCalc.Clear();
			_lstStatCalc = null;
		}

		if (_lstStatCalcIfExist != null)
		{
			_lstStatCalcIfExist.Clear();
			_lstStatCalcIfExist = null;
		}

		base.OnDestroy();
	}

	private void onCreateStatInfo(int i, GameObject go)
	{
		UI_Unit_StatInfo uiStat = go.GetComponent<UI_Unit_StatInfo>();
		uiStat.Init();
		_lstStatInfo.Add(uiStat);
	}

	public void OpenCardStat(PlayerMyCharInfo myCard)
	{
		OpenEvent();

		// 정기 재고정
		{
			// Restores the offsets saved in InitEvent, so every opening starts from the initial
			// scroll position.
			StatScrollPanel.cachedTransform.localPosition = _initScrollPanelPos;
			StatScrollPanel.clipOffset = _initScrollPanelClipOffset;

			SetCharInfoData(myCard);
		}
	}
	
	private void SetCharInfoData(PlayerMyCharInfo myCard)
	{
		Info_String infoString = MonoSingleton<Info_Manager>.instance.String;
		Info_Char.Master_Char charInfo = myCard.charMasterRef;

		Info_Char.EvolutionGrowth evoGrowth = charInfo.GetEvolutionGrowth(myCard.byEvolution);

		Info_Stat.CharStat_Result statResult = new Info_Stat.CharStat_Result();
		Info_Stat.CharStat_Result statResultExceptEquip = new Info_Stat.CharStat_Result();

		// Two results are filled: one is treated as the base and the other as the total, and the
		// difference is shown as the added part.
		myCard.GetCharStatsForStatUI(ref statResult, ref statResultExceptEquip);

		IconUtil.SetCharNameForUnitInfo(Label_CharName, charInfo.Name, myCard.byEnhance, charInfo.isHaveCard);

		Label_CharDesc.text = infoString.GetString(charInfo.Desc);

		int iActiveIndex = 0;
		// iActiveIndex counts rows written so far; every write takes the next row, so the fill
		// order below is the display order.
		_lstStatInfo[iActiveIndex++].SetStatInfo(infoString, "Info3", myCard.Calc_BattlePower_Card());

		// With no tribe this row is skipped, and every later row moves up by one.
		if (charInfo.CardType.TribeType != Info_Char.E_TRIBE.NONE)
		{
			_lstStatInfo[iActiveIndex++].SetStatInfo(infoString, "Info4", infoString.GetTribeString(charInfo.CardType.TribeType));
		}
		_lstStatInfo[iActiveIndex++].SetStatInfo(infoString, "Info5", infoString.GetClassString(charInfo.CardType.JobClassType));

		// 부족이 없을 수도 있으므로 별개로 둔다.
		_lstStatInfo[iActiveIndex++].SetStatInfo(infoString, "Stat1+Info6", evoGrowth.fStr, true);
		_lstStatInfo[iActiveIndex++].SetStatInfo(infoString, "Stat2+Info6", evoGrowth.fAgi, true);
		_lstStatInfo[iActiveIndex++].SetStatInfo(infoString, "Stat3+Info6", evoGrowth.fInt, true);

		foreach (Info_Stat.ECHAR_STAT_TYPE stat in _lstStatCalc)
		{
			float baseStat = statResultExceptEquip[stat];
			// Example: total 150 and base 120 give an added part of 30, shown as "+30" after the
			// base.
			float addStat = statResult[stat] - baseStat;
			_lstStatInfo[iActiveIndex++].SetStatInfo(infoString, stat, baseStat, addStat);
		}

		// 1이라도 정보가 있으면 표시 해준다.
		int iCount = _lstStatCalcIfExist.Count;
		for (int i = 0; i < iCount; ++i)
		{
			Info_Stat.ECHAR_STAT_TYPE stat = _lstStatCalcIfExist[i];
			float baseStat = statResultExceptEquip[stat];
			float addStat = statResult[stat] - baseStat;
			// A stat is shown when either part is nonzero, even if they cancel out.
			if (baseStat != 0 || addStat != 0)
			{
				_lstStatInfo[iActiveIndex++].SetStatInfo(infoString, stat, baseStat, addStat);
			}
		}

		// 나머지는 비활성화
		int iTotalCount = _lstStatInfo.Count;
		// Rows left from a previous card with more visible stats are hidden here.
		for (int i = iActiveIndex; i < iTotalCount; ++i)
		{
			_lstStatInfo[i].SetActive(false);
		}

		// StatCollider 크기 조정
		int iActiveStatInfoCnt = iActiveIndex;

		// The NGUI clip region holds the centre in x and y and the size in z and w.
		Vector4 v4ClipRegion = StatScrollPanel.finalClipRegion;
		Vector2 clipRegion = new Vector2(v4ClipRegion.z, v4ClipRegion.w);
		Vector2 center = new Vector2(v4ClipRegion.x, v4ClipRegion.y);

		float fStrideHeight = _uiStatList.strideSizeY;

		// Shifts the centre down by half a row height before it is adjusted for overflow.
		center.y -= fStrideHeight * 0.5f;

		float fClipRegionHeight = clipRegion.y;
		float fActiveHeight = iActiveStatInfoCnt * fStrideHeight;

		// Example with a 300-high clip area and rows 40 high: 5 rows (200) keep height 300, while
		// 10 rows (400) set height 400 and move the centre a further 50 down.
		if (fActiveHeight < fClipRegionHeight)
		{
			fActiveHeight = fClipRegionHeight;
		}
		else
		{
			center.y -= (fActiveHeight - fClipRegionHeight) * 0.5f;
		}

		clipRegion.y = fActiveHeight;

		StatCollider.size = clipRegion;
		StatCollider.center = center;

		StatCollierWidget.cachedTransform.localPosition = center;
		// The widget gets the same size and centre as the collider.
		StatCollierWidget.SetDimensions((int)clipRegion.x, (int) clipRegion.y);
	}
}
