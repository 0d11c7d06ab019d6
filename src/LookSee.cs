/*
 * Runs a switchable viewpoint mode. Init creates one screen button per child of lookPoints, each
 * tied to the matching child of buttonPoints, and while the mode is on SetPos keeps every button
 * over its anchor each frame. Clicking a button through LookSeeBT saves the camera pose, disables
 * CameraMove and jumps to that viewpoint. CloseLook then waits for Cancel or a right or middle
 * press, and BreakLookState restores the pose. isCan is the user's toggle and isLook marks an
 * active viewpoint; together they decide which per-frame function is registered.
 */
using System.Collections.Generic;
using UnityEngine;

public class LookSee : MonoBehaviour
{
    CameraMove camS;
    public GameObject lookPoints, buttonPoints;
    List<GameObject> arrP = new List<GameObject>();
    List<Transform> arrPointBT = new List<Transform>(), arrButtons = new List<Transform>();
    Camera cam;
    Vector3 saveP, saveR;
    float saveF;
    bool isCan, isLook;
    int i,nOf;
    Gameplay game;
    public void Init(Gameplay g)
    {
        game = g;
        cam = game.cam;
        camS = game.camS;

        LookSee lookS = gameObject.GetComponent<LookSee>();

        // buttonPoints needs at least as many children as lookPoints, because both loops use this
        // count.
        nOf = lookPoints.transform.childCount;
        for (i = 0; i < nOf; i++)
        {
            arrP.Add(lookPoints.transform.GetChild(i).gameObject);
        }
        for (i = 0; i < nOf; i++)
        {
            arrPointBT.Add(buttonPoints.transform.GetChild(i));

            GameObject go = Instantiate(Resources.Load("Prefabs/UI/lookSeeBT")) as GameObject;
            go.transform.SetParent(game.canvasT, false);
            // Each button's type is its index into arrP and arrPointBT.
            go.GetComponent<LookSeeBT>().type = i;
            go.GetComponent<LookSeeBT>().lookS = lookS;
            arrButtons.Add(go.transform);
        }
        SetMode(false);
    }

    public void SetLook(int n)
    {
        // Position, rotation and field of view are saved before the jump so BreakLookState can
        // return the camera exactly.
        saveP = camS.skinT.position;
        saveR = camS.skinT.eulerAngles;
        saveF = camS.cam.fieldOfView;
        camS.BreakDrag();
        camS.BreakDrag2();
        camS.isActive = false;
        camS.skinT.position = arrP[n].transform.position;
        camS.skinT.eulerAngles = arrP[n].transform.eulerAngles;
        camS.cam.fieldOfView = arrP[n].GetComponent<LookPoint>().fieldOf;

        // While viewing, the buttons stop tracking and CloseLook takes over the frame hook.
        Singleton<ManagerFunctions>.use.removeFunction(SetPos);
        Singleton<ManagerFunctions>.use.addFunction(CloseLook);
        isLook = true;
        for (i = 0; i < nOf; i++)
        {
            arrButtons[i].gameObject.SetActive(false);
        }
    }

    public void SetMode(bool n)
    {
        this.gameObject.SetActive(n);
        // Turning off first leaves any active viewpoint, which restores the camera and
        // re-registers SetPos, and then unregisters SetPos again.
        if (!n)
        {
            BreakLookState();

            Singleton<ManagerFunctions>.use.removeFunction(SetPos);
            for (i = 0; i < nOf; i++)
            {
                arrButtons[i].gameObject.SetActive(false);
            }
        }
        else
        {
            Singleton<ManagerFunctions>.use.addFunction(SetPos);
            for (i = 0; i < nOf; i++)
            {
                arrButtons[i].gameObject.SetActive(isCan);
            }
        }
    }

    public void ChangeModeLook()
    {
        // Ignored while the game is paused.
        if (!Singleton<ManagerFunctions>.use.isPause)
        {
            isCan = !isCan;
            SetMode(isCan);
        }
    }

    public void OpenLook()
    {
        SetMode(isCan);
    }

    public void BreakLook()
    {
        BreakLookState();
        SetMode(false);
    }

    void BreakLookState()
    {
        if (isLook)
        {
            isLook = false;
            Singleton<ManagerFunctions>.use.addFunction(SetPos);
            Singleton<ManagerFunctions>.use.removeFunction(CloseLook);
            for (i = 0; i < nOf; i++)
            {
                arrButtons[i].gameObject.SetActive(true);
            }
            camS.isActive = true;
            camS.skinT.position = saveP;
            camS.skinT.eulerAngles = saveR;
            camS.cam.fieldOfView = saveF;
        }
    }

    void SetPos()
    {
        for (i = 0; i < nOf; i++)
        {
            arrButtons[i].position = cam.WorldToScreenPoint(arrPointBT[i].position);
        }
    }

    void CloseLook()
    {
        // A positive Cancel axis or a right or middle press ends the view.
        if (Input.GetAxis("Cancel") > 0 || Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(2))
        {
            BreakLookState();
        }
    }
}
