/*
 * A particle effect that scrolls down with the game speed and hides itself 0.8 seconds after each
 * enable, so it can be reused.
 */
using System.Collections;
using UnityEngine;

public class ParticuleLife : MonoBehaviour
{
    Transform myTransform;
    void OnEnable()
    {
        StartCoroutine("DeleteDelay");
    }

    void Start()
    {
        myTransform = transform;
    }

    void Update()
    {
        Vector3 V = myTransform.position;
        V.y -= GestionPatterns.vitesse * Time.deltaTime;
        myTransform.position = V;
    }

    IEnumerator DeleteDelay()
    {
        yield return new WaitForSeconds(0.8f);
        this.gameObject.SetActive(false);
    }
}
