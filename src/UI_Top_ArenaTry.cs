/*
 * Top-bar icon for arena attempts. It shows a recharge button only when no arena tries remain and
 * runs the VIP-based recharge flow. OnMatchRecharge either opens the need-VIP popup or shows a
 * yes/no box with the remaining resets and the diamond cost. Confirming runs CheckMatchRecharge,
 * which checks the tries, resets and diamonds again before sending the request.
 */
using UnityEngine;

public class UI_Top_ArenaTry : UI_TopIconBase
{
	private GameObject gButton;

	protected override void Awake()
	{
		base.Awake();

		gButton = trans_ThisTop.FindChild("Button").gameObject;

	}

	#region Init
	protected override void OnDestroy ()
	{
		gButton = null;

		base.OnDestroy();
	}
	#endregion

	public override void SetTopInfo()
	{
		base.SetTopInfo();

		// The button is visible only when ArenaCount is exactly 0.
		gButton.SetActive(MonoSingleton<Info_Manager>.instance.Arena.ArenaCount == 0);
	}

	public void OnClickLabel()
	{
	}

	private void InitTimeLabel()
	{
	}

	//투기장 매치 리필
	public void OnMatchRecharge()
	{
		long lMaxCount = MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY);
		int iUserCount = (int)MonoSingleton<Info_Manager>.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY);
		// With a max of 0, the need-VIP popup opens for the grade returned by GetNextVIPGrade.
		if (lMaxCount == 0)
		{
			int iVIP = MonoSingleton<Info_Manager>.instance.VIP.GetNextVIPGrade(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY);
			MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(iVIP, null);
		}
		else
		{
			int iDia = MonoSingleton<Info_Manager>.instance.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY, 0);
			string szDia = Util.ConvNumberToStringWithComma(iDia);
			// Example: a max of 5 and 2 used gives "3/5" on the first line, followed by the toast
			// keys and the comma-formatted cost.
			string strDiaCost = string.Format("{0}/{1}\n+{2}+\n+{3}+{4}", lMaxCount - iUserCount, lMaxCount, "Toast72", "Toast69", szDia);

			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsgTextContent(UI_MsgBoxManager.EBUTTON_TYPE.YES_NO, strDiaCost, new UI_MsgBoxManager.MSGBOX_EVENT(CheckMatchRecharge), false, 0.5f);
		}
	}

	private void CheckMatchRecharge()
	{
		// Checked again at confirm time, so nothing happens if tries are no longer at 0.
		if (MonoSingleton<Info_Manager>.instance.Arena.ArenaCount == 0)
		{
			long NowCount = MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY) -
							 MonoSingleton<Info_Manager>.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY);

			if (NowCount == 0)
			{
				int iVIP = MonoSingleton<Info_Manager>.instance.VIP.GetNextVIPGrade(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY);
				MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(iVIP, null);
			}
			else if (MonoSingleton<Info_Manager>.instance.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY, 0) > MonoSingleton<Info_Manager>.instance.User.sUser.Dia)
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast64", 0.5f, null);
			}
			else
			{
				Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_VIP(3, 0);
			}
		}
	}
}
