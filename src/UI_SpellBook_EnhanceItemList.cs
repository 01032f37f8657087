/*
 * Lays out the items an enhance step needs as a centered row of reusable slots, each showing an
 * icon, a frame, the required count and the owned count. The slots are built through the base
 * list's Create callback on the first SetNeedItem call and reused on later calls. The base class
 * supplies the start X and the spacing, and slots beyond the needed count are hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_SpellBook_EnhanceItemList : FlexibleList2D
{
	/// <summary>
	/// Caches one slot object's widgets by child path. The children Tex_Icon, Tex_Frame and Qty,
	/// with Label_NeedQty and Label_HaveQty under Qty, must exist in the prefab.
	/// </summary>
	class NeedItemSlot 
	{
		GameObject goItem;
		Transform trItem;

		UITexture Tex_Icon = null;
		UITexture Tex_Frame = null;
		UILabel Label_NeedQty = null;
		UILabel Label_HaveQty = null;

		public NeedItemSlot(GameObject go) 
		{
			goItem = go;
			trItem = goItem.transform;

			Transform trQty = trItem.FindChild("Qty");

			Tex_Icon		= trItem.FindChild("Tex_Icon").GetComponent<UITexture>();
			Tex_Frame		= trItem.FindChild("Tex_Frame").GetComponent<UITexture>();
			Label_NeedQty	= trQty.FindChild("Label_NeedQty").GetComponent<UILabel>();
			Label_HaveQty	= trQty.FindChild("Label_HaveQty").GetComponent<UILabel>();
		}

		/// <summary>
		/// The owned count is read from the inventory at call time. Needing 5 while owning 3 shows
		/// "5" and "/ 3". Only the local x changes, so the prefab's y and z are kept.
		/// </summary>
		public void SetNeedItem(Info_Spell.SpellEnhanceNeedItem needItem, float x) 
		{
			SetActive(true);

			IconUtil.SetItemIcon(	Tex_Icon, 
									Tex_Frame,
									needItem.itemPID,
									null, null);

			Label_NeedQty.text = needItem.itemValue.ToString();
			Label_HaveQty.text = string.Format("/ {0}", 
				MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(needItem.itemPID) );

			Vector3 v3Pos = trItem.localPosition;
			v3Pos.x = x;

			trItem.localPosition = v3Pos;
		}

		/// <summary>
		/// Drops references only and does not destroy the slot object.
		/// </summary>
		public void Clear() 
		{
			goItem = null;
			trItem = null;

			Tex_Icon = null;
			Tex_Frame = null;
			Label_NeedQty = null;
			Label_HaveQty = null;
		}

		public void SetActive(bool bActive) 
		{
			goItem.SetActive(bActive);
		}
	}

	#region [CLASS DATA]
	List<NeedItemSlot> _arrNeedItem = null;
	#endregion

	#region [MonoBehaviour]
	protected override void OnDestroy()
	{
		if( _arrNeedItem != null ) 
		{
			foreach( var item in _arrNeedItem ) item.Clear();

			_arrNeedItem = null;
		}

		base.OnDestroy();
	}
	#endregion

	#region [CLASS PUBLIC METHOD]
	public void SetNeedItem(List<Info_Spell.SpellEnhanceNeedItem> lstNeedItem) 
	{
		if( _arrNeedItem == null ) 
		{
			// 1회 초기화.
			_arrNeedItem = new List<NeedItemSlot>();
			Create( new FlexibleList.FuncOnCreate(onCreateItemSlot) );
		}

		int numSlot = _arrNeedItem.Count;
		int numItemNeed = lstNeedItem.Count;

		// 표시될 아이템 개수에 따른 시작 위치 및 간격.
		float fStartX, fIntervalX;
		// numItemNeed is passed by ref, so the loops below use the count the helper leaves, which
		// may differ from lstNeedItem.Count.
		fStartX = GetCenterAlignStartX(numSlot, ref numItemNeed, out fIntervalX);

		// Each slot sits at start plus idx times interval. A start of -100 with an interval of 100
		// places three items at -100, 0 and 100.
		for( int idx = 0; idx < numItemNeed; ++idx ) 
		{
			_arrNeedItem[idx].SetNeedItem(lstNeedItem[idx], fStartX);
			fStartX += fIntervalX;
		}

		for( int idx = numItemNeed; idx < numSlot; ++idx ) 
			_arrNeedItem[idx].SetActive(false);
	}

	void onCreateItemSlot(int idxSlot, GameObject go) 
	{
		// Slots are appended in creation order, so list index equals slot index.
		_arrNeedItem.Add( new NeedItemSlot(go) );
	}
	#endregion
}
