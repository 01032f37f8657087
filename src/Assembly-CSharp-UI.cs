/*
 * Drives two arena-related screens. UI_Arena_RewardList shows the player's arena tier, points and
 * matching reward entry, three tabbed scroll panels fed from the shared arena reward table, and a
 * live countdown to the daily reward. UI_MatchUserInfo is a popup for another player's profile and
 * deck, opened through one of four SetPopup overloads (arena match, ranking entry, war match, farm
 * owner). Each overload stores its data, lays out the popup and fills the slots. Each slot is a
 * UI_MatchUserDeckSlot, which draws one card and, in the war-type modes, an HP bar and a dead
 * marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Arena reward window. It serves as the cell data source for its three scroll panels, and the
/// selected tab decides how each reward item renders.
/// </summary>
public class UI_Arena_RewardList : CachingMonoBehaviour, IScrollCellDataLinker
{
	/// <summary>
	/// Registering this object with each panel lets the panels call back into SetCellData. The
	/// countdown is built once here, with SetArenaRewardTime as the callback for each tick.
	/// </summary>
	private void Awake()
	{
		if (this.FirstReward != null)
		{
			this.FirstReward.InitScrollPanel(this);
		}
		if (this.RankRewardList != null)
		{
			this.RankRewardList.InitScrollPanel(this);
		}
		if (this.WinRewardList != null)
		{
			this.WinRewardList.InitScrollPanel(this);
		}
		// The repeating worker is owned by this component and disposed in OnDestroy.
		this.localTimeWork = new LocalRefeatingTimeWork(this);
		// It starts from the remaining daily reward time as known at Awake; OnArenaRewardTime
		// syncs the value again before each run.
		this.dayRewardTime = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, TimeManager.GetRemainArenaDayRewardTime(), null);
		this.localTimeWork.InsertWork(new TimeWork.AtTimeMethod(this.SetArenaRewardTime), this.dayRewardTime);
	}

	/// <summary>
	/// Every enable rebuilds labels, panels and the timer, so SetRank should run before the window
	/// is shown if fresh tier data is wanted.
	/// </summary>
	private void OnEnable()
	{
		this.Init();
	}

	private void OnDisable()
	{
		this.FirstReward.OnClosePanel();
	}

	protected override void OnDestroy()
	{
		this.RankRewardList = null;
		this.FirstReward = null;
		this.Button_Tab_RewardList = null;
		this.Button_Tab_FirstReward = null;
		this.Button_Tab_WinReward = null;
		this.WinRewardList = null;
		this.Label_Rank = null;
		this.Label_Point = null;
		this.Label_DayRewardTime = null;
		this._MyRewardItem = null;
		this.localTimeWork.Dispose();
		this.localTimeWork = null;
		base.OnDestroy();
	}

	/// <summary>
	/// Reads byTear and iRankPoint as last stored by SetRank.
	/// </summary>
	private void Init()
	{
		// Tiers are 1-based in the reward list: tier 3 reads entry 2, and tier 0 gives -1, which
		// takes the branch that clears the labels.
		int index = (int)(this.byTear - 1);
		List<Info_Reward.SArenaReward> listArenaRewardData = MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData;
		if (index >= 0 && listArenaRewardData.Count >= 1)
		{
			this.Label_Rank.text = listArenaRewardData[index].TearName;
			this.Label_Point.text = this.iRankPoint.ToString();
			this.SetMyRewardItem();
		}
		else
		{
			this.Label_Rank.text = string.Empty;
			this.Label_Point.text = string.Empty;
		}
		// All three panels get the same row count, because each tab reads the same reward list and
		// SetCellData passes the tab to the item.
		int count = listArenaRewardData.Count;
		this.FirstReward.SetData(count, -1, true);
		this.RankRewardList.SetData(count, -1, true);
		this.WinRewardList.SetData(count, -1, true);
		// Init leaves the countdown running even though the current tab is unchanged; the
		// first-reward and win tabs stop it again when they are selected.
		this.OnArenaRewardTime();
	}

	/// <summary>
	/// Copies tier and points from the arena info; nothing is redrawn until Init runs on the next
	/// enable.
	/// </summary>
	public void SetRank()
	{
		Info_Arena arena = MonoSingleton<Info_Manager>.instance.Arena;
		this.byTear = arena.ArenaTear;
		this.iRankPoint = arena.ArenaPoint;
	}

	/// <summary>
	/// Same tier-to-index mapping as Init, except tier 0 is clamped to entry 0 instead of being
	/// skipped.
	/// </summary>
	private void SetMyRewardItem()
	{
		int num = (int)this.byTear;
		if (num > 0)
		{
			num--;
		}
		this._MyRewardItem.Init(MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData[num], 0, this._CurToggleTab);
	}

	/// <summary>
	/// Each tab setter stops or starts the countdown first, then stores the tab so SetMyRewardItem
	/// and the cell callbacks render for it. After that it refreshes only that tab's panel.
	/// </summary>
	public void SetFirstAchievementToggle()
	{
		this.OffArenaRewardTime();
		this._CurToggleTab = UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD.FIRST_REWARD;
		this.SetMyRewardItem();
		this.FirstReward.RefreshData(-1);
	}

	/// <summary>
	/// Only the daily tab shows the countdown, so only this setter starts it.
	/// </summary>
	public void SetRewardListToggle()
	{
		this.OnArenaRewardTime();
		this._CurToggleTab = UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD.DAILY_REWARD;
		this.SetMyRewardItem();
		this.RankRewardList.RefreshData(-1);
	}

	public void SetWinRewardToggle()
	{
		this.OffArenaRewardTime();
		this._CurToggleTab = UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD.WIN_REWARD;
		this.SetMyRewardItem();
		this.WinRewardList.RefreshData(-1);
	}

	/// <summary>
	/// Stops the repeating timer before hiding, so no ticks land on an inactive window.
	/// </summary>
	public void OnClose()
	{
		if (this.localTimeWork.IsOnRefeating())
		{
			this.localTimeWork.OffRefeating();
		}
		this.SetActive(false);
	}

	/// <summary>
	/// Called on each repeating tick. When the countdown reaches its end, it reloads the time until
	/// the next daily reward, so the timer keeps cycling instead of stopping at zero.
	/// </summary>
	private void SetArenaRewardTime(TimeWork work)
	{
		if (work.IsEnd())
		{
			work.SetTimeValue(TimeManager.GetRemainArenaDayRewardTime());
		}
		// The "Arena34" string is a format template whose {0} receives the HH:MM:SS text.
		this.Label_DayRewardTime.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Arena34"), work.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS));
	}

	/// <summary>
	/// If the timer is already repeating, it returns at once so a running countdown is not reset.
	/// Otherwise it resyncs the remaining time, draws the label at once instead of waiting for the
	/// first tick, and only then starts repeating.
	/// </summary>
	private void OnArenaRewardTime()
	{
		if (this.localTimeWork.IsOnRefeating())
		{
			return;
		}
		this.dayRewardTime.SetTimeValue(TimeManager.GetRemainArenaDayRewardTime());
		this.Label_DayRewardTime.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Arena34"), this.dayRewardTime.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS));
		this.localTimeWork.OnRefeating();
	}

	private void OffArenaRewardTime()
	{
		this.localTimeWork.OffRefeating();
	}

	/// <summary>
	/// Any cell that is not a UI_Arena_RewardItem is ignored. Indices outside the reward list fall
	/// out of the switch and leave the cell as it was.
	/// </summary>
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Arena_RewardItem ui_Arena_RewardItem = uiCell as UI_Arena_RewardItem;
		if (ui_Arena_RewardItem == null)
		{
			return;
		}
		// All three branches pass the same reward entry; only the tab value differs, so the item
		// decides what to show for each tab.
		switch (this._CurToggleTab)
		{
		case UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD.FIRST_REWARD:
		{
			if (idxItem >= 0 && idxItem < MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData.Count)
			{
				ui_Arena_RewardItem.Init(MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData[idxItem], idxItem, this._CurToggleTab);
				return;
			}
			break;
		}
		case UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD.DAILY_REWARD:
		{
			if (idxItem >= 0 && idxItem < MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData.Count)
			{
				ui_Arena_RewardItem.Init(MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData[idxItem], idxItem, this._CurToggleTab);
				return;
			}
			break;
		}
		case UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD.WIN_REWARD:
		{
			if (idxItem >= 0 && idxItem < MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData.Count)
			{
				ui_Arena_RewardItem.Init(MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData[idxItem], idxItem, this._CurToggleTab);
				return;
			}
			break;
		}
		default:
			return;
		}
	}

	private const int FirstRewardCount = 26;

	private const int RewardCount = 10;

	private const int WinRewardCount = 30;

	/// <summary>
	/// Defaults to FIRST_REWARD, the enum's zero value, until a tab setter runs.
	/// </summary>
	private UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD _CurToggleTab;

	[SerializeField]
	private UIButton Button_Tab_FirstReward;

	[SerializeField]
	private UIScrollPanel FirstReward;

	[SerializeField]
	private UIButton Button_Tab_RewardList;

	[SerializeField]
	private UIScrollPanel RankRewardList;

	[SerializeField]
	private UILabel Label_DayRewardTime;

	[SerializeField]
	private UIButton Button_Tab_WinReward;

	[SerializeField]
	private UIScrollPanel WinRewardList;

	[SerializeField]
	private UI_Arena_RewardItem _MyRewardItem;

	/// <summary>
	/// Arena tier as stored by SetRank, 1-based against ListArenaRewardData.
	/// </summary>
	private byte byTear;

	private int iRankPoint;

	[SerializeField]
	private UILabel Label_Rank;

	[SerializeField]
	private UILabel Label_Point;

	/// <summary>
	/// Repeating driver for dayRewardTime. It is toggled on and off per tab and checked with
	/// IsOnRefeating to avoid double starts.
	/// </summary>
	private LocalRefeatingTimeWork localTimeWork;

	private TimeWork dayRewardTime;

	public enum TOGGLE_TYPE_ARENAREWARD
	{
		FIRST_REWARD,
		DAILY_REWARD,
		WIN_REWARD
	}
}

/// <summary>
/// One card slot in the match user popup. It shows a card, an optional hide overlay, and for some
/// modes a dead marker and an HP bar.
/// </summary>
public class UI_MatchUserDeckSlot : CachingMonoBehaviour
{
	protected override void OnDestroy()
	{
		this.m_CardObject = null;
		this.m_gDead = null;
		this.m_HPBar = null;
		this.m_Hide = null;
		base.OnDestroy();
	}

	/// <summary>
	/// A PID of zero or less means an empty slot: the overlay is cleared and a NONE card is drawn.
	/// Only deck type 0 gets a level from experience; other types pass level 0.
	/// </summary>
	public void SetData(Info_Map.EGAME_MODE_TYPE mode, ref Info_Deck.SMatchCharInfo deckData, bool bHide = false)
	{
		int iLevel = 0;
		if (deckData.iPID <= 0)
		{
			this.m_Hide.SetActive(false);
			this.m_CardObject.SetCardData(SRCardObject.ECARD_TYPE.NONE, 0, 0, 0, 0, true);
		}
		else
		{
			this.m_Hide.SetActive(bHide);
			if (deckData.byDeckType == 0)
			{
				iLevel = MonoSingleton<Info_Manager>.instance.Card.GetLevel(deckData.iExp);
			}
			this.m_CardObject.SetCardData(deckData.byDeckType, deckData.iPID, iLevel, deckData.byEnhance, deckData.byEvolution, true);
		}
		this.setModeData(mode, ref deckData, iLevel);
	}

	/// <summary>
	/// Decides whether the HP bar and dead marker appear. Empty slots hide both.
	/// </summary>
	private void setModeData(Info_Map.EGAME_MODE_TYPE mode, ref Info_Deck.SMatchCharInfo deckData, int iLevel)
	{
		if (deckData.iPID <= 0)
		{
			this.m_gDead.SetActive(false);
			this.m_HPBar.gameObject.SetActive(false);
			return;
		}
		// HP is only tracked for deck type 0 in these two modes; every other case hides the bar
		// and the marker.
		if (mode == Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR || mode == Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed)
		{
			if (deckData.byDeckType == 0)
			{
				this.m_HPBar.cachedGameObject.SetActive(true);
				BrivaFen.SMatchChar_State matchUserCharState = MonoSingleton<Info_Manager>.instance.Deck.GetMatchUserCharState(mode, deckData.iPID);
				this.m_gDead.SetActive(matchUserCharState.iHP == 0);
				// An HP of -1 is treated as no recorded damage and shows a full bar, and 0 shows
				// an empty bar with the dead marker. Any other value is a fraction of max HP.
				if (matchUserCharState.iHP == -1)
				{
					this.m_HPBar.value = 1f;
					return;
				}
				if (matchUserCharState.iHP == 0)
				{
					this.m_HPBar.value = 0f;
					return;
				}
				// Max HP comes from the character's stats, so 500 HP against a 2000 HP stat sets
				// the bar to 0.25.
				float charStat = PlayerCharInfo.CreateMatchCharInfo(ref deckData).GetCharStat(Info_Stat.ECHAR_STAT_TYPE.HP);
				this.m_HPBar.value = (float)matchUserCharState.iHP / charStat;
				return;
			}
			else
			{
				this.m_gDead.SetActive(false);
				this.m_HPBar.cachedGameObject.SetActive(false);
			}
			return;
		}
		this.m_gDead.SetActive(false);
		this.m_HPBar.cachedGameObject.SetActive(false);
	}

	[SerializeField]
	private SRCardObjectCreator m_CardObject;

	[SerializeField]
	private GameObject m_gDead;

	[SerializeField]
	private GameObject m_Hide;

	[SerializeField]
	private UIProgressBar m_HPBar;
}

/// <summary>
/// Popup showing another player's profile and deck. It is pushed onto the popup manager's call
/// stack on open, and _eGameMode decides what the start button does.
/// </summary>
public class UI_MatchUserInfo : PopupBase
{
	/// <summary>
	/// The flexible list creates the slot objects and reports each one to onCreateUnitSlot. Their
	/// order in lstUnitObject becomes the slot index, and slot 0 is reserved for the summoner.
	/// </summary>
	private void Awake()
	{
		if (this.UnitList != null)
		{
			this.UnitList.Create(new FlexibleList.FuncOnCreate(this.onCreateUnitSlot));
		}
		this.Label_PID.SetActive(false);
		this.SetActive(false);
	}

	private void onCreateUnitSlot(int idxSlot, GameObject goSlot)
	{
		this.lstUnitObject.Add(goSlot.GetComponent<UI_MatchUserDeckSlot>());
	}

	protected override void OnDestroy()
	{
		this.Tex_User = null;
		this.Tex_Frame = null;
		this.Label_Level = null;
		this.Label_PID = null;
		this.Label_Name = null;
		this.Label_Rank = null;
		this.Label_BattlePower = null;
		this.Label_Start = null;
		this.Sprite_Background = null;
		this.UnitList = null;
		Util.ListDeleteAll<UI_MatchUserDeckSlot>(this.lstUnitObject);
		Util.ListDeleteAll<BrivaFen.SArenaMatchChar>(this.sMatchInfo.lstMatchChar);
		Util.ListDeleteAll<BrivaFen.SArenaMatchChar>(this.sRankUserInfo.lstMatchChar);
		base.OnDestroy();
	}

	/// <summary>
	/// The arena and rank overloads leave _eGameMode as it was, which after ClosePopup is
	/// CAMPAIGN_NORMAL, and they keep the start button hidden.
	/// </summary>
	public void SetPopup(BrivaFen.SArenaMatchUser sInfo)
	{
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		this.sMatchInfo = sInfo;
		this.SetData(ref this.sMatchInfo);
		this.SetActive(true);
	}

	public void SetPopup(BrivaFen.SRank sInfo)
	{
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		this.sRankUserInfo = sInfo;
		this.SetData(ref this.sRankUserInfo);
		this.SetActive(true);
	}

	/// <summary>
	/// War matches always run in SUMMONERS_WAR mode. The stored copy is used later by OnGameStart
	/// to read the match step.
	/// </summary>
	public void SetPopup(int idxMatchUser, ref BrivaFen.SWarMatchUser sInfo, bool bCleared)
	{
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		this.sWarMatchUser = sInfo;
		this._eGameMode = Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR;
		MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Start, "Adventure8");
		this.SetData(idxMatchUser, ref this.sWarMatchUser, bCleared);
		this.SetActive(true);
	}

	/// <summary>
	/// The popup opens at pos and then tweens to the world origin over 0.35 seconds with an OutBack
	/// ease.
	/// </summary>
	public void SetPopupWithPos(int idxMatchUser, ref BrivaFen.SWarMatchUser sInfo, bool bCleared, Vector3 pos)
	{
		this.SetPopup(idxMatchUser, ref sInfo, bCleared);
		this.trans_Popup.localPosition = pos;
		this.trans_Popup.DOMove(Vector3.zero, 0.35f, false).SetEase(Ease.OutBack);
	}

	/// <summary>
	/// Farm popup; the mode comes from the caller.
	/// </summary>
	public void SetPopup(BrivaFen.SFarmUser _sMatchUserInfo, Info_Map.EGAME_MODE_TYPE gameMode)
	{
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		this.sExploreUserInfo = _sMatchUserInfo;
		// Finds the stage whose chapter index equals the farm type within the given mode. If none
		// matches, Find returns a default pair and the stage PID is 0.
		this.iStagePID = MonoSingleton<Info_Manager>.instance.Map.GetGameModeData(gameMode).ToList<KeyValuePair<int, Info_Map.Master_Stage>>().Find((KeyValuePair<int, Info_Map.Master_Stage> item) => item.Value.iChapterIndex == (int)_sMatchUserInfo.byExplore_FarmType && item.Value.GameMode == gameMode).Key;
		Info_Explore explore = MonoSingleton<Info_Manager>.instance.Explore;
		bool bStartOn = false;
		this._eGameMode = gameMode;
		// The start button is shown only in EXPLORE_FARM mode and only when the farm belongs to
		// the logged-in user.
		if (gameMode == Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM)
		{
			if (_sMatchUserInfo.lUser_UID == MonoSingleton<Info_Manager>.instance.User.sUser.lUserNo)
			{
				bStartOn = true;
				MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Start, "Explore28");
				explore.SetRegExploreModify(true);
			}
			else
			{
				bStartOn = false;
			}
		}
		this.SetData(ref this.sExploreUserInfo, bStartOn);
		this.SetActive(true);
	}

	/// <summary>
	/// A slot count above the list's column count picks the two-row background and the lower button
	/// position. For example, with 5 columns, 10 slots select the 732x418 layout and 5 select
	/// 732x290.
	/// </summary>
	private void SetPopupState(int iMaxCount, bool bGameStartOn)
	{
		if (iMaxCount > this.UnitList.ColumnCount)
		{
			this.Sprite_Background.SetDimensions((int)this.vec_Unit_10.x, (int)this.vec_Unit_10.y);
			this.Button_Start.cachedTransform.localPosition = this.vec_Button_10;
		}
		else
		{
			this.Sprite_Background.SetDimensions((int)this.vec_Unit_5.x, (int)this.vec_Unit_5.y);
			this.Button_Start.cachedTransform.localPosition = this.vec_Button_5;
		}
		// Slots at or beyond iMaxCount are deactivated, so farm popups show only the first five.
		List<UI_MatchUserDeckSlot>.Enumerator enumerator = this.lstUnitObject.GetEnumerator();
		int num = 0;
		while (enumerator.MoveNext())
		{
			enumerator.Current.SetActive(num < iMaxCount);
			num++;
		}
		this.SetStartButton(bGameStartOn);
	}

	/// <summary>
	/// With the start button visible, the unit list shifts 30 units to the left to make room.
	/// </summary>
	private void SetStartButton(bool _bOn)
	{
		this.Button_Start.SetActive(_bOn);
		if (_bOn)
		{
			this.UnitList.cachingTR.localPosition = this.vec_OnBattle;
			return;
		}
		this.UnitList.cachingTR.localPosition = this.vec_OffBattle;
	}

	/// <summary>
	/// Resetting the mode to CAMPAIGN_NORMAL turns OnGameStart into a no-op until a war or farm
	/// popup sets it again. The stored user data is cleared too.
	/// </summary>
	public override void ClosePopup()
	{
		this._eGameMode = Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL;
		this.sMatchInfo = default(BrivaFen.SArenaMatchUser);
		this.sRankUserInfo = default(BrivaFen.SRank);
		this.sWarMatchUser = default(BrivaFen.SWarMatchUser);
		this.sExploreUserInfo = default(BrivaFen.SFarmUser);
		base.ClosePopup();
	}

	/// <summary>
	/// Arena opponent: ten slots and no start button. The rank label shows arena points.
	/// </summary>
	private void SetData(ref BrivaFen.SArenaMatchUser _sUserInfo)
	{
		this.SetPopupState(10, false);
		IconUtil.SetCharIcon(this.Tex_User, _sUserInfo.iCharIconPID, false);
		IconUtil.SetItemIcon(this.Tex_Frame, null, _sUserInfo.iFrameIconPID, null, null);
		this.Label_Level.text = Info_String.FormatLevelString(MonoSingleton<Info_Manager>.instance.User.GetLevel(this.sMatchInfo.iExp));
		this.Label_Name.text = _sUserInfo.strName;
		this.Label_Rank.SetActive(true);
		this.Label_Rank.text = _sUserInfo.lArenaPoint.ToString();
		this.Label_BattlePower.text = _sUserInfo.iBattle_Power.ToString();
		this.Label_SummonersWarStep.SetActive(false);
		// The number of hidden deck slots depends on the opponent's arena tier.
		int arenaTearHideCount = MonoSingleton<Info_Manager>.instance.Reward.GetArenaTearHideCount(_sUserInfo.byArenaTear);
		this.SetDeckData(_sUserInfo.lstMatchChar, arenaTearHideCount);
	}

	/// <summary>
	/// Ranking entry: the level is shown as the raw number instead of being derived from
	/// experience, the rank label shows iCommonValue, and no slots are hidden.
	/// </summary>
	private void SetData(ref BrivaFen.SRank _sRankUserInfo)
	{
		this.SetPopupState(10, false);
		IconUtil.SetCharIcon(this.Tex_User, _sRankUserInfo.iCharIcon_PID, false);
		IconUtil.SetItemIcon(this.Tex_Frame, null, _sRankUserInfo.iFrameIcon_PID, null, null);
		this.Label_Level.text = _sRankUserInfo.iLevel.ToString();
		this.Label_Name.text = _sRankUserInfo.strName;
		this.Label_Rank.SetActive(true);
		this.Label_Rank.text = _sRankUserInfo.iCommonValue.ToString();
		this.Label_BattlePower.text = _sRankUserInfo.iBattlePower.ToString();
		this.Label_SummonersWarStep.SetActive(false);
		this.SetDeckData(_sRankUserInfo.lstMatchChar, 0);
	}

	/// <summary>
	/// War opponent: the start button shows only while the opponent is not cleared.
	/// </summary>
	private void SetData(int idxMatchUser, ref BrivaFen.SWarMatchUser sMatchUserInfo, bool bCleared)
	{
		this.SetPopupState(10, !bCleared);
		IconUtil.SetCharIcon(this.Tex_User, sMatchUserInfo.iCharIconPID, false);
		IconUtil.SetItemIcon(this.Tex_Frame, null, sMatchUserInfo.iFrameIconPID, null, null);
		this.Label_Level.text = Info_String.FormatLevelString(MonoSingleton<Info_Manager>.instance.User.GetLevel(sMatchUserInfo.iExp));
		this.Label_Name.text = sMatchUserInfo.strName;
		this.Label_Rank.SetActive(false);
		this.Label_SummonersWarStep.SetActive(true);
		// NGUI color tags draw the step in yellow: index 0 shows 1/15.
		this.Label_SummonersWarStep.text = string.Format("[ffff00]{0}[ffffff]/{1}", idxMatchUser + 1, 15);
		this.SetDeckData(sMatchUserInfo.lstWarMatchChar, bCleared);
		this.Label_BattlePower.text = sMatchUserInfo.iBattlePower.ToString();
	}

	/// <summary>
	/// Farm owner: five slots, filled in list order with no summoner slot.
	/// </summary>
	private void SetData(ref BrivaFen.SFarmUser sMatchUserInfo, bool bStartOn)
	{
		this.SetPopupState(5, bStartOn);
		IconUtil.SetCharIcon(this.Tex_User, sMatchUserInfo.iCharIconPID, false);
		IconUtil.SetItemIcon(this.Tex_Frame, null, sMatchUserInfo.iFrameIconPID, null, null);
		this.Label_Level.text = Info_String.FormatLevelString(MonoSingleton<Info_Manager>.instance.User.GetLevel(sMatchUserInfo.iExp));
		this.Label_Name.text = sMatchUserInfo.strName;
		this.Label_Rank.SetActive(false);
		this.Label_SummonersWarStep.SetActive(false);
		this.SetDeckData(sMatchUserInfo.lstFarmMatchChar);
		this.Label_BattlePower.text = sMatchUserInfo.iBattle_Power.ToString();
	}

	/// <summary>
	/// Puts the first summoner entry (deck type 0 with a summoner PID) in slot 0 and fills slots 1
	/// and up in list order, skipping that entry. With the summoner at index 2 in a list of 4,
	/// slots 1 to 3 get entries 0, 1 and 3, and slot 4 and beyond are empty.
	/// </summary>
	private void SetDeckData(List<BrivaFen.SArenaMatchChar> lstDeckData, int iHideCount)
	{
		int num = lstDeckData.FindIndex((BrivaFen.SArenaMatchChar item) => item.byDeckType == 0 && Info_Char.IsSummonerPID(item.iChar_PID));
		if (num > -1)
		{
			// The summoner is hidden when the hide count exceeds its list index, while the other
			// slots compare the hide count against their slot index i.
			this.SetCharData(lstDeckData[num], this.lstUnitObject[0], iHideCount > num);
		}
		else
		{
			this.SetCharData(default(BrivaFen.SArenaMatchChar), this.lstUnitObject[0], false);
		}
		int count = lstDeckData.Count;
		int num2 = 0;
		for (int i = 1; i < this.lstUnitObject.Count; i++)
		{
			if (num == num2)
			{
				num2++;
			}
			// The bound compares the read index with the list count, so a list of 3 with a
			// summoner fills slots 1 and 2 and leaves the rest empty.
			if (count > num2)
			{
				this.SetCharData(lstDeckData[num2], this.lstUnitObject[i], iHideCount > i);
			}
			else
			{
				this.SetCharData(default(BrivaFen.SArenaMatchChar), this.lstUnitObject[i], false);
			}
			num2++;
		}
	}

	/// <summary>
	/// Same summoner-first layout as the arena version, without hiding. It sums the per-slot
	/// results from SetCharData.
	/// </summary>
	private int SetDeckData(List<BrivaFen.SWarMatchChar> lstDeckData, bool bCleared)
	{
		int num = 0;
		int num2 = lstDeckData.FindIndex((BrivaFen.SWarMatchChar item) => item.byDeckType == 0 && Info_Char.IsSummonerPID(item.iChar_PID));
		if (num2 > -1)
		{
			num += this.SetCharData(lstDeckData[num2], this.lstUnitObject[0], 0, bCleared);
		}
		else
		{
			this.SetCharData(default(BrivaFen.SWarMatchChar), this.lstUnitObject[0], 0, bCleared);
		}
		int count = lstDeckData.Count;
		int num3 = 0;
		for (int i = 1; i < this.lstUnitObject.Count; i++)
		{
			if (num2 == num3)
			{
				num3++;
			}
			if (count > num3)
			{
				num += this.SetCharData(lstDeckData[num3], this.lstUnitObject[i], i, bCleared);
			}
			else
			{
				this.SetCharData(default(BrivaFen.SWarMatchChar), this.lstUnitObject[i], i, bCleared);
			}
			num3++;
		}
		return num;
	}

	/// <summary>
	/// Maps entry i directly to slot i and returns the sum of the card battle powers.
	/// </summary>
	private int SetDeckData(List<BrivaFen.SFarmChar> lstDeckData)
	{
		int num = 0;
		int count = lstDeckData.Count;
		for (int i = 0; i < this.lstUnitObject.Count; i++)
		{
			if (count > i)
			{
				num += this.SetCharData(lstDeckData[i], this.lstUnitObject[i]);
			}
			else
			{
				this.SetCharData(default(BrivaFen.SFarmChar), this.lstUnitObject[i]);
			}
		}
		return num;
	}

	/// <summary>
	/// An empty entry still produces slot data, with deck type 4 and PID 0, so the slot renders as
	/// empty.
	/// </summary>
	private void SetCharData(BrivaFen.SArenaMatchChar sMatchUserInfo, UI_MatchUserDeckSlot slot, bool bHide)
	{
		Info_Deck.SMatchCharInfo sMatchCharInfo = new Info_Deck.SMatchCharInfo
		{
			byDeckType = 4
		};
		if (sMatchUserInfo.iChar_PID > 0)
		{
			// An evolution of 0 is raised to 1 before it reaches the slot.
			if (sMatchUserInfo.byEvolution == 0)
			{
				sMatchUserInfo.byEvolution = 1;
			}
			sMatchCharInfo.iPID = sMatchUserInfo.iChar_PID;
			sMatchCharInfo.iExp = sMatchUserInfo.iExp;
			sMatchCharInfo.byDeckType = sMatchUserInfo.byDeckType;
			sMatchCharInfo.byEnhance = sMatchUserInfo.byEnhance;
			sMatchCharInfo.byEvolution = sMatchUserInfo.byEvolution;
		}
		slot.SetData(this._eGameMode, ref sMatchCharInfo, bHide);
	}

	private int SetCharData(BrivaFen.SWarMatchChar sMatchCharInfo, UI_MatchUserDeckSlot slot, int index, bool bCleared)
	{
		int num = 0;
		Info_Deck.SMatchCharInfo sMatchCharInfo2 = new Info_Deck.SMatchCharInfo
		{
			byDeckType = 4
		};
		if (sMatchCharInfo.iChar_PID > 0)
		{
			if (sMatchCharInfo.byEvolution == 0)
			{
				sMatchCharInfo.byEvolution = 1;
			}
			sMatchCharInfo2.iPID = sMatchCharInfo.iChar_PID;
			sMatchCharInfo2.iExp = sMatchCharInfo.iExp;
			sMatchCharInfo2.byDeckType = sMatchCharInfo.byDeckType;
			sMatchCharInfo2.byEnhance = sMatchCharInfo.byEnhance;
			sMatchCharInfo2.byEvolution = sMatchCharInfo.byEvolution;
		}
		slot.SetData(this._eGameMode, ref sMatchCharInfo2, false);
		return num;
	}

	/// <summary>
	/// Same conversion as the other overloads. It also returns this card's battle power, or 0 for
	/// an empty entry.
	/// </summary>
	private int SetCharData(BrivaFen.SFarmChar sMatchCharInfo, UI_MatchUserDeckSlot slot)
	{
		int num = 0;
		Info_Deck.SMatchCharInfo sMatchCharInfo2 = new Info_Deck.SMatchCharInfo
		{
			byDeckType = 4
		};
		if (sMatchCharInfo.iChar_PID > 0)
		{
			if (sMatchCharInfo.byEvolution == 0)
			{
				sMatchCharInfo.byEvolution = 1;
			}
			// The battle power is computed from a character built out of the farm entry after the
			// evolution adjustment.
			num += PlayerCharInfo.CreateFarmCharInfo(ref sMatchCharInfo).Calc_BattlePower_Card();
			sMatchCharInfo2.iPID = sMatchCharInfo.iChar_PID;
			sMatchCharInfo2.iExp = sMatchCharInfo.iExp;
			sMatchCharInfo2.byDeckType = sMatchCharInfo.byDeckType;
			sMatchCharInfo2.byEnhance = sMatchCharInfo.byEnhance;
			sMatchCharInfo2.byEvolution = sMatchCharInfo.byEvolution;
		}
		slot.SetData(this._eGameMode, ref sMatchCharInfo2, false);
		return num;
	}

	/// <summary>
	/// Does nothing in CAMPAIGN_NORMAL mode. Otherwise it opens deck setup for the mode and then
	/// closes the popup.
	/// </summary>
	public void OnGameStart()
	{
		if (this._eGameMode != Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL)
		{
			if (this._eGameMode == Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM)
			{
				UI_DeckSetting.OpenDeck(this._eGameMode, this.iStagePID);
			}
			if (this._eGameMode == Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR)
			{
				// The war step maps to a deck setting type by integer halving: steps 0 and 1 give
				// 1, and steps 2 and 3 give 2.
				int iPType = (int)(this.sWarMatchUser.byWarMatch_Step / 2 + 1);
				UI_DeckSetting.OpenDeck(this._eGameMode, iPType);
			}
			this.ClosePopup();
		}
	}

	[SerializeField]
	private Transform trans_Popup;

	[SerializeField]
	private UITexture Tex_User;

	[SerializeField]
	private UITexture Tex_Frame;

	[SerializeField]
	private UILabel Label_PID;

	[SerializeField]
	private UILabel Label_Level;

	[SerializeField]
	private UILabel Label_Name;

	[SerializeField]
	private UILabel Label_SummonersWarStep;

	[SerializeField]
	private UILabel Label_Rank;

	[SerializeField]
	private UILabel Label_BattlePower;

	[SerializeField]
	private UISprite Sprite_Background;

	[SerializeField]
	private FlexibleList2D UnitList;

	[SerializeField]
	private UIButton Button_Start;

	[SerializeField]
	private UILabel Label_Start;

	/// <summary>
	/// Set by the war and farm SetPopup overloads and reset by ClosePopup; OnGameStart and each
	/// slot's HP display read it.
	/// </summary>
	private Info_Map.EGAME_MODE_TYPE _eGameMode;

	private int iStagePID;

	private Vector3 vec_OffBattle = new Vector3(0f, -75f);

	private Vector3 vec_OnBattle = new Vector3(-30f, -75f);

	private Vector3 vec_Unit_10 = new Vector3(732f, 418f);

	private Vector3 vec_Unit_5 = new Vector3(732f, 290f);

	private Vector3 vec_Button_10 = new Vector3(370f, -144f);

	private Vector3 vec_Button_5 = new Vector3(370f, 0f);

	/// <summary>
	/// Filled once from the flexible list's create callback; the deck layout methods index it, with
	/// slot 0 kept for the summoner.
	/// </summary>
	private List<UI_MatchUserDeckSlot> lstUnitObject = new List<UI_MatchUserDeckSlot>();

	private BrivaFen.SArenaMatchUser sMatchInfo = default(BrivaFen.SArenaMatchUser);

	private BrivaFen.SRank sRankUserInfo = default(BrivaFen.SRank);

	private BrivaFen.SWarMatchUser sWarMatchUser = default(BrivaFen.SWarMatchUser);

	private BrivaFen.SFarmUser sExploreUserInfo = default(BrivaFen.SFarmUser);
}
