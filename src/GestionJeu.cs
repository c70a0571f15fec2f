using UnityEngine;
using UnityEngine.UI;

public class GestionJeu : MonoBehaviour
{
    /// <summary>
    /// Starts true, so nothing that checks this flag moves until something clears it.
    /// </summary>
    public static bool pause = true;
}
