/*
 * Breaks a model into its child pieces and throws them apart with physics. Start collects the
 * Rigidbody of each child and then hides the object. Init may delete some pieces depending on n,
 * then gives each remaining piece a random upward impulse and torque. DisableRigidbody afterwards
 * freezes the pieces that Init left.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoomHero : MonoBehaviour
{
    List<Rigidbody> parts = new List<Rigidbody>();
    int i, nOfparts;
    Vector3 impulse;

    void Start()
    {
        nOfparts = gameObject.transform.childCount;
        for (i = 0; i < nOfparts; ++i)
        {
            parts.Add(gameObject.transform.GetChild(i).gameObject.GetComponent<Rigidbody>());
        }
        gameObject.SetActive(false);
    }

    public void Init(int n)
    {
        // The removals add up and indices shift after each RemoveAt, so their order matters. n =
        // 25 removes index 4 and then index 3, and n = 35 removes three pieces. At least five
        // children are needed when n > 20.
        if (n > 30)
        {
            Destroy(parts[3]);
            parts.RemoveAt(3);
        }
        if (n > 20)
        {
            Destroy(parts[4]);
            parts.RemoveAt(4);
        }
        if (n > 15)
        {
            Destroy(parts[3]);
            parts.RemoveAt(3);
        }
        nOfparts = parts.Count;
        for (i = 0; i < nOfparts; ++i)
        {
            parts[i].velocity = Vector3.zero;
            parts[i].angularVelocity = Vector3.zero;

            impulse = Vector3.zero;
            // The int Range gives y 4 or 5, and x and z are floats in [-1.5, 1.5]. After doubling,
            // the upward impulse is 8 or 10.
            impulse.y += 4 + Random.Range(0, 2);
            impulse.x += Random.Range(-1.5f, 1.5f);
            impulse.z += Random.Range(-1.5f, 1.5f);
            impulse *= 2f;

            parts[i].AddForce(impulse, ForceMode.Impulse);
            parts[i].AddTorque(impulse);
        }
    }

    public void DisableRigidbody()
    {
        // This uses the nOfparts set by the last Init (or by Start), so it matches the list after
        // any removals.
        for (i = 0; i < nOfparts; ++i)
        {
            parts[i].detectCollisions = false;
            parts[i].isKinematic = true;
        }
    }
}
