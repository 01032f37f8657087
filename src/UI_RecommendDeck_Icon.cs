/*
 * Shows one recommended deck slot as a character or spell icon, at full opacity when the player
 * owns it and at 0.3 alpha otherwise.
 */
using UnityEngine;

public class UI_RecommendDeck_Icon : UIScrollCell
{
	[SerializeField] UIWidget	iconWdg;
	[SerializeField] UITexture	charTex;
	
	protected override void OnDestroy()
	{
		iconWdg = null;
		charTex = null;
		base.OnDestroy();
	}

	public void SetDeckIcon(BrivaFen.DeckSlot deck)
	{
		bool bHave = false;
		int iPID = (int)deck.lUID;
		// lUID is used as the PID; a slot type other than CARD or SPELL leaves the texture
		// untouched and bHave false, so the icon is dimmed.
		switch((Def.EDECKSLOT_TYPE)(deck.byDeckSlotType))
		{
		case Def.EDECKSLOT_TYPE.CARD:
			IconUtil.SetCharIcon(charTex, iPID);
			bHave = Info_Manager.instance.Card.IsHaveCard(iPID);
			break;
		case Def.EDECKSLOT_TYPE.SPELL:
			IconUtil.SetSpellIcon(charTex, iPID);
			bHave = Info_Manager.instance.Spell.IsHaveSpell(iPID);
			break;
		}

		if(bHave)
			iconWdg.alpha = 1f;
		else
			iconWdg.alpha = 0.3f;
	}
}
