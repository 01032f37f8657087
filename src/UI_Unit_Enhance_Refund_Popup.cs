/*
 * Popup listing up to three refunded items. Awake caches three fixed slots named Slot_0 to Slot_2.
 * OpenRefundPopup sizes the backgrounds to the item count, moves the title and OK button to the
 * new edges, fills the slots and records each item as owned.
 */
using UnityEngine;
using System.Collections.Generic;
using BrivaFen;

public class UI_Unit_Enhance_Refund_Popup : PopupBase 
{
	/// <summary>
	/// Wraps one slot's widgets, which are looked up once by fixed child paths.
	/// </summary>
	class CRefund_Item
	{
		Transform trans_ItemSlot;
		GameObject gSlot;
		UITexture Tex_Item;
		UITexture Tex_Frame;
		UILabel Label_Name;
		UILabel Label_Qty;
		
		public CRefund_Item(Transform _trans_Slot)
		{
			trans_ItemSlot = _trans_Slot;
			gSlot = trans_ItemSlot.gameObject;
			Tex_Item = trans_ItemSlot.FindChild("Icon/Tex_Item").GetComponent<UITexture>();
			Tex_Frame = trans_ItemSlot.FindChild("Icon/Tex_Frame").GetComponent<UITexture>();
			Label_Name = trans_ItemSlot.FindChild("Label_Name").GetComponent<UILabel>();
			Label_Qty = trans_ItemSlot.FindChild("Label_Qty").GetComponent<UILabel>();

		}

		public void Dispose()
		{
			trans_ItemSlot = null;
			Tex_Item = null;
			Tex_Frame = null;
			Label_Name = null;
			Label_Qty = null;
		}

		public void SetSlot(SItem _sItemInfo)
		{
			// A PID of -1 marks an unused slot, as built by SetRefundItemInfo.
			if ( _sItemInfo.iPID == -1 ) {
				gSlot.SetActive(false);
			}
			else
			{
				Info_Item.Master_Item sMasterItemData;
				if( MonoSingleton<Info_Manager>.instance.Item.TryGetItem(_sItemInfo.iPID, out sMasterItemData) )
				{
					IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _sItemInfo.iPID, null, null);
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Name, sMasterItemData.Name);

					int _iHaveQty = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(_sItemInfo.iPID);
					// Shows iQty minus the count currently owned, padded to at least two digits;
					// for example, iQty 5 with 2 owned shows X 03.
					Label_Qty.text = string.Format("X {0:00}", _sItemInfo.iQty - _iHaveQty);
					
					gSlot.SetActive(true);
				}
				else
				{
					gSlot.SetActive(false);
				}
			}
		}

		public void SetPosition(Vector3 _vec_Pos)
		{
			trans_ItemSlot.localPosition = _vec_Pos;
		}

	}

	UILabel Label_Title;

	Transform trans_Title;
	Transform trans_OkButton;

	UISprite Sprite_MainBackground;
	UISprite Sprite_ItemBackground;


	List<CRefund_Item> lstRefundItem = new List<CRefund_Item>();


	void Awake()
	{
		Transform trans = cachingTR;
		Transform trans_ItemSlot = trans.FindChild("ItemSlot");

		trans_Title = trans.FindChild("Label_Title");
		Label_Title = trans_Title.GetComponent<UILabel>();

		trans_OkButton = trans.FindChild("Button_Ok");

		Sprite_MainBackground = trans.FindChild("Background").GetComponent<UISprite>();
		Sprite_ItemBackground = trans_ItemSlot.FindChild("Background").GetComponent<UISprite>();

		string _strSlotName = "Slot_";
		for(int i = 0; i < 3; ++i)
		{
			lstRefundItem.Add(new CRefund_Item(trans_ItemSlot.FindChild(string.Format("{0}{1}", _strSlotName, i))));
		}

		SetActive(false);
	}

	protected override void OnDestroy()
	{
		Util.ListDeleteAll(lstRefundItem);
		lstRefundItem = null;
		Label_Title = null;
		trans_Title = null;
		trans_OkButton = null;
		Sprite_MainBackground = null;
		Sprite_ItemBackground = null;

		base.OnDestroy();
	}

	public void OpenRefundPopup(List<SItem> _lstRefund)
	{
		// An empty list returns before any layout, so the popup stays hidden.
		if(_lstRefund.Count == 0) return;
		SetSize(_lstRefund.Count);
		SetRefundItemInfo(_lstRefund);
		gameObject.SetActive(true);
	}

	public override void ClosePopup()
	{
		base.ClosePopup();
	}

	void SetSize(int iCount)
	{
		// Each item adds 100 to both heights; for example, 2 items give a main background of 292
		// and an item background of 208.
		int _iHeight = 92 + 100 * iCount;
		int _iBackHeight = 8 + 100 * iCount;

		Sprite_MainBackground.SetDimensions(Sprite_MainBackground.width, _iHeight);
		Sprite_ItemBackground.SetDimensions(Sprite_MainBackground.width, _iBackHeight);
		SetPosition(iCount);
	}

	void SetPosition(int iCount)
	{
		// Reads the height just set by SetSize. The title sits 36 below the top edge and the OK
		// button 44 below the bottom edge; for example, a height of 292 puts them at 110 and -190.
		int _iPos = Sprite_MainBackground.height / 2 - 36;
		int _iPos2 = -(Sprite_MainBackground.height / 2 + 44);
		trans_Title.localPosition = new Vector3(trans_Title.localPosition.x, _iPos);
		trans_OkButton.localPosition = new Vector3(trans_OkButton.localPosition.x, _iPos2);
	}

	void SetRefundItemInfo(List<SItem> _lstRefund)
	{
		int _iHeight = 0;
		// The starting offset centres the rows, which step down 100 each: 2 items sit at 50 and
		// -50, and 3 at 100, 0 and -100. Counts above 3 log an error, start at 0 and fill only
		// three slots.
		switch (_lstRefund.Count)
		{
		case 1:
			_iHeight = 0;
			break;
		case 2:
			_iHeight = 50;
			break;
		case 3:
			_iHeight = 100;
			break;
		default:
			Debug.LogError("error : UI_Unit_Enhance_Refund_Popup 's method SetRefundItemInfo failed. List count overflow");
			break;
		}

		for(int i = 0; i < 3; ++i)
		{
			if (_lstRefund.Count > i)
			{
				lstRefundItem[i].SetSlot(_lstRefund[i]);
				// Recorded after SetSlot, so that slot's quantity is computed from the owned count
				// before this refund.
				MonoSingleton<Info_Manager>.instance.Item.SetHaveItem(_lstRefund[i]);
			}
			else
			{
				SItem _sBlankSlot = new SItem();
				_sBlankSlot.iPID = -1;
				lstRefundItem[i].SetSlot(_sBlankSlot);
			}
			lstRefundItem[i].SetPosition(new Vector3(0, _iHeight));
			_iHeight -= 100;
		}
	}
}
