/*
 * Keeps one long-lived singleton that owns every Info_* data object and turns decoded game-server
 * replies into updates of those objects and of the panels, popups and scenes that show them. Init
 * creates each data object as a ScriptableObject and registers it in _InfoList. Preload_Init loads
 * the small set used before login, and the DataInit coroutine loads the rest one per frame while
 * reporting progress to the login scene. Most Recv_Rpy_* handlers store the reply in one or more
 * Info_* objects first and only then refresh PanelManager, UI_TopInfo or a popup, or change scene,
 * so the UI reads data that is already updated. The order of registration in _InfoList drives both
 * loading and release.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrivaFen;
using UnityEngine;
using Def;

/// <summary>
/// Other code reaches it through MonoSingleton&lt;Info_Manager&gt;.instance, and several handlers
/// below go through that instance even for their own properties.
/// </summary>
public class Info_Manager : MonoSingleton< Info_Manager >
{
    /// <summary>
    /// Tells Recv_Rpy_Event_List what to do once the event list arrives: EOPEN shows the event
    /// panel, EREFRESH refreshes it, and NONE only stores the data.
    /// </summary>
    public enum EEVENT_SENDTYPE : byte
    {
        EOPEN,
        EREFRESH,
        NONE
    }

    /// <summary>
    /// Set by Send_Req_Event_List and read by the matching Recv_Rpy_Event_List. EOPEN is the enum's
    /// zero value, so a reply that comes before any send is treated as EOPEN.
    /// </summary>
    Info_Manager.EEVENT_SENDTYPE _type;
    /// <summary>
    /// Holds the flag last passed to Send_Rpy_Event_Read.
    /// </summary>
    bool bInitEventList;

    /// <summary>
    /// Each Info_* property is assigned only in Init and is null until then, so every handler below
    /// needs InitMgr to have run; the handlers use these properties without null checks.
    /// </summary>
    public Info_Test Test { get; private set; }
	public Info_Option Option { get; private set; }
	public Info_Network Network { get; private set; }
	public Info_Channel Channel { get; private set; }
	public Info_Friend Friend { get; private set; }
	public Info_Mail Mail { get; private set; }
	public Info_Game Game { get; private set; }
	public Info_Deck Deck { get; private set; }
	public Info_Explore Explore { get; private set; }
	public Info_Arena Arena { get; private set; }
	public Info_SummonersWar SummonersWar { get; private set; }
	public Info_Attendance Attendance { get; private set; }
	public Info_Rank Rank { get; private set; }
	public Info_Event Event { get; private set; }
	public Info_Statistics Statistics { get; private set; }
	public Info_Chat Chatting { get; private set; }

    public Info_Card Card{ get; private set; }
	public Info_Item Item{ get; private set; }
    public Info_Card_Reference Card_Reference { get; private set; }
	public Info_Item_Reference Item_Reference{ get; private set; }
    public Info_Char Char { get; private set; }
	public Info_Skill Skill{ get; private set; }
	public Info_Reward Reward{ get; private set; }
	public Info_Map Map{ get; private set; }
    public Info_String String{ get; private set; }
	public Info_User User{ get; private set; }
	public Info_AddObject AddObject{get;private set;}
	public Info_NonTargetSkill NonTargetSkill{get;private set;}
	public Info_SkillLevel SkillLevel{ get; private set; }
    public Info_Market Market{ get; private set; }
	public Info_Trigger Trigger{ get; private set; }
	public Info_Mission	Mission { get; private set; }
	public Info_Spell Spell{ get; private set; }
	public Info_Guild Guild { get; private set; }
	public Info_Summon_Deck	SummonDeck { get; private set;}
	public Info_Sound Sound { get; private set; }
	public Info_VIP VIP { get; private set; }
	public Info_LoadingText LoadingText { get; private set; }
	public Info_Quest Quest { get; private set; }
	public Info_NavigationData Navigation { get; private set; }
	public Info_Dialog Dialog { get; private set; }
	public Info_Scenario Scenario { get; private set; }
	public Info_Raid Raid { get; private set; }
    public Info_Help Help { get; private set; }
	/// <summary>
	/// Every instance made by CreateInfoInstance, in creation order. DataInit loads them and
	/// Data_Release releases them in this order, so moving a line in Init changes the load order.
	/// </summary>
	List< InfoType > _InfoList = new List<InfoType>();

	#region Recv_Packet

	/// <summary>
	/// Stores the account ID and member type from the login reply, drops any auth-change data left
	/// over, then lets Option and String react to the login.
	/// </summary>
	public void Recv_Rpy_AS_Login( Rpy_AS_Login Msg )
	{
		User.sUser.strUserID = Msg.strUserID;
		User.sUser.eUserType = ( Def.DEF_USER_TYPE )Msg.byMemberType;
                
                            // Auth-change data is discarded once the server has answered with the
                            // account's identity.
                            if( User._ChangeAuthInfo != null )
                            {
                                User._ChangeAuthInfo = null;
                            }

		Option.Recv_Rpy_Login();
        String.Recv_Rpy_Login();
	}
	/// <summary>
	/// Handles the result of an account switch. byRet 1 applies the new ID and type and shows a
	/// confirmation box, byRet 12 opens the change-account box through GameManager, and any other
	/// code does nothing here.
	/// </summary>
	public void Recv_Rpy_AS_Change_Account( Rpy_AS_Change_Account Msg )
	{
                        if(Msg.byRet == 1)
                        {
		User.sUser.strUserID = Msg.strUserID;
		User.sUser.eUserType = ( Def.DEF_USER_TYPE )Msg.byMemberType;

						if( User._ChangeAuthInfo != null)
						{
							User._ChangeAuthInfo = null;
						}
                            MonoSingleton< UI_PopupManager >.instance.MSGBOX.OpenBoxMsg(
                                                                                    UI_MsgBoxManager.EBOX_TYPE.BOX
                                                                                    , UI_MsgBoxManager.EBUTTON_TYPE.OK
                                                                                    , "Popup93"
                                                                                    , () =>
                                                                                    {
                                                                                        // Read when OK is pressed, not when the reply
                                                                                        // arrived, so the saved login account type is
                                                                                        // whatever eUserType holds at that moment.
                                                                                        DEF_USER_TYPE typeUser = User.sUser.eUserType;
		MonoSingleton< AccountManager >.instance.SaveLastLoginAccount( typeUser );
                                                                                        MonoSingleton< GPGAndGameCenterManager >.instance.SPBase.AllAchievementAndLeaderBoardUpdate();
                                                                                    } );
                        }
                        else if( Msg.byRet == 12 )
                        {
                            MonoSingleton<GameManager>.instance.OpenMsgBoxChangeAccount();
                        }
	}

	/// <summary>
	/// Takes the account server address and the download path from the reply and sets both before
	/// StartPatch runs, so patching uses the values just received.
	/// </summary>
	public void Recv_Rpy_AS_Version_Check_Succ( Rpy_AS_Version_Check Msg )
	{
		User.Recv_Rpy_AS_Version_Check_Succ( Msg );

		Singleton< DefAddr >.instance.SetAddr( Msg.strIPAdress, Msg.wTcpPort );
                                        ObvaTro.BundleManager.customDownloadURL = Msg.strCdnPath;

                                        Debug.LogFormat( "[Server Version Check] IP:'{0}', Port:'{1}', CDN:'{2}'"
                                                                        , Singleton< DefAddr >.instance.NET_ACCOUNT_SERVER_ADDR
                                                                        , Singleton< DefAddr >.instance.NET_ACCOUNT_SERVER_PORT
                                                                        , ObvaTro.BundleManager.customDownloadURL );

                                        // Adbrix
                                        // 버전체크 세션
                                        MonoSingleton< IGAW_Manager >.instance.adbrixBase.NewUserSession( MonoSingleton< IGAW_Manager >.instance.igaworksKey.newUserSessionKeys.VersionCheck );

                                        // Runs last so that the address, the CDN path and the
                                        // session record are all in place first.
                                        MonoSingleton< Scene_Login >.instance.StartPatch();
	}

	/// <summary>
	/// User handles the receipt first and returns a result byte that Market needs for its own
	/// handling, so these two calls cannot swap places.
	/// </summary>
	public void Recv_Rpy_Verify_Receipt( Rpy_Verify_Receipt rpy )
	{
		byte result = User.Recv_Rpy_Verify_Receipt( rpy );
		Market.Recv_Rpy_Verify_Receipt( rpy, result );

		MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
	}

	#region Login

	/// <summary>
	/// Both member-check replies are handed to User unchanged.
	/// </summary>
	public void Recv_Rpy_Member_CheckSucc( Rpy_Member_Check rpy )
	{
		User.Recv_Rpy_Member_CheckSucc( rpy );
	}

	public void Recv_Rpy_FirstMember_CheckSucc( Rpy_Member_Check rpy )
	{
		User.Recv_Rpy_FirstMember_CheckSucc( rpy );
	}

	/// <summary>
	/// After creating the user, either sends the login request at once when the tutorial is
	/// skipped, or starts the tutorial game with the card PID from the reply.
	/// </summary>
	public void Recv_Rpy_User_Create( Rpy_User_Create rpy )
	{
		User.Recv_Rpy_User_Create( rpy );
		
		if( User.bTutoSkip == true )
		{
			Singleton< NetManager_GS >.instance.Send_Req_Login();
		}
		else
		{
			ChangeSceneToTutorial( rpy.iCardPID );
		}
	}

	/// <summary>
	/// The tutorial game mode and deck are set before the scene change, so the new scene finds them
	/// already in place.
	/// </summary>
	private void ChangeSceneToTutorial( int iSummonerPID )
	{
		Map.SetTutorialGameMode();

		Deck.SetTutorialDeck();

		MonoSingleton< SR_SceneManager >.instance.ChangeSceneToInGame();
	}

	/// <summary>
	/// Sets the clock from server time first, marks the network as logged in, then passes the reply
	/// to User, Guild, Deck and Navigation. Each step is logged, so a stall shows where it stopped.
	/// </summary>
	public void Recv_Rpy_Login( Rpy_Login rpy )
	{
		Debug.Log("Recv_Rpy_Login : TimeManager");
		MonoSingleton< TimeManager >.instance.InitTimer( rpy.lServerTime );

		Debug.Log("Recv_Rpy_Login : Network.bLoginOk = true");
		Network.bLoginOk = true;

		Debug.Log("Recv_Rpy_Login : User.Recv_Rpy_Login");
		User.Recv_Rpy_Login( rpy );

		Debug.Log("Recv_Rpy_Login : Guild.Recv_Rpy_Login");
		Guild.Recv_Rpy_Login( rpy );

		// A deck number of 0 is replaced by 1 before use, so a reply with byDeckNo 0 selects deck
		// 1.
		if( rpy.byDeckNo == 0 )
		{
			rpy.byDeckNo = 1;
		}

		Debug.Log("Recv_Rpy_Login : Deck.SetDeckType");
		Deck.SetDeckType( rpy.byDeckNo );           

		Debug.Log("Recv_Rpy_Login : Navigation.Recv_Rpy_Login_ClearNaviData");
		Navigation.Recv_Rpy_Login_ClearNaviData( rpy.lst_NavigationComp );
	}

    /// <summary>
    /// Updates the icon in User, then refreshes only the panels that are active: the user info
    /// popup when SUMMONER is up, and the top bar when MAIN_TOP is up.
    /// </summary>
    public void Recv_Rpy_Icon_Change( Rpy_Icon_Change rpy)
    {
        User.Recv_Rpy_Icon_Change(rpy);
        if(MonoSingleton<PanelManager>.instance.CheckPanelActive(PanelManager.EPANEL.SUMMONER))
        {
            UI_UserInfoPopup userInfo = MonoSingleton<PanelManager>.instance.UserInfo;
            userInfo.Recv_Rpy_Icon_Change(rpy.byIconType);
        }
        if (MonoSingleton<PanelManager>.instance.CheckPanelActive(PanelManager.EPANEL.MAIN_TOP))
        {
            MonoSingleton<UI_TopInfo>.instance.SetUserInfo();
        }
    }

	#endregion Login

	#region Mission

	/// <summary>
	/// Stores the mission list and opens the mission panel unless NetManager_GS reports a scene
	/// change in progress.
	/// </summary>
	public void Recv_Rpy_MissionList( Rpy_MissionList rpy )
	{
		Mission.Recv_Rpy_MissionList( rpy );

		if( Singleton< NetManager_GS >.instance.m_bSceneChange == false )
		{
			MonoSingleton<	PanelManager >.instance.SetPanelActive( PanelManager.EPANEL.MISSION, true );
		}
	}

	/// <summary>
	/// Acts only when the completed mission could be removed from the local list. Chapter missions
	/// and ordinary missions go to separate handlers. Afterwards user exp and stamina are set from
	/// the reply, which may raise the level.
	/// </summary>
	public void Recv_Rpy_MissionComplete(Rpy_MissionComplete rpy)
	{
		if( Mission.CompleteMissionDeleteFromPID(rpy.iPid) == true )
		{
			if( Mission.IsChapterMission( rpy.iPid ) )
			{
				Mission.Recv_Rpy_Mission_Complete_Chapter( rpy );
			}
			else
			{
				Mission.Recv_Rpy_Mission_Complete( rpy );
			}

			User.SetUserExpStaminaAndCheckLevelUp( rpy.iUserExp, rpy.iUserStamina );
			MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
		}
		else
		{
			// When the removal fails, user exp and stamina stay as they were and only an error is
			// logged.
			Debug.LogError("Recv_Rpy_MissionComplete: 완료 미션 삭제 실패");
		}
	}

	#endregion Mission

	#region Chest

	/// <summary>
	/// Shows the chest shop panel and hands it the list; nothing happens when PanelManager has no
	/// chest panel.
	/// </summary>
	public void Recv_Rpy_MainShop_List_Info( Rpy_MainShop_List rpy )
	{
		UI_ChestMainShop _script = MonoSingleton<	PanelManager >.instance.Chest;

		if( _script != null )
		{
			_script.SetActive( true );
			_script.Recv_Rpy_MainShop_List_Info( rpy );
		}
	}

	/// <summary>
	/// Applies the purchase and turns the reply's items and cards into a RewardItemDataPack. The
	/// pack goes to the chest panel only when CHEST is the current panel; otherwise this method
	/// releases it itself.
	/// </summary>
	public void Recv_Rpy_MainShop_Buy( Rpy_MainShop_Buy rpy )
	{
		User.Recv_Rpy_MainShop_Buy( rpy );
		RewardItemDataPack rewardDataPack = Recv_Rpy_Items_Take(rpy.lstItem, rpy.lstCard);

		UI_ChestMainShop _chestMainShop = null;

		if( MonoSingleton< PanelManager >.instance.GetNowPanel() == PanelManager.EPANEL.CHEST )
		{
			_chestMainShop = MonoSingleton<	PanelManager >.instance.Chest;
		}

		if( _chestMainShop != null )
		{
			_chestMainShop.Recv_Rpy_MainShop_Buy( rpy, rewardDataPack );
		}
		else
		{
			rewardDataPack.Release( );
		}
	}

	#endregion Chest

	#region Inventory

	/// <summary>
	/// Inventory replies go to Item only.
	/// </summary>
	public void Recv_Rpy_Inventory( Rpy_Inventory rpy )
	{
		Item.Recv_Rpy_Inventory( rpy );
	}

	/// <summary>
	/// Item and Card each apply the equip reply; netMgrForSendLog is only passed on to Card.
	/// </summary>
	public void Recv_Rpy_Item_PutOn( Rpy_Item_PutOn rpy, NetManager_GS netMgrForSendLog )
	{
		Item.Recv_Rpy_Item_PutOn( rpy );
		Card.Recv_Rpy_Item_PutOn( rpy, netMgrForSendLog );
	}

	/// <summary>
	/// Auto-equip also sets gold from the reply, so the top bar is refreshed afterwards.
	/// </summary>
	public void Recv_Rpy_Item_PutOn_Auto( Rpy_Item_PutOn_Auto rpy )
	{
		Item.Recv_Rpy_Item_PutOn_Auto( rpy );
		Card.Recv_Rpy_Item_PutOn_Auto( rpy );
		User.SetGold( rpy.iGold );

		MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
	}

	/// <summary>
	/// Applies a used consumable. The used item's remaining stack comes back in
	/// currentHaveItemInfo, reward items are added, and rank-up items are collected into
	/// rankUpItemQueue. The inventory panel is refreshed if it is open, and then the item's
	/// consumable subtype picks the extra effect.
	/// </summary>
	public void Recv_Rpy_Item_Use( Rpy_Item_Use rpy )
	{
		Info_Item.HaveItemInfo currentHaveItemInfo;
		Item.SetHaveItem( rpy.sItem, out currentHaveItemInfo );

		Queue< int > rankUpItemQueue = new Queue< int >();
		// True when SetHaveItems reports a rank-up item among the rewards; the queue is later
		// passed to RewardItemDataPack.Create for chest boxes.
		bool boIsRankUpItem = Item.SetHaveItems( rpy.lst_RewardItem, rankUpItemQueue );

		if( MonoSingleton<	PanelManager >.instance.CheckPanelActive( PanelManager.EPANEL.INVENTORY ) == true )
		{
			UI_Inventory _script = MonoSingleton<	PanelManager >.instance.Inventory;
			_script.Recv_Rpy_Item_Use( rpy, currentHaveItemInfo, boIsRankUpItem );
		}

		// When SetHaveItem gives back no item info, the subtype switch is skipped and only the top
		// bar is refreshed.
		if( currentHaveItemInfo != null )
		switch( (Info_Item.EITEMSUB_CONSUMABLE_TYPE)currentHaveItemInfo.ItemSubType )
		{
			// A chest box adds every rewarded card to the collection, then shows the get-card
			// popup built from the reward items, the rank-up queue and the cards.
			case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHEST_BOX:
			if( rpy.lst_RewardCard.Count > 0 )
			{
				for( int i = 0 ; i < rpy.lst_RewardCard.Count ; ++i )
				{
					MonoSingleton<	Info_Manager >.instance.Card.AddCard( rpy.lst_RewardCard[ i ].lCard_UID, rpy.lst_RewardCard[ i ].iChar_PID, rpy.lst_RewardCard[ i ].byEvolution );
				}
			}

			RewardItemDataPack itemInfo = RewardItemDataPack.Create( rpy.lst_RewardItem, rankUpItemQueue, rpy.lst_RewardCard );
			MonoSingleton< UI_PopupManager >.instance.Popup_GetCard.OpenGetCardPopup( itemInfo );
			break;

			case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CARD_EVOLUTION:
			// The target card is the first entry with a positive UID; its iValue is the new
			// evolution value, cast to byte.
			SValue_UID targetInfo = rpy.lstTarget_Card.Find( item => item.lTarget_UID > 0 );
			PlayerMyCharInfo cardInfo = MonoSingleton< Info_Manager >.instance.Card.GetMyCard( targetInfo.lTarget_UID, false );
			cardInfo.Recv_Rpy_Card_Evolution( (byte)targetInfo.iValue, true );
			break;

			// Entries with a card UID set that card's exp. The first entry with a UID of 0 or
			// below carries the remaining stamina and ends the loop, so entries after it are not
			// applied.
			case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP:
			case Info_Item.EITEMSUB_CONSUMABLE_TYPE.USER_STAMINA:
			
			int targetCount = rpy.lstTarget_Card.Count;
			
			for( int i = 0; i < targetCount; i++ )
			{
				if( rpy.lstTarget_Card[ i ].lTarget_UID <= 0 )
				{
					// 남은 스테미나
					MonoSingleton< Info_Manager >.instance.User.sUser.Stamina = rpy.lstTarget_Card[ i ].iValue;
					break;
				}

				MonoSingleton< Info_Manager >.instance.Card.GetMyCard( rpy.lstTarget_Card[ i ].lTarget_UID, false ).SetExp( rpy.lstTarget_Card[ i ].iValue );
			}

				// When Qty is 0 or less after use, a toast is shown built from the item name and a
				// string key.
				if( currentHaveItemInfo.Qty <= 0 )
				{
					MonoSingleton< UI_PopupManager >.instance.MSGBOX.OpenToastMsg(
						string.Format("{0}+{1}", currentHaveItemInfo.Name, "Toast67")
						, 0.5f
						, null
						);
				}
			break;
		}

		MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
	}

	/// <summary>
	/// Sets the target card's exp, applies each used item's new state, then passes the updated card
	/// to the unit card info panel. Unlike Recv_Rpy_Item_Use, there is no reward handling.
	/// </summary>
	public void Recv_Rpy_Item_Use_Only_Exp( Rpy_Item_Use_Only_Exp rpy )
	{
				PlayerMyCharInfo targetMyCardInfo = Card.SetCardExp(rpy.tCardInfo.lTarget_UID, rpy.tCardInfo.iValue);

		for( int i = 0 ; i < rpy.lst_UseItem.Count ; ++i )
		{
			Item.SetHaveItem( rpy.lst_UseItem[ i ] );
		}

        MonoSingleton< PanelManager >.instance.Unit.CardInfo.Recv_Rpy_Item_Use_Only_Exp( targetMyCardInfo );

		MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
	}

	/// <summary>
	/// User and Item apply the combine before PanelManager receives the reply by reference.
	/// </summary>
	public void Recv_Rpy_Item_Combine( Rpy_Item_Combine rpy )
	{
		User.Recv_Rpy_Item_Combine( rpy );
		Item.Recv_Rpy_Item_Combine( rpy );

		MonoSingleton<	PanelManager >.instance.Recv_Rpy_Item_Combine( ref rpy );
	}

	/// <summary>
	/// Gold is set once from the reply. Then each sold entry (UID, quantity) is removed from the
	/// inventory and the visible UI is refreshed per entry: the inventory panel gets the item's
	/// state after the sale when it is active, and otherwise the market panel is told to refresh.
	/// </summary>
	public void Recv_Rpy_Item_Sell( Rpy_Item_Sell rpy )
	{
		UI_Inventory _panel_Inventory = MonoSingleton<	PanelManager >.instance.Inventory;

		User.SetGold( rpy.iGold );

		for( int _idx = 0, maxCount = rpy.lst_SellItem.Count ; _idx < maxCount ; ++_idx )
		{
			long _lItemUID = rpy.lst_SellItem[ _idx ].lTarget_UID;
			int _iQty = rpy.lst_SellItem[ _idx ].iValue;

			Item.Recv_Rpy_Item_Sell( _lItemUID, _iQty );

			if( MonoSingleton<	PanelManager >.instance.CheckPanelActive( PanelManager.EPANEL.INVENTORY ) == true )
			{
				// Looked up after Item.Recv_Rpy_Item_Sell, so it reflects what is left of the
				// stack after this sale.
				Info_Item.HaveItemInfo _haveItem = Item.FindHaveItem_UID( _lItemUID );
				_panel_Inventory.Recv_Rpy_Item_Sell( _lItemUID, _haveItem );
			}
            else
            {
				UI_Market_Manager _panelMarket = MonoSingleton<	PanelManager >.instance.Market;
				_panelMarket.Recv_Rpy_Item_Sell();
            }
		}
		

		MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
	}

	/// <summary>
	/// Card fills targetGear through its out parameter, and PanelManager then receives it for the
	/// enhance view.
	/// </summary>
	public void Recv_Rpy_Artifact_Enhance( Rpy_Artifact_Enhance rpy )
	{
		User.Recv_Rpy_Artifact_Enhance( rpy );
		Item.Recv_Rpy_Artifact_Enhance( rpy );

		PlayerMyCharInfo targetGear = null;

		Card.Recv_Rpy_Artifact_Enhance( rpy, out targetGear );

		MonoSingleton<	PanelManager >.instance.Recv_Rpy_Artifact_Enhance( targetGear );
	}
	#endregion Inventory

	#region MyCard

	/// <summary>
	/// The card list and enhance replies go to Card only.
	/// </summary>
	public void Recv_Rpy_Card_List( Rpy_Card_List rpy )
	{
		Card.Recv_Rpy_Card_List( rpy );
	}

	public void Recv_Rpy_Card_Enhance( Rpy_Card_Enhance rpy )
	{
		Card.Recv_Rpy_Card_Enhance( rpy );
	}

	/// <summary>
	/// User, Item and Card each apply the evolution reply, in that order.
	/// </summary>
	public void Recv_Rpy_Card_Evolution( Rpy_Card_Evolution rpy )
	{
		User.Recv_Rpy_Card_Evolution( rpy );
		Item.Recv_Rpy_Card_Evolution( rpy );
		Card.Recv_Rpy_Card_Evolution( rpy );
	}
	
	#endregion MyCard		
	
	/// <summary>
	/// Card and User apply the skill-up before the panels redraw.
	/// </summary>
	public void Recv_Rpy_Char_SkillUp( Rpy_Char_SkillUp rpy )
	{
		Card.Recv_Rpy_Char_SkillUp( rpy );
		User.Recv_Rpy_Char_SkillUp( rpy );

		MonoSingleton< PanelManager >.instance.Recv_Rpy_Char_SkillUp( );
	}

	#region Market
	public void Recv_Rpy_MarketList( Rpy_MarketList rpy )
	{
		Market.Recv_Rpy_MarketList( rpy );
	}

	/// <summary>
	/// byRet 1 is a completed purchase and 64 a failed one; any other code changes nothing. On
	/// success the market type decides what else applies: CASH goes through User's cash handler and
	/// Market, GAMBLE adds nothing beyond the common User update, and every other type updates Item
	/// and Market.
	/// </summary>
	public void Recv_Rpy_Market_Buy( Rpy_Market_Buy rpy )
	{
		if( rpy.byRet == 1 )
		{
			User.Recv_Rpy_Market_Buy( rpy );
			// byWarResetCnt is static on Info_SummonersWar and is overwritten on every successful
			// purchase.
			Info_SummonersWar.byWarResetCnt = rpy.byWarResetCnt;
			switch( ( EMARKET_TYPE )rpy.byMarketType )
			{
				case EMARKET_TYPE.CASH:
				User.Recv_Rpy_Market_Buy_ByCash( rpy );
				Market.Recv_Rpy_Market_Buy( rpy, User.sUser.byVIPGrade );
				break;

				case EMARKET_TYPE.GAMBLE:
				break;

				default:
				Item.Recv_Rpy_Market_Buy( rpy );
				Market.Recv_Rpy_Market_Buy( rpy, User.sUser.byVIPGrade );
				break;

			}

			MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
		}
		else if( rpy.byRet == 64 )// 구입 실패
		{
			Market.Recv_Rpy_Market_Buy_Failed( rpy );
		}
	}

	/// <summary>
	/// iValue is stored as the new balance of the currency tied to the market type: diamonds for
	/// NORMAL, NORMALPACK and HIDDEN, arena coin for ARENA, war money for SUMMONERSWAR, and guild
	/// coin for GUILD_SHOP. Other market types leave every balance as it is.
	/// </summary>
	public void Recv_Rpy_Market_Refresh( Rpy_Market_Refresh rpy )
	{
		switch( rpy.byMarketType )
		{
			case ( byte )EMARKET_TYPE.NORMAL: case ( byte )EMARKET_TYPE.NORMALPACK: case ( byte )EMARKET_TYPE.HIDDEN:
			User.sUser.Dia = rpy.iValue;
			break;

			case ( byte )EMARKET_TYPE.ARENA:
			User.sUser.Arena_Coin = rpy.iValue;
			break;

			case ( byte )EMARKET_TYPE.SUMMONERSWAR:
			User.sUser.SummonersWar_Money = rpy.iValue;
			break;

			case( byte )EMARKET_TYPE.GUILD_SHOP:
			Guild.SetMyGuildCoin( rpy.iValue );
			break;
		}

		// Market receives the reply by reference after the balance is stored, then the market
		// panel redraws.
		Market.Recv_Rpy_Market_Refresh( ref rpy );

		UI_Market_Manager _panelMarket = MonoSingleton<	PanelManager >.instance.Market;
		_panelMarket.Recv_Rpy_Market_Refresh();
	}

	#endregion Market

	#region VIP

	/// <summary>
	/// Refreshes the diamond popup's data before closing it, then updates the top bar.
	/// </summary>
	public void Recv_Rpy_VIP_BuyStamina( Rpy_VIP rpy )
	{
		User.Recv_Rpy_VIP_BuyStamina( rpy );

		MonoSingleton< UI_PopupManager >.instance.PopupUseDia.Refresh_OtherData();
		MonoSingleton< UI_PopupManager >.instance.PopupUseDia.ClosePopup();
		MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
	}

	/// <summary>
	/// Resets the tries of a heroic stage. The stored state for stage iValue2 is copied into a new
	/// state with clear count 3, and the charge count is set from iUse_Count. The adventure view
	/// and the stage info popup are then refreshed for CAMPAIGN_HEROIC.
	/// </summary>
	public void Recv_Rpy_VIP_ResetHeroTry( Rpy_VIP rpy )
	{
		User.Recv_Rpy_VIP_ResetHeroTry( rpy );

		// The reply's iValue2 is used as the stage key for both the lookup and the write-back.
		SStageState _tempState = Map.dicStageHeroClear[ rpy.iValue2 ];
		SStageState _stageState = new SStageState();

		_stageState.iStage_PID = _tempState.iStage_PID;
		_stageState.byStar_Count = _tempState.byStar_Count;
		_stageState.byClear_Count = 3;
			
		Map.SetHeroChargeCount( rpy.iValue2, rpy.iUse_Count );
		Map.dicStageHeroClear[ rpy.iValue2 ] = _stageState;
		
		Info_Map.EGAME_MODE_TYPE _gameModeType = Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC;

		UI_Adventure_Manager.Recv_Rpy_VIP_ResetHeroTry( _gameModeType, _tempState.iStage_PID );

		// UI 갱신

		MonoSingleton< UI_PopupManager >.instance.Popup_StageInfo.OpenStageInfoPopup( _stageState.iStage_PID,  _gameModeType );

		MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
	}

	/// <summary>
	/// After User stores the purchase, the unit card info script refreshes its skill point view.
	/// </summary>
	public void Recv_Rpy_VIP_BuySkillPoint( Rpy_VIP rpy )
	{
		User.Recv_Rpy_VIP_BuySkillPoint( rpy );
		
		UI_Unit_CardInfo.GetUnitScript().Recv_Rpy_VIP_BuySkillPoint();
	}

	/// <summary>
	/// Arena data is updated before the arena panel redraws, and only the arena-try and diamond
	/// slots of the top bar are refreshed.
	/// </summary>
	public void Recv_Rpy_VIP_ResetArenaTry( Rpy_VIP rpy )
	{
		User.Recv_Rpy_VIP_ResetArenaTry( rpy );

		UI_ArenaManager _panel_Arena = MonoSingleton<	PanelManager >.instance.Arena;

		Arena.Recv_Rpy_VIP_ResetArenaTry( rpy );
		_panel_Arena.UpdateInfo();

		MonoSingleton< UI_TopInfo >.instance.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EARENA_TRY);
		MonoSingleton< UI_TopInfo >.instance.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EDIA);
	}

	/// <summary>
	/// Only the diamond slot of the top bar changes for this reset.
	/// </summary>
	public void Recv_Rpy_VIP_ResetArenaWait( Rpy_VIP rpy )
	{
		User.Recv_Rpy_VIP_ResetArenaWait( rpy );

		MonoSingleton< UI_TopInfo >.instance.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EDIA);
	}

	/// <summary>
	/// Switches the market panel to HIDDEN only when MARKET is the current panel; the top bar is
	/// refreshed either way.
	/// </summary>
	public void Recv_Rpy_VIP_OpenMarketHidden( Rpy_VIP rpy )
	{
		User.Recv_Rpy_VIP_OpenMarketHidden( rpy );

		if( MonoSingleton< PanelManager >.instance.GetNowPanel() == PanelManager.EPANEL.MARKET )
		{
			Market._eCurrMarketType = Info_Market.EMARKET_TYPE.HIDDEN;
			UI_Market_Manager _panelMarket = MonoSingleton<	PanelManager >.instance.Market;
			_panelMarket.UpdateMarket( true );
		}

		MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
	}

	/// <summary>
	/// Same flow as the hidden market, with BLACK as the market type.
	/// </summary>
	public void Recv_Rpy_VIP_OpenMarketBlack( Rpy_VIP rpy )
	{
		User.Recv_Rpy_VIP_OpenMarketBlack( rpy );

		if( MonoSingleton< PanelManager >.instance.GetNowPanel() == PanelManager.EPANEL.MARKET )
		{
			Market._eCurrMarketType = Info_Market.EMARKET_TYPE.BLACK;
			UI_Market_Manager _panelMarket = MonoSingleton<	PanelManager >.instance.Market;
			_panelMarket.UpdateMarket( true );
		}

		MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
	}

	/// <summary>
	/// This reset does not go through a User handler. Diamonds are set from iValue2 and the VIP use
	/// count from iUse_Count, then Raid and the raid panel update.
	/// </summary>
	public void Recv_Rpy_VIP_ResetRaidTry( Rpy_VIP rpy )
	{
		User.SetDia( rpy.iValue2 );
		VIP.SetVIPUseCount( Info_VIP.EVIP_TYPE.RESET_RAID_TRY, rpy.iUse_Count );
		Raid.Recv_Rpy_VIP_ResetRaidTry( rpy );

		MonoSingleton<	PanelManager >.instance.Raid.SetUserData();
	}

    public void Recv_Rpy_VIP_BuyClearTicket(Rpy_VIP rpy)
    {
        User.Recv_Rpy_VIP_BuyClearTicket( rpy );
    }

	#endregion VIP

	#region Mail

	/// <summary>
	/// Mail list replies go to Mail only.
	/// </summary>
	public void Recv_Rpy_MailList( Rpy_MailList rpy )
	{
		Mail.Recv_Rpy_MailList( rpy );
	}

	/// <summary>
	/// Removes the mail locally and from the mail panel, grants its items and cards, shows them in
	/// the get-card popup, and releases the pack after the popup has received it.
	/// </summary>
	public void Recv_Rpy_Mail_Take( Rpy_Mail_Take rpy )
	{
		User.Recv_Rpy_Mail_Take( rpy );
		Mail.RemoveMail( rpy.lMail_UID );
		MonoSingleton<	PanelManager >.instance.Mail.Recv_Rpy_Mail_Take( rpy.lMail_UID );
        
            RewardItemDataPack rewardDataPack = Recv_Rpy_Items_Take(rpy.lstItem, rpy.lstCard);

		MonoSingleton< UI_PopupManager >.instance.Popup_GetCard.Recv_Rpy_Items_Take(rewardDataPack);
		rewardDataPack.Release();
	}

	#endregion Mail

	/// <summary>
	/// Turns reward lists into inventory changes and a RewardItemDataPack that the caller must
	/// release. Items with a none-item PID go to User, and their quantity is added to the pack as
	/// gold. Items with PID 250 or more go to the inventory and into the pack with the quantity
	/// SetHaveItem returns. Every card is added to both the pack and the collection. Empty lists
	/// give an empty pack.
	/// </summary>
	RewardItemDataPack Recv_Rpy_Items_Take( List< SItem > lstItem, List<SCard> lstCard )
	{
		RewardItemDataPack _rewardDataPack = new RewardItemDataPack();
        {
            for(int i=0; i< lstItem.Count; ++i)
            {
                SItem Mail_Item = lstItem[i];

                if(Def.Util.IsSortOfNoneItemPID(Mail_Item.iPID))
                {
                    User.AddNoneItemData((Def.ENONE_ITEM_PID)Mail_Item.iPID , Mail_Item.iQty);
											_rewardDataPack.AddGold( Mail_Item.iQty );
                    continue;
                }

                // Only PIDs from 250 up reach the inventory; a PID below 250 that is not a
                // none-item adds nothing.
                if(Mail_Item.iPID >= 250) 
                {
						int getQty = Item.SetHaveItem( Mail_Item.lUID, Mail_Item.iPID, Mail_Item.iQty );

						_rewardDataPack.AddData( new RewardItemData( Mail_Item, getQty ) );
                }
            }
        }

		for( int i = 0 ; i < lstCard.Count ; ++i )
		{
			SCard Mail_Card = lstCard[ i ];

			_rewardDataPack.AddData( new RewardItemData( Mail_Card ) );

			Card.AddCard( Mail_Card.lCard_UID, Mail_Card.iChar_PID, Mail_Card.byEvolution );
		}

		return _rewardDataPack;
	}


	#region Deck

	/// <summary>
	/// Stores the friend list and redraws the friend panel only when byRefreshUI is 1.
	/// </summary>
	public void Recv_Rpy_Friend_My_List( Rpy_Friend_My_List rpy, byte byRefreshUI )
	{
		Friend.Recv_Rpy_Friend_My_List( rpy );

        if(byRefreshUI == 1)
        {
			UI_FriendManager _panel_Friend = MonoSingleton< PanelManager>.instance.Friend;
			_panel_Friend.RefreshTab( true );
        }
    }

	public void Recv_Rpy_Friend_Popup_List( Rpy_Friend_Popup_List rpy )
	{
		Friend.Recv_Rpy_Friend_Popup_List( rpy );
	}

	/// <summary>
	/// Search results go straight to the panel's search tab and are not stored in Friend.
	/// </summary>
	public void Recv_Rpy_Friend_Find( Rpy_Friend_Find rpy )
	{
		UI_FriendManager _panel_Friend = MonoSingleton< PanelManager>.instance.Friend;
		_panel_Friend.SetSearchTab( rpy.lstFriend );
	}

    public void Recv_Rpy_Friend_Soldier_Reg( Rpy_Friend_Soldier_Reg rpy )
    {
        Friend.sMyMercenary = rpy.sSoldierIcon;
    }

	/// <summary>
	/// After the proposal is recorded, the panel refreshes its tabs when no recommendations are
	/// left. The search tab is always filled with the current recommendation list, even when it is
	/// empty.
	/// </summary>
	public void Recv_Rpy_Friend_Management_Propose( Rpy_Friend_Management rpy )
	{
		Friend.Recv_Rpy_Friend_Management_Propose( rpy );

		UI_FriendManager _panel_Friend = MonoSingleton< PanelManager>.instance.Friend;

		if( Friend.lstRecommendFriend.Count == 0)
        {
			_panel_Friend.RefreshTab( true );
        }

		_panel_Friend.SetSearchTab( Friend.lstRecommendFriend );
	}

	/// <summary>
	/// Each friend-management reply from here on updates one friend by name in Friend and then
	/// refreshes the panel's tabs.
	/// </summary>
	public void Recv_Rpy_Friend_Management_ProposeCancel( Rpy_Friend_Management rpy )
	{
		Friend.DeleteRequestFriend( rpy.strUserName );

		UI_FriendManager _panel_Friend = MonoSingleton< PanelManager>.instance.Friend;
		_panel_Friend.RefreshTab( true );
	}

	public void Recv_Rpy_Friend_Management_Accept( Rpy_Friend_Management rpy )
	{
		Friend.Recv_Rpy_Friend_Management_Accept( rpy );

		UI_FriendManager _panel_Friend = MonoSingleton< PanelManager>.instance.Friend;
		_panel_Friend.RefreshTab( true );
	}

	public void Recv_Rpy_Friend_Management_Refuse( Rpy_Friend_Management rpy )
	{
		Friend.DeleteAcceptFriend( rpy.strUserName );

		UI_FriendManager _panel_Friend = MonoSingleton< PanelManager>.instance.Friend;
		_panel_Friend.RefreshTab( true );
	}

	/// <summary>
	/// Removing a friend also closes the friend info popup before the tabs redraw.
	/// </summary>
	public void Recv_Rpy_Friend_Management_Remove( Rpy_Friend_Management rpy )
	{
		Friend.DeleteMyFriend( rpy.strUserName );

		UI_FriendManager _panel_Friend = MonoSingleton< PanelManager>.instance.Friend;
		_panel_Friend.script_FriendInfoPopup.CloseFriendInfoPopup();

		_panel_Friend.RefreshTab( true );
	}

	/// <summary>
	/// Stamina changes redraw with RefreshTab(false), while the management replies pass true.
	/// </summary>
	public void Recv_Rpy_Friend_Stamina_Send( Rpy_Friend_Stamina_Send rpy )
	{
		Friend.Recv_Rpy_Friend_Stamina_Send( rpy );

		UI_FriendManager _panel_Friend = MonoSingleton< PanelManager>.instance.Friend;

		_panel_Friend.RefreshTab( false );
	}

	/// <summary>
	/// plusStamina is computed before User stores the new stamina, so it is the gain: 30 held and
	/// iStamina 40 shows a toast with 10.
	/// </summary>
	public void Recv_Rpy_Friend_Stamina_Recv( Rpy_Friend_Stamina_Recv rpy )
	{
		int plusStamina = rpy.iStamina - User.sUser.Stamina;

		User.Recv_Rpy_Friend_Stamina_Recv( rpy );
		Friend.Recv_Rpy_Friend_Stamina_Recv( rpy );

		UI_FriendManager _panel_Friend = MonoSingleton< PanelManager>.instance.Friend;
		_panel_Friend.RefreshTab( false );

		MonoSingleton< UI_PopupManager >.instance.MSGBOX.OpenToastMsg( string.Format("Popup94&{0}", plusStamina), 0.5f, null );
	}

	/// <summary>
	/// Prepares a friend match. Card builds the match from Deck and Char, the guild buffs of both
	/// sides and the opponent's spells are stored, and the scene change comes last.
	/// </summary>
	public void Recv_Rpy_Friend_Arena_Start( Rpy_Friend_Arena_Start rpy )
	{
		Card.Recv_Rpy_Friend_Arena_Start( rpy, Deck, Char );

            Guild.Recv_Rpy_Game_Start(rpy.lst_MyGuildBattleBuff, rpy.lstMatchUser_GuildBattleBuff);
            
            Spell.Set_EnemySpell(rpy.lstMatchUser_Spell);

		MonoSingleton< SR_SceneManager >.instance.ChangeSceneToInGame();
	}

	/// <summary>
	/// Guild creation is applied through User, then the top bar is refreshed.
	/// </summary>
	public void Recv_Rpy_Guild_Create( Rpy_Guild_Create rpy )
	{
            User.Recv_Rpy_Guild_Create(rpy);
        MonoSingleton<UI_TopInfo>.instance.UpdateAllTop();
	}

	/// <summary>
	/// Guild stores the list before PanelManager shows it.
	/// </summary>
	public void Recv_Rpy_Guild_List( Rpy_Guild_List rpy )
	{
		Guild.Recv_Rpy_Guild_List( rpy );
		MonoSingleton< PanelManager >.instance.Recv_Rpy_Guild_List( rpy );
	}

	public void Recv_Rpy_Guild_My_Guild_Info( Rpy_Guild_My_Guild_Info rpy )
	{
		Guild.Recv_Rpy_Guild_My_Guild_Info( rpy );
		MonoSingleton< PanelManager >.instance.Recv_Rpy_Guild_My_Guild_Info();
    }

	public void Recv_Rpy_Guild_Search( Rpy_Guild_Search rpy )
	{
		MonoSingleton< PanelManager >.instance.Recv_Rpy_Guild_Search( rpy );
	}

	/// <summary>
	/// Reacts by the guild's join type. A guild of type ALL makes the client request its own guild
	/// info at once. CONFIRM and REFUSE each show a message box with their own string key. Any
	/// other type does nothing.
	/// </summary>
	public void Recv_Rpy_Guild_Join( Rpy_Guild_Join rpy, NetManager_GS netMgr )
	{
		switch( rpy.sMyGuild.sGuild.byJoinType )
		{
		case ( byte )EGUILD_JOIN_TYPE.EGUILD_JOIN_TYPE_ALL:
			netMgr.Send_Req_Guild_My_Guild_Info();
			break;

		case ( byte )EGUILD_JOIN_TYPE.EGUILD_JOIN_TYPE_CONFIRM:
			MonoSingleton< UI_PopupManager >.instance.MSGBOX.OpenSimpleBoxMsg( UI_MsgBoxManager.EBOX_TYPE.BOX, "Guild8", null );
			break;
		
		case ( byte )EGUILD_JOIN_TYPE.EGUILD_JOIN_TYPE_REFUSE:
			MonoSingleton< UI_PopupManager >.instance.MSGBOX.OpenSimpleBoxMsg( UI_MsgBoxManager.EBOX_TYPE.BOX, "Guild14", null );
			break;
		}
	}

    public void Recv_Rpy_Guild_Quit( Rpy_Guild_Quit rpy )
    {
        Guild.Recv_Rpy_Guild_Quit();
    }

	/// <summary>
	/// Guild receives netMgr along with the reply before PanelManager updates.
	/// </summary>
	public void Recv_Rpy_Guild_Manage( Rpy_Guild_Manage rpy, NetManager_GS netMgr )
	{
		Guild.Recv_Rpy_Guild_Manage( rpy, netMgr );
		MonoSingleton< PanelManager >.instance.Recv_Rpy_Guild_Manage( rpy );
	}

	/// <summary>
	/// Gold is set before Guild handles the donation, and User is passed to Guild with the reply.
	/// </summary>
	public void Recv_Rpy_Guild_Donate( Rpy_Guild_Donate rpy )
	{
		User.SetGold( rpy.iGold );

		Guild.Recv_Rpy_Guild_Donate( rpy, User );
		MonoSingleton< PanelManager >.instance.Recv_Rpy_Guild_Donate( );

		MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
	}

	/// <summary>
	/// check is true when the new lobby level equals Guild's max level, for example max 10 and
	/// byLobby_Level 10; PanelManager receives that flag.
	/// </summary>
	public void Recv_Rpy_Guild_Levelup( Rpy_Guild_Levelup rpy )
	{
		Guild.Recv_Rpy_Guild_Levelup( rpy );
		int maxLevel = Guild.GetGuildMaxLevel();
		bool check = ( maxLevel == rpy.sMyGuild.sGuild.byLobby_Level );

		MonoSingleton< PanelManager >.instance.Recv_Rpy_Guild_Levelup( check );
	}

	/// <summary>
	/// Stores the activity list, then the panel redraws from it.
	/// </summary>
	public void Recv_Rpy_Guild_Activity_List( Rpy_Guild_Activity_List rpy )
	{
		Guild.SetGuildActivityList( rpy.lstGuildLog );
		MonoSingleton< PanelManager >.instance.Recv_Rpy_Guild_Activity_List();
	}

	/// <summary>
	/// Stores the log list and refreshes the panel, then formats each entry with ParseGuildLog and
	/// hands it to netMgr.SendLogMessage, one call per entry.
	/// </summary>
	public void Recv_Rpy_Guild_Log( Rpy_Guild_Log rpy, NetManager_GS netMgr )
	{
		Guild.SetGuildLogList( rpy.lstGuildLog );
		MonoSingleton< PanelManager >.instance.Recv_Rpy_Guild_Log();
		string _msg;
		for( int i = 0 ; i < rpy.lstGuildLog.Count ; ++i )
		{
			_msg = ParseGuildLog( rpy.lstGuildLog[ i ] );
			netMgr.SendLogMessage( _msg );
		}
	}

	/// <summary>
	/// Builds one localized line per log entry by picking a format string by manage type and
	/// filling in the user name and reserve fields. The result always ends in a newline; an unknown
	/// type gives just the newline.
	/// </summary>
	public string ParseGuildLog( SGuildLog tGuildLog )
	{
		string _msg = string.Empty;

		switch( tGuildLog.byManageType )
		{
		case ( byte )DEFGuildManageType.JOIN:
			_msg = string.Format( String.GetString( "NetworkMsg250" ), tGuildLog.strUserName, tGuildLog.strReserve );
			break;
		
		case ( byte )DEFGuildManageType.ACCEPT:
			_msg = string.Format( String.GetString( "NetworkMsg251" ), tGuildLog.strUserName, tGuildLog.strReserve );
			break;
		
		case ( byte )DEFGuildManageType.EXILED:
			_msg = string.Format( String.GetString( "NetworkMsg252" ), tGuildLog.strUserName );
			break;
		
		// iReserve picks the role text: 0, 1 and 2 each map to a string key, and any other value
		// leaves the role empty in the message.
		case ( byte )DEFGuildManageType.PERMIT:
			string authString = string.Empty;
			if( tGuildLog.iReserve == 0 )
			{
				authString = String.GetString( "NetworkMsg253" );
			}
			else if( tGuildLog.iReserve == 1 )
			{
				authString = String.GetString( "Guild5" );
			}
            else if(tGuildLog.iReserve == 2)
            {
                authString = String.GetString("Guild55");
            }
			_msg = string.Format( String.GetString( "NetworkMsg256" ), tGuildLog.strUserName, authString );
            break;
		
		case ( byte )DEFGuildManageType.LEVELUP:
			_msg = string.Format( String.GetString( "NetworkMsg257" ), tGuildLog.strUserName, tGuildLog.iReserve );
			break;

		case ( byte )DEFGuildManageType.DONATION:
			_msg = string.Format( String.GetString( "NetworkMsg258" ), tGuildLog.strUserName );
			break;

		case ( byte )DEFGuildManageType.DONATE:
			_msg = string.Format( String.GetString( "NetworkMsg259" ), tGuildLog.strUserName );
			break;
		
		case ( byte )DEFGuildManageType.CHANGE_GUILD_NAME:
			_msg = string.Format( String.GetString( "NetworkMsg260" ), tGuildLog.strUserName, tGuildLog.strReserve, tGuildLog.iReserve );
			break;
		
			case ( byte )DEFGuildManageType.GUILD_QUIT:
			_msg = string.Format( String.GetString( "NetworkMsg402" ), tGuildLog.strUserName );
			break;

        // iReserve is passed to Guild.GetGuildBuffName to get the name shown in the line.
        case ( byte )DEFGuildManageType.UPGRADE_SKILL:
            string _upgradeSkillName = Guild.GetGuildBuffName( tGuildLog.iReserve );
            _msg = string.Format( String.GetString( "NetworkMsg403" ), tGuildLog.strUserName, _upgradeSkillName );
            break;

        case ( byte )DEFGuildManageType.UPGRADE_SKILL_BY_CASH:
            string _upgradeSkillNameByCash = Guild.GetGuildBuffName( tGuildLog.iReserve );
            _msg = string.Format( String.GetString( "NetworkMsg404" ), tGuildLog.strUserName, _upgradeSkillNameByCash );
            break;
		}

		return string.Format( "{0}\n", _msg );
	}

	/// <summary>
	/// Spell list replies go to Spell only.
	/// </summary>
	public void Recv_Rpy_Spell_List( Rpy_Spell_List rpy )
	{
		Spell.Recv_Rpy_Spell_List( rpy );
	}

	/// <summary>
	/// Gold and diamonds are set before Spell and the spellbook panel handle the reply.
	/// </summary>
	public void Recv_Rpy_Spell_Inprint( Rpy_Spell_Inprint rpy )
	{
		User.SetGold( rpy.iGold );
		User.SetDia( rpy.iDia );


		Spell.Recv_Rpy_Spell_Inprint( rpy );

		UI_SpellBook_Manager _panel_SpellBook = MonoSingleton<	PanelManager >.instance.SpellBook;
		_panel_SpellBook.Recv_Rpy_Spell_Inprint( rpy.iSpell_PID );

		MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
	}

	/// <summary>
	/// Trains a spell on a specific card. The card is found by UID and updated, then the crystal
	/// item from the reply replaces the held stack.
	/// </summary>
	public void Recv_Rpy_Spell_Train( Rpy_Spell_Train rpy )
	{
		User.SetGold( rpy.iGold );

		PlayerMyCharInfo _myCard = Card.GetMyCard( rpy.lCard_UID, false );
		_myCard.Recv_Rpy_Spell_Train( rpy );

		Item.SetHaveItem( rpy.sItem_Crystal );

		UI_SpellBook_Manager _panel_SpellBook = MonoSingleton<	PanelManager >.instance.SpellBook;
		_panel_SpellBook.Recv_Rpy_Spell_Train( rpy.iTrain_Exp );

		MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
	}
	/// <summary>
	/// The spirit stone stack is set from the UID, PID and quantity in the reply; Spell returns the
	/// evolved spell's PID for the panel.
	/// </summary>
	public void Recv_Rpy_Spell_Evolution( Rpy_Spell_Evolution rpy )
    {
		User.SetGold( rpy.iGold );

		Item.SetHaveItem( rpy.tSpritStoneInfo.lUID, rpy.tSpritStoneInfo.iPID, rpy.tSpritStoneInfo.iQty );

		int spellPID = Spell.Recv_Rpy_Spell_Evolution( rpy );

		UI_SpellBook_Manager _panel_SpellBook = MonoSingleton<	PanelManager >.instance.SpellBook;
		_panel_SpellBook.Recv_Rpy_Spell_Evolution( spellPID );

		MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
    }

	/// <summary>
	/// Each source item's stack is overwritten with the quantity from the reply. The enhanced spell
	/// info from Spell is then passed to the panel together with the reply.
	/// </summary>
	public void Recv_Rpy_Spell_Enhance( Rpy_Spell_Enhance rpy )
    {
		User.SetGold( rpy.iMyGold );
		User.SetDia( rpy.iMyDia );

		for( int i = 0 ; i < rpy.lstSrcItem.Count ; ++i )
		{
			Item.SetHaveItem( rpy.lstSrcItem[ i ].lUID, rpy.lstSrcItem[ i ].iPID, rpy.lstSrcItem[ i ].iQty );
		}

		PlayerSpellInfo _playerSpellInfo = Spell.Recv_Rpy_Spell_Enhance( rpy );

		UI_SpellBook_Manager _panel_SpellBook = MonoSingleton<	PanelManager >.instance.SpellBook;
		_panel_SpellBook.Recv_Rpy_Spell_Enhance( rpy, _playerSpellInfo );
    }

	/// <summary>
	/// byRankType is cast to ERANK_TYPE to choose which list Rank stores, then the static rank UI
	/// refreshes.
	/// </summary>
	public void Recv_Rpy_Rank_List( Rpy_Rank_List rpy )
	{
		Rank.SetRankList( ( ERANK_TYPE ) rpy.byRankType, rpy.RankList );
		UI_RankManager.Recv_Rpy_Rank_List();
	}

	public void Recv_Rpy_Attendance_RewardList( Rpy_Attendance_RewardList rpy )
	{
		Attendance.Recv_Rpy_Attendance_RewardList( rpy );
	}

	/// <summary>
	/// byRet 0 or 2 shows a message box and grants nothing; any other code grants the reward. For
	/// object type 0, a nonzero item PID goes to the inventory and PID 0 means a card is given. For
	/// any other object type, PID 1 adds diamonds and the rest go to the inventory. Attendance
	/// always receives the reply at the end.
	/// </summary>
	public void Recv_Rpy_Attendance_Reward_Item( Rpy_Attendance_Reward_Item rpy )
	{
		if( rpy.byRet == 2 || rpy.byRet == 0 )
		{
			MonoSingleton< UI_PopupManager >.instance.MSGBOX.OpenSimpleBoxMsg( UI_MsgBoxManager.EBOX_TYPE.BOX, "NetworkMsg336", null );
		}
		else
		{
			SItem _item = rpy.sItem;
			// The display quantity is the new total minus what is held now, read before
			// SetHaveItem changes it: 8 in the reply with 5 held shows 3.
			_item.iQty = rpy.sItem.iQty - Item.FindHaveItemQty( _item.iPID );
			UI_Event_Panel _uiEvent = MonoSingleton< PanelManager >.instance.Event;

			if( rpy.byObjectType == 0 )
			{
				if( rpy.sItem.iPID != 0 )
				{
					Item.SetHaveItem( rpy.sItem.lUID, rpy.sItem.iPID, rpy.sItem.iQty );
				}
				else
				{
					// For a card, the display entry's PID is replaced by the character PID so the
					// tab shows the card.
					Card.AddCard( rpy.sCard.lCard_UID, rpy.sCard.iChar_PID, 1 );

					_item.iPID = rpy.sCard.iChar_PID;
				}
			}
			else 
			{
				if( rpy.sItem.iPID == 1 )
				{
					User.AddDia( rpy.sItem.iQty );
				}
				else
				{
					Item.SetHaveItem( rpy.sItem.lUID, rpy.sItem.iPID, rpy.sItem.iQty );
				}
			}
			
			// 화면에 보여지는 거니까.
			MonoSingleton< Info_Manager >.instance.Attendance.SetAttendState( BrivaFen.EATTENDANCE_REWARD.YET_NOT_THE_TIME );
			_uiEvent.m_Attendance_Tab.Recv_Rpy_Attendance_Reward_Item( _item, rpy.byObjectType );
		}

		// 갱신.
		MonoSingleton< Info_Manager >.instance.Attendance.Recv_Rpy_Attendance_Reward_Item( rpy );
	}
	#endregion

	#region Deck
    
	/// <summary>
	/// Closes the deck setting panel once the deck is stored.
	/// </summary>
	public void Recv_Rpy_Deck_Set( Rpy_Deck_Set rpy )
	{
		Deck.Recv_Rpy_Deck_Set( rpy ) ;
		MonoSingleton< PanelManager >.instance.DeckSetting.ClosePanel();
	}
	#endregion

	#region NavigationSystem

	/// <summary>
	/// Records the completed navigation PID as cleared.
	/// </summary>
	public void Recv_Rpy_Tutorial_Comp( Rpy_Navigation_Comp rpy )
	{
		Navigation.AddClearedNavi( rpy.iNevi_PID );
	}

	#endregion NavigationSystem

	#region GameStart - GameResult

	/// <summary>
	/// Deck, User, Map and own-side guild buffs (null for the opponent) are stored before
	/// ChangeSceneToInGame.
	/// </summary>
	public void Recv_Rpy_Game_Start( Rpy_Game_Start rpy )
	{
		Deck.Recv_Rpy_Game_Start( rpy );
		User.Recv_Rpy_Game_Start( rpy );

		Map.Recv_Rpy_Game_Start( rpy );

		Guild.Recv_Rpy_Game_Start( rpy.lst_MyGuildBattleBuff, null );

		MonoSingleton< SR_SceneManager >.instance.ChangeSceneToInGame();
	}

	/// <summary>
	/// Handles a won stage. Gains are computed from the reply before User stores it, then items,
	/// guild coin, map progress and market timers are updated. The result screen is fed only while
	/// the game scene is active.
	/// </summary>
	public void Recv_Rpy_Game_Success( Rpy_Game_Success rpy )
	{
		int plusSummonerExp = rpy.iAddCardExp;
		// For example, a stored Exp of 1200 and an iUserExp of 1350 give a plusUserExp of 150.
		int plusUserExp = rpy.iUserExp - User.sUser.Exp;
		int nowLevel = 0;
        
		User.Recv_Rpy_Game_Success( rpy, out nowLevel );

        Item.Recv_Rpy_Game_Success( rpy );
        Guild.SetMyGuildCoin(rpy.lMyGuildDonate);
		#region Update Map & 완료 RewardInfo 확인 저장.
		bool nextStageOpen = false;
		bool isNewRecord = false;

		Map.Recv_Rpy_Game_Success( rpy, out nextStageOpen, out isNewRecord );
		
		#endregion
        // An end time of -1 or less leaves that market untouched; any other value turns it on and
        // sets its end time.
        if(rpy.lHiddenEndTime > -1)
        {
            Market.IsOnHiddenMarket = true;
            Market.SetHiddenMarketEndTime(rpy.lHiddenEndTime);
        }
        if(rpy.lBlackEndTime > -1)
        {
            Market.IsOnBlackMarket = true;
            Market.SetBlackMarketEndTime(rpy.lBlackEndTime);
        }

		if( MonoSingleton< SR_SceneManager >.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game )
		{
			MonoSingleton< ResultManager >.instance.Recv_Rpy_Game_Success( nextStageOpen, isNewRecord, rpy.iStage_PID, plusSummonerExp, plusUserExp, nowLevel );
		}
	}

	/// <summary>
	/// byRet is cast to EGAME_MODE_RESULT for the result screen, which is fed only inside the game
	/// scene.
	/// </summary>
	public void Recv_Rpy_Game_Failure( Rpy_Game_Failure rpy )
	{
		User.Recv_Rpy_Game_Failure( rpy );

		if( MonoSingleton< SR_SceneManager >.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game )
		{
			EGAME_MODE_RESULT _RESULT = ( EGAME_MODE_RESULT ) rpy.byRet;
			MonoSingleton< ResultManager >.instance.Recv_Rpy_Game_Failure( _RESULT );
		}
	}

	#endregion GameStart - GameResult
	
	#region Map 
	/// <summary>
	/// Applies a clear ticket. Map gets the remaining clear count first, and the gold and exp gains
	/// are taken as differences from the stored values before User applies the reply. Guild coin is
	/// set and the used items come back from Item for the stage popup.
	/// </summary>
	public void Recv_Rpy_ClearTicket( Rpy_ClearTicket rpy )
	{
		Map.Recv_Rpy_ClearCount( rpy.byGameMode, rpy.iStage_PID, rpy.byRemain_ClearCnt );

		int plusGold = rpy.iGold - User.sUser.Gold;
		int plusUserExp = rpy.iUserExp - User.sUser.Exp;

		User.Recv_Rpy_ClearTicket( ref rpy );
		Guild.SetMyGuildCoin(rpy.lMyGuildCoin);
		List<Info_Item.Item_ClearTicketResult> _listUseItem = Item.Recv_Rpy_ClearTicket( ref rpy );
		
		#region UI 갱신
		MonoSingleton< UI_PopupManager >.instance.Popup_StageInfo.Recv_Rpy_ClearTicket( rpy.byClearTicketCnt, plusGold, plusUserExp, _listUseItem );
		#endregion

		MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
        
        // Market open state is read before the new end times are set, so a popup opens only when a
        // market goes from closed to open, and not again for one already open.
        bool isOpenHiddenMarket = Market.IsOpenHiddenMarket();
        bool isOpenBlackMarket = Market.IsOpenBlackMarket();
        Market.SetHiddenMarketEndTime(rpy.lHiddenEndTime);
        Market.SetBlackMarketEndTime(rpy.lBlackEndTime);
            
        // Open state after the update comes from TimeManager's MARKET_HIDDEN and MARKET_BLACK work
        // keys.
        bool boIsOnHiddenMarket = ! MonoSingleton< TimeManager >.instance.IsEndWork(TimeWork.ETIME_KEY.MARKET_HIDDEN);
        bool boIsOnBlackMarket = ! MonoSingleton< TimeManager >.instance.IsEndWork(TimeWork.ETIME_KEY.MARKET_BLACK);

        if( boIsOnHiddenMarket == true && isOpenHiddenMarket == false )
        {
            MonoSingleton<UI_PopupManager>.instance.Popup_HiddenMarket.OpenPopup( UI_HiddenMarket_Popup.EMESSAGE_TYPE.HIDDEN_MARKET, false );
        }
        if( boIsOnBlackMarket == true && isOpenBlackMarket == false )
        {
            MonoSingleton<UI_PopupManager>.instance.Popup_HiddenMarket.OpenPopup(UI_HiddenMarket_Popup.EMESSAGE_TYPE.BLACK_MARKET, false );
        }

        if( MonoSingleton< PanelManager >.instance.Home != null )
        {
            MonoSingleton< PanelManager >.instance.Home.SetHiddenMarketButton();
            MonoSingleton< PanelManager >.instance.Home.SetBlackMarketButton();
        }

		MonoSingleton< PanelManager >.instance.Recv_Rpy_ClearTicket( ref rpy, plusUserExp, plusGold );
	}

	/// <summary>
	/// Activates the daily dungeon panel if it already exists, otherwise opens it through
	/// OpenPanel.
	/// </summary>
	public void Recv_Rpy_WeekDay_Dungeon_Info( Rpy_WeekDay_Dungeon_Info rpy )
	{
		Map.Recv_Rpy_WeekDay_Dungeon_Info( rpy );

		if( MonoSingleton< PanelManager >.instance.DailyDungeon != null )
		{
			MonoSingleton< PanelManager >.instance.SetPanelActive( PanelManager.EPANEL.DAILY_DUNGEON, true );
		}
		else
		{
			MonoSingleton< PanelManager >.instance.OpenPanel( PanelManager.EPANEL.DAILY_DUNGEON, false );
		}
	}

	/// <summary>
	/// Stage replies go to Map only.
	/// </summary>
	public void Recv_Rpy_Stage( Rpy_Stage rpy )
	{
		Map.Recv_Rpy_Stage( rpy );
	}
	#endregion Map

	#region Arena

	/// <summary>
	/// Stores the match list, then fills the arena panel from it.
	/// </summary>
	public void Recv_Rpy_Arena_MatchUserList( Rpy_Arena_MatchUserList rpy )
	{
		Arena.Recv_Rpy_Arena_MatchUserList( rpy );

		UI_ArenaManager _panel_Arena = MonoSingleton<	PanelManager >.instance.Arena;
		_panel_Arena.SetMatchUserData();
	}

	/// <summary>
	/// Stores the match, the guild buffs of both sides and the opponent's spells, and calls
	/// SetKeepArenaTear before loading the in-game scene.
	/// </summary>
	public void Recv_Rpy_Arena_Start( Rpy_Arena_Start rpy )
	{
		Arena.Recv_Rpy_Arena_Start( rpy );

            Guild.Recv_Rpy_Game_Start(rpy.lst_MyGuildBattleBuff, rpy.lstMatchUser_GuildBattleBuff);
            
            Spell.Set_EnemySpell(rpy.lstMatchUser_lstSpell);

            Arena.SetKeepArenaTear();
            
		MonoSingleton< SR_SceneManager >.instance.ChangeSceneToInGame();
	}

	public void Recv_Rpy_Arena_Record( Rpy_Arena_Record rpy )
	{
		UI_ArenaManager _panel_Arena = MonoSingleton<	PanelManager >.instance.Arena;
		_panel_Arena.script_BattleRecord.SetRecordList( rpy.lst_ArenaRecord );
	}

	/// <summary>
	/// The leaderboard is updated only when the reply's arena point is higher than the stored
	/// BestPoint; the result screen is fed only inside the game scene.
	/// </summary>
	public void Recv_Rpy_Arena_Finish( Rpy_Arena_Finish rpy )
	{
		Def.EGAME_MODE_RESULT resultType = (Def.EGAME_MODE_RESULT)rpy.byGamemodeResult;

		if( MonoSingleton< Info_Manager >.instance.Arena.BestPoint < rpy.lArenaPoint )
		{
			MonoSingleton< GPGAndGameCenterManager >.instance.SPBase.LeaderBoardPVPArenaBestPointUpdate( rpy.lArenaPoint );
		}
		
		if( MonoSingleton< SR_SceneManager >.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game )
		{
			MonoSingleton< ResultManager >.instance.Recv_Rpy_Arena_Finish( resultType, rpy );
		}
	}

	/// <summary>
	/// Shows the arena panel if it exists but is hidden, and stores coin and rank. It then looks
	/// for the defence deck's leader: the first slot of type 0 with a positive UID whose card is a
	/// summoner. If none is found, the current deck's summoner is shown instead. The defence deck
	/// is stored under deck type 12.
	/// </summary>
	public void Recv_Rpy_Arena_My_Info( Rpy_Arena_My_Info rpy, NetManager_GS netMgr )
	{
		UI_ArenaManager _panel_Arena = MonoSingleton< PanelManager >.instance.Arena;
		if( _panel_Arena != null && _panel_Arena.IsActive() == false )
		{
			_panel_Arena.SetActive( true );
		}

		User.sUser.Arena_Coin = rpy.iArenaCoin;
		User.sUser.lArenaRank = rpy.lRank;

		Arena.Recv_Rpy_Arena_My_Info_Succ( rpy );

		bool boIsHasLeader = false;
		for( int i = 0 ; i < rpy.lstArenaDefenceDeck.Count ; ++i )
		{
			if( rpy.lstArenaDefenceDeck[ i ].byDeckSlotType == 0 )
			{
				if( rpy.lstArenaDefenceDeck[ i ].lUID > 0 )
				{
					PlayerCharInfo leaderInfo = Card.FindCard( rpy.lstArenaDefenceDeck[ i ].lUID, false );
					if( Info_Char.IsSummonerPID( leaderInfo.iCard_PID ) == true )
					{
						if( _panel_Arena != null )
						{
							_panel_Arena.DeffenseSummonerPID = leaderInfo.iCard_PID;
						}
						boIsHasLeader = true;
						break;
					}
				}
			}
		}

		if( boIsHasLeader == false && _panel_Arena != null )
		{
			_panel_Arena.DeffenseSummonerPID = Deck.CurrentSummoner.PID;
		}
		Deck.SetDeck( 12, rpy.lstArenaDefenceDeck );

		if( _panel_Arena != null )
		{
			_panel_Arena.UpdateInfo();
			_panel_Arena.CheckTearChange();
		}

		MonoSingleton< UI_TopInfo >.instance.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EARENA_TRY);
	}

	/// <summary>
	/// Updates only the rank and the arena panel, unlike the full arena info reply.
	/// </summary>
	public void Recv_Rpy_Arena_My_Info_Redis( Rpy_Arena_My_Info_Redis rpy )
	{
		User.sUser.lArenaRank = rpy.tArena_Redis_Rank.lRank;

		UI_ArenaManager _panel_Arena = MonoSingleton<	PanelManager >.instance.Arena;

		Arena.Recv_Rpy_Arena_My_Info_Succ_Redis( rpy );
		_panel_Arena.UpdateInfo();
	}

	#endregion

	#region Summoners War
	/// <summary>
	/// Stores war coin, guild data, step and reset count, then opens the summoners battle panel, or
	/// refreshes it if it is already active. Deck state and user data are set after the panel call,
	/// and a match check runs last.
	/// </summary>
	public void Recv_Rpy_War_MyCharList( Rpy_War_MyCharList rpy )
	{
		User.sUser.SummonersWar_Money = rpy.iWarCoin;
            Guild.Recv_Rpy_War_MyCharList(rpy);
		SummonersWar.SetBattleStep( rpy.byMyWarMatch_Step );
		Info_SummonersWar.byWarResetCnt = rpy.byWarResetCnt;
		
		if( MonoSingleton< PanelManager >.instance.CheckPanelActive( PanelManager.EPANEL.SUMMONBATTLE ) == false )
		{
			MonoSingleton< PanelManager >.instance.SetPanelActive( PanelManager.EPANEL.SUMMONBATTLE, true );
		}
		else
        {
			MonoSingleton< PanelManager >.instance.SummonersBattle.Recv_Rpy_War_MyCharList();
        }

		Deck.SetDeckStateInfo( Deck.GetDeckType( Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR ), rpy.lstChar_State );
		
		SummonersWar.SetUserData( rpy.byWarResetCnt, rpy.byMyWarMatch_Step );
		SummonersWar.CheckMatchUser();
	}
	/// <summary>
	/// Stores the matched opponent only; no panel is touched here.
	/// </summary>
	public void Recv_Rpy_War_MatchUser( Rpy_War_MatchUser rpy )
	{
		SummonersWar.SetMatchUserInfo( rpy.sWarMatchUser );
	}
	/// <summary>
	/// Sets the war deck from the reply and builds the match from Char and SummonersWar. Guild
	/// buffs and enemy spells are stored, then the scene changes.
	/// </summary>
	public void Recv_Rpy_War_Start( Rpy_War_Start rpy )
	{
		Deck.SetDeck( rpy.byDeckType, rpy.lstDeckSlot );
		Card.Recv_Rpy_War_Start( rpy, Char, SummonersWar );

            Guild.Recv_Rpy_Game_Start(rpy.lst_MyGuildBattleBuff, rpy.lstMatchUser_GuildBattleBuff);

		Spell.Set_EnemySpell( rpy.lstMatchUser_SpellList );

		MonoSingleton< SR_SceneManager >.instance.ChangeSceneToInGame();
	}
	/// <summary>
	/// FAILURE and TIMEOVER go to the failed-war handler, SUCCESS sets the step from
	/// byWarMatch_Step, and any other result changes nothing before the result screen.
	/// </summary>
	public void Recv_Rpy_War_Finish( Rpy_War_Finish rpy )
	{
		Def.EGAME_MODE_RESULT resultType = ( Def.EGAME_MODE_RESULT )rpy.byGamemodeResult;

		switch( resultType )
		{
			case Def.EGAME_MODE_RESULT.FAILURE: case Def.EGAME_MODE_RESULT.TIMEOVER:
			SummonersWar.Recv_Rpy_War_Failed();
			break;

			case Def.EGAME_MODE_RESULT.SUCCESS:
			SummonersWar.SetBattleStep( rpy.byWarMatch_Step );
			break;

		}

		if( MonoSingleton< SR_SceneManager >.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game )
		{
			MonoSingleton< ResultManager >.instance.Recv_Rpy_Game_Default( resultType );
		}
	}
	/// <summary>
	/// Builds the reward list for the popup. The gold gain always gets an entry with PID 2, the war
	/// coin gain with PID 4 only when it is positive, and a card and an item are added when their
	/// UIDs are positive. Gains are differences from stored values taken before they are
	/// overwritten: Gold 500 and iGold 800 give 300.
	/// </summary>
	public void Recv_Rpy_War_Reward( Rpy_War_Reward rpy )
	{
		int plusGold = rpy.iGold - User.sUser.Gold;
		int plusSummonersWar_Money = rpy.iWarCoin - User.sUser.SummonersWar_Money;

		User.SetGold( rpy.iGold );
		User.sUser.SummonersWar_Money = rpy.iWarCoin;
		SummonersWar.SetBattleStep( rpy.byWarMatch_Step );

		List< UI_RewardInfo_Popup.SRewardInfo > _rewardList = new List< UI_RewardInfo_Popup.SRewardInfo >();
		UI_RewardInfo_Popup.SRewardInfo _reward;
            
            _reward = new UI_RewardInfo_Popup.SRewardInfo();
            _reward.iPID = 2;
            _reward.iQty = plusGold;
            _reward.bIsCard = false;
            _rewardList.Add( _reward );

            _reward = new UI_RewardInfo_Popup.SRewardInfo();
            _reward.iPID = 4;
		_reward.iQty = plusSummonersWar_Money;
		_reward.bIsCard = false;
		if( plusSummonersWar_Money > 0 )
		{
			_rewardList.Add( _reward );
		}

		if( rpy.sCard.lCard_UID > 0 )
		{
			Card.AddCard( rpy.sCard.lCard_UID, rpy.sCard.iChar_PID, 1 );
			_reward.iPID = rpy.sCard.iChar_PID;
			_reward.iQty = 0;
			_reward.bIsCard = true;
			_rewardList.Add( _reward );
		}

		
		if( rpy.sItem.lUID > 0 )
		{
			_reward.iPID = rpy.sItem.iPID;
			// The item gain is the reply's total minus the held quantity, read before SetHaveItem
			// overwrites it.
			_reward.iQty = rpy.sItem.iQty - Item.FindHaveItemQty( rpy.sItem.iPID );
			_reward.bIsCard = false;
			_rewardList.Add( _reward );

			Item.SetHaveItem( rpy.sItem.lUID, rpy.sItem.iPID, rpy.sItem.iQty );
		}

		// The current match is cleared with an empty SWarMatchUser once the reward is taken.
		SummonersWar.SetMatchUserInfo( new SWarMatchUser() );

		MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
		
		SummonersWar.Recv_Rpy_War_Reward( _rewardList );
	}
	/// <summary>
	/// Clears the war deck's state info and the match, and sets step 0 with the new reset count
	/// before the panel redraws.
	/// </summary>
	public void Recv_Rpy_War_Reset( Rpy_War_Reset rpy )
	{
		Deck.InitDeckStateInfo( Deck.GetDeckType( Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR ) );
		
		SummonersWar.SetMatchUserInfo( new SWarMatchUser() );

		UI_SummonersBattle _panel_SummonersBattle = MonoSingleton<	PanelManager >.instance.SummonersBattle;
		SummonersWar.SetUserData( rpy.byWarResetCnt, 0 );
		_panel_SummonersBattle.Recv_Rpy_War_MyCharList( );
	}
	#endregion Summoners War
	#region TestTower

	/// <summary>
	/// Stores the try count and diamonds. TEST_TOWER1 updates tower 1's final clear and every other
	/// mode updates tower 2's, then the panel redraws for that mode.
	/// </summary>
	public void Recv_Rpy_TestTower_Floor_Reset( Rpy_TestTower_Floor_Reset rpy )
	{
		User.sUser.byTestTowerTryCnt = rpy.byTestTower_TryCnt;
		User.SetDia( rpy.iDia );

		UI_TestTower_Manager _panel_TestTower = MonoSingleton<	PanelManager >.instance.TestTower;
		Info_Map.EGAME_MODE_TYPE mapType = ( Info_Map.EGAME_MODE_TYPE )rpy.byGameMode;

		if( mapType == Info_Map.EGAME_MODE_TYPE.TEST_TOWER1 )
		{
			User.sUser.byTestTower1_FinalClear = ( byte )rpy.iTestTowerFinalClear;
		}
		else
		{
			User.sUser.byTestTower2_FinalClear = ( byte )rpy.iTestTowerFinalClear;
		}
		_panel_TestTower.SetTowersInfo( mapType );
	}

	#endregion TestTower

	/// <summary>
	/// Raid start stores only own-side guild buffs (null for the opponent) before the scene change.
	/// </summary>
	public void Recv_Rpy_Raid_Start( Rpy_Raid_Start rpy )
	{
		Raid.Recv_Rpy_Raid_Start( rpy );

		Guild.Recv_Rpy_Game_Start( rpy.lst_MyGuildBattleBuff, null );

		MonoSingleton< SR_SceneManager >.instance.ChangeSceneToInGame();
	}

	/// <summary>
	/// The result screen is fed only while the game scene is active; outside it this reply has no
	/// effect here.
	/// </summary>
	public void Recv_Rpy_Raid_Finish( Rpy_Raid_Finish rpy )
    {
		if( MonoSingleton< SR_SceneManager >.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game )
		{
			MonoSingleton< ResultManager >.instance.Recv_Rpy_Raid_Finish( rpy );
		}
    }

	#region Explore
	public void Recv_Rpy_Explore_Farm_Reward( Rpy_Explore_Farm_Reward rpy )
	{
		Explore.Recv_Rpy_Explore_Farm_Reward( rpy );
	}

	/// <summary>
	/// Sets the deck used for the farm, then asks Explore to request the farm state with DISCOVER.
	/// </summary>
	public void Recv_Rpy_Explore_Farm_Start( Rpy_Explore_Farm_Start rpy )
	{
		Deck.SetDeck( rpy.byDeckType, rpy.lstDeckSlot );
		Explore.Send_Req_Explore_My_Farm_State( UI_Explore_Manager.EEXPLORE_TYPE.DISCOVER );
	}

	/// <summary>
	/// Guild takes the farm state first, then Explore.
	/// </summary>
	public void Recv_Rpy_Explore_My_Farm_State( Rpy_Explore_My_Farm_State rpy )
	{
		Guild.Recv_Rpy_Explore_My_Farm_State( rpy );

		MonoSingleton< Info_Manager >.instance.Explore.Recv_Rpy_Explore_My_Farm_State( rpy );
	}

	#endregion

	#region Event
	/// <summary>
	/// Remembers in _type what the reply should do before sending, so the reply handler can open or
	/// refresh the event panel.
	/// </summary>
	public void Send_Req_Event_List( Info_Manager.EEVENT_SENDTYPE _sendType )
	{
		Debug.Log( string.Format( "Senb Event Packet : {0}", MonoSingleton< TimeManager >.instance.dtServerTime.ToLongTimeString() ) );
		_type = _sendType;
		Singleton< NetManager_GS >.instance.Send_Req_Event_List();
	}

	/// <summary>
	/// Stores the attendance reward, the event list and the accumulated time. Panel reactions
	/// happen only in the lobby scene and follow _type from the last Send_Req_Event_List; NONE, and
	/// any other scene, only store the data.
	/// </summary>
	public void Recv_Rpy_Event_List( Rpy_Event_List rpy )
	{
		MonoSingleton< Info_Manager >.instance.Event.m_CurMonth_AttendanceReward = rpy.iCurMonth_Char_AttendanceReward;

		MonoSingleton< Info_Manager >.instance.Event.SetNowEventList( rpy.lstEvent );

		MonoSingleton< Info_Manager >.instance.User.SetAccure_Time( rpy.iAccureTime );

		if( SR_SceneManager.IsLevelEquals( GameManager.eScene_Type.LOBBY ) )
		{
			switch( _type )
			{	
				case EEVENT_SENDTYPE.EOPEN:
				if( MonoSingleton< PanelManager >.instance != null )
				{
					MonoSingleton< PanelManager >.instance.SetPanelActive( PanelManager.EPANEL.EVENT, true );
				}
				break;
			
				case EEVENT_SENDTYPE.EREFRESH:
				if( MonoSingleton< PanelManager >.instance != null )
				{
					MonoSingleton< PanelManager >.instance.Event.RefreshEventData( );
				}
				break;
			}
		}

		Debug.Log( string.Format( "Recv Event Packet : {0}", MonoSingleton< TimeManager >.instance.dtServerTime.ToLongTimeString() ) );
	}

	/// <summary>
	/// Stores _bInit in bInitEventList, then sends the read request for that event PID.
	/// </summary>
	public void Send_Rpy_Event_Read( int _iPID, bool _bInit )
	{
		bInitEventList = _bInit;
		Singleton< NetManager_GS >.instance.Send_Req_Event_Read( _iPID );
	}

	/// <summary>
	/// Marks the event as read by setting byState to 0 on the fetched event and storing it back
	/// with SetNowEvent.
	/// </summary>
	public void Recv_Rpy_Event_Read( Rpy_Event_Read rpy )
	{
		SEvent _tempEvent = Event.GetNowEvent( rpy.iPID );

		_tempEvent.byState = 0;

		Event.SetNowEvent( _tempEvent );
	}

	/// <summary>
	/// Grants each reward item, with none-item types going to User and the rest to the inventory.
	/// It then marks the claimed reward of the event by bySubType_Index and stores the event back
	/// before refreshing the panel and the top bar.
	/// </summary>
	public void Recv_Rpy_Event_Reward( Rpy_Event_Reward rpy )
	{
		for( int i = 0; i < rpy.lstItem.Count; i++ )
		{
			Info_Item.Master_Item _item = Item.FindItem( rpy.lstItem[ i ].iPID );
			if( _item.CheckItemTypeSortOfNoneItem() )
			{
				User.AddNoneItemData( rpy.lstItem[ i ].iPID, rpy.lstItem[ i ].iQty );
				continue;
			}

			MonoSingleton< Info_Manager >.instance.Item.SetHaveItem( rpy.lstItem[ i ] );
		}

		SEvent _tempEvent = Event.GetNowEvent( rpy.iPID );
		// FindIndex gives -1 when no reward has that sub-type index, and indexing the list with -1
		// throws ArgumentOutOfRangeException.
		int index = _tempEvent.lstEventReward.FindIndex( item => item.bySubType_Index == rpy.bySubType_Index );

		SEvent_Reward _temp = _tempEvent.lstEventReward[ index ];

		_temp.byIsReward = 1;

		// The changed entry is written back at the same index, which the change needs when
		// SEvent_Reward is a struct.
		_tempEvent.lstEventReward[ index ] = _temp;
		MonoSingleton< Info_Manager >.instance.Event.SetNowEvent( _tempEvent );

		MonoSingleton< PanelManager >.instance.Event.RefreshEventData( );
		MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
	}
    
    /// <summary>
    /// Resets event-related user and market data; the top bar is refreshed only in the lobby, and
    /// only when UI_TopInfo exists.
    /// </summary>
    public void Recv_Rpy_ResetEvent(Rpy_ResetEvent rpy)
    {
        MonoSingleton< Info_Manager >.instance.User.Recv_Rpy_ResetEvent(rpy);
        MonoSingleton< Info_Manager >.instance.Market.Recv_Rpy_ResetEvent();

	    if( SR_SceneManager.IsLevelEquals( GameManager.eScene_Type.LOBBY ) )
	    {
		    if( MonoSingleton< UI_TopInfo >.instance != null )
			    {
				    MonoSingleton< UI_TopInfo >.instance.UpdateAllTop();
			    }
		    }
	    }
	    

	#endregion Event

	#endregion Recv_Packet

	/// <summary>
	/// DontDestroyOnLoad keeps the manager and every Info object it holds across scene loads,
	/// including the in-game scene changes started by the handlers above.
	/// </summary>
	protected override void Awake()
	{
        base.Awake();
		DontDestroyOnLoad( this );
	}

	/// <summary>
	/// Releases every info's data before the list is cleared and set to null; the order matters
	/// because Data_Release walks _InfoList.
	/// </summary>
	protected override void OnDestroy()
	{
		Data_Release();

		_InfoList.Clear();
		_InfoList = null;

		base.OnDestroy();
	}
	
	/// <summary>
	/// Init must come before Preload_Init, because Preload_Init uses Test, Option and String, which
	/// Init creates.
	/// </summary>
	public void InitMgr()
	{
		Init();
		Preload_Init();
	}

	/// <summary>
	/// Creates the info as a ScriptableObject and adds it to _InfoList, which is how DataInit and
	/// Data_Release learn of it.
	/// </summary>
	T CreateInfoInstance< T >() where T : InfoType
	{
		T result = ScriptableObject.CreateInstance< T >();
		_InfoList.Add( result );
		return result;
	}

	/// <summary>
	/// Creates every info in order, with String first. After one call _InfoList holds 44 instances;
	/// calling Init again creates new ones and appends them to the list as well.
	/// </summary>
	public override void Init()
	{
		String = CreateInfoInstance< Info_String >();
		Card = CreateInfoInstance< Info_Card >();
		Item = CreateInfoInstance< Info_Item >();
		Card_Reference = CreateInfoInstance< Info_Card_Reference >();
		Item_Reference = CreateInfoInstance< Info_Item_Reference >();
		Char = CreateInfoInstance< Info_Char >();
		Skill = CreateInfoInstance< Info_Skill >();
		Reward = CreateInfoInstance< Info_Reward >();
		Map = CreateInfoInstance< Info_Map >();
		User = CreateInfoInstance< Info_User >();
		AddObject = CreateInfoInstance< Info_AddObject >();
		NonTargetSkill = CreateInfoInstance< Info_NonTargetSkill >();
		SkillLevel = CreateInfoInstance< Info_SkillLevel >();
		Market = CreateInfoInstance< Info_Market >();
		Trigger = CreateInfoInstance< Info_Trigger >();
		Mission = CreateInfoInstance< Info_Mission >();
		Spell = CreateInfoInstance< Info_Spell >();
			Guild = CreateInfoInstance< Info_Guild >();
			SummonDeck = CreateInfoInstance< Info_Summon_Deck >();
		Sound = CreateInfoInstance< Info_Sound >();
		VIP = CreateInfoInstance< Info_VIP >();
		LoadingText = CreateInfoInstance< Info_LoadingText >();
		Quest = CreateInfoInstance< Info_Quest >();
		Navigation = CreateInfoInstance< Info_NavigationData >();
		Scenario = CreateInfoInstance< Info_Scenario >();
		Dialog = CreateInfoInstance< Info_Dialog >();
		Raid = CreateInfoInstance< Info_Raid >();
        Help = CreateInfoInstance<Info_Help>();

		Test = CreateInfoInstance< Info_Test >();
		Option = CreateInfoInstance< Info_Option >();
		Network = CreateInfoInstance< Info_Network >();
		Channel = CreateInfoInstance< Info_Channel >();
		Friend = CreateInfoInstance< Info_Friend >();
		Mail = CreateInfoInstance< Info_Mail >();
		Game = CreateInfoInstance< Info_Game >();
		Deck = CreateInfoInstance< Info_Deck >();
		Explore = CreateInfoInstance< Info_Explore >();
		Arena = CreateInfoInstance< Info_Arena >();
		SummonersWar = CreateInfoInstance< Info_SummonersWar >();
		Attendance = CreateInfoInstance< Info_Attendance >();
		Rank = CreateInfoInstance< Info_Rank >();
		Event = CreateInfoInstance< Info_Event >();
		Statistics = CreateInfoInstance< Info_Statistics >();
		Chatting = CreateInfoInstance< Info_Chat >();
	}

	/// <summary>
	/// Loads only these three; every other info is loaded by DataInit.
	/// </summary>
	public void Preload_Init()
	{
		Test.Preload_Init();
		Option.Preload_Init();
		String.Preload_Init();
	}

	/// <summary>
	/// Runs DataInit as a nested coroutine, so the caller can yield until every info has loaded.
	/// </summary>
	public IEnumerator DataInfo_Init( Scene_Login sceneLogIn )
	{
		yield return StartCoroutine( DataInit( sceneLogIn ) );
	}

	/// <summary>
	/// Loads one info per frame. The count is read once, progress is reported as (index, count),
	/// the coroutine yields a frame, and then that info's Data_Init runs. With 44 infos the reports
	/// go from (0, 44) to (43, 44), and the last info loads after its report.
	/// </summary>
	IEnumerator DataInit( Scene_Login sceneLogIn )
	{
		int cntList = _InfoList.Count;
		for( int i = 0 ; i < cntList ; ++i )
		{
					sceneLogIn.SetDataInitProgressValue( i, cntList );
			yield return null;
			_InfoList[ i ].Data_Init();
		}
	}

	void Data_Release()
	{
		foreach( InfoType info in _InfoList )
		{
			info.Data_Release();
		}
	}

	/// <summary>
	/// Releases all data and reloads only Test, Option and String; the other infos are not loaded
	/// again here.
	/// </summary>
	public void LogOutAndRestart()
	{
		Data_Release();
		Preload_Init();
	}

	/// <summary>
	/// The null check lets this be called before Init has created Quest.
	/// </summary>
	public void NotifyQuestCheckPopupDestory()
	{
		if( Quest != null )
		{
			Quest.NotifyQuestCheckPopupDestory();
		}
	}

	/// <summary>
	/// Builds master-data checksums. Indices 0 to 50 are walked as PACKET_CHECKSUM_TYPE values, and
	/// only those with a case below add an entry. Each entry's sum is Calc_CheckSum over data from
	/// Char, Skill, Item, or Map for one game mode.
	/// </summary>
	public List< SCheckSum > Get_CheckSum_List()
	{
		List< SCheckSum > checkSumList = new List< SCheckSum >();

		for( int i = 0 ; i < 51 ; ++i )
		{
			SCheckSum tempSCheckSum = new SCheckSum();
			tempSCheckSum.byMasterType = (byte)i;

			switch( i )
			{
			// Indices without a case compute Calc_CheckSum(0) but add nothing to the list.
			default:
				tempSCheckSum.iCheckSum = Singleton< NetManager_GS >.instance.Calc_CheckSum( 0 );
				break;

			case ( int ) PACKET_CHECKSUM_TYPE.CHAR:
				tempSCheckSum.iCheckSum = Singleton< NetManager_GS >.instance.Calc_CheckSum( Char.Get_CheckSum() );
				checkSumList.Add( tempSCheckSum );
				break;

			case ( int ) PACKET_CHECKSUM_TYPE.SKILL:
				tempSCheckSum.iCheckSum = Singleton< NetManager_GS >.instance.Calc_CheckSum( Skill.Get_Skill_CheckSum() );
				checkSumList.Add( tempSCheckSum );
				break;

			case ( int ) PACKET_CHECKSUM_TYPE.HEAL:
				tempSCheckSum.iCheckSum = Singleton< NetManager_GS >.instance.Calc_CheckSum( Skill.Get_Heal_CheckSum() );
				checkSumList.Add( tempSCheckSum );
				break;

			case ( int ) PACKET_CHECKSUM_TYPE.BUFF:
				tempSCheckSum.iCheckSum = Singleton< NetManager_GS >.instance.Calc_CheckSum( Skill.Get_Buff_CheckSum() );
				checkSumList.Add( tempSCheckSum );
				break;

			case ( int ) PACKET_CHECKSUM_TYPE.ITEM:
				tempSCheckSum.iCheckSum = Singleton< NetManager_GS >.instance.Calc_CheckSum( Item.Get_CheckSum() );
				checkSumList.Add( tempSCheckSum );
				break;

			case ( int ) PACKET_CHECKSUM_TYPE.ITEM_ENHANCE_ARTIFACT:
				tempSCheckSum.iCheckSum = Singleton< NetManager_GS >.instance.Calc_CheckSum( Item.Get_Artiface_Enhance_Stat_CheckSum() );
				checkSumList.Add( tempSCheckSum );
				break;

			case ( int ) PACKET_CHECKSUM_TYPE.STAGE_HEROIC:
				tempSCheckSum.iCheckSum = Singleton< NetManager_GS >.instance.Calc_CheckSum( Map.Get_Map_CheckSum( Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1 ) );
				checkSumList.Add( tempSCheckSum );
				break;

			case ( int ) PACKET_CHECKSUM_TYPE.STAGE_DIMENSIONAL:
				tempSCheckSum.iCheckSum = Singleton< NetManager_GS >.instance.Calc_CheckSum( Map.Get_Map_CheckSum( Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2 ) );
				checkSumList.Add( tempSCheckSum );
				break;

			case ( int ) PACKET_CHECKSUM_TYPE.STAGE_CRUSHEDTIME:
				tempSCheckSum.iCheckSum = Singleton< NetManager_GS >.instance.Calc_CheckSum( Map.Get_Map_CheckSum( Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC ) );
				checkSumList.Add( tempSCheckSum );
				break;

			case ( int ) PACKET_CHECKSUM_TYPE.STAGE_DEFAULT:
				tempSCheckSum.iCheckSum = Singleton< NetManager_GS >.instance.Calc_CheckSum( Map.Get_Map_CheckSum( Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL ) );
				checkSumList.Add( tempSCheckSum );
				break;

			case ( int ) PACKET_CHECKSUM_TYPE.STAGE_SUMMONERS_WAR:
				tempSCheckSum.iCheckSum = Singleton< NetManager_GS >.instance.Calc_CheckSum( Map.Get_Map_CheckSum( Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR ) );
				checkSumList.Add( tempSCheckSum );
				break;

			case ( int ) PACKET_CHECKSUM_TYPE.STAGE_TEST_TOWER:
				tempSCheckSum.iCheckSum = Singleton< NetManager_GS >.instance.Calc_CheckSum( Map.Get_Map_CheckSum( Info_Map.EGAME_MODE_TYPE.TEST_TOWER1 ) );
				checkSumList.Add( tempSCheckSum );
				break;
			}
		}

		return checkSumList;
	}

	/// <summary>
	/// String switches first, so Chatting's language handler runs after the new strings are in
	/// place.
	/// </summary>
	public void ChangeLanguage( int idxLanguage )
	{
		String.ChangeLanguage( idxLanguage );
		Chatting.OnLanguageChanged();
	}

    /// <summary>
    /// Ends the in-game tutorial. Guild's in-game state is notified, then spell and card tutorial
    /// state, and finally the current deck's cards and character states are cleared.
    /// </summary>
    public void OnInGameTutorialFinished()
    {
        NotifyInGameFinished();
        Spell.OnInGameTutorialFinished();
        Card.OnInGameTutorialFinished();

        Deck.CurrentDeck.ClearDeck();
        Deck.CurrentDeck.ClearCharState();
    }

    /// <summary>
    /// Only Guild is notified when an in-game session finishes.
    /// </summary>
    public void NotifyInGameFinished()
    {
        Guild.NotifyInGameFinished();
    }
}
