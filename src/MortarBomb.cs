/*
 * Flies a mortar shell. Spawn sets its start point and its speeds from the power p. Fly, called
 * repeatedly from outside, moves it along an arc until it drops below y = 0, where it calls
 * game.MortarBoom once.
 */
using UnityEngine;

public class MortarBomb : MonoBehaviour {


    private GameObject skinMesh;

    private bool isDown;

    private Transform bomb;

    private float speedY;
    public Gameplay game;

    private float powerGravity, powerShot, powerX;

    public void Spawn(Vector3 pos, float nR,float p)//стартовая позиция снаряда для миномета
    {
        gameObject.SetActive(true);
        bomb = gameObject.transform;
        skinMesh = bomb.GetChild(0).gameObject;
        // Power p sets both speeds, so p = 100 gives a forward speed of 21.5 and a launch speed of
        // 54 per second.
        powerX = 14f + p*0.075f;
        powerShot = (0.5f + 0.004f * p)*60f;
        powerGravity = 0;

        // Uses a fixed launch height, then steps 0.36 forward along heading nR so the shell starts
        // just ahead of the given position.
        pos.y = 1.52f;
        bomb.position = pos;
        bomb.eulerAngles = new Vector3(0, nR, 0);
        bomb.Translate(Vector3.forward * 0.36f);
        

        isDown = false;
    }
    public void Fly()//полет мины
    {
        if (isDown == false)
        {
            skinMesh.transform.Rotate(400 * Time.deltaTime*Vector3.right);
        bomb.Translate(powerX*Time.deltaTime * Vector3.forward);
            // Upward speed falls by 30 per second, so with p = 0 it starts at 30 and peaks after
            // about one second.
            speedY = powerShot  - powerGravity;
            powerGravity += 30 * Time.deltaTime;
            speedY *= Time.deltaTime;
            bomb.Translate(speedY * Vector3.up);
        if (bomb.position.y < 0)//опускается ниже карты
            {
                game.MortarBoom(bomb.position);
                // isDown stops all further movement, so MortarBoom is not called twice.
                isDown = true;
            }
        }
    }
}
