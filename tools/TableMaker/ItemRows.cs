// Items (Item_Table, ItemRecipe_Table, Artifact_Enhance_Stat_Table), artifact and card enhancement
// (Enhance_Artifact_Exp_Table, Enhance_Recipe_Table) and rewards (Reward_Box_Table, ArenaReward_Table).
using System.Collections.Generic;
using static TableMaker.Text;
using EITEM = Info_Item.EITEM_TYPE;
using ERARITY = Info_Item.ERARITY_TYPE;

namespace TableMaker
{
	public static class ItemRows
	{
		/// <summary>
		/// Builds one Master_Item row. stats fills the stat values from slot 0 in order and leaves
		/// the rest at their default. A null stats skips the loop and makes the stat text "No
		/// stats.". The defaults are a sell price of 10, a holding limit of 9999 and level 1
		/// required. sub is narrowed to sbyte, so only values from -128 to 127 keep their value.
		/// </summary>
		static Info_Item.Master_Item Item(int pid, string words, EITEM type, int sub, ERARITY rarity, string desc,
			int value1 = 0, int value2 = 0, int enhancePoint = 0, int sell = 10, int recipe = 0, int[] stats = null, int limit = 9999)
		{
			Info_Stat.ItemStat_Values values = new Info_Stat.ItemStat_Values();
			for (int i = 0; stats != null && i < stats.Length; i++)
			{
				values[i] = stats[i];
			}
			return Row.Make<Info_Item.Master_Item>(new
			{
				PID = pid,
				Name = S("ItemName_" + pid, words),
				IconName = type == EITEM.SUMMON_STONE ? value1.ToString() : "Icon_Item_" + pid,	// a summon stone shows its unit's face
				ItemType = type,
				ItemSubType = (sbyte)sub,
				Value1 = value1,
				Value2 = value2,
				Retention_limit = limit,
				ItemRarityType = rarity,
				EnhancePoint = enhancePoint,
				Require_Level = 1,
				RecipePID = recipe,
				iStatValues = values,
				SellPrice = sell,
				Description_Stat = S("ItemStat_" + pid, stats == null ? "No stats." : "Raises stats."),
				Description_Item = S("ItemDesc_" + pid, desc),
			});
		}

