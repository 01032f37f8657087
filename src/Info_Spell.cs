using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

using BrivaFen;


public class Info_Spell : InfoType
{
	#region Private Member Values.
	const string c_fileSpell_Table				= "Spell_Table";
	const string c_fileSpellSummonerExp_Table	= "SpellSummonerExp_Table";
	const string c_fileSpellEnhanceCost_Table	= "SpellEnhanceCost_Table";
	private Dictionary<int, Master_Spell>		_dicMasterSpell						= new Dictionary<int, Master_Spell>();			// 주문 Info 사전
	private Dictionary<int, Master_SummonExp>	dicSummonerExpInfo					= new Dictionary<int, Master_SummonExp>();		// 소환사 Info 사전
	private Dictionary<byte, Master_SpellEnhance> dicMaster_SpellEnhance			= new Dictionary<byte, Master_SpellEnhance>();	// 강화 Info 사전(단계별)
	
	private Dictionary<int, PlayerSpellInfo>	_dicMySpell							= new Dictionary<int, PlayerSpellInfo>();		// 내 주문 보유 사전(<pid, CPlayerSpellInfo>)
	private List<PlayerSpellInfo>				_lstMatchUserSpell					= new List<PlayerSpellInfo>();					// 상대 주문 보유 리스트(pid로 검색 가능할 필요가 없기 때문에 리스트로 해도 됨)	
	#endregion

	public enum ESUMMON_GRADE : byte
	{
		LIGHT = 0,
		SAINT,
		PROFESSOR,
		ARCMAGE,
		END,
	}

	#region Static Methods.
	// 스킬 PID를 주문 PID로 변환합니다.
	static int ConvSkillToSpellPID(int iSkillPID)
	{
		// Skill PID layout: the last five digits hold spell PID times 100 plus evolution step.
		// Example: 1201503 gives (1503) / 100 = 15.
		return (iSkillPID % 100000) / 100;
	}

	// 스킬 PID로부터 진화단계를 빼옵니다.
	static int ConvSkillPIDToEvolution(int iSkillPID)
	{
		// Same layout, keeps the last two digits. Example: 1201503 gives 1503 % 100 = 3.
		// Set_EnemySpell converts this to a byte, so values above 255 would throw.
		return (iSkillPID % 100000) % 100;
	}
	#endregion;

	// 여기서 all new SpellInfo Class.
	#region Inner Class
	[Serializable]
	public class SpellEvolutionCost
	{
		public readonly int iSpritStonePID;			// 영혼석 PID.
		public readonly int iSpritStoneQty;			// 영혼석 수량.
		public readonly int iGold;					// 깡그리
	}

	/// <summary>
	/// 주문 정보. 
	/// </summary>
	[Serializable]
	public class Master_Spell
	{
		public readonly int						iPID;						// 주문 PID
		public readonly string					strSpellName;				// 주문 이름( lang String)
		public readonly string					strSpiritName;				// 주문령 이름( lang String)
		public readonly string					strSpiritIcon;				// 주문령 Icon( Icon 경로)
		public readonly string					strSpiritImage;				// 주문령 Full Image( 장판 이미지 경로)
		public readonly string					strSpellIcon;				// 주문 Icon( Icon 경로)
		public readonly string					strSkillCutEffectName;		// 스킬 컷씬 이펙트
		public readonly Def.E_ATTRIBUTE			eAttribute;					// 속성
		public readonly int						iUseCost;					// 전투 투입 코스트			
		public readonly bool					bUserSpell;					// 인간 유저 사용 줄 수 있는가.
		public readonly int						iNeedSummonerPID;			// 소환사 PID											
		public readonly ESUMMON_GRADE			eNeedSummonGrade;			// 필요소환사등급
		public readonly int						iNeedLevel;					// 필요 레벨
		// 각인 비용.															
		public readonly int						iInprintCost_Gold;			// 각인비용 깡뽈리
		public readonly int						iInprintCost_Dia;			// 각인비용 다이야
		// Evolution1,...,Evolution7 : 인간에 등록된 진화 별 스킬pid 정보.
		private readonly int[]					EvolutionSkillPIDs;			// 진화 별 스킬PID
		private readonly SpellEvolutionCost[]	EvolutionCosts;				// 진화 비용. 0 = no cost.
		private readonly float[]				EnhanceValues;				// 강화 수치.

