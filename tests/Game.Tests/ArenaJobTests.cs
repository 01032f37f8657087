using System;
using System.Collections.Generic;
using System.Linq;
using BrivaFen;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Jobs 34-38 (issue 21): the arena, the friend match, the war ladder, the raid and the explore dispatch, from the lobby
// through their panels, the start request of UI_DeckSetting.GameStart, the loading scene and the battle, and back to the
// lobby through ResultManager. Until the deck panel's view is in, each mode is started by the calls OpenDeck and
// GameStart make for it (the mode and stage, the deck type, a deck of the player's units and the start request).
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

	// A deck of the player's first three units, as the deck panel makes it when they are tapped in.
	static Info_Deck.CDeck UnitDeck(Servers.Player player)
	{
		return new Info_Deck.CDeck(player.Cards.Where(c => c.byCharType == 0).Take(3).Select(c => new DeckSlot(c.lCard_UID, (byte)Def.EDECKSLOT_TYPE.CARD)).ToList());
	}

	// What OpenDeck and GameStart do for a mode with a deck of the player's units: the start request goes out, and its
	// reply takes the game through the loading scene into the battle.
	static void StartBattle(Servers.Player player, Info_Map.EGAME_MODE_TYPE mode, int stagePID, Action<byte, List<DeckSlot>> send)
	{
		Info_Manager im = Info_Manager.instance;
		im.Map.SetGameMode(mode);
		MonoSingleton<StageManager>.instance.SetCurrentStageID(mode, stagePID);
		byte deckType = im.Deck.GetDeckType(mode);
		im.Deck.SetDeckType(deckType);
		Info_Deck.CDeck deck = UnitDeck(player);
		im.Deck.SetDeck(deckType, deck.GetPacketData());
		send(deckType, deck.GetPacketData_ImportSummoner());
		MonoSingleton<StageManager>.instance.SetCurrentDeckType(deckType);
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

	// Job 34: the arena shows the player's points and the opponents the game server matched; the first is fought (its
	// deck played by the stage) and given up, which Arena_Finish records as a loss: ten points fewer, a try used, the
	// record in the battle record. That was the last try: the next fight is refused with a toast.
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

		SArenaMatchUser foe = Info_Manager.instance.Arena.GetMatchUserData(4)[0].sMatchUser;
		Assert.Contains(foe.strName, ArenaUsers().Select(u => Label(u, "Label_UserName")));
		Info_Manager.instance.Card.MatchUserUID = foe.lUser_UID;
		Info_Manager.instance.Arena.isArenaDeckAtk = true;
		Info_Manager.instance.Arena.SetMatchUserData(ref foe);
		StartBattle(player, Info_Map.EGAME_MODE_TYPE.ARENA, 101, (deckType, slots) =>
		{
			Info_Manager.instance.Arena.PopMatchUserData(foe.lUser_UID);
			Singleton<NetManager_GS>.instance.Send_Req_Arena_Start(foe.lUser_UID, deckType, slots);
		});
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

	// Job 37: the raid shows the boss of the game server's raid and the tries left; the last try is fought against the
	// boss until its time is over, Raid_Finish records the damage dealt, the result panel shows it, and the lobby comes
	// back on the raid, where the deck is refused for want of tries.
	[Fact]
	public void RaidIsFoughtToItsTimeAndItsDamageRecorded()
	{
		Servers.Player player = EnterLobby(p =>
		{
			p.Exp = 9600;
			p.RaidTry = 1;
		});
		Button(UI_HomeButton.eHOMEBUTTON.AKA_RAID).OnClick_Home();
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.RAID), true);
		UI_Raid_Panel raid = Panels.Raid;
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.RAID));
		Assert.Equal("1", Label(raid, "Label_TryAmount"));
		Assert.Equal(Info_Manager.instance.String.GetString(Info_Manager.instance.Map.GetStageInfo(Info_Map.EGAME_MODE_TYPE.RAID, 1).StageNameKey), Label(raid, "Label_BossName"));

		int raidPID = Info_Manager.instance.Raid.iCurRaidPID;
		StartBattle(player, Info_Map.EGAME_MODE_TYPE.RAID, raidPID, (deckType, slots) => Singleton<NetManager_GS>.instance.Send_Req_Raid_Start(raidPID, deckType, slots));
		Assert.Equal(0, player.RaidTry);
		Assert.Contains(MonoSingleton<CharManager>.instance.listLiveMonster, c => c.Info.PID == 2005);
		PlayToResult<Panel_RaidResult>(panel => Assert.Equal(Util.ConvNumberToStringWithComma(player.RaidBestDamage), Label(panel, "Label_CurrScore")));
		Assert.False(player.InGame);

		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.RAID), true);
		raid = Panels.Raid;
		Assert.Equal("0", Label(raid, "Label_TryAmount"));
		Assert.Equal(player.RaidBestDamage.ToString(), Label(raid, "Label_Damage"));
		raid.OnClickDeck();
		Boot.Run(5);
		Assert.Contains(Info_Manager.instance.String.GetString("NetworkMsg39"), Toasts());
		Assert.False(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));
	}

	// The yes button of the message box on top, clicked.
	static void ClickYes()
	{
		UI_MsgBox box = Object.FindObjectsOfType<UI_MsgBox>().Last(b => b.gameObject.activeInHierarchy);
		UIButton ok = Field<UIButton>(Field<object>(box, "Button_Yes"), "uiBtn");
		UICamera.Notify(ok.gameObject, "OnClick", null);
	}

	static void ClickTile(int step)
	{
		UICamera.Notify(Panels.SummonersBattle.transform.Find("Scroll/Board/Tiles/" + step).gameObject, "OnClick", null);
	}

	// Job 36: the war ladder stands on the tile of a battle won before, its summoner hurt there; the tile's click takes
	// the reward with War_Reward, moves on and has the next opponent matched with War_MatchUser. That battle starts with
	// War_Start (the summoner at the HP it kept), is given up, and War_Finish keeps the HP for the ladder. The day's reset
	// takes the ladder back to its start; a second reset is refused.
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
		Button(UI_HomeButton.eHOMEBUTTON.SUMMONERSWAR).OnClick_Home();
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.SUMMONBATTLE), true);
		Assert.Equal(1, Info_SummonersWar.byMyWarMatch_Step);
		Assert.Equal(1, Info_SummonersWar.byWarResetCnt);
		int gold = player.Gold;

		ClickTile(1);
		Boot.Run(300, () => Info_SummonersWar.byMyWarMatch_Step == 2 && Info_Manager.instance.SummonersWar.GetMatchUserUID() > 0, true);
		Assert.Equal(2, player.WarStep);
		Assert.Equal(gold + 1000, Info_Manager.instance.User.sUser.Gold);
		SWarMatchUser foe = Info_Manager.instance.SummonersWar.GetMatchUserData();
		Assert.Equal(player.WarOpponent, foe.lUser_UID);
		Assert.True(foe.lstWarMatchChar.Count > 1);

		StartBattle(player, Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR, Info_SummonersWar.byMyWarMatch_Step / 2 + 1, (deckType, slots) => Singleton<NetManager_GS>.instance.Send_Req_War_Start(foe.lUser_UID, deckType, slots));
		Assert.Equal(123, MonoSingleton<CharManager>.instance.Get_Summoner_Char().GetHP());
		GiveUp();
		Assert.Equal(123, player.WarStates[summonerUID].iHP);
		Assert.Equal(2, player.WarStep);

		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.SUMMONBATTLE), true);
		UI_SummonersBattle war = Panels.SummonersBattle;
		war.OnReset();
		Boot.Run(5);
		ClickYes();
		Boot.Run(300, () => Info_SummonersWar.byMyWarMatch_Step == 0, true);
		Assert.Equal(0, player.WarStep);
		Assert.Empty(player.WarStates);
		Assert.Equal(0, Info_SummonersWar.byWarResetCnt);
		war.OnReset();
		Boot.Run(5);
		Assert.Contains(Info_Manager.instance.String.GetString("Toast76"), Toasts());
	}

	// Job 35: a friend match against a friend's deck (the fight button of the friend's info popup names the friend),
	// started with Friend_Arena_Start, played against the friend's cards and given up; no finish request goes out and the
	// lobby comes back on the friends. A match against someone who is not a friend is refused and the lobby stays.
	[Fact]
	public void FriendMatchIsFoughtAgainstTheFriendsDeck()
	{
		Servers.Player friend = Servers.GameServer.AddPlayer("friend_" + Guid.NewGuid().ToString("N"), "Buddy");
		Servers.Player stranger = Servers.GameServer.AddPlayer("stranger_" + Guid.NewGuid().ToString("N"), "Stranger");
		Servers.Player player = EnterLobby(p =>
		{
			p.Friends.Add(friend.UserID);
			friend.Friends.Add(p.UserID);
		});
		Assert.True(Info_Manager.instance.Friend.ContainMyFriend(friend.UserNo));

		UI_Friend_InfoPopup.lMatchFriendNum = stranger.UserNo;
		Singleton<NetManager_GS>.instance.Send_Req_Friend_Arena_Start(UI_Friend_InfoPopup.lMatchFriendNum);
		Boot.Run(300, () => Object.FindObjectsOfType<UI_MsgBox>().Any(b => b.gameObject.activeInHierarchy), true);
		Assert.Contains(Object.FindObjectsOfType<UI_MsgBox>(), b => b.gameObject.activeInHierarchy);
		Boot.Run(30);
		Assert.Equal("SR_Lobby", Boot.Loaded.Last());
		Object.FindObjectsOfType<UI_MsgBox>().Single(b => b.gameObject.activeInHierarchy).CallCloseEvent();

		UI_Friend_InfoPopup.lMatchFriendNum = friend.UserNo;
		StartBattle(player, Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH, 102, (deckType, slots) => Singleton<NetManager_GS>.instance.Send_Req_Friend_Arena_Start(UI_Friend_InfoPopup.lMatchFriendNum));
		Assert.Equal(friend.Cards.Count(c => c.IsInDeck(friend.DeckNo)), Info_Manager.instance.Card.lst_MatchDeckSlot.Count);
		Assert.True(MonoSingleton<CharManager>.instance.listLiveMonster.Count > 0);
		GiveUp();
		Assert.False(player.InGame);
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.FRIEND), true);
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.FRIEND));
	}

	// Job 38: the explore button asks for level 35, which the level table (up to 30) gives no one: it only says so, and
	// the panel is opened by the button's own call. A deck is dispatched to dig gold for an hour (Explore_Farm_Start, as
	// the explore popup and the deck start it), the dig site shows it; once its hour is over (the server's clock moved on)
	// the reopened site's slot is clicked and Explore_Farm_Reward brings the gold.
	[Fact]
	public void ExploreDispatchDigsAndIsCollected()
	{
		Servers.Player player = EnterLobby();
		Button(UI_HomeButton.eHOMEBUTTON.EXPLORE).OnClick_Home();
		Boot.Run(5);
		Assert.Contains(string.Format(Info_Manager.instance.String.GetString("Popup45"), 35), Toasts());
		Assert.False(Panels.CheckPanelActive(PanelManager.EPANEL.EXPLORE));

		Panels.OpenPanel(PanelManager.EPANEL.EXPLORE);
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.EXPLORE), true);
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.EXPLORE));
		Info_Explore explore = Info_Manager.instance.Explore;
		Assert.Equal(0, explore.GetNowDiscoverCount());

		explore.SetRegDiscoverSlot(0);
		explore.SetRegDiscoverType((byte)Info_Explore.EDISCOVER_TYPE.EGOLD);
		explore.SetRegDiscoverTime(1);
		explore.SetRegExploreModify(false);
		Info_Manager.instance.Map.SetGameMode(Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM);
		List<DeckSlot> sent = UnitDeck(player).GetPacketData();
		Singleton<NetManager_GS>.instance.Send_Req_Explore_Farm_Start(0, explore.GetRegExploreModify(), explore.GetRegDiscoverType(), explore.GetRegDiscoverTime(), (byte)(explore.GetRegDiscoverSlot() + 15), sent);
		Boot.Run(300, () => explore.GetNowDiscoverCount() == 1, true);
		Assert.True(explore.ContainDiscoverInfo(0));
		Assert.True(sent.Count > 1);
		Assert.Equal(sent.Count, explore.GetDiscoverInfo(0)[0].lstFarmMatchChar.Count);

		player.Explores[0][1] = Servers.GameServer.Now - 1;
		int gold = player.Gold;
		Panels.OpenPanel(PanelManager.EPANEL.EXPLORE);
		Boot.Run(300, () => !Singleton<NetManager_GS>.instance.isPacketSend, true);
		Panels.Explore.script_Main.OnClickDiscover();
		Boot.Run(5);
		UI_Explore_Excavation_Slot slot = Panels.Explore.GetComponentsInChildren<UI_Explore_Excavation_Slot>().First(x => x.transform.parent.name == "Pos0");
		UICamera.Notify(slot.gameObject, "OnClick", null);
		Boot.Run(300, () => explore.GetNowDiscoverCount() == 0, true);
		Assert.Equal(gold + 500, player.Gold);
		Assert.Equal(player.Gold, Info_Manager.instance.User.sUser.Gold);
		Assert.Empty(player.Explores);
	}
}
