/*
 * Holds the character master tables and answers lookups keyed by character PID. Data_Init loads
 * the character table, then the grade stat table, then the two summoner tables. Summoner loading
 * resolves each summoner's character through MonoSingleton<Info_Manager>.instance.Char, so the
 * character table has to be loaded first. Most getters wrap TryGetCharData and return a neutral
 * value (0, empty string, NONE, false or a fresh empty Master_Char) for an unknown PID. Summoners
 * are grouped into per-attribute records that supply grade class names. Data_Release empties all
 * four dictionaries.
 */
using BrivaFen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;

public class Info_Char : InfoType
{
	private const string c_CharTable = "Char_Table";

	private const string c_GradeAddStatTable = "GradeAddStat_Table";

	private const string c_Char_Summoner_Table = "Char_Summoner_Table";

	private const string c_Attr_Summoner_Table = "Char_SummonerAttr_Table";

	/// <summary>
	/// Same count as the five evolution growth slots built by EvolutionGrowthRates and read by the
	/// literal 5 in Get_CheckSum.
	/// </summary>
	public const int MAX_SKILL_SLOT = 5;

	/// <summary>
	/// Get_CheckSum reads exactly this many unit skill PIDs, using the literal 4.
	/// </summary>
	public const int MAX_UNIT_SKILL_SLOT = 4;

	/// <summary>
	/// Get_CheckSum reads this many status values, using the literal 24.
	/// </summary>
	public const int MAX_STATUS = 24;

	public const int MAX_CARD_ENHANCE = 11;

	/// <summary>
	/// Keyed by character PID; every PID lookup in this class goes through this dictionary.
	/// </summary>
	private Dictionary<int, Info_Char.Master_Char> _dicCharData = new Dictionary<int, Info_Char.Master_Char>();

	private Dictionary<int, Info_Char.Master_EnhanceAddStat> _dicEnhanceAddStat = new Dictionary<int, Info_Char.Master_EnhanceAddStat>();

	private Dictionary<int, Info_Char.Master_SummonerChar> _dicSummonerChar = new Dictionary<int, Info_Char.Master_SummonerChar>();

	/// <summary>
	/// Starts as the loaded attribute table, and Load_Char_Summoner_Table adds an empty record for
	/// any attribute a summoner needs that the table lacks.
	/// </summary>
	private Dictionary<Def.E_ATTRIBUTE, Info_Char.Master_SummonerAttr> _dicSummonerAttr = new Dictionary<Def.E_ATTRIBUTE, Info_Char.Master_SummonerAttr>();

	/// <summary>
	/// Zero and negative PIDs are rejected before the lookup. The summoner table is read through
	/// the manager singleton's Char, so that data must already be loaded.
	/// </summary>
	public static bool IsSummonerPID(int pid)
	{
		return pid > 0 && MonoSingleton<Info_Manager>.instance.Char.IsSummoner(pid);
	}

	/// <summary>
	/// Any positive PID missing from the summoner table counts as a unit, even one that is also
	/// missing from the character table.
	/// </summary>
	public static bool IsUnitPID(int pid)
	{
		return pid > 0 && !MonoSingleton<Info_Manager>.instance.Char.IsSummoner(pid);
	}

	public override void Data_Init()
	{
		// Must run before Load_Char_Summoner_Table, which reads each summoner's attribute from the
		// character data.
		this.Load_Char_Table();
		this.Load_GradeAddStat_Table();
		this.Load_Char_Summoner_Table();
	}

	public override void Data_Release()
	{
		Util.DicDeleteAll<int, Info_Char.Master_Char>(ref this._dicCharData);
		Util.DicDeleteAll<int, Info_Char.Master_EnhanceAddStat>(ref this._dicEnhanceAddStat);
		Util.DicDeleteAll<int, Info_Char.Master_SummonerChar>(ref this._dicSummonerChar);
		Util.DicDeleteAll<Def.E_ATTRIBUTE, Info_Char.Master_SummonerAttr>(ref this._dicSummonerAttr);
	}

	private void Load_Char_Table()
	{
		string text = "Char_Table";
		// The loaded dictionary replaces the whole field, so calling this again discards earlier
		// entries.
		this._dicCharData = this.LoadFile<Dictionary<int, Info_Char.Master_Char>>(text);
	}

