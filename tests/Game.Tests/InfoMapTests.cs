using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using BrivaFen;
using UnityEngine;
using Xunit;
using Mode = Info_Map.EGAME_MODE_TYPE;

// Info_Map reads its tables only through LoadFile (Resources "Tables/Map/..."), so the tables are written as the
// data step would build them, with BinaryFormatter, into a folder the engine stand-in's Resources reads from.
[Collection("Engine")]
public class InfoMapTests : IClassFixture<InfoMapTests.TableFolder>
{
	public class TableFolder : IDisposable
	{
		public readonly string root = Directory.CreateTempSubdirectory("InfoMapTests").FullName;

		public TableFolder()
		{
			AppContext.SetSwitch("System.Runtime.Serialization.EnableUnsafeBinaryFormatterSerialization", true);
			// Campaign chapter 0 = 101, 102; chapter 1 = 201, 202; the tutorial stage sits in the table but not in the order.
			Dictionary<int, Info_Map.Master_Stage> campaign = new Dictionary<int, Info_Map.Master_Stage>();
			foreach (int pid in new[] { 202, 101, 201, 102, Info_NavigationData.TUTORIAL_STAGE_PID })
			{
				Info_Map.Master_Stage stage = new Info_Map.Master_Stage();
				stage.iPID = pid;
				stage.GameMode = Mode.CAMPAIGN_NORMAL;
				stage.iChapterIndex = pid / 100 - 1;
				stage.iStageIndex = pid % 100 - 1;
				stage.Monster.SpawnMonsters = new[] { new Info_Map.Master_SpawnMonster { iPID = 5000 + pid } };
				campaign.Add(pid, stage);
			}
			Dictionary<Mode, Dictionary<int, Info_Map.Master_Stage>> stages = new Dictionary<Mode, Dictionary<int, Info_Map.Master_Stage>>();
			stages.Add(Mode.CAMPAIGN_NORMAL, campaign);
			Write("Stage_Table", stages);
			Write("StartPos_Table", new Dictionary<int, List<Info_Map.CharStartPosInfo>>());
			UnityEngine.Engine.Reset(); // forgets any table Resources has cached
		}

		public void Dispose()
		{
			Directory.Delete(root, true);
		}

		void Write(string name, object table)
		{
			string dir = Path.Combine(root, "Tables", "Map");
			Directory.CreateDirectory(dir);
			using (FileStream fs = File.Create(Path.Combine(dir, name + ".bytes")))
			{
				new BinaryFormatter().Serialize(fs, table);
			}
		}
	}

	readonly Info_Map map;

	public InfoMapTests(TableFolder folder)
	{
		string oldRoot = Resources.rootPath;
		Resources.rootPath = folder.root;
		try
		{
			map = ScriptableObject.CreateInstance<Info_Map>();
			map.Data_Init();
		}
		finally
		{
			Resources.rootPath = oldRoot;
		}
	}

	// Flags: campaign, arena, match, auto summon, not summoner, item drop, boss mark.
	string Flags()
	{
		bool[] flags = { map.Check_CampaignMode(), map.Check_ArenaMode(), map.Check_MatchMode(), map.Check_AutoSummonMode(),
			map.Check_NotSummonerMode(), map.Check_InGameItemDropEnable(), map.Check_InGameNeedBossMarkMode() };
		return string.Concat(Array.ConvertAll(flags, b => b ? "1" : "0"));
	}

	[Fact]
	public void ModeChecksFollowEachFamily()
	{
		(Mode mode, string flags)[] cases =
		{
			(Mode.CAMPAIGN_HEROIC, "1000011"),
			(Mode.HERO_TEST2, "0000011"),
			(Mode.TEST_TOWER1, "0000011"),
			(Mode.RAID, "0000001"),
			(Mode.ARENA, "0111000"),
			(Mode.FRIEND_MATCH, "0011000"),
			(Mode.EXPLORE_ATTACK_NotUsed, "0010000"),
			(Mode.EXPLORE_FARM, "0000100"),
		};
		foreach ((Mode mode, string flags) c in cases)
		{
			map.SetGameMode(c.mode);
			Assert.Equal(c.mode + " " + c.flags, c.mode + " " + Flags());
		}
	}

