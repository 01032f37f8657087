using System;

/// <summary>
/// Battle formulas used by Char when damage, heals and energy are worked out. Rates are whole
/// percentages (an avoid rate of 10 means 10%), as the rest of the battle code reads them.
/// </summary>
public static class UtilStatus
{
	/// <summary>
	/// Damage left after defence: the attack magnitude less the defence, never below 0. Example:
	/// 100 against a defence of 30 gives 70; against 0 it gives 100.
	/// </summary>
	public static int CalculateDamage(int iAttackValue, int iDefenceValue)
	{
		return Math.Max(0, iAttackValue - iDefenceValue);
	}

	/// <summary>
	/// Defence after physical penetration, a percentage of the defence that is ignored. Example:
	/// a defence of 200 with a penetration of 25 gives 150.
	/// </summary>
	public static int PhysicalPenetration(int iDefenceValue, int iPenetrationRate)
	{
		return Penetrate(iDefenceValue, iPenetrationRate);
	}

	/// <summary>
	/// Magic defence after magic penetration, worked out as PhysicalPenetration.
	/// </summary>
	public static int MagicalPenetration(int iDefenceValue, int iPenetrationRate)
	{
		return Penetrate(iDefenceValue, iPenetrationRate);
	}

	private static int Penetrate(int iDefenceValue, int iPenetrationRate)
	{
		int iRate = Math.Min(100, Math.Max(0, iPenetrationRate));
		return iDefenceValue - (iDefenceValue * iRate / 100);
	}

	/// <summary>
	/// Critical roll. The attacker's critical stat divided by its level is the chance in percent,
	/// so a critical of 40 at level 1 hits 40% of the time and at level 4 10%. Fixed damage never
	/// crits.
	/// </summary>
	public static bool Calculate_Critical(Info_Skill.eDAMAGE_STYLE eDmgType, int iCriticalValue, int iLevel)
	{
		if (eDmgType == Info_Skill.eDAMAGE_STYLE.FIXED || iCriticalValue <= 0)
		{
			return false;
		}

		int iRate = iCriticalValue / Math.Max(1, iLevel);
		if (iRate >= 100)
		{
			return true;
		}
		return SR_Global.Rand(0, 99) < iRate;
	}

	/// <summary>
	/// Hit rate in percent: 100 plus the accuracy less the avoid rate. The caller misses when its
	/// 0..100 dice is above it, so 100 or more always hits.
	/// </summary>
	public static int AccuracyRate(float fAccuracyRate, float fAvoidRate)
	{
		return Convert.ToInt32(100f + fAccuracyRate - fAvoidRate);
	}

	/// <summary>
	/// HP drained from a hit: the given percentage of the damage magnitude. The level does not
	/// change the amount. Example: 200 damage with 15% gives 30.
	/// </summary>
	public static int CaculateLifeDrain(int iDamageValue, float fLifeDrainPercent, int iLevel)
	{
		if (fLifeDrainPercent <= 0f)
		{
			return 0;
		}
		return (int)(Math.Abs(iDamageValue) * fLifeDrainPercent / 100f);
	}

	/// <summary>
	/// Energy gained from damage taken, on the 1000 energy scale: the share of MaxHP lost, scaled
	/// by the line the unit stands in (front 1, center 0.75, rear 0.5, from the position prefix).
	/// Example: losing 100 of 1000 HP in the front line gives 100.
	/// </summary>
	public static int EnergyRecovery(int iDamageValue, int iMaxHP, int iPosition)
	{
		if (iMaxHP <= 0)
		{
			return 0;
		}

		float fLineRate = 1f;
		if (iPosition >= (int)Info_Char.E_POSITION_PREFIX.REAR)
		{
			fLineRate = 0.5f;
		}
		else if (iPosition >= (int)Info_Char.E_POSITION_PREFIX.CENTER)
		{
			fLineRate = 0.75f;
		}

		return (int)(Math.Abs((long)iDamageValue) * 1000L / iMaxHP * fLineRate);
	}

	/// <summary>
	/// The extra HP a heal gets: the attack-scaled parts plus the HEAL_INCREASE percentage of the
	/// whole, as the skill tooltip shows it. Example: 200 HP, 50 physical and 0 magic with an
	/// increase of 20 gives 300 in all, so 100 is returned.
	/// </summary>
	public static int HealIncrease(int iHP, int iPhysicalValue, int iMagicValue, float fHealIncrease)
	{
		int iTotal = Convert.ToInt32((iHP + iPhysicalValue + iMagicValue) * (1f + fHealIncrease / 100f));
		return iTotal - iHP;
	}
}
