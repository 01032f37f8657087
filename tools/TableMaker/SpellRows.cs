// Spells of the spell book (Spell_Table), the summoner's training ranks (SpellSummonerExp_Table)
// and the spell enhance costs (SpellEnhanceCost_Table).
using System.Collections.Generic;
using static TableMaker.Text;

namespace TableMaker
{
	public static class SpellRows
	{
		/// <summary>
		/// Each spell gets this many evolution steps, each with its own skill PID and cost.
		/// </summary>
		public const int Evolutions = 3;
		public const int Enhances = 5;

		/// <summary>
		/// The three named cases are matched; every other PID, ThornWall included, falls through to
		/// "Thorn Wall".
		/// </summary>
		public static string Words(int spellPID)
		{
			switch (spellPID)
			{
				case Ids.FireRain: return "Fire Rain";
				case Ids.HealingLight: return "Healing Light";
				case Ids.FrostBolt: return "Frost Bolt";
				default: return "Thorn Wall";
			}
		}

		/// <summary>
		/// Builds one spell row, with every icon, image and effect name built from the PID.
		/// Evolution step i costs 5 * (i + 1) spirit stones and 1000 * (i + 1) gold, so the third
		/// step (i = 2) takes 15 stones and 3000 gold.
		/// </summary>
		static Info_Spell.Master_Spell Spell(int pid, Def.E_ATTRIBUTE attr, int summoner, Info_Spell.ESUMMON_GRADE grade, int cost, int needLevel, string spirit)
		{
			int[] skills = new int[Evolutions];
			Info_Spell.SpellEvolutionCost[] costs = new Info_Spell.SpellEvolutionCost[Evolutions];
			for (int i = 0; i < Evolutions; i++)
			{
				skills[i] = Ids.SpellSkill(pid, i);
				costs[i] = Row.Make<Info_Spell.SpellEvolutionCost>(new { iSpritStonePID = Ids.SpiritStone, iSpritStoneQty = 5 * (i + 1), iGold = 1000 * (i + 1) });
			}
			return Row.Make<Info_Spell.Master_Spell>(new
			{
				iPID = pid,
				strSpellName = S("SpellName_" + pid, Words(pid)),
				strSpiritName = S("SpiritName_" + pid, spirit),
				strSpiritIcon = "Icon_Spirit_" + pid,
				strSpiritImage = "Spirit_" + pid,
				strSpellIcon = "Icon_Spell_" + pid,
				strSkillCutEffectName = "Cut_Spell_" + pid,
				eAttribute = attr,
				iUseCost = cost,
				bUserSpell = true,
				iNeedSummonerPID = summoner,
				eNeedSummonGrade = grade,
				iNeedLevel = needLevel,
				iInprintCost_Gold = 500,
				iInprintCost_Dia = 10,
				EvolutionSkillPIDs = skills,
				EvolutionCosts = costs,
				EnhanceValues = new[] { 1f, 1.1f, 1.2f, 1.3f, 1.4f, 1.5f },
			});
		}

		/// <summary>
		/// The arguments are, in order: PID, attribute, required summoner, required grade, use
		/// cost, opening level and spirit name.
		/// </summary>
		public static List<Info_Spell.Master_Spell> Spells()
		{
			return new List<Info_Spell.Master_Spell>
			{
				Spell(Ids.FireRain, Def.E_ATTRIBUTE.FIRE, Ids.Luna, Info_Spell.ESUMMON_GRADE.LIGHT, 4, 1, "Ember"),
				Spell(Ids.HealingLight, Def.E_ATTRIBUTE.LIGHT, Ids.Luna, Info_Spell.ESUMMON_GRADE.LIGHT, 3, 2, "Glow"),
				Spell(Ids.FrostBolt, Def.E_ATTRIBUTE.WATER, Ids.Diana, Info_Spell.ESUMMON_GRADE.LIGHT, 3, 1, "Rime"),
				Spell(Ids.ThornWall, Def.E_ATTRIBUTE.TREE, Ids.Diana, Info_Spell.ESUMMON_GRADE.SAINT, 5, 5, "Bramble"),
			};
		}

		public static void Add(Dictionary<string, object> t)
		{
			// The spells are keyed by their iPID.
			t["Spell_Table"] = Row.Dic(Spells(), s => s.iPID);

			// Training ranks in rising exp order (the game keeps the last row whose start it has passed); the summoner's
			// level climbs through the grades (three a grade), as the spells' opening levels count it.
			Dictionary<int, Info_Spell.Master_SummonExp> ranks = new Dictionary<int, Info_Spell.Master_SummonExp>();
			// exp is where the next rank starts. num numbers the ranks from 1 and is also used as
			// the summoner level.
			int exp = 0, num = 1;
			for (int grade = 0; grade < (int)Info_Spell.ESUMMON_GRADE.END; grade++)
			{
				for (int level = 1; level <= 3; level++, num++)
				{
					// Each rank needs 100 * num exp and covers exp through exp + need - 1. Rank 1
					// covers 0..99, rank 2 covers 100..299 and rank 3 covers 300..599.
					int need = 100 * num;
					ranks.Add(num, Row.Make<Info_Spell.Master_SummonExp>(new
					{
						iNum = num, eSummonGrade = (Info_Spell.ESUMMON_GRADE)grade, iSumLevel = num, iSummonExp = need,
						iStartExp = exp, iEndExp = exp + need - 1, iCom_StartExp = exp, iCom_EndExp = exp + need - 1,
						iGoldCost = 100 * num, iCrystalCost = num,
					}));
					// This moves exp only after the row is added, so each rank starts one past the
					// previous rank's end and the ranges never gap or overlap.
					exp += need;
				}
			}
			t["SpellSummonerExp_Table"] = ranks;

			Dictionary<byte, Info_Spell.Master_SpellEnhance> enhance = new Dictionary<byte, Info_Spell.Master_SpellEnhance>();
			// Costs rise with the enhance step. Step 0 takes 1 mana stone, 1000 gold and 5
			// diamonds; step 4 takes 5 stones, 5000 gold and 25 diamonds.
			for (int i = 0; i < Enhances; i++)
			{
				enhance.Add((byte)i, Row.Make<Info_Spell.Master_SpellEnhance>(new
				{
					byEnhance = (byte)i, fOpenProb = 0.5f, fHideProb = 0.1f,	// rates 0..1: the enhance shows fOpenProb * 100 as a percent
					lstNeedItem = new List<Info_Spell.SpellEnhanceNeedItem> { Row.Make<Info_Spell.SpellEnhanceNeedItem>(new { itemPID = Ids.ManaStone, itemValue = 1 + i }) },
					iGoldCost = 1000 * (i + 1), iDiaCost = 5 * (i + 1),
				}));
			}
			t["SpellEnhanceCost_Table"] = enhance;
		}
	}
}
