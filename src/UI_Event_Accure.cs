/*
 * Runs a tab that shows the reward steps of one accumulating event. It creates one step object per
 * reward entry, lines the steps up centred, fills each step with its reward, and selects one step
 * by clicking it. InitObject must run before OpenAccureRewardTab, because the owning panel and the
 * step list are only set there. For the time-charge type, RefreshTimeLabel is registered with the
 * panel's per-second refresh. It counts down to the next unachieved reward and, when that reaches
 * zero, marks the reward as waiting to receive, writes the event back to the panel and redraws the
 * tab. The nested CAccureRewardInfo keeps the reward on show and sends the claim request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrivaFen;

public class UI_Event_Accure : CachingMonoBehaviour
{
	#region Remote
	#endregion

	#region Local
	private UI_Event_Panel			m_eventPanel;

	[SerializeField]
	private Transform				trans_StepList;
	[SerializeField]
	private CAccureRewardInfo		m_rewardInfo;

	[SerializeField]
	private UITexture				Tex_NPC;
	[SerializeField]
	private UITexture				Tex_Char;

	[SerializeField]
	private UILabel					Label_RemainValue;
	[SerializeField]
	private UILabel					Label_Value;
	[SerializeField]
	private UILabel					Label_ValueDes;

	private List<UI_Accure_Step>	lstStep;
	[SerializeField]
	private GameObject				gStepPrefab;

	private SEvent					m_event;

	/// <summary>
	/// Index of the highlighted step. RefreshAllStep reads the value left from the previous pass,
	/// because SetRewardStepData overwrites it with FindFirstOnStep's result only after that call.
	/// </summary>
	private int						iSelectedStepIndex;

	/// <summary>
	/// Spacing passed to IconUtil.SetPositionCenterAlign between neighbouring active steps.
	/// </summary>
	private	const int				iStepSpacing = 186;
	#endregion

	#region Properties
	public CAccureRewardInfo RewardInfo
	{
		get
		{
			return m_rewardInfo;
		}
	}
	#endregion




	#region Function

	#region Init
	/// <summary>
	/// True once InitObject has supplied the panel. lstStep is only created in the same call, so
	/// the other methods rely on this being true.
	/// </summary>
	public bool bInit
	{
		get
		{
			return (m_eventPanel != null);
		}
	}

	public void InitObject(UI_Event_Panel evpanel)
	{
		m_eventPanel = evpanel;
		lstStep = new List<UI_Accure_Step>();
	}
	#endregion

	#region On
	protected override void OnDestroy()
	{
		Tex_NPC = null;
		Tex_Char = null;

		Label_RemainValue = null;
		Label_Value = null;

		m_rewardInfo.Dispose();
	}
	#endregion


	#region Public Method
	public void OpenAccureRewardTab(SEvent _event)
	{
		m_event = _event;

		// InitRewardStep must come first so that SetRewardStepData has a step object for every
		// reward entry.
		InitRewardStep();
		SetRewardStepData(m_event);
		SetMyAccureInfo(m_event);
		SetActive(true);
	}

	/// <summary>
	/// InitRewardStep is not called here, so the event must still have as many reward entries as
	/// there are step objects.
	/// </summary>
	public void RefreshAccureRewardTab()
	{
		SetMyAccureInfo(m_event);
		SetRewardStepData(m_event);
	}

	public void CloseTab()
	{
		SetActive(false);
	}

	public void OnClickRewardRecive()
	{
		m_rewardInfo.OnRecieve();
	}
	#endregion

	#region Private Method
	private void SetMyAccureInfo(SEvent eventInfo)
	{
		switch(eventInfo.byEventType)
		{
		case (byte)EEVENT_TYPE.ACCURE_CHARGE:

			// Removes the per-second callback that a time-charge display may have registered, so
			// RefreshTimeLabel stops overwriting these labels.
			m_eventPanel.RemoveSecondRefreshMethod(RefreshTimeLabel);

			Tex_Char.enabled = true;
			Tex_NPC.enabled = false;

			// Takes the last reward entry that has values and, in it, the first value whose item
			// is a summon type. That item's PID is mapped to the character drawn in Tex_Char.
			SEvent_Reward sinfo = eventInfo.lstEventReward.FindLast(item => item.lstReward_Value != null);

			SEvent_Reward_Value info = sinfo.lstReward_Value.Find(item => MonoSingleton<Info_Manager>.instance.Item.FindItem(item.iPID).CheckItemType(Info_Item.EITEM_TYPE.SUMMON) == true);

			int iPID = info.iPID;

			Info_Char.Master_Char masterChar = MonoSingleton<Info_Manager>.instance.Char.GetCharDataBySummonStonePID(iPID);

			IconUtil.SetCharIcon(Tex_Char, masterChar.PID, true);

			string sname = MonoSingleton<Info_Manager>.instance.Char.GetCharName(masterChar.PID);
			Label_RemainValue.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Event28"), sname);

			Label_ValueDes.text = MonoSingleton<Info_Manager>.instance.String.GetString("Event27");
			Label_Value.text = eventInfo.iEventValue.ToString();

			break;



		case (byte)EEVENT_TYPE.TIME_CHARGE:
			Tex_Char.enabled = false;
			Tex_NPC.enabled = true;

			// Called once straight away so the labels are filled before the first per-second tick.
			RefreshTimeLabel();
			m_eventPanel.AddSecondRefreshMethod(RefreshTimeLabel);
			break;
		}
	}

	private void RefreshTimeLabel()
	{
		// The countdown targets the first reward still NOT_ACHIEVED, reading its iSubType as
		// minutes. For example, iSubType 30 with 00:25:00 accumulated leaves 00:05:00; at 00:30:00
		// or more the ticks reach zero or below.
		int index = m_event.lstEventReward.FindIndex(item => item.byIsReward == (byte)BrivaFen.EEVENT_REWARD_STATE.NOT_ACHIEVED);

		TimeSpan time;

		time = MonoSingleton<TimeManager>.instance.GetTime(TimeWork.ETIME_KEY.ACCURE_TIME);

		if (index != -1)
		{
			SEvent_Reward reward = m_event.lstEventReward[index];

			TimeSpan remainTime;
			remainTime = TimeSpan.FromMinutes(reward.iSubType);
			remainTime -= time;
			if (remainTime.Ticks <= 0)
			{
				// 누적되는 리워드에서 수령을 기다리는 것이 있으면 갱신
				reward.byIsReward = (byte)BrivaFen.EEVENT_REWARD_STATE.WAIT_TO_RECEIVE;
				// The changed local copy is stored back at the same index so the event list holds
				// the new state.
				m_event.lstEventReward[index] = reward;

				m_eventPanel.ModifyEventData(m_event);
				// This re-enters RefreshTimeLabel through SetMyAccureInfo. By then the entry is no
				// longer NOT_ACHIEVED, so FindIndex moves on to the next reward or returns -1.
				RefreshAccureRewardTab();
			}
			// Shows the 1-based step number and the remaining time, wrapped in colour tags.
			Label_RemainValue.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Event25"),
				reward.bySubType_Index + 1,
				string.Format("[D8B33A]{0}[FFFFFF]", remainTime.ToString()));
		}
		else
		{
			// When no reward is left NOT_ACHIEVED, a fixed string replaces the countdown.
			Label_RemainValue.text = MonoSingleton<Info_Manager>.instance.String.GetString("NetworkMsg145");
		}

		Label_ValueDes.text = MonoSingleton<Info_Manager>.instance.String.GetString("Event26");
		// Label_Value shows the total accumulated time taken from TimeManager.
		Label_Value.text = time.ToString();
	}

	private void SetRewardStepData(SEvent _event)
	{
		// Steps past the reward count are hidden and the rest are centred before data is pushed
		// into them.
		SetRewardStepPosition(_event.lstEventReward.Count);
		RefreshAllStep(ref _event);
		
		UI_Accure_Step step = null;
		iSelectedStepIndex = FindFirstOnStep((EEVENT_TYPE)_event.byEventType, out step);

		// 갯수가 0일 때 여기로 오게될 수 있다.
		if (step == null)
		{
			return;
		}

		// Clicks the chosen step in code so that it becomes the displayed one.
		step.OnClickStep();
	}

	private void SetRewardStepPosition(int iStepCount)
	{
		List<Transform> lstTransform = new List<Transform>(); 

		for(int i = 0; i < lstStep.Count; ++i)
		{
			// For example, with 3 rewards and 5 step objects, indices 0 to 2 are shown and
			// centred, and indices 3 and 4 are hidden.
			bool bActive = iStepCount > i;			
			lstStep[i].SetActive(bActive);

			if (bActive)
			{
				lstTransform.Add(lstStep[i].cachingTR);
			}
		}

		IconUtil.SetPositionCenterAlign(lstTransform, iStepSpacing);
	}

	#region Work Method
	private void InitRewardStep()
	{
		// Returns early when the counts already match. Otherwise only missing steps are created,
		// so 4 existing steps and 6 rewards create steps 4 and 5, and surplus steps are kept.
		if(lstStep != null && lstStep.Count == m_event.lstEventReward.Count)
		{
			return;
		}

		for(int i = 0; i < m_event.lstEventReward.Count; ++i)
		{
			if(lstStep.Count <= i)
			{
				GameObject Step = Instantiate(gStepPrefab);

				Transform trans = Step.transform;
				// The new step is put under trans_StepList with its scale and position reset.
				// SetRewardStepPosition places it later.
				trans.parent = trans_StepList;
				trans.localScale = Vector3.one;
				trans.localPosition = Vector3.zero;

				UI_Accure_Step step = Step.GetComponent<UI_Accure_Step>();

				step.Init(i);

				lstStep.Add(step);
			}
		}
	}

	public void RefreshAllStep(ref BrivaFen.SEvent eventData)
	{
		for(int i = 0; i < eventData.lstEventReward.Count; ++i)
		{
			if(lstStep.Count > i)
			{
				// The last argument is false only for the final reward entry.
				lstStep[i].SetStep(eventData.iPID, (BrivaFen.EEVENT_TYPE)eventData.byEventType, eventData.lstEventReward[i], i != eventData.lstEventReward.Count - 1);
				lstStep[i].SetSelected(iSelectedStepIndex == i);
			}
		}
	}

	/// <summary>
	/// Picks the step to select in this order: the first WAIT_TO_RECEIVE step of any type, then the
	/// first UN_LOCK step of the given type, then the last ACHIEVED step of that type. The returned
	/// index is 0 in the first case, and the FindIndex result otherwise, which is -1 when the
	/// ACHIEVED fallback is used.
	/// </summary>
	public int FindFirstOnStep(BrivaFen.EEVENT_TYPE type, out UI_Accure_Step step)
	{
		int iIndex = 0;

		step = lstStep.Find(item => item.byState == (byte)BrivaFen.EEVENT_REWARD_STATE.WAIT_TO_RECEIVE);

		if (step == null)
		{
			iIndex = lstStep.FindIndex(item => item.byState == (byte)BrivaFen.EEVENT_REWARD_STATE.UN_LOCK && item.CheckEventType(type) == true);
		
			if (iIndex != -1)
			{
				step = lstStep[iIndex];
			}
			else
			{
				step = lstStep.FindLast(item => item.byState == (byte)BrivaFen.EEVENT_REWARD_STATE.ACHIEVED && item.CheckEventType(type) == true);
			}
		}

		return iIndex;
	}

	/// <summary>
	/// Stores the index and highlights only the step at that position.
	/// </summary>
	public void SetSelectedStep(int iSelectedIndex)
	{
		iSelectedStepIndex = iSelectedIndex;

		int idx = 0;
		foreach (UI_Accure_Step item in lstStep)
		{
			item.SetSelected(idx == iSelectedStepIndex);
			idx++;
		}
	}
	#endregion
	#endregion
	#endregion




	#region Class
	[Serializable]
	public class CAccureRewardInfo
	{
		[SerializeField]
		private UISprite			Sprite_Button;
		
		[SerializeField]
		private List<UI_Event_RewardIcon> lstRewardIcon;

		private int iEventPID;
		private byte byState;
		private byte bySubTypeIndex;

		#region Destroy
		public void Dispose()
		{
		Sprite_Button = null;
		Util.ListDeleteAll(lstRewardIcon);
		}
		#endregion

		public void SetAccureRewardInfo(int _iEventPID, SEvent_Reward _event_reward)
		{
			iEventPID = _iEventPID;
			bySubTypeIndex = _event_reward.bySubType_Index;

			byState = MonoSingleton<Info_Manager>.instance.Event.GetEventRewardState(_event_reward);

			int i = 0;
			// Icons are matched to lstReward_Value by position, so each icon needs a value at the
			// same index.
			foreach(UI_Event_RewardIcon item in lstRewardIcon)
			{
				item.SetRewardIcon(_event_reward.lstReward_Value[i]);
				i++;
			}

			switch(byState)
			{
			case (byte)(BrivaFen.EEVENT_REWARD_STATE.WAIT_TO_RECEIVE):
				Sprite_Button.color = Color.white;
				break;
			default:
				Sprite_Button.color = new Color32(100, 100, 100, 255); break;
			}
		}

		/// <summary>
		/// Only the WAIT_TO_RECEIVE state sends a request, carrying the event PID and sub-type
		/// index. Every other state does nothing.
		/// </summary>
		public void OnRecieve()
		{
			switch(byState)
			{
			case (byte)BrivaFen.EEVENT_REWARD_STATE.WAIT_TO_RECEIVE:
				BrivaFen.NetManager_GS.instance.Send_Req_Event_Reward(iEventPID, bySubTypeIndex);
				break;

			case (byte)BrivaFen.EEVENT_REWARD_STATE.UN_LOCK:
				break;
			}
		}
	}
	#endregion
}
