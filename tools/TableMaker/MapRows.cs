// Stages of every mode (Map/Stage_Table), the round start slots (Map/StartPos_Table), the decks of
// summoner monsters (Map/Summon_Deck_Table) and the raid (Raid/*).
using System.Collections.Generic;
using static TableMaker.Text;
using EMODE = Info_Map.EGAME_MODE_TYPE;

namespace TableMaker
{
	public static class MapRows
	{
		static Info_Map.Master_Stage Stage(int pid, EMODE mode, int chapter, int index, string words, int level, int[] monsters,
			int deck = 0, int[] boxes = null, int stamina = 6, int scenario = 0, int towerCost = 0, int survive = 0, int costLimit = 0)
		{
			Info_Map.Master_Stage stage = new Info_Map.Master_Stage();
			stage.iPID = pid;
			stage.GameMode = mode;
			stage.iChapterIndex = chapter;
			stage.iStageIndex = index;
			stage.StageNameKey = S("StageName_" + (int)mode + "_" + pid, words);
			stage.StageDescKey = S("StageDesc_" + (int)mode + "_" + pid, mode == EMODE.RAID ? "Deal all the damage you can before time runs out." : "Beat every foe to win.");
			stage.StagePrefabName = "Stage_Field";
			stage.byRequire_Level = (byte)level;
			stage.iUse_Stemina = stamina;
			stage.iScenario_PID = scenario;
			stage.iStart_Point_No = 1;
			stage.iTestTowerInitCost = towerCost;
			// A survival stage is won by holding out for its seconds; a cost-limited one takes a deck of at most its cost.
			stage.StageMode = survive > 0 ? Def.ESTAGE_MODE.Mode_A_Timelimit_Survival : (costLimit > 0 ? Def.ESTAGE_MODE.Mode_A_Cost_Limit : Def.ESTAGE_MODE.None);
			stage.iStageModeValue = survive > 0 ? survive : costLimit;
			stage.Monster.iLevel = level;
			stage.Monster.byEvolution = 1;
			stage.Monster.bySkillLevels = new byte[] { 1, 1 };
			stage.Monster.iSkillOpenCount = 1;
			stage.Monster.iBossHaveCost = deck > 0 ? 5 : 0;
			stage.Monster.SpawnMonsters = new Info_Map.Master_SpawnMonster[monsters.Length];
			for (int i = 0; i < monsters.Length; i++)
			{
				stage.Monster.SpawnMonsters[i] = new Info_Map.Master_SpawnMonster { iPID = monsters[i], iSummonDeckPID = i == 0 ? deck : 0 };
			}
			stage.Reward.iUser_Exp = 10 * level;
			stage.Reward.iRewardBoxPIDs = boxes ?? new[] { Ids.BoxGold };
			return stage;
		}

