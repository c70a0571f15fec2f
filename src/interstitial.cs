/*
 * Persistent singleton that loads interstitials from Unity Ads, AdMob and Chartboost unless
 * Purchaser.hasNoAd is set. menuMort skips its first call, then shows at most one ad per 90-second
 * window, trying Unity video first, then AdMob, then Chartboost. Reloading a used AdMob or
 * Chartboost ad is deferred: the shared static flags are handled by the next duplicate instance's
 * Start.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class interstitial : MonoBehaviour {


    public static interstitial monInstance;
    private static string AdmobGameId = "ADMOB_INTERSTITIAL_AD_UNIT_ID";
    private static string UnityGameId = "UNITY_ADS_GAME_ID";
    private static bool afficherAd = false;
    private static InterstitialAd myInterstitial;
    private static bool alreadyInitialize = false;
    public bool firstAd = true;
    static bool needLoadAdmob = false;
    static bool needLoadChartboost = false;

    void Start()
    {
        // A later copy (for example from reloading the scene) only reloads the ad used last time
        // and then removes itself, leaving monInstance as the single live object.
        if (alreadyInitialize == true)
        {
            if (needLoadAdmob == true)
            {
                needLoadAdmob = false;
                // An AdMob interstitial can be shown only once, so the old one is destroyed before
                // a fresh one is created.
                myInterstitial.Destroy();
                ChargerAdAdmob();
            }
            if (needLoadChartboost == true)
            {
                needLoadChartboost = false;
                ChargerAdChartboost();
            }

            Destroy(this.gameObject);
        }
        else
        {
            monInstance = this;
            DontDestroyOnLoad(this.gameObject);
            alreadyInitialize = true;
            if (Purchaser.hasNoAd == false)
            {
                
                Advertisement.Initialize(UnityGameId, false);
                ChargerAdAdmob();
                ChargerAdChartboost();
                // The first ad is not allowed until 90 seconds after startup.
                StartCoroutine("WaitForAds");
            }
        }
    }

    void ChargerAdChartboost()
    {
        if (!ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.GameOver))
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameOver);
        }
    }


    void ChargerAdAdmob()
    {
        myInterstitial = new InterstitialAd(AdmobGameId);
        AdRequest request = new AdRequest.Builder().Build();
        if (myInterstitial != null)
        {
            myInterstitial.LoadAd(request);
        }
    }

    public void menuMort()
    {
        if (Purchaser.hasNoAd == false)
        {
            // firstAd is an instance field on the persistent object, so exactly one call is
            // skipped per session.
            if (firstAd == true)
            {
                firstAd = false;
            }
            else {
                if (afficherAd == true)
                {
                    //Tests si les pubs sont chargées.
                    if (Advertisement.IsReady("video"))
                    {

                        //On attend 90 secondes avant d'afficher une pub
                        StartCoroutine("WaitForAds");
                        // Clearing afficherAd blocks further ads until WaitForAds sets it true
                        // again after 90 seconds.
                        afficherAd = false;
                        Advertisement.Show("video");
                    }
                    else if (myInterstitial.IsLoaded())
                    {
                        afficherAd = false;
                        StartCoroutine("WaitForAds");
                        // The AdMob reload waits for the next Start of a duplicate instance, not
                        // for the ad to close.
                        needLoadAdmob = true;
                        myInterstitial.Show();
                    }
                    else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.GameOver))
                    {
                        StartCoroutine("WaitForAds");
                        afficherAd = false;
                        // The Chartboost cache is refilled the same deferred way.
                        needLoadChartboost = true;
                        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.GameOver);
                    }

                }
            }
        }
        
    }

    /// <summary>
    /// Runs on the persistent object, so the 90-second wait survives scene changes.
    /// </summary>
    IEnumerator WaitForAds()
    {
        yield return new WaitForSeconds(90f); //90 seconds avant de pouvoir remontrer un ad
        afficherAd = true;
    }

}
