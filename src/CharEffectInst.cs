/*
 * Wraps one pooled effect. Create builds an empty holder GameObject, adds the requested subclass
 * component to it, and Init instantiates the effect prefab as the holder's child before calling
 * the matching onInit hook. Each SetActive overload places the holder, then onSetActive applies
 * the character's sorting order and, if a sync target was chosen, starts a per-frame follow
 * coroutine. SetDisable deactivates the holder for reuse. _trSyncPos is shared by SetActive, the
 * coroutine and onSetDisable, and clearing it is what ends the follow loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//----------------------------------------------------------------------------------
/**
 * @class CharEffectInst
 * @brief <pre>Character 플레이에 사용면 Prefab 인스턴스 Wrapper</pre>
 * @see  
 * @note 이펙트 Prefab을 생성하면 스테이지 안으로 들어가, 포지션이나 종료 조건등이 적용됩니다.
 * @date 2015.09.07
 */
//----------------------------------------------------------------------------------

public class CharEffectInst : CachingMonoBehaviour
{
    /// <summary>
    /// Only the Create(EffectData) path sets this. SetActive(Transform, ICharObj) dereferences it,
    /// so that overload works only on instances built from EffectData.
    /// </summary>
    CharEffectLinker.EffectData _effectData = null;
    Transform                   _trSyncPos = null;
    /// <summary>
    /// SetDisable resets this to -1, so the next activation reapplies the order even when the layer
    /// is unchanged.
    /// </summary>
    int                         _renderSortingLayer;
    /// <summary>
    /// This is added to the sync target's position every frame. For example, an offset of (0,1,0)
    /// and a target at (5,0,0) give (5,1,0).
    /// </summary>
    Vector3                     _offsetPosForSyncPos = Vector3.zero;

    #region 생성 관련
    /// <summary>
    /// The local transform is reset so the holder sits at the parent's origin with no rotation or
    /// scale.
    /// </summary>
    protected static GameObject CreateGameObject(string nameGO, Transform trParent)
    {
        GameObject goThis = new GameObject(nameGO);
        Transform trThis = goThis.transform;
        trThis.parent = trParent;
        trThis.localPosition = Vector3.zero;
        trThis.localRotation = Quaternion.identity;
        trThis.localScale = Vector3.one;

        return goThis;
    }

    /// <summary>
    /// CharEffectPool로부터, 이펙트 프리팹 생성하여 리턴합니다.
    /// </summary>
    public static T Create<T>(Transform trEffectInstMgr, GameObject prefab) where T : CharEffectInst
    {
        T effectInst = null;
        if (prefab != null)
        {
            GameObject goNewThis = CreateGameObject(prefab.name, trEffectInstMgr); // 소속은 하이라키상에서만
            effectInst = goNewThis.AddComponent<T>();
            effectInst.Init(prefab);
        }
        return effectInst;
    }

    public static T Create<T>(CharEffectLinker.EffectData effectData) where T : CharEffectInst
    {
        T effectInst = null;
        if (effectData.prefab != null)
        {
            // With a null parent the holder starts at the scene root until SetActive reparents it.
            GameObject goNewThis = CreateGameObject(effectData.prefab.name, null); // 소속은 하이라키상에서만
            effectInst = goNewThis.AddComponent<T>();
            effectInst.Init(effectData);
        }

        return effectInst;
    }

    /// <summary>
    /// The prefab copy becomes the holder's child at local zero with unit scale, so moving or
    /// scaling the holder moves or scales the effect.
    /// </summary>
    GameObject instantiateEfx(GameObject prefab)
    {
        GameObject goEffect = Instantiate(prefab) as GameObject;
        Transform trEffect = goEffect.transform;
        trEffect.parent = cachingTR;
        trEffect.localPosition = Vector3.zero;
        trEffect.localScale = Vector3.one;

        return goEffect;
    }

    /// <summary>
    /// This hook is called only by the prefab-only Init. The overload below is called only by the
    /// EffectData Init.
    /// </summary>
    protected virtual void onInit(GameObject goEffect)
    {
    }

    void Init(GameObject prefab)
    {
        GameObject goEffect = instantiateEfx(prefab);
        onInit(goEffect);
    }

    protected virtual void onInit(GameObject goEffect, bool isLoopEfx)
    {
    }

