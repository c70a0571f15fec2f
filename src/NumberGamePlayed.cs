/*
 * On Awake, unloads unused assets and adds one to the persisted games-played count.
 */
using UnityEngine;

public class NumberGamePlayed : MonoBehaviour {

	void Awake () {
        Resources.UnloadUnusedAssets();
		PlayerPrefs.SetInt ("NumberGamePlayed",PlayerPrefs.GetInt("NumberGamePlayed",0)+ 1);
    }
}
