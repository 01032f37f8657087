/*
 * Lazily created singleton facade for character effects. Every static entry that plays or fetches
 * calls CheckThis, which reuses an existing manager or builds a persistent one. It then runs Init,
 * which instantiates the effect-linker prefab under this transform and lets the linker build its
 * pools there. Each call then flows static method, then instance method, then linker, and silently
 * does nothing when the linker failed to load. The release entries skip CheckThis so returning an
 * effect never creates a manager. UnLoad destroys the object and clears the static, and the next
 * play call rebuilds everything.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharEffectInstMgr : CachingMonoBehaviour
{
    /// <summary>
    /// This is null when the prefab failed to load or lacked the component. Every instance method
    /// checks it before forwarding.
    /// </summary>
    CharEffectLinker _charEffectLinker = null;

    #region static method
    static CharEffectInstMgr This = null;
    /// <summary>
    /// Init runs only when This was null on entry, including when an existing manager is found in
    /// the scene. The result is true whenever a manager exists, even one without a linker.
    /// </summary>
    static bool CheckThis()
    {
        if (This == null)
        {
            This = FindObjectOfType<CharEffectInstMgr>() as CharEffectInstMgr;
            if (This == null)
            {
                GameObject goPrefab = new GameObject("CharEffectInstMgr");
                This = goPrefab.AddComponent<CharEffectInstMgr>() as CharEffectInstMgr;
                This.cachingTR.localPosition = Vector3.zero;

                // The manager survives scene loads, so stage teardown has to call UnLoad to
                // release it and its pools.
                GameObject.DontDestroyOnLoad(goPrefab);
            }
            This.Init();
        }
        return This != null;
    }

    /// <summary>
    /// LobbyScene에서 조기 Preload용
    /// </summary>
    public static void OnLoadStageObject()
    {
        // This builds the manager and its pools ahead of the stage and loads the dead-out effect
        // prefab into its static slot.
        CheckThis();
        CharDeadOutEfx.Preload();
    }

    /// <summary>
    /// Stage씬 진행 중, Stage 파괴시, 나가기 전 호출
    /// </summary>
    public static void UnLoad()
    {
        if (This != null)
        {
            // Destroying the GameObject triggers OnDestroy, which cleans up the linker's pools.
            // The static is cleared at once so later calls create a fresh manager.
            Destroy(This.cachingGO);
            This = null;
        }

        CharDeadOutEfx.Unload();
    }

    // 쉽코가 소환수 형태로 변신하는 이펙트
    public static void CreateSheepTransEffect(ICharObj charObj)
    {
        if (CheckThis() == false)
        {
            return;
        }

        This.SheepTransEffect_Play(charObj);
    }

    // 눕혀진 캐릭터 눕혀진 위치에 생성
    public static void CreateLieDownDustEffect(ICharObj charObj)
    {
        if (CheckThis() == false)
        {
            return;
        }
        
        This.LieDownDustEffect_Play(charObj);
    }
    
    public static void CreateWaitSpawnEffect(ICharObj charObj)
    {
        if (CheckThis() == false)
        {
            return;
        }
        
        This.WaitSpawnEffect_Play(charObj);
    }

    public static CharEffectInstPlayOnce UseEffect_Base(CharEffectLinker.E_BASE_EFFECT eType, ICharObj charObj)
    {
        // This returns null when there is no manager, no linker or no available instance.
        return (CheckThis() == false) ? null : This.BaseEffect_Use(eType, charObj);
    }

    public static void UseEffect_CardDead(ICharObj charObj)
    { 
        if (CheckThis() == false)
        {
            return;
        }

        This.BaseEffect_CardDead_Use(charObj);
    }

    /// <summary>
    /// 테스트용, this가 존재할 때만 한다.
    /// </summary>
    public static void UnuseEffect_Base(CharEffectLinker.E_BASE_EFFECT eType, CharEffectInstPlayOnce ck)
    {
        // This acts only on an existing manager, so releasing an effect never creates a new one.
        if (This != null)
        {
            This.BaseEffect_Unuse(eType, ck);
        }
    }

    //* Persistance Effect by Debuff Buff Pouch Ice friezing Poison etc..
    public static CharEffectInst UseEffect_Debuff(Info_Skill.eSTATE_TYPE eType, ICharObj charObj)
    {
        return (CheckThis() == false) ? null : This.DebuffEffect_Use(eType, charObj);
    }

    /// <summary>
    /// 테스트용, this가 존재할 때만 한다.
    /// </summary>
    public static void UnuseEffect_Debuff(Info_Skill.eSTATE_TYPE eType, CharEffectInst ckEffect)
    {
        if (This != null)
        {
            This.DebuffEffect_Unuse(eType, ckEffect);
        }
    }

    // 쉬프 
    public static SpriteDataPackSheep Sheep_Get(SpriteChar ownerCharSprite, Transform trParent)
    {
        return (CheckThis() == false) ? null : This.SheepGet(ownerCharSprite, trParent);
    }

    public static void Sheep_Return(SpriteDataPackSheep sheepDataPack)
    {
        if (This != null)
        {
            This.SheepReturn(sheepDataPack);
        }
    }
    #endregion // static method
    
    #region member method
    void Init()
    {
        // The linker copy becomes a child of this transform, so destroying the manager also
        // destroys the linker and everything pooled beneath it.
        GameObject goPrefab = SR_Global.Resource_Load_Test("Prefab/Effect/Char/CharEffects") as GameObject;
        if (goPrefab != null)
        { 
            GameObject objCharEffectLinkerInst = Instantiate(goPrefab) as GameObject;
            objCharEffectLinkerInst.transform.parent = cachingTR;   // Dictionary Copy하지 않고, 원본 이펙트 데이터를 쓴다.

            _charEffectLinker = objCharEffectLinkerInst.GetComponent<CharEffectLinker>();
        }

        if (_charEffectLinker != null)
        {
            // This transform is passed as the root every pool parents its instances to.
            _charEffectLinker.Init(cachingTR);
        }
    }

    protected override void OnDestroy()
    {
        if (_charEffectLinker != null)
        {
            // Pools are released here, before the GameObject and its children go away.
            _charEffectLinker.CleanUp();
            _charEffectLinker = null;
        }

        base.OnDestroy();
    }

    void SheepTransEffect_Play(ICharObj charObj)
    {
        if (_charEffectLinker != null)
        {
            _charEffectLinker.SheepTransEffect_Play(cachingTR, charObj);
        }
    }

    void LieDownDustEffect_Play(ICharObj charObj)
    {
        if (_charEffectLinker != null)
        {
            _charEffectLinker.PlayLieDownDustEffect(charObj);
        }
    }

    public void WaitSpawnEffect_Play(ICharObj charObj)
    {
        if (_charEffectLinker != null)
        {
            _charEffectLinker.PlayWaitSpawnEffect(charObj);
        }
    }

    // 일회용 Play 효과는 CharObj가 참조하는 existEffect에 플레이 상태 CharEffectInst를 넣어서 관리하였습니다.
    CharEffectInstPlayOnce BaseEffect_Use(CharEffectLinker.E_BASE_EFFECT eType, ICharObj charObj)
    {
        return (_charEffectLinker == null) ? null : _charEffectLinker.PlayBaseEffect(eType, charObj);
    }

    /// <summary>
    /// Only attributes strictly between ALL and NUM map to a death effect. The offset is the
    /// attribute's value minus one, added to Dead_CharObject_Light. So value 1 gives
    /// Dead_CharObject_Light and value 2 gives Dead_CharObject_Dark, and the two enums must stay in
    /// the same order.
    /// </summary>
    void BaseEffect_CardDead_Use(ICharObj charObj)
    {
        Def.E_ATTRIBUTE eAtt = charObj.GetAttribute();
        if (eAtt > Def.E_ATTRIBUTE.ALL && eAtt < Def.E_ATTRIBUTE.NUM)
        { 
            int nAttNum = (int)(eAtt-1);    // 이펙트 EAttribute 는 ALL포함이 아닙니다.
            CharEffectLinker.E_BASE_EFFECT eType = CharEffectLinker.E_BASE_EFFECT.Dead_CharObject_Light + nAttNum; // 이펙트 배열 순서엔, 나중에 최적화를 위해 타입을 추가했습니다.
            // The returned instance is dropped here.
            BaseEffect_Use(eType, charObj);
        }
    }

    void BaseEffect_Unuse(CharEffectLinker.E_BASE_EFFECT eType, CharEffectInstPlayOnce ck)
    {
        if (_charEffectLinker != null)
        {
            _charEffectLinker.UnplayBaseEffect(eType, ck);
        }
    }

    // Persistance Effect
    CharEffectInst DebuffEffect_Use(Info_Skill.eSTATE_TYPE eType, ICharObj charObj)
    {
        CharEffectInst effectInst = null;
        if (_charEffectLinker != null)
        {
            effectInst = _charEffectLinker.UseDebuffEffect(eType, charObj);
        }
        return effectInst;
    }

    /// <summary>
    /// Without a linker there is no pool, so a non-null effect is destroyed instead.
    /// </summary>
    void DebuffEffect_Unuse(Info_Skill.eSTATE_TYPE eType, CharEffectInst ckEffect)
    {
        if (_charEffectLinker != null)
        {
            _charEffectLinker.UnuseDebuffEffect(eType, ckEffect);
        }
        else if (ckEffect != null)
        {   // 에디터에서 Linker 없는 상황에서 단순 Destory만 수행해준다.
            Destroy(ckEffect.gameObject);
        }
    }

    SpriteDataPackSheep SheepGet(SpriteChar ownerCharSprite, Transform trParent)
    {
        return (_charEffectLinker == null) ? null : _charEffectLinker.SheepGet(ownerCharSprite, trParent);
    }

    /// <summary>
    /// The linker requeues the sheep and reparents it under this transform while idle.
    /// </summary>
    void SheepReturn(SpriteDataPackSheep sheepInst)
    {
        if (_charEffectLinker != null)
        {
            _charEffectLinker.SheepReturn(sheepInst, cachingTR);
        }
    }

    #endregion // member method
}
