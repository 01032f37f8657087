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
