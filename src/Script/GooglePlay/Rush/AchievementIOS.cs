/*
 * Holds five compile-time string constants for achievement identifiers, kept apart from the
 * account-level set. The declaration order does not follow their numbering.
 */
namespace Script.GooglePlay.Rush
{
	public static class AchievementIOS
	{
		public const string achievement_testachievement5 = "YOUR_IOS_ACHIEVEMENT_ID_5";
		public const string achievement_testachievement1 = "YOUR_IOS_ACHIEVEMENT_ID_1";
		public const string achievement_testachievement2 = "YOUR_IOS_ACHIEVEMENT_ID_2";
		public const string achievement_testachievement3 = "YOUR_IOS_ACHIEVEMENT_ID_3";
		public const string achievement_testachievement4 = "YOUR_IOS_ACHIEVEMENT_ID_4";
	}
}
