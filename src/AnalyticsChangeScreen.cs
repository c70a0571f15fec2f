/*
 * Each time the object is enabled, finds the object tagged "GA" and logs a screen view named
 * NameOfScreen.
 */
using UnityEngine;

public class AnalyticsChangeScreen : MonoBehaviour {
    private GoogleAnalyticsV4 ga;
    public string NameOfScreen;

    void OnEnable () {
        ga = GameObject.FindGameObjectWithTag("GA").GetComponent<GoogleAnalyticsV4>();
        ga.LogScreen(new AppViewHitBuilder().SetScreenName(NameOfScreen));
	}

}
