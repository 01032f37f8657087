// Characters (Char_Table, GradeAddStat_Table, Char_Summoner_Table, Char_SummonerAttr_Table) and the
// card and user level tables (Exp_Char_Table, Exp_User_Table).
using System.Collections.Generic;
using static TableMaker.Text;

namespace TableMaker
{
	public static class CharRows
	{
		/// <summary>
		/// Builds one Master_Char row through Row.Make from an anonymous object. Whether a pid is a
		/// summoner is decided only by pid &lt; 100. A summoner gets no battle cry and no unit
		/// skills. A user unit gets a recipe, a summon stone and MAX_UNIT_SKILL_SLOT unit skills;
		/// any other unit gets two. Name and Desc take text keys built from the pid. attack fills
		/// both ATK and MAGIC_ATK, and speed is the last status value, 60 unless given.
		/// </summary>
		static Info_Char.Master_Char Char(int pid, string name, string words, Info_Char.E_TRIBE tribe, Info_Char.E_JOB_CLASS job, Def.E_ATTRIBUTE attr,
			Info_Char.E_MAIN_STAT main, Info_Char.E_ATTACK_TYPE atk, int position, int cost, float hp, float attack, int attackRange, bool user, string desc, float speed = 60)
		{
			bool summoner = pid < 100;
			return Row.Make<Info_Char.Master_Char>(new
			{
				PID = pid,
				Name = S("CharName_" + pid, words),
				Desc = S("CharDesc_" + pid, desc),
				PrefebName = name,
				IconName = "Icon_" + name,
				iRecipe_PID = user ? Ids.EnhanceRecipe : 0,
				iSummonStone_PID = user ? Ids.SummonStone(pid) : 0,
				byFirstEvolution = 1,
				Cost = cost,
				Gender = Info_Char.E_GENDER.MALE,
				CardType = Row.Make<Info_Char.CharCardType>(new { TribeType = tribe, JobClassType = job, AttrType = attr }),
				MainStat = main,
				AtkType = atk,
				Position = position,
				Weight = 1f,
				Energy_Conversion = cost,
				// STR AGI INT HP ATK MAGIC_ATK DEF MAGIC_DEF ... MP ATK_SPEED ATK_DELAY MOV_SPEED (points a second, Char.GetMoveSpeed)
				nStatus = Row.Values<Info_Stat.CharStat_Values, float>(10, 10, 10, hp, attack, attack, 10, 10, 5, 0, 5, 0, 0, 90, 1, 1, 5, 0, 0, 0, 100, 1, 1, speed),
				// Units see across the middle of the field: an arena's two sides are summoned about 750 apart.
				DetectRange = 800,
				AttackRange = attackRange,
				RewardGoldType = 1,
				EvolGrowth = Growth(),
				BaseSkillPID = Ids.BaseSkill(pid),
				BattleCrySkillPID = summoner ? 0 : Ids.BattleCry(pid),
				UnitSkillPIDs = UnitSkills(pid, summoner ? 0 : user ? Info_Char.MAX_UNIT_SKILL_SLOT : 2),
				AbilitySkillPID = 0,
				bUserChar = user,
				IconType = user || summoner ? BrivaFen.ECHAR_ICON_TYPE.BASIC : BrivaFen.ECHAR_ICON_TYPE.NONE,
			});
		}

		/// <summary>
		/// Slots are numbered from 1, so count 2 gives the IDs for slots 1 and 2; a count of 0
		/// gives an empty list rather than null.
		/// </summary>
		static List<int> UnitSkills(int pid, int count)
		{
			List<int> list = new List<int>();
			for (int slot = 1; slot <= count; slot++)
			{
				list.Add(Ids.UnitSkill(pid, slot));
			}
			return list;
		}

		/// <summary>
		/// Every evolution step i sets all three growth values to 1 + 0.5i: step 0 gives 1, step 1
		/// gives 1.5, step 2 gives 2.
		/// </summary>
		static Info_Char.EvolutionGrowthRates Growth()
		{
			Info_Char.EvolutionGrowthRates rates = new Info_Char.EvolutionGrowthRates();
			for (int i = 0; i < rates.Length; i++)
			{
				rates[i] = Row.Values<Info_Char.EvolutionGrowth, float>(1f + i * 0.5f, 1f + i * 0.5f, 1f + i * 0.5f);
			}
			return rates;
		}

