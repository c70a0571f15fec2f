/*
 * A click opens a fixed web address in the default browser.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenWebSite : MonoBehaviour
{

    public void OnClick()
    {
        Application.OpenURL("http://game-studio.example");
    }
}
