// The numbers the tables share, so that a unit's skills, its summon stone, a stage's monsters and
// its reward boxes point at rows that exist. stubs/Servers reads the same rows.
namespace TableMaker
{
	public static class Ids
	{
		// Summoners: the game takes the summoner's character PID from Info_Char.E_SUMMONER.
		public const int Luna = 1;
		public const int Diana = 2;
		public static readonly int[] Summoners = { Luna, Diana };

		// Units the player can own.
		public const int Knight = 1001;
		public const int Archer = 1002;
		public const int Mage = 1003;
		public const int Priest = 1004;
		public const int Rogue = 1005;
		public const int Drake = 1006;
		public static readonly int[] Units = { Knight, Archer, Mage, Priest, Rogue, Drake };

		// Monsters.
		public const int Goblin = 2001;
		public const int Orc = 2002;
		public const int Skeleton = 2003;
		public const int Golem = 2004;
		public const int RaidDragon = 2005;
		public static readonly int[] Monsters = { Goblin, Orc, Skeleton, Golem, RaidDragon };

		// Skills of a character: basic attack, unit skills (slots 1..4), battle cry.
		public static int BaseSkill(int charPID) { return 100000 + charPID; }
		public static int UnitSkill(int charPID, int slot) { return 110000 + slot * 10000 + charPID; }
		public static int BattleCry(int charPID) { return 190000 + charPID; }

		// Spells and their skills (one per evolution step).
		public const int FireRain = 301;
		public const int HealingLight = 302;
		public const int FrostBolt = 303;
		public const int ThornWall = 304;
		public static readonly int[] Spells = { FireRain, HealingLight, FrostBolt, ThornWall };
		// The game reads a spell skill's last five digits as spell PID * 100 + evolution (Info_Spell.ConvSkillToSpellPID).
		public static int SpellSkill(int spellPID, int evolution) { return 200000 + spellPID * 100 + evolution; }

		// Items. 1..9 are the "none items" of Def.ENONE_ITEM_PID (they change user values, not the bag).
		public const int Dia = 1;
		public const int Gold = 2;
		public const int ArenaCoin = 3;
		public const int WarCoin = 4;
		public const int GuildCoin = 5;
		public const int UserExp = 6;
		public const int Stamina = 7;
		public const int ClearTicket = 8;
		public const int ExploreStamina = 9;
		public static int SummonStone(int charPID) { return 5000 + charPID % 1000; }
		public const int Sword = 6001;
		public const int Shield = 6002;
		public const int Amulet = 6003;
		public const int Crown = 6004;
		public const int Ring = 6005;
		public const int Boots = 6006;
		public const int Cloak = 6007;
		public static readonly int[] Artifacts = { Sword, Shield, Amulet, Crown, Ring, Boots, Cloak };
		public const int AmuletRecipe = 6101;
		public const int IronPiece = 6201;
		public const int ExpPotion = 7001;
		public const int StaminaPotion = 7002;
		public const int ChestBox = 7003;
		public const int GoldNugget = 7004;
		public const int EnhanceStone = 7005;
		public const int EvolutionStone = 7006;
		public const int TenChest = 7007;   // the chest shop's ten-card chest
		public const int Crystal = 8001;
		public const int SpiritStone = 8002;
		public const int ManaStone = 8003;
		public const int HeroChest = 7008;	// a chest that holds a unit
		public const int DefaultFrame = 9001;
		public const int VipFrame = 9002;
		public const int ArenaFrame = 9003;

		// Recipes of card enhancement (Master_Char.iRecipe_PID).
		public const int EnhanceRecipe = 1;

		// Reward boxes.
		public const int BoxGold = 1;
		public const int BoxArtifact = 2;
		public const int BoxStone = 3;
		public const int BoxChest = 4;
		public const int BoxHero = 5;

		// Summon decks of summoner monsters.
		public const int DeckGoblinChief = 1;
		public const int DeckRaid = 2;

		// Stages (key of the stage table of each mode).
		public const int TutorialStage = 1000;    // Info_NavigationData.TUTORIAL_STAGE_PID
		public const int RaidStage = 1;           // a raid stage's PID is its raid table PID
		public const int Scenario = 1;

		public const int Levels = 50;   // the black market opens at 50 (Info_Game.ECONTENTS_NEEDLEVEL.MARKET_BALCK)
	}
}
