// Stand-in for Unity's Social API: calls go to Social.Active. Until a platform is activated that is Local,
// which has no service behind it, so every request is answered as failed.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
    /// <summary>
    /// This stub's ILocalUser has only Authenticate, while Unity's extends IUserProfile and also
    /// has members such as authenticated, friends and underage.
    /// </summary>
    public interface ILocalUser {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    public class Local : ISocialPlatform, ILocalUser {
        public ILocalUser localUser { get { return this; } }
        public void Authenticate(Action<bool> callback) { callback(false); }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
        public void ShowAchievementsUI() { Debug.Log("Social: no platform for the achievements UI"); }
        public void ShowLeaderboardUI() { Debug.Log("Social: no platform for the leaderboard UI"); }
    }
}

namespace UnityEngine {
    public static class Social {
        public static ISocialPlatform Active { get; set; } = new Local();
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}
