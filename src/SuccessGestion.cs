/*
 * Maps game events to Google Play Games achievement ids, and every unlock goes through
 * UnlockSuccess, which reports full progress through Unity's Social API. All members are static
 * and keep no state, so a method may be called again for an achievement that is already unlocked
 * and simply reports it once more. The two count checks and the score check decide from a number
 * which unlocks to send.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SuccessGestion : MonoBehaviour {


    public static void VisiteCredits()
    {
        UnlockSuccess(GPGSIds.achievement_credits);
    }

    public static void deaths5()
    {
        UnlockSuccess(GPGSIds.achievement_5_deaths);
    }

    public static void ShareFBSuccess()
    {
        UnlockSuccess(GPGSIds.achievement_share_your_score_on_facebook);
    }

    public static void FirstCountrySquare()
    {
        UnlockSuccess(GPGSIds.achievement_first_country_square_unlock);
    }

    public static void FirstNormalSquare()
    {
        UnlockSuccess(GPGSIds.achievement_first_normal_square_unlock);
    }

    public static void AllCountrySquare()
    {
        UnlockSuccess(GPGSIds.achievement_all_country_square_unlock);
    }

    public static void AllNormalSquare()
    {
        UnlockSuccess(GPGSIds.achievement_all_normal_square_unlock);
    }

    public static void AllSquares()
    {
        UnlockSuccess(GPGSIds.achievement_all_squares_unlock);
    }

    /// <summary>
    /// Only a count of 12 or more sends an unlock, and any lower count does nothing.
    /// </summary>
    public static void CheckForNumberCountrySquareSuccess(int numbercountrySquare)
    {
        if (numbercountrySquare >= 12)
        {
            AllCountrySquare();
        }

    }
    /// <summary>
    /// The threshold here is 9 or more, unlike the 12 used for country squares.
    /// </summary>
    public static void CheckForNumberNormalSquareSuccess(int numberNormalSquare)
    {
        if (numberNormalSquare >= 9)
        {
            AllNormalSquare();
        }
    }

    public static void LikeFacebookSuccess()
    {
        UnlockSuccess(GPGSIds.achievement_like_us_on_facebook);
    }

    public static void FollowTwitterSuccess()
    {
        UnlockSuccess(GPGSIds.achievement_follow_on_twitter);
    }

    public static void RateSuccess()
    {
        UnlockSuccess(GPGSIds.achievement_rate_us);
    }


    /// <summary>
    /// The checks are nested, so every lower threshold is reported again: a score of 60 unlocks 20
    /// and 50 but not 100, and a score of 19 sends nothing.
    /// </summary>
    public static void checkForSuccessScore(int score)
    {
        if (score >= 20)
        {
            bestScore20();
            if (score >= 50)
            {
                bestScore50();
                if (score >= 100)
                {
                    bestScore100();
                }
            }
            
        }
        } 

    public static void bestScore20()
    {
        UnlockSuccess(GPGSIds.achievement_score_20);
    }
    public static void bestScore50()
    {
        UnlockSuccess(GPGSIds.achievement_score_50);
    }
    public static void bestScore100()
    {
        UnlockSuccess(GPGSIds.achievement_score_100);
    }
    public static void newBestScore()
    {
        UnlockSuccess(GPGSIds.achievement_beating_high_score);
    }
    public static void gameInRow10()
    {
        UnlockSuccess(GPGSIds.achievement_10_games_in_a_row);
    }
    public static void gamePlayed200()
    {
        UnlockSuccess(GPGSIds.achievement_more_than_200_games_played);
    }
    public static void gamePlayed500()
    {
        UnlockSuccess(GPGSIds.achievement_more_than_500_games_played);
    }
    public static void gamePlayed1000()
    {
        UnlockSuccess(GPGSIds.achievement_more_than_1000_games_played);
    }

    /// <summary>
    /// Progress 100 marks the achievement as complete, and the callback only logs the result, so a
    /// failed report is not retried.
    /// </summary>
    private static void UnlockSuccess(string successCode)
    {
        Social.ReportProgress(successCode, 100, (bool success) =>
        {
            Debug.Log("successCode: " + successCode + ", unlocked: " + success);
        });
    }
}
