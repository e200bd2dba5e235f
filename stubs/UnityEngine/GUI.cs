// Stand-in for UnityEngine's immediate-mode GUI: styles and labels; nothing is drawn, a style measures text by its length.
namespace UnityEngine
{
    public class GUIContent
    {
        public GUIContent(string text) { this.text = text; }
        public string text { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; }
        public int fontSize { get; set; } = 12;

        /// <summary>About six tenths of the font size a character, one font size high.</summary>
        public Vector2 CalcSize(GUIContent content) => new Vector2((content.text ?? "").Length * fontSize * 0.6f, fontSize);
    }

    public class GUISkin
    {
        public GUIStyle box { get; } = new GUIStyle();
        public GUIStyle label { get; } = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin { get; } = new GUISkin();
        public static void Label(Rect position, string text, GUIStyle style) { }
    }
}
