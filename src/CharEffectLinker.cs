/*
 * Holds the serialized effect tables: one-shot base effects indexed by E_BASE_EFFECT, a lie-down
 * dust effect, wait-spawn effects per attribute, debuff effects per state type, and the sheep
 * prefabs. Init gives each table entry its own pool rooted at the manager's transform. The Play
 * and Use methods turn an enum or attribute into an array index and forward to that entry's pool,
 * and Unuse sends instances back. Attribute and state-type values are shifted down by one to index
 * their arrays. CleanUp releases every pool and nulls the tables, so a linker is finished once it
 * has run.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

//----------------------------------------------------------------------------------
/**
 * @class CharEffectLinker
 * @brief <pre>Character 전용 Effect 사용자(CharEffectInst variation 사용자) 매니저</pre>
 * @see  
 * @note 등록된 Effect 이펙트 를 사용합니다.
 * @date 2015.09.07
 */
//----------------------------------------------------------------------------------

public class CharEffectLinker : MonoBehaviour
{
    #region Define
    #region EffectData
    // CharEffectInst를 생성하는 정보, CharEffectResuableInstMgr<T> 하위 Mgr들이 사용 
    [System.Serializable]
    public class EffectData
    {
        #region Define
        /// <summary>
        /// 스킬 Attach Effect의 position type은 각 타입별고, 숙련도에 따른 추가 이펙트를 위해 isLerp 사용
        /// </summary>
        public enum E_POS_TYPE
        {
            /// <summary>
            /// NONE places the effect at the character's world position and never attaches or syncs
            /// it.
            /// </summary>
            NONE,
            TOP,
            CENTER,
            BOTTOM,
            GROUND,
            TOP_HUD,
        }
        #endregion

        public GameObject   prefab = null;
        public E_POS_TYPE   posType = E_POS_TYPE.GROUND;
        public bool         isSyncPos = false;      // 위치동기화하면, 아래 4가지 위치 설정외 무엇에도 Attach되지 않음.
        public bool         isAttachToChar = true;
        public Vector3      offset = Vector3.zero;
        public float        scale = 1.0f;
        public bool         isLoopEfx = false;  // true이면, ICharObj의 EffectPlayDone 갱신 처리가 되지 않아, 반복 연출합니다.
        public bool         isPreload = false;

        #region method
        /// <summary>
        /// isAttachToChar takes precedence over isSyncPos. When neither is set, the root's current
        /// world position is added once, so the effect stays where it spawned. trParent is left as
        /// the manager transform unless the effect attaches.
        /// </summary>
        void SetPosData(Transform trEffectRoot, ref Transform trParent, ref Transform trSyncPos, ref Vector3 posEffect)
        {
            if (isAttachToChar)
            {
                trParent = trEffectRoot;
            }
            else if (isSyncPos)
            { // 위치 동기화 대상으로 지정
                trSyncPos = trEffectRoot;
            }
            else
            {   // 타겟 캐릭에 Attach되지 않고, 장소에 Fix된다.
                posEffect += trEffectRoot.position;
            }
        }

        /// <summary>
        /// The position starts as offset times scale. For example, an offset of (0,2,0) with a
        /// scale of 1.5 gives (0,3,0). The result is local to the root when attached, a pure offset
        /// when synced, and a world position otherwise.
        /// </summary>
        public Vector3 GetAttachData(Transform trEffectInstMgr, ICharObj charObj, out Transform trParent, out Transform trSyncPos)
        {
            trParent = trEffectInstMgr;
            trSyncPos = null;

            Vector3 posEffect = offset * scale;

            switch (posType)
            {
                case E_POS_TYPE.NONE:
                    posEffect += charObj.trCharObj.position;
                    break;
                case E_POS_TYPE.TOP:
                    SetPosData(charObj.trEffectTopRoot, ref trParent, ref trSyncPos, ref posEffect);
                    break;
                case E_POS_TYPE.CENTER:
                    SetPosData(charObj.trEffectCenterRoot, ref trParent, ref trSyncPos, ref posEffect);
                    break;
                case E_POS_TYPE.BOTTOM:
                    SetPosData(charObj.trEffectBottomRoot, ref trParent, ref trSyncPos, ref posEffect);
                    break;
                case E_POS_TYPE.GROUND:
                    SetPosData(charObj.trEffectGroundRoot, ref trParent, ref trSyncPos, ref posEffect);
                    break;
                case E_POS_TYPE.TOP_HUD:
                    SetPosData(charObj.trEffectTopHudRoot, ref trParent, ref trSyncPos, ref posEffect);
                    break;
            }

            return posEffect;
        }

