/*
 * Shows a single purchased reward: the first entry of the pack, with name, quantity and
 * description. For a card it hides the background cheer effect and queues the get-card popup. When
 * enabled, it reports right away that all rewards are visible, which re-enables buying again in
 * the result popup.
 */
using UnityEngine;
using static Info_Item;

/// <summary>
/// 상자1개구매결과팝업.
/// </summary>
public class UI_ChestResultPop_Chest1 : UI_ChestResultPop_ChestBase
{
    // -- fields ------------------------- //
    [SerializeField] UILabel    Label_Name;
    [SerializeField] UILabel    Label_Qty;
    [SerializeField] UILabel    Label_Desc;
    [SerializeField] UI_ChestResult_Reward _uiRewardItem;

    [SerializeField] GameObject gChearAni;


    // -- functions ---------------------- //
    protected override bool SetData(RewardItemDataPack dataList)
    {
        // Only index 0 is read; the main popup picks this view when the pack has exactly one
        // entry.
        RewardItemData data = dataList[0];
        bool bSetResult = SetSlotData(data, _uiRewardItem, Label_Name, Label_Qty, true, Label_Desc);
        if (bSetResult) {
            // 카드가 떴을 때 ChearUp panel로 넘어가므로 뒤에 깔리는 effect는 비활성화.
            gChearAni.SetActive(!data.IsCard);

            if (data.IsCard) {
                MonoSingleton<UI_PopupManager>.instance.Popup_GetCard.EnqueueGetCard(data);
            }
        }
        return bSetResult;
    }

    void OnEnable()
    {
        EffectAnimWatcher playDoneWatcher = EffectAnimWatcher.Create(cachingGO, 0f); // 즉시 OnPlayDone 호출됨.
        playDoneWatcher.CheckStart(onRewardAniPlayeDone);
    }

    void onRewardAniPlayeDone(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
    {
        // A watcher cancelled by disabling does not report, so closing early leaves buying again
        // disabled.
        if (!bPlayCanceledByDisable) {
            NotifyAllRewardItemVisible();
        }
    }
}
