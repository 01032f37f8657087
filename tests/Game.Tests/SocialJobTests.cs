using System;
using System.Linq;
using BrivaFen;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Jobs 26-29 (issue 20): rankings, friends, guild and chat, each from the lobby through the home's buttons and the
// panels' own handlers, against the servers.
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

	static void Click(UI_HomeButton.eHOMEBUTTON type)
	{
		Button(type).OnClick_Home();
	}

	// Waits for the game server's reply that makes the condition true.
	static void Await(Func<bool> until)
	{
		Boot.Run(300, until, true);
		Assert.True(until());
		Boot.Run(2);
	}

	// Job 26: the home's rank button opens the arena ranking once its list is in, the player's own line among the others
	// in order; the raid tab asks for its list and shows it; closing the panel drops the lists.
	[Fact]
	public void RankTabsShowTheListsWithMyRank()
	{
		Servers.Player rival = null;
		Servers.Player me = EnterLobby(p =>
		{
			p.ArenaScore = 800000;
			p.RaidBestDamage = 7000000;
			rival = Other("Rival");
			rival.ArenaScore = 900000;
			rival.RaidBestDamage = 6000000;
		});
		Info_Rank ranks = Info_Manager.instance.Rank;

		using (CaughtLogs logs = new CaughtLogs())
		{
			Click(UI_HomeButton.eHOMEBUTTON.RANK);
			Await(() => Panels.CheckPanelActive(PanelManager.EPANEL.RANK));
			Assert.Equal(new[] { rival.NickName, me.NickName }, ranks.GetRankList(ERANK_TYPE.ARENA).Take(2).Select(r => r.strName));
			UI_Rank[] cells = Panels.Rank.transform.Find("Scroll").GetComponentsInChildren<UI_Rank>();
			Assert.Equal(new[] { rival.NickName, me.NickName }, cells.Take(2).Select(c => Label(c, "Label_Name")));
			Assert.Equal("800000", Label(cells[1], "Label_Value"));

			Panels.Rank.OnRaidPersonRank();
			Await(() => ranks.IsContainedData(ERANK_TYPE.RAID));
			Assert.Equal(me.NickName, ranks.GetRankList(ERANK_TYPE.RAID)[0].strName);
			cells = Panels.Rank.transform.Find("Scroll").GetComponentsInChildren<UI_Rank>();
			Assert.Equal(new[] { me.NickName, rival.NickName }, cells.Take(2).Select(c => Label(c, "Label_Name")));
			Assert.Equal("7000000", Label(cells[0], "Label_Value"));

			Assert.True(Panels.EscCloseEvent());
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

	static void ClickRow(string list, string name, string button)
	{
		UICamera.Notify(Rows(list).Single(r => Label(r, "Label_ID") == name).transform.Find(button).gameObject, "OnClick", null);
	}

	static void Tab(string button)
	{
		Panels.Friend.OnTabButton(Panels.Friend.transform.Find("Button_TabList/" + button).gameObject);
	}

	// Job 27: a level 26 player opens the friends: two friends, one with a stamina gift to collect, then a gift to each;
	// the requests tab accepts one and refuses the other; the search tab shows recommendations, finds a player by name
	// and asks them; an unknown name gets the game server's refusal; a friend is removed from their info popup.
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
			}
			p.StaminaGifts.Add(a.UserNo);
			foreach (Servers.Player f in new[] { c, d })
			{
				p.FriendRequests.Add(f.UserID);
				f.SentRequests.Add(p.UserID);
			}
		});
		Info_Friend friends = Info_Manager.instance.Friend;

		using (CaughtLogs logs = new CaughtLogs())
		{
			Click(UI_HomeButton.eHOMEBUTTON.FRIEND);
			Boot.Run(5);
			Assert.Equal(PanelManager.EPANEL.FRIEND, Panels.GetNowPanel());
			Assert.Equal(new[] { a.NickName, b.NickName }, Names("Friend_Tab/List"));

			// A's gift is collected from A's row (its first button while a gift can be sent too), then one is sent to each.
			ClickRow("Friend_Tab/List", a.NickName, "Button_Slot_1");
			Await(() => Info_Manager.instance.User.sUser.Stamina == 55);
			Assert.Equal(55, me.Stamina);
			Assert.Equal(0, friends.GetMyFriend(a.UserNo).byLastRecvTime);
			Panels.Friend.OnAllSend();
			Await(() => friends.GetMyFriend(b.UserNo).byLastSendTime == 0);
			Assert.Equal(0, friends.GetMyFriend(a.UserNo).byLastSendTime);
			Assert.Contains(me.UserNo, a.StaminaGifts);
			Assert.Contains(me.UserNo, b.StaminaGifts);
			Assert.False(Rows("Friend_Tab/List")[0].transform.Find("Button_Slot_2").gameObject.activeSelf);

			// The requests to me: C accepted, D refused.
			Tab("Button_Accept");
			Await(() => friends.GetAcceptListCount() == 2);
			Assert.Equal(new[] { c.NickName, d.NickName }, Names("Friend_Tab/List"));
			ClickRow("Friend_Tab/List", c.NickName, "Button_Slot_1");
			Await(() => friends.ContainMyFriend(c.UserNo));
			ClickRow("Friend_Tab/List", d.NickName, "Button_Slot_2");
			Await(() => friends.GetAcceptListCount() == 0);
			Assert.Contains(c.UserID, me.Friends);
			Assert.Contains(me.UserID, c.Friends);
			Assert.DoesNotContain(d.UserID, me.Friends);
			Assert.Empty(me.FriendRequests);
			Assert.Empty(d.SentRequests);
			Assert.Empty(Names("Friend_Tab/List"));

			// Recommendations leave out friends; E is found by name and asked.
			Tab("Button_Search");
			Await(() => friends.lstRecommendFriend.Count > 0);
			Assert.DoesNotContain(friends.lstRecommendFriend, f => f.lUserNo == a.UserNo || f.lUserNo == c.UserNo);
			Assert.Equal(friends.lstRecommendFriend.Take(3).Select(f => f.strUserName), Names("Search_Tab/SearchList"));
			UIInput input = Panels.Friend.transform.Find("Search_Tab/Input_ID/Input_Text").GetComponent<UIInput>();
			input.value = e.NickName;
			Panels.Friend.SearchFriend(input.gameObject);
			Await(() => Names("Search_Tab/SearchList").SequenceEqual(new[] { e.NickName }));
			ClickRow("Search_Tab/SearchList", e.NickName, "Button_Slot_2");
			Await(() => friends.ContainRequestFriend(e.UserNo));
			Assert.Contains(e.UserID, me.SentRequests);
			Assert.Contains(me.UserID, e.FriendRequests);
			Assert.Empty(logs.errors);

			// Nobody has that name: the game server refuses and the box says so.
			input.value = "Nobody";
			Panels.Friend.SearchFriend(input.gameObject);
			Await(() => Toasts().Contains(Info_Manager.instance.String.GetString("NetworkMsg187")));

			// A is removed from A's info popup.
			Tab("Button_Friend");
			Boot.Run(300, () => Names("Friend_Tab/List").Contains(a.NickName), true);
			Rows("Friend_Tab/List").Single(r => Label(r, "Label_ID") == a.NickName).OpenFriendInfo();
			Assert.True(Panels.Friend.script_FriendInfoPopup.gameObject.activeSelf);
			Panels.Friend.script_FriendInfoPopup.OnDeleteFriend();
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

	// Job 29: the chat server login follows the game login; a line sent from the chat panel comes back from the chat
	// server with its forbidden word masked; a second line within the flood limit stays in the input with a warning and goes
	// once the limit is past; the channel changes (one out of range gets its toast); a server notice rolls and joins the chat.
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
			Click(UI_HomeButton.eHOMEBUTTON.CHAT);
			Boot.Run(5);
			UI_ChatManager chat = Panels.Chat;
			UITextList lines = Field<UITextList>(chat, "ChatTextList");
			UIInput input = Field<UIInput>(chat, "InputChatText");
			Func<string, bool> shown = text => Enumerable.Range(0, lines.GetTotalLines()).Any(i => lines.GetLine(i).Contains(text));
			string from = "[FF0000]" + me.NickName + "[FF0000] : [FFFFFF]";

			// The flood limit counts from the lobby's load too.
			Boot.Run(100);
			input.value = "hello badword there";
			chat.OnSubmitInputChat();
			Assert.Equal(string.Empty, input.value);
			Await(() => shown(from + "hello ******* there"));
			Assert.False(shown("badword"));
			input.value = "again";
			chat.OnSubmitInputChat();
			Assert.Equal("again", input.value);
			Assert.True(shown("[A0A0A0]"));
			Boot.Run(100);
			chat.OnSubmitInputChat();
			Await(() => shown(from + "again"));

			UIInput channel = Field<UIInput>(chat, "Input_ChannelNo");
			channel.value = "3";
			chat.OnSubmitInputChannelNo();
			Await(() => NetManager_GS.instance.m_iChannel == 3);
			Assert.Equal(Info_Manager.instance.String.GetString("Login12") + " 3", Field<UILabel>(chat, "Label_Channel").text);
			Assert.True(shown("Channel3"));
			channel.value = "99";
			chat.OnSubmitInputChannelNo();
			Boot.Run(5);
			Assert.Contains(string.Format(Info_Manager.instance.String.GetString("Toast22"), 1, Servers.ChatServer.MaxChannel), Toasts());
			Assert.Equal(3, NetManager_GS.instance.m_iChannel);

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

	// Answers yes (or OK) on the message box asking.
	static void Confirm()
	{
		UI_MsgBox box = Object.FindObjectsOfType<UI_MsgBox>().Single(b => b.gameObject.activeInHierarchy);
		foreach (string button in new[] { "Button_Yes", "Button_OK" })
		{
			UIButton yes = Field<UIButton>(Field<object>(box, button), "uiBtn");
			if (yes.gameObject.activeSelf)
			{
				UICamera.Notify(yes.gameObject, "OnClick", null);
				return;
			}
		}
	}

	// Job 28, without a guild: the guild list, a search, a request to a guild that takes members by permission, a free join
	// and quitting it, a name too long, then a guild of one's own, disbanded.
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
		});
		Info_Guild guild = Info_Manager.instance.Guild;

		using (CaughtLogs logs = new CaughtLogs())
		{
			Click(UI_HomeButton.eHOMEBUTTON.GUILD);
			Await(() => Panels.CheckPanelActive(PanelManager.EPANEL.GUILD));
			UI_Guild_Joinable joinable = Panels.Guild.m_Guild_JoinAble;
			Assert.True(joinable.activeSelf);
			Assert.Equal(guild.GetGuildList(0).Select(g => g.strGuildName), GuildItems("Joinable/List/Scroll"));
			Assert.Contains(open.Name, GuildItems("Joinable/List/Scroll"));
			Assert.Contains(strict.Name, GuildItems("Joinable/List/Scroll"));

			// The search finds the guild that asks the master; the request waits for the answer.
			joinable.OnClickTab(Panels.Guild.transform.Find("Joinable/Tabs/Tab_2").gameObject);
			GuildInput("Joinable/Search/Input").value = strict.Name;
			joinable.mGuildSearch.OnSearch();
			Await(() => GuildItems("Joinable/Search/Scroll").SequenceEqual(new[] { strict.Name }));
			Panels.Guild.transform.Find("Joinable/Search/Scroll").GetComponentInChildren<UI_Guild_ListItem>().OnClickRequest();
			Await(() => Toasts().Contains(Info_Manager.instance.String.GetString("Guild8")));
			Assert.Contains(me.UserID, strict.Waiting);
			Assert.Equal(0, guild.GetGuildNo());

			// The open guild takes the player at once; the main tab shows it; quitting goes back to the list.
			GuildInput("Joinable/Search/Input").value = open.Name;
			joinable.mGuildSearch.OnSearch();
			Await(() => GuildItems("Joinable/Search/Scroll").SequenceEqual(new[] { open.Name }));
			Panels.Guild.transform.Find("Joinable/Search/Scroll").GetComponentInChildren<UI_Guild_ListItem>().OnClickRequest();
			Await(() => Panels.Guild.m_Guild_Joined.activeSelf);
			Assert.Equal(open.GuildNo, guild.GetGuildNo());
			Assert.Equal(open.GuildNo, me.GuildNo);
			Assert.Equal(open.Name, Label(Panels.Guild.m_Guild_Joined.m_Main, "Label_GuildName"));
			Assert.False(guild.IsGuildMaster());
			Panels.Guild.m_Guild_Joined.m_Main.OnClickGuildOut();
			Confirm();
			Await(() => joinable.activeSelf && guild.GetGuildNo() == 0);
			Assert.DoesNotContain(me.UserID, open.Members);
			Assert.Equal(0, me.GuildNo);

			// A name of 15 letters is refused by the create tab; a good one makes the player its master.
			joinable.OnClickTab(Panels.Guild.transform.Find("Joinable/Tabs/Tab_1").gameObject);
			UIInput name = GuildInput("Joinable/Create/Input");
			name.value = "FifteenLetters!";
			joinable.mGuildCreate.OnChange();
			joinable.mGuildCreate.OnCreate();
			Boot.Run(2);
			Assert.Contains(Info_Manager.instance.String.GetString("SummonerSelect5"), Toasts());
			Assert.Equal(0, me.GuildNo);
			name.value = "Mine" + tag;
			joinable.mGuildCreate.OnChange();
			joinable.mGuildCreate.OnCreate();
			Await(() => Panels.Guild.m_Guild_Joined.activeSelf && guild.GetGuildNo() != 0);
			Assert.Equal(me.GuildNo, guild.GetGuildNo());
			Assert.True(guild.IsGuildMaster());
			Assert.Equal("Mine" + tag, Label(Panels.Guild.m_Guild_Joined.m_Main, "Label_GuildName"));
			Assert.Equal(300, me.Dia);
			Assert.Equal(300, Info_Manager.instance.User.sUser.Dia);
			Assert.Equal(100000, Info_Manager.instance.User.sUser.Gold);

			// Alone in it, the master disbands it from the settings.
			Panels.Guild.m_Guild_Joined.m_Main.OnClickGuildSetting();
			Panels.Guild.m_Guild_Joined.m_Setting.OnDisperse();
			Panels.Guild.m_Guild_Joined.m_Setting.OnClickDisperse();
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

	// Job 28, the master of a guild: its members, the settings (a notice with a forbidden word refused, then notice, join
	// type and level saved), the join requests (one accepted, one refused), a member kicked, a donation, the guild's level
	// up, a buff point bought, a buff raised and reset, the log, the activity list, and the guild handed to a member.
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
		});
		Info_Guild guild = Info_Manager.instance.Guild;
		Func<string, string[]> names = scroll => Cells<MonoBehaviour>(scroll).Where(c => c is UI_Guild_Main_Slot_Member || c is UI_Guild_MemberInfo).Select(c => Label(c, "Label_Name")).ToArray();

		using (CaughtLogs logs = new CaughtLogs())
		{
			Click(UI_HomeButton.eHOMEBUTTON.GUILD);
			Await(() => Panels.CheckPanelActive(PanelManager.EPANEL.GUILD) && Panels.Guild.m_Guild_Joined.activeSelf);
			UI_Guild_Joined joined = Panels.Guild.m_Guild_Joined;
			Assert.True(guild.IsGuildMaster());
			Assert.Equal(mine.Name, Label(joined.m_Main, "Label_GuildName"));
			Assert.Equal(new[] { me.NickName, m1.NickName, m2.NickName }, names("Joined/Main/Members/Scroll").Take(3));

			// Settings: a notice with a forbidden word is refused; then the notice, the join type and the level are saved.
			joined.m_Main.OnClickGuildSetting();
			Assert.True(joined.m_Setting.activeSelf);
			UIInput notice = Panels.Guild.transform.Find("Joined/Setting/Notice").GetComponent<UIInput>();
			notice.value = "no badword here";
			joined.m_Setting.OnClickSaveAndReturnToGuildMain();
			Assert.Contains(Info_Manager.instance.String.GetString("NetworkMsg334"), Toasts());
			notice.value = "Be kind";
			joined.m_Setting.SetGuildType(Panels.Guild.transform.Find("Joined/Setting/Type/Button_Right").gameObject);
			joined.m_Setting.SetRequireLevel(Panels.Guild.transform.Find("Joined/Setting/Level/Button_Right").gameObject);
			joined.m_Setting.OnClickSaveAndReturnToGuildMain();
			Await(() => guild.GetMyGuildInfo().sGuild.byJoinLimit_Level == 5 && guild.GetMyGuildInfo().sGuild.byJoinType == 1 && guild.GetMyGuildInfo().sGuild.strGuildNotice == "Be kind");
			Assert.Equal("Be kind", mine.Notice);
			Assert.Equal(1, mine.Settings[4]);
			Assert.Equal(5, mine.Settings[5]);
			Assert.True(joined.m_Main.activeSelf);

			// Join requests: Ann taken in, Bob turned away.
			joined.m_Main.OnClickGuildSetting();
			joined.m_Setting.OpenJoinRequest();
			Assert.Equal(new[] { a.NickName, b.NickName }, names("Joined/JoinRequest/Scroll"));
			Cells<UI_Guild_MemberInfo>("Joined/JoinRequest/Scroll")[0].OnClickAccept();
			Await(() => mine.Members.Contains(a.UserID));
			Cells<UI_Guild_MemberInfo>("Joined/JoinRequest/Scroll")[1].OnClickRefuse();
			Await(() => !mine.Waiting.Contains(b.UserID));
			Assert.Equal(mine.GuildNo, a.GuildNo);
			Assert.Equal(0, b.GuildNo);

			// Milo is kicked from his member line.
			joined.m_Setting.OnClickSaveAndReturnToGuildMain();
			Cells<UI_Guild_Main_Slot_Member>("Joined/Main/Members/Scroll").Single(c => Label(c, "Label_Name") == m2.NickName).OnClickKickOut();
			Confirm();
			Await(() => guild.GetGuildMember(m2.UserNo).lUserNo == 0);
			Assert.DoesNotContain(m2.UserID, mine.Members);
			Assert.Equal(0, m2.GuildNo);

			// The second donation grade (10,000 gold for 120 points), then the guild's level up for 1,000 points.
			joined.m_Main.OnClickDonation();
			Assert.True(joined.m_Donation.activeSelf);
			joined.m_Donation.OnClickDonation(Panels.Guild.transform.Find("Joined/Donation/Button_Donation_1").gameObject);
			Await(() => guild.GetMyGuildInfo().lGuildDonate == 1120);
			Assert.Equal(190000, me.Gold);
			Assert.Equal(190000, Info_Manager.instance.User.sUser.Gold);
			joined.m_Donation.CloseDonation();
			joined.m_Main.OnClickGuildLevelUp();
			Assert.True(joined.m_Levelup.activeSelf);
			Assert.Equal("1000", Label(joined.m_Levelup, "Label_NeedGuildPoint"));
			joined.m_Levelup.OnClickLevelUp();
			Await(() => guild.GetMyGuildInfo().sGuild.byLobby_Level == 2);
			Assert.Equal(2, mine.Levels[0]);
			Assert.Equal(120, mine.Donate);
			Assert.Contains(Info_Manager.instance.String.GetString("NetworkMsg345"), Toasts());
			joined.m_Levelup.CloseGuildLevelUp();

			// Buffs: a point bought with 100 of the guild's points, the first buff raised with it, then reset.
			Panels.Guild.transform.Find("Joined/Main/Contents/Tab_Buffs").GetComponent<UI_Guild_Main_Tab_Button>().SetSelected();
			UI_Guild_Main_Tab_Buffs buffs = Panels.Guild.transform.Find("Joined/Main/Buffs").GetComponent<UI_Guild_Main_Tab_Buffs>();
			Assert.True(buffs.gameObject.activeSelf);
			Assert.Equal(guild.GetGuildBuffCount(), Cells<UI_Guild_Main_Slot_Buff>("Joined/Main/Buffs/Scroll").Length);
			buffs.OnClickBuyBuffPoint();
			Confirm();
			Await(() => guild.GetMyGuildInfo().iBuffSkillPoint == 1);
			Assert.Equal(20, mine.Donate);
			Cells<UI_Guild_Main_Slot_Buff>("Joined/Main/Buffs/Scroll")[0].OnClickLevelUp();
			Await(() => guild.GetMyGuildBuffList()[0].iLevel == 1);
			Assert.Equal(1, mine.Buffs[guild.GetMyGuildBuffList()[0].iPID]);
			Assert.Equal(0, guild.GetMyGuildInfo().iBuffSkillPoint);
			Cells<UI_Guild_Main_Slot_Buff>("Joined/Main/Buffs/Scroll")[0].OnClickLevelReset();
			Confirm();
			Await(() => guild.GetMyGuildBuffList()[0].iLevel == 0);
			Assert.Equal(1, guild.GetMyGuildInfo().iBuffSkillPoint);

			// The log tells of Ann's joining and Milo's leaving; the activity lists the members.
			joined.m_Main.OnClickGuildSetting();
			joined.m_Setting.OpenGuildLog();
			Await(() => joined.m_LogInfo.activeSelf);
			string log = string.Join("\n", Cells<UI_Guild_Log>("Joined/LogInfo/Scroll").Select(l => Label(l, "Label_Log")));
			Assert.Contains(a.NickName, log);
			Assert.Contains(m2.NickName, log);
			joined.m_Setting.OpenActivity();
			Await(() => joined.m_Activity.activeSelf);
			Assert.Equal(new[] { me.NickName, m1.NickName, a.NickName }.OrderBy(n => n), names("Joined/Activity/Scroll").OrderBy(n => n));

			// The guild is handed to Mona: the player is a member now.
			joined.m_Setting.OnClickSaveAndReturnToGuildMain();
			Cells<UI_Guild_Main_Slot_Member>("Joined/Main/Members/Scroll").Single(c => Label(c, "Label_Name") == m1.NickName).OnClickEntrust();
			Confirm();
			Await(() => !guild.IsGuildMaster() && guild.GetGuildNo() == mine.GuildNo);
			Assert.Equal(m1.UserID, mine.Master);
			Assert.Empty(logs.errors);
		}
	}
}
