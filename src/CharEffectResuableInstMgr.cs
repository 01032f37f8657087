using UnityEngine;

//----------------------------------------------------------------------------------
/**
 * @class CharEffectResuableInstMgr
 * @brief <pre>Playing이 완료되는 상황을 캐릭터에게 알려야 하는 CharEffectInstPlayOnce 관리 확장용 인스턴스 매니저</pre>
 * @see 
 * @note 캐릭터에게 임시적으로 붙는 이펙트는 풀링하여, 가비지 수집 최소화 합니다.
 * @date 2015.09.07
 */
//----------------------------------------------------------------------------------

public abstract class CharEffectResuableInstMgr<T> : ResuableInstMgr<T> where T : CharEffectInst
{
    protected CharEffectLinker.EffectData          _effectData = null;
    protected Transform                     _trEffectInstMgr = null;

    public CharEffectResuableInstMgr(Transform trEffectInstMgr, CharEffectLinker.EffectData effectData)
    {
        _effectData = effectData;
        _trEffectInstMgr = trEffectInstMgr;
    }

    public override void CleanUp()
    {
        _effectData = null;
        _trEffectInstMgr = null;

        base.CleanUp();
    }

    /// <summary>
    /// An instance whose activation is refused goes straight back to the pool, so callers only get
    /// active instances or null.
    /// </summary>
    public virtual T Get(ICharObj charObj)
    {
        T effInst = (T)null;
        effInst = GetOne();
        if (effInst != null && (effInst.SetActive(_trEffectInstMgr, charObj) == false))
        {   // 캐릭터가 SetActive를 거부하면 Use하지 않는다.
            Unuse(effInst);
            effInst = (T)null;
        }

        return effInst;
    }
        
    public void Preload()
    {
        Preload(_trEffectInstMgr);
    }

    // Play One 전용 콜백
    protected void Notify_PlayDone(T effInst)
    {
        Unuse(effInst);
    }
    
}
