/*
 * Chest tab reading vipTabData: its Count sizes the list, a slot index picks an entry, and
 * deselecting cuts its time labels.
 */
using UnityEngine;

public class UI_ChestTab_VIP : UI_ChestTab {

    protected override int getDataCount () {
        return _shopDataRef.vipTabData.Count;
    }

    public override void SetSlotData (UI_ChestItemSlot uiSlot, int idxSot) {
        uiSlot.SetData(this, _shopDataRef.vipTabData[idxSot]);
    }

    protected override void cutlinkTimeLabel () {
        _shopDataRef.vipTabData.CutLinkTimeLabel();
    }
}
