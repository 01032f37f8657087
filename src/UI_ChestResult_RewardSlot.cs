/*
 * Shows one reward in a chest-result popup. InitThisAsPrefab clones the serialized reward view
 * under _parentReward, SetThisParent moves the slot under an animation object, and SetSlotData
 * lets the chest10 popup fill this slot's widgets and then hides that object. When the slot is
 * enabled while holding a card reward, a card popup is queued shortly after.
 */
using UnityEngine;

public class UI_ChestResult_RewardSlot : CachingMonoBehaviour {

    [SerializeField] private GameObject _parentReward;
    [SerializeField] private UI_ChestResult_Reward _uiReward;

    [SerializeField] private UILabel Label_Qty;
    [SerializeField] private UILabel Label_Name;

    GameObject _goParentAniObj;

    RewardItemData _itemData;

    protected override void OnDestroy()
    {
        _parentReward = null;
        _uiReward = null;

        Label_Qty = null;
        Label_Name = null;

        _itemData = null;

        base.OnDestroy();
    }

    public void InitThisAsPrefab() {
        // After cloning, _uiReward points at the clone, so SetSlotData fills the copy rather than
        // the template.
        GameObject goClone = NGUITools.AddChild(_parentReward, _uiReward.cachingGO);
        _uiReward = goClone.GetComponent<UI_ChestResult_Reward>();
    }

    public void SetThisParent (Transform transParent) {
        Transform trThis = cachingTR;

        bool bAlreadyChanged = false;
        if (trThis.parent != transParent) {
            bAlreadyChanged = true;
            trThis.parent = transParent;
        }

        _goParentAniObj = transParent.gameObject;

        trThis.localPosition = Vector3.zero;
        trThis.localScale = new Vector3(0.3f, 0.3f);
     
        if (bAlreadyChanged) {
            NGUITools.MarkParentAsChanged(cachingGO);
        }
    }

    public void SetSlotData (UI_ChestResultPop_Chest10 chest10, RewardItemData data) {
        _itemData = data;

        if (_uiReward != null) {
            chest10.SetSlotData(_itemData, _uiReward, Label_Name, Label_Qty, false, null);
        }

        if( _goParentAniObj != null )
        {
            _goParentAniObj.SetActive(false);
        }
    }

    void OnEnable()
    {
        if( _itemData != null && _itemData.IsCard == true )
        {
            // Invoke looks up ivk_OpenGetCardPop by name, so renaming that method silently stops
            // the delayed call.
            Invoke("ivk_OpenGetCardPop", 0.15f);
        }
    }

    void ivk_OpenGetCardPop()
    {
        MonoSingleton<UI_PopupManager>.instance.Popup_GetCard.EnqueueGetCard(_itemData);
        // Cleared so that a later enable does not queue the same card again.
        _itemData = null;
    }

    public void OnClosePopup() {
        _itemData = null;
    }
}
