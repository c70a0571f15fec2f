using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class DiamantInGame : MonoBehaviour {

    public static int Diamant;
    static Text myText;
    static int timeBeforeChangeColor;
    // Use this for initialization
    void Start () {
        timeBeforeChangeColor = 0;
        Diamant = 0;
        myText = GetComponent<Text>();

    }

    /// <summary>
    /// Needs Start to have set myText. Diamant returns to 0 on each Start.
    /// </summary>
    public static void AugmenterDiamant()
    {
        //Double les diamants si le joueurs a acheté le pack sans pub
        if (PlayerPrefs.GetString("ActiveBall", "Classique").Equals("NoAd"))
        {
            Diamant+=2;
        }
        else
        {
            Diamant += 1;
        }

        myText.text = Diamant.ToString();
    }
}
