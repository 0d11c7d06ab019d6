/*
 * A UFO strike in which a separate boat object flies in along +z, stops above the placement and
 * descends after a delay. It then pulls targets toward it for 3.5 s, lifts off and leaves.
 * GameActions is a state machine on status (1 wait, 2 approach, 21 descend, 3 pull, 4 hold, 41
 * rise, 5 leave, 6 done). StartBattle registers it, and it is removed at the end or in BreakToBack
 * and Free. isEnd is raised once the pull ends, before the boat has gone.
 */
using UnityEngine;

public class Ufo : BuildUnit, InterfaceObj, InterfaceObjSetup {

    private Gameplay game;
    private float timeGo, timeCatch;

    public float startDelay;
    private float delayTime;
    public GameObject rangeZone;
    private GameObject boat;
    private InterfaceObjSetup setupINs;//обязательный интерфейс обьектов по настройкам интерфейса
    private Transform lightT;
    private int status;
    private float newCatch;
    [HideInInspector]
    public bool isEnd;

    public void Init(Gameplay g, int n)
    {
        game=g;
        typeBuild = n;

        life = true;

        setupINs = gameObject.GetComponent<InterfaceObjSetup>();

        startDelay = 0;

        // The boat is a free-standing object rather than a child, and its light particle transform
        // is cached so it can be turned toward the camera.
        boat = Instantiate(Resources.Load("Prefabs/ObjGame/BaseObj/UfoBoat")) as GameObject;
        lightT = boat.GetComponent<UfoBoat>().particles1.transform;
        boat.GetComponent<UfoBoat>().SetLight(false);
        boat.SetActive(false);

        rangeZone.SetActive(false);

        SetObj("Ufo");
        SetSound("suckUfo");
       
    }
    public void StartBattle()
    {
        isEnd = false;
        status = 1;
        timeGo = 0; timeCatch = 0;
        delayTime = startDelay / 60;

        // The start point is level with the placement in x, 30 up and at z = -140.
        boat.transform.position = new Vector3(pos.x, 30, -140);
        //выключить подсветку сначала
        boat.GetComponent<UfoBoat>().SetLight(false);
       ManagerFunctions.use.addFunction(GameActions);
    }
    public void BreakToBack()
    {
        life = true;
        skin.SetActive(true);
        boat.SetActive(false);
        ManagerFunctions.use.removeFunction(GameActions);
    }
    private void GameActions()
    {
        if (status == 1)
        {
            //GO
            timeGo += Time.deltaTime;
            if (timeGo > delayTime)
            {
                boat.SetActive(true);
                status = 2;
                // Returns here so the approach starts on the next call.
                return;
            }
        }
        else if (status == 2)
        {
            //пролет корабля
            boat.transform.position += new Vector3(0,0,42)*Time.deltaTime;
            // The snap window of 60·deltaTime is wider than the 42·deltaTime step, so the boat
            // cannot pass the target z without landing in it; it then snaps over the target at
            // height 30.
            if (Mathf.Abs(boat.transform.position.z-pos.z) < 60 * Time.deltaTime)
            {
                status = 21;
                boat.transform.position=new Vector3(pos.x,30,pos.z);
                skin.SetActive(false);
            }
        }
        else if (status == 21)
        {
            //опускание корабля на позицию
            boat.transform.position -= new Vector3(0, 30,0) * Time.deltaTime;
            // The boat descends at 30 per second and stops within 10 of the placement height; with
            // pos.y at 0 that takes about 0.67 s.
            if (Mathf.Abs(boat.transform.position.y - pos.y) < 10)
            {
                status = 3;
                newCatch = 0; timeCatch = 0;
                boat.GetComponent<UfoBoat>().SetLight(true);
                so.Play();
            }
        }
        else if (status == 3)
        {
            //притягивание
            lightT.eulerAngles = new Vector3(0, CameraMove.use.skinT.eulerAngles.y, 0);
            newCatch += Time.deltaTime;
            // Calls game.DragOutToUfo with the placement roughly twelve times a second, about 42
            // times over the 3.5 s pull. Resetting newCatch to 0 drops any remainder.
            if (newCatch > 0.083f)
            {
                game.DragOutToUfo(pos);
                newCatch = 0;
            }

            timeCatch += Time.deltaTime;
            if (timeCatch > 3.5f)
            {
                status = 4;
                timeCatch = 0;
            }
        }
        else if (status == 4)
        {
            // Keeps the beam facing the camera's yaw during the 2 s hold, as in the pull stage.
            lightT.eulerAngles = new Vector3(0, CameraMove.use.skinT.eulerAngles.y, 0);
            timeCatch += Time.deltaTime;
            if (timeCatch > 2)
            {
                status = 41;
                timeCatch = 0;
                boat.GetComponent<UfoBoat>().SetLight(false);
                // isEnd turns true here, after the pull and the hold, while the boat is still
                // present.
                isEnd = true;
            }
        }
        else if (status == 41)
        {
            boat.transform.position += new Vector3(0, 18, 0) * Time.deltaTime;
            // Rises at 18 per second until it is more than 30 above pos.y, then flies off in +z.
            if (Mathf.Abs(boat.transform.position.y-pos.y) >30)
            {
                status = 5;
            }
        }
        else if (status == 5)
        {
            //уход корабля через минуту таймер
            boat.transform.position += new Vector3(0, 0, 54) * Time.deltaTime;
            timeCatch += Time.deltaTime;
            // Travels at 54 per second for 60 s before the boat is hidden and the callback
            // removed.
            if (timeCatch > 60)
            {
                boat.SetActive(false);
                status = 6;
                ManagerFunctions.use.removeFunction(GameActions);
            }
        }
    }
    public void Free()
    {
        Sounds.use.RemoveAudioObj(so);
        ManagerFunctions.use.removeFunction(GameActions);

        // Destroys the boat created in Init.
        Destroy(boat);
    }
    public void SetActionOnClick()
    {
        game.SetSettings(setupINs, objNameID);
        rangeZone.SetActive(true);
        SetOutline(false);
    }
    public void ActionObj()
    {
        game.SetSettingsPos();
    }
    public void CloseActionAfterClick()
    {
        rangeZone.SetActive(false);
        SetOutline(true);
    }
    public void SetParam(float n,int n2)
    {
        // n2 is ignored because the delay is the only parameter.
        startDelay = n;
    }
    public string Param1
    {
        get
        {
            // Labels in seconds, so 30 gives "0.5 sec" and 60 gives "1 sec".
            if (startDelay > 58)//0.9~1.0
            {
                return (startDelay / 60).ToString("#.#") + " sec";
            }
            else
            {
                return (startDelay / 60).ToString("0.#") + " sec";
            }
        }
    }
    public float Param1Value
    {
        get
        {
            return startDelay;
        }
    }
    public string Param2
    {
        get
        {
            return "";
        }
    }
    public float Param2Value
    {
        get
        {
               return 0;
        }
    }
    public Transform GetT
    {
        get
        {
            return gameObject.transform;
        }
    }

}
