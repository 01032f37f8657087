/*
 * Pre-instantiates the characters and skill objects a stage will need, parks them inactive under
 * persistent parent objects, and hands them out on request by flagging pool entries as in use.
 * PushSpawnObjectTo creates the parents and fills a loading queue; each queued character step
 * later runs SpawnChar, which spawns the character and calls Init_Skill_Effect_Object to walk its
 * skill links and pre-create skill components, object characters and summoned characters. The Find
 * methods look up pooled entries, and ReleaseUseSkill_Other_AND_OtherSummon frees keyed skill
 * entries by rebuilding the same string key they were stored under. Spawning parents objects under
 * the five parent fields, so InitStageObject must run first; DeleteAllObject destroys everything
 * and Clear_ObjectData empties the bookkeeping.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Singleton that owns every pooled object for one stage; all pools are cleared together by
/// Clear_ObjectData and emptied of objects by DeleteAllObject.
/// </summary>
public class SpawnObjectManager : MonoSingleton<SpawnObjectManager>
{
    /// <summary>
    /// Root for pre-spawned player, monster and opponent characters; created in InitStageObject and
    /// destroyed in DeleteAllObject.
    /// </summary>
    public GameObject goParent_Normal_Object;

    /// <summary>
    /// Root for GameObjects that carry Skill_Base components, both plain and keyed.
    /// </summary>
    public GameObject goParent_SkillObject;
    /// <summary>
    /// Root for characters created from a skill's object table entry.
    /// </summary>
    public GameObject goParent_Object_Char;
    /// <summary>
    /// Root for characters a skill summons.
    /// </summary>
    public GameObject goParent_Summon_Char;
    /// <summary>
    /// Root that also carries a GraveManager component.
    /// </summary>
    public GameObject goParent_Object_Grave;

    /// <summary>
    /// One entry per character spawned by SpawnChar.
    /// </summary>
    private List<listSpawn_Normal_Charater_Info> listSpawn_Normal_Object = new List<listSpawn_Normal_Charater_Info>();
    /// <summary>
    /// Plain skill entries matched in Find_Skill by character PID, skill index and owner tag.
    /// </summary>
    private List<listSpawn_SkillObjectInfo> listSpawn_SkillObject = new List<listSpawn_SkillObjectInfo>();
    /// <summary>
    /// Keyed skill entries; the key is the owner GameObject's hash code, the skill index and the
    /// owner tag concatenated with no separator, so hash 123, skill 45 and tag "Player" give
    /// "12345Player".
    /// </summary>
    private Dictionary<string, List<listSpawn_SkillObjectInfo>> DicSpawn_SkillObject_OTHER = new Dictionary<string, List<listSpawn_SkillObjectInfo>>();
    /// <summary>
    /// Same key format as the keyed pool, holding entries created with the summon flag set.
    /// </summary>
    private Dictionary<string, List<listSpawn_SkillObjectInfo>> DicSpawn_SkillObject_OTHER_Summon = new Dictionary<string, List<listSpawn_SkillObjectInfo>>();

    /// <summary>
    /// Its skill objects are destroyed in DeleteAllObject but the dictionary itself is emptied only
    /// by Clear_ObjectData.
    /// </summary>
    private Dictionary<int, listSpawn_SkillObjectInfo> DicSpawn_Skill_Object_Combination = new Dictionary<int, listSpawn_SkillObjectInfo>();
    /// <summary>
    /// Object characters, each remembering the owner GameObject it was created for.
    /// </summary>
    private List<listSpawn_Object_Charater_Info> listSpawn_Object_Char = new List<listSpawn_Object_Charater_Info>();
    /// <summary>
    /// Summoned characters, each remembering the owner GameObject it was created for.
    /// </summary>
    private List<listSpawn_Summon_Charater_Info> listSpawn_Summon_Char = new List<listSpawn_Summon_Charater_Info>();

    protected override void Awake()
    {
        base.Awake();
        // Keeps the manager alive across scene loads, matching the persistent parents and pooled
        // objects it owns.
        GameObject.DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Destroys first, then clears; Clear_ObjectData is still needed because DeleteAllObject leaves
    /// the combination dictionary's entries in place.
    /// </summary>
    public override void UnLoad()
    {
        DeleteAllObject();
        Clear_ObjectData();
    }

    /// <summary>
    /// Drops the bookkeeping only; any GameObjects still alive stay in the scene but can no longer
    /// be found or destroyed through this manager.
    /// </summary>
    public void Clear_ObjectData()
    {
        listSpawn_Normal_Object.Clear();
        listSpawn_SkillObject.Clear();
        DicSpawn_SkillObject_OTHER.Clear();
        DicSpawn_SkillObject_OTHER_Summon.Clear();
        DicSpawn_Skill_Object_Combination.Clear();
        listSpawn_Object_Char.Clear();
        listSpawn_Summon_Char.Clear();
    }


    /// <summary>
    /// Builds fresh parent roots and overwrites the fields, so DeleteAllObject should run
    /// beforehand or the previous roots remain in the scene unreferenced.
    /// </summary>
    void InitStageObject()
    {
        goParent_Normal_Object = new GameObject("Spawn_Normal_Char");
        goParent_SkillObject = new GameObject("Spawn_Skill_Object");
        goParent_Object_Char = new GameObject("Spawn_Object_Char");
        goParent_Summon_Char = new GameObject("Spawn_Summon_Char");
        goParent_Object_Grave = new GameObject("Spawn_Object_Grave");
        GraveManager gm = goParent_Object_Grave.AddComponent<GraveManager>();

        // The roots persist across scene loads, and their pooled children persist with them.
        GameObject.DontDestroyOnLoad(goParent_Normal_Object);
        GameObject.DontDestroyOnLoad(goParent_SkillObject);
        GameObject.DontDestroyOnLoad(goParent_Object_Char);
        GameObject.DontDestroyOnLoad(goParent_Summon_Char);
        GameObject.DontDestroyOnLoad(goParent_Object_Grave);

        // Starts the stage with empty pools so no entry from an earlier stage can be handed out.
        Clear_ObjectData();
    }



    /// <summary>
    /// Queues the whole stage load and returns its progress total: 3 for each of the six manager
    /// steps plus one per monster and opponent step. Player-card steps are queued without adding to
    /// the total. With three stage monsters and no opponent deck the result is 18 + 3 = 21.
    /// </summary>
    public int PushSpawnObjectTo( ref Queue<InGameLoadInfo> queLoading)
    {
        int ret = 0;

        //instantiateObjects
        InitStageObject();
        // Manager steps run in this order when the queue is drained, each reporting 3 units from
        // DoLoad.
        queLoading.Enqueue(new InGameMgrLoadInfo(CharEffectInstMgr.OnLoadStageObject, 3));
        ret += 3;
        queLoading.Enqueue(new InGameMgrLoadInfo(MonoSingleton<GraveManager>.instance.OnLoadStageObject, 3));
        ret += 3;
        queLoading.Enqueue(new InGameMgrLoadInfo(SpriteDataPackMgr.OnLoadStageObject, 3));
        ret += 3;
        queLoading.Enqueue(new InGameMgrLoadInfo(MonoSingleton<StageManager>.instance.OnLoadStageObject, 3));
        ret += 3;
        queLoading.Enqueue(new InGameMgrLoadInfo(UI_InGameUI_Manager.OnLoadStageObject, 3));
        ret += 3;
        queLoading.Enqueue(new InGameMgrLoadInfo(ResultManager.OnLoadStageObject, 3));
        ret += 3;

        Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;
        List<long> listPlayerCardUID = new List<long>();
        List<int> listPlayerCardPID = new List<int>();
        // Stays null unless the stage branch finds a first spawn monster, which skips the opponent
        // loop below.
        List<int> listOpCardPID = null;

        // Player card UIDs come from the deck; entries with non-positive UIDs or no matching card
        // are dropped in the loop further down.
        infoMgr.Deck.Fill_PlayerCardUIDs(ref listPlayerCardUID);

        // With match deck slots present, monster PIDs come from slots of deck type 0 with a
        // positive card PID; otherwise they come from the current stage's spawn table.
        if (infoMgr.Card.lst_MatchDeckSlot.Count > 0)
        {
            foreach (var item in infoMgr.Card.lst_MatchDeckSlot)
            {
                if (item.byDeckType == 0)
                {
                    int PlayerCardPID = item.card.iCard_PID;
                    if (PlayerCardPID > 0)
                    {
                        listPlayerCardPID.Add(PlayerCardPID);
                    }
                }
            }
        }

        else
        {
            Info_Map.Master_Stage stageInfo = MonoSingleton<StageManager>.instance.Get_CurrentStageInfo();
            // With no current stage info, no monsters are queued.
            if (stageInfo != null)
            {
                Info_Map.Master_StageMonster mastStageMonster = stageInfo.Monster;
                for (int i = 0; i < mastStageMonster.SpawnMonsters.Length; ++i)
                {
                    Info_Map.Master_SpawnMonster spawnMonster = mastStageMonster.SpawnMonsters[i];
                    int PlayerCardPID = spawnMonster.iPID;
                    listPlayerCardPID.Add(PlayerCardPID);
                    // Only the first spawn monster's summon deck is used for the opponent cards;
                    // the other entries' summon deck PIDs are not read.
                    if (i == 0)
                    {
                        listOpCardPID = MonoSingleton<Info_Manager>.instance.SummonDeck.Fill_MonsterDeckCardList(spawnMonster.iSummonDeckPID);
                    }
                }
            }
        }

        // Captured now, after InitStageObject, so every queued character step parents under this
        // root.
        Transform parentTrans = goParent_Normal_Object.transform;

        // Incremented only for cards that pass both checks, so names run 0, 1, 2 without gaps.
        int nameIdx = 0;
        foreach (var niPID in listPlayerCardUID)
        {
            if (niPID <= 0)
                continue;
            var cinfo = infoMgr.Card.FindCard(niPID, true);
            if (cinfo == null)
                continue;
            int ciPID = cinfo.iCard_PID;
            // Player cards get the player tag and request the battle cry effect; the real UID is
            // passed so Init_Skill_Effect_Object can read the card's skill slots.
            queLoading.Enqueue(new InGameCharLoadInfo(SpawnChar, niPID, ciPID, parentTrans, "Summon_Card", nameIdx++, Char.PlayerTag, true));
        }

        // Each group restarts its index, so names are unique only within a prefix.
        nameIdx = 0;
        foreach (int pPID in listPlayerCardPID)
        {
            // UID -1 marks a character with no owned card.
            queLoading.Enqueue(new InGameCharLoadInfo(SpawnChar, -1, pPID, parentTrans, "SpawnObject_Monster", nameIdx++, Char.MonsterTag, false));
            ++ret;
        }
        if (listOpCardPID != null)
        {
            nameIdx = 0;
            foreach (int opPID in listOpCardPID)
            {
                queLoading.Enqueue(new InGameCharLoadInfo(SpawnChar, -1, opPID, parentTrans, "SpawnObject_Card", nameIdx++, Char.MonsterTag, false));
                ++ret;
            }
        }

        return ret;
    }

    /// <summary>
    /// Returns null when pid is negative, no prefab name exists or instantiation fails; pid 0
    /// passes the first check.
    /// </summary>
    private GameObject SpawnCharObj(Transform trParent, int pid, string namePrefix = null, int nameIndex = 0, bool bLoadCineBattleCryEfx = false)
    {
        if (pid < 0) return null;

        string prefabName = CharManager.GetCharPrefabName(pid);
        if (prefabName == null) return null;

        GameObject goSpawnRequestChar = CharManager.CharInstantiate(pid, prefabName, bLoadCineBattleCryEfx);
        if (goSpawnRequestChar == null)
        {
            return null;
        }

        GameObject.DontDestroyOnLoad(goSpawnRequestChar);
        goSpawnRequestChar.transform.parent = trParent;

        // Without a prefix the instantiated name is kept; with one, prefix "Summon_Card", prefab
        // "Knight" and index 2 give "Summon_Card_Knight_2".
        if (namePrefix != null)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}_{1}_{2}", namePrefix, prefabName, nameIndex);
            goSpawnRequestChar.name = sb.ToString();
        }

        // Pooled characters wait inactive; Find_Normal_Object hands out only inactive objects.
        goSpawnRequestChar.SetActive(false);

        return goSpawnRequestChar;
    }

    /// <summary>
    /// Callback run by InGameCharLoadInfo.DoLoad for each queued character step.
    /// </summary>
    private void SpawnChar(long uid, int pid,
						   Transform trParent, string namePrefix, int nameIndex,
						   string szTag, bool bLoadCineBattleCryEfx)
    {
        SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "{0}_{1}: {2}\n", new object[] { namePrefix, nameIndex, pid });

        GameObject goSpawnRequestChar = SpawnCharObj(trParent, pid, namePrefix, nameIndex, bLoadCineBattleCryEfx);
        if (goSpawnRequestChar != null)
        {
            // The tag must be set before Init_Skill_Effect_Object, which copies the owner's tag
            // into skill entries, keys and summoned characters.
            goSpawnRequestChar.tag = szTag;
            // No casting character exists yet, so skills are initialised with only the owner
            // GameObject.
            this.Init_Skill_Effect_Object(goSpawnRequestChar, null, uid, pid);

            // A new entry starts with bUse false, so it is available to Find_Normal_Object.
            listSpawn_Normal_Charater_Info spawnCharInfo = new listSpawn_Normal_Charater_Info();
            spawnCharInfo.iPID = pid;
            spawnCharInfo.go = goSpawnRequestChar;
            listSpawn_Normal_Object.Add(spawnCharInfo);
        }
    }

    /// <summary>
    /// Returns the first entry whose PID and tag match, whose object is alive and inactive and not
    /// yet in use, and marks it in use; returns null when none qualifies.
    /// </summary>
    public GameObject Find_Normal_Object(int card_PID, string strTag)
    {
        foreach (var spawnObjectInfo in listSpawn_Normal_Object)
        {
            // Entries whose object was destroyed are not skipped here but fail the null check
            // below.
            if (spawnObjectInfo.go != null && spawnObjectInfo.bUse == true)
                continue;
            if (spawnObjectInfo.iPID == card_PID && spawnObjectInfo.go != null && spawnObjectInfo.go.activeSelf == false)
            {
                if (spawnObjectInfo.go.CompareTag(strTag) == false)
                    continue;
                spawnObjectInfo.bUse = true;
                return spawnObjectInfo.go;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first live, active object with this PID and tag, ignoring and leaving the in-use
    /// flag.
    /// </summary>
    public GameObject FindActive_Normal_Object(int card_PID, string strTag)
    {
        foreach (var spawnObjectInfo in listSpawn_Normal_Object)
        {
            if (spawnObjectInfo.iPID == card_PID && spawnObjectInfo.go != null && spawnObjectInfo.go.activeSelf)
            {
                if (spawnObjectInfo.go.CompareTag(strTag) == false)
                    continue;
                return spawnObjectInfo.go;
            }
        }

        return null;
    }

    public static void RemoveCharGameObject(GameObject goChar)
    {
        // Destroys in the same frame rather than at frame end.
        GameObject.DestroyImmediate(goChar);
    }

    /// <summary>
    /// Destroys pooled objects before their parent roots, nulls the skill references and the root
    /// fields, then asks GameManager to release memory.
    /// </summary>
    public void DeleteAllObject()
    {
        foreach (listSpawn_Normal_Charater_Info spawnObjectInfo in listSpawn_Normal_Object)
        {
            if (spawnObjectInfo.go != null)
            {
                RemoveCharGameObject(spawnObjectInfo.go);
            }
        }

        listSpawn_Normal_Object.Clear();

        foreach (listSpawn_Object_Charater_Info spawnObjChar in listSpawn_Object_Char)
        {
            if (spawnObjChar.goObjectChar != null)
            {
                RemoveCharGameObject(spawnObjChar.goObjectChar);
            }
        }

        listSpawn_Object_Char.Clear();

        foreach (listSpawn_Summon_Charater_Info spawnSummonChar in listSpawn_Summon_Char)
        {
            if (spawnSummonChar.goSummonChar != null)
            {
                RemoveCharGameObject(spawnSummonChar.goSummonChar);
            }
        }
        listSpawn_Summon_Char.Clear();

        foreach (listSpawn_SkillObjectInfo spawnSkillInfo in listSpawn_SkillObject)
        {
            if (spawnSkillInfo.skill != null)
            {
                // Destroys the whole host GameObject, not only the skill component.
                GameObject.DestroyImmediate(spawnSkillInfo.skill.gameObject);
                spawnSkillInfo.skill = null;
            }
        }

        listSpawn_SkillObject.Clear();


        foreach (List<listSpawn_SkillObjectInfo> spawnSkillInfoList in DicSpawn_SkillObject_OTHER.Values)
        {
            for (int i = 0; i < spawnSkillInfoList.Count; ++i)
            {
                // Several entries under one key can share a host GameObject when charge copies
                // were created; once it is destroyed the remaining references compare equal to
                // null under Unity's operator and are skipped.
                if (spawnSkillInfoList[i].skill != null)
                {
                    GameObject.DestroyImmediate(spawnSkillInfoList[i].skill.gameObject);
                    spawnSkillInfoList[i].skill = null;
                }
            }
        }
        DicSpawn_SkillObject_OTHER.Clear();


        foreach (List<listSpawn_SkillObjectInfo> spawnSkillInfoList in DicSpawn_SkillObject_OTHER_Summon.Values)
        {
            for (int i = 0; i < spawnSkillInfoList.Count; ++i)
            {
                if (spawnSkillInfoList[i].skill != null)
                {
                    GameObject.DestroyImmediate(spawnSkillInfoList[i].skill.gameObject);
                    spawnSkillInfoList[i].skill = null;
                }
            }
        }
        DicSpawn_SkillObject_OTHER_Summon.Clear();


        // These entries are destroyed but the dictionary is not cleared here.
        foreach (listSpawn_SkillObjectInfo spawnSkillInfo in DicSpawn_Skill_Object_Combination.Values)
        {
            if (spawnSkillInfo.skill != null)
            {
                GameObject.DestroyImmediate(spawnSkillInfo.skill.gameObject);
                spawnSkillInfo.skill = null;
            }
        }


        // Roots go last; destroying a root also destroys any children the loops above did not
        // reach.
        if (goParent_Normal_Object != null)
        {
            GameObject.DestroyImmediate(goParent_Normal_Object);
            goParent_Normal_Object = null;
        }

        if (goParent_SkillObject != null)
        {
            GameObject.DestroyImmediate(goParent_SkillObject);
            goParent_SkillObject = null;
        }

        if (goParent_Object_Char != null)
        {
            GameObject.DestroyImmediate(goParent_Object_Char);
            goParent_Object_Char = null;
        }
        if (goParent_Summon_Char != null)
        {
            GameObject.DestroyImmediate(goParent_Summon_Char);
            goParent_Summon_Char = null;
        }
        if (goParent_Object_Grave != null)
        {
            GameObject.DestroyImmediate(goParent_Object_Grave);
            goParent_Object_Grave = null;
        }

        GameManager.MemoryRelease();
    }

    /// <summary>
    /// Linear search for the first unused entry with this tag, character PID and skill index, which
    /// it marks in use; returns null otherwise.
    /// </summary>
    public Skill_Base Find_Skill(int iPID, int iSkillIndex, string strTag)
    {

        for (int i = 0, count = listSpawn_SkillObject.Count; i < count; i++)
        {
            if (listSpawn_SkillObject[i].bUse == true)
                continue;
            // Tags compare by plain string equality against the owner tag recorded at creation.
            if (listSpawn_SkillObject[i].strTagName != strTag)
                continue;

            if (listSpawn_SkillObject[i].iPID == iPID && listSpawn_SkillObject[i].iSkillIndex == iSkillIndex)
            {
                listSpawn_SkillObject[i].bUse = true;
                return listSpawn_SkillObject[i].skill;
            }
        }

        return null;
    }

	/// <summary>
	/// Picks an entry by charge position rather than by availability, marking it in use even if it
	/// already was. chargeIndex must lie within the key's list or the indexer throws; index 0 is
	/// the first entry appended for that key.
	/// </summary>
	public Skill_Base Find_Skill_OtherCharge(GameObject go, int iSkillIndex, string strTag, int chargeIndex)
	{
		// Matches only when strTag equals the tag the owner had when the entries were created.
		string keyStr = go.GetHashCode().ToString() + iSkillIndex.ToString() + strTag;
		if (DicSpawn_SkillObject_OTHER.ContainsKey(keyStr))
		{
			List<listSpawn_SkillObjectInfo> list = DicSpawn_SkillObject_OTHER[keyStr];
			list[chargeIndex].bUse = true;
			return list[chargeIndex].skill;
		}
		
		return null;
	}

	/// <summary>
	/// Returns the first unused entry under the owner's key and marks it in use, or null when the
	/// key is absent or all entries are taken.
	/// </summary>
	public Skill_Base Find_Skill_Other(GameObject go, int iSkillIndex, string strTag)
    {
        string keyStr = go.GetHashCode().ToString() + iSkillIndex.ToString() + strTag;
        if (DicSpawn_SkillObject_OTHER.ContainsKey(keyStr))
        {
            List<listSpawn_SkillObjectInfo> list = DicSpawn_SkillObject_OTHER[keyStr];
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].bUse == false)
                {
                    list[i].bUse = true;
                    return list[i].skill;
                }
            }
        }

        return null;
    }
    /// <summary>
    /// Same lookup against the summon dictionary.
    /// </summary>
    public Skill_Base Find_Skill_Other_Summon(GameObject go, int iSkillIndex, string strTag)
    {
        string keyStr = go.GetHashCode().ToString() + iSkillIndex.ToString() + strTag;
        if (DicSpawn_SkillObject_OTHER_Summon.ContainsKey(keyStr))
        {
            List<listSpawn_SkillObjectInfo> list = DicSpawn_SkillObject_OTHER_Summon[keyStr];
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].bUse == false)
                {
                    list[i].bUse = true;
                    return list[i].skill;
                }
            }
        }

        return null;
    }
    /// <summary>
    /// Entries with a null owner match any caller; otherwise the owner must be the same GameObject.
    /// Object characters are tagged with the object tag at creation, so strTag must be that tag to
    /// match.
    /// </summary>
    public GameObject Find_Object_Char(GameObject goParent, int card_PID, string strTag)
    {
        if (goParent == null)
            return null;
        foreach (var spawnObjectInfo in listSpawn_Object_Char)
        {
            if (spawnObjectInfo.goParent != null && goParent != spawnObjectInfo.goParent)
                continue;
            if (spawnObjectInfo.goObjectChar != null && spawnObjectInfo.bUse == true)
                continue;
            if (spawnObjectInfo.iPID == card_PID && spawnObjectInfo.goObjectChar != null && spawnObjectInfo.goObjectChar.activeSelf == false)
            {
                if (spawnObjectInfo.goObjectChar.CompareTag(strTag) == false)
                    continue;
                spawnObjectInfo.bUse = true;
                return spawnObjectInfo.goObjectChar;
            }
        }

        return null;
    }
    /// <summary>
    /// Summoned characters carry their owner's tag, so strTag normally equals the owner's tag.
    /// </summary>
    public GameObject Find_Summon_Object(GameObject goParent, int _PID, string strTag)
    {
        if (goParent == null)
            return null;
        foreach (var spawnObjectInfo in listSpawn_Summon_Char)
        {
            if (spawnObjectInfo.goParent != null && goParent != spawnObjectInfo.goParent)
                continue;
            if (spawnObjectInfo.goSummonChar != null && spawnObjectInfo.bUse == true)
                continue;
            if (spawnObjectInfo.iPID == _PID && spawnObjectInfo.goSummonChar != null && spawnObjectInfo.goSummonChar.activeSelf == false)
            {
                if (spawnObjectInfo.goSummonChar.CompareTag(strTag) == false)
                    continue;
                spawnObjectInfo.bUse = true;
                return spawnObjectInfo.goSummonChar;
            }
        }

        return null;
    }

    /// <summary>
    /// Pre-creates everything one character can use: its base skill, unit skills, battle cry
    /// summon, ability skill, and then every skill reached from these through
    /// CheckNeedInitSkillCustom.
    /// </summary>
    public void Init_Skill_Effect_Object(GameObject goParent, Char castChar, long _nUID, int _PID)
    {
        // playerCharInfo is dereferenced whenever UnitSkillPIDs is non-empty, so this relies on
        // FindCard returning an object for every UID passed, including -1.
        PlayerCharInfo playerCharInfo = MonoSingleton<Info_Manager>.instance.Card.FindCard(_nUID, false);
        Info_Char.Master_Char charInfo;
        if (!MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(_PID, out charInfo))
        {
            Debug.LogError("None Char PID : " + _PID);
            // Falls back to default character data, so the steps below run on its default values.
            charInfo = new Info_Char.Master_Char();
        }
		int baseSkillPID = charInfo.BaseSkillPID;
        // Unlike the other skill kinds, a base skill PID of 0 is still looked up.
        if (baseSkillPID >= 0)
        {
            Info_Skill.Master_Skill skillInfo;
            if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(baseSkillPID, out skillInfo))
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendFormat("Spawn_{0}", MonoSingleton<Info_Manager>.instance.String.GetString(skillInfo.strName));

                GameObject goObj = new GameObject(stringBuilder.ToString());
                goObj.transform.parent = this.goParent_SkillObject.transform;

                Skill_Base skillObj = MonoSingleton<SkillManager>.instance.AddSkillComponentType(goObj, skillInfo);
            

                // Every skill object is initialised with slot index 1; the base skill uses skill
                // slot 0.
                int skillSlotIndex = 1;
                skillObj.InitSkill(goParent, castChar, skillSlotIndex, 0, skillInfo.iPID, null, 0);

                listSpawn_SkillObjectInfo spawnSkillInfo = new listSpawn_SkillObjectInfo();
                spawnSkillInfo.iPID = _PID;
                spawnSkillInfo.bUse = false;
				// The stored index is the base skill's PID, which is what Find_Skill must be asked
				// for.
				spawnSkillInfo.iSkillIndex = baseSkillPID;
                spawnSkillInfo.skill = skillObj;
                spawnSkillInfo.strTagName = goParent.tag;
                this.listSpawn_SkillObject.Add(spawnSkillInfo);
            }
            else
            {
                SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Init_Skill_Effect_Object() SkillTable Not Found : {0}\n", new object[] { baseSkillPID });
            }
        }

		// A card with a positive PID only gets objects for slots whose own skill PID is positive;
		// cards without one get all unit skills. SkillSlot must hold at least as many slots as
		// UnitSkillPIDs.
		int Max = charInfo.UnitSkillPIDs.Count;
        for (int i = 0; i < Max; ++i)
        {
            if (playerCharInfo.iCard_PID > 0)
            {
                if (playerCharInfo.SkillSlot[i].iSkillPID > 0)
                {
                    Check_AddListSpawn_SkillObject(goParent, castChar, _PID, charInfo.UnitSkillPIDs[i], i, null);
                }
            }
            else
            {
                Check_AddListSpawn_SkillObject(goParent, castChar, _PID, charInfo.UnitSkillPIDs[i], i, null);
            }
        }
		// Every return inside this block ends the whole method, so a missing battle cry skill or
		// summon prefab also skips the ability skill and the custom walk below.
		if (charInfo.BattleCrySkillPID > 0)
		{
			int battleCrySkillPID = charInfo.BattleCrySkillPID;
			if (!MonoSingleton<Info_Manager>.instance.Skill.ContainsSkillData(battleCrySkillPID))
			{
				SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Init_Skill_Effect_Object() SkillTable Not Found : {0}\n", new object[] {battleCrySkillPID});
				return;
			}
			else
			{
				Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(battleCrySkillPID, false);
				if (skillData.iSummon_Card_Index > 0)
				{
					if (!MonoSingleton<Info_Manager>.instance.Char.IsValidCharPID(skillData.iSummon_Card_Index))
					{
						return;
					}
					string prefabName = CharManager.GetCharPrefabName(skillData.iSummon_Card_Index);
					if (prefabName == null)
					{
						return;
					}
					GameObject goPrefab = CharManager.CharInstantiate(skillData.iSummon_Card_Index, prefabName, false);
					if (goPrefab == null)
					{
						return;
					}
					listSpawn_Summon_Charater_Info spawnObjectInfo = new listSpawn_Summon_Charater_Info();
					spawnObjectInfo.bUse = false;
					spawnObjectInfo.iPID = skillData.iSummon_Card_Index;
					spawnObjectInfo.goSummonChar = goPrefab;
					spawnObjectInfo.goParent = goParent;

					// The summoned character gets a Char component and its owner's tag, waits
					// inactive under the summon root, and has its own skill objects set up by
					// CharManager.
					Char ch = goPrefab.AddComponent<Char>();
					goPrefab.tag = goParent.tag;
					goPrefab.transform.parent = this.goParent_Summon_Char.transform;
					goPrefab.SetActive(false);
					MonoSingleton<CharManager>.instance.CheckNeedSetCharSkillObject(goPrefab, ch);
					this.listSpawn_Summon_Char.Add(spawnObjectInfo);
				}
			}
		}
		// The ability skill is stored against skill slot 0.
		if (charInfo.AbilitySkillPID > 0)
		{
			Check_AddListSpawn_SkillObject(goParent, castChar, _PID, charInfo.AbilitySkillPID, 0, null);
		}

        float t0 = Time.realtimeSinceStartup;
        // This walk creates only skills linked from the character's skills; the root skills were
        // created above, so it must come after them.
        Check_AddListSpawn_SkillObjectCustom(goParent, castChar, _PID, charInfo);
        float t1 = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Routes creation to the keyed pools when bIfHitSkill is set and to the plain list otherwise,
    /// always with skill slot 0.
    /// </summary>
    private void Check_AddListSpawn_SkillObject_Switch(GameObject goParent, Char castChar, int _PID, int iSkillIndex, bool bIfHitSkill, bool bOtherSummoned = false, Info_Skill.Master_Skill calledSkillInfo = null)
    {
        if (bIfHitSkill)
        {
            Check_AddListSpawn_SkillObject_Other(goParent, castChar, _PID, iSkillIndex, 0, bOtherSummoned, calledSkillInfo);
        }
        else
        {
            Check_AddListSpawn_SkillObject(goParent, castChar, _PID, iSkillIndex, 0, calledSkillInfo);
        }
    }

    /// <summary>
    /// Creates either an object character, when the skill has an object table index, or a skill
    /// host with its component plus an optional summoned character; non-positive or unknown skill
    /// PIDs add nothing.
    /// </summary>
    private void Check_AddListSpawn_SkillObject(GameObject goParent, Char castChar, int _PID, int iSkillIndex, int iSkillSlot, Info_Skill.Master_Skill calledSkillInfo = null)
    {
        if (iSkillIndex <= 0)
        {
            return;
        }

        if (!MonoSingleton<Info_Manager>.instance.Skill.ContainsSkillData(iSkillIndex))
        {
            SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Init_Skill_Effect_Object() SkillTable Not Found : {0}\n", new object[] { iSkillIndex });
            return;
        }

        Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iSkillIndex, false);

        if (skillData.iObjectSkillTable_Index > 0)
        {
            // The indexer throws if the object table has no entry for this index.
            Info_AddObject.cAddObject_Base cAddObject_Base = MonoSingleton<Info_Manager>.instance.AddObject.dicAddObject_Base[skillData.iObjectSkillTable_Index];

            if (!MonoSingleton<Info_Manager>.instance.Char.IsValidCharPID(cAddObject_Base.iChar_PID))
            {
                return;
            }

            string prefabName = CharManager.GetCharPrefabName(cAddObject_Base.iChar_PID);
            if (prefabName == null)
            {
                return;
            }

            GameObject goPrefab = CharManager.CharInstantiate(cAddObject_Base.iChar_PID, prefabName ,false);
            if (goPrefab == null)
            {
                return;
            }

            StringBuilder stringBuilder2 = new StringBuilder();
            // The current pool size becomes the suffix, so the fourth object character from prefab
            // "Tower" is named "Object_Char_Tower_3".
            stringBuilder2.AppendFormat("Object_Char_{0}_{1}", prefabName, this.listSpawn_Object_Char.Count);

            GameObject.DontDestroyOnLoad(goPrefab);
            // Object characters always get the object tag, whatever their owner's tag.
            goPrefab.tag = Char.ObjectTag;
            goPrefab.transform.parent = this.goParent_Object_Char.transform;
            goPrefab.name = stringBuilder2.ToString();
            goPrefab.SetActive(false);

            listSpawn_Object_Charater_Info newInfo = new listSpawn_Object_Charater_Info();
            newInfo.iPID = cAddObject_Base.iChar_PID;
            newInfo.goParent = goParent;
            newInfo.goObjectChar = goPrefab;
            this.listSpawn_Object_Char.Add(newInfo);
        }
        else
        {
            // The object is created with the skill name and then renamed with a "Spawn_" prefix.
            GameObject goObj = new GameObject(MonoSingleton<Info_Manager>.instance.String.GetString(skillData.strName));

            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendFormat("Spawn_{0}", MonoSingleton<Info_Manager>.instance.String.GetString(skillData.strName));
            goObj.name = stringBuilder.ToString();

            goObj.transform.parent = this.goParent_SkillObject.transform;

            Skill_Base skillBase = MonoSingleton<SkillManager>.instance.AddSkillComponentType(goObj, skillData);

            int skillSlotIndex = 1;
            skillBase.InitSkill(goParent, castChar, skillSlotIndex, iSkillSlot, skillData.iPID, calledSkillInfo, 0);

            listSpawn_SkillObjectInfo spawnSkillInfo = new listSpawn_SkillObjectInfo();
            spawnSkillInfo.iPID = _PID;
            spawnSkillInfo.bUse = false;
            spawnSkillInfo.iSkillIndex = iSkillIndex;
            spawnSkillInfo.skill = skillBase;
            spawnSkillInfo.strTagName = goParent.tag;
            // The skill entry is stored before the summon step, so a failed summon lookup below
            // still leaves the skill in the pool.
            this.listSpawn_SkillObject.Add(spawnSkillInfo);

            if (skillData.iSummon_Card_Index > 0)
            {
                if (!MonoSingleton<Info_Manager>.instance.Char.IsValidCharPID(skillData.iSummon_Card_Index))
                {
                    return;
                }
                string prefabName = CharManager.GetCharPrefabName(skillData.iSummon_Card_Index);
                if (prefabName == null)
                {
                    return;
                }
                GameObject goPrefab = CharManager.CharInstantiate(skillData.iSummon_Card_Index, prefabName, false);
                if (goPrefab == null)
                {
                    return;
                }
                listSpawn_Summon_Charater_Info spawnObjectInfo = new listSpawn_Summon_Charater_Info();
                spawnObjectInfo.bUse = false;
                spawnObjectInfo.iPID = skillData.iSummon_Card_Index;
                spawnObjectInfo.goSummonChar = goPrefab;
                spawnObjectInfo.goParent = goParent;

                Char ch = goPrefab.AddComponent<Char>();
                goPrefab.tag = goParent.tag;
                goPrefab.transform.parent = this.goParent_Summon_Char.transform;
                goPrefab.SetActive(false);
                MonoSingleton<CharManager>.instance.CheckNeedSetCharSkillObject(goPrefab, ch);
                this.listSpawn_Summon_Char.Add(spawnObjectInfo);
            }
        }

    }

    /// <summary>
    /// Creates the key's list on first use, then appends, so repeated calls for one owner and skill
    /// build a list in call order.
    /// </summary>
    private void AddDicSpawnSkillObjectOther(string keyStr, listSpawn_SkillObjectInfo Info)
    {
        if (!this.DicSpawn_SkillObject_OTHER.ContainsKey(keyStr))
        {
            this.DicSpawn_SkillObject_OTHER.Add(keyStr, new List<listSpawn_SkillObjectInfo>());
        }
        this.DicSpawn_SkillObject_OTHER[keyStr].Add(Info);
    }
    private void AddDicSpawnSkillObjectOther_Summon(string keyStr, listSpawn_SkillObjectInfo Info)
    {
        if (!this.DicSpawn_SkillObject_OTHER_Summon.ContainsKey(keyStr))
        {
            this.DicSpawn_SkillObject_OTHER_Summon.Add(keyStr, new List<listSpawn_SkillObjectInfo>());
        }
        this.DicSpawn_SkillObject_OTHER_Summon[keyStr].Add(Info);
    }


    /// <summary>
    /// Creates one host GameObject carrying one or more copies of a skill component, stores each
    /// copy in the keyed pools and adds a summoned character when the skill names one. Any
    /// exception is logged as a warning and swallowed, leaving whatever was created before it in
    /// place.
    /// </summary>
    private void Check_AddListSpawn_SkillObject_Other(GameObject goParent, Char castChar, int _PID, int iSkillIndex, int count = 0, bool bSummoned = false, Info_Skill.Master_Skill calledSkillInfo = null)
    {
        if (iSkillIndex <= 0)
        {
            return;
        }

        if (!MonoSingleton<Info_Manager>.instance.Skill.ContainsSkillData(iSkillIndex))
        {
            SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Init_Skill_Effect_Object() SkillTable Not Found : {0}\n", new object[] { iSkillIndex });
            return;
        }
        try
        {

            Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iSkillIndex, false);
            GameObject goObj = new GameObject(MonoSingleton<Info_Manager>.instance.String.GetString(skillData.strName));

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("Spawn_{0}({1})", MonoSingleton<Info_Manager>.instance.String.GetString(skillData.strName), skillData.iPID);
            goObj.name = stringBuilder.ToString();
            goObj.transform.parent = this.goParent_SkillObject.transform;

            Skill_Base skillBase = null;


            // Copies per host: one unless a charging caller gives both times, otherwise the
            // truncated ratio capped at 10. Max 3.0 and per-level 1.0 give 3, 2.5 and 1.0 give 2,
            // 25 and 2 give 10. A ratio below 1, such as 0.5 over 1.0, gives 0, so no entries are
            // stored although the host exists.
            int count2 = 1;
            if (calledSkillInfo != null)
            {
                if (calledSkillInfo.fStraightSkillCharge_MaxTimeSecond == 0 || skillData.fStraightSkillCharge_1LevelPerSecond == 0)
                {
                    count2 = 1;
                }
                else
                {
                    count2 = (int)(calledSkillInfo.fStraightSkillCharge_MaxTimeSecond / skillData.fStraightSkillCharge_1LevelPerSecond);
                    if (count2 > 10)
                    {
                        count2 = 10;
                    }
                }
            }
            for (int i = 0; i < count2; ++i)
            {
                // Every copy is added as another component on the same host GameObject.
                skillBase = MonoSingleton<SkillManager>.instance.AddSkillComponentType(goObj, skillData);

                int skillSlotIndex = 1;
                // The last argument is the charge level, counting from 1.
                skillBase.InitSkill(goParent, castChar, skillSlotIndex, 0, skillData.iPID, calledSkillInfo, i + 1);

                listSpawn_SkillObjectInfo spawnSkillInfo = new listSpawn_SkillObjectInfo();
                spawnSkillInfo.iPID = _PID;
                spawnSkillInfo.iSkillIndex = iSkillIndex;
			spawnSkillInfo.skill = skillBase;
                spawnSkillInfo.strTagName = goParent.tag;

                // Built from the owner's tag at this moment; later lookups must use the same tag
                // to find these entries.
                string keyStr = goParent.GetHashCode().ToString() + iSkillIndex.ToString() + goParent.tag;
			if (bSummoned)
			{
				AddDicSpawnSkillObjectOther_Summon(keyStr, spawnSkillInfo);
			}
			else
			{
				AddDicSpawnSkillObjectOther(keyStr, spawnSkillInfo);
			}
		}
			// The summon step runs once per call, after all copies are stored.
			if (skillData.iSummon_Card_Index > 0)
			{
				if (!MonoSingleton<Info_Manager>.instance.Char.IsValidCharPID(skillData.iSummon_Card_Index))
				{
					return;
				}
				string prefabName = CharManager.GetCharPrefabName(skillData.iSummon_Card_Index);
				if (prefabName == null)
				{
					return;
				}
				GameObject goPrefab = CharManager.CharInstantiate(skillData.iSummon_Card_Index, prefabName, false);
				if (goPrefab == null)
				{
					return;
				}
				listSpawn_Summon_Charater_Info spawnObjectInfo = new listSpawn_Summon_Charater_Info();
				spawnObjectInfo.bUse = false;
				spawnObjectInfo.iPID = skillData.iSummon_Card_Index;
				spawnObjectInfo.goSummonChar = goPrefab;
				spawnObjectInfo.goParent = goParent;

				Char ch = goPrefab.AddComponent<Char>();
				goPrefab.tag = goParent.tag;
                goPrefab.transform.parent = this.goParent_Summon_Char.transform;
                goPrefab.SetActive(false);
                MonoSingleton<CharManager>.instance.CheckNeedSetCharSkillObject(goPrefab, ch);
                this.listSpawn_Summon_Char.Add(spawnObjectInfo);
            }
        }
        catch
        {
            Debug.LogWarningFormat("Check_AddListSpawn_SkillObject_Other() TryCatch \n");
        }

    }
    /// <summary>
    /// Reads the master data through the character component and delegates to the overload below.
    /// </summary>
    public void Check_AddListSpawn_SkillObjectCustom(GameObject goParent, Char castChar, int _PID, Char charObj)
    {
        Check_AddListSpawn_SkillObjectCustom(goParent, castChar, _PID, charObj.Info.masterRef);
    }

    /// <summary>
    /// Walks the links of each positive root skill; the root skills themselves are not created
    /// here.
    /// </summary>
    public void Check_AddListSpawn_SkillObjectCustom(GameObject goParent, Char castChar, int _PID, Info_Char.Master_Char Info)
    {
		if (Info.BaseSkillPID > 0)
		{
			this.CheckNeedInitSkillCustom(goParent, castChar, _PID, Info.BaseSkillPID, false, false);
		}
		for (int i = 0; i < Info.UnitSkillPIDs.Count; i++)
		{
			if (Info.UnitSkillPIDs[i] > 0)
			{
				this.CheckNeedInitSkillCustom(goParent, castChar, _PID, Info.UnitSkillPIDs[i], false, false);
			}
		}
		if (Info.BattleCrySkillPID > 0)
		{
			this.CheckNeedInitSkillCustom(goParent, castChar, _PID, Info.BattleCrySkillPID, false, false);
		}
		if (Info.AbilitySkillPID > 0)
		{
			this.CheckNeedInitSkillCustom(goParent, castChar, _PID, Info.AbilitySkillPID, false, false);
		}
    }

    /// <summary>
    /// Recursive walk over a skill's links: for each linked skill it first recurses, so that
    /// skill's own links are created, then creates the linked skill. No record of visited PIDs is
    /// kept, so skill links must not form a cycle, and a skill reached twice is created twice.
    /// Unknown skill PIDs end the walk quietly.
    /// </summary>
    private void CheckNeedInitSkillCustom(GameObject goParent, Char castChar, int _PID, int skillPID, bool bIfHitSkill = false, bool bOtherSummoned = false)
	{
		Info_Skill.Master_Skill cLevelScriptData;
		if (!MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(skillPID, out cLevelScriptData))
		{
			return;
		}
		// The recursion always passes false for both flags, while the creation uses this call's
		// flags.
		if (cLevelScriptData.iCharAniEventUseSkillPID > 0)
		{
			this.CheckNeedInitSkillCustom(goParent, castChar, _PID, cLevelScriptData.iCharAniEventUseSkillPID, false, false);
			this.Check_AddListSpawn_SkillObject_Switch(goParent, castChar, _PID, cLevelScriptData.iCharAniEventUseSkillPID, bIfHitSkill, bOtherSummoned, null);
		}
		// Slot 0 holds the if-hit created skill, slot 1 the trigger's target skill and slot 2 the
		// ability skill.
		int[] skill_ID = new int[3];
		// A reaction-style skill walks only these three links; straight, buff, action table,
		// summon, matrix and trigger links below are skipped for it.
		if (this.IsReActionSkillStyle(cLevelScriptData, ref skill_ID))
		{
			for (int i = 0; i < skill_ID.Length; i++)
			{
				if (skill_ID[i] > 0)
				{
					if (i != 0)
					{
						// Slots 1 and 2 get five copies each, and the recursion runs five times
						// too, so their own links are also created five times; slot 0 gets one.
						for (int j = 0; j < 5; j++)
						{
							// The recursion sets bIfHitSkill, so the linked skill's own links land
							// in the keyed pools.
							this.CheckNeedInitSkillCustom(goParent, castChar, _PID, skill_ID[i], true, false);
							this.Check_AddListSpawn_SkillObject_Other(goParent, castChar, _PID, skill_ID[i], 0, bOtherSummoned, null);
						}
					}
					else
					{
						this.CheckNeedInitSkillCustom(goParent, castChar, _PID, skill_ID[i], true, false);
						this.Check_AddListSpawn_SkillObject_Other(goParent, castChar, _PID, skill_ID[i], 0, bOtherSummoned, null);
					}
				}
			}
		}
		else
		{
			// A straight skill on a charging skill always goes to the keyed pools and passes the
			// caller so Check_AddListSpawn_SkillObject_Other can create charge copies; otherwise
			// it follows this call's flag.
			if (cLevelScriptData.iStraightSkillID > 0)
			{
				this.CheckNeedInitSkillCustom(goParent, castChar, _PID, cLevelScriptData.iStraightSkillID, false, false);
				if (cLevelScriptData.fStraightSkillCharge_MaxTimeSecond > 0f)
				{
					this.Check_AddListSpawn_SkillObject_Switch(goParent, castChar, _PID, cLevelScriptData.iStraightSkillID, true, bOtherSummoned, cLevelScriptData);
				}
				else
				{
					this.Check_AddListSpawn_SkillObject_Switch(goParent, castChar, _PID, cLevelScriptData.iStraightSkillID, bIfHitSkill, bOtherSummoned, null);
				}
			}
			Info_Skill.Master_SkillBuff cBuff_Script_Data;
			// The buff-end skill is created five times, always in the non-summon keyed pool.
			if (cLevelScriptData.iBuffTable_Index > 0 && MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillBuff(cLevelScriptData.iBuffTable_Index, out cBuff_Script_Data) && cBuff_Script_Data.iBuffEndEvent_CallSkill_PID > 0)
			{
				for (int k = 0; k < 5; k++)
				{
					this.CheckNeedInitSkillCustom(goParent, castChar, _PID, cBuff_Script_Data.iBuffEndEvent_CallSkill_PID, false, false);
					this.Check_AddListSpawn_SkillObject_Other(goParent, castChar, _PID, cBuff_Script_Data.iBuffEndEvent_CallSkill_PID, 0, false, null);
				}
			}
			if (cLevelScriptData.goSkillActionTableData != null)
			{
				// The skill list comes from the SkillActionTableData component on the skill's
				// action table object, when it has one.
				SkillActionTableData component = cLevelScriptData.goSkillActionTableData.GetComponent<SkillActionTableData>();
				if (component != null)
				{
					List<int> skillPIDAllList = component.GetSkillPIDAllList();
					for (int i = 0; i < skillPIDAllList.Count; i++)
					{
						this.CheckNeedInitSkillCustom(goParent, castChar, _PID, skillPIDAllList[i], false, false);
						this.Check_AddListSpawn_SkillObject_Switch(goParent, castChar, _PID, skillPIDAllList[i], bIfHitSkill, false, null);
					}
				}
			}
			// The summoned character's base and ability skills are walked with both flags set, so
			// their links land in the summon pool under the owner's key; the summon-end skill goes
			// there as well.
			if (cLevelScriptData.iSummon_Card_Index > 0)
			{
				Info_Char.Master_Char charInfo;
				if (MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(cLevelScriptData.iSummon_Card_Index, out charInfo))
				{
					if (charInfo.BaseSkillPID > 0)
					{
						CheckNeedInitSkillCustom(goParent, castChar, _PID, charInfo.BaseSkillPID, true, true);
					}
					if (charInfo.AbilitySkillPID > 0)
					{
						CheckNeedInitSkillCustom(goParent, castChar, _PID, charInfo.AbilitySkillPID, true, true);
					}
				}
				if (cLevelScriptData.iSummon_End_CallSkillID > 0)
				{
					this.CheckNeedInitSkillCustom(goParent, castChar, _PID, cLevelScriptData.iSummon_End_CallSkillID, false, false);
					this.Check_AddListSpawn_SkillObject_Other(goParent, castChar, _PID, cLevelScriptData.iSummon_End_CallSkillID, 0, true, null);
				}
			}
			if (cLevelScriptData.iDefensiveMatrixDestroy_CallSkillID > 0)
			{
				this.CheckNeedInitSkillCustom(goParent, castChar, _PID, cLevelScriptData.iDefensiveMatrixDestroy_CallSkillID, false, false);
				this.Check_AddListSpawn_SkillObject_Switch(goParent, castChar, _PID, cLevelScriptData.iDefensiveMatrixDestroy_CallSkillID, bIfHitSkill, false, null);
			}
			// Trigger links: the called skill always; the target skill only when the target kind
			// is 6, while kind 5 was handled as a reaction style above.
			if (cLevelScriptData.iTriggerTable_Index > 0)
			{
				Info_Trigger.Master_Trigger triggerInfo = MonoSingleton<Info_Manager>.instance.Trigger.GetTriggerInfo(cLevelScriptData.iTriggerTable_Index);
				if (triggerInfo.iCalledSkillPID > 0)
				{
					this.CheckNeedInitSkillCustom(goParent, castChar, _PID, triggerInfo.iCalledSkillPID, false, false);
					this.Check_AddListSpawn_SkillObject_Switch(goParent, castChar, _PID, triggerInfo.iCalledSkillPID, bIfHitSkill, false, null);
				}
				if (triggerInfo.iTargetWhat == 6)
				{
					this.CheckNeedInitSkillCustom(goParent, castChar, _PID, triggerInfo.iTargetBecome, false, false);
					this.Check_AddListSpawn_SkillObject_Switch(goParent, castChar, _PID, triggerInfo.iTargetBecome, bIfHitSkill, false, null);
				}
			}
		}
	}

    /// <summary>
    /// Writes into the first three slots of skill_ID and returns true if any was written; slots not
    /// written keep their previous values, so callers pass a fresh zeroed array. Slot 2 may receive
    /// 0 when the ability PID is 0.
    /// </summary>
    public bool IsReActionSkillStyle(Info_Skill.Master_Skill skillInfo, ref int[] skill_ID)
    {
        bool result = false;
        if (skillInfo.iIFHitSkill_CreateSkill_ID > 0)
        {
            skill_ID[0] = skillInfo.iIFHitSkill_CreateSkill_ID;
            result = true;
        }
        if (skillInfo.iTriggerTable_Index > 0)
        {
            Info_Trigger.Master_Trigger triggerInfo = MonoSingleton<Info_Manager>.instance.Trigger.GetTriggerInfo(skillInfo.iTriggerTable_Index);
            if (triggerInfo.iTargetWhat == 5)
            {
                skill_ID[1] = triggerInfo.iTargetBecome;
                result = true;
            }
        }
        if (skillInfo.bAbilityEffectShow)
        {
            skill_ID[2] = skillInfo.iAbilitySkillPID;
            result = true;
        }

        return result;
    }

    public void ReleaseUseSkill()
    {
    }

	/// <summary>
	/// Returns one keyed skill entry to its pool by clearing its in-use flag. The owner is taken
	/// from the reaction source first, then the temporary caster, then the caster; the non-summon
	/// pool is searched before the summon pool, stopping at the first entry holding this exact
	/// component.
	/// </summary>
	public void ReleaseUseSkill_Other_AND_OtherSummon(Skill_Base skillBase)
	{
		if (skillBase == null)
		{
			return;
		}
		Char char1 = null;
		if (skillBase.Temp_CastChar != null)
		{
			char1 = (skillBase.Temp_CastChar as Char);
			// The temporary caster is also copied back into CastChar, which the summon search
			// below then uses.
			skillBase.CastChar = skillBase.Temp_CastChar;
		}
		else if (skillBase.CastChar != null)
		{
			char1 = (skillBase.CastChar as Char);
		}
		if (skillBase.ReactionSrcChar != null)
		{
			char1 = skillBase.ReactionSrcChar;
		}
		if (char1 != null)
		{
			// The key matches the stored one only when cachingGO is the owner GameObject used at
			// creation and nSkillNum equals the stored skill index.
			string keyStr = char1.cachingGO.GetHashCode().ToString() + skillBase.nSkillNum.ToString() + char1.tag;
			if (this.DicSpawn_SkillObject_OTHER.ContainsKey(keyStr))
			{
				List<listSpawn_SkillObjectInfo> list = this.DicSpawn_SkillObject_OTHER[keyStr];
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].skill == skillBase)
					{
						list[i].bUse = false;
						return;
					}
				}
			}
		}
		// Reached when no non-summon entry matched; without a caster there is nothing more to
		// search.
		if (skillBase.CastChar == null)
		{
			return;
		}
		char1 = skillBase.CastChar.GetChar();
		if (char1 != null)
		{
			string keyStr2 = char1.cachingGO.GetHashCode().ToString() + skillBase.nSkillNum.ToString() + char1.tag;
			if (this.DicSpawn_SkillObject_OTHER_Summon.ContainsKey(keyStr2))
			{
				List<listSpawn_SkillObjectInfo> list2 = this.DicSpawn_SkillObject_OTHER_Summon[keyStr2];
				for (int j = 0; j < list2.Count; j++)
				{
					if (list2[j].skill == skillBase)
					{
						list2[j].bUse = false;
						return;
					}
				}
			}
		}
	}

    /// <summary>
    /// Nulls the pools without destroying their objects; any later call that touches a pool throws.
    /// </summary>
    protected override void OnDestroy()
    {
        listSpawn_Normal_Object = null;
        listSpawn_SkillObject = null;
        DicSpawn_SkillObject_OTHER = null;
        DicSpawn_SkillObject_OTHER_Summon = null;
        DicSpawn_Skill_Object_Combination = null;
        listSpawn_Object_Char = null;
        listSpawn_Summon_Char = null;
        base.OnDestroy();
    }

    /// <summary>
    /// Pool entry for a normal character; bUse is set by Find_Normal_Object.
    /// </summary>
    private class listSpawn_Normal_Charater_Info
    {
        public bool bUse;
        public int iPID;
        public GameObject go;
    }

    /// <summary>
    /// Pool entry for one skill component; iPID is the owning character's PID and iSkillIndex the
    /// skill's PID.
    /// </summary>
    public class listSpawn_SkillObjectInfo
    {
        public bool bUse;
        public int iPID;
        public int iSkillIndex;
        public string strTagName;
        public Skill_Base skill;
    }

    /// <summary>
    /// Pool entry for an object character; goParent restricts which owner may take it.
    /// </summary>
    private class listSpawn_Object_Charater_Info
    {
        public GameObject goParent;
        public GameObject goObjectChar;
        public bool bUse;
        public int iPID;
    }

    /// <summary>
    /// Pool entry for a summoned character; goParent restricts which owner may take it.
    /// </summary>
    private class listSpawn_Summon_Charater_Info
    {
        public GameObject goParent;
        public GameObject goSummonChar;
        public bool bUse;
        public int iPID;
    }


    /// <summary>
    /// One step of the stage loading queue; DoLoad performs the step and returns the progress units
    /// it counts for.
    /// </summary>
    public abstract class InGameLoadInfo
    {
        public abstract int DoLoad();
    }

    /// <summary>
    /// Step that calls a manager's load method and reports the fixed increment it was built with, 3
    /// in PushSpawnObjectTo.
    /// </summary>
    public class InGameMgrLoadInfo : InGameLoadInfo
    {
        public delegate void FuncLoad();

        private FuncLoad _funcLoad;
        private int _incStepProgress;

        public InGameMgrLoadInfo(FuncLoad func, int incStep)
        {
            _funcLoad = func;
            _incStepProgress = incStep;
        }

        public override int DoLoad()
        {
            _funcLoad();

            return _incStepProgress;
        }
    }

    /// <summary>
    /// Step that stores every spawn argument at queue time and passes them to the callback when
    /// run.
    /// </summary>
    public class InGameCharLoadInfo : InGameLoadInfo
    {
        public delegate void FuncLoad(long uid, int pid,
                                      Transform trParent, string namePrefix, int nameIndex,
                                      string szTag, bool bLoadCineBattleCryEfx);

        private FuncLoad _funcLoad;
        private long _nUID;
        private int _iPID;
        private Transform _trParent;
        private string _namePrefix;
        private int _nameIndex;
        private string _tag;
        private bool _bLoadCineBattleCryEfx;

        public InGameCharLoadInfo(FuncLoad func, long uid, int pid,
								  Transform trParent, string namePrefix, int nameIndex,
								  string szTag, bool bLoadCineBattleCryEfx)
        {
            _nUID = uid;
            _iPID = pid;
            _funcLoad = func;
            _trParent = trParent;
            _namePrefix = namePrefix;
            _nameIndex = nameIndex;
            _tag = szTag;
            _bLoadCineBattleCryEfx = bLoadCineBattleCryEfx;
        }

        public override int DoLoad()
        {
            _funcLoad(_nUID, _iPID, _trParent, _namePrefix, _nameIndex, _tag, _bLoadCineBattleCryEfx);

            // Each character step counts as one unit, whether or not the spawn succeeded.
            return 1;
        }
    }
}
