/*
 * Maps game-side sound keys to sound IDs (pids) and pids to audio clips. An enum value or computed
 * key selects a table entry, the entry yields one or more pids, and the raw table turns a pid into
 * a resource path under "Sound" for SR_Global to load. The raw, lobby BGM and UI tables are loaded
 * by OnPatchComplete and are not cleared by Data_Release, while the battle BGM and effect tables
 * follow the Data_Init/Data_Release cycle. So GetSoundPath and LoadAudioClip work only after
 * OnPatchComplete. Entries holding two pids are resolved through getRandomSelectPID, and the
 * preload helpers collect distinct pids into a caller's list.
 */
using UnityEngine;
using System.Collections.Generic;

public class Info_Sound : InfoType
{
    /// <summary>
    /// Member values are implicit (Login = 0 through Prologue = 9) and are cast to int as the lobby
    /// BGM table key, so reordering or inserting members changes which table entry each one
    /// selects.
    /// </summary>
    public enum E_BGM_LOBBY
    {
        Login,
        LobbyMain,
        MagicTraining,
        Adventure,
        Arena,
        SummonersWar,
        Daily,
        TestTower,
        Dungeon,
        Prologue,
    }

    /// <summary>
    /// Keyed the same way in the battle BGM table: Arena = 0 up to Ingame03 = 8.
    /// </summary>
    public enum E_BGM_BATTLE
    {
        Arena,
        SummonersWar,
        Daily,
        TestTower,
        Dungeon,
        IngameBoss,
        Ingame01,
        Ingame02,
        Ingame03,
    }

    /// <summary>
    /// Compared as int against Master_SoundUI.localType in GetUISounds; DontUnload = 0, LobbyOnly =
    /// 1, IngameOnly = 2.
    /// </summary>
    public enum E_UI_LOCAL_TYPE
    {
        DontUnload,
        LobbyOnly,
        IngameOnly,
    }

    /// <summary>
    /// Values are grouped into blocks of 100, each block restarting at an explicit number, so
    /// PopBigClose is 101 and EnterArena is 501; a UI table entry is found only under these
    /// numbers.
    /// </summary>
    public enum E_UI
    {
        Click,
        Close,
        Back,
        BattleReady,
        Select,
        Check,
        Quick,
        Deck,
        Tab,
        Question,
        Image,
        PageMove,
        SlidePage,
        SlideSummoner,

        PopBigOpen = 100,
        PopBigClose,
        PopSmallOpen,
        PopSmallClose,
        ChatOpen,
        ChatClose,
        HelpOpen,
        HelpClose,
        FilterOpen,
        FilterClose,
        ToastOpen,

        CardEquip = 200,
        CardUnequip,
        MagicEquip,
        MagicUnequip,

        ShopGold = 300,
        ShopDia,

        UsePotion = 400,
        UseFood,

        EnterAdventure = 500,
        EnterArena,
        EnterChest,
        EnterExplore,
        EnterShop,
        EnterGuild,
    }

    /// <summary>
    /// Blocks of 100 as in E_UI, e.g. CryDragon = 301 and FootstepArmor = 403; each value keys the
    /// unit effect table.
    /// </summary>
    public enum E_FX_UNIT
    {
        WingsDragon,
        WingsAngel,
        WingsVampire,
        WingsMetal,
        WingsAngelMetal,

        JetEingine = 100,

        CloakWampish = 200,

        CryLion = 300,
        CryDragon,
        CryBeast,
        CryBear,
        CryAnimal,

        FootstepSmall = 400,
        FootstepNormal,
        FootstepBig,
        FootstepArmor,
    }

    /// <summary>
    /// Skill effect sounds sit in blocks of ten from 1000 with Load at +0, LoadGlobal at +1 and
    /// TargetEfx at +2; Silence_TargetEfx is set to 1042 so it keeps that +2 offset.
    /// </summary>
    public enum E_FX_ETC
    {
        None,
        InGame_Win,
        InGame_Lose,

