/*
 * Scrolls a side support down from y 13, coloured with ChangementSupport's current colour, and
 * sets shared flags by height. The else-if chain tests the lowest band first, so only one band
 * acts per frame. A non-feint support above 4.5 and up to 11 starts the event, and up to 4.5 it
 * grants its side's support and movement. Up to 4 it ends the event, up to 0 it clears numEvent,
 * below -8.2 it withdraws support, and below -10 it hides.
 */
using UnityEngine;

public class GestionSupport : MonoBehaviour
{
    public bool isFeinte;
    public bool isLeft;
    Transform myTransform;
    SpriteRenderer mySprite;

    public Sprite[] spriteSupportCote;

    // Use this for initialization
    void Awake()
    {


        mySprite = transform.GetComponent<SpriteRenderer>();
        myTransform = transform;
    }


    private void OnEnable()
    {
        Vector3 V = myTransform.position;
        V.y = 13;
        myTransform.position = V;


        mySprite.sprite = spriteSupportCote[ChangementSupport.actualCouleur];
    }


    // Update is called once per frame
    void Update()
    {

        Vector3 V = myTransform.position;
        V.y -= GestionPatterns.vitesse * Time.deltaTime;
        myTransform.position = V;

        if (V.y < -10)
        {
            this.gameObject.SetActive(false);
        }
        else if (V.y < -8.2)
        {
            if (isLeft)
            {
                JoueurControl.hasSupportLeft = false;
            }
            else
            {
                JoueurControl.hasSupportRight = false;
            }
            if (isLeft)
            {
                JoueurControl.canMoveLeft = false;
            }
            else
            {
                JoueurControl.canMoveRight = false;
            }
        }
        else if (myTransform.position.y <= 0)
        {
            GestionPatterns.numEvent = 0;
        }
        else if (myTransform.position.y <= 4)
        {
            GestionPatterns.isInEvent = false;
        }
        else if (myTransform.position.y <= 4.5)
        {
            if (isLeft)
            {
                JoueurControl.hasSupportLeft = true;
            }
            else
            {
                JoueurControl.hasSupportRight = true;
            }
            if (isLeft)
            {
                JoueurControl.canMoveLeft = true;
            }
            else
            {
                JoueurControl.canMoveRight = true;
            }
        }
        else if (myTransform.position.y <= 11 && !isFeinte)
        {
            GestionPatterns.isInEvent = true;
        }
    }
}
