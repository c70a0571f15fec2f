/*
 * Moves the player square between lanes on taps on either half of the screen and scores each wall
 * it passes. The run ends on a Finish trigger or on an outer lane without support. posX is the
 * target x, and Bouger animates toward it over five fixed steps. Support flags come from
 * GestionSupport, walls are followed through GestionPatterns' children, and death saves the best
 * score, stops the scroll and opens the death menu after half a second.
 */
using System.Collections;
using UnityEngine;

public class JoueurControl : MonoBehaviour
{
    public static bool canMoveRight;
    public static bool canMoveLeft;

    public static bool hasSupportLeft;
    public static bool hasSupportRight;

    public static bool Mort;

    float distance;
    bool mouvementActif;
    float posX;

    Transform myTransform;

    public AudioSource mortSon;
    public AudioSource Saut;
    public static JoueurControl monInstance;
    public static Transform nextWall = null;

    public GameObject MenuMort;

    public GameObject UIGame;

    private void OnEnable()
    {
        transform.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Carre/" + PlayerPrefs.GetString("ActiveBall","Classique"));
    }
    void Start()
    {
        monInstance = this;
        hasSupportLeft = false;
        hasSupportRight = false;

        Mort = false;

        Resources.UnloadUnusedAssets();

        Application.targetFrameRate = 60;
        canMoveLeft = false;
        canMoveRight = false;
        mouvementActif = false;
        // Starts on the left inner lane. Inner lanes sit at about ±0.93, 1.86 apart, and a side
        // lane lies 1.03 further out, at about ±1.96.
        posX = -0.93f;
        myTransform = transform;
    }


    // Update is called once per frame   
    void Update()
    {
        if (GestionJeu.pause)
            return;

        if (nextWall.position.y <= myTransform.position.y)
        {
            ScoreInGame.AugmenterScore();
            nextWall = GestionPatterns.myTransform.GetChild(nextWall.GetSiblingIndex() + 1);
        }


        if (Mort)
            return;

        // Example: -0.93 - 1.03 = -1.96, which is below -0.94, so without hasSupportLeft this
        // kills the player.
        if ((posX < -0.94) && !hasSupportLeft)
        {
            mort();
        }
        else if ((posX > 0.96) && !hasSupportRight)
        {
            mort();
        }


        if (Input.GetMouseButtonDown(0))
        {
            Vector3 mouseInWorldCoord = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            if (mouseInWorldCoord.x >= 0)
            {
                if (posX < 1.93f)
                {
                    // From the left inner lane (-0.93) a right tap jumps 1.86 to 0.93. From the
                    // left side lane it steps 1.03 back to -0.93. From the right inner lane it
                    // steps onto the right side lane only when canMoveRight is set.
                    if (posX < -0.92 && posX > -0.94)
                    {
                        posX += 1.86f;
                    }
                    else if ((posX < -0.94) || canMoveRight)
                    {
                        posX += 1.03f;
                    }
                }
                Bouger();

            }
            else if (posX > -1.93f)
            {

                if (posX > 0.92 && posX < 0.94)
                {
                    posX -= 1.86f;
                }
                else if (canMoveLeft || (posX > 0.94))
                {
                    posX -= 1.03f;
                }
                Bouger();
            }
        }

        
        
    }

    /// <summary>
    /// These shift posX without the lane and support checks that Update applies.
    /// </summary>
    public void JumpLeft()
    {
        posX -= 1.03f;
        Bouger();
    }

    public void DodgeRight()
    {
        posX += 1.86f;
        Bouger();
    }

    public void DodgeLeft()
    {
        posX -= 1.86f;
        Bouger();
    }

    public void JumpRight()
    {
        posX += 1.03f;
        Bouger();
    }

    void Bouger()
    {
        if (!mouvementActif)
        {
            Saut.Play();

            mouvementActif = true;
            distance = posX - transform.position.x;
            StartCoroutine("BougerAnim", 5);
        }
    }

    IEnumerator BougerAnim(float etape)
    {
        Vector3 tempPos = myTransform.position;
        // Each of the five steps moves a fifth of distance and turns 18 degrees, 90 degrees in
        // all. Between steps it waits one fixed update and restarts itself with etape one lower.
        tempPos.x += distance / 5;
        myTransform.position = tempPos;

        myTransform.Rotate(Vector3.forward, 18);



        etape--;
        yield return new WaitForFixedUpdate();
        if (etape > 0)
            StartCoroutine("BougerAnim", etape);
        else
            mouvementActif = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Finish"))
        {
            mortSon.Play();
            mort();
        }
    }

    void mort()
    {
        Mort = true;
        if (ScoreInGame.Score > PlayerPrefs.GetInt("BestScore", 0))
            PlayerPrefs.SetInt("BestScore", ScoreInGame.Score);
        // Turning off the trigger and setting gravity lets the body fall. StopAllCoroutines ends
        // any move animation, and speed 0 halts everything that scrolls with vitesse.
        myTransform.GetComponent<Collider2D>().isTrigger = false;
        myTransform.GetComponent<Rigidbody2D>().gravityScale = 1;
        StopAllCoroutines();
        GestionPatterns.vitesse = 0;
        StartCoroutine("MenuMortDelay");
    }

    IEnumerator MenuMortDelay()
    {
        yield return new WaitForSeconds(0.5f);
        
        MenuMort.SetActive(true);
        Destroy(UIGame);

    }

}
