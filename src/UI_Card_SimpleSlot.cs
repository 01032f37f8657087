/*
 * Fills a small slot icon for a character or spell: icon texture, element and class sprites, and
 * grade stars. SetCardObjectData turns a PID of 0 into an EMPTY card. For any type other than CHAR
 * or SPELL it returns without calling SetCardCommon, so the stars keep their previous state. Cost
 * and summoner values are not filled in by this class.
 */
using UnityEngine;
using System;

public class UI_Card_SimpleSlot : SRCardObject
{
	[SerializeField] private UITexture Tex_Icon;
	[SerializeField] private UISprite Sprite_Element;
	[SerializeField] private UISprite Sprite_Class;

	[SerializeField] GameObject Grade_Star;

	protected override void InitCardObject()
	{
		base.InitCardObject();

		AddObject(Tex_Icon.cachedGameObject, ECARD_TYPE.COMMON);
		AddObject(Sprite_Element.cachedGameObject, ECARD_TYPE.COMMON);
		AddObject(Sprite_Class.cachedGameObject, ECARD_TYPE.CHAR);
	}

	protected override void OnDestroy()
	{
		Tex_Icon = null;
		Sprite_Element = null;
		Sprite_Class = null;
		Grade_Star = null;

		base.OnDestroy();
	}

	protected override void SetCardObjectData(bool bActiveColor)
	{
		// The change is written to the m_CardType field itself, not to a local, so it persists
		// after this call.
		if(m_PID == 0)
		{
			m_CardType = ECARD_TYPE.EMPTY;
		}

		int iCost = 0;
		bool bSummoner = false;

		switch(m_CardType)
		{
		case ECARD_TYPE.CHAR:
		{
			Info_Char.Master_Char sCharInfo;
			if (MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(m_PID, out sCharInfo))
			{
				SetAsUnitCard(sCharInfo, ref iCost, ref bSummoner);
			}
			else
			{
				// A missing master entry blanks all three visuals but still falls through to
				// SetCardCommon for the stars.
				Tex_Icon.mainTexture = null;
				Sprite_Element.mainTexture = null;
				Sprite_Class.mainTexture = null;
			}
		}
			break;
		case ECARD_TYPE.SPELL:
		{
			Info_Spell.Master_Spell sSpellInfo;
			if(MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(m_PID, out sSpellInfo))
			{
				SetAsSpellCard(sSpellInfo, ref iCost);
			}
			else
			{
				Tex_Icon.mainTexture = null;
				Sprite_Element.mainTexture = null;
				Sprite_Class.mainTexture = null;
			}
		}
			break;
		default:
			return;
		}

		SetCardCommon(bActiveColor, iCost, bSummoner);
	}

	protected override void SetAsUnitCard(Info_Char.Master_Char sCharInfo, ref int iCost, ref bool bSummoner)
	{
		IconUtil.SetCharIcon(Tex_Icon, ref sCharInfo, false);
		IconUtil.SetCharElementClassIcon(Sprite_Element, Sprite_Class, sCharInfo.CardType);
	}

	protected override void SetAsSpellCard(Info_Spell.Master_Spell sSpellInfo, ref int iCost)
	{
		IconUtil.SetSpellIcon(sSpellInfo, Tex_Icon);
		IconUtil.SetCharElementIcon(Sprite_Element, sSpellInfo.eAttribute, false);
	}

	protected override void SetCardCommon(bool bActiveColor, int iCost, bool bSummoner = false)
	{
		IconUtil.SetEvolution(Grade_Star, m_byEvolution, "Grade_", -2);
	}
}