        Chest_UnitCard = 100,
        Level_Up = 110,

        AtkPowerUp_Load = 1000,
        AtkPowerUp_LoadGlobal,
        AtkPowerUp_TargetEfx,
        DefPowerUp_Load = 1010,
        DefPowerUp_LoadGlobal,
        DefPowerUp_TargetEfx,
        MagicDefPowerUp_Load = 1020,
        MagicDefPowerUp_LoadGlobal,
        MagicDefPowerUp_TargetEfx,
        Aggro_Load = 1030,
        Aggro_LoadGlobal,
        Aggro_TargetEfx,
        Silence_Load = 1040,
        Silence_TargetEfx = 1042,
        Heal_Load = 1050,
        Heal_LoadGlobal,
        Heal_TargetEfx,
    }

    /// <summary>
    /// These numbers also appear as fxHitIndex in the efx link table, which is cast back to this
    /// enum and then to int for the hit table, so both tables must agree on them.
    /// </summary>
    public enum E_FX_BATTLE_HIT
    {
        None,
        Avoid,          // 회피(빗나감)
        Shield = 10,    // 방어막(무적)

        // Physical(물리) 100
        Ps_SwordBig = 100,
        Ps_SwordMid,
        Ps_BluntBig = 120,
        Ps_BluntMid,
        Ps_BluntSmall,
        Ps_WoodBluntBig = 140,
        Ps_WoodBluntMid,
        Ps_Bow = 160,
        Ps_Gun = 180,
        Ps_Bomb = 200,
        Ps_Stone = 220,

        // Magic(마법) 500
        Mg_Flame = 500,
        Mg_Elec = 520,
        Mg_Ice = 540,
        Mg_Posion = 560,
        Mg_Bleeding = 580,
        Mg_Light = 600,
        Mg_Wind = 620,
        Mg_Water = 640,
    }

    /// <summary>
    /// Values group by weapon in steps of 20 inside blocks of 100, e.g. SwordMid_Swing = 121 and
    /// Drill_Stab = 502.
    /// </summary>
    public enum E_FX_BATTLE_ATTACK
    {
        None,

        Fist_Swing = 1,
        Fist_Smash,
        Fist_MagicShoot,
        Fist_BombThrow,

        Bomb_Base = 20,
        Bomb_Throw,

        SwordBig_Chop = 100,
        SwordBig_Smash,
        SwordBig_UpperCut,
        SwordBig_Stab,
        SwordBig_Swing,
        SwordMid_Cut = 120,
        SwordMid_Swing,
        SwordLong_Swing = 140,
        SwordShort_Stab = 160,
        SwordShort_Swing,
        SwordShort_Throw,
        SwordPair_Stab = 180,
        SwordPair_Swing,
        Ax_Swing = 200,
        Spear_Swing = 220,
        Spear_Stab,
        Blunt_Swing = 240,
        Nail_Swing = 260,

        StickBig_Swing = 300,
        StickLong_Swing = 320,
        StickShort_Swing = 340,
        Staff_Swing = 400,
        Wand_Swing = 420,

        Drill_Swing = 500,
        Drill_Turn,
        Drill_Stab,

        Gun_Shoot = 600,
        Cannon_Shoot = 620,
        Bow_Shoot = 660,
        CrossBow_Shoot = 680,

        Fire_Swing = 700,
        Elec_Base = 720,
        Elec_Swing = 721,
    }

    /// <summary>
    /// Skill sounds are not keyed by this enum; lookups use calcFxBattleSkillSoundType instead.
    /// </summary>
    public enum E_FX_BATTLE_SKILL
    {
        None,
    }

    /// <summary>
    /// Selects pid_a, pid_b or pid_c in the sub-type overload of GetFxBattleSkillSoundPID.
    /// </summary>
    public enum E_FX_BATTLE_SKILL_SUB
    {
        A,
        B,
        C,
    }

