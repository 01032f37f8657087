/*
 * Passes a shop-list reply to this button's linked tab, if it is a chest tab, along with whether
 * this button is selected.
 */
using UnityEngine;

public class UI_ChestTabButton : UI_TabButton {
    
    public void Recv_Rpy_MainShop_List_Info (UI_ChestMainShop uiMainShop, UI_ChestTabContents tabContents, UI_ChestMainShopData shopData) {
        UI_ChestTab myTab = (_uiLinkedTab as UI_ChestTab);
        if (myTab != null) {
            myTab.SetData(uiMainShop, tabContents, shopData, isSelected);
        }
    }
}
