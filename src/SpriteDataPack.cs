/*
 * Wraps one instantiated character sprite prefab. It gathers the SpriteInfo, a SpriteAnimator
 * built for the Animation component, the root GameObject and Transform and the child Renderers,
 * then sets the animated transform's position, rotation and scale, creates the parts and swaps
 * materials and shaders. Instances come only from CreateSpriteDataPack, which returns false when a
 * required component is missing. Callers then switch a pack between in-use and pooled states with
 * SetUse and SetUnuse, push colors and the ground-cut value into materials that expose the
 * matching shader property, run hit tests, fill damage circles and forward animation calls to the
 * SpriteAnimator.
 */
using System.Collections.Generic;
using UnityEngine;


//==============================================================================================================================================
// class SpriteDataPack
//
// - 1 Spriteに関するインスタンスと, 1 Spriteを表現するのに必要なメモリデータ.
//==============================================================================================================================================
/// <summary>Spriteに関するインスタンスと, 1 Spriteを表現するのに必要なメモリデータ。</summary>
public class SpriteDataPack
{
    //==========================================================================================================================================
    // Shaderつづり
    //

    // Sprite用で作った専用シェイダー名
    public const string SPRITECHAR_SHADER = "SR/SpriteCharUnlit";

    // SPRITECHAR_SHADER を使用して Spriteを描く場合使用可能.
    public const string SPRITECHAR_SHADERVAR_SPRITE_COLOR = "_SpriteColor";

    // SPRITECHAR_SHADER を使用して Spriteを描く場合使用可能.
    public const string SPRITECHAR_SHADERVAR_ADDITIVE_COLOR = "_AdditiveColor";

    // 地面でキャラクター絵をカットする位置のShaderプロパティ
    public const string SPRITECHAR_SHADERVAR_GROUND_CULL_NORMALIZED_Y = "_GroundCullNormalizedY";


    //==========================================================================================================================================
    // メンバー変数つづり
    //

    // Sprite構造およびパーツ情報, 判定情報等を持つコンポーネント.
    SpriteInfo _spriteInfo;

    // sprite アニメーションを処理するインスタンス.
    SpriteAnimator _spriteAnim;

    // Animationコンポーネント所有するTransform.
    Transform _trAnim;

    // プレハブでインスタンス化した最上位のGameObject.
    GameObject _goInstRoot;

    // プレハブでインスタンス化した最上位のTransform.
    Transform _trInstRoot;

    // 子階層のすべてのRendererコンポーネントリスト.
    Renderer[] _renderers;

    // Sprite #part インスタンスディクショナリ.
    Dictionary<SpritePart.E_PART_TYPE, SpritePart.PART_INFO> _dicPartInst;


    //==========================================================================================================================================
    // 構築者
    //

    /// <summary>構造物情報からインスタンス化するほか, アニメーションインスタンスを保管.</summary>
    protected SpriteDataPack(SpriteInfo si, SpriteAnimator sa, Animation anim, SpriteLinker spriteLinker, Shader shader4Sprite, bool bLobbyChar)
    {
        // SpriteInfoインスタンスを保管.
        _spriteInfo = si;

        // SpriteAnimatorインスタンスを保管.
        _spriteAnim = sa;

        // Animationコンポーネント所有するTransformを保管.
        _trAnim = anim.transform;

        // GameObject, Transformを保管.
        _goInstRoot = si.cachingGO;
        // The root GameObject and Transform come from the SpriteInfo's own object, which may be a
        // child of the Transform that was passed to CreateSpriteDataPack.
        _trInstRoot = si.cachingTR;

        // 子階層のRendererコンポーネントを探して保管.
        _renderers = _trAnim.GetComponentsInChildren<Renderer>();


        // モデルの高さ比率.
        float fModelToHeightRatio = 1.0f;

        // SpriteLinkerがあればMaterialを差し替える.
        if (spriteLinker != null && _renderers != null)
        {
            // Renderers are collected only under the Animation's transform, so renderers elsewhere
            // in the prefab are neither re-materialed nor recolored later.
            spriteLinker.ReplaceMaterials(_renderers);
        }


        // 初期スケールを調整.
        _spriteInfo.AdjustInitScale(fModelToHeightRatio);


        // キャラクターSpriteを制御するRootのLocal座標決める.
        _trAnim.localPosition = Vector3.zero;

        // Forward init。
        _trAnim.localRotation = Quaternion.Euler(0f, _spriteInfo.adjustDirRotY, 0f);

        // キャラクターSpriteを制御するRootのスケール値を設定.
        ApplyInitScale();


        // Sprite装着可能なパーツを生成.
        SpritePart.InitParts(_spriteInfo, spriteLinker, _trAnim, out _dicPartInst);


        // シェーダー指定時はすべてのMaterialのシェーダーを差し替える.
        if (shader4Sprite != null)
        {
            // _renderers was captured as an array before InitParts ran, so only renderers that
            // existed at that point get the replacement shader.
            foreach (Renderer ren in _renderers)
            {
                foreach (Material mat in ren.materials)
                {
                    // Renderer.materials yields this renderer's own material instances, so the
                    // shader change stays on this sprite.
                    mat.shader = shader4Sprite;
                }
            }
        }
    }