    #region UI 사운드 등록
    /// <summary>
    /// localType holds an E_UI_LOCAL_TYPE as int; GetUISounds filters on it.
    /// </summary>
    [System.Serializable]
    private struct Master_SoundUI
    {
        public int index;
        public int pid;
        public int localType;
    }
    #endregion

    #region RAW 사운드 등록
    /// <summary>
    /// path is relative; GetSoundPath prefixes it with c_basePath and a slash.
    /// </summary>
    [System.Serializable]
    private struct Master_SoundRaw
    {
        public int pid;
        public string path;
    }
    #endregion

    #region BGM 사운드 등록
    [System.Serializable]
    private struct Master_SoundBGM
    {
        public int index;
        public int pid;
    }
    #endregion

    #region FX_UNIT 사운드 등록
    /// <summary>
    /// pid_1 and pid_2 are alternative sounds for one effect; getRandomSelectPID treats a slot of 0
    /// or below as empty when picking between them.
    /// </summary>
    [System.Serializable]
    private struct Master_SoundFxUnit
    {
        public int index;
        public int pid_1;
        public int pid_2;
    }
    #endregion

    #region FX_ETC 사운드 등록
    [System.Serializable]
    private struct Master_SoundFxEtc
    {
        public int index;
        public int pid;
    }
    #endregion

    #region FX_BATTLE_HIT 사운드 등록
    [System.Serializable]
    private struct Master_SoundFxBattleHit
    {
        public int index;
        public int pid_1;
        public int pid_2;
    }
    /// <summary>
    /// Keyed by efxName in its table; fxHitIndex holds an E_FX_BATTLE_HIT number, and 0 or below
    /// means the effect has no hit sound.
    /// </summary>
    [System.Serializable]
    private struct Master_SoundFxBattleHitEfxLink
    {
        public string efxName;
        public int fxHitIndex;
    }
    #endregion

    #region FX_BATTLE_ATTACK 사운드 등록
    [System.Serializable]
    private struct SoundFxBattleAtk
    {
        public int index;
        public int pid_1;
        public int pid_2;
    }
    #endregion

    #region FX_BATTLE_SKILL 사운드 등록
    /// <summary>
    /// Three fixed sounds per skill, read together or one at a time through E_FX_BATTLE_SKILL_SUB.
    /// </summary>
    [System.Serializable]
    private struct Master_SoundFxBattleSkill
    {
        public int index;
        public int pid_a;
        public int pid_b;
        public int pid_c;
    }
    #endregion

    /// <summary>
    /// Every table file and raw sound path is joined to this folder with "/", e.g. c_fileUI is
    /// loaded from "Sound/SoundUI_Table".
    /// </summary>
    private const string c_basePath = "Sound";
    private const string c_fileRaw = "Sound_Table";
    private const string c_fileBgmLobby     = "SoundBGMLobby_Table";
    private const string c_fileBgmBattle    = "SoundBGMBattle_Table";
    private const string c_fileUI           = "SoundUI_Table";
    private const string c_fileFXUnit       = "SoundFXUnit_Table";
    private const string c_fileFXEtc        = "SoundFXEtc_Table";
    private const string c_fileFXBattleHit  = "SoundFXBattleHit_Table";
    private const string c_fileFXBattleHitEfxLink  = "SoundFxBattleHitEfxLink_Table";
    private const string c_fileFXBattleAtk = "SoundFXBattleAtk_Table";
    private const string c_fileFXBattleSkill    = "SoundFXBattleSkill_Table";

