// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi): activation only; sign-in and achievements go through UnityEngine.Social.
using System;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled;

        /// <summary>
        /// The configuration is dropped here, whereas the real plugin keeps it for its platform
        /// instance.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
        }

        public static PlayGamesPlatform Activate()
        {
            Console.WriteLine("[games] Play Games activated");
            return new PlayGamesPlatform();
        }
    }
}