    //==========================================================================================================================================
    // プロパティ
    //

    // プレハブでインスタンス化した最上位のTransformを取得.
    public Transform trInstRoot { get { return _trInstRoot; } }
    public SpriteInfo spriteInfo { get { return _spriteInfo; } }
    public Transform trAnimator { get { return _trAnim; } }
    public Renderer[] renderers { get { return _renderers; } }

    /// <summary>
    /// Computed by SpriteInfo on every read rather than cached here.
    /// </summary>
    public float spriteRadius
    {
        get { return _spriteInfo.GetSpriteRadius(); }
    }

    public bool isFixedInTheGround
    {
        get { return _spriteInfo.isFixedInTheGround; }
    }

    /// <summary>
    /// Dereferences the animator with no null check, so reading it after Destroy fails.
    /// </summary>
    public bool isAniPlaying
    {
        get { return _spriteAnim.isAniPlaying; }
    }


    //==========================================================================================================================================
    // メソッド
    //

    // static
    //========================================================================================================
    // プレハブでインスタンス化したRootのTransformからSpriteに関するインスタンスを生成する.
    // - shader4Sprite: Spriteのレンダリング時に使用するシェーダー. nullはShader変更なしに使用する.
    // - sdp: 戻り値がfalseであれば nullが返る.
    public static bool CreateSpriteDataPack(Transform trInstRoot, SpriteLinker spriteLinker, Shader shader4Sprite, bool bLobbyChar, out SpriteDataPack sdp)
    {
        // The result stays false and sdp stays null unless the SpriteInfo lookup, the Animation
        // lookup and animator creation all succeed.
        bool ret = false;
        sdp = null;


        // ルートからSpriteInfoコンポーネントを取得.
        SpriteInfo si = trInstRoot.GetComponent<SpriteInfo>();

        // ルートになければ子階層から取得.
        if (si == null)
        {
            si = trInstRoot.GetComponentInChildren<SpriteInfo>();
        }


        if (si != null)
        {
            // Animationコンポーネントを探す.
            Animation anim = trInstRoot.GetComponentInChildren<Animation>();

            // The Animation is searched from trInstRoot's whole subtree, independently of where
            // the SpriteInfo was found.
            if (anim != null)
            {
                // Spriteアニメーション機能を処理するインスタンスを生成する.
                SpriteAnimator sa = SpriteAnimator.CreateSpriteAnimator(si, spriteLinker, anim);

                if (sa != null)
                {
                    // On any failure no GameObject is destroyed here; SpriteLib.create destroys
                    // the instance when this returns false.
                    sdp = new SpriteDataPack(si, sa, anim, spriteLinker, shader4Sprite, bLobbyChar);
                    ret = true;
                }
            }
        }

        return ret;
    }


    /// <summary>
    /// Releases the animator and each part's data and drops every reference, but it does not
    /// destroy the scene objects. Most members dereference these fields, so nothing else should be
    /// called afterwards.
    /// </summary>
    public virtual void Destroy()
    {
        _spriteInfo = null;

        if (_spriteAnim != null)
        {
            _spriteAnim.Destroy();
            _spriteAnim = null;
        }

        _trAnim = null;
        _goInstRoot = null;
        _trInstRoot = null;
        _renderers = null;

        // The parts dictionary is cleared as well as nulled, so a second call skips this block.
        if (_dicPartInst != null)
        {
            foreach (KeyValuePair<SpritePart.E_PART_TYPE, SpritePart.PART_INFO> kv in _dicPartInst)
            {
                SpritePart.PART_INFO partInfo = kv.Value;
                partInfo.CleanUp();
            }

            _dicPartInst.Clear();
            _dicPartInst = null;
        }
    }