    /// <summary>
    /// Each dictionary is replaced wholesale by a LoadFile result; until then the empty instances
    /// make lookups return false.
    /// </summary>
    private Dictionary<int, Master_SoundRaw>           _dicSound            = new Dictionary<int, Master_SoundRaw>();
    private Dictionary<int, Master_SoundBGM>           _dicBgmLobby         = new Dictionary<int, Master_SoundBGM>();
    private Dictionary<int, Master_SoundBGM>           _dicBgmBattle        = new Dictionary<int, Master_SoundBGM>();
    private Dictionary<int, Master_SoundUI>            _dicUI               = new Dictionary<int, Master_SoundUI>();
    private Dictionary<int, Master_SoundFxUnit>        _dicFxUnit           = new Dictionary<int, Master_SoundFxUnit>();
    private Dictionary<int, Master_SoundFxEtc>         _dicFxEtc            = new Dictionary<int, Master_SoundFxEtc>();
    private Dictionary<int, Master_SoundFxBattleHit>   _dicFxBattleHit      = new Dictionary<int, Master_SoundFxBattleHit>();
    private Dictionary<string, Master_SoundFxBattleHitEfxLink> _dicFxBattleHitEfxLink= new Dictionary<string, Master_SoundFxBattleHitEfxLink>();
    private Dictionary<int, SoundFxBattleAtk>          _dicFxBattleAtk      = new Dictionary<int, SoundFxBattleAtk>();
    private Dictionary<int, Master_SoundFxBattleSkill> _dicFxBattleSkill    = new Dictionary<int, Master_SoundFxBattleSkill>();
    
    /// <summary>
    /// Loads the three tables needed outside battle: raw paths, lobby BGM and UI. GetSoundPath,
    /// LoadAudioClip and the lobby BGM and UI lookups find nothing until this has run.
    /// </summary>
    public void OnPatchComplete()
    {
        var path = string.Format( "{0}/{1}", c_basePath, c_fileRaw );
        _dicSound = LoadFile<Dictionary<int, Master_SoundRaw>>(path);
        
        path = string.Format("{0}/{1}", c_basePath, c_fileBgmLobby);
        _dicBgmLobby = LoadFile<Dictionary<int, Master_SoundBGM>>(path);

        path = string.Format("{0}/{1}", c_basePath, c_fileUI);
        _dicUI = LoadFile<Dictionary<int, Master_SoundUI>>(path);
    }
    
    /// <summary>
    /// Loads battle BGM and all effect tables; each LoadFile result replaces its field, so a second
    /// call reloads rather than merges.
    /// </summary>
    public override void Data_Init()
    {
        var path = string.Format("{0}/{1}", c_basePath, c_fileBgmBattle);
        _dicBgmBattle = LoadFile<Dictionary<int, Master_SoundBGM>>(path);

        path = string.Format("{0}/{1}", c_basePath, c_fileFXUnit);
        _dicFxUnit = LoadFile<Dictionary<int, Master_SoundFxUnit>>(path);

        path = string.Format("{0}/{1}", c_basePath, c_fileFXEtc);
        _dicFxEtc = LoadFile<Dictionary<int, Master_SoundFxEtc>>(path);

        path = string.Format("{0}/{1}", c_basePath, c_fileFXBattleHit);
        _dicFxBattleHit = LoadFile<Dictionary<int, Master_SoundFxBattleHit>>(path);

        path = string.Format("{0}/{1}", c_basePath, c_fileFXBattleHitEfxLink);
        _dicFxBattleHitEfxLink = LoadFile<Dictionary<string, Master_SoundFxBattleHitEfxLink>>(path);

        path = string.Format("{0}/{1}", c_basePath, c_fileFXBattleAtk);
        _dicFxBattleAtk = LoadFile<Dictionary<int, SoundFxBattleAtk>>(path);

        path = string.Format("{0}/{1}", c_basePath, c_fileFXBattleSkill);
        _dicFxBattleSkill = LoadFile<Dictionary<int, Master_SoundFxBattleSkill>>(path);
    }

    /// <summary>
    /// Clears only the tables Data_Init loads; the raw, lobby BGM and UI tables from
    /// OnPatchComplete stay available.
    /// </summary>
    public override void Data_Release()
    {
        Util.DicDeleteAll(ref _dicBgmBattle);
        Util.DicDeleteAll(ref _dicFxUnit);
        Util.DicDeleteAll(ref _dicFxEtc);
        Util.DicDeleteAll(ref _dicFxBattleHit);
        Util.DicDeleteAll(ref _dicFxBattleHitEfxLink);
        Util.DicDeleteAll(ref _dicFxBattleAtk);
        Util.DicDeleteAll(ref _dicFxBattleSkill);
    }

