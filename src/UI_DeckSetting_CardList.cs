/*
 * Shows the player's cards and spells in a scrolling list and lets a filter popup narrow and sort
 * it. InitData rebuilds lstAllCard from the card and spell stores, applies the default sort and
 * any mode-specific target filter, then RefreshData has cardOrder.OnOrder fill lstShowCard and
 * sizes the scroll panel to it. The panel calls SetCellData for each visible cell, and each call
 * reads lstShowCard by index. The popup's click handlers only change cardOrder: the shown list
 * changes when OnCompleteFilter runs, while CloseFilterPopup calls CancelOrder instead.
 */
using UnityEngine;
using System.Collections.Generic;
using BrivaFen;

public class UI_DeckSetting_CardList : CachingMonoBehaviour, IScrollCellDataLinker
{
	[SerializeField] private UIScrollPanel scroll_CardList;
	[SerializeField] private UISprite Sprite_OnSearch;
	[SerializeField] private GameObject goFilterPopup;

	[SerializeField] private BoxCollider bc_TargetToggle;
	/// <summary>
	/// Each toggle list is indexed by casting an enum value (EORDER_TARGET, E_ATTRIBUTE,
	/// EORDER_SORT), so its inspector order must match that enum's numeric order.
	/// </summary>
	[SerializeField] private List< ToggleObject > lstTargetToggle;
	[SerializeField] private List< ToggleObject > lstAttToggle;
	[SerializeField] private List< ToggleObject > lstSortToggle;
	
	/// <summary>
	/// Wraps one filter toggle and its sprites; bOn reads the toggle's current value, and SetEnable
	/// tints only the box sprite, white when enabled and grey (0.3) when not.
	/// </summary>
	[System.Serializable]
	private class ToggleObject
    {
        [SerializeField] private UIToggle toggle;
        [SerializeField] private UISprite Sprite_Box;
		[SerializeField] private UISprite Sprite_On;
		[SerializeField] private UISprite Sprite_Effect;

		public bool bOn { get { return toggle.value; } }

		public void Dispose()
        {
            toggle = null;
            Sprite_Box = null;
			Sprite_On = null;
			Sprite_Effect = null;
        }

        public void OnToggle()
        {
            toggle.value = true;
        }

        public void SetEnable( bool bEnable )
        {
			Color col = bEnable ? new Color( 1f, 1f, 1f, 1f ) : new Color( 0.3f, 0.3f, 0.3f, 1f );
			Sprite_Box.color = col;
		}
	}

	/// <summary>
	/// lstAllCard holds every owned card and spell; lstShowCard is the filtered, sorted subset that
	/// scroll indices refer to.
	/// </summary>
	private List<Info_Deck.CDeckCard> lstAllCard = new List<Info_Deck.CDeckCard>();
	private List<Info_Deck.CDeckCard> lstShowCard = new List<Info_Deck.CDeckCard>();
	public SRCardList_Order cardOrder { get; private set; }

	public void Awake()
	{
		cardOrder = new SRCardList_Order();
		scroll_CardList.InitScrollPanel( this );
	}

	protected override void OnDestroy()
	{
		scroll_CardList = null;
		Sprite_OnSearch = null;
		goFilterPopup = null;

		cardOrder = null;
		bc_TargetToggle = null;

		for(int i = lstTargetToggle.Count-1; i >= 0; --i) lstTargetToggle[i].Dispose();
		Util.ListDeleteAll( lstTargetToggle );

		for(int i = lstAttToggle.Count-1; i >= 0; --i) lstAttToggle[i].Dispose();
		Util.ListDeleteAll( lstAttToggle );

		for(int i = lstSortToggle.Count-1; i >= 0; --i) lstSortToggle[i].Dispose();
		Util.ListDeleteAll( lstSortToggle );

		base.OnDestroy();
	}

	public void InitData()
	{
		scroll_CardList.OnClosePanel();
		lstAllCard.Clear();

		Info_Manager.instance.Card.FillAsDeckCard( ref lstAllCard );
		Info_Manager.instance.Spell.FillAsDeckCard( ref lstAllCard );

		// Cards are added before spells, then the combined list is reordered by the default sort;
		// GetRecommandCards takes its first matches in this order.
		SRCardList_Order.Deck_DefaultSort( ref lstAllCard );

		Info_Map.EGAME_MODE_TYPE eMode = UI_DeckSetting.curSetting._eGameMode;
		switch( eMode )
		{
			// In EXPLORE_FARM only characters are listed, and OpenFilter greys the target toggles
			// for this mode.
			case Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM:
				cardOrder.SetTargetFilter( SRCardList_Order.EORDER_TARGET.CHAR );
				break;
		}

		RefreshData();
	}

