/*
 * Clear ticket panel of the stage info popup: shows the ticket count, the refill timer and how
 * many runs the multi-use button performs, and sends clear ticket or purchase requests. InitObject
 * must run first; it creates a time worker that calls SetTimeLabel. The worker stays off until
 * OnClearTicket stores the stage data and turns it on, and CloseClearTicket turns it off again.
 * The buttons route through UseClearTicket, which checks stars, per-mode counts, VIP rights,
 * tickets and stamina in turn before sending.
 */
using System;

using UnityEngine;

public class UI_StageInfoClearTicket : CachingMonoBehaviour
{
	[SerializeField] UILabel		Label_RefillTime;
	[SerializeField] UILabel		Label_TicketCount;
	[SerializeField] UILabel		Label_ClearTicket10;

	[SerializeField] GameObject		gLimitObject;
	[SerializeField] GameObject		gUnlimitObject;

	/// <summary>
	/// Source of the heroic mode clear count, used both for display and for limits.
	/// </summary>
	UI_StageInfoPopup		_popupStageInfo;

	LocalRefeatingTimeWork	_localTimeWorker;

	Info_Map.EGAME_MODE_TYPE	_eGameMode;
	int						_iStagePID;
	byte					_byStageClearStarCount;
	int						_iStageUseStemina;

	public void InitObject(UI_StageInfoPopup uiPopup)
	{
		_popupStageInfo = uiPopup;
		_localTimeWorker = new LocalRefeatingTimeWork(this);
		_localTimeWorker.InsertWork(new TimeWork.AtTimeMethod(SetTimeLabel), null);
		_localTimeWorker.OffRefeating();
	}

	protected override void OnDestroy ()
	{
		Label_RefillTime = null;
		Label_TicketCount = null;
		Label_ClearTicket10 = null;
		_popupStageInfo = null;
		base.OnDestroy ();
	}

	public void OnClearTicket(Info_Map.EGAME_MODE_TYPE gameMode, int stagePID, int iUse_Stemina, byte byStar_Count)
	{
		SetClearTicketData(gameMode, stagePID, iUse_Stemina, byStar_Count);
		_localTimeWorker.OnRefeating();
	}

	public void CloseClearTicket()
	{
		_localTimeWorker.OffRefeating();
	}

