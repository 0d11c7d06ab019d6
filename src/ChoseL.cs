/*
 * Language picker scene. It starts the game managers if needed and hides the loader. When a
 * language is chosen, it saves the choice, reloads and applies translations, refreshes the loader
 * and opens the Torvoto scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ChoseL : MonoBehaviour
{
    void Start()
    {
        if (!Main.managerDone)
        {
            ScriptableObject.CreateInstance<InitiatorGame>().Init();
        }
        Singleton<LoaderBg>.use.HideLoader();
    }

    public void ChoseLang(int n)
    {
        Singleton<Saves>.use.keep("languageGame", n);
        Singleton<TorvotoTranslate>.use.LoadLanguage();

        Singleton<TorvotoTranslate>.use.SetLanguage();

        Singleton<LoaderBg>.use.RefreshObj();

        SceneManager.LoadScene("Torvoto");
    }
}
