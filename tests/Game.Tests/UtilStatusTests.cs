using Xunit;

public class UtilStatusTests
{
	// Char.9 passes magnitudes: defence comes off the hit, never below 0, and a zero defence leaves it whole.
	[Fact]
	public void DamageIsAttackLessDefenceNeverBelowZero()
	{
		Assert.Equal(70, UtilStatus.CalculateDamage(100, 30));
		Assert.Equal(100, UtilStatus.CalculateDamage(100, 0));
		Assert.Equal(0, UtilStatus.CalculateDamage(30, 100));
	}

	// DEF_PEN / MAGIC_DEF_PEN ignore that percentage of the defence; rates outside 0..100 are clamped.
	[Fact]
	public void PenetrationIgnoresAPercentageOfDefence()
	{
		Assert.Equal(150, UtilStatus.PhysicalPenetration(200, 25));
		Assert.Equal(0, UtilStatus.MagicalPenetration(200, 150));
		Assert.Equal(200, UtilStatus.MagicalPenetration(200, -10));
	}

	// Critical stat / level is the chance in percent: 100 or more always crits; fixed damage and no critical never do.
	[Fact]
	public void CriticalHitsAtFullRateButNeverOnFixedDamage()
	{
		Assert.True(UtilStatus.Calculate_Critical(Info_Skill.eDAMAGE_STYLE.PHYSIC, 200, 2));
		Assert.False(UtilStatus.Calculate_Critical(Info_Skill.eDAMAGE_STYLE.FIXED, 1000, 1));
		Assert.False(UtilStatus.Calculate_Critical(Info_Skill.eDAMAGE_STYLE.MAGIC, 0, 1));
	}

	[Fact]
	public void HitRateIsHundredPlusAccuracyLessAvoid()
	{
		Assert.Equal(80, UtilStatus.AccuracyRate(10f, 30f));
	}

	// Drain is a percentage of the hit's magnitude (damage is negative in Char); no drain stat gives nothing.
	[Fact]
	public void LifeDrainIsPercentOfDamage()
	{
		Assert.Equal(30, UtilStatus.CaculateLifeDrain(-200, 15f, 5));
		Assert.Equal(0, UtilStatus.CaculateLifeDrain(-200, 0f, 5));
	}

	// Energy on the 1000 scale from the share of MaxHP lost, scaled by the line: front 1, center 0.75, rear 0.5.
	[Fact]
	public void EnergyFromDamageDependsOnLine()
	{
		Assert.Equal(100, UtilStatus.EnergyRecovery(-100, 1000, (int)Info_Char.E_POSITION_PREFIX.FRONT + 1));
		Assert.Equal(75, UtilStatus.EnergyRecovery(-100, 1000, (int)Info_Char.E_POSITION_PREFIX.CENTER + 1));
		Assert.Equal(50, UtilStatus.EnergyRecovery(-100, 1000, (int)Info_Char.E_POSITION_PREFIX.REAR + 1));
		Assert.Equal(0, UtilStatus.EnergyRecovery(-100, 0, 0));
	}

	// The extra HP: the caster's attack-scaled parts plus HEAL_INCREASE percent of the whole heal.
	[Fact]
	public void HealIncreaseAddsAttackPartsAndPercent()
	{
		Assert.Equal(100, UtilStatus.HealIncrease(200, 50, 0, 20f));
		Assert.Equal(80, UtilStatus.HealIncrease(200, 50, 30, 0f));
	}
}
