/*
 * Shows the details of the selected excavation slot. Init registers SetSelectExcavationInfo as the
 * screen's select callback, an untimed refresh callback that recounts the remaining time every
 * second, and a slot click callback that forwards to the user slot. The selected slot's first farm
 * entry is cached in m_ExcavationInfo and passed by ref to the serialized Excavation_On_Data
 * struct, which fills the icon, total, speed and time labels.
 */
using System;

using UnityEngine;

using BrivaFen;

public class UI_Explore_Excavation_Select_Info : CachingMonoBehaviour
{
	#region Subclass

	[Serializable]
	struct Excavation_On_Data
	{
		[SerializeField] GameObject root;

		[SerializeField] UITexture Tex_Type;
		[SerializeField] UILabel Label_TotalValue;
		[SerializeField] UILabel Label_Speed;
		[SerializeField] UILabel Label_NeedTime;

		public void Destroy()
		{
			root			= null;
			Tex_Type		= null;
			Label_TotalValue= null;
			Label_Speed 	= null;
			Label_NeedTime	= null;
		}

		public void SetActive( bool bActive )
		{
			root.SetActive( bActive );
		}

		public void SetExcavationInfo( ref SFarmUser farmUser )
		{
			IconUtil.SetExploreTimeTypeIcon( farmUser.byExplore_FarmType, farmUser.byExplore_FarmTime, Tex_Type );
			Util.SetLabelTextAsSortOfMoney( Label_TotalValue, farmUser.iValue );

			// Farm type 0 shows the hourly value with comma grouping; every other type shows the
			// raw number.
			if( farmUser.byExplore_FarmType == 0 )
			{
				string strConvNumber = Util.ConvNumberToStringWithComma(farmUser.iValuePerHour);
				Label_Speed.text = string.Format( "{0}/{1}", strConvNumber, MonoSingleton< Info_Manager >.instance.String.GetString( "Info15" ) );
			}
			else
			{
				Label_Speed.text = string.Format( "{0}/{1}", farmUser.iValuePerHour, MonoSingleton< Info_Manager >.instance.String.GetString( "Info15" ) );
			}
			
			RefreshExcavationTime( ref farmUser );
		}

		public void RefreshExcavationTime( ref SFarmUser farmUser )
		{
			// A slot with no matched user keeps whatever time text it already had.
			if( farmUser.lUser_UID <= 0 )
			{
				return;
			}

			DateTime dtEndTime = TimeManager.UNIXtoDateTime( farmUser.iFarmEndTime );

			if( dtEndTime > MonoSingleton< TimeManager >.instance.dtServerTime )
			{
				TimeSpan RemainTime = dtEndTime - MonoSingleton< TimeManager >.instance.dtServerTime;
				// TimeSpan.ToString gives a [d.]hh:mm:ss form, with fractional seconds when
				// present.
				Label_NeedTime.text = RemainTime.ToString();
			}
			else
			{
				Label_NeedTime.text = MonoSingleton< Info_Manager >.instance.String.GetString( "Deck14" );
			}
		}
	}

	#endregion

	#region MemberVariable

	[SerializeField] UI_Explore_Excavation_UserSlot UserSlot;

	/// <summary>
	/// A struct field, so calling its methods changes this field in place rather than a copy;
	/// OnDestroy relies on that to clear its references.
	/// </summary>
	[SerializeField] Excavation_On_Data Excavation_On;
	[SerializeField] GameObject Excavation_Off;

	#endregion

	#region MemberProperty

	SFarmUser m_ExcavationInfo;

	#endregion

	public void Init( UI_Explore_Excavation uiExcavation )		// 초기화
	{
		uiExcavation.SetSelectedEventMethod( SetSelectExcavationInfo );
		uiExcavation.AddRefreshTimeInfoMethod( RefreshExcavationTime );
		uiExcavation.SetExcavationSlotClickEventMethod( OnExcavationSlotClickEvent );
	}

	protected override void OnDestroy()
	{
		Excavation_On.Destroy();
		Excavation_Off = null;
		UserSlot = null;

		base.OnDestroy();
	}

	public void SetSelectExcavationInfo( byte	byExcavationSlot )		// 선택한 슬롯 상황에 따른 UI 설정(activelist num 0 ~ 4)
	{
		var list = MonoSingleton< Info_Manager >.instance.Explore.GetDiscoverInfo( byExcavationSlot );

		bool bActive = ( null != list );
		// The off panel and the on panel are shown exclusively, decided only by whether the slot
		// has discover info.
		Excavation_Off.SetActive( false == bActive );
		Excavation_On.SetActive( bActive );

		if( bActive )
		{
			m_ExcavationInfo = list[ 0 ];
			SetExcavationInfo();
		}
		
		if( null != list && list.Count > 0 )
		{
			UserSlot.SetUserInfo( list[ 0 ] );
		}
		else
		{
			// A default SFarmUser has a zero user UID, which the user slot treats as unmatched.
			UserSlot.SetUserInfo( new SFarmUser() );
		}
	}

	public void OnExcavationSlotClickEvent( )
	{
		UserSlot.OnClickExcavationSlot( );
	}

	void SetExcavationInfo()
	{
		Excavation_On.SetExcavationInfo( ref m_ExcavationInfo );
	}

	void RefreshExcavationTime()
	{
		Excavation_On.RefreshExcavationTime( ref m_ExcavationInfo );
	}
}
