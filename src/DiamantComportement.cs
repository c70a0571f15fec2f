/*
 * Moves a diamond down with the scroll speed and hides it below y -6. When the player touches it,
 * it plays a sound, adds to the diamond count, shows the shared particle at its spot and hides
 * itself.
 */
using UnityEngine;

public class DiamantComportement : MonoBehaviour
{
    Transform myTransform;

    public Transform particule;
    public AudioSource diamantSon;
    // Use this for initialization
    void Start()
    {
        myTransform = transform;
    }

    // Update is called once per frame
    void Update()
    {

        Vector3 V = myTransform.position;
        V.y -= GestionPatterns.vitesse * Time.deltaTime;
        myTransform.position = V;

        if (V.y <= -6)
        {
            this.gameObject.SetActive(false);
        }
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            diamantSon.Play();
            DiamantInGame.AugmenterDiamant();
            particule.position = new Vector3(myTransform.position.x,myTransform.position.y,-8);
            particule.gameObject.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }

}
