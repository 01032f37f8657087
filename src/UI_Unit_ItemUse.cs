/*
 * Popup where the player chooses experience items to feed a card. It lists inventory items that
 * pass CheckItemType(PIECE, 0) in a scroll panel. lstUseItem holds a count per item UID, and
 * SendUseOk sends that list to the server. Each scroll cell hands one of its own handlers to the
 * progress bar's UsedItem callback. That handler checks the owned quantity, changes the card's
 * exp, and reports the new count back through SetItemUseData. OpenItemUse creates both lists, so
 * it has to run before cells are filled.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using static Info_Item;

public class UI_Unit_ItemUse : UnitPopupOverBase, IScrollCellDataLinker
{
	[SerializeField]
	private	UIScrollPanel	Scroll_Item = null;
	[SerializeField]
	private	UI_Unit_CardUseExpItemProgressBar	_LevelInfo	= null;

	public	UI_Unit_CardUseExpItemProgressBar	m_LevelInfo	{ get { return _LevelInfo; } }
	public	bool								m_activeSelf{ get { return gameObject.activeSelf; } }
	/// <summary>
	/// Reports whether the scroll panel has been initialized; InitEvent starts that initialization.
	/// </summary>
	public	bool								bInit		{ get { return Scroll_Item.isInitialized; } }

	List<BrivaFen.SValue_UID>	lstUseItem = null;				// 사용할 아이템들
	List<HaveItemInfo>		lstHaveItem = null;			// 인벤에 있는 아이템들


	//--------------------------------------------------------------------------------------------------------
	protected override void InitEvent()
	{
		// Registers this popup as the panel's data linker, so the panel calls SetCellData for the
		// cells it shows.
		Scroll_Item.InitScrollPanel(this);

		base.InitEvent();
	}

	protected override void OnDestroy()
	{
		Scroll_Item	= null;
		_LevelInfo	= null;
		Util.ListDeleteAll(lstUseItem);
		Util.ListDeleteAll(lstHaveItem);

		base.OnDestroy();
	}


	//--------------------------------------------------------------------------------------------------------
	// 초기 오픈
	public void OpenItemUse(PlayerMyCharInfo myCard)
	{
		OpenEvent();

		m_LevelInfo.SetCharInfo(myCard);

		// The use list is reset before the scroll panel is given a row count, because filling
		// cells reads lstUseItem through SetCellData.
		InitItemUseData();
		SetHaveItemData();

		// Scrolling starts disabled; SetEnableScroll is public so other code can turn it back on.
		SetEnableScroll(false);
	}

	public void SetEnableScroll(bool bEnableScroll)
	{
		Scroll_Item.isEnableScroll = bEnableScroll;
	}


	//--------------------------------------------------------------------------------------------------------
	protected override void CloseEvent()
	{
		Scroll_Item.OnClosePanel();

		base.CloseEvent();
	}


	//--------------------------------------------------------------------------------------------------------
	// 아이템 사용 보내기
	public void SendUseOk()
	{
		// A request goes out only when at least one item has a count; each entry pairs an item UID
		// with the number chosen.
		if( lstUseItem != null && lstUseItem.Count > 0 )
		{
			Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Item_Use_Only_Exp( m_LevelInfo.m_CardInfo.nUID, lstUseItem);
		}
	}
		
	void SetHaveItemData()
	{
		lstHaveItem = Info_Manager.instance.Item.FindHaveItem_List(item => { return item.CheckItemType(EITEM_TYPE.PIECE, 0); });
		
		int iCount = lstHaveItem.Count;
		
		Scroll_Item.SetData(iCount);
	}
	
	void InitItemUseData()
	{
		// The old list is released and replaced, so each opening starts with no items chosen.
		Util.ListDeleteAll(lstUseItem);

		lstUseItem = new List<BrivaFen.SValue_UID>();
	}

	public BrivaFen.SValue_UID GetItemUseData(long lItem_UID)
	{
		// A linear search by UID. When the UID has no entry, a newly constructed value is returned
		// and the list is left unchanged.
		int iIndex = lstUseItem.FindIndex(item => { return item.lTarget_UID == lItem_UID; });

		if( iIndex >= 0 )
			return lstUseItem[iIndex];
		
		return new BrivaFen.SValue_UID();
	}

	/// <summary>
	/// Keeps one entry per UID. Trace: an add for a new UID creates an entry with count 1, a second
	/// add makes it 2, a removal makes it 1, and another removal deletes the entry. A removal for
	/// an absent UID only logs a warning.
	/// </summary>
	public void SetItemUseData(long lItem_UID, bool _OnAdd)
	{
		int iIndex = lstUseItem.FindIndex(item => { return item.lTarget_UID == lItem_UID; });

		if( iIndex == -1 )
		{
			if( _OnAdd )
			{
				BrivaFen.SValue_UID _useItem = new BrivaFen.SValue_UID() { iValue = 1, lTarget_UID = lItem_UID };
				lstUseItem.Add(_useItem);
			}
			else
			{
				Debug.LogWarning("SetUseItem: Not exist using log!");
			}
		}
		else
		{
			BrivaFen.SValue_UID _useItem = lstUseItem[iIndex];
			if( _OnAdd )
			{
				_useItem.iValue += 1;
				// The entry is read, changed and written back through the indexer, so the list
				// holds the new count.
				lstUseItem[iIndex] = _useItem;
			}
			else
			{
				_useItem.iValue -= 1;
				if( _useItem.iValue > 0 )
				{
					lstUseItem[iIndex] = _useItem;
				}
				else
				{
					lstUseItem.RemoveAt(iIndex);
				}
			}
		}

	}
	//--------------------------------------------------------------------------------------------------------
	// Flexible List Event
	// 아이템 셋팅하기
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Unit_ItemUse_ItemInfo cScrollCell = uiCell as UI_Unit_ItemUse_ItemInfo;
		
		if( cScrollCell	== null )	return;

		// Indices outside the owned-item list are ignored and the cell keeps its previous content.
		if (idxItem >= 0 && idxItem < lstHaveItem.Count)
		{
			BrivaFen.SValue_UID useItemData = new BrivaFen.SValue_UID();

			// The cell gets the count already chosen for its item, or a zero-count entry. A cell
			// redrawn after scrolling therefore shows the current selection.
			int iIndex = lstUseItem.FindIndex(item => { return item.lTarget_UID == lstHaveItem[idxItem].nUID; });
			
			if( iIndex != -1 )
			{
				useItemData = lstUseItem[iIndex];
			}
			else
			{
				useItemData = new BrivaFen.SValue_UID() { lTarget_UID = lstHaveItem[idxItem].nUID, iValue = 0 };
			}

			// SetItemUseData is passed as the cell's count reporter; m_LevelInfo.UsedItem is the
			// event that decides and applies each use.
			cScrollCell.SetData(lstHaveItem[idxItem], useItemData, SetItemUseData, m_LevelInfo.UsedItem);
		}
	}	
}


// 개별아이템 CellScroll 정의
public class UI_Unit_ItemUse_ItemInfo : UIScrollCell
{
	/// <summary>
	/// Seconds a press must last before it counts as a hold rather than a tap. Both the use press
	/// and the minus-button press use this delay.
	/// </summary>
	private const float _pressUseStartTime	= 0.5f;

	/// <summary>
	/// Same shape as SetItemUseData: true adds one to an item's count and false removes one.
	/// </summary>
	public delegate void	UseItemDataSetting(long lItem_UID, bool _OnAdd);
	/// <summary>
	/// _bClicked is true for a single tap and false for a call made after the hold delay. The third
	/// argument is the cell's add or remove handler.
	/// </summary>
	public delegate bool	UseItemEvent(UI_Unit_ItemUse_ItemInfo _CellInfo, bool _bClicked, UI_Unit_CardUseExpItemProgressBar.ItemByCardEvent _refeshDataCheckEvent);

	private Transform		trans;
	
	private GameObject		gButton_Minus;
	private GameObject		gLabel_UseCount;
	private	UIEventListener	event_Minus;
	
	private UITexture		Tex_Frame;
	private UITexture		Tex_Item;
	private UILabel			Label_HaveCount;
	private UILabel			Label_UseCount;

	private UseItemDataSetting	_UseItemDataSetting;
	private UseItemEvent		_UseItemEvent;
	private	BrivaFen.SValue_UID	sUseItemInfo;
	private	HaveItemInfo		_infoHaveItem	= null;
	private int					iCardMaxExpLimitedByUserLevel;

	/// <summary>
	/// Shared by the cell press and the minus-button press; each handler overwrites it.
	/// </summary>
	public bool bPressedUse { get; private set; }

	/// <summary>
	/// Set when a drag interrupts a minus-button press, so the release cancels the pending hold
	/// call.
	/// </summary>
	private bool bOnPressCancelUnUseButton;
	//--------------------------------------------------------------------------------------------------------
	private void InitObject()
	{
		// Child objects are found by fixed names, so the cell prefab must contain Button_Minus,
		// Tex_Frame, Tex_Item, Label_UseCount and Label_HaveCount.
		trans = transform;
		
		gButton_Minus = trans.FindChild("Button_Minus").gameObject;
		event_Minus =  gButton_Minus.GetComponent<UIEventListener>();
		event_Minus.onPress = OnPressUnUseEvent;
		event_Minus.onDrag  = OnDragUnUseEvent;
		event_Minus.onClick = OnClickUnUseEvent;

		Tex_Frame = trans.FindChild("Tex_Frame").GetComponent<UITexture>();
		Tex_Item = trans.FindChild("Tex_Item").GetComponent<UITexture>();

		gLabel_UseCount = trans.FindChild("Label_UseCount").gameObject;
		Label_UseCount = gLabel_UseCount.GetComponent<UILabel>();
		Label_HaveCount = trans.FindChild("Label_HaveCount").GetComponent<UILabel>();
	}

	protected override void OnDestroy() 
	{
		trans = null;

		gButton_Minus	= null;
		gLabel_UseCount	= null;
		event_Minus		= null;
		Tex_Frame = null;

		Tex_Item		= null;
		Label_HaveCount = null;
		Label_UseCount	= null;

		_UseItemDataSetting = null;
		_UseItemEvent		= null;
		_infoHaveItem		= null;

		base.OnDestroy();
	}
	
	// 데이터 셋팅
	// 스크롤패널에서 Set해줄경우 최초1회 호출되는 메서드이니 이곳에서 Info초기화
	public void SetData(HaveItemInfo haveItem, BrivaFen.SValue_UID _UseData, UseItemDataSetting _UseItemDataSettingEvent, UseItemEvent _useEvent)
	{
		// Child references and minus-button listeners are set up on the first SetData only; later
		// calls reuse them.
		if( trans == null )		InitObject();

		// The press flag is cleared when the cell is bound to an item.
		bPressedUse = false;
		_infoHaveItem = haveItem;
		sUseItemInfo  = _UseData;
		_UseItemEvent = _useEvent;
		_UseItemDataSetting = _UseItemDataSettingEvent;

		IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _infoHaveItem, null);

		Label_HaveCount.text = _infoHaveItem.Qty.ToString();

		SetAccumQty(sUseItemInfo.iValue);

		iCardMaxExpLimitedByUserLevel = Info_Manager.instance.User.GetMaxCharExp();
	}


	//--------------------------------------------------------------------------------------------------------
	// 아이템 셋팅
	private bool OnItemUsedByCard(UI_Inventory_ItemUse.CardInfo cardInfo)
	{
		// A use is refused with a toast when one more would exceed the owned quantity. With 3
		// owned and 3 chosen, qty 4 > 3 and the call returns false. It is also refused when the
		// card will not take the item's Consum_Value as exp. The count rises and is reported only
		// after both checks pass.
		int qty = sUseItemInfo.iValue + 1;
		if (qty > _infoHaveItem.Qty)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast24", 0.5f);
			return false;
		}

		if (!cardInfo.AddExp(_infoHaveItem.Consum_Value))
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast25", 0.5f);
			return false;
		}
		
		SetAccumQty(qty);
		_UseItemDataSetting(_infoHaveItem.nUID, true);
		return true;
	}

	private bool OnItemUnusedByCard(UI_Inventory_ItemUse.CardInfo cardInfo)
	{
		// Nothing to remove at zero. The count drops and is reported only if the card accepts the
		// exp decrease.
		if (sUseItemInfo.iValue <= 0) return false;

		bool success = cardInfo.DecExp(_infoHaveItem.Consum_Value);
		if (success == true)
		{
			SetAccumQty(sUseItemInfo.iValue - 1);
			_UseItemDataSetting(_infoHaveItem.nUID, false);
		}

		return success;
	}

	/// <summary>
	/// Stores the count and shows the counter label and minus button only while the count is above
	/// zero. A count of 2 shows "2/".
	/// </summary>
	void SetAccumQty(int accumQty)
	{
		sUseItemInfo.iValue = accumQty;
		
		if( sUseItemInfo.iValue > 0 )
		{
			if (!gLabel_UseCount.activeSelf) gLabel_UseCount.SetActive(true);
			if (!gButton_Minus.activeSelf) gButton_Minus.SetActive(true);
			
			Label_UseCount.text = string.Format("{0}/", sUseItemInfo.iValue);
		}
		else
		{
			if (gLabel_UseCount.activeSelf) gLabel_UseCount.SetActive(false);
			if (gButton_Minus.activeSelf) gButton_Minus.SetActive(false);
		}
	}

	public string GetItemName()
	{
		return _infoHaveItem.Name;
	}

	//--------------------------------------------------------------------------------------------------------
	#region	사용버튼
	protected override void onPressed(bool bPressed, bool bCancelByDrag)
	{
		// A press schedules CheckPriodicUse after the hold delay. A release without a drag leaves
		// that call pending, so onClicked can tell a short tap from a hold. A drag cancels it.
		bPressedUse = bPressed;
		if( bPressedUse )
		{
			Invoke("CheckPriodicUse", _pressUseStartTime);
		}
		else if (bCancelByDrag == true)
		{
			CancelInvoke("CheckPriodicUse");
		}

		Debug.Log("Debug ItemUse State : " + bPressedUse);
	}

	// 단일 클릭
	protected override void onClicked()
	{
		// A call still pending at click time means the press was shorter than the delay. It is
		// cancelled and exactly one use is applied as a click.
		if( IsInvoking("CheckPriodicUse") )
		{
			CancelInvoke("CheckPriodicUse");
			if (_UseItemEvent(this, true, OnItemUsedByCard) == false)
			{
				CancelInvoke("CheckPriodicUse");
			}
		}
	}

	private void CheckPriodicUse()
	{
		// After the delay, a use is applied only if the cell is still pressed. A refused use
		// cancels any pending call.
		if( isPressed && _UseItemEvent(this, false, OnItemUsedByCard) == false )
		{
			CancelInvoke("CheckPriodicUse");
		}
	}
	#endregion

	#region	제거버튼
	void OnPressUnUseEvent(GameObject _gObject, bool state)
	{
		// The minus button's press goes through CheckPressState with the drag flag set by
		// OnDragUnUseEvent.
		bPressedUse = state;
		CheckPressState(bPressedUse, bOnPressCancelUnUseButton);
	}

	/// <summary>
	/// Dragging during a minus press sets the cancel flag and replays a release. CheckPressState
	/// then gets (false, true) and cancels the pending CheckPriodicUnUse.
	/// </summary>
	void OnDragUnUseEvent(GameObject _gObject, Vector2 _delta)
	{
		if (bPressedUse)
		{
			bOnPressCancelUnUseButton = true;
			event_Minus.onPress(gButton_Minus, false);
		}
		else
		{
			bOnPressCancelUnUseButton = false;
		}
	}

	void OnClickUnUseEvent(GameObject go)
	{
		// As with the use button, a pending call at click time means a short tap, so one item is
		// removed as a click.
		if (IsInvoking("CheckPriodicUnUse"))
		{
			CancelInvoke("CheckPriodicUnUse");
			_UseItemEvent(this, true, OnItemUnusedByCard);
		}
	}

	//--------------------------------------------------------------------------------------------------------
	void CheckPressState(bool bPress, bool bCancelByDrag)
	{
		bPressedUse = bPress;
		if (bPressedUse)
		{
			Invoke("CheckPriodicUnUse", _pressUseStartTime);
		}
		else if (bCancelByDrag == true)
		{
			CancelInvoke("CheckPriodicUnUse");
		}
	}
	
	void CheckPriodicUnUse()
	{
		// Runs once after the hold delay and removes one item as a non-click use, if the press is
		// still held.
		if( bPressedUse == true )
		{
			_UseItemEvent(this, false, OnItemUnusedByCard);
		}
	}
	#endregion
}
