using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BrivaFen;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// A campaign stage entered from the lobby by the player's taps (or, where that path would only repeat,
// from its Game_Start reply), played on the frame loop by taps on its cards and its system menu, ended by the stage's
// rules, its result answered as the game server would, and left for the lobby.
[Collection("Engine")]
public class BattleJobTests : LobbyTests
{
	// Start to the login scene (its own flow held still: the login path is another job), the tables loaded as the login
	// scene loads them, the cards the login chain brings, then the stage the deck panel picks and the Game_Start reply.
	// A stronger deck (evolution, card exp) and a stage the player has cleared before (as the login chain's Stage reply
	// brings it) are given where a test asks for them.
	static void EnterCampaignStage(int stagePID, byte evolution = 0, int exp = 0, bool cleared = false)
	{
		UnityEngine.Engine.Reset();
		GameManager.CREATECOUNT = 0;
		typeof(ObvaTro.MonoSingleton<ObvaTro.AssetManager>).GetField("onQuit", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, false);
		Boot.Start();
		SceneManager.sceneLoaded += HoldLogin;
		Boot.Run(300, () => Boot.Loaded.Contains("SR_Login"));
		bool loaded = false;
		using (CaughtLogs logs = new CaughtLogs())
		{
			MonoSingleton<GameManager>.instance.StartCoroutine(Then(MonoSingleton<GameManager>.instance.DataSetting(UnityEngine.Object.FindObjectOfType<Scene_Login>()), () => loaded = true));
			Boot.Run(300, () => loaded);
			Assert.True(loaded, string.Join("\n", logs.errors));
		}
		// The asset list from the CDN, as the login scene's patch step starts it: the battle's views are found under the
		// game data folder from then on.
		LobbyTests.FetchBundles();
		ObvaTro.AssetManager.InitManager();
		Boot.Run(300, () => ObvaTro.AssetManager.isInitialized, true);

		Info_Manager im = MonoSingleton<Info_Manager>.instance;
		Rpy_Card_List cards = new Rpy_Card_List { CardList = new List<SCard>() };
		foreach (int pid in new[] { 1, 1001, 1002 })
		{
			cards.CardList.Add(new SCard { lCard_UID = 10 + pid, iChar_PID = pid, byCharType = (byte)(pid == 1 ? 1 : 0), byEvolution = evolution, iExp = exp, list_Artifact_PID = new List<int>(), list_Artifact_EnhancePoint = new List<int>(), list_Skill_Level = new List<byte> { 1, 1, 1, 1, 1, 1 } });
		}
		im.Recv_Rpy_Card_List(cards);
		const Info_Map.EGAME_MODE_TYPE mode = Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL;
		if (cleared)
		{
			im.Map.Recv_Rpy_Stage(new Rpy_Stage { byRet = 1, listNormalStage = new List<SStageState> { new SStageState { iStage_PID = stagePID, byStar_Count = 3, byClear_Count = 1 } } });
		}
		im.Map.SetGameMode(mode);
		// The battle's auto and fast toggles start off, whatever an earlier battle saved.
		im.Option.SaveInGamePlayOption(false, false);
		MonoSingleton<StageManager>.instance.SetCurrentStageID(mode, stagePID);
		im.Deck.SetDeckType(im.Deck.GetDeckType(mode));

		Rpy_Game_Start start = new Rpy_Game_Start { byRet = 1, byGame_Mode = (byte)mode, iStage_PID = stagePID, byDeckType = im.Deck.GetNowDeckType(), iStamina = 44 };
		start.lstDeckSlot = cards.CardList.Select(c => new DeckSlot(c.lCard_UID, (byte)Def.EDECKSLOT_TYPE.CARD)).ToList();
		// The stage's drops: two iron pieces, which the win panel lists.
		start.listDrop_Item = new List<SDrop_Item> { new SDrop_Item { iStep_PID = 1, listReward_Item = new List<SReward_Item> { new SReward_Item { iItem_PID = IronPiece, iItem_Qty = 2 } } } };
		start.CardList_Soldier = new List<SCard>();
		start.lst_MyGuildBattleBuff = new List<SGuild_Buff>();
		// The battle's rolls (targets, clips, hits) from a fixed seed, so that each run plays the same battle.
		UnityEngine.Random.seed = 7;
		using (CaughtLogs logs = new CaughtLogs())
		{
			Singleton<NetManager_GS>.instance.Recv_Rpy_Game_Start(start, new _CommonHeader(), 0);
			Boot.Run(300, () => MonoSingleton<StageManager>.instance.bBattle);
			// The battle's camera effects keep their game camera, a tk2d camera.
			Assert.DoesNotContain(logs.errors, e => e.Contains("tk2dCamera"));
			Assert.NotNull(CameraEffector.This);
		}
	}

