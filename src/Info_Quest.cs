/*
 * Loads the quest master table into a dictionary keyed by quest PID and tracks the player's
 * current quest through the nested CQuest_NowInfo. Send_Req_Quest_Info records why a request was
 * sent, and Recv_Rpy_Quest_Info uses that reason to open, refresh or close the quest popup while
 * the lobby home panel is showing. Each reply passes a fresh copy of the master entry and up to
 * three progress counts to CQuest_NowInfo. CQuest_NowInfo snapshots the previous quest, finds
 * newly completed missions by index, and either calls its observer or holds the call until one is
 * set. Data_Init must run before any reply arrives, because cNowQuestInfo is created there.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using BrivaFen;

public class Info_Quest : InfoType
{
	/// <summary>
	/// Callers get copies from GetQuestMasterData, so the mission counts that SetNowQuest writes
	/// never change these entries.
	/// </summary>
	private Dictionary<int, CQuestData> dicQuestMasterData = new Dictionary<int, CQuestData>();		//퀘스트 리스트 PID, 퀘스트 데이터
	public CQuest_NowInfo cNowQuestInfo;
	private byte byQuestClearState;		//0-진행중 , 1-모두컬리어  Quest All
	/// <summary>
	/// Read when the reply arrives and then reset to ENET_TO_CLIENT, except on the all-cleared or
	/// PID 0 path, which returns before the reset.
	/// </summary>
	private ESEND_REQ_QUEST_TYPE eSendReqQuestType;
	public enum EQUESTCLEAR_STATE : byte{ EPROGRESSING, ECOMPLETEALL              };
	/// <summary>
	/// On reply, ECLIENT_TO_NET and EAUTO_OPEN open the popup, ENET_TO_CLIENT only refreshes a
	/// popup that is already open, and EAUTO_OPEN also suppresses the toast and close when no quest
	/// is left.
	/// </summary>
	public enum ESEND_REQ_QUEST_TYPE : byte{ ENET_TO_CLIENT, ECLIENT_TO_NET, EAUTO_OPEN              };

	public Info_Quest()
	{
		
	}

	public override void Data_Init()
	{
		Load_Quest_Table();
		cNowQuestInfo = new CQuest_NowInfo();
	}

	public override void Data_Release()
	{
		Util.DicDeleteAll(ref dicQuestMasterData);
		cNowQuestInfo = null;
	}

	void Load_Quest_Table()
	{
		string strTableName = "Quest_Table";
		dicQuestMasterData = LoadFile<Dictionary<int, CQuestData>>(strTableName);
	}

	public void NotifyQuestCheckPopupDestory()
	{
		if (cNowQuestInfo != null)
			cNowQuestInfo.SetObserver(null);
	}

	/// <summary>
	/// The copy constructor duplicates each mission, so the caller may change iCount freely; an
	/// unknown PID logs a warning and returns null.
	/// </summary>
	public CQuestData GetQuestMasterData(int iPID)
	{
		if(dicQuestMasterData.ContainsKey(iPID))
		{
			return new CQuestData(dicQuestMasterData[iPID]);
		}

		Debug.LogWarning(string.Format("error : Info_Quest GetQuestMasterData method is failed. corrupted PID({0})", iPID));
		return null;
	}

	/// <summary>
	/// ADVENTURE_HERO_1_10, END and any other unlisted byte fall through to ETC, while MARKET maps
	/// to MARKET_NORMAL.
	/// </summary>
	public UI_HomeButton.eHOMEBUTTON GetMoveLoacation_ButtonType(byte _byMoveLoacation)
	{
		switch (_byMoveLoacation)
		{
			case (byte)EQUEST_MISSION_LOCATION.ADVENTURE_NORMAL:
			case (byte)EQUEST_MISSION_LOCATION.ADVENTURE_HERO:
				return UI_HomeButton.eHOMEBUTTON.ADVENTURE_ENTER;
			case (byte)EQUEST_MISSION_LOCATION.ARENA:
				return UI_HomeButton.eHOMEBUTTON.ARENA;
			case (byte)EQUEST_MISSION_LOCATION.CHEST:
				return UI_HomeButton.eHOMEBUTTON.CHEST;
			case (byte)EQUEST_MISSION_LOCATION.DAILY_DUNGEON:
				return UI_HomeButton.eHOMEBUTTON.DAILY_DUNGEON;
			case (byte)EQUEST_MISSION_LOCATION.FRIEND:
				return UI_HomeButton.eHOMEBUTTON.FRIEND;
			case (byte)EQUEST_MISSION_LOCATION.INVENTORY:
				return UI_HomeButton.eHOMEBUTTON.INVENTORY;
			case (byte)EQUEST_MISSION_LOCATION.MARKET:
				return UI_HomeButton.eHOMEBUTTON.MARKET_NORMAL;
			case (byte)EQUEST_MISSION_LOCATION.MISSION:
				return UI_HomeButton.eHOMEBUTTON.MISSION;
			case (byte)EQUEST_MISSION_LOCATION.SUMMONERS_BATTLE:
				return UI_HomeButton.eHOMEBUTTON.SUMMONERSWAR;
			case (byte)EQUEST_MISSION_LOCATION.UNIT:
				return UI_HomeButton.eHOMEBUTTON.UNIT;
			case (byte)EQUEST_MISSION_LOCATION.SPELL:
				return UI_HomeButton.eHOMEBUTTON.SPELLBOOK;
			default:
				return UI_HomeButton.eHOMEBUTTON.ETC;
		}
	}

	public void Send_Req_Quest_Info(ESEND_REQ_QUEST_TYPE _type)
	{
		eSendReqQuestType = _type;
		Singleton<NetManager_GS>.instance.Send_Req_Quest_Info();
	}
	public void Recv_Rpy_Quest_Info(Rpy_Quest_Info rpy, bool m_bSceneChange)
	{
		byQuestClearState = rpy.byQuestAllComplete;

		// Progress is applied before the UI checks, so a popup opened or refreshed below reads the
		// new quest; a PID with no table entry passes null and leaves the current quest null.
		cNowQuestInfo.SetNowQuest(GetQuestMasterData(rpy.iQuestPID), rpy.iRequireCnt1, rpy.iRequireCnt2, rpy.iRequireCnt3);
		if(SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.LOBBY) && MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.HOME)
		{
			if (byQuestClearState == (byte)EQUESTCLEAR_STATE.ECOMPLETEALL || rpy.iQuestPID == 0)
			{
				if(eSendReqQuestType != ESEND_REQ_QUEST_TYPE.EAUTO_OPEN)
				{
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast87", 1.0f);
					MonoSingleton<UI_PopupManager>.instance.Quest_Popup.ClosePopup();
				}
				return;
			}
			else
			{
				// Example: after Send_Req_Quest_Info(ECLIENT_TO_NET), a reply with an active quest
				// opens the popup; after ENET_TO_CLIENT the same reply refreshes it only if
				// CheckActive reports it open.
				if (eSendReqQuestType == ESEND_REQ_QUEST_TYPE.ECLIENT_TO_NET || eSendReqQuestType == ESEND_REQ_QUEST_TYPE.EAUTO_OPEN)
					MonoSingleton<UI_PopupManager>.instance.Quest_Popup.OpenQuestPopup();
				if (eSendReqQuestType == ESEND_REQ_QUEST_TYPE.ENET_TO_CLIENT && MonoSingleton<UI_PopupManager>.instance.Quest_Popup.CheckActive())
					MonoSingleton<UI_PopupManager>.instance.Quest_Popup.Refresh();
			}
		}
		eSendReqQuestType = ESEND_REQ_QUEST_TYPE.ENET_TO_CLIENT;

	}
	public EQUESTCLEAR_STATE GetQuestState()
	{
		return (EQUESTCLEAR_STATE)byQuestClearState;
	}
	public class CQuest_NowInfo
	{
		private CQuestData cNowQuest;
		private CQuestData cPrevQuest;
		public delegate void QuestObserver();
		private QuestObserver observer;
		/// <summary>
		/// Set when CheckComplete holds back the observer call; the next SetObserver with a
		/// non-null method fires it once and clears the flag.
		/// </summary>
		private bool bIsWaitPopup;

		public CQuest_NowInfo()
		{
		}

		public void SetNowQuest(CQuestData _data, int iQuest_Value_1, int iQuest_Value_2, int iQuest_Value_3)
		{
			cPrevQuest = null;
			// For a null source the copy constructor leaves every field at its default, so
			// cPrevQuest is never null after this line. On the first call it has PID 0 and null
			// lists, which makes GetNowCompleteQuestMissions return null.
			cPrevQuest = new CQuestData(cNowQuest);

			cNowQuest = _data;
			if (cNowQuest == null)
			{
				Debug.LogWarning("error : Info_Quest CQuest_NowInfo class SetNowQuest method is failed. corrupted cNowQuest");
				return;
			}

			//퀘스트 미션 값 초기화
			List<int> lstQuestValue = new List<int>();
			lstQuestValue.Add(iQuest_Value_1);
			lstQuestValue.Add(iQuest_Value_2);
			lstQuestValue.Add(iQuest_Value_3);

			int iIndex = 0;
			foreach (CQuest_Mission iter in cNowQuest.lstQuestMission)
			{
				if (lstQuestValue.Count <= iIndex)
				{
					Debug.LogError("error : Info_Quest InitNowQuest method is failed. lstQuestValue is overflow");
					return;
				}

				iter.iCount = lstQuestValue[iIndex];
				iIndex++;
			}

			CheckComplete();
		}

		public CQuestData GetNowQuest()
		{
			return new CQuestData(cNowQuest);
		}

		public CQuestData GetPrevQuest()
		{
			if (cPrevQuest == null)
				Debug.Log("Info_Quest CQuest_NowInfo class cPrevQuest is empty");


			return new CQuestData(cPrevQuest);
		}

		/// <summary>
		/// Returns null when there is nothing to compare and an empty list when the quest PID
		/// changed. Otherwise it returns copies of missions that now meet iNeedValue but were below
		/// it before. Example: with need 5, previous 4 and now 5 is included, while previous 5 and
		/// now 6 is not.
		/// </summary>
		public List<CQuest_Mission> GetNowCompleteQuestMissions()
		{
			if (cPrevQuest == null || cNowQuest == null || cPrevQuest.lstQuestMission == null || cPrevQuest.lstReward == null)
				return null;

			List<CQuest_Mission> lstNowCompleteData = new List<CQuest_Mission>();
			// Missions are matched by index, which holds only within the same quest; a quest that
			// moved on reports no mission completions (IsQuestClear reports the change).
			if (cPrevQuest.iQuestPID != cNowQuest.iQuestPID)
				return lstNowCompleteData;
			for (int iIndex = 0; iIndex < cNowQuest.lstQuestMission.Count; iIndex++)
			{
				if (cNowQuest.lstQuestMission[iIndex].iNeedValue <= cNowQuest.lstQuestMission[iIndex].iCount)
				{
					if (cPrevQuest.lstQuestMission[iIndex].iNeedValue > cPrevQuest.lstQuestMission[iIndex].iCount)
					{
						lstNowCompleteData.Add(new CQuest_Mission(cNowQuest.lstQuestMission[iIndex]));
					}
				}
			}

			return lstNowCompleteData;
		}

		/// <summary>
		/// Passing null detaches the observer but keeps a pending notification, which then fires on
		/// the next non-null registration.
		/// </summary>
		public void SetObserver(QuestObserver _method)
		{
			observer = _method;

			if(bIsWaitPopup && _method != null)
			{
				bIsWaitPopup = false;
				observer();
			}
		}
		public void DelObserver()
		{
			observer = null;
		}

		public int GetNowQuestPID()
		{
			if(cNowQuest != null)
			{
				return cNowQuest.iQuestPID;
			}

			Debug.LogError("error : Info_Quest GetNowQuestPID method is failed. NowQuest do not initialized");
			return -1;
		}

		/// <summary>
		/// If any newly completed mission is at ARENA, DAILY_DUNGEON or SUMMONERS_BATTLE, the call
		/// is held in bIsWaitPopup until SetObserver. Otherwise the observer runs when a mission
		/// completed or the PID changed. A null list, as on the first quest, triggers nothing.
		/// </summary>
		void CheckComplete()
		{
			List<CQuest_Mission> lstNowCompleteData = GetNowCompleteQuestMissions();
			bIsWaitPopup = CheckChangeSceneType(ref lstNowCompleteData);

			if (bIsWaitPopup == true)
				return;

			if (lstNowCompleteData != null && observer != null)
			{
				if (lstNowCompleteData.Count > 0 || cNowQuest.iQuestPID != cPrevQuest.iQuestPID)
				{
					observer();
				}
			}
		}

		public bool IsQuestClear()
		{
			if (cNowQuest.iQuestPID != cPrevQuest.iQuestPID)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		bool CheckChangeSceneType(ref List<CQuest_Mission> lstNowCompleteData)
		{
			if (lstNowCompleteData == null)
				return false;

			foreach (CQuest_Mission iter in lstNowCompleteData)
			{
				switch ((EQUEST_MISSION_LOCATION)iter.byMissionLocation)
				{
					case EQUEST_MISSION_LOCATION.ARENA:
					case EQUEST_MISSION_LOCATION.DAILY_DUNGEON:
					case EQUEST_MISSION_LOCATION.SUMMONERS_BATTLE:
						return true;
				}
			}

			return false;
		}
	}
	[Serializable]
	public struct SQuest_Reward
	{
		public int iPID;
		public int iQty;
	}

	[Serializable]
	public class CQuestData
	{
		public int iQuestPID;
		public int iNextQuestPID;
		public int iNeedLevel;
		public string strQuestName;
		public List<CQuest_Mission> lstQuestMission;
		public List<SQuest_Reward> lstReward;

		public CQuestData()
		{
		}
		/// <summary>
		/// Missions are copied one by one, and because rewards are structs the new list holds value
		/// copies; both source lists must be non-null.
		/// </summary>
		public CQuestData(CQuestData _quest)
		{
			if (_quest == null)
				return;

			this.iQuestPID = _quest.iQuestPID;
			this.iNextQuestPID = _quest.iNextQuestPID;
			this.iNeedLevel = _quest.iNeedLevel;
			this.strQuestName = _quest.strQuestName;

			this.lstQuestMission = new List<CQuest_Mission>();
			foreach(var iter in _quest.lstQuestMission)
			{
				this.lstQuestMission.Add(new CQuest_Mission(iter));
			}
			this.lstReward = new List<SQuest_Reward>(_quest.lstReward);
		}
	}

	public enum EQUEST_MISSION_LOCATION : byte
	{
		ADVENTURE_NORMAL,
		ADVENTURE_HERO,
		UNIT,
		MARKET,
		ARENA,
		DAILY_DUNGEON,
		FRIEND,
		SUMMONERS_BATTLE,
		CHEST,
		MISSION,
		INVENTORY,
		SPELL,
		ADVENTURE_HERO_1_10,
		END,
	}

	[Serializable]
	public class CQuest_Mission
	{
		public byte byMissionType;
		public byte byMissionLocation;
		public int iQuestMissionPID;
		public int iNeedValue;
		public int iCount;
		public string strDescription;

		public CQuest_Mission() 
		{
			
		}
		public CQuest_Mission(CQuest_Mission _quest)
		{
			this.byMissionType = _quest.byMissionType;
			this.iQuestMissionPID = _quest.iQuestMissionPID;
			this.iCount = _quest.iCount;
			this.iNeedValue = _quest.iNeedValue;
			this.strDescription = _quest.strDescription;
			this.byMissionLocation = _quest.byMissionLocation;
		}

		public CQuest_Mission(int _iPID, int _iNeedValue, string _strDes, byte _byType, byte _byLoaction)
		{
			this.byMissionType = _byType;
			this.iQuestMissionPID = _iPID;
			this.iNeedValue = _iNeedValue;
			this.strDescription = _strDes.ToString();
			this.byMissionLocation = _byLoaction;
		}

	}
}
