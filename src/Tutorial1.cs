/*
 * Runs the main tutorial as a chain of steps. Each CheckN is registered with ManagerFunctions, and
 * when its condition holds it removes itself and registers the next step, so only one step is
 * waiting at a time. The steps share the pointer arrow, the cover zones, tutoTab and the delayTime
 * counter. Init hides the build panel, stats and target slots and turns off camera control.
 * Check10 turns camera control back on, stores tutoMain = 2 and clears isTutorial. After that,
 * Check11, Check13 and Check14 loop until OverallTargetCompleted exceeds 1, and then Check12 tears
 * everything down.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Tutorial1 : TutorialBase
{
    GameObject cover, arrow;
    CoverZones coverS;
    Vector3 v3;
    ArrowDanceSkin arrowS;
    int delayTime;

    /// <summary>
    /// Call this once after instantiating. The arrow and cover are parented to the canvas with
    /// worldPositionStays false, so the localPosition values below are canvas-local.
    /// </summary>
    public void Init(Gameplay g)
    {
        game = g;
        transform.SetParent(game.canvasT, false);
        arrow = Instantiate(Resources.Load("Prefabs/UI/Tutorial/Arrow")) as GameObject;
        arrowS = arrow.GetComponent<ArrowDanceSkin>();
        arrow.SetActive(false);
        arrow.transform.SetParent(game.canvasT, false);
        cover = Instantiate(Resources.Load("Prefabs/UI/Tutorial/CoverZones")) as GameObject;
        coverS = cover.GetComponent<CoverZones>();
        cover.transform.SetParent(game.canvasT, false);
        InitChinaText();
        SetTutorialText(20);
        game.camS.isActive = false;
        game.panelS.gameObject.SetActive(false);
        // UpdateUIbuttons is taken out of the indie list here and put back in Check10, so the two
        // calls must stay paired.
        ManagerFunctions.use.removeIndieFunction(new ManagerFunctions.myMethod(game.panelS.UpdateUIbuttons));
        game.statS.gameObject.SetActive(false);
        // i is the protected counter from TutorialBase, shared by every loop in this class.
        for (i = 0; i < game.targetS.activeSlot.Count; ++i)
        {
            game.targetS.activeSlot[i].gameObject.SetActive(false);
        }
        tutoTab.transform.localPosition = new Vector3(0f, 200f, 0f);
        ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check1));
    }

    void Check1()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check1));
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check2));
            delayTime = 0;
            SetTutorialText(21);
            for (i = 0; i < game.targetS.activeSlot.Count; ++i)
            {
                game.targetS.activeSlot[i].gameObject.SetActive(true);
            }
            tutoTab.transform.localPosition = new Vector3(0f, 300f, 0f);
            // This places the arrow 85 units right of lCornerX and 250 units below upCornerY.
            v3 = new Vector3(Main.lCornerX + 150f - 65f, Main.upCornerY - 250f, 0f);
            SpawnArrow(v3, 0f);
        }
    }

    void Check2()
    {
        // delayTime counts calls since Check1 reset it, so a click is ignored until more than 60
        // calls have passed.
        if (++delayTime > 60 && Input.GetMouseButtonDown(0))
        {
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check2));
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check3));
            tutoTab.transform.localPosition = new Vector3(0f, 0f, 0f);
            // Passing false leaves out the appended line with text 30.
            SetTutorialText(22, false);
            game.panelS.gameObject.SetActive(true);
            // The arrow sits 150 units above the first panel slot, so arrSlots needs at least one
            // entry.
            v3 = game.panelS.arrSlots[0].gameObject.transform.localPosition;
            v3.y += 150f;
            SpawnArrow(v3, 0f);
        }
    }

    void Check3()
    {
        // Completes once the panel reports build mode. The ObjectTutorial1 instance stored in ns
        // lives until Check4 destroys it.
        if (game.panelS.isBuild)
        {
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check3));
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check4));
            SetTutorialText(31, false);
            arrow.SetActive(false);
            tutoTab.transform.localPosition = new Vector3(0f, 182f, 0f);
            ns = Instantiate(Resources.Load("Prefabs/UI/Tutorial/ObjectTutorial1")) as GameObject;
            game.zone.SetActive(false);
        }
    }

    void Check4()
    {
        // The zone is hidden on every call while waiting, not only once.
        game.zone.SetActive(false);
        // Advances when building has finished and at least one mine exists.
        if (!game.panelS.isBuild && game.arrMine.Count > 0)
        {
            Destroy(ns);
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check4));
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check5));
            tutoTab.transform.localPosition = new Vector3(0f, 0f, 0f);
            SetTutorialText(23, false);
            v3 = new Vector3(Main.lCornerX + 150f - 85f, -322f, 0f);
            SpawnArrow(v3, 0f);
            coverS.SetStatus(1);
            game.panelS.buildUI.SetActive(false);
            // The build UI is hidden and BuildingActions is unregistered at this point.
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(game.BuildingActions));
        }
    }

    void Check5()
    {
        if (!game.buildMode)
        {
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check5));
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check6));
            coverS.SetStatus(2);
            game.statS.gameObject.SetActive(true);
            tutoTab.SetActive(false);
            arrow.SetActive(false);
        }
    }

    void Check6()
    {
        // Waits until the panel tab is closed and the saved OverallTargetCompleted is at least 1.
        if (!game.panelS.tabOpened && Saves.use.save("OverallTargetCompleted") > 0)
        {
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check6));
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check7));
            tutoTab.SetActive(true);
            SetTutorialText(24, false);
            v3 = new Vector3(Main.lCornerX + 270f, -470f, 0f);
            // A rotation of -90° around z turns the arrow sideways.
            SpawnArrow(v3, -90f);
            coverS.SetStatus(3);
        }
    }

    void Check7()
    {
        if (game.buildMode)
        {
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check7));
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check8));
            arrow.SetActive(false);
            SetTutorialText(25, false);
            tutoTab.transform.localPosition = new Vector3(0f, 200f, 0f);
        }
    }

    void Check8()
    {
        // Advances once no mines remain in arrMine.
        if (game.arrMine.Count == 0)
        {
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check8));
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check9));
            SetTutorialText(26, false);
            // This points at the second panel slot, so arrSlots needs at least two entries.
            v3 = game.panelS.arrSlots[1].gameObject.transform.localPosition;
            v3.y += 150f;
            SpawnArrow(v3, 0f);
        }
    }

    void Check9()
    {
        // Waits for six or more entries in arrArmy3.
        if (game.arrArmy3.Count >= 6)
        {
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check9));
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check10));
            SetTutorialText(27, false);
            coverS.SetStatus(1);
            game.panelS.buildUI.SetActive(false);
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(game.BuildingActions));
            v3 = new Vector3(Main.lCornerX + 150f - 85f, -322f, 0f);
            SpawnArrow(v3, 0f);
        }
    }

    void Check10()
    {
        if (!game.buildMode)
        {
            arrow.SetActive(false);
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check10));
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check11));
            // Saving tutoMain = 2 and clearing isTutorial ends the guided part. Check11 stays
            // registered afterwards.
            Saves.use.keep("tutoMain", 2);
            game.isTutorial = false;
            game.camS.isActive = true;
            ManagerFunctions.use.addIndieFunction(new ManagerFunctions.myMethod(game.panelS.UpdateUIbuttons));
            tutoTab.SetActive(false);
        }
    }

    void Check11()
    {
        if (game.buildMode)
        {
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check11));
            // Above 1 the final message goes to Check12, which closes the tutorial. Otherwise
            // Check13 and Check14 show message 33 and hand back to Check11.
            if (Saves.use.save("OverallTargetCompleted") > 1)
            {
                tutoTab.SetActive(true);
                SetTutorialText(34, true);
                ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check12));
                delayTime = 0;
            }
            else
            {
                tutoTab.SetActive(true);
                SetTutorialText(33, true);
                ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check13));
                delayTime = 0;
            }
        }
    }

    void Check12()
    {
        // A click counts only after more than 25 calls, so the click that opened build mode cannot
        // dismiss the text at once.
        if (++delayTime > 25 && Input.GetMouseButtonDown(0))
        {
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check12));
            DestroyObj();
        }
    }

    void Check13()
    {
        if (++delayTime > 25 && Input.GetMouseButtonDown(0))
        {
            tutoTab.SetActive(false);
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check13));
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check14));
        }
    }

    void Check14()
    {
        // Once build mode closes, Check11 is registered again, so message 33 reappears every time
        // build mode opens until the saved count exceeds 1.
        if (!game.buildMode)
        {
            ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(Check14));
            ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(Check11));
        }
    }

    /// <summary>
    /// The arrow and cover are separate canvas children, so they are destroyed explicitly along
    /// with this object.
    /// </summary>
    void DestroyObj()
    {
        Destroy(arrow);
        Destroy(cover);
        Destroy(gameObject);
    }

    /// <summary>
    /// r is a z rotation in degrees, and it is written to eulerAngles in world space.
    /// </summary>
    void SpawnArrow(Vector3 n, float r)
    {
        arrow.SetActive(true);
        arrow.transform.localPosition = n;
        arrow.transform.eulerAngles = new Vector3(0f, 0f, r);
    }
}
