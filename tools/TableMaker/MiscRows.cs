// The rest: sounds (Sound/*), loading tips (Loading_Table), the tutorial and its navigation
// (Navigation_*_Table, Tutorial_Char_Info, Scenario_Table), dialogs (DialogChar_Table,
// DialogTemplate_Table and their texts) and help pages (Advice_table).
using System;
using System.Collections;
using System.Collections.Generic;
using static TableMaker.Text;

namespace TableMaker
{
	/// <summary>
	/// A static builder. Add writes each table into the caller's dictionary under its path key, and
	/// along the way D fills DialogStrings. The tables and the dialog texts are therefore complete
	/// together only after Add has returned.
	/// </summary>
	public static class MiscRows
	{
		// Dialog texts (DialogString_Table_<lang>, keyed by number).
		public static readonly SortedDictionary<int, string> DialogStrings = new SortedDictionary<int, string>();

		/// <summary>
		/// Stores the words in DialogStrings under key and hands the same key back. A row can take
		/// D(101, "...") inline as its text ID, getting 101 while the text is recorded in the same
		/// expression.
		/// </summary>
		static int D(int key, string words)
		{
			// This is an indexer assignment, so a repeated key replaces the earlier words without
			// an error. Character names (1, 2) and template texts (101 to 104) share this one
			// dictionary and must keep distinct numbers.
			DialogStrings[key] = words;
			return key;
		}

		/// <summary>
		/// Builds one row of the Info_Sound nested type given by name from the anonymous fields.
		/// Each caller below passes the same name it gives Row.Nested for that table's value type.
		/// </summary>
		static object Sound(string name, object fields)
		{
			return Row.Make(Row.Nested(typeof(Info_Sound), name), fields);
		}

