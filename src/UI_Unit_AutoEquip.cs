/*
 * Popup that previews automatic equipping for one card. Open_AutoEquipPreview stores the card UID
 * and recipe list, fills the scroll panel with the player's equip-usable items, then opens. The
 * scroll panel pulls each visible cell's contents back through SetCellData, and the auto-equip
 * button sends the stored UID and recipe list to the server unchanged.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Def;
using BrivaFen;

public class UI_Unit_AutoEquip :	UnitPopupOverBase,
									IScrollCellDataLinker	// Item Scrollpanel
{
	[SerializeField]
	UIScrollPanel	_itemScrollPanel;

	long					lCardUID;
	List<Info_Item.HaveItemInfo> _lstSortedItem = new List<Info_Item.HaveItemInfo>();
	List<int> _lstRecipe;

	public void Open_AutoEquipPreview( long _UID, List<int> recipeList )
	{
		lCardUID = _UID;
		_lstRecipe = recipeList;
		// Index 0 is passed as the initially selected item.
		SetItemList( 0 );

		OpenEvent();
	}

	protected override void InitEvent()
	{
		// Registers this popup as the panel's data linker, which is how SetCellData gets called
		// for each cell.
		_itemScrollPanel.InitScrollPanel( this );
	}

	public void OnClick_AutoEquip()
	{
		NetManager_GS.instance.Send_Req_Item_PutOn_Auto( lCardUID, _lstRecipe );
	}

	public void SetItemList( int idxSelItem = -1 )
	{
		_lstSortedItem.Clear();
		MonoSingleton<Info_Manager>.instance.Item.GatherEquipUseItem( ref _lstSortedItem );
		if( _lstSortedItem.Count > 0 )
		{
			// Entries with PID 0 are dropped, so cell indices only ever refer to real items.
			_lstSortedItem.RemoveAll( (item) => { return item.PID == 0; } );
		}

		AsyncTextureLink linker = _itemScrollPanel.asyncTextureLinker;
		foreach( Info_Item.HaveItemInfo item in _lstSortedItem )
		{
			// Textures for every item are preloaded before the panel is told its count.
			linker.PreloadItemFrameTexture( item );
		}

		int cnt = _lstSortedItem.Count;

		_itemScrollPanel.SetData( cnt, idxSelItem );
	}

	public void SetCellData( UIScrollCell uiCell, int idxItem )
	{
		UI_Unit_AutoEquip_Item targetCell = uiCell as UI_Unit_AutoEquip_Item;
		if( targetCell == null ) return;

		// An index outside the sorted list leaves the cell showing its previous data.
		if( idxItem >= 0 && idxItem < _lstSortedItem.Count )
		{
			targetCell.SetItemData( _lstSortedItem[idxItem] );
		}
	}

	protected override void OnDestroy()
	{
		_itemScrollPanel = null;
		_lstSortedItem.Clear();
		_lstSortedItem = null;
		_lstRecipe = null;

		base.OnDestroy();
	}
}