		public static Dictionary<EMODE, Dictionary<int, Info_Map.Master_Stage>> Stages()
		{
			int[] weak = { Ids.Goblin, Ids.Goblin, Ids.Skeleton };
			int[] strong = { Ids.Orc, Ids.Goblin, Ids.Skeleton };
			int[] boss = { Ids.Golem, Ids.Orc, Ids.Skeleton };
			int[] art = { Ids.BoxGold, Ids.BoxArtifact };
			int[] stone = { Ids.BoxGold, Ids.BoxStone };
			List<Info_Map.Master_Stage> all = new List<Info_Map.Master_Stage>
			{
				// The first-play tutorial stage (not part of the campaign's order): one goblin, for a new player's first units.
				Stage(Ids.TutorialStage, EMODE.CAMPAIGN_NORMAL, 0, 0, "First Battle", 1, new[] { Ids.Goblin }, stamina: 0, scenario: Ids.Scenario),
				// Campaign: two chapters of four stages, the last of each with a boss that summons; the
				// second stage is held for 30 seconds; Bone Field takes a deck of cost 6 at most.
				Stage(1001, EMODE.CAMPAIGN_NORMAL, 0, 0, "Green Road", 1, weak),
				Stage(1002, EMODE.CAMPAIGN_NORMAL, 0, 1, "Old Bridge", 2, weak, boxes: art, survive: 30),
				Stage(1003, EMODE.CAMPAIGN_NORMAL, 0, 2, "Dark Wood", 3, strong),
				Stage(1004, EMODE.CAMPAIGN_NORMAL, 0, 3, "Goblin Camp", 4, boss, deck: Ids.DeckGoblinChief, boxes: art),
				Stage(1101, EMODE.CAMPAIGN_NORMAL, 1, 0, "Stone Hills", 5, strong),
				Stage(1102, EMODE.CAMPAIGN_NORMAL, 1, 1, "Windy Pass", 6, strong, boxes: art),
				Stage(1103, EMODE.CAMPAIGN_NORMAL, 1, 2, "Bone Field", 7, strong, costLimit: 6),
				Stage(1104, EMODE.CAMPAIGN_NORMAL, 1, 3, "Golem Gate", 8, boss, deck: Ids.DeckGoblinChief, boxes: art),
				// Heroic campaign: the same two chapters under the same PIDs (a heroic stage opens once its normal
				// one is cleared, UI_StageObject), harder, with summon stones.
				Stage(1001, EMODE.CAMPAIGN_HEROIC, 0, 0, "Green Road (Hero)", 5, strong, boxes: stone, stamina: 12),
				Stage(1002, EMODE.CAMPAIGN_HEROIC, 0, 1, "Old Bridge (Hero)", 6, strong, boxes: stone, stamina: 12),
				Stage(1003, EMODE.CAMPAIGN_HEROIC, 0, 2, "Dark Wood (Hero)", 7, strong, boxes: stone, stamina: 12),
				Stage(1004, EMODE.CAMPAIGN_HEROIC, 0, 3, "Goblin Camp (Hero)", 8, boss, deck: Ids.DeckGoblinChief, boxes: stone, stamina: 12),
				Stage(1101, EMODE.CAMPAIGN_HEROIC, 1, 0, "Stone Hills (Hero)", 9, strong, boxes: stone, stamina: 12),
				Stage(1102, EMODE.CAMPAIGN_HEROIC, 1, 1, "Windy Pass (Hero)", 10, strong, boxes: stone, stamina: 12),
				Stage(1103, EMODE.CAMPAIGN_HEROIC, 1, 2, "Bone Field (Hero)", 11, strong, boxes: stone, stamina: 12),
				Stage(1104, EMODE.CAMPAIGN_HEROIC, 1, 3, "Golem Gate (Hero)", 12, boss, deck: Ids.DeckGoblinChief, boxes: stone, stamina: 12),
				// Versus modes (the foe comes from the server), under the stage PIDs their panels open the
				// deck with: arena 101, friend match 102, war ladder 1 and 2 (war step / 2 + 1).
				Stage(101, EMODE.ARENA, 0, 0, "Arena", 1, new int[0], stamina: 0),
				Stage(102, EMODE.FRIEND_MATCH, 0, 0, "Friendly Match", 1, new int[0], stamina: 0),
				Stage(1, EMODE.SUMMONERS_WAR, 0, 0, "War Ladder: Early Steps", 1, new int[0], stamina: 0),
				Stage(2, EMODE.SUMMONERS_WAR, 0, 1, "War Ladder: Late Steps", 1, new int[0], stamina: 0),
				// Explore farms: the chapter index is the farm type (mine, alchemist, spa).
				Stage(10001, EMODE.EXPLORE_FARM, 0, 0, "Old Mine", 3, weak, stamina: 0),
				Stage(10002, EMODE.EXPLORE_FARM, 1, 0, "Alchemist's Hut", 3, weak, stamina: 0),
				Stage(10003, EMODE.EXPLORE_FARM, 2, 0, "Hot Spring", 3, weak, stamina: 0),
				Stage(Ids.RaidStage, EMODE.RAID, 0, 0, "Dragon Lair", 10, new[] { Ids.RaidDragon }, deck: Ids.DeckRaid, stamina: 0),
				// Test towers: three and two floors; the first floor of the first is held for 30 seconds.
				Stage(14001, EMODE.TEST_TOWER1, 0, 0, "Tower Floor 1", 2, weak, stamina: 0, towerCost: 10, survive: 30),
				Stage(14002, EMODE.TEST_TOWER1, 0, 1, "Tower Floor 2", 4, strong, stamina: 0, towerCost: 12),
				Stage(14003, EMODE.TEST_TOWER1, 0, 2, "Tower Floor 3", 6, boss, deck: Ids.DeckGoblinChief, stamina: 0, towerCost: 14),
				Stage(15001, EMODE.TEST_TOWER2, 0, 0, "Dark Tower Floor 1", 5, strong, stamina: 0, towerCost: 10),
				Stage(15002, EMODE.TEST_TOWER2, 0, 1, "Dark Tower Floor 2", 7, boss, deck: Ids.DeckGoblinChief, stamina: 0, towerCost: 12),
			};
			// Daily dungeons: five levels each (the first held for 30 seconds), numbered from the start PID UI_DailyDungeon gives each mode.
			AddDaily(all, EMODE.DIMENSIONAL_RIFT1, 1, "Gold Cave", weak, new[] { Ids.BoxGold });
			AddDaily(all, EMODE.DIMENSIONAL_RIFT2, 7, "Gem Cave", weak, new[] { Ids.BoxChest });
			AddDaily(all, EMODE.HERO_TEST1, 1, "Trial of Strength", strong, stone);
			AddDaily(all, EMODE.HERO_TEST2, 7, "Trial of Speed", strong, stone);
			AddDaily(all, EMODE.HERO_TEST3, 13, "Trial of Wisdom", strong, stone);
			Dictionary<EMODE, Dictionary<int, Info_Map.Master_Stage>> table = new Dictionary<EMODE, Dictionary<int, Info_Map.Master_Stage>>();
			foreach (Info_Map.Master_Stage stage in all)
			{
				if (!table.ContainsKey(stage.GameMode))
				{
					table.Add(stage.GameMode, new Dictionary<int, Info_Map.Master_Stage>());
				}
				table[stage.GameMode].Add(stage.iPID, stage);
			}
			return table;
		}

