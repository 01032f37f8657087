/*
 * Holds the event queues, the pause state and the navigation systems for the game and lobby
 * scenes, and stays alive across scene loads. EventManagement pairs keyed events with their
 * triggers: AddEventData queues a callback under a byte key, and OnEvent moves the next queued one
 * into an active queue tagged with a GameObject. If no queue exists for the key yet, OnEvent
 * remembers the trigger instead. PlayEvent runs one active event per call while DialogManager is
 * not active. mNavigation picks the in-game or lobby navigator from the target scene type, which
 * Init must create first, and CheckChangeSecene_EventSystem uses it after a scene change.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventSysManager : MonoSingleton<EventSysManager> {

    public delegate void delEvent(EventData eventData);

    /// <summary>
    /// Wraps a callback that receives the EventData itself, so the callback can read objectTag set
    /// by OnEvent.
    /// </summary>
    public class EventData {
        public GameObject objectTag { get; private set; }
        private delEvent event_Method;

        public EventData(delEvent eventMethod, GameObject gObject) {
            objectTag = gObject;
            event_Method = eventMethod;
        }

        public EventData(delEvent eventMethod) {
            event_Method = eventMethod;
        }

        public void SetTag(GameObject gObject) {
            objectTag = gObject;
        }

        public void OnEvent() {
            if(event_Method == null) {
                Debug.LogError("EventSysManager Error : currupted EventData!!");
                return;
            }
            event_Method(this);
        }
    }

    public class EventManagement {
        /// <summary>
        /// Pending events per key, events ready to play, and triggers that arrived before any event
        /// for their key.
        /// </summary>
        Dictionary<byte, Queue<EventData>> dicEventData;
        Queue<EventData> activeEventQueue;
        Dictionary<byte, GameObject> dicWaitEvent;

        public EventManagement(){
            dicEventData = new Dictionary<byte, Queue<EventData>>();
            activeEventQueue = new Queue<EventData>();
            dicWaitEvent = new Dictionary<byte, GameObject>();
        }

        /// <summary>
        /// A trigger stored earlier fires at once. For example, OnEvent(3, go) with no key 3 stores
        /// go; a later AddEventData(3, d) enqueues d, moves it to the active queue tagged go, and
        /// clears the wait.
        /// </summary>
        public void AddEventData(byte byKey, EventData data) {
            if (!dicEventData.ContainsKey(byKey)) {
                dicEventData.Add(byKey, new Queue<EventData>());
            }

            dicEventData[byKey].Enqueue(data);

            if(dicWaitEvent.ContainsKey(byKey))
            {
                OnEvent(byKey, dicWaitEvent[byKey]);
                dicWaitEvent.Remove(byKey);
            }
        }

        /// <summary>
        /// Once a key has a queue, even an empty one, a trigger with nothing queued is dropped
        /// rather than stored. A second wait for a key already waiting keeps the first tag.
        /// </summary>
        public void OnEvent(byte byKey, GameObject tag) {
            if (dicEventData.ContainsKey(byKey)) {
                if (dicEventData[byKey].Count > 0) {
                    EventData data = dicEventData[byKey].Dequeue();
                    data.SetTag(tag);
                    activeEventQueue.Enqueue(data);
                }
            }
            else if(!dicWaitEvent.ContainsKey(byKey))
            {
                dicWaitEvent.Add(byKey, tag);
                return;
            }
        }

        /// <summary>
        /// Runs at most one event per call, so it must be called repeatedly to drain the queue.
        /// Nothing plays while DialogManager reports active.
        /// </summary>
        public void PlayEvent() {
            if (MonoSingleton<DialogManager>.instance.ActiveState() == false) {
                if (activeEventQueue.Count > 0) {
                    EventData data = activeEventQueue.Dequeue();
                    data.OnEvent();
                    ActiveEvent();
                }
            }
        }

        public void ClearQueue()
        {
            dicEventData.Clear();
            activeEventQueue.Clear();
            dicWaitEvent.Clear();
        }

        public bool IsHaveActiveQueue()
        {
            if (activeEventQueue == null)
                return false;

            return activeEventQueue.Count > 0;
        }

        /// <summary>
        /// Empty hook that PlayEvent calls after each event it runs.
        /// </summary>
        public virtual void ActiveEvent()
        {
            
        }
    }

    public LobbyNaviSystem mLobbyNavi { get; private set; }
    
    /// <summary>
    /// Scene types other than SR_Game and SR_Lobby give null.
    /// </summary>
    public NavigationSystem mNavigation
    {
        get
        {
            switch(SR_SceneManager.instance.SceneTypeTo)
            {
                case SR_SceneManager.E_TYPE.SR_Game:
                    return mInGameNavi;
                case SR_SceneManager.E_TYPE.SR_Lobby:
                    return mLobbyNavi;
            }

            if (SR_SceneManager.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Lobby)
                return mLobbyNavi;

            if (SR_SceneManager.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Game)
                return mInGameNavi;

            return null;
        }
    }
    private InGameNaviSystem mInGameNavi;

    public bool isHaveNaviData
    {
        get
        {
            NavigationSystem navi = mNavigation;
            if (navi == null)
                return false;

            return navi.haveNaviData;
        }
    }

    public bool isActiveNavi
    {
        get
        {
            // True only when navigation data exists and DialogManager reports active.
            return isHaveNaviData && MonoSingleton<DialogManager>.instance.ActiveState();
        }
    }

    /// <summary>
    /// Pause flag whose changes are passed on to CharManager.
    /// </summary>
    public class InGameStateSystem
    {
        public bool bPause { get; private set; }
        public void OnPause() { bPause = true; CharManager.instance.SetUserPause(); }
        public void OffPause() { bPause = false; CharManager.instance.SetUserResume(); }
    }

    public InGameStateSystem mInGameStateSystem { get; private set; }
    public EventManagement inGameEvent { get; private set; }
    public EventManagement LobbyEvent { get; private set; }

    public Info_Scenario.Scenario_Player inGameScenarioPlayer { get; private set; }

    protected override void Awake() {
        base.Awake();

        inGameEvent = new EventManagement();
        LobbyEvent = new EventManagement();
        mInGameStateSystem = new InGameStateSystem();
        inGameScenarioPlayer = new Info_Scenario.Scenario_Player();
        // Keeps this object alive across scene loads, together with the event managers created
        // above.
        DontDestroyOnLoad(cachingGO);
    }

    public override void Init() {
        base.Init();
        InitEventSysManager();
    }

    public void InitEventSysManager() {
         // Both navigators are created here, so mNavigation returns null until Init has run.
         mInGameNavi = (InGameNaviSystem)NavigationSystem.CreateNaviystem(Info_NavigationData.ENAVIGATION_TYPE.INGAME);
         mLobbyNavi = (LobbyNaviSystem)NavigationSystem.CreateNaviystem(Info_NavigationData.ENAVIGATION_TYPE.LOBBY_NAVI);
    }

    protected override void OnDestroy() {
        if(mInGameNavi != null)
            mInGameNavi.Dispose();
		if(mLobbyNavi != null)
			mLobbyNavi.Dispose ();
        base.OnDestroy();
    }

    public void ClearEventManagement() {
        inGameEvent.ClearQueue();
        LobbyEvent.ClearQueue();
    }

    public void ClearNaviSystem() {
        if (mInGameNavi != null)
            mInGameNavi.ClearNaviData();
		if(mLobbyNavi != null)
		{
			mLobbyNavi.ClearNaviData ();
			mLobbyNavi.ClearConditionData();
		}
    }

    public void CheckChangeSecene_EventSystem() {
        
        // Rebinds the quest observer to the quest popup on each scene change.
        MonoSingleton<Info_Manager>.instance.Quest.cNowQuestInfo.SetObserver(new Info_Quest.CQuest_NowInfo.QuestObserver(UI_PopupManager.instance.QuestCheck_Popup.OpenQuestCheckPopup));

		if( SR_SceneManager.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Game ) {
            // In the game scene, the stage scenario starts only when no navigation was started.
            if (IsOnNavigation() == false)
            {
                Info_Map.Master_Stage stageInfo = MonoSingleton<StageManager>.instance.Get_CurrentStageInfo();
                if (inGameScenarioPlayer.CheckScenario(stageInfo) == true)
                {
                    inGameScenarioPlayer.SetScenario(stageInfo.iScenario_PID);
                }
            }
		}
        else if (SR_SceneManager.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Lobby) {
            MonoSingleton<PanelManager>.instance.InitPanelManager();
            // In the lobby, the event panel opens when UI_Alarm.GetAlarm(5) is true; otherwise the
            // lobby panel opens and navigation is tried.
            if (UI_Alarm.GetAlarm(5) == true)
            {
                MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.EVENT, false);
            }
            else
            {
                MonoSingleton<PanelManager>.instance.OnLobbyPanel();
                IsOnNavigation();
            }             
        }
    }

    /// <summary>
    /// Starts navigation when the current navigator reports active and returns whether it did.
    /// </summary>
    public bool IsOnNavigation()
    {
        if(mNavigation.CheckActiveNavagation())
        {
            mNavigation.OnNavigation();
            return true;
        }
        return false;
    }

	public void CheckEventLobbyOnce ()
	{
		// Initialises the IABManager singleton when called.
		MonoSingleton<ML.InAppBilling.IABManager>.instance.Init ();
		Debug.Log ("[EventSysManager] ::CheckEventLobbyOnce");
	}

    public void ForcedOffNavi()
    {
        NavigationSystem navi = mNavigation;
        if (navi != null)
        {
            // Forces navigation off only when the current navigator holds data.
            if (navi.haveNaviData)
                navi.ForcedOffNavi();
        }
    }
}