    /// <summary>Sprite GameActive状態反映.</summary>
    public virtual void SetActive(bool bActive)
    {
        // The whole instance root is toggled, including parts under it.
        _goInstRoot.SetActive(bActive);
    }


    /// <summary>Spriteのルートの親Transformを設定し、ローカル座標を初期化する.</summary>
    public void SetParent(Transform trParent)
    {
        // Reparenting also resets the root's local position, rotation and scale, so any scale set
        // earlier by SetScale is lost.
        _trInstRoot.parent = trParent;
        _trInstRoot.localPosition = Vector3.zero;
        _trInstRoot.localRotation = Quaternion.identity;
        _trInstRoot.localScale = Vector3.one;
    }


    /// <summary>キャラクターSpriteを制御するRootのスケール値を設定.</summary>
    void ApplyInitScale()
    {
        // Spriteスケール.
        float spriteScale = _spriteInfo.GetInitScale();

        // Only X is multiplied by adjustDirScaleX. For example, with an initial scale of 1.5 and
        // adjustDirScaleX of -1, the local scale becomes (-1.5, 1.5, 1.5), mirroring the sprite
        // horizontally.
        _trAnim.localScale = new Vector3(_spriteInfo.adjustDirScaleX * spriteScale, spriteScale, spriteScale);
    }


    public void ApplyRawScale()
    {
        // Keeps only the direction factor on X and drops the initial scale, leaving Y and Z at 1.
        _trAnim.localScale = new Vector3(_spriteInfo.adjustDirScaleX, 1.0f, 1.0f);
    }


    /// <summary>キャラクターSpriteを制御するRootのスケール値を設定(UI上での調整値適用).</summary>
    public void ApplyAdjustScaleOnUI()
    {
        // Spriteスケールに適用する倍率.
        float spriteScale = _spriteInfo.GetInitScale() * _spriteInfo.GetAdjustScaleOnUI();

        // For example, an initial scale of 2 and a UI factor of 0.5 give 1, so X becomes
        // adjustDirScaleX and Y and Z become 1.
        _trAnim.localScale = new Vector3(_spriteInfo.adjustDirScaleX * spriteScale, spriteScale, spriteScale);
    }


    /// <summary>地面でキャラクター絵をカットする位置のYオフセットを取得する.</summary>
    public bool GetGroundCullOffsetY(out float offsetY)
    {
        // When ground culling is off, offsetY is 0 and the result is false, so callers should
        // check the return value before using the offset.
        if (!_spriteInfo.useGroundCull)
        {
            offsetY = 0;
            return false;
        }

        offsetY = _spriteInfo.GetGroundCullOffsetY();
        return true;
    }


    /// <summary>すべてのRendererコンポーネントの描画順序を決める.</summary>
    public void SetRendererSortingOrder(int nSortOrder)
    {
        // The main renderers and each part's renderers both receive the same order value.
        if (_renderers != null)
        {
            foreach (Renderer rend in _renderers)
            {
                rend.sortingOrder = nSortOrder;
            }
        }


        if (_dicPartInst != null)
        {
            foreach (KeyValuePair<SpritePart.E_PART_TYPE, SpritePart.PART_INFO> kv in _dicPartInst)
            {
                SpritePart.PART_INFO partInfo = kv.Value;

                // Sprite #part 別レンダリング順序指定.
                partInfo.SetRenderSortingOrder(nSortOrder);
            }
        }
    }


    /// <summary>打撃判定コライダーの半径を返す.</summary>
    public float GetColliderRadius()
    {
        return _spriteInfo.GetColliderRadius();
    }


    /// <summary>Spriteを構成するパーツのParticleSystemスケールを変更.</summary>
    public void AdjustPartsParticleSystemScale(float scale)
    {
        if (_dicPartInst != null)
        {
            foreach (KeyValuePair<SpritePart.E_PART_TYPE, SpritePart.PART_INFO> kv in _dicPartInst)
            {
                SpritePart.PART_INFO partInfo = kv.Value;
                partInfo.AdjustPartsParticleSystemScale(scale);
            }
        }
    }


