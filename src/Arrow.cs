/*
 * Launches an arrow on a ballistic arc toward a target point and bends its path each physics step
 * with its own gravity value. Init stores the owner, army type and damage, caches the transform
 * and Rigidbody, and hides the object. SetShot reactivates it and sets the launch velocity.
 * FixedUpdate then curves the flight and, once the arrow is falling, asks Gameplay about hits
 * every few steps. The arrow is only deactivated, never destroyed: on a hit, on touching Ground,
 * or when it drops below y -2.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Arrow : MonoBehaviour, InterfaceBullets
{
    Rigidbody rb;
    Transform skinT;
    Gameplay game;
    const float SPEED_K = 1.05f;
    float myGravity;
    int timeCheckDamage, typeArmy, damage;

    public void Init(Gameplay g, int t, int d)
    {
        game = g;
        typeArmy = t;
        damage = d;
        skinT = gameObject.transform;
        rb = gameObject.GetComponent<Rigidbody>();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Re-caches the transform and Rigidbody without touching game, army type or damage. Those
    /// fields keep their earlier values or stay at their defaults.
    /// </summary>
    public void Set2()
    {
        skinT = gameObject.transform;
        rb = gameObject.GetComponent<Rigidbody>();
    }

    public void SetShot(Vector3 startPos, Vector3 targetPos, bool n)
    {
        gameObject.SetActive(true);
        rb.velocity = Vector3.zero;
        rb.angularVelocity = Vector3.zero;
        startPos.y += 1f;
        skinT.position = startPos;
        float angle, dist;
        dist = Vector3.Distance(startPos, targetPos);
        // The elevation angle grows with range: under 10 units it is 10°, under 20 it is 30°, and
        // otherwise it is 40° to 49°, because the int Random.Range excludes its upper bound.
        if (dist < 10f)
        {
            angle = 10f;
        }
        else if (dist < 20f)
        {
            angle = 30f;
        }
        else
        {
            angle = 40 + Random.Range(0, 10);
        }
        myGravity = 50 + Random.Range(0, 10);
        skinT.rotation = Quaternion.LookRotation(targetPos - startPos, Vector3.up);
        skinT.eulerAngles = new Vector3(transform.eulerAngles.x - angle, transform.eulerAngles.y, transform.eulerAngles.z);
        transform.LookAt(targetPos);
        // The flat-ground range formula R = v²·sin(2θ)/g is solved for v. For example, dist 15
        // gives angle 30 and myGravity 50, so v = sqrt(750 / sin 60°) ≈ 29.4.
        float v = Mathf.Sqrt(dist * myGravity / Mathf.Sin(Mathf.Deg2Rad * angle * 2f));
        float vy = v * Mathf.Sin(Mathf.Deg2Rad * angle);
        float vz = v * Mathf.Cos(Mathf.Deg2Rad * angle);
        Vector3 localVelocity = new Vector3(0f, vy, vz);
        // When n is true the speed is scaled by 1.05, otherwise by 1.10. Either way the arrow gets
        // slightly more speed than the formula gives.
        if (n)
        {
            localVelocity *= SPEED_K;
        }
        else
        {
            localVelocity *= (SPEED_K + 0.05f);
        }
        // The local (0, vy, vz) is turned into world space using the rotation left by the LookAt
        // above.
        Vector3 globalVelocity = skinT.TransformVector(localVelocity);
        rb.velocity = globalVelocity;
        timeCheckDamage = 0;
    }

    void FixedUpdate()
    {
        if (!game.isPause)
        {
            Vector3 vv = rb.velocity;
            // Time.deltaTime inside FixedUpdate returns the fixed timestep, so this removes
            // myGravity units per second from the vertical speed.
            vv.y -= myGravity * Time.deltaTime;
            rb.velocity = vv;
            skinT.rotation = Quaternion.LookRotation(rb.velocity);
            if (rb.velocity.y < -5f)
            {
                // Hits are tested only while the arrow falls faster than 5 units/s, and only on
                // every fourth such step, to limit calls to CheckArrowCollision.
                if (++timeCheckDamage > 3)
                {
                    timeCheckDamage = 0;
                    if (game.CheckArrowCollision(skinT.position, typeArmy, damage))
                    {
                        BreakObj();
                        return;
                    }
                }
            }
            if (skinT.position.y < -2f)
            {
                BreakObj();
            }
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.transform.CompareTag("Ground"))
        {
            BreakObj();
        }
    }

    public void BreakObj()
    {
        gameObject.SetActive(false);
    }
}
