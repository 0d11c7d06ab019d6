/*
 * Shows a one-topic tutorial hint selected by a string key. Init picks the text, the panel
 * position and the first check to register. Each check either destroys the object or hands over to
 * the next check, and the turret and portal paths also save a flag value of 2. An unrecognized key
 * sets no text and registers no check, so the object stays on screen. "newlevel" is the only path
 * that uses the indie function list, and it must be removed from that same list.
 */
using TMPro;
using UnityEngine;

public class TutorialObj : TutorialBase
{
    float delayTime;

    public void Init(Gameplay g, string n)
    {
        game = g;
        transform.SetParent(game.canvasT, false);
        InitChinaText();
        if (n == "save")
        {
            SetTutorialText(28, false);
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check1));
            tutoTab.transform.localPosition = new Vector3(0f, 404f, 0f);
        }
        else if (n == "turret")
        {
            SetTutorialText(29, false);
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check2));
            tutoTab.transform.localPosition = new Vector3(0f, 180f, 0f);
            // For the turret and portal hints the panel starts hidden and is shown only when the
            // player reaches the relevant step.
            tutoTab.SetActive(false);
        }
        else if (n == "rearmy")
        {
            SetTutorialText(32, true);
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check4));
        }
        else if (n == "portal")
        {
            SetTutorialText(36, false);
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check5));
            tutoTab.transform.localPosition = new Vector3(0f, 180f, 0f);
            tutoTab.SetActive(false);
        }
        else if (n == "newlevel")
        {
            delayTime = 0f;
            SetTutorialText(37, true);
            ManagerFunctions.use.addIndieFunction(new ManagerFunctions.myMethod(Check7));
        }
        Canvas.ForceUpdateCanvases();
    }

    void Check1()
    {
        if (!game.panelS.tabOpened)
        {
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check1));
            Destroy(gameObject);
        }
    }

    void Check2()
    {
        // Once a turret exists, build mode is closed and the hint appears. Check3 then waits for
        // the setup parameters window to open before saving tutoTurret.
        if (game.arrTurret1.Count > 0)
        {
            game.panelS.BuildModeClose(false, false);
            tutoTab.SetActive(true);
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check2));
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check3));
        }
    }

    void Check3()
    {
        if (game.setupParamsS.gameObject.activeSelf)
        {
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check3));
            Saves.use.keep("tutoTurret", 2);
            Destroy(gameObject);
        }
    }

    void Check4()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check4));
            Destroy(gameObject);
        }
    }

    void Check5()
    {
        // Advances when the panel's selected unitKey is "Portal". Check6 then waits until a portal
        // is placed and building has ended.
        if (game.panelS.unitKey == "Portal")
        {
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check5));
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check6));
            Saves.use.keep("tutoPortal", 2);
            tutoTab.SetActive(true);
        }
    }

    void Check6()
    {
        if (game.arrPortal.Count > 0 && !game.panelS.isBuild)
        {
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check6));
            Destroy(gameObject);
        }
    }

    void Check7()
    {
        // Clicks are ignored until more than one second of delta time has passed. The click after
        // that unpauses the game and marks the panel tab closed.
        if (delayTime > 1.0f)
        {
            if (Input.GetMouseButtonDown(0))
            {
                ManagerFunctions.use.removeIndieFunction(new ManagerFunctions.myMethod(Check7));
                game.SetPause(false);
                game.panelS.tabOpened = false;
                Destroy(gameObject);
            }
        }
        else
        {
            delayTime += Time.deltaTime;
        }
    }
}
