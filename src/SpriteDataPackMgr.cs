/*
 * Pools instantiated character sprites per integer ID, so each prefab is loaded once and its
 * instances are reused. A singleton component is created lazily on a DontDestroyOnLoad GameObject
 * and holds one SpriteLib per ID. Each SpriteLib keeps the prefab, its SpriteLinker, a queue of
 * idle SpriteDataPacks and the state of the optional cinematic battle-cry effect. Get takes an
 * idle pack or instantiates one and puts it in use under the given parent, while UnGet resets it
 * and queues it again under the manager's transform. The effect prefab is loaded during preload or
 * when the option is switched on, and it is handed out once per load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;


//==============================================================================================
// class SpriteDataPackMgr
//
// - 一度使用した Sprite関連メモリデータはloadに時間がかかるので メモリ上に保持して使いまわしする.
//==============================================================================================
public class SpriteDataPackMgr : CachingMonoBehaviour
{
    /// <summary>
    /// All cached data for one ID: the prefab, its linker, the idle packs and the battle-cry effect
    /// state.
    /// </summary>
    class SpriteLib
    {
        public string               prefabName;
        public SpriteLinker         spriteLinker;
        public GameObject           prefab;
        /// <summary>
        /// Because this is a struct stored in a field, calling its methods on the field changes the
        /// stored state in place.
        /// </summary>
        CineBattleCryData           cineBattleCryData;

        //----------------------------------------------------------------------------------------------------
        // 再利用するSpriteに関するインスタンスと, Spriteを表現するのに必要なメモリデータリスト.
        // - Get() で取り出されていない余っているメモリデータ.
        //----------------------------------------------------------------------------------------------------
        public Queue<SpriteDataPack> queReusable;

        public SpriteLib(string name, SpriteLinker linker, GameObject goPrefab)
        {
            this.prefabName = name;
            this.spriteLinker = linker;
            this.prefab = goPrefab;
            this.cineBattleCryData.Clear();
            this.queReusable = new Queue<SpriteDataPack>();
        }

        // プレハブからインスタンス生成.
        SpriteDataPack create(Shader shader4Sprite, bool bLobbyChar)
        {
            SpriteDataPack ret = null;

            if (prefab != null)
            {
                // プレハブ情報をもとにインスタンス生成.
                GameObject goInst = GameObject.Instantiate(prefab) as GameObject;

                // When the prefab lacks the needed components, the fresh instance is destroyed at
                // once and null is returned.
                if (!SpriteDataPack.CreateSpriteDataPack(goInst.transform, spriteLinker, shader4Sprite, bLobbyChar, out ret))
                {
                    GameObject.DestroyImmediate(goInst);
                    goInst = null;
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds one pack, parks it inactive under the manager and queues it, then preloads its
        /// sounds. It records whether the BattleCryCine motion exists and passes the prefab name
        /// only when the effect load was requested; otherwise only the motion flag is stored.
        /// </summary>
        public void Preload(Transform trMgr, Shader shader4Sprite, bool bReqLoadBattleCryEfx, bool useCineBattleCry)
        {
            SpriteDataPack sdp = create(shader4Sprite, false);

            if (sdp != null)
            {
                sdp.SetParent(trMgr);
                sdp.SetActive(false);

                queReusable.Enqueue(sdp);

                // Spriteのサウンドリソースをあらかじめload.
                SoundManager.instance.LoadSpriteFx(sdp);

                cineBattleCryData.SetData(
                    sdp.Anim_IsValid(SpriteAniName.E_TYPE.BattleCryCine),
                    bReqLoadBattleCryEfx ? prefabName : null,
                    useCineBattleCry);
            }
        }

        public void PreloadBattleCryEfx(bool useCineBattleCry)
        {
            cineBattleCryData.PreloadEfx(prefabName, useCineBattleCry);
        }

        /// <summary>
        /// Idle packs leave in first-in, first-out order. The shader and lobby flag matter only
        /// when a new pack must be created, and the returned pack is not activated here.
        /// </summary>
        public SpriteDataPack Get(Shader shader4Sprite, bool bLobbyChar)
        {
            SpriteDataPack ret = null;

            if (queReusable.Count > 0)
            {
                ret = queReusable.Dequeue();
            }
            else
            {
                ret = create(shader4Sprite, bLobbyChar);
            }

            return ret;
        }

        /// <summary>
        /// The queue does not check for duplicates, so a pack must be returned only once or it
        /// would be handed out twice.
        /// </summary>
        public void UnGet(SpriteDataPack sdp, Transform trParent)
        {
            sdp.SetUnuse(trParent);
            queReusable.Enqueue(sdp);
        }

        public bool IsEnableCineBattleCry()
        {
            return cineBattleCryData.IsEnableCineBattleCry();
        }

        public bool OnUseCineBattleCryOptionChanged(bool useCineBattleCry)
        {
            // With the option off this returns false without loading anything.
            return useCineBattleCry ? cineBattleCryData.OnUseCineBattleCryOptionChanged(prefabName) : false;
        }

        public CineBattleCryEfxInst UseCineBattleCryEfx()
        {
            return cineBattleCryData.UseCineBattleCryEfx();
        }

        public void SkipCineBattleCryEfx()
        {
            cineBattleCryData.SkipCineBattleCryEfx();
        }

        /// <summary>
        /// Pooled packs are not destroyed here; idle ones sit under the manager's transform and go
        /// away when its GameObject is destroyed.
        /// </summary>
        public void CleanUp()
        {
            spriteLinker = null;
            prefab = null;
            cineBattleCryData.Clear();
            queReusable.Clear();
        }

        /// <summary>
        /// isMotionValid records whether the character has the BattleCryCine motion, isReqLoad
        /// marks a load that was requested but deferred, and prefabEfx holds the loaded effect
        /// prefab.
        /// </summary>
        struct CineBattleCryData
        {
            public void Clear()
            {
                isReqLoad = false;
                isMotionValid = false;
                prefabEfx = null;
            }

            // モーションの有無を記録し, プレハブ名が渡されればエフェクトをpreloadする.
            public void SetData(bool bValidMotion, string charPrefabName, bool useCineBattleCry)
            {
                isMotionValid = bValidMotion;

                if (charPrefabName != null)
                {
                    PreloadEfx(charPrefabName, useCineBattleCry);
                }
            }

            //--------------------------------------------------------------------------------------------------------
            // モーションが有効ならload要求を記録し, オプションが有効なときだけ実際にloadする.
            //--------------------------------------------------------------------------------------------------------
            public void PreloadEfx(string charPrefabName, bool useCineBattleCry)
            {
                // Without the motion, nothing is requested or loaded.
                if (!isMotionValid)
                {
                    return;
                }

                // While the option is off, the request stays pending so that turning the option on
                // later can load the effect.
                isReqLoad = true;

                if (useCineBattleCry)
                {
                    CineBattleCryEfxMgr.Preload();

                    loadEfx(charPrefabName);
                }
            }

            void loadEfx(string charPrefabName)
            {
                prefabEfx = SpriteDataPackMgr.LoadCharCineBattleCryEfx(charPrefabName);
                // The request is cleared even when the load returns null, so an option change does
                // not retry a failed load.
                isReqLoad = false;
            }

            public bool IsEnableCineBattleCry()
            {
                return prefabEfx != null;
            }

            public bool OnUseCineBattleCryOptionChanged(string charPrefabName)
            {
                // Loads only a pending request that has not yet produced a prefab.
                if (isReqLoad && prefabEfx == null)
                {
                    loadEfx(charPrefabName);
                }

                return IsEnableCineBattleCry();
            }

            public CineBattleCryEfxInst UseCineBattleCryEfx()
            {
                CineBattleCryEfxInst efxInst = CineBattleCryEfxInst.Create(prefabEfx);
                // Each load serves one use; after it, IsEnableCineBattleCry is false until
                // PreloadEfx runs again.
                prefabEfx = null;
                isReqLoad = false;
                return efxInst;
            }

            public void SkipCineBattleCryEfx()
            {
                isReqLoad = false;
                prefabEfx = null;
            }

            private bool isReqLoad;
            private bool isMotionValid;
            private GameObject prefabEfx;
        }
    }

    private Shader                              _shader4Sprite;
    /// <summary>
    /// Stays false until OnLoadStageObject or an option change sets it.
    /// </summary>
    private bool                                _useCineBattleCry;
    /// <summary>
    /// Entries are added only for IDs whose prefab loaded, so a failing ID is retried on each
    /// preload or get.
    /// </summary>
    private Dictionary<int, SpriteLib>          _dicSpriteLib = new Dictionary<int, SpriteLib>();


    //==========================================================================================================================================
    // 唯一のインスタンス.
    //
    static SpriteDataPackMgr This = null;


    //==========================================================================================================================================
    // メソッド
    //

    // static
    //========================================================================================================
    // Sprite専用シェーダーload.
    public static Shader LoadCharSpriteShader()
    {
        return Shader.Find(SpriteDataPack.SPRITECHAR_SHADER);
    }


    // static
    //========================================================================================================
    // Sprite専用プレハブload.
    public static GameObject LoadCharSpritePrefab(string prefabName)
    {
        // プレハブが存在するパスを作る.
        StringBuilder sbPath = new StringBuilder();
        // With a prefab name X, the path is "Prefab/Char_3D/X/X".
        sbPath.AppendFormat("Prefab/Char_3D/{0}/{0}", prefabName);

        // プレハブ情報load.
        return SR_Global.Resource_Load_Test(sbPath.ToString()) as GameObject;
    }


    // static
    //========================================================================================================
    public static GameObject LoadCharSpritePrefab(string prefabName, out SpriteLinker spriteLinker)
    {
        // When the loaded prefab has a SpriteLinker, the linker's prefab is returned in its place,
        // and the linker is handed back through the out parameter.
        spriteLinker = null;
        GameObject prefab = SpriteDataPackMgr.LoadCharSpritePrefab(prefabName);

        if (prefab != null)
        {
            // プレハブが所有するSpriteLinkerを取得.
            spriteLinker = prefab.GetComponent<SpriteLinker>();

            // linkerがあれば,
            if (spriteLinker != null)
            {
                // linkerが指すプレハブを返す.
                prefab = spriteLinker.prefab;
            }
        }


        return prefab;
    }


    // static
    //========================================================================================================
    static GameObject LoadCharCineBattleCryEfx(string prefabName)
    {
        StringBuilder sbPath = new StringBuilder();
        // Loads the effect from the character's folder, for example
        // "Prefab/Char_3D/X/CineBattleCry".
        sbPath.AppendFormat("Prefab/Char_3D/{0}/CineBattleCry", prefabName);
        return SR_Global.Resource_Load_Test(sbPath.ToString()) as GameObject;
    }


    // static
    //========================================================================================================
    static bool checkThis()
    {
        // The GameObject survives scene loads, and init loads the sprite shader once on creation.
        if (This == null)
        {
            GameObject objMgr = new GameObject("__SpriteDataPackMgr__");
            GameObject.DontDestroyOnLoad(objMgr);
            This = objMgr.AddComponent<SpriteDataPackMgr>();
            This.cachingTR.localPosition = Vector3.zero;

            This.init();
        }

        return This != null;
    }


    // static
    //========================================================================================================
    public static Shader GetSpriteShader()
    {
        return checkThis() ? This._shader4Sprite : null;
    }


    // static
    //========================================================================================================
    public static void UnLoad()
    {
        if (This != null)
        {
            // Destroy is deferred by Unity, but This is cleared at once, so the next checkThis
            // builds a fresh manager.
            GameObject.Destroy(This.cachingGO);
            This = null;
        }

        // The effect manager is unloaded even when no sprite manager exists.
        CineBattleCryEfxMgr.UnLoad();
    }

    // static
    //========================================================================================================
    public static void OnLoadStageObject()
    {
        if (checkThis())
        {
            This.onLoadStageObject();
        }
    }

    public static void Preload(int iPID, bool bLoadCineBattleCryEfx)
    {
        // Unlike Get, this does nothing until the manager exists, for example after
        // OnLoadStageObject or GetSpriteShader.
        if (This != null)
        {
            This.preloadData(iPID, bLoadCineBattleCryEfx);
        }
    }

    public static SpriteDataPack Get(int iPID, Transform trParent)
    {
        if (This == null)
        {
            checkThis();
        }

        // Packs obtained here are always created with the lobby flag off.
        return This != null ? This.getData(iPID, trParent, false) : null;
    }

    // static
    //========================================================================================================
    public static void UnGet(int iPID, SpriteDataPack sdp)
    {
        if (This != null)
        {
            // A pack whose ID has no library entry is neither reset nor queued.
            This.ungetData(iPID, sdp);
        }
    }

    public static void Attach(Transform tr)
    {
        if (This != null)
        {
            // Parenting under the manager keeps tr alive across scene loads along with the
            // manager's GameObject.
            tr.SetParent(This.cachingTR);
        }
    }

    public static bool IsExistCineBattleCryEfxData(int iPID)
    {
        // False when there is no manager, the option is off, the ID is unknown or no effect prefab
        // is loaded.
        return (This != null) ? This.isExistCineBattleCryEfxData(iPID) : false;
    }

    public static void OnOptionPopupClosed(bool useCineBattleCry)
    {
        if (This != null)
        {
            This.onUseCineBattleCryOptionChanged(useCineBattleCry);
        }
    }

    public static void PlayCineBattleCryEfx(ICharObj charObj, bool bPlayCineBattleCryEfx)
    {
        if (This != null)
        {
            This.playCineBattleCryEfx(charObj, bPlayCineBattleCryEfx);
        }
    }

    //========================================================================================================
    protected override void OnDestroy()
    {
        _shader4Sprite = null;

        if (_dicSpriteLib != null)
        {
            foreach (KeyValuePair<int, SpriteLib> kv in _dicSpriteLib)
            {
                SpriteLib spriteLib = kv.Value;
                // Each library drops its references; the pooled objects go away with this
                // GameObject's children.
                spriteLib.CleanUp();
            }

            _dicSpriteLib.Clear();
            _dicSpriteLib = null;
        }

        base.OnDestroy();
    }


    //==========================================================================================================================================
    // メソッド
    //

    void init()
    {
        _shader4Sprite = LoadCharSpriteShader();
    }

    SpriteLib createSpriteLib(int iPID)
    {
        SpriteLib spriteLib = null;
        string prefabName = Info_Manager.instance.Char.GetPrefabName(iPID);        
        // IDs with no prefab name get no entry.
        if (prefabName != null)
        {
            // Spriteプレハブ準備.
            SpriteLinker spriteLinker;
            GameObject goPrefab = LoadCharSpritePrefab(prefabName, out spriteLinker);

            if (goPrefab != null)
            {
                spriteLib = new SpriteLib(prefabName, spriteLinker, goPrefab);
                // Add would throw on a duplicate key, but both callers reach this only after
                // TryGetValue fails.
                _dicSpriteLib.Add(iPID, spriteLib);
            }
        }

        return spriteLib;
    }

    // Spriteのデータを事前に準備する.
    // ----------------------------------------------------------------------------------------
    void preloadData(int iPID, bool bLoadCineBattleCryEfx)
    {
        SpriteLib spriteLib;
        // A known ID only gets an effect preload and no extra pack; a new ID gets one pre-built
        // pack, plus the effect when requested.
        if (_dicSpriteLib.TryGetValue(iPID, out spriteLib))
        {
            if (bLoadCineBattleCryEfx)
            {
                spriteLib.PreloadBattleCryEfx(_useCineBattleCry);
            }
        }
        else
        {
            // Spriteコンテナ等を準備する.
            spriteLib = createSpriteLib(iPID);

            if (spriteLib != null)
            {
                spriteLib.Preload(cachingTR, _shader4Sprite, bLoadCineBattleCryEfx, _useCineBattleCry);
            }
        }
    }

    // ----------------------------------------------------------------------------------------
    SpriteDataPack getData(int iPID, Transform trParent, bool bLobbyChar)
    {
        SpriteDataPack ret = null;

        SpriteLib spriteLib;
        if (!_dicSpriteLib.TryGetValue(iPID, out spriteLib))
        {
            // Spriteコンテナ等を準備する.
            spriteLib = createSpriteLib(iPID);
        }

        if (spriteLib != null)
        {
            // The pack is put in use with SetUse, which activates it, reparents it and starts
            // Idle.
            ret = spriteLib.Get(_shader4Sprite, bLobbyChar);

            if (ret != null)
            {
                // 使用状態にしてParentを設定する.
                ret.SetUse(trParent);
            }
        }

        return ret;
    }


    // ----------------------------------------------------------------------------------------
    void ungetData(int iPID, SpriteDataPack sdp)
    {
        if (sdp == null)
        {
            return;
        }

        SpriteLib spriteLib;
        if (_dicSpriteLib.TryGetValue(iPID, out spriteLib))
        {
            spriteLib.UnGet(sdp, cachingTR);
        }
    }

    // ----------------------------------------------------------------------------------------
    bool isExistCineBattleCryEfxData(int iPID)
    {
        bool isExist = false;

        SpriteLib spriteLib;
        if (_useCineBattleCry && _dicSpriteLib.TryGetValue(iPID, out spriteLib))
        {
            isExist = spriteLib.IsEnableCineBattleCry();
        }

        return isExist;
    }

    void onLoadStageObject()
    {
        // Reads the option from the global option data at stage load.
        _useCineBattleCry = Info_Manager.instance.Option.useCineBattleCry;
    }

    void onUseCineBattleCryOptionChanged(bool useCineBattleCry)
    {
        // An unchanged value returns early without touching any library.
        if (_useCineBattleCry == useCineBattleCry)
        {
            return;
        }

        _useCineBattleCry = useCineBattleCry;

        int enableCount = 0;
        foreach (KeyValuePair<int, SpriteLib> kv in _dicSpriteLib)
        {
            // With the option off, each library returns false without loading, so the count stays
            // 0.
            if (kv.Value.OnUseCineBattleCryOptionChanged(_useCineBattleCry))
            {
                ++enableCount;
            }
        }

        // The effect manager is told the effect is enabled only when the option is on and at least
        // one library has an effect ready.
        CineBattleCryEfxMgr.OnOptionPopupClosed(_useCineBattleCry && (enableCount > 0));
    }

    void playCineBattleCryEfx(ICharObj charObj, bool bPlayCineBattleCryEfx)
    {
        SpriteLib spriteLib;

        // Characters whose ID has no library are ignored.
        if (!_dicSpriteLib.TryGetValue(charObj.GetPID(), out spriteLib))
        {
            return;
        }

        if (bPlayCineBattleCryEfx)
        {
            // エフェクトのインスタンスを受け取る.
            CineBattleCryEfxInst efxInst = spriteLib.UseCineBattleCryEfx();
            // The library's effect state was already cleared by UseCineBattleCryEfx, so a missing
            // instance is simply not played.
            if (efxInst == null)
            {
                return;
            }

            CineBattleCryEfxMgr.PlayCineBattleCryEfx(charObj, efxInst);
        }
        else
        {
            // Skipping drops both the loaded prefab and any pending request.
            spriteLib.SkipCineBattleCryEfx();
        }
    }
}
