/*
 * Plays the attached ParticleSystem in Start, then deactivates the object once the system reports
 * that it has stopped.
 */
using UnityEngine;

public class Boom : MonoBehaviour
{
    ParticleSystem pS;


    void Start()
    {
        pS = this.gameObject.GetComponent<ParticleSystem>();
        pS.Play();
    }
    void Update()
    {
        if (pS.isStopped)
        {
            this.gameObject.SetActive(false);
        }
    }
}
