using System;
using System.Collections.Generic;
using System.Linq;
using BrivaFen;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Jobs 34-38 (issue 21) and the arena defence deck of job 19 (issue 18): the arena, the friend match, the war ladder,
// the raid and the explore dispatch, from the lobby through their panels' own buttons, the deck panel they open
// (UI_DeckSetting.OpenDeck), its start (OnClickStart and the mode's start request), the loading scene and the battle, and
// back to the lobby through ResultManager; the arena's and the raid's tries bought back with diamonds (Send_Req_VIP).
[Collection("Engine")]
public class ArenaJobTests : LobbyTests
{
	static PanelManager Panels
	{
		get { return MonoSingleton<PanelManager>.instance; }
	}

	static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(target);
	}

	// The deck panel a mode's button opened: the recommended cards put in by its auto button, then its start button; the
	// start request's reply takes the game through the loading scene into the battle.
	static void StartBattle()
	{
		Boot.Run(5);
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));
		Panels.DeckSetting.OnAutoSetting();
		Panels.DeckSetting.OnClickStart();
		Boot.Run(900, () => Boot.Loaded.LastOrDefault() == "SR_Game" && MonoSingleton<StageManager>.instance.bBattle, true);
		Assert.True(MonoSingleton<StageManager>.instance.bBattle);
		Assert.Equal("SR_Game", Boot.Loaded.LastOrDefault());
	}

	// A battle given up from the pause panel (its finish request sent), back in the lobby.
	static void GiveUp()
	{
		Boot.Run(300, () => MonoSingleton<StageManager>.instance.playingTime >= 1);
		Object.FindObjectOfType<UI_InGameUI_SysMenu>().OnClickPause();
		Object.FindObjectOfType<Panel_Pause>().OnClickToTown();
		Boot.Run(900, () => Boot.Loaded.Last() == "SR_Lobby" && SR_SceneManager.instance.IsOnComplete(), true);
		Assert.Equal("SR_Lobby", Boot.Loaded.Last());
	}

	static UI_ArenaUser[] ArenaUsers()
	{
		return Panels.Arena.GetComponentsInChildren<UI_ArenaUser>().Where(u => u.gameObject.activeSelf).ToArray();
	}

	// Job 34: the arena shows the player's points and the opponents the game server matched; the first one's fight button
	// opens the attack deck, whose start sends Arena_Start (its deck played by the stage); the battle is given up, which
	// Arena_Finish records as a loss: ten points fewer, a try used, the record in the battle record. That was the last
	// try: the next fight is refused with a toast, and the arena's recharge (confirmed in its box, VIP RESET_ARENA_TRY)
	// buys the tries back for diamonds.
	[Fact]
	public void ArenaMatchIsFoughtAndRecorded()
	{
		Servers.GameServer.AddPlayer("arena_foe_" + Guid.NewGuid().ToString("N"), "Foe A");
		Servers.GameServer.AddPlayer("arena_foe_" + Guid.NewGuid().ToString("N"), "Foe B");
		Servers.Player player = EnterLobby(p => p.ArenaTry = 1);
		Button(UI_HomeButton.eHOMEBUTTON.ARENA).OnClick_Home();
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.ARENA) && ArenaUsers().Length > 0, true);
		UI_ArenaManager arena = Panels.Arena;
		Assert.Equal("1000", Label(arena, "_uiUserRankInfo", "Label_Point"));
		Assert.Equal(1, Info_Manager.instance.Arena.ArenaCount);
		Assert.InRange(ArenaUsers().Length, 2, 3);

		UI_ArenaUser user = ArenaUsers()[0];
		SArenaMatchUser foe = Field<Info_Arena.SMatch>(user, "SmatchInfo").sMatchUser;
		Assert.Equal(foe.strName, Label(user, "Label_UserName"));
		user.OnFight();
		Boot.Run(5);
		Assert.Equal(Info_Manager.instance.String.GetString("Deck7"), Label(Panels.DeckSetting, "m_Button_Start"));
		StartBattle();
		Assert.Equal(0, player.ArenaTry);
		Assert.Equal(foe.lstMatchChar.Count, Info_Manager.instance.Card.lst_MatchDeckSlot.Count);
		Assert.True(MonoSingleton<CharManager>.instance.listLiveMonster.Count > 0);
		GiveUp();
		Assert.Equal(990, player.ArenaScore);
		Assert.Equal(foe.strName, player.ArenaRecords[0].szEnemyName);

		// The lobby comes back on the arena, with the points and tries of the finish.
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.ARENA) && Label(Panels.Arena, "_uiUserRankInfo", "Label_Point") == "990", true);
		arena = Panels.Arena;
		Assert.Equal("990", Label(arena, "_uiUserRankInfo", "Label_Point"));
		Assert.Equal(0, Info_Manager.instance.Arena.ArenaCount);
		arena.OnClickBattleRecord();
		Func<UI_Arena_BattleRecordItem> record = () => arena.script_BattleRecord.GetComponentsInChildren<UI_Arena_BattleRecordItem>().FirstOrDefault(r => Label(r, "Label_ID") != "");
		Boot.Run(300, () => record() != null, true);
		Assert.Equal(foe.strName, Label(record(), "Label_ID"));
		Assert.Equal("-10", Label(record(), "Label_DeltaRank"));

		ArenaUsers()[0].OnFight();
		Boot.Run(5);
		Assert.Contains(Info_Manager.instance.String.GetString("Toast74"), Toasts());
		Assert.False(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));

		int dia = player.Dia;
		arena.OnMatchRecharge();
		Boot.Run(5);
		ClickYes();
		Boot.Run(300, () => Info_Manager.instance.Arena.ArenaCount == 5, true);
		Assert.Equal(5, Info_Manager.instance.Arena.ArenaCount);
		Assert.Equal(5, player.ArenaTry);
		Assert.Equal(dia - 50, player.Dia);
		Assert.Equal(player.Dia, Info_Manager.instance.User.sUser.Dia);
		Assert.Equal(1, Info_Manager.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY));
	}

	// Job 19's defence deck: the arena's deck button opens the defence deck (its start labelled as a save); two units and
	// a spell tapped in from the card list and saved send Deck_Set, which keeps the units as the game server's defence deck; the reply
	// closes the deck panel back onto the arena and names the deck's summoner as the arena's defence summoner.
	[Fact]
	public void ArenaDefenceDeckIsSavedFromTheArena()
	{
		// The host's tap on that object: its name and its place among the shown objects of that name.
		string TapOn(GameObject go)
		{
			int n = 1;
			while (Program.Find(go.name + "[" + n + "]") != go)
			{
				Assert.NotNull(Program.Find(go.name + "[" + n + "]"));
				n++;
			}
			return "tap " + go.name + "[" + n + "]";
		}

		Servers.Player player = EnterLobby();
		Play("tap Buttons/Arena");
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.ARENA), true);
		Play("tap Button_DefenceDeck");
		UI_DeckSetting deck = Panels.DeckSetting;
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));
		Assert.Equal(Info_Manager.instance.String.GetString("Deck13"), Label(deck, "m_Button_Start"));
		Play("tap Button_Clear");
		UI_Setting_Card[] units = deck._CardList.GetComponentsInChildren<UI_Setting_Card>().Where(c => c.gameObject.activeInHierarchy && Field<Info_Deck.CDeckCard>(c, "card") != null && Field<Info_Deck.CDeckCard>(c, "card")._type == Def.EDECKSLOT_TYPE.CHAR).Take(2).ToArray();
		Assert.Equal(2, units.Length);
		UI_Setting_Card spell = deck._CardList.GetComponentsInChildren<UI_Setting_Card>().First(c => c.gameObject.activeInHierarchy && Field<Info_Deck.CDeckCard>(c, "card") != null && Field<Info_Deck.CDeckCard>(c, "card")._type == Def.EDECKSLOT_TYPE.SPELL);
		foreach (UI_Setting_Card card in units.Append(spell))
		{
			Play(TapOn(card.gameObject));
		}
		Play("tap Button_Start");
		Boot.Run(300, () => !Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING) && Panels.CheckPanelActive(PanelManager.EPANEL.ARENA), true);
		Assert.False(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.ARENA));
		long[] saved = units.Select(c => Field<Info_Deck.CDeckCard>(c, "card")._lUID).ToArray();
		Assert.Equal(saved.OrderBy(u => u), player.Cards.Where(c => c.byCharType == 0 && c.IsInDeck(Servers.Player.ArenaDefenceDeck)).Select(c => c.lCard_UID).OrderBy(u => u));
		Assert.Equal(player.SummonerPID, Panels.Arena.DeffenseSummonerPID);
		Assert.False(Singleton<NetManager_GS>.instance.isPacketSend);
	}

	// Plays the battle on at a quarter second a frame to its end, waits for the result panel of the finish reply, then takes
	// its home button back to the lobby.
	static void PlayToResult<T>(Action<T> check) where T : Panel_Result
	{
		UnityEngine.Engine.defaultDeltaTime = 0.25f;
		try
		{
			Boot.Run(1500, () => MonoSingleton<StageManager>.instance.isGameEnd);
		}
		finally
		{
			UnityEngine.Engine.defaultDeltaTime = 1f / 30f;
		}
		Boot.Run(600, () => Object.FindObjectOfType<T>() != null, true);
		T panel = Object.FindObjectOfType<T>();
		Assert.NotNull(panel);
		check(panel);
		UICamera.Notify(panel.transform.Find("Home").gameObject, "OnClick", null);
		Boot.Run(900, () => Boot.Loaded.Last() == "SR_Lobby" && SR_SceneManager.instance.IsOnComplete(), true);
		Assert.Equal("SR_Lobby", Boot.Loaded.Last());
	}

	// Job 37: the raid (the home's raid button) shows the boss of the game server's raid and the tries left; its deck
	// button opens the raid's deck, whose start sends Raid_Start with the last try; the boss summons its minions and casts
	// its spell, the player's units are tapped in as the mana comes in and fight until the battle is over, Raid_Finish
	// records the damage dealt, the result panel shows it, with no exception on the way, and the lobby comes back on the
	// raid, where the deck is refused for want of tries; the tries are bought back with diamonds (confirmed in its box,
	// VIP RESET_RAID_TRY).
	[Fact]
	public void RaidIsFoughtToItsTimeAndItsDamageRecorded()
	{
		Servers.Player player = EnterLobby(p =>
		{
			p.Exp = 9600;
			p.RaidTry = 1;
		});
		Play("tap Buttons/Raid");
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.RAID), true);
		UI_Raid_Panel raid = Panels.Raid;
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.RAID));
		Assert.Equal("1", Label(raid, "Label_TryAmount"));
		Assert.Equal(Info_Manager.instance.String.GetString(Info_Manager.instance.Map.GetStageInfo(Info_Map.EGAME_MODE_TYPE.RAID, 1).StageNameKey), Label(raid, "Label_BossName"));

		raid.OnClickDeck();
		StartBattle();
		Assert.Equal(0, player.RaidTry);
		Assert.Contains(MonoSingleton<CharManager>.instance.listLiveMonster, c => c.Info.PID == 2005);
		CharManager chars = MonoSingleton<CharManager>.instance;
		using (CaughtLogs logs = new CaughtLogs())
		{
			UnityEngine.Engine.defaultDeltaTime = 0.25f;
			try
			{
				Boot.Run(1500, () =>
				{
					foreach (UI_InGameUI_Card card in Object.FindObjectsOfType<UI_InGameUI_Card>().Where(c => !chars.listLivePlayer.Any(u => u.Info.PID == c.Get_CardPID())))
					{
						UICamera.Notify(card.gameObject, "OnClick", null);
					}
					return MonoSingleton<StageManager>.instance.isGameEnd;
				});
			}
			finally
			{
				UnityEngine.Engine.defaultDeltaTime = 1f / 30f;
			}
			PlayToResult<Panel_RaidResult>(panel => Assert.Equal(Util.ConvNumberToStringWithComma(player.RaidBestDamage), Label(panel, "Label_CurrScore")));
			Assert.DoesNotContain(logs.errors, e => e.Contains("Exception") || e.Contains("Index Error"));
		}
		Assert.True(player.RaidBestDamage > 0);
		Assert.False(player.InGame);

		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.RAID), true);
		raid = Panels.Raid;
		Assert.Equal("0", Label(raid, "Label_TryAmount"));
		Assert.Equal(player.RaidBestDamage.ToString(), Label(raid, "Label_Damage"));
		raid.OnClickDeck();
		Boot.Run(5);
		Assert.Contains(Info_Manager.instance.String.GetString("NetworkMsg39"), Toasts());
		Assert.False(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));

		int dia = player.Dia;
		raid.OnClickBuyResetCount();
		ClickYes();
		Boot.Run(300, () => Label(raid, "Label_TryAmount") == "3", true);
		Assert.Equal("3", Label(raid, "Label_TryAmount"));
		Assert.Equal(3, player.RaidTry);
		Assert.Equal(dia - 50, player.Dia);
		Assert.Equal(player.Dia, Info_Manager.instance.User.sUser.Dia);
	}

	// The yes button of the message box on top, clicked.
	static void ClickYes()
	{
		Boot.Run(5);
		UI_MsgBox box = Object.FindObjectsOfType<UI_MsgBox>().Last(b => b.gameObject.activeInHierarchy);
		UIButton ok = Field<UIButton>(Field<object>(box, "Button_Yes"), "uiBtn");
		UICamera.Notify(ok.gameObject, "OnClick", null);
	}

	static void ClickTile(int step)
	{
		UICamera.Notify(Panels.SummonersBattle.transform.Find("Scroll/Board/Tiles/" + step).gameObject, "OnClick", null);
	}

	// Job 36: the war ladder (the home's war button) stands on the tile of a battle won before, its summoner hurt there;
	// the tile's click takes the reward with War_Reward, moves on to the reward tile (its reward popup closed) and has the
	// next opponent matched with War_MatchUser; that tile's click moves on to the battle tile, whose match popup shows the
	// opponent's deck and its start opens the war deck (the summoner's HP shown). Its start sends War_Start (the summoner
	// at the HP it kept); the battle is fought to its end, War_Finish keeps the summoner's HP for the ladder and the result
	// panel goes back to the lobby, with no exception on the way. The day's reset takes the ladder back to its start; a
	// second reset is refused.
	[Fact]
	public void WarLadderRewardsMatchesFightsAndResets()
	{
		long summonerUID = 0;
		Servers.Player player = EnterLobby(p =>
		{
			p.Exp = 9600;
			p.WarStep = 1;
			p.WarCleared = true;
			summonerUID = p.Cards.First(c => c.iChar_PID == p.SummonerPID).lCard_UID;
			p.WarStates[summonerUID] = new SChar_State { lCard_UID = summonerUID, iHP = 123, iEnergy = 0 };
		});
		Play("tap Buttons/War");
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.SUMMONBATTLE), true);
		Assert.Equal(1, Info_SummonersWar.byMyWarMatch_Step);
		Assert.Equal(1, Info_SummonersWar.byWarResetCnt);
		int gold = player.Gold;

		ClickTile(1);
		UI_RewardInfo_Popup reward = null;
		Boot.Run(300, () => (reward = Object.FindObjectOfType<UI_RewardInfo_Popup>()) != null && reward.gameObject.activeSelf, true);
		Assert.Equal(2, Info_SummonersWar.byMyWarMatch_Step);
		Assert.Equal(2, player.WarStep);
		Assert.Equal(gold + 1000, Info_Manager.instance.User.sUser.Gold);
		reward.ClosePopup();
		Boot.Run(300, () => Info_Manager.instance.SummonersWar.GetMatchUserUID() > 0, true);
		SWarMatchUser foe = Info_Manager.instance.SummonersWar.GetMatchUserData();
		Assert.Equal(player.WarOpponent, foe.lUser_UID);
		Assert.True(foe.lstWarMatchChar.Count > 1);

		using (CaughtLogs logs = new CaughtLogs())
		{
			ClickTile(2);
			UI_MatchUserInfo match = MonoSingleton<UI_PopupManager>.instance.Popup_MatchUser;
			Boot.Run(300, () => match.gameObject.activeSelf);
			Assert.True(match.gameObject.activeSelf);
			Assert.Equal(foe.strName, Label(match, "Label_Name"));
			Assert.True(Field<UIButton>(match, "Button_Start").gameObject.activeSelf);
			match.OnGameStart();
			Boot.Run(5);
			Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));
			Assert.True(Field<GameObject>(Panels.DeckSetting, "summonerState").activeSelf);
			StartBattle();
			CharManager chars = MonoSingleton<CharManager>.instance;
			Char summoner = chars.Get_Summoner_Char();
			Assert.Equal(123, summoner.GetHP());
			UnityEngine.Engine.defaultDeltaTime = 0.25f;
			try
			{
				Boot.Run(1500, () =>
				{
					foreach (UI_InGameUI_Card card in Object.FindObjectsOfType<UI_InGameUI_Card>().Where(c => !chars.listLivePlayer.Any(u => u.Info.PID == c.Get_CardPID())))
					{
						UICamera.Notify(card.gameObject, "OnClick", null);
					}
					return MonoSingleton<StageManager>.instance.isGameEnd;
				});
			}
			finally
			{
				UnityEngine.Engine.defaultDeltaTime = 1f / 30f;
			}
			Assert.True(MonoSingleton<StageManager>.instance.isGameEnd);
			PlayToResult<Panel_DefaultResult>(panel => Assert.Equal(Math.Max(0, summoner.GetHP()), player.WarStates[summonerUID].iHP));
			Assert.DoesNotContain(logs.errors, e => e.Contains("Exception"));
		}
		Assert.False(player.InGame);
		Assert.Equal(2, player.WarStep);

		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.SUMMONBATTLE), true);
		UI_SummonersBattle war = Panels.SummonersBattle;
		war.OnReset();
		ClickYes();
		Boot.Run(300, () => Info_SummonersWar.byMyWarMatch_Step == 0, true);
		Assert.Equal(0, player.WarStep);
		Assert.Empty(player.WarStates);
		Assert.Equal(0, Info_SummonersWar.byWarResetCnt);
		war.OnReset();
		Boot.Run(5);
		Assert.Contains(Info_Manager.instance.String.GetString("Toast76"), Toasts());
	}

	// The info popup of a friend's row on the friends panel.
	static UI_Friend_InfoPopup FriendInfo(string name)
	{
		Enumerable.Range(0, 3).Select(i => Panels.Friend.transform.Find("Friend_Tab/List/UIFriend_" + i).GetComponent<UI_Friend>()).Single(r => r.gameObject.activeSelf && Label(r, "Label_ID") == name).OpenFriendInfo();
		Assert.True(Panels.Friend.script_FriendInfoPopup.gameObject.activeSelf);
		return Panels.Friend.script_FriendInfoPopup;
	}

	// Job 35: a friend match from the fight button of a friend's info popup, through the deck (the arena defence deck),
	// started with Friend_Arena_Start, played against the friend's cards and given up; no finish request goes out and the
	// lobby comes back on the friends. A friend who has since left the player's friends is refused by the game server
	// and the lobby stays.
	[Fact]
	public void FriendMatchIsFoughtAgainstTheFriendsDeck()
	{
		Servers.Player friend = Servers.GameServer.AddPlayer("friend_" + Guid.NewGuid().ToString("N"), "Buddy");
		Servers.Player gone = Servers.GameServer.AddPlayer("gone_" + Guid.NewGuid().ToString("N"), "Gone");
		Servers.Player player = EnterLobby(p =>
		{
			p.Exp = 16250;
			foreach (Servers.Player f in new[] { friend, gone })
			{
				p.Friends.Add(f.UserID);
				f.Friends.Add(p.UserID);
			}
		});
		Button(UI_HomeButton.eHOMEBUTTON.FRIEND).OnClick_Home();
		Boot.Run(5);
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.FRIEND));

		FriendInfo(friend.NickName).OnFight();
		StartBattle();
		Assert.Equal(friend.Cards.Count(c => c.IsInDeck(friend.DeckNo)), Info_Manager.instance.Card.lst_MatchDeckSlot.Count);
		Assert.True(MonoSingleton<CharManager>.instance.listLiveMonster.Count > 0);
		GiveUp();
		Assert.False(player.InGame);
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.FRIEND), true);
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.FRIEND));

		player.Friends.Remove(gone.UserID);
		gone.Friends.Remove(player.UserID);
		FriendInfo(gone.NickName).OnFight();
		Boot.Run(5);
		Panels.DeckSetting.OnClickStart();
		Boot.Run(300, () => Object.FindObjectsOfType<UI_MsgBox>().Any(b => b.gameObject.activeInHierarchy), true);
		Assert.Contains(Object.FindObjectsOfType<UI_MsgBox>(), b => b.gameObject.activeInHierarchy);
		Boot.Run(30);
		Assert.Equal("SR_Lobby", Boot.Loaded.Last());
	}

	// The dig site's first slot.
	static UI_Explore_Excavation_Slot Slot0()
	{
		return Panels.Explore.GetComponentsInChildren<UI_Explore_Excavation_Slot>().First(x => x.transform.parent.name == "Pos0");
	}

	// Job 38: the explore button asks for level 35, which the level table (up to 30) gives no one: its tap only says so,
	// and the panel is opened by the button's own call. The dig site button and its empty first slot open the explore
	// popup, where gold and an hour are tapped; the deck it opens sends its units with Explore_Farm_Start and the dig site
	// shows them; once the hour is over (the server's clock moved on) the reopened site's slot is tapped and
	// Explore_Farm_Reward brings the gold.
	[Fact]
	public void ExploreDispatchDigsAndIsCollected()
	{
		Servers.Player player = EnterLobby();
		// The first slot, tapped by its name ([n] where other slots of that name are shown before it).
		Action tapSlot0 = () =>
		{
			GameObject slot = Slot0().gameObject;
			int n = 1;
			while (Program.Find(slot.name + "[" + n + "]") != slot)
			{
				n++;
			}
			Play("tap " + slot.name + "[" + n + "]");
		};
		Play("tap Buttons/Explore");
		Assert.Contains(string.Format(Info_Manager.instance.String.GetString("Popup45"), 35), Toasts());
		Assert.False(Panels.CheckPanelActive(PanelManager.EPANEL.EXPLORE));

		Panels.OpenPanel(PanelManager.EPANEL.EXPLORE);
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.EXPLORE), true);
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.EXPLORE));
		Info_Explore explore = Info_Manager.instance.Explore;
		Assert.Equal(0, explore.GetNowDiscoverCount());

		Play("tap Explore_Main/Button_Discover");
		tapSlot0();
		Assert.True(Panels.Explore.script_Popup.gameObject.activeSelf);
		Play("tap Explore_Popup/Type/Button_Gold", "tap Explore_Popup/Time/Button_1Hour");
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));
		Assert.Equal(Info_Manager.instance.String.GetString("Deck13"), Label(Panels.DeckSetting, "m_Button_Start"));
		Play("tap DeckSetting/Button_Auto");
		List<DeckSlot> sent = Field<Info_Deck.CDeck>(Panels.DeckSetting, "curDeck").GetPacketData();
		Play("tap DeckSetting/Button_Start");
		Boot.Run(300, () => explore.GetNowDiscoverCount() == 1, true);
		Assert.True(explore.ContainDiscoverInfo(0));
		Assert.True(sent.Count > 1);
		Assert.Equal(sent.Count, explore.GetDiscoverInfo(0)[0].lstFarmMatchChar.Count);
		Assert.Equal((long)Info_Explore.EDISCOVER_TYPE.EGOLD, player.Explores[0][4]);

		player.Explores[0][1] = Servers.GameServer.Now - 1;
		int gold = player.Gold;
		Panels.OpenPanel(PanelManager.EPANEL.EXPLORE);
		Boot.Run(300, () => !Singleton<NetManager_GS>.instance.isPacketSend, true);
		tapSlot0();
		Boot.Run(300, () => explore.GetNowDiscoverCount() == 0, true);
		Assert.Equal(gold + 500, player.Gold);
		Assert.Equal(player.Gold, Info_Manager.instance.User.sUser.Gold);
		Assert.Empty(player.Explores);
	}
}
