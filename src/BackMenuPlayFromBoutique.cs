/*
 * Leaves the shop, and the button and the Escape key take the same branch. If the death menu is
 * hidden, it shows the play menu and sets the shop's hide animation flag. Otherwise it reloads the
 * game scene.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackMenuPlayFromBoutique : MonoBehaviour {

    public GameObject menuPlay;
    public Transform menuBoutique;

    public GameObject menuMort;

    public void OnClick()
    {
        if (!menuMort.activeSelf)
        {
            menuPlay.SetActive(true);
            menuBoutique.GetComponent<Animator>().SetBool("Disparition", true);
        }
        else 
            SceneManager.LoadScene("SceneJeu");

    }

    private void Update()
    {
        if (Input.GetKeyDown("escape")){
            if (!menuMort.activeSelf)
            {
                menuPlay.SetActive(true);
                menuBoutique.GetComponent<Animator>().SetBool("Disparition", true);
            }
            else
                SceneManager.LoadScene("SceneJeu");
        } 
    }
}
