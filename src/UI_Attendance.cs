/*
 * Scroll cell for one attendance day that shows the reward icon, quantity, VIP bonus, day number
 * and markers, and plays a check effect when a reward is granted. PlayEffect stores the granted
 * item, its object type and the updated entry. EndEffect uses them to open the reward popup and
 * redraw the cell, so PlayEffect must come first.
 */
using UnityEngine;
using BrivaFen;

public class UI_Attendance : UIScrollCell
{
	public int iIndex;

	[SerializeField]
	private UILabel Label_Qty;
	[SerializeField]
	private SRCardObjectCreator _uiItemIcon;
	[SerializeField]
	private GameObject gIsCard;
	[SerializeField]
	private GameObject Sprite_Check;
	[SerializeField]
	private GameObject Sprite_IsDDay;
	[SerializeField]
	private GameObject _goVIP;
	[SerializeField]
	private UISprite Sprite_VIP;
	[SerializeField]
	private UILabel Label_VIP;
	[SerializeField]
	private UILabel Label_Day;
	[SerializeField]
	private GameObject efx_ui_daily_check;

	private SItem delta;
	private byte byObject;

	public Info_Attendance.SAttendance sThisReward = new Info_Attendance.SAttendance();

	private void Awake()
	{
		_goVIP.SetActive(false);
	}

	protected override void OnDestroy()
	{
		Label_Qty = null;
		_uiItemIcon = null;
		Sprite_Check = null;
		Sprite_IsDDay = null;
		_goVIP = null;
		Sprite_VIP = null;
		Label_VIP = null;
		Label_Day = null;

		base.OnDestroy();
	}

	public void SetRewardInfo(Info_Attendance.SAttendance _sAttendance, int _index)
	{
		iIndex = _index;
		sThisReward = new Info_Attendance.SAttendance();
		sThisReward = _sAttendance;

		// Day labels count from one, so index 0 shows 1.
		Label_Day.text = (iIndex + 1).ToString();

		// Object type 0 is shown as a character card, and any other value as an item.
		if (_sAttendance.sReward.byObject_type == 0) // 카드 인가?
		{
			gIsCard.SetActive(true);
			SetCard(_sAttendance.sReward.iPid);
		}
		else
		{
			gIsCard.SetActive(false);
			SetItem(_sAttendance.sReward.iPid);
		}

		Label_Qty.cachedGameObject.SetActive(true);
		Label_Qty.text = string.Format("X{0}", _sAttendance.sReward.iQty);

		if (_sAttendance.sReward.byVIP == 0)
		{
			_goVIP.SetActive(false);
		}
		else// VIP 수당이 적용되는가?
		{
			_goVIP.SetActive(true);
			// For example, byVIP 3 with byRate 2 shows V3 X2.
			Label_VIP.text = string.Format("V{0} X{1}", _sAttendance.sReward.byVIP, _sAttendance.sReward.byRate);
		}

		// The check marks a claimed day, and the D-day marker marks a day that can be claimed now.
		Sprite_Check.SetActive(_sAttendance.bIsGet);
		Sprite_IsDDay.SetActive(_sAttendance.bCanGet);

	}


	public void PlayEffect(SItem _delta, byte _byObject, Info_Attendance.SAttendance _sAttendance)
	{
		delta = _delta;
		byObject = _byObject;
		sThisReward = _sAttendance;

		efx_ui_daily_check.SetActive(true);
	}

	public void EndEffect()
	{
		// The popup reads the item and type saved by PlayEffect, then the cell is redrawn from the
		// saved entry.
		PanelManager.instance.Event.m_Attendance_Tab.m_RewardPopup.OnGetItemPopup(delta, byObject);
		SetRewardInfo(sThisReward, iIndex);
		efx_ui_daily_check.SetActive(false);
	}


	private void SetItem(int iPID)
	{
		_uiItemIcon.SetCardData(SRCardObject.ECARD_TYPE.Item, iPID, 0, 0, 0, true);
	}

	private void SetCard(int iPID)
	{
		_uiItemIcon.SetCardData(SRCardObject.ECARD_TYPE.Char, iPID, 0, 0, 0, true);
	}
}