		[NonSerialized] private PlayerSpellInfo	_mySpellInfo;

		public void LinkMySpellInfo(PlayerSpellInfo spi)
		{
			_mySpellInfo = spi;
		}

		public void CutLinkMySpellInfo()
		{
			_mySpellInfo = null;
		}

		public PlayerSpellInfo GetMySpellInfo()
		{
			return _mySpellInfo;
		}

		// 내 스펠 정보에 존재하는가.
		public bool IsExistInMySpell()
		{
			return _mySpellInfo != null;
		}


		// 진화 단계 스킬 PID구하기.
		public int GetSkillPID(byte byEvolution)
		{
			int iRet = 0;
			if (EvolutionSkillPIDs != null)
			{
				// Evolution steps are 1-based in data and 0-based in the array, so step 1 reads
				// index 0. Step 0 also reads index 0.
				if (byEvolution > 0) byEvolution --;	// 배열이니까.. 한칸 땡김

				int iLen = EvolutionSkillPIDs.Length;
				// An out-of-range step falls back to the first evolution's skill PID instead of
				// throwing. An empty array still throws here.
				if (byEvolution < iLen)
					iRet = EvolutionSkillPIDs[byEvolution];
				else
					iRet = EvolutionSkillPIDs[0];
			}
			// Returns 0 when the table row has no evolution skill PIDs.
			return iRet;
		}

		// 진화 단계 비용 가져오기. 완전 진화했으면 true, 비용 정보 없으면 null
		public bool GetEvolutionCost(byte byEvolution, out SpellEvolutionCost evolCost)
		{
			evolCost = null;
			bool bFullEvol = false;
			// Step 0 yields no cost and false, the same as a missing cost table.
			if (EvolutionCosts != null && byEvolution > 0)
			{
				// A fully evolved step is reported through the return value with evolCost left
				// null, so callers must check the bool before treating null as "no cost data".
				if(Def.ValCheck.IsFullEvolution(byEvolution) == true)
				{	// 만렙은 값이 없는데?
					bFullEvol = true;
				}
				else
				{
					// Shift to a 0-based index. A step past the array end leaves evolCost null and
					// returns false.
					byEvolution--;
					if (byEvolution < EvolutionCosts.Length)
					{	// 배열이니까.. 한칸 땡김
						evolCost = EvolutionCosts[byEvolution];
					}
				}
			}
			return bFullEvol;
		}

		public float GetEnhanceValue(byte byEnhnace)
		{
			float fRet = 0f;
			// Enhance steps index the array directly, unlike evolution steps, so step 0 reads
			// index 0. Out-of-range steps return 0.
			if (byEnhnace < EnhanceValues.Length )
				fRet = EnhanceValues[byEnhnace];
			return fRet;
		}

		/// <summary>
		/// 해당 주문에 봉인을 해제할 조건을 모두 만족했는가.
		/// </summary>
		/// <returns></returns>
		public bool CheckSeal()
		{
			// A spell with no required summoner can never be unsealed through this overload.
			if (iNeedSummonerPID <= 0) return false;
			PlayerMyCharInfo pmc = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(iNeedSummonerPID);
			// A card PID of zero or less is treated as "summoner not owned".
			if (pmc.iCard_PID <= 0) return false;
			Master_SummonExp summonExp;
			// The summoner's training experience is mapped to a rank row. Failing that lookup
			// counts as sealed.
			if (MonoSingleton<Info_Manager>.instance.Spell.TryGetSummonerClassInfo(pmc.iSummonTrainExp, out summonExp) == false)
				return false;
			return CheckSeal(summonExp);
		}

