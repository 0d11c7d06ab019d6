/*
 * Pops up a notice about a new weapon. Spawn shows it, pauses Gameplay, flags the panel tab as
 * open, and fills the title, description and icon from WikiBase using the weapon name and an icon
 * index. In the game scene, any left or right button release closes it and clears both flags.
 */
using UnityEngine;
using TMPro;
using UI = UnityEngine.UI;

public class NewWeaponTab : MonoBehaviour
{
    public Gameplay game;
    public UI.Image icon;
    public TextMeshProUGUI titleText, desText, nameOfTabText;

    public bool inGameTab;//если показан в сцене "игра"

    public WikiBase wikiS;

    public void Init(bool n)
    {
        gameObject.SetActive(false);
        inGameTab = n;
        SetText();
    }

    public void SetText()
    {
        nameOfTabText.text = Singleton<TorvotoTranslate>.use.gMain(86);
    }

    public void Spawn(string n,int n2)
    {
        gameObject.SetActive(true);
        // Spawn pauses whatever inGameTab is, but only an in-game instance closes and unpauses
        // itself in Update.
        game.SetPause(true);
        game.panelS.tabOpened = true;

        Sprite ig = wikiS.iconsUnits[n2];

        titleText.text = Singleton<TorvotoTranslate>.use.gMain(wikiS.GetWeaponTranslateTitle(n));
        desText.text = Singleton<TorvotoTranslate>.use.gMain(wikiS.GetWeaponTranslateDes(n));
        icon.sprite = ig;
        icon.SetNativeSize();
    }

    void Update()
    {
        if (inGameTab) //если сцена - игра
        {
            if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1)) //если любая кнопка нажата
            {
                gameObject.SetActive(false);
                game.SetPause(false);
                game.panelS.tabOpened = false;
            }
        }
        
    }
}
