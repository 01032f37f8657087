/*
 * Manages the popups on the card info screen. InitPopups gives each sub-popup a reference back to
 * this screen. Popups report through OnOpenPopup and OnClosePopup, which keep _lstOpenPopup as a
 * stack in opening order, switch the shared popup root on and off, and keep the background under
 * the top popup. ESC and background clicks close only the top popup, while CloseAllPopup closes
 * them from the top down. The Open* methods gather card values and pass them to a specific popup.
 */
using UnityEngine;
using System.Collections.Generic;

/** 
 * @file	UI_Unit_CardInfo_Popup.cs
 * @brief	유니트 카드 정보 컨트롤(팝업) 
 */
public partial class UI_Unit_CardInfo : CachingMonoBehaviour
{
	[SerializeField] private GameObject _gPopupRoot;
	
	[SerializeField] private UI_Unit_ItemUse _ItemUsePopup;
	
	[SerializeField] private UI_Equip_Popup	_equipPopup;
	
	[SerializeField] private UI_Unit_Stat	_cardState;
	
	[SerializeField]
	private UI_Unit_EquipPreview _EquipPreview;
	
	[SerializeField]
	private UI_Unit_AutoEquip _AutoEquip;
	
	private List<UnitPopupBase>	_lstOpenPopup = new List<UnitPopupBase>();
		// 이전 Panel로 되돌아가기 위해서,
		// 하나씩 빠진 팝업을 체크하지 않고,
		// 순서대로 추가한 팝업을 알고 있을 필요가 있음.

#region [공통]
	void InitPopups()
	{
		// root & bg
		_gPopupRoot.SetActive(false);
		
		// popup sub uis
		_ItemUsePopup.InitPopup(this);
		_equipPopup.InitPopup(this);
		_cardState.InitPopup(this);
		_EquipPreview.InitPopup(this);
		_AutoEquip.InitPopup(this);
	}
	
	void OnDisable()
	{
		// 현재 열려있는 popup을 닫기만 하면 됨.
		// 해당 팝업이 닫히는 로직에서 이 리스트에서도 자동으로 삭제되는 로직이 있기 때문.
		if(this._lstOpenPopup != null && this._lstOpenPopup.Count > 0) 
			this.CloseAllPopup();
	}
#endregion

#region [카드 스탯]
	public void OpenCardStat()
	{
		_cardState.OpenCardStat(_cardData.myCharInfo);
	}
#endregion

#region [장비 미리보기]
	public void OpenPreviewPopup()
	{
		PlayerMyCharInfo cardInfo = Info_Manager.instance.Card.GetMyCardByPID(this.iCardPID, false);
		// An iPID of 0 is treated as not owned. The preview then uses the master recipe at level 1
		// with enhance 0.
		if(cardInfo.iPID == 0)
		{
			Info_Char.Master_Char masterChar = null;
			Info_Manager.instance.Char.TryGetCharData(this.iCardPID, out masterChar);
			this._EquipPreview.OpenPreviewPopup(this, masterChar.iRecipe_PID, 1, 0);
		}
		else
		{
			this._EquipPreview.OpenPreviewPopup(this, cardInfo.iRecipePID, cardInfo.GetLevel(), cardInfo.byEnhance);
		}
	}
	
	public void OpenPreviewPopupRem(object cardPID)
	{
		// When the screen has no card data yet, the info screen is opened for that PID first, so
		// OpenPreviewPopup has a card to read.
		if(this._cardData == null)
		{
			this.OpenUnitInfo((int)cardPID);
		}
		OpenPreviewPopup();
	}

	public void OnClickEquipPreviewItemSlot(UI_Unit_EquipPreviewItem uiItem)
	{
		if(uiItem == null) return;
		
		OpenPreviewEquipSlotInfo(uiItem.slotIndex, uiItem.itemPID, uiItem.equipState);

	}
	