		/// <summary>
		/// 해당 주문에 봉인을 해제할 조건을 모두 만족했는가.
		/// </summary>
		/// <param name="summonExp">클래스 정보</param>
		/// <returns></returns>
		public bool CheckSeal(Master_SummonExp summonExp)
		{
			// Both the summoner level and the grade must reach the spell's requirement. Grade
			// compares by enum order, LIGHT lowest.
			return summonExp != null ? (this.iNeedLevel <= summonExp.iSumLevel && this.eNeedSummonGrade <= summonExp.eSummonGrade) : false;
		}

		/// <summary>
		/// 해당 주문을 열기 위한 클래스레벨을 가지고 있는가.
		/// </summary>
		/// <param name="iSumLevel"></param>
		/// <returns></returns>
		public bool IsEnableOpen(int iSumLevel)
		{
			return iNeedLevel <= iSumLevel;
		}
	}

	[Serializable]
	public class Master_SummonExp
	{
		public readonly int iNum;								// 번호
		public readonly ESUMMON_GRADE eSummonGrade;				// 등급
		public readonly int iSumLevel;							// 레벨
		public readonly int iSummonExp;							// 소환사 경험치
		public readonly int iStartExp;							// 기본 경험치 시작
		public readonly int iEndExp;							// `끝
		public readonly int iCom_StartExp;						// COM 경험치 시작
		public readonly int iCom_EndExp;						// `끝
		public readonly int iGoldCost;							// 소모 깡그리
		public readonly int iCrystalCost;						// 소모 다이야
	}

    [Serializable]
    public class SpellEnhanceNeedItem
    {
		public readonly int itemPID;							// PID
		public readonly int itemValue;							// 값
    }

	[Serializable]
	public class Master_SpellEnhance
	{
		public readonly byte byEnhance;
		public readonly float fOpenProb;						// 손잡이 오픈 확률
		public readonly float fHideProb;						// 손잡이 숨김 확률
		public readonly List<SpellEnhanceNeedItem> lstNeedItem;	// 필요 아이템
		public readonly int iGoldCost;							// 필요 깡그리
		public readonly int iDiaCost;							// 필요 다이야

		/// <summary>
		/// Returns true only when every required item is held in at least the needed quantity. An
		/// empty list returns true.
		/// </summary>
		public bool IsItemOn()
		{
			bool bIsIt = true;
			Info_Item info_Item = MonoSingleton<Info_Manager>.instance.Item;
			foreach (SpellEnhanceNeedItem si in lstNeedItem)
			{
				if (si.itemValue > info_Item.FindHaveItemQty(si.itemPID) )
                {
					bIsIt = false;
					break;
                }
			}

			return bIsIt;
		}
	}
	#endregion
	#region Override Methods
	public Info_Spell()
	{}

	// Info_Manager가 불릴 때 오는 제일 윗단에서 일어나는 일.
	public override void Data_Init()
	{
		// Table loads replace the dictionaries created by the field initialisers.
		Init_SpellData();
		Init_SummonerExpInfoData();
		Init_SummonerEnhanceCostData();

		// Owned and opponent spell collections start empty on every init.
		_dicMySpell = new Dictionary<int, PlayerSpellInfo>();
		_lstMatchUserSpell = new List<PlayerSpellInfo>();
	}
	
	// Info_Manager가 파괴될 때 오는 제일 윗단에서 일어남.
	public override void Data_Release()
	{
		Util.DicDeleteAll(ref _dicMasterSpell);
		Util.DicDeleteAll(ref dicSummonerExpInfo);
		Util.DicDeleteAll(ref dicMaster_SpellEnhance);

		Util.DicDeleteAll(ref _dicMySpell);
		Util.ListDeleteAll(ref _lstMatchUserSpell);
	}
	#endregion

	#region exported Public Methods

	// 주문 정보를 가져옵니다.
	public bool TryGetSpellInfo(int iSpellPID, out Master_Spell spellInfo)
	{
		return _dicMasterSpell.TryGetValue(iSpellPID, out spellInfo);
	}

