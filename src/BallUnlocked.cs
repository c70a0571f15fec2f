/*
 * Choosing an unlocked ball saves its name as the active ball and shows this button's sprite in
 * the shop preview.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallUnlocked : MonoBehaviour {

    public string ballName;

    Image mySprite;
	// Use this for initialization
	void Start () {
        mySprite = transform.GetComponent<Image>();
	}
	

	public void OnClick()
    {
        PlayerPrefs.SetString("ActiveBall", ballName);
        ActiveBallBoutique.ChangerActiveBall(mySprite.sprite);
    }
}
