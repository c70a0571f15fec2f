/*
 * Counts game-over screens in a static counter, then checks achievements through SuccessGestion
 * after half a second.
 */
using UnityEngine;
using System.Collections;

public class MenuMortSuccess : MonoBehaviour {
    /// <summary>
    /// Static, so the count carries across scene loads within one run and is never reset here.
    /// </summary>
    static int gameInRow = 0;
	void Start () {
        gameInRow++;
        StartCoroutine("CheckForSuccessDelay");

    }

    IEnumerator CheckForSuccessDelay()
    {
        yield return new WaitForSeconds(0.5f);
        int numberPlayed = PlayerPrefs.GetInt("NumberGamePlayed", 0);
        SuccessGestion.checkForSuccessScore(PlayerPrefs.GetInt("BestScore", 0));
        // Uses greater-or-equal, so a score that ties the stored best also counts.
        if (numberPlayed >= 2 && ScoreInGame.Score >= PlayerPrefs.GetInt("BestScore",0))
        {
            SuccessGestion.newBestScore();
        }
        // Nested thresholds: 1000 games reports the 5, 200, 500 and 1000 achievements on every
        // game over.
        if (numberPlayed >= 5)
        {
            SuccessGestion.deaths5();
            if (numberPlayed >= 200)
            {
                SuccessGestion.gamePlayed200();
                if (numberPlayed >= 500)
                {
                    SuccessGestion.gamePlayed500();
                    if (numberPlayed >= 1000)
                    {
                        SuccessGestion.gamePlayed1000();
                    }
                }
            }
        }
        if (gameInRow >= 10)
        {
            SuccessGestion.gameInRow10();
        }
    }
}
