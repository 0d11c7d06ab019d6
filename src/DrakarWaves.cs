/*
 * Rocks a decor object back and forth around its local X axis. In Start it adds itself to the
 * gameplay's decor list. SetMode(true) subscribes DoActions to the shared function manager and
 * picks a random amplitude and step. SetMode(false) unsubscribes it and restores zero rotation.
 */
using UnityEngine;

public class DrakarWaves : MonoBehaviour, InterfaceDecor
{
    float powerD;
    float borderOf;
    Gameplay game;
    Transform skinT;
    float rotateSide;
    bool side;
    float posR;
    // Start is called before the first frame update
    void Start()
    {
        skinT = gameObject.transform;
        game = Main.game;
        game.arrDecor.Add(gameObject.GetComponent<InterfaceDecor>());
    }

    public void SetMode(bool n)
    {
        if (n)
        {
            
            Singleton<ManagerFunctions>.use.addFunction(DoActions);
            rotateSide = 1f;
            side = true;
            posR = 0f;

            // Amplitude falls between 4 and 6 degrees, and the base step falls between 0.07 and
            // 0.12 per call.
            borderOf = 4f + Random.value*2;
            powerD = 0.07f + Random.value * 0.05f;

            
        }
        else
        {
            Singleton<ManagerFunctions>.use.removeFunction(DoActions);
            skinT.localEulerAngles = Vector3.zero;
        }
    }

    public void SetPause(bool n)
    {
    }

    void DoActions()
    {
        
        // On each side, the swing speeds up 1% per call while approaching zero and slows 1% once
        // past it, which gives an easing motion. Direction flips when posR passes plus or minus
        // borderOf. Multiplying by timeScale freezes the motion when time is stopped.
        if (side)
        {
            posR += powerD * rotateSide * Time.timeScale;
            if (posR < 0)
            {
                rotateSide *= 1.01f;
            }
            else
            {
                rotateSide *= 0.99f;
            }


            if (posR > borderOf)
            {
                side = false;
            }
        }
        else
        {
            posR -= powerD * rotateSide * Time.timeScale;
            if (posR > 0)
            {
                rotateSide *= 1.01f;
            }
            else
            {
                rotateSide *= 0.99f;
            }

            if (posR < -borderOf)
            {
                side = true;
            }
        }

        

        skinT.localEulerAngles = new Vector3(posR, 0f, 0f);



    }

}
