/*
 * Builds the reward slots of the multi-reward view and fills them from a reward pack. Init
 * prepares the prefab, collects each created slot through the creation callback and parents the
 * slots to the given effect transforms in order. SetData shows one slot per reward and hides the
 * rest.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 10개 상자 구매 팝업 보상 리스트.
/// </summary>
public class UI_ChestResult_RewardList : FlexibleList2D
{
    // -- fields ------------------------- //
    List<UI_ChestResult_RewardSlot> _lstRewardSlot = new List<UI_ChestResult_RewardSlot>();


    // -- functions ---------------------- //
    public void Init(List<Transform> lstParentTransform)
    {
        var uiItemSlot = _prefab.GetComponent<UI_ChestResult_RewardSlot>();
        uiItemSlot.InitThisAsPrefab();

        Create(onCreateItemSlot);

        // 부모 트랜스폼 링크.
        int iMax = _lstRewardSlot.Count;
        int iCount = 0;
        foreach (var transfom in lstParentTransform) {
            // Pairs by position and stops at the shorter list, e.g. 10 slots and 12 transforms
            // link 10 pairs; extra slots keep their current parent.
            if (iMax <= iCount) {
                break;
            }
            _lstRewardSlot[iCount++].SetThisParent(transfom);
        }
    }

    void onCreateItemSlot(int idxSlot, GameObject go)
    {
        var uiRewardSlot = go.GetComponent<UI_ChestResult_RewardSlot>();
        // Created objects without the slot component are not tracked, so slot indices count only
        // the components found.
        if (uiRewardSlot != null) {
            _lstRewardSlot.Add(uiRewardSlot);
        }
    }

    public void SetData(UI_ChestResultPop_Chest10 chest10, RewardItemDataPack dataPack)
    {
        int iMax = _lstRewardSlot.Count;
        // Rewards beyond the slot count are not shown, e.g. 12 rewards in 10 slots shows the first
        // 10, while 7 rewards leaves slots 7 to 9 hidden by the second loop.
        int iDataCount = Mathf.Min(dataPack.Count, iMax);
        int iIndex = 0;
        for (; iIndex < iDataCount; ++iIndex) {
            RewardItemData data = dataPack[iIndex];
            _lstRewardSlot[iIndex].SetActive(true);
            _lstRewardSlot[iIndex].SetSlotData(chest10, data);
        }

        // 남은 슬롯 비활성화.
        for (; iIndex < iMax; ++iIndex) {
            _lstRewardSlot[iIndex].SetActive(false);
        }
    }

    public void OnClosePopup()
    {
        foreach (var slot in _lstRewardSlot) {
            slot.OnClosePopup();
        }
    }
}
