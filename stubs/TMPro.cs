// Stand-in for TextMesh Pro (not the real thing): a text holds its string; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : Object { }

    public class TMP_Text : Graphic
    {
        const float LineHeight = 45f; // about 1.25 lines of TMP's default 36-point font
        public virtual string text { get; set; } = "";
        public TMP_FontAsset font { get; set; }
        public float renderedHeight => string.IsNullOrEmpty(text) ? 0f : (text.Split('\n').Length) * LineHeight;
    }

    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        public string text { get; set; } = "";
    }
}