		public static List<Info_Item.Master_Item> Items()
		{
			// In the list below, gold's limit of 999,999,999 plus 5,000 is 1,000,004,999, still
			// under int.MaxValue (2,147,483,647). The Small Chest and the Chest of Ten both open
			// Ids.BoxChest, and the Hero Chest opens Ids.BoxHero. The Moon Amulet names
			// Ids.AmuletRecipe as its recipe, and the recipe item's value1 points back to the
			// amulet.
			const int Coin = (int)EITEM.COIN;
			// The currencies' holding limits: gold takes the gold shop's 5,000 on top of hundreds of thousands (the chest
			// shop's check adds them as ints), the dia the VIP table's 15,000, and the coins pass the 99,999 the market shows.
			List<Info_Item.Master_Item> list = new List<Info_Item.Master_Item>
			{
				Item(Ids.Dia, "Diamond", EITEM.COIN, (int)Info_Item.EITEMSUB_COIN_TYPE.DIA, ERARITY.UNIQUE, "Buys rare things.", sell: 0, limit: 999999),
				Item(Ids.Gold, "Gold", EITEM.COIN, (int)Info_Item.EITEMSUB_COIN_TYPE.GOLD, ERARITY.NORMAL, "Buys common things.", sell: 0, limit: 999999999),
				Item(Ids.ArenaCoin, "Arena Coin", EITEM.COIN, (int)Info_Item.EITEMSUB_COIN_TYPE.ARENA, ERARITY.MAGIC, "Won in the arena.", sell: 0, limit: 999999),
				Item(Ids.WarCoin, "War Coin", EITEM.COIN, (int)Info_Item.EITEMSUB_COIN_TYPE.SUMMONERS_WAR, ERARITY.MAGIC, "Won in the war ladder.", sell: 0, limit: 999999),
				Item(Ids.GuildCoin, "Guild Coin", EITEM.COIN, (int)Info_Item.EITEMSUB_COIN_TYPE.GUILD, ERARITY.MAGIC, "Earned with the guild.", sell: 0, limit: 999999),
				Item(Ids.UserExp, "Experience", EITEM.USER_EXP, 0, ERARITY.NORMAL, "Raises your level.", sell: 0),
				Item(Ids.Stamina, "Stamina", EITEM.STAMINA, (int)Info_Item.EITEMSUB_STAMINA_TYPE.USER_STAMINA, ERARITY.NORMAL, "Lets you play stages.", sell: 0),
				Item(Ids.ClearTicket, "Sweep Ticket", EITEM.COIN, 0, ERARITY.NORMAL, "Clears a stage at once.", sell: 0),
				Item(Ids.ExploreStamina, "Explore Stamina", EITEM.STAMINA, (int)Info_Item.EITEMSUB_STAMINA_TYPE.EXPLORE_STAMINA, ERARITY.NORMAL, "Lets you explore.", sell: 0),

				Item(Ids.Sword, "Bronze Sword", EITEM.ARTEFACT, 0, ERARITY.NORMAL, "A plain sword.", enhancePoint: 5, sell: 50, stats: new[] { 2, 0, 0, 0, 10 }),
				Item(Ids.Shield, "Iron Shield", EITEM.ARTEFACT, 0, ERARITY.MAGIC, "A sturdy shield.", enhancePoint: 5, sell: 80, stats: new[] { 0, 2, 0, 50, 0, 0, 10 }),
				Item(Ids.Amulet, "Moon Amulet", EITEM.ARTEFACT, 0, ERARITY.RARE, "Glows at night.", enhancePoint: 10, sell: 150, recipe: Ids.AmuletRecipe, stats: new[] { 0, 0, 4, 0, 0, 15, 0, 10 }),
				Item(Ids.Crown, "Old Crown", EITEM.ARTEFACT, 0, ERARITY.UNIQUE, "Once worn by a king.", enhancePoint: 20, sell: 300, stats: new[] { 3, 3, 3, 100 }),
				Item(Ids.Ring, "Silver Ring", EITEM.ARTEFACT, 0, ERARITY.NORMAL, "A plain ring.", enhancePoint: 5, sell: 40, stats: new[] { 0, 0, 2 }),
				Item(Ids.Boots, "Leather Boots", EITEM.ARTEFACT, 0, ERARITY.NORMAL, "Light boots.", enhancePoint: 5, sell: 40, stats: new[] { 0, 1, 0, 30 }),
				Item(Ids.Cloak, "Grey Cloak", EITEM.ARTEFACT, 0, ERARITY.MAGIC, "Keeps out the rain.", enhancePoint: 5, sell: 60, stats: new[] { 0, 2, 0, 40 }),
				Item(Ids.AmuletRecipe, "Amulet Recipe", EITEM.RECIPE, 0, ERARITY.RARE, "Shows how to make a Moon Amulet.", value1: Ids.Amulet, recipe: Ids.AmuletRecipe),
				Item(Ids.IronPiece, "Iron Piece", EITEM.PIECE, (int)Info_Item.EITEMSUB_PIECE_TYPE.EQUIP_PIECE, ERARITY.NORMAL, "Used to make things, or fed to a unit for 100 exp.", value1: 100, sell: 5),

				Item(Ids.ExpPotion, "Exp Potion", EITEM.CONSUMABLE, (int)Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP, ERARITY.NORMAL, "Gives a unit 100 exp.", value1: 100),
				Item(Ids.StaminaPotion, "Stamina Potion", EITEM.CONSUMABLE, (int)Info_Item.EITEMSUB_CONSUMABLE_TYPE.USER_STAMINA, ERARITY.NORMAL, "Gives 30 stamina.", value1: 30),
				Item(Ids.ChestBox, "Small Chest", EITEM.CONSUMABLE, (int)Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHEST_BOX, ERARITY.MAGIC, "Holds a few things.", value1: Ids.BoxChest),
				Item(Ids.TenChest, "Chest of Ten", EITEM.CONSUMABLE, (int)Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHEST_BOX, ERARITY.RARE, "Holds ten cards.", value1: Ids.BoxChest),
				Item(Ids.GoldNugget, "Gold Nugget", EITEM.CONSUMABLE, (int)Info_Item.EITEMSUB_CONSUMABLE_TYPE.GOLD_NUGGET, ERARITY.MAGIC, "Sells for a lot.", sell: 1000),
				Item(Ids.EnhanceStone, "Enhance Stone", EITEM.CONSUMABLE, (int)Info_Item.EITEMSUB_CONSUMABLE_TYPE.ARTIFACT_ENHANCE, ERARITY.MAGIC, "Makes artifacts stronger.", enhancePoint: 10),
				Item(Ids.EvolutionStone, "Evolution Stone", EITEM.CONSUMABLE, (int)Info_Item.EITEMSUB_CONSUMABLE_TYPE.CARD_EVOLUTION, ERARITY.RARE, "Evolves a unit."),
				Item(Ids.HeroChest, "Hero Chest", EITEM.CONSUMABLE, (int)Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHEST_BOX, ERARITY.RARE, "Holds a unit.", value1: Ids.BoxHero),

				Item(Ids.Crystal, "Crystal", EITEM.SPELLITEM, (int)Info_Item.EITEMSUB_SPELLITEM_TYPE.CRYSTAL, ERARITY.MAGIC, "Trains the summoner."),
				Item(Ids.SpiritStone, "Spirit Stone", EITEM.SPELLITEM, (int)Info_Item.EITEMSUB_SPELLITEM_TYPE.SPIRIT_STONE, ERARITY.RARE, "Evolves spells."),
				Item(Ids.ManaStone, "Mana Stone", EITEM.SPELLITEM, (int)Info_Item.EITEMSUB_SPELLITEM_TYPE.MANA_STONE, ERARITY.MAGIC, "Enhances spells."),
				Item(Ids.DefaultFrame, "Plain Frame", EITEM.USR_FRAME, (int)Info_Item.EITEMSUB_USER_FRAME_TYPE.DEFAULT, ERARITY.NORMAL, "A simple frame.", sell: 0),
				Item(Ids.VipFrame, "Golden Frame", EITEM.USR_FRAME, (int)Info_Item.EITEMSUB_USER_FRAME_TYPE.VIP_GRADE, ERARITY.UNIQUE, "A frame for VIPs.", sell: 0),
				Item(Ids.ArenaFrame, "Silver Frame", EITEM.USR_FRAME, (int)Info_Item.EITEMSUB_USER_FRAME_TYPE.ARENA_RAKING, ERARITY.RARE, "A frame for arena stars.", sell: 0),
			};
			// Adds one summon stone per unit in Ids.Units. Its PID comes from Ids.SummonStone and
			// its value1 holds the unit's PID, which also becomes its icon name. Its name is the
			// unit's prefab name plus " Stone", so the Knight's stone would be "Knight Stone".
			foreach (int unit in Ids.Units)
			{
				list.Add(Item(Ids.SummonStone(unit), CharWords(unit) + " Stone", EITEM.SUMMON_STONE, 0, ERARITY.RARE, "Summons or evolves a unit.", value1: unit));
			}
			return list;
		}

