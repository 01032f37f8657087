/*
 * Keeps the main shop given to InitButtonList. On a shop-list reply it hands that shop, the
 * contents view and the shop data to every button, so all linked tabs share the same references.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_ChestTabButtonList : UI_TabButtonList<UI_ChestTabButton> {
    private UI_ChestMainShop _uiMainShop;
    
    protected override void OnDestroy () {
        _uiMainShop = null;

        base.OnDestroy();
    }
    
	public void InitButtonList (UI_ChestMainShop uiMainShop) {
        _uiMainShop = uiMainShop;
        InitButtonList();
	}
    
    public void Recv_Rpy_MainShop_List_Info (UI_ChestTabContents tabContents, UI_ChestMainShopData shopData) {
        for (List<UI_ChestTabButton>.Enumerator iter = _lstButton.GetEnumerator(); iter.MoveNext(); ) {
            UI_ChestTabButton button = iter.Current;
            button.Recv_Rpy_MainShop_List_Info(_uiMainShop, tabContents, shopData);
        }
    }
}
