/*
 * Runs every scene change through one singleton that persists across loads. ChangeScene marks a
 * load in progress, notifies the sound manager and clears other singletons' per-scene data. It
 * then either loads the target itself or loads only the SR_Loading scene. A direct load runs a
 * coroutine that unloads unused assets and then loads the target asynchronously.
 * onSceneChangeCompleted then restores input, event and sound state and records the target as the
 * current scene. Until that step, _sceneTypeFrom names the scene being left and _sceneTypeTo the
 * target, and the queries below read that pair.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SR_SceneManager : MonoSingleton<SR_SceneManager>
{
    /// <summary>
    /// Member names become scene names through ToString in ChangeScene and ChangeToTargetScene, so
    /// renaming a member changes which scene is loaded.
    /// </summary>
    public enum E_TYPE
    {
        None,
        EmptyScene,
        SR_Start,
        SR_Title,
        SR_Login,
        SR_Prologue,
        SR_SummonerSelect,
        SR_Lobby,
        SR_Loading,
        SR_Game
    }

    private bool _isSceneLoading;
    /// <summary>
    /// Holds the last completed scene; it changes only at the end of onSceneChangeCompleted.
    /// </summary>
    private SR_SceneManager.E_TYPE _sceneTypeFrom;
    private SR_SceneManager.E_TYPE _sceneTypeTo;
    private string _levelName;
    public AsyncOperation levelasync;

    public bool IsSceneLoading
    {
        get { return _isSceneLoading; }
    }

    public SR_SceneManager.E_TYPE SceneType
    {
        get { return _isSceneLoading ? SR_SceneManager.E_TYPE.SR_Loading : _sceneTypeFrom; }
    }

    public SR_SceneManager.E_TYPE SceneTypeTo
    {
        get { return _sceneTypeTo; }
    }

    public static string GetLevelByName()
    {
        string level = string.Empty;
        level = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        return level;
    }

    public static int GetLevelByNumber()
    {
        int level = -1;
        level = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
        return level;
    }

    public static bool IsLevelEquals(string levelName)
    {
        return (GetLevelByName().Equals(levelName));
    }
    public static bool IsLevelEquals(GameManager.eScene_Type sceneType)
    {
        // The enum value is compared against the active scene's build index, so eScene_Type values
        // must match the build order.
        return IsLevelEquals((int)sceneType);
    }
    public static bool IsLevelEquals(int levelNumber)
    {
        return (GetLevelByNumber().Equals(levelNumber));
    }
    protected override void Awake()
    {
        base.Awake();
        // Keeping this object across loads preserves the from/to state and lets the load coroutine
        // outlive the scene that started it.
        DontDestroyOnLoad(this);        
    }

    // 혹시 로딩 씬에 있는지 알고싶을때 참조하는 함수
    public bool CheckLoading()
    {
        return _isSceneLoading;
    }

    public void ChangeSceneToTitle()
    {
        ChangeScene(SR_SceneManager.E_TYPE.SR_Title);
    }

    public void ChangeSceneToLogin()
    {
        ChangeScene(SR_SceneManager.E_TYPE.SR_Login);
    }

    public void ChangeSceneToPrologue()
    {
        ChangeScene(SR_SceneManager.E_TYPE.SR_Prologue);
    }

    public void ChangeSceneToSummonerSelect()
    {
        ChangeScene(SR_SceneManager.E_TYPE.SR_SummonerSelect);
    }

    public void ChangeSceneToLobby()
    {
        ChangeScene(SR_SceneManager.E_TYPE.SR_Lobby);
    }

    public void ChangeSceneToInGame()
    {
        ChangeScene(SR_SceneManager.E_TYPE.SR_Game);
    }

    public void ChangeScene(SR_SceneManager.E_TYPE eType)
    {
        // The flag stays true until onSceneChangeCompleted; on the loading-scene path nothing here
        // clears it.
        _isSceneLoading = true;
        _sceneTypeTo = eType;

        if (MonoSingleton<SoundManager>.instance != null)
        {
            MonoSingleton<SoundManager>.instance.OnChangeScene(_sceneTypeFrom, _sceneTypeTo);
        }

        // Runs while _sceneTypeFrom still names the old scene. Leaving SR_Game releases in-game
        // state; leaving any other scene unloads touch input and panels instead.
        ClearSingletonData();

        //loading씬 없는 씬
        if ( (_sceneTypeTo == SR_SceneManager.E_TYPE.SR_Title) 
            || (_sceneTypeTo == SR_SceneManager.E_TYPE.SR_Login) 
            || (_sceneTypeTo == SR_SceneManager.E_TYPE.SR_Prologue)
            || (_sceneTypeTo == SR_SceneManager.E_TYPE.SR_SummonerSelect))
        {
            Debug.Log("SR_SceneManager : start ChangeToTargetScene");
            ChangeToTargetScene();
        }
        else
        {
            // 로딩 씬으로 들어간다.
            _levelName = SR_SceneManager.E_TYPE.SR_Loading.ToString();
            // Lobby, Game and any other target not listed above reach here. Only the loading scene
            // is loaded, and _sceneTypeTo keeps the real target for ChangeToTargetScene.
            UnityEngine.SceneManagement.SceneManager.LoadScene(_levelName);

            System.GC.Collect();
        }        
    }
    void ClearSingletonData()
    {
        if (_sceneTypeFrom == SR_SceneManager.E_TYPE.SR_Game)
        {
            MonoSingleton<GameManager>.instance.InGameRelease();
        }
        else
        {
            MonoSingleton<TouchManager>.instance.UnLoad();
            MonoSingleton<PanelManager>.instance.ClearPanelObject();
        }

        MonoSingleton<DialogManager>.instance.ClearDialogManager();
        MonoSingleton<UI_PopupManager>.instance.ClearPopupStack();
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.Clear_MsgBoxList();
        MonoSingleton<MLObjectTagManager>.instance.ClearObjectTagDic();
    }

    public void ChangeToTargetScene()
    {
        // Builds the scene name from the target; for example, SR_Lobby loads the scene named
        // "SR_Lobby".
        _levelName = _sceneTypeTo.ToString();

        System.GC.Collect();
        // Cancels any load coroutine still running on this object, so two loads never race each
        // other.
        StopAllCoroutines();
        StartCoroutine(co_UnloadAssetsAndLoadLevelAsync());
    }

    IEnumerator co_UnloadAssetsAndLoadLevelAsync()
    {
        // The asset unload finishes before the level load begins.
        AsyncOperation async = Resources.UnloadUnusedAssets();
        while (!async.isDone)
        {
            yield return async;
        }        

        levelasync = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(_levelName);
        while (!levelasync.isDone)
        {
            yield return levelasync;

            yield return new WaitForEndOfFrame();
            // Progress is a fraction; for example, 0.9 becomes 90 and is logged, while values that
            // round to 100 are not.
            float p = levelasync.progress * 100;
            int pRounded = Mathf.RoundToInt(p);
            if (pRounded < 100)
            {
                Debug.Log(pRounded + "%");
            }
        }

        onSceneChangeCompleted();
    }
    void onSceneChangeCompleted()
    {
        // Clearing the flag makes SceneType return _sceneTypeFrom again, which still names the old
        // scene until the last line.
        _isSceneLoading = false;

        if (MonoSingleton<SoundManager>.instance != null)
        {
            MonoSingleton<SoundManager>.instance.PostChangeScene(_sceneTypeTo);
        }
        HudMgr.PostChangeScene();
        CineBattleCryEfxMgr.PostChangeScene();

        // This reloads the touch input that ClearSingletonData unloaded when leaving a non-game
        // scene.
        if (_sceneTypeTo != SR_SceneManager.E_TYPE.SR_Game)
        {
            MonoSingleton<TouchManager>.instance.Load();
        }

        if (_sceneTypeTo == SR_SceneManager.E_TYPE.SR_Game || _sceneTypeTo == SR_SceneManager.E_TYPE.SR_Lobby)
        {
            MonoSingleton<EventSysManager>.instance.ClearEventManagement();
            MonoSingleton<EventSysManager>.instance.ClearNaviSystem();
            MonoSingleton<EventSysManager>.instance.CheckChangeSecene_EventSystem();
        }

        if ((_sceneTypeFrom == SR_SceneManager.E_TYPE.SR_Login && _sceneTypeTo == SR_SceneManager.E_TYPE.SR_Lobby)
            || (_sceneTypeTo == SR_SceneManager.E_TYPE.SR_Prologue))
        {
            MonoSingleton<EventSysManager>.instance.CheckEventLobbyOnce();
        }

        if (_sceneTypeFrom == SR_SceneManager.E_TYPE.SR_Login || _sceneTypeFrom == SR_SceneManager.E_TYPE.SR_Game)
        {
            if (_sceneTypeTo == SR_SceneManager.E_TYPE.SR_Lobby)
            {                
                // bFirstInLobby limits the popup to the first lobby entry that comes from Login or
                // Game.
                if (!MonoSingleton<IGAW_Manager>.instance.bFirstInLobby)
                {                    
                    MonoSingleton<IGAW_Manager>.instance.liveOpsBase.ShowPopup("popup");
                    MonoSingleton<IGAW_Manager>.instance.bFirstInLobby = true;
                }
            }
        }

        // Committing the target here is what makes IsOnComplete return true.
        _sceneTypeFrom = _sceneTypeTo;
    }

    public bool IsOnComplete()
    {
        // This is false between ChangeScene and completion. It is already true when the target
        // equals the current scene.
        return (_sceneTypeFrom == _sceneTypeTo);
    }

    public bool IsNotAllowEscKey()
    {
        // Esc is blocked during any transition and while the Title scene is current.
        return _isSceneLoading || _sceneTypeFrom == SR_SceneManager.E_TYPE.SR_Title;
    }

    public void RequestFloatingMenu()
    {
    }

    public void HideFloatingMenu()
    {
    }

    public void OnFloatingSuccess()
    {
    }

}
