// Shops and rewards: cash shop products (Market_Cash_Table), VIP levels and costs (VIP_Table,
// VIP_Cost_Table), missions (Mission_Table), quests (Quest_Table), events (Event_Table) and the
// guild (Guild/*).
using System.Collections.Generic;
using BrivaFen;
using static TableMaker.Text;
using EMISSION = Info_Mission.EMISSION_TYPE;

namespace TableMaker
{
	/// <summary>
	/// Builds the shop, VIP, mission, quest, event and guild tables as in-memory rows. Add stores
	/// them in the shared table dictionary under their table names. The private helpers turn a few
	/// plain arguments into full rows and register each row's texts through S as they go.
	/// </summary>
	public static class ShopRows
	{
		public const int VipLevels = 6;   // 0..5
		/// <summary>
		/// This is the number of VIP_Cost_Table rows, keyed 1 through VipCostCounts, with one row
		/// for each purchase made on the same day.
		/// </summary>
		public const int VipCostCounts = 10;

		/// <summary>
		/// Turns one price line into a cash product. The bonuses and the description are derived
		/// from qty here rather than passed in, so changing qty also changes the first-buy bonus,
		/// the VIP bonus and the wording.
		/// </summary>
		static Info_Market.SCASH_Product Product(int pid, string words, ESHOP_TYPE shop, int itemPID, int qty, int krw, float usd, bool package = false, bool once = false)
		{
			// Row.Make starts the row with only ShopType preset. Every other field is set by hand
			// in the lines below.
			Info_Market.SCASH_Product p = (Info_Market.SCASH_Product)Row.Make(typeof(Info_Market.SCASH_Product), new { ShopType = shop });
			p.iPID = pid;
			p.strName = S("CashName_" + pid, words);
			p.strIconName = "Icon_Cash_" + pid;
			// Set to 1 only for a one-off product, and kept in step with bOne_off_product further
			// down.
			p.byLimit_Buy = (byte)(once ? 1 : 0);
			p.iProductPID = itemPID;
			p.iProductQty = qty;
			// Integer division halves the amount. A 60-diamond product gives a 30-diamond
			// first-buy bonus, and 330 gives 165.
			p.iFstBuyBns = qty / 2;
			p.iEventBns = 0;
			// This is a tenth of the amount, rounded down: 60 diamonds give 6, and 50000 gold
			// gives 5000.
			p.iVipBns = qty / 10;
			p.iPrice_Cash_Korea = krw;
			p.fPrice_Cash_USD = usd;
			p.bOne_off_product = once;
			// The first reward item is always the product itself, with no random spread. A package
			// then appends its extras after it.
			p.lstItem = new List<SReward_Item> { new SReward_Item { iItem_PID = itemPID, iItem_Qty = qty, fItem_DeltaRate = 0f } };
			if (package)
			{
				// A package always adds the same 10000 gold and 5 exp potions, whatever its main
				// item.
				p.lstItem.Add(new SReward_Item { iItem_PID = Ids.Gold, iItem_Qty = 10000, fItem_DeltaRate = 0f });
				p.lstItem.Add(new SReward_Item { iItem_PID = Ids.ExpPotion, iItem_Qty = 5, fItem_DeltaRate = 0f });
			}
			// A plain product reads as its amount and unit, for example "330 diamonds." Any item
			// other than Ids.Dia is worded as gold.
			p.strDesc = S("CashDesc_" + pid, package ? "Diamonds, gold and potions." : qty + " " + (itemPID == Ids.Dia ? "diamonds" : "gold") + ".");
			p.bIsPackage = package;
			return p;
		}