        public virtual void CleanUp()
        {
            // Only the prefab reference is dropped. Subclasses release their pools first.
            prefab = null;
        }
        #endregion // method
    } // class EffectData

    /// <summary>
    /// CharEffectInstPlayOnceMgr에 의해, 재활용 인스턴스를 반환합니다.
    /// </summary>
    [System.Serializable]
    public class ReusableEffectData : EffectData
    {
        /// <summary>
        /// This stays null when the prefab is missing, so Use returns null for such entries.
        /// </summary>
        CharEffectInstPlayOnceMgr _instMgr = null;

        public void Init(Transform trEffectInstMgr)
        {
            if (prefab == null)
            {
                return;
            }

            _instMgr = new CharEffectInstPlayOnceMgr(trEffectInstMgr, this);
            // Instances are created ahead of time only when isPreload is set. Otherwise the pool
            // fills on demand.
            if (isPreload)
            {
                _instMgr.Preload();
            }
        }

        public override void CleanUp()
        {
            if (_instMgr != null)
            {
                _instMgr.CleanUp();
                _instMgr = null;
            }
            base.CleanUp();
        }

        /// <summary>
        /// 연출 능력이 없는 오브젝트는 null이 반환합니다.
        /// </summary>
        public CharEffectInstPlayOnce Use(ICharObj charObj)
        {
            return (_instMgr == null) ? null : _instMgr.Get(charObj);
        }

        /// <summary>
        /// The instance is disabled before being handed back, so it leaves its parent and sync
        /// target behind. A null argument throws here whenever the pool exists.
        /// </summary>
        public void Unuse(CharEffectInstPlayOnce instPlayOnce)
        {
            if (_instMgr != null)
            {
                instPlayOnce.SetDisable();
                _instMgr.Unuse(instPlayOnce);
            }
        }
    }// class ReusableEffectData

    /// <summary>
    /// CharEffectInstLoopMgr에 의해, 재활용 인스턴스를 반환합니다. 
    /// </summary>
    [System.Serializable]
    public class DebuffEffectData : EffectData
    {
        CharEffectInstLoopMgr _instMgr = null;

        public void Init(Transform trEffectInstMgr)
        {
            // Unlike the reusable entries, this builds a pool even when prefab is null.
            _instMgr = new CharEffectInstLoopMgr(trEffectInstMgr, this);
        }

        public override void CleanUp()
        {
            if (_instMgr != null)
            {
                _instMgr.CleanUp();
                _instMgr = null;
            }
            base.CleanUp();
        }

        public CharEffectInst Use(ICharObj charObj)
        { 
            return (_instMgr == null) ? null : _instMgr.Get(charObj);
        }

        public void Unuse(CharEffectInst inst)
        {
            // Null is ignored. Otherwise the instance is returned to the pool or, when there is
            // none, destroyed.
            if (inst == null)
            {
                return;
            }

            if (_instMgr != null)
            {
                inst.SetDisable();
                _instMgr.Unuse(inst);
            }
            else
            {   // 에디터에서 Linker 없는 상황에서 단순 Destory만 수행해준다.
                Destroy(inst.gameObject);
            }
        }
    } // class DebuffEffectData
        #endregion // struct EffectData

