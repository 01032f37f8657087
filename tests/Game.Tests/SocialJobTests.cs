using System;
using System.Linq;
using BrivaFen;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Rankings, friends, guild and chat, each from the lobby by the player's taps on the home's
// buttons and the panels' buttons, against the servers.
[Collection("Engine")]
public class SocialJobTests : LobbyTests
{
	// A level 26 player (friends open at 15, the guild at 25).
	const int Level26Exp = 16250;

	static PanelManager Panels
	{
		get { return MonoSingleton<PanelManager>.instance; }
	}

	// Another player the game server knows, with a name of its own.
	static Servers.Player Other(string name)
	{
		string id = "other_" + Guid.NewGuid().ToString("N");
		return Servers.GameServer.AddPlayer(id, name + id.Substring(6, 6));
	}

	// The path of a shown object up to its root (left out: "UI Root" has a space), as the host's tap takes it.
	static string PathOf(GameObject go)
	{
		string path = go.name;
		for (Transform t = go.transform.parent; t != null && t.parent != null; t = t.parent)
		{
			path = t.name + "/" + path;
		}
		return path;
	}

	// Waits for the game server's reply that makes the condition true.
	static void Await(Func<bool> until)
	{
		Boot.Run(300, until, true);
		Assert.True(until());
		Boot.Run(2);
	}

	// The home's rank button opens the arena ranking once its list is in, the player's own line among the others
	// in order; the raid and guild tabs ask for their lists and show them; the arena tab tapped again is shown from the
	// kept list; closing the panel drops the lists.
	[Fact]
	public void RankTabsShowTheListsWithMyRank()
	{
		Servers.Player rival = null;
		Servers.Player me = EnterLobby(p =>
		{
			p.ArenaScore = 800000;
			p.RaidBestDamage = 7000000;
			SCard unit = p.Cards[1];
			unit.byEvolution = 6;
			p.Cards[1] = unit;
			rival = Other("Rival");
			rival.ArenaScore = 900000;
			rival.RaidBestDamage = 6000000;
			Servers.GameServer.AddGuild(rival, "Top" + rival.NickName.Substring(5)).Levels[0] = 9;
		});
		Info_Rank ranks = Info_Manager.instance.Rank;
		Func<string[]> names = () => Panels.Rank.transform.Find("Scroll").GetComponentsInChildren<UI_Rank>().Select(c => Label(c, "Label_Name")).ToArray();

		using (CaughtLogs logs = new CaughtLogs())
		{
			Play("tap Buttons/Rank");
			Await(() => Panels.CheckPanelActive(PanelManager.EPANEL.RANK));
			Assert.Equal(new[] { rival.NickName, me.NickName }, ranks.GetRankList(ERANK_TYPE.ARENA).Take(2).Select(r => r.strName));
			UI_Rank[] cells = Panels.Rank.transform.Find("Scroll").GetComponentsInChildren<UI_Rank>();
			Assert.Equal(new[] { rival.NickName, me.NickName }, cells.Take(2).Select(c => Label(c, "Label_Name")));
			Assert.Equal("800000", Label(cells[1], "Label_Value"));

			Play("tap Tabs/Button_RaidPerson");
			Await(() => ranks.IsContainedData(ERANK_TYPE.RAID));
			Assert.Equal(me.NickName, ranks.GetRankList(ERANK_TYPE.RAID)[0].strName);
			cells = Panels.Rank.transform.Find("Scroll").GetComponentsInChildren<UI_Rank>();
			Assert.Equal(new[] { me.NickName, rival.NickName }, cells.Take(2).Select(c => Label(c, "Label_Name")));
			Assert.Equal("7000000", Label(cells[0], "Label_Value"));

			Play("tap Tabs/Button_Guild");
			Await(() => ranks.IsContainedData(ERANK_TYPE.GUILD));
			Boot.Run(2);
			Assert.Equal("Top" + rival.NickName.Substring(5), Label(Panels.Rank.transform.Find("Scroll").GetComponentInChildren<UI_Rank>(), "Label_largeName"));

			// The evolution tab lists players by their best unit's stars, the raid guild tab guilds by their members' damage.
			Play("tap Tabs/Button_Evolution");
			Await(() => ranks.IsContainedData(ERANK_TYPE.CARD_EVOLUTION));
			cells = Panels.Rank.transform.Find("Scroll").GetComponentsInChildren<UI_Rank>();
			Assert.Equal(new[] { me.NickName, "6" }, new[] { Label(cells[0], "Label_Name"), Label(cells[0], "Label_Value") });
			Play("tap Tabs/Button_RaidGuild");
			Await(() => ranks.IsContainedData(ERANK_TYPE.RAID_GUILD_DAMAGE));
			cells = Panels.Rank.transform.Find("Scroll").GetComponentsInChildren<UI_Rank>();
			Assert.Equal(new[] { "Top" + rival.NickName.Substring(5), "6000000" }, new[] { Label(cells[0], "Label_Name"), Label(cells[0], "Label_Value") });

			// The arena's list is kept: tapped again, its tab shows it without asking.
			Play("tap Tabs/Button_Arena");
			Boot.Run(5);
			Assert.Equal(new[] { rival.NickName, me.NickName }, names().Take(2));

			Play("tap Rank/Button_Close");
			Boot.Run(5);
			Assert.False(Panels.CheckPanelActive(PanelManager.EPANEL.RANK));
			Assert.False(ranks.IsContainedData(ERANK_TYPE.ARENA));
			Assert.Empty(logs.errors);
		}
	}