    /// <summary>ローカル境界情報(上端, 中心, 足元)を計算する.</summary>
    public void CalcLocalBoundaryInfo(float charScale, ref SpriteCharScene.LOCAL_BOUNDARY_INFO localBound)
    {
        // SpriteInfo fills five fields of the caller's struct in place through out parameters.
        _spriteInfo.CalcLocalBoundaryInfo(charScale, out localBound.topX, out localBound.topY, out localBound.centerX, out localBound.centerY, out localBound.bottomY);
    }


    /// <summary>ルートのスケールを変更.</summary>
    public void SetScale(float scale)
    {
        // Scales the instance root uniformly; the animated transform's own scale set by
        // ApplyInitScale multiplies on top of this.
        _trInstRoot.localScale = new Vector3(scale, scale, scale);
    }


    /// <summary>
    /// Writes the color into every material of every collected renderer that has the property, and
    /// skips materials without it.
    /// </summary>
    private void setShaderVariable(string varName, ref Color color)
    {
        if (_renderers == null)
        {
            return;
        }

        // メッシュのすべての Material変更する.
        foreach (Renderer ren in _renderers)
        {
            // すでに削除されているRendererに対する安全装置.
            if (ren == null)
            {
                // Unity objects that were destroyed compare equal to null here.
                Debug.LogWarning("SpriteDataPack.setShaderVariable(Color) - renderer has been destroyed!!");
                // Dropping the whole list disables all later color and float updates for this
                // pack, because they return at the null check. Renderers handled earlier in this
                // loop keep the new value.
                _renderers = null;
                break;
            }

            foreach (Material mat in ren.materials)
            {
                if (mat.HasProperty(varName))
                {
                    mat.SetColor(varName, color);
                }
            }
        }
    }


    /// <summary>
    /// Float counterpart of the color overload, with the same destroyed-renderer handling.
    /// </summary>
    private void setShaderVariable(string varName, float value)
    {
        if (_renderers == null)
        {
            return;
        }

        // メッシュのすべての Material変更する.
        foreach (Renderer ren in _renderers)
        {
            // すでに削除されているRendererに対する安全装置.
            if (ren == null)
            {
                Debug.LogWarning("SpriteDataPack.setShaderVariable(float) - renderer has been destroyed!!");
                _renderers = null;
                break;
            }

            foreach (Material mat in ren.materials)
            {
                if (mat.HasProperty(varName))
                {
                    mat.SetFloat(varName, value);
                }
            }
        }
    }


    /// <summary>
    /// Activates the pack first, then reparents it, which also resets its local transform, and then
    /// starts Idle without a cross-fade.
    /// </summary>
    public void SetUse(Transform trUseParent)
    {
        SetActive(true);
        SetParent(trUseParent);
        Anim_Play(SpriteAniName.E_TYPE.Idle, false, false);
    }


    /// <summary>
    /// Returns the shader values to neutral (white tint, clear additive color, ground-cut 0) so
    /// that the next user of this pooled pack starts clean.
    /// </summary>
    public void SetUnuse(Transform trUnuseParent)
    {
        SetParent(trUnuseParent);
        SetActive(false);
        Color colorSprite = Color.white;
        Color colorAdditive = Color.clear;
        SetSpriteColor(ref colorSprite);
        SetAdditiveColor(ref colorAdditive);
        SetGroundCullNormalizedY(0f);
    }


    public void SetSpriteColor(ref Color color)
    {
        setShaderVariable(SPRITECHAR_SHADERVAR_SPRITE_COLOR, ref color);
    }


    public void SetAdditiveColor(ref Color color)
    {
        setShaderVariable(SPRITECHAR_SHADERVAR_ADDITIVE_COLOR, ref color);
    }


    public void SetGroundCullNormalizedY(float uiPosY)
    {
        setShaderVariable(SPRITECHAR_SHADERVAR_GROUND_CULL_NORMALIZED_Y, uiPosY);
    }


