/*
 * Level info panel opened from the map. SetLocation fills in the translated name, description,
 * button labels, progress bar and picture, then shows the panel. Levels other than 1 and 2 are
 * flagged as in development, which blocks play, sandbox and erase. Play and sandbox set the shared
 * Main level settings, clear the handler list and load the Game scene, while back clears
 * Map.isTab.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class MapTab : MonoBehaviour
{
    Map mapS;
    int loc;
    public TextMeshProUGUI nameTx;
    public TextMeshProUGUI desTx;
    public TextMeshProUGUI nTx;
    public TextMeshProUGUI btTx;
    public TextMeshProUGUI bt2Tx;
    public Image scaleLevel;
    public Image picLevel;
    /// <summary>
    /// Pictures for levels 1 to 3, loaded once in Init. SetLocation indexes this array by loc - 1,
    /// so loc must be between 1 and 3.
    /// </summary>
    Sprite[] iconsLevels;


    int i;

    bool levelInDevelop;

    public GameObject buttonsErase;

    public void Init(Map m)
    {
        mapS = m;

        iconsLevels = new Sprite[3];
        for (i = 0; i < 3; i++)
        {
            iconsLevels[i] = Resources.Load<Sprite>("Textures/UI/TabLevel/Pics/tabLevelPic000" +(i+1));
        }
        buttonsErase.SetActive(false);
        // Init leaves the panel hidden until a level marker is clicked.
        SetMode(false);
    }
    void SetMode(bool n)
    {
        this.gameObject.SetActive(n);
    }
    public void SetLocation(int n)
    {
        loc = n;
        // GetTranslateIDName also sets levelInDevelop, which the buttons check, so the name must
        // be looked up before any button acts.
        nameTx.text = Singleton<TorvotoTranslate>.use.gMain(GetTranslateIDName());
        desTx.text = Singleton<TorvotoTranslate>.use.gMain(GetTranslateIDDes());
        btTx.text = Singleton<TorvotoTranslate>.use.gMain(96);
        bt2Tx.text = Singleton<TorvotoTranslate>.use.gMain(95);

        float completed = Singleton<Saves>.use.save("level" + loc + "targetCompleted");

        // The completed-target count becomes the bar fill out of 45; 9 completed gives 0.2.
        scaleLevel.fillAmount = completed / 45f;
        picLevel.sprite = iconsLevels[loc - 1];
        nTx.text = Singleton<TorvotoTranslate>.use.gMain(94)+" "+ loc;
        SetMode(true);
    }
    int GetTranslateIDName()
    {
        levelInDevelop = false;
        switch (loc)
        {
            case 1:
                return 97;
            case 2:
                return 98;
            default:
                levelInDevelop = true;
                return 106;
        }
    }
    int GetTranslateIDDes()
    {
        switch (loc)
        {
            case 1:
                return 99;
            case 2:
                return 100;
            default:
                return 105;
        }
    }
    public void BTplay()
    {
        if (!levelInDevelop)
        {
            Main.location = loc;
            Main.SandBoxMode = false;
            Singleton<LoaderBg>.use.SetLoader(true);
            // The ManagerFunctions handler list is cleared before Game loads, since the map
            // registered its handlers there.
            Singleton<ManagerFunctions>.use.ClearAll();
            // Both modes start with army 1 and light 0; only SandBoxMode differs between BTplay
            // and BTsandbox.
            Main.locationArmy = 1;
            Main.locationLight = 0;
            SceneManager.LoadScene("Game");
        }
    }
    public void BTsandbox()
    {
        if (!levelInDevelop)
        {
            Main.location = loc;
            Main.SandBoxMode = true;
            Singleton<LoaderBg>.use.SetLoader(true);
            Singleton<ManagerFunctions>.use.ClearAll();
            Main.locationArmy = 1;
            Main.locationLight = 0;
            SceneManager.LoadScene("Game");
        }
    }
    public void BTerase()
    {
        if (!levelInDevelop)
        {
            // Erase only asks for confirmation here, and BTeraseYes does the reset.
            buttonsErase.SetActive(true);
        }
    }
    public void BTeraseYes()
    {
        // Resets the completed count and all 45 target flags of this level. SetLocation then
        // redraws the bar at zero.
        Singleton<Saves>.use.keep("level" + loc + "targetCompleted", 0);
        for (int i = 1; i <= 45; i++)
            Singleton<Saves>.use.keep("level" + loc + "target" + i, 0);

        SetLocation(loc);
        buttonsErase.SetActive(false);
    }
    public void BTeraseNo()
    {
        buttonsErase.SetActive(false);
    }
    public void BTback()
    {
        // Clearing isTab lets Map handle dragging, zooming and marker clicks again.
        mapS.isTab = false;
        SetMode(false);
    }
}