	// The shown rows of a friend list (Friend_Tab/List or Search_Tab/SearchList), by name.
	static UI_Friend[] Rows(string list)
	{
		return Enumerable.Range(0, 3).Select(i => Panels.Friend.transform.Find(list + "/UIFriend_" + i)).Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<UI_Friend>()).ToArray();
	}

	static string[] Names(string list)
	{
		return Rows(list).Select(r => Label(r, "Label_ID")).ToArray();
	}

	// The path of the shown row of that name in a friend list, for a tap on one of its buttons.
	static string Row(string list, string name)
	{
		return list + "/" + Rows(list).Single(r => Label(r, "Label_ID") == name).name;
	}

	// A level 26 player opens the friends: two friends with stamina gifts to collect, A's from A's row and the
	// rest by receive all, then a gift to each by send all (a second says sent already); the requests tab accepts one and
	// refuses the other; the search tab shows recommendations, an empty search is refused, a player is found by name and
	// asked; an unknown name gets the game server's refusal; a friend is removed from their info popup.
	[Fact]
	public void FriendsListRequestsSearchAndStamina()
	{
		Servers.Player a = null, b = null, c = null, d = null, e = null;
		Servers.Player me = EnterLobby(p =>
		{
			p.Exp = Level26Exp;
			a = Other("Ally");
			b = Other("Buddy");
			c = Other("Cara");
			d = Other("Dane");
			e = Other("Eve");
			foreach (Servers.Player f in new[] { a, b })
			{
				p.Friends.Add(f.UserID);
				f.Friends.Add(p.UserID);
				p.StaminaGifts.Add(f.UserNo);
			}
			foreach (Servers.Player f in new[] { c, d })
			{
				p.FriendRequests.Add(f.UserID);
				f.SentRequests.Add(p.UserID);
			}
		});
		Info_Friend friends = Info_Manager.instance.Friend;

		using (CaughtLogs logs = new CaughtLogs())
		{
			Play("tap Buttons/Friend");
			Boot.Run(5);
			Assert.Equal(PanelManager.EPANEL.FRIEND, Panels.GetNowPanel());
			Assert.Equal(new[] { a.NickName, b.NickName }, Names("Friend_Tab/List"));

			// A's gift is collected from A's row (its first button while a gift can be sent too), B's by receive all, then
			// one is sent to each.
			Play("tap " + Row("Friend_Tab/List", a.NickName) + "/Button_Slot_1");
			Await(() => Info_Manager.instance.User.sUser.Stamina == 55);
			Assert.Equal(0, friends.GetMyFriend(a.UserNo).byLastRecvTime);
			Play("tap Button_List/Button_AllReceive");
			Await(() => Info_Manager.instance.User.sUser.Stamina == 60);
			Assert.Equal(60, me.Stamina);
			Assert.Equal(0, friends.GetMyFriend(b.UserNo).byLastRecvTime);
			// Nothing left to take: the game server's answer is the box's "no stamina to take".
			Play("tap Button_List/Button_AllReceive");
			Await(() => Toasts().Contains(Info_Manager.instance.String.GetString("NetworkMsg197")));
			Play("tap Button_OK");
			Play("tap Button_List/Button_AllSend");
			Await(() => friends.GetMyFriend(b.UserNo).byLastSendTime == 0);
			Assert.Equal(0, friends.GetMyFriend(a.UserNo).byLastSendTime);
			Assert.Contains(me.UserNo, a.StaminaGifts);
			Assert.Contains(me.UserNo, b.StaminaGifts);
			Assert.False(Rows("Friend_Tab/List")[0].transform.Find("Button_Slot_2").gameObject.activeSelf);
			// A second send all: the game server's answer is the box's "sent already today".
			Play("tap Button_List/Button_AllSend");
			Await(() => Toasts().Contains(Info_Manager.instance.String.GetString("NetworkMsg196")));
			Play("tap Button_OK");

			// The requests to me: C accepted, D refused.
			Play("tap Button_TabList/Button_Accept");
			Await(() => friends.GetAcceptListCount() == 2);
			Assert.Equal(new[] { c.NickName, d.NickName }, Names("Friend_Tab/List"));
			Play("tap " + Row("Friend_Tab/List", c.NickName) + "/Button_Slot_1");
			Await(() => friends.ContainMyFriend(c.UserNo));
			Assert.NotEqual(0, friends.GetMyFriend(c.UserNo).byLastSendTime);	// the new friend's row can send at once
			Play("tap " + Row("Friend_Tab/List", d.NickName) + "/Button_Slot_2");
			Await(() => friends.GetAcceptListCount() == 0);
			Assert.Contains(c.UserID, me.Friends);
			Assert.Contains(me.UserID, c.Friends);
			Assert.DoesNotContain(d.UserID, me.Friends);
			Assert.Empty(me.FriendRequests);
			Assert.Empty(d.SentRequests);
			Assert.Empty(Names("Friend_Tab/List"));

			// Recommendations leave out friends; a search with nothing typed is refused; E is found by name and asked.
			Play("tap Button_TabList/Button_Search");
			Await(() => friends.lstRecommendFriend.Count > 0);
			Assert.DoesNotContain(friends.lstRecommendFriend, f => f.lUserNo == a.UserNo || f.lUserNo == c.UserNo);
			Assert.Equal(friends.lstRecommendFriend.Take(3).Select(f => f.strUserName), Names("Search_Tab/SearchList"));
			Play("tap Search_Tab/Input_ID/Input_Text");
			Boot.Run(2);
			Assert.Contains(Info_Manager.instance.String.GetString("Toast21"), Toasts());
			Play("type Search_Tab/Input_ID/Input_Text " + e.NickName, "tap Search_Tab/Input_ID/Input_Text");
			Await(() => Names("Search_Tab/SearchList").SequenceEqual(new[] { e.NickName }));
			Play("tap " + Row("Search_Tab/SearchList", e.NickName) + "/Button_Slot_2");
			Await(() => friends.ContainRequestFriend(e.UserNo));
			Assert.Contains(e.UserID, me.SentRequests);
			Assert.Contains(me.UserID, e.FriendRequests);
			Assert.Empty(logs.errors);

			// Nobody has that name: the game server refuses and the box says so.
			Play("type Search_Tab/Input_ID/Input_Text Nobody", "tap Search_Tab/Input_ID/Input_Text");
			Await(() => Toasts().Contains(Info_Manager.instance.String.GetString("NetworkMsg187")));

			// A is removed from A's info popup.
			Play("tap Button_TabList/Button_Friend");
			Boot.Run(300, () => Names("Friend_Tab/List").Contains(a.NickName), true);
			Play("tap " + Row("Friend_Tab/List", a.NickName) + "/CharIcon");
			Assert.True(Panels.Friend.script_FriendInfoPopup.gameObject.activeSelf);
			Assert.Equal(a.NickName, Label(Panels.Friend.script_FriendInfoPopup, "Label_ID"));
			Play("tap FriendInfo_Popup/Button_Delete");
			Await(() => !friends.ContainMyFriend(a.UserNo));
			Assert.False(Panels.Friend.script_FriendInfoPopup.gameObject.activeSelf);
			Assert.Equal(new[] { b.NickName, c.NickName }, Names("Friend_Tab/List"));
			Assert.DoesNotContain(a.UserID, me.Friends);
			Assert.DoesNotContain(me.UserID, a.Friends);
		}
	}

	static T Field<T>(object script, string name)
	{
		return (T)script.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(script);
	}

	// The chat server login follows the game login; a line sent with Enter from the chat panel comes back from the
	// chat server with its forbidden word masked; a second line sent with the button within the flood limit stays in the
	// input with a warning and goes once the limit is past; the channel changes (one out of range gets its toast); a
	// server notice rolls and joins the chat.
	[Fact]
	public void ChatLinesComeBackMaskedAcrossChannelsWithNotices()
	{
		NetManager_CS.instance.LoginResult = null;
		Servers.Player me = EnterLobby();
		Await(() => NetManager_CS.instance.LoginResult != null);
		Assert.Equal("CS,접속성공!", NetManager_CS.instance.LoginResult);
		Assert.Equal(Servers.ChatServer.MaxChannel, NetManager_CS.instance.GetChatChannelMax());
		Assert.Equal(1, NetManager_GS.instance.m_iChannel);

		using (CaughtLogs logs = new CaughtLogs())
		{
			Play("tap Buttons/Chat");
			Boot.Run(5);
			UI_ChatManager chat = Panels.Chat;
			UITextList lines = Field<UITextList>(chat, "ChatTextList");
			UIInput input = Field<UIInput>(chat, "InputChatText");
			Func<string, bool> shown = text => Enumerable.Range(0, lines.GetTotalLines()).Any(i => lines.GetLine(i).Contains(text));
			string from = "[FF0000]" + me.NickName + "[FF0000] : [FFFFFF]";

			// The flood limit counts from the lobby's load too.
			Boot.Run(100);
			Play("type Input_Chat hello badword there", "submit Input_Chat");
			Assert.Equal(string.Empty, input.value);
			Await(() => shown(from + "hello ******* there"));
			Assert.False(shown("badword"));
			Play("type Input_Chat again", "tap Button_Send");
			Assert.Equal("again", input.value);
			Assert.True(shown("[A0A0A0]"));
			Boot.Run(100);
			Play("tap Button_Send");
			Await(() => shown(from + "again"));

			Play("type Input_ChannelNo 3", "submit Input_ChannelNo");
			Await(() => NetManager_GS.instance.m_iChannel == 3);
			Assert.Equal(Info_Manager.instance.String.GetString("Login12") + " 3", Field<UILabel>(chat, "Label_Channel").text);
			Assert.True(shown("Channel3"));
			Play("type Input_ChannelNo 99", "tap Button_ChannelOk");
			Boot.Run(5);
			Assert.Contains(string.Format(Info_Manager.instance.String.GetString("Toast22"), 1, Servers.ChatServer.MaxChannel), Toasts());
			Assert.Equal(3, NetManager_GS.instance.m_iChannel);
			Assert.Equal(Info_Manager.instance.String.GetString("Login12") + " 3", Field<UILabel>(chat, "Label_Channel").text);

			Servers.ChatServer.Notice("Maintenance at noon");
			Await(() => shown("Maintenance at noon"));
			Assert.Equal("Maintenance at noon", MonoSingleton<UI_PopupManager>.instance.Notice_Rolling.GetComponentInChildren<UILabel>(true).text);
			Assert.Empty(logs.errors);
		}
	}

	// The shown items (clones of the template) of a guild list scroll, by guild name.
	static string[] GuildItems(string scroll)
	{
		return Panels.Guild.transform.Find(scroll).GetComponentsInChildren<UI_Guild_ListItem>().Select(i => Label(i, "Label_GuildName")).ToArray();
	}

	static UIInput GuildInput(string path)
	{
		return Panels.Guild.transform.Find(path).GetComponent<UIInput>();
	}

	// The player taps a shown object (one of several of its path: a clone of a template, a button of a message box).
	static void Tap(GameObject go)
	{
		string path = PathOf(go);
		int n = Enumerable.Range(1, 50).First(i => Program.Find(path + "[" + i + "]") == go);
		Play("tap " + path + "[" + n + "]");
	}

	// The player taps yes (or OK) on the message box asking.
	static void Confirm()
	{
		UI_MsgBox box = Object.FindObjectsOfType<UI_MsgBox>().Single(b => b.gameObject.activeInHierarchy);
		foreach (string button in new[] { "Button_Yes", "Button_OK" })
		{
			UIButton yes = Field<UIButton>(Field<object>(box, button), "uiBtn");
			if (yes.gameObject.activeSelf)
			{
				Tap(yes.gameObject);
				return;
			}
		}
	}

	// The player presses back, first while a message box's layer is kept (a toast leaves it), then that many times.
	static void Back(int times)
	{
		while (MonoSingleton<UI_PopupManager>.instance.CheckCallStack())
		{
			Play("key back");
		}
		for (int i = 0; i < times; i++)
		{
			Play("key back");
		}
	}

	// The player taps a shown item of a guild scroll (a clone of its template), or a button of it.
	static void TapIn(Component item, string button = null)
	{
		Tap(button == null ? item.gameObject : item.transform.Find(button).gameObject);
	}

	// The guild, without one: the guild list and its pages, a search, a request to a guild that takes members by
	// permission, a free join and quitting it, a guild of one's own (a name left empty and one too long refused), disbanded.
	[Fact]
	public void GuildListSearchJoinQuitCreateAndDisband()
	{
		string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
		Servers.Guild open = null, strict = null;
		Servers.Player me = EnterLobby(p =>
		{
			p.Exp = Level26Exp;
			p.Gold = 200000;
			p.Dia = 500;
			open = Servers.GameServer.AddGuild(Other("Olaf"), "Open" + tag);
			strict = Servers.GameServer.AddGuild(Other("Stan"), "Strict" + tag);
			strict.Settings[4] = 1;
			for (int i = 0; i < Servers.GameServer.GuildsPerPage; i++)
				Servers.GameServer.AddGuild(Other("Paul"), "Pg" + tag + i);
		});
		Info_Guild guild = Info_Manager.instance.Guild;

		using (CaughtLogs logs = new CaughtLogs())
		{
			Play("tap Buttons/Guild");
			Await(() => Panels.CheckPanelActive(PanelManager.EPANEL.GUILD));
			UI_Guild_Joinable joinable = Panels.Guild.m_Guild_JoinAble;
			Assert.True(joinable.activeSelf);
			Assert.Equal(guild.GetGuildList(0).Select(g => g.strGuildName), GuildItems("Joinable/List/Scroll"));
			Assert.Contains(open.Name, GuildItems("Joinable/List/Scroll"));
			Assert.Contains(strict.Name, GuildItems("Joinable/List/Scroll"));
			// The list's next page is asked of the game server (a page of its own guilds); the previous is the kept first.
			Assert.Equal(Servers.GameServer.GuildsPerPage, GuildItems("Joinable/List/Scroll").Length);
			Play("tap Joinable/List/Button_Next");
			Await(() => guild.GetGuildList(1) != null);
			Assert.Equal(guild.GetGuildList(1).Select(g => g.strGuildName), GuildItems("Joinable/List/Scroll"));
			Assert.Contains("Pg" + tag + (Servers.GameServer.GuildsPerPage - 1), GuildItems("Joinable/List/Scroll"));
			Assert.Empty(GuildItems("Joinable/List/Scroll").Intersect(guild.GetGuildList(0).Select(g => g.strGuildName)));
			Assert.Equal("2", Label(joinable.mGuildList, "Label_Page"));
			Play("tap Joinable/List/Button_Prev");
			Assert.Contains(open.Name, GuildItems("Joinable/List/Scroll"));
			Assert.Equal("1", Label(joinable.mGuildList, "Label_Page"));

			// The search finds the guild that asks the master; the request waits for the answer.
			Play("tap Joinable/Tabs/Tab_2", "type Joinable/Search/Input " + strict.Name, "tap Joinable/Search/Button_Search");
			Await(() => GuildItems("Joinable/Search/Scroll").SequenceEqual(new[] { strict.Name }));
			TapIn(Panels.Guild.transform.Find("Joinable/Search/Scroll").GetComponentInChildren<UI_Guild_ListItem>(), "Button_Request");
			Await(() => Toasts().Contains(Info_Manager.instance.String.GetString("Guild8")));
			Assert.Contains(me.UserID, strict.Waiting);
			Assert.Equal(0, guild.GetGuildNo());
			// A search with the field emptied sends nothing: the results stay.
			Play("type Joinable/Search/Input ", "tap Joinable/Search/Button_Search");
			Boot.Run(30);
			Assert.Equal(new[] { strict.Name }, GuildItems("Joinable/Search/Scroll"));

			// The open guild (searched with Enter) takes the player at once; the main tab shows it; quitting goes back to
			// the list.
			Play("type Joinable/Search/Input " + open.Name, "submit Joinable/Search/Input");
			Await(() => GuildItems("Joinable/Search/Scroll").SequenceEqual(new[] { open.Name }));
			TapIn(Panels.Guild.transform.Find("Joinable/Search/Scroll").GetComponentInChildren<UI_Guild_ListItem>(), "Button_Request");
			Await(() => Panels.Guild.m_Guild_Joined.activeSelf);
			Assert.Equal(open.GuildNo, guild.GetGuildNo());
			Assert.Equal(open.GuildNo, me.GuildNo);
			Assert.Equal(open.Name, Label(Panels.Guild.m_Guild_Joined.m_Main, "Label_GuildName"));
			Assert.False(guild.IsGuildMaster());
			Play("tap Joined/Main/Button_Out");
			Confirm();
			Await(() => joinable.activeSelf && guild.GetGuildNo() == 0);
			Assert.DoesNotContain(me.UserID, open.Members);
			Assert.Equal(0, me.GuildNo);

			// A name typed and cleared again, then a name of 15 letters, are refused by the create tab; a good one makes the
			// player its master.
			Play("tap Joinable/Tabs/Tab_1", "type Joinable/Create/Input Mine" + tag, "type Joinable/Create/Input ", "tap Joinable/Create/Button_Create");
			Boot.Run(2);
			Assert.Contains(Info_Manager.instance.String.GetString("Toast61"), Toasts());
			Play("type Joinable/Create/Input FifteenLetters!", "tap Joinable/Create/Button_Create");
			Boot.Run(2);
			Assert.Contains(Info_Manager.instance.String.GetString("SummonerSelect5"), Toasts());
			Assert.Equal(0, me.GuildNo);
			Play("type Joinable/Create/Input Mine" + tag, "tap Joinable/Create/Button_Create");
			Await(() => Panels.Guild.m_Guild_Joined.activeSelf && guild.GetGuildNo() != 0);
			Assert.Equal(me.GuildNo, guild.GetGuildNo());
			Assert.True(guild.IsGuildMaster());
			Assert.Equal("Mine" + tag, Label(Panels.Guild.m_Guild_Joined.m_Main, "Label_GuildName"));
			Assert.Equal(300, me.Dia);
			Assert.Equal(300, Info_Manager.instance.User.sUser.Dia);
			Assert.Equal(100000, Info_Manager.instance.User.sUser.Gold);

			// Alone in it, the master disbands it from the settings.
			Play("tap Joined/Main/Button_Setting", "tap Joined/Setting/Button_Disband", "tap Joined/Setting/Popup_Disperse/Button_Ok");
			Await(() => joinable.activeSelf && guild.GetGuildNo() == 0);
			Assert.Equal(0, me.GuildNo);
			Assert.DoesNotContain("Mine" + tag, GuildItems("Joinable/List/Scroll"));
			Assert.Empty(logs.errors);
		}
	}

	static T[] Cells<T>(string scroll) where T : Component
	{
		return Panels.Guild.transform.Find(scroll).GetComponentsInChildren<T>();
	}

	// The guild, as its master: its members, the settings (a notice with a forbidden word refused, then notice, join
	// type and level saved), the join requests (one accepted, one refused), a member kicked, a donation, the guild's level
	// up, a buff point bought, a buff raised and reset, the log, the activity list (each closed by its button), and the
	// guild handed to a member, who keeps it through a stage. The guild market opens from the main tab's button: a buy,
	// then one refused for want of coins.
	[Fact]
	public void GuildMasterManagesDonatesLevelsUpAndSetsBuffs()
	{
		Servers.Guild mine = null;
		Servers.Player m1 = null, m2 = null, a = null, b = null;
		Servers.Player me = EnterLobby(p =>
		{
			p.Exp = Level26Exp;
			p.Gold = 200000;
			mine = Servers.GameServer.AddGuild(p, "Mine" + Guid.NewGuid().ToString("N").Substring(0, 6));
			m1 = Other("Mona");
			m2 = Other("Milo");
			foreach (Servers.Player m in new[] { m1, m2 })
			{
				mine.Members.Add(m.UserID);
				m.GuildNo = mine.GuildNo;
			}
			a = Other("Ann");
			b = Other("Bob");
			mine.Waiting.Add(a.UserID);
			mine.Waiting.Add(b.UserID);
			mine.Donate = 1000;
			p.GuildCoin = 120;
		});
		Info_Guild guild = Info_Manager.instance.Guild;
		Func<string, string[]> names = scroll => Cells<MonoBehaviour>(scroll).Where(c => c is UI_Guild_Main_Slot_Member || c is UI_Guild_MemberInfo).Select(c => Label(c, "Label_Name")).ToArray();
		Func<string, UI_Guild_Main_Slot_Member> member = name => Cells<UI_Guild_Main_Slot_Member>("Joined/Main/Members/Scroll").Single(c => Label(c, "Label_Name") == name);

		using (CaughtLogs logs = new CaughtLogs())
		{
			Play("tap Buttons/Guild");
			Await(() => Panels.CheckPanelActive(PanelManager.EPANEL.GUILD) && Panels.Guild.m_Guild_Joined.activeSelf);
			UI_Guild_Joined joined = Panels.Guild.m_Guild_Joined;
			Assert.True(guild.IsGuildMaster());
			Assert.Equal(mine.Name, Label(joined.m_Main, "Label_GuildName"));
			Assert.Equal(new[] { me.NickName, m1.NickName, m2.NickName }, names("Joined/Main/Members/Scroll").Take(3));

			// The guild market's button: a product bought with the player's guild coins, the next refused for want of them.
			Play("tap Joined/Main/Button_Market");
			Await(() => Panels.CheckPanelActive(PanelManager.EPANEL.MARKET) && Info_Manager.instance.Market.ContainMarketType(Info_Market.EMARKET_TYPE.GUILD));
			Play("tap Scroll/Grid/index:0", "tap Info/Button_Buy");
			Await(() => guild.GetMyGuildCoin() == 20);
			Assert.Equal(20, me.GuildCoin);
			Play("tap Scroll/Grid/index:1", "tap Info/Button_Buy");
			Assert.Contains(Info_Manager.instance.String.GetString("Toast62"), Toasts());
			Confirm();
			Assert.Equal(20, me.GuildCoin);
			Back(2);
			Await(() => Panels.CheckPanelActive(PanelManager.EPANEL.GUILD) && joined.m_Main.activeSelf);

			// Settings: a notice with a forbidden word is refused; then the notice, the join type and the level are saved.
			Play("tap Joined/Main/Button_Setting");
			Assert.True(joined.m_Setting.activeSelf);
			Play("type Joined/Setting/Notice no badword here", "tap Joined/Setting/Button_Save");
			Assert.Contains(Info_Manager.instance.String.GetString("NetworkMsg334"), Toasts());
			Confirm();
			Play("type Joined/Setting/Notice Be kind", "tap Joined/Setting/Type/Button_Right", "tap Joined/Setting/Level/Button_Right", "tap Joined/Setting/Button_Save");
			Await(() => guild.GetMyGuildInfo().sGuild.byJoinLimit_Level == 5 && guild.GetMyGuildInfo().sGuild.byJoinType == 1 && guild.GetMyGuildInfo().sGuild.strGuildNotice == "Be kind");
			Assert.Equal("Be kind", mine.Notice);
			Assert.Equal(1, mine.Settings[4]);
			Assert.Equal(5, mine.Settings[5]);
			Assert.True(joined.m_Main.activeSelf);

			// Join requests: Ann taken in, Bob turned away; the back key goes back to the settings, then to the main tab.
			Play("tap Joined/Main/Button_Setting", "tap Joined/Setting/Button_JoinRequest");
			Assert.Equal(new[] { a.NickName, b.NickName }, names("Joined/JoinRequest/Scroll"));
			TapIn(Cells<UI_Guild_MemberInfo>("Joined/JoinRequest/Scroll").Single(c => Label(c, "Label_Name") == a.NickName), "Request/Button_Accept");
			Await(() => mine.Members.Contains(a.UserID));
			Boot.Run(2);
			TapIn(Cells<UI_Guild_MemberInfo>("Joined/JoinRequest/Scroll").Single(c => Label(c, "Label_Name") == b.NickName), "Request/Button_Refuse");
			Await(() => !mine.Waiting.Contains(b.UserID));
			Await(() => NetGS.instance.m_NetMsgList.Count == 0);	// the refusal's reply is in before the back keys
			Assert.Equal(mine.GuildNo, a.GuildNo);
			Assert.Equal(0, b.GuildNo);
			Back(2);
			Assert.True(joined.m_Main.activeSelf);

			// Milo is kicked from his member line's menu.
			TapIn(member(m2.NickName));
			TapIn(member(m2.NickName), "Menu/Button_KickOut");
			Confirm();
			Await(() => guild.GetGuildMember(m2.UserNo).lUserNo == 0);
			Assert.DoesNotContain(m2.UserID, mine.Members);
			Assert.Equal(0, m2.GuildNo);

			// The second donation grade (10,000 gold for 120 points), then the guild's level up for 1,000 points.
			Play("tap Joined/Main/Button_Donation");
			Assert.True(joined.m_Donation.activeSelf);
			Play("tap Joined/Donation/Button_Donation_1");
			Await(() => guild.GetMyGuildInfo().lGuildDonate == 1120);
			Assert.Equal(190000, me.Gold);
			Assert.Equal(190000, Info_Manager.instance.User.sUser.Gold);
			Play("tap Joined/Donation/Button_Close", "tap Joined/Main/Button_LevelUp");
			Assert.True(joined.m_Levelup.activeSelf);
			Assert.Equal("1000", Label(joined.m_Levelup, "Label_NeedGuildPoint"));
			Play("tap Joined/LevelUp/Button_Ok");
			Await(() => guild.GetMyGuildInfo().sGuild.byLobby_Level == 2);
			Assert.Equal(2, mine.Levels[0]);
			Assert.Equal(120, mine.Donate);
			Assert.Contains(Info_Manager.instance.String.GetString("NetworkMsg345"), Toasts());
			Play("tap Joined/LevelUp/Button_Close");

			// Buffs: a point bought with 100 of the guild's points, the first buff raised with it, then reset.
			Play("tap Joined/Main/Contents/Tab_Buffs");
			UI_Guild_Main_Tab_Buffs buffs = Panels.Guild.transform.Find("Joined/Main/Buffs").GetComponent<UI_Guild_Main_Tab_Buffs>();
			Assert.True(buffs.gameObject.activeSelf);
			Assert.Equal(guild.GetGuildBuffCount(), Cells<UI_Guild_Main_Slot_Buff>("Joined/Main/Buffs/Scroll").Length);
			Play("tap Joined/Main/Buffs/Button_BuyBuffPoint");
			Confirm();
			Await(() => guild.GetMyGuildInfo().iBuffSkillPoint == 1);
			Assert.Equal(20, mine.Donate);
			// A buff's cell, tapped, shows its tooltip with the buff's text; the next tap (its level up) closes it.
			UI_Guild_Buff_Tooltip tooltip = Field<UI_Guild_Buff_Tooltip>(buffs, "_uiBuffTooltip");
			TapIn(Cells<UI_Guild_Main_Slot_Buff>("Joined/Main/Buffs/Scroll")[0]);
			Assert.True(tooltip.gameObject.activeSelf);
			Assert.Equal(guild.GetMyGuildBuffList()[0].GetDesc(0, true), Label(tooltip, "Label_Desc"));
			TapIn(Cells<UI_Guild_Main_Slot_Buff>("Joined/Main/Buffs/Scroll")[0], "Button_LevelUp");
			Assert.False(tooltip.gameObject.activeSelf);
			Await(() => guild.GetMyGuildBuffList()[0].iLevel == 1);
			Assert.Equal(1, mine.Buffs[guild.GetMyGuildBuffList()[0].iPID]);
			Assert.Equal(0, guild.GetMyGuildInfo().iBuffSkillPoint);
			// The tooltip tells the buff's value at its new level.
			TapIn(Cells<UI_Guild_Main_Slot_Buff>("Joined/Main/Buffs/Scroll")[0]);
			Assert.Equal("Light units' element bonus: +[FFFF24]2[FFFFFF]%", Label(tooltip, "Label_Desc"));
			TapIn(Cells<UI_Guild_Main_Slot_Buff>("Joined/Main/Buffs/Scroll")[0], "Button_LevelReset");
			Confirm();
			Await(() => guild.GetMyGuildBuffList()[0].iLevel == 0);
			Assert.Equal(0, guild.GetMyGuildInfo().iBuffSkillPoint);	// half of level 1 comes back, as the box says

			// The log tells of Ann's joining and Milo's leaving; the activity lists the members; each closes back to the settings.
			Play("tap Joined/Main/Button_Setting", "tap Joined/Setting/Button_Log");
			Await(() => joined.m_LogInfo.activeSelf);
			string log = string.Join("\n", Cells<UI_Guild_Log>("Joined/LogInfo/Scroll").Select(l => Label(l, "Label_Log")));
			Assert.Contains(a.NickName, log);
			Assert.Contains(m2.NickName, log);
			Play("tap Joined/LogInfo/Button_Close");
			Assert.True(joined.m_Setting.activeSelf && !joined.m_LogInfo.activeSelf);
			Play("tap Joined/Setting/Button_Activity");
			Await(() => joined.m_Activity.activeSelf);
			Assert.Equal(new[] { me.NickName, m1.NickName, a.NickName }.OrderBy(n => n), names("Joined/Activity/Scroll").OrderBy(n => n));
			Play("tap Joined/Activity/Button_Close");
			Assert.True(joined.m_Setting.activeSelf && !joined.m_Activity.activeSelf);

			// The guild is handed to Mona: the player is a member now.
			Back(1);
			Play("tap Joined/Main/Contents/Tab_Members");
			TapIn(member(m1.NickName));
			TapIn(member(m1.NickName), "Menu/Button_Entrust");
			Confirm();
			Await(() => !guild.IsGuildMaster() && guild.GetGuildNo() == mine.GuildNo);
			Assert.Equal(m1.UserID, mine.Master);

			// Another member's donation meanwhile: the guild opened again shows the day's donations, the player's and hers.
			mine.DonateToday += 10;
			Back(1);
			Play("tap Buttons/Guild");
			Await(() => Label(joined.m_Main, "Label_TodayContribution").EndsWith(" 130"));
			// A member's tap on the guild's level up is refused: only the master may.
			Play("tap Joined/Main/Button_LevelUp");
			Assert.Contains("Only the guild master can do that.", Toasts());

			// The member plays stage 1-1 (given up): back in the lobby, the guild panel still shows the guild.
			Play("tap Guild/Button_Close", "tap Buttons/Adventure", "tap Stage1", "tap UIStageInfo_Popup/Button_Start", "tap DeckSetting/Button_Auto", "tap DeckSetting/Button_Start");
			Boot.Run(900, () => Boot.Loaded.LastOrDefault() == "SR_Game" && MonoSingleton<StageManager>.instance.bBattle, true);
			Play("tap Button_Pause", "tap Button_GiveUp");
			Boot.Run(900, () => Boot.Loaded.Last() == "SR_Lobby" && SR_SceneManager.instance.IsOnComplete(), true);
			Play("tap Buttons/Guild");
			Await(() => Panels.CheckPanelActive(PanelManager.EPANEL.GUILD) && Panels.Guild.m_Guild_Joined.activeSelf);
			Assert.Equal(mine.Name, Label(Panels.Guild.m_Guild_Joined.m_Main, "Label_GuildName"));

			// The member opens the war ladder from the lobby and comes back: the player is still in the guild.
			Play("tap Guild/Button_Close", "tap Buttons/War");
			// Its match request goes out after the list: the back key does nothing while a request is in flight.
			Await(() => Panels.CheckPanelActive(PanelManager.EPANEL.SUMMONBATTLE) && NetGS.instance.m_NetMsgList.Count == 0);
			Back(1);
			Assert.Equal(mine.GuildNo, guild.GetGuildNo());
			Play("tap Buttons/Guild");
			Await(() => Panels.CheckPanelActive(PanelManager.EPANEL.GUILD) && Panels.Guild.m_Guild_Joined.activeSelf);
			Assert.Equal(mine.Name, Label(Panels.Guild.m_Guild_Joined.m_Main, "Label_GuildName"));
			Assert.Empty(logs.errors);
		}
	}
}