	public string GetSpiritNameText(int iSpellPID)
	{
		Master_Spell ssi;
		if (TryGetSpellInfo(iSpellPID, out ssi))
		{
			return MonoSingleton<Info_Manager>.instance.String.GetString(ssi.strSpiritName);
		}

		return string.Empty;
	}

    /// <summary>
    /// 해당 소환사가 지원하는 다음 주문을 가져옴.
    /// </summary>
    /// <param name="iSummonerPID">소환사 PID</param>
    /// <param name="iSumLevel">소환사 레벨</param>
    /// <param name="info">주문 정보</param>
    /// <returns>true : 찾기완료 false : 못찾음</returns>
    public bool TryGetNextOpenSpell(int iSummonerPID, int iSumLevel, out Master_Spell info)
    {
		info = null;
		// Candidates are ordered by required level, so the first one still closed is the next
		// spell the summoner will unlock.
		var orderedEntries = 
			from entry in _dicMasterSpell
			where entry.Value.iNeedSummonerPID == iSummonerPID
			orderby entry.Value.iNeedLevel
			select entry;

		foreach (var entry in orderedEntries)
        {
			Master_Spell spellInfo = entry.Value;
			if(spellInfo.IsEnableOpen(iSumLevel) == false)
            {
				info = spellInfo;
				break;
            }
        }

		// False when every spell of this summoner is already open at this level, or when the
		// summoner has none.
		return (info != null);
    }

	// 스킬 PID로부터 스펠정보를 얻어냅니다.
	public bool TryGetSpellInfoBySkillPID(int iSkillPID, out Master_Spell spellInfo)
	{
		int iSpellPID = ConvSkillToSpellPID(iSkillPID);
		return TryGetSpellInfo(iSpellPID, out spellInfo);
	}
	public int GetSpellInfoBySkillPID(int iSkillPID)
	{
		int iSpellPID = ConvSkillToSpellPID(iSkillPID);
		// Returns -1 when the derived spell PID is not in the spell table.
		return _dicMasterSpell.ContainsKey(iSpellPID) ? iSpellPID : -1;
	}

	// 주문 코스트를 가져옵니다.
	public int GetSpellCost(int iSpellPID)
	{
		Master_Spell ssi;
		// Unknown spells cost 0.
		return TryGetSpellInfo(iSpellPID, out ssi) ? ssi.iUseCost : 0;
	}

	// 주문 속성을 가져옵니다.
	public Def.E_ATTRIBUTE GetSpellAttribute(int iSpellPID)
	{
		Master_Spell ssi;
		return TryGetSpellInfo(iSpellPID, out ssi) ? ssi.eAttribute : Def.E_ATTRIBUTE.NONE;
	}
	#endregion

	#region i Level Methods.
	private void Init_SpellData()
	{
		string fileName = c_fileSpell_Table;
		this._dicMasterSpell = LoadFile<Dictionary<int, Master_Spell>>(fileName);
	}
	#endregion

	#region i_Summoner _Training

	/// <summary>
	/// 소환사 숙련도 정보 리스트를 초기화합니다.
	/// </summary>
	private void Init_SummonerExpInfoData()
	{
		string fileName = c_fileSpellSummonerExp_Table;
		dicSummonerExpInfo = LoadFile<Dictionary<int, Master_SummonExp>>(fileName);
	}


	/// <summary>
	/// 레벨에 해당하는 소환사 숙련도 정보를 가져옵니다.
	/// </summary>
	/// <param name="iNum">등급 * 레벨</param>
	/// <param name="info">클래스 정보</param>
	/// <returns>찾기 성공여부</returns>
	public bool TryGetSummonerExpInfo(int iNum, out Master_SummonExp info)
	{
		return dicSummonerExpInfo.TryGetValue(iNum, out info);
	}

	// 경험치에 도달하는 TrainLevel을 얻어냅니다.
	public bool TryGetSummonerClassInfo(int iExp, out Master_SummonExp info)
	{
		info = null;
		// Walks rows in dictionary enumeration order and keeps the last row whose COM start exp is
		// at or below iExp. This relies on the table being stored in ascending exp order. Exp
		// below the first row returns false.
		using (var enumer = dicSummonerExpInfo.GetEnumerator())
		{
			while (enumer.MoveNext())
			{
				var entry = enumer.Current;
				if (iExp < entry.Value.iCom_StartExp)
					break;
				info = entry.Value;
		
			}
		}
		return info != null;
	}
	#endregion

