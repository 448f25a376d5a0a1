// Stand-in for the engine (UnityEngine): the social platform API. The engine's own local platform has no sign-in
// service here: signing in and reporting scores answer false. A platform plug-in may replace Social.Active.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IAchievement { }

    public interface IScore
    {
        long value { get; }
        int rank { get; }
        string userID { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void LoadAchievements(Action<IAchievement[]> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowLeaderboardUI();
    }

    public class Local : ISocialPlatform
    {
        class LocalUser : ILocalUser
        {
            public string userName { get { return "Local user"; } }
            public string id { get { return "0"; } }
            public bool authenticated { get { return false; } }

            public void Authenticate(Action<bool> callback)
            {
                Debug.Log("[Social] Authenticate: no sign-in service");
                if (callback != null) callback(false);
            }
        }

        readonly ILocalUser user = new LocalUser();
        public ILocalUser localUser { get { return user; } }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("[Social] ReportScore " + score + " to " + board + ": not signed in");
            if (callback != null) callback(false);
        }

        public void LoadAchievements(Action<IAchievement[]> callback)
        {
            // This stub never stores achievements, so the list is always empty, while Unity's
            // local platform keeps progress reported during the session.
            if (callback != null) callback(new IAchievement[0]);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("[Social] ReportProgress " + achievementID + ": not signed in");
            if (callback != null) callback(false);
        }

        public void ShowLeaderboardUI() { Debug.Log("[Social] ShowLeaderboardUI: not signed in"); }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        static ISocialPlatform active;

        public static ISocialPlatform Active
        {
            get { return active ?? (active = new Local()); }
            set { active = value; }
        }

        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void LoadAchievements(Action<IAchievement[]> callback) { Active.LoadAchievements(callback); }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}
