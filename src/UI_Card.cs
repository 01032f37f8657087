/*
 * Fills a full-size card view for a character or spell from master data held by Info_Manager.
 * InitCardObject wraps the image in a UITextureColorScaled and registers the widgets with
 * AddObject, tagging Label_Level and Type_Char as CHAR and the rest as COMMON, then sets the pivot
 * from Sprite_Frame. SetCardObjectData picks the unit or spell path by m_CardType, and each path
 * fills art, frame and name and reports a cost. SetCardCommon then applies colouring, grade stars
 * and the cost display.
 */
using UnityEngine;
using System;
public class UI_Card : SRCardObject
{

	[SerializeField] private GameObject GradeStar;
	[SerializeField] private GameObject Type_Char;

	[SerializeField] private UISprite Sprite_TypeBackground;
	[SerializeField] private UISprite Sprite_Type;

	[SerializeField] private GameObject Frame;
	[SerializeField] private UISprite Sprite_Frame;
	[SerializeField] private UISprite Sprite_Top;
	
	[SerializeField] private GameObject Cost;
	[SerializeField] private UILabel Label_Cost;
	[SerializeField] private UILabel Label_Level;

	[SerializeField] private GameObject Name;
	[SerializeField] private UILabel Label_Name;

	[SerializeField] private UITexture Tex_Image;
	/// <summary>
	/// Built in InitCardObject from Tex_Image and released with CleanUp in OnDestroy; every texture
	/// change on this card goes through it.
	/// </summary>
	private UITextureColorScaled Tex_ImageColorScaled;
	
	protected override void InitCardObject()
	{
		base.InitCardObject();
		Tex_ImageColorScaled = new UITextureColorScaled(Tex_Image);

		AddObject(GradeStar,ECARD_TYPE.COMMON);
		AddObject(Cost,ECARD_TYPE.COMMON);
		AddObject(Tex_Image.cachedGameObject,ECARD_TYPE.COMMON);
		AddObject(Name,ECARD_TYPE.COMMON);
		AddObject(Frame,ECARD_TYPE.COMMON);
		AddObject(Label_Level.cachedGameObject,ECARD_TYPE.CHAR);
		AddObject(Type_Char,ECARD_TYPE.CHAR);

		InitPivot(Sprite_Frame);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		GradeStar = null;
		Cost = null;
		Name = null;

		Frame = null;
		Tex_Image = null;
		UITextureColorScaled.CleanUp(ref Tex_ImageColorScaled);
		Label_Name = null;
		Label_Cost = null;
		
		Sprite_Frame = null;
		Sprite_Top = null;
		
		Label_Level = null;
		
		Type_Char = null;
		Sprite_TypeBackground = null;
		Sprite_Type = null;
	}

	protected override void SetCardObjectData(bool bActiveColor)
	{
		int iCost = 0;
		bool bSummoner = false;
		
		// Other card types match neither case, so SetCardCommon still runs with cost 0 and no
		// summoner flag.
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
			Info_Spell.Master_Spell sSpellInfo;
			if(MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(m_PID, out sSpellInfo))
			{
				SetAsSpellCard(sSpellInfo, ref iCost);
			}
			else
			{
				// An unknown spell PID clears the image and name and hides the top and frame
				// sprites, leaving the cost at 0.
				Tex_ImageColorScaled.SetTexture(null);
				Label_Name.text = string.Empty;
				Sprite_Top.cachedGameObject.SetActive(false);
				Sprite_Frame.cachedGameObject.SetActive(false);
				iCost = 0;
			}
		}
			break;
		}
		
		SetCardCommon(bActiveColor, iCost, bSummoner);
	}
	
	protected override void SetAsUnitCard(Info_Char.Master_Char sCharInfo, ref int iCost, ref bool bSummoner)
	{
		Tex_ImageColorScaled.SetCharIcon(m_PID, true);
		IconUtil.SetCharClassIcon(Sprite_Type, sCharInfo.CardType.JobClassType);
		IconUtil.SetCardFrame(sCharInfo.CardType.AttrType, Sprite_Top, Sprite_Frame, Sprite_TypeBackground);

		IconUtil.SetCardName(Label_Name, sCharInfo.Name, m_byEnhance, true);
		// A level of 0 or below shows no text; for example m_iLevel 0 gives an empty label.
		Label_Level.text = m_iLevel > 0 ? Info_String.FormatLevelString(m_iLevel) : string.Empty;
		// bSummoner is true only for the SUMMONER job class and is passed on to the cost display.
		bSummoner = sCharInfo.CardType.JobClassType == Info_Char.E_JOB_CLASS.SUMMONER;

		iCost = sCharInfo.Cost;
		
		// 이미 해당 캐릭터를 보유한 유저라면 서버 데이터를 이용해 별 개수를 표시한다.
		m_byEvolution = MonoSingleton<Info_Manager>.instance.Card.IsHaveCard(m_PID) ? m_byEvolution : sCharInfo.byFirstEvolution;
	}
	
	protected override void SetAsSpellCard(Info_Spell.Master_Spell sSpellInfo, ref int iCost)
	{
		Tex_ImageColorScaled.SetSpirit_CardImage(m_PID);
		IconUtil.SetCardName(Label_Name, sSpellInfo.strSpiritName, m_byEnhance, true);
		IconUtil.SetSpellCardBigFrame(sSpellInfo.eAttribute, Sprite_Top, Sprite_Frame, null);
		
		iCost = MonoSingleton<Info_Manager>.instance.Spell.GetSpellCost(m_PID);
	}
	
	protected override void SetCardCommon(bool bActiveColor, int iCost, bool bSummoner = false)
	{
		Tex_ImageColorScaled.SetActiveColored(bActiveColor);
		IconUtil.SetEvolution(GradeStar, m_byEvolution, "Grade_", -2);
		SetCardCost(Cost, Label_Cost, iCost, bSummoner);
	}
}
