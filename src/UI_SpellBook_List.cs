/*
 * Feeds the scrolling grid of spell cards for the selected summoner. It keeps a reference to the
 * current spell list, gives the scroll panel its cell count and fills each cell when the panel
 * calls SetCellData. An imprint reply replaces the list. Enhance and evolution replies refresh one
 * visible card and hide the tooltip. A just-sealed spell's PID is held until its cell is next
 * filled, so the seal effect plays on that card once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UI_SpellBook_List : CachingMonoBehaviour, IScrollCellDataLinker
{
	// [IN UI]
	[SerializeField] private UIScrollPanel _scrollPanel = null;
	[SerializeField] private UI_SpellBook_Tooltip _uiTooltip = null;

	// [EFFECT]
	[SerializeField] private UI_SpellEffect _uiSpellImprintEfx = null;


	#region [CLASS PRIVATE DATA]
	private UI_SpellBook_Manager _uiSpellBookMgr;
	private List<Info_Spell.Master_Spell> _lstSpellCardRef;

	private int _iJustNowSealedSpellPID;	// 방금 봉인된 스펠 - 잠시 이팩트를 보여주기 위해.
	#endregion

	#region [MonoBehaviour]
	protected override void OnDestroy()
	{
		_scrollPanel = null;
		_uiTooltip = null;
		
		_uiSpellImprintEfx = null;

		_uiSpellBookMgr = null;
		_lstSpellCardRef = null;

		base.OnDestroy();
	}
	#endregion

	#region [CLASS PUBLIC METHOD]
	/// <summary>
	/// Binds the scroll panel to this object as its cell data source.
	/// </summary>
	public void InitObject(UI_SpellBook_Manager uiSpellBookMgr) 
	{
		_uiSpellBookMgr = uiSpellBookMgr;

		if( _scrollPanel != null ) 
			_scrollPanel.InitScrollPanel(this);

		if( _uiTooltip != null ) 
			_uiTooltip.SetActive(false);
	}

	public void OnCloseList() 
	{
		if( _uiSpellImprintEfx != null ) 
			_uiSpellImprintEfx.ClearAll();

		if( _scrollPanel != null )
			_scrollPanel.OnClosePanel();

		if( _uiTooltip != null ) 
			_uiTooltip.SetActive(false);
	}

	public void SetSpellCardList(List<Info_Spell.Master_Spell> lstSpell) 
	{
		if( _scrollPanel != null ) 
		{
			_lstSpellCardRef = lstSpell;
			// A null list gives zero cells. The list is stored only when a panel exists.
			_scrollPanel.SetData( (_lstSpellCardRef == null ? 0 : _lstSpellCardRef.Count) );			
		}
	}

	
	public int FindSpellIndex(int iSpell_PID) 
	{
		// Returns -1 when the PID is not in the current list. A list must have been set first.
		return _lstSpellCardRef.FindIndex( delegate(Info_Spell.Master_Spell item) 
		{
			return item.iPID == iSpell_PID;
		});
	}
	

	void RefreshSlot(int iSpell_PID) 
	{
		if( _scrollPanel != null ) 
		{
			int idxFind = FindSpellIndex(iSpell_PID);

			// Only a cell that casts to a spell card is refreshed.
			UI_SpellBook_Card uiCard = _scrollPanel.GetScrollCell(idxFind) as UI_SpellBook_Card;
			if( uiCard != null ) 
				uiCard.RefreshData(true);
		}

		// 툴팁도 끈다.
		if( _uiTooltip != null ) 
			_uiTooltip.SetActive(false);
	}

	public void OpenSpellTooltip(Transform trPos, Info_Spell.Master_Spell spell) 
	{
		// Moves the tooltip to the world position of the pressed card before filling it.
		_uiTooltip.cachingTR.position = trPos.position;
		_uiTooltip.OpenTooltip(spell);
	}

	public void Recv_Rpy_Spell_Inprint(List<Info_Spell.Master_Spell> lstSpellSorted, int iSpell_PID) 
	{
		if( _scrollPanel != null ) 
		{
			_lstSpellCardRef = lstSpellSorted;
			// The PID is kept only for a non-empty list, and 0 means no effect is pending.
			_iJustNowSealedSpellPID = (_lstSpellCardRef.Count > 0) ? iSpell_PID : 0;

			_scrollPanel.SetData(_lstSpellCardRef.Count);
		}
	}

	public void Recv_Rpy_Spell_Enhance(int iSpell_PID) 
	{
		RefreshSlot(iSpell_PID);
	}

	public void Recv_Rpy_Spell_Evolution(int iSpell_PID) 
	{
		RefreshSlot(iSpell_PID);
	}
	#endregion

	#region [IScrollCellDataLinker]
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_SpellBook_Card uiSpellCard = (uiCell as UI_SpellBook_Card);
		if( uiSpellCard == null ) return;

		if( idxItem >= 0 && idxItem < _lstSpellCardRef.Count ) 
		{
			Info_Spell.Master_Spell spell = _lstSpellCardRef[idxItem];
			// The pending effect is played on the card that shows that spell, with the card's
			// transform as its anchor.
			if( _iJustNowSealedSpellPID > 0 && _iJustNowSealedSpellPID == spell.iPID ) 
			{
				// 이팩트.
				if( _uiSpellImprintEfx != null )
					_uiSpellImprintEfx.Play(_iJustNowSealedSpellPID, null, uiSpellCard.cachingTR);

				_iJustNowSealedSpellPID = 0;	// Refresh 되기 전에만 Effect.
			}

			uiSpellCard.SetCardInfo(spell, _uiSpellBookMgr, this);
		}
	}
	#endregion
}
