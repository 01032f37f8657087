/*
 * Creates, stores and fires skill-spawned objects, and owns one skill "account" per side (player
 * and monster). Object skills are kept per caster under a string key built from the caster's hash
 * code plus either the table index's hash code or the ObjectTableData's hash code. The Init
 * methods create the object and disable it straight away, and the Use methods look it up by the
 * same key and call OnSkillLoop. Each account is a tagged GameObject, created on first init,
 * attached to a parent character and loaded with skill PIDs and enhance values. Load destroys
 * every stored object and clears both account references, so the Init methods must run again
 * afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ObjectSkillManager : MonoSingleton<ObjectSkillManager>
{
	public Char_Object_Account charObjectAccount_Player;

	public Char_Object_Account charObjectAccount_Monster;

	private Dictionary<string, GameObject> dicCharObject = new Dictionary<string, GameObject>();

	public enum eAccountType
	{
		PLAYER,
		MONSTER
	}

	public override void Load()
	{
		this.DeleteAllObjects();
	}

	/// <summary>
	/// A player tag maps to the monster account. A monster tag, or any other tag, maps to the
	/// player account.
	/// </summary>
	public Char_Object_Account GetEnemyAccount(string tag)
	{
		if (Char.IsPlayerTag(tag))
		{
			return this.charObjectAccount_Monster;
		}
		if (Char.IsMonsterTag(tag))
		{
			return this.charObjectAccount_Player;
		}
		return this.charObjectAccount_Player;
	}

	/// <summary>
	/// A positive table index takes priority, and the editor table object is used only when the
	/// index is zero or below. If neither is set, nothing is created.
	/// </summary>
	public void CheckObjectSkill_Init(Char CastChar, Info_Skill.Master_Skill skillInfo)
	{
		if (skillInfo.iObjectSkillTable_Index > 0)
		{
			this.InitSkill(CastChar, skillInfo.iObjectSkillTable_Index);
		}
		else if (skillInfo.goObjectSkillTableData != null)
		{
			this.InitSkill_EffectEditor(CastChar, skillInfo.goObjectSkillTableData.GetComponent<ObjectTableData>());
		}
	}

	public void InitSkill(Char CastChar, int objectSkill_Index)
	{
		this.CreateSkill(CastChar, objectSkill_Index);
		// The key must match CreateSkill's. int.GetHashCode returns the value itself, so a caster
		// hash of 1234 and index 56 give the key "123456".
		Char_Object component = this.dicCharObject[CastChar.GetHashCode().ToString() + objectSkill_Index.GetHashCode().ToString()].GetComponent<Char_Object>();
		component.SetInitDisable();
	}

	private void CreateSkill(Char CastChar, int objectSkill_Index)
	{
		// The indexer throws KeyNotFoundException when the index is absent from the AddObject
		// table.
		Info_AddObject.cAddObject_Base cAddObject_Base = MonoSingleton<Info_Manager>.instance.AddObject.dicAddObject_Base[objectSkill_Index];
		GameObject value = MonoSingleton<CharManager>.instance.CreateChar_Object(new deleDisableObjectCallBack(this.DisableCharObject), CastChar, cAddObject_Base, Char.ObjectTag);
		// Dictionary.Add throws if the key already exists, so initialising the same caster and
		// index twice fails here.
		this.dicCharObject.Add(CastChar.GetHashCode().ToString() + objectSkill_Index.GetHashCode().ToString(), value);
	}

	/// <summary>
	/// Does nothing when InitSkill has not created the object for this caster and index.
	/// </summary>
	public void UseSkill(Char CastChar, int objectSkill_Index, int calledSkillID)
	{
		string key = CastChar.GetHashCode().ToString() + objectSkill_Index.GetHashCode().ToString();
		if (this.dicCharObject.ContainsKey(key))
		{
			Char_Object component = this.dicCharObject[key].GetComponent<Char_Object>();
			component.OnSkillLoop(CastChar, calledSkillID, null);
		}
	}

	private void InitSkill_EffectEditor(Char CastChar, ObjectTableData objectData)
	{
		this.CreateSkill_EffectEditor(CastChar, objectData);
		Char_Object component = this.dicCharObject[CastChar.GetHashCode().ToString() + objectData.GetHashCode().ToString()].GetComponent<Char_Object>();
		component.SetInitDisable();
	}

	private void CreateSkill_EffectEditor(Char CastChar, ObjectTableData objectData)
	{
		Info_AddObject.cAddObject_Base cAddObject_Base = new Info_AddObject.cAddObject_Base(objectData);
		GameObject value = MonoSingleton<CharManager>.instance.CreateChar_Object(new deleDisableObjectCallBack(this.DisableCharObject), CastChar, cAddObject_Base, Char.ObjectTag);
		this.dicCharObject.Add(CastChar.GetHashCode().ToString() + objectData.GetHashCode().ToString(), value);
	}

	public void UseSkill_EffectEditor(Char CastChar, ObjectTableData objectData)
	{
		string text = CastChar.GetHashCode().ToString() + objectData.GetHashCode().ToString();
		if (this.dicCharObject.ContainsKey(text))
		{
			Char_Object component = this.dicCharObject[text].GetComponent<Char_Object>();
			// The calledSkillID passed on is the hash code of the key string itself.
			component.OnSkillLoop(CastChar, text.GetHashCode(), objectData.goLinkSkillTableData_OnlyEffectEditor);
		}
	}

	/// <summary>
	/// Unlike UseSkill_EffectEditor, this creates the object on demand and does not disable it
	/// first.
	/// </summary>
	public void UseSkill_OnlyEffectEditor(Char CastChar, ObjectTableData objectData)
	{
		string text = CastChar.GetHashCode().ToString() + objectData.GetHashCode().ToString();
		if (!this.dicCharObject.ContainsKey(text))
		{
			this.CreateSkill_EffectEditor(CastChar, objectData);
		}
		Char_Object component = this.dicCharObject[text].GetComponent<Char_Object>();
		component.OnSkillLoop(CastChar, text.GetHashCode(), objectData.goLinkSkillTableData_OnlyEffectEditor);
	}

	/// <summary>
	/// Passed to CreateChar_Object as the disable callback. It only deactivates the object, so the
	/// object stays in the dictionary and can be fired again.
	/// </summary>
	private void DisableCharObject(Char_Object charObject)
	{
		charObject.gameObject.SetActive(false);
	}

	private void DeleteAllObjects()
	{
		Dictionary<string, GameObject>.Enumerator enumerator = this.dicCharObject.GetEnumerator();
		while (enumerator.MoveNext())
		{
			UnityEngine.Object.Destroy(enumerator.Current.Value);
		}
		this.dicCharObject.Clear();
		this.charObjectAccount_Player = null;
		this.charObjectAccount_Monster = null;
	}

	/// <summary>
	/// Indexing by the enum works because the array order matches the enum values: PLAYER is 0 and
	/// MONSTER is 1.
	/// </summary>
	public void SetParentCharObjectAccount_Set(ObjectSkillManager.eAccountType accountType = ObjectSkillManager.eAccountType.PLAYER, Char parentChar = null, bool bExceptionParentGO = true)
	{
		Char_Object_Account[] accounts = new Char_Object_Account[]
		{
			this.charObjectAccount_Player,
			this.charObjectAccount_Monster
		};
		this.SetParentCharObjectAccount(accounts[(int)accountType], parentChar, bExceptionParentGO);
	}

	/// <summary>
	/// With bExceptionParentGO false, the parent is assigned unconditionally. With true, it acts
	/// only when parentChar is the account's current non-null creator, and moves the account to a
	/// random other live character with the same tag. If no other live character remains, the
	/// account is left as it was.
	/// </summary>
	private void SetParentCharObjectAccount(Char_Object_Account account, Char parentChar, bool bExceptionParentGO = true)
	{
		if (!bExceptionParentGO)
		{
			account.CreatorChar = parentChar;
			account.SetParentChar(parentChar);
		}
		else if (account.CreatorChar == parentChar && account.CreatorChar != null)
		{
			List<Char> liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(parentChar.tag, false);
			liveCharList.Remove(parentChar);
			if (liveCharList.Count <= 0)
			{
				return;
			}
			int index = UnityEngine.Random.Range(0, liveCharList.Count);
			account.CreatorChar = liveCharList[index];
			account.SetParentChar(liveCharList[index]);
		}
	}

	/// <summary>
	/// Creates the player account on first call and parents it to Player[0]. Only entries with a
	/// PID of 1 or more are loaded, and the PID and enhance lists are filled together so their
	/// indices stay aligned.
	/// </summary>
	public void InitSkill_Account_Player(List<Info_Spell.SSpellInfo_InGame> skillIDList = null)
	{
		if (null == this.charObjectAccount_Player)
		{
			GameObject gameObject = new GameObject("charObjectAccount_Player");
			gameObject.tag = Char.ObjectTag;
			this.charObjectAccount_Player = gameObject.AddComponent<Char_Object_Account>();
			this.charObjectAccount_Player.Set_SummonerType(SummonInfo.eUseSummonerType.PLAYER);
		}
		this.SetParentCharObjectAccount_Set(ObjectSkillManager.eAccountType.PLAYER, MonoSingleton<CharManager>.instance.Player[0], false);
		List<int> list = new List<int>();
		// A null argument falls back to the spells the player owns.
		List<Info_Spell.SSpellInfo_InGame> list2 = (skillIDList == null) ? MonoSingleton<Info_Manager>.instance.Spell.Get_HaveSpellSkillList() : skillIDList;
		List<int> list3 = new List<int>();
		for (int i = 0; i < list2.Count; i++)
		{
			if (list2[i].iSkillPID >= 1)
			{
				list.Add(list2[i].iSkillPID);
				list3.Add(list2[i].iEnhance);
			}
		}
		this.charObjectAccount_Player.LoadSkill_Object_Account(list, list3);
	}

	public void InitSkill_Account_Monster(List<Info_Spell.SSpellInfo_InGame> skillIDList = null)
	{
		if (null == this.charObjectAccount_Monster)
		{
			GameObject gameObject = new GameObject("charObjectAccount_Monster");
			gameObject.tag = Char.ObjectTag;
			this.charObjectAccount_Monster = gameObject.AddComponent<Char_Object_Account>();
			this.charObjectAccount_Monster.Set_SummonerType(SummonInfo.eUseSummonerType.MONSTER);
		}
		// The parent is assigned only when Monster[0] exists. Otherwise the account keeps its
		// previous parent.
		if (MonoSingleton<CharManager>.instance.Monster[0] != null)
		{
			this.SetParentCharObjectAccount_Set(ObjectSkillManager.eAccountType.MONSTER, MonoSingleton<CharManager>.instance.Monster[0], false);
		}
		List<int> list = new List<int>();
		// A null argument falls back to the matched opponent's spell list.
		List<Info_Spell.SSpellInfo_InGame> list2 = (skillIDList == null) ? MonoSingleton<Info_Manager>.instance.Spell.Get_MatchUserSpellSkillList() : skillIDList;
		List<int> list3 = new List<int>();
		for (int i = 0; i < list2.Count; i++)
		{
			if (list2[i].iSkillPID >= 1)
			{
				list.Add(list2[i].iSkillPID);
				list3.Add(list2[i].iEnhance);
			}
		}
		this.charObjectAccount_Monster.LoadSkill_Object_Account(list, list3);
	}

	/// <summary>
	/// Any type other than PLAYER goes to the monster account. The second argument is true only for
	/// the player.
	/// </summary>
	public void UseSkill_Account(SummonInfo.eUseSummonerType type, int slotIndex, int skillPID = 0)
	{
		if (type == SummonInfo.eUseSummonerType.PLAYER)
		{
			this.charObjectAccount_Player.UseSpellSkill(slotIndex, true, skillPID);
		}
		else
		{
			this.charObjectAccount_Monster.UseSpellSkill(slotIndex, false, skillPID);
		}
	}

	/// <summary>
	/// Reads the player account only, which must already exist from InitSkill_Account_Player.
	/// </summary>
	public float Get_AccountSkill_DelayTime()
	{
		return this.charObjectAccount_Player.Get_SkillMotionTime();
	}
}
