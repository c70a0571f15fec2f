/*
 * On start, finds the object tagged "GA" and logs five GameOver events. They carry the score, best
 * score, games played, a fixed "total" label and the active ball, which defaults to "classique".
 */
using UnityEngine;

public class MenuMortAnalytics : MonoBehaviour {
	GoogleAnalyticsV4 googleAnalytics;
	// Use this for initialization
	void Start () {
		googleAnalytics = GameObject.FindWithTag ("GA").GetComponent<GoogleAnalyticsV4> ();
		googleAnalytics.LogEvent ("GameOver", "New Score", "" + ScoreInGame.Score, 1);
		googleAnalytics.LogEvent ("GameOver", "New Best Score", "" + PlayerPrefs.GetInt ("BestScore", 0), 1);
		googleAnalytics.LogEvent ("GameOver", "New Number played", "" + PlayerPrefs.GetInt ("NumberGamePlayed", 0), 1);
		googleAnalytics.LogEvent ("GameOver", "Total Number played", "total", 1);
		googleAnalytics.LogEvent ("GameOver", "Boule utilisée", PlayerPrefs.GetString("ActiveBall", "classique"), 1);
	}
}
