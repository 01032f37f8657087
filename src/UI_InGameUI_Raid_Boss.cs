/*
 * Heads the raid boss display, showing the boss name and attribute icon. It forwards damage and
 * buff changes to its damage gauge and buff icon list. Init clears the name and icon and
 * initializes both children.
 */
using UnityEngine;

public class UI_InGameUI_Raid_Boss : CachingMonoBehaviour
{
	[SerializeField] private UILabel Label_Name;
	[SerializeField] private UISprite Sprite_Property;

	[SerializeField] private UI_InGameUI_Raid_Boss_Damage _uiDamage;
	[SerializeField] private UI_InGameUI_Raid_Boss_BuffIconList _uiBuffIconList;
	private Def.E_ATTRIBUTE _currBossAttr = Def.E_ATTRIBUTE.NONE;


	//=================================================================================================
	// define public methods
	//=================================================================================================

	public void Init()
	{
		Label_Name.text = string.Empty;
		Sprite_Property.spriteName = string.Empty;

		_uiDamage.Init();
		_uiBuffIconList.Init();
	}

	protected override void OnDestroy()
	{
		Label_Name = null;
		Sprite_Property = null;

		_uiDamage = null;
		_uiBuffIconList = null;

		base.OnDestroy();
	}


	public void SetBossInfo(Info_Char.Master_Char bossInfo)
	{
		var attr = Def.E_ATTRIBUTE.NONE;

		// A null boss clears the name and falls back to NONE, which blanks the attribute sprite.
		if (bossInfo != null)
		{
			attr = bossInfo.CardType.AttrType;

			Label_Name.text = MonoSingleton<Info_Manager>.instance.String.GetString(bossInfo.Name);
		}
		else
		{
			attr = Def.E_ATTRIBUTE.NONE;

			Label_Name.text = string.Empty;
		}

		SetAttribute(attr);
	}

	public void SetAttribute(Def.E_ATTRIBUTE attr)
	{
		// Repeating the current attribute changes nothing, so the icon is only touched on a real
		// change. _currBossAttr starts at NONE, so a first NONE returns here.
		if (_currBossAttr == attr) return;

		_currBossAttr = attr;

		if (_currBossAttr != Def.E_ATTRIBUTE.NONE)
		{
			IconUtil.SetCharElementIcon(Sprite_Property, _currBossAttr, false);
		}
		else
		{
			Sprite_Property.spriteName = null;
		}
	}

	public void AddDamage(int iDeltaDamage)
	{
		_uiDamage.AddDamage(iDeltaDamage);
	}

	public void AddBuff(Info_Skill.Master_Skill skillData)
	{
		_uiBuffIconList.AddBuff(skillData);
	}

	public void DelBuff(int iSkillPID)
	{
		_uiBuffIconList.DelBuff(iSkillPID);
	}
}
