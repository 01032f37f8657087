/*
 * Creates popups on demand from a singleton and tracks which ones are open. Each popup property
 * instantiates its prefab the first time it is read, parks it inactive under a shared Popup_List
 * node beneath the scene's UIAnchor, and caches it; later reads return the cached instance.
 * Callers add popups to an ordered call stack with PushCallStack, and PopCallStack closes the
 * newest entry that is still active. The remaining helpers open message boxes and toasts through
 * MSGBOX whose confirm callbacks lead to shop or other popups.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_PopupManager : MonoSingleton<UI_PopupManager>
{
	/// <summary>
	/// Cached transform, set in Awake; MSGBOX passes it to Init, so MSGBOX should not be read
	/// before Awake has run.
	/// </summary>
	Transform trans_This;
	UI_MsgBoxManager mMSGBOX;
	public UI_MsgBoxManager MSGBOX 
	{
		get
		{
            // The message box manager is added as a component on this same GameObject on first
            // use, and Init receives this object's transform.
            if(mMSGBOX == null)
            {
                mMSGBOX = gameObject.AddComponent<UI_MsgBoxManager>();
                mMSGBOX.Init(trans_This);
            }            
            return mMSGBOX;
		}   
	}

	UI_UseDiaPopup mPopupUseDia;
	public UI_UseDiaPopup PopupUseDia 
	{ 
		get 
		{ 
			// Every popup getter follows this pattern: the first read calls SetPopupObject and
			// keeps the component, later reads reuse it. Because a destroyed Unity object compares
			// equal to null, a popup whose GameObject was destroyed is rebuilt on the next read.
			// GetComponent gives null if the prefab lacks the component.
			if(mPopupUseDia == null)
			{
					mPopupUseDia = SetPopupObject("Prefab/UI/Lobby/Popup/UIPopup_UseDia").GetComponent<UI_UseDiaPopup>();
			}
			return mPopupUseDia; 
		} 
	}

	UI_MatchUserInfo mPopup_MatchUser;
	public UI_MatchUserInfo Popup_MatchUser{ 
		get 
		{ 
			
			if(mPopup_MatchUser == null)
			{
				mPopup_MatchUser = SetPopupObject("Prefab/UI/Lobby/Popup/UIMatchUserInfo").GetComponent<UI_MatchUserInfo>();
			}
			
			return mPopup_MatchUser; 
		} 
	}

	UI_GetCard_Popup mPopup_GetCard;
	public UI_GetCard_Popup Popup_GetCard 
	{ 
		get 
		{ 
			if(mPopup_GetCard == null)
			{
				mPopup_GetCard = SetPopupObject("Prefab/UI/Lobby/Popup/UIGetCard_Popup").GetComponent<UI_GetCard_Popup>();
			}
			return mPopup_GetCard; 
		} 
	}

	UI_LevelUp_Popup mPopup_LevelUp;
	public UI_LevelUp_Popup Popup_LevelUp
	{
		get
		{
			if(mPopup_LevelUp == null)
			{
				mPopup_LevelUp = SetPopupObject("Prefab/UI/Lobby/Popup/UILevelUp_Popup").GetComponent<UI_LevelUp_Popup>();
			}
			return mPopup_LevelUp;
		}
	}

	UI_CharInfoPopup mPopup_CharInfo;
	public UI_CharInfoPopup Popup_CharInfo
	{
		get
		{
			if(mPopup_CharInfo == null)
			{
				mPopup_CharInfo = SetPopupObject("Prefab/UI/Lobby/Popup/UICharInfo").GetComponent<UI_CharInfoPopup>();
			}
			return mPopup_CharInfo;
		}
	}

	UI_ItemInfoPopup mPopup_ItemInfo;
	public UI_ItemInfoPopup Popup_ItemInfo
	{
		get
		{
			if(mPopup_ItemInfo == null)
			{
				mPopup_ItemInfo = SetPopupObject("Prefab/UI/Lobby/Popup/UIItemInfo").GetComponent<UI_ItemInfoPopup>();
			}
			return mPopup_ItemInfo;
		}
	}

	UI_StageInfoPopup mPopup_StageInfo;
	/// <summary>
	/// Stage 簡易情報ポップ

	/// </summary>
	public UI_StageInfoPopup Popup_StageInfo
	{
		get
		{
			if(mPopup_StageInfo == null)
			{
				mPopup_StageInfo = SetPopupObject("Prefab/UI/Lobby/Popup/UIStageInfo_Popup").GetComponent<UI_StageInfoPopup>();
			}
			return mPopup_StageInfo;
		}
	}

	UI_ClearTicketResultPopup mPopup_ClearTicketResult;
	public UI_ClearTicketResultPopup Popup_ClearTicketResult
	{
		get
		{
			if(mPopup_ClearTicketResult == null)
			{
				mPopup_ClearTicketResult = SetPopupObject("Prefab/UI/Lobby/Popup/UIClearTicketPopup").GetComponent<UI_ClearTicketResultPopup>();
			}
			return mPopup_ClearTicketResult;
		}
	}

	UI_CashShop mPopup_CashShop;
	public UI_CashShop Popup_CashShop
	{
		get
		{
			if(mPopup_CashShop == null)
			{
				mPopup_CashShop = SetPopupObject("Prefab/UI/Lobby/Popup/UICashShop_Popup").GetComponent<UI_CashShop>();
			}
			return mPopup_CashShop;
		}
	}

	UI_HiddenMarket_Popup mPopup_HiddenMarket;
	public UI_HiddenMarket_Popup Popup_HiddenMarket
	{
		get
		{
			if(mPopup_HiddenMarket == null)
			{
				mPopup_HiddenMarket = SetPopupObject("Prefab/UI/Lobby/Popup/UIHiddenMarket_Popup").GetComponent<UI_HiddenMarket_Popup>();
			}
			return mPopup_HiddenMarket;
		}
	}

	UI_RewardInfo_Popup mPopup_RewardInfo;
	public UI_RewardInfo_Popup Popup_RewardInfo
	{
		get
		{
			if(mPopup_RewardInfo == null)
			{
				mPopup_RewardInfo = SetPopupObject("Prefab/UI/Lobby/Popup/UIRewardInfo_Popup").GetComponent<UI_RewardInfo_Popup>();
			}
			return mPopup_RewardInfo;
		}
	}

	UI_ItemEnhance_Popup mPopup_ItemEnhance;
	public UI_ItemEnhance_Popup Popup_ItemEnhance
	{
		get
		{
			if(mPopup_ItemEnhance == null)
			{
				mPopup_ItemEnhance = SetPopupObject("Prefab/UI/Lobby/Popup/UIItemEnhance_Popup").GetComponent<UI_ItemEnhance_Popup>();
			}
			return mPopup_ItemEnhance;
		}
	}

	UI_SettingPopup mPopup_Setting;
	public UI_SettingPopup Popup_Setting
	{
		get
		{
			if(mPopup_Setting == null)
			{
				mPopup_Setting = SetPopupObject("Prefab/UI/Lobby/Popup/UI_Option_Popup").GetComponent<UI_SettingPopup>();
			}
			return mPopup_Setting;
		}
	}

	public UI_Option Popup_Option
	{
		get
		{
			// Reading this creates the settings popup if it does not yet exist, since it goes
			// through Popup_Setting.
			return this.Popup_Setting.OptionTab;
		}
	}

	UI_Notice_Rolling mNotice_Rolling;
	public UI_Notice_Rolling Notice_Rolling
	{
		get
		{
			if(mNotice_Rolling == null)
			{
				mNotice_Rolling = SetPopupObject("Prefab/UI/Lobby/Popup/UI_Notice_Rolling").GetComponent<UI_Notice_Rolling>();
			}
			return mNotice_Rolling;
		}
	}

	UIAdviceTooltip_Popup mAdviceTooltip_Popup;
	public UIAdviceTooltip_Popup AdviceTooltip_Popup
	{
		get
		{
			if(mAdviceTooltip_Popup == null)
			{
				mAdviceTooltip_Popup = SetPopupObject("Prefab/UI/Lobby/Popup/UIAdviceTooltip_Popup").GetComponent<UIAdviceTooltip_Popup>();
			}
			return mAdviceTooltip_Popup;
		}
	}

	UI_RealTimeMission mRealTimeMission_Popup;
	public UI_RealTimeMission RealTimeMission_Popup
	{
		get
		{
			if(mRealTimeMission_Popup == null)
			{
                mRealTimeMission_Popup = SetPopupObject("Prefab/UI/Lobby/Popup/UI_RealTime_Alarm_Popup").GetComponent<UI_RealTimeMission>();
			}
			return mRealTimeMission_Popup;
		}
	}

	UI_Unit_Enhance_Refund_Popup mRefund_Popup;
	public UI_Unit_Enhance_Refund_Popup Refund_Popup
	{
		get
		{
			if(mRefund_Popup == null)
			{
				mRefund_Popup = SetPopupObject("Prefab/UI/Lobby/Popup/UIUnit_Enhance_Refund_Popup").GetComponent<UI_Unit_Enhance_Refund_Popup>();
			}
			return mRefund_Popup;
		}
	}

	UI_QuestCheck_Popup mQuestCheck_Popup;
	public UI_QuestCheck_Popup QuestCheck_Popup
	{
		get
		{
			if(mQuestCheck_Popup == null)
			{
				mQuestCheck_Popup = SetPopupObject("Prefab/UI/Lobby/Popup/UI_QuestCheck_Popup").GetComponent<UI_QuestCheck_Popup>();
			}
			return mQuestCheck_Popup;
		}
	}

	UI_Quest_Popup mQuest_Popup;
	public UI_Quest_Popup Quest_Popup
	{
		get
		{
			if( mQuest_Popup == null )
			{
				mQuest_Popup = SetPopupObject( "Prefab/UI/Lobby/Popup/UI_Quest_Popup" ).GetComponent<UI_Quest_Popup>();
			}
			return mQuest_Popup;
		}
	}

	UI_GameQuit_Popup mGameQuit_Popup;
	public UI_GameQuit_Popup GameQuit_Popup
	{
		get
		{
			if(mGameQuit_Popup == null)
			{
				mGameQuit_Popup = SetPopupObject("Prefab/UI/Popup/UI_GameQuit_Popup").GetComponent<UI_GameQuit_Popup>();
			}
			return mGameQuit_Popup;
		}
	}

	UI_ServerClosed_Popup mServerClosed_Popupp;
	public UI_ServerClosed_Popup ServerClosed_Popup
	{
		get
		{
			if(mServerClosed_Popupp == null)
			{
				mServerClosed_Popupp = SetPopupObject("Prefab/UI/Popup/UI_ServerClosed_Popupp").GetComponent<UI_ServerClosed_Popup>();
			}
			return mServerClosed_Popupp;
		}
	}

	UI_ReviewPopup mReview_Popup;
	public UI_ReviewPopup Review_Popup
	{
		get
		{
			if(mReview_Popup == null)
			{
				mReview_Popup = SetPopupObject("Prefab/UI/Lobby/Popup/Popup_Review").GetComponent<UI_ReviewPopup>();
			}
			return mReview_Popup;
		}
	}

	UI_Help_Popup mHelp_Popup;
	public UI_Help_Popup Help_Popup
	{
		get
		{
			if(mHelp_Popup == null)
			{
				mHelp_Popup = SetPopupObject("Prefab/UI/Lobby/Popup/Popup_Help").GetComponent<UI_Help_Popup>();
			}
			return mHelp_Popup;
		}
	}

	UI_Permission_Popup mPermission_Popup;
	public UI_Permission_Popup Permission_Popup
	{
		get
		{
			if (mPermission_Popup == null)
			{
				mPermission_Popup = SetPopupObject("Prefab/UI/Popup/CallAuthority_Notice").GetComponent<UI_Permission_Popup>();
			}
			return mPermission_Popup;
		}
	}

	//-------------------------
	Transform trPopup_List;
	
	/// <summary>
	/// Ordered list used as a stack: the last element is the most recently pushed popup, and
	/// PushCallStack keeps each popup in it at most once.
	/// </summary>
	List<PopupBase> lstCallStack = new List<PopupBase>();

	protected override void Awake()
	{
		base.Awake();
		// The manager itself survives scene loads, so its cached references and call stack outlive
		// a scene change unless they are destroyed or cleared.
		DontDestroyOnLoad(this);
		
		if(trans_This == null)
		{
			trans_This = transform;
		}
	}
	
	void Start()
	{
	}

	protected override void OnDestroy()
	{
		// Drops the cached references and empties the call stack before the base singleton
		// teardown.
		trans_This = null;
		mMSGBOX = null;

		mPopupUseDia	= null;
		mPopup_MatchUser = null;
		mPopup_GetCard = null;
		mPopup_LevelUp = null;
		mPopup_CharInfo = null;
		mPopup_ItemInfo = null;
		mPopup_StageInfo = null;
		mPopup_ClearTicketResult = null;
		mPopup_CashShop = null;
		mPopup_HiddenMarket = null;
		mPopup_RewardInfo = null;
		mPopup_ItemEnhance = null;
		mPopup_Setting = null;
		mNotice_Rolling = null;
		mAdviceTooltip_Popup = null;
		mRealTimeMission_Popup = null;
		mRefund_Popup = null;
		mQuestCheck_Popup = null;
		mQuest_Popup = null;
		mGameQuit_Popup = null;
		mServerClosed_Popupp = null;
		mReview_Popup = null;
		mHelp_Popup	= null;

		trPopup_List		= null;
		lstCallStack.Clear();

		base.OnDestroy();
	}

	public Transform GetPopupParent()
	{
		// Creates the Popup_List node first when needed, so the result is non-null whenever a
		// UIAnchor could be found.
		CreatePopupParent();
		return trPopup_List;
	}

	/// <summary>
	/// コールスタックのクリア
	/// </summary>
	public void ClearPopupStack()
	{
		Util.ListDeleteAll( lstCallStack );
	}
	/// <summary>
	/// コールスタックに保持
	/// </summary>
	/// <param name="_object">Object.</param>
	public void PushCallStack( PopupBase _object )
	{
		// A popup already present is moved to the end rather than added twice; for example pushing
		// A onto [A, B, C] yields [B, C, A].
		if( lstCallStack.Contains( _object ) == true )
		{
			lstCallStack.Remove( _object );
		}
		lstCallStack.Add( _object );
	}
	/// <summary>
	/// コールスタックを使用から削除し、保持しているものを閉じる動作をさせる
	/// </summary>
	public void PopCallStack()
	{
		// Only the last entry is examined: a null entry empties the whole list, an inactive one is
		// removed and the search repeats on the new last entry, and the first active one found
		// gets ClosePopup. Example: with [A active, B inactive], B is removed, then A is closed.
		// An empty list does nothing.
		if( lstCallStack != null && 0 < lstCallStack.Count )
		{
			//最後尾から取得
			var lastObj = lstCallStack[ lstCallStack.Count - 1 ];
			//存在していないものがあればスタックをすべてクリアする
			if( lastObj == null )
			{
				lstCallStack.Clear();
				return;
			}
			else
			{
				//アクティブじゃなくなっているのは削除する
				if( lastObj.CheckActive() == false )
				{
					lstCallStack.Remove( lastObj );
					// Each recursive call follows one removal, so the depth is at most the list
					// length.
					PopCallStack();
				}
				else
				{
					// The entry is not removed from the list here.
					lastObj.ClosePopup( );
				}
			}
		}
	}
	/// <summary>
	/// コールスタックに保持部分から削除する
	/// </summary>
	/// <param name="_base">Base.</param>
	public bool RemoveCallStack(PopupBase _base)
	{
        // Returns true only when the popup was in the list and got removed; an absent popup or an
        // empty list gives false.
        if (ContainCallStack (_base) == true)
        {
            return lstCallStack.Remove( _base );
        }

		return false;
	}
	/// <summary>
	/// 同じコールスタックを保持しているか

	/// </summary>
	/// <returns><c>true</c>, if 保持 was contained, <c>false</c> otherwise.</returns>
	/// <param name="_base">Base.</param>
	public bool ContainCallStack( PopupBase _base )
	{
		if( lstCallStack != null && 0 < lstCallStack.Count )
		{
			return lstCallStack.Contains( _base );
		}
		return false;
	}
	/// <summary>
	/// Pushされているオブジェクトがあるかの判定
	/// </summary>
	/// <returns><c>true</c>, if call stack was checked, <c>false</c> otherwise.</returns>
	public bool CheckCallStack()
	{
		// True when at least one entry is held, whether or not that popup is still active.
		if( lstCallStack != null && 0 < lstCallStack.Count )
		{
			return true;
		}
		return false;
	}

	void CreatePopupParent()
	{
		// Built once and reused. FindObjectOfType looks for a UIAnchor in the loaded scene, so one
		// must exist when the first popup or parent is requested; scale and position are reset so
		// the node sits at the anchor origin.
		if(trPopup_List == null)
		{
				UIAnchor anchor = GameObject.FindObjectOfType<UIAnchor>();
				Transform trAnchor = anchor.transform;
	
				GameObject gameObj = new GameObject("Popup_List");
				trPopup_List = gameObj.transform;
				trPopup_List.parent = trAnchor;
				trPopup_List.localPosition = Vector3.zero;
				trPopup_List.localScale = Vector3.one;
		}
	}

	GameObject SetPopupObject(string prefabPath)
	{
        CreatePopupParent();
	    var go = GameObject.Instantiate(SR_Global.Resource_Load(prefabPath, true)) as GameObject;
		// Instantiate appends "(Clone)" to the object's name; removing it leaves the prefab's
		// name.
		go.name = go.name.Replace("(Clone)", string.Empty);
		// Popups start hidden, so creating one through a getter displays nothing by itself.
		go.SetActive(false);
		
		Transform trObj = go.transform;

		// Parenting first and then resetting local scale and position places the popup at the
		// Popup_List origin at unit scale.
		trObj.parent = trPopup_List;
		trObj.localScale = Vector3.one;
        trObj.localPosition = Vector3.zero;
        // The sorting order is set only when the popup is created while the GAME scene is loaded;
        // a cached popup keeps whatever order it got at creation even if later used in another
        // scene.
        if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME) == true)
        {
            SortingOrderUtil.SetUiOrder(trObj, 10);
        }

		return go;
	}

    static UI_MsgBoxManager.MSGBOX_EVENT bfl = null;
    public void OpenSimpleBoxMsg( string keyContent, UI_MsgBoxManager.MSGBOX_EVENT funcMsgEvent = null )
    {
        // Single-button box of type BOX; funcMsgEvent is passed through unchanged and may be null.
        MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, keyContent, funcMsgEvent);
    }

    public void OpenBuyStamina()
    {
        // YES_NO box built from two string keys joined by a newline; its callback opens
        // PopupUseDia in BUY_STAMINA mode, creating that popup on first use.
        MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.YES_NO, "Toast58+"
		                  + "\n" + "+Toast40"
                          , () =>               
						{ 
					        PopupUseDia.OpenPopup( Info_VIP.EVIP_TYPE.BUY_STAMINA, null );
					        return;
						}	);
    }

    public void OpenBuyGold(UI_MsgBoxManager.EBOX_TYPE eBoxType, UI_UseDiaPopup.REFRESH_METHOD refreshMethod = null)
    {
        // Joins two string keys with a newline and forwards to the overload that takes a message
        // key.
        OpenBuyGold(eBoxType, "Toast52+"
			+ "\n" + "+Toast40"
            , refreshMethod
            );
    }

    public void OpenBuyGold(UI_MsgBoxManager.EBOX_TYPE eBoxType, string msgStringKey, UI_UseDiaPopup.REFRESH_METHOD refreshMethod = null)
    {
        MSGBOX.OpenBoxMsg(eBoxType, msgStringKey, 
	       () =>
		        {
			        // refreshMethod may be null; when given, it runs before the chest main shop
			        // opens.
			        if (refreshMethod != null)
			        {
				        refreshMethod();
			        }
			        UI_ChestMainShop.OpenChestMainShop(true);
			        return;
		        }
			   );        
    }

    public void OpenBuyGold(UI_UseDiaPopup.REFRESH_METHOD refreshMethod = null)
    {
        // Same keys as above but joined without a newline, forwarded to the key overload below.
        OpenBuyGold("Toast52+"
			+ "Toast40"
            , refreshMethod);
    }

    public void OpenBuyGold(string msgStringKey, UI_UseDiaPopup.REFRESH_METHOD refreshMethod = null)
    {
        // Uses the text-content box with YES_NO buttons; the callback opens the chest main shop.
        MSGBOX.OpenBoxMsgTextContent(UI_MsgBoxManager.EBUTTON_TYPE.YES_NO, msgStringKey, 
	       () =>
		        {
			        UI_ChestMainShop.OpenChestMainShop(true);
			        return;
		        }
			, false
			, 0.5f
			   );        
    }

    public void OpenBuyDia(UI_MsgBoxManager.EBOX_TYPE eBoxType)
    {
        // Both OpenBuyDia overloads go through OpenCashShopMSG with the same key text; this one
        // passes no refresh callback.
        OpenCashShopMSG("Toast64+"
                        + "Toast40"
                        , null);

    }

    public void OpenBuyDia(UI_UseDiaPopup.REFRESH_METHOD refreshMethod = null)
    {
        OpenCashShopMSG("Toast64+"
                        + "Toast40"
                        , refreshMethod);

    }

    public void OpenNeedVIPGrade(int iNeedVIP, EventDelegate refreshEvent = null )
    {
        // -1 selects the toast branch; any other value is formatted into the Toast85 text,
        // followed by a blank line and the Toast80 text. Example: iNeedVIP 3 gives the Toast85
        // string with 3 filled in.
        if (iNeedVIP != -1)
        {
            string vipGrade = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Toast85"), iNeedVIP );
            string popupContent = string.Format("{0}\n\n{1}", vipGrade,
                MonoSingleton<Info_Manager>.instance.String.GetString("Toast80") );

            MSGBOX.OpenBoxMsgTextContent(UI_MsgBoxManager.EBUTTON_TYPE.YES_NO,
                popupContent, ()=>
                {
                    // Unlike OpenCashShopMSG, the refresh runs before the bIsCBT check, so it also
                    // runs when the shop is not opened.
                    if (refreshEvent != null)
                    {
                        refreshEvent.Execute();
                    }
                    if (MonoSingleton<Info_Manager>.instance.User.bIsCBT == true)
                    {
                        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast90", 0.5f, null);
                        return;
                    }

                    Popup_CashShop.OpenCashShop(null);
                }, false, 0.5f);
        }
        else
        {
            // With -1 only a toast with a 1f delay argument appears, and refreshEvent is never
            // used.
            MSGBOX.OpenToastMsg(MonoSingleton<Info_Manager>.instance.String.GetString("Toast8"),1f, null);
        }
    }

    public void OpenCashShopMSG( string strText, UI_UseDiaPopup.REFRESH_METHOD refreshMethod = null )
    {
        MSGBOX.OpenBoxMsgTextContent(UI_MsgBoxManager.EBUTTON_TYPE.YES_NO,
            strText
            , ()=>
                      {
						// When bIsCBT is true a toast replaces the cash shop and refreshMethod is
						// skipped.
						if (MonoSingleton<Info_Manager>.instance.User.bIsCBT == true)
						{
							MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast90", 0.5f, null );
							return;
						}

						if (refreshMethod != null)
						{
							refreshMethod();
						}
						Popup_CashShop.OpenCashShop(null);
                      } 
			, false
			, 0.5f
            );
    }

    public bool CheckLevelLimitAndOpenToastMsg(Info_Game.ECONTENTS_NEEDLEVEL eNeedLevel)
    {
        // The enum's numeric value is the level handed on. The method returns true only when
        // GetLevelLimitType gave 0 and the toast was shown; any other result returns false with no
        // toast.
        int iNeedLevel = (int)eNeedLevel;
        int iUserLevel = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(iNeedLevel);

        bool bIsOpened = false;
        if (iUserLevel == 0)
        {
            OpenLevelLimitToastMsg(iNeedLevel);
            bIsOpened = true;
        }
        return bIsOpened;
    }

    public void OpenLevelLimitToastMsg(int iLimitLevel)
    {
		string keyString = "Popup45";
		float toastDelay = 1f;
		System.Text.StringBuilder popupMsg = new System.Text.StringBuilder();
		// The localized Popup45 string is used as a format whose {0} is filled with iLimitLevel.
		popupMsg.AppendFormat(MonoSingleton<Info_Manager>.instance.String.GetString(keyString), iLimitLevel);

		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg(popupMsg.ToString(), toastDelay, null);
    }

    public void OpenRealTimeMission(List<int> lst)
    {
		// Reading RealTimeMission_Popup creates it when needed, so this check fails only when the
		// prefab lacks the component.
		if(RealTimeMission_Popup != null)
		{
			List<Info_Mission.Master_Mission> lstTemp = new List<Info_Mission.Master_Mission>();
			// lst must not be null. Ids with no mission data are skipped: for [3, 7] where only 3
			// resolves, the popup receives one mission; an empty result is still passed on.
			foreach(int p in lst)
			{
				Info_Mission.Master_Mission mission = null;
				if(MonoSingleton<Info_Manager>.instance.Mission.TryGetMissionDataFromPID(p, out mission))
				{
					lstTemp.Add( mission );
				}
			}

			RealTimeMission_Popup.OpenRealTimeMissionList(lstTemp);
		}
    }

    public void CheckQuestPopup(PanelBase.EPANEL_TYPE _NowType, PanelManager.EPANEL _eNowPanel)
    {
        // Reading Quest_Popup instantiates it, so this branch is entered whenever the prefab
        // carries the component.
        if (MonoSingleton<UI_PopupManager>.instance.Quest_Popup != null)
        {
            // On the HOME panel of a LOBBY-type screen the quest popup opens if it is hidden and
            // the quest state is not ECOMPLETEALL.
            if ((_eNowPanel == PanelManager.EPANEL.HOME) && ( _NowType == PanelBase.EPANEL_TYPE.LOBBY))
            {
                    if( !Quest_Popup.CheckActive())
                    {
                        if( Info_Quest.EQUESTCLEAR_STATE.ECOMPLETEALL != MonoSingleton<Info_Manager>.instance.Quest.GetQuestState() )
                        {
                            Quest_Popup.OpenQuestPopup();
                        }
                    }
            }
            else
            {
                // Any other panel of LOBBY type closes the quest popup if it is active; non-lobby
                // types leave it untouched.
                if( _NowType == PanelBase.EPANEL_TYPE.LOBBY )
                {
                    if( Quest_Popup.CheckActive() )
                    {
                        Quest_Popup.ClosePopup();
                    }
                }
            }
        }
    }

	public bool CheckPermission()
	{
		// Reads the field rather than the property, so this check never creates the popup and
		// returns false until Permission_Popup has been read once.
		if( mPermission_Popup != null )
		{
			return mPermission_Popup.CheckActive();
		}

		return false;
	}
}
