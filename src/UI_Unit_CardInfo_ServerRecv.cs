/*
 * Handles server replies on the card info screen. Most handlers update _cardData first and then
 * redraw the tab and base info panels, since those panels read from it. Some also close every open
 * popup or notify a particular popup or tab. CheckCanEquipItem returns false when no card is
 * loaded and otherwise asks the loaded card.
 */
using UnityEngine;
using System.Collections.Generic;

/** 
 * @file	UI_Unit_CardInfo_ServerRecv.cs
 * @brief	인벤 정보 컨트롤(새로 받은 데이터)
 */
public partial class UI_Unit_CardInfo : CachingMonoBehaviour
{
    #region [아이템 착용]
    public bool CheckCanEquipItem(Info_Item.Master_Item item, bool bCheckItemPiece)
    {
        if (_cardData == null)
        {
            return false;
        }

        return _cardData.myCharInfo.CheckCanEquipItem(item, bCheckItemPiece, false);
    }

    public void Recv_Rpy_Item_PutOn(int iSlotNum, int iItemPID)
    {
        // Stats are copied before the refresh so the redraw shows the newly equipped values; all
        // popups are closed at the end.
        _cardData.Recv_Rpy_Item_PutOn();

        UnitPanel_Refresh();
        m_BasInfo.Recv_Rpy_Item_PutOn(iSlotNum, iItemPID);
        CloseAllPopup();
    }

    public void Recv_Rpy_Item_PutOn_Auto(PlayerSlotArtifactList slotList , List<int> lstPutOnSlotIndex)
    {
        _cardData.Recv_Rpy_Item_PutOn_Auto();

        UnitPanel_Refresh();
        m_BasInfo.Recv_Rpy_Item_PutOn_Auto(slotList, lstPutOnSlotIndex);
    }
    #endregion

    #region [카드 진화]
    public void Recv_Rpy_Card_Evolution(PlayerMyCharInfo cardInfo)
    {
        _cardData.Recv_Rpy_Card_Evolution(cardInfo);

        UnitPanel_Refresh();
        m_BasInfo.Recv_Rpy_Card_Evolution();
    }
    #endregion

    #region [카드 강화(물약)]
    public void Recv_Rpy_Card_Enhance(PlayerMyCharInfo cardInfo)
    {
        _cardData.Recv_Rpy_Card_Enhance(cardInfo);

        // Here the base info panel is notified before the tab refresh, the reverse of the
        // evolution handler.
        m_BasInfo.Recv_Rpy_Card_Enhance();
        UnitPanel_Refresh();
    }
    #endregion

    #region [스킬]
    public void Recv_Rpy_VIP_BuySkillPoint()
    {
        m_SkillTab.Recv_Rpy_VIP_BuySkillPoint();
    }

    // 스킬 강화 후 : 카드 스킬을 최신 상태로 보여줌
    public void Recv_Rpy_Char_SkillUp()
    {
        // Only the skill tab is updated; the base info and the other tabs are not redrawn.
        _cardData.Recv_Rpy_Char_SkillUp();
        m_SkillTab.Recv_Rpy_Char_SkillUp();
    }
    #endregion

    #region [경험치 물약 사용]
    public void Recv_Rpy_Item_Use_Only_Exp(PlayerMyCharInfo cardInfo)
    {
        // Refreshes the base info, closes the popups and updates the property tab directly,
        // without calling SetTab.
        _cardData.Recv_Rpy_Item_Use_Only_Exp(cardInfo);
        m_BasInfo.RefreshBaseInfo();
        CloseAllPopup();

        // Stat 업데이트
        m_Property.UpdatePropertyTab(true);
    }
    #endregion

    #region [장비 조합]
    public void Recv_Rpy_Item_Combine(int iItem_PID)
    {
        // Only the equip popup gets the reply, together with the current card data.
        _equipPopup.Recv_Rpy_Item_Combine(_cardData, iItem_PID);
    }
    #endregion

    #region [성유물 강화]
    public void Recv_Rpy_Artifact_Enhance( PlayerMyCharInfo cardInfo )
    {
        _cardData.Recv_Rpy_Artifact_Enhance(cardInfo);

        this.UnitPanel_Refresh();
        // Besides this screen, the item enhance popup is refreshed through its static reference.
        UI_ItemEnhance_Popup.script_ItemEnhance_Popup.RefreshEnhance_Popup();
    }
    #endregion
}
