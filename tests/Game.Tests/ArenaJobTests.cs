using System;
using System.Collections.Generic;
using System.Linq;
using BrivaFen;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The arena, its defence deck, the friend match, the war ladder,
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

	// The deck panel a mode's button opened: the recommended cards put in by its auto button (and the spell asked for, from
	// the card list), then its start button; the start request's reply takes the game through the loading scene into the
	// battle.
	static void StartBattle(int spellPID = 0)
	{
		Boot.Run(5);
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));
		Play("tap DeckSetting/Button_Auto");
		if (spellPID > 0)
		{
			Play(TapOn(Panels.DeckSetting._CardList.GetComponentsInChildren<UI_Setting_Card>().First(c => c.gameObject.activeInHierarchy && Field<Info_Deck.CDeckCard>(c, "card") != null && Field<Info_Deck.CDeckCard>(c, "card")._type == Def.EDECKSLOT_TYPE.SPELL && Field<Info_Deck.CDeckCard>(c, "card")._iPID == spellPID).gameObject));
		}
		Play("tap DeckSetting/Button_Start");
		Boot.Run(900, () => Boot.Loaded.LastOrDefault() == "SR_Game" && MonoSingleton<StageManager>.instance.bBattle, true);
		Assert.True(MonoSingleton<StageManager>.instance.bBattle);
		Assert.Equal("SR_Game", Boot.Loaded.LastOrDefault());
	}

	static UI_ArenaUser[] ArenaUsers()
	{
		return Panels.Arena.GetComponentsInChildren<UI_ArenaUser>().Where(u => u.gameObject.activeSelf).ToArray();
	}

	// The arena (the home's arena button) shows the player's points and the opponents the game server matched; the
	// first one's fight button opens the attack deck, whose four units tapped in and start send Arena_Start (its deck played
	// by the stage); both summoners summon by themselves and the battle is won (the foe's summoner falls), with no exception
	// on the way; Arena_Finish records the win (twenty points, a try used, the record in the battle record), the arena
	// result panel's Home goes back to the arena. Its reward list shows the player's tier and points, its three tabs list
	// each tier's first, daily and win rewards, each tab's scroll shown alone (the first tab's on opening, the tab last
	// chosen on opening again); it closes, as the back key does, and the next back key leaves the arena.
	// That was the last try: the next fight is refused with a toast, and the arena's recharge
	// (confirmed in its box, VIP RESET_ARENA_TRY) buys the tries back for diamonds.
	[Fact]
	public void ArenaMatchIsFoughtAndRecorded()
	{
		// The opponents are the two other players on the game server (players of the starting state).
		Servers.GameServer.ResetPlayers();
		Servers.GameServer.AddPlayer("arena_foe_" + Guid.NewGuid().ToString("N"), "Foe A");
		Servers.GameServer.AddPlayer("arena_foe_" + Guid.NewGuid().ToString("N"), "Foe B");
		Servers.Player player = EnterLobby(p => p.ArenaTry = 1);
		Play("tap Buttons/Arena");
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.ARENA) && ArenaUsers().Length > 0, true);
		UI_ArenaManager arena = Panels.Arena;
		Assert.Equal("1000", Label(arena, "_uiUserRankInfo", "Label_Point"));
		Assert.Equal(1, Info_Manager.instance.Arena.ArenaCount);
		Assert.InRange(ArenaUsers().Length, 2, 3);
		Assert.False(arena.script_BattleRecord.gameObject.activeSelf);

		UI_ArenaUser user = ArenaUsers()[0];
		SArenaMatchUser foe = Field<Info_Arena.SMatch>(user, "SmatchInfo").sMatchUser;
		Assert.Equal(foe.strName, Label(user, "Label_UserName"));
		Play(TapOn(user.transform.Find("Button_Fight").gameObject));
		Assert.Equal(Info_Manager.instance.String.GetString("Deck7"), Label(Panels.DeckSetting, "m_Button_Start"));
		// The attack deck: the four units, the archer and the mage first, tapped in from the card list.
		Play("tap DeckSetting/Button_Clear");
		foreach (int pid in new[] { 1002, 1003, 1004, 1001 })
		{
			Play(TapOn(Panels.DeckSetting._CardList.GetComponentsInChildren<UI_Setting_Card>().First(c => c.gameObject.activeInHierarchy && Field<Info_Deck.CDeckCard>(c, "card") != null && Field<Info_Deck.CDeckCard>(c, "card")._type == Def.EDECKSLOT_TYPE.CHAR && Field<Info_Deck.CDeckCard>(c, "card")._iPID == pid).gameObject));
		}
		Play("tap DeckSetting/Button_Start");
		Boot.Run(900, () => Boot.Loaded.LastOrDefault() == "SR_Game" && MonoSingleton<StageManager>.instance.bBattle, true);
		Assert.Equal(0, player.ArenaTry);
		Assert.Equal(foe.lstMatchChar.Count, Info_Manager.instance.Card.lst_MatchDeckSlot.Count);
		CharManager chars = MonoSingleton<CharManager>.instance;
		Char mine = chars.Get_Summoner_Char(), theirs = chars.Get_Monster_Summoner_Char();
		// The battle's rolls (targets, hits) from a fixed seed, so that each run plays the same battle.
		UnityEngine.Random.seed = 7;
		using (CaughtLogs logs = new CaughtLogs())
		{
			PlayToResult<Panel_ArenaResult>(panel => Assert.True(theirs.GetHP() <= 0 && mine.GetHP() > 0));
			Assert.DoesNotContain(logs.errors, e => e.Contains("Exception"));
		}
		Assert.Equal(1020, player.ArenaScore);
		Assert.Equal(1, player.ArenaRecords[0].byWin);
		Assert.Equal(foe.strName, player.ArenaRecords[0].szEnemyName);

		// The lobby comes back on the arena, with the points and tries of the finish.
		string points = player.ArenaScore.ToString();
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.ARENA) && Label(Panels.Arena, "_uiUserRankInfo", "Label_Point") == points, true);
		arena = Panels.Arena;
		Assert.Equal(points, Label(arena, "_uiUserRankInfo", "Label_Point"));
		Assert.Equal(0, Info_Manager.instance.Arena.ArenaCount);
		Play("tap Button_Record");
		Func<UI_Arena_BattleRecordItem> record = () => arena.script_BattleRecord.GetComponentsInChildren<UI_Arena_BattleRecordItem>().FirstOrDefault(r => Label(r, "Label_ID") != "");
		Boot.Run(300, () => record() != null, true);
		Assert.Equal(foe.strName, Label(record(), "Label_ID"));
		Play("tap Record/Button_Close");
		using (CaughtLogs logs = new CaughtLogs())
		{
			Play("tap Button_RewardList");
			UI_Arena_RewardList rewards = Field<UI_Arena_RewardList>(arena, "RewardList");
			List<Info_Reward.SArenaReward> tiers = Info_Manager.instance.Reward.ListArenaRewardData;
			Assert.Equal("Silver", Label(rewards, "Label_Rank"));
			Assert.Equal(points, Label(rewards, "Label_Point"));
			Assert.NotEqual("", Label(rewards, "Label_DayRewardTime"));
			UI_ArenaRank myRank = Field<UI_ArenaRank>(Field<UI_Arena_RewardItem>(rewards, "_MyRewardItem"), "rankRome");
			Assert.Equal(2, Field<UISprite[]>(myRank, "_Sprite_Rank_I").Count(i => i.gameObject.activeSelf));
			Func<string[]> shown = () => new[] { "FirstReward", "RankRewardList", "WinRewardList" }.Where(s => Field<UIScrollPanel>(rewards, s).gameObject.activeInHierarchy).ToArray();
			Assert.Equal(new[] { "FirstReward" }, shown());
			foreach ((string tab, string scroll, Func<Info_Reward.SArenaReward, Info_Reward.sArenaRewardItem[]> items) in new (string, string, Func<Info_Reward.SArenaReward, Info_Reward.sArenaRewardItem[]>)[] { ("Button_Tab_FirstReward", "FirstReward", t => t.FirstReward), ("Button_Tab_RewardList", "RankRewardList", t => t.DailyReward), ("Button_Tab_WinReward", "WinRewardList", t => t.WinReward) })
			{
				Play("tap " + tab);
				Assert.Equal(new[] { scroll }, shown());
				UI_Arena_RewardItem[] cells = Field<UIScrollPanel>(rewards, scroll).GetComponentsInChildren<UI_Arena_RewardItem>();
				Assert.Equal(tiers.Select(t => t.TearName), cells.Select(c => Label(c, "Label_Tear")));
				Assert.Equal(tiers.Select(t => string.Join(" ", items(t).Where(i => i.ItemQuantity > 0).Select(i => i.ItemQuantity))), cells.Select(c => string.Join(" ", Field<UI_Arena_RewardItemSlot[]>(c, "_RewardSlot").Where(r => r.gameObject.activeSelf).Select(r => Label(r, "Label_Count")))));
			}
			Play("tap RewardList/Button_Close");
			Assert.False(rewards.gameObject.activeSelf);
			Play("tap Button_RewardList");
			Assert.Equal(new[] { "WinRewardList" }, shown());
			Play("key back");
			Assert.False(rewards.gameObject.activeSelf);
			Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.ARENA));
			Play("key back");
			Assert.False(Panels.CheckPanelActive(PanelManager.EPANEL.ARENA));
			Assert.Empty(logs.errors);
		}
		Play("tap Buttons/Arena");
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.ARENA) && ArenaUsers().Length > 0, true);

		Play(TapOn(ArenaUsers()[0].transform.Find("Button_Fight").gameObject));
		Assert.Contains(Info_Manager.instance.String.GetString("Toast74"), Toasts());
		Assert.False(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));

		int dia = player.Dia;
		Play("tap Button_BuyTries", "tap Button_Yes");
		Boot.Run(300, () => Info_Manager.instance.Arena.ArenaCount == 5, true);
		Assert.Equal(5, Info_Manager.instance.Arena.ArenaCount);
		Assert.Equal(5, player.ArenaTry);
		Assert.Equal(dia - 50, player.Dia);
		Assert.Equal(player.Dia, Info_Manager.instance.User.sUser.Dia);
		Assert.Equal(1, Info_Manager.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY));
	}

	// The arena's defence deck: the arena's deck button opens the defence deck (its start labelled as a save); two units and
	// a spell tapped in from the card list and saved send Deck_Set, which keeps the units as the game server's defence deck; the reply
	// closes the deck panel back onto the arena and names the deck's summoner as the arena's defence summoner.
	[Fact]
	public void ArenaDefenceDeckIsSavedFromTheArena()
	{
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

	// Plays the battle on at a quarter second a frame to its end (with tapCards, each unit card not on the field tapped in
	// as the mana comes), waits for the result panel of the finish reply, then takes its home button back to the lobby.
	static void PlayToResult<T>(Action<T> check, bool tapCards = false) where T : Panel_Result
	{
		CharManager chars = MonoSingleton<CharManager>.instance;
		UnityEngine.Engine.defaultDeltaTime = 0.25f;
		try
		{
			Boot.Run(1500, () =>
			{
				foreach (UI_InGameUI_Card card in Object.FindObjectsOfType<UI_InGameUI_Card>().Where(c => tapCards && !chars.listLivePlayer.Any(u => u.Info.PID == c.Get_CardPID())))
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
		Boot.Run(600, () => Object.FindObjectOfType<T>() != null, true);
		T panel = Object.FindObjectOfType<T>();
		Assert.NotNull(panel);
		check(panel);
		UICamera.Notify(panel.transform.Find("Home").gameObject, "OnClick", null);
		Boot.Run(900, () => Boot.Loaded.Last() == "SR_Lobby" && SR_SceneManager.instance.IsOnComplete(), true);
		Assert.Equal("SR_Lobby", Boot.Loaded.Last());
	}

	// The raid (the home's raid button) shows the boss of the game server's raid and the tries left; its deck
	// button opens the raid's deck (with the frost bolt), whose start sends Raid_Start with the last try; the boss summons its
	// minions and casts its spell, the frost bolt tapped once its mana is in is counted up on the raid's damage counter, shown
	// (the boss's HP is never changed), the player's units are tapped in as the mana comes in and fight until the raid's time
	// runs out (the boss holds its lair; the counter has grown), Raid_Finish records the damage dealt, the result panel shows
	// it, with no exception on the way, and the lobby comes back on the raid, where the deck is refused for want of tries;
	// the tries are bought back with diamonds (confirmed in its box, VIP RESET_RAID_TRY). The deck's recommended list
	// (Button_RecommendDeck) is empty while nobody has a raid record; after the raid it shows the raid deck of the best
	// raider, another player, the spell the player lacks dimmed.
	[Fact]
	public void RaidIsFoughtToItsTimeAndItsDamageRecorded()
	{
		// Another player's raid deck: the knight, the archer and the thorn wall, a spell a ready player lacks (its record is
		// set once the raid has begun).
		Servers.GameServer.ResetPlayers();
		Servers.Player foe = Servers.GameServer.AddPlayer("raid_foe_" + Guid.NewGuid().ToString("N"), "Foe R");
		for (int i = 1; i <= 2; i++)
		{
			SCard card = foe.Cards[i];
			card.AddDeck((int)Info_Card.EDECK_TYPE.RAID);
			foe.Cards[i] = card;
		}
		SSpell thornWall = new SSpell { lSpell_UID = foe.NextUID(), iSpell_PID = 304, byEvolution = 1 };
		foe.Spells.Add(thornWall);
		foe.RaidDeckSpells.Add(thornWall.lSpell_UID);
		Func<float[]> recommended = () => Panels.DeckSetting.GetComponentsInChildren<UI_RecommendDeck_Icon>().Where(c => c.gameObject.activeInHierarchy).Select(c => Field<UITexture>(c, "charTex").transform.parent.GetComponent<UIWidget>().alpha).ToArray();
		// A ready player (--ready-players): its grown units hold out against the boss's minions.
		Servers.Player player = EnterLobby(p =>
		{
			p.MakeReady();
			p.RaidTry = 1;
			// Every arena reset of the day is used, none of the raid's.
			p.Vip.iReset_ArenaTryCnt = 10;
		});
		Play("tap Buttons/Raid");
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.RAID), true);
		UI_Raid_Panel raid = Panels.Raid;
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.RAID));
		Assert.Equal("1", Label(raid, "Label_TryAmount"));
		Assert.Equal(Info_Manager.instance.String.GetString(Info_Manager.instance.Map.GetStageInfo(Info_Map.EGAME_MODE_TYPE.RAID, 1).StageNameKey), Label(raid, "Label_BossName"));

		Play("tap Raid/Button_Deck", "tap Button_RecommendDeck");
		Assert.Empty(recommended());
		Play("tap DeckSetting/Button_Back");
		StartBattle(303);
		Assert.Equal(0, player.RaidTry);
		foe.RaidBestDamage = 100000000;
		// The system menu's guild buff tip tells a player with no guild what a guild gives.
		Assert.Contains("Join a guild", Object.FindObjectOfType<UI_InGameUI_SysMenu>().transform.Find("GuildBuffTip/Label_Tip").GetComponent<UILabel>().text);
		Char boss = MonoSingleton<CharManager>.instance.listLiveMonster.First(c => c.Info.PID == 2005);
		int bossHP = boss.GetHP();
		// The frost bolt, cast once the mana is in, hits the boss: the raid's counter shows the damage, the boss's HP stays.
		Char summoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
		Boot.Run(900, () => summoner.Get_SummonCost() >= 4 && summoner.Summoner_IsEnableSummon());
		Play(TapOn(Object.FindObjectsOfType<UI_InGameUI_SpellCard>().Single(c => c._mySpellCard.iSpellPID == 303).gameObject));
		TweenCount counted = Field<TweenCount>(Object.FindObjectOfType<UI_InGameUI_Raid_Boss_Damage>(), "Label_Damage");
		Boot.Run(300, () => counted.score > 0);
		Assert.True(counted.score > 0);
		Assert.Equal(bossHP, boss.GetHP());
		// The counter shown counts up to the damage.
		UILabel shown = counted.uiText;
		Assert.True(shown.gameObject.activeInHierarchy);
		Boot.Run(300, () => shown.text == counted.score.ToString());
		int first = int.Parse(shown.text);
		Assert.True(first > 0);
		using (CaughtLogs logs = new CaughtLogs())
		{
			PlayToResult<Panel_RaidResult>(panel =>
			{
				// Fought to its time, the summoner standing, the boss's HP as it was.
				Assert.True(MonoSingleton<StageManager>.instance.isTimeOver);
				Assert.True(summoner.GetHP() > 0);
				Assert.Equal(bossHP, boss.GetHP());
				Assert.True(int.Parse(shown.text) > first);
				Assert.Equal(Util.ConvNumberToStringWithComma(player.RaidBestDamage), Label(panel, "Label_CurrScore"));
				// The player's first raid: no earlier rank.
				Assert.Equal(Info_Manager.instance.String.GetString("Raid_Aka_Result1"), Label(panel, "Label_Dialog"));
			}, true);
			Assert.DoesNotContain(logs.errors, e => e.Contains("Exception") || e.Contains("Index Error"));
		}
		Assert.True(player.RaidBestDamage > 0);
		Assert.False(player.InGame);

		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.RAID), true);
		raid = Panels.Raid;
		Assert.Equal("0", Label(raid, "Label_TryAmount"));
		Assert.Equal(player.RaidBestDamage.ToString(), Label(raid, "Label_Damage"));
		Play("tap Raid/Button_Deck");
		Assert.Contains(Info_Manager.instance.String.GetString("NetworkMsg39"), Toasts());
		Assert.False(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));

		int dia = player.Dia;
		Play("tap Raid/Button_BuyTries", "tap Button_Yes");
		Boot.Run(300, () => Label(raid, "Label_TryAmount") == "3", true);
		Assert.Equal("3", Label(raid, "Label_TryAmount"));
		Assert.Equal(3, player.RaidTry);
		Assert.Equal(dia - 50, player.Dia);
		Assert.Equal(player.Dia, Info_Manager.instance.User.sUser.Dia);

		// The foe's knight and archer, owned, and its thorn wall, not owned (dimmed: the widget that holds its icon).
		Play("tap Raid/Button_Deck", "tap Button_RecommendDeck");
		Assert.Equal(new[] { 1f, 1f, 0.3f }, recommended());
	}

	static void ClickTile(int step)
	{
		UICamera.Notify(Panels.SummonersBattle.transform.Find("Scroll/Board/Tiles/" + step).gameObject, "OnClick", null);
	}

	// The war ladder (the home's war button) stands on the tile of a battle won before, its summoner hurt there;
	// the tile's click takes the reward with War_Reward, moves on to the reward tile (its reward popup closed by its OK) and has the
	// next opponent matched with War_MatchUser; that tile's click moves on to the battle tile, whose match popup shows the
	// opponent's deck and its start opens the war deck (the summoner's HP shown). Its start sends War_Start (the summoner
	// at the HP it kept); the battle is won, War_Finish keeps the summoner's HP for the ladder and the result panel goes
	// back to the lobby, with no exception on the way; the won battle's tile takes its reward with War_Reward. The day's
	// reset takes the ladder back to its start; a second reset is refused.
	[Fact]
	public void WarLadderRewardsMatchesFightsAndResets()
	{
		long summonerUID = 0;
		// The ladder's opponent is the one other player on the game server (a player of the starting state).
		Servers.GameServer.ResetPlayers();
		Servers.GameServer.AddPlayer("war_foe_" + Guid.NewGuid().ToString("N"), "Foe W");
		Servers.Player player = EnterLobby(p =>
		{
			p.Exp = 9600;
			p.WarStep = 1;
			p.WarCleared = true;
			// Grown cards, so that the ladder's battle is won.
			for (int i = 0; i < p.Cards.Count; i++)
			{
				SCard grown = p.Cards[i];
				grown.byEvolution = 5;
				grown.iExp = 4500;
				p.Cards[i] = grown;
			}
			summonerUID = p.Cards.First(c => c.iChar_PID == p.SummonerPID).lCard_UID;
			p.WarStates[summonerUID] = new SChar_State { lCard_UID = summonerUID, iHP = 1234, iEnergy = 0 };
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
		Play(TapOn(reward.transform.Find("Button_Ok").gameObject));
		Assert.False(reward.gameObject.activeSelf);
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
			Play("tap UIMatchUserInfo/Button_Start");
			Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));
			Assert.True(Field<GameObject>(Panels.DeckSetting, "summonerState").activeSelf);
			StartBattle();
			CharManager chars = MonoSingleton<CharManager>.instance;
			Char summoner = chars.Get_Summoner_Char(), theirs = chars.Get_Monster_Summoner_Char();
			Assert.Equal(1234, summoner.GetHP());
			// The battle's rolls (targets, hits) from a fixed seed, so that each run plays the same battle.
			UnityEngine.Random.seed = 7;
			PlayToResult<Panel_DefaultResult>(panel =>
			{
				Assert.True(theirs.GetHP() <= 0 && summoner.GetHP() > 0);
				Assert.Equal(summoner.GetHP(), player.WarStates[summonerUID].iHP);
			}, true);
			Assert.DoesNotContain(logs.errors, e => e.Contains("Exception"));
		}
		Assert.False(player.InGame);
		Assert.Equal(3, player.WarStep);
		Assert.True(player.WarCleared);

		// The won battle's tile takes its reward with War_Reward and moves on.
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.SUMMONBATTLE) && Info_SummonersWar.byMyWarMatch_Step == 3, true);
		gold = player.Gold;
		ClickTile(3);
		reward = null;
		Boot.Run(300, () => (reward = Object.FindObjectOfType<UI_RewardInfo_Popup>()) != null && reward.gameObject.activeSelf, true);
		Assert.Equal(4, Info_SummonersWar.byMyWarMatch_Step);
		Assert.Equal(4, player.WarStep);
		Assert.Equal(gold + 3000, player.Gold);
		Assert.Equal(player.Gold, Info_Manager.instance.User.sUser.Gold);
		reward.ClosePopup();
		UI_SummonersBattle war = Panels.SummonersBattle;
		Play("tap SummonersBattle/Button_Reset", "tap Button_Yes");
		Boot.Run(300, () => Info_SummonersWar.byMyWarMatch_Step == 0, true);
		Assert.Equal(0, player.WarStep);
		Assert.Empty(player.WarStates);
		Assert.Equal(0, Info_SummonersWar.byWarResetCnt);
		Play("tap SummonersBattle/Button_Reset");
		Assert.Contains(Info_Manager.instance.String.GetString("Toast76"), Toasts());
	}

	// The friend's row on the friends panel: its icon tapped opens the friend's info popup, whose fight opens the deck.
	static void FightFriend(string name)
	{
		int row = Enumerable.Range(0, 3).Single(i => Panels.Friend.transform.Find("Friend_Tab/List/UIFriend_" + i).gameObject.activeSelf && Label(Panels.Friend.transform.Find("Friend_Tab/List/UIFriend_" + i).GetComponent<UI_Friend>(), "Label_ID") == name);
		Play("tap Friend_Tab/List/UIFriend_" + row + "/CharIcon", "tap FriendInfo_Popup/Button_Fight");
	}

	// A friend match from the fight button of a friend's info popup, through the deck (the arena defence deck),
	// started with Friend_Arena_Start, fought against the friend's cards to its result, with no exception on the way; no
	// finish request goes out and the lobby comes back on the friends. A friend who has since left the player's friends is refused by the game server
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
		Play("tap Buttons/Friend");
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.FRIEND));

		FightFriend(friend.NickName);
		StartBattle();
		Assert.Equal(friend.Cards.Count(c => c.IsInDeck(friend.DeckNo)), Info_Manager.instance.Card.lst_MatchDeckSlot.Count);
		CharManager chars = MonoSingleton<CharManager>.instance;
		Char mine = chars.Get_Summoner_Char(), theirs = chars.Get_Monster_Summoner_Char();
		int myHP = mine.GetHP(), foeHP = theirs.GetHP();
		using (CaughtLogs logs = new CaughtLogs())
		{
			PlayToResult<Panel_Result>(panel => Assert.True(mine.GetHP() < myHP || theirs.GetHP() < foeHP));
			Assert.DoesNotContain(logs.errors, e => e.Contains("Exception"));
		}
		Assert.False(player.InGame);
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.FRIEND), true);
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.FRIEND));

		player.Friends.Remove(gone.UserID);
		gone.Friends.Remove(player.UserID);
		FightFriend(gone.NickName);
		Play("tap DeckSetting/Button_Start");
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

	// The explore button (level 35) opens the explore panel with no popup over it; the dig site's button and empty
	// first slot open the explore popup, where exp and an hour are tapped; the deck it opens sends its units with
	// Explore_Farm_Start and the dig site shows them and the dig's total; once the hour is over (the server's and the
	// client's clocks moved on) the slot's reward box is tapped, Explore_Farm_Reward brings the exp, the box opens and shows
	// the reward's item with no error, the dig's info gives way to the empty slot's, and the same slot starts a second
	// dispatch, of gold.
	[Fact]
	public void ExploreDispatchDigsAndIsCollected()
	{
		Servers.Player player = EnterLobby(p => p.Exp = Servers.GameServer.Table<Dictionary<int, UserLevelData>>("Exp_User_Table")[35].StartExp);
		Action tapSlot0 = () => Play(TapOn(Slot0().gameObject));
		Play("tap Buttons/Explore");
		Boot.Run(300, () => Panels.CheckPanelActive(PanelManager.EPANEL.EXPLORE), true);
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.EXPLORE));
		Info_Explore explore = Info_Manager.instance.Explore;
		Assert.Equal(0, explore.GetNowDiscoverCount());
		Assert.False(Panels.Explore.script_Popup.gameObject.activeSelf);

		Play("tap Explore_Main/Button_Discover");
		tapSlot0();
		Assert.True(Panels.Explore.script_Popup.gameObject.activeSelf);
		Play("tap Explore_Popup/Type/Button_Exp", "tap Explore_Popup/Time/Button_1Hour");
		Assert.True(Panels.CheckPanelActive(PanelManager.EPANEL.DECKSETTING));
		Assert.Equal(Info_Manager.instance.String.GetString("Deck13"), Label(Panels.DeckSetting, "m_Button_Start"));
		Play("tap DeckSetting/Button_Auto");
		List<DeckSlot> sent = Field<Info_Deck.CDeck>(Panels.DeckSetting, "curDeck").GetPacketData();
		Play("tap DeckSetting/Button_Start");
		Boot.Run(300, () => explore.GetNowDiscoverCount() == 1, true);
		Assert.True(explore.ContainDiscoverInfo(0));
		Assert.True(sent.Count > 1);
		Assert.Equal(sent.Count, explore.GetDiscoverInfo(0)[0].lstFarmMatchChar.Count);
		Assert.Equal((long)Info_Explore.EDISCOVER_TYPE.EEXP, player.Explores[0][4]);
		Assert.Equal("100", Label(Object.FindObjectOfType<UI_Explore_Excavation_Select_Info>(), "Excavation_On", "Label_TotalValue"));

		player.Explores[0][1] = Servers.GameServer.Now - 1;
		TimeManager.instance.dtServerTime = TimeManager.instance.dtServerTime.AddSeconds(3601);
		GameObject box = Field<UI_Explore_RewardBox>(Slot0(), "RewardBox").gameObject;
		Boot.Run(300, () => box.activeInHierarchy, true);
		int exp = player.Exp;
		using (CaughtLogs logs = new CaughtLogs())
		{
			tapSlot0();
			Boot.Run(300, () => box.GetComponentsInChildren<UI_RewardItem_HUD>().Length > 0, true);
			Assert.Equal(0, explore.GetNowDiscoverCount());
			Assert.Single(box.GetComponentsInChildren<UI_RewardItem_HUD>());
			Boot.Run(600, () => !box.activeSelf, true);
			Assert.Empty(logs.errors);
		}
		Assert.Equal(exp + 100, player.Exp);
		Assert.Equal(player.Exp, Info_Manager.instance.User.sUser.Exp);
		Assert.Empty(player.Explores);
		// The dig's info (its time left among it) is hidden, the empty slot's panel shown.
		UI_Explore_Excavation_Select_Info info = Panels.Explore.GetComponentInChildren<UI_Explore_Excavation_Select_Info>();
		Assert.False(Field<UILabel>(Field<object>(info, "Excavation_On"), "Label_NeedTime").gameObject.activeInHierarchy);
		Assert.True(Field<GameObject>(info, "Excavation_Off").activeInHierarchy);

		tapSlot0();
		Assert.True(Panels.Explore.script_Popup.gameObject.activeSelf);
		Play("tap Explore_Popup/Type/Button_Gold", "tap Explore_Popup/Time/Button_1Hour", "tap DeckSetting/Button_Auto", "tap DeckSetting/Button_Start");
		Boot.Run(300, () => explore.GetNowDiscoverCount() == 1, true);
		Assert.Single(player.Explores);
	}
}
