/*
 * Collects everything the card info screen shows for one character: master data looked up by PID,
 * the player's owned card or a placeholder for an unowned one, current and previous stat values,
 * derived level and attack values, and one SkillData per usable skill slot. The constructor fills
 * all of these. resetCharValues runs before resetSkillData because skills are computed from
 * _iCharLevel and the two attack values. The Recv_* methods are called after server replies and
 * refresh only the parts each reply affects. A PID with no master data yields empty defaults and
 * no skills.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Unit_CardInfoData
{
	public readonly Info_Char.Master_Char	masterCharInfo;
	
	// my card
	public PlayerMyCharInfo			myCharInfo					{ get; private set; }
	public Info_Stat.CharStat_Values	myCharStat			{ get; private set; }
	public Info_Stat.CharStat_Values	myCharPrevStat		{ get; private set; }
	
	/// <summary>
	/// A card counts as owned only when its UID is positive. resetCharValues uses this to choose
	/// between real values and zeros.
	/// </summary>
	public bool		bHaveCard		{ get { return (myCharInfo.nCard_UID > 0); } }
	
	public int		iCardPID		{ get { return masterCharInfo.PID; } }
	public long		lCardUID		{ get { return myCharInfo.nCard_UID; } }
	public int		iRecipePID		{ get { return myCharInfo.iRecipePID; } }
	
	public int		iSummonStone_PID	{ get { return masterCharInfo.iSummonStone_PID; } }
	
	public byte		byEnhance		{ get { return myCharInfo.byEnhance; } }
	public byte		byEvolution		{ get { return myCharInfo.byEvolution; } }
	
	// temp value
	int		_iCharLevel;
	public int	iCharLevel	{ get { return _iCharLevel; } }
	
	float		_fPhysicAttack;
	float		_fMagicAttack;
	
	// this char's skill
	List<SkillData>	_lstSkillInfo = new List<SkillData>();
	public int			iSkillCount	{ get { return _lstSkillInfo.Count; } }
	/// <summary>
	/// An index at or beyond the count returns null, while a negative index throws because List
	/// bounds apply.
	/// </summary>
	public SkillData	this[int index]
	{
		get	{ return (index < _lstSkillInfo.Count) ? _lstSkillInfo[index] : null; }
	}
	
	
	/// <summary>
	/// Holds the stage PIDs that FindStagePlace gives for the summon stone in CAMPAIGN_HEROIC mode.
	/// It is an empty list for an unknown PID and null after Clear.
	/// </summary>
	List<int> _lstStoneAppearStagePID;
	public List<int>	lstStoneAppearStagePID { get { return _lstStoneAppearStagePID; } }
	
	
	public UI_Unit_CardInfoData(int iPID)
	{
		myCharStat		= new Info_Stat.CharStat_Values();
		myCharPrevStat	= new Info_Stat.CharStat_Values();
		
		// masterCharInfo is readonly, so both branches assign it here, either through the out
		// parameter or with a new instance.
		if(Info_Manager.instance.Char.TryGetCharData(iPID, out masterCharInfo))
		{
			myCharInfo	= Info_Manager.instance.Card.GetMyCardByPID(masterCharInfo.PID, true);
			// With no owned card, a placeholder is built from master data and its stats are copied
			// into myCharStat.
			if(myCharInfo == null)
			{
				myCharInfo = PlayerMyCharInfo.CreateMyCharNotYet(masterCharInfo);
				myCharInfo.CopyStatTo(myCharStat);
			}
			
			resetCharValues();
			resetSkillData();
			
			_lstStoneAppearStagePID = Info_Manager.instance.Reward.FindStagePlace(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC, iSummonStone_PID);
		}
		else
		{
			masterCharInfo = new Info_Char.Master_Char();
			myCharInfo = new PlayerMyCharInfo();
			_lstStoneAppearStagePID = new List<int>();
			
			_iCharLevel = 0;
			_fPhysicAttack = 0;
			_fMagicAttack = 0;
		}
	}
	
	/// <summary>
	/// After this call the object must not be read again: iSkillCount and the indexer throw on the
	/// nulled skill list.
	/// </summary>
	public void Clear()
	{
		_lstSkillInfo.Clear();
		_lstSkillInfo = null;

		if(_lstStoneAppearStagePID != null) {
		    _lstStoneAppearStagePID.Clear();
		    _lstStoneAppearStagePID = null;
		}
	}
	
	/// <summary>
	/// For an owned card, myCharPrevStat keeps the stats from before this refresh, and then the
	/// current stats, level and attacks are reloaded. An unowned card gets level 0 and zero
	/// attacks, and myCharStat is left as it was.
	/// </summary>
	void resetCharValues()
	{
		if(bHaveCard)
		{
			_iCharLevel = myCharInfo.iLevel;
			
			myCharPrevStat.CopyFrom(myCharStat);
			myCharInfo.CopyStatTo(myCharStat);
			
			_fPhysicAttack = myCharStat[Info_Stat.ECHAR_STAT_TYPE.ATK];
			_fMagicAttack = myCharStat[Info_Stat.ECHAR_STAT_TYPE.MAGIC_ATK];
		}
		else
		{
			_iCharLevel = 0;
			
			_fPhysicAttack = 0;
			_fMagicAttack = 0;
		}
	}
	
	void resetSkillData()
	{
		_lstSkillInfo.Clear();
		// Example: 4 skill slots and 3 skill PIDs give 3 iterations. A PID missing from skill data
		// is skipped, so a list position can differ from iSlotIndex.
		int iNumSlot = Mathf.Min(myCharInfo.SkillSlot.Length, masterCharInfo.UnitSkillPIDs.Count);
		Info_Manager instance = Info_Manager.instance;
		byte byEnhance = myCharInfo.byEnhance;
		
		for(int i = 0 ; i < iNumSlot ; ++i)
		{
			int iSkillPID = masterCharInfo.UnitSkillPIDs[i];
			
			Info_Skill.Master_Skill skillInfo;
			if(instance.Skill.TryGetSkillData(iSkillPID, out skillInfo))
			{
				_lstSkillInfo.Add(new SkillData(i, skillInfo, myCharInfo.SkillSlot[i], _iCharLevel, byEnhance, _fPhysicAttack, _fMagicAttack));
			}
		}
	}
	
	/// <summary>
	/// Swaps in the new card and recomputes the level and attack values. Existing SkillData entries
	/// are then updated in place with their current slot info; the list is not rebuilt.
	/// </summary>
	void resetMyCardInfo(PlayerMyCharInfo cardInfo)
	{
		myCharInfo = cardInfo;
		resetCharValues();
		
		if(_lstSkillInfo.Count > 0)
		{
			byte byEnhance = myCharInfo.byEnhance;
			foreach(SkillData eachSkillInfo in _lstSkillInfo)
			{
				eachSkillInfo.CalcSkillValuesByCharValues(_iCharLevel, byEnhance, _fPhysicAttack, _fMagicAttack);
			}
		}
	}
	
#region Server Recv
	/// <summary>
	/// Only myCharStat is refreshed. myCharPrevStat, level and attack values stay as they were.
	/// </summary>
	public void Recv_Rpy_Item_PutOn()
	{
		myCharInfo.CopyStatTo(myCharStat);
	}
	
	public void Recv_Rpy_Item_PutOn_Auto()
	{
		Recv_Rpy_Item_PutOn();
	}
	
	public void Recv_Rpy_Card_Evolution(PlayerMyCharInfo cardInfo)
	{
		resetMyCardInfo(cardInfo);
	}
	
	public void Recv_Rpy_Card_Enhance(PlayerMyCharInfo cardInfo)
	{
		resetMyCardInfo(cardInfo);
	}
	
	public void Recv_Rpy_Char_SkillUp()
	{
		// The card is fetched again so the skills read its updated SkillSlot list; each SkillData
		// picks its own entry by iSlotIndex.
		myCharInfo = Info_Manager.instance.Card.GetMyCardByPID(masterCharInfo.PID, false);
		
		if(_lstSkillInfo.Count > 0)
		{
			byte byEnhance = myCharInfo.byEnhance;
			foreach(SkillData eachSkillInfo in _lstSkillInfo)
			{
				eachSkillInfo.CalcSkillValues(myCharInfo.SkillSlot, _iCharLevel, byEnhance, _fPhysicAttack, _fMagicAttack);
			}
		}
	}
	
	public void Recv_Rpy_Item_Use_Only_Exp(PlayerMyCharInfo cardInfo)
	{
		resetMyCardInfo(cardInfo);
	}
	
	public void Recv_Rpy_Artifact_Enhance(PlayerMyCharInfo cardInfo)
	{
		resetMyCardInfo(cardInfo);
	}
#endregion
	
	/// <summary>
	/// One skill slot's display values. Every Calc method ends in CalcSkillValuesByCharValues,
	/// which fills the derived properties.
	/// </summary>
	public class SkillData
	{
		public readonly int			iSlotIndex;
		public readonly Info_Skill.Master_Skill		masterSkillInfo;
		
		private PlayerSlotSkillInfo		_playerSkill;
		public int			iSkillLevel		{ get { return (_playerSkill == null) ? 0 : _playerSkill.iSkillLevel; } }
		
		public int			iSkillMaxLevel	{ get; private set; }
		public int			iNeedGold		{ get; private set; }
		public byte			byNeedEnhance	{ get; private set; }
		
		public float		fSkillDamage	{ get; private set; }
		public bool			bSkillOpened	{ get; private set; }
		
		public int			iSkillPID		{ get { return (masterSkillInfo == null) ? 0 : masterSkillInfo.iPID; } }
		public string		strSkillName	{ get { return (masterSkillInfo == null) ? string.Empty : Info_Manager.instance.String.GetString(masterSkillInfo.strName); } }
		public string		strIconName		{ get { return (masterSkillInfo == null) ? string.Empty : masterSkillInfo.strIconName; } }
		public string		strTooltip		{ get { return (masterSkillInfo == null) ? string.Empty : masterSkillInfo.GetSkillDesc(); } }
		
		public SkillData(int idxSlot, Info_Skill.Master_Skill info, PlayerSlotSkillInfo playerSkill, int charLevel, byte byCardEnhance, float fPhysicAttack, float fMagicAttack)
		{
			iSlotIndex = idxSlot;
			masterSkillInfo = info;
			CalcSkillValues(playerSkill, charLevel, byCardEnhance, fPhysicAttack, fMagicAttack);
		}
		
		public void CalcSkillValues(PlayerSlotSkillList skillList, int charLevel, byte byCardEnhance, float fPhysicAttack, float fMagicAttack)
		{
			CalcSkillValues(skillList[iSlotIndex], charLevel, byCardEnhance, fPhysicAttack, fMagicAttack);
		}
		
		public void CalcSkillValues(PlayerSlotSkillInfo playerSkill, int charLevel, byte byCardEnhance, float fPhysicAttack, float fMagicAttack)
		{
			_playerSkill = playerSkill;
			CalcSkillValuesByCharValues(charLevel, byCardEnhance, fPhysicAttack, fMagicAttack);
		}
		
		public void CalcSkillValuesByCharValues(int charLevel, byte byCardEnhance, float fPhysicAttack, float fMagicAttack)
		{
			// The maximum skill level is the character level itself.
			iSkillMaxLevel = charLevel;
			
			iNeedGold = Info_Manager.instance.SkillLevel.Get_SkillLevel_NeedGold(iSlotIndex, iSkillLevel);
			byNeedEnhance = Info_Skill.GetNeedEnhance(iSlotIndex);
			
			// Example: charLevel 10, byNeedEnhance 3 and card enhance 2 give 3 > 2, so the skill
			// is closed; with enhance 3 it opens. charLevel 0, as for an unowned card, keeps every
			// skill closed.
			bSkillOpened = (charLevel > 0) && !(byNeedEnhance > byCardEnhance);
			
			if(masterSkillInfo != null)
			{
				// Damage is the attack-scaled part plus the skill-level part, both taken from the
				// master skill.
				fSkillDamage = masterSkillInfo.CalcSkillAttack(fPhysicAttack, fMagicAttack)
					+ masterSkillInfo.CalcSkillLevelAttack(iSkillLevel);
			}
			else
			{
				fSkillDamage = 0;
			}
		}
		
		public string GetSkillDesc()
		{
			return masterSkillInfo.GetSkillDesc();
		}
	}
}
