/*
 * Drives one home-screen menu button. The inspector-set eButtonType decides what a click opens. On
 * enable, the button greys out and shows a lock when the user level is below a per-type
 * requirement. In Awake each instance registers its Transform in a static dictionary keyed by the
 * button type, and it removes that entry in OnDestroy, so other code can find a button through
 * GetButtonTrans. OnClick_Home, an override from UI_Button, usually checks a content level gate,
 * logs an in-app activity through IGAW_Manager and asks PanelManager to open a panel; some types
 * open popups or send requests instead.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UI_HomeButton : UI_Button
{
	#region Constant parameters
	
	/// <summary>
	/// Button types set per instance in the inspector. Values are cast to byte as keys of
	/// dicButtonTrans, and Unity stores enum fields by numeric value. Inserting or reordering
	/// members therefore shifts the type of every button already configured, so new members belong
	/// at the end.
	/// </summary>
	public enum eHOMEBUTTON
	{
		UNIT,			// 유닛
		SUMMONER,		// 소환사
		INVENTORY,		// 인벤토리
		FRIEND,			// 친구
		GUILD,			// 길드
		MARKET_NORMAL,	// 상점 / 아이템 장터
		ARENA,			// 아레나
		ADVENTURE_ENTER,		// 모험
		MAIL,			// 메일
		OPTION,			// 옵션 (설정)
		CHAT,			// 채팅 (구버전 용으로 만든 거니 신경 안써도 됨)
		ETC,			// Quick 버튼을 펼치기!
		EXIT_CHAT,		// 채팅창에서 나가기
		EXIT,			// 나가기
		DEBUG,			// Debug
		EXIT_DEBUGLOG,	// 디버그 로그창 제거
		ENHANCE,		// 강화
		MARKET_MYSTERY, // 신비한 상점
		MARKET_BLACK,	// 밀거래 상점
		RANK,			// 랭킹
		DAILY_DUNGEON,	// 요일던전 (주간 던전)
		HERO_TEST,		// 영웅의 시험 ( 주간 던전 / 레이드 던전 )
		DAY_MISSION,	// 일일 미션
		SUMMONERSWAR,	// 소환사 전쟁
		MISSION,		// 계급 미션
		CHAOSTOWER,		// 혼돈의 탑
		ATTENDANCE,		// 출석
		CHEST,			// 상자 상점
		EXPLORE,		// 광맥 채굴 / 니플하임
		CASHSHOP,		// 캐시 상점
		TESTTOWER,		// 시의 탑
		SPELLBOOK,		// 마도서
		REMEMBER_PREV,	// ( 동작 안 함 ) 이전 패널 히스토리 기억 둘 중에 하나 택일해서 쓰면 된다! ( 둘 다 동작하지 않는다면 맨 앞으로 간다 )
		MOVEPREV,		// ( 동작 안 함 ) 바로 이전으로 간다
		LOGOUT_NotUsed,	// 로그아웃
		EVENT,			// 이벤트
		QUEST,
		AKA_RAID,		// 아카라이드

	}
	#endregion

	#region Public Enum member parameters/functions
	/// <summary>
	/// Where the button sits. Only HOME is checked in this file, where it decides whether OnDisable
	/// hides Efx_Open; END follows the real positions.
	/// </summary>
	public enum EBUTTON_POSITION : byte
	{
		HOME,
		QUICK,
		ETC,
		
		END
	}
	#endregion

	#region 런타임 상에서 바꿔줘도 됨!
	/// <summary>
	/// These can change at runtime, but the registry keeps the type that was read in Awake, while
	/// OnDestroy removes whatever type the field holds at that moment.
	/// </summary>
	public eHOMEBUTTON eButtonType;
	public EBUTTON_POSITION ePosition;
	#endregion
	
	#region Variable parameters
	// 변수들
	[SerializeField]
	private UILabel Label_Text;
	[SerializeField]
	private UILabel Label_OpenLevel_Text;
	[SerializeField]
	private UISprite	Sprite_Lock;

	[SerializeField]
	private GameObject Active_effect;
	[SerializeField]
	private GameObject Efx_Open;

    [SerializeField]
    private UIDragScrollView scroll;
	#endregion

	#region Protected overrides
    /// <summary>
    /// Holds one Transform per button type, shared by all instances; the last instance to run Awake
    /// for a type takes the slot. Being static it outlives any single button, so entries are
    /// removed in OnDestroy to keep destroyed buttons from being handed out.
    /// </summary>
    static Dictionary<byte, Transform> dicButtonTrans = new Dictionary<byte, Transform>();

    /// <summary>
    /// Public so UI_HomeInfo can call it for buttons under a list that starts inactive, because
    /// Unity does not run Awake on inactive objects. Calling it again later with the same Transform
    /// leaves the registry unchanged.
    /// </summary>
    public void Awake()
    {
        AddStaticTrans((byte)eButtonType, this.cachingTR);
    }

    /// <summary>
    /// Adds the entry for btnType or overwrites it. An existing entry is replaced when it is null
    /// or holds another Transform, so a second button of the same type takes over the slot.
    /// </summary>
    private void AddStaticTrans(byte btnType, Transform trans)
    {
        if (dicButtonTrans.ContainsKey(btnType))
        {
            if (dicButtonTrans[btnType] == null || dicButtonTrans[btnType] != trans)
            {
                dicButtonTrans[btnType] = null;
                dicButtonTrans[btnType] = trans;
            }
        }
        else
        {
            dicButtonTrans.Add(btnType, trans);
        }
    }

    /// <summary>
    /// Removes the entry for btnType, then passes the map to Util.DicDeleteAllToKeyByte once no
    /// entries remain.
    /// </summary>
    private void DeleteStaticTrans(byte btnType)
    {
        if(dicButtonTrans.ContainsKey(btnType))
        {
            dicButtonTrans[btnType] = null;
            dicButtonTrans.Remove(btnType);
        }
        
        if( dicButtonTrans.Count == 0 )
        {
            Util.DicDeleteAllToKeyByte(dicButtonTrans);
        }
    }


    /// <summary>
    /// Returns the registered Transform for a button type. If the type was never registered or its
    /// entry is null, it logs an error and returns null, so callers must handle null.
    /// </summary>
    public static Transform GetButtonTrans(byte btnType)
    {
        if (dicButtonTrans.ContainsKey(btnType) && dicButtonTrans[btnType] != null)
        {
            return dicButtonTrans[btnType];
        }

        Debug.LogError("UI_HomeButton error : do not have transform");
        return null;
    }


    /// <summary>
    /// Refreshes the lock look each time the button becomes active, so it follows the current user
    /// level. REMEMBER_PREV and MOVEPREV are skipped, matching their empty click handlers.
    /// </summary>
    void OnEnable()
	{
		if( eButtonType != eHOMEBUTTON.MOVEPREV && eButtonType != eHOMEBUTTON.REMEMBER_PREV )
		{
			CheckLimitLevel();
		}
	}

	/// <summary>
	/// Hides the open effect when a HOME-position button is deactivated; buttons in other positions
	/// leave Efx_Open as it is.
	/// </summary>
	void OnDisable()
	{
		if( ePosition == EBUTTON_POSITION.HOME && Efx_Open != null && Efx_Open.activeSelf )
		{
			Efx_Open.SetActive( false );
		}
	}

	protected override void OnDestroy ()
	{
		Label_Text					= null;
		Label_OpenLevel_Text		= null;
		Sprite_Lock					= null;

		Active_effect               = null;
		Efx_Open                    = null;
        scroll = null;

        // Unregisters using the eButtonType held now, before the base cleanup runs.
        DeleteStaticTrans((byte)eButtonType);
		base.OnDestroy ();
	}
	#endregion

	#region Member Functions
	/// <summary>
	/// 버튼 잠금여부에 대한 글씨 색 세팅 및 오픈레벨에 대한 글씨 보이기
	/// </summary>
	public void CheckLimitLevel()
	{
		// Types not listed in the switch need level 1. This table only drives the lock display,
		// while OnClick_Home gates clicks through Info_Game.ECONTENTS_NEEDLEVEL, so a changed
		// requirement has to be updated in both places.
		int iNeedLevel = 1;	//기본 레벨.

		switch ( eButtonType )
		{
		case eHOMEBUTTON.ARENA:
			iNeedLevel		= 10;
			break;
		case eHOMEBUTTON.DAILY_DUNGEON:
			iNeedLevel		= 14;
			break;
		case eHOMEBUTTON.GUILD:
			iNeedLevel		= 25;
			break;
		case eHOMEBUTTON.FRIEND:
			iNeedLevel		= 15;
			break;
		case eHOMEBUTTON.SUMMONERSWAR:
			iNeedLevel		= 20;
			break;
		case eHOMEBUTTON.TESTTOWER:
			iNeedLevel		= 30;
			break;
		case eHOMEBUTTON.MARKET_NORMAL:
			iNeedLevel		= 5;
			break;
		case eHOMEBUTTON.MARKET_BLACK:
			iNeedLevel		= 50;
			break;
		case eHOMEBUTTON.MARKET_MYSTERY:
			iNeedLevel		= 27;
			break;
		case eHOMEBUTTON.SPELLBOOK:
			iNeedLevel		= 9;
			break;
		case eHOMEBUTTON.EXPLORE:
			iNeedLevel		= 35;
			break;
		case eHOMEBUTTON.AKA_RAID:
			iNeedLevel		= 17;
			break;
		}

		// A result of 0 is treated as locked and any other value as unlocked; 1 is checked again
		// for the open effect below. Example: an ARENA button needs 10. If GetLevelLimitType(10)
		// returns 0, the label turns grey (90,90,90), the lock sprite shows and the open-level
		// label reads the formatted level followed by " Open".
		int iContentType = Info_Manager.instance.User.GetLevelLimitType(iNeedLevel);

		if (iContentType == 0)
		{
			if (Label_Text != null)
			{
				Label_Text.color = new Color32(90, 90, 90, 255);
			}

			if (Sprite_Lock != null)
			{
				Sprite_Lock.gameObject.SetActive(true);
			}

			if (Label_OpenLevel_Text != null)
			{
				Label_OpenLevel_Text.text =  string.Format("{0} Open", Info_String.FormatLevelString(iNeedLevel));
			}
		}
		else
		{
			// Unlocked: white text and a hidden lock. Label_OpenLevel_Text is left as it was.
			if (Label_Text != null)
			{
				Label_Text.color = Color.white;
			}

			if (Sprite_Lock != null)
			{
				Sprite_Lock.gameObject.SetActive(false);
			}
		}

		bool bShowOpenEffect = false;

		if (Active_effect != null)
		{
			// The active effect is shown exactly when the lock is hidden. Sprite_Lock is read here
			// without a null check, so any button with Active_effect assigned also needs
			// Sprite_Lock.
			Active_effect.SetActive(!Sprite_Lock.gameObject.activeSelf);

			if (iContentType == 1)
			{
				if (bShowOpenEffect)
				{
					Efx_Open.SetActive(!Sprite_Lock.gameObject.activeSelf);
				}
			}
		}

		// Drag scrolling is turned off only while the open effect is to be shown.
		if ( scroll != null )
		{
			scroll.enabled = !bShowOpenEffect;
		}
	}

	/// <summary>
	/// Deactivates the given object; its single GameObject parameter lets it be wired as a UI
	/// callback.
	/// </summary>
	public void ClosePopup(GameObject obj)
	{
		obj.SetActive(false);
	}

	#endregion

    #region UI_Button delegate functions
    /// <summary>
    /// Dispatches on eButtonType. Gated types call CheckLevelLimitAndOpenToastMsg first. A true
    /// result means the user is below the requirement, and the method then returns before logging
    /// or opening anything. Types without a case, such as ETC, EXIT or CHAOSTOWER, do nothing.
    /// </summary>
    public override void OnClick_Home()
    {
        switch (eButtonType)
        {
            // 상단 버튼
			

            case eHOMEBUTTON.UNIT:
                {
                    // Ungated types log the in-app activity first and then open their panel. Every
                    // OpenPanel call in this file passes false as the second argument.
                    MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneCharacter);
                    MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.UNIT, false);
                }
                break;
            case eHOMEBUTTON.SUMMONER:
                {
                    MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupMyIcon);
                    MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.SUMMONER, false);
                }
                break;

            case eHOMEBUTTON.INVENTORY:
                {
                    MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupInventory);
                    MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.INVENTORY, false);
                }
                break;

            case eHOMEBUTTON.FRIEND:

                bool bLimited = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Info_Game.ECONTENTS_NEEDLEVEL.FRIEND);
                if (bLimited == true)
                {
                    return;
                }

                MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupFriend);
                MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.FRIEND, false);
                break;

            case eHOMEBUTTON.GUILD:
                bool bLimited2 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Info_Game.ECONTENTS_NEEDLEVEL.GUILD);
                if (bLimited2 == true)
                {
                    return;
                }

                MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneGuild);
                MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.GUILD, false);

                break;

            case eHOMEBUTTON.MARKET_NORMAL:

				bool bMarketNormalLimit = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Info_Game.ECONTENTS_NEEDLEVEL.MARKET_NORMAL);
				if(bMarketNormalLimit)
				{
					return;
				}

				// MARKET_NORMAL, MARKET_MYSTERY and MARKET_BLACK all open the same MARKET panel.
				// The market type must therefore be set on Info_Manager before OpenPanel for the
				// panel to show the right market.
				MonoSingleton<Info_Manager>.instance.Market._eCurrMarketType = Info_Market.EMARKET_TYPE.NORMAL;
				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneNormalMarket);
				MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.MARKET, false);

                break;

			case eHOMEBUTTON.MARKET_MYSTERY:
				
				bool bMarketMysteryLimit = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Info_Game.ECONTENTS_NEEDLEVEL.MARKET_HIDDEN);
				if(bMarketMysteryLimit)
				{
					return;
				}

				// If the hidden market is open, it is selected and shown. If it is closed and is
				// not an always-open market, a confirm box appears whose OK sends Send_Req_VIP(7,
				// -1). If it is always-open but currently closed, the click does nothing.
				if(MonoSingleton<Info_Manager>.instance.Market.IsOpenHiddenMarket())
				{
					MonoSingleton<Info_Manager>.instance.Market._eCurrMarketType = Info_Market.EMARKET_TYPE.HIDDEN;
					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneHiddenMarket);
					MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.MARKET, false);
				}
				else if(!MonoSingleton<Info_Manager>.instance.Market.IsAlwaysOpenHiddenMarket())
				{
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.MSG_OK_CANCEL,
						"Toast29", delegate() { Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_VIP(7, -1); }, null);
				}

				break;

			case eHOMEBUTTON.MARKET_BLACK:

				bool bMarketBlackLimit = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Info_Game.ECONTENTS_NEEDLEVEL.MARKET_BALCK);
				if(bMarketBlackLimit)
				{
					return;
				}

				// Same flow as MARKET_MYSTERY, using the black market and Send_Req_VIP(8, -1).
				// Here the message text is looked up in Info_Manager's string table before being
				// passed in.
				if(MonoSingleton<Info_Manager>.instance.Market.IsOpenBlackMarket())
				{
					MonoSingleton<Info_Manager>.instance.Market._eCurrMarketType = Info_Market.EMARKET_TYPE.BLACK;
					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneDarkMarket);
					MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.MARKET, false);
				}
				else if(!MonoSingleton<Info_Manager>.instance.Market.IsAlwaysOpenBlackMarket())
				{
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.MSG_OK_CANCEL,
						Info_Manager.instance.String.GetString("Toast30"), delegate() { Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_VIP(8, -1); }, null);
				}

                break;

            case eHOMEBUTTON.ARENA:

				bool bArenaLimit = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Info_Game.ECONTENTS_NEEDLEVEL.MODE_ARENA);
				if(bArenaLimit)
				{
					return;
				}

				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneArena);
				MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ARENA, false);

				break;

            case eHOMEBUTTON.ADVENTURE_ENTER:

				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneNormalMode);
				// The appear-place info is reset before the panel opens, and the mode is set to
				// CAMPAIGN_NORMAL right after, so each entry from this button starts on the normal
				// campaign.
				MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.InitAppearPlace();
				MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ADVENTURE_ENTER, false);

#region set adventure default
			UI_Adventure_Manager.SetAdventure( Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL );
#endregion

                break;
            case eHOMEBUTTON.MAIL:
                {
                    MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupMail);
                    MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.MAIL, false);
                }
                break;
            case eHOMEBUTTON.OPTION:


                MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupOption);
                // Opens the settings popup through UI_PopupManager rather than a PanelManager
                // panel.
                MonoSingleton<UI_PopupManager>.instance.Popup_Setting.OpenPopup(true);
                break;
            case eHOMEBUTTON.RANK:
                {
                    MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupRank);
                    // Opens the ranking view with the ARENA rank type.
                    UI_RankManager.OpenRank(BrivaFen.ERANK_TYPE.ARENA);
                }
                break;
            case eHOMEBUTTON.CHAT:
                {
                    MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupChat);
                    MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.CHAT, false);
                }
                break;
            
            case eHOMEBUTTON.ENHANCE:
                {
					// Gated, but unlike most types it logs no in-app activity.
					bool bLimited3 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Info_Game.ECONTENTS_NEEDLEVEL.ITEM_ENHANCE);
					if (bLimited3 == true)
					{
						return;
					}

					MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ENHANCE, false);
                }
                break;

			case eHOMEBUTTON.DAILY_DUNGEON:
				{
					bool bDailyLimited = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Info_Game.ECONTENTS_NEEDLEVEL.DAILY_DUNGEON);
					if (bDailyLimited == true)
					{
						return;
					}

					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneWeekDayDungeon);
					MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.DAILY_DUNGEON, false);
				}
				break;

			case eHOMEBUTTON.HERO_TEST:
				{
					// Uses the DAILY_DUNGEON gate, activity key and panel, so it behaves the same
					// as DAILY_DUNGEON.
					bool bHeroTestLimited = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Info_Game.ECONTENTS_NEEDLEVEL.DAILY_DUNGEON);
					if (bHeroTestLimited == true)
					{
						return;
					}

					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneWeekDayDungeon);
					MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.DAILY_DUNGEON, false);
				}
				break;
			
            case eHOMEBUTTON.CASHSHOP:
				{
					// The activity is logged before the checks, so it is recorded even when the
					// shop does not open. A CBT user gets the Toast90 toast and the method
					// returns. If the billing manager reports the shop is not ready, a toast is
					// shown and break leaves the switch, which ends the method the same way.
					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupCashMarket);

					if (Info_Manager.instance.User.bIsCBT == true)
					{
						MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast90", 0.5f);
						return;
					}

					if (false == MonoSingleton<ML.InAppBilling.IABManager>.instance.GetShopReady() )
					{
						MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg391", 1);
						break;
					}

					MonoSingleton<UI_PopupManager>.instance.Popup_CashShop.OpenCashShop();
				}
                break;

            case eHOMEBUTTON.MISSION:
				{
					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupMission);
					// MISSION and DAY_MISSION open the same mission panel and differ only in the
					// mission type passed in.
					UI_Mission_Panel.OpenMissionPanel( Info_Mission.EMISSION_TYPE.ACHIEVE_MISSION );
				}
                break;
            case eHOMEBUTTON.DAY_MISSION:
				{
					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupDailyMission);
					UI_Mission_Panel.OpenMissionPanel( Info_Mission.EMISSION_TYPE.DAY_MISSION );
				}
                break;
            case eHOMEBUTTON.SUMMONERSWAR:
                bool bLimited4 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Info_Game.ECONTENTS_NEEDLEVEL.MODE_SUMMONERS_WAR);
                if (bLimited4 == true)
                {
                    return;
                }

                MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneSummonerBattle);
                MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.SUMMONBATTLE, false);
                break;
           
            case eHOMEBUTTON.ATTENDANCE:
                {
                    // The attendance reward list is cleared before the panel opens; no activity is
                    // logged.
                    MonoSingleton<Info_Manager>.instance.Attendance.ClearRewardList();
                    MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ATTENDANCE, false);
                }
                break;
            case eHOMEBUTTON.CHEST:
                {
                    MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneMainShop);
                    UI_ChestMainShop.OpenChestMainShop();
                }
                break;
            case eHOMEBUTTON.EXPLORE:
                bool bLimited5 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Info_Game.ECONTENTS_NEEDLEVEL.MODE_EXPLORE);
                if (bLimited5 == true)
                {
                    return;
                }

                MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneMine);
                MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.EXPLORE, false);
                break;
            case eHOMEBUTTON.TESTTOWER:

				bool bLimited6 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Info_Game.ECONTENTS_NEEDLEVEL.MODE_TESTTOWER);
				if(bLimited6 == true)
				{
					return;
				}

				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneTestTower);
                MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.TESTTOWER, false);

                break;
            case eHOMEBUTTON.SPELLBOOK:
				bool bLimited7 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Info_Game.ECONTENTS_NEEDLEVEL.MAGIC_BOOK);
				if(bLimited7 == true)
				{
					return;
				}

				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneSpell);
				MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.SPELLBOOK, false);

				break;

			case eHOMEBUTTON.DEBUG:
				{
					// Opens the debug panel, then switches the debug manager on.
					MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.DEBUG, false);
					MonoSingleton<BrivaFen.DebugManager>.instance.SetActiveOn();
				}
                break;
			case eHOMEBUTTON.REMEMBER_PREV:
				break;
			case eHOMEBUTTON.MOVEPREV:
				break;
            case eHOMEBUTTON.EVENT:
                MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupEvent);
                MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.EVENT, false);
                break;
            case eHOMEBUTTON.QUEST:
                // Only sends a quest info request with ECLIENT_TO_NET; no panel is opened from
                // this method.
                Info_Manager.instance.Quest.Send_Req_Quest_Info(Info_Quest.ESEND_REQ_QUEST_TYPE.ECLIENT_TO_NET);                
                break;

			case eHOMEBUTTON.AKA_RAID:
				{

					// Uses the ITEM_ENHANCE gate and opens the RAID panel without logging an
					// activity.
					bool bLimited8 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Info_Game.ECONTENTS_NEEDLEVEL.ITEM_ENHANCE);
					if (bLimited8 == true)
					{
						return;
					}

					MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.RAID, false);
				}
				break;
        }
    }
    #endregion

    #region Static UI Controller delegate functions
    /// <summary>
    /// Opens the HOME panel; it is static, so it can be called without a button instance.
    /// </summary>
    public static void BackHome()
    {
        MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.HOME, false);
    }
    #endregion

    #region Util
    /// <summary>
    /// Finds the child named ChildName under Obj and returns its UILabel component.
    /// </summary>
    private static UILabel SetCharInfo(GameObject Obj, string ChildName)
    {
        return Obj.transform.FindChild(ChildName).GetComponent<UILabel>();
    }
    #endregion
}
