/*
 * Bobs the assigned arrow up and down. It rises for just over half a second, sinks for the same
 * time, then snaps back to its local origin and starts again.
 */
using UnityEngine;
public class ArrowDanceSkin : MonoBehaviour
{
    public Transform arrowT;
    float goTime;

    bool direct = true;

    void Update()
    {
        if (direct)
        {
            goTime += Time.deltaTime;
            // The arrow moves at 0.6 units per second for about 0.5 seconds, so it travels roughly
            // 0.3 units before it turns.
            arrowT.Translate(0.6f * Vector3.up * Time.deltaTime);
            if (goTime > 0.5f)
            {
                direct = false;
                goTime = 0;
            }
        }
        else
        {
            goTime += Time.deltaTime;
            arrowT.Translate(0.6f * Vector3.down * Time.deltaTime);
            if (goTime > 0.5f)
            {
                direct = true;
                goTime = 0;
                // Resetting the local position clears drift left by uneven frame times, so each
                // cycle starts from the same point.
                arrowT.localPosition = new Vector3(0, 0, 0);
            }
        }
    }
}