		static void AddSounds(Dictionary<string, object> t)
		{
			// Raw sounds: pid -> file under Sound/.
			string[] files = { "BGM/Login", "BGM/Lobby", "BGM/Adventure", "BGM/Battle", "BGM/Boss", "UI/Click", "UI/Close", "FX/Win", "FX/Lose", "FX/Hit", "FX/Swing" };
			// Filled as alternating key and row, the same key, value, key, value order the other
			// Row.Dic calls take as arguments.
			List<object> raw = new List<object>();
			for (int i = 0; i < files.Length; i++)
			{
				// Pids start at 1: files[0] "BGM/Login" is pid 1, files[5] "UI/Click" is pid 6,
				// and so on up to "FX/Swing" as pid 11. Every table below refers to these numbers,
				// so reordering or inserting into files changes which sound each of them plays.
				raw.Add(i + 1);
				raw.Add(Sound("Master_SoundRaw", new { pid = i + 1, path = files[i] }));
			}
			t["Sound/Sound_Table"] = Row.Dic(typeof(int), Row.Nested(typeof(Info_Sound), "Master_SoundRaw"), raw.ToArray());

			Type bgm = Row.Nested(typeof(Info_Sound), "Master_SoundBGM");
			// The lobby music rows point at raw pids 1 to 3 (the Login, Lobby and Adventure
			// files), and the battle rows below point at 4 and 5 (Battle and Boss). Each row's
			// index repeats its dictionary key.
			t["Sound/SoundBGMLobby_Table"] = Row.Dic(typeof(int), bgm,
				(int)Info_Sound.E_BGM_LOBBY.Login, Sound("Master_SoundBGM", new { index = (int)Info_Sound.E_BGM_LOBBY.Login, pid = 1 }),
				(int)Info_Sound.E_BGM_LOBBY.LobbyMain, Sound("Master_SoundBGM", new { index = (int)Info_Sound.E_BGM_LOBBY.LobbyMain, pid = 2 }),
				(int)Info_Sound.E_BGM_LOBBY.Adventure, Sound("Master_SoundBGM", new { index = (int)Info_Sound.E_BGM_LOBBY.Adventure, pid = 3 }));
			t["Sound/SoundBGMBattle_Table"] = Row.Dic(typeof(int), bgm,
				(int)Info_Sound.E_BGM_BATTLE.Ingame01, Sound("Master_SoundBGM", new { index = (int)Info_Sound.E_BGM_BATTLE.Ingame01, pid = 4 }),
				(int)Info_Sound.E_BGM_BATTLE.IngameBoss, Sound("Master_SoundBGM", new { index = (int)Info_Sound.E_BGM_BATTLE.IngameBoss, pid = 5 }));

			Type ui = Row.Nested(typeof(Info_Sound), "Master_SoundUI");
			t["Sound/SoundUI_Table"] = Row.Dic(typeof(int), ui,
				(int)Info_Sound.E_UI.Click, Sound("Master_SoundUI", new { index = (int)Info_Sound.E_UI.Click, pid = 6, localType = (int)Info_Sound.E_UI_LOCAL_TYPE.DontUnload }),
				(int)Info_Sound.E_UI.Close, Sound("Master_SoundUI", new { index = (int)Info_Sound.E_UI.Close, pid = 7, localType = (int)Info_Sound.E_UI_LOCAL_TYPE.DontUnload }));

			// A pid_2 of 0 matches no raw row, since raw pids start at 1. The pid_1 value 11 is
			// the "FX/Swing" file.
			t["Sound/SoundFXUnit_Table"] = Row.Dic(typeof(int), Row.Nested(typeof(Info_Sound), "Master_SoundFxUnit"),
				(int)Info_Sound.E_FX_UNIT.FootstepNormal, Sound("Master_SoundFxUnit", new { index = (int)Info_Sound.E_FX_UNIT.FootstepNormal, pid_1 = 11, pid_2 = 0 }));
			t["Sound/SoundFXEtc_Table"] = Row.Dic(typeof(int), Row.Nested(typeof(Info_Sound), "Master_SoundFxEtc"),
				(int)Info_Sound.E_FX_ETC.InGame_Win, Sound("Master_SoundFxEtc", new { index = (int)Info_Sound.E_FX_ETC.InGame_Win, pid = 8 }),
				(int)Info_Sound.E_FX_ETC.InGame_Lose, Sound("Master_SoundFxEtc", new { index = (int)Info_Sound.E_FX_ETC.InGame_Lose, pid = 9 }));
			t["Sound/SoundFXBattleHit_Table"] = Row.Dic(typeof(int), Row.Nested(typeof(Info_Sound), "Master_SoundFxBattleHit"),
				(int)Info_Sound.E_FX_BATTLE_HIT.Ps_SwordMid, Sound("Master_SoundFxBattleHit", new { index = (int)Info_Sound.E_FX_BATTLE_HIT.Ps_SwordMid, pid_1 = 10, pid_2 = 0 }));
			// Keyed by effect name rather than by number. Its fxHitIndex names Ps_SwordMid, the
			// only row of SoundFXBattleHit_Table, so the link has a hit row to resolve to.
			t["Sound/SoundFxBattleHitEfxLink_Table"] = Row.Dic(typeof(string), Row.Nested(typeof(Info_Sound), "Master_SoundFxBattleHitEfxLink"),
				"Efx_Hit", Sound("Master_SoundFxBattleHitEfxLink", new { efxName = "Efx_Hit", fxHitIndex = (int)Info_Sound.E_FX_BATTLE_HIT.Ps_SwordMid }));
			t["Sound/SoundFXBattleAtk_Table"] = Row.Dic(typeof(int), Row.Nested(typeof(Info_Sound), "SoundFxBattleAtk"),
				(int)Info_Sound.E_FX_BATTLE_ATTACK.SwordMid_Swing, Sound("SoundFxBattleAtk", new { index = (int)Info_Sound.E_FX_BATTLE_ATTACK.SwordMid_Swing, pid_1 = 11, pid_2 = 0 }));
			t["Sound/SoundFXBattleSkill_Table"] = Row.Dic(typeof(int), Row.Nested(typeof(Info_Sound), "Master_SoundFxBattleSkill"),
				1, Sound("Master_SoundFxBattleSkill", new { index = 1, pid_a = 10, pid_b = 11, pid_c = 0 }));
		}

