/*
 * Chest tab reading goldTabData: its Count sizes the list, a slot index picks an entry, and
 * deselecting cuts its time labels.
 */
using UnityEngine;

public class UI_ChestTab_Gold : UI_ChestTab {

    protected override int getDataCount () {
        return _shopDataRef.goldTabData.Count;
    }

    public override void SetSlotData (UI_ChestItemSlot uiSlot, int idxSot) {
        uiSlot.SetData(this, _shopDataRef.goldTabData[idxSot]);
    }

    protected override void cutlinkTimeLabel () {
        _shopDataRef.goldTabData.CutLinkTimeLabel();
    }
}