		/// <summary>
		/// Builds a new list on every call, and ItemRows.CharWords calls it once per lookup. The
		/// positional columns after the attack type are position, cost, hp, attack, attack range
		/// and user. For example, the Knight row is position 10000, cost 3, 400 HP, attack 30,
		/// range 100, and is a user card.
		/// </summary>
		public static List<Info_Char.Master_Char> Chars()
		{
			const Info_Char.E_TRIBE Human = Info_Char.E_TRIBE.HUMAN;
			return new List<Info_Char.Master_Char>
			{
				// A summoner holds out (2000 HP) for the twelve seconds between the units its mana pays for.
				Char(Ids.Luna, "Luna", "Luna", Human, Info_Char.E_JOB_CLASS.SUMMONER, Def.E_ATTRIBUTE.LIGHT, Info_Char.E_MAIN_STAT.INT, Info_Char.E_ATTACK_TYPE.SUPPORT, 30000, 0, 2000, 20, 500, false, "A summoner of light."),
				Char(Ids.Diana, "Diana", "Diana", Human, Info_Char.E_JOB_CLASS.SUMMONER, Def.E_ATTRIBUTE.DARK, Info_Char.E_MAIN_STAT.INT, Info_Char.E_ATTACK_TYPE.SUPPORT, 30000, 0, 2000, 20, 500, false, "A summoner of shadow."),
				Char(Ids.Knight, "Knight", "Knight", Human, Info_Char.E_JOB_CLASS.WARRIOR, Def.E_ATTRIBUTE.LIGHT, Info_Char.E_MAIN_STAT.STR, Info_Char.E_ATTACK_TYPE.DEFENSE, 10000, 3, 400, 30, 100, true, "Holds the front line."),
				Char(Ids.Archer, "Archer", "Archer", Info_Char.E_TRIBE.ELF, Info_Char.E_JOB_CLASS.ARCHER, Def.E_ATTRIBUTE.TREE, Info_Char.E_MAIN_STAT.AGI, Info_Char.E_ATTACK_TYPE.ATTACK, 30000, 3, 250, 40, 450, true, "Shoots from afar."),
				Char(Ids.Mage, "Mage", "Mage", Human, Info_Char.E_JOB_CLASS.WIZARD, Def.E_ATTRIBUTE.FIRE, Info_Char.E_MAIN_STAT.INT, Info_Char.E_ATTACK_TYPE.ATTACK, 30000, 4, 220, 50, 400, true, "Throws fire."),
				Char(Ids.Priest, "Priest", "Priest", Info_Char.E_TRIBE.ANGEL, Info_Char.E_JOB_CLASS.PRIEST, Def.E_ATTRIBUTE.WATER, Info_Char.E_MAIN_STAT.INT, Info_Char.E_ATTACK_TYPE.SUPPORT, 20000, 3, 260, 20, 350, true, "Heals friends."),
				Char(Ids.Rogue, "Rogue", "Rogue", Info_Char.E_TRIBE.DARK_ELF, Info_Char.E_JOB_CLASS.THIEF, Def.E_ATTRIBUTE.DARK, Info_Char.E_MAIN_STAT.AGI, Info_Char.E_ATTACK_TYPE.ATTACK, 20000, 2, 280, 35, 100, true, "Strikes fast."),
				Char(Ids.Drake, "Drake", "Drake", Info_Char.E_TRIBE.DRAGON, Info_Char.E_JOB_CLASS.BERSERK, Def.E_ATTRIBUTE.FIRE, Info_Char.E_MAIN_STAT.STR, Info_Char.E_ATTACK_TYPE.DEFENSE, 10000, 5, 600, 45, 120, true, "A young dragon."),
				Char(Ids.Goblin, "Goblin", "Goblin", Info_Char.E_TRIBE.GOBLIN, Info_Char.E_JOB_CLASS.WARRIOR, Def.E_ATTRIBUTE.TREE, Info_Char.E_MAIN_STAT.STR, Info_Char.E_ATTACK_TYPE.ATTACK, 10000, 2, 200, 15, 100, false, "A small raider."),
				Char(Ids.Orc, "Orc", "Orc", Info_Char.E_TRIBE.ORGE, Info_Char.E_JOB_CLASS.BERSERK, Def.E_ATTRIBUTE.FIRE, Info_Char.E_MAIN_STAT.STR, Info_Char.E_ATTACK_TYPE.DEFENSE, 10000, 3, 350, 25, 100, false, "Big and angry."),
				Char(Ids.Skeleton, "Skeleton", "Skeleton", Info_Char.E_TRIBE.UNDEAD, Info_Char.E_JOB_CLASS.ARCHER, Def.E_ATTRIBUTE.DARK, Info_Char.E_MAIN_STAT.AGI, Info_Char.E_ATTACK_TYPE.ATTACK, 30000, 2, 180, 20, 400, false, "Old bones with a bow."),
				Char(Ids.Golem, "Golem", "Stone Golem", Info_Char.E_TRIBE.GIANT, Info_Char.E_JOB_CLASS.WARRIOR, Def.E_ATTRIBUTE.WATER, Info_Char.E_MAIN_STAT.STR, Info_Char.E_ATTACK_TYPE.DEFENSE, 10000, 5, 1500, 40, 120, false, "Guards the pass."),
				// The raid boss does not fall (no death reaction, Char.Damage.cs) and holds its lair (no walking): a raid is fought to its time,
				// the units going to it, its minions and spells coming at the summoner.
				Char(Ids.RaidDragon, "RaidDragon", "Elder Dragon", Info_Char.E_TRIBE.DRAGON, Info_Char.E_JOB_CLASS.LORD, Def.E_ATTRIBUTE.FIRE, Info_Char.E_MAIN_STAT.STR, Info_Char.E_ATTACK_TYPE.DEFENSE, 10000, 8, 20000, 80, 200, false, "The raid boss.", speed: 0),
			};
		}

