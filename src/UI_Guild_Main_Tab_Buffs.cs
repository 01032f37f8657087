/*
 * Guild buff tab. It shows used and owned buff skill points, lists the guild's buffs and lets the
 * guild master buy more points. Opening the tab fetches the buff list again and resets the scroll.
 * Refresh updates the point labels and then runs the base Refresh. The buy button's state, set in
 * RefreshBuffPoint, also serves as the master check in OnClickBuyBuffPoint.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Guild_Main_Tab_Buffs : UI_Guild_Main_Tab
{
	#region Private Variables - Serialized
	[SerializeField]UILabel				Lable_TotalPoint;
	[SerializeField]UILabel				Lable_UsablePoint;
	[SerializeField]UIButton			Button_BuyBuffPoint;
	[SerializeField]UI_Guild_Buff_Tooltip	_uiBuffTooltip;
	#endregion

	#region Private Variables
	/// <summary>
	/// Null until the tab is first opened; getScrollDataCount returns 0 until then.
	/// </summary>
	List<Info_Guild.PlayerGuildBuff>	_lstGuildBuff = null;
	#endregion

	#region Button Effect
	/// <summary>
	/// Holds the button's tween target from Init, so RefreshBuffPoint can restore it after clearing
	/// it.
	/// </summary>
	GameObject btnBuffPointwGO = null;
	#endregion



	#region UI_Guild_Main_Tab
	public override void Init()
	{
		base.Init();
		btnBuffPointwGO = Button_BuyBuffPoint.tweenTarget;
		_uiBuffTooltip.SetActive(false);
	}

	protected override void OnDestroy()
	{
		Lable_TotalPoint = null;		Lable_UsablePoint = null;		Button_BuyBuffPoint = null;
		_uiBuffTooltip = null;

		// List
		if (_lstGuildBuff != null)
		{
			_lstGuildBuff.Clear();
			_lstGuildBuff = null;
		}

		base.OnDestroy();
	}

	protected override int getScrollDataCount()
	{
		return (_lstGuildBuff == null ? 0 : _lstGuildBuff.Count);
	}

	protected override void onOpenTab()
	{
		// The tooltip is hidden every time the tab opens.
		_uiBuffTooltip.SetActive(false);
		RefreshBuffPoint();

		_lstGuildBuff = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildBuffList();
		_uiScrollPanel.SetData(_lstGuildBuff.Count, -1, false);
	}

	protected override void setSlotData(UIScrollCell uiCell, int idxItem)
	{
		UI_Guild_Main_Slot_Buff ui = uiCell as UI_Guild_Main_Slot_Buff;
		if (ui == null)
		{
			return;
		}

		if (idxItem >= 0 && idxItem < _lstGuildBuff.Count)
		{
			ui.SetBuff(_lstGuildBuff[idxItem]);
		}
	}

	public override void Refresh()
	{
		RefreshBuffPoint();
		base.Refresh();
	}
	#endregion

	void RefreshBuffPoint()
	{
		BrivaFen.SMyGuild guildInfo = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo();
		int nUsedPoint = guildInfo.iBuffSkillPoint_Used;
		int nOwnedPoint = guildInfo.iBuffSkillPoint;

		// Used points are shown against a fixed cap of 300, e.g. "120/300"; owned points go on the
		// second label.
		Lable_TotalPoint.text = string.Format("{0}/{1}", nUsedPoint, 300);
		string strOwnedPoint = MonoSingleton<Info_Manager>.instance.String.GetString("Guild87");
		Lable_UsablePoint.text = string.Format("{0}: {1}", strOwnedPoint, nOwnedPoint);
		// Non-masters get the Disabled state, and the tweenTarget is cleared, so pressing gives no
		// effect.
		Button_BuyBuffPoint.SetState(MonoSingleton<Info_Manager>.instance.Guild.IsGuildMaster() ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, true);
		// button effect 처리
		Button_BuyBuffPoint.tweenTarget = Button_BuyBuffPoint.state == UIButtonColor.State.Normal ? btnBuffPointwGO : null;
	}

	public void OnBuffIconPressed(GameObject slot)
	{
		UI_Guild_Main_Slot_Buff comSlot = slot.GetComponent<UI_Guild_Main_Slot_Buff>();
		if (comSlot != null)
		{
			comSlot.SetTooltip(_uiBuffTooltip);
		}
	}

	public void OnClickBuyBuffPoint()
	{
		// A disabled button means the user is not the master, as set in RefreshBuffPoint.
		if (Button_BuyBuffPoint.state == UIButtonColor.State.Disabled)
		{	// 길드장이 아니면 불가!
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Guild86");
		}
		else
		{
			bool bMax;
			// A positive result is the donation needed for the next point; 0 or less means no more
			// points can be bought. bMax true leads to the confirm dialog and false leads to the
			// not-enough-funds toast.
			int nNeedDonation = MonoSingleton<Info_Manager>.instance.Guild.GetNeedDonateForBuyBuffPoint(out bMax);
			if (nNeedDonation > 0)
			{
				string strContent;
				if (bMax == true)
				{	// 헌납할 수 있다면
					string strMsg = MonoSingleton<Info_Manager>.instance.String.GetString("Guild88");
					// Wraps the amount in yellow, then white, color tags; the Guild88 text must
					// contain {0} for the amount to appear.
					string strDonation = string.Format("[FFFF00]{0}[FFFFFF]", nNeedDonation);
					strContent = string.Format(strMsg, strDonation);
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsgTextContentWithNoStringConv(
						UI_MsgBoxManager.EBUTTON_TYPE.YESNO,
						strContent,
						delegate
						{
							// Sent only if the user chooses yes.
							MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_Buff_BuyPoint();
						});
				}
				else
				{	// 헌납할 수 없다면
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast62");		// 길드 보유 금액이 부족하여 구매할 수 없습니다.
				}
			}
			else
			{	// max!
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Guild93");			// 더 이상 버프를 구매할 수 없습니다.
			}
		}
	}
}
