/*
 * Shows the saved coin total on the death menu and, when diamonds were earned in the run, adds
 * them after a one-second delay with a counting animation. A self-restarting coroutine also shows
 * or hides the shop button every half second. FreeGift saves the new total at once, while the text
 * catches up one coin per animation step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DiamantAffichageMenuMort : MonoBehaviour
{
    Text myText;
    public GameObject retry;
    private int numberCoins;
    public GameObject bonusDiamant;
    private int numberCoinsInitial;
    public GameObject boutonBoutique;

    void Start()
    {
        myText = transform.GetComponent<Text>();
        numberCoins = PlayerPrefs.GetInt("numberCoins", 0);
        numberCoinsInitial = numberCoins;
        myText.text = numberCoins.ToString();
        StartCoroutine("CheckMoneyForShop");

        if (DiamantInGame.Diamant > 0)
        {
            if (numberCoins < 9999)
            {
                StartCoroutine("GainDelay");
            }
        }
    }

    IEnumerator GainDelay()
    {
        yield return new WaitForSeconds(1f);
        FreeGift(DiamantInGame.Diamant);
    }

    IEnumerator CheckMoneyForShop()
    {
        yield return new WaitForSeconds(0.5f);
        // The shop button is shown only with at least 200 saved coins, an active retry object and
        // the "AllBallUnlock1.0" flag at 0.
        if (PlayerPrefs.GetInt("numberCoins", 0) >= 200 && retry.activeSelf && PlayerPrefs.GetInt("AllBallUnlock1.0", 0) == 0)
        {
            boutonBoutique.SetActive(true);
        }else
        {
            boutonBoutique.SetActive(false);
        }
        // Restarting itself makes this check repeat every half second.
        StartCoroutine("CheckMoneyForShop");
    }



    public void FreeGift(int gain)
    {
        bonusDiamant.SetActive(true);
        bonusDiamant.GetComponent<Text>().text= "+"+gain;
        if (numberCoins < 9999)
        {
            StartCoroutine("AnimationDiamant", gain);
        }
        numberCoins = numberCoins + gain;
        if(numberCoins > 9999)
        {
            numberCoins = 9999;
        }
        // The saved total comes from the stored value, not numberCoins, capped at 9999: for
        // example, 9995 plus 10 saves 9999.
        PlayerPrefs.SetInt("numberCoins",System.Math.Min(PlayerPrefs.GetInt("numberCoins", 0)+gain, 9999));
    }

    IEnumerator AnimationDiamant(int diamantUp)
    {
        // The step delay depends on the coins still to add: above 10 it is 0.005s, at 6 to 10 it
        // is 0.05s, and at 5 or fewer it is 0.1s, so counting slows near the end.
        if (diamantUp <= 5)
        {
            yield return new WaitForSeconds(0.1f);
        }else if (diamantUp <= 10)
        {
            yield return new WaitForSeconds(0.05f);
        }
        else
        {
            yield return new WaitForSeconds(0.005f);
        }
        diamantUp--;
        numberCoinsInitial++;
        myText.text = numberCoinsInitial.ToString();
        // Each step starts a new coroutine for the rest, stopping at zero or 9999.
        if (diamantUp > 0 && numberCoinsInitial<9999) {
            StartCoroutine("AnimationDiamant", diamantUp);
        }
        
    }
}