	public void SetFilter()
	{ cardOrder.OnOrder( ref lstAllCard, ref lstShowCard, UI_DeckSetting.curSetting._Summoner.iSummonerPID ); }

	public void RefreshData( )
	{
		SetFilter( );
		scroll_CardList.SetData( lstShowCard.Count );
	}

	public void RefreshDataAt( int absIndex )
	{
		scroll_CardList.RefreshData( absIndex );
	}

	public void RefreshDataAt( Def.EDECKSLOT_TYPE type, long lUID )
	{
		// A card that the current filter hides is not in lstShowCard, so the lookup gives -1 and
		// nothing is refreshed.
		int iAbsIndex = lstShowCard.FindIndex( item => item._type == type && item._lUID == lUID );
		if( iAbsIndex == -1 ) return;

		RefreshDataAt( iAbsIndex );
	}

	/// <summary>
	/// Picks up to four CARD entries whose state in the current game mode is NORMAL, in lstAllCard
	/// order: with 7 matches the first 4 are returned, with 2 both, with none an empty list.
	/// </summary>
	public List<Info_Deck.CDeckCard> GetRecommandCards()
	{
		List<Info_Deck.CDeckCard> lstCard = lstAllCard.FindAll(
			item => item._type == Def.EDECKSLOT_TYPE.CARD && Info_Deck.CDeckCard.GetCharState( UI_DeckSetting.curSetting._eGameMode, item ) == Info_Deck.CDeckCard.ECARD_STATE.NORMAL );
		return lstCard.GetRange( 0, lstCard.Count >= 4 ? 4 : lstCard.Count );
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Setting_Card card = uiCell as UI_Setting_Card;
        // The cast and bound check skip cells of another type and indices outside lstShowCard.
        if (card != null && idxItem < lstShowCard.Count )
        {
			Info_Deck.CDeckCard data = lstShowCard[idxItem];
			card.SetCardData( data, UI_DeckSetting.curSetting.GetCharState( data._lUID ), UI_DeckSetting.curSetting._eGameMode );
        }
    }

	public void OpenFilter()
	{
		goFilterPopup.SetActive( true );

		// The toggles are set from cardOrder's current state so the popup opens showing it; in the
		// two explore modes the ALL target toggle is switched on and all target toggles are
		// greyed.
		switch( UI_DeckSetting.curSetting._eGameMode )
		{
			case Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM:
			case Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
				lstTargetToggle[ (int)SRCardList_Order.EORDER_TARGET.ALL ].OnToggle();
				lstAttToggle[ (int)cardOrder._attr ].OnToggle();
				lstSortToggle[ (int)cardOrder._sort ].OnToggle();
				OffTargetToggle();
				break;

			default :
				lstTargetToggle[ (int)cardOrder._target ].OnToggle();
				lstAttToggle[ (int)cardOrder._attr ].OnToggle();
				lstSortToggle[ (int)cardOrder._sort ].OnToggle();
				OnTargetToggle();
				break;
		}
	}

	public void OnCompleteFilter()
	{
		SetFilter();
		RefreshData();
		goFilterPopup.SetActive( false );

		// Sprite_OnSearch is shown whenever the applied order differs from the default.
		SetSearch( !cardOrder.IsDefault() );
	}

	public void CloseFilterPopup()
	{
		// CancelOrder runs instead of OnOrder, so lstShowCard is left as it was; Sprite_OnSearch
		// is then updated from cardOrder.
		cardOrder.CancelOrder( );
		goFilterPopup.SetActive( false );

		SetSearch( !cardOrder.IsDefault() );
	}

	private void SetSearch( bool bOn )
	{
		Sprite_OnSearch.gameObject.SetActive( bOn );
	}

	/// <summary>
	/// bc_TargetToggle is disabled while the target toggles are white, and OffTargetToggle enables
	/// it while they are grey.
	/// </summary>
	private void OnTargetToggle()
	{
		bc_TargetToggle.enabled = false;
		for ( int i = lstTargetToggle.Count-1; i >= 0; --i )
			lstTargetToggle[i].SetEnable( true );
	}

	private void OffTargetToggle()
	{
		bc_TargetToggle.enabled = true;
		for ( int i = lstTargetToggle.Count-1; i >= 0; --i )
			lstTargetToggle[i].SetEnable( false );
	}

