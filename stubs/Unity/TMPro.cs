// Stand-in for TextMeshPro: text components that hold what is set on them; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public enum TextAlignmentOptions { TopLeft, Center }

    public enum TextWrappingModes { NoWrap, Normal }

    public class TMP_FontAsset : ScriptableObject { }

    public class TMP_Text : Behaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public TextAlignmentOptions alignment { get; set; }
        public float fontSize { get; set; } = 36f;
        public TMP_FontAsset font { get; set; }
        public float outlineWidth { get; set; }
        public float lineSpacing { get; set; }
        public TextWrappingModes textWrappingMode { get; set; }
    }

    public class TextMeshPro : TMP_Text { }
}
