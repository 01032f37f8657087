/*
 * Keeps one instance of each lobby UI panel. It loads panel prefabs on demand from paths
 * registered per panel kind and places them under a "Panels" object below the scene's UIAnchor. It
 * tracks the current and previous default panel, the one recorded semi panel, and a back stack of
 * earlier panels. OpenPanel is the central path: it fetches or instantiates the panel, updates
 * that state according to the panel's type, calls the panel's own OpenPanel, then notifies
 * subscribed observers. InitPanelManager creates the parent transform that new panels attach to,
 * and ClearPanelObject parks stacked panels in storage and drops the rest. The Recv_ handlers at
 * the end forward server replies to whichever typed panel property is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// The inherited cachingTR, which is not declared here, is used as the storage parent: panels
/// parented to it count as stored, not shown.
/// </summary>
public class PanelManager : MonoSingleton<PanelManager>
{
    /// <summary>
    /// Prefix joined to each PanelInfo.strPanelPath in AddPanel. A registered path "Home" loads
    /// "Prefab/UI/Lobby/Panel/Home".
    /// </summary>
    const string strPath = "Prefab/UI/Lobby/Panel/";

    /// <summary>
    /// PrevPanel and NowPanel change only when a default-type panel opens; semi, top and background
    /// panels leave them alone. Before any open, both hold the enum default BACKGROUND (0).
    /// </summary>
    [HideInInspector]
    PanelManager.EPANEL PrevPanel;
    [HideInInspector]
    PanelManager.EPANEL NowPanel;

    /// <summary>
    /// Built by CreatePanelParent and null until then. ClearPanelObject resets it to null so that
    /// the next InitPanelManager builds a fresh "Panels" object.
    /// </summary>
    [HideInInspector]
    Transform onCameraRootTR;

    //마지막에 반짝반짝하던 패널을 저장한다. 패널스택에 넣을지 말지 여부. 
    [HideInInspector]
    List<EPANEL> lstPanelStack = new List<EPANEL>();
    //반투명 패널을 관리한다.
    EPANEL m_semiPanel = PanelManager.EPANEL.LOBBYPANEL_END;

    /// <summary>
    /// Loaded panels keyed by (int)EPANEL, with at most one panel per key because AddPanel refuses
    /// duplicates.
    /// </summary>
    [HideInInspector]
    Dictionary<int, PanelBase> dicPanel = new Dictionary<int, PanelBase>();

    /// <summary>
    /// Registry of panel kind, type and prefab path. When filled through AddPanelString, it holds
    /// at most one entry per EPANEL.
    /// </summary>
    [SerializeField]
    private List<PanelInfo> lstPanelInfo = new List<PanelInfo>();

    //-------------------------------------
    //패널스크립트를 관리하는 프로퍼티
    public UI_Adventure_Manager Adventure
    {
        get;
        private set;
    }
    public UI_ArenaManager Arena
    {
        get;
        private set;
    }
    public UI_Background Background
    {
        get;
        private set;
    }
    public UI_ChatManager Chat
    {
        get;
        private set;
    }
    public UI_ChestMainShop Chest
    {
        get;
        private set;
    }
    public UI_DailyDungeon DailyDungeon
    {
        get;
        private set;
    }
    public UI_DeckSetting DeckSetting
    {
        get;
        private set;
    }
    public UI_Event_Panel Event
    {
        get;
        private set;
    }
    public UI_Explore_Manager Explore
    {
        get;
        private set;
    }
    public UI_FriendManager Friend
    {
        get;
        private set;
    }
    public UI_Guild_Manager Guild
    {
        get;
        private set;
    }
    public UI_Home_Manager Home
    {
        get;
        private set;
    }
    public UI_Inventory Inventory
    {
        get;
        private set;
    }
    public UI_Mail_Panel Mail
    {
        get;
        private set;
    }
    public UI_TopInfo_Manager Top
    {
        get;
        private set;
    }
    public UI_Market_Manager Market
    {
        get;
        private set;
    }
    public UI_Mission_Panel Mission
    {
        get;
        private set;
    }
    public UI_RankManager Rank
    {
        get;
        private set;
    }
    public UI_SpellBook_Manager SpellBook
    {
        get;
        private set;
    }
    public UI_UserInfoPopup UserInfo
    {
        // Filled by SetPanelScript when the SUMMONER panel is registered, not by a panel of its
        // own name.
        get;
        private set;
    }
    public UI_SummonersBattle SummonersBattle
    {
        get;
        private set;
    }
    public UI_TestTower_Manager TestTower
    {
        get;
        private set;
    }
    public UI_Unit_Manager Unit
    {
        get;
        private set;
    }
    public UI_Raid_Panel Raid
    {
        get;
        private set;
    }
    //-------------------------------------

    //패널맨저에서 변화가 일어날때 이 대리자에 메소드를 추가하면 패널매니저의 ChangePanel에서 알림을 준다. 구독.
    //패널매니저의 변화를 감지해하는 메소드들의 델리게이트
    public delegate void ObserveChangePanel(PanelBase.EPANEL_TYPE _NowType, PanelManager.EPANEL _eNowPanel);

    /// <summary>
    /// Observers kept in insertion order and called in that order. AddChangePanelObserver skips
    /// nulls and duplicates.
    /// </summary>
    [HideInInspector]
    List<ObserveChangePanel> lstObserverMethod = new List<ObserveChangePanel>();

    //패널매니저에 입력되어있는 모든 panel을 종류로 구분
    [System.Serializable]
    public enum EPANEL : byte
    {
        /// <summary>
        /// Values double as int keys into dicPanel. LOBBYPANEL_END, the last value, serves as the
        /// "no semi panel" marker in m_semiPanel.
        /// </summary>
        BACKGROUND = 0,
        MAIN_TOP,
        HOME,
        LOBBY_TOP,
        UNIT,
        SUMMONER,
        INVENTORY,
        FRIEND,
        GUILD,
        MARKET,
        ADVENTURE_ENTER,
        ARENA,
        MAIL,
        OPTION,
        CHAT,
        ENHANCE,
        RANK,
        DAILY_DUNGEON,
        CASHSHOP,
        MISSION,
        SUMMONBATTLE,
        CHAOSTOWER,     //미사용
        ATTENDANCE,
        CHEST,
        EXPLORE,        //미사용
        TESTTOWER,
        SPELLBOOK,
        DECKSETTING,
        EVENT,
        RAID,
        DEBUG,
        LOBBYPANEL_END

    }

    /// <summary>
    /// Read-only outside the class. It holds LOBBYPANEL_END while no semi panel is recorded.
    /// </summary>
    [HideInInspector]
    public PanelManager.EPANEL SemiPanel
    {
        get { return m_semiPanel; }
        private set { m_semiPanel = value; }
    }


    /// <summary>
    /// The ePanelType stored here is not what OpenPanel switches on; OpenPanel reads PanelType from
    /// the instantiated PanelBase.
    /// </summary>
    [System.Serializable]
    public struct PanelInfo
    {
        public EPANEL ePanel; //리스트 정보를 얻기 위해서 이넘명을 받아온다.
        public PanelBase.EPANEL_TYPE ePanelType; // 패널의 타입이 무엇인지
        public string strPanelPath; //익셀 시트서 입력한 파일의 경로를 가지고 생성함
    }

    /// <summary>
    /// DontDestroyOnLoad keeps the manager, with its registry, stack and dictionary, alive across
    /// scene loads.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
    }
    /// <summary>
    /// Empties the stack, registry and dictionary through the Util helpers, drops the typed panel
    /// references and the observers, then lets the singleton base finish.
    /// </summary>
    protected override void OnDestroy()
    {
        Util.ListDeleteAll(lstPanelStack);
        Util.ListDeleteAll(lstPanelInfo);
        Util.DicDeleteAllToKeyInt(dicPanel, true);
        Adventure = null;
        Arena = null;
        Background = null;
        Chat = null;
        Chest = null;
        DailyDungeon = null;
        DeckSetting = null;
        Event = null;
        Explore = null;
        Friend = null;
        Guild = null;
        Home = null;
        Inventory = null;
        Mail = null;
        Top = null;
        Market = null;
        Mission = null;
        Rank = null;
        SpellBook = null;
        UserInfo = null;
        SummonersBattle = null;
        TestTower = null;
        Unit = null;

        onCameraRootTR = null;

        ClearObserverMethods();
        Util.ListDeleteAll(lstObserverMethod);
        base.OnDestroy();
    }

    //----------------------------------시작전에 초기화시키는 부분-------------------------
    //패널의 타입과 파일경로를 리스트에 넣는다.
    //찾으면 해당 인덱스를 찾지못하면 -1반환
    public int ContainPanelInfo(PanelManager.EPANEL _type)
    {
        // Linear search by panel kind. It returns the first matching index, or -1 when the kind is
        // not registered.
        return lstPanelInfo.FindIndex(item => item.ePanel == _type);
    }
    //같으면 overwrite
    //다르면 추가해줌
    public void AddPanelString(PanelManager.EPANEL _type, PanelBase.EPANEL_TYPE typeType, string _strName)
    {
        // Upsert. Registering HOME again with a new path replaces the entry at its old index
        // instead of appending, so the list keeps one entry per kind.
        int nIndex = ContainPanelInfo(_type);
        PanelInfo tempPanel = new PanelInfo();
        tempPanel.ePanel = _type;
        tempPanel.strPanelPath = _strName;
        tempPanel.ePanelType = typeType;
        if (nIndex != -1)
            lstPanelInfo[nIndex] = tempPanel;
        else
            lstPanelInfo.Add(tempPanel);
    }
    /// <summary>
    /// 리스트에 문자열이 있으면 true 없으면 false
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public bool RemovePanelString(EPANEL _type)
    {
        // Removes only the first match. This is enough while AddPanelString keeps kinds unique. It
        // returns false when the kind was never registered.
        int nIndex = ContainPanelInfo(_type);
        if (nIndex != -1)
            lstPanelInfo.RemoveAt(nIndex);
        else
            return false;
        return true;
    }
    public List<PanelInfo> GetPanelStringList()
    {
        // Returns the live list rather than a copy, so a caller's edits change the registry
        // AddPanel reads.
        return lstPanelInfo;
    }
    //-------------------------------------------------------------------------
    //panel 이름을 체크해서 매핑한다.
    void SetPanelScript(PanelBase _PanelBase)
    {
        // Maps by the panel's own PanelName, not by the type that was requested. Each cast throws
        // InvalidCastException if the prefab's component is not the matching class. Kinds without
        // a case, such as LOBBY_TOP or DEBUG, get no property.
        switch (_PanelBase.PanelName)
        {
            case EPANEL.ADVENTURE_ENTER:
                Adventure = (UI_Adventure_Manager)_PanelBase;
                
                break;
            case EPANEL.ARENA:
                Arena = (UI_ArenaManager)_PanelBase;
                break;
            case EPANEL.CHAT:
                Chat = (UI_ChatManager)_PanelBase;
                break;
            case EPANEL.CHEST:
                Chest = (UI_ChestMainShop)_PanelBase;
                break;
            case EPANEL.DAILY_DUNGEON:
                DailyDungeon = (UI_DailyDungeon)_PanelBase;
                break;
            case EPANEL.DECKSETTING:
                DeckSetting = (UI_DeckSetting)_PanelBase;
                break;
            case EPANEL.EVENT:
                Event = (UI_Event_Panel)_PanelBase;
                break;
            case EPANEL.EXPLORE:
                Explore = (UI_Explore_Manager)_PanelBase;
                break;
            case EPANEL.FRIEND:
                Friend = (UI_FriendManager)_PanelBase;
                break;
            case EPANEL.GUILD:
                Guild = (UI_Guild_Manager)_PanelBase;
                break;
            case EPANEL.HOME:
                Home = (UI_Home_Manager)_PanelBase;
                break;
            case EPANEL.INVENTORY:
                Inventory = (UI_Inventory)_PanelBase;
                break;
            case EPANEL.MAIL:
                Mail = (UI_Mail_Panel)_PanelBase;
                break;
            case EPANEL.MAIN_TOP:
                Top = (UI_TopInfo_Manager)_PanelBase;
                break;
            case EPANEL.MARKET:
                Market = (UI_Market_Manager)_PanelBase;
                break;
            case EPANEL.MISSION:
                Mission = (UI_Mission_Panel)_PanelBase;
                break;
            case EPANEL.RANK:
                Rank = (UI_RankManager)_PanelBase;
                break;
            case EPANEL.SPELLBOOK:
                SpellBook = (UI_SpellBook_Manager)_PanelBase;
                break;
            case EPANEL.SUMMONER:
                UserInfo = (UI_UserInfoPopup)_PanelBase;
                break;
            case EPANEL.SUMMONBATTLE:
                SummonersBattle = (UI_SummonersBattle)_PanelBase;
                break;
            case EPANEL.TESTTOWER:
                TestTower = (UI_TestTower_Manager)_PanelBase;
                break;
            case EPANEL.UNIT:
                Unit = (UI_Unit_Manager)_PanelBase;
                break;
            case EPANEL.RAID:
                Raid = (UI_Raid_Panel)_PanelBase;
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// 패널을 게임오브젝트 개수를 줄이기 위해 창고로 옮겨 관리한다.
    /// </summary>
    public void ClearPanelObject()
    {
        // Keys are copied first because removing from dicPanel while enumerating its live key
        // collection would throw.
        List<int> keyList = dicPanel.Keys.ToList();
        // The int keys are converted to EPANEL by the foreach. Panels that are not on the back
        // stack leave the dictionary. Stacked panels move to storage, so PopPanelStack can bring
        // them back without loading the prefab again.
        foreach (EPANEL key in keyList)
        {
            if (CheckThisPanelInStack(key) == false)
                dicPanel.Remove((int)key);
            else
                MoveToStorage(dicPanel[(int)key]);
        }
        // The typed references are refilled by SetPanelScript when AddPanel loads a panel or
        // MoveToCamera brings one out of storage.
        Adventure = null;
        Arena = null;
        Background = null;
        Chat = null;
        Chest = null;
        DailyDungeon = null;
        DeckSetting = null;
        Event = null;
        Explore = null;
        Friend = null;
        Guild = null;
        Home = null;
        Inventory = null;
        Mail = null;
        Top = null;
        Market = null;
        Mission = null;
        Rank = null;
        SpellBook = null;
        UserInfo = null;
        SummonersBattle = null;
        TestTower = null;
        Unit = null;

        onCameraRootTR = null;

        // Observers are dropped here; InitPanelManager re-adds the quest popup observer on the
        // next lobby entry.
        ClearObserverMethods();
    }
    /// <summary>
    /// 선택한 패널을 카메라 UIRoot로 옮기고 세팅한다.
    /// </summary>
    private void MoveToCamera(PanelBase panel)
    {
        // Setting Transform.parent keeps world position and scale, so the local values are reset
        // to sit exactly at the new parent. The panel stays inactive here.
        panel.gameObject.SetActive(false);
        panel.cachingTR.parent = onCameraRootTR;
        panel.cachingTR.localPosition = Vector3.zero;
        panel.cachingTR.localScale = Vector3.one;
        // Restores the typed property, which ClearPanelObject set to null.
        SetPanelScript(panel);
    }
    /// <summary>
    /// 패널을 창고로 옮겨 비활성화한다.
    /// </summary>
    private void MoveToStorage(PanelBase panel)
    {
        panel.gameObject.SetActive(false);
        // OpenPanel and CheckStoragePanel recognise a stored panel only by this parent.
        panel.cachingTR.parent = cachingTR;
        panel.cachingTR.localPosition = Vector3.zero;
        panel.cachingTR.localScale = Vector3.one;
    }
    /// <summary>
    /// 창고에 패널이 있는지 체크한다.
    /// </summary>
    private bool CheckStoragePanel(EPANEL type)
    {
        // A panel that was never loaded, or was dropped by ClearPanelObject, is reported as not
        // stored.
        PanelBase panel = GetPanel(type);
        if (panel == null)
            return false;
        else
            return panel.cachingTR.parent == cachingTR;
    }

    
    
    //패널매니저 부모가 하나도 없을 경우 만들어 주는 함수.
    void CreatePanelParent()
    {
        // Builds the parent only once per lifetime of onCameraRootTR. It needs a UIAnchor in the
        // loaded scene, otherwise cameraUIRoot is null and reading its transform throws.
        if(onCameraRootTR == null)
        {
            UIAnchor cameraUIRoot = GameObject.FindObjectOfType<UIAnchor>();
            Transform cameraUIRootTR = cameraUIRoot.transform;

            GameObject newObj = new GameObject("Panels");
            onCameraRootTR = newObj.transform;
            onCameraRootTR.parent = cameraUIRootTR;
            
            onCameraRootTR.localPosition = Vector3.zero;
            onCameraRootTR.localScale = Vector3.one;
        }
    }

    //던전에서 필드돌아갔을경우 호출
    public void InitPanelManager()
    {
        // Runs before the scene check, so it happens even when the call returns early.
        GameManager.EndProfile();

        // Outside the lobby scene nothing is created or subscribed.
        if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.LOBBY) == false)
            return;

        CreatePanelParent();
        // Duplicate subscriptions are ignored, so calling this again does not register the popup
        // check twice.
        AddChangePanelObserver(MonoSingleton<UI_PopupManager>.instance.CheckQuestPopup);

        Util.SetCameraMouse(false);

        TimeUtil.TimeScale_Reset();
        MonoSingleton<GameManager>.instance.SetDefaultMask();

        //로비 첫진입시 패널 생성 간단히해주는 함수
        SetDefaultPanel();
    }

    /// <summary>
    /// MAIN_TOP is opened here so that Top is set before any default-type panel opens, because that
    /// branch of OpenPanel calls Top.SetTopInfo.
    /// </summary>
    void SetDefaultPanel()
    {
        //백그라운드초기화
        OpenPanel(PanelManager.EPANEL.BACKGROUND, true);
        //탑정보 초기화
        OpenPanel(PanelManager.EPANEL.MAIN_TOP, true);
    }
    //게임씬이 끝나서 로비로 이동할 경우 화면을 이동해준다
    public void OnLobbyPanel()
    {
        StageManager stage = StageManager.instance;
        Info_Map info_Map = Info_Manager.instance.Map;

        // The return type recorded by Info_Map decides which lobby screen comes up after a game
        // scene.
        Info_Map.EINGAME_TO_LOBBY_TYPE inGameToLobbyType = info_Map.GetInGameToLobbyType();
        switch(inGameToLobbyType)
        {
            // ADVENTURE_ENTER is taken off the back stack first so that reopening it does not
            // leave a stale entry. The next stage PID comes from the last game mode and the
            // current stage ID.
            case Info_Map.EINGAME_TO_LOBBY_TYPE.NEXT_STAGE:
                {
                    //다음 스테이지를 띄워줌
                    RemoveStack(EPANEL.ADVENTURE_ENTER);
                    OpenNextStageSelect();

                    //다음 스테이지 터치.
                    Info_Map.EGAME_MODE_TYPE game_Mode_Type = info_Map.GetLastGameMode();
                    int nNextStagePID = info_Map.GetNextStagePID(game_Mode_Type, stage.GetCurrentStageID());

                    MonoSingleton<UI_PopupManager>.instance.Popup_StageInfo.OpenStageInfoPopup(nNextStagePID, game_Mode_Type);
                    info_Map.MoveLobbyCompete();
                }
                break;
            case Info_Map.EINGAME_TO_LOBBY_TYPE.AGAIN_STAGE:
                {
                    RemoveStack(EPANEL.ADVENTURE_ENTER);
                    //현재 스테이지에 다시 진입.
                    
                    OpenLastGameModeStageSelect();
                    // The stage info popup is shown even when OpenLastGameModeStageSelect opens
                    // nothing because the mode is not a campaign mode.
                    MonoSingleton<UI_PopupManager>.instance.Popup_StageInfo.OpenStageInfoPopup(stage.GetCurrentStageID(), info_Map.GetLastGameMode());
                    info_Map.MoveLobbyCompete();
                }
                break;
            case Info_Map.EINGAME_TO_LOBBY_TYPE.ADVENTURE_CHAPTER_REWARD:
                RemoveStack(EPANEL.ADVENTURE_ENTER);
                OpenLastGameModeStageSelect(true);
                info_Map.MoveLobbyCompete();
                break;
            case Info_Map.EINGAME_TO_LOBBY_TYPE.ADVENTURE:
                {
                    //현재 스테이지 불러오기
                    RemoveStack(EPANEL.ADVENTURE_ENTER);
                    OpenLastGameModeStageSelect();
                    info_Map.MoveLobbyCompete();
                }
                break;
            // The stack is cleared after UNIT opens, so a later PopPanelStack finds it empty and
            // goes to HOME.
            case Info_Map.EINGAME_TO_LOBBY_TYPE.MOVE_TO_UNIT:
                {
                    OpenPanel(EPANEL.UNIT, false);
                    RemoveStackAll();
                    info_Map.MoveLobbyCompete();
                }
                break; 
            default:
                {
                    // Reopens the panel of the mode just played. Its latest stack entry is removed
                    // first, so it does not also sit on the stack beneath itself. For example,
                    // last mode ARENA removes one ARENA entry and then opens ARENA.
                    Info_Map.EGAME_MODE_TYPE game_Mode_Type = info_Map.GetLastGameMode();
                    switch (game_Mode_Type)
                    {
                        //게임을 진행하던 중인 모드의 창을 띄워줌.
                        case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
                        case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
                        case Info_Map.EGAME_MODE_TYPE.HERO_TEST1:
                        case Info_Map.EGAME_MODE_TYPE.HERO_TEST2:
                        case Info_Map.EGAME_MODE_TYPE.HERO_TEST3:
                            RemoveStack(EPANEL.DAILY_DUNGEON);
                            OpenPanel(EPANEL.DAILY_DUNGEON, true);
                            break;
                        case Info_Map.EGAME_MODE_TYPE.ARENA:
                            RemoveStack(EPANEL.ARENA);
                            OpenPanel(EPANEL.ARENA, true);
                            break;
                        case Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH:
                            RemoveStack(EPANEL.FRIEND);
                            OpenPanel(EPANEL.FRIEND, true);
                            break;
                        case Info_Map.EGAME_MODE_TYPE.TEST_TOWER1:
                        case Info_Map.EGAME_MODE_TYPE.TEST_TOWER2:
                            RemoveStack(EPANEL.TESTTOWER);
                            OpenPanel(EPANEL.TESTTOWER, true);
                            break;
                        case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
                            RemoveStack(EPANEL.SUMMONBATTLE);
                            OpenPanel(EPANEL.SUMMONBATTLE, true);
                            break;
                        case Info_Map.EGAME_MODE_TYPE.RAID:
                            RemoveStack(EPANEL.RAID);
                            OpenPanel(EPANEL.RAID, true);
                            break;
                        // Any other mode clears the back stack and returns to HOME.
                        default:
                            RemoveStackAll();
                            OpenPanel(EPANEL.HOME, true);
                            break;
                    }

                    
                }
                break;
        }

    }

    /// <summary>
    /// Acts only in campaign mode. ADVENTURE_ENTER is removed from the stack before and after
    /// opening, so no entry for it remains even if opening it adds one. The flag is passed on to
    /// pick the chapter reward view.
    /// </summary>
    void OpenLastGameModeStageSelect(bool bOpenChapterReward = false)
    {
        if(Info_Manager.instance.Map.Check_CampaignMode())
        {
            RemoveStack(EPANEL.ADVENTURE_ENTER);
            OpenPanel(EPANEL.ADVENTURE_ENTER, false);
            RemoveStack(EPANEL.ADVENTURE_ENTER);
            UI_Adventure_Manager.SetAdventureLastGameMode(bOpenChapterReward);
        }
    }

    /// <summary>
    /// Same stack handling as OpenLastGameModeStageSelect, but the adventure panel is told to
    /// advance to the next stage.
    /// </summary>
    void OpenNextStageSelect()
    {
        if (Info_Manager.instance.Map.Check_CampaignMode())
        {
            RemoveStack(EPANEL.ADVENTURE_ENTER);
            OpenPanel(EPANEL.ADVENTURE_ENTER, false);
            RemoveStack(EPANEL.ADVENTURE_ENTER);
            UI_Adventure_Manager.SetAdventureNextStage();
        }
    }



    //로딩,패널 타입 인덱스 파일명 배열
    //패널의 이름으로 검색해서 생성한다.
    public bool AddPanel(EPANEL type)
    {
        //입력된 타입 리스트서 찾아서 인덱스를 반환해줌
        int nPanel = ContainPanelInfo(type);
        // A negative index means the kind has no registered prefab path. The method then logs an
        // error and returns false.
        if (nPanel > -1)
        {
            //경로와 패널이름으로 로딩함
            string strPanel = strPath + lstPanelInfo[nPanel].strPanelPath;
            object obj = SR_Global.Resource_Load(strPanel, true);

            // The 'as' cast yields null when the loaded object is missing or not a GameObject.
            // That case is logged and returns false without instantiating anything.
            GameObject temp = obj as GameObject;
            if (temp == null)
            {
                Debug.LogError("failed to AddPanel : panel " + type + " is null");
                return false;
            }

            GameObject clone = Instantiate(temp) as GameObject;
            // The prefab must carry a PanelBase component; everything below relies on it.
            PanelBase panel = clone.GetComponent<PanelBase>();
            // Copying the prefab name drops the "(Clone)" suffix Unity adds to instantiated
            // objects.
            panel.gameObject.name = temp.name;
            panel.transform.parent = onCameraRootTR;
            panel.transform.localScale = Vector3.one;
            panel.transform.localPosition = Vector3.zero;

            // New panels start hidden. OpenPanel decides when they are shown.
            panel.SetActive(false);
            // The key is the prefab's own PanelName. The registry entry for a kind must point at a
            // prefab whose PanelName is that kind, because OpenPanel reads the panel back with the
            // requested type.
            if (dicPanel.ContainsKey((int)panel.PanelName) == true)
                Debug.LogError("패널매니저에 중복된 패널이 들어가있습니다.");
            else
            {
                dicPanel.Add((int)panel.PanelName, panel);
                SetPanelScript(panel);
            }
            
            // Returns true even when a duplicate was only logged, since a panel was still
            // instantiated.
            return true;
        }
        Debug.LogError("failed to AddPanel : panel " + type );
        return false;

    }

    /// <summary>
    /// Example: with HOME current, OpenPanel(ARENA) loads ARENA if needed. For a default-type panel
    /// it sets PrevPanel to HOME and NowPanel to ARENA, hides HOME, closes any semi panel and
    /// refreshes the top info. bReturn is passed through to the panel's own OpenPanel.
    /// </summary>
    public PanelBase OpenPanel(EPANEL type, bool bReturn = false)
    {
        PanelBase panel = GetPanel(type);
        if (panel != null)  //있으면
        {
            // A panel found under the storage parent is moved back under the camera root first.
            if (panel.cachingTR.parent == cachingTR)
                MoveToCamera(panel);
        }
        else //없으면
        {

            bool bTemp = AddPanel(type);
            if (bTemp)
            {
                panel = dicPanel[(int)type];
            }
            else
            {
                Debug.LogError("failed to SetPanel : panel " + type);
                Debug.LogError("존재하지 않는 패널입니다. 로비로 이동합니다.");
                // Falls back to the HOME panel, which must already be in the dictionary for this
                // lookup to succeed.
                panel = dicPanel[(int)EPANEL.HOME];
                
            }
        }
        if (panel != null)
        {
            switch (panel.PanelType)
            {
                case PanelBase.EPANEL_TYPE.EPANEL_DEFAULT:
                    // Opening the same type twice makes PrevPanel equal NowPanel, so that panel is
                    // deactivated below and then handed to panel.OpenPanel.
                    PrevPanel = NowPanel;
                    NowPanel = type;
                    // BACKGROUND and MAIN_TOP are never hidden here because they stay beneath
                    // every default panel.
                    if (PrevPanel != EPANEL.BACKGROUND && PrevPanel != EPANEL.MAIN_TOP)
                    {
                        PanelBase prevPanel = GetPanel(PrevPanel);
                        if(prevPanel != null)
                        {
                            prevPanel.SetActive(false);
                        }
                            
                    }
                    // A default panel replaces any showing semi panel and clears the record back
                    // to LOBBYPANEL_END.
                    if (IsActiveSemiPanel())
                    {
                        PanelBase semiPanel = GetPanel(m_semiPanel);
                        semiPanel.SetActive(false);
                        m_semiPanel = PanelManager.EPANEL.LOBBYPANEL_END;
                    }
                    
                    Top.SetTopInfo();
                    break;
                case PanelBase.EPANEL_TYPE.EPANEL_SEMI:
                    // A semi panel opens over the current one without changing NowPanel. Only the
                    // latest semi panel is recorded, and an earlier one is not hidden here.
                    m_semiPanel = type;
                    break;
                case PanelBase.EPANEL_TYPE.EPANEL_TOP:
                    break;
                case PanelBase.EPANEL_TYPE.EPANEL_BACKGROUND:
                    break;
                default:
                    Debug.LogError("failed to SetPanel : panel type " + panel.PanelType);
                    // For an unknown type, HOME is opened recursively, and the original panel
                    // still gets its OpenPanel call and observer notice below.
                    OpenPanel(EPANEL.HOME, true);
                    break;
            }
            panel.OpenPanel(bReturn);
            CheckObserverMethod(panel.PanelType);
        }
        return panel;

    }
    /// <summary>
    /// 해당 패널 스크립트가 dicPanel에 포함되어 있으면 반환한다.
    /// </summary>
    public PanelBase GetPanel(EPANEL type)
    {
        // Returns null for any kind not currently in the dictionary.
        PanelBase panel = null;
        dicPanel.TryGetValue((int)type, out panel);
        return panel;
    }

    //패널 찾아서 켜주기.
    public void SetPanelActive(EPANEL type, bool bActive)
    {
        // Does nothing for a panel that is not loaded; it never loads one.
        PanelBase panel = GetPanel(type);
        if (panel != null)
            panel.SetActive(bActive);
    }

    //이전에 누적
    public void PushPanelStack()
    {

        // Pushes PrevPanel, so it is meant for after an OpenPanel call. Example: HOME, then ARENA,
        // then MAIL gives PrevPanel ARENA and a stack of [ARENA]; opening HOME afterwards empties
        // the stack. A PrevPanel that is not loaded counts as default type through GetPanelType.
        PanelBase.EPANEL_TYPE eType = GetPanelType(PrevPanel);
        if (PrevPanel != EPANEL.BACKGROUND &&
            PrevPanel != EPANEL.MAIN_TOP && 
            PrevPanel != EPANEL.DECKSETTING &&
            eType != PanelBase.EPANEL_TYPE.EPANEL_SEMI)
        {
            // Nothing is pushed while the current panel is a semi panel.
            if(GetPanelType(NowPanel) == PanelBase.EPANEL_TYPE.EPANEL_SEMI)
            {
                return;
            }

            if(NowPanel == EPANEL.HOME)
            {
                RemoveStackAll();
            }
            else
            {
                lstPanelStack.Add(PrevPanel);
            }
        }
    }

    /// <summary>
    /// No filtering, so the same kind can appear several times.
    /// </summary>
    public void AddPanelStack(EPANEL type)
    {
        lstPanelStack.Add(type);
    }
    //마지막거 복원 
    /// <summary>
    /// 스택의 마지막 패널을 열고, 열었으면 true를 반환.
    /// </summary>
    /// <returns></returns>
    public bool PopPanelStack()
    {
        // Example: a stack of [ARENA, MAIL] opens MAIL, then RemoveStack drops its last
        // occurrence, leaving [ARENA]. On an empty stack, HOME opens unless it is already current
        // with no semi panel showing.
        int cnt = lstPanelStack.Count;
        if (cnt > 0)
        {
            EPANEL panel = CheckLastPanelInStack();
            OpenPanel(panel, true);
            RemoveStack(panel);
            return true;
        }
        else
        {
            // With no semi panel recorded, SemiPanel is LOBBYPANEL_END, which is never a
            // dictionary key, so this check is false.
            if (NowPanel != EPANEL.HOME || GetActivePanel(SemiPanel) == true)
            {
                OpenPanel(EPANEL.HOME, true);
            }
            return false;
        }
    }
    /// <summary>
    /// 스택 체크 list 컨테인 함수 사용
    /// </summary>
    public bool CheckThisPanelInStack(EPANEL _Panel)
    {
        return lstPanelStack.Contains(_Panel);
    }

    public EPANEL CheckLastPanelInStack()
    {
        // An empty stack reports HOME rather than throwing.
        if (lstPanelStack.Count == 0)
            return EPANEL.HOME;
        return lstPanelStack[lstPanelStack.Count - 1];
    }

    /// <summary>
    /// 메소드 중복 체크 안함.
    /// 어차피 지우기만하면되니 중복체크는 따로안하게 쓰기만하면됨
    /// </summary>
    ///<param name="_stackPanel"> 스택에서 제거할 패널 </param>
    public void RemoveStack(EPANEL _stackPanel)
    {
        // Removes only the last occurrence, so earlier duplicates stay. An absent kind is ignored.
        int index = lstPanelStack.FindLastIndex(item => item == _stackPanel);
        if (index != -1)
            lstPanelStack.RemoveAt(index);
    }

    public void RemoveStackAll()
    {
        lstPanelStack.Clear();
    }


    //현재 패널 받아오기
    public EPANEL GetNowPanel()
    {
        return NowPanel;
    }

    /// <summary>
    /// 모든 패널 중 SetActive가 true인 패널 리스트를 반환한다.
    /// </summary>
    public List<EPANEL> GetActivePanel()
    {
        // Reads each panel's own activeSelf flag, so an inactive parent is not taken into account.
        // Order follows dictionary enumeration.
        List<EPANEL> retList = new List<EPANEL>();

        foreach (KeyValuePair<int, PanelBase> panel in dicPanel)
            if (panel.Value.gameObject.activeSelf == true)
                retList.Add((EPANEL)panel.Key);

        return retList;
    }

    /// <summary>
    /// 해당하는 패널의 SetActive 값을 반환한다.
    /// </summary>
    /// <param name="panel"> 현재 게임 오브젝트의 상태를 확인할 EPANEL 값 </param>
    public bool GetActivePanel(EPANEL panel)
    {
        // Builds the full active list on every call before searching it.
        List<EPANEL> activePanelList = GetActivePanel();

        for (int i = 0; i < activePanelList.Count; i++)
            if (activePanelList[i] == panel)
                return true;

        return false;
    }

    /// <summary>
    /// panel의 Active상태를 확인합니다.
    /// </summary>
    public bool CheckPanelActive(EPANEL type)
    {
        // Panels that are not loaded count as inactive; otherwise the panel's own IsActive
        // decides.
        PanelBase panel = GetPanel(type);
        if (panel == null) return false;
        return panel.IsActive();
    }
    /// <summary>
    /// SemiPanel(반투명인 애니메이션 패널)의 상태.
    /// </summary>
    public bool IsActiveSemiPanel()
    {
        // The LOBBYPANEL_END marker short-circuits to false without a dictionary lookup.
        if (m_semiPanel == EPANEL.LOBBYPANEL_END)
            return false;
        return CheckPanelActive(m_semiPanel);
    }


    //패널이 없으면 DEFAULT를 반환하고
    //그렇지 않으면 패널의 타입을 반환한다.
    public PanelBase.EPANEL_TYPE GetPanelType(EPANEL type)
    {
        // Panels that are not loaded count as default type. PushPanelStack relies on this.
        PanelBase panel = GetPanel(type);
        if (panel == null)
        {
            return PanelBase.EPANEL_TYPE.EPANEL_DEFAULT;
        }
        return panel.PanelType;
    }

    /// <summary>
    /// 뒤로가기 버튼을 통해 창을 닫는 함수.
    /// </summary>
    /// <returns>
    /// 화면에 보여지는 UI를 전부 닫았을 경우 false를 반환한다.
    /// </returns>
    public bool EscCloseEvent()
    {
        // Priority is semi panel, then the home button on MAIN_TOP, then a default panel. With
        // several active default panels, the last one in dictionary enumeration is the one closed.
        // BACKGROUND and HOME are never chosen, so on the home screen with nothing else open this
        // returns false.
        PanelBase semiActivePanel = null, activePanel = null, homeButtonPanel = null;
        foreach(KeyValuePair<int,PanelBase> panel in dicPanel)
        {
            if(panel.Value.gameObject.activeSelf == true)
            {
                if(panel.Value.PanelType == PanelBase.EPANEL_TYPE.EPANEL_SEMI)
                    semiActivePanel = panel.Value;
                else if(panel.Value.PanelType == PanelBase.EPANEL_TYPE.EPANEL_DEFAULT &&
                        panel.Value.PanelName != EPANEL.BACKGROUND &&
                        panel.Value.PanelName != EPANEL.HOME)
                    activePanel = panel.Value;
                else if (panel.Value.PanelType == PanelBase.EPANEL_TYPE.EPANEL_TOP)
                {
                    if (panel.Value.PanelName == PanelManager.EPANEL.MAIN_TOP)
                    {
                        // Relies on the MAIN_TOP panel being a UI_TopInfo_Manager; any other class
                        // makes script null.
                        var script = panel.Value as UI_TopInfo_Manager;
                        if (script.script_HomeInfo.GetButtonState() && script.script_HomeInfo.gameObject.activeSelf)
                            homeButtonPanel = panel.Value;
                    }
                }
                    
            }
        }

        if(semiActivePanel != null)
        {
            semiActivePanel.ESCCloseEvent();
            return true;
        }
        else if(homeButtonPanel != null)
        {
            var script = homeButtonPanel as UI_TopInfo_Manager;
            script.script_HomeInfo.OnClose();
            return true;
        }
        else if(activePanel != null)
        {
            activePanel.ESCCloseEvent();
            return true;
        }
        return false;
    }

    //패널 변화를 구독한 메소드들에게 현재 패널을 알려준다.
    void CheckObserverMethod(PanelBase.EPANEL_TYPE _eChangeType)
    {
        // Opening background or top panels does not notify observers.
        if (_eChangeType == PanelBase.EPANEL_TYPE.EPANEL_BACKGROUND || _eChangeType == PanelBase.EPANEL_TYPE.EPANEL_TOP)
        {
            return;
        }
        foreach (var method in lstObserverMethod)
        {
            if (method == null)
            {
            }
            else
            {
                // Observers receive NowPanel's name, not necessarily the panel just opened. A semi
                // MAIL opened over ARENA reports (EPANEL_SEMI, ARENA). Null entries are skipped.
                PanelBase nowPanel = GetPanel(NowPanel);
                method(_eChangeType, nowPanel.PanelName);
            }
        }
    }
    //패널의 타입이 변화를 감지해서 진행해야하는 델리게이트에 메소드를 추가하는 메소드.
    /// <summary>
    /// 패널의 타입이 변화를 감지해서 진행해야하는 델리게이트에 메소드를 추가하는 메소드.
    /// </summary>
    public void AddChangePanelObserver(ObserveChangePanel _method)
    {
        // Delegate equality compares both target and method, so the same method on the same
        // instance counts as already subscribed.
        if (_method == null)
            return;
        if (lstObserverMethod.Contains(_method) == false)
        {
            lstObserverMethod.Add(_method);
        }
    }
    /// <summary>
    /// 패널의 타입이 변화를 감지해서 진행해야하는 델리게이트에 메소드를 제거하는 메소드
    /// </summary>
    public void DelChangePanelObserver(ObserveChangePanel _method)
    {
        if (lstObserverMethod.Contains(_method) == true)
        {
            // Removes the first matching delegate. Subscriptions are unique because
            // AddChangePanelObserver skips duplicates.
            int index = lstObserverMethod.FindIndex(item => item == _method);
            lstObserverMethod.RemoveAt(index);
        }
    }
    void ClearObserverMethods()
    {
        for (int i = 0; i < lstObserverMethod.Count; i++)
        {
            lstObserverMethod[i] = null;
        }
        lstObserverMethod.Clear();
    }
    public void Notify_ChangeLanguage()
    {
        // Walks only active direct children of the UIAnchor, and relabels each whole subtree.
        // Panels in storage under cachingTR are not reached.
        UIAnchor cameraUIRoot = GameObject.FindObjectOfType<UIAnchor>();
        Transform cameraUIRootTR = cameraUIRoot.transform;
        int count =  cameraUIRootTR.childCount;
        for(int i = 0; i < count; ++i)
        {
            if (cameraUIRootTR.GetChild(i).gameObject.activeSelf)
            {
                Util.ChangeLabelRecursively(cameraUIRootTR.GetChild(i));
            }
        }
    }
    /// <summary>
    /// The combine result goes to the unit card view when UNIT is current, or else to the inventory
    /// when it is active. Gold and the top bar are updated in every case. The inventory branch
    /// reads the first entry of lst_ItemSimple.
    /// </summary>
    public void Recv_Rpy_Item_Combine(ref BrivaFen.Rpy_Item_Combine rpy)
    {
        //조합신청.

        // 영웅 컬렉션일때
        if (GetNowPanel() == EPANEL.UNIT)
        {
            Unit.CardInfo.Recv_Rpy_Item_Combine(rpy.iItem_PID);
        }
        // 백팩 일때
        else if (CheckPanelActive(EPANEL.INVENTORY) == true)
        {
            int iItemQty = Info_Manager.instance.Item.FindHaveItemQty(rpy.lst_ItemSimple[0].iItem_PID);
            Inventory.Recv_Rpy_Item_Combine(rpy.lst_ItemSimple[0].iItem_PID, iItemQty);
        }

        Info_Manager.instance.User.SetGold(rpy.iGold);
        UI_TopInfo.instance.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EGOLD);
    }

    //유닛스킬 업그레이드
    public void Recv_Rpy_Char_SkillUp()
    {
        // Forwards to the unit script provided by UI_Unit_CardInfo rather than the Unit property,
        // then refreshes the gold display.
        UI_Unit_CardInfo.GetUnitScript().Recv_Rpy_Char_SkillUp();
        UI_TopInfo.instance.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EGOLD);
    }
    public void Recv_Rpy_Artifact_Enhance(PlayerMyCharInfo cardInfo)
    {
        // Artifact enhancement refreshes both the gold and the dia display after forwarding the
        // card info.
        UI_Unit_CardInfo.GetUnitScript().Recv_Rpy_Artifact_Enhance(cardInfo);
        UI_TopInfo.instance.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EGOLD);
        UI_TopInfo.instance.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EDIA);
    }

    public void Recv_Rpy_Mail_Take()
    {
        UI_TopInfo.instance.UpdateAllTop();
    }
    /// <summary>
    /// 입장권 사용 했을때 오는 패킷받음
    /// </summary>
    public void Recv_Rpy_ClearTicket(ref BrivaFen.Rpy_ClearTicket rpy, int iShowExp, int iShowGold)
    {
        // The mode arrives as a byte and is cast to the enum. Modes without a case here are
        // ignored.
        Info_Map.EGAME_MODE_TYPE gameMode = (Info_Map.EGAME_MODE_TYPE)rpy.byGameMode;

        switch (gameMode)
        {
            case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
                if (Adventure != null)
                    Adventure.Recv_Rpy_ClearTicket(gameMode, rpy.iStage_PID);
                break;
            case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
            case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
            case Info_Map.EGAME_MODE_TYPE.HERO_TEST1:
            case Info_Map.EGAME_MODE_TYPE.HERO_TEST2:
            case Info_Map.EGAME_MODE_TYPE.HERO_TEST3:
                if (DailyDungeon != null)
                    DailyDungeon.GetDungeonScript().RefreshInfo();
                break;
        }
    }

    /// <summary>
    /// 최초 중복된 보석 받으면 보석상점아이콘 활성.
    /// </summary>
    public void Recv_Rpy_Overlapped_Dia()
    {
        // The market buttons are updated only if the HOME panel is loaded. Top must be set for the
        // refresh below.
        if (Home != null)
        {
            //다이아를 부딛치고 바로 블랙마켓버튼을 눌러야하니.
            //블랙마켓오픈조건이 맞으면 블랙마켓 버튼을 띄워준다.
            Home.SetBlackMarketButton();
            Home.SetHiddenMarketButton();
        }

        //재화 갱신
        Top.SetTopInfo();
        // The chest shop is refreshed only when it is the current default panel.
        if (NowPanel == EPANEL.CHEST)
            Chest.RefreshData();
    }

    public void Recv_Rpy_Guild_List(BrivaFen.Rpy_Guild_List rpy)
    {
        // SetPanelActive does not load the panel, so the Guild property must already be set for
        // the call below.
        if (CheckPanelActive(EPANEL.GUILD) == false)
        {
            SetPanelActive(EPANEL.GUILD, true);
        }

        Guild.Recv_Rpy_Guild_List(rpy);
    }

    public void Recv_Rpy_Guild_My_Guild_Info()
    {
        // An active guild panel is refreshed in place; an inactive one is shown.
        if (CheckPanelActive(EPANEL.GUILD) == true)
        {
            Guild.Refresh();
        }
        else
        {
            Guild.SetActive(true);
        }
    }

    public void Recv_Rpy_Guild_Search(BrivaFen.Rpy_Guild_Search rpy)
    {
        // This and the remaining guild handlers forward directly and need the GUILD panel loaded.
        Guild.Recv_Rpy_Guild_Search(rpy);
    }

    public void Recv_Rpy_Guild_Manage(BrivaFen.Rpy_Guild_Manage rpy)
    {
        Guild.Recv_Rpy_Guild_Manage(rpy);
    }

    public void Recv_Rpy_Guild_Donate()
    {
        Guild.Recv_Rpy_Guild_Donate();
    }

    public void Recv_Rpy_Guild_Levelup(bool bBecameMaxLevel)
    {
        Guild.Recv_Rpy_Guild_Levelup(bBecameMaxLevel);
    }

    public void Recv_Rpy_Guild_Activity_List()
    {
        Guild.Recv_Rpy_Guild_Activity_List();
    }

    public void Recv_Rpy_Guild_Log()
    {
        Guild.Recv_Rpy_Guild_Log();
    }
}
