/*
 * Shows a slot that can hold a character, a spell or an item, with both sub-views drawing into one
 * Tex_Item texture. Item_Data owns the item frame and type sprite, and Card_Data owns the element
 * and class sprites. Each fill path activates one sub-view and deactivates the other before
 * drawing. SetCardObjectData chooses the sub-view from m_CardType, and a failed master lookup or
 * the EMPTY type falls back to makeEmptySlot, which shows the item sub-view with a blank icon and
 * a default frame. Cost, summoner and colouring are not displayed, so SetCardCommon is empty and
 * this class never calls it.
 */
using UnityEngine;
using System;

public class UI_ItemCard_Slot : SRCardObject
{
#region Item_Card
	/************************************************************************/
	/* Item Data  .                                                      */
	/************************************************************************/
	[Serializable]
	private struct Item_Data
	{
		[SerializeField] private GameObject root;

		[SerializeField] UITexture Tex_Frame;
		[SerializeField] UISprite Sprite_Type;

		/// <summary>
		/// go exposes root so the outer class can register it with AddObject.
		/// </summary>
		public GameObject go{get{return this.root;}}
		public void SetActive(bool bActive) { root.SetActive(bActive); }

		public void SetData(Info_Item.Master_Item itemData, UITexture Tex_Item)
		{
			SetActive(true);
			IconUtil.SetItemIcon(Tex_Item, Tex_Frame, itemData, null, Sprite_Type);
		}
		
		public void SetDataEmpty(UITexture Tex_Item)
		{
			SetActive(true);
			Tex_Item.mainTexture = null;
			Sprite_Type.mainTexture = null;
			// The empty item slot still gets a frame texture, taken from
			// GetItemFrameSummonStonePath with argument 0.
			IconUtil.SetTexture(Tex_Frame, IconUtil.GetItemFrameSummonStonePath(0));
		}

		/// <summary>
		/// Called from OnDestroy to drop the widget references held in this struct.
		/// </summary>
		public void Release() { this.root = null; Tex_Frame = null; }
	}
#endregion Item_Card

#region Card_Data
	/************************************************************************/
	/* Card Data  .                                                      */
	/************************************************************************/
	[Serializable]
	private struct Card_Data
	{
		[SerializeField] private GameObject root;

		[SerializeField] UISprite Sprite_Element;
		[SerializeField] UISprite Sprite_Class;

		public GameObject go{get{return this.root;}}
		public void SetActive(bool bActive) { root.SetActive(bActive); }

		public void SetData(Info_Char.Master_Char charData, UITexture Tex_Item)
		{
			SetActive(true);
			IconUtil.SetCharIcon(Tex_Item, ref charData, false);
			IconUtil.SetCharElementClassIcon(Sprite_Element, Sprite_Class, charData.CardType);
		}

		public void SetData(Info_Spell.Master_Spell spellData, UITexture Tex_Item)
		{
			SetActive(true);
			IconUtil.SetSpellIcon(spellData, Tex_Item);
			IconUtil.SetCharElementIcon(Sprite_Element, spellData.eAttribute, false);
			// Spells have no class, so the class sprite is cleared to avoid showing a previous
			// character's class.
			Sprite_Class.mainTexture = null;
		}
		
		public void SetDataEmpty(UITexture Tex_Item)
		{
			SetActive(true);
			Tex_Item.mainTexture = null;
			Sprite_Element.mainTexture = null;
			Sprite_Class.mainTexture = null;
		}

		public void Release() { this.root = null; Sprite_Element = null; Sprite_Class = null; }
	}
#endregion Card_Data

	/// <summary>
	/// The shared icon texture is passed into whichever sub-view draws; neither struct holds its
	/// own reference to it.
	/// </summary>
	[SerializeField] UITexture Tex_Item;

	/// <summary>
	/// Both are struct fields, so the method calls below change the stored values in place.
	/// </summary>
	[SerializeField] Item_Data _Item;
	[SerializeField] Card_Data _Card;

	protected override void InitCardObject()
	{
		base.InitCardObject();

		AddObject(Tex_Item.cachedGameObject,ECARD_TYPE.COMMON);
		AddObject(_Item.go,ECARD_TYPE.COMMON);
		AddObject(_Card.go,ECARD_TYPE.COMMON);
	}

	protected override void OnDestroy()
	{
		Tex_Item = null;
		_Item.Release();
		_Card.Release();

		base.OnDestroy ();
	}
	protected override void SetCardObjectData(bool bActiveColor)
	{
		switch(m_CardType)
		{
		case ECARD_TYPE.CHAR:
		{
			Info_Char.Master_Char charData;
			if (MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(m_PID, out charData))
			{
				// The cost and summoner results are thrown away, since this slot displays neither.
				int iCost = 0;
				bool bSummoner = false;
				SetAsUnitCard(charData, ref iCost, ref bSummoner);
			}
			else
			{
				makeEmptySlot();
			}
		}
			break;
		case ECARD_TYPE.SPELL:
		{
			Info_Spell.Master_Spell sSpellInfo;
			if (MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(m_PID, out sSpellInfo))
			{
				int iCost = 0;
				SetAsSpellCard(sSpellInfo, ref iCost);
			}
			else
			{
				makeEmptySlot();
			}
		}
			break;
		case ECARD_TYPE.ITEM:
		{
			Info_Item.Master_Item itemData;
			if ( MonoSingleton<Info_Manager>.instance.Item.TryGetItem(m_PID,out itemData) )
			{
				// The card sub-view is hidden before the item sub-view is filled, in the same way
				// SetAsUnitCard and SetAsSpellCard hide the item sub-view.
				_Card.SetActive(false);
				_Item.SetData(itemData, Tex_Item);
			}
			else
			{
				makeEmptySlot();
			}
		}
			break;
		case ECARD_TYPE.EMPTY:
		{
			makeEmptySlot();
		}
			break;
		default:
			// Unknown types leave both sub-views as they were.
			break;
		}
	}

	protected override void SetAsUnitCard(Info_Char.Master_Char sCharInfo, ref int iCost, ref bool bSummoner)
	{
		_Item.SetActive(false);
		_Card.SetData(sCharInfo, Tex_Item);
	}
	
	protected override void SetAsSpellCard(Info_Spell.Master_Spell sSpellInfo, ref int iCost)
	{
		_Item.SetActive(false);
		_Card.SetData(sSpellInfo, Tex_Item);
	}
	
	protected override void SetCardCommon(bool bActiveColor, int iCost, bool bSummoner = false)
	{

	}

	/// <summary>
	/// Used for EMPTY and for every failed lookup: the card sub-view is hidden and the item
	/// sub-view is shown empty.
	/// </summary>
	private void makeEmptySlot()
	{
		_Card.SetActive(false);
		_Item.SetDataEmpty(Tex_Item);
	}
}
