/*
 * Shows a multi-reward purchase through UI_ChestResult_RewardList, which fills its slots and links
 * them to the effect transforms given at Init.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 10개 상자 구매 팝업.
/// </summary>
public class UI_ChestResultPop_Chest10 : UI_ChestResultPop_ChestBase
{
    // -- fields ------------------------- //
    [SerializeField] UI_ChestResult_RewardList  _uiRewardList;
    [SerializeField] List<Transform>    lstEffect;


    // -- functions ---------------------- //
    public override void Init()
    {
        // Slots are linked to the effect transforms before base.Init hides this view.
        _uiRewardList.Init(lstEffect);
        base.Init();
    }

    protected override void OnDestroy()
    {
        _uiRewardList = null;
        Util.ListDeleteAll(lstEffect);
        base.OnDestroy();
    }

    protected override bool SetData(RewardItemDataPack dataPack)
    {
        _uiRewardList.SetData(this, dataPack);
        return true;
    }

    public override void OnClosePopup()
    {
        _uiRewardList.OnClosePopup();
        base.OnClosePopup();
    }

    /// <summary>
    /// Re-enables buying again through the base notify, as the single view does after its watcher.
    /// </summary>
    void End_Check()
    {
        NotifyAllRewardItemVisible();
    }
}