	#region i_Enhance
	private void Init_SummonerEnhanceCostData()
	{
		string fileName = c_fileSpellEnhanceCost_Table;
		dicMaster_SpellEnhance = LoadFile<Dictionary<byte, Master_SpellEnhance>>(fileName);
	}
	public bool TryGetMaster_SpellEnhance(byte byEnhance, out Master_SpellEnhance info)
	{
		return dicMaster_SpellEnhance.TryGetValue(byEnhance, out info);
	}

	public int GetMaxSpellEnhance()
	{
		// The count of enhance rows is used as the max step, which assumes byEnhance keys are
		// contiguous.
		return dicMaster_SpellEnhance.Count;
	}
	#endregion

	#region All My Spell Methods
	private void addMySpell(SSpell spell)
	{
		PlayerSpellInfo ps = new PlayerSpellInfo(this, spell, true);
		// Dictionary.Add throws if this spell PID is already owned, so callers must clear first or
		// add only new PIDs.
		_dicMySpell.Add(spell.iSpell_PID, ps);
	}

	public void AddMySpellForTutorial(long lSpell_UID, int iSpell_PID, byte Enhance, byte Evolution)
	{
		SSpell spell;
		spell = new SSpell();
		spell.lSpell_UID = lSpell_UID;
		spell.iSpell_PID = iSpell_PID;
		spell.byEnhance = Enhance;
		spell.byEvolution = Evolution;
		addMySpell(spell);
	}

	public bool TryGetMySpell(int iPID, out PlayerSpellInfo info)
	{
		return (_dicMySpell.TryGetValue(iPID, out info));
	}

	public bool TryGetMySpell(long lUID, out PlayerSpellInfo info)
	{
		info = null;
		// Linear scan by UID because the dictionary is keyed by spell PID.
		using (var enumer = _dicMySpell.GetEnumerator())
		{
			while(enumer.MoveNext())
			{
				PlayerSpellInfo si = enumer.Current.Value;
				if( si.lSpell_UID == lUID )
				{
					info = si;
					break;
				}
			}
		}
		return (info != null);
	}

	public bool IsHaveSpell(int iPID)
	{
		return _dicMySpell.ContainsKey(iPID);
	}
	
	// 주문 PID로부터 주문 UID를 빼옴
	public long GetMySpellUID(int iPID)
	{
		PlayerSpellInfo spi;
		// 0 means "not owned".
		return TryGetMySpell(iPID, out spi) ? spi.lSpell_UID : 0;
	}

	// 주문 진화단계 알아내기.
	public byte GetMySpellEvolutionStep(int iPID)
	{
		PlayerSpellInfo spi;
		return TryGetMySpell(iPID, out spi) ? spi.byEvolution : (byte)0;
	}

	// 주문 강화단계 알아내기.
	public byte GetMySpellEnhanceStep(int iPID)
	{
		PlayerSpellInfo spi;
		return TryGetMySpell(iPID, out spi) ? spi.byEnhance : (byte)0;
	}

	public void GetMySpellEvolutionAndEnhanceStep(int iPID, out byte byEvolutionStep, out byte byEnhanceStep)
	{
		PlayerSpellInfo spi;
		if (TryGetMySpell(iPID, out spi))
		{
			byEvolutionStep = spi.byEvolution;
			byEnhanceStep = spi.byEnhance;
		}
		else
			byEnhanceStep = byEvolutionStep = 0;
	}

	public void GetMySpellEvolutionAndEnhanceStep(long nUID, out byte byEvolutionStep, out byte byEnhanceStep)
	{
		PlayerSpellInfo spi;
		if (TryGetMySpell(nUID, out spi))
		{
			byEvolutionStep = spi.byEvolution;
			byEnhanceStep = spi.byEnhance;
		}
		else
			byEnhanceStep = byEvolutionStep = 0;
	}

