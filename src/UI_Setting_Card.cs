/*
 * Draws one owned card or spell in the deck-setting card list and adds it to or removes it from
 * the deck being edited. SetCardData stores the entry, its character state and the game mode, and
 * applyData redraws the card object; CardStateCheck and SetState then decide the HP/MP bars, the
 * red state label and the selection marks. A click adds or removes the card through
 * UI_DeckSetting.curSetting and redraws it. Holding a character card for one second opens its stat
 * panel.
 */
using UnityEngine;

public class UI_Setting_Card : UIScrollCell
{
	private Info_Deck.CDeckCard		card;
	private BrivaFen.SChar_State		_state;
	private SRCardObjectCreator		m_CardObject;

	private GameObject				m_gSelect;
	private GameObject				m_gState;
	private UIProgressBar			m_Hp;
	private UIProgressBar			m_Mp;
	private UILabel					Label_State;
	private UISprite				Sprite_InDeck;
	private Info_Map.EGAME_MODE_TYPE _eGameMode = Info_Map.EGAME_MODE_TYPE.NONE;
	
	/// <summary>
	/// Child objects are found by name under Data, Data/State and Data/Sprite_Select, so those
	/// names and that nesting must exist in the prefab.
	/// </summary>
	protected override void onInit()
	{
		Transform trRoot = cachingTR;
		m_CardObject = trRoot.GetComponent<SRCardObjectCreator >();
		
		Transform trData = trRoot.FindChild( "Data" );
		Transform trState = trData.FindChild( "State" );
		Transform trSelect = trData.FindChild("Sprite_Select");

		m_gState = trState.gameObject;
		m_gSelect = trData.FindChild("Sprite_Select").gameObject;

		m_Hp = trState.FindChild( "Slider_Hp" ).GetComponent<UIProgressBar>();
		m_Mp = trState.FindChild( "Slider_Mp" ).GetComponent<UIProgressBar>();

		Label_State = trSelect.FindChild( "Label_State" ).GetComponent<UILabel>();
		Sprite_InDeck = trData.FindChild( "Sprite_InDeck" ).GetComponent<UISprite>();
	}

	protected override void OnDestroy()
	{
		Label_State = null;
		m_gState = null;
		m_gSelect = null;
		m_Hp = null;
		m_Mp = null;

		base.OnDestroy();
	}

	public void SetCardData(Info_Deck.CDeckCard data, BrivaFen.SChar_State state, Info_Map.EGAME_MODE_TYPE gamemode)
	{
		card = data;
		_state = state;
		_eGameMode = gamemode;
		applyData();
	}
	bool	bArenaMode;
	private void applyData()
	{
		bArenaMode = Info_Manager.instance.Map.Check_ArenaMode( _eGameMode );

		int iPID = 0;
		int iLevel = 0;
		byte bLimit = 0;
		byte bEvolution = 0;
        SRCardObject.ECARD_TYPE cardtype = SRCardObject.ECARD_TYPE.EMPTY;
		// A uid of zero or less gives an EMPTY card object with all values zero; a spell uid that
		// TryGetMySpell does not find does the same.
		if(card._lUID > 0)
		{
			if(card._type == Def.EDECKSLOT_TYPE.CARD)
			{
				cardtype = SRCardObject.ECARD_TYPE.CHAR;
				PlayerMyCharInfo info = Info_Manager.instance.Card.GetMyCard(card._lUID, false);
				iPID = info.iCard_PID;
				iLevel = info.iLevel;
				bLimit = info.byEnhance;
				bEvolution = info.byEvolution;
				CardStateCheck();
			}
			else
			{
				PlayerSpellInfo spell = null;
				if ( Info_Manager.instance.Spell.TryGetMySpell( card._lUID, out spell ) )
				{
                    cardtype = SRCardObject.ECARD_TYPE.SPELL;
					iPID = spell.iSpell_PID;
					bLimit = spell.byEnhance;
					bEvolution = spell.byEvolution;
					m_gState.SetActive(false);
					SetState(Info_Deck.CDeckCard.ECARD_STATE.NORMAL);
				}
			}
		}

		m_CardObject.SetCardData( cardtype, iPID, iLevel, bLimit, bEvolution );
	}