		static void AddDaily(List<Info_Map.Master_Stage> all, EMODE mode, int startPID, string words, int[] monsters, int[] boxes)
		{
			int[] levels = { 1, 5, 10, 15, 20 };	// the five levels UI_DungeonLevel lists
			for (int i = 0; i < levels.Length; i++)
			{
				all.Add(Stage(startPID + i, mode, i, 0, words + " " + (i + 1), levels[i], monsters, boxes: boxes, stamina: 6 + 2 * i, survive: i == 0 ? 30 : 0));
			}
		}

		static Info_Map.CharStartPosInfo Pos(int type, float x, float y, float delay)
		{
			return new Info_Map.CharStartPosInfo { iPositionType = type, fPosX = x, fPosY = y, fPosZ = 0f, fAttackDelayTime = delay };
		}

		static Info_Summon_Deck.Master_SummonDeck.SummonDeck Slot(Def.EDECKSLOT_TYPE type, int pid)
		{
			return Row.Make<Info_Summon_Deck.Master_SummonDeck.SummonDeck>(new { slotType = type, iPID = pid });
		}

		public static void Add(Dictionary<string, object> t)
		{
			t["Map/Stage_Table"] = Stages();

			// Start slots by side (Info_Char.E_LOAD_TYPE: 0 player, 1 monster); the type is the front (1),
			// center (2) or rear (3) row of Master_Char.Position / 10000. x counts from the round's start, where
			// the player's summoner stands at 150 and the foe's (a stage's first monster) at 1280 - 150
			// (CharManager's summoner positions). The player's rows come in from the left edge; the monsters'
			// rows stand on their own half (600 to 700), within sight (a DetectRange of 600) of the summoner, so
			// that they walk up to it and a first unit, paid at 8 s, meets them before they reach it.
			List<Info_Map.CharStartPosInfo> player = new List<Info_Map.CharStartPosInfo>();
			List<Info_Map.CharStartPosInfo> monster = new List<Info_Map.CharStartPosInfo>();
			for (int row = 1; row <= 3; row++)
			{
				for (int i = 0; i < 3; i++)
				{
					player.Add(Pos(row, -150f * row, -60f + 60f * i, 0.1f * i));
					monster.Add(Pos(row, 550f + 50f * row, -60f + 60f * i, 0.1f * i));
				}
			}
			t["Map/StartPos_Table"] = new Dictionary<int, List<Info_Map.CharStartPosInfo>>
			{
				{ (int)Info_Char.E_LOAD_TYPE.PLAYER, player },
				{ (int)Info_Char.E_LOAD_TYPE.MONSTER, monster },
			};

			t["Map/Summon_Deck_Table"] = new Dictionary<int, Info_Summon_Deck.Master_SummonDeck>
			{
				{
					Ids.DeckGoblinChief, Row.Make<Info_Summon_Deck.Master_SummonDeck>(new
					{
						iDeck_Index = Ids.DeckGoblinChief, bySpell_Enhance = (byte)0,
						lstSummonDeck = new List<Info_Summon_Deck.Master_SummonDeck.SummonDeck>
						{
							Slot(Def.EDECKSLOT_TYPE.CHAR, Ids.Goblin), Slot(Def.EDECKSLOT_TYPE.CHAR, Ids.Orc), Slot(Def.EDECKSLOT_TYPE.SPELL, Ids.SpellSkill(Ids.FireRain, 0)),
						},
					})
				},
				{
					Ids.DeckRaid, Row.Make<Info_Summon_Deck.Master_SummonDeck>(new
					{
						iDeck_Index = Ids.DeckRaid, bySpell_Enhance = (byte)1,
						lstSummonDeck = new List<Info_Summon_Deck.Master_SummonDeck.SummonDeck>
						{
							Slot(Def.EDECKSLOT_TYPE.CHAR, Ids.Skeleton), Slot(Def.EDECKSLOT_TYPE.CHAR, Ids.Orc), Slot(Def.EDECKSLOT_TYPE.SPELL, Ids.SpellSkill(Ids.FrostBolt, 0)),
						},
					})
				},
			};

			// The raid: the boss uses its skills in turn; below half its health it changes pattern.
			t["Raid/Raid_Table"] = new Dictionary<int, Info_Raid.RaidInfo>
			{
				{
					Ids.RaidStage, new Info_Raid.RaidInfo
					{
						raidNo = Ids.RaidStage,
						raidSkill = new[]
						{
							new Info_Raid.sRaidSkill { useSkillType = 1, useSkillValue = 5, UnitSkill = Ids.BaseSkill(Ids.RaidDragon) },
							new Info_Raid.sRaidSkill { useSkillType = 1, useSkillValue = 10, UnitSkill = Ids.BattleCry(Ids.RaidDragon) },
							new Info_Raid.sRaidSkill { useSkillType = 1, useSkillValue = 15, UnitSkill = Ids.UnitSkill(Ids.RaidDragon, 1) },
							new Info_Raid.sRaidSkill { useSkillType = 1, useSkillValue = 20, UnitSkill = Ids.UnitSkill(Ids.RaidDragon, 2) },
						},
						repetition = 1, damagePatten = 1, conditionChange = 1, debuff = 0,
					}
				},
			};
			t["Raid/Condition_Change_Table"] = new Dictionary<int, Info_Raid.RaidConditionChange>
			{
				{ 1, new Info_Raid.RaidConditionChange { pid = 1, changeCondition = 1, condition = new[] { new Info_Raid.sRaidCondition { value = 50, type = 1, changeValue = 2 } }, repetition = 1, nextPattern = 0, order = 1 } },
			};
			t["Raid/Boss_Damage_Pattern_Table"] = new Dictionary<int, Info_Raid.RaidDamagePattern>
			{
				{ 1, new Info_Raid.RaidDamagePattern { pid = 1, type = 1, value = new[] { 100, 200, 300 } } },
			};
		}
	}
}