		public static void Add(Dictionary<string, object> t)
		{
			// Row.Dic keys every row of Chars() by its PID for the lookup table.
			t["Char_Table"] = Row.Dic(Chars(), c => c.PID);

			// Stats added per enhance step (key = enhance step).
			Dictionary<int, Info_Char.Master_EnhanceAddStat> grade = new Dictionary<int, Info_Char.Master_EnhanceAddStat>();
			// The loop runs to MAX_CARD_ENHANCE inclusive, so there is one entry for each step
			// from 0 to the maximum. Step i adds 2i to each of its three values, so step 0 adds
			// nothing and step 3 adds 6.
			for (int i = 0; i <= Info_Char.MAX_CARD_ENHANCE; i++)
			{
				grade.Add(i, Row.Values<Info_Char.Master_EnhanceAddStat, int>(i * 2, i * 2, i * 2));
			}
			t["GradeAddStat_Table"] = grade;

			// Only the two summoners have summoner rows, keyed by their character PIDs.
			t["Char_Summoner_Table"] = new Dictionary<int, Info_Char.Master_SummonerChar>
			{
				{ Ids.Luna, Row.Make<Info_Char.Master_SummonerChar>(new { iCharPID = Ids.Luna, strDesc = S("SummonerDesc_1", "Luna calls on light.") }) },
				{ Ids.Diana, Row.Make<Info_Char.Master_SummonerChar>(new { iCharPID = Ids.Diana, strDesc = S("SummonerDesc_2", "Diana calls on shadow.") }) },
			};

			Dictionary<Def.E_ATTRIBUTE, Info_Char.Master_SummonerAttr> attrs = new Dictionary<Def.E_ATTRIBUTE, Info_Char.Master_SummonerAttr>();
			// Summoner attribute rows exist only for LIGHT and DARK, the attributes Luna and Diana
			// have in Chars(). Each row holds four grade names whose text keys combine the
			// attribute's enum number with the grade index 0 to 3.
			foreach (Def.E_ATTRIBUTE attr in new[] { Def.E_ATTRIBUTE.LIGHT, Def.E_ATTRIBUTE.DARK })
			{
				attrs.Add(attr, Row.Make<Info_Char.Master_SummonerAttr>(new
				{
					eAttrType = attr,
					strGrade = new[]
					{
						S("SummonerGrade_" + (int)attr + "_0", "Apprentice"), S("SummonerGrade_" + (int)attr + "_1", "Adept"),
						S("SummonerGrade_" + (int)attr + "_2", "Master"), S("SummonerGrade_" + (int)attr + "_3", "Archmage"),
					},
				}));
			}
			t["Char_SummonerAttr_Table"] = attrs;

			// Card and user levels: level n starts at StartExp and needs NeedExp more to reach n + 1.
			Dictionary<int, LevelData> charLevels = new Dictionary<int, LevelData>();
			Dictionary<int, UserLevelData> userLevels = new Dictionary<int, UserLevelData>();
			// Running totals carry each level's start forward. Worked: card level 1 needs 100 (exp
			// 0 to 99), level 2 needs 200 (100 to 299), level 3 needs 300 (300 to 599). User
			// levels go 0 to 49, 50 to 149, then 150 to 299.
			int charExp = 0, userExp = 0;
			for (int level = 1; level <= Ids.Levels; level++)
			{
				int charNeed = 100 * level, userNeed = 50 * level;
				charLevels.Add(level, Row.Make<LevelData>(new { Level = level, NeedExp = charNeed, StartExp = charExp, EndExp = charExp + charNeed - 1 }));
				// Max_Char_Level follows the user level one to one, and LevelUp_Bonus_Stamina is
				// 10 at every level.
				userLevels.Add(level, Row.Make<UserLevelData>(new
				{
					Level = level, NeedExp = userNeed, StartExp = userExp, EndExp = userExp + userNeed - 1,
					Max_Char_Level = level, LevelUp_Bonus_Stamina = 10, LevelUp_Guide = S("LevelGuide_" + level, "Try the next stage."),
				}));
				charExp += charNeed;
				userExp += userNeed;
			}
			t["Exp_Char_Table"] = charLevels;
			t["Exp_User_Table"] = userLevels;
		}
	}
}
