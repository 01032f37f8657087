/*
 * Holds the guide tables that Data_Init loads: master entries keyed by PID, plus per-PID step
 * lists for in-game and lobby guides. Callers test whether an entry may run with
 * CheckNaviCondition and CheckNavigationScene, fetch single steps with GetInGameNaviData_At or
 * GetLobbyNaviData_At, and ask IsLastStep_InGameNavi or IsLastStep_Lobby when to stop. Clearing an
 * entry through AddClearedNavi moves it from the pending master dictionary into the completed one,
 * so the pending set shrinks as play goes on; a login reply list is marked cleared the same way.
 * Lobby steps can also fire UI actions through OnLobbyNaviDirect, which may store a target object
 * that TryGetDirectObject later hands out.
 */
using UnityEngine;
using System.Collections.Generic;
using System;



public class Info_NavigationData : InfoType
{
    /// <summary>
    /// Chooses how CheckNaviCondition reads a master entry's condition value: as a stage ID, as a
    /// preceding guide PID, as an exact level, as a minimum level, or as a lobby condition code.
    /// </summary>
    public enum ENAVIGATION_CONDITION : byte
    {
        NONE = 0,
        AT_STAGE,
        PRECEDE_NAVI,
        AT_LEVEL,
        MORE_LEVEL,
        STEP_CONDITION,
    }
    /// <summary>
    /// END is the default type of a master entry, and CheckNavigationScene returns false for it.
    /// </summary>
    public enum ENAVIGATION_TYPE : byte
    {
        INGAME = 0,
        LOBBY_NAVI,
        END,
    }

    public enum ENAVIGATION_END_TIMING : byte
    {
        LAST_NAVI = 0,
        FIRST_NAVI,
    }
    public enum ECONDITION_INGAME_TYPE : byte
    {
        NONE = 0,
        ON_CHAR_SKILL,
        ON_SUMMONER_SKILL,
        ON_SUMMON_CARD,
        ON_SPELL_CARD,
        AT_RESULT,
        START_GAME,
        END_GAME,
        TURN_END,
    }
    /// <summary>
    /// NOTHING is an alias of NONE, both 0; STEP_CONDITION lobby entries cast their condition value
    /// to this enum.
    /// </summary>
    public enum ECONDITION_LOBBY_TYPE : byte
    {
        NONE = 0,
        NOTHING = NONE,
        ITEM_EQUIP_ABLE,
        ITEM_ENHANCE_ABLE,
        CHAR_ENHANCE_ABLE,
        CHAR_EVOLUTION_ABLE,
        SPELL_TRAIN_ABLE,
        SPELL_ENGRAVE_ABLE,
        ITEM_EQUIP_ABLE_CARDLIST,
        ITEM_EQUIP_ABLE_CARDINFO,
        CHAR_SKILL_UP,
    }
    public enum ELOBBY_DIRECT_TYPE : byte
    {
        NONE = 0,
        FIRST_LOGIN,
        DECKSETTING_EXPLAIN,
        SPELL_ENGRAVE,
        ON_CHAPTER_1,
        QUEST_AT,
        CLOSE_QUICK_BUTTON,
        OPEN_HELP,
        MOVE_HOMEPANEL,
    }
    /// <summary>
    /// One master row; its fields can only be set through SetData, so a record built with new keeps
    /// NONE, LAST_NAVI and END until SetData runs.
    /// </summary>
    [System.Serializable]
    public class NavigationMasterData
    {
        private int iPID = 0;
        public int _pid { get { return iPID; } }


        /// <summary>
        /// Its meaning depends on condition_Type; CheckNaviCondition is the only place that reads
        /// it here.
        /// </summary>
        private int iCondition_Value = 0;
        public int _condition_Value { get { return iCondition_Value; } }

        private ENAVIGATION_END_TIMING EndTiming = ENAVIGATION_END_TIMING.LAST_NAVI;
        public ENAVIGATION_END_TIMING _EndTiming { get { return EndTiming; } }