	private void ClearAllMySpells()
	{
		using (var enumer = _dicMySpell.GetEnumerator())
		{
			while (enumer.MoveNext())
			{
				enumer.Current.Value.CutLinkMySpellInfo();
			}
		}
		// Master links are cut before the clear so stale owned-spell info does not keep sorting
		// and IsExistInMySpell treating these spells as owned.
		_dicMySpell.Clear();
	}


	#region Events
	public void OnInGameTutorialFinished()
	{
		ClearAllMySpells();
	}
	#endregion

	#endregion

	#region Public Methods
	/// <summary> 주문PID가 보유스펠 리스트 어디에 있는가. </summary>
	public int Find_MySpell_PID(int iSpellPID)
	{
		// The index is the position in dictionary enumeration order, not a stable slot. Returns -1
		// when not owned.
		var enumer = _dicMySpell.GetEnumerator();
		int idx = 0;
		while (enumer.MoveNext())
		{
			if (enumer.Current.Value.iSpell_PID == iSpellPID)
				return idx;
			idx++;
		}
		return -1;
	}

	public List<Master_Spell> GetSpellList(int iSummonerPID)
	{
		List<Master_Spell> lstRet = new List<Master_Spell>();

		using (var enumer = _dicMasterSpell.GetEnumerator())
		{
			while(enumer.MoveNext())
			{
				var si = enumer.Current.Value;
				// Only spells usable by human players are listed.
				if(si.iNeedSummonerPID == iSummonerPID && si.bUserSpell)
					lstRet.Add(si);
			}
		}

		SortSpellList(iSummonerPID, ref lstRet);
		return lstRet;
	}

	/// <summary>
	///  주어진 리스트를 조건에 맞춰 소팅한다.
	/// </summary>
	/// <param name="iSummonerPID"> 소환사 PID </param>
	/// <param name="lstSpell"> 정렬할 리스트</param>
	public void SortSpellList(int iSummonerPID, ref List<Master_Spell> lstSpell)
	{
		PlayerMyCharInfo pmc = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(iSummonerPID, false);
		// If the summoner card is not owned or its rank cannot be resolved, the list is returned
		// unsorted.
		if (pmc.iCard_PID <= 0) return;
		Info_Spell.Master_SummonExp curSE;
		if (MonoSingleton<Info_Manager>.instance.Spell.TryGetSummonerClassInfo(pmc.iSummonTrainExp, out curSE) == false)
			return;
		// Owned spells come first. Unowned, unsealable spells come before locked ones. Ties are
		// broken by required level. Equal levels return 1 for either order, so their relative
		// order is unspecified.
		lstSpell.Sort((front, back) =>
		{	// 내가 가진 녀석들이 상단에, 나머지는 소환사 레벨 순으로 낮은순.
			bool bFrontHave = front.IsExistInMySpell();
			bool bBackHave = back.IsExistInMySpell();
			if (bFrontHave || bBackHave)
			{	// 하나 이상 소지하고 있다면...
				if (bFrontHave == bBackHave)
					return front.iNeedLevel < back.iNeedLevel ? -1 : 1;
				else
					return bFrontHave ? -1 : 1;
			}
			else
			{	// 둘 다 소지하지 않고 있다면
				bool bFrontSeal = front.CheckSeal(curSE);
				bool bBackSeal = back.CheckSeal(curSE);
				if (bFrontSeal != bBackSeal)
					return bFrontSeal ? -1 : 1;
				else
					return front.iNeedLevel < back.iNeedLevel ? -1 : 1;
			}
		});
	}

	public void FillAsDeckCard(ref List<Info_Deck.CDeckCard> lstDeckCard)
	{
		using (var enumer = _dicMySpell.GetEnumerator())
		{
			while (enumer.MoveNext())
			{
				lstDeckCard.Add(new Info_Deck.CDeckCard(Def.EDECKSLOT_TYPE.SPELL, enumer.Current.Value.lSpell_UID));
			}
		}
	}

