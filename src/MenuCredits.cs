/*
 * On the first opening of the credits it grants 50 coins once, records that, shows the +50 badge
 * and logs an analytics event. Every opening reports the visit to SuccessGestion.
 */
using UnityEngine;

public class MenuCredits : MonoBehaviour {

    GoogleAnalyticsV4 googleAnalytics;
    public GameObject plus50;

    private void OnEnable()
    {
        if(PlayerPrefs.GetInt("MenuCreditFirstTime",0) == 0)
        {
            googleAnalytics = GameObject.FindWithTag("GA").GetComponent<GoogleAnalyticsV4>();

            PlayerPrefs.SetInt("MenuCreditFirstTime",1);
            PlayerPrefs.SetInt("numberCoins", PlayerPrefs.GetInt("numberCoins", 0) + 50);
            plus50.SetActive(true);

            googleAnalytics.LogEvent("Credits", "Plus50", "Obtenu", 1);
        }
        SuccessGestion.VisiteCredits();
    }
}
