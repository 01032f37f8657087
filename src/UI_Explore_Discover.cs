/*
 * Drives the exploration discover panel. InitObject caches three user slots and five discover
 * slots by child path. OpenDiscover refreshes every slot icon, shows one slot's details and
 * registers that slot in Info_Explore. SetDiscoverInfo fills the info area and the three
 * participant icons, highlights the slot, records it in byNowIndex for the click and move
 * handlers, and updates the arrow buttons. Clicking a finished slot requests its reward, and
 * DiscoverRewardEvent_End plays the reward box and then clears the finished flag and reopens the
 * panel. The slot structs are stored by value, so a field change means copying the struct out and
 * writing it back.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using BrivaFen;

public class UI_Explore_Discover : MonoBehaviour
{
	//================================================================
	//Discover Info : 탐색자 정보
	//================================================================
	Transform trans_This;

	/// <summary>
	/// Set in InitObject from the PanelManager and used here only to open the type-selection popup.
	/// </summary>
	UI_Explore_Manager script_Manager;


	GameObject gDiscoverInfo_On;
	GameObject gDiscoverInfo_Off;

	UITexture Tex_Type;
	UILabel	Label_TotalValue;
	UILabel	Label_Speed;
	UILabel	Label_NeedTime;

	//--------------------------------------------------------
	//탐색정보 구조체
	//--------------------------------------------------------
	public struct SUserSlot
	{
		public UISprite Sprite_Lock;
		public UITexture Tex_Icon;
		public UITexture Tex_Frame;

		public UILabel Label_Text;

		public GameObject gSlot;
	}
	
	/// <summary>
	/// InitObject fills this with three entries, indexed by the number in each Slot_N child name.
	/// </summary>
	List<SUserSlot>	lstUserSlot = new List<SUserSlot>();


	//================================================================
	//Discover List : 탐색목록
	//================================================================

	public struct SDiscover_Slot
	{
		public UITexture Tex_Icon;
		public UISprite Sprite_Selected;
		public UISprite Sprite_Background;

		public UI_Explore_RewardBox	script_RewardBox;
		/// <summary>
		/// Keyed only by MAP_ALCHEMIST, MAP_MINE and MAP_SPA. SetDiscoverIcon indexes all three
		/// keys, so every slot's dictionary must hold each of them.
		/// </summary>
		public Dictionary<byte, GameObject>	dicEffect_Icon;

		/// <summary>
		/// Read on clicks: when true, clicking the slot asks the server for its reward, and user
		/// icons show a message instead of a profile.
		/// </summary>
		public bool bFinish;
		

		/// <summary>
		/// Turns on the effect object for the given map type and turns off the other two. Any other
		/// type, such as MAP_NONE, turns all three off. A finished slot hides every effect whatever
		/// its type, resets its reward box and then opens it.
		/// </summary>
		public void SetDiscoverIcon(Byte farmType)
		{
			IconUtil.SetExploreTypeIcon(Tex_Icon, farmType, bFinish);
			
			if (farmType == (byte)UI_Explore_Popup.eExploreMap.MAP_ALCHEMIST)
			{
				dicEffect_Icon[farmType].gameObject.SetActive(true);
				dicEffect_Icon[(byte)UI_Explore_Popup.eExploreMap.MAP_MINE].gameObject.SetActive(false);
				dicEffect_Icon[(byte)UI_Explore_Popup.eExploreMap.MAP_SPA].gameObject.SetActive(false);
			}
			else if (farmType == (byte)UI_Explore_Popup.eExploreMap.MAP_MINE)
			{
				dicEffect_Icon[farmType].gameObject.SetActive(true);
				dicEffect_Icon[(byte)UI_Explore_Popup.eExploreMap.MAP_ALCHEMIST].gameObject.SetActive(false);
				dicEffect_Icon[(byte)UI_Explore_Popup.eExploreMap.MAP_SPA].gameObject.SetActive(false);
			}
			else if (farmType == (byte)UI_Explore_Popup.eExploreMap.MAP_SPA)
			{
				dicEffect_Icon[farmType].gameObject.SetActive(true);
				dicEffect_Icon[(byte)UI_Explore_Popup.eExploreMap.MAP_MINE].gameObject.SetActive(false);
				dicEffect_Icon[(byte)UI_Explore_Popup.eExploreMap.MAP_ALCHEMIST].gameObject.SetActive(false);
			}
			else
			{
				dicEffect_Icon[(byte)UI_Explore_Popup.eExploreMap.MAP_ALCHEMIST].gameObject.SetActive(false);
				dicEffect_Icon[(byte)UI_Explore_Popup.eExploreMap.MAP_MINE].gameObject.SetActive(false);
				dicEffect_Icon[(byte)UI_Explore_Popup.eExploreMap.MAP_SPA].gameObject.SetActive(false);
			}

			if (bFinish)
			{
				dicEffect_Icon[(byte)UI_Explore_Popup.eExploreMap.MAP_ALCHEMIST].gameObject.SetActive(false);
				dicEffect_Icon[(byte)UI_Explore_Popup.eExploreMap.MAP_MINE].gameObject.SetActive(false);
				dicEffect_Icon[(byte)UI_Explore_Popup.eExploreMap.MAP_SPA].gameObject.SetActive(false);
				script_RewardBox.InitRewardBox();
				script_RewardBox.OnRewardBox(); 
			}
			else
			{
				script_RewardBox.InitRewardBox();
			}
		}
	}

	//================================================================
	// Use this for Discover Info
	//================================================================	
	List<SDiscover_Slot> lstDiscoverSlot = new List<SDiscover_Slot>();

	GameObject Button_Right;
	GameObject Button_Left;

	/// <summary>
	/// Slot number (0 to 4) whose details SetDiscoverInfo last showed; OnClickUserIcon and
	/// SetMoveButton act on it.
	/// </summary>
	byte byNowIndex;


	void OnDestroy()
	{
		trans_This = null;

		script_Manager = null;
		
		Label_TotalValue = null;
		Label_Speed = null;
		Label_NeedTime = null;
		Util.ListDeleteAll<SUserSlot>(lstUserSlot);
		Util.ListDeleteAll<SDiscover_Slot>(lstDiscoverSlot);
		

		Button_Right = null;
		Button_Left = null;
		

	}

	public void InitObject()
	{
		// Every cached reference below comes from a fixed child path, and each result is used
		// directly, so each path must exist under this object.
		trans_This = this.transform;

		script_Manager = MonoSingleton<PanelManager>.instance.Explore;
		//================================================================
		// 유저 정보
		//================================================================

		//유저정보.
		for (int i = 0; i < 3; ++i)
		{
			// Three user slots, Slot_0 to Slot_2. OnClickUserIcon later parses the same index back
			// from the clicked object's name.
			SUserSlot tmpStruct = new SUserSlot();

			tmpStruct.Tex_Icon = trans_This.FindChild(string.Format("Slot_{0}/Tex_Icon", i)).GetComponent<UITexture>();
			tmpStruct.Tex_Frame = trans_This.FindChild(string.Format("Slot_{0}/Tex_Frame", i)).GetComponent<UITexture>();
			tmpStruct.Label_Text = trans_This.FindChild(string.Format("Slot_{0}/Label_Text", i)).GetComponent<UILabel>();
			tmpStruct.Sprite_Lock = trans_This.FindChild(string.Format("Slot_{0}/Sprite_Lock", i)).GetComponent<UISprite>();
			tmpStruct.gSlot = trans_This.FindChild(string.Format("Slot_{0}", i)).gameObject;

			lstUserSlot.Add(tmpStruct);
		}


		//================================================================
		//Discover List : 탐색목록
		//================================================================

		string tmpDiscoverSlot = "Map/Map_Mine/Explore_Slot_";


		// Five discover slots, all under Map/Map_Mine. OpenDiscover's loop uses the same count,
		// and OnClickDiscoverSlot recovers the index from the Explore_Slot_N name.
		for (int i = 0; i < 5; ++i)
		{
			SDiscover_Slot tmpStruct = new SDiscover_Slot();


			tmpStruct.Sprite_Background = trans_This.FindChild(string.Format("{0}{1}/Background_0", tmpDiscoverSlot, i)).GetComponent<UISprite>();
			tmpStruct.Tex_Icon = trans_This.FindChild(string.Format("{0}{1}/Tex_Icon", tmpDiscoverSlot, i)).GetComponent<UITexture>();
			tmpStruct.Sprite_Selected = trans_This.FindChild(string.Format("{0}{1}/Sprite_Selected", tmpDiscoverSlot, i)).GetComponent<UISprite>();
			tmpStruct.script_RewardBox = trans_This.FindChild(string.Format("{0}{1}/Reward_Box", tmpDiscoverSlot, i)).GetComponent<UI_Explore_RewardBox>();

			tmpStruct.dicEffect_Icon = new Dictionary<byte, GameObject>() 
			{
				{(byte)UI_Explore_Popup.eExploreMap.MAP_ALCHEMIST, trans_This.FindChild(string.Format("{0}{1}/Effect_Icon/UI_explo_alchemest", tmpDiscoverSlot, i)).gameObject},
				{(byte)UI_Explore_Popup.eExploreMap.MAP_MINE, trans_This.FindChild(string.Format("{0}{1}/Effect_Icon/UI_explo_mine", tmpDiscoverSlot, i)).gameObject},
				{(byte)UI_Explore_Popup.eExploreMap.MAP_SPA, trans_This.FindChild(string.Format("{0}{1}/Effect_Icon/UI_explo_spa", tmpDiscoverSlot, i)).gameObject}
			};

			tmpStruct.bFinish = false;
			lstDiscoverSlot.Add(tmpStruct);
		}




		//탐색정보
		gDiscoverInfo_On = trans_This.FindChild("Discover_Info/On").gameObject;
		gDiscoverInfo_Off = trans_This.FindChild("Discover_Info/Off").gameObject;
		Tex_Type = trans_This.FindChild("Discover_Info/On/Tex_Type").GetComponent<UITexture>();
		Label_TotalValue = trans_This.FindChild("Discover_Info/On/Label_TotalValue").GetComponent<UILabel>();
		Label_Speed = trans_This.FindChild("Discover_Info/On/Label_Speed").GetComponent<UILabel>();
		Label_NeedTime = trans_This.FindChild("Discover_Info/On/Label_NeedTime").GetComponent<UILabel>();




		//화살표
		Button_Right = trans_This.FindChild("Button_Right").gameObject;
		Button_Left = trans_This.FindChild("Button_Left").gameObject;
		
		
	}

	//탐색 정보
	public void OpenDiscover(byte _bySlot = 0)
	{
		// trans_This is set only in InitObject, so the first open builds the caches.
		if (trans_This == null)
		{
			InitObject();
		}

		Info_Explore tmpExplore = MonoSingleton<Info_Manager>.instance.Explore;
		
		// _bySlot indexes this list of slots in use, not the five slots. For example, with used
		// slots [1, 3] and _bySlot 1, slot 3 is shown and registered.
		List<byte> lstUseDiscoverSlot = tmpExplore.GetDiscoverSlotList();


		// All five slot icons are refreshed, not just the one being shown.
		for (byte i = 0; i < 5; ++i)
		{			
			SetDiscoverSlot(i);
		}

		if (lstUseDiscoverSlot.Count != 0)
		{
			SetDiscoverInfo(lstUseDiscoverSlot[_bySlot]);
		}
		else
		{
			// With no slot in use, slot 0's details are shown.
			SetDiscoverInfo(0);
		}

		// Registers the same slot that was shown: the used slot at position _bySlot, or _bySlot
		// itself when no slot is in use.
		tmpExplore.SetRegDiscoverSlot(lstUseDiscoverSlot.Count != 0 ? lstUseDiscoverSlot[_bySlot] : _bySlot);

		gameObject.SetActive(true);		
	}

	public void SetDiscoverInfo(byte _bySlot)
	{	
		// Takes a slot number from 0 to 4. A null participant list marks an empty slot: the Off
		// panel shows and all three user icons show a greyed default with a lock. Otherwise the On
		// panel shows.
		Info_Explore tmpExplore = MonoSingleton<Info_Manager>.instance.Explore;

		List<BrivaFen.SFarmUser> lstDiscover = tmpExplore.GetDiscoverInfo(_bySlot);
		
		if (lstDiscover == null)
		{
			gDiscoverInfo_Off.SetActive(true);
			gDiscoverInfo_On.SetActive(false);
		}
		else
		{
			gDiscoverInfo_Off.SetActive(false);
			gDiscoverInfo_On.SetActive(true);
		
			// The info area shows this user's own entry, matched by user number, not the first
			// participant.
			BrivaFen.SFarmUser	mySlot = lstDiscover.Find(item => item.lUser_UID == MonoSingleton<Info_Manager>.instance.User.sUser.lUserNo); 		
			
			Util.SetLabelTextAsSortOfMoney(Label_TotalValue, mySlot.iValue);
			
			// Only mine rates get thousands separators; other types show the raw number. Both
			// append the localized string under Info15.
			if (mySlot.byExplore_FarmType == (byte)UI_Explore_Popup.eExploreMap.MAP_MINE)
			{
				string stTmp = Util.ConvNumberToStringWithComma(mySlot.iValuePerHour);
				Label_Speed.text = string.Format("{0}/{1}",stTmp, MonoSingleton<Info_Manager>.instance.String.GetString("Info15"));
			}
			else
			{
				Label_Speed.text =string.Format("{0}/{1}", mySlot.iValuePerHour, MonoSingleton<Info_Manager>.instance.String.GetString("Info15"));
			}			

            
            // The texture path is a per-map prefix plus a suffix of 0, 1 or 2 for the one-, three-
            // and ten-hour farm times. For example, a mine with FARM_THREE_HOUR loads
            // Icon/Explore/mine_time_1. An unmatched type or time leaves its part of the path
            // empty.
            string stPath = string.Empty;
            switch (mySlot.byExplore_FarmType)
			{
                case (byte)UI_Explore_Popup.eExploreMap.MAP_MINE:
                    {
                        stPath = "Icon/Explore/mine_time_";
                    }
						break;
					case (byte)UI_Explore_Popup.eExploreMap.MAP_ALCHEMIST:
                    {
                        stPath = "Icon/Explore/alchemy_time_";
                    }
						break;
						
					case (byte)UI_Explore_Popup.eExploreMap.MAP_SPA:
                    {
                        stPath = "Icon/Explore/spa_time_";
                    }
						break;
			}
			
			
			switch (mySlot.byExplore_FarmTime)
			{
				case (byte)UI_Explore_Popup.eExploreFarmType.FARM_ONE_HOUR:
                    stPath = string.Format("{0}{1}", stPath, 0);
                    break;

				case (byte)UI_Explore_Popup.eExploreFarmType.FARM_THREE_HOUR:
                    stPath = string.Format("{0}{1}", stPath, 1);
                    break;

				case (byte)UI_Explore_Popup.eExploreFarmType.FARM_TEN_HOUR:
                    stPath = string.Format("{0}{1}", stPath, 2);
                    break;
			}

            Tex_Type.mainTexture = (SR_Global.Resource_Load_Texture2D(stPath));
		}

		// Filled positions show the participant's icons in white. Empty positions get a grey
		// default icon with either the label or the lock.
		for (int i = 0; i < 3; ++i)
		{
			if (lstDiscover == null)
			{
				IconUtil.SetCharIconWithFrame(lstUserSlot[i].Tex_Icon, 0, lstUserSlot[i].Tex_Frame, 9001);
				lstUserSlot[i].Tex_Frame.color = new Color32(100, 100, 100, 255);
				lstUserSlot[i].Label_Text.enabled = false;
				lstUserSlot[i].Sprite_Lock.enabled = true;
			}
			else
			{
				if (lstDiscover.Count > i)
				{
					IconUtil.SetCharIconWithFrame(lstUserSlot[i].Tex_Icon, lstDiscover[i].iCharIconPID, lstUserSlot[i].Tex_Frame, lstDiscover[i].iFrameIconPID);
					lstUserSlot[i].Tex_Frame.color = Color.white;
					lstUserSlot[i].Label_Text.enabled = false;
					lstUserSlot[i].Sprite_Lock.enabled = false;
				}
				else
				{
					IconUtil.SetCharIconWithFrame(lstUserSlot[i].Tex_Icon, 0, lstUserSlot[i].Tex_Frame, 9001);
					lstUserSlot[i].Tex_Frame.color = new Color32(100, 100, 100, 255);
					// On slot 4 only the first position can be open, so positions 1 and 2 there
					// stay locked. On other slots an empty position shows the label when the user
					// is in a guild (guild number not 0), and the lock otherwise.
					if (_bySlot == 4 && i > 0)
					{
						lstUserSlot[i].Label_Text.enabled = false;
						lstUserSlot[i].Sprite_Lock.enabled = true;
					}
					else if (MonoSingleton<Info_Manager>.instance.Guild.GetGuildNo() != 0)
					{
						lstUserSlot[i].Label_Text.enabled = true;
						lstUserSlot[i].Sprite_Lock.enabled = false;
					}
					else
					{
						lstUserSlot[i].Label_Text.enabled = false;
						lstUserSlot[i].Sprite_Lock.enabled = true;
					}
				}
			}
		}		


		// Only the shown slot can be highlighted, and only when it has data. byNowIndex moves to
		// it even when it is empty.
		for (byte i = 0; i < lstDiscoverSlot.Count; ++i)
		{
			if (i == _bySlot)
			{
				if (MonoSingleton<Info_Manager>.instance.Explore.GetDiscoverInfo(i) == null)
				{
					lstDiscoverSlot[i].Sprite_Selected.enabled = false;
				}
				else
				{
					lstDiscoverSlot[i].Sprite_Selected.enabled = true;
				}
				
				byNowIndex = i;
			}
			else
			{
				lstDiscoverSlot[i].Sprite_Selected.enabled = false;
			}
		}

		// This runs after byNowIndex is set, because the arrows are chosen from it.
		SetMoveButton();
	}

	//탐색 슬롯
	public void SetDiscoverSlot(byte _bySetSlot)
	{
		// Refreshes one slot's icon from this user's map type, using MAP_NONE when the slot is
		// empty.
		List<BrivaFen.SFarmUser> lstDiscover = MonoSingleton<Info_Manager>.instance.Explore.GetDiscoverInfo(_bySetSlot);

		if (lstDiscover == null)
		{
			lstDiscoverSlot[_bySetSlot].SetDiscoverIcon((byte)UI_Explore_Popup.eExploreMap.MAP_NONE);
		}
		else
		{
			BrivaFen.SFarmUser	mySlot = lstDiscover.Find(item => item.lUser_UID == MonoSingleton<Info_Manager>.instance.User.sUser.lUserNo);
            lstDiscoverSlot[_bySetSlot].SetDiscoverIcon(mySlot.byExplore_FarmType);
		}
		
		// Slots at or above the VIP limit get a grey background. For example, with iMax_Cave_Cnt
		// 3, slots 3 and 4 are greyed.
		if(MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo().iMax_Cave_Cnt <= _bySetSlot)
		{
			lstDiscoverSlot[_bySetSlot].Sprite_Background.color = new Color32(100, 100, 100, 255);
		}
		else
		{
			lstDiscoverSlot[_bySetSlot].Sprite_Background.color = Color.white;
		}
	}

	//탐색 클릭 이벤트
	public void OnClickDiscoverSlot(GameObject _gSlot)
	{
		Info_Explore tmpExplore = MonoSingleton<Info_Manager>.instance.Explore;

		// The slot number comes from the clicked object's name; for example, Explore_Slot_3 gives
		// 3.
		byte _iSlot = System.Convert.ToByte(_gSlot.name.Replace("Explore_Slot_", string.Empty));

		List<BrivaFen.SFarmUser> lstDiscover = tmpExplore.GetDiscoverInfo(_iSlot);


		// A slot with data either claims its reward when finished or becomes the shown and
		// registered slot. An empty slot beyond the VIP limit opens the required-VIP popup, and an
		// empty slot within it is registered before the type-selection popup opens.
		if (lstDiscover !=null)
		{
			bool bEnd = lstDiscoverSlot[_iSlot].bFinish;
			if (bEnd)
			{
				Singleton<NetManager_GS>.instance.Send_Req_Explore_Farm_Reward(_iSlot);
			}
			else
			{
				tmpExplore.SetRegDiscoverSlot(_iSlot);
				SetDiscoverSlot(_iSlot);
				SetDiscoverInfo(_iSlot);
			}
		}
		else
		{
			// VIP제한
			if(MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo().iMax_Cave_Cnt <= _iSlot)
			{
				int iVIPGrade = MonoSingleton<Info_Manager>.instance.VIP.GetNeedVIPGrade(Info_VIP.EVIP_TYPE.USE_CAVE_COUNT,  _iSlot);
				
				MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(iVIPGrade);
			}
			else
			{
				tmpExplore.SetRegDiscoverSlot(_iSlot);
				script_Manager.script_Popup.OpenSelectTypePop();
			}
		}
	}

	public void DiscoverRewardEvent_End(byte _bySlot, List<SItem> _lstReward)
	{
		// The callback runs when the reward box finishes. It copies the struct out, clears bFinish
		// and writes it back, because the list holds value copies whose fields cannot be set in
		// place. It then redraws the slot and reopens the panel at the first used slot.
		lstDiscoverSlot[_bySlot].script_RewardBox.SetRewardBox(_lstReward, delegate(){
			SDiscover_Slot tmpSlot = lstDiscoverSlot[_bySlot];
			tmpSlot.bFinish = false;
			lstDiscoverSlot[_bySlot] = tmpSlot;
			SetDiscoverSlot(_bySlot);
			SetDiscoverInfo(_bySlot);
			OpenDiscover(0);
		});

		lstDiscoverSlot[_bySlot].script_RewardBox.PlayRewardBox();
	}

	//유저 아이콘 클릭 이벤트
	public void OnClickUserIcon(GameObject _gUserSlot)
	{		
		// Index from the clicked icon's Slot_N name. An unlocked icon opens that participant's
		// profile for the slot in byNowIndex, or a message if that slot is finished. A locked icon
		// shows a message on every slot but 4.
		byte _iSlot = System.Convert.ToByte(_gUserSlot.name.Replace("Slot_", string.Empty));

		List<BrivaFen.SFarmUser> lstDiscovery = MonoSingleton<Info_Manager>.instance.Explore.GetDiscoverInfo(byNowIndex);

		if (!lstUserSlot[_iSlot].Sprite_Lock.enabled)
		{
			if (lstDiscoverSlot[byNowIndex].bFinish)
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, MonoSingleton<Info_Manager>.instance.String.GetString("Guild59"));
			}
			else
			{
				if (lstDiscovery != null)
				{
					// An empty position has no participant, so nothing opens.
					if (lstDiscovery.Count > _iSlot)
					{
						MonoSingleton<UI_PopupManager>.instance.Popup_MatchUser.SetPopup(lstDiscovery[_iSlot], Info_Map.EGAME_MODE_TYPE.MODE_7);
					}
				}
			}			
		}
		else
		{
			//지역 탐색은 제외
			if (byNowIndex != 4)
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, MonoSingleton<Info_Manager>.instance.String.GetString("Explore33"));
			}
		}
	}

	/// <summary>
	/// Hides both arrows when GetNowDiscoverCount is 1 or less. Otherwise it hides the left arrow
	/// when byNowIndex is the slot from GetMinDiscoverSlot, the right arrow when it is the slot
	/// from GetLastDiscoverSlot, and shows both when it is neither.
	/// </summary>
	private void SetMoveButton()
	{
		Info_Explore tmpExplore = MonoSingleton<Info_Manager>.instance.Explore;

		if (tmpExplore.GetNowDiscoverCount() <= 1)
		{
			Button_Left.SetActive(false);
			Button_Right.SetActive(false); 
			return;
		}
		else if (byNowIndex == tmpExplore.GetMinDiscoverSlot())
		{
			Button_Left.SetActive(false);
			Button_Right.SetActive(true);
		}
		else if (byNowIndex == tmpExplore.GetLastDiscoverSlot())
		{
			Button_Left.SetActive(true);
			Button_Right.SetActive(false);
		}
		else
		{
			Button_Left.SetActive(true);
			Button_Right.SetActive(true);
		}
	}


	// 이동 버튼 이벤트
	public void OnClickMove(GameObject _gMoveButton)
	{
		Info_Explore tmpExplore = MonoSingleton<Info_Manager>.instance.Explore;
		// The direction comes from whether the button's name contains "Right".
		bool bMoveRight =  _gMoveButton.name.Contains("Right") ? true : false;

		int iMovedSlot = tmpExplore.GetMoveDiscoverSlot(bMoveRight, byNowIndex);

		// -1 means Info_Explore found no slot in that direction, so nothing changes.
		if (iMovedSlot == -1)
		{
			Debug.LogError("잘못된 슬롯입니다.");
			return;
		}

		tmpExplore.SetRegDiscoverSlot((byte)iMovedSlot);
		

		// SetDiscoverInfo also moves byNowIndex to the new slot and updates the arrows.
		SetDiscoverSlot((byte)iMovedSlot);
		SetDiscoverInfo((byte)iMovedSlot);
	}

	
	public SDiscover_Slot GetDiscoverSlot(int iSlot)
	{
        // An out-of-range index logs an error and returns a default struct whose references are
        // null. A valid index returns a copy, and changes to that copy take effect only when
        // passed back through SetDiscoverSlot(SDiscover_Slot, byte).
        if (lstDiscoverSlot.Count <= iSlot)
        {
            Debug.LogError("Error : UI_Explore_Discover GetDiscoverSlot method failed");
            return (new SDiscover_Slot());
        }

		return lstDiscoverSlot[iSlot];
	}

	public void SetDiscoverSlot(SDiscover_Slot slotObj, byte idxSlot)
	{
		if (lstDiscoverSlot.Count > idxSlot)
		{
			// Writes the caller's copy back, then redraws its icon from the map type Info_Explore
			// reports. A bFinish set by the caller therefore hides the effects and opens the
			// reward box.
			lstDiscoverSlot[idxSlot] = slotObj;
			
			byte farmType = MonoSingleton<Info_Manager>.instance.Explore.GetDiscoverType(idxSlot);
			lstDiscoverSlot[idxSlot].SetDiscoverIcon(farmType);
		}
		else
		{
			Debug.LogError("Error : UI_Explore_Discover SetDiscoverSlot method failed");
		}
	}

}