    /// <summary>
    /// Returns false with an empty path for a pid of 0 or below or a pid missing from the raw
    /// table; an entry whose path is "Bgm/Title" yields "Sound/Bgm/Title".
    /// </summary>
    public bool GetSoundPath(int pid, out string path)
    {
        bool ret = false;
        path = string.Empty;

        if(pid > 0)
        {
            Master_SoundRaw snd;
            ret = _dicSound.TryGetValue( pid, out snd );
            if( ret )
            {
                path = string.Format("{0}/{1}", c_basePath, snd.path );
            }
        }
        return ret;
    }

    /// <summary>
    /// Returns null when GetSoundPath fails, so an unknown or zero pid never reaches
    /// SR_Global.Resource_Load_Audio.
    /// </summary>
    public AudioClip LoadAudioClip(int pid)
    {
        AudioClip auClip = null;

        string path;
        if( GetSoundPath( pid, out path ) )
        {
            auClip = SR_Global.Resource_Load_Audio( path );
        }
        return auClip;
    }

    /// <summary>
    /// Lookups of this shape return false and a pid of 0 when the enum value has no table entry;
    /// otherwise they copy the stored pid, which may itself be 0.
    /// </summary>
    public bool GetBgmLobbySoundPID(E_BGM_LOBBY eType, out int pid)
    {
        pid = 0;
        Master_SoundBGM snd;
        bool ret = _dicBgmLobby.TryGetValue((int)eType, out snd);
        if (ret)
        {
            pid = snd.pid;
        }
        return ret;
    }

    public bool GetBgmBattleSoundPID(E_BGM_BATTLE eType, out int pid)
    {
        pid = 0;
        Master_SoundBGM snd;
        bool ret = _dicBgmBattle.TryGetValue((int)eType, out snd);
        if (ret)
        {
            pid = snd.pid;
        }
        return ret;
    }

    /// <summary>
    /// Appends the pids whose localType matches. The list is not cleared and pids already in it are
    /// skipped, so calls for several local types build their union without duplicates.
    /// </summary>
    public void GetUISounds(E_UI_LOCAL_TYPE localType, ref List<int> lstPID)
    {
        using (var iter = _dicUI.GetEnumerator())
        {
            while(iter.MoveNext())
            {
                var e = iter.Current;
                if (e.Value.localType == (int)localType)
                {
                    var pid = e.Value.pid;
                    if(lstPID.Contains(pid) == false)
                    {
                        lstPID.Add(pid);
                    }
                }
            }
        }
    }

    public bool GetUISoundPID(E_UI eType, out int pid)
    {
        pid = 0;
        Master_SoundUI snd;
        bool ret = _dicUI.TryGetValue((int)eType, out snd);
        if (ret)
        {
            pid = snd.pid;
        }
        return ret;
    }

    /// <summary>
    /// A fixed choice of 1 or 2 forces pid1 or pid2; any other value, or a forced pid of 0, falls
    /// through to the normal choice. E.g. (10, 0, 2) forces pid2 = 0, so the fallback returns 10.
    /// </summary>
    private int getRandomSelectPID(int pid1, int pid2, int efxFixedPID)
    {
        int pid = 0;
        if (efxFixedPID > 0)
        {
            switch (efxFixedPID)
            {
                case 1:
                    pid = pid1;
                    break;

                case 2:
                    pid = pid2;
                    break;
            }
        }
        
        if (pid == 0)
        {
            // With both slots filled, UnityEngine.Random.value gives each about an even chance;
            // with only pid1 filled, pid1 wins; otherwise pid2 is returned as is, which is 0 when
            // both are 0.
            if (pid1 > 0 && pid2 > 0)
            {
                pid = Random.value < 0.5f ? pid1 : pid2;
            }
            else if (pid1 > 0)
            {
                pid = pid1;
            }
            else
            {
                pid = pid2;
            }
        }

        return pid;
    }