		/// <summary>
		/// Builds one mission row. Every mission needs user level 1 and rewards 20 user exp in
		/// addition to its own reward. Its texts are registered under keys built from the PID.
		/// </summary>
		static Info_Mission.Master_Mission Mission(int pid, EMISSION type, string words, string desc, int requireType, int x, int n, int reset, int rewardPID, int rewardQty, int next = 0)
		{
			// Every field is named in the anonymous object, so Row.Make<T> fills the row directly
			// and no later assignments are needed.
			return Row.Make<Info_Mission.Master_Mission>(new
			{
				iPID = pid,
				strName = S("MissionName_" + pid, words),
				byMissionType = (byte)type,
				iRequireType = requireType,
				iRequire_X = x,
				iRequire_N = n,
				byResetType = (byte)reset,
				byRequire_User_Level = (byte)1,
				Next_Mission1_PID = next,
				fRewardExp_20lvLessPer = 1f,
				lstReward_Item = new List<Info.SReward_Item> { new Info.SReward_Item(rewardPID, rewardQty), new Info.SReward_Item(Ids.UserExp, 20) },
				strDesc = S("MissionDesc_" + pid, desc),
			});
		}

		public static Dictionary<EMISSION, Dictionary<int, Info_Mission.Master_Mission>> Missions()
		{
			// Day mission PIDs 1..3 and 17 are those UI_Mission_ListItem.OnMovePanel knows (1 campaign,
			// 2 heroic, 3 daily dungeons, 17 the monthly visits). Require types: 401 counts N,
			// 201/202 clear normal/heroic stage X, 3/4 clear normal/heroic chapter X.
			Dictionary<EMISSION, Dictionary<int, Info_Mission.Master_Mission>> t = new Dictionary<EMISSION, Dictionary<int, Info_Mission.Master_Mission>>
			{
				{
					EMISSION.DAY_MISSION, Row.Dic(new[]
					{
						Mission(1, EMISSION.DAY_MISSION, "Daily Campaign", "Clear {0} campaign stages.", 401, 0, 3, 1, Ids.Gold, 1000),
						Mission(2, EMISSION.DAY_MISSION, "Daily Heroics", "Clear {0} heroic stages.", 401, 0, 1, 1, Ids.Stamina, 20),
						Mission(3, EMISSION.DAY_MISSION, "Daily Dungeon", "Clear {0} daily dungeons.", 401, 0, 1, 1, Ids.ExpPotion, 2),
						Mission(Info_Mission.iMONTH_MISSION_PID, EMISSION.DAY_MISSION, "Monthly Visits", "Log in on {0} days this month.", 401, 0, 20, 2, Ids.Dia, 100),
					}, m => m.iPID)
				},
				{
					EMISSION.ACHIEVE_MISSION, Row.Dic(new[]
					{
						Mission(21, EMISSION.ACHIEVE_MISSION, "First Steps", "Clear stage {0}-{1}.", 201, 1001, 1, 0, Ids.Dia, 20, next: 22),
						Mission(22, EMISSION.ACHIEVE_MISSION, "On the Road", "Clear stage {0}-{1}.", 201, 1004, 1, 0, Ids.Dia, 50),
						Mission(23, EMISSION.ACHIEVE_MISSION, "A Hero's Path", "Clear heroic stage {0}-{1}.", 202, 1001, 1, 0, Ids.ChestBox, 1),
					}, m => m.iPID)
				},
				{
					EMISSION.CLEAR_CHAPTER, Row.Dic(new[]
					{
						Mission(201, EMISSION.CLEAR_CHAPTER, "Chapter 1 Clear", "Clear every stage of chapter 1.", (int)Info_Mission.EMISSION_CHAPTER_MODE.NORMAL, 0, 4, 0, Ids.Dia, 30),
						Mission(202, EMISSION.CLEAR_CHAPTER, "Chapter 2 Clear", "Clear every stage of chapter 2.", (int)Info_Mission.EMISSION_CHAPTER_MODE.NORMAL, 1, 4, 0, Ids.Dia, 50),
						Mission(203, EMISSION.CLEAR_CHAPTER, "Heroic Chapter 1 Clear", "Clear every heroic stage of chapter 1.", (int)Info_Mission.EMISSION_CHAPTER_MODE.HERO, 0, 4, 0, Ids.Dia, 80),
					}, m => m.iPID)
				},
			};
			// Each group is keyed by the PIDs inside it, as given by Row.Dic's selector. A group's
			// key set is therefore exactly the PIDs listed in that group.
			return t;
		}

