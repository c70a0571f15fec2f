/*
 * At Start, asks Chartboost to cache a rewarded video at the Default location when none is cached
 * there yet.
 */
using UnityEngine;

public class rewardLoad : MonoBehaviour {


	// Use this for initialization
	void Start () {
        if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default) == false)
        {
            ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
        }
    }
}
