/*
 * Provides the shared text panel for tutorials. SetTutorialText loads translated text by id, adds
 * a blank line and optionally appends text 30. SetTextPos then scales tab to fit the rendered
 * height, and Update repeats that scaling every frame.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TutorialBase : MonoBehaviour
{
    public TextMeshProUGUI textTx;
    public Transform tab;
    public GameObject tutoTab;
    protected GameObject ns;
    protected Gameplay game;
    protected int i;
    TMP_FontAsset chinaFont;

    /// <summary>
    /// For example, SetTutorialText(22, false) gives text 22 followed by two newlines, while n =
    /// true also appends text 30.
    /// </summary>
    protected void SetTutorialText(int idText, bool n = true)
    {
        textTx.text = TorvotoTranslate.use.gMain(idText);
        textTx.text += "\n";
        textTx.text += "\n";
        if (n)
        {
            textTx.text += TorvotoTranslate.use.gMain(30);
        }
        SetTextPos();
    }

    void SetTextPos()
    {
        // The vertical scale is 0.5 + height / 280: a rendered height of 140 gives 1.0, and 280
        // gives 1.5.
        tab.localScale = new Vector3(1f, 0.5f + textTx.renderedHeight / 280f, 1f);
        Canvas.ForceUpdateCanvases();
    }

    protected void InitChinaText()
    {
        // Only the ChS and ChT language codes switch the font. Any other code keeps the font
        // already assigned.
        if (Main.typeLanguage == "ChS" || Main.typeLanguage == "ChT")
        {
            chinaFont = Resources.Load("Main/ChinaMainFont") as TMP_FontAsset;
            textTx.font = chinaFont;
        }
    }

    void Update()
    {
        SetTextPos();
    }
}
