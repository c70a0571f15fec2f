/*
 * Spawns the scrolling spike walls from two pools, left and right, and recycles them once they
 * fall below y -6. Each time the scroll has moved 1.5 units, one step runs. In that step a
 * countdown may start a side-support or feint event, and then a state machine keyed on the last
 * choice places a spike or a gap at y 7.5, sometimes with a diamond. vitesse is the shared speed
 * that every scrolling object reads. The child order under myTransform, oldest first, is what
 * JoueurControl walks to count walls.
 */
using UnityEngine;
using UnityEngine.UI;

public class GestionPatterns : MonoBehaviour
{

    /// <summary>
    /// Scroll distance between two spawn steps.
    /// </summary>
    float ecart;

    public GameObject tuto;
    /// <summary>
    /// Set true by GestionSupport while a non-feint side support is between heights 11 and 4. While
    /// it is true, spawns switch to the event branch.
    /// </summary>
    public static bool isInEvent;

    /// <summary>
    /// World units per second that scrolling objects move down. It is 6.5 at Start, raised by
    /// ScoreInGame and set to 0 on death.
    /// </summary>
    public static float vitesse;

    public int difficulty;
    static public int Difficulty = 2;

    /// <summary>
    /// Pools holding the inactive left and right spike walls. A spawn takes child 0, and a recycled
    /// wall is returned to its pool by its name prefix.
    /// </summary>
    public Transform PiqueMilieuGauche;
    public Transform PiqueMilieuDroit;

    public Transform FeinteGauche;
    public Transform FeinteDroite;

    public GameObject SupportDroit;
    public GameObject SupportGauche;


    /// <summary>
    /// Set nonzero when an event with a side support starts, and reset to 0 by GestionSupport once
    /// that support passes y 0. Normal spawning waits while it is nonzero.
    /// </summary>
    public static int numEvent;


    public GameObject diamant;

    /// <summary>
    /// Distance scrolled since the last spawn step.
    /// </summary>
    private float deltaPos = 0;
    /// <summary>
    /// Spawn state: 0 none, 2 left spike, 4 right spike, 16 gap after a left spike, 8 gap after a
    /// right spike.
    /// </summary>
    private int lastChoice;
    /// <summary>
    /// Spawn steps left until the next event.
    /// </summary>
    private int nextRandomEvent;

    /// <summary>
    /// Set in Start; JoueurControl reads myTransform to step through the spawned walls.
    /// </summary>
    public static Transform myTransform;
    public static GestionPatterns monInstance;

    /// <summary>
    /// Oldest spawned wall still under this object, which is the next one to recycle.
    /// </summary>
    Transform lastChild;

    /// <summary>
    /// Counts spawned walls, starting at 3. It is compared with the stored best score to place the
    /// record line.
    /// </summary>
    int numeroPiqueActuel;

    int bestScore;

    public Transform lineForBestScore;

    // Use this for initialization
    void Awake()
    {
        // If the tutorial has not been passed yet, the tutorial is shown and this object is
        // disabled, which holds back Start and Update until it is enabled again. Otherwise the
        // tutorial object is destroyed.
        if (PlayerPrefs.GetInt("TutoSucceed", 0) == 0)
        {
            tuto.SetActive(true);
            gameObject.SetActive(false);

        }
        else
            Destroy(tuto);
    }
    void Start()
    {
        bestScore = PlayerPrefs.GetInt("BestScore", 0);
        numeroPiqueActuel = 3;

        ecart = 1.5f;
        isInEvent = false;
        numEvent = 0;
        deltaPos = 0;
        Difficulty = 2;
        vitesse = 6.5f;
        lastChoice = 0;
        // Random.Range with ints excludes the upper bound, so the first event comes after 30 to 39
        // steps.
        nextRandomEvent = Random.Range(30, 40);
        myTransform = transform;


        monInstance = this;
        lastChild = null;

        Vector3 vector = Vector3.zero;
        Transform TempTransform = null;

        //initialise le niveau
        for (int i = 2; i < 4; i++)
        {
            // Places two starting walls, each on a random side. Their y values 5 and 7.5 come from
            // i * 2.5 and are set before the walls move under this object.
            if (Random.Range(0, 2) == 0)
            {
                lastChoice = 4;
                TempTransform = PiqueMilieuDroit.GetChild(0);
            }
            else
            {
                lastChoice = 2;
                TempTransform = PiqueMilieuGauche.GetChild(0);
            }


            vector = TempTransform.position;
            vector.y = i * 2.5f;
            TempTransform.position = vector;

            TempTransform.gameObject.SetActive(true);
            // worldPositionStays is false, so the wall keeps its local position under the new
            // parent. SetAsLastSibling keeps the children in spawn order.
            TempTransform.SetParent(transform, false);
            TempTransform.SetAsLastSibling();

            // Only the first wall placed becomes lastChild and JoueurControl's first wall.
            if (lastChild == null)
            {
                lastChild = TempTransform;
                JoueurControl.nextWall = lastChild;
            }


        }



    }

