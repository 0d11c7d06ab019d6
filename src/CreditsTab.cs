/*
 * Closes the credits panel on a left click or Escape by calling Map.BTcreators, which toggles the
 * panel.
 */
using TMPro;
using UnityEngine;
public class CreditsTab : MonoBehaviour
{
    public Map mapS;
    public TextMeshProUGUI versionText;

    void Update()
    {
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Escape))
        {
            mapS.BTcreators();
        }
    }
}
