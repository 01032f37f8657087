/*
 * Shows a spell enhance result. It formats the spell's description with the values at the previous
 * and current enhance levels, sets the icon and the name with the new level, and opens the shared
 * level-up popup with the SPELL_ENHANCE type.
 */
using UnityEngine;

public class UI_LevelUp_Spell_Enhance : UI_LevelUp_Base
{
	[SerializeField]	private UILabel 	Label_Src = null;
	[SerializeField]	private UILabel 	Label_Dest = null;
	[SerializeField]	private UILabel 	Label_Name = null;
	[SerializeField]	private UITexture	Tex_Icon = null;
	
	protected override void OnDestroy()
	{
		Label_Src = null;
		Label_Dest = null;
		Label_Name = null;
		Tex_Icon = null;

		base.OnDestroy();
	}

	public void SetSpellBookEnhance(PlayerSpellInfo mySpell)
	{
		// The previous level is the current one minus one; for example, enhance 4 compares the
		// value at 3 with the current fEnhanceValue.
		byte PrevEnhance = (byte)(mySpell.byEnhance - 1);
		byte nextEnhance = mySpell.byEnhance;
		
		IconUtil.SetSpiritIcon(mySpell.spellMasterInfo, Tex_Icon);

		string descFormat = mySpell.GetSpellDescFormat();

		float prevValue = mySpell.GetEnhanceValue(PrevEnhance);
		float currValue = mySpell.fEnhanceValue;

		// The same format string is filled with each value, so the two labels differ only in the
		// number.
		Label_Src.text = string.Format(descFormat, prevValue);
		Label_Dest.text = string.Format(descFormat, currValue);

		IconUtil.SetCardName(Label_Name, mySpell.GetSpiritNameKey(), nextEnhance);

		SetActive(true);

		UI_PopupManager.instance.Popup_LevelUp.OpenLevelUpPopup(UI_LevelUp_Popup.ELEVELUP_TYPE.SPELL_ENHANCE);
	}
}