		/// <summary>
		/// Finds the unit by a linear search over a freshly built Chars() list and returns its
		/// prefab name, not its display text. A PID that is not among the characters gives "Unit",
		/// so its stone is named "Unit Stone".
		/// </summary>
		static string CharWords(int pid)
		{
			foreach (Info_Char.Master_Char c in CharRows.Chars())
			{
				if (c.PID == pid)
				{
					return c.PrefebName;
				}
			}
			return "Unit";
		}

		/// <summary>
		/// Reads the numbers in threes as item PID, chance and count. The loop needs a whole group,
		/// so one or two trailing values are dropped: seven numbers give two items.
		/// Box(Ids.BoxGold, Ids.Gold, 100, 100) gives one entry, gold at 100 with a count of 100.
		/// The whole-number chance goes into fPer, and iPerType is always 0.
		/// </summary>
		static Info_Reward.SRewardBox Box(int pid, params int[] itemChanceCount)
		{
			List<Info_Reward.SItemBox> items = new List<Info_Reward.SItemBox>();
			for (int i = 0; i + 2 < itemChanceCount.Length; i += 3)
			{
				items.Add(new Info_Reward.SItemBox { iPID = itemChanceCount[i], fPer = itemChanceCount[i + 1], iCount = itemChanceCount[i + 2] });
			}
			return new Info_Reward.SRewardBox { iBoxPID = pid, iPerType = 0, sListItemBox = items };
		}

