/*
 * On start, writes the last game's ScoreInGame.Score into this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScoreMenuMort : MonoBehaviour {

	void Start () {
        GetComponent<Text>().text = "" + ScoreInGame.Score;
	}
}