	// Order is by PID across chapters; the tutorial stage is not part of it.
	[Fact]
	public void NextAndPreviousStageCrossChapterEnds()
	{
		Assert.Equal(201, map.GetNextStagePID(Mode.CAMPAIGN_NORMAL, 102));
		Assert.Equal(102, map.GetPrevStagePID(201, Mode.CAMPAIGN_NORMAL));
		Assert.Equal(101, map.GetNextStagePID(Mode.CAMPAIGN_NORMAL, 0));
		Assert.Equal(-1, map.GetNextStagePID(Mode.CAMPAIGN_NORMAL, 202));
		Assert.Equal(0, map.GetPrevStagePID(101, Mode.CAMPAIGN_NORMAL));
		Assert.Equal(2, map.GetChapterStageCount(1));
	}

	static SStageState State(int pid, byte stars)
	{
		return new SStageState { iStage_PID = pid, byStar_Count = stars };
	}

	// Page 0 replaces the clear state, later pages add to it; hero stages also bring their charge count.
	[Fact]
	public void StageReplyPagesSetClearState()
	{
		Rpy_Stage page0 = new Rpy_Stage { iPageCurCount = 0, listNormalStage = new List<SStageState> { State(101, 3) },
			listHeroStage = new List<SStageState_Hero> { new SStageState_Hero { tStateState = State(101, 2), byResetTryCnt = 2 } } };
		map.Recv_Rpy_Stage(page0);
		map.Recv_Rpy_Stage(new Rpy_Stage { iPageCurCount = 1, listNormalStage = new List<SStageState> { State(102, 1) } });

		Assert.True(map.IsClearStage(Mode.CAMPAIGN_NORMAL, 101));
		Assert.Equal(3, map.GetStageClearInfo(101, Mode.CAMPAIGN_NORMAL).byStar_Count);
		Assert.True(map.IsClearStage(Mode.CAMPAIGN_HEROIC, 101));
		Assert.Equal(2, map.GetHeroChargeCount(101));
		Assert.Equal(102, map.GetLastClearStagePID(Mode.CAMPAIGN_NORMAL));
		Assert.True(map.IsClearCurrentChapter(Mode.CAMPAIGN_NORMAL, 0));
		Assert.False(map.IsClearCurrentChapter(Mode.CAMPAIGN_NORMAL, 1));

		map.Recv_Rpy_Stage(new Rpy_Stage { iPageCurCount = 0, listNormalStage = new List<SStageState> { State(201, 1) } });
		Assert.False(map.IsClearStage(Mode.CAMPAIGN_NORMAL, 101));
		Assert.False(map.IsClearStage(Mode.CAMPAIGN_HEROIC, 101));
		Assert.Equal(201, map.GetLastClearStagePID(Mode.CAMPAIGN_NORMAL));
	}

	// The checksum sent to the server must change when any stage row (including its monsters) changes.
	[Fact]
	public void MapChecksumChangesWithAStageRow()
	{
		int before = map.Get_Map_CheckSum(Mode.CAMPAIGN_NORMAL);
		map.GetStageInfo(Mode.CAMPAIGN_NORMAL, 201).Monster.iLevel += 1;
		int afterLevel = map.Get_Map_CheckSum(Mode.CAMPAIGN_NORMAL);
		map.GetStageInfo(Mode.CAMPAIGN_NORMAL, 202).Monster.SpawnMonsters[0].iPID += 1;
		Assert.NotEqual(before, afterLevel);
		Assert.NotEqual(afterLevel, map.Get_Map_CheckSum(Mode.CAMPAIGN_NORMAL));
	}
}
