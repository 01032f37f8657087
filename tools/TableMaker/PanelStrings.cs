// Texts of the keys the lobby panels, the battle and the pop-ups name in the code (the key is the
// code's; the words are ours). A text has a {n} slot only where the code formats it with a value.
namespace TableMaker
{
	/// <summary>
	/// Holds the panel texts in one static table and has no other state. Its only effect comes from
	/// Add, which hands each key and text to Text.S. Calling Add a second time passes the same
	/// pairs again; what happens to a key that is already known is decided by Text.S, not here. The
	/// class keeps no count and no flag of its own, so nothing stops a repeated call.
	/// </summary>
	public static class PanelStrings
	{
		/// <summary>
		/// This is a flat list that is read two entries at a time. An even index holds a key and
		/// the odd index after it holds that key's text, so Keys[0] "Stat4" pairs with Keys[1]
		/// "HP", and Keys[2] "Stat5" pairs with Keys[3] "MP". The pairing depends only on position.
		/// Adding or dropping a single string shifts every later pair by one, so keys become texts
		/// and texts become keys, and nothing reports an error. Always add or remove entries as
		/// whole pairs.
		/// </summary>
		static readonly string[] Keys =
		{
			// Stats: the code joins pieces ("Stat6+Stat8" is "Physical Attack").
			"Stat4", "HP", "Stat5", "MP", "Stat6", "Physical", "Stat7", "Magic", "Stat8", "Attack", "Stat9", "Defense", "Stat10", "Resistance",
			"Stat12", "Critical", "Stat13", "Penetration", "Stat14", "Accuracy", "Stat15", "Recovery", "Stat16", "Life Drain", "Stat17", "Evasion",
			"Stat18", "Healing", "Stat19", "Mana Use", "Stat20", "Debuff Resist", "Stat21", "Attack Speed", "Stat22", "Attack Delay", "Stat23", "Move Speed",
			"Stat27", "Miss", "Stat47", "Immune", "Stat48", "Damage", "Stat49", "Heal", "Stat50", "Lasts", "Stat51", "Cooldown",
			"Stat63", "Shield", "Stat64", "Strength", "Stat65", "Duration", "Stat66", "Chance",
			"Info3", "Battle Power", "Info4", "Tribe", "Info5", "Class", "Info7", "Up", "Info8", "Down",
			"Info13", "Coming soon.", "Info14", "d", "Info15", "h", "Info16", "m", "Info25", "times", "Info26", "Owned", "Info29", "/",
			"Info32", "Saved.",

			// Units, deck and inventory.
			"Unit13", "Ready", "Unit14", "Can evolve", "Unit15", "Not enough", "Unit16", "Level", "Unit17", "Enhance", "Unit20", "Chapter",
			"Unit27", "Opens at +{0}",
			// "Unit26+: " then the unit's name in {0} and the gold: the box that summons an unowned unit from its stones.
			"Unit26", "Summon {0} from its summon stones? Gold needed",
			"Deck7", "Deck", "Deck8", "Empty", "Deck13", "Set", "Deck14", "Complete", "Deck15", "In use", "Deck16", "Free",
			"Deck27", "Put units in your deck.", "Deck28", "Put spells in your deck.", "Deck29", "The deck is full.", "Deck32", "Some slots are empty. Start anyway?",
			"Inventory9", "Use", "Inventory10", "Artifacts", "Inventory11", "Materials", "Inventory12", "Items", "Inventory13", "Sell", "Inventory15", "Combine",
			"Item_Name1", "Diamonds", "Item_Name2", "Gold", "Item_Name3", "Arena Coins", "Item_Name4", "War Coins", "Item_Name5", "Guild Coins",
			"Spell14", "Equip", "Spell23", "Open", "Spell24", "Hidden", "Spell25", "Open chance", "Spell26", "Hide chance",
			"Spell27", "Tap to seal this spell.", "Spell28", "-circle", "Spell29", "Success chance", "Spell30", "Not enough mana stones.",
			"SpellInprintDesc1", "Sealed by {2} as a {1}-circle {0}.",

			// Adventure and battle.
			"Adventure8", "Start", "Adventure11", "Battles", "Adventure13", "Retry costs {0} diamonds. ({1}/{2} left)",
			"Stage1", "Stage", "Stage2", "Chapter 1", "Stage3", "Chapter 2", "Result4", "Next",
			"Result18", "Not enough", "Raid_Aka1", "Dragon Lair", "Raid_Aka_Result1", "Your first raid record!", "Raid_Aka_Result2", "Your rank fell. Try again!",
			"Raid_Aka_Result3", "You kept or raised your rank!", "Raid_Aka8", "Buy more raid tries for {0} diamonds?",
			"DailyDungeon1", "Daily Dungeon", "SummonersWar1", "War Ladder", "SummonersWar4", "Resets left",
			"InGame2", "Not enough mana.", "InGame3", "Not enough cost.", "InGame5", "Tap to summon.", "InGame6", "Tap to use.",
			"InGame19", "Not ready yet.", "InGame20", "Not enough mana.", "InGame21", "Not enough cost.",
			"Explore5", "Exploring", "Explore10", "Explore", "Explore18", "Time left", "Explore25", "Explore", "Explore26", "Dispatch", "Explore27", "Rewards",
			"Explore28", "Go", "Explore29", "Choose units first.", "Explore33", "The dispatch is done.", "Explore37", "Far Lands",
			"Arena1", "Arena", "Arena7", "Battle", "Arena10", "Score", "Arena24", "Wins", "Arena25", "Losses", "Arena34", "Daily reward in {0}",
			"Arena39", "Tier down.", "Arena42", "Tier up!",

			// Shops, missions, events, mail.
			"Cash9", "Left", "Cash11", "Diamond Shop", "Cash13", "Buy stamina up to {0} times a day", "Cash31", "Bonus", "Cash32", "First buy bonus",
			"Chest10", "Chests", "Chest11", "Gold", "Chest12", "VIP",
			// "Chest7+Chest1" in the top bar's reset list, "Chest7+Chest2" then the free uses left (2/5) on a chest with free uses.
			"Chest7", "Free", "Chest1", "chests", "Chest2", "chests left",
			"Market8", "Refresh in", "Market14", "Shop", "Market16", "Sold out", "Shop19", "SALE",
			"Mission2", "Missions", "Mission4", "Done", "Mission5", "Go", "Mission7", "In progress", "Mission8", "Claimed", "Mission10", "New",
			"Mission11", "Reward", "Mission_Desc14", "Log in each day.", "Mission_Name16", "Heroic stage",
			"Event13", "Step {0}", "Event25", "Left", "Event26", "Play time", "Event27", "Level", "Event28", "{0}",
			"Attenance3", "reward", "Attenance9", "Day {0}",
			"Mail4", "Take", "Mail5", "OK",

			// Friends and guild.
			"Friend3", "Requests", "Friend4", "Sent", "Friend6", "Friends", "Friend8", "Take", "Friend9", "Send", "Friend12", "Search by name",
			"Friend14", "Add", "Friend16", "Friends", "Friend19", "Accept", "Friend20", "Refuse", "Friend21", "Cancel",
			"Guild5", "Officer", "Guild8", "Enter a guild name.", "Guild10", "Guild name", "Guild12", "Enter a guild name.", "Guild14", "That name is taken.",
			"Guild15", "No guild was found.", "Guild16", "days ago", "Guild17", "hours ago", "Guild18", "Guild level", "Guild19", "Members", "Guild23", "Guild", "Guild24", "Guild Shop",
			"Guild34", "Guild points today", "Guild35", "Guild points", "Guild39", "Not enough gold.", "Guild45", "Requests", "Guild50", "Level", "Guild54", "Open", "Guild55", "Member", "Guild56", "Master", "Guild57", "Member",
			"Guild59", "The guild is full.", "Guild86", "Only the guild master can do that.", "Guild87", "Points", "Guild88", "Buy a buff point for {0} guild points?",
			"Guild90", "Reset {0}? {1} buff points come back.", "Guild91", "No buff points left.", "Guild93", "No more buffs can be bought.",
			"Guild94", "Guild members get the guild's buffs: stronger units and more rewards. Join a guild to get them.",

			// Pop-ups.
			"Popup7", "Retry", "Popup8", "Quit", "Popup11", "That is not allowed.", "Popup12", "Cannot reach the network. Please try again.",
			"Popup15", "", "Popup16", "Summon stones", "Popup17", "Combine", "Popup18", "Where to find", "Popup19", "Level Up!", "Popup20", "Enhanced!",
			"Popup21", "Evolved!", "Popup23", "VIP Up!", "Popup24", "Allow", "Popup43", "Stamina buys", "Popup44", "Refresh", "Popup45", "Opens at level {0}.",
			"Popup50", "Log out?", "Popup54", "Front", "Popup55", "Center", "Popup56", "Rear", "Popup57", "Buy", "Popup67", "Tier Up!",
			"Popup70", "This code was already used.", "Popup71", "Use this coupon?", "Popup73", "needed", "Popup81", "This sign-in has another save. Switch to it?",
			"Popup84", "Fully enhanced.", "Popup87", "This coupon was already used.", "Popup88", "This coupon code is not valid.", "Popup89", "Enter a coupon code.",
			"Popup90", "This coupon is not valid now.", "Popup91", "Coupon used: the reward is in your mailbox.", "Popup93", "Account linked.",
			"Setting1", "Options", "Setting2", "Language", "Setting3", "Account", "Setting4", "Game Info",

			// Toasts.
			"Toast1", "This server is not open to you.", "Toast2", "No tries left.", "Toast3", "No more retries today.", "Toast8", "Not enough diamonds.",
			"Toast9", "Equip every artifact first.", "Toast10", "No skill points left.", "Toast11", "This skill is at its top level.", "Toast13", "No more tries today.",
			"Toast14", "Clear the stage first.", "Toast15", "Your friend list is full.", "Toast16", "Already a friend.", "Toast17", "Too many requests sent.",
			"Toast18", "Request already sent.", "Toast19", "Request sent.", "Toast20", "Friend removed.", "Toast21", "Enter a name.",
			"Toast22", "Enter a channel from {0} to {1}.", "Toast23", "Not enough pieces.", "Toast24", "You have no more of these.", "Toast25", "This unit cannot take more exp.",
			"Toast26", "No tower tries left today.", "Toast29", "Open the hidden shop?", "Toast30", "Open the black market?", "Toast32", "Enhance this unit with its six artifacts?",
			"Toast37", "Reconnecting.", "Toast40", "Buy more?", "Toast43", "Reset the war ladder?", "Toast44", "Reset the tower and start again?",
			"Toast45", "Not enough diamonds to refresh.", "Toast46", "Your level is too low for this guild.", "Toast48", "This artifact is at its top level.",
			"Toast50", "This spell cannot evolve further.", "Toast51", "Not enough spirit stones.", "Toast52", "No empty slot.", "Toast53", "Not enough to engrave.",
			"Toast55", "Not enough materials.", "Toast56", "You cannot enter the black market.", "Toast57", "Not enough gold.", "Toast58", "Not enough diamonds.",
			"Toast59", "diamonds", "Toast61", "Enter a guild name.", "Toast62", "Not enough guild points.", "Toast63", "The guild is full.", "Toast64", "Not enough diamonds.",
			"Toast65", "The guild is at its top level.", "Toast66", "Members up to {0}", "Toast67", "used up", "Toast68", "Reset", "Toast69", "Buy more tries?",
			"Toast70", "Reset", "Toast71", "Buy", "Toast72", "Buy more arena tries?", "Toast73", "No one to fight.", "Toast74", "No arena tries left.",
			"Toast76", "No resets left.", "Toast77", "Leave the guild?", "Toast78", "Make this member the master?", "Toast79", "Remove this member?",
			"Toast80", "Your VIP level is too low.", "Toast83", "Could not load the game data.", "Toast84", "Not enough summon stones.", "Toast85", "Needs VIP {0}.",
			"Toast86", "Clear it with three stars first.", "Toast87", "No quest now.", "Toast88", "Buy sweep tickets for {0} dia?", "Toast89", "No sweep tickets.", "Toast90", "Not open yet.", "Toast91", "Not allowed here.",

			// Network and notices.
			"NetworkMsg6", "The connection to the server was lost.", "NetworkMsg7", "Try again?", "NetworkMsg387", "Gold was added.",
			"NetworkMsg407", "The game needs storage access to run.", "NetworkMsg408", "Notices turned on ({0}).", "NetworkMsg409", "Notices turned off ({0}).",
			// Guild log lines (Info_Manager.ParseGuildLog).
			"NetworkMsg250", "{0} joined {1}.", "NetworkMsg251", "{0} was let in by {1}.", "NetworkMsg252", "{0} was removed.",
			"NetworkMsg256", "{0} is now {1}.", "NetworkMsg257", "{0} raised the guild to level {1}.", "NetworkMsg259", "{0} donated.",
			"NetworkMsg402", "{0} left the guild.", "NetworkMsg403", "{0} raised {1}.",

			// Profile.
			"UserInfo8", "Icon", "UserInfo9", "Frame", "UserInfo10", "Owned", "UserInfo11", "Not owned", "UserInfo15", "Profile", "UserInfo18", "Locked", "UserInfo19", "Open",
		};

		/// <summary>
		/// Walks the table once, from front to back, and passes each pair to Text.S. The value that
		/// S returns is thrown away here, while the row builders in the other table files keep what
		/// S returns as a field value. The order of the calls follows the array order, so when a
		/// key appears twice, the later pair is the one passed second.
		/// </summary>
		public static void Add()
		{
			// The loop steps by two and runs only while i + 1 is still inside the array. A
			// trailing key with no text after it is therefore skipped instead of being read past
			// the end. With the current even length, every key gets its text. For example, with
			// Length 4 the loop runs for i = 0 and i = 2 and stops at i = 4.
			for (int i = 0; i + 1 < Keys.Length; i += 2)
			{
				// Keys[i] is always at an even index and Keys[i + 1] is the text that follows it.
				// Texts are passed as written, so {0}, {1} and {2} slots stay unfilled until the
				// code that shows them formats them with its values. If the caller passes fewer
				// values than the highest slot, string.Format throws a FormatException. The number
				// of slots in a text must therefore match what its caller supplies.
				Text.S(Keys[i], Keys[i + 1]);
			}
		}
	}
}