    /// <summary>
    /// The member order defines each entry's index in _baseEffects. Inserting or reordering members
    /// shifts which serialized effect plays.
    /// </summary>
    public enum E_BASE_EFFECT // 쉬프를 제외하면 그냥 ReusableEffectData[] 형태로 개별로 효과가 정의될 이유가 없지만 관리의 편의상 타입을 추가했다.
    {
        Spawn,
        Shield,
        Special_Shield,
        Healing,
        TriggerPlay,
        Resurrection,
        Skill_Play,
        Critical_Effect,
        FootSmoke_Effect,
        Monster_Spawn_Casting,
        Use_Ability_Skill,
        CastLoop_Light,
        CastLoop_Dark,
        CastLoop_Wood,
        CastLoop_Fire,
        CastLoop_Water,
        BattleCry_Focus_Light,
        BattleCry_Focus_Dark,
        BattleCry_Focus_Wood,
        BattleCry_Focus_Fire,
        BattleCry_Focus_Water,
        Immunity_Physic_Shiled,
        Immunity_Magic_Shiled,
        Invincible_Hit_Effect,
        Reset_Summon_Card,
        Dead_CharObject_Light,      // 죽었을 때 나오는 이펙트, CharEffectInstMgr.BaseEffect_CardDead_Use(charObj)에서 순서를 보장합니다. 변경할 때 주의할 것!
        Dead_CharObject_Dark,
        Dead_CharObject_Nature,
        Dead_CharObject_Fire,
        Dead_CharObject_Water,
        Grave_Explotion,
        Dr_D_Skill_Effect,
    }
    #endregion Define

    #region 쉬프 Effect Instance 전용 관리 변수
    [HideInInspector]
    public GameObject _sheepPrefab = null;      // SheepPrefabData 형태
    [HideInInspector]
    public GameObject _sheepEffect = null;
    /// <summary>
    /// This is created on the first sheep transform play and reused afterwards.
    /// </summary>
    CharEffectInstPlayOnceWithPrefabMgr _sheepEffectInstMgr = null; // 두 프리팹을 바인딩하여 변신 요청과 Unuse 요청을 받는다.
    /// <summary>
    /// The queue is created on the first SheepGet. Until then, SheepReturn ignores returned sheep.
    /// </summary>
    Queue<SpriteDataPackSheep> _queReusableSheeps = null;
    #endregion // 쉬프 Effect Instance 전용 관리 변수

    #region 이펙트 인스턴스 등록 
    #region 캐릭터 행동에 따른 일회용 공용 이펙트
    [HideInInspector]
    public ReusableEffectData _lieDownDust = new ReusableEffectData();     // 캐릭터 누워질 때 사용
    #endregion // 캐릭터 행동에 따른 일회용 공용 이펙트
    #region 소환 대기 이펙트
    [HideInInspector]
    public ReusableEffectData[] _waitSpawn = new ReusableEffectData[(int)(Def.E_ATTRIBUTE.NUM-1)];
    #endregion // 소환 대기 이펙트

    #region 일회용 공용 이펙트, 인덱싱을 위해 배열로만 선언해  Element순서를 지정한다. 다른 테이블을 추가하지 않음을 모드한 선에서 최적화한 코드!
    [HideInInspector]
    public ReusableEffectData[] _baseEffects = new ReusableEffectData[NumBaseEffect];  // E_BASE_EFFECT 값만큼 동적화 됨([] 배열 주의)
    #endregion // 일회용 공용 이펙트

    #region 상태이상 효과
    [HideInInspector]
    public DebuffEffectData[] _debuffs = new DebuffEffectData[31]; // None을 제외한 상태이상 수
    #endregion
    #endregion // 이펙트 인스턴스 등록

    /// <summary>
    /// The enum members are counted through reflection on every call.
    /// </summary>
    public static int NumBaseEffect
    {
        get 
        { 
            return Enum.GetValues(typeof(E_BASE_EFFECT)).Length; 
        }
    }

