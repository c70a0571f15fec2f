/*
 * Keeps a running Unix timestamp: it requests one from a web endpoint, then advances it by the
 * frame time in Update. Time that passes before the first response is collected in tempsEcoule and
 * added once the value arrives. A value of 0 means unknown, and the request is sent again on every
 * resume.
 */
using UnityEngine;
using System.Collections;

public class TimeServor : MonoBehaviour {

    private static string phpController = "http://time-service.example/SpecialUse/TimeStamp.php"; //PHP
    private static WWW posgetwww;

    public static double timeStampActual;
    public static int nextFreeGift;
    public static double tempsEcoule;

    // Use this for initialization
    void Awake()
    {
        tempsEcoule = 0;
        DontDestroyOnLoad(gameObject);
        if (timeStampActual == 0)
        {
            posgetwww = new WWW(phpController);
            StartCoroutine("SearchingTimeStamp");
        }
    }


    private void OnApplicationPause(bool inIsPause)
    {
        if(inIsPause == false)
        {
            // timeStampActual is not reset, so Update keeps advancing the old value until the new
            // response replaces it.
            tempsEcoule = 0;
            posgetwww = new WWW(phpController);
            StartCoroutine("SearchingTimeStamp");
        }
    }
 
    /// <summary>
    /// Checks the request once per frame by restarting itself, and on a failed or unparsable reply
    /// it sends a new request and keeps retrying with no limit.
    /// </summary>
    IEnumerator SearchingTimeStamp()
    {
        yield return new WaitForEndOfFrame();
        if (posgetwww.isDone == true)
        {
            timeStampActual = GetServerTime();
            if (timeStampActual == 0)
            {
                posgetwww = new WWW(phpController);
                StartCoroutine("SearchingTimeStamp");
            }
            else {
                // Example: a reply of 5000 that arrives 2.5 seconds after start gives 5002.5.
                timeStampActual += tempsEcoule;
            }

            
        }
        else {
            StartCoroutine("SearchingTimeStamp");
        }
        
    }


    void Update()
    {
        if (timeStampActual != 0)
        {
            timeStampActual += Time.deltaTime;
        }
        else {
            tempsEcoule += Time.deltaTime;
        }
        
    }



    public static int GetServerTime()
    {
        if (posgetwww.error != null)
        {
            Debug.Log("There was an error saving the level: " +
            posgetwww.error);
            return 0;
        }

        int timeStamp;
        // A reply that is not a number becomes 0, which callers treat the same as a network error.
        return int.TryParse(posgetwww.text, out timeStamp) ? timeStamp : 0;
    }

}
