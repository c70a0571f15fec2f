/*
 * Changes the support's colour by sliding a second support in from above. Two instances point at
 * each other through autreSupport, and the one flagged inactive seeds the shared colour history
 * and hides itself. ChangerCouleur enables it at y 11 and raises ChangementCouleur, so both scroll
 * down. When it reaches y 0 it becomes the active support and hides the other.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangementSupport : MonoBehaviour
{
    public bool isInactiveSupport = false;
    public static bool ChangementCouleur = false;
    static int sizeColor = 0;
    
    Transform myTransform;
    public static int actualCouleur = 0;
    SpriteRenderer mySprite;

    static List<int> ColorsAlreadyUsed;
    public GameObject autreSupport;
    static GameObject InactiveSupport;
    public Sprite[] spriteSupport;
    // Use this for initialization
    void Awake()
    {
        ChangementCouleur = false;
        actualCouleur = 0;
        myTransform = transform;
        mySprite = myTransform.GetComponent<SpriteRenderer>();

        if (isInactiveSupport)
        {
            ColorsAlreadyUsed = new List<int>();
            ColorsAlreadyUsed.Add(0);

            gameObject.SetActive(false);
        }
    }

    private void OnEnable()
    {
        InactiveSupport = autreSupport;
        Resources.UnloadUnusedAssets();
        mySprite.sprite = spriteSupport[actualCouleur];
    }

    void Update()
    {
        if (GestionJeu.pause || !ChangementCouleur)
            return;

        Vector3 V = myTransform.position;
        V.y -= GestionPatterns.vitesse * Time.deltaTime;
        myTransform.position = V;

        if (myTransform.position.y <= 0 && isInactiveSupport)
        {
            isInactiveSupport = false;
            ChangementCouleur = false;
            autreSupport.GetComponent<ChangementSupport>().isInactiveSupport = true;
            autreSupport.SetActive(false);
            InactiveSupport = autreSupport;

        }
    }

    public static void ChangerCouleur()
    {
        // Draws random colours 0 to 5 until an unused one comes up. The history holds at most five
        // values before any draw, so a free colour always exists.
        while (ColorsAlreadyUsed.Contains(actualCouleur))
        {
            actualCouleur = Random.Range(0, 6);
        }
        ColorsAlreadyUsed.Add(actualCouleur);
        sizeColor++;
        // Example: the history starts as {0}, and after five draws it holds all six colours. It is
        // then cleared and restarted with only the current colour.
        if (sizeColor == 5)
        {
            sizeColor = 0;
            ColorsAlreadyUsed.Clear();
            ColorsAlreadyUsed.Add(actualCouleur);
        }

        Vector3 V = new Vector3(0, 11, 0);
        InactiveSupport.transform.position = V;
        InactiveSupport.SetActive(true);
        ChangementCouleur = true;
    }
}