		/// <summary>
		/// Always gives two rewards, diamonds then arena coins, even when a quantity is 0, as in
		/// every tier's win reward.
		/// </summary>
		static Info_Reward.sArenaRewardItem[] ArenaItems(int dia, int coin)
		{
			return new[] { new Info_Reward.sArenaRewardItem { ItemPID = Ids.Dia, ItemQuantity = dia }, new Info_Reward.sArenaRewardItem { ItemPID = Ids.ArenaCoin, ItemQuantity = coin } };
		}

		public static void Add(Dictionary<string, object> t)
		{
			t["Item_Table"] = Row.Dic(Items(), i => i.PID);

			// The Moon Amulet's recipe costs 500 gold plus three iron pieces and one bronze sword.
			t["ItemRecipe_Table"] = new Dictionary<int, Info_Item.Master_ItemRecipe>
			{
				{
					Ids.AmuletRecipe, Row.Make<Info_Item.Master_ItemRecipe>(new
					{
						iPID = Ids.AmuletRecipe, iMake_Gold = 500,
						SourceList = new List<Info_Item.Item_Source> { new Info_Item.Item_Source(Ids.IronPiece, 3), new Info_Item.Item_Source(Ids.Sword, 1) },
					})
				},
			};

			// Every artifact in Ids.Artifacts gets 0.1 in every enhance stat slot. Name stores the
			// plain key string "ItemName_" plus the PID.
			Dictionary<int, Info_Item.Master_ArtifactEnhanceStat> enhanceStats = new Dictionary<int, Info_Item.Master_ArtifactEnhanceStat>();
			foreach (int pid in Ids.Artifacts)
			{
				Info_Stat.ArtifactEnhanceStat_Values values = new Info_Stat.ArtifactEnhanceStat_Values();
				for (int i = 0; i < values.Length; i++)
				{
					values[i] = 0.1f;
				}
				enhanceStats.Add(pid, Row.Make<Info_Item.Master_ArtifactEnhanceStat>(new { PID = pid, Name = "ItemName_" + pid, fStatValues = values }));
			}
			t["Artifact_Enhance_Stat_Table"] = enhanceStats;

			// Points needed for each enhance step of an artifact, by rarity.
			Dictionary<ERARITY, Info_Item_Reference.Master_EnhanceArtifact> artifactExp = new Dictionary<ERARITY, Info_Item_Reference.Master_EnhanceArtifact>();
			// Loops over every rarity below END. step is ten times one more than the rarity's enum
			// number, and the five enhance steps need 1 to 5 times that. For example, a rarity
			// numbered 2 gives step 30, needs 30, 60, 90, 120 and 150 points, and costs 300 gold.
			for (ERARITY r = ERARITY.NORMAL; r < ERARITY.END; r++)
			{
				int step = 10 * ((int)r + 1);
				artifactExp.Add(r, Row.Make<Info_Item_Reference.Master_EnhanceArtifact>(new
				{
					TypeName = r.ToString(), iNeedGold = 100 * ((int)r + 1), lstNeedEnhancePoint = new List<int> { step, step * 2, step * 3, step * 4, step * 5 },
				}));
			}
			t["Enhance_Artifact_Exp_Table"] = artifactExp;

			// Artifacts a unit needs for each enhance step: all six slots filled, as the client's enhance asks.
			List<Info_Card_Reference.Enhance_Source> steps = new List<Info_Card_Reference.Enhance_Source>();
			// Makes one entry per enhance step from 0 to MAX_CARD_ENHANCE - 1, one fewer than the
			// keys of GradeAddStat_Table. Steps 0 and 1 take the sword, shield, ring, boots, crown
			// and cloak. Later steps swap the cloak for the Moon Amulet, which the recipe table
			// makes.
			for (int i = 0; i < Info_Char.MAX_CARD_ENHANCE; i++)
			{
				steps.Add(Row.Make<Info_Card_Reference.Enhance_Source>(new
				{
					ItemPIDs = i < 2 ? new[] { Ids.Sword, Ids.Shield, Ids.Ring, Ids.Boots, Ids.Crown, Ids.Cloak } : new[] { Ids.Sword, Ids.Shield, Ids.Amulet, Ids.Crown, Ids.Ring, Ids.Boots },
				}));
			}
			// Every user unit in CharRows points at Ids.EnhanceRecipe, so this one recipe serves
			// all of them.
			t["Enhance_Recipe_Table"] = new Dictionary<int, Info_Card_Reference.Master_Enhance_Recipe>
			{
				{ Ids.EnhanceRecipe, Row.Make<Info_Card_Reference.Master_Enhance_Recipe>(new { Source_Items = steps.ToArray() }) },
			};

			// Boxes: item PID, chance in percent, count.
			t["Reward_Box_Table"] = new Dictionary<int, Info_Reward.SRewardBox>
			{
				{ Ids.BoxGold, Box(Ids.BoxGold, Ids.Gold, 100, 100) },
				{ Ids.BoxArtifact, Box(Ids.BoxArtifact, Ids.Sword, 30, 1, Ids.Shield, 20, 1, Ids.IronPiece, 50, 2) },
				{ Ids.BoxStone, Box(Ids.BoxStone, Ids.SummonStone(Ids.Knight), 50, 1, Ids.SummonStone(Ids.Archer), 50, 1) },
				{ Ids.BoxChest, Box(Ids.BoxChest, Ids.ExpPotion, 50, 2, Ids.EnhanceStone, 30, 1, Ids.Gold, 20, 500) },
				{ Ids.BoxHero, Box(Ids.BoxHero, Ids.Mage, 100, 1, Ids.ExpPotion, 100, 2) },
			};

			// The tiers cover grades without gaps: 0 to 999, 1000 to 1999, then 2000 to 99999.
			// TearNumber equals TearLevel, HideCount rises 0, 1, 2, and the win reward is arena
			// coins only (2, 4, 6).
			t["ArenaReward_Table"] = new List<Info_Reward.SArenaReward>
			{
				new Info_Reward.SArenaReward { TearNumber = 1, TearName = "Bronze", TearLevel = 1, FirstReward = ArenaItems(10, 10), DailyReward = ArenaItems(5, 5), WinReward = ArenaItems(0, 2), GradeMin = 0, GradeMax = 999, HideCount = 0 },
				new Info_Reward.SArenaReward { TearNumber = 2, TearName = "Silver", TearLevel = 2, FirstReward = ArenaItems(20, 20), DailyReward = ArenaItems(10, 10), WinReward = ArenaItems(0, 4), GradeMin = 1000, GradeMax = 1999, HideCount = 1 },
				new Info_Reward.SArenaReward { TearNumber = 3, TearName = "Gold", TearLevel = 3, FirstReward = ArenaItems(50, 50), DailyReward = ArenaItems(20, 20), WinReward = ArenaItems(0, 6), GradeMin = 2000, GradeMax = 99999, HideCount = 2 },
			};
		}
	}
}
