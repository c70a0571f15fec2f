using UnityEngine;

/// <summary>
/// Best-score marker. It scrolls while not paused and is destroyed once below y -13.
/// </summary>
public class lineBestScoreComportement : MonoBehaviour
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

        if(myTransform.position.y <= -13)
            Destroy(gameObject);
    }
}
