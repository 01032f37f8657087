/*
 * Prepares the game systems an effect test scene needs as soon as this singleton wakes. InitData
 * initialises data tables, sound, stage objects, characters, stage, effects, weapons, skills,
 * object skills and triggers in that fixed order, then shows the in-game UI if one is assigned.
 */
using UnityEngine;

/// <summary>
/// Effect 测试用的内容
/// </summary>
public class EffectEditManager : MonoSingleton<EffectEditManager>
{
    [SerializeField]
    private UI_InGameUI_Manager _InGameUIMgr;

    protected override void Awake()
    {
        base.Awake();
        InitData();
    }

    /// <summary>
    /// 测试 Effect
    /// </summary>
    public void InitData()
    {
        MonoSingleton<Info_Manager>.instance.Init();
        MonoSingleton<Info_Manager>.instance.Preload_Init();

        //Game씬에서 사운드
        MonoSingleton<SoundManager>.instance.OnPatchComplete();
        MonoSingleton<SoundManager>.instance.PostChangeScene(SR_SceneManager.E_TYPE.SR_Game);

        UI_InGameUI_Manager.OnLoadStageObject();

        MonoSingleton<CharManager>.instance.Init();
        MonoSingleton<StageManager>.instance.Init();

        MonoSingleton<EffectManager>.instance.Init();
        MonoSingleton<WeaponManager>.instance.Init();
        MonoSingleton<SkillManager>.instance.Init();
        MonoSingleton<ObjectSkillManager>.instance.Init();

        MonoSingleton<TriggerManager>.instance.InitData(); 

        // The UI manager is an optional inspector reference; when left empty the UI stays
        // untouched.
        if (_InGameUIMgr != null)
        {
            _InGameUIMgr.SetActive(true);
        }
    }

    protected override void OnDestroy()
    {
        _InGameUIMgr = null;

        base.OnDestroy();
    }
}