    // Update is called once per frame
    void Update()
    {
        if (GestionJeu.pause)
            return;

        // Recycling: the oldest wall below y -6 is hidden and returned to the pool matching its
        // name prefix, MG or MD.
        if (lastChild.position.y <= -6)
        {
            Transform temp = lastChild;

            // The next oldest wall is found by sibling index before temp leaves this parent,
            // because afterwards the indices shift by one.
            lastChild = myTransform.GetChild(lastChild.GetSiblingIndex() + 1);
            temp.gameObject.SetActive(false);

            if (temp.name.StartsWith("MG"))
            {
                temp.SetParent(PiqueMilieuGauche, false);
            }
            else if (temp.name.StartsWith("MD"))
            {
                temp.SetParent(PiqueMilieuDroit, false);
            }
        }


        // Example: at speed 6.5 the 1.5 gap is reached after about 0.23 s, so a step runs roughly
        // every 14 frames at 60 frames a second. deltaPos is reset rather than reduced, so any
        // overshoot is dropped.
        deltaPos += Time.deltaTime * vitesse;
        if (deltaPos >= ecart)
        {
            deltaPos = 0;
            if (nextRandomEvent == 0)
            {
                nextRandomEvent = Random.Range(45, 55);
                // RandomEvent is 0 to 11. 0-3 gives a right support, 4-7 a left support, 8 a left
                // feint, 9 a right feint, 10 a right feint with a left support, and 11 a right
                // support with a left feint. Feint-only results leave numEvent at 0, so normal
                // spawning continues.
                int RandomEvent = Random.Range(0, 12);
                if (RandomEvent < 4)
                {
                    numEvent = 2;
                    SupportDroit.SetActive(true);
                }
                else if (RandomEvent < 8)
                {
                    SupportGauche.SetActive(true);
                    numEvent = 3;
                }
                else if (RandomEvent == 8)
                {
                    FeinteGauche.gameObject.SetActive(true);
                }
                else if (RandomEvent == 9)
                {
                    FeinteDroite.gameObject.SetActive(true);
                }
                else if (RandomEvent == 10)
                {
                    FeinteDroite.gameObject.SetActive(true);
                    SupportGauche.SetActive(true);
                    numEvent = 4;
                }
                else if (RandomEvent == 11)
                {
                    SupportDroit.SetActive(true);
                    FeinteGauche.gameObject.SetActive(true);
                    numEvent = 5;
                }


            }
            else
            {
                nextRandomEvent--;
            }
            // Normal spawning runs only when no event runs. After an event starts, no wall is
            // placed until its support drops below y 11. No wall is placed either from when it
            // drops below 4 until it passes 0, since neither branch runs then.
            if (!isInEvent && numEvent == 0)
            {
                // From the start state: right with chance 4 in 9 if its pool has a wall, otherwise
                // left, otherwise right, otherwise the state stays 0.
                if (lastChoice == 0)
                {
                    int random = Random.Range(0, 9);
                    if (random < 4 && PiqueMilieuDroit.childCount != 0)
                    {
                        numeroPiqueActuel++;
                        lastChoice = 4;
                        Transform TempTransform = PiqueMilieuDroit.GetChild(0);
                        TempTransform.SetParent(transform, false);


                        TempTransform.gameObject.SetActive(true);
                        Vector3 V = TempTransform.transform.position;
                        V.y = 7.5f;
                        TempTransform.transform.position = V;
                        TempTransform.SetAsLastSibling();
                    }
                    else
                    {
                        if (PiqueMilieuGauche.childCount != 0)
                        {
                            numeroPiqueActuel++;
                            lastChoice = 2;
                            Transform TempTransform = PiqueMilieuGauche.GetChild(0);
                            TempTransform.SetParent(transform, false);


                            TempTransform.gameObject.SetActive(true);
                            Vector3 V = TempTransform.transform.position;
                            V.y = 7.5f;
                            TempTransform.transform.position = V;
                            TempTransform.SetAsLastSibling();
                        }
                        else if (PiqueMilieuDroit.childCount != 0)
                        {
                            numeroPiqueActuel++;
                            lastChoice = 4;
                            Transform TempTransform = PiqueMilieuDroit.GetChild(0);
                            TempTransform.SetParent(transform, false);


                            TempTransform.gameObject.SetActive(true);
                            Vector3 V = TempTransform.transform.position;
                            V.y = 7.5f;
                            TempTransform.transform.position = V;
                            TempTransform.SetAsLastSibling();
                        }
                        else
                        {
                            // Both pools are empty, so nothing spawns and the state returns to 0.
                            lastChoice = 0;
                        }

                    }
                }
                else if (lastChoice == 2)
                {
                    // After a left spike: another left spike with chance 1 in 5, otherwise a gap
                    // (state 16).
                    int random = Random.Range(0, 5);
                    if (random == 4 && PiqueMilieuGauche.childCount != 0)
                    {
                        numeroPiqueActuel++;
                        lastChoice = 2;
                        Transform TempTransform = PiqueMilieuGauche.GetChild(0);
                        TempTransform.SetParent(transform, false);


                        TempTransform.gameObject.SetActive(true);
                        Vector3 V = TempTransform.transform.position;
                        V.y = 7.5f;
                        TempTransform.transform.position = V;
                        TempTransform.SetAsLastSibling();
                    }
                    else
                    {
                        // In a gap, a diamond appears with chance 1 in 4 if it is not already in
                        // play. It is placed at x 1 after a left spike and at x -1 after a right
                        // one.
                        if (Random.Range(0, 4) == 0 && !diamant.activeSelf)
                        {
                            Vector3 V = Vector3.zero;
                            V.x = 1;
                            V.y = 7.5f;
                            diamant.transform.position = V;
                            diamant.SetActive(true);

                        }
                        lastChoice = 16;
                    }
                }
                else if (lastChoice == 4)
                {
                    // After a right spike: another right spike with chance 1 in 5, since only 4 of
                    // 0 to 4 passes, otherwise a gap (state 8).
                    int random = Random.Range(0, 5);
                    if (random > 3 && PiqueMilieuDroit.childCount != 0)
                    {
                        numeroPiqueActuel++;
                        lastChoice = 4;
                        Transform TempTransform = PiqueMilieuDroit.GetChild(0);
                        TempTransform.SetParent(transform, false);


                        TempTransform.gameObject.SetActive(true);
                        Vector3 V = TempTransform.transform.position;
                        V.y = 7.5f;
                        TempTransform.transform.position = V;
                        TempTransform.SetAsLastSibling();
                    }
                    else
                    {
                        if (Random.Range(0, 4) == 0 && !diamant.activeSelf)
                        {
                            Vector3 V = Vector3.zero;
                            V.x = -1;
                            V.y = 7.5f;
                            diamant.transform.position = V;
                            diamant.SetActive(true);

                        }
                        lastChoice = 8;
                    }
                }
                else if (lastChoice == 8)
                {
                    // After a gap that followed a right spike: right with chance 2 in 9, otherwise
                    // left, falling back to the other pool when one is empty.
                    int random = Random.Range(0, 9);
                    if (random < 2 && PiqueMilieuDroit.childCount != 0)
                    {
                        numeroPiqueActuel++;
                        lastChoice = 4;
                        Transform TempTransform = PiqueMilieuDroit.GetChild(0);
                        TempTransform.SetParent(transform, false);


                        TempTransform.gameObject.SetActive(true);
                        Vector3 V = TempTransform.transform.position;
                        V.y = 7.5f;
                        TempTransform.transform.position = V;
                        TempTransform.SetAsLastSibling();
                    }
                    else
                    {
                        if (PiqueMilieuGauche.childCount != 0)
                        {
                            numeroPiqueActuel++;
                            lastChoice = 2;
                            Transform TempTransform = PiqueMilieuGauche.GetChild(0);
                            TempTransform.SetParent(transform, false);


                            TempTransform.gameObject.SetActive(true);
                            Vector3 V = TempTransform.transform.position;
                            V.y = 7.5f;
                            TempTransform.transform.position = V;
                            TempTransform.SetAsLastSibling();
                        }
                        else if (PiqueMilieuDroit.childCount != 0)
                        {
                            numeroPiqueActuel++;
                            lastChoice = 4;
                            Transform TempTransform = PiqueMilieuDroit.GetChild(0);
                            TempTransform.SetParent(transform, false);


                            TempTransform.gameObject.SetActive(true);
                            Vector3 V = TempTransform.transform.position;
                            V.y = 7.5f;
                            TempTransform.transform.position = V;
                            TempTransform.SetAsLastSibling();
                        }
                        else
                        {
                            lastChoice = 0;
                        }
                    }
                }
                else if (lastChoice == 16)
                {
                    // After a gap that followed a left spike: right with chance 7 in 9, otherwise
                    // left, with the same fallbacks.
                    int random = Random.Range(0, 9);
                    if (random < 7 && PiqueMilieuDroit.childCount != 0)
                    {
                        numeroPiqueActuel++;
                        lastChoice = 4;
                        Transform TempTransform = PiqueMilieuDroit.GetChild(0);
                        TempTransform.SetParent(transform, false);


                        TempTransform.gameObject.SetActive(true);
                        Vector3 V = TempTransform.transform.position;
                        V.y = 7.5f;
                        TempTransform.transform.position = V;
                        TempTransform.SetAsLastSibling();
                    }
                    else
                    {
                        if (PiqueMilieuGauche.childCount != 0)
                        {
                            numeroPiqueActuel++;
                            lastChoice = 2;
                            Transform TempTransform = PiqueMilieuGauche.GetChild(0);
                            TempTransform.SetParent(transform, false);


                            TempTransform.gameObject.SetActive(true);
                            Vector3 V = TempTransform.transform.position;
                            V.y = 7.5f;
                            TempTransform.transform.position = V;
                            TempTransform.SetAsLastSibling();
                        }
                        else if (PiqueMilieuDroit.childCount != 0)
                        {
                            numeroPiqueActuel++;
                            lastChoice = 4;
                            Transform TempTransform = PiqueMilieuDroit.GetChild(0);
                            TempTransform.SetParent(transform, false);


                            TempTransform.gameObject.SetActive(true);
                            Vector3 V = TempTransform.transform.position;
                            V.y = 7.5f;
                            TempTransform.transform.position = V;
                            TempTransform.SetAsLastSibling();
                        }
                        else
                        {
                            lastChoice = 0;
                        }
                    }
                }
            }
            else if (isInEvent)
            {
                // During an event: right after a left spike if the right pool has a wall,
                // otherwise left if that pool has one, otherwise nothing. lastChoice records the
                // side used, so normal spawning resumes from it after the event.
                if (lastChoice == 2 && PiqueMilieuDroit.childCount != 0)
                {
                    numeroPiqueActuel++;
                    lastChoice = 4;
                    Transform TempTransform = PiqueMilieuDroit.GetChild(0);
                    TempTransform.SetParent(transform, false);


                    TempTransform.gameObject.SetActive(true);
                    Vector3 V = TempTransform.transform.position;
                    V.y = 7.5f;
                    TempTransform.transform.position = V;
                    TempTransform.SetAsLastSibling();
                }
                else
                {
                    if (PiqueMilieuGauche.childCount != 0)
                    {
                        numeroPiqueActuel++;
                        lastChoice = 2;
                        Transform TempTransform = PiqueMilieuGauche.GetChild(0);
                        TempTransform.SetParent(transform, false);


                        TempTransform.gameObject.SetActive(true);
                        Vector3 V = TempTransform.transform.position;
                        V.y = 7.5f;
                        TempTransform.transform.position = V;
                        TempTransform.SetAsLastSibling();
                    }
                }
            }

            // When the spawn count equals the stored best score, the record line is enabled at the
            // height of the newest wall, which is the last child.
            if(numeroPiqueActuel == bestScore)
            {
                lineForBestScore.gameObject.SetActive(true);
                lineForBestScore.position = new Vector3(0, transform.GetChild(transform.childCount - 1).position.y, 0);
            }
        }
    }

    /// <summary>
    /// Raises the shared Difficulty, which Start resets to 2.
    /// </summary>
    public void AugmenterDifficulte()
    {
        Difficulty++;
    }


}
