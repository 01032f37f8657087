// Texts of the message keys the code shows in toasts and boxes (the network replies' refusals by code, the
// operator notices, the shop, event, guild and chat messages) and of the labels it joins from pieces ("Cash15",
// "Info6"). The key is the code's; the words are ours. A text has a {n} slot only where the code formats it.
namespace TableMaker
{
	/// <summary>
	/// Holds no state besides the fixed Keys table, so Add can be called at any time, and what it
	/// passes on depends only on which keys Text.Strings already holds when it runs. Texts are
	/// stored exactly as written, including the leading space of NetworkMsg5 and the trailing space
	/// of Toast60. Slots such as {0}, {1} and {0:0.##} follow .NET composite formatting: formatting
	/// the Cash20 text with 3.5 gives "War ladder gold +3.5%", and with 10 gives "War ladder gold
	/// +10%".
	/// </summary>
	public static class MessageStrings
	{
		/// <summary>
		/// One flat array of alternating entries. Every even index is a key and the odd index after
		/// it is that key's text, so Keys[0] "Adventure12" goes with Keys[1] "Battle". The pairing
		/// is by position only. Deleting or adding a single string instead of a whole pair shifts
		/// every later entry and swaps keys with texts from there on. The section comments only
		/// group the pairs; Add treats all pairs alike. Different keys may carry the same words, as
		/// NetworkMsg19 and NetworkMsg24 do.
		/// </summary>
		static readonly string[] Keys =
		{
			// Labels joined from pieces.
			"Adventure12", "Battle", "Arena16", "Arena", "Attenance2", "Attendance", "Unit8", "Skill points",
			"Cash8", "Bonus", "Cash15", "Hero dungeon resets: {0} a day", "Cash16", "Skill point buys: {0} a day",
			"Cash17", "Arena resets: {0} a day", "Cash19", "Skill points up to {0}", "Cash20", "War ladder gold +{0:0.##}%",
			"Cash21", "The mystery market opens", "Cash22", "The black market opens", "Cash24", "Sweeps of ten",
			"Cash25", "Artifact enhance with diamonds", "Cash26", "sweeps", "Cash27", "Tower tries: {0} a day",
			"Cash29", "Cave entries: {0} a day", "Cash30", "Sweeps without tickets",
			"Guild51", "points", "Info6", "growth", "Info9", "up", "Info24", "rate",
			"Mission1", "Achievement", "Stat26", "Skill", "Stat45", "Mana",
			"Item_Name7", "Stamina", "Item_Name8", "Sweep Tickets", "Item_Name190", "Explore Stamina", "Item_Name284", "Sweep Ticket",
			"TestTower1", "Test Tower", "TestTower6", "tries", "TestTower10", "reset",

			// Pop-ups and toasts of the lobby.
			"Popup46", "Evolve it? It costs:", "Popup49", "The deck's power is too low.", "Popup58", "Refresh the market?",
			"Popup59", "Refresh the market with diamonds?", "Popup60", "Chat", "Popup61", "joined.",
			"Popup92", "You hold the most coins you can.", "Popup98", "You are sending messages too fast.",
			"Toast42", "Buy gold?", "Toast60", "Not enough gold. ",

			// Log-in, operator notices and the servers' state.
			"NetworkMsg4", "Logged in", "NetworkMsg5", " to the server.", "NetworkMsg8", "A message from the operator.",
			"NetworkMsg9", "Notice from the operator.", "NetworkMsg10", "A new feature is out.", "NetworkMsg11", "A message without meaning was removed.",
			"NetworkMsg12", "A harmful chat message was removed.", "NetworkMsg13", "Abuse was found on this account.",
			"NetworkMsg14", "This account is already logged in elsewhere.", "NetworkMsg15", "This account logged in on another device.",
			"NetworkMsg16", "Wrong ID or password.", "NetworkMsg17", "The game is out of date. Please restart it.",
			"NetworkMsg18", "The server is full.", "NetworkMsg19", "That nickname is taken.", "NetworkMsg20", "That nickname is not allowed.",
			"NetworkMsg22", "The request failed.", "NetworkMsg23", "This account's game data is gone.", "NetworkMsg24", "That nickname is taken.",
			"NetworkMsg25", "There is no such channel.", "NetworkMsg26", "The channel is full. Try another one.", "NetworkMsg27", "You are on that channel already.",
			"NetworkMsg28", "That nickname is not allowed.", "NetworkMsg29", "Log-in failed.", "NetworkMsg30", "Something went wrong. Please try again.",
			"NetworkMsg32", "The battle could not start.", "NetworkMsg34", "The battle's data did not match.", "NetworkMsg35", "The battle's result was refused.",
			"NetworkMsg37", "This account is blocked.", "NetworkMsg38", "The battle has ended already.", "NetworkMsg40", "The request was not valid.",
			"NetworkMsg41", "Warning from the operator: data was cleaned.", "NetworkMsg42", "Warning from the operator.",
			"NetworkMsg43", "The connection was lost.", "NetworkMsg44", "The connection was lost. Please restart the game.",
			"NetworkMsg45", "The connection was lost. Please restart the game later.", "NetworkMsg46", "Please restart the game.",
			"NetworkMsg47", "The servers are under maintenance.", "NetworkMsg79", "The request was refused.",
			"NetworkMsg129", "Time is up.", "NetworkMsg186", "A new day has begun.", "NetworkMsg324", "Log-in refused.",
			"NetworkMsg325", "Cannot log in now. Please try again later.", "NetworkMsg326", "The servers are under maintenance. Sorry for the trouble.",
			"NetworkMsg327", "This account was closed.", "NetworkMsg328", "The servers are being merged.", "NetworkMsg329", "This version of the game is not supported.",
			"NetworkMsg330", "Connecting...", "NetworkMsg331", "Your sign-in has expired. Please sign in again.",
			"NetworkMsg367", "Your device's clock is off.", "NetworkMsg122", "Your device's clock is off.",
			"NetworkMsg381", "The line could not be changed.", "NetworkMsg382", "The line could not be changed.",
			"NetworkMsg383", "The other account has nothing to move.", "NetworkMsg384", "The other account has no stages.",
			"NetworkMsg410", "Maintenance is planned.", "NetworkMsg411", "The servers are under maintenance.",

			// Items, equipment, growth.
			"NetworkMsg49", "The item's data is missing.", "NetworkMsg50", "The request was not valid.", "NetworkMsg51", "There is no free slot.",
			"NetworkMsg52", "That item cannot be used on it.", "NetworkMsg53", "That is not a unit.", "NetworkMsg54", "The unit's level is too low.",
			"NetworkMsg55", "It is already equipped.", "NetworkMsg56", "The value is not valid.", "NetworkMsg58", "It is not equipped.",
			"NetworkMsg59", "The enhance failed.", "NetworkMsg61", "Not enough gold.", "NetworkMsg62", "Not enough friend points.",
			"NetworkMsg63", "Not enough materials.", "NetworkMsg64", "The reward could not be given.", "NetworkMsg65", "The request was not valid.",
			"NetworkMsg66", "There is no such unit.", "NetworkMsg68", "Not enough gold to evolve.", "NetworkMsg69", "No item to equip is in the bag.",
			"NetworkMsg71", "The reward could not be given.", "NetworkMsg76", "Not enough materials.", "NetworkMsg77", "Not enough gold.",
			"NetworkMsg78", "Those are the wrong materials.", "NetworkMsg80", "Too many decks.", "NetworkMsg87", "Choose the items to use first.",
			"NetworkMsg88", "It is at its highest level.", "NetworkMsg89", "No material to use.", "NetworkMsg110", "You do not own that item.",
			"NetworkMsg111", "There is no equipment data.", "NetworkMsg112", "Choose a target.", "NetworkMsg114", "Too many targets.",
			"NetworkMsg119", "Not enough targets.", "NetworkMsg174", "The requirements are not met.", "NetworkMsg304", "The same item cannot be used twice.",
			"NetworkMsg332", "The spell book was enhanced!", "NetworkMsg333", "The spell was enhanced.", "NetworkMsg376", "It cannot be rerolled.",
			"NetworkMsg377", "There is no option to reroll.", "NetworkMsg378", "There is no unit to reroll.", "NetworkMsg379", "The bag is full.",
			"NetworkMsg380", "Not enough items.", "NetworkMsg389", "That is not a box.", "NetworkMsg390", "It cannot be opened yet.",
			"NetworkMsg375", "Skill points cannot be bought now.",

			// Shops, markets and purchases.
			"NetworkMsg94", "Some goods could not be listed.", "NetworkMsg95", "That product is not sold here.", "NetworkMsg96", "That product is gone.",
			"NetworkMsg99", "Not enough arena coins.", "NetworkMsg100", "Not enough war coins.", "NetworkMsg102", "The unit list is full.",
			"NetworkMsg103", "The unit list is full.", "NetworkMsg104", "The bag is full.", "NetworkMsg105", "The market cannot be refreshed now.",
			"NetworkMsg106", "The market could not be found.", "NetworkMsg107", "The product could not be found.", "NetworkMsg108", "There is no such mail.",
			"NetworkMsg109", "The mail is gone.", "NetworkMsg175", "There is no such VIP benefit.", "NetworkMsg176", "Not enough diamonds.",
			"NetworkMsg177", "You cannot buy stamina again today.", "NetworkMsg178", "You cannot buy more of it.", "NetworkMsg181", "You cannot buy raid tries again today.",
			"NetworkMsg347", "This purchase was given already.", "NetworkMsg348", "has been given.", "NetworkMsg349", "This purchase is not allowed.",
			"NetworkMsg350", "The price is too high.", "NetworkMsg365", "The purchase could not be checked.", "NetworkMsg385", "The pass's rewards cannot be taken.",
			"NetworkMsg386", "Bought!", "NetworkMsg388", "Holding limit reached.", "NetworkMsg391", "The shop is not ready. Please try again later.",
			"NetworkMsg393", "You cannot buy this package.",

			// Battles, decks, modes.
			"NetworkMsg31", "Too many units are out. Reset, then send them.", "NetworkMsg39", "No raid tries are left today.", "NetworkMsg48", "The foe could not be found.",
			"NetworkMsg93", "The team costs too much.", "NetworkMsg97", "Your changes were undone.", "NetworkMsg123", "The battle has started already.",
			"NetworkMsg124", "The deck is not valid.", "NetworkMsg125", "The deck's order is not valid.", "NetworkMsg126", "The battle cannot start.",
			"NetworkMsg128", "The arena's foes cannot be refreshed now.", "NetworkMsg130", "An error stopped it.", "NetworkMsg132", "There is no such unit.",
			"NetworkMsg134", "That slot cannot be used.", "NetworkMsg135", "Helpers cannot join this mode.", "NetworkMsg136", "A unit cannot be in the deck twice.",
			"NetworkMsg137", "Only one unit fits a place.", "NetworkMsg141", "Only the top of the arena may set this deck.", "NetworkMsg142", "Choose a different helper.",
			"NetworkMsg143", "It failed.", "NetworkMsg144", "It was reset.", "NetworkMsg145", "Every step is reached.", "NetworkMsg146", "The boss could not be found.",
			"NetworkMsg147", "Not enough items.", "NetworkMsg149", "No revives are left.", "NetworkMsg150", "You cannot revive now.",
			"NetworkMsg152", "There is no such stage.", "NetworkMsg153", "The stage is full.", "NetworkMsg154", "Not enough items.",
			"NetworkMsg155", "It is not time to send them.", "NetworkMsg156", "There is no such exploration.", "NetworkMsg157", "Nobody is out exploring.",
			"NetworkMsg158", "That cannot be sent.", "NetworkMsg159", "That cannot be sent.", "NetworkMsg161", "It cannot be sent twice.",
			"NetworkMsg162", "The helpers refill only when full.", "NetworkMsg163", "A helper is waiting to be used.", "NetworkMsg164", "You do not own that unit.",
			"NetworkMsg166", "Waiting helpers cannot go there.", "NetworkMsg167", "Waiting helpers cannot be of that kind.", "NetworkMsg231", "The exploration has started already.",
			"NetworkMsg232", "No more explorations can start.", "NetworkMsg233", "Too many explorations are under way.", "NetworkMsg234", "Not enough magic.",
			"NetworkMsg235", "The request was not valid.", "NetworkMsg366", "The ruin's goal is reached already.", "NetworkMsg394", "The summoner has fallen.",
			"NetworkMsg395", "The revive count is wrong.", "NetworkMsg398", "The raid was reset. Please try again.",

			// Missions, events and attendance.
			"NetworkMsg169", "There is no such player.", "NetworkMsg170", "There is no such kind of mission.", "NetworkMsg171", "There is no such mission.",
			"NetworkMsg172", "The mission is not done yet.", "NetworkMsg173", "The mission's reward was taken already.", "NetworkMsg92", "The event could not be found.",
			"NetworkMsg336", "The attendance reward could not be taken.", "NetworkMsg359", "The event's reward could not be given.", "NetworkMsg360", "The event is over.",
			"NetworkMsg361", "There is no such event now.", "NetworkMsg362", "There is no such reward.", "NetworkMsg363", "That free reward is not valid.",
			"NetworkMsg364", "That paid reward is not valid.",

			// Icons and friends.
			"NetworkMsg182", "The icon could not be changed.", "NetworkMsg183", "You do not have that icon.", "NetworkMsg184", "The frame could not be changed.",
			"NetworkMsg185", "You do not have that frame.", "NetworkMsg187", "The friend request failed.", "NetworkMsg188", "There is no such player.",
			"NetworkMsg189", "You are friends already.", "NetworkMsg190", "Your friend list is full.", "NetworkMsg191", "Their friend list is full.",
			"NetworkMsg192", "A request was sent already.", "NetworkMsg193", "There is no such request.", "NetworkMsg194", "You cannot add yourself.",
			"NetworkMsg195", "That player is not your friend.", "NetworkMsg196", "Stamina was sent already today.", "NetworkMsg197", "There is no stamina to take.",
			"NetworkMsg198", "You cannot take more stamina today.", "NetworkMsg199", "The helper could not be set.", "NetworkMsg200", "The helper could not be found.",
			"NetworkMsg201", "You cannot send more requests today.", "NetworkMsg202", "Their request list is full.", "NetworkMsg203", "The friend match could not start.",
			"NetworkMsg204", "The friend is busy.", "NetworkMsg205", "Try again later.", "NetworkMsg206", "Nobody was found.", "NetworkMsg368", "You cannot do that yet.",
			"NetworkMsg369", "That player does not take requests.",

			// Spells and units' special growth.
			"NetworkMsg207", "It failed.", "NetworkMsg210", "It is in the party already.", "NetworkMsg214", "Not enough materials to evolve.",
			"NetworkMsg215", "The level is too low to evolve.", "NetworkMsg216", "It is at its highest level.", "NetworkMsg217", "Not enough gold to evolve.",
			"NetworkMsg218", "Not enough to raise its class.", "NetworkMsg219", "Its class could not be found.", "NetworkMsg220", "A slot is empty.",
			"NetworkMsg221", "More units are needed.", "NetworkMsg222", "The units' level is too low.", "NetworkMsg224", "That unit cannot be enhanced.",
			"NetworkMsg226", "The bonus is not set.", "NetworkMsg227", "The bonus is set already.", "NetworkMsg228", "The bonus is locked.",
			"NetworkMsg229", "It failed.", "NetworkMsg230", "The request was not valid.", "NetworkMsg295", "No more blessings can be given.",

			// Guilds.
			"NetworkMsg253", "Master", "NetworkMsg258", "{0} donated.", "NetworkMsg260", "{0} renamed the guild {1}.", "NetworkMsg261", "The guild is full.",
			"NetworkMsg262", "There is no such guild.", "NetworkMsg263", "That guild name is taken.", "NetworkMsg264", "You lead a guild already.",
			"NetworkMsg265", "Not enough guild marks.", "NetworkMsg266", "Nothing was found.", "NetworkMsg267", "You are not in that guild.",
			"NetworkMsg268", "That member is not in the guild.", "NetworkMsg269", "You are not allowed to do that.", "NetworkMsg270", "The master cannot leave the guild.",
			"NetworkMsg272", "You cannot vote today.", "NetworkMsg273", "The donation could not be saved.", "NetworkMsg274", "The member's points could not be saved.",
			"NetworkMsg296", "A member cannot join.", "NetworkMsg305", "Your account does not meet the guild's terms.", "NetworkMsg334", "That guild name is not allowed.",
			"NetworkMsg344", "Thank you for your donation!", "NetworkMsg345", "The guild's level went up!", "NetworkMsg373", "Guilds open at a higher level.",
			"NetworkMsg399", "No more invitations can be sent.", "NetworkMsg400", "That player was invited already.", "NetworkMsg401", "That player is in the guild already.",
			"NetworkMsg404", "{0} raised {1} with diamonds.",

			// Chat notices of what players got.
			"NetworkMsg317", "evolved!", "NetworkMsg318", "was enhanced!", "NetworkMsg319", "evolved!", "NetworkMsg320", "was enhanced!",
			"NetworkMsg321", "came from a premium box!", "NetworkMsg322", "came from a VIP box!", "NetworkMsg372", "came from a chest!",
		};

		/// <summary>
		/// Passes the pairs of Keys to Text.S in array order. A key already present in Text.Strings
		/// is never passed to Text.S here. Any text put there earlier under the same key therefore
		/// keeps its words, and this table only supplies keys that are still absent. A second call
		/// again passes only the keys absent from Text.Strings at that moment.
		/// </summary>
		public static void Add()
		{
			// Steps two at a time and stops when no text follows a key. With 6 strings, i takes 0,
			// 2 and 4. With 5 strings, i takes 0 and 2, and the lone key at index 4 is skipped
			// instead of reading Keys[5] past the end.
			for (int i = 0; i + 1 < Keys.Length; i += 2)
			{
				// Only the key is checked, not the text. If Text.Strings already has the key with
				// other words, this pair is passed over and no error is raised.
				if (!Text.Strings.ContainsKey(Keys[i]))
					Text.S(Keys[i], Keys[i + 1]);
			}
		}
	}
}