        private ENAVIGATION_CONDITION condition_Type = ENAVIGATION_CONDITION.NONE;
        public ENAVIGATION_CONDITION _condition_Type { get { return condition_Type; } }
        /// <summary>
        /// Defaults to END, so a record that was never filled fails CheckNavigationScene.
        /// </summary>
        private ENAVIGATION_TYPE NaviType = ENAVIGATION_TYPE.END;
        public ENAVIGATION_TYPE _type { get { return NaviType; } }



        public void SetData(int pid, int Condition_Value, ENAVIGATION_END_TIMING endTiming, ENAVIGATION_CONDITION condition, ENAVIGATION_TYPE type)
        {
            this.iPID = pid;
            this.iCondition_Value = Condition_Value;
            this.condition_Type = condition;
            this.NaviType = type;
            this.EndTiming = endTiming;
        }
    }
    /// <summary>
    /// One step of a guide; iPID links the step to the master entry whose PID keys its list.
    /// </summary>
    [System.Serializable]
    public abstract class NaviData
    {
        protected int iPID = 0;
        public int _pid { get { return iPID; } }

        /// <summary>
        /// Step lookups match this value exactly, and a step counts as last when no entry in the
        /// same list has a larger value, so the list need not be sorted.
        /// </summary>
        protected int iStep = 0;
        public int _step { get { return iStep; } }     

        protected int iPickingObjectPID = 0;
        public int _pickingObjectPID { get { return iPickingObjectPID; } }

        protected int iDialogTemplatePID = 0;
        public int _dialogTemplatePID { get { return iDialogTemplatePID; } }
    }

    [System.Serializable]
    public class InGameNaviData : NaviData
    {
        private ECONDITION_INGAME_TYPE Condition_Type = ECONDITION_INGAME_TYPE.NONE;
        public ECONDITION_INGAME_TYPE _condition_Type { get { return Condition_Type; } }

        
        
        public void SetData(int pid,int step, int pickingObjectPID, int dialogTemplatePID, ECONDITION_INGAME_TYPE condition_Type)
        {
            this.iPID = pid;
            this.iStep = step;
            this.iPickingObjectPID = pickingObjectPID;
            this.iDialogTemplatePID = dialogTemplatePID;
            this.Condition_Type = condition_Type;
        }
    }
    [System.Serializable]
    public class LobbyNaviData : NaviData
    {
        private int iPickingObjectIndex = 0;
        public int _PickingObjectIndex { get { return iPickingObjectIndex; } }

        private ELOBBY_DIRECT_TYPE Direct_Type = ELOBBY_DIRECT_TYPE.NONE;
        public ELOBBY_DIRECT_TYPE _Direct { get { return Direct_Type; } }

        /// <summary>
        /// The step is accepted by CheckNavigationLobbyLocation only while this panel is current
        /// and no semi panel is open; ExistActiveAbleNavigation also needs step 0 to be on HOME.
        /// </summary>
        private PanelManager.EPANEL Location_Type = PanelManager.EPANEL.BACKGROUND;
        public PanelManager.EPANEL _Location { get { return Location_Type; } }

        private ECONDITION_LOBBY_TYPE Condition_Type = ECONDITION_LOBBY_TYPE.NONE;
        public ECONDITION_LOBBY_TYPE _Condition { get { return Condition_Type; } }

        public void SetData(int pid, int step, int pickingObjectPID, int objectIndex,  int dialogTemplatePID, ELOBBY_DIRECT_TYPE directType, PanelManager.EPANEL location_Type, ECONDITION_LOBBY_TYPE condition_Type)
        {
            this.iPID = pid;
            this.iStep = step;
            this.iPickingObjectPID = pickingObjectPID;
            this.iPickingObjectIndex = objectIndex;
            this.iDialogTemplatePID = dialogTemplatePID;
            this.Direct_Type = directType;
            this.Location_Type = location_Type;
            this.Condition_Type = condition_Type;
        }
    }

    /// <summary>
    /// One row of the tutorial deck table that LoadTutorialChar_Table returns.
    /// </summary>
    [System.Serializable]
    public class TutorialDeckData
    {
        Def.EDECKSLOT_TYPE       _type;
        public Def.EDECKSLOT_TYPE mType { get { return _type; } }

