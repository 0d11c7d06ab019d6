/*
 * Flies a thrown grenade along its own simple arc. Init caches the transforms and hides the
 * object. Spawn places it at height 0.77, 0.7 ahead along heading yR, and registers Fly. Fly moves
 * it forward at power units per second and upward at a speed that starts at 15 and loses 30 per
 * second, so it peaks after 0.5 s. Once below y = 0 it reports the point to Gameplay and
 * unregisters.
 */
using UnityEngine;

public class Grenade : MonoBehaviour, InterfaceBullets
{
    GameObject skin,skinMesh;
    Transform skinT;
    Gameplay game;
    float speedY, power, powerGravity, powerShot;

    public void Init(Gameplay _game)
    {
        game = _game;
        skin = gameObject;
        skinT = skin.transform;
        skinMesh = skinT.GetChild(0).gameObject;

        gameObject.SetActive(false);
    }

    public void Spawn(Vector3 pos, float yR, float p)
    {
        gameObject.SetActive(true);
        powerShot = 15f;
        powerGravity = 0;

        power = p;
        pos.y = .77f;
        skinT.position = pos;
        skinT.eulerAngles = new Vector3(0, yR, 0);
        skinT.Translate(Vector3.forward * .7f);

        Singleton<ManagerFunctions>.use.addFunction(Fly);
    }

    void Fly()
    {
        skinMesh.transform.Rotate(Vector3.right * 400f * Time.deltaTime);
        skinT.Translate(Vector3.forward * power * Time.deltaTime);
        speedY = powerShot - powerGravity;
        powerGravity += 30f * Time.deltaTime;
        speedY *= Time.deltaTime;
        // Only the child mesh spins and skinT holds only yaw, so local up is world up here.
        skinT.Translate(speedY * Vector3.up);

        if (skinT.position.y < 0f)
        {
            game.GrenadeBoom(skinT.position);
            BreakObj();
        }
    }

    public void BreakObj()
    {
        Singleton<ManagerFunctions>.use.removeFunction(Fly);
        gameObject.SetActive(false);
    }
}
