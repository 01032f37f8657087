/*
 * Runs the attendance tab: a scroll list of daily rewards, fed through IScrollCellDataLinker, and
 * a box that features an upcoming milestone reward. InitObject must run first to set up the scroll
 * panel and give the popup the panel's texture linker. Each Refresh reloads the list from
 * Info_Manager.Attendance, picks the featured index from the attendance count, fills the box and
 * the scroll, and requests the first claimable reward. _idxReqGetRewardItem remembers which row a
 * request was sent for, so that Recv_Rpy_Attendance_Reward_Item can mark that row as taken and
 * play its effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Event_Attend : CachingMonoBehaviour, IScrollCellDataLinker
{
	#region Remote
	[SerializeField]
	private UI_AttendReward_Popup		PopupObject;
	public UI_AttendReward_Popup m_RewardPopup { get { return PopupObject; } }
	[SerializeField]
	private UI_Event_Panel				Event_Main;
	public UI_Event_Panel m_Event_Main { get { return Event_Main; } }
	#endregion

	#region Local
	[SerializeField]
	private LastRewardUI				_lastReward;
	[SerializeField]
	private UIScrollPanel				_rewardScrollPanel;

	private List<Info_Attendance.SAttendance>
										_lstAttendanceReward = new List<Info_Attendance.SAttendance>();

	/// <summary>
	/// -1 means no request is pending. The reply handler ignores replies while this index is
	/// outside the list.
	/// </summary>
	private int							_idxReqGetRewardItem = -1;
	#endregion

	#region Properties
	public bool m_activeSelf { get { return cachingGO.activeSelf; } }
	#endregion



	#region Function
	#region Init
	public bool bInit { get { return _rewardScrollPanel.isInitialized; } }


	public void InitObject()
	{
		_rewardScrollPanel.InitScrollPanel(this);
		PopupObject.InitObject(_rewardScrollPanel.asyncTextureLinker);
	}
	#endregion

	#region On
	protected override void OnDestroy()
	{
		base.OnDestroy();

		_lastReward.Remove();
		_rewardScrollPanel = null;

		if (_lstAttendanceReward != null)
		{
			_lstAttendanceReward.Clear();
			_lstAttendanceReward = null;
		}
	}
	#endregion


	#region Public Method
	public void OpenAttendanceTab()
	{
		SetActive(true);
		// Reset before Refresh so a stale index is not reused. AutoRecieve inside Refresh may set
		// it again.
		_idxReqGetRewardItem = -1;
		Refresh();
	}

	public void Refresh()
	{
		_lstAttendanceReward = MonoSingleton<Info_Manager>.instance.Attendance.GetRewardList();

		AsyncTextureLink asyncLinker = _rewardScrollPanel.asyncTextureLinker;
		int iRewardCount = _lstAttendanceReward.Count;
		int iHighlightIdx = GetHighlightRewardIndex(MonoSingleton<Info_Manager>.instance.Attendance.GetAttendCount());

		// 일단 최근 아이템보상박스를 비활성화 처리한다.
		_lastReward.SetActive(iRewardCount > 0);
		// An empty list returns here, before the list is indexed.
		if (iRewardCount <= 0)
		{
			return;
		}

		BrivaFen.SAttendance_RewardList rewardInfo = _lstAttendanceReward[iHighlightIdx].sReward;
		// The index is zero-based, so the day passed is one higher.
		_lastReward.SetItemData(ref rewardInfo, iHighlightIdx + 1, asyncLinker);

		// 출석부 스크롤 표출
		if (_rewardScrollPanel != null)
			_rewardScrollPanel.SetData(iRewardCount);

		int iCountAttendance = MonoSingleton<Info_Manager>.instance.Attendance.GetAttendCount();
		_rewardScrollPanel.SetVisibleData(iCountAttendance, false);

		AutoRecieve();
	}

	public void CloseTab()
	{
		// If the popup is open, only the popup closes; a second call closes the tab.
		if (PopupObject.m_activeSelf)
			PopupObject.OnCloseGetItemPopup();
		else
		{
			if (_rewardScrollPanel != null)
				_rewardScrollPanel.OnClosePanel();

			SetActive(false);
		}
	}

	public void Recv_Rpy_Attendance_Reward_Item(BrivaFen.SItem _delta, byte _byObject)
	{
		if (_lstAttendanceReward == null || _idxReqGetRewardItem < 0 || _idxReqGetRewardItem >= _lstAttendanceReward.Count)
			return;

		Info_Attendance.SAttendance attendanceInfo = _lstAttendanceReward[_idxReqGetRewardItem];
		// The entry is copied out, both flags are changed, and it is written back so the list
		// keeps the change.
		attendanceInfo.bIsGet = true;
		attendanceInfo.bCanGet = false;
		_lstAttendanceReward[_idxReqGetRewardItem] = attendanceInfo;

		// The cast expects the cell at that index to be a UI_Attendance.
		UI_Attendance targetAttendance = (UI_Attendance)_rewardScrollPanel.GetScrollCell(_idxReqGetRewardItem);
		targetAttendance.PlayEffect(_delta, _byObject, attendanceInfo);
	}

	#endregion

	#region Private Method
	/// <summary>
	/// When nothing is claimable, the count drops by one so the last attended day is used. Counts
	/// below 6 feature index 6. Otherwise day count+1 is rounded up to the next milestone among 11,
	/// 14, 18, 21, 25 and 28, then made zero-based; count 8 gives 9, then 11, then index 10. A
	/// count at or above the list size logs an error and returns 0.
	/// </summary>
	private int GetHighlightRewardIndex(int iCurrentIndex)
	{
		if(_lstAttendanceReward.FindIndex(item => item.bCanGet == true) == -1)
		{
			iCurrentIndex--;
		}

		if (_lstAttendanceReward.Count > iCurrentIndex)
		{
			int idxHighlight = 0;
			if (iCurrentIndex < 6)
			{
				idxHighlight = 6;
			}
			else
			{
				int idx = iCurrentIndex + 1;
				switch (idx)
				{
				case 7: case 8: case 9: case 10:		idxHighlight = 11; break;
				case 11: case 12: case 13:				idxHighlight = 14; break;
				case 14: case 15: case 16: case 17:		idxHighlight = 18; break;
				case 18: case 19: case 20:				idxHighlight = 21; break;
				case 21: case 22: case 23: case 24:		idxHighlight = 25; break;
				case 25: case 26: case 27:				idxHighlight = 28; break; // 다음달 1일로 셋팅
				default:								idxHighlight = _lstAttendanceReward.Count; break; // 다음 28일보다 크다면 다음달 1일이 보이도록 셋팅
				}
				idxHighlight -= 1; // n일이기 때문에
			}
			return idxHighlight;
		}
		else
		{
			Debug.LogError(string.Format("error : GetHighlightReward method - iCurrentIndex({0}) is failed", iCurrentIndex));
			return 0;
		}
	}
	#endregion
	#endregion



	#region Interface Method
	// 해당 Method는 보상1일차~n일차까지의 스크롤입니다. 보상상자 아이콘을 클릭하면 상세정보가 팝업으로 출력됩니다.
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		// Cells of any other type are ignored.
		UI_Attendance targetObject = uiCell as UI_Attendance;

		if (targetObject == null)
		{
			return;
		}
		if (_lstAttendanceReward != null && idxItem >= 0 && idxItem < _lstAttendanceReward.Count)
		{
			targetObject.SetRewardInfo(_lstAttendanceReward[idxItem], idxItem);
		}
	}

	public void OnSelected(UIScrollCell uiCell, int idxItem, bool bJustRefreshData)
	{
		if (_lstAttendanceReward == null || idxItem < 0 || idxItem >= _lstAttendanceReward.Count)
			return;
		
		// A data-only refresh must not send requests or open popups.
		if (bJustRefreshData)
			return;

		Info_Attendance.SAttendance attendanceInfo = _lstAttendanceReward[idxItem];

		if (attendanceInfo.bCanGet)
		{
			// A claimable row sends the request. If sending returns false and the reward's VIP
			// level is above the user's grade, a cash-shop message is opened instead.
			if (MonoSingleton<Info_Manager>.instance.Attendance.Send_Req_Attendance_Reward_Item())
			{
				_idxReqGetRewardItem = idxItem;
			}
			else
			{
				if (attendanceInfo.sReward.byVIP > MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade)
				{
					// 이벤트 출석부 보상 수령은 VIP 등급이 부족함을 알려준다
					MonoSingleton<UI_PopupManager>.instance.OpenCashShopMSG("Toast80");
				}
			}
		}
		else if (attendanceInfo.sReward.byObject_type != 0)
		{
			// Rows with a non-zero object type open the item info popup. Rows with type 0 do
			// nothing when not claimable.
			UI_ItemInfoPopup itemInfoPopup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
			itemInfoPopup.SetPosition();
			itemInfoPopup.SetItemInfo(attendanceInfo.sReward.iPid, false);
		}
	}

	/// <summary>
	/// Requests only the first claimable row. The send call takes no index, so the row is
	/// remembered locally for the reply.
	/// </summary>
	public void AutoRecieve()
	{
		if (_lstAttendanceReward == null)
			return;

		int idx = _lstAttendanceReward.FindIndex(item => item.bCanGet == true);

		if (idx != -1)
		{
			if (MonoSingleton<Info_Manager>.instance.Attendance.Send_Req_Attendance_Reward_Item())
			{
				_idxReqGetRewardItem = idx;
			}
		}
	}
	#endregion



	#region Class
	[Serializable]
	public class LastRewardUI
	{
		[SerializeField]
		private GameObject				gObject;
		[SerializeField]
		private SRCardObjectCreator		uiItemIcon;
		[SerializeField]
		private UILabel					Label_Day;
		[SerializeField]
		private UILabel					Label_Name;
		[SerializeField]
		private GameObject				gIsCard;

		public void Remove()
		{
			gObject = null;
			uiItemIcon = null;
			Label_Day = null;
			Label_Name = null;
		}

		public void SetActive(bool bActive)
		{
			gObject.SetActive(bActive);
		}

		public void SetItemData(ref BrivaFen.SAttendance_RewardList _sInfo, int iDay, AsyncTextureLink asyncTexLinker)
		{
			if (_sInfo.iPid == 0)
			{
				gIsCard.SetActive(false);
				uiItemIcon.SetCardData(SRCardObject.ECARD_TYPE.EMPTY, 0, 0, (byte)0, (byte)0, true);
				Label_Name.text = string.Empty;
			}
			else if (_sInfo.byObject_type != 0)
			{
				gIsCard.SetActive(false);
				uiItemIcon.SetCardData(SRCardObject.ECARD_TYPE.ITEM, _sInfo.iPid, 0, (byte)0, (byte)0, true);
				Label_Name.text = string.Format("{0} {1}{2}", MonoSingleton<Info_Manager>.instance.String.GetString(MonoSingleton<Info_Manager>.instance.Item.FindItem(_sInfo.iPid).Name), _sInfo.iQty, MonoSingleton<Info_Manager>.instance.String.GetString("Popup15"));
			}
			else
			{
				gIsCard.SetActive(true);
				uiItemIcon.SetCardData(SRCardObject.ECARD_TYPE.CARD, _sInfo.iPid, 0, (byte)0, (byte)0, true);
				Label_Name.text = MonoSingleton<Info_Manager>.instance.Char.GetCharName(_sInfo.iPid);
			}
			Label_Day.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Attenance9"), iDay);
		}
	}
	#endregion
}
