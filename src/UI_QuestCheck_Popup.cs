/*
 * Shows up to two quest notices that slide down into view, hold, and slide back out. Awake wraps
 * the Quest_Info_0 and Quest_Info_1 children in CQuestCheckInfo slots. OpenQuestCheckPopup snaps
 * both slots to the hidden height and reads the current quest state from Info_Manager. If the
 * quest is cleared, slot 0 shows the previous quest's rewards; otherwise each completed mission
 * gets its own slot with a staggered start. Each slot drives one TweenPosition through an
 * in-slide, a chained out-slide and a final hide, and OnDestroy disposes the slots and notifies
 * Info_Manager.
 */
using UnityEngine;

using System.Collections.Generic;

public class UI_QuestCheck_Popup : PopupBase
{
	/// <summary>
	/// Reward view for a cleared quest: wraps exactly three reward children, RewardInfo/Reward_0 to
	/// Reward_2, which SetRewardsInfo fills in that order.
	/// </summary>
	public class CQuest_Complete
	{
		Transform trans;
		GameObject gObject;

		List<UI_Quest_Popup.CQuest_Reward> lstReward = new List<UI_Quest_Popup.CQuest_Reward>();

		public CQuest_Complete(Transform _trans)
		{
			trans = _trans;
			gObject = trans.gameObject;

			for(int i=0; i<3; i++)
			{
				Transform rewardTrans = trans.FindChild("RewardInfo/Reward_" + i);
				lstReward.Add(new UI_Quest_Popup.CQuest_Reward(rewardTrans));
			}
		}

		public void Dispose()
		{
			trans = null;
			gObject = null;

			// Each reward releases its own references before the list itself is emptied.
			foreach(UI_Quest_Popup.CQuest_Reward reward in lstReward)
			{
				reward.Dispose();
			}
			Util.ListDeleteAll<UI_Quest_Popup.CQuest_Reward>(lstReward);
			lstReward.Clear();
		}

		public void SetActive(bool bOn)
		{
			gObject.SetActive(bOn);
		}

		/// <summary>
		/// Looks up the quest's master data and copies its first three reward entries into the
		/// three reward views by index.
		/// </summary>
		public void SetRewardsInfo(int iQuestPID)
		{
			Info_Quest.CQuestData questData = MonoSingleton<Info_Manager>.instance.Quest.GetQuestMasterData(iQuestPID);

			for(int i=0; i<3; i++)
				lstReward[i].SetRewardInfo(questData.lstReward[i]);
		}
	}

	/// <summary>
	/// Mission view for a quest still in progress: a name label, a description label and a check
	/// sprite.
	/// </summary>
	public class CQuest_Done
	{
		Transform trans;
		GameObject gObject;

		UILabel Label_Quest_Name;
		UILabel Label_Quest_Des;

		Transform trans_Check;

		public CQuest_Done(Transform _trans)
		{
			trans = _trans;
			gObject = trans.gameObject;

			Label_Quest_Name = trans.FindChild("Label_Quest_Name").GetComponent<UILabel>();
			Label_Quest_Des = trans.FindChild("Label_Quest_Des").GetComponent<UILabel>();

			trans_Check = trans.FindChild("Sprite_Check");
		}

		public void Dispose()
		{
			trans = null;
			Label_Quest_Des = null;
			Label_Quest_Name = null;
			trans_Check = null;
		}

		public void SetDoneInfo(int iQuestPID, Info_Quest.CQuest_Mission _cQuestMission)
		{
			Info_Quest.CQuestData questData = MonoSingleton<Info_Manager>.instance.Quest.GetQuestMasterData(iQuestPID);

			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Quest_Name, questData.strQuestName);

			// The mission description is a localized format string whose {0} is filled by
			// iNeedValue, so a template "Win {0} battles" with iNeedValue 5 reads "Win 5 battles".
			string szQuestMissionDes = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString(_cQuestMission.strDescription), _cQuestMission.iNeedValue);