	private void Load_GradeAddStat_Table()
	{
		string text = "GradeAddStat_Table";
		this._dicEnhanceAddStat = this.LoadFile<Dictionary<int, Info_Char.Master_EnhanceAddStat>>(text);
	}

	private void Load_Char_Summoner_Table()
	{
		this._dicSummonerChar = this.LoadFile<Dictionary<int, Info_Char.Master_SummonerChar>>("Char_Summoner_Table");
		// The attribute table is loaded before the loop so summoners can be attached to existing
		// records.
		this._dicSummonerAttr = this.LoadFile<Dictionary<Def.E_ATTRIBUTE, Info_Char.Master_SummonerAttr>>("Char_SummonerAttr_Table");
		foreach (KeyValuePair<int, Info_Char.Master_SummonerChar> current in this._dicSummonerChar)
		{
			Info_Char.Master_SummonerChar value = current.Value;
			// When the summoner's character PID is unknown, the key stays NONE and master_Char is
			// left null. The summoner then joins the NONE group with no linked character.
			Def.E_ATTRIBUTE key = Def.E_ATTRIBUTE.NONE;
			Info_Char.Master_Char master_Char;
			if (MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(value.iCharPID, out master_Char))
			{
				key = master_Char.CardType.AttrType;
			}
			Info_Char.Master_SummonerAttr master_SummonerAttr;
			// An attribute missing from the table gets a new record with empty grade name keys, so
			// every summoner ends up linked to a non-null attribute record.
			if (!this._dicSummonerAttr.TryGetValue(key, out master_SummonerAttr))
			{
				master_SummonerAttr = new Info_Char.Master_SummonerAttr(key);
				this._dicSummonerAttr.Add(key, master_SummonerAttr);
			}
			// Links run both ways: the summoner keeps its attribute record and character, and the
			// record lists the summoner.
			value.InitMasters(master_SummonerAttr, master_Char);
			master_SummonerAttr.AddSummonerChar(value);
		}
	}

