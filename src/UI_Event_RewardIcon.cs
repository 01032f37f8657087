/*
 * Draws one event reward as either an item icon or a card. SetRewardIcon picks the display from
 * the reward's object type: a card reward hides the item icon and shows the card if its character
 * data is found, and an item reward fills the item icon and hides the card.
 */
using UnityEngine;
using BrivaFen;
using System;

public class UI_Event_RewardIcon : CachingMonoBehaviour {
	[Serializable]
	private struct SItemInfo_Icon
	{
		[SerializeField]
		private GameObject gItemInfo_Icon;
		[SerializeField]
		private UISprite Sprite_Piece;
		[SerializeField]
		private UILabel Label_Qty;
		[SerializeField]
		private UITexture Tex_Item;
		[SerializeField]
		private UITexture Tex_Frame;

		public void Init(Transform _trans)
		{
			gItemInfo_Icon = _trans.gameObject;
			Sprite_Piece = _trans.FindChild("Sprite_Piece").GetComponent<UISprite>();
			Label_Qty = _trans.FindChild("Label_Qty").GetComponent<UILabel>();
			Tex_Item = _trans.FindChild("Tex_Item").GetComponent<UITexture>();
			Tex_Frame = _trans.FindChild("Tex_Frame").GetComponent<UITexture>();
		}

		public void Dispose()
		{
			gItemInfo_Icon = null;
			Sprite_Piece = null;
			Label_Qty = null;
			Tex_Item = null;
			Tex_Frame = null;
		}

		public void SetItemInfo_Icon(int iPID, int iQty)
		{
			Info_Item.Master_Item _item = null;
			// An unknown item id hides the whole icon; otherwise the texture, type sprite and a
			// quantity label such as "x5" are filled in.
			if (!MonoSingleton<Info_Manager>.instance.Item.TryGetItem(iPID, out _item) )
			{
				gItemInfo_Icon.SetActive(false);
				return;
			}
			
			IconUtil.SetItemIcon(Tex_Item, Tex_Frame, iPID);
			IconUtil.SetItemTypeIcon(Sprite_Piece, _item);
			Label_Qty.text = string.Format("x{0}",iQty);
			gItemInfo_Icon.SetActive(true);
		}

		public void SetActive(bool bActive)
		{
			gItemInfo_Icon.SetActive(bActive);
		}
	}
	[SerializeField]
	private SItemInfo_Icon sItemInfo;
	
	[SerializeField]
	private SRCardObjectCreator sCardInfo;
	
	protected override void OnDestroy () {
		sItemInfo.Dispose();
		base.OnDestroy();
	}
	
	public void SetRewardIcon(SEvent_Reward_Value _reward)
	{
		// For a card reward this draws the card; for any other type it returns false without
		// changing anything.
		SetCardInfo_Icon(_reward);

		// Object types other than CARD and ITEM leave both displays as they were.
		switch((Def.EOBJECT_TYPE)_reward.byObj_Type)
		{
		case Def.EOBJECT_TYPE.CARD:
			sItemInfo.SetActive(false);
			if(!SetCardInfo_Icon(_reward))
				sCardInfo.SetActive(false);
			break;
		case Def.EOBJECT_TYPE.ITEM:
			sItemInfo.SetItemInfo_Icon(_reward.iPID, _reward.iQty);
			sCardInfo.SetActive(false);
			break;
		}
	}
	
	private bool SetCardInfo_Icon(SEvent_Reward_Value _reward)
	{
		// Returns false for non-card rewards or unknown character ids, leaving sCardInfo
		// unchanged; the caller hides the card when it gets false.
		if (_reward.byObj_Type != (byte)Def.EOBJECT_TYPE.CARD)	return false;

		Info_Char.Master_Char _char = null;
		if (!MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(_reward.iPID, out _char) )
			return false;
		
		sCardInfo.SetCardData(SRCardObject.ECARD_TYPE.INVENTORY, _char.PID, 1, (byte)0, _char.byFirstEvolution, true);
		sCardInfo.SetActive(true);
		return true;
	}
}
