/*
 * Keeps one persistent music object and applies the saved mute choice to the global AudioListener
 * volume. The static Mute and Resume methods change the volume and save the choice. Pausing the
 * app silences audio, and resuming restores it only when the saved choice is unmuted.
 */
using UnityEngine;

public class musique : MonoBehaviour {

	// Use this for initialization
	private static bool alreadyInitialised = false;
	void Start () {
        if (alreadyInitialised == true)
        {
            Destroy(this.gameObject);
        }
        else
        {
            alreadyInitialised = true;
            // A missing "mute" key reads as 0, so the first run plays sound.
            if (PlayerPrefs.GetInt("mute") == 1)
            {
                AudioListener.volume = 0;
            }
            else
            {
                AudioListener.volume = 1;
            }

            DontDestroyOnLoad(this.gameObject);
        }
    }

    public static void Resume()
    {
        PlayerPrefs.SetInt("mute", 0);
        AudioListener.volume = 1;
    }

    public static void Mute()
    {
        AudioListener.volume = 0;
        PlayerPrefs.SetInt("mute", 1);
    }

    public void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            AudioListener.volume = 0;
        }
        else
        {
			// Without this check, resuming would unmute a player who chose Mute.
			if(PlayerPrefs.GetInt("mute",0) == 0){
				AudioListener.volume = 1;
			}
        }
    }
}
