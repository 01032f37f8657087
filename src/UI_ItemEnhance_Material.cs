/*
 * Shows one material cell in the item enhance popup, with its icon and either the owned count or a
 * used/owned count plus a cancel button. A click adds one unit and OnClickPopItem removes one.
 * Holding down the cell, or OnPressPopItem, repeats AddMaterial after one second and then every
 * 0.1 seconds until release, scrolling, or a removal with nothing used. AddMaterial asks the
 * enhance popup to change the used count and updates the label when the change is accepted.
 */
using UnityEngine;

public class UI_ItemEnhance_Material : UIScrollCell {
    UITexture Tex_Item = null;
    UITexture Tex_Frame = null;
    UISprite Sprite_Piece = null;
    UILabel Label_Qty = null;
    GameObject gButton_Cancel = null;

    Info_Item.HaveItemInfo MaterialInfo;
    /// <summary>
    /// Direction read by AddMaterial; every click or hold sets it before AddMaterial runs.
    /// </summary>
    bool bAdd = false;      // 추가된 재료인지 차감된 재료인지
    /// <summary>
    /// Set once AddMaterial gets past its removal check, so MoveTouch cancels only after a change
    /// has been attempted; OnDisable clears it.
    /// </summary>
    bool bOnInvoke = false;

    void Awake() {
        Transform tr = cachingTR;

        Tex_Item = tr.FindChild("Tex_Item").GetComponent<UITexture>();
        Tex_Frame = tr.FindChild("Tex_Frame").GetComponent<UITexture>();
        Sprite_Piece = tr.FindChild("Sprite_Piece").GetComponent<UISprite>();

        Label_Qty = tr.FindChild("Label_Qty").GetComponent<UILabel>();
        gButton_Cancel = tr.FindChild("Button_Cancel").gameObject;

        bOnInvoke = false;
    }

    protected override void OnDestroy() {
        Tex_Item = null;
        Tex_Frame = null;
        Sprite_Piece = null;
        Label_Qty = null;
        gButton_Cancel = null;

        base.OnDestroy();
    }

    void OnDisable() {
        bOnInvoke = false;
    }
    /// <summary>
    /// 재료 설정
    /// </summary>
    public void SetMaterial(Info_Item.HaveItemInfo haveItem) {
        MaterialInfo = haveItem;

        // 아이콘 적용
        asyncTextureLinker.SetItemIcon(Tex_Item, Tex_Frame, MaterialInfo, null, Sprite_Piece);

        // 사용갯수
        int iUseQty = UI_ItemEnhance_Popup.script_ItemEnhance_Popup.GetUseItemQty(MaterialInfo.PID);
        // The used count is taken from the enhance popup, so a recycled cell shows the current
        // selection for this item.
        SetQtyLabel(iUseQty);
    }


    /// <summary>
    /// Example: 2 used of 5 owned shows "2/5" with the cancel button; 0 used shows "5" without it.
    /// The button's visibility is also what AddMaterial checks to block removal.
    /// </summary>
    void SetQtyLabel(int iUseQty) {
        // 사용갯수 문구
        if(iUseQty > 0) {
            Label_Qty.text = string.Format("{0}/{1}", iUseQty, MaterialInfo.Qty);
            gButton_Cancel.SetActive(true);
        }
        else {
            Label_Qty.text = MaterialInfo.Qty.ToString();
            gButton_Cancel.SetActive(false);
        }
    }

    /// <summary>
    /// Press starts the repeating add and release stops it; the drag-cancel flag is not used.
    /// </summary>
    protected override void onPressed(bool bPressed, bool bCancelByDrag) {
        if(bPressed) {
            InvokeUseMaterialOrNot(true);
        }
        else {
            ReleaseItem();
        }
    }

    protected override void onClicked() {
        // 아이템 선택시 1개 추가
        bAdd = true;
        AddMaterial();
    }
	/// <summary>
	/// 재료(주재료,서브재료) 누르고 있으면 사용할지 해제할지 invoke
	/// </summary>
	private void InvokeUseMaterialOrNot(bool bAddMtrl) {
        bAdd = bAddMtrl;
        // Any pending repeat is cancelled first so that two repeats never run at once.
        if(IsInvoking()) CancelInvoke("AddMaterial");
        // First run after 1 second, then every 0.1 seconds; holding for 2 seconds gives about 11
        // calls.
        InvokeRepeating("AddMaterial", 1.0f, 0.1f);
    }

    /// <summary>
    /// 아이템 재료 창에서 아이템 눌러 사용재료에서 차감
    /// </summary>
    public void OnPressPopItem() {
        InvokeUseMaterialOrNot(false);
    }

    public void OnClickPopItem() {
        // 아이템 선택시 1개 차감
        bAdd = false;
        AddMaterial();
    }

    /// <summary>
    /// 재료 클릭 후 해제
    /// </summary>
    public void ReleaseItem() {
        bOnInvoke = false;
        CancelInvoke("AddMaterial");
    }

    /// <summary>
    /// 스크롤시 해제
    /// </summary>
    public void MoveTouch() {
        if(bOnInvoke) ReleaseItem();
    }

    /// <summary>
    /// 재료 추가하기
    /// </summary>
    private void AddMaterial() {
        int iAcc = bAdd ? 1 : -1;

        // A removal with no used units (cancel button hidden) also stops any running repeat.
        if(gButton_Cancel.activeSelf == false && iAcc < 0) {
            ReleaseItem();
            return;
        }

        bOnInvoke = true;

        // 로딩이 덜끝 났다면 무시
        if(MonoSingleton<UI_PopupManager>.instance.Popup_ItemEnhance.IsMoveBar) return;

        // The tick is skipped while IsMoveBar is set above, but the repeat keeps running; AddPoint
        // decides whether the change is accepted and returns the new used count, and the label
        // changes only on success.
        int iQty;
        if(MonoSingleton<UI_PopupManager>.instance.Popup_ItemEnhance.AddPoint(MaterialInfo, iAcc, out iQty)) {
            SetQtyLabel(iQty);
        }
    }
}
