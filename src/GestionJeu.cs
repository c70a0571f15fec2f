using UnityEngine;
using UnityEngine.UI;

public class GestionJeu : MonoBehaviour
{
    /// <summary>
    /// Starts true, so nothing that checks this flag moves until something clears it.
    /// </summary>
    public static bool pause = true;

    void Awake()
    {
        pause = true;
    }

    /// <summary>
    /// Play: starts the tutorial while it is pending, otherwise the game.
    /// </summary>
    public void OnClick()
    {
        if (PlayerPrefs.GetInt("TutoSucceed", 0) == 0)
            TutoGestion.isTuto = true;
        else
            pause = false;
    }
}
