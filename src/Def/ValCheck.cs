namespace Def
{
	/// <summary>
	/// The growth limits of cards (units and spells): enhance, evolution and the skill slots that
	/// enhance opens.
	/// </summary>
	public static class ValCheck
	{
		/// <summary>
		/// Highest enhance of a card: +11 (Info_Char.MAX_CARD_ENHANCE, the last enhance colour).
		/// </summary>
		public const int MAX_CARD_ENHANCE = Info_Char.MAX_CARD_ENHANCE;

		/// <summary>
		/// Highest evolution (stars) of a unit or spell: 5 (five stars are shown; a spell's second
		/// extra skill opens at 5).
		/// </summary>
		public const byte MAX_EVOLUTION = 5;

		/// <summary>
		/// How many of the first slotCount unit skill slots are open at this enhance: slot i opens once
		/// the enhance reaches Info_Skill.GetNeedEnhance(i) (slot 0 at once, then +1, +3, +6).
		/// </summary>
		public static int GetOpenSkillCount(byte byEnhance, int slotCount)
		{
			int count = 0;
			while (count < slotCount && Info_Skill.GetNeedEnhance(count) <= byEnhance)
				++count;
			return count;
		}

		/// <summary>
		/// The unit skill slot that opens exactly at this enhance (1 at +1, 2 at +3, 3 at +6), or -1
		/// when reaching this enhance opens none.
		/// </summary>
		public static int GetOpenSkillSlotIndexByEnhance(byte byEnhance)
		{
			for (int i = 1; i < Info_Char.MAX_UNIT_SKILL_SLOT; ++i)
			{
				if (Info_Skill.GetNeedEnhance(i) == byEnhance)
					return i;
			}
			return -1;
		}

		public static bool IsFullEvolution(byte byEvolution)
		{
			return byEvolution >= MAX_EVOLUTION;
		}

		public static bool IsEnableEvolutionMore(byte byEvolution)
		{
			return byEvolution < MAX_EVOLUTION;
		}

		/// <summary>
		/// Caps an evolution above the highest one to the highest.
		/// </summary>
		public static void AdjustEvolution(ref byte byEvolution)
		{
			if (byEvolution > MAX_EVOLUTION)
				byEvolution = MAX_EVOLUTION;
		}

		public static bool IsCharFullEnhance(byte byEnhance)
		{
			return byEnhance >= MAX_CARD_ENHANCE;
		}

		public static bool IsCharEnableEnhanceMore(byte byEnhance)
		{
			return byEnhance < MAX_CARD_ENHANCE;
		}

		/// <summary>
		/// Spells are cards too and share the card enhance limit.
		/// </summary>
		public static bool IsSpellFullEnhance(byte byEnhance)
		{
			return byEnhance >= MAX_CARD_ENHANCE;
		}
	}
}
