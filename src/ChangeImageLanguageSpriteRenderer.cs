/*
 * Same language choice as the UI variant, but it sets the sprite of a SpriteRenderer on this
 * object at Start. The name is NameImage prefixed by "FR_" or "EN_".
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeImageLanguageSpriteRenderer : MonoBehaviour {

    public string NameImage;
	// Use this for initialization
	void Start () {
	if (Application.systemLanguage == SystemLanguage.French)
        {
            transform.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("FR_" + NameImage);
        }
    else
        {
            // Any language other than French gets the "EN_" sprite.
            transform.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("EN_" + NameImage);
        }
	}
	

}
