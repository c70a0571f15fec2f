/*
 * Adds a point per wall passed and raises the scroll speed by 0.05, up to 11.5, which is about 100
 * points from 6.5. It asks for a support colour change once more than 20 points have passed since
 * the last change and no event runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class ScoreInGame : MonoBehaviour
{

    public static int Score;
    static Text myText;
    static int timeBeforeChangeColor;
    
    // Use this for initialization
    void Start()
    {
        timeBeforeChangeColor = 0;
        Score = 0;
        myText = GetComponent<Text>();

    }

    public static void AugmenterScore()
    {
        Score++;
        if (GestionPatterns.vitesse < 11.5f)
        {
            GestionPatterns.vitesse += 0.05f;
        }
        myText.text = string.Empty + Score;

        timeBeforeChangeColor++;
        if(timeBeforeChangeColor > 20 && !GestionPatterns.isInEvent)
        {
            timeBeforeChangeColor = 0;
            ChangementSupport.ChangerCouleur();
        }
    }
}