    public bool GetFxUnitSoundPID(E_FX_UNIT eType, out int pid1, out int pid2)
    {
        pid1 = pid2 = 0;
        Master_SoundFxUnit snd;
        bool ret = _dicFxUnit.TryGetValue((int)eType, out snd);
        if (ret)
        {
            pid1 = snd.pid_1;
            pid2 = snd.pid_2;
        }
        return ret;
    }

    /// <summary>
    /// True means the entry exists, not that a sound was chosen; pid can still be 0 when both slots
    /// are empty.
    /// </summary>
    public bool GetFxUnitSoundRandomPID(E_FX_UNIT eType, int efxFixedPID, out int pid)
    {
        pid = 0;
        int pid1, pid2;
        var ret = GetFxUnitSoundPID(eType, out pid1, out pid2);
        if (ret)
        {
            pid = getRandomSelectPID(pid1, pid2, efxFixedPID);
        }
        return ret;
    }

    public bool GetFxEtcPID(E_FX_ETC eType, out int pid)
    {
        pid = 0;
        Master_SoundFxEtc snd;
        bool ret = _dicFxEtc.TryGetValue((int)eType, out snd);
        if (ret)
        {
            pid = snd.pid;
        }
        return ret;
    }

    /// <summary>
    /// First builds a distinct set of positive hit indexes from the efx link table, so each hit
    /// type is looked up once. Then it adds each positive pid not yet in lstPID and, when mgrEfx is
    /// given, queues it for local loading. Hit indexes with no hit-table entry are skipped, and a
    /// null mgrEfx only fills the list.
    /// </summary>
    public void GetFxBattleHitSounds(ref List<int> lstPID, SoundMgrEfx mgrEfx)
    {
        var dic = new Dictionary<int, E_FX_BATTLE_HIT>();
        using (var iter = _dicFxBattleHitEfxLink.GetEnumerator())
        {
            while(iter.MoveNext())
            {
                var fxHitIndex = iter.Current.Value.fxHitIndex;
                if (fxHitIndex > 0 && !dic.ContainsKey(fxHitIndex))
                {
                    dic.Add(fxHitIndex, (E_FX_BATTLE_HIT)fxHitIndex);
                }
            }
        }

        using (var iter= dic.GetEnumerator())
        {
            while(iter.MoveNext())
            {
                var e = iter.Current;
                int pid1, pid2;
                if (GetFxBattleHitSoundPID(e.Value, out pid1, out pid2))
                {
                    // The Contains check guards both the list and the queue, so a pid shared by
                    // two hit types, or already passed in, is queued at most once here.
                    if (pid1 > 0 && !lstPID.Contains(pid1))
                    {
                        lstPID.Add(pid1);
                        if (mgrEfx != null)
                        {
                            mgrEfx.EnqueueLocalLoading(pid1);
                        }
                    }
                    if (pid2 > 0 && !lstPID.Contains(pid2))
                    {
                        lstPID.Add(pid2);
                        if (mgrEfx != null)
                        {
                            mgrEfx.EnqueueLocalLoading(pid2);
                        }
                    }
                }
            }
        }
    }

    public bool GetFxBattleHitSoundPID(E_FX_BATTLE_HIT eType, out int pid1, out int pid2)
    {
        pid1 = pid2 = 0;
        Master_SoundFxBattleHit snd;
        bool ret = _dicFxBattleHit.TryGetValue((int)eType, out snd);
        if (ret)
        {
            pid1 = snd.pid_1;
            pid2 = snd.pid_2;
        }
        return ret;
    }

    public bool GetFxBattleHitSoundRandomPID(E_FX_BATTLE_HIT eType, int efxFixedPID, out int pid)
    {
        pid = 0;
        int pid1, pid2;
        var ret = GetFxBattleHitSoundPID(eType, out pid1, out pid2);
        if (ret)
        {
            pid = getRandomSelectPID(pid1, pid2, efxFixedPID);
        }
        return ret;
    }

