/*
 * Shows the boss figure on the map with a translated speech bubble chosen from save flags. Map
 * calls Init, then HideBoss at start, then Spawn once the map is ready. Spawn either plays the
 * first tutorial line or, for each level from 2 to 10 that is unlocked and not yet announced,
 * marks it announced and shows its line. For levels 2 and 3 it also moves the camera.
 */
using TMPro;
using UnityEngine;
public class Boss : MonoBehaviour
{
    public Transform lev1;
    public GameObject talkObj;
    public TextMeshProUGUI talkTx;

    Map mapS;
    public Animator bossAn;
    public void Init(Map m)
    {
        mapS = m;
        // Places the boss at the canvas's right edge, scaled from canvas units by 0.01.
        // Main.rCornerX must be set first, and Map.Start does that before it calls Init.
        this.gameObject.transform.position = new Vector3(Main.rCornerX * 0.01f, 0, 0);
        talkObj.SetActive(false);
    }
    public void HideBoss()
    {
        this.gameObject.SetActive(false);
    }
    public void Spawn()
    {
        gameObject.SetActive(true);
        // A tutoMap value of 1 plays the tutorial line once and then stores 2, so the line is not
        // shown again.
        if (Singleton<Saves>.use.save("tutoMap") == 1)
        {
            Singleton<Saves>.use.keep("tutoMap", 2);
            (Instantiate(Resources.Load("Prefabs/UI/Tutorial/ArrowSkin"), lev1) as GameObject).transform.localPosition
                = new Vector3(0, 0.545f, 0);
            SetTalk(1);
            bossAn.CrossFadeInFixedTime("hands", 0.2f);
        }
        else
        {
            // Each matching level overwrites the bubble text, so when several qualify at once the
            // last one's line stays visible. Levels above 3 fall to the default case and show
            // "???".
            for (int i = 2; i <= 10; i++)
            {
                if (Singleton<Saves>.use.save("levelBossSay" + i) == 0 && Singleton<Saves>.use.save("level" + i) == 1)
                {
                    Singleton<Saves>.use.keep("levelBossSay" + i, 1);
                    SetTalk(i);

                    if (i == 2)
                    {
                        // Map.Start makes mapT the camera's transform, so this moves the camera to
                        // a fixed spot and narrows the field of view to 26, which lies inside
                        // Map's 20–40 zoom range.
                        mapS.mapT.position = new Vector3(-1.22f, mapS.mapT.position.y, 6.87f);
                        mapS.cam.fieldOfView = 26;
                        bossAn.CrossFadeInFixedTime("hands", 0.2f);
                    }
                    else if (i == 3)
                    {
                        mapS.mapT.position = new Vector3(-1.22f, mapS.mapT.position.y, 6.87f);
                        mapS.cam.fieldOfView = 26;
                        bossAn.CrossFadeInFixedTime("hands", 0.2f);
                    }
                }
            }
        }
    }
    private void Update()
    {
        Input.GetKeyDown(KeyCode.A);
        Input.GetKeyDown(KeyCode.S);
        Input.GetKeyDown(KeyCode.D);
    }
    void SetTalk(int n)
    {
        talkObj.SetActive(true);
        // Cases 1 to 3 map to translation entries 102 to 104, and any other value shows "???".
        switch (n)
        {
            case 1:
                talkTx.text = Singleton<TorvotoTranslate>.use.gMain(102);
                break;
            case 2:
                talkTx.text = Singleton<TorvotoTranslate>.use.gMain(103);
                break;
            case 3:
                talkTx.text = Singleton<TorvotoTranslate>.use.gMain(104);
                break;
            default:
                talkTx.text = "???";
                break;
        }
    }

}
