/*
 * Shows a pickup effect that rises and then flies to a character. Init places it, registers Fly
 * with ManagerFunctions and starts phase 1. In phase 1 it eases toward 4 units above its start for
 * just over one second. Phase 2 then interpolates from where it stopped to the character's current
 * skinT position over about 1.9 seconds, and finally unregisters and hides itself.
 */
using UnityEngine;
using System;

public class GensElement : MonoBehaviour
{
    Transform skinT;
    Char charS;
    int status;
    float posY;
    float lerpK;
    Vector3 pos1;
    public void Init(Vector3 pos, Char c)
    {
        skinT = gameObject.transform;
        skinT.position = pos;
        posY = pos.y + 4f;
        lerpK = 0;
        charS = c;
        status = 1;

        Singleton<ManagerFunctions>.use.addFunction(Fly);
    }

    public void Free()
    {
        Singleton<ManagerFunctions>.use.removeFunction(Fly);
    }

    void Fly()
    {
        if (status == 1)
        {
            lerpK += Time.deltaTime;
            if (lerpK > 1f)
            {
                status = 2;
                pos1 = skinT.position;
                lerpK = 0;
            }
            // Lerping by deltaTime each frame only approaches posY, so the height may still be
            // short of it when phase 2 begins.
            skinT.position = new Vector3(skinT.position.x, Mathf.Lerp(skinT.position.y,posY,Time.deltaTime), skinT.position.z);
        }
        else if (status == 2)
        {
            skinT.position = Vector3.Lerp(pos1, charS.skinT.position, lerpK);
            lerpK += Time.deltaTime * .5f;
            if (lerpK > .95f)
            {
                Free();
                gameObject.SetActive(false);
            }
        }
    }
}
