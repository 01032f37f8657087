namespace Def
{
	/// <summary>
	/// Tests on item PIDs: the PIDs below ENONE_ITEM_PID.MAX are balances, not items.
	/// </summary>
	public static class Util
	{
		/// <summary>
		/// True for a balance PID (diamonds, gold, coins, exp, stamina, tickets): DIA to below MAX.
		/// </summary>
		public static bool IsSortOfNoneItemPID(int iPID)
		{
			return iPID >= (int)ENONE_ITEM_PID.DIA && iPID < (int)ENONE_ITEM_PID.MAX;
		}

		/// <summary>
		/// True for the currencies: diamonds, gold and the arena, war and guild coins.
		/// </summary>
		public static bool IsSortOfMoneyItemPID(int iPID)
		{
			switch ((ENONE_ITEM_PID)iPID)
			{
				case ENONE_ITEM_PID.DIA:
				case ENONE_ITEM_PID.GOLD:
				case ENONE_ITEM_PID.ARENA_COIN:
				case ENONE_ITEM_PID.WAR_COIN:
				case ENONE_ITEM_PID.GUILD_COIN:
					return true;
			}
			return false;
		}
	}
}
