/*
 * Drives the arena lobby panel. On activation it either requests the match-user list from the
 * server or fills the four pre-created opponent slots and the player's rank, tier and battle-power
 * display from Info_Manager's arena, deck and user data. Button handlers send server requests,
 * open the deck editor, market or rank panels, and show confirmation boxes for paid resets. The
 * confirm callbacks for those boxes check remaining uses and diamonds again before sending. ESC
 * closes the topmost open sub-popup before the panel itself, and the opponent slots exist only
 * after Awake has built them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;


//----------------------------------------------------------
public class UI_ArenaManager : PanelBase
{
	//----------------------------------------------------------
	// Defines
	public const byte MAX_ARENA_TRY = 5;
	private const int MAX_DEFENSE_UNIT = 10;
	/// <summary>
	/// Number of opponent slots built in Awake, and the count passed to GetMatchUserData.
	/// </summary>
	private const int MAX_MATCH_USER = 4;
	/// <summary>
	/// Filled in slot-creation order by onCreateMatchUserSlot, so entry i shows the i-th match
	/// returned by GetMatchUserData.
	/// </summary>
	private List<UI_ArenaUser>	_UserList = new List<UI_ArenaUser>();

	public UI_Arena_BattleRecord script_BattleRecord;
	[SerializeField]
	UI_Arena_RewardList RewardList;

	[SerializeField]
	UI_Popup_FirstPromotion _Popup_FirstPromotion;
	[SerializeField]
	UI_Popup_Promotion _Popup_Promotion;
	[SerializeField]
	UI_Popup_Demotion _Popup_Demotion;

	//----------------------------------------------------------
	// User RankInfo Manager
	[System.Serializable]
	struct User_RankInfo
	{
		[SerializeField]
		UILabel Label_Tear;
		[SerializeField]
		UISprite Sprite_Tear;
		[SerializeField]
		UI_ArenaRank Sprite_ArenaRank;
		[SerializeField]
		UILabel Label_Point;
		[SerializeField]
		UILabel Label_WinCount;
		[SerializeField]
		UILabel Label_LoseCount;
		[SerializeField]
		UILabel Label_RankRate;
		[SerializeField]
		UILabel Label_Rank;

		/// <summary>
		/// Only drops the references to the UI widgets; the panel's OnDestroy calls it.
		/// </summary>
		public void Release()
		{
			Label_Tear = null;
			Sprite_Tear = null;
			Sprite_ArenaRank = null;
			Label_Point = null;
			Label_WinCount = null;
			Label_LoseCount = null;
			Label_RankRate = null;
			Label_Rank = null;
		}

		/// <summary>
		/// Writes the shared arena info straight into the labels. Tier widgets are only touched for
		/// a nonzero tier, so with tier 0 they keep whatever they last showed.
		/// </summary>
		public void SetData()
		{
			Info_Arena info = Info_Manager.instance.Arena;

			byte tearIndex = info.ArenaTear;
			if (tearIndex > 0)
			{
				// Tiers are 1-based while the reward table is 0-based: tier 3 reads
				// ListArenaRewardData[2].
				Info_Reward.SArenaReward data = Info_Manager.instance.Reward.ListArenaRewardData[tearIndex - 1];

				Label_Tear.text = data.TearName;
				Info_Manager.instance.Reward.SetTearImg(Sprite_Tear, tearIndex);
				Sprite_ArenaRank.SetRank(data.TearNumber);
			}

			Label_Point.text = info.ArenaPoint.ToString();
			Label_WinCount.text = string.Format("{0} {1}", info.WinCount, Info_Manager.instance.String.GetString("Arena24"));
			Label_LoseCount.text = string.Format("{0} {1}", info.LoseCount, Info_Manager.instance.String.GetString("Arena25"));
			// One decimal place, e.g. a win rate of 62.34 shows as 62.3%.
			Label_RankRate.text = string.Format("{0:0.0}%", info.WinRate);
			Label_Rank.text = Info_Manager.instance.User.sUser.lArenaRank.ToString();
		}
	}

	[SerializeField]
	UITexture Tex_UserIcon;
	[SerializeField]
	UITexture Tex_UserFrame;
	[SerializeField]
	UILabel Label_BattlePower;
	[SerializeField]
	User_RankInfo _uiUserRankInfo;
	[SerializeField]
	FlexibleList2D _uiUserListMaker;

	[System.NonSerialized]
	public int DeffenseSummonerPID;

	//----------------------------------------------------------
	// Functions
	protected override void Awake()
	{
		base.Awake();

		// Builds the four slots once. Each created object goes through onCreateMatchUserSlot,
		// which starts it hidden until SetMatchUserData fills it.
		_uiUserListMaker.Create(MAX_MATCH_USER, onCreateMatchUserSlot);
	}

	void onCreateMatchUserSlot(int i, GameObject go)
	{
		var script = go.GetComponent<UI_ArenaUser>();
		script.SetActive(false);

		_UserList.Add(script);
	}

	//----------------------------------------------------------
	// Destroy Class
	protected override void OnDestroy()
	{
		script_BattleRecord = null;
		Tex_UserIcon = null;
		Tex_UserFrame = null;

		_UserList.Clear();
		_UserList = null;

		_uiUserRankInfo.Release();

		Label_BattlePower = null;
		_uiUserListMaker = null;

		_Popup_FirstPromotion = null;
		_Popup_Demotion = null;
		_Popup_Promotion = null;
		base.OnDestroy();
	}

	public override void ESCCloseEvent()
	{
		// The order sets the priority: battle record first, then reward list, then the
		// first-promotion, promotion and demotion popups. Only when none is open does ESC reach
		// the base panel handling.
		if (script_BattleRecord.activeSelf == true)
		{
			script_BattleRecord.CloseThisPopup();
		}
		else if (RewardList.activeSelf == true)
		{
			RewardList.OnClose();
		}
		else if (_Popup_FirstPromotion.activeSelf == true)
		{
			_Popup_FirstPromotion.Close();
		}
		else if (_Popup_Promotion.activeSelf == true)
		{
			_Popup_Promotion.Close();
		}
		else if (_Popup_Demotion.activeSelf == true)
		{
			_Popup_Demotion.Close();
		}
		else
		{
			base.ESCCloseEvent();
		}
	}

	public override void OpenPanel(bool _bOnReturn = false)
	{
		base.OpenPanel(_bOnReturn);

		// 공용정보 갱신.
		Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Arena_My_Info();
	}

	protected override void ActiveEvent()
	{
		Info_Arena info = Info_Manager.instance.Arena;
		// The rank-up check runs only after returning from an arena attack; OnUnitManage clears
		// isArenaDeckAtk, so returning from defense-deck editing skips it.
		if (Info_Manager.instance.Map.GetLastGameMode() == Info_Map.EGAME_MODE_TYPE.ARENA
			&& info.isArenaDeckAtk == true)
		{
			CheckBestRank();
		}

		if (info.userCount == 0) // 전투를 하지 않은 상태라면 UserList를 요청한다.
		{
			Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Arena_MatchUserList();
		}
		else
		{
			// With matches already cached, the panel is refreshed locally without a server round
			// trip.
			SetMatchUserData();
			UpdateInfo();
		}
		base.ActiveEvent();
	}

	public void CheckTearChange()
	{
		// All three checks run on every call. First promotion takes precedence over a normal
		// promotion, while demotion is tested separately, so a demotion popup can open in the same
		// call as a promotion popup.
		bool isFirstPromo = Info_Manager.instance.Arena.CheckFirstPromotion();
		bool isPromote = Info_Manager.instance.Arena.CheckPromotion();
		bool isDemote = Info_Manager.instance.Arena.CheckDemotion();

		if (isFirstPromo == true)
		{
			// 승급 팝업
			_Popup_FirstPromotion.Open();
		}
		else if (isPromote == true)
		{
			// 승급 팝업
			_Popup_Promotion.Open();
		}

		if (isDemote == true)
		{
			// 강등 팝업
			_Popup_Demotion.Open();
		}
	}

	public void UpdateInfo()
	{
		// 유저 랭크 정보.
		_uiUserRankInfo.SetData();

		// 모든 정석 병력의 합산 전투력 계산.
		int iBattlePower;
		// The returned flag reports whether the arena deck is full; iBattlePower receives the
		// summed unit power.
		bool bFullUnit = Info_Manager.instance.Deck.CalcArenaBattlePower(out iBattlePower);

		// PC Env Info
		int iCharPID = DeffenseSummonerPID;
		// A PID of zero or less means no defense summoner is set, so the current deck summoner is
		// used for the card lookup.
		if (iCharPID <= 0)
			iCharPID = Info_Manager.instance.Deck.CurrentSummoner.PID;

		if (bFullUnit == false)
		{
			// 합산된 병력의 전투력 + 지휘관카드 전투력이다.
			PlayerMyCharInfo pc = Info_Manager.instance.Card.GetMyCardByPID(iCharPID);
			// Commander card power is added only when the deck is not full.
			iBattlePower += pc.Calc_BattlePower_Card();
		}


		// 캐릭터, 프레임 등
		Info_User userUI = Info_Manager.instance.User;
		IconUtil.SetCharIconWithFrame(Tex_UserIcon, DeffenseSummonerPID, Tex_UserFrame, userUI.sUser.iFrameIcon_PID);



		// UI Data.
		Info_Manager.instance.String.SetLabel(Label_BattlePower, string.Format("Info3+{0}", iBattlePower));
	}

	/// <summary>
	/// Fills slot i with the i-th match's slot number and index, then hides the slots past the
	/// returned count; e.g. 3 matches leave the fourth slot inactive.
	/// </summary>
	public void SetMatchUserData()
	{
		//홀드중인 유저 리스트 ID 가져옴
		Info_Arena arenaHoldList = Info_Manager.instance.Arena;
		List<Info_Arena.SMatch> matchingDatas;

		// 매칭 유저 4명을 가져온다
		matchingDatas = arenaHoldList.GetMatchUserData(MAX_MATCH_USER);

		int i, j;
		//holdUserInfo Datas
		for (i = 0; i < matchingDatas.Count; i++)
		{
			UI_ArenaUser user = _UserList[i];
			Info_Arena.SMatch matchUser = matchingDatas[i];
			user.SetMatchUserData(matchUser.sMatchUser.bySlotNum, matchingDatas[i].index);
		}

		for (j = matchingDatas.Count; j < _UserList.Count; j++)
			_UserList[j].SetActive(false);
	}

	public void OnUnitManage()
	{
		// DeffenseSummoner 을 Current Summoner로 변경
		Info_Manager.instance.Arena.isArenaDeckAtk = false;
		// The defense summoner becomes the current one before the deck editor opens, and
		// isArenaDeckAtk false marks this as defense editing. UI_ArenaUser.OnFight opens the same
		// deck index 101 with the flag set true.
		Info_Manager.instance.Deck.CurrentSummoner.SetSummoner(DeffenseSummonerPID);
		UI_DeckSetting.OpenDeck(Info_Map.EGAME_MODE_TYPE.ARENA, 101);
	}

	public void OnMarket()
	{
		// Set before OpenPanel so they are in place when the market panel opens.
		Info_Manager.instance.Market._eCurrMarketType = Info_Market.EMARKET_TYPE.ARENA;
		UI_Market_Manager.bTopInfoOff = true;
		MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.MARKET);
	}

	public void OnUserMatch()
	{
		// 아레나 대전 유저 매칭 요청
		Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Arena_MatchUserList();
	}

	public void OnArenaTimeClear()
	{
		// Remaining resets are max count minus used count. With max 3 and 1 used, 2 remain, and
		// the box shows 2 as this use's number (used + 1).
		if (Info_Manager.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT) - Info_Manager.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT) > 0)
		{
			StringBuilder str = new StringBuilder();
			// The message is a '+'-separated run of string keys and values. The cost is formatted
			// with thousands separators, and the whole string goes to the message box as text
			// content.
			str.AppendFormat("{0}+{1}+{2}+\n", "Toast70", Info_Manager.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT) + 1, "Toast71");

			int cost = Info_Manager.instance.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT, 0);
			string costTo = Util.ConvNumberToStringWithComma(cost);
			str.AppendFormat("+{0}+{1}+{2}", "Toast68", "Toast69", costTo);

			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsgTextContent(UI_MsgBoxManager.EBUTTON_TYPE.YES_NO, str.ToString(), CheckArenaTimeClear);
		}
		else
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast2");
		}
	}
	void CheckArenaTimeClear()
	{
		// Runs only after the player confirms. Remaining uses and the diamond balance are checked
		// again at this point, and the VIP request is sent only if uses remain and the cost does
		// not exceed the diamonds.
		if (Info_Manager.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT) - Info_Manager.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT) == 0)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast3");
		}
		else if (Info_Manager.instance.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT, 0) > Info_Manager.instance.User.sUser.Dia)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast64");
		}
		else
		{
			Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_VIP((byte)Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT, 0);
		}
	}

	public void OnMatchRecharge()
	{
		StringBuilder str = new StringBuilder();
		// Unlike OnArenaTimeClear, the box opens without a remaining-use check; CheckMatchRecharge
		// applies that check on confirm.
		str.AppendFormat("{0}+{1}+{2}+\n", "Toast70", Info_Manager.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY) + 1, "Toast71");

		int cost = Info_Manager.instance.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY, 0);
		string costTo = Util.ConvNumberToStringWithComma(cost);
		str.AppendFormat("+{0}+{1}+{2}", "Toast72", "Toast69", costTo);
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsgTextContent(UI_MsgBoxManager.EBUTTON_TYPE.YES_NO, str.ToString(), CheckMatchRecharge);		
	}
	void CheckMatchRecharge()
	{
		// Same confirm-time checks as CheckArenaTimeClear, applied to the attempt-reset type.
		if (Info_Manager.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY) - Info_Manager.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY) == 0)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg(Info_Manager.instance.String.GetString("Toast3"));
		}
		else if (Info_Manager.instance.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY, 0) > Info_Manager.instance.User.sUser.Dia)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast64");
		}
		else
		{
			Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_VIP((byte)Info_VIP.EVIP_TYPE.RESET_ARENA_TRY, 0);
		}
	}

	// Arena Rank Button
	public void OnClickRankButton()
	{
		UI_RankManager.OpenRank(BrivaFen.ERANK_TYPE.ARENA);
	}

	// Level UP Check
	void CheckBestRank()
	{
		// The flag is cleared after opening, so the rank-up popup shows once per rank-up.
		if (Info_Manager.instance.User.bIsRankUp == true)
		{
			MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp.OpenRankUpPopup();
			Info_Manager.instance.User.bIsRankUp = false;
		}
	}

	public void OnClickBattleRecord()
	{
		// 아레나 대전기록
		Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Arena_Record();
	}

	public void OnRewardList()
	{
		// The rank is set before the list is activated.
		RewardList.SetRank();
		// RewardList Active
		RewardList.SetActive(true);
	}
}
