// Stand-in for the Google Play Games sign-in service (not its code). Nothing leaves the machine:
// once the platform is activated the local player signs in; before that, sign-in fails. It
// records what the game asked to show.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static PlayGamesPlatform instance;
        bool signedIn;

        public static bool DebugLogEnabled { get; set; }
        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }
        /// <summary>The leaderboard last opened, or null.</summary>
        public string leaderboardShown { get; private set; }
        public int achievementsShown { get; private set; }

        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) { }

        /// <summary>Makes this the platform Social goes through.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        internal static void ResetInternal() { instance = null; }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return signedIn; } }
        public void Authenticate(Action<bool> callback) { signedIn = true; callback(true); }
        public bool IsAuthenticated() { return signedIn; }
        public void SignOut() { signedIn = false; }
        public void ShowLeaderboardUI(string leaderboardId) { leaderboardShown = leaderboardId; }
        public void ShowAchievementsUI() { achievementsShown++; }
    }
}

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}
