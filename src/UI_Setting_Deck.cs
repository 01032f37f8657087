/*
 * Draws one slot of the deck being edited: the card or spell in it, a lock with its unlock level,
 * and HP/MP sliders in modes that track character state. SetDeckData is the entry point.
 * SetDeckSlot records the index before SetLockState reads it, fills the card object unless the
 * slot is locked, then lets SetCardState decide the sliders. Clicking a filled slot removes its
 * card from UI_DeckSetting.curSetting.
 */
using UnityEngine;

public class UI_Setting_Deck : UIScrollCell
{
	[SerializeField] SRCardObjectCreator	m_CardObject;
	[SerializeField] GameObject				m_gLockObject;
	[SerializeField] UISprite				sprite_Lock;
	[SerializeField] UILabel				label_OpenLevel;
	
	[SerializeField] GameObject				m_gStateSlider;
	[SerializeField] UISlider				slider_Hp;
	[SerializeField] UISlider				slider_Mp;

	Info_Deck.CDeckCard m_data;
	int m_iIndex;

	/// <summary>
	/// True once the card object reference is set, and false after OnDestroy clears it.
	/// </summary>
	public bool bInit { get { return m_CardObject != null; } }

	protected override void OnDestroy()
	{
		m_CardObject = null;
		m_gLockObject = null;
		sprite_Lock = null;
		label_OpenLevel = null;
		m_gStateSlider = null;
		slider_Hp = null;
		slider_Mp = null;

		base.OnDestroy();
	}

	public void SetDeckData( Info_Deck.CDeckCard data, int iIndex, Info_Map.EGAME_MODE_TYPE mode )
	{
		m_data = data;
		SetDeckSlot( m_data, iIndex, mode );
	}

	protected override void onClicked()
	{
		base.onClicked();

		if(m_data == null) return;
		UI_DeckSetting.curSetting.RemoveCard(m_data);
	}

	private void SetDeckSlot( Info_Deck.CDeckCard data, int iIndex, Info_Map.EGAME_MODE_TYPE mode )
	{
		m_iIndex = iIndex;
		m_data= data;

		int iPID = 0;
		int iLevel = 0;
		byte bLimit = 0;
		byte bEvolution = 0;

        SRCardObject.ECARD_TYPE cardtype;
		if( data != null )
		{
			if( SetLockState( mode ) == false )
			{
				switch(m_data._type)
				{
				case Def.EDECKSLOT_TYPE.CARD:
					PlayerMyCharInfo info = Info_Manager.instance.Card.GetMyCard(m_data._lUID);
					iPID = info.iCard_PID;
					iLevel = info.iLevel;
					bLimit = info.byEnhance;
					bEvolution = info.byEvolution;
					break;
				case Def.EDECKSLOT_TYPE.SPELL:
					PlayerSpellInfo spell = null;
					if ( Info_Manager.instance.Spell.TryGetMySpell( m_data._lUID, out spell ) )
					{
						iPID = spell.iSpell_PID;
						bEvolution = spell.byEvolution;
						bLimit = spell.byEnhance;
					}
					break;
				}
			}

            // The slot type is cast straight to the card object's type, so the two enums' values
            // must line up; a locked slot keeps its type with PID and stats zero.
            cardtype = (SRCardObject.ECARD_TYPE)m_data._type;
		}
		else
		{
			SetLockState( mode );
            cardtype = SRCardObject.ECARD_TYPE.EMPTY;
		}

        m_CardObject.SetCardData( cardtype, iPID, iLevel, bLimit, bEvolution );

        SetCardState( mode );
	}

	private void SetCardState( Info_Map.EGAME_MODE_TYPE mode)
	{
		Info_Manager cInfo = Info_Manager.instance;

		bool bState = false;
		switch ( mode )
		{
			case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
			case Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
				bState = true;
				break;
		}

		bool bActiveSlider = false;

		// Sliders appear only in SUMMONERS_WAR or EXPLORE_ATTACK_NotUsed, for a filled CARD slot
		// whose deck entry has a character uid above zero and an iHP other than 0. An iHP of -1
		// means full HP and empty MP; any other value gives HP over max HP and energy over 1000.
		if ( m_data != null && bState && m_data._lUID > 0 && m_data._type == Def.EDECKSLOT_TYPE.CARD )
		{
			byte deckType = Info_Manager.instance.Deck.GetDeckType( mode );
			Info_Deck.CDeck deck = null;
			Info_Manager.instance.Deck.TryGetDeck( deckType, out deck );
			if ( deck != null )
			{
				BrivaFen.SChar_State state = deck.GetCharState( m_data._lUID );
				if(state.lCard_UID > 0)
				{
					bActiveSlider = state.iHP != 0;

					if ( bActiveSlider )
					{
						if ( state.iHP == -1 )
						{
							slider_Hp.value = 1f;
							slider_Mp.value = 0f;
						}
						else
						{
							PlayerMyCharInfo info = cInfo.Card.GetMyCard( m_data._lUID );

							float fMaxHP = info.GetCharStat( Info_Stat.ECHAR_STAT_TYPE.HP );
							slider_Hp.value = fMaxHP > 0f ? (float)state.iHP / fMaxHP : 0f;
							slider_Mp.value = (float)state.iEnergy / 1000f;
						}
					}
				}
			}
		}

		m_gStateSlider.SetActive( bActiveSlider );
	}

	private bool SetLockState( Info_Map.EGAME_MODE_TYPE mode )
	{
		Info_Deck cInfo = Info_Manager.instance.Deck;

		int iMaxDeck = cInfo.GetMaxDeckCount( mode );
		bool isLocked = false;

		// The unlock-level label is hidden in EXPLORE_FARM, shown for the first nine slots in
		// ARENA and SUMMONERS_WAR, and shown in every other mode.
		switch ( mode )
		{
			case Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM:
				label_OpenLevel.gameObject.SetActive( false );
				break;
			case Info_Map.EGAME_MODE_TYPE.ARENA:
			case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
				label_OpenLevel.gameObject.SetActive( m_iIndex < 9 );
				break;
			default:
				label_OpenLevel.gameObject.SetActive( true );
				break;
		}

		// A slot is locked when its index reaches the mode's deck size: with a maximum of 5,
		// indices 5 and up are locked, and their label gets the level that opens the slot.
		isLocked = ( m_iIndex >= iMaxDeck );
		if(isLocked)
		{
			label_OpenLevel.text = Info_String.FormatLevelString( cInfo.GetActiveDeckSlotLevel( m_iIndex ) );
		}
		m_gLockObject.SetActive(isLocked);

		return isLocked;
	}
}