    #region member method
    /// <summary>
    /// Every array slot must hold an object, since each one is initialized without a null check.
    /// </summary>
    public void Init(Transform trEffectInstMgr)
    {
        foreach (ReusableEffectData ef in _baseEffects)
        {
            ef.Init(trEffectInstMgr);
        }

        _lieDownDust.Init(trEffectInstMgr);

        foreach (ReusableEffectData ef in _waitSpawn)
        {
            ef.Init(trEffectInstMgr);
        }

        for (int i = 0, iMax = _debuffs.Length; i < iMax; ++i)
        {
            _debuffs[i].Init(trEffectInstMgr);
        }
    }

    /// <summary>
    /// Each table is emptied and set to null, and the sheep pool and queue are released. Play and
    /// Use calls are not meant to follow this.
    /// </summary>
    public void CleanUp()
    {
        if (_baseEffects != null)
        {
            for (int i=0, iMax=_baseEffects.Length; i<iMax; ++i)
            {
                _baseEffects[i].CleanUp();
            }
            _baseEffects = null;
        }

        if (_lieDownDust != null)
        {
            _lieDownDust.CleanUp();
            _lieDownDust = null;
        }

        if (_waitSpawn != null)
        {
            for (int i = 0, iMax = _waitSpawn.Length; i < iMax; ++i)
            {
                _waitSpawn[i].CleanUp();
            }
            _waitSpawn = null;
        }

        if (_debuffs != null)
        {
            for (int i = 0, iMax = _debuffs.Length; i < iMax; ++i)
            {
                _debuffs[i].CleanUp();
            }
            _debuffs = null;
        }
        
        if (_sheepEffectInstMgr != null)
        {
            _sheepEffectInstMgr.CleanUp();
            _sheepEffectInstMgr = null;
        }

        if (_queReusableSheeps != null)
        {
            _queReusableSheeps.Clear();
            _queReusableSheeps = null;
        }
    }

    #region 쉬프 이펙트 전용 메소드
    SpriteDataPackSheep SheepCreate(Transform trParent)
    {
        // This returns null when no sheep prefab is set. trParent plays no part in creation,
        // because SheepGet binds the parent through Reuse.
        if (_sheepPrefab == null)
        {
            return null;
        }

        SpriteDataPackSheep sheepInst = SpriteDataPackSheep.Create(_sheepPrefab);
        return sheepInst;
    }

    public SpriteDataPackSheep SheepGet(SpriteChar ownerCharSprite, Transform trParent)
    {
        if (_queReusableSheeps == null)
        {
            _queReusableSheeps = new Queue<SpriteDataPackSheep>(); ;
        }

        SpriteDataPackSheep sheepInst = null;
        // A queued sheep is reused first, and a new one is built only when the queue is empty.
        if (_queReusableSheeps.Count == 0)
        {
            sheepInst = SheepCreate(trParent);
        }
        else
        {
            sheepInst = _queReusableSheeps.Dequeue();
        }

        if (sheepInst != null)
        {
            // Both new and reused packs are bound to the owner sprite and parent here.
            sheepInst.Reuse(ownerCharSprite, trParent);
        }
        return sheepInst;
    }

    public void SheepReturn(SpriteDataPackSheep sheepInst, Transform trReusableParent)
    {
        if (_queReusableSheeps != null)
        {
            // The sheep is moved under the reusable parent before being queued for later SheepGet
            // calls.
            sheepInst.Unuse(trReusableParent);
            _queReusableSheeps.Enqueue(sheepInst);
        }
    }

    /// <summary>
    /// Sprite >> FBX로 바뀌는 이펙트
    /// </summary>
    public void SheepTransEffect_Play(Transform trEffectInstMgr, ICharObj charObj)
    {
        // Nothing plays without a sheep effect. The pool is created on the first play.
        if (_sheepEffect == null)
        {
            return;
        }

        if (_sheepEffectInstMgr == null)
        {
            _sheepEffectInstMgr = new CharEffectInstPlayOnceWithPrefabMgr(trEffectInstMgr, _sheepEffect);
        }

        _sheepEffectInstMgr.Use(charObj);
    }
    #endregion // 쉬프 이펙트 전용 메소드

