/*
 * Plays a death dissolve on a character's sprite after the character gives up its data pack.
 * Create takes the pack only when the dead-out effect is valid. The constructor clones each
 * skinned mesh under a new effect object, hides the original renderers and watches the effect
 * until it ends. onPlayDone then fires the callback once, shows the hidden renderers again and
 * returns the pack to the manager.
 */
using System.Collections;
using UnityEngine;

public class SpriteCharDeadOut : SpriteCharOutBase
{
    public delegate void DeadOutDoneDelegate();

    private DeadOutDoneDelegate _onDeadOutDone;

    SpriteCharDeadOut(int iPID, SpriteDataPack sdp, DeadOutDoneDelegate func)
        : base(iPID, sdp)
    {
        Renderer[] rds = sdp.renderers;
        if (rds != null && 0 < rds.Length)
        {
            // The effect root gets an identity local transform under the animator, so it shares
            // the animator's space.
            GameObject goEfx = new GameObject();
            Transform trGoEfx = goEfx.transform;
            trGoEfx.parent = sdp.trAnimator;
            trGoEfx.localPosition = Vector3.zero;
            trGoEfx.localScale = Vector3.one;
            trGoEfx.localRotation = Quaternion.identity;

            IEnumerator enumerator = rds.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Renderer rd = enumerator.Current as Renderer;
                SkinnedMeshRenderer mesh = rd as SkinnedMeshRenderer;
                if (mesh != null)
                {
                    GameObject goDc = (GameObject)Object.Instantiate(mesh.gameObject);
                    setMeshParent(goDc.transform, trGoEfx, mesh.transform);
                    CharDeadOutEfx.SetDeadOutEfx(goDc);
                }
                // Every renderer is hidden, including those that are not skinned meshes and so get
                // no clone.
                rd.gameObject.SetActive(false);
            }

            _onDeadOutDone = func;
            EffectAnimWatcher watcher = EffectAnimWatcher.Create(goEfx, 0f);
            watcher.CheckStart(onPlayDone);
        }
        else
        {
            // With no renderers the callback fires at once and no watcher is created, so this
            // object keeps holding the pack.
            func.Invoke();
        }
    }

    public static SpriteCharDeadOut Create(ICharObj charObj, DeadOutDoneDelegate func)
    {
        // Returns null without calling func when the effect is not valid or the character hands
        // over no pack.
        SpriteCharDeadOut ret = null;
        if (CharDeadOutEfx.IsValid())
        {
            SpriteDataPack sdp = charObj.HandOverSpriteDataPack();
            if (sdp != null)
            {
                ret = new SpriteCharDeadOut(charObj.GetPID(), sdp, func);
            }
        }
        return ret;
    }

    void setMeshParent(Transform trChild, Transform trParent, Transform trSrc)
    {
        trChild.parent = trParent;
        trChild.localPosition = trSrc.localPosition;
        trChild.localScale = trSrc.localScale;
        trChild.localRotation = trSrc.localRotation;
    }

    private void onPlayDone(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
    {
        if (_onDeadOutDone != null)
        {
            _onDeadOutDone.Invoke();
            _onDeadOutDone = null;
        }

        // Renderers are shown again before CleanUp, because CleanUp clears _spriteDataPack, so the
        // pack goes back to the manager visible.
        Renderer[] rds = _spriteDataPack.renderers;
        if (rds != null)
        {
            IEnumerator enumerator = rds.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Renderer rd = enumerator.Current as Renderer;
                rd.gameObject.SetActive(true);
            }
        }

        CleanUp();
        Object.Destroy(playDoneWatcher.gameObject);
    }
}
