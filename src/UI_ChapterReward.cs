/*
 * Shows a chapter's star progress and its reward chest, and claims the chapter reward.
 * SetChpaterClearData gets the star total and the claim state from the static
 * CheckChapterRewardOn, fills the bar and label, and then either opens the ItemBox or leaves it
 * closed. When it stays closed, OnReward and SendReward are passed to the box as callbacks.
 * OnReward, reached from the box or from DoAutoReward, starts the opening, and SendReward sends
 * the mission-complete request for the chapter's mission PID. The reward counts as claimed once no
 * chapter mission PID is found.
 */
using UnityEngine;

public class UI_ChapterReward : CachingMonoBehaviour
{
    [SerializeField]
    private int iDepth;

    [SerializeField]
    private int iSortOrder = 0;

	[SerializeField]
	private ItemBox itemBox;

	[SerializeField]
	private UIProgressBar Bar_Star;

	[SerializeField]
	private UILabel Label_Value;

	[SerializeField]
	private GameObject gGetAble;

	#region Value

	private Info_Map.EGAME_MODE_TYPE mMode;

	private int mChapter;

    private int iMissionPID;

    private bool bCleardReward;

    #endregion

    public void SetChpaterClearData(Info_Map.EGAME_MODE_TYPE mode, int iChapter)
	{
		mMode = mode;
		mChapter = iChapter;

		iMissionPID = MonoSingleton<Info_Manager>.instance.Mission.FindChapterMissionPID(mMode, mChapter);

		int iStarCount = 0;
		// Three stars per stage, so a 5-stage chapter has a maximum of 15.
		int iMaxStarCount = MonoSingleton<Info_Manager>.instance.Map.GetChapterStageCount(iChapter) * 3;

		bool bRewardOn = CheckChapterRewardOn(mMode, mChapter, out bCleardReward, out iStarCount);

		// For example, 9 of 15 stars fills the bar to 0.6 and the label reads "9/15".
		Bar_Star.value = (float)iStarCount / iMaxStarCount;
		Label_Value.text = string.Format("{0}/{1}", iStarCount, iMaxStarCount);

		if(bCleardReward)
		{
			//보상을 수령했다면
			gGetAble.SetActive(false);
			itemBox.SetOpened(iDepth, iSortOrder);
		}
		else
		{
			// The "get" marker and the box trigger are live only when every star is earned and the
			// reward is unclaimed.
			gGetAble.SetActive(bRewardOn);
			itemBox.SetClosed(iDepth, iSortOrder, bRewardOn,
				new ItemBox.FuncOnOpenByTrigger(OnReward),
				new ItemBox.FuncOnBoxOpened(SendReward),
				bRewardOn); //보상을 수령했으면 상자 이펙트를 계속 돌려본다.
		}
	}

	private void OnReward(bool bReportByDisable)
	{
        if (bCleardReward) //보상을 이미 수령했으면
            return;

		MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(
			MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.RewardChapterClear);

		gGetAble.SetActive(false);

        itemBox.OnClickToOpen();
	}

	private void SendReward(bool bReportByDisable)
	{
        // With no chapter mission left there is nothing to complete, so neither the box state nor
        // the server changes.
        if (iMissionPID == -1)
            return;

		itemBox.SetOpened(iDepth, iSortOrder);
		BrivaFen.NetManager_GS.instance.Send_Req_MissionComplete(iMissionPID);
	}

    public void DoAutoReward()
    {
        // gGetAble is active only when the reward was available and unclaimed at setup, and
        // OnReward hides it, so this runs at most once per setup.
        if (gGetAble.activeSelf)
            OnReward(false);
    }

	#region Static

	public static bool CheckChapterRewardOn(Info_Map.EGAME_MODE_TYPE mode,
		int iChapter, out bool ClearedReward, out int iStarCount)
	{
		int iMaxStarCount = MonoSingleton<Info_Manager>.instance.Map
			.GetChapterStageCount(iChapter) * 3;

		var TargetStages = MonoSingleton<Info_Manager>.instance.Map
			.GetChapterStage(mode, iChapter);

		iStarCount = 0;

		if (TargetStages != null)
		foreach (var stage in TargetStages)
		{
			BrivaFen.SStageState StageState = MonoSingleton<Info_Manager>.instance.Map
				.GetStageClearInfo(stage.Key, mode);

			// A stage with no clear record ends the count, so stars after the first uncleared
			// stage are not added.
			if (StageState.iStage_PID > 0)
			{
				iStarCount += StageState.byStar_Count;
			}
			else
                break;
		}

        // True only when every stage has three stars. For example, 15 of 15 is clear, but 14 of 15
        // is not.
        bool bChapterClear = (iStarCount == iMaxStarCount);

        //챕터 보상 미션의 진행 여부로 보상 수령 여부 체크한다.
        int iMissionPID = MonoSingleton<Info_Manager>.instance.Mission
            .FindChapterMissionPID(mode, iChapter);

        // A negative PID means no chapter mission is pending, which is read as the reward already
        // being taken.
        ClearedReward = (iMissionPID < 0);

        return bChapterClear && ! ClearedReward;
	}

	#endregion
}
