// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform): shows no UI; reports answer success only while signed in.
using System;

namespace GooglePlayGames
{
	public class PlayGamesLocalUser
	{
		public bool authenticated;
	}

	public class PlayGamesPlatform
	{
		static readonly PlayGamesPlatform s_Instance = new PlayGamesPlatform();

		public readonly PlayGamesLocalUser localUser = new PlayGamesLocalUser();

		public static PlayGamesPlatform Instance
		{
			get { return s_Instance; }
		}

		public void ShowAchievementsUI()
		{
		}

		public void ShowLeaderboardUI()
		{
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (callback != null)
			{
				callback(localUser.authenticated);
			}
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (callback != null)
			{
				callback(localUser.authenticated);
			}
		}
	}
}
