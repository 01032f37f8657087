/*
 * Fills each seven-day slot from the event's rewards in order, then claims the first slot that is
 * claimable.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Event_7Day : CachingMonoBehaviour
{
    [SerializeField]
    private List<UI_7Day_Reward> lstDayReward;

    protected override void OnDestroy()
    {
        Util.ListDeleteAll(lstDayReward);
        base.OnDestroy();
    }

    public void Open7DayRewardTab(BrivaFen.SEvent _event)
    {
        SetActive(true);

        int iIndex = 0;
        foreach (var item in lstDayReward)
        {
            // Slot i takes reward i, so the event needs at least as many rewards as there are
            // slots. Only the final slot gets the last-reward flag.
            item.SetReward(_event.lstEventReward[iIndex], _event.iPID, (lstDayReward.Count - 1) == iIndex);
            iIndex++;
        }

        AutoReceiveReward();
    }

    private void AutoReceiveReward()
    {
        // Only the first slot in the ON state is claimed. If no slot is ON, nothing is sent.
        var index = lstDayReward.FindIndex(item => item.m_RewardState == (byte)Info_Event.EEVENT_REWARD_STATE.ON);

        if (index != -1)
        {
            lstDayReward[index].OnClickReward();
        }
    }

    public void CloseTab()
    {
        SetActive(false);
    }
}
