// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform): shows no UI; reports answer success only while signed in; each call is logged (ServiceLog).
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
			// The stub only logs; Play Games would open its achievements screen.
			ServiceLog.Call("GPG", "ShowAchievementsUI");
		}

		public void ShowLeaderboardUI()
		{
			ServiceLog.Call("GPG", "ShowLeaderboardUI");
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			ServiceLog.Call("GPG", "ReportProgress", achievementID, progress, localUser.authenticated);
			if (callback != null)
			{
				callback(localUser.authenticated);
			}
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			ServiceLog.Call("GPG", "ReportScore", score, board, localUser.authenticated);
			if (callback != null)
			{
				callback(localUser.authenticated);
			}
		}
	}
}
