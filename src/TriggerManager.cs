/*
 * Keeps a list of runtime triggers for each owning character and fires them when game events are
 * reported to SetEvent as a numeric kind (iCondition1) plus sub-kinds. TargetSearch picks the
 * first active, ready trigger whose DataKind1 equals the kind. SetEvent turns that trigger's
 * Target into candidate characters drawn from the player and monster registries. For each
 * candidate, SetEvent_Sub runs Check_Trigger's kind-specific Check_Condition method and then the
 * extra rules, and on success PlaySkill makes the owner cast. Create_CharObject, Delete_CharObject
 * and the grave methods keep the registries in step and report their own events, FixedUpdate
 * counts delays down, and InitData must run before any special rule resolves.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Other code reaches the manager through MonoSingleton&lt;TriggerManager&gt;.instance, as
/// PlaySkill itself does when it checks special rules.
/// </summary>
public class TriggerManager : MonoSingleton<TriggerManager> {
    /// <summary>
    /// Rules other than NONE select a TriggerSpecialEvent_Base handler in dicTriggerSpecialEvent.
    /// NONE is never registered there, so triggers carrying it go through the ordinary skill path
    /// in PlaySkill.
    /// </summary>
    public enum eSPECIAL_RULES {
        NONE = 0,//고유 스킬이 아닐때
        GIVE_DAMAGE_TO_SOME_EVENT,
        CREATE_CHAR_SOME_EVENT,
        DELETE_CHAR_SOME_EVENT,
    }

    /// <summary>
    /// Value type: reading it from _DicTriggerListInfo yields a copy, so changes to goTrigger or
    /// bActive last only when the copy is written back. listTrigger is a shared reference, so
    /// changes to its contents reach every copy.
    /// </summary>
    public struct sTriggerListInfo {
        /// <summary>
        /// Owner whose skills a fired trigger casts. It is set to null on deactivation, and
        /// TargetSearch skips entries where it is null.
        /// </summary>
        public Char_Skill_Object goTrigger;
        /// <summary>
        /// Runtime triggers in the order Add_Trigger appended them. TargetSearch hands back a
        /// zero-based position into this list.
        /// </summary>
        public List<Info_Trigger.RunTime_Trigger> listTrigger;
        /// <summary>
        /// Set by the first Add_Trigger for a character and cleared by both Delete_Trigger
        /// overloads, after which TargetSearch skips the entry.
        /// </summary>
        public bool bActive;
    }

    /// <summary>
    /// Raised by Create_CharObject for each tagged registration and lowered by Delete_CharObject,
    /// never below zero. A character registered twice raises the count twice while its dictionary
    /// slot is only overwritten.
    /// </summary>
    int PlayerListCount = 0;
    int MonsterListCount = 0;
    /// <summary>
    /// When false, FixedUpdate stops counting delays down and SetEvent returns false before
    /// searching.
    /// </summary>
    public bool bUseTrigger = true;

    /// <summary>
    /// Trigger lists keyed by owning character. Add_Trigger creates them, Delete_CharObject removes
    /// one, and Clear_TriggerListObject empties them all.
    /// </summary>
    Dictionary<Char, sTriggerListInfo> _DicTriggerListInfo = new Dictionary<Char, sTriggerListInfo>();
    /// <summary>
    /// Living characters on each side, keyed by Unity instance ID. The team and all-target branches
    /// of SetEvent and the counts in Caculation_ObjectCount walk these.
    /// </summary>
    Dictionary<int, Char> lstPlayerObject = new Dictionary<int, Char>();
    Dictionary<int, Char> lstMonsterObject = new Dictionary<int, Char>();
    /// <summary>
    /// Filled only by Init_TriggerSpecialEvent, so it is empty until InitData runs and again after
    /// Clear_TriggerListObject.
    /// </summary>
    Dictionary<eSPECIAL_RULES, TriggerSpecialEvent_Base> dicTriggerSpecialEvent = new Dictionary<eSPECIAL_RULES, TriggerSpecialEvent_Base>();

    //---------------------------------------------
    //
    //---------------------------------------------
    /// <summary>
    /// 고유 스킬인지
    /// </summary>
    /// <param name="rule"></param>
    /// <returns></returns>
    public bool IsTriggerSpecialRules(eSPECIAL_RULES rule) {
        // Returns false for NONE, and for every rule before InitData has registered the handlers.
        // PlaySkill asks this before calling RunTriggerSpecialRules.
        return dicTriggerSpecialEvent.ContainsKey(rule);
    }

    //---------------------------------------------
    //
    //---------------------------------------------
    public void Clear_TriggerListObject() {
        // Every registry is emptied, including the special-rule handlers, which InitData refills
        // afterwards. Lists are cleared before the dictionary so that copies of entries still
        // holding the same list reference see it empty.
        lstPlayerObject.Clear();
        lstMonsterObject.Clear();
        dicTriggerSpecialEvent.Clear();
        ClearRunTimeTrigger();
        _DicTriggerListInfo.Clear();
    }

    public void RunTriggerSpecialRules(UnityEngine.GameObject goHit, UnityEngine.GameObject goAttacker, Info_Trigger.Master_Trigger trigger, params object[] objs) {
        // The dictionary indexer throws KeyNotFoundException for a rule with no handler, so
        // callers check IsTriggerSpecialRules first, as PlaySkill does.
        dicTriggerSpecialEvent[trigger.specialRules].RunSpecialEvent(goHit, goAttacker, trigger, objs);
    }

    //---------------------------------------------
    //
    //---------------------------------------------
    void FixedUpdate() {
        // Subtracts one per fixed step from each positive delay it reads, so delays are measured
        // in fixed steps rather than seconds; a delay of 3 takes three steps to reach 0. A delay
        // at or below zero is not changed, and TargetSearch stops skipping a trigger once its
        // delay is no longer positive.
        if (bUseTrigger) {
            var dicEnum = _DicTriggerListInfo.Values.GetEnumerator();
            while (dicEnum.MoveNext()) {
                sTriggerListInfo tempInfo = dicEnum.Current;
                var listEnum = tempInfo.listTrigger.GetEnumerator();
                while (listEnum.MoveNext()) {
                    var item = listEnum.Current;
                    if (item.fDelayTime > 0) {
                        item.fDelayTime -= 1;
                    }
                }
            }
        }
    }

    //---------------------------------------------
    // Init
    //---------------------------------------------
    public void InitData() {
        // Order matters: Init_Trigger clears dicTriggerSpecialEvent through
        // Clear_TriggerListObject, so registering the handlers first would have them wiped.
        Init_Trigger();
        Init_TriggerSpecialEvent();
    }

    public override void UnLoad() {
        base.UnLoad();
        // After the base unload the manager is reset to empty registries with the special handlers
        // registered again.
        InitData();
    }

    //---------------------------------------------
    // TRIGGER
    //---------------------------------------------
    /// <summary>
    /// OnActive 트리거 처리
    /// </summary>
    /// <param name="Value"></param>
    /// <param name="lstDeleteIndex"></param>
    public void Create_CharObject(Char Value, List<int> lstDeleteIndex) {
        if (Value == null) return;

        int instanceID = Value.GetInstanceID();
        // A character tagged neither player nor monster is not registered on either side, yet the
        // events below still fire for it.
        if (Value.CompareTag(Char.PlayerTag)) {
            PlayerListCount++;
            lstPlayerObject[instanceID] = Value;
        }
        else if (Value.CompareTag(Char.MonsterTag)) {
            MonsterListCount++;
            lstMonsterObject[instanceID] = Value;
        }
        // 캐릭터 생성 시 트리거 처리 (소환시)
        SetEvent(Value, null, 3, 0, 0);
        // Kind 5 is the count check. Sub-kind 1 makes Caculation_ObjectCount count only CARD
        // objects, while sub-kind 2 applies no object-type filter.
        if (Value.CharObjectType == CharManager.CHAR_OBJECT_TYPE.CARD) {
            SetEvent(Value, null, 5, 1, 0);
        }
        else {
            SetEvent(Value, null, 5, 2, 0);
        }

        // Each pass calls Delete_Trigger, which clears and deactivates all of Value's triggers.
        // lstDeleteIndex must be non-null, since its Count is read even when no index is wanted.
        if (lstDeleteIndex.Count >= 1) {
            for (int i = 0; i < lstDeleteIndex.Count; i++) {
                Delete_Trigger(Value, lstDeleteIndex[i]);
            }
        }
    }

    public void Delete_CharObject(Char Value) {
        if (Value == null) return;

        // The destruction event fires while Value is still registered and still owns its triggers,
        // so a trigger on the dying character itself can match. The count event at the end fires
        // after removal, so the count excludes Value.
        int instanceID = Value.GetInstanceID();

        // Counts drop before anything else but stay at zero or above.
        if (Value.CompareTag(Char.PlayerTag)) {
            if (PlayerListCount > 0)
                PlayerListCount--;
        }
        else if (Value.CompareTag(Char.MonsterTag)) {
            if (MonsterListCount > 0)
                MonsterListCount--;
        }

        // 캐릭터 파괴 시 트리거 처리
        SetEvent(Value, null, 3, 1, 0);

        // Trigger를 제거
        if (_DicTriggerListInfo.ContainsKey(Value)) {
            // The entry is a copy, so nulling goTrigger and bActive only matters until Remove. The
            // list Clear goes through the shared reference and empties it for any other holder of
            // that list.
            var value = _DicTriggerListInfo[Value];
            value.goTrigger = null;
            value.bActive = false;
            value.listTrigger.Clear();
            _DicTriggerListInfo.Remove(Value);
        }

        // 제거
        if (Value.CompareTag(Char.PlayerTag)) {
            if (PlayerListCount>= 0) {
                if(lstPlayerObject.ContainsKey(instanceID)){
                    lstPlayerObject.Remove(instanceID);
                }
            }
        }
        else if (Value.CompareTag(Char.MonsterTag)) {
            if (MonsterListCount >= 0) {
                if (lstMonsterObject.ContainsKey(instanceID)) {
                    lstMonsterObject.Remove(instanceID);
                }
            }
        }
        // 파괴 이벤트 제거 후 타입별 처리
        if (Value.CharObjectType == CharManager.CHAR_OBJECT_TYPE.CARD) {
            SetEvent(Value, null, 5, 1, 0);
        }
        else {
            SetEvent(Value, null, 5, 2, 0);
        }
    }

    /// <summary>
    /// Fires kind 13 twice: sub-kind 0 for creation, then 2 for a grave change.
    /// Check_Condition_TombStone_Event reads the sub-kind, and Check_Trigger_AddRules waives the
    /// buff rules for this kind.
    /// </summary>
    public void Create_GraveObject(Char goValue) {
        // 무덤 생성
        SetEvent(goValue, null, 13, 0, 0);
        SetEvent(goValue, null, 13, 2, 0);
    }

    /// <summary>
    /// Destruction uses sub-kind 1, followed by the same change sub-kind 2 as creation.
    /// </summary>
    public void Delete_GraveObject(Char goValue) {
        // 무덤처리
        SetEvent(goValue, null, 13, 1, 0);
        SetEvent(goValue, null, 13, 2, 0);
    }

    //---------------------------------------------
    // Init
    //---------------------------------------------
    public void Init_Trigger() {
        Clear_TriggerListObject();

        var dicEnum = _DicTriggerListInfo.Values.GetEnumerator();
        while (dicEnum.MoveNext()) {
            var value = dicEnum.Current;
            value.goTrigger = null;
            value.bActive = false;
            value.listTrigger.Clear();
        }

        // Counters restart at zero to match the emptied registries.
        PlayerListCount = 0;
        MonsterListCount = 0;
    }
    /// <summary>
    /// 특수 이벤트 class생성 - 데이터 참조를 위해서는 sscript에서 안되므로 활용시 class화해서 참조하기로함.
    /// </summary>
    void Init_TriggerSpecialEvent() {
        // Clear is needed because Dictionary.Add throws on a key already present, which a second
        // InitData call would otherwise hit.
        dicTriggerSpecialEvent.Clear();
        // One handler instance per rule, shared by every trigger carrying that rule.
        dicTriggerSpecialEvent.Add(eSPECIAL_RULES.GIVE_DAMAGE_TO_SOME_EVENT, new TriggerSpecialEvent_GiveDamageToSomeEvent());
        dicTriggerSpecialEvent.Add(eSPECIAL_RULES.CREATE_CHAR_SOME_EVENT, new TriggerSpecialEvent_CreateCharSomeEvent());
        dicTriggerSpecialEvent.Add(eSPECIAL_RULES.DELETE_CHAR_SOME_EVENT, new TriggerSpecialEvent_DeleteCharSomeEvent());
    }

    //---------------------------------------------
    //
    //---------------------------------------------
    public int Add_Trigger(Char Value, int iTriggerID) {
        // 실제로는 Int를 StringHash로 바꾼 값이다. 그렇기 때문에 일반 문자로 넣어줄 시 에러가 발생할 수 있습니다.
        int iReturn = -1;

        // A non-positive ID adds nothing and returns 0. Any other ID returns the list length after
        // adding, so a character's first trigger returns 1 and its second returns 2.
        if (iTriggerID <= 0)
            return 0;

        // An existing entry keeps its bActive and goTrigger as they are, so triggers appended to
        // an entry deactivated by Delete_Trigger are still skipped by TargetSearch. Duplicate
        // trigger IDs are appended as separate runtime triggers.
        if (_DicTriggerListInfo.ContainsKey(Value)) {
            // 이미 존재하면 Trigger만 추출해서 더해준다.
            var triggerInfo = MonoSingleton<Info_Manager>.instance.Trigger.GetTriggerInfo(iTriggerID);

            var addTrigger = new Info_Trigger.RunTime_Trigger(triggerInfo);
            // A zero delay makes the new trigger eligible on the next matching event.
            addTrigger.fDelayTime = 0;

            // 동일한 Key는 Add로 들어갈 수 없다. 
            _DicTriggerListInfo[Value].listTrigger.Add(addTrigger);
            iReturn = _DicTriggerListInfo[Value].listTrigger.Count;
        }
        else {
            // 트리거 존재 없음
            // Deck Data Index or card PID로 관리
            sTriggerListInfo addTriggerList;
            addTriggerList = new sTriggerListInfo();
            addTriggerList.listTrigger = new List<Info_Trigger.RunTime_Trigger>();

            var triggerInfo = MonoSingleton<Info_Manager>.instance.Trigger.GetTriggerInfo(iTriggerID);

            var addTrigger = new Info_Trigger.RunTime_Trigger(triggerInfo);
            addTrigger.fDelayTime = 0;

            // A new entry starts active and owned by Value.
            addTriggerList.bActive = true;
            addTriggerList.goTrigger = Value;
            addTriggerList.listTrigger.Add(addTrigger);
            iReturn = addTriggerList.listTrigger.Count;

            // Add throws if Value is already a key; the ContainsKey branch above keeps this path
            // to new keys only.
            _DicTriggerListInfo.Add(Value, addTriggerList);
        }

        return iReturn;
    }

    /// <summary>
    /// 트리거 제거
    /// </summary>
    /// <param name="goValue"></param>
    /// <param name="iTriggerIndex"></param>
    public void Delete_Trigger(Char goValue, int iTriggerIndex) {
        // Clears the list and deactivates the whole entry. The write-back at the end is needed
        // because TryGetValue returns a copy of the struct.
        sTriggerListInfo tempInfo;
        if(_DicTriggerListInfo.TryGetValue(goValue,out tempInfo)) {
            tempInfo.goTrigger = null;
            tempInfo.bActive = false;
            tempInfo.listTrigger.Clear();
            _DicTriggerListInfo[goValue] = tempInfo;
        }
    }

    /// <summary>
    /// 트리거 제거
    /// </summary>
    /// <param name="goValue"></param>
    public void Delete_Trigger(Char goValue) {
        // Deactivates without clearing, so TargetSearch skips the entry while its runtime triggers
        // stay stored. The write-back is needed for the same copy reason as the overload above.
        sTriggerListInfo tempInfo;
        if (_DicTriggerListInfo.TryGetValue(goValue, out tempInfo)) {
            tempInfo.goTrigger = null;
            tempInfo.bActive = false;
            _DicTriggerListInfo[goValue] = tempInfo;
        }
    }

    /// <summary>
    /// Returns the position, in dictionary enumeration order, of the first entry whose owner has
    /// goValue's instance ID, or -1. Deactivated entries still take a position.
    /// Check_Condition_StatChange uses only found versus -1, and goValue must be non-null once any
    /// entry has an owner.
    /// </summary>
    private int FindTriggerInfo(Char goValue) {
        int i = 0;
        var dicEnum = _DicTriggerListInfo.Values.GetEnumerator();
        while (dicEnum.MoveNext()) {
            var value = dicEnum.Current;
            if (value.goTrigger != null) {
                if (value.goTrigger.GetInstanceID() == goValue.GetInstanceID()) {
                    return i;
                }
            }

            i++;
        }

        return -1;
    }

    //---------------------------------------------
    //
    //---------------------------------------------
    private void ClearRunTimeTrigger() {
        // Current is a struct copy, but listTrigger is a shared reference, so Clear empties the
        // stored list itself.
        var dicEnum = _DicTriggerListInfo.Values.GetEnumerator();
        while (dicEnum.MoveNext())
            dicEnum.Current.listTrigger.Clear();
    }

    /// <summary>
    /// Scans entries in dictionary order and returns at the first match, so at most one trigger is
    /// chosen per SetEvent call. Example: a list [A delayed 2, B with DataKind1 5, C with DataKind1
    /// 3] and iCondition1 3 skips A and B and returns C's Target with triggercount 2, C's own
    /// index.
    /// </summary>
    private Info_Trigger.eTriggerMainTarget TargetSearch(Def.E_ATTRIBUTE attrType, Info_Char.E_LOAD_TYPE eventerType, int iCondition1, int iCondition2, out sTriggerListInfo info, out int triggercount) {
        var dicEnum = _DicTriggerListInfo.Values.GetEnumerator();
        while (dicEnum.MoveNext()) {
            // Reset for each entry so the count indexes the matching entry's own list.
            triggercount = 0;
            info = dicEnum.Current;
            if (info.bActive == false) {
                continue;
            }

            if (info.goTrigger == null) {
                continue;
            }

            var listEnum = info.listTrigger.GetEnumerator();
            while (listEnum.MoveNext()) {
                var value = listEnum.Current;
                if (value.fDelayTime > 0f) {
                    triggercount++;
                    continue;
                }

                if (value.iUseCount == 0) {
                    triggercount++;
                    continue;
                }

                // 조건에 매칭
                if (value.masterRef.DetailTargetCardType.AttrType != Def.E_ATTRIBUTE.NONE && value.masterRef.DetailTargetCardType.AttrType != attrType) {
                    triggercount++;
                    continue;
                }
                if (value.masterRef.DataKind1 == iCondition1) {
                    // Target is stored as an integer and converted to the enum here. The
                    // Check_Condition methods read the same integer Target directly.
                    return (Info_Trigger.eTriggerMainTarget)Enum.ToObject(typeof(Info_Trigger.eTriggerMainTarget), value.masterRef.Target);
                }
                // triggercount is handed back to SetEvent and later used as the list index in
                // SetEvent_Sub, so it counts every trigger passed over before the match, whether
                // filtered out or failing the DataKind1 match.
                triggercount++;
            }
        }

        // No match yields a default struct with a null goTrigger, which SetEvent treats as nothing
        // to fire.
        info = new sTriggerListInfo();
        triggercount = 0;
        return Info_Trigger.eTriggerMainTarget.NONE;
    }

    /// <summary>
    /// 트리거 발동
    /// Condition1, Condition2, Condition3 , 2번변수로 들어오는경우중 Char로 던져준다.
    /// </summary>
    /// <param name="goEvent"></param>
    /// <param name="goEvent2"></param>
    /// <param name="iCondition1"></param>
    /// <param name="iCondition2"></param>
    /// <param name="iCondition3"></param>
    /// <returns></returns>
    public bool SetEvent(Char goEvent, Char goEvent2, int iCondition1, int iCondition2, int iCondition3, params object[] paramDatas) {
        if (goEvent == null) {
            return false;
        }

        var isPlay = false;
        if (bUseTrigger == false) {
            return false;
        }

        sTriggerListInfo checkedTriggerListInfo;
        int iCurrentTriggerCount;
        Info_Char.E_LOAD_TYPE eventLoadType = goEvent.charLoadType; 
        var attrType = goEvent.GetAttribute();
        // The attribute of the event character filters out triggers whose DetailTargetCardType
        // names a different attribute.
        Info_Trigger.eTriggerMainTarget target = TargetSearch(attrType, eventLoadType, iCondition1, iCondition2,out checkedTriggerListInfo,out iCurrentTriggerCount);

        // No ready trigger matched this event kind.
        if (checkedTriggerListInfo.goTrigger == null) {
            return false;
        }

        // 타겟의 조건 판별이 끝남
        if (Info_Trigger.eTriggerMainTarget.SELF == target) {
            // Fires only when the event character is the trigger's owner. The owner is then both
            // caster and candidate.
            if (goEvent.GetInstanceID() == checkedTriggerListInfo.goTrigger.GetInstanceID()) {
                isPlay = SetEvent_Sub(goEvent, goEvent2, checkedTriggerListInfo.goTrigger.GetChar(), checkedTriggerListInfo, iCurrentTriggerCount, iCondition1, iCondition2, iCondition3, paramDatas);
               }
        }
        else {
            // Sides are judged from the owner's tag: a player-tagged owner treats players as its
            // side and monsters as the other.
            string checkedTriggerTag = checkedTriggerListInfo.goTrigger.tag;

            // 다른 조건이 달린 부분들 체크 Caster, Target,
            if (target == Info_Trigger.eTriggerMainTarget.MY_SUMMONER) {
                // The event character itself must be a summoner on the owner's side, and it
                // becomes the only candidate.
                string tag;
                if (Char.IsPlayerTag(checkedTriggerTag)) {
                    tag = Char.PlayerTag;
                }
                else {
                    tag = Char.MonsterTag;
                }

                if (goEvent.CompareTag(tag)) {
                    if (goEvent == null) {
                        return false;
                    }

                    if (goEvent.CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER) {
                        isPlay = SetEvent_Sub(goEvent, goEvent2, goEvent, checkedTriggerListInfo, iCurrentTriggerCount, iCondition1, iCondition2, iCondition3, paramDatas);
                     }
                }
            }
            else if (target == Info_Trigger.eTriggerMainTarget.OTHER_SUMMONER) {
                // Mirror of the case above for a summoner on the side opposite the owner.
                string tag;
                if (Char.IsPlayerTag(checkedTriggerTag)) {
                    tag = Char.MonsterTag;
                }
                else {
                    tag = Char.PlayerTag;
                }

                if (goEvent.CompareTag(tag)) {
                    if (goEvent == null) {
                        return false;
                    }

                    if (goEvent.CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER) {
                        isPlay = SetEvent_Sub(goEvent, goEvent2, goEvent, checkedTriggerListInfo, iCurrentTriggerCount, iCondition1, iCondition2, iCondition3, paramDatas);
                     }
                }
            }
            else if (target == Info_Trigger.eTriggerMainTarget.MY_TEAM || target == Info_Trigger.eTriggerMainTarget.MY_TEAM_CARD) {
                // 태그 별도로 찾기
                if (Char.IsPlayerTag(checkedTriggerTag)) {
                    // Every non-null player is a candidate, and for MY_TEAM_CARD only CARD objects
                    // are. isPlay is overwritten for each candidate, so the result reports only
                    // the last one visited.
                    var cur = lstPlayerObject.GetEnumerator();
                    try {
                        while (cur.MoveNext()) {
                            var item = cur.Current;
                            if (item.Value != null) {
                                if (target == Info_Trigger.eTriggerMainTarget.MY_TEAM_CARD) {
                                    if (item.Value.CharObjectType != CharManager.CHAR_OBJECT_TYPE.CARD)
                                        continue;
                                }

                                isPlay = SetEvent_Sub(goEvent, goEvent2, item.Value,checkedTriggerListInfo,iCurrentTriggerCount, iCondition1, iCondition2, iCondition3, paramDatas);
                            }
                        }
                    } catch (Exception ex) {
                        // An exception from any candidate ends the walk here and is logged,
                        // including the one raised when the dictionary changes during enumeration.
                        // Members not yet visited are skipped, and isPlay keeps its last value.
                        Debug.LogError(ex);
                    }
                }
                else {
                    // Monster-owned triggers walk the monster registry.
                    Dictionary<int, Char>.Enumerator cur = lstMonsterObject.GetEnumerator();
                    try {
                        while (cur.MoveNext()) {
                            var item = cur.Current;
                            if (item.Value != null) {
                                isPlay = SetEvent_Sub(goEvent, goEvent2, item.Value, checkedTriggerListInfo, iCurrentTriggerCount, iCondition1, iCondition2, iCondition3, paramDatas);
                             }
                        }
                    } catch (Exception ex) {
                        Debug.LogError(ex);
                    }
                }
            }
            else if (target == Info_Trigger.eTriggerMainTarget.ENEMY_TEAM || target == Info_Trigger.eTriggerMainTarget.ENEMY_TEAM_CARD) {
                if (Char.IsPlayerTag(checkedTriggerTag)) {
                    // The other side of a player-owned trigger is the monster registry, and
                    // ENEMY_TEAM_CARD limits it to CARD objects.
                    Dictionary<int, Char>.Enumerator cur = lstMonsterObject.GetEnumerator();
                    try {
                        while (cur.MoveNext()) {
                            var item = cur.Current;
                            if (item.Value != null) {
                                if (target == Info_Trigger.eTriggerMainTarget.ENEMY_TEAM_CARD) {
                                    if (item.Value.CharObjectType != CharManager.CHAR_OBJECT_TYPE.CARD)
                                        continue;
                                }

                                isPlay = SetEvent_Sub(goEvent, goEvent2, item.Value, checkedTriggerListInfo, iCurrentTriggerCount, iCondition1, iCondition2, iCondition3, paramDatas);

                            }
                        }
                } catch (Exception ex) {
                    Debug.LogError(ex);
                }
                }
                else {
                    // The other side of a monster-owned trigger is the player registry.
                    Dictionary<int, Char>.Enumerator cur = lstPlayerObject.GetEnumerator();
                    try {
                        while (cur.MoveNext()) {
                            var item = cur.Current;
                            if (item.Value != null) {
                                isPlay = SetEvent_Sub(goEvent, goEvent2, item.Value, checkedTriggerListInfo, iCurrentTriggerCount, iCondition1, iCondition2, iCondition3, paramDatas);
                             }
                        }
                    } catch (Exception ex) {
                        Debug.LogError(ex);
                    }
                }
            }
            else if (target == Info_Trigger.eTriggerMainTarget.TARGET_ALL || target == Info_Trigger.eTriggerMainTarget.TARGET_ALL_CARD) {
                // Players are walked first, then monsters. Each walk has its own try, so an
                // exception in the first does not stop the second.
                Dictionary<int, Char>.Enumerator cur = lstPlayerObject.GetEnumerator();
                try {
                    while (cur.MoveNext()) {
                        var item = cur.Current;
                        if (item.Value != null) {
                            if (target == Info_Trigger.eTriggerMainTarget.TARGET_ALL_CARD) {
                                if (item.Value.CharObjectType != CharManager.CHAR_OBJECT_TYPE.CARD)
                                    continue;
                            }

                            isPlay = SetEvent_Sub(goEvent, goEvent2, item.Value, checkedTriggerListInfo, iCurrentTriggerCount, iCondition1, iCondition2, iCondition3, paramDatas);
                        }
                    }
            } catch (Exception ex) {
                Debug.LogError(ex);
            }

            // The same enumerator variable is reused for the monster walk.
            cur = lstMonsterObject.GetEnumerator();
                try {
                    while (cur.MoveNext()) {
                        var item = cur.Current;
                        if (item.Value != null) {
                            if (target == Info_Trigger.eTriggerMainTarget.TARGET_ALL_CARD) {
                                if (item.Value.CharObjectType != CharManager.CHAR_OBJECT_TYPE.CARD)
                                    continue;
                            }

                            isPlay = SetEvent_Sub(goEvent, goEvent2, item.Value, checkedTriggerListInfo, iCurrentTriggerCount, iCondition1, iCondition2, iCondition3, paramDatas);

                         }
                    }
            } catch (Exception ex) {
                Debug.LogError(ex);
            }
            }
        }
        // Any other target value, NONE included, reaches here with isPlay false.
        return isPlay;
    }

    private bool SetEvent_Sub(Char goEvent, Char goEvent2, Char goValue1, sTriggerListInfo triggerlistInfo, int iTriggerIndex , int iCondition1, int iCondition2, int iCondition3, params object[] paramDatas) {

        // iTriggerIndex is TargetSearch's zero-based position and must still be valid for this
        // list; an out-of-range index throws ArgumentOutOfRangeException.
        var info = triggerlistInfo.listTrigger[iTriggerIndex];
        // 조건 체크
        bool Is_Play_Sub = false;
        // The cool-down comes from the master table when it knows the trigger ID, else 0, which
        // lets the trigger fire again on the next event.
        float triggerDelayTime = 0f;
        // 딜레이 체크
        if (MonoSingleton<Info_Manager>.instance.Trigger.ContainsTriggerKey(info.masterRef.TriggerID)) {
            triggerDelayTime = MonoSingleton<Info_Manager>.instance.Trigger.GetTriggerInfo(info.masterRef.TriggerID).fDelayTime;
        }

        // Check_Trigger receives the owner as goValue1 and the candidate as goValue2. Both checks
        // must pass before any use count or delay is touched.
        if (Check_Trigger(goEvent, goEvent2, triggerlistInfo.goTrigger.GetChar(), goValue1, info, iCondition1, iCondition2, iCondition3)) {
            if (Check_Trigger_AddRules(goEvent, goEvent2, triggerlistInfo.goTrigger.GetChar(), goValue1, info.masterRef, iCondition1, iCondition2, iCondition3)) {
                // Fires only when the delay is exactly 0 and uses remain. A positive count is
                // decremented on each firing, and TargetSearch skips a trigger whose count is 0. A
                // negative count is never decremented.
                int UseCount = info.iUseCount;
                float waitingTime = info.fDelayTime;
                // 조건 충족
                if (waitingTime == 0 && UseCount != 0) {
                    // The cool-down is set before PlaySkill runs, even if PlaySkill then returns
                    // false.
                    info.fDelayTime = triggerDelayTime;
                    if (UseCount > 0)
                        UseCount--;

                    info.iUseCount = UseCount;

        
                    // The owner casts, not the candidate; the candidate only decides whether the
                    // checks pass.
                    Is_Play_Sub =  PlaySkill(goEvent, triggerlistInfo.goTrigger.GetChar(), info.masterRef.TriggerID, iCondition1, iCondition2, paramDatas);
                }
            }
        }
        return Is_Play_Sub;
    }

    //---------------------------------------------
    //
    //---------------------------------------------
    private bool Check_Trigger(Char goEvent, Char goEvent2, Char goValue1, Char goValue2, Info_Trigger.RunTime_Trigger sTrigerInfo, int iCondition1, int iCondition2, int iCondition3) {
        var isReturn = false;

        if (goEvent == null) {
            Debug.Log("goEvent is null");
            return false;
        }

        // The candidate must pass the tribe, job class and attribute filters before any
        // kind-specific check. It must be non-null, since its Info is read.
        if (Check_Trigger_Target(goValue2, sTrigerInfo.masterRef) == false)
            return false;

        // iCondition1 is the event kind TargetSearch already matched against DataKind1, and
        // unknown kinds return false. Branches take different arguments: kind 4 gets iCondition3,
        // kind 7 the second event character, and kind 14 the runtime trigger by reference.
        switch (iCondition1) {
            case 3:
                isReturn = Check_Condition_CharCreateDelete(goEvent, goValue1, goValue2, sTrigerInfo, iCondition2);
                break;
            case 4:
                isReturn = Check_Condition_StatChange(goEvent, goValue1, goValue2, sTrigerInfo.masterRef, iCondition3);
                break;
            case 5:
                isReturn = Check_Condition_CharCount(goEvent, goValue1, goValue2, sTrigerInfo.masterRef, iCondition2);
                break;
            case 6:
                isReturn = Check_Condition_Percent(goEvent, goValue1, goValue2, sTrigerInfo.masterRef, iCondition2);
                break;
            case 7:
                // goEvent : 이벤트의 주인, goEvent2 : 공격당하는 주인
                isReturn = Check_Condition_AttackDamage(goEvent, goEvent2, goValue1, sTrigerInfo.masterRef, iCondition2);
                break;
            case 8:
                isReturn = Check_Condition_AttackStart(goEvent, goValue1, sTrigerInfo.masterRef, iCondition2);
                break;
            case 9:
                isReturn = Check_Condition_UseCardStart(goEvent, goValue1, sTrigerInfo.masterRef);
                break;
            case 10:
                isReturn = Check_Condition_Use_Skill(goEvent, goValue1, sTrigerInfo.masterRef);
                break;
            case 11:
                isReturn = Check_Condition_Use_LifeDrain_Skill(goEvent, goValue1, sTrigerInfo.masterRef);
                break;
            // Kinds 11 and 12 share the same check.
            case 12:
                isReturn = Check_Condition_Use_LifeDrain_Skill(goEvent, goValue1, sTrigerInfo.masterRef);
                break;
            case 13:
                isReturn = Check_Condition_TombStone_Event(goEvent, goValue1, goValue2, sTrigerInfo.masterRef, iCondition2);
                break;
            case 14:
                isReturn = Check_Condition_UseCost_Event(goEvent, goValue1, goValue2, ref sTrigerInfo, iCondition2);
                break;
            case 15:
                isReturn = Check_Condition_Use_BattleCry_End(goEvent, goValue1, sTrigerInfo.masterRef);
                break;
            case 16:
                isReturn = Check_Condition_UseSpellCard(goEvent, goValue1, sTrigerInfo.masterRef);
                break;
        }
        return isReturn;
    }

    private bool Check_Trigger_AddRules(Char goEvent, Char goEvent2, Char goValue1, Char goValue2, Info_Trigger.Master_Trigger sTrigerInfo, int iCondition1, int iCondition2, int iCondition3) {
        if(goEvent == null) {
            return false;
        }
        // Grave events skip the extra rules.
        if (iCondition1 == 13)
        {
            return true;
        }

        var isReturn = false;
        var tempChar = goEvent;

        if (tempChar == null) {
            return false;
        }

        // iDataKind2_1 of 0 adds no rule. A value of 1 requires the candidate to carry, right now,
        // the buff identified by iDataKind2_2. Any other value fails.
        if (sTrigerInfo.iDataKind2_1 == 0) {
            isReturn = true;
        }
        else if (sTrigerInfo.iDataKind2_1 == 1) {
            var tempInfo = goValue2;
            if (tempInfo != null) {
                RealTimeBuff buff = tempInfo.GetCurrentApplyBuffInfo(sTrigerInfo.iDataKind2_2);
                if (buff != null) {
                    isReturn = true;
                }
            }

        }

        return isReturn;
    }

    private bool Check_Trigger_Target(Char goTarget, Info_Trigger.Master_Trigger sTrigerInfo) {
        // Filters read the master character data for the target's PID, not live values. A filter
        // set to NONE is skipped and all others must match; a tribe filter with job class and
        // attribute NONE passes every character of that tribe.
        Info_Char.Master_Char tempChar = MonoSingleton<Info_Manager>.instance.Char.GetCharData(goTarget.Info.PID);

        // 타겟 타입에 매칭되는지 판별
        if (sTrigerInfo.DetailTargetCardType.TribeType != Info_Char.E_TRIBE.NONE) {
            if (sTrigerInfo.DetailTargetCardType.TribeType != tempChar.CardType.TribeType) {
                return false;
            }
        }

        if (sTrigerInfo.DetailTargetCardType.JobClassType != Info_Char.E_JOB_CLASS.NONE) {
            if (sTrigerInfo.DetailTargetCardType.JobClassType != tempChar.CardType.JobClassType) {
                return false;
            }
        }

        if (sTrigerInfo.DetailTargetCardType.AttrType != Def.E_ATTRIBUTE.NONE) {
            if (sTrigerInfo.DetailTargetCardType.AttrType != tempChar.CardType.AttrType) {
                return false;
            }
        }

        return true;
    }


    private bool Check_Condition_CharCreateDelete(Char goEvent, Char goValue1, Char goValue2, Info_Trigger.RunTime_Trigger sTrigerInfo, int iCondition) {
        // Here goValue1 is the owner and goValue2 the candidate, and both must be non-null.
        if (goValue1 == null || goValue2 == null) {
            return false;
        }

        // The event character, not just the candidate, must pass the card-type filters.
        if (Check_Trigger_Target(goEvent, sTrigerInfo.masterRef) == false)
            return false;

        //---------------------------------------------------
        // 캐릭터 생성
        // iCondition은 0 : 생성, 1 : 파괴
        //---------------------------------------------------
        if (sTrigerInfo.masterRef.DataKind2 == 0 && sTrigerInfo.masterRef.DataKind2 == iCondition) {
            // This branch runs only when DataKind2 and the sub-kind are both 0. DataKind2 0 with
            // sub-kind 1 matches neither branch and returns false. A first chain handles Targets
            // 1, 4 and 6, and whatever it does not return on continues to the second chain below.
            if (sTrigerInfo.masterRef.Target == 1) {
                // 자기 자신이면 경우의수 없음
                if (goEvent.GetInstanceID() == goValue1.GetInstanceID()) {
                    // 능력치에 따른 비교값 체크 불필요
                    if (sTrigerInfo.masterRef.DataKind3 == -1) {
                        Debug.Log("Check_Condition_CharCreateDelete : (Create Self)");
                        return true;
                    }
                }
            }
            else if (sTrigerInfo.masterRef.Target == 4) {
                // Target 4 needs the event character on the owner's side by tag, and Target 6 on
                // the other side. DataKind3 -1 means no stat comparison.
                string goEvent_Tag = goValue1.tag;
                if (goEvent.CompareTag(goEvent_Tag) == false) {
                    return false;
                }

                var buffChar = goEvent.GetComponent<Char>();
                var buffEvenChar = goValue1.GetComponent<Char>();
                if (sTrigerInfo.masterRef.DataKind3 == -1) {
                    return true;
                }

                if (sTrigerInfo.masterRef.DataKind3 == 2) {
                    // Live attack of the event character is compared with the owner's using
                    // OPKind.
                    float value1 = buffChar.GetAttack();
                    float value2 = buffEvenChar.GetAttack();

                    bool b = Check_ValueCompare(value1, value2, sTrigerInfo.masterRef.OPKind);
                    if (b == true) {
                        Debug.Log("Check_Condition_CharCreateDelete() : OtherTeam Attack");
                    }
                    return b;
                }
                else if (sTrigerInfo.masterRef.DataKind3 == 4) {
                    // Attack is tried first, then defense without returning, so a failed attack
                    // continues into the second chain whatever the defense result.
                    float value1 = buffChar.GetAttack();
                    float value2 = buffEvenChar.GetAttack();
                    bool b = Check_ValueCompare(value1, value2, sTrigerInfo.masterRef.OPKind);
                    if (b == true) {
                        return b;
                    }
                    else {
                        value1 = buffChar.GetDefense();
                        value2 = buffEvenChar.GetDefense();
                        b = Check_ValueCompare(value1, value2, sTrigerInfo.masterRef.OPKind);
                    }
                }
            }
            else if (sTrigerInfo.masterRef.Target == 6) {
                string goEvent_Tag = goValue1.tag;
                if (goEvent.CompareTag(goEvent_Tag)) {
                    return false;
                }

                if (sTrigerInfo.masterRef.DataKind3 == -1) {
                    return true;
                }
            }

            // 공용 능력치 검색
            if (sTrigerInfo.masterRef.Target == 4 || sTrigerInfo.masterRef.Target == 5) {
                // Second chain, reached by every Target not returned on above. Targets 4 and 5
                // repeat the side test and compare stored status values rather than live ones.
                // Target 8 always passes, 9 needs the event character to be a CARD, and any other
                // Target, including 1 and 6, passes.
                string goEvent_Tag = goValue1.tag;
                if (goEvent.CompareTag(goEvent_Tag) == false) {
                    return false;
                }

                Char tempChar1 = goEvent;
                Char tempChar2 = goValue1;

                if (sTrigerInfo.masterRef.DataKind3 == -1) {
                    return true;
                }

                if (sTrigerInfo.masterRef.DataKind3 == 2) // 공격력
                {
                    // Index 4 of nStatus is compared here and index 6 below, with OPKind 0 equal,
                    // 1 greater and 2 less. A DataKind3 other than -1, 2 or 4 leaves the block and
                    // returns false.
                    float value1 = tempChar1.Info.nStatus[4];
                    float value2 = tempChar2.Info.nStatus[4];

                    bool b = Check_ValueCompare(value1, value2, sTrigerInfo.masterRef.OPKind);
                    if (b == true) {
                        Debug.Log("Check_Condition_CharCreateDelete() : OtherTeam Attack");
                    }
                    return b;
                }
                else if (sTrigerInfo.masterRef.DataKind3 == 4) // 공격력, 방어력
                {
                    float value1 = tempChar1.Info.nStatus[4];
                    float value2 = tempChar2.Info.nStatus[4];
                    bool b = Check_ValueCompare(value1, value2, sTrigerInfo.masterRef.OPKind);
                    if (b == true) {
                        return b;
                    }
                    else {
                        value1 = tempChar1.Info.nStatus[6];
                        value2 = tempChar2.Info.nStatus[6];
                        b = Check_ValueCompare(value1, value2, sTrigerInfo.masterRef.OPKind);
                    }
                    return b;
                }
            }
            // 소환 사 다른팀 소환
            else if (sTrigerInfo.masterRef.Target == 8) {
                return true;
            }
            // 자신 소환사 카드 소환
            else if (sTrigerInfo.masterRef.Target == 9) {
                if (goEvent.CharObjectType != CharManager.CHAR_OBJECT_TYPE.CARD) {
                    return false;
                }
                return true;
            }
            else {
                return true;
            }
        }
        //---------------------------------------------------
        // 캐릭터 파괴
        // iCondition은 0 : 생성, 1 : 파괴
        //---------------------------------------------------
        else if (sTrigerInfo.masterRef.DataKind2 == 1 && sTrigerInfo.masterRef.DataKind2 == iCondition) {
            // Destruction branch, for DataKind2 1 with sub-kind 1. Target 1 compares the candidate
            // rather than the owner with the event character. Targets without a case here return
            // false.
            if (sTrigerInfo.masterRef.Target == 1) {
                // 자기 자신이면 경우의수 없음
                if (goEvent.GetInstanceID() == goValue2.GetInstanceID()) {
                    Debug.Log("Check_Condition_CharCreateDelete : (Delete Self)");
                    return true;
                }
            }
            else if (sTrigerInfo.masterRef.Target == 4) {
                string goEvent_Tag = goValue1.tag;
                if (goEvent.CompareTag(goEvent_Tag) == false) {
                    return false;
                }

                if (sTrigerInfo.masterRef.DataKind3 == -1) {
                    return true;
                }
            }
            else if (sTrigerInfo.masterRef.Target == 6) {
                string goEvent_Tag = goValue1.tag;
                if (goEvent.CompareTag(goEvent_Tag)) {
                    return false;
                }

                if (sTrigerInfo.masterRef.DataKind3 == -1) {
                    return true;
                }
            }
            // 소환 사 다른팀 소환
            else if (sTrigerInfo.masterRef.Target == 8) {
                return true;
            }
            // 자신 소환사 카드 소환
            else if (sTrigerInfo.masterRef.Target == 9) {
                if (goEvent.CharObjectType != CharManager.CHAR_OBJECT_TYPE.CARD) {
                    return false;
                }
                return true;
            }
        }

        return false;
    }

    private bool Check_Condition_StatChange(Char goEvent, Char goValue1, Char goValue2, Info_Trigger.Master_Trigger sTrigerInfo, int iCondition) {
        // Trigger정보에 감지될 오브젝트 정보를 등록해야지 변경 이벤트를 감지할 수 있다.
        int iFindTriggerInfo = FindTriggerInfo(goValue1 != null ? goValue1 : null);
        // Continues only when some entry still lists the owner as goTrigger.
        if (iFindTriggerInfo != -1) {
            Char CurrentObject = goValue2;

            // Only DataKind1 4 with DataKind2 0 is handled; any other combination returns false.
            if (sTrigerInfo.DataKind1 == 4) {
                // Stat1 : HP
                if (sTrigerInfo.DataKind2 == 0) {
                    // Filter3 : Hp감소, 증가
                    if (sTrigerInfo.DataKind3 == 0) {
                        // HP percentage of the candidate: 30 of 120 HP gives 25, which passes
                        // Value 30 with OPKind 2. A MaxHP of 0 gives infinity or NaN, and NaN
                        // fails every comparison.
                        var iCurrentHP = CurrentObject.GetHP();
                        float ProbabilityValue = ((float)iCurrentHP / (float)CurrentObject.MaxHP)*100;
                        bool result = Check_ValueCompare(ProbabilityValue, sTrigerInfo.Value, sTrigerInfo.OPKind);
                        return result;
                    }
                    else if (sTrigerInfo.DataKind3 == 1)
                    {
                        // DataKind3 1 passes on sub-kind 1, taken from iCondition3; any other
                        // DataKind3 passes on sub-kind 2.
                        if (iCondition == 1) {
                            return true;
                        }
                        return false;
                    }
                    else {
                        if (iCondition == 2) {
                            return true;
                        }
                        return false;
                    }
                }
            }
        }

        return false;
    }

    private bool Check_Condition_CharCount(Char goEvent, Char goValue1, Char goValue2, Info_Trigger.Master_Trigger sTrigerInfo, int iCondition2) {
        // Needs the owner and DataKind1 5. Target 4 counts the owner's side when the event
        // character has exactly the owner's tag. Target 6 counts the other side when it does not.
        // Any other Target returns false.
        if (goValue1 != null && sTrigerInfo.DataKind1 == 5) {
            string str = goValue1.tag;
            float CharCount = 0;
            if (sTrigerInfo.Target == 4) {
                if (str != goEvent.tag) {
                    return false;
                }

                if (Char.IsPlayerTag(str)) {
                    CharCount = Caculation_ObjectCount(sTrigerInfo, lstPlayerObject, iCondition2);
                }
                else {
                    CharCount = Caculation_ObjectCount(sTrigerInfo, lstMonsterObject, iCondition2);
                }

                // Example: 3 matching characters pass Value 2 with OPKind 1. A Value of -1 passes
                // whatever the count.
                bool b = Check_ValueCompare(CharCount, sTrigerInfo.Value, sTrigerInfo.OPKind);
                if (sTrigerInfo.Value == -1) {
                    b = true;
                }

                if (b == true) {
                    Debug.Log("Check_Condition_CharCount() MyTeam");
                }

                return b;
            }
            else if (sTrigerInfo.Target == 6)
            {
                if (str == goEvent.tag) {
                    return false;
                }

                if (Char.IsPlayerTag(str)) {
                    CharCount = Caculation_ObjectCount(sTrigerInfo, lstMonsterObject, iCondition2);
                }
                else {
                    CharCount = Caculation_ObjectCount(sTrigerInfo, lstPlayerObject, iCondition2);
                }

                bool b = Check_ValueCompare(CharCount, sTrigerInfo.Value, sTrigerInfo.OPKind);
                if (sTrigerInfo.Value == -1) {
                    b = true;
                }

                if (b == true) {
                    Debug.Log("Check_Condition_CharCount() OtherTeam");
                }

                return b;
            }
        }
        return false;
    }

    private bool Check_Condition_Percent(Char goEvent, Char goValue1, Char goValue2, Info_Trigger.Master_Trigger sTrigerInfo, int iCondition) {
        // The candidate must be the event character, so in a team walk only that member can pass.
        if (goValue2 == null || goEvent.GetInstanceID() != goValue2.GetInstanceID()) {
            // 주체가 아니면 무시
            return false;
        }

        // 확률 계산
        int probabilityValue = UnityEngine.Random.Range(0, 101);
        // Range with int arguments excludes the maximum, so the roll is 0 to 100; with Value 30
        // and OPKind 2, rolls 0 to 29 pass, 30 outcomes of 101. Sub-kind 0 is the attack case and
        // needs DataKind2 0; any other sub-kind is the defense case and needs DataKind2 1.
        // Sub-kind 0 with DataKind2 1 returns false rather than reaching the defense test.
        if (iCondition == 0) // 공격할때,
        {
            // 공격할때로 타입 검색
            if (sTrigerInfo.DataKind1 == 6 && sTrigerInfo.DataKind2 == 0) {
                bool b = Check_ValueCompare(probabilityValue, sTrigerInfo.Value, sTrigerInfo.OPKind);
                if (b == true) {
                    Debug.Log("Check_Condition_Percent() : Attack");
                }
                return b;
            }
        }
        // 방어할 때
        else if (sTrigerInfo.DataKind1 == 6 && sTrigerInfo.DataKind2 == 1) {
            bool b = Check_ValueCompare(probabilityValue, sTrigerInfo.Value, sTrigerInfo.OPKind);
            if (b == true) {
                Debug.Log("Check_Condition_Percent() : Defense");
            }
            return b;
        }

        return false;
    }

    private bool Check_Condition_AttackDamage(Char goEvent1, Char goEvent2, Char goTrigger, Info_Trigger.Master_Trigger sTrigerInfo, int iCondition) {
        if (goEvent1 == null || goEvent2 == null) {
            return false;
        }
        if (goTrigger == null) {
            return false;
        }

        // 공격
        bool returnValue = false;
        // Called with the event character, the second event character and the owner. DataKind2 0
        // with sub-kind 0 passes only when the second event character is the owner. DataKind2 1
        // with sub-kind 1 always passes. Mixed pairs fail.
        if (sTrigerInfo.DataKind2 == 0 && iCondition == 0) {
            if (goEvent2.GetInstanceID() == goTrigger.GetInstanceID()) {
                returnValue = true;
            }
        }
        // 공격 당할때
        else if (sTrigerInfo.DataKind2 == 1 && iCondition == 1) {
            returnValue = true;
        }
        return returnValue;
    }

    private bool Check_Condition_AttackStart(Char goEvent, Char goTrigger, Info_Trigger.Master_Trigger sTrigerInfo, int iCondition) {
        // Target 4 needs the event character on the owner's side by tag and Target 6 on the other
        // side; any other Target passes.
        if (goEvent == null) {
            return false;
        }
        if (goTrigger == null) {
            return false;
        }

        // 타인 공격시
        if (sTrigerInfo.Target == 4) {
            if (goEvent.CompareTag(goTrigger.tag) == false) {
                return false;
            }
        }
        // 소환사 공격시
        else if (sTrigerInfo.Target == 6) {
            if (goEvent.CompareTag(goTrigger.tag) == true) {
                return false;
            }
        }

        return true;
    }

    private bool Check_Condition_UseCardStart(Char goEvent, Char goTrigger, Info_Trigger.Master_Trigger sTrigerInfo) {
        // Only Target 2 is tested, needing the event character on the owner's side; every other
        // Target passes.
        if (goEvent == null) {
            return false;
        }
        if (goTrigger == null) {
            return false;
        }

        // 카드 사용시
        if (sTrigerInfo.Target == 2) {
            if (goEvent.CompareTag(goTrigger.tag) == false) {
                return false;
            }
        }
        return true;
    }

    private bool Check_Condition_Use_Skill(Char goEvent, Char goTrigger, Info_Trigger.Master_Trigger sTrigerInfo) {
        // Targets 2 and 4 need the event character on the owner's side by tag, and 3 and 6 need it
        // on the other side. Any other Target passes.
        if (goEvent == null) {
            return false;
        }
        if (goTrigger == null) {
            return false;
        }

        // 카드 사용시
        if (sTrigerInfo.Target == 2) {
            if (goEvent.CompareTag(goTrigger.tag) == false) {
                return false;
            }
        }
        else if (sTrigerInfo.Target == 3) {
            if (goEvent.CompareTag(goTrigger.tag) == true) {
                return false;
            }
        }
        else if (sTrigerInfo.Target == 4) {
            if (goEvent.CompareTag(goTrigger.tag) == false) {
                return false;
            }
        }
        else if (sTrigerInfo.Target == 6) {
            if (goEvent.CompareTag(goTrigger.tag) == true) {
                return false;
            }
        }
        return true;
    }

    private bool Check_Condition_Use_LifeDrain_Skill(Char goEvent, Char goTrigger, Info_Trigger.Master_Trigger sTrigerInfo) {
        // Same side rules as Check_Condition_Use_Skill, shared by kinds 11 and 12.
        if (goEvent == null) {
            return false;
        }
        if (goTrigger == null) {
            return false;
        }

        // 카드 사용시
        if (sTrigerInfo.Target == 2) {
            if (goEvent.CompareTag(goTrigger.tag) == false) {
                return false;
            }
        }
        else if (sTrigerInfo.Target == 3) {
            if (goEvent.CompareTag(goTrigger.tag) == true) {
                return false;
            }
        }
        else if (sTrigerInfo.Target == 4) {
            if (goEvent.CompareTag(goTrigger.tag) == false) {
                return false;
            }
        }
        else if (sTrigerInfo.Target == 6) {
            if (goEvent.CompareTag(goTrigger.tag) == true) {
                return false;
            }
        }
        return true;
    }

    private bool Check_Condition_Use_Revival_Skill(Char goEvent, Char goTrigger, Info_Trigger.Master_Trigger sTrigerInfo) {
        if (goEvent == null) {
            return false;
        }
        if (goTrigger == null) {
            return false;
        }

        // 카드 사용시
        if (sTrigerInfo.Target == 2) {
            if (goEvent.CompareTag(goTrigger.tag) == false) {
                return false;
            }
        }
        else if (sTrigerInfo.Target == 3) {
            if (goEvent.CompareTag(goTrigger.tag) == true) {
                return false;
            }
        }
        else if (sTrigerInfo.Target == 4) {
            if (goEvent.CompareTag(goTrigger.tag) == false) {
                return false;
            }
        }
        else if (sTrigerInfo.Target == 6) {
            if (goEvent.CompareTag(goTrigger.tag) == true) {
                return false;
            }
        }
        return true;
    }

    private bool Check_Condition_TombStone_Event(Char goEvent, Char goValue1, Char goValue2, Info_Trigger.Master_Trigger sTrigerInfo, int iCondition) {
        // Handles kind 13, with goValue1 as the owner and goValue2 as the candidate. The sub-kind
        // picks creation, destruction or change.
        if (goValue1 == null || goValue2 == null) {
            return false;
        }

        // 묘비 생성시
        if (iCondition == 0) {
            // Creation: Target 1 needs the event character to be the owner, and Targets 4 and 6
            // test the side by tag. Each case needs DataKind3 -1, and any other Target returns
            // false.
            if (sTrigerInfo.Target == 1) {
                // 자기 자신이면 경우의수 없음
                if (goEvent.GetInstanceID() == goValue1.GetInstanceID()) {
                    // 능력치에 따른 비교값 체크 불필요
                    if (sTrigerInfo.DataKind3 == -1) {
                        return true;
                    }
                }
            }
            else if (sTrigerInfo.Target == 4) {
                string goEvent_Tag = goValue1.tag;
                if (goEvent.CompareTag(goEvent_Tag) == false) {
                    return false;
                }

                if (sTrigerInfo.DataKind3 == -1) {
                    return true;
                }
            }
            else if (sTrigerInfo.Target == 6) {
                string goEvent_Tag = goValue1.tag;
                if (goEvent.CompareTag(goEvent_Tag)) {
                    return false;
                }

                if (sTrigerInfo.DataKind3 == -1) {
                    return true;
                }
            }
        }
        // 묘비 파괴시
        else if (iCondition == 1) {
            // Destruction: Target 0 compares the candidate, not the owner, with the event
            // character. Targets 4 and 6 test the side, and Target 8 passes outright.
            if (sTrigerInfo.Target == 0) {
                // 자기 자신이면 경우의수 없음
                if (goEvent.GetInstanceID() == goValue2.GetInstanceID()) {
                    // 능력치에 따른 비교값 체크 불필요
                    if (sTrigerInfo.DataKind3 == -1) {
                        return true;
                    }
                }
            }
            else if (sTrigerInfo.Target == 4) {
                string goEvent_Tag = goValue1.tag;
                if (goEvent.CompareTag(goEvent_Tag) == false) {
                    return false;
                }

                if (sTrigerInfo.DataKind3 == -1) {
                    return true;
                }
            }
            else if (sTrigerInfo.Target == 6) {
                string goEvent_Tag = goValue1.tag;
                if (goEvent.CompareTag(goEvent_Tag)) {
                    return false;
                }

                if (sTrigerInfo.DataKind3 == -1) {
                    return true;
                }
            }
            else if (sTrigerInfo.Target == 8) {
                return true;
            }
        }
        // 묘비 변화
        else if (iCondition == 2) {
            // Change: Target 1 compares the candidate with the event character, and Target 8
            // passes whatever DataKind3 holds. Sub-kinds other than 0, 1 and 2 return false.
            if (sTrigerInfo.Target == 1) {
                // 자기 자신이면 경우의수 없음
                if (goEvent.GetInstanceID() == goValue2.GetInstanceID()) {
                    // 능력치에 따른 비교값 체크 불필요
                    if (sTrigerInfo.DataKind3 == -1) {
                        return true;
                    }
                }
            }
            else if (sTrigerInfo.Target == 4) {
                string goEvent_Tag = goValue1.tag;
                if (goEvent.CompareTag(goEvent_Tag) == false) {
                    return false;
                }

                if (sTrigerInfo.DataKind3 == -1) {
                    return true;
                }
            }
            else if (sTrigerInfo.Target == 6) {
                string goEvent_Tag = goValue1.tag;
                if (goEvent.CompareTag(goEvent_Tag)) {
                    return false;
                }

                if (sTrigerInfo.DataKind3 == -1) {
                    return true;
                }
            }
            else if (sTrigerInfo.Target == 8) {
                if (sTrigerInfo.DataKind3 == -1) {
                    return true;
                }
                return true;
            }
        }

        return false;
    }

    private bool Check_Condition_UseCost_Event(Char goEvent, Char goValue1, Char goValue2, ref Info_Trigger.RunTime_Trigger sTrigerInfo, int iCondition) {
        if (goValue1 == null || goValue2 == null) {
            return false;
        }

        string goValue1_Tag = goValue1.tag;
        // Target 2 measures the owner's own summoner and Target 3 the opposing summoner, and each
        // needs the event character on the matching side. A missing monster summoner leaves the
        // cost at 0; the player summoner must exist.
        if (sTrigerInfo.masterRef.Target == 2) {
            if (goEvent.CompareTag(goValue1_Tag) == false) {
                return false;
            }

            float UseSummonCost = 0;
            if (Char.IsPlayerTag(goValue1_Tag)) {
                // Cost is measured against the stored baseline: 12 used with a baseline of 5 gives
                // 7, which passes Value 6 with OPKind 1 and moves the baseline to 12.
                UseSummonCost = MonoSingleton<CharManager>.instance.Get_Summoner_Char().Get_UseSummonCost() - sTrigerInfo.iUseSummonCost;
            }
            else {
                if (MonoSingleton<CharManager>.instance.Get_Monster_Summoner_Char() != null)
                    UseSummonCost = MonoSingleton<CharManager>.instance.Get_Monster_Summoner_Char().Get_UseSummonCost() - sTrigerInfo.iUseSummonCost;
            }

            var valueResult = Check_ValueCompare(UseSummonCost, sTrigerInfo.masterRef.Value, sTrigerInfo.masterRef.OPKind);
            if (valueResult) {
                // The cost baseline is stored back into the runtime trigger so the next check
                // measures only the cost used since this firing; it moves up by the cost just
                // measured, so it follows the same summoner.
                sTrigerInfo.iUseSummonCost += (int)UseSummonCost;
                return true;
            }
        }
        // 타 소환사 소환 비용 경향
        else if (sTrigerInfo.masterRef.Target == 3) {
            if (goEvent.CompareTag(goValue1_Tag)) {
                return false;
            }

            float UseSummonCost = 0;
            if (Char.IsPlayerTag(goValue1_Tag)) {
                if (MonoSingleton<CharManager>.instance.Get_Monster_Summoner_Char() != null)
                    UseSummonCost = MonoSingleton<CharManager>.instance.Get_Monster_Summoner_Char().Get_UseSummonCost() - sTrigerInfo.iUseSummonCost;
            }
            else {
                UseSummonCost = MonoSingleton<CharManager>.instance.Get_Summoner_Char().Get_UseSummonCost() - sTrigerInfo.iUseSummonCost;
            }

            var valueResult = Check_ValueCompare(UseSummonCost, sTrigerInfo.masterRef.Value, sTrigerInfo.masterRef.OPKind);
            if (valueResult) {
                // The (int) cast drops any fraction before the baseline moves.
                sTrigerInfo.iUseSummonCost += (int)UseSummonCost;
                return true;
            }
        }

        return false;
    }

    // battle cry end trigger
    private bool Check_Condition_Use_BattleCry_End(Char goEvent, Char goTrigger, Info_Trigger.Master_Trigger sTrigerInfo) {
        // Same side rules as Check_Condition_Use_Skill: Targets 2 and 4 need the owner's side, 3
        // and 6 the other side, and others pass.
        if (goEvent == null) {
            return false;
        }
        if (goTrigger == null) {
            return false;
        }

        // 카드 사용시
        if (sTrigerInfo.Target == 2) {
            if (goEvent.CompareTag(goTrigger.tag) == false) {
                return false;
            }
        }
        else if (sTrigerInfo.Target == 3) {
            if (goEvent.CompareTag(goTrigger.tag) == true) {
                return false;
            }
        }
        else if (sTrigerInfo.Target == 4) {
            if (goEvent.CompareTag(goTrigger.tag) == false) {
                return false;
            }
        }
        else if (sTrigerInfo.Target == 6) {
            if (goEvent.CompareTag(goTrigger.tag) == true) {
                return false;
            }
        }
        return true;
    }

    private bool Check_Condition_UseSpellCard(Char goEvent, Char goTrigger, Info_Trigger.Master_Trigger sTrigerInfo) {
        // Only Target 2 is tested, needing the event character on the owner's side; other Targets
        // pass.
        if (goEvent == null) {
            return false;
        }
        if (goTrigger == null) {
            return false;
        }

        // 마법 카드 사용시
        if (sTrigerInfo.Target == 2) {
            if (goEvent.CompareTag(goTrigger.tag) == false) {
                return false;
            }
        }
        return true;
    }
    //---------------------------------------------
    //
    //---------------------------------------------
    public bool Check_ValueCompare(float value1, float value2, float opKind) {
        // opKind is truncated to int, so 1.9 acts as 1. Case 0 tests equality, 1 tests value1
        // greater and 2 tests value1 less; any other value fails. Equality is an exact float
        // comparison.
        switch((int)opKind) {
            case 0:
                if (value1 == value2) {
                    return true;
                }
                break;
            case 1:
                if (value1 > value2) {
                    return true;
                }
                break;
            case 2:
                if (value1 < value2) {
                    return true;
                }
                break;
            default:
                break;
        }
        return false;
    }

    private float Caculation_ObjectCount(Info_Trigger.Master_Trigger sTrigerInfo, Dictionary<int, Char> lstObject, int iCondition2) {
        Debug.Log("Caculation_ObjectCount");
        float returnValue = 0;

        // 헬퍼함수 : 직종군, 직업 판별
        var job_tribe_container = new Dictionary<Info_Char.E_JOB_CLASS, Info_Char.E_TRIBE>();

        Dictionary<int, Char>.Enumerator cur = lstObject.GetEnumerator();
        while (cur.MoveNext()) {
            var item = cur.Current;
            if (item.Value == null) {
                continue;
            }

            Char findObject = item.Value;

            int pid = findObject.Info.PID;
            // Filters read the master data for the character's PID, as in Check_Trigger_Target.
            Info_Char.Master_Char charData = MonoSingleton<Info_Manager>.instance.Char.GetCharData(pid);

            var tribeType = charData.CardType.TribeType;
            var charClassType = charData.CardType.JobClassType;
            var attr = charData.CardType.AttrType;

            // 부족 검색
            if (sTrigerInfo.DetailTargetCardType.TribeType != Info_Char.E_TRIBE.NONE) {
                // With a tribe filter set, only characters of that tribe are considered. The else
                // branch applies the same steps without the tribe test.
                if (sTrigerInfo.DetailTargetCardType.TribeType == tribeType) 
                {
                    // 직종군 검색
                    bool isSelectedType = false;
                    if (sTrigerInfo.DetailTargetCardType.JobClassType != Info_Char.E_JOB_CLASS.NONE) 
                    {
                        if (sTrigerInfo.DetailTargetCardType.JobClassType == charClassType) 
                        {
                            isSelectedType = true;
                        }
                    }
                    else {
                        isSelectedType = true;
                    }

                    // RuleValue : 직종군 판별
                    if (sTrigerInfo.iRuleValue == 1 && isSelectedType) {
                        // The map is updated before the object-type and attribute filters, so a
                        // character rejected by those still records its pair.
                        if (job_tribe_container.ContainsKey(charClassType) && job_tribe_container.ContainsValue(tribeType)) {
                            isSelectedType = false;
                        }
                        else {
                            // A class already stored under a different tribe has its stored tribe
                            // replaced.
                            job_tribe_container[charClassType] = tribeType;
                        }
                    }

                    // 추가 처리 검색 : 몬스터
                    if(iCondition2 == 0 && findObject.CharObjectType != CharManager.CHAR_OBJECT_TYPE.GUARDIAN && findObject.CharObjectType != CharManager.CHAR_OBJECT_TYPE.SUMMONER) {
                        isSelectedType = false;
                    }
                    // 추가 처리 검색 : 카드타입
                    if (iCondition2 == 1 && findObject.CharObjectType != CharManager.CHAR_OBJECT_TYPE.CARD) {
                        isSelectedType = false;
                    }

                    // At this point sub-kind 0 has kept only GUARDIAN or SUMMONER objects and
                    // sub-kind 1 only CARD objects, while sub-kind 2 applies no type filter. The
                    // attribute filter, when set, is the last test before counting.
                    if (isSelectedType) {
                        if (sTrigerInfo.DetailTargetCardType.AttrType != Def.E_ATTRIBUTE.NONE) {
                            if (sTrigerInfo.DetailTargetCardType.AttrType == attr) {
                                returnValue++;
                            }
                        }
                        else {
                            returnValue++;
                        }
                    }
                }
            }
            else {
                // 직종군 검색
                bool isSelectedType = false;
                if (sTrigerInfo.DetailTargetCardType.JobClassType != Info_Char.E_JOB_CLASS.NONE) {
                    if (sTrigerInfo.DetailTargetCardType.JobClassType == charClassType) {
                        isSelectedType = true;
                    }
                }
                else {
                    isSelectedType = true;
                }

                if (sTrigerInfo.iRuleValue == 1 && isSelectedType) {
                    if (job_tribe_container.ContainsKey(charClassType) && job_tribe_container.ContainsValue(tribeType)) {
                        isSelectedType = false;
                    }
                    else {
                        job_tribe_container[charClassType] = tribeType;
                    }
                }

                if (iCondition2 == 0 && findObject.CharObjectType != CharManager.CHAR_OBJECT_TYPE.GUARDIAN && findObject.CharObjectType != CharManager.CHAR_OBJECT_TYPE.SUMMONER) {
                    isSelectedType = false;
                }

                if (iCondition2 == 1 && findObject.CharObjectType != CharManager.CHAR_OBJECT_TYPE.CARD) {
                    isSelectedType = false;
                }

                if (isSelectedType) {
                    if (sTrigerInfo.DetailTargetCardType.AttrType != Def.E_ATTRIBUTE.NONE) {
                        if (sTrigerInfo.DetailTargetCardType.AttrType == attr) {
                            returnValue++;
                        }
                    }
                    else {
                        returnValue++;
                    }
                }
            }
        }

        // Returned as a float so Check_ValueCompare can compare it with the trigger's Value.
        return returnValue;
    }

    //---------------------------------------------
    //
    //---------------------------------------------
    public bool PlaySkill(Char goEvent, Char goValue, int iTriggerID, int iCondition1, int iCondition2, params object[] paramDatas) {
        Char tempValue = goValue;
        int iSkillPID = -1;
        int SlotIndex = -1;

        // Looks up the owner's skill PID and slot for this trigger ID. When the owner has no entry
        // for it, SlotIndex stays -1 and the call fails with a logged error.
        if (tempValue.dicTriggerInfo.ContainsKey(iTriggerID)) {
            // 스킬PID, SlotIndex 획득
            tempValue.GetSkilIDandSkillSlotIndexByTriggerID(iTriggerID, ref iSkillPID, ref SlotIndex);
        }

        // 스킬 정보 추출
        if (SlotIndex == -1) {
            Debug.LogError("CharManager.SetTrigger() Error : SkillSlotIndex Error!!!");
            return false;
        }

        // True when the event character is the owner itself.
        var isAttackAction = false;
        if (goEvent.GetInstanceID() == goValue.GetInstanceID()) {
            isAttackAction = true;
        }

        // 스킬 데이터 추출
        Info_Trigger.Master_Trigger sTrigerInfo = MonoSingleton<Info_Manager>.instance.Trigger.GetTriggerInfo(iTriggerID);
        // On the owner's own creation the skill is not cast here. The owner enters BattleCry with
        // the slot and skill ID stored and IsTriggerUseable set, and the call reports success.
        if (isAttackAction && iCondition1 ==3 && iCondition2 == 0)//소환시
        {
            tempValue.ChangeCharState(Char.STATE_TYPE.BattleCry, Char.STATE_TYPE_SUB.None);
            tempValue.iTriggerSkillSlot = SlotIndex;
            tempValue.iTriggerSkillID = iSkillPID;
            tempValue.IsTriggerUseable = true;
            return true;
        }
        else {
            // Every other event needs a positive skill PID.
            if (iSkillPID <= 0) {
                return false;
            }

            //-------------------------------
            // 특수 룰일 경우
            //-------------------------------
            if (MonoSingleton<TriggerManager>.instance.IsTriggerSpecialRules(sTrigerInfo.specialRules)) {
                // A special rule hands the GameObjects to its registered handler instead of
                // casting the slot's skill. The cast effect and the called skill below still run
                // afterwards.
                MonoSingleton<TriggerManager>.instance.RunTriggerSpecialRules(goEvent.cachingGO, goValue.cachingGO,
                    sTrigerInfo, paramDatas);
            }
            else {
                //-------------------------------
                // Call Skill의 경우 캐스팅 스킬 됨
                // 고유스킬일 경우, casting Skill
                // Normal Skill pass
                //-------------------------------

                tempValue.Play_TriggerActEffect();

                int tempIndex = SlotIndex;
                // An empty slot or a skill on cool-down returns false before the cast effect or
                // the called skill can run.
                if (tempValue.SkillBaseData[tempIndex] == null) {
                    return false;
                }

                Skill_Base sf = tempValue.SkillBaseData[tempIndex];
                // 스킬 쿨타임이 있는 스킬이 실행중이거나 => 행동 딜레이 시간이 경과하지 않았다면
                if (sf.IsCoolTimeDelay) {
                    return false;
                }
                else {
                    Info_Skill.eSKILL_BASE_TYPE iSkillType = MonoSingleton<Info_Manager>.instance.Skill.GetSkill_BaseType(iSkillPID);
                    // An aura buff is removed and re-added as a stage buff for the owner, and
                    // bAuraBuffModify is set. Any other skill type is created from the slot.
                    if (iSkillType == Info_Skill.eSKILL_BASE_TYPE.SKILL_AURA_BUFF) {
                        // 범위 제거후 추가...
                        MonoSingleton<CharManager>.instance.Delete_StageBuff_Sub(tempValue.cachingGO, iSkillPID);
                        MonoSingleton<CharManager>.instance.Add_StageBuff(tempValue, iSkillPID, 1);
                        MonoSingleton<CharManager>.instance.bAuraBuffModify = true;
                    }
                    else {
                        MonoSingleton<SkillManager>.instance.CreateSkill(goValue, tempIndex, iSkillPID, false);
                    }
                }
            }
            // Optional extras from the master trigger, each skipped when its PID is 0 or below.
            if (sTrigerInfo.iCastEffectPID > 0) {
                MonoSingleton<SkillManager>.instance.CreateEffect_Only(goValue, sTrigerInfo.iCastEffectPID);
            }

            if (sTrigerInfo.iCalledSkillPID > 0) {
                MonoSingleton<SkillManager>.instance.CreateSkillCustom(tempValue, sTrigerInfo.iCalledSkillPID, null, null, null, 0, null, null, 0, null);
            }

            // One trigger ID also calls the in-game UI manager's effect.
            if(iTriggerID == 34) {
                MonoSingleton<UI_InGameUI_Manager>.instance.Show_Zeus_CombineCard_Effect();
            }
            
            return true;
        }
    }
}
