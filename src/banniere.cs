/*
 * Shows a bottom smart banner ad from a single persistent object, unless Purchaser.hasNoAd is
 * already true at Start. The static dejaInitialise keeps only the first instance across scene
 * loads. Purchaser calls cacher after a no-ads purchase, and montrer re-checks hasNoAd before
 * showing.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class banniere : MonoBehaviour {

    /// <summary>
    /// Static, so later copies of this object see it and destroy themselves.
    /// </summary>
    public static bool dejaInitialise = false;
    public bool isActivate = false;
    BannerView banner;

	// Use this for initialization
	void Start () {
        isActivate = false;
        if (dejaInitialise == true)
        {
            Destroy(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            // hasNoAd defaults to false, so a banner is created when Purchaser has not yet set it
            // at this point.
            if (Purchaser.hasNoAd == false)
            {
                isActivate = true;
                AdRequest request = new AdRequest.Builder()
                    .AddKeyword("game")
                    .Build();

                banner = new BannerView("ADMOB_BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Bottom);

                // Load a banner ad.
                if (banner != null)
                {
                    banner.LoadAd(request);
                }
                   

                montrer();
            }
            else
            {
                cacher();
            }
            // Set only on the surviving instance.
            dejaInitialise = true;
        }
	}

    /// <summary>
    /// Does nothing when no banner was ever created.
    /// </summary>
    public void cacher()
    {
        if (banner != null)
        {
            banner.Hide();
        }

    }

    public void montrer()
    {
        
        // Showing needs both a banner and no ad-free flag.
        if (Purchaser.hasNoAd == false && banner != null)
        {
        
            banner.Show();
        }
    }
}
