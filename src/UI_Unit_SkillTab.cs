/*
 * Shows the skill list of one card with the user's skill points, refill countdown and buy-points
 * button. Through IScrollCellDataLinker, the scroll panel calls SetCellData for each cell, which
 * fills a UI_Unit_SkillCard from _cardDataRef and the shared tooltip. InitObject must run first,
 * since it sets up the list and tooltip and registers RefreshSkillPointTime with a repeating time
 * worker. OpenSkillTab starts the worker and CloseSkillTab stops it, so the countdown updates only
 * while the tab is open.
 */
using UnityEngine;

public class UI_Unit_SkillTab : CachingMonoBehaviour, IScrollCellDataLinker {
    // ==================================== Member Field ===================================
    [SerializeField]
	private UILabel				Label_RefillTime;
    [SerializeField]
    private UILabel             Label_SkillPoint;
    [SerializeField]
    private UILabel             Label_MaxSkillPoint;

	[SerializeField]
	private GameObject			    Button_BuySkillPoint;

	[SerializeField]
	private UIScrollPanel           _uiSkillList;
	[SerializeField]
	private UI_Unit_SkillTooltipSimple _uiSkillTooltip;

	// ==================================== Member Function ===================================
    private LocalRefeatingTimeWork timeWorker;

	private bool					_isInitObject = false;
	public bool m_CheckInit { get { return _isInitObject; } }

    protected override void OnDestroy()
	{
        Label_RefillTime = null;
        Label_SkillPoint = null;
        Label_MaxSkillPoint = null;

        Button_BuySkillPoint = null;

		_uiSkillList = null;
		_uiSkillTooltip = null;

        _cardDataRef = null;
        timeWorker.Dispose();
        timeWorker = null;

        base.OnDestroy();
	}

	public void InitObject()
	{
		if (_isInitObject) return;
		_isInitObject = true;

		if (_uiSkillList != null)
		{
			_uiSkillList.InitScrollPanel(this);
		}

		if (_uiSkillTooltip != null)
		{
			_uiSkillTooltip.Init();
		}

        // The worker calls RefreshSkillPointTime repeatedly while it is switched on; OpenSkillTab
        // turns it on and CloseSkillTab turns it off.
        timeWorker = new LocalRefeatingTimeWork(this);
        timeWorker.InsertWork(RefreshSkillPointTime, null);
	}

	private UI_Unit_CardInfoData _cardDataRef = null;
	public void OpenSkillTab(UI_Unit_CardInfoData cardData)
	{
		SetActive(true);
		
		_cardDataRef = cardData;
		RefreshSkillTab();

        timeWorker.OnRefeating();
	}

	public void CloseSkillTab()
	{
        // 툴팁이 켜져있는경우 닫는다.
        if(_uiSkillTooltip != null && _uiSkillTooltip.isOpen )
            _uiSkillTooltip.CloseTooltip();
        timeWorker.OffRefeating(); 

		SetActive(false);
	}

	// 스킬 리스트를 갱신한다.
	public void RefreshSkillTab()
	{
        SetSkillPoint();
		// Rebuilds the list with one cell per skill in the card data; each visible cell is filled
		// through SetCellData.
		_uiSkillList.SetData(_cardDataRef.iSkillCount, -1, false);
	}

    public void SetSkillPoint()
    {
        if (Label_SkillPoint == null)
                    return;
        Info_Manager inst = MonoSingleton<Info_Manager>.instance;
        int nPoint = inst.User.sUser.SkillPoint;
        Label_SkillPoint.text = nPoint.ToString();
        Label_MaxSkillPoint.text = string.Format("/ {0}", inst.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.MAX_SKILL_POINT));
        // The buy button appears only when the user has no skill points left.
        Button_BuySkillPoint.SetActive(nPoint == 0);
    }

	// 스킬 포인트 갱신
    private void RefreshSkillPointTime(TimeWork work)
	{
        SetSkillPoint();
        int iSkillMaxPoint = MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.MAX_SKILL_POINT);
        // The countdown is shown only while the skill-point timer is still running and the points
        // are below the VIP maximum; otherwise the label is cleared.
        if (!MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.SKILLPOINT) && MonoSingleton<Info_Manager>.instance.User.sUser.SkillPoint < iSkillMaxPoint)
        {
            Label_RefillTime.text = MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.SKILLPOINT, TimeWork.ETIME_FORMAT.HH_MM_SS);
        }
        else
        {
            Label_RefillTime.text = string.Empty;
        }
	}

    // 스킬 포인트 구매 버튼입니다.
    public void OnRechargeSkillPoint()
    {
        Info_Manager inst = MonoSingleton<Info_Manager>.instance;
        int iNeedDia = inst.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.BUY_SKILL_POINT, 0);
		// The diamond cost is checked first, so a user short of diamonds gets the buy-diamond
		// popup even when no purchases are left.
		if (iNeedDia > inst.User.sUser.Dia)
		{ // 다이아 부족
			MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(UI_MsgBoxManager.EBOX_TYPE.OK_CANCEL);
		}
        else
        {
            int iMax = inst.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.BUY_SKILL_POINT);
			int iNowCnt = (int)inst.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_SKILL_POINT);

			// A maximum of 0 means the current VIP grade allows no purchases, so the popup names
			// the next grade that does.
			if (iMax == 0)
			{ // max 0 일때 VIP 요구
				int iNext = MonoSingleton<Info_Manager>.instance.VIP.GetNextVIPGrade(Info_VIP.EVIP_TYPE.BUY_SKILL_POINT);
				MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(iNext, null);
				return;
			}

            // The message shows purchases left over the maximum. For example, a maximum of 5 with
            // 2 used shows "3/5" followed by the diamond cost.
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.OK_CANCEL,
																	  iMax - iNowCnt + "/" + iMax + "\n" + iNeedDia + "+" + "Toast59",
				()=>{
                    // The used count was read when the box opened. If it has reached the maximum,
                    // confirming only shows a toast and sends no request.
                    if (iNowCnt >= iMax)
					{
						MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast13", 0.5f);
						return;
					}

                    Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_VIP(2, 0); // 구매형
				}, null);
        }
    }

    // 스킬포인트 구매 완료
    public void Recv_Rpy_VIP_BuySkillPoint()
    {
        SetSkillPoint();
    }


	public void Recv_Rpy_Char_SkillUp()
    {
		RefreshSkillTab();
    }

    // =============================== Scroll Cell ===================================
    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
		// Cells of any other type are ignored, and indexes with no skill data leave the cell
		// unchanged.
		UI_Unit_SkillCard uiSkillCard = uiCell as UI_Unit_SkillCard;
		if (uiSkillCard == null)
			return;

		UI_Unit_CardInfoData.SkillData skillData = _cardDataRef[idxItem];
		if (skillData != null)
		{
			uiSkillCard.SetSkillCard(_cardDataRef, skillData, _uiSkillTooltip);
		}
    }
}
