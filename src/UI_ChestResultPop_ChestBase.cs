/*
 * Base class for the purchase-result views. OpenPopup keeps the owning result popup and shows the
 * view only if the subclass's SetData succeeds. SetSlotData fills one reward slot and its labels,
 * either as an item with a colored quantity or as a hero card. NotifyAllRewardItemVisible forwards
 * to the owner while one is set.
 */
using UnityEngine;
using static Info_Item;

/// <summary>
/// 상자 구매 결과 베이스.
/// </summary>
public abstract class UI_ChestResultPop_ChestBase : CachingMonoBehaviour
{
    // -- fields ------------------------- //
    UI_ChestResultPopMain _uiResultMain;


    // -- functions ---------------------- //
    public virtual void Init()
    {
        SetActive(false);
    }

    protected override void OnDestroy()
    {
        _uiResultMain = null;
        base.OnDestroy();
    }

    public void OpenPopup(UI_ChestResultPopMain uiResultMain, RewardItemDataPack dataList)
    {
        _uiResultMain = uiResultMain;
        // SetData runs before SetActive, so a subclass's OnEnable already finds the owner and the
        // data; a failed SetData leaves the view hidden.
        if (SetData(dataList)) {
            SetActive(true);
        }
    }

    public virtual void OnClosePopup()
    {
        // With the owner dropped, any later notify from this view is ignored.
        _uiResultMain = null;
        SetActive(false);
    }

    protected abstract bool SetData(RewardItemDataPack dataList);

    public bool SetSlotData(RewardItemData data, UI_ChestResult_Reward uiRewardItem, 
                            UILabel lblName, UILabel lblQty, bool bQtyWithCounttext, UILabel lblDesc)
    {
        // Missing data or a missing slot fills nothing and returns false, which keeps OpenPopup
        // from showing the view.
        if (data == null || uiRewardItem == null) {
            return false;
        }

        if (data.IsItem) {
            Master_Item masterItem;
            MonoSingleton<Info_Manager>.instance.Item.TryGetItem(data.iPID, out masterItem);
            uiRewardItem.SetAsItemSlot(masterItem, data.bGetCardFromItem, lblName);
            if (lblQty != null) {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                string strColor = string.Empty;
                // The quantity turns red when the shown delta exceeds the real delta, e.g. 10
                // shown with 8 real gives "[FF0000]10[FFFFFF]"; equal values keep the default
                // color, and [FFFFFF] switches back to white for the appended text.
                if (data.iDeltaQty > data.iRealDeltaQty) {
                    strColor = "[FF0000]";
                }
                sb.AppendFormat("{0}{1}[FFFFFF]", strColor, data.iDeltaQty);
                // The Popup15 text follows the number only when asked for; the single view asks
                // for it.
                if (bQtyWithCounttext) {
                    sb.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Popup15"));
                }

                lblQty.text = sb.ToString();
            }
            if (lblDesc != null) {
                if (masterItem != null) {
                    lblDesc.text = masterItem.GetItemStateDesc(255);
                } else {
                    lblDesc.text = string.Empty;
                }
            }
        }
        else { // 영웅
            // Any non-item reward is treated as a hero card: the name comes from the character
            // master, and the quantity and description are blanked.
            Info_Char.Master_Char masterChar = null;
            MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(data.iPID, out masterChar);
            uiRewardItem.SetAsCardSlot(masterChar, data.byEvolution);
            if (lblName != null) {
                if (masterChar != null) {
                    MonoSingleton<Info_Manager>.instance.String.SetLabel(lblName, masterChar.Name);
                }
                else {
                    lblName.text = string.Empty;
                }
            }
            if (lblQty != null) {
                lblQty.text = string.Empty;
            }
            if (lblDesc != null) {
                lblDesc.text = string.Empty;
            }
        }

        return true;
    }
    
    protected void NotifyAllRewardItemVisible()
    {
        if (_uiResultMain != null) {
            _uiResultMain.NotifyAllRewardItemVisible();
        }
    }
}