    /// <summary>キャラクターが押されたかどうかをpicking circlesで判断する.</summary>
    bool hitTestPickingCircles(ref Vector2 vPickPos, float charScale, Transform trSprite)
    {
        // Returns true at the first circle that both converts and contains the point; circles
        // whose CalcToRTC returns false are skipped.
        bool ret = false;

        // 検査するCircleの個数.
        int nCount = _spriteInfo.pickingCircles.Count;

        if (nCount > 0)
        {
            // A single circle object is reused and overwritten on each iteration.
            RealtimeCircle2D realCircle = new RealtimeCircle2D();

            // ワールド上のスケール倍率.
            float cameraInvScale = trSprite.lossyScale.x;

            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                SpriteInfo.CIRCLE_INFO ci = _spriteInfo.pickingCircles[nIndex];

                if (ci.CalcToRTC(ref realCircle, charScale, cameraInvScale))
                {
                    if (realCircle.PickingTest(ref vPickPos))
                    {
                        ret = true;
                        break;
                    }
                }
            }
        }

        return ret;
    }


    /// <summary>
    /// Builds one circle at the sprite's foot and tests the point against it; the result is false
    /// when the bottom picking circle is disabled.
    /// </summary>
    bool hitTestPickingBottomCircle(ref Vector2 vPickPos, float charScale, Transform trSprite, float localCenterX, float localBottomY)
    {
        bool ret = false;

        if (_spriteInfo.useBottomPickingCircle)
        {
            RealtimeCircle2D circleInfo = new RealtimeCircle2D();
            // The radius comes from the same getter that the bottom damage circle uses.
            circleInfo.radius = _spriteInfo.GetBottomDamageCircleRadius(charScale);
            circleInfo.center = trSprite.position;
            circleInfo.center.x += localCenterX;
            // Adding the radius puts the circle's lowest edge at bottomY plus the offset. For
            // example, with position y 0, bottomY -1, offset 0.2 and radius 0.5, the center y is
            // -0.3 and the lowest edge is -0.8.
            circleInfo.center.y += localBottomY + _spriteInfo.GetBottomPickingCircleOffsetY(charScale) + circleInfo.radius;

            if (circleInfo.PickingTest(ref vPickPos))
            {
                ret = true;
            }
        }

        return ret;
    }


    /// <summary>
    /// Tests the picking circles first; the bottom circle is tried only when none of them hit.
    /// </summary>
    public bool HitTestPicking(ref Vector2 vPickPos, float charScale, Transform trSprite)
    {
        bool ret = hitTestPickingCircles(ref vPickPos, charScale, trSprite);

        if (!ret && _spriteInfo.useBottomPickingCircle)
        {
            float localCenterX = _spriteInfo.CalcLocalSimpleCenterX();  // ローカル中心X.
            // The foot position is recomputed from SpriteInfo here, unlike UpdateDamageCircle,
            // which takes it from the caller's boundary struct.
            float localBottomY = _spriteInfo.CalcLocalSimpleBottomY(charScale);    // ローカル足元Y.

            ret = hitTestPickingBottomCircle(ref vPickPos, charScale, trSprite, localCenterX, localBottomY);
        }

        return ret;
    }


    /// <summary>キャラクターダメージ判定をする Circlesにデータを入れる. </summary>
    public void UpdateDamageCircle(float charScale, Transform trSprite, ref SpriteCharScene.LOCAL_BOUNDARY_INFO localBound, ref List<RealtimeCircle2D> out_dcList)
    {
        // Does nothing when the pack was destroyed or no list was given.
        if (_spriteInfo == null || out_dcList == null)
        {
            return;
        }


        // すでにデータが入っていれば何もしない.
        if (out_dcList.Count > 0)
        {
            // A non-empty list counts as already filled, so callers must clear it to get fresh
            // circles.
            return;
        }


        int nCount = _spriteInfo.damageCircles.Count;

        if (nCount > 0)
        {
            float cameraInvScale = trSprite.lossyScale.x; // ワールド上のスケール倍率

            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                SpriteInfo.CIRCLE_INFO ci = _spriteInfo.damageCircles[nIndex];

                // Circles without a center node are skipped.
                if (ci.center.node != null)
                {
                    RealtimeCircle2D rc = new RealtimeCircle2D();
                    // The result of CalcToRTC is not checked here, so the circle is added whatever
                    // it returns.
                    ci.CalcToRTC(ref rc, charScale, cameraInvScale);
                    out_dcList.Add(rc);
                }
            }
        }


        if (_spriteInfo.useBottomDamageCircle)
        {
            // Character足元の位置から作るCircleデータ.
            RealtimeCircle2D rc = new RealtimeCircle2D();
            rc.radius = _spriteInfo.GetBottomDamageCircleRadius(charScale);
            rc.center = trSprite.position;
            rc.center.x += localBound.centerX;
            // Uses the same placement rule as the bottom picking circle, but with the damage
            // offset and the caller's localBound values.
            rc.center.y += localBound.bottomY + _spriteInfo.GetBottomDamageCircleOffsetY(charScale) + rc.radius;

            out_dcList.Add(rc);
        }
    }


    /// <summary>
    /// This and the Anim_ and Ani_ members below forward straight to the SpriteAnimator without
    /// null checks.
    /// </summary>
    public void Anim_SetListener(SpriteChar listener)
    {
        _spriteAnim.SetAniEventListener(listener);
    }


    public bool Anim_IsValid(SpriteAniName.E_TYPE eAniName)
    {
        return _spriteAnim.IsValid(eAniName);
    }


    public bool Anim_Play(SpriteAniName.E_TYPE eAniName, bool bCrossFade, bool isDamageOrHitPieceMotion)
    {
        return _spriteAnim.Play(eAniName, bCrossFade, isDamageOrHitPieceMotion);
    }


    public bool Ani_IsLinkedMotionPlaying()
    {
        return _spriteAnim.IsLinkedPlaying();
    }


    public float Ani_PlayLinkedMotionEnd()
    {
        return _spriteAnim.PlayLinkedMotionEnd();
    }


    public void Anim_UpdateEvent()
    {
        _spriteAnim.Update();
    }


    public void Anim_SetSpeed(float speed)
    {
        _spriteAnim.SetSpeed(speed);
    }


    public void Anim_ResetSpeed()
    {
        _spriteAnim.ResetSpeed();
    }


    public void Anim_Pause()
    {
        _spriteAnim.Pause();
    }


    public void Anim_Resume()
    {
        _spriteAnim.Resume();
    }


    public void Anim_Stop()
    {
        _spriteAnim.Stop();
    }


    public void Anim_StopAndResetFrame()
    {
        _spriteAnim.StopAndResetFrame();
    }


    public void Anim_SetTimedPause(float timePaused)
    {
        _spriteAnim.SetTimedPause(timePaused);
    }


    public void Anim_CancelTimedPause()
    {
        _spriteAnim.CancelTimedPause();
    }


    /// <summary>スキル動作のフェードアウト終了時間を返す.</summary>
    public float Anim_GetSkillFadeOutEndTime(bool bAddLoopTime)
    {
        return _spriteAnim.GetSkillFadeOutEndTime(bAddLoopTime);
    }


    public float Anim_GetTotalTime()
    {
        return _spriteAnim.GetTotalTime();
    }


    public float Anim_GetTotalTime(SpriteAniName.E_TYPE eAniName)
    {
        return _spriteAnim.GetTotalTime(eAniName);
    }


    public float Anim_GetRemainTime()
    {
        return _spriteAnim.GetRemainTime();
    }


    /// <summary>
    /// Reparenting first resets the root, then its X scale becomes dirScaleX, for example -1 to
    /// mirror. The animated transform gets the raw scale, so the initial scale is not applied
    /// during the effect.
    /// </summary>
    public void OnCineBattleCryEfxStart(Transform trParent, float dirScaleX)
    {
        SetParent(trParent);
        trInstRoot.localScale = new Vector3(dirScaleX, 1f, 1f);
        // 演出中は初期スケールを適用しない.
        ApplyRawScale();
    }


    /// <summary>
    /// Reparenting resets the root scale to one, and the initial scale on the animated transform is
    /// restored.
    /// </summary>
    public void OnCineBattleCryEfxFinish(Transform trParent)
    {
        SetParent(trParent);
        ApplyInitScale();
    }


    public void OnCineBattleCryEfxForceQuitByUI()
    {
        // The force-quit reaches the animator only while an animation is playing.
        if (_spriteAnim.isAniPlaying)
        {
            _spriteAnim.OnCineBattleCryEfxForceQuitByUI();
        }
    }
}
