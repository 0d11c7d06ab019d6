/*
 * Holds a projectile that Spawn places 0.95 above and 0.8 ahead of the shooter along q. Its owner
 * calls SetGo each frame, which moves it forward 30 units per second and returns true once it has
 * lived more than 8 seconds.
 */
using UnityEngine;

public class ZombieBullet : MonoBehaviour
{
    public Transform skinT;
    public float goTime;

    public void Spawn(Vector3 p,Quaternion q)
    {
        skinT = gameObject.transform;
        goTime = 0;
        p.y += .95f;
        p += q * (Vector3.forward * .8f);
        skinT.position = p;
        skinT.rotation = q;
    }

    public bool SetGo()
    {
        goTime += Time.deltaTime;

        if(goTime > 8f)
        {
            return true;
        }
        else
        {
            skinT.Translate(Vector3.forward * 30f * Time.deltaTime);
            return false;
        }
    }
}