	/// <summary>
	/// 화면갱신
	/// </summary>
	public void RefreshClearTicketData()
	{
		// The ticket count is shown against a fixed 10, e.g. 3/10.
		Label_TicketCount.text = string.Format("{0}/{1}", MonoSingleton<Info_Manager>.instance.User.sClearTicket.m_iClearTicket, 10);

		// Number of runs the multi-use button performs in the current mode: 10 for normal, the
		// popup's clear count for heroic, and the weekday clear count capped at 2 for rift and at
		// 5 for hero test; other modes leave 0.
		int iClearSigh10 = 0;

		switch(_eGameMode)
		{
			case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL: // 일반
				iClearSigh10 = 10;
				break;
			case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC: // 영웅
				iClearSigh10 = _popupStageInfo.byClear_Count;
				break;
			case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1: // 차원의 틈1
			case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2: // 차원의 틈2
				iClearSigh10 = MonoSingleton<Info_Manager>.instance.Map.GetStageWeekdayClearCount(_eGameMode);
				iClearSigh10 = iClearSigh10 > 2 ? 2 : iClearSigh10;
				break;
			case Info_Map.EGAME_MODE_TYPE.HERO_TEST1: // 영웅의 증표
			case Info_Map.EGAME_MODE_TYPE.HERO_TEST2:
			case Info_Map.EGAME_MODE_TYPE.HERO_TEST3:
				iClearSigh10 = MonoSingleton<Info_Manager>.instance.Map.GetStageWeekdayClearCount(_eGameMode);
				iClearSigh10 = iClearSigh10 > 5 ? 5 : iClearSigh10;
				break;
		}

		// The count is appended to a string key that is passed to SetLabel.
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_ClearTicket10, string.Format("Item_Name284+X{0}", iClearSigh10));
	}

	/// <summary>
	/// 초기화
	/// </summary>
	public void SetClearTicketData(Info_Map.EGAME_MODE_TYPE gameMode, int stagePID, int iUse_Stemina, byte byStar_Count)
	{
		_eGameMode = gameMode;
		_iStagePID = stagePID;
		_iStageUseStemina = iUse_Stemina;
		_byStageClearStarCount = byStar_Count;

		Info_VIP.Master_VIP vipMasterData = MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo();

		// Exactly one of the limited and unlimited objects is active; UseClearTicket reads the
		// unlimited object's state to skip the ticket check.
		gLimitObject.SetActive(!vipMasterData.bTF_Use_Clearticket_Unlimited);
		gUnlimitObject.SetActive(vipMasterData.bTF_Use_Clearticket_Unlimited);
	}

	private void UseClearTicket(byte byCount)
	{
		// Any run needs a three-star clear of the stage.
		if(_byStageClearStarCount < 3)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast86", 1f, null); // 3성 클리어 미달
			return;
		}

		Info_VIP			infoVIP = MonoSingleton<Info_Manager>.instance.VIP;

		// Heroic rejects requests above the popup's clear count. Rift and hero test first need the
		// VIP right, then a remaining weekday count above zero and at least the request. Normal
		// has no count check here.
		switch(_eGameMode)
		{
			case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC: // 영웅
				if(_popupStageInfo.byClear_Count < byCount)
				{
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast26", 1f, null); // 범위 이상 적용 안됨
					return;
				}
				break;
			case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1: // 차원의 틈1
			case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2: // 차원의 틈2
			case Info_Map.EGAME_MODE_TYPE.HERO_TEST1: // 영웅의 증표
			case Info_Map.EGAME_MODE_TYPE.HERO_TEST2:
			case Info_Map.EGAME_MODE_TYPE.HERO_TEST3:
				if(infoVIP.GetVIPInfo().bTF_Use_Clearticket == false)
				{
					int iVIP_Grade = infoVIP.GetNextVIPGrade(Info_VIP.EVIP_TYPE.USE_CLEAR_TICKET);
					MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(iVIP_Grade, null);
					return;
				}

				byte byClearCount = MonoSingleton<Info_Manager>.instance.Map.GetStageWeekdayClearCount(_eGameMode);
				if(byClearCount < byCount || 0 >= byClearCount)
				{
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast26", 1f, null); // 범위 이상 적용 안됨
					return;
				}
				break;
		}

		// Any request for more than one run also needs the VIP right for multi use.
		if(byCount > 1 && infoVIP.GetVIPInfo().bTF_Use_Clearticket_10 == false)
		{
			int iVIP_Grade = infoVIP.GetNextVIPGrade(Info_VIP.EVIP_TYPE.USE_CLEAR_TICKET_10);
			MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(iVIP_Grade, null);
			return;
		}

		if(gUnlimitObject.activeSelf == false && 	// 무제한 사용 가능여부
			MonoSingleton<Info_Manager>.instance.User.sClearTicket.m_iClearTicket <= 0)	// 가진 초기화권
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast89", 1f, null); // 초기화권 없다
			return;
		}

		// Stamina must cover every run: 6 per run with byCount 10 needs 60; otherwise the stamina
		// purchase popup opens.
		if(MonoSingleton<Info_Manager>.instance.User.sUser.Stamina < (_iStageUseStemina * byCount))
		{
			MonoSingleton<UI_PopupManager>.instance.OpenBuyStamina();
			return;
		}

		// The stage PID, mode and run count are sent to the server; nothing local changes here.
		Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_ClearTicket(_iStagePID, (byte)_eGameMode, byCount);
	}

	/// <summary>
	/// Timer tick: shows the remaining refill time while the ticket timer runs, blanks it once the
	/// timer has ended, then refreshes the counts.
	/// </summary>
	private void SetTimeLabel(TimeWork work)
	{
		if(!MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.CLEARTICKET))
		{
			Label_RefillTime.text = MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.CLEARTICKET, TimeWork.ETIME_FORMAT.HH_MM_SS);
		}
		else
		{
			Label_RefillTime.text = string.Empty;
		}

		RefreshClearTicketData();
	}

	// 1
	public void OnClickClearTicket()
	{
		UseClearTicket(1);
	}

	// 10
	public void OnClickClearTicket10()
	{
		// Normal requests 10 runs, heroic its clear count, and rift and hero test the weekday
		// clear count; other modes do nothing.
		switch(_eGameMode)
		{
			case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL: // 일반
				UseClearTicket(10);
				break;
			case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC: // 영웅
				byte iClearCount = _popupStageInfo.byClear_Count;
				UseClearTicket(iClearCount);
				break;
			case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1: // 차원의 틈1
			case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
			case Info_Map.EGAME_MODE_TYPE.HERO_TEST1: // 영웅의 증표
			case Info_Map.EGAME_MODE_TYPE.HERO_TEST2:
			case Info_Map.EGAME_MODE_TYPE.HERO_TEST3:
				byte byMaxClearCount = MonoSingleton<Info_Manager>.instance.Map.GetStageWeekdayClearCount(_eGameMode);
				UseClearTicket(byMaxClearCount);
				break;
		}
	}

	public void OnClickBuyClearTicket()
	{
		Info_VIP infoVip = MonoSingleton<Info_Manager>.instance.VIP;

		int buyCount = infoVip.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.BUY_CLEAR_TICKET);
		long clearticketCount = infoVip.GetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_CLEAR_TICKET);

		// Buying stops once the purchase count for the current VIP level has reached its maximum.
		if(clearticketCount >= buyCount)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast3", 1f, null);
			return;
		}

		int iCost = infoVip.GetVIPCost(Info_VIP.EVIP_TYPE.BUY_CLEAR_TICKET, 0);
		// The cost is joined to the message key after "&".
		string costMsg = string.Format("Toast88&{0}", iCost);

		// On Yes, diamonds are checked against the cost: too few opens the diamond purchase popup,
		// otherwise the VIP purchase request is sent.
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.Yes_No, costMsg, () =>
			{
				//보유 다이아 검증
				if(iCost > MonoSingleton<Info_Manager>.instance.User.sUser.Dia)
				{
					MonoSingleton<UI_PopupManager>.instance.OpenBuyDia((UI_UseDiaPopup.REFRESH_METHOD)null);
				}
				else
				{
					Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_VIP(6, (int)0);
				}
			}, null);
	}
}