    /// <summary>
    /// A known efxName returns true even when its fxHitIndex is 0 or below, with pid left 0. An
    /// unknown name returns false, and any other case returns the enum overload's result.
    /// </summary>
    public bool GetFxBattleHitSoundRandomPID(string efxName, int efxFixedPID, out int pid)
    {
        pid = 0;
        var ret = false;
        Master_SoundFxBattleHitEfxLink link;
        if (_dicFxBattleHitEfxLink.TryGetValue(efxName, out link))
        {
            ret = true;
            if (link.fxHitIndex > 0)
            {
                ret = GetFxBattleHitSoundRandomPID((E_FX_BATTLE_HIT)link.fxHitIndex, efxFixedPID, out pid);
            }
        }
        return ret;
    }

    public bool GetFxBattleAtkSoundPID(E_FX_BATTLE_ATTACK eType, out int pid1, out int pid2)
    {
        pid1 = pid2 = 0;
        SoundFxBattleAtk snd;
        bool ret = _dicFxBattleAtk.TryGetValue((int)eType, out snd);
        if (ret)
        {
            pid1 = snd.pid_1;
            pid2 = snd.pid_2;
        }
        return ret;
    }

    public bool GetFxBattleAtkSoundRandomPID(E_FX_BATTLE_ATTACK eType, int efxFixedPID, out int pid)
    {
        pid = 0;
        int pid1, pid2;
        var ret = GetFxBattleAtkSoundPID(eType, out pid1, out pid2);
        if (ret)
        {
            pid = getRandomSelectPID(pid1, pid2, efxFixedPID);
        }
        return ret;
    }

    //고유 번호는 ##### + ## 으로 구성한다.
    //앞의 다섯자리는 몹 인덱스
    //뒤에 두자리는 스킬의 No
    //ex )골렘 번호 70000 + 01 스킬 No == 7000001, 600 0012 
    private int calcFxBattleSkillSoundType(int unitPID, int skillNo)
    {
        // Multiplying by 100 leaves the last two decimal digits to skillNo, so keys stay distinct
        // only while skillNo is 1 to 99; e.g. unitPID 123 with skillNo 4 gives 12304.
        return (unitPID * 100) + skillNo;
    }

    public bool GetFxBattleSkillSoundPID(int unitPID, int skillNo, out int pidA, out int pidB, out int pidC)
    {
        var ret = false;
        pidA = pidB = pidC = 0;

        // A skillNo of 0 or below returns false without a lookup, leaving all three pids 0.
        if (0 < skillNo)
        {
            var type = calcFxBattleSkillSoundType(unitPID, skillNo);
            Master_SoundFxBattleSkill snd;
            ret = _dicFxBattleSkill.TryGetValue(type, out snd);
            if (ret)
            {
                pidA = snd.pid_a;
                pidB = snd.pid_b;
                pidC = snd.pid_c;
            }
        }
        return ret;
    }

    public bool GetFxBattleSkillSoundPID(int unitPID, int skillNo, E_FX_BATTLE_SKILL_SUB eSubType, out int pid)
    {
        var ret = false;
        pid = 0;

        if (0 < skillNo)
        {
            var type = calcFxBattleSkillSoundType(unitPID, skillNo);
            Master_SoundFxBattleSkill snd;
            ret = _dicFxBattleSkill.TryGetValue(type, out snd);
            if (ret)
            {
                // An eSubType outside A to C leaves pid 0 but still returns true, as does a found
                // entry whose chosen slot is 0.
                switch (eSubType)
                {
                    case E_FX_BATTLE_SKILL_SUB.A: pid = snd.pid_a; break;
                    case E_FX_BATTLE_SKILL_SUB.B: pid = snd.pid_b; break;
                    case E_FX_BATTLE_SKILL_SUB.C: pid = snd.pid_c; break;
                }
            }
        }
        return ret;
    }
}
