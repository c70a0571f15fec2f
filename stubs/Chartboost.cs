// Stand-in for Chartboost (ChartboostSDK): ads cached at once, unless the host says the network has none.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation GameOver = new CBLocation();
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();
        public static bool noFill;

        public static bool hasInterstitial(CBLocation location) => interstitials.Contains(location);
        public static bool hasRewardedVideo(CBLocation location) => rewardedVideos.Contains(location);

        public static void cacheInterstitial(CBLocation location)
        {
            if (!noFill)
            {
                interstitials.Add(location);
            }
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            if (!noFill)
            {
                rewardedVideos.Add(location);
                Console.WriteLine("[chartboost] rewarded video cached");
            }
        }

        public static void showInterstitial(CBLocation location)
        {
            interstitials.Remove(location);
            Console.WriteLine("[chartboost] interstitial shown");
        }
    }
}
