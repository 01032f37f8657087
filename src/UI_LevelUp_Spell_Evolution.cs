/*
 * Shows a spell evolution result. It sets the icon and evolution display, then picks which skill
 * to describe and the grade text, suffix and highlight from the evolution level. Finally it opens
 * the shared level-up popup with the SPELL_EVOLUTION type.
 */
using UnityEngine;

public class UI_LevelUp_Spell_Evolution : UI_LevelUp_Base
{
	[SerializeField]	private UITexture	Tex_Icon = null;
	[SerializeField]	private UILabel 	Label_Grade = null;
	[SerializeField]	private UILabel 	Label_Desc = null;
	[SerializeField]	private GameObject	_rootEvolution = null;

	protected override void OnDestroy()
	{
		Tex_Icon = null;
		Label_Grade = null;
		Label_Desc = null;
		_rootEvolution = null;

		base.OnDestroy();
	}

	public void OpenSpellEvolutionPopup(PlayerSpellInfo spell)
	{
		IconUtil.SetSpiritIcon(Tex_Icon, spell.iSpell_PID);
		IconUtil.SetSpiritEvolution(_rootEvolution, spell.byEvolution, -5); 

		Info_Spell.Master_Spell sSpellInfo = spell.spellMasterInfo;

		// Skill PID, 해금 여부, 해금 단계 
		int iSkillPID = sSpellInfo.GetSkillPID(3);
		bool bIsLike = false;
		int iSkill = iSkillPID;
		string sAwakenStep = null;

		// 각성 여부에 따른 설정
		if (spell.byEvolution > 3)
		{
			iSkill = sSpellInfo.GetSkillPID(5);
			if (spell.byEvolution >= 5) {
				sAwakenStep = null;
				bIsLike = true;
			}
			else {
				sAwakenStep = "Spell26";
				bIsLike = false;
			}
		}
		else if (spell.byEvolution == 3) {
			bIsLike = true;
		}
		else {
			sAwakenStep = "Spell25";
			bIsLike = false;
		}

		// Grade
		string sTemp = string.Empty;
		// The grade text is chosen by comparing PIDs, so if GetSkillPID(5) equals GetSkillPID(3)
		// the "Spell23" text is used even at evolution 4 or higher.
		if (iSkill == iSkillPID)
			sTemp = Info_Manager.instance.String.GetString("Spell23");
		else
			sTemp = Info_Manager.instance.String.GetString("Spell24");

		// With a suffix the grade reads "grade (suffix)" through string.Format; without one the
		// grade string goes through SetLabel.
		if (sAwakenStep != null) {
			sAwakenStep = Info_Manager.instance.String.GetString(sAwakenStep);
			Label_Grade.text = string.Format("{0} ({1})", sTemp, sAwakenStep);
		}
		else {
			Info_Manager.instance.String.SetLabel(Label_Grade, sTemp);
		}

		// Desc
		Label_Desc.text = Info_Manager.instance.Skill.GetSpellSkillDesc(iSkill);

		// Color
		if (bIsLike)
		{
			Label_Grade.color = new Color32(255, 211, 75, 255);
			Label_Desc.color = new Color32(255, 241, 119, 255);
		}
		else
		{
			Label_Grade.color = new Color32(204, 190, 178, 255);
			Label_Desc.color = new Color32(155, 146, 123, 255);
		}

		SetActive(true);
		UI_PopupManager.instance.Popup_LevelUp.OpenLevelUpPopup(UI_LevelUp_Popup.ELEVELUP_TYPE.SPELL_EVOLUTION);
	}
}
