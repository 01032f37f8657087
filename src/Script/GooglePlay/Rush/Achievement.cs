/*
 * Holds compile-time string constants for account-level achievements one through six and one
 * arena-best-point leaderboard. Because they are const, their values are copied into any code that
 * refers to them when that code compiles.
 */
namespace Script.GooglePlay.Rush
{
	public static class Achievement
	{
		public const string achievement_account_level_3 = "YOUR_ACHIEVEMENT_ID_ACCOUNT_LEVEL_3";
		public const string achievement_account_level_4 = "YOUR_ACHIEVEMENT_ID_ACCOUNT_LEVEL_4";
		public const string achievement_account_level_5 = "YOUR_ACHIEVEMENT_ID_ACCOUNT_LEVEL_5";
		public const string achievement_account_level_6 = "YOUR_ACHIEVEMENT_ID_ACCOUNT_LEVEL_6";
		/// <summary>
		/// This is the only leaderboard entry here; all the others are achievements.
		/// </summary>
		public const string leaderboard_pvp_arena_best_point = "YOUR_LEADERBOARD_ID_PVP_ARENA_BEST_POINT";
		public const string achievement_account_level_1 = "YOUR_ACHIEVEMENT_ID_ACCOUNT_LEVEL_1";
		public const string achievement_account_level_2 = "YOUR_ACHIEVEMENT_ID_ACCOUNT_LEVEL_2";
	}
}
