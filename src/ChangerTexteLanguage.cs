/*
 * At Start, sets this object's UI Text to frenchText on French systems and to englishText on every
 * other system language.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangerTexteLanguage : MonoBehaviour {

    public string frenchText;
    public string englishText;
	// Use this for initialization
	void Start () {
	if (Application.systemLanguage == SystemLanguage.French)
        {
            GetComponent<Text>().text = frenchText;
        }
    else
        {
            GetComponent<Text>().text = englishText;
        }
	}
}