	void OpenPreviewEquipSlotInfo(int idxSlot, int itemPID, PlayerSlotArtifactInfo.EEQUIP_STATE equipState)
	{
		_equipPopup.OpenEquipPopup(this._cardData, idxSlot, itemPID, equipState, true);
	}
	
	/// <summary>
	/// UR water planner에서 스트링 호출시 object로 보내기 때문에.
	/// 본 inspector에서 List<object> 의 구조로 int , int , PlayerSlotArtifactInfo.EEQUIP_STATE
	/// 로 구성되도록.... 해달라고 호소.
	/// </summary>
	/// <param name="lstParam"></param>
	public void OpenPreviewEquipSlotInfoRem(List<object> lstParam)
	{
		// The list items are unboxed in the order slot index, item PID, state. The state must be
		// boxed as int and is then converted to the enum.
		int idxSlot = (int)lstParam[0];
		int itemPID = (int)lstParam[1];
		PlayerSlotArtifactInfo.EEQUIP_STATE equipState	 = (PlayerSlotArtifactInfo.EEQUIP_STATE)(int)lstParam[2];

		OpenPreviewEquipSlotInfo(idxSlot , itemPID , equipState);
	}
#endregion

#region [물약 소모]
	public void OpenItemUsePopup()
	{
		PlayerMyCharInfo cardInfo = Info_Manager.instance.Card.GetMyCardByPID(this.iCardPID, false);
		_ItemUsePopup.OpenItemUse(cardInfo);
	}
#endregion


#region [장비 장착]
	void OpenAutoEquipPreview()
	{
		_AutoEquip.Open_AutoEquipPreview(lCardUID, m_BasInfo.Get_Recipe_Auto_List());
	}

	public void OnClick_AutoEquipPreview()
	{
		this.OpenAutoEquipPreview();
	}

	public void OpenEquipPopup(UI_Unit_CardInfoData cardData, int idxSlot, int itemPID, PlayerSlotArtifactInfo.EEQUIP_STATE equipState, bool bJustPreview = false)
	{
		_equipPopup.OpenEquipPopup(cardData, idxSlot, itemPID, equipState, bJustPreview);
	}
#endregion

#region [팝업 관리]
    public void CloseAllPopup()
	{
		// Walks from the last index down, so a ClosePopup that removes the top entry does not
		// shift entries that have not been visited yet.
		int count = _lstOpenPopup.Count;
		for(int i = count - 1; i >= 0 ; --i)
		{
			_lstOpenPopup[i].ClosePopup();
		}
	}
	
	void SetActivePopupRoot(bool bActive)
	{
		_gPopupRoot.SetActive(bActive);
	}
	
	public void OnOpenPopup(UnitPopupBase popup)
	{
		// The shared root is switched on only when the first popup opens.
		if(_lstOpenPopup.Count == 0)
		{
			SetActivePopupRoot(true);
		}
		
		_lstOpenPopup.Add(popup);
		
		// BG
		_uiPopupBG.SetTopPopup(popup);
	}
	
	public void OnClosePopup(UnitPopupBase popup)
	{
		// Remove drops only the first matching entry. Afterwards the background follows the new
		// top popup, or the root is hidden when none are left.
		_lstOpenPopup.Remove(popup);
		if(_lstOpenPopup.Count > 0)
		{
			UnitPopupBase topPopup = _lstOpenPopup[_lstOpenPopup.Count - 1];
			_uiPopupBG.SetTopPopup(topPopup);
		}
		else
		{
			SetActivePopupRoot(false);
		}
	}
	
	public void OnClickBackground()
	{
		ESCCloseEvent();		
	}
	
	/// <summary>
	/// Returns true when a popup was closed, which tells the caller the ESC press was used here.
	/// </summary>
	public bool ESCCloseEvent()
	{
		bool bClosePopup = false;
		int popupCount = _lstOpenPopup.Count;
		if(popupCount > 0)
		{
			_lstOpenPopup[popupCount - 1].ClosePopup();
			bClosePopup = true;
		}
		return bClosePopup;
	}
#endregion



}