	/// <summary>
	/// 봉인 해제 가능한 주문 중에 아직 얻지 못한 주문이 있는지 확인합니다.
	/// </summary>
	public bool CheckSpellBookSealEnable()
	{
		bool bRet = false;
		using (var enumer = _dicMasterSpell.GetEnumerator())
		{
			while (enumer.MoveNext())
			{
				var kv = enumer.Current;
				// Any spell, for any summoner, that is not owned yet but meets its unseal
				// conditions makes this true.
				if (_dicMySpell.ContainsKey(kv.Key) == false && kv.Value.CheckSeal() == true)
				{
					bRet = true;
					break;
				}
			}
		}
		return bRet;
	}

	/// <summary>
	/// 봉인 해제 가능한 주문 중에 아직 얻지 못한 주문이 있는지 확인합니다.
	/// </summary>
	/// <param name="iSummonerPID">소환사 PID</param>
	public int FindSpellBookSealEnablePID(int iSummonerPID)
	{
		var orderedEntries =
			from entry in _dicMasterSpell
			where entry.Value.iNeedSummonerPID == iSummonerPID
			orderby entry.Value.iNeedLevel
			select entry;
		
		// Returns the lowest-level unlockable unowned spell of this summoner, or -1 if there is
		// none.
		using (var enumer = orderedEntries.GetEnumerator())
		{
			while (enumer.MoveNext())
			{
				var kv = enumer.Current;
				if (_dicMySpell.ContainsKey(kv.Key) == false && kv.Value.CheckSeal() == true)
				{
					return kv.Value.iPID;
				}
			}
		}
		return -1;
	}
	#endregion

	#region 3 Ingame Spell
	public struct SSpellInfo_InGame
	{
		public int iSkillPID;		// 스킬 PID
		public int iEvolution;		// 진화단계
		public int iEnhance;		// 강화단계
		public SSpellInfo_InGame(int skillPID, int evolution, int enchance)
		{
			this.iSkillPID = skillPID;
			this.iEvolution = evolution;
			this.iEnhance = enchance;
		}
	}
	public List<SSpellInfo_InGame> Get_HaveSpellSkillList()
	{
		List<SSpellInfo_InGame> info_InGames = new List<SSpellInfo_InGame>();
		using (var enumer = _dicMySpell.GetEnumerator())
		{
			while(enumer.MoveNext())
			{
				PlayerSpellInfo psi = enumer.Current.Value;
				// Owned spells without a master row are left out of the in-game list.
				if (psi.spellMasterInfo != null)
				{
					info_InGames.Add(new SSpellInfo_InGame() 
						{ iSkillPID = psi.GetSkillPID(), 
						iEvolution = psi.byEvolution,
						iEnhance = psi.byEnhance
					});
				}
			}
		}
		return info_InGames;
	}

    /// <summary>
    /// 내 소환사에 걸맞는 주문이냐
    /// </summary>
    /// <param name="iSummonerPID">Summoner PID</param>
    /// <param name="SpellPID">Spell PID</param>
    /// <returns></returns>
    public bool IsSpellOnSummoner(int iSummonerPID, int SpellPID)
    {
		bool _ret = false;
		Master_Spell spell = null;
		if (TryGetSpellInfo(SpellPID, out spell) == true)
        {
			_ret = spell.iNeedSummonerPID == iSummonerPID;
        }

		return _ret;
    }


	public List<SSpellInfo_InGame> Get_MatchUserSpellSkillList()
	{
		List<SSpellInfo_InGame> info_InGames = new List<SSpellInfo_InGame>();
		using (var enumer = _lstMatchUserSpell.GetEnumerator())
		{
			while (enumer.MoveNext())
			{
				var psi = enumer.Current;
				info_InGames.Add(new SSpellInfo_InGame()
				{
					iSkillPID = psi.GetSkillPID(),
					iEvolution = psi.byEvolution,
					iEnhance = psi.byEnhance
				});
			}
		}
		return info_InGames;
	}