    public void PlayLieDownDustEffect(ICharObj charObj)
    {
        _lieDownDust.Use(charObj);
    }
    
    public void PlayWaitSpawnEffect(ICharObj charObj)
    {
        // The attribute value minus one selects the slot, so a value of 0 becomes -1 and is
        // ignored, as is any value past the array.
        int iAttribute = (int)charObj.GetAttribute() - 1;
        if(iAttribute < 0 || iAttribute >= _waitSpawn.Length)
        {
            return;
        }
        
        _waitSpawn[iAttribute].Use(charObj);
    }

    public CharEffectInstPlayOnce PlayBaseEffect(E_BASE_EFFECT eType, ICharObj charObj)
    {
        // The enum value is used as the index without a range check.
        CharEffectInstPlayOnce instPlayOnce = _baseEffects[(int)eType].Use(charObj);

        return instPlayOnce;
    }
    public void UnplayBaseEffect(E_BASE_EFFECT eType, CharEffectInstPlayOnce instPlayOnce)
    {
        _baseEffects[(int)eType].Unuse(instPlayOnce);
    }

    // 상태이상 효과
    public CharEffectInst UseDebuffEffect(Info_Skill.eSTATE_TYPE eType, ICharObj charObj)
    {
        CharEffectInst inst = null;

        // A state-type value of 0 becomes -1 and is skipped, while value 1 uses slot 0.
        int iIndex = (int)eType-1;
        if (iIndex >= 0 && iIndex < _debuffs.Length)
        {
            inst = _debuffs[iIndex].Use(charObj);
        }
        return inst;
    }

    public void UnuseDebuffEffect(Info_Skill.eSTATE_TYPE eType, CharEffectInst ckEffect)
    {
        int iIndex = (int)eType-1;
        if (iIndex >= 0 && iIndex < _debuffs.Length)
        {
            _debuffs[iIndex].Unuse(ckEffect);
        }
        else if (ckEffect != null)
        {   // 에디터에서 Linker 없는 상황에서 단순 Destory만 수행해준다.
            // An out-of-range type has no pool to take the effect, so a non-null instance is
            // destroyed.
            Destroy(ckEffect.gameObject);
        }
    }
    #endregion method

    #region static method
    /// <summary>
    /// 캐릭터 애니에서 반복 캐스팅 상황일 때
    /// </summary>
    public static E_BASE_EFFECT GetCastLoop_BaseEffect(int charTableIndex)
    { 
        // Indexes 0 to 4 map to Light, Dark, Wood, Fire and Water in that order. Any other index
        // throws IndexOutOfRangeException, and the array is allocated on every call.
        E_BASE_EFFECT[] EFFECT_TYPE = {
                                         E_BASE_EFFECT.CastLoop_Light
                                        , E_BASE_EFFECT.CastLoop_Dark
                                        , E_BASE_EFFECT.CastLoop_Wood
                                        , E_BASE_EFFECT.CastLoop_Fire
                                        , E_BASE_EFFECT.CastLoop_Water
                                    }; 

        return EFFECT_TYPE[charTableIndex];
    }

    /// <summary>
    /// 캐릭터 애니에서 특수 스킬을 차지하는 포지션을 잡을 때 발광 이펙트
    /// </summary>
    public static E_BASE_EFFECT GetSkillFocus_BaseEffect(int charTableIndex)
    {
        // This uses the same 0 to 4 mapping and range rule as GetCastLoop_BaseEffect, applied to
        // the focus glow effects.
        E_BASE_EFFECT[] EFFECT_TYPE = {
                                         E_BASE_EFFECT.BattleCry_Focus_Light
                                        , E_BASE_EFFECT.BattleCry_Focus_Dark
                                        , E_BASE_EFFECT.BattleCry_Focus_Wood
                                        , E_BASE_EFFECT.BattleCry_Focus_Fire
                                        , E_BASE_EFFECT.BattleCry_Focus_Water
                                    }; 

        return EFFECT_TYPE[charTableIndex];
    }
    #endregion static method
}
