using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 스킬오브젝트의 처리 방식을 구분하는 매니저
/// </summary>
public class SkillObjectPauseManager : MonoSingleton<SkillObjectPauseManager>
{
    /// <summary>
    /// Fired at most once: CallDelegateFunction clears it after invoking.
    /// </summary>
    public deleCallBackFunction deleNeedDefaultLayerSkillObject;

    // 일시 정지 기능을 가진 스킬 오브젝트들을 캐릭터별로 저장
    //key : 스킬 오브젝트가 위치한 게임 오브젝트의 해시 번호(복수의 쉴드 대비),  value : 해당 go에 등록된 일시정지 스킬오브젝트들의 고유번호
    protected Dictionary<int, Dictionary<SkillObject, int>> dicPauseSkillObject = new Dictionary<int, Dictionary<SkillObject, int>>();

    // 스킬 사용자 캐릭터 목록, key : 스킬 사용자 go, value : 사용한 스킬의 게임 컨텐츠 사용 번호
    protected Dictionary<GameObject, List<int>> dicUseSkillMyChar_SkillObject = new Dictionary<GameObject, List<int>>();


    /// <summary>
    /// Load and UnLoad both drop all registrations and the pending callback, so nothing carries
    /// over between scenes.
    /// </summary>
    public override void Load()
    {
        base.Load();

        dicPauseSkillObject.Clear();
        dicUseSkillMyChar_SkillObject.Clear();
        deleNeedDefaultLayerSkillObject = null;
    }

    public override void UnLoad()
    {
        dicPauseSkillObject.Clear();
        dicUseSkillMyChar_SkillObject.Clear();
        deleNeedDefaultLayerSkillObject = null;

        base.UnLoad();
    }


    protected override void OnDestroy()
    {
        // Set to null after destroy; any later call on this instance would throw.
        dicPauseSkillObject = null;
        dicUseSkillMyChar_SkillObject = null;

        base.OnDestroy();
    }

    /// <summary>
    /// 주인공 캐릭터가 스킬 오브젝트에 의해 정지 처리를 했을 때 일시정지 처리할 콜백 함수 실행 함수
    /// </summary>
    public void CallDelegateFunction()
    {
        if (null != deleNeedDefaultLayerSkillObject)
        {
            deleNeedDefaultLayerSkillObject();
            // Cleared after the call so a second CallDelegateFunction does nothing until a new
            // callback is assigned.
            deleNeedDefaultLayerSkillObject = null;
        }
    }

    /// <summary>
    /// 씬에 최초 사용된 스킬 오브젝트 정보 생성에 따른 곡 관리를 맡은 스킬 오브젝트 체크
    /// </summary>
    /// <param name="castGO">cast 해준 대상 객체</param>
    /// <param name="skillObject">일시정지를 수행할 스킬의 오브젝트</param>
    public void AddPauseSkillCheck(GameObject castGO, SkillObject skillObject)
    {
        if ((null == castGO) || (null == skillObject)) { return; }
        // Skill objects named "Empty" are never registered for pause.
        if (skillObject.name.Equals("Empty")) { return; }

        if (!dicPauseSkillObject.ContainsKey(castGO.GetHashCode()))
        {
            dicPauseSkillObject.Add(castGO.GetHashCode(), new Dictionary<SkillObject, int>());
        }
        // A skill object is stored once per cast object; repeat adds are ignored.
        if (!dicPauseSkillObject[castGO.GetHashCode()].ContainsKey(skillObject))
            dicPauseSkillObject[castGO.GetHashCode()].Add(skillObject, skillObject.iSkillNumber);

    }

    /// <summary>
    /// 스킬 상태 해제에 따른 관리 대상의 스킬 처리
    /// </summary>
    /// <param name="castGO">cast 해준 대상 객체</param>
    /// <param name="skillObject">일시정지를 수행할 스킬의 오브젝트</param>
    public void DelPauseSkillCheck(GameObject castGO, SkillObject skillObject)
    {
        // A null skillObject is not guarded here and would throw in ContainsKey. Outer entries
        // stay even when emptied.
        if (null == castGO) { return; }

        if (dicPauseSkillObject.ContainsKey(castGO.GetHashCode()) && dicPauseSkillObject[castGO.GetHashCode()].ContainsKey(skillObject))
            dicPauseSkillObject[castGO.GetHashCode()].Remove(skillObject);

    }

    /// <summary>
    /// 스킬 중지 : 내 캐릭터가 특정한 행동 하에서 일시정지 처리를 하도록 스킬 애니메이터 정지 처리
    /// 이벤트 등을 통한 특수 처리 - 뮤타리아 무장해제 스킬오브젝트5, 킬리아법서5오브젝트 등
    /// </summary>
    /// <param name="hashChar">이벤트를 발생시킨 주인공 객체의 인스턴스 식별자</param>
    public void PauseAllSkill(int hashChar)
    {
        Dictionary<int, Dictionary<SkillObject, int>>.Enumerator enumerator_dic_1st = dicPauseSkillObject.GetEnumerator();

        while (enumerator_dic_1st.MoveNext())
        {
            KeyValuePair<int, Dictionary<SkillObject, int>> pair_dic_1st = enumerator_dic_1st.Current;

            Dictionary<SkillObject, int> dicStep2 = pair_dic_1st.Value;

            Dictionary<SkillObject, int>.Enumerator enumerator_dic_2nd = dicStep2.GetEnumerator();

            while (enumerator_dic_2nd.MoveNext())
            {
                SkillObject getObject = enumerator_dic_2nd.Current.Key;

                // Every registered skill object is paused regardless of its cast object; hashChar
                // is passed on to each one.
                getObject.SetSkillPause(hashChar);
            }
        }
    }

