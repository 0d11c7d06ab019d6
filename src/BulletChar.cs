/*
 * Moves a pooled bullet straight ahead in three sub-steps per frame. Before each move it asks
 * Gameplay whether the current position hits charS. The bullet deactivates itself after 8 seconds
 * of unpaused time, on a hit, or on touching a Wall. Init leaves it hidden until Spawn places it.
 */
using UnityEngine;

public class BulletChar : MonoBehaviour, InterfaceBullets
{
    Gameplay game;
    public Transform skinT;
    public Char charS;
    float speed, goTime;

    public void Init(Gameplay g, float _speed, Char ch)
    {
        game = g;
        // The input speed is scaled by 60 and then by 0.4, so _speed 1 moves 24 units per second
        // in each sub-step.
        speed = _speed * 60f;
        speed *= 0.4f;
        skinT = gameObject.transform;
        charS = ch;
        BreakObj();
    }

    public void Spawn(Vector3 p, Quaternion q)
    {
        goTime = 0f;
        gameObject.SetActive(true);
        p.y += 0.5f;
        skinT.position = p;
        skinT.rotation = q;
    }

    void Update()
    {
        if (!game.isPause)
        {
            goTime += Time.deltaTime;
            if (goTime > 8f)
            {
                BreakObj();
                return;
            }
            Vector3 posBullet = skinT.position;
            // Three sub-steps (i = 0..2) each check and then move, so a frame covers 72 units per
            // second for _speed 1. The last moved position is first checked on the next frame.
            for (int i = 0; i <= 2; ++i)
            {
                if (game.BulletHitToChar(posBullet, charS))
                {
                    BreakObj();
                    return;
                }
                skinT.Translate(speed * Time.deltaTime * Vector3.forward);
                posBullet = skinT.position;
            }
        }
    }

    public void BreakObj()
    {
        gameObject.SetActive(false);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Wall"))
        {
            BreakObj();
        }
    }
}
