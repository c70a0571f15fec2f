/*
 * Runs a free-gift button whose state is shared with later sessions through the PlayerPrefs keys
 * "lastFreeGift" and "delayBeforeNextFreeGift". On enable it hides itself unless a timestamp is
 * held and more than three games were played. Otherwise CheckFreeGift makes the button active or
 * greyed. OnClick hides the listed buttons and shows the gift overlay. ValiderCadeau then records
 * the claim, lengthens the wait, awards the gain, greys the button and brings the buttons back
 * after five seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class FreeGiftGestion : MonoBehaviour
{
    public GameObject VoileBlanc;
    public GameObject Cadeau;
    public GameObject[] bouttons;
    public GameObject reward;
    public DiamantAffichageMenuMort diamantAffichage;

    int lastFreeGift;

    int DelayForNextFreeGift;

    void OnEnable()
    {
        // A timestamp of 0 stops the check, since availability is measured against
        // TimeServor.timeStampActual.
        if (TimeServor.timeStampActual == 0 || PlayerPrefs.GetInt("NumberGamePlayed", 0) <= 3)
        {
            gameObject.SetActive(false);
            return;
        }
        lastFreeGift = PlayerPrefs.GetInt("lastFreeGift", 0);
        DelayForNextFreeGift = PlayerPrefs.GetInt("delayBeforeNextFreeGift", 0);
        CheckFreeGift();
    }

    public void OnClick()
    {
        foreach (GameObject go in bouttons)
        {
            go.SetActive(false);
        }
        VoileBlanc.SetActive(true);
        Cadeau.SetActive(true);
    }

    public void ValiderCadeau(int Gain)
    {
        // Re-read from PlayerPrefs rather than taken from the field, so the ladder below steps
        // from the stored value.
        DelayForNextFreeGift = PlayerPrefs.GetInt("delayBeforeNextFreeGift", 0);
        PlayerPrefs.SetInt("lastFreeGift", (int)TimeServor.timeStampActual);
        // Each claim moves the wait one step up the ladder 0, 180, 300, 600, 1200, 3600, 10800.
        // Any other value, including 10800 and 21600, gives 21600, so that value is the ceiling.
        // For example, a stored 300 becomes 600.
        switch (DelayForNextFreeGift)
        {
            case 0:
                PlayerPrefs.SetInt("delayBeforeNextFreeGift", 180);
                break;
            case 180:
                PlayerPrefs.SetInt("delayBeforeNextFreeGift", 300);
                break;
            case 300:
                PlayerPrefs.SetInt("delayBeforeNextFreeGift", 600);
                break;
            case 600:
                PlayerPrefs.SetInt("delayBeforeNextFreeGift", 1200);
                break;
            case 1200:
                PlayerPrefs.SetInt("delayBeforeNextFreeGift", 3600);
                break;
            case 3600:
                PlayerPrefs.SetInt("delayBeforeNextFreeGift", 10800);
                break;
            default:
                PlayerPrefs.SetInt("delayBeforeNextFreeGift", 21600);
                break;
        }
        diamantAffichage.FreeGift(Gain);
        // Same greyed look as the waiting branch of CheckFreeGift, with child 0 shown while the
        // gift is unavailable.
        transform.GetComponent<Button>().enabled = false;
        transform.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        transform.GetChild(0).gameObject.SetActive(true);
        // Started by name, so the string must match the coroutine's method name.
        StartCoroutine("DelayBeforeButtonApparition");
    }

    IEnumerator DelayBeforeButtonApparition()
    {
        yield return new WaitForSeconds(5);
        foreach (GameObject go in bouttons)
        {
            go.SetActive(true);
        }
    }

    public void CheckFreeGift()
    {
        if (lastFreeGift == 0)
        {
            if(PlayerPrefs.GetInt("NumberGamePlayed", 0) >= 2)
            {
                this.transform.GetComponent<Button>().enabled = true;
                this.transform.GetComponent<Image>().color = new Color(1, 1, 1);
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }
        else if (lastFreeGift + DelayForNextFreeGift <= TimeServor.timeStampActual)
        {
            this.transform.GetComponent<Button>().enabled = true;
            this.transform.GetComponent<Image>().color = new Color(1, 1, 1);
            this.transform.GetChild(0).gameObject.SetActive(false);
        }
        else
        {
            this.transform.GetComponent<Button>().enabled = false;
            this.transform.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            this.transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
