/*
 * Builds Resources paths for character, skill, spirit, item, frame, explore and product art by
 * joining folder constants with an icon name, and loads textures through
 * SR_Global.Resource_Load_Texture2D. Higher-level setters look up master data by PID in the
 * Info_Manager singleton and apply a texture, sprite name, label text or colour to UITexture,
 * UISprite and UILabel widgets. When a lookup or load fails, they fall back to a fixed empty
 * texture or hide or clear the widget. Star and enhancement rows are driven by child objects named
 * with a prefix and a 1-based index, which are toggled and then placed around x = 0. The class
 * keeps no state between calls; each method reads master data and writes straight into the widgets
 * it is given.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Holds only constants and static methods, so callers use it without an instance and nothing
/// carries over from one call to the next.
/// </summary>
public static class IconUtil
{
	// 아이콘 폴더 경로.
	public const string Dir_CharFace = "Icon/Char/CardFace/";
	public const string Dir_CharSmallFaces = "Icon/Char/SmallFace/";
	public const string Dir_CharPortrait = "Icon/Char/Portrait/"; //캐릭터 인게임 초상화(1.26 ~)
	public const string Dir_CharFullBody = "Icon/Char/FullBodyImage/";
	public const string Dir_Skill = "Icon/Skill/";
	public const string Dir_Item = "Icon/Item/";
	public const string Dir_UserFrame = "Icon/UserFrame/";
	public const string Dir_Explore = "Icon/Explore/";
	public const string Dir_Product = "Icon/Product/";

	/// <summary>
	/// The three spirit prefixes differ only by folder; the plain icon folder is the parent of the
	/// Full and Card folders.
	/// </summary>
	public const string DirPrefix_SpiritFull = "Icon/Spirit/Full/";
	public const string DirPrefix_SpiritCard = "Icon/Spirit/Card/";
	public const string DirPrefix_SpiritIcon = "Icon/Spirit/";

	/// <summary>
	/// These prefixes have no trailing slash, because the rarity byte is appended directly: rarity
	/// 3 gives "Icon/Item/Item_piece3".
	/// </summary>
	public const string DirPrefix_ItemFramePiece = "Icon/Item/Item_piece"; //Resources/Icon/Item/Item_piece0.png
	public const string DirPrefix_ItemFrameSummonStone = "Icon/Item/Item_Frame";  //Resources/Icon/Item/Item_Frame0.png

	/// <summary>
	/// Fixed fallback assets loaded by the Load*Texture helpers below when a lookup or an icon load
	/// gives nothing.
	/// </summary>
	public const string Path_UserFrameEmpty = "Icon/UserFrame/Empty";
	public const string Path_CharEmpty = "Icon/Char/empty";
	public const string Path_ItemEmpty = "Icon/Item/0";
	public const string Path_ItemPolygonsMask = "Graphic/Texture_Mask/PolygonsMask";
	public const string Path_BattleCryDef = "Icon/Skill/Cryofbattleskill_02"; // 정령 버스트 스킬 default 이미지
	/// <summary>
	/// Each Get*Path helper joins its folder and the name as is. It adds no extension and does not
	/// check the name; string.Format turns a null name into an empty string, so null yields just
	/// the folder.
	/// </summary>
	static public string GetCharFacePath(string strIconName)
	{
		return string.Format("{0}{1}", Dir_CharFace, strIconName);
	}
	static public string GetCharSmallFacePath(string strIconName)
	{
		return string.Format("{0}{1}", Dir_CharSmallFaces, strIconName);
	}
	// 캐릭터 인게임 초상화
	static public string GetCharPortraitPath(string strIconName)
	{
		return string.Format("{0}{1}", Dir_CharPortrait, strIconName);
	}
	static public string GetCharFullBodyImagePath(string strIconName)
	{
		return string.Format("{0}{1}", Dir_CharFullBody, strIconName);
	}
	/// <summary>
	/// Skill and spell icons share the Icon/Skill/ folder, so this forwards to the spell getter.
	/// </summary>
	static public string GetSkillIconPath(string strSkillIcon)
	{
		return GetSpellIconPath(strSkillIcon);
	}
	static public string GetSpellIconPath(string strSpellIcon)
	{
		return string.Format("{0}{1}", Dir_Skill, strSpellIcon);
	}
	static public string GetSpiritFullImagePath(string strSpiritIcon)
	{
		return string.Format("{0}{1}", DirPrefix_SpiritFull, strSpiritIcon);
	}
	static public string GetSpiritCardImagePath(string strSpiritIcon)
	{
		return string.Format("{0}{1}", DirPrefix_SpiritCard, strSpiritIcon);
	}
	static public string GetSpiritIconPath(string strSpiritIcon)
	{
		return string.Format("{0}{1}", DirPrefix_SpiritIcon, strSpiritIcon);
	}

	/// <summary>
	/// Returns a path in the general Icon/Item/ folder. GetItemPath forwards here, so both methods
	/// give the same path for the same name.
	/// </summary>
	public static string GetItemPiecePath(string iconName)
	{
		return string.Format("{0}{1}", Dir_Item, iconName);
	}
	public static string GetUserFramePath(string iconName)
	{
		return string.Format("{0}{1}", Dir_UserFrame, iconName);
	}
	public static string GetItemPath(string iconName)
	{
		return GetItemPiecePath(iconName);
	}
	/// <summary>
	/// The rarity enum is cast to a byte and appended to a frame prefix. PIECE and SUMMON_STONE
	/// items use the Item_piece prefix; any other type uses Item_Frame. For example, a rarity with
	/// value 2 on another type gives "Icon/Item/Item_Frame2".
	/// </summary>
	public static string GetItemFramePath(Info_Item.EITEM_TYPE itemType, Info_Item.ERARITY_TYPE itemRarityType)
	{
		byte itemRarityTypePath = (byte)itemRarityType;

		bool isPieceType = (itemType == Info_Item.EITEM_TYPE.PIECE || itemType == Info_Item.EITEM_TYPE.SUMMON_STONE);
		return (isPieceType)
				? GetItemFramePiecePath(itemRarityTypePath)
				: GetItemFrameSummonStonePath(itemRarityTypePath);
	}
	public static string GetItemFramePiecePath(byte itemRarityType)
	{
		return string.Format("{0}{1}", DirPrefix_ItemFramePiece, itemRarityType);
	}
	public static string GetItemFrameSummonStonePath(byte itemRarityType)
	{
		return string.Format("{0}{1}", DirPrefix_ItemFrameSummonStone, itemRarityType);
	}
	public static string GetProductIconPath(string strIconName)
	{
		return string.Format("{0}{1}", Dir_Product, strIconName);
	}

	/// <summary>
	/// This is the shared fallback texture. LoadSkillEmptyTexture returns it, and the spell and
	/// spirit setters also assign it when their loads fail.
	/// </summary>
	public static Texture2D LoadCharEmptyTexture()
	{
		return SR_Global.Resource_Load_Texture2D(Path_CharEmpty);
	}
	public static Texture2D LoadSkillEmptyTexture()
	{
		return LoadCharEmptyTexture();
	}
	public static Texture2D LoadUseFrameEmptyTexture()
	{
		return SR_Global.Resource_Load_Texture2D(Path_UserFrameEmpty);
	}
	public static Texture2D LoadItemEmptyTexture()
	{
		return SR_Global.Resource_Load_Texture2D(Path_ItemEmpty);
	}
	public static Texture2D LoadItemTexture(string iconName)
	{
		return SR_Global.Resource_Load_Texture2D(GetItemPath(iconName));
	}
	public static Texture2D LoadItemPolygonsMaskTexture()
	{
		return SR_Global.Resource_Load_Texture2D(Path_ItemPolygonsMask);
	}
	public static Texture2D LoadBattleCryDefTexture()
	{
		return SR_Global.Resource_Load_Texture2D(Path_BattleCryDef);
	}
	/// <summary>
	/// The attribute's integer value is appended, so attribute value 3 loads
	/// "Icon/SummonerSelect/summoner_bg_3".
	/// </summary>
	public static Texture2D LoadSummonerSelectBgTexture(Def.E_ATTRIBUTE attrType)
	{
		return SR_Global.Resource_Load_Texture2D("Icon/SummonerSelect/summoner_bg_" + (int)attrType);
	}




	/// <summary>
	/// Private entry point used by SetTexture and by the skill, spell and spirit icon setters, so
	/// all of them load through the same SR_Global call.
	/// </summary>
	private static Texture2D loadTexture2D(string path)
	{
		return SR_Global.Resource_Load_Texture2D(path);
	}




	/// <summary>
	/// Loads the polygon mask texture again on every call and builds a new material from it.
	/// SetItemTex calls this only when the widget has no material, so a widget that already holds
	/// one is not given another on each refresh.
	/// </summary>
	public static Material CreateItemPolygonsMaskMaterial()
	{
		Texture2D mask = IconUtil.LoadItemPolygonsMaskTexture();
		return CreateItemPolygonsMaskMaterial(mask);
	}
	/// <summary>
	/// Lets a caller that already holds a mask texture build the material without loading the mask
	/// again. The material is created from the "Custom/Mask" shader and then passed to
	/// Util.SetMaskTexture, whose result is returned.
	/// </summary>
	public static Material CreateItemPolygonsMaskMaterial(Texture2D texMask)
	{
		Material material = Util.CreateMaterialFromShader("Custom/Mask");
		return Util.SetMaskTexture(texMask, material);
	}





	/// <summary>
	/// A null widget is ignored. The loader's result is assigned as is, with no fallback, so
	/// callers that need one (such as SetBattleCryTex) check mainTexture afterwards.
	/// </summary>
	public static void SetTexture(UITexture texUI, string path)
	{
		if (texUI != null) { texUI.mainTexture = loadTexture2D(path); }
	}
	static public void SetCharCardFaceIcon(UITexture texUI, string strIconName)
	{
		SetTexture(texUI, GetCharFacePath(strIconName));
	}
	static public void SetCharSmallFaceIcon(UITexture texUI, string strIconName)
	{
		SetTexture(texUI, GetCharSmallFacePath(strIconName));
	}





	// 캐릭터 (속성 이미지)
	static public void SetCharElementIcon(UISprite sprElement, Def.E_ATTRIBUTE attrType, bool bPropertyBgOnly = false)
	{
		// The flag chooses "icon_common_property_N" over "icon_common_spirit_property_N", where N
		// is the attribute's integer value. The sprite's object is then shown only while the
		// sprite reports a non-null mainTexture.
		if (sprElement == null) { return; }

		string fileName = string.Format(bPropertyBgOnly ?
			"icon_common_property_{0}" :
			"icon_common_spirit_property_{0}", (int)attrType);
		sprElement.spriteName = fileName;
		sprElement.cachedGameObject.SetActive(sprElement.mainTexture != null);
	}

	// 캐릭터 (직업 이미지)
	static public void SetCharClassIcon(UISprite sprClass, Info_Char.E_JOB_CLASS jobClassType)
	{
		// Uses the job class's integer value, so class 2 gives "icon_common_class_2". Visibility
		// follows mainTexture, as in the element icon.
		if (sprClass == null) { return; }
		sprClass.spriteName = string.Format("icon_common_class_{0}", (int)jobClassType);
		sprClass.cachedGameObject.SetActive(sprClass.mainTexture != null);
	}
	static public void SetCharTribeIcon(UISprite Sprite_Attribute, Info_Char.E_TRIBE tribeType)
	{
		// The tribe value is padded to two digits, so tribe 7 gives "icon_unit_race_07".
		Sprite_Attribute.spriteName = string.Format("icon_unit_race_{0:00}", (int)tribeType);
	}
	static public void SetCharTribeIconByPID(UISprite Sprite_Attribute, int iPID)
	{
		Info_Char.Master_Char charData;
		// An unknown PID clears the sprite name, so the previous tribe icon is not left showing.
		if (MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(iPID, out charData))
		{
			SetCharTribeIcon(Sprite_Attribute, charData.CardType.TribeType);
		}
		else
		{
			Sprite_Attribute.spriteName = string.Empty;
		}
	}
	static public void SetCharIconWithFrame(UITexture Tex_Icon, int iCharIcon_PID, UITexture Tex_Frame, int iFrameIcon_PID)
	{
		// Always uses the small-face art for the character. The frame goes through the item path:
		// iFrameIcon_PID is looked up as an item and its icon texture goes into Tex_Frame. A null
		// frame widget is passed, so no rarity frame is drawn around it.
		IconUtil.SetCharIcon(Tex_Icon, iCharIcon_PID, false);
		IconUtil.SetItemIcon(Tex_Frame, null, iFrameIcon_PID, null, null);
	}
	/// <summary>
	/// Takes card-face or small-face art from the same IconName. The ref parameter is only read
	/// here.
	/// </summary>
	static public void SetCharIcon(UITexture texUI, ref Info_Char.Master_Char sCharInfo, bool bCardFace = false)
	{
		if (texUI == null) { return; }


		if (bCardFace)
		{
			IconUtil.SetCharCardFaceIcon(texUI, sCharInfo.IconName);
		}
		else
		{
			IconUtil.SetCharSmallFaceIcon(texUI, sCharInfo.IconName);
		}
	}
	static public void SetCharIcon(UITexture texUI, int iPID, bool bCardFace = false)
	{
		if (texUI == null) { return; }
		

		Info_Char.Master_Char info;
		if (MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(iPID, out info))
		{
			SetCharIcon(texUI, ref info, bCardFace);
		}
		else
		{
			// An unknown PID shows the empty character texture rather than clearing the widget.
			texUI.mainTexture = IconUtil.LoadCharEmptyTexture();
		}
	}
	static public void SetCharIcon(UITexture texUI, int iPID, UISprite sprElement, UISprite sprClass, bool bCardFace = false)
	{
		// The lookup's bool result is not checked. The next overload decides what to show only by
		// whether info is null.
		Info_Char.Master_Char info = null;
		MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(iPID, out info);
		SetCharIcon(texUI, info, sprElement, sprClass, bCardFace);
	}
	static public void SetCharIcon(
		UITexture texUI
		, Info_Char.Master_Char sCharInfo
		, UISprite sprElement, UISprite sprClass
		, bool bCardFace = false
	)
	{
		// 캐릭터일 경우.
		if (sCharInfo != null)
		{
			SetCharIcon(texUI, ref sCharInfo, bCardFace);

			// 속성 아이콘.
			bool bPropertyBgOnly = ((sCharInfo.CardType.JobClassType != Info_Char.E_JOB_CLASS.NONE) && sprClass != null);
			SetCharElementIcon(sprElement, sCharInfo.CardType.AttrType, bPropertyBgOnly);

			// 직업 아이콘.
			SetCharClassIcon(sprClass, sCharInfo.CardType.JobClassType);
		}
		// 비 정령카드 라면 감추기.
		else
		{
			// With no character data, the texture is cleared to null (not set to the empty
			// texture), and both sprites are hidden.
			if (texUI != null)
			{
				texUI.mainTexture = null;
			}
			if (sprElement != null)
			{
				sprElement.cachedGameObject.SetActive(false);
			}
			if (sprClass != null)
			{
				sprClass.cachedGameObject.SetActive(false);
			}
		}
	}





	/// <summary>
	/// 분리버전
	/// </summary>
	static public void SetCharIcon(Texture2D[] Tex_Char, ref Info_Char.Master_Char sInfo)
	{
		// Fills each slot of the array. Slot 0 gets the portrait or the small face. Slot 1 gets
		// the second portrait or the icon of the first unit skill. Any further slot, and any
		// failed load, gets the empty character texture. Summoner PIDs with IconName "X" load
		// "Icon/Char/Portrait/X_1" and "Icon/Char/Portrait/X_2".
		StringBuilder sb = new StringBuilder();

		bool bSummonerPath = Info_Char.IsSummonerPID(sInfo.PID);
		for (int i = 0; i < Tex_Char.Length; ++i)
		{
			// 아이콘 타입별로
			switch (i)
			{
				// 초상화 1.26 이후
				case 0:
					if (bSummonerPath)
					{
						sb.AppendFormat(Dir_CharPortrait + "{0}_1", sInfo.IconName);
					}
					else
					{
						sb.AppendFormat("Icon/Char/SmallFace/{0}", sInfo.IconName);
					}
					break;
				case 1:
					if (bSummonerPath)
					{
						sb.AppendFormat(Dir_CharPortrait + "{0}_2", sInfo.IconName);
					}
					else
					{
						// default 스킬 1
						if (sInfo.UnitSkillPIDs != null && sInfo.UnitSkillPIDs.Count > 0)
						{
							int skillPID = sInfo.UnitSkillPIDs[0];
							Info_Skill.Master_Skill skillInfo;
							if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(skillPID, out skillInfo))
							{
								sb.AppendFormat("Icon/Skill/{0}", skillInfo.strIconName);
							}
						}
					}
					break;

			}

			// Load
			Texture2D texture = null;
			// An empty builder means no path was built: a slot of 2 or more, no unit skills, or a
			// failed skill lookup. In that case loading is skipped. Removing the whole contents
			// after a load keeps the next slot's path from being appended to this one.
			int curFolderNameIdx = sb.Length;
			if (curFolderNameIdx > 0)
			{
				texture = SR_Global.Resource_Load_Texture2D(sb.ToString());
				sb.Remove(0, curFolderNameIdx);
			}
			Tex_Char[i] = (texture == null) ?
				IconUtil.LoadCharEmptyTexture() :
				texture;
		}
	}
	/// <summary>
	/// The attribute's integer value picks "frame_01_N" and "frame_02_N", and all three widgets are
	/// activated. The top frame colour is set back to white so that no earlier tint stays on the
	/// sprite.
	/// </summary>
	static public void SetCardFrame(Def.E_ATTRIBUTE attrType, UISprite _Sprite_TopFrame, UISprite _Sprite_Frame, UISprite _Sprite_Property = null)
	{
		int iProp = (int)attrType;

		if (_Sprite_TopFrame != null)
		{
			_Sprite_TopFrame.cachedGameObject.SetActive(true);
			_Sprite_TopFrame.spriteName = "frame_01_" + iProp;
			_Sprite_TopFrame.color = Color.white;
		}
		if (_Sprite_Frame != null)
		{
			_Sprite_Frame.cachedGameObject.SetActive(true);
			_Sprite_Frame.spriteName = "frame_02_" + iProp;
		}
		if (_Sprite_Property != null)
		{
			_Sprite_Property.cachedGameObject.SetActive(true);
			_Sprite_Property.spriteName = "icon_common_property_" + iProp;
		}
	}


	public static void SetCharElementClassIcon(UISprite sprElement, UISprite sprClass, Info_Char.CharCardType cardType)
	{
		SetCharElementClassIcon(sprElement, cardType.AttrType, sprClass, cardType.JobClassType);
	}
	public static void SetCharElementClassIcon(UISprite sprElement, Def.E_ATTRIBUTE attrType, UISprite sprClass, Info_Char.E_JOB_CLASS jobClassType)
	{
		// Compares the enum's underlying value, so any class above zero counts as having a class.
		// With a class, the background-only attribute sprite and the class icon are shown. Without
		// one, the spirit attribute sprite is shown and the class sprite is hidden.
		if (jobClassType > 0)
		{
			IconUtil.SetCharElementIcon(sprElement, attrType, true);
			IconUtil.SetCharClassIcon(sprClass, jobClassType);
		}
		else
		{
			IconUtil.SetCharElementIcon(sprElement, attrType, false);
			if (sprClass != null)
			{
				sprClass.cachedGameObject.SetActive(false);
			}
		}
	}






	static public void SetCharNameForUnitInfo(UILabel Label_Name, string strNameKey, byte byEnhance, bool bHaveCard)
	{
		if (bHaveCard == false)
		{
			// Cards the player does not own get grey text. SetCardName then receives bHaveCard as
			// bApplyEnhanceColor, so this grey is kept only for unowned cards and is overwritten
			// by the enhance colour for owned ones.
			Label_Name.color = new Color32(179, 179, 179, 255);	// B3B3B3FF
		}

		SetCardName(Label_Name, strNameKey, byEnhance, bHaveCard);
	}






	static public void SetCardName(UILabel Label_Name, string strNameKey, byte byEnhance, bool bApplyEnhanceColor = true)
	{
		// Resolves the localized name by its key before formatting. SetCardNameWithLang takes a
		// name that is already localized.
		string strName = MonoSingleton<Info_Manager>.instance.String.GetString(strNameKey);
		IconUtil.SetCardNameWithLang(Label_Name, strName, byEnhance, bApplyEnhanceColor);
	}

	static public void SetCardNameWithLang(UILabel Label_Name, string strName, byte byEnhance, bool bApplyEnhanceColor = true)
	{
		if (Label_Name == null) { return; }
		Label_Name.cachedGameObject.SetActive(true);


		// 강화 정보가 있을 때.
		if (byEnhance > 0)
		{
			Label_Name.text = string.Format("{0} +{1}", strName, byEnhance);
		}
		else
		{
			Label_Name.text = strName;
		}

		// Skipping the colour lets a caller keep a colour it set beforehand, as
		// SetCharNameForUnitInfo does for unowned cards.
		if (!bApplyEnhanceColor)
			return;

		IconUtil.SetLabelEnhanceColor(Label_Name, byEnhance);
	}





	static public void SetCardEnhanceLabel(UILabel Label_Enhance, byte byEnhance)
	{
		if (Label_Enhance == null) { return; }

		// 강화 정보가 있을 때.
		if (byEnhance <= 0)
		{
			Label_Enhance.text = string.Empty;
			Label_Enhance.enabled = false;
			return;
		}

		IconUtil.SetLabelEnhanceColor(Label_Enhance, byEnhance);

		Label_Enhance.enabled = true;
		Label_Enhance.text = string.Format("+{0}", byEnhance);
		Label_Enhance.cachedGameObject.SetActive(true);
	}





	/// <summary>
	/// Colour tiers by level: 0 is white, 1–2 green, 3–5 blue, 6–10 purple and 11 gold, each with a
	/// dark outline of a matching hue. Levels above 11 match no case and leave the label's current
	/// colour and effect untouched.
	/// </summary>
	static public void SetLabelEnhanceColor(UILabel uiLabel, byte byEnhance)
	{
		switch (byEnhance)
		{
			case 0:
				uiLabel.color = new Color32(255, 255, 255, 255);
				uiLabel.effectStyle = UILabel.Effect.Outline;
				uiLabel.effectColor = new Color32(0, 0, 0, 255);
				break;

			case 1:
			case 2:
				uiLabel.color = new Color32(140, 208, 60, 255);
				uiLabel.effectStyle = UILabel.Effect.Outline;
				uiLabel.effectColor = new Color32(0, 75, 0, 255);
				break;

			case 3:
			case 4:
			case 5:
				uiLabel.color = new Color32(0, 133, 237, 255);
				uiLabel.effectStyle = UILabel.Effect.Outline;
				uiLabel.effectColor = new Color32(0, 0, 145, 255);
				break;

			case 6:
			case 7:
			case 8:
			case 9:
			case 10:
				uiLabel.color = new Color32(191, 18, 255, 255);
				uiLabel.effectStyle = UILabel.Effect.Outline;
				uiLabel.effectColor = new Color32(52, 0, 49, 255);
				break;

			case 11:
				uiLabel.color = new Color32(255, 192, 0, 255);
				uiLabel.effectStyle = UILabel.Effect.Outline;
				uiLabel.effectColor = new Color32(85, 45, 0, 255);
				break;
		}
	}





	/// <summary>
	/// Card evolution stars are children named Evolution1, Evolution2 and so on, activated and
	/// centred by SetEvolution.
	/// </summary>
	static public void SetCardEvolution(GameObject gEvolution, byte byEvolution, int iPadding = 0)
	{
		IconUtil.SetEvolution(gEvolution, byEvolution, "Evolution", iPadding);
	}






	static public void SetCardEvolution(Transform Evolution, byte byEvolution)
	{
		// This overload expects five children, Evolution1 to Evolution5. All five stay active, and
		// stars not yet earned switch to the background sprite. For example, level 3 shows three
		// "on" stars and two "bg" stars.
		if (Evolution == null) { return; }

		if (byEvolution == 0)
		{
			Evolution.gameObject.SetActive(false);
			return;
		}

		Evolution.gameObject.SetActive(true);

		for (int i = 1; i <= 5; ++i)
		{
			UISprite star = Evolution.FindChild(string.Format("Evolution{0}", i)).GetComponent<UISprite>();

			star.cachedGameObject.SetActive(true);

			if (i <= byEvolution)
			{
				star.spriteName = "piece_common_starsmall_on";
			}
			else
			{
				star.spriteName = "piece_common_starsmall_bg";
			}
		}
	}





	/// <summary>
	/// An unknown PID falls back to the PID's digits as the icon name. For example, 1001 loads
	/// "Icon/Char/FullBodyImage/1001".
	/// </summary>
	static public void SetCharFullBodyImage(UITexture tex, int iPID)
	{
		//Card Info
		Info_Char.Master_Char sInfo;
		string strIconName = string.Empty;

		if (MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(iPID, out sInfo))
		{
			strIconName = sInfo.IconName;
		}
		else
		{
			strIconName = iPID.ToString();
		}

		// load texture
		string dirFullBodyPath = GetCharFullBodyImagePath(strIconName);

		tex.mainTexture = SR_Global.Resource_Load_Texture2D(dirFullBodyPath);
	}




	#region skill
	/// <summary>
	/// Blanks the name and shows the empty skill texture, which is the same asset as the empty
	/// character texture.
	/// </summary>
	static public void SetEmptySkillData(UILabel Label_Name, UITexture Tex_Icon)
	{
		Label_Name.text = string.Empty;
		Tex_Icon.mainTexture = IconUtil.LoadSkillEmptyTexture();
	}
	static public void SetEmptySkillData(UILabel Label_Name, UILabel Label_Description, UITexture Tex_Icon)
	{
		IconUtil.SetEmptySkillData(Label_Name, Tex_Icon);
		Label_Description.text = string.Empty;
	}

	/// <summary>
	/// Looks up the skill and, when it is missing, blanks all three widgets itself. Callers
	/// therefore only need to handle the found case.
	/// </summary>
	static private bool getSkillData(
		int iSkillPID
		, UILabel Label_Name
		, UILabel Label_Description
		, UITexture Tex_Icon
		, out Info_Skill.Master_Skill skillData
	)
	{
		bool bSkillData = MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iSkillPID, out skillData);
		if (!bSkillData)
		{
			IconUtil.SetEmptySkillData(Label_Name, Label_Description, Tex_Icon);
		}

		return bSkillData;
	}

	/// <summary>
	/// Unlike the description setters below, a missing skill here blanks only the name and the
	/// icon.
	/// </summary>
	static public void SetSkillBaseInfo(int iSkillPID, UILabel Label_Name, UITexture Tex_Icon)
	{
		Info_Skill.Master_Skill skillData;
		if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iSkillPID, out skillData))
		{
			IconUtil.SetSkillBaseInfo(skillData, Label_Name, Tex_Icon);
		}
		else
		{
			IconUtil.SetEmptySkillData(Label_Name, Tex_Icon);
		}
	}
	static public void SetSkillBaseInfo(Info_Skill.Master_Skill skillData, UILabel Label_Name, UITexture Tex_Icon)
	{
		Label_Name.text = skillData.GetSkillName();
		IconUtil.SetSkillIcon(Tex_Icon, skillData.strIconName);
	}
	static public void SetSkillIcon(UITexture Tex_Icon, int iSkillPID)
	{
		string iconName = MonoSingleton<Info_Manager>.instance.Skill.Get_SkillIconName(iSkillPID);
		IconUtil.SetSkillIcon(Tex_Icon, iconName);
	}
	/// <summary>
	/// A null widget is skipped. A load that returns null falls back to the empty skill texture, so
	/// the widget is never left without art.
	/// </summary>
	static public void SetSkillIcon(UITexture Tex_Icon, string iconName)
	{
		if (Tex_Icon != null)
		{
			Texture2D texture = loadTexture2D(IconUtil.GetSkillIconPath(iconName));
			Tex_Icon.mainTexture = texture != null ? texture : IconUtil.LoadSkillEmptyTexture();
		}
	}

	static public void SetSkillInfo(int iSkillPID, UILabel Label_Name, UILabel Label_Description, UITexture Tex_Icon)
	{
		Info_Skill.Master_Skill skillData;

		if (IconUtil.getSkillData(iSkillPID, Label_Name, Label_Description, Tex_Icon, out skillData))
		{
			SetSkillInfo(skillData, Label_Name, Label_Description, Tex_Icon);
		}
	}
	static public void SetSkillInfo(Info_Skill.Master_Skill skillData, UILabel Label_Name, UILabel Label_Description, UITexture Tex_Icon)
	{
		IconUtil.SetSkillBaseInfo(skillData, Label_Name, Tex_Icon);
		Label_Description.text = skillData.GetSkillDesc();
	}

	/// <summary>
	/// Same flow as SetSkillInfo, except that the description comes from GetBattleCryDesc instead
	/// of GetSkillDesc.
	/// </summary>
	static public void SetBattleCrySkillInfo(int iSkillPID, UILabel Label_Name, UILabel Label_Description, UITexture Tex_Icon)
	{
		Info_Skill.Master_Skill skillData;

		if (IconUtil.getSkillData(iSkillPID, Label_Name, Label_Description, Tex_Icon, out skillData))
		{
			SetBattleCrySkillInfo(skillData, Label_Name, Label_Description, Tex_Icon);
		}
	}
	static public void SetBattleCrySkillInfo(Info_Skill.Master_Skill skillData, UILabel Label_Name, UILabel Label_Description, UITexture Tex_Icon)
	{
		IconUtil.SetSkillBaseInfo(skillData, Label_Name, Tex_Icon);
		Label_Description.text = skillData.GetBattleCryDesc();
	}
	#endregion



	#region spirit
	static public void SetSpirit_Image(UITexture Tex_Spirit, string strSpiritImage)
	{
		IconUtil.SetTexture(Tex_Spirit, GetSpiritFullImagePath(strSpiritImage));
	}
	static public void SetSpirit_CardImage(UITexture Tex_Spirit, string strSpiritImage)
	{
		IconUtil.SetTexture(Tex_Spirit, GetSpiritCardImagePath(strSpiritImage));
	}

	/// <summary>
	/// An unknown spell PID leaves the texture unchanged instead of clearing it.
	/// </summary>
	static public void SetSpirit_CardImage(UITexture Tex_Spirit, int iSpellPID)
	{
		Info_Spell.Master_Spell spellInfo;
		if (MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(iSpellPID, out spellInfo))
		{
			IconUtil.SetSpirit_CardImage(Tex_Spirit, spellInfo.strSpiritImage);
		}
	}
	/// <summary>
	/// The top frame always uses "frame_spell_01", tinted per attribute as noted beside each
	/// colour. Attributes not listed stay white. The bottom frame reuses "frame_02_N" as
	/// SetCardFrame does, and the property sprite is hidden.
	/// </summary>
	static public void SetSpellCardBigFrame(Def.E_ATTRIBUTE attribute, UISprite _Sprite_TopFrame, UISprite _Sprite_Frame, UISprite _Sprite_Property = null)
	{
		int iProp = (byte)attribute;

		if (_Sprite_TopFrame != null)
		{
			_Sprite_TopFrame.cachedGameObject.SetActive(true);
			_Sprite_TopFrame.spriteName = string.Format("frame_spell_01");

			Color color = Color.white;
			switch (attribute)
			{
				case Def.E_ATTRIBUTE.LIGHT:
					color = new Color32(255, 192, 51, 255);		// FFC033FF
						break;

				case Def.E_ATTRIBUTE.DARK:
					color = new Color32(110, 41, 179, 255);     // 6E29B3FF  
						break;

				case Def.E_ATTRIBUTE.TREE:
					color = new Color32(93, 182, 32, 255);      // 5DB620FF  
						break;

				case Def.E_ATTRIBUTE.FIRE:
					color = new Color32(255, 51, 25, 255);      // FF3319FF  
						break;

				case Def.E_ATTRIBUTE.WATER:
					color = new Color32(5, 113, 184, 255);      // 0571B8FF  
						break;
			}

			_Sprite_TopFrame.color = color;
		}
		if (_Sprite_Frame != null)
		{
			_Sprite_Frame.cachedGameObject.SetActive(true);
			_Sprite_Frame.spriteName = "frame_02_" + iProp;
		}
		if (_Sprite_Property != null)
		{
			_Sprite_Property.cachedGameObject.SetActive(false);
		}
	}
	static public void SetSpellPropertyIcon(Def.E_ATTRIBUTE attrType, UISprite _Sprite_Property)
	{
		if (_Sprite_Property != null)
		{
			_Sprite_Property.spriteName = "icon_common_spirit_property_" + (int)attrType;
		}
	}
	/// <summary>
	/// An unknown PID shows the empty character texture, which also serves here as the empty skill
	/// image.
	/// </summary>
	static public void SetSpellIcon(UITexture Tex_Icon, int iPID)
	{
		if (Tex_Icon == null) { return; }

		Info_Spell.Master_Spell split;
		if (MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(iPID, out split))
		{
			IconUtil.SetSpellIcon(Tex_Icon, split.strSpellIcon);
		}
		// 빈 스킬로 변경
		else
		{
			Tex_Icon.mainTexture = IconUtil.LoadCharEmptyTexture();
		}
	}
	static public void SetSpellIcon(Info_Spell.Master_Spell data, UITexture Tex_Icon)
	{
		IconUtil.SetSpellIcon(Tex_Icon, data.strSpellIcon);
	}
	static public void SetSpellIcon(UITexture Tex_Icon, string strSpellIcon)
	{
		if (Tex_Icon == null) { return; }

		Texture2D texture = loadTexture2D(IconUtil.GetSpellIconPath(strSpellIcon));
		Tex_Icon.mainTexture = (texture != null ? texture : IconUtil.LoadCharEmptyTexture());
	}

	/// <summary>
	/// Uses the spell master's strSpiritIcon, not strSpellIcon. On a failed lookup, the texture
	/// falls back to the empty character texture and the element sprite is hidden.
	/// </summary>
	static public void SetSpiritIcon(UITexture Tex_Icon, int iPID, UISprite Sprite_Element = null)
	{
		Info_Spell.Master_Spell sInfo;
		if (MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(iPID, out sInfo))
		{
			IconUtil.SetSpiritIcon(sInfo, Tex_Icon);

			// 속성 아이콘 설정.
			if (Sprite_Element != null)
			{
				IconUtil.SetSpiritElementIcon(sInfo, Sprite_Element);
			}
		}
		else
		{
			if (Tex_Icon != null)
			{
				Tex_Icon.mainTexture = IconUtil.LoadCharEmptyTexture();
			}
			// 비 정령카드 라면 감추기.
			if (Sprite_Element != null)
			{
				Sprite_Element.cachedGameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Returns early when either argument is null. A failed load uses the empty character texture.
	/// </summary>
	static public void SetSpiritIcon(Info_Spell.Master_Spell sInfo, UITexture Tex_Icon)
	{
		if (sInfo == null || Tex_Icon == null) { return; }

		Texture2D texture = loadTexture2D(IconUtil.GetSpiritIconPath(sInfo.strSpiritIcon));
		Tex_Icon.mainTexture = (texture != null ? texture : IconUtil.LoadCharEmptyTexture());
	}





	/// <summary>
	/// The element sprite is hidden for PIDs that have no spell master entry.
	/// </summary>
	static public void SetSpiritElementIcon(UISprite Sprite_Element, int iPID)
	{
		if (Sprite_Element == null) { return; }

		// 정령마스터 참조
		Info_Spell.Master_Spell sInfo;
		if (MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(iPID, out sInfo))
		{
			IconUtil.SetSpiritElementIcon(sInfo, Sprite_Element);
		}
		// 비 정령카드 라면 감추기.
		else
		{
			Sprite_Element.cachedGameObject.SetActive(false);
		}
	}
	static public void SetSpiritElementIcon(Info_Spell.Master_Spell sInfo, UISprite Sprite_Element)
	{
		if (Sprite_Element == null) { return; }

		IconUtil.SetSpiritElementIcon(sInfo.eAttribute, Sprite_Element);
	}
	/// <summary>
	/// The attribute is cast to a byte before formatting, so attribute 2 gives
	/// "icon_common_spirit_property_2". The sprite is shown only while it reports a mainTexture.
	/// </summary>
	static public void SetSpiritElementIcon(Def.E_ATTRIBUTE iCardProperty, UISprite Sprite_Element)
	{
		if (Sprite_Element != null)
		{
			Sprite_Element.spriteName = string.Format("icon_common_spirit_property_{0}", (byte)(int)iCardProperty);
			Sprite_Element.cachedGameObject.SetActive(Sprite_Element.mainTexture != null);
		}
	}





	/// <summary>
	/// 별 세팅.
	/// </summary>
	static public void SetSpiritEvolution(GameObject gEvolution, byte byEvolution, int iPadding)
	{
		Transform parent = gEvolution.transform;
		List<Transform> transList = new List<Transform>();

		// 별이 없을 경우 그냥 반환.
		Def.ValCheck.AdjustEvolution(ref byEvolution);
		if (byEvolution == 0)
		{
			gEvolution.SetActive(false);
			return;
		}
		else
		{
			gEvolution.SetActive(true);
		}

		if (byEvolution < 0)
			return;

		// 별은 5개가 최대.
		// 위치를 나타내줄 별을 자식으로 얻어서 활성화 시킴.
		for (int i = 0; i < 5; ++i)
		{
			// The first five children are looked up by name, and those past the count are
			// deactivated rather than removed. transList keeps all five in order for the layout
			// step.
			Transform star = parent.FindChild("Evolution" + (i + 1));
			star.gameObject.SetActive(byEvolution > i);
			transList.Add(star);
		}

		// 최대 7개까지
		// 짝수 개 일때 비활성 화 된 자식이 있을 수 있기에 마지막까지 비활성화 시킴.
		for (int i = 5; i < 7; ++i)
		{
			int starName = i + 1;
			Transform star = parent.FindChild("Evolution" + starName);

			// 찾는 이름의 연출컨테이너가 없을때 빠져나가기 = 무한루프 대비한 예외처리.
			if (star == null)
			{
				break;
			}

			star.gameObject.SetActive(false);
		}

		// 중앙 정렬.
		int charSize = transList[0].GetComponent<UISprite>().GetComponent<UIWidget>().width + iPadding;
		// centerIdx is the middle star for odd counts and the left of the two middle stars for
		// even counts, so 3 gives 1 and 4 gives 1.
		int centerIdx = byEvolution / 2 + byEvolution % 2 - 1;
		if (byEvolution % 2 == 0)  // 짝수일때.
		{
			transList[centerIdx].localPosition = new Vector3(0 - charSize / 2, 0);
			int firstPos = (int)transList[centerIdx].localPosition.x;
			for (int i = 0; i < byEvolution; ++i)
			{
				if (centerIdx < i)
				{
					transList[i].localPosition = new Vector3(firstPos + charSize * (i - centerIdx), 0);
				}
				else if (centerIdx > i)
				{
					transList[i].localPosition = new Vector3(firstPos - charSize, 0);
				}
			}
		}
		else // 홀수일때
		{
			// For odd counts, the middle star sits at x = 0 and the others step outward. With 3
			// stars and a step of 40, the positions are -40, 0 and 40.
			transList[centerIdx].localPosition = Vector3.zero;
			int firstPos = (int)transList[centerIdx].localPosition.x;
			for (int i = 0; i < byEvolution; ++i)
			{
				if (i < centerIdx)
				{
					transList[i].localPosition = new Vector3(firstPos - ((centerIdx - i) * charSize), 0);
				}
				else if (i > centerIdx)
				{
					transList[i].localPosition = new Vector3(firstPos + ((i - centerIdx) * charSize), 0);
				}
			}
		}
	}
	static public void SetSpiritEvolution(Transform trEvolution, byte byEvolution)
	{
		// A level of zero returns without touching anything. Unlike the overload above, this one
		// neither hides the container nor repositions stars.
		if (byEvolution <= 0) { return; }

		for (int i = 1; i <= 5; ++i)
		{
			string goName = string.Format("Evolution{0}", i);
			Transform evolutionTrans = trEvolution.FindChild(goName);

			// 찾는 이름의 연출컨테이너가 없을때 빠져나가기 = 무한루프 대비한 예외처리.
			if (evolutionTrans == null)
			{
				break;
			}

			GameObject go = evolutionTrans.gameObject;
			UISprite sprite = go.GetComponent<UISprite>();

			// Every found slot up to five stays active; only the sprite switches between the "on"
			// and "off" star, so level 2 shows two lit and three unlit stars.
			if (i <= byEvolution)
			{
				sprite.spriteName = "piece_common_star-char_on";
				go.SetActive(true);
			}
			else
			{
				sprite.spriteName = "piece_common_star-char_off";
				go.SetActive(true);
			}
		}

		// 짝수 개 일때 비활성 화 된 자식이 있을 수 있기에 마지막까지 비활성화 시킴.
		for (int i = 5; i < 7; ++i)
		{
			int starName = i + 1;
			Transform evolutionTrans = trEvolution.FindChild("Evolution" + starName);

			// 찾는 이름의 연출컨테이너가 없을때 빠져나가기 = 무한루프 대비한 예외처리.
			if (evolutionTrans == null)
			{
				break;
			}

			evolutionTrans.gameObject.SetActive(false);
		}
	}
	#endregion



	#region item
	/// <summary>
	/// Returns false for an unknown PID and clears only the icon texture. The frame, name and type
	/// widgets keep their previous contents.
	/// </summary>
	static public bool SetItemIcon(UITexture iconTexUI, UITexture frameTexUI, int iPID, UILabel lblItemName = null, UISprite sprType = null)
	{
		bool success = true;

		// 아이템 마스터 정보.
		Info_Item.Master_Item cInfo;
		if (MonoSingleton<Info_Manager>.instance.Item.TryGetItem(iPID, out cInfo))
		{
			IconUtil.SetItemIcon(iconTexUI, frameTexUI, cInfo, lblItemName, sprType);
		}
		else
		{
			success = false;
			iconTexUI.mainTexture = null;
		}

		return success;
	}


	/// <summary>
	/// Forwards the owned item's master reference, so name and colour come from master data rather
	/// than from the owned instance.
	/// </summary>
	static public void SetItemName(UILabel lblItemName, Info_Item.HaveItemInfo haveItem, Info_Item.EITEM_TYPE itemType)
	{
		// 아이템 마스터 정보.
		IconUtil.SetItemName(lblItemName, haveItem.masterRef, itemType);
	}
	static public void SetItemName(UILabel lblItemName, Info_Item.Master_Item cItemInfo, Info_Item.EITEM_TYPE itemType)
	{
		if (lblItemName == null) { return; }

		//아이템 이름 (아이템 종류에 따른 색상변경)
		MonoSingleton<Info_Manager>.instance.String.SetLabel(lblItemName, cItemInfo.Name);

		// User frames keep the label's existing colour. Other types are coloured by rarity, and
		// rarities outside the five listed leave the colour unchanged.
		if (itemType != Info_Item.EITEM_TYPE.USR_FRAME)
		{
			switch (cItemInfo.ItemRarityType)
			{
				case Info_Item.ERARITY_TYPE.NORMAL:
					lblItemName.color = new Color32(255, 247, 223, 255); // FFF7DFFF 기본
					break;

				case Info_Item.ERARITY_TYPE.MAGIC:
					lblItemName.color = new Color32(148, 219, 64, 255);  // 94DB40FF 마법
					break;

				case Info_Item.ERARITY_TYPE.RARE:
					lblItemName.color = new Color32(105, 197, 255, 255); // 69C5FFFF 희귀
					break;

				case Info_Item.ERARITY_TYPE.UNIQUE:
					lblItemName.color = new Color32(197, 140, 255, 255); // C58CFFFF 전설
					break;

				case Info_Item.ERARITY_TYPE.LEGENDARY:
					lblItemName.color = new Color32(255, 233, 111, 255); // FFE96FFF 신화
					break;
			}
		}
	}


	// 통합본
	static public void SetItemIcon(UITexture iconTexUI, UITexture frameTexUI, Info_Item.HaveItemInfo haveItem, UILabel lblItemName = null, UISprite sprType = null)
	{
		// 아이템 마스터 정보.
		IconUtil.SetItemIcon(iconTexUI, frameTexUI, haveItem.masterRef, lblItemName, sprType);
	}
	/// <summary>
	/// A null master clears all four widgets. Otherwise the icon, frame, type sprite and name are
	/// set in that order, each step skipping its own null widget.
	/// </summary>
	static public void SetItemIcon(UITexture iconTexUI, UITexture frameTexUI, Info_Item.Master_Item cItemInfo, UILabel lblItemName = null, UISprite sprType = null)
	{
		if (cItemInfo == null)
		{
			if (iconTexUI != null)
			{
				iconTexUI.mainTexture = null;
			}
			if (frameTexUI != null)
			{
				frameTexUI.mainTexture = null;
			}
			if (lblItemName != null)
			{
				lblItemName.text = string.Empty;
			}
			if (sprType != null)
			{
				sprType.spriteName = string.Empty;
			}

			return;
		}
		Info_Item.EITEM_TYPE itemType = cItemInfo.ItemType;

		IconUtil.SetItemTex(iconTexUI, itemType, cItemInfo.IconName);
		IconUtil.SetItemFrameTex(frameTexUI, itemType, cItemInfo.ItemRarityType);
		// ItemSubType is cast to the piece subtype enum for every item type. GetItemSpriteName
		// reads it only for PIECE items.
		IconUtil.SetItemTypeIcon(sprType, itemType, (Info_Item.EITEMSUB_PIECE_TYPE)cItemInfo.ItemSubType);
		IconUtil.SetItemName(lblItemName, cItemInfo, itemType);
	}

	/// <summary>
	/// Summon stones reuse the character small-face art and pieces use the item folder; both are
	/// drawn through the polygon mask material, which is created only if none is set. User frames
	/// keep whatever material they have. All other types drop the material so they draw unmasked.
	/// </summary>
	static public void SetItemTex(UITexture texUI, Info_Item.EITEM_TYPE itemType, string iconName)
	{
		if (texUI == null) { return; }

		switch (itemType)
		{
			//아이콘에 마스크
			case Info_Item.EITEM_TYPE.SUMMON_STONE:
				if (texUI.material == null) { texUI.material = IconUtil.CreateItemPolygonsMaskMaterial(); }
				IconUtil.SetCharSmallFaceIcon(texUI, iconName);
				break;

			case Info_Item.EITEM_TYPE.PIECE:
				if (texUI.material == null) { texUI.material = IconUtil.CreateItemPolygonsMaskMaterial(); }
				IconUtil.SetTexture(texUI, IconUtil.GetItemPiecePath(iconName));
				break;

			case Info_Item.EITEM_TYPE.USR_FRAME:
				IconUtil.SetTexture(texUI, IconUtil.GetUserFramePath(iconName));
				break;

			default:
				texUI.material = null;
				IconUtil.SetTexture(texUI, IconUtil.GetItemPath(iconName));
				break;
		}
	}

	/// <summary>
	/// Clears the material first, so a mask material set on this widget earlier does not apply to
	/// the frame.
	/// </summary>
	static public void SetItemFrameTex(UITexture texUI, Info_Item.EITEM_TYPE itemType, Info_Item.ERARITY_TYPE itemRarityType)
	{
		if (texUI == null) { return; }
		texUI.material = null;
		IconUtil.SetTexture(texUI, IconUtil.GetItemFramePath(itemType, itemRarityType));
	}

	/// <summary>
	/// PIECE with subtype NONE gives "itempiece_01" and with RECIPE_PIECE gives "itempiece_02";
	/// other piece subtypes give an empty name. SUMMON_STONE gives "itempiece_03", and every other
	/// type gives an empty name.
	/// </summary>
	static public string GetItemSpriteName(Info_Item.EITEM_TYPE itemType, Info_Item.EITEMSUB_PIECE_TYPE itemSubType)
	{
		string spriteName = string.Empty;
		switch (itemType)
		{
			case Info_Item.EITEM_TYPE.PIECE:
				if (itemSubType == Info_Item.EITEMSUB_PIECE_TYPE.NONE)
				{
					spriteName = "icon_common_itempiece_01";
				}
				else if (itemSubType == Info_Item.EITEMSUB_PIECE_TYPE.RECIPE_PIECE)
				{
					spriteName = "icon_common_itempiece_02";
				}
				break;

			case Info_Item.EITEM_TYPE.SUMMON_STONE:
				spriteName = "icon_common_itempiece_03";
				break;
		}
		return spriteName;
	}

	static public void SetItemTypeIcon(UISprite sprType, Info_Item.Master_Item itemInfo)
	{
		IconUtil.SetItemTypeIcon(sprType, itemInfo.ItemType, (Info_Item.EITEMSUB_PIECE_TYPE)itemInfo.ItemSubType);
	}
	static public void SetItemTypeIcon(UISprite sprType, Info_Item.EITEM_TYPE itemType, Info_Item.EITEMSUB_PIECE_TYPE itemSubType)
	{
		if (sprType == null) { return; }

		string spriteName = IconUtil.GetItemSpriteName(itemType, itemSubType);
		// An empty name hides the sprite. A found name activates it and forces a 32×32 size,
		// whatever the sprite's own dimensions are.
		if (spriteName.Length > 0)
		{
			sprType.cachedGameObject.SetActive(true);     // 켬
			sprType.spriteName = spriteName;
			sprType.SetDimensions(32, 32);   //크기 설정.
		}
		else //기타 종류는 안켜준다.
		{
			sprType.cachedGameObject.SetActive(false);
		}
	}
	#endregion



	//강화
	static public void SetItemEnhance(GameObject gEnhance, int iEnhancePoint, int iPID, int iPadding)
	{
		// Resolves the PID to master data. GetItemEnhance then turns the points into a level byte,
		// which is shown through SetEvolution with children named Enhance1, Enhance2 and so on.
		Info_Item.Master_Item cInfo = MonoSingleton<Info_Manager>.instance.Item.FindItem(iPID);

		SetItemEnhance(gEnhance, iEnhancePoint, cInfo, iPadding);
	}
	static public void SetItemEnhance(GameObject gEnhance, int iEnhancePoint, Info_Item.Master_Item cInfo, int iPadding)
	{
		byte byEnhance = cInfo.GetItemEnhance(iEnhancePoint);
		SetItemEnhance(gEnhance, byEnhance, iPadding);
	}
	static public void SetItemEnhance(GameObject gEnhance, byte byEnhance, int iPadding)
	{
		IconUtil.SetEvolution(gEnhance, byEnhance, "Enhance", iPadding);
	}





	static public void SetCoinIcon(
		int itemPID
		, UISprite uiIcon
	)
	{
		// The int is cast to the enum as is. Values without a case leave the sprite name
		// unchanged.
		IconUtil.SetCoinIcon((Def.ENONE_ITEM_PID)itemPID, uiIcon);
	}
	static public void SetCoinIcon(
		Def.ENONE_ITEM_PID itemPID
		, UISprite uiIcon
	)
	{
		if (uiIcon == null) { return; }

		switch (itemPID)
		{
			case Def.ENONE_ITEM_PID.DIA:
				uiIcon.spriteName = "icon_common_diamond";
				break;
			case Def.ENONE_ITEM_PID.GOLD:
				uiIcon.spriteName = "icon_common_coin_gold";
				break;
			case Def.ENONE_ITEM_PID.STAMINA:
				uiIcon.spriteName = "icon_common_stamina";
				break;
			case Def.ENONE_ITEM_PID.EXPLORE_STAMINA:
				uiIcon.spriteName = "icon_common_bread";
				break;
			case Def.ENONE_ITEM_PID.USER_EXP:
				uiIcon.spriteName = "icon_common_exp";
				break;
			case Def.ENONE_ITEM_PID.ARENA_COIN:
				uiIcon.spriteName = "icon_common_coin_arena";
				break;
			case Def.ENONE_ITEM_PID.WAR_COIN:
				uiIcon.spriteName = "icon_common_coin_summonerswar";
				break;
			case Def.ENONE_ITEM_PID.GUILD_COIN:
				uiIcon.spriteName = "icon_common_coin_guild";
				break;
		}
	}





	/// <summary>
	/// 강화 or 진화 공통.
	/// </summary>
	static public void SetEvolution(GameObject gEvolution, byte byEvolution, string prefixGO, int iPadding = 0)
	{
		// A null object is ignored, and a level of zero hides it.
		if (gEvolution == null) { return; }

		if (byEvolution <= 0)
		{
			gEvolution.SetActive(false);
			return;
		}

		gEvolution.SetActive(true);

		Transform parent = gEvolution.transform;
		List<Transform> transList = new List<Transform>();


		// 자신 아래 자식 강화 별들을 활성화
		int evolutionSlotCnt = parent.childCount;
		for (int i = 0; i < evolutionSlotCnt; ++i)
		{
			string evolutionName = string.Format("{0}{1}", prefixGO, i + 1);
			Transform star = parent.FindChild(evolutionName);
			if (i < byEvolution)
			{
				transList.Add(star);

				star.gameObject.SetActive(true);
			}
			else
			{
				star.gameObject.SetActive(false);
			}
		}


		// 중앙 정렬.
		int itemIconSize = transList[0].GetComponent<UISprite>().width + iPadding;
		SetPositionCenterAlign(transList, itemIconSize);
	}

	static public void SetEvolution_OnOff(
		Transform trans_parent
		, byte byEvolution
		, bool bOnEmptyStar = false
		, string strEmptyStar = "piece_common_star-char_off"
		, string strStar = "piece_common_star-char_on"
	)
	{
		// Children are taken in hierarchy order and then sorted by local x, so star order follows
		// screen position rather than sibling order.
		int iEvolutionStar_Amount = trans_parent.childCount;
		List<UISprite> Sprite_Evolution = new List<UISprite>();

		for (int i = 0; i < iEvolutionStar_Amount; ++i)
		{
			Sprite_Evolution.Add(trans_parent.GetChild(i).GetComponent<UISprite>());
		}

		//정렬
		bool bExchange = false;

		// Bubble sort with an early exit. Each pass moves the smallest x toward index i, and a
		// pass with no swap means the list is already sorted.
		for (int i = 0; i < Sprite_Evolution.Count; ++i)
		{
			bExchange = false;
			for (int j = Sprite_Evolution.Count - 1; j > i; --j)
			{
				Vector3 PreElement = Sprite_Evolution[j].transform.localPosition;
				Vector3 TargetElement = Sprite_Evolution[j - 1].transform.localPosition;

				if (TargetElement.x > PreElement.x)
				{
					UISprite temp = Sprite_Evolution[j - 1];
					Sprite_Evolution[j - 1] = Sprite_Evolution[j];
					Sprite_Evolution[j] = temp;
					bExchange = true;
				}
			}
			if (!bExchange) { break; }
		}

		// The first byEvolution stars get strStar (when bOnEmptyStar is set) and are activated.
		// The rest either get strEmptyStar, keeping their current active state, or are hidden when
		// bOnEmptyStar is false.
		for (int i = 0; i < Sprite_Evolution.Count; ++i)
		{
			if (i < byEvolution)
			{
				if (bOnEmptyStar)
				{
					Sprite_Evolution[i].spriteName = strStar;
				}

				Sprite_Evolution[i].cachedGameObject.SetActive(true);
			}
			else
			{
				if (bOnEmptyStar)
				{
					Sprite_Evolution[i].spriteName = strEmptyStar;
				}
				else
				{
					Sprite_Evolution[i].cachedGameObject.SetActive(false);
				}
			}
		}
	}

	// 중앙 정렬.
	static public void SetPositionCenterAlign(List<Transform> lstTransform, int iWidth)
	{
		// iCurrY is half the count, iCurrM is the count's parity, and iCurrIndex is the middle
		// item (the left-middle one for even counts). No positions are written for an empty list.
		int iCount = lstTransform.Count;

		int iCurrY = iCount >> 1;
		int iCurrM = iCount % 2;

		int iCurrIndex = iCurrY + iCurrM - 1;

		if (iCurrM == 0)  // 짝수일때.
		{
			// For even counts, the left-middle item sits half a step left of zero. With 4 items
			// and a width of 40, the positions are -60, -20, 20 and 60. An odd width is halved by
			// shifting, so 41 gives 20.
			int firstPos = 0 - (iWidth >> 1);
			for (int index = 0; index < iCount; ++index)
			{
				int pos = firstPos;

				if (iCurrIndex < index)
				{
					pos = firstPos + iWidth * (index - iCurrIndex);
				}
				else if (iCurrIndex > index)
				{
					pos = firstPos - iWidth * (iCurrIndex - index);
				}

				lstTransform[index].localPosition = new Vector3(pos, 0);
			}
		}
		else // 홀수일때
		{
			// For odd counts, the middle item sits at 0. With 3 items and a width of 40, the
			// positions are -40, 0 and 40.
			int firstPos = 0;
			for (int index = 0; index < iCount; ++index)
			{
				int pos = firstPos;
				if (index < iCurrIndex)
				{
					pos = firstPos - ((iCurrIndex - index) * iWidth);
				}
				else if (index > iCurrIndex)
				{
					pos = firstPos + ((index - iCurrIndex) * iWidth);
				}

				lstTransform[index].localPosition = new Vector3(pos, 0);
			}
		}
	}





	// 탐험
	static public void SetExploreTypeIcon(UITexture Tex_Icon, byte _type, bool bEnd)
	{
		string strIcon = string.Empty;

		// Type 0 is mine, 1 alchemy and 2 spa; other values leave the name empty. For example,
		// type 1 with bEnd gives "Icon/Explore/icon_explore_alchemy_end".
		switch (_type)
		{
			case 1:
				strIcon = "icon_explore_alchemy";
				break;
			case 0:
				strIcon = "icon_explore_mine";
				break;
			case 2:
				strIcon = "icon_explore_spa";
				break;
		}

		if (bEnd)
		{
			strIcon = string.Format("{0}_end", strIcon);
		}

		string filePathfn = string.Format("{0}{1}", IconUtil.Dir_Explore, strIcon);

		// load texture
		Tex_Icon.mainTexture = SR_Global.Resource_Load_Texture2D(filePathfn);
	}

	static public void SetExploreTimeTypeIcon(byte _FarmType, byte _TimeType, UITexture _Texture)
	{
		string filePath = string.Empty;

		// Farm type 0, 1 or 2 picks the mine, alchemy or spa prefix; other values leave the path
		// empty.
		switch (_FarmType)
		{
			case 0:
				filePath = "Icon/Explore/mine_time_";
				break;
			case 1:
				filePath = "Icon/Explore/alchemy_time_";
				break;
			case 2:
				filePath = "Icon/Explore/spa_time_";
				break;
		}

		// Time types 1, 3 and 10 map to suffixes 0, 1 and 2, so farm 2 with time 3 loads
		// "Icon/Explore/spa_time_1". Other time values leave the suffix off.
		switch (_TimeType)
		{
			case 1:
				filePath = string.Format("{0}{1}", filePath, 0);
				break;
			case 3:
				filePath = string.Format("{0}{1}", filePath, 1);
				break;
			case 10:
				filePath = string.Format("{0}{1}", filePath, 2);
				break;
		}

		_Texture.mainTexture = SR_Global.Resource_Load_Texture2D(filePath);
	}





	#region 클리어씬 결과창
	static public void SetResultIcon(Def.EGAME_MODE_RESULT resultType, UISprite Sprite_Icon)
	{
		// Only FAILURE and TIMEOVER set a sprite and size; other results keep the current sprite.
		// ConvertLanguageSprite is called afterwards in every case.
		switch (resultType)
		{
			case Def.EGAME_MODE_RESULT.FAILURE:
				Sprite_Icon.spriteName = "image_ingame_lose";
				Sprite_Icon.SetDimensions(138, 72);
				break;
			case Def.EGAME_MODE_RESULT.TIMEOVER:
				Sprite_Icon.spriteName = "image_ingame_timeover";
				Sprite_Icon.SetDimensions(317, 76);
				break;
		}

		MonoSingleton<Info_Manager>.instance.String.ConvertLanguageSprite(Sprite_Icon);
	}
	#endregion





	#region 전투 시스템
	// 전투에서 버프 아이콘 목록 구성에 사용.
	public static void SetBattleCryTex(UITexture Tex, string iconName)
	{
		// Loads from the shared skill and spell folder. When that leaves mainTexture null, the
		// default battle cry texture is used instead.
		IconUtil.SetTexture(Tex, GetSpellIconPath(iconName));
		if (Tex.mainTexture == null) { Tex.mainTexture = IconUtil.LoadBattleCryDefTexture(); }
	}
	#endregion



	// @군단 시스템
	public static void SetGuildBuffIcon(UISprite uiSprite, int iGuildBuffPID)
	{
		// The lookup's bool result is not checked. The overload below clears the sprite name when
		// the buff it receives is null.
		Info_Guild.Master_GuildBuff cMasterData;
		MonoSingleton<Info_Manager>.instance.Guild.TryGetGuildBuff(iGuildBuffPID, out cMasterData);
		SetGuildBuffIcon(uiSprite, cMasterData);
	}

	public static void SetGuildBuffIcon(UISprite uiSprite, Info_Guild.Master_GuildBuff buff)
	{
		// A null sprite is skipped. A null buff gives an empty sprite name instead of leaving the
		// previous icon.
		if (uiSprite != null)
		{
			uiSprite.spriteName = (buff == null) ?
				string.Empty :
				buff.BuffIconName;
		}
	}
}
