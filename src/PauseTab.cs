/*
 * Runs a pause menu that hosts a quality settings tab and the wiki. Init wires both sub-tabs,
 * fills the translated labels and hides the menu. OpenPauseMenu(true) always returns to the main
 * pause page with the sub-tabs closed, and the settings and wiki buttons hide that page and open
 * one sub-tab. isGame changes the second button's label and the quit action: outside a game it
 * exits the application, and inside one it saves, clears functions and audio, and loads the Map
 * scene.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class PauseTab : MonoBehaviour
{
    public TextMeshProUGUI titleText, titleSFXText, titleMusicText, bt1Text, bt2Text, bt3Text, bt4Text;

    public GameObject pauseObj;
    InterfacePause panelS;
    public WikiBase wikiS;
    public QualitySettingsTab qTab;
    public bool isGame;

    public void Init(InterfacePause _ui, ResolutionManager rM, bool _isGame)
    {
        panelS = _ui;
        isGame = _isGame;
        // The sub-tabs receive this instance and are wired before the menu is first hidden.
        qTab.Init(rM, this);
        wikiS.Init(this);
        RefreshText();
        SetMode(false);
    }

    public void RefreshText()
    {
        titleText.text = Singleton<TorvotoTranslate>.use.gMain(19);
        titleSFXText.text = Singleton<TorvotoTranslate>.use.gMain(60);
        titleMusicText.text = Singleton<TorvotoTranslate>.use.gMain(61);
        bt1Text.text = Singleton<TorvotoTranslate>.use.gMain(62);
        if (isGame)
        {
            bt2Text.text = Singleton<TorvotoTranslate>.use.gMain(63);
        }
        else
        {
            bt2Text.text = Singleton<TorvotoTranslate>.use.gMain(92);
        }
        bt3Text.text = Singleton<TorvotoTranslate>.use.gMain(64);
        bt4Text.text = Singleton<TorvotoTranslate>.use.gMain(65);
    }

    public void InitGame(Gameplay g)
    {
        wikiS.InitGame(g);
    }

    public void OpenPauseMenu(bool n)
    {
        if (n)
        {
            qTab.SetMode(false);
            wikiS.SetMode(false);
            SetModeMenuPause(true);
            SetMode(true);
        }
        else
        {
            SetMode(false);
        }
    }

    void SetMode(bool n)
    {
        // Moving to the last sibling makes it draw above the other UI under the same parent, and
        // this happens on hide too.
        gameObject.transform.SetAsLastSibling();
        gameObject.SetActive(n);
    }

    public void SetModeMenuPause(bool n)
    {
        pauseObj.SetActive(n);
    }

    public void BTsettings()
    {
        SetModeMenuPause(false);
        qTab.SetMode(true);
    }

    public void BTwiki()
    {
        SetModeMenuPause(false);
        wikiS.SetMode(true);
    }

    public void BTback()
    {
        // Back goes through InterfacePause.BTsetting rather than hiding the menu directly.
        panelS.BTsetting(true);
    }

    public void BTquit()
    {
        if (!isGame)
        {
            Application.Quit();
        }
        else
        {
            Singleton<LoaderBg>.use.SetLoader(false);
            // Data is saved and the registered per-frame functions and audio are cleared before
            // the scene is replaced.
            Singleton<Saves>.use.SaveData();
            Singleton<ManagerFunctions>.use.ClearAll();
            Singleton<Sounds>.use.RemoveAllAudio();
            SceneManager.LoadScene("Map");
        }
    }

    /// <summary>
    /// Runs the same teardown as quitting a game but loads ReturnMap.
    /// </summary>
    public void ChangeLanguageScene()
    {
        Singleton<LoaderBg>.use.SetLoader(false);
        Singleton<Saves>.use.SaveData();
        Singleton<ManagerFunctions>.use.ClearAll();
        Singleton<Sounds>.use.RemoveAllAudio();
        SceneManager.LoadScene("ReturnMap");
    }
}
