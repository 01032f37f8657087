/*
 * Drives the base-info area of a unit screen: a preview character, the equip slot list, enhance
 * and evolution buttons with their glow effects, summon-stone progress and floating stat text.
 * InitObject must run once first; it builds the effect groups from child objects and hides the
 * panel. SetBaseInfo then binds a card, and RefreshBaseInfo fills labels, buttons and glows and
 * raises lobby navigation conditions. Server replies play put-on, enhance or evolution effects and
 * queue stat strings in lstState, which a coroutine shows one at a time; EndEnhanceEffect restores
 * touch and opens the level-up popup chosen by the last effect played.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using Def;

using BrivaFen;

public class UI_Unit_BaseInfo : CachingMonoBehaviour
{
	/// <summary>
	/// Each value indexes sEffectObject, and END is used as that array's length.
	/// </summary>
	public enum EUNIT_PANEL_EFFECT : byte
	{
		EVOLUTION_ABLE = 0,
		EVOLUTION_ON = 1,
		ENHANCE_ABLE = 2,
		ENHANCE_ON = 3,
		ITEM_ABSORB = 4,

		END
	}

	#region EffectPlayStruct

	/// <summary>
	/// A group of effect objects switched together. Being a struct, it must be changed through the
	/// array element itself, as in sEffectObject[i].SetActive, or the isActive flag change is lost
	/// on a copy.
	/// </summary>
	private struct SEFFECT_OBJECT
	{
		private List<GameObject> lstEffect;
		private bool _isActive;

		public SEFFECT_OBJECT( List<GameObject> lstEfx )
		{
			lstEffect = lstEfx;

			_isActive = false;
		}

		public bool isActive
		{
			get { return _isActive; }
		}

		/// <summary>
		/// With no list nothing changes, and isActive keeps its old value.
		/// </summary>
		public void SetActive( bool bActive )
		{
			if( lstEffect == null ) return;

			_isActive = bActive;

			foreach( var item in lstEffect )
				item.SetActive( bActive );
		}
		/// <summary>
		/// Switches a single object; indices at or past the count are ignored, and the group's
		/// isActive flag is not touched.
		/// </summary>
		public void SetActive( int idxEfx, bool bActive )
		{
			if( lstEffect == null ) return;

			if( idxEfx < lstEffect.Count )
			{
				lstEffect[idxEfx].SetActive( bActive );
			}
		}

		/// <summary>
		/// Only the list is dropped; the GameObjects it held are left as they are.
		/// </summary>
		public void Destroy()
		{
			if( lstEffect != null )
			{
				lstEffect.Clear();
				lstEffect = null;
			}
		}
	}

	#endregion

	[SerializeField]
	UI_Unit_BaseInfo_EquipSlotList _uiEquipSlotList;

	[SerializeField]
	private int _charSortOrder = 1;

	/// <summary>
	/// One group per effect type, indexed by casting the enum.
	/// </summary>
	SEFFECT_OBJECT[] sEffectObject = new SEFFECT_OBJECT[(int)EUNIT_PANEL_EFFECT.END];

	[SerializeField]
	Transform trans_CharPos;
	[SerializeField]
	GameObject go_CharSprite;
	CharUI _previewChar;

	[SerializeField]
	HUDText _hudText;
	List<string> lstState = new List<string>();
	Coroutine _coRiseStatHudText;

	[SerializeField]
	Transform _trEvolutionInfo;
	/// <summary>
	/// Evolution info x position: 35 while the card can still evolve, 85 once the evolution button
	/// is hidden.
	/// </summary>
	float _defEvolutionInfoPosX = 35f;
	float _overEvolutionInfoPosX = 85f;

	[SerializeField]
	GameObject gEvolution;
	[SerializeField]
	SEVOL_STAR[]	sEvol_Star = new SEVOL_STAR [5];
	[SerializeField]
	UILabel Label_NowSummonStone;
	[SerializeField]
	UILabel Label_NeedSummonStone;
	[SerializeField]
	UIProgressBar	Bar_SummonStone;

	[SerializeField]
	UILabel	Label_Name;

	UI_Unit_CardInfoData _cardDataRef;
	[SerializeField]
	private UISprite Sprite_Enhance;
	[SerializeField]
	private UISprite Sprite_Evolution;

	[SerializeField]
	private GameObject gButton_Enhance;
	[SerializeField]
	private GameObject gButton_Evolution;
	[SerializeField]
	GameObject gButton_EquipPreview;
	[SerializeField]
	GameObject			gButton_AutoEquip;

	/// <summary>
	/// Set only by PlayEffect for ENHANCE_ON and EVOLUTION_ON; EndEnhanceEffect branches on it.
	/// </summary>
	EUNIT_PANEL_EFFECT _ePlayEffectType;

	// Equip Auto
	List<int> lst_CombineReceipe;

	/// <summary>
	/// True once InitObject has run.
	/// </summary>
	public bool initialized
	{ get { return bInit; } }

	#region UnityMethods

	protected override void OnDestroy()
	{
		_uiEquipSlotList = null;

		// Each group drops its list before the array itself is released.
		for( int i = 0; i < sEffectObject.Length; i++ )
		{
			sEffectObject[i].Destroy();
		}

		sEffectObject = null;
		trans_CharPos = null;
		go_CharSprite = null;
		_previewChar = null;
		_hudText = null;
		Util.ListDeleteAll( lstState );
		_trEvolutionInfo = null;
		gEvolution = null;
		// Star slots are cleared field by field because SEVOL_STAR is a struct held in the array.
		for( int i = 0; i < sEvol_Star.Length; i++ )
		{
			sEvol_Star[i].Sprite_Star = null;
			sEvol_Star[i].Efx_Star = null;
		}
		sEvol_Star = null;
		Label_NowSummonStone = null;
		Label_NeedSummonStone = null;
		Bar_SummonStone = null;
		Label_Name = null;
		Sprite_Enhance = null;
		Sprite_Evolution = null;
		gButton_Enhance = null;
		gButton_Evolution = null;
		gButton_EquipPreview = null;
		gButton_AutoEquip = null;
		_cardDataRef = null;

		base.OnDestroy();
	}

	#endregion

	bool bInit;
	public void InitObject()
	{
		bInit = true;

		// The slot list gets this object so its clicks can come back through OnClickEquipSlot.
		_uiEquipSlotList.Init( this );

		_previewChar = CharUI.Create( go_CharSprite );

		_hudText.SetActive( false );

		Transform ButtonEnhance = gButton_Enhance.transform;
		Transform ButtonEvolution = gButton_Evolution.transform;

		List<GameObject> lstEnhance_EvolEfx = new List<GameObject>();
		// EVOLUTION_ON and ENHANCE_ON wrap the same child object, so switching off either group
		// hides the effect for both.
		lstEnhance_EvolEfx.Add( trans_CharPos.FindChild( "efx_hero_evolution_" ).gameObject );
		sEffectObject[(int)EUNIT_PANEL_EFFECT.EVOLUTION_ON] = new SEFFECT_OBJECT( lstEnhance_EvolEfx );
		List<GameObject> lstEnhanceEfx = new List<GameObject>();
		lstEnhanceEfx.Add( trans_CharPos.FindChild( "efx_hero_evolution_" ).gameObject );
		sEffectObject[(int)EUNIT_PANEL_EFFECT.ENHANCE_ON] = new SEFFECT_OBJECT( lstEnhanceEfx );

		List<GameObject> lstAbleEnhance = new List<GameObject>();
		lstAbleEnhance.Add( ButtonEnhance.FindChild( "efx_advancement_button_on/advancement/GameObject" ).gameObject );
		lstAbleEnhance.Add( ButtonEnhance.FindChild( "efx_advancement_magic_lighting/magic_lighting/GameObject" ).gameObject );
		sEffectObject[(int)EUNIT_PANEL_EFFECT.ENHANCE_ABLE] = new SEFFECT_OBJECT( lstAbleEnhance );

		List<GameObject> lstAblEvolution = new List<GameObject>();
		lstAblEvolution.Add( ButtonEvolution.FindChild( "efx_evolution_on/evolution/GameObject" ).gameObject );
		lstAblEvolution.Add( ButtonEvolution.FindChild( "efx_move_bar/move_bar/GameObject" ).gameObject );
		sEffectObject[(int)EUNIT_PANEL_EFFECT.EVOLUTION_ABLE] = new SEFFECT_OBJECT( lstAblEvolution );

		FlexibleList3D effectList = trans_CharPos.FindChild( "efx_Absorb_List" ).GetComponent<FlexibleList3D>();
		List<GameObject> lstItemAbsorbEffect = new List<GameObject>();
		// Six absorb effects are requested; PlayEffect(ITEM_ABSORB, idxEquipSlot) switches on the
		// one at the slot's index.
		effectList.Create( 6, ref lstItemAbsorbEffect );
		sEffectObject[(int)EUNIT_PANEL_EFFECT.ITEM_ABSORB] = new SEFFECT_OBJECT( lstItemAbsorbEffect );

		// The panel stays hidden until SetBaseInfo shows it.
		this.SetActive( false );
	}
	
	public void SetBaseInfo( UI_Unit_CardInfoData cardData )
	{
		_cardDataRef = cardData;
		// Any put-on effect from the previous card is hidden before the new card is bound.
		_uiEquipSlotList.HidePutOnEffect();

		this.SetActive( true );

		// The preview character is set before RefreshBaseInfo, and any queued stat text is cleared
		// last.
		SetCharObject();
		RefreshBaseInfo();

		ClearHUDText();
	}

	public void Recv_Rpy_Item_PutOn( int iSlotNum, int iItemPID )
	{
		// Pending stat strings are dropped so only this item's strings are shown.
		ClearHUDText();
		PlayPutOnEffect( iSlotNum, iItemPID );
	}
	public void Recv_Rpy_Item_PutOn_Auto( PlayerSlotArtifactList slotList, List<int> lstPutOnSlotIndex )
	{
		ClearHUDText();

		// slotList is read by position i while the effect goes to the slot index at that position,
		// so the two lists must line up entry for entry. Example: indices {1, 4} pair slot 1 with
		// slotList[0] and slot 4 with slotList[1]; both items' strings are queued, then played
		// together.
		int cnt = lstPutOnSlotIndex.Count;
		for( int i = 0; i < cnt; i++ )
		{
			int idxSlot = lstPutOnSlotIndex[i];
			PlayPutOnEffect_Auto( idxSlot, slotList[i].iPID );
		}

		PlayRiseStatHudText();
	}

	// 강화
	public void Recv_Rpy_Card_Enhance()
	{
		// Enhance reply: refreshes the name, plays the enhance effect, refreshes slots and glows,
		// then plays the upgrade motion.
		SetCharName();
		PlayEffect( EUNIT_PANEL_EFFECT.ENHANCE_ON );
		SetEuqipItemInfo();

		PreviewChar_PlayUpgradeMotion();
	}
	
	// 진화
	public void Recv_Rpy_Card_Evolution()
	{
		// Evolution reply: refreshes summon-stone info and stars, then plays the evolution effect,
		// which also queues the stat increases.
		SetSummonStoneInfo();
		PlayEffect( EUNIT_PANEL_EFFECT.EVOLUTION_ON );

		PreviewChar_PlayUpgradeMotion();
	}

	void PreviewChar_PlayUpgradeMotion()
	{
		PreviewChar_SetMotion( SpriteAniName.E_TYPE.Social );
	}

	void PreviewChar_SetMotion( SpriteAniName.E_TYPE eMotion )
	{
		if( _previewChar != null )
		{
			_previewChar.SetMotion( eMotion );
		}
	}

	void SetCharObject()
	{
		// Nothing is drawn unless InitObject created the preview and a card is bound.
		if( _previewChar != null && _cardDataRef != null )
		{
			_previewChar.SetChar( _cardDataRef.iCardPID
								, true
								, _charSortOrder
								, SpriteAniName.E_TYPE.Social_Idle
								, false
								, null );
		}
	}

	public void CloseBaseInfo()
	{
		if( _previewChar != null )
		{
			_previewChar.Close();
		}
		this.SetActive( false );
	}

#region Set Data Methods

	public void RefreshBaseInfo()
	{
		// The equip and summon-stone refreshes must run first, because the checks below read the
		// glow flags they set.
		SetEuqipItemInfo();
		SetCharName();
		SetSummonStoneInfo();

		// Both finders return -1 when no slot qualifies.
		int iEquipSlotNum = _uiEquipSlotList.FindEquipEnableSlotIndex();
		int iItemEnhanceSlotNum = _uiEquipSlotList.FindItemEnhanceSlotIndex();

		if( iEquipSlotNum != -1 )
		{
			LobbyNaviSystem.current.OnCondition( Info_NavigationData.ECONDITION_LOBBY_TYPE.ITEM_EQUIP_ABLE_CARDINFO, iEquipSlotNum );		// 피스장착 가능
		}
		// The equip-able condition is raised even while the event system holds navigation data;
		// the other three are suppressed then.
		if( iItemEnhanceSlotNum != -1 && !MonoSingleton<EventSysManager>.instance.isHaveNaviData )
		{
			LobbyNaviSystem.current.OnCondition( Info_NavigationData.ECONDITION_LOBBY_TYPE.ITEM_ENHANCE_ABLE, iItemEnhanceSlotNum );	// 피스 강화 가능
		}

		if( sEffectObject[(int)EUNIT_PANEL_EFFECT.ENHANCE_ABLE].isActive && !MonoSingleton<EventSysManager>.instance.isHaveNaviData )
		{
			LobbyNaviSystem.current.OnCondition( Info_NavigationData.ECONDITION_LOBBY_TYPE.CHAR_ENHANCE_ABLE, -1 );					// 영웅 강화 가능
		}
		if( sEffectObject[(int)EUNIT_PANEL_EFFECT.EVOLUTION_ABLE].isActive && !MonoSingleton<EventSysManager>.instance.isHaveNaviData )
		{
			LobbyNaviSystem.current.OnCondition( Info_NavigationData.ECONDITION_LOBBY_TYPE.CHAR_EVOLUTION_ABLE, -1 );				// 영웅 진화 가능
		}
	}

	public void RefreshEquipState()
	{
		SetEuqipItemInfo();
	}

	/// <summary>
	/// Owned cards use their current evolution and per-card stone need, while unowned cards use the
	/// character's first evolution and the reference recipe quantity. Example: holding 3 stones
	/// with 10 needed gives a bar value of 0.3 and the labels "3" and "/ 10".
	/// </summary>
	void SetSummonStoneInfo()
	{
		int iSummonStonePID = _cardDataRef.iSummonStone_PID;		// 촉매PID
		int iRecipeQty = 0;											// 진화에 필요한 촉매개수
		int iHoldQty = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty( iSummonStonePID );		// 촉매 보유개수

		byte byTargetEvolution = 0;
		bool bIsEnableEvolutionMore = false; // 이미 전설까지 진화해 있지 않은지?

		bool bHaveCard = _cardDataRef.bHaveCard;
		if( bHaveCard )
		{
			bIsEnableEvolutionMore = Def.ValCheck.IsEnableEvolutionMore( _cardDataRef.byEvolution );
			byTargetEvolution = _cardDataRef.byEvolution;
			iRecipeQty = MonoSingleton<Info_Manager>.instance.Card.GetNeedSummonStoneQty( _cardDataRef.lCardUID );
		}
		else
		{
			byTargetEvolution = _cardDataRef.masterCharInfo.byFirstEvolution;
			iRecipeQty = MonoSingleton<Info_Manager>.instance.Card_Reference.GetEvolutionRecipeQty( byTargetEvolution );
		}

		// Unowned cards never show the evolution button, because bIsEnableEvolutionMore stays
		// false for them.
		gButton_Evolution.SetActive( bIsEnableEvolutionMore );

		if( _trEvolutionInfo != null )
		{
			Vector3 vLocalPosition = _trEvolutionInfo.localPosition;
			vLocalPosition.x = bIsEnableEvolutionMore ? _defEvolutionInfoPosX : _overEvolutionInfoPosX;
			_trEvolutionInfo.localPosition = vLocalPosition;
		}

		// An owned card that cannot evolve further shows a full bar and "/ MAX".
		if( bIsEnableEvolutionMore || !bHaveCard )
		{
			Bar_SummonStone.value = (float)iHoldQty / (float)iRecipeQty;
			Label_NeedSummonStone.text = string.Format( "/ {0}", iRecipeQty );
		}
		else
		{
			Bar_SummonStone.value = 1.0f;
			Label_NeedSummonStone.text = "/ MAX";
		}

		// The glow is decided from byTargetEvolution, so an unowned card with enough stones for
		// its first evolution still glows.
		if( Def.ValCheck.IsEnableEvolutionMore( byTargetEvolution ) && iHoldQty >= iRecipeQty )
		{
			sEffectObject[(int)EUNIT_PANEL_EFFECT.EVOLUTION_ABLE].SetActive( true );
			Sprite_Evolution.spriteName = "icon_unit_evolution";
		}
		else
		{
			sEffectObject[(int)EUNIT_PANEL_EFFECT.EVOLUTION_ABLE].SetActive( false );
			Sprite_Evolution.spriteName = "icon_unit_button_01";
		}

		// Set Label
		Label_NowSummonStone.text = iHoldQty.ToString();

		IconUtil.SetCardEvolution( gEvolution, byTargetEvolution, -3 );
	}

	void SetCharName()
	{
		IconUtil.SetCharNameForUnitInfo( Label_Name, _cardDataRef.masterCharInfo.Name, _cardDataRef.byEnhance, _cardDataRef.bHaveCard );
	}

	/// <summary>
	/// Fills the slot list, which also reports whether auto-equip is possible and stores the recipe
	/// list that Get_Recipe_Auto_List returns.
	/// </summary>
	void SetEuqipItemInfo()
	{
		// 장착중인 신 / 불 / 물 / 빛 / 어둠 + 포인트 아이템 리스트
		bool bCanAutoItemEquip;

		// Fill EquipItem List
		bool bItemEquipAble = _uiEquipSlotList.SetEuqipItemList( _cardDataRef, out bCanAutoItemEquip, out lst_CombineReceipe );

		bool bIsEnhanceMore = false;

		// Stays true for unowned cards, so their equip preview button is always shown.
		bool bIsTatooVisible = true;

		if( _cardDataRef.bHaveCard == true )					// 보유한 카드일 경우에만 "강화" 표시
		{
			bIsEnhanceMore = Def.ValCheck.IsCharEnableEnhanceMore( _cardDataRef.byEnhance );

			// When enhancing is no longer possible the enhance effect is turned off and the
			// button is hidden.
			if( bIsEnhanceMore == true )
			{
				// The glow needs both further enhancement and the slot list reporting that
				// equipping is possible.
				if(Def.ValCheck.IsCharEnableEnhanceMore(_cardDataRef.byEnhance) == true && bItemEquipAble == true)
				{
					sEffectObject[(int)EUNIT_PANEL_EFFECT.ENHANCE_ABLE].SetActive( true );
					Sprite_Enhance.spriteName = "icon_unit_Enhance";
				}
				else
				{
					sEffectObject[(int)EUNIT_PANEL_EFFECT.ENHANCE_ABLE].SetActive( false );
					Sprite_Enhance.spriteName = "icon_unit_button_01";
				}
			}
			// An owned card at full enhancement hides the equip preview button.
			bIsTatooVisible = bIsEnhanceMore;
		}

		// 카드 강화 및 진화 버튼
		gButton_Enhance.SetActive( bIsEnhanceMore );
		// A hidden enhance button always has its glow switched off too.
		if( bIsEnhanceMore == false )
			sEffectObject[(int)EUNIT_PANEL_EFFECT.ENHANCE_ABLE].SetActive( false );

		gButton_EquipPreview.SetActive( bIsTatooVisible );

		gButton_AutoEquip.SetActive( bCanAutoItemEquip );
	}

#endregion

	public void OnClickEquipSlot( int idxSlot, int iItemPID, PlayerSlotArtifactInfo.EEQUIP_STATE equipState )
	{
		// Clicks on an unowned card's slots do nothing.
		if( _cardDataRef.bHaveCard == true )	// 카드를 보유중일 때만 피스 해제 가능
		{
			OpenEquipSlotInfo( idxSlot, iItemPID, equipState );
		}
	}

	void OpenEquipSlotInfo( int idxSlot, int iItemPID, PlayerSlotArtifactInfo.EEQUIP_STATE equipState )
	{
		UI_Unit_CardInfo.GetUnitScript().OpenEquipPopup( _cardDataRef, idxSlot, iItemPID, equipState, false );
	}

	public void OpenEquipSlotInfoRem( List<object> lstParam )
	{
		// lstParam must hold the slot index then the item PID, both as boxed ints.
		int idxSlot = (int)lstParam[0];
		int iItemPID = (int)lstParam[1];

		// The equip state is read from the card's own info rather than passed in.
		PlayerSlotArtifactInfo.EEQUIP_STATE equipState = _cardDataRef.myCharInfo.GetEquipState( idxSlot, false );
		OpenEquipSlotInfo( idxSlot, iItemPID, equipState );
	}

	public void OnClickCardEvolution( UIButton _button )
	{
		// Checks run in order: fully evolved, then the glow flag, which reflects whether enough
		// stones are held, then the owned or unowned path.
		bool bEnableEvolve = sEffectObject[(int)EUNIT_PANEL_EFFECT.EVOLUTION_ABLE].isActive;
		if( Def.ValCheck.IsFullEvolution( _cardDataRef.byEvolution ) == true )
		{
			// 더이상 상위진화 불가
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg( "Toast50", 1.0f );
			return;
		}

		if(!bEnableEvolve)
		{
			// 촉매석이 부족합니다.
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg( "Toast84", 1.0f );
			return;
		}

		if( _cardDataRef.bHaveCard == false )
		{
			// 미보유 카드 진화
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			string localCharName = MonoSingleton<Info_Manager>.instance.String.GetString( _cardDataRef.masterCharInfo.Name );
			sb.AppendFormat( MonoSingleton<Info_Manager>.instance.String.GetString( "Unit26+: " ), localCharName );

			int needgold = MonoSingleton<Info_Manager>.instance.Card_Reference.GetEvolutionNeedGold( (byte)(_cardDataRef.byEnhance - 1) );
			sb.Append( Util.ConvNumberToStringWithComma( needgold ) );

			// The delegate runs on confirmation, and gold is checked at that moment; too little
			// gold opens the gold purchase popup instead of sending.
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg( UI_MsgBoxManager.EBOX_TYPE.YESNO, sb.ToString(), delegate
			{
				Info_Item.HaveItemInfo summonItem = MonoSingleton<Info_Manager>.instance.Item.FindHaveItem( _cardDataRef.iSummonStone_PID );

				if( MonoSingleton<Info_Manager>.instance.User.sUser.Gold < needgold )
				{
					MonoSingleton<UI_PopupManager>.instance.OpenBuyGold( UI_MsgBoxManager.EBOX_TYPE.YESNO_DIA, null );
					return;
				}
				else
				{
					// The button stays disabled until EndEnhanceEffect re-enables the evolution
					// button's UIButton after the evolution effect.
					_button.enabled = false;
					// An unowned card sends 0 for card UID and PID, with the stone quantity taken
					// from the character's requirement.
					NetManager_GS.instance.Send_Req_Card_Evolution( 0
																, 0
																, needgold
																, summonItem.nUID
																, summonItem.PID
																, MonoSingleton<Info_Manager>.instance.Char.GetNeedSummonItemQty( _cardDataRef.iCardPID ) );
				}
			} );
		}
		else
		{
			// 보유 카드 진화
			int iNeedGold = MonoSingleton<Info_Manager>.instance.Card.NeedEvolutionGold( _cardDataRef.lCardUID );

			string strNeedGold = Util.ConvNumberToStringWithComma( iNeedGold );

			string msg = string.Format( "{0}\n{1}{2}",
							                         MonoSingleton<Info_Manager>.instance.String.GetString( "Popup46" ),
							                         strNeedGold,
							                         MonoSingleton<Info_Manager>.instance.String.GetString( "Item_Name2" ) );

			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg( UI_MsgBoxManager.EBOX_TYPE.YESNO, msg, delegate
			{
				// Having exactly the needed gold is enough to proceed.
				if( iNeedGold > MonoSingleton<Info_Manager>.instance.User.sUser.Gold )
				{
					MonoSingleton<UI_PopupManager>.instance.OpenBuyGold();
					return;
				}
				else
				{
					_button.enabled = false;

					// An owned card sends the full held quantity of its summon stone.
					Info_Item.HaveItemInfo saveItem = MonoSingleton<Info_Manager>.instance.Item.FindHaveItem( MonoSingleton<Info_Manager>.instance.Char.GetCharSummonStonePID( _cardDataRef.iCardPID ) );

					NetManager_GS.instance.Send_Req_Card_Evolution( _cardDataRef.lCardUID,
						_cardDataRef.iCardPID,
						iNeedGold,
						saveItem.nUID,
						saveItem.PID,
						saveItem.Qty );
				}
			} );
		}
	}

	public void OnClickCardEnhance()
	{
		// All slots must be equipped, the card must not be fully enhanced, and the player must
		// confirm.
		if( _uiEquipSlotList.CheckAllEquipOn() == false )
		{
			// 모든 영웅의 파편이 장착 되어 있지 않습니다. (하늘색 우편향 삼각형 아이콘이 영웅강화버튼 왼쪽에 표시)
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg( "Toast9", 1.0f );
			return;
		}

		if( Def.ValCheck.IsCharFullEnhance( _cardDataRef.byEnhance ) == true )
		{
			// 이미 최대 강화 상태입니다.
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg( "Toast48", 1.0f );
			return;
		}

		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg( UI_MsgBoxManager.EBOX_TYPE.YESNO, "Toast32", delegate
		{
			// The current enhance level is sent as it stands.
			NetManager_GS.instance.Send_Req_Card_Enhance( _cardDataRef.lCardUID
				, _cardDataRef.iCardPID
				, _cardDataRef.byEnhance );
		} );
	}

	public void PlayPutOnEffect( int idxSlot, int iItemPID )
	{
		// Manual put-on: SetCharRiseState clears the queue, then starts showing this item's
		// strings.
		_uiEquipSlotList.PlayPutOnEffect( idxSlot );

		SetCharRiseState( iItemPID );
	}

	public void EndPutOnEffect( GameObject goEffect )
	{
		if( goEffect != null )
		{
			goEffect.SetActive( false );
		}
	}

	public void PlayPutOnEffect_Auto( int idxSlot, int iItemPID )
	{
		// Unlike PlayPutOnEffect, this only queues strings; the caller starts the display once all
		// slots are done.
		_uiEquipSlotList.PlayPutOnEffect( idxSlot );

		SetCharRiseState_Auto( iItemPID );
	}

	/// <summary>
	/// ITEM_ABSORB does not change _ePlayEffectType, so EndEnhanceEffect ignores it.
	/// </summary>
	public void PlayEffect( EUNIT_PANEL_EFFECT type, int idxEquipSlot = 0 )
	{
		switch( type )
		{
			case EUNIT_PANEL_EFFECT.ENHANCE_ON:
				{
					_ePlayEffectType = type;
					// Touch stays off until EndEnhanceEffect turns it back on.
					Util.SetCameraTouch( false );
					_uiEquipSlotList.SetEnhanceEffect();
					sEffectObject[(int)type].SetActive( true );
					break;
				}
			case EUNIT_PANEL_EFFECT.ITEM_ABSORB:
				{
					sEffectObject[(int)type].SetActive( idxEquipSlot, true );
					// The recipe for the level just reached (byEnhance - 1) gives, per slot index,
					// the item PID whose stats are shown.
					Info_Card_Reference.Enhance_Source source = MonoSingleton<Info_Manager>.instance.Card_Reference.GetCharEnhanceRecipe( _cardDataRef.iRecipePID, (byte)( _cardDataRef.byEnhance - 1 ) );
					if( source != null )
					{
						SetCharRiseState( source[idxEquipSlot] );
					}
					break;
				}
			case EUNIT_PANEL_EFFECT.EVOLUTION_ON:

				_ePlayEffectType = type;

				// Visible stars are hidden until CompleteEvolutionEffect re-enables each one as
				// its effect ends.
				for(int i = 0; i < sEvol_Star.Length; ++i )
				{
					if( sEvol_Star[i].Sprite_Star.gameObject.activeSelf )
						sEvol_Star[i].Sprite_Star.enabled = false;
				}

				StartCoroutine( StartEfxEvolStar() );

				Util.SetCameraTouch( false );
				sEffectObject[(int)type].SetActive( true );
				SetCardRiseState();
				break;
		}
	}

	/// <summary>
	/// Plays each visible star's effect with 0.3 s between them; hidden star slots add no delay.
	/// </summary>
	IEnumerator StartEfxEvolStar()
	{
		float delay = 0.3f;
		for( int i = 0; i < sEvol_Star.Length; ++i )
		{
			if( sEvol_Star[i].Sprite_Star.gameObject.activeSelf )
			{
				sEvol_Star[i].Efx_Star.PlayEffect();
				yield return new WaitForSeconds( delay );
			}
		}
		yield break;
	}

	public void CompleteEvolutionEffect( GameObject evol )
	{
		for( int i = 0; i < sEvol_Star.Length; ++i )
		{
			// The star is matched by its sprite's GameObject, and only that star's effect object
			// is deactivated.
			if( sEvol_Star[i].Sprite_Star.gameObject == evol )
			{
				sEvol_Star[i].Sprite_Star.enabled = true;
				sEvol_Star[i].Efx_Star.gameObject.SetActive( false );
			}
		}
	}

	public void EndEnhanceEffect()
	{
		// Run after both enhance and evolution, since the ENHANCE_ON group shares its object with
		// EVOLUTION_ON.
		sEffectObject[(int)EUNIT_PANEL_EFFECT.ENHANCE_ON].SetActive( false );

		UI_LevelUp_Popup popupLevelUp = MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp;

		// Before any enhance or evolution effect, the default type EVOLUTION_ABLE matches neither
		// case, so only the effect is switched off.
		switch( _ePlayEffectType )
		{
			case EUNIT_PANEL_EFFECT.ENHANCE_ON:
				sEffectObject[(int)EUNIT_PANEL_EFFECT.ITEM_ABSORB].SetActive( false );
				Util.SetCameraTouch( true );

				popupLevelUp.OpenCardEnhancePopup();
				break;

			case EUNIT_PANEL_EFFECT.EVOLUTION_ON:
				Util.SetCameraTouch( true );
				gButton_Evolution.GetComponent<UIButton>().enabled = true;

				popupLevelUp.OpenCardEvolutionPopup();
				break;
		}
	}

	/// <summary>
	/// Compares 24 current and previous stats and queues only increases, rounded. Example: 120.4
	/// against 100 queues "name +20".
	/// </summary>
	void SetCardRiseState()
	{
		lstState.Clear();

		for( int i = 0; i < 24; i++ )
		{
			System.Text.StringBuilder strBld = new System.Text.StringBuilder();
			float fCurrent = _cardDataRef.myCharStat[i];
			float fPrev = _cardDataRef.myCharPrevStat[i];

			float fRiseVal = fCurrent - fPrev;	// 변화 수치

			if( fRiseVal > 0 )
			{
				string statusName = Info_Stat.GetCharStatusName( i );
				strBld.AppendFormat( "{0} +{1}", statusName, System.Math.Round( fRiseVal ) );
				lstState.Add( strBld.ToString() );
			}
		}

		PlayRiseStatHudText();
	}

	public void SetCharRiseState( int iItemPID )
	{
		// Clears first, so only this item's strings play.
		lstState.Clear();
		MonoSingleton<Info_Manager>.instance.Item.FillItemStatStrings( iItemPID, ref lstState );

		PlayRiseStatHudText();
	}

	public void SetCharRiseState_Auto( int iItemPID )
	{
		MonoSingleton<Info_Manager>.instance.Item.FillItemStatStrings( iItemPID, ref lstState );
	}

	public void PlayRiseStatHudText()
	{
		// The handle is kept so ClearHUDText can stop the display.
		_coRiseStatHudText = StartCoroutine( co_PlayRiseStatHudText() );
	}

	/// <summary>
	/// Shows queued strings in yellow, taking them from the front, one every 0.5 s; the HUD stays
	/// visible after the queue empties, until ClearHUDText hides it.
	/// </summary>
	IEnumerator co_PlayRiseStatHudText()
	{
		_hudText.SetActive( true );

		while( lstState.Count > 0 )
		{
			_hudText.AddText( lstState[0], Color.yellow, 0.2f );
			lstState.RemoveAt( 0 );

			yield return new WaitForSeconds( 0.5f );
		}

		yield return null;
	}

	/// <summary>
	/// Stops the display, hides the HUD text and empties the queue, so a new effect starts from
	/// nothing.
	/// </summary>
	public void ClearHUDText()
	{
		if( _coRiseStatHudText != null )
		{
			StopCoroutine( _coRiseStatHudText );	// 종료
			_coRiseStatHudText = null;
		}

		_hudText.SetActive( false );

		lstState.Clear();
	}

	/// <summary>
	/// Serializable so each star's sprite and effect can be assigned in the inspector.
	/// </summary>
	[Serializable]
	struct SEVOL_STAR
	{
		[SerializeField]
		public UISprite Sprite_Star;
		[SerializeField]
		public NcEffectEventCatcher Efx_Star;
	}

	//Auto Equip
	public List<int> Get_Recipe_Auto_List()
	{
		// Returns the list stored by the last SetEuqipItemInfo call; null before the first
		// refresh.
		return lst_CombineReceipe;
	}
}
