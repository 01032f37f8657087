using UnityEngine;

//----------------------------------------------------------------------------------
/**
 * @class CharEffectInstPlayOnce
 * @brief <pre>Character 1회 플레이 에니메이션 전용 인스턴스 Wrapper</pre>
 * @see  
 * @note 에니메이션 클립 플레이 시간을 계산하고, 사용 가능여부 체크 및 종료 대기를 수행합니다.
 * @date 2015.09.07
 */
//----------------------------------------------------------------------------------

public class CharEffectInstPlayOnce : CharEffectInst
{
    public delegate void PlayDoneDelegate (CharEffectInstPlayOnce instPlayDone);

    EffectAnimWatcher       _animWatcher = null;
    /// <summary>
    /// Both callbacks are cleared after one call so a later stop cannot report the same play twice.
    /// </summary>
    PlayDoneDelegate        _onPlayDoneForCharObj = null;   // run once call
    PlayDoneDelegate        _onPlayDoneForInstMgr = null;   // run once call

    #region method
    protected override void OnDestroy()
    {
        _animWatcher = null;

        base.OnDestroy();
    }

    protected override void onInit(GameObject goEffect, bool isLoopEfx)
    {
        if (isLoopEfx == false)     // loop 연출은 play done 상태가 없습니다.
        {
            // Loop effects get no watcher, so they never finish on their own and must be returned
            // explicitly.
            _animWatcher = EffectAnimWatcher.Create(goEffect, 0.0f);
        }
    }

    public bool SetActive(Transform trEffectInstMgr, ICharObj charObj, PlayDoneDelegate playDoneRecvFunc)
    {
        _onPlayDoneForInstMgr = playDoneRecvFunc;

        return base.SetActive(trEffectInstMgr, charObj);
    }

    /// <summary>
    /// 타겟에 붙는 Attach/Lerp 포지션 이펙트는 SetActive(Transform trEffectInstMgr, ICharObj charObj, PlayDoneDelegate playDoneRecvFunc)을 사용하세요.
    /// 이 처리부에서 부모를 자유롯게 정해서 붙일 수 없습니다.(cachingTR.parent null세트하는 부분이 없음)
    /// 스테이지 몹 소환하기 전 등, ICharObj에 Attach 되는 좌표로 포지션만 떨어트려주는 이펙트 처리 전용
    /// </summary>
    public bool SetActive(ICharObj charObj, PlayDoneDelegate playDoneRecvFunc)
    {
        _onPlayDoneForInstMgr = playDoneRecvFunc;
        return SetActive(charObj);
    }

    protected override bool onSetActive(ICharObj charObj)
    {
        if (base.onSetActive(charObj) == false)
        {
            return false;
        }

        // Set after the base check so a refused activation never holds the character's callback.
        _onPlayDoneForCharObj = charObj.Notify_EffectPlayOnceDone;   // 인터페이스에 enable하려는 개체는 enable된 상태입니다.
        if (_animWatcher != null)
        {   // _animWatcher는 loop효과가 아닌 1회플레이 효과의 경우에만 존재합니다.
            _animWatcher.CheckStart(onPlayeDone);
        }

        return true;
    }


    /// <summary>
    /// 1회 플레이용 인스턴스 전용, 반복 플레이를 지시합니다.
    /// </summary>
    public bool Replay()
    {
        bool bEnable = false;
        // Replaying an inactive instance is treated as misuse and returns it to the pool via
        // ForceStop.
        if (cachingGO.activeInHierarchy == false)
        {
            Debug.LogWarning(string.Format("[{0}]Do Not Call EffectInst:Restart() at InactiveState!!", name));
            ForceStop(); // 사용불가 상태로 복귀
        }
        else if (_animWatcher != null)
        {
            _animWatcher.Restart();
            bEnable = true;
        }
        return bEnable;
    }
         
    /// <summary>
    /// 강제 중지하려면 이 함수를 사용하세요.
    /// </summary>
    public void ForceStop()
    {
        if (_animWatcher != null)
        {
            _animWatcher.NotifyForceStop();
        }

        // Character is not told of a forced stop; only the pool manager is, so the instance gets
        // reclaimed.
        _onPlayDoneForCharObj = null;

        // force stop 중지하지만, instMgr엔 종료조건을 뿌려줘야 한다.
        if (_onPlayDoneForInstMgr != null)
        {
            _onPlayDoneForInstMgr(this);
            _onPlayDoneForInstMgr = null;
        }

        SetDisable();
    }

    /// <summary>
    /// A play cancelled by disabling skips the character notice but still releases the instance to
    /// the manager.
    /// </summary>
    private void onPlayeDone(EffectAnimWatcher animWatcher, bool bPlayCanceledByDisable)
    {
        if ( bPlayCanceledByDisable == false && _onPlayDoneForCharObj != null)
        {
            _onPlayDoneForCharObj(this);
            _onPlayDoneForCharObj = null;
        }

        // force stop 취소되기도 하지만, instMgr에는 사용여부를 체크해줘야 한다.
        if (_onPlayDoneForInstMgr != null)
        {
            _onPlayDoneForInstMgr(this);
            _onPlayDoneForInstMgr = null;
        }

        SetDisable();
    }
     #endregion
}
