/*
 * Fills one mission-list cell from a master mission row and the user's progress on it, then turns
 * clicks into a move to another screen or a claim request. SetMissionItem fetches the user record
 * and passes it to SetMissionCount. SetMissionCount picks the status label, turns the
 * remaining-term timer on or off and sets bComplete. SetButton then shows or hides the action
 * button from that flag. GetButtonType later reads bComplete and the button's active state, so a
 * click acts on whatever the last SetMissionItem call produced.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Mission_ListItem : UIScrollCell
{
	/// <summary>
	/// Shown only while localTimeWork repeats; SetMissionCount always switches the two together.
	/// </summary>
	[SerializeField]
	private GameObject gRemainTerm;
	[SerializeField]
	private UIButton Button_ListItem;
	[SerializeField]
	private UILabel Label_RemainTerm;		// 월정액 남은일

	private Transform trans;

	private UITexture Tex_Icon;
	private UILabel Label_Name;
	private UILabel Label_Des;
	private UILabel Label_Count;
	private UILabel Label_Btn;
	private UISprite Sprite_Btn_Back;
	private GameObject gButton;
	/// <summary>
	/// True when the mission can be claimed. It is set in SetMissionCount and read by SetButton and
	/// GetButtonType, where it takes priority over the move path.
	/// </summary>
	private bool bComplete;
	/// <summary>
	/// The row last passed to SetMissionItem; SetButton and both click handlers read its PID.
	/// </summary>
	private Info_Mission.Master_Mission cMissionInfo;
	
	private UI_HomeButton script_HomeButton;
	/// <summary>
	/// Repeats RefreshMonthDay. It is switched per row by SetMissionCount, because SetMissionItem
	/// can give this cell a different mission at any time.
	/// </summary>
	private LocalRefeatingTimeWork localTimeWork;

	/// <summary>
	/// Cached widgets of one reward slot under Reward/Reward_N, resolved once in Awake.
	/// </summary>
	private class SMission_Reward
	{
		public UITexture Tex_Item;
		public UITexture Tex_Frame;
		public UILabel Label_Qty;
		public UISprite Sprite_Piece;
		public GameObject gObject;
	};
	private List<SMission_Reward> lstRewardObject = new List<SMission_Reward>();

	/// <summary>
	/// Click action reported by GetButtonType as a byte: move to the mission's screen, claim the
	/// reward, or do nothing.
	/// </summary>
	public enum EMISSION_LISTITEM_BUTTON : byte
	{
		EMOVE = 0,
		EREWARD,
		ENONE
	}

	/// <summary>
	/// Resolves every child widget by path once. The prefab must contain each path named here,
	/// including Reward/Reward_0 to Reward/Reward_3. For a missing path FindChild returns null and
	/// the following GetComponent call throws.
	/// </summary>
	void Awake()
	{
		trans = transform;

		localTimeWork = new LocalRefeatingTimeWork(this);
		localTimeWork.InsertWork(RefreshMonthDay);

		Tex_Icon = trans.FindChild("Mission_Icon/Tex_Icon").GetComponent<UITexture>();
		Label_Name = trans.FindChild("Label_Name").GetComponent<UILabel>();
		Label_Des = trans.FindChild("Label_Des").GetComponent<UILabel>();
		Label_Count = trans.FindChild("Label_Count").GetComponent<UILabel>();
		gButton = trans.FindChild("Button_Active").gameObject;
		Label_Btn = trans.FindChild("Button_Active/Label").GetComponent<UILabel>();
		Sprite_Btn_Back = trans.FindChild("Button_Active/Sprite").GetComponent<UISprite>();

		script_HomeButton = trans.GetComponent<UI_HomeButton>();
		
		string strObjectPath = "Reward/Reward_";
		// Four slots are always built. SetMissionItem fills any slot that has no reward with a
		// placeholder whose item PID is -1.
		for (int i = 0; i < 4; ++i)
		{
			SMission_Reward _sReward = new SMission_Reward();
			Transform _trans = trans.FindChild(strObjectPath + i);

			_sReward.gObject = _trans.gameObject;
			_sReward.Tex_Frame = _trans.FindChild("Tex_Frame").GetComponent<UITexture>();
			_sReward.Tex_Item = _trans.FindChild("Tex_Item").GetComponent<UITexture>();
			_sReward.Label_Qty = _trans.FindChild("Label_Qty").GetComponent<UILabel>();
			_sReward.Sprite_Piece = _trans.FindChild("Sprite_Piece").GetComponent<UISprite>();

			lstRewardObject.Add(_sReward);
		}

		
	}

	protected override void OnDestroy()
	{
		trans = null;
		Button_ListItem = null;
		Tex_Icon = null;
		Label_Name = null;
		Label_Des = null;
		Label_Count = null;
		Label_Btn = null;
		Sprite_Btn_Back = null;
		gRemainTerm = null;

		for(int i = 0; i < lstRewardObject.Count; ++i)
		{
			lstRewardObject[i].Label_Qty = null;
			lstRewardObject[i].Tex_Frame = null;
			lstRewardObject[i].Tex_Item = null;
		}
		Util.ListDeleteAll(lstRewardObject);

		base.OnDestroy();
	}

	/// <summary>
	/// 리스트 구성
	/// </summary>
	/// <param name="_mission_table">미션 테이블</param>
	public void SetMissionItem(Info_Mission.Master_Mission _mission_table)
	{
		cMissionInfo = _mission_table;
		// The user record is looked up by PID; SetMissionCount reads its count and state.
		Info_Mission.SMission_User _mission_user = MonoSingleton<Info_Manager>.instance.Mission.GetMission_UserFromPID(cMissionInfo.iPID);

		// Daily missions use the manager's per-mission icon. Other types show the icon of the
		// first reward with a positive item PID.
		if(_mission_table.byMissionType == (byte)Info_Mission.EMISSION_TYPE.DAY_MISSION)
		{
			MonoSingleton<Info_Manager>.instance.Mission.SetMissionIcon(Tex_Icon, cMissionInfo.iPID);
		}
		else
		{
			IconUtil.SetItemIcon(Tex_Icon, null, cMissionInfo.lstReward_Item.Find(item => (item.iItem_PID > 0)).iItem_PID);
		}

		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Name, cMissionInfo.strName);
		Label_Des.text = cMissionInfo.GetMissionDesc();
		SetMissionCount(cMissionInfo, _mission_user);

		// With two rewards, slots 0 and 1 get them, and slots 2 and 3 get the PID -1 placeholder
		// through the same SetRewardInfo path.
		for(int i = 0; i < lstRewardObject.Count; i++)
		{
			if(i < cMissionInfo.lstReward_Item.Count)
			{
				SetRewardInfo(i, cMissionInfo.lstReward_Item[i], cMissionInfo);
			}
			else
			{
				SetRewardInfo(i, new Info.SReward_Item() { iItem_PID = -1 }, cMissionInfo);
			}
				
		}
		// Re-enables the row button in case an earlier claim on this cell disabled it.
		Button_ListItem.isEnabled = true;
	}

	/// <summary>
	/// 미션 + ( 현재/목표 )
	/// </summary>
	private void SetMissionCount(Info_Mission.Master_Mission _mission_table, Info_Mission.SMission_User _mission_user)
	{
		// Reset type 2 only matters below target, where it shows the Mission7 key with no timer.
		bool IsBMonster = _mission_table.byResetType == 2;
		// At or above target, PID 17 is claimable only when its user state is not NONE; state NONE
		// shows Mission8 instead. Every other PID is claimable. For example, PID 3 with iCurCount
		// 5 and iRequire_N 5 gets Mission4 and bComplete true.
		if(_mission_user.iCurCount >= _mission_table.iRequire_N)
		{
			if(_mission_table.iPID == 17)
			{
				gRemainTerm.SetActive(true);
				localTimeWork.OnRefeating();
				if(_mission_user.byState == (byte)Info_Mission.EMISSION_STATE.NONE)
				{
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Count, "Mission8");
					bComplete = false;
				}
				else
				{
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Count, "Mission4");
					bComplete = true;
				}
			}
			else
			{
				gRemainTerm.SetActive(false);
				localTimeWork.OffRefeating();
				MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Count, "Mission4");
				bComplete = true;
			}
		}
		else
		{
			// Below target a row is never claimable. The label depends on reset type, PID 17 and
			// user state. Any other row shows progress, e.g. (3/10) for iCurCount 3 and iRequire_N
			// 10.
			if(IsBMonster)
			{
				gRemainTerm.SetActive(false);
				localTimeWork.OffRefeating();
				MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Count, "Mission7");
			}
			else if(_mission_table.iPID == 17)
			{
				// 트레이닝 미션의 경우 조건이 안되도 시간 돼서 바뀌는 경우에 버튼 색상 교체
				if (_mission_user.byState == (byte)Info_Mission.EMISSION_STATE.NONE)
				{
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Count, "Mission7");
					gRemainTerm.SetActive(true);
					localTimeWork.OnRefeating();
				}
				else
				{
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Count, "Mission10");
					gRemainTerm.SetActive(false);
					localTimeWork.OffRefeating();
				}
			}
			else
			{
				Label_Count.text = string.Format("({0}/{1})", _mission_user.iCurCount, _mission_table.iRequire_N);
				gRemainTerm.SetActive(false);
				localTimeWork.OffRefeating();
			}
			bComplete = false;
		}

		// Must run after the branches above, because SetButton uses the bComplete value just
		// computed.
		SetButton(_mission_table, bComplete);
	}

	/// <summary>
	/// 미션을 OK해야 하는 상태인지 미션이 완료해야 하는 상태인지에 따라 버튼의 반응 변화
	/// </summary>
	private void SetButton(Info_Mission.Master_Mission _mission_table, bool _bComplete)
	{
		// For a row that can't be claimed, non-daily missions never show the button, and daily
		// ones decide by PID.
		if(!_bComplete)
		{
			// 과금 미션이거나 Move 버튼이 필요 없는 놈
			if (_mission_table.byMissionType != (byte)Info_Mission.EMISSION_TYPE.DAY_MISSION)
			{
				gButton.SetActive(false);
				return;
			}

			switch (_mission_table.iPID)
			{
				case 17:
					{
						// Rereads the user record through cMissionInfo. When reached from
						// SetMissionItem, cMissionInfo and _mission_table are the same row.
						Info_Mission.SMission_User sUserMission = MonoSingleton<Info_Manager>.instance.Mission.GetMission_UserFromPID(cMissionInfo.iPID);

						bool bUsermission = false;

						if (sUserMission.iCurCount >= _mission_table.iRequire_N)
						{ bUsermission = true; }

						// State NONE hides the button. Otherwise the label is Popup57 with the
						// common sprite below target, or Deck14 with btn_05 once the target is
						// reached.
						if(sUserMission.byState == (byte)Info_Mission.EMISSION_STATE.NONE)
						{ gButton.SetActive(false); }
						else
						{
							if(!bUsermission)
							{
								MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Btn, "Popup57");
								Sprite_Btn_Back.spriteName = "piece_common_button_02";
							}
							else
							{
								MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Btn, "Deck14");
								Sprite_Btn_Back.spriteName = "btn_05";
							}
							gButton.SetActive(true);
						}
						break;
					}

				// These PIDs get no button, so GetButtonType returns ENONE for them while they
				// can't be claimed.
				case 11:
				case 12:
				case 15:	// 던전 미정
				case 16:	// 던전 미정
					gButton.SetActive(false);
					break;
				// Any other daily PID gets the Mission5 move button, which OnClickThisMission
				// routes through OnMovePanel.
				default:
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Btn, "Mission5");
					Sprite_Btn_Back.spriteName = "piece_common_button_02";
					gButton.SetActive(true);
					break;
			}
		}
		else
		{
			// A claimable row always shows the Deck14 button with sprite btn_05, whatever its type
			// or PID.
			gButton.SetActive(true);
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Btn, "Deck14");
			Sprite_Btn_Back.spriteName = "btn_05";
		}
	}

	/// <summary>
	/// 리워드 정보
	/// </summary>
	private void SetRewardInfo(int _iIndex, Info.SReward_Item _Reward, Info_Mission.Master_Mission cMissionInfo)
	{
		// If GetRewardValue returns false, this method leaves the slot's icon and quantity
		// untouched. Otherwise a value of 3 is shown as X3.
		int iReward_Value = 0;
		if (!cMissionInfo.GetRewardValue(_Reward, lstRewardObject[_iIndex].gObject, out iReward_Value))
		{
			return;
		}

		IconUtil.SetItemIcon(lstRewardObject[_iIndex].Tex_Item, lstRewardObject[_iIndex].Tex_Frame, _Reward.iItem_PID, null, lstRewardObject[_iIndex].Sprite_Piece);
		lstRewardObject[_iIndex].Label_Qty.text = string.Format("X{0}", iReward_Value);
	}

	/// <summary>
	/// If the adventure panel is already current, the mission panel is closed rather than opening
	/// the adventure panel again. Either way the game mode is set afterwards.
	/// </summary>
	void OnMoveToAdventureEnter(Info_Map.EGAME_MODE_TYPE eGameMode)
	{
		if (MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.ADVENTURE_ENTER)
		{
			var _Panel = MonoSingleton<PanelManager>.instance.Mission;
			_Panel.ClosePanel();
		}
		else
		{
			MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ADVENTURE_ENTER);
		}
		UI_Adventure_Manager.SetAdventure(eGameMode);
	}

	/// <summary>
	/// Maps a mission PID to the home button type that should handle the move. PIDs 1 and 2 open
	/// the adventure panel themselves and return ETC. PID 17 opens the OpenBuyDia popup, whose
	/// callback refreshes the mission panel, and returns ETC. Unmapped PIDs also return ETC, which
	/// the caller treats as nothing more to do.
	/// </summary>
	public UI_HomeButton.eHOMEBUTTON OnMovePanel(int _iMissionPID)
	{
		UI_HomeButton.eHOMEBUTTON eButton = UI_HomeButton.eHOMEBUTTON.ETC;
		switch(_iMissionPID)
		{
			case 1:
				OnMoveToAdventureEnter(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
				return UI_HomeButton.eHOMEBUTTON.ETC;
			case 2:
				OnMoveToAdventureEnter(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC);
				return UI_HomeButton.eHOMEBUTTON.ETC;
			case 3:
				eButton = UI_HomeButton.eHOMEBUTTON.DAILY_DUNGEON;
				break;
			case 4:
				eButton = UI_HomeButton.eHOMEBUTTON.DAILY_DUNGEON;
				break;
			case 5:
				eButton = UI_HomeButton.eHOMEBUTTON.ARENA;
				break;
			case 6:
				eButton = UI_HomeButton.eHOMEBUTTON.UNIT;
				break;
			case 7:
				eButton = UI_HomeButton.eHOMEBUTTON.UNIT;
				break;
			case 9:
				eButton = UI_HomeButton.eHOMEBUTTON.CHEST;
				break;
			case 10:
				eButton = UI_HomeButton.eHOMEBUTTON.SUMMONERSWAR;
				break;
			case 11:
				break;
			case 12:
				break;
			case 13:
				eButton = UI_HomeButton.eHOMEBUTTON.EXPLORE;
				break;
			case 14:
				break;
			case 17:
				MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(new UI_UseDiaPopup.REFRESH_METHOD(
						delegate ()
						{
							var _Panel = MonoSingleton<PanelManager>.instance.Mission;
							_Panel.Refresh();
						}
						)
					);
				break;
			default:
				break;
		}
		return eButton;
	}
	
	//CELL클릭시
	public void OnClickThisMission()
	{
		// The action comes from state left by the last SetMissionItem, not from the clicked
		// widget.
		byte byMissionType = GetButtonType();
		switch (byMissionType)
		{
			case (byte)EMISSION_LISTITEM_BUTTON.EMOVE:
				{
					// The SHOP PID opens the chest shop directly instead of going through
					// OnMovePanel.
					if (cMissionInfo.iPID == (int)Info_Mission.eMissionPID.SHOP)
					{
						UI_ChestMainShop.OpenChestMainShop(true);
					}
					else
					{
						// The cell's home button component is given the target type and clicked
						// only when OnMovePanel returned something other than ETC.
						script_HomeButton.eButtonType = OnMovePanel(cMissionInfo.iPID);
						if(script_HomeButton.eButtonType != UI_HomeButton.eHOMEBUTTON.ETC)
						{
							script_HomeButton.OnClick_Home();
						}
					}
				}
				break;
			case (byte)EMISSION_LISTITEM_BUTTON.EREWARD:
				// The button stays disabled until the server answers, so repeated clicks send no
				// second request. Recv_Rpy_MissionComplete_Fail or a later SetMissionItem
				// re-enables it.
				Button_ListItem.isEnabled = false;
				Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_MissionComplete(cMissionInfo.iPID);
				break;
			case (byte)EMISSION_LISTITEM_BUTTON.ENONE:
				return;
		}
	}

	/// <summary>
	/// 현재 리스트 버튼 종류 판단
	/// </summary>
	public byte GetButtonType()
	{
		// Claimable takes priority over an active move button.
		if (bComplete) { return (byte)EMISSION_LISTITEM_BUTTON.EREWARD; }
		else if (gButton.activeSelf) { return (byte)EMISSION_LISTITEM_BUTTON.EMOVE; }
		return (byte)EMISSION_LISTITEM_BUTTON.ENONE;
	}
	
	public void Recv_Rpy_MissionComplete_Fail()
	{
		Button_ListItem.isEnabled = true;
	}


	// 월정액 남은 일
	void RefreshMonthDay(TimeWork work)
	{
		// Called by localTimeWork while it repeats; shows the remaining MONTH_PURCHASE time in DD
		// format.
		Label_RemainTerm.text = MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.MONTH_PURCHASE, TimeWork.ETIME_FORMAT.DD);
	}
}
