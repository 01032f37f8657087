using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MathRulesTests
{
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 4);
		Assert.Equal(expected.y, actual.y, 4);
		Assert.Equal(expected.z, actual.z, 4);
	}

	// Starts at the first point, ends at the last, and the middle is pulled by the two inner points.
	[Fact]
	public void BezierRunsFromFirstToLastPoint()
	{
		Bezier curve = new Bezier(new Vector3(0, 0, 0), new Vector3(0, 2, 0), new Vector3(2, 2, 1), new Vector3(2, 0, 1));
		Near(new Vector3(0, 0, 0), curve.GetPointAtTime(0f));
		Near(new Vector3(2, 0, 1), curve.GetPointAtTime(1f));
		Near(new Vector3(1, 1.5f, 0.5f), curve.GetPointAtTime(0.5f));
	}

	// A reply that moves on to a next quest with more tasks reports no task of it as newly done (tasks of two quests are
	// not compared) and sets the new quest's counts; the change itself counts as the quest cleared.
	[Fact]
	public void NextQuestWithMoreTasksReportsNoneDone()
	{
		Info_Quest.CQuest_NowInfo now = new Info_Quest.CQuest_NowInfo();
		now.SetNowQuest(Quest(1, 1), 0, 0, 0);
		now.SetNowQuest(Quest(2, 3), 1, 1, 0);
		Assert.Empty(now.GetNowCompleteQuestMissions());
		Assert.True(now.IsQuestClear());
		Assert.Equal(1, now.GetNowQuest().lstQuestMission[1].iCount);
	}

	static Info_Quest.CQuestData Quest(int pid, int tasks)
	{
		Info_Quest.CQuestData quest = new Info_Quest.CQuestData { iQuestPID = pid, lstQuestMission = new List<Info_Quest.CQuest_Mission>(), lstReward = new List<Info_Quest.SQuest_Reward>() };
		for (int i = 0; i < tasks; i++)
			quest.lstQuestMission.Add(new Info_Quest.CQuest_Mission(pid * 10 + i, 1, "Task", 0, 0));
		return quest;
	}

	// Grid is [column, row]; a quoted field keeps its comma and "" is a quote; short lines leave null cells.
	[Fact]
	public void CsvGridKeepsQuotedComma()
	{
		string[,] grid = CSVReader.SplitCsvGrid("1,\"Seoul, Korea\",x\r\n2,\"say \"\"hi\"\"\"");
		Assert.Equal(3, grid.GetLength(0));
		Assert.Equal(2, grid.GetLength(1));
		Assert.Equal("Seoul, Korea", grid[1, 0]);
		Assert.Equal("x", grid[2, 0]);
		Assert.Equal("2", grid[0, 1]);
		Assert.Equal("say \"hi\"", grid[1, 1]);
		Assert.Null(grid[2, 1]);
	}

	// A battle cry aimed at the own side's lowest-mana or lowest-HP unit is shown on the own side; the enemy's
	// highest-HP unit stays on the enemy side.
	[Fact]
	public void OwnTeamLowestTargetsCryOnTheOwnTeam()
	{
		Assert.Equal(Info_Skill.eBATTLE_CRY_TARGET.MY_TEAM, Info_Skill.ConvSkillTargetToBattleCryTarget(Info_Skill.eTARGET_TYPE.MY_TEAM_LOWER_MP));
		Assert.Equal(Info_Skill.eBATTLE_CRY_TARGET.MY_TEAM, Info_Skill.ConvSkillTargetToBattleCryTarget(Info_Skill.eTARGET_TYPE.MY_TEAM_LOWER_HP));
		Assert.Equal(Info_Skill.eBATTLE_CRY_TARGET.ENEMY_TEAM, Info_Skill.ConvSkillTargetToBattleCryTarget(Info_Skill.eTARGET_TYPE.ENEMY_TEAM_HIGHER_HP));
	}
}