			Label_Quest_Des.text = szQuestMissionDes;
		}

		void SetCheckObjectPosition(UILabel _desLabel)
		{
			// Places the check half the label width plus 20 to the right of centre, keeping its y;
			// a label width of 200 gives x = 120.
			int Check_X_Width = _desLabel.width / 2 + 20;

			trans_Check.localPosition = new Vector3(Check_X_Width, trans_Check.localPosition.y);
		}

		public void SetActive(bool bOn)
		{
			gObject.SetActive(bOn);
		}
	}

	/// <summary>
	/// Local y of a slot when hidden (420) and when shown (295); every slide moves between these
	/// two values.
	/// </summary>
	private const int iUnActivePosY = 420;
	private const int iActivePosY = 295;

	/// <summary>
	/// One notification slot owning a Complete view, a Done view and a TweenPosition;
	/// SetQuestCheckPopup keeps exactly one of the two views active.
	/// </summary>
	private class CQuestCheckInfo
	{
		Transform trans_This;
		GameObject gObject;
		TweenPosition tw_Position;

		UI_QuestCheck_Popup.CQuest_Complete cQuestComplete;
		UI_QuestCheck_Popup.CQuest_Done cQuestDone;

		/// <summary>
		/// Start delay for the in-slide, stored by SetQuestCheckPopup and read only by
		/// PlayCheckInfo.
		/// </summary>
		float fDelay = 0f;

		public CQuestCheckInfo(Transform transform)
		{
			trans_This = transform;
			gObject = trans_This.gameObject;

			tw_Position = trans_This.GetComponent<TweenPosition>();

			cQuestComplete = new UI_QuestCheck_Popup.CQuest_Complete(trans_This.FindChild("Quest_Complete"));
			cQuestDone = new UI_QuestCheck_Popup.CQuest_Done(trans_This.FindChild("Quest_Done"));
		}

		public void Dispose()
		{
			tw_Position = null;

			cQuestComplete.Dispose();
			cQuestDone.Dispose();

			cQuestComplete = null;
			cQuestDone = null;

			gObject = null;
		}

		/// <summary>
		/// Fills and toggles the views without starting any motion; the complete branch uses only
		/// the quest PID, so the mission may be null there, while the other branch needs it for the
		/// description.
		/// </summary>
		public void SetQuestCheckPopup(bool bComplete, Info_Quest.CQuestData _cQuestData, Info_Quest.CQuest_Mission _cQuestMission, float _fDelay = 0f)
		{
			fDelay = _fDelay;

			if(bComplete)
			{
				cQuestComplete.SetRewardsInfo(_cQuestData.iQuestPID);

				cQuestDone.SetActive(false);
				cQuestComplete.SetActive(true);
			}
			else
			{
				cQuestDone.SetDoneInfo(_cQuestData.iQuestPID, _cQuestMission);

				cQuestDone.SetActive(true);
				cQuestComplete.SetActive(false);
			}
		}

		//====================================================================
		// Check Play
		//====================================================================
		public void PlayCheckInfo()
		{
			gObject.SetActive(true);

			// The same tween is reused for both directions, so its finish callback is cleared and
			// replaced before each run, here pointing to EndCheckInfo.
			tw_Position.onFinished.Clear();
			tw_Position.SetOnFinished(new EventDelegate.Callback(EndCheckInfo));
			tw_Position.from = new Vector3(0f, iUnActivePosY);
			tw_Position.to = new Vector3(0f, iActivePosY);

			tw_Position.delay = fDelay;
			// After from and to change, resetting makes the run start at the hidden height even if
			// the tween has played before.
			tw_Position.ResetToBeginning();
			tw_Position.PlayForward();
		}

		/// <summary>
		/// Runs when the in-slide finishes: reverses the same tween with a one-second hold at the
		/// shown height, then CloseCheckInfo hides the slot.
		/// </summary>
		private void EndCheckInfo()
		{
			tw_Position.onFinished.Clear();
			tw_Position.SetOnFinished(new EventDelegate.Callback(CloseCheckInfo));
			tw_Position.from = new Vector3(0f, iActivePosY);
			tw_Position.to = new Vector3(0f, iUnActivePosY);

			tw_Position.delay = 1f;
			tw_Position.ResetToBeginning();
			tw_Position.PlayForward();
		}

		private void CloseCheckInfo()
		{
			gObject.SetActive(false);
		}

		/// <summary>
		/// Time from the start of the in-slide until the out-slide begins: the one-second hold plus
		/// the tween duration, e.g. 1 + 0.5 = 1.5 seconds.
		/// </summary>
		public float GetNextCheckInfoDelay()
		{
			return 1f + tw_Position.duration;
		}

		/// <summary>
		/// Disabling the tween stops any slide still running, so the snap to the hidden height is
		/// not overwritten on the next frame.
		/// </summary>
		public void InitPosition()
		{
			tw_Position.enabled = false;
			trans_This.localPosition = new Vector3(0f, iUnActivePosY);
		}
	}

	List<CQuestCheckInfo> lstCheckInfo = new List<CQuestCheckInfo>();

	public UI_QuestCheck_Popup() {}

	public void Awake()
	{
		Transform thisTrans = cachingTR;

		lstCheckInfo.Add(new CQuestCheckInfo(thisTrans.FindChild("Quest_Info_0")));
		lstCheckInfo.Add(new CQuestCheckInfo(thisTrans.FindChild("Quest_Info_1")));
	}

	protected override void OnDestroy()
	{
		for(int i=0; i<lstCheckInfo.Count; i++)
		{
			lstCheckInfo[i].Dispose();
		}
		Util.ListDeleteAll<CQuestCheckInfo>(lstCheckInfo);

		// Info_Manager is only notified while its instance still exists.
		if(MonoSingleton<Info_Manager>.instance != null)
		{
			MonoSingleton<Info_Manager>.instance.NotifyQuestCheckPopupDestory();
		}

		base.OnDestroy();
	}

	//====================================================================
	// Check Info Open
	//====================================================================
	public void OpenQuestCheckPopup()
	{
		gameObject.SetActive(true);

		InitCheckInfo();

		Info_Quest.CQuestData nowQuest = MonoSingleton<Info_Manager>.instance.Quest.cNowQuestInfo.GetNowQuest();
		List<Info_Quest.CQuest_Mission> completeMissions = MonoSingleton<Info_Manager>.instance.Quest.cNowQuestInfo.GetNowCompleteQuestMissions();

		// With no completed missions the popup stays active, but both slots remain at the hidden
		// height.
		if(completeMissions == null)
		{
			return;
		}

		if(MonoSingleton<Info_Manager>.instance.Quest.cNowQuestInfo.IsQuestClear())
		{
			// A cleared quest shows the previous quest's rewards in slot 0 only; no mission is
			// passed in this branch.
			lstCheckInfo[0].SetQuestCheckPopup(true, MonoSingleton<Info_Manager>.instance.Quest.cNowQuestInfo.GetPrevQuest(), null);
			lstCheckInfo[0].PlayCheckInfo();
		}
		else
		{
			// The delay is stored before it is updated. Slot 0 therefore starts at once, and slot
			// 1 starts after slot 0's 1 + duration, as slot 0 begins sliding out; the value is
			// replaced, not summed.
			float fDelay = 0f;
			for(int i=0; i<completeMissions.Count; i++)
			{
				lstCheckInfo[i].SetQuestCheckPopup(false, nowQuest, completeMissions[i], fDelay);
				fDelay = lstCheckInfo[i].GetNextCheckInfoDelay();

				lstCheckInfo[i].PlayCheckInfo();
			}
		}

		return;
	}

	private void InitCheckInfo()
	{
		foreach(CQuestCheckInfo checkInfo in lstCheckInfo)
		{
			checkInfo.InitPosition();
		}
	}

	public override void ClosePopup()
	{
		base.ClosePopup();
	}
}