	public void CardStateCheck()
	{
		if(card._lUID <= 0) return;

		Label_State.color = Color.white;

		Info_Deck.CDeckCard.ECARD_STATE codeState = Info_Deck.CDeckCard.ECARD_STATE.NORMAL;

		// State is evaluated only for uids below 10000000; others keep NORMAL.
		if( card._lUID < 10000000 )
		{
			m_gState.SetActive( false );
			codeState = Info_Deck.CDeckCard.GetCharState( _eGameMode, card );

			switch ( _eGameMode )
			{
				case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
					// An iHP of 0 keeps the bars hidden and -1 shows full HP with empty MP;
					// otherwise HP is current over max (450 of 1500 gives 0.3) and energy is
					// divided by 1000 (250 gives 0.25).
					if ( _state.iHP != 0 )
					{
						m_gState.SetActive( true );

						if ( _state.iHP == -1 )
						{
							m_Hp.value = 1f;
							m_Mp.value = 0f;
						}
						else
						{
							PlayerMyCharInfo pInfo = Info_Manager.instance.Card.GetMyCard( card._lUID );

							float fHP_MAX = pInfo.GetCharStat( Info_Stat.ECHAR_STAT_TYPE.HP );
							m_Hp.value = fHP_MAX > 0f ? (float)_state.iHP / fHP_MAX : 0f;
							m_Mp.value = (float)_state.iEnergy / 1000f;
						}
					}
					break;
			}
		}

		SetState(codeState);
	}

	private void SetState(Info_Deck.CDeckCard.ECARD_STATE state)
	{
		switch(state)
		{
		// NORMAL hides the label and shows the select and in-deck marks only when the deck being
		// edited contains this card.
		case Info_Deck.CDeckCard.ECARD_STATE.NORMAL:
			Label_State.gameObject.SetActive( false );

			bool IsSelected = UI_DeckSetting.curSetting.ContainCard(card._type, card._lUID);
			m_gSelect.SetActive(IsSelected);
			Sprite_InDeck.enabled = IsSelected;
			break;
		// Every other state shows a red label and the select mark; onClicked ignores clicks while
		// the label is shown, so these cards can't be added or removed.
		case Info_Deck.CDeckCard.ECARD_STATE.DIED:
			Label_State.text = Info_Manager.instance.String.GetString("Deck8");
			Label_State.color = Color.red;
			Label_State.gameObject.SetActive( true );
			m_gSelect.SetActive(true);
			Sprite_InDeck.enabled = false;
			break;
		case Info_Deck.CDeckCard.ECARD_STATE.INOTHER:
			Label_State.text = Info_Manager.instance.String.GetString("Deck15");
			Label_State.color = Color.red;
			Label_State.gameObject.SetActive( true );
			m_gSelect.SetActive(true);
			Sprite_InDeck.enabled = false;
			break;
		case Info_Deck.CDeckCard.ECARD_STATE.CANTUSE:
			Label_State.text = Info_Manager.instance.String.GetString("Deck16");
			Label_State.color = Color.red;
			Label_State.gameObject.SetActive( true );
			m_gSelect.SetActive(true);
			Sprite_InDeck.enabled = false;
			break;
		}
	}

	private void OnCheck(int check)
	{
		if( check > 0 )
			m_gSelect.SetActive(true);
		else
			m_gSelect.SetActive(false);
	}

	protected override void onClicked()
	{
		// Entries at or below zero, above 10000000, or showing a state label are not toggled.
		if( card._lUID <= 0 )
			return;

		if(card._lUID > 10000000)
			return;

		if(Label_State.gameObject.activeSelf == true)
			return;

		// The select mark stands for deck membership here: shown means remove, hidden means add,
		// and applyData then redraws the marks from the updated deck.
		if(m_gSelect.activeSelf)
		{
			UI_DeckSetting.curSetting.RemoveCard(card);
		}
		else 
		{
			UI_DeckSetting.curSetting.AddCard(card);
		}
		
		applyData();
	}

	protected override void onPressed(bool bPressed, bool bCancelByDrag)
	{
		// A press on a character card schedules OpenCardStat one second later. A drag cancels it,
		// and so does a release unless the card detail panel is already active, so only a
		// one-second hold opens the stats.
		if ( bCancelByDrag )
			base.CancelInvoke();

		if ( bPressed )
        {
            if ( card._type == Def.EDECKSLOT_TYPE.CARD )
                base.Invoke( "OpenCardStat", 1f );
        }
        else
        {
            if ( UI_DeckSetting.curSetting._CardDetail.isActiveAndEnabled == false )
                base.CancelInvoke();
        }
	}

    private void OpenCardStat()
    {
        PlayerMyCharInfo info = Info_Manager.instance.Card.GetMyCard( card._lUID );
        UI_DeckSetting.curSetting._CardDetail.OpenCardStat( info );
    }
}
