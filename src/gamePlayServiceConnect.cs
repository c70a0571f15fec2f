/*
 * Configures and activates Google Play Games as the platform behind Unity's Social API, then signs
 * the local user in once per app run. It keeps a single persistent instance and destroys copies.
 * The static authentifie records whether sign-in succeeded.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using System;

public class gamePlayServiceConnect : MonoBehaviour {

    public static bool dejaInitialise = false;
    public static bool authentifie;
    private static Action<bool> gh;

    // Use this for initialization
    void Start() {

        if (dejaInitialise == true)
        {
            Destroy(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            // The default configuration is built and must be registered through InitializeInstance
            // before Activate.
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
            PlayGamesPlatform.InitializeInstance(config);
            PlayGamesPlatform.DebugLogEnabled = true;
            // Activate comes before Authenticate so that Social.localUser is served by Play Games.
            PlayGamesPlatform.Activate();
            // Set before the sign-in result arrives, so copies created meanwhile are still
            // destroyed.
            dejaInitialise = true;
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    // Only success sets this; on failure it keeps its default of false.
                    authentifie = true;
                    Debug.Log("Authentification classement réussite");
                }
                else
                {
                    Debug.Log("<color=red>Fatal error:</color>Authentification classement service échouée");
                }
            });
        }
    }
}
