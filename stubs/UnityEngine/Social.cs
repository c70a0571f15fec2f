// Stand-in for the Unity engine's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): a local player who signs in, achievements printed.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Console.WriteLine("[games] local player signed in");
                callback(true);
            }
        }

        public static ILocalUser localUser { get; } = new LocalUser();

        /// <summary>
        /// Progress is only printed here, unlike Unity, which sends it to the active social
        /// platform.
        /// </summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine("[games] achievement " + achievementID + " " + progress + "%");
            callback(localUser.authenticated);
        }
    }
}
