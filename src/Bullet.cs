/*
 * Holds a projectile with no Update of its own, so its owner calls SetGo to move it and
 * SetTimeNext to learn when it expires. Init must run before Spawn because Spawn uses skinT.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public Transform skinT;
    public int damage;
    public float speed;

    public float goTime;

    public int type;

    public void Init(int _damage, float _speed, int _t )
    {
        damage = _damage;
        // Speed is stored per second: a per-frame value of 0.5 becomes 30, and SetGo scales it by
        // deltaTime.
        speed = _speed * 60f;

        type = _t;
        skinT = this.gameObject.transform;
    }
    public void Spawn(Vector3 p, Quaternion q)
    {
        goTime = 0f;
        skinT.position = p;
        skinT.rotation = q;
    }

    public bool SetTimeNext()
    {
        goTime += Time.deltaTime;
        if (goTime > 4f)
        {
            return true;
        }
        return false;
    }

    public void SetGo()
    {
        skinT.Translate(speed * Time.deltaTime * Vector3.forward);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Wall"))
        {
            // Jumping past the four-second limit makes the next SetTimeNext call report expiry
            // straight away.
            goTime = 501f;
        }
    }
}
