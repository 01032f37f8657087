using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The login's data step (GameManager.DataSetting -> Info_Manager.DataInit) over the tables the build made
// (tools/TableMaker, copied beside the tests under Resources/Tables), and the look-ups the game rests on.
[Collection("Engine")]
public class DataTests : EngineTests
{
	// The kept "Manager" object with GameManager (its Awake creates the stores and preloads the strings), the login
	// scene's UI camera and its script held still.
	static Scene_Login MakeLoginScene()
	{
		GameManager.CREATECOUNT = 0;
		GameObject manager = new GameObject("Manager");
		new GameObject("InGameManager").transform.SetParent(manager.transform, false);
		manager.AddComponent<GameManager>();
		new GameObject("Camera", typeof(Camera), typeof(UICamera)).tag = "UICamera";
		GameObject loginObject = UnityEngine.Engine.NewPlaceholder("Scene_Login");
		loginObject.SetActive(false);
		Scene_Login login = loginObject.AddComponent<Scene_Login>();
		login.enabled = false;
		loginObject.SetActive(true);
		return login;
	}

	// The data step run on the frame loop, as the login scene runs it.
	static Info_Manager RunDataStep(Scene_Login login)
	{
		GameManager game = MonoSingleton<GameManager>.instance;
		bool done = false;
		game.StartCoroutine(Then(game.DataSetting(login), () => done = true));
		for (int frame = 0; frame < 300 && !done; frame++)
		{
			UnityEngine.Engine.Step();
		}
		Assert.True(done);
		return MonoSingleton<Info_Manager>.instance;
	}

	static IEnumerator Then(IEnumerator routine, System.Action next)
	{
		yield return routine;
		next();
	}

	// Loads every table without an error, in the language the device asks for (Korean here), then: a boss stage's
	// monsters with its summon deck, a name in the current language, the table checksums the login sends (the same
	// again after a logout and a second data step), and a unit's stats at a level.
	[Fact]
	public void LoginDataStepLoadsEveryTableAndServesTheLookups()
	{
		UnityEngine.Engine.Reset();
		SystemLanguage language = Application.systemLanguage;
		Application.systemLanguage = SystemLanguage.Korean;
		try
		{
			using (CaughtLogs logs = new CaughtLogs())
			{
				Scene_Login login = MakeLoginScene();
				Info_Manager im = RunDataStep(login);
				Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));

				// Goblin Camp (1004): Golem (boss, with the Goblin Chief deck), Orc, Skeleton, then the deck's Goblin.
				List<int> monsters = null;
				im.Map.GetStageInfo(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, 1004).Monster.GetherAllMonsters(ref monsters);
				Assert.Equal(new[] { 2004, 2002, 2003, 2001 }, monsters);
				Assert.All(monsters, pid => Assert.True(im.Char.IsValidCharPID(pid)));

				Assert.Equal("기사", im.String.GetString(im.Char.GetCharNameKey(1001)));

				List<BrivaFen.SCheckSum> sums = im.Get_CheckSum_List();
				Assert.Equal(12, sums.Count);
				Assert.DoesNotContain(sums, s => s.iCheckSum == 0);
				im.LogOutAndRestart();
				RunDataStep(login);
				Assert.True(logs.errors.Count == 0, string.Join("\n", logs.errors));
				Assert.Equal(sums.Select(s => (s.byMasterType, s.iCheckSum)), im.Get_CheckSum_List().Select(s => (s.byMasterType, s.iCheckSum)));

				// Knight (1001) at level 10, evolution 2, enhance 1, from the rows: STR/AGI/INT 10 + growth 1.5 * 10 +
				// enhance step 1's 2 + recipe step 0's Sword (STR 2, ATK 10), Shield (AGI 2, HP 50, DEF 10), Ring (INT 2),
				// Boots (AGI 1, HP 30), Crown (STR/AGI/INT 3, HP 100) and Cloak (AGI 2, HP 40) gives STR 32, AGI 35, INT 32;
				// HP 400 + 220 + 32 * 18 = 1196; ATK 30 + 10 + STR 32 + round(AGI 35 * 0.4) = 86; MAGIC_ATK 30 + round(32 * 2.4)
				// = 107; DEF 10 + 10 + round(32 * 0.15) + round(35 * 0.08) = 28.
				Info_Stat.CharStat_Result stats = new Info_Stat.CharStat_Result();
				new Info_Stat.MyCharTotalStat_BattlePower(im.Char.GetCharData(1001), 2, 1, null).CalcCharTotalStatTo(10, null, ref stats);
				Info_Stat.ECHAR_STAT_TYPE[] shown = { Info_Stat.ECHAR_STAT_TYPE.STR, Info_Stat.ECHAR_STAT_TYPE.AGI, Info_Stat.ECHAR_STAT_TYPE.INT,
					Info_Stat.ECHAR_STAT_TYPE.HP, Info_Stat.ECHAR_STAT_TYPE.ATK, Info_Stat.ECHAR_STAT_TYPE.MAGIC_ATK, Info_Stat.ECHAR_STAT_TYPE.DEF };
				Assert.Equal(new float[] { 32, 35, 32, 1196, 86, 107, 28 }, shown.Select(s => stats[s]));
			}
		}
		finally
		{
			Application.systemLanguage = language;
		}
	}
}
