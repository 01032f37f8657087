/*
 * Connects the game to Google Play Games for achievements and leaderboards. The UI and report
 * calls first check IsAccountAccess, which needs both an authenticated Play Games user and a
 * stored user type of Google Plus. Init fills the inherited level map, and AchievementLevelUpdate
 * consumes it by unlocking and removing each entry whose level has been reached. Reports go out
 * through ReportProgress and ReportScore, and an ID equal to string.Empty is skipped.
 */
using System.Collections.Generic;
using ML.Auth;
using UnityEngine;
using Def;
using GooglePlayGames;

namespace IXROREL.SocialPlatforms
{
    public class SPGooglePlay : SocialPlatformBase
    {
        public SPGooglePlay() : base()
        {
        }

        /// <summary>
        /// Init must run once per instance, since Dictionary.Add throws on a key that is already
        /// present.
        /// </summary>
        public override void Init()
        {
            //업적 레벨 등록 (따라 해야할 경우 추가)

            dicAchievementLvID.Add("CgkIkbXV3LsbEAIQAg", 30);
            dicAchievementLvID.Add("CgkIkbXV3LsbEAIQAw", 40);
            dicAchievementLvID.Add("CgkIkbXV3LsbEAIQBA", 50);
            dicAchievementLvID.Add("CgkIkbXV3LsbEAIQBQ", 60);
            dicAchievementLvID.Add("CgkIkbXV3LsbEAIQBg", 70);
            dicAchievementLvID.Add("CgkIkbXV3LsbEAIQBw", 80);
        }

        public override bool IsAccountAccess()
        {
            return (PlayGamesPlatform.Instance.localUser.authenticated && MonoSingleton<Info_Manager>.instance.User.sUser.GetUserType() == Def.DEF_USER_TYPE.DEF_USER_TYPE_GOOGLEPLUS);
        }

        /// <summary>
        /// Returns true only when access already exists. Otherwise it starts authentication and
        /// returns false, because the callback never changes bAccountAccess.
        /// </summary>
        public override bool LoginOrAccountAccessCheck()
        {
            bool bAccountAccess = false;
            // 플랫폼 연결(유저 계정 교체 포함)
            // PlayGamesPlatform은 PLATFORM_ANDROID,PLATFORM_IOS 일때만 지원
            if (IsAccountAccess() == false)
            {
                MonoSingleton<AccountManager>.instance.Authenticate(Def.DEF_USER_TYPE.DEF_USER_TYPE_GOOGLEPLUS, false, delegate (bool result, DEF_USER_TYPE usertype, AuthBase authbase)
                {
                    Debug.LogFormat("[UI_UserInfoPopup] ConnectAccount_Google:: result:'{0}', usertype:'{1}', authbase:'{2}'", result, usertype, authbase);
                    // On success the authenticated account replaces the current one; a failure is
                    // only logged.
                    if (result)
                    {
                        MonoSingleton<AccountManager>.instance.ChangeAccount(usertype, authbase);
                    }
                });
            }
            else
            {
                bAccountAccess = true;
            }
            return bAccountAccess;
        }

        public override void ShowAchievementsUI()
        {
            if (IsAccountAccess())
            {
                PlayGamesPlatform.Instance.ShowAchievementsUI();
            }

        }

        public override void ShowLeaderboardUI()
        {
            if (IsAccountAccess())
            {
                PlayGamesPlatform.Instance.ShowLeaderboardUI();
            }

        }

        public override void AchievementUpdate(string achievementID, double progress)
        {
            // An ID equal to string.Empty, or no access, skips the report without any notice.
            if (achievementID != string.Empty && IsAccountAccess())
            {
                PlayGamesPlatform.Instance.ReportProgress(achievementID, progress, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("AchievementUpdate ID : " + achievementID + "  progress : " + progress);
                    }
                });
            }
        }

        public override void LeaderBoardUpdate(string leaderBoardID, long value)
        {
            if (leaderBoardID != string.Empty && IsAccountAccess())
            {
                // The result callback ignores both success and failure.
                PlayGamesPlatform.Instance.ReportScore(value, leaderBoardID, (bool success) => {

                });
            }
        }

        public override void AchievementLevelUpdate(int userAccountLevel)
        {
            if (IsAccountAccess())
            {
                // There is nothing to do once every level entry has been reported and removed.
                int nDicAchLvCount = dicAchievementLvID.Count;
                if (nDicAchLvCount == 0)
                    return;

                // Keys are copied to an array first so entries can be removed inside the loop
                // without invalidating the dictionary's key enumeration.
                string[] a_achKey = new string[nDicAchLvCount];
                dicAchievementLvID.Keys.CopyTo(a_achKey, 0);
                for (int i = 0; i < nDicAchLvCount; i++)
                {
                    // For example, at level 55 the entries for 30, 40 and 50 are reported at 100
                    // and removed, so later calls skip them, while 60 and above stay.
                    if (dicAchievementLvID[a_achKey[i]] <= userAccountLevel)
                    {
                        Debug.Log("#########   avhievement   ##########\n");
                        Debug.Log("LEVELUP achievement ID : " + a_achKey[i] + " value " + dicAchievementLvID[a_achKey[i]]);
                        AchievementUpdate(a_achKey[i], 100.0);
                        dicAchievementLvID.Remove(a_achKey[i]);
                    }
                }
            }
        }

        public override void LeaderBoardPVPArenaBestPointUpdate(long PVPArenaBestPoint)
        {
            // Clamps the value to 0..9,999,999 before reporting; for example, 12,000,000 becomes
            // 9,999,999 and -5 becomes 0.
            if (PVPArenaBestPoint > 9999999) // 최대치
                PVPArenaBestPoint = 9999999;
            else if (PVPArenaBestPoint < 0) // 최소치
                PVPArenaBestPoint = 0;

            LeaderBoardUpdate("CgkIkbXV3LsbEAIQAQ", PVPArenaBestPoint);
        }
    }
}
