/*
 * Drives the top-bar stamina widget. A repeating local timer ticks two callbacks that fill the
 * refill countdown, time-to-full, accrual-time and server-time labels. Pressing and releasing the
 * label shows and hides a pop-up with those times and the number of stamina purchases left. Awake
 * finds the child labels and registers the callbacks, OnEnable and OnDisable start and stop the
 * repetition, and OnDestroy disposes the worker. When StaminaRefillTimeUI has left the refill
 * label empty, SetTimeObject shrinks the pop-up and hides the time-to-full and refresh rows.
 */
using System;
using UnityEngine;

public class UI_Top_Stamina : UI_TopIconBase
{
	private LocalRefeatingTimeWork timeWorker;
	private UILabel Label_RefillTime;
	private UILabel Label_ServerTime;
	private UILabel Label_AccureTime;

	private UILabel Label_BuyStaminacount;

	public UILabel Label_MaxStaminaTime;
	private UILabel Label_RefreshTime;

	private GameObject gTimeObject;

	protected override void Awake()
	{
		base.Awake();
		// Both callbacks are registered here, but they only run while repetition is switched on in
		// OnEnable.
		this.timeWorker = new LocalRefeatingTimeWork(this);
		this.timeWorker.InsertWork(new TimeWork.AtTimeMethod(this.StaminaRefillTimeUI), null);
		this.timeWorker.InsertWork(new TimeWork.AtTimeMethod(this.StaminaInfoTimeUI), null);
		this.Label_RefillTime = this.trans_ThisTop.FindChild("Label_RefillTime").GetComponent<UILabel>();
		this.gTimeObject = this.trans_ThisTop.FindChild("Time_PopInfo").gameObject;
		this.Label_AccureTime = this.trans_ThisTop.FindChild("Time_PopInfo/Label_AccureTime").GetComponent<UILabel>();
		this.Label_ServerTime = this.trans_ThisTop.FindChild("Time_PopInfo/Label_ServerTime").GetComponent<UILabel>();
		this.Label_BuyStaminacount = this.trans_ThisTop.FindChild("Time_PopInfo/Label_BuyStaminacount").GetComponent<UILabel>();
		this.Label_MaxStaminaTime = this.trans_ThisTop.FindChild("Time_PopInfo/Label_MaxStaminaTime").GetComponent<UILabel>();
		this.Label_RefreshTime = this.trans_ThisTop.FindChild("Time_PopInfo/Label_RefreshTime").GetComponent<UILabel>();
		// The pop-up stays hidden until OnPressLabel shows it.
		this.gTimeObject.SetActive(false);
	}

	protected override void OnDestroy()
	{
		if (this.timeWorker != null)
		{
			this.timeWorker.Dispose();
		}
		this.timeWorker = null;
		this.Label_RefillTime = null;
		this.Label_ServerTime = null;
		this.Label_AccureTime = null;

		this.Label_BuyStaminacount = null;
		
		this.Label_MaxStaminaTime = null;
		this.Label_RefreshTime = null;

		this.gTimeObject = null;
		base.OnDestroy();
	}

	public override void SetTopInfo()
	{
		base.SetTopInfo();
	}
	private void OnEnable()
	{
		// No null check is needed here because Unity calls Awake, which creates the worker, before
		// the first OnEnable.
		this.timeWorker.OnRefeating();
		this.gTimeObject.SetActive(false);
	}
	private void OnDisable()
	{
		if (this.timeWorker != null)
		{
			this.timeWorker.OffRefeating();
		}
	}

	public void OnClickButton()
	{
		// After a purchase through the diamond pop-up, base.SetTopInfo is passed as the refresh
		// callback so the top bar is redrawn.
		MonoSingleton<UI_PopupManager>.instance.PopupUseDia.OpenPopup(Info_VIP.EVIP_TYPE.BUY_STAMINA, new UI_UseDiaPopup.REFRESH_METHOD(base.SetTopInfo));
	}

	public void OnPressLabel()
	{
		this.SetTimeObject();
		this.gTimeObject.SetActive(true);
	}

	public void OnReleaseLabel()
	{
		this.gTimeObject.SetActive(false);
	}