	public int Get_MatchSpell_InfoAndIndex(int iSpellPID, out PlayerSpellInfo info)
	{
		int iRet = -1;
		info = null;

		int iIdx = 0;
		using (var enumer = _lstMatchUserSpell.GetEnumerator())
		{
			while (enumer.MoveNext())
			{
				var psi = enumer.Current;
				if (psi.iSpell_PID == iSpellPID)
				{
					// The index is the position in the opponent list, -1 when not found.
					iRet = iIdx;
					info = psi;
					break;
				}
				++iIdx;
			}
		}
		return iRet;
	}

	public void Set_EnemySpell(List<SSpell> lstMatchUser_Spell)
	{
		// The opponent list is replaced, not merged.
		_lstMatchUserSpell.Clear();

		using (var enumer = lstMatchUser_Spell.GetEnumerator())
		{
			while (enumer.MoveNext())
			{
				_lstMatchUserSpell.Add(new PlayerSpellInfo(this, enumer.Current, false));
			}
		}
	}

	public void Set_EnemySpell(Info_Summon_Deck.Master_SummonDeck sdi)
	{
		_lstMatchUserSpell.Clear();
		List<Info_Summon_Deck.SSpell_Info> lstSpellList = new List<Info_Summon_Deck.SSpell_Info>();
		sdi.Fill_Spell_List(ref lstSpellList);

		using (var enumer = lstSpellList.GetEnumerator())
		{
			while (enumer.MoveNext())
			{
				Info_Summon_Deck.SSpell_Info spell_Info = enumer.Current;
				int iSpell_PID = ConvSkillToSpellPID(spell_Info.iSkill_PID);
				// The evolution step comes from the last two digits of the skill PID. Every spell
				// in the deck shares the deck's single enhance step.
				byte byEvolution = Convert.ToByte(ConvSkillPIDToEvolution(spell_Info.iSkill_PID));
				_lstMatchUserSpell.Add(new PlayerSpellInfo(this, ref spell_Info, iSpell_PID, byEvolution, sdi.bySpell_Enhance));
			}
		}
	}
	#endregion

	#region Rpy Purpose Method
	public void Recv_Rpy_Spell_List(Rpy_Spell_List rpy)
	{
		// This replaces the whole owned set. Links from master rows are not cut here, unlike
		// ClearAllMySpells.
		_dicMySpell.Clear();
		using(var enumer = rpy.lstSpell.GetEnumerator())
		{
			while(enumer.MoveNext())
			{
				addMySpell(enumer.Current);
			}
		}
	}

	public void Recv_Rpy_Spell_Inprint(Rpy_Spell_Inprint rpy)
	{
		PlayerSpellInfo spi;
		// Lookup is by spell PID. An existing entry only has its evolution updated.
		if (TryGetMySpell(rpy.iSpell_PID, out spi))
		{	// 이미 각인되어 있어서 있다면 수정.. 각인에선 이쪽을 타지 않는데..
			spi.Recv_Rpy_Spell_Evolution(rpy.byEvolution);
		}
		else
		{	// 없으면 만들고
			_dicMySpell.Add(rpy.iSpell_PID, new PlayerSpellInfo(this, rpy, true));
		}
	}

	public int Recv_Rpy_Spell_Evolution(Rpy_Spell_Evolution rpy)
	{
		int _ret = 0;
		PlayerSpellInfo spi;
		// Evolution and enhance replies are matched by UID. An unknown UID returns 0 or null and
		// changes nothing.
		if(TryGetMySpell(rpy.lSpell_UID, out spi))
        {
			spi.Recv_Rpy_Spell_Evolution(rpy.byEvolution);
			_ret = spi.iSpell_PID;
        }

		return _ret;
	}

	public PlayerSpellInfo Recv_Rpy_Spell_Enhance(Rpy_Spell_Enhance rpy)
	{
		PlayerSpellInfo spi = null;
		if(TryGetMySpell(rpy.lSpell_UID, out spi))
		{
			spi.Recv_Rpy_Spell_Enhance(rpy.byEnhance);
		}

		return spi;
	}
	#endregion
}