	const int IronPiece = 6201;

	static void HoldLogin(Scene scene, LoadSceneMode mode)
	{
		if (scene.name == "SR_Login")
		{
			UnityEngine.Object.FindObjectOfType<Scene_Login>().enabled = false;
		}
	}

	static IEnumerator Then(IEnumerator routine, Action done)
	{
		yield return routine;
		done();
	}

	static void Leave()
	{
		SceneManager.sceneLoaded -= HoldLogin;
		Info_Game.AutoMode = false;
		UnityEngine.Engine.defaultDeltaTime = 1f / 30f;
	}

	// The stage cleared: Game_Success goes out, its reply (as the game server computes it) shows the win panel with the gold
	// and exp gained and the stage's drops (with no error from the panel), and Home goes back to the lobby.
	static void AnswerSuccessAndGoHome(int stagePID)
	{
		Singleton<NetManager_GS>.instance.isPacketSend = false;
		Boot.Run(60, () => Singleton<NetManager_GS>.instance.isPacketSend);
		Assert.True(Singleton<NetManager_GS>.instance.isPacketSend);
		byte stars = MonoSingleton<ResultManager>.instance.GetStarCount();
		Assert.InRange(stars, (byte)1, (byte)3);

		Info_User.SUser user = MonoSingleton<Info_Manager>.instance.User.sUser;
		Rpy_Game_Success rpy = new Rpy_Game_Success { byRet = 1, byGameMode = (byte)Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, iStage_PID = stagePID, byStar_Count = stars, byClear_Count = 1, iGold = user.Gold + 500, iUserExp = user.Exp + 20, iAddCardExp = 20, lHiddenEndTime = -1, lBlackEndTime = -1 };
		rpy.listItem = new List<SItem> { new SItem { lUID = 900, iPID = IronPiece, iQty = 2 } };
		using (CaughtLogs logs = new CaughtLogs())
		{
			Singleton<NetManager_GS>.instance.Recv_Rpy_Game_Success(rpy, new _CommonHeader(), 0);
			Boot.Run(20);
			Assert.DoesNotContain(logs.errors, e => e.Contains("DivideByZero") || e.Contains("NullReference"));
		}
		Assert.True(MonoSingleton<Info_Manager>.instance.Map.IsClearStage(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, stagePID));
		Panel_DefaultResult_Win win = UnityEngine.Object.FindObjectOfType<Panel_DefaultResult_Win>();
		Assert.Equal(new[] { "500", "20" }, new[] { "_Label_Gold", "_Label_Exp" }.Select(f => ((UILabel)typeof(Panel_DefaultResult_Win).GetField(f, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(win)).text));
		Assert.Equal(new[] { "2" }, win.GetComponentsInChildren<UI_InGameUI_ResultItem>().Select(c => ((UILabel)typeof(UI_InGameUI_ResultItem).GetField("Label_Qty", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(c)).text));
		ClickHome();
		Boot.Run(300, () => Boot.Loaded.Last() == "SR_Lobby");
		Assert.Equal("SR_Lobby", Boot.Loaded.Last());
	}

	// The result panel's Home button, tapped.
	static void ClickHome()
	{
		Play("tap Panel_DefaultResult(Clone)/Home");
	}

	// A shown object tapped by the player, by its name (with [n] where others of that name are shown before it).
	static void Tap(GameObject go)
	{
		Play(TapOn(go));
	}

	// Stage 1003 with nobody summoned: the three monsters of its row walk up and strike the summoner until it falls, the
	// stage is lost, the Game_Failure reply shows the lose panel, and Home goes back to the lobby. Before they come, the
	// rules of a blow and a heal no table here reaches are tried on the summoner and a monster.
	[Fact]
	public void StageLostWhenTheSummonerFallsGoesBackToTheLobby()
	{
		try
		{
			EnterCampaignStage(1003);
			StageManager stage = MonoSingleton<StageManager>.instance;
			Char summoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
			Assert.Equal(3, MonoSingleton<CharManager>.instance.Get_LiveMonsterCount());

			// A blow rolls the monster's accuracy against the summoner's avoid: an avoid, or an avoid buff, far above
			// the monster's accuracy makes it miss.
			Char foe = MonoSingleton<CharManager>.instance.listLiveMonster[0];
			const int Avoid = (int)Info_Stat.ECHAR_STAT_TYPE.AVOID_RATE;
			float avoid = summoner.Info.nStatus[Avoid];
			summoner.Info.nStatus[Avoid] = 300f;
			Assert.Equal(0, summoner.SetDamage(foe.Info.BaseSkillPID, Info_Skill.eDAMAGE_STYLE.PHYSIC, -50, false, foe, CharColors.DAMAGE_COLOR.NONE, false));
			summoner.Info.nStatus[Avoid] = avoid;
			summoner.Info.sBuff_Avoid_Increase.Init();
			summoner.Info.sBuff_Avoid_Increase.bFlag = true;
			summoner.Info.sBuff_Avoid_Increase.fValue = 300f;
			Assert.Equal(0, summoner.SetDamage(foe.Info.BaseSkillPID, Info_Skill.eDAMAGE_STYLE.PHYSIC, -50, false, foe, CharColors.DAMAGE_COLOR.NONE, false));
			summoner.Info.sBuff_Avoid_Increase.Init();

			// A heal (a row of the heal table put in for the test) of three energy ticks of 20 fills the summoner's energy
			// by 60.
			Dictionary<int, Info_Skill.cSkill_Heal> heals = (Dictionary<int, Info_Skill.cSkill_Heal>)typeof(Info_Skill).GetField("sHealRecoveryData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(MonoSingleton<Info_Manager>.instance.Skill);
			heals[99] = new Info_Skill.cSkill_Heal { iIndex = 99, iHealCount = 3, sEnergyRecovery = new Info_Skill.sValue { nValPlus = 20 } };
			int energy = summoner.GetMP();
			summoner.Set_HP_Recovery_Table(summoner, 1, 99);
			Boot.Run(10);
			heals.Remove(99);
			Assert.Equal(energy + 60, summoner.GetMP());

			// A raid boss whose damage pattern refuses the blow has still counted it to the attacker, and the hit
			// reports that damage.
			RaidManager raid = MonoSingleton<RaidManager>.instance;
			foe.isRaidBoss = MonoSingleton<CharManager>.instance.UseRaidPattern = true;
			raid.damagePatternPID = 1;
			int counted = summoner.TotalAttackDamage;
			int dealt = foe.SetDamage(summoner.Info.BaseSkillPID, Info_Skill.eDAMAGE_STYLE.PHYSIC, -50, false, summoner, CharColors.DAMAGE_COLOR.NONE, false);
			foe.isRaidBoss = MonoSingleton<CharManager>.instance.UseRaidPattern = false;
			raid.damagePatternPID = 0;
			Assert.True(dealt < 0);
			Assert.Equal(counted - dealt, summoner.TotalAttackDamage);

			UnityEngine.Engine.defaultDeltaTime = 0.1f;
			Boot.Run(2400, () => stage.isGameEnd);
			// The fall is played in the ending slow (TimeUtil) before the stage is lost.
			Boot.Run(300, () => stage.bGameOver);
			Assert.True(stage.bGameOver);
			Assert.False(stage.isTimeOver);
			Assert.True(summoner.GetHP() <= 0);
			Assert.True(Singleton<NetManager_GS>.instance.isPacketSend);

			Rpy_Game_Failure rpy = new Rpy_Game_Failure { byRet = (byte)Def.EGAME_MODE_RESULT.FAILURE, byGameMode = (byte)Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, iStage_PID = 1003, iStamina = 44 };
			Singleton<NetManager_GS>.instance.Recv_Rpy_Game_Failure(rpy, new _CommonHeader(), 0);
			Boot.Run(60);
			Assert.True(UnityEngine.Object.FindObjectOfType<Panel_DefaultResult_Lose>() != null);

			ClickHome();
			Boot.Run(300, () => Boot.Loaded.Contains("SR_Lobby"));
			Assert.Equal("SR_Lobby", Boot.Loaded.Last());
		}
		finally
		{
			Leave();
		}
	}

	// Stage 1002 is held for 30 s by a grown summoner fighting its monsters alone: when its time runs out with the summoner
	// standing, the monsters left fall, the stage is cleared with its stars, Game_Success goes out, and its reply shows the
	// win panel with the rewards.
	[Fact]
	public void SurvivalStageIsWonWhenItsTimeRunsOut()
	{
		try
		{
			EnterCampaignStage(1002, 5, 19000);
			StageManager stage = MonoSingleton<StageManager>.instance;
			UnityEngine.Engine.defaultDeltaTime = 0.25f;
			Boot.Run(400, () => stage.isGameEnd);
			Assert.True(stage.bBattleWin);
			Assert.InRange(stage.playingTime, 30, 31);
			Assert.Equal(0, MonoSingleton<CharManager>.instance.Get_LiveMonsterCount());
			Assert.Equal(1, MonoSingleton<CharManager>.instance.Get_LivePlayerCount());
			AnswerSuccessAndGoHome(1002);
		}
		finally
		{
			Leave();
		}
	}

	// A unit card tapped before the summoner has its cost is refused; once the mana has come in (a grown summoner holds out
	// meanwhile), the card glows and the tap sends the card to the field, takes its cost and a second unit of the player's
	// side stands.
	[Fact]
	public void CardTapNeedsManaThenSummonsASecondUnit()
	{
		try
		{
			EnterCampaignStage(1001, 5, 4500);
			CharManager chars = MonoSingleton<CharManager>.instance;
			Char summoner = chars.Get_Summoner_Char();
			UI_InGameUI_Card knight = UnityEngine.Object.FindObjectsOfType<UI_InGameUI_Card>().Single(c => c.Get_CardPID() == 1001);
			// The card's summon glow (not its drag glow) shows once the mana is in.
			GameObject glow = knight.transform.Find("Data/UICardObject_Small/Efx/efx_ui_sum_on").gameObject;
			Assert.False(knight.transform.Find("Data/UICardObject_Small/Efx/efx_ui_sum_on_active").gameObject.activeSelf);
			Assert.True(summoner.Get_SummonCost() < 3);
			Assert.False(glow.activeSelf);
			Tap(knight.gameObject);
			Boot.Run(30);
			Assert.Equal(1, chars.Get_LivePlayerCount());

			Boot.Run(600, () => summoner.Get_SummonCost() >= 3);
			Boot.Run(30, () => glow.activeSelf);
			Assert.True(glow.activeSelf);
			int cost = summoner.Get_SummonCost();
			Tap(knight.gameObject);
			Boot.Run(60);
			Assert.Equal(2, chars.Get_LivePlayerCount());
			Assert.Equal(cost - 3, summoner.Get_SummonCost());
			Assert.Contains(chars.listLivePlayer, c => c.Info.PID == 1001);
		}
		finally
		{
			Leave();
		}
	}

	// Stage 1001 played again by a guild's master (the battle's guild buff tip has no call to join a guild), from the
	// lobby by taps: the adventure map, the stage, its start, the deck's auto and start. The knight and the archer are
	// summoned from the card list as the mana comes in, auto skills are turned on, every unit walks and attacks on the
	// frame loop (the battle sprites' clips and their hit events), the blows take HP through UtilStatus until the
	// three monsters have fallen, the game server records the win, and the win panel's Home goes back to the lobby.
	[Fact]
	public void BattleWonByWipingTheEnemyWithSummonedUnits()
	{
		try
		{
			Servers.Player player = EnterLobby(p =>
			{
				p.Stages[1001] = new SStageState { iStage_PID = 1001, byStar_Count = 3, byClear_Count = 1 };
				p.ClearStage = 1001;
				Servers.GameServer.AddGuild(p, "Tip" + Guid.NewGuid().ToString("N").Substring(0, 6));
			});
			Play("tap Buttons/Adventure", "tap Stage1", "tap UIStageInfo_Popup/Button_Start", "tap DeckSetting/Button_Auto");
			UnityEngine.Random.seed = 7;
			Play("tap DeckSetting/Button_Start");
			Boot.Run(900, () => Boot.Loaded.LastOrDefault() == "SR_Game" && MonoSingleton<StageManager>.instance.bBattle, true);
			StageManager stage = MonoSingleton<StageManager>.instance;
			// The player is a guild's master: the system menu's guild buff tip has no call to join a guild.
			Assert.Equal("", UnityEngine.Object.FindObjectOfType<UI_InGameUI_SysMenu>().transform.Find("GuildBuffTip/Label_Tip").GetComponent<UILabel>().text);
			CharManager chars = MonoSingleton<CharManager>.instance;
			Char summoner = chars.Get_Summoner_Char();
			UnityEngine.Engine.defaultDeltaTime = 0.1f;
			Dictionary<Char, int> hp = chars.listLiveMonster.ToDictionary(m => m, m => m.GetHP());
			foreach (int pid in new[] { 1001, 1002 })
			{
				Boot.Run(600, () => summoner.Get_SummonCost() >= 3 && summoner.Summoner_IsEnableSummon() && !MonoSingleton<SkillManager>.instance.bBtnSkill);
				UI_InGameUI_Card card = UnityEngine.Object.FindObjectsOfType<UI_InGameUI_Card>().Single(c => c.Get_CardPID() == pid);
				Tap(card.gameObject);
				Boot.Run(300, () => chars.listLivePlayer.Any(c => c.Info.PID == pid));
				Assert.Contains(chars.listLivePlayer, c => c.Info.PID == pid);
			}
			Play("tap Button_Auto");
			Assert.True(Info_Game.AutoMode);
			Boot.Run(3000, () => stage.isGameEnd);
			Boot.Run(100, () => stage.bBattleWin);
			Assert.True(stage.bBattleWin);
			Assert.All(hp.Keys, m => Assert.True(m.GetHP() <= 0));
			Assert.Equal(0, chars.Get_LiveMonsterCount());
			Assert.True(chars.Get_LivePlayerCount() >= 2);
			UnityEngine.Engine.defaultDeltaTime = 1f / 30f;
			Boot.Run(600, () => UnityEngine.Object.FindObjectOfType<Panel_DefaultResult_Win>() != null, true);
			Assert.Equal(2, player.Stages[1001].byClear_Count);
			ClickHome();
			Boot.Run(900, () => Boot.Loaded.Last() == "SR_Lobby" && SR_SceneManager.instance.IsOnComplete(), true);
			Assert.Equal("SR_Lobby", Boot.Loaded.Last());
		}
		finally
		{
			Leave();
		}
	}

	// On a stage not cleared yet the fast-play and auto toggles are refused with a toast.
	[Fact]
	public void FastPlayIsRefusedOnAStageNotClearedYet()
	{
		try
		{
			EnterCampaignStage(1001);
			Play("tap Button_Fast", "tap Button_Auto");
			Assert.False(Info_Game.AutoMode);
			Assert.Contains(UnityEngine.Object.FindObjectsOfType<UI_MsgBox>().SelectMany(b => b.GetComponentsInChildren<UILabel>(true)), l => l.text == MonoSingleton<Info_Manager>.instance.String.GetString("Toast91"));
		}
		finally
		{
			Leave();
		}
	}

	// The pause button stops the battle clock while the player waits; the continue button lets it run on; giving up from
	// the pause panel sends the give-up and goes home at once.
	[Fact]
	public void GiveUpFromThePauseMenuGoesHome()
	{
		try
		{
			EnterCampaignStage(1001);
			StageManager stage = MonoSingleton<StageManager>.instance;
			Boot.Run(300, () => stage.playingTime >= 2);
			Play("tap Button_Pause");
			Assert.True(UnityEngine.Object.FindObjectOfType<Panel_Pause>().isPaused);
			int played = stage.playingTime;
			Play("wait 3");
			Assert.InRange(played, 2, 3);
			Assert.Equal(played, stage.playingTime);
			Play("tap Button_Continue", "wait 2");
			Assert.True(stage.playingTime > played);

			Play("tap Button_Pause", "tap Button_GiveUp");
			Assert.True(Singleton<NetManager_GS>.instance.isPacketSend);
			Boot.Run(300, () => Boot.Loaded.Last() == "SR_Lobby");
			Assert.Equal("SR_Lobby", Boot.Loaded.Last());
			Assert.Equal(Info_Map.EINGAME_TO_LOBBY_TYPE.HOME, MonoSingleton<Info_Manager>.instance.Map.GetInGameToLobbyType());
		}
		finally
		{
			Leave();
		}
	}

	// Fire Rain tapped into the deck (with the knight, the deck cleared first) goes with Game_Start into the battle and
	// shows as a spell card in its card list: a tap before the summoner has its cost is refused, a tap once the mana has
	// come in casts it (its cost taken, the card gone) and its blast takes HP from every monster standing, even one far out
	// of the summoner's reach.
	[Fact]
	public void SpellCardTapCastsFireRainOnTheMonsters()
	{
		try
		{
			EnterLobby(p =>
			{
				for (int i = 0; i < p.Cards.Count; i++)
				{
					SCard grown = p.Cards[i];
					grown.byEvolution = 5;
					grown.iExp = 4500;
					p.Cards[i] = grown;
				}
			});
			Play("tap Buttons/Adventure", "tap Stage1", "tap UIStageInfo_Popup/Button_Start", "tap DeckSetting/Button_Clear");
			System.Reflection.FieldInfo cellCard = typeof(UI_Setting_Card).GetField("card", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			UI_Setting_Card[] cells = MonoSingleton<PanelManager>.instance.DeckSetting._CardList.GetComponentsInChildren<UI_Setting_Card>().Where(c => c.gameObject.activeInHierarchy && cellCard.GetValue(c) != null).ToArray();
			Tap(cells.Single(c => ((Info_Deck.CDeckCard)cellCard.GetValue(c))._iPID == 1001 && ((Info_Deck.CDeckCard)cellCard.GetValue(c))._type == Def.EDECKSLOT_TYPE.CHAR).gameObject);
			Tap(cells.Single(c => ((Info_Deck.CDeckCard)cellCard.GetValue(c))._iPID == 301 && ((Info_Deck.CDeckCard)cellCard.GetValue(c))._type == Def.EDECKSLOT_TYPE.SPELL).gameObject);
			Play("tap DeckSetting/Button_Start");
			Boot.Run(900, () => Boot.Loaded.LastOrDefault() == "SR_Game" && MonoSingleton<StageManager>.instance.bBattle, true);
			Assert.Equal("SR_Game", Boot.Loaded.LastOrDefault());
			CharManager chars = MonoSingleton<CharManager>.instance;
			Char summoner = chars.Get_Summoner_Char();
			UI_InGameUI_SpellCard card = UnityEngine.Object.FindObjectsOfType<UI_InGameUI_SpellCard>().Single();
			Assert.Equal(301, card._mySpellCard.iSpellPID);
			Assert.True(summoner.Get_SummonCost() < 4);
			Tap(card.gameObject);
			Boot.Run(2);
			Assert.True(card.gameObject.activeSelf);

			Boot.Run(900, () => summoner.Get_SummonCost() >= 4 && summoner.Summoner_IsEnableSummon());
			int cost = summoner.Get_SummonCost();
			Dictionary<Char, int> hp = chars.listLiveMonster.ToDictionary(m => m, m => m.GetHP());
			Tap(card.gameObject);
			Assert.False(card.gameObject.activeSelf);
			Assert.Equal(cost - 4, summoner.Get_SummonCost());
			Boot.Run(300, () => hp.Keys.All(m => m.GetHP() < hp[m]));
			Assert.All(hp.Keys, m => Assert.True(m.GetHP() < hp[m]));
		}
		finally
		{
			Leave();
		}
	}

	// The knight summoned (on stage 1003, whose foes last while its plain attacks fill the skill's gauge), a tap on its card
	// before its skill is ready uses nothing (the not-enough-mana tip); once it is ready the card glows, and a tap plays its
	// Power Strike (the skill's clip), spends the gauge and puts the glow out until the knight's attacks fill it again.
	[Fact]
	public void SkillButtonTapPlaysTheUnitsSkill()
	{
		try
		{
			EnterCampaignStage(1003, 5, 4500, true);
			CharManager chars = MonoSingleton<CharManager>.instance;
			Char summoner = chars.Get_Summoner_Char();
			UnityEngine.Engine.defaultDeltaTime = 0.1f;
			Boot.Run(600, () => summoner.Get_SummonCost() >= 3 && summoner.Summoner_IsEnableSummon());
			UI_InGameUI_Card card = UnityEngine.Object.FindObjectsOfType<UI_InGameUI_Card>().Single(c => c.Get_CardPID() == 1001);
			Tap(card.gameObject);
			Boot.Run(300, () => chars.listLivePlayer.Any(c => c.Info.PID == 1001));
			Char knight = chars.listLivePlayer.Single(c => c.Info.PID == 1001);
			UI_InGameUI_CardSkill skill = card.GetComponent<UI_InGameUI_CardSkill>();
			Tap(card.gameObject);
			Assert.False(skill.IsUsingSkillState());

			Boot.Run(1200, () => skill.IsAbleUseSkillState());
			Assert.True(skill.IsAbleUseSkillState());
			int need = MonoSingleton<Info_Manager>.instance.Skill.GetSkill_NeedUseGauge(skill.Get_SkillIndex());
			Tap(card.gameObject);
			Assert.True(skill.IsUsingSkillState());
			Assert.False(skill.IsAbleUseSkillState());
			int spent = knight.GetSkillUseNeedGauge();
			Assert.True(spent < need);
			Boot.Run(60, () => knight.Ani_IsPlaying(SpriteAniName.E_TYPE.Skill1));
			Assert.True(knight.Ani_IsPlaying(SpriteAniName.E_TYPE.Skill1));
			// The gauge was spent: the knight's attacks fill it again, and the card glows only once it is full (or not
			// before the stage is won).
			int gauge = 0;
			Boot.Run(1200, () => { gauge = knight.GetSkillUseNeedGauge(); return skill.IsAbleUseSkillState() || !MonoSingleton<StageManager>.instance.bBattle; });
			Assert.True(gauge > spent);
			Assert.Equal(gauge >= need, skill.IsAbleUseSkillState());
		}
		finally
		{
			Leave();
		}
	}

	// The frames the battle clock takes for the given seconds, counted from its next tick.
	static int FramesForSeconds(StageManager stage, int seconds)
	{
		int tick = stage.playingTime;
		Boot.Run(600, () => stage.playingTime > tick);
		tick = stage.playingTime;
		return Boot.Run(600, () => stage.playingTime >= tick + seconds);
	}

	// On a cleared stage the fast-play toggle speeds the battle: its clock runs 1.4 times as fast per frame.
	[Fact]
	public void FastPlayOnAClearedStageSpeedsTheBattle()
	{
		try
		{
			EnterCampaignStage(1001, 5, 4500, true);
			StageManager stage = MonoSingleton<StageManager>.instance;
			int normal = FramesForSeconds(stage, 7);
			Play("tap Button_Fast");
			Assert.Equal(1.4f, Time.timeScale, 3);
			int fast = FramesForSeconds(stage, 7);
			Assert.InRange(normal, 209, 212);
			// Each second of the clock is a whole number of frames: 30 at the normal pace, 22 at 1.4 times.
			Assert.InRange(normal / (float)fast, 1.3f, 1.45f);
		}
		finally
		{
			Leave();
		}
	}

	// A campaign stage starts its music with the boss track loaded behind it; the boss switch then plays the boss track
	// (Sound/BGM/Boss) in place of the stage's. On the stage's characters: a non-target action block carries its
	// character by its offset once, and the tutorial's target search gives the summoner the monster across from it and a
	// monster with nobody across the last player unit.
	[Fact]
	public void StageMusicSwitchesToTheBossTrackAndNonTargetActionBlockAndTutorialTargetSearch()
	{
		try
		{
			EnterLobby();
			Play("tap Buttons/Adventure", "tap Stage1", "tap UIStageInfo_Popup/Button_Start", "tap DeckSetting/Button_Auto", "tap DeckSetting/Button_Start");
			Boot.Run(900, () => Boot.Loaded.LastOrDefault() == "SR_Game" && MonoSingleton<StageManager>.instance.bBattle, true);
			SoundMgrBgm bgm = UnityEngine.Object.FindObjectOfType<SoundMgrBgm>();
			System.Reflection.FieldInfo currClip = typeof(SoundMgrBgm).GetField("_currClip", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			AudioClip stageClip = (AudioClip)currClip.GetValue(bgm);
			Assert.True(stageClip != null);
			MonoSingleton<SoundManager>.instance.PlayStageBossBGM();
			AudioClip bossClip = (AudioClip)currClip.GetValue(bgm);
			Assert.True(bossClip != null && bossClip != stageClip);
			Assert.True(bossClip == MonoSingleton<Info_Manager>.instance.Sound.LoadAudioClip(5));

			CharManager chars = MonoSingleton<CharManager>.instance;
			Char summoner = chars.Get_Summoner_Char();
			GameObject action = new GameObject("NonTargetAction");
			action.AddComponent<SkillActionTableData>().listSkillAction.Add(new SkillActionBlock { actionType = SkillActionBlock.eACTION_TYPE.TELEPORT, targetType = Info_Skill.eTARGET_TYPE.SET_NONTARGET, fBlockLifeTime = 10f, vecAdjustTargetPos = new Vector3(200f, 0f, 0f) });
			Vector3 start = summoner.transform.position;
			summoner.StartSkillAction(action);
			Boot.Run(2);
			Assert.Equal(200f, Mathf.Abs(summoner.transform.position.x - start.x), 3);

			System.Reflection.MethodInfo find = typeof(Char).GetMethod("FindTutorialTarget", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			summoner.Target = null;
			((IEnumerator)find.Invoke(summoner, null)).MoveNext();
			Assert.Same(chars.Monster[0], summoner.Target);
			Char monster = chars.Monster[1];
			monster.Target = null;
			((IEnumerator)find.Invoke(monster, null)).MoveNext();
			Assert.Same(summoner, monster.Target);
		}
		finally
		{
			Leave();
		}
	}
}
