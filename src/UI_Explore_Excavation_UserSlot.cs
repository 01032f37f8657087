/*
 * Shows the user matched to the selected excavation slot and handles clicks on it. A positive user
 * UID opens the matched-user popup for the selected slot. Otherwise, if the selected slot has no
 * discover info yet, a click starts registration by opening the type-select popup, or a VIP-grade
 * popup for the fifth slot when fewer than five caves are allowed.
 */
using System;
using UnityEngine;

public class UI_Explore_Excavation_UserSlot : CachingMonoBehaviour
{
	[SerializeField] UITexture  Tex_Icon;
    [SerializeField] UITexture  Tex_Frame;
	[SerializeField] UILabel    Label_Text;
	[SerializeField] UISprite	Sprite_Lock;

	BrivaFen.SFarmUser sUserInfo;

	protected override void OnDestroy()
	{
		Tex_Icon = null;
		Tex_Frame = null;
		Label_Text = null;
		Sprite_Lock = null;

		base.OnDestroy();
	}

	// 매칭 유저 정보 
	public void SetUserInfo( BrivaFen.SFarmUser farmUser )
	{
		sUserInfo = farmUser;

		bool bActive = ( sUserInfo.lUser_UID > 0 );

		IconUtil.SetCharIcon( Tex_Icon, sUserInfo.iCharIconPID, false );
		
		if( bActive )
		{
			IconUtil.SetItemIcon( Tex_Frame, null, sUserInfo.iFrameIconPID, null, null );
			Tex_Frame.color = Color.white;
			Label_Text.enabled = false;
			Sprite_Lock.enabled = false;
		}
		else
		{
			IconUtil.SetItemIcon( Tex_Frame, null, 9001 );
			
			Tex_Frame.color = new Color32( 100, 100, 100, 255 );
			
			// Reads the screen's current selection rather than a parameter; when reached through
			// the SelectSlot setter the new index is already stored.
			bool hasDiscover = null != MonoSingleton< Info_Manager >.instance.Explore.GetDiscoverInfo( UI_Explore_Excavation.Current.SelectSlot );
			// 채굴 사용설정해서 매칭 대기 상태
			if( false == hasDiscover )
			{
				Sprite_Lock.enabled = false;
				Label_Text.enabled = true;
				Label_Text.text = MonoSingleton< Info_Manager >.instance.String.GetString( "Explore5" );
			}
		}
	}

    void openDiscoverInfo()
    {
		bool hasDiscover = null != MonoSingleton< Info_Manager >.instance.Explore.GetDiscoverInfo( UI_Explore_Excavation.Current.SelectSlot );
		// 채굴 매칭 완료 : 매칭 재신청 가능 상태
		if( hasDiscover ) 
		{
			return;
		}

		// Index 4 is the fifth slot, which needs a VIP cave count of at least 5.
		bool bIs5Slot = 4 == UI_Explore_Excavation.Current.SelectSlot;
		bool bOpen5Slot = 5 <= MonoSingleton< Info_Manager >.instance.VIP.GetVIPInfo().iMax_Cave_Cnt;
		if( bIs5Slot && !bOpen5Slot )
		{
			int needGrade = Info_Manager.instance.VIP.GetNeedVIPGrade( Info_VIP.EVIP_TYPE.USE_CAVE_COUNT, 4 );
			MonoSingleton< UI_PopupManager >.instance.OpenNeedVIPGrade( needGrade, null );
		}
		else
		{
			MonoSingleton<Info_Manager>.instance.Explore.SetRegDiscoverSlot( UI_Explore_Excavation.Current.SelectSlot );
			MonoSingleton< PanelManager >.instance.Explore.script_Popup.OpenSelectTypePop();
		}
	}

	// 슬롯 활성타입 따른 클릭처리
	public void OnClick()
	{
		if( sUserInfo.lUser_UID > 0 )
		{
			MonoSingleton<Info_Manager>.instance.Explore.SetRegDiscoverSlot( UI_Explore_Excavation.Current.SelectSlot );
			MonoSingleton< UI_PopupManager >.instance.Popup_MatchUser.SetPopup( sUserInfo, Info_Map.EGAME_MODE_TYPE.EXPLORE );
		}
		else
		{
			openDiscoverInfo();
		}
	}

	public void OnClickExcavationSlot()
	{
		// Called through the screen's slot-click callback, so clicking a slot in the list only
		// opens registration when no user is matched.
		if( sUserInfo.lUser_UID <= 0 )
		{
			openDiscoverInfo();
		}	
	}
}