    /// <summary>
    /// 스킬 재시작
    /// </summary>
    public void ResumeAllSkill()
    {
        Dictionary<int, Dictionary<SkillObject, int>>.Enumerator enumerator_dic_1st = dicPauseSkillObject.GetEnumerator();

        while (enumerator_dic_1st.MoveNext())
        {
            KeyValuePair<int, Dictionary<SkillObject, int>> pair_dic_1st = enumerator_dic_1st.Current;

            Dictionary<SkillObject, int> dicStep2 = pair_dic_1st.Value;

            Dictionary<SkillObject, int>.Enumerator enumerator_dic_2nd = dicStep2.GetEnumerator();

            while (enumerator_dic_2nd.MoveNext())
            {
                SkillObject getObject = enumerator_dic_2nd.Current.Key;

                getObject.SetResumePause();
            }
        }
    }

    /// <summary>
    /// 스킬 사용자 list에 추가
    /// </summary>
    /// <param name="castGO">cast 해준 대상 객체</param>
    /// <param name="skill_Index">스킬 사용자로 추가할 스킬 번호</param>    
    public void AddSkillUsePlayer(GameObject castGO, int skill_Index)
    {
        // castGO must not be null, as Dictionary rejects null keys. Duplicate skill indexes are
        // kept in the list.
        if (!dicUseSkillMyChar_SkillObject.ContainsKey(castGO)) { dicUseSkillMyChar_SkillObject.Add(castGO, new List<int>()); }
        dicUseSkillMyChar_SkillObject[castGO].Add(skill_Index);
    }

    /// <summary>
    /// 사용한 캐릭터들을 검사해 내 캐릭터에 대한 일시정지 상태를 해제해 주는 함수
    /// </summary>  
    public void ResetAllUserState()
    {
        //일기토 체크
        bool isGameModeRandom = MonoSingleton<Info_Manager>.instance.Map.Check_GameMode(Info_Map.EGAME_MODE_TYPE.ARENA, true);
        // Arena mode returns early and leaves every user's pause state as it is.
        if (isGameModeRandom) { return; }

        Char playerChar = null;

        Dictionary<GameObject, List<int>>.Enumerator enumerator = dicUseSkillMyChar_SkillObject.GetEnumerator();
        while (enumerator.MoveNext())
        {
            // Entries whose object has no Char, or whose Char reports IsObjectTag, are skipped.
            // Entries are not removed here.
            playerChar = enumerator.Current.Key.GetComponent<Char>();
            if (null == playerChar)
            {
                continue;
            }

            if (playerChar.IsObjectTag())
            {
                continue;
            }


            if (null != playerChar)
            {
                // Restores normal speed, sort order 0 for the renderer and its effects, and clears
                // the motion flag before the UI release.
                playerChar.Ani_SetPlaySpeed(1);
                playerChar.SetRendererSortingOrder(0);
                MonoSingleton<CharManager>.instance.Change_SkillEffect_SortOrder(playerChar.cachingGO, 0);
                playerChar.ResetSkillPlayMotionFlag();
                ReleaseSkillPauseAnimation(playerChar.Info.UID);
            }
        }
    }

    /// <summary>
    /// 스킬 적용받은 캐릭터들에 대해서 원래대로 복구 시키기
    /// </summary>
    public void ReleaseSkillPauseAnimation(long nUID)
    {
        MonoSingleton<UI_InGameUI_Manager>.instance.OnReleaseSkillPauseAnimation(nUID, 0);
    }


    /// <summary>
    /// 스킬 사용자 list에서 제거
    /// </summary>
    /// <param name="goDelete">제거할 스킬 사용자 객체</param>
    public void DelSkillUsePlayer(GameObject goDelete)
    {
        if (dicUseSkillMyChar_SkillObject.ContainsKey(goDelete))
        {
            dicUseSkillMyChar_SkillObject.Remove(goDelete);
        }
    }


    /// <summary>
    /// 스킬 사용자 list 초기화
    /// </summary>
    public void DelALLSkillUsePlayer()
    {
        dicUseSkillMyChar_SkillObject.Clear();
    }


    /// <summary>
    /// 이벤트 등을 통한 특수 처리 - 뮤타리아 무장해제 스킬오브젝트5 등
    /// </summary>
    /// <param name="castGO">cast 해준 대상 객체</param>
    /// <param name="skillIndex">스킬 테이블의 고유 번호</param>  
    public bool IsNeedChangeLayer(GameObject castGO, int skillIndex)
    {
        if (dicUseSkillMyChar_SkillObject.ContainsKey(castGO))
        {
            List<int> listskillPlayer = dicUseSkillMyChar_SkillObject[castGO];
            if (listskillPlayer.Contains(skillIndex))
            {
                return true;
            }
        }

        return false;
    }
}
