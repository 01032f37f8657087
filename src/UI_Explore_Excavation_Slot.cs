/*
 * One excavation slot in the list: it reads its farm entry by slot number, shows the type icon, a
 * progress effect while running, and a reward box once the end time passes. RefreshExcavationSlot
 * registers SetExcavationSlotState with the screen's timer at the farm's end time, so the slot
 * flips to complete without another request. Clicks go through a reward-box state machine:
 * Rewardable sends a reward request, the reply plays the box animation, and its completion resets
 * the state and re-reads the slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrivaFen;


public class UI_Explore_Excavation_Slot : CachingMonoBehaviour
{

	#region sub class

	enum E_RewardBoxState : int
	{
		None,					// normal
		Rewardable,				// complete , default state
		SendReward,				// send reward protocol
		RecvRewardAndPlayOpenEfx	// recv reward protocol & play open efx above the reward box
	}

	#endregion

	#region member variable
	[SerializeField]
	UISprite SlotGround;

	[SerializeField]
	GameObject SelectArrow;

	[SerializeField]
	UITexture SlotIcon;

	[SerializeField]
	UI_Explore_RewardBox RewardBox;

	[SerializeField]
	UI_Explore_Excavation_Slot_EffectIcon EffectIcon;
	#endregion

	#region member property
	byte m_bySlotNum;
	public BrivaFen.SFarmUser m_sInfo { get; private set ; }
	E_RewardBoxState _rewardBoxState = E_RewardBoxState.None ;

	#endregion

	protected override void OnDestroy()
	{
		SlotGround = null;
		SelectArrow = null;
		SlotIcon = null;
		RewardBox = null;
		EffectIcon = null;

		base.OnDestroy();
	}
	public void InitSlot( byte bySlotNum )
	{
		m_bySlotNum = bySlotNum;
	}

	/// <summary>
	/// 채굴 슬롯 상태 갱신
	/// </summary>
	public  void RefreshExcavationSlot()
	{
		var list = MonoSingleton< Info_Manager >.instance.Explore.GetDiscoverInfo(m_bySlotNum);
		long endTime = -1;

		if( null != list )
		{
			m_sInfo = list[ 0 ];
			endTime = m_sInfo.iFarmEndTime;
			// Registered with the end time, so the screen calls SetExcavationSlotState once when
			// server time reaches it and then drops the entry.
			UI_Explore_Excavation.Current.AddRefreshTimeInfoMethod( SetExcavationSlotState, endTime );
		}
		else
		{
			m_sInfo = new BrivaFen.SFarmUser();
		}
		
		SetExcavationSlotState();
	}

	public void SetExcavationSlotState()
	{
		SetUseAbleState();

		if( m_sInfo.lUser_UID <= 0 )
		{
			SlotIcon.enabled = false;
			EffectIcon.SetActive( false );
			RewardBox.SetActive( false );
			_rewardBoxState = E_RewardBoxState.None;
		}
		else
		{
			DateTime dtEndTime = TimeManager.UNIXtoDateTime( m_sInfo.iFarmEndTime );
			bool bComplete = dtEndTime <= MonoSingleton<TimeManager>.instance.dtServerTime;
			SlotIcon.enabled = true;
			IconUtil.SetExploreTypeIcon( SlotIcon, m_sInfo.byExplore_FarmType, bComplete );
			// The effect object is toggled before setting its character icon because that call
			// returns early while the object is inactive; on completion the icons keep their
			// previous state.
			EffectIcon.SetActive( false == bComplete );
			EffectIcon.SetExplore_TypeChar_Icon( (Info_Explore.EDISCOVER_TYPE) m_sInfo.byExplore_FarmType );
			RewardBox.SetActive( bComplete );
			_rewardBoxState = bComplete ? E_RewardBoxState.Rewardable : E_RewardBoxState.None;
		}
	}

	void SetUseAbleState()
	{
		// Slots with an index below the VIP cave count are usable and drawn white, others grey;
		// e.g. a count of 3 leaves slots 3 and 4 grey. OnClick reads this colour back as the
		// usable flag.
		bool bActive = MonoSingleton< Info_Manager >.instance.VIP.GetVIPInfo().iMax_Cave_Cnt > m_bySlotNum;

		if( bActive )
		{
			SlotGround.color = Color.white;
		}
		else
		{
			SlotGround.color = new Color32( 100, 100, 100, 255 );
		}
	}

	public void SetArrow( bool bActive )
	{
		SelectArrow.SetActive( bActive );
	}

	void OnClick()
	{
		// While the state is SendReward or RecvRewardAndPlayOpenEfx clicks do nothing, so clicking
		// cannot send a second request before the reply arrives.
		if( E_RewardBoxState.None != _rewardBoxState )
		{
			if( _rewardBoxState == E_RewardBoxState.Rewardable )
			{
				// send reward protocol [ button disable ]
				_rewardBoxState = E_RewardBoxState.SendReward;
				Singleton< NetManager_GS >.instance.Send_Req_Explore_Farm_Reward( m_bySlotNum );
			}
		}
		else if( SlotGround.color != Color.white )
		{
			int needGrade = Info_Manager.instance.VIP.GetNeedVIPGrade( Info_VIP.EVIP_TYPE.USE_CAVE_COUNT, m_bySlotNum );
			MonoSingleton< UI_PopupManager >.instance.OpenNeedVIPGrade( needGrade, null );
		}
		else
		{
			UI_Explore_Excavation.Current.OnClickExcavationSlot( m_bySlotNum );
		}
	}

	/// <summary>
	/// 채굴 보상정보 받았을 때 
	/// </summary>
	public void Recv_Rpy_Explore_Farm_Reward( List< SItem > lstReward )
	{
		_rewardBoxState = E_RewardBoxState.RecvRewardAndPlayOpenEfx ;
		// The box calls onRewardBoxPlayDone when its open effect finishes, which resets the state
		// and reloads the slot data.
		RewardBox.SetRewardBox( lstReward, () => { onRewardBoxPlayDone(); } ); // reward box set
		RewardBox.PlayRewardBox(); // play rewardbox open efx

		
		// 선택된 슬롯 갱신
		UI_Explore_Excavation.Current.RefreshSelectedSlot();
		
	}
	
	void onRewardBoxPlayDone()
	{
		_rewardBoxState = E_RewardBoxState.None;
		RefreshExcavationSlot();
	}
}
