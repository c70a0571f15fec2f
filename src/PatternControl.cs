using UnityEngine;

/// <summary>
/// Scrolls the wall container; walls move with it as its children.
/// </summary>
public class PatternControl : MonoBehaviour
{
    Transform myTransform;
    // Use this for initialization
    void Start()
    {

        myTransform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (GestionJeu.pause)
            return;


        Vector3 V = myTransform.position;
        V.y -= GestionPatterns.vitesse * Time.deltaTime;
        myTransform.position = V;
    }
}
