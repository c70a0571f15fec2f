/*
 * Shows the selected ball in the shop: Start loads its sprite from Resources, and
 * ChangerActiveBall swaps it when another ball is chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActiveBallBoutique : MonoBehaviour {

    static Image mySprite;
	// Use this for initialization
	void Start () {
        mySprite = transform.GetComponent<Image>();
        mySprite.sprite = Resources.Load<Sprite>("Carre/"+PlayerPrefs.GetString("ActiveBall", "Classique"));
    }

    public static void ChangerActiveBall(Sprite s)
    {
        mySprite.sprite = s;
    }
}
