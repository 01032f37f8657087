/*
 * Runs the loading scene. It fills in the picture, text and colour from a loading-text entry, then
 * picks a path based on the target scene. For the game scene it queues spawn work and runs one
 * item per frame, updating the progress bar each time. The last queued item switches scenes. Any
 * other target runs a short bar animation and switches scenes right away. The queue and current
 * item are shared with OnEnable so loading can resume after the object is disabled and enabled
 * again.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using ObvaTro;
using BrivaFen;

public class Scene_Loading : MonoBehaviour
{
    [SerializeField]
    UITexture Tex_Summoner;

    [SerializeField]
    UITexture Tex_Background;

    [SerializeField]
    UILabel   Label_Desc;

    [SerializeField]
    UILabel   Label_CharName;

    [SerializeField]
    UISprite  Sprite_Bar;

    [SerializeField]
    UISlider  LoadingBar;

    /// <summary>
    /// Null until the game path of Start creates it. ResumeLoading uses that to tell whether
    /// loading has begun.
    /// </summary>
    Queue<SpawnObjectManager.InGameLoadInfo> _queInGameLoadInfo;
    SpawnObjectManager.InGameLoadInfo _currInGameLoadInfo;

    int _totalInGameLoadCount;
    int _currInGameLoadCount;

#region MonoBehaviour Function
    void Awake()
    {
        GameManager.StartProfile();
    }

    void OnDestroy()
    {
        Tex_Summoner     = null;
        Tex_Background   = null;
        Label_Desc       = null;
        Sprite_Bar       = null;
        LoadingBar       = null;
        _queInGameLoadInfo = null;
        _currInGameLoadInfo = null;
        Label_CharName = null;
    }

    void OnEnable()
    {
        ResumeLoading();
    }
#endregion

#region Init Scene
    IEnumerator Start()
    {
        LoadingBar.value = 0.0f;
        SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "SetGauageStep():: 0 / 0, 0\n");
        
        Info_LoadingText.SLoadingText sInfo = Info_Manager.instance.LoadingText.GetLoadingText();
        Tex_Summoner.mainTexture = sInfo.GetCharImage();
        Tex_Background.mainTexture = sInfo.GetBackgroundImage();
        Label_Desc.text = sInfo.GetText();
        Sprite_Bar.color = sInfo.GetBackgroundColor();
        Label_CharName.text = sInfo.GetCharNameText();


        if (SR_SceneManager.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Game)
        {
            // Opens a memory scope named after the target scene. The non-game path ends a scope
            // before switching scenes.
            MemoryScope.BeginScope(SR_SceneManager.instance.SceneTypeTo.ToString());

            GameManager.instance.InGameInit();

            EffectManager.instance.ClearSkillHitEffectList();

            _queInGameLoadInfo  = new Queue<SpawnObjectManager.InGameLoadInfo>();
            _currInGameLoadInfo = null;

            // Waits one frame after game setup before spawning begins.
            yield return null;
            StartInGameSpawnObject();
        }
        else
        {
            StartLobbyLoad();
            MemoryScope.EndScope();
            ChangeToTargetScene();
        }
    }

    void ResumeLoading()
    {
        // OnEnable runs before Start, so on the first enable the queue is still null and nothing
        // happens.
        if (_queInGameLoadInfo == null)
            return;
        
        // With no item in progress the queue is refilled from the start. Otherwise the loading
        // coroutine restarts from the current item.
        if (_currInGameLoadInfo == null)
            StartInGameSpawnObject();
        else
            StartCoroutine(co_InGameLoading());
    }

    void StartInGameSpawnObject()
    {
        _currInGameLoadCount = 0;

        // The returned total is the denominator of the progress bar.
        _totalInGameLoadCount = SpawnObjectManager.instance.PushSpawnObjectTo(ref _queInGameLoadInfo);
        // A final entry with a weight of 0 calls ChangeToTargetScene, so the scene switches only
        // after every spawn entry has loaded.
        _queInGameLoadInfo.Enqueue(new SpawnObjectManager.InGameMgrLoadInfo(ChangeToTargetScene, 0));

        _currInGameLoadInfo = _queInGameLoadInfo.Dequeue();

        StartCoroutine(co_InGameLoading());
    }

    IEnumerator co_InGameLoading()
    {
        while (_currInGameLoadInfo != null)
        {
            _currInGameLoadCount += _currInGameLoadInfo.DoLoad();     
            // Each DoLoad returns how much it loaded. For example, 30 loaded out of a total of 120
            // sets the bar to 0.25.
            LoadingBar.value = ((float)_currInGameLoadCount) / ((float)_totalInGameLoadCount);

            yield return null; // new WaitForEndOfFrame(); 로 바꾸면 코루틴의 yield return null; WaitForFrameCount(1)보다도 느림

            if (_queInGameLoadInfo.Count > 0)
                _currInGameLoadInfo = _queInGameLoadInfo.Dequeue();
            else
                _currInGameLoadInfo = null;
        }
    }

    // 로비 로드 코루틴 호출
    void StartLobbyLoad()
    {
        StartCoroutine(co_LobbyLoading());
    }

    IEnumerator co_LobbyLoading()
    {
        while (LoadingBar.value <= 1)
        {
            // Adds 0.33 each frame and stops once the value goes past 1.
            LoadingBar.value += 0.33f;
            yield return null; // new WaitForEndOfFrame(); 로 바꾸면 코루틴의 yield return null; WaitForFrameCount(1)보다도 느림
        }
    }

    void ChangeToTargetScene()
    {
        GameManager.EndProfile();
        SR_SceneManager.instance.ChangeToTargetScene();
    }
#endregion
}
