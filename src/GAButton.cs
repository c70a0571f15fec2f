/*
 * Finds the analytics object tagged "GA" at Start and logs a "Button"/"Click" event labelled with
 * nomBouton, value 1, whenever OnClick is called.
 */
using UnityEngine;

public class GAButton : MonoBehaviour {

    private GoogleAnalyticsV4 googleAnalytics;


    public string nomBouton;

	// Use this for initialization
	void Start () {
        // OnClick uses this reference, so it depends on Start having already run.
        googleAnalytics = GameObject.FindWithTag("GA").GetComponent<GoogleAnalyticsV4>();
	}
	

    public void OnClick()
    {
        googleAnalytics.LogEvent("Button", "Click", nomBouton, 1);
    }
}
