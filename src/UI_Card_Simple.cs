/*
 * Fills a compact card view with icon, element, enhance label, name, cost or summoner mark, grade
 * stars and a background sprite. Only Sprite_Element is registered with AddObject, and the pivot
 * comes from WG_Size. SetCardObjectData looks up master data for CHAR or SPELL. SetCardCommon then
 * sets the stars, shows either the cost or the summoner mark, and picks a background sprite from
 * the card type.
 */
using UnityEngine;
using System;

public class UI_Card_Simple : SRCardObject
{
	[SerializeField] Transform trans_Grade;
	
	[SerializeField] UITexture Tex_Image;
	[SerializeField] UILabel Label_Name;
	[SerializeField] UILabel Label_Enhance;
	[SerializeField] UILabel Label_Cost;
	[SerializeField] UISprite Sprite_Element;
	
	[SerializeField] UISprite Sprite_Summoner;
	[SerializeField] UISprite Sprite_Background;

	[SerializeField] private UIWidget WG_Size;

	protected override void InitCardObject()
	{
		base.InitCardObject();

		AddObject(Sprite_Element.cachedGameObject, ECARD_TYPE.COMMON);
		InitPivot(WG_Size);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		trans_Grade = null;
		Tex_Image = null;
		Label_Name = null;
		Label_Enhance = null;
		Label_Cost = null;
		Sprite_Element = null;

		Sprite_Summoner = null;
		Sprite_Background = null;
		WG_Size = null;
	}

	protected override void SetCardObjectData(bool bActiveColor)
	{
		int iCost = 0;
		bool bSummoner = false;

		switch(m_CardType)
		{
		case ECARD_TYPE.CHAR:
		{
			Info_Char.Master_Char sCharInfo = MonoSingleton<Info_Manager>.instance.Char.GetCharData(m_PID);
			SetAsUnitCard(sCharInfo, ref iCost, ref bSummoner);
		}
			break;
		case ECARD_TYPE.SPELL:
		{

			int iPID = m_PID;
			Info_Spell.Master_Spell sSpellInfo;
			// When m_PID is not found as a spell, or the entry found carries a different iPID,
			// m_PID is treated as a skill PID and mapped to its spell with GetSpellInfoBySkillPID;
			// whatever the second lookup yields is passed on, and SetAsSpellCard handles a null
			// entry.
			if(!MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(iPID, out sSpellInfo) || sSpellInfo.iPID != m_PID)
			{
				iPID = MonoSingleton<Info_Manager>.instance.Spell.GetSpellInfoBySkillPID(m_PID);
				MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(iPID, out sSpellInfo);
			}
			SetAsSpellCard(sSpellInfo, ref iCost);
		}
			break;
		}

		SetCardCommon(bActiveColor, iCost, bSummoner);
	}

	protected override void SetAsUnitCard(Info_Char.Master_Char sCharInfo, ref int iCost, ref bool bSummoner)
	{
		IconUtil.SetCharIcon(Tex_Image, m_PID, false);
		IconUtil.SetCharElementIcon(Sprite_Element, sCharInfo.CardType.AttrType, false);
		IconUtil.SetCardEnhanceLabel(Label_Enhance, m_byEnhance);
		Label_Name.text = MonoSingleton<Info_Manager>.instance.String.GetString(sCharInfo.Name);

		iCost = sCharInfo.Cost;
		// Summoner status here comes from the PID through IsSummonerPID, not from the job class as
		// in UI_Card.
		bSummoner = Info_Char.IsSummonerPID(m_PID);
	}

	protected override void SetAsSpellCard(Info_Spell.Master_Spell sSpellInfo, ref int iCost)
	{
		if(sSpellInfo != null)
		{
			IconUtil.SetSpellIcon(Tex_Image, sSpellInfo.iPID);
			IconUtil.SetCharElementIcon(Sprite_Element, sSpellInfo.eAttribute, false);
			Label_Name.text = MonoSingleton<Info_Manager>.instance.String.GetString(sSpellInfo.strSpiritName);
			iCost = MonoSingleton<Info_Manager>.instance.Spell.GetSpellCost(sSpellInfo.iPID);
		}
		else
		{
			// A null spell entry blanks the icon, element and name and reports cost 0.
			Tex_Image.mainTexture = null;
			Sprite_Element.mainTexture = null;
			Label_Name.text = string.Empty;
			iCost = 0;
		}
	}

	protected override void SetCardCommon(bool bActiveColor, int iCost, bool bSummoner = false)
	{
		IconUtil.SetEvolution_OnOff(trans_Grade, m_byEvolution, false, "piece_common_star-char_off", "piece_common_star-char_on");

		SetCardCost(iCost, bSummoner);
		SetCardBackground();
	}
	// 카드 코스트를 세팅한다.
	private void SetCardCost(int iCost, bool bSummoner)
	{
		// Exactly one of the summoner sprite and the cost label is shown; the cost text is written
		// even when its label is hidden.
		Sprite_Summoner.cachedGameObject.SetActive(bSummoner);
		Label_Cost.cachedGameObject.SetActive(!bSummoner);
		Label_Cost.text = iCost.ToString();
	}
	
	// 캐릭터, 카드에 따른 배경이미지 설정
	private void SetCardBackground()
	{
		string strSpriteName = string.Empty;
		// Summoner characters, other characters and spells each get their own sprite name; any
		// other card type sets an empty sprite name.
		switch(m_CardType)
		{
		case ECARD_TYPE.CHAR:
			if (Info_Char.IsSummonerPID(m_PID))
			{
				strSpriteName = "nor_title_item";
			}
			else
			{
				strSpriteName = "nor_title_item_03";
			}
			break;
		case ECARD_TYPE.SPELL:
			strSpriteName = "nor_title_item_02";
			break;
		}

		Sprite_Background.spriteName = strSpriteName;
	}
}
