/*
 * Drives the excavation screen. Awake publishes the instance as Current and wires the info panel's
 * callbacks before the slot list builds its slots. OpenExcavation refreshes every slot, selects
 * one and starts a one-second timer loop. Selection goes through SelectSlot, whose setter moves
 * the slot arrows and then calls the registered select callback. Slots and the info panel share
 * one dictionary of time callbacks that RefreshTimeInfo runs each second, and disabling the object
 * stops the loop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrivaFen;

public class UI_Explore_Excavation : CachingMonoBehaviour
{
	public delegate void RefreshSelectedSlotEvent( byte idxSelectedSlot );

	public delegate void SlotClickEvent();

	public delegate void RefreshMethod();



	#region MemberVariable

	[SerializeField]
	UI_Explore_Excavation_SlotList Excavation_SlotList;

	[SerializeField]
	UI_Explore_Excavation_Select_Info Excavation_Select_Info;

	[SerializeField]
	UI_TooltipGuildEtcBuff		_uiGuildBuffTooltip;

	RefreshSelectedSlotEvent	_selectEvent = null;
	SlotClickEvent				_clickEvent = null;

	byte			bySelectedSlot = 0;

	/// <summary>
	/// Keyed by delegate, so registering the same method of the same object again overwrites its
	/// entry instead of adding one. A default DateTime (zero ticks) means call on every tick; any
	/// other value is the end time at which to call once and then drop the entry.
	/// </summary>
	Dictionary<RefreshMethod, DateTime>		dicRefreshMethod = new Dictionary<RefreshMethod, DateTime>();

	#endregion
	#region MemberProperty

	/// <summary>
	/// Set in Awake and cleared in OnDestroy; slots and the user slot reach this screen only
	/// through it.
	/// </summary>
	public static UI_Explore_Excavation Current { get; private set; }

	public byte SelectSlot
	{
		get { return bySelectedSlot; }
		set
		{ 
			bySelectedSlot = value;
			RefreshSelectedSlot();
		}
	}

	#endregion

	void Awake()
	{
		Current = this;

		Excavation_Select_Info.Init( this );
		Excavation_SlotList.Init();
	}

	protected override void OnDestroy()
	{
		Current = null;

		Excavation_SlotList = null;
		Excavation_Select_Info = null;
		_uiGuildBuffTooltip = null;

		base.OnDestroy();
	}
	
	void OnDisable()
	{
		StopRefreshTimeInfoLoop();
	}

	#region UI Excavation Method

	public void OpenExcavation( byte byForceSelSlotIndex )
	{
		SetActive( true );
		_uiGuildBuffTooltip.SetTooltip( Info_Guild.EGUILD_BUFF_TYPE_ETC_SUB.EXPLORE );
		
		// The slot list refreshes all slots first and returns the index to select; assigning it
		// through SelectSlot then moves the arrows and fires the info panel callback.
		SelectSlot = Excavation_SlotList.SetExcavationSlots( byForceSelSlotIndex );
		StartRefreshTimeInfoLoop();
	}

	public void Recv_Rpy_Explore_Farm_Reward( byte byExplore_SlotNum, List< SItem > lstReward )
	{
		Excavation_SlotList.Recv_Rpy_Explore_Farm_Reward( byExplore_SlotNum, lstReward );
	}

	public void RefreshSelectedSlot()
	{
		Excavation_SlotList.RefreshSelectedSlot( bySelectedSlot );
		
		if( _selectEvent != null )
		{
			_selectEvent( bySelectedSlot );
		}
	}

	public void SetSelectedEventMethod( RefreshSelectedSlotEvent func )
	{
		_selectEvent = func;
	}

	public void SetExcavationSlotClickEventMethod( SlotClickEvent func )
	{
		_clickEvent = func;
	}

	public void OnGuildBuffButtonPressed()
	{
		_uiGuildBuffTooltip.SetActive( true );
	}

	public void OnGuildBuffButtonReleased()
	{
		_uiGuildBuffTooltip.SetActive( false );
	}
	
	public void OnClickMoveLeftSlot()
	{
		int newSel = bySelectedSlot - 1;

		if( newSel < 0 )
		{
			// Wraps from the first slot to the last usable one, e.g. with iMax_Cave_Cnt 3, moving
			// left from 0 selects 2.
			newSel = MonoSingleton< Info_Manager >.instance.VIP.GetVIPInfo().iMax_Cave_Cnt - 1;
		}
		
		SelectSlot = (byte)newSel;
	}

	public void OnClickMoveRightSlot()
	{
		int newSel = bySelectedSlot + 1;

		// Wraps past the last usable slot back to 0, e.g. with iMax_Cave_Cnt 3, moving right from
		// 2 selects 0.
		if( newSel > MonoSingleton< Info_Manager >.instance.VIP.GetVIPInfo().iMax_Cave_Cnt - 1 )
		{
			newSel = 0;
		}
		
		SelectSlot = (byte)newSel;
	}

	public void OnClickExcavationSlot( byte idxSlot )
	{
		SelectSlot = idxSlot;

		if( _clickEvent != null )
		{
			_clickEvent();
		}
	}

	public void AddRefreshTimeInfoMethod( RefreshMethod func, long lEndTime = -1 )
	{
		if( dicRefreshMethod.ContainsKey( func ) )
		{
			if( lEndTime != -1 )
			{
				dicRefreshMethod[ func ] = TimeManager.UNIXtoDateTime( lEndTime );
			}
			else
			{
				dicRefreshMethod[ func ] = new DateTime();
			}
		}
		else
		{
			if( lEndTime != -1 )
			{
				dicRefreshMethod.Add( func, TimeManager.UNIXtoDateTime( lEndTime ) );
			}
			else
			{
				dicRefreshMethod.Add( func, new DateTime() );
			}
		}
	}
	#endregion

	#region Invoke

	void StartRefreshTimeInfoLoop()
	{
		// IsInvoking with no argument checks for any pending invoke on this component, so
		// reopening while the loop runs does not start a second one.
		if( false == IsInvoking() )
		{
			// The first call is immediate, then one every second.
			InvokeRepeating( "RefreshTimeInfo", 0f, 1f );
		}
	}

	void StopRefreshTimeInfoLoop()
	{
		CancelInvoke();
	}

	void RefreshTimeInfo()
	{
		Dictionary< RefreshMethod, DateTime >.Enumerator it = dicRefreshMethod.GetEnumerator();

		List< RefreshMethod > lstDeleteKey = new List<RefreshMethod>();

		while( it.MoveNext() )
		{
			bool bUse = false == ( it.Current.Value.Ticks <= 0 );

			if( bUse == true )
			{
				if( it.Current.Value <= MonoSingleton< TimeManager >.instance.dtServerTime )
				{
					it.Current.Key();
					// Keys are collected and removed after the loop because removing from the
					// dictionary while enumerating it would throw.
					lstDeleteKey.Add( it.Current.Key );
				}
			}
			else
			{
				it.Current.Key();
			}
		}

		for( int i=0; i<lstDeleteKey.Count; ++i )
		{
			dicRefreshMethod.Remove( lstDeleteKey[ i ] );
		}
	}

	#endregion
}
