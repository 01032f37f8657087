/*
 * Keeps every character of a battle stage in one singleton. On Load it builds the summoner and
 * monsters, and it creates, reuses and retires summoned cards. Each live unit is mirrored into a
 * stage-wide list and a per-team list, which a tag-keyed dictionary also exposes. Card spawns pass
 * through a wait list that Update releases after a short delay. Deaths go through
 * OnCharFadeOutAndDead into reset lists that later summons draw from. Aura skills become stage
 * buff records, and skill cut-ins register their casters so the first pauses everyone else and the
 * last one out restores play through SkillComplete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CharManager : MonoSingleton<CharManager>
{
    #region EM

    /// <summary>
    /// MAX_POS sizes the Player, Monster, MonsterIndex, iCard_PID and MonsterSpawnPos arrays, so
    /// position numbers passed to SpawnMonster must stay below 10.
    /// </summary>
    public const int MAX_POS = 10;

    /// <summary>
    /// Summon_CardPlayer compares live player-tag units minus servants against this cap, while
    /// Summon_CardMonster compares the whole live monster list, servants included.
    /// </summary>
    public const int MAX_SPAWN_PLAYER = 5;
    /// <summary>
    /// Summon_Card_OnlySummon refuses a new summon once the caller's side already has this many
    /// servants counted.
    /// </summary>
    public const int MAX_SERVANT_COUNT = 2; //지속시간형 카드의 최대 생성 숫자
    
    //카드 쿨 회복 관련
    private const int iRecoveryStart_Cost = 1;      //몹받을땐 마이너스
    public const int iRecoveryTimeCharging_Cost = 1;        //1 cost 충전하는 시간~!
    public const float fRecoveryChargingTime = 4f;      //1 MP당 충전시간(4초)  //monster는 마이너스값, 플레이어 플러스값
    public const int MAX_SUMMON_COST = 10;
    #endregion

    #region struct
    public struct tagHaveCardList
    {
        public long nUID;
        public int iPID;

        public tagHaveCardList(long uid, int pid)
        {
            nUID = uid;
            iPID = pid;
        }
    }

    /// <summary>
    /// One pending card appearance. Create_WaitSpawn_Effect adds it with a 0.5 second delay, and
    /// Update counts fWaitDelayTime down before activating spawnChar. Because it is a struct,
    /// Update has to write the decremented copy back into the list.
    /// </summary>
    private struct tagWaitSpawnObject
    {
        public bool bUseBattleCry;              //전투준비 컷씬을 사용함.
        public Char spawnChar;
        public float fWaitDelayTime;
    }

    /// <summary>
    /// Spawn slot record that SpawnMonster fills for each position number with the world position,
    /// the stage monster level and bUse. MonsterSpawnPosReset clears bUse on all ten slots.
    /// </summary>
    public struct tagSpawn
    {
        public Vector3 vPos;
        public bool bUse;
        public int iPID;
        public int iLevel;
    }

    /// <summary>
    /// GetSummonCardList takes the int value of these members. PLAYER (0) returns both sides' card
    /// lists, and MONSTER adjusts the tag before choosing a list.
    /// </summary>
    public enum CHAR_ENEMY_TYPE
    {
        PLAYER = 0,
        PLAYER_SUMMON = 1,
        MONSTER = 2,
    }
    
    /// <summary>
    /// Values assigned to CharObjectType. SpawnMonster marks non-boss monsters GUARDIAN,
    /// Set_Monster_Summoner marks SUMMONER, and Add_TriggerInfo registers battle cry triggers only
    /// for CARD.
    /// </summary>
    public enum CHAR_OBJECT_TYPE
    {
        NONE = 0,
        SUMMONER,                       //소환사..
        CARD,                           //일반카드
        GUARDIAN,                       //지속시간 몹(플레이어팀 몬스터팀 다 들어가있음 나중을 위해)
        SERVANT,                        //서번트
        RAID_BOSS,                      //레이드 보스몬스터
    }

    public enum CHAR_TYPE
    {
        PLAYER,
        MONSTER
    }

    /// <summary>
    /// Check_Condition_StageBuff compares sStagePassiveBuff.TeamTarget with the literals 1 to 4,
    /// which are these members' values: same tag, other tag, the caster itself, and the top battle
    /// power unit of the caster's tag.
    /// </summary>
    public enum eTeamTarget
    {
        MY_TEAM = 1 ,
        OTHER_TEAM ,
        MY_SELF ,
        BATTLEPOWER_MYTEM_TOP,
    }

    /// <summary>
    /// Aura record built by Add_StageBuff from a skill and its aura buff table. Instance_ID and Tag
    /// are read from the caster's GameObject when the record is made, so team checks use the tag
    /// the caster had at that moment. Delete_StageBuff_Sub finds records by Instance_ID.
    /// </summary>
    public struct sStagePassiveBuff
    {
        public Int32 Instance_ID;                   //스킬을 주체가되는 Object의 InstanceID
        public Char charInfo;
        public Int32 iApplySkillIndex;
        public Single fSkillRange;                  //return_skill->fBuffRange;
        public Int32 TeamTarget;                    //return_skill->iTargetType -> 1: 아군, 2: 적
        public String Tag;                          //TeamTarget 적용 Tag 분석용(아군 vs 적)
        public Info_Char.CharCardType CardType;
        public Int32 iTargetInfoTable;
        public Int32 iEnemyTargetInfoTable;         //적군 ( iTargetInfoTable == 시전자테이블 )
        
        public String strCastEffectPathName;
        public Info_Skill.Master_SkillBuff sBuffInfo;
    }
    #endregion

    /// <summary>
    /// Mana recovery interval handed to each new character by CreateChar and SetSummoner. Init
    /// replaces the initial 4 with the stage's iStageModeValue in Mode_A_Mana_Max stages and with 0
    /// in every other stage.
    /// </summary>
    private float fAutoRecoveryMana_CoolTime = 4f;

    /// <summary>
    /// Damage check entries collected through Add_Damage_CheckList and emptied by
    /// Clear_Damage_CheckList near the end of OnGameEnd.
    /// </summary>
    private List<BrivaFen.TInGame_CheckValue> lstCheckValue = new List<BrivaFen.TInGame_CheckValue>();

    #region Variable
    //플레이어는 UID = 0으로
    //몹은 UID = -1로 돌면서 모두 넣어놓는다...
    public Char[] Player = new Char[MAX_POS];
    public Int32[] iCard_PID = new Int32[MAX_POS];

    /// <summary>
    /// Parent transform for every spawned character object, created on first use by
    /// SetHeirarchyStratum. DeleteAllChars destroys it along with its children, while
    /// DeleteAllPlayerChar and Remove only drop the reference, so the next spawn creates a fresh
    /// root.
    /// </summary>
    private Transform _trCharObjRoot;

    [SerializeField]
    public bool UseRaidPattern;

    /// <summary>
    /// Last character created by SpawnMonster; this is what gets written into
    /// Monster[MonsterCreateCount].
    /// </summary>
    private Char bossChar;
    /// <summary>
    /// Player summoner set by SetSummoner. The MySummoner_* helpers treat null as "no summoner" and
    /// return their default values.
    /// </summary>
    private Char playerSummonerChar;
    /// <summary>
    /// Monster-side summoner, recorded when CreateMonster builds a boss or through
    /// Set_Monster_Summoner. OnStartStage clears it.
    /// </summary>
    private Char monsterSummonerChar;
    private GameObject playerSummonerObj;
    private GameObject monsterSummonerObj;
    /// <summary>
    /// Highest battle power unit per tag, recomputed by Set_BattlePower_MyTeam whenever a unit
    /// enters or leaves the stage list. TeamTarget 4 auras read it.
    /// </summary>
    private Char charTopBattlePower_Player;
    private Char charTopBattlePower_Monster;

    /// <summary>
    /// Player summoner spawn point passed to CreateChar. SetSummoner then adds the current round
    /// start x to the created object's local position, leaving this field itself unchanged.
    /// </summary>
    [SerializeField]
    public Vector3 summonerPlayerPos = new Vector3(150, -30, -50);

    /// <summary>
    /// SpawnMonster places new monsters at this y and z, and at x = round start + 1280 + this x.
    /// </summary>
    [SerializeField]
    public Vector3 summonerMonsterPos = new Vector3(-150, -30, -50);

    /// <summary>
    /// Cards created for the player side. Summon_CardPlayer appends new ones, and
    /// GetValidPlayerAndPlayerCardList, SetRetPlayerState and passive sharing read this list
    /// together with the Player slots.
    /// </summary>
    public List<Char> playerCardList = new List<Char>();
    /// <summary>
    /// Player characters that went through OnCharFadeOutAndDead. Summon_CardPlayer reuses an entry
    /// with the same UID instead of creating a new object.
    /// </summary>
    public List<Char> playerResetCardList = new List<Char>();
    public List<Char> monsterCardList = new List<Char>();
    /// <summary>
    /// Monster counterpart of the reset list. Summon_CardMonster reuses an entry whose PID matches,
    /// rather than its UID.
    /// </summary>
    public List<Char> monsterResetCardList = new List<Char>();

    /// <summary>
    /// SpawnMonster fills this in creation order at index MonsterCreateCount, not at the position
    /// number. Clear_MonsterData nulls it at stage start.
    /// </summary>
    public Char[] Monster = new Char[MAX_POS];
    /// <summary>
    /// Per-position monster PID. MonsterSpawnPosReset allocates a fresh array with -1 in each slot,
    /// and SpawnMonster records nID at its position number.
    /// </summary>
    public Int32[] MonsterIndex = new Int32[MAX_POS];
    /// <summary>
    /// Characters handed to OnCharFadeOutAndDead. DeleteAllMonster destroys their objects and then
    /// clears the list.
    /// </summary>
    public List<Char> deadCharList = new List<Char>();
    public Int32 MonsterCreateCount;    //element 등록순번! ... 등록하고 증가후 리턴
    public Int32 DeadPlayerCount;

    public Char SelectCharacter;      // 내가 선택한 캐릭터
    public Char SelectCharacter_Enemy;
    public Char SelectCharacter_Skill;            //스킬 타겟으로 정해줄 캐릭터
    public Char SelectCharacter_Skill_Enemy;            //스킬 타겟으로 정해줄 캐릭터
    public Char SelectGraveChar;            // 무덤에서 선택한 캐릭터
    public Char SelectGraveChar_Enemy;

    public Int32 ExileObjectIndex = -1;     // Object_account의 SlotIndex
    public Int32 ExileObjectType = 2;

    /// <summary>
    /// Set by OnCharFadeOutAndDead when the player summoner dies and reset by Load. While it is
    /// true, Update stops releasing pending spawns and Summon_CardPlayer refuses new cards.
    /// </summary>
    public bool isSummonerDead;

    /// <summary>
    /// One-shot callbacks. OnCharFadeOutAndDead invokes every non-null entry on the next death and
    /// then empties the list.
    /// </summary>
    public List<deleCharacterDeadState> listDeleCharDeadState = new List<deleCharacterDeadState>();
    /// <summary>
    /// Every live character in arrival order, filled only by AddListLiveCharacterInStage and
    /// emptied by DelListLiveCharacterInStage. Pause, resume, buff and battle power passes iterate
    /// it.
    /// </summary>
    public List<Char> listLiveCharacterInStage = new List<Char>();
    /// <summary>
    /// This list and listLiveMonster are also the values stored in dicLiveCharList. They are
    /// cleared in place rather than replaced, so the dictionary keeps pointing at the same objects.
    /// </summary>
    public List<Char> listLivePlayer = new List<Char>();
    public List<Char> listLiveMonster = new List<Char>();
    /// <summary>
    /// Maps Char.PlayerTag and Char.MonsterTag to listLivePlayer and listLiveMonster.
    /// InitDicLiveCharList rebuilds it during Init.
    /// </summary>
    public Dictionary<string, List<Char>> dicLiveCharList = new Dictionary<string, List<Char>>();
    /// <summary>
    /// Aura records from Add_StageBuff. Apply_StageBuff walks all of them for one character.
    /// </summary>
    public List<CharManager.sStagePassiveBuff> listStageBuffList = new List<CharManager.sStagePassiveBuff>();
    /// <summary>
    /// Scratch queue shared by Update, which queues instance IDs of spawned characters, and
    /// Delete_StageBuff_Sub, which queues list indices. Each clears it before use, and both run to
    /// completion on the main thread.
    /// </summary>
    public Queue<int> _queRemoveIndex = new Queue<int>();

    [SerializeField]
    public float AttackStateSearchDelayTime = 1f;

    /// <summary>
    /// Round start slots loaded from map data by Init_RoundStartPos. Set_RoundStartPos picks from
    /// them by position type.
    /// </summary>
    public List<Info_Map.CharStartPosInfo> listPlayerRoundStartPos = new List<Info_Map.CharStartPosInfo>();
    public List<Info_Map.CharStartPosInfo> listMonsterRoundStartPos = new List<Info_Map.CharStartPosInfo>();
    #endregion; Variable


    /// <summary>
    /// Pending card appearances. Check_RoundStartPos_MoveEndFlag reports false while any entry
    /// remains.
    /// </summary>
    private List<CharManager.tagWaitSpawnObject> listWaitSpawn = new List<CharManager.tagWaitSpawnObject>();
   
    /// <summary>
    /// Ten spawn records indexed by position number.
    /// </summary>
    public CharManager.tagSpawn[] MonsterSpawnPos = new CharManager.tagSpawn[MAX_POS];

    /// <summary>
    /// Raised whenever Add_TriggerInfo registers an aura. The next Update reapplies every stage
    /// buff to all live units and then lowers the flag.
    /// </summary>
    public bool bAuraBuffModify = false;

    public bool bShowUI = true;
    public bool bUIBtn = false;
    public Boolean bSkillUseSelectMode = false;             //스킬을 시전해서 대상을 정해줘야할상황 모드

    /// <summary>
    /// Maps a GameObject to skill objects created before any Char existed on it.
    /// CheckNeedSetCharSkillObject binds them once the Char is added.
    /// </summary>
    protected Dictionary<GameObject, List<Skill_Base>> dicNeedSetCharSkillObject = new Dictionary<GameObject, List<Skill_Base>>();

    /// <summary>
    /// Maps each caster currently in a skill or battle cry motion to its skill index, one entry per
    /// caster. The entry count drives pausing and resuming everyone else.
    /// </summary>
    protected Dictionary<Char, Int32> dicUseSkillMyChar = new Dictionary<Char, Int32>();      //스킬을 사용해서 모션을 취하고 있는 객체

    #region property
    /// <summary>
    /// Live servant counts per side, raised by Summon_Card_OnlySummon and reset to 0 by
    /// OnStartStage. Summon_CardPlayer and GetOnlyPlayerCount subtract the player count from live
    /// totals.
    /// </summary>
    public Int32 playerServantCount { get; set; }
    public Int32 monsterServantCount { get; set; }
    #endregion

    #region life function
    /// <summary>
    /// Number of cards still waiting for Update to activate them; 0 when the list is null.
    /// </summary>
    public Int32 WaitSpawnCount
    {
        get { return (listWaitSpawn == null) ? 0 : listWaitSpawn.Count; }
    }
    
    //플레이어의 캐릭터 스폰 정보 인덱스
    private Int32 iPlayerCharSpawnPosIndex { get; set; }
    /// <summary>
    /// Counters that Check_Summoner_EmptyArea takes modulo 2 to alternate between its two spawn
    /// offsets. PlayerSettingAndSpawn resets both to 0.
    /// </summary>
    private Int32 iMosterCharSpawnPosIndex { get; set; }

    /// <summary>
    /// Records a skill object to bind later; several skills can queue on the same GameObject.
    /// </summary>
    public void AddNeedSetCharSkillObject(GameObject go, Skill_Base skillBase)
    {
        if (dicNeedSetCharSkillObject.ContainsKey(go) == false)
        {
            dicNeedSetCharSkillObject.Add(go, new List<Skill_Base>());
        }

        dicNeedSetCharSkillObject[go].Add(skillBase);
    }

    /// <summary>
    /// Binds every queued skill on goChar to the new Char_Skill_Object and drops the entry, so each
    /// queue is consumed once. CreateChar, CreateChar_Summon and CreateMonster call it right after
    /// adding the Char component. Returns at once when nothing is queued.
    /// </summary>
    public void CheckNeedSetCharSkillObject(GameObject goChar, Char_Skill_Object charSkillObj)
    {
        List<Skill_Base> lstSkill;
        if (false == dicNeedSetCharSkillObject.TryGetValue(goChar, out lstSkill))
            return;

        foreach (var skill in lstSkill)
        {
            if (skill != null)
            {
                skill.SetCharSkillObjectCastChar(charSkillObj);
            }
        }

        dicNeedSetCharSkillObject[goChar] = null;
        dicNeedSetCharSkillObject.Remove(goChar);
    }
    
    /// <summary>
    /// Coroutine that hides the character, then waits 0.5 seconds of TimeUtil-scaled time before
    /// calling its ReCureReady. Frames where SkillManager.bBtnSkill is set do not count, so a 0.3
    /// second cut-in during the wait stretches it to about 0.8 seconds.
    /// </summary>
    public IEnumerator ReCureReady(Char targetChar)
    {
        float fDelayTime = 0.5f;

        targetChar.HUD_SetShow(false);
        targetChar.SetActive(false);

        while (true)
        {
            yield return new WaitForEndOfFrame();

            if (MonoSingleton<SkillManager>.instance.bBtnSkill == true)
                continue;

            fDelayTime -= TimeUtil.deltaTime * TimeUtil.timeScale;

            if (fDelayTime <= 0f)
            {
                targetChar.ReCureReady();
                break;
            }
        }
    }

    /// <summary>
    /// Resolves the Char behind a GameObject: its own Char component first, then the CreatorChar of
    /// a Char_Object, then that of a Char_Object_Account. Returns null when goChar is null, when
    /// none of these components is present, or when the creator is unset.
    /// </summary>
    public static Char GetComponentChar(GameObject goChar)
    {
        if (goChar == null)
        {
            Debug.LogWarning("GetComponentChar() : goChar is NULL!");
            return null;
        }

        Char charInfo = goChar.GetComponent<Char>();

        if (charInfo == null)
        {
            Char_Object charObject = goChar.GetComponent<Char_Object>();

            if (charObject == null)
            {
                Char_Object_Account charObjectAccount = goChar.GetComponent<Char_Object_Account>();
                if (charObjectAccount == null)
                    return null;
                else
                {
                    if(charObjectAccount.CreatorChar != null)
                        charInfo = charObjectAccount.CreatorChar;
                }
            }
            else
            {
                if (charObject.CreatorChar != null)
                    charInfo = charObject.CreatorChar;
            }
        }
        
        return charInfo;
    }

    /// <summary>
    /// Returns a new list holding only the live characters under the tag whose IsSummonedChar is
    /// set.
    /// </summary>
    public List<Char> GetSummonedCharList(string CharTag)
    {
        List<Char> lstChar = new List<Char>();

        List<Char> liveChar = GetLiveCharList(CharTag);


        foreach (Char charInfo in liveChar)
        {
            if (charInfo.IsSummonedChar)
            {
                lstChar.Add(charInfo);
            }
        }

        return lstChar;
    }

    /// <summary>
    /// 죽지않은 객체만 가져옴
    /// </summary>
    public List<GameObject> GetFindObjectsWithTagList(string strTag)
    {
        // Filters the scene's tagged objects down to those carrying a Char that is neither
        // excluded from targeting nor dead. The loop runs from the end so that RemoveAt never
        // shifts entries still to be visited.
        var lstObject = GameObject.FindGameObjectsWithTag(strTag).ToList();

        Char charInfo = null;

        for (int i = lstObject.Count - 1; i >= 0; i--)
        {
            GameObject goCheck = lstObject[i];

            if (goCheck == null)
            {
                lstObject.RemoveAt(i);
                continue;
            }

            charInfo = goCheck.GetComponent<Char>();

            if (charInfo == null)
            {
                lstObject.RemoveAt(i);
                continue;
            }

            if (charInfo._bExceptionTargetting_)
            {
                lstObject.RemoveAt(i);
                continue;
            }

            if (charInfo.IsDead() == true)
            {
                lstObject.RemoveAt(i);
                continue;
            }
        }

        return lstObject;
    }

    /// <summary>
    /// Applies the same filter but returns an array, and an empty result comes back as null, so
    /// callers must test for null rather than checking Length.
    /// </summary>
    public GameObject[] GetFindObjectsWithTag(string strTag)
    {
        GameObject[] arrResult = GetFindObjectsWithTagList(strTag).ToArray();

        if (arrResult.Length == 0)
            return null;

        return arrResult;
    }

    /// <summary>
    /// FUNCTION_Summon_Start // 소환 시작시.
    /// </summary>
    /// <param name="summonChar"></param>
    /// <param name="iBattleCrySkillIndex"></param>
    /// <param name="lstChar"></param>
    public void SummonStart(Char summonChar, int iBattleCrySkillIndex, List<Char> lstChar)
    {
        // The battle cry registration runs as a coroutine on this manager, so
        // NotifyInGameFinished's StopAllCoroutines cancels it if the game ends first.
        StartCoroutine(AddSkillMotionPlayer_BattleCry(summonChar, iBattleCrySkillIndex, lstChar));
    }

    /// <summary>
    /// True only when skillChar is registered and registered with this same skill index.
    /// </summary>
    public bool IsSkillMotionPlayerData(Char skillChar, Int32 skillIndex)
    {
        if (dicUseSkillMyChar.ContainsKey(skillChar) &&
                dicUseSkillMyChar[skillChar] == skillIndex)
            return true;

        return false;
    }

    /// <summary>
    /// 스킬모션 데이터 리스트 추가
    /// </summary>
    private bool AddDicUseSkillMyChar(Char skillChar, Int32 skillIndex, bool darkChange)
    {

        // A caster that is already registered keeps its first skill index. The false result tells
        // AddSkillMotionPlayer_BattleCry to stop.
        if (dicUseSkillMyChar.ContainsKey(skillChar))
            return false;

        dicUseSkillMyChar.Add(skillChar, skillIndex);
        int iCount = dicUseSkillMyChar.Count;

        //첫번째 카드만 어둡게 처리 
        if (iCount <= 1 && darkChange)
        {
            // Only the first registration darkens the background; later casters join a cut-in that
            // is already dark. SkillComplete lifts the darkening.
            CameraEffector.ActiveSkillPauseBack(true);
        }
        return true;
    }

    /// <summary>
    /// 스킬모션 리스트에 등록하는 함수...
    /// </summary>
    public void AddSkillMotionPlayer(Char skillChar, Int32 skillIndex, Boolean darkChange = true /*빙 주인아는 흑화 제외*/, Boolean bZoomInCamera = true)
    {
        // The result is ignored, so a second call for a caster already in the motion list does
        // nothing.
        AddDicUseSkillMyChar(skillChar, skillIndex, darkChange);
    }

    /// <summary>
    /// Coroutine started by SummonStart. After 0.5 seconds it registers the caster, raises the
    /// caster's renderers to sort order 7 and each non-null target's to 6, and sets
    /// StageManager.IsBattleCryAnimationing, which SkillComplete later lowers. It stops early if
    /// the caster was already registered.
    /// </summary>
    private IEnumerator AddSkillMotionPlayer_BattleCry(Char skillChar, Int32 skillIndex, List<Char> lstCharDest)
    {
        yield return new WaitForSeconds(0.5f);

        if (false == AddDicUseSkillMyChar(skillChar, skillIndex, true))
            yield break;

        Vector3 vecCenter = Vector3.zero;
        float zoomfactor = 0.0f;
        Check_Camera_Area(skillChar, lstCharDest, out vecCenter, out zoomfactor);

        //현재 스킬효과영역에 있는 애들 색을 바꾼다.

        float fdelaytime = 0f;

        //이펙트레이어는 0(UI)번이 맨앞이므로 Unknown Layer(0) 이라도 값이 클수록앞으로
        skillChar.SetBattleCryMotionDelay(fdelaytime - 0.2f);
        skillChar.SetRendererSortingOrder(7);

        //5021 아군 전체 처리가 아니라서 현재 우두머리가 MyTeam index에 들어있지ㅏ 않음
        foreach (Char destChar in lstCharDest)
        {
            if (destChar == null)
            {
                continue;
            }
            destChar.SetRendererSortingOrderAndResetSkillPlayMotionFlag(6);
        }

        MonoSingleton<StageManager>.instance.IsBattleCryAnimationing = true;

    }

    //시전자, 파괴, 어둡게 흑화 or 투명처리 
    //스킬모션 팬 중지
    private IEnumerator co_SkillPause(Char charCardPlayer)
    {
        // Marks the caster as SkillManager's current battle cry character. After 0.6 seconds it
        // pauses the caster's battle cry animation, or, if the summoner died meanwhile, removes
        // the caster from the motion list and completes the skill so the game is not left paused.
        SkillManager.instance.currentBattleCryChar = charCardPlayer;

        yield return new WaitForSeconds(0.6f);

        if (isSummonerDead == true)
        {
            DelSkillMotionPlayer(charCardPlayer);
            SkillComplete();
        }
        else
            charCardPlayer.Skill_PauseAnimationBattleCry();
    }


    /// <summary>
    /// Midpoint of two coordinates, e.g. 100 and 300 give 200; argument order does not matter.
    /// </summary>
    private float CalcCenterPos(float fleft, float fright)
    {
        //중심점을 다시 잡기위한 처리.^^
        return fleft + (fright - fleft) * 0.5f;
    }
    
    /// <summary>
    /// Derives the zoom from the spread between the center and the rightmost x. abs_sum is the
    /// difference of their absolute values, e.g. center 500 and right edge 620 give 120, which
    /// CalczoomIn turns into a zoom.
    /// </summary>
    private float Calczoomfactor(float fcenter, float fdestbattlecry)
    {
        float abs_center = Mathf.Abs(fcenter);
        float abs_dest = Mathf.Abs(fdestbattlecry);

        float abs_sum = Mathf.Abs(abs_center - abs_dest);

        float tmpzoomfactor = CalczoomIn(fcenter - MonoSingleton<StageManager>.instance.Get_CurrRoundStartPosX(), abs_sum);

        return tmpzoomfactor;
    }

    /// <summary>
    /// Starts at 1.6 and drops 0.1 per step while the distance of range from 250 is worked off in
    /// chunks of 50, 40 or 20, depending on how much is left. A distance above 230 on any pass
    /// jumps straight to 1.1 without that pass's 0.1. E.g. range 100 gives distance 150, which
    /// falls to 110, 90, 70, 50, 30, 10 and -10 in seven steps, ending at 0.9. Range 250 skips the
    /// loop and keeps 1.6, and range 0 gives 1.1.
    /// </summary>
    private float CalczoomIn(float center, float range)
    {

        float zoomfactor = 1.6f;

        float back = Mathf.Abs(Mathf.Abs(range) - 250);

        while (back > 0)
        {
            //                                gap: 230
            if (back > 230)
            {
                zoomfactor = 1.1f;
                break;
            }
            else if (back > 180)
            {

                //                                 gap: 180~230
                back -= 50;
            }
            else if (back > 110)
            {
                //                                gap: 110~180
                back -= 40;
            }
            else
            {
                //                                gap: <110
                back -= 20;
            }

            zoomfactor -= 0.1f;
        }

        //소숫점 첫째 자리까지 반올림
        zoomfactor = Mathf.Round(zoomfactor * 10f) / 10f;

        return zoomfactor;


    }

    /// <summary>
    /// 스킬모션 리스트에서 제거한다...
    /// </summary>
    public void DelSkillMotionPlayer(Char skillChar)
    {
        // Removing a caster ends its battle cry state first. When it was the last registered
        // caster, the skill is completed on it and globally, and everyone else resumes. Characters
        // that are not registered are ignored.
        if (dicUseSkillMyChar.ContainsKey(skillChar))
        {

            if (skillChar.bUseBattleCryAnimation)
            {
                skillChar.ChangeCharState(Char.STATE_TYPE.BattleCry, Char.STATE_TYPE_SUB.End);
            }

            dicUseSkillMyChar.Remove(skillChar);

            int iCount = dicUseSkillMyChar.Count;

            if (iCount <= 0)
            {
                skillChar.SkillComplete();
                SkillComplete();
                EndOtherUserPause();
            }
        }
    }

    public bool Find_SkillMotion_Player(Char skillChar)
    {
        if (dicUseSkillMyChar.ContainsKey(skillChar))
            return true;

        return false;
    }

    /// <summary>
    /// Stores the frame value on the character; Find_UseActiveSkill treats any value above 0 as an
    /// active skill in use.
    /// </summary>
    public void Set_UseActiveSkill(Char skillChar, float useActiveSkillFrame)
    {
        skillChar.fUseActiveSkill = useActiveSkillFrame;
    }

    public bool Find_UseActiveSkill(Char skillChar)
    {
        if (skillChar != null && skillChar.fUseActiveSkill > 0f)
            return true;

        return false;
    }

    /// <summary>
    /// 조건없이 스킬모션 리스트에서 ALL 제거한다...
    /// </summary>
    public void DelSkillMotionPlayerALL_Unconditional()
    {
        // Used at game end. It ends every caster's battle cry and skill, completes the skill and
        // resumes play once, and only then clears the dictionary, so EndOtherUserPause still
        // leaves the casters untouched.
        int iCount = dicUseSkillMyChar.Count;
        if (iCount == 0)
            return;

        foreach (Char charInfo in dicUseSkillMyChar.Keys)
        {
            if (charInfo.bUseBattleCryAnimation)
            {
                charInfo.ChangeCharState(Char.STATE_TYPE.BattleCry, Char.STATE_TYPE_SUB.End);
            }
            charInfo.SkillComplete();
        }

        SkillComplete();

        EndOtherUserPause();
        dicUseSkillMyChar.Clear();
    }

    /// <summary>
    /// 스킬 사용이 끝났을 때 멈췄던 상태를 되돌리는 함수
    /// 온갖 스킬 관련 처리를 삽입한후 마지막에 호출해야함.
    /// </summary>
    public void SkillComplete()
    {
        // All restore work happens only while SkillManager.bBtnSkill is set, so a second call
        // after the flag is cleared only notifies the UI. Inside the block, the flag and pause
        // timer are cleared first. Then the dark background, skill object pauses, battle cry
        // layering, delegates and target sort orders are restored.
        if (MonoSingleton<SkillManager>.instance.bBtnSkill == true)
        {
            MonoSingleton<SkillManager>.instance.bBtnSkill = false;

            MonoSingleton<SkillManager>.instance.fPauseSkillTime = 0.0f;          //강제로 0.0f으로 만든다....         

            CameraEffector.ActiveSkillPauseBack(false);

            MonoSingleton<SkillObjectPauseManager>.instance.ResetAllUserState();

            // Only a battle cry, raised in AddSkillMotionPlayer_BattleCry, needs its effect layers
            // reset.
            if (MonoSingleton<StageManager>.instance.IsBattleCryAnimationing == true)
            {
                MonoSingleton<StageManager>.instance.IsBattleCryAnimationing = false;
                MonoSingleton<SkillManager>.instance.Reset_EffectLayer();
            }
            MonoSingleton<SkillObjectPauseManager>.instance.ResumeAllSkill();
            MonoSingleton<SkillObjectPauseManager>.instance.DelALLSkillUsePlayer();

            MonoSingleton<SkillObjectPauseManager>.instance.CallDelegateFunction();
            
            MonoSingleton<SkillManager>.instance.currentBattleCryChar = null;

            // Returns every target collected by the SetSortOrder methods to its default sort
            // order.
            ReSetSortOrderByTargetCharacter();
        }

        // Runs whether or not a skill was active, so the UI is always told the skill completed.
        MonoSingleton<UI_InGameUI_Manager>.instance.OnSkillComplete();

    }

    /// <summary>
    /// 휴면상태으로 만들어줘야할 객체인지 검사해봐야한다! true: portal ... false: 패스시켜줌.
    /// </summary>
    public bool IsNeedCharacterPauseState(Char needPauseChar)
    {
        // Characters in the motion list keep moving during a cut-in; all others should pause.
        if (dicUseSkillMyChar.ContainsKey(needPauseChar) == false)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 다른사람들의 움직임을 멈추도록 명령하는 함수
    /// </summary>
    public void StartOtherUserPause(Char castChar = null)
    {
        //Red(빙주인)의 스킬을 제외하고..
        //NOTE: 소멸하는 객체는 즉시 사라지지만 속도가 느려짐으로 죽도록 내버려둔다...

        // 캐릭터..
        foreach (Char charInfo in listLiveCharacterInStage)
        {
            // Every live character is paused except the caster and registered motion characters. A
            // registered character whose animation has already stopped is resumed instead. The
            // caster is skipped even when it is not registered.
            if (castChar != null && charInfo == castChar)
                continue;

            if (charInfo == null)
                continue;

            if (dicUseSkillMyChar.ContainsKey(charInfo) == false)
            {
                charInfo.SetUserPause();
                continue;
            }

            if (charInfo.Ani_IsPlaying() == false)
            {
                // 스킬 모션에 등록되어 있어도 애니메이션이 멈춰있으면 움직인다.
                charInfo.SetUserResume();
            }
        }
    }

    /// <summary>
    /// 다른사람들의 멈췄던 움직임을 다시 재개하도록 명령하는 함수
    /// </summary>
    public void EndOtherUserPause()
    {
        // Resumes every live character that is not in the motion list; registered casters keep
        // whatever state they are in.
        if (dicUseSkillMyChar == null)
            return;
        
        foreach (Char charInfo in listLiveCharacterInStage)
        {
            if (dicUseSkillMyChar.ContainsKey(charInfo) == false)
            {
                charInfo.SetUserResume();
            }
        }
    }

    /// <summary>
    /// 타겟를 정할 수 있게 캐릭터들을 보이도록 한다....
    /// </summary>
    public void ResetTargetBattleCry()
    {
        foreach (Char charInfo in listLiveCharacterInStage)
            charInfo.SetTargetBattleCry(0);
    }


    #region SortOrder User Setting Function

    /// <summary>
    /// Characters whose sort order was raised for the current skill, each held once, so
    /// ReSetSortOrderByTargetCharacter returns each to 0 exactly once.
    /// </summary>
    private List<Char> listSetSortOrderTargetChar = new List<Char>();
    /// <summary>
    /// Sort order chosen by the last SetSortOrderByTargetCharacter call. 0 means none has been set,
    /// in which case SetSortOrderByCharacter falls back to 7.
    /// </summary>
    private int _iTargetCharacterSortOrder = 0;

    /// <summary>
    /// 찾는 Characters의 SortOrder값을 7로 바꾸기 (네이밍 수정 필요 : SetSortOrder_ToFind)
    /// </summary>
    public void SetSortOrderByCharacter(Char charTarget)
    {
        // A character that is already raised keeps its earlier order, so a later call cannot
        // change it until the reset.
        if (listSetSortOrderTargetChar.Contains(charTarget) == false)
        {
            charTarget.SetRendererSortingOrder(_iTargetCharacterSortOrder == 0 ? 7 : _iTargetCharacterSortOrder);
            listSetSortOrderTargetChar.Add(charTarget);
        }
    }

    /// <summary>
    /// 타겟 오브젝트 : 파괴, 변신, 애니메이션 재생, 정보 변경(버프,디버프)에 대한 처리// 타겟 이펙트 재생
    /// </summary>
    public void SetSortOrderByTargetCharacter(Char castChar, Int32 skillPID, int nSortOrder)
    {
        // The order is stored before the skill lookup, so it applies to later
        // SetSortOrderByCharacter calls even when the skill PID is unknown and the method returns
        // early.
        _iTargetCharacterSortOrder = nSortOrder;
        {
            Info_Skill.Master_Skill return_skill;
            if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(skillPID, out return_skill) == false)
                return;

            // Only skills whose data asks for it resolve targets, through
            // SkillManager.TargetSetting with the skill's own target type. Each non-null target
            // not yet raised then gets nSortOrder.
            if (return_skill.IsNeedTargetSetSortOrder())
            {
                // 스킬 타입 별로 변경.
                Char[] target = MonoSingleton<SkillManager>.instance.TargetSetting(castChar
                                                        , (int)return_skill.eTagetType
                                                        , return_skill
                                                        , null
                                                        , null
                                                        , null);

                if (target != null && target.Length > 0)
                {
                    for (int index = 0; index < target.Length; ++index)
                    {
                        if (target[index] == null)
                        {
                            continue;
                        }

                        Char charInfo = target[index];
                        if (charInfo != null && listSetSortOrderTargetChar.Contains(charInfo) == false)
                        {
                            charInfo.SetRendererSortingOrder(nSortOrder);
                            listSetSortOrderTargetChar.Add(charInfo);
                        }
                    }
                }
            }
        }
    }

    public void ReSetSortOrderByTargetCharacter()
    {
        // Every listed character goes back to sort order 0. Clearing the list and the stored order
        // returns SetSortOrderByCharacter to its default of 7.
        for (int i = listSetSortOrderTargetChar.Count, j = 0; j < i; j++)
        {
            if (listSetSortOrderTargetChar[j] == null)
            {
                continue;
            }
            listSetSortOrderTargetChar[j].SetRendererSortingOrder(0);
        }
        listSetSortOrderTargetChar.Clear();
        _iTargetCharacterSortOrder = 0;
    }

    #endregion SortOrder User Setting Function


    // spawn이 완료된 listcharac 캐릭터들은 이쪽에서 관리할 것...
    //이건 실제 소환된 객체 리스트들인듯..
    
    public void AddListLiveCharacterInStage(Char charNew)
    {
        // Inactive objects are never listed. Each accepted character goes into the stage list and
        // into the list for its tag, and the top battle power per side is recomputed. There is no
        // duplicate check, so a second call for the same character lists it twice.
        if (charNew == null)
        {
            return;
        }

        if (charNew.cachingGO.activeSelf == false)
        {
            return;
        }

        listLiveCharacterInStage.Add(charNew);

        if (charNew.IsPlayerTag())
        {
            listLivePlayer.Add(charNew);
        }
        else if (charNew.IsMonsterTag())
        {
            listLiveMonster.Add(charNew);
        }

        Set_BattlePower_MyTeam();
    }

    /// <summary>
    /// The side comes from bPlayerTag rather than from the character, so the caller decides which
    /// team list loses it. A non-summoned monster also lowers StageManager's monster count.
    /// StageManager's game state check runs last, after the lists and battle power are current.
    /// </summary>
    public void DelListLiveCharacterInStage(Char charDel, bool bPlayerTag)
    {
        if (charDel == null)
        {
            return;
        }

        listLiveCharacterInStage.Remove(charDel);

        if (bPlayerTag)
        {
            listLivePlayer.Remove(charDel);
        }
        else
        {
            listLiveMonster.Remove(charDel);
            if (charDel.IsSummonedChar == false)
                MonoSingleton<StageManager>.instance.Sub_MonsterCount();
        }

        Set_BattlePower_MyTeam();
        MonoSingleton<StageManager>.instance.Check_GameState();
    }

    /// <summary>
    /// Returns a copy of the team list under the tag, adjusted through Char.AdjustTag when bEnemy
    /// is set. A tag that is neither key makes the dictionary indexer throw KeyNotFoundException.
    /// </summary>
    public List<Char> GetLiveCharList(string tag, bool bEnemy = false )
    {
        if (bEnemy)
        {
            tag = Char.AdjustTag(bEnemy, tag);
        }

        List<Char> listResult = new List<Char>();
        listResult.AddRange(dicLiveCharList[tag]);

        return listResult;
    }

    /// <summary>
    /// iEnemyType PLAYER (0) returns both sides' card lists, and MONSTER adjusts the tag first. Any
    /// other value uses the tag as given: the player cards for a player tag, the monster cards
    /// otherwise. E.g. PLAYER_SUMMON with the monster tag yields monsterCardList.
    /// </summary>
    public List<Char> GetSummonCardList(string tag, Int32 iEnemyType = (Int32)CharManager.CHAR_ENEMY_TYPE.PLAYER)
    {
        if (iEnemyType == (Int32)CharManager.CHAR_ENEMY_TYPE.MONSTER)
        {
            tag = Char.AdjustTag(true, tag);
        }

        List<Char> listResult = new List<Char>();
        
        if (iEnemyType == 0)
        {
            listResult.AddRange(playerCardList);
            listResult.AddRange(monsterCardList);
            
            return listResult;
        }

        if (Char.IsPlayerTag(tag))
        {
            listResult.AddRange(playerCardList);
        }
        else
        {
            listResult.AddRange(monsterCardList);
        }

        return listResult;
    }

    /// <summary>
    /// 스테이지내의 모든 캐릭터의 공격준비모션을 (강제로)취소시킴
    /// </summary>
    public void DeleteAllActiveSkills()
    {
        // Calls SkillReleaseProcess on each live character so no one stays in an attack
        // preparation motion. OnGameEnd calls this after the motion list has been emptied.
        Char character = null;

        foreach (Char charInfo in listLiveCharacterInStage)
        {
            character = charInfo;
            if (character == null)
            {
                continue;
            }
            character.SkillReleaseProcess();
        }
    }

    private void InitDicLiveCharList()
    {
        // Registers the two live lists themselves, not copies, so anything added to listLivePlayer
        // is immediately visible through the dictionary.
        dicLiveCharList.Clear();
        dicLiveCharList.Add(Char.PlayerTag, listLivePlayer);
        dicLiveCharList.Add(Char.MonsterTag, listLiveMonster);
    }

    #endregion


    #region 초기 객체 생성 및 초기화 작업..
    public override void Init()
    {
        // Init builds the tag dictionary and takes the mana recovery interval from the current
        // stage; Load then builds the characters.
        InitDicLiveCharList();

        Info_Map.Master_Stage stageInfo = MonoSingleton<StageManager>.instance.Get_CurrentStageInfo();

        // E.g. a Mode_A_Mana_Max stage with iStageModeValue 3 gives every character created
        // afterwards a 3 second automatic gauge recovery; any other stage gives 0.
        fAutoRecoveryMana_CoolTime = (stageInfo.StageMode == Def.ESTAGE_MODE.Mode_A_Mana_Max) ? stageInfo.iStageModeValue : 0f;
    }

    public override void Load()
    {
        // Load resets the summoner death flag and the triggers before building anything, so the
        // summoner created inside PlayerSettingAndSpawn registers its triggers with a fresh
        // TriggerManager. InitCardInfo runs afterwards but only clears the card lists, and the
        // summoner sits in Player[0] rather than in those lists.
        isSummonerDead = false;

        //몬스터 정보 모두 리셋
        MonoSingleton<TriggerManager>.instance.InitData();
        PlayerSettingAndSpawn();
        MonsterSpawnPosReset();
        InitCardInfo();
        dicUseSkillMyChar.Clear();
        iGuardianCount = 0;

        MonoSingleton<ObjectSkillManager>.instance.InitSkill_Account_Player(null);
    }

    #endregion; 초기 객체 생성 및 초기화 작업..


    #region Player

    /// <summary>
    /// Collects the Player slots, then the player cards, that are non-null, active and not dead, in
    /// that order. Passive skill sharing and the player state checks rely on this list.
    /// </summary>
    public List<Char> GetValidPlayerAndPlayerCardList()
    {
        List<Char> lstChar = new List<Char>();

        foreach (object childObject in Player)
        {
            Char child = childObject as Char; 
            if (null == child) continue;
            if (false == child.cachingGO.activeSelf) continue;
            if (child.IsDead()) continue;
            lstChar.Add(child);
        }

        foreach(Char child in playerCardList)
        {
            if( null == child) continue;
            if (false == child.cachingGO.activeSelf) continue;
            if (child.IsDead()) continue;
            lstChar.Add(child);
        }


        return lstChar;
    }

    /// <summary>
    /// Monster-side twin of GetValidPlayerAndPlayerCardList.
    /// </summary>
    public List<Char> GetValidMonsterAndMonsterCardList()
    {
        List<Char> lstChar = new List<Char>();
        
        foreach (object childObject in Monster)
        {
            Char child = childObject as Char;
            if (null == child) continue;
            if (false == child.cachingGO.activeSelf) continue;
            if (child.IsDead()) continue;
            lstChar.Add(child);
        }

        foreach (Char child in monsterCardList)
        {
            if (null == child) continue;
            if (false == child.cachingGO.activeSelf) continue;
            if (child.IsDead()) continue;
            lstChar.Add(child);
        }


        return lstChar;
    }

    /// <summary>
    /// Dead characters from the Player slots and the player card list, whether active or not.
    /// </summary>
    public List<Char> GetDeadPlayerList()
    {
        List<Char> lstChar = new List<Char>();

        foreach (object childObject in Player)
        {
            Char child = childObject as Char;
            if (null == child) continue;
            if (child.IsDead())
            {
                lstChar.Add(child);
            }
            else
                continue;
                
        }

        foreach (Char child in playerCardList)
        {
            if (null == child) continue;
            if (child.IsDead())
            {
                lstChar.Add(child);
            }
            else
                continue;

        }


        return lstChar;
    }

    public List<Char> GetDeadMonsterList()
    {
        List<Char> lstChar = new List<Char>();

        foreach (object childObject in Monster)
        {
            Char child = childObject as Char;
            if (null == child) continue;
            if (child.IsDead())
            {
                lstChar.Add(child);
            }
            else
                continue;

        }

        foreach (Char child in monsterCardList)
        {
            if (null == child) continue;
            if (child.IsDead())
            {
                lstChar.Add(child);
            }
            else
                continue;

        }


        return lstChar;
    }
    


    /// <summary>
    /// 살아있는 플레이어 수 얻기
    /// </summary>
    public Int32 GetPlayerCount()
    {
        return listLivePlayer.Count;
    }

    public Int32 GetMonsterCount()
    {
        return listLiveMonster.Count;
    }

    #endregion

    #region CardInfo
    public Int32 iGuardianCount { get; set; }             //가디언 몬스터 수

    public Int32 iPlayerCardCount { get; set; }             //소환사 포함한 플레이어편 카드수
    public Int32 iMonsterCardCount { get; set; }            //몬스터 카드수

    /// <summary>
    /// Clears the card counters, the card lists and the exile selection; the reset lists are left
    /// as they are.
    /// </summary>
    private void InitCardInfo()
    {
        iPlayerCardCount = 0;
        iMonsterCardCount = 0;

        playerCardList.Clear();
        monsterCardList.Clear();

        ExileObjectIndex = -1;
        ExileObjectType = 2;
    }


    #endregion


    #region PlayerSpawn

    /// <summary>
    /// Resets the spawn alternation counters, reloads the round start slots, empties the Player
    /// slots, and creates the summoner only when the current deck's summoner UID is positive. A UID
    /// of 0 leaves Player[0] empty.
    /// </summary>
    private void PlayerSettingAndSpawn()
    {
        iPlayerCharSpawnPosIndex = 0;
        iMosterCharSpawnPosIndex = 0;

        Init_RoundStartPos();
        
        for(int index = 0; index < Player.Length; index++)
        {
            Player[index] = null;
        }

        long uid = MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner.UID;

        if (uid > 0)
            SetSummoner(uid, MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner.PID);

        DeadPlayerCount = 0;
    }

    #endregion; PlayerSpawn


    #region CREATE Summoner

    /// <summary>
    /// Builds the player summoner at summonerPlayerPos shifted by the current round start x, puts
    /// it in Player[0], and gives it one starting summon cost. The player live list is cleared
    /// first, so calling this again drops every listed player unit without destroying any of them.
    /// </summary>
    public void SetSummoner(long card_UID, int card_PID)
    {
        listLivePlayer.Clear();

        float fAttackDelayTime = 0f;

        Char newChar = CreateChar(card_UID, card_PID, ref summonerPlayerPos, Char.PlayerTag, 0, false , Info_Char.E_LOAD_TYPE.PLAYER);
        
        if (newChar == null)
            return;

        Info_Map.Master_Stage stageInfo = MonoSingleton<StageManager>.instance.Get_CurrentStageInfo();
        if (stageInfo.StageMode == Def.ESTAGE_MODE.Mode_A_Mana_Max)
        {
            newChar.Set_AutoSkillGauageRecoveryTime(fAutoRecoveryMana_CoolTime);
        }
        
        // The round start x is initialised here, before it is added to the summoner's position.
        MonoSingleton<StageManager>.instance.Init_CurrRoundStartPosX();
        Vector3 newPos = newChar.cachingTR.localPosition;
        newPos.x += MonoSingleton<StageManager>.instance.Get_CurrRoundStartPosX();
        newChar.cachingTR.localPosition = newPos;

        newChar.fTempAttackDelayTime = fAttackDelayTime;

        Player[0] = newChar;
        
        // In modes where Check_NotSummonerMode holds, the summoner stays out of the live list, so
        // live counts and stage-wide pauses leave it out.
        if (MonoSingleton<Info_Manager>.instance.Map.Check_NotSummonerMode() == false)
            AddListLiveCharacterInStage(newChar);

        newChar.SetAsSummener();

        playerSummonerChar = newChar;
        playerSummonerObj = newChar.cachingGO;

        playerSummonerChar.Add_SummonCost(iRecoveryStart_Cost);

        Add_TriggerInfo(newChar);
        Set_Passive_Skill(newChar);
        
        SelectCharacter = playerSummonerChar;

        // 사실 summoner와 관계가 없다. 전투 모드에서 사용 가능하게 만들어준 처리.
        if (MonoSingleton<Info_Manager>.instance.Map.Check_GameMode(Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR)
            || MonoSingleton<Info_Manager>.instance.Map.Check_GameMode(Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed))
        {
            // Restores the summoner's saved HP and MP from the deck in SUMMONERS_WAR and
            // EXPLORE_ATTACK_NotUsed modes.
            SetCharState(newChar);
        }

        SelectCharacter_Enemy = null;
    }

    //소환사 스폰지점
    public Vector3 Get_Summoner_Pos(string strTag)
    {
        // Any tag other than the player tag gets the monster position.
        Vector3 vecPos;
        if (strTag.CompareTo(Char.PlayerTag) == 0)
        {
            vecPos = summonerPlayerPos;
        }
        else
        {
            vecPos = summonerMonsterPos;
        }

        return vecPos;
    }

    #endregion CREATE Summoner END


    #region CREATE Monster

    /// <summary>
    /// 스테이지에 따른 몬스터
    /// </summary>
    public void MonsterSpawnPosReset()
    {
        // A fresh array replaces the old one, so anything still holding the previous array keeps
        // the old values.
        MonsterIndex = new int[MAX_POS];

        MonsterCreateCount = 0;
        for (int i = 0; i < MAX_POS; i++)
        {
            MonsterSpawnPos[i].bUse = false;
            MonsterIndex[i] = -1;
        }
    }

    /// <summary>
    /// Spawns one monster for position nPosNumber at x = round start + 1280 + summonerMonsterPos.x,
    /// which is round start + 1130 with the default -150. Versus modes mark it a guardian and may
    /// skip a matched unit whose saved HP is 0. Other modes make position 0 the boss. The monster
    /// is stored in Monster by creation order and in MonsterIndex by position, then gets triggers
    /// and passive skills.
    /// </summary>
    public Char SpawnMonster(Int32 nID, Int32 nPosNumber)
    {
        if (nID < 0)
        {
            return null;
        }

        CharManager.tagSpawn newSpawn;
        newSpawn = new CharManager.tagSpawn();
        newSpawn.bUse = true;

        StageManager stageManager = MonoSingleton<StageManager>.instance;
        Info_Map infoMap = MonoSingleton<Info_Manager>.instance.Map;
        
        float fStartPoin = stageManager.Get_CurrRoundStartPosX() + 1280 + summonerMonsterPos.x;

        newSpawn.vPos.x = fStartPoin;
        newSpawn.vPos.y = summonerMonsterPos.y;
        newSpawn.vPos.z = summonerMonsterPos.z;

        newSpawn.iLevel = stageManager.Get_CurrentStageMonsterLevel();
        
        // The slot record is stored before creation, so it stays in place even when the spawn
        // fails.
        MonsterSpawnPos[nPosNumber] = newSpawn;


        Char newChar = null;
        
        // In SUMMONERS_WAR and EXPLORE_ATTACK_NotUsed modes, a matched user character recorded
        // with HP exactly 0 is not created, so the call returns null.
        Boolean bIsMatchDeadState = IsMatchUserDeadState(nID);

        Info_Map.EGAME_MODE_TYPE eGameMode = infoMap.GetLastGameMode();
        switch (eGameMode)
        {
            case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
            case Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
                {
                    if (!bIsMatchDeadState)
                    {
                        newChar = CreateMonster(null,
                                                -1,
                                                nID,
                                                ref newSpawn.vPos,
                                                Char.MonsterTag,
                                                nPosNumber,
                                                true);
                    }

                    if (newChar != null)
                    {
                        bossChar = newChar;
                    }

                    if (bossChar == null)
                    {
                        return null;
                    }
                }
                break;
            case Info_Map.EGAME_MODE_TYPE.ARENA:
            case Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH:
                {
                    newChar = CreateMonster(null,
                                            -1,
                                            nID,
                                            ref newSpawn.vPos,
                                            Char.MonsterTag,
                                            nPosNumber,
                                            true);

                    if (newChar != null)
                    {
                        bossChar = newChar;
                    }

                    if (bossChar == null)
                    {
                        return null;
                    }
                }
                break;

            default:
                {
                    // Position 0 is passed as -2, which CreateMonster treats as the monster
                    // summoner boss; other positions pass through unchanged.
                    int iPositionType = nPosNumber == 0 ? -2 : nPosNumber;
                    newChar = CreateMonster(null,
                                            -1,
                                            nID,
                                            ref newSpawn.vPos,
                                            Char.MonsterTag,
                                            iPositionType,
                                            true);

                    if (newChar != null)
                    {
                        bossChar = newChar;
                    }
                }
                break;
        }

        if (newChar == null)
        {
            return null;
        }

        AddListLiveCharacterInStage(newChar);
        newChar.OnSpawnMonster(newSpawn.iLevel);

        switch (eGameMode)
        {
            case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
            case Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
                {
                    newChar.CharObjectType = CharManager.CHAR_OBJECT_TYPE.GUARDIAN;

                    // Saved HP and MP are restored only for matched units that were actually
                    // created.
                    if (!bIsMatchDeadState)
                    {
                        SetCharState(newChar, false);
                        iMonsterCardCount++;
                    }
                }
                break;
            case Info_Map.EGAME_MODE_TYPE.ARENA:
            case Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH:
                {
                    newChar.CharObjectType = CharManager.CHAR_OBJECT_TYPE.GUARDIAN;
                    iMonsterCardCount++;
                }
                break;
            default:
                {
                    if (nPosNumber == 0)
                    {
                        newChar.SetAsBossMonster();
                    }
                    else
                    {
                        newChar.CharObjectType = CharManager.CHAR_OBJECT_TYPE.GUARDIAN;
                        iMonsterCardCount++;
                    }
                }
                break;
        }

        MonsterIndex[nPosNumber] = nID;

        if (Monster.Length == 0)
        {
            Monster = new Char[MAX_POS];
        }
        // Monster is filled by creation count, so after spawns at positions 0, 4 and 7 the entries
        // sit in slots 0, 1 and 2.
        Monster[MonsterCreateCount] = bossChar;
        MonsterCreateCount++;

        Add_TriggerInfo(newChar);
        Set_Passive_Skill(newChar);
        return newChar;
    }

    #endregion; CREATE Monster


    #region DESTROY

    /// <summary>
    /// Negative PIDs are logged and yield null; otherwise the prefab name comes from the character
    /// table.
    /// </summary>
    public static string GetCharPrefabName(int card_PID)
    {
        if (card_PID < 0)
        {
            Debug.LogError("Wrong card_PID:" + card_PID);
            return null;
        }

        return MonoSingleton<Info_Manager>.instance.Char.GetPrefabName(card_PID);
    }

    public static GameObject CharInstantiate(int card_PID, bool bLoadCineBattleCryEfx)
    {
        string prefabName = GetCharPrefabName(card_PID);
        if (null == prefabName)
        {
            return null;
        }

        return CharInstantiate(card_PID, prefabName, bLoadCineBattleCryEfx);
    }

    /// <summary>
    /// Creates an empty GameObject named after the prefab and preloads the sprite data for the PID,
    /// including battle cry cinematic effects when requested. The caller adds the components.
    /// </summary>
    public static GameObject CharInstantiate(int card_PID, string prefabName, bool bLoadCineBattleCryEfx)
    {
        GameObject newObject = new GameObject(prefabName);

        SpriteDataPackMgr.Preload(card_PID, bLoadCineBattleCryEfx);

        return newObject;
    }

    /// <summary>
    /// Reuses goChar when one is given and otherwise creates one. Either way the object is
    /// activated, parented under the character root, tagged and moved to pos. Returns false only
    /// when no object could be made.
    /// </summary>
    private bool SetHeirarchy(ref GameObject goChar, int card_PID, string tagChar, ref Vector3 pos, bool bLoadCineBattleCryEfx)
    {
        if (goChar == null)
        {
            goChar = CharInstantiate(card_PID, bLoadCineBattleCryEfx);
            if (goChar == null)
            {
                return false;
            }
        }

        goChar.SetActive(true);

        SetHeirarchyStratum(ref goChar, tagChar, ref pos);

        return true;
    }

    private void SetHeirarchyStratum(ref GameObject goChar, string tagChar, ref Vector3 pos)
    {
        Transform tr = goChar.transform;

        // The root is created lazily, so the first character after a root reset brings a new one.
        if (_trCharObjRoot == null)
        {
            GameObject goRoot = new GameObject("__CharObjRoot__");
            _trCharObjRoot = goRoot.transform;
        }
        if (_trCharObjRoot != null)
        {
            tr.parent = _trCharObjRoot;
        }

        goChar.tag = tagChar;
        // The position is set in world space after parenting.
        tr.position = pos;
    }

    public Transform GetCharObjRoot()
    {
        return _trCharObjRoot;
    }

    private bool SetHeirarchySceneChar( ref GameObject goChar, int card_PID, string tagChar, ref Vector3 pos, bool bLoadCineBattleCryEfx)
    {
        if (SetHeirarchy(ref goChar, card_PID, tagChar, ref pos, bLoadCineBattleCryEfx) == false)
        {
            return false;
        }
        return true;
    }

    #region CREATE PLAYER

    /// <summary>
    /// 아군스폰용 ... ( 소환스킬로 만드는카드 전용 )
    /// </summary>
    /// <param name="iSummonLevel">없으면 0 OWNER || 있으면 -1 || 옵션있으면 레벨값</param>
    public Char CreateChar_Summon(long card_UID, int card_PID, int iSummonLevel , Char charParent , Boolean bAlterEgo , ref Vector3 pos)
    {
        // Player summon creation with party index -1 and battle cry effects preloaded. Summon
        // level rule: 0 takes charParent's level, a positive value is used as given, and a
        // negative value passes -1, so charParent must be non-null when iSummonLevel is 0.
        int iPosIndex = -1;
        Info_Char.E_LOAD_TYPE       loadType = Info_Char.E_LOAD_TYPE.PLAYER;
        string                      strTag = Char.PlayerTag;

        // summon할 때 사용할 함수

        // prefabName으로 생성하기
        GameObject goChar = MonoSingleton<SpawnObjectManager>.instance.Find_Normal_Object(card_PID, strTag);
        
        if (SetHeirarchySceneChar(ref goChar, card_PID, strTag, ref pos, true) == false)
        {
            return null;
        }

        Char charInfo = null;
        // A fresh Char component is added each time; the object itself comes from the spawn pool
        // or is newly created.
        charInfo = goChar.AddComponent<Char>();
        
        charInfo.AI_Mode = Char.eAI_TYPE.ATTACK;

        // Pending skill objects are bound before OnCreateChar initialises the character.
        CheckNeedSetCharSkillObject(goChar, charInfo);

        charInfo.OnCreateChar(card_UID,
                                card_PID,
                                loadType,
                                iPosIndex,
                                bAlterEgo,
                                -1);

        goChar.name = charInfo.Info.PrefebName;

        charInfo.charCreator = charParent;      //주인아가 누군가 소환도 그 카드가 누군가 설정을 꼭 해줘야됨.... 

        if (iSummonLevel == 0)
            charInfo.SetSummonedChar(charParent.charLevel);     //OWNER면 플레이어 레벨
        else if (iSummonLevel > 0)
            charInfo.SetSummonedChar(iSummonLevel);
        else
            charInfo.SetSummonedChar(-1);

        return charInfo;
    }

    /// <summary>
    /// 플레이어 카드용
    /// </summary>
    public Char CreateChar(long card_UID, int card_PID, ref Vector3 pos, string tagChar, int partyIndex, bool bFadeInEffect, Info_Char.E_LOAD_TYPE loadType , int charLevel = -1)
    {
        // prefabName으로 생성하기
        GameObject goChar = MonoSingleton<SpawnObjectManager>.instance.Find_Normal_Object(card_PID, tagChar);
        
        // Creation path for player cards and the summoner. The PID is checked only after the
        // object has been placed and activated. partyIndex reaches OnCreateChar unchanged: 0 for
        // the summoner and -1 for cards.
        if (SetHeirarchySceneChar(ref goChar, card_PID, tagChar, ref pos, false) == false)
        {
            return null;
        }

        if (false == MonoSingleton<Info_Manager>.instance.Char.IsValidCharPID(card_PID))
        {
            return null;
        }

        Char charInfo = null;
        if (partyIndex == 0)
        {
            charInfo = goChar.AddComponent<Char>();
            charInfo.AI_Mode = Char.eAI_TYPE.ATTACK;
            
            CheckNeedSetCharSkillObject(goChar, charInfo);
        }
        else
        {
            charInfo = goChar.AddComponent<Char>();
            charInfo.AI_Mode = Char.eAI_TYPE.ATTACK;
            
            CheckNeedSetCharSkillObject(goChar, charInfo);
        }
        
        charInfo.OnCreateChar(card_UID,
                                card_PID,
                                loadType,
                                partyIndex,
                                false,
                                charLevel);

        goChar.name = charInfo.Info.PrefebName;

        // Every character made here gets the stage recovery interval in Mode_A_Mana_Max and 0
        // otherwise.
        if (MonoSingleton<StageManager>.instance.Get_StageProgressMode() == Def.ESTAGE_MODE.Mode_A_Mana_Max)
        {
            charInfo.Set_AutoSkillGauageRecoveryTime(fAutoRecoveryMana_CoolTime);
        }
        else
        {
            charInfo.Set_AutoSkillGauageRecoveryTime(0f);
        }

        return charInfo;
    }

    private void DestroyCharObjects(Char[] objs)
    {
        foreach (object containerObject in objs)
        {
            Char container = containerObject as Char;
            if( null != container)
            {
                DestroyImmediate( container.cachingGO );
            }
        }

        objs = null;
    }

    /// <summary>
    /// Forgets all characters at once. Lists are cleared in place, and the root object is destroyed
    /// immediately, taking every parented character object with it.
    /// </summary>
    public void DeleteAllChars()
    {
        listLivePlayer.Clear();
        playerCardList.Clear();
        playerResetCardList.Clear();
        listWaitSpawn.Clear();


        listLiveMonster.Clear();
        monsterCardList.Clear();
        monsterResetCardList.Clear();


        deadCharList.Clear();

        if (_trCharObjRoot != null)
        {
            DestroyImmediate(_trCharObjRoot.gameObject);
            _trCharObjRoot = null;
        }
    }

    public void DeleteAllPlayerChar()
    {
        // Only the root reference is dropped here; the root stays in the scene and the next spawn
        // makes a new one.
        _trCharObjRoot = null;

        foreach (Char charPlayer in listLivePlayer)
        {
            // Characters already in the Dead state are skipped rather than destroyed here.
            if (charPlayer.StateString != Char.STATE_TYPE.Dead)
            {
                charPlayer.RemoveAll();
                DestroyImmediate(charPlayer.cachingGO);
            }
        }
        listLivePlayer.Clear();

        playerCardList.Clear();

        foreach (Char charCard in playerResetCardList)
        {
            if (charCard.StateString != Char.STATE_TYPE.Dead)
            {
                charCard.RemoveAll();
                DestroyImmediate(charCard.cachingGO);
            }
        }
        playerResetCardList.Clear();
        listWaitSpawn.Clear();
    }

    /// <summary>
    /// Builds a hidden helper object named after its PID, placed at the world origin under the
    /// character root, with a Char_Object set up for its creator. The caller activates it.
    /// </summary>
    public GameObject CreateChar_Object(deleDisableObjectCallBack deleteCallBack, Char Creator, Info_AddObject.cAddObject_Base addObject_Base, string tagChar)
    {
        GameObject goChar = new GameObject(addObject_Base.iChar_PID.ToString());

        Vector3 pos = Vector3.zero;
        SetHeirarchyStratum(ref goChar, tagChar, ref pos);

        Char_Object charObject = goChar.GetComponent<Char_Object>();
        if (charObject == null)
        {
            charObject = goChar.AddComponent<Char_Object>();
        }

        charObject.OnCreateChar(Creator, addObject_Base, deleteCallBack);

        goChar.SetActive(false);

        return goChar;
    }

    #endregion; CREATE PLAYER


    #region CREATE MONSTER

    /// <summary>
    /// 몬스터 카드용
    /// </summary>
    public Char CreateMonster(Char charParent, long card_UID, int card_PID, ref Vector3 pos, string tagChar, int partyIndex, bool bFadeInEffect , Boolean bAlterEgo = false , int charLevel = -1)
    {
        // prefabName으로 생성하기
        GameObject goChar = MonoSingleton<SpawnObjectManager>.instance.Find_Normal_Object(card_PID, tagChar);
        
        // Monster creation. partyIndex -2 marks the monster summoner boss, which is stored as
        // monsterSummonerChar and flagged as raid boss in RAID mode. Any other index creates an
        // ordinary monster.
        if (SetHeirarchySceneChar(ref goChar, card_PID, tagChar, ref pos, false) == false)
        {
            return null;
        }

        Char charInfo = null;
        if (partyIndex == -2)           //몬스터 소환사 정해진 인덱스임
        {
            charInfo = goChar.AddComponent<Char>();
            charInfo.AI_Mode = Char.eAI_TYPE.ATTACK;
            
            CheckNeedSetCharSkillObject(goChar, charInfo);

            // Before OnCreateChar sees it, the boss index becomes 0 when the UID is not positive
            // and -1 otherwise.
            if (card_UID <= 0)
                partyIndex = 0;
            else
                partyIndex = -1;

            charInfo.isBossMonster = true;
            if (MonoSingleton<Info_Manager>.instance.Map.Check_GameMode(Info_Map.EGAME_MODE_TYPE.RAID) == true)
            {
                charInfo.isRaidBoss = true;
            }
        }
        else
        {
            charInfo = goChar.AddComponent<Char>();
            charInfo.AI_Mode = Char.eAI_TYPE.ATTACK;
            
            CheckNeedSetCharSkillObject(goChar, charInfo);
        }
        
        charInfo.OnCreateChar(card_UID,
                                card_PID,
                                Info_Char.E_LOAD_TYPE.MONSTER,
                                partyIndex,
                                bAlterEgo,
                                charLevel);

        // Only summons pass a parent, which then becomes the creator.
        if (charParent != null)
            charInfo.charCreator = charParent;

        if (charInfo.isBossMonster)
        {
            monsterSummonerChar = charInfo;
            monsterSummonerObj = charInfo.cachingGO;
        }

        return charInfo;
    }

    /// <summary>
    /// Destroys non-dead monsters, monster reset cards and every dead character object, then clears
    /// those lists. monsterCardList is cleared without destroying its entries.
    /// </summary>
    public void DeleteAllMonster()
    {
        foreach(Char charMonster in listLiveMonster )
        {
            if (charMonster.StateString != Char.STATE_TYPE.Dead)
            {
                charMonster.RemoveAll();
                DestroyImmediate(charMonster.cachingGO);
            }
        }
        listLiveMonster.Clear();

        monsterCardList.Clear();

        foreach (Char charCard in monsterResetCardList)
        {
            if (charCard.StateString != Char.STATE_TYPE.Dead)
            {
                charCard.RemoveAll();
                DestroyImmediate(charCard.cachingGO);
            }
        }
        monsterResetCardList.Clear();

        foreach(Char charDead in deadCharList)
        {
            if (charDead != null)
            {
                DestroyImmediate(charDead.cachingGO);
            }
        }
        deadCharList.Clear();
    }

    #endregion; CREATE MONSTER

    public override void UnLoad()
    {
        Remove();
    }

    /// <summary>
    /// Drops the references the manager holds. The lists go through Util.ListDeleteAll, and the
    /// summoner, boss and top battle power pointers are reset to null.
    /// </summary>
    private void Remove(bool bDestroy = false)
    {
        _trCharObjRoot = null;

        Util.ListDeleteAll<Char>(listSetSortOrderTargetChar);

        Util.ListDeleteAll<deleCharacterDeadState>(listDeleCharDeadState);

        Util.ListDeleteAll<Char>(listLiveCharacterInStage);
        Util.ListDeleteAll<Char>(listLivePlayer);
        Util.ListDeleteAll<Char>(listLiveMonster);

        sStagePassiveBuff[] arrValue = listStageBuffList.ToArray();
        for (int i = 0; i < arrValue.Length; ++i)
        {
            arrValue[i].charInfo = null;
        }
        Util.ListDeleteAll<sStagePassiveBuff>(listStageBuffList);

        bossChar = null;

        CharManager.tagWaitSpawnObject[] arrWaitSP = listWaitSpawn.ToArray();
        for (int i = 0; i < arrWaitSP.Length; ++i)
        {
            arrWaitSP[i].spawnChar = null;
        }

        Util.ListDeleteAll<CharManager.tagWaitSpawnObject>(listWaitSpawn);

        Util.DicDeleteAllToKeyChar<Int32>(dicUseSkillMyChar);
        _queRemoveIndex.Clear();

        playerSummonerChar = null;
        playerSummonerObj = null;

        monsterSummonerChar = null;
        monsterSummonerObj = null;

        charTopBattlePower_Player = null;
        charTopBattlePower_Monster = null;
    }


    /// <summary>
    /// 캐릭터 매니저의 Update 함수만 돌도록 수정... 이전까지 있던 방식은 Update가 3개정도 있어서 헷갈림.
    /// </summary>
    void Update()
    {
        // Runs only in the game scene.
        if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME) == false)
            return;

        // 기존의 구조는 useScillWait와 useskillwaitObjects 를 돌며
        // update를 없애는 처리 구조였다...
        if (bAuraBuffModify)
        {
            // While the aura flag is raised, all stage buffs are reapplied once to every live unit
            // on both sides, and then the flag is lowered.
            foreach (Char charInfo in listLivePlayer)
            {
                if (charInfo == null)
                {
                    continue;
                }
                Apply_StageBuff(charInfo);
            }

            foreach (Char charInfo in listLiveMonster)
            {
                if (charInfo == null)
                {
                    continue;
                }
                Apply_StageBuff(charInfo);
            }

            bAuraBuffModify = false;
        }


        // The scratch queue is emptied first because Delete_StageBuff_Sub also uses it.
        _queRemoveIndex.Clear();

        #region 카드 소환..
        // While the player summoner is dead, countdowns freeze and no pending card appears.
        if(!isSummonerDead)
        {
            for (int index = 0; index < listWaitSpawn.Count; ++index)
            {

                CharManager.tagWaitSpawnObject waitSpawnObject = listWaitSpawn[index];

                if (0f < waitSpawnObject.fWaitDelayTime)
                {
                    // Time.deltaTime here follows Unity's time scale. The updated copy is written
                    // back because list entries are structs.
                    waitSpawnObject.fWaitDelayTime -= Time.deltaTime;

                    listWaitSpawn[index] = waitSpawnObject;

                    continue;
                }

                // 내 카드는 Trigger 도 바로 설정.
                if (false == waitSpawnObject.spawnChar.cachingGO.activeSelf)
                {
                    // A ready entry whose object is inactive gets activated, started, and given
                    // its triggers plus a CHAR_EVENT trigger event, but only if it is still alive;
                    // dead ones are just dropped. Entries whose object is already active stay in
                    // the list.
                    if(waitSpawnObject.spawnChar.IsAlive())
                    {
                        waitSpawnObject.spawnChar.SetActive(true);
                        waitSpawnObject.spawnChar.StartMainLoop();
                        waitSpawnObject.spawnChar.StartAttackDelay();

                        Add_TriggerInfo(waitSpawnObject.spawnChar);
                        MonoSingleton<TriggerManager>.instance.SetEvent(waitSpawnObject.spawnChar
                                                                        , null
                                                                        , (int)Info_Trigger.eTriggerMainCondition.CHAR_EVENT
                                                                        , 0
                                                                        , -1
                                                                        );
                    }
                    
                    // Removal is deferred and done by instance ID, so the loop above never changes
                    // the list it is indexing.
                    _queRemoveIndex.Enqueue( waitSpawnObject.spawnChar.GetInstanceID() );
                }
            }
        }
        #endregion; 카드 소환..

        #region 카드소환 리스트에서 제거...

        while(_queRemoveIndex.Count > 0)
        {
            int nRemoveID = _queRemoveIndex.Dequeue();
            // Only the last matching entry for each queued ID is removed.
            for (int index = listWaitSpawn.Count - 1; index >= 0; --index)
            {
                if (listWaitSpawn[index].spawnChar.GetInstanceID() == nRemoveID)
                {
                    listWaitSpawn.RemoveAt(index);
                    break;
                }
            }   //for
        }   // while
        
       #endregion; 카드소환 리스트에서 제거...

    }


    #region UTIL

    /// <summary>
    /// 강제 종료
    /// </summary>
    public void ForceKillAllPlayers()
    {
        forceKillAll(listLivePlayer);
    }

    /// <summary>
    /// 강제 종료
    /// </summary>
    public void ForceKillAllMonsters()
    {
        forceKillAll(listLiveMonster);
    }


    /// <summary>
    /// 강제 종료
    /// </summary>
    public void forceKillAll(List<Char> lstChar)
    {
        // The loop only advances if each ForceKill call takes lstChar[0] out of this list.
        while (lstChar.Count > 0)
        {
            lstChar[0].ForceKill();
        }
    }


    /// <summary>
    /// Registers triggers and auras for a character's unit skills, battle cry and ability skill,
    /// then creates its trigger object and applies the current stage buffs. bRevival additionally
    /// fires a REVIVAL trigger event.
    /// </summary>
    public void Add_TriggerInfo( Char charInfo , bool bRevival = false )
    {
        Info_Card cardInfo = MonoSingleton<Info_Manager>.instance.Card;
        Info_Skill skillInfo = MonoSingleton<Info_Manager>.instance.Skill;
        List<int> lstTriggerIndex = new List<int>();

        int nOpenSkillCount = 0;
        // A stage monster iSkillOpenCount of 1 or more overrides the enhance-based count. E.g. a
        // value of 2 opens slots 0 and 1 for any character without an owned card record.
        int nCurrStageSkillOpenCount = MonoSingleton<StageManager>.instance.Get_CurrentStageMonster().iSkillOpenCount;
        if (nCurrStageSkillOpenCount >= 1)
        {
            nOpenSkillCount = nCurrStageSkillOpenCount;
        }
        else
        {
            byte byEnhance = charInfo.Info.playerInfo.byEnhance;
            nOpenSkillCount = Def.ValCheck.GetOpenSkillCount(byEnhance, charInfo.Info.UnitSkillSlot.Length);
        }

        for (int iIDX = 0, iSkillCount = charInfo.Info.UnitSkillSlot.Length; iIDX < iSkillCount; iIDX++)
        {
            int skillIndex = charInfo.Info.UnitSkillSlot[iIDX];

            if (skillIndex <= 0)
            {
                continue;
            }

            // 플레이어 카드 레벨 정보에서 스킬 레벨 정보 가져오기
            PlayerCharInfo tempInfo = cardInfo.FindCard(charInfo.Info.UID);
            int skillLevel = 1;
            // An owned card (positive UID in the card record) uses its slot's saved skill level
            // plus one and skips slots with no skill PID. Anything else uses level 1 and only
            // slots below nOpenSkillCount.
            if (tempInfo.nCard_UID > 0)
            {
                PlayerSlotSkillInfo playerSkillSlot = tempInfo.SkillSlot[iIDX];
                skillLevel = playerSkillSlot.iSkillLevel + 1;

                // 스킬 오픈 카운트에 따라 체크 가능.
                if (playerSkillSlot.iSkillPID <= 0)
                {
                    continue;
                }
            }
            else
            {
                if (nOpenSkillCount <= iIDX)
                {
                    continue;
                }
            }

            Info_Skill.eSKILL_BASE_TYPE type = skillInfo.GetSkill_BaseType(skillIndex);

            // 처리해야할 인덱스 (Add Trigger : Aura Buff)
            if (type == Info_Skill.eSKILL_BASE_TYPE.SKILL_AURA_BUFF)
            {
                // Aura skills become stage buff records and raise the flag so Update reapplies
                // buffs to every live unit.
                Add_StageBuff(charInfo, skillIndex, skillLevel);
                bAuraBuffModify = true;
            }

            Check_TriggerSkill(charInfo, skillIndex, ref lstTriggerIndex);
        }

        if (charInfo.Info.Skill_BattleCrySlot > 0)
        {
            int battleCrySkillPID = charInfo.Info.Skill_BattleCrySlot;
            // 현재는 내 카드에만 존재하므로 한번 더 타입 체크.
            if (charInfo.CharObjectType == CharManager.CHAR_OBJECT_TYPE.CARD)
            {
                // Battle cry triggers are registered only for CARD characters.
                Check_TriggerSkill(charInfo, battleCrySkillPID, ref lstTriggerIndex);
            }
        }

        if (charInfo.Info.AbilitySkillPID > 0)
        {
            int abilitySkillPID = charInfo.Info.AbilitySkillPID;
            Info_Skill.Master_Skill return_skill;
            if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(abilitySkillPID, out return_skill) == true)
            {
                if (return_skill.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_AURA_BUFF)
                {
                    // Ability auras always use skill level 1.
                    Add_StageBuff(charInfo, abilitySkillPID, 1);
                    bAuraBuffModify = true;
                }

                Check_TriggerSkill(charInfo, abilitySkillPID, ref lstTriggerIndex);
            }
        }

        TriggerManager triggerMgr = MonoSingleton<TriggerManager>.instance;
        // Only trigger indices approved by Check_CreateDelete are handed to the trigger object.
        triggerMgr.Create_CharObject(charInfo, lstTriggerIndex);

        // Stage buffs are applied here only to characters that are not dead.
        if (false == charInfo.IsDead())
            Apply_StageBuff(charInfo);

        if(bRevival == true)
            triggerMgr.SetEvent(charInfo, null, (int)Info_Trigger.eTriggerMainCondition.REVIVAL, 0, 0);
    }

    /// <summary>
    /// Maps the skill's trigger ID to the skill on the character, overwriting any earlier skill
    /// with the same trigger, and registers it with TriggerManager. An ID below 1 means the skill
    /// has no trigger.
    /// </summary>
    public void Check_TriggerSkill(Char charInfo, int iSkillIndex, ref List<int> lstTriggerIndex)
    {
        int triggerID = MonoSingleton<Info_Manager>.instance.Skill.GetSkill_TriggerID(iSkillIndex);
        if (triggerID >= 1)
        {
            charInfo.dicTriggerInfo[triggerID] = iSkillIndex;
            int resultIndex = MonoSingleton<TriggerManager>.instance.Add_Trigger(charInfo, triggerID);

            if (MonoSingleton<Info_Manager>.instance.Trigger.Check_CreateDelete(triggerID))
            {
                lstTriggerIndex.Add(resultIndex);
            }
        }
    }

    /// <summary>
    /// Summons a servant for CharParent's side. Returns null when the PID is negative or the side
    /// already holds MAX_SERVANT_COUNT servants. Reuses a pooled summon object if
    /// SpawnObjectManager has one, otherwise creates a player summon or a monster. The servant is
    /// then counted, listed live, and given level, stat and lifetime options plus triggers.
    /// </summary>
    public Char Summon_Card_OnlySummon(Char CharParent, long nCard_UID, int iCard_PID, int iSummonLevel, Info_Skill.Master_Skill baseInfo, Vector3 vecSummonPos = default(Vector3), Int32 skillPID = 0)
    {
        StageManager stageManager = MonoSingleton<StageManager>.instance;


        if (iCard_PID < 0)
        {
            return null;
        }

        bool bPlayerTag = false;

        if (CharParent.IsPlayerTag())
        {
            bPlayerTag = true;
            if (playerServantCount >= MAX_SERVANT_COUNT)
            {
                return null;
            }
        }
        else
        {
            bPlayerTag = false;
            if (monsterServantCount >= MAX_SERVANT_COUNT)
            {
                return null;
            }
        }

        int nCurrRoundStartPosX = stageManager.Get_CurrRoundStartPosX();
        int iPositionType = MonoSingleton<Info_Manager>.instance.Char.GetCharData(iCard_PID).Position;
        
        float fContentsOrderDelay = 0f;
        Vector3 pos = Vector3.zero;

        // A position equal to Vector3.zero within 0.00001 counts as none given, so a summon aimed
        // exactly at the origin uses a round start slot instead.
        if (false == SR_Global.bIsEqualFloat(vecSummonPos, Vector3.zero, 0.00001f))
        {
            pos = vecSummonPos;
        }
        else
        {
            // The round start slot is chosen by the summoned character's position type and then
            // shifted by the current round start x.
            if (bPlayerTag)
                pos = Set_RoundStartPos(Char.PlayerTag, iPositionType, ref fContentsOrderDelay);
            else
                pos = Set_RoundStartPos(Char.MonsterTag, iPositionType, ref fContentsOrderDelay);

            pos.x += nCurrRoundStartPosX;
        }

        GameObject goSummonCard = MonoSingleton<SpawnObjectManager>.instance.Find_Summon_Object(CharParent.cachingGO, iCard_PID, CharParent.tag);


        Char newSummonChar = null;
        // A positive main color darkens the summon and also creates it as an alter ego.
        bool bAlterEgo = baseInfo.fSummon_MainColor > 0f;

        if (goSummonCard == null)
        {
            if (bPlayerTag)
            {
                newSummonChar = CreateChar_Summon(nCard_UID,
                                                    iCard_PID,
                                                    iSummonLevel,
                                                    CharParent,
                                                    bAlterEgo,
                                                    ref pos);
            }
            else
            {
                newSummonChar = CreateMonster(CharParent,
                                                -1,
                                                iCard_PID,
                                                ref pos,
                                                Char.MonsterTag,
                                                -1,
                                                true,
                                                bAlterEgo,
                                                -1);
            }

            if (newSummonChar != null)
            {
                goSummonCard = newSummonChar.cachingGO;
            }
        }
        else
        {
            goSummonCard.SetActive(true);

            // 캐릭터 위치 갱신.
            newSummonChar = goSummonCard.GetComponent<Char>();
            // A pooled object is moved, reinitialised with OnCreateChar as a non-alter-ego, and
            // then passed through OnReuseCharOnlySummon.
            newSummonChar.cachingTR.position = pos;

            Info_Char.E_LOAD_TYPE loadType = newSummonChar.GetLoadTypeByTag();
            newSummonChar.OnCreateChar(nCard_UID,
                                       iCard_PID,
                                       loadType,
                                       -1,
                                       false,
                                       -1);

            newSummonChar.OnReuseCharOnlySummon(nCard_UID, iCard_PID, loadType);            
        }

        if (goSummonCard == null || newSummonChar == null)
        {
            Debug.LogWarning("Not Summon Card Player...Only Summon");
            return null;
        }

        newSummonChar.IsSummonedChar = true;
        newSummonChar.charCreator = CharParent;

        if (bPlayerTag)
        {
            Add_Player_Servant();
        }
        else
        {
            Add_Monster_Servant();
        }

        AddListLiveCharacterInStage(newSummonChar);

        // SetSummonObject_Option sets the final summon level, replacing the one CreateChar_Summon
        // set.
        SetSummonObject_Option(CharParent.cachingGO, newSummonChar, baseInfo);

        // 소환수 트리거 테이블 적용
        Add_TriggerInfo(newSummonChar);

        return newSummonChar;
    }

    //소환 카드 생성시 옵션 설정
    public void SetSummonObject_Option(GameObject goParent, Char charInfo, Info_Skill.Master_Skill baseInfo)
    {
        // Applies skill options to a summon: the level rule (0 takes the parent's level, positive
        // is used as given, negative becomes -1), origin and calling skill, spawn effect, attack
        // and HP overrides, darkening color, lifetime and the active skill lock. goParent must
        // carry a Char.
        if (charInfo != null)
        {
            Char parent = goParent.GetComponent<Char>();

            int iLevel = baseInfo.iSummon_Card_Level;

            if (iLevel == 0)
                charInfo.SetSummonedChar(parent.charLevel);
            else if (iLevel > 0)
                charInfo.SetSummonedChar(iLevel);
            else
                charInfo.SetSummonedChar(-1);

            charInfo._OriginChar_ = parent;
            charInfo._iSummonChar_CallSkillID_ = baseInfo.iPID;
            charInfo.BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Spawn);

            if (baseInfo.iSummon_Card_Attack > 0)
                charInfo.Info.nStatus[(int)Info_Stat.ECHAR_STAT_TYPE.ATK] = baseInfo.iSummon_Card_Attack;

            if (baseInfo.iSummon_Card_HP > 0)
            {
                charInfo.Info.nStatus[(int)Info_Stat.ECHAR_STAT_TYPE.HP] = baseInfo.iSummon_Card_HP;
                charInfo.MaxHP = baseInfo.iSummon_Card_HP;
            }

            // The creator HP percentage is applied after the flat HP, so it wins when both are
            // set. E.g. a creator with MaxHP 1000 and 0.3 gives the summon 300 HP.
            if (baseInfo.fSummon_Card_CreatorHP_Persent > 0)
            {
                Char origin_char = parent;
                charInfo.Info.nStatus[(int)Info_Stat.ECHAR_STAT_TYPE.HP] = (float)origin_char.MaxHP * baseInfo.fSummon_Card_CreatorHP_Persent;
                charInfo.MaxHP = (int)((float)origin_char.MaxHP * baseInfo.fSummon_Card_CreatorHP_Persent);
            }

            if (baseInfo.fSummon_MainColor > 0f)
            {
                float color = baseInfo.fSummon_MainColor;
                charInfo.SetSpriteColor(new Color(color, color, color));
            }

            // The lifetime coroutine runs on this manager, so NotifyInGameFinished stops it too.
            if (baseInfo.fSummon_LifeTime > 0f)
            {
                StartCoroutine(SummonLifeTimeCoroutine(charInfo, baseInfo));
            }

            if (baseInfo.bSummon_DontUseActiveSkill)
            {
                charInfo.SetDontUseActiveSkill();
            }
        }
    }

    /// <summary>
    /// FUNCTION_Summon_LifeTimeAbility // 소환몹 수명.
    /// </summary>
    /// <returns></returns>
    private IEnumerator SummonLifeTimeCoroutine(Char charData, Info_Skill.Master_Skill baseInfo)
    {
        // Each frame that is not paused for this summon lowers the remaining lifetime, and
        // SummonDeadProcess ends the summon when it runs out. A destroyed summon ends the
        // coroutine, and a dead origin character drops the remaining time to 0 at once.
        float fLifeTime = baseInfo.fSummon_LifeTime;
        while (true)
        {
            // 확실하게 대기를 주도록 변경.
            yield return new WaitForEndOfFrame();

            if (null == charData)
            {
                yield break;
            }

            if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(charData))
                continue;

            fLifeTime -= Time.deltaTime; // TimeUtil.deltaTime을 사용하면 유예시간이 늘어난다.

            // 카드 소환자가 죽은 경우 즉시 시간을 0으로 만들어서 수명 다 한 몬스터 체크로 파괴되도록..
            if (charData._OriginChar_.StateString == Char.STATE_TYPE.Dead)
                fLifeTime = 0f;

            if (fLifeTime <= 0f)
            {
                charData.SummonDeadProcess(false);
                break;
            }
        }
    }

    /// <summary>
    /// Summons a player card. Refuses when the summoner is dead, the PID is not positive, or live
    /// player units minus servants already reach MAX_SPAWN_PLAYER; e.g. 7 listed with 2 servants
    /// counts 5 and blocks. Reuses a reset card with the same UID or creates one, restores saved HP
    /// and MP, lists it, hides it behind a wait spawn, and starts the battle cry when clicked.
    /// </summary>
    public Char Summon_CardPlayer(UI_InGameUI_Card uiCard, long nCard_UID, int iCard_PID, bool bCallByCardClick = false, int iBattleCrySkillIndex = 0)
    {
        if (isSummonerDead == true)
        {
            return null;
        }

        // playerSummonerChar must already be set by SetSummoner, because it is dereferenced here.
        if( playerSummonerChar.IsDead() == true)
        {
            return null;
        }

        StageManager stageManager = MonoSingleton<StageManager>.instance;
        
        
        if (iCard_PID <= 0)
        {
            return null;
        }

        int nLivePlayerCount = listLivePlayer.Count - playerServantCount;
        if (nLivePlayerCount >= MAX_SPAWN_PLAYER)
        {
            return null;
        }

        #region CREATE (player)NEW


        float fContentsOrderDelay = 0f;

        // The counter advances after the position is taken, so successive summons alternate
        // between the two offsets beside the summoner.
        Vector3 pos = Check_Summoner_EmptyArea(Char.PlayerTag);

        iPlayerCharSpawnPosIndex++;


        Char newChar = null;

        if (playerResetCardList.Count > 0)
        {
            // The removal inside foreach is followed immediately by break, so enumeration never
            // continues on the changed list.
            foreach (Char resetChar in playerResetCardList)
            {
                if (resetChar.Info.UID == nCard_UID)
                {
                    newChar = resetChar;
                    playerResetCardList.Remove(newChar);
                    break;
                }
            }
        }
        
        if (newChar == null)
        {
            newChar = CreateChar(nCard_UID,
                                    iCard_PID,
                                    ref pos,
                                    Char.PlayerTag,
                                    -1,
                                    true,
                                    Info_Char.E_LOAD_TYPE.PLAYER,
                                    -1);

            if(newChar)
                playerCardList.Add(newChar);
        }
        else
        {
            // A reused card is reactivated, reset and restarted at the new local position.
            newChar.cachingGO.SetActive(true);
            newChar.ResetData();
            newChar.StartMainLoop();
            newChar.cachingTR.localPosition = pos;
        }

        if (newChar == null)
        {
            return null;
        }

        SetCharState(newChar);

        AddListLiveCharacterInStage(newChar);

        CHAR_OBJECT_TYPE cardType = CHAR_OBJECT_TYPE.CARD;

        newChar.SetAsCardPlayer(cardType, fContentsOrderDelay);

        Set_Passive_Skill(newChar);
        Add_PlayerCardCount();

        // Hidden right after being listed; Update shows it again once its 0.5 second wait spawn
        // ends.
        newChar.SetActive(false);
        Create_WaitSpawn_Effect(newChar, true);

        MonoSingleton<UI_InGameUI_Manager>.instance.Summon(uiCard, nCard_UID, iCard_PID, newChar);

        stageManager.Add_SpawnCard_Count();
        #endregion; CREATE (player)NEW


        #region 전투준비 애니메이션
        //전투준비컷씬.. 이 필요한 몹이면
        if (bCallByCardClick)
        {
            // The battle cry runs only for a click with a known skill index. SummonStart registers
            // it after 0.5 seconds, the UI is hidden, and co_SkillPause halts the caster after 0.6
            // seconds.
            if (MonoSingleton<Info_Manager>.instance.Skill.ContainsSkillData(iBattleCrySkillIndex) == true)
            {
                List<Char> lstTarget = MonoSingleton<BattleCryEfxMgr>.instance.GetBattleCryCharList(nCard_UID, true);
                SummonStart(newChar, iBattleCrySkillIndex, lstTarget);
                MonoSingleton<UI_InGameUI_Manager>.instance.SetVisible(false);
                if (isSummonerDead == false)
                {
                    StartCoroutine(co_SkillPause(newChar));
                }
            }
           
            MonoSingleton<UI_InGameUI_Manager>.instance.OnCardSummon();

            MonoSingleton<Info_Manager>.instance.Statistics.AddCounting(Info_Statistics.EINGAME_STATISTICS_TYPE.ECARD_SUMMON);
        }

        #endregion; 전투준비 애니메이션

        return newChar;
    }

    /// <summary>
    /// Monster counterpart of Summon_CardPlayer. The cap has no servant subtraction, an optional
    /// cost check runs against the monster summoner, and a reset card with the same PID is reused.
    /// The level comes from the stage or from the auto summon deck entry.
    /// </summary>
    public Char Summon_CardMonster(Int32 iCard_PID, int iListIndex, int iSlotIndex , Boolean bUseCost = false)
    {
        // monsterSummonerChar must exist, which CreateMonster with index -2 or
        // Set_Monster_Summoner provides.
        if (monsterSummonerChar.IsDead() == true)
        {
            return null;
        }

        StageManager stageManager = MonoSingleton<StageManager>.instance;

        SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "Summon_CardMonster:: PID : {0}, iListIndex : {1}, iSlotIndex : {2}", iCard_PID, iListIndex, iSlotIndex);

        if (iCard_PID < 0)
        {
            return null;
        }

        if (listLiveMonster.Count >= MAX_SPAWN_PLAYER)
        {
            return null;
        }

        if (false == MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(iCard_PID, out Info_Char.Master_Char charData))
            return null;

        if (bUseCost == true)
        {
            int iSummonNeedGage = charData.Cost;
            if (monsterSummonerChar.IsSummonCostNeedCheck(iSummonNeedGage, charData) == false)
                return null;
        }

        Vector3 pos = new Vector3();
        if (monsterSummonerObj != null)
        {
            pos = monsterSummonerObj.transform.position;
        }

        float fContentsOrderDelay = 0f;

        // The final position comes from the alternating offsets beside the monster summoner.
        pos = Check_Summoner_EmptyArea(Char.MonsterTag);
        fContentsOrderDelay = 0f;

        int iStageLevel = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(stageManager.GetCurrentStageID()).iMonster_Level;

        bool bUseAutoSummonDeck = MonoSingleton<Info_Manager>.instance.Map.Check_AutoSummonMode();
        if (bUseAutoSummonDeck)
        {
            SummonInfo.sDeckInfo deckinfo = MonoSingleton<StageManager>.instance.Get_SummonDeckInfo(iListIndex, iSlotIndex);
            // A deck entry with PID -1 keeps the stage level.
            if (deckinfo.iPID != -1)
            {
                iStageLevel = deckinfo.iLevel;
            }
        }

        Char newChar = null;

        if( monsterResetCardList.Count > 0 )
        {
            foreach (Char resetChar in monsterResetCardList)
            {
                if (resetChar.Info.PID  == iCard_PID)
                {
                    newChar = resetChar;
                    monsterResetCardList.Remove( newChar );
                    break;
                }
            }
        }


        if (newChar == null)
        {
            newChar = CreateMonster(null,
                                        0,
                                        iCard_PID,
                                        ref pos,
                                        Char.MonsterTag,
                                        -1,
                                        true);
            if (newChar)
                monsterCardList.Add(newChar);
        }
        else
        {
            newChar.cachingGO.SetActive(true);
            newChar.ResetData();
            newChar.StartMainLoop();
            newChar.cachingTR.localPosition = pos;
        }
        if (newChar == null)
        {
            return null;
        }

        SetCharState(newChar, false);

        AddListLiveCharacterInStage(newChar);

        newChar.SetActive(false);
        Create_WaitSpawn_Effect(newChar, true);

        // Without match deck slots the card is set up as a stage monster at iStageLevel; with them
        // it goes straight into the battle cry start state.
        if(MonoSingleton<Info_Manager>.instance.Card.lst_MatchDeckSlot.Count == 0)
            newChar.SetAsMonster( iStageLevel, fContentsOrderDelay);
        else
            newChar.ChangeCharState(Char.STATE_TYPE.BattleCry, Char.STATE_TYPE_SUB.Start);

        newChar.iCard_SpawnSlotIndex = iSlotIndex;

        stageManager.Add_MonsterCount();

        Set_Passive_Skill(newChar);

        if (newChar.IsMonsterTag() && newChar.CharObjectType != CHAR_OBJECT_TYPE.SUMMONER)
        {
            Add_MonsterCardCount();
        }

        return newChar;
    }

    /// <summary>
    /// Count used to scale condition buffs: 1 gives live players, 2 gives live monsters, and 3
    /// gives graves with a floor of 1. Any other value gives 0, which Add_StageBuff treats as no
    /// scaling.
    /// </summary>
    public Int32 GetBuffTargetObjectCount(Int32 iBuffStatus_Condition_Count)
    {
        Int32 iObjectCount = 0;        
        switch (iBuffStatus_Condition_Count)
        {
            // 내 팀 소환수(카드) 숫자 만큼 버프 적용.
            case 1:
                {
                    iObjectCount = listLivePlayer.Count;
                }
                break;
            // 상대 팀 소환수(카드) 숫자 만큼 버프 적용.
            case 2:
                {
                    iObjectCount = listLiveMonster.Count;
                }
                break;

            case 3:
                {
                    iObjectCount = MonoSingleton<GraveManager>.instance.GraveCount;
                    if (iObjectCount == 0)
                        iObjectCount = 1;
                }
                break;
        }

        return iObjectCount;

    }

    /// <summary>
    /// Turns an aura skill into a stage buff record. The buff table is cloned, and each buff
    /// entry's state is set from its base value plus skill-level and character-level bonuses, then
    /// scaled by class and condition. The attack, defense and avoid change values gain the
    /// skill-level bonus, and the record is appended. Unknown skill or buff IDs add nothing.
    /// </summary>
    public void Add_StageBuff(Char charInfo , int iSkillID , int iSkillLevel)
    {
        if (false == MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iSkillID, out Info_Skill.Master_Skill skillInfo))
            return;

        if (false == MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillBuff(skillInfo.iAuraBuffTable_Index, out Info_Skill.Master_SkillBuff buffInfo))
            return;


        GameObject goValue = charInfo.cachingGO;
        int Instance_ID = goValue.GetInstanceID();

        sStagePassiveBuff sAuraBuffInfo;
        sAuraBuffInfo = new sStagePassiveBuff();
        sAuraBuffInfo.Instance_ID = Instance_ID;
        sAuraBuffInfo.charInfo = charInfo;
        sAuraBuffInfo.iApplySkillIndex = iSkillID;
        sAuraBuffInfo.fSkillRange = skillInfo.fGuardianSkill_Range;
        sAuraBuffInfo.TeamTarget = skillInfo.iTeamTargetType;
        sAuraBuffInfo.Tag = goValue.tag;
        sAuraBuffInfo.CardType = new Info_Char.CharCardType(skillInfo.TargetCharType);
        sAuraBuffInfo.iTargetInfoTable = skillInfo.iAuraBuff_TargetInfoTable_Index;
        sAuraBuffInfo.iEnemyTargetInfoTable = skillInfo.iAuraBuff_Enemy_TargetInfoTable_Index;
        sAuraBuffInfo.sBuffInfo = buffInfo.Clone();

        sAuraBuffInfo.strCastEffectPathName = sAuraBuffInfo.sBuffInfo.strCastEffectName;

        int iCharLevel = charInfo.charLevel;
        Info_Skill.sValue sSkillLevel_AddStatus = sAuraBuffInfo.sBuffInfo.sSkillLevel_AddStatus;
        // Top-level skill-level bonus scaled by skill level, used for the attack, defense and
        // avoid values after the loop; e.g. nValPlus 5 at level 3 becomes 15.
        sSkillLevel_AddStatus.fValPer *= (float)iSkillLevel;
        sSkillLevel_AddStatus.nValPlus *= iSkillLevel;

        Info_Skill.sValue sCharacterLevel_AddStatus = sAuraBuffInfo.sBuffInfo.sCharacterLevel_AddStatus;
        // Character-level bonus scaled by the caster's level.
        sCharacterLevel_AddStatus.fValPer *= iCharLevel;
        sCharacterLevel_AddStatus.nValPlus *= iCharLevel;

        for (int index = 0; index < sAuraBuffInfo.sBuffInfo.iBuff_Count; index++)
        {
            Info_Skill.sValue sSkillLevel_AddStatus_2nd;
            sSkillLevel_AddStatus_2nd = new Info_Skill.sValue();

            // Per-entry skill-level bonus, e.g. fValPer 0.02 at skill level 3 gives 0.06.
            sSkillLevel_AddStatus_2nd.fValPer = sAuraBuffInfo.sBuffInfo.sBuffInfo[index].sSkillLevel_AddStatus.fValPer * iSkillLevel;
            sSkillLevel_AddStatus_2nd.nValPlus = sAuraBuffInfo.sBuffInfo.sBuffInfo[index].sSkillLevel_AddStatus.nValPlus * iSkillLevel;

            int iBuffTypeIndex = sAuraBuffInfo.sBuffInfo.sBuffInfo[index].iIndex;

            // Each entry's base status is written into sState at the entry's own index, so when
            // two entries share an index the later one wins.
            sAuraBuffInfo.sBuffInfo.sState[iBuffTypeIndex] = sAuraBuffInfo.sBuffInfo.sBuffInfo[index].sBuffStatus;
            // A nonzero percent gains the skill-level bonus, then the character-level bonus when
            // flagged, and is multiplied by FirstEvolution when class apply is set. E.g. base 0.1
            // plus 0.06 is 0.16, doubled to 0.32 with FirstEvolution 2.
            if (sAuraBuffInfo.sBuffInfo.sState[iBuffTypeIndex].fValPer != 0.0)
            {
                sAuraBuffInfo.sBuffInfo.sState[iBuffTypeIndex].fValPer += sSkillLevel_AddStatus_2nd.fValPer;

                if (sAuraBuffInfo.sBuffInfo.iCharacterLevel_UseFlag == 1)
                {
                    sAuraBuffInfo.sBuffInfo.sState[iBuffTypeIndex].fValPer += sCharacterLevel_AddStatus.fValPer;
                }

                if (sAuraBuffInfo.sBuffInfo.bCharClass_Apply == true)
                {
                    sAuraBuffInfo.sBuffInfo.sState[iBuffTypeIndex].fValPer *=
                        charInfo.Info.FirstEvolution;
                }
            }

            // A nonzero flat value gains the skill-level flat bonus, and the percent gains the
            // character-level percent bonus. The flat value is then multiplied by the character
            // level when flagged and by FirstEvolution when class apply is set.
            if (sAuraBuffInfo.sBuffInfo.sState[iBuffTypeIndex].nValPlus != 0.0)
            {
                sAuraBuffInfo.sBuffInfo.sState[iBuffTypeIndex].nValPlus += sSkillLevel_AddStatus_2nd.nValPlus;
                sAuraBuffInfo.sBuffInfo.sState[iBuffTypeIndex].fValPer += sCharacterLevel_AddStatus.fValPer;

                if (sAuraBuffInfo.sBuffInfo.iCharacterLevel_UseFlag == 1)
                {
                    sAuraBuffInfo.sBuffInfo.sState[iBuffTypeIndex].nValPlus *= iCharLevel;
                }
                if (sAuraBuffInfo.sBuffInfo.bCharClass_Apply == true)
                {
                    sAuraBuffInfo.sBuffInfo.sState[iBuffTypeIndex].nValPlus *=
                        charInfo.Info.FirstEvolution;
                }
            }

            // This flag scales both parts of the state by the character level, after all bonuses.
            if (sAuraBuffInfo.sBuffInfo.iCharacterLevel_Only_Number == 1)
            {
                sAuraBuffInfo.sBuffInfo.sState[iBuffTypeIndex].nValPlus *= iCharLevel;
                sAuraBuffInfo.sBuffInfo.sState[iBuffTypeIndex].fValPer *= iCharLevel;
            }

            // Condition buffs recompute the state from an object count via CalcValue; a count of 0
            // leaves the values computed above.
            if (sAuraBuffInfo.sBuffInfo.iBuffStatus_Condition_Count > 0)
            {
                // 해당 변수가 값이 있으면 그 수치만큼 버프 적용. 스킬/캐릭터 레벨 값은 무시..?
                float fConditionValue = sAuraBuffInfo.sBuffInfo.sBuffInfo[index].fObject_Calc_Value;

                Int32 iObjectCount = GetBuffTargetObjectCount(sAuraBuffInfo.sBuffInfo.iBuffStatus_Condition_Count);

                if (iObjectCount > 0)
                {
                    Info_Skill.sValue sBuffValue = sAuraBuffInfo.sBuffInfo.sBuffInfo[index].sSkillLevel_AddStatus;
                    sAuraBuffInfo.sBuffInfo.sState[iBuffTypeIndex].CalcValue( iObjectCount, ref sBuffValue, fConditionValue);
                }

            }

        }

        // Each change value gains the top-level skill-level bonus only when it is already nonzero,
        // so zero values stay zero.
        if (sAuraBuffInfo.sBuffInfo.sPhysicAttack_ChangeValue.nValPlus != 0.0)
        {
            sAuraBuffInfo.sBuffInfo.sPhysicAttack_ChangeValue.nValPlus += sSkillLevel_AddStatus.nValPlus;
        }

        if (sAuraBuffInfo.sBuffInfo.sPhysicAttack_ChangeValue.fValPer != 0.0)
        {
            sAuraBuffInfo.sBuffInfo.sPhysicAttack_ChangeValue.fValPer += sSkillLevel_AddStatus.fValPer;
        }

        if (sAuraBuffInfo.sBuffInfo.sMagicAttack_ChangeValue.nValPlus != 0.0)
        {
            sAuraBuffInfo.sBuffInfo.sMagicAttack_ChangeValue.nValPlus += sSkillLevel_AddStatus.nValPlus;
        }

        if (sAuraBuffInfo.sBuffInfo.sMagicAttack_ChangeValue.fValPer != 0.0)
        {
            sAuraBuffInfo.sBuffInfo.sMagicAttack_ChangeValue.fValPer += sSkillLevel_AddStatus.fValPer;
        }

        if (sAuraBuffInfo.sBuffInfo.sPhysicDefense_ChangeValue.nValPlus != 0.0)
        {
            sAuraBuffInfo.sBuffInfo.sPhysicDefense_ChangeValue.nValPlus += sSkillLevel_AddStatus.nValPlus;
        }

        if (sAuraBuffInfo.sBuffInfo.sPhysicDefense_ChangeValue.fValPer != 0.0)
        {
            sAuraBuffInfo.sBuffInfo.sPhysicDefense_ChangeValue.fValPer += sSkillLevel_AddStatus.fValPer;
        }

        if (sAuraBuffInfo.sBuffInfo.sMagicDefense_ChangeValue.nValPlus != 0.0)
        {
            sAuraBuffInfo.sBuffInfo.sMagicDefense_ChangeValue.nValPlus += sSkillLevel_AddStatus.nValPlus;
        }

        if (sAuraBuffInfo.sBuffInfo.sMagicDefense_ChangeValue.fValPer != 0.0)
        {
            sAuraBuffInfo.sBuffInfo.sMagicDefense_ChangeValue.fValPer += sSkillLevel_AddStatus.fValPer;
        }

        // Avoid gains only the flat part of the bonus.
        if (sAuraBuffInfo.sBuffInfo.fAdd_Avoid_Value != 0.0)
        {
            sAuraBuffInfo.sBuffInfo.fAdd_Avoid_Value += sSkillLevel_AddStatus.nValPlus;
        }

        listStageBuffList.Add(sAuraBuffInfo);
    }

    /// <summary>
    /// Removes the stage buffs from every aura or gaia bless unit skill and ability skill of the
    /// character. The first match removes all of the caster's records, so later matches find
    /// nothing left.
    /// </summary>
    public void Delete_StageBuff(Char charInfo)
    {
        if (charInfo == null)
            return;

        Info_Skill skillInfo = MonoSingleton<Info_Manager>.instance.Skill;

        GameObject goValue = charInfo.cachingGO;


        for (int i = 0, iLength = charInfo.Info.UnitSkillSlot.Length; i < iLength; i++)
        {
            int iSkillIndex = charInfo.Info.UnitSkillSlot[i];

            if (false == skillInfo.TryGetSkillData(iSkillIndex, out Info_Skill.Master_Skill baseInfo))
                continue;

            switch (baseInfo.eSkillBaseType)
            {
                case Info_Skill.eSKILL_BASE_TYPE.SKILL_AURA_BUFF:
                case Info_Skill.eSKILL_BASE_TYPE.SKILL_GAIA_BLESS:
                    {
                        Delete_StageBuff_Sub(goValue);
                    }
                    break;
                default:
                    break;
            }
        }

        int iAbilitySkillIndex = charInfo.Info.AbilitySkillPID;
        if (skillInfo.TryGetSkillData(iAbilitySkillIndex, out Info_Skill.Master_Skill abilityBaseInfo) == true)
        {
            Info_Skill.eSKILL_BASE_TYPE type = abilityBaseInfo.eSkillBaseType;
            if (type == Info_Skill.eSKILL_BASE_TYPE.SKILL_AURA_BUFF
                || type == Info_Skill.eSKILL_BASE_TYPE.SKILL_GAIA_BLESS)
            {
                Delete_StageBuff_Sub(goValue);
            }
        }
    }

    /// <summary>
    /// Removes every record created by this GameObject, first letting live characters that carry
    /// the skill drop its buff info through Check_Delete_StageBuff.
    /// </summary>
    public void Delete_StageBuff_Sub(GameObject goValue)
    {
        int Instance_ID = goValue.GetInstanceID();

        // Indices are collected in descending order and removed one at a time, so each RemoveAt
        // leaves the indices still queued pointing at the same entries.
        _queRemoveIndex.Clear();
        for (int i = listStageBuffList.Count - 1; i >= 0; --i)
        {
            if (listStageBuffList[i].Instance_ID == Instance_ID)
            {
                _queRemoveIndex.Enqueue(i);
            }
        }

        while (_queRemoveIndex.Count > 0 )
        {
            int iRemoveIndex = _queRemoveIndex.Dequeue();
            // This stops the loop when a queued index is past the end of the list.
            if (iRemoveIndex >= listStageBuffList.Count)
            {
                SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "Delete_StageBuff_Sub() RemoveIndex Error : {0}, Count : {1}\n", iRemoveIndex, listStageBuffList.Count);
                break;
            }
            sStagePassiveBuff sBuffInfo = listStageBuffList[iRemoveIndex];
            Check_Delete_StageBuff(ref sBuffInfo, sBuffInfo.iApplySkillIndex);
            listStageBuffList.RemoveAt(iRemoveIndex);
        }
    }

    /// <summary>
    /// Removes only the first record of this GameObject for the given skill, after stripping it
    /// from live characters.
    /// </summary>
    public void Delete_StageBuff_Sub(GameObject goValue, int iSkillIndex)
    {
        int Instance_ID = goValue.GetInstanceID();

        int iRemoveIndex = -1;
        for (int i = 0; i < listStageBuffList.Count; ++i)
        {
            if (listStageBuffList[i].Instance_ID == Instance_ID)
            {
                if (listStageBuffList[i].iApplySkillIndex == iSkillIndex)
                {
                    iRemoveIndex = i;
                    break;
                }
            }
        }

        if (iRemoveIndex != -1)
        {
            sStagePassiveBuff sBuffInfo = listStageBuffList[iRemoveIndex];
            Check_Delete_StageBuff(ref sBuffInfo, sBuffInfo.iApplySkillIndex);
            listStageBuffList.RemoveAt(iRemoveIndex);
        }
    }

    /// <summary>
    /// Stage start: drops all stage buffs, servant counts, monster summoner references and Monster
    /// slots. Reset lists and round start data are kept.
    /// </summary>
    public void OnStartStage()
    {
        Clear_StageBuff();
        playerServantCount = 0;
        monsterServantCount = 0;
        Clear_Monster_Summoner_Info();
        Clear_MonsterData();
    }

    /// <summary>
    /// Handles a death in a fixed order. Unlist the character (which updates counts and game
    /// state), record it as dead, remove its auras, fire and clear the one-shot death callbacks,
    /// and clear selections. Then adjust card counts or mark the summoner dead, take it out of the
    /// motion list, withdraw passives it shared, and finally park it in its side's reset list for
    /// reuse by the summon methods.
    /// </summary>
    public void OnCharFadeOutAndDead(Char charDead, Int32 iDeadCharPID, Boolean isOrgPlayer , bool bSummoner )
    {
        DelListLiveCharacterInStage(charDead, isOrgPlayer);

        deadCharList.Add(charDead);
        Delete_StageBuff(charDead);

        foreach (deleCharacterDeadState value in listDeleCharDeadState)
        {
            if (value != null)
            {
                value();
            }
        }
        listDeleCharDeadState.Clear();

        // Only one selection is cleared, and the player one takes precedence.
        if (SelectCharacter == charDead)
            SelectCharacter = null;
        else if (SelectCharacter_Enemy == charDead)
            SelectCharacter_Enemy = null;

        if (isOrgPlayer)
        {
            // A dead player summoner stops pending spawns and new card summons through
            // isSummonerDead.
            if(bSummoner)
            {
                isSummonerDead = true;
            }
            else
            {
                Sub_PlayerCardCount();
            }
        }
        else
        {
            if( !bSummoner )
            {
                if (iMonsterCardCount > 0)
                {
                    Sub_MonsterCardCount();
                }
            }
        }

        #region 카드소환시 스킬 재생리스트에서 바로 제거처리..
        // Removing it here can complete an active skill when it was the last registered caster.
        DelSkillMotionPlayer(charDead);

        #endregion; 카드소환시 스킬 재생리스트에서 바로 제거처리..

        Release_SelfToOtherPassiveSkill(charDead);

        if (isOrgPlayer)
        {
            playerResetCardList.Add(charDead);
        }
        else
        {
            monsterResetCardList.Add(charDead);
        }


    }

    

    #endregion


    #region 버프정보와 영역 처리

    public void Clear_StageBuff()
    {
        listStageBuffList.Clear();
    }

    /// <summary>
    /// Applies each stage buff the character does not already carry and whose conditions it meets.
    /// </summary>
    public void Apply_StageBuff(Char charInfo)
    {
        for (int i = 0; i < listStageBuffList.Count; ++i)
        {
            sStagePassiveBuff sBuffInfo = listStageBuffList[i];

            Boolean Check1 = charInfo.Check_ApplyAuraBuff(sBuffInfo.iApplySkillIndex);
            if (Check1 == true)
                continue;

            Boolean bCheck = Check_Condition_StageBuff(charInfo, ref sBuffInfo);
            if (bCheck == false)
                continue;

            charInfo.Set_StageBuff_Value(ref sBuffInfo);
        }
    }

    /// <summary>
    /// Checks range first, with 0 meaning unlimited; e.g. range 300 fails a unit 350 away from the
    /// caster. TeamTarget 1 needs the caster's recorded tag, 2 the other tag, 3 the caster's own
    /// object, and 4 the top battle power unit of that tag; other values skip the team check. The
    /// character then has to meet the skill's target table and card type.
    /// </summary>
    public bool Check_Condition_StageBuff(Char charInfo, ref sStagePassiveBuff sAuraBuffInfo)
    {
        //0이면 조건검사 안함.
        if (sAuraBuffInfo.fSkillRange > 0f)
        {
            float fDistance = Vector3.Distance(sAuraBuffInfo.charInfo.cachingTR.position, charInfo.cachingTR.position);
            if (fDistance > sAuraBuffInfo.fSkillRange)
            {
                return false;
            }
        }

        bool ret = true;
        if (sAuraBuffInfo.TeamTarget == 1)
        {
            if (false == charInfo.cachingGO.CompareTag(sAuraBuffInfo.Tag))
                ret = false;
        }
        else if (sAuraBuffInfo.TeamTarget == 2)
        {
            if (charInfo.cachingGO.CompareTag(sAuraBuffInfo.Tag))
                ret = false;
        }
        else if (sAuraBuffInfo.TeamTarget == 3)
        {
            if (charInfo.cachingGO.GetInstanceID() != sAuraBuffInfo.Instance_ID)   //나자신은 변경하지 않음. Attack에서 연산할것임.
                ret = false;
        }
        else if (sAuraBuffInfo.TeamTarget == 4)     //배틀파워가 화면상 가장 높은 캐릭터 1명에게 버프를 걸어줌.
        {
            if (Check_BattlePower_MyTeam(charInfo, sAuraBuffInfo.Tag) == false)
            {
                ret = false;
            }
        }

        if (ret == false) return false;

        
        ret = charInfo.Check_SkillCondition(charInfo, sAuraBuffInfo.iTargetInfoTable, sAuraBuffInfo.CardType);
        if( ret == false ) return false;

        return true;
    }


    /// <summary>
    /// Tells each live, non-dead character that carries the skill index to delete that buff info.
    /// </summary>
    public void Check_Delete_StageBuff(ref sStagePassiveBuff sBuffInfo, int iIndex)
    {
        foreach (Char charInfo in listLiveCharacterInStage)
        {
            if (charInfo.StateString != Char.STATE_TYPE.Dead && charInfo.Check_ApplyAuraBuff(iIndex))
            {
                charInfo.Delete_Aura_BuffInfo(ref sBuffInfo);
            }
        }
    }

    #endregion

    /// <summary>
    /// 전투준비 상태로 진입시키기
    /// </summary>
    public void Action_BattleCry()
    {
        // Puts every non-dead Player slot and player card into the battle cry state.
        foreach (object childObject in Player)
        {
            Char child = childObject as Char;
            if (null == child) continue;

            if (child.StateString != Char.STATE_TYPE.Dead)
                child.ChangeCharState(Char.STATE_TYPE.BattleCry, Char.STATE_TYPE_SUB.None);
        }

        foreach (Char child in playerCardList)
        {
            if (null == child) continue;
        
            if (child.StateString != Char.STATE_TYPE.Dead)
                child.ChangeCharState(Char.STATE_TYPE.BattleCry, Char.STATE_TYPE_SUB.None);
        }
    }

    /// <summary>
    /// 살아있는 플레이어를 Idle상태로 진입시키기
    /// </summary>
    public void Action_Idle_LivePlayer()
    {
        foreach (Char charInfo in listLivePlayer)
        {
            charInfo.ChangeCharState(Char.STATE_TYPE.Idle, Char.STATE_TYPE_SUB.None);
        }
    }

    /// <summary>
    /// 살아있는 캐릭터를 Move상태로 진입시키기
    /// </summary>
    public void Action_Walk_LiveCharacterInStage()
    {
        foreach (Char charInfo in listLiveCharacterInStage)
        {
            if (charInfo == null)
                continue;
            charInfo.ChangeCharState(Char.STATE_TYPE.Move , Char.STATE_TYPE_SUB.None);
        }
    }

    /// <summary>
    /// 강제 Destroy
    /// </summary>
    public void Destroy_Character(GameObject goValue, Int32 iConditionType, Int32 iValue, Int32 iOPKind)
    {
        //무한대기상태에 들어가지 않도록 조건검사후 Forcekill
        foreach (object childObject in Player)
        {
            // Every character on both sides except goValue receives the condition, value and
            // operator kind; ForceKillAfterConditionCheck decides whether it dies.
            Char child = childObject as Char;
            if (null == child) continue;

            if (child.cachingGO.GetInstanceID() == goValue.GetInstanceID())
                continue;

            child.ForceKillAfterConditionCheck(iConditionType, iValue, iOPKind);
        }

        foreach (Char child in playerCardList)
        {
            if (null == child) continue;

            if (child.cachingGO.GetInstanceID() == goValue.GetInstanceID())
                continue;

            child.ForceKillAfterConditionCheck(iConditionType, iValue, iOPKind);
        }

        //무한대기상태에 들어가지 않도록 조건검사후 Forcekill
        foreach (object childObject in Monster)
        {
            Char child = childObject as Char;
            if (null == child) continue;

            if (child.cachingGO.GetInstanceID() == goValue.GetInstanceID())
                continue;

            child.ForceKillAfterConditionCheck(iConditionType, iValue, iOPKind);
        }

        foreach (Char child in monsterCardList)
        {
            if (null == child) continue;

            if (child.cachingGO.GetInstanceID() == goValue.GetInstanceID())
                continue;

            child.ForceKillAfterConditionCheck(iConditionType, iValue, iOPKind);
        }
    }

    /************************************************************************************************/
    #region CardCount 
    /// <summary>
    /// FUNCTION_Calc_Total_CreatedCard_Plus // 소환표시.
    /// </summary>
    public void Add_PlayerCardCount()
    {
        iPlayerCardCount++;
    }

    /// <summary>
    /// FUNCTION_Calc_Total_CreatedCard_Minus // 소환취소 표시.
    /// </summary>
    public void Sub_PlayerCardCount()
    {
        iPlayerCardCount--;
    }

    public void Add_MonsterCardCount()
    {
        iMonsterCardCount++;
    }

    public void Sub_MonsterCardCount()
    {
        if (iMonsterCardCount > 0)
        {
            iMonsterCardCount--;
        }
    }

        #endregion
    #region PassiveSkill (카드 스킬 추가or제거 )
    /// <summary>
    /// 카드 스킬 획득// 현재는 몬스터가 획득하지 않기로 했다...
    /// 단 2루프 등의 경우 사용예정.
    /// </summary>
    public void Apply_InGameObject_PassiveSkill(Char charTargetInfo)
    {
        // Gives charTargetInfo the team-wide passive skills (PASSIVE_SKILL aimed at MY_TEAM) held
        // by valid characters of its side. Object-tagged characters are skipped.
        if (charTargetInfo.IsObjectTag())
        {
            return;
        }

        // id/value 대신에 key/value로 관리....Char쪽에서 그에 맞게 처리해준다...
        Dictionary<Int32, Int32> passiveskillID = new Dictionary<Int32, Int32>();
        List<Char> lstChar;

        if (charTargetInfo.IsPlayerTag())
        {
            lstChar = GetValidPlayerAndPlayerCardList();
        }
        else
        {
            lstChar = GetValidMonsterAndMonsterCardList();
        }

        foreach (Char charSelf in lstChar)
        {
            //최대 수만큼의 스킬 슬롯을 검사한다...
            PlayerCharInfo tempInfo = MonoSingleton<Info_Manager>.instance.Card.FindCard(charSelf.Info.UID);
            for (Int32 iIDX = 0, iCount = charSelf.Info.UnitSkillSlot.Length; iIDX < iCount; iIDX++)
            {
                Int32 skillIndex = charSelf.Info.UnitSkillSlot[iIDX];

                if (skillIndex <= 0)
                {
                    continue;
                }

                //개별 플레이어에서 사용중인 카드..
                if (tempInfo.nCard_UID > 0)
                {
                    // Owned cards share only slots that hold a skill PID.
                    PlayerSlotSkillInfo playerSkillSlot = tempInfo.SkillSlot[iIDX];

                    if (playerSkillSlot.iSkillPID <= 0)
                    {
                        continue;
                    }
                }

                if (false == MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(skillIndex, out Info_Skill.Master_Skill skillinfo))
                    continue;

                if (skillinfo.eUseType != Info_Skill.eSKILL_USE_TYPE.PASSIVE_SKILL)
                {
                    continue;
                }

                if (skillinfo.eTagetType != Info_Skill.eTARGET_TYPE.MY_TEAM)
                {
                    continue;
                }

                // 카드 소환 이펙트의 호출은 각자 따로 일어나므로 스킬공유를 막아서는 안된다..
                if (charSelf.CompareTag(charTargetInfo.tag))
                {
                    //이미 무엇인가에 등록되어있다면....
                    //예를들면 자기 스스로가 소환자스킬을 가지고 있는 경우.
                    if (charTargetInfo.ApplyPassive.ContainsValue(skillIndex))
                        continue;

                    // A skill already granted to the target, or already collected from another
                    // teammate, is taken only once. The key adds the source's hash code to the
                    // skill index, the same form the release path uses.
                    if (passiveskillID.ContainsValue(skillIndex))
                        continue;

                    passiveskillID.Add(charSelf.GetHashCode() + skillIndex, skillIndex);
                }
            }
        }

        if (passiveskillID.Count == 0)
            return;

        charTargetInfo.SetPassiveValue(passiveskillID);
    }

    /// <summary>
    /// 카드 스킬 획득
    /// </summary>
    public void Apply_SelfToOtherPassiveSkill(Char charTargetInfo)
    {
        // Pushes charTargetInfo's own team-wide passive skills to every valid character of its
        // side, including itself when alive and active. Keys combine its hash code with the skill
        // index so Release_SelfToOtherPassiveSkill can withdraw exactly these.
        if (charTargetInfo.IsObjectTag())
        {
            return;
        }

        // id/value 대신에 key/value로 관리....Char쪽에서 그에 맞게 처리해준다...
        Dictionary<Int32, Int32> SkillIDs = new Dictionary<Int32, Int32>();

        List<Char> lstChar;

        if (charTargetInfo.IsPlayerTag())
        {
            lstChar = GetValidPlayerAndPlayerCardList();
        }
        else
        {
            lstChar = GetValidMonsterAndMonsterCardList();
        }

        PlayerCharInfo tempInfo = MonoSingleton<Info_Manager>.instance.Card.FindCard(charTargetInfo.Info.UID);
        for (Int32 iIDX = 0, iCount = charTargetInfo.Info.UnitSkillSlot.Length; iIDX < iCount; iIDX++)
        {
            Int32 skillIndex = charTargetInfo.Info.UnitSkillSlot[iIDX];

            if (skillIndex <= 0)
            {
                continue;
            }

            //개별 플레이어에서 사용중인 카드..
            if (tempInfo.nCard_UID > 0)
            {
                PlayerSlotSkillInfo playerSkillSlot = tempInfo.SkillSlot[iIDX];

                if (playerSkillSlot.iSkillPID <= 0)
                {
                    continue;
                }
            }

            if (false == MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(skillIndex, out Info_Skill.Master_Skill skillinfo))
                continue;

            if (skillinfo.eUseType != Info_Skill.eSKILL_USE_TYPE.PASSIVE_SKILL)
            {
                continue;
            }

            if (skillinfo.eTagetType != Info_Skill.eTARGET_TYPE.MY_TEAM)
            {
                continue;
            }

            // 카드 소환 이펙트의 호출은 각자 따로 일어나므로 스킬공유를 막아서는 안된다..
            SkillIDs.Add(charTargetInfo.GetHashCode() + skillIndex, skillIndex);
        }

        //리스트에 넣을 카드군에 해당하는게 없으면 리턴...
        if (SkillIDs.Count == 0)
            return;

        foreach (Char charSelf in lstChar)
        {
            charSelf.SetPassiveValue(SkillIDs);
        }
    }

    /// <summary>
    /// 카드 스킬 삭제
    /// </summary>
    public void Release_SelfToOtherPassiveSkill(Char charTargetInfo)
    {
        // Withdraws from every valid teammate the team-wide passive skills this character shares,
        // with keys built the same way as when they were applied.
        if (charTargetInfo.IsObjectTag())
        {
            return;
        }

        // id/value 대신에 key/value로 관리....Char쪽에서 그에 맞게 처리해준다...
        Dictionary<Int32, Int32> SkillIDs = new Dictionary<Int32, Int32>();

        List<Char> lstChar;

        if (charTargetInfo.IsPlayerTag())
        {
            lstChar = GetValidPlayerAndPlayerCardList();
        }
        else
        {
            lstChar = GetValidMonsterAndMonsterCardList();
        }

        for (Int32 iIDX = 0, iCount = charTargetInfo.Info.UnitSkillSlot.Length; iIDX < iCount; iIDX++)
        {
            Int32 skillIndex = charTargetInfo.Info.UnitSkillSlot[iIDX];

            if (skillIndex <= 0)
            {
                continue;
            }

            if (false == MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(skillIndex, out Info_Skill.Master_Skill skillinfo))
                continue;

            if (skillinfo.eUseType != Info_Skill.eSKILL_USE_TYPE.PASSIVE_SKILL)
            {
                continue;
            }

            if (skillinfo.eTagetType != Info_Skill.eTARGET_TYPE.MY_TEAM)
            {
                continue;
            }

            //리스트에 넣을 카드 스킬을 구함...
            SkillIDs.Add(charTargetInfo.GetHashCode() + skillIndex, skillIndex);
        }

        //플레이어 리스트 전체에 대하여 지정된 스킬 목록을 투척...
        foreach (Char charSelf in lstChar)
        {
            charSelf.Release_PassiveSkill(SkillIDs);
        }
    }



    #endregion
    #region CheckCharacterState
    /// <summary>
    /// Returns false as soon as any valid living player unit is still in FindTarget.
    /// </summary>
    public bool Check_PlayerList_Idle_State()
    {
        List<Char> lstChar = GetValidPlayerAndPlayerCardList();

        foreach (object childObject in lstChar)
        {
            Char child = childObject as Char;
            if (null == child) continue;

            if (child.IsDead())
            {
                continue;
            }

            if (child.StateString == Char.STATE_TYPE.FindTarget)
            {
                return false;
            }
        }
        return true;
    }

    #endregion

    #region CharacterCheck

    public void Set_PlayerDirection(Int32 iDirection)
    {
        List<Char> lstChar = GetValidPlayerAndPlayerCardList();

        foreach (Char character in lstChar)
        {
            if (character == null)
            {
                continue;
            }

            // Sets each valid player unit's direction to (iDirection, 0, 0) and refreshes its
            // sprite facing.
            character.vDirection = new Vector3(iDirection, 0f, 0f);
            character.Set_Sprite_Direction();
        }
    }
    #endregion

    #region MonsterPool

    public void Clear_MonsterData()
    {
        for(int i=0;i<Monster.Length;i++)
        {
            if(Monster[i] != null)
            {
                Monster[i] = null;
            }
        }
    }

    #endregion

    #region character state

    /// <summary>
    /// Restores saved HP and MP from the current deck: players by card UID from the deck, monsters
    /// by PID from the matched user state of the last game mode. A value of -1 means nothing is
    /// saved. Returns without change when the deck type has no deck.
    /// </summary>
    private void SetCharState(Char sChar, bool bPlayer = true)
    {
        byte byDeckType = 0;
        byDeckType = MonoSingleton<StageManager>.instance.GetCurrentDeckType();

        if (MonoSingleton<Info_Manager>.instance.Deck.TryGetDeck(byDeckType, out Info_Deck.CDeck deckinfo) == false)
            return;

        if (bPlayer)
        {
            var nCharstate = deckinfo.GetCharState(sChar.Info.UID);
            if (nCharstate.iHP == -1)    //강제 전투패배하여 몬가 HP 에서 강제로 50% 해줬던것을 반영
            {
                if (nCharstate.iEnergy > -1)
                {
                    sChar.SetMP(nCharstate.iEnergy);
                }
            }
            else
            {
                if (nCharstate.iHP > -1)
                {
                    sChar.SetHP(nCharstate.iHP);
                }
                if (nCharstate.iEnergy > -1)
                {
                    sChar.SetMP(nCharstate.iEnergy);
                }
            }
        }
        else
        {
            var nCharstate = MonoSingleton<Info_Manager>.instance.Deck.GetMatchUserCharState(MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode(), sChar.GetPID());
            if (nCharstate.iHP > -1)
            {
                sChar.SetHP(nCharstate.iHP);
            }
            if (nCharstate.iEnergy > -1)
            {
                sChar.SetMP(nCharstate.iEnergy);
            }
        }
    }

    /// <summary>
    /// Only an HP of exactly 0 counts as dead; -1 does not.
    /// </summary>
    public bool IsMatchUserDeadState(int pid)
    {
        var nCharstate = MonoSingleton<Info_Manager>.instance.Deck.GetMatchUserCharState(MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode(), pid);

        if (nCharstate.iHP == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Builds result states for the cards that took part, filtering current deck states to UIDs
    /// found in the Player slots and player cards. On give-up they are returned as stored;
    /// otherwise each takes the live HP and energy of its matching character.
    /// </summary>
    public List<BrivaFen.SChar_State> SetRetPlayerState(bool bGiveup = false)
    {
        List<BrivaFen.SChar_State> lstCharState = MonoSingleton<Info_Manager>.instance.Deck.CurrentDeck.GetCurrentCharState();  //현재덱 기준 정보
        List<BrivaFen.SChar_State> lstRetCharState = new List<BrivaFen.SChar_State>();

        List<long> lstPlayCardUID = new List<long>();
        
        foreach (object childObject in Player)
        {
            Char child = childObject as Char;
            if (null == child) continue;

            lstPlayCardUID.Add(child.Info.UID);
        }
        
        foreach (Char child in playerCardList)
        {
            if (null == child) continue;

            lstPlayCardUID.Add(child.Info.UID);
        }

        lstRetCharState = lstCharState.FindAll(item =>
        {
            return lstPlayCardUID.Contains(item.lCard_UID);
        });
        
        if (bGiveup == true)
            return lstRetCharState;

        for (int i = 0; i < lstRetCharState.Count; ++i)
        {
            //리드 ~ 서브3
            foreach (object childObject in Player)
            {
                Char child = childObject as Char;
                // Scanning stops at the first empty slot, so only slots before it are matched.
                if (null == child) break;

                if (lstRetCharState[i].lCard_UID == child.Info.UID)
                {
                    BrivaFen.SChar_State tmp = lstRetCharState[i];
                    GetCharState(child, out tmp.iHP, out tmp.iEnergy);
                    lstRetCharState[i] = tmp;
                    break;
                }
            }

            //소환몸빵카드 3개
            foreach (Char child in playerCardList)
            {
                if (null == child) break;

                if (lstRetCharState[i].lCard_UID == child.Info.UID)
                {
                    BrivaFen.SChar_State tmp = lstRetCharState[i];
                    GetCharState(child, out tmp.iHP, out tmp.iEnergy);
                    lstRetCharState[i] = tmp;
                    break;
                }
            }
        }

        return lstRetCharState;
    }

    /// <summary>
    /// Reads HP and MP from the stat array, truncating to int and clamping HP at 0; e.g. -35.5
    /// becomes 0.
    /// </summary>
    private void GetCharState(Char ch , out int iHP, out int iEnergy)
    {
        int hp = (int)ch.Info.nStatus[(int)Info_Stat.ECHAR_STAT_TYPE.HP];
        iHP = hp <= 0 ? 0 : hp;
        iEnergy = (int)ch.Info.nStatus[(int)Info_Stat.ECHAR_STAT_TYPE.MP];
    }

    #endregion

    #region 적 Info 
    //적 덱 숫자 내가 사용하는 deck이랑 같은 덱의 위치만 비교하여 도전 모드 적상태 중 체력이 없는것들 리스트에서 뺴기
    public List<BrivaFen.SMatchChar_State> SetRetMatchUserState(bool bGiveUp = false)
    {
        // Gets the matched opponent's state list. On give-up it is converted unchanged. Otherwise
        // deck type 0 entries take HP and energy from the live monster with the same PID, and the
        // list is stored back for the last game mode and converted for the server.
        List<Info_Deck.SEnermy_State> lstCharState = MonoSingleton<Info_Manager>.instance.Deck.GetMatchUserCharStateList();

        if (bGiveUp == true)
            return MonoSingleton<Info_Manager>.instance.Deck.ConvertMatchUserCharState_ToServer(lstCharState);

        for (int i = 0; i < lstCharState.Count; ++i)
        {
            if (lstCharState[i].byDeckType != 0)
                continue;

            //리드 ~ 서브3
            foreach (object childObject in Monster)
            {
                Char child = childObject as Char;
                if (null == child) break;

                if (lstCharState[i].iPID == child.Info.PID)
                {
                    var sCharState = lstCharState[i];
                    sCharState.iPID = lstCharState[i].iPID;
                    GetCharState(child, out sCharState.sState.iHP, out sCharState.sState.iEnergy);
                    lstCharState[i] = sCharState;
                    break;
                }
            }

            //소환몸빵카드 
            foreach (Char child in monsterCardList)
            {
                if (null == child) break;

                if (lstCharState[i].iPID == child.Info.PID)
                {
                    var sCharState = lstCharState[i];
                    sCharState.iPID = lstCharState[i].iPID;
                    GetCharState(child, out sCharState.sState.iHP, out sCharState.sState.iEnergy);
                    lstCharState[i] = sCharState;
                    break;
                }
            }
        }

        // 전투종료후 개별 상대(PID) 상태정보로 옮겨줌. AI의경우 체력 0으로 나와도 옮겨줌으로 AI비동기 계산식의 정확성을 위해 옮겨줌. 
        MonoSingleton<Info_Manager>.instance.Deck.SetMatchUserCharState(lstCharState, MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode());

        // 서버에 보낼 적 아군 상태정보 저장. ( 현재는 체력만 보낸다. 마나는 현재 보낼 필요없음 ) 

        return MonoSingleton<Info_Manager>.instance.Deck.ConvertMatchUserCharState_ToServer(lstCharState);
    }


    #endregion

    #region Position

    public void Init_RoundStartPos()
    {
        Init_RoundStartPos_Player();
        Init_RoundStartPos_Monster();
    }

    public void Init_RoundStartPos_Player()
    {
        MonoSingleton<Info_Manager>.instance.Map.Get_RoundStartInfo((int)Info_Char.E_LOAD_TYPE.PLAYER , ref listPlayerRoundStartPos);
    }

    public void Init_RoundStartPos_Monster()
    {
        MonoSingleton<Info_Manager>.instance.Map.Get_RoundStartInfo((int)Info_Char.E_LOAD_TYPE.MONSTER, ref listMonsterRoundStartPos);
    }

    /// <summary>
    ///  사라진캐릭터 구조에서 살아있는 캐릭터들만  return 형으로 빼기!!! 
    /// </summary>
    /// <param name="strTagName"></param>
    /// <param name="iPositionType"></param>
    /// <param name="fAttackDelayTime"></param>
    /// <returns></returns>
    public Vector3 Set_RoundStartPos(string strTagName, int iPositionType, ref float fAttackDelayTime ,bool bUseCheck = true)
    {
        // The position type's ten-thousands part selects the slot kind, e.g. 20003 gives 2. The
        // first unused slot of that kind wins; failing that, the first unused slot of any kind. A
        // result of Vector3.zero triggers the fallback, so a slot placed exactly at the origin
        // counts as not found. A tag of neither side returns zero. fAttackDelayTime takes the
        // chosen slot's delay and is untouched when nothing is found.
        int charpos = iPositionType / 10000;

        Vector3 vecRes = new Vector3(0f, 0f, 0f);

        if (Char.IsPlayerTag(strTagName))
        {
            for (int j = 0; j < listPlayerRoundStartPos.Count; j++)
            {
                if (listPlayerRoundStartPos[j].bUseFlag)
                {
                    continue;
                }

                if (listPlayerRoundStartPos[j].iPositionType == charpos)
                {
                    vecRes = listPlayerRoundStartPos[j].vecStartPos;
                    Info_Map.CharStartPosInfo newValue = listPlayerRoundStartPos[j];
                    if (bUseCheck)
                        newValue.bUseFlag = true;

                    fAttackDelayTime = newValue.fAttackDelayTime;

                    break;
                }
            }

            if (vecRes == Vector3.zero)
            {
                for (int j = 0; j < listPlayerRoundStartPos.Count; j++)
                {
                    if (listPlayerRoundStartPos[j].bUseFlag)
                    {
                        continue;
                    }

                    vecRes = listPlayerRoundStartPos[j].vecStartPos;
                    Info_Map.CharStartPosInfo newValue = listPlayerRoundStartPos[j];
                    if (bUseCheck)
                        newValue.bUseFlag = true;

                    fAttackDelayTime = newValue.fAttackDelayTime;
                    break;
                }
            }
        }

        if (Char.IsMonsterTag(strTagName))
        {
            for (int j = 0; j < listMonsterRoundStartPos.Count; j++)
            {
                if (listMonsterRoundStartPos[j].bUseFlag)
                {
                    continue;
                }

                if (listMonsterRoundStartPos[j].iPositionType == charpos)
                {
                    vecRes = listMonsterRoundStartPos[j].vecStartPos;

                    Info_Map.CharStartPosInfo newValue = listMonsterRoundStartPos[j];
                    if (bUseCheck)
                        newValue.bUseFlag = true;

                    fAttackDelayTime = newValue.fAttackDelayTime;
                    break;
                }
            }

            if (vecRes == Vector3.zero)
            {
                for (int j = 0; j < listMonsterRoundStartPos.Count; j++)
                {
                    if (listMonsterRoundStartPos[j].bUseFlag)
                    {
                        continue;
                    }

                    vecRes = listMonsterRoundStartPos[j].vecStartPos;

                    Info_Map.CharStartPosInfo newValue = listMonsterRoundStartPos[j];
                    if (bUseCheck)
                        newValue.bUseFlag = true;

                    fAttackDelayTime = newValue.fAttackDelayTime;
                    break;
                }
            }
        }

        return vecRes;
    }

    /// <summary>
    ///  사라진캐릭터 구조에서 살아있는 캐릭터들만 CHECK할수 있도록 함수 만들기!
    /// </summary>
    public void Clear_RoundStartPos_UseFlag()
    {
        for (int index = 0; index < listPlayerRoundStartPos.Count; index++)
        {
            Info_Map.CharStartPosInfo newValue = listPlayerRoundStartPos[index];

            newValue.bUseFlag = false;
        }

        for (int index = 0; index < listMonsterRoundStartPos.Count; index++)
        {
            Info_Map.CharStartPosInfo newValue = listMonsterRoundStartPos[index];
            newValue.bUseFlag = false;
        }
    }

    /// <summary>
    ///  사라진캐릭터 구조에서 살아있는 캐릭터들만 CHECK한 MoveEndFlag를 체크하여 false 값이 나오면 다음 round로....
    /// </summary>
    public bool Check_RoundStartPos_MoveEndFlag()
    {
        // True only when every live character has reached its round start position and no card is
        // still waiting to spawn.
        foreach (Char charInfo in listLiveCharacterInStage)
        {
            if (charInfo == null)
                continue;

            if (charInfo.bMoveRoundStartPos == false)
            {
                return false;
            }
        }

        if (listWaitSpawn.Count >= 1)
        {
            return false;
        }
        return true;
    }


    /// <summary>
    ///  살아있는 캐릭터에 대하여 바뀐 index 에 대한 처리
    /// </summary>
    public void CheckRoundStartPosMoveState()
    {
        Debug.LogWarning("Call CheckRoundStartPosMoveState()");
        foreach (Char charInfo in listLiveCharacterInStage)
        {
            if (charInfo == null)
                continue;

            charInfo.CheckRoundStartPosMoveState();
        }
    }

    /// <summary>
    /// Shows the wait spawn effect and queues the character with a 0.5 second delay for Update to
    /// release.
    /// </summary>
    private void Create_WaitSpawn_Effect(Char spawnChar, bool bUseBattle)
    {
        CharEffectInstMgr.CreateWaitSpawnEffect(spawnChar);

        CharManager.tagWaitSpawnObject newSpawnObject;
        newSpawnObject = new CharManager.tagWaitSpawnObject();
        newSpawnObject.spawnChar = spawnChar;
        newSpawnObject.fWaitDelayTime = 0.5f;
        newSpawnObject.bUseBattleCry = bUseBattle;      //소환사 소환,    //알트 소환(어두운 스킬의 리드)
        
        listWaitSpawn.Add(newSpawnObject);
    }

    #endregion

    #region 적 탐색

    /// <summary>
    /// 튜토리얼 설정용..
    /// </summary>
    public void SetTutorialTargetFind(Char SrcChar, ref Char Target)
    {
        // Tutorial targeting pairs slot i on one side with slot i on the other. If that slot is
        // empty, the last filled slot of the other side is used. Target is left unchanged when
        // nothing is found or SrcChar is in no slot.
        if (SrcChar.IsPlayerTag())
        {
            for (int i = 0; i < Player.Length; i++)
            {
                if (SrcChar == Player[i])
                {
                    if (Monster[i] == null)
                    {
                        int iCharIndex = FindCharLastIndex(Char.MonsterTag);

                        if (iCharIndex > -1)
                        {
                            Target = Monster[iCharIndex];
                        }
                    }
                    else
                    {
                        Target = Monster[i];
                    }

                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < Monster.Length; i++)
            {
                if (SrcChar == Monster[i])
                {
                    if (Player[i] == null)
                    {
                        int iCharIndex = FindCharLastIndex(Char.PlayerTag);

                        if (iCharIndex > -1)
                        {
                            Target = Player[iCharIndex];
                        }

                    }
                    else
                    {
                        Target = Player[i];
                    }

                    break;
                }
            }
        }


    }

    /// <summary>
    /// Index just before the first null slot: [a, b, null, ...] gives 1, an empty slot 0 gives -1,
    /// and a full array also gives -1 because no null is met.
    /// </summary>
    private Int32 FindCharLastIndex(string tag)
    {
        if (Char.IsPlayerTag(tag))
        {
            for (int i = 0; i < Player.Length; i++)
            {
                if (Player[i] == null)   // 5개의 소환 지점중 최초의 null이 나타나는 지점의 index -1 이 가장 마지막 소환캐릭터 위치
                {
                    return (i - 1);
                }

            }
        }
        else
        {
            for (int i = 0; i < Monster.Length; i++)
            {
                if (Monster[i] == null)   // 5개의 소환 지점중 최초의 null이 나타나는 지점의 index -1 이 가장 마지막 소환캐릭터 위치
                {
                    return (i - 1);
                }
            }
        }

        return -1;
    }

    #endregion

    #region destroy
    /// <summary>
    /// Releases references before the base teardown: Remove first, then the tag dictionary and
    /// every queued skill object list.
    /// </summary>
    protected override void OnDestroy()
    {
        Remove(true);

        dicLiveCharList = null;

        List<List<Skill_Base>> listSB = dicNeedSetCharSkillObject.Values.ToList();
        for (int i = 0; i < listSB.Count; ++i)
        {
            for (int j = 0; j < listSB[i].Count; ++j)
            {
                listSB[i][j] = null;
            }

            listSB[i] = null;
        }

        dicNeedSetCharSkillObject.Clear();
        dicNeedSetCharSkillObject = null;
        

        base.OnDestroy();
    }

    #endregion

    #region 전투 준비 종료 체크
    /// <summary>
    /// True when any live player is still playing its battle cry animation.
    /// </summary>
    public bool Check_BattleCry_Animation()
    {
        bool bResult = false;

        foreach (Char charInfo in listLivePlayer)
        {
            if (charInfo == null)
                continue;

            if (charInfo.IsBattleCryAnimation())
                bResult = true;
        }

        if (bResult)
            return true;

        return false;
    }
    #endregion 

    #region Mytag  (나의 최상위 객체타입 찾기)

    /// <summary>
    /// 소환사를 찾음...
    /// </summary>
    public Char Get_Summoner_Char()
    {
        return playerSummonerChar;
    }

    public GameObject Get_Summoner_Object()
    {
        return playerSummonerObj;
    }

    public long MySummoner_GetUID()
    {
        return (playerSummonerChar == null) ? 0L : playerSummonerChar.Info.UID;
    }

    public int MySummoner_GetPID()
    {
        return (playerSummonerChar == null) ? 0 : playerSummonerChar.Info.PID;
    }

    public bool MySummoner_IsDead()
    {
        return (playerSummonerChar == null) ? true : playerSummonerChar.IsDead();
    }

    public bool MySummoner_Check_CardSpawnMotion()
    {
        return (playerSummonerChar == null) ? false : playerSummonerChar.Check_CardSpawnMotion();
    }

    /// <summary>
    /// 카드 소환(Summon_Card) 시 소환사에 처리할 일들.
    /// </summary>
    /// <param name="iBattleCrySkillIndex"></param>
    public void MySummoner_Spawn_Animation_Play(int iBattleCrySkillIndex)
    {
        // The battle cry effect starts only for a known skill. The summoner then leaves its ready
        // pose and enters the card spawn motion, which MySummoner_IsSummonerEnableSummon treats as
        // busy.
        if (MonoSingleton<Info_Manager>.instance.Skill.ContainsSkillData(iBattleCrySkillIndex))
        {
            MonoSingleton<BattleCryEfxMgr>.instance.SetPlayBattleCry(true);
        }
        if (playerSummonerChar != null)
        {
            playerSummonerChar.Set_CardSpawnReady(false, false);
            playerSummonerChar.Set_CardSpawnMotion(true);
        }
    }

    /// <summary>
    /// Click_main_skill 함수에서 사용
    /// </summary>
    public bool MySummoner_IsEnableSummon()
    {
        return (playerSummonerChar == null) ? false : playerSummonerChar.Summoner_IsEnableSummon();
    }


    /// <summary>
    ///  카드 클릭시 소환가능 여부 검사용
    /// </summary>
    public bool MySummoner_IsSummonerEnableSummon( UI_InGameUI_Card uiCard, int cardPID )
    {
        //NOTE: 이 함수는 Update에서도 수시로 불러지고 있다...
        if (MySummoner_IsDead())
        {
            // A missing summoner counts as dead, so this also blocks when none was created.
            return false;
        }

        // 전투 준비 애니메이션이 재생 중일 때는 소환 불가.
        if (MonoSingleton<BattleCryEfxMgr>.instance.IsPlayBattleCry())
            return false;

        //전투 준비 모션중에는 소환불가
        if( playerSummonerChar.Check_CardSpawnMotion() )
        {
            return false;
        }

        // 빙주인 스킬 기능이 사용되게 만들어진 코드.
        if (playerSummonerChar.Check_Stop_State())
            return false;

        // bBuffType is indexed from SEAL_START, so this flag sits at NO_SUMMON_MODE minus
        // SEAL_START.
        if (playerSummonerChar.bBuffType[(int)Def.BUFF_TYPE.NO_SUMMON_MODE - (int)Def.BUFF_TYPE.SEAL_START])
            return false;

        // 소환사가 죽은상태일때.
        if (playerSummonerChar.StateString == Char.STATE_TYPE.Dead)
        {
            return false;
        }

        // The summoner needs at least the card's summon MP; e.g. a cost of 4 with 3 stored blocks
        // the summon.
        if (playerSummonerChar.Get_SummonCost() < uiCard.GetSummonNeedMP())
            return false;
        
        return true;
    }

    public bool MySummoner_IsEnableAutoSummon()
    {
        //NOTE: 이 함수는 Update에서도 수시로 불러지고 있다...
        if (MySummoner_IsDead())
        {
            return false;
        }

        //전투 준비 모션중에는 소환불가
        if (playerSummonerChar.Check_CardSpawnMotion())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 키(마법책)를 누름
    /// </summary>
    public void MySummoner_ReadyBattleCry(long nUID , Def.E_ATTRIBUTE attrType, int iBattleCrySkillIndex)
    {
        // Custom-target battle cries open a target range selection, and others ready the battle
        // cry for the card directly. Unknown skills skip both but still put the summoner into the
        // ready pose.
        if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iBattleCrySkillIndex, out Info_Skill.Master_Skill return_skill) == true)
        {
            Info_Skill.eBATTLE_CRY_TARGET target = Info_Skill.ConvSkillTargetToBattleCryTarget(return_skill.eTagetType);
            if (target == Info_Skill.eBATTLE_CRY_TARGET.MY_TEAM_CUSTOM
                || target == Info_Skill.eBATTLE_CRY_TARGET.ENEMY_TEAM_CUSTOM
                || target == Info_Skill.eBATTLE_CRY_TARGET.ALL_TEAM_CUSTOM)
            {
                MonoSingleton<BattleCryEfxMgr>.instance.ReadyTargetRange(nUID, iBattleCrySkillIndex);
            }
            else
            {
                MonoSingleton<BattleCryEfxMgr>.instance.ReadyBattleCry(nUID);
            }
        }

        if ( playerSummonerChar != null)
        {
            playerSummonerChar.Summoner_SetReadyBattleCry(attrType);
        }
    }

    /// <summary>
    /// 마법책을 뗌
    /// </summary>
    public void MySummoner_ReleaseBattleCry(long nUID)
    {
        // Releasing the book also readjusts the in-game time scale.
        MonoSingleton<BattleCryEfxMgr>.instance.TargetSummoner_ReleaseBattleCry(nUID);

        if (playerSummonerChar != null)
        {
            playerSummonerChar.Summoner_ReleaseBattleCry();
        }
				
        TimeUtil.InGamePlayTimeScale_Adjust();
    }

    public int MySummoner_Get_SummonCost()
    {
        return (playerSummonerChar == null) ? 0 : playerSummonerChar.Get_SummonCost();
    }

    public bool MySummoner_IsSummonCostNeedCheck(Info_Char.Master_Char charInfo, int needGage)
    {
        return (playerSummonerChar == null) ? false : playerSummonerChar.IsSummonCostNeedCheck(needGage, charInfo);
    }

    public void MySummoner_OnReadySkill(Int32 iSkillIndex)
    {
        MonoSingleton<BattleCryEfxMgr>.instance.ReadyMagicBook(SummonInfo.eUseSummonerType.PLAYER, iSkillIndex);

        if (playerSummonerChar != null)
        {
            playerSummonerChar.Set_CardSpawnReady(true, false);
        }
					
    }

    public Char Get_Monster_Summoner_Char()
    {
        return monsterSummonerChar;
    }

    public GameObject Get_Monster_Summoner_Object()
    {
        return monsterSummonerObj;
    }

    /// <summary>
    /// 넘겨받은 객체의 적을 찾아준다.
    /// </summary>
    public Char Get_Enemy_Summon(string tag)
    {
        // Returns the opposing summoner: the monster one for a player tag, the player one for any
        // other tag.
        if (Char.IsPlayerTag(tag))
        {            
            return Get_Monster_Summoner_Char();
        }
        else
        {
            return Get_Summoner_Char();
        }
    }

    /// <summary>
    /// 몬스터 쪽 마스터 오브젝트(보스객체)를 정해준다. 일괄처리 함수.
    /// </summary>
    public void Set_Monster_Summoner( Char charInfo)
    {
        charInfo.CharObjectType = CHAR_OBJECT_TYPE.SUMMONER;
        monsterSummonerChar = charInfo;
        monsterSummonerObj = charInfo.cachingGO;
    }

    /// <summary>
    /// 소환사 정보를 지워버린다... 소환사가 죽거나 거의 끝나갈 무렵 파괴시에 호출한다...
    /// 이놈을 사용하는 이유는 그런 동작시에만 파괴되지 않고 남아있는 개체를 캐치하기위해
    /// 이런 방식을 사용한다... 파괴로직
    /// </summary>
    public void Clear_Monster_Summoner_Info()
    {
        monsterSummonerChar = null;
        monsterSummonerObj = null;
    }
    #endregion

    #region DamageInfo

    public void Add_Character_DamageInfo()
    {
        // Sends damage statistics for each live character that is neither dead nor dying, leaving
        // summons out.
        foreach( Char charInfo in listLiveCharacterInStage )
        {
            if (charInfo == null)
                continue;

            if (charInfo.IsDeadAnimating || charInfo.IsDead())
                continue;

            //소환물 DPS 제외
            if (charInfo.IsSummonedChar)
                continue;

            MonoSingleton<ResultManager>.instance.Add_Character_DamageInfo(charInfo);
        }
    }
    #endregion


    #region Util


    public int GetOnlyPlayerCount()
    {
        // Live player-tag units not in a dead state, minus servants; e.g. 4 live with 1 servant
        // gives 3.
        return Get_LivePlayerCount() - playerServantCount;
    }

    public int Get_LivePlayerCount()
    {
        int iCnt = 0;

        int nOrigCount = listLiveCharacterInStage.Count;

        for (int i = 0; i < nOrigCount; i++)
        {

            if ( listLiveCharacterInStage[i] == null)
            {
                continue;
            }

            if (!listLiveCharacterInStage[i].IsPlayerTag())
            {
                continue;
            }

            if (listLiveCharacterInStage[i].bIsDeadState())
            {
                continue;
            }

            iCnt++;
        }

        return iCnt;
    }

    /// <summary>
    /// Counts the non-null entries of the live monster list, without any dead check.
    /// </summary>
    public int Get_LiveMonsterCount()
    {
        int iCnt = 0;

        int nOrigCount = listLiveMonster.Count;

        for (int i = 0; i < nOrigCount; i++)
        {
            if ( listLiveMonster[i] == null)
            {
                continue;
            }
            iCnt++;
        }

        return iCnt;
    }

    public void Set_Buff_Apply(Char charInfo , Char castChar, int iBuffTableIndex )
    {
        if (false == MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillBuff(iBuffTableIndex, out Info_Skill.Master_SkillBuff buffInfo))
            return;

        // 정보 저장인지 , 전투 전용임을 파라미터로 건네줘서 알아서 Active상태 결정
        charInfo.SetBuff(100, 1, castChar, buffInfo, (int)Info_Skill.eSpecialCode.TEST ,  null );
    }

    /// <summary>
    /// 스킬 이펙트의 소팅오더를 변경..
    /// </summary>
    public void Change_SkillEffect_SortOrder(String strName, int nSortOrder)
    {
        // GameObject.Find searches active objects by name; nothing happens when none is found.
        GameObject goSkillEffect = GameObject.Find(strName);

        if (goSkillEffect != null)
        {
            SortingOrderUtil.SetOrder(goSkillEffect, nSortOrder);
        }
    }

    /// <summary>
    /// 스킬 이펙트의 소팅오더를 변경..
    /// </summary>
    public void Change_SkillEffect_SortOrder(GameObject goValue, int nSortOrder)
    {
        if (goValue != null)
        {
            SortingOrderUtil.SetOrder(goValue, nSortOrder);
        }
    }

    public void Add_Player_Servant()
    {
        playerServantCount++;
    }

    /// <summary>
    /// Decrements never go below 0.
    /// </summary>
    public void Sub_Player_Servant()
    {
        if (playerServantCount > 0)
        {
            playerServantCount--;
        }
    }

    public void Add_Monster_Servant()
    {
        monsterServantCount++;
    }

    public void Sub_Monster_Servant()
    {
        if (monsterServantCount > 0)
        {
            monsterServantCount--;
        }
    }

    /// <summary>
    /// Order matters: the character's own passives first, then those it receives from teammates,
    /// then those it gives them.
    /// </summary>
    public void Set_Passive_Skill(Char charInfo)
    {
        charInfo.Add_PassiveSkill();
        charInfo.SetPassiveValue();
        
        Apply_InGameObject_PassiveSkill(charInfo);
        Apply_SelfToOtherPassiveSkill(charInfo);
    }

    /// <summary>
    /// 화면 배틀파워 가장 높은 기준
    /// </summary>
    public void Set_BattlePower_MyTeam()
    {
        // The top unit is recomputed from zero over the live units, so a unit that dies is no
        // longer recorded.
        charTopBattlePower_Player = null;
        charTopBattlePower_Monster = null;
        // Using strictly greater keeps the first of equal units in list order, and units with
        // battle power 0 or less never become top.
        int iPlayer_TopBattlePower = 0;
        int iMonster_TopBattlePower = 0;

        foreach (Char charSelf in listLiveCharacterInStage)
        {
            if (charSelf == null)
                continue;
            if(charSelf.IsPlayerTag())
            {
                if (charSelf.iBattlePower > iPlayer_TopBattlePower)
                {
                    charTopBattlePower_Player = charSelf;
                    iPlayer_TopBattlePower = charSelf.iBattlePower;
                }
            }
            else if(charSelf.IsMonsterTag())
            {
                if (charSelf.iBattlePower > iMonster_TopBattlePower)
                {
                    charTopBattlePower_Monster = charSelf;
                    iMonster_TopBattlePower = charSelf.iBattlePower;
                }
            }
        }
    }

    /// <summary>
    /// A character of another tag never qualifies. With no top unit recorded, every character of
    /// the tag qualifies; otherwise only the recorded one does.
    /// </summary>
    public bool Check_BattlePower_MyTeam(Char charInfo, string strCompareTag)
    {
        if (!charInfo.CompareTag(strCompareTag))
        {
            return false;
        }

        if (Char.IsPlayerTag(strCompareTag))
        {
            if (charTopBattlePower_Player == null)
            {
                return true;
            }
            else if (charInfo == charTopBattlePower_Player)
            {
                return true;
            }
        }
        else if (Char.IsMonsterTag(strCompareTag))
        {
            if (charTopBattlePower_Monster == null)
            {
                return true;
            }
            else if (charInfo == charTopBattlePower_Monster)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 소환사가 소환할 위치를 2군데 중 적절한 곳으로 계산해내는 함수...
    /// </summary>
    public Vector3 Check_Summoner_EmptyArea(string strTag)
    {
        // Picks a spawn point next to the summoner. Players get summoner + (120, 80, 80) or (120,
        // -60, -60) by the parity of iPlayerCharSpawnPosIndex, and monsters get summoner minus the
        // same offsets by their own counter's parity. The monster counter advances here, the
        // player one in Summon_CardPlayer. With no summoner the offsets are taken from the origin.
        Vector3 vecSummoner = new Vector3( 0f ,0f , 0f );

        //스폰 위치를 가감할 리스트...
        Vector3[] arrPos = new Vector3[2];

        arrPos[0] = new Vector3(120f, 80f, 80f);
        arrPos[1] = new Vector3(120f, -60f, -60f);

        if (Char.IsPlayerTag(strTag))
        {
            if (playerSummonerChar != null)
                vecSummoner = playerSummonerChar.cachingTR.position;
        }
        else
        {
            if (monsterSummonerChar != null)
                vecSummoner = monsterSummonerChar.cachingTR.position;
        }

        Vector3 pos;

        if (Char.IsPlayerTag(strTag))
        {
            int index = iPlayerCharSpawnPosIndex % 2;

            pos = vecSummoner + arrPos[index];

            if (iPlayerCharSpawnPosIndex >= int.MaxValue)
                iPlayerCharSpawnPosIndex = 0;
        }
        else
        {
            int index = iMosterCharSpawnPosIndex % 2;

            pos = new Vector3();
            pos.x = vecSummoner.x - arrPos[index].x;
            pos.y = vecSummoner.y - arrPos[index].y;
            pos.z = vecSummoner.z - arrPos[index].z;

            if (iMosterCharSpawnPosIndex >= int.MaxValue)
                iMosterCharSpawnPosIndex = 0;

            iMosterCharSpawnPosIndex++;
        }

        return pos;
    }

    /// <summary>
    /// FUNCTION_Check_Camera_Area // 스킬 시전자 와 타겟대상에게 카메라 영역을 계산(Clc_X_Level)
    /// </summary>
    public void Check_Camera_Area(Char skillChar, List<Char> lstCharDest, out Vector3 _vecCenter , out float _zoomfactor)
    {
        // Frames the caster and its targets: the bounding box of their sprite centers gives the
        // center, the horizontal spread gives the zoom, and add_width lowers the zoom by 0.3. With
        // no targets the caster's center is used and the zoom ends at 1.3. E.g. a caster at x 400
        // with targets at 300 and 700 gives center x 500.
        Vector3 vecCenter = Vector3.zero;

        Vector2 center = skillChar.GetCurrentSpriteCenter();
        float left_x = center.x, right_x = center.x, max_y = center.y, min_y = center.y;

        float zoomfactor = 0.0f;
        float add_width = -0.3f;

        if (lstCharDest.Count == 0)
        {
            vecCenter = skillChar.GetCurrentSpriteCenter();
            zoomfactor = 1.6f;
        }
        else
        {
            foreach (Char charInfo in lstCharDest)
            {
                if (charInfo == null)
                    continue;

                Vector2 min_max = charInfo.GetCurrentSpriteCenter();
                if (min_max.x < left_x)
                {
                    left_x = min_max.x;
                }

                if (min_max.x > right_x)
                {
                    right_x = min_max.x;
                }

                if (min_max.y > max_y)
                {
                    max_y = min_max.y;
                }

                if (min_max.y < min_y)
                {
                    min_y = min_max.y;
                }
            }

            float real_center_x = CalcCenterPos(left_x, right_x);
            float real_center_y = CalcCenterPos(max_y, min_y);

            vecCenter = new Vector3(real_center_x, real_center_y, skillChar.GetCurrentSpriteCenter().z);
            zoomfactor = Calczoomfactor(vecCenter.x, right_x);
           
        }

        zoomfactor += add_width;

        _vecCenter = vecCenter;
        _zoomfactor = zoomfactor;
    }

    /// <summary>
    /// 준비->달리기 상태로 이상해졌는데 경고창이 생성될 때 공격 가능한 처리
    /// </summary>
    public bool Check_IgnoreDamage()
    {
        // True once StageManager reports the game has ended.
        if (MonoSingleton<StageManager>.instance.isGameEnd == true)
            return true;

        return false;
    }

    /// <summary>
    /// 디버프 지우기
    /// </summary>
    public void Clear_All_Debuff()
    {
        // Only live player units lose their debuffs.
        foreach (Char charInfo in listLivePlayer)
        {
            if (charInfo == null) continue;

            charInfo.Delete_All_Debuff();
        }
    }

    /// <summary>
    /// 물약 처리
    /// </summary>
    /// <param name="buffChar"></param>
    /// <param name="buffEventValue"></param>
    public void ProcessBuffEndCharacter(Char buffChar, Int32 buffEventValue)
    {
        // Event value 1 reduces HP by the character's full MaxHP; other values do nothing.
        if (buffEventValue == 1)
        {
            buffChar.HP_Decrease(buffChar.MaxHP, false ,false ,false ,0 );
        }
    }

    /// <summary>
    /// 주인아 공격(어둠이 필드 전체캐릭처럼 설정시 사용)
    /// </summary>
    public void SetExceptionTarget(GameObject goException)
    {
        // Clears the current target of every opposing live character aimed at goException. An
        // object of neither tag changes nothing.
        List<Char> lstChar = null;
        if (goException.CompareTag(Char.PlayerTag))
        {
            lstChar = listLiveMonster;
        }
        else if (goException.CompareTag(Char.MonsterTag))
        {
            lstChar = listLivePlayer;
        }

        if (lstChar == null)
            return;

        foreach (Char charInfo in lstChar)
        {
            if (charInfo.Target == null)
                continue;

            if (charInfo.Target.gameObject == goException)
                charInfo.Target = null;
        }
    }

    /// <summary>
    /// FUNCTION_Play_VictroyMotion // 승리!!! 모션 플레이
    /// </summary>
    /// <returns></returns>
    public void Play_VictroyMotion()
    {
        // Non-dead, non-summoned live players play the victory motion.
        foreach (Char charInfo in listLivePlayer)
        {
            if (charInfo.bIsDeadState())
                continue;

            if (charInfo.IsSummonedChar)
                continue;

            charInfo.ChangeCharState(Char.STATE_TYPE.Victoy, Char.STATE_TYPE_SUB.None);
        }
        
    }
     #endregion



    // CS(ClientSim)에서 사용하는 체크섬.
    // BrivaFenClient.cs에 구현해 놓은게 있지만 경로가 번거로워서 별도로 만들었다.
    #region GV 체크
    public void Add_Damage_CheckList(BrivaFen.TInGame_CheckValue dmgValue)
    {
        lstCheckValue.Add(dmgValue);
    }

    public void Add_Damage_CheckList()
    {
    }

    public List<BrivaFen.TInGame_CheckValue> Get_Damage_CheckList()
    {
        return lstCheckValue;
    }

    public void Verify_Damage_CheckList(BrivaFen.TInGame_CheckValue dmgValue)
    {
        // Each item is compared with a fixed entry chosen by its type: types 0, 1, 4, 5, 2, 3, 6
        // and 7 map to indices 0 through 7 in that order, and a value above that entry logs an
        // error. lstCheck must reach the mapped index, up to 7; nothing is thrown or returned.
        int tmpCnt = dmgValue.lstCheck.Count;
        BrivaFen.TCheckValue item;
        for (int iIDX = 0; iIDX < tmpCnt; iIDX++)
        {
            item = dmgValue.lstCheck[iIDX];

            // 00.공격 데미지 01.마법 데미지 04.자해 데미지 05.지속 뎀
            if (item.byType == 0)
            {
                if (item.iValue > dmgValue.lstCheck[0].iValue)
                { SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Verify_Damage_CheckList Error1!!!\n"); }
            }
            if (item.byType == 1)
            {
                if (item.iValue > dmgValue.lstCheck[1].iValue)
                { SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Verify_Damage_CheckList Error2!!!\n"); }
            }
            if (item.byType == 4)
            {
                if (item.iValue > dmgValue.lstCheck[2].iValue)
                { SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Verify_Damage_CheckList Error3!!!\n"); }
            }
            if (item.byType == 5)
            {
                if (item.iValue > dmgValue.lstCheck[3].iValue)
                { SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Verify_Damage_CheckList Error4!!!\n"); }
            }

            // 02.힐량 03.마법힐
            if (item.byType == 2)
            {
                if (item.iValue > dmgValue.lstCheck[4].iValue)
                {
                    SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Verify_Damage_CheckList Error5!!!\n");

                }
            }
            if (item.byType == 3)
            {
                if (item.iValue > dmgValue.lstCheck[5].iValue)
                {

                    SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Verify_Damage_CheckList Error6!!!\n");
                }
            }

            // 06.받은 데미지 07.사용한 마나
            if (item.byType == 6)
            {
                if (item.iValue > dmgValue.lstCheck[6].iValue)
                { SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Verify_Damage_CheckList Error7!!!\n"); }
            }
            if (item.byType == 7)
            {
                if (item.iValue > dmgValue.lstCheck[7].iValue)
                { SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Verify_Damage_CheckList Error8!!!\n"); }
            }
        }
    }

    public void Clear_Damage_CheckList()
    {
        lstCheckValue.Clear();
    }

        #endregion

    #region Game Win&Lose

    /// <summary>
    /// 이동코루틴..
    /// </summary>
    private IEnumerator Move_StageClear()
    {
        // Waits out any in-game pause before moving anyone.
        while( MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause )
        {
            yield return new WaitForEndOfFrame();
        }

        // Sorts players left to right so they keep their on-screen order as they line up.
        listLivePlayer.Sort((Char left, Char right) =>
        {
            if (left == null) return -1;
            if (right == null) return -1;

            var vPosition = new Func<Char, float>(obj => obj.cachingTR.position.x);

            return vPosition(left).CompareTo(vPosition(right)) * 1;
        });

        Vector3 vecTempPos = Vector3.zero;

        vecTempPos.x = MonoSingleton<StageManager>.instance.Get_CurrRoundStartPosX();  vecTempPos.y = -40f; vecTempPos.z = -40f;

        int iSpaceWidth = 200;
        // Centers the line on the 1280-wide stage with 200 between units. Three players give a
        // start of 240, and since x grows before each placement they go to round start + 440, 640
        // and 840.
        int iStartPosX = (1280 - listLivePlayer.Count * iSpaceWidth) / 2 - 100;
        vecTempPos.x += iStartPosX;
        for (int playeIndex = 0; playeIndex < listLivePlayer.Count; playeIndex++)
        {
            vecTempPos.x += iSpaceWidth;

            listLivePlayer[playeIndex].Set_MoveNextPos(ref vecTempPos);
            listLivePlayer[playeIndex].ChangeCharState(Char.STATE_TYPE.Move, Char.STATE_TYPE_SUB.None);
        }

        // Victory Motion
        yield return new WaitForSeconds(2f);
        Play_VictroyMotion();
    }

    /// <summary>
    /// 게임 종료시 함수로 넘어옴
    /// </summary>
    /// <param name="bWin"></param>
    public void OnGameEnd(bool bWin)
    {
        // Stops this manager's invokes and coroutines first; Move_StageClear is started after this
        // point, so it survives.
        NotifyInGameFinished();

        Add_Damage_CheckList();

        #region 게임종료직전 마지막으로 DPS정보 계산(통계 DIC에 넣기)
        Add_Character_DamageInfo();

        #endregion; 게임종료직전 마지막으로 DPS정보 계산(통계 DIC에 넣기)


        DelSkillMotionPlayerALL_Unconditional();//종료전 스킬모션 처리 미리..

        DeleteAllActiveSkills();//스킬 모션 취소상태 로딩스팟 방지


        Clear_Damage_CheckList();


        // ep2 cut scene 검토.
        MonoSingleton<BattleCryEfxMgr>.instance.OnGameEnd();

        if (bWin == true)
        {
            // On a win, the stage buffs, round start flags and triggers are reset before the next
            // round.
            listStageBuffList.Clear();
            Clear_RoundStartPos_UseFlag();
            MonoSingleton<TriggerManager>.instance.Init_Trigger();


            List<Char> lstRemainChar = new List<Char>();

            foreach ( Char charInfo in listLivePlayer)
            {
                if (charInfo == null)
                {
                    continue;
                }

                // Units for which OnGameWin returns true are hidden and taken out of the live
                // player list; the rest stay listed and walk into formation.
                if (charInfo.OnGameWin() == true)
                {
                    charInfo.SetActive(false);
                    lstRemainChar.Add(charInfo);
                }
            }

            // 나중엔 살아서 돌아갈 놈들을 저기다가 넣어준다..
            foreach (Char charInfo in lstRemainChar)
                listLivePlayer.Remove(charInfo);

            lstRemainChar.Clear();

            MonoSingleton<SkillManager>.instance.Hide_SkillObject();

            ReturnReusableEffectAll();

            StartCoroutine(Move_StageClear());
            Debug.LogWarningFormat("CharManager.instance.OnGameEnd()\n" );

        }
    }

    public void NotifyInGameFinished()
    {
        CancelInvoke();
        StopAllCoroutines();
    }

    /// <summary>
    /// 활성화된 캐릭터들에게 공격 딜레이를 적용한다....
    /// </summary>
    public void ApplyAttackDelayTime()
    {
        // The count is read once; each listed, active character restarts its attack delay.
        int nTotalOrigIndex = listLiveCharacterInStage.Count;
        for(int i = 0; i < nTotalOrigIndex; i++)
        {
            Char charInfo = listLiveCharacterInStage[i];

            if (charInfo == null) continue;

            if (charInfo.activeSelf == false) continue;

            charInfo.StartAttackDelay();
        }
    }

    #endregion





    #region First 소환


    /// <summary>
    /// 1루프 첫 시작때 플레이어 애니메이션에 넣어주기위해 리스트에 짬통식으로 넣어버림..
    /// 이 리스트의 활용은 get entity 함수를 제외하고 실제 반영코드는 아직 지목하기 어려움...
    /// 이 리스트는 어차피 업정을 넘나들지 않기 때문에 더이상 실 사용 여부는 중요하지 않은듯.
    /// </summary>
    public void Add_BattleCrySimulation_CardPlayer(Char charCardPlayer)
    {
        Debug.Log("만들어진 플레이어 카드 캐릭터 정보 저장");
        // Simulated battle cry cards join the card list and get triggers without being listed
        // live.
        playerCardList.Add(charCardPlayer);
        Add_TriggerInfo(charCardPlayer);
    }


    /// <summary>
    /// 1루프 첫 시작때 몬스터 애니메이션에 넣어주기위해 리스트에 짬통식으로 넣어버림..
    /// 이 리스트의 활용은 get entity 함수를 제외하고 실제 반영코드는 아직 지목하기 어려움...
    /// 이 리스트는 어차피 업정을 넘나들지 않기 때문에 더이상 실 사용 여부는 중요하지 않은듯.
    /// </summary>
    public void Add_BattleCrySimulation_CardMonster(Char charCardMob)
    {
        Debug.Log("몬스터 카드 캐릭터 정보 저장");
        monsterCardList.Add(charCardMob);
        Add_TriggerInfo(charCardMob);
    }

    #endregion

    public void SetUserPause()
    {
        foreach (Char charInfo in listLiveCharacterInStage)
        {
            if (charInfo == null)
                continue;

            charInfo.SetUserPause();
        }
    }

    public void SetUserResume()
    {
        foreach (Char charInfo in listLiveCharacterInStage)
        {
            if (charInfo == null)
                continue;

            charInfo.SetUserResume();
        }
    }

    public void ReturnReusableEffectAll()
    {
        foreach (Char charInfo in listLiveCharacterInStage)
        {
            if (charInfo == null)
                continue;

            charInfo.ReturnReusableEffectAll();
        }
    }
}
#endregion
