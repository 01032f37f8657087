/*
 * Abstract base for social platform back ends. Subclasses implement the login, achievement and
 * leaderboard calls and share a map of achievement IDs to required account levels.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IXROREL.SocialPlatforms
{
    public abstract class SocialPlatformBase
    {
        /// <summary>
        /// Keys are achievement IDs and values are account levels; subclasses fill it and may
        /// remove entries once they are reported.
        /// </summary>
        protected Dictionary<string, int> dicAchievementLvID = new Dictionary<string, int>();

        protected SocialPlatformBase()
        {
        }

        public abstract void Init();
        public abstract bool IsAccountAccess();
        public abstract bool LoginOrAccountAccessCheck();
        public abstract void ShowAchievementsUI();
        public abstract void ShowLeaderboardUI();
        public abstract void AchievementUpdate(string achievementID, double progress);
        public abstract void LeaderBoardUpdate(string leaderBoardID, long value);
        public abstract void AchievementLevelUpdate(int userAccountLevel);
        public abstract void LeaderBoardPVPArenaBestPointUpdate(long PVPArenaBestPoint);
        /// <summary>
        /// Re-sends the current user level and arena best point through the subclass's level and
        /// leaderboard methods.
        /// </summary>
        public virtual void AllAchievementAndLeaderBoardUpdate()
        {
            Debug.LogFormat("AllAchievementAndLeaderBoardUpdate");
            // 도전 과제 레벨 초기화	
            AchievementLevelUpdate(MonoSingleton<Info_Manager>.instance.User.GetLevel());

            // 리더보드 PVP 전장 최고 점수 초기화
            LeaderBoardPVPArenaBestPointUpdate(MonoSingleton<Info_Manager>.instance.Arena.BestPoint);
        }

    }
}