		static Info_NavigationData.TutorialDeckData TutorialSlot(Def.EDECKSLOT_TYPE type, int pid)
		{
			// Every tutorial slot gets the same level 3, evolution 1, enhance 0, starting mana 5
			// and skill level 1; only the slot type and pid differ.
			return Row.Make<Info_NavigationData.TutorialDeckData>(new { _type = type, _iPID = pid, _iLevel = 3, _byEvolution = (byte)1, _byEnhance = (byte)0, _BeginningMana = 5, _iSkillLevel = 1 });
		}

		/// <summary>
		/// PID of the lobby guide. It serves as the guide's master key, as its key in
		/// Navigation_Lobby_Table and as iPID of each step, so changing it here moves all three
		/// together.
		/// </summary>
		const int LobbyGuide = 2;

		/// <summary>
		/// Only step and dialog vary between calls. Every lobby step sits on the HOME panel with no
		/// condition, no direction and -1 in both picking fields.
		/// </summary>
		static Info_NavigationData.LobbyNaviData LobbyStep(int step, int dialog)
		{
			return Row.Make<Info_NavigationData.LobbyNaviData>(new
			{
				iPID = LobbyGuide, iStep = step, iPickingObjectPID = -1, iPickingObjectIndex = -1, iDialogTemplatePID = dialog,
				Direct_Type = Info_NavigationData.ELOBBY_DIRECT_TYPE.NONE, Location_Type = PanelManager.EPANEL.HOME,
				Condition_Type = Info_NavigationData.ECONDITION_LOBBY_TYPE.NOTHING,
			});
		}

		/// <summary>
		/// All templates share no effect, the CLICK bubble event and no picking camera. The caller
		/// picks only the pid, type, side, speaker and text ID.
		/// </summary>
		static Info_Dialog.DialogTemplateData Template(int pid, Info_Dialog.EDIALOG_TYPE type, Info_Dialog.EDIALOG_DIRECTION dir, int charID, int textID)
		{
			return Row.Make<Info_Dialog.DialogTemplateData>(new
			{
				_iPID = pid, _type = type, _direction = dir, _Effect = Info_Dialog.EEFFECT_TYPE.NONE, _BubbleEvent = Info_Dialog.EBUBBLE_EVENT_TYPE.CLICK,
				_iDialogCharID = charID, _iDialogTextID = textID, _PickingCamera = false,
			});
		}