		/// <summary>
		/// Fills the shared dictionary t. Each assignment through the indexer replaces any table
		/// already stored under the same name.
		/// </summary>
		public static void Add(Dictionary<string, object> t)
		{
			// The list keeps this order, and each PID also names its texts and icon. PIDs must
			// therefore stay distinct.
			t["Market_Cash_Table"] = new List<Info_Market.SCASH_Product>
			{
				Product(1, "Handful of Diamonds", ESHOP_TYPE.DIA, Ids.Dia, 60, 1200, 0.99f),
				Product(2, "Bag of Diamonds", ESHOP_TYPE.DIA, Ids.Dia, 330, 5900, 4.99f),
				Product(3, "Chest of Diamonds", ESHOP_TYPE.DIA, Ids.Dia, 700, 11000, 9.99f),
				Product(4, "Starter Pack", ESHOP_TYPE.PACKAGE, Ids.Dia, 300, 3300, 2.99f, package: true, once: true),
				Product(5, "Pile of Gold", ESHOP_TYPE.GOLD, Ids.Gold, 50000, 1200, 0.99f),
			};

			// VIP rows are keyed by level, starting at 0.
			Dictionary<int, Info_VIP.Master_VIP> vip = new Dictionary<int, Info_VIP.Master_VIP>();
			// The iNeed_Dia array has exactly six entries, so VipLevels cannot grow beyond 6
			// unless that array grows with it.
			for (int level = 0; level < VipLevels; level++)
			{
				// Every field is derived from level. At level 3, for example, the row needs 1500
				// diamonds, allows 5 stamina buys, gives 1 + 3 / 2 = 2 tower tries, and raises the
				// skill point cap to 16. It also opens the hidden market (level 2 and up) but not
				// the black market (level 4 and up), and it allows artifact enhancing and gives 40
				// guild coins. Clear tickets stay allowed at every level.
				vip.Add(level, Row.Make<Info_VIP.Master_VIP>(new
				{
					iNeed_Dia = new[] { 0, 100, 500, 1500, 5000, 15000 }[level],
					iMaxCnt_Buy_Stamina = 2 + level,
					iMaxCnt_Reset_Hero_Try = 1 + level,
					iMaxCnt_Buy_SkillPoint = 2 + level,
					iMaxCnt_Reset_Arena_Try = 1 + level,
					iMaxCnt_Tower_Try = 1 + level / 2,
					iMax_SkillPoint = 10 + 2 * level,
					iMaxCnt_Reset_SummonersWar = 1 + level / 2,
					fSummonerswar_Reward_Gold = 1f + 0.1f * level,
					bTF_Open_Market_Hidden = level >= 2,
					bTF_Open_Market_Black = level >= 4,
					bTF_Use_Clearticket = level >= 0,
					bTF_Use_Clearticket_10 = level >= 1,
					bTF_Use_Clearticket_Unlimited = level >= 5,
					bTF_Use_Artifact_Enhance = level >= 3,
					iMax_Cave_Cnt = 1 + level / 2,
					iGuild_Reward_Coin = 10 * (level + 1),
				}));
			}
			t["VIP_Table"] = vip;

			// Diamond price of the n-th purchase today (key = n).
			Dictionary<int, Info_VIP.Master_VIPCost> cost = new Dictionary<int, Info_VIP.Master_VIPCost>();
			for (int n = 1; n <= VipCostCounts; n++)
			{
				// Integer division raises the price on every second purchase: n = 1 and 2 cost 10,
				// n = 3 and 4 cost 20, and n = 10 costs 50.
				int dia = 10 * ((n + 1) / 2);
				// Each kind of purchase scales the same base. At n = 3, stamina costs 100, the
				// hero and skill-point resets cost 40, and a clear point costs 20.
				cost.Add(n, Row.Make<Info_VIP.Master_VIPCost>(new { iBuy_Stamina = dia * 5, iReset_Hero_Try = dia * 2, iBuy_SkillPoint = dia * 2, iReset_Arena_Try = dia * 5, iBuy_ClearPoint = dia, iReset_Raid_Try = dia * 5 }));
			}
			t["VIP_Cost_Table"] = cost;

			// Uses the same builder that Missions() exposes on its own, so this table and any
			// other caller of Missions() get the same rows.
			t["Mission_Table"] = Missions();

			// Quests: a chain of three, each with three tasks (type, where the task is done) and three rewards
			// (PID, count pairs), the slots the quest popup shows.
			const byte Adventure = (byte)Info_Quest.EQUEST_MISSION_LOCATION.ADVENTURE_NORMAL;
			const byte Unit = (byte)Info_Quest.EQUEST_MISSION_LOCATION.UNIT;
			const byte Spell = (byte)Info_Quest.EQUEST_MISSION_LOCATION.SPELL;
			// The quests form the chain 1 → 2 → 3. Quest 3's next PID is 0, which ends the chain.
			// The needed level rises 1, 2, 3. Task PIDs 1 to 9 are each used once across the three
			// quests.
			t["Quest_Table"] = new Dictionary<int, Info_Quest.CQuestData>
			{
				{ 1, Quest(1, 2, 1, "A New Summoner", new[] { Ids.Gold, 500, Ids.ExpPotion, 1, Ids.Dia, 10 }, Task(1, 1, "Clear Green Road.", 1, Adventure), Task(2, 1, "Clear Old Bridge.", 1, Adventure), Task(6, 1, "Enhance a unit once.", 2, Unit)) },
				{ 2, Quest(2, 3, 2, "Growing Stronger", new[] { Ids.ExpPotion, 3, Ids.Gold, 1000, Ids.Dia, 10 }, Task(3, 1, "Enhance a unit once.", 2, Unit), Task(4, 1, "Enhance a spell once.", 3, Spell), Task(7, 1, "Clear Dark Wood.", 1, Adventure)) },
				{ 3, Quest(3, 0, 3, "The Goblin Camp", new[] { Ids.Dia, 30, Ids.Gold, 2000, Ids.ExpPotion, 2 }, Task(5, 1, "Clear Goblin Camp.", 1, Adventure), Task(8, 1, "Enhance a spell once.", 3, Spell), Task(9, 1, "Enhance a unit once.", 2, Unit)) },
			};

			// Event texts, one per kind of event the server lists (BrivaFen.EEVENT_TYPE: notice, seven-day
			// attendance, total charge, play time); the server's events use these PIDs.
			t["Event_Table"] = new Dictionary<int, Info_Event.Master_EventText>
			{
				{ 1, Event(1, "Welcome", "Welcome, summoner! Have fun.") },
				{ 2, Event(2, "Seven Days", "Log in seven days for seven gifts.") },
				{ 3, Event(3, "Diamond Bonus", "Buy diamonds to earn extra gifts.") },
				{ 4, Event(4, "Play Time", "Play a while each day for gifts.") },
			};

			// Levels 1 to 5 are filled here, and row 6 is added after the loop as the end marker.
			Dictionary<int, Info_Guild.Master_GuildLevel> guildLevels = new Dictionary<int, Info_Guild.Master_GuildLevel>();
			for (int level = 1; level <= 5; level++)
			{
				// At level 3, for example, the guild needs 2000 points, holds 25 members, needs
				// 1500 of each build point, and gives a 0.06 discount. Level 1 asks for no points.
				guildLevels.Add(level, Row.Make<Info_Guild.Master_GuildLevel>(new { iLevel = level, iNeedPoint = 1000 * (level - 1), iMaxMember = 10 + 5 * level, iNeedSkillBuildPoint = 500 * level, iNeedShopBuildPoint = 500 * level, fDiscount = 0.02f * level }));
			}
			// The row after the last level asks no points: the end marker Info_Guild.GetGuildMaxLevel looks for.
			guildLevels.Add(6, Row.Make<Info_Guild.Master_GuildLevel>(new { iLevel = 6 }));
			t["Guild/Guild_Level_Table"] = guildLevels;
			// The points given per gold rise with the size of the donation. 1000 gold gives 10,
			// which is 1 point per 100 gold, while 100000 gold gives 1500, which is 1.5 points per
			// 100 gold.
			t["Guild/Guild_GoldDonate_Table"] = new Dictionary<int, Info_Guild.Master_GuildDonation>
			{
				{ 1, Row.Make<Info_Guild.Master_GuildDonation>(new { byNum = (byte)1, iDonationGold = 1000, iGivePoint = 10 }) },
				{ 2, Row.Make<Info_Guild.Master_GuildDonation>(new { byNum = (byte)2, iDonationGold = 10000, iGivePoint = 120 }) },
				{ 3, Row.Make<Info_Guild.Master_GuildDonation>(new { byNum = (byte)3, iDonationGold = 50000, iGivePoint = 700 }) },
				{ 4, Row.Make<Info_Guild.Master_GuildDonation>(new { byNum = (byte)4, iDonationGold = 100000, iGivePoint = 1500 }) },
			};
			// The values double with each key, from 100 at key 1 up to 1600 at key 5.
			t["Guild/GuildBuff_Point_Table"] = new Dictionary<int, int> { { 1, 100 }, { 2, 200 }, { 3, 400 }, { 4, 800 }, { 5, 1600 } };
			Dictionary<int, Info_Guild.Master_GuildBuff> buffs = new Dictionary<int, Info_Guild.Master_GuildBuff>();
			// attrs and names are parallel arrays: the entry at the same index gives the element
			// and the word used in its texts. Both arrays must keep the same length and order.
			Def.E_ATTRIBUTE[] attrs = { Def.E_ATTRIBUTE.LIGHT, Def.E_ATTRIBUTE.DARK, Def.E_ATTRIBUTE.TREE, Def.E_ATTRIBUTE.FIRE, Def.E_ATTRIBUTE.WATER };
			string[] names = { "Light", "Dark", "Nature", "Fire", "Water" };
			for (int i = 0; i < attrs.Length; i++)
			{
				// Buff PIDs run from 1 to 5 in the order of attrs, so Light is 1 and Water is 5.
				int pid = i + 1;
				// BuffTypeSub stores the element as a byte. With 2 per level and a top level of 5,
				// the bonus shown in the {0} slot reaches 10 at the top.
				buffs.Add(pid, Row.Make<Info_Guild.Master_GuildBuff>(new
				{
					iPID = pid, BuffName = S("GuildBuffName_" + pid, names[i] + " Might"), BuffDesc = S("GuildBuffDesc_" + pid, names[i] + " units' element bonus: +{0}%"),
					BuffIconName = "Icon_GuildBuff_" + pid, BuffType = Info_Guild.EGUILD_BUFF_TYPE.ATTR_ENHANCE, BuffTypeSub = (byte)attrs[i], iMaxLevel = 5, fAddValPerLevel = 2f,
				}));
			}
			t["Guild/Guild_Buff_Table"] = buffs;
		}

