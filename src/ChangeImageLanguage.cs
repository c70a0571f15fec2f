/*
 * At Start, replaces the Image sprite with a Resources sprite whose name is NameImage prefixed by
 * "FR_" on French systems or "EN_" otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeImageLanguage : MonoBehaviour {

    public string NameImage;
	// Use this for initialization
	void Start () {
	if (Application.systemLanguage == SystemLanguage.French)
        {
            transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("FR_" + NameImage);
        }
    else
        {
            // Every non-French system language lands here, so NameImage "title" loads "EN_title".
            transform.GetComponent<Image>().sprite = Resources.Load<Sprite>("EN_" + NameImage);
        }
	}

}
