/*
 * Runs the mission panel, with an achievement tab and a daily tab, and the popup shown after a
 * reward is claimed. The static OpenMissionPanel stores the tab in eNowtype, opens the panel and
 * asks the server for the list. ActiveEvent and Refresh rebuild the list from eNowtype through
 * SortMissionList. That method orders claimable missions first, then unmet but available ones,
 * then mission 17 when it is met in state NONE. A success reply refreshes the list and opens the
 * reward popup; a failure reply re-enables the matching cell's button.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

// 미션 Panel
public partial class UI_Mission_Panel : PanelBase, IScrollCellDataLinker
{
	[SerializeField]
	private UI_Mission_Reward_Popup script_Popup;
	[SerializeField]
	private UIScrollPanel scroll_Mission;

	[SerializeField]
	private GameObject goMissionTabOn;

	[SerializeField]
	private GameObject goDailyTabOn;

	[SerializeField]
	private UILabel Label_dailyInitTime;


	private List<Info_Mission.Master_Mission> lstShowMissionData = new List<Info_Mission.Master_Mission>();
	/// <summary>
	/// Static so OpenMissionPanel can choose the tab before the panel becomes active; ActiveEvent
	/// reads it.
	/// </summary>
	private static Info_Mission.EMISSION_TYPE eNowtype;
	/// <summary>
	/// String key passed to GetString for the prefix of the daily reset label.
	/// </summary>
	private string strInitTime = "TestTower10+Explore18";
	/// <summary>
	/// Drives the daily reset countdown; only the daily tab turns it on.
	/// </summary>
	private LocalRefeatingTimeWork localTimeWork;
}

/// <summary>
/// Popup listing the rewards of a just-completed mission and the next mission in its chain. Child
/// widgets are resolved lazily by InitObject, so each public entry calls that first.
/// </summary>
public class UI_Mission_Reward_Popup : CachingMonoBehaviour
{
	#region Private Objects
	// 트랜스
	private Transform trans_This;

	// 배경
	[SerializeField]
	private UISprite Sprite_Background;

	// 타이틀 ( 리워드 or 리워드2)
	[SerializeField]
	private UILabel Label_Title;

	// 미션 명
	[SerializeField]
	private UILabel Label_MissionName;

	/// <summary>
	/// Built in InitObject from the Next_Mission child.
	/// </summary>
	private CNextMission_Info cNextMission;

	// 뒷배경 클릭 가능하게 하기
	private bool _isEnableButtonBackground;

	// 보상 아이콘
	private class CReward_Icon
	{
		private Transform trans_Slot;
		public UITexture Tex_Item;
		public UITexture Tex_Frame;
		public UILabel Label_Qty;
		public UISprite Sprite_Piece;
		public GameObject gObject;
		private Info_Mission.Master_Mission cMissionInfo;

		public CReward_Icon(Transform _trans)
		{
			trans_Slot = _trans;
			Tex_Item = trans_Slot.FindChild("Tex_Item").GetComponent<UITexture>();
			Tex_Frame = trans_Slot.FindChild("Tex_Frame").GetComponent<UITexture>();
			Label_Qty = trans_Slot.FindChild("Label_Qty").GetComponent<UILabel>();
			Sprite_Piece = trans_Slot.FindChild("Sprite_Piece").GetComponent<UISprite>();
			gObject = trans_Slot.gameObject;
		}

		public void Dispose()
		{
			trans_Slot = null;

			Tex_Item = null;
			Tex_Frame = null;
			Label_Qty = null;
			Sprite_Piece = null;
			gObject = null;
		}

		/// <summary>
		/// A negative index hides the slot; any other index fills it. cMissionInfo is replaced with
		/// a new Master_Mission built from _mission on every call, hidden or not.
		/// </summary>
		public void SetRewardSlot(int _iIndex, Info.SReward_Item _Reward, Info_Mission.Master_Mission _mission)
		{
			cMissionInfo = new Info_Mission.Master_Mission(_mission);
			if (_iIndex >= 0)
			{
				SetInfo(_Reward);
			}
			else
			{
				gObject.SetActive(false);
			}
		}

		/// <summary>
		/// If GetRewardValue returns false, the icon and quantity are left as they were. Otherwise
		/// the quantity shows as X plus the value, e.g. X10.
		/// </summary>
		private void SetInfo(Info.SReward_Item _Reward)
		{
			int iReward_Value = 0;
			if (!cMissionInfo.GetRewardValue(_Reward, gObject, out iReward_Value))
			{
				return;
			}

			IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _Reward.iItem_PID, null, Sprite_Piece);
			Label_Qty.text = string.Format("X{0}", iReward_Value);
		}
	}
	private List<CReward_Icon> lstRewardObject = new List<CReward_Icon>();


	// 다음미션 정보
	private class CNextMission_Info
	{
		private Transform trans_NextMission;
		private UILabel Label_MissionName;
		private UILabel Label_Des;
		private Info_Mission.Master_Mission cNextMission;
		private List<CReward_Icon> lstReward = new List<CReward_Icon>();

		public CNextMission_Info(Transform _trans)
		{
			trans_NextMission = _trans;
			Label_MissionName = trans_NextMission.FindChild("Label_Name").GetComponent<UILabel>();
			Label_Des = trans_NextMission.FindChild("Label_Des").GetComponent<UILabel>();

			string strObjectPath = "Reward/Reward_";
			for (int i = 0; i < 4; ++i)
			{
				CReward_Icon tempReward = new CReward_Icon(trans_NextMission.FindChild(strObjectPath + i));
				lstReward.Add(tempReward);
			}
		}

		/// <summary>
		/// Disposes each slot and drops references; called from the popup's OnDestroy.
		/// </summary>
		public void Release()
		{
			for (int i = 0; i < lstReward.Count; ++i)
			{
				lstReward[i].Dispose();
			}
			lstReward.Clear();

			trans_NextMission = null;
			Label_MissionName = null;
			cNextMission = null;
		}

		/// <summary>
		/// Returns true only when both the completed mission and its next mission are found. A next
		/// PID of 0 hides the section. A failed lookup returns false without changing the section's
		/// visibility.
		/// </summary>
		public bool SetNextMission(int iNowMission)
		{
			Info_Mission.Master_Mission _master = null;
			if (!MonoSingleton<Info_Manager>.instance.Mission.TryGetMissionDataFromPID(iNowMission, out _master))
			{
				return false;
			}

			if (_master.Next_Mission1_PID == 0)
			{
				trans_NextMission.gameObject.SetActive(false);
				return false;
			}

			else if (!MonoSingleton<Info_Manager>.instance.Mission.TryGetMissionDataFromPID(_master.Next_Mission1_PID, out cNextMission))
			{
				return false;
			}

			SetInfo(cNextMission);
			trans_NextMission.gameObject.SetActive(true);
			return true;
		}

		/// <summary>
		/// Slots beyond the next mission's reward count get index -1 and are hidden; three rewards
		/// fill slots 0 to 2 and hide slot 3.
		/// </summary>
		private void SetInfo(Info_Mission.Master_Mission _sInfo)
		{
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_MissionName, _sInfo.strName);
			Label_Des.text = _sInfo.GetMissionDesc();

			for (int i = 0; i < lstReward.Count; ++i)
			{
				if (_sInfo.lstReward_Item.Count > i)
				{
					lstReward[i].SetRewardSlot(i, _sInfo.lstReward_Item[i], _sInfo);
				}
				else
				{
					lstReward[i].SetRewardSlot(-1, new Info.SReward_Item { }, _sInfo);
				}
			}
		}
	}
	#endregion



	/// <summary>
	/// trans_This doubles as the initialised flag, so lookups and slot creation happen only once.
	/// </summary>
	private void InitObject()
	{
		if (trans_This != null)
		{
			return;
		}

		trans_This = cachingTR;
		cNextMission = new CNextMission_Info(trans_This.FindChild("Next_Mission"));

		string strObjectPath = "RewardList/Reward_";
		for (int i = 0; i < 4; ++i)
		{
			CReward_Icon tempReward = new CReward_Icon(trans_This.FindChild(strObjectPath + i));
			lstRewardObject.Add(tempReward);
		}
	}

	protected override void OnDestroy()
	{
		trans_This = null;
		Sprite_Background = null;
		Label_Title = null;
		Label_MissionName = null;
		if (cNextMission != null)
		{
			cNextMission.Release();
		}
		for (int i = 0; i < lstRewardObject.Count; ++i)
		{
			lstRewardObject[i].Dispose();
		}
		lstRewardObject.Clear();

		base.OnDestroy();
	}

	/// <summary>
	/// Shows nothing if the PID is not in the mission table. The title key depends on whether the
	/// mission is daily. Slots take their rewards from the list the server sent, while the table
	/// row is still passed to each slot.
	/// </summary>
	public void OpenMissionReward(int iCompletePID, List<Info.SReward_Item> lst_Reward)
	{
		InitObject();

		Info_Mission.Master_Mission _mission = null;
		if (!MonoSingleton<Info_Manager>.instance.Mission.TryGetMissionDataFromPID(iCompletePID, out _mission))
		{
			return;
		}

		if (_mission.byMissionType == (byte)Info_Mission.EMISSION_TYPE.DAY_MISSION)
		{
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Mission2+Mission4");
		}
		else
		{
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Mission1+Mission4");
		}

		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_MissionName, _mission.strName);
		cNextMission.SetNextMission(iCompletePID);
		// The background is set to 614 by 312 on every open.
		Sprite_Background.SetDimensions(614, 312);

		for (int i = 0; i < lstRewardObject.Count; i++)
		{
			if (lst_Reward.Count > i)
			{
				lstRewardObject[i].SetRewardSlot(i, lst_Reward[i], _mission);
			}
			else
			{
				lstRewardObject[i].SetRewardSlot(-1, new Info.SReward_Item { }, _mission);
			}
		}

		SetActive(true);
		_isEnableButtonBackground = false;
		// Invoke finds ivk_SetEnableButtonBackground by name, so renaming that method silently
		// drops the delay.
		Invoke("ivk_SetEnableButtonBackground", 0.5f);
	}

	private void ivk_SetEnableButtonBackground()
	{
		_isEnableButtonBackground = true;
	}

	/// <summary>
	/// Ignored until the delayed flag is set.
	/// </summary>
	public void OnClickButtonBackground()
	{
		if (_isEnableButtonBackground)
			CloseMissionReward();
	}

	public void CloseMissionReward()
	{
		InitObject();

		SetActive(false);
	}

	/// <summary>
	/// Like the other entries, calls InitObject first, then reports whether the popup object is
	/// active.
	/// </summary>
	public bool CheckMissionRewardActive()
	{
		InitObject();

		return activeSelf;
	}
}

public partial class UI_Mission_Panel
{
	/// <summary>
	/// Links the scroll panel to this panel as its IScrollCellDataLinker, whose SetCellData fills
	/// each cell.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		scroll_Mission.InitScrollPanel(this);
		localTimeWork = new LocalRefeatingTimeWork(this);
	}

	protected override void OnDestroy()
	{
		script_Popup = null;
		scroll_Mission = null;

		goMissionTabOn = null;
		goDailyTabOn = null;

		Label_dailyInitTime = null;

		localTimeWork.Dispose();

		base.OnDestroy();
	}

	public override void OpenPanel(bool _bOnReturn = false)
	{
		base.OpenPanel(_bOnReturn);
	}

	/// <summary>
	/// eNowtype is set before OpenPanel because ActiveEvent reads it to build the list.
	/// </summary>
	public static void OpenMissionPanel(Info_Mission.EMISSION_TYPE type)
	{
		eNowtype = type;
		MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.MISSION);
		Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_MissionList(type);
	}
}

//ESC 클릭시
partial class UI_Mission_Panel
{
	/// <summary>
	/// Escape first closes an open reward popup; only a later press closes the panel.
	/// </summary>
	public override void ESCCloseEvent()
	{
		if (script_Popup.CheckMissionRewardActive())
		{
			script_Popup.CloseMissionReward();
		}
		else
		{
			base.ESCCloseEvent();
		}
	}
}


// 기본 컨트롤 부들 
/////////////////////////////////////////////////////////
partial class UI_Mission_Panel
{
	/// <summary>
	/// Stops the daily countdown so it does not keep updating while the panel is closed.
	/// </summary>
	protected override void CloseEvent()
	{
		scroll_Mission.OnClosePanel();
		localTimeWork.OffRefeating();
	}

	/// <summary> 완료보상 팝업 끄기 </summary>
	public override void ForcedClose()
	{
		script_Popup.CloseMissionReward();
		scroll_Mission.OnClosePanel();
		ClosePanel();
	}

	protected override void ActiveEvent()
	{
		SetMissionPanel(eNowtype);
	}

	/// <summary>
	/// Rebuilds lstShowMissionData for the tab and resets the scroll to its count. The achievement
	/// tab stops the timer and hides the reset label; the daily tab starts a new countdown. Any
	/// other type keeps the previous list.
	/// </summary>
	public void SetMissionPanel(Info_Mission.EMISSION_TYPE type)
	{
		eNowtype = type;

		switch (eNowtype)
		{
			case Info_Mission.EMISSION_TYPE.ACHIEVE_MISSION:
			{
				localTimeWork.OffRefeating();
				Label_dailyInitTime.gameObject.SetActive(false);
				lstShowMissionData = SortMissionList(MonoSingleton<Info_Manager>.instance.Mission.GetActiveMissionList());
				break;
			}

			case Info_Mission.EMISSION_TYPE.DAY_MISSION:
			{
					// Each time the daily tab is shown, a new countdown to the next reset is made
					// and registered with SetServerInitTime as its work.
					initTime = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, TimeManager.GetRemainTimeToInit());
					localTimeWork.InsertWork(SetServerInitTime, initTime);
					localTimeWork.OnRefeating();
					Label_dailyInitTime.gameObject.SetActive(true);
					lstShowMissionData = SortMissionList(MonoSingleton<Info_Manager>.instance.Mission.GetActiveDayMissionList());
					break;
			}
		}
		
		SetButton(eNowtype);
		// Only the count goes to the scroll; each visible cell gets its row through SetCellData.
		scroll_Mission.SetData(lstShowMissionData.Count, -1, true);
	}
	
	public override void Refresh()
	{
		SetMissionPanel(eNowtype);
	}

	public void OnClickMission()
	{
		scroll_Mission.OnClosePanel();
		SetMissionPanel(Info_Mission.EMISSION_TYPE.ACHIEVE_MISSION);
	}

	public void OnClickDaily()
	{
		scroll_Mission.OnClosePanel();
		SetMissionPanel(Info_Mission.EMISSION_TYPE.DAY_MISSION);
	}
	
	private TimeWork initTime;

	/// <summary>
	/// When the given countdown has ended, a new one to the next reset is stored in initTime. The
	/// label is the GetString text of strInitTime, a colon, then the remaining time in HH_MM_SS
	/// format.
	/// </summary>
	private void SetServerInitTime( TimeWork work )
	{
		if( work.IsEnd() )
		{
			initTime = TimeWork.Create( TimeWork.ETIME_FLOW.REMAIN_TIME , TimeManager.GetRemainTimeToInit() );
		}
		Label_dailyInitTime.text = string.Format("{0} : {1}" , MonoSingleton<Info_Manager>.instance.String.GetString(strInitTime) , work.GetTimeString( TimeWork.ETIME_FORMAT.HH_MM_SS ) );
	}

	// 현재 보여줄 미션 리스트
	void SetButton(Info_Mission.EMISSION_TYPE _type)
	{
		// Highlights the tab matching the type; any other type leaves both highlights off.
		goMissionTabOn.SetActive(_type == Info_Mission.EMISSION_TYPE.ACHIEVE_MISSION);
		goDailyTabOn.SetActive(_type == Info_Mission.EMISSION_TYPE.DAY_MISSION);
	}

	/// <summary>
	/// Builds the shown order. First come met rows not in state NONE, in source order. Next come
	/// unmet rows not in state NONE whose required user level is reached and that pass
	/// CheckTimeMission, in ascending PID. Last comes the PID 17 row met in state NONE, if any. All
	/// other rows are dropped, as are PIDs missing from the table. For example, 5 (met, not NONE),
	/// 3 and 2 (unmet, level reached) and 17 (met, NONE) give 5, 2, 3, 17.
	/// </summary>
	private List<Info_Mission.Master_Mission> SortMissionList(List<Info_Mission.SMission_User> _lstSrcMission)
	{
		int TraningmissionIndex = -1;

		List<Info_Mission.Master_Mission> _TempResult = new List<Info_Mission.Master_Mission>();

		List<Info_Mission.Master_Mission> _Reward = new List<Info_Mission.Master_Mission>();
		List<Info_Mission.Master_Mission> _Move = new List<Info_Mission.Master_Mission>();

		for (int i = 0; i < _lstSrcMission.Count; i++)
		{
			// 내 미션들 하나하나 Table 정보 들고 오기
			Info_Mission.Master_Mission _Temptable = null;
			if (!MonoSingleton<Info_Manager>.instance.Mission.TryGetMissionDataFromPID(_lstSrcMission[i].iPID, out _Temptable))
			{
				continue;
			}

			// 조건 충족
			if (_lstSrcMission[i].iCurCount >= _Temptable.iRequire_N)
			{
				// 수령 안함.
				if (_lstSrcMission[i].byState != (byte)Info_Mission.EMISSION_STATE.NONE)
				{
					_Reward.Add(_Temptable);
				}

				else
				{
					if (_Temptable.iPID == 17)
					{
						TraningmissionIndex = i;
					}
				}
			}
			// 조건 미충족
			else if (_lstSrcMission[i].iCurCount < _Temptable.iRequire_N)
			{
				if (_lstSrcMission[i].byState != (byte)Info_Mission.EMISSION_STATE.NONE)
				{
					// 유저 레벨을 통과하는 지
					int UserLV = MonoSingleton<Info_Manager>.instance.User.GetLevel(MonoSingleton<Info_Manager>.instance.User.sUser.Exp);
					if (UserLV >= _Temptable.byRequire_User_Level)
					{
						_Move.Add(_Temptable);
					}
				}
			}
		}

		// 정렬 후
		// 1. Reward
		// 2. Move
		if (_Move.Count != 0)
		{
			_Move.Sort((_front, _back) =>
			{
				if (_front.iPID < _back.iPID)
				{ return -1; }
				return 1;
			});
		}


		// 수령 가능
		_TempResult.AddRange(_Reward);

		// 조건미달
		for (int i = 0; i < _Move.Count; i++)
		{
			// The time check runs after sorting, so the rows that pass keep ascending PID order.
			if (MonoSingleton<Info_Manager>.instance.Mission.CheckTimeMission(_Move[i]))
			{ _TempResult.Add(_Move[i]); }
		}


		// 마지막에 Tabling 정보 들고 와서 넣기
		if (TraningmissionIndex != -1)
		{
			Info_Mission.Master_Mission _Temptable = null;
			// Looked up again from the source list, because only the index was kept.
			if (MonoSingleton<Info_Manager>.instance.Mission.TryGetMissionDataFromPID(_lstSrcMission[TraningmissionIndex].iPID, out _Temptable))
			{
				_TempResult.Add(_Temptable);
			}
		}

		return _TempResult;
	}
}

/// 서버와 통신부 
/////////////////////////////////////////////////////////
partial class UI_Mission_Panel
{
	// 미션 완료 리턴 성공
	public void Recv_Rpy_MissionComplete_Succ(int iCompletePID, List<Info.SReward_Item> lst_Reward)
	{
		// Refreshes the list before opening the popup, so the claimed row's new state is already
		// shown behind it.
		Refresh();
		script_Popup.OpenMissionReward(iCompletePID, lst_Reward);
	}

	public void Recv_Rpy_MissionComplete_Fail(int iMissionPID)
	{
		if (scroll_Mission != null)
		{
			// The cell is found by the row's position in lstShowMissionData. If the scroll returns
			// no UI_Mission_ListItem for that index, no button is re-enabled.
			int iIndex = lstShowMissionData.FindIndex(a => a.iPID == iMissionPID);
			if (iIndex >= 0)
			{
				UI_Mission_ListItem pCell = scroll_Mission.GetScrollCell(iIndex) as UI_Mission_ListItem;
				if (pCell != null)
				{
					pCell.Recv_Rpy_MissionComplete_Fail();
				}
			}
		}
	}
}
/////////////////////////////////////////////////////////

partial class UI_Mission_Panel
{
	/// <summary>
	/// Scroll callback: ignores cells of other types and indices outside lstShowMissionData.
	/// </summary>
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Mission_ListItem pMissionCell = uiCell as UI_Mission_ListItem;
		if (pMissionCell == null)
		{
			return;
		}

		if (idxItem >= 0 && idxItem < lstShowMissionData.Count)
		{
			pMissionCell.SetMissionItem(lstShowMissionData[idxItem]);
		}
	}
}