        int _iPID;
        public int mPID { get { return _iPID; } }

        int _iLevel;
        public int mLevel { get { return _iLevel; } }

        byte _byEvolution;
        public byte mEvolution { get { return _byEvolution; } }

        byte _byEnhance;
        public byte mEnhance { get { return _byEnhance; } }

        int _BeginningMana;
        public int mBeginningMana { get { return _BeginningMana; } }

        int _iSkillLevel;
        public int mSkillLevel { get { return _iSkillLevel; } }

        public void SetData(Def.EDECKSLOT_TYPE type, int iPID, int iLevel, byte byEvolution, byte byEnhance, int BeginningMana,int iSkillLevel)
        {
            _type = type;
            _iPID = iPID;
            _iLevel = iLevel;
            _byEvolution = byEvolution;
            _byEnhance = byEnhance;
            _BeginningMana = BeginningMana;
            _iSkillLevel = iSkillLevel;
        }

    }
    /// <summary>
    /// TUTORIAL_NAVI_PID is marked cleared on every login reply and takes the analytics-only path
    /// in Send_Req_Navigation_Comp; MAX_LEVEL bounds CheckLimitLevel.
    /// </summary>
    public const int TUTORIAL_STAGE_PID = 1000;
    public const int TUTORIAL_NAVI_PID = 1;
    public const int MAX_LEVEL = 35;

    /// <summary>
    /// Starts empty and is filled only by AddClearedNavi, which moves entries here from
    /// dicNavigationData.
    /// </summary>
    private Dictionary<int, NavigationMasterData> dicCompleteNavi = new Dictionary<int, NavigationMasterData>();
    /// <summary>
    /// Pending master entries; Load_Navi_Table replaces the whole dictionary.
    /// </summary>
    private Dictionary<int, NavigationMasterData> dicNavigationData = new Dictionary<int, NavigationMasterData>();
    /// <summary>
    /// Keyed by master PID; each list holds that guide's steps in table order.
    /// </summary>
    private Dictionary<int, List<InGameNaviData>> dicInGameNaviData = new Dictionary<int, List<InGameNaviData>>();
    private Dictionary<int, List<LobbyNaviData>> dicLobbyNaviData = new Dictionary<int, List<LobbyNaviData>>();

    /// <summary>
    /// True only when the current stage ID is 1000 and the scene is not the lobby.
    /// </summary>
    public static bool IsTutorialStage
    {
        get
        {
            return MonoSingleton<StageManager>.instance.GetCurrentStageID() == TUTORIAL_STAGE_PID
                   && MonoSingleton<SR_SceneManager>.instance.SceneType != SR_SceneManager.E_TYPE.SR_Lobby;
        }
    }

    /// <summary>
    /// Empties all four dictionaries, the completed set included.
    /// </summary>
    public override void Data_Release()
    {
        Util.DicDeleteAll(ref dicCompleteNavi);
        Util.DicDeleteAll(ref dicNavigationData);
        Util.DicDeleteAll(ref dicInGameNaviData);
        Util.DicDeleteAll(ref dicLobbyNaviData);
    }
    /// <summary>
    /// Reloads the three tables; each load replaces its dictionary, while the completed set stays
    /// as it is.
    /// </summary>
    public override void Data_Init()
    {
        Load_Navi_Table();
        Load_InGameNavi_Table();
        Load_LobbyNavi_Table();
    }
    private void Load_Navi_Table()
    {
        string strFileName = @"Navigation_Master_Table";

        // If this runs again after entries were cleared, those PIDs come back here while still in
        // dicCompleteNavi; ExistActiveAbleNavigation skips them through IsClearedNavi.
        dicNavigationData = LoadFile<Dictionary<int, NavigationMasterData>>(strFileName);
    }
    private void Load_InGameNavi_Table()
    {
        string strFileName = @"Navigation_InGame_Table";

        dicInGameNaviData = LoadFile<Dictionary<int, List<InGameNaviData>>>(strFileName);
    }
    private void Load_LobbyNavi_Table()
    {
        string strFileName = @"Navigation_Lobby_Table";

        dicLobbyNaviData = LoadFile<Dictionary<int, List<LobbyNaviData>>>(strFileName);
    }

