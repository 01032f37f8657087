/*
 * Assigns textures to UI widgets by resource path, handing out cached textures at once and
 * queueing the rest for a coroutine that loads one path per fixed-update step. SetTexture and
 * PreloadTexture add to a pending map keyed by path. A reverse map records which path each widget
 * is still waiting for, so a newer request can detach the widget from an older one. Co_LoadTexture
 * drains the pending map, caches each result or a fallback chosen by E_DEFAUL_TEX, and pushes it
 * to every waiting widget. The remaining public methods look up master data, build paths through
 * IconUtil and route into SetTexture or IconUtil sprite setters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AsyncTextureLink : CachingMonoBehaviour
{
	/// <summary>
	/// Pending load for one path: the widgets waiting for it, which is an empty list for a preload,
	/// and the fallback to use if loading returns null.
	/// </summary>
	private class TextureInfo
	{
		public List<UITexture>	lstTexUI;
		public E_DEFAUL_TEX		defTexType;

		public TextureInfo(UITexture texUI, E_DEFAUL_TEX defTex)
		{
			lstTexUI = new List<UITexture>();

			if(texUI != null)
				lstTexUI.Add(texUI);

			defTexType = defTex;
		}
		/// <summary>
		/// After this lstTexUI is null, so the entry must not be used again.
		/// </summary>
		public void Remove()
		{
			if(lstTexUI != null)
			{
				lstTexUI.Clear();
				lstTexUI = null;
			}
		}
	}

	/// <summary>
	/// Selects the placeholder and fallback texture; NONE maps to null in getDefaultTexture.
	/// </summary>
	public enum E_DEFAUL_TEX
	{
		NONE,
		USERFRAME,
		CHAR,
		ITEM,
	};

	/// <summary>
	/// Placeholders loaded lazily on first use and kept until UnloadAllTextures.
	/// </summary>
	Texture2D					_texUserFrameEmpty = null;
	Texture2D					_texCharEmpty = null;
	Texture2D					_texItemEmpty = null;
	Texture2D					_texItemPolygonsMask = null;
	/// <summary>
	/// Loaded textures by path. A failed load is cached as its fallback, so the same path is not
	/// retried until the cache is cleared.
	/// </summary>
	Dictionary<string, Texture2D> _dicTexture = new Dictionary<string, Texture2D>();
	// key : path
	Dictionary<string, TextureInfo> _loadTexInfoDic = new Dictionary<string, TextureInfo>();
	/// <summary>
	/// Widget to the path it is still waiting for; an entry exists only while the widget sits in
	/// some pending list.
	/// </summary>
	Dictionary<UITexture, string> _loadRefDic = new Dictionary<UITexture, string>();

	/// <summary>
	/// Stops a second loader from starting. It is set by Co_LoadTexture itself and cleared when the
	/// loader finishes or the component is disabled.
	/// </summary>
	bool						_isCoroutineRun = false;

	/// <summary>
	/// Resumes requests queued while inactive, because SetTexture and PreloadTexture only start the
	/// coroutine when activeInHierarchy is true.
	/// </summary>
	void OnEnable()
	{
		if(_loadTexInfoDic != null)
		{
			if(_loadTexInfoDic.Count > 0)
				StartCoroutine(Co_LoadTexture());
		}
	}
	/// <summary>
	/// Clearing the flag lets the next request or OnEnable start a fresh loader.
	/// </summary>
	void OnDisable()
	{
		_isCoroutineRun = false;
	}
	protected override void OnDestroy()
	{
		// Runs before the maps are nulled, because UnloadAllTextures needs them.
		UnloadAllTextures();
		_dicTexture = null;
		_loadTexInfoDic = null;
		_loadRefDic = null;

		base.OnDestroy();
	}
	public void UnloadAllTextures()
	{
		CancelLoadingTextures();
		
		_texUserFrameEmpty = null;
		_texCharEmpty = null;
		_texItemEmpty = null;
		_texItemPolygonsMask = null;
		_dicTexture.Clear();
	}
	/// <summary>
	/// Drops every pending request without touching widget textures, which keep whatever
	/// placeholder they had. A running Co_LoadTexture sees an empty map on its next check and ends.
	/// </summary>
	public void CancelLoadingTextures()
	{
		_loadRefDic.Clear();
		
		var itr = _loadTexInfoDic.GetEnumerator();
		while (itr.MoveNext())
			itr.Current.Value.Remove();
		_loadTexInfoDic.Clear();
	}

	/* UI texture set function
	 * 
	 */
	public void SetEmptyTexture(UITexture texUI, E_DEFAUL_TEX defTexType)
	{
		if(texUI != null)
			texUI.mainTexture = getDefaultTexture(defTexType);
	}
	/// <summary>
	/// If the widget already waits for this path, nothing happens. If it waits for another path, it
	/// is taken out of that path's list so the older load cannot overwrite this request. The old
	/// path stays pending and still loads into the cache.
	/// </summary>
	public void SetTexture(UITexture texUI, string path, E_DEFAUL_TEX defTexType = E_DEFAUL_TEX.NONE, bool bInitByDefTex = false)
	{
		string loadedPath;
		if(_loadRefDic.Count > 0)
		{
			if(_loadRefDic.TryGetValue(texUI, out loadedPath))
			{
				if(loadedPath.Equals(path))
					return;
				
				_loadRefDic.Remove(texUI);

				TextureInfo ti;
				if(_loadTexInfoDic.TryGetValue(loadedPath, out ti))
				{
					int index = ti.lstTexUI.FindIndex(t =>
					{
						if(t == texUI)
							return true;
						return false;
					});

					if(index >= 0)
						ti.lstTexUI.RemoveAt(index);
				}
			}
		}		

		Texture2D tex2D;
		// A cached path is assigned at once and never enters the pending maps.
		if(_dicTexture.TryGetValue(path, out tex2D))
		{
			texUI.mainTexture = tex2D;
		}
		else
		{
			// Until the load lands, the widget shows the type's placeholder when bInitByDefTex is
			// set, and no texture otherwise.
			texUI.mainTexture = bInitByDefTex ? getDefaultTexture(defTexType) : null;

			TextureInfo ti;
			if(_loadTexInfoDic.TryGetValue(path, out ti))
			{
				ti.lstTexUI.Add(texUI);
			}
			else
			{
				ti = new TextureInfo(texUI, defTexType);
				_loadTexInfoDic.Add(path, ti);
			}

			_loadRefDic.Add(texUI, path);

			// While inactive the request just waits, and OnEnable starts the loader later.
			if(_isCoroutineRun == false && activeInHierarchy) {
				StartCoroutine(Co_LoadTexture());
			}
		}
	}

	/* Load each unit of next frame routine
	 * 
	 * */
	IEnumerator Co_LoadTexture()
	{
		_isCoroutineRun = true;
		
		// Each pass takes whichever entry the dictionary enumerator yields first. The enumerator
		// is rebuilt every pass because the map changes between yields. For example, three pending
		// paths take three fixed-update steps.
		while(_loadTexInfoDic.Count > 0)
		{
			var itr = _loadTexInfoDic.GetEnumerator();
			itr.MoveNext();
			var pair = itr.Current;

			var path = pair.Key;
			var ti = pair.Value;

			Texture2D tex2D = null;
			if(_dicTexture.TryGetValue(path, out tex2D) == false)
			{
				// Loads synchronously. A null result is replaced by the type's fallback, which is
				// cached under the path as well.
				tex2D = SR_Global.Resource_Load_Texture2D(path);
				if(tex2D == null) {
					tex2D = getDefaultTexture(ti.defTexType);
				}
					
				_dicTexture.Add(path, tex2D);
			}

			var itrTex = ti.lstTexUI.GetEnumerator();
			while(itrTex.MoveNext())
			{
				var texUI = itrTex.Current;

				texUI.mainTexture = tex2D;

				// Marks the widget as no longer waiting, so a later SetTexture for it starts
				// clean.
				_loadRefDic.Remove(texUI);
			}

			// Cleared before removal so the finished entry holds no widget references.
			ti.Remove();
			_loadTexInfoDic.Remove(path);

			// Spreads the loading cost to one path per fixed update.
			yield return new WaitForFixedUpdate();
		}

		_isCoroutineRun = false;
	}

	/// <summary>
	/// Queues a path with no widgets so that it lands in the cache. It is skipped if the path is
	/// already cached or pending.
	/// </summary>
	public void PreloadTexture(string path, E_DEFAUL_TEX defTexType)
	{
		if(_dicTexture.ContainsKey(path))
			return;

		if(_loadTexInfoDic.ContainsKey(path))
			return;
		
		_loadTexInfoDic.Add(path, new TextureInfo(null, defTexType));

		if(_isCoroutineRun == false && activeInHierarchy) {
			StartCoroutine(Co_LoadTexture());
		}
	}

	/* texture of card face
	 * 
	 * */
	public void PreloadCharCardFaceTexture(int iUnitPID)
	{
		Info_Char.Master_Char charInfo;
		if(MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(iUnitPID, out charInfo))
			PreloadCharCardFaceTexture(charInfo.IconName);
	}
	public void PreloadCharCardFaceTexture(string strIconName)
	{
		string path = IconUtil.GetCharFacePath(strIconName);
		PreloadTexture(path, E_DEFAUL_TEX.CHAR);
	}
	public void PreloadSpellCardTexture(string strSpiritImage)
	{
		string path = IconUtil.GetSpiritCardImagePath(strSpiritImage);
		PreloadTexture(path, E_DEFAUL_TEX.CHAR);
	}
	public void PreloadItemFrameTexture(Info_Item.HaveItemInfo haveItem)
	{
		PreloadItemFrameTexture(haveItem.masterRef);
	}
	public void PreloadItemFrameTexture(Info_Item.Master_Item cItemInfo)
	{
		var itemType = cItemInfo.ItemType;
		string path = IconUtil.GetItemFramePath(itemType, cItemInfo.ItemRarityType);
		PreloadTexture(path, E_DEFAUL_TEX.NONE);
	}

	/*Default base texture
	 * 
	 * */
	Texture2D getDefaultTexture(E_DEFAUL_TEX defTexType)
	{
		// NONE and any unlisted value give null.
		Texture2D baseTex = null;

		switch(defTexType)
		{
		case E_DEFAUL_TEX.USERFRAME:
			baseTex = getUseFrameEmptyTexture();
			break;
		case E_DEFAUL_TEX.CHAR:
			baseTex = getCharEmptyTexture();
			break;
		case E_DEFAUL_TEX.ITEM:
			baseTex = getItemEmptyTexture();
			break;
		}

		return baseTex;
	}
	Texture2D getUseFrameEmptyTexture()
	{
		if(_texUserFrameEmpty == null)
			_texUserFrameEmpty = IconUtil.LoadUseFrameEmptyTexture();
		return _texUserFrameEmpty;
	}
	Texture2D getCharEmptyTexture()
	{
		if(_texCharEmpty == null)
			_texCharEmpty = IconUtil.LoadCharEmptyTexture();
		return _texCharEmpty;
	}
	Texture2D getItemEmptyTexture()
	{
		if(_texItemEmpty == null)
			_texItemEmpty = IconUtil.LoadItemEmptyTexture();
		return _texItemEmpty;
	}
	/// <summary>
	/// Only the mask texture is kept. The material comes from IconUtil on each call, and SetItemTex
	/// calls this only when the widget has no material yet.
	/// </summary>
	Material createItemPolygonsMaskMaterial()
	{
		if(_texItemPolygonsMask == null)
			_texItemPolygonsMask = IconUtil.LoadItemPolygonsMaskTexture();
		return IconUtil.CreateItemPolygonsMaskMaterial(_texItemPolygonsMask);
	}




	/*Character icons
	 * 
	 * */
	public void SetCharCardFaceIcon(UITexture texUI, string strIconName)
	{
		SetTexture(texUI, IconUtil.GetCharFacePath(strIconName), E_DEFAUL_TEX.CHAR, true);
	}
	public void SetCharMultiFaceIcon(UITexture texUI, string strIconName, int iPID)
	{
		SetTexture(texUI, IconUtil.GetCharSmallFacePath(strIconName), E_DEFAUL_TEX.CHAR, true);
	}
	public void SetCharElementIcon(UISprite sprElement, Def.E_ATTRIBUTE attrType, bool bPropertyBgOnly)
	{
		IconUtil.SetCharElementIcon(sprElement, attrType, bPropertyBgOnly);
	}
	public void SetCharClassIcon(UISprite sprClass, Info_Char.E_JOB_CLASS jobClassType)
	{
		IconUtil.SetCharClassIcon(sprClass, jobClassType);
	}
	/// <summary>
	/// For an unknown PID, the widget shows the empty character texture and both sprites are
	/// hidden. bProptyBgOnly is true only when the class is nonzero and a class sprite was
	/// supplied; for example, JobClassType 0 gives false even with a sprite.
	/// </summary>
	public void SetCharIcon(UITexture texUI, int iPID, UISprite sprElement = null, UISprite sprClass = null, bool bCardFace = false)
	{
		Info_Char.Master_Char charInfo;
		if(MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(iPID, out charInfo))
		{
			if(bCardFace == true)
			{
				SetCharCardFaceIcon(texUI, charInfo.IconName);
			}
			else
			{
				SetCharMultiFaceIcon(texUI, charInfo.IconName, iPID);
			}
			bool bProptyBgOnly = charInfo.CardType.JobClassType != 0 && sprClass != null;
			SetCharElementIcon(sprElement, charInfo.CardType.AttrType, bProptyBgOnly);
			SetCharClassIcon(sprClass, charInfo.CardType.JobClassType);
		}
		else
		{
			//default = empty
			texUI.mainTexture = getCharEmptyTexture();		
			if(sprElement != null) sprElement.gameObject.SetActive(false);		
			if(sprClass != null) sprClass.gameObject.SetActive(false);		
		}
	}


	/// <summary>
	/// An lUID above zero marks an owned card, whose level, enhance and evolution are looked up:
	/// characters by PID, spells by UID. Otherwise, and for other card types, the defaults 0, 0 and
	/// 1 are sent.
	/// </summary>
	public void SetCardObjectData(SRCardObject.ECARD_TYPE type, int iPID, long lUID, ref SRCardObjectCreator cardObject, bool bActiveColor)
	{
		int iLv = 0;
		byte byEnhance = 0;
		byte byEvolution = 1;
		bool bMyCard = lUID > 0;

		switch(type)
		{
		case SRCardObject.ECARD_TYPE.CHAR:
			if(bMyCard)
			{
				var myCard = MonoSingleton<Info_Manager>.instance.Card.FindCard_PID(iPID, false);
				iLv = myCard.GetLevel();
				byEnhance = myCard.byEnhance;
				byEvolution = myCard.byEvolution;
			}
			break;
		case SRCardObject.ECARD_TYPE.SPELL:
			if(bMyCard)
			{
				MonoSingleton<Info_Manager>.instance.Spell.GetMySpellEvolutionAndEnhanceStep(lUID, out byEvolution, out byEnhance);
			}
			break;
		}

		cardObject.SetCardData(type, iPID, iLv, byEnhance, byEvolution, bActiveColor);
	}
	public void SetCardObjectData(byte type, int iPID, long lUID, ref SRCardObjectCreator cardObject, bool bActiveColor)
	{
		// A byte matching neither case reaches SetCardData with the default values.
		SetCardObjectData((SRCardObject.ECARD_TYPE)type, iPID, lUID, ref cardObject, bActiveColor);
	}

	public void SetSpellCardInfoObject(int iPID, ref SCard_Object cardObj)
	{
		cardObj.SetCardInfo(iPID, 0, false, false, this);
	}

	


	/*Spirit icons
	 * 
	 * */
	public void SetSpirit_Image(UITexture Tex_Spirit, string strSpiritImage)
	{
		SetTexture(Tex_Spirit, IconUtil.GetSpiritFullImagePath(strSpiritImage), E_DEFAUL_TEX.CHAR, true);
	}
	public void SetSpirit_CardImage(UITexture Tex_Spirit, string strSpiritImage)
	{
		SetTexture(Tex_Spirit, IconUtil.GetSpiritCardImagePath(strSpiritImage), E_DEFAUL_TEX.CHAR, true);
	}
	public void SetSpirit_CardImage(UITexture Tex_Spirit, int iSpellPID)
	{
		Info_Spell.Master_Spell spellInfo;
		// For an unknown spell PID, the empty character texture is set directly instead of going
		// through SetTexture.
		if(MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(iSpellPID, out spellInfo))
		{
			SetTexture(Tex_Spirit, IconUtil.GetSpiritCardImagePath(spellInfo.strSpiritImage), E_DEFAUL_TEX.CHAR, true);
		}
		else
		{
			Tex_Spirit.mainTexture = getCharEmptyTexture();
		}
	}
	public void SetSpellCardBigFrame(Def.E_ATTRIBUTE attribute, UISprite _Sprite_TopFrame, UISprite _Sprite_Frame, UISprite _Sprite_Property = null)
	{
		IconUtil.SetSpellCardBigFrame(attribute, _Sprite_TopFrame, _Sprite_Frame, _Sprite_Property);
	}
	public void SetSpiritElementIcon(int iCardProperty, UISprite _Sprite_Property)
	{
		IconUtil.SetSpiritElementIcon(_Sprite_Property, iCardProperty);
	}
	public void SetSpellIcon(UITexture Tex_Icon, int iPID)
	{
		Info_Spell.Master_Spell spellInfo;
		if(MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(iPID, out spellInfo))
		{
			SetTexture(Tex_Icon, IconUtil.GetSpellIconPath(spellInfo.strSpellIcon), E_DEFAUL_TEX.CHAR, true);
		}
		else
		{
			Tex_Icon.mainTexture = getCharEmptyTexture();
		}
	}
	public void SetSpiritIcon(UITexture Tex_Icon, int iPID, UISprite Sprite_Element = null)
	{
		Info_Spell.Master_Spell spellInfo;
		if(MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(iPID, out spellInfo))
		{
			SetTexture(Tex_Icon, IconUtil.GetSpiritIconPath(spellInfo.strSpiritIcon), E_DEFAUL_TEX.CHAR, true);
		}
		else
		{
			Tex_Icon.mainTexture = getCharEmptyTexture();
		}
		
		// The element sprite is set from iPID even when the spell lookup fails.
		if(Sprite_Element != null)
		{
			SetSpiritElementIcon(Sprite_Element, iPID);
		}
	}
	public void SetSpiritElementIcon(UISprite Sprite_Element, int iPID)
	{
		IconUtil.SetSpiritElementIcon(Sprite_Element, iPID);
	}




	/*Item icon & Frame
	 * 
	 * */
	public void SetItemIcon(UITexture iconTexUI, UITexture frameTexUI, int iPID, UILabel lblItemName = null, UISprite sprType = null)
	{
		Info_Item.Master_Item cItemInfo;
		// For an unknown PID, only the icon is replaced with the empty item texture; the frame,
		// name label and type sprite are left as they were.
		if(MonoSingleton<Info_Manager>.instance.Item.TryGetItem(iPID, out cItemInfo))
		{
			SetItemIcon(iconTexUI, frameTexUI, cItemInfo, lblItemName, sprType);
		}
		else
		{
			//default = empty
			iconTexUI.mainTexture = getItemEmptyTexture();
		}
	}
	public void SetItemIcon(UITexture iconTexUI, UITexture frameTexUI, Info_Item.HaveItemInfo haveItem, UILabel lblItemName = null, UISprite sprType = null)
	{
		SetItemIcon(iconTexUI, frameTexUI, haveItem.masterRef, lblItemName, sprType);
	}
	public void SetItemIcon(UITexture iconTexUI, UITexture frameTexUI, Info_Item.Master_Item cItemInfo, UILabel lblItemName = null, UISprite sprType = null)
	{
		Info_Item.EITEM_TYPE itemType = cItemInfo.ItemType;
		
		SetItemTex(iconTexUI, itemType, cItemInfo.IconName);
		SetItemFrameTex(frameTexUI, itemType, cItemInfo.ItemRarityType);

		// The sub-type is narrowed to a byte and reinterpreted as a piece sub-type for the type
		// sprite.
		SetItemTypeIcon(sprType, itemType, (Info_Item.EITEMSUB_PIECE_TYPE)((byte)cItemInfo.ItemSubType));

		IconUtil.SetItemName(lblItemName, cItemInfo, itemType);
	}
	public void SetItemTex(UITexture texUI, Info_Item.EITEM_TYPE itemType, string iconName)
	{
		if(texUI == null)
			return;

		switch(itemType)
		{
		// Summon stones reuse the small character face under the polygon mask material. iconName
		// must parse as an integer here, or System.Convert throws.
		case Info_Item.EITEM_TYPE.SUMMON_STONE:
			if(texUI.material == null)
			{
				texUI.material = createItemPolygonsMaskMaterial();
			}
			SetCharMultiFaceIcon(texUI, iconName, System.Convert.ToInt32(iconName));
			break;
		// Pieces get the same mask but no placeholder, so the widget stays blank until the texture
		// loads.
		case Info_Item.EITEM_TYPE.PIECE:
			if(texUI.material == null)
			{
				texUI.material = createItemPolygonsMaskMaterial();
			}
			SetTexture(texUI, IconUtil.GetItemPiecePath(iconName), E_DEFAUL_TEX.ITEM);
			break;
		case Info_Item.EITEM_TYPE.USR_FRAME:
			SetTexture(texUI, IconUtil.GetUserFramePath(iconName), E_DEFAUL_TEX.USERFRAME, true);
			break;
		// Clearing the material drops a mask left on a reused widget by an earlier summon stone or
		// piece.
		default:
			texUI.material = null;
			SetTexture(texUI, IconUtil.GetItemPath(iconName), E_DEFAUL_TEX.ITEM);
			break;
		}
	}
	void SetItemFrameTex(UITexture texUI, Info_Item.EITEM_TYPE itemType, Info_Item.ERARITY_TYPE itemRarityType)
	{
		if(texUI == null)
			return;
		
		// Frames use E_DEFAUL_TEX.NONE, so a missing frame resolves to null.
		texUI.material = null;
		string path = IconUtil.GetItemFramePath(itemType, itemRarityType);
		SetTexture(texUI, path);
	}
	void SetItemTypeIcon(UISprite sprType, Info_Item.EITEM_TYPE itemType, Info_Item.EITEMSUB_PIECE_TYPE itemSubType)
	{
		IconUtil.SetItemTypeIcon(sprType, itemType, itemSubType);
	}

	public void PreloadEventBanner(byte byEventType)
	{
		// Event banners likewise fall back to null when missing.
		PreloadTexture(Info_Event.GetEventBannerTextruePath(byEventType), E_DEFAUL_TEX.NONE);
	}
	public void SetEventBannerTex(UITexture texUI, byte byEventType)
	{
		SetTexture(texUI, Info_Event.GetEventBannerTextruePath(byEventType));
	}
}
