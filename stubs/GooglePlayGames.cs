// Stand-in for the Google Play Games plug-in, a sign-in and achievements service that can't be had here.
// Activate makes it Social.Active; sign-in and progress answer at once; the screens are only logged.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi {
    public enum Gravity { BOTTOM }
}

namespace GooglePlayGames.BasicApi.SavedGame { }

namespace GooglePlayGames {
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate() {
            Debug.Log("PlayGames: activated");
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return this; } }
        public void Authenticate(Action<bool> callback) { Debug.Log("PlayGames: sign-in"); callback(true); }
        public void SetGravityForPopups(Gravity gravity) { Debug.Log("PlayGames: popups at " + gravity); }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
            Debug.Log("PlayGames: progress " + achievementID + " " + progress);
            callback(true);
        }

        public void ShowAchievementsUI() { Debug.Log("PlayGames: achievements UI"); }
        public void ShowLeaderboardUI() { Debug.Log("PlayGames: leaderboard UI"); }
    }
}
