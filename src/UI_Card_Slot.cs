/*
 * Fills a slot-style card view with frame, icon, enhance and level labels, cost, attribute sprites
 * and grade stars. InitCardObject registers only the widgets assigned in the prefab, tagging the
 * enhance and level labels CHAR and the rest COMMON, then sets the pivot from Background.
 * SetCardObjectData treats PID 0 as EMPTY and fills the CHAR or SPELL path, or blanks the slot
 * when master data is missing. It ends with SetCardCommon for stars and cost, and any other type
 * returns before that.
 */
using UnityEngine;
using System;
public class UI_Card_Slot : SRCardObject {
	[SerializeField] UISprite Background;

	[SerializeField] private UISprite Sprite_Frame;
	[SerializeField] private UITexture Tex_Icon;

	[SerializeField] UILabel Label_Enhance;
	[SerializeField] UILabel Label_Level;

	[SerializeField] private GameObject gCost;
	[SerializeField] private UILabel Label_Cost;

	[SerializeField] private GameObject AttrType;
	[SerializeField] private UISprite Sprite_AttrTypeBackground;
	[SerializeField] private UISprite Sprite_AttrType;

	[SerializeField] GameObject Grade_Star;

	protected override void InitCardObject()
	{
		base.InitCardObject();
		
		// The null checks let prefabs leave out any of these widgets at registration time.
		if(Sprite_Frame != null)
		{
			AddObject(Sprite_Frame.cachedGameObject, ECARD_TYPE.COMMON);
		}

		if(Tex_Icon != null)
		{
			AddObject(Tex_Icon.cachedGameObject, ECARD_TYPE.COMMON);
		}

		if(Label_Enhance != null)
		{
			AddObject(Label_Enhance.cachedGameObject, ECARD_TYPE.CHAR);
		}

		if(Label_Level != null)
		{
			AddObject(Label_Level.cachedGameObject, ECARD_TYPE.CHAR);
		}

		if(gCost != null)
		{
			AddObject(gCost, ECARD_TYPE.COMMON);
		}
		
		if(Grade_Star != null)
		{
			AddObject(Grade_Star, ECARD_TYPE.COMMON);
		}

		if(AttrType != null)
		{
			AddObject(AttrType, ECARD_TYPE.COMMON);
		}

		InitPivot(Background);
	}

	protected override void OnDestroy()
	{
		Background = null;
		Sprite_Frame = null;
		Tex_Icon = null;
		Label_Enhance = null;
		Label_Level = null;
		gCost = null;
		Label_Cost = null;
		Grade_Star = null;
		AttrType = null;
		Sprite_AttrTypeBackground = null;
		Sprite_AttrType = null;

		base.OnDestroy ();
	}

	protected override void SetCardObjectData(bool bActiveColor)
	{
		int iCost = 0;
		bool bSummoner = false;
		if(m_PID == 0)
		{
			m_CardType = ECARD_TYPE.EMPTY;
		}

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
				Tex_Icon.mainTexture = null;
				// Missing character data hides the attribute sprites, clears the enhance and level
				// texts and keeps the cost at 0.
				Sprite_AttrTypeBackground.cachedGameObject.SetActive(false);
				Sprite_AttrType.cachedGameObject.SetActive(false);
				Label_Enhance.text = string.Empty;

				SetLevel(string.Empty);

				iCost = 0;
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
				Sprite_AttrTypeBackground.cachedGameObject.SetActive(false);
				Sprite_AttrType.cachedGameObject.SetActive(false);

				iCost = 0;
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
		IconUtil.SetCharElementClassIcon(Sprite_AttrTypeBackground, Sprite_AttrType, sCharInfo.CardType);
		IconUtil.SetCardEnhanceLabel(Label_Enhance, m_byEnhance);
		
		// The level is shown as a plain number, including 0, unlike UI_Card, which hides levels of
		// 0 or below.
		SetLevel(m_iLevel.ToString());

		iCost = sCharInfo.Cost;
		bSummoner = Info_Char.IsSummonerPID(m_PID);
	}
	
	protected override void SetAsSpellCard(Info_Spell.Master_Spell sSpellInfo, ref int iCost)
	{
		IconUtil.SetSpellIcon(sSpellInfo, Tex_Icon);
		// Spell cost comes from the master entry's iUseCost here, not from GetSpellCost as in the
		// other card views.
		iCost = sSpellInfo.iUseCost;

		// On the spell path only the attribute icon is set; Sprite_AttrTypeBackground is not
		// touched.
		IconUtil.SetCharElementIcon(Sprite_AttrType, sSpellInfo.eAttribute, false);
	}
	
	protected override void SetCardCommon(bool bActiveColor, int iCost, bool bSummoner = false)
	{
		IconUtil.SetEvolution(Grade_Star, m_byEvolution, "Grade_", -2);
		SetCardCost(gCost, Label_Cost, iCost, bSummoner);
	}

	/// <summary>
	/// Writes the level only when the prefab has a level label, so both the filled and the blank
	/// paths can call it.
	/// </summary>
	private void SetLevel(string strLevel)
	{
		if (Label_Level != null)
		{
			Label_Level.text = strLevel;
		}
	}
}