    public void LoadTutorialChar_Table(out List<TutorialDeckData> lst)
    {
        string strFileName = @"Tutorial_Char_Info";
        lst = LoadFile<List<TutorialDeckData>>(strFileName);
    }
    
    /// <summary>
    /// Walks pending entries only; calling AddClearedNavi during the walk changes the dictionary,
    /// and the next MoveNext then throws InvalidOperationException.
    /// </summary>
    public Dictionary<int, NavigationMasterData>.Enumerator GetNavigationData_Itr()
    {
        return dicNavigationData.GetEnumerator();
    }

    
    public bool GetNavigationData(int iPID, out NavigationMasterData data)
    {
        
        return dicNavigationData.TryGetValue(iPID, out data);
    }

    /// <summary>
    /// Returns false when the completed set is null as well as when the PID is absent.
    /// </summary>
    public bool IsClearedNavi(int iPID)
    {
        if (dicCompleteNavi == null)
            return false;
        return dicCompleteNavi.ContainsKey(iPID);
    }

    /// <summary>
    /// True while the user's level is below 35: level 34 gives true, level 35 gives false.
    /// </summary>
    public bool CheckLimitLevel()
    {
        return MAX_LEVEL > MonoSingleton<Info_Manager>.instance.User.sUser.NowLevel;
    }

    /// <summary>
    /// Only a PID that is still pending can be moved; an unknown or already moved PID logs a
    /// warning and returns, so a repeat call changes nothing.
    /// </summary>
    public void AddClearedNavi(int iPID)
    {
        NavigationMasterData navi = null;
        if (!GetNavigationData(iPID, out navi))
        {
            Debug.LogWarning(string.Format("Info_NavigationData Warning :  iPID {0} has already been cleared.", iPID));
            return;
        }

        // Recreated here if it was set to null, so the Add below always has a dictionary.
        if (dicCompleteNavi == null)
            dicCompleteNavi = new Dictionary<int, NavigationMasterData>();

        // Added to the completed set before it is removed from the pending set, keeping the master
        // record reachable throughout.
        dicCompleteNavi.Add(iPID, navi);
        dicNavigationData.Remove(iPID);
        Debug.Log(string.Format("Navigation : Complete Navi({0})", iPID));
    }


    /// <summary>
    /// Decides whether a master entry's start condition holds now. With AT_LEVEL and value 10 it
    /// passes only at level 10; with MORE_LEVEL it passes at 10 or above. PRECEDE_NAVI also fails
    /// once the entry itself is cleared. Unknown condition types return false.
    /// </summary>
    public bool CheckNaviCondition(NavigationMasterData navidata)
    {
        switch (navidata._condition_Type)
        {
            case ENAVIGATION_CONDITION.NONE:
                {
                    return true;
                }
            case ENAVIGATION_CONDITION.AT_STAGE:
                {
                    return MonoSingleton<StageManager>.instance.GetCurrentStageID() == navidata._condition_Value;
                }
            case ENAVIGATION_CONDITION.PRECEDE_NAVI:
                {
                    return IsClearedNavi(navidata._condition_Value) && IsClearedNavi(navidata._pid) == false;                    
                }
            case ENAVIGATION_CONDITION.AT_LEVEL:
                {
                    return MonoSingleton<Info_Manager>.instance.User.sUser.NowLevel == navidata._condition_Value;
                }                
            case ENAVIGATION_CONDITION.MORE_LEVEL:
                {
                    return MonoSingleton<Info_Manager>.instance.User.sUser.NowLevel >= navidata._condition_Value;                    
                }
            case ENAVIGATION_CONDITION.STEP_CONDITION:
                {
                    // For STEP_CONDITION only lobby entries ask the lobby guide; in-game and other
                    // types pass here.
                    if (navidata._type == ENAVIGATION_TYPE.LOBBY_NAVI)
                    {
                        // The int is cut to a byte before the enum cast, so 257 becomes 1,
                        // ITEM_EQUIP_ABLE.
                        return MonoSingleton<EventSysManager>.instance.mLobbyNavi.CheckCondition((ECONDITION_LOBBY_TYPE)(byte)navidata._condition_Value);
                    }

                    return true;
                }
            default:
                {
                    return false;
                }
        }

        
    }

