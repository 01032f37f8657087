/*
 * Builds and manages the row of excavation slots. Init clones the prefab under each position
 * object in list order, so a slot's number is its position index, then hides the prefab. The other
 * methods refresh all slots, choose the initial selection, move the arrows and route reward
 * replies to a slot by number, ignoring numbers out of range.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using BrivaFen;

public class UI_Explore_Excavation_SlotList : CachingMonoBehaviour
{
	[SerializeField]
	GameObject _prefab;

	[SerializeField]
	List< GameObject > _slotPosList = new List<GameObject>();

	List< UI_Explore_Excavation_Slot > _lstSlot     = new List<UI_Explore_Excavation_Slot>();
	
	// initialize : generate slots
	public void Init()
	{
		var it = _slotPosList.GetEnumerator();
		
		while( it.MoveNext() )
		{
			GameObject go = NGUITools.AddChild( it.Current, _prefab );
			UI_Explore_Excavation_Slot slot = go.GetComponent< UI_Explore_Excavation_Slot >();
			slot.InitSlot((byte)_lstSlot.Count);
			_lstSlot.Add( slot );
		}
		_prefab.SetActive( false );
	}

	protected override void OnDestroy()
	{
		_slotPosList.Clear();
		_slotPosList = null;

		_lstSlot.Clear();
		_lstSlot = null;

		base.OnDestroy();
	}

	public byte SetExcavationSlots( byte byForceSelSlotIndex )
	{
		var it = _lstSlot.GetEnumerator();
		
		while( it.MoveNext() )
		{
			it.Current.RefreshExcavationSlot();
		}

		byte byTargetSel = byForceSelSlotIndex;
		
		// A forced index that is out of range or points at a slot without a matched user is
		// replaced by the first matched slot; FindIndex gives -1 when there is none, clamped to 0.
		// E.g. UIDs [0, 0, 7] with forced 0 select 2.
		if( byTargetSel >= _lstSlot.Count || _lstSlot[ byTargetSel ].m_sInfo.lUser_UID <= 0 )
		{
			byTargetSel = (byte)Mathf.Max( 0, _lstSlot.FindIndex( ( UI_Explore_Excavation_Slot slot ) => 
			                    {
									return slot.m_sInfo.lUser_UID > 0; 
			                    }) );
		}

		return byTargetSel;
	}

	public UI_Explore_Excavation_Slot FindExcavationSlotObject( byte idxSlot )
	{
		return idxSlot < _lstSlot.Count ? _lstSlot[ idxSlot ] : null;
	}

	public void RefreshSelectedSlot( byte idxSelSlot )
	{
		byte byCount = ( byte )_lstSlot.Count;
		
		for( byte i=0; i<byCount; ++i )
		{
			_lstSlot[ i ].SetArrow( i == idxSelSlot );
		}
	}

	public void Recv_Rpy_Explore_Farm_Reward( byte byExplore_SlotNum, List< SItem > lstReward )
	{
		if( byExplore_SlotNum < _lstSlot.Count )
		{
			_lstSlot[ byExplore_SlotNum ].Recv_Rpy_Explore_Farm_Reward( lstReward );
		}
	}
}
