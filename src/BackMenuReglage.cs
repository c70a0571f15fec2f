/*
 * Closes the credits panel from the button or Escape by setting its hide flag and clearing the
 * settings panel's credits flag so that panel returns.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackMenuReglage : MonoBehaviour
{

    public Animator animatorCredits;
    public Animator animatorReglage;

    public void OnClick()
    {
        animatorCredits.SetBool("Disparition",true);
        animatorReglage.SetBool("DisparitionForCredits", false);
    }

    private void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            animatorCredits.SetBool("Disparition", true);
            animatorReglage.SetBool("DisparitionForCredits", false);
        }
    }
}