    void Init(CharEffectLinker.EffectData effectData)
    {
        _effectData = effectData;
        GameObject goEffect = instantiateEfx(effectData.prefab);
        onInit(goEffect, effectData.isLoopEfx);
    }
    #endregion


    #region method
    protected override void OnDestroy()
    {
        _effectData = null;
        _trSyncPos = null;

        base.OnDestroy();
    }

    /// <summary>
    /// This returns false without touching anything when the holder is inactive in the hierarchy,
    /// for example under an inactive parent, so callers can hand the instance back.
    /// </summary>
    protected virtual bool onSetActive(ICharObj charObj)
    {
        if (cachingGO.activeInHierarchy == false)
        {
            Debug.LogWarning("CharEffectInst.onSetActive(ICharOjb) : Invalid Call - parent is inactiveState");
            return false;
        }

        SetRendererSortingOrder(charObj.sortingOrder);

        if (_trSyncPos != null)
        {
            StartCoroutine(Co_SyncPosition());
        }

        return true;
    }

    /// <summary>
    /// 몬스터 소환 Spawning Effect처럼, 대상 캐릭에게 Active 되는 이펙트를 위해 포지션을 재설정합니다.
    /// </summary>
    public bool SetActive(ICharObj charObj)
    {
        // The holder is activated first, because onSetActive rejects inactive objects and
        // StartCoroutine needs an active one.
        base.SetActive(true);

        //* 현 위치 지정
        cachingTR.localPosition = charObj.trCharObj.position;

        return onSetActive(charObj);
    }

    /// <summary>
    /// 캐릭터 공격시 타겟에게 이펙트가 타격될 때 특정 본에 붙는 것처럼, Attach와 Lerp 포지션 처리등으로 재설정합니다.
    /// </summary>
    public bool SetActive(Transform trEffectInstMgr, ICharObj charObj)
    {
        Transform trParent;
        // GetAttachData picks the parent, the base position and the sync target. The target is
        // written straight into _trSyncPos.
        Vector3 posEffect = _effectData.GetAttachData(trEffectInstMgr, charObj, out trParent, out _trSyncPos);

        base.SetActive(true);

        Transform trThis = cachingTR;
        trThis.parent = trParent;

        // When synced and not attached, posEffect holds only the offset, so it is kept for the
        // coroutine and the target's current position is added for the first frame. For example,
        // an offset of (0,0.5,0) and a target at (2,0,0) give (2,0.5,0).
        if ((_effectData.isAttachToChar == false) && (_trSyncPos != null))
        {   // for syncPos
            _offsetPosForSyncPos = posEffect;
            posEffect += _trSyncPos.position;
        }
        trThis.localPosition = posEffect;
        trThis.localScale = new Vector3(_effectData.scale, _effectData.scale, _effectData.scale);

        return onSetActive(charObj);
    }

    /// <summary>
    /// Clearing the target makes Co_SyncPosition exit on its next frame.
    /// </summary>
    protected virtual void onSetDisable()
    {
        _trSyncPos = null;
    }

    /// <summary>
    /// 이펙트가 정지할 때 호출
    /// </summary>
    public void SetDisable()
    {
        onSetDisable();

        _renderSortingLayer = -1; // 원본 sortingLayer 없음
        
        // 이펙트 대기 상태 : 즉, 이펙트 풀 빈 상태.
        base.SetActive(false);
    }

    /// <summary>
    /// 레이어 설정이 바뀌지 않았다면 변경하지않습니다.
    /// </summary>
    public void SetRendererSortingOrder(int layer)
    {
        // The SortingOrderUtil walk is skipped when the order already matches.
        if (_renderSortingLayer != layer)
        {
            _renderSortingLayer = layer;
            SortingOrderUtil.SetOrder(cachingGO, layer);
        }
    }

    /// <summary>
    /// The loop also ends when the target is destroyed, because Unity's null check then returns
    /// true. Deactivating the holder stops the coroutine as well.
    /// </summary>
    IEnumerator Co_SyncPosition()
    {
        while(_trSyncPos != null)
        {
            cachingTR.localPosition = _trSyncPos.position + _offsetPosForSyncPos;

            yield return null;
        }
    }
    #endregion // method
}
