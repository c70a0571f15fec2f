/*
 * Calls menuMort on the shared interstitial instance when this object starts.
 */
using UnityEngine;

public class PubMenuMort : MonoBehaviour {
	
	void Start () {
        interstitial.monInstance.menuMort();
    }
}
