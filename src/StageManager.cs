/*
 * Runs one in-game stage from load to result: it resolves the stage's master data, instantiates
 * the map prefab, counts and spawns the opposing monsters, builds the monster-side summon decks,
 * and decides when the battle is won, lost or timed out. Load calls StartStage, which sets the
 * start position and runs the SpawnLoop coroutine. SpawnLoop then starts the ready countdown and
 * the per-physics-step co_FixedUpdate loop. Check_GameState gates the end check behind spawn,
 * pause and battle-cry conditions before CheckGameEndOrNot picks the outcome. The private
 * LimitTimeData struct keeps the round timer and its UI in step, and the E_GAME_STATE value in
 * _gameState is shared by every end-of-game test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StageManager : MonoSingleton<StageManager>
{
    /// <summary>
    /// Round timer state plus the UI widget that shows it. It is a struct held in the _limitTime
    /// field, so calls made directly on that field change the stored copy in place.
    /// </summary>
    private struct LimitTimeData
    {
        /// <summary>
        /// Seconds actually counted down across the match; only DecTime adds to it, and it feeds
        /// playingTime and the play-time text.
        /// </summary>
        public int playingAccumTime;
        /// <summary>
        /// Seconds left in the current round; co_UpdataCurrLimitTime loops while this stays above
        /// zero.
        /// </summary>
        public int currRoundLimitTime;
        /// <summary>
        /// Seconds of post-clear delay left; SetRoundClear sets it to 10 and
        /// co_UpdateRoundDelayTime counts it down.
        /// </summary>
        public int remainDelayTime;
        /// <summary>
        /// Set by co_UpdataCurrLimitTime when the countdown ends; CheckGameEndOrNot reads it
        /// through isTimeOver.
        /// </summary>
        public bool isTimeOver;
        private UI_InGameUI_LimitTime uiLimitTime;

        public void Init(UI_InGameUI_LimitTime ui)
        {
            playingAccumTime = 0;
            currRoundLimitTime = 0;
            remainDelayTime = 0;
            isTimeOver = false;
            uiLimitTime = ui;
        }

        /// <summary>
        /// Stores the new limit and clears the time-over flag even in a tutorial. It returns true
        /// only outside tutorials and while the game is neither lost nor won, and the caller starts
        /// the countdown coroutine only on true. After a win or loss the widget is hidden instead
        /// of refreshed.
        /// </summary>
        public bool SetLimitTime(int nTime)
        {
            bool result = false;
            isTimeOver = false;
            currRoundLimitTime = nTime;
            if (!Info_NavigationData.IsTutorialStage)
            {
                // Reads the end state from the singleton instance, because a struct method has no
                // reference to the owning StageManager.
                if (MonoSingleton<StageManager>.instance.bGameOver || MonoSingleton<StageManager>.instance.bBattleWin)
                {
                    if (uiLimitTime != null)
                    {
                        uiLimitTime.SetHide();
                    }
                }
                else
                {
                    if (uiLimitTime != null)
                    {
                        uiLimitTime.SetLimitTime(nTime);
                    }
                    result = true;
                }
            }
            return result;
        }

        public void SetRoundClear()
        {
            // Ten seconds, the same value as c_delayTime; with one-second waits the delay lasts
            // about ten seconds.
            remainDelayTime = 10;
            if (uiLimitTime != null)
            {
                uiLimitTime.SetRoundClear();
            }
        }

        /// <summary>
        /// Moves time from the remaining limit into the accumulated play time, so the two change by
        /// the same amount. For example, a limit of 21 dropped by 1 becomes 20, and the widget
        /// switches to hurry-up mode because 20 &lt;= 20.
        /// </summary>
        public void DecTime(int iDecTime)
        {
            currRoundLimitTime -= iDecTime;
            playingAccumTime += iDecTime;
            if (uiLimitTime != null)
            {
                bool bHurryUpTime = currRoundLimitTime <= 20;
                uiLimitTime.RefreshLimitTime(currRoundLimitTime, bHurryUpTime);
            }
        }

        public string GetPlayTimeAsText()
        {
            return UI_InGameUI_LimitTime.GetTimeAsText(playingAccumTime);
        }

        /// <summary>
        /// Drops the widget reference so later timer calls skip the UI through their null checks.
        /// </summary>
        public void OnGameEnd()
        {
            uiLimitTime = null;
        }
    }

    /// <summary>
    /// GameEndMask is bit 128, and every GameEnd_* value has that bit set. isGameEnd tests the bit,
    /// so for example 130 &amp; 128 = 128 counts as ended. NotifyInGameFinished stores the bare
    /// mask value, which also counts as ended.
    /// </summary>
    private enum E_GAME_STATE
    {
        BattleWait = 1,
        BattlePlay = 2,
        GameEndMask = 128,
        GameEnd_PlayEndingSlow = 129,
        GameEnd_Win = 130,
        GameEnd_Fail = 131
    }

    /// <summary>
    /// Default round limit in seconds; Set_AttackReady uses the same 240 for every stage mode
    /// except Mode_A_Timelimit_Survival.
    /// </summary>
    private const int MAX_LIMITTIME = 240;

    /// <summary>
    /// Same threshold as the literal 20 in LimitTimeData.DecTime.
    /// </summary>
    private const int c_hurryUpLimitTime = 20;

    /// <summary>
    /// Same one-second interval that the limit-time and delay coroutines wait between ticks.
    /// </summary>
    private const float c_tickTime = 1f;

    private const int c_delayTime = 10;

    /// <summary>
    /// Passed to TimeUtil.StartEndingSlow when the ending slow-motion begins.
    /// </summary>
    [SerializeField]
    private float startSlowTime = 0.07f;

    [SerializeField]
    public float slowTimeSpeed = 1.7f;

    /// <summary>
    /// Seconds of unpaused time between the end of spawning and the switch to BattlePlay. It is
    /// copied into currentSec and counted down in 0.1 s steps.
    /// </summary>
    [SerializeField]
    public float StartDelaySec = 1f;

    /// <summary>
    /// Countdown shared with BattleStartReadyTime; SpawnLoop resets it to StartDelaySec before
    /// starting that coroutine.
    /// </summary>
    private float currentSec;

    private int _stagePID;

    private string _inGameStageName = string.Empty;

    /// <summary>
    /// Starts as an empty record so member reads work before SetCurrentStageID. A failed lookup
    /// replaces it with another empty record.
    /// </summary>
    private Info_Map.Master_Stage _stageInfo = new Info_Map.Master_Stage();

    private GameObject _goInGameStageMap;

    private MapStageInfo _mapStageInfo;

    /// <summary>
    /// Multiplier on monster MP gain in Mana Recovery mode, derived in OnLoadStageObject. It stays
    /// 1 for every other mode.
    /// </summary>
    private float _fMode_B_Mana_Recovery_Times = 1f;

    /// <summary>
    /// X offset where a round starts, 185 units per start point; Init_CurrRoundStartPosX sets it,
    /// and SpawnLoop places the monsters from it.
    /// </summary>
    private int iCurrRoundStartPosX;

    private E_GAME_STATE _gameState = E_GAME_STATE.BattleWait;

    private bool bGameStart;

    /// <summary>
    /// True during the approach phase before fighting, while characters move to their round-start
    /// positions. It is set true at spawn start, and Set_AttackReady(false) ends the phase and
    /// starts the round timer.
    /// </summary>
    private bool bAttackReady;

    /// <summary>
    /// Summon controllers for automated summoners. The position of each entry is the index that
    /// Summon_Card, Use_Spell and the other slot methods take, and it is passed to Init_Summoner as
    /// SummonInfoList.Count just before the entry is added.
    /// </summary>
    private List<SummonInfo> SummonInfoList = new List<SummonInfo>();

    private LimitTimeData _limitTime;

    /// <summary>
    /// Set from outside once the auto-summon match list has arrived; SpawnLoop waits for it and
    /// then clears it.
    /// </summary>
    private bool bRecv_AutoSummon_MatchList_Packet;

    /// <summary>
    /// False until SpawnLoop has finished placing monsters; Check_GameState returns early while it
    /// is false.
    /// </summary>
    private bool bMonsterSpawn;

    /// <summary>
    /// Pending card spawns; while above zero, Check_GameState holds the end check until battle-cry
    /// animations finish.
    /// </summary>
    private int iCardSpawnCount;

    private bool summonerDeadGameOver = true;

    private byte byDeckType;

    public bool SummonerDeadGameOver
    {
        get
        {
            return summonerDeadGameOver;
        }
        set
        {
            summonerDeadGameOver = value;
        }
    }

    public bool GameStart
    {
        get
        {
            return bGameStart;
        }
    }

    public bool AttackReady
    {
        get
        {
            return bAttackReady;
        }
    }

    /// <summary>
    /// True for any value carrying the 128 bit: the three GameEnd_* states and the bare mask set by
    /// NotifyInGameFinished.
    /// </summary>
    public bool isGameEnd
    {
        get
        {
            return (_gameState & E_GAME_STATE.GameEndMask) != 0;
        }
    }

    public bool bGameOver
    {
        get
        {
            return _gameState == E_GAME_STATE.GameEnd_Fail;
        }
    }

    public bool bBattle
    {
        get
        {
            return _gameState == E_GAME_STATE.BattlePlay;
        }
    }

    public bool bBattleWin
    {
        get
        {
            return _gameState == E_GAME_STATE.GameEnd_Win;
        }
    }

    public int playingTime
    {
        get
        {
            return _limitTime.playingAccumTime;
        }
    }

    public bool isTimeOver
    {
        get
        {
            return _limitTime.isTimeOver;
        }
    }

    public int liveMonsterCnt { get; set; }

    public bool IsBattleCryAnimationing { get; set; }

    public int GetCurrentStageID()
    {
        return _stagePID;
    }

    /// <summary>
    /// Passing EGAME_MODE_TYPE.END skips the lookup and installs an empty stage record. A failed
    /// lookup logs the mode and ID and also falls back to an empty record.
    /// </summary>
    public void SetCurrentStageID(Info_Map.EGAME_MODE_TYPE gameMode, int stagePID)
    {
        _stagePID = stagePID;
        if (gameMode != Info_Map.EGAME_MODE_TYPE.END)
        {
            if (!MonoSingleton<Info_Manager>.instance.Map.TryGetStageInfo(gameMode, _stagePID, out _stageInfo))
            {
                Debug.LogErrorFormat("Not Exist _stageInfo(gameMode({0}), stagePID({1})", gameMode, _stagePID);
                _stageInfo = new Info_Map.Master_Stage();
            }
        }
        else
        {
            _stageInfo = new Info_Map.Master_Stage();
        }
    }

    public bool IsCurrentStageCleared()
    {
        // A PID of zero or less is reported as not cleared without asking the map data.
        return _stagePID > 0 && MonoSingleton<Info_Manager>.instance.Map.IsClearStage(_stagePID);
    }

    public string GetCurrentStageNameKey()
    {
        return _stageInfo.StageNameKey;
    }

    public Info_Map.Master_Stage Get_CurrentStageInfo()
    {
        return _stageInfo;
    }

    public Info_Map.Master_StageMonster Get_CurrentStageMonster()
    {
        return _stageInfo.Monster;
    }

    /// <summary>
    /// Scales only MP gained by monsters, and only in Mana Recovery mode, truncating toward zero.
    /// With a multiplier of 1.5, 10 MP becomes 15 and 7 MP becomes 10 (10.5 truncated).
    /// </summary>
    public int InGame_Adjust_AddMP_ByStageMode(int iAddMP, bool bMonster)
    {
        if (_stageInfo.StageMode == Def.ESTAGE_MODE.Mode_B_Mana_Recovery && bMonster)
        {
            iAddMP = (int)((float)iAddMP * _fMode_B_Mana_Recovery_Times);
        }
        return iAddMP;
    }

    public int Get_CurrentStageMonsterLevel()
    {
        return (_stageInfo == null) ? 0 : _stageInfo.iMonster_Level;
    }

    public int Get_CurrentStageRewardGold()
    {
        return (_stageInfo == null) ? 0 : _stageInfo.CalcStageMonsterRewardGold();
    }

    public int Get_CurrentStageMonsterRewardGold(int iRewardGoldType, bool bBossMob)
    {
        return Info_Map.CalcMonsterRewardGold(iRewardGoldType, Get_CurrentStageMonsterLevel(), bBossMob);
    }

    /// <summary>
    /// Converts the stage's start point number into an X offset, for example point 2 gives 370, and
    /// then recalculates the movable area. Nothing changes when _stageInfo is null.
    /// </summary>
    public void Init_CurrRoundStartPosX()
    {
        if (_stageInfo != null)
        {
            if (_stageInfo.iStart_Point_No == 0)
            {
                iCurrRoundStartPosX = 0;
            }
            else
            {
                iCurrRoundStartPosX = 185 * _stageInfo.iStart_Point_No;
            }
            MapStageInfoMgr.CalcCharMovableArea();
        }
    }

    public int Get_CurrRoundStartPosX()
    {
        return iCurrRoundStartPosX;
    }

    public Def.ESTAGE_MODE Get_StageProgressMode()
    {
        // Reports mode value 0 when no stage record is set.
        return (Def.ESTAGE_MODE)((_stageInfo != null) ? ((int)_stageInfo.StageMode) : 0);
    }

    public bool IsLastMonster()
    {
        // True only when exactly one monster is still counted.
        return liveMonsterCnt == 1;
    }

    public string GetInGameStageName()
    {
        return _inGameStageName;
    }

    public void SetCurrentDeckType(byte _type)
    {
        byDeckType = _type;
    }

    public byte GetCurrentDeckType()
    {
        return byDeckType;
    }

    /// <summary>
    /// Keeps the component disabled until Load.
    /// </summary>
    public override void Init()
    {
        base.enabled = false;
    }

    /// <summary>
    /// Enabling must come before StartStage, because StartStage starts coroutines on this
    /// component.
    /// </summary>
    public override void Load()
    {
        base.enabled = true;
        StartStage();
    }

    /// <summary>
    /// Clears drop items and destroys the map instance created by OnLoadStageObject, so the next
    /// stage starts without them.
    /// </summary>
    public override void UnLoad()
    {
        base.UnLoad();
        if (MonoSingleton<Info_Manager>.instance.Map.lstDrop_Item != null)
        {
            MonoSingleton<Info_Manager>.instance.Map.lstDrop_Item.Clear();
        }
        _mapStageInfo = null;
        if (_goInGameStageMap != null)
        {
            UnityEngine.Object.Destroy(_goInGameStageMap);
            _goInGameStageMap = null;
        }
        _inGameStageName = string.Empty;
    }

    public void InitData()
    {
        _gameState = E_GAME_STATE.BattleWait;
    }

    public void Set_AutoSummon_MatchList_Recv_Packet_Flag(bool bValue)
    {
        bRecv_AutoSummon_MatchList_Packet = bValue;
    }

    public void NotifyStageEfxOptionChanged(bool bOn)
    {
        if (_mapStageInfo != null)
        {
            _mapStageInfo.NotifyStageEfxOptionChanged(bOn);
        }
    }

    /// <summary>
    /// Loads the stage prefab named by the current stage record, so SetCurrentStageID must run
    /// first. The instance survives scene loads and stays inactive until StartStage activates it.
    /// If the prefab is missing, both map references are cleared. It also derives the Mana Recovery
    /// multiplier as a percentage: a mode value of 150 gives 1.5.
    /// </summary>
    public void OnLoadStageObject()
    {
        string path = string.Format("Prefab/Map/Stage/{0}", _stageInfo.StagePrefabName);
        GameObject gameObject = SR_Global.Resource_Load(path, true) as GameObject;
        if (gameObject != null)
        {
            _goInGameStageMap = UnityEngine.Object.Instantiate(gameObject);
            // Kept across scene changes; only UnLoad destroys it.
            UnityEngine.Object.DontDestroyOnLoad(_goInGameStageMap);
            _mapStageInfo = _goInGameStageMap.GetComponent<MapStageInfo>();
            NotifyStageEfxOptionChanged(MonoSingleton<Info_Manager>.instance.Option.useStageEffect);
            _goInGameStageMap.SetActive(false);
        }
        else
        {
            _goInGameStageMap = null;
            _mapStageInfo = null;
        }
        _inGameStageName = UICommon.GetInGameStageName();
        if (_stageInfo.StageMode == Def.ESTAGE_MODE.Mode_B_Mana_Recovery)
        {
            _fMode_B_Mana_Recovery_Times = (float)_stageInfo.iStageModeValue / 100f;
        }
        else
        {
            _fMode_B_Mana_Recovery_Times = 1f;
        }
    }

    /// <summary>
    /// Resets the per-stage flags and counters, starts in-game time, and seeds liveMonsterCnt
    /// according to the last game mode. It then positions the summoner and starts SpawnLoop.
    /// SpawnLoop may overwrite the seeded count later in auto-summon or boss-summoner stages.
    /// </summary>
    private void StartStage()
    {
        liveMonsterCnt = 0;
        bMonsterSpawn = false;
        _gameState = E_GAME_STATE.BattleWait;
        TimeUtil.InGamePlayStart();
        if (_goInGameStageMap != null)
        {
            _goInGameStageMap.SetActive(true);
        }
        iCardSpawnCount = 0;
        IsBattleCryAnimationing = false;
        _gameState = E_GAME_STATE.BattleWait;
        bMonsterSpawn = false;
        bAttackReady = true;
        CharManager instance = MonoSingleton<CharManager>.instance;
        Info_Map map = MonoSingleton<Info_Manager>.instance.Map;
        MonoSingleton<SkillManager>.instance.Init_Value();
        Clear_SummonerInfo();
        MonoSingleton<SoundManager>.instance.LoandAndPlayStageBGM();
        instance.OnStartStage();
        switch (map.GetLastGameMode())
        {
            // Counts one opponent for each card slot (deck type 0, positive card UID) whose card
            // PID is not in the match-user dead state.
            case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
            case Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
                {
                    Info_Card card = MonoSingleton<Info_Manager>.instance.Card;
                    for (int i = 0; i < card.lst_MatchDeckSlot.Count; i++)
                    {
                        if (card.lst_MatchDeckSlot[i].byDeckType != 0)
                        {
                            continue;
                        }
                        if (card.lst_MatchDeckSlot[i].card.nCard_UID > 0)
                        {
                            int iCard_PID = card.lst_MatchDeckSlot[i].card.iCard_PID;
                            bool flag = instance.IsMatchUserDeadState(iCard_PID);
                            if (!flag)
                            {
                                Add_MonsterCount();
                            }
                        }
                    }
                    break;
                }
            case Info_Map.EGAME_MODE_TYPE.ARENA:
            case Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH:
                // These modes count a single opponent; the count is set to one only if nothing has
                // raised it since the reset above.
                if (liveMonsterCnt == 0)
                {
                    Add_MonsterCount();
                }
                break;
            default:
                // Stage modes count every monster listed for the stage.
                liveMonsterCnt += _stageInfo.Monster.SpawnMonsters.Length;
                break;
        }
        Init_CurrRoundStartPosX();
        SummonCharWithMoveToStartPos();
        StartSpawnRoundMonsters();
        // Raid setup happens only in raid mode and only when CharManager reports that raid
        // patterns are in use.
        if (MonoSingleton<Info_Manager>.instance.Map.Check_GameMode(Info_Map.EGAME_MODE_TYPE.RAID, true) && MonoSingleton<CharManager>.instance.UseRaidPattern)
        {
            MonoSingleton<RaidManager>.instance.InitRaidManager(_stageInfo.iPID);
        }
    }

    /// <summary>
    /// Moves the player's summoner from its current transform position toward the start position,
    /// using a maximum map X of 0. It then sets attack-ready to true, which only sets the flag
    /// because the value is not false.
    /// </summary>
    public void SummonCharWithMoveToStartPos()
    {
        bool bAutoSummonMode = MonoSingleton<Info_Manager>.instance.Map.Check_AutoSummonMode();
        Char char2 = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
        float mapMaxPosX = 0f;
        Vector3 vecPos = MonoSingleton<CharManager>.instance.Get_Summoner_Pos(Char.PlayerTag);
        char2.AddPositionOffsetX(0f);
        // The summoner's own transform position replaces the position just fetched, and is passed
        // to the move by reference.
        vecPos = char2.cachingTR.position;
        char2.SummonCharWithMoveToStartPos(ref vecPos, mapMaxPosX, bAutoSummonMode);
        Set_AttackReady(true);
    }

    /// <summary>
    /// Switching to BattlePlay is what enables the summoner updates in co_FixedUpdate and the
    /// per-check event in Check_GameState.
    /// </summary>
    public void SetBattleStart()
    {
        StopCoroutine(BattleStartReadyTime());
        _gameState = E_GAME_STATE.BattlePlay;
    }

    private void StartGameUpdate()
    {
        StartCoroutine(co_FixedUpdate());
    }

    private void FinishGameUpdate()
    {
        StopCoroutine(co_FixedUpdate());
    }

    /// <summary>
    /// Runs once per physics step after spawning finishes. Each step runs the state check, stops as
    /// soon as the game has ended, and updates every summon controller only during BattlePlay.
    /// </summary>
    private IEnumerator co_FixedUpdate()
    {
        while (true)
        {
            Check_GameState();
            if (isGameEnd)
            {
                break;
            }
            if (bBattle)
            {
                List<SummonInfo>.Enumerator itr = SummonInfoList.GetEnumerator();
                while (itr.MoveNext())
                {
                    itr.Current.Update_State();
                }
            }
            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// Called when a death may have ended the round; the full state check runs only once the
    /// monster count reaches zero.
    /// </summary>
    public void DeadCheck()
    {
        if (liveMonsterCnt == 0)
        {
            Check_GameState();
        }
    }

    /// <summary>
    /// Each gate returns early without deciding the result. Spawning must be finished; no skill
    /// button or pause may be active; no spawns may be waiting; and no battle-cry cinematic or
    /// animation may be playing. During the approach phase, the count also must not fall below
    /// CharManager's live list. The end check runs only if the game has not already ended. That is
    /// why, after StartEndingSlow, OnEndingSlowPlayEnd calls CheckGameEndOrNot directly.
    /// </summary>
    public void Check_GameState()
    {
        if (_gameState == E_GAME_STATE.BattlePlay)
        {
            MonoSingleton<EventSysManager>.instance.inGameEvent.OnEvent(0, null);
            MonoSingleton<EventSysManager>.instance.inGameEvent.PlayEvent();
        }
        if (!bMonsterSpawn)
        {
            return;
        }
        if (MonoSingleton<SkillManager>.instance.bBtnSkill || MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause)
        {
            return;
        }
        if (MonoSingleton<CharManager>.instance.WaitSpawnCount > 0)
        {
            return;
        }
        if (CineBattleCryEfxMgr.IsCineBattleCryPlaying())
        {
            return;
        }
        if (IsBattleCryAnimationing)
        {
            return;
        }
        if (bAttackReady)
        {
            // Adopts CharManager's live list size when it is at least the counted total. For
            // example, a count of 3 with 4 live monsters becomes 4, while 2 live monsters means
            // spawning is incomplete and the check stops here.
            if (MonoSingleton<CharManager>.instance.listLiveMonster.Count >= liveMonsterCnt)
            {
                liveMonsterCnt = MonoSingleton<CharManager>.instance.listLiveMonster.Count;
            }
            else
            {
                return;
            }
            // Once everyone has reached the round-start position, the approach phase ends and the
            // round timer starts.
            if (MonoSingleton<CharManager>.instance.Check_RoundStartPos_MoveEndFlag())
            {
                Set_AttackReady(false);
            }
        }
        if (iCardSpawnCount > 0)
        {
            if (!MonoSingleton<CharManager>.instance.Check_BattleCry_Animation())
            {
                iCardSpawnCount = 0;
            }
            else
            {
                return;
            }
        }
        if (!isGameEnd)
        {
            CheckGameEndOrNot();
        }
    }

    /// <summary>
    /// Invoke finds the method by its name string, so renaming CheckGameEndOrNot would silently
    /// stop this delayed call.
    /// </summary>
    public void OnEndingSlowPlayEnd()
    {
        Invoke("CheckGameEndOrNot", 0.1f);
    }

    /// <summary>
    /// Picks the outcome in priority order. Time over with players alive is a clear in timed
    /// survival mode and a TIMEOVER loss otherwise. No live players is a FAILURE, even after time
    /// over. No remaining monsters is a clear. If none of these apply, nothing happens.
    /// </summary>
    public void CheckGameEndOrNot()
    {
        bool flag = MonoSingleton<CharManager>.instance.Get_LivePlayerCount() == 0;
        if (isTimeOver && !flag)
        {
            if (_stageInfo.StageMode == Def.ESTAGE_MODE.Mode_A_Timelimit_Survival)
            {
                // In survival mode, outlasting the timer wins, so remaining monsters are killed
                // before the clear.
                MonoSingleton<CharManager>.instance.ForceKillAllMonsters();
                GameClear();
                return;
            }
            GameOver(Def.EGAME_MODE_RESULT.TIMEOVER);
        }
        else if (flag)
        {
            GameOver(Def.EGAME_MODE_RESULT.FAILURE);
        }
        else if (liveMonsterCnt <= 0)
        {
            LimitTime_SetRoundClear();
            GameClear();
        }
    }

    /// <summary>
    /// Stops the per-step update before the new spawn sequence; SpawnLoop restarts it when it
    /// finishes.
    /// </summary>
    public void StartSpawnRoundMonsters()
    {
        FinishGameUpdate();
        SpawnMonster();
    }

    public void SpawnMonster()
    {
        StartCoroutine(SpawnLoop());
    }

    /// <summary>
    /// Coroutine that builds the opposing side for a round. It waits for the auto-summon packet
    /// when needed and collects monster PIDs or deck entries by mode. It spawns monsters 0.2 s
    /// apart when not auto-summoning, registers a monster summoner controller, and places monsters
    /// at the round start. It then starts the ready countdown and finally enables the state checks.
    /// </summary>
    private IEnumerator SpawnLoop()
    {
        bMonsterSpawn = false;
        Set_AttackReady(true);
        Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;
        Info_Card infoCard = infoMgr.Card;
        CharManager charMgr = MonoSingleton<CharManager>.instance;
        charMgr.MonsterSpawnPosReset();
        bool bAutoSummonMode = MonoSingleton<Info_Manager>.instance.Map.Check_AutoSummonMode();
        if (bAutoSummonMode)
        {
            // Polls every 0.2 s with no time limit until the match list packet flag is set.
            while (!bRecv_AutoSummon_MatchList_Packet)
            {
                Debug.LogWarning("Wait Packet...\n");
                yield return new WaitForSeconds(0.2f);
            }
        }
        // Cleared so the next round waits for a fresh packet.
        Set_AutoSummon_MatchList_Recv_Packet_Flag(false);
        List<int> lstSpawnMobPID = new List<int>();
        List<Char> tempCardList1 = new List<Char>();
        SummonInfo sMonsterSummoner = new SummonInfo();
        bool bStageMonster = false;
        int iBossHaveCost = 0;
        Info_Summon_Deck.ESUMMON_ORDER summonOrder = Info_Summon_Deck.ESUMMON_ORDER.SEQUENCE;
        switch (MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode())
        {
            case Info_Map.EGAME_MODE_TYPE.ARENA:
            case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
            case Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
            case Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH:
                {
                    // Deck slot position shared by cards and spells. It advances for each card
                    // slot with a positive PID and each spell that resolves to a slot, whether or
                    // not an entry is added.
                    int idxDeckSlot = 0;
                    List<Info_Card.SMatchInfo>.Enumerator itr = infoCard.lst_MatchDeckSlot.GetEnumerator();
                    if (bAutoSummonMode)
                    {
                        while (itr.MoveNext())
                        {
                            Info_Card.SMatchInfo matchSlot = itr.Current;
                            if (matchSlot.byDeckType == 0)
                            {
                                if (matchSlot.card.iCard_PID > 0)
                                {
                                    // Unit cards become deck entries for the monster-side
                                    // summoner; any other card PID is spawned immediately as the
                                    // boss summoner.
                                    if (Info_Char.IsUnitPID(matchSlot.card.iCard_PID))
                                    {
                                        SummonInfo.sDeckInfo sCardDeckInfo = default(SummonInfo.sDeckInfo);
                                        sCardDeckInfo.eDeckUseType = Def.EDECKSLOT_TYPE.CARD;
                                        sCardDeckInfo.iPID = matchSlot.card.iCard_PID;
                                        sCardDeckInfo.bReSummon = false;
                                        sCardDeckInfo.bUseFlag = false;
                                        sCardDeckInfo.bSummonFlag = false;
                                        sCardDeckInfo.iCardSlotIndex = idxDeckSlot;
                                        sCardDeckInfo.iNeedCost = matchSlot.card.charMasterRef.Cost;
                                        sCardDeckInfo.iLevel = matchSlot.card.iLevel;
                                        sCardDeckInfo.byEvolution = matchSlot.card.byEvolution;
                                        sCardDeckInfo.byEnhance = matchSlot.card.byEnhance;
                                        bool bDead = false;
                                        // Only in Summoners War mode are dead units left out of
                                        // the deck.
                                        if (MonoSingleton<Info_Manager>.instance.Map.Check_GameMode(Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR, true))
                                        {
                                            bDead = MonoSingleton<CharManager>.instance.IsMatchUserDeadState(matchSlot.card.iCard_PID);
                                        }
                                        if (!bDead)
                                        {
                                            sMonsterSummoner.Add_DeckInfo(sCardDeckInfo, false);
                                        }
                                    }
                                    else
                                    {
                                        // The boss summoner starts with 2 summon cost and summons
                                        // in sequence.
                                        iBossHaveCost = 2;
                                        summonOrder = Info_Summon_Deck.ESUMMON_ORDER.SEQUENCE;
                                        lstSpawnMobPID.Add(matchSlot.card.iCard_PID);
                                        Char charTempInfo = charMgr.SpawnMonster(matchSlot.card.iCard_PID, idxDeckSlot);
                                        if (charTempInfo != null)
                                        {
                                            charTempInfo.isBossMonster = true;
                                            charTempInfo.CharObjectType = CharManager.CHAR_OBJECT_TYPE.SUMMONER;
                                            charMgr.Set_Monster_Summoner(charTempInfo);
                                            tempCardList1.Add(charTempInfo);
                                            // Registered with the index this controller gets when
                                            // Add_SummonerInfo appends it after the loop.
                                            sMonsterSummoner.Init_Summoner(charTempInfo, SummonInfo.eUseSummonerType.MONSTER, Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME, SummonInfoList.Count);
                                        }
                                    }
                                    idxDeckSlot++;
                                }
                            }
                            else
                            {
                                if (matchSlot.byDeckType != 1 || matchSlot.spell.iSpell_PID <= 0)
                                {
                                    continue;
                                }
                                int iSpellPID = matchSlot.spell.iSpell_PID;
                                PlayerSpellInfo spell;
                                // A spell that has no match slot or master record is skipped
                                // without advancing the slot position.
                                int iSlotIndex = infoMgr.Spell.Get_MatchSpell_InfoAndIndex(iSpellPID, out spell);
                                if (iSlotIndex < 0 || spell.spellMasterInfo == null)
                                {
                                    continue;
                                }
                                int iSkillPID = spell.GetSkillPID();
                                if (iSkillPID > 0)
                                {
                                    SummonInfo.sDeckInfo sSpellDeckInfo = default(SummonInfo.sDeckInfo);
                                    sSpellDeckInfo.eDeckUseType = Def.EDECKSLOT_TYPE.SPELL;
                                    sSpellDeckInfo.iPID = iSkillPID;
                                    sSpellDeckInfo.bReSummon = false;
                                    sSpellDeckInfo.bUseFlag = false;
                                    sSpellDeckInfo.bSummonFlag = false;
                                    sSpellDeckInfo.iCardSlotIndex = iSlotIndex;
                                    sSpellDeckInfo.iNeedCost = infoMgr.Spell.GetSpellCost(sSpellDeckInfo.iPID);
                                    sSpellDeckInfo.iLevel = 0;
                                    sSpellDeckInfo.byEvolution = 0;
                                    sSpellDeckInfo.byEnhance = 0;
                                    sMonsterSummoner.Add_DeckInfo(sSpellDeckInfo, false);
                                }
                                idxDeckSlot++;
                            }
                        }
                        Add_SummonerInfo(sMonsterSummoner);
                    }
                    else
                    {
                        // Without auto-summon only the card PIDs are collected; they are spawned
                        // one by one below.
                        while (itr.MoveNext())
                        {
                            Info_Card.SMatchInfo matchSlot = itr.Current;
                            if (matchSlot.byDeckType == 0 && matchSlot.card.iCard_PID > 0)
                            {
                                lstSpawnMobPID.Add(matchSlot.card.iCard_PID);
                            }
                        }
                    }
                    break;
                }
            default:
                {
                    // Stage modes take boss cost, summon order and spawn list from the stage's
                    // monster record.
                    bStageMonster = true;
                    Info_Map.Master_StageMonster mobInfo = _stageInfo.Monster;
                    iBossHaveCost = mobInfo.iBossHaveCost;
                    summonOrder = mobInfo.SummonOrder;
                    int cntMob = mobInfo.SpawnMonsters.Length;
                    for (int i = 0; i < cntMob; i++)
                    {
                        lstSpawnMobPID.Add(mobInfo.SpawnMonsters[i].iPID);
                    }
                    break;
                }
        }
        if (!bAutoSummonMode)
        {
            int idx = 0;
            List<int>.Enumerator itrSpawnMob = lstSpawnMobPID.GetEnumerator();
            while (itrSpawnMob.MoveNext())
            {
                int iSpawnMobPID = itrSpawnMob.Current;
                Char charTemp = charMgr.SpawnMonster(iSpawnMobPID, idx);
                if (charTemp != null)
                {
                    tempCardList1.Add(charTemp);
                }
                idx++;
                // Spaces successive spawns 0.2 s apart.
                yield return new WaitForSeconds(0.2f);
            }
        }
        bool bBossMobIsSummoner = false;
        if (bStageMonster)
        {
            Info_Map.Master_SpawnMonster bossMob = _stageInfo.Monster.BossMonster;
            // Only a boss monster with a summon deck contributes deck entries, and its spells are
            // registered as enemy spells first.
            Info_Summon_Deck.Master_SummonDeck sDeckTableInfo = (bossMob != null) ? bossMob.GetSummonDeckInfo() : null;
            if (sDeckTableInfo != null)
            {
                infoMgr.Spell.Set_EnemySpell(sDeckTableInfo);
                int iTempSpell_SlotIndex = 0;
                List<Info_Summon_Deck.Master_SummonDeck.SummonDeck> lstSummonDeck = sDeckTableInfo.lstSummonDeck;
                int iSummonDeckCount = lstSummonDeck.Count;
                for (int i = 0; i < iSummonDeckCount; i++)
                {
                    Info_Summon_Deck.Master_SummonDeck.SummonDeck d = lstSummonDeck[i];
                    if (d.slotType == Def.EDECKSLOT_TYPE.CARD)
                    {
                        SummonInfo.sDeckInfo sCardDeckInfo = default(SummonInfo.sDeckInfo);
                        sCardDeckInfo.eDeckUseType = Def.EDECKSLOT_TYPE.CARD;
                        sCardDeckInfo.iPID = lstSummonDeck[i].iPID;
                        sCardDeckInfo.bReSummon = _stageInfo.Monster.bReSummon;
                        // The ALL_SUMMON pattern always allows re-summoning, whatever the stage's
                        // bReSummon says.
                        if (_stageInfo.Monster.SummonPattern == Info_Summon_Deck.ESUMMON_PATTERN.ALL_SUMMON)
                        {
                            sCardDeckInfo.bReSummon = true;
                        }
                        sCardDeckInfo.bUseFlag = false;
                        sCardDeckInfo.bSummonFlag = false;
                        // Card entries use their position in the whole deck list, while spells get
                        // their own count starting at 0. For example, the deck CARD, SPELL, CARD,
                        // SPELL gives card slots 0 and 2 and spell slots 0 and 1.
                        sCardDeckInfo.iCardSlotIndex = i;
                        sCardDeckInfo.iNeedCost = infoMgr.Char.Get_SummonCost(lstSummonDeck[i].iPID);
                        sCardDeckInfo.iLevel = _stageInfo.iMonster_Level;
                        sCardDeckInfo.byEvolution = _stageInfo.Monster.byEvolution;
                        sCardDeckInfo.byEnhance = _stageInfo.Monster.byEnhance;
                        sMonsterSummoner.Add_DeckInfo(sCardDeckInfo, false);
                        continue;
                    }
                    Info_Summon_Deck.Master_SummonDeck.SummonDeck a = lstSummonDeck[i];
                    if (a.slotType == Def.EDECKSLOT_TYPE.SPELL)
                    {
                        SummonInfo.sDeckInfo sSpellDeckInfo = default(SummonInfo.sDeckInfo);
                        sSpellDeckInfo.eDeckUseType = Def.EDECKSLOT_TYPE.SPELL;
                        sSpellDeckInfo.iPID = lstSummonDeck[i].iPID;
                        sSpellDeckInfo.bReSummon = false;
                        sSpellDeckInfo.bUseFlag = false;
                        sSpellDeckInfo.bSummonFlag = false;
                        sSpellDeckInfo.iCardSlotIndex = iTempSpell_SlotIndex++;
                        sSpellDeckInfo.iNeedCost = infoMgr.Spell.GetSpellCost(sSpellDeckInfo.iPID);
                        sSpellDeckInfo.iLevel = 0;
                        sSpellDeckInfo.byEvolution = 0;
                        sSpellDeckInfo.byEnhance = 0;
                        sMonsterSummoner.Add_DeckInfo(sSpellDeckInfo, false);
                    }
                }
            }
            bBossMobIsSummoner = (bossMob != null && bossMob.isSummoner);
            if (bBossMobIsSummoner)
            {
                // If no monster summoner has been set, the first spawned monster takes that role.
                if (charMgr.Get_Monster_Summoner_Char() == null)
                {
                    charMgr.Set_Monster_Summoner(charMgr.Monster[0]);
                }
                Info_Summon_Deck.ESUMMON_PATTERN ePattern = _stageInfo.Monster.SummonPattern;
                sMonsterSummoner.Init_Summoner(charMgr.Get_Monster_Summoner_Char(), SummonInfo.eUseSummonerType.MONSTER, ePattern, SummonInfoList.Count);
                Add_SummonerInfo(sMonsterSummoner);
            }
        }
        if (bAutoSummonMode || bBossMobIsSummoner)
        {
            MonoSingleton<ObjectSkillManager>.instance.InitSkill_Account_Monster(null);
            Char charInfo = charMgr.Get_Monster_Summoner_Char();
            if ((bool)charInfo)
            {
                charInfo.Add_SummonCost(iBossHaveCost);
            }
            else
            {
                Debug.LogWarning("charInfo is null");
            }
            // With a summoner present, the count becomes the number of characters spawned in this
            // loop, replacing the count seeded in StartStage.
            liveMonsterCnt = tempCardList1.Count;
            if (summonOrder == Info_Summon_Deck.ESUMMON_ORDER.RANDOM)
            {
                sMonsterSummoner.Card_RandomList();
            }
        }
        // Orders the spawned characters by Info.Position, highest first, before they are placed.
        tempCardList1.Sort((Char left, Char right) => (!left) ? (-1) : ((!right) ? (-1) : (left.Info.Position.CompareTo(right.Info.Position) * -1)));
        float fMonster_RoundStartPosX = iCurrRoundStartPosX;
        int cntTempCard = tempCardList1.Count;
        float fAttackDelayTime = 0f;
        for (int i = 0; i < cntTempCard; i++)
        {
            Char charMonster = tempCardList1[i];
            // Summoner characters keep their own X and are only flagged to move to the round
            // start; all others are placed from the round start X with no extra attack delay.
            if (charMonster.IsSummonerChar())
            {
                Vector3 vecPos = MonoSingleton<CharManager>.instance.Get_Summoner_Pos(Char.MonsterTag);
                charMonster.AddPositionOffsetX(0f);
                charMonster.bMoveRoundStartPos = true;
                vecPos.x = charMonster.cachingTR.position.x;
                continue;
            }
            charMonster.SetMonsterRoundStartPos(charMgr, fMonster_RoundStartPosX, bAutoSummonMode, fAttackDelayTime);
        }
        MonoSingleton<EventSysManager>.instance.inGameEvent.OnEvent(6, null);
        MonoSingleton<EventSysManager>.instance.inGameEvent.PlayEvent();
        MonoSingleton<UI_InGameUI_Manager>.instance.PlayGameStartEffect();
        currentSec = StartDelaySec;
        StartCoroutine(BattleStartReadyTime());
        // Outside auto-summon mode there is an extra 2 s pause before the checks begin.
        if (!bAutoSummonMode)
        {
            yield return new WaitForSeconds(2f);
        }
        // From here Check_GameState can pass its first gate, and co_FixedUpdate starts.
        bMonsterSpawn = true;
        StartGameUpdate();
    }

    /// <summary>
    /// Subtracts 0.1 from currentSec every 0.1 s unless the game is paused, then starts the battle
    /// once it drops below zero. With StartDelaySec = 1, that takes about ten or eleven unpaused
    /// ticks.
    /// </summary>
    private IEnumerator BattleStartReadyTime()
    {
        while (true)
        {
            if (!MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause)
            {
                currentSec -= 0.1f;
            }
            if (currentSec < 0f)
            {
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
        SetBattleStart();
    }

    public bool Get_AttackReady()
    {
        return bAttackReady;
    }

    /// <summary>
    /// Only a change from true to false applies CharManager's attack delay. Every call with false
    /// sets the round limit and marks the game started. It also refreshes the summon UI state and
    /// starts the tick timer of each summon controller.
    /// </summary>
    public void Set_AttackReady(bool bValue)
    {
        if (bAttackReady && !bValue)
        {
            MonoSingleton<CharManager>.instance.ApplyAttackDelayTime();
        }
        bAttackReady = bValue;
        if (!bValue)
        {
            // Timed survival stages use their mode value as the limit in seconds; every other
            // stage uses 240.
            int nTime = ((_stageInfo.StageMode != Def.ESTAGE_MODE.Mode_A_Timelimit_Survival) ? 240 : _stageInfo.iStageModeValue);
            LimitTime_SetTime(nTime);
            bGameStart = true;
            MonoSingleton<UI_InGameUI_Manager>.instance.CheckSummonState(false);
            for (int i = 0; i < SummonInfoList.Count; i++)
            {
                SummonInfoList[i].TimeCheck_Start();
            }
        }
    }

    public int Add_SpawnCard_Count()
    {
        iCardSpawnCount++;
        return iCardSpawnCount;
    }

    /// <summary>
    /// Never drops below zero, so an extra decrement is absorbed.
    /// </summary>
    public int Sub_SpawnCard_Count()
    {
        iCardSpawnCount--;
        if (iCardSpawnCount < 0)
        {
            iCardSpawnCount = 0;
        }
        return iCardSpawnCount;
    }

    public int Get_SpawnCard_Count()
    {
        return iCardSpawnCount;
    }

    public void Add_MonsterCount()
    {
        liveMonsterCnt++;
    }

    /// <summary>
    /// Never drops below zero.
    /// </summary>
    public void Sub_MonsterCount()
    {
        if (liveMonsterCnt > 0)
        {
            liveMonsterCnt--;
        }
    }

    public void Add_SummonerInfo(SummonInfo _Info)
    {
        SummonInfoList.Add(_Info);
    }

    public int Get_SummonerInfoCount()
    {
        return SummonInfoList.Count;
    }

    private void Clear_SummonerInfo()
    {
        SummonInfoList.Clear();
    }

    /// <summary>
    /// Ignored after the game ends or for an index outside SummonInfoList; each listed slot index
    /// is summoned in order.
    /// </summary>
    public void Summon_Card(int _Index, List<int> _lstSlotIndex)
    {
        if (MonoSingleton<StageManager>.instance.isGameEnd)
        {
            return;
        }
        if (_Index < 0 || SummonInfoList.Count <= _Index)
        {
            return;
        }
        for (int i = 0; i < _lstSlotIndex.Count; i++)
        {
            int iCardSlotIndex = _lstSlotIndex[i];
            SummonInfoList[_Index].Summon_Card(iCardSlotIndex);
        }
    }

    public void Use_Spell(int _Index, SummonInfo.sDeckInfo _sInfo)
    {
        if (!isGameEnd && _Index >= 0 && SummonInfoList.Count > _Index)
        {
            SummonInfoList[_Index].Use_Spell(_sInfo);
        }
    }

    /// <summary>
    /// Unlike the summon and reset calls, this is not blocked after the game ends.
    /// </summary>
    public void Summon_Card_Dead(int _Index, int _PID, int _SlotIndex)
    {
        if (_Index < 0 || SummonInfoList.Count <= _Index)
        {
            return;
        }
        SummonInfoList[_Index].Summon_Card_Dead(_PID, _SlotIndex);
    }

    public void Summon_Card_Reset(int _Index, int _PID, int _SlotIndex, int _Cost)
    {
        if (MonoSingleton<StageManager>.instance.isGameEnd)
        {
            return;
        }
        if (_Index < 0 || SummonInfoList.Count <= _Index)
        {
            return;
        }
        SummonInfoList[_Index].Summon_Card_Reset(_PID, _SlotIndex, _Cost);
    }

    /// <summary>
    /// An out-of-range list index returns an entry with iPID = -1, which callers can test.
    /// </summary>
    public SummonInfo.sDeckInfo Get_SummonDeckInfo(int _ListIndex, int _SlotIndex)
    {
        SummonInfo.sDeckInfo result = new SummonInfo.sDeckInfo();
        result.iPID = -1;
        if (_ListIndex < 0 || SummonInfoList.Count <= _ListIndex)
        {
            return result;
        }
        result = SummonInfoList[_ListIndex].Get_SummonDeckInfo(_SlotIndex);
        return result;
    }

    public void LimitTime_Init(UI_InGameUI_LimitTime uiLimitTime)
    {
        _limitTime.Init(uiLimitTime);
    }

    /// <summary>
    /// The countdown coroutine starts only when the struct accepted the time, that is, outside
    /// tutorials and before a result.
    /// </summary>
    private void LimitTime_SetTime(int nTime)
    {
        if (_limitTime.SetLimitTime(nTime))
        {
            StartCoroutine(co_UpdataCurrLimitTime());
        }
    }

    private void LimitTime_SetRoundClear()
    {
        _limitTime.SetRoundClear();
        // Tutorials skip the delay countdown, so the round-start move check after it does not run.
        if (!Info_NavigationData.IsTutorialStage)
        {
            StartCoroutine(co_UpdateRoundDelayTime());
        }
    }

    public string LimitTime_GetPlayTimeAsText()
    {
        return _limitTime.GetPlayTimeAsText();
    }

    /// <summary>
    /// Ticks once per second and skips the decrement while a skill button, the pause panel or a
    /// battle-cry cinematic is active. When the limit reaches zero or below, it raises the
    /// time-over flag that CheckGameEndOrNot reads.
    /// </summary>
    private IEnumerator co_UpdataCurrLimitTime()
    {
        while (_limitTime.currRoundLimitTime > 0)
        {
            yield return new WaitForSeconds(1f);
            if (MonoSingleton<SkillManager>.instance.bBtnSkill || MonoSingleton<UI_InGameUI_Manager>.instance.isPausedPanelVisible || CineBattleCryEfxMgr.IsCineBattleCryPlaying())
            {
                continue;
            }
            _limitTime.DecTime(1);
        }
        _limitTime.isTimeOver = true;
    }

    /// <summary>
    /// Counts the post-clear delay down once per second, then asks CharManager to recheck
    /// round-start movement.
    /// </summary>
    private IEnumerator co_UpdateRoundDelayTime()
    {
        while (_limitTime.remainDelayTime > 0)
        {
            yield return new WaitForSeconds(1f);
            _limitTime.remainDelayTime--;
        }
        _limitTime.remainDelayTime = 0;
        MonoSingleton<CharManager>.instance.CheckRoundStartPosMoveState();
    }

    /// <summary>
    /// Enters the ending slow-motion state, which already counts as ended. That stops
    /// co_FixedUpdate on its next step and blocks the end check in Check_GameState. The result is
    /// decided later through OnEndingSlowPlayEnd.
    /// </summary>
    public void StartEndingSlow()
    {
        if (!isGameEnd)
        {
            _gameState = E_GAME_STATE.GameEnd_PlayEndingSlow;
            TimeUtil.StartEndingSlow(startSlowTime);
            MonoSingleton<UI_InGameUI_Manager>.instance.OnGameEnd();
            MonoSingleton<CharManager>.instance.DelSkillMotionPlayerALL_Unconditional();
        }
    }

    /// <summary>
    /// Fires event 7 on a win and stores the final state. It stops every coroutine on this
    /// component, including timers, spawning and the update loop. The UI is told about the end only
    /// if ending slow-motion has not already told it, so that call is not made twice.
    /// </summary>
    private void onGameEnd(bool bWin)
    {
        if (bWin)
        {
            MonoSingleton<EventSysManager>.instance.inGameEvent.OnEvent(7, null);
            MonoSingleton<EventSysManager>.instance.inGameEvent.PlayEvent();
        }
        bool flag = _gameState == E_GAME_STATE.GameEnd_PlayEndingSlow;
        _gameState = (bWin ? E_GAME_STATE.GameEnd_Win : E_GAME_STATE.GameEnd_Fail);
        StopAllCoroutines();
        if (!flag)
        {
            MonoSingleton<UI_InGameUI_Manager>.instance.OnGameEnd();
        }
        CameraEffector.ActiveSkillPauseBack(false);
        HudMgr.OnGameEnd();
        MonoSingleton<CharManager>.instance.OnGameEnd(bWin);
        _limitTime.OnGameEnd();
    }

    /// <summary>
    /// The result coroutine is started after onGameEnd, because onGameEnd stops all coroutines and
    /// would cancel it if started earlier.
    /// </summary>
    private void GameClear()
    {
        MonoSingleton<ResultManager>.instance.CalcStarCount(_stagePID);
        bGameStart = false;
        onGameEnd(true);
        StartCoroutine(coSend_Result());
    }

    /// <summary>
    /// Waits while the game is paused, then schedules the success result 5 s later; the IsInvoking
    /// check keeps it from being scheduled twice.
    /// </summary>
    private IEnumerator coSend_Result()
    {
        while (MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause)
        {
            yield return new WaitForEndOfFrame();
        }
        if (!IsInvoking("ivk_Send_Result"))
        {
            Invoke("ivk_Send_Result", 5f);
        }
    }

    private void ivk_Send_Result()
    {
        MonoSingleton<ResultManager>.instance.Send_GameResult(Def.EGAME_MODE_RESULT.SUCCESS);
    }

    /// <summary>
    /// Failures send their result at once, with no pause wait or delay.
    /// </summary>
    private void GameOver(Def.EGAME_MODE_RESULT resultType)
    {
        onGameEnd(false);
        MonoSingleton<ResultManager>.instance.Send_GameResult(resultType);
    }

    /// <summary>
    /// Sets the bare mask value, which counts as ended but as neither a win nor a loss. It cancels
    /// pending invokes, such as a delayed result send or end check, and stops all coroutines.
    /// </summary>
    public void NotifyInGameFinished()
    {
        _gameState = E_GAME_STATE.GameEndMask;
        _limitTime.OnGameEnd();
        CancelInvoke();
        StopAllCoroutines();
    }
}
