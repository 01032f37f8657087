/*
 * Stage detail popup. OpenStageInfoPopup pushes it onto the popup manager's call stack. For one
 * stage and game mode it fills the labels, clear stars, appearing monsters, radar graph, reward
 * slots and clear-ticket panel, then chooses which previous/next buttons to show. The
 * previous/next buttons reload the popup through SetStageInfo, so _iStagePID, _eNowGameMode,
 * _stageInfo and sStageClearInfo describe the stage on screen. The heroic recharge flow checks a
 * VIP purchase limit, asks for confirmation, checks diamonds and sends a request. Closing without
 * starting a game saves the chapter so the adventure panel reopens at it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using BrivaFen;

public class UI_StageInfoPopup : PopupBase, IScrollCellDataLinker
{
	[SerializeField]
	private UILabel Label_StageName;
	[SerializeField]
	private UILabel Label_Stamina;
	[SerializeField]
	private UILabel Label_JoinLimit;
	[SerializeField]
	private UILabel Label_Reward_Gold;
	[SerializeField]
	private UILabel Label_Reward_Exp;
	[SerializeField]
	private UILabel Label_StageInfo;

	[SerializeField]
	private GameObject StageClearLevel;

	[SerializeField]
	private UI_StageInfoClearTicket _clearTicket;

	[SerializeField]
	private GameObject Button_ReCharge;

	[SerializeField]
	private UIScrollPanel scroll_AppearMonster;
	[SerializeField]
	private FlexibleList2D AppearItem;
	[SerializeField]
	private UIRadarGraph rgAttribute;
	[SerializeField]
	private GameObject goAttributePopup;

	[SerializeField]
	private GameObject MoveButton;
	[SerializeField]
	private GameObject LeftButton;
	[SerializeField]
	private GameObject RightButton;

	private int _iStagePID;
	private Info_Map.EGAME_MODE_TYPE _eNowGameMode;
	private Info_Map.Master_Stage _stageInfo;

	/// <summary>
	/// Monster PIDs filled by GetherAllMonsters; their count sizes the scroll panel and SetCellData
	/// reads them by index.
	/// </summary>
	private List<int> lstMonster = new List<int>();

	/// <summary>
	/// Clear record of the current stage; an iStage_PID of 0 is treated as no record.
	/// </summary>
	private SStageState sStageClearInfo;
	
	/// <summary>
	/// Set only by OnStartGame, so ClosePopup skips restoring the adventure chapter when the deck
	/// screen is opening.
	/// </summary>
	private bool bOnStartGame = false;

	/// <summary>
	/// Slots created once by AppearItem in Awake; their count caps how many reward items can be
	/// shown.
	/// </summary>
	private List<UI_StageInfoRewardItemSlot> _lstRewardItemSlot = new List<UI_StageInfoRewardItemSlot>();


	public void OpenAttribute()
	{
		goAttributePopup.SetActive(true);
	}
	
	public void CloseAttribute()
	{
		goAttributePopup.SetActive(false);
	}

	public byte byClear_Count
	{
		get { return sStageClearInfo.byClear_Count; }
	}

	/// <summary>
	/// Starts hidden, binds the monster scroll panel to this linker and creates the reward slots
	/// once, so every later opening reuses them.
	/// </summary>
	void Awake()
	{
		SetActive(false);
		scroll_AppearMonster.InitScrollPanel(this);
		AppearItem.Create(onCreateRewardItemSlot);
		_clearTicket.InitObject(this);
	}
	
	void onCreateRewardItemSlot(int i, GameObject go)
	{
		_lstRewardItemSlot.Add(go.GetComponent<UI_StageInfoRewardItemSlot>());
	}

	protected override void OnDestroy()
	{
		Label_StageName = null;
		Label_Stamina = null;
		Label_JoinLimit = null;
		Label_Reward_Gold = null;
		Label_Reward_Exp = null;
		Label_StageInfo = null;
		StageClearLevel = null;
		_clearTicket = null;
		Button_ReCharge = null;
		AppearItem = null;
		_stageInfo = null;
		scroll_AppearMonster = null;
		goAttributePopup = null;
		rgAttribute = null;
		lstMonster.Clear(); lstMonster = null;
		_lstRewardItemSlot.Clear(); _lstRewardItemSlot = null;

		base.OnDestroy();
	}

	/// <summary>
	/// Resets the attribute popup and bOnStartGame left over from a previous opening before loading
	/// the stage.
	/// </summary>
	public void OpenStageInfoPopup(int stagePID, Info_Map.EGAME_MODE_TYPE gameMode)
	{
		CloseAttribute();
		bOnStartGame = false;
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		SetActive(true);
		SetStageInfo(stagePID, gameMode);
	}

	public override void ClosePopup()
	{
		_clearTicket.CloseClearTicket();
		scroll_AppearMonster.OnClosePanel();

		// Runs only when the player backs out, not after OnStartGame has already opened the deck
		// screen.
		if(bOnStartGame == false) CheckAdventureModeChapter();

		base.ClosePopup();
	}

	/// <summary>
	/// Re-reads the clear record, then redraws the retry count, recharge button, stars and ticket
	/// panel; called on load and after a ticket result.
	/// </summary>
	public void RefreshClearInfo()
	{
		sStageClearInfo = MonoSingleton<Info_Manager>.instance.Map.GetStageClearInfo(_iStagePID, _eNowGameMode);

		// 재도전 횟수
		if(_eNowGameMode == Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
		{
			Label_JoinLimit.gameObject.SetActive(true);

			if(sStageClearInfo.iStage_PID != 0)
			{
				int iCount = sStageClearInfo.byClear_Count;

				// A count of 0 turns the label red and shows the recharge button; any other count
				// shows in white without it.
				if(iCount == 0)
				{
					Label_JoinLimit.color = Color.red;
					Button_ReCharge.SetActive(true);
				}
				else
				{
					Label_JoinLimit.color = Color.white;
					Button_ReCharge.SetActive(false);
				}
				Label_JoinLimit.text = iCount.ToString();
			}
			else
			{
				// With no clear record the label shows the literal 3 and recharging is hidden.
				Label_JoinLimit.text = "3";
				Button_ReCharge.SetActive(false);
			}
		}
		else
		{
			Label_JoinLimit.gameObject.SetActive(false);
			Button_ReCharge.SetActive(false);
		}

		// Stars default to 0 when the stage has no clear record.
		byte bStar_Count = 0;
		if(sStageClearInfo.iStage_PID != 0) 
		{
			bStar_Count = sStageClearInfo.byStar_Count;
		}

		// 클리어 별표 갯수
		SetClearStar(bStar_Count);

		_clearTicket.RefreshClearTicketData();
	}

	void SetStageInfo(int stagePID, Info_Map.EGAME_MODE_TYPE gameMode)
	{
		_eNowGameMode = gameMode;
		_iStagePID = stagePID;
		// _stageInfo must be loaded before the label, monster and reward steps below, which all
		// read it.
		_stageInfo = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(_eNowGameMode, _iStagePID);

		// 스테이지 이름
		UICommon.SetDeckName(Label_StageName, _eNowGameMode, _iStagePID);

		// 스테미너
		Label_Stamina.text = _stageInfo.iUse_Stemina.ToString();

		// 스테이지 설명
		switch (_eNowGameMode)
		{
		case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
		case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_StageInfo, _stageInfo.StageDescKey);
			break;
		default:
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_StageInfo, _stageInfo.StageDescKey);
			break;
		}

		// 등장 몬스터들
		SetStageMonsterInfo();

		// 보상
		SetStageReward();

		// 별표 갯수, 재도전횟수
		RefreshClearInfo();
		
		// Reads the star count from sStageClearInfo, so it must come after RefreshClearInfo.
		_clearTicket.OnClearTicket(_eNowGameMode, _iStagePID, _stageInfo.iUse_Stemina, sStageClearInfo.byStar_Count);
		
		InitMoveButton();
	}

	/// <summary>
	/// Sprites Clear0 to Clear2 light when iStarCount reaches their index plus one; for example, 2
	/// stars light Clear0 and Clear1 and hide Clear2. Modes not listed hide the whole star group.
	/// </summary>
	void SetClearStar(int iStarCount)
	{
		if (_eNowGameMode == Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC ||
			_eNowGameMode == Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL ||
			_eNowGameMode == Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1 ||
			_eNowGameMode == Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2 ||
			_eNowGameMode == Info_Map.EGAME_MODE_TYPE.HERO_TEST1 ||
			_eNowGameMode == Info_Map.EGAME_MODE_TYPE.HERO_TEST2 ||
			_eNowGameMode == Info_Map.EGAME_MODE_TYPE.HERO_TEST3)
		{
			StageClearLevel.SetActive(true);
			Transform trans_Parent = StageClearLevel.transform;
			
			for (int i = 0; i < 3; ++i)
			{
				string strSpriteName = string.Format("Clear{0}/Sprite", i);
				trans_Parent.FindChild(strSpriteName).gameObject.SetActive(iStarCount >= i + 1);
			}
		}
		else
		{
			StageClearLevel.SetActive(false);
		}
	}

	void SetStageMonsterInfo()
	{
		// Fills lstMonster by ref and returns the list that is passed to the radar graph.
		List<int> radarMonList = _stageInfo.Monster.GetherAllMonsters(ref lstMonster);

		scroll_AppearMonster.SetData(lstMonster.Count);

		//Stage 캐릭터 능력치 레이더 그래프 표시
		rgAttribute.OnDraw(radarMonList);
	}

	void SetStageReward()
	{
		Util.SetLabelTextAsSortOfMoney(Label_Reward_Gold, _stageInfo.CalcStageMonsterRewardGold());
		Label_Reward_Exp.text = _stageInfo.Reward.iUser_Exp.ToString();

		
		List<int> lstRewardItems = _stageInfo.Get_RewardItemPID_List();

		int rewardItemCount = _lstRewardItemSlot.Count;
		// Fills as many slots as both lists allow; for example, 2 items and 4 slots fill 2 slots
		// and hide the other 2, while 5 items and 4 slots fill all 4.
		int itemCount = Mathf.Min(lstRewardItems.Count, rewardItemCount);

		int i = 0;
		for( ;i < itemCount; ++i)
		{
			_lstRewardItemSlot[i].SetData(lstRewardItems[i]);
		}
		// i carries over from the first loop, so only the unused slots are hidden.
		for( ; i < rewardItemCount; ++i)
		{
			_lstRewardItemSlot[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Stamina is checked before level; either shortfall opens a prompt and leaves this popup open.
	/// </summary>
	public void OnStartGame()
	{
		if(_stageInfo.iUse_Stemina > MonoSingleton<Info_Manager>.instance.User.sUser.Stamina ) {
			MonoSingleton<UI_PopupManager>.instance.OpenBuyStamina();
			return ;
			
		}
		else if( _stageInfo.byRequire_Level > MonoSingleton<Info_Manager>.instance.User.GetLevel() ) {			
			MonoSingleton<UI_PopupManager>.instance.OpenLevelLimitToastMsg(_stageInfo.byRequire_Level);
			return;						
		}
		
		UI_DeckSetting.OpenDeck(_eNowGameMode, _iStagePID);
		// Set before ClosePopup so that the chapter restore is skipped.
		bOnStartGame = true;
		ClosePopup();
	}

	/// <summary>
	/// The confirmation shows iMaxCnt - iHeroChargeCnt as remaining purchases; for example, a max
	/// of 5 with 2 used shows 3 of 5. At or over the limit, a toast opens when GetNextVIPGrade
	/// returns -1; otherwise the needed VIP grade is shown.
	/// </summary>
	public void OnIsBuyRecharge()
	{
		int iVIPCost = MonoSingleton<Info_Manager>.instance.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_HERO_TRY, _iStagePID);
		int iHeroChargeCnt = MonoSingleton<Info_Manager>.instance.Map.GetHeroChargeCount(_iStagePID);
		int iMaxCnt = MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.RESET_HERO_TRY);

		// 구매가능 횟수를 초과하였는가?
		if(iMaxCnt <= iHeroChargeCnt)
		{
			int toVIPGrade = MonoSingleton<Info_Manager>.instance.VIP.GetNextVIPGrade(Info_VIP.EVIP_TYPE.RESET_HERO_TRY);

			if(toVIPGrade == -1)
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast3");
			else
				MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(toVIPGrade);

			return;
		}

		StringBuilder strContent = new StringBuilder();
		System.String sReChargeCost = Util.ConvNumberToStringWithComma(iVIPCost);

		strContent.AppendFormat(MonoSingleton<Info_Manager>.instance.String.GetString("Adventure13"), sReChargeCost, iMaxCnt - iHeroChargeCnt, iMaxCnt);
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsgTextContentWithNoStringConv(UI_MsgBoxManager.EBUTTON_TYPE.CHECK, strContent, CheckTryRecharge);
	}

	/// <summary>
	/// Confirmation callback. It re-checks the charge count against the current VIP info's
	/// iMaxCnt_Reset_Hero_Try, then checks diamonds, before sending the VIP request for this stage.
	/// </summary>
	void CheckTryRecharge()
	{
		int iHeroChargeCnt = MonoSingleton<Info_Manager>.instance.Map.GetHeroChargeCount(_iStagePID);
		
		if(iHeroChargeCnt == MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo().iMaxCnt_Reset_Hero_Try)
		{
			//구매 가능 횟수
			int iVIPGrade = MonoSingleton<Info_Manager>.instance.VIP.GetNextVIPGrade(Info_VIP.EVIP_TYPE.RESET_HERO_TRY);
			MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(iVIPGrade);

			return ;
		}

		int iVIPCost = MonoSingleton<Info_Manager>.instance.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_HERO_TRY, _iStagePID);
		if(iVIPCost > MonoSingleton<Info_Manager>.instance.User.sUser.Dia)
		{
			MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(UI_MsgBoxManager.EBOX_TYPE.CHECK);

			return ;
		}

		// 구매 요청
		Singleton<NetManager_GS>.instance.Send_Req_VIP((byte)Info_VIP.EVIP_TYPE.RESET_HERO_TRY, _iStagePID);
	}
	
	/// <summary>
	/// Only campaign modes show navigation. Left shows when the previous stage PID is positive.
	/// Right shows for any chapter before the last cleared one. In the last cleared chapter, Right
	/// shows when the last cleared PID is at or past this stage, or else when it differs from the
	/// previous stage. For example, last cleared 105 with current 106 and previous 105 hides Right.
	/// </summary>
	void InitMoveButton()
	{
		if (_eNowGameMode == Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC ||
			_eNowGameMode == Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL)
		{
			Info_Map infoMap = MonoSingleton<Info_Manager>.instance.Map;

			int iChapter = _stageInfo.iChapterIndex;
			int prev = MonoSingleton<Info_Manager>.instance.Map.GetPrevStagePID(_iStagePID, _eNowGameMode);
			LeftButton.SetActive(prev > 0);
			int lastChapterIndex = infoMap.GetLastClearChapterIndex(_eNowGameMode);

			if (iChapter == lastChapterIndex)
			{
				int lastStageIndex = infoMap.GetLastClearStagePID(_eNowGameMode);
				if (lastStageIndex >= _iStagePID)
				{
					RightButton.SetActive(true);
				}
				else
				{
					RightButton.SetActive(lastStageIndex != prev);
				}
			}
			else
			{
				RightButton.SetActive(iChapter < lastChapterIndex);
			}

			MoveButton.SetActive(true);
		}
		else
		{
			MoveButton.SetActive(false);
		}
	}

	/// <summary>
	/// Reloads every section, including clear info and buttons, for the neighbouring stage through
	/// SetStageInfo.
	/// </summary>
	public void MovePrevStage()
	{
		int prevStageIndex = MonoSingleton<Info_Manager>.instance.Map.GetPrevStagePID(_iStagePID, _eNowGameMode);
		SetStageInfo(prevStageIndex, _eNowGameMode);
	}

	public void MoveNextStage()
	{
		int nextStageIndex = MonoSingleton<Info_Manager>.instance.Map.GetNextStagePID(_eNowGameMode, _iStagePID);
		SetStageInfo(nextStageIndex, _eNowGameMode);
	}

	// 모험모드로 되돌아갈때 챕터를 유지하기위한 로직
	void CheckAdventureModeChapter()
	{
		// MoveButton is active only for campaign modes, so the chapter is saved and the panel
		// moved only for those modes.
		if (MoveButton.activeSelf == true)
		{
			MonoSingleton<Info_Manager>.instance.Map.SaveChapterIndex(_eNowGameMode, _stageInfo.iChapterIndex);
			MonoSingleton<PanelManager>.instance.Adventure.onMovePanel_AtChapter(_stageInfo.iChapterIndex);
		}
	}

	#region IScrollCellDataLinker implements
	/// <summary>
	/// Called by scroll_AppearMonster for each cell; a cell that is not a UI_StageChar, or an index
	/// past lstMonster, is left unchanged.
	/// </summary>
	public void SetCellData (UIScrollCell uiCell, int idxItem)
	{
		UI_StageChar uiMonster = uiCell as UI_StageChar;
		if ( uiMonster != null && lstMonster.Count > idxItem ) {
			Info_Map.Master_StageMonster stageMonsters = _stageInfo.Monster;
			uiMonster.SetStageChar(Def.EDECKSLOT_TYPE.CARD, idxItem, lstMonster[idxItem], stageMonsters);
		}
	}
	#endregion

	/// <summary>
	/// Refreshes counts and the ticket panel first, so they match the result before the result
	/// popup opens.
	/// </summary>
	public void Recv_Rpy_ClearTicket(byte byClearTicketCnt, int iShowGold, int iShowExp, List<Info_Item.Item_ClearTicketResult> lstClearTicketResult)
	{
		// 티켓 관련 정보 갱신
		RefreshClearInfo();

		// 결과창 팝업
		MonoSingleton<UI_PopupManager>.instance.Popup_ClearTicketResult.OpenPopup(byClearTicketCnt, iShowGold, iShowExp, lstClearTicketResult);
	}
}
