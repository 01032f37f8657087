/*
 * Holds one stage's inspector settings (allowed area corners, BGM, shadow intensity and an effects
 * root) and pushes them to MapStageInfoMgr each time the component is enabled.
 */
using UnityEngine;

/// <summary>
/// stage에 대한 정보
/// MapStage 를 활성화 시키는 부분은 System_Map.ChangeStage()
/// </summary>
public class MapStageInfo : CachingMonoBehaviour
{
    // 입장 가능 영역
    [SerializeField]
    [HideInInspector]
    private Vector2		_min;
    [SerializeField]
    [HideInInspector]
    private Vector2		_max;
    [SerializeField]
    [HideInInspector]
    private GameObject _efxRoot;

    [SerializeField]
    private Info_Sound.E_BGM_BATTLE _stageBGM = Info_Sound.E_BGM_BATTLE.Ingame01;

    [SerializeField][HideInInspector]
    private float _shadowIntensity = 0.6f;

    public Info_Sound.E_BGM_BATTLE stageBGM { get { return _stageBGM; } }
    public Vector2 areaMin { get { return _min; } }	// 입장 가능 영역
    public Vector2 areaMax { get { return _max; } }
    /// <summary>
    /// TransformPoint maps the local corner into world space, so moving or scaling the stage object
    /// shifts the area the manager receives. The Vector2 cast drops z.
    /// </summary>
    public Vector2 areaCalcedMin { get { return (Vector2)cachingTR.TransformPoint(_min); } }	// 입장 가능 영역
    public Vector2 areaCalcedMax { get { return (Vector2)cachingTR.TransformPoint(_max); } }
    public float shadowIntensity { get { return _shadowIntensity; } }

    void OnEnable()
    {
        MapStageInfoMgr.NotifyMapStageInfoEnabled(this);
    }

    public void NotifyStageEfxOptionChanged(bool bOn)
    {
        // The null check lets stages without an effects root ignore the option.
        if (_efxRoot != null)
            _efxRoot.SetActive(bOn);
    }
}