	public bool IsActiveFilterPopup()
	{ return goFilterPopup.activeSelf; }

	public void OpenSearchPopup()
	{
		// An open recommend-deck panel is closed first, so it and the filter popup are not shown
		// together.
		if( UI_DeckSetting.curSetting.mRecommentDeck.IsActive() )
			UI_DeckSetting.curSetting.mRecommentDeck.CloseRecommendDeck();
		OpenFilter();
	}

	public void CloseSearchPopup()
	{
		CloseFilterPopup();
	}

	public void CompleteSearchPopup()
	{
		OnCompleteFilter();
	}

	/// <summary>
	/// The bOn check means only a toggle that is now on changes cardOrder; a call while it is off
	/// leaves the order alone.
	/// </summary>
	public void OnClickTarget_All()
	{
		if( lstTargetToggle[ (int)SRCardList_Order.EORDER_TARGET.ALL ].bOn )
			cardOrder.SetTargetFilter( SRCardList_Order.EORDER_TARGET.ALL );
	}

	public void OnClickTarget_Char()
	{
		if( lstTargetToggle[ (int)SRCardList_Order.EORDER_TARGET.CHAR ].bOn )
			cardOrder.SetTargetFilter( SRCardList_Order.EORDER_TARGET.CHAR );
	}

	public void OnClickTarget_Spell()
	{
		if( lstTargetToggle[ (int)SRCardList_Order.EORDER_TARGET.SPELL ].bOn )
			cardOrder.SetTargetFilter( SRCardList_Order.EORDER_TARGET.SPELL );
	}

	public void OnClickColor_All()
	{
		if( lstAttToggle[ (int)Def.E_ATTRIBUTE.NONE ].bOn )
			cardOrder.SetColorFilter( Def.E_ATTRIBUTE.NONE );
	}

	public void OnClickColor_Light()
	{
		if( lstAttToggle[ (int)Def.E_ATTRIBUTE.LIGHT ].bOn )
			cardOrder.SetColorFilter( Def.E_ATTRIBUTE.LIGHT );
	}

	public void OnClickColor_Dark()
	{
		if( lstAttToggle[ (int)Def.E_ATTRIBUTE.DARK ].bOn )
		cardOrder.SetColorFilter(Def.E_ATTRIBUTE.DARK);
	}

	public void OnClickColor_Tree()
	{
		if( lstAttToggle[ (int)Def.E_ATTRIBUTE.TREE ].bOn )
		cardOrder.SetColorFilter(Def.E_ATTRIBUTE.TREE);
	}

	public void OnClickColor_Fire()
	{
		if( lstAttToggle[ (int)Def.E_ATTRIBUTE.FIRE ].bOn )
				cardOrder.SetColorFilter(Def.E_ATTRIBUTE.FIRE);
	}

	public void OnClickColor_Water()
	{
		if( lstAttToggle[ (int)Def.E_ATTRIBUTE.WATER ].bOn )
				cardOrder.SetColorFilter(Def.E_ATTRIBUTE.WATER);
	}
	
	/// <summary>
	/// Sort toggles follow the same pattern, and the choice reaches the list only when
	/// OnCompleteFilter runs.
	/// </summary>
	public void OnClickSort_Level()
	{
		if( lstSortToggle[ (int)SRCardList_Order.EORDER_SORT.LEVEL ].bOn )
				cardOrder.SetSortFilter( SRCardList_Order.EORDER_SORT.LEVEL );
	}
	
	public void OnClickSort_Enhance()
	{
		if( lstSortToggle[ (int)SRCardList_Order.EORDER_SORT.ENHANCE ].bOn )
			cardOrder.SetSortFilter( SRCardList_Order.EORDER_SORT.ENHANCE );
	}
	
	public void OnClickSort_Evolution()
	{
		if( lstSortToggle[ (int)SRCardList_Order.EORDER_SORT.EVOLUTION ].bOn )
			cardOrder.SetSortFilter( SRCardList_Order.EORDER_SORT.EVOLUTION );
	}
	
	public void OnClickSort_Cost()
	{
		if( lstSortToggle[ (int)SRCardList_Order.EORDER_SORT.COST ].bOn )
				cardOrder.SetSortFilter( SRCardList_Order.EORDER_SORT.COST );
	}
	
	public void OnClickSort_BattleValue()
	{
		if( lstSortToggle[ (int)SRCardList_Order.EORDER_SORT.BATTLEVALUE ].bOn )
			cardOrder.SetSortFilter( SRCardList_Order.EORDER_SORT.BATTLEVALUE );
	}
}