	public void SetTimeObject()
	{
		UIWidget component = this.gTimeObject.transform.FindChild("Background").GetComponent<UISprite>().GetComponent<UIWidget>();
		// Remaining purchases are the VIP maximum minus the uses so far, shown as
		// remaining/maximum.
		long upgradeLimitCount = (long)(MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.BUY_STAMINA) -
		                                MonoSingleton<Info_Manager>.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_STAMINA));
		long vipCostMaxCount = (long) MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.BUY_STAMINA);
		
		this.Label_BuyStaminacount.text = string.Format("{0} : {1}/{2}", MonoSingleton<Info_Manager>.instance.String.GetString("Popup43"), upgradeLimitCount, vipCostMaxCount);
		// An empty refill label means stamina is at its cap or the stamina timer has ended, so
		// there is no time to full to show.
		if (this.Label_RefillTime.text == string.Empty)
		{
			//일단은... 유효한 값이 아니다.
			this.gTimeObject.transform.localPosition = new Vector3(400f,-90f);
			component.SetDimensions(450, 110);
			this.Label_MaxStaminaTime.gameObject.SetActive(false);
			this.Label_RefreshTime.gameObject.SetActive(false);
			this.Label_BuyStaminacount.transform.localPosition = new Vector3(Label_BuyStaminacount.transform.localPosition.x, -30f);
		}
		else
		{
			// This branch uses the taller layout with three rows: time to full at -30, refresh at
			// -60 and purchases at -90.
			this.gTimeObject.transform.localPosition = new Vector3(400f,-115f);
			component.SetDimensions(450, 170);
			this.Label_MaxStaminaTime.gameObject.SetActive(true);
			this.Label_RefreshTime.gameObject.SetActive(true);
			this.Label_RefreshTime.text = string.Format("{0} : {1}{2}", MonoSingleton<Info_Manager>.instance.String.GetString("Popup44"), 6, MonoSingleton<Info_Manager>.instance.String.GetString("Info16"));
			this.Label_BuyStaminacount.transform.localPosition = new Vector3(Label_BuyStaminacount.transform.localPosition.x, -90f);
			this.Label_MaxStaminaTime.transform.localPosition = new Vector3(Label_MaxStaminaTime.transform.localPosition.x, -30f);
			this.Label_RefreshTime.transform.localPosition = new Vector3(Label_RefreshTime.transform.localPosition.x, -60f);
		}
	}
	
	private void StaminaRefillTimeUI(TimeWork work)
	{
		if (!MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.STAMINA))
		{
			int staminaLevelMax = MonoSingleton<Info_Manager>.instance.User.GetLevel();
			// The stamina cap is 60 at level 1 or below, and level + 60 otherwise; for example,
			// level 10 gives a cap of 70.
			int num = ((staminaLevelMax <= 1) ? 60 : (staminaLevelMax + 60));
			// When stamina has reached the cap, the refill label is cleared, which also switches
			// SetTimeObject to its short layout.
			if (num <= MonoSingleton<Info_Manager>.instance.User.sUser.Stamina)
			{
				this.Label_RefillTime.text = string.Empty;
			}
			else
			{
				this.Label_RefillTime.text = MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.STAMINA, TimeWork.ETIME_FORMAT.HH_MM_SS);
			}
		}
		else
		{
			this.Label_RefillTime.text = string.Empty;
		}
	}

	private void StaminaInfoTimeUI(TimeWork work)
	{
		Info_User.SUser staminaCount = MonoSingleton<Info_Manager>.instance.User.sUser;
		int staminaLevelMax = MonoSingleton<Info_Manager>.instance.User.GetLevel();
		int missingStaminaConversionPoint = 0;

		if (staminaLevelMax == 1)
		{
			// Missing stamina is the cap minus current stamina, using the same cap rule as
			// StaminaRefillTimeUI, except that only level exactly 1 takes the flat 60.
			missingStaminaConversionPoint = 60 - staminaCount.Stamina;
		}
		else
		{
			missingStaminaConversionPoint = staminaLevelMax + 60 - staminaCount.Stamina;
		}

		TimeSpan timeSpan = MonoSingleton<TimeManager>.instance.GetTime(TimeWork.ETIME_KEY.STAMINA);
		// The point currently refilling is covered by the running timer, so only the remaining
		// missing points are counted, each adding five minutes.
		int timeSpanMinutes = ((missingStaminaConversionPoint - 1) * 5) % 60;
		int timeSpanHours = ((missingStaminaConversionPoint - 1) * 5) / 60;
		
		// Minutes that exceed 59 carry into hours. Example: 35 missing gives 34*5 = 170 min,
		// i.e. 2 h 50 m; with 0:20:10 left on the refill timer this prints
		// 03:10:10.
		this.Label_MaxStaminaTime.text = string.Format("{0:00}:{1:00}:{2:00}", timeSpan.Hours + timeSpanHours + (timeSpan.Minutes + timeSpanMinutes) / 60, (timeSpan.Minutes + timeSpanMinutes) % 60, timeSpan.Seconds);
		// The accrual and server-time labels are refreshed on every tick together with the time to
		// full.
		this.Label_AccureTime.text = MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.ACCURE_TIME, TimeWork.ETIME_FORMAT.HH_MM_SS);
		this.Label_ServerTime.text = TimeWork.MakeTimeString(MonoSingleton<TimeManager>.instance.dtServerTime.TimeOfDay, TimeWork.ETIME_FORMAT.HH_MM_SS);
	}
}