    /// <summary>
    /// Looks only at pending entries, so cleared or unknown PIDs return false; the out argument
    /// overwrites the record built with new.
    /// </summary>
    public bool CheckNaviCondition(int iPID)
    {
        NavigationMasterData data = new NavigationMasterData();
        if (GetNavigationData(iPID, out data) == false)
            return false;

        return CheckNaviCondition(data);
    }

    /// <summary>
    /// Compares with SceneTypeTo, the scene being moved to, so a check made during a transition
    /// sees the target scene.
    /// </summary>
    public bool CheckNavigationScene(NavigationMasterData navidata)
    {
        switch (navidata._type)
        {
            case ENAVIGATION_TYPE.INGAME:
                {
                    return MonoSingleton<SR_SceneManager>.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Game;
                }
            case ENAVIGATION_TYPE.LOBBY_NAVI:
                {
                    return MonoSingleton<SR_SceneManager>.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Lobby;
                }
            default:
                return false;
        }
    }

    /// <summary>
    /// Returns true at the first pending, uncleared entry whose condition holds and which is either
    /// not a lobby guide or has its step 0 on the HOME panel; otherwise false.
    /// </summary>
    public bool ExistActiveAbleNavigation()
    {
        Dictionary<int, NavigationMasterData>.Enumerator navi_pid = dicNavigationData.GetEnumerator();
        while (navi_pid.MoveNext())
        {
            if (IsClearedNavi(navi_pid.Current.Key))
                continue;

            if (CheckNaviCondition(navi_pid.Current.Value))
            {
                if (navi_pid.Current.Value._type == ENAVIGATION_TYPE.LOBBY_NAVI)
                {
                    LobbyNaviData data = null;
                    // If step 0 is missing, the out value is a fresh LobbyNaviData whose location
                    // is BACKGROUND, so that entry does not count.
                    GetLobbyNaviData_At(navi_pid.Current.Key, 0, out data);

                    if (data._Location == PanelManager.EPANEL.HOME)
                        return true;
                }
                else
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// False for PIDs that are no longer pending, before the scene is checked.
    /// </summary>
    public bool CheckNavigationScene_FromPID(int iPID)
    {
        NavigationMasterData data = new NavigationMasterData();
        if (GetNavigationData(iPID, out data) == false)
            return false;
    
        return CheckNavigationScene(data);        
    }
    /// <summary>
    /// True only when the given step exists, its location is the current panel and no semi panel is
    /// active.
    /// </summary>
    public bool CheckNavigationLobbyLocation(NavigationMasterData navidata, int iStep)
    {
        LobbyNaviData data = null;
        if(GetLobbyNaviData_At(navidata._pid, iStep, out data))
        {
            if (data._Location == MonoSingleton<PanelManager>.instance.GetNowPanel() && !MonoSingleton<PanelManager>.instance.IsActiveSemiPanel() )
                return true;
            else
                return false;
        }
        
        return false;
    }
    /// <summary>
    /// Marks the entry cleared locally first. Other PIDs then open an analytics session named
    /// "Navi_PID_" plus the PID and send the completion to the server; the tutorial PID records two
    /// analytics sessions and sends nothing to the server.
    /// </summary>
    public void Send_Req_Navigation_Comp(NavigationMasterData navi)
    {
       
        AddClearedNavi(navi._pid);
        if ( navi._pid != TUTORIAL_NAVI_PID )
        {
            string naviKey = "Navi_PID_" + navi._pid;

            MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(naviKey);//new user session for navi complete
            BrivaFen.NetManager_GS.instance.Send_Req_Navigation_Comp(navi._pid);
        }
        else
        {
            if (navi._pid == TUTORIAL_NAVI_PID)//new user session for navi complete
                MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession("Navi_PID_1");

            MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(MonoSingleton<IGAW_Manager>.instance.igaworksKey.newUserSessionKeys.TutorialComplete);
        }
    }

   

    /// <summary>
    /// Finds the list position of the step matching iStep, then reads that position from the list
    /// fetched again: steps 0, 1, 2 with iStep 1 give index 1. A missing PID or step returns false
    /// with a default record.
    /// </summary>
    public bool GetInGameNaviData_At(int iPID, int iStep, out InGameNaviData data)
    {
        data = new InGameNaviData();

        if (dicInGameNaviData.ContainsKey(iPID))
        {
            int index = dicInGameNaviData[iPID].FindIndex(item => item._step == iStep);
            if (index == -1)
                return false;

            List<InGameNaviData> iStepDatas = new List<InGameNaviData>();
            GetInGameNaviData(iPID, out iStepDatas);

            data = iStepDatas[index];
            return true;
        }

        return false;
    }
    /// <summary>
    /// On a miss TryGetValue sets data to null, replacing the list made above.
    /// </summary>
    public bool GetInGameNaviData(int iPID, out List<InGameNaviData> data)
    {
        data = new List<InGameNaviData>();

        return dicInGameNaviData.TryGetValue(iPID, out data);
    }
    /// <summary>
    /// True when no step in the list is greater: steps 0, 1, 2 with iStep 2 give true, with iStep 1
    /// false. An unknown PID logs an error and returns true so the guide ends.
    /// </summary>
    public bool IsLastStep_InGameNavi(int iPID, int iStep)
    {
        if (dicInGameNaviData.ContainsKey(iPID))
        {
            int index = dicInGameNaviData[iPID].FindIndex(item => item._step > iStep);
            return index == -1;
        }

        Debug.LogError("Info_Navigation Error : do not have this PID InGame Navigation");
        return true;
    }


    /// <summary>
    /// Same lookup as GetInGameNaviData_At, on the lobby table.
    /// </summary>
    public bool GetLobbyNaviData_At(int iPID, int iStep, out LobbyNaviData data)
    {
        data = new LobbyNaviData();

        if (dicLobbyNaviData.ContainsKey(iPID))
        {
            int index = dicLobbyNaviData[iPID].FindIndex(item => item._step == iStep);
            if (index == -1)
                return false;

            List<LobbyNaviData> iStepDatas = new List<LobbyNaviData>();
            GetLobbyNaviData(iPID, out iStepDatas);

            data = iStepDatas[index];
            return true;
        }

        return false;
    }
    /// <summary>
    /// On a miss data ends up null, as in GetInGameNaviData.
    /// </summary>
    public bool GetLobbyNaviData(int iPID, out List<LobbyNaviData> data)
    {
        data = new List<LobbyNaviData>();

        return dicLobbyNaviData.TryGetValue(iPID, out data);
    }
    /// <summary>
    /// Same test as IsLastStep_InGameNavi, on the lobby table; an unknown PID also returns true.
    /// </summary>
    public bool IsLastStep_Lobby(int iPID, int iStep)
    {
        if (dicLobbyNaviData.ContainsKey(iPID))
        {
            int index = dicLobbyNaviData[iPID].FindIndex(item => item._step > iStep);
            return index == -1;
        }

        Debug.LogError("Info_Navigation Error : do not have this PID InGame Navigation");
        return true;
    }

    /// <summary>
    /// Written only by the QUEST_AT branch through its out argument; other branches leave it as it
    /// was.
    /// </summary>
    private GameObject goNaviDirectObject = null;

    /// <summary>
    /// Carries out the UI action named by the step's direct type. dataValue is read only by
    /// MOVE_HOMEPANEL, where it must be a boxed Vector3; unboxing null throws
    /// NullReferenceException and another type throws InvalidCastException.
    /// </summary>
    public void OnLobbyNaviDirect(ref LobbyNaviData data, object dataValue = null)
    {
        switch (data._Direct)
        {
            case ELOBBY_DIRECT_TYPE.FIRST_LOGIN:
                {
                    // Keeps only non-summoner cards, then the first three in the order returned:
                    // five cards give RemoveRange(3, 2), leaving three.
                    List<PlayerMyCharInfo> charinfos = MonoSingleton<Info_Manager>.instance.Card.FindCard_All(item => Info_Char.IsSummonerPID(item.iCard_PID) == false);
                    if (charinfos.Count > 3)
                        charinfos.RemoveRange(3, charinfos.Count - 3);

                    MonoSingleton<UI_PopupManager>.instance.Popup_GetCard.OpenGetCardPopup_List(charinfos);
                }
                break;
            case ELOBBY_DIRECT_TYPE.DECKSETTING_EXPLAIN:
                {
                    UI_DeckSetting.curSetting.RemoveCardAll();
                }
                break;
            case ELOBBY_DIRECT_TYPE.SPELL_ENGRAVE:
                {
                    UI_SpellBook_Manager script = MonoSingleton<PanelManager>.instance.SpellBook;
                    if (!script.IsOnSpellMain())
                        script.OpenMainList();
                }
                break;
            case ELOBBY_DIRECT_TYPE.ON_CHAPTER_1:
                {
                    MonoSingleton<Info_Manager>.instance.Map.SetGameMode(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
                    // Selects normal campaign mode and saves chapter index 0, 0 for it.
                    MonoSingleton<Info_Manager>.instance.Map.SaveChapterIndex(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, 0, 0);

                    UI_Adventure_Manager.SetAdventureLastGameMode(false);
                    break;
                }
            case ELOBBY_DIRECT_TYPE.QUEST_AT:
                {
                    MonoSingleton<UI_PopupManager>.instance.Quest_Popup.ChangeMode(UI_Quest_Popup.EQUEST_POPUP_STATE.OPEN);
                    if(MonoSingleton<UI_PopupManager>.instance.Quest_Popup.TryGetActiveQuestButton(out goNaviDirectObject) == false )
                        Debug.LogError("Info_NavigationData Error : Can't find direct object");

                    break;
                }
            case ELOBBY_DIRECT_TYPE.CLOSE_QUICK_BUTTON :
                {
                    
                    // Acts only while the home panel is current; on any other panel nothing is
                    // closed.
                    if (MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.HOME)
                    { 
                        MonoSingleton<PanelManager>.instance.Top.script_HomeInfo.OnClose();
                    }

                    break;
                }
            case ELOBBY_DIRECT_TYPE.OPEN_HELP:
                {

                    // Calls OnHelp on whichever panel is current at this moment.
                    PanelBase curPanel = MonoSingleton<PanelManager>.instance.GetPanel(MonoSingleton<PanelManager>.instance.GetNowPanel());
                    curPanel.OnHelp();

                    break;
                }
            case ELOBBY_DIRECT_TYPE.MOVE_HOMEPANEL:
                {
                    MonoSingleton<UI_PopupManager>.instance.Quest_Popup.ChangeMode(UI_Quest_Popup.EQUEST_POPUP_STATE.CLOSE);

                    Vector3 tagetPos = (Vector3)dataValue;
                    MonoSingleton<PanelManager>.instance.Home.MovePanel(tagetPos);
                    break;
                }
            default:
                break;
        }
    }
    /// <summary>
    /// Unity's overloaded != also treats a destroyed GameObject as null, so a destroyed target
    /// returns false.
    /// </summary>
    public bool TryGetDirectObject(out GameObject go)
    {
        go = goNaviDirectObject;        
        return go != null;
    }

    /// <summary>
    /// Marks the tutorial PID and then each listed PID cleared; a duplicate or unknown PID only
    /// logs a warning through AddClearedNavi.
    /// </summary>
    public void Recv_Rpy_Login_ClearNaviData(List<int> rpy)
    {
        AddClearedNavi(TUTORIAL_NAVI_PID);//첫 플레이 튜토리얼 계약 완료로, rpy 함수에서 바로 설정 
        foreach (var item in rpy)
        {
            AddClearedNavi(item);        
        }

    }
}
