/*
 * Boot scene. It starts the game managers if they are not running and sets fonts. It then loads
 * the language picker on first launch and the Torvoto scene afterwards.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Preloader : Singleton<Preloader>
{
    void Start()
    {
        if (!Main.managerDone)
        {
            ScriptableObject.CreateInstance<InitiatorGame>().Init();
        }
        this.gameObject.GetComponent<ChangeFont>().Init();

        if (!PlayerPrefs.HasKey("languageIsChosed5"))
        {
            // The key is stored before ChoseL loads, so the picker appears only once, even if no
            // language is chosen.
            PlayerPrefs.SetInt("languageIsChosed5", 1);
            SceneManager.LoadScene("ChoseL");
        }
        else
        {
            SceneManager.LoadScene("Torvoto");
        }
    }
}
