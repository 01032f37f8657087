/*
 * Shows a battle-cry marker made of a skill icon and an arrow sprite chosen by skill type. One
 * overload parents the marker to a HudSet transform; the other only activates it where it is. Both
 * then set the icon and the arrow.
 */
using UnityEngine;
using DG.Tweening;


public class Hud_BattleCryTargetState : HudInstT<Hud_BattleCryTargetState>
{
	#region INSPECTOR VARIABLE
	[SerializeField] UISprite  _uiArrow;
	[SerializeField] UITexture _uiIcon;
	#endregion INSPECTOR_VARIABLE

	/// <summary>
	/// The marker starts hidden. Of the two SetBattleCryTarget overloads, only the one without a
	/// parent activates it here.
	/// </summary>
	protected override void onInit()
	{	
		SetActive( false );
	}

	public void SetBattleCryTarget(Transform trParent, Info_Skill.Master_Skill skillData, int nSkillType)
	{
		SetParent(trParent, true);

		setData(skillData, nSkillType);
	}

	public void SetBattleCryTarget(Info_Skill.Master_Skill skillData, int nSkillType)
	{
		SetActive(true);

		setData(skillData, nSkillType);
	}

	void setData(Info_Skill.Master_Skill skillData, int nSkillType)
	{
		IconUtil.SetBattleCryTex(_uiIcon, skillData.strIconName);
		// nSkillType is cast straight to the enum, and a value that matches no case leaves the
		// arrow's sprite name empty.
		Info_Skill.eSKILL_TYPE SKILL_TYPE = (Info_Skill.eSKILL_TYPE)nSkillType;
		SetChangeSpriteArrow (SKILL_TYPE);
	}

	private void SetChangeSpriteArrow(Info_Skill.eSKILL_TYPE type)
	{
		var spr_name = string.Empty;

		switch (type) {
		case Info_Skill.eSKILL_TYPE.ATTACK:
			spr_name = "piece_battlecry_target_red";
			break;
		case Info_Skill.eSKILL_TYPE.BUFF:
			spr_name = "piece_battlecry_target_blue";
			break;
		case Info_Skill.eSKILL_TYPE.HEAL:
			spr_name = "piece_battlecry_target_green";
			break;
		default:
			break;
		}
		this._uiArrow.spriteName = spr_name;
	}
}
