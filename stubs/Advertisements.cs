// Stand-in for Unity Ads (UnityEngine.Advertisements): a video is ready once initialized, unless the host says the network has none.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;
        public static bool noFill;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady(string placementId) => initialized && !noFill;

        public static void Show(string placementId)
        {
            Console.WriteLine("[unity ads] " + placementId + " shown");
        }
    }
}
