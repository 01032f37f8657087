/*
 * Shows one day slot of a seven-day reward event and sends a claim request for that day when it
 * can be claimed. Awake collects the icon slots through the list's creation callback. SetReward
 * fills the day label and the icons, and on the final day it also fills a character card. It then
 * fetches the reward state and tints the slot to match. The stored state decides whether a click
 * sends a claim, and a parent reads it to pick a slot to claim automatically.
 */
using UnityEngine;
using System.Collections.Generic;
using BrivaFen;

public class UI_7Day_Reward : CachingMonoBehaviour
{
    [SerializeField]
    private FlexibleList2D rewardIconList;
    /// <summary>
    /// Filled by onCreateItemSlot while rewardIconList.Create runs in Awake, so it holds one entry
    /// per created cell in creation order. SetRewardInfo pairs values with icons in that order.
    /// </summary>
    private List<UI_Event_RewardIcon> _lstRewardIconScript;

    [SerializeField]
    private UILabel Label_Day;
    [SerializeField]
    private UISprite Sprite_Title;
    [SerializeField]
    private GameObject gOff_Image;

    SCard_Object sCardObject;
    BrivaFen.SEvent_Reward rewardInfo;

    /// <summary>
    /// Raw EEVENT_REWARD_STATE value cached by SetReward. It gates OnClick and is read back through
    /// m_RewardState.
    /// </summary>
    byte byThisState;

    public byte m_RewardState
    {
        get { return byThisState; }
    }

    int iEventPID;

    private void Awake()
    {
        _lstRewardIconScript = new List<UI_Event_RewardIcon>();
        var cardObjectRoot = cachingTR.FindChild("Card");
        // The card object is initialised only when a child named Card exists.
        if (cardObjectRoot != null)
            sCardObject.InitObject(cardObjectRoot);
        rewardIconList.Create(onCreateItemSlot);
    }

    protected override void OnDestroy()
    {
        _lstRewardIconScript.Clear();
        _lstRewardIconScript = null;
        rewardIconList = null;

        Label_Day = null;
        Sprite_Title = null;
        gOff_Image = null;

        sCardObject.Clear();

        base.OnDestroy();
    }

    /// <summary>
    /// The day number is the reward's iSubType inserted into a localised format string. The state
    /// is fetched after the icons are filled and then applied by SetRewardState.
    /// </summary>
    public void SetReward(BrivaFen.SEvent_Reward _rewardInfo, int _iEventPID, bool _bLastReward)
    {
        rewardInfo = _rewardInfo;
        iEventPID = _iEventPID;
        Label_Day.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Attenance9"), rewardInfo.iSubType);
        SetRewardInfo(_rewardInfo.lstReward_Value, _bLastReward);
        byThisState = MonoSingleton<Info_Manager>.instance.Event.GetEventRewardState(rewardInfo);
        SetRewardState(byThisState);
    }

    private void onCreateItemSlot(int idxSlot, GameObject goCell)
    {
        var SlotRenderer = goCell.GetComponent<UI_Event_RewardIcon>();
        SlotRenderer.SetActive(true);
        _lstRewardIconScript.Add(SlotRenderer);
    }

    /// <summary>
    /// Icons are paired with values by position. An icon past the end of the list gets an empty
    /// value, so three icons and two values leave the third showing a default entry. On the last
    /// day the fifth value's PID is resolved as a character, or else as a summon stone, and shown
    /// as a card.
    /// </summary>
    private void SetRewardInfo(List<BrivaFen.SEvent_Reward_Value> _lstdata, bool _bLastReward)
    {
        int iIndex = 0;
        foreach (var item in _lstRewardIconScript)
        {
            if (_lstdata.Count > iIndex)
            {
                item.SetRewardIcon(_lstdata[iIndex]);
            }
            else
            {
                item.SetRewardIcon(new BrivaFen.SEvent_Reward_Value());
            }
            iIndex++;
        }
        if (_bLastReward)
        {
            BrivaFen.SEvent_Reward_Value sSummonStonInfo = _lstdata[4];
            Info_Char.Master_Char charInfo;
            if (!MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(sSummonStonInfo.iPID, out charInfo))
            {
                charInfo = MonoSingleton<Info_Manager>.instance.Char.GetCharDataBySummonStonePID(sSummonStonInfo.iPID);
            }
            sCardObject.SetCardInfo(charInfo.PID, 0, true, true);
        }
    }

    /// <summary>
    /// Only ON, NONE and RECEIVED change the visuals, and any other value leaves the slot as it
    /// was. RECEIVED greys the title and shows the off overlay.
    /// </summary>
    private void SetRewardState(byte _byState)
    {
        switch (_byState)
        {
            case (byte)Info_Event.EEVENT_REWARD_STATE.ON:
                Sprite_Title.spriteName = "nor_title_item_02";
                Sprite_Title.color = Color.white;
                Label_Day.color = new Color32(255, 241, 119, 255);
                gOff_Image.SetActive(false);
                break;

            case (byte)Info_Event.EEVENT_REWARD_STATE.NONE:
                Sprite_Title.spriteName = "nor_title_item_03";
                Sprite_Title.color = Color.white;
                Label_Day.color = new Color32(155, 146, 123, 255);
                gOff_Image.SetActive(false);
                break;

            case (byte)Info_Event.EEVENT_REWARD_STATE.RECEIVED:
                Sprite_Title.spriteName = "nor_title_item_03";
                Sprite_Title.color = new Color32(130, 130, 130, 255);
                Label_Day.color = new Color32(155, 146, 123, 255);
                gOff_Image.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// A claim for this event and day index is sent only in the ON state. Clicks in any other state
    /// do nothing.
    /// </summary>
    private void OnClick()
    {
        switch (byThisState)
        {
            case (byte)Info_Event.EEVENT_REWARD_STATE.ON:
                Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Event_Reward(iEventPID, rewardInfo.bySubType_Index);
                break;
        }
    }

    public void OnClickReward()
    {
        OnClick();
    }
}
