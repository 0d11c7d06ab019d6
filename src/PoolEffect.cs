/*
 * Runs a pooled particle effect: Spawn activates and plays it, BreakToBack stops and hides it
 * early, and Update hides it by itself once the system has stopped, so it is ready for reuse.
 */
using UnityEngine;

public class PoolEffect : MonoBehaviour
{
    ParticleSystem pS;

    public void Init()
    {
        pS = gameObject.GetComponent<ParticleSystem>();

        gameObject.SetActive(false);
    }

    public void BreakToBack()
    {
        pS.Stop();
        gameObject.SetActive(false);
    }

    public void Spawn()
    {
        gameObject.SetActive(true);
        pS.Play();
    }

    void Update()
    {
        if (pS.isStopped)
        {
            gameObject.SetActive(false);
        }
    }

}