	/// <summary>
	/// Scans the whole table on each call and counts the entries flagged bUserChar.
	/// </summary>
	public int GetUserCharCount()
	{
		int num = 0;
		foreach (KeyValuePair<int, Info_Char.Master_Char> current in this._dicCharData)
		{
			if (current.Value.bUserChar)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Returns false when cardType is null or the PID is unknown; otherwise cardType acts as a
	/// filter on the character's own card type.
	/// </summary>
	public bool Check_SkillCondition_One(int pid, Info_Char.CharCardType cardType)
	{
		bool result = false;
		Info_Char.Master_Char infoTargetChar;
		if (cardType != null && this.TryGetCharData(pid, out infoTargetChar))
		{
			result = cardType.CheckCondition(infoTargetChar);
		}
		return result;
	}

	public bool IsValidCharPID(int iCharPID)
	{
		return this._dicCharData.ContainsKey(iCharPID);
	}

	public bool TryGetCharData(int iCharPID, out Info_Char.Master_Char info)
	{
		return this._dicCharData.TryGetValue(iCharPID, out info);
	}

	/// <summary>
	/// Never returns null. An unknown PID yields a new default Master_Char with PID 0, which is not
	/// added to the table.
	/// </summary>
	public Info_Char.Master_Char GetCharData(int iCharPID)
	{
		Info_Char.Master_Char result;
		if (!this.TryGetCharData(iCharPID, out result))
		{
			result = new Info_Char.Master_Char();
		}
		return result;
	}

	public bool IsUseChar(int iCharPID)
	{
		bool result = false;
		Info_Char.Master_Char master_Char;
		if (this.TryGetCharData(iCharPID, out master_Char))
		{
			result = master_Char.bUserChar;
		}
		return result;
	}

	/// <summary>
	/// Linear scan that returns the first character whose summon stone PID matches. If several
	/// share a stone, dictionary enumeration order decides which one wins. With no match the result
	/// is a fresh default Master_Char, whose own stone PID is 0.
	/// </summary>
	public Info_Char.Master_Char GetCharDataBySummonStonePID(int iSummonStonePID)
	{
		Info_Char.Master_Char result = new Info_Char.Master_Char();
		foreach (KeyValuePair<int, Info_Char.Master_Char> current in this._dicCharData)
		{
			if (current.Value.iSummonStone_PID == iSummonStonePID)
			{
				result = current.Value;
				break;
			}
		}
		return result;
	}

	public Def.E_ATTRIBUTE GetCharAttribute(int iCharPID)
	{
		Def.E_ATTRIBUTE result = Def.E_ATTRIBUTE.NONE;
		Info_Char.Master_Char master_Char;
		if (this.TryGetCharData(iCharPID, out master_Char))
		{
			result = master_Char.CardType.AttrType;
		}
		return result;
	}

	/// <summary>
	/// Returns null for an unknown PID, unlike the name getters, which return an empty string.
	/// </summary>
	public string GetPrefabName(int iCharPID)
	{
		Info_Char.Master_Char master_Char;
		if (this._dicCharData.TryGetValue(iCharPID, out master_Char))
		{
			return master_Char.PrefebName;
		}
		return null;
	}

	/// <summary>
	/// Resolves the character's name key through the string table; GetCharNameKey returns the raw
	/// key.
	/// </summary>
	public string GetCharName(int iCharPID)
	{
		Info_Char.Master_Char master_Char;
		if (this.TryGetCharData(iCharPID, out master_Char))
		{
			return MonoSingleton<Info_Manager>.instance.String.GetString(master_Char.Name);
		}
		return string.Empty;
	}

	public string GetCharNameKey(int iCharPID)
	{
		Info_Char.Master_Char master_Char;
		if (this.TryGetCharData(iCharPID, out master_Char))
		{
			return master_Char.Name;
		}
		return string.Empty;
	}

	public int GetCharCost(int iCharPID)
	{
		int result = 0;
		Info_Char.Master_Char master_Char;
		if (this.TryGetCharData(iCharPID, out master_Char))
		{
			result = master_Char.Cost;
		}
		return result;
	}

	public int GetCharSummonStonePID(int iCharPID)
	{
		Info_Char.Master_Char master_Char;
		if (this.TryGetCharData(iCharPID, out master_Char))
		{
			return master_Char.iSummonStone_PID;
		}
		return 0;
	}

	public ECHAR_ICON_TYPE GetCharIconType(int iCharPID)
	{
		Info_Char.Master_Char master_Char;
		if (this.TryGetCharData(iCharPID, out master_Char))
		{
			return master_Char.IconType;
		}
		return ECHAR_ICON_TYPE.NONE;
	}

	/// <summary>
	/// Collects every PID whose icon type is BASIC. Summoner PIDs are kept only if the player owns
	/// that card, and all other characters are kept unconditionally.
	/// </summary>
	public List<int> GetCharBasicIconList()
	{
		List<int> list = new List<int>();
		foreach (KeyValuePair<int, Info_Char.Master_Char> current in this._dicCharData)
		{
			if (current.Value.IconType == ECHAR_ICON_TYPE.BASIC)
			{
				bool flag = true;
				int num = current.Value.PID;
				if (Info_Char.IsSummonerPID(num))
				{
					flag = MonoSingleton<Info_Manager>.instance.Card.IsHaveCard(num);
				}
				if (flag)
				{
					list.Add(num);
				}
			}
		}
		return list;
	}

	public byte GetCharFristEvolution(int iCharPID)
	{
		Info_Char.Master_Char master_Char;
		if (this.TryGetCharData(iCharPID, out master_Char))
		{
			return master_Char.byFirstEvolution;
		}
		return 0;
	}

	/// <summary>
	/// The index is a position in UnitSkillPIDs; an index out of range yields 0.
	/// </summary>
	public int GetCharSkillPID(int iCharPID, int idxSkillSot)
	{
		int result = 0;
		Info_Char.Master_Char master_Char;
		if (this.TryGetCharData(iCharPID, out master_Char))
		{
			result = master_Char.GetSkillPID(idxSkillSot);
		}
		return result;
	}

	/// <summary>
	/// Def.ValCheck maps the enhance level to a skill slot. A negative slot means none is open yet,
	/// and the result is 0.
	/// </summary>
	public int GetCharSkillPIDByEnhance(int iCharPID, byte byEnhance)
	{
		int result = 0;
		Info_Char.Master_Char master_Char;
		if (this.TryGetCharData(iCharPID, out master_Char))
		{
			result = master_Char.GetSkillPIDByEnhance(byEnhance);
		}
		return result;
	}

	public int GetCharRewardGoldType(int iCharPID)
	{
		int result = 0;
		Info_Char.Master_Char master_Char;
		if (this.TryGetCharData(iCharPID, out master_Char))
		{
			result = master_Char.RewardGoldType;
		}
		return result;
	}

	/// <summary>
	/// The quantity depends only on the character's first evolution value, looked up in
	/// Card_Reference.
	/// </summary>
	public int GetNeedSummonItemQty(int iCharPID)
	{
		int result = 0;
		Info_Char.Master_Char master_Char;
		if (this.TryGetCharData(iCharPID, out master_Char))
		{
			result = MonoSingleton<Info_Manager>.instance.Card_Reference.GetEvolutionRecipeQty(master_Char.byFirstEvolution);
		}
		return result;
	}

	/// <summary>
	/// Each user character is passed to Card_Reference, which appends matching entries to the
	/// shared list through the ref parameter.
	/// </summary>
	public List<UI_Inventory_DetailInfo_Item.SEquip_Card> GetEquipEnableCharList(int iItemPID)
	{
		List<UI_Inventory_DetailInfo_Item.SEquip_Card> list = new List<UI_Inventory_DetailInfo_Item.SEquip_Card>();
		foreach (KeyValuePair<int, Info_Char.Master_Char> current in this._dicCharData)
		{
			Info_Char.Master_Char value = current.Value;
			if (value.bUserChar)
			{
				MonoSingleton<Info_Manager>.instance.Card_Reference.FillEquipEnableCharList(current.Key, value.iRecipe_PID, iItemPID, ref list);
			}
		}
		return list;
	}

	public List<int> GetNotHaveCardPIDs()
	{
		// Keeps the PIDs that have no card in the player's CardList and are flagged bUserChar. The
		// whole card list is searched for each PID.
		return this._dicCharData.Keys.ToList<int>().FindAll((int pid) => MonoSingleton<Info_Manager>.instance.Card.CardList.FindIndex((PlayerMyCharInfo card) => card.iCard_PID == pid) == -1 && this.IsUseChar(pid));
	}

	public bool TryGetSummoner(int pid, out Info_Char.Master_SummonerChar info)
	{
		return this._dicSummonerChar.TryGetValue(pid, out info);
	}

	public List<int> GetSummonerPIDs()
	{
		return this._dicSummonerChar.Keys.ToList<int>();
	}

	public bool IsSummoner(int pid)
	{
		return this._dicSummonerChar.ContainsKey(pid);
	}

	/// <summary>
	/// Returns an empty string when the PID is not a summoner.
	/// </summary>
	public string GetSummonerClassName(int pid, Info_Spell.ESUMMON_GRADE summonGrade)
	{
		string result = string.Empty;
		Info_Char.Master_SummonerChar master_SummonerChar;
		if (this.TryGetSummoner(pid, out master_SummonerChar))
		{
			result = master_SummonerChar.GetSummonerClassName(summonGrade);
		}
		return result;
	}

	public bool CheckGender(int iCharPID, Info_Char.E_GENDER gender)
	{
		bool result = false;
		Info_Char.Master_Char master_Char;
		if (this.TryGetCharData(iCharPID, out master_Char))
		{
			result = (master_Char.Gender == gender);
		}
		return result;
	}

	public bool CheckColor(int iCharPID, Def.E_ATTRIBUTE colType)
	{
		bool result = false;
		Info_Char.Master_Char master_Char;
		if (this.TryGetCharData(iCharPID, out master_Char))
		{
			result = (master_Char.CardType.AttrType == colType);
		}
		return result;
	}

	public bool CheckAtkType(int iCharPID, Info_Char.E_ATTACK_TYPE atkType)
	{
		bool result = false;
		Info_Char.Master_Char master_Char;
		if (this.TryGetCharData(iCharPID, out master_Char))
		{
			result = (master_Char.AtkType == atkType);
		}
		return result;
	}

	public bool CheckMainType(int iCharPID, Info_Char.E_TRIBE mainType)
	{
		bool result = false;
		Info_Char.Master_Char master_Char;
		if (this.TryGetCharData(iCharPID, out master_Char))
		{
			result = (master_Char.CardType.TribeType == mainType);
		}
		return result;
	}

	/// <summary>
	/// Summonable means the player holds at least as many summon stones as the first evolution
	/// recipe needs. For example, 10 needed and 10 held gives true, while 9 held gives false. An
	/// unknown PID gives false.
	/// </summary>
	public bool CheckSummonable(int iPID)
	{
		Info_Char.Master_Char master_Char;
		if (!this.TryGetCharData(iPID, out master_Char))
		{
			return false;
		}
		int pid = master_Char.iSummonStone_PID;
		int evolutionRecipeQty = MonoSingleton<Info_Manager>.instance.Card_Reference.GetEvolutionRecipeQty(master_Char.byFirstEvolution);
		int num = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(pid);
		return evolutionRecipeQty <= num;
	}

	/// <summary>
	/// An unknown PID costs 999 here, whereas GetCharCost returns 0 for the same case.
	/// </summary>
	public int Get_SummonCost(int iPID)
	{
		if (!this._dicCharData.ContainsKey(iPID))
		{
			return 999;
		}
		return this._dicCharData[iPID].Cost;
	}

	public bool TryGetEnhanceAddStat(int iPID, out Info_Char.Master_EnhanceAddStat info)
	{
		return this._dicEnhanceAddStat.TryGetValue(iPID, out info);
	}

	/// <summary>
	/// Adds up the numeric fields of every character into one integer. Float stats and growth rates
	/// are floored first, so 12.7 adds 12 and -0.5 adds -1. Addition order does not change the
	/// result, so dictionary order does not matter. Each character needs at least four unit skill
	/// PIDs; otherwise the indexing throws, the empty catch swallows it, and the sum so far is
	/// returned.
	/// </summary>
	public int Get_CheckSum()
	{
		int num = 0;
		int num2 = 0;
		try
		{
			foreach (KeyValuePair<int, Info_Char.Master_Char> current in this._dicCharData)
			{
				Info_Char.Master_Char value = current.Value;
				num += value.PID;
				num += value.iSummonStone_PID;
				num += (int)value.byFirstEvolution;
				num += value.Cost;
				num += (int)value.Gender;
				for (int i = 0; i < 24; i++)
				{
					num += Convert.ToInt32(Math.Floor((double)((SizeFixedArray<float>)value.nStatus)[i]));
				}
				for (int j = 0; j < 5; j++)
				{
					Info_Char.EvolutionGrowth evolutionGrowth = value.EvolGrowth[j];
					num += Convert.ToInt32(Math.Floor((double)evolutionGrowth.fStr));
					num += Convert.ToInt32(Math.Floor((double)evolutionGrowth.fAgi));
					num += Convert.ToInt32(Math.Floor((double)evolutionGrowth.fInt));
				}
				num += value.BaseSkillPID;
				num += value.BattleCrySkillPID;
				for (int k = 0; k < 4; k++)
				{
					num += value.UnitSkillPIDs[k];
				}
				num += value.AbilitySkillPID;
				num2++;
			}
		}
		catch
		{
		}
		return num;
	}

	/// <summary>
	/// Tribe, job class and attribute of a card. It serves both as character data and, through
	/// CheckCondition, as a filter where NONE means any value.
	/// </summary>
	[Serializable]
	public class CharCardType
	{
		public readonly Info_Char.E_TRIBE TribeType;

		public readonly Info_Char.E_JOB_CLASS JobClassType;

		public readonly Def.E_ATTRIBUTE AttrType;

		public CharCardType()
		{
			this.TribeType = Info_Char.E_TRIBE.NONE;
			this.JobClassType = Info_Char.E_JOB_CLASS.NONE;
			this.AttrType = Def.E_ATTRIBUTE.NONE;
		}

		public CharCardType(Info_Char.CharCardType src)
		{
			this.TribeType = src.TribeType;
			this.JobClassType = src.JobClassType;
			this.AttrType = src.AttrType;
		}

		/// <summary>
		/// Sums the three enum values, so different combinations can give the same total; for
		/// example, tribe 1 with job 2 equals tribe 2 with job 1.
		/// </summary>
		public int GetCheckSum()
		{
			int num = 0;
			num += (int)this.TribeType;
			num += (int)this.JobClassType;
			return num + (int)this.AttrType;
		}

		/// <summary>
		/// Returns false for a null target or a target with no card type. Each field of this filter
		/// above NONE must match exactly, so a filter of HUMAN, NONE, NONE accepts any human
		/// whatever its job or attribute.
		/// </summary>
		public bool CheckCondition(Info_Char.Master_Char infoTargetChar)
		{
			if (infoTargetChar == null || infoTargetChar.CardType == null)
			{
				return false;
			}
			if (this.TribeType > Info_Char.E_TRIBE.NONE && infoTargetChar.CardType.TribeType != this.TribeType)
			{
				return false;
			}
			if (this.JobClassType > Info_Char.E_JOB_CLASS.NONE && infoTargetChar.CardType.JobClassType != this.JobClassType)
			{
				return false;
			}
			if (this.AttrType > Def.E_ATTRIBUTE.NONE && infoTargetChar.CardType.AttrType != this.AttrType)
			{
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Float STR, AGI and INT growth values indexed by growth stat type; adding another value adds
	/// it into slot i.
	/// </summary>
	[Serializable]
	public class EvolutionGrowth : Info_Stat.GrowthStat_ValuesFLOAT
	{
		public float fStr
		{
			get
			{
				return this[Info_Stat.EGROWTHSTAT_TYPE.STR];
			}
		}

		public float fAgi
		{
			get
			{
				return this[Info_Stat.EGROWTHSTAT_TYPE.AGI];
			}
		}

		public float fInt
		{
			get
			{
				return this[Info_Stat.EGROWTHSTAT_TYPE.INT];
			}
		}

		protected override void doAddValue(int i, float addVal)
		{
			this.Values[i] += addVal;
		}
	}

	/// <summary>
	/// Fixed set of five growth entries, one per evolution step; GetEvolutionGrowth reads slot
	/// evolution minus one.
	/// </summary>
	[Serializable]
	public class EvolutionGrowthRates : SizeFixedArray<Info_Char.EvolutionGrowth>
	{
		/// <summary>
		/// Each slot is filled with a new EvolutionGrowth, so no slot starts null.
		/// </summary>
		public EvolutionGrowthRates() : base(5, null)
		{
			for (int i = this.Length, j = 0; j < i; j++)
			{
				this.Values[j] = new Info_Char.EvolutionGrowth();
			}
		}

		/// <summary>
		/// Adding merges slot by slot through each EvolutionGrowth's own AddValue.
		/// </summary>
		protected override void doAddValue(int i, Info_Char.EvolutionGrowth addVal)
		{
			this.Values[i].AddValue(addVal);
		}
	}

	/// <summary>
	/// One character's master data. The readonly fields come from the loaded table, while
	/// _myCardInfo is a runtime link to the player's card set by LinkMyCardInfo and cleared by
	/// CutLinkMyCardInfo.
	/// </summary>
	[Serializable]
	public class Master_Char
	{
		public readonly int PID;

		public readonly string Name;

		public readonly string Desc;

		public readonly string PrefebName;

		public readonly string IconName;

		public readonly int iRecipe_PID;

		public readonly int iSummonStone_PID;

		public readonly byte byFirstEvolution;

		public readonly int Cost;

		public readonly Info_Char.E_GENDER Gender;

		public readonly Info_Char.CharCardType CardType;

		public readonly Info_Char.E_MAIN_STAT MainStat;

		public readonly Info_Char.E_ATTACK_TYPE AtkType;

		public readonly int Position;

		public readonly float Weight;

		public readonly int Energy_Conversion;

		public readonly Info_Stat.CharStat_Values nStatus;

		public readonly int DetectRange;

		public readonly int AttackRange;

		public readonly int RewardGoldType;

		public readonly Info_Char.EvolutionGrowthRates EvolGrowth;

		public readonly int BaseSkillPID;

		public readonly int BattleCrySkillPID;

		public readonly List<int> UnitSkillPIDs;

		public readonly int AbilitySkillPID;

		public readonly bool bUserChar;

		public readonly ECHAR_ICON_TYPE IconType;

		[NonSerialized]
		private PlayerMyCharInfo _myCardInfo;

		public PlayerMyCharInfo myCardInfo
		{
			get
			{
				return this._myCardInfo;
			}
		}

		public bool isHaveCard
		{
			get
			{
				return !(this._myCardInfo == null);
			}
		}

		public bool isNotHaveCard
		{
			get
			{
				return this._myCardInfo == null;
			}
		}

		/// <summary>
		/// Default record used for unknown PIDs. Desc is not assigned here and stays null, unlike
		/// the other strings.
		/// </summary>
		public Master_Char()
		{
			this.PID = 0;
			this.Name = string.Empty;
			this.PrefebName = string.Empty;
			this.IconName = string.Empty;
			this.iSummonStone_PID = 0;
			this.byFirstEvolution = 0;
			this.Cost = 0;
			this.Gender = Info_Char.E_GENDER.MALE;
			this.CardType = new Info_Char.CharCardType();
			// E_MAIN_STAT starts at STR = 1, so this default is 0, which is none of the named
			// values.
			this.MainStat = default(Info_Char.E_MAIN_STAT);
			this.AtkType = Info_Char.E_ATTACK_TYPE.NONE;
			this.Position = 0;
			this.Weight = 0f;
			this.Energy_Conversion = 0;
			this.DetectRange = 0;
			this.AttackRange = 0;
			this.RewardGoldType = 0;
			this.BaseSkillPID = 0;
			this.BattleCrySkillPID = 0;
			this.AbilitySkillPID = 0;
			this.bUserChar = false;
			this.IconType = ECHAR_ICON_TYPE.NONE;
			this.nStatus = new Info_Stat.CharStat_Values();
			this.UnitSkillPIDs = new List<int>();
			this.EvolGrowth = new Info_Char.EvolutionGrowthRates();
		}

		public void LinkMyCardInfo(PlayerMyCharInfo mpci)
		{
			this._myCardInfo = mpci;
		}

		public void CutLinkMyCardInfo()
		{
			this._myCardInfo = null;
		}

		/// <summary>
		/// Bounds-checked read of UnitSkillPIDs; a negative or too-large index gives 0.
		/// </summary>
		public int GetSkillPID(int idxSkillSot)
		{
			int result = 0;
			if (idxSkillSot >= 0 && idxSkillSot < this.UnitSkillPIDs.Count)
			{
				result = this.UnitSkillPIDs[idxSkillSot];
			}
			return result;
		}

		public int GetSkillPIDByEnhance(byte byEnhance)
		{
			int openSkillSlotIndexByEnhance = Def.ValCheck.GetOpenSkillSlotIndexByEnhance(byEnhance);
			if (openSkillSlotIndexByEnhance < 0)
			{
				return 0;
			}
			return this.GetSkillPID(openSkillSlotIndexByEnhance);
		}

		/// <summary>
		/// Evolution is 1-based. A value of 0 logs a warning and returns a new zero growth. A value
		/// beyond the slot count is clamped to the last slot with a warning, so evolution 7 with
		/// five slots reads index 4.
		/// </summary>
		public Info_Char.EvolutionGrowth GetEvolutionGrowth(byte byEvolution)
		{
			Info_Char.EvolutionGrowth result;
			if (byEvolution == 0)
			{
				result = new Info_Char.EvolutionGrowth();
				Debug.LogWarningFormat("CharPID : {0}, Evolution : {1}", new object[]
				{
					this.PID,
					byEvolution
				});
			}
			else
			{
				int num = (int)(byEvolution - 1);
				int num2 = this.EvolGrowth.Length;
				if (num >= num2)
				{
					num = num2 - 1;
					Debug.LogWarningFormat("CharPID : {0}, Evolution : {1}", new object[]
					{
						this.PID,
						byEvolution
					});
				}
				result = this.EvolGrowth[num];
			}
			return result;
		}
	}

	/// <summary>
	/// Integer STR, AGI and INT bonus stats, keyed by PID in the grade stat table.
	/// </summary>
	[Serializable]
	public class Master_EnhanceAddStat : Info_Stat.GrowthStat_ValuesINT
	{
		public int iSTR
		{
			get
			{
				return this[Info_Stat.EGROWTHSTAT_TYPE.STR];
			}
		}

		public int iAGI
		{
			get
			{
				return this[Info_Stat.EGROWTHSTAT_TYPE.AGI];
			}
		}

		public int iINT
		{
			get
			{
				return this[Info_Stat.EGROWTHSTAT_TYPE.INT];
			}
		}
	}

	/// <summary>
	/// Summoner entry. Its links are set by InitMasters during loading; until then the getters
	/// return NONE and an empty string.
	/// </summary>
	[Serializable]
	public class Master_SummonerChar
	{
		public readonly int iCharPID;

		public readonly string strDesc;

		[NonSerialized]
		private Info_Char.Master_SummonerAttr _masterAttr;

		[NonSerialized]
		private Info_Char.Master_Char _masterChar;

		public void InitMasters(Info_Char.Master_SummonerAttr attrSummoner, Info_Char.Master_Char masterChar)
		{
			this._masterAttr = attrSummoner;
			this._masterChar = masterChar;
		}

		public Def.E_ATTRIBUTE GetAttributeType()
		{
			if (this._masterChar == null)
			{
				return Def.E_ATTRIBUTE.NONE;
			}
			return this._masterChar.CardType.AttrType;
		}

		public string GetSummonerClassName(Info_Spell.ESUMMON_GRADE summonGrade)
		{
			if (this._masterAttr == null)
			{
				return string.Empty;
			}
			return this._masterAttr.GetSummonerClassName(summonGrade);
		}
	}

	/// <summary>
	/// Per-attribute summoner group holding four grade name keys and the summoners attached during
	/// loading.
	/// </summary>
	[Serializable]
	public class Master_SummonerAttr
	{
		public readonly Def.E_ATTRIBUTE eAttrType;

		public readonly string[] strGrade = new string[4];

		[NonSerialized]
		private List<Info_Char.Master_SummonerChar> _lstSummonerChar = new List<Info_Char.Master_SummonerChar>();

		public List<Info_Char.Master_SummonerChar> SummonerCharList
		{
			get
			{
				return this._lstSummonerChar;
			}
		}

		public Master_SummonerAttr(Def.E_ATTRIBUTE attrType)
		{
			this.eAttrType = attrType;
			for (int i = this.strGrade.Length, j = 0; j < i; j++)
			{
				this.strGrade[j] = string.Empty;
			}
		}

		/// <summary>
		/// Creates the list if it is null before adding the summoner.
		/// </summary>
		public void AddSummonerChar(Info_Char.Master_SummonerChar summonerChar)
		{
			if (this._lstSummonerChar == null)
			{
				this._lstSummonerChar = new List<Info_Char.Master_SummonerChar>();
			}
			this._lstSummonerChar.Add(summonerChar);
		}

		public string GetSummonerClassName(Info_Spell.ESUMMON_GRADE summonGrade)
		{
			// The grade value is cast to a byte and used as an index into the four grade keys, so
			// only grades 0 to 3 work; any other value throws.
			return MonoSingleton<Info_Manager>.instance.String.GetString(this.strGrade[(int)((byte)summonGrade)]);
		}
	}

	public enum E_ATTACK_TYPE
	{
		NONE,
		DEFENSE,
		ATTACK,
		SUPPORT,
		NECROMANCER
	}

	public enum E_GENDER
	{
		MALE,
		FEMALE
	}

	public enum E_JOB_CLASS
	{
		NONE,
		PALADIN,
		WARRIOR,
		NIGHT,
		BERSERK,
		WIZARD,
		THIEF,
		ARCHER,
		DARKWIZARD,
		SHARMAN,
		PRIEST,
		DRUID,
		LORD,
		SUMMONER,
		GUNER
	}

	public enum E_LOAD_TYPE : byte
	{
		PLAYER,
		MONSTER,
		FRIEND
	}

	public enum E_MAIN_STAT
	{
		STR = 1,
		AGI,
		INT
	}

	public enum E_POSITION_PREFIX
	{
		FRONT = 10000,
		CENTER = 20000,
		REAR = 30000
	}

	public enum E_SUMMONER
	{
		LUNA = 1,
		DIANA
	}

	public enum E_TRIBE
	{
		NONE,
		NORMAL_BEAST,
		HOLY_BEAST,
		DEVIL_BEAST,
		HUMAN,
		ANGEL,
		DEVIL,
		GOD,
		DARK_ELF,
		ELF,
		DRAGON,
		VAMPIRE,
		UNDEAD,
		SPIRIT,
		GOBLIN,
		GIANT,
		ORGE,
		HERO = 99
	}
}