		static Info_Event.Master_EventText Event(int pid, string words, string desc)
		{
			// The name and the description are registered under keys built from the PID, so the
			// table key and the pid argument must match.
			return Row.Make<Info_Event.Master_EventText>(new { iPID = pid, strName = S("EventName_" + pid, words), strDesc = S("EventDesc_" + pid, desc) });
		}

		static Info_Quest.CQuest_Mission Task(int pid, int need, string words, byte type, byte location)
		{
			// The task text is registered under a key built from the task PID, so task PIDs must
			// stay distinct across all quests.
			return new Info_Quest.CQuest_Mission(pid, need, S("QuestTask_" + pid, words), type, location);
		}

		/// <summary>
		/// The rewards come as a flat array of PID and count pairs, and the tasks come in the order
		/// they were passed.
		/// </summary>
		static Info_Quest.CQuestData Quest(int pid, int next, int level, string words, int[] rewards, params Info_Quest.CQuest_Mission[] tasks)
		{
			Info_Quest.CQuestData q = new Info_Quest.CQuestData();
			q.iQuestPID = pid;
			q.iNextQuestPID = next;
			q.iNeedLevel = level;
			q.strQuestName = S("QuestName_" + pid, words);
			q.lstQuestMission = new List<Info_Quest.CQuest_Mission>(tasks);
			q.lstReward = new List<Info_Quest.SQuest_Reward>();
			// The loop steps by two. An odd-length rewards array drops its last lone PID. For
			// example, { Gold, 500, Dia, 10 } gives two rewards.
			for (int i = 0; i + 1 < rewards.Length; i += 2)
				q.lstReward.Add(new Info_Quest.SQuest_Reward { iPID = rewards[i], iQty = rewards[i + 1] });
			return q;
		}
	}
}
