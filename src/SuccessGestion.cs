using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SuccessGestion : MonoBehaviour {


    public static void VisiteCredits()
    {
        UnlockSuccess("ACHIEVEMENT_ID_VISITE_CREDITS");
    }

    public static void deaths5()
    {
        UnlockSuccess("ACHIEVEMENT_ID_DEATHS_5");
    }

    public static void ShareFBSuccess()
    {
        UnlockSuccess("ACHIEVEMENT_ID_SHARE_FB");
    }

    public static void FirstCountrySquare()
    {
        UnlockSuccess("ACHIEVEMENT_ID_FIRST_COUNTRY_SQUARE");
    }

    public static void FirstNormalSquare()
    {
        UnlockSuccess("ACHIEVEMENT_ID_FIRST_NORMAL_SQUARE");
    }

    public static void AllCountrySquare()
    {
        UnlockSuccess("ACHIEVEMENT_ID_ALL_COUNTRY_SQUARE");
    }

    public static void AllNormalSquare()
    {
        UnlockSuccess("ACHIEVEMENT_ID_ALL_NORMAL_SQUARE");
    }

    public static void AllSquares()
    {
        UnlockSuccess("ACHIEVEMENT_ID_ALL_SQUARES");
    }

    public static void CheckForNumberCountrySquareSuccess(int numbercountrySquare)
    {
        if (numbercountrySquare >= 12)
        {
            AllCountrySquare();
        }

    }
    public static void CheckForNumberNormalSquareSuccess(int numbercountrySquare)
    {
        if (numbercountrySquare >= 9)
        {
            AllNormalSquare();
        }
    }

    public static void LikeFacebookSuccess()
    {
        UnlockSuccess("ACHIEVEMENT_ID_LIKE_FACEBOOK");
    }

    public static void FollowTwitterSuccess()
    {
        UnlockSuccess("ACHIEVEMENT_ID_FOLLOW_TWITTER");
    }

    public static void RateSuccess()
    {
        UnlockSuccess("ACHIEVEMENT_ID_RATE");
    }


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
        UnlockSuccess("ACHIEVEMENT_ID_BEST_SCORE_20");
    }
    public static void bestScore50()
    {
        UnlockSuccess("ACHIEVEMENT_ID_BEST_SCORE_50");
    }
    public static void bestScore100()
    {
        UnlockSuccess("ACHIEVEMENT_ID_BEST_SCORE_100");
    }
    public static void newBestScore()
    {
        UnlockSuccess("ACHIEVEMENT_ID_NEW_BEST_SCORE");
    }
    public static void gameInRow10()
    {
        UnlockSuccess("ACHIEVEMENT_ID_GAME_IN_ROW_10");
    }
    public static void gamePlayed200()
    {
        UnlockSuccess("ACHIEVEMENT_ID_GAME_PLAYED_200");
    }
    public static void gamePlayed500()
    {
        UnlockSuccess("ACHIEVEMENT_ID_GAME_PLAYED_500");
    }
    public static void gamePlayed1000()
    {
        UnlockSuccess("ACHIEVEMENT_ID_GAME_PLAYED_1000");
    }

    private static void UnlockSuccess(string successCode)
    {
        Social.ReportProgress(successCode, 100, (bool success) =>
        {
            Debug.Log("successCode: " + successCode + ", unlocked: " + success);
        });
    }
}
