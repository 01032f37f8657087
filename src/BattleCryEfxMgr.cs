/*
 * Manages battle-cry and spell targeting. For a skill, it builds a list of candidate characters
 * under a long key, which is a card UID, or -1 for player-side spells and -2 for monster-side
 * spells. It filters that list by skill conditions and marks targets through SetTargetBattleCry.
 * It shows either a radius effect under the summoner or a draggable magic square whose rectangle
 * decides targets. The Ready methods fill _dicBattleCry and record the skill, drag callbacks then
 * retarget through Move_MagicSquare and Check_MagicSquareRange, and completion, release and end
 * callbacks prune, reset or hide. Awake must run first, because every effect lookup indexes the
 * arrays it fills.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class BattleCryEfxMgr : MonoSingleton<BattleCryEfxMgr> {
	/// <summary>
	/// Children of this object's transform in sibling order: index 0 is the radius effect moved to
	/// the summoner, and index 1 is the parent of the magic-square effects.
	/// </summary>
	Transform[] BattleCryDestination;
	/// <summary>
	/// Children of BattleCryDestination[1]. GetMagicSquareindex maps a buff type to a pair of
	/// entries: the even one is the dragging square and the odd one is the completed square.
	/// </summary>
	GameObject[] BattleCry_TeamEfx;

	/// <summary>
	/// Read by IsPlayBattleCry and written only through SetPlayBattleCry.
	/// </summary>
	bool _bPlayBattleCry = false;
	
	/// <summary>
	/// Skill PID of the last Ready call; Check_MagicSquareRange reads its skill data to decide the
	/// zone size and whether random mode applies.
	/// </summary>
	int _iReadySkillPID = 0;
	/// <summary>
	/// Buff type from the last SetSkillTargetEfx call; every magic-square index is derived from it,
	/// so it must be set before Show, Hide or Move is called.
	/// </summary>
	int _skillType = 0;
	/// <summary>
	/// Countdown for the random draw: each call subtracts Time.deltaTime, and a new draw happens
	/// only once it reaches zero or below.
	/// </summary>
	float fTargetDelayTime = 0f;
	
	/// <summary>
	/// Key and skill PID of a custom-target skill, recorded by ContactBattleCryTarget so the magic
	/// square knows which list to test on later drags.
	/// </summary>
	struct SRANDOMTARGET {
		public long uid;
		public int skillpid;
	}

	SRANDOMTARGET _sRandomInfo;
	/// <summary>
	/// Candidate target lists per key: a card UID for battle cries and charge ranges, -1 for
	/// player-side spells and custom targets, -2 for monster-side spells.
	/// </summary>
	Dictionary<long, List<Char>> _dicBattleCry = new Dictionary<long, List<Char>>();
	/// <summary>
	/// Characters inside the square for random-only skills; the random draw picks from this pool,
	/// and each Ready call except ReadyCustomTarget clears it.
	/// </summary>
	List<Char> listCustomCharTarget_RandomOnly = new List<Char>();

	/// <summary>
	/// Assumes at least two children, with the second holding the magic-square effects; all those
	/// effects start hidden.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

		Transform BattleCry_Effect = cachingTR;
		int nChildCnt = BattleCry_Effect.childCount;
		BattleCryDestination = new Transform[nChildCnt];
		for (int i = 0; i < nChildCnt; i++)
		{
			BattleCryDestination[i] = BattleCry_Effect.GetChild(i);
		}

		nChildCnt = BattleCryDestination[1].childCount;
		BattleCry_TeamEfx = new GameObject[nChildCnt];
		for (int i = 0; i < nChildCnt; i++)
		{
			BattleCry_TeamEfx[i] = BattleCryDestination[1].GetChild(i).gameObject;
			BattleCry_TeamEfx[i].gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Drops the array references and empties the list and dictionary through Util helpers before
	/// the base singleton teardown.
	/// </summary>
	protected override void OnDestroy()
	{
		BattleCryDestination = null;
		BattleCry_TeamEfx = null;
		Util.ListDeleteAll(listCustomCharTarget_RandomOnly);
		Util.DicDeleteAllToKeyLong(_dicBattleCry);
		base.OnDestroy();
	}

	//================================================================================
	public void SetActiveEfx(bool bActive)
	{
		// Toggles every destination root, which hides or shows whole effect groups without
		// changing which child effect is active.
		for (int i = 0; i < BattleCryDestination.Length; i++)
		{
			BattleCryDestination[i].gameObject.SetActive(bActive);
		}
	}
	/// <summary>
	/// Records the buff type in _skillType, then branches on target type. Custom types hide the HUD
	/// oneself marker and lay out the magic square, and ONESELF shows the marker. Any other type
	/// shows the marker only when the card found by uid has a positive PID passing the skill's
	/// TargetCharType condition.
	/// </summary>
	public void SetSkillTargetEfx(long uid, Info_Skill.eBATTLE_CRY_TARGET targetType, Info_Skill.Master_Skill skilldata, bool bVisibleEffect = true)
	{
		_skillType = Info_Manager.instance.Skill.Get_Skill_Buff_Type(skilldata);

		switch (targetType)
		{
			case Info_Skill.eBATTLE_CRY_TARGET.MY_TEAM_CUSTOM:
			case Info_Skill.eBATTLE_CRY_TARGET.ENEMY_TEAM_CUSTOM:
			case Info_Skill.eBATTLE_CRY_TARGET.ALL_TEAM_CUSTOM:
				{
					HudMgr.SetActiveBattleCryOneselfState(false);
					SetTargetMagicSquare(bVisibleEffect, skilldata.fMagicZoneSize);
				}
				break;
			case Info_Skill.eBATTLE_CRY_TARGET.ONESELF:
				{
					HudMgr.SetBattleCryOneselfState(skilldata, _skillType);
				}
				break;
			default:
				{
					int iCardPID = Info_Manager.instance.Card.FindCard(uid).iCard_PID;
					bool bConditionPass = false;
					if (iCardPID > 0)
						bConditionPass = Info_Manager.instance.Char.Check_SkillCondition_One(iCardPID, skilldata.TargetCharType);
					if (bConditionPass)
						HudMgr.SetBattleCryOneselfState(skilldata, _skillType);
					else
						HudMgr.SetActiveBattleCryOneselfState(false);
				}
				break;
		}
	}

	void SetTargetMagicSquare(bool bVisibleEffect, float fMagicZoneSize)
	{
		// Base scale for all square effects; the chosen one is multiplied by fMagicZoneSize, so a
		// zone size of 2 gives 3 on each axis.
		Vector3 vecScale = new Vector3(1.5f, 1.5f, 1.5f);

		// Places the square group 250 units right of the current round's start X, at zero y and z,
		// before any drag moves it.
		BattleCryDestination[1].position = new Vector3((MonoSingleton<StageManager>.instance.Get_CurrRoundStartPosX() + 250), 0, 0);

		// Every effect is hidden and rescaled, so no square from a previous skill stays visible or
		// keeps an old size.
		for (int i = 0; i < BattleCry_TeamEfx.Length; i++)
		{
			BattleCry_TeamEfx[i].SetActive(false);
			BattleCry_TeamEfx[i].transform.localScale = vecScale;
		}

		// When bVisibleEffect is false, the group is not re-enabled and only the scales are reset.
		if (bVisibleEffect)
		{
			int index = GetMagicSquareindex();
			BattleCryDestination[1].gameObject.SetActive(true);
			BattleCry_TeamEfx[index].transform.localScale = vecScale * fMagicZoneSize;
		}
	}
	int GetMagicSquareindex(bool bBattleCryComplete = false)
	{
		// Two effects per buff type: type 2 gives index 4 for the dragging square and 5 for the
		// completed one.
		int index = _skillType * 2;
		if (bBattleCryComplete)
			index += 1;
		return index;
	}

	public void Hide_MagicSquare()
	{
		int index = GetMagicSquareindex();
		// Skips a buff type whose pair lies beyond the child count.
		if (index >= BattleCry_TeamEfx.Length) return;
		BattleCry_TeamEfx[index].SetActive(false);
	}
	public void Show_MagicSquare()
	{
		int index = GetMagicSquareindex();
		// Enables the parent group too, since SetTargetMagicSquare, SetActiveEfx or
		// BattleCryEffectFalse may have hidden it.
		BattleCry_TeamEfx[index].transform.parent.gameObject.SetActive(true);
		// Hides the completed-state sibling before showing the dragging state.
		if (BattleCry_TeamEfx[index + 1] != null)
			BattleCry_TeamEfx[index + 1].SetActive(false);
		BattleCry_TeamEfx[index].SetActive(true);
	}
	
	// magicbook
	public void ReadyMagicBook(SummonInfo.eUseSummonerType summonerType, int skillindex)
	{
		listCustomCharTarget_RandomOnly.Clear();
		_iReadySkillPID = skillindex;
		Info_Skill.Master_Skill skilldata = Info_Manager.instance.Skill.GetSkillData(skillindex);
		Info_Skill.eBATTLE_CRY_TARGET targettype = Info_Skill.ConvSkillTargetToBattleCryTarget(skilldata.eTagetType);
		List<Char> listChar = new List<Char>();
		long keyActive = (summonerType == SummonInfo.eUseSummonerType.MONSTER) ? -2L : -1L;
		// Empties the list object already stored under the key; a new list then replaces it at
		// that key.
		ClearBattleCryCharList(keyActive);
		listChar = InsertBattleCryTargetType(summonerType, listChar, targettype, -1);
		listChar = RemoveBattleCryAttrType(listChar, skilldata);
		_dicBattleCry[keyActive] = listChar;

		SetSkillTargetEfx(keyActive, targettype, skilldata);
		ContactBattleCryTarget(keyActive, targettype, skillindex);
	}

	// 충전기 
	public void ReadyTargetRange(long nUID, int iSkillIndex)
	{
		listCustomCharTarget_RandomOnly.Clear();
		_iReadySkillPID = iSkillIndex;
		Info_Skill.Master_Skill skilldata = Info_Manager.instance.Skill.GetSkillData(iSkillIndex);
		Info_Skill.eBATTLE_CRY_TARGET targettype = Info_Skill.ConvSkillTargetToBattleCryTarget(skilldata.eTagetType);

		List<Char> listChar = new List<Char>();

		ClearBattleCryCharList(nUID);
		listChar = InsertBattleCryTargetType(SummonInfo.eUseSummonerType.PLAYER, listChar, targettype, -1);
		listChar = RemoveBattleCryAttrType(listChar, skilldata);
		_dicBattleCry[nUID] = listChar;
		// Passing false skips enabling the square group, and uid 0 is what the non-custom branch
		// of SetSkillTargetEfx uses for its card lookup.
		SetSkillTargetEfx(0L, targettype, skilldata, false);
		ContactBattleCryTarget(nUID, targettype, iSkillIndex);

		Hide_MagicSquare();
	}
	
	/// <summary>
	/// Finds the card's character data to get its battle-cry skill, then shows the radius effect
	/// under the summoner and marks targets. When the card PID has no character data it logs and
	/// returns, leaving earlier state untouched.
	/// </summary>
	public void ReadyBattleCry(long nUID)
	{
		listCustomCharTarget_RandomOnly.Clear();
		PlayerCharInfo charinfo = Info_Manager.instance.Card.FindCard(nUID);
		Info_Char.Master_Char infoMaster;
		if (!Info_Manager.instance.Char.TryGetCharData(charinfo.iCard_PID, out infoMaster)) {
			SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "OnCheckBattleCry() Char PID Error : PID: {0}, UID: {1}\n", new object[] { charinfo.iCard_PID, nUID });
			return;
		}
		_iReadySkillPID = infoMaster.BattleCrySkillPID;
		Info_Skill.Master_Skill skilldata = Info_Manager.instance.Skill.GetSkillData(_iReadySkillPID);
		Info_Skill.eBATTLE_CRY_TARGET targettype = Info_Skill.ConvSkillTargetToBattleCryTarget(skilldata.eTagetType);
		// Unlike the other Ready methods, the existing list is reused without clearing, so entries
		// already stored for this UID stay and new targets are appended after them.
		List<Char> listChar = GetBattleCryCharList(nUID);
		listChar = InsertBattleCryTargetType(SummonInfo.eUseSummonerType.PLAYER, listChar, targettype, infoMaster.Position);
		listChar = RemoveBattleCryAttrType(listChar, skilldata);
		_dicBattleCry[nUID] = listChar;
		BattleCryEffectApplyRadius(nUID, targettype, infoMaster.Position, skilldata);
		ContactBattleCryTarget(nUID, targettype, _iReadySkillPID);

		Hide_MagicSquare();
	}
	
	/// <summary>
	/// Targets a single chosen character. It returns early when the skill's spell info is one of
	/// the listed values. Otherwise it resets all marks, stores a one-element list under -1 and
	/// marks that character at once, since ONLYONE_TEAM_CUSTOM is not among the types
	/// ContactBattleCryTarget defers.
	/// </summary>
	public void ReadyCustomTarget(Char charTarget, int iSkillIndex)
	{
		// Spell info values for which this method does nothing.
		List<int> listSpell = new List<int> { 2, 3, 4, 10 };
		int nSpellIndex = Info_Manager.instance.Spell.GetSpellInfoBySkillPID(iSkillIndex);
		for (int i = 0; i < listSpell.Count; i++)
		{
			if (nSpellIndex == listSpell[i])
				return;
		}

		_iReadySkillPID = iSkillIndex;
		Info_Skill.eBATTLE_CRY_TARGET targettype = Info_Skill.eBATTLE_CRY_TARGET.ONLYONE_TEAM_CUSTOM;
		List<Char> listChar = new List<Char>();
		
		long keyBattlefield = -1L;
		// ResetSkillTarget clears marks on every character and hides the effects before the new
		// target is stored.
		ResetSkillTarget(keyBattlefield);
		ClearBattleCryCharList(keyBattlefield);
		listChar.Add(charTarget);
		_dicBattleCry[keyBattlefield] = listChar;

		ContactBattleCryTarget(keyBattlefield, targettype, iSkillIndex);

		Hide_MagicSquare();
	}

	/// <summary>
	/// Prunes the list for nUID to living, still-marked characters; missing keys and null lists are
	/// ignored.
	/// </summary>
	public void SelectSkillTarget(long nUID)
	{
		List<Char> listBattleCrys = null;
		if (TryGetBattleCryCharList(nUID, out listBattleCrys))
			if (listBattleCrys != null)
				AdjustBattleCryCharList(listBattleCrys);
	}

	/// <summary>
	/// Sets charList to null first, so callers see null when the key is missing or the dictionary
	/// is null.
	/// </summary>
	bool TryGetBattleCryCharList(long key, out List<Char> charList)
	{
		charList = null;
		return _dicBattleCry != null ? _dicBattleCry.TryGetValue(key, out charList) : false;
	}
	/// <summary>
	/// With bAllocIfNotExist, the new list is returned but not stored, so adding to it changes
	/// nothing in the dictionary until the caller assigns it.
	/// </summary>
	public List<Char> GetBattleCryCharList(long key, bool bAllocIfNotExist = true)
	{
		List<Char> charList;
		TryGetBattleCryCharList(key, out charList);
		if (charList == null && bAllocIfNotExist) charList = new List<Char>();
		return charList;
	}

	// 타겟의 속성체크후, 불가능한 타겟은 리스트에서 제거한다.
	List<Char> RemoveBattleCryAttrType(List<Char> lst, Info_Skill.Master_Skill sSkillBaseData)
	{
		// Iterates backwards so RemoveAt does not shift entries not yet visited; each character
		// checks itself against the skill data.
		for (int i = lst.Count - 1; i >= 0; i--)
		{
			Char TargetChar = lst[i];
			if (TargetChar == null) {
				lst.RemoveAt(i);
			} else if (!TargetChar.Check_SkillCondition(TargetChar, sSkillBaseData)) {
				lst.RemoveAt(i);
			}
		}
		return lst;
	}

	/// <summary>
	/// For custom types nothing is marked here; the key and PID go into _sRandomInfo, only when the
	/// PID is positive, for the magic-square pass. For other types, every living character in the
	/// key's list is marked with the skill PID.
	/// </summary>
	void ContactBattleCryTarget(long uid, Info_Skill.eBATTLE_CRY_TARGET targetType, int iskillpid)
	{
		// 지정할 수 있는 스킬인경우 하지않고 리턴해둠.
		if (targetType == Info_Skill.eBATTLE_CRY_TARGET.MY_TEAM_CUSTOM ||
			targetType == Info_Skill.eBATTLE_CRY_TARGET.ENEMY_TEAM_CUSTOM ||
			targetType == Info_Skill.eBATTLE_CRY_TARGET.ALL_TEAM_CUSTOM)
		{
			if(iskillpid > 0)
			{
				_sRandomInfo.uid = uid;
				_sRandomInfo.skillpid = iskillpid;
			}
			return;
		}
		
		// A missing key yields an empty temporary list, so nothing is marked.
		List<Char> listChar = GetBattleCryCharList(uid);
		foreach (Char charTarget in listChar)
		{
			if (charTarget == null) continue;
			if (charTarget.bIsDeadState()) continue;
			charTarget.SetTargetBattleCry(iskillpid);
		}
	}

	/// <summary>
	/// Clears marks on all characters through CharManager, then hides effects and unmarks the key's
	/// list; the default key -1 is the spell-card key.
	/// </summary>
	public void ResetSkillTarget(long nUID = -1L)
	{
		MonoSingleton<CharManager>.instance.ResetTargetBattleCry();
		MonoSingleton<BattleCryEfxMgr>.instance.BattleCryEffectFalse(nUID);
	}

	/// <summary>
	/// Appends living characters to lst by target type and returns the same list. For a MONSTER
	/// summoner the live lists are swapped, so MY_TEAM means monsters and ENEMY_TEAM means players.
	/// ONESELF and unlisted types add nothing.
	/// </summary>
	List<Char> InsertBattleCryTargetType(SummonInfo.eUseSummonerType playerType, List<Char> lst, Info_Skill.eBATTLE_CRY_TARGET battleCryTargettype, int iPosition)
	{
		List<Char> livePlayerChar = null;
		List<Char> liveMonsterChar = null;
		if (playerType == SummonInfo.eUseSummonerType.PLAYER)
		{
			livePlayerChar = MonoSingleton<CharManager>.instance.listLivePlayer;
			liveMonsterChar = MonoSingleton<CharManager>.instance.listLiveMonster;
		}
		else
		{
			livePlayerChar = MonoSingleton<CharManager>.instance.listLiveMonster;
			liveMonsterChar = MonoSingleton<CharManager>.instance.listLivePlayer;
		}
		
		switch(battleCryTargettype)
		{
			case Info_Skill.eBATTLE_CRY_TARGET.ONESELF: break;
			case Info_Skill.eBATTLE_CRY_TARGET.MY_TEAM:
			case Info_Skill.eBATTLE_CRY_TARGET.MY_TEAM_CUSTOM:
				int lflen = livePlayerChar.Count;
				for (int i = 0; i < lflen; i++)
				{
					if (livePlayerChar[i].bIsDeadState()) continue;
					lst.Add(livePlayerChar[i]);
				}
				break;
			case Info_Skill.eBATTLE_CRY_TARGET.MY_TEAM_NEAR_ONCE:
				// Finds the living non-summoner ally nearest the point from
				// Check_Summoner_EmptyArea for the player tag. 999 means no candidate was found,
				// and a distance of 9999 or more is never chosen.
				Vector3 summonerpos = MonoSingleton<CharManager>.instance.Check_Summoner_EmptyArea(Char.PlayerTag);
				float fDist = 9999f;
				int nIndex = 999;
				lflen = livePlayerChar.Count;
				for (int i = 0; i < lflen; i++)
				{
					if (livePlayerChar[i].bIsDeadState()) continue;
					if (livePlayerChar[i].IsSummonerChar()) continue;
					float len = Vector3.Distance(summonerpos, livePlayerChar[i].cachingTR.position);
					if (fDist > len)
					{
						fDist = len;
						nIndex = i;
					}
				}
				if (nIndex != 999) lst.Add(livePlayerChar[nIndex]);
				break;
			case Info_Skill.eBATTLE_CRY_TARGET.MY_SUMMONER:
				lflen = livePlayerChar.Count;
				for (int i = 0; i < lflen; i++)
				{
					Char charTarget = livePlayerChar[i];
					if (charTarget.bIsDeadState()) continue;
				
					// Only the first living summoner found is added.
					if (charTarget.IsSummonerChar())
					{
						lst.Add(livePlayerChar[i]);
						break;
					}
				}
				break;
			case Info_Skill.eBATTLE_CRY_TARGET.ENEMY_TEAM:
			case Info_Skill.eBATTLE_CRY_TARGET.ENEMY_TEAM_CUSTOM:
				lflen = liveMonsterChar.Count;
				for (int i = 0; i < lflen; i++)
				{
					if (liveMonsterChar[i].bIsDeadState()) continue;
					lst.Add(liveMonsterChar[i]);
				}
				break;
			case Info_Skill.eBATTLE_CRY_TARGET.ENEMY_SUMMONER:
				lflen = liveMonsterChar.Count;
				for (int i = 0; i < lflen; i++)
				{
					Char charTarget = liveMonsterChar[i];
					if (charTarget.bIsDeadState()) continue;
					
					if (charTarget.IsSummonerChar())
					{
						lst.Add(liveMonsterChar[i]);
						break;
					}
				}
				break;
			case Info_Skill.eBATTLE_CRY_TARGET.ALL_TEAM_CUSTOM:
			case Info_Skill.eBATTLE_CRY_TARGET.ALL_TEAM:
				lflen = livePlayerChar.Count;
				for (int i = 0; i < livePlayerChar.Count; i++)
				{
					if (livePlayerChar[i].bIsDeadState()) continue;
					lst.Add(livePlayerChar[i]);
				}
				lflen = liveMonsterChar.Count;
				for (int i = 0; i < lflen; i++)
				{
					if (liveMonsterChar[i].bIsDeadState()) continue;
					lst.Add(liveMonsterChar[i]);
				}
				break;
		}
		return lst;
	}

	/// <summary>
	/// Clears earlier effects for uid and enables the radius effect at the summoner point with z
	/// set to 300. It then moves the HUD marker there and runs SetSkillTargetEfx, which for custom
	/// types also lays out the magic square.
	/// </summary>
	void BattleCryEffectApplyRadius(long uid, Info_Skill.eBATTLE_CRY_TARGET targetType, int iPosition, Info_Skill.Master_Skill skildata)
	{
		BattleCryEffectFalse(uid);
		BattleCryDestination[0].gameObject.SetActive(true);
		Vector3 summonerpos = MonoSingleton<CharManager>.instance.Check_Summoner_EmptyArea(Char.PlayerTag);
		summonerpos.z = 300f;
		BattleCryDestination[0].position = summonerpos;
		HudMgr.SetBattleCryOneselfStatePos(ref summonerpos);
		SetSkillTargetEfx(uid, targetType, skildata);
	}

	/// <summary>
	/// Runs on each drag move, using the list under _sRandomInfo.uid and the skill from
	/// _iReadySkillPID, and returns when either is missing. Characters inside the rectangle are
	/// marked with the skill PID or, in random mode, pooled for a draw; characters outside are
	/// unmarked and dropped from the pool.
	/// </summary>
	public void Check_MagicSquareRange(ref Vector3 posMagicSquare)
	{
		List<Char> listChar = null;
		if (!TryGetBattleCryCharList(_sRandomInfo.uid, out listChar)) return;

		Info_Skill.Master_Skill skilldata;
		if (!Info_Manager.instance.Skill.TryGetSkillData(_iReadySkillPID, out skilldata)) return;
		// An iTargetInfoValue of 3, for example, means random mode picking up to three targets; 20
		// or more marks every character inside the square.
		bool bUseRandomOnlyValue = skilldata.iTargetInfoValue < 20;

		// 따로 두었던 마법진 On효과 리스트 UI쪽에 적용시켜줌.
		if (listChar != null && listChar.Count > 0)
		{
			List<Char> listExceptR = new List<Char>();
			Char exceptChar = null;
			// Key -1 and other non-positive keys take the player's summoner as the source for
			// excluded targets, and key -2 takes the monster summoner. Key -2 is tested first,
			// since it is also non-positive.
			if (_sRandomInfo.uid == -2L)
				exceptChar = MonoSingleton<CharManager>.instance.Get_Monster_Summoner_Char();
			else if (_sRandomInfo.uid <= 0L)
				exceptChar = MonoSingleton<CharManager>.instance.Get_Summoner_Char();

			if (exceptChar != null)
			{
				// Characters chosen from the summoner by the skill's two exception target types
				// are skipped in the pass below.
				Char[] exceptionChars = MonoSingleton<SkillManager>.instance.TargetSetting(exceptChar, (int)skilldata.eTargetType_Exception, skilldata, null, null, null);
				if (exceptionChars != null) listExceptR.AddRange(exceptionChars.ToList());
				exceptionChars = MonoSingleton<SkillManager>.instance.TargetSetting(exceptChar, (int)skilldata.eTargetType_Exception2, skilldata, null, null, null);
				if (exceptionChars != null) listExceptR.AddRange(exceptionChars.ToList());
			}

			foreach (Char charTarget in listChar)
			{
				if (charTarget == null) continue;
				if (charTarget.bIsDeadState()) continue;

				// 마법진 속박 랜덤 옵션 대상제외
				if (listExceptR.Contains(charTarget)) continue;

				bool bCol = CheckColRange(charTarget, ref posMagicSquare, skilldata.fMagicZoneSize);
				if (bCol)
				{
					if (bUseRandomOnlyValue)
					{
						if(!listCustomCharTarget_RandomOnly.Contains(charTarget))
							listCustomCharTarget_RandomOnly.Add(charTarget);
					}
					else
					{
						charTarget.SetTargetBattleCry(_sRandomInfo.skillpid);
					}
				}
				else
				{
					// Leaving the square clears the mark even in random mode, so only characters
					// inside can stay marked.
					charTarget.SetTargetBattleCry(0);

					if (bUseRandomOnlyValue)
						if (listCustomCharTarget_RandomOnly.Contains(charTarget))
							listCustomCharTarget_RandomOnly.Remove(charTarget);
				}
			}

			listExceptR.Clear();
			listExceptR = null;
		}

		// 랜덤 값 적용상황일 때, 대상 숫자만큼 선정.
		if (bUseRandomOnlyValue)
		{
			// Exception targets are derived again here, always from the player's summoner, and
			// removed from the pool, including characters pooled on earlier moves.
			Char exceptChar = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
			Char[] exceptionChars2 = MonoSingleton<SkillManager>.instance.TargetSetting(exceptChar, (int)skilldata.eTargetType_Exception, skilldata, null, null, null);
			Char[] exceptionChars3 = MonoSingleton<SkillManager>.instance.TargetSetting(exceptChar, (int)skilldata.eTargetType_Exception2, skilldata, null, null, null);
			ExceptionTarget(exceptionChars2, exceptionChars3);

			// Drops characters that died after being pooled, then runs the throttled draw.
			Exception_DeadCheck();
			LoopTargetSelect_Random_NonCoroutine(skilldata.iTargetInfoValue, _iReadySkillPID);
		}
	}

	public void Move_MagicSquare(ref Vector3 vecPos)
	{
		// Converts the drag position to world X by adding the round start X and raises it 80
		// units; the adjusted vector is written back through ref and used for the range test.
		int nMoveX = MonoSingleton<StageManager>.instance.Get_CurrRoundStartPosX();
		vecPos.x += nMoveX;
		vecPos.y += 80f;
		BattleCry_TeamEfx[GetMagicSquareindex()].transform.position = vecPos;
		BattleCryDestination[1].transform.position = vecPos;

		Check_MagicSquareRange(ref vecPos);
	}

	/// <summary>
	/// Removes each non-null exception character from the random pool; either array may be null.
	/// </summary>
	void ExceptionTarget(Char[] exceptionChars, Char[] exceptionChars2)
	{
		List<Char> listExceptionTarget = new List<Char>();
		if (exceptionChars != null) listExceptionTarget.AddRange(exceptionChars);
		if (exceptionChars2 != null) listExceptionTarget.AddRange(exceptionChars2);
		
		for (int i = 0; i < listExceptionTarget.Count; i++)
		{
			if (listExceptionTarget[i] == null) continue;
			if (listCustomCharTarget_RandomOnly.Contains(listExceptionTarget[i]))
			{
				listCustomCharTarget_RandomOnly.Remove(listExceptionTarget[i]);
			}
		}

		listExceptionTarget.Clear();
		listExceptionTarget = null;
	}

	void Exception_DeadCheck()
	{
		// Backwards loop so RemoveAt is safe; each entry must be non-null here, since IsDead is
		// called on it.
		for (int i = listCustomCharTarget_RandomOnly.Count - 1; i >= 0; i--)
		{
			if(listCustomCharTarget_RandomOnly[i].IsDead())
				listCustomCharTarget_RandomOnly.RemoveAt(i);
		}
	}

	/// <summary>
	/// Called on each drag move, but redraws only after fTargetDelayTime runs out; the delay is
	/// then set to 0.5 at time scale 1 and 0.05 otherwise. It picks distinct random indices of
	/// living pool members, unmarks the whole pool and marks only the picked ones.
	/// </summary>
	void LoopTargetSelect_Random_NonCoroutine(int targetCount, int skillPID)
	{
		fTargetDelayTime -= Time.deltaTime;
		if (fTargetDelayTime > 0.0f) return;

		List<int> listRandomIndex = new List<int>();
		listRandomIndex.Clear();
		int nCount = 0;

		for (int i = 0; i < listCustomCharTarget_RandomOnly.Count; i++)
		{
			if (listCustomCharTarget_RandomOnly[i] != null)
				nCount++;
		}

		// When targetCount exceeds the non-null count, it is lowered to that count and picking
		// restarts: asking for 3 from a pool of 2 picks 2, and an empty pool gives no picks.
		// Indices whose character is null, dead or already picked are rejected and retried.
		for (int i = 0; i < targetCount; )
		{
			if (targetCount > nCount)
			{
				targetCount = nCount;
				listRandomIndex.Clear();
				i = 0;
			}
			else
			{
				Random.seed = (int)System.DateTime.Now.Ticks;
				// The integer Random.Range excludes its upper bound, so the index always falls
				// inside the pool.
				int nRandomIndex = Random.Range(0, listCustomCharTarget_RandomOnly.Count);
				bool bEqualIndex = CheckEqualIndex(listCustomCharTarget_RandomOnly, nRandomIndex, listRandomIndex);
				if (!bEqualIndex)
				{
					listRandomIndex.Add(nRandomIndex);
					i++;
				}
			}
		}

		// 추첨하기전에 공통 초기화
		HudMgr.SetActiveBattleCryOneselfState(false);
		for (int i = 0; i < listCustomCharTarget_RandomOnly.Count; i++)
		{
			if (listCustomCharTarget_RandomOnly[i] == null) continue;
			listCustomCharTarget_RandomOnly[i].SetTargetBattleCry(0);
			listCustomCharTarget_RandomOnly[i].ResetTargetOnColor();
		}

		for (int i = 0; i < listRandomIndex.Count; i++)
		{
			// An index of -1 turns the HUD oneself marker back on instead of marking a character.
			if (listRandomIndex[i] == -1)
			{
				HudMgr.SetActiveBattleCryOneselfState(true);
				continue;
			}
			if (listRandomIndex[i] < 0 || listRandomIndex[i] >= listCustomCharTarget_RandomOnly.Count)
			{
				Debug.LogError("LoopTargetSelect_Random(), index error!!!");
				continue;
			}
			if (listCustomCharTarget_RandomOnly[listRandomIndex[i]] == null) continue;
			listCustomCharTarget_RandomOnly[listRandomIndex[i]].SetTargetBattleCry(skillPID);
		}

		if (TimeUtil.timeScale == 1f) fTargetDelayTime = 0.5f;
		else fTargetDelayTime = 0.05f;
	}

	/// <summary>
	/// Returns true when the index must be rejected: its character is null or dead, or it is
	/// already in rangeidx.
	/// </summary>
	bool CheckEqualIndex(List<Char> lst, int destidx, List<int> rangeidx)
	{
		bool bEqual = false;
		bEqual = CheckDeadState(lst, destidx);
		if (bEqual) return true;

		bEqual = false;
		for (int i = 0; i < rangeidx.Count; i++)
		{
			if (rangeidx[i] == destidx)
			{
				bEqual = true;
				break;
			}
		}
		return bEqual;
	}

	/// <summary>
	/// Returns false for an empty list or index -1; an out-of-range index is caught, logged and
	/// treated as not dead.
	/// </summary>
	bool CheckDeadState(List<Char> lst, int idx)
	{
		if (lst.Count == 0) return false;
		if (idx == -1) return false;
		try
		{
			if (lst[idx] == null)
			{
				return true;
			}
			else if (lst[idx].StateString == Char.STATE_TYPE.Dead)
			{
				return true;
			}
		}
		catch
		{
			SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "IngameManager::CheckDeadState() Error");
		}
		return false;
	}

	/// <summary>
	/// Tests whether the character lies in an axis-aligned rectangle of 330 by 160 times zoneSize,
	/// centred on the square position shifted down. For example, zone size 1 at (500,200) with a
	/// 720-pixel camera gives correction 1 and centre y 180, so the rectangle spans x 335 to 665
	/// and y 100 to 260.
	/// </summary>
	public bool CheckColRange(Char charTarget, ref Vector3 posMagicSquare, float zoneSize)
	{
		// A position of exactly zero is treated as no hit.
		if (posMagicSquare == Vector3.zero) return false;
		if (charTarget == null) return false;
		if (charTarget.StateString == Char.STATE_TYPE.Dead) return false;

		// The conversion to Vector2 drops z, so only X and Y are compared.
		Vector2 pos = charTarget.cachingTR.position;

		// Integer division: a UI camera taller than 720 pixels gives 0 and removes the shift,
		// while 360 pixels gives 2, a 40-unit shift.
		int nCorrectionValue = 720 / CameraEffector.GetUICamera().pixelHeight;
		Vector3 magicSquarePos = posMagicSquare;
		magicSquarePos.y -= 20 * nCorrectionValue;		// 범위 인식 보정치.
		float fSquareHori = 330f * zoneSize;
		float fSquareVert = 160f * zoneSize;
		Rect colRect = new Rect(magicSquarePos.x - fSquareHori / 2f, magicSquarePos.y - fSquareVert / 2f, fSquareHori, fSquareVert);

		if (colRect.Contains(pos)) return true;

		return false;
	}

	/// <summary>
	/// Prunes the key's list, then, if the square group is visible, shows the completed-state
	/// effect of the pair with sorting order 9.
	/// </summary>
	public void OnCompleteBattleCryEfx(long key, UI_InGameUI_Card uiCard)
	{
		AdjustBattleCryCharList(key, uiCard);

		if (BattleCryDestination[1].gameObject.activeSelf)
		{
			int index = GetMagicSquareindex(true);
			SortingOrderUtil.SetOrder(BattleCry_TeamEfx[index], 9);
			BattleCry_TeamEfx[index].SetActive(true);
		}
	}
	/// <summary>
	/// Hides the HUD marker and all destination groups, and unmarks the characters in uid's list;
	/// characters under other keys stay marked.
	/// </summary>
	public void BattleCryEffectFalse(long uid)
	{
		HudMgr.SetActiveBattleCryOneselfState(false);

		for (int i = 0; i < BattleCryDestination.Length; i++)
		{
			BattleCryDestination[i].gameObject.SetActive(false);
		}
		if (_dicBattleCry.ContainsKey(uid))
		{
			List<Char> lst = _dicBattleCry[uid];
			for (int i = 0; i < lst.Count; i++)
			{
				if (lst[i] == null) continue;
				lst[i].SetTargetBattleCry(0);
			}
		}
	}

	/// <summary>
	/// Empties the list in place without removing the key, so later lookups still find it.
	/// </summary>
	public void ClearBattleCryCharList(long key)
	{
		List<Char> charList;
		if (_dicBattleCry != null && TryGetBattleCryCharList(key, out charList) && charList != null)
			charList.Clear();
	}
	
	// BattleCrylist와 MagicSquareList에 동일하게 적용되는 리스트 조절.
	public void AdjustBattleCryCharList(long key, UI_InGameUI_Card uiCard)
	{
		List<Char> listBattleCrys;
		if (_dicBattleCry != null && TryGetBattleCryCharList(key, out listBattleCrys) && listBattleCrys != null && listBattleCrys.Count > 0)
		{
			Char sourceChar = listBattleCrys[0];
			
			AdjustBattleCryCharList(listBattleCrys);

			if (listBattleCrys.Count == 0 && uiCard != null && uiCard.Check_Use_MagicSquare())
				listBattleCrys.Add(sourceChar);
		}
	}
	/// <summary>
	/// Removes null, dead or unmarked characters, so only characters still flagged through
	/// SetTargetBattleCry remain.
	/// </summary>
	void AdjustBattleCryCharList(List<Char> charList)
	{
		for (int i = charList.Count - 1; i >= 0; i--)
		{
			Char charTarget = charList[i];
			if (charTarget == null || charTarget.bIsDeadState() || !(charTarget.IsTargetBattleCry())) {
				charList.Remove(charTarget);
			}
		}
	}

	/// <summary>
	/// Applies a render sorting order to every non-null character in the key's list; a missing key
	/// does nothing.
	/// </summary>
	public void SetBattleCryCharLayer(long key, int nSortOrder)
	{
		List<Char> charList;
		if (_dicBattleCry != null && TryGetBattleCryCharList(key, out charList))
		{
			SetBattleCryCharRenderSortingOrder(charList, nSortOrder);
		}
	}
	
	static void SetBattleCryCharRenderSortingOrder(List<Char> charList, int nSortOrder)
	{
		if (charList != null)
			foreach (Char charBatter in charList)
				if (charBatter != null)
					charBatter.SetRendererSortingOrder(nSortOrder);
	}

	/// <summary>
	/// Same as SetBattleCryCharLayer, but also resets each character's skill-play motion flag.
	/// </summary>
	public void SetBattleCryCharLayerAndResetSkillPlayMotionFlag(long key, int nSortOrder)
	{
		List<Char> charList;
		if (_dicBattleCry != null && TryGetBattleCryCharList(key, out charList))
		{
			SetBattleCryCharLayerAndResetSkillPlayMotionFlag(charList, nSortOrder);
		}
	}

	void SetBattleCryCharLayerAndResetSkillPlayMotionFlag(List<Char> charList, int nSortOrder)
	{
		if (charList != null)
			foreach (Char charBatter in charList)
				if (charBatter != null)
					charBatter.SetRendererSortingOrderAndResetSkillPlayMotionFlag(nSortOrder);
	}
	
	/// <summary>
	/// Clears the play flag, empties the key's list, and resets all marks and effects.
	/// </summary>
	public void TargetSummoner_ReleaseBattleCry(long nUID)
	{
		SetPlayBattleCry(false);
		ClearBattleCryCharList(nUID);
		ResetSkillTarget(nUID);
	}

	/// <summary>
	/// Applies the sorting order and the motion-flag reset across every stored list, not only the
	/// current key.
	/// </summary>
	public void	OnReleaseSkillPauseAnimation(int nSortOrder)
	{
		foreach (KeyValuePair<long, List<Char>> kv in _dicBattleCry)
		{
			List<Char> charList = kv.Value;
			SetBattleCryCharLayerAndResetSkillPlayMotionFlag(charList, nSortOrder);
		}
	}

	/// <summary>
	/// Removes the dead character from every list so later passes skip it; Remove drops only the
	/// first occurrence in each list.
	/// </summary>
	public void OnCharDead(Char charDead)
	{
		if (_dicBattleCry != null && _dicBattleCry.Count > 0)
		{
			foreach (KeyValuePair<long, List<Char>> kv in _dicBattleCry)
			{
				List<Char> charList = kv.Value;
				charList.Remove(charDead);
			}
		}
	}

	public bool IsPlayBattleCry()
	{
		return _bPlayBattleCry;
	}
	public void SetPlayBattleCry(bool bPlay)
	{
		_bPlayBattleCry = bPlay;
	}

	/// <summary>
	/// Unmarks targets and hides the square but keeps the -1 list, unlike OnSpellCardDragEnd, which
	/// also empties it.
	/// </summary>
	public void OnSpellCardDragInCancelArea()
	{
		long keySpellCardDrag = -1L;
		ResetSkillTarget(keySpellCardDrag);
		Hide_MagicSquare();
	}
	/// <summary>
	/// Cancel and end share the same cleanup.
	/// </summary>
	public void OnSpellCardDragCancel()
	{
		OnSpellCardDragEnd();
	}
	public void OnSpellCardDragEnd()
	{
		long keySpellCardDrag = -1L;
		ClearBattleCryCharList(keySpellCardDrag);
		ResetSkillTarget(keySpellCardDrag);
		Hide_MagicSquare();
	}

	/// <summary>
	/// Show_MagicSquare comes first so the effect is active before it is moved and range-tested.
	/// </summary>
	public void OnDragMagicSquare(ref Vector3 vecMagicSquarePos)
	{
		Show_MagicSquare();
		BattleCryEfxMgr.instance.Move_MagicSquare(ref vecMagicSquarePos);
	}

	/// <summary>
	/// Stops coroutines on this object, clears the play flag and hides all effect groups; the
	/// stored lists are kept.
	/// </summary>
	public void OnGameEnd()
	{
		StopAllCoroutines();
		SetPlayBattleCry(false);
		SetActiveEfx(false);
	}
}