		public static void Add(Dictionary<string, object> t)
		{
			// Add replaces any entry t already has under each of these keys, because it assigns
			// through the indexer.
			AddSounds(t);

			t["Loading_Table"] = new Dictionary<int, Info_LoadingText.SLoadingText>
			{
				{ 1, new Info_LoadingText.SLoadingText { iPID = 1, iCharImagePID = Ids.Knight, iBackgroundImage_PID = 1, byGameMode_1 = 0, byGameMode_2 = 1, byGameMode_3 = 255, strDesID = S("LoadingTip_1", "Put strong units in the front row."), strCharName = "CharName_1001" } },
				{ 2, new Info_LoadingText.SLoadingText { iPID = 2, iCharImagePID = Ids.Mage, iBackgroundImage_PID = 1, byGameMode_1 = 8, byGameMode_2 = 9, byGameMode_3 = 13, strDesID = S("LoadingTip_2", "Spells cost mana; spend it wisely."), strCharName = "CharName_1003" } },
				{ 3, new Info_LoadingText.SLoadingText { iPID = 3, iCharImagePID = Ids.Priest, iBackgroundImage_PID = 2, byGameMode_1 = 11, byGameMode_2 = 14, byGameMode_3 = 15, strDesID = S("LoadingTip_3", "A healer keeps the team standing."), strCharName = "CharName_1004" } },
			};

			// The first-play tutorial (one in-game guide on the tutorial stage) and the lobby guide after it.
			t["Navigation_Master_Table"] = new Dictionary<int, Info_NavigationData.NavigationMasterData>
			{
				{
					Info_NavigationData.TUTORIAL_NAVI_PID, Row.Make<Info_NavigationData.NavigationMasterData>(new
					{
						iPID = Info_NavigationData.TUTORIAL_NAVI_PID, iCondition_Value = Ids.TutorialStage, EndTiming = Info_NavigationData.ENAVIGATION_END_TIMING.LAST_NAVI,
						condition_Type = Info_NavigationData.ENAVIGATION_CONDITION.AT_STAGE, NaviType = Info_NavigationData.ENAVIGATION_TYPE.INGAME,
					})
				},
				{
					LobbyGuide, Row.Make<Info_NavigationData.NavigationMasterData>(new
					{
						iPID = LobbyGuide, iCondition_Value = Info_NavigationData.TUTORIAL_NAVI_PID, EndTiming = Info_NavigationData.ENAVIGATION_END_TIMING.LAST_NAVI,
						condition_Type = Info_NavigationData.ENAVIGATION_CONDITION.PRECEDE_NAVI, NaviType = Info_NavigationData.ENAVIGATION_TYPE.LOBBY_NAVI,
					})
				},
			};
			// The tutorial's single in-game step opens dialog template 1 (speaker 1, text 101) at
			// START_GAME. It is keyed by the same TUTORIAL_NAVI_PID as its master row, which the
			// lobby guide's master row also names as the guide that comes first.
			t["Navigation_InGame_Table"] = new Dictionary<int, List<Info_NavigationData.InGameNaviData>>
			{
				{
					Info_NavigationData.TUTORIAL_NAVI_PID, new List<Info_NavigationData.InGameNaviData>
					{
						Row.Make<Info_NavigationData.InGameNaviData>(new { iPID = Info_NavigationData.TUTORIAL_NAVI_PID, iStep = 1, iPickingObjectPID = 0, iDialogTemplatePID = 1, Condition_Type = Info_NavigationData.ECONDITION_INGAME_TYPE.START_GAME }),
					}
				},
			};
			// A lobby guide after the tutorial's: two talks on the home.
			t["Navigation_Lobby_Table"] = new Dictionary<int, List<Info_NavigationData.LobbyNaviData>>
			{
				{ LobbyGuide, new List<Info_NavigationData.LobbyNaviData> { LobbyStep(0, 3), LobbyStep(1, 4) } },
			};
			// The summoner comes first: the tutorial's summoner card has UID 10000 (Info_Deck.SummonerCard).
			t["Tutorial_Char_Info"] = new List<Info_NavigationData.TutorialDeckData>
			{
				TutorialSlot(Def.EDECKSLOT_TYPE.CHAR, Ids.Luna),
				TutorialSlot(Def.EDECKSLOT_TYPE.CHAR, Ids.Knight),
				TutorialSlot(Def.EDECKSLOT_TYPE.CHAR, Ids.Archer),
				TutorialSlot(Def.EDECKSLOT_TYPE.CHAR, Ids.Mage),
				TutorialSlot(Def.EDECKSLOT_TYPE.SPELL, Ids.FireRain),
			};

			// The scenario is built with Ids.Scenario and stored under the same number. Its two
			// steps are added in order, START_GAME first and END_GAME second, each condition cast
			// to byte.
			Info_Scenario.Scenario_Data scenario = new Info_Scenario.Scenario_Data(Ids.Scenario);
			scenario.AddStep(1, 1, (byte)Info_NavigationData.ECONDITION_INGAME_TYPE.START_GAME);
			scenario.AddStep(2, 2, (byte)Info_NavigationData.ECONDITION_INGAME_TYPE.END_GAME);
			t["Scenario_Table"] = new Dictionary<int, Info_Scenario.Scenario_Data> { { Ids.Scenario, scenario } };

			// The names of speakers 1 and 2 go into DialogStrings under 1 and 2 through D. The
			// template rows below refer to these speakers by the same numbers.
			t["DialogChar_Table"] = new Dictionary<int, Info_Dialog.DialogCharData>
			{
				{ 1, Row.Make<Info_Dialog.DialogCharData>(new { _iPID = 1, _iNameStringPID = D(1, "Luna"), _strImagePath_FullSize = "Dialog/Luna", _strImagePath_SmallSize = "Dialog/Luna_S" }) },
				{ 2, Row.Make<Info_Dialog.DialogCharData>(new { _iPID = 2, _iNameStringPID = D(2, "Goblin"), _strImagePath_FullSize = "Dialog/Goblin", _strImagePath_SmallSize = "Dialog/Goblin_S" }) },
			};
			// Template 1 is used by the in-game step, and templates 3 and 4 by the two lobby
			// steps. Speaker 1 talks from the left and speaker 2 from the right.
			t["DialogTemplate_Table"] = new Dictionary<int, Info_Dialog.DialogTemplateData>
			{
				{ 1, Template(1, Info_Dialog.EDIALOG_TYPE.NORMAL, Info_Dialog.EDIALOG_DIRECTION.LEFT, 1, D(101, "Summon your units and win the fight!")) },
				{ 2, Template(2, Info_Dialog.EDIALOG_TYPE.NORMAL, Info_Dialog.EDIALOG_DIRECTION.RIGHT, 2, D(102, "We will be back...")) },
				{ 3, Template(3, Info_Dialog.EDIALOG_TYPE.NORMAL, Info_Dialog.EDIALOG_DIRECTION.LEFT, 1, D(103, "Welcome to the lobby! New places open as you level up.")) },
				{ 4, Template(4, Info_Dialog.EDIALOG_TYPE.NORMAL, Info_Dialog.EDIALOG_DIRECTION.LEFT, 1, D(104, "Your quest shows what to do next.")) },
			};

			// Each help row under its panel's number, which the help popup looks it up by (Info_Help.TryGetHelpData).
			t["Advice_table"] = new Dictionary<int, Info_Help.Help_MasterData>
			{
				{ 4, Help(4, PanelManager.EPANEL.UNIT, Ids.Knight, "Units", "Heroic stages drop the summon stones a unit evolves with.", "Enhance units with artifacts.", "Evolve them with summon stones.") },
				{ 26, Help(26, PanelManager.EPANEL.SPELLBOOK, Ids.Mage, "Spells", "Train your summoner's rank to seal stronger spells.", "Spells are cast by your summoner in battle.") },
				{ 11, Help(11, PanelManager.EPANEL.ARENA, Ids.Rogue, "Arena", "Set a strong defence deck: other players fight it while you are away.", "Beat other players to climb the tiers.") },
			};
		}

		/// <summary>
		/// Builds the text keys from pid and position, so Help(4, ...) with two lines stores
		/// HelpTitle_4, HelpTip_4, HelpText_4_0 and HelpText_4_1. With no lines, lstTextID is an
		/// empty list. Each row gets one Help_TextData holding the title and all lines.
		/// </summary>
		static Info_Help.Help_MasterData Help(int pid, PanelManager.EPANEL panel, int image, string title, string tip, params string[] lines)
		{
			List<string> keys = new List<string>();
			for (int i = 0; i < lines.Length; i++)
			{
				keys.Add(S("HelpText_" + pid + "_" + i, lines[i]));
			}
			Info_Help.Help_TextData text = Row.Make<Info_Help.Help_TextData>(new { strTitleID = S("HelpTitle_" + pid, title), lstTextID = keys });
			// The pid is cast to byte with no range check, so it has to stay within 0 to 255. In
			// the default unchecked context, 300 would become 44 and no longer match the
			// dictionary key.
			return Row.Make<Info_Help.Help_MasterData>(new
			{
				PID = (byte)pid, HelpContents = panel, imagePID = image, strTipID = S("HelpTip_" + pid, tip), lstHelpText = new List<Info_Help.Help_TextData> { text },
			});
		}
	}
}
