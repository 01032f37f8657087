/*
 * Shows the result of enhancing a character: a skill icon if the new enhance level has a skill,
 * stat changes and before/after character icons. Whether a skill is shown also decides where the
 * stat block and the icons are placed. The refund list given to SetEnhanceInfo is kept and handed
 * to the refund popup when this content closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrivaFen;

public class UI_LevelUp_Enhance_Popup : UI_LevelUp_Base
{
	[SerializeField]	private UI_LevelUp_CharIcon	_uiCharIcons = null;
	[SerializeField]	private GameObject	_rootSkill = null;
	[SerializeField]	private UITexture	Tex_Skill = null;
	[SerializeField]	private UILabel		Label_SkillName = null;
	[SerializeField]	private UI_LevelUp_CharStat	_uiStatObject = null;

	private Vector3[]		vec_BattleValue = new Vector3[2];


	protected override void OnDestroy()
	{
		_uiCharIcons = null;
		_rootSkill = null;
		Label_SkillName = null;
		Tex_Skill = null;
		_uiStatObject = null;

		base.OnDestroy();
	}

	List<SItem> lstRefuned = new List<SItem>();
	public void SetEnhanceInfo(PlayerMyCharInfo myChar, byte byPrevEnhance, int prevBattlerPower, int prevSTR, int prevAGI, int prevINT, List<SItem> _lstRefund)
	{
		// Keeps a reference to the caller's list; onCloseThisContent later passes that same list
		// to the refund popup.
		lstRefuned = _lstRefund;
		int	iCharPID = myChar.iCard_PID;
		byte byCurrEnhance = myChar.byEnhance;
		byte byCurrEvolution = myChar.byEvolution;
		
		// Skill Icon
		bool bSkillIcon = SetSkillIcon(iCharPID, byCurrEnhance);
		// The skill root is hidden when the enhance level has no skill, and the stat and icon
		// layouts shift to match.
		_rootSkill.SetActive(bSkillIcon);

		_uiStatObject.SetStatInfo(
			myChar,
			prevBattlerPower, prevSTR, prevAGI, prevINT);
		_uiStatObject.SetPosition(bSkillIcon);

		// The same current evolution is passed for both the before and after icons, so only the
		// enhance level differs between them.
		_uiCharIcons.SetCharIcon(
			iCharPID,
			byCurrEvolution,
			byPrevEnhance,
			byCurrEvolution,
			byCurrEnhance);
		_uiCharIcons.SetPosition(bSkillIcon);

		SetActive(true);
	}

	bool SetSkillIcon(int iCard_PID, byte byCurrEnance)
	{	
		int iSkill_PID = Info_Manager.instance.Char.GetCharSkillPIDByEnhance(iCard_PID, byCurrEnance);
		// A skill PID of zero or less means no skill, and the texture and name label are left
		// untouched.
		if ( 0 >= iSkill_PID)
			return false;

		IconUtil.SetSkillIcon(Tex_Skill, iSkill_PID);

		Label_SkillName.text = Info_Manager.instance.Skill.GetSkillName(iSkill_PID);

		return true;
	}

	public bool CheckSkillIcon()
	{
		return _rootSkill.activeSelf;
	}
	protected override void onCloseThisContent()
	{
		UI_PopupManager.instance.Refund_Popup.OpenRefundPopup(lstRefuned);

	}
}
